using Gupta.TD.Runtime.Automation;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
    
	/// <summary>
	/// Proxy class for calls through the COM interface
	/// IMSXML2_IVBSAXErrorHandler
	/// </summary>
	public class MSXML2_IVBSAXErrorHandler : SalComProxyClass, IMSXML2_IVBSAXErrorHandler	{
		// a reference to a MSXML2_IVBSAXErrorHandler interface
		private IMSXML2_IVBSAXErrorHandler errorHandlerRoot;


		/// <summary>
		/// Creates a new instance of the MSXML2_IVBSAXErrorHandler proxy class
		/// </summary>
		public MSXML2_IVBSAXErrorHandler()
		{
			// The default root is the proxy itself, so calls go to the COM object this instance is
			// bound to.
			errorHandlerRoot = this;
		}


        /// <summary>
		/// Creates a new instance of the MSXML2_IVBSAXErrorHandler proxy class with a different root.
		/// </summary>
		/// <param name="alternateRoot">The interface used as root of this proxy.</param>
		public MSXML2_IVBSAXErrorHandler(IMSXML2_IVBSAXErrorHandler alternateRoot)
		{
			// An alternate root lets a composite proxy, such as the writer, share its COM object
			// with this handler.
			errorHandlerRoot = alternateRoot;
		}

        public virtual bool error(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode)
        {
            bool result = false;

			result = false;

            // Arguments are pushed in the order the COM method declares them; the pop indexes
            // below count from zero in that same order.
            PushObjectByRef(oLocator);
            PushStringByRef(strErrorMessage);
            PushNumber(nErrorCode, 3);
            result = Invoke("error", 1);
            // Popping copies back any value the COM side wrote into the by-ref locator and
            // message.
            PopObject(0, oLocator);
            PopString(1, out strErrorMessage);

            // Clears the pushed arguments so they do not leak into the next call on this proxy.
            FlushArgs();
            return result;
        }

        public virtual bool fatalError(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode)
        {
            bool result = false;

			result = false;

            PushObjectByRef(oLocator);
            PushStringByRef(strErrorMessage);
            PushNumber(nErrorCode, 3);
            result = Invoke("fatalError", 1);
            PopObject(0, oLocator);
            PopString(1, out strErrorMessage);

            FlushArgs();
            return result;
        }

        public virtual bool ignorableWarning(ref MSXML2_IVBSAXLocator oLocator, ref string strErrorMessage, SalDecimal nErrorCode)
        {
            bool result = false;

			result = false;

            PushObjectByRef(oLocator);
            PushStringByRef(strErrorMessage);
            PushNumber(nErrorCode, 3);
            result = Invoke("ignorableWarning", 1);
            PopObject(0, oLocator);
            PopString(1, out strErrorMessage);

            FlushArgs();
            return result;
        }
    }
}
