/*
 * Identity and description of one stored document, all as strings: id, description, file name,
 * category and type. It is the element type of the policy list and the base of cWD_DocSeg, and its
 * alternate-root constructor passes nothing to a base.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWD_DocSeg_Id
    /// </summary>
    public class cWD_DocSeg_Id: SalFunctionalClass, IcWD_DocSeg_Id
    {
        public string IdDoc = string.Empty;
        public string Descripcion = string.Empty;
        public string NombreDoc = string.Empty;
        public string Categoria = string.Empty;
        public string TipoDoc = string.Empty;
        private IcWD_DocSeg_Id root;

        #region Construction
        public cWD_DocSeg_Id()
        {
            root = this;
        }

        public cWD_DocSeg_Id(IcWD_DocSeg_Id alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
