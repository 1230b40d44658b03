/*
 * Contratacion passes App to ccNT, keeps the caller's request in ccWD_MelretroRiesgoAutonomo and
 * asks ccNT to contract it. Only a nonzero result leads to App.fFinTransaccion, and
 * post-contracting runs only if that did not leave the transaction cancelled. Leer and
 * _RellenarDat return 0 and do nothing else.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    /// <summary>
    /// Runs contracting for a self-employed risk through cMELRETRO_NT and holds the risk data being
    /// contracted.
    /// </summary>
    public class cWSF_MelretroRiesgoAutonomo : SalFunctionalClass, IcWSF_MelretroRiesgoAutonomo
    {
        IcWSF_MelretroRiesgoAutonomo root;

        #region Declaraciones
        public cWD_MelretroRiesgoAutonomo ccWD_MelretroRiesgoAutonomo = new cWD_MelretroRiesgoAutonomo();

        public cMELRETRO_NT ccNT = new cMELRETRO_NT();

        #endregion

        public cWSF_MelretroRiesgoAutonomo()
        {
            root = this;
        }

        public cWSF_MelretroRiesgoAutonomo(IcWSF_MelretroRiesgoAutonomo alternateRoot)
        {
            root = alternateRoot;
        }

        public virtual SalDecimal Contratacion(ref cBaseApiWS App, ref cWD_MelretroRiesgoAutonomo pcWD_MelretroRiesgoAutonomo)
        {
            SalDecimal cRetVal = new decimal(0);
            // ccNT needs App before fContratar runs.
            ccNT.fSetApp(ref App);
            ccWD_MelretroRiesgoAutonomo = pcWD_MelretroRiesgoAutonomo;
            if ((decimal)ccNT.fContratar(ref ccWD_MelretroRiesgoAutonomo) != decimal.Zero)
            {
                // The transaction is closed only after a nonzero fContratar result.
                App.fFinTransaccion();
                if (!App.bTransaccionCancelada)
                {
                    // IdPoliza is text and is converted with SalString.ToNumber; the branch id
                    // comes from ccNT.
                    ccNT.fPostContratacion(SalString.ToNumber(ccWD_MelretroRiesgoAutonomo.IdPoliza), ccNT.nID_RAMO_CIA_CONTRATACION);
                }
            }
            // Returns 0 in every case, so callers learn the outcome only from App's transaction
            // state.
            return cRetVal;
        } // Contratacion


        /// <summary>
        /// Returns 0 and ignores both arguments.
        /// </summary>
        public virtual SalDecimal Leer(ref cBaseApiWS App, string psCodigoCuenta)
        {
            SalDecimal cRetVal = new decimal(0);

            return cRetVal;
        } // Leer


        /// <summary>
        /// Returns 0 without filling anything.
        /// </summary>
        public virtual SalDecimal _RellenarDat()
        {
            SalDecimal cRetVal = new decimal(0);

            return cRetVal;
        } // _RellenarDat
    } // cWSF_MelretroRiesgoAutonomo
} // namespace obvevio
