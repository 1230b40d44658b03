/*
 * Extends IcBaseApiSQL. Unlike in IcDOC_SEG, fLeer and fBusqueda here take strings rather than
 * SalDecimals, and two extra members return strings, fGet_ListaVars taking a psInstancia argument.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcSYSARIA_SQL_ConCuentas 
	public interface IcSYSARIA_SQL_ConCuentas : IcBaseApiSQL
	{

		#region Methods : IcSYSARIA_SQL_ConCuentas


		Gupta.TD.Runtime.SalSystem.SalDecimal fReset();
		bool fLeer(string psCodigo);
		bool fBusqueda(string psFechaMod);
		Gupta.TD.Runtime.SalSystem.SalDecimal fBusquedaLeerSig();
		string fGet_ListaCampos();
		string fGet_ListaVars(string psInstancia);

		#endregion
	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
