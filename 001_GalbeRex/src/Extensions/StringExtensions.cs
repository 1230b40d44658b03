namespace GalbeRex.Extensions
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Extension methods for strings.
    /// </summary>
    [ComVisible(false)]
    public static class StringExtensions
    {
        /// <summary>
        /// Appends the condition to the caller's where clause, joined with " AND " when the clause
        /// already holds one.
        /// </summary>
        public static void DSAND(ref string psWhere, string psCondicionAnadir)
        {
            if (!string.IsNullOrEmpty(psCondicionAnadir))
            {
                psWhere += (!string.IsNullOrEmpty(psWhere)) ? " AND " : "";
                psWhere += psCondicionAnadir;
            }
        }

        /// <summary>
        /// Devuelve una string delimitada por la palabra inicial y final.
        /// </summary>
        /// <param name="sCadena">Cadena de origen.</param>
        /// <param name="sPalabraInicial">Palabra inicial para empezar las comprobaciones.</param>
        /// <param name="sPalabraFinal">Palabra con la que termina la comprobación.</param>
        /// <returns>Devuelve la string sin espacios de la cadena delimitada o "" si no ha encontrado ninguna cadena.</returns>
        public static string DSGetDelimitedString(this string sCadena, string sPalabraInicial, string sPalabraFinal)
        {
            // The start is the first match and the end is the last match of the end word.
            int iPosIni = sCadena.IndexOf(sPalabraInicial);
            int iPosFin = sCadena.LastIndexOf(sPalabraFinal);
            // When the start word is missing, reading begins at 0; when the end word is missing,
            // it runs to the end of the string.
            iPosIni = (iPosIni == -1) ? 0 : iPosIni + sPalabraInicial.Length;
            // Example: "a [x] b" with "[" and "]" gives start 3 and length 1, so the result is
            // "x"; if the end comes before the start, the length is negative and Substring throws.
            iPosFin = ((iPosFin == -1) ? sCadena.Length : iPosFin) - iPosIni;
            return sCadena.Substring(iPosIni, iPosFin).Trim();
        }
    }
}
