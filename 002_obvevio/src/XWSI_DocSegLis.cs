/*
 * Serves as both the request and the response of the document list. IdPoliza carries the policy id
 * in, and ccWD_DocSegIdLis carries the found documents out from index 0 in an unbounded array.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWSI_DocSegLis
    /// </summary>
    public class cWSI_DocSegLis: cWSI_Master, IcWSI_DocSegLis
    {
        public string IdPoliza = string.Empty;
        public SalArray<cWD_DocSeg_Id> ccWD_DocSegIdLis = new SalArray<cWD_DocSeg_Id>(new Bounds(0, 2147483648L));
        private IcWSI_DocSegLis root;

        #region Construction
        public cWSI_DocSegLis()
        {
            root = this;
        }

        public cWSI_DocSegLis(IcWSI_DocSegLis alternateRoot): base((IcWSI_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
