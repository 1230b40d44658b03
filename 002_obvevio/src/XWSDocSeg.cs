/*
 * Script-callable web service with three JSON methods over policy documents. Each method calls
 * Inicializar for the operation and does the work in a fresh cWSF_DocSeg only if the process was
 * not cancelled. It then calls ccWSI__Meta.Result, copies the result and the metadata into a new
 * response object, and calls Finalizar last.
 */
using System.Web.Services;
using System.Web.Script.Services;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::WSDocSeg
    /// </summary>
    [GenerateScriptType(typeof(SalDecimal))]
    [ScriptService]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [WebService(Namespace = "obvevio")]
    public class WSDocSeg: WSMaster, IWSDocSeg
    {
        private IWSDocSeg root;

        #region Constructors

        public WSDocSeg()
        {
            root = this;
        }

        public WSDocSeg(IWSDocSeg alternateRoot): base((IWSMaster) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion

        #region Métodos Web

        /// <summary>
        /// virtual method obvevio::WSDocSeg.documentosget
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public virtual cWSI_DocSegLis documentosget(cWSI_DocSegLis ccWSI_DocSegLis)
        {
            cBaseApiWS ccBaseApiWS = null;
            cWSF_DocSeg ccWSF_DocSeg;
            cWSI_DocSegLis cWSO_DocSegLis;
            ccWSF_DocSeg = new cWSF_DocSeg();
            cWSO_DocSegLis = new cWSI_DocSegLis();

            // A body without the request object is read as an empty request.
            if (ccWSI_DocSegLis == null) ccWSI_DocSegLis = new cWSI_DocSegLis();
            // ServPublico is a static flag shared by every request in the process, so it is set on
            // each call before Inicializar.
            cBaseApiService.ServPublico = true;
            ccBaseApiWS = Inicializar(true, true, "WSDocumento", "documentosget");
            b.ccLogger.SaveToLogWS((string) cBaseApiService.ServClassName + "-" + cBaseApiService.ServOperacion);

            if (!ccBaseApiWS.bProcesoCancelado) {
                // The policy id is passed as a string and converted by Busqueda. A value that
                // converts to 0 adds detail 000012.
                ccWSF_DocSeg.Busqueda(ref ccBaseApiWS, (string) ccWSI_DocSegLis.IdPoliza);
            }

            ccBaseApiWS.ccWSI__Meta.Result();
            // The list is copied even when the process was cancelled, and in that case it is the
            // empty array that cWSF_DocSeg was built with.
            cWSO_DocSegLis.ccWD_DocSegIdLis = ccWSF_DocSeg.ccWD_DocSegIdLis;
            cWSO_DocSegLis.__Meta = ccBaseApiWS.ccWSI__Meta;
            Finalizar(ref ccBaseApiWS);
            return (cWSI_DocSegLis) cWSO_DocSegLis;
        }

        /// <summary>
        /// virtual method obvevio::WSDocSeg.documentourlget
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public virtual cWSI_DocSeg documentourlget(string IdDoc)
        {
            cBaseApiWS ccBaseApiWS = null;
            cWSI_DocSeg ccWSO_DocSeg_Word;
            cWSF_DocSeg ccWSF_DocSeg;
            ccWSO_DocSeg_Word = new cWSI_DocSeg();
            ccWSF_DocSeg = new cWSF_DocSeg();
            // Unlike documentosget, this operation is marked not public.
            cBaseApiService.ServPublico = false;

            ccBaseApiWS = Inicializar(true, true, "WSDocumento", "documentourlget");
            // Outside the production environment the requested id is ignored and a fixed id is
            // read instead.
            if (!(bool) ccBaseApiWS.bEntornoProduccion) {
                IdDoc = (string) "347";
            }

            b.ccLogger.SaveToLogWS((string) cBaseApiService.ServClassName + "-" + cBaseApiService.ServOperacion);
            if (!ccBaseApiWS.bProcesoCancelado) {
                ccWSF_DocSeg.getDocumento(ref ccBaseApiWS, (string) IdDoc, (string) "url");
            }

            ccBaseApiWS.ccWSI__Meta.Result();
            ccWSO_DocSeg_Word.ccWD_DocSeg = ccWSF_DocSeg.ccWD_DocSeg;
            ccWSO_DocSeg_Word.__Meta = ccBaseApiWS.ccWSI__Meta;
            Finalizar(ref ccBaseApiWS);

            return (cWSI_DocSeg) ccWSO_DocSeg_Word;
        }

        /// <summary>
        /// virtual method obvevio::WSDocSeg.documentobase64get
        /// </summary>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(EnableSession = true)]
        public virtual cWSI_DocSeg documentobase64get(string IdDoc)
        {
            cBaseApiWS ccBaseApiWS = null;
            cWSI_DocSeg ccWSO_DocSeg_Word;
            cWSF_DocSeg ccWSF_DocSeg;
            ccWSO_DocSeg_Word = new cWSI_DocSeg();
            ccWSF_DocSeg = new cWSF_DocSeg();
            ccBaseApiWS = Inicializar(true, true, "WSDocumento", "documentobase64get");
            b.ccLogger.SaveToLogWS((string) " documentourlget->  ");
            if (!ccBaseApiWS.bProcesoCancelado) {
                // With "base64", getDocumento reads the whole file into FileData, so the response
                // grows with the document's size.
                ccWSF_DocSeg.getDocumento(ref ccBaseApiWS, (string) IdDoc, (string) "base64");
            }

            ccBaseApiWS.ccWSI__Meta.Result();
            ccWSO_DocSeg_Word.ccWD_DocSeg = ccWSF_DocSeg.ccWD_DocSeg;
            ccWSO_DocSeg_Word.__Meta = ccBaseApiWS.ccWSI__Meta;
            Finalizar(ref ccBaseApiWS);

            return (cWSI_DocSeg) ccWSO_DocSeg_Word;
        }
        #endregion

    }
}
