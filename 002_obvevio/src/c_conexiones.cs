/*
 * An empty marker interface, and a holder for one connection record with an initialised flag and
 * the user and application ids. The flag starts false and the ids start at their defaults.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    public interface Ic_Reg_Conexiones
    {
    }

    /// <summary>
    /// class obvevio::c_Reg_Conexiones
    /// </summary>
    public class c_Reg_Conexiones: SalFunctionalClass, Ic_Reg_Conexiones
    {
        public bool bInicializada = false;
        public SalDecimal nID_USUARIO = default(SalDecimal);
        public SalDecimal nID_APLICACION = default(SalDecimal);
        private Ic_Reg_Conexiones root;

        #region Construction
        public c_Reg_Conexiones()
        {
            root = this;
        }

        public c_Reg_Conexiones(Ic_Reg_Conexiones alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion
    }
}
