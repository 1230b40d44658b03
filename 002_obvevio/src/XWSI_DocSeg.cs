/*
 * Response of a single-document request: the document and its file data in ccWD_DocSeg, created
 * with the object, plus the metadata inherited through cWSI_Master.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWSI_DocSeg
    /// </summary>
    public class cWSI_DocSeg: cWSI_Master, IcWSI_DocSeg
    {
        public cWD_DocSeg ccWD_DocSeg = new cWD_DocSeg();
        private IcWSI_DocSeg root;

        #region Construction
        public cWSI_DocSeg()
        {
            root = this;
        }

        public cWSI_DocSeg(IcWSI_DocSeg alternateRoot): base((IcWSI_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
