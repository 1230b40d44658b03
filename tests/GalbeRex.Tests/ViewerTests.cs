/*
 * Two tests drive the report preview window and the viewer control against the sample report. The
 * first test starts a WinForms timer before calling Display, because Display only returns once its
 * window is closed. The timer tick records the newest window's title and how many viewer controls
 * it holds, then closes that window. The second test binds a loaded CReport to a viewer it creates
 * itself and exercises the viewer's calls. It also checks that the report stays loaded while the
 * viewer holds it, and unloads only after Finalize and disposing the control.
 */
using System.Linq;
using System.Windows.Forms;
using GalbeRex.CrystalNet;
using Xunit;

namespace GalbeRex.Tests
{
    /// <summary>The preview window and the viewer control (these need a display: run under xvfb-run).</summary>
    public class ViewerTests
    {
        [Fact]
        public void Display_AbreLaVistaPreviaConElInformeEnUnUCrystalReportViewer()
        {
            using (ICReport r = new CReport())
            {
                Assert.True(r.Ini(ReportTests.Informe));
                string titulo = null;
                int visores = 0;
                // The tick stops the timer first, so it fires only once. About 500 ms after
                // Display opens the window, the tick inspects the last entry of
                // Application.OpenForms and closes it, which lets Display return so the asserts
                // can run.
                var timer = new Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    Form frm = Application.OpenForms.Cast<Form>().Last();
                    titulo = frm.Text;
                    visores = frm.Controls.OfType<UCrystalReportViewer>().Count();
                    frm.Close();
                };
                timer.Start();
                Assert.True(r.Display("Vista previa"));
                Assert.Equal("Vista previa", titulo);
                Assert.Equal(1, visores);
            }
        }

        [Fact]
        public void Visor_SetReport_SetVisible_Zoom_Refresh_y_MantieneAbiertoElInforme()
        {
            var report = new CReport();
            ICReport r = report;
            Assert.True(r.Ini(ReportTests.Informe));
            var control = new UCrystalReportViewer();
            control.CreateControl();
            IUCrystalReportViewer v = control;
            Assert.True(v.SetReport(report));
            Assert.True(v.SetVisible("PrintButton", false));
            Assert.True(v.SetVisible("GroupTree", true));
            Assert.True(v.SetVisible("Tabs", true));
            // A name outside the viewer's known elements returns false rather than throwing.
            Assert.False(v.SetVisible("Desconocido", true));
            v.Zoom(150);
            Assert.True(v.Refresh(true));
            Assert.True(v.View());

            // Fin returns false while a viewer still holds the report, and the report document
            // stays loaded.
            Assert.False(r.Fin());
            Assert.True(report.Report.IsLoaded);
            // the client releases the viewer itself before the handle goes
            Assert.True(v.Finalize());
            control.Dispose();
            // The report is unloaded only after both Finalize and Dispose. From then on the viewer
            // has no report, so SetVisible fails.
            Assert.False(report.Report.IsLoaded);
            Assert.False(v.SetVisible("PrintButton", true));
            // a report variable already cleared by Close is skipped
            CrystalDecisions.CrystalReports.Engine.ReportDocument cerrado = null;
            CReportBase.DelViewer(ref cerrado, v);
        }
    }
}
