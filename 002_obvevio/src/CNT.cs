/*
 * Prices a product's premium note. Inicio loads the product's template lines from NT_PLANTILLA and
 * NT_PLANTILLA_L into ccPOL_NT_L, marks each line taken or not from the caller's extensions, and
 * reads the payment period. CalcularFormulas then works out each line's sum, bounds, checks, rate
 * and premium, and totals them into ccPOL_NT together with taxes and the first receipt. Sums,
 * bounds and guarantee values may be formulas in which #ALIAS# stands for another line's sum; the
 * sums are written into the text and the text is run through cCompileAndEvaluate. All SQL runs on
 * App's shared handles and binds by name to per-call context objects or to this object's fields,
 * so the caller must set the dates, ids, table names and period first, and Inicio must run before
 * any per-line method.
 */
namespace obvevio
{
	#region Using directives

	using System.Data.SqlClient;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;
	using Gupta.TD.Runtime;
	using Gupta.TD.Runtime.Flat;
	using Gupta.TD.Runtime.SalSystem;
	using Sys = System;
    
	#endregion
	
	/// <summary>
	/// Every method works on the shared state held in the fields below, so one instance tariffs one
	/// premium note at a time.
	/// </summary>
	public  class cNT : cBaseApiSQL, IcNT
	{
		/// <summary>
		/// The object that acts as this instance's IcNT root: the instance itself from the default
		/// constructor, or alternateRoot from the pass-down one.
		/// </summary>
		private IcNT sbClassRef;
		public cNT()
		{
			// Set up the sbClassRef
			sbClassRef=this;
		}
		
		// Call back used by pass down constructor
		public cNT (IcNT alternateRoot):base ((IcBaseApiSQL)alternateRoot)
		{
			// The same root is also passed to the base class as IcBaseApiSQL, so alternateRoot
			// must implement both interfaces or the cast throws.
			sbClassRef=alternateRoot;
		}
		
		/// <summary>
		/// Header of the note. Inicio fills its IMPUESTOS_LINEA and FRACC_PRIMAS settings,
		/// CalcularFormulas and CalculaImpuestos write the totals, and CalculaPrimerRecibo writes
		/// the first receipt; CalculaPrimaContratacion replaces it with a new object on every run.
		/// </summary>
		public cSQL_POL_NT ccPOL_NT = new cSQL_POL_NT();
		/// <summary>
		/// One element per template line, filled by Inicio in ORDEN order. Only indices 0 to
		/// nN_LINEAS - 1 are meaningful, and every per-line method takes an index in that range.
		/// </summary>
		public SalArray<cSQL_POL_NT_L> ccPOL_NT_L = new SalArray<cSQL_POL_NT_L>(new Bounds(0,2147483648));
		/// <summary>
		/// Template id read by Inicio's first query and bound into the query for its lines.
		/// </summary>
		public SalDecimal nID_PLANTILLA           = (decimal)0;
		/// <summary>
		/// CalcularFormulas copies these two from ccPOL_NT. A nonzero IMPUESTOS_LINEA makes
		/// CalculaImpuestos work line by line, and a nonzero FRACC_PRIMAS lets the fractioning
		/// surcharge apply.
		/// </summary>
		public SalDecimal nIMPUESTOS_LINEA        = (decimal)0;
		public SalDecimal nFRACC_PRIMAS           = (decimal)0;
		/// <summary>
		/// Count of lines fetched by Inicio; every loop over the lines runs while its index is
		/// below it.
		/// </summary>
		public SalDecimal nN_LINEAS               = (decimal)0;
		public SalDecimal nP_IPS                  = (decimal)0;
		public SalDecimal nP_LEA                  = (decimal)0;
		/// <summary>
		/// Ids of the insured, the insured group and the policy. fGetTasaTarifa uses nID_GRUPO_ASEG
		/// first and nID_ASEG otherwise to find scope and category, and CalculaImpuestos reads
		/// POLIZAS only when nID_POLIZA is nonzero.
		/// </summary>
		public SalDecimal nID_ASEG                = (decimal)0;
		public SalDecimal nID_PAT                 = (decimal)0;
		public SalDecimal nID_AUTO                = (decimal)0;
		public SalDecimal nID_GRUPO_ASEG          = (decimal)0;
		public SalDecimal nID_DATOS_MASK          = (decimal)0;
		public SalDecimal nID_MASK                = (decimal)0;
		public SalDecimal nID_POLIZA              = (decimal)0;
		/// <summary>
		/// Effect date, used as both reference dates in rate-table lookups made by _fTablaLinea.
		/// </summary>
		public SalDate dtFECHA_EFECTO             = default(SalDate);
		/// <summary>
		/// Product id. Inicio sets it from its argument, and it is bound into the template, period,
		/// tax, category and tariff queries.
		/// </summary>
		public SalDecimal nID_RAMO_CIA            = (decimal)0;
		/// <summary>
		/// Fractioning surcharge in per cent and payments per year. Inicio reads them from
		/// PERIODO_PAGO when nID_PERIODO_PAGO is set, and otherwise sets 0 and 1.
		/// </summary>
		public SalDecimal nP_REC_FRACC            = (decimal)0;
		public SalDecimal nN_PAGOS_YEAR           = (decimal)0;
		/// <summary>
		/// Payment period chosen by the caller before Inicio; 0 means a single annual payment with
		/// no surcharge.
		/// </summary>
		public SalDecimal nID_PERIODO_PAGO        = (decimal)0;
		/// <summary>
		/// RAMOS_CIAS flags read together with the period. A nonzero FRACC_CCS splits the
		/// consortium premium and CLEA over the receipts, and a nonzero FRACC_IMP splits IPS and
		/// the fire-brigade levy; otherwise the first receipt carries them whole.
		/// </summary>
		public SalDecimal nFRACC_CCS              = (decimal)0;
		public SalDecimal nFRACC_IMP              = (decimal)0;
		/// <summary>
		/// A number used as a flag: any nonzero value turns on the fire-brigade levy (the
		/// ARBITRIO_B rate) in CalculaImpuestos.
		/// </summary>
		public SalDecimal bArbitrioBomberos       = (decimal)0;
		public string sTABLA_POLIZA               = string.Empty;
		/// <summary>
		/// sTABLA_RIESGO and sTABLA_ASEGURADO are spliced into fGetTasaTarifa's SQL text, but only
		/// after EsNombreTabla accepts them; an empty or rejected name leaves that lookup out.
		/// </summary>
		public string sTABLA_RIESGO               = string.Empty;
		public string sTABLA_ASEGURADO            = string.Empty;
		public string sGRUPO_ASEG                 = string.Empty;
		public string sTABLA_POL_PATRIMONIAL      = string.Empty;
		public SalDecimal nASEG_N                 = (decimal)0;
		public SalDecimal nASEG_EDAD              = (decimal)0;
		/// <summary>
		/// Company group, coverage scope, turnover and employee count, handed to every rate-table
		/// lookup. nAMBITO_COBERTURA also serves as fGetTasaTarifa's scope when the risk row gives
		/// none of the four known scope texts.
		/// </summary>
		public SalDecimal nID_CIA_GRP_R           = (decimal)0;
		public SalDecimal nAMBITO_COBERTURA       = (decimal)0;
		/// <summary>
		/// Risk category reference, used to find ID_CAT_RIESGO_EA in CAT_RIESGO_EA when the risk or
		/// insured row leaves it 0 or null.
		/// </summary>
		public string sCATEGORIA_RIESGO           = string.Empty;
		public SalDecimal nVOL_FACT               = (decimal)0;
		public SalDecimal nN_EMP                  = (decimal)0;
		/// <summary>
		/// Birth date of the insured for age-banded rate tables; CalculaPrimaContratacion sets it.
		/// </summary>
		public SalDate dtFECHA_NACIM_ASEG         = default(SalDate);
		public SalDecimal nYA_SE_PREGUNTO_ALTA    = (decimal)0;
		public SalDecimal nYA_SE_PREGUNTO_RENOVA  = (decimal)0;
		/// <summary>
		/// Error state shared by the checks and the table lookups, written through _fError.
		/// </summary>
		public bool bErrorDatos                   = false;
		public string sErrorStr                   = string.Empty;
		/// <summary>
		/// Age most recently worked out by TblFindTasa for an age-keyed table.
		/// </summary>
		public SalDecimal nEDAD                   = (decimal)0;
		/// <summary>
		/// PARAMETROS of the last TBL_AUX header read. TblFindTasa fetches into it and chooses its
		/// band key by it.
		/// </summary>
		public SalDecimal nPARAMETROS             = (decimal)0;
		public SalDecimal nPERMITIR_ALTA          = (decimal)0;
		public SalDecimal nPERMITIR_RENOVA        = (decimal)0;
		public SalDecimal nPREG_ALTA              = (decimal)0;
		public SalDecimal nPREG_RENOVA            = (decimal)0;
		/// <summary>
		/// Minimum and maximum premium of the last rate table read. Each TblFindTasa zeroes them
		/// first, and _fTablaLinea copies them onto the line.
		/// </summary>
		public SalDecimal nPRIMA_MINIMA           = (decimal)0;
		public SalDecimal nPRIMA_MAXIMA           = (decimal)0;
		
		/// <summary>
		/// Static, so these are shared by every cNT instance rather than kept per note.
		/// </summary>
		public static SalDecimal nAuxGlobal = (decimal)0;
		public static SalNumericArray<SalDecimal> anAuxGlobal1 = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648));
		public static SalArray<string> asAuxGlobal = new SalArray<string>(new Bounds(0, 2147483648));
		public static SalNumericArray<SalDecimal> anAuxGlobal2 = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648));
		public static SalNumericArray<SalDecimal> anAuxGlobal3 = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648));
		public static SalNumericArray<SalDecimal> anAuxGlobal4 = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648));
		
		/// <summary>
		/// Holds Inicio's locals. It is built over this object, so SQL bind names that are not its
		/// own fields, such as :nID_PLANTILLA, resolve to the cNT fields; each context class below
		/// works the same way for its method.
		/// </summary>
		private class InicioContext : SalFunctionContext
		{
			public SalDecimal pnID_RAMO_CIA;
			public SalArray<cWD_TarMelretroAmp> pAmpliaciones;
			public string sSql;
			public SalDecimal nContador;
			public SalDecimal nCuantos;
			
			public InicioContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		public virtual SalDecimal Inicio(SalDecimal pnID_RAMO_CIA, SalArray<cWD_TarMelretroAmp> pAmpliaciones)
		{
			InicioContext ctx = new InicioContext(this);
			SalDecimal retVal = (decimal)0;
			ctx.pnID_RAMO_CIA = pnID_RAMO_CIA;
			ctx.pAmpliaciones = pAmpliaciones;
			ctx.sSql = string.Empty;
			ctx.nContador = (decimal)0;
			ctx.nCuantos = (decimal)0;
			
			// This is an upper bound, not a count: the loop below runs from 0 up to it inclusive,
			// so an empty array, whose bound is -1, matches nothing.
			Sal.ArrayGetUpperBound(ctx.pAmpliaciones, 1, ref ctx.nCuantos);
			nID_RAMO_CIA = ctx.pnID_RAMO_CIA;

			// Reads the product's template; its two settings land in ccPOL_NT.
			ctx.sSql = @"
SELECT
	ID, IMPUESTOS_LINEA, FRACC_PRIMAS
FROM
	NT_PLANTILLA
INTO
	:nID_PLANTILLA, :ccPOL_NT.nIMPUESTOS_LINEA, :ccPOL_NT.nFRACC_PRIMAS
WHERE
	ID_PRODUCTO = :nID_RAMO_CIA ";
			
			// Prepare, bind, execute, fetch is the pattern for every read here. All of them share
			// App.hSql, so each statement must be finished with before the next one is prepared.
			App.DSSqlPrepare(App.hSql, ctx.sSql);
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);
			Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));

			// Every INTO target indexes ccPOL_NT_L by nN_LINEAS, so each fetch writes into the
			// element at the current count. Raising nN_LINEAS before the next fetch is what places
			// row n in element n.
			ctx.sSql = @"
SELECT
	L.ORDEN, L.ALIAS, L.ID_GRUPO,
	L.SUMA_ASEG, L.REVALORIZA, L.CONSORCIO, L.FORMA_ASEG, L.CONCEPTO,
	L.TASA_CONS, L.TASA, L.ORDEN_GRUPO, L.OBSERVACIONES, L.SUMA_ASEG_MIN,
	L.SUMA_ASEG_MAX, L.LISTA_VALORES, L.SUMA_ASEG_REAL, L.FECHA_MOD, L.USUARIO,
	L.OPERACION, L.SEL_TASA, L.ID_TBL_TASA_CAB, L.TBL_TASA_T_PAR,
	L.TBL_TASA_MAS_ID_P1,
	L.SUMA_ASEG_FIJA, L.SUMA_ASEG_TIPO, L.PRIMA_FIJA, L.PRIMA_TIPO, L.CCS_TIPO,
	L.PRIMALISTA_VALORES, L.SA_MIN_FORMULA, L.SA_MAX_FORMULA, L.MOD_SA,
	L.MOD_TASA,
	L.MOD_PRIMA, L.MOD_CCS, L.MOD_OBS, L.ID_TBL_PRIMA_CAB, L.TBL_PRIMA_T_PAR,
	L.TBL_PRIM_MAS_ID_P1, L.FORMATO_TASA, L.AYUDA, L.MOD_ASEG_REL, L.TASA_LISTA,
	L.TASA_LISTA_VALORES, GR.CIA_ID_CIA, GR.CIA_ID_CIA_OFI_LIQ, GR.CIA_ID_RAMO_CIA, 
	L.ID_GARANTIA,
	L.SUMA_ASEG_CALC, L.CONTRATA_SI, L.CONTRATA_MAS, L.CONTRATA_NO, L.PREGUNTAR,
	L.IPS_NO_APLICABLE, L.LEA_NO_APLICABLE, L.SUMA_ASEG_PERMITE,
	G.SUBTIPO, L.ID_DESCUENTO, L.ID_DESCUENTO2
