using Gupta.TD.Runtime.SalSystem;

using Gupta.TD.Runtime.Database;


namespace obvevio
{
    /// <summary>
    /// Maps one row of POL_PRESUP_ASEG, one insured person of a quote. The public fields hold the
    /// column values, with a type prefix on each name.
    /// </summary>
    public class cSQL_POL_PRESUP_ASEG : c_SqlTablas, IcSQL_POL_PRESUP_ASEG, Ic_SqlTablas, IVarLookupFunClass
    {
        #region Variables y tipos

        #region Tipo Estructura para funciones

        /// <summary>
        /// Frame for p_SqlVarSetup. Its lookup parent is this object.
        /// </summary>
        private class ContextoVarSetup : SalFunctionContext
        {
            public SqlHandle phSql;   // Estructura a nivel de clase
            public ContextoVarSetup(IVariableLookup pCtx) : base(pCtx) { }
        }

        #endregion Tipo Estructura para funciones
        #endregion Variables y tipos


        /// <summary>
        /// Root of this instance: the instance itself, or the alternate root given to the
        /// constructor.
        /// </summary>
        private IcSQL_POL_PRESUP_ASEG raiz;

        public SalDecimal 
            nID = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_PRESUP = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_CLIENTE = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_PAGADOR = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nN_RIESGO = 0;       // Tipo: NUMBER(10)  
        public SalDate 
            dtFECHA_ENTRADA;       // Tipo: DATE  
        public SalDate 
            dtFECHA_EFECTO;       // Tipo: DATE  
        public SalDate 
            dtFECHA_VTO_1;       // Tipo: DATE  
        public SalDate 
            dtFECHA_MOD;       // Tipo: DATE  
        public string 
            sOPERACION = string.Empty;       // Tipo: VARCHAR2(1)  
        public string 
            sUSUARIO = string.Empty;       // Tipo: VARCHAR2(20)  
        public SalDecimal 
            nASEG_N = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_ACT_EA = 0;       // Tipo: NUMBER(22)  
        public SalDecimal 
            nID_CAT_RIESGO_EA = 0;       // Tipo: NUMBER(10)  
        public string 
            sAMBITO_COBERTURA = string.Empty;       // Tipo: VARCHAR2(30)  
        /// <summary>
        /// dtFECHA_NACIM is not in the column or bind lists built in Ini, so inserts and updates
        /// driven by those lists do not write it.
        /// </summary>
        public SalDate 
            dtFECHA_NACIM;       // Tipo: DATE  

		#region Constructores
        /// <summary>
        /// Without a parent, the instance is its own root.
        /// </summary>
        public cSQL_POL_PRESUP_ASEG() 
			: base ()
		{
            raiz = this;
		}
        // con padre
		public cSQL_POL_PRESUP_ASEG(IcSQL_POL_PRESUP_ASEG alternateRoot) 
			: base (alternateRoot)
		{
            // With a parent, the alternate object is both the root and the base-class argument.
            raiz = alternateRoot;
        }
		#endregion Constructores


		#region Overrides de cSQL_POL_PRESUP_ASEG
        /*************************************************
		*	Overload: Ini (es sobrecargable: override)
        *   ini de cSQL_POL_PRESUP_ASEG, sirve para ini campos BD
        */
        public override SalDecimal Ini()
        {
            // Salida
            SalDecimal wInitResult = 0;

            // Lista de campos BD y de vars para insert/update
            if (sListaCampos == "")
            {
                // Built only while sListaCampos is empty. The 15 columns pair by position with the
                // 15 ":ccPOL_PRESUP_ASEG." names in sListaVars, so both lists must change
                // together.
                sListaCampos = " ID, ID_PRESUP, ID_CLIENTE, ID_PAGADOR, N_RIESGO, " + "\r\n"
                              + "FECHA_ENTRADA, FECHA_EFECTO, FECHA_VTO_1, FECHA_MOD, OPERACION, " + "\r\n"
                              + "USUARIO, ASEG_N, ID_ACT_EA, ID_CAT_RIESGO_EA, AMBITO_COBERTURA ";

                sListaVars = ":ccPOL_PRESUP_ASEG.nID, :ccPOL_PRESUP_ASEG.nID_PRESUP, :ccPOL_PRESUP_ASEG.nID_CLIENTE, :ccPOL_PRESUP_ASEG.nID_PAGADOR, :ccPOL_PRESUP_ASEG.nN_RIESGO, " + "\r\n"
                            + ":ccPOL_PRESUP_ASEG.dtFECHA_ENTRADA, :ccPOL_PRESUP_ASEG.dtFECHA_EFECTO, :ccPOL_PRESUP_ASEG.dtFECHA_VTO_1, :ccPOL_PRESUP_ASEG.dtFECHA_MOD, :ccPOL_PRESUP_ASEG.sOPERACION, " + "\r\n"
                            + ":ccPOL_PRESUP_ASEG.sUSUARIO, :ccPOL_PRESUP_ASEG.nASEG_N, :ccPOL_PRESUP_ASEG.nID_ACT_EA, :ccPOL_PRESUP_ASEG.nID_CAT_RIESGO_EA, :ccPOL_PRESUP_ASEG.sAMBITO_COBERTURA ";

                // Tabla asociada
                sTabla = "POL_PRESUP_ASEG";
            }

            // Always returns 0.
            return wInitResult;
        }
        /*************************************************
		*	Overload: Leer (es sobrecargable: override)
        *   lee items de cSQL_POL_PRESUP_ASEG
        */
        public override bool Leer(SalDecimal wParametro)
        {
            // Salida
            bool wReadOk = false;
            return wReadOk;
        }
        /*************************************************
		*	Overload: p_SqlVarSetup (es sobrecargable: override)
        *   
        */
        public virtual SalDecimal p_SqlVarSetup(SqlHandle phSql)
        {
            // Creamos estructura
            ContextoVarSetup pDividEstructura = new ContextoVarSetup(this);

            // Salida
            SalDecimal result = 0;

            // ------- Código -------
            pDividEstructura.phSql = phSql;   // Parámetros de ENTRADA

            // Sets up the handle's variables in a context rooted at this object, so the
            // ":ccPOL_PRESUP_ASEG." names are resolved there. The method always returns 0 and
            // ignores the outcome of the call.
            Gupta.TD.Runtime.Flat.Sql.VarSetup(
                pDividEstructura.phSql,   // Manipulador de BBDD
                new SalContext(pDividEstructura)); // Puntero a objeto actual
            

           return result;
        }

        #endregion Overrides de cSQL_POL_PRESUP_ASEG
    }
}
