/*
 * Acts as the HTTP client for the obvevio tests. It finds the site folder by walking up from the
 * test binaries to the first directory that contains 002_obvevio/wserp30.ini, and takes the port
 * from that ini file. Post sends a JSON body with "Name: value" headers, reads the body even on
 * HTTP error statuses, and returns the "d" object of the answer. Obj, Success and Codigos then
 * read fields out of that object and its __Meta part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using Xunit;

// The services share process-wide state (cBaseApiService.ServPublico): calls run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace obvevio.Tests
{
    /// <summary>
    /// Calls the running obvevio host (scripts/start.sh) as a client does: POST JSON to
    /// /Servicio.asmx/metodo with headers, answer {"d":{...}}. The port is [Web] Puerto of 002_obvevio/wserp30.ini.
    /// </summary>
    static class Cliente
    {
        /// <summary>
        /// Sitio must stay declared above UrlBase. Static initialisers run in textual order, and
        /// LeerIni, which builds UrlBase, reads Sitio.
        /// </summary>
        public static readonly string Sitio = BuscarSitio();
        public static readonly string UrlBase = "http://127.0.0.1:" + LeerIni("Web", "Puerto") + "/";

        static string BuscarSitio()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // The search stops at the filesystem root, where Parent is null, and that case throws
            // below.
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "002_obvevio", "wserp30.ini")))
                dir = dir.Parent;
            if (dir == null) throw new InvalidOperationException("002_obvevio/wserp30.ini not found");
            return Path.Combine(dir.FullName, "002_obvevio");
        }

        static string LeerIni(string seccion, string clave)
        {
            string actual = null;
            foreach (var linea in File.ReadAllLines(Path.Combine(Sitio, "wserp30.ini")))
            {
                var l = linea.Trim();
                // A line starting with "[" opens a section. A key matches only inside the asked
                // section and only as an exact "clave=" prefix, so "Puerto=8080" under [Web]
                // yields "8080", but "Puerto = 8080" would not match. The first match wins.
                if (l.StartsWith("[")) actual = l.Trim('[', ']');
                else if (actual == seccion && l.StartsWith(clave + "=")) return l.Substring(clave.Length + 1);
            }
            throw new InvalidOperationException("[" + seccion + "] " + clave + " missing in wserp30.ini");
        }

        /// <summary>POSTs json to ruta ("WSDocSeg.asmx/documentosget"); cabeceras are "Name: value". Returns "d".</summary>
        public static Dictionary<string, object> Post(string ruta, string json, params string[] cabeceras)
        {
            var req = (HttpWebRequest)WebRequest.Create(UrlBase + ruta);
            req.Method = "POST";
            req.ContentType = "application/json; charset=utf-8";
            req.Timeout = 120000;
            foreach (var c in cabeceras)
            {
                // Each header is split at its first colon, so "Authorization: Bearer a.b.c" gives
                // name "Authorization" and value "Bearer a.b.c". A header with no colon makes
                // IndexOf return -1 and Substring throw.
                int i = c.IndexOf(':');
                req.Headers[c.Substring(0, i).Trim()] = c.Substring(i + 1).Trim();
            }
            var cuerpo = Encoding.UTF8.GetBytes(json);
            using (var s = req.GetRequestStream()) s.Write(cuerpo, 0, cuerpo.Length);
            string texto;
            try
            {
                using (var resp = req.GetResponse())
                using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8)) texto = r.ReadToEnd();
            }
            catch (WebException e) when (e.Response != null)
            {
                using (var r = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                    throw new Exception(ruta + ": " + e.Message + " " + r.ReadToEnd());
            }
            // The length limit is raised so that large answers, such as base64 file contents,
            // deserialize. If the answer is not a JSON object, or its "d" is missing or not an
            // object, Post throws and includes the raw text.
            var raiz = new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(texto) as Dictionary<string, object>;
            if (raiz == null || !(raiz.ContainsKey("d") && raiz["d"] is Dictionary<string, object>))
                throw new Exception(ruta + ": unexpected answer " + texto);
            return (Dictionary<string, object>)raiz["d"];
        }

        public static Dictionary<string, object> Obj(object o) { return (Dictionary<string, object>)o; }

        /// <summary>
        /// Returns the success flag as a string; the tests compare it with "1" and "0".
        /// </summary>
        public static string Success(Dictionary<string, object> d) { return (string)Obj(d["__Meta"])["success"]; }

        public static List<string> Codigos(Dictionary<string, object> d)
        {
            // When "details" is absent or not an array, the list is empty. Each entry must carry a
            // string "code".
            var detalles = Obj(d["__Meta"])["details"] as object[] ?? new object[0];
            return detalles.Select(x => (string)Obj(x)["code"]).ToList();
        }
    }
}
