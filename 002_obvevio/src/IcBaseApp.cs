#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcBaseApp 
	public interface IcBaseApp : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcBaseApp

		Gupta.TD.Runtime.SalSystem.SalDecimal Destruye();
		/// <summary>
		/// Takes sSeccion, sCampo and sDefecto and returns a string. EscribeArchivoIni takes the
		/// same first two parameters plus sValor and returns SalDecimal.
		/// </summary>
		string LeeArchivoIni( string sSeccion, string sCampo, string sDefecto );
		Gupta.TD.Runtime.SalSystem.SalDecimal EscribeArchivoIni( string sSeccion, string sCampo, string sValor );
		Gupta.TD.Runtime.SalSystem.SalDecimal RellenaMatricesAcceso();
		bool EnableOptionMant( string strForm, Gupta.TD.Runtime.SalSystem.SalDecimal nOpcion );
		/// <summary>
		/// ConectaAux and DesconectaAux share one parameter shape: a single SalDecimal nNum.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal ConectaAux(Gupta.TD.Runtime.SalSystem.SalDecimal nNum);
		Gupta.TD.Runtime.SalSystem.SalDecimal DesconectaAux(Gupta.TD.Runtime.SalSystem.SalDecimal nNum);
		/// <summary>
		/// The handle is passed by ref here, as it is in ConectaHandleConta and DesconectaHandle,
		/// so an implementer can assign to the caller's SqlHandle variable.
		/// </summary>
		bool ConectaHandle( ref Gupta.TD.Runtime.Database.SqlHandle hSqlTmp );
		bool ConectaHandleConta( ref Gupta.TD.Runtime.Database.SqlHandle hSqlTmp );
		/// <summary>
		/// Only DesconectaHandleAll takes an argument, the bool pbCommit. SqlDisconnectAll and
		/// SqlCommitAll take none.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal DesconectaHandleAll( bool pbCommit );
		Gupta.TD.Runtime.SalSystem.SalDecimal DesconectaHandle( ref Gupta.TD.Runtime.Database.SqlHandle hSqlTmp );
		Gupta.TD.Runtime.SalSystem.SalDecimal SqlDisconnectAll();
		Gupta.TD.Runtime.SalSystem.SalDecimal SqlCommitAll();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_Iniciar();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_Finalizar();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_ContaIniciar();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_ContaFinalizar();
		Gupta.TD.Runtime.SalSystem.SalDecimal Transaccion_Iniciar();
		Gupta.TD.Runtime.SalSystem.SalDecimal Transaccion_Finalizar();
		Gupta.TD.Runtime.SalSystem.SalDecimal Transaccion_Cancelar();
		Gupta.TD.Runtime.SalSystem.SalDecimal GetTablasSistema();
		bool ConectaPrincipal();
		/// <summary>
		/// The getter takes psBaseDatos and returns a string. The matching setter takes psUser and
		/// psPassword and returns SalDecimal.
		/// </summary>
		string xPasswordBdGet_Obsoleta( string psBaseDatos );
		Gupta.TD.Runtime.SalSystem.SalDecimal xPasswordBdSet_Obsoleta( string psUser, string psPassword );
		Gupta.TD.Runtime.SalSystem.SalDecimal xArchivoIniToReg( string psArchivoIni );
		Gupta.TD.Runtime.SalSystem.SalDecimal FuerzaBd( string psBaseDatos );
		Gupta.TD.Runtime.SalSystem.SalDecimal Version_Set( string psVersion_ProductName, string psVersion_FileDescription, string psVersion_ProductVersion );
		Gupta.TD.Runtime.SalSystem.SalDecimal x_depuracursores();
		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
