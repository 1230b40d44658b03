/*
 * Lets Gupta TD code call a namespace-manager COM interface by member name through
 * SalComProxyClass helpers. Each method pushes its inputs and calls Invoke. It then reads any
 * outputs back with Pop calls, calls FlushArgs, and returns Invoke's boolean. Outputs are read
 * from two kinds of position. The call's own result is read from position -1. A by-ref argument is
 * read from its push position: 0 for the first pushed argument, 1 for the second. Every method
 * pops before FlushArgs.
 */
using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for calls through the COM interface
	/// IMSXML2_IVBMXNamespaceManager
	/// </summary>
	public class MSXML2_IVBMXNamespaceManager : SalComProxyClass, IMSXML2_IVBMXNamespaceManager	{
		// a reference to a MSXML2_IVBMXNamespaceManager interface
		private IMSXML2_IVBMXNamespaceManager namespaceManagerRoot;


		/// <summary>
		/// Creates a new instance of the MSXML2_IVBMXNamespaceManager proxy class
		/// </summary>
		public MSXML2_IVBMXNamespaceManager()
		{
			namespaceManagerRoot = this;
		}


        /// <summary>
		/// Creates a new instance of the MSXML2_IVBMXNamespaceManager proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy.</param>
		public MSXML2_IVBMXNamespaceManager(IMSXML2_IVBMXNamespaceManager alternateRoot)
		{
			namespaceManagerRoot = alternateRoot;
		}

        /// <summary>
        /// The allowOverride setter and getter use the same member name and differ in the second
        /// Invoke argument: 4 here, 2 in the getter.
        /// </summary>
        public virtual bool PropSetallowOverride(bool rhs)
        {
            bool result = false;

			result = false;

            PushBoolean(rhs);
            result = Invoke("allowOverride", 4);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// Nothing is pushed. returnValue is filled by PopBoolean from position -1 after Invoke, so
        /// the value the caller passes in is ignored.
        /// </summary>
        public virtual bool PropGetallowOverride(ref bool returnValue)
        {
            bool result = false;

			result = false;

            result = Invoke("allowOverride", 2);
            PopBoolean(-1, out returnValue);

            FlushArgs();
            return result;
        }

        public virtual bool reset()
        {
            bool result = false;

			result = false;

            result = Invoke("reset", 1);

            FlushArgs();
            return result;
        }

        public virtual bool pushContext()
        {
            bool result = false;

			result = false;

            result = Invoke("pushContext", 1);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// contextNode is pushed by reference and popped from position 0, its push position, into
        /// the same proxy object the caller passed. fDeep is pushed by value and not read back.
        /// </summary>
        public virtual bool pushNodeContext(ref MSXML2_IXMLDOMNode contextNode, bool fDeep)
        {
            bool result = false;

			result = false;

            PushObjectByRef(contextNode);
            PushBoolean(fDeep);
            result = Invoke("pushNodeContext", 1);
            PopObject(0, contextNode);

            FlushArgs();
            return result;
        }

        public virtual bool popContext()
        {
            bool result = false;

			result = false;

            result = Invoke("popContext", 1);

            FlushArgs();
            return result;
        }

        public virtual bool declarePrefix(string prefix, string namespaceURI)
        {
            bool result = false;

			result = false;

            PushString(prefix);
            PushString(namespaceURI);
            result = Invoke("declarePrefix", 1);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// PopObject receives returnValue as it stands rather than reassigning the variable, so the
        /// result lands in the proxy object the caller supplied.
        /// </summary>
        public virtual bool getDeclaredPrefixes(ref MSXML2_IMXNamespacePrefixes returnValue)
        {
            bool result = false;

			result = false;

            result = Invoke("getDeclaredPrefixes", 1);
            PopObject(-1, returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// namespaceURI is the only pushed input. The prefixes come back through returnValue in the
        /// same way as in getDeclaredPrefixes.
        /// </summary>
        public virtual bool getPrefixes(string namespaceURI, ref MSXML2_IMXNamespacePrefixes returnValue)
        {
            bool result = false;

			result = false;

            PushString(namespaceURI);
            result = Invoke("getPrefixes", 1);
            PopObject(-1, returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// The result is popped as a variant into the caller's SalVariant object, not into a new
        /// one.
        /// </summary>
        public virtual bool getURI(string prefix, ref SalVariant returnValue)
        {
            bool result = false;

			result = false;

            PushString(prefix);
            result = Invoke("getURI", 1);
            PopVariant(-1, returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// There are two outputs: the variant result from position -1, and the node from position 1
        /// because strPrefix holds position 0. Changing the push order would also require changing
        /// that index.
        /// </summary>
        public virtual bool getURIFromNode(string strPrefix, ref MSXML2_IXMLDOMNode contextNode, ref SalVariant returnValue)
        {
            bool result = false;

			result = false;

            PushString(strPrefix);
            PushObjectByRef(contextNode);
            result = Invoke("getURIFromNode", 1);
            PopVariant(-1, returnValue);
            PopObject(1, contextNode);

            FlushArgs();
            return result;
        }
    }
}
