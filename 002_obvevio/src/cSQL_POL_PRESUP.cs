using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;



namespace obvevio
{
    /// <summary>
    /// Maps one row of POL_PRESUP. Each public field holds one column value, and its name is the
    /// column name with a type prefix: n for numbers, s or ls for text, dt for dates. The bind list
    /// built in Ini refers to these fields by name, so renaming a field means changing the matching
    /// ":ccPOL_PRESUP." entry as well.
    /// </summary>
    public class cSQL_POL_PRESUP : c_SqlTablas, IcSQL_POL_PRESUP, Ic_SqlTablas, IVarLookupFunClass
    {
        #region Variables y tipos

        #region Tipo Estructura para funciones

        /// <summary>
        /// Frame handed to the runtime by p_SqlVarSetup. It carries the handle, and its lookup
        /// parent is this object, so bind names can be resolved against it.
        /// </summary>
        private class ContextoVarSetup : SalFunctionContext
        {
            public SqlHandle phSql;   // Estructura a nivel de clase
            public ContextoVarSetup(IVariableLookup pCtx) : base(pCtx) { }
        }

        #endregion Tipo Estructura para funciones
        #endregion Variables y tipos


        /// <summary>
        /// Object that stands as the root of this instance. It is this instance itself, or the
        /// alternate root passed to the second constructor.
        /// </summary>
        private IcSQL_POL_PRESUP
        raiz;

        public SalDecimal 
            nID_DATOS_MASK = 0;       // Tipo: NUMBER(10)  (codigos de datos sirocco 5000XXXXX4051681) -> 005000 quitando 0 a la izda. 0051681 2ª parte del codigo pero quitando cotacion
        public SalDecimal 
            nID_PRESUP_C = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_PRESUP = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nES_PROYECTO = 0;       // Tipo: NUMBER(22)  si es proyecto colectivo o no
        public SalDecimal 
            nN_PROYECTO = 0;       // Tipo: NUMBER(22)  
        public SalDecimal 
            nN_PRESUP = 0;       // Tipo: NUMBER(22)  
        public string 
            lsDESCRIPCION = string.Empty;       // Tipo: VARCHAR2(100)  
        public SalDecimal 
            nN_REVISION = 0;       // Tipo: NUMBER(22)  
        public SalDecimal 
            nID_CLIENTE = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_ESTADO = 0;       // Tipo: NUMBER(10)  
        public string 
            sESTADO = string.Empty;       // Tipo: VARCHAR2(30)  
        public SalDecimal 
            nULTIMA_REV = 0;       // Tipo: NUMBER(22)  
        public SalDecimal 
            nID_AREA = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_RAMO_PROD = 0;       // Tipo: NUMBER(10)  
        public string 
            sRIESGO = string.Empty;       // Tipo: VARCHAR2(30)  
        public string 
            sNOMBRE = string.Empty;       // Tipo: VARCHAR2(100)  
        public string 
            sTIPO_POLIZA = string.Empty;       // Tipo: VARCHAR2(30)  
        public SalDecimal 
            nTIPO_POL_ASEG = 0;       // Tipo: NUMBER(10)  
        /// <summary>
        /// Date fields have no initializer, so they keep the SalDate default until they are set.
        /// </summary>
        public SalDate 
            dtFECHA_CREACION;       // Tipo: DATE  
        public SalDate 
            dtFECHA_EFECTO;       // Tipo: DATE  
        public SalDate 
            dtFECHA_VTO;       // Tipo: DATE  
        public SalDate 
            dtFECHA_VALIDEZ;       // Tipo: DATE  
        public SalDate 
            dtFECHA_ULT_ESTADO;       // Tipo: DATE  
        public SalDecimal 
            nID_CIA = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_RAMO_CIA = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nR_P_NETA = 0;       // Tipo: NUMBER(12)  
        public SalDecimal 
            nR_CONSORCIO = 0;       // Tipo: NUMBER(12)  
        public SalDecimal 
            nR_IPS = 0;       // Tipo: NUMBER(12)  
        public SalDecimal 
            nR_CLEA = 0;       // Tipo: NUMBER(12)  
        public SalDecimal 
            nR_IMPUESTOS = 0;       // Tipo: NUMBER(12)  
        public SalDecimal 
            nR_TOTAL = 0;       // Tipo: NUMBER(12)  
        public SalDecimal 
            nID_FORMA_PAGO = 0;       // Tipo: NUMBER(10)  
        public SalDecimal 
            nID_PERIODO_PAGO = 0;       // Tipo: NUMBER(5)  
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
        public cSQL_POL_PRESUP() 
			: base ()
		{
            raiz = this;
		}
        // con padre
		public cSQL_POL_PRESUP(IcSQL_POL_PRESUP alternateRoot) 
			: base (alternateRoot)
		{
            // With a parent, the root is the alternate object, and the base class is built from it
            // too.
            raiz = alternateRoot;
        }
		#endregion Constructores


