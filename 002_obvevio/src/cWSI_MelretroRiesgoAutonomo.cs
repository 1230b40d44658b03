/*
 * Carries one cWD_MelretroRiesgoAutonomo, the type that cWSF_MelretroRiesgoAutonomo.Contratacion
 * takes by ref, on top of cWSI_Master; with an alternate root, both this class and its base
 * receive that root.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    public class cWSI_MelretroRiesgoAutonomo : cWSI_Master, IcWSI_MelretroRiesgoAutonomo
    {
        IcWSI_MelretroRiesgoAutonomo root;

        #region Declaraciones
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
