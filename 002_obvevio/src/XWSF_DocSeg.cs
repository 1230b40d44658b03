/*
 * Business layer behind the document service: it reads records through a cDOC_SEG and maps each
 * one into a cWD_DocSeg. Busqueda fills ccWD_DocSegIdLis with every document of a policy.
 * getDocumento reads one document and either copies its file into the download folder and returns
 * a URL, or returns the file as base64. Old copies are pruned at most once per interval, tracked
 * by a static time shared by all instances, and paths are built by concatenating the App folders
 * with the stored internal name.
 */
using System;
using System.IO;
using System.Web.Services;
using System.Web.Script.Services;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.SalSystem;


namespace obvevio
{
    /// <summary>
    /// class obvevio::cWSF_DocSeg
    /// </summary>
    public partial class cWSF_DocSeg: cWSI_Master, IcWSF_DocSeg
    {
        /// <summary>
        /// The time stays null until the first prune, and _borrardocdescarga treats null as a prune
        /// being due.
        /// </summary>
        public static SalDate dtHoraUltBorrado = default(SalDate);
        public cWD_DocSeg ccWD_DocSeg = new cWD_DocSeg();
        public SalArray<cWD_DocSeg_Id> ccWD_DocSegIdLis = new SalArray<cWD_DocSeg_Id>(new Bounds(0, 2147483648L));
        public cDOC_SEG ccDOC_SEG = new cDOC_SEG();
        private IcWSF_DocSeg root;

        private class DocumentoContext: SalFunctionContext
        {
            public DocumentoContext(IVariableLookup pCtx): base(pCtx)
            {
            }

            public cBaseApiWS App;
            public SalDecimal nInd;
            public string psIdDoc;
            public string psTipoFileData;
            public string sDocNombreInterno;
        }
        #region Construction
        public cWSF_DocSeg()
        {
            root = this;
        }

