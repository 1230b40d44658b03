using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for calls through the COM interface
	/// IMSXML2_IVBSAXLocator
	/// </summary>
	public class MSXML2_IVBSAXLocator : SalComProxyClass, IMSXML2_IVBSAXLocator	{
		// a reference to a MSXML2_IVBSAXLocator interface
		private IMSXML2_IVBSAXLocator locatorRoot;


		/// <summary>
		/// Creates a new instance of the MSXML2_IVBSAXLocator proxy class
		/// </summary>
		public MSXML2_IVBSAXLocator()
		{
			// This proxy declares no members of its own; it only gives locator arguments a typed
			// wrapper.
			locatorRoot = this;
		}


        /// <summary>
		/// Creates a new instance of the MSXML2_IVBSAXLocator proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy.</param>
		public MSXML2_IVBSAXLocator(IMSXML2_IVBSAXLocator alternateRoot)
		{
			// The alternate root is kept so the locator can stand for a COM object owned by
			// another proxy.
			locatorRoot = alternateRoot;
		}
    }
}
