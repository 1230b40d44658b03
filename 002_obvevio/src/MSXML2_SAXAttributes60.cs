using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for the COM class {88D96A0E-F192-11D4-A65F-0040963251E5}
	/// Implemented interfaces:
	/// IMSXML2_SAXAttributes60
	/// 
	/// Derived from:
	/// MSXML2_IMXAttributes
	/// 
	/// Fields:
	/// MSXML2_IVBSAXAttributes ji
	/// 
	/// Calls of the interface MSXML2_IVBSAXAttributes are delegated to this field.
	/// </summary>
	public class MSXML2_SAXAttributes60 : MSXML2_IMXAttributes, IMSXML2_SAXAttributes60	{
		/// <summary>
		/// Every attribute read is forwarded through ji, the delegation link tagged for this
		/// purpose.
		/// </summary>
		[SalDelegationLink()]
		public MSXML2_IVBSAXAttributes ji;

		// a reference to a MSXML2_SAXAttributes60 interface
		private IMSXML2_SAXAttributes60 saxAttributes60Root;

		/// <summary>
		/// Creates a new instance of the MSXML2_SAXAttributes60 proxy class
		/// </summary>
		public MSXML2_SAXAttributes60()
		{
			saxAttributes60Root = this;
			// The delegate wraps this proxy, so reads through ji and edits through the inherited
			// methods act on one COM object.
			ji = new MSXML2_IVBSAXAttributes(this);
			ClassGUID = "{88D96A0E-F192-11D4-A65F-0040963251E5}";
		}

        /// <summary>
		/// Creates a new instance of the MSXML2_SAXAttributes60 proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy and its delegate.</param>
		public MSXML2_SAXAttributes60(IMSXML2_SAXAttributes60 alternateRoot):base(alternateRoot)
		{
			saxAttributes60Root = alternateRoot;
			// The base class and the delegate both use the alternate root, keeping reads and edits
			// on the same object.
			ji = new MSXML2_IVBSAXAttributes(alternateRoot);
			ClassGUID = "{88D96A0E-F192-11D4-A65F-0040963251E5}";
		}

		public virtual bool CreateEx(string host)
        {
            return CoClassCreateObjectEx(host);
        }

		public virtual bool Create()
        {
            return CoClassCreateObject();
        }

		/// <summary>
		/// The caller's reference receives the interface obtained.
		/// </summary>
		public virtual bool GetInterface(ref SalComProxyClass disp, string iid)
        {
            return CoClassGetInterface(ref disp, iid);
        }

		public virtual bool Release()
        {
            return CoClassRelease();
        }

        /// <summary>
        /// Attribute reads all forward to ji; index-based reads should use indexes below the value
        /// reported by length.
        /// </summary>
        public virtual bool PropGetlength(ref SalDecimal returnValue)
        {
            return this.ji.PropGetlength(ref returnValue);
        }

        public virtual bool getURI(SalDecimal nIndex, ref string returnValue)
        {
            return this.ji.getURI(nIndex, ref returnValue);
        }

        public virtual bool getLocalName(SalDecimal nIndex, ref string returnValue)
        {
            return this.ji.getLocalName(nIndex, ref returnValue);
        }

        public virtual bool getQName(SalDecimal nIndex, ref string returnValue)
        {
            return this.ji.getQName(nIndex, ref returnValue);
        }

        public virtual bool getIndexFromName(string strURI, string strLocalName, ref SalDecimal returnValue)
        {
            return this.ji.getIndexFromName(strURI, strLocalName, ref returnValue);
        }

        public virtual bool getIndexFromQName(string strQName, ref SalDecimal returnValue)
        {
            return this.ji.getIndexFromQName(strQName, ref returnValue);
        }

        public virtual bool getType(SalDecimal nIndex, ref string returnValue)
        {
            return this.ji.getType(nIndex, ref returnValue);
        }

        public virtual bool getTypeFromName(string strURI, string strLocalName, ref string returnValue)
        {
            return this.ji.getTypeFromName(strURI, strLocalName, ref returnValue);
        }

        public virtual bool getTypeFromQName(string strQName, ref string returnValue)
        {
            return this.ji.getTypeFromQName(strQName, ref returnValue);
        }

        public virtual bool getValue(SalDecimal nIndex, ref string returnValue)
        {
            return this.ji.getValue(nIndex, ref returnValue);
        }

        public virtual bool getValueFromName(string strURI, string strLocalName, ref string returnValue)
        {
            return this.ji.getValueFromName(strURI, strLocalName, ref returnValue);
        }

        public virtual bool getValueFromQName(string strQName, ref string returnValue)
        {
            return this.ji.getValueFromQName(strQName, ref returnValue);
        }    }
}
