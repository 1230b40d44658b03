/*
 * Busqueda takes App by ref with psFechaMod, Leer takes App by ref with only psCodigoCuenta, and
 * _RellenarDat takes nothing. Each returns SalDecimal.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSF_ConCuenta 
	public interface IcWSF_ConCuenta : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcWSF_ConCuenta

		Gupta.TD.Runtime.SalSystem.SalDecimal Busqueda(ref cBaseApiWS App, string psFechaMod);
		Gupta.TD.Runtime.SalSystem.SalDecimal Leer(ref cBaseApiWS App, string psCodigoCuenta);
		Gupta.TD.Runtime.SalSystem.SalDecimal _RellenarDat();

		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
