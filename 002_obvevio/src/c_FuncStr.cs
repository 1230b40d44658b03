using System;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;

namespace obvevio
{
    /// <summary>
    /// class obvevio::c_FuncStr
    /// String helpers held by b.gcStr.
    /// </summary>
    public class c_FuncStr : SalFunctionalClass, Ic_FuncStr, IVarLookupFunClass
    {
        private Ic_FuncStr root;

        public c_FuncStr()
        {
            root = this;
        }

        public c_FuncStr(Ic_FuncStr alternateRoot)
        {
            root = alternateRoot;
        }

        /// <summary>
        /// Appends psCadenAdd to psCadena, with the separator only between non-empty parts.
        /// </summary>
        public virtual SalDecimal Add(ref string psCadena, string psCadenAdd, string psSeparador)
        {
            psCadena = psCadena == "" ? psCadenAdd : psCadena + psSeparador + psCadenAdd;
            return Sal.StrLength(psCadena);
        }

        public virtual SalDecimal Count(string sCadena, string sBuscar)
        {
            if (sBuscar == "")
            {
                return 0;
            }
            return (sCadena.Length - sCadena.Replace(sBuscar, "").Length) / sBuscar.Length;
        }

        /// <summary>
        /// The text between the first sPalabraInicial and the next sPalabraFinal, "" when either is missing.
        /// </summary>
        public virtual string GetDelimited(string sCadena, string sPalabraInicial, string sPalabraFinal)
        {
            int nIni = sCadena.IndexOf(sPalabraInicial, StringComparison.Ordinal);
            if (nIni < 0)
            {
                return "";
            }
            nIni = nIni + sPalabraInicial.Length;
            int nFin = sCadena.IndexOf(sPalabraFinal, nIni, StringComparison.Ordinal);
            return nFin < 0 ? "" : sCadena.Substring(nIni, nFin - nIni);
        }

        public virtual string GetDelimited32k(string sCadena, string sPalabraInicial, string sPalabraFinal)
        {
            return GetDelimited(sCadena, sPalabraInicial, sPalabraFinal);
        }

        /// <summary>
        /// Splits sStr by sSeparador into asStr from index 0; returns the number of pieces (0 for "").
        /// </summary>
        public virtual SalDecimal ToArray(string sStr, ref SalArray<string> asStr, string sSeparador)
        {
            Sal.ArraySetUpperBound(asStr, 1, -1);
            if (sStr == "")
            {
                return 0;
            }
            string[] asPartes = sStr.Split(new string[] { sSeparador }, StringSplitOptions.None);
            for (int i = 0; i < asPartes.Length; i++)
            {
                asStr[i] = asPartes[i];
            }
            return asPartes.Length;
        }

        public virtual bool GetParts(string sCad, string sSeparator, ref string sMitad1, ref string sMitad2)
        {
            int nPos = sCad.IndexOf(sSeparator, StringComparison.Ordinal);
            if (nPos < 0)
            {
                sMitad1 = sCad;
                sMitad2 = "";
                return false;
            }
            sMitad1 = sCad.Substring(0, nPos);
            sMitad2 = sCad.Substring(nPos + sSeparator.Length);
            return true;
        }

        /// <summary>
        /// True when psCadena holds any of the characters of psCaracteresBusqueda.
        /// </summary>
        public virtual bool MultiScan(string psCadena, string psCaracteresBusqueda)
        {
            return psCaracteresBusqueda != "" && psCadena.IndexOfAny(psCaracteresBusqueda.ToCharArray()) >= 0;
        }

        /// <summary>
        /// Replaces each character of psListaBuscar by the one in the same position of psListaSustituir.
        /// </summary>
        public virtual string ConvertirTexto(string psTexto, string psListaBuscar, string psListaSustituir)
        {
            char[] acTexto = psTexto.ToCharArray();
            for (int i = 0; i < acTexto.Length; i++)
            {
                int nPos = psListaBuscar.IndexOf(acTexto[i]);
                if (nPos >= 0 && nPos < psListaSustituir.Length)
                {
                    acTexto[i] = psListaSustituir[nPos];
                }
            }
            return new string(acTexto);
        }

        public virtual string LimpiaNIF(string psTexto)
        {
            string sRes = "";
            foreach (char c in Sal.StrUpperX(psTexto))
            {
                if (char.IsLetterOrDigit(c))
                {
                    sRes = sRes + c;
                }
            }
            return sRes;
        }

        public virtual string LimpiaNombre(string psTexto)
        {
            return string.Join(" ", SalString.TrimX(psTexto).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public virtual bool Check_CadAlfanumerica(string psCadena)
        {
            foreach (char c in psCadena)
            {
                if (!char.IsLetterOrDigit(c))
                {
                    return false;
                }
            }
            return true;
        }

        public virtual bool Check_CadNumerica(string psCadena, ref SalDecimal pnNum)
        {
            if (!StringToNumberX(psCadena))
            {
                return false;
            }
            pnNum = StringToNumber(psCadena);
            return true;
        }

        /// <summary>
        /// Pads sTexto with sCaracter to nLon characters: on the left for nDireccion 0, on the right otherwise.
        /// </summary>
        public virtual string Rellenar(string sTexto, string sCaracter, SalDecimal nLon, SalDecimal nDireccion)
        {
            long nFalta = (long)nLon - Sal.StrLength(sTexto);
            if (nFalta <= 0 || sCaracter == "")
            {
                return sTexto;
            }
            return nDireccion == 0 ? SalString.RepeatX(sCaracter, nFalta) + sTexto : sTexto + SalString.RepeatX(sCaracter, nFalta);
        }

        /// <summary>
        /// Position of psBuscar in psLista, -1 when absent.
        /// </summary>
        public virtual SalDecimal InStr(string psBuscar, string psLista)
        {
            return psLista.IndexOf(psBuscar, StringComparison.Ordinal);
        }

        public virtual string QuitaCerosIzquierda(string psCadena)
        {
            return psCadena.TrimStart('0');
        }

        /// <summary>
        /// Doubles single quotes so the value can stand inside an SQL literal.
        /// </summary>
        public virtual string ReemplazaDelimintadorSql(string psValor)
        {
            return psValor.Replace("'", "''");
        }

        public virtual SalDecimal StringToNumber(string psNumber)
        {
            return SalString.ToNumber(psNumber);
        }

        /// <summary>
        /// Reads a date written as psFormato (.NET notation, e.g. dd/MM/yyyy); null when it doesn't match.
        /// </summary>
        public virtual SalDate StringToDate(string psDate, string psFormato)
        {
            DateTime dtFecha;
            if (DateTime.TryParseExact(psDate, psFormato, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtFecha))
            {
                return (SalDate)dtFecha;
            }
            return SalDate.Null;
        }

        public virtual bool StringToNumberX(string psCadena)
        {
            decimal nNum;
            return decimal.TryParse(psCadena.Replace(',', '.'), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out nNum);
        }
    }
}
