/*
 * Lets Gupta TD code call an attribute-list COM interface: each method forwards one call to the
 * underlying COM object by member name, through helpers inherited from SalComProxyClass. Every
 * method works in the same order. It pushes its arguments in the interface's parameter order,
 * calls Invoke with the member name, calls FlushArgs, and returns the boolean Invoke gave. No
 * method here pops anything back, so the caller gets only that boolean and no values.
 */
using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for calls through the COM interface
	/// IMSXML2_IMXAttributes
	/// </summary>
	public class MSXML2_IMXAttributes : SalComProxyClass, IMSXML2_IMXAttributes	{
		// a reference to a MSXML2_IMXAttributes interface
		private IMSXML2_IMXAttributes mxAttributesRoot;

		/// <summary>
		/// Creates a new instance of the MSXML2_IMXAttributes proxy class
		/// </summary>
		public MSXML2_IMXAttributes()
		{
			// Without an alternate root, the proxy object itself is stored as the root.
			mxAttributesRoot = this;
		}

        /// <summary>
		/// Creates a new instance of the MSXML2_IMXAttributes proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy.</param>
		public MSXML2_IMXAttributes(IMSXML2_IMXAttributes alternateRoot)
		{
			// Derived proxies reach this constructor through base(alternateRoot).
			// MSXML2_SAXAttributes60 does so and passes its own supplied root.
			mxAttributesRoot = alternateRoot;
		}

        /// <summary>
        /// Invoke receives only the member name and the pushed values, so the five strings must be
        /// pushed in exactly this order: URI, local name, qualified name, type, value.
        /// </summary>
        public virtual bool addAttribute(string strURI, string strLocalName, string strQName, string strType, string strValue)
        {
            bool result = false;

			result = false;

            PushString(strURI);
            PushString(strLocalName);
            PushString(strQName);
            PushString(strType);
            PushString(strValue);
            result = Invoke("addAttribute", 1);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// varAtts is taken by ref but only pushed and never popped, so this method never reassigns
        /// or refills the caller's variant.
        /// </summary>
        public virtual bool addAttributeFromIndex(ref SalVariant varAtts, SalDecimal nIndex)
        {
            bool result = false;

			result = false;

            PushVariant(varAtts);
            // nIndex is passed on unchanged. Whether it starts at zero, and what an out-of-range
            // index does, is decided by the COM object, not here.
            PushNumber(nIndex, 3);
            result = Invoke("addAttributeFromIndex", 1);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// With no arguments, only Invoke and FlushArgs run.
        /// </summary>
        public virtual bool clear()
        {
            bool result = false;

			result = false;

            result = Invoke("clear", 1);

            FlushArgs();
            return result;
        }

        public virtual bool removeAttribute(SalDecimal nIndex)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            result = Invoke("removeAttribute", 1);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// The index goes first, followed by the same five strings in the same order as
        /// addAttribute.
        /// </summary>
        public virtual bool setAttribute(SalDecimal nIndex, string strURI, string strLocalName, string strQName, string strType, string strValue)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            PushString(strURI);
            PushString(strLocalName);
            PushString(strQName);
            PushString(strType);
            PushString(strValue);
            result = Invoke("setAttribute", 1);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// As in addAttributeFromIndex, varAtts is pushed once and not popped back.
        /// </summary>
        public virtual bool setAttributes(ref SalVariant varAtts)
        {
            bool result = false;

			result = false;

            PushVariant(varAtts);
            result = Invoke("setAttributes", 1);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// setLocalName, setQName, setType, setURI and setValue share one shape. Each pushes the
        /// index first and then the single new string, and only the member name differs.
        /// </summary>
        public virtual bool setLocalName(SalDecimal nIndex, string strLocalName)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            PushString(strLocalName);
            result = Invoke("setLocalName", 1);

            FlushArgs();
            return result;
        }

        public virtual bool setQName(SalDecimal nIndex, string strQName)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            PushString(strQName);
            result = Invoke("setQName", 1);

            FlushArgs();
            return result;
        }

        public virtual bool setType(SalDecimal nIndex, string strType)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            PushString(strType);
            result = Invoke("setType", 1);

            FlushArgs();
            return result;
        }

        public virtual bool setURI(SalDecimal nIndex, string strURI)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            PushString(strURI);
            result = Invoke("setURI", 1);

            FlushArgs();
            return result;
        }

        public virtual bool setValue(SalDecimal nIndex, string strValue)
        {
            bool result = false;

			result = false;

            PushNumber(nIndex, 3);
            PushString(strValue);
            result = Invoke("setValue", 1);

            FlushArgs();
            return result;
        }
    }
}
