/*
 * Contratacion takes both App and a cWD_MelretroRiesgoAutonomo by ref, so either caller variable
 * may be reassigned. Leer takes App by ref and a string, and _RellenarDat takes nothing. All three
 * return SalDecimal.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSF_MelretroRiesgoAutonomo 
	public interface IcWSF_MelretroRiesgoAutonomo : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcWSF_MelretroRiesgoAutonomo



		Gupta.TD.Runtime.SalSystem.SalDecimal Contratacion(ref cBaseApiWS App, ref cWD_MelretroRiesgoAutonomo pcWD_MelretroRiesgoAutonomo);
		Gupta.TD.Runtime.SalSystem.SalDecimal Leer(ref cBaseApiWS App, string psCodigoCuenta);
		Gupta.TD.Runtime.SalSystem.SalDecimal _RellenarDat();

		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
