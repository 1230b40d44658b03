using System;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
	/// <summary>
	/// Describes one field by its code, description, level and type; every value starts as an empty
	/// string, not null.
	/// </summary>
	public class cWSI__MetaDetails : SalFunctionalClass, IcWSI__MetaDetails, IVarLookupFunClass
	{
		// Universal Reference to optionally use - this = standard, UR = alt root
		private IcWSI__MetaDetails UR;

		//  Attribute Declarations
		public string code = string.Empty;
		/// <summary>
		/// All four strings are public and unchecked, so any text, including empty, can be stored.
		/// </summary>
		public string description = string.Empty;
		public string level = string.Empty;
		public string type = string.Empty;

		// Constructor for public class
		public cWSI__MetaDetails(): base()
		{
			// Setup Universal Reference to optionally use - this = standard, UR = alt root
			UR = this;
		}

		// Constructor for derived class to override UR (Universal Reference)
		public cWSI__MetaDetails(IcWSI__MetaDetails alternateRoot): base()
		{
			// Setup Universal Reference to optionally use - this = standard, UR = alt root
			UR = alternateRoot;
		}
	}
}
