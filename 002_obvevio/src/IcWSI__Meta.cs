/*
 * Does not extend IcWSI_Master. It declares AddDetails, which takes two strings and a SalDecimal
 * level, and a parameterless Result that returns bool.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSI__Meta 
	public interface IcWSI__Meta : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcWSI__Meta

		Gupta.TD.Runtime.SalSystem.SalDecimal AddDetails(string code, string description, Gupta.TD.Runtime.SalSystem.SalDecimal level);
		bool Result();


		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
