/*
 * Extension methods that point Crystal Reports documents at other databases, credentials, queries
 * and parameter values. The logon methods walk the main report's tables and, when called on a
 * top-level report, each subreport's tables as well. They apply either a server and credentials or
 * a shared ConnectionInfo. Connection strings are parsed by CreateBaseConnection, completed with
 * driver-specific attributes, and kept in a static pool keyed by driver and string, so repeated
 * calls reuse one object. SQL replacement goes through SetSQL, which picks command-table,
 * table-location, formula, data-source or event handling by controller name. Parameters arrive as
 * a "name=value;name=value" string, and each name is checked against the report before it is
 * applied.
 */
using System;
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportAppServer.ClientDoc;
using CrystalDecisions.ReportAppServer.Controllers;
using DataDefModel = CrystalDecisions.ReportAppServer.DataDefModel;
using CrystalDecisions.Shared;
using Logger = GalbeRex.Diagnostics.DebugUtil;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Linq;

namespace GalbeRex.CrystalNet.Extensions
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class CrystalReportExtensions
    {

        private const bool CONNECTION_CACHE = true;
        /// <summary>
        /// Driver DLL names accepted by CreateConnection's switch. Any other driver string makes
        /// CreateConnection throw before anything is cached.
        /// </summary>
        public const string CRDB_ODBC = "crdb_odbc.dll";
        public const string CRDB_OLEDB = "crdb_ado.dll";
        public const string CRDB_ORACLE = "crdb_oracle.dll";
        /// <summary>
        /// Controller names that SetSQL compares exactly, and case-sensitively, to choose how
        /// replacement SQL is applied.
        /// </summary>
        public const string CRSQL_COMMAND = "Command";
        public const string CRSQL_DATASOURCE = "DataSource";
        public const string CRSQL_FORMULA = "Formula";
        public const string CRSQL_LOCATION = "Location";
        public const string CRSQL_EVENT = "Event";
        /// <summary>
        /// Connection-string keys read by CreateBaseConnection. Server is also the logon property
        /// name used in the Oracle attributes.
        /// </summary>
        public const string UserId = "UserId";
        public const string Password = "Password";
        public const string Server = "Server";
        public const string Database = "Database";
        // C# doesn't do static local variables, so a little redirection is in order
        private static Dictionary<string, ConnectionInfo> ConnectionPool = new Dictionary<string, ConnectionInfo>(1);
        public static string CRDB = "crdb_oracle.dll";
        public static string CRSQL = "Formula";

        // This has to be run for each table due to a design flaw in the crystal report .net assembly.
        // Not all tables are available to be connected at once, but iteration through the report
        // and its subreports will catch them all.
        public static void ApplyNewServer(this ReportDocument report, string serverName, string username, string password)
        {
            // iterate through subreports as well
            if (!report.IsSubreport)
            {
                foreach (ReportDocument subReport in report.Subreports)
                {
                    foreach (Table table in subReport.Database.Tables)
                    {
                        // Only server, user and password are overwritten on the table's existing
                        // logon info, so the database name and other settings the report already
                        // holds are kept; the change is then written back with ApplyLogOnInfo.
                        TableLogOnInfo logonInfo = table.LogOnInfo;
                        logonInfo.ConnectionInfo.ServerName = serverName;
                        logonInfo.ConnectionInfo.UserID = username;
                        logonInfo.ConnectionInfo.Password = password;
                        table.ApplyLogOnInfo(logonInfo);
                    }
                }
            }
            // Main-report tables are handled after the subreport tables. A subreport passed in
            // directly reaches only this loop, because of the IsSubreport check above.
            foreach (Table table in report.Database.Tables)
            {
                TableLogOnInfo logonInfo = table.LogOnInfo;
                logonInfo.ConnectionInfo.ServerName = serverName;
                logonInfo.ConnectionInfo.UserID = username;
                logonInfo.ConnectionInfo.Password = password;
                table.ApplyLogOnInfo(logonInfo);
            }
        }

        // Overload for integrated security
        public static void ApplyNewServer(this ReportDocument report, string serverName, bool integratedSecurity)
        {
            // iterate through subreports as well
            if (!report.IsSubreport)
            {
                foreach (ReportDocument subReport in report.Subreports)
                {
                    foreach (Table table in subReport.Database.Tables)
                    {
                        TableLogOnInfo logonInfo = table.LogOnInfo;
                        logonInfo.ConnectionInfo.ServerName = serverName;
                        // When integratedSecurity is false, nothing is cleared: each table keeps
                        // the user, password and security setting it already had, and only the
                        // server name changes.
                        if (integratedSecurity)
                            logonInfo.ConnectionInfo.IntegratedSecurity = true;
                        table.ApplyLogOnInfo(logonInfo);
                    }
                }
            }
            foreach (Table table in report.Database.Tables)
            {
                TableLogOnInfo logonInfo = table.LogOnInfo;
                logonInfo.ConnectionInfo.ServerName = serverName;
                if (integratedSecurity)
                    logonInfo.ConnectionInfo.IntegratedSecurity = true;
                table.ApplyLogOnInfo(logonInfo);
            }
        }

        /// <summary>
        /// Applies a new database name to each SQL Server table in the report.
        /// </summary>
        /// <param name="report">ReportDocument to be modified</param>
        /// <param name="databaseName">SQL Server database name in which this report will operate</param>
        /// <param name="schemaName">SQL Server schema in which the tables are defined. Blank for default scehma. If blank, this is not required in the connection string and the Location string.</param>
        public static void ApplyNewDatabaseName(this ReportDocument report, string databaseName, string schemaName)
        {
            // Example: databaseName "Sales" with schemaName "dbo" turns a table at
            // "Old.dbo.Orders" into "Sales.dbo.Orders". With an empty schema it becomes
            // "Sales.Orders", since only the text after the last '.' is kept.
            string schemaParam = schemaName != string.Empty ? String.Format("{0}.{1}.", databaseName, schemaName) : String.Format("{0}.", databaseName);
            foreach (Table table in report.Database.Tables)
                table.Location = String.Format("{0}{1}", schemaParam, table.Location.Substring(table.Location.LastIndexOf(".") + 1));
        }

        public static void ApplyCredentialsFromConnectionString(this ReportDocument report, string sqlConnectionString)
        {
            // Example: "Data Source=srv1;User ID=u;Password=p" has no integrated security, so the
            // credential overload runs with server "srv1". Keys that SqlConnectionStringBuilder
            // does not recognise make this constructor throw.
            var builder = new SqlConnectionStringBuilder(sqlConnectionString);
            if (!builder.IntegratedSecurity)
                report.ApplyNewServer(builder.DataSource, builder.UserID, builder.Password);
            else
                report.ApplyNewServer(builder.DataSource, true);
        }

        public static bool DoesParameterExist(this ReportDocument report, string paramName)
        {
            // A null report or parameter collection counts as "no such parameter" rather than an
            // error.
            if (report == null || report.ParameterFields == null) return false;
            foreach (ParameterField param in report.ParameterFields)
            {
                // The comparison is ordinal and case-sensitive, so "StartDate" does not match
                // "startdate".
                if (paramName == param.Name) return true;
            }

            return false;
        }

        public static void ApplyParameters(this ReportDocument report, string parameters)
        {
            report.ApplyParameters(parameters, false);
        }

        public static void ApplyParameters(this ReportDocument report, string parameters, bool removeInvalidParameters)
        {
            if (string.IsNullOrEmpty(parameters) || !parameters.Contains("=")) return;
            // Outer separators are trimmed so that a trailing ';' does not produce an empty entry.
            // For example, "From=1;To=5;" yields the two entries "From=1" and "To=5".
            parameters = parameters.Trim(';');
            var prms = parameters.Split(';');
            foreach (var prm in prms)
            {
                // An entry without '=' leaves pair[1] out of range. The entry is split at its first
                // '=' only, so a value may itself contain '='.
                var pair = prm.Split(new[] { '=' }, 2);
                // Each unknown name either aborts the whole call or is skipped, depending on the
                // flag. Entries applied before the failing one keep their new values.
                if (!report.DoesParameterExist(pair[0]) && !removeInvalidParameters)
                    throw new Exception(String.Format("The parameter '{0}' does not exist in the Crystal Report.", pair[0]));
                if (!report.DoesParameterExist(pair[0]) && removeInvalidParameters)
                    continue;
                // The field is looked up by name in DataDefinition and disposed of once its values
                // are applied. The value replaces any current values as one discrete string.
                using (var prmField = report.DataDefinition.ParameterFields[pair[0]])
                {
                    var currentValues = new ParameterValues
                    {
                        new ParameterDiscreteValue { Value = pair[1] }
                    };
                    prmField.ApplyCurrentValues(currentValues);
                }
            }
        }

        #region Code for changing database connection

        /// <summary>
        /// Handlers get the report and the SQL text, and return whether they applied it;
        /// SetSQLEvent raises the event.
        /// </summary>
        public delegate bool UpdateSQLEventHandler(ReportDocument report, string sqlText);
        public static event UpdateSQLEventHandler UpdateSQLEvent;

        /// <summary>
        /// The cache key joins the driver and the full connection string, so the same string with a
        /// different driver builds a separate ConnectionInfo. A cache hit returns the stored
        /// instance itself.
        /// </summary>
        private static ConnectionInfo CreateConnection(string driver, string connString)
        {
            ConnectionInfo ci;
            var keycheck = "Driver:" + driver + ":" + connString; // caching is dependant on driver selection
            if (ConnectionPool.ContainsKey(keycheck))
            {
                return ConnectionPool[keycheck];
            }


            switch (driver)
            {
                case CRDB_ORACLE:
                    ci = CreateOracleConnection(connString);
                    break;
                case CRDB_ODBC:
                    ci = CreateODBCConnection(connString);
                    break;
                case CRDB_OLEDB:
                    ci = CreateOLEDBConnection(connString);
                    break;
                default:
                    throw new Exception("The DB driver " + driver + " does not exist in the Crystal Report.");
            }

            // Each newly built ConnectionInfo is stored in the static pool, which lives for the
            // process and is shared by every report that uses this class.
            var cache = true;
            if (cache)
            {
                ConnectionPool[keycheck] = ci;
                return ConnectionPool[keycheck];
            }

            return ci;
        }

        private static ConnectionInfo CreateBaseConnection(string connString)
        {
            // DbConnectionStringBuilder matches keys case-insensitively, so "userid" also fills
            // UserId. Keys that are absent leave the out value null.
            var bldr = new System.Data.Common.DbConnectionStringBuilder();
            bldr.ConnectionString = connString;
            object user;
            bldr.TryGetValue(UserId, out user);
            object pass;
            bldr.TryGetValue(Password, out pass);
            object svr;
            bldr.TryGetValue(Server, out svr);
            object db;
            bldr.TryGetValue(Database, out db);
            // Example: "Server=s1;Database=d1" gives IntegratedSecurity true, ServerName "s1", and
            // an empty UserID and Password. Supplying either UserId or Password turns integrated
            // security off. DatabaseName stays null when no Database key is present.
            return new ConnectionInfo
            {
                IntegratedSecurity = user == null && pass == null,
                ServerName = (string)svr ?? "",
                DatabaseName = (string)db,
                UserID = (string)user ?? "",
                Password = (string)pass ?? "",
                Type = ConnectionInfoType.CRQE
            };
        }

        private static ConnectionInfo CreateODBCConnection(string connString)
        {
            // For ODBC, the parsed Server value is used as the DSN name, with the DSN's own
            // properties enabled, and it is also the server description.
            var ci = CreateBaseConnection(connString);

            // https://scn.sap.com/thread/3303171
            var innerDict = new DbConnectionAttributes
            {
                Collection =
                    {
                        new NameValuePair2("Database DLL", CRDB_ODBC),
                        new NameValuePair2("QE_DatabaseName", ci.DatabaseName),
                        new NameValuePair2("QE_DatabaseType", "ODBC (RDO)"),
                        new NameValuePair2("QE_LogonProperties", new DbConnectionAttributes {
                            Collection = {
                                new NameValuePair2("DSN", ci.ServerName),
                                new NameValuePair2("UseDSNProperties", true)
                            }
                        }),
                        new NameValuePair2("QE_ServerDescription", ci.ServerName),
                        new NameValuePair2("QE_SQLDB", true),
                        new NameValuePair2("SSO Enabled", false)
                    }
            };
            ci.Attributes = innerDict;

            return ci;
        }

        private static ConnectionInfo CreateOLEDBConnection(string connString)
        {
            var ci = CreateBaseConnection(connString);
            // For OLE DB, the Database value becomes the data source and server name, and
            // DatabaseName is cleared. The logon properties name the OraOLEDB.Oracle provider.
            ci.ServerName = ci.DatabaseName;
            ci.DatabaseName = null;
            var innerDict = new DbConnectionAttributes
            {
                Collection =
                    {
                        new NameValuePair2("Database DLL", CRDB_OLEDB),
                        new NameValuePair2("QE_DatabaseType", "OLE DB (ADO)"),
                        new NameValuePair2("QE_LogonProperties", new DbConnectionAttributes {
                            Collection = {
                                new NameValuePair2("Data Source", ci.ServerName),
                                new NameValuePair2("Locale Identifier", "3082"),
                                new NameValuePair2("OLE DB Services", "-5"),
                                new NameValuePair2("Provider", "OraOLEDB.Oracle"),
                                new NameValuePair2("Use DSN Default Properties", false)
                            }
                        }),
                        new NameValuePair2("QE_ServerDescription", ci.ServerName),
                        new NameValuePair2("QE_SQLDB", true),
                        new NameValuePair2("SSO Enabled", false)
                    }
            };
            ci.Attributes = innerDict;

            return ci;
        }

        private static ConnectionInfo CreateOracleConnection(string connString)
        {
            var ci = CreateBaseConnection(connString);
            // Oracle uses the same swap, so QE_DatabaseName below receives the now-null
            // DatabaseName, and the server logon property gets the former Database value.
            ci.ServerName = ci.DatabaseName;
            ci.DatabaseName = null;
            var innerDict = new DbConnectionAttributes
            {
                Collection =
                    {
                        new NameValuePair2("Database DLL", CRDB_ORACLE),
                        new NameValuePair2("QE_DatabaseName", ci.DatabaseName),
                        new NameValuePair2("QE_DatabaseType", "Oracle Server"),
                        new NameValuePair2("QE_LogonProperties", new DbConnectionAttributes {
                            Collection = {
                                new NameValuePair2(Server, ci.ServerName),
                                new NameValuePair2("Trusted_Connection", false)
                            }
                        }),
                        new NameValuePair2("QE_ServerDescription", ci.ServerName),
                        new NameValuePair2("QE_SQLDB", true),
                        new NameValuePair2("SSO Enabled", false)
                    }
            };
            ci.Attributes = innerDict;

            return ci;
        }

        private static void SetTableLogon(this ReportDocument report, ConnectionInfo connection)
        {
            foreach (Table table in report.Database.Tables)
            {
                // Every table gets the same ConnectionInfo instance, which may be the pooled one
                // shared with other reports.
                table.LogOnInfo.ConnectionInfo = connection;
                //this line may be redundant, but it seems to work ok...
                table.ApplyLogOnInfo(table.LogOnInfo);
            }
        }

        /// <summary>
        /// Translates the connection and driver and creates the appropriate connection map
        /// </summary>
        /// <param name="report">Report Object</param>
        /// <param name="driver">DLL Name of the driver (crdb_adooledb.dll)</param>
        /// <param name="connString">ADO Connection String</param>
        public static void SetDBLogon(this ReportDocument report, string driver, string connString)
        {
            // Either comes from the pool or is built once and pooled, and it throws for an unknown
            // driver before the report is touched.
            ConnectionInfo connection = CreateConnection(driver, connString);

            // Data source connections are updated first, with the pooled object's server,
            // database, user and password. Table logons and subreport tables follow.
            foreach (IConnectionInfo ci in report.DataSourceConnections)
            {
                ci.SetConnection(connection.ServerName, connection.DatabaseName, connection.UserID, connection.Password);
            }

            SetTableLogon(report, connection);

            // iterate through subreports as well
            if (!report.IsSubreport)
            {
                // Subreports are only walked from a top-level report, because Subreports is read
                // only there.
                foreach (ReportDocument subReport in report.Subreports)
                {
                    SetTableLogon(subReport, connection);
                }
            }
        }

        public static string GetSQL(this ReportDocument report)
        {
            RowsetController rowsetController = report.ReportClientDocument.RowsetController;
            try
            {
                string sql;
                // An empty group path requests the statement for the whole report. On any
                // exception the error is logged and null is returned.
                rowsetController.GetSQLStatement(new DataDefModel.GroupPathClass(), out sql);
                return sql;
            }
            catch (Exception e)
            {
                Logger.LogException(e, report);
            }
            return null;
        }

        public static bool SetSQL(this ReportDocument report, string sqlController, string sqlText)
        {
            // Controller names are matched exactly; anything else throws.
            switch (sqlController)
            {
                case CRSQL_COMMAND:
                    return report.SetSQLCommandTable(sqlText);
                case CRSQL_DATASOURCE:
                    return report.SetSQLDataSource(sqlText);
                case CRSQL_FORMULA:
                    return report.SetSQLFormula(sqlText);
                case CRSQL_LOCATION:
                    return report.SetSQLTableLocation(sqlText);
                case CRSQL_EVENT:
                    return report.SetSQLEvent(sqlText);
                default:
                    throw new Exception("The SQL modifier " + sqlController + " is not implemented.");
            }
        }

        public static bool SetSQLTableLocation(this ReportDocument report, string sqlText)
        {
            var doc = report.ReportClientDocument;
            // The connection is cloned from the first table of the client document and shared by
            // every command table built here, so the report needs at least one table.
            var connInfo = ((DataDefModel.Table)doc.Database.Tables[0]).ConnectionInfo.Clone(true);
            var command = new DataDefModel.CommandTableClass
            {
                ConnectionInfo = connInfo,
                CommandText = sqlText,
                Name = CRSQL_COMMAND
            };

            // Disambiguate any duplicate columns
            var regSplitFrom = new Regex(@"\bFROM\b", RegexOptions.IgnoreCase);
            // The split is at the first whole-word "FROM", in any case. The select list is then
            // frmParts[0]. SQL without a FROM leaves frmParts[1] out of range for duplicated
            // aliases.
            var frmParts = regSplitFrom.Split(sqlText, 2);
            // Matches quoted "table"."column" pairs in the select list. Group 1 is the table alias
            // and group 2 is the column name.
            var regExSqlAlias = new Regex(@"""(.+?)""\.""(.+?)""");
            var regexMatches = regExSqlAlias.Matches(frmParts[0]);
            // Groups table aliases by column name and keeps every alias whose column name appears
            // more than once. Example: SELECT "A"."ID", "B"."ID", "A"."Name" gives tableAliases =
            // [A, B], because ID is selected under both A and B.
            var tableAliases = (from Match x in regexMatches
                                group x.Groups[1].Value by x.Groups[2].Value into y
                                where y.Count() > 1
                                from x in y
                                select x).Distinct().ToArray();

            // Tables whose alias is not in tableAliases all get the same command table, named
            // "Command", holding the original SQL.
            foreach (DataDefModel.Table table in doc.Database.Tables)
            {
                var tableNameIdx = Array.IndexOf(tableAliases, table.Alias);
                if (tableNameIdx == -1)
                {
                    doc.DatabaseController.SetTableLocationEx(table, command);
                }
                else 
                {
                    // Columns of the other duplicated aliases get a suffix equal to that alias's
                    // index, while this table's columns keep their names. Example: for A (index
                    // 0), "B"."ID" becomes "B"."ID" AS "ID1"; for B, "A"."ID" becomes "A"."ID" AS
                    // "ID0".
                    var recreatedSelect = frmParts[0];
                    for (var aliasIdx = 0; aliasIdx < tableAliases.Length; aliasIdx++)
                    {
                        if (aliasIdx == tableNameIdx)
                        {
                            continue;
                        }
                        var regExAlias = new Regex(@"""" + tableAliases[aliasIdx] + @"""\.""(.+?)""");
                        recreatedSelect = regExAlias.Replace(recreatedSelect, $@"$0 AS ""${{1}}{aliasIdx}""");
                    }
                    // The command table is named after the report table's alias, and the text
                    // after the original FROM is appended unchanged.
                    var otherCommandTableClass = new DataDefModel.CommandTableClass
                    {
                        Alias = tableAliases[tableNameIdx],
                        ConnectionInfo = connInfo,
                        CommandText = recreatedSelect + " FROM " + frmParts[1],
                        Name = tableAliases[tableNameIdx],
                    };
                    doc.DatabaseController.SetTableLocationEx(table, otherCommandTableClass);
                }
            }
            // The database is verified once, after every table location has been replaced.
            doc.VerifyDatabase();

            return true;
        }

        public static bool SetSQLCommandTable(this ReportDocument report, string sqlText, bool raw = false)
        {
            try
            {
                // Replace '01/09/2016' with To_Date('01/09/2016','DD/MM/YYYY')              
                if (Regex.Match(sqlText, @"('\d{2}/\d{2}/\d{4}')").Success)
                {
                    sqlText = Regex.Replace(sqlText, @"('\d{2}/\d{2}/\d{4}')", "To_Date($1, 'DD/MM/YYYY')", RegexOptions.Singleline);
                    // The rewritten query is shown to the user as a toast, using the value 30 as
                    // passed to DisplayToast.
                    Logger.DisplayToast("SetSql Query", sqlText, 30);
                }
                

                // With count fixed at 1, only the first table (index 0) gets the new SQL.
                var count = 1;
                for (var i = 0; i < count; i++)
                {
                    var tbl = report.Database.Tables[i];
                    var connInfo = tbl.LogOnInfo.ConnectionInfo;

                    report.SetSQLCommandTable(connInfo, tbl.Name, sqlText);

                    if (raw)
                    {
                        // Set the SQL on the Raw report as well, since this has to be modified
                        // with BeforeReportLoad for incoming modifications to have any effect
                        var engineTableRaw = report.ReportClientDocument.Database.Tables[i];
                        var connInfoRaw = engineTableRaw.ConnectionInfo;
                        report.ReportClientDocument.DatabaseController.SetSQLCommandTable(connInfoRaw, engineTableRaw.Name, sqlText);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and the report is closed before false is returned, so the
                // caller should not keep using the document after a false result.
                Logger.LogException(e, report);
                report.Close();
                return false;
            }
            return true;
        }

        public static bool SetSQLEvent(this ReportDocument report, string sqlText)
        {
            // Returns false when no handler is subscribed. With several handlers, the value
            // returned by the last one invoked is the result.
            return UpdateSQLEvent?.Invoke(report, sqlText) ?? false;
        }

        #endregion Code for changing database connection

        #region Experimental connection methods

        /// <summary>
        /// Overrides the connection for the report object model
        /// </summary>
        /// <param name="report">Report Object</param>
        /// <param name="driver">DLL Name of the driver (crdb_ado.dll, crdb_odbc.dll)</param>
        /// <param name="connString">ADO Connection String</param>
        public static void SetDBConnection(this ReportDocument report, string driver, string connString)
        {
            // Parsed the same way as the pooled connections, but built fresh and not cached. The
            // client document logs on with these values before the connections are replaced.
            ConnectionInfo baseConn = CreateBaseConnection(connString);
            ISCDReportClientDocument doc = report.ReportClientDocument;

            doc.DatabaseController.LogonEx(baseConn.ServerName, baseConn.DatabaseName, baseConn.UserID, baseConn.Password);
            // assemble connection object
            DataDefModel.PropertyBag propertyBag1 = new DataDefModel.PropertyBag();
            // Inner logon properties: the Server value is used as the ODBC DSN name, with the
            // DSN's own settings enabled.
            propertyBag1.Add("DSN", baseConn.ServerName);
            propertyBag1.Add("UseDSNProperties", true);

            DataDefModel.PropertyBag propertyBag = new DataDefModel.PropertyBag();
            propertyBag.Add("Database DLL", CRDB_ODBC);
            propertyBag.Add("QE_DatabaseName", baseConn.DatabaseName);
            propertyBag.Add("QE_DatabaseType", "ODBC (RDO)");
            propertyBag.Add("QE_LogonProperties", propertyBag1);
            propertyBag.Add("QE_ServerDescription", baseConn.ServerName);
            propertyBag.Add("QE_SQLDB", true);
            propertyBag.Add("SSO Enabled", false);
            // Owner is set to the parsed user ID, which is empty under integrated security.
            propertyBag.Add("Owner", baseConn.UserID);

            DataDefModel.ConnectionInfo myConnectionInfo = new DataDefModel.ConnectionInfo();
            myConnectionInfo.Attributes = propertyBag;
            myConnectionInfo.Kind = DataDefModel.CrConnectionInfoKindEnum.crConnectionInfoKindCRQE;

            // replace connections
            foreach (DataDefModel.ConnectionInfo crConnectionInfo in doc.DatabaseController.GetConnectionInfos(null))
            {
                // Every existing connection is replaced by the same new ConnectionInfo, and the
                // database is not verified afterwards.
                doc.DatabaseController.ReplaceConnection(crConnectionInfo, myConnectionInfo, null, DataDefModel.CrDBOptionsEnum.crDBOptionDoNotVerifyDB);
            }
        }

        #endregion Experimental connection methods
    }

}
