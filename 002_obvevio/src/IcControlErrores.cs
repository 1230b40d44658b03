#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcControlErrores 
	/// <summary>
	/// Contract for error control. Every member returns SalDecimal and takes no arguments.
	/// </summary>
	public interface IcControlErrores : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcControlErrores

		Gupta.TD.Runtime.SalSystem.SalDecimal Get_ErrorInfo();
		Gupta.TD.Runtime.SalSystem.SalDecimal p_Get_InfoExtended();
		Gupta.TD.Runtime.SalSystem.SalDecimal Rollback();
		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
