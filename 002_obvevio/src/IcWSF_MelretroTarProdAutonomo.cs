/*
 * Declares five SalDecimal members. Cotizar takes App and a cWD_MelretroTarProdAutonomo by ref,
 * and Leer and _RellenarDat follow the same shape as in the other IcWSF_ interfaces.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSF_MelretroTarProdAutonomo 
	public interface IcWSF_MelretroTarProdAutonomo : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcWSF_MelretroTarProdAutonomo

		Gupta.TD.Runtime.SalSystem.SalDecimal Cotizar(ref cBaseApiWS App, ref cWD_MelretroTarProdAutonomo pcWD_MelretroTarProdAutonomo);
		Gupta.TD.Runtime.SalSystem.SalDecimal Leer(ref cBaseApiWS App, string psCodigoCuenta);
		Gupta.TD.Runtime.SalSystem.SalDecimal _RellenarDat();
		/// <summary>
		/// _EjemploFlexible and _EjemploPaquetizado take only the cWD_MelretroTarProdAutonomo by
		/// ref, without App.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal _EjemploFlexible(ref cWD_MelretroTarProdAutonomo pcWD_MelretroTarProdAutonomo);
		Gupta.TD.Runtime.SalSystem.SalDecimal _EjemploPaquetizado(ref cWD_MelretroTarProdAutonomo pcWD_MelretroTarProdAutonomo);


		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
