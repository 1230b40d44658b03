/*
 * Forwards lexical SAX events to a COM object by member name through SalComProxyClass helpers.
 * These events are DTD, entity and CDATA boundaries, plus comments. Start and end arrive as
 * separate calls, and the proxy keeps no count of them and does not check that they pair up. Every
 * string argument is pushed by reference and popped back from its own push position after Invoke.
 * As a result, the caller's variables hold whatever the COM side left in them.
 */
using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for calls through the COM interface
	/// IMSXML2_IVBSAXLexicalHandler
	/// </summary>
	public class MSXML2_IVBSAXLexicalHandler : SalComProxyClass, IMSXML2_IVBSAXLexicalHandler	{
		// a reference to a MSXML2_IVBSAXLexicalHandler interface
		private IMSXML2_IVBSAXLexicalHandler lexicalHandlerRoot;


		/// <summary>
		/// Creates a new instance of the MSXML2_IVBSAXLexicalHandler proxy class
		/// </summary>
		public MSXML2_IVBSAXLexicalHandler()
		{
			// Used when this proxy stands alone; it becomes its own root.
			lexicalHandlerRoot = this;
		}


        /// <summary>
		/// Creates a new instance of the MSXML2_IVBSAXLexicalHandler proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy.</param>
		public MSXML2_IVBSAXLexicalHandler(IMSXML2_IVBSAXLexicalHandler alternateRoot)
		{
			// MSXML2_MXXMLWriter60 builds its jg delegate through the two constructors, with
			// itself or its supplied root.
			lexicalHandlerRoot = alternateRoot;
		}

        /// <summary>
        /// The three strings take positions 0, 1 and 2 and are popped back from those same
        /// positions, so each output lands in its matching ref parameter. Reordering the pushes
        /// without reordering the pops would swap the values.
        /// </summary>
        public virtual bool startDTD(ref string strName, ref string strPublicId, ref string strSystemId)
        {
            bool result = false;

			result = false;

            PushStringByRef(strName);
            PushStringByRef(strPublicId);
            PushStringByRef(strSystemId);
            result = Invoke("startDTD", 1);
            PopString(0, out strName);
            PopString(1, out strPublicId);
            PopString(2, out strSystemId);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// endDTD, startCDATA and endCDATA take no arguments and only invoke.
        /// </summary>
        public virtual bool endDTD()
        {
            bool result = false;

			result = false;

            result = Invoke("endDTD", 1);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// The entity name makes a round trip at position 0, and endEntity handles it the same way.
        /// </summary>
        public virtual bool startEntity(ref string strName)
        {
            bool result = false;

			result = false;

            PushStringByRef(strName);
            result = Invoke("startEntity", 1);
            PopString(0, out strName);

            FlushArgs();
            return result;
        }

        public virtual bool endEntity(ref string strName)
        {
            bool result = false;

			result = false;

            PushStringByRef(strName);
            result = Invoke("endEntity", 1);
            PopString(0, out strName);

            FlushArgs();
            return result;
        }

        public virtual bool startCDATA()
        {
            bool result = false;

			result = false;

            result = Invoke("startCDATA", 1);

            FlushArgs();
            return result;
        }

        public virtual bool endCDATA()
        {
            bool result = false;

			result = false;

            result = Invoke("endCDATA", 1);

            FlushArgs();
            return result;
        }

        /// <summary>
        /// strChars is pushed by reference and read back from position 0, like the entity names.
        /// </summary>
        public virtual bool comment(ref string strChars)
        {
            bool result = false;

			result = false;

            PushStringByRef(strChars);
            result = Invoke("comment", 1);
            PopString(0, out strChars);

            FlushArgs();
            return result;
        }
    }
}
