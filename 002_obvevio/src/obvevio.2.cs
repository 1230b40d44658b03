/*
 * Defines plain data holders for an authentication session, plus a Sal COM proxy layer over a DOM
 * document object. The two cWSI_Authsession classes are bags of public string fields, each
 * starting empty, with no behavior beyond choosing a root instance. MSXML2_DOMDocument60 adds COM
 * object lifetime calls (create, get interface, release) on top of MSXML2_IXMLDOMDocument3. Each
 * wrapper in that class marshals one DOM member call: it pushes the arguments, calls Invoke with
 * the member name and a call-kind code, pops the return value and any by-reference arguments back
 * into the caller's variables, then flushes. Every wrapper returns the Boolean from Invoke, and
 * its pops run whether or not that Boolean is true.
 */
#pragma warning disable
using System;
using System.Windows;
using System.IO.IsolatedStorage;
using Gupta.TD.Runtime.Automation;
using System.Data.SqlClient;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;
namespace obvevio
{
/// <summary>
/// Holds the fields of an authentication session token as strings. iat, exp, uid, un, fn, ln and n
/// all start as string.Empty, so a field that is never filled reads as an empty string rather than
/// null.
/// </summary>
public class cWSI_Authsession_TokenPayload : SalFunctionalClass, IcWSI_Authsession_TokenPayload, IVarLookupFunClass
{
/// <summary>
/// Set by whichever constructor runs: the instance itself by default, or the supplied alternate
/// root, which may be a different object implementing the same interface.
/// </summary>
private IcWSI_Authsession_TokenPayload rootInstance;
	public string iat =string.Empty;
	public string exp =string.Empty;
	public string uid =string.Empty;
	public string un =string.Empty;
	public string fn =string.Empty;
	public string ln =string.Empty;
	public string n =string.Empty;
	/// <summary>
	/// Each payload creates its own cWSI_Authsession_TokenPayload_cs instance when it is
	/// constructed, so this field is non-null from the start and is not shared between payloads.
	/// </summary>
	public cWSI_Authsession_TokenPayload_cs cs =new cWSI_Authsession_TokenPayload_cs();
	public cWSI_Authsession_TokenPayload()
	{
		rootInstance =this;
	}
	/// <summary>
	/// No null check is made here; a null alternateRoot is stored as it is.
	/// </summary>
	public cWSI_Authsession_TokenPayload( IcWSI_Authsession_TokenPayload alternateRoot )
	{
		rootInstance =alternateRoot;
	}
}
/// <summary>
/// Holds a user record as twenty public string fields, each starting empty. Every value is kept as
/// text, with no parsing or checks in this class.
/// </summary>
public class cWSI_Authsession_Usuario : SalFunctionalClass, IcWSI_Authsession_Usuario, IVarLookupFunClass
{
private IcWSI_Authsession_Usuario rootInstance;
	public string IdUsuario =string.Empty;
	public string Usuario =string.Empty;
	public string NombreCompleto =string.Empty;
	public string Tratamiento =string.Empty;
	public string Nombre =string.Empty;
	public string Apellidos =string.Empty;
	public string TipoDoc =string.Empty;
	public string NDocumento =string.Empty;
	public string FNacimiento =string.Empty;
	public string Pais =string.Empty;
	public string Provincia =string.Empty;
	public string Localidad =string.Empty;
	public string Domicilio =string.Empty;
	public string Cp =string.Empty;
	public string Email =string.Empty;
	public string Movil =string.Empty;
	public string MetodoCom =string.Empty;
	public string MetodoComLit =string.Empty;
	public string Estado =string.Empty;
	public string EstadoDesc =string.Empty;
	public cWSI_Authsession_Usuario()
	{
		rootInstance =this;
	}
	public cWSI_Authsession_Usuario( IcWSI_Authsession_Usuario alternateRoot )
	{
		rootInstance =alternateRoot;
	}
}
/// <summary>
/// COM class proxy for a DOM document. It inherits all the DOM member wrappers from
/// MSXML2_IXMLDOMDocument3 and adds only class identity and object lifetime calls.
/// </summary>
public class MSXML2_DOMDocument60 : MSXML2_IXMLDOMDocument3, IMSXML2_DOMDocument60, IVarLookupFunClass
{
private IMSXML2_DOMDocument60 rootInstance;
	public MSXML2_DOMDocument60()
	{
		rootInstance =this;
		// Both constructors assign the same ClassGUID, so an instance names the same COM class
		// whichever constructor built it.
		ClassGUID ="{88D96A05-F192-11D4-A65F-0040963251E5}";
	}
	/// <summary>
	/// Passes the alternate root up the chain, cast to the parent interface. If alternateRoot does
	/// not implement IMSXML2_IXMLDOMDocument3, the cast throws InvalidCastException before this
	/// body runs; a null alternateRoot casts to null without error.
	/// </summary>
	public MSXML2_DOMDocument60( IMSXML2_DOMDocument60 alternateRoot ) : base((IMSXML2_IXMLDOMDocument3)alternateRoot)
	{
		rootInstance =alternateRoot;
		ClassGUID ="{88D96A05-F192-11D4-A65F-0040963251E5}";
	}
	/// <summary>
	/// Alternative to Create that passes a host string through to CoClassCreateObjectEx. Both
	/// methods return the runtime's success flag unchanged.
	/// </summary>
	public virtual System.Boolean CreateEx( System.String host )
	{
		return( CoClassCreateObjectEx(host) );
	}
	public virtual System.Boolean Create()
	{
		return( CoClassCreateObject() );
	}
	/// <summary>
	/// The proxy the runtime substitutes during the call is written back to the caller's reference.
	/// </summary>
	public virtual System.Boolean GetInterface( ref SalComProxyClass disp, System.String iid )
	{
		// The iid string is passed through as given, and the result is CoClassGetInterface's flag.
		return( CoClassGetInterface(ref disp, iid) );
	}
	/// <summary>
	/// Returns CoClassRelease's flag unchanged. Nothing in this class tracks whether Create or
	/// Release has already run.
	/// </summary>
	public virtual System.Boolean Release()
	{
		return( CoClassRelease() );
	}
}
/// <summary>
/// Dispatch wrappers for the document interface, each reaching one COM member by name through
/// Invoke. Invoke's second argument is 1 for a method call, 2 for a property read, 4 for a property
/// write and 8 for a by-reference property write, the same values as the COM IDispatch invocation
/// flags.
/// </summary>
public class MSXML2_IXMLDOMDocument3 : MSXML2_IXMLDOMDocument2, IMSXML2_IXMLDOMDocument3, IVarLookupFunClass
{
private IMSXML2_IXMLDOMDocument3 rootInstance;
	public MSXML2_IXMLDOMDocument3()
	{
		rootInstance =this;
	}
	/// <summary>
	/// Same chaining as the DOMDocument60 constructor, one level down: here the root is cast to
	/// IMSXML2_IXMLDOMDocument2 for the base.
	/// </summary>
	public MSXML2_IXMLDOMDocument3( IMSXML2_IXMLDOMDocument3 alternateRoot ) : base((IMSXML2_IXMLDOMDocument2)alternateRoot)
	{
		rootInstance =alternateRoot;
	}
	/// <summary>
	/// Typical property read: nothing is pushed, Invoke reads the property, and PopString with
	/// index -1 takes the return slot into returnValue. FlushArgs comes only after the pop, so the
	/// value is taken before the argument list is cleared.
	/// </summary>
	public virtual System.Boolean PropGetnodeName( ref System.String returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("nodeName", 2);
		PopString(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// PopVariant receives the SalVariant reference by value rather than as an out slot. It can
	/// only fill the object the caller already holds, so a null returnValue leaves the caller's
	/// variable null.
	/// </summary>
	public virtual System.Boolean PropGetnodeValue( ref SalVariant returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("nodeValue", 2);
		PopVariant(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Property write: the new value is pushed, Invoke is called with 4, and nothing is popped. The
	/// ref parameter is therefore never reassigned by this method.
	/// </summary>
	public virtual System.Boolean PropSetnodeValue( ref SalVariant rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushVariant(rhs);
		__func_result =Invoke("nodeValue", 4);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// nodeType comes back as a SalDecimal through PopNumber, so callers compare it as a number.
	/// </summary>
	public virtual System.Boolean PropGetnodeType( ref SalDecimal returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("nodeType", 2);
		PopNumber(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Object read: PopObject fills the caller's existing MSXML2_IXMLDOMNode proxy. The parameter
	/// is handed to PopObject by value, so a null returnValue cannot receive the node.
	/// </summary>
	public virtual System.Boolean PropGetparentNode( ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("parentNode", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetchildNodes( ref MSXML2_IXMLDOMNodeList returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("childNodes", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetfirstChild( ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("firstChild", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetlastChild( ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("lastChild", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetpreviousSibling( ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("previousSibling", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetnextSibling( ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("nextSibling", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetattributes( ref MSXML2_IXMLDOMNamedNodeMap returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("attributes", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Arguments are pushed in parameter order, so newChild is position 0 and refChild is position
	/// 1. After Invoke, slot -1 gives the inserted node to returnValue and PopObject(0, newChild)
	/// refreshes the caller's newChild proxy. refChild, pushed as a variant, is not popped back.
	/// </summary>
	public virtual System.Boolean insertBefore( ref MSXML2_IXMLDOMNode newChild, ref SalVariant refChild, ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushObjectByRef(newChild);
		PushVariant(refChild);
		__func_result =Invoke("insertBefore", 1);
		PopObject(-1, returnValue);
		PopObject(0, newChild);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// newChild is pushed first and oldChild second, so they sit at positions 0 and 1, and the pops
	/// after Invoke use the same indexes. Changing the push order without changing the pop indexes
	/// would refresh each proxy from the other argument.
	/// </summary>
	public virtual System.Boolean replaceChild( ref MSXML2_IXMLDOMNode newChild, ref MSXML2_IXMLDOMNode oldChild, ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushObjectByRef(newChild);
		PushObjectByRef(oldChild);
		__func_result =Invoke("replaceChild", 1);
		PopObject(-1, returnValue);
		PopObject(0, newChild);
		PopObject(1, oldChild);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Single by-reference argument: the removed node goes to returnValue from slot -1, and
	/// childNode is refreshed from position 0.
	/// </summary>
	public virtual System.Boolean removeChild( ref MSXML2_IXMLDOMNode childNode, ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushObjectByRef(childNode);
		__func_result =Invoke("removeChild", 1);
		PopObject(-1, returnValue);
		PopObject(0, childNode);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Same shape as removeChild: one node is pushed by reference and refreshed from position 0,
	/// and the appended node comes back from slot -1.
	/// </summary>
	public virtual System.Boolean appendChild( ref MSXML2_IXMLDOMNode newChild, ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushObjectByRef(newChild);
		__func_result =Invoke("appendChild", 1);
		PopObject(-1, returnValue);
		PopObject(0, newChild);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Invoked with kind 1 because hasChildNodes is a method, even though it takes no arguments.
	/// The answer arrives through PopBoolean.
	/// </summary>
	public virtual System.Boolean hasChildNodes( ref System.Boolean returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("hasChildNodes", 1);
		PopBoolean(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetownerDocument( ref MSXML2_IXMLDOMDocument returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("ownerDocument", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// deep is pushed by value and is not popped back, unlike the node arguments; true or false
	/// goes straight to the COM method.
	/// </summary>
	public virtual System.Boolean cloneNode( System.Boolean deep, ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushBoolean(deep);
		__func_result =Invoke("cloneNode", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetnodeTypeString( ref System.String returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("nodeTypeString", 2);
		PopString(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGettext( ref System.String returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("text", 2);
		PopString(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Pushes a plain string, so unlike PropSetnodeValue the caller's argument is not passed by
	/// ref.
	/// </summary>
	public virtual System.Boolean PropSettext( System.String rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(rhs);
		__func_result =Invoke("text", 4);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetspecified( ref System.Boolean returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("specified", 2);
		PopBoolean(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetdefinition( ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("definition", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetnodeTypedValue( ref SalVariant returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("nodeTypedValue", 2);
		PopVariant(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropSetnodeTypedValue( ref SalVariant rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushVariant(rhs);
		__func_result =Invoke("nodeTypedValue", 4);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetdataType( ref SalVariant returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("dataType", 2);
		PopVariant(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// dataType is written here as a string but read by PropGetdataType as a SalVariant, so a value
	/// set here comes back in a different wrapper type.
	/// </summary>
	public virtual System.Boolean PropSetdataType( System.String rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(rhs);
		__func_result =Invoke("dataType", 4);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetxml( ref System.String returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("xml", 2);
		PopString(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// The stylesheet node is pushed by reference and refreshed from position 0 after the call. The
	/// transformed output comes back as a string from slot -1.
	/// </summary>
	public virtual System.Boolean transformNode( ref MSXML2_IXMLDOMNode stylesheet, ref System.String returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushObjectByRef(stylesheet);
		__func_result =Invoke("transformNode", 1);
		PopString(-1, out returnValue);
		PopObject(0, stylesheet);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// The query string is passed through unchanged, and the matches come back as a node list proxy
	/// filled by PopObject. selectSingleNode below differs only in the member name and the result
	/// type.
	/// </summary>
	public virtual System.Boolean selectNodes( System.String queryString, ref MSXML2_IXMLDOMNodeList returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(queryString);
		__func_result =Invoke("selectNodes", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean selectSingleNode( System.String queryString, ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(queryString);
		__func_result =Invoke("selectSingleNode", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetparsed( ref System.Boolean returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("parsed", 2);
		PopBoolean(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetnamespaceURI( ref System.String returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("namespaceURI", 2);
		PopString(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetprefix( ref System.String returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("prefix", 2);
		PopString(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetbaseName( ref System.String returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("baseName", 2);
		PopString(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// No return slot is popped, so the transform's output goes to whatever the outputObject
	/// variant refers to. Only stylesheet, at position 0, is written back.
	/// </summary>
	public virtual System.Boolean transformNodeToObject( ref MSXML2_IXMLDOMNode stylesheet, ref SalVariant outputObject )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushObjectByRef(stylesheet);
		PushVariant(outputObject);
		__func_result =Invoke("transformNodeToObject", 1);
		PopObject(0, stylesheet);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetdoctype( ref MSXML2_IXMLDOMDocumentType returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("doctype", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetimplementation( ref MSXML2_IXMLDOMImplementation returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("implementation", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetdocumentElement( ref MSXML2_IXMLDOMElement returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("documentElement", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Uses kind 8 and then refreshes rhs from position 0. This is the only setter in the class
	/// that pops its argument back.
	/// </summary>
	public virtual System.Boolean PropSetdocumentElementByRef( ref MSXML2_IXMLDOMElement rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushObjectByRef(rhs);
		__func_result =Invoke("documentElement", 8);
		PopObject(0, rhs);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean createElement( System.String tagName, ref MSXML2_IXMLDOMElement returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(tagName);
		__func_result =Invoke("createElement", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean createDocumentFragment( ref MSXML2_IXMLDOMDocumentFragment returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("createDocumentFragment", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean createTextNode( System.String data, ref MSXML2_IXMLDOMText returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(data);
		__func_result =Invoke("createTextNode", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean createComment( System.String data, ref MSXML2_IXMLDOMComment returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(data);
		__func_result =Invoke("createComment", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean createCDATASection( System.String data, ref MSXML2_IXMLDOMCDATASection returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(data);
		__func_result =Invoke("createCDATASection", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// target is pushed before data, so they occupy positions 0 and 1 in that order. Neither is
	/// popped back, because both are plain strings.
	/// </summary>
	public virtual System.Boolean createProcessingInstruction( System.String target, System.String data, ref MSXML2_IXMLDOMProcessingInstruction returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(target);
		PushString(data);
		__func_result =Invoke("createProcessingInstruction", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean createAttribute( System.String name, ref MSXML2_IXMLDOMAttribute returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(name);
		__func_result =Invoke("createAttribute", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean createEntityReference( System.String name, ref MSXML2_IXMLDOMEntityReference returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(name);
		__func_result =Invoke("createEntityReference", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean getElementsByTagName( System.String tagName, ref MSXML2_IXMLDOMNodeList returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(tagName);
		__func_result =Invoke("getElementsByTagName", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// type, name and namespaceURI fill positions 0, 1 and 2. type is a variant, so the node kind
	/// is sent in whatever form the caller's SalVariant holds.
	/// </summary>
	public virtual System.Boolean createNode( ref SalVariant type, System.String name, System.String namespaceURI, ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushVariant(type);
		PushString(name);
		PushString(namespaceURI);
		__func_result =Invoke("createNode", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean nodeFromID( System.String idString, ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(idString);
		__func_result =Invoke("nodeFromID", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Two results come back and both need checking. The Boolean from Invoke says whether the call
	/// went through, while returnValue, from slot -1, carries the load method's own answer.
	/// </summary>
	public virtual System.Boolean load( ref SalVariant xmlSource, ref System.Boolean returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushVariant(xmlSource);
		__func_result =Invoke("load", 1);
		PopBoolean(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetreadyState( ref SalDecimal returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("readyState", 2);
		PopNumber(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetparseError( ref MSXML2_IXMLDOMParseError returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("parseError", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGeturl( ref System.String returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("url", 2);
		PopString(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetasync( ref System.Boolean returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("async", 2);
		PopBoolean(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Writes the async flag with kind 4; PropGetasync above reads it back with kind 2 through
	/// PopBoolean.
	/// </summary>
	public virtual System.Boolean PropSetasync( System.Boolean rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushBoolean(rhs);
		__func_result =Invoke("async", 4);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// abort takes no arguments and returns nothing, so only FlushArgs follows Invoke.
	/// </summary>
	public virtual System.Boolean abort()
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("abort", 1);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Same two-result shape as load, but the XML text is pushed as a string instead of a variant
	/// source.
	/// </summary>
	public virtual System.Boolean loadXML( System.String bstrXML, ref System.Boolean returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(bstrXML);
		__func_result =Invoke("loadXML", 1);
		PopBoolean(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// The destination variant is pushed and nothing is popped, so save reports only whether Invoke
	/// succeeded.
	/// </summary>
	public virtual System.Boolean save( ref SalVariant destination )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushVariant(destination);
		__func_result =Invoke("save", 1);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetvalidateOnParse( ref System.Boolean returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("validateOnParse", 2);
		PopBoolean(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropSetvalidateOnParse( System.Boolean rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushBoolean(rhs);
		__func_result =Invoke("validateOnParse", 4);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetresolveExternals( ref System.Boolean returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("resolveExternals", 2);
		PopBoolean(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropSetresolveExternals( System.Boolean rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushBoolean(rhs);
		__func_result =Invoke("resolveExternals", 4);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetpreserveWhiteSpace( ref System.Boolean returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("preserveWhiteSpace", 2);
		PopBoolean(-1, out returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropSetpreserveWhiteSpace( System.Boolean rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushBoolean(rhs);
		__func_result =Invoke("preserveWhiteSpace", 4);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// The event-handler properties are write-only here: there are setters for onreadystatechange,
	/// ondataavailable and ontransformnode, but no matching getters.
	/// </summary>
	public virtual System.Boolean PropSetonreadystatechange( ref SalVariant rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushVariant(rhs);
		__func_result =Invoke("onreadystatechange", 4);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropSetondataavailable( ref SalVariant rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushVariant(rhs);
		__func_result =Invoke("ondataavailable", 4);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropSetontransformnode( ref SalVariant rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushVariant(rhs);
		__func_result =Invoke("ontransformnode", 4);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// The namespaces collection comes back as a schema collection proxy, while PropGetschemas
	/// below returns a plain SalVariant.
	/// </summary>
	public virtual System.Boolean PropGetnamespaces( ref MSXML2_IXMLDOMSchemaCollection returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("namespaces", 2);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	public virtual System.Boolean PropGetschemas( ref SalVariant returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("schemas", 2);
		PopVariant(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// Kind 8 with a variant argument. Unlike PropSetdocumentElementByRef, rhs is not refreshed
	/// after the call.
	/// </summary>
	public virtual System.Boolean PropSetschemasByRef( ref SalVariant rhs )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushVariant(rhs);
		__func_result =Invoke("schemas", 8);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// validate pushes nothing and returns a parse error proxy from slot -1, the same result type
	/// that PropGetparseError yields.
	/// </summary>
	public virtual System.Boolean validate( ref MSXML2_IXMLDOMParseError returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		__func_result =Invoke("validate", 1);
		PopObject(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// name goes to position 0 and the value to position 1. Nothing is popped, so the call's only
	/// output is the Boolean.
	/// </summary>
	public virtual System.Boolean setProperty( System.String name, ref SalVariant value )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(name);
		PushVariant(value);
		__func_result =Invoke("setProperty", 1);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// The property name is the only argument, and the value comes back through PopVariant into the
	/// caller's existing variant.
	/// </summary>
	public virtual System.Boolean getProperty( System.String name, ref SalVariant returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushString(name);
		__func_result =Invoke("getProperty", 1);
		PopVariant(-1, returnValue);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// node is pushed by reference and refreshed from position 0, while the parse error result
	/// comes from slot -1.
	/// </summary>
	public virtual System.Boolean validateNode( ref MSXML2_IXMLDOMNode node, ref MSXML2_IXMLDOMParseError returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushObjectByRef(node);
		__func_result =Invoke("validateNode", 1);
		PopObject(-1, returnValue);
		PopObject(0, node);
		FlushArgs();
		return( __func_result );
	}
	/// <summary>
	/// node at position 0 is refreshed after the call. deep, at position 1, is a plain Boolean and
	/// is not popped.
	/// </summary>
	public virtual System.Boolean importNode( ref MSXML2_IXMLDOMNode node, System.Boolean deep, ref MSXML2_IXMLDOMNode returnValue )
	{
		System.Boolean __func_result;
		__func_result =false;
		PushObjectByRef(node);
		PushBoolean(deep);
		__func_result =Invoke("importNode", 1);
		PopObject(-1, returnValue);
		PopObject(0, node);
		FlushArgs();
		return( __func_result );
	}
}
/// <summary>
/// Node proxy type with no members of its own beyond choosing a root. The wrappers above pop DOM
/// node results into instances of it.
/// </summary>
public class MSXML2_IXMLDOMNode : SalComProxyClass, IMSXML2_IXMLDOMNode, IVarLookupFunClass
{
private IMSXML2_IXMLDOMNode rootInstance;
	public MSXML2_IXMLDOMNode()
	{
		rootInstance =this;
	}
	public MSXML2_IXMLDOMNode( IMSXML2_IXMLDOMNode alternateRoot )
	{
		rootInstance =alternateRoot;
	}
}
/// <summary>
/// Node list proxy, used as the result type of PropGetchildNodes, selectNodes and
/// getElementsByTagName.
/// </summary>
public class MSXML2_IXMLDOMNodeList : SalComProxyClass, IMSXML2_IXMLDOMNodeList, IVarLookupFunClass
{
private IMSXML2_IXMLDOMNodeList rootInstance;
	public MSXML2_IXMLDOMNodeList()
	{
		rootInstance =this;
	}
	public MSXML2_IXMLDOMNodeList( IMSXML2_IXMLDOMNodeList alternateRoot )
	{
		rootInstance =alternateRoot;
	}
}
/// <summary>
/// Proxy for the attribute map that PropGetattributes pops its result into.
/// </summary>
public class MSXML2_IXMLDOMNamedNodeMap : SalComProxyClass, IMSXML2_IXMLDOMNamedNodeMap, IVarLookupFunClass
{
private IMSXML2_IXMLDOMNamedNodeMap rootInstance;
	public MSXML2_IXMLDOMNamedNodeMap()
	{
		rootInstance =this;
	}
	public MSXML2_IXMLDOMNamedNodeMap( IMSXML2_IXMLDOMNamedNodeMap alternateRoot )
	{
		rootInstance =alternateRoot;
	}
}
/// <summary>
/// Document proxy type derived from the node proxy; PropGetownerDocument pops into an instance of
/// it. Its alternate-root constructor casts the root to IMSXML2_IXMLDOMNode for the base, which
/// throws InvalidCastException if the root lacks that interface.
/// </summary>
public class MSXML2_IXMLDOMDocument : MSXML2_IXMLDOMNode, IMSXML2_IXMLDOMDocument, IVarLookupFunClass
{
private IMSXML2_IXMLDOMDocument rootInstance;
	public MSXML2_IXMLDOMDocument()
	{
		rootInstance =this;
	}
	public MSXML2_IXMLDOMDocument( IMSXML2_IXMLDOMDocument alternateRoot ) : base((IMSXML2_IXMLDOMNode)alternateRoot)
	{
		rootInstance =alternateRoot;
	}
}
}
