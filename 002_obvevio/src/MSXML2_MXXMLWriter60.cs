/*
 * Lets Gupta TD code use a COM writer class. Its writer members come from MSXML2_IMXWriter, and it
 * also takes the SAX content, declaration, DTD, error and lexical handler calls. Those handler
 * calls are not made here. Each one forwards to one of the public delegate fields jc, jd, je, jf
 * or jg. Every delegate is a handler proxy built over this object, or over the supplied root,
 * rather than over a separate object. Create, CreateEx, GetInterface and Release pass straight
 * through to the inherited CoClass helpers.
 */
using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for the COM class {88D96A0F-F192-11D4-A65F-0040963251E5}
	/// Implemented interfaces:
	/// IMSXML2_MXXMLWriter60
	/// 
	/// Derived from:
	/// MSXML2_IMXWriter
	/// 
	/// Fields:
	/// MSXML2_IVBSAXContentHandler jc
	/// MSXML2_IVBSAXDeclHandler jd
	/// MSXML2_IVBSAXDTDHandler je
	/// MSXML2_IVBSAXErrorHandler jf
	/// MSXML2_IVBSAXLexicalHandler jg
	/// 
	/// Calls of the SAX handler interfaces are delegated to these fields.
	/// </summary>
	public class MSXML2_MXXMLWriter60 : MSXML2_IMXWriter, IMSXML2_MXXMLWriter60	{
		/// <summary>
		/// jc receives the content-handler calls: the document locator, document and element
		/// boundaries, prefix mappings, characters, whitespace, processing instructions and skipped
		/// entities.
		/// </summary>
		[SalDelegationLink()]
		public MSXML2_IVBSAXContentHandler jc;

		/// <summary>
		/// jd receives element, attribute and entity declarations.
		/// </summary>
		[SalDelegationLink()]
		public MSXML2_IVBSAXDeclHandler jd;

		/// <summary>
		/// je receives notationDecl and unparsedEntityDecl.
		/// </summary>
		[SalDelegationLink()]
		public MSXML2_IVBSAXDTDHandler je;

		/// <summary>
		/// jf receives error, fatalError and ignorableWarning.
		/// </summary>
		[SalDelegationLink()]
		public MSXML2_IVBSAXErrorHandler jf;

		/// <summary>
		/// jg receives DTD, entity, CDATA and comment events.
		/// </summary>
		[SalDelegationLink()]
		public MSXML2_IVBSAXLexicalHandler jg;

		// a reference to a MSXML2_MXXMLWriter60 interface
		private IMSXML2_MXXMLWriter60 xmlWriter60Root;

		/// <summary>
		/// Creates a new instance of the MSXML2_MXXMLWriter60 proxy class
		/// </summary>
		public MSXML2_MXXMLWriter60()
		{
			// Without an alternate root, the writer is its own root.
			xmlWriter60Root = this;
			// Every delegate is given this writer as its root. The delegates must exist before any
			// handler method runs, because each forwarding line dereferences its field. Since the
			// fields are public, reassigning one changes where its calls go.
			jc = new MSXML2_IVBSAXContentHandler(this);
			jd = new MSXML2_IVBSAXDeclHandler(this);
			je = new MSXML2_IVBSAXDTDHandler(this);
			jf = new MSXML2_IVBSAXErrorHandler(this);
			jg = new MSXML2_IVBSAXLexicalHandler(this);
			// Both constructors set the same class identifier after building the delegates.
			ClassGUID = "{88D96A0F-F192-11D4-A65F-0040963251E5}";
		}

        /// <summary>
		/// Creates a new instance of the MSXML2_MXXMLWriter60 proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy and its delegates.</param>
		public MSXML2_MXXMLWriter60(IMSXML2_MXXMLWriter60 alternateRoot):base(alternateRoot)
		{
			// With a supplied root, the base proxy and all five delegates are built over that root
			// instead of this object.
			xmlWriter60Root = alternateRoot;
			jc = new MSXML2_IVBSAXContentHandler(alternateRoot);
			jd = new MSXML2_IVBSAXDeclHandler(alternateRoot);
			je = new MSXML2_IVBSAXDTDHandler(alternateRoot);
			jf = new MSXML2_IVBSAXErrorHandler(alternateRoot);
			jg = new MSXML2_IVBSAXLexicalHandler(alternateRoot);
			ClassGUID = "{88D96A0F-F192-11D4-A65F-0040963251E5}";
		}

		/// <summary>
		/// Returns the inherited helper's result unchanged and passes the host name through.
		/// </summary>
		public virtual bool CreateEx(string host)
        {
            return CoClassCreateObjectEx(host);
        }

		public virtual bool Create()
        {
            return CoClassCreateObject();
        }

		/// <summary>
		/// The obtained interface is written through the caller's disp reference.
		/// </summary>
		public virtual bool GetInterface(ref SalComProxyClass disp, string iid)
        {
            return CoClassGetInterface(ref disp, iid);
        }

		/// <summary>
		/// Returns the inherited release helper's result as is.
		/// </summary>
		public virtual bool Release()
        {
            return CoClassRelease();
        }

        /// <summary>
        /// From here on, each SAX method is a one-line forward. Ref parameters are passed on as
        /// ref, so values the delegate writes back reach the original caller.
        /// </summary>
        public virtual bool PropSetdocumentLocatorByRef(ref MSXML2_IVBSAXLocator rhs)
        {
            return this.jc.PropSetdocumentLocatorByRef(ref rhs);
        }

        public virtual bool startDocument()
        {
            return this.jc.startDocument();
        }

        public virtual bool endDocument()
        {
            return this.jc.endDocument();
        }

        public virtual bool startPrefixMapping(ref string strPrefix, ref string strURI)
        {
            return this.jc.startPrefixMapping(ref strPrefix, ref strURI);
        }

        public virtual bool endPrefixMapping(ref string strPrefix)
        {
            return this.jc.endPrefixMapping(ref strPrefix);
        }

        /// <summary>
        /// oAttributes is passed by ref along with the three names, so any replacement the content
        /// handler makes reaches the caller.
        /// </summary>
        public virtual bool startElement(ref string strNamespaceURI, ref string strLocalName, ref string strQName, ref MSXML2_IVBSAXAttributes oAttributes)
        {
            return this.jc.startElement(ref strNamespaceURI, ref strLocalName, ref strQName, ref oAttributes);
        }

        public virtual bool endElement(ref string strNamespaceURI, ref string strLocalName, ref string strQName)
        {
            return this.jc.endElement(ref strNamespaceURI, ref strLocalName, ref strQName);
        }

        public virtual bool characters(ref string strChars)
        {
            return this.jc.characters(ref strChars);
        }

        public virtual bool ignorableWhitespace(ref string strChars)
        {
            return this.jc.ignorableWhitespace(ref strChars);
        }

        public virtual bool processingInstruction(ref string strTarget, ref string strData)
        {
            return this.jc.processingInstruction(ref strTarget, ref strData);
        }

        public virtual bool skippedEntity(ref string strName)
        {
            return this.jc.skippedEntity(ref strName);
        }

        /// <summary>
        /// Declaration events go to jd. Their ref strings make the same round trip as in the jc
        /// forwards.
        /// </summary>
        public virtual bool elementDecl(ref string strName, ref string strModel)
        {
            return jd.elementDecl(ref strName, ref strModel);
        }

        public virtual bool attributeDecl(ref string strElementName, ref string strAttributeName, ref string strType, ref string strValueDefault, ref string strValue)
        {
            return jd.attributeDecl(ref strElementName, ref strAttributeName, ref strType, ref strValueDefault, ref strValue);
        }

        public virtual bool internalEntityDecl(ref string strName, ref string strValue)
        {
            return jd.internalEntityDecl(ref strName, ref strValue);
        }

        public virtual bool externalEntityDecl(ref string strName, ref string strPublicId, ref string strSystemId)
        {
            return jd.externalEntityDecl(ref strName, ref strPublicId, ref strSystemId);
        }

        /// <summary>
        /// Notation and unparsed-entity declarations go to je.
        /// </summary>
        public virtual bool notationDecl(ref string strName, ref string strPublicId, ref string strSystemId)
        {
            return je.notationDecl(ref strName, ref strPublicId, ref strSystemId);
        }

        public virtual bool unparsedEntityDecl(ref string strName, ref string strPublicId, ref string strSystemId, ref string strNotationName)
        {
            return je.unparsedEntityDecl(ref strName, ref strPublicId, ref strSystemId, ref strNotationName);
        }

        /// <summary>
        /// nErrorCode is forwarded by value, and the locator and message by ref.
        /// MSXML2_IVBSAXErrorHandler pops both of those back from positions 0 and 1.
        /// </summary>
        public virtual bool error(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode)
        {
            return jf.error(ref oLocator, ref strErrorMessage, nErrorCode);
        }

        public virtual bool fatalError(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode)
        {
            return jf.fatalError(ref oLocator, ref strErrorMessage, nErrorCode);
        }

        public virtual bool ignorableWarning(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode)
        {
            return jf.ignorableWarning(ref oLocator, ref strErrorMessage, nErrorCode);
        }

        /// <summary>
        /// Lexical events go to jg, which reads each string back after the COM call and keeps no
        /// record of whether start and end calls pair up.
        /// </summary>
        public virtual bool startDTD(ref string strName, ref string strPublicId, ref string strSystemId)
        {
            return this.jg.startDTD(ref strName, ref strPublicId, ref strSystemId);
        }

        public virtual bool endDTD()
        {
            return this.jg.endDTD();
        }

        public virtual bool startEntity(ref string strName)
        {
            return this.jg.startEntity(ref strName);
        }

        public virtual bool endEntity(ref string strName)
        {
            return this.jg.endEntity(ref strName);
        }

        /// <summary>
        /// startCDATA and endCDATA carry no arguments and return jg's result unchanged.
        /// </summary>
        public virtual bool startCDATA()
        {
            return this.jg.startCDATA();
        }

        public virtual bool endCDATA()
        {
            return this.jg.endCDATA();
        }

        public virtual bool comment(ref string strChars)
        {
            return this.jg.comment(ref strChars);
        }    }
}
