/*
 * Busqueda and Leer both call Ini on the SQL reader with the caller's App before any query. For
 * each row they call _RellenarDat through root, which copies the reader's sCodigo and sDescripcion
 * into a new cWD_ConCuenta held in ccWD_ConCuenta. Busqueda also stores each of these objects in
 * ccWD_ConCuentaLis.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    /// <summary>
    /// Maps rows read through cSYSARIA_SQL_ConCuentas into account data objects.
    /// </summary>
    public class cWSF_ConCuenta : SalFunctionalClass, IcWSF_ConCuenta
    {
        IcWSF_ConCuenta root;

        #region Declaraciones
        /// <summary>
        /// Holds the most recently mapped account; each _RellenarDat call replaces it with a new
        /// object.
        /// </summary>
        public cWD_ConCuenta ccWD_ConCuenta = new cWD_ConCuenta();

        public SalArray<cWD_ConCuenta> ccWD_ConCuentaLis = new SalArray<cWD_ConCuenta>(new Bounds(0, 2147483648));

        public cSYSARIA_SQL_ConCuentas ccSYSARIA_SQL_ConCuentas = new cSYSARIA_SQL_ConCuentas();

        #endregion

        public cWSF_ConCuenta()
        {
            root = this;
        }

        public cWSF_ConCuenta(IcWSF_ConCuenta alternateRoot)
        {
            root = alternateRoot;
        }

        /// <summary>
        /// Fills ccWD_ConCuentaLis from index 1 with the accounts modified since psFechaMod.
        /// 0 Sin datos, 1 Leido datos
        /// </summary>
        public virtual SalDecimal Busqueda(ref cBaseApiWS App, string psFechaMod)
        {
            SalDecimal nLeido = 0;
            SalDecimal nI = 0;
            // Must come before fBusqueda so the reader has App when it gets its connection.
            ccSYSARIA_SQL_ConCuentas.Ini(ref App);
            if (ccSYSARIA_SQL_ConCuentas.fBusqueda(psFechaMod))
            {
                while (ccSYSARIA_SQL_ConCuentas.fBusquedaLeerSig() == 1)
                {
                    // Index starts at 1 and slot 0 is never written, so three rows fill slots 1, 2
                    // and 3.
                    nI = nI + 1;
                    root._RellenarDat();
                    // Safe to store the reference because _RellenarDat created a new object for
                    // this row, so earlier slots keep their own accounts.
                    ccWD_ConCuentaLis[(int)nI] = ccWD_ConCuenta;
                    // Stays 0 when the query fails or returns no rows.
                    nLeido = 1;
                }
            }
            return nLeido;
        }

        /// <summary>
        /// 0 Sin datos, 1 Leido datos
        /// </summary>
        public virtual SalDecimal Leer(ref cBaseApiWS App, string psCodigoCuenta)
        {
            ccSYSARIA_SQL_ConCuentas.Ini(ref App);
            if (!ccSYSARIA_SQL_ConCuentas.fLeer(psCodigoCuenta))
            {
                return 0;
            }
            root._RellenarDat();
            return 1;
        }

        public virtual SalDecimal _RellenarDat()
        {
            SalDecimal cRetVal = new decimal(0);
            // A new instance on every call keeps entries already stored in ccWD_ConCuentaLis from
            // being overwritten.
            ccWD_ConCuenta = new cWD_ConCuenta();
            ccWD_ConCuenta.Codigo = ccSYSARIA_SQL_ConCuentas.sCodigo;
            ccWD_ConCuenta.Descripcion = ccSYSARIA_SQL_ConCuentas.sDescripcion;
            return cRetVal;
        } // _RellenarDat
    } // cWSF_ConCuenta
} // namespace obvevio
