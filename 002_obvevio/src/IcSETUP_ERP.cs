/*
 * Declares a single member, Ini, which receives a cBaseApiWS by ref, so an implementer can replace
 * the caller's App reference.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcSETUP_ERP 
	public interface IcSETUP_ERP : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{
		#region Methods : IcSETUP_ERP

		Gupta.TD.Runtime.SalSystem.SalDecimal Ini(ref cBaseApiWS App);
		#endregion
	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
