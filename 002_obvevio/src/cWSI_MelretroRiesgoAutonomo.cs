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
    /// Service-interface wrapper that carries the self-employed risk data object on top of
    /// cWSI_Master. The second constructor also passes the alternate root to the base class.
    /// </summary>
    public class cWSI_MelretroRiesgoAutonomo : cWSI_Master, IcWSI_MelretroRiesgoAutonomo
    {
        IcWSI_MelretroRiesgoAutonomo root;

        #region Declaraciones
        /// <summary>
        /// Each instance starts with its own empty risk data object.
        /// </summary>
        public cWD_MelretroRiesgoAutonomo ccWD_MelretroRiesgoAutonomo = new cWD_MelretroRiesgoAutonomo();

        #endregion

        public cWSI_MelretroRiesgoAutonomo()
        {
            root = this;
        }

        public cWSI_MelretroRiesgoAutonomo(IcWSI_MelretroRiesgoAutonomo alternateRoot) : base(alternateRoot)
        {
            root = alternateRoot;
        }
    } // cWSI_MelretroRiesgoAutonomo
} // namespace obvevio
