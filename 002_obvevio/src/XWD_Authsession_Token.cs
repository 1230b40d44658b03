using System;

using System.IO;
using System.Web.Services;
using Gupta.TD.Runtime.SalSystem;
using galberex.auth;

namespace obvevio
{
    public interface IcWSI_Authsession_Token: IcWSI_Master
    {
        string createToken(ref cWSI_Authsession_TokenData ccWSI_Authsession_TokenData);
    }

    /// <summary>
    /// class obvevio::cWSI_Authsession_Token
    /// </summary>
    public class cWSI_Authsession_Token: cWSI_Master, IcWSI_Authsession_Token
    {
        private IcWSI_Authsession_Token root;

        #region Construction
        public cWSI_Authsession_Token()
        {
            root = this;
        }

        public cWSI_Authsession_Token(IcWSI_Authsession_Token alternateRoot): base((IcWSI_Master) alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion

        #region Functions
        public virtual string createToken(ref cWSI_Authsession_TokenData ccWSI_Authsession_TokenData)
        {
            string sJWT = string.Empty;
            b.ccLogger.SaveToLogWS((string) (" Dentro de createToken : " + ccWSI_Authsession_TokenData.sessionName + " " + ccWSI_Authsession_TokenData.payload.iat));
            sJWT = JWT.Create((System.String) "YOUR_JWT_SECRET", (System.Object) ccWSI_Authsession_TokenData);
            b.ccLogger.SaveToLogWS((string) "WSMarcajesToken generado");
            return sJWT;
        }
        #endregion
    }
}
