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
    /// A data object for one accounting account, made up of a code and a description, both of which
    /// start empty.
    /// </summary>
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
