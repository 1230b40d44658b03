/*
 * Holds one entry as 34 string fields, all starting empty, with no behaviour of its own. Amounts,
 * rates, dates and flags are kept as text like every other field.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    public class cWD_ConApunte : SalFunctionalClass, IcWD_ConApunte
    {
        /// <summary>
        /// Set by both constructors; no member shown here reads it.
        /// </summary>
        IcWD_ConApunte root;

        #region Declaraciones
        public string Numero = string.Empty;
        public string Documento = string.Empty;
        public string Fecha = string.Empty;
        public string CodigoCuenta = string.Empty;
        public string Descripcion = string.Empty;
        /// <summary>
        /// Importe, ImporteDivisa, TipoCambio and BaseIva are text, so any parsing or number
        /// formatting is left to the code that fills or reads this object.
        /// </summary>
        public string Importe = string.Empty;
        public string ImporteDivisa = string.Empty;
        public string CodigoDivisa = string.Empty;
        public string TipoCambio = string.Empty;
        public string TipoIva = string.Empty;
        public string BaseIva = string.Empty;
        public string Maestro = string.Empty;
        public string IdMaestro = string.Empty;
        public string DescripcionMaestro = string.Empty;
        public string DocumentoExterno = string.Empty;
        public string NumeroDocumentoExterno = string.Empty;
        public string Pais = string.Empty;
        public string Strategy = string.Empty;
        public string Vintage = string.Empty;
        public string LineaNegocio = string.Empty;
        public string RamoAgrupado = string.Empty;
        public string Aseguradora = string.Empty;
        public string Ejecutivo = string.Empty;
        public string Auxiliar = string.Empty;
        /// <summary>
        /// FechaOperacion, like Fecha, is a plain string with no format enforced here.
        /// </summary>
        public string FechaOperacion = string.Empty;
        public string ExcluirSII = string.Empty;
        public string CodEsquema = string.Empty;
        public string TipoFactura = string.Empty;
        public string TipoId = string.Empty;
        public string Regimen = string.Empty;
        public string TipoRectificativa = string.Empty;
        public string NRectificativa = string.Empty;
        public string TipoNoExenta = string.Empty;
        public string TipoExencion = string.Empty;
        #endregion

        public cWD_ConApunte()
        {
            root = this;
        }

        /// <summary>
        /// Differs from the default constructor only in storing the given object instead of this;
        /// the fields start empty in both cases.
        /// </summary>
        public cWD_ConApunte(IcWD_ConApunte alternateRoot)
        {
            root = alternateRoot;
        }
    } // cWD_ConApunte
} // namespace obvevio
