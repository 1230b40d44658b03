using System.Drawing;
using System.Windows.Forms;

namespace GalbeRex.CrystalNet.Component
{
    /// <summary>
    /// Ventana de vista previa del informe: un formulario con un UCrystalReportViewer que muestra el informe indicado.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CrystalPreviewForm : Form
    {
        private readonly UCrystalReportViewer oViewer = new UCrystalReportViewer { Dock = DockStyle.Fill };

        public CrystalPreviewForm(CReportBase poReport)
        {
            ClientSize = new Size(900, 700);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(oViewer);
            CrystalReportViewer.SetReport(poReport);
        }

        /// <summary>
        /// Visor del informe, tal como lo registra CReport.Display
        /// </summary>
        public IUCrystalReportViewer CrystalReportViewer => oViewer;
    }
}
