  using System;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
	/// <summary>
	/// Base class for the data classes; each instance creates its own cWSI__Meta when constructed.
	/// </summary>
	public class cWD_Master : SalFunctionalClass, IcWD_Master, IVarLookupFunClass
	{
		// Universal Reference to optionally use - this = standard, UR = alt root
		private IcWD_Master UR;

		//  Attribute Declarations
		public cWSI__Meta __Meta = new cWSI__Meta();

		// Constructor for public class
		public cWD_Master(): base()
		{
			// Setup Universal Reference to optionally use - this = standard, UR = alt root
			UR = this;
		}

		// Constructor for derived class to override UR (Universal Reference)
		public cWD_Master(IcWD_Master alternateRoot): base()
		{
			// Setup Universal Reference to optionally use - this = standard, UR = alt root
			UR = alternateRoot;
		}
	}
}
