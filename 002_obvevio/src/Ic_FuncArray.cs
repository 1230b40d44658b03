/*
 * Declares conversions between strings and the runtime's SalArray or SalNumericArray values, each
 * returning a string or a SalDecimal; every implementer also takes on IVarLookupFunClass.
 */
using Gupta.TD.Runtime.SalSystem;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_FuncArray : IVarLookupFunClass {

        SalDecimal Num2D_Get(  SalNumericArray<SalDecimal> anNum2D, SalDecimal pnNum);
        string StrArrayToStr(  SalArray<string> asStr, string sSeparador);
        string NumArrayToStr(  SalNumericArray<SalDecimal> anNum, string sSeparador);
        /// <summary>
        /// anNum is passed by ref, so an implementation may fill or replace the caller's array
        /// while also returning a SalDecimal.
        /// </summary>
        SalDecimal StrToArrayNum( string psStr, ref SalNumericArray<SalDecimal> anNum, string psSeparador);
        SalDecimal Combina_SinRepeticion( SalNumericArray<SalDecimal> pnEle, SalDecimal pnGrupo, SalArray<string> asCmb, bool pbPunteros);
  
    }

}
