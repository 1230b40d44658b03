// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// functional classes, frames and variable lookup. A frame (SalFunctionContext) holds a function's
// parameters and locals as public fields and knows the object it was made for (its parent); a
// SalContext hands a frame to the SQL layer and the formula evaluator, which look names up in the
// frame first, then in the parent object's public fields.
using System;

namespace Gupta.TD.Runtime.SalSystem
{
	// Something whose public fields can be looked up by name.
	public interface IVariableLookup
	{
	}

	public interface IVarLookupFunClass : IVariableLookup
	{
	}

	// Base of the application's functional classes (and of its web data classes): no public state.
	[Serializable]
	public class SalFunctionalClass : IVariableLookup
	{
		public SalFunctionalClass()
		{
		}
	}

	public class SalFunctionContext : IVariableLookup
	{
		internal readonly IVariableLookup Parent;

		public SalFunctionContext(IVariableLookup parent)
		{
			Parent = parent;
		}
	}

	public class SalContext
	{
		internal readonly IVariableLookup Frame;

		public SalContext(IVariableLookup frame)
		{
			Frame = frame;
		}
	}

	// Marks a field that holds the object a class delegates members to.
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class SalDelegationLinkAttribute : Attribute
	{
	}

	// Base of the ASMX service classes.
	public class SalWebService : System.Web.Services.WebService, IVariableLookup
	{
	}
}
