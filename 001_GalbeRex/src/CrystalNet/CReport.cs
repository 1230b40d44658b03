using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportAppServer.Controllers;
using CrystalDecisions.Shared;
using GalbeRex.CrystalNet.Extensions;
using GalbeRex.Diagnostics;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace GalbeRex.CrystalNet
{
    /// <summary>
    /// Clase principal de BrisaVex. Instanciable como objeto COM bajo el nombre de GalbeRex.CReport
    /// </summary>
    [Guid("790A4D58-71F6-473C-9830-0186AD816BF7"), ProgId("GalbeRex.CReport"), ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class CReport : CReportBase, ICReport, IDisposable
    {
        private CR10PrintingProgress oPrintingProgress = CR10PrintingProgress.crPrintingNotStarted;
        private ExportOptions oExporter = new ExportOptions();
        private bool bInitialized = false;
        private bool bConnectionSet = false;

        #region "Protected methods"

        protected virtual void Dispose(bool disposing)
        {
            // Errors are reset on both paths, but the report is closed only on an explicit Dispose
            // and not from the finalizer.
            DebugUtil.ResetError(oReport);
            if (disposing)
            {
                Close(ref oReport);
            }
        }

        ~CReport()
        {
            DebugUtil.LogInfo("MEM", "Destroy ~CReport", oReport);
            Dispose(false);
        }

        void IDisposable.Dispose()
        {
            DebugUtil.LogInfo("MEM", "Dispose CReport", oReport);
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region "Constructor & Factory"

        public CReport() : base()
        {
            // trace mngt
            string PROCESS_NAME = Process.GetCurrentProcess().ProcessName;
            // A trace file is set up only when a log file named after the process already exists.
            if (System.IO.File.Exists(PROCESS_NAME + ".log"))
            {
                CDynamic hidden = new CDynamic();
                ((ICDynamic)hidden).SetTraceFile(PROCESS_NAME);
            }
            DebugUtil.LogInfo("MEM", "New CReport Object", oReport);
        }

        /// <summary>
        /// Desinstalar los registros al desinstalar el componente
        /// </summary>
        [ComUnregisterFunction()]
        public static void UnregisterFunction(Type t)
        {
            try
            {
                // PROGID es el identificador de componente, en el registro corresponde con la clave de la clase
                string PROGID = t.CustomAttributes.FirstOrDefault(a => a.AttributeType.Name == "ProgIdAttribute")?.ConstructorArguments[0].Value.ToString();
                // CLSID es uuid MICROSOFT GUID interno asignado al componente, no modificar o se perderá la referencia de aplicaciones 
                string CLSID = String.Format(@"CLSID\{0:B}", t.GUID);
                // With false, a missing key does not throw.
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(PROGID, false);
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(CLSID, false);
            }
            catch(Exception ex)
            {
                DebugUtil.DisplayError("at ComUnregisterFunction(CDynamic): " + ex.Message);
            }
        }

        #endregion

        #region "Report Engine Methods"

        /// <summary>
        /// Inicialización de un informe
        /// </summary>
        /// <param name="psReport">Informe a cargar normalmente un fichero <c>.rpt</c></param>
        bool ICReport.Ini(string psReport)
        {
            DebugUtil.DisplayToast("Info", $"BrisaVex version={GetVersion()} sql={Extensions.CrystalReportExtensions.CRSQL}", 15);

            if (!System.IO.File.Exists(psReport))
            {
                DebugUtil.LogError($"No existe el informe {psReport}");
                return false;
            }

            // Un informe solo se puede usar una vez
            if (bInitialized)
            {
                DebugUtil.ResetError(oReport);
                bConnectionSet = false;
                oExporter = new ExportOptions();
                oPrintingProgress = CR10PrintingProgress.crPrintingNotStarted;
                Reset(ref oReport);
            }
            bInitialized = true;

            // Carga del informe
            oReport.Load(psReport, OpenReportMethod.OpenReportByTempCopy);

            // https://archive.sap.com/discussions/thread/1115730
            // https://help.sap.com/saphelp_bbyv25/helpdata/en/91/d4009154d811d1b6f80000e8353423/frameset.htm
            if (oReport.DataSourceConnections.Count > 1)
            {
                DebugUtil.LogWarning($"El informe contiene {oReport.DataSourceConnections.Count} conexiones", oReport);
            }
            foreach (ReportDocument oReportSubreport in oReport.Subreports)
            {
                if (oReportSubreport.DataSourceConnections.Count > 1)
                {
                    DebugUtil.LogWarning($"El subinforme '{oReportSubreport.Name}' contiene {oReportSubreport.DataSourceConnections.Count} conexiones", oReport);
                }
            }

            // Advertencia de conexiones a varias BD nombradas con el mismo alias: la resolución de nombres de base de datos en Crystal es algo "exótica"
            // A report without connections has no database to compare against.
            string sDB = oReport.DataSourceConnections.Count > 0 ? oReport.DataSourceConnections[0].ServerName : null;
            foreach (IConnectionInfo oDatabaseConnexion in oReport.DataSourceConnections)
            {
                if (!sDB.Equals(oDatabaseConnexion.ServerName, StringComparison.OrdinalIgnoreCase))
                {
                    DebugUtil.LogWarning("El informe se conecta a más de una BD: '" + sDB + "' & '" + oDatabaseConnexion.ServerName + "'", oReport);
                }
            }
            foreach (ReportDocument oReportSubreport in oReport.Subreports)
            {
                foreach (IConnectionInfo oDatabaseConnexion in oReportSubreport.DataSourceConnections)
                {
                    if (sDB != null && !sDB.Equals(oDatabaseConnexion.ServerName, StringComparison.OrdinalIgnoreCase))
                    {
                        DebugUtil.LogWarning("El subinforme '" + oReportSubreport.Name + "' se conecta a la BD '" + sDB + "' y a la BD '" + oDatabaseConnexion.ServerName + "'", oReport);
                    }
                }
            }

            // Establece los parámetros con el valor por defecto si no aceptan nulos
            oReport.Refresh();
            foreach (ParameterField oParamField in oReport.ParameterFields)
            {
                ParameterFieldDefinition oParamFieldDef = oReport.DataDefinition.ParameterFields[oParamField.Name];
                // Only parameters that reject null, are not custom-group parameters and are not
                // linked get a default. Subreport parameters are only logged, and main report
                // parameters are set to an empty string.
                if (!oParamField.EnableNullValue && !oParamFieldDef.ParameterFieldUsage2.HasFlag(ParameterFieldUsage2.ParameterReportCustomGroup) && !oParamFieldDef.IsLinked())
                {
                    if (!string.IsNullOrEmpty(oParamField.ReportName))
                    {
                        DebugUtil.LogWarning("No se pre-asigna el parámetro " + oParamField.Name + " del sub-informe " + oParamField.ReportName, oReport);
                    }
                    else
                    {
                        oReport.SetParameterValue(oParamField.Name, "");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Limpiar el informe al final
        /// </summary>
        bool ICReport.Fin()
        {
            // After Fin the export options are null. A later Ini on this instance creates new
            // ones.
            oExporter = null;
            return Close(ref oReport);
        }

        private static int GetVersion()
        {
            // The component version is fixed at 13.
            return int.Parse("13");
        }

        private ReportDocument GetSubreport(int pnSubreport, string psOperation)
        {
            // An out-of-range index gives null. The helpers then return false, null or -1 instead
            // of throwing.
            if (pnSubreport < 0 || pnSubreport >= oReport.Subreports.Count)
            {
                DebugUtil.LogError($"No existe el subinforme {pnSubreport} para {psOperation}", oReport);
                return null;
            }
            return oReport.Subreports[pnSubreport];
        }

        /// <summary>
        /// Transformar el código la enumeración usado por este componente para el tipo de informe a exportar 
        /// a la enumeración utilizada por el informe
        /// </summary>
        /// <param name="pnExportFormat"></param>
        /// <returns></returns>
        private static ExportFormatType ConvertExportFormatType(CR10ExportFormatType pnExportFormat)
        {
            switch (pnExportFormat)
            {
                case CR10ExportFormatType.crEFTCommaSeparatedValues: // Comma Separated Values (CSV)
                case CR10ExportFormatType.crEFTCharSeparatedValues: // Char-separated values (CSV), in which the values are separated by the specified character.
                    return ExportFormatType.CharacterSeparatedValues;    // CriF_CSV

                case CR10ExportFormatType.crEFTCrystalReport: // Crystal Reports (RPT)
                case CR10ExportFormatType.crEFTCrystalReport70: // Crystal Reports (RPT).
                case CR10ExportFormatType.crEFTReportDefinition: // Crystal Reports (Report Definition)
                    return ExportFormatType.CrystalReport;   // CriF_CrystalReports

                case CR10ExportFormatType.crEFTExcel21: // Microsoft Excel (XLS) 2.1.
                case CR10ExportFormatType.crEFTExcel30: // Microsoft Excel (XLS) 3.0.
                case CR10ExportFormatType.crEFTExcel40: // Microsoft Excel (XLS) 4.0 (Brief Data Format). 
                case CR10ExportFormatType.crEFTExcel50: // Microsoft Excel (XLS) 5.0.
                case CR10ExportFormatType.crEFTExcel70: // Microsoft Excel (XLS) 7.0.
                case CR10ExportFormatType.crEFTExcel80: // Microsoft Excel (XLS) 8.0 (Excel 97).
                case CR10ExportFormatType.crEFTExcel97: // Microsoft Excel 97-2000
                    return ExportFormatType.Excel;   // CriF_XLS

                case CR10ExportFormatType.crEFTExcel50Tabular: // Microsoft Excel (XLS) Tabular only Format (95).
                case CR10ExportFormatType.crEFTExcel70Tabular: // Microsoft Excel (XLS) Tabular only Format (7).
                case CR10ExportFormatType.crEFTExcel80Tabular: // Microsoft Excel 97-2000, Tabular (Data Only)
                    return ExportFormatType.ExcelWorkbook;   // CriF_XLSTabular

                case CR10ExportFormatType.crEFTHTML32Standard:  // HTML 3.2
                case CR10ExportFormatType.crEFTExplorer32Extend: // Internet Explorer 3.0/4.0 formatted (HTML 3.2 + Styles).
                case CR10ExportFormatType.crEFTNetScape20: // HTML 2.0.
                    return ExportFormatType.HTML32;   // CriF_HTML

                case CR10ExportFormatType.crEFTText: // Text (TXT)
                case CR10ExportFormatType.crEFTPaginatedText: // Text (TXT), with page breaks.
                    return ExportFormatType.Text;     // CriF_Text

                case CR10ExportFormatType.crEFTTabSeparatedValues: // Tab Separated Text (TSV)
                case CR10ExportFormatType.crEFTTabSeparatedText: // Text with tabs between columns.
                    return ExportFormatType.TabSeperatedText; // CriF_TTXT

                case CR10ExportFormatType.crEFTExcelDataOnly: // Values only, separated by tabs.
                    return ExportFormatType.ExcelRecord; // CriF_TabularData

                case CR10ExportFormatType.crEFTHTML40: // Internet Explorer Cascading Style Sheets (HTML 4.0). Crystal Reports 9
                    return ExportFormatType.HTML40; // CriF_HTML40;

                case CR10ExportFormatType.crEFTNoFormat: // No format. 
                    return ExportFormatType.NoFormat; // CriF_No

                case CR10ExportFormatType.crEFTPortableDocFormat: // Portable Document Format (PDF).
                    return ExportFormatType.PortableDocFormat; // CriF_PDF

                case CR10ExportFormatType.crEFTRecordStyle: // Record Style (REC)
                    return ExportFormatType.RPTR; // CriF_RecordStyle

                case CR10ExportFormatType.crEFTRichText: // Rich Text Format.
                    return ExportFormatType.RichText; // CriF_RTF

                case CR10ExportFormatType.crEFTExactRichText: // Exact Rich Text Format. 
                    return ExportFormatType.EditableRTF; // CriF_RTFE

                case CR10ExportFormatType.crEFTWordForWindows: // Microsoft Word.
                    return ExportFormatType.WordForWindows; // CriF_WORD

                case CR10ExportFormatType.crEFTXML: // Extensible Markup Language (XML)
                    return ExportFormatType.Xml; // CriF_XML

                case CR10ExportFormatType.crEFTDataInterchange:  // Not included in selection of available formats 
                case CR10ExportFormatType.crEFTLotus123WKS:
                case CR10ExportFormatType.crEFTLotus123WK1:
                case CR10ExportFormatType.crEFTLotus123WK3:
                case CR10ExportFormatType.crEFTODBC:
                    // Formats with no engine equivalent map to the negative of their own code, for
                    // example a code of 5 becomes -5. This keeps each unsupported format distinct
                    // and outside the range of defined engine values.
                    return (ExportFormatType)(-(int)pnExportFormat);

                default: 
                    // Any unlisted format maps to -100, a value that no format here negates to.
                    return (ExportFormatType)(-100);
            }
        }

        /// <summary>
        /// Logon a un servidor de Base de Datos
        /// </summary>
        private static bool LogonServer(ReportDocument poReport, string psDriver, string psServer, string psDatabase, string psUser, string psPassword)
        {
            if (poReport == null)
                return false;

            poReport.ApplyNewServer(psDatabase, psUser, psPassword);
            return true;
        }

        // Obtener la información de la conexión
        //https://stackoverflow.com/questions/32392729/crystal-report-in-c-sharp-how-to-retrieve-database-connection-information-in-d
        /// <summary>
        /// Get all the data needed to create a new connection
        /// </summary>
        private static NameValuePair2[] GetPropDsc(ReportDocument poReport, int pnConnection, string psProperty)
        {
            // An index past the last connection returns null. GetProp then returns null as well.
            if (pnConnection >= poReport.DataSourceConnections.Count)
            {
                return null;
            }
            NameValuePair2[] aRet;
            IConnectionInfo oConnection = poReport.DataSourceConnections[pnConnection];
            // The selector is matched on its first three letters, lower-cased. "attributes" and
            // "logon" both work, and "att" or "log" alone is enough. Any other text, including an
            // empty string, returns the basic connection fields.
            switch (psProperty.Substring(0, Math.Min(psProperty.Length, 3)).ToLower())
            {
                case "att":
                    // Entries whose value type is not serializable are left out.
                    aRet = oConnection.Attributes.Collection.Cast<NameValuePair2>().Where(p => p.Value.GetType().IsSerializable).ToArray();
                    break;
                case "log":
                    aRet = oConnection.LogonProperties.Cast<NameValuePair2>().Where(p => p.Value.GetType().IsSerializable).ToArray();
                    break;
                default:
                    aRet = new NameValuePair2[]
                    {
                        new NameValuePair2("Type", oConnection.Type),
                        new NameValuePair2("ServerName", oConnection.ServerName),
                        new NameValuePair2("DatabaseName", oConnection.DatabaseName),
                        new NameValuePair2("UserID", oConnection.UserID),
                        new NameValuePair2("Password", oConnection.Password),
                    };
                    break;
            }
            return aRet;
        }

        /// <summary>
        /// Contar el número de objetos de un tipo en un informe
        /// </summary>
        private static int Count(ReportDocument poReport, string psType)
        {
            if (poReport == null)
                return -1;

            // The count is -1 for a missing report or an unknown type, so it can be told apart
            // from a real count of zero.
            int nCount = -1;
            switch (psType.ToLower())
            {
                case "subreports":
                    nCount = poReport.Subreports.Count;
                    break;
                case "tables":
                    nCount = poReport.Database.Tables.Count;
                    break;
                default:
                    DebugUtil.LogWarning($"Tipo de objecto '{psType}' desconocido para su recuento", poReport);
                    break;
            }
            return nCount;
        }

        /// <summary>
        /// Obtener la fuente de datos
        /// </summary>
        private static string GetDataSource(ReportDocument poReport)
        {
            if (poReport == null)
                return null;

            // NOTA: Como el método SetDataSource no contempla informes que acceden a más de una BD se obtiene sólo la primera
            if (poReport.DataSourceConnections.Count == 0)
                return "";

            IConnectionInfo oConnection = poReport.DataSourceConnections[0];
            // The output uses the same ";;" separator and key names that SetDataSource parses, so
            // a value read here can be passed back unchanged.
            return $"Server={oConnection.ServerName};;Database={oConnection.DatabaseName};;UserId={oConnection.UserID};;Password={oConnection.Password}";
        }

        /// <summary>
        /// Establecer la fuente de datos de las conexiones del informe indicado.
        /// </summary>
        /// <remarks>
        /// <para>
        /// No permite crear nuevas conexiones: debe existir alguna preexistente
        /// </para>
        /// <para>
        /// https://stackoverflow.com/questions/9742829/how-do-you-change-datasource-and-database-at-runtime-for-a-crystal-report-in-c-s
        /// </para>
        /// </remarks>
        private static bool SetDataSource(ReportDocument poReport, string psConnectionString)
        {
            if (poReport == null)
                return false;

            // The connection string is a list of key=value pairs separated by ";;". Each pair is
            // split at the first '=' only, so a value may itself contain '='. Pairs with an empty
            // value are dropped and keys are lower-cased. For example
            // "Server=a;;Database=b;;Password=" becomes server=a;database=b. A key that appears
            // twice makes ToDictionary throw.
            var ConnectionParams = psConnectionString
                .Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Split(new char[] { '=' }, 2))
                .Where(x => !string.IsNullOrEmpty(x[1]))
                .ToDictionary(x => x[0].ToLower(), x => x[1]);
            // The pairs are re-joined with a single ';' before they are handed to SetDBLogon.
            poReport.SetDBLogon(CrystalReportExtensions.CRDB, string.Join(";", ConnectionParams.Select(p => p.Key + "=" + p.Value)));
            return true;
        }

        /// <summary>
        /// Establecer una fuente de datos alternativa de todas las conexiones a la misma BD
        /// </summary>
        /// <remarks>
        /// Se actualizan las conexiones a la misma BD en el informe y sus subinformes
        /// </remarks>
        private static bool SetDataSource(ReportDocument poReport, string psSourceName, string psConnectionString)
        {
            if (poReport == null)
                return false;

            // https://stackoverflow.com/questions/39725242/change-connection-to-crystal-report-at-running-time
            bool bUpdated = false;
            foreach (IConnectionInfo oConnection in poReport.DataSourceConnections)
            {
                // Comprobar si existe la conexión
                if (oConnection.ServerName.Equals(psSourceName, StringComparison.OrdinalIgnoreCase))
                {
                    // comprobar si tiene más de una conexión y advertir
                    DebugUtil.LogError("TODO: Advertencia, se actualizan todas las conexiones", null);

                    // The whole report is re-pointed, once for each connection whose server name
                    // matches psSourceName. The return value is true only if the report itself had
                    // a match. Results from subreports are not counted.
                    SetDataSource(poReport, psConnectionString);
                    bUpdated = true;
                }
            }
            // Propagar las actualiizaciones a los subinformes
            foreach (ReportDocument Subreport in poReport.Subreports)
            {
                SetDataSource(Subreport, psSourceName, psConnectionString);
            }
            return bUpdated;
        }

        /// <summary>
        /// Verificar la implementación del servidor
        /// </summary>
        private bool TestConnection(ReportDocument poReport)
        {
            if (poReport == null)
                return false;

            // Table connectivity is tested only after a logon or data source call has succeeded.
            // Until then the test returns false.
            if (!bConnectionSet)
            {
                return false;
            }

            foreach (Table oTable in poReport.Database.Tables)
            {
                // The test stops at the first table that fails.
                if (!oTable.TestConnectivity())
                {
                    DebugUtil.LogWarning($"Ha fallado el test de conexión a la tabla {oTable.Name} ubicada en {oTable.Location}", poReport);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Obtener el nombre de la tabla usada en el informe
        /// </summary>
        /// <param name="pnTable">Nº de tabla a obtener</param>
        private static string GetTableLocation(ReportDocument poReport, int pnTable)
        {
            if (poReport == null)
                return null;

            Tables oTables = poReport.Database.Tables;
            if (pnTable < 0 || pnTable >= oTables.Count)
            {
                DebugUtil.LogWarning($"La tabla #{pnTable} no existe para obtener su ubicación", poReport);
                return null;
            }
            // Valid indexes run from 0 to Count - 1.
            return oTables[pnTable].Location;
        }

        /// <summary>
        /// Establecer el nombre de la tabla usada en el informe con el valor indicado
        /// </summary>
        /// <param name="pnTable">Nº de tabla a obtener</param>
        private static bool SetTableLocation(ReportDocument poReport, int pnTable, string psLocation)
        {
            if (poReport == null)
                return false;

            Tables oTables = poReport.Database.Tables;
            if (pnTable < 0 || pnTable >= oTables.Count)
            {
                DebugUtil.LogWarning($"La tabla #{pnTable} no existe para establecer su ubicación", poReport);
                return false;
            }
            oTables[pnTable].Location = psLocation;
            return true;
        }

        // Final de la llamada a ServerLogon estable el origen del informe (nombre de la fuente de datos ODBC o DSN) y la autenticación a usar a la vez que se establece como controlador de datos la BD 
        bool ICReport.LogonServer(string psDriver, string psServer, string psDatabase, string psUser, string psPassword) => bConnectionSet = LogonServer(oReport, psDriver, psServer, psDatabase, psUser, psPassword);

        bool ICReport.LogonSubreportServer(int pnSubreport, string psDriver, string psServer, string psDatabase, string psUser, string psPassword) => bConnectionSet = LogonServer(GetSubreport(pnSubreport, "LogonServer"), psDriver, psServer, psDatabase, psUser, psPassword);

        string ICReport.GetDataSource() => GetDataSource(oReport);

        void ICReport.SetDataSource(string psConnectionString) => bConnectionSet = SetDataSource(oReport, psConnectionString);

        // Verificar la implementación del servidor
        bool ICReport.TestConnection() => TestConnection(oReport);

        string ICReport.GetSubreportDataSource(int pnSubreport) => GetDataSource(GetSubreport(pnSubreport, "GetDataSource"));

        void ICReport.SetSubreportDataSource(int pnSubreport, string psConnectionString) => bConnectionSet = SetDataSource(GetSubreport(pnSubreport, "SetDataSource"), psConnectionString);

        bool ICReport.TestSubreportConnection(int pnSubreport) => TestConnection(GetSubreport(pnSubreport, "TestConnection"));

        /// <summary>
        /// Asigna una opción a la exportación del informe
        /// </summary>
        /// <param name="psOption"></param>
        /// <param name="oValue"></param>
        /// <returns></returns>
        bool ICReport.SetExportOption(string psOption, object oValue)
        {
            string[] aParam = psOption.Split('.');
            Type oOptionType;
            try
            {
                // An option is written as "TypeName.Property", for example a FormatOptions type
                // name followed by a property name. The type is looked up in the loaded
                // CrystalDecisions.Shared assembly. If the assembly is not loaded, First throws
                // and the method returns false.
                oOptionType = AppDomain.CurrentDomain.GetAssemblies().First(a => a.FullName.StartsWith("CrystalDecisions.Shared")).GetType("CrystalDecisions.Shared." + aParam[0]);
                if(oOptionType == null)
                {
                    return false;
                }

                // The checks on the type name's suffix tell the four option kinds apart. Any other
                // name throws and the method returns false.
                if (aParam[0].EndsWith("DestinationType"))
                {
                    oExporter.ExportDestinationType = (ExportDestinationType)Enum.Parse(oOptionType, (string)oValue);
                }
                else if (aParam[0].EndsWith("FormatType"))
                {
                    // The value must be a CR10ExportFormatType code, and it is translated with
                    // ConvertExportFormatType.
                    oExporter.ExportFormatType = ConvertExportFormatType((CR10ExportFormatType)oValue);
                }
                else if (aParam[0].EndsWith("FormatOptions"))
                {
                    // A new options object is created when there is none yet or the type changes.
                    // Successive property settings of the same type therefore build up on one object.
                    if (!oOptionType.Equals(oExporter.ExportFormatOptions?.GetType()))
                    {
                        oExporter.ExportFormatOptions = (ExportFormatOptions)Activator.CreateInstance(oOptionType);
                    }
                    oOptionType.GetProperty(aParam[1]).SetValue(oExporter.ExportFormatOptions, oValue);
                }
                else if (aParam[0].EndsWith("DestinationOptions"))
                {
                    if (!oOptionType.Equals(oExporter.ExportDestinationOptions?.GetType()))
                    {
                        oExporter.ExportDestinationOptions = (ExportDestinationOptions)Activator.CreateInstance(oOptionType);
                    }
                    oOptionType.GetProperty(aParam[1]).SetValue(oExporter.ExportDestinationOptions, oValue);
                }
                else
                {
                    throw new Exception("Opción " + psOption + " incorrecta");
                }
                return true;
            }
            catch (Exception ex)
            {
                DebugUtil.LogException(ex, oReport);
            }
            return false;
        }

        /// <summary>
        /// Guardar el informe en disco
        /// </summary>
        void ICReport.Save(string psFilename, int pnFormat)
        {
            try
            {
                ExportFormatType oExportFormat = ConvertExportFormatType((CR10ExportFormatType)pnFormat);
                // A report that holds saved data is refreshed so the export reflects current data.
                if (oReport.HasSavedData)
                {
                    oReport.Refresh();
                }
                oReport.ExportToDisk(oExportFormat, psFilename);
            }
            catch (Exception e)
            {
                DebugUtil.LogException(e, oReport);
            }
        }

        /// <summary>
        /// Mostrar el informe
        /// </summary>
        /// <remarks>
        /// <code>
        /// https://www.codeproject.com/questions/270658/how-to-inherit-crystal-report-form-class
        /// https://www.reddit.com/r/csharp/comments/2j9fr2/can_you_integrate_crystal_reports_reportviewer_in/
        /// https://stackoverflow.com/questions/18726461/crystal-reports-xi-not-refreshing-updated-data-when-loaded-in-crystalreportvie
        /// https://help.sap.com/saphelp_bbyv101/helpdata/en/c5/1d37170a9a434db929ede802787e4c/frameset.htm
        /// </code>
        /// </remarks>
        [STAThread]
        bool ICReport.Display(string psTitle)
        {
            // https://support.microsoft.com/es-es/help/948127/the-system-componentmodel-attributes-in-the-shell-are-disabled-when-yo
            try
            {
                // Visual styles must be set before the first form is created. A failure is logged
                // and the preview still opens.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(true);
            }
            catch (Exception e)
            {
                DebugUtil.LogException(e, oReport);
            }

            var frm = new Component.CrystalPreviewForm(this) { Text = psTitle };
            AddViewer(ref oReport, frm.CrystalReportViewer);
            // The viewer is detached when the form closes. Application.Run blocks until then.
            frm.FormClosing += (object s, FormClosingEventArgs e) => DelViewer(ref oReport, s as IUCrystalReportViewer);
            Application.Run(frm);
            return true;
        }

        /// <summary>
        /// Exportar el informe a un archivo
        /// </summary>
        /// <returns>Si se ha ejecutado la exportación correctamente</returns>
        bool ICReport.Export()
        {
            try
            {
                oReport.Export(oExporter);
                return true;
            }
            catch (Exception e)
            {
                DebugUtil.LogException(e, oReport);
                return false;
            }
        }

        /// <summary>
        /// Obtener el texto de la expresión de la fórmula indicada
        /// </summary>
        string ICReport.GetFormula(string psName)
        {
            // Only the main report's formulas are searched here, with a case-sensitive name match.
            FormulaFieldDefinitions aFormulaFields = oReport.DataDefinition.FormulaFields;
            foreach (FormulaFieldDefinition field in aFormulaFields)
            {
                if (field.Name == psName)
                {
                    return field.Text;
                }
            }
            DebugUtil.LogWarning("No se ha podido obtener la fórmula '" + psName + "'", oReport);
            return null;
        }

        /// <summary>
        /// Cambiar el texto de la expresión de la fórmula indicada
        /// </summary>
        bool ICReport.SetFormula(string psName, string psFormula)
        {
            // Busca la formula en el informe principal y en los subinformes
            foreach (FormulaFieldDefinition field in oReport.DataDefinition.FormulaFields)
            {
                if (field.Name == psName)
                {
                    field.Text = psFormula;
                    return true;
                }
            }
            // Subreports are searched only when the main report has no formula with that name. The
            // first match found is the one changed.
            foreach (ReportDocument oSubreport in oReport.Subreports)
            {
                foreach (FormulaFieldDefinition field in oSubreport.DataDefinition.FormulaFields)
                {
                    if (field.Name == psName)
                    {
                        field.Text = psFormula;
                        return true;
                    }
                }
            }
            DebugUtil.LogWarning("No se ha podido modificar la fórmula '" + psName + "'", oReport);
            return false;
        }

        string ICReport.GetSelectionFormula() => oReport.RecordSelectionFormula;

        bool ICReport.SetSelectionFormula(string psFormula)
        {
            oReport.RecordSelectionFormula = psFormula;
            return true;
        }

        /// <summary>
        /// Establecer la impresora sobre la que se mandará el informe
        /// </summary>
        bool ICReport.SetPrinter(string psName)
        {
            // Choosing a printer resets the tracked progress.
            oPrintingProgress = CR10PrintingProgress.crPrintingNotStarted;

            if (string.IsNullOrEmpty(psName))
            {
                // An empty or null name selects the system default printer.
                oReport.PrintOptions.PrinterName = new PrinterSettings().PrinterName;
            }
            else if (PrinterSettings.InstalledPrinters.OfType<string>().FirstOrDefault(x => x == psName) != null)
            {
                oReport.PrintOptions.PrinterName = psName;
            }
            else
            {
                DebugUtil.LogWarning($"La impresora seleccionada {psName} no existe", oReport);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Obtener el estado de impresión, a partir del status retornado por el PrintServer
        /// </summary>
        int ICReport.GetPrintStatus()
        {
            PrintQueueCollection cola = new PrintServer().GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections });
            foreach (PrintQueue printer in cola)
            {
                if (printer.Name == oReport.PrintOptions.PrinterName)
                {
                    _ = printer.QueueStatus;
                    // The value returned is the progress tracked by this object, not the queue's
                    // own status. If no queue has the report's printer name, the result is -1.
                    return (int)oPrintingProgress;
                }
            }
            return -1;
        }

        /// <summary>
        /// Envía informe a imprimir
        /// </summary>
        bool ICReport.Print(short pnCopyNumber, int pnPageStart, int pnPageEnd)
        {
            // Copies are always collated.
            bool pbCollate = true;

            try
            {
                // method=(PrintReport|PrintToPrinter) ... no parece haber diferencias!
                string method = "PrintToPrinter";

                oPrintingProgress = CR10PrintingProgress.crPrintingNotStarted;

                // impresora por defecto
                if (string.IsNullOrEmpty(oReport.PrintOptions.PrinterName))
                {
                    oReport.PrintOptions.PrinterName = new PrinterSettings().PrinterName;
                }

                if (method == "PrintToPrinter")
                {
                    // http://dotnet-snippets.de/snippet/set-type-of-duplex-for-printing-in-c-vb.net/8584
                    PrinterSettings pSettings = new PrinterSettings
                    {
                        PrinterName = oReport.PrintOptions.PrinterName,
                        Collate = pbCollate,
                        Copies = pnCopyNumber,
                        FromPage = pnPageStart,
                        ToPage = pnPageEnd,
                        // Pages 0 to 0 print the whole report.
                        PrintRange = pnPageStart > 0 || pnPageEnd > 0 ? PrintRange.SomePages : PrintRange.AllPages,
                    };
                    PageSettings pgSettings = new PageSettings();
                    PrintLayoutSettings layoutSettings = new PrintLayoutSettings
                    {
                        Centered = true,
                        Scaling = PrintLayoutSettings.PrintScaling.ShrinkToMargin,
                    };
                    oReport.PrintToPrinter(pSettings, pgSettings, false, layoutSettings);
                }
                else if (method == "PrintReport")
                {
#pragma warning disable CS0618 // El tipo o miembro está obsoleto
                    PrintReportOptions oPrintReportOptions = new PrintReportOptions
                    {
                        PrinterName = oReport.PrintOptions.PrinterName,
                        Collated = pbCollate,
                        NumberOfCopies = pnCopyNumber,
                    };
                    oReport.ReportClientDocument.PrintOutputController.PrintReport(oPrintReportOptions);
#pragma warning restore CS0618 // El tipo o miembro está obsoleto
                }
            }
            catch (Exception ex)
            {
                DebugUtil.LogException(ex, oReport);
                // A failure is the only print state recorded after an attempt.
                oPrintingProgress = CR10PrintingProgress.crPrintingFailed;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Obtener el número de páginas impresas
        /// </summary>
        int ICReport.GetPrintedPages() => oReport.FormatEngine.GetLastPageNumber(new ReportPageRequestContext());

        /// <summary>
        /// Obtener la versión de  BrisaVex.NET
        /// </summary>
        int ICReport.GetVersion() => GetVersion();

        /// <summary>
        /// Obtener una propiedad de un objeto
        /// </summary>
        /// <remarks>
        /// <para>
        /// La propiedad puede ir precedida de un filtro:
        /// <seealso cref="ICReport.Count(string)"/>
        /// </para>
        /// </remarks>
        string ICReport.GetProp(string psProperty, string psToken)
        {
            string[] aFilter;
            // The property is lower-cased and split on ':'. The text before the colon chooses the
            // collection. The text after it is an optional list of names, separated by psToken,
            // used as a filter.
            string[] partes = psProperty.ToLower().Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            string sProperty = partes.Length > 0 ? partes[0] : "";

            // La propiedad se la asigna el DataSourceConnection indicado
            var nameValuePair = new NameValuePair2[] { };
            // A "dsc" prefix with an optional number picks one data source connection, with 0 as
            // the default. For example "dsc2.logon" reads the logon properties of connection 2,
            // and "dsc" alone reads the basic fields of connection 0.
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(sProperty, @"^dsc(\d*)\.?");
            if (match.Success)
            {
                int iDsc = string.IsNullOrEmpty(match.Groups[1].Value) ? 0 : int.Parse(match.Groups[1].Value);
                sProperty = sProperty.Substring(match.Length);
                nameValuePair = GetPropDsc(oReport, iDsc, sProperty);
            } 
            else switch (sProperty.PadRight(3).Substring(0, 3).Trim())
            {
                case "are":
                {
                    Areas aAreas = oReport.ReportDefinition.Areas;
                    nameValuePair = new NameValuePair2[aAreas.Count];
                    for (int i = 0; i < aAreas.Count; i++)
                    {
                        nameValuePair[i] = new NameValuePair2(aAreas[i].Name, aAreas[i].Kind.ToString());
                    }
                    break;
                }
                case "dat":
                case "db":
                {
                    DataSourceConnections aDatabaseConnexions = oReport.DataSourceConnections;
                    nameValuePair = new NameValuePair2[aDatabaseConnexions.Count];
                    for (int i = 0; i < aDatabaseConnexions.Count; i++)
                    {
                        // Each entry holds the connection's database name, with the basic connection
                        // fields, as Name=Value separated by ',', as its value.
                        nameValuePair[i] = new NameValuePair2(aDatabaseConnexions[i].DatabaseName, string.Join(",", GetPropDsc(oReport, i, "connection").Select(p => $"{p.Name}={p.Value}")));
                    }
                    break;
                }
                case "for":
                {
                    FormulaFieldDefinitions aFormulaFields = oReport.DataDefinition.FormulaFields;
                    nameValuePair = new NameValuePair2[aFormulaFields.Count];
                    for (int i = 0; i < aFormulaFields.Count; i++)
                    {
                        nameValuePair[i] = new NameValuePair2(aFormulaFields[i].FormulaName, aFormulaFields[i].Text);
                    }
                    break;
                }
                case "par":
                {
                    ParameterFields oParameterFields = oReport.ParameterFields;
                    nameValuePair = new NameValuePair2[oParameterFields.Count];
                    for (int i = 0; i < oParameterFields.Count; i++)
                    {
                        // Only the first current value of a parameter is reported. Parameters
                        // without a current value are reported as null.
                        nameValuePair[i] = new NameValuePair2(oParameterFields[i].Name, oParameterFields[i].HasCurrentValue ? oParameterFields[i].CurrentValues[0] : null);
                    }
                    break;
                }
                case "sor":
                case "sf":
                {
                    SortFields aSortFields = oReport.DataDefinition.SortFields;
                    nameValuePair = new NameValuePair2[aSortFields.Count];
                    for (int i = 0; i < aSortFields.Count; i++)
                    {
                        nameValuePair[i] = new NameValuePair2(aSortFields[i].Field, aSortFields[i].SortDirection.ToString());
                    }
                    break;
                }
                case "sql":
                case "se":
                {
                    SQLExpressionFieldDefinitions aSQLExpressionFields = oReport.DataDefinition.SQLExpressionFields;
                    nameValuePair = new NameValuePair2[aSQLExpressionFields.Count];
                    for (int i = 0; i < aSQLExpressionFields.Count; i++)
                    {
                        nameValuePair[i] = new NameValuePair2(aSQLExpressionFields[i].Name, aSQLExpressionFields[i].Text);
                    }
                    break;
                }
                case "tab":
                {
                    Tables aTables = oReport.Database.Tables;
                    nameValuePair = new NameValuePair2[aTables.Count];
                    for (int i = 0; i < aTables.Count; i++)
                    {
                        nameValuePair[i] = new NameValuePair2(aTables[i].Name, aTables[i].Location);
                    }
                    break;
                }
                // Any unrecognised key, including an empty one, returns a summary of the report's
                // counts.
                default:
                {
                    string ReportSubject = oReport.SummaryInfo.ReportSubject;
                    string ReportAuthor = oReport.SummaryInfo.ReportAuthor;
                    ParameterFields aParameterFields = oReport.ParameterFields;
                    Subreports aSubreports = oReport.Subreports;
                    Areas aAreas = oReport.ReportDefinition.Areas;
                    Sections aSections = oReport.ReportDefinition.Sections;
                    ReportObjects aReportObjects = oReport.ReportDefinition.ReportObjects;

                    DataSourceConnections aDatabaseConnexions = oReport.DataSourceConnections;
                    Tables aTables = oReport.Database.Tables;
                    TableLinks aLinks = oReport.Database.Links;
                    FormulaFieldDefinitions aFormulaFields = oReport.DataDefinition.FormulaFields;
                    SortFields aSortFields = oReport.DataDefinition.SortFields;
                    SQLExpressionFieldDefinitions aSQLExpressionFields = oReport.DataDefinition.SQLExpressionFields;
                    Groups aGroups = oReport.DataDefinition.Groups;
                    SummaryFieldDefinitions aSummaryFields = oReport.DataDefinition.SummaryFields;
                    RunningTotalFieldDefinitions aRunningTotalFields = oReport.DataDefinition.RunningTotalFields;

                    nameValuePair = new NameValuePair2[]
                    {
                        new NameValuePair2("ReportSubject", ReportSubject),
                        new NameValuePair2("ReportAuthor", ReportAuthor),
                        new NameValuePair2("ParameterFields", aParameterFields.Count),
                        new NameValuePair2("Subreports", aSubreports.Count),
                        new NameValuePair2("Areas", aAreas.Count),
                        new NameValuePair2("Sections", aSections.Count),
                        new NameValuePair2("ReportObjects", aReportObjects.Count),
                        new NameValuePair2("DataSourceConnections", aDatabaseConnexions.Count),
                        new NameValuePair2("Tables", aTables.Count),
                        new NameValuePair2("Links", aLinks.Count),
                        new NameValuePair2("FormulaFields", aFormulaFields.Count),
                        new NameValuePair2("SortFields", aSortFields.Count),
                        new NameValuePair2("SQLExpressionFields", aSQLExpressionFields.Count),
                        new NameValuePair2("Groups", aGroups.Count),
                        new NameValuePair2("SummaryFields", aSummaryFields.Count),
                        new NameValuePair2("RunningTotalFields", aRunningTotalFields.Count)
                    };
                    break;
                }
            }

            if (nameValuePair == null)
            {
                return null;
            }

            // Aplicar filtros
            aFilter = (partes.Length <= 1 || (partes[1] == "*") ? new string[] { } : partes[1].Split(new string[] { psToken }, StringSplitOptions.RemoveEmptyEntries));
            // Filter names are compared without regard to case.
            IEnumerable<string> oProperties = (nameValuePair
                .Where(oPropF => (aFilter.Length == 0) || (aFilter.Any(oPropA => oPropA.Equals((string)oPropF.Name, StringComparison.OrdinalIgnoreCase))))
                .Select(oPropR => string.Format("{0}={1}", oPropR.Name, oPropR.Value))
            );

            // retornar cada valor separado por el token indicado
            return string.Join(psToken, oProperties);
        }

        /// <summary>
        /// Contar los elementos del tipo indicado
        /// </summary>
        int ICReport.Count(string psType) => Count(oReport, psType);

        /// <summary>
        /// Contar los elementos del tipo indicado en un subinforme
        /// </summary>
        int ICReport.CountSubreport(int pnSubreport, string psType) => Count(GetSubreport(pnSubreport, "Count"), psType);

        string ICReport.GetLogData(string psItem)
        {
            switch (psItem?.ToLower())
            {
                case "lasterror":
                    return DebugUtil.GetErrors(oReport);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Establecer el orden manualmente
        /// </summary>
        /// <param name="psName">Nombre de columna a ordenar</param>
        /// <param name="pnSortFieldNum">Nº de columna a aplicar el orden</param>
        /// <param name="pbAscending">Ordenación ascendente o descendente</param>
        bool ICReport.SetOrder(string psName, int pnSortFieldNum, int pbAscending)
        {
            Tables aTables = oReport.Database.Tables;
            // Busca el nombre de columna en las tablas y después obtienen su descriptor con el nº de columna a ordenar, estableciendo la dirección de la ordenación
            foreach (Table oTable in aTables)
            {
                //Search Report Fields Collection
                foreach (DatabaseFieldDefinition oField in oTable.Fields)
                {
                    if (oField.Name.Equals(psName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Any positive value sorts ascending. Zero or a negative value sorts
                        // descending.
                        SortDirection result = pbAscending > 0 ? SortDirection.AscendingOrder : SortDirection.DescendingOrder;
                        // The column name only has to exist in some table. The sort field actually
                        // changed is the one at pnSortFieldNum among the report's existing sort
                        // fields.
                        oReport.DataDefinition.SortFields[pnSortFieldNum].SortDirection = result;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Establecer el valor de un parámetro
        /// </summary>
        bool ICReport.SetParameter(int pnParameter, string psValue)
        {
            if (pnParameter >= oReport.ParameterFields.Count)
            {
                return false;
            }

            ParameterFieldDefinition oParam = oReport.DataDefinition.ParameterFields[pnParameter];
            // Parameters that are linked, or whose formula name starts with "{?Pm-", are rejected
            // with the reason logged.
            string sNotAssignable = (oParam.IsLinked() ? "ligado" : null)
                ?? (oParam.FormulaName?.StartsWith("{?Pm-") ?? false ? "generado" : null)
                ;
            if (sNotAssignable != null)
            {
                DebugUtil.LogWarning($"El parametro #{pnParameter} está {sNotAssignable} y no es asignable", oReport);
                return false;
            }

            try
            {
                oReport.SetParameterValue(pnParameter, psValue);
            } 
            catch (Exception e)
            {
                DebugUtil.LogException(e, oReport);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Obtener el parámetro SQL usado en el informe
        /// </summary>
        string ICReport.GetSql()
        {
            return oReport.GetSQL();
        }

        /// <summary>
        /// Establecer el parámetro SQL usado en el informe
        /// </summary>
        bool ICReport.SetSql(string psQuery)
        {
            return oReport.SetSQL(CrystalReportExtensions.CRSQL, psQuery);
        }

        /// <summary>
        /// Obtener el parámetro SQL usado en el subinforme indicado
        /// </summary>
        /// <param name="psName">Nombre del subinforme</param>
        string ICReport.GetSubreportSql(string psName)
        {
            foreach (ReportDocument rpt in oReport.Subreports)
            {
                // An empty or null name matches the first subreport. Names are compared without
                // regard to case.
                if (string.IsNullOrEmpty(psName) || rpt.Name.Equals(psName, StringComparison.OrdinalIgnoreCase))
                {
                    return rpt.GetSQL();
                }
            }
            // An unmatched name, or a report with no subreports, returns an empty string.
            return "";
        }

        /// <summary>
        /// Establecer el parámetro SQL usado en el subinforme indicado
        /// </summary>
        /// <param name="psName">Nombre del subinforme</param>
        /// <param name="psQuery">Parámetro SQL</param>
        bool ICReport.SetSubreportSql(string psName, string psQuery)
        {
            foreach (ReportDocument rpt in oReport.Subreports)
            {
                if (string.IsNullOrEmpty(psName) || rpt.Name.Equals(psName, StringComparison.OrdinalIgnoreCase))
                {
                    return rpt.SetSQL(CrystalReportExtensions.CRSQL, psQuery);
                }
            }
            return false;
        }

        /// <summary>
        /// Obtener el índice de la tabla indicada en el informe
        /// </summary>
        int ICReport.GetTableIndex(string psTable)
        {
            Tables oTables = oReport.Database.Tables;
            for (int i = 0; i < oTables.Count; i++)
            {
                // The first table whose name matches, ignoring case, wins. The method returns -1
                // if there is none.
                if (oTables[i].Name.Equals(psTable, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Obtener el nombre de la tabla usada en el informe
        /// </summary>
        /// <param name="pnTable">Nº de tabla a obtener</param>
        string ICReport.GetTableLocation(int pnTable) => GetTableLocation(oReport, pnTable);

        /// <summary>
        /// Establecer el nombre de la tabla usada en el informe con el valor indicado
        /// </summary>
        /// <param name="pnTable">Nº de tabla a obtener</param>
        bool ICReport.SetTableLocation(int pnTable, string psLocation) => SetTableLocation(oReport, pnTable, psLocation);


        /// <summary>
        /// Obtener el nombre de la tabla usada en el subinforme indicado
        /// </summary>
        /// <param name="pnSubreport">Nº de subinforme a obtner</param>
        /// <param name="pnTable">Nº de tabla a obtener</param>
        string ICReport.GetSubreportTableLocation(int pnSubreport, int pnTable) => GetTableLocation(GetSubreport(pnSubreport, "GetTableLocation"), pnTable);

        /// <summary>
        /// Establecer el nombre de la tabla usada en un subinforme con el valor indicado
        /// </summary>
        /// <param name="pnSubreport">Nº de tabla a obtener</param>
        /// <param name="pnTable">Nº de tabla a obtener</param>
        bool ICReport.SetSubreportTableLocation(int pnSubreport, int pnTable, string psLocation) => SetTableLocation(GetSubreport(pnSubreport, "SetTableLocation"), pnTable, psLocation);

        #endregion
    }
}
