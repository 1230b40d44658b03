/*
 * Tests the request gate and the document service through Cliente.Post. Every call except the gate
 * test sends IdApiRest. Without that header the gate answers success "0" with code 99999.
 * documentosget lists a policy's documents keyed by IdDoc. documentobase64get and documentourlget
 * also send TokenDynamic, and the tests compare the returned content byte for byte with the files
 * under the site's db/documentos folder. Without TokenDynamic, documentourlget is refused and
 * returns no FileData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using static obvevio.Tests.Cliente;

namespace obvevio.Tests
{
    /// <summary>The request gate and WSDocSeg over HTTP (sample data: 002_obvevio/db/11_docseg_data.sql).</summary>
    public class WSDocSegTests
    {
        /// <summary>
        /// Written as "Name: value" because Cliente.Post splits each header at its first colon.
        /// </summary>
        const string Api = "IdApiRest: 1";


        // documents of the answer by IdDoc (entries without an IdDoc left out)
        static Dictionary<string, Dictionary<string, object>> Documentos(Dictionary<string, object> d)
        {
            // A missing or non-array list gives an empty result. Entries whose IdDoc is null or
            // empty are dropped, and ToDictionary throws if two entries share an IdDoc.
            var lista = d["ccWD_DocSegIdLis"] as object[] ?? new object[0];
            return lista.Select(Obj).Where(x => !string.IsNullOrEmpty(x["IdDoc"] as string)).ToDictionary(x => (string)x["IdDoc"]);
        }

        static Dictionary<string, object> Lista(string idPoliza, params string[] cabeceras)
        {
            // idPoliza is pasted into the JSON without escaping, so callers pass plain digits.
            return Cliente.Post("WSDocSeg.asmx/documentosget", "{\"ccWSI_DocSegLis\":{\"IdPoliza\":\"" + idPoliza + "\"}}", cabeceras);
        }

        [Fact]
        public void Gate_SinIdApiRest_Error99999()
        {
            // No IdApiRest header is sent, so the gate rejects the call.
            var d = Lista("1001");
            Assert.Equal("0", Success(d));
            Assert.Contains("99999", Codigos(d));
        }

        [Fact]
        public void documentosget_ListaLosDocumentosDeLaPoliza()
        {
            var d = Lista("1001", Api);
            Assert.Equal("1", Success(d));
            var docs = Documentos(d);
            // The keys are sorted before comparing so the test does not depend on the service's
            // list order; ordinal order puts "101" before "102" before "103".
            Assert.Equal(new[] { "101", "102", "103" }, docs.Keys.OrderBy(k => k));
            Assert.Equal("Condiciones generales.pdf", docs["101"]["NombreDoc"]);
            Assert.Equal("Condiciones generales", docs["101"]["Categoria"]);
            Assert.Equal("pdf", docs["101"]["TipoDoc"]);
            Assert.Equal("Condiciones generales de la poliza", docs["101"]["Descripcion"]);
            Assert.Equal("txt", docs["102"]["TipoDoc"]);
            // DESCRIPCION is NULL in the table
            Assert.Equal("", docs["103"]["Descripcion"]);
            Assert.Equal("Anexo.txt", docs["103"]["NombreDoc"]);
        }

        [Fact]
        public void documentosget_PolizaSinDocumentos_ListaVacia()
        {
            var d = Lista("9999", Api);
            Assert.Equal("1", Success(d));
            // A policy with no documents is still a success, with an empty list rather than an
            // error.
            Assert.Empty(Documentos(d));
        }

        [Fact]
        public void documentosget_SinObjetoDePeticion_ErrorSinPoliza()
        {
            // An empty body carries no request object, so there is no policy to look up and the
            // service answers code 000012.
            var d = Cliente.Post("WSDocSeg.asmx/documentosget", "{}", Api);
            Assert.Equal("0", Success(d));
            Assert.Contains("000012", Codigos(d));
        }

        [Fact]
        public void documentobase64get_DevuelveElArchivo()
        {
            var d = Cliente.Post("WSDocSeg.asmx/documentobase64get", "{\"IdDoc\":\"101\"}", Api, "TokenDynamic: sesion-prueba");
            Assert.Equal("1", Success(d));
            var doc = Obj(d["ccWD_DocSeg"]);
            Assert.Equal("101", doc["IdDoc"]);
            Assert.Equal("base64", doc["TipoFileData"]);
            var esperado = File.ReadAllBytes(Path.Combine(Cliente.Sitio, "db", "documentos", "DOC0000101.pdf"));
            // The file is read from disk and base64 encoded here, so the check covers the whole
            // content, not just its length.
            Assert.Equal(Convert.ToBase64String(esperado), doc["FileData"]);
        }

        [Fact]
        public void documentobase64get_IdDesconocido_ErrorSinDatos()
        {
            var d = Cliente.Post("WSDocSeg.asmx/documentobase64get", "{\"IdDoc\":\"999999\"}", Api, "TokenDynamic: sesion-prueba");
            Assert.Equal("0", Success(d));
            Assert.NotEmpty(Codigos(d));
            // Using "as string" with IsNullOrEmpty accepts a missing, null or empty FileData
            // alike.
            Assert.True(string.IsNullOrEmpty(Obj(d["ccWD_DocSeg"])["FileData"] as string));
        }

        [Fact]
        public void documentourlget_ConSesionDinamica_UrlQueDescargaElArchivo()
        {
            // outside production the service always serves document 347
            var d = Cliente.Post("WSDocSeg.asmx/documentourlget", "{\"IdDoc\":\"101\"}", Api, "TokenDynamic: sesion-prueba");
            Assert.Equal("1", Success(d));
            var doc = Obj(d["ccWD_DocSeg"]);
            Assert.Equal("347", doc["IdDoc"]);
            Assert.Equal("url", doc["TipoFileData"]);
            var url = (string)doc["FileData"];
            // The URL points under the host's descargas path; downloading it must give exactly the
            // bytes of DOC0000347.pdf.
            Assert.StartsWith(Cliente.UrlBase + "descargas/", url);
            var esperado = File.ReadAllBytes(Path.Combine(Cliente.Sitio, "db", "documentos", "DOC0000347.pdf"));
            Assert.Equal(esperado, new System.Net.WebClient().DownloadData(url));
        }

        [Fact]
        public void documentourlget_SinAuthorization_Rechazado1001050()
        {
            // Only IdApiRest is sent, without TokenDynamic, so the gate refuses the call with
            // 1001050.
            var d = Cliente.Post("WSDocSeg.asmx/documentourlget", "{\"IdDoc\":\"347\"}", Api);
            Assert.Equal("0", Success(d));
            Assert.Contains("1001050", Codigos(d));
            Assert.True(string.IsNullOrEmpty(Obj(d["ccWD_DocSeg"])["FileData"] as string));
        }
    }
}
