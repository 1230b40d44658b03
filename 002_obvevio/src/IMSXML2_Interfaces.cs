namespace obvevio {
// BEGIN INTERFACES
// Interfaces of the MSXML2 wrapper classes that declare no members of their own; each derives
// from the interface of the wrapper class its class derives from.
public interface IMSXML2_IMXNamespacePrefixes : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IMXNamespacePrefixes
public interface IMSXML2_ISchema : IMSXML2_ISchemaItem {
} // IMSXML2_ISchema
public interface IMSXML2_ISchemaItem : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_ISchemaItem
public interface IMSXML2_IServerXMLHTTPRequest : IMSXML2_IXMLHTTPRequest {
} // IMSXML2_IServerXMLHTTPRequest
public interface IMSXML2_IVBSAXEntityResolver : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IVBSAXEntityResolver
public interface IMSXML2_IVBSAXLocator : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IVBSAXLocator
public interface IMSXML2_IXMLDOMAttribute : IMSXML2_IXMLDOMNode {
} // IMSXML2_IXMLDOMAttribute
public interface IMSXML2_IXMLDOMCDATASection : IMSXML2_IXMLDOMText {
} // IMSXML2_IXMLDOMCDATASection
public interface IMSXML2_IXMLDOMCharacterData : IMSXML2_IXMLDOMNode {
} // IMSXML2_IXMLDOMCharacterData
public interface IMSXML2_IXMLDOMComment : IMSXML2_IXMLDOMCharacterData {
} // IMSXML2_IXMLDOMComment
public interface IMSXML2_IXMLDOMDocument : IMSXML2_IXMLDOMNode {
} // IMSXML2_IXMLDOMDocument
public interface IMSXML2_IXMLDOMDocument2 : IMSXML2_IXMLDOMDocument {
} // IMSXML2_IXMLDOMDocument2
public interface IMSXML2_IXMLDOMDocumentFragment : IMSXML2_IXMLDOMNode {
} // IMSXML2_IXMLDOMDocumentFragment
public interface IMSXML2_IXMLDOMDocumentType : IMSXML2_IXMLDOMNode {
} // IMSXML2_IXMLDOMDocumentType
public interface IMSXML2_IXMLDOMElement : IMSXML2_IXMLDOMNode {
} // IMSXML2_IXMLDOMElement
public interface IMSXML2_IXMLDOMEntityReference : IMSXML2_IXMLDOMNode {
} // IMSXML2_IXMLDOMEntityReference
public interface IMSXML2_IXMLDOMImplementation : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IXMLDOMImplementation
public interface IMSXML2_IXMLDOMNamedNodeMap : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IXMLDOMNamedNodeMap
public interface IMSXML2_IXMLDOMNode : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IXMLDOMNode
public interface IMSXML2_IXMLDOMNodeList : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IXMLDOMNodeList
public interface IMSXML2_IXMLDOMParseError : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IXMLDOMParseError
public interface IMSXML2_IXMLDOMProcessingInstruction : IMSXML2_IXMLDOMNode {
} // IMSXML2_IXMLDOMProcessingInstruction
public interface IMSXML2_IXMLDOMSchemaCollection : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IXMLDOMSchemaCollection
public interface IMSXML2_IXMLDOMText : IMSXML2_IXMLDOMCharacterData {
} // IMSXML2_IXMLDOMText
public interface IMSXML2_IXSLProcessor : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass {
} // IMSXML2_IXSLProcessor
// END INTERFACES
} // end NameSpace
