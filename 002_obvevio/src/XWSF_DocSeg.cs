using System;
using System.IO;
using System.Web.Services;
using System.Web.Script.Services;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.SalSystem;
using galberex.auth;


namespace obvevio
{
    /// <summary>
    /// class obvevio::cWSF_DocSeg
    /// </summary>
    public partial class cWSF_DocSeg: cWSI_Master, IcWSF_DocSeg
    {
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
            if (dtHoraUltBorrado + 0.005M < dtHoraActual == true || dtHoraUltBorrado.IsNull == true) {
                Globals.ccLogger.SaveToLogWS((string) "borrado borrando");
                dtHoraUltBorrado = dtHoraActual;
                try {
                    System.DateTime dtLimite = System.DateTime.Now.AddDays(-0.001);
                    foreach (FileInfo fiArchivo in new DirectoryInfo(psDirLocalDownload).GetFiles()) {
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

            ccWD_DocSeg = new cWD_DocSeg();
            ccWD_DocSeg.IdDoc = (string) SalNumber.ToStrX(ccDOC_SEG.nID_ARCHIVO, 0);
            ccWD_DocSeg.Descripcion = (string) ccDOC_SEG.sDESCRIPCION;
            ccWD_DocSeg.NombreDoc = (string) ccDOC_SEG.sNOMBRE;
            ccWD_DocSeg.TipoDoc = (string) ccDOC_SEG.sEXTENSION;
            ccWD_DocSeg.Categoria = (string) ccDOC_SEG.sCATEGORIA;
            return (SalDecimal) gs;
        }
        #endregion
    }
}
