/*
 * Declares three members that each take a SalDecimal mask and flag by value, two returning a new
 * SalDecimal and one a bool, so results come back only as return values.
 */
using Gupta.TD.Runtime.SalSystem;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_FuncBin : IVarLookupFunClass {
        SalDecimal AsignaBit(   SalDecimal pnMask, SalDecimal pnFlag);
        bool ComprobarBit(  SalDecimal pnMask, SalDecimal pnFlag);
        SalDecimal QuitaBit(    SalDecimal pnMask, SalDecimal pnFlag);
    
    }


}
