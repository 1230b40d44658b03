/*
 * Creates and checks JSON Web Tokens for API sessions with the galberex.auth JWT helper.
 * createToken signs a token-data object with a fixed key. getDataFromToken decodes a token string
 * with the same key and rebuilds the object through JavaScriptSerializer. verifyToken applies this
 * to an Authorization header value, then checks the expiry and the user's state in api_usuarios
 * through the caller's SQL handle. Both keys must match, or decoding fails.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Web.Services;
using Gupta.TD.Runtime.SalSystem;
using Sql = Gupta.TD.Runtime.Flat.Sql;
using galberex.auth;

namespace obvevio
{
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
        /// <summary>
        /// Logs the session name and issue time, signs the whole token-data object, and returns the
        /// resulting token string.
        /// </summary>
        public virtual string createToken(ref cWSI_Authsession_TokenData ccWSI_Authsession_TokenData)
        {
            string sJWT = string.Empty;
            b.ccLogger.SaveToLogWS((string) (" Dentro de createToken : " + ccWSI_Authsession_TokenData.sessionName + " " + ccWSI_Authsession_TokenData.payload.iat));
            sJWT = JWT.Create((System.String) "YOUR_JWT_SECRET", (System.Object) ccWSI_Authsession_TokenData);
            b.ccLogger.SaveToLogWS((string) "WSMarcajesToken generado");
            return sJWT;
        }

        public virtual cWSI_Authsession_TokenData getDataFromToken(string argToken)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            // JWT.Decode yields JSON text, which is read first as a loose dictionary so that keys
            // can be removed before typing. A token with no "payload" key throws
            // KeyNotFoundException on the cast below, and verifyToken reports that as 400.
            Dictionary<string, object> dDatos = js.Deserialize<Dictionary<string, object>>(JWT.Decode(argToken, (System.String) "YOUR_JWT_SECRET"));
            // The __Meta messages written with the data are not read back (their details array
            // does not deserialise).
            dDatos.Remove("__Meta");
            ((Dictionary<string, object>) dDatos["payload"]).Remove("__Meta");
            // ConvertToType maps the remaining keys by name onto cWSI_Authsession_TokenData.
            return js.ConvertToType<cWSI_Authsession_TokenData>(dDatos);
        }

        // Checks the Authorization header of a request: 200 valid, 401 no "Bearer " prefix,
        // 400 malformed token, 500 signature not valid, 2 expired, 1 user unknown or not active.
        public virtual SalDecimal verifyToken(ref cBaseApiWS App, string argToken)
        {
            VerifyTokenCtx ctx = new VerifyTokenCtx(this);
            cWSI_Authsession_TokenData ccWSI_Authsession_TokenData = null;
            // The scheme match is case-sensitive and requires exactly one space. Substring(7) then
            // drops those seven characters, and Trim removes any extra whitespace; for example,
            // "Bearer abc" checks "abc".
            if (!argToken.StartsWith("Bearer "))
            {
                return 401;
            }
            try
            {
                ccWSI_Authsession_TokenData = getDataFromToken(argToken.Substring(7).Trim());
            }
            catch (CryptographicException)
            {
                // A CryptographicException from decoding is caught ahead of the general handler
                // and answered with 500. Every other exception is logged and answered with 400.
                return 500;
            }
            catch (Exception e)
            {
                b.ccLogger.SaveToLogWS((string) ("verifyToken : " + e.Message));
                return 400;
            }
            ctx.App = App;
            // The current time becomes a Unix timestamp string, and exp is compared with it as a
            // number. A token whose exp equals the current time is still accepted.
            ctx.sAhora = ccWSI_Authsession_TokenData.dateTimeToUnixTimestamp(ref ctx.App, (SalDate) DateTime.Now);
            if (SalString.ToNumber(ccWSI_Authsession_TokenData.payload.exp) < SalString.ToNumber(ctx.sAhora))
            {
                return 2;
            }
            ctx.sIdUsuario = ccWSI_Authsession_TokenData.payload.uid;
            ctx.sEstado = string.Empty;
            // This uses App's shared dynamic handle. The bind names :sEstado and :sIdUsuario match
            // fields of VerifyTokenCtx, so those fields must keep these names.
            ctx.App.DSSqlPrepare(ctx.App.hSqlDynamic, (string) "SELECT estado INTO :sEstado FROM api_usuarios WHERE id_api_usuarios = :sIdUsuario");
            Sql.VarSetup(ctx.App.hSqlDynamic, new SalContext((IVariableLookup) ctx));
            ctx.App.DSSqlExecute(ctx.App.hSqlDynamic);
            Sql.FetchNext(ctx.App.hSqlDynamic, ref ctx.nIdx, new SalContext((IVariableLookup) ctx));
            // Writes the context's App back through the ref parameter.
            App = ctx.App;
            // Indicator 1 means no row was fetched, so both an unknown user and any state other
            // than "0" give 1.
            if (ctx.nIdx == 1L || ctx.sEstado != "0")
            {
                return 1;
            }
            return 200;
        }

        /// <summary>
        /// Variable scope for the SQL in verifyToken; nIdx receives the fetch indicator.
        /// </summary>
        private class VerifyTokenCtx : SalFunctionContext
        {
            public cBaseApiWS App;
            public string sAhora;
            public string sIdUsuario;
            public string sEstado;
            public SalDecimal nIdx;
            public VerifyTokenCtx(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }
        #endregion
    }
}
