using Gupta.TD.Runtime.SalSystem;

using Gupta.TD.Runtime.Database;


namespace obvevio
{
    /// <summary>
    /// Maps one row of POL_PRESUP_G_A, one insured group of a quote. The public fields hold the
    /// column values, with a type prefix on each name.
    /// </summary>
    public class cSQL_POL_PRESUP_G_A : c_SqlTablas, IcSQL_POL_PRESUP_G_A, Ic_SqlTablas, IVarLookupFunClass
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
        private IcSQL_POL_PRESUP_G_A raiz;

        public SalDecimal 
            nID_PRESUP = 0;       // Tipo: NUMBER(22)  
        public SalDecimal 
            nID_GRUPO_ASEG = 0;       // Tipo: NUMBER(22)  
        public SalDecimal 
            nASEG_N = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nASEG_EDAD = 0;       // Tipo: NUMBER(5)  
        public SalDate 
            dtFECHA_MOD;       // Tipo: DATE  
        public string 
            sUSUARIO = string.Empty;       // Tipo: VARCHAR2(20)  
        public SalDecimal 
            nTIPO_POL_ASEG = 0;       // Tipo: NUMBER(10)  
        public string 
            sGRUPO_ASEG = string.Empty;       // Tipo: VARCHAR2(60)  
        public string 
            sAMBITO_COBERTURA = string.Empty;       // Tipo: VARCHAR2(30)  
        public SalDecimal 
            nID_CAT_RIESGO_EA = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_CONVENIO = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_PROV_AMBITO = 0;       // Tipo: NUMBER(22)  
        public SalDate 
            dtFECHA_EFECTO;       // Tipo: DATE  
        public SalDate 
            dtFECHA_BAJA;       // Tipo: DATE  

		#region Constructores
        /// <summary>
        /// Without a parent, the instance is its own root.
        /// </summary>
        public cSQL_POL_PRESUP_G_A() 
			: base ()
		{
            raiz = this;
		}
        // con padre
		public cSQL_POL_PRESUP_G_A(IcSQL_POL_PRESUP_G_A alternateRoot) 
			: base (alternateRoot)
		{
            // With a parent, the alternate object is both the root and the base-class argument.
            raiz = alternateRoot;
        }
		#endregion Constructores


		#region Overrides de cSQL_POL_PRESUP_G_A
        /*************************************************
		*	Overload: Ini (es sobrecargable: override)
        *   ini de cSQL_POL_PRESUP_G_A, sirve para ini campos BD
        */
        public override SalDecimal Ini()
        {
            // Salida
            SalDecimal wInitResult = 0;

            // Lista de campos BD y de vars para insert/update
            if (sListaCampos == "")
            {
                // Built only while sListaCampos is empty. The 14 columns pair by position with the
                // 14 names in sListaVars, so both lists must change together.
                sListaCampos = " ID_PRESUP, ID_GRUPO_ASEG, ASEG_N, ASEG_EDAD, FECHA_MOD, " + "\r\n"
                              + "USUARIO, TIPO_POL_ASEG, GRUPO_ASEG, AMBITO_COBERTURA, ID_CAT_RIESGO_EA, " + "\r\n"
                              + "ID_CONVENIO, ID_PROV_AMBITO, FECHA_EFECTO, FECHA_BAJA ";

                // Unlike the other tables, these bind names have no object prefix. They are the
                // plain field names with a colon in front.
                sListaVars = ":nID_PRESUP, :nID_GRUPO_ASEG, :nASEG_N, :nASEG_EDAD, :dtFECHA_MOD, " + "\r\n"
                              + ":sUSUARIO, :nTIPO_POL_ASEG, :sGRUPO_ASEG, :sAMBITO_COBERTURA, :nID_CAT_RIESGO_EA, " + "\r\n"
                              + ":nID_CONVENIO, :nID_PROV_AMBITO, :dtFECHA_EFECTO, :dtFECHA_BAJA";

                // Tabla asociada
                sTabla = "POL_PRESUP_G_A";
            }

            // Always returns 0.
            return wInitResult;
        }
        /*************************************************
		*	Overload: Leer (es sobrecargable: override)
        *   lee items de cSQL_POL_PRESUP_G_A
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

            // Sets up the handle's variables in a context rooted at this object, so bind names are
            // resolved there. The method always returns 0 and ignores the outcome of the call.
            Gupta.TD.Runtime.Flat.Sql.VarSetup(
                pDividEstructura.phSql,   // Manipulador de BBDD
                new SalContext(pDividEstructura)); // Puntero a objeto actual
            

           return result;
        }

        #endregion Overrides de cSQL_POL_PRESUP_G_A
    }
}
