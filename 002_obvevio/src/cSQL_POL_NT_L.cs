/*
 * Maps the POL_NT_L table onto public fields of one object for the c_SqlTablas base, where each
 * SalDecimal, string or SalDate field holds one column value. Ini fills the inherited column list,
 * bind-variable list and table name once, and the lists are empty until it runs. p_SqlVarSetup
 * points a SQL handle at this object's variable context, so names such as :nID_NT in those lists
 * can be looked up here.
 */
using System.Web;
using System.Web.Security;
using Microsoft.VisualBasic;
using Gupta.TD.Runtime.Database;
using System.Diagnostics.Eventing;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
	/// <summary>
	/// Implements its own interface and Ic_SqlTablas, so an instance can stand wherever either is
	/// expected.
	/// </summary>
	public class cSQL_POL_NT_L : c_SqlTablas, obvevio.IcSQL_POL_NT_L, obvevio.Ic_SqlTablas, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{
		/// <summary>
		/// Root given to the second constructor, or this instance.
		/// </summary>
		private IcSQL_POL_NT_L _derived;
		#region Application Variables
		public SalDecimal nID_NT = default( SalDecimal );
		public SalDecimal nID_POLIZA = default( SalDecimal );
		public SalDecimal nID_ASEG = default( SalDecimal );
		public SalDecimal nID_AUTO = default( SalDecimal );
		public SalDecimal nID_PAT = default( SalDecimal );
		public SalDecimal nID_GRUPO_ASEG = default( SalDecimal );
		public SalDecimal nORDEN = default( SalDecimal );
		public string sALIAS = string.Empty;
		public string sSUMA_ASEG_L = string.Empty;
		public SalDecimal nREVALORIZA = default( SalDecimal );
		public SalDecimal nCONSORCIO = default( SalDecimal );
		public string sFORMA_ASEG = string.Empty;
		public string sCONCEPTO = string.Empty;
		public SalDecimal nTASA_CONS = default( SalDecimal );
		public SalDecimal nTASA = default( SalDecimal );
		public SalDecimal nSUMA_ASEG = default( SalDecimal );
		public SalDecimal nSUMA_ASEG_MIN = default( SalDecimal );
		public SalDecimal nSUMA_ASEG_MAX = default( SalDecimal );
		public string sLISTA_VALORES = string.Empty;
		public SalDecimal nLV_CUANTOS = default( SalDecimal );
		/// <summary>
		/// These four numeric LV arrays and asLV_SUMA_ASEGURADA share the same Bounds, starting at
		/// index 0, and neither they nor nLV_CUANTOS appear in Ini's lists.
		/// </summary>
		public SalArray<string> asLV_SUMA_ASEGURADA = new SalArray<string>(new Bounds(0, 2147483648L));
		public SalNumericArray<SalDecimal> anLV_PRIMA = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648L));
		public SalNumericArray<SalDecimal> anLV_PRIMA_CONS = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648L));
		public SalNumericArray<SalDecimal> anLV_R_IPS = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648L));
		public SalNumericArray<SalDecimal> anLV_R_CLEA = new SalNumericArray<SalDecimal>(new Bounds(0, 2147483648L));
		public string sSUMA_ASEG_REAL = string.Empty;
		public SalDecimal nPRIMA_CALC = default( SalDecimal );
		public SalDecimal nDESCUENTO = default( SalDecimal );
		public SalDecimal nPRIMA = default( SalDecimal );
		public SalDecimal nPRIMA_CONS = default( SalDecimal );
		public SalDecimal nR_IPS = default( SalDecimal );
		public SalDecimal nR_CLEA = default( SalDecimal );
		public SalDecimal nPRIMA_TOTAL = default( SalDecimal );
		public SalDecimal nAUX = default( SalDecimal );
		public SalDecimal nID_GRUPO = default( SalDecimal );
		public SalDecimal nORDEN_AUX = default( SalDecimal );
		public SalDecimal nORDEN_GRUPO = default( SalDecimal );
		public SalDecimal nDIV_PRIMA = default( SalDecimal );
		public SalDecimal nDIV_SUMA_ASEG = default( SalDecimal );
		/// <summary>
		/// Column OBSERVACIONES pairs with lsOBSERVACIONES, and AYUDA with lsAYUDA below; the bind
		/// list uses these ls-prefixed names as they stand, so renaming either field means editing
		/// sListaVars too.
		/// </summary>
		public string lsOBSERVACIONES = string.Empty;
		public string sOPERACION = string.Empty;
		public string sUSUARIO = string.Empty;
		public SalDate dtFECHA_MOD = default( SalDate );
		public SalDecimal nSEL_TASA = default( SalDecimal );
		public SalDecimal nID_TBL_TASA_CAB = default( SalDecimal );
		public SalDecimal nTBL_TASA_T_PAR = default( SalDecimal );
		public string sTBL_TASA_MAS_ID_P1 = string.Empty;
		public SalDecimal nTBL_TASA_ID_ASEG = default( SalDecimal );
		public SalDecimal nSUMA_ASEG_FIJA = default( SalDecimal );
		public SalDecimal nSUMA_ASEG_TIPO = default( SalDecimal );
		public SalDecimal nPRIMA_FIJA = default( SalDecimal );
		public SalDecimal nPRIMA_TIPO = default( SalDecimal );
		public SalDecimal nCCS_TIPO = default( SalDecimal );
		public string sPRIMALISTA_VALORES = string.Empty;
		public string sSA_MIN_FORMULA = string.Empty;
		public string sSA_MAX_FORMULA = string.Empty;
		public SalDecimal nMOD_SA = default( SalDecimal );
		public SalDecimal nMOD_TASA = default( SalDecimal );
		public SalDecimal nMOD_PRIMA = default( SalDecimal );
		public SalDecimal nMOD_CCS = default( SalDecimal );
		public SalDecimal nMOD_OBS = default( SalDecimal );
		public SalDecimal nMOD_ASEG_REL = default( SalDecimal );
		public SalDecimal nID_TBL_PRIMA_CAB = default( SalDecimal );
		public SalDecimal nTBL_PRIMA_T_PAR = default( SalDecimal );
		public string sTBL_PRIM_MAS_ID_P1 = string.Empty;
		public SalDecimal nFORMATO_TASA = default( SalDecimal );
		public string lsAYUDA = string.Empty;
		public SalDecimal nVALOR_SI_NO = default( SalDecimal );
		public SalDecimal nR_REC_FRAC_NT = default( SalDecimal );
		public SalDecimal nID_ASEG_REL = default( SalDecimal );
		public string sTASA_LISTA = string.Empty;
		public string sTASA_LISTA_VALORES = string.Empty;
		public string sTASA_VALOR = string.Empty;
		public SalDecimal nCIA_ID_CIA = default( SalDecimal );
		public SalDecimal nCIA_ID_CIA_OFI_LIQ = default( SalDecimal );
		public SalDecimal nCIA_ID_RAMO_CIA = default( SalDecimal );
		public SalDecimal nID_GARANTIA = default( SalDecimal );
		public string sSUMA_ASEG_CALC = string.Empty;
		public SalDecimal nSUMA_ASEG_CALC_V = default( SalDecimal );
		public string sCONTRATA_SI = string.Empty;
		public string sCONTRATA_MAS = string.Empty;
		public string sCONTRATA_NO = string.Empty;
		public SalDecimal nPREGUNTAR = default( SalDecimal );
		/// <summary>
		/// nINCLUIDA is not named in Ini's lists, unlike the fields around it.
		/// </summary>
		public SalDecimal nINCLUIDA = default( SalDecimal );
		public SalDecimal nIPS_NO_APLICABLE = default( SalDecimal );
		public SalDecimal nLEA_NO_APLICABLE = default( SalDecimal );
		public SalDecimal nSUMA_ASEG_PERMITE = default( SalDecimal );
		/// <summary>
		/// From here to the end of the block, no field is named in Ini's lists, so changing these
		/// does not alter the column mapping.
		/// </summary>
		public SalDecimal nPRIMA_MINIMA = default( SalDecimal );
		public SalDecimal nPRIMA_MAXIMA = default( SalDecimal );
		public SalDecimal nID_DESCUENTO = default( SalDecimal );
		public SalDecimal nP_DESC_LINEA = default( SalDecimal );
		public SalDecimal nDESC_LINEA = default( SalDecimal );
		public SalDecimal nID_DESCUENTO2 = default( SalDecimal );
		public SalDecimal nP_DESC_LINEA2 = default( SalDecimal );
		public SalDecimal nDESC_LINEA2 = default( SalDecimal );
		public string sErrorEnElCalculoTasa = string.Empty;
		public bool bErrorEnElCalculoTasa = false;
		public SalDecimal nGARANTIA_SUBTIPO = default( SalDecimal );
		#endregion Application Variables
		#region Constructors
		public cSQL_POL_NT_L()
		{
			_derived = this;
		}
		/// <summary>
		/// alternateRoot is passed to the base as well, so the base and this level share the same
		/// root.
		/// </summary>
		public cSQL_POL_NT_L( IcSQL_POL_NT_L alternateRoot ) : base( alternateRoot )
		{
			_derived = alternateRoot;
		}
		#endregion Constructors
		#region Application Functions

		public override SalDecimal Ini()
		{
			SalDecimal Ini = 0;
			// Compares references with the empty literal rather than contents; once the lists are
			// set the test fails, and later Ini calls leave them and sTabla unchanged.
			if ( ( object ) sListaCampos == ( object ) "" )
			{
				// Columns and bind variables are paired by position: both lists hold 79 entries,
				// and the Nth column matches the Nth :name, e.g. R_IPS, fourth in the eighth row,
				// pairs with :nR_IPS, so a new column must go at the same place in both strings;
				// the embedded line breaks only separate rows.
				sListaCampos = "ID_NT, ID_POLIZA, ID_ASEG, ID_AUTO, ID_PAT, ID_GRUPO_ASEG,\r\n" +
					"ORDEN, ALIAS, SUMA_ASEG_L, REVALORIZA, CONSORCIO, FORMA_ASEG,\r\n" +
					"CONCEPTO, TASA_CONS, TASA, SUMA_ASEG, SUMA_ASEG_MIN, SUMA_ASEG_MAX,\r\n" +
					"LISTA_VALORES, SUMA_ASEG_REAL, PRIMA_CALC, DESCUENTO, PRIMA, PRIMA_CONS,\r\n" +
					"AUX, ID_GRUPO, ORDEN_AUX, ORDEN_GRUPO, DIV_PRIMA, DIV_SUMA_ASEG,\r\n" +
					"OBSERVACIONES, OPERACION, USUARIO, FECHA_MOD, SEL_TASA, ID_TBL_TASA_CAB,\r\n" +
					"TBL_TASA_T_PAR, TBL_TASA_MAS_ID_P1, TBL_TASA_ID_ASEG, SUMA_ASEG_FIJA, SUMA_ASEG_TIPO, PRIMA_FIJA,\r\n" +
					"PRIMA_TIPO, CCS_TIPO, PRIMALISTA_VALORES, R_IPS, R_CLEA, SA_MIN_FORMULA,\r\n" +
					"SA_MAX_FORMULA, MOD_SA, MOD_TASA, MOD_PRIMA, MOD_CCS, MOD_OBS,\r\n" +
					"MOD_ASEG_REL, ID_TBL_PRIMA_CAB, TBL_PRIMA_T_PAR, TBL_PRIM_MAS_ID_P1, FORMATO_TASA, AYUDA,\r\n" +
					"VALOR_SI_NO, R_REC_FRAC_NT, ID_ASEG_REL, TASA_LISTA, TASA_LISTA_VALORES, TASA_VALOR,\r\n" +
					"CIA_ID_CIA, CIA_ID_CIA_OFI_LIQ, CIA_ID_RAMO_CIA, ID_GARANTIA, SUMA_ASEG_CALC, SUMA_ASEG_CALC_V,\r\n" +
					"CONTRATA_SI, CONTRATA_MAS, CONTRATA_NO, PREGUNTAR, IPS_NO_APLICABLE, LEA_NO_APLICABLE,\r\n" +
					"SUMA_ASEG_PERMITE";
				// Each name is ':' followed by a field of this class, and its prefix (n, s, ls,
				// dt) matches the field's declared type.
				sListaVars = ":nID_NT, :nID_POLIZA, :nID_ASEG, :nID_AUTO, :nID_PAT, :nID_GRUPO_ASEG,\r\n" +
					":nORDEN, :sALIAS, :sSUMA_ASEG_L, :nREVALORIZA, :nCONSORCIO, :sFORMA_ASEG,\r\n" +
					":sCONCEPTO, :nTASA_CONS, :nTASA, :nSUMA_ASEG, :nSUMA_ASEG_MIN, :nSUMA_ASEG_MAX,\r\n" +
					":sLISTA_VALORES, :sSUMA_ASEG_REAL, :nPRIMA_CALC, :nDESCUENTO, :nPRIMA, :nPRIMA_CONS,\r\n" +
					":nAUX, :nID_GRUPO, :nORDEN_AUX, :nORDEN_GRUPO, :nDIV_PRIMA, :nDIV_SUMA_ASEG,\r\n" +
					":lsOBSERVACIONES, :sOPERACION, :sUSUARIO, :dtFECHA_MOD, :nSEL_TASA, :nID_TBL_TASA_CAB,\r\n" +
					":nTBL_TASA_T_PAR, :sTBL_TASA_MAS_ID_P1, :nTBL_TASA_ID_ASEG, :nSUMA_ASEG_FIJA, :nSUMA_ASEG_TIPO, :nPRIMA_FIJA,\r\n" +
					":nPRIMA_TIPO, :nCCS_TIPO, :sPRIMALISTA_VALORES, :nR_IPS, :nR_CLEA, :sSA_MIN_FORMULA,\r\n" +
					":sSA_MAX_FORMULA, :nMOD_SA, :nMOD_TASA, :nMOD_PRIMA, :nMOD_CCS, :nMOD_OBS,\r\n" +
					":nMOD_ASEG_REL, :nID_TBL_PRIMA_CAB, :nTBL_PRIMA_T_PAR, :sTBL_PRIM_MAS_ID_P1, :nFORMATO_TASA, :lsAYUDA,\r\n" +
					":nVALOR_SI_NO, :nR_REC_FRAC_NT, :nID_ASEG_REL, :sTASA_LISTA, :sTASA_LISTA_VALORES, :sTASA_VALOR,\r\n" +
					":nCIA_ID_CIA, :nCIA_ID_CIA_OFI_LIQ, :nCIA_ID_RAMO_CIA, :nID_GARANTIA, :sSUMA_ASEG_CALC, :nSUMA_ASEG_CALC_V,\r\n" +
					":sCONTRATA_SI, :sCONTRATA_MAS, :sCONTRATA_NO, :nPREGUNTAR, :nIPS_NO_APLICABLE, :nLEA_NO_APLICABLE,\r\n" +
					":nSUMA_ASEG_PERMITE";
				// Set inside the same check, so the table name is fixed together with the lists.
				sTabla = "POL_NT_L";
			}
			// Ini stays 0, so the return value carries no status.
			return Ini;
		}
		public override bool Leer( SalDecimal wParametro )
		{
			// Returns false for any wParametro and puts nothing into the fields.
			bool Leer = false;
			return Leer;
		}
		public virtual SalDecimal p_SqlVarSetup( SqlHandle phSql )
		{
			// The locals are built with this instance as their lookup parent, so the context given
			// to VarSetup reaches both phSql and this object's fields.
			SqlVarSetupLocals locals = new SqlVarSetupLocals( this );
			SalDecimal p_SqlVarSetup = 0;
			locals.phSql = phSql;
			// Sets the handle's variable context, so :names in statements later run on phSql are
			// looked up through it.
			Gupta.TD.Runtime.Flat.Sql.VarSetup( locals.phSql , new SalContext( locals ) );
			// Always 0.
			return p_SqlVarSetup;
		}
		#endregion Application Functions
		#region Local Contexts
		/// <summary>
		/// Keeps the handle as a named local so it is part of the context passed to VarSetup.
		/// </summary>
		private class SqlVarSetupLocals : SalFunctionContext
		{
			public SqlHandle phSql;
			public SqlVarSetupLocals( IVariableLookup pCtx ) : base( pCtx )
			{
			}
		}
		#endregion Local Contexts
	}
} // namespace
