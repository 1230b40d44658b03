/*
 * Holds one account as two strings, which cWSF_ConCuenta fills from the code and name columns read
 * by cSYSARIA_SQL_ConCuentas.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    public class cWD_ConCuenta : SalFunctionalClass, IcWD_ConCuenta
    {
        IcWD_ConCuenta root;

        #region Declaraciones
        public string Codigo = string.Empty;
        public string Descripcion = string.Empty;
        #endregion

        public cWD_ConCuenta()
        {
            root = this;
        }

        public cWD_ConCuenta(IcWD_ConCuenta alternateRoot)
        {
            root = alternateRoot;
        }
    } // cWD_ConCuenta
} // namespace obvevio
