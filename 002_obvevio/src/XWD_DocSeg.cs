/*
 * Adds the file payload to the document identity fields. cWSF_DocSeg sets TipoFileData to the form
 * requested ("url" or "base64") and puts the URL or the base64 content in FileData.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWD_DocSeg
    /// </summary>
    public class cWD_DocSeg: cWD_DocSeg_Id, IcWD_DocSeg
    {
        public string TipoFileData = string.Empty;
        public string FileData = string.Empty;
        private IcWD_DocSeg root;

        #region Construction
        public cWD_DocSeg()
        {
            root = this;
        }

        public cWD_DocSeg(IcWD_DocSeg alternateRoot): base((IcWD_DocSeg_Id) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
