/*
 * Builds tariff quotes for a request. Each run of ccNT._fGet_Form_Presupuesto_VIDA leaves totals,
 * payment periods and guarantee rows in ccNT, and this class copies them into the request's
 * Cotizaciones array as text. Cotizar gives App to ccNT, dispatches on Modalidad through root to
 * one builder, then checks ccNT.bErrorDatos. The flexible builder fills slot 0 from the caller's
 * own sums. The packaged builder overwrites SAFlexible with three fixed tiers, quotes each into
 * slots 0 to 2, then blanks SAFlexible. Both write through ccWD_MelretroTarProdAutonomo, which
 * points at the caller's request.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    public class cWSF_MelretroTarProdAutonomo : SalFunctionalClass, IcWSF_MelretroTarProdAutonomo
    {
        IcWSF_MelretroTarProdAutonomo root;

        #region Declaraciones
        public cWD_MelretroTarProdAutonomo ccWD_MelretroTarProdAutonomo = new cWD_MelretroTarProdAutonomo();

        public cMELRETRO_NT ccNT = new cMELRETRO_NT();

        #endregion

        public cWSF_MelretroTarProdAutonomo()
        {
            root = this;
        }

        public cWSF_MelretroTarProdAutonomo(IcWSF_MelretroTarProdAutonomo alternateRoot)
        {
            root = alternateRoot;
        }

        /// <summary>
        /// Quotes the request by its Modalidad: "Flexible" gives one quote with the request's own
        /// sums, "Paquetizado" the three packaged tiers. Another modality, or a request the tariff
        /// rejects, adds a meta error and cancels the request. Nonzero when quoted.
        /// </summary>
        public virtual SalDecimal Cotizar(ref cBaseApiWS App, ref cWD_MelretroTarProdAutonomo pcWD_MelretroTarProdAutonomo)
        {
            // ccNT must have App before either builder calls the tariff.
            ccNT.fSetApp(ref App);
            ccWD_MelretroTarProdAutonomo = pcWD_MelretroTarProdAutonomo;
            if (pcWD_MelretroTarProdAutonomo.Modalidad == "Flexible")
            {
                root._EjemploFlexible(ref pcWD_MelretroTarProdAutonomo);
            }
            else if (pcWD_MelretroTarProdAutonomo.Modalidad == "Paquetizado")
            {
                root._EjemploPaquetizado(ref pcWD_MelretroTarProdAutonomo);
            }
            else
            {
                // The comparisons are exact and case-sensitive, so any other spelling reaches this
                // branch.
                ccNT._fError("Modalidad no válida: " + pcWD_MelretroTarProdAutonomo.Modalidad);
            }
            if (ccNT.bErrorDatos)
            {
                // Passes ccNT.sErrorStr to the meta details under "MELRETRO", with 2 as the last
                // argument.
                App.ccWSI__Meta.AddDetails("MELRETRO", ccNT.sErrorStr, 2);
                App.TransaccionCancelar();
                // Returns before the bProcesoCancelado check, so a data error gives 0 even when
                // the process was not cancelled.
                return 0;
            }
            // Without a data error, a cancelled process still yields 0.
            return App.bProcesoCancelado ? 0 : 1;
        } // Cotizar

        /// <summary>
        /// Returns 0 and ignores both arguments.
        /// </summary>
        public virtual SalDecimal Leer(ref cBaseApiWS App, string psCodigoCuenta)
        {
            SalDecimal cRetVal = new decimal(0);

            return cRetVal;
        } // Leer


        /// <summary>
        /// Returns 0 without filling anything.
        /// </summary>
        public virtual SalDecimal _RellenarDat()
        {
            SalDecimal cRetVal = new decimal(0);
            return cRetVal;
        } // _RellenarDat

        #region Métodos Locales
        /// <summary>
        /// Runs the tariff once with the request's own sums and fills quote slot 0 from ccNT's
        /// results; returns 0.
        /// </summary>
        public virtual SalDecimal _EjemploFlexible(ref cWD_MelretroTarProdAutonomo pcWD_MelretroTarProdAutonomo)
        {
            SalDecimal cRetVal = new decimal(0);

            #region Variables
            SalDecimal nIteraPeriodoPago = new decimal(0);
            // nNumPeriodosPago and nNumPrimas hold upper bounds, not counts, which is why the
            // loops below use <=.
            SalDecimal nNumPeriodosPago = new decimal(0);
            SalDecimal nIteraPrima = new decimal(0);
            SalDecimal nNumPrimas = new decimal(0);
            // Next free Garantias slot; it advances only when a guarantee is copied.
            SalDecimal nIteraGarantias = new decimal(0);
            #endregion

            #region Código
                // OPT: Flexible
                ccNT._fGet_Form_Presupuesto_VIDA(ref pcWD_MelretroTarProdAutonomo, new decimal(0));

                // Set after the tariff call, which takes the request by ref, so the writes below
                // go to the object the caller holds afterwards.
                ccWD_MelretroTarProdAutonomo = pcWD_MelretroTarProdAutonomo;
                
                // Datos Cotizaciones
                ccWD_MelretroTarProdAutonomo.Cotizaciones[0].IdCotizacion = SalNumber.ToStrX(ccNT.ccPOL_PRESUP.nID_PRESUP, 0);
                
                // Slot 0 is the only quote this path fills.
                ccWD_MelretroTarProdAutonomo.Cotizaciones[0].TipoCotizacion = "Flexible";

                // Amounts are formatted with two decimals, while IdCotizacion uses none.
                ccWD_MelretroTarProdAutonomo.Cotizaciones[0].PrimaNeta = SalNumber.ToStrX(ccNT.ccPOL_NT.nPRIMA, 2);
                ccWD_MelretroTarProdAutonomo.Cotizaciones[0].IPS = SalNumber.ToStrX(ccNT.ccPOL_NT.nR_IPS, 2);
                
                ccWD_MelretroTarProdAutonomo.Cotizaciones[0].LEA = SalNumber.ToStrX(ccNT.ccPOL_NT.nR_CLEA, 2);
                ccWD_MelretroTarProdAutonomo.Cotizaciones[0].CCS = SalNumber.ToStrX(ccNT.ccPOL_NT.nPRIMA_CONS, 2);
                // Total is the sum of the four parts, so nPRIMA 100, nR_IPS 6, nR_CLEA 0.15 and
                // nPRIMA_CONS 1.5 give 107.65 before formatting.
                ccWD_MelretroTarProdAutonomo.Cotizaciones[0].PrimaTotal = SalNumber.ToStrX(ccNT.ccPOL_NT.nPRIMA + ccNT.ccPOL_NT.nR_IPS + ccNT.ccPOL_NT.nR_CLEA + ccNT.ccPOL_NT.nPRIMA_CONS, 2);
                
                // Calcular Fraccionamientos
                Gupta.TD.Runtime.Flat.Sal.ArrayGetUpperBound(ccNT.ccWD_PeriodosPago, 1, ref nNumPeriodosPago);
                // Copies each payment period to the same index, including the upper bound, so a
                // bound of 2 copies periods 0, 1 and 2.
                for(nIteraPeriodoPago=0; nIteraPeriodoPago<=nNumPeriodosPago; nIteraPeriodoPago++)
                {
                    ccWD_MelretroTarProdAutonomo.Cotizaciones[0].PeriodosPago[nIteraPeriodoPago].IdPeriodoPago = ccNT.ccWD_PeriodosPago[nIteraPeriodoPago].IdPeriodoPago;
                    ccWD_MelretroTarProdAutonomo.Cotizaciones[0].PeriodosPago[nIteraPeriodoPago].Periodo = ccNT.ccWD_PeriodosPago[nIteraPeriodoPago].Periodo;
                    
                    // Calcular Primas Fraccionamientos
                    Gupta.TD.Runtime.Flat.Sal.ArrayGetUpperBound(ccNT.ccWD_PeriodosPago[nIteraPeriodoPago].PrimaTotal, 1, ref nNumPrimas);
                    // Each period's instalment amounts are copied as two-decimal text, one to one
                    // by index.
                    for(nIteraPrima=0; nIteraPrima<=nNumPrimas; nIteraPrima++)
                    {
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[0].PeriodosPago[nIteraPeriodoPago].PrimaTotal[nIteraPrima] = SalNumber.ToStrX(ccNT.ccWD_PeriodosPago[nIteraPeriodoPago].PrimaTotal[nIteraPrima], 2);                    
                    }
                }
                
                // Calcular Garantias
                Gupta.TD.Runtime.Flat.Sal.ArrayGetUpperBound(ccNT.ccPOL_NT_L, 1, ref nNumPrimas);
                // nNumPrimas is reused here for the upper bound of ccPOL_NT_L.
                for(nIteraPrima=0; nIteraPrima<=nNumPrimas; nIteraPrima++)
                {
                    // Only rows with nINCLUIDA equal to 1 are copied, and they are packed into
                    // consecutive slots: if rows 0 and 2 are included and row 1 is not, they land
                    // in slots 0 and 1.
                    if(ccNT.ccPOL_NT_L[nIteraPrima].nINCLUIDA==1)
                    {
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[0].Garantias[nIteraGarantias].Garantia =ccNT.ccPOL_NT_L[nIteraPrima].sCONCEPTO;
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[0].Garantias[nIteraGarantias].PrimaNeta = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nPRIMA, 2);
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[0].Garantias[nIteraGarantias].CCS = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nPRIMA_CONS, 2);
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[0].Garantias[nIteraGarantias].IPS = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nR_IPS, 2);
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[0].Garantias[nIteraGarantias].LEA = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nR_CLEA, 2);
                        // Same four-part sum as the quote total, computed per guarantee.
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[0].Garantias[nIteraGarantias].PrimaTotal = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nPRIMA_CONS + ccNT.ccPOL_NT_L[nIteraPrima].nR_IPS + ccNT.ccPOL_NT_L[nIteraPrima].nR_CLEA + ccNT.ccPOL_NT_L[nIteraPrima].nPRIMA, 2);
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[0].Garantias[nIteraGarantias].SumaAsegurada = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nSUMA_ASEG, 2);
					
                        // Advances only for copied rows, which is what closes the gaps left by
                        // excluded ones.
                        nIteraGarantias = nIteraGarantias + 1;
                    }
                }
            #endregion

            // Returns 0; results reach the caller only through the request object.
            return cRetVal;
        } // _EjemploFlexible

        /// <summary>
        /// For three fixed tiers, writes the tier's sums into the request's SAFlexible, runs the
        /// tariff and fills Cotizaciones at the tier's index; returns 0.
        /// </summary>
        public virtual SalDecimal _EjemploPaquetizado(ref cWD_MelretroTarProdAutonomo pcWD_MelretroTarProdAutonomo)
        {
            SalDecimal cRetVal = new decimal(0);

            #region Variables
            SalDecimal nIteraOpcion = new decimal(0);
            SalDecimal nIteraPeriodoPago = new decimal(0);
            SalDecimal nIteraPrima = new decimal(0);
            SalDecimal nNumPeriodosPago = new decimal(0);
            SalDecimal nNumPrimas = new decimal(0);
            SalDecimal nIteraGarantias = new decimal(0);
            #endregion

            #region Código
              
                // Points the field at the caller's request before the loop; every slot write below
                // goes through it.
                ccWD_MelretroTarProdAutonomo = pcWD_MelretroTarProdAutonomo;
              
                // Tiers 0, 1 and 2 are "Basico", "Intermedio" and "Upgrade", and each tier's quote
                // goes into the slot with the same index.
                for(nIteraOpcion=0; nIteraOpcion<3; nIteraOpcion++)
                {
                    if(nIteraOpcion==0)
                    {
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].TipoCotizacion = "Basico";
                        // Sums are comma-decimal text. Every tier sets all seven fields, so no
                        // value carries over from the previous tier; ILT goes 30, 40, 60 and the
                        // accident covers 30000, 40000, 60000.
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAILTBaremada = "30,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SACompleHospitalario = "0,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoEnferAccidente = "20000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAEnferAccidente = "20000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoAccidente = "30000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAAccidente = "30000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAGranInvalidezAccidente = "30000,00";
                    }
                    else if(nIteraOpcion==1)
                    {
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].TipoCotizacion = "Intermedio";
                        // Intermedio raises the illness-or-accident death and IPA sums to 30000,
                        // from Basico's 20000.
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAILTBaremada = "40,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SACompleHospitalario = "0,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoEnferAccidente = "30000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAEnferAccidente = "30000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoAccidente = "40000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAAccidente = "40000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAGranInvalidezAccidente = "40000,00";
                    }
                    else if(nIteraOpcion==2)
                    {
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].TipoCotizacion = "Upgrade";
                        // Upgrade sets those two sums to 50000 and the accident-only sums to
                        // 60000.
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAILTBaremada = "60,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SACompleHospitalario = "0,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoEnferAccidente = "50000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAEnferAccidente = "50000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoAccidente = "60000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAAccidente = "60000,00";
                        pcWD_MelretroTarProdAutonomo.SAFlexible.SAGranInvalidezAccidente = "60000,00";
                    }
                    
                    // OPT: Flexible
                    ccNT._fGet_Form_Presupuesto_VIDA(ref pcWD_MelretroTarProdAutonomo, ccNT.ccPOL_PRESUP.nID_PRESUP_C);
                    
                    // Datos Cotizaciones
                    ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].IdCotizacion = SalNumber.ToStrX(ccNT.ccPOL_PRESUP.nID_PRESUP, 0);
                    // The tariff call above passes ccNT.ccPOL_PRESUP.nID_PRESUP_C as read before
                    // the call, so each tier passes the value left by the previous run, and the
                    // first tier passes whatever ccNT already held.
                    ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].PrimaNeta = SalNumber.ToStrX(ccNT.ccPOL_NT.nPRIMA, 2);
                    ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].IPS = SalNumber.ToStrX(ccNT.ccPOL_NT.nR_IPS, 2);            
                    ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].LEA = SalNumber.ToStrX(ccNT.ccPOL_NT.nR_CLEA, 2);
                    ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].CCS = SalNumber.ToStrX(ccNT.ccPOL_NT.nPRIMA_CONS, 2);
                    // Same four-part total as in the flexible path, taken from this tier's run.
                    ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].PrimaTotal = SalNumber.ToStrX(ccNT.ccPOL_NT.nPRIMA + ccNT.ccPOL_NT.nR_IPS + ccNT.ccPOL_NT.nR_CLEA + ccNT.ccPOL_NT.nPRIMA_CONS, 2);
                    
                    // Calcular Fraccionamientos
                    Gupta.TD.Runtime.Flat.Sal.ArrayGetUpperBound(ccNT.ccWD_PeriodosPago, 1, ref nNumPeriodosPago);
                    // Period and instalment copying works as in the flexible path but targets this
                    // tier's slot.
                    for(nIteraPeriodoPago=0; nIteraPeriodoPago<=nNumPeriodosPago; nIteraPeriodoPago++)
                    {
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].PeriodosPago[nIteraPeriodoPago].IdPeriodoPago = ccNT.ccWD_PeriodosPago[nIteraPeriodoPago].IdPeriodoPago;
                        ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].PeriodosPago[nIteraPeriodoPago].Periodo = ccNT.ccWD_PeriodosPago[nIteraPeriodoPago].Periodo;
                        
                        // Calcular Primas Fraccionamientos
                        Gupta.TD.Runtime.Flat.Sal.ArrayGetUpperBound(ccNT.ccWD_PeriodosPago[nIteraPeriodoPago].PrimaTotal, 1, ref nNumPrimas);
                        // Instalment amounts are copied one to one by index up to and including
                        // the bound.
                        for(nIteraPrima=0; nIteraPrima<=nNumPrimas; nIteraPrima++)
                        {
                            ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].PeriodosPago[nIteraPeriodoPago].PrimaTotal[nIteraPrima] = SalNumber.ToStrX(ccNT.ccWD_PeriodosPago[nIteraPeriodoPago].PrimaTotal[nIteraPrima], 2);                    
                        }
                    }

                    // Calcular Garantias
                    Gupta.TD.Runtime.Flat.Sal.ArrayGetUpperBound(ccNT.ccPOL_NT_L, 1, ref nNumPrimas);
                    // Reset for each tier so every quote's guarantees start at its own slot 0.
                    nIteraGarantias = 0;
                    for(nIteraPrima=0; nIteraPrima<=nNumPrimas; nIteraPrima++)
                    {
                        // Excluded rows are skipped and included ones packed, as in the flexible
                        // path.
                        if(ccNT.ccPOL_NT_L[nIteraPrima].nINCLUIDA==1)
                        {
                            ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].Garantias[nIteraGarantias].Garantia =ccNT.ccPOL_NT_L[nIteraPrima].sCONCEPTO;
                            ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].Garantias[nIteraGarantias].PrimaNeta = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nPRIMA, 2);
                            ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].Garantias[nIteraGarantias].CCS = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nPRIMA_CONS, 2);
                            ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].Garantias[nIteraGarantias].IPS = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nR_IPS, 2);
                            ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].Garantias[nIteraGarantias].LEA = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nR_CLEA, 2);
                            ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].Garantias[nIteraGarantias].PrimaTotal = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nPRIMA_CONS + ccNT.ccPOL_NT_L[nIteraPrima].nR_IPS + ccNT.ccPOL_NT_L[nIteraPrima].nR_CLEA + ccNT.ccPOL_NT_L[nIteraPrima].nPRIMA, 2);
                            ccWD_MelretroTarProdAutonomo.Cotizaciones[nIteraOpcion].Garantias[nIteraGarantias].SumaAsegurada = SalNumber.ToStrX(ccNT.ccPOL_NT_L[nIteraPrima].nSUMA_ASEG, 2);
					
                            // Advances only for copied rows.
                            nIteraGarantias = nIteraGarantias + 1;
                        }
                    }
                }
                
                // After the three runs the seven sums are blanked, so the caller's request does
                // not come back holding the Upgrade tier's values.
                pcWD_MelretroTarProdAutonomo.SAFlexible.SAILTBaremada = "";
                pcWD_MelretroTarProdAutonomo.SAFlexible.SACompleHospitalario = "";
                pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoEnferAccidente = "";
                pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAEnferAccidente = "";
                pcWD_MelretroTarProdAutonomo.SAFlexible.SAFallecimientoAccidente = "";
                pcWD_MelretroTarProdAutonomo.SAFlexible.SAIPAAccidente = "";
                pcWD_MelretroTarProdAutonomo.SAFlexible.SAGranInvalidezAccidente = "";
            #endregion

            // Returns 0; the quotes are returned in the request's Cotizaciones.
            return cRetVal;
        } // _EjemploPaquetizado
        #endregion
    } // cWSF_MelretroTarProdAutonomo
} // namespace obvevio
