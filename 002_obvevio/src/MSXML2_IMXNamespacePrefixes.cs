using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for calls through the COM interface
	/// IMSXML2_IMXNamespacePrefixes
	/// </summary>
	public class MSXML2_IMXNamespacePrefixes : SalComProxyClass, IMSXML2_IMXNamespacePrefixes	{
		// a reference to a MSXML2_IMXNamespacePrefixes interface
		private IMSXML2_IMXNamespacePrefixes namespacePrefixesRoot;

		/// <summary>
		/// Creates a new instance of the MSXML2_IMXNamespacePrefixes proxy class
		/// </summary>
		public MSXML2_IMXNamespacePrefixes()
		{
			// This proxy declares no members of its own; it gives returned prefix collections a
			// typed holder.
			namespacePrefixesRoot = this;
		}

        /// <summary>
		/// Creates a new instance of the MSXML2_IMXNamespacePrefixes proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy.</param>
		public MSXML2_IMXNamespacePrefixes(IMSXML2_IMXNamespacePrefixes alternateRoot)
		{
			// Keeps the supplied interface as root, so the wrapper can stand for an object
			// obtained elsewhere.
			namespacePrefixesRoot = alternateRoot;
		}    }
}