		#region Overrides de cSQL_POL_PRESUP
        /*************************************************
		*	Overload: Ini (es sobrecargable: override)
        *   ini de cSQL_POL_PRESUP, sirve para ini campos BD
        */
        public override SalDecimal Ini()
        {
            // Salida
            SalDecimal wInitResult = 0;

            // Lista de campos BD y de vars para insert/update
            if (sListaCampos == "")
            {
                // Filled only while sListaCampos is empty, so later calls to Ini keep the lists
                // built on the first call. The columns here and the bind variables in sListaVars
                // pair up by position: 36 on each side. Adding, removing or reordering a column
                // needs the same change at the same position in sListaVars.
                sListaCampos = " ID_DATOS_MASK, ID_PRESUP_C, ID_PRESUP, ES_PROYECTO, N_PROYECTO, " + "\r\n"
                              + "N_PRESUP, N_REVISION, ID_CLIENTE, ID_ESTADO, ESTADO, " + "\r\n"
                              + "ULTIMA_REV, ID_AREA, ID_RAMO_PROD, RIESGO, NOMBRE, " + "\r\n"
                              + "TIPO_POLIZA, TIPO_POL_ASEG, FECHA_CREACION, FECHA_EFECTO, FECHA_VTO, " + "\r\n"
                              + "FECHA_VALIDEZ, FECHA_ULT_ESTADO, ID_CIA, ID_RAMO_CIA, R_P_NETA, " + "\r\n"
                              + "R_CONSORCIO, R_IPS, R_CLEA, R_IMPUESTOS, R_TOTAL, " + "\r\n"
                              + "ID_FORMA_PAGO, ID_PERIODO_PAGO, FECHA_MOD, OPERACION, USUARIO," + "\r\n"
                              + "DESCRIPCION ";  // lsDESCRIPCION

                // DESCRIPCION is last in both lists, even though lsDESCRIPCION is declared near
                // the top. Its position must stay matched with the column list and not with the
                // field order.
                sListaVars = ":ccPOL_PRESUP.nID_DATOS_MASK, :ccPOL_PRESUP.nID_PRESUP_C, :ccPOL_PRESUP.nID_PRESUP, :ccPOL_PRESUP.nES_PROYECTO, :ccPOL_PRESUP.nN_PROYECTO, " + "\r\n"
                            + ":ccPOL_PRESUP.nN_PRESUP, :ccPOL_PRESUP.nN_REVISION, :ccPOL_PRESUP.nID_CLIENTE, :ccPOL_PRESUP.nID_ESTADO, :ccPOL_PRESUP.sESTADO, " + "\r\n"
                            + ":ccPOL_PRESUP.nULTIMA_REV, :ccPOL_PRESUP.nID_AREA, :ccPOL_PRESUP.nID_RAMO_PROD, :ccPOL_PRESUP.sRIESGO, :ccPOL_PRESUP.sNOMBRE, " + "\r\n"
                            + ":ccPOL_PRESUP.sTIPO_POLIZA, :ccPOL_PRESUP.nTIPO_POL_ASEG, :ccPOL_PRESUP.dtFECHA_CREACION, :ccPOL_PRESUP.dtFECHA_EFECTO, :ccPOL_PRESUP.dtFECHA_VTO, " + "\r\n"
                            + ":ccPOL_PRESUP.dtFECHA_VALIDEZ, :ccPOL_PRESUP.dtFECHA_ULT_ESTADO, :ccPOL_PRESUP.nID_CIA, :ccPOL_PRESUP.nID_RAMO_CIA, :ccPOL_PRESUP.nR_P_NETA, " + "\r\n"
                            + ":ccPOL_PRESUP.nR_CONSORCIO, :ccPOL_PRESUP.nR_IPS, :ccPOL_PRESUP.nR_CLEA, :ccPOL_PRESUP.nR_IMPUESTOS, :ccPOL_PRESUP.nR_TOTAL, " + "\r\n"
                            + ":ccPOL_PRESUP.nID_FORMA_PAGO, :ccPOL_PRESUP.nID_PERIODO_PAGO, :ccPOL_PRESUP.dtFECHA_MOD, :ccPOL_PRESUP.sOPERACION, :ccPOL_PRESUP.sUSUARIO, " + "\r\n"
                            + ":ccPOL_PRESUP.lsDESCRIPCION ";

                // Tabla asociada
                sTabla = "POL_PRESUP";
            }

            // Ini always returns 0. The list setup has no failure path.
            return wInitResult;
        }
        /*************************************************
		*	Overload: Leer (es sobrecargable: override)
        *   lee items de cSQL_POL_PRESUP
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

            // Sets up the handle's variables in a context whose lookup parent is this object, so
            // bind names such as :ccPOL_PRESUP.nID_PRESUP can be resolved. The result of the call
            // is not checked, and the method always returns 0.
            Gupta.TD.Runtime.Flat.Sql.VarSetup(
                pDividEstructura.phSql,   // Manipulador de BBDD
                new SalContext(pDividEstructura)); // Puntero a objeto actual
            

           return result;
        }

        #endregion Overrides de cSQL_POL_PRESUP
    }
}
