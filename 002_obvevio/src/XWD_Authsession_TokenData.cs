/*
 * Session data as plain strings: session id, name and user id, plus the connection, expiration and
 * lapse times, with the claims in payload. Because payload is created with each instance, a new
 * object never has it null.
 */
using System.Web.Services;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cWD_Authsession_TokenData
    /// </summary>
    public class cWD_Authsession_TokenData: cWD_Master, IcWD_Authsession_TokenData
    {
        public string sessionId = string.Empty;
        public string sessionName = string.Empty;
        public string sessionUserId = string.Empty;
        public string connectionTime = string.Empty;
        public string expirationTime = string.Empty;
        public string lapseTime = string.Empty;
        public cWD_Authsession_TokenPayload payload = new cWD_Authsession_TokenPayload();
        private IcWD_Authsession_TokenData root;

        #region Construction
        public cWD_Authsession_TokenData()
        {
            root = this;
        }

        public cWD_Authsession_TokenData(IcWD_Authsession_TokenData alternateRoot): base((IcWD_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
