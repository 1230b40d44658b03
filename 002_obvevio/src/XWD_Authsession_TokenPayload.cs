/*
 * Claim set of a session token: the iat and exp times, uid and the short fields un, fn, ln and n,
 * all strings, plus the nested cs object. cs is of the cWSI_ type, not the cWD_ one, and is built
 * with each instance.
 */
using System.Web.Services;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWD_Authsession_TokenPayload
    /// </summary>
    public class cWD_Authsession_TokenPayload: cWD_Master, IcWD_Authsession_TokenPayload
    {
        public string iat = string.Empty;
        public string exp = string.Empty;
        public string uid = string.Empty;
        public string un = string.Empty;
        public string fn = string.Empty;
        public string ln = string.Empty;
        public string n = string.Empty;
        public cWSI_Authsession_TokenPayload_cs cs = new cWSI_Authsession_TokenPayload_cs();
        private IcWD_Authsession_TokenPayload root;

        #region Construction
        public cWD_Authsession_TokenPayload()
        {
            root = this;
        }

        public cWD_Authsession_TokenPayload(IcWD_Authsession_TokenPayload alternateRoot): base((IcWD_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
