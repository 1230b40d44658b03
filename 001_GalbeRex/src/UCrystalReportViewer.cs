/*
 * A COM-visible WinForms user control that wraps one Crystal Reports viewer and exposes it to COM
 * clients through IUCrystalReportViewer. The constructor builds the inner viewer, hides its side
 * panel and ties handle destruction to Finalize, which disposes the viewer and drops the field.
 * SetReport attaches a report, registers the control with CReportBase and applies the default
 * toolbar layout. SetVisible, Zoom, View and Refresh then adjust that viewer, logging each call
 * and catching exceptions so they do not reach the caller. The static register and unregister
 * functions write and remove the registry keys that mark the class as an ActiveX control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Drawing.Drawing2D;
using Diag = GalbeRex.Diagnostics;
using CN = GalbeRex.CrystalNet;
using System.Drawing;

namespace GalbeRex
{
	[Diag.CallTracing]

	[ProgId("GalbeRex.UReport"), //$NON-NLS-1$
	Guid("790A4D58-71F6-473C-9830-A0D9D6C7918B"), //$NON-NLS-1$
	ClassInterface(ClassInterfaceType.None),
    ComVisible(true)]
	public class UCrystalReportViewer : UserControl, IUCrystalReportViewer
	{
		/// <summary>
		/// Created in InitializeComponent, docked to fill the control, and set to null by Finalize.
		/// </summary>
		private CrystalReportViewer crystalReportViewer;

		/// <summary>
		/// Called from SetReport and from Refresh, so any SetVisible change to a setting listed
		/// here is overwritten by either call. ToolPanelView is not reset, so a group tree panel
		/// opened through SetVisible("GroupTree") stays open.
		/// </summary>
		private void ResetView()
		{
			crystalReportViewer.EnableToolTips = true;
			crystalReportViewer.DisplayStatusBar = true;
			crystalReportViewer.DisplayToolbar = true;
			crystalReportViewer.ShowCopyButton = true;
			crystalReportViewer.ShowExportButton = true;
			crystalReportViewer.ShowGotoPageButton = true;
			crystalReportViewer.ShowPageNavigateButtons = true;
			crystalReportViewer.ShowPrintButton = true;
			crystalReportViewer.ShowTextSearchButton = true;
			crystalReportViewer.ShowZoomButton = true;
			crystalReportViewer.EnableRefresh = false;
			crystalReportViewer.ShowLogo = false;
			crystalReportViewer.ShowCloseButton = false;
			crystalReportViewer.EnableDrillDown = true;
			crystalReportViewer.ShowGroupTreeButton = true;
			crystalReportViewer.ShowParameterPanelButton = false;
			crystalReportViewer.ShowRefreshButton = false;
			crystalReportViewer.InterpolationMode = InterpolationMode.HighQualityBicubic;
			crystalReportViewer.Zoom(100);
		}
		/// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		public UCrystalReportViewer()
		{
			// Runs before InitializeComponent, so the field is still null and the ?. passes null
			// to the log.
			Diag.DebugUtil.LogInfo("MEM", "New UCrystalReportViewer Control", crystalReportViewer?.ReportSource); //$NON-NLS-1$ //$NON-NLS-2$
																											 // This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The side panel starts closed and opens only through SetVisible("GroupTree").
			crystalReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // Destroying the window handle disposes the inner viewer through Finalize, so the
            // control is unusable once its handle is gone.
            HandleDestroyed += UCrystalReportViewer_HandleDestroyed;
        }

        private void UCrystalReportViewer_HandleDestroyed(object sender, EventArgs e)
        {
            ((IUCrystalReportViewer)this).Finalize();
        }

        /// <summary>
        /// Only logs; the viewer is released by the interface Finalize, not by this finalizer.
        /// </summary>
        ~UCrystalReportViewer()
		{
			Diag.DebugUtil.LogInfo("MEM", "Destroy ~UCrystalReportViewer", crystalReportViewer?.ReportSource); //$NON-NLS-1$ //$NON-NLS-2$
		}

		/// <summary>
		/// Clears the report source before disposing the viewer, then drops the field. A second
		/// Finalize returns false; any other later call through the interface throws on the null
		/// field and ends in its catch block, which is why those blocks log with ?.
		/// </summary>
		bool IUCrystalReportViewer.Finalize()
		{
			if (crystalReportViewer == null)
				return false;
			crystalReportViewer.ReportSource = null;
			crystalReportViewer.Dispose();
			crystalReportViewer = null;
			// Forces a collection straight after the viewer reference is dropped.
			GC.Collect();
			return true;
		}


		/// <summary>
		/// Runs at COM registration and opens the class's CLSID key, with the GUID in braces via
		/// {0:B}. If that key is absent, OpenSubKey returns null and the first CreateSubKey throws;
		/// this and any other failure is shown through DisplayError instead of propagating.
		/// </summary>
		[ComRegisterFunction]
		public static void RegisterFunction(Type t)
		{
			try
			{
				RegistryKey rk = Registry.ClassesRoot.OpenSubKey(string.Format("CLSID\\{0:B}", t.GUID), true); //$NON-NLS-1$
				RegistryKey ctrl;
				ctrl = rk.CreateSubKey("Control"); //$NON-NLS-1$
				ctrl.Close();
				ctrl = rk.CreateSubKey("MiscStatus"); //$NON-NLS-1$
				// The bits combine to 0x20000 | 0x800 | 0x100 | 0x80 | 0x1 = 0x20981.
				ctrl.SetValue("", OLEMISC.OLEMISC_SETCLIENTSITEFIRST | OLEMISC.OLEMISC_ALWAYSRUN | OLEMISC.OLEMISC_ACTIVATEWHENVISIBLE | OLEMISC.OLEMISC_INSIDEOUT | OLEMISC.OLEMISC_RECOMPOSEONRESIZE); //$NON-NLS-1$
				ctrl.Close();
				ctrl = rk.CreateSubKey("TypeLib"); //$NON-NLS-1$
				ctrl.SetValue("", Marshal.GetTypeLibGuidForAssembly(t.Assembly).ToString("B")); //$NON-NLS-1$
				ctrl.Close();
				ctrl = rk.CreateSubKey("Version"); //$NON-NLS-1$
				ctrl.SetValue("", t.Assembly.GetName().Version.ToString(2)); //$NON-NLS-1$
				ctrl.Close();
				rk.Close();
			}
			catch (Exception e)
			{
				Diag.DebugUtil.DisplayError("at ComRegisterFunction(UReport): " + e.Message);  //$NON-NLS-1$
			}
		}


		[ComUnregisterFunction]
		public static void UnregisterFunction(Type t)
		{
			try
			{
				// Removes the whole CLSID tree; false suppresses the exception when the key is
				// already gone.
				Registry.ClassesRoot.DeleteSubKeyTree(string.Format("CLSID\\{0:B}", t.GUID), false); //$NON-NLS-1$
			}
			catch (Exception e)
			{
				Diag.DebugUtil.DisplayError("at ComUnregisterFunction(UReport): " + e.Message);  //$NON-NLS-1$
			}
		}

		/// <summary>
		/// Returns true only if the viewer still has a source after ResetView. A null report throws
		/// inside the try, is logged with a null document and returns false. Each call adds another
		/// HandleDestroyed handler, so calling it twice leaves two DelViewer subscriptions.
		/// </summary>
		bool IUCrystalReportViewer.SetReport(CN.CReportBase report)
		{
			Diag.DebugUtil.LogCall("SetReport", "report", "UCrystalReportViewer");
			try
			{
				ReportDocument doc = report.Report;
				crystalReportViewer.ReportSource = doc;
				CN.CReportBase.AddViewer(ref doc, this);
				// The lambda captures the local doc. Because AddViewer takes it by ref, DelViewer
				// receives whatever value AddViewer left there, and the sender s is this control.
				HandleDestroyed += (s, e) => CN.CReportBase.DelViewer(ref doc, s as IUCrystalReportViewer);
				ResetView();
				return crystalReportViewer.ReportSource != null;
			}
			catch (Exception ex)
			{
				Diag.DebugUtil.LogException(ex, report?.Report);
				return false;
			}
		}

		/// <summary>
		/// PopupMenu, HelpButton and StopButton are accepted and return true with no effect.
		/// Unmatched names, including null, fall to default and return false. Matching is
		/// case-sensitive, so "toolbar" returns false.
		/// </summary>
		bool IUCrystalReportViewer.SetVisible(string item, bool show)
		{
			Diag.DebugUtil.LogCall("SetVisible", string.Format("{0}, {1}", item, show), "UCrystalReportViewer"); //$NON-NLS-1$ //$NON-NLS-2$
			try
			{
				switch (item)
				{
					// AnimationCtrl
					case "AnimationCtrl": crystalReportViewer.ShowProgressAnimation(show); break;
					// ProgressControl
					case "ProgressControl": crystalReportViewer.ShowProgressAnimation(show); break;
					// PopupMenu
					case "PopupMenu": break;
					// DrillDown
					case "DrillDown": crystalReportViewer.EnableDrillDown = show; break;
					// CloseButton
					case "CloseButton": crystalReportViewer.ShowCloseButton = show; break;
					// HelpButton
					case "HelpButton": break;
					// StopButton
					case "StopButton": break;
					// PrintButton
					case "PrintButton": crystalReportViewer.ShowPrintButton = show; break;
					// ZoomControl
					case "ZoomControl": crystalReportViewer.ShowZoomButton = show; break;
					// RefreshButton
					case "RefreshButton": crystalReportViewer.ShowRefreshButton = show; break;
					// GroupTree
					case "GroupTree": crystalReportViewer.ToolPanelView = show ? CrystalDecisions.Windows.Forms.ToolPanelViewType.GroupTree : CrystalDecisions.Windows.Forms.ToolPanelViewType.None; break;
					// GroupTreeButton
					case "GroupTreeButton": crystalReportViewer.ShowGroupTreeButton = show; break;
					// ExportButton
					case "ExportButton": crystalReportViewer.ShowExportButton = show; break;
					// SearchControl
					case "SearchControl":
					// SearchExpertButton
					case "SearchExpertButton": crystalReportViewer.ShowTextSearchButton = show; break;
					// Toolbar
					case "Toolbar": crystalReportViewer.DisplayToolbar = show; break;
					// NavigationControls
					case "NavigationControls": crystalReportViewer.ShowPageNavigateButtons = show; break;
					// Tabs
					case "Tabs":
						// Searches only direct PageView children and their direct TabControl
						// children. If none is found, the case still returns true.
						foreach (Control c in crystalReportViewer.Controls)
						{
							var pv = c as PageView;
							if (pv != null)
							{
								foreach (Control cc in pv.Controls)
								{
									var tb = cc as TabControl;
									if (tb != null)
									{
										// A one-pixel height in Fixed size mode collapses the tab
										// headers; showing them restores the default size.
										tb.ItemSize = show ? System.Drawing.Size.Empty : new System.Drawing.Size(0, 1);
										tb.SizeMode = show ? TabSizeMode.Normal : TabSizeMode.Fixed;
									}
								}
							}
						}
						break;
					default: return false;
				}
			}
			catch (Exception ex)
			{
				Diag.DebugUtil.LogException(ex, crystalReportViewer?.ReportSource);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Failures are logged but not reported to the caller, since the method returns nothing.
		/// </summary>
		void IUCrystalReportViewer.Zoom(int level)
		{
			Diag.DebugUtil.LogCall("Zoom", string.Format("{0}", level), "UCrystalReportViewer"); //$NON-NLS-1$ //$NON-NLS-2$
			try
			{
				crystalReportViewer.Zoom(level);
			}
			catch (Exception ex)
			{
				Diag.DebugUtil.LogException(ex, crystalReportViewer?.ReportSource);
			}
		}

		bool IUCrystalReportViewer.View()
		{
			Diag.DebugUtil.LogCall("View", "", "UCrystalReportViewer"); //$NON-NLS-1$ //$NON-NLS-2$
			try
			{
				// Only repaints the control; report data is not reloaded.
				crystalReportViewer.Refresh();
			}
			catch (Exception ex)
			{
				Diag.DebugUtil.LogException(ex, crystalReportViewer?.ReportSource);
				return false;
			}
			return true;
		}

		bool IUCrystalReportViewer.Refresh(bool refreshData)
		{
			Diag.DebugUtil.LogCall("Refresh", string.Format("{0}", refreshData), "UCrystalReportViewer"); //$NON-NLS-1$ //$NON-NLS-2$
			try
			{
				// Runs before the refresh, so earlier SetVisible choices are lost except the group
				// tree panel. RefreshReport reloads data, while Refresh only repaints.
				ResetView();
				if (refreshData)
					crystalReportViewer.RefreshReport();
				else
					crystalReportViewer.Refresh();
			}
			catch (Exception ex)
			{
				Diag.DebugUtil.LogException(ex, crystalReportViewer?.ReportSource);
				return false;
			}
			return true;
		}

		/// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the inner viewer is usually already
			// disposed by Finalize when the handle was destroyed.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.crystalReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			// 
			// crystalReportViewer
			// 
			this.crystalReportViewer.ActiveViewIndex = -1;
			this.crystalReportViewer.AutoSize = true;
			this.crystalReportViewer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.crystalReportViewer.BorderStyle = BorderStyle.FixedSingle;
			this.crystalReportViewer.Cursor = Cursors.Default;
			this.crystalReportViewer.Dock = DockStyle.Fill;
			this.crystalReportViewer.Location = new Point(0, 0);
			this.crystalReportViewer.Name = "crystalReportViewer";
			this.crystalReportViewer.Size = new Size(800, 600);
			this.crystalReportViewer.TabIndex = 0;
			// 
			// UCrystalReportViewer
			// 
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.crystalReportViewer);
			this.Name = "UCrystalReportViewer";
			this.Size = new Size(800, 600);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}

	/// <summary>
	/// OLE control status bits written under MiscStatus by RegisterFunction.
	/// </summary>
	public enum OLEMISC
	{
		/// <summary>
		/// Bit flags, combined with | in RegisterFunction and written as one MiscStatus value.
		/// </summary>
		OLEMISC_RECOMPOSEONRESIZE = 0x1,
		OLEMISC_INSIDEOUT = 0x80,
		OLEMISC_ACTIVATEWHENVISIBLE = 0x100,
		OLEMISC_ALWAYSRUN = 0x800,
		OLEMISC_SETCLIENTSITEFIRST = 0x20000
	}
}
