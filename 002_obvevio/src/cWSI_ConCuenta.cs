using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.SalSystem.Bif;
using Gupta.TD.Runtime.SalSystem.Mobile;
using Gupta.TD.Runtime.SalSystem.Server;
using Gupta.TD.Runtime.SalSystem.Winfx;
using Gupta.TD.Runtime.SalSystem.Web;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.Export;
using Gupta.TD.Runtime.Mail;
using Gupta.TD.Runtime.Transfer;
using Gupta.TD.Runtime.Windows;
using Gupta.TD.Runtime.Windows.Legacy;
using Gupta.TD.Runtime.WebControls;
using Gupta.TD.Runtime.Wpf;
using Gupta.TD.Runtime.Wpf.Deploy;
using Gupta.TD.Runtime.Wpf.Mail;
using Gupta.TD.Runtime.Wpf.Windows;
using static Gupta.TD.Runtime.SalSystem.SalCommandInterpreter;
using static Gupta.TD.Runtime.SalSystem.SalGlobalExtended;
using static Gupta.TD.Runtime.Windows.Legacy.SalUI;

namespace obvevio
{
    /// <summary>
    /// Service-interface wrapper for a single accounting account on top of cWSI_Master. The
    /// alternate-root constructor also forwards that root to the base class.
    /// </summary>
    public class cWSI_ConCuenta : cWSI_Master, IcWSI_ConCuenta
    {
        IcWSI_ConCuenta root;

        #region Declaraciones
        /// <summary>
        /// Each wrapper owns its own empty account object when it is created.
        /// </summary>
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
