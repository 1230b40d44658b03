/*
 * Describes the ASEGURADO table to the generic SQL builder in c_SqlTablas, with one public field
 * per column, plus the column list, bind-variable list and table name that Ini supplies. The base
 * class's p_Sql_Select, p_Sql_Insert and p_Sql_Update call Ini through their root before composing
 * statements, so these three strings must be set there. Sql_Select, Sql_Insert and Sql_Update then
 * move a row between the table and these fields. p_SqlVarSetup hands a SQL handle to the runtime
 * with this object as the variable lookup.
 */
using	System;
using	Gupta.TD.Runtime.SalSystem;
using	Gupta.TD.Runtime.Database;


namespace obvevio
{
    /// <summary>
    /// Maps the insured record (table ASEGURADO) to bind variables. Each field name matches a
    /// variable by position.
    /// </summary>
    public class cSQL_ASEGURADO            : c_SqlTablas, IcSQL_ASEGURADO, Ic_SqlTablas, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
    {
        private IcSQL_ASEGURADO aseguradoRoot;

		/// <summary>
		/// Each field is named by its bind variable in sListaVars without the colon, so a rename
		/// here must be made there too; a SELECT writes fetched columns back into these fields.
		/// </summary>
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

/// <summary>
/// The parameterless form makes the object its own root; the other passes alternateRoot to
/// c_SqlTablas, whose SQL builders then call that root's Ini instead of this one.
/// </summary>
public cSQL_ASEGURADO() { this.aseguradoRoot = this; }
    public cSQL_ASEGURADO(IcSQL_ASEGURADO alternateRoot) : base(alternateRoot){this.aseguradoRoot = alternateRoot;}

	public override SalDecimal Ini()
	{
	// Ini fills the lists only while sListaCampos is empty, so repeat calls change nothing, and it
	// always returns 0.
	SalDecimal nRet = (SalDecimal)0;
	//	obtiene la seleccion de campos y variables de la base de datos
	if( sListaCampos == "")
	{	sListaCampos =  
@"ID_CLIENTE, NOMBRE, TIPO_NIF, NIF, PERFIL, TIPO_CLIENTE,
METODO_COMU, DOMICILIO_AVI, CP_AVI, LOCALIDAD_AVI, PROVINCIA_AVI, TELEFONO_AVI,
TEL_MOVIL_AVI, TEL_EMAIL_AVI, ID_ASEGURADO, ID_PAGADOR, FECHA_NACIM, AUTONOMO,
PROFESION, CCC_TITULAR_CTA, CCC_TITULAR_NIF, CCC_DOMICILIO_AVI, CCC_CP_AVI, CCC_LOCALIDAD_AVI,
CCC_ID_ENTIDAD, CCC_ID_SUCURSAL, CCC_COD_SWIFT, CCC_IBAN, CCC_PRE_IBAN, CCC_BIC,
CCC_DIGITO_CTRL, CCC_NUMERO_CTA, CCC_SUFIJO_CTA, ID_CCC";
	// The 34 bind variables must stay in the same order as the 34 columns, because p_Sql_Update
	// splits both lists on commas and pairs entry i with entry i, so ID_CLIENTE gets :nID_CLIENTE;
	// the UPDATE also sets every column, key included, from the current fields.
	sListaVars = 
@":nID_CLIENTE, :sNOMBRE, :sTIPO_NIF, :sNIF, :sPERFIL, :sTIPO_CLIENTE,
:sMETODO_COMU, :sDOMICILIO_AVI, :sCP_AVI, :sLOCALIDAD_AVI, :sPROVINCIA_AVI, :sTELEFONO_AVI,
:sTEL_MOVIL_AVI, :sTEL_EMAIL_AVI, :nID_ASEGURADO, :nID_PAGADOR, :dtFECHA_NACIM, :nAUTONOMO,
:sPROFESION, :sCCC_TITULAR_CTA, :sCCC_TITULAR_NIF, :sCCC_DOMICILIO_AVI, :sCCC_CP_AVI, :sCCC_LOCALIDAD_AVI,
:sCCC_ID_ENTIDAD, :sCCC_ID_SUCURSAL, :sCCC_COD_SWIFT, :sCCC_IBAN, :sCCC_PRE_IBAN, :sCCC_BIC,
:sCCC_DIGITO_CTRL, :sCCC_NUMERO_CTA, :sCCC_SUFIJO_CTA, :nID_CCC"; 
	sTabla = "ASEGURADO";
	}
	return nRet;
	}/* fin function Ini() */

	/// <summary>
	/// Always returns false without reading anything; rows come in through Sql_Select.
	/// </summary>
	public override bool Leer(SalDecimal wParametro)
	{
	bool bRet	= (bool)false; 
	return bRet;
	} 

	public virtual SalDecimal p_SqlVarSetup(SqlHandle phSql)
	{
		// The context wraps this object so the runtime's VarSetup sees its fields; rc is never
		// changed, so the result is always 0.
		VarSetupContext Ctx = new VarSetupContext(this);
		 SalDecimal rc = (SalDecimal)0;
		 Ctx.phSql = phSql;
		Gupta.TD.Runtime.Flat.Sql.VarSetup(Ctx.phSql, new SalContext(Ctx));
		return rc;
	}/* function p_SqlVarSetup */

    private class VarSetupContext : SalFunctionContext
    {
        public SqlHandle phSql;
        public VarSetupContext(IVariableLookup pCtx) : base(pCtx){}
    }

    }
}
