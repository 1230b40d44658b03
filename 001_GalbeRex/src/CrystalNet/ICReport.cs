using System;
using System.Runtime.InteropServices;

namespace GalbeRex.CrystalNet
{
	#region Enums
	// Summary:
	//     Defines identifiers for the print job progress states.
	[ComVisible( false)]
	public enum CR10PrintingProgress {
		//
		// Summary:
		//     Job not started
		crPrintingNotStarted = 1,
		//
		// Summary:
		//     Job in progress
		crPrintingInProgress = 2,
		//
		// Summary:
		//     Job completed
		crPrintingCompleted = 3,
		//
		// Summary:
		//     Job failed
		crPrintingFailed = 4,
		//
		// Summary:
		//     Job cancelled
		crPrintingCancelled = 5,
		//
		// Summary:
		//     Job halted
		crPrintingHalted = 6
	}
	// Summary:
	//     Defines identifiers for the export format types.
	[ComVisible( false)]
	public enum CR10ExportFormatType 
		{
			//
			// Summary:
			//     No format
			crEFTNoFormat = 0,
			//
			// Summary:
			//     Crystal Report format.
			crEFTCrystalReport = 1,
			//
			// Summary:
			//     Data Interchange format.
			crEFTDataInterchange = 2,
			//
			// Summary:
			//     Record Style.
			crEFTRecordStyle = 3,
			//
			// Summary:
			//     Rich Text format.
			crEFTRichText = 4,
			//
			// Summary:
			//     Comma Separated Values format.
			crEFTCommaSeparatedValues = 5,
			//
			// Summary:
			//     Tab Separated Values format.
			crEFTTabSeparatedValues = 6,
			//
			// Summary:
			//     Character Separated format.
			crEFTCharSeparatedValues = 7,
			//
			// Summary:
			//     Text format.
			crEFTText = 8,
			//
			// Summary:
			//     Tab Separated Text format.
			crEFTTabSeparatedText = 9,
			//
			// Summary:
			//     Paginated Text format.
			crEFTPaginatedText = 10,
			//
			// Summary:
			//     Lotus 1-2-3 WKS format.
			crEFTLotus123WKS = 11,
			//
			// Summary:
			//     Lotus 1-2-3 WK1 format.
			crEFTLotus123WK1 = 12,
			//
			// Summary:
			//     Lotus 1-2-3 WK3 format.
			crEFTLotus123WK3 = 13,
			//
			// Summary:
			//     Word for Windows format.
			crEFTWordForWindows = 14,
			//
			// Summary:
			//     Excel 21 format.
			crEFTExcel21 = 18,
			//
			// Summary:
			//     Excel 30 format.
			crEFTExcel30 = 19,
			//
			// Summary:
			//     Excel 40 format.
			crEFTExcel40 = 20,
			//
			// Summary:
			//     Excel 50 format.
			crEFTExcel50 = 21,
			//
			// Summary:
			//     Excel 50 Tabular format.
			crEFTExcel50Tabular = 22,
			//
			// Summary:
			//     ODBC format.
			crEFTODBC = 23,
			//
			// Summary:
			//     Html3.2 Standard format.
			crEFTHTML32Standard = 24,
			//
			// Summary:
			//     Html3.2 Extended format, which includes additional features, such as hyperlinks,
			//     colored text, and drilldowns.
			crEFTExplorer32Extend = 25,
			//
			// Summary:
			//     Netscape format.
			crEFTNetScape20 = 26,
			//
			// Summary:
			//     Excel 70 format.
			crEFTExcel70 = 27,
			//
			// Summary:
			//     Excel 70 Tabular format.
			crEFTExcel70Tabular = 28,
			//
			// Summary:
			//     Excel 80 format.
			crEFTExcel80 = 29,
			//
			// Summary:
			//     Excel 80 Tabular format.
			crEFTExcel80Tabular = 30,
			//
			// Summary:
			//     Portable Document format.
			crEFTPortableDocFormat = 31,
			//
			// Summary:
			//     Html4.0 format.
			crEFTHTML40 = 32,
			//
			// Summary:
			//     Crystal Report format.
			crEFTCrystalReport70 = 33,
			//
			// Summary:
			//     Report definition format.
			crEFTReportDefinition = 34,
			//
			// Summary:
			//     Exact Rich Text format.
			crEFTExactRichText = 35,
			//
			// Summary:
			//     Excel 97 format.
			crEFTExcel97 = 36,
			//
			// Summary:
			//     XML format.
			crEFTXML = 37,
			//
			// Summary:
			//     Excel Data Only format.
			crEFTExcelDataOnly = 38,

	}
	#endregion

