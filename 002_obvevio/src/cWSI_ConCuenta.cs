/*
 * Carries one cWD_ConCuenta account, starting empty, on top of cWSI_Master; the alternate-root
 * constructor also passes that root to the base.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    public class cWSI_ConCuenta : cWSI_Master, IcWSI_ConCuenta
    {
        IcWSI_ConCuenta root;

        #region Declaraciones
        public cWD_ConCuenta ccWD_ConCuenta = new cWD_ConCuenta();

        #endregion

        public cWSI_ConCuenta()
        {
            root = this;
        }

        public cWSI_ConCuenta(IcWSI_ConCuenta alternateRoot) : base(alternateRoot)
        {
            root = alternateRoot;
        }
    } // cWSI_ConCuenta
} // namespace obvevio
