/*
 * Gives read access to a SAX attribute list through COM calls made by member name via
 * SalComProxyClass helpers. Each method pushes its lookup key: an index, a qualified name, or a
 * URI and local-name pair. It then calls Invoke, pops the single result from position -1 into the
 * caller's ref variable, and calls FlushArgs. The length getter passes 2 to Invoke and all other
 * methods pass 1. The getIndexFrom methods return a SalDecimal, the same type the index-based
 * getters take as nIndex, so their result can be passed straight on.
 */
using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for calls through the COM interface
	/// IMSXML2_IVBSAXAttributes
	/// </summary>
	public class MSXML2_IVBSAXAttributes : SalComProxyClass, IMSXML2_IVBSAXAttributes	{
		// a reference to a MSXML2_IVBSAXAttributes interface
		private IMSXML2_IVBSAXAttributes saxAttributesRoot;


		/// <summary>
		/// Creates a new instance of the MSXML2_IVBSAXAttributes proxy class
		/// </summary>
		public MSXML2_IVBSAXAttributes()
		{
			// Without an alternate root, the proxy is its own root.
			saxAttributesRoot = this;
		}


        /// <summary>
		/// Creates a new instance of the MSXML2_IVBSAXAttributes proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy.</param>
		public MSXML2_IVBSAXAttributes(IMSXML2_IVBSAXAttributes alternateRoot)
		{
			// MSXML2_SAXAttributes60 builds its ji delegate through the two constructors, passing
			// either itself or its own supplied root.
			saxAttributesRoot = alternateRoot;
		}

        /// <summary>
        /// Unlike the other methods, nothing is pushed here. The count is the only output.
        /// </summary>
        public virtual bool PropGetlength(ref SalDecimal returnValue)
        {
            bool result = false;

			result = false;

            result = Invoke("length", 2);
            // PopNumber writes through out, so whatever the caller put in returnValue is
            // overwritten.
            PopNumber(-1, out returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// Index-based pattern: nIndex is pushed and the string result is popped from position -1.
        /// getLocalName, getQName, getType and getValue repeat it with only the member name
        /// changed.
        /// </summary>
        public virtual bool getURI(SalDecimal nIndex, ref string returnValue)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            result = Invoke("getURI", 1);
            PopString(-1, out returnValue);

            FlushArgs();
            return result;
        }

        public virtual bool getLocalName(SalDecimal nIndex, ref string returnValue)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            result = Invoke("getLocalName", 1);
            PopString(-1, out returnValue);

            FlushArgs();
            return result;
        }

        public virtual bool getQName(SalDecimal nIndex, ref string returnValue)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            result = Invoke("getQName", 1);
            PopString(-1, out returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// Name-based lookup. The URI is pushed before the local name, and getTypeFromName and
        /// getValueFromName keep the same order. The numeric result comes back through returnValue.
        /// </summary>
        public virtual bool getIndexFromName(string strURI, string strLocalName, ref SalDecimal returnValue)
        {
            bool result = false;

			result = false;

            PushString(strURI);
            PushString(strLocalName);
            result = Invoke("getIndexFromName", 1);
            PopNumber(-1, out returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// The qualified-name variant pushes one string instead of the URI and local-name pair.
        /// </summary>
        public virtual bool getIndexFromQName(string strQName, ref SalDecimal returnValue)
        {
            bool result = false;

			result = false;

            PushString(strQName);
            result = Invoke("getIndexFromQName", 1);
            PopNumber(-1, out returnValue);

            FlushArgs();
            return result;
        }

        public virtual bool getType(SalDecimal nIndex, ref string returnValue)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            result = Invoke("getType", 1);
            PopString(-1, out returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// Same push order as getIndexFromName, but the result is read as a string.
        /// </summary>
        public virtual bool getTypeFromName(string strURI, string strLocalName, ref string returnValue)
        {
            bool result = false;

			result = false;

            PushString(strURI);
            PushString(strLocalName);
            result = Invoke("getTypeFromName", 1);
            PopString(-1, out returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// As with getIndexFromQName, a single qualified name replaces the URI and local-name pair.
        /// </summary>
        public virtual bool getTypeFromQName(string strQName, ref string returnValue)
        {
            bool result = false;

			result = false;

            PushString(strQName);
            result = Invoke("getTypeFromQName", 1);
            PopString(-1, out returnValue);

            FlushArgs();
            return result;
        }

        public virtual bool getValue(SalDecimal nIndex, ref string returnValue)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            result = Invoke("getValue", 1);
            PopString(-1, out returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// Mirrors getTypeFromName and differs only in the member invoked.
        /// </summary>
        public virtual bool getValueFromName(string strURI, string strLocalName, ref string returnValue)
        {
            bool result = false;

			result = false;

            PushString(strURI);
            PushString(strLocalName);
            result = Invoke("getValueFromName", 1);
            PopString(-1, out returnValue);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// Mirrors getTypeFromQName and differs only in the member invoked.
        /// </summary>
        public virtual bool getValueFromQName(string strQName, ref string returnValue)
        {
            bool result = false;

			result = false;

            PushString(strQName);
            result = Invoke("getValueFromQName", 1);
            PopString(-1, out returnValue);

            FlushArgs();
            return result;
        }
    }
}
