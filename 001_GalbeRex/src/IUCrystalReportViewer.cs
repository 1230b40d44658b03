/*
 * Declares a COM-visible, late-bound (IDispatch) viewer contract for attaching a report, showing
 * or hiding named items, zooming, viewing, refreshing and finalizing.
 */
using System.Runtime.InteropServices;
namespace GalbeRex {
	/// <summary>
	/// COM clients bind to this fixed GUID, so changing it breaks them.
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("790A4D58-71F6-473C-9830-2036F9A8536C")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[System.Runtime.InteropServices.ComVisible(true)]
	[GalbeRex.Diagnostics.CallTracing]
	public interface IUCrystalReportViewer {
			
		bool SetReport( CrystalNet.CReportBase report );
		bool SetVisible( string item, bool show );
		void Zoom( int level );
		bool View();
		bool Refresh( bool refreshData );
		bool Finalize();

	}
}
