/*
 * Declares two interfaces: one that extends both IcBaseApiSQL and IVarLookupFunClass, and
 * IcWD_PeriodosPago, which has no members and adds nothing beyond IVarLookupFunClass.
 */
using Gupta.TD.Runtime.SalSystem;
using System.Windows;
using System.Security.Cryptography;

namespace obvevio {
    // ________________________________________________________ INTERFAZ ________________________________________________________
    public interface Ic_TasaTablaAux : IcBaseApiSQL, IVarLookupFunClass {

        /// <summary>
        /// The signature matches EdadActuarial on Ic_FuncDate, so one class can implement both
        /// interfaces with a single method.
        /// </summary>
        SalDecimal EdadActuarial(   SalDate dtFecNac, SalDate dtFecCalc);

        /// <summary>
        /// Takes ten parameters by value, three SalDates and seven SalDecimals, and returns a
        /// single SalDecimal.
        /// </summary>
        SalDecimal TblFindTasa( SalDecimal pnID_TBLAUX, SalDate pdtFechaNac, SalDate pdtFechaRefEdad, SalDate pdtFechaRefTramo,
                                        SalDecimal pnTIPO_CALCULO, SalDecimal pnSUMA_ASEGURADA, SalDecimal pnALTA_RIESGO, SalDecimal pnID_CIA_GRP_R,
                                        SalDecimal pnAMBITO, SalDecimal pnVOL_FACT);
        SalDecimal _fEdadReal(  SalDate pdtFechaNac, SalDate pdtFechaRefEdad);
        SalDecimal _fError( string psError);
    }

    /// <summary>
    /// Marker contract of cWD_PeriodosPago.
    /// </summary>
    public interface IcWD_PeriodosPago : IVarLookupFunClass {
    }

}
