/*
 * Declares Paginacion, a parameterless SalDecimal member that IcWSF_DocSeg, IcWSI_Users and the
 * IcWSI_Authsession interfaces inherit by extending this one.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSI_Master 
	public interface IcWSI_Master : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcWSI_Master

		Gupta.TD.Runtime.SalSystem.SalDecimal Paginacion();

		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
