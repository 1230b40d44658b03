/*
 * Three string fields: user id, originating user id and document number. These are the same fields
 * as cWSI_Authsession_TokenPayload_cs, but this class derives from cWD_Master rather than
 * SalFunctionalClass.
 */
using System.Web.Services;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWD_Authsession_TokenPayload_cs
    /// </summary>
    public class cWD_Authsession_TokenPayload_cs: cWD_Master, IcWD_Authsession_TokenPayload_cs
    {
        public string id_usuario = string.Empty;
        public string id_usuario_origen = string.Empty;
        public string numero_documento = string.Empty;
        private IcWD_Authsession_TokenPayload_cs root;

        #region Construction
        public cWD_Authsession_TokenPayload_cs()
        {
            root = this;
        }

        public cWD_Authsession_TokenPayload_cs(IcWD_Authsession_TokenPayload_cs alternateRoot): base((IcWD_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
