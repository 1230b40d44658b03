// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// the SQL layer on Npgsql (PostgreSQL, Oracle-style SQL through the orafce extension).
// - CreateSession opens a connection and a transaction; ConnectUsingSession binds a handle to it;
//   CommitSession / RollbackSession end the transaction and begin the next one.
// - Prepare parses the SAL text (INTO list out, binds found); VarSetup names the frame the binds of
//   the handle are read from; Execute reads the binds, runs the statement and buffers all its rows in
//   the handle (each handle keeps its own rows); PrepareAndExecute does both with the given frame.
// - FetchNext writes the next row into the INTO targets (resolved in the frame given to it) and sets
//   the indicator to 0, or to 1 when no row is left, leaving the targets as they were.
// - Bind values go into the statement as SQL literals (strings quoted, numbers invariant, dates as
//   TIMESTAMP '...', Null and unknown names as NULL), so PostgreSQL types them from where they stand.
//   A statement runs inside a savepoint: a failed one does not abort the session's transaction.
// - Errors raise SalSqlException with the PostgreSQL message.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.SalSystem;
using Npgsql;
using Npgsql.PostgresTypes;

namespace Gupta.TD.Runtime.Flat
{
	public static class Sql
	{
		private const string Savepoint = "sal_stmt";

		public static bool CreateSession(ref SalConnection hSession, string connectionString)
		{
			if (hSession == null)
				hSession = new SalConnection();
			NpgsqlConnection conn = null;
			try
			{
				conn = new NpgsqlConnection(connectionString);
				conn.Open();
				hSession.Transaction = conn.BeginTransaction();
				hSession.Connection = conn;
				return true;
			}
			catch (Exception e)
			{
				if (conn != null)
					conn.Dispose();
				throw SalSqlException.From(e);
			}
		}

		public static bool ConnectUsingSession(SalConnection hSession, ref SqlHandle hSql)
		{
			if (hSession == null || !hSession.IsOpen)
				return false;
			if (hSql == null)
				hSql = new SqlHandle();
			hSql.Session = hSession;
			hSql.Rows = null;
			return true;
		}

		public static bool Disconnect(SqlHandle hSql)
		{
			if (hSql == null || hSql.Session == null)
				return false;
			hSql.Session = null;
			hSql.Rows = null;
			return true;
		}

		public static bool CommitSession(SalConnection hSession)
		{
			return EndTransaction(hSession, true);
		}

		public static bool RollbackSession(SalConnection hSession)
		{
			return EndTransaction(hSession, false);
		}

		private static bool EndTransaction(SalConnection hSession, bool commit)
		{
			if (hSession == null || !hSession.IsOpen)
				return false;
			try
			{
				if (hSession.Transaction != null)
				{
					if (commit)
						hSession.Transaction.Commit();
					else
						hSession.Transaction.Rollback();
				}
				hSession.Transaction = hSession.Connection.BeginTransaction();
				return true;
			}
			catch (Exception e)
			{
				throw SalSqlException.From(e);
			}
		}

		public static bool Prepare(SqlHandle hSql, string sql)
		{
			CheckConnected(hSql);
			hSql.Statement = SqlText.Parse(sql);
			hSql.Rows = null;
			hSql.RowPos = 0;
			return true;
		}

		public static bool VarSetup(SqlHandle hSql, SalContext context)
		{
			if (hSql == null)
				return false;
			hSql.BindContext = context;
			return true;
		}

		public static bool Execute(SqlHandle hSql)
		{
			CheckConnected(hSql);
			if (hSql.Statement == null)
				throw new SalSqlException("No statement has been prepared on this handle", null, "Prepare a statement first", null);
			SalConnection session = hSql.Session;
			hSql.Rows = null;
			hSql.RowPos = 0;
			if (hSql.Statement.Kind != "")
				return EndTransaction(session, hSql.Statement.Kind == "COMMIT");
			string sql = BuildSql(hSql.Statement, hSql.BindContext);
			var rows = new List<object[]>();
			bool query = false;
			try
			{
				session.Transaction.Save(Savepoint);
				try
				{
					using (var cmd = new NpgsqlCommand(sql, session.Connection, session.Transaction) { AllResultTypesAreUnknown = true })
					using (NpgsqlDataReader reader = cmd.ExecuteReader())
					{
						do
						{
							if (reader.FieldCount == 0 || query)
								continue;
							query = true;
							while (reader.Read())
							{
								var row = new object[reader.FieldCount];
								for (int i = 0; i < row.Length; i++)
									row[i] = reader.IsDBNull(i) ? null : ReadValue(reader, i);
								rows.Add(row);
							}
						}
						while (reader.NextResult());
					}
				}
				catch (Exception)
				{
					session.Transaction.Rollback(Savepoint);
					throw;
				}
				session.Transaction.Release(Savepoint);
			}
			catch (Exception e)
			{
				throw SalSqlException.From(e);
			}
			hSql.Rows = query ? rows : null;
			return true;
		}

