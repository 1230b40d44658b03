using	System;
using	Gupta.TD.Runtime.SalSystem;
using	Gupta.TD.Runtime.Database;


namespace obvevio
{
    /// <summary>
    /// Maps the policy line table POL_NT_L to bind variables. Each field name matches a variable by
    /// position.
    /// </summary>
    public class cSQL_ASEGURADO            : c_SqlTablas, IcSQL_ASEGURADO, Ic_SqlTablas, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
    {
        private IcSQL_ASEGURADO aseguradoRoot;

		public SalDecimal			nID_CLIENTE = (SalDecimal)0;
		public string				sNOMBRE = (string)String.Empty;
		public string				sTIPO_NIF = (string)String.Empty;
		public string				sNIF = (string)String.Empty;
		public string				sPERFIL = (string)String.Empty;
		public string				sTIPO_CLIENTE = (string)String.Empty;
		public string				sMETODO_COMU = (string)String.Empty;
		public string				sDOMICILIO_AVI = (string)String.Empty;
		public string				sCP_AVI = (string)String.Empty;
		public string				sLOCALIDAD_AVI = (string)String.Empty;
		public string				sPROVINCIA_AVI = (string)String.Empty;
		public string				sTELEFONO_AVI = (string)String.Empty;
		public string				sTEL_MOVIL_AVI = (string)String.Empty;
		public string				sTEL_EMAIL_AVI = (string)String.Empty;
		public SalDecimal			nID_ASEGURADO = (SalDecimal)0;
		public SalDecimal			nID_PAGADOR = (SalDecimal)0;
		public SalDate				dtFECHA_NACIM = default(SalDate);
		public SalDecimal			nAUTONOMO = (SalDecimal)0;
		public string				sPROFESION = (string)String.Empty;
		public string				sCCC_TITULAR_CTA = (string)String.Empty;
		public string				sCCC_TITULAR_NIF = (string)String.Empty;
		public string				sCCC_DOMICILIO_AVI = (string)String.Empty;
		public string				sCCC_CP_AVI = (string)String.Empty;
		public string				sCCC_LOCALIDAD_AVI = (string)String.Empty;
		public string				sCCC_ID_ENTIDAD = (string)String.Empty;
		public string				sCCC_ID_SUCURSAL = (string)String.Empty;
		public string				sCCC_COD_SWIFT = (string)String.Empty;
		public string				sCCC_IBAN = (string)String.Empty;
		public string				sCCC_PRE_IBAN = (string)String.Empty;
		public string				sCCC_BIC = (string)String.Empty;
		public string				sCCC_DIGITO_CTRL = (string)String.Empty;
		public string				sCCC_NUMERO_CTA = (string)String.Empty;
		public string				sCCC_SUFIJO_CTA = (string)String.Empty;
		public SalDecimal			nID_CCC = (SalDecimal)0;

public cSQL_ASEGURADO() { this.aseguradoRoot = this; }
    public cSQL_ASEGURADO(IcSQL_ASEGURADO alternateRoot) : base(alternateRoot){this.aseguradoRoot = alternateRoot;}

