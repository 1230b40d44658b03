/*
 * Declares one parameterless member returning a SalDecimal, alongside the IVarLookupFunClass
 * contract every implementer must also meet.
 */
using Gupta.TD.Runtime.SalSystem;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_SystemInfo : IVarLookupFunClass {
        SalDecimal GetWindowsVersion();
    }

}