FROM NT_PLANTILLA P 
INNER JOIN NT_PLANTILLA_L L ON P.ID = L.ID_PLANTILLA
LEFT JOIN GARANTIAS G ON G.ID = L.ID_GARANTIA
LEFT JOIN GARANTIAS_RAMOS GR ON GR.ID_GARANTIA = G.ID AND P.ID_PRODUCTO = GR.ID_RAMO_CIA
INTO
	:ccPOL_NT_L[nN_LINEAS].nORDEN, :ccPOL_NT_L[nN_LINEAS].sALIAS, :ccPOL_NT_L[nN_LINEAS].nID_GRUPO,
	:ccPOL_NT_L[nN_LINEAS].sSUMA_ASEG_L, :ccPOL_NT_L[nN_LINEAS].nREVALORIZA, :ccPOL_NT_L[nN_LINEAS].nCONSORCIO, :ccPOL_NT_L[nN_LINEAS].sFORMA_ASEG, :ccPOL_NT_L[nN_LINEAS].sCONCEPTO,
	:ccPOL_NT_L[nN_LINEAS].nTASA_CONS, :ccPOL_NT_L[nN_LINEAS].nTASA, :ccPOL_NT_L[nN_LINEAS].nORDEN_GRUPO, :ccPOL_NT_L[nN_LINEAS].lsOBSERVACIONES, :ccPOL_NT_L[nN_LINEAS].nSUMA_ASEG_MIN,
	:ccPOL_NT_L[nN_LINEAS].nSUMA_ASEG_MAX, :ccPOL_NT_L[nN_LINEAS].sLISTA_VALORES, :ccPOL_NT_L[nN_LINEAS].sSUMA_ASEG_REAL, :ccPOL_NT_L[nN_LINEAS].dtFECHA_MOD, :ccPOL_NT_L[nN_LINEAS].sUSUARIO,
	:ccPOL_NT_L[nN_LINEAS].sOPERACION, :ccPOL_NT_L[nN_LINEAS].nSEL_TASA, :ccPOL_NT_L[nN_LINEAS].nID_TBL_TASA_CAB, :ccPOL_NT_L[nN_LINEAS].nTBL_TASA_T_PAR,
	:ccPOL_NT_L[nN_LINEAS].sTBL_TASA_MAS_ID_P1,
	:ccPOL_NT_L[nN_LINEAS].nSUMA_ASEG_FIJA, :ccPOL_NT_L[nN_LINEAS].nSUMA_ASEG_TIPO, :ccPOL_NT_L[nN_LINEAS].nPRIMA_FIJA, :ccPOL_NT_L[nN_LINEAS].nPRIMA_TIPO, :ccPOL_NT_L[nN_LINEAS].nCCS_TIPO,
	:ccPOL_NT_L[nN_LINEAS].sPRIMALISTA_VALORES, :ccPOL_NT_L[nN_LINEAS].sSA_MIN_FORMULA, :ccPOL_NT_L[nN_LINEAS].sSA_MAX_FORMULA, :ccPOL_NT_L[nN_LINEAS].nMOD_SA,
	:ccPOL_NT_L[nN_LINEAS].nMOD_TASA,
	:ccPOL_NT_L[nN_LINEAS].nMOD_PRIMA, :ccPOL_NT_L[nN_LINEAS].nMOD_CCS, :ccPOL_NT_L[nN_LINEAS].nMOD_OBS, :ccPOL_NT_L[nN_LINEAS].nID_TBL_PRIMA_CAB, :ccPOL_NT_L[nN_LINEAS].nTBL_PRIMA_T_PAR,
	:ccPOL_NT_L[nN_LINEAS].sTBL_PRIM_MAS_ID_P1, :ccPOL_NT_L[nN_LINEAS].nFORMATO_TASA, :ccPOL_NT_L[nN_LINEAS].lsAYUDA, :ccPOL_NT_L[nN_LINEAS].nMOD_ASEG_REL, :ccPOL_NT_L[nN_LINEAS].sTASA_LISTA,
	:ccPOL_NT_L[nN_LINEAS].sTASA_LISTA_VALORES, :ccPOL_NT_L[nN_LINEAS].nCIA_ID_CIA, :ccPOL_NT_L[nN_LINEAS].nCIA_ID_CIA_OFI_LIQ, :ccPOL_NT_L[nN_LINEAS].nCIA_ID_RAMO_CIA,
	:ccPOL_NT_L[nN_LINEAS].nID_GARANTIA,
	:ccPOL_NT_L[nN_LINEAS].sSUMA_ASEG_CALC, :ccPOL_NT_L[nN_LINEAS].sCONTRATA_SI, :ccPOL_NT_L[nN_LINEAS].sCONTRATA_MAS, :ccPOL_NT_L[nN_LINEAS].sCONTRATA_NO, :ccPOL_NT_L[nN_LINEAS].nPREGUNTAR,
	:ccPOL_NT_L[nN_LINEAS].nIPS_NO_APLICABLE, :ccPOL_NT_L[nN_LINEAS].nLEA_NO_APLICABLE, :ccPOL_NT_L[nN_LINEAS].nSUMA_ASEG_PERMITE,
	:ccPOL_NT_L[nN_LINEAS].nGARANTIA_SUBTIPO, :ccPOL_NT_L[nN_LINEAS].nID_DESCUENTO, :ccPOL_NT_L[nN_LINEAS].nID_DESCUENTO2
