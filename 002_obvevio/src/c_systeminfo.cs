/*
 * Holds an operating-system version as a number and as text, in static fields shared by all
 * instances. GetWindowsVersion returns only the numeric field, which keeps its default until
 * something assigns it.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::c_SystemInfo
    /// </summary>
    public class c_SystemInfo: SalFunctionalClass, Ic_SystemInfo
    {
        public static SalDecimal nOS_Version = default(SalDecimal);
        public static string sOS_Version = string.Empty;
        private Ic_SystemInfo root;

        #region Construction
        public c_SystemInfo()
        {
            root = this;
        }

        public c_SystemInfo(Ic_SystemInfo alternateRoot)
        {
            root = alternateRoot;
        }
        #endregion

        #region Functions
        public virtual SalDecimal GetWindowsVersion()
        {
            return nOS_Version;
        }
        #endregion
    }
}
