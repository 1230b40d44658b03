/*
 * Has the same shape as IcWSF_Cliente. Busqueda takes App by ref and psCodigoEmp, Leer adds
 * psCodigoCuenta, and _RellenarDat takes nothing. All return SalDecimal.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSF_Proveedor 
	public interface IcWSF_Proveedor : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcWSF_Proveedor

		Gupta.TD.Runtime.SalSystem.SalDecimal Busqueda(ref cBaseApiWS App, string psCodigoEmp);
		Gupta.TD.Runtime.SalSystem.SalDecimal Leer(ref cBaseApiWS App, string psCodigoEmp , string psCodigoCuenta);
		Gupta.TD.Runtime.SalSystem.SalDecimal _RellenarDat();

		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
