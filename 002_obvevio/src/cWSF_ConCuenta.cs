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
        public cWD_ConCuenta ccWD_ConCuenta = new cWD_ConCuenta();

        /// <summary>
        /// Uses the same open-ended bounds as the list wrapper.
        /// </summary>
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
        /// Creates a new account object on every call, so objects filled earlier, for example ones
        /// already added to a list, are not overwritten. The values come from whatever row the SQL
        /// class currently holds.
        /// </summary>
        public virtual SalDecimal _RellenarDat()
        {
            SalDecimal cRetVal = new decimal(0);
            ccWD_ConCuenta = new cWD_ConCuenta();
            ccWD_ConCuenta.Codigo = ccSYSARIA_SQL_ConCuentas.sCodigo;
            ccWD_ConCuenta.Descripcion = ccSYSARIA_SQL_ConCuentas.sDescripcion;
            return cRetVal;
        } // _RellenarDat
    } // cWSF_ConCuenta
} // namespace obvevio
