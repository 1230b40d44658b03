using Gupta.TD.Runtime.SalSystem;

using Gupta.TD.Runtime.Database;


namespace obvevio
{
    /// <summary>
    /// Maps one row of POL_PRESUP_PAT, one property risk of a quote. The public fields hold the
    /// column values, with a type prefix on each name.
    /// </summary>
    public class cSQL_POL_PRESUP_PAT : c_SqlTablas, IcSQL_POL_PRESUP_PAT, Ic_SqlTablas, IVarLookupFunClass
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
        private IcSQL_POL_PRESUP_PAT raiz;

        public SalDecimal 
            nID_PRESUP = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_ASEGURADO = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_DATOS_MASK = 0;       // Tipo: NUMBER(10)  (codigos de datos sirocco 5000XXXXX4051681) -> 005000 quitando 0 a la izda. 0051681 2ª parte del codigo pero quitando cotacion
        /// <summary>
        /// sESTADO is CHAR(1) in this table, while POL_PRESUP uses VARCHAR2(30) for its ESTADO
        /// column.
        /// </summary>
        public string 
            sESTADO = string.Empty;       // Tipo: CHAR(1)  
        public SalDecimal 
            nN_RIESGO = 0;       // Tipo: NUMBER(10)  
        public string 
            sSITUACION = string.Empty;       // Tipo: VARCHAR2(30)  
        public string 
            sDESCRIPCION = string.Empty;       // Tipo: VARCHAR2(50)  
        public string 
            sACTIVIDAD = string.Empty;       // Tipo: VARCHAR2(30)  
        public string 
            sOCUPACION = string.Empty;       // Tipo: VARCHAR2(120)  
        /// <summary>
        /// The CP column holds at most 5 characters.
        /// </summary>
        public string 
            sCP = string.Empty;       // Tipo: VARCHAR2(5)  
        public string 
            sLOCALIDAD = string.Empty;       // Tipo: VARCHAR2(30)  
        public SalDecimal 
            nID_PROVINCIA = 0;       // Tipo: NUMBER(10)  
        public string 
            sPROVINCIA = string.Empty;       // Tipo: VARCHAR2(30)  
        public SalDate 
            dtFECHA_ENTRADA;       // Tipo: DATE  
        public SalDate 
            dtFECHA_EFECTO;       // Tipo: DATE  
        public SalDate 
            dtFECHA_EFECTO_RIESG;       // Tipo: DATE  
        public SalDate 
            dtFECHA_VTO_1;       // Tipo: DATE  
        public SalDate 
            dtFECHA_VENC_POL;       // Tipo: DATE  
        public SalDecimal 
            nVOL_FACT = 0;       // Tipo: NUMBER(12)  
        public SalDecimal 
            nN_EMP = 0;       // Tipo: NUMBER(12)  
        public SalDate 
            dtFECHA_MOD;       // Tipo: DATE  
        public string 
            sOPERACION = string.Empty;       // Tipo: VARCHAR2(1)  
        public string 
            sUSUARIO = string.Empty;       // Tipo: VARCHAR2(20)  

		#region Constructores
        /// <summary>
        /// Without a parent, the instance is its own root.
        /// </summary>
        public cSQL_POL_PRESUP_PAT() 
			: base ()
		{
            raiz = this;
		}
        // con padre
		public cSQL_POL_PRESUP_PAT(IcSQL_POL_PRESUP_PAT alternateRoot) 
			: base (alternateRoot)
		{
            // With a parent, the alternate object is both the root and the base-class argument.
            raiz = alternateRoot;
        }
		#endregion Constructores


		#region Overrides de cSQL_POL_PRESUP_PAT
        /*************************************************
		*	Overload: Ini (es sobrecargable: override)
        *   ini de cSQL_POL_PRESUP_PAT, sirve para ini campos BD
        */
        public override SalDecimal Ini()
        {
            // Salida
            SalDecimal wInitResult = 0;

            // Lista de campos BD y de vars para insert/update
            if (sListaCampos == "")
            {
                // Built only while sListaCampos is empty. ID_PRESUP comes before ID here, and the
                // 24 columns pair by position with the 24 names in sListaVars. Keep both lists in
                // the same order when changing either one.
                sListaCampos = "ID_PRESUP, ID, ID_ASEGURADO, ID_DATOS_MASK, ESTADO, " + "\r\n"
                              + "N_RIESGO, SITUACION, DESCRIPCION, ACTIVIDAD, OCUPACION, " + "\r\n"
                              + "CP, LOCALIDAD, ID_PROVINCIA, PROVINCIA, FECHA_ENTRADA, " + "\r\n"
                              + "FECHA_EFECTO, FECHA_EFECTO_RIESG, FECHA_VTO_1, FECHA_VENC_POL, VOL_FACT, " + "\r\n"
                              + "N_EMP, FECHA_MOD, OPERACION, USUARIO ";

                // Bind names use the ":ccPOL_PRESUP_PAT." prefix, and they are resolved in the
                // context set up by p_SqlVarSetup.
                sListaVars = ":ccPOL_PRESUP_PAT.nID_PRESUP, :ccPOL_PRESUP_PAT.nID, :ccPOL_PRESUP_PAT.nID_ASEGURADO, :ccPOL_PRESUP_PAT.nID_DATOS_MASK, :ccPOL_PRESUP_PAT.sESTADO, " + "\r\n"
                            + ":ccPOL_PRESUP_PAT.nN_RIESGO, :ccPOL_PRESUP_PAT.sSITUACION, :ccPOL_PRESUP_PAT.sDESCRIPCION, :ccPOL_PRESUP_PAT.sACTIVIDAD, :ccPOL_PRESUP_PAT.sOCUPACION, " + "\r\n"
                            + ":ccPOL_PRESUP_PAT.sCP, :ccPOL_PRESUP_PAT.sLOCALIDAD, :ccPOL_PRESUP_PAT.nID_PROVINCIA, :ccPOL_PRESUP_PAT.sPROVINCIA, :ccPOL_PRESUP_PAT.dtFECHA_ENTRADA, " + "\r\n"
                            + ":ccPOL_PRESUP_PAT.dtFECHA_EFECTO, :ccPOL_PRESUP_PAT.dtFECHA_EFECTO_RIESG, :ccPOL_PRESUP_PAT.dtFECHA_VTO_1, :ccPOL_PRESUP_PAT.dtFECHA_VENC_POL, :ccPOL_PRESUP_PAT.nVOL_FACT, " + "\r\n"
                            + ":ccPOL_PRESUP_PAT.nN_EMP, :ccPOL_PRESUP_PAT.dtFECHA_MOD, :ccPOL_PRESUP_PAT.sOPERACION, :ccPOL_PRESUP_PAT.sUSUARIO ";

                // Tabla asociada
                sTabla = "POL_PRESUP_PAT";
            }

            // Always returns 0.
            return wInitResult;
        }
        /*************************************************
		*	Overload: Leer (es sobrecargable: override)
        *   lee items de cSQL_POL_PRESUP_PAT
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

            // Sets up the handle's variables in a context rooted at this object, so the bind names
            // are resolved there. The method always returns 0 and ignores the outcome of the call.
            Gupta.TD.Runtime.Flat.Sql.VarSetup(
                pDividEstructura.phSql,   // Manipulador de BBDD
                new SalContext(pDividEstructura)); // Puntero a objeto actual
            

           return result;
        }

        #endregion Overrides de cSQL_POL_PRESUP_PAT
    }
}
