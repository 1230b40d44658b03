/*
 * Declares IcReport. Most members return bool. p_Reset, GetVersion, the two File_ members that
 * return SalDecimal, both Join_ members and p_File_AddExt return SalDecimal, and LeerFormula,
 * LeerSql and File_LoadFromBd return string.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcReport 
	public interface IcReport : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcReport

		bool Ini( string psReport );
		/// <summary>
		/// bAscending is typed SalDecimal, so callers pass a number here, not a bool.
		/// </summary>
		bool CambiarOrden( string psName, Gupta.TD.Runtime.SalSystem.SalDecimal pnSortFieldN, Gupta.TD.Runtime.SalSystem.SalDecimal bAscending );
		bool CambiarFormula( string psNombre,string psFormula );
		bool CambiarSql( string sQuery );
		bool AsignaParametro(Gupta.TD.Runtime.SalSystem.SalDecimal nParametro,string sValor);
		bool p_AsignaParametros();
		string LeerFormula( string psNombre );
		string LeerSql();
		bool Fin();
		bool AddCondicion(string psCondicion);
		bool LogonServer(string psDbName,string psUser,string psPassword);
		Gupta.TD.Runtime.SalSystem.SalDecimal p_Reset();
		bool p_ChangeSQL();
		/// <summary>
		/// This is one of three members with a ref string, along with File_Export and
		/// p_File_AddExt. Here psSql can be assigned back to the caller alongside psSql_Inner_Join,
		/// psCondicionWhere and pbCambiarSqlReport.
		/// </summary>
		bool p_ChangeSQL_Ex( string psSql_Inner_Join,string psCondicionWhere,bool pbCambiarSqlReport,ref string psSql );
		bool ResetSQL();
		bool CambiarFormulaSeleccion(string psFormulaSeleccion);
		Gupta.TD.Runtime.SalSystem.SalDecimal GetVersion();
		/// <summary>
		/// File_Export and p_File_AddExt both pair a ref string with a SalDecimal pnFormato, so the
		/// caller's string variable may hold a different value after the call.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal File_Export(ref string psNombreFichero,Gupta.TD.Runtime.SalSystem.SalDecimal pnFormato);
		Gupta.TD.Runtime.SalSystem.SalDecimal File_SaveToBd( string psFile,Gupta.TD.Runtime.SalSystem.SalDecimal pnFormato );
		string File_LoadFromBd( Gupta.TD.Runtime.SalSystem.SalDecimal pnID_PDF );
		/// <summary>
		/// Join_Inner and Join_Left take the same three strings: psTablaPrincipal, psTablaJoin and
		/// psCondicion_On.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal Join_Inner( string psTablaPrincipal,string psTablaJoin,string psCondicion_On);
		Gupta.TD.Runtime.SalSystem.SalDecimal Join_Left( string psTablaPrincipal,string psTablaJoin,string psCondicion_On );
		Gupta.TD.Runtime.SalSystem.SalDecimal p_File_AddExt( ref string psFile,Gupta.TD.Runtime.SalSystem.SalDecimal pnFormato );
		bool CambiarSqlSubReport( string psSubReportName,string psQuery );
		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