	public override SalDecimal Ini()
	{
	SalDecimal nRet = (SalDecimal)0;
	//	obtiene la seleccion de campos y variables de la base de datos
	if( sListaCampos == "")
	{	sListaCampos =  
@"ID_NT, ID_POLIZA, ID_ASEG, ID_AUTO, ID_PAT, ID_GRUPO_ASEG,
ORDEN, ALIAS, SUMA_ASEG_L, REVALORIZA, CONSORCIO, FORMA_ASEG,
CONCEPTO, TASA_CONS, TASA, SUMA_ASEG, SUMA_ASEG_MIN, SUMA_ASEG_MAX,
LISTA_VALORES, SUMA_ASEG_REAL, PRIMA_CALC, DESCUENTO, PRIMA, PRIMA_CONS,
AUX, ID_GRUPO, ORDEN_AUX, ORDEN_GRUPO, DIV_PRIMA, DIV_SUMA_ASEG,
OBSERVACIONES, OPERACION, USUARIO, FECHA_MOD, SEL_TASA, ID_TBL_TASA_CAB,
TBL_TASA_T_PAR, TBL_TASA_MAS_ID_P1, TBL_TASA_ID_ASEG, SUMA_ASEG_FIJA, SUMA_ASEG_TIPO, PRIMA_FIJA,
PRIMA_TIPO, CCS_TIPO, PRIMALISTA_VALORES, R_IPS, R_CLEA, SA_MIN_FORMULA,
SA_MAX_FORMULA, MOD_SA, MOD_TASA, MOD_PRIMA, MOD_CCS, MOD_OBS,
MOD_ASEG_REL, ID_TBL_PRIMA_CAB, TBL_PRIMA_T_PAR, TBL_PRIM_MAS_ID_P1, FORMATO_TASA, AYUDA,
VALOR_SI_NO, R_REC_FRAC_NT, ID_ASEG_REL, TASA_LISTA, TASA_LISTA_VALORES, TASA_VALOR,
CIA_ID_CIA, CIA_ID_CIA_OFI_LIQ, CIA_ID_RAMO_CIA, ID_GARANTIA, SUMA_ASEG_CALC, SUMA_ASEG_CALC_V,
CONTRATA_SI, CONTRATA_MAS, CONTRATA_NO, PREGUNTAR, IPS_NO_APLICABLE, LEA_NO_APLICABLE,
SUMA_ASEG_PERMITE";
	// Every name after a colon must be a variable the Gupta runtime can find by name on this
	// object or its context when the statement is bound.
	sListaVars = 
@":nID_NT, :nID_POLIZA, :nID_ASEG, :nID_AUTO, :nID_PAT, :nID_GRUPO_ASEG,
:nORDEN, :sALIAS, :sSUMA_ASEG_L, :nREVALORIZA, :nCONSORCIO, :sFORMA_ASEG,
:sCONCEPTO, :nTASA_CONS, :nTASA, :nSUMA_ASEG, :nSUMA_ASEG_MIN, :nSUMA_ASEG_MAX,
:sLISTA_VALORES, :sSUMA_ASEG_REAL, :nPRIMA_CALC, :nDESCUENTO, :nPRIMA, :nPRIMA_CONS,
:nAUX, :nID_GRUPO, :nORDEN_AUX, :nORDEN_GRUPO, :nDIV_PRIMA, :nDIV_SUMA_ASEG,
:lsOBSERVACIONES, :sOPERACION, :sUSUARIO, :dtFECHA_MOD, :nSEL_TASA, :nID_TBL_TASA_CAB,
:nTBL_TASA_T_PAR, :sTBL_TASA_MAS_ID_P1, :nTBL_TASA_ID_ASEG, :nSUMA_ASEG_FIJA, :nSUMA_ASEG_TIPO, :nPRIMA_FIJA,
:nPRIMA_TIPO, :nCCS_TIPO, :sPRIMALISTA_VALORES, :nR_IPS, :nR_CLEA, :sSA_MIN_FORMULA,
:sSA_MAX_FORMULA, :nMOD_SA, :nMOD_TASA, :nMOD_PRIMA, :nMOD_CCS, :nMOD_OBS,
:nMOD_ASEG_REL, :nID_TBL_PRIMA_CAB, :nTBL_PRIMA_T_PAR, :sTBL_PRIM_MAS_ID_P1, :nFORMATO_TASA, :lsAYUDA,
:nVALOR_SI_NO, :nR_REC_FRAC_NT, :nID_ASEG_REL, :sTASA_LISTA, :sTASA_LISTA_VALORES, :sTASA_VALOR,
:nCIA_ID_CIA, :nCIA_ID_CIA_OFI_LIQ, :nCIA_ID_RAMO_CIA, :nID_GARANTIA, :sSUMA_ASEG_CALC, :nSUMA_ASEG_CALC_V,
:sCONTRATA_SI, :sCONTRATA_MAS, :sCONTRATA_NO, :nPREGUNTAR, :nIPS_NO_APLICABLE, :nLEA_NO_APLICABLE,
:nSUMA_ASEG_PERMITE"; 
	// The table is set inside the same branch, so it is only assigned when the lists are first
	// built.
	sTabla = "POL_NT_L";
	}
	return nRet;
	}/* fin function Ini() */

	public override bool Leer(SalDecimal wParametro)
	{
	bool bRet	= (bool)false; 
	return bRet;
	} 

	public virtual SalDecimal p_SqlVarSetup(SqlHandle phSql)
	{
		VarSetupContext Ctx = new VarSetupContext(this);
		 SalDecimal rc = (SalDecimal)0;
		 Ctx.phSql = phSql;
		// Binds the variables of the statement just prepared on phSql to this object's fields
		// through the lookup context.
		Gupta.TD.Runtime.Flat.Sql.VarSetup(Ctx.phSql, new SalContext(Ctx));
		return rc;
	}/* function p_SqlVarSetup */

    /// <summary>
    /// Exposes phSql by name so the runtime can resolve it during VarSetup.
    /// </summary>
    private class VarSetupContext : SalFunctionContext
    {
        public SqlHandle phSql;
        public VarSetupContext(IVariableLookup pCtx) : base(pCtx){}
    }

    }
}
