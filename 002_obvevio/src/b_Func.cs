using System;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::b (second part)
    /// The DS* functions the helper classes (c_FuncNum, c_FuncDb, c_FuncSql) call.
    /// </summary>
    public static partial class b
    {
        /// <summary>
        /// A null number becomes 0.
        /// </summary>
        public static SalDecimal DSDefault(ref SalDecimal pnNum)
        {
            if (pnNum == SalDecimal.Null)
            {
                pnNum = 0;
            }
            return pnNum;
        }

        /// <summary>
        /// True for a null number and for 0, which SAL arithmetic takes for null.
        /// </summary>
        public static bool DSNumberNull(SalDecimal pnNum)
        {
            return pnNum == SalDecimal.Null || pnNum == 0;
        }

        public static bool DSExisteTabla(string psTabla)
        {
            return new c_FuncDb().ExisteTabla(psTabla);
        }
    }
}
