/*
 * Declares helpers on plain strings that return a string, SalDecimal, bool or SalDate. Several
 * hand back results through ref parameters instead of, or besides, the return value, so callers
 * must pass assignable variables.
 */
using Gupta.TD.Runtime.SalSystem;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_FuncStr : IVarLookupFunClass {
        
        /// <summary>
        /// psCadena is ref, so an implementation can change the caller's string while the
        /// SalDecimal return carries another result.
        /// </summary>
        SalDecimal Add(    ref string psCadena, string psCadenAdd, string psSeparador);
        SalDecimal Count(   string sCadena, string sBuscar);
        string GetDelimited(   string sCadena, string sPalabraInicial, string sPalabraFinal);
        string GetDelimited32k(    string sCadena, string sPalabraInicial, string sPalabraFinal);
        SalDecimal ToArray( string sStr, ref SalArray<string> asStr, string sSeparador);
        /// <summary>
        /// sMitad1 and sMitad2 are ref outputs alongside the bool; Check_CadNumerica below likewise
        /// hands a number back through pnNum.
        /// </summary>
        bool GetParts(  string sCad, string sSeparator, ref string sMitad1, ref string sMitad2);
        bool MultiScan(  string psCadena, string psCaracteresBusqueda);
        string ConvertirTexto(    string psTexto, string psListaBuscar, string psListaSustituir);
        string LimpiaNIF( string psTexto);
        string LimpiaNombre( string psTexto);
        bool Check_CadAlfanumerica( string psCadena);
        bool Check_CadNumerica(  string psCadena, ref SalDecimal pnNum);
        string Rellenar( string sTexto, string sCaracter, SalDecimal nLon, SalDecimal nDireccion);
        SalDecimal InStr( string psBuscar, string psLista);
        string QuitaCerosIzquierda( string psCadena);
        string ReemplazaDelimintadorSql(  string psValor);
        SalDecimal StringToNumber( string psNumber);
        SalDate StringToDate( string psDate, string psFormato);
        bool StringToNumberX(  string psCadena);
    }


}
