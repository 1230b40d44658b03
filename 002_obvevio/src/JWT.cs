// galberex.auth.JWT: this program's own JSON Web Token class, written from its callers in
// XWD_Authsession_Token.cs: Create (createToken) and Decode (getDataFromToken / verifyToken).
// Tokens are signed with HMAC-SHA256 (HS256); the payload object is serialised as JSON.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace galberex.auth
{
    public class JWT
    {
        // header.payload.signature, each part in base64url.
        public static string Create(string secret, object payload)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            string sHeader = Base64UrlEncode(Encoding.UTF8.GetBytes(js.Serialize(new { alg = "HS256", typ = "JWT" })));
            string sPayload = Base64UrlEncode(Encoding.UTF8.GetBytes(js.Serialize(payload)));
            return sHeader + "." + sPayload + "." + Firma(secret, sHeader + "." + sPayload);
        }

        // Returns the payload JSON of a token signed with secret. A malformed token (not three
        // parts, bad base64 or JSON) throws FormatException; a signature that does not match
        // throws CryptographicException.
        public static string Decode(string token, string secret)
        {
            string[] asPartes = token.Split('.');
            string sPayload;
            if (asPartes.Length != 3)
            {
                throw new FormatException("El token no tiene tres partes");
            }
            try
            {
                JavaScriptSerializer js = new JavaScriptSerializer();
                js.DeserializeObject(Encoding.UTF8.GetString(Base64UrlDecode(asPartes[0])));
                sPayload = Encoding.UTF8.GetString(Base64UrlDecode(asPartes[1]));
                js.DeserializeObject(sPayload);
            }
            catch (ArgumentException e)
            {
                throw new FormatException(e.Message, e);
            }
            if (Firma(secret, asPartes[0] + "." + asPartes[1]) != asPartes[2])
            {
                throw new CryptographicException("Firma del token no valida");
            }
            return sPayload;
        }

        static string Firma(string secret, string sDatos)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
            {
                return Base64UrlEncode(hmac.ComputeHash(Encoding.UTF8.GetBytes(sDatos)));
            }
        }

        static string Base64UrlEncode(byte[] abDatos)
        {
            return Convert.ToBase64String(abDatos).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        static byte[] Base64UrlDecode(string sTexto)
        {
            string s = sTexto.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s + new string('=', (4 - s.Length % 4) % 4));
        }
    }
}
