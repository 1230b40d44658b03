/*
 * Data holder for an authenticated session, with its ids, name, token and the connection,
 * expiration, current and lapse times, all as strings, plus the user record in Usuario, which is
 * created with each instance. It has no behaviour of its own, and the alternate-root constructor
 * passes the root on to cWD_Master.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWD_Authsession
    /// </summary>
    public class cWD_Authsession: cWD_Master, IcWD_Authsession
    {
        public string sessionId = string.Empty;
        public string sessionName = string.Empty;
        public string sessionUserId = string.Empty;
        public string sessionToken = string.Empty;
        public string connectionTime = string.Empty;
        public string expirationTime = string.Empty;
        public string currentTime = string.Empty;
        public string lapseTime = string.Empty;
        public cWD_Users Usuario = new cWD_Users();
        private IcWD_Authsession root;

        #region Construction
        public cWD_Authsession()
        {
            root = this;
        }

        public cWD_Authsession(IcWD_Authsession alternateRoot): base((IcWD_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
