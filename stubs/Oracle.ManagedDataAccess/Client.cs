// REPLACEMENT (small, not the vendor's provider): the Oracle.ManagedDataAccess.Client types GalbeRex calls
// (CrystalReportSQLExtensions.SetSQLDataSourceOleDB), written from those calls. No net48 build of the
// vendor's provider is served, so the work is handed on to the PostgreSQL ADO.NET provider Npgsql
// (the project's database is PostgreSQL with Oracle-compatibility functions). The Oracle-style
// connection string "Data Source=host[:port]/database;User ID=user;Password=pwd" is translated to an
// Npgsql one; a Data Source without '/' names the database on localhost.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Npgsql;

namespace Oracle.ManagedDataAccess.Client
{
    public static class OracleConfiguration
    {
        public static bool LoadBalancing { get; set; }
        public static bool HAEvents { get; set; }
    }

    public class OracleGlobalization
    {
        public string Language { get; internal set; }
        public string Territory { get; internal set; }
    }

    public class OracleConnection : IDisposable
    {
        internal readonly NpgsqlConnection connection;

        public OracleConnection(string connectionString)
        {
            var oracle = new DbConnectionStringBuilder { ConnectionString = connectionString };
            var pg = new NpgsqlConnectionStringBuilder();
            string source = oracle.TryGetValue("Data Source", out object ds) ? (string)ds : "";
            int slash = source.IndexOf('/');
            string host = slash < 0 ? "localhost" : source.Substring(0, slash);
            pg.Database = slash < 0 ? source : source.Substring(slash + 1);
            int colon = host.IndexOf(':');
            pg.Host = colon < 0 ? host : host.Substring(0, colon);
            if (colon >= 0)
                pg.Port = int.Parse(host.Substring(colon + 1), CultureInfo.InvariantCulture);
            if (oracle.TryGetValue("User ID", out object user))
                pg.Username = (string)user;
            if (oracle.TryGetValue("Password", out object pwd))
                pg.Password = ((string)pwd).Trim('"');
            connection = new NpgsqlConnection(pg.ConnectionString);
        }

        public void Open() => connection.Open();

        public OracleGlobalization GetSessionInfo() =>
            new OracleGlobalization { Language = CultureInfo.CurrentCulture.EnglishName, Territory = RegionInfo.CurrentRegion.EnglishName };

        public void Dispose() => connection.Dispose();
    }

    public class OracleCommand : IDisposable
    {
        private readonly NpgsqlCommand command;
        public OracleCommand(string commandText, OracleConnection connection) { command = new NpgsqlCommand(commandText, connection.connection); }
        public IDataReader ExecuteReader() => command.ExecuteReader();
        public void Dispose() => command.Dispose();
    }

    public class OracleDataAdapter : IDisposable
    {
        private readonly NpgsqlDataAdapter adapter;
        public OracleDataAdapter(string selectCommandText, OracleConnection connection) { adapter = new NpgsqlDataAdapter(selectCommandText, connection.connection); }
        public int Fill(DataSet dataSet) => adapter.Fill(dataSet);
        public int Fill(DataTable dataTable) => adapter.Fill(dataTable);
        public void Dispose() => adapter.Dispose();
    }
}
