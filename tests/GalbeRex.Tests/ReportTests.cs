/*
 * Drives one report definition through the ICReport interface, the way a COM client would. Each
 * test checks what the calls return and what they write. Every test gets its own CReport, already
 * loaded with clientes.rptdef, and a scratch folder that is deleted afterwards. The assembly
 * attribute runs the tests one at a time. This is needed because one test changes the static
 * CrystalReportExtensions.CRSQL setting, and the print tests share the machine's default print
 * queue.
 */
using System;
using System.IO;
using GalbeRex.CrystalNet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalbeRex.Tests
{
    /// <summary>The report jobs, through ICReport on a new CReport as a COM client uses it.</summary>
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// The expected values below come from this file's contents: parameters pEmpresa, pDesde,
        /// pMinimo and Pm-CLIENTES.ID, tables CLIENTES and PROVINCIAS in database VENTAS on ORCL,
        /// and one subreport. The file is resolved against the output folder, so it must be copied
        /// there.
        /// </summary>
        internal static readonly string Informe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "clientes.rptdef");
        /// <summary>
        /// Declared as the interface so that calls go through ICReport. xUnit creates a new
        /// ReportTests for each test, so no report state carries over between tests.
        /// </summary>
        private readonly ICReport r = new CReport();
        /// <summary>
        /// The GUID in "N" format, 32 hex digits without hyphens, keeps the folders of separate
        /// runs apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "galberex-tests-" + Guid.NewGuid().ToString("N"));

        public ReportTests()
        {
            Directory.CreateDirectory(dir);
            // Asserting here makes a failed load fail every test at setup.
            Assert.True(r.Ini(Informe));
        }

        public void Dispose()
        {
            r.Dispose();
            // Recursive, so the files written by Save and Export go with the folder.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Ini_PreasignaLosParametrosObligatorios_y_Fin_CierraElInforme()
        {
            // After Ini, every parameter, including the linked Pm-CLIENTES.ID, is listed with an
            // empty value, as name=value pairs joined by the given separator.
            Assert.Equal("pEmpresa=;pDesde=;pMinimo=;Pm-CLIENTES.ID=", r.GetProp("par", ";"));
            Assert.True(r.Fin());
            using (ICReport otro = new CReport())
                Assert.False(otro.Ini(Path.Combine(dir, "noexiste.rptdef")));
            // a report without tables has no data source connection
            File.WriteAllText(Path.Combine(dir, "portada.rptdef"), "title: Portada\n");
            // A definition holding only a title line still loads.
            using (ICReport portada = new CReport())
                Assert.True(portada.Ini(Path.Combine(dir, "portada.rptdef")));
        }

        [Fact]
        public void LogonServer_AplicaServidorYUsuario_AlInformeYSubinformes()
        {
            // Before a logon the connection test is expected to fail. After the logon, the server
            // and user replace the report's values, while the database VENTAS is kept. Pairs in
            // the data source string are separated by ";;".
            Assert.False(r.TestConnection());
            Assert.True(r.LogonServer("", "", "ORCL2", "scott", "tiger"));
            Assert.Equal("Server=ORCL2;;Database=VENTAS;;UserId=scott;;Password=tiger", r.GetDataSource());
            Assert.Contains("UserId=scott", r.GetSubreportDataSource(0));
            Assert.True(r.TestConnection());
            Assert.True(r.TestSubreportConnection(0));
        }

        [Fact]
        public void SetDataSource_LaBaseDeDatosPasaASerElServidor()
        {
            // The Database value given to SetDataSource moves to Server, and Database is left
            // empty.
            r.SetDataSource("Database=PRODDB;;UserId=u;;Password=p");
            Assert.Equal("Server=PRODDB;;Database=;;UserId=u;;Password=p", r.GetDataSource());
            Assert.True(r.TestConnection());
        }

        [Fact]
        public void TableLocations_EmpiezanEnCero()
        {
            // Table names match regardless of case, and indexes start at 0: CLIENTES is 0 and
            // PROVINCIAS is 1. A location has the form database.table.
            Assert.Equal(1, r.GetTableIndex("provincias"));
            Assert.Equal("VENTAS.PROVINCIAS", r.GetTableLocation(1));
            Assert.True(r.SetTableLocation(1, "HIST.PROVINCIAS"));
            Assert.Equal("HIST.PROVINCIAS", r.GetTableLocation(1));
            Assert.True(r.SetSubreportTableLocation(0, 0, "HIST.PEDIDOS"));
            Assert.Equal("HIST.PEDIDOS", r.GetSubreportTableLocation(0, 0));
        }

        [Fact]
        public void TablasYSubinformesInexistentes()
        {
            // With two tables, index 2 is already out of range. Lookups that miss give -1 or null,
            // and setters give false. A missing subreport also records a message under
            // "lasterror".
            Assert.Equal(-1, r.GetTableIndex("NOEXISTE"));
            Assert.Null(r.GetTableLocation(2));
            Assert.False(r.SetTableLocation(-1, "X"));
            Assert.Null(r.GetSubreportTableLocation(5, 0));
            Assert.False(r.LogonSubreportServer(5, "", "", "ORCL", "scott", "tiger"));
            Assert.Contains("No existe el subinforme 5", r.GetLogData("lasterror"));
        }

        [Fact]
        public void Formulas_y_FormulaDeSeleccion()
        {
            // Formula text is returned as stored, in Crystal syntax.
            Assert.Equal("\"Clientes de \" + {?pEmpresa}", r.GetFormula("Titulo"));
            Assert.True(r.SetFormula("Titulo", "\"Clientes activos\""));
            Assert.Equal("\"Clientes activos\"", r.GetFormula("Titulo"));
            Assert.Equal("{CLIENTES.ESTADO} = 'A'", r.GetSelectionFormula());
            Assert.True(r.SetSelectionFormula("{CLIENTES.ID} > 10"));
            Assert.Equal("{CLIENTES.ID} > 10", r.GetSelectionFormula());
        }

        [Fact]
        public void Formulas_BuscaPorNombreExacto_y_SetFormulaLlegaASubinformes()
        {
            Assert.Null(r.GetFormula("NoExiste"));
            // Formula names are matched with case taken into account, so "titulo" misses "Titulo".
            Assert.Null(r.GetFormula("titulo"));
            Assert.False(r.SetFormula("NoExiste", "1"));
            // SetFormula is expected to accept "Total" even though GetFormula does not return it.
            Assert.True(r.SetFormula("Total", "Sum({PEDIDOS.ID})"));
            Assert.Null(r.GetFormula("Total"));
        }

        [Fact]
        public void SetParameter_y_SetOrder()
        {
            Assert.True(r.SetParameter(0, "01"));
            // The "par:" form filters by parameter name without regard to case.
            Assert.Equal("pEmpresa=01", r.GetProp("par:pempresa", ";"));
            // With these arguments the sort on the field matched by "nombre" is expected to be
            // descending.
            Assert.True(r.SetOrder("nombre", 0, 0));
            Assert.Equal("{CLIENTES.NOMBRE}=DescendingOrder", r.GetProp("sort", ";"));
        }

        [Fact]
        public void SetParameter_RechazaIndiceFueraDeRango_Ligados_y_ValoresDeOtroTipo()
        {
            // There are four parameters. Index 4 is out of range, index 3 is the linked
            // Pm-CLIENTES.ID, and index 2 (pMinimo) takes only numbers.
            Assert.False(r.SetParameter(4, "1"));
            Assert.False(r.SetParameter(3, "1"));
            Assert.False(r.SetParameter(2, "abc"));
            Assert.Contains("no es un número", r.GetLogData("lasterror"));
            Assert.False(r.SetOrder("NOEXISTE", 0, 1));
        }

        [Fact]
        public void SetSql_ElWherePasaALaFormulaDeSeleccion()
        {
            // GetSql builds a quoted SELECT of the report's fields from the table location, with
            // the table name as alias.
            Assert.Equal("SELECT \"CLIENTES\".\"ID\", \"CLIENTES\".\"NOMBRE\" FROM \"VENTAS\".\"CLIENTES\" \"CLIENTES\"", r.GetSql());
            Assert.True(r.SetSql("SELECT * FROM CLIENTES WHERE ESTADO = 'B' AND ID > '10' AND NOMBRE LIKE 'A%' ORDER BY NOMBRE"));
            // The WHERE clause becomes the selection formula and ORDER BY is dropped. Columns
            // become {TABLE.FIELD}, the quoted '10' compared with the numeric ID becomes 10, and
            // LIKE 'A%' becomes Like 'A*'.
            Assert.Equal("{CLIENTES.ESTADO} = 'B' AND {CLIENTES.ID} > 10 AND {CLIENTES.NOMBRE} Like 'A*'", r.GetSelectionFormula());
            Assert.True(r.SetSql("SELECT * FROM CLIENTES WHERE ID > 10.5 AND NOMBRE NOT LIKE 'A%' AND UPPER(NOMBRE) LIKE 'B%'"));
            // NOT LIKE becomes Not(... Like ...) and UPPER becomes UpperCase.
            Assert.Equal("{CLIENTES.ID} > 10.5 AND Not({CLIENTES.NOMBRE} Like 'A*') AND UpperCase({CLIENTES.NOMBRE}) Like 'B*'", r.GetSelectionFormula());
            Assert.Equal("SELECT \"PEDIDOS\".\"ID\", \"PEDIDOS\".\"IMPORTE\" FROM \"VENTAS\".\"PEDIDOS\" \"PEDIDOS\"", r.GetSubreportSql("pedidos"));
            // An empty subreport name is accepted.
            Assert.True(r.SetSubreportSql("", "SELECT * FROM PEDIDOS WHERE IMPORTE IN ('1','2')"));
        }

        [Fact]
        public void SetSql_PorUbicacion_CadaAliasConColumnasRepetidasTieneSuComando()
        {
            string modo = CrystalNet.Extensions.CrystalReportExtensions.CRSQL;
            // This static setting is shared by every report. The previous mode is restored in
            // finally so that later tests see it unchanged.
            CrystalNet.Extensions.CrystalReportExtensions.CRSQL = CrystalNet.Extensions.CrystalReportExtensions.CRSQL_LOCATION;
            try
            {
                Assert.True(r.SetSql("SELECT \"CLIENTES\".\"ID\", \"PROVINCIAS\".\"ID\" from \"CLIENTES\", \"PROVINCIAS\""));
            }
            finally
            {
                CrystalNet.Extensions.CrystalReportExtensions.CRSQL = modo;
            }
            // In this mode each table named in the FROM list takes its bare name as location,
            // replacing VENTAS.CLIENTES.
            Assert.Equal("CLIENTES", r.GetTableLocation(0));
            Assert.Equal("PROVINCIAS", r.GetTableLocation(1));
        }

        [Fact]
        public void SetSql_SinWhereNoCambiaNada_y_UnFalloCierraElInforme()
        {
            // A statement without WHERE leaves the loaded selection formula as it was.
            Assert.True(r.SetSql("SELECT * FROM CLIENTES"));
            Assert.Equal("{CLIENTES.ESTADO} = 'A'", r.GetSelectionFormula());
            Assert.False(r.SetSubreportSql("NoExiste", "SELECT 1 FROM dual"));
            // For an unknown subreport the SQL getter gives an empty string, whereas the table
            // location getter gives null.
            Assert.Equal("", r.GetSubreportSql("NoExiste"));
            Assert.False(r.SetSql("SELECT * FROM X WHERE X.CAMPO = '1'"));
            Assert.Contains("La tabla 'X' no existe", r.GetLogData("lasterror"));
            // After the failed SetSql, Save is expected to create no file.
            r.Save(Path.Combine(dir, "cerrado.txt"), 8);
            Assert.False(File.Exists(Path.Combine(dir, "cerrado.txt")));
        }

        [Fact]
        public void Export_EscribeElPdfConElEstadoActual()
        {
            string pdf = Path.Combine(dir, "clientes.pdf");
            r.SetParameter(0, "01");
            r.SetFormula("Titulo", "\"Clientes activos\"");
            Assert.True(r.SetExportOption("ExportDestinationType", "DiskFile"));
            // Format 31 is the one the Save test checks as PDF output.
            Assert.True(r.SetExportOption("ExportFormatType", 31));
            Assert.True(r.SetExportOption("DiskFileDestinationOptions.DiskFileName", pdf));
            Assert.True(r.Export());
            // The exported PDF is plain text, so the parameter value and the changed formula can
            // be found in it by string search.
            string text = File.ReadAllText(pdf);
            Assert.StartsWith("%PDF-1.4", text);
            Assert.Contains("pEmpresa = 01", text);
            Assert.Contains("Titulo = \"Clientes activos\"", text);
            Assert.EndsWith("%%EOF\n", text);
        }

        [Fact]
        public void Save_PdfExcelWord()
        {
            r.SetSelectionFormula("{CLIENTES.ID} = 7");
            r.Save(Path.Combine(dir, "a.pdf"), 31);
            r.Save(Path.Combine(dir, "a.xls"), 21);
            r.Save(Path.Combine(dir, "a.doc"), 14);
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(dir, "a.pdf")));
            // The 21 output is expected to contain the selection formula, and the 14 output to be
            // RTF.
            Assert.Contains("Selección: {CLIENTES.ID} = 7", File.ReadAllText(Path.Combine(dir, "a.xls")));
            Assert.StartsWith("{\\rtf1", File.ReadAllText(Path.Combine(dir, "a.doc")));
        }

        [Fact]
        public void Export_OpcionesInexistentes_FormatoNoSoportado_y_TrasFin()
        {
            Assert.False(r.SetExportOption("NoExisteOptions.Valor", 1));
            Assert.False(r.SetExportOption("PdfFormatOptions.NoExiste", true));
            Assert.False(r.SetExportOption("ExportDestinationType", "Correo"));
            // Export is expected to fail here.
            Assert.False(r.Export());
            r.Save(Path.Combine(dir, "a.wks"), 11);
            Assert.False(File.Exists(Path.Combine(dir, "a.wks")));
            // The error message for an unsupported format shows the format code negated: 11
            // appears as -11.
            Assert.Contains("no soportado: -11", r.GetLogData("lasterror"));
            // After Fin, both setting options and exporting fail.
            r.Fin();
            Assert.False(r.SetExportOption("ExportDestinationType", "DiskFile"));
            Assert.False(r.Export());
        }

        [Fact]
        public void Print_EnviaLasPaginasALaColaDeImpresion()
        {
            // An empty name selects the default printer, which is the queue checked below. These
            // two print tests need a default printer on the machine.
            Assert.True(r.SetPrinter(""));
            // Pages 0 to 0 are expected to print the whole report, which has 2 pages, and to leave
            // status 1.
            Assert.True(r.Print(1, 0, 0));
            Assert.Equal(1, r.GetPrintStatus());
            Assert.Equal(2, r.GetPrintedPages());
            Assert.True(r.Print(1, 2, 2));
            Assert.Single(new System.Printing.PrintServer().GetPrintQueue(new System.Drawing.Printing.PrinterSettings().PrinterName).LastJob);
        }

        [Fact]
        public void Print_ImpresoraInexistente_y_PaginasFueraDelInforme()
        {
            Assert.False(r.SetPrinter("NoExiste"));
            // Pages 5 to 9 lie beyond the report's 2 pages, so printing is expected to fail and
            // the status becomes 4.
            Assert.False(r.Print(1, 5, 9));
            Assert.Equal(4, r.GetPrintStatus());
        }

        [Fact]
        public void Info_Version_Count_GetProp_GetLogData()
        {
            Assert.Equal(13, r.GetVersion());
            Assert.Equal(2, r.Count("tables"));
            // The kind name passed to Count matches regardless of case.
            Assert.Equal(1, r.Count("SUBREPORTS"));
            Assert.Equal(1, r.CountSubreport(0, "tables"));
            Assert.Equal("CLIENTES=VENTAS.CLIENTES;PROVINCIAS=VENTAS.PROVINCIAS", r.GetProp("tab", ";"));
            // After "dsc:", the names to return are separated by the same separator as the result.
            Assert.Equal("ServerName=ORCL|DatabaseName=VENTAS", r.GetProp("dsc:servername|databasename", "|"));
            Assert.Contains("Tables=2;", r.GetProp("resumen", ";"));
            // An empty kind gives the same summary as "resumen".
            Assert.Contains("Tables=2;", r.GetProp("", ";"));
            Assert.Equal("VENTAS=Type=CRQE,ServerName=ORCL,DatabaseName=VENTAS,UserID=,Password=", r.GetProp("db", ";"));
            // A freshly loaded report has no recorded error.
            Assert.Null(r.GetLogData("lasterror"));
        }

        [Fact]
        public void Count_TiposNoSoportados_y_GetLogDataDesconocido()
        {
            // An unsupported kind or a missing subreport gives -1, and an unknown log key gives
            // null.
            Assert.Equal(-1, r.Count("columns"));
            Assert.Equal(-1, r.CountSubreport(3, "tables"));
            Assert.Null(r.GetLogData("otro"));
        }
    }
}
