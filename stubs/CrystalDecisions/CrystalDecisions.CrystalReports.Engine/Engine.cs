// STAND-IN (plain, not the vendor's report engine): the CrystalDecisions.CrystalReports.Engine types that
// GalbeRex calls, written from GalbeRex's own calls. It cannot read real report files: a report file for
// it is a small plain-text DEFINITION, read by ReportDocument.Load. The report's state (title, parameter
// values, formulas, selection formula, sort, tables and their locations/logons, SQL, data, subreports)
// lives in memory; export, save, print and the viewer all render that current state, so a caller sees its
// own changes in the output. PDF export writes a real (minimal, text-only) PDF file; the other formats
// write text (HTML/RTF/XML get a thin wrapper). Print hands the pages to the stand-in print queue
// (System.Printing stand-in in stubs/Devices).
//
// REPORT DEFINITION FILE (UTF-8 text). One "keyword: value" per line; keywords are case-insensitive;
// blank lines and lines starting with '#' are ignored.
//   title: Listado de clientes              report title (first line of the output)
//   subject: Clientes activos               summary info
//   author: Sistemas                        summary info
//   connection: server=ORCL;database=VENTAS;user=scott;password=tiger
//                                           a data source connection; the tables after it use it
//                                           (tables without one get one empty connection; a report
//                                           without tables or connections has none)
//   table: CLIENTES = VENTAS.CLIENTES (ID number, NOMBRE string, ALTA date)
//                                           table name = location (fields: name type; types string,
//                                           number, date, datetime, boolean). "= location" may be left
//                                           out (location = name)
//   parameter: pEmpresa string [nullable] [linked] [customgroup]
//                                           a parameter (formula name {?pEmpresa}); a subreport's
//                                           parameters also appear in the main report's lists
//   formula: Titulo = "Clientes de " + {?pEmpresa}
//   selection: {CLIENTES.ID} > 0            record selection formula
//   sort: CLIENTES.NOMBRE ascending         a sort field (ascending | descending), after its table
//   sqlexpression: Anio = EXTRACT(YEAR FROM "CLIENTES"."ALTA")
//   sql: SELECT ... FROM ...                the SQL command (default: built from the tables)
//   pages: 2                                least number of pages the report renders to
//   saveddata: yes                          the report holds saved data
//   subreport: Pedidos                      starts a subreport; its own lines follow, up to
//   end                                     the line "end"
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>List base of the engine stand-in's collections: Count, index, foreach.</summary>
    public class EngineList<T> : IEnumerable<T>
    {
        internal readonly List<T> items = new List<T>();
        public int Count => items.Count;
        public T this[int index] => items[index];
        internal void Add(T item) => items.Add(item);
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class FieldDefinition
    {
        public string Name { get; internal set; }
        public virtual string FormulaName { get; internal set; }
        public FieldValueType ValueType { get; internal set; }
        public override string ToString() => FormulaName;
    }

    public class DatabaseFieldDefinition : FieldDefinition
    {
        public string TableName { get; internal set; }
    }

    public class DatabaseFieldDefinitions : EngineList<DatabaseFieldDefinition>
    {
        public DatabaseFieldDefinition this[string name] =>
            items.FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
            ?? throw new ArgumentException($"El campo '{name}' no existe");
    }

    public class Table
    {
        internal ConnectionInfo connection;
        internal string command;
        internal DataTable data;
        private TableLogOnInfo logOnInfo = new TableLogOnInfo();

        internal Table(string name, string location, ConnectionInfo conn)
        {
            Name = name; Location = location; connection = conn;
            logOnInfo.ConnectionInfo = conn.Copy();
        }

        public string Name { get; internal set; }
        public string Location { get; set; }
        public DatabaseFieldDefinitions Fields { get; } = new DatabaseFieldDefinitions();
        public TableLogOnInfo LogOnInfo => logOnInfo;

        /// <summary>Takes the logon for this table and for the report connection the table uses.</summary>
        public void ApplyLogOnInfo(TableLogOnInfo info)
        {
            logOnInfo = info;
            ConnectionInfo c = info.ConnectionInfo;
            connection.SetConnection(c.ServerName, c.DatabaseName, c.UserID, c.Password);
        }

        /// <summary>No database is reached here: a table is connectable once it has a server and a user.</summary>
        public bool TestConnectivity() => !string.IsNullOrEmpty(connection.ServerName) && !string.IsNullOrEmpty(connection.UserID);

        public void SetDataSource(DataTable table) => data = table;

        internal string Source => command != null ? "(" + command + ")" : Location;
    }

    public class Tables : EngineList<Table>, IDisposable
    {
        public Table this[string name] =>
            items.FirstOrDefault(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
            ?? throw new ArgumentException($"La tabla '{name}' no existe");
        public void Dispose() { }
    }

    public class TableLink
    {
        internal string source, target;
    }

    public class TableLinks : EngineList<TableLink> { }

    public class Database : IDisposable
    {
        public Tables Tables { get; } = new Tables();
        public TableLinks Links { get; } = new TableLinks();
        public void Dispose() { }
    }

    public class ParameterFieldDefinition : IDisposable
    {
        internal readonly ParameterField parameter;
        internal bool linked;
        internal string type;
        internal ParameterFieldDefinition(ParameterField f) { parameter = f; }

        public string Name => parameter.Name;
        public string FormulaName => "{?" + parameter.Name + "}";
        public ParameterFieldUsage2 ParameterFieldUsage2 { get; internal set; } = ParameterFieldUsage2.InUse;
        public bool IsLinked() => linked;
        public void ApplyCurrentValues(ParameterValues values) => parameter.CurrentValues = values;
        public void Dispose() { }
    }

    public class ParameterFieldDefinitions : EngineList<ParameterFieldDefinition>
    {
        /// <summary>Null when there is no such parameter.</summary>
        public ParameterFieldDefinition this[string name] => items.FirstOrDefault(p => p.Name == name);
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; internal set; }
        public string FormulaName => "{@" + Name + "}";
        public string Text { get; set; }
    }

    public class FormulaFieldDefinitions : EngineList<FormulaFieldDefinition> { }

    public class SortField
    {
        public FieldDefinition Field { get; internal set; }
        public SortDirection SortDirection { get; set; }
    }

    public class SortFields : EngineList<SortField> { }

    public class SQLExpressionFieldDefinition
    {
        public string Name { get; internal set; }
        public string Text { get; internal set; }
    }

    public class SQLExpressionFieldDefinitions : EngineList<SQLExpressionFieldDefinition> { }

    public class Groups : EngineList<object> { }
    public class SummaryFieldDefinitions : EngineList<object> { }
    public class RunningTotalFieldDefinitions : EngineList<object> { }

    public class DataDefinition
    {
        public ParameterFieldDefinitions ParameterFields { get; } = new ParameterFieldDefinitions();
        public FormulaFieldDefinitions FormulaFields { get; } = new FormulaFieldDefinitions();
        public SortFields SortFields { get; } = new SortFields();
        public SQLExpressionFieldDefinitions SQLExpressionFields { get; } = new SQLExpressionFieldDefinitions();
        public Groups Groups { get; } = new Groups();
        public SummaryFieldDefinitions SummaryFields { get; } = new SummaryFieldDefinitions();
        public RunningTotalFieldDefinitions RunningTotalFields { get; } = new RunningTotalFieldDefinitions();
    }

    public enum AreaSectionKind { ReportHeader, PageHeader, Detail, PageFooter, ReportFooter }

    public class Area
    {
        public string Name { get; internal set; }
        public AreaSectionKind Kind { get; internal set; }
    }

    public class Areas : EngineList<Area> { }
    public class Sections : EngineList<Area> { }
    public class ReportObjects : EngineList<string> { }

    public class ReportDefinition
    {
        public Areas Areas { get; } = new Areas();
        public Sections Sections { get; } = new Sections();
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class Subreports : EngineList<ReportDocument> { }

    public class SummaryInfo
    {
        public string ReportSubject { get; set; }
        public string ReportAuthor { get; set; }
    }

    public class ReportOptions
    {
        public bool ConvertNullFieldToDefault { get; set; } = true;
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; } = "";
    }

    public class FormatEngine
    {
        private readonly ReportDocument report;
        internal FormatEngine(ReportDocument r) { report = r; }
        public int GetLastPageNumber(ReportPageRequestContext context) => report.Pages().Count;
    }

    public class ReportDocument : IDisposable
    {
        private const int LinesPerPage = 48;
        internal string title = "", sql;
        internal int minPages = 1;
        private ReportAppServer.ClientDoc.ISCDReportClientDocument clientDocument;
        internal ReportDocument parent;

        public ReportDocument()
        {
            FormatEngine = new FormatEngine(this);
        }

        public bool IsLoaded { get; private set; }
        public bool HasSavedData { get; private set; }
        public string FileName { get; private set; }
        public string Name { get; internal set; }
        public bool IsSubreport => parent != null;
        public Database Database { get; private set; } = new Database();
        public DataSourceConnections DataSourceConnections { get; private set; } = new DataSourceConnections();
        public Subreports Subreports { get; private set; } = new Subreports();
        public DataDefinition DataDefinition { get; private set; } = new DataDefinition();
        public ReportDefinition ReportDefinition { get; private set; } = new ReportDefinition();
        public SummaryInfo SummaryInfo { get; private set; } = new SummaryInfo();
        public ReportOptions ReportOptions { get; private set; } = new ReportOptions();
        public PrintOptions PrintOptions { get; private set; } = new PrintOptions();
        public FormatEngine FormatEngine { get; }
        public ParameterFields ParameterFields { get; private set; } = new ParameterFields();
        public string RecordSelectionFormula { get; set; } = "";
        internal DataTable data;

        public ReportAppServer.ClientDoc.ISCDReportClientDocument ReportClientDocument =>
            clientDocument ?? (clientDocument = new ReportAppServer.ClientDoc.ReportClientDocument(this));

        #region Load (definition file)

        public void Load(string filename, OpenReportMethod method)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("No se encuentra el informe", filename);
            Clear();
            FileName = filename;
            Name = Path.GetFileNameWithoutExtension(filename);
            string[] lines = File.ReadAllLines(filename);
            int i = 0;
            Parse(lines, ref i);
            foreach (ReportDocument sub in Subreports)
                foreach (ParameterFieldDefinition p in sub.DataDefinition.ParameterFields)
                {
                    ParameterFields.Add(p.parameter);
                    DataDefinition.ParameterFields.Add(p);
                }
            IsLoaded = true;
        }

        private void Clear()
        {
            Database = new Database();
            DataSourceConnections = new DataSourceConnections();
            Subreports = new Subreports();
            DataDefinition = new DataDefinition();
            ReportDefinition = new ReportDefinition();
            SummaryInfo = new SummaryInfo();
            ParameterFields = new ParameterFields();
            RecordSelectionFormula = "";
            title = ""; sql = null; data = null; minPages = 1; HasSavedData = false;
            clientDocument = null;
        }

        private void Parse(string[] lines, ref int i)
        {
            ConnectionInfo current = null;
            for (; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.Equals("end", StringComparison.OrdinalIgnoreCase))
                    break;
                int colon = line.IndexOf(':');
                if (colon < 0)
                    throw new FormatException($"{FileName}:{i + 1}: se esperaba 'clave: valor'");
                string key = line.Substring(0, colon).Trim().ToLowerInvariant();
                string value = line.Substring(colon + 1).Trim();
                switch (key)
                {
                    case "title": title = value; break;
                    case "subject": SummaryInfo.ReportSubject = value; break;
                    case "author": SummaryInfo.ReportAuthor = value; break;
                    case "connection":
                        current = ParseConnection(value);
                        DataSourceConnections.Add(current);
                        break;
                    case "table":
                        if (current == null)
                        {
                            current = parent != null && parent.DataSourceConnections.Count > 0 ? ((ConnectionInfo)parent.DataSourceConnections[0]).Copy() : new ConnectionInfo();
                            DataSourceConnections.Add(current);
                        }
                        ParseTable(value, current);
                        break;
                    case "parameter": ParseParameter(value); break;
                    case "formula":
                    {
                        var kv = SplitAssign(value);
                        DataDefinition.FormulaFields.Add(new FormulaFieldDefinition { Name = kv[0], Text = kv[1] });
                        ReportDefinition.ReportObjects.Add(kv[0]);
                        break;
                    }
                    case "sqlexpression":
                    {
                        var kv = SplitAssign(value);
                        DataDefinition.SQLExpressionFields.Add(new SQLExpressionFieldDefinition { Name = kv[0], Text = kv[1] });
                        break;
                    }
                    case "selection": RecordSelectionFormula = value; break;
                    case "sort":
                    {
                        string[] parts = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        string[] tf = parts[0].Split('.');
                        DataDefinition.SortFields.Add(new SortField
                        {
                            Field = Database.Tables[tf[0]].Fields[tf[1]],
                            SortDirection = parts.Length > 1 && parts[1].StartsWith("desc", StringComparison.OrdinalIgnoreCase) ? SortDirection.DescendingOrder : SortDirection.AscendingOrder
                        });
                        break;
                    }
                    case "sql": sql = value; break;
                    case "pages": minPages = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "saveddata": HasSavedData = value.StartsWith("y", StringComparison.OrdinalIgnoreCase) || value.StartsWith("s", StringComparison.OrdinalIgnoreCase) || value == "true"; break;
                    case "subreport":
                    {
                        var sub = new ReportDocument { parent = this, Name = value, FileName = FileName, IsLoaded = true };
                        i++;
                        sub.Parse(lines, ref i);
                        foreach (ParameterField p in sub.ParameterFields)
                            p.ReportName = value;
                        Subreports.Add(sub);
                        ReportDefinition.ReportObjects.Add(value);
                        break;
                    }
                    default:
                        throw new FormatException($"{FileName}:{i + 1}: clave desconocida '{key}'");
                }
            }
            foreach (AreaSectionKind kind in Enum.GetValues(typeof(AreaSectionKind)))
            {
                ReportDefinition.Areas.Add(new Area { Name = kind.ToString(), Kind = kind });
                ReportDefinition.Sections.Add(new Area { Name = kind + "Section1", Kind = kind });
            }
            if (title.Length > 0)
                ReportDefinition.ReportObjects.Add("Title");
        }

        private static string[] SplitAssign(string value)
        {
            int eq = value.IndexOf('=');
            return eq < 0 ? new[] { value.Trim(), "" } : new[] { value.Substring(0, eq).Trim(), value.Substring(eq + 1).Trim() };
        }

        private static ConnectionInfo ParseConnection(string value)
        {
            var ci = new ConnectionInfo();
            foreach (string pair in value.Split(';'))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                if (kv.Length < 2) continue;
                string v = kv[1].Trim();
                switch (kv[0].Trim().ToLowerInvariant())
                {
                    case "server": ci.ServerName = v; break;
                    case "database": ci.DatabaseName = v; break;
                    case "user": case "userid": ci.UserID = v; break;
                    case "password": ci.Password = v; break;
                }
            }
            return ci;
        }

        private void ParseTable(string value, ConnectionInfo conn)
        {
            var m = Regex.Match(value, @"^(\w+)\s*(?:=\s*([^\s(]+))?\s*(?:\((.*)\))?\s*$");
            if (!m.Success)
                throw new FormatException("Tabla mal definida: " + value);
            string name = m.Groups[1].Value;
            var table = new Table(name, m.Groups[2].Success ? m.Groups[2].Value : name, conn);
            if (m.Groups[3].Success)
                foreach (string f in m.Groups[3].Value.Split(','))
                {
                    string[] parts = f.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 0) continue;
                    table.Fields.Add(new DatabaseFieldDefinition
                    {
                        Name = parts[0], TableName = name, FormulaName = "{" + name + "." + parts[0] + "}",
                        ValueType = FieldType(parts.Length > 1 ? parts[1] : "string")
                    });
                }
            Database.Tables.Add(table);
        }

        internal static FieldValueType FieldType(string type)
        {
            switch (type.ToLowerInvariant())
            {
                case "number": return FieldValueType.NumberField;
                case "date": return FieldValueType.DateField;
                case "datetime": return FieldValueType.DateTimeField;
                case "boolean": return FieldValueType.BooleanField;
                default: return FieldValueType.StringField;
            }
        }

        private void ParseParameter(string value)
        {
            string[] parts = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var field = new ParameterField { Name = parts[0], EnableNullValue = parts.Contains("nullable") };
            var def = new ParameterFieldDefinition(field)
            {
                linked = parts.Contains("linked"),
                type = parts.Length > 1 ? parts[1] : "string",
            };
            if (parts.Contains("customgroup"))
                def.ParameterFieldUsage2 |= ParameterFieldUsage2.ParameterReportCustomGroup;
            ParameterFields.Add(field);
            DataDefinition.ParameterFields.Add(def);
        }

        #endregion

        #region State changes

        /// <summary>Saved data is dropped: the next output is made from the current state.</summary>
        public void Refresh() => HasSavedData = false;

        /// <summary>
        /// This body is empty, so nothing is read. The real ReportDocument.ReadRecords reads the
        /// report's records from its data source.
        /// </summary>
        public void ReadRecords() { }

        /// <summary>
        /// Only the IsLoaded flag is cleared here and all loaded state stays in memory, although a
        /// later export or print then fails in CheckLoaded. The real Close releases the loaded
        /// report.
        /// </summary>
        public void Close() => IsLoaded = false;

        public void Dispose() => Close();

        public void SetParameterValue(string name, object value)
        {
            int index = ParameterFields.items.FindIndex(p => p.Name == name);
            if (index < 0)
                throw new ArgumentException($"El parámetro '{name}' no existe");
            SetParameterValue(index, value);
        }

        public void SetParameterValue(int index, object value)
        {
            if (index < 0 || index >= ParameterFields.Count)
                throw new ArgumentOutOfRangeException(nameof(index), $"No existe el parámetro #{index}");
            ParameterFieldDefinition def = DataDefinition.ParameterFields[index];
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            // An empty value is always taken; others must suit the parameter's type.
            if (!string.IsNullOrEmpty(text))
            {
                if (def.type == "number" && !decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out _))
                    throw new FormatException($"'{text}' no es un número para el parámetro {def.Name}");
                if ((def.type == "date" || def.type == "datetime") && !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                    throw new FormatException($"'{text}' no es una fecha para el parámetro {def.Name}");
            }
            def.parameter.CurrentValues = new ParameterValues { new ParameterDiscreteValue { Value = value } };
        }

        /// <summary>
        /// Only the first table of the DataSet is kept, as the data for the whole report. The real
        /// ReportDocument.SetDataSource(DataSet) instead matches the DataSet's tables to the
        /// report's tables by name.
        /// </summary>
        public void SetDataSource(DataSet dataSet) => data = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;

        public void SetDataSource(DataTable table) => data = table;

        public void SetDataSource(IDataReader reader)
        {
            var table = new DataTable();
            table.Load(reader);
            data = table;
        }

        /// <summary>The table named takes the SQL command as its source.</summary>
        public void SetSQLCommandTable(ConnectionInfo connection, string tableName, string commandText)
        {
            Table table = Database.Tables[tableName];
            table.command = commandText;
            if (connection != null)
                table.ApplyLogOnInfo(new TableLogOnInfo { ConnectionInfo = connection });
        }

        /// <summary>The report's SQL: a table's command, else the definition's, else built from the tables.</summary>
        internal string Sql()
        {
            string command = Database.Tables.FirstOrDefault(t => t.command != null)?.command;
            if (command != null)
                return command;
            if (!string.IsNullOrEmpty(sql))
                return sql;
            if (Database.Tables.Count == 0)
                return "";
            var fields = Database.Tables.SelectMany(t => t.Fields.Select(f => $"\"{t.Name}\".\"{f.Name}\""));
            return "SELECT " + string.Join(", ", fields) + " FROM " + string.Join(", ", Database.Tables.Select(t => $"{t.Location} \"{t.Name}\""));
        }

        #endregion

        #region Rendering, export and print

        /// <summary>The report's current state as text lines.</summary>
        internal List<string> Render(string indent = "")
        {
            var lines = new List<string>();
            void Add(string s) => lines.Add(indent + s);
            Add(title.Length > 0 ? title : Name);
            if (!string.IsNullOrEmpty(SummaryInfo.ReportSubject))
                Add(SummaryInfo.ReportSubject);
            if (!IsSubreport)
                Add("Informe: " + Path.GetFileName(FileName));
            Add("");
            var parameters = DataDefinition.ParameterFields.Where(p => string.IsNullOrEmpty(p.parameter.ReportName) || IsSubreport).ToList();
            if (parameters.Count > 0)
            {
                Add("Parámetros:");
                foreach (var p in parameters)
                    Add($"  {p.Name} = {(p.parameter.HasCurrentValue ? string.Join(", ", p.parameter.CurrentValues.items) : "(sin valor)")}");
            }
            if (DataDefinition.FormulaFields.Count > 0)
            {
                Add("Fórmulas:");
                foreach (var f in DataDefinition.FormulaFields)
                    Add($"  {f.Name} = {f.Text}");
            }
            Add("Selección: " + RecordSelectionFormula);
            if (DataDefinition.SortFields.Count > 0)
                Add("Orden: " + string.Join(", ", DataDefinition.SortFields.Select(s => s.Field.FormulaName + (s.SortDirection == SortDirection.AscendingOrder ? " ascendente" : " descendente"))));
            if (Database.Tables.Count > 0)
            {
                Add("Tablas:");
                foreach (Table t in Database.Tables)
                    Add($"  {t.Name} = {t.Location} [{t.connection.ServerName}{(string.IsNullOrEmpty(t.connection.UserID) ? "" : " " + t.connection.UserID)}]");
            }
            Add("SQL: " + Sql());
            DataTable rows = data ?? Database.Tables.Select(t => t.data).FirstOrDefault(d => d != null);
            if (rows != null)
            {
                Add($"Datos ({rows.Rows.Count} filas):");
                Add("  " + string.Join(" | ", rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow r in rows.Rows)
                    Add("  " + string.Join(" | ", r.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
            }
            foreach (ReportDocument sub in Subreports)
            {
                Add("");
                Add("Subinforme " + sub.Name + ":");
                lines.AddRange(sub.Render(indent + "    "));
            }
            return lines;
        }

        /// <summary>The rendered lines cut into pages, each ending with its page number.</summary>
        internal List<string[]> Pages()
        {
            List<string> lines = Render();
            int count = Math.Max(minPages, (lines.Count + LinesPerPage - 1) / LinesPerPage);
            var pages = new List<string[]>();
            for (int p = 0; p < count; p++)
            {
                var page = lines.Skip(p * LinesPerPage).Take(LinesPerPage).ToList();
                page.Add("");
                page.Add($"Página {p + 1} de {count}");
                pages.Add(page.ToArray());
            }
            return pages;
        }

        private void CheckLoaded()
        {
            if (!IsLoaded)
                throw new InvalidOperationException("El informe no está cargado");
        }

        public void Export(ExportOptions options)
        {
            // This stub takes only disk-file export and rejects any other ExportDestinationType
            // with NotSupportedException. The real engine also offers other destinations.
            if (options.ExportDestinationType != ExportDestinationType.DiskFile)
                throw new NotSupportedException("Destino de exportación no soportado: " + options.ExportDestinationType);
            string file = (options.ExportDestinationOptions as DiskFileDestinationOptions)?.DiskFileName;
            if (string.IsNullOrEmpty(file))
                throw new ArgumentException("Falta DiskFileDestinationOptions.DiskFileName");
            Write(options.ExportFormatType, file, options.ExportFormatOptions as PdfFormatOptions);
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName) => Write(formatType, fileName, null);

        private void Write(ExportFormatType format, string file, PdfFormatOptions pdf)
        {
            CheckLoaded();
            List<string[]> pages = Pages();
            string name = title.Length > 0 ? title : Name;
            string text = string.Join("\n", pages.SelectMany(p => p));
            switch (format)
            {
                case ExportFormatType.PortableDocFormat:
                    if (pdf != null && pdf.UsePageRange)
                        pages = pages.Skip(Math.Max(pdf.FirstPageNumber, 1) - 1).Take(pdf.LastPageNumber - Math.Max(pdf.FirstPageNumber, 1) + 1).ToList();
                    File.WriteAllBytes(file, Pdf.Build(name, pages));
                    break;
                case ExportFormatType.HTML32:
                case ExportFormatType.HTML40:
                    File.WriteAllText(file, "<html><head><meta charset=\"utf-8\"><title>" + Html(name) + "</title></head><body><pre>" + Html(text) + "</pre></body></html>\n");
                    break;
                case ExportFormatType.RichText:
                case ExportFormatType.EditableRTF:
                case ExportFormatType.WordForWindows:
                    File.WriteAllText(file, "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Courier New;}}\\f0\\fs20 " + Rtf(text).Replace("\n", "\\par\n") + "}\n", Encoding.ASCII);
                    break;
                case ExportFormatType.Xml:
                    File.WriteAllText(file, new System.Xml.Linq.XElement("Report", new System.Xml.Linq.XAttribute("Name", name),
                        pages.Select(p => new System.Xml.Linq.XElement("Page", p.Select(l => new System.Xml.Linq.XElement("Line", l))))).ToString() + "\n");
                    break;
                case ExportFormatType.NoFormat:
                case ExportFormatType.CrystalReport:
                case ExportFormatType.Text:
                case ExportFormatType.TabSeperatedText:
                case ExportFormatType.CharacterSeparatedValues:
                case ExportFormatType.Excel:
                case ExportFormatType.ExcelRecord:
                case ExportFormatType.ExcelWorkbook:
                case ExportFormatType.RPTR:
                    File.WriteAllText(file, text + "\n");
                    break;
                default:
                    throw new NotSupportedException("Formato de exportación no soportado: " + (int)format);
            }
        }

        private static string Html(string s) => s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");

        private static string Rtf(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
                sb.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? "\\u" + (int)c + "?" : c.ToString());
            return sb.ToString();
        }

        /// <summary>Hands the pages asked for (all, or From-To of SomePages) to the print queue of the printer named in the settings.</summary>
        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReport, PrintLayoutSettings layoutSettings)
        {
            // In this stub pageSettings, reformatReport and layoutSettings are never read. Only
            // the printer name, print range and copy count of printerSettings matter. The real
            // PrintToPrinter takes page settings and layout into account.
            CheckLoaded();
            System.Printing.PrintQueue queue = new System.Printing.PrintServer().GetPrintQueue(printerSettings.PrinterName)
                ?? throw new InvalidOperationException($"La impresora '{printerSettings.PrinterName}' no existe");
            List<string[]> pages = Pages();
            bool some = printerSettings.PrintRange == PrintRange.SomePages;
            int from = !some || printerSettings.FromPage <= 0 ? 1 : printerSettings.FromPage;
            int to = !some || printerSettings.ToPage <= 0 ? pages.Count : printerSettings.ToPage;
            if (from > pages.Count || to < from)
                throw new ArgumentOutOfRangeException(nameof(printerSettings), $"Páginas {from}-{to} fuera del informe ({pages.Count} páginas)");
            string[] job = pages.Skip(from - 1).Take(Math.Min(to, pages.Count) - from + 1).Select(p => string.Join("\n", p)).ToArray();
            for (int c = 0; c < Math.Max((int)printerSettings.Copies, 1); c++)
                queue.Submit(title.Length > 0 ? title : Name, job);
        }

        #endregion
    }

    /// <summary>Writes a minimal text-only PDF (Courier, WinAnsi), one PDF page per report page.</summary>
    internal static class Pdf
    {
        internal static byte[] Build(string title, List<string[]> pages)
        {
            Encoding enc = Encoding.GetEncoding(1252);
            var objects = new List<string>();
            int n = pages.Count;
            // 1 catalog, 2 pages, 3 font, 4 info, then a page and its content per page.
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, n).Select(i => (5 + 2 * i) + " 0 R")) + "] /Count " + n + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
            objects.Add("<< /Title (" + Escape(title) + ") /Producer (GalbeRex report engine stand-in) >>");
            foreach (string[] page in pages)
            {
                var content = new StringBuilder("BT /F1 10 Tf 12 TL 50 800 Td\n");
                foreach (string line in page)
                    content.Append("(" + Escape(line) + ") '\n");
                content.Append("ET");
                int self = objects.Count + 1;
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (self + 1) + " 0 R >>");
                objects.Add("<< /Length " + enc.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }
            var ms = new MemoryStream();
            void W(string s) { byte[] b = enc.GetBytes(s); ms.Write(b, 0, b.Length); }
            W("%PDF-1.4\n");
            var offsets = new List<long>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(ms.Position);
                W((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = ms.Position;
            W("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long o in offsets)
                W(o.ToString("D10") + " 00000 n \n");
            W("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R /Info 4 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return ms.ToArray();
        }

        private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
    }
}
