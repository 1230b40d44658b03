/*
 * Declares a table contract where p_Sql_Select, p_Sql_Insert and p_Sql_Update return SQL text,
 * while Sql_Select, Sql_Insert and Sql_Update take matching parameters and return bool or
 * SalDecimal instead.
 */
using Gupta.TD.Runtime.SalSystem;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_SqlTablas : IVarLookupFunClass {
        SalDecimal Ini();
        bool Leer( SalDecimal pnID_PAGO);
        string p_Sql_Select( string psWhere);
        string p_Sql_Insert();
        string p_Sql_Update( string psWhere);
        bool Sql_Select( string psWhere);
        SalDecimal Sql_Insert();
        SalDecimal Sql_Update( string psWhere);
        SalDecimal p_SqlExec(  string psSql);
    }

}
