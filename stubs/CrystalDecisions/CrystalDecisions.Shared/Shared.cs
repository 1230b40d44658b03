// STAND-IN (plain, not the vendor's library): the CrystalDecisions.Shared types that GalbeRex calls,
// written from GalbeRex's own calls. Connection data, parameter values, export options and print
// layout settings are plain holders; the report engine stand-in (CrystalDecisions.CrystalReports.Engine)
// reads them. Only the members GalbeRex (and its tests/example) use exist.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CrystalDecisions.CrystalReports.Engine")]

namespace CrystalDecisions.Shared
{
    public enum OpenReportMethod { OpenReportByDefault, OpenReportByTempCopy }

    public enum ConnectionInfoType { Unknown, CRQE }

    public enum SortDirection { AscendingOrder, DescendingOrder }

    public enum FieldValueType { StringField, NumberField, DateField, DateTimeField, BooleanField }

    [Flags]
    public enum ParameterFieldUsage2 { NotInUse = 0, InUse = 1, ParameterReportCustomGroup = 2 }

    public enum ExportFormatType
    {
        NoFormat, CrystalReport, RichText, WordForWindows, PortableDocFormat, Excel, ExcelRecord, ExcelWorkbook,
        HTML32, HTML40, Text, TabSeperatedText, CharacterSeparatedValues, RPTR, EditableRTF, Xml
    }

    public enum ExportDestinationType { NoDestination, DiskFile }

    /// <summary>List base of the stand-in's collections: Count, index, foreach.</summary>
    public class SharedList<T> : IEnumerable<T>
    {
        internal readonly List<T> items = new List<T>();
        public int Count => items.Count;
        public T this[int index] => items[index];
        public void Add(T item) => items.Add(item);
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class NameValuePair2
    {
        public NameValuePair2(object name, object value) { Name = name; Value = value; }
        public object Name { get; set; }
        public object Value { get; set; }
    }

    public class NameValuePairs2 : SharedList<NameValuePair2>
    {
        internal object Find(string name) => items.FirstOrDefault(p => (p.Name as string) == name)?.Value;
    }

    public class DbConnectionAttributes
    {
        public NameValuePairs2 Collection { get; } = new NameValuePairs2();
    }

    public interface IConnectionInfo
    {
        string ServerName { get; }
        string DatabaseName { get; }
        string UserID { get; }
        string Password { get; }
        ConnectionInfoType Type { get; }
        DbConnectionAttributes Attributes { get; }
        NameValuePairs2 LogonProperties { get; }
        void SetConnection(string server, string database, string user, string password);
    }

    public class ConnectionInfo : IConnectionInfo
    {
        public bool IntegratedSecurity { get; set; }
        public string ServerName { get; set; } = "";
        public string DatabaseName { get; set; } = "";
        public string UserID { get; set; } = "";
        public string Password { get; set; } = "";
        public ConnectionInfoType Type { get; set; } = ConnectionInfoType.CRQE;
        public DbConnectionAttributes Attributes { get; set; } = new DbConnectionAttributes();

        /// <summary>The "QE_LogonProperties" attribute's pairs, else server and database.</summary>
        public NameValuePairs2 LogonProperties
        {
            get
            {
                if (Attributes?.Collection.Find("QE_LogonProperties") is DbConnectionAttributes logon)
                    return logon.Collection;
                var pairs = new NameValuePairs2 { new NameValuePair2("Server", ServerName ?? ""), new NameValuePair2("Database", DatabaseName ?? "") };
                return pairs;
            }
        }

        public void SetConnection(string server, string database, string user, string password)
        {
            ServerName = server; DatabaseName = database; UserID = user; Password = password;
        }

        internal ConnectionInfo Copy() => (ConnectionInfo)MemberwiseClone();
    }

    public class DataSourceConnections : SharedList<IConnectionInfo> { }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
    }

    public class ParameterValue { }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
        public override string ToString() => Convert.ToString(Value);
    }

    public class ParameterValues : SharedList<ParameterValue> { }

    public class ParameterField
    {
        public string Name { get; set; }
        public bool EnableNullValue { get; set; }
        /// <summary>Empty for a main report parameter, the subreport's name otherwise.</summary>
        public string ReportName { get; set; } = "";
        public ParameterValues CurrentValues { get; set; } = new ParameterValues();
        public bool HasCurrentValue => CurrentValues.Count > 0;
    }

    public class ParameterFields : SharedList<ParameterField> { }

    public class PrintLayoutSettings
    {
        public enum PrintScaling { DoNotScale, ShrinkToMargin }
        public bool Centered { get; set; }
        public PrintScaling Scaling { get; set; }
    }

    public class ReportPageRequestContext { }

    // Export options. GalbeRex builds the option objects by type name ("PdfFormatOptions",
    // "DiskFileDestinationOptions"...) and sets their properties by name.
    public class ExportFormatOptions { }

    public class ExportDestinationOptions { }

    public class PdfFormatOptions : ExportFormatOptions
    {
        public bool UsePageRange { get; set; }
        public int FirstPageNumber { get; set; }
        public int LastPageNumber { get; set; }
    }

    public class DiskFileDestinationOptions : ExportDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class ExportOptions
    {
        public ExportDestinationType ExportDestinationType { get; set; }
        public ExportFormatType ExportFormatType { get; set; }
        // Both start empty: the caller sets the option objects it needs.
        public ExportFormatOptions ExportFormatOptions { get; set; }
        public ExportDestinationOptions ExportDestinationOptions { get; set; }
    }
}
