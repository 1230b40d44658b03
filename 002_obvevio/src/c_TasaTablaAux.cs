/*
 * Groups age calculations and a rate-table lookup for an insured, plus a small payment-period
 * holder. TblFindTasa builds a fresh cNT on each call, initialises it with App and delegates the
 * lookup. It then copies nEDAD, nPARAMETROS and the premium bounds back into this object's fields,
 * and records any error it reports through _fError into sErrorStr and bErrorDatos. EdadActuarial
 * rounds an age to the nearest birthday, while _fEdadReal counts completed years. cWD_PeriodosPago
 * only holds a period id, its label and an array of total premiums.
 */
using System;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    public class c_TasaTablaAux : cBaseApiSQL, Ic_TasaTablaAux, IcBaseApiSQL, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
    {
        private Ic_TasaTablaAux tasaTablaAuxRoot;

        /// <summary>
        /// Of these fields TblFindTasa writes only nEDAD, nPARAMETROS, nPRIMA_MINIMA and
        /// nPRIMA_MAXIMA; nPERMITIR_ALTA through nYA_SE_PREGUNTO_RENOVA are not written by any
        /// method of this class.
        /// </summary>
        public SalDecimal nEDAD = default(SalDecimal);
        public SalDecimal nPARAMETROS = default(SalDecimal);
        public SalDecimal nPERMITIR_ALTA = default(SalDecimal);
        public SalDecimal nPERMITIR_RENOVA = default(SalDecimal);
        public SalDecimal nPREG_ALTA = default(SalDecimal);
        public SalDecimal nPREG_RENOVA = default(SalDecimal);
        public SalDecimal nPRIMA_MINIMA = default(SalDecimal);
        public SalDecimal nPRIMA_MAXIMA = default(SalDecimal);
        public SalDecimal nYA_SE_PREGUNTO_ALTA = default(SalDecimal);
        public SalDecimal nYA_SE_PREGUNTO_RENOVA = default(SalDecimal);

        /// <summary>
        /// Set together by _fError and never cleared by this class, so after one failure
        /// bErrorDatos stays true and sErrorStr keeps the last message even when later lookups
        /// succeed.
        /// </summary>
        public string sErrorStr = (string)String.Empty;
        public bool bErrorDatos = (bool)false;

        public c_TasaTablaAux()
        {
            this.tasaTablaAuxRoot = this;
        }

        public c_TasaTablaAux(Ic_TasaTablaAux alternateRoot)
            : base(alternateRoot)
        {
            this.tasaTablaAuxRoot = alternateRoot;
        }

        private class TasaLookupContext : SalFunctionContext
        {
            public SalDecimal pnID_TBLAUX;
            public SalDate pdtFechaNac;
            public SalDate pdtFechaRefEdad;
            public SalDate pdtFechaRefTramo;
            public SalDecimal pnTIPO_CALCULO;
            public SalDecimal pnSUMA_ASEGURADA;
            public SalDecimal pnALTA_RIESGO;
            public SalDecimal pnID_CIA_GRP_R;
            public SalDecimal pnAMBITO;
            public SalDecimal pnVOL_FACT;
            public SalDecimal nInd;
            public SalDecimal nID_TBLAUX;
            public string sNOMBRE;
            public SalDecimal nTIPO_EDAD;
            public SalDecimal nTIPO_PRIMA;
            public SalDecimal nVALOR_EDAD;
            public SalDecimal nFORMATO;
            public SalDecimal nPnt;
            public string sSEXO;
            public SalDecimal nRESULTADO;
            public string sMsg;
            public string sFiltro;
            public string sCampo;
            public string sSql;
            public TasaLookupContext(IVariableLookup pCtx) : base(pCtx) { }
        }
        public static SalDecimal nSharedCount = (SalDecimal)0;
        public static SalNumericArray<SalDecimal> nSharedNums1 = new SalNumericArray<SalDecimal>(new Gupta.TD.Runtime.SalSystem.Bounds(0L, 2147483648L));
        public static SalArray<string> sSharedStrs = new SalArray<string>(new Gupta.TD.Runtime.SalSystem.Bounds(0L, 2147483648L));

        public static SalNumericArray<SalDecimal> nSharedNums2 = new SalNumericArray<SalDecimal>(new Gupta.TD.Runtime.SalSystem.Bounds(0L, 2147483648L));

        public static SalNumericArray<SalDecimal> nSharedNums3 = new SalNumericArray<SalDecimal>(new Gupta.TD.Runtime.SalSystem.Bounds(0L, 2147483648L));

        public static SalNumericArray<SalDecimal> nSharedNums4 = new SalNumericArray<SalDecimal>(new Gupta.TD.Runtime.SalSystem.Bounds(0L, 2147483648L));
        /* 
-------------------------------------------------------
function EdadActuarial
-------------------------------------------------------
*/
        public virtual SalDecimal EdadActuarial(SalDate dtFecNac, SalDate dtFecCalc)
        {
            SalDate dtCumple, dtSigCumple;
            SalDecimal nEdad;
            dtCumple = default(SalDate);
            dtSigCumple = default(SalDate);
            nEdad = default(SalDecimal);
            SalDecimal nRet;
            // A null birth date yields age 0 without looking at dtFecCalc.
            if (dtFecNac == SalDate.Null)
            {
                nRet = (SalDecimal)0L;
            }
            else
            {
                // Finds the birthday falling on or before dtFecCalc: first in dtFecCalc's year,
                // then stepped back one year when that date is still ahead.
                dtCumple = Gupta.TD.Runtime.SalSystem.SalDate.Construct((decimal)SalDate.Year(dtFecCalc), (decimal)SalDate.Month(dtFecNac), (decimal)SalDate.Day(dtFecNac), (decimal)0L, (decimal)0L, (decimal)0L);
                if (dtCumple > dtFecCalc)
                {
                    dtCumple = Gupta.TD.Runtime.SalSystem.SalDate.Construct((decimal)((SalDecimal)(SalDate.Year(dtCumple) - 1L)), (decimal)SalDate.Month(dtFecNac), (decimal)SalDate.Day(dtFecNac), (decimal)0L, (decimal)0L, (decimal)0L      /* por si nació el 29 de febrero */);
                }
                dtSigCumple = Gupta.TD.Runtime.SalSystem.SalDate.Construct((decimal)((SalDecimal)(SalDate.Year(dtCumple) + 1L)), (decimal)SalDate.Month(dtFecNac), (decimal)SalDate.Day(dtFecNac), (decimal)0L, (decimal)0L, (decimal)0L      /* por si nació el 29 de febrero */);
                // Date differences are day counts, so this picks whichever birthday is nearer, and
                // a tie goes to the earlier one. Example: born 10 Mar 1980 and computed on 1 Nov
                // 2020, dtCumple (10 Mar 2020) is 236 days back and dtSigCumple (10 Mar 2021) is
                // 129 days ahead, so the 2021 birthday is used.
                if (dtFecCalc - dtCumple > dtSigCumple - dtFecCalc)
                {
                    // Dividing the days since birth by 365 gives slightly more than the whole
                    // years because of leap days (about 41.03 in the example), and b.DSInt of that
                    // quotient is the returned age.
                    nEdad = b.DSInt((decimal)((dtSigCumple - dtFecNac) / (SalDecimal)365L));
                }
                else
                {
                    nEdad = b.DSInt((decimal)((dtCumple - dtFecNac) / (SalDecimal)365L));
                }
                nRet = nEdad;
            }
            return nRet;
        }
        /// <summary>
        /// The rate of table pnID_TBLAUX for this insured, looked up as cNT.TblFindTasa does (no
        /// employees key here). The header's minimum and maximum premium land in nPRIMA_MINIMA and
        /// nPRIMA_MAXIMA; a failure in sErrorStr/bErrorDatos.
        /// </summary>
        public virtual SalDecimal TblFindTasa(SalDecimal pnID_TBLAUX, SalDate pdtFechaNac, SalDate pdtFechaRefEdad, SalDate pdtFechaRefTramo,
                                        SalDecimal pnTIPO_CALCULO, SalDecimal pnSUMA_ASEGURADA, SalDecimal pnALTA_RIESGO, SalDecimal pnID_CIA_GRP_R,
                                        SalDecimal pnAMBITO, SalDecimal pnVOL_FACT)
        {
            // A new cNT is built on each call, so nothing left inside cNT by an earlier lookup
            // affects this one.
            cNT ccTabla = new cNT();
            SalDecimal nRet;
            ccTabla.Ini(ref App);
            // nRet is returned exactly as cNT gives it, even when an error is recorded below.
            nRet = ccTabla.TblFindTasa(pnID_TBLAUX, pdtFechaNac, pdtFechaRefEdad, pdtFechaRefTramo, pnTIPO_CALCULO, pnSUMA_ASEGURADA, pnALTA_RIESGO, pnID_CIA_GRP_R, pnAMBITO, pnVOL_FACT, 0);
            // The outputs are copied before the error check, so they hold cNT's values even on
            // failure.
            nEDAD = ccTabla.nEDAD;
            nPARAMETROS = ccTabla.nPARAMETROS;
            nPRIMA_MINIMA = ccTabla.nPRIMA_MINIMA;
            nPRIMA_MAXIMA = ccTabla.nPRIMA_MAXIMA;
            if (ccTabla.bErrorDatos)
            {
                _fError(ccTabla.sErrorStr);
            }
            return nRet;
        }
        /* 
-------------------------------------------------------
function _fEdadReal
-------------------------------------------------------
*/
        public virtual SalDecimal _fEdadReal(SalDate pdtFechaNac, SalDate pdtFechaRefEdad)
        {
            SalDecimal nEdad;
            nEdad = default(SalDecimal);
            // Completed years are the year difference, less one when the birthday has not yet come
            // in the reference year. Example: born 15 Jun 1990, a reference of 14 Jun 2024 gives
            // 34 - 1 = 33 (same month, day 15 > 14); 15 Jun 2024 gives 34; 30 May 2024 gives 33
            // because June comes after May.
            nEdad = (SalDecimal)(SalDate.Year(pdtFechaRefEdad) - SalDate.Year(pdtFechaNac));
            if (SalDate.Month(pdtFechaNac) == SalDate.Month(pdtFechaRefEdad))
            {
                /* Mismo mes que la fecha de cumpleaños */
                if (SalDate.Day(pdtFechaNac) <= SalDate.Day(pdtFechaRefEdad))
                {
                    /* Igual dia que la fecha refer*/
                }
                else
                {
                    /* Al mes siguiente todavia no 
                                que la fecha de cumpleaños */
                    nEdad = (nEdad - 1L);
                }
            }
            else if (SalDate.Month(pdtFechaNac) > SalDate.Month(pdtFechaRefEdad))
            {
                /* un mes m n que fefer */
                nEdad = (nEdad - 1L);
            }
            else if (SalDate.Month(pdtFechaNac) < SalDate.Month(pdtFechaRefEdad))
            {
                /* Un mes m s que fefer */
            }
            return nEdad;
        }
        /* 
-------------------------------------------------------
function _fError
-------------------------------------------------------
*/
        public virtual SalDecimal _fError(string psError)
        {
            // Always returns 0; its effect is on the two fields, which TblFindTasa uses to pass on
            // cNT's failure.
            SalDecimal nRet = (SalDecimal)0;
            sErrorStr = psError;
            bErrorDatos = (bool)true;
            return nRet;
        }

    }

    /// <summary>
    /// Plain holder with no methods beyond its constructors; the alternate root is only stored.
    /// </summary>
    public class cWD_PeriodosPago : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_PeriodosPago, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
    {
        private IcWD_PeriodosPago periodosPagoRoot;

        public string IdPeriodoPago = (string)String.Empty;
        public string Periodo = (string)String.Empty;
        public SalNumericArray<SalDecimal> PrimaTotal = new SalNumericArray<SalDecimal>(new Gupta.TD.Runtime.SalSystem.Bounds(0L, 2147483648L));
        public cWD_PeriodosPago()
        {
            this.periodosPagoRoot = this;
        }

        public cWD_PeriodosPago(IcWD_PeriodosPago alternateRoot)
        {
            this.periodosPagoRoot = alternateRoot;
        }

    }
}