	#region Interfaces

	/// <summary>
	/// Legacy, for COM compat with VB6
	/// </summary>
	[System.Runtime.InteropServices.GuidAttribute("790A4D58-71F6-473C-9830-A3D4173BB0C7")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible( true)]
	[GalbeRex.Diagnostics.CallTracing]
	public interface ICReport : IDisposable {

		#region Logon, Logoff etc
		/// <summary>
		/// Setup the reporting object, after this go
		/// </summary>
		bool Ini(string psReport);
		/// <summary>
		/// Unset the settings and say I'm finished.
		/// </summary>
		bool Fin();
		/// <summary>
		/// Signs the main report in to its database; call after Ini so a report is loaded.
		/// </summary>
		bool LogonServer( string psDriver, string psServer, string psDatabase, string psUser, string psPassword);
		/// <summary>
		/// Same sign-in as LogonServer, but for one subreport picked by number.
		/// </summary>
		bool LogonSubreportServer( int pnSubreport, string psDriver, string psServer, string psDatabase, string psUser, string psPassword);

		#endregion

		#region Direct Control of Database Connectivity
		/// <summary>
		/// Returns the main report's connection as a string that SetDataSource takes back.
		/// </summary>
		string GetDataSource();

		/// <summary>
		/// Replaces the main report's connection wholesale from a connection string.
		/// </summary>
		void SetDataSource( string psConnectionString);

		/// <summary>
		/// Gives true when the current main connection can be opened.
		/// </summary>
		bool TestConnection();
		/// <summary>
		/// Subreport counterparts of the data source calls, keyed by subreport number.
		/// </summary>
		string GetSubreportDataSource( int pnSubreport );
		void SetSubreportDataSource( int pnSubreport, string psConnectionString);
		bool TestSubreportConnection( int pnSubreport);
		#endregion

		#region Viewing and Exporting
		/// <summary>
		/// Shows the report in a window titled psTitle.
		/// </summary>
		bool Display( string psTitle);

		/// <summary>
		/// Set one of the many export options.
		/// </summary>
		/// <param name="psOption">The document property to set, e.g. PdfA1bCompatible</param>
		/// <param name="oValue">The Value to set. Most setings are actually enums, so providing the text too will help you debug. e.g. boolean, 1000, 1.4 </param>
		/// <returns> If the property was not settable an error is logged and false is returned. Other errors are exceptions.</returns>
		bool SetExportOption( string psOption, object oValue);
		/// <summary>
		/// Exports using whatever options SetExportOption has already set, so set those first.
		/// </summary>
		bool Export();
		/// <summary>
		/// pnFormat is a CR10ExportFormatType value passed as int, since that enum is hidden from
		/// COM; 31 gives Portable Document Format.
		/// </summary>
		void Save( string psFilename, int pnFormat);
		#endregion

		#region Maintenance
		/// <summary>
		/// Formulas are looked up by name.
		/// </summary>
		string GetFormula( string psName);
		bool SetFormula( string psName, string psFormula);

		/// <summary>
		/// The selection formula filters which records the report takes.
		/// </summary>
		string GetSelectionFormula();
		bool SetSelectionFormula( string psFormula);
		#endregion

