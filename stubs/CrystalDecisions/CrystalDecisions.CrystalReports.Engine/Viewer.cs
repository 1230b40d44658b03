// STAND-IN (plain, not the vendor's viewer): the CrystalDecisions.Windows.Forms report viewer control as
// GalbeRex uses it, written from GalbeRex's own calls. It is an ordinary WinForms UserControl: a tool bar
// whose buttons the Show*/Display* properties show or hide, a group tree (the report and its subreports),
// and a page view (a TabControl with the report's tab) that draws the current page of the ReportDocument
// set as ReportSource, as rendered by the engine stand-in (Engine.cs), at the zoom level asked for.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree }

    /// <summary>The viewer's page area: a TabControl whose tab shows the current page.</summary>
    public class PageView : Control
    {
        internal readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        internal readonly Panel scroll = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray };
        internal readonly Control page = new PageControl();

        internal PageView()
        {
            var tab = new TabPage("Informe principal");
            scroll.Controls.Add(page);
            tab.Controls.Add(scroll);
            tabs.TabPages.Add(tab);
            Controls.Add(tabs);
        }
    }

    internal class PageControl : Control
    {
        internal string[] lines = new string[0];
        internal int zoom = 100;
        internal InterpolationMode interpolation = InterpolationMode.Default;

        internal PageControl()
        {
            BackColor = Color.White;
            Location = new Point(10, 10);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        internal void Show(string[] pageLines, int level)
        {
            lines = pageLines;
            zoom = level;
            Size = new Size(595 * zoom / 100, 842 * zoom / 100);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = interpolation;
            using (var font = new Font(FontFamily.GenericMonospace, Math.Max(1f, 9f * zoom / 100)))
            {
                float y = 40 * zoom / 100f, h = font.GetHeight(e.Graphics);
                for (int i = 0; i < lines.Length; i++, y += h)
                    using (var bold = i == 0 ? new Font(font, FontStyle.Bold) : null)
                        e.Graphics.DrawString(lines[i], bold ?? font, Brushes.Black, 40 * zoom / 100f, y);
            }
        }
    }

    public class CrystalReportViewer : UserControl
    {
        private readonly ToolStrip toolbar = new ToolStrip { Dock = DockStyle.Top };
        private readonly StatusStrip statusBar = new StatusStrip { Dock = DockStyle.Bottom };
        private readonly ToolStripStatusLabel pageLabel = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel progress = new ToolStripStatusLabel("Procesando...") { Visible = false };
        private readonly TreeView groupTree = new TreeView { Dock = DockStyle.Left, Width = 160, Visible = false };
        private readonly PageView pageView = new PageView { Dock = DockStyle.Fill };
        private readonly Dictionary<string, ToolStripItem> buttons = new Dictionary<string, ToolStripItem>();
        private object reportSource;
        private int zoom = 100, currentPage;
        private List<string[]> pages = new List<string[]>();

        public CrystalReportViewer()
        {
            foreach (string name in new[] { "Exportar", "Imprimir", "Copiar", "Actualizar", "Grupos", "Parámetros", "<<", "<", ">", ">>", "Ir a", "Buscar", "Zoom", "Cerrar", "Logo" })
            {
                var b = new ToolStripButton(name);
                buttons[name] = b;
                toolbar.Items.Add(b);
            }
            buttons["<<"].Click += (s, e) => GoTo(0);
            buttons["<"].Click += (s, e) => GoTo(currentPage - 1);
            buttons[">"].Click += (s, e) => GoTo(currentPage + 1);
            buttons[">>"].Click += (s, e) => GoTo(pages.Count - 1);
            buttons["Zoom"].Click += (s, e) => Zoom(zoom >= 200 ? 50 : zoom + 25);
            buttons["Actualizar"].Click += (s, e) => RefreshReport();
            buttons["Grupos"].Click += (s, e) => ToolPanelView = groupTree.Visible ? ToolPanelViewType.None : ToolPanelViewType.GroupTree;
            buttons["Logo"].Visible = false;
            statusBar.Items.Add(pageLabel);
            statusBar.Items.Add(progress);
            Controls.Add(pageView);
            Controls.Add(groupTree);
            Controls.Add(toolbar);
            Controls.Add(statusBar);
        }

        private void Show(string button, bool show) => buttons[button].Visible = show;

        /// <summary>
        /// Only stored in this stub and read by nothing, so it never changes the view shown, unlike
        /// the real viewer, where it selects the active view.
        /// </summary>
        public int ActiveViewIndex { get; set; }
        public bool EnableToolTips { set => toolbar.ShowItemToolTips = value; }
        public bool DisplayStatusBar { set => statusBar.Visible = value; }
        public bool DisplayToolbar { set => toolbar.Visible = value; }
        public bool ShowCopyButton { set => Show("Copiar", value); }
        public bool ShowExportButton { set => Show("Exportar", value); }
        public bool ShowGotoPageButton { set => Show("Ir a", value); }
        public bool ShowPageNavigateButtons { set { foreach (string b in new[] { "<<", "<", ">", ">>" }) Show(b, value); } }
        public bool ShowPrintButton { set => Show("Imprimir", value); }
        public bool ShowTextSearchButton { set => Show("Buscar", value); }
        public bool ShowZoomButton { set => Show("Zoom", value); }
        public bool EnableRefresh { set => buttons["Actualizar"].Enabled = value; }
        public bool ShowLogo { set => Show("Logo", value); }
        public bool ShowCloseButton { set => Show("Cerrar", value); }
        /// <summary>
        /// Only stored in this stub and read by nothing, so clicking a group never drills down,
        /// unlike the real viewer.
        /// </summary>
        public bool EnableDrillDown { get; set; }
        public bool ShowGroupTreeButton { set => Show("Grupos", value); }
        public bool ShowParameterPanelButton { set => Show("Parámetros", value); }
        public bool ShowRefreshButton { set => Show("Actualizar", value); }
        public InterpolationMode InterpolationMode { set { ((PageControl)pageView.page).interpolation = value; pageView.page.Invalidate(); } }

        public ToolPanelViewType ToolPanelView
        {
            get => groupTree.Visible ? ToolPanelViewType.GroupTree : ToolPanelViewType.None;
            set => groupTree.Visible = value == ToolPanelViewType.GroupTree;
        }

        /// <summary>The report shown: a ReportDocument (anything else shows nothing).</summary>
        public object ReportSource
        {
            get => reportSource;
            // Only a ReportDocument is drawn here; the real viewer also accepts the path of a
            // report file as a string, which this stub treats like any other non-report value and
            // shows as an empty page.
            set { reportSource = value; currentPage = 0; Render(); }
        }

        public void Zoom(int level)
        {
            // Levels below 25 become 25 and levels above 400 become 400 in this stub, so Zoom(1)
            // and Zoom(2) both give 25%, whereas the real viewer takes 1 as fit to page width and
            // 2 as whole page.
            zoom = level < 25 ? 25 : level > 400 ? 400 : level;
            Render();
        }

        public void ShowProgressAnimation(bool show) => progress.Visible = show;

        /// <summary>Reads the report again (its saved data is dropped) and shows it.</summary>
        public void RefreshReport()
        {
            (reportSource as ReportDocument)?.Refresh();
            Render();
        }

        private void GoTo(int page)
        {
            currentPage = Math.Max(0, Math.Min(page, pages.Count - 1));
            Render();
        }

        private void Render()
        {
            var report = reportSource as ReportDocument;
            pages = report != null ? report.Pages() : new List<string[]>();
            currentPage = Math.Min(currentPage, Math.Max(pages.Count - 1, 0));
            ((PageControl)pageView.page).Show(pages.Count > 0 ? pages[currentPage] : new string[0], zoom);
            pageView.tabs.TabPages[0].Text = report != null ? report.Name : "";
            pageLabel.Text = pages.Count > 0 ? $"Página {currentPage + 1} de {pages.Count}   Zoom {zoom}%" : "";
            groupTree.Nodes.Clear();
            if (report != null)
            {
                TreeNode root = groupTree.Nodes.Add(report.Name);
                foreach (ReportDocument sub in report.Subreports)
                    root.Nodes.Add(sub.Name);
                root.Expand();
            }
        }
    }
}
