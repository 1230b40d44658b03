/*
 * Declares members that turn a SalDate or SalDecimal into text, read a string with a format into a
 * SalDate, take two SalDates and return a SalDecimal, and shift a SalDate by a SalDecimal count.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_FuncDate : IVarLookupFunClass {

        string DateToMonthName( SalDate pdtFec);
        string MonthNumberToMonthName(    SalDecimal pnMes);
        /// <summary>
        /// Besides the bool, pdtDate and psError are ref, so an implementation can hand back a date
        /// and a message through the caller's variables.
        /// </summary>
        bool StrValidDate(  string psDate, string psFormat, ref SalDate pdtDate, ref string psError);
        SalDecimal Edad(    SalDate dtFecNac, SalDate dtFecCalc);
        SalDecimal EdadExacta(  SalDate dtFecNac, SalDate dtFecCalc);
        SalDecimal EdadActuarial(  SalDate dtFecNac, SalDate dtFecCalc);
        bool EsBisiesto(    SalDate dtFec);
        string DateToAAAMMDD(   SalDate pdtFec);
        string ToStrLong(   SalDate dtFecha);

        /// <summary>
        /// Only this member and DSAdd_Month need a SqlHandle from the caller, which is why
        /// Gupta.TD.Runtime.Database is imported here.
        /// </summary>
        SalDate Add_Month( SqlHandle phSql, SalDate pdtFec, SalDecimal pnMeses);
        SalDate DSAdd_Month( SqlHandle phSql, SalDate pdtFec, SalDecimal pnMeses, SalDecimal pnAjuste);
        SalDate UltDiaMes(  SalDate pdtFecha);
    }


}
