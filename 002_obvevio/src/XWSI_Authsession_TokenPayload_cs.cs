/*
 * Nested part of a token payload, holding the user id, originating user id and document number as
 * strings. It is the type of the cs field in cWD_Authsession_TokenPayload and derives directly
 * from SalFunctionalClass.
 */
using System.Web.Services;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWSI_Authsession_TokenPayload_cs
    /// </summary>
    public class cWSI_Authsession_TokenPayload_cs: SalFunctionalClass, IcWSI_Authsession_TokenPayload_cs
    {
        public string id_usuario = string.Empty;
        public string id_usuario_origen = string.Empty;
        public string numero_documento = string.Empty;
        private IcWSI_Authsession_TokenPayload_cs root;

        #region Construction
        public cWSI_Authsession_TokenPayload_cs()
        {
            root = this;
        }

        public cWSI_Authsession_TokenPayload_cs(IcWSI_Authsession_TokenPayload_cs alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
