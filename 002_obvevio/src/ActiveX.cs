/*
 * Wraps XML DOM, XML writer and SAX handler objects as late-bound automation proxies built on
 * SalComProxyClass. Most classes here only record, in a private interface-typed field, the object
 * they answer for: themselves when built with no argument, or the alternateRoot passed in. The
 * classes with real members turn each call into a named Invoke. Arguments are pushed in order,
 * Invoke runs with a function or property flag, values are popped back into by-reference
 * parameters or the return parameter, and FlushArgs ends the call. MSXML2_MXHTMLWriter60 inherits
 * the writer properties from MSXML2_IMXWriter and forwards every SAX handler call to one of five
 * handler proxies it creates in its constructors.
 */
using System.Runtime.InteropServices;       // for interop declarations
using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
	/// <summary>
	/// Adds no members of its own; hs is this node type's interface view, set to this or to
	/// alternateRoot, while base(alternateRoot) passes the same root up to the node proxy.
	/// </summary>
	public class MSXML2_IXMLDOMDocumentType : MSXML2_IXMLDOMNode, IMSXML2_IXMLDOMDocumentType
	{
		private IMSXML2_IXMLDOMDocumentType hs;

		public MSXML2_IXMLDOMDocumentType() : base()
		{
			hs = this;
		}

		public MSXML2_IXMLDOMDocumentType(IMSXML2_IXMLDOMDocumentType alternateRoot) : base(alternateRoot)
		{
			hs = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMDocumentType

	/// <summary>
	/// Derives straight from SalComProxyClass, and its alternateRoot constructor calls base()
	/// without the root, so ht is the only place that root is kept.
	/// </summary>
	public class MSXML2_IXMLDOMImplementation : SalComProxyClass, IMSXML2_IXMLDOMImplementation
	{
		private IMSXML2_IXMLDOMImplementation ht;

		public MSXML2_IXMLDOMImplementation() : base()
		{
			ht = this;
		}

		public MSXML2_IXMLDOMImplementation(IMSXML2_IXMLDOMImplementation alternateRoot) : base()
		{
			ht = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMImplementation

	/// <summary>
	/// Same shape as the other node-derived proxies: the root goes both into hu and up to
	/// MSXML2_IXMLDOMNode.
	/// </summary>
	public class MSXML2_IXMLDOMElement : MSXML2_IXMLDOMNode, IMSXML2_IXMLDOMElement
	{
		private IMSXML2_IXMLDOMElement hu;

		public MSXML2_IXMLDOMElement() : base()
		{
			hu = this;
		}

		public MSXML2_IXMLDOMElement(IMSXML2_IXMLDOMElement alternateRoot) : base(alternateRoot)
		{
			hu = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMElement

	public class MSXML2_IXMLDOMDocumentFragment : MSXML2_IXMLDOMNode, IMSXML2_IXMLDOMDocumentFragment
	{
		private IMSXML2_IXMLDOMDocumentFragment hv;

		public MSXML2_IXMLDOMDocumentFragment() : base()
		{
			hv = this;
		}

		public MSXML2_IXMLDOMDocumentFragment(IMSXML2_IXMLDOMDocumentFragment alternateRoot) : base(alternateRoot)
		{
			hv = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMDocumentFragment

	/// <summary>
	/// Derives from the character-data proxy rather than directly from the node proxy, so
	/// alternateRoot travels through MSXML2_IXMLDOMCharacterData's constructor before reaching the
	/// node base.
	/// </summary>
	public class MSXML2_IXMLDOMText : MSXML2_IXMLDOMCharacterData, IMSXML2_IXMLDOMText
	{
		private IMSXML2_IXMLDOMText hw;

		public MSXML2_IXMLDOMText() : base()
		{
			hw = this;
		}

		public MSXML2_IXMLDOMText(IMSXML2_IXMLDOMText alternateRoot) : base(alternateRoot)
		{
			hw = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMText

	public class MSXML2_IXMLDOMComment : MSXML2_IXMLDOMCharacterData, IMSXML2_IXMLDOMComment
	{
		private IMSXML2_IXMLDOMComment hx;

		public MSXML2_IXMLDOMComment() : base()
		{
			hx = this;
		}

		public MSXML2_IXMLDOMComment(IMSXML2_IXMLDOMComment alternateRoot) : base(alternateRoot)
		{
			hx = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMComment

	/// <summary>
	/// Sits under MSXML2_IXMLDOMText, which itself derives from MSXML2_IXMLDOMCharacterData, so
	/// alternateRoot is handed up through the Text and CharacterData constructors to the node
	/// proxy.
	/// </summary>
	public class MSXML2_IXMLDOMCDATASection : MSXML2_IXMLDOMText, IMSXML2_IXMLDOMCDATASection
	{
		private IMSXML2_IXMLDOMCDATASection hy;

		public MSXML2_IXMLDOMCDATASection() : base()
		{
			hy = this;
		}

		public MSXML2_IXMLDOMCDATASection(IMSXML2_IXMLDOMCDATASection alternateRoot) : base(alternateRoot)
		{
			hy = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMCDATASection

	public class MSXML2_IXMLDOMProcessingInstruction : MSXML2_IXMLDOMNode, IMSXML2_IXMLDOMProcessingInstruction
	{
		private IMSXML2_IXMLDOMProcessingInstruction hz;

		public MSXML2_IXMLDOMProcessingInstruction() : base()
		{
			hz = this;
		}

		public MSXML2_IXMLDOMProcessingInstruction(IMSXML2_IXMLDOMProcessingInstruction alternateRoot) : base(alternateRoot)
		{
			hz = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMProcessingInstruction

	public class MSXML2_IXMLDOMAttribute : MSXML2_IXMLDOMNode, IMSXML2_IXMLDOMAttribute
	{
		private IMSXML2_IXMLDOMAttribute ia;

		public MSXML2_IXMLDOMAttribute() : base()
		{
			ia = this;
		}

		public MSXML2_IXMLDOMAttribute(IMSXML2_IXMLDOMAttribute alternateRoot) : base(alternateRoot)
		{
			ia = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMAttribute

	public class MSXML2_IXMLDOMEntityReference : MSXML2_IXMLDOMNode, IMSXML2_IXMLDOMEntityReference
	{
		private IMSXML2_IXMLDOMEntityReference ib;

		public MSXML2_IXMLDOMEntityReference() : base()
		{
			ib = this;
		}

		public MSXML2_IXMLDOMEntityReference(IMSXML2_IXMLDOMEntityReference alternateRoot) : base(alternateRoot)
		{
			ib = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMEntityReference

	/// <summary>
	/// Like the implementation proxy, it passes nothing to SalComProxyClass, so ic alone records
	/// alternateRoot.
	/// </summary>
	public class MSXML2_IXMLDOMParseError : SalComProxyClass, IMSXML2_IXMLDOMParseError
	{
		private IMSXML2_IXMLDOMParseError ic;

		public MSXML2_IXMLDOMParseError() : base()
		{
			ic = this;
		}

		public MSXML2_IXMLDOMParseError(IMSXML2_IXMLDOMParseError alternateRoot) : base()
		{
			ic = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMParseError

	/// <summary>
	/// Also a direct SalComProxyClass subclass whose root is kept only in id.
	/// </summary>
	public class MSXML2_IXMLDOMSchemaCollection : SalComProxyClass, IMSXML2_IXMLDOMSchemaCollection
	{
		private IMSXML2_IXMLDOMSchemaCollection id;

		public MSXML2_IXMLDOMSchemaCollection() : base()
		{
			id = this;
		}

		public MSXML2_IXMLDOMSchemaCollection(IMSXML2_IXMLDOMSchemaCollection alternateRoot) : base()
		{
			id = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMSchemaCollection

	/// <summary>
	/// Extends the document proxy; the root passed in goes to MSXML2_IXMLDOMDocument's constructor
	/// as well as into ie.
	/// </summary>
	public class MSXML2_IXMLDOMDocument2 : MSXML2_IXMLDOMDocument, IMSXML2_IXMLDOMDocument2
	{
		private IMSXML2_IXMLDOMDocument2 ie;

		public MSXML2_IXMLDOMDocument2() : base()
		{
			ie = this;
		}

		public MSXML2_IXMLDOMDocument2(IMSXML2_IXMLDOMDocument2 alternateRoot) : base(alternateRoot)
		{
			ie = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMDocument2

	/// <summary>
	/// Base for the text, comment and CDATA proxies; the root it receives is forwarded on to the
	/// node proxy and stored in ig.
	/// </summary>
	public class MSXML2_IXMLDOMCharacterData : MSXML2_IXMLDOMNode, IMSXML2_IXMLDOMCharacterData
	{
		private IMSXML2_IXMLDOMCharacterData ig;

		public MSXML2_IXMLDOMCharacterData() : base()
		{
			ig = this;
		}

		public MSXML2_IXMLDOMCharacterData(IMSXML2_IXMLDOMCharacterData alternateRoot) : base(alternateRoot)
		{
			ig = alternateRoot;
		}
	} // End class MSXML2_IXMLDOMCharacterData

	/// <summary>
	/// Adds object lifetime calls to the document proxy: Create or CreateEx to make the object,
	/// GetInterface to query it, Release to drop it, each returning the bool from the matching
	/// CoClass call.
	/// </summary>
	public class MSXML2_FreeThreadedDOMDocument60 : MSXML2_IXMLDOMDocument3, IMSXML2_FreeThreadedDOMDocument60
	{
		private IMSXML2_FreeThreadedDOMDocument60 ih;

		public MSXML2_FreeThreadedDOMDocument60() : base()
		{
			ih = this;
			// Both constructors store the same ClassGUID after the base constructor has run, so an
			// instance built either way carries one class identifier.
			ClassGUID = "{88D96A06-F192-11D4-A65F-0040963251E5}";
		}

		public MSXML2_FreeThreadedDOMDocument60(IMSXML2_FreeThreadedDOMDocument60 alternateRoot) : base(alternateRoot)
		{
			ih = alternateRoot;
			ClassGUID = "{88D96A06-F192-11D4-A65F-0040963251E5}";
		}

		/// <summary>
		/// host is passed unchanged to CoClassCreateObjectEx; the no-argument Create below uses
		/// CoClassCreateObject instead.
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
		/// Queries the underlying object for the interface named by iid; disp receives it.
		/// </summary>
		public virtual bool GetInterface(ref SalComProxyClass disp, string iid)
		{
			// temp is this same object typed as this class, so the call through it acts like a
			// direct CoClassGetInterface call, and disp is updated through ref with what that call
			// yields.
			MSXML2_FreeThreadedDOMDocument60 temp = this;

			return temp.CoClassGetInterface (ref disp, iid);
		}

		public virtual bool Release()
		{
			return CoClassRelease();
		}
	} // End class MSXML2_FreeThreadedDOMDocument60

	/// <summary>
	/// Has the same Create, CreateEx and Release calls as the document class but no GetInterface,
	/// and passes no root to its SalComProxyClass base.
	/// </summary>
	public class MSXML2_FreeThreadedXMLHTTP60 : SalComProxyClass, IMSXML2_FreeThreadedXMLHTTP60
	{
		private IMSXML2_FreeThreadedXMLHTTP60 ii;

		public MSXML2_FreeThreadedXMLHTTP60() : base()
		{
			ii = this;
			ClassGUID = "{88D96A09-F192-11D4-A65F-0040963251E5}";
		}

		public MSXML2_FreeThreadedXMLHTTP60(IMSXML2_FreeThreadedXMLHTTP60 alternateRoot) : base()
		{
			ii = alternateRoot;
			ClassGUID = "{88D96A09-F192-11D4-A65F-0040963251E5}";
		}

		public virtual bool CreateEx(string host)
		{
			return CoClassCreateObjectEx(host);
		}

		public virtual bool Create()
		{
			return CoClassCreateObject();
		}

		public virtual bool Release()
		{
			return CoClassRelease();
		}
	} // End class MSXML2_FreeThreadedXMLHTTP60

	/// <summary>
	/// Combines the writer properties inherited from MSXML2_IMXWriter with SAX content,
	/// declaration, DTD, error and lexical handler calls, each forwarded to the matching public
	/// handler field.
	/// </summary>
	public class MSXML2_MXHTMLWriter60 : MSXML2_IMXWriter, IMSXML2_MXHTMLWriter60
	{
		/// <summary>
		/// The five handler fields are public and marked with SalDelegationLink; both constructors
		/// fill them, so they are non-null once construction ends unless a caller later replaces
		/// them.
		/// </summary>
		[SalDelegationLink]
		public MSXML2_IVBSAXContentHandler ij;

		[SalDelegationLink]
		public MSXML2_IVBSAXDeclHandler ik;

		[SalDelegationLink]
		public MSXML2_IVBSAXDTDHandler il;

		[SalDelegationLink]
		public MSXML2_IVBSAXErrorHandler im;

		[SalDelegationLink]
		public MSXML2_IVBSAXLexicalHandler io;

		private IMSXML2_MXHTMLWriter60 ip;

		public MSXML2_MXHTMLWriter60() : base()
		{
			ip = this;
			// Each handler proxy gets this writer as its root, which it stores in its own private
			// field; the forwarding methods below then call Invoke on these handler objects, not
			// on the writer.
			this.ij = new MSXML2_IVBSAXContentHandler(this);
			this.ik = new MSXML2_IVBSAXDeclHandler(this);
			this.il = new MSXML2_IVBSAXDTDHandler(this);
			this.im = new MSXML2_IVBSAXErrorHandler(this);
			this.io = new MSXML2_IVBSAXLexicalHandler(this);

			ClassGUID = "{88D96A10-F192-11D4-A65F-0040963251E5}";
		}

		/// <summary>
		/// Unlike the no-argument constructor, this one hands alternateRoot both to the
		/// MSXML2_IMXWriter base and to every handler proxy.
		/// </summary>
		public MSXML2_MXHTMLWriter60(IMSXML2_MXHTMLWriter60 alternateRoot) : base(alternateRoot)
		{
			ip = alternateRoot;
			this.ij = new MSXML2_IVBSAXContentHandler(alternateRoot);
			this.ik = new MSXML2_IVBSAXDeclHandler(alternateRoot);
			this.il = new MSXML2_IVBSAXDTDHandler(alternateRoot);
			this.im = new MSXML2_IVBSAXErrorHandler(alternateRoot);
			this.io = new MSXML2_IVBSAXLexicalHandler(alternateRoot);

			ClassGUID = "{88D96A10-F192-11D4-A65F-0040963251E5}";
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
			MSXML2_MXHTMLWriter60 temp = this;

			return temp.CoClassGetInterface (ref disp, iid);
		}

		public virtual bool Release()
		{
			return CoClassRelease();
		}


		/// <summary>
		/// Forwards to the content handler proxy; the bool is whatever that proxy's Invoke
		/// reported, and rhs comes back as that proxy leaves it.
		/// </summary>
		public virtual bool PropSetdocumentLocatorByRef(ref MSXML2_IVBSAXLocator rhs)
		{
			return ij.PropSetdocumentLocatorByRef(ref rhs);
		}
		public virtual bool startDocument()
		{
			return ij.startDocument();
		}
		public virtual bool endDocument()
		{
			return ij.endDocument();
		}
		public virtual bool startPrefixMapping(ref string strPrefix, ref string strURI)
		{
			return ij.startPrefixMapping( ref strPrefix, ref strURI);
		}
		public virtual bool endPrefixMapping(ref string strPrefix)
		{
			return ij.endPrefixMapping( ref strPrefix);
		}
		/// <summary>
		/// Passes all four ref arguments through to ij, so values the content handler writes back
		/// reach this caller's variables too.
		/// </summary>
		public virtual bool startElement(ref string strNamespaceURI, ref string strLocalName, ref string strQName, ref MSXML2_IVBSAXAttributes oAttributes)
		{
			return ij.startElement( ref strNamespaceURI, ref strLocalName, ref strQName, ref oAttributes);
		}
		public virtual bool endElement(ref string strNamespaceURI, ref string strLocalName, ref string strQName)
		{
			return ij.endElement( ref strNamespaceURI, ref strLocalName, ref strQName);
		}
		public virtual bool characters(ref string strChars)
		{
			return ij.characters( ref strChars);
		}
		public virtual bool ignorableWhitespace(ref string strChars)
		{
			return ij.ignorableWhitespace( ref strChars);
		}
		public virtual bool processingInstruction(ref string strTarget, ref string strData)
		{
			return ij.processingInstruction( ref strTarget, ref strData);
		}
		public virtual bool skippedEntity(ref string strName)
		{
			return ij.skippedEntity( ref strName);
		}
		/// <summary>
		/// Declaration calls go to ik, the two DTD calls further down to il, error calls to im and
		/// lexical calls to io; none of these forwarding methods calls Invoke itself.
		/// </summary>
		public virtual bool elementDecl(ref string strName, ref string strModel)
		{
			return ik.elementDecl( ref strName, ref strModel);
		}
		public virtual bool attributeDecl(ref string strElementName, ref string strAttributeName, ref string strType, ref string strValueDefault, ref string strValue)
		{
			return ik.attributeDecl( ref strElementName, ref strAttributeName, ref strType, ref strValueDefault, ref strValue);
		}
		public virtual bool internalEntityDecl(ref string strName, ref string strValue)
		{
			return ik.internalEntityDecl( ref strName, ref strValue);
		}
		public virtual bool externalEntityDecl(ref string strName, ref string strPublicId, ref string strSystemId)
		{
			return ik.externalEntityDecl( ref strName, ref strPublicId, ref strSystemId);
		}
		public virtual bool notationDecl(ref string strName, ref string strPublicId, ref string strSystemId)
		{
			return il.notationDecl( ref strName, ref strPublicId, ref strSystemId);
		}
		public virtual bool unparsedEntityDecl(ref string strName, ref string strPublicId, ref string strSystemId, ref string strNotationName)
		{
			return il.unparsedEntityDecl( ref strName, ref strPublicId, ref strSystemId, ref strNotationName);
		}
		/// <summary>
		/// nErrorCode is a by-value SalDecimal here, so of the three arguments only oLocator and
		/// strErrorMessage can come back changed to the caller.
		/// </summary>
		public virtual bool error(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode)
		{
			return im.error( ref oLocator, ref strErrorMessage, nErrorCode);
		}
		public virtual bool fatalError(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode)
		{
			return im.fatalError( ref oLocator, ref strErrorMessage, nErrorCode);
		}
		public virtual bool ignorableWarning(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode)
		{
			return im.ignorableWarning( ref oLocator, ref strErrorMessage, nErrorCode);
		}
		/// <summary>
		/// Everything from startDTD to comment goes to the lexical handler io, one forwarded call
		/// per method.
		/// </summary>
		public virtual bool startDTD(ref string strName, ref string strPublicId, ref string strSystemId)
		{
			return io.startDTD( ref strName, ref strPublicId, ref strSystemId);
		}
		public virtual bool endDTD()
		{
			return io.endDTD();
		}
		public virtual bool startEntity(ref string strName)
		{
			return io.startEntity( ref strName);
		}
		public virtual bool endEntity(ref string strName)
		{
			return io.endEntity( ref strName);
		}
		public virtual bool startCDATA()
		{
			return io.startCDATA();
		}
		public virtual bool endCDATA()
		{
			return io.endCDATA();
		}
		public virtual bool comment(ref string strChars)
		{
			return io.comment( ref strChars);
		}
	} // End class MSXML2_MXHTMLWriter60

	/// <summary>
	/// Exposes the writer's settings as get and set pairs over named properties, plus flush as a
	/// method call; each public method makes a single Invoke and returns its bool.
	/// </summary>
	public class MSXML2_IMXWriter : SalComProxyClass, IMSXML2_IMXWriter
	{
		private IMSXML2_IMXWriter iq;

		public MSXML2_IMXWriter() : base()
		{
			iq = this;
		}

		/// <summary>
		/// Passes no root to SalComProxyClass, so iq alone records alternateRoot.
		/// </summary>
		public MSXML2_IMXWriter(IMSXML2_IMXWriter alternateRoot) : base()
		{
			iq = alternateRoot;
		}


		/// <summary>
		/// rhs is declared ref but pushed by value and never popped, so the caller's variable is
		/// not written back; the value goes out as a property put on the name output.
		/// </summary>
		public virtual bool PropSetoutput(ref SalVariant rhs)
		{
			bool result;

			// initialize return value
			result = false;

			PushVariant(rhs);
			result = Invoke("output", (int)InvokeFlags.INVOKE_PROPERTYPUT);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// Getters push nothing, invoke with a property get and pop the returned value at index -1,
		/// whereas by-reference arguments in the handler classes are popped at their push positions
		/// starting from 0.
		/// </summary>
		public virtual bool PropGetoutput(ref SalVariant returnValue)
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("output", (int)InvokeFlags.INVOKE_PROPERTYGET);
			// The pop runs even when Invoke returned false, so returnValue is only meaningful when
			// this method returns true.
			PopVariant(-1, returnValue);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// String settings such as encoding and version are pushed with PushString and read back
		/// with PopString into an out string.
		/// </summary>
		public virtual bool PropSetencoding(string rhs)
		{
			bool result;

			// initialize return value
			result = false;

			PushString(rhs);
			result = Invoke("encoding", (int)InvokeFlags.INVOKE_PROPERTYPUT);
			FlushArgs();

			return result;

		}
		public virtual bool PropGetencoding(ref string returnValue)
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("encoding", (int)InvokeFlags.INVOKE_PROPERTYGET);
			// Because returnValue is passed as out, PopString must assign it, so the caller's
			// string is replaced even when Invoke failed.
			PopString(-1, out returnValue);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// The boolean settings byteOrderMark, indent, standalone, omitXMLDeclaration and
		/// disableOutputEscaping share one shape: PushBoolean plus a property put to set, and a
		/// property get plus PopBoolean at -1 to read.
		/// </summary>
		public virtual bool PropSetbyteOrderMark(bool rhs)
		{
			bool result;

			// initialize return value
			result = false;

			PushBoolean(rhs);
			result = Invoke("byteOrderMark", (int)InvokeFlags.INVOKE_PROPERTYPUT);
			FlushArgs();

			return result;

		}
		public virtual bool PropGetbyteOrderMark(ref bool returnValue)
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("byteOrderMark", (int)InvokeFlags.INVOKE_PROPERTYGET);
			PopBoolean(-1, out returnValue);
			FlushArgs();

			return result;

		}
		public virtual bool PropSetindent(bool rhs)
		{
			bool result;

			// initialize return value
			result = false;

			PushBoolean(rhs);
			result = Invoke("indent", (int)InvokeFlags.INVOKE_PROPERTYPUT);
			FlushArgs();

			return result;

		}
		public virtual bool PropGetindent(ref bool returnValue)
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("indent", (int)InvokeFlags.INVOKE_PROPERTYGET);
			PopBoolean(-1, out returnValue);
			FlushArgs();

			return result;

		}
		public virtual bool PropSetstandalone(bool rhs)
		{
			bool result;

			// initialize return value
			result = false;

			PushBoolean(rhs);
			result = Invoke("standalone", (int)InvokeFlags.INVOKE_PROPERTYPUT);
			FlushArgs();

			return result;

		}
		public virtual bool PropGetstandalone(ref bool returnValue)
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("standalone", (int)InvokeFlags.INVOKE_PROPERTYGET);
			PopBoolean(-1, out returnValue);
			FlushArgs();

			return result;

		}
		public virtual bool PropSetomitXMLDeclaration(bool rhs)
		{
			bool result;

			// initialize return value
			result = false;

			PushBoolean(rhs);
			result = Invoke("omitXMLDeclaration", (int)InvokeFlags.INVOKE_PROPERTYPUT);
			FlushArgs();

			return result;

		}
		public virtual bool PropGetomitXMLDeclaration(ref bool returnValue)
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("omitXMLDeclaration", (int)InvokeFlags.INVOKE_PROPERTYGET);
			PopBoolean(-1, out returnValue);
			FlushArgs();

			return result;

		}
		public virtual bool PropSetversion(string rhs)
		{
			bool result;

			// initialize return value
			result = false;

			PushString(rhs);
			result = Invoke("version", (int)InvokeFlags.INVOKE_PROPERTYPUT);
			FlushArgs();

			return result;

		}
		public virtual bool PropGetversion(ref string returnValue)
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("version", (int)InvokeFlags.INVOKE_PROPERTYGET);
			PopString(-1, out returnValue);
			FlushArgs();

			return result;

		}
		public virtual bool PropSetdisableOutputEscaping(bool rhs)
		{
			bool result;

			// initialize return value
			result = false;

			PushBoolean(rhs);
			result = Invoke("disableOutputEscaping", (int)InvokeFlags.INVOKE_PROPERTYPUT);
			FlushArgs();

			return result;

		}
		public virtual bool PropGetdisableOutputEscaping(ref bool returnValue)
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("disableOutputEscaping", (int)InvokeFlags.INVOKE_PROPERTYGET);
			PopBoolean(-1, out returnValue);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// flush takes no arguments and is invoked as a method with INVOKE_FUNC rather than as a
		/// property; FlushArgs still follows it, as after every Invoke here.
		/// </summary>
		public virtual bool flush()
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("flush", (int)InvokeFlags.INVOKE_FUNC);
			FlushArgs();

			return result;

		}
	} // End class MSXML2_IMXWriter

	/// <summary>
	/// Turns each SAX content event into a method Invoke of the same name; every string argument is
	/// pushed by reference and popped back afterwards, so the called object can change the caller's
	/// strings.
	/// </summary>
	public class MSXML2_IVBSAXContentHandler : SalComProxyClass, IMSXML2_IVBSAXContentHandler
	{
		private IMSXML2_IVBSAXContentHandler ir;

		public MSXML2_IVBSAXContentHandler() : base()
		{
			ir = this;
		}

		/// <summary>
		/// As with the other SalComProxyClass-based proxies, the root goes only into ir; base()
		/// gets nothing.
		/// </summary>
		public MSXML2_IVBSAXContentHandler(IMSXML2_IVBSAXContentHandler alternateRoot) : base()
		{
			ir = alternateRoot;
		}


		/// <summary>
		/// Uses a property put by reference, the COM form for assigning an object reference, rather
		/// than the plain put used for values in MSXML2_IMXWriter.
		/// </summary>
		public virtual bool PropSetdocumentLocatorByRef(ref MSXML2_IVBSAXLocator rhs)
		{
			bool result;

			// initialize return value
			result = false;

			PushObjectByRef(rhs);
			result = Invoke("documentLocator", (int)InvokeFlags.INVOKE_PROPERTYPUTREF);
			// PopObject receives rhs itself, not ref rhs, so the caller's variable keeps pointing
			// at the same proxy object; only that object's state can change.
			PopObject(0, rhs);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// startDocument and endDocument push no arguments, so FlushArgs follows Invoke directly
		/// with nothing to pop.
		/// </summary>
		public virtual bool startDocument()
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("startDocument", (int)InvokeFlags.INVOKE_FUNC);
			FlushArgs();

			return result;

		}
		public virtual bool endDocument()
		{
			bool result;

			// initialize return value
			result = false;

			result = Invoke("endDocument", (int)InvokeFlags.INVOKE_FUNC);
			FlushArgs();

			return result;

		}
		public virtual bool startPrefixMapping(ref string strPrefix, ref string strURI)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strPrefix);
			PushStringByRef(strURI);
			result = Invoke("startPrefixMapping", (int)InvokeFlags.INVOKE_FUNC);
			// Pop indices match push order: strPrefix was pushed first and is read back from 0,
			// strURI second and read from 1.
			PopString(0, out strPrefix);
			PopString(1, out strURI);
			FlushArgs();

			return result;

		}
		public virtual bool endPrefixMapping(ref string strPrefix)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strPrefix);
			result = Invoke("endPrefixMapping", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strPrefix);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// Example: strNamespaceURI "ns", strLocalName "p", strQName "p" and an attributes proxy
		/// are pushed at positions 0 to 3; after Invoke, position 2 is written back into strQName
		/// and position 3 into oAttributes. Reordering the pushes without the pop indices would
		/// swap values between parameters.
		/// </summary>
		public virtual bool startElement(ref string strNamespaceURI, ref string strLocalName, ref string strQName, ref MSXML2_IVBSAXAttributes oAttributes)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strNamespaceURI);
			PushStringByRef(strLocalName);
			PushStringByRef(strQName);
			PushObjectByRef(oAttributes);
			result = Invoke("startElement", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strNamespaceURI);
			PopString(1, out strLocalName);
			PopString(2, out strQName);
			PopObject(3, oAttributes);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// endElement has the same three strings as startElement but no attributes, so only
		/// positions 0 to 2 are pushed and popped.
		/// </summary>
		public virtual bool endElement(ref string strNamespaceURI, ref string strLocalName, ref string strQName)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strNamespaceURI);
			PushStringByRef(strLocalName);
			PushStringByRef(strQName);
			result = Invoke("endElement", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strNamespaceURI);
			PopString(1, out strLocalName);
			PopString(2, out strQName);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// characters and ignorableWhitespace have the same shape: one by-ref string in, the same
		/// string popped from position 0 after the call.
		/// </summary>
		public virtual bool characters(ref string strChars)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strChars);
			result = Invoke("characters", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strChars);
			FlushArgs();

			return result;

		}
		public virtual bool ignorableWhitespace(ref string strChars)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strChars);
			result = Invoke("ignorableWhitespace", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strChars);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// Two strings: strTarget at position 0 and strData at position 1, both read back after
		/// Invoke.
		/// </summary>
		public virtual bool processingInstruction(ref string strTarget, ref string strData)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strTarget);
			PushStringByRef(strData);
			result = Invoke("processingInstruction", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strTarget);
			PopString(1, out strData);
			FlushArgs();

			return result;

		}
		public virtual bool skippedEntity(ref string strName)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strName);
			result = Invoke("skippedEntity", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strName);
			FlushArgs();

			return result;

		}
	} // End class MSXML2_IVBSAXContentHandler

	/// <summary>
	/// Sends DTD declaration events, each as a method Invoke with every string pushed by reference
	/// and read back by position.
	/// </summary>
	public class MSXML2_IVBSAXDeclHandler : SalComProxyClass, IMSXML2_IVBSAXDeclHandler
	{
		private IMSXML2_IVBSAXDeclHandler it;

		public MSXML2_IVBSAXDeclHandler() : base()
		{
			it = this;
		}

		public MSXML2_IVBSAXDeclHandler(IMSXML2_IVBSAXDeclHandler alternateRoot) : base()
		{
			it = alternateRoot;
		}


		public virtual bool elementDecl(ref string strName, ref string strModel)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strName);
			PushStringByRef(strModel);
			result = Invoke("elementDecl", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strName);
			PopString(1, out strModel);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// The widest call here: five strings pushed at positions 0 to 4 and popped from the same
		/// positions, so strValue is read back from 4.
		/// </summary>
		public virtual bool attributeDecl(ref string strElementName, ref string strAttributeName, ref string strType, ref string strValueDefault, ref string strValue)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strElementName);
			PushStringByRef(strAttributeName);
			PushStringByRef(strType);
			PushStringByRef(strValueDefault);
			PushStringByRef(strValue);
			result = Invoke("attributeDecl", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strElementName);
			PopString(1, out strAttributeName);
			PopString(2, out strType);
			PopString(3, out strValueDefault);
			PopString(4, out strValue);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// internalEntityDecl and externalEntityDecl differ only in argument count: two strings at
		/// positions 0 and 1 here, three below.
		/// </summary>
		public virtual bool internalEntityDecl(ref string strName, ref string strValue)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strName);
			PushStringByRef(strValue);
			result = Invoke("internalEntityDecl", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strName);
			PopString(1, out strValue);
			FlushArgs();

			return result;

		}
		public virtual bool externalEntityDecl(ref string strName, ref string strPublicId, ref string strSystemId)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strName);
			PushStringByRef(strPublicId);
			PushStringByRef(strSystemId);
			result = Invoke("externalEntityDecl", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strName);
			PopString(1, out strPublicId);
			PopString(2, out strSystemId);
			FlushArgs();

			return result;

		}
	} // End class MSXML2_IVBSAXDeclHandler

	/// <summary>
	/// Notation and unparsed entity declarations, built the same push, Invoke, pop and flush way as
	/// the other handler proxies.
	/// </summary>
	public class MSXML2_IVBSAXDTDHandler : SalComProxyClass, IMSXML2_IVBSAXDTDHandler
	{
		private IMSXML2_IVBSAXDTDHandler iu;

		public MSXML2_IVBSAXDTDHandler() : base()
		{
			iu = this;
		}

		public MSXML2_IVBSAXDTDHandler(IMSXML2_IVBSAXDTDHandler alternateRoot) : base()
		{
			iu = alternateRoot;
		}


		public virtual bool notationDecl(ref string strName, ref string strPublicId, ref string strSystemId)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strName);
			PushStringByRef(strPublicId);
			PushStringByRef(strSystemId);
			result = Invoke("notationDecl", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strName);
			PopString(1, out strPublicId);
			PopString(2, out strSystemId);
			FlushArgs();

			return result;

		}
		/// <summary>
		/// strNotationName is pushed last and so is popped from index 3; adding a parameter means
		/// adding both a push and a pop at the next index.
		/// </summary>
		public virtual bool unparsedEntityDecl(ref string strName, ref string strPublicId, ref string strSystemId, ref string strNotationName)
		{
			bool result;

			// initialize return value
			result = false;

			PushStringByRef(strName);
			PushStringByRef(strPublicId);
			PushStringByRef(strSystemId);
			PushStringByRef(strNotationName);
			result = Invoke("unparsedEntityDecl", (int)InvokeFlags.INVOKE_FUNC);
			PopString(0, out strName);
			PopString(1, out strPublicId);
			PopString(2, out strSystemId);
			PopString(3, out strNotationName);
			FlushArgs();

			return result;

		}
	} // End class MSXML2_IVBSAXDTDHandler
} // End namespace obvevio
