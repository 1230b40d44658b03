/*
 * Tests the quote and contract calls of WSMelretroProAut through Cliente.Post, sending both gate
 * headers. Cotizar sends fixed insured data and sums, with the modality, ILT and gran invalidez
 * values open to change. Cotizaciones and Garantia pick quotes and cover lines out of the answer,
 * and Detalle joins the error descriptions. Amounts come back as strings with a comma as the
 * decimal separator. Contracting needs the IdCotizacion of a quote made earlier in the same test,
 * and a quote can be contracted only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Xunit;
using static obvevio.Tests.Cliente;

namespace obvevio.Tests
{
    /// <summary>
    /// WSMelretroProAut over HTTP with the sample tariff of 002_obvevio/db/31_melretro_data.sql (product 1:
    /// per-line IPS 6 % and CLEA 0.15 %, CCS 0.05 per mille on the accident covers, death rated by age).
    /// </summary>
    public class WSMelretroTests
    {
        /// <summary>
        /// Both IdApiRest and TokenDynamic are needed; without the token the gate refuses with
        /// 1001050.
        /// </summary>
        static readonly string[] Cabeceras = { "IdApiRest: 1", "TokenDynamic: sesion-prueba" };

        /// <summary>
        /// All descriptions are joined with " | ", so a Contains check matches a reason wherever it
        /// appears in the list.
        /// </summary>
        static string Detalle(Dictionary<string, object> d)
        {
            var detalles = Obj(d["__Meta"])["details"] as object[] ?? new object[0];
            return string.Join(" | ", detalles.Select(x => (string)Obj(x)["description"]));
        }

        // The insured (born 15/06/1980: 41-55 band of the age table) and the sums of the request.
        static Dictionary<string, object> Cotizar(string modalidad, string ilt = "30,00", string granInvalidez = "30000,00")
        {
            // The request wraps its object in "d", like the answers do. The sums use comma
            // decimals, and the three parameters are inserted without escaping.
            // SACompleHospitalario is sent as 0,00, so that cover is not quoted.
            string json = "{\"d\":{\"ccWD_MelretroTarProdAutonomo\":{\"Asegurado\":{\"Nombre\":\"Ana Garcia\"},\"FechaNacAsegurado\":\"15/06/1980\","
                + "\"FacturacionReal\":\"60000\",\"NumEmpleados\":\"2\",\"Modalidad\":\"" + modalidad + "\",\"SAFlexible\":{"
                + "\"SAILTBaremada\":\"" + ilt + "\",\"SACompleHospitalario\":\"0,00\",\"SAFallecimientoEnferAccidente\":\"20000,00\","
                + "\"SAIPAEnferAccidente\":\"20000,00\",\"SAFallecimientoAccidente\":\"30000,00\",\"SAIPAAccidente\":\"30000,00\","
                + "\"SAGranInvalidezAccidente\":\"" + granInvalidez + "\"}}}}";
            return Cliente.Post("WSMelretroProAut.asmx/cotizacionget", json, Cabeceras);
        }

        static List<Dictionary<string, object>> Cotizaciones(Dictionary<string, object> d)
        {
            // The casts throw when the answer has no Cotizaciones array, so tests that expect
            // errors read Success and Detalle instead.
            return ((object[])Obj(d["ccWD_MelretroTarProdAutonomo"])["Cotizaciones"]).Select(Obj).ToList();
        }

        static Dictionary<string, object> Garantia(Dictionary<string, object> cotizacion, string nombre)
        {
            // Single throws when no line, or more than one line, has that name; tests for an
            // absent cover use DoesNotContain instead.
            return ((object[])cotizacion["Garantias"]).Select(Obj).Single(g => (string)g["Garantia"] == nombre);
        }

        static Dictionary<string, object> Contratar(string idCotizacion)
        {
            // Apart from the quote id, the contract data is fixed: the start date, payment period
            // and method, insured person, and account.
            string json = "{\"d\":{\"ccWD_MelretroRiesgoAutonomo\":{\"IdCotizacion\":\"" + idCotizacion + "\",\"FechaEfecto\":\"01/01/2027\","
                + "\"IdPeriodoPago\":\"2\",\"IdFormaPago\":\"1\",\"Asegurado\":{\"Nombre\":\"Ana Garcia\",\"FechaNac\":\"15/06/1980\","
                + "\"TipoNif\":\"NIF\",\"Nif\":\"12345678Z\"},\"CuentaCCC\":{\"TitularCta\":\"Ana Garcia\",\"Iban\":\"ES9121000418450200051332\"}}}}";
            return Cliente.Post("WSMelretroProAut.asmx/contratacionpost", json, Cabeceras);
        }

        [Fact]
        public void Cotizacion_Flexible_PrimasDeLaTarifa()
        {
            var d = Cotizar("Flexible");
            Assert.Equal("1", Success(d));
            var c = Cotizaciones(d)[0];
            Assert.Equal("Flexible", c["TipoCotizacion"]);
            Assert.True(int.Parse((string)c["IdCotizacion"]) > 0);
            // 255 + 50 + 36 + 18 + 27 + 9 + 3; IPS and CLEA summed per line; CCS of the larger accident cover
            Assert.Equal("398,00", c["PrimaNeta"]);
            // IPS is 6 % of 398, which is 23,88. The total is 398 + 23,88 + 0,59 + 1,50 = 423,97.
            // LEA is 0,59 rather than 0,60, the result of 0,15 % of 398 (0,597), because the
            // per-line amounts are what get summed. CCS is 0,05 per mille of 30000, which is 1,50.
            Assert.Equal("23,88", c["IPS"]);
            Assert.Equal("0,59", c["LEA"]);
            Assert.Equal("1,50", c["CCS"]);
            Assert.Equal("423,97", c["PrimaTotal"]);
        }

        [Fact]
        public void Cotizacion_ReglasDeLasLineas()
        {
            var c = Cotizaciones(Cotizar("Flexible"))[0];
            // sum x rate: 30 x 850 %, 20000 x 2,5 per mille from the age table
            var ilt = Garantia(c, "ILT baremada (euros/dia)");
            Assert.Equal("255,00", ilt["PrimaNeta"]);
            // On the ILT line, 6 % of 255 is 15,30, and 0,15 % of 255 is 0,3825, shown as 0,38.
            Assert.Equal("15,30", ilt["IPS"]);
            Assert.Equal("0,38", ilt["LEA"]);
            Assert.Equal("50,00", Garantia(c, "Fallecimiento por enfermedad o accidente")["PrimaNeta"]);
            // of one company's accident covers only the first with the largest CCS keeps it
            Assert.Equal("1,50", Garantia(c, "Fallecimiento por accidente")["CCS"]);
            Assert.Equal("0,00", Garantia(c, "Incapacidad permanente absoluta por accidente")["CCS"]);
            // the sum of a formula line: MIN(#SAFallecimientoAccidente#*0,1;3000)
            var sepelio = Garantia(c, "Gastos de sepelio");
            // 30000 x 0,1 = 3000, which equals the cap, so the sum is 3000. Its premium of 3,00 is
            // the last term of the 398 total.
            Assert.Equal("3000,00", sepelio["SumaAsegurada"]);
            Assert.Equal("3,00", sepelio["PrimaNeta"]);
            // an asked cover with sum 0 is not taken
            Assert.DoesNotContain(((object[])c["Garantias"]).Select(Obj), g => ((string)g["Garantia"]).StartsWith("Complemento"));
        }

        [Fact]
        public void Cotizacion_PeriodosDePago_RecargoPorFraccionamiento()
        {
            var periodos = ((object[])Cotizaciones(Cotizar("Flexible"))[0]["PeriodosPago"]).Select(Obj).ToDictionary(p => (string)p["Periodo"]);
            // Paying annually gives a single receipt equal to the quote's PrimaTotal.
            Assert.Equal(new object[] { "423,97" }, (object[])periodos["Anual"]["PrimaTotal"]);
            // 2 % surcharge per line (7,96) taxed: 398 + 7,96 + 24,35 + 0,61 + 1,50 = 432,42 in two receipts
            Assert.Equal(new object[] { "217,26", "215,16" }, (object[])periodos["Semestral"]["PrimaTotal"]);
        }

        [Fact]
        public void Cotizacion_Paquetizado_TresNiveles()
        {
            var d = Cotizar("Paquetizado");
            Assert.Equal("1", Success(d));
            var cs = Cotizaciones(d);
            // A package quote returns three levels in this fixed order. The Basico total matches
            // the Flexible quote for the same sums.
            Assert.Equal(new[] { "Basico", "Intermedio", "Upgrade" }, cs.Select(c => (string)c["TipoCotizacion"]).ToArray());
            Assert.Equal(new[] { "423,97", "579,45", "890,42" }, cs.Select(c => (string)c["PrimaTotal"]).ToArray());
            // Each level is stored as a quote of its own, so all three ids differ.
            Assert.Equal(3, cs.Select(c => c["IdCotizacion"]).Distinct().Count());
        }

        [Theory]
        [InlineData("Otra", "30,00", "30000,00", "Modalidad no válida")]
        [InlineData("Flexible", "35,00", "30000,00", "no es un valor permitido (30;40;60)")]
        [InlineData("Flexible", "30,00", "40000,00", "es superior a la máxima 30000,00")]
        public void Cotizacion_NoCuadraConLaPlantilla_Error(string modalidad, string ilt, string granInvalidez, string motivo)
        {
            // The three cases are an unknown modality, an ILT of 35 that is not among 30, 40 and
            // 60, and a gran invalidez sum of 40000 above the 30000 maximum.
            var d = Cotizar(modalidad, ilt, granInvalidez);
            Assert.Equal("0", Success(d));
            Assert.Contains(motivo, Detalle(d));
        }

        [Fact]
        public void Contratacion_DeUnaCotizacion_CreaLaPoliza()
        {
            string idCotizacion = (string)Cotizaciones(Cotizar("Flexible"))[0]["IdCotizacion"];
            var d = Contratar(idCotizacion);
            Assert.Equal("1", Success(d));
            var r = Obj(d["ccWD_MelretroRiesgoAutonomo"]);
            int idPoliza = int.Parse((string)r["IdPoliza"]);
            // NumeroPoliza is IdPoliza left-padded with zeros to ten digits, so 42 becomes
            // "0000000042".
            Assert.Equal(idPoliza.ToString("D10"), r["NumeroPoliza"]);
            // the quote is contracted once
            var otra = Contratar(idCotizacion);
            Assert.Equal("0", Success(otra));
            Assert.Contains("ya está contratada", Detalle(otra));
        }

        [Fact]
        public void Contratacion_CotizacionDesconocida_Error()
        {
            var d = Contratar("999999");
            Assert.Equal("0", Success(d));
            Assert.Contains("No existe la cotización 999999", Detalle(d));
            // A failed contract still returns the object, with an empty IdPoliza.
            Assert.Equal("", Obj(d["ccWD_MelretroRiesgoAutonomo"])["IdPoliza"]);
            // a body without the contract object is an empty request
            var vacio = Cliente.Post("WSMelretroProAut.asmx/contratacionpost", "{}", Cabeceras);
            Assert.Equal("0", Success(vacio));
            Assert.Contains("No existe la cotización", Detalle(vacio));
        }

        [Fact]
        public void Cotizacion_SinToken_RechazadaAunqueAntesHayaUnaLlamadaPublica()
        {
            // The authsession answer is ignored. The next call, which also lacks TokenDynamic,
            // must still be refused, showing that a preceding public call does not let a tokenless
            // request through.
            Cliente.Post("WSUsers.asmx/authsession", "{\"Usuario\":\"prueba\",\"Password\":\"prueba123\",\"Token\":\"\"}", "IdApiRest: 1");
            var d = Cliente.Post("WSMelretroProAut.asmx/cotizacionget", "{}", "IdApiRest: 1");
            Assert.Equal("0", Success(d));
            Assert.Contains("1001050", Codigos(d));
        }

        [Fact]
        public void Prueba_Responde()
        {
            // Built by hand instead of using Cliente.Post, because this answer's "d" is an empty
            // string, not an object, and Post would throw on it.
            var req = (HttpWebRequest)WebRequest.Create(Cliente.UrlBase + "WSMelretroProAut.asmx/prueba");
            req.Method = "POST";
            req.ContentType = "application/json; charset=utf-8";
            var cuerpo = Encoding.UTF8.GetBytes("{}");
            using (var s = req.GetRequestStream()) s.Write(cuerpo, 0, cuerpo.Length);
            using (var resp = req.GetResponse())
            using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                Assert.Equal("{\"d\":\"\"}", r.ReadToEnd());
        }
    }
}
