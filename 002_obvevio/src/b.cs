using System;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;

namespace obvevio
{
    /// <summary>
    /// class obvevio::b
    /// Global holder of the application: the one logger, the string helper and the DS* functions
    /// its classes call.
    /// </summary>
    public static partial class b
    {
        public static cLogger ccLogger { get { return cLogger.ccLogger; } }
        public static Ic_FuncStr gcStr = new c_FuncStr();

        /// <summary>
        /// Appends a condition to a WHERE clause with " AND ".
        /// </summary>
        public static SalDecimal DSAND(ref string psWhere, string psCondicion)
        {
            psWhere = psWhere + " AND " + psCondicion;
            return 0;
        }

        /// <summary>
        /// Position of a string in an array, -1 when absent.
        /// </summary>
        public static SalDecimal DSArrayFindString(SalArray<string> asLista, string psBuscar)
        {
            return Vis.ArrayFindString(asLista, psBuscar);
        }

        /// <summary>
        /// The date as DD/MM/YYYY, empty for a null date.
        /// </summary>
        public static string DSDateToString(SalDate dtFecha)
        {
            if (dtFecha.IsNull)
            {
                return "";
            }
            return DSCeros(SalDate.Day(dtFecha), 2L) + "/" + DSCeros(SalDate.Month(dtFecha), 2L) + "/" + SalNumber.ToStrX(SalDate.Year(dtFecha), 0L);
        }

        /// <summary>
        /// The number as text left-padded with zeros to nLon characters.
        /// </summary>
        public static string DSCeros(SalDecimal nNum, long nLon)
        {
            return gcStr.Rellenar(SalNumber.ToStrX(nNum, 0L), "0", nLon, 0);
        }

        public static string DSGetDelimitedString(string psCadena, string psInicial, string psFinal)
        {
            return gcStr.GetDelimited(psCadena, psInicial, psFinal);
        }

        public static SalDecimal DSStrToArray(string psStr, ref SalArray<string> asStr, string psSeparador)
        {
            return gcStr.ToArray(psStr, ref asStr, psSeparador);
        }

        /// <summary>
        /// The application object of the request being served on this thread (set by
        /// WSMaster.Inicializar).
        /// </summary>
        [ThreadStatic]
        public static cBaseApiWS App;

        /// <summary>
        /// The number rounded to nDecimales places, halves away from zero.
        /// </summary>
        public static SalDecimal DSRoundDecimal(SalDecimal nNum, int nDecimales)
        {
            if (nNum == SalDecimal.Null)
            {
                return nNum;
            }
            return Math.Round((decimal)nNum, nDecimales, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The integer part of the number (truncated towards zero).
        /// </summary>
        public static SalDecimal DSInt(SalDecimal nNum)
        {
            if (nNum == SalDecimal.Null)
            {
                return nNum;
            }
            return decimal.Truncate((decimal)nNum);
        }

        /// <summary>
        /// Commits the transaction of the session the handle is connected to; 1 when done.
        /// </summary>
        public static SalDecimal DSCommit(Gupta.TD.Runtime.Database.SqlHandle phSql)
        {
            return (phSql != null && Sql.CommitSession(phSql.Session)) ? 1 : 0;
        }
    }
}
