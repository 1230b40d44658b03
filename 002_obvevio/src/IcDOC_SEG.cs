/*
 * Extends IcBaseApiSQL with four members. fLeer and fBusqueda take a SalDecimal and return bool,
 * and fReset and fBusquedaLeerSig take nothing and return SalDecimal.
 */
#pragma warning disable 108   // new keyword hiding
#pragma warning disable 114   // new keyword hiding
namespace obvevio
{
	#region Interface : IcDOC_SEG 
	public interface IcDOC_SEG : IcBaseApiSQL
	{

		#region Methods : IcDOC_SEG

		Gupta.TD.Runtime.SalSystem.SalDecimal fReset(); 
		bool fLeer(Gupta.TD.Runtime.SalSystem.SalDecimal pnID_ARCHIVO); 
		bool fBusqueda(Gupta.TD.Runtime.SalSystem.SalDecimal pIdPoliza); 
		Gupta.TD.Runtime.SalSystem.SalDecimal fBusquedaLeerSig(); 
		#endregion
	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
