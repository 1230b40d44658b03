/*
 * Exposes automation objects to a runtime whose objects derive from SalComProxyClass, along with a
 * set of interfaces for service calls. The two concrete classes pass calls through the argument
 * stack they inherit. Each call pushes any object argument, calls Invoke with a member name and a
 * numeric kind, hands the argument or the result object to PopObject, then calls FlushArgs. Every
 * member in the classes and interfaces reports its outcome as a bool and passes data back through
 * ref parameters. The interfaces that declare CreateEx, Create, GetInterface and Release add those
 * calls on top of the DOM, SAX, HTTP, schema and XSLT members they inherit.
 */
#pragma warning disable 1591
using System.Xml.Serialization;
using System.Web;
using System.Net.Mail;
using System.IO.Ports;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Gupta.TD.Runtime;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio {
// BEGIN WRAPPER CLASSES
public class MSXML2_IXSLTemplate : Gupta.TD.Runtime.Automation.SalComProxyClass, IMSXML2_IXSLTemplate, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    /// <summary>
    /// Set only by the constructors: the parameterless one points it at this instance, and the
    /// other points it at whatever implementation of IMSXML2_IXSLTemplate the caller supplies.
    /// </summary>
    private IMSXML2_IXSLTemplate root;
    /// <summary>
    /// With no argument, the wrapper is its own root, so the object that exposes the interface and
    /// the object root refers to are the same.
    /// </summary>
    public MSXML2_IXSLTemplate() {
        root = this;
    }
    /// <summary>
    /// Stores alternateRoot as it is, with no check, so passing null leaves root null.
    /// </summary>
    public MSXML2_IXSLTemplate(IMSXML2_IXSLTemplate alternateRoot) {
        root = alternateRoot;
    }
    /// <summary>
    /// Sets the stylesheet node by reference. rhs is pushed before the call, Invoke runs with kind
    /// 8, and PopObject then gets slot 0 and the same rhs. The variable rhs itself is never
    /// reassigned here, so the caller's reference stays the same object.
    /// </summary>
    public virtual bool PropSetstylesheetByRef(ref MSXML2_IXMLDOMNode rhs) {
        bool result;
        result = false;
        PushObjectByRef((Gupta.TD.Runtime.Automation.SalComProxyClass)rhs);
        // The method returns exactly the bool Invoke gives. PopObject and FlushArgs run whatever
        // that bool is, so only this return value shows whether the call went through.
        result = Invoke("stylesheet", 8);
        PopObject(0, (Gupta.TD.Runtime.Automation.SalComProxyClass)rhs);
        // Ends every wrapper, after the pop. The order is always push (if any), invoke, pop,
        // flush.
        FlushArgs();
        return result;
    }
    /// <summary>
    /// Reads the stylesheet node. Nothing is pushed, Invoke runs with kind 2, and PopObject gets
    /// slot -1 and returnValue. returnValue is never reassigned, so whatever object the caller
    /// passes in is the one handed to PopObject.
    /// </summary>
    public virtual bool PropGetstylesheet(ref MSXML2_IXMLDOMNode returnValue) {
        bool result;
        result = false;
        result = Invoke("stylesheet", 2);
        // The getter and the method call use slot -1 here. The setter above uses 0 for its one
        // pushed argument.
        PopObject(-1, (Gupta.TD.Runtime.Automation.SalComProxyClass)returnValue);
        FlushArgs();
        return result;
    }
    /// <summary>
    /// Same pattern as the getter, but Invoke runs with kind 1 under the member name
    /// createProcessor. The processor wrapper the caller passes in is the object handed to
    /// PopObject.
    /// </summary>
    public virtual bool createProcessor(ref MSXML2_IXSLProcessor returnValue) {
        bool result;
        result = false;
        result = Invoke("createProcessor", 1);
        PopObject(-1, (Gupta.TD.Runtime.Automation.SalComProxyClass)returnValue);
        FlushArgs();
        return result;
    }
} // MSXML2_IXSLTemplate
/// <summary>
/// The wrapper type that createProcessor fills. It declares only root and the same two constructors
/// as the template wrapper, so any behavior it has beyond that comes from SalComProxyClass.
/// </summary>
public class MSXML2_IXSLProcessor : Gupta.TD.Runtime.Automation.SalComProxyClass, IMSXML2_IXSLProcessor, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    /// <summary>
    /// Chosen the same way as in the template wrapper: either this instance or the supplied
    /// implementation.
    /// </summary>
    private IMSXML2_IXSLProcessor root;
    public MSXML2_IXSLProcessor() {
        root = this;
    }
    /// <summary>
    /// A null alternateRoot is stored unchanged, as in the template wrapper.
    /// </summary>
    public MSXML2_IXSLProcessor(IMSXML2_IXSLProcessor alternateRoot) {
        root = alternateRoot;
    }
} // MSXML2_IXSLProcessor
// END WRAPPER CLASSES
// BEGIN INTERFACES
public interface IMSXML2_DOMDocument60 : IMSXML2_IXMLDOMDocument3, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    /// <summary>
    /// CreateEx takes a host string and Create takes none. Like GetInterface and Release, both
    /// report only a bool and return no object.
    /// </summary>
    bool CreateEx(string host);
    bool Create();
    /// <summary>
    /// disp is passed by ref so the caller's variable can receive a proxy for the interface named
    /// by iid.
    /// </summary>
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_DOMDocument60
/// <summary>
/// Declares the same four members as IMSXML2_DOMDocument60 over the same IMSXML2_IXMLDOMDocument3
/// base. The two differ only by name.
/// </summary>
public interface IMSXML2_FreeThreadedDOMDocument60 : IMSXML2_IXMLDOMDocument3, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_FreeThreadedDOMDocument60
/// <summary>
/// Declares CreateEx, Create and Release but no GetInterface, and inherits no request members in
/// its own declaration.
/// </summary>
public interface IMSXML2_FreeThreadedXMLHTTP60 : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool Release();
} // IMSXML2_FreeThreadedXMLHTTP60
/// <summary>
/// Edits a list of attributes by position. Every member except addAttribute, setAttributes and
/// clear takes an nIndex as a SalDecimal.
/// </summary>
public interface IMSXML2_IMXAttributes : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    /// <summary>
    /// Takes five strings in order: URI, local name, qualified name, type and value. setAttribute
    /// takes the same five after an index.
    /// </summary>
    bool addAttribute(string strURI, string strLocalName, string strQName, string strType, string strValue);
    /// <summary>
    /// varAtts is a variant passed by ref, as in setAttributes. The index picks one entry from it.
    /// </summary>
    bool addAttributeFromIndex(ref Gupta.TD.Runtime.Automation.SalVariant varAtts, SalDecimal nIndex);
    bool clear();
    bool removeAttribute(SalDecimal nIndex);
    bool setAttribute(SalDecimal nIndex, string strURI, string strLocalName, string strQName, string strType, string strValue);
    bool setAttributes(ref Gupta.TD.Runtime.Automation.SalVariant varAtts);
    bool setLocalName(SalDecimal nIndex, string strLocalName);
    bool setQName(SalDecimal nIndex, string strQName);
    bool setType(SalDecimal nIndex, string strType);
    bool setURI(SalDecimal nIndex, string strURI);
    bool setValue(SalDecimal nIndex, string strValue);
} // IMSXML2_IMXAttributes
/// <summary>
/// Declares writer settings as PropSet and PropGet pairs, with flush as the only plain method.
/// </summary>
public interface IMSXML2_IMXWriter : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    /// <summary>
    /// output is the only setting passed as a variant by ref. Every other setter here takes a plain
    /// string or bool.
    /// </summary>
    bool PropSetoutput(ref Gupta.TD.Runtime.Automation.SalVariant rhs);
    bool PropGetoutput(ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool PropSetencoding(string rhs);
    bool PropGetencoding(ref string returnValue);
    bool PropSetbyteOrderMark(bool rhs);
    bool PropGetbyteOrderMark(ref bool returnValue);
    bool PropSetindent(bool rhs);
    bool PropGetindent(ref bool returnValue);
    bool PropSetstandalone(bool rhs);
    bool PropGetstandalone(ref bool returnValue);
    bool PropSetomitXMLDeclaration(bool rhs);
    bool PropGetomitXMLDeclaration(ref bool returnValue);
    bool PropSetversion(string rhs);
    bool PropGetversion(ref string returnValue);
    bool PropSetdisableOutputEscaping(bool rhs);
    bool PropGetdisableOutputEscaping(ref bool returnValue);
    bool flush();
} // IMSXML2_IMXWriter
/// <summary>
/// Adds timeout, wait, option and proxy members to the request members: open, headers, send, abort,
/// status and response readers.
/// </summary>
public interface IMSXML2_IServerXMLHTTPRequest2 : IMSXML2_IServerXMLHTTPRequest {
    /// <summary>
    /// The async flag, user and password are variants by ref, so a caller can pass an empty variant
    /// where it gives no value.
    /// </summary>
    bool open(string bstrMethod, string bstrUrl, ref Gupta.TD.Runtime.Automation.SalVariant varAsync, ref Gupta.TD.Runtime.Automation.SalVariant bstrUser, ref Gupta.TD.Runtime.Automation.SalVariant bstrPassword);
    bool setRequestHeader(string bstrHeader, string bstrValue);
    bool getResponseHeader(string bstrHeader, ref string returnValue);
    bool getAllResponseHeaders(ref string returnValue);
    bool send(ref Gupta.TD.Runtime.Automation.SalVariant varBody);
    bool abort();
    bool PropGetstatus(ref SalDecimal returnValue);
    bool PropGetstatusText(ref string returnValue);
    bool PropGetresponseXML(ref Gupta.TD.Runtime.Automation.SalComProxyClass returnValue);
    bool PropGetresponseText(ref string returnValue);
    bool PropGetresponseBody(ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool PropGetresponseStream(ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool PropGetreadyState(ref SalDecimal returnValue);
    bool PropSetonreadystatechange(ref Gupta.TD.Runtime.Automation.SalComProxyClass rhs);
    /// <summary>
    /// Takes four SalDecimal values in this order: resolve, connect, send, receive.
    /// </summary>
    bool setTimeouts(SalDecimal resolveTimeout, SalDecimal connectTimeout, SalDecimal sendTimeout, SalDecimal receiveTimeout);
    /// <summary>
    /// Returns two bools. The method's own bool reports the call, and returnValue carries the wait
    /// result.
    /// </summary>
    bool waitForResponse(ref Gupta.TD.Runtime.Automation.SalVariant timeoutInSeconds, ref bool returnValue);
    bool getOption(SalDecimal option, ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool setOption(SalDecimal option, ref Gupta.TD.Runtime.Automation.SalVariant value);
    /// <summary>
    /// proxySetting is a SalDecimal, and the server and bypass list are variants by ref.
    /// </summary>
    bool setProxy(SalDecimal proxySetting, ref Gupta.TD.Runtime.Automation.SalVariant varProxyServer, ref Gupta.TD.Runtime.Automation.SalVariant varBypassList);
    bool setProxyCredentials(string bstrUserName, string bstrPassword);
} // IMSXML2_IServerXMLHTTPRequest2
/// <summary>
/// Manages prefix declarations in nested contexts through pushContext, pushNodeContext and
/// popContext. getURI returns a variant, not a string.
/// </summary>
public interface IMSXML2_IVBMXNamespaceManager : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool PropSetallowOverride(bool rhs);
    bool PropGetallowOverride(ref bool returnValue);
    bool reset();
    bool pushContext();
    /// <summary>
    /// fDeep is passed by value next to the by-ref context node.
    /// </summary>
    bool pushNodeContext(ref MSXML2_IXMLDOMNode contextNode, bool fDeep);
    bool popContext();
    bool declarePrefix(string prefix, string namespaceURI);
    bool getDeclaredPrefixes(ref MSXML2_IMXNamespacePrefixes returnValue);
    bool getPrefixes(string namespaceURI, ref MSXML2_IMXNamespacePrefixes returnValue);
    bool getURI(string prefix, ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool getURIFromNode(string strPrefix, ref MSXML2_IXMLDOMNode contextNode, ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
} // IMSXML2_IVBMXNamespaceManager
/// <summary>
/// Reads attributes either by position (nIndex) or by name. Names can be given as a URI with a
/// local name, or as a qualified name.
/// </summary>
public interface IMSXML2_IVBSAXAttributes : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool PropGetlength(ref SalDecimal returnValue);
    bool getURI(SalDecimal nIndex, ref string returnValue);
    bool getLocalName(SalDecimal nIndex, ref string returnValue);
    bool getQName(SalDecimal nIndex, ref string returnValue);
    /// <summary>
    /// Looks up a position from a URI and local name. getIndexFromQName does the same from one
    /// qualified name.
    /// </summary>
    bool getIndexFromName(string strURI, string strLocalName, ref SalDecimal returnValue);
    bool getIndexFromQName(string strQName, ref SalDecimal returnValue);
    bool getType(SalDecimal nIndex, ref string returnValue);
    bool getTypeFromName(string strURI, string strLocalName, ref string returnValue);
    bool getTypeFromQName(string strQName, ref string returnValue);
    bool getValue(SalDecimal nIndex, ref string returnValue);
    bool getValueFromName(string strURI, string strLocalName, ref string returnValue);
    bool getValueFromQName(string strQName, ref string returnValue);
} // IMSXML2_IVBSAXAttributes
/// <summary>
/// Every string argument of these callbacks is passed by ref. The locator is set through a ByRef
/// setter.
/// </summary>
public interface IMSXML2_IVBSAXContentHandler : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool PropSetdocumentLocatorByRef(ref MSXML2_IVBSAXLocator rhs);
    bool startDocument();
    bool endDocument();
    bool startPrefixMapping(ref string strPrefix, ref string strURI);
    bool endPrefixMapping(ref string strPrefix);
    /// <summary>
    /// Receives three names by ref and an attributes object typed MSXML2_IVBSAXAttributes.
    /// </summary>
    bool startElement(ref string strNamespaceURI, ref string strLocalName, ref string strQName, ref MSXML2_IVBSAXAttributes oAttributes);
    bool endElement(ref string strNamespaceURI, ref string strLocalName, ref string strQName);
    bool characters(ref string strChars);
    bool ignorableWhitespace(ref string strChars);
    bool processingInstruction(ref string strTarget, ref string strData);
    bool skippedEntity(ref string strName);
} // IMSXML2_IVBSAXContentHandler
public interface IMSXML2_IVBSAXDTDHandler : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool notationDecl(ref string strName, ref string strPublicId, ref string strSystemId);
    bool unparsedEntityDecl(ref string strName, ref string strPublicId, ref string strSystemId, ref string strNotationName);
} // IMSXML2_IVBSAXDTDHandler
public interface IMSXML2_IVBSAXDeclHandler : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool elementDecl(ref string strName, ref string strModel);
    bool attributeDecl(ref string strElementName, ref string strAttributeName, ref string strType, ref string strValueDefault, ref string strValue);
    bool internalEntityDecl(ref string strName, ref string strValue);
    bool externalEntityDecl(ref string strName, ref string strPublicId, ref string strSystemId);
} // IMSXML2_IVBSAXDeclHandler
public interface IMSXML2_IVBSAXErrorHandler : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    /// <summary>
    /// All three error callbacks share one signature: locator, message by ref, and an error code as
    /// a SalDecimal.
    /// </summary>
    bool error(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode);
    bool fatalError(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode);
    bool ignorableWarning(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode);
} // IMSXML2_IVBSAXErrorHandler
public interface IMSXML2_IVBSAXLexicalHandler : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool startDTD(ref string strName, ref string strPublicId, ref string strSystemId);
    bool endDTD();
    bool startEntity(ref string strName);
    bool endEntity(ref string strName);
    bool startCDATA();
    bool endCDATA();
    bool comment(ref string strChars);
} // IMSXML2_IVBSAXLexicalHandler
/// <summary>
/// Features are bools and properties are variants. Each of the four handler objects has a getter
/// and a ByRef setter.
/// </summary>
public interface IMSXML2_IVBSAXXMLReader : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool getFeature(string strName, ref bool returnValue);
    bool putFeature(string strName, bool fValue);
    bool getProperty(string strName, ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool putProperty(string strName, ref Gupta.TD.Runtime.Automation.SalVariant varValue);
    bool PropGetentityResolver(ref MSXML2_IVBSAXEntityResolver returnValue);
    bool PropSetentityResolverByRef(ref MSXML2_IVBSAXEntityResolver rhs);
    bool PropGetcontentHandler(ref MSXML2_IVBSAXContentHandler returnValue);
    bool PropSetcontentHandlerByRef(ref MSXML2_IVBSAXContentHandler rhs);
    bool PropGetdtdHandler(ref MSXML2_IVBSAXDTDHandler returnValue);
    bool PropSetdtdHandlerByRef(ref MSXML2_IVBSAXDTDHandler rhs);
    bool PropGeterrorHandler(ref MSXML2_IVBSAXErrorHandler returnValue);
    bool PropSeterrorHandlerByRef(ref MSXML2_IVBSAXErrorHandler rhs);
    bool PropGetbaseURL(ref string returnValue);
    /// <summary>
    /// The base URL setters take a plain string by value, unlike the handler setters.
    /// </summary>
    bool PropSetbaseURL(string rhs);
    bool PropGetsecureBaseURL(ref string returnValue);
    bool PropSetsecureBaseURL(string rhs);
    /// <summary>
    /// parse takes its input as a variant by ref, while parseURL takes a string.
    /// </summary>
    bool parse(ref Gupta.TD.Runtime.Automation.SalVariant varInput);
    bool parseURL(string strURL);
} // IMSXML2_IVBSAXXMLReader
/// <summary>
/// Declares node members first (navigation, child editing, cloning, text, typed values, XPath
/// selection, transforms), then document members (creation, loading, saving, parse flags, schemas,
/// validation, properties, importNode).
/// </summary>
public interface IMSXML2_IXMLDOMDocument3 : IMSXML2_IXMLDOMDocument2 {
    bool PropGetnodeName(ref string returnValue);
    bool PropGetnodeValue(ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool PropSetnodeValue(ref Gupta.TD.Runtime.Automation.SalVariant rhs);
    bool PropGetnodeType(ref SalDecimal returnValue);
    bool PropGetparentNode(ref MSXML2_IXMLDOMNode returnValue);
    bool PropGetchildNodes(ref MSXML2_IXMLDOMNodeList returnValue);
    bool PropGetfirstChild(ref MSXML2_IXMLDOMNode returnValue);
    bool PropGetlastChild(ref MSXML2_IXMLDOMNode returnValue);
    bool PropGetpreviousSibling(ref MSXML2_IXMLDOMNode returnValue);
    bool PropGetnextSibling(ref MSXML2_IXMLDOMNode returnValue);
    bool PropGetattributes(ref MSXML2_IXMLDOMNamedNodeMap returnValue);
    /// <summary>
    /// refChild is a variant, not a node, so the insertion point can be passed in a general form.
    /// </summary>
    bool insertBefore(ref MSXML2_IXMLDOMNode newChild, ref Gupta.TD.Runtime.Automation.SalVariant refChild, ref MSXML2_IXMLDOMNode returnValue);
    bool replaceChild(ref MSXML2_IXMLDOMNode newChild, ref MSXML2_IXMLDOMNode oldChild, ref MSXML2_IXMLDOMNode returnValue);
    bool removeChild(ref MSXML2_IXMLDOMNode childNode, ref MSXML2_IXMLDOMNode returnValue);
    bool appendChild(ref MSXML2_IXMLDOMNode newChild, ref MSXML2_IXMLDOMNode returnValue);
    bool hasChildNodes(ref bool returnValue);
    bool PropGetownerDocument(ref MSXML2_IXMLDOMDocument returnValue);
    bool cloneNode(bool deep, ref MSXML2_IXMLDOMNode returnValue);
    bool PropGetnodeTypeString(ref string returnValue);
    bool PropGettext(ref string returnValue);
    bool PropSettext(string rhs);
    bool PropGetspecified(ref bool returnValue);
    bool PropGetdefinition(ref MSXML2_IXMLDOMNode returnValue);
    bool PropGetnodeTypedValue(ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool PropSetnodeTypedValue(ref Gupta.TD.Runtime.Automation.SalVariant rhs);
    bool PropGetdataType(ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool PropSetdataType(string rhs);
    bool PropGetxml(ref string returnValue);
    bool transformNode(ref MSXML2_IXMLDOMNode stylesheet, ref string returnValue);
    bool selectNodes(string queryString, ref MSXML2_IXMLDOMNodeList returnValue);
    bool selectSingleNode(string queryString, ref MSXML2_IXMLDOMNode returnValue);
    bool PropGetparsed(ref bool returnValue);
    bool PropGetnamespaceURI(ref string returnValue);
    bool PropGetprefix(ref string returnValue);
    bool PropGetbaseName(ref string returnValue);
    bool transformNodeToObject(ref MSXML2_IXMLDOMNode stylesheet, ref Gupta.TD.Runtime.Automation.SalVariant outputObject);
    bool PropGetdoctype(ref MSXML2_IXMLDOMDocumentType returnValue);
    bool PropGetimplementation(ref MSXML2_IXMLDOMImplementation returnValue);
    bool PropGetdocumentElement(ref MSXML2_IXMLDOMElement returnValue);
    bool PropSetdocumentElementByRef(ref MSXML2_IXMLDOMElement rhs);
    bool createElement(string tagName, ref MSXML2_IXMLDOMElement returnValue);
    bool createDocumentFragment(ref MSXML2_IXMLDOMDocumentFragment returnValue);
    bool createTextNode(string data, ref MSXML2_IXMLDOMText returnValue);
    bool createComment(string data, ref MSXML2_IXMLDOMComment returnValue);
    bool createCDATASection(string data, ref MSXML2_IXMLDOMCDATASection returnValue);
    bool createProcessingInstruction(string target, string data, ref MSXML2_IXMLDOMProcessingInstruction returnValue);
    bool createAttribute(string name, ref MSXML2_IXMLDOMAttribute returnValue);
    bool createEntityReference(string name, ref MSXML2_IXMLDOMEntityReference returnValue);
    bool getElementsByTagName(string tagName, ref MSXML2_IXMLDOMNodeList returnValue);
    bool createNode(ref Gupta.TD.Runtime.Automation.SalVariant type, string name, string namespaceURI, ref MSXML2_IXMLDOMNode returnValue);
    bool nodeFromID(string idString, ref MSXML2_IXMLDOMNode returnValue);
    /// <summary>
    /// load reads from a variant source, and loadXML reads from a string. Each hands its own bool
    /// through returnValue, apart from the method's bool.
    /// </summary>
    bool load(ref Gupta.TD.Runtime.Automation.SalVariant xmlSource, ref bool returnValue);
    bool PropGetreadyState(ref SalDecimal returnValue);
    bool PropGetparseError(ref MSXML2_IXMLDOMParseError returnValue);
    bool PropGeturl(ref string returnValue);
    bool PropGetasync(ref bool returnValue);
    bool PropSetasync(bool rhs);
    bool abort();
    bool loadXML(string bstrXML, ref bool returnValue);
    /// <summary>
    /// save takes the destination as a variant by ref.
    /// </summary>
    bool save(ref Gupta.TD.Runtime.Automation.SalVariant destination);
    bool PropGetvalidateOnParse(ref bool returnValue);
    bool PropSetvalidateOnParse(bool rhs);
    bool PropGetresolveExternals(ref bool returnValue);
    bool PropSetresolveExternals(bool rhs);
    bool PropGetpreserveWhiteSpace(ref bool returnValue);
    bool PropSetpreserveWhiteSpace(bool rhs);
    bool PropSetonreadystatechange(ref Gupta.TD.Runtime.Automation.SalVariant rhs);
    bool PropSetondataavailable(ref Gupta.TD.Runtime.Automation.SalVariant rhs);
    bool PropSetontransformnode(ref Gupta.TD.Runtime.Automation.SalVariant rhs);
    bool PropGetnamespaces(ref MSXML2_IXMLDOMSchemaCollection returnValue);
    bool PropGetschemas(ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool PropSetschemasByRef(ref Gupta.TD.Runtime.Automation.SalVariant rhs);
    bool validate(ref MSXML2_IXMLDOMParseError returnValue);
    bool setProperty(string name, ref Gupta.TD.Runtime.Automation.SalVariant value);
    bool getProperty(string name, ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool validateNode(ref MSXML2_IXMLDOMNode node, ref MSXML2_IXMLDOMParseError returnValue);
    /// <summary>
    /// deep is passed by value, as in cloneNode.
    /// </summary>
    bool importNode(ref MSXML2_IXMLDOMNode node, bool deep, ref MSXML2_IXMLDOMNode returnValue);
} // IMSXML2_IXMLDOMDocument3
/// <summary>
/// Keys schemas by namespace URI. PropGetnamespaceURI reads them by SalDecimal position, up to the
/// count from PropGetlength.
/// </summary>
public interface IMSXML2_IXMLDOMSchemaCollection2 : IMSXML2_IXMLDOMSchemaCollection {
    bool add(string namespaceURI, ref Gupta.TD.Runtime.Automation.SalVariant var);
    bool get(string namespaceURI, ref MSXML2_IXMLDOMNode returnValue);
    bool remove(string namespaceURI);
    bool PropGetlength(ref SalDecimal returnValue);
    bool PropGetnamespaceURI(SalDecimal index, ref string returnValue);
    bool addCollection(ref MSXML2_IXMLDOMSchemaCollection otherCollection);
    bool validate();
    bool PropSetvalidateOnLoad(bool rhs);
    bool PropGetvalidateOnLoad(ref bool returnValue);
    bool getSchema(string namespaceURI, ref MSXML2_ISchema returnValue);
    /// <summary>
    /// Maps a node to its declaration, returned as MSXML2_ISchemaItem.
    /// </summary>
    bool getDeclaration(ref MSXML2_IXMLDOMNode node, ref MSXML2_ISchemaItem returnValue);
} // IMSXML2_IXMLDOMSchemaCollection2
/// <summary>
/// Declares the request members without the timeout, wait, option and proxy members that
/// IMSXML2_IServerXMLHTTPRequest2 adds.
/// </summary>
public interface IMSXML2_IXMLHTTPRequest : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool open(string bstrMethod, string bstrUrl, ref Gupta.TD.Runtime.Automation.SalVariant varAsync, ref Gupta.TD.Runtime.Automation.SalVariant bstrUser, ref Gupta.TD.Runtime.Automation.SalVariant bstrPassword);
    bool setRequestHeader(string bstrHeader, string bstrValue);
    bool getResponseHeader(string bstrHeader, ref string returnValue);
    bool getAllResponseHeaders(ref string returnValue);
    bool send(ref Gupta.TD.Runtime.Automation.SalVariant varBody);
    bool abort();
    bool PropGetstatus(ref SalDecimal returnValue);
    bool PropGetstatusText(ref string returnValue);
    bool PropGetresponseXML(ref Gupta.TD.Runtime.Automation.SalComProxyClass returnValue);
    bool PropGetresponseText(ref string returnValue);
    bool PropGetresponseBody(ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool PropGetresponseStream(ref Gupta.TD.Runtime.Automation.SalVariant returnValue);
    bool PropGetreadyState(ref SalDecimal returnValue);
    bool PropSetonreadystatechange(ref Gupta.TD.Runtime.Automation.SalComProxyClass rhs);
} // IMSXML2_IXMLHTTPRequest
/// <summary>
/// The interface that MSXML2_IXSLTemplate implements. Its three members match that class's methods
/// one to one.
/// </summary>
public interface IMSXML2_IXSLTemplate : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool PropSetstylesheetByRef(ref MSXML2_IXMLDOMNode rhs);
    bool PropGetstylesheet(ref MSXML2_IXMLDOMNode returnValue);
    bool createProcessor(ref MSXML2_IXSLProcessor returnValue);
} // IMSXML2_IXSLTemplate
/// <summary>
/// Combines the writer settings with the content, declaration, DTD, error and lexical handler
/// interfaces, so one object can take the SAX callbacks.
/// </summary>
public interface IMSXML2_MXHTMLWriter60 : IMSXML2_IMXWriter, IMSXML2_IVBSAXContentHandler, IMSXML2_IVBSAXDeclHandler, IMSXML2_IVBSAXDTDHandler, IMSXML2_IVBSAXErrorHandler, IMSXML2_IVBSAXLexicalHandler, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_MXHTMLWriter60
public interface IMSXML2_MXNamespaceManager60 : IMSXML2_IVBMXNamespaceManager, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_MXNamespaceManager60
/// <summary>
/// Lists the same base interfaces as IMSXML2_MXHTMLWriter60 and adds the same four members.
/// </summary>
public interface IMSXML2_MXXMLWriter60 : IMSXML2_IMXWriter, IMSXML2_IVBSAXContentHandler, IMSXML2_IVBSAXDeclHandler, IMSXML2_IVBSAXDTDHandler, IMSXML2_IVBSAXErrorHandler, IMSXML2_IVBSAXLexicalHandler, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_MXXMLWriter60
/// <summary>
/// Joins the editable and readable attribute interfaces, so one object can be both changed by index
/// and read by name.
/// </summary>
public interface IMSXML2_SAXAttributes60 : IMSXML2_IMXAttributes, IMSXML2_IVBSAXAttributes, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_SAXAttributes60
/// <summary>
/// Adds the four members to the reader interface.
/// </summary>
public interface IMSXML2_SAXXMLReader60 : IMSXML2_IVBSAXXMLReader, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_SAXXMLReader60
public interface IMSXML2_ServerXMLHTTP60 : IMSXML2_IServerXMLHTTPRequest2, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_ServerXMLHTTP60
public interface IMSXML2_XMLHTTP60 : IMSXML2_IXMLHTTPRequest, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_XMLHTTP60
public interface IMSXML2_XMLSchemaCache60 : IMSXML2_IXMLDOMSchemaCollection2, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_XMLSchemaCache60
public interface IMSXML2_XSLTemplate60 : IMSXML2_IXSLTemplate, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    bool CreateEx(string host);
    bool Create();
    bool GetInterface(ref Gupta.TD.Runtime.Automation.SalComProxyClass disp, string iid);
    bool Release();
} // IMSXML2_XSLTemplate60
/// <summary>
/// Each member returns a cWSI_DocSeg or cWSI_DocSegLis. documentosget takes and returns a list
/// object, and the other two take an IdDoc string.
/// </summary>
public interface IWSDocSeg : IWSMaster {
    cWSI_DocSegLis documentosget(cWSI_DocSegLis d);
    cWSI_DocSeg documentourlget(string IdDoc);
    cWSI_DocSeg documentobase64get(string IdDoc);
} // IWSDocSeg
/// <summary>
/// Inicializar returns the cBaseApiWS that Finalizar then takes by ref, so one object goes from the
/// first call to the second.
/// </summary>
public interface IWSMaster : IcBaseApiService {
    /// <summary>
    /// Takes two bools followed by a class name and a function name.
    /// </summary>
    cBaseApiWS Inicializar(bool bBBDD_Erp, bool bBBDD_Conta, string psClassName, string psFunctionName);
    /// <summary>
    /// Returns a SalDecimal instead of the bool used by the automation members.
    /// </summary>
    SalDecimal Finalizar(ref cBaseApiWS App);
} // IWSMaster
/// <summary>
/// authsession takes three strings (Usuario, Password, Token) and returns a cWD_Authsession.
/// </summary>
public interface IWSUsers : IWSMaster {
    cWD_Authsession authsession(string Usuario, string Password, string Token);
} // IWSUsers
/// <summary>
/// cotizacionget and contratacionpost each take one object and return an object of the same type.
/// prueba takes nothing and returns a string.
/// </summary>
public interface IWSMelretroProAut : IWSMaster {
    cWSI_MelretroTarProdAutonomo cotizacionget(cWSI_MelretroTarProdAutonomo d);
    cWSI_MelretroRiesgoAutonomo contratacionpost(cWSI_MelretroRiesgoAutonomo d);
    string prueba();
} // IWSMelretroProAut
/// <summary>
/// Ini takes the same cBaseApiWS by ref as Finalizar and returns a SalDecimal.
/// </summary>
public interface IcBaseApiSQL : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
    SalDecimal Ini(ref cBaseApiWS ccApp);
} // IcBaseApiSQL
// END INTERFACES
} // end NameSpace
