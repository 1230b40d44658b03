// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// database sessions and handles. A SalConnection is one PostgreSQL connection (Npgsql) with its open
// transaction; a SqlHandle is bound to a session, shares its connection and transaction, and keeps its
// own prepared statement, bind context and buffered result rows. SalSqlException carries the error.
using System;
using System.Collections.Generic;
using System.Globalization;
using Gupta.TD.Runtime.SalSystem;
using Npgsql;

namespace Gupta.TD.Runtime.Database
{
	public class SalConnection
	{
		internal NpgsqlConnection Connection;
		internal NpgsqlTransaction Transaction;

		internal bool IsOpen
		{
			get { return Connection != null && Connection.State == System.Data.ConnectionState.Open; }
		}

		// Closes the session's connection; work not committed before is rolled back by the server.
		public static bool FreeSession(ref SalConnection hSession)
		{
			if (hSession == null || hSession.Connection == null)
				return false;
			try
			{
				hSession.Connection.Dispose();
			}
			catch (Exception)
			{
			}
			hSession.Connection = null;
			hSession.Transaction = null;
			return true;
		}
	}

	public class SqlHandle
	{
		internal Gupta.TD.Runtime.Flat.SqlText Statement;
		internal SalContext BindContext;
		internal List<object[]> Rows;
		internal int RowPos;

		public SqlHandle()
		{
		}

		// The session the handle was connected to (null when not connected).
		public SalConnection Session { get; internal set; }

		public static bool IsConnectedHandle(SqlHandle hSql)
		{
			return hSql != null && hSql.Session != null && hSql.Session.IsOpen;
		}

		// kind 2 gives the reason (the database's message), 4 the remedy; text is cut to maxLen.
		public static bool ErrorText(long err, long kind, ref string text, long maxLen, ref SalDecimal len)
		{
			SalSqlException.Entry e;
			if (!SalSqlException.Lookup(err, out e))
			{
				text = "";
				len = 0;
				return false;
			}
			text = kind == 4 ? e.Remedy : e.Reason;
			if (maxLen > 0 && text.Length > maxLen)
				text = text.Substring(0, (int)maxLen);
			len = text.Length;
			return true;
		}

		public static string GetErrorTextX(long err)
		{
			SalSqlException.Entry e;
			return SalSqlException.Lookup(err, out e) ? e.Reason : "";
		}
	}

	// The statement text of PrepareAndExecute.
	public class SqlStatement
	{
		public SqlStatement(bool flag)
		{
		}

		public string SQLStatement { get; set; }
	}

	public class SalSqlException : Exception
	{
		// The error number: a PostgreSQL SQLSTATE read as a base-36 number, 1 for errors that have none.
		public SalDecimal nError;
		public string sqlState;

		internal struct Entry
		{
			public string Reason;
			public string Remedy;
		}

		private static readonly Dictionary<long, Entry> lastTexts = new Dictionary<long, Entry>();

		public SalSqlException(string message, string sqlState, string remedy, Exception inner)
			: base(message, inner)
		{
			this.sqlState = sqlState ?? "";
			long n = Number(this.sqlState);
			nError = n;
			lock (lastTexts)
				lastTexts[n] = new Entry { Reason = (sqlState != null ? sqlState + ": " : "") + message, Remedy = remedy ?? "" };
		}

		internal static SalSqlException From(Exception e)
		{
			var pg = e as PostgresException;
			if (pg != null)
				return new SalSqlException(pg.MessageText, pg.SqlState, pg.Hint ?? pg.Detail ?? "", e);
			return new SalSqlException(e.Message, null, "", e);
		}

		private static long Number(string sqlState)
		{
			long n;
			if (sqlState.Length == 0 || !TryBase36(sqlState, out n))
				return 1;
			return n;
		}

		private static bool TryBase36(string s, out long n)
		{
			n = 0;
			foreach (char c in s.ToUpperInvariant())
			{
				int d = c >= '0' && c <= '9' ? c - '0' : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : -1;
				if (d < 0)
					return false;
				n = n * 36 + d;
			}
			return true;
		}

		internal static bool Lookup(long err, out Entry e)
		{
			lock (lastTexts)
				return lastTexts.TryGetValue(err, out e);
		}
	}
}
