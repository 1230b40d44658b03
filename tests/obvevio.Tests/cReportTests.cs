/*
 * Runs one end-to-end test of cReport. It walks up from the test binaries to the 002_obvevio
 * folder, starts an ERP session from its ini and shares it through b.App. It then writes a small
 * report definition to a temp folder, adds a condition, rewrites the SQL, exports a PDF, saves it
 * to the database and loads it back.
 */
using System;
using System.IO;
using System.Text;
using Gupta.TD.Runtime.SalSystem;
using Xunit;

namespace obvevio.Tests
{
    /// <summary>
    /// cReport on GalbeRex, as the program calls it: b.App holds the request's ERP session (API 1 of
    /// 002_obvevio/wserp30.ini, read from the current directory), the report's PDF goes to INFORMES_PDF.
    /// </summary>
    public class cReportTests
    {
        [Fact]
        public void Informe_CambiaSql_ExportaPdf_GuardaYLeeDeInformesPdf()
        {
            var sitio = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Each pass moves to the parent folder until one holds 002_obvevio/wserp30.ini.
            while (!File.Exists(Path.Combine(sitio.FullName, "002_obvevio", "wserp30.ini")))
                sitio = sitio.Parent;
            // The ini is read relative to the current directory, so this must precede
            // _LeerDatosApiRest.
            Directory.SetCurrentDirectory(Path.Combine(sitio.FullName, "002_obvevio"));
            var app = new cBaseApiWS { nIdApiRest = 1 };
            app._LeerDatosApiRest();
            // A result of 1 means the session started.
            Assert.Equal(1, (int)app.TransaccionWS_ErpIniciar());
            b.App = app;

            string dir = Path.Combine(Path.GetTempPath(), "cReportTests");
            Directory.CreateDirectory(dir);
            string rpt = Path.Combine(dir, "polizas.rptdef");
            File.WriteAllText(rpt, "title: Pólizas\ntable: POLIZAS (ID number, TOMADOR string)\n"
                + "sql: SELECT \"POLIZAS\".\"ID\", \"POLIZAS\".\"TOMADOR\" FROM \"POLIZAS\" \"POLIZAS\" ORDER BY \"POLIZAS\".\"ID\"\n");

            var informe = new cReport();
            Assert.True(informe.Ini(rpt));
            Assert.True(informe.LogonServer("obvevio", "obvevio", ""));
            // logging on again keeps one user prefix on the tables
            Assert.True(informe.LogonServer("obvevio", "obvevio", ""));
            informe.AddCondicion("POLIZAS.ID > 100");
            string sSql = "";
            // The condition goes between FROM and ORDER BY, as the next assertion shows.
            Assert.True(informe.p_ChangeSQL_Ex("", informe.sCondicionWhere, false, ref sSql));
            Assert.Equal("SELECT \"POLIZAS\".\"ID\", \"POLIZAS\".\"TOMADOR\" FROM \"POLIZAS\" \"POLIZAS\" WHERE POLIZAS.ID > 100 ORDER BY \"POLIZAS\".\"ID\"", sSql);
            Assert.True(informe.p_ChangeSQL());

            string fichero = Path.Combine(dir, "polizas");
            // fichero is passed by ref and comes back with the .pdf extension added.
            Assert.Equal(1, (int)informe.File_Export(ref fichero, 31));
            Assert.Equal(Path.Combine(dir, "polizas.pdf"), fichero);
            // A single-byte encoding maps each PDF byte to one char for the text checks.
            string pdf = File.ReadAllText(fichero, Encoding.GetEncoding(28591));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("{POLIZAS.ID} > 100", pdf);
            Assert.Contains("OBVEVIO.POLIZAS", pdf);
            // The two logons must leave exactly one user prefix on the table.
            Assert.DoesNotContain("OBVEVIO.OBVEVIO", pdf);

            SalDecimal nID_PDF = informe.File_SaveToBd(fichero, 31);
            Assert.True(nID_PDF > 0);
            // Loading by the returned id must return the exported content unchanged.
            Assert.Equal(pdf, informe.File_LoadFromBd(nID_PDF));
            Assert.True(informe.Fin());
        }
    }
}