WHERE ID_PLANTILLA = :nID_PLANTILLA
ORDER BY ORDEN ";
			
			App.DSSqlPrepare(App.hSql, ctx.sSql);
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);
			
			// Reset before the first fetch, because the first row must land in element 0.
			nN_LINEAS= 0;

			Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));
			// A fetch indicator of 1 ends the loop, since it means there are no more rows.
			while (App.nTmp != 1)
			{
				// Default state before the extensions are applied: an asked line (PREGUNTAR)
				// starts out not taken with the answer No, and any other line is taken with
				// VALOR_SI_NO 3.
				if (ccPOL_NT_L[(int)nN_LINEAS].nPREGUNTAR != (decimal)0)
				{
					ccPOL_NT_L[(int)nN_LINEAS].nINCLUIDA = (decimal)0;
					ccPOL_NT_L[(int)nN_LINEAS].nVALOR_SI_NO = (decimal)0;
					ccPOL_NT_L[(int)nN_LINEAS].lsOBSERVACIONES = "No";
				}
				else
				{
					ccPOL_NT_L[(int)nN_LINEAS].nINCLUIDA = 1;
					ccPOL_NT_L[(int)nN_LINEAS].nVALOR_SI_NO = 3;
				}
				ctx.nContador = (decimal)0;
				// Matches the caller's extensions to this line by alias. If several extensions
				// share the alias, the last one's sum and discounts win.
				while (ctx.nContador <= ctx.nCuantos)
				{
					if (ctx.pAmpliaciones[(int)ctx.nContador].Alias == ccPOL_NT_L[(int)nN_LINEAS].sALIAS)
					{
						// Only asked lines change their answer here; a line that is always taken
						// just picks up the sum and the discounts.
						if (ccPOL_NT_L[(int)nN_LINEAS].nPREGUNTAR != (decimal)0)
						{
							ccPOL_NT_L[(int)nN_LINEAS].nINCLUIDA = 1;
							ccPOL_NT_L[(int)nN_LINEAS].nVALOR_SI_NO = 1;
							ccPOL_NT_L[(int)nN_LINEAS].lsOBSERVACIONES = "Si";
						}
						// An empty SumaAsegurada keeps the sum fetched from the template row;
						// otherwise the text is converted to the line's number.
						if (ctx.pAmpliaciones[(int)ctx.nContador].SumaAsegurada != string.Empty)
						{
							ccPOL_NT_L[(int)nN_LINEAS].nSUMA_ASEG = SalString.ToNumber(ctx.pAmpliaciones[(int)ctx.nContador].SumaAsegurada);
						}
						// The discount percentages are copied on every match, zero included, and
						// fGetPrima applies them later.
						ccPOL_NT_L[(int)nN_LINEAS].nP_DESC_LINEA = ctx.pAmpliaciones[(int)ctx.nContador].PDescLinea;
						ccPOL_NT_L[(int)nN_LINEAS].nP_DESC_LINEA2 = ctx.pAmpliaciones[(int)ctx.nContador].PDescLinea2;
					}
					ctx.nContador = ctx.nContador + 1;
				}
				// LISTA_VALORES is a ';'-separated list of allowed sums. It is split once here
				// into asLV_SUMA_ASEGURADA, with its count in nLV_CUANTOS, and Valida checks the
				// sum against it.
				if (Sal.StrLength(SalString.TrimX(ccPOL_NT_L[(int)nN_LINEAS].sLISTA_VALORES)) > 0)
				{
					ccPOL_NT_L[(int)nN_LINEAS].nLV_CUANTOS = b.DSStrToArray(ccPOL_NT_L[(int)nN_LINEAS].sLISTA_VALORES, ref ccPOL_NT_L[(int)nN_LINEAS].asLV_SUMA_ASEGURADA, ";");
				}
				nN_LINEAS = nN_LINEAS + 1;
				Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));
			}

			// Without a payment period the note is annual, with no fractioning surcharge and one
			// payment.
			if (nID_PERIODO_PAGO != (decimal)0)
			{
				ctx.sSql = @"SELECT
	PP.P_REC_FRACC, PP.N_PAGOS_YEAR
FROM
	PERIODO_PAGO PP
INTO
	:nP_REC_FRACC, :nN_PAGOS_YEAR
WHERE
	PP.ID = :nID_PERIODO_PAGO ";
				
				App.DSSqlPrepare(App.hSql, ctx.sSql);
				Sql.VarSetup(App.hSql, new SalContext(ctx));
				App.DSSqlExecute(App.hSql);
				Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));

				// The split flags are read only on this path, so with no period they keep whatever
				// values they held before; on a new object that is 0.
				App.DSSqlPrepare(App.hSql, "SELECT FRACC_CCS, FRACC_IMP FROM RAMOS_CIAS INTO :nFRACC_CCS, :nFRACC_IMP WHERE ID = :nID_RAMO_CIA ");
				Sql.VarSetup(App.hSql, new SalContext(ctx));
				App.DSSqlExecute(App.hSql);
				Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));
			} 
			else
			{
				nP_REC_FRACC = 0;
				nN_PAGOS_YEAR = 1;
			}
			
			// Always returns 0; the results are left in the fields.
			return retVal;
		}

		/// <summary>
		/// Locals of CalcularFormulas.
		/// </summary>
		private class TotalesContext : SalFunctionContext
		{
			public bool bSoloTotales;
			public SalDecimal nContador;
			public SalDecimal nContador2;
			public SalDecimal nCuantos;
			public string sSelect;
			public cSQL_POL_NT_L ccZ;
			public SalDecimal nSUMA_ASEG_AUX;
			
			public TotalesContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of CalculaSumaAseg.
		/// </summary>
		private class SumaAsegIncluidaContext : SalFunctionContext
		{
			public SalDecimal nIndice;
			public string sSumaAux;
			public SalDecimal nSuma;
			public SalDecimal nSumaDiv;
			public SalDecimal nINCLUIDA;
			public SalDecimal nContador;
			public SalDecimal nORDEN;
			public string sALIAS;
			public SalDecimal nSUMA_ASEGURADA;
			public cCompileAndEvaluate ccCompileAndEvaluate;
			
			public SumaAsegIncluidaContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of SumaAsegCalc. nSuma is the target that the evaluated "Set nSuma = ..." writes
		/// to.
		/// </summary>
		private class SumaAsegCalcContext : SalFunctionContext
		{
			public SalDecimal nIndice;
			public string sSumaAux;
			public SalDecimal nSuma;
			public SalDecimal nSumaDiv;
			public SalDecimal nContador;
			public SalDecimal nORDEN;
			public SalDecimal nINCLUIDA;
			public string sALIAS;
			public SalDecimal nSUMA_ASEGURADA;
			public cCompileAndEvaluate ccCompileAndEvaluate;
			
			public SumaAsegCalcContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of SumaAsegReal, with nSuma as the evaluation target.
		/// </summary>
		private class SumaAsegRealContext : SalFunctionContext
		{
			public SalDecimal nIndice;
			public string sSumaAux;
			public SalDecimal nSuma;
			public SalDecimal nSumaDiv;
			public SalDecimal nContador;
			public SalDecimal nORDEN;
			public string sALIAS;
			public SalDecimal nSUMA_ASEGURADA;
			public cCompileAndEvaluate ccCompileAndEvaluate;
			
			public SumaAsegRealContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of SumaAsegMinimaMaxima. The two texts hold the minimum and maximum formulas
		/// while they are filled in.
		/// </summary>
		private class SumaAsegMinimaMaximaContext : SalFunctionContext
		{
			public SalDecimal nIndice;
			public string sSumaAux;
			public string sSumaAux2;
			public SalDecimal nSuma;
			public SalDecimal nContador;
			public SalDecimal nORDEN;
			public string sALIAS;
			public SalDecimal nSUMA_ASEGURADA;
			public cCompileAndEvaluate ccCompileAndEvaluate;
			
			public SumaAsegMinimaMaximaContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of fGetPrima.
		/// </summary>
		private class PrimaTarifaContext : SalFunctionContext
		{
			public SalDecimal nIndice;
			public SalDecimal nPRIMA;
			public string sSQL;
			public SalDecimal nSEL_TASA;
			public SalDecimal nTASA;
			public c_TasaTablaAux ccTasaTabla;
			public SalDate dtFECHA_NACIM;
			public string sASEGURADO;
			public bool bOk;
			
			public PrimaTarifaContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of fGetTasa.
		/// </summary>
		private class TasaPrimaContext : SalFunctionContext
		{
			public SalDecimal nIndice;
			public SalDecimal nTASA_PRIMA;
			public string sSQL;
			public SalDecimal nSEL_TASA;
			public SalDecimal nTASA;
			public c_TasaTablaAux ccTasaTabla;
			public SalDate dtFECHA_NACIM;
			public string sASEGURADO;
			public string sMsg;
			public SalDecimal nID_ASEG_BAJA;
			public bool bOk;
			
			public TasaPrimaContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of fGetTasaTarifa. Its fields are bound as the INTO targets of that method's
		/// queries.
		/// </summary>
		private class TasaTarifaContext : SalFunctionContext
		{
			public SalDecimal nIndice;
			public SalDecimal nTASA_PRIMA;
			public string sSQL;
			public SalDecimal nSEL_TASA;
			public SalDecimal nTASA;
			public string sAMBITO_COBERTURA;
			public SalDecimal nAMBITO_COBERTURA_AUX;
			public SalDecimal nID_CAT_RIESGO_EA;
			public bool bOk;
			
			public TasaTarifaContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of CalculaImpuestos. nValor[0..9] receive the ten IMPUESTOS_CIAS columns named in
		/// sCampos, in the same order.
		/// </summary>
		private class ImpuestosContext : SalFunctionContext
		{
			public SalDecimal nPrimaNeta;
			public SalDecimal nPrimaBaseIPS;
			public SalDecimal nPrimaBaseLEA;
			public SalArray<string> sCampos;
			public SalNumericArray<SalDecimal> nValor;
			public string sBaremo;
			public string sSelect;
			public string sSql;
			public SalDecimal nIMPUESTOS;
			public SalDecimal nP_PN_NO_IMP;
			public SalDecimal nNO_IMPUESTOS;
			public SalDecimal nPRIMA_MAS_RECARGO;
			public SalDecimal nContador;
			public SalDecimal nFilaActiva;
			
			public ImpuestosContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of TblFindTasa; the header columns and the band result are fetched into these
		/// fields.
		/// </summary>
		private class TablaAuxContext : SalFunctionContext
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
			public SalDecimal pnN_EMP;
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
			
			public TablaAuxContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of FormulasGarantias. The guarantee row's formula columns and ids are fetched
		/// into it, and nSuma and nID_POL_GARANTIA are bound into the UPDATE.
		/// </summary>
		private class GarantiasContext : SalFunctionContext
		{
			public string psTABLA_NT_L;
			public string psTABLA_GARANTIAS;
			public SalDecimal pnID_POLIZA;
			public SalDecimal pnID_ASEG;
			public SalDecimal pnID_PAT;
			public SalDecimal pnID_AUTO;
			public SalDecimal pnID_GRUPO_ASEG;
			public SalDecimal pnID_NT;
			public string sOBLIGATORIA_F;
			public string sSUMA_ASEGURADA_F;
			public string sID_CIA_F;
			public string sFRANQUICIA_F;
			public string sCOBERTURA_F;
			public string sFRANQ_PORC_F;
			public string sFRANQ_MIN_F;
			public string sFRANQ_MAX_F;
			public string sCOBERTURA_ANUAL_F;
			public string sCOBERTURA_D_BAJA_F;
			public string sCOB_POR_DIA_BAJA_F;
			public string sFRANQ_D_BAJA_F;
			public string lsOBSERVACIONES;
			public SalDecimal nID_POL_GARANTIA;
			public SalDecimal nINCLUIDA;
			public SalDecimal nOBLIGATORIA;
			public SalDecimal nSUMA_ASEGURADA_GARANTIA;
			public SalDecimal nFRANQUICIA;
			public SalDecimal nCOBERTURA;
			public SalDecimal nFRANQ_PORC;
			public SalDecimal nFRANQ_MIN;
			public SalDecimal nID_CIA;
			public SalDecimal nID_CIA_NT;
			public SalDecimal nFRANQ_MAX;
			public SalDecimal nCOBERTURA_ANUAL;
			public SalDecimal nCOBERTURA_D_BAJA;
			public SalDecimal nCOB_POR_DIA_BAJA;
			public SalDecimal nFRANQ_D_BAJA;
			public string sALIAS;
			public SalDecimal nSUMA_ASEGURADA;
			public SalDecimal nSUMA_ASEGURADA_MIN;
			public SalDecimal nSUMA_ASEGURADA_MAX;
			public SalDecimal nVALOR_SI_NO;
			public string sFORMA_ASEG;
			public SalDecimal nSuma;
			public SalDecimal nContador;
			public SalDecimal nORDEN;
			public string sUPDATE;
			public string sSET;
			
			public GarantiasContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Locals of FormulasEvalua; the evaluated formula writes nIMPORTE.
		/// </summary>
		private class FormulaContext : SalFunctionContext
		{
			public string psFORMULA;
			public SalDecimal nIMPORTE;
			public cCompileAndEvaluate ccCompileAndEvaluate;
			
			public FormulaContext ( IVariableLookup pCtx ) : base ( pCtx )
			{
			}
		}
		
		/// <summary>
		/// Accepts letters, digits and underscores not starting with a digit, with at most one
		/// dotted prefix. For example, "POLIZAS" and "dbo.POLIZAS" pass, while "POLIZAS X", an
		/// empty string and null fail; table names are spliced into SQL text, so each one is
		/// checked here first.
		/// </summary>
		private static bool EsNombreTabla(string psTabla)
		{
			return psTabla != null && Regex.IsMatch(psTabla, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$");
		}
		
		/// <summary>
		/// Returns the value of the line's SUMA_ASEG_CALC formula, or 0 when the line has none;
		/// CalculaSumaAseg uses it.
		/// </summary>
		public virtual SalDecimal SumaAsegCalc(SalDecimal nIndice)
		{
			SumaAsegCalcContext ctx = new SumaAsegCalcContext(this);
			SalDecimal retVal = (decimal)0;
			ctx.nIndice = nIndice;
			ctx.sSumaAux = string.Empty;
			ctx.nSuma = (decimal)0;
			ctx.nSumaDiv = (decimal)0;
			ctx.nContador = (decimal)0;
			ctx.nORDEN = (decimal)0;
			ctx.nINCLUIDA = (decimal)0;
			ctx.sALIAS = string.Empty;
			ctx.nSUMA_ASEGURADA = (decimal)0;
			ctx.ccCompileAndEvaluate = new cCompileAndEvaluate();

			// Builds the formula text by replacing each non-blank alias #X# with that line's sum
			// as two-decimal text, or with zero when the line is not taken, so lines left out add
			// nothing.
			if (ccPOL_NT_L[(int)ctx.nIndice].sSUMA_ASEG_CALC != string.Empty)
			{
				ctx.sSumaAux = ccPOL_NT_L[(int)ctx.nIndice].sSUMA_ASEG_CALC;
				ctx.nContador = 0;
				while (ctx.nContador<nN_LINEAS)
				{
					ctx.sALIAS = ccPOL_NT_L[(int)ctx.nContador].sALIAS;
					ctx.nSUMA_ASEGURADA = ccPOL_NT_L[(int)ctx.nContador].nSUMA_ASEG;
					ctx.nINCLUIDA = ccPOL_NT_L[(int)ctx.nContador].nINCLUIDA;
					if (SalString.TrimX(ctx.sALIAS) != string.Empty)
					{
						if (ctx.nINCLUIDA != (decimal)0)
						{
							// Example: for "#BASE#*0,5" with BASE taken at 10000, the text becomes
							// BASE's sum times 0,5 and evaluates to 5000.
							ctx.sSumaAux = SalString.VisStrSubstitute(ctx.sSumaAux, "#" + ctx.sALIAS + "#", SalNumber.ToStrX(ctx.nSUMA_ASEGURADA, 2));
						}
						else
						{
							ctx.sSumaAux = SalString.VisStrSubstitute(ctx.sSumaAux, "#" + ctx.sALIAS + "#", SalNumber.ToStrX((decimal)0, 2));
						}
					}
					ctx.nContador = ctx.nContador + 1;
				}
				
				// Decimal commas become points first, and only then does ';' become the argument
				// comma; in the other order the new argument commas would also be turned into
				// points.
				ctx.sSumaAux = SalString.VisStrSubstitute(ctx.sSumaAux, ",", ".");
				ctx.sSumaAux = SalString.VisStrSubstitute(ctx.sSumaAux, ";", ",");
				// Errors are kept quiet and the context is ctx, so "Set nSuma = ..." assigns
				// ctx.nSuma.
				ctx.ccCompileAndEvaluate.bInhibitErrors = true;
				ctx.ccCompileAndEvaluate.strContext = Sal.SalContextCurrent(new SalContext(ctx));
				ctx.ccCompileAndEvaluate.Evaluate("Set nSuma = " + ctx.sSumaAux);
			}
			else
			{
				ctx.nSuma = (decimal)0;
			}

			// A negative result is floored at 0.
			if (ctx.nSuma < 0)
			{
				ctx.nSuma = (decimal)0;
			}

			return ctx.nSuma;
		}
		
		/// <summary>
		/// Returns the value of the line's SUMA_ASEG_REAL formula, or 0 when the line has none.
		/// </summary>
		public virtual SalDecimal SumaAsegReal(SalDecimal nIndice)
		{
			SumaAsegRealContext ctx = new SumaAsegRealContext(this);
			SalDecimal retVal = (decimal)0;
			ctx.nIndice = nIndice;
			ctx.sSumaAux = string.Empty;
			ctx.nSuma = (decimal)0;
			ctx.nSumaDiv = (decimal)0;
			ctx.nContador = (decimal)0;
			ctx.nORDEN = (decimal)0;
			ctx.sALIAS = string.Empty;
			ctx.nSUMA_ASEGURADA = (decimal)0;
			ctx.ccCompileAndEvaluate = new cCompileAndEvaluate();

			// Same substitution as SumaAsegCalc, with three differences: every line's sum is used
			// whether the line is taken or not, ';' is not turned into a comma, and a negative
			// result is returned as it is.
			if (ccPOL_NT_L[(int)ctx.nIndice].sSUMA_ASEG_REAL != string.Empty)
			{
				ctx.sSumaAux = ccPOL_NT_L[(int)ctx.nIndice].sSUMA_ASEG_REAL;
				ctx.nContador = (decimal)0;
				while (ctx.nContador<nN_LINEAS)
				{
					ctx.sALIAS = ccPOL_NT_L[(int)ctx.nContador].sALIAS;
					ctx.nSUMA_ASEGURADA = ccPOL_NT_L[(int)ctx.nContador].nSUMA_ASEG;
					if (SalString.TrimX(ctx.sALIAS) != string.Empty)
					{
						ctx.sSumaAux = SalString.VisStrSubstitute(ctx.sSumaAux, "#" + ctx.sALIAS + "#", SalNumber.ToStrX(ctx.nSUMA_ASEGURADA, 2));
					}
					ctx.nContador = ctx.nContador + 1;
				}
				
				ctx.sSumaAux = SalString.VisStrSubstitute(ctx.sSumaAux, ",", ".");
				ctx.ccCompileAndEvaluate.bInhibitErrors = true;
				ctx.ccCompileAndEvaluate.strContext = Sal.SalContextCurrent(new SalContext(ctx));
				ctx.ccCompileAndEvaluate.Evaluate("Set nSuma = " + ctx.sSumaAux);
			}
			else
			{
				ctx.nSuma = (decimal)0;
			}
			
			return ctx.nSuma;
		}
		
		/// <summary>
		/// Evaluates the line's SA_MIN_FORMULA and SA_MAX_FORMULA and stores the results as the
		/// line's bounds for Valida.
		/// </summary>
		public virtual SalDecimal SumaAsegMinimaMaxima(SalDecimal nIndice)
		{
			bool constTrue = true;

			SumaAsegMinimaMaximaContext ctx = new SumaAsegMinimaMaximaContext(this);
			SalDecimal retVal = (decimal)0;
			ctx.nIndice = nIndice;
			ctx.sSumaAux = string.Empty;
			ctx.sSumaAux2 = string.Empty;
			ctx.nSuma = (decimal)0;
			ctx.nContador = (decimal)0;
			ctx.nORDEN = (decimal)0;
			ctx.sALIAS = string.Empty;
			ctx.nSUMA_ASEGURADA = (decimal)0;
			ctx.ccCompileAndEvaluate = new cCompileAndEvaluate();

			// Either formula is enough to enter. With neither, the line keeps the SUMA_ASEG_MIN
			// and SUMA_ASEG_MAX read from the template.
			if ((ccPOL_NT_L[(int)ctx.nIndice].sSA_MIN_FORMULA != string.Empty == constTrue) || (ccPOL_NT_L[(int)ctx.nIndice].sSA_MAX_FORMULA != string.Empty))
			{
				ctx.sSumaAux = ccPOL_NT_L[(int)ctx.nIndice].sSA_MIN_FORMULA;
				ctx.sSumaAux2 = ccPOL_NT_L[(int)ctx.nIndice].sSA_MAX_FORMULA;
				ctx.nContador = (decimal)0;
				while (ctx.nContador<nN_LINEAS)
				{
					ctx.sALIAS = ccPOL_NT_L[(int)ctx.nContador].sALIAS;
					ctx.nSUMA_ASEGURADA = ccPOL_NT_L[(int)ctx.nContador].nSUMA_ASEG;
					if (SalString.TrimX(ctx.sALIAS) != string.Empty)
					{
						ctx.sSumaAux = SalString.VisStrSubstitute(ctx.sSumaAux, "#" + ctx.sALIAS + "#", SalNumber.ToStrX(ctx.nSUMA_ASEGURADA, 2));
						ctx.sSumaAux2 = SalString.VisStrSubstitute(ctx.sSumaAux2, "#" + ctx.sALIAS + "#", SalNumber.ToStrX(ctx.nSUMA_ASEGURADA, 2));
					}
					ctx.nContador = ctx.nContador + 1;
				}
				
				
				
				// An empty formula next to a non-empty one sets that bound to 0, which Valida
				// treats as no bound. A failed evaluation (nError nonzero) also gives 0.
				if (ctx.sSumaAux != string.Empty)
				{
					ctx.sSumaAux = SalString.VisStrSubstitute(ctx.sSumaAux, ",", ".");
					ctx.ccCompileAndEvaluate.bInhibitErrors = true;
					ctx.ccCompileAndEvaluate.strContext = Sal.SalContextCurrent(new SalContext(ctx));
					ctx.ccCompileAndEvaluate.Evaluate("Set nSuma = " + ctx.sSumaAux);
					if (ctx.ccCompileAndEvaluate.nError != 0)
					{
						ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG_MIN = 0;
					}
					else
					{
						ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG_MIN = ctx.nSuma;
					}
				}
				else
				{
					ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG_MIN = 0;
				}
				
				// The maximum follows the same rules, using SA_MAX_FORMULA.
				if (ctx.sSumaAux2 != string.Empty)
				{
					ctx.sSumaAux2 = SalString.VisStrSubstitute(ctx.sSumaAux2, ",", ".");
					ctx.ccCompileAndEvaluate.bInhibitErrors = true;
					ctx.ccCompileAndEvaluate.strContext = Sal.SalContextCurrent(new SalContext(ctx));
					ctx.ccCompileAndEvaluate.Evaluate("Set nSuma = " + ctx.sSumaAux2);
					if (ctx.ccCompileAndEvaluate.nError != 0)
					{
						ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG_MAX = 0;
					}
					else
					{
						ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG_MAX = ctx.nSuma;
					}
				}
				else
				{
					ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG_MAX = 0;
				}
			}
			else
			{
				ctx.nSuma = (decimal)0;
			}
			// Always returns 0; the results are left in the line's bounds.
			return retVal;
		}
		
		/// <summary>
		/// Looks up the tariff rate of a SEL_TASA 3 line from the insured's coverage scope and risk
		/// category, and stores it in the line's nTASA.
		/// </summary>
		public virtual SalDecimal fGetTasaTarifa(SalDecimal nIndice)
		{
			bool constTrue = true;

			TasaTarifaContext ctx = new TasaTarifaContext(this);
			SalDecimal retVal = (decimal)0;
			ctx.nIndice = nIndice;
			ctx.nTASA_PRIMA = (decimal)0;
			ctx.sSQL = string.Empty;
			ctx.nSEL_TASA = (decimal)0;
			ctx.nTASA = (decimal)0;
			ctx.sAMBITO_COBERTURA = string.Empty;
			ctx.nAMBITO_COBERTURA_AUX = (decimal)0;
			ctx.nID_CAT_RIESGO_EA = (decimal)0;
			ctx.bOk = false;

			ctx.bOk = false;
			// Only lines with SEL_TASA 3 use the tariff; any other line returns 0 and its rate is
			// left untouched.
			if (ccPOL_NT_L[(int)ctx.nIndice].nSEL_TASA == 3)
			{
				// Read as (a Si/No line answered nonzero) or (not a Si/No line). An asked line
				// answered No gets no lookup but still returns 1.
				if ((ccPOL_NT_L[(int)ctx.nIndice].sFORMA_ASEG == "Pregunta Si/No") && (ccPOL_NT_L[(int)ctx.nIndice].nVALOR_SI_NO != (decimal)0 == constTrue) || (ccPOL_NT_L[(int)ctx.nIndice].sFORMA_ASEG != "Pregunta Si/No"))
				{
					// The insured group takes precedence over the single insured. The budget
					// tables are keyed by ID_PRESUP and the others by ID_POLIZA.
					if (nID_GRUPO_ASEG != (decimal)0)
					{
						if (EsNombreTabla(sTABLA_RIESGO))
						{
							if ((sTABLA_RIESGO == "POL_PRESUP_G_A" == constTrue) || (sTABLA_RIESGO == "TB_POL_PRESUP_G_A"))
							{
								ctx.sSQL = @"
SELECT AMBITO_COBERTURA , ID_CAT_RIESGO_EA" + @"
FROM " + sTABLA_RIESGO + @"
INTO :sAMBITO_COBERTURA, :nID_CAT_RIESGO_EA
WHERE
	ID_GRUPO_ASEG = :nID_GRUPO_ASEG AND
	ID_PRESUP = :sID_POLIZA ";
							}
							else
							{
								ctx.sSQL = @"
SELECT AMBITO_COBERTURA , ID_CAT_RIESGO_EA" + @"
FROM " + sTABLA_RIESGO + @"
INTO :sAMBITO_COBERTURA, :nID_CAT_RIESGO_EA
WHERE
	ID_GRUPO_ASEG = :nID_GRUPO_ASEG AND
	ID_POLIZA = :sID_POLIZA ";
							}
						}
					} 
					else if (nID_ASEG != (decimal)0)
					{
						if (EsNombreTabla(sTABLA_ASEGURADO))
						{
							if ((sTABLA_ASEGURADO == "POL_PRESUP_ASEG" == constTrue) || (sTABLA_ASEGURADO == "TB_POL_PRESUP_ASEG"))
							{
								ctx.sSQL = @"
SELECT PA.AMBITO_COBERTURA , PA.ID_CAT_RIESGO_EA" + @"
FROM " + sTABLA_ASEGURADO + @" PA
INTO :sAMBITO_COBERTURA, :nID_CAT_RIESGO_EA
WHERE
	PA.ID = :nID_ASEG AND
	PA.ID_PRESUP = :sID_POLIZA ";
							}
							else
							{
								ctx.sSQL = @"
SELECT PA.AMBITO_COBERTURA , PA.ID_CAT_RIESGO_EA" + @"
FROM " + sTABLA_ASEGURADO + @" PA
INTO :sAMBITO_COBERTURA, :nID_CAT_RIESGO_EA
WHERE
	PA.ID = :nID_ASEG AND
	PA.ID_POLIZA = :sID_POLIZA ";
							}
						}
					}
					// sSQL stays empty when neither id is set or the table name fails
					// EsNombreTabla; no risk row is read then.
					if (ctx.sSQL != string.Empty)
					{
						App.DSSqlPrepare(App.hSql, ctx.sSQL);
						Sql.VarSetup(App.hSql, new SalContext(ctx));
						App.DSSqlExecute(App.hSql);
						Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));
					}
					// Falls back to the category reference when the row gives no category.
					if ((ctx.nID_CAT_RIESGO_EA == 0 == constTrue) || (ctx.nID_CAT_RIESGO_EA == SalDecimal.Null))
					{
						if (sCATEGORIA_RIESGO != string.Empty)
						{
							App.DSSqlPrepare(App.hSql, @"SELECT ID_CAT_RIESGO_EA " +
							"FROM CAT_RIESGO_EA " +
							"INTO :nID_CAT_RIESGO_EA " +
							"WHERE REF_CAT_RIESGO = :sCATEGORIA_RIESGO AND ID_RAMO_CIA =  :nID_RAMO_CIA ");
							Sql.VarSetup(App.hSql, new SalContext(ctx));
							App.DSSqlExecute(App.hSql);
							Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));
						}
					}
					// Maps the scope text to the tariff's scope code: 24 horas is 3, Laboral 1,
					// Extra laboral 2 and In Itinere 4. Any other text uses the nAMBITO_COBERTURA
					// field when it is positive, and 0 otherwise.
					if (ctx.sAMBITO_COBERTURA == "24 horas")
					{
						ctx.nAMBITO_COBERTURA_AUX = 3;
					}
					else if (ctx.sAMBITO_COBERTURA == "Laboral")
					{
						ctx.nAMBITO_COBERTURA_AUX = 1;
					}
					else if (ctx.sAMBITO_COBERTURA == "Extra laboral")
					{
						ctx.nAMBITO_COBERTURA_AUX = 2;
					}
					else if (ctx.sAMBITO_COBERTURA == "In Itinere")
					{
						ctx.nAMBITO_COBERTURA_AUX = 4;
					}
					else if (nAMBITO_COBERTURA > 0)
					{
						ctx.nAMBITO_COBERTURA_AUX = nAMBITO_COBERTURA;
					}
					else
					{
						ctx.nAMBITO_COBERTURA_AUX = 0;
					}
					// Fetches the rate for product, scope, category and the line's guarantee;
					// whatever nTASA then holds becomes the line's rate.
					ctx.sSQL = @"SELECT tasa
INTO :nTASA
FROM tar_cober_det
  WHERE id_ramo_cia = :nID_RAMO_CIA
  AND id_tar_cober_amb = :nAMBITO_COBERTURA_AUX
  AND id_cat_riesgo_ea = :nID_CAT_RIESGO_EA
  AND id_garantia = :ccPOL_NT_L[nIndice].nID_GARANTIA ";
					
					App.DSSqlPrepare(App.hSql, ctx.sSQL);
					Sql.VarSetup(App.hSql, new SalContext(ctx));
					App.DSSqlExecute(App.hSql);
					Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));
					ccPOL_NT_L[(int)ctx.nIndice].nTASA = ctx.nTASA;
					ctx.bOk = true;
				}
				else
				{
					ctx.bOk = true;
				}
			}
			// Returns bOk as a number: 1 after a lookup or a No answer, and 0 when SEL_TASA is not
			// 3.
			return (SalDecimal)ctx.bOk;
		}
		
		/// <summary>
		/// Works out IPS, CLEA and the fire-brigade levy into ccPOL_NT, either line by line or on
		/// the totals passed in, and returns their sum.
		/// </summary>
		public virtual SalDecimal CalculaImpuestos(SalDecimal nPrimaNeta, SalDecimal nPrimaBaseIPS, SalDecimal nPrimaBaseLEA)
		{
			int constProrrValue = 0;

			ImpuestosContext ctx = new ImpuestosContext(this);
			SalDecimal retVal = (decimal)0;
			ctx.nPrimaNeta = nPrimaNeta;
			ctx.nPrimaBaseIPS = nPrimaBaseIPS;
			ctx.nPrimaBaseLEA = nPrimaBaseLEA;
			ctx.sCampos = new SalArray<string>(new Bounds(0, 9));
			ctx.nValor = new SalNumericArray<SalDecimal>(new Bounds(0, 9));
			ctx.sBaremo = string.Empty;
			ctx.sSelect = string.Empty;
			ctx.sSql = string.Empty;
			ctx.nIMPUESTOS = (decimal)0;
			ctx.nP_PN_NO_IMP = (decimal)0;
			ctx.nNO_IMPUESTOS = (decimal)0;
			ctx.nPRIMA_MAS_RECARGO = (decimal)0;
			ctx.nContador = (decimal)0;
			ctx.nFilaActiva = (decimal)0;
			
			// Baremo "1" selects the columns ending in 1, such as FNG_P1 and CLEA1.
			ctx.sBaremo = "1";
			
			// Without a policy id, taxes always apply and no part of the premium is exempt.
			if (nID_POLIZA != (decimal)0)
			{
				ctx.sSql = @"SELECT P_PN_NO_IMP, NO_IMPUESTOS
FROM POLIZAS
INTO :nP_PN_NO_IMP, :nNO_IMPUESTOS
WHERE ID = :nID_POLIZA ";
				
				App.DSSqlPrepare(App.hSql, ctx.sSql);
				Sql.VarSetup(App.hSql, new SalContext(ctx));
				App.DSSqlExecute(App.hSql);
				Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));
			} 
			else
			{
				ctx.nP_PN_NO_IMP = 0;
				ctx.nNO_IMPUESTOS = constProrrValue;
			}
			
			// A policy marked NO_IMPUESTOS pays no IPS, no CLEA and no levy.
			if (ctx.nNO_IMPUESTOS != (decimal)0)
			{
				ccPOL_NT.nR_IPS = 0;
				ccPOL_NT.nR_CLEA = 0;
				ccPOL_NT.nR_ARB_BOMB = 0;
			} 
			else
			{
				// The formulas below read nValor by position: 0 FNG_P, 1 FNG_CF, 2 IMPUESTOS, 3
				// RECARGO_EXT_P, 4 RECARGO_EXT_CF, 7 CLEA, 8 ARBITRIO_B and 9 F_MUTUAL_P. The _P
				// columns act as percentages, and the _CF ones are added as plain amounts.
				ctx.sCampos[0] = "FNG_P" + ctx.sBaremo;
				ctx.sCampos[1] = "FNG_CF" + ctx.sBaremo;
				ctx.sCampos[2] = "IMPUESTOS" + ctx.sBaremo;
				ctx.sCampos[3] = "RECARGO_EXT_P" + ctx.sBaremo;
				ctx.sCampos[4] = "RECARGO_EXT_CF" + ctx.sBaremo;
				ctx.sCampos[5] = "OTROS_P" + ctx.sBaremo;
				ctx.sCampos[6] = "OTROS_CF" + ctx.sBaremo;
				ctx.sCampos[7] = "CLEA" + ctx.sBaremo;
				ctx.sCampos[8] = "ARBITRIO_B" + ctx.sBaremo;
				ctx.sCampos[9] = "F_MUTUAL_P" + ctx.sBaremo;
				
				ctx.sSelect = "SELECT " + ctx.sCampos[0] + ", " + ctx.sCampos[1] + ", " + ctx.sCampos[2] + ", " + ctx.sCampos[3] + ", " + ctx.sCampos[4] + ", " + ctx.sCampos[5] + ", " + ctx.sCampos[6] + ", " + ctx.sCampos[7] + ", " + ctx.sCampos[8] + ", " + ctx.sCampos[9] + " FROM IMPUESTOS_CIAS" + @"
INTO :nValor[0], :nValor[1], :nValor[2], :nValor[3], :nValor[4], :nValor[5], :nValor[6], :nValor[7], :nValor[8], :nValor[9]
WHERE ID_RAMO_CIA = :nID_RAMO_CIA ";
				
				App.DSSqlPrepare(App.hSql, ctx.sSelect);
				Sql.VarSetup(App.hSql, new SalContext(ctx));
				App.DSSqlExecute(App.hSql);
				Sql.FetchNext(App.hSql, ref App.nTmp, new SalContext(ctx));
				
				if (ccPOL_NT.nIMPUESTOS_LINEA != (decimal)0)
				{
					// Para compañías con impuestos por línea
					
					if (ctx.nP_PN_NO_IMP == SalDecimal.Null)
					{
						// A null exempt percentage counts as 0 before it enters the formula.
						ctx.nP_PN_NO_IMP = (decimal)0;
					}

					ctx.nContador = (decimal)0;

					// The note's totals restart at 0 because they are built up line by line below.
					ccPOL_NT.nR_IPS = (decimal)0;
					ccPOL_NT.nR_CLEA = (decimal)0;
					ccPOL_NT.nR_ARB_BOMB = (decimal)0;
					ccPOL_NT.nR_REC_FRAC_NT = (decimal)0;
					
					while (ctx.nContador < nN_LINEAS)
					{
						// Cálculo Cuota recargo por fraccionamiento
						if (nP_REC_FRACC > 0 && nFRACC_PRIMAS != 0)
						{
							// The per-line surcharge is premium × P_REC_FRACC / 100, so 200 at 2 %
							// gives 4.00. It is added to the total for every line, but a line not
							// taken has premium 0 after fGetPrima and adds nothing.
							ccPOL_NT_L[(int)ctx.nContador].nR_REC_FRAC_NT = b.DSRoundDecimal(ccPOL_NT_L[(int)ctx.nContador].nPRIMA * nP_REC_FRACC / 100, 2);
							ccPOL_NT.nR_REC_FRAC_NT = ccPOL_NT.nR_REC_FRAC_NT + ccPOL_NT_L[(int)ctx.nContador].nR_REC_FRAC_NT;
						}
						else
						{
							ccPOL_NT_L[(int)ctx.nContador].nR_REC_FRAC_NT = (decimal)0;
						}

						// Cálculo IPS
						if (ccPOL_NT_L[(int)ctx.nContador].nIPS_NO_APLICABLE != (decimal)0)
						{
							ccPOL_NT_L[(int)ctx.nContador].nR_IPS = (decimal)0;
						}
						else
						{
							// IPS is computed on base = premium + surcharge, as (100 - exempt %) /
							// 100 × base × RECARGO_EXT_P / 100 + RECARGO_EXT_CF + base ×
							// (IMPUESTOS + FNG_P + F_MUTUAL_P) / 100 + FNG_CF. The exempt share
							// reduces only the surcharge term, and each line carries both fixed
							// amounts in full. For example, base 1000 with only IMPUESTOS 6 and
							// RECARGO_EXT_P 0,15 gives 1.50 + 60 = 61.50.
							ccPOL_NT_L[(int)ctx.nContador].nR_IPS = b.DSRoundDecimal( (100 - ctx.nP_PN_NO_IMP) / 100 * ((ccPOL_NT_L[(int)ctx.nContador].nPRIMA + ccPOL_NT_L[(int)ctx.nContador].nR_REC_FRAC_NT) * ctx.nValor[3] / 100) + ctx.nValor[4] + ((ccPOL_NT_L[(int)ctx.nContador].nPRIMA + ccPOL_NT_L[(int)ctx.nContador].nR_REC_FRAC_NT) * ctx.nValor[2]) / 100 + ((ccPOL_NT_L[(int)ctx.nContador].nPRIMA + ccPOL_NT_L[(int)ctx.nContador].nR_REC_FRAC_NT) * ctx.nValor[0]) / 100 + ctx.nValor[1] + ((ccPOL_NT_L[(int)ctx.nContador].nPRIMA + ccPOL_NT_L[(int)ctx.nContador].nR_REC_FRAC_NT) * ctx.nValor[9] / 100) , 2);
						}

						// Cálculo CLEA
						if (ccPOL_NT_L[(int)ctx.nContador].nLEA_NO_APLICABLE != (decimal)0)
						{
							ccPOL_NT_L[(int)ctx.nContador].nR_CLEA = (decimal)0;
						}
						else
						{
							// CLEA is CLEA1 per cent of the same base.
							ccPOL_NT_L[(int)ctx.nContador].nR_CLEA = b.DSRoundDecimal( ((ccPOL_NT_L[(int)ctx.nContador].nPRIMA + ccPOL_NT_L[(int)ctx.nContador].nR_REC_FRAC_NT) * ctx.nValor[7] / 100)  , 2);
						}

						// Acumulado de las líneas incluidas
						if (ccPOL_NT_L[(int)ctx.nContador].nINCLUIDA != (decimal)0)
						{
							// Only taken lines count toward the note's IPS and CLEA, but every
							// line keeps its own figures.
							ccPOL_NT.nR_IPS = ccPOL_NT.nR_IPS + ccPOL_NT_L[(int)ctx.nContador].nR_IPS;
							ccPOL_NT.nR_CLEA = ccPOL_NT.nR_CLEA + ccPOL_NT_L[(int)ctx.nContador].nR_CLEA;
						}

						// Cálculo Arbtrio Bomberos
						if (bArbitrioBomberos != (decimal)0)
						{
							// Added up over the included lines, like IPS and CLEA above.
							if (ccPOL_NT_L[(int)ctx.nContador].nINCLUIDA != (decimal)0)
							{
								ccPOL_NT.nR_ARB_BOMB = ccPOL_NT.nR_ARB_BOMB + b.DSRoundDecimal( ((ccPOL_NT_L[(int)ctx.nContador].nPRIMA + ccPOL_NT_L[(int)ctx.nContador].nR_REC_FRAC_NT) * ctx.nValor[8] / 100), 2);
							}
						}
						else
						{
							// With the levy off, the total is held at 0 on every pass.
							ccPOL_NT.nR_ARB_BOMB = (decimal)0;
						}
						ctx.nContador = ctx.nContador + 1;
					}
				}
				else
				{
					// Cálculo Cuota recargo por fraccionamiento
					if (nP_REC_FRACC > 0 && nFRACC_PRIMAS != 0)
					{
						// Whole-note mode: the same figures are worked on the totals that
						// CalcularFormulas passes in.
						ccPOL_NT.nR_REC_FRAC_NT = b.DSRoundDecimal(ctx.nPrimaNeta * nP_REC_FRACC / 100, 2);
					}
					else
					{
						ccPOL_NT.nR_REC_FRAC_NT = (decimal)0;
					}

					// In the IPS that follows, the RECARGO_EXT_P term uses the IPS base (only the
					// lines liable to IPS), while its other terms use the whole net premium; CLEA
					// uses the LEA base.
					if (ctx.nP_PN_NO_IMP == SalDecimal.Null)
					{
						ctx.nP_PN_NO_IMP = (decimal)0;
					}

					// Cálculo IPS
					ccPOL_NT.nR_IPS = b.DSRoundDecimal((100 - ctx.nP_PN_NO_IMP) / 100 * ((ctx.nPrimaBaseIPS + ccPOL_NT.nR_REC_FRAC_NT) * ctx.nValor[3] / 100) + ctx.nValor[4] + ((ctx.nPrimaNeta + ccPOL_NT.nR_REC_FRAC_NT) * ctx.nValor[2]) / 100 + ((ctx.nPrimaNeta + ccPOL_NT.nR_REC_FRAC_NT) * ctx.nValor[0]) / 100 + ctx.nValor[1] + ((ctx.nPrimaNeta + ccPOL_NT.nR_REC_FRAC_NT) * ctx.nValor[9]) / 100 , 2);

					// Cálculo CLEA
					ccPOL_NT.nR_CLEA = b.DSRoundDecimal( ((ctx.nPrimaBaseLEA + ccPOL_NT.nR_REC_FRAC_NT) * ctx.nValor[7] / 100), 2);

					// Cálculo Arbitrio Bomberos
					if (bArbitrioBomberos != (decimal)0)
					{
						// The levy is charged on the IPS base.
						ccPOL_NT.nR_ARB_BOMB = b.DSRoundDecimal(((ctx.nPrimaBaseIPS + ccPOL_NT.nR_REC_FRAC_NT) * ctx.nValor[8] / 100), 2);
					}
					else
					{
						ccPOL_NT.nR_ARB_BOMB = (decimal)0;
					}
				}
				
				// When the surcharge is not fractioned, it is charged in the first receipt
				// instead: 500 at 2 % with FRACC_PRIMAS 0 puts 10.00 in nRECARGO_FRAC_1, and
				// P_REC_FRACC 0 puts 0 there.
				if (nP_REC_FRACC <= 0 || nFRACC_PRIMAS == 0)
				{
					ccPOL_NT.nRECARGO_FRAC_1 = b.DSRoundDecimal(ctx.nPrimaNeta * nP_REC_FRACC / 100, 2);
				}
			}
			
			// Also reached under NO_IMPUESTOS, where all three terms are 0.
			ccPOL_NT.nIMPUESTOS = ccPOL_NT.nR_IPS + ccPOL_NT.nR_CLEA + ccPOL_NT.nR_ARB_BOMB;
			
			return ccPOL_NT.nIMPUESTOS;
		}
		
		/// <summary>
		/// Leaves the consortium premium on only one line per company.
		/// </summary>
		public virtual SalDecimal ValidaCCS()
		{
			// For each company slot this holds the alias of the line with the highest consortium
			// premium so far; nMax holds that premium and nCIASAUX the company id, all three
			// indexed alike.
			SalArray<string> ctx = new SalArray<string>(new Bounds(0, 2147483648));
			SalNumericArray<SalDecimal> nMax = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648));
			SalNumericArray<SalDecimal> nCIASAUX = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648));
			SalDecimal nPos = (decimal)0;
			SalDecimal nGarantia_1 = (decimal)0;
			SalDecimal nGarantia_n = (decimal)0;
			SalDecimal retVal = (decimal)0;

			nGarantia_1 = 0;
			nGarantia_n = 0;
			// First pass: among consortium lines of guarantee subtype 1 or 2, it finds each
			// company's line with the highest PRIMA_CONS. A tie keeps the first line, since only a
			// strictly higher premium replaces it.
			while (nGarantia_1 < nN_LINEAS)
			{
				if (ccPOL_NT_L[(int)nGarantia_1].nCONSORCIO == 1)
				{
					if ((ccPOL_NT_L[(int)nGarantia_1].nGARANTIA_SUBTIPO == 1 == true) || (ccPOL_NT_L[(int)nGarantia_1].nGARANTIA_SUBTIPO == 2))
					{
						// A negative position means the company has no slot yet, so a new one
						// opens at nGarantia_n.
						nPos = Vis.ArrayFindNumber(nCIASAUX, ccPOL_NT_L[(int)nGarantia_1].nCIA_ID_CIA);
						if (nPos < 0)
						{
							nCIASAUX[(int)nGarantia_n] = ccPOL_NT_L[(int)nGarantia_1].nCIA_ID_CIA;
							nMax[(int)nGarantia_n] = ccPOL_NT_L[(int)nGarantia_1].nPRIMA_CONS;
							ctx[(int)nGarantia_n] = ccPOL_NT_L[(int)nGarantia_1].sALIAS;
							nGarantia_n = nGarantia_n + 1;
						}
						else
						{
							if (ccPOL_NT_L[(int)nGarantia_1].nPRIMA_CONS > nMax[(int)nPos])
							{
								nMax[(int)nPos] = ccPOL_NT_L[(int)nGarantia_1].nPRIMA_CONS;
								ctx[(int)nPos] = ccPOL_NT_L[(int)nGarantia_1].sALIAS;
							}
						}
					}
				}
				nGarantia_1 = nGarantia_1 + 1;
			}
			
			nGarantia_1 = 0;
			// Second pass: sets PRIMA_CONS to 0 on every such line except the kept one, so company
			// 7 with line A at 12.00 and line B at 15.00 keeps B and zeroes A. Every company met
			// here was given a slot in the first pass, so nPos is always found, and lines sharing
			// the kept alias all keep their premium.
			while (nGarantia_1 < nN_LINEAS)
			{
				if (ccPOL_NT_L[(int)nGarantia_1].nCONSORCIO == 1)
				{
					if ((ccPOL_NT_L[(int)nGarantia_1].nGARANTIA_SUBTIPO == 1 == true) || (ccPOL_NT_L[(int)nGarantia_1].nGARANTIA_SUBTIPO == 2))
					{
						nPos = Vis.ArrayFindNumber(nCIASAUX, ccPOL_NT_L[(int)nGarantia_1].nCIA_ID_CIA);
						if (ccPOL_NT_L[(int)nGarantia_1].sALIAS != ctx[(int)nPos])
						{
							ccPOL_NT_L[(int)nGarantia_1].nPRIMA_CONS = 0;
						}
					}
				}
				nGarantia_1 = nGarantia_1 + 1;
			}
			
			return retVal;
		}
		
		/// <summary>
		/// Splits the annual premium, consortium premium and taxes to find the first of
		/// nN_PAGOS_YEAR receipts.
		/// </summary>
		public virtual SalDecimal CalculaPrimerRecibo()
		{
			bool constOne = true;

			SalDecimal retVal = 0;
			// A payment count of 0 or null counts as one, which also keeps the divisions below
			// defined.
			if ((nN_PAGOS_YEAR == 0 == constOne) || (nN_PAGOS_YEAR == SalDecimal.Null))
			{
				nN_PAGOS_YEAR = 1;
			}
			
			// Each share is the annual amount divided by the number of payments, to two places.
			// Taxes are split only when FRACC_IMP is set and consortium and CLEA only when
			// FRACC_CCS is set; otherwise the first receipt carries the whole amount.
			ccPOL_NT.nPRIMA_1 = b.DSRoundDecimal((ccPOL_NT.nPRIMA / nN_PAGOS_YEAR), 2);
			if (nFRACC_IMP != 0)
			{
				ccPOL_NT.nR_IPS_1 = b.DSRoundDecimal((ccPOL_NT.nR_IPS / nN_PAGOS_YEAR), 2);
				ccPOL_NT.nR_ARB_BOMB_1 = b.DSRoundDecimal((ccPOL_NT.nR_ARB_BOMB / nN_PAGOS_YEAR), 2);
			}
			else
			{
				ccPOL_NT.nR_IPS_1 = ccPOL_NT.nR_IPS;
				ccPOL_NT.nR_ARB_BOMB_1 = ccPOL_NT.nR_ARB_BOMB;
			}
			
			if (nFRACC_CCS != 0)
			{
				ccPOL_NT.nPRIMA_CONS_1 = b.DSRoundDecimal((ccPOL_NT.nPRIMA_CONS / nN_PAGOS_YEAR), 2);
				ccPOL_NT.nR_CLEA_1 = b.DSRoundDecimal((ccPOL_NT.nR_CLEA / nN_PAGOS_YEAR), 2);
			}
			else
			{
				ccPOL_NT.nPRIMA_CONS_1 = ccPOL_NT.nPRIMA_CONS;
				ccPOL_NT.nR_CLEA_1 = ccPOL_NT.nR_CLEA;
			}

			if (nN_PAGOS_YEAR > 1)
			{
				// The first receipt absorbs the remainder: a share of 8.33 for 100 over 12
				// payments leaves 100 - 99.96 = 0.04, so the first receipt becomes 8.37.
				ccPOL_NT.nPRIMA_1 = ccPOL_NT.nPRIMA_1 + (ccPOL_NT.nPRIMA - (ccPOL_NT.nPRIMA_1 * nN_PAGOS_YEAR));
				if (nFRACC_IMP != 0)
				{
					// If the other n - 1 receipts alone would exceed the total, the share first
					// drops a cent. For a total of 0.10 over 12 payments, a share of 0.01 gives
					// 0.11 > 0.10, so the share becomes 0.00 and the first receipt takes 0.10
					// instead of -0.01.
					if ((ccPOL_NT.nR_IPS_1 * (nN_PAGOS_YEAR - 1)) > ccPOL_NT.nR_IPS)
					{
						ccPOL_NT.nR_IPS_1 = ccPOL_NT.nR_IPS_1 - 0.01m;
					}
					if ((ccPOL_NT.nR_ARB_BOMB_1 * (nN_PAGOS_YEAR - 1)) > ccPOL_NT.nR_ARB_BOMB)
					{
						ccPOL_NT.nR_ARB_BOMB_1 = ccPOL_NT.nR_ARB_BOMB_1 - 0.01m;
					}
					ccPOL_NT.nR_IPS_1 = ccPOL_NT.nR_IPS_1 + (ccPOL_NT.nR_IPS - (ccPOL_NT.nR_IPS_1 * nN_PAGOS_YEAR));
					ccPOL_NT.nR_ARB_BOMB_1 = ccPOL_NT.nR_ARB_BOMB_1 + (ccPOL_NT.nR_ARB_BOMB - (ccPOL_NT.nR_ARB_BOMB_1 * nN_PAGOS_YEAR));
				}
				if ((nFRACC_CCS != 0))
				{
					// CLEA follows the consortium flag, so its share gets the same cent check.
					if ((ccPOL_NT.nR_CLEA_1 * (nN_PAGOS_YEAR - 1)) > ccPOL_NT.nR_CLEA)
					{
						ccPOL_NT.nR_CLEA_1 = ccPOL_NT.nR_CLEA_1 - 0.01m;
					}
					// The consortium premium takes the remainder but gets no cent check.
					ccPOL_NT.nPRIMA_CONS_1 = ccPOL_NT.nPRIMA_CONS_1 + (ccPOL_NT.nPRIMA_CONS - (ccPOL_NT.nPRIMA_CONS_1 * nN_PAGOS_YEAR));
					ccPOL_NT.nR_CLEA_1 = ccPOL_NT.nR_CLEA_1 + (ccPOL_NT.nR_CLEA - (ccPOL_NT.nR_CLEA_1 * nN_PAGOS_YEAR));
				}
			}
			// Sum of the three first-receipt taxes.
			ccPOL_NT.nIMPUESTOS_1 = ccPOL_NT.nR_IPS_1 + ccPOL_NT.nR_CLEA_1 + ccPOL_NT.nR_ARB_BOMB_1;
			
			return retVal;
		}
		
		/// <summary>
		/// Age at dtFecCalc, counted to the nearest birthday.
		/// </summary>
		public virtual SalDecimal EdadActuarial(SalDate dtFecNac, SalDate dtFecCalc)
		{
			SalDate DTFECHA1 = default(SalDate);
			SalDate DTFECHA2 = default(SalDate);
			SalDecimal lFecha = (decimal)0;
			SalDecimal nEdadCalc = (decimal)0;
			SalDecimal retVal = (decimal)0;

			// A missing birth date gives age 0.
			if (dtFecNac == SalDate.Null)
			{
				return 0;
			}

			// DTFECHA1 is the last birthday on or before dtFecCalc and DTFECHA2 the next one, and
			// the age is counted to whichever is nearer. For a March birthday measured in late
			// September the next birthday is nearer, so the age is the one reached at that
			// birthday.
			DTFECHA1 = SalDate.Construct(SalDate.Year(dtFecCalc), SalDate.Month(dtFecNac), SalDate.Day(dtFecNac), 0, 0, 0);
			if (DTFECHA1 > dtFecCalc)
			{
				DTFECHA1 = SalDate.Construct(SalDate.Year(DTFECHA1) - 1, SalDate.Month(dtFecNac), SalDate.Day(dtFecNac), 0, 0, 0);
			}
			DTFECHA2 = SalDate.Construct(SalDate.Year(DTFECHA1) + 1, SalDate.Month(dtFecNac), SalDate.Day(dtFecNac), 0, 0, 0);
			// When both distances are equal, the last birthday is used.
			if ((dtFecCalc - DTFECHA1) > (DTFECHA2 - dtFecCalc))
			{
				nEdadCalc = b.DSInt((DTFECHA2 - dtFecNac) / 365);
			}
			else
			{
				nEdadCalc = b.DSInt((DTFECHA1 - dtFecNac) / 365);
			}
			return nEdadCalc;
		}
		
		public virtual SalDecimal _fEdadReal(SalDate pdtFechaNac, SalDate pdtFechaRefEdad)
		{
			SalDecimal nEdadReal = (decimal)0;
			SalDecimal retVal = (decimal)0;

			// Cálculo de la edad aplicable:
			nEdadReal = SalDate.Year(pdtFechaRefEdad) - SalDate.Year(pdtFechaNac);
			
			// Gives completed years at the reference date: the year difference, less one when the
			// birthday falls later in that year. Born on 15 June and measured on 14 June gives one
			// year less than the difference.
			if (SalDate.Month(pdtFechaNac) == SalDate.Month(pdtFechaRefEdad))
			{
				if (SalDate.Day(pdtFechaNac) <= SalDate.Day(pdtFechaRefEdad))
				{
				}
				else
				{
					// Se le resta un año porque el cumpleaños aun no se ha cumplido al
					// llegar la fecha de referencia
					nEdadReal = nEdadReal - 1;
				}
			}
			else
			{
				if (SalDate.Month(pdtFechaNac) > SalDate.Month(pdtFechaRefEdad))
				{
					// Se le resta un año porque el cumpleaños aun no se ha cumplido al
					// llegar la fecha de referencia
					nEdadReal = nEdadReal - 1;
				}
			}
			
			return nEdadReal;
		}
		
		public virtual SalDecimal _fError(string psError)
		{
			SalDecimal retVal = (decimal)0;
			// Records the message and raises bErrorDatos. Nothing here clears the flag, so it
			// stays set until CalculaPrimaContratacion resets it, and a later error replaces the
			// message.
			sErrorStr = psError;
			bErrorDatos = true;
			return retVal;
		}
		
		public virtual SalDecimal FormulasEvalua(string psFORMULA)
		{
			FormulaContext ctx = new FormulaContext(this);
			SalDecimal retVal = (decimal)0;
			ctx.psFORMULA = psFORMULA;
			ctx.nIMPORTE = (decimal)0;
			ctx.ccCompileAndEvaluate = new cCompileAndEvaluate();

			// The formula is read as a percentage: "5,5" evaluates to 5.5 and is returned as
			// 0.055, while an empty or failing formula gives 0. Aliases are not replaced here and
			// ';' is left as it is.
			if (ctx.psFORMULA != string.Empty)
			{
				ctx.psFORMULA = SalString.VisStrSubstitute(ctx.psFORMULA, ",", ".");
				ctx.ccCompileAndEvaluate.bInhibitErrors = true;
				ctx.ccCompileAndEvaluate.strContext = Sal.SalContextCurrent(new SalContext(ctx));
				ctx.ccCompileAndEvaluate.Evaluate("Set nIMPORTE = " + ctx.psFORMULA);
				if (ctx.ccCompileAndEvaluate.nError != 0)
				{
					ctx.nIMPORTE = (decimal)0;
				}
			}
			else
			{
				ctx.nIMPORTE = (decimal)0;
			}
			
			return ctx.nIMPORTE / 100;
		}
		
		public virtual SalDecimal IniCursores()
		{
			SalDecimal retVal = (decimal)0;
			// Closes the two extra handles on which FormulasGarantias runs its reading queries.
			App.DSQLClose(ref App.hSql1);
			App.DSQLClose(ref App.hSql2);
			return retVal;
		}
		
		/// <summary>
		/// Works out the sums, checks, rates and premiums of every line (only the totals when
		/// bSoloTotales), then the totals of ccPOL_NT: net premium and consortium of the included
		/// lines, taxes and first receipt. Returns the net premium.
		/// </summary>
		public virtual SalDecimal CalcularFormulas(bool bSoloTotales)
		{
			TotalesContext ctx = new TotalesContext(this);
			// The IPS and CLEA bases: the net premium of the taken lines that are not flagged
			// IPS_NO_APLICABLE or LEA_NO_APLICABLE respectively.
			SalDecimal nBaseIPS = (decimal)0;
			SalDecimal nBaseLEA = (decimal)0;
			ctx.bSoloTotales = bSoloTotales;
			ctx.nContador = (decimal)0;
			
			// The template's settings, which Inicio reads into ccPOL_NT, rule the tax step.
			nFRACC_PRIMAS = ccPOL_NT.nFRACC_PRIMAS;
			nIMPUESTOS_LINEA = ccPOL_NT.nIMPUESTOS_LINEA;
			
			if (!ctx.bSoloTotales)
			{
				// Sums first, in template order, so that a formula finds the sums of the lines it names.
				ctx.nContador = 0;
				while (ctx.nContador < nN_LINEAS)
				{
					CalculaSumaAseg(ctx.nContador);
					ctx.nContador = ctx.nContador + 1;
				}
				ctx.nContador = 0;
				// Bounds, checks and premiums run after all sums are set, so the bound formulas
				// see the final sums. Valida's result is not acted on here, so a failing line is
				// still priced and its reason stays in sErrorStr.
				while (ctx.nContador < nN_LINEAS)
				{
					SumaAsegMinimaMaxima(ctx.nContador);
					Valida(ctx.nContador);
					fGetPrima(ctx.nContador);
					ctx.nContador = ctx.nContador + 1;
				}
			}
			
			// Runs even when only totals are wanted, on the PRIMA_CONS values the lines already
			// hold.
			ValidaCCS();
			
			// The totals restart from 0 so that a second call does not add onto the first.
			ccPOL_NT.nPRIMA_CALC = 0;
			ccPOL_NT.nDESCUENTO = 0;
			ccPOL_NT.nPRIMA = 0;
			ccPOL_NT.nPRIMA_CONS = 0;
			ctx.nContador = 0;
			while (ctx.nContador < nN_LINEAS)
			{
				ctx.ccZ = ccPOL_NT_L[(int)ctx.nContador];
				if (ctx.ccZ.nINCLUIDA != (decimal)0)
				{
					ccPOL_NT.nPRIMA_CALC = ccPOL_NT.nPRIMA_CALC + ctx.ccZ.nPRIMA_CALC;
					ccPOL_NT.nDESCUENTO = ccPOL_NT.nDESCUENTO + ctx.ccZ.nDESCUENTO;
					ccPOL_NT.nPRIMA = ccPOL_NT.nPRIMA + ctx.ccZ.nPRIMA;
					ccPOL_NT.nPRIMA_CONS = ccPOL_NT.nPRIMA_CONS + ctx.ccZ.nPRIMA_CONS;
					if (!(ctx.ccZ.nIPS_NO_APLICABLE > 0))
					{
						nBaseIPS = nBaseIPS + ctx.ccZ.nPRIMA;
					}
					if (!(ctx.ccZ.nLEA_NO_APLICABLE > 0))
					{
						nBaseLEA = nBaseLEA + ctx.ccZ.nPRIMA;
					}
				}
				ctx.nContador = ctx.nContador + 1;
			}
			ccPOL_NT.nPRIMA_BASE_IPS = nBaseIPS;
			ccPOL_NT.nPRIMA_BASE_LEA = nBaseLEA;
			// Cleared so CalculaImpuestos sets it afresh; it stays 0 when the note pays no taxes
			// or when the surcharge is fractioned.
			ccPOL_NT.nRECARGO_FRAC_1 = 0;
			
			// The taxes need the totals and bases just built, and the first receipt needs the
			// taxes, so this order is fixed.
			CalculaImpuestos(ccPOL_NT.nPRIMA, nBaseIPS, nBaseLEA);
			CalculaPrimerRecibo();
			// Example: premium 1000, fractioning surcharge 20, taxes 61.50, consortium 5 and no
			// first-receipt surcharge give a total of 1086.50.
			ccPOL_NT.nPRIMA_TOTAL = ccPOL_NT.nPRIMA + ccPOL_NT.nR_REC_FRAC_NT + ccPOL_NT.nRECARGO_FRAC_1 + ccPOL_NT.nIMPUESTOS + ccPOL_NT.nPRIMA_CONS;
			
			return ccPOL_NT.nPRIMA;
		}
		
		/// <summary>
		/// The line's sum insured: its SUMA_ASEG_CALC formula when it has one, the template's sum
		/// when the sum is fixed or the line is not asked and has none. An asked line left
		/// without a sum is not taken.
		/// </summary>
		public virtual SalDecimal CalculaSumaAseg(SalDecimal nIndice)
		{
			SumaAsegIncluidaContext ctx = new SumaAsegIncluidaContext(this);
			ctx.nIndice = nIndice;
			ctx.nSuma = ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG;
			ctx.sSumaAux = SalString.TrimX(ccPOL_NT_L[(int)ctx.nIndice].sSUMA_ASEG_L);
			ctx.nINCLUIDA = ccPOL_NT_L[(int)ctx.nIndice].nINCLUIDA;
			
			// A formula wins over everything else, and its value is also kept in
			// nSUMA_ASEG_CALC_V.
			if (ccPOL_NT_L[(int)ctx.nIndice].sSUMA_ASEG_CALC != string.Empty)
			{
				ctx.nSuma = SumaAsegCalc(ctx.nIndice);
				ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG_CALC_V = ctx.nSuma;
			}
			else if (ctx.sSumaAux != string.Empty && (ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG_FIJA == 1 || (!(ctx.nSuma > 0) && !(ccPOL_NT_L[(int)ctx.nIndice].nPREGUNTAR > 0))))
			{
				// The template text is used when the sum is fixed (SUMA_ASEG_FIJA 1), which
				// overrides any extension sum, or when the line is not asked and has no positive
				// sum. A line that is not asked, with template text "30000" and no extension sum,
				// gets 30000.
				ctx.nSuma = SalString.ToNumber(ctx.sSumaAux);
			}
			ccPOL_NT_L[(int)ctx.nIndice].nSUMA_ASEG = ctx.nSuma;
			
			// For example, an extension with SumaAsegurada "0" on an asked line turns it back to
			// No and out of the totals.
			if (ctx.nINCLUIDA != (decimal)0 && ccPOL_NT_L[(int)ctx.nIndice].nPREGUNTAR > 0 && !(ctx.nSuma > 0))
			{
				ccPOL_NT_L[(int)ctx.nIndice].nINCLUIDA = (decimal)0;
				ccPOL_NT_L[(int)ctx.nIndice].nVALOR_SI_NO = (decimal)0;
				ccPOL_NT_L[(int)ctx.nIndice].lsOBSERVACIONES = "No";
			}
			return ctx.nSuma;
		}
		
		/// <summary>
		/// Checks an included line's sum against its minimum, maximum and list of allowed values.
		/// Returns 1 when it passes; otherwise 0, with the reason in sErrorStr (bErrorDatos).
		/// </summary>
		public virtual SalDecimal Valida(SalDecimal nIndice)
		{
			SalDecimal nContador = (decimal)0;
			cSQL_POL_NT_L ccL = ccPOL_NT_L[(int)nIndice];
			
			// Lines that are not taken always pass.
			if (ccL.nINCLUIDA == (decimal)0)
			{
				return 1;
			}
			// A bound of 0 or less means there is no bound; a minimum of 6000 with a sum of 5000
			// fails with the minimum message. The first failing check returns, so only one reason
			// is recorded.
			if (ccL.nSUMA_ASEG_MIN > 0 && ccL.nSUMA_ASEG < ccL.nSUMA_ASEG_MIN)
			{
				_fError(ccL.sCONCEPTO + ": la suma asegurada " + SalNumber.ToStrX(ccL.nSUMA_ASEG, 2) + " es inferior a la mínima " + SalNumber.ToStrX(ccL.nSUMA_ASEG_MIN, 2));
				return 0;
			}
			if (ccL.nSUMA_ASEG_MAX > 0 && ccL.nSUMA_ASEG > ccL.nSUMA_ASEG_MAX)
			{
				_fError(ccL.sCONCEPTO + ": la suma asegurada " + SalNumber.ToStrX(ccL.nSUMA_ASEG, 2) + " es superior a la máxima " + SalNumber.ToStrX(ccL.nSUMA_ASEG_MAX, 2));
				return 0;
			}
			// With a list, the sum must equal one of its entries: for the list "10000;20000", a
			// sum of 15000 fails and 20000 passes.
			if (ccL.nLV_CUANTOS > 0)
			{
				while (nContador < ccL.nLV_CUANTOS)
				{
					if (SalString.ToNumber(ccL.asLV_SUMA_ASEGURADA[(int)nContador]) == ccL.nSUMA_ASEG)
					{
						return 1;
					}
					nContador = nContador + 1;
				}
				_fError(ccL.sCONCEPTO + ": la suma asegurada " + SalNumber.ToStrX(ccL.nSUMA_ASEG, 2) + " no es un valor permitido (" + ccL.sLISTA_VALORES + ")");
				return 0;
			}
			return 1;
		}
		
		/// <summary>
		/// The line's rate, by SEL_TASA: 3 the tariff by scope and category (fGetTasaTarifa), 2 the
		/// rate table ID_TBL_TASA_CAB (TblFindTasa), otherwise the template's TASA. Stored in nTASA.
		/// </summary>
		public virtual SalDecimal fGetTasa(SalDecimal nIndice)
		{
			TasaPrimaContext ctx = new TasaPrimaContext(this);
			ctx.nIndice = nIndice;
			ctx.nSEL_TASA = ccPOL_NT_L[(int)ctx.nIndice].nSEL_TASA;
			// Any other SEL_TASA keeps the rate read from the template.
			ctx.nTASA = ccPOL_NT_L[(int)ctx.nIndice].nTASA;
			
			if (ctx.nSEL_TASA == 3)
			{
				// fGetTasaTarifa writes the line's rate itself, so the rate is read back from the
				// line.
				fGetTasaTarifa(ctx.nIndice);
				ctx.nTASA = ccPOL_NT_L[(int)ctx.nIndice].nTASA;
			}
			else if (ctx.nSEL_TASA == 2)
			{
				// The table lookup also replaces the line's minimum and maximum premium and its
				// error flag.
				ctx.nTASA = _fTablaLinea(ccPOL_NT_L[(int)ctx.nIndice], ccPOL_NT_L[(int)ctx.nIndice].nID_TBL_TASA_CAB, ccPOL_NT_L[(int)ctx.nIndice].nTBL_TASA_T_PAR);
				ccPOL_NT_L[(int)ctx.nIndice].nTASA = ctx.nTASA;
			}
			return ctx.nTASA;
		}
		
		/// <summary>
		/// The line's premium: 0 when not included; PRIMA_FIJA when set; the premium table
		/// ID_TBL_PRIMA_CAB when set; otherwise sum × rate, the rate per mille when FORMATO_TASA
		/// is 1 and per cent otherwise. Then the line discounts, the minimum premium, and the
		/// consortium (CCS) on CONSORCIO lines: TASA_CONS per mille of the sum, or per cent of the
		/// premium when CCS_TIPO is 2. False when the rate could not be found.
		/// </summary>
		public virtual bool fGetPrima(SalDecimal nIndice)
		{
			PrimaTarifaContext ctx = new PrimaTarifaContext(this);
			ctx.nIndice = nIndice;
			ctx.nPRIMA = (decimal)0;
			ctx.bOk = true;
			cSQL_POL_NT_L ccL = ccPOL_NT_L[(int)ctx.nIndice];
			
			// Cleared first so that a line not taken carries zeros into the totals and into
			// ValidaCCS.
			ccL.nPRIMA_CALC = 0;
			ccL.nDESC_LINEA = 0;
			ccL.nDESC_LINEA2 = 0;
			ccL.nDESCUENTO = 0;
			ccL.nPRIMA = 0;
			ccL.nPRIMA_CONS = 0;
			if (ccL.nINCLUIDA == (decimal)0)
			{
				return ctx.bOk;
			}
			
			if (ccL.nPRIMA_FIJA > 0)
			{
				ctx.nPRIMA = ccL.nPRIMA_FIJA;
			}
			else if (ccL.nID_TBL_PRIMA_CAB > 0)
			{
				ctx.nPRIMA = _fTablaLinea(ccL, ccL.nID_TBL_PRIMA_CAB, ccL.nTBL_PRIMA_T_PAR);
			}
			else
			{
				ctx.nTASA = fGetTasa(ctx.nIndice);
				// Example: sum 50000 at rate 1,5 gives 75 with FORMATO_TASA 1 and 750 with any
				// other format.
				ctx.nPRIMA = ccL.nSUMA_ASEG * ctx.nTASA / (ccL.nFORMATO_TASA == 1 ? 1000 : 100);
			}
			// Only _fTablaLinea sets this flag, so for PRIMA_FIJA or a rate from the template or
			// tariff, the result rests on whatever flag the line already held.
			ctx.bOk = !ccL.bErrorEnElCalculoTasa;
			
			ccL.nPRIMA_CALC = b.DSRoundDecimal(ctx.nPRIMA, 2);
			// The second discount applies to what is left after the first: 75 with 10 % and then 5
			// % gives 7.50, then 5 % of 67.50.
			ccL.nDESC_LINEA = b.DSRoundDecimal(ccL.nPRIMA_CALC * ccL.nP_DESC_LINEA / 100, 2);
			ccL.nDESC_LINEA2 = b.DSRoundDecimal((ccL.nPRIMA_CALC - ccL.nDESC_LINEA) * ccL.nP_DESC_LINEA2 / 100, 2);
			ccL.nDESCUENTO = ccL.nDESC_LINEA + ccL.nDESC_LINEA2;
			ccL.nPRIMA = ccL.nPRIMA_CALC - ccL.nDESCUENTO;
			// The table's limits clamp the premium after discounts; 0 means no limit.
			if (ccL.nPRIMA_MINIMA > 0 && ccL.nPRIMA < ccL.nPRIMA_MINIMA)
			{
				ccL.nPRIMA = ccL.nPRIMA_MINIMA;
			}
			if (ccL.nPRIMA_MAXIMA > 0 && ccL.nPRIMA > ccL.nPRIMA_MAXIMA)
			{
				ccL.nPRIMA = ccL.nPRIMA_MAXIMA;
			}
			
			// The consortium premium is taken on the clamped premium or on the sum: TASA_CONS 0,05
			// per mille of 50000 gives 2.50.
			if (ccL.nCONSORCIO == 1)
			{
				if (ccL.nCCS_TIPO == 2)
				{
					ccL.nPRIMA_CONS = b.DSRoundDecimal(ccL.nPRIMA * ccL.nTASA_CONS / 100, 2);
				}
				else
				{
					ccL.nPRIMA_CONS = b.DSRoundDecimal(ccL.nSUMA_ASEG * ccL.nTASA_CONS / 1000, 2);
				}
			}
			return ctx.bOk;
		}
		
		/// <summary>
		/// The line's value in the rate table pnID_TBL (TblFindTasa with the line's sum): keeps in
		/// the line whether that lookup failed and the table's minimum and maximum premium. An
		/// earlier error of the tariff stays raised.
		/// </summary>
		private SalDecimal _fTablaLinea(cSQL_POL_NT_L ccL, SalDecimal pnID_TBL, SalDecimal pnT_PAR)
		{
			// The global flag is cleared so that only this lookup's error is seen, and earlier
			// errors are OR-ed back afterwards. An earlier Valida error followed by a good lookup
			// leaves the line's flag false and bErrorDatos still true.
			bool bErrorAnterior = bErrorDatos;
			bErrorDatos = false;
			// The effect date serves as both reference dates, and 0 is passed as ALTA_RIESGO.
			SalDecimal nValor = TblFindTasa(pnID_TBL, dtFECHA_NACIM_ASEG, dtFECHA_EFECTO, dtFECHA_EFECTO, pnT_PAR, ccL.nSUMA_ASEG, 0, nID_CIA_GRP_R, nAMBITO_COBERTURA, nVOL_FACT, nN_EMP);
			ccL.bErrorEnElCalculoTasa = bErrorDatos;
			ccL.sErrorEnElCalculoTasa = bErrorDatos ? sErrorStr : string.Empty;
			bErrorDatos = bErrorDatos || bErrorAnterior;
			// Copies the limits the lookup has just left; a missing table leaves them at 0.
			ccL.nPRIMA_MINIMA = nPRIMA_MINIMA;
			ccL.nPRIMA_MAXIMA = nPRIMA_MAXIMA;
			return nValor;
		}
		
		/// <summary>
		/// The value of rate table pnID_TBLAUX (TBL_AUX header, TBL_AUX_L bands) for the band whose
		/// VALOR_DESDE is the highest not above the key. The header's PARAMETROS names the key: 0
		/// the age at pdtFechaRefEdad (actuarial when TIPO_EDAD is 1, else completed years), 1 the
		/// turnover, 2 the employees, 3 the sum insured. Leaves the header's minimum and maximum
		/// premium in nPRIMA_MINIMA/nPRIMA_MAXIMA. No band gives 0 and an error (_fError).
		/// </summary>
		public virtual SalDecimal TblFindTasa(SalDecimal pnID_TBLAUX, SalDate pdtFechaNac, SalDate pdtFechaRefEdad, SalDate pdtFechaRefTramo, SalDecimal pnTIPO_CALCULO, SalDecimal pnSUMA_ASEGURADA, SalDecimal pnALTA_RIESGO, SalDecimal pnID_CIA_GRP_R, SalDecimal pnAMBITO, SalDecimal pnVOL_FACT, SalDecimal pnN_EMP)
		{
			TablaAuxContext ctx = new TablaAuxContext(this);
			ctx.pnID_TBLAUX = pnID_TBLAUX;
			ctx.pdtFechaNac = pdtFechaNac;
			ctx.pdtFechaRefEdad = pdtFechaRefEdad;
			ctx.pdtFechaRefTramo = pdtFechaRefTramo;
			ctx.pnTIPO_CALCULO = pnTIPO_CALCULO;
			ctx.pnSUMA_ASEGURADA = pnSUMA_ASEGURADA;
			ctx.pnALTA_RIESGO = pnALTA_RIESGO;
			ctx.pnID_CIA_GRP_R = pnID_CIA_GRP_R;
			ctx.pnAMBITO = pnAMBITO;
			ctx.pnVOL_FACT = pnVOL_FACT;
			ctx.pnN_EMP = pnN_EMP;
			ctx.nID_TBLAUX = (decimal)0;
			ctx.sNOMBRE = string.Empty;
			ctx.nRESULTADO = (decimal)0;
			// Zeroed first so that a missing header leaves no limits from an earlier table.
			nPRIMA_MINIMA = 0;
			nPRIMA_MAXIMA = 0;
			
			ctx.sSql = @"SELECT ID, NOMBRE, TIPO_EDAD, TIPO_PRIMA, FORMATO, PARAMETROS, PRIMA_MINIMA, PRIMA_MAXIMA
FROM TBL_AUX
INTO :nID_TBLAUX, :sNOMBRE, :nTIPO_EDAD, :nTIPO_PRIMA, :nFORMATO, :nPARAMETROS, :nPRIMA_MINIMA, :nPRIMA_MAXIMA
WHERE ID = :pnID_TBLAUX ";
			App.DSSqlPrepare(App.hSql, ctx.sSql);
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);
			// Uses its own indicator, where 1 means the header row was not found.
			Sql.FetchNext(App.hSql, ref ctx.nInd, new SalContext(ctx));
			if (ctx.nInd == 1)
			{
				_fError("No existe la tabla de tasas " + SalNumber.ToStrX(ctx.pnID_TBLAUX, 0));
				return 0;
			}
			
			// nPARAMETROS is the field the header fetch has just filled; any value other than 1 to
			// 3 keys the table by age.
			if (nPARAMETROS == 1)
			{
				ctx.sCampo = "facturación";
				ctx.nVALOR_EDAD = ctx.pnVOL_FACT;
			}
			else if (nPARAMETROS == 2)
			{
				ctx.sCampo = "empleados";
				ctx.nVALOR_EDAD = ctx.pnN_EMP;
			}
			else if (nPARAMETROS == 3)
			{
				ctx.sCampo = "suma asegurada";
				ctx.nVALOR_EDAD = ctx.pnSUMA_ASEGURADA;
			}
			else
			{
				ctx.sCampo = "edad";
				if (ctx.nTIPO_EDAD == 1)
				{
					nEDAD = EdadActuarial(ctx.pdtFechaNac, ctx.pdtFechaRefEdad);
				}
				else
				{
					nEDAD = _fEdadReal(ctx.pdtFechaNac, ctx.pdtFechaRefEdad);
				}
				ctx.nVALOR_EDAD = nEDAD;
			}
			
			// Descending order puts the band to use first: with bands starting at 0, 30 and 50 and
			// a key of 42, the band from 30 is returned. A key below the lowest band finds no row.
			ctx.sSql = @"SELECT RESULTADO
