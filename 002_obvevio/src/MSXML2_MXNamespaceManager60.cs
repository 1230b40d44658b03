using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for the COM class {88D96A11-F192-11D4-A65F-0040963251E5}
	/// Implemented interfaces:
	/// IMSXML2_MXNamespaceManager60
	/// 
	/// Derived from:
	/// MSXML2_IVBMXNamespaceManager
	/// </summary>
	public class MSXML2_MXNamespaceManager60 : MSXML2_IVBMXNamespaceManager, IMSXML2_MXNamespaceManager60	{
		// a reference to a MSXML2_MXNamespaceManager60 interface
		private IMSXML2_MXNamespaceManager60 namespaceManager60Root;

		/// <summary>
		/// Creates a new instance of the MSXML2_MXNamespaceManager60 proxy class
		/// </summary>
		public MSXML2_MXNamespaceManager60()
		{
			// Binding the class GUID here is what lets Create and CreateEx instantiate the
			// matching COM class.
			namespaceManager60Root = this;
			ClassGUID = "{88D96A11-F192-11D4-A65F-0040963251E5}";
		}

        /// <summary>
		/// Creates a new instance of the MSXML2_MXNamespaceManager60 proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy.</param>
		public MSXML2_MXNamespaceManager60(IMSXML2_MXNamespaceManager60 alternateRoot):base(alternateRoot)
		{
			// The base constructor receives the same alternate root, so inherited namespace
			// manager calls go to one object.
			namespaceManager60Root = alternateRoot;
			ClassGUID = "{88D96A11-F192-11D4-A65F-0040963251E5}";
		}

		public virtual bool CreateEx(string host)
        {
            return CoClassCreateObjectEx(host);
        }

		public virtual bool Create()
        {
            return CoClassCreateObject();
        }

		public virtual bool GetInterface(ref SalComProxyClass disp, string iid)
        {
            // The caller's own reference receives the interface obtained.
            return CoClassGetInterface(ref disp, iid);
        }

		/// <summary>
		/// Release ends this proxy's hold on the COM object; calls made after it have no object to
		/// reach.
		/// </summary>
		public virtual bool Release()
        {
            return CoClassRelease();
        }    }
}