        public cWSF_DocSeg(IcWSF_DocSeg alternateRoot): base((IcWSI_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion

        #region Funciones

        /// <summary>
        /// virtual method obvevio::cWSF_DocSeg::_borrardocdescarga
        /// </summary>
        public virtual SalDecimal _borrardocdescarga(string psDirLocalDownload)
        {
            SalDecimal gs = (SalDecimal) 0M;
            SalDate dtHoraActual = default(SalDate);

            dtHoraActual = (SalDate) System.DateTime.Now;
            // A prune runs when the last prune time is null, or when that time plus 0.005 in
            // SalDate arithmetic is earlier than now. The static time is set before the scan, so a
            // failing scan still waits out the interval.
            if (dtHoraUltBorrado + 0.005M < dtHoraActual == true || dtHoraUltBorrado.IsNull == true) {
                b.ccLogger.SaveToLogWS((string) "borrado borrando");
                dtHoraUltBorrado = dtHoraActual;
                try {
                    // The cut-off is 0.001 days before now, which is 86.4 seconds. Only older
                    // files that carry the Archive attribute are deleted, so a copy made for a URL
                    // stays for at least that long.
                    System.DateTime dtLimite = System.DateTime.Now.AddDays(-0.001);
                    foreach (FileInfo fiArchivo in new DirectoryInfo(psDirLocalDownload).GetFiles()) {
                        // Each failed deletion is swallowed so that the remaining files are still
                        // tried. The outer catch also hides a missing or unreadable folder.
                        try {
                            if (fiArchivo.CreationTime < dtLimite && (fiArchivo.Attributes & FileAttributes.Archive) == FileAttributes.Archive) {
                                fiArchivo.Delete();
                            }
                        }
                        catch (Exception) {
                        }
                    }
                }
                catch (Exception) {
                }
            }

            return (SalDecimal) gs;
        }

        /// <summary>
        /// virtual method obvevio::cWSF_DocSeg::_RellenarDat
        /// </summary>
        public virtual SalDecimal _RellenarDat()
        {
            SalDecimal gs = (SalDecimal) 0M;

            // A new object is created for each record, so the list entries stored by Busqueda
            // never share one instance; TipoFileData and FileData start empty.
            ccWD_DocSeg = new cWD_DocSeg();
            // Only five record fields are mapped, so NOMBRE_INTERNO stays on ccDOC_SEG and does
            // not reach the response.
            ccWD_DocSeg.IdDoc = (string) SalNumber.ToStrX(ccDOC_SEG.nID_ARCHIVO, 0);
            ccWD_DocSeg.Descripcion = (string) ccDOC_SEG.sDESCRIPCION;
            ccWD_DocSeg.NombreDoc = (string) ccDOC_SEG.sNOMBRE;
            ccWD_DocSeg.TipoDoc = (string) ccDOC_SEG.sEXTENSION;
            ccWD_DocSeg.Categoria = (string) ccDOC_SEG.sCATEGORIA;
            return (SalDecimal) gs;
        }

        /// <summary>
        /// virtual method obvevio::cWSF_DocSeg::Busqueda
        /// Lista los documentos de una póliza desde la posición 0.
        /// </summary>
        public virtual SalDecimal Busqueda(ref cBaseApiWS App, string psIdPoliza)
        {
            SalDecimal nInd = (SalDecimal) 0M;

            ccDOC_SEG.Ini(ref App);
            ccDOC_SEG.fBusqueda(SalString.ToNumber(psIdPoliza));
            // fBusquedaLeerSig returns 1 for each row read and 0 at the end. nInd counts the rows
            // and is also the next free list index.
            while (ccDOC_SEG.fBusquedaLeerSig() == 1) {
                _RellenarDat();
                // The cWD_DocSeg is stored in the list through its base type cWD_DocSeg_Id.
                ccWD_DocSegIdLis[(int) nInd] = ccWD_DocSeg;
                nInd = nInd + 1;
            }
            return (SalDecimal) nInd;
        }

        /// <summary>
        /// virtual method obvevio::cWSF_DocSeg::getDocumento
        /// psTipoFileData "url" devuelve la URL de una copia para descarga, "base64" el contenido.
        /// </summary>
        public virtual SalDecimal getDocumento(ref cBaseApiWS App, string psIdDoc, string psTipoFileData)
        {
            DocumentoContext ctx;

            ctx = new DocumentoContext(this);
            ctx.App = App;
            ctx.psIdDoc = psIdDoc;
            ctx.psTipoFileData = psTipoFileData;
            ccDOC_SEG.Ini(ref App);
            // fLeer returns false when no row was fetched. The response then carries detail
            // 000013, and ccWD_DocSeg is left as it was.
            if (!ccDOC_SEG.fLeer(SalString.ToNumber(ctx.psIdDoc))) {
                App.ccWSI__Meta.AddDetails((string) "000013", (string) "Documento no encontrado", (SalDecimal) 2M);
                return (SalDecimal) 0M;
            }
            _RellenarDat();
            ctx.sDocNombreInterno = ccDOC_SEG.sNOMBRE_INTERNO;
            ccWD_DocSeg.TipoFileData = ctx.psTipoFileData;
            try {
                // Any value other than exactly "url" is served as base64.
                if (ctx.psTipoFileData == "url") {
                    ccWD_DocSeg.FileData = _grabarparadescarga(ref App, ctx.sDocNombreInterno);
                }
                else {
                    // The whole file is read into memory before encoding, and the base64 text is
                    // about four thirds of the file's size.
                    ccWD_DocSeg.FileData = Convert.ToBase64String(File.ReadAllBytes(_Ruta(App.sDirDocumentos + ctx.sDocNombreInterno)));
                }
            }
            catch (IOException) {
                // Only IOException and its subtypes, such as a missing file or folder, lead to
                // detail 000014; other exceptions leave the method. By this point the record
                // fields and TipoFileData are already set.
                App.ccWSI__Meta.AddDetails((string) "000014", (string) "Documento no disponible", (SalDecimal) 2M);
                return (SalDecimal) 0M;
            }
            return (SalDecimal) 1M;
        }

        /// <summary>
        /// virtual method obvevio::cWSF_DocSeg::_grabarparadescarga
        /// Copia el documento a la carpeta de descargas con un nombre único y devuelve su URL.
        /// </summary>
        public virtual string _grabarparadescarga(ref cBaseApiWS App, string psDocNombreInterno)
        {
            string sNombreDescarga;

            // CreateDirectory does nothing if the folder already exists, and it makes sure the
            // copy below has a target.
            Directory.CreateDirectory(_Ruta(App.sDirDescargas));
            _borrardocdescarga(_Ruta(App.sDirDescargas));
            // The new name is a GUID in "N" form (32 hex digits, no dashes) followed by the stored
            // extension, for example 32 digits then ".pdf". A fresh name on each request keeps
            // copies from clashing.
            sNombreDescarga = Guid.NewGuid().ToString("N") + Path.GetExtension(psDocNombreInterno);
            File.Copy(_Ruta(App.sDirDocumentos + psDocNombreInterno), _Ruta(App.sDirDescargas + sNombreDescarga));
            // The URL is App.sAPI_url_base with only the file name appended, not the folder.
            return App.sAPI_url_base + sNombreDescarga;
        }

        /// <summary>
        /// Stored paths use backslashes, and swapping them for the platform separator lets the same
        /// strings work where the separator is '/'. On Windows the path comes back unchanged.
        /// </summary>
        static string _Ruta(string psRuta)
        {
            return psRuta.Replace('\\', Path.DirectorySeparatorChar);
        }
        #endregion
    }
}