		#region Printing
		/// <summary>
		/// Picks the printer by name before Print.
		/// </summary>
		bool SetPrinter( string psName);
		/// <summary>
		/// Returns a CR10PrintingProgress value as int, 1 not started to 6 halted.
		/// </summary>
		int GetPrintStatus();
		/// <summary>
		/// Page range is inclusive; copy count is a short because that is what COM callers pass.
		/// </summary>
		bool Print( short pnCopyNumber, int pnPageStart, int pnPageEnd);
		/// <summary>
		/// Pages printed so far, for following progress during a print job.
		/// </summary>
		int GetPrintedPages();
		#endregion

		#region Misc
		/**
Summary:
     Returns the CRPE version number.

Returns:
     Returns the version number.

Remarks:
     Use this function to retrieve the version of the CRPE library.
		*/
		int GetVersion();
		/**
 Summary:
     Returns report object properties for specified item.
Parameters:
  psProperty:
Item type from which properties are retrieved.

  psToken:
Returns properties only for the named item.

Returns:
     Returns a tokenized string containing the properties of the designated items.

Remarks:
     Use this function to retrieve a tokenized string containing the properties
for a specified item type in a report. You provide the item type and a specific
item name. The function tokenizes each property, and concatenates each one into
a string which is returned by the function.
		 */
		string GetProp( string psProperty, string psToken);
		/// <summary>
		/// Return the highest 1-based index for the given type
		/// </summary>
		/// <param name="psType">column, parameter, table </param>
		int Count( string psType);
		/// <summary>
		/// Same counting as Count, limited to the given subreport.
		/// </summary>
		int CountSubreport( int pnSubreport, string psType);
		/// <summary>
		/// Crystal abominable colon seperated Api.
		/// Mostly you'll want to use GetProp
		/// </summary>
		string GetLogData( string psItem);
		/// <summary>
		/// Set the Sort Order ( note this is before
		/// a subreport nor group order which override
		/// this.  
		/// </summary>
		/// <param name="pnSortFieldNum">-1 means print newly created fields at the end of the sort list, not default order</param>
		/// <param name="pbAscending">false for descending and true for ascending</param>
		bool SetOrder( string psName, int pnSortFieldNum, int pbAscending);

		/// <summary>
		/// Sets the value of a field that was created as a parameter from the Field Explorer.
		/// </summary>
		bool SetParameter(int pnParameter, string psValue);
		#endregion

		#region Query Control
		/// <summary>
		/// Gets the main report's SQL query text.
		/// </summary>
		string GetSql();

		/// <summary>
		/// Replaces the main report's query; changes made afterwards to selection or sort order may
		/// still shape the output.
		/// </summary>
		bool SetSql(string psQuery);

		/// <summary>
		/// Subreports are picked by name here, unlike the numbered subreport calls elsewhere.
		/// </summary>
		string GetSubreportSql( string psName);

		bool SetSubreportSql(string psName, string psQuery);

		/// <summary>
		/// Gives the table number for a name, for use with GetTableLocation and SetTableLocation,
		/// which count from 1.
		/// </summary>
		int GetTableIndex( string psTable);

		/// <summary>
		/// Get the main table for the given table Number ( 1-based index) .
		/// </summary>
		/// <param name="pnTable"></param>
		string GetTableLocation( int pnTable);
		/// <summary>
		/// Same location as GetTableLocation, for a table in a numbered subreport.
		/// </summary>
		string GetSubreportTableLocation( int pnSubreport, int pnTable);

		/// <summary>
		/// Set the main table for the given table Number ( 1-based index) .
		/// </summary>
		/// <param name="pnTable"></param>
		/// <param name="psLocation"></param>
		bool SetTableLocation( int pnTable, string psLocation);

		/// <summary>
		/// Points a subreport table at a new location; both indexes follow the main report's
		/// numbering rules.
		/// </summary>
		bool SetSubreportTableLocation(int pnSubreport, int pnTable, string psLocation);

		#endregion
	}
	#endregion
}
