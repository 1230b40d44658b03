/*
 * Declares Evaluate, which takes an expression string, EvaluateContext, which adds a context
 * string before it, Exec, which takes nothing, and Get_Error, which turns a SalDecimal number into
 * a string.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcCompileAndEvaluate 
	public interface IcCompileAndEvaluate : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcCompileAndEvaluate

		Gupta.TD.Runtime.SalSystem.SalDecimal Evaluate(string psExpresion); 
		Gupta.TD.Runtime.SalSystem.SalDecimal EvaluateContext(string psContext, string psExpresion); 
		Gupta.TD.Runtime.SalSystem.SalDecimal Exec(); 
		string  Get_Error(Gupta.TD.Runtime.SalSystem.SalDecimal pnErrorNum); 
		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
