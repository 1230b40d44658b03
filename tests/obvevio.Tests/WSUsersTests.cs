/*
 * Tests the login call and the gate's Bearer token check. Login posts credentials, and
 * DocumentoUrl calls documentourlget with IdApiRest and the given headers, so the token under test
 * travels only in Authorization. The rejection tests derive bad tokens from a real login token.
 * Cambiar base64url-decodes the middle part of the token, edits its nested payload object, and
 * re-encodes it. When asked, it re-signs the token with HMAC-SHA256 so that a changed claim passes
 * the signature check and reaches the later rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using Xunit;
using static obvevio.Tests.Cliente;

namespace obvevio.Tests
{
    /// <summary>WSUsers.authsession and the Bearer check of the request gate over HTTP (sample users: 002_obvevio/db/20_usuarios.sql).</summary>
    public class WSUsersTests
    {
        const string Api = "IdApiRest: 1";


        static Dictionary<string, object> Login(string usuario, string password)
        {
            return Cliente.Post("WSUsers.asmx/authsession", "{\"Usuario\":\"" + usuario + "\",\"Password\":\"" + password + "\",\"Token\":\"\"}", Api);
        }

        static Dictionary<string, object> DocumentoUrl(params string[] cabeceras)
        {
            return Cliente.Post("WSDocSeg.asmx/documentourlget", "{\"IdDoc\":\"101\"}", new[] { Api }.Concat(cabeceras).ToArray());
        }

        /// <summary>
        /// Converts to base64url: the "=" padding is dropped, "+" becomes "-" and "/" becomes "_".
        /// </summary>
        static string B64(byte[] b) { return Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_'); }

        static string DeB64(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            // Restores the padding before decoding. A 22-character part gets (4 - 2) % 4 = 2 "="
            // characters, and a length that is a multiple of 4 gets (4 - 0) % 4 = 0.
            return Encoding.UTF8.GetString(Convert.FromBase64String(s + new string('=', (4 - s.Length % 4) % 4)));
        }

        // the token with its payload changed by cambio; signed again with the program's secret when firmar
        static string Cambiar(string token, Action<Dictionary<string, object>> cambio, bool firmar)
        {
            var js = new JavaScriptSerializer();
            var partes = token.Split('.');
            // The cast throws if the decoded part is not a JSON object. The cast in the next step
            // needs a nested "payload" object.
            var datos = (Dictionary<string, object>)js.DeserializeObject(DeB64(partes[1]));
            cambio(Obj(datos["payload"]));
            partes[1] = B64(Encoding.UTF8.GetBytes(js.Serialize(datos)));
            if (firmar)
                using (var h = new HMACSHA256(Encoding.UTF8.GetBytes("YOUR_JWT_SECRET")))
                    partes[2] = B64(h.ComputeHash(Encoding.UTF8.GetBytes(partes[0] + "." + partes[1])));
            return string.Join(".", partes);
        }

        [Fact]
        public void authsession_DevuelveSesionTokenYUsuario()
        {
            var d = Login("prueba", "prueba123");
            Assert.Equal("1", Success(d));
            // A successful login returns a 32-character lowercase hex sessionId and a token of
            // three dot-separated parts.
            Assert.Matches("^[0-9a-f]{32}$", (string)d["sessionId"]);
            Assert.Equal(3, ((string)d["sessionToken"]).Split('.').Length);
            var u = Obj(d["Usuario"]);
            Assert.Equal("1", u["IdUsuario"]);
            Assert.Equal("Ana Prueba Ejemplo", u["NombreCompleto"]);
            Assert.Equal("Activo", u["EstadoDesc"]);
            Assert.Equal("OP007", u["ERPCodigoOperario"]);
        }

        [Fact]
        public void authsession_PasswordIncorrecta_ErrorSinToken()
        {
            var d = Login("prueba", "otra");
            Assert.Equal("0", Success(d));
            Assert.Contains("000E021", Codigos(d));
            // A failed login returns empty strings, not nulls, for the session fields.
            Assert.Equal("", d["sessionToken"]);
            Assert.Equal("", d["sessionId"]);
        }

        [Fact]
        public void documentourlget_ConTokenDelLogin_Pasa()
        {
            var token = (string)Login("prueba", "prueba123")["sessionToken"];
            var d = DocumentoUrl("Authorization: Bearer " + token);
            Assert.Equal("1", Success(d));
            Assert.NotEqual("", Obj(d["ccWD_DocSeg"])["FileData"]);
        }

        [Theory]
        [InlineData("firma", "1001060")]
        [InlineData("mal formado", "1001050")]
        [InlineData("sin Bearer", "1001041")]
        [InlineData("caducado", "1001040")]
        [InlineData("usuario bloqueado", "1001030")]
        public void documentourlget_TokenRechazado(string caso, string codigo)
        {
            // Only the blocked case logs in as "bloqueado"; every other case starts from a valid
            // token for "prueba".
            var token = (string)Login(caso == "usuario bloqueado" ? "bloqueado" : "prueba", "prueba123")["sessionToken"];
            string cabecera = "Bearer " + token;
            // The uid is changed without re-signing, so the old signature no longer matches and
            // the gate answers 1001060.
            if (caso == "firma") cabecera = "Bearer " + Cambiar(token, p => p["uid"] = "2", false);
            // The second part is not JSON and there is no third part, so the gate answers 1001050.
            if (caso == "mal formado") cabecera = "Bearer " + token.Split('.')[0] + ".no-es-json";
            // Without the "Bearer " prefix the gate answers 1001041.
            if (caso == "sin Bearer") cabecera = token;
            // Because the token is re-signed, only the expiry changes; setting exp to 1000000000
            // makes the gate answer 1001040.
            if (caso == "caducado") cabecera = "Bearer " + Cambiar(token, p => p["exp"] = "1000000000", true);
            var d = DocumentoUrl("Authorization: " + cabecera);
            Assert.Equal("0", Success(d));
            Assert.Contains(codigo, Codigos(d));
            Assert.Equal("", Obj(d["ccWD_DocSeg"])["FileData"]);
        }
    }
}
