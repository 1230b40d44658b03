// STAND-IN (plain, not the vendor's library): the CrystalDecisions.ReportAppServer.* (client document,
// controllers, data definition model) types that GalbeRex calls, written from GalbeRex's own calls. The
// client document of a ReportDocument is a view over that document's state in the engine stand-in
// (Engine.cs): its tables, connections, formulas and SQL are the engine report's, so a change made here
// (table location, SQL command, added table or formula, logon) is seen by the report and its output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Engine = CrystalDecisions.CrystalReports.Engine;
using Shared = CrystalDecisions.Shared;

namespace CrystalDecisions.ReportAppServer.DataDefModel
{
    public enum CrConnectionInfoKindEnum { crConnectionInfoKindCRQE }
    public enum CrDBOptionsEnum { crDBOptionDoNotVerifyDB }
    public enum CrFieldValueTypeEnum { crFieldValueTypeStringField, crFieldValueTypeNumberField }
    public enum CrTableJoinTypeEnum { crTableJoinTypeInner }
    public enum CrFormulaSyntaxEnum { crFormulaSyntaxCrystal, crFormulaSyntaxBasic }

    public class GroupPath { }
    public class GroupPathClass : GroupPath { }

    public class PropertyBag : IEnumerable<KeyValuePair<string, object>>
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Add(string name, object value) => values[name] = value;
        internal string Get(string name) => values.TryGetValue(name, out object v) ? v as string : null;
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => values.GetEnumerator();
    }

    public class ConnectionInfo
    {
        /// <summary>The engine report's connection this one mirrors (null for a new one).</summary>
        internal Shared.ConnectionInfo source;
        public PropertyBag Attributes { get; set; } = new PropertyBag();
        public CrConnectionInfoKindEnum Kind { get; set; }

        internal static ConnectionInfo Of(Shared.ConnectionInfo c)
        {
            var ci = new ConnectionInfo { source = c };
            ci.Attributes.Add("QE_ServerDescription", c.ServerName);
            ci.Attributes.Add("QE_DatabaseName", c.DatabaseName);
            return ci;
        }

        /// <summary>
        /// The deep argument is ignored in this stub: the copy always gets its own attribute bag,
        /// but the attribute values and the mirrored engine connection are shared with the
        /// original, whereas the library's Clone copies the object's contents when deep is true.
        /// </summary>
        public ConnectionInfo Clone(bool deep)
        {
            var ci = new ConnectionInfo { source = source, Kind = Kind };
            foreach (var kv in Attributes.values)
                ci.Attributes.Add(kv.Key, kv.Value);
            return ci;
        }
    }

    public class ConnectionInfos : IEnumerable<ConnectionInfo>
    {
        internal readonly List<ConnectionInfo> items = new List<ConnectionInfo>();
        public ConnectionInfo this[int index] => items[index];
        public IEnumerator<ConnectionInfo> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class DBFieldClass
    {
        public string Name { get; set; }
        public CrFieldValueTypeEnum Type { get; set; }
        public string TableAlias { get; set; }
    }

    public class Fields : IEnumerable<DBFieldClass>
    {
        internal readonly List<DBFieldClass> items = new List<DBFieldClass>();
        public void Add(DBFieldClass field) => items.Add(field);
        public IEnumerator<DBFieldClass> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
    public class FieldsClass : Fields { }

    public class Table
    {
        /// <summary>The engine report's table this one mirrors (null for a new one).</summary>
        internal Engine.Table engine;
        public string Name { get; set; }
        public string Alias { get; set; }
        public string QualifiedName { get; set; }
        public ConnectionInfo ConnectionInfo { get; set; }
        public Fields DataFields { get; set; } = new FieldsClass();
    }
    public class TableClass : Table { }

    public class CommandTableClass : Table
    {
        public string CommandText { get; set; }
    }

    public class Tables : IEnumerable<Table>
    {
        internal readonly List<Table> items = new List<Table>();
        public Table this[int index] => items[index];
        public IEnumerator<Table> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class Strings : IEnumerable<string>
    {
        internal readonly List<string> items = new List<string>();
        public void Add(string s) => items.Add(s);
        public IEnumerator<string> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
    public class StringsClass : Strings { }

    public class TableLinkClass
    {
        public CrTableJoinTypeEnum JoinType { get; set; }
        public string SourceTableAlias { get; set; }
        public Strings SourceFieldNames { get; set; }
        public string TargetTableAlias { get; set; }
        public Strings TargetFieldNames { get; set; }
    }

    public class TableLinks : IEnumerable<TableLinkClass>
    {
        internal readonly List<TableLinkClass> items = new List<TableLinkClass>();
        public void Add(TableLinkClass link) => items.Add(link);
        public IEnumerator<TableLinkClass> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
    public class TableLinksClass : TableLinks { }

    public class FormulaField
    {
        public string Name { get; set; }
        public CrFormulaSyntaxEnum Syntax { get; set; }
        public string Text { get; set; }
        public CrFieldValueTypeEnum Type { get; set; }
        public string Description { get; set; }
        public string FormulaForm => "{@" + Name + "}";
    }
    public class FormulaFieldClass : FormulaField { }

    public class FormulaFields
    {
        private readonly Engine.ReportDocument report;
        internal FormulaFields(Engine.ReportDocument r) { report = r; }
        public int Count => report.DataDefinition.FormulaFields.Count;
    }

    public class DataDefinition
    {
        internal DataDefinition(Engine.ReportDocument r) { FormulaFields = new FormulaFields(r); }
        public FormulaFields FormulaFields { get; }
    }
}

namespace CrystalDecisions.ReportAppServer.Controllers
{
    using DataDefModel;

    public class RowsetController
    {
        private readonly Engine.ReportDocument report;
        internal RowsetController(Engine.ReportDocument r) { report = r; }

        /// <summary>
        /// The group path is ignored in this stub, so the SQL of the whole report comes back
        /// whatever group is passed, whereas the library returns the statement for the group the
        /// path names.
        /// </summary>
        public void GetSQLStatement(GroupPath groupPath, out string sql) => sql = report.Sql();
    }

    public class DatabaseController
    {
        private readonly Engine.ReportDocument report;
        internal DatabaseController(Engine.ReportDocument r) { report = r; }

        /// <summary>The table takes the command as its source; its location becomes the command's name.</summary>
        public void SetTableLocationEx(Table table, CommandTableClass command)
        {
            Engine.Table t = table.engine ?? report.Database.Tables[table.Name];
            t.command = command.CommandText;
            t.Location = command.Name;
        }

        public void LogonEx(string server, string database, string user, string password)
        {
            foreach (Shared.IConnectionInfo c in report.DataSourceConnections)
                c.SetConnection(server, database, user, password);
        }

        public ConnectionInfos GetConnectionInfos(PropertyBag options)
        {
            var list = new ConnectionInfos();
            foreach (Shared.IConnectionInfo c in report.DataSourceConnections)
                list.items.Add(ConnectionInfo.Of((Shared.ConnectionInfo)c));
            return list;
        }

        public void ReplaceConnection(ConnectionInfo oldConnection, ConnectionInfo newConnection, PropertyBag options, CrDBOptionsEnum dbOptions)
        {
            Shared.ConnectionInfo c = oldConnection.source;
            if (c == null)
                throw new ArgumentException("La conexión a sustituir no es del informe");
            c.SetConnection(newConnection.Attributes.Get("QE_ServerDescription") ?? c.ServerName, newConnection.Attributes.Get("QE_DatabaseName") ?? c.DatabaseName,
                newConnection.Attributes.Get("Owner") ?? c.UserID, c.Password);
        }

        /// <summary>Adds the table to the report, joined by the links given.</summary>
        public void AddTable(Table table, TableLinks links)
        {
            Shared.ConnectionInfo conn = table.ConnectionInfo?.source ?? (Shared.ConnectionInfo)report.DataSourceConnections[0];
            var t = new Engine.Table(table.Name, table.QualifiedName ?? table.Name, conn);
            foreach (DBFieldClass f in table.DataFields)
                t.Fields.Add(new Engine.DatabaseFieldDefinition
                {
                    Name = f.Name, TableName = table.Name, FormulaName = "{" + table.Name + "." + f.Name + "}",
                    ValueType = f.Type == CrFieldValueTypeEnum.crFieldValueTypeNumberField ? Shared.FieldValueType.NumberField : Shared.FieldValueType.StringField
                });
            report.Database.Tables.Add(t);
            foreach (TableLinkClass l in links)
                report.Database.Links.Add(new Engine.TableLink { source = l.SourceTableAlias, target = l.TargetTableAlias });
        }

        public void SetSQLCommandTable(ConnectionInfo connection, string tableName, string commandText) =>
            report.Database.Tables[tableName].command = commandText;
    }

    public class PrintReportOptions
    {
        public string PrinterName { get; set; }
        public bool Collated { get; set; }
        public int NumberOfCopies { get; set; }
    }

    public class PrintOutputController
    {
        private readonly Engine.ReportDocument report;
        internal PrintOutputController(Engine.ReportDocument r) { report = r; }

        [Obsolete("Use ReportDocument.PrintToPrinter")]
        public void PrintReport(PrintReportOptions options) =>
            report.PrintToPrinter(new System.Drawing.Printing.PrinterSettings { PrinterName = options.PrinterName, Collate = options.Collated, Copies = (short)options.NumberOfCopies },
                null, false, new Shared.PrintLayoutSettings());
    }

    public class FormulaFieldController
    {
        private readonly Engine.ReportDocument report;
        internal FormulaFieldController(Engine.ReportDocument r) { report = r; }

        /// <summary>Null when the formula text is usable: not empty, with balanced brackets and quotes.</summary>
        public string Check(FormulaField field)
        {
            string t = field.Text ?? "";
            if (t.Trim().Length == 0)
                return "La fórmula está vacía";
            // This stub only counts brackets and flips a quote flag, with no parsing of the
            // formula language, unlike the library, which checks the formula's syntax; for example
            // "{a}(" ends at depth 1 and fails, a leading ")" stops the scan at depth -1 and
            // fails, and a single quote inside double quotes flips the same flag as any other
            // quote.
            int depth = 0;
            bool quoted = false;
            foreach (char c in t)
            {
                if (c == '\'' || c == '"') quoted = !quoted;
                else if (!quoted && (c == '(' || c == '{' || c == '[')) depth++;
                else if (!quoted && (c == ')' || c == '}' || c == ']') && --depth < 0) break;
            }
            return depth == 0 && !quoted ? null : "La fórmula tiene paréntesis o comillas sin cerrar";
        }

        /// <summary>
        /// The syntax argument is ignored and the formula is added with its name and text only,
        /// whereas the library creates the formula in the syntax given, Crystal or Basic.
        /// </summary>
        public void AddByName(string name, string text, CrFormulaSyntaxEnum syntax) =>
            report.DataDefinition.FormulaFields.Add(new Engine.FormulaFieldDefinition { Name = name, Text = text });
    }

    public class DataDefController
    {
        internal DataDefController(Engine.ReportDocument r) { FormulaFieldController = new FormulaFieldController(r); }
        public FormulaFieldController FormulaFieldController { get; }
    }
}

namespace CrystalDecisions.ReportAppServer.ClientDoc
{
    using Controllers;

    public interface ISCDReportClientDocument
    {
        RowsetController RowsetController { get; }
        DatabaseController DatabaseController { get; }
        PrintOutputController PrintOutputController { get; }
        DataDefController DataDefController { get; }
        DataDefModel.Database Database { get; }
        DataDefModel.DataDefinition DataDefinition { get; }
        void VerifyDatabase();
    }

    internal class ReportClientDocument : ISCDReportClientDocument
    {
        private readonly Engine.ReportDocument report;

        internal ReportClientDocument(Engine.ReportDocument r)
        {
            report = r;
            RowsetController = new RowsetController(r);
            DatabaseController = new DatabaseController(r);
            PrintOutputController = new PrintOutputController(r);
            DataDefController = new DataDefController(r);
            DataDefinition = new DataDefModel.DataDefinition(r);
        }

        public RowsetController RowsetController { get; }
        public DatabaseController DatabaseController { get; }
        public PrintOutputController PrintOutputController { get; }
        public DataDefController DataDefController { get; }
        public DataDefModel.DataDefinition DataDefinition { get; }

        /// <summary>A view of the report's tables as they are now.</summary>
        public DataDefModel.Database Database
        {
            get
            {
                var db = new DataDefModel.Database();
                foreach (Engine.Table t in report.Database.Tables)
                    db.Tables.items.Add(new DataDefModel.Table
                    {
                        engine = t, Name = t.Name, Alias = t.Name, QualifiedName = t.Location,
                        ConnectionInfo = DataDefModel.ConnectionInfo.Of(t.connection)
                    });
                return db;
            }
        }

        /// <summary>Every table must still have a source.</summary>
        public void VerifyDatabase()
        {
            // This stub never reaches a database: it throws only when a table has neither a
            // location nor a command, whereas the library's VerifyDatabase checks the report's
            // tables against the data source.
            foreach (Engine.Table t in report.Database.Tables)
                if (string.IsNullOrEmpty(t.Location) && t.command == null)
                    throw new InvalidOperationException($"La tabla {t.Name} no tiene origen");
        }
    }
}
