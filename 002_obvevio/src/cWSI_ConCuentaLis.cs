/*
 * Carries a FechaMod text and an array of cWD_ConCuenta on top of cWSI_Master, the same shapes as
 * the psFechaMod argument and the ccWD_ConCuentaLis array used by cWSF_ConCuenta.Busqueda.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    public class cWSI_ConCuentaLis : cWSI_Master, IcWSI_ConCuentaLis
    {
        IcWSI_ConCuentaLis root;

        #region Declaraciones
        public string FechaMod = string.Empty;
        public SalArray<cWD_ConCuenta> ccWD_ConCuentaLis = new SalArray<cWD_ConCuenta>(new Bounds(0, 2147483648));

        #endregion

        public cWSI_ConCuentaLis()
        {
            root = this;
        }

        public cWSI_ConCuentaLis(IcWSI_ConCuentaLis alternateRoot) : base(alternateRoot)
        {
            root = alternateRoot;
        }
    } // cWSI_ConCuentaLis
} // namespace obvevio
