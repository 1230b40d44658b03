/*
 * Declares members that build SQL text as strings or return SalDecimal values from table and
 * column names. Several come in variants that differ only in whether the caller passes a
 * SqlHandle, marked by the _hSql suffix, and for one a schema name, so the same operation can be
 * run on a handle the caller picks.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_FuncSql : IVarLookupFunClass {
        /// <summary>
        /// Three variants follow: no handle, phSql, and phSqlLocal plus psSCHEMA; each takes the
        /// table and then the column last.
        /// </summary>
        SalDecimal Calcula_ID_Sequence( string psTabla, string psCampo);
        SalDecimal Calcula_ID_Sequence_hSql( SqlHandle phSql, string psTabla, string psCampo);
        SalDecimal Calcula_ID_Sequence_Schema_hSql( SqlHandle phSqlLocal, string psSCHEMA, string psTabla, string psCampo);
        SalDecimal Calcula_ID( string psTabla, string psCampo, string psCondicionOpcional);
        SalDecimal Calcula_ID_hSql( SqlHandle phSql, string psTabla, string psCampo, string psCondicionOpcional);
        SalDecimal CrearSecuencia( string psTabla, string psAlias, string psCampo);
        SalDecimal Calcula_ID_SequenceAliasTabla( string psTabla, string psAlias, string psCampo);
        string Catalogo_GetCampos( string psTabla);
        string StrToSql(   string sTexto, string sCampo);
        string Tabla_GetLista_Id( string psTabla, string psCampoClave, string psCondicion);
        string AddTemplateToSqlInsert(  string psSql, string psTemplate);
        string SqlSelectStr(  string psTabla, string psCampoClave, SalDecimal pnClave, string psCampoSelect);
        /// <summary>
        /// Both p_Translate members take psCampo and psTexto by ref, so an implementation can
        /// rewrite both caller strings while returning a SalDecimal.
        /// </summary>
        SalDecimal p_Translate(    ref string psCampo, ref string psTexto);
        SalDecimal p_Translate_AlfaNum(    ref string psCampo, ref string psTexto);
        string StrToSql_NoLike(   string sTexto, string sCampo);
        string GetSqlUpdate(    string psCampos, string psVars, string psExcluir);
        string VariableStrToValorSql(    string psValor, SalDecimal pnLongitud);
    }


}
