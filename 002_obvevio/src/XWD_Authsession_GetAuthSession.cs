/*
 * Flat string fields for one auth-session lookup result: user ids, name, state with its
 * description, last access and novalida_gmt. Every field starts as an empty string, so an unset
 * value goes out as "" rather than null when the object is serialised.
 */
using System.Web.Services;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWD_Authsession_GetAuthSession
    /// </summary>
    public class cWD_Authsession_GetAuthSession: cWD_Master, IcWD_Authsession_GetAuthSession
    {
        public string idusuario = string.Empty;
        public string idapiusuarios = string.Empty;
        public string nombre = string.Empty;
        public string estado = string.Empty;
        public string estadodesc = string.Empty;
        public string ultimo_acceso = string.Empty;
        public string novalida_gmt = string.Empty;
        private IcWD_Authsession_GetAuthSession root;

        #region Construction
        public cWD_Authsession_GetAuthSession()
        {
            root = this;
        }

        public cWD_Authsession_GetAuthSession(IcWD_Authsession_GetAuthSession alternateRoot): base((IcWD_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
