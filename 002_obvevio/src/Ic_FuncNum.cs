/*
 * Declares SalDecimal helpers, including pairs that convert a number to a string and back:
 * SalNumberToHex with SalHexToNumber, and SalNumberToBaseX with SalBaseXToNumber, the latter pair
 * taking the base as a SalDecimal.
 */
using Gupta.TD.Runtime.SalSystem;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_FuncNum : IVarLookupFunClass {

        SalDecimal Mayor(   SalDecimal nNum1, SalDecimal nNum2);
        SalDecimal Menor(   SalDecimal nNum1, SalDecimal nNum2);
        SalDecimal Redondeo( SalDecimal nValor, SalDecimal nPrecision, SalDecimal nDireccion);
        SalDecimal Entero( SalDecimal nNum);
        SalDecimal Dividir( SalDecimal nDividendo, SalDecimal nDivisor);
        string SalNumberToHex( SalDecimal p_nValue);
        SalDecimal SalHexToNumber( string p_sHex);
        string SalNumberToBaseX(   SalDecimal nValue, SalDecimal nBase);
        SalDecimal SalBaseXToNumber(    string sCodedNum, SalDecimal nBase);

        SalDecimal SalNumberBitNegation(   SalDecimal p_nV);
        SalDecimal SalNumberBitXor(    SalDecimal p_nV1, SalDecimal p_nV2);
        bool SalNumberBitIsSet(   SalDecimal pnMask, SalDecimal pnFlag);
        /// <summary>
        /// Unlike SalNumberBitIsSet, this member and SalNumberBitClear take pnMask by ref, so an
        /// implementation can update the caller's mask as well as return a SalDecimal; AsignaBit
        /// and QuitaBit on Ic_FuncBin take the same parameters by value.
        /// </summary>
        SalDecimal SalNumberBitSet(    ref SalDecimal pnMask, SalDecimal pnFlag);
        SalDecimal SalNumberBitClear(    ref SalDecimal pnMask, SalDecimal pnFlag);
        string NumberNullToString(    SalDecimal pnNumero, SalDecimal pnDecimales);
    }


}
