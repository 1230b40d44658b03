/*
 * Describes one row of the POL_NT table: each public field holds one column value, prefixed n for
 * decimals, s for strings and dt for dates. Ini fills the base class's column list, bind-variable
 * list and table name, so the two lists pair by position, 46 entries each (ID with :nID, NOMBRE
 * with :sNOMBRE, FECHA with :dtFECHA). p_SqlVarSetup hands a SQL handle to Sql.VarSetup with a
 * context whose parent lookup is this object, where the names in sListaVars live. Leer performs no
 * read.
 */
namespace obvevio
{
  using Gupta.TD.Runtime;
  using Gupta.TD.Runtime.Database;
  using Gupta.TD.Runtime.Flat;
  using Gupta.TD.Runtime.SalSystem;

  public class cSQL_POL_NT : c_SqlTablas, IcSQL_POL_NT
  {
    /// <summary>
    /// Holds this instance, or the alternate root given to the second constructor.
    /// </summary>
    private IcSQL_POL_NT dy;
    public SalDecimal nID = default(SalDecimal);
    public SalDecimal nORDEN_NT = default(SalDecimal);
    public SalDecimal nID_POLIZA = default(SalDecimal);
    public SalDecimal nID_ASEG = default(SalDecimal);
    public SalDecimal nID_AUTO = default(SalDecimal);
    public SalDecimal nID_PAT = default(SalDecimal);
    public SalDecimal nID_GRUPO_ASEG = default(SalDecimal);
    public SalDecimal nID_SUPLEMENTO = default(SalDecimal);
    public SalDecimal nYEAR_REV = default(SalDecimal);
    public SalDecimal nID_NT_PLANTILLA = default(SalDecimal);
    public string sNOMBRE = string.Empty;
    public SalDate dtFECHA = default(SalDate);
    public SalDecimal nFRACC_PRIMAS = default(SalDecimal);
    public SalDecimal nIMPUESTOS_LINEA = default(SalDecimal);
    public SalDecimal nNO_AFECTA_PRIMA = default(SalDecimal);
    public SalDecimal nSOLO_SUPLEMENTO = default(SalDecimal);
    public SalDecimal nPRIMA_CALC = default(SalDecimal);
    public SalDecimal nDESCUENTO = default(SalDecimal);
    public SalDecimal nPRIMA = default(SalDecimal);
    public SalDecimal nDIV_PRIMA = default(SalDecimal);
    public SalDecimal nIMPUESTOS = default(SalDecimal);
    public SalDecimal nR_ARB_BOMB = default(SalDecimal);
    public SalDecimal nR_CLEA = default(SalDecimal);
    public SalDecimal nR_IPS = default(SalDecimal);
    public SalDecimal nPRIMA_CONS = default(SalDecimal);
    public SalDecimal nR_REC_FRAC_NT = default(SalDecimal);
    public SalDecimal nDESCUENTO_AUTO = default(SalDecimal);
    /// <summary>
    /// nPRIMA_TOTAL is the only field here with no entry in either list that Ini builds.
    /// </summary>
    public SalDecimal nPRIMA_TOTAL = default(SalDecimal);
    public SalDecimal nPRIMA_BASE_IPS = default(SalDecimal);
    public SalDecimal nPRIMA_BASE_LEA = default(SalDecimal);
    public SalDecimal nPRIMA_1 = default(SalDecimal);
    public SalDecimal nIMPUESTOS_1 = default(SalDecimal);
    public SalDecimal nR_IPS_1 = default(SalDecimal);
    public SalDecimal nR_CLEA_1 = default(SalDecimal);
    public SalDecimal nR_ARB_BOMB_1 = default(SalDecimal);
    public SalDecimal nPRIMA_CONS_1 = default(SalDecimal);
    public SalDecimal nRECARGO_FRAC_1 = default(SalDecimal);
    public SalDecimal nPRIMA_2 = default(SalDecimal);
    public SalDecimal nIMPUESTOS_2 = default(SalDecimal);
    public SalDecimal nR_IPS_2 = default(SalDecimal);
    public SalDecimal nR_CLEA_2 = default(SalDecimal);
    public SalDecimal nR_ARB_BOMB_2 = default(SalDecimal);
    public SalDecimal nPRIMA_CONS_2 = default(SalDecimal);
    public SalDecimal nRECARGO_FRAC_2 = default(SalDecimal);
    public string sUSUARIO = string.Empty;
    public SalDate dtFECHA_MOD = default(SalDate);
    public string sOPERACION = string.Empty;

    public cSQL_POL_NT() : 
            base()
    {
      this.dy = this;
    }
    