		// Columns are read as text (so that types of extensions, such as orafce's varchar2, can be
		// read too) and turned into values by their PostgreSQL type.
		private static object ReadValue(NpgsqlDataReader reader, int i)
		{
			string text = reader.GetString(i);
			PostgresType type = reader.GetPostgresType(i);
			var domain = type as PostgresDomainType;
			if (domain != null)
				type = domain.BaseType;
			decimal d;
			DateTime dt;
			switch (type.InternalName)
			{
				case "int2":
				case "int4":
				case "int8":
				case "oid":
				case "numeric":
				case "float4":
				case "float8":
					if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
						return d;
					return text;
				case "bool":
					return text == "t" || text == "true";
				case "date":
				case "timestamp":
				case "timestamptz":
					if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dt)
						|| DateTime.TryParse(text, CultureInfo.GetCultureInfo("es-ES"), DateTimeStyles.AllowWhiteSpaces, out dt))
						return dt;
					return text;
				case "bytea":
					if (text.StartsWith("\\x", StringComparison.Ordinal))
					{
						var bytes = new byte[(text.Length - 2) / 2];
						for (int k = 0; k < bytes.Length; k++)
							bytes[k] = byte.Parse(text.Substring(2 + 2 * k, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
						return bytes;
					}
					return text;
				default:
					return text;
			}
		}

		public static bool PrepareAndExecute(SqlHandle hSql, SqlStatement statement, SalContext context)
		{
			Prepare(hSql, statement != null ? statement.SQLStatement : "");
			hSql.BindContext = context;
			return Execute(hSql);
		}

		// With throwSalSqlException false an error gives false instead of raising SalSqlException.
		public static bool PrepareAndExecute(SqlHandle hSql, SqlStatement statement, SalContext context, bool throwSalSqlException)
		{
			try
			{
				return PrepareAndExecute(hSql, statement, context);
			}
			catch (SalSqlException)
			{
				if (throwSalSqlException)
					throw;
				return false;
			}
		}

		public static bool FetchNext(SqlHandle hSql, ref SalDecimal fetchInd, SalContext context)
		{
			if (hSql == null || hSql.Rows == null || hSql.RowPos >= hSql.Rows.Count)
			{
				fetchInd = 1;
				return false;
			}
			object[] row = hSql.Rows[hSql.RowPos++];
			SalContext ctx = context ?? hSql.BindContext;
			List<string> targets = hSql.Statement.IntoTargets;
			try
			{
				for (int i = 0; i < targets.Count && i < row.Length; i++)
				{
					VarLocation loc = VarResolver.Resolve(ctx, targets[i]);
					if (loc != null)
						loc.Set(row[i]);
				}
			}
			catch (Exception e)
			{
				throw new SalSqlException("Cannot fetch into the INTO variables: " + e.Message, null, "", e);
			}
			fetchInd = 0;
			return true;
		}

		public static bool FetchNext(SqlHandle hSql, ref SalDecimal fetchInd, SalContext context, bool throwSalSqlException)
		{
			try
			{
				return FetchNext(hSql, ref fetchInd, context);
			}
			catch (SalSqlException)
			{
				if (throwSalSqlException)
					throw;
				return false;
			}
		}

		private static void CheckConnected(SqlHandle hSql)
		{
			if (!SqlHandle.IsConnectedHandle(hSql))
				throw new SalSqlException("The SQL handle is not connected", null, "Connect the handle to a session first", null);
		}

		private static string BuildSql(SqlText text, SalContext context)
		{
			var sb = new StringBuilder();
			foreach (object part in text.Parts)
			{
				var bind = part as SqlBind;
				if (bind == null)
				{
					sb.Append((string)part);
					continue;
				}
				VarLocation loc = VarResolver.Resolve(context, bind.Name);
				sb.Append(Literal(loc == null ? null : loc.Get(), bind));
			}
			return sb.ToString();
		}

		// The SQL literal of a bind value.
		private static string Literal(object value, SqlBind bind)
		{
			if (value == null || value is DBNull)
				return "NULL";
			if (value is SalDecimal && ((SalDecimal)value).IsNull)
				return "NULL";
			if (value is SalDate)
				value = ((SalDate)value).IsNull ? null : (object)(DateTime)(SalDate)value;
			if (value == null)
				return "NULL";
			if (value is DateTime)
				return "TIMESTAMP '" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture).TrimEnd('.') + "'";
			if (value is bool)
				return (bool)value ? "1" : "0";
			decimal d;
			var s = value as string;
			if (s != null)
			{
				// Text standing in arithmetic that holds a number is sent as that number.
				if (bind.Arithmetic && SalString.TryParse(s, out d))
					return Number(d, bind);
				return "'" + s.Replace("\0", "").Replace("'", "''") + "'";
			}
			if (VarResolver.ToDecimal(value, out d))
				return Number(d, bind);
			return "'" + VarResolver.ToText(value).Replace("\0", "").Replace("'", "''") + "'";
		}

		// Numbers next to a division are typed numeric, so that 5 / 2 gives 2.5 as it would in Oracle.
		private static string Number(decimal d, SqlBind bind)
		{
			string n = SalDecimal.Trimmed(d).ToString(CultureInfo.InvariantCulture);
			if (bind.Division)
				return "CAST(" + n + " AS numeric)";
			return d < 0 ? "(" + n + ")" : n;
		}
	}
}