FROM TBL_AUX_L
INTO :nRESULTADO
WHERE ID_TBLAUX = :nID_TBLAUX AND VALOR_DESDE <= :nVALOR_EDAD
ORDER BY VALOR_DESDE DESC ";
			App.DSSqlPrepare(App.hSql, ctx.sSql);
			Sql.VarSetup(App.hSql, new SalContext(ctx));
			App.DSSqlExecute(App.hSql);
			Sql.FetchNext(App.hSql, ref ctx.nInd, new SalContext(ctx));
			if (ctx.nInd == 1)
			{
				ctx.sMsg = "No hay tasa en la tabla " + ctx.sNOMBRE + " para " + ctx.sCampo + " " + SalNumber.ToStrX(ctx.nVALOR_EDAD, 0);
				_fError(ctx.sMsg);
				return 0;
			}
			return ctx.nRESULTADO;
		}
		
		/// <summary>
		/// Tariffs product nID_RAMO_CIA for an insured born on pdtFechaNacimiento from
		/// pdtFechaEfectoPoliza with the template's own lines, and returns the net premium.
		/// </summary>
		public virtual SalDecimal CalculaPrimaPorProducto(SalDecimal nID_RAMO_CIA, SalDate pdtFechaNacimiento, SalDate pdtFechaEfectoPoliza)
		{
			// With no extensions, asked lines stay out and every other line is taken.
			return CalculaPrimaContratacion(nID_RAMO_CIA, pdtFechaNacimiento, pdtFechaEfectoPoliza, new SalArray<cWD_TarMelretroAmp>(new Bounds(0, 2147483648)));
		}
		
		/// <summary>
		/// Tariffs product nID_RAMO_CIA afresh with the extensions pAmpliaciones (Inicio, then
		/// CalcularFormulas) for the period in nID_PERIODO_PAGO, and returns the net premium.
		/// </summary>
		public virtual SalDecimal CalculaPrimaContratacion(SalDecimal nID_RAMO_CIA, SalDate pdtFechaNacimiento, SalDate pdtFechaEfectoPoliza, SalArray<cWD_TarMelretroAmp> pAmpliaciones)
		{
			dtFECHA_NACIM_ASEG = pdtFechaNacimiento;
			dtFECHA_EFECTO = pdtFechaEfectoPoliza;
			// Cleared before the run, so bErrorDatos afterwards reports this note only.
			bErrorDatos = false;
			sErrorStr = string.Empty;
			// A new header and an emptied line array, so no line or total from an earlier note
			// survives; Inicio then refills both.
			ccPOL_NT = new cSQL_POL_NT();
			Sal.ArraySetUpperBound(ccPOL_NT_L, 1, -1);
			// The period, ids and table names that the rate lookups use must already be set in the
			// fields.
			Inicio(nID_RAMO_CIA, pAmpliaciones);
			return CalcularFormulas(false);
		}
		
		/// <summary>
		/// Evaluates the formula columns (*_F) of the guarantees in psTABLA_GARANTIAS of one premium
		/// note (pnID_POLIZA, pnID_NT), with each #ALIAS# replaced by the sum of that line in
		/// psTABLA_NT_L, and stores each result in its value column. Returns the rows done.
		/// </summary>
		public virtual SalDecimal FormulasGarantias(string psTABLA_NT_L, string psTABLA_GARANTIAS, SalDecimal pnID_POLIZA, SalDecimal pnID_ASEG, SalDecimal pnID_PAT, SalDecimal pnID_AUTO, SalDecimal pnID_GRUPO_ASEG, SalDecimal pnID_NT)
		{
			GarantiasContext ctx = new GarantiasContext(this);
			SalArray<string> asALIAS = new SalArray<string>(new Bounds(0, 2147483648));
			SalNumericArray<SalDecimal> anSUMA = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648));
			SalArray<string> asCampo = new SalArray<string>(new Bounds(0, 5));
			SalArray<string> asFormula = new SalArray<string>(new Bounds(0, 5));
			SalDecimal nFilas = (decimal)0;
			SalDecimal nCampo = (decimal)0;
			SalDecimal nInd = (decimal)0;
			ctx.psTABLA_NT_L = psTABLA_NT_L;
			ctx.psTABLA_GARANTIAS = psTABLA_GARANTIAS;
			ctx.pnID_POLIZA = pnID_POLIZA;
			ctx.pnID_ASEG = pnID_ASEG;
			ctx.pnID_PAT = pnID_PAT;
			ctx.pnID_AUTO = pnID_AUTO;
			ctx.pnID_GRUPO_ASEG = pnID_GRUPO_ASEG;
			ctx.pnID_NT = pnID_NT;
			// Both names are spliced into SQL text; a name that is not an identifier returns 0
			// without running anything.
			if (!EsNombreTabla(ctx.psTABLA_NT_L) || !EsNombreTabla(ctx.psTABLA_GARANTIAS))
			{
				return 0;
			}
			
			// The sums of the premium note's lines, by alias.
			App.DSSqlPrepare(App.hSql1, "SELECT ALIAS, SUMA_ASEG_CALC_V FROM " + ctx.psTABLA_NT_L + " INTO :sALIAS, :nSUMA_ASEGURADA WHERE ID_NT = :pnID_NT ");
			Sql.VarSetup(App.hSql1, new SalContext(ctx));
			App.DSSqlExecute(App.hSql1);
			ctx.nContador = 0;
			// Stops when a fetch returns false or the indicator is 1. nContador ends as the number
			// of aliases loaded.
			while (Sql.FetchNext(App.hSql1, ref nInd, new SalContext(ctx)) && nInd != 1)
			{
				asALIAS[(int)ctx.nContador] = ctx.sALIAS;
				anSUMA[(int)ctx.nContador] = ctx.nSUMA_ASEGURADA;
				ctx.nContador = ctx.nContador + 1;
			}
			
			// asCampo[i] names the value column that the result of asFormula[i] is written to.
			asCampo[0] = "SUMA_ASEGURADA";
			asCampo[1] = "COBERTURA";
			asCampo[2] = "COBERTURA_ANUAL";
			asCampo[3] = "COB_POR_DIA_BAJA";
			asCampo[4] = "COBERTURA_D_BAJA";
			asCampo[5] = "FRANQUICIA";
			App.DSSqlPrepare(App.hSql2, @"SELECT ID, SUMA_ASEGURADA_F, COBERTURA_F, COBERTURA_ANUAL_F, COB_POR_DIA_BAJA_F, COBERTURA_D_BAJA_F, FRANQUICIA_F
FROM " + ctx.psTABLA_GARANTIAS + @"
INTO :nID_POL_GARANTIA, :sSUMA_ASEGURADA_F, :sCOBERTURA_F, :sCOBERTURA_ANUAL_F, :sCOB_POR_DIA_BAJA_F, :sCOBERTURA_D_BAJA_F, :sFRANQUICIA_F
WHERE ID_POLIZA = :pnID_POLIZA AND ID_NT = :pnID_NT ");
			Sql.VarSetup(App.hSql2, new SalContext(ctx));
			App.DSSqlExecute(App.hSql2);
			while (Sql.FetchNext(App.hSql2, ref nInd, new SalContext(ctx)) && nInd != 1)
			{
				asFormula[0] = ctx.sSUMA_ASEGURADA_F;
				asFormula[1] = ctx.sCOBERTURA_F;
				asFormula[2] = ctx.sCOBERTURA_ANUAL_F;
				asFormula[3] = ctx.sCOB_POR_DIA_BAJA_F;
				asFormula[4] = ctx.sCOBERTURA_D_BAJA_F;
				asFormula[5] = ctx.sFRANQUICIA_F;
				for (nCampo = 0; nCampo <= 5; nCampo = nCampo + 1)
				{
					// A blank formula leaves its value column untouched.
					if (SalString.TrimX(asFormula[(int)nCampo]) == string.Empty)
					{
						continue;
					}
					ctx.sSET = asFormula[(int)nCampo];
					for (ctx.nORDEN = 0; ctx.nORDEN < ctx.nContador; ctx.nORDEN = ctx.nORDEN + 1)
					{
						// Each alias is replaced by its line's sum: "#MUERTE#*2" with MUERTE at
						// 30000 evaluates to 60000 and is written to that column.
						ctx.sSET = SalString.VisStrSubstitute(ctx.sSET, "#" + asALIAS[(int)ctx.nORDEN] + "#", SalNumber.ToStrX(anSUMA[(int)ctx.nORDEN], 2));
					}
					// Same comma and ';' conversion, in the same order, as SumaAsegCalc.
					ctx.sSET = SalString.VisStrSubstitute(ctx.sSET, ",", ".");
					ctx.sSET = SalString.VisStrSubstitute(ctx.sSET, ";", ",");
					cCompileAndEvaluate ccCompileAndEvaluate = new cCompileAndEvaluate();
					ccCompileAndEvaluate.bInhibitErrors = true;
					ccCompileAndEvaluate.strContext = Sal.SalContextCurrent(new SalContext(ctx));
					// Reset before each evaluation so a value from the previous column cannot be
					// written again.
					ctx.nSuma = (decimal)0;
					ccCompileAndEvaluate.Evaluate("Set nSuma = " + ctx.sSET);
					// One UPDATE per non-blank formula, on the row just fetched; the column name
					// comes from asCampo and the table from the name checked above.
					ctx.sUPDATE = "UPDATE " + ctx.psTABLA_GARANTIAS + " SET " + asCampo[(int)nCampo] + " = :nSuma WHERE ID = :nID_POL_GARANTIA ";
					App.DSSqlPrepare(App.hSql, ctx.sUPDATE);
					Sql.VarSetup(App.hSql, new SalContext(ctx));
					App.DSSqlExecute(App.hSql);
				}
				// Counts every guarantee row read, including rows whose formulas are all blank.
				nFilas = nFilas + 1;
			}
			return nFilas;
		}
	}
}