    public cSQL_POL_NT( IcSQL_POL_NT alternateRoot ) : 
            base(alternateRoot)
    {
      this.dy = alternateRoot;
    }

    /// <summary>
    /// Fills the lists only while sListaCampos is still empty, so a second call, or a list already
    /// set beforehand, leaves sListaCampos, sListaVars and sTabla as they are; always returns 0.
    /// </summary>
    public override SalDecimal Ini() 
    {
      SalDecimal Result = (decimal)(0);
      if (this.sListaCampos == "")
      {
        // Column order here must match the order in sListaVars, since entries pair by position.
        this.sListaCampos = "ID, ORDEN_NT, ID_POLIZA, ID_ASEG, ID_AUTO, ID_PAT,\r\nID_GRUPO_ASEG, ID_SUPLEMENTO, YEAR_REV, ID_NT_PLANTILLA, NOMBRE, FECHA,\r\nFRACC_PRIMAS, IMPUESTOS_LINEA, NO_AFECTA_PRIMA, SOLO_SUPLEMENTO, PRIMA_CALC, DESCUENTO,\r\nPRIMA, DIV_PRIMA, IMPUESTOS, R_ARB_BOMB, R_CLEA, R_IPS,\r\nPRIMA_CONS, R_REC_FRAC_NT, DESCUENTO_AUTO, PRIMA_BASE_IPS, PRIMA_BASE_LEA, PRIMA_1,\r\nIMPUESTOS_1, R_IPS_1, R_CLEA_1, R_ARB_BOMB_1, PRIMA_CONS_1, RECARGO_FRAC_1,\r\nPRIMA_2, IMPUESTOS_2, R_IPS_2, R_CLEA_2, R_ARB_BOMB_2, PRIMA_CONS_2,\r\nRECARGO_FRAC_2, USUARIO, FECHA_MOD, OPERACION";
        this.sListaVars = ":nID, :nORDEN_NT, :nID_POLIZA, :nID_ASEG, :nID_AUTO, :nID_PAT,\r\n:nID_GRUPO_ASEG, :nID_SUPLEMENTO, :nYEAR_REV, :nID_NT_PLANTILLA, :sNOMBRE, :dtFECHA,\r\n:nFRACC_PRIMAS, :nIMPUESTOS_LINEA, :nNO_AFECTA_PRIMA, :nSOLO_SUPLEMENTO, :nPRIMA_CALC, :nDESCUENTO,\r\n:nPRIMA, :nDIV_PRIMA, :nIMPUESTOS, :nR_ARB_BOMB, :nR_CLEA, :nR_IPS,\r\n:nPRIMA_CONS, :nR_REC_FRAC_NT, :nDESCUENTO_AUTO, :nPRIMA_BASE_IPS, :nPRIMA_BASE_LEA, :nPRIMA_1,\r\n:nIMPUESTOS_1, :nR_IPS_1, :nR_CLEA_1, :nR_ARB_BOMB_1, :nPRIMA_CONS_1, :nRECARGO_FRAC_1,\r\n:nPRIMA_2, :nIMPUESTOS_2, :nR_IPS_2, :nR_CLEA_2, :nR_ARB_BOMB_2, :nPRIMA_CONS_2,\r\n:nRECARGO_FRAC_2, :sUSUARIO, :dtFECHA_MOD, :sOPERACION";
        this.sTabla = "POL_NT";
      }
      return Result;
    }

    /// <summary>
    /// Always returns false, whatever wParametro is; no row is fetched and no field changes.
    /// </summary>
    public override bool Leer( SalDecimal wParametro ) 
    {
      bool Result = false;
      return Result;
    }

    /// <summary>
    /// Wraps this object in a function context, stores the handle there, and passes both to
    /// Sql.VarSetup; always returns 0.
    /// </summary>
    public virtual SalDecimal p_SqlVarSetup( SqlHandle phSql ) 
    {
      // Created with this instance as its parent lookup, so names not found in the context itself
      // can be looked up among this class's fields.
      pp_SqlVarSetup _sCtx = new pp_SqlVarSetup( this );
      SalDecimal Result = (decimal)(0);
      _sCtx.phSql = phSql;
      Sql.VarSetup( _sCtx.phSql, new SalContext( _sCtx ) );
      return Result;
    }
    
    /// <summary>
    /// Per-call context that holds the phSql argument so the runtime can find it by name while the
    /// context is in use.
    /// </summary>
    private class pp_SqlVarSetup : Gupta.TD.Runtime.SalSystem.SalFunctionContext
    {
      public SqlHandle phSql;
      public pp_SqlVarSetup( Gupta.TD.Runtime.SalSystem.IVariableLookup pCtx ) : 
              base(pCtx)
      {
      }
    }
  }
}
