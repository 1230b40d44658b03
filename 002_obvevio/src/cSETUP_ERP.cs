/*
 * Loads the application's general configuration into one object, reading a single row from each of
 * the SETUP, SETUP_1 and REG_MERCANTIL tables into public fields that the rest of the program
 * reads. Ini does all the loading through the SQL handle held by the cBaseApiWS passed to it,
 * running one prepare, execute and fetch cycle per query. The fetched names resolve either to
 * Ini's own locals or to this object's fields. After loading, Ini packs the non-blank language
 * codes into asIDIOMAS and checks the accounting-company setup. It reports accounting problems as
 * coded details on App, and for two of them it sets App's cancellation flag.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;

namespace obvevio
{
    #region System - Nessesary code

    /// <summary>
    /// Holds the configuration as plain public fields, so whichever caller runs Ini fills them and
    /// other code reads them directly; nothing here reloads or guards them after Ini returns.
    /// </summary>
    public class cSETUP_ERP : SalFunctionalClass, IcSETUP_ERP, IVarLookupFunClass
    {
        #region Locals
        /// <summary>
        /// Set once by the constructors, either to this instance or to a caller-supplied root; the
        /// code shown here never reads it.
        /// </summary>
        private IcSETUP_ERP ge;
        /// <summary>
        /// The fields from here to bEMP_PAIS-style company data are filled by the first SETUP query
        /// in Ini. Each INTO name there matches a field name exactly, which is how the fetched
        /// value reaches the field.
        /// </summary>
        public bool bMOSTRAR_REPETIDOS = (bool)false;
        public SalDecimal nCODIGO_PIEZA_LEN = default(SalDecimal);
        public string sCODIGO_PIEZA_MASK = string.Empty;
        public SalDecimal nPLANO_LEN = default(SalDecimal);
        public string sPLANO_MASK = string.Empty;
        public SalDecimal nNORMA_PL_ANT_LEN = default(SalDecimal);
        public string sNORMA_PL_ANT_MASK = string.Empty;
        public SalDecimal nVAL_EXI = default(SalDecimal);
        public SalDecimal nVAL_ENT = default(SalDecimal);
        public SalDecimal nVAL_SAL = default(SalDecimal);
        public SalDecimal nCORR_ENT = default(SalDecimal);
        public SalDecimal nCORR_SAL = default(SalDecimal);
        public SalDecimal nPOR_CORR_COMP = default(SalDecimal);
        public SalDecimal nPOR_CORR_FABR = default(SalDecimal);
        public SalDecimal nPOR_CORR_MONT = default(SalDecimal);
        public SalDecimal nDIAS_ALMACEN = default(SalDecimal);
        public SalDecimal nDIAS_CALIDAD = default(SalDecimal);
        public SalDecimal nVAL_PROVEE_PRECIO = default(SalDecimal);
        public SalDecimal nVAL_PROVEE_DIAS = default(SalDecimal);
        public SalDecimal nVAL_PROVEE_CALIDAD = default(SalDecimal);
        public SalDecimal nID_DIVISA_LOCAL = default(SalDecimal);
        public SalDecimal nID_DIVISA_COMUNI = default(SalDecimal);
        public SalDecimal nPRECIO_PROVEE = default(SalDecimal);
        public SalDecimal nTIEMPO_OPTIMO = default(SalDecimal);
        public bool bCODIGO_PIEZA_AUTO = (bool)false;
        public SalDecimal nDIAS_AGR_COMPRA = default(SalDecimal);
        public SalDecimal nDIAS_AGR_FABMON = default(SalDecimal);
        public bool bENTRADA_AUT = (bool)false;
        /// <summary>
        /// Filled by Ini with the non-blank IDIOMA1..IDIOMA9 values, packed from index 0 with no
        /// gaps, so the used length equals the number of non-blank columns.
        /// </summary>
        public SalArray<string> asIDIOMAS = new SalArray<string>(new Bounds(0, 2147483648L));
        public bool bIMPRIME_VALES = (bool)false;
        public bool bPORTES_INC_COSTE = (bool)false;
        public SalDecimal nPORTES_PRORRATEO = default(SalDecimal);
        public bool bLAN_EDITAR_PEDIDO = (bool)false;
        public string sCOND_COMPRA = string.Empty;
        public SalDecimal nVAL_IMP = default(SalDecimal);
        public SalDecimal nAJUSTE_UDS_ALM = default(SalDecimal);
        public SalDecimal nID_UDSMEDIDA = default(SalDecimal);
        public string sGARANTIA = string.Empty;
        public string sCERTIFICADOS = string.Empty;
        public bool bAGRUPAR_LM_ORDFAB = (bool)false;
        public SalDecimal nMIN_MINIMO_PRES = default(SalDecimal);
        public bool bABRIR_MARCAJE = (bool)false;
        public SalDecimal nCALEN_TURNO = default(SalDecimal);
        public string sCONTA_EMPRESA = string.Empty;
        public string sCONTA_EJERCICIO = string.Empty;
        public bool bACT_PRECIO_PEDM = (bool)false;
        public bool bACT_PRECIO_PEDL = (bool)false;
        public bool bACT_PRECIO_REC = (bool)false;
        public bool bACT_FECHA_PEDM = (bool)false;
        public bool bACT_FECHA_PEDL = (bool)false;
        public bool bACT_FECHA_REC = (bool)false;
        public SalDecimal nID_GFH = default(SalDecimal);
        public bool bMOV_UDS_COMPRA = (bool)false;
        public bool bRECEP_UDS_COMPRA = (bool)false;
        public bool bCN_PREV_CARGA = (bool)false;
        public bool bANULA_NEC_RECEP = (bool)false;
        public bool bANULA_NEC_DEVOL = (bool)false;
        public SalDecimal nID_SERIE_DEF = default(SalDecimal);
        /// <summary>
        /// Neither nID_CTA_V nor nID_CTA_C appears in any query in Ini, so Ini leaves them at their
        /// initial value.
        /// </summary>
        public SalDecimal nID_CTA_V = default(SalDecimal);
        public SalDecimal nID_CTA_C = default(SalDecimal);
        /// <summary>
        /// Despite the b prefix this is a SalDecimal, and the first query fetches
        /// FRA_PIEZA_ACTSTOCK into it as a number; treat it numerically when reading or comparing.
        /// </summary>
        public SalDecimal bFRA_PIEZA_ACTSTOCK = default(SalDecimal);
        public bool bPEDCLI_RESERVA = (bool)false;
        public bool bPEDCLI_PROP_OT = (bool)false;
        public bool bOFE_ACT_TARIFA = (bool)false;
        public bool bOFE_ACT_FECHA = (bool)false;
        public bool bOFE_C_PRECIO_EMI = (bool)false;
        public bool bVER_DEST_IMPUTA = (bool)false;
        /// <summary>
        /// Company identity fields from the first query. sEMP_CIF and sCONTA_EMPRESA are also bound
        /// as inputs to the accounting-company check at the end of Ini, so that check depends on
        /// this query having run first.
        /// </summary>
        public string sEMP_NOMBRE = string.Empty;
        public string sEMP_CIF = string.Empty;
        public string sEMP_DOMICILIO = string.Empty;
        public string sEMP_LOCALIDAD = string.Empty;
        public string sEMP_CPO = string.Empty;
        public string sEMP_PROVINCIA = string.Empty;
        /// <summary>
        /// sEMP_PAIS is not read with the other company fields; it comes from the third SETUP
        /// query, along with nEMP_ID_PAIS and sDIR_FACTURAE.
        /// </summary>
        public string sEMP_PAIS = string.Empty;
        /// <summary>
        /// Fields from here through nREP_POR_INCRE, bALB_VALORADO and the ID_REC* identifiers are
        /// filled by the second SETUP query, which includes the TZ_* lot and traceability settings
        /// and the IND_SENSIBILIDAD1..5 values.
        /// </summary>
        public bool bCN_NECTOT_C = (bool)false;
        public bool bCN_NECTOT_F = (bool)false;
        public bool bCN_NECTOT_M = (bool)false;
        public bool bCN_NECTOT_E = (bool)false;
        public bool bHORAS_UNIDAD = (bool)false;
        public bool bCONTA_AUT_FACV = (bool)false;
        public SalDecimal nPL_PIEZA_C_VAL = default(SalDecimal);
        public SalDecimal nPL_PIEZA_F_VAL = default(SalDecimal);
        public SalDecimal nCOSTE_HORA_FEXT = default(SalDecimal);
        public bool bTZ_DEF_COMPRA = (bool)false;
        public bool bTZ_DEF_EXTERIOR = (bool)false;
        public bool bTZ_DEF_FABRICACION = (bool)false;
        public bool bTZ_DEF_MONTAJE = (bool)false;
        public SalDecimal nTZ_GEN_LOTE = default(SalDecimal);
        public SalDecimal nTZ_GEN_RECEPCION = default(SalDecimal);
        public bool bTZ_DAT_LARGO = (bool)false;
        public bool bTZ_DAT_ANCHO = (bool)false;
        public bool bTZ_DAT_ESPESOR = (bool)false;
        public bool bTZ_VER_MOV_ALMACEN = (bool)false;
        public bool bTZ_BR_DAT_LARGO = (bool)false;
        public bool bTZ_BR_DAT_ANCHO = (bool)false;
        public bool bTZ_BR_DAT_ESPESOR = (bool)false;
        public bool bTZ_OBSERVACIONES = (bool)false;
        public bool bTZ_SERIE_AUTO = (bool)false;
        public bool bTZ_CAMPO_AUX = (bool)false;
        public string sTZ_DESC_CAMPO_AUX = string.Empty;
        public bool bTZ_VER_CAMPO_AUX = (bool)false;
        public bool bQC_RECEPCION = (bool)false;
        public SalDecimal nGASTOS_VAR_VTA = default(SalDecimal);
        public SalDecimal nIND_SENSIBILIDAD1 = default(SalDecimal);
        public SalDecimal nIND_SENSIBILIDAD2 = default(SalDecimal);
        public SalDecimal nIND_SENSIBILIDAD3 = default(SalDecimal);
        public SalDecimal nIND_SENSIBILIDAD4 = default(SalDecimal);
        public SalDecimal nIND_SENSIBILIDAD5 = default(SalDecimal);
        public SalDecimal nID_TAR_VEN = default(SalDecimal);
        public SalDecimal nID_TAR_VEN_GFH = default(SalDecimal);
        public SalDecimal nID_TAR_VEN_MAQ = default(SalDecimal);
        public SalDecimal nREP_POR_INCRE = default(SalDecimal);
        public SalDecimal nDTO_VEN_UNIT = default(SalDecimal);
        public SalDecimal nDEC_UDS = default(SalDecimal);
        public SalDecimal nDEC_UDS_C = default(SalDecimal);
        /// <summary>
        /// The sCTA_* account strings, nID_TIPO_CAJA and nDIA_PAGO* differ here: only nDIA_PAGO1
        /// and nDIA_PAGO2 are fetched, by the second query, while the sCTA_* strings and
        /// nID_TIPO_CAJA are not assigned by Ini.
        /// </summary>
        public string sCTA_EFE = string.Empty;
        public string sCTA_EFEDES = string.Empty;
        public string sCTA_EFECOB = string.Empty;
        public string sCTA_EFEIMP = string.Empty;
        public string sCTA_IRPF = string.Empty;
        public string sCTA_EFE_F_ASEG = string.Empty;
        public SalDecimal nDIA_PAGO1 = default(SalDecimal);
        public SalDecimal nDIA_PAGO2 = default(SalDecimal);
        public SalDecimal nID_TIPO_CAJA = default(SalDecimal);
        public bool bPAG_FAC_CONTA = (bool)false;
        public bool bETIQ_RECEP = (bool)false;
        public bool bETIQ_RECEP_APL = (bool)false;
        public SalDecimal nETIQ_EXP_PIEZA = default(SalDecimal);
        public bool bCLI_FIRME_OFE = (bool)false;
        public bool bCLI_FIRME_PED = (bool)false;
        public bool bCLI_FIRME_OT = (bool)false;
        public SalDecimal nEST_NIVEL = default(SalDecimal);
        public SalDecimal nEST_ELEMENTOS = default(SalDecimal);
        public SalDecimal nEST_PREF_INFO = default(SalDecimal);
        public bool bEST_BMP_PADRE = (bool)false;
        public bool bPED_ACT_PRO_DEF = (bool)false;
        public bool bCONFIRMA_MARCA_OF = (bool)false;
        /// <summary>
        /// nID_CENTRO_TRA, nID_ALMACEN and their description strings are not in any of Ini's
        /// queries, so they keep their initial values after Ini.
        /// </summary>
        public SalDecimal nID_CENTRO_TRA = default(SalDecimal);
        public SalDecimal nID_ALMACEN = default(SalDecimal);
        public string sCENTRO_TRA_DES = string.Empty;
        public string sALMACEN_DES = string.Empty;
        public string sDIR_DOC_LOTES = string.Empty;
        public bool bGENPAG_AUTO = (bool)false;
        public SalDecimal nANUL_PTE_PEDCLI = default(SalDecimal);
        public bool bPED_COMERCIAL = (bool)false;
        public SalDecimal nFAC_TIPO_DEF = default(SalDecimal);
        public SalDecimal nFAC_AGR_CENTRO = default(SalDecimal);
        public string sFACEXP_LINALB = string.Empty;
        public string sFACEXP_CTOEFE = string.Empty;
        public bool bPED_MEDENV_REQ = (bool)false;
        public bool bALB_VALORADO = (bool)false;
        public SalDecimal nID_RECFAMILIA = default(SalDecimal);
        public SalDecimal nID_RECGRUPO = default(SalDecimal);
        public SalDecimal nID_RECSUBGRU = default(SalDecimal);
        /// <summary>
        /// Read by the third query and then forced to 3 when it comes back as 0, so code using it
        /// always sees a non-zero value after Ini.
        /// </summary>
        public SalDecimal nDEC_PMP = default(SalDecimal);
        public bool bFAC_CLI_BLQ = (bool)false;
        public bool bFAC_COM_BLQ = (bool)false;
        public SalDecimal nAUTOFAC_ID_CLIENTE = default(SalDecimal);
        public SalDecimal nAUTOFAC_ID_SERIE = default(SalDecimal);
        public SalDecimal nAUTOFAC_IMP_AUTO = default(SalDecimal);
        public SalDecimal nMARCA_MAQ_PRO_MO = default(SalDecimal);
        public SalDecimal nMARCA_MAQ_REQ_UD = default(SalDecimal);
        public SalDecimal nMARCA_MAQ_AREQ_UD = default(SalDecimal);
        public bool bAVISO_PMP_TAR = (bool)false;
        public SalDecimal nFAC_ORDEN_GEN = default(SalDecimal);
        public bool bPED_MSG_ENCURSO = (bool)false;
        public SalDecimal nPERFIL_CLI = default(SalDecimal);
        public SalDecimal nHORAS_LIMITE_OPE = default(SalDecimal);
        public SalDecimal nPRES_DIAS_REVIS = default(SalDecimal);
        public SalDecimal nPRES_HORAS_MAX = default(SalDecimal);
        public SalDecimal nID_HORA_FEST_DEF = default(SalDecimal);
        public bool bPRES_NO_ABRIR = (bool)false;
        public bool bMARCA_MO_CIERRE = (bool)false;
        public bool bPED_NODUPLIC_REF = (bool)false;
        public bool bEST_AVISO_REP_C = (bool)false;
        public bool bEST_AVISO_REP_E = (bool)false;
        public bool bEST_AVISO_REP_F = (bool)false;
        public bool bPEDPRO_AP_DES_FR = (bool)false;
        public string sDIR_ARCHIVO_ASOC = string.Empty;
        public bool bALM_INI_LISTA_ERP = (bool)false;
        public bool bALM_INI_LISTA_REP = (bool)false;
        public bool bFAC_C_DEVOBS_NOTAS = (bool)false;
        public bool bFAC_V_DEVOBS_NOTAS = (bool)false;
        public SalDecimal nTZ_IMP_LOTE_DIR = default(SalDecimal);
        public bool bPRES_MON_TACT_CB = (bool)false;
        public SalDecimal nDIAS_PAGO_LIMITE = default(SalDecimal);
        public SalDecimal nCENTROS_SIGLAS = default(SalDecimal);
        /// <summary>
        /// sSIGLAS is not fetched by Ini, unlike nCENTROS_SIGLAS, which the third query loads.
        /// </summary>
        public string sSIGLAS = string.Empty;
        public bool bPRY_BLOQ_X_TIPO = (bool)false;
        public bool bFAC_HITO_V_REQAPR = (bool)false;
        public bool bPRY_BLOQ_DEF = (bool)false;
        public bool bFAC_HITO_V_RESP = (bool)false;
        public bool bPRY_SEG_JORNADA = (bool)false;
        /// <summary>
        /// Not assigned by Ini; the accounting link Ini checks uses sCONTA_EMPRESA and sEMP_CIF,
        /// not this field.
        /// </summary>
        public SalDecimal nID_CA_CONTA = default(SalDecimal);
        public bool bFAC_CLI_IMP_DIV = (bool)false;
        public SalDecimal nVAL_TRANS = default(SalDecimal);
        public SalDecimal nPRY_PREV_MANUAL = default(SalDecimal);
        public SalDecimal nPRY_PREV_AUTOMAT = default(SalDecimal);
        public SalDecimal nEMP_ID_PAIS = default(SalDecimal);
        public string sDIR_FACTURAE = string.Empty;
        public string sEMP_RAZON_SOC = string.Empty;
        public string sEMP_TELEFONO = string.Empty;
        public string sEMP_FAX = string.Empty;
        public string sEMP_WEB = string.Empty;
        public string sEMP_EMAIL = string.Empty;
        /// <summary>
        /// The six REG_MERC_* values come from the REG_MERCANTIL table, not from SETUP, in their
        /// own query after the SETUP_1 read.
        /// </summary>
        public SalDecimal nREG_MERC_LIBRO = default(SalDecimal);
        public string sREG_MERC_CIA_LOC = string.Empty;
        public SalDecimal nREG_MERC_HOJA = default(SalDecimal);
        public SalDecimal nREG_MERC_FOLIO = default(SalDecimal);
        public SalDecimal nREG_MERC_SECCION = default(SalDecimal);
        public SalDecimal nREG_MERC_VOL = default(SalDecimal);
        public bool bABRIR_MARC_MOVIL = (bool)false;
        /// <summary>
        /// nPOR_PREV_IMPDIR and nLIM_LANZAR_CN appear in no query here and stay at their initial
        /// value after Ini.
        /// </summary>
        public SalDecimal nPOR_PREV_IMPDIR = default(SalDecimal);
        public SalDecimal nLIM_LANZAR_CN = default(SalDecimal);
        
        /// <summary>
        /// Cost and loss percentages come from table SETUP_1, not SETUP. nPOR_PERDIDA_MAT is filled
        /// from column POR_MERMAS_MAT, so the column and field names differ for that one value.
        /// </summary>
        public SalDecimal nPOR_COSTES_APROV = default(SalDecimal);
        public SalDecimal nPOR_COSTES_TRANS = default(SalDecimal);
        public SalDecimal nPOR_COSTES_SEGUR = default(SalDecimal);
        public SalDecimal nPOR_COSTES_OTROS = default(SalDecimal);
        public SalDecimal nPOR_PERDIDA_MO = default(SalDecimal);
        public SalDecimal nPOR_PERDIDA_MAT = default(SalDecimal);
        public SalDecimal nPOR_COSTES_FAB = default(SalDecimal);
        public SalDecimal nTIPO_COSTE = default(SalDecimal);

        /// <summary>
        /// Not loaded by Ini.
        /// </summary>
        public bool bModuloRepExcAlm = (bool)false;

        /// <summary>
        /// Not loaded by Ini.
        /// </summary>
        public SalDecimal nFEC_FAC_COM_CONT = default(SalDecimal);

        /// <summary>
        /// These three MARCA_* values, together with nMARCA_FIRMA_SI below, are fetched in the same
        /// SETUP_1 query as the cost percentages.
        /// </summary>
        public SalDecimal nMARCA_MO_PRORRAT = default(SalDecimal);
        public SalDecimal nMARCA_AGR_AJUS = default(SalDecimal);

        public SalDecimal nMARCA_FIRMA_SI = default(SalDecimal);
        #endregion
        #region Construction
        /// <summary>
        /// Makes this instance its own root in ge.
        /// </summary>
        public cSETUP_ERP():base()
        {
            // Local objects
            ge = this;
        }
        /// <summary>
        /// Stores the given object in ge in place of this instance.
        /// </summary>
        public cSETUP_ERP(IcSETUP_ERP alternateRoot):base()
        {
            // Local objects
            ge = alternateRoot;
        }

        #endregion

        #region Fachada de Rutas
        #region _00000_Public
        /// <summary>
        /// Static, so one value is shared by every instance of the class; Ini neither reads nor
        /// writes it.
        /// </summary>
        public static SalDecimal nNumCentros = default(SalDecimal);
        /// <summary>
        /// Runs six single-row queries in a fixed order on App.hSql: three on SETUP, one on
        /// SETUP_1, one on REG_MERCANTIL and one for the language columns. Each query is prepared,
        /// executed and fetched before the next prepare reuses the handle. Ini never assigns the
        /// value it returns, so it returns default(SalDecimal), and callers learn the result from
        /// App's details and cancellation flag.
        /// </summary>
        public virtual SalDecimal Ini(ref cBaseApiWS App)
        {
            // The locals context is built with this object as its lookup parent. During fetches,
            // INTO names declared in IniLocals (the sIDIOMA values) land in the locals and the
            // rest land in this class's fields.
            IniLocals locals = new IniLocals( this );
            SalDecimal Ini = default(SalDecimal);

            // Ini works on locals.App so the SQL calls can reach it through the context; the ref
            // parameter is written back from it before returning.
            locals.App = App;
            // Starting each language at empty means a slot stays blank, and is then skipped when
            // packing, unless the fetch assigns it.
            locals.sIDIOMA1 = string.Empty;
            locals.sIDIOMA2 = string.Empty;
            locals.sIDIOMA3 = string.Empty;
            locals.sIDIOMA4 = string.Empty;
            locals.sIDIOMA5 = string.Empty;
            locals.sIDIOMA6 = string.Empty;
            locals.sIDIOMA7 = string.Empty;
            locals.sIDIOMA8 = string.Empty;
            locals.sIDIOMA9 = string.Empty;
            locals.sIDIOMA10 = string.Empty;
            // Next free index in asIDIOMAS while packing languages.
            locals.nInd = default(SalDecimal);
            locals.sEMPRUTA_SII = string.Empty;

            // Marks the start of loading in the web-service log before any query runs.
            b.ccLogger.SaveToLogWS("# cSetup 0 ");

            // -----

            locals.App.DSSqlPrepare( locals.App.hSql, "SELECT MOSTRAR_REPETIDOS, CODIGO_PIEZA_LEN, CODIGO_PIEZA_MASK, PLANO_LEN, PLANO_MASK,\n" +
                     "NORMA_PL_ANT_LEN, NORMA_PL_ANT_MASK, VAL_EXI, VAL_ENT, VAL_SAL, VAL_TRANS,\n" +
                     "CORR_ENT, CORR_SAL, POR_CORR_COMP, POR_CORR_FABR, POR_CORR_MONT,\n" +
                     "DIAS_ALMACEN, DIAS_CALIDAD,\n" +
                     "VAL_PROVEE_PRECIO, VAL_PROVEE_DIAS, VAL_PROVEE_CALIDAD, ID_DIVISA_LOCAL,\n" +
                     "ID_DIVISA_COMUNI, PRECIO_PROVEE, TIEMPO_OPTIMO, CODIGO_PIEZA_AUTO,\n" +
                     "DIAS_AGR_COMPRA, DIAS_AGR_FABMON, ENTRADA_AUT, IMPRIME_VALES, PORTES_INC_COSTE, PORTES_PRORRATEO,\n" +
                     "LAN_EDITAR_PEDIDO, COND_COMPRA, VAL_IMP, AJUSTE_UDS_ALM, ID_UDSMEDIDA, GARANTIA, CERTIFICADOS,\n" +
                     "AGRUPAR_LM_ORDFAB, MIN_MINIMO_PRES, ABRIR_MARCAJE, ABRIR_MARC_MOVIL, CALEN_TURNO,  CONTA_EMPRESA, CONTA_EJERCICIO,\n" +
                     "ACT_PRECIO_PEDM, ACT_PRECIO_PEDL, ACT_PRECIO_REC, ACT_FECHA_PEDM, ACT_FECHA_PEDL, ACT_FECHA_REC,\n" +
                     "ID_GFH, MOV_UDS_COMPRA, RECEP_UDS_COMPRA,\n" +
                     "CN_PREV_CARGA, ANULA_NEC_RECEP, ANULA_NEC_DEVOL, ID_SERIE_DEF, FRA_PIEZA_ACTSTOCK, PEDCLI_RESERVA,\n" +
                     "OFE_ACT_TARIFA, OFE_ACT_FECHA, VER_DEST_IMPUTA, EMP_NOMBRE, EMP_CIF, EMP_DOMICILIO, EMP_LOCALIDAD, EMP_CPO, EMP_PROVINCIA,\n" +
                     "EMP_RAZON_SOC, EMP_TELEFONO, EMP_FAX, EMP_WEB, EMP_EMAIL\n" +
                     "FROM SETUP INTO\n" +
                     ":bMOSTRAR_REPETIDOS, :nCODIGO_PIEZA_LEN, :sCODIGO_PIEZA_MASK, :nPLANO_LEN, :sPLANO_MASK,\n" +
                     ":nNORMA_PL_ANT_LEN, :sNORMA_PL_ANT_MASK, :nVAL_EXI, :nVAL_ENT, :nVAL_SAL, :nVAL_TRANS,\n" +
                     ":nCORR_ENT, :nCORR_SAL, :nPOR_CORR_COMP, :nPOR_CORR_FABR, :nPOR_CORR_MONT,\n" +
                     ":nDIAS_ALMACEN, :nDIAS_CALIDAD,\n" +
                     ":nVAL_PROVEE_PRECIO, :nVAL_PROVEE_DIAS, :nVAL_PROVEE_CALIDAD, :nID_DIVISA_LOCAL,\n" +
                     ":nID_DIVISA_COMUNI, :nPRECIO_PROVEE, :nTIEMPO_OPTIMO, :bCODIGO_PIEZA_AUTO,\n" +
                     ":nDIAS_AGR_COMPRA, :nDIAS_AGR_FABMON, :bENTRADA_AUT, :bIMPRIME_VALES, :bPORTES_INC_COSTE, :nPORTES_PRORRATEO,\n" +
                     ":bLAN_EDITAR_PEDIDO, :sCOND_COMPRA, :nVAL_IMP, :nAJUSTE_UDS_ALM, :nID_UDSMEDIDA, :sGARANTIA, :sCERTIFICADOS,\n" +
                     ":bAGRUPAR_LM_ORDFAB, :nMIN_MINIMO_PRES, :bABRIR_MARCAJE, :bABRIR_MARC_MOVIL, :nCALEN_TURNO, :sCONTA_EMPRESA, :sCONTA_EJERCICIO,\n" +
                     ":bACT_PRECIO_PEDM, :bACT_PRECIO_PEDL, :bACT_PRECIO_REC, :bACT_FECHA_PEDM, :bACT_FECHA_PEDL, :bACT_FECHA_REC,\n" +
                     ":nID_GFH, :bMOV_UDS_COMPRA, :bRECEP_UDS_COMPRA,\n" +
                     ":bCN_PREV_CARGA, :bANULA_NEC_RECEP, :bANULA_NEC_DEVOL, :nID_SERIE_DEF, :bFRA_PIEZA_ACTSTOCK, :bPEDCLI_RESERVA,\n" +
                     ":bOFE_ACT_TARIFA, :bOFE_ACT_FECHA, :bVER_DEST_IMPUTA, :sEMP_NOMBRE, :sEMP_CIF, :sEMP_DOMICILIO, :sEMP_LOCALIDAD, :sEMP_CPO, :sEMP_PROVINCIA,\n" +
                     ":sEMP_RAZON_SOC, :sEMP_TELEFONO, :sEMP_FAX, :sEMP_WEB, :sEMP_EMAIL");

            // Runs the first SETUP query prepared just above.
            locals.App.DSSqlExecute( locals.App.hSql );
            // Reads only the first row. The fetch indicator goes into App.nTmp, which every later
            // fetch in Ini overwrites.
            Sql.FetchNext( locals.App.hSql, ref locals.App.nTmp, new SalContext(locals) );

            // Logs the part-code mask right after the first fetch, which shows whether that query
            // filled the fields.
            b.ccLogger.SaveToLogWS("# cSetup 1 " + this.sCODIGO_PIEZA_MASK);
            // -----
            locals.App.DSSqlPrepare( locals.App.hSql, "SELECT CN_NECTOT_C, CN_NECTOT_F, CN_NECTOT_M, CN_NECTOT_E, CONTA_AUT_FACV, HORAS_UNIDAD,\n" +
                         "PL_PIEZA_C_VAL, PL_PIEZA_F_VAL, COSTE_HORA_FEXT,\n" +
                         "TZ_DEF_COMPRA, TZ_DEF_EXTERIOR, TZ_DEF_FABRICACION, TZ_DEF_MONTAJE,\n" +
                         "TZ_GEN_LOTE, TZ_GEN_RECEPCION, TZ_DAT_LARGO, TZ_DAT_ANCHO, TZ_DAT_ESPESOR,\n" +
                         "TZ_VER_MOV_ALMACEN, QC_RECEPCION, TZ_BR_DAT_LARGO, TZ_BR_DAT_ANCHO, TZ_BR_DAT_ESPESOR, TZ_CAMPO_AUX, TZ_DESC_CAMPO_AUX, TZ_VER_CAMPO_AUX,\n" +
                         "TZ_OBSERVACIONES, TZ_IMP_LOTE_DIR, GASTOS_VAR_VTA, DTO_VEN_UNIT,\n" +
                         " IND_SENSIBILIDAD1, IND_SENSIBILIDAD2, IND_SENSIBILIDAD3, IND_SENSIBILIDAD4, IND_SENSIBILIDAD5,\n" +
                         "ID_TAR_VEN, ID_TAR_VEN_GFH, ID_TAR_VEN_MAQ, DEC_UDS, DEC_UDS_C, DIA_PAGO1, DIA_PAGO2, PAG_FAC_CONTA,\n" +
                         "ETIQ_RECEP, ETIQ_RECEP_APL, CLI_FIRME_OFE, CLI_FIRME_PED, CLI_FIRME_OT, EST_NIVEL, EST_ELEMENTOS, EST_PREF_INFO,\n" +
                         "PED_ACT_PRO_DEF,  CONFIRMA_MARCA_OF, DIR_DOC_LOTES,  EST_BMP_PADRE,\n" +
                         "ANUL_PTE_PEDCLI, GENPAG_AUTO, PED_COMERCIAL, FAC_TIPO_DEF, FAC_AGR_CENTRO, FACEXP_LINALB, FACEXP_CTOEFE, PED_MEDENV_REQ,\n" +
                         "ALB_VALORADO, ID_RECFAMILIA, ID_RECGRUPO, ID_RECSUBGRU, REP_POR_INCRE\n\n" +
                         "FROM SETUP INTO\n\n" +
                         ":bCN_NECTOT_C, :bCN_NECTOT_F, :bCN_NECTOT_M, :bCN_NECTOT_E, :bCONTA_AUT_FACV, :bHORAS_UNIDAD,\n" +
                         ":nPL_PIEZA_C_VAL, :nPL_PIEZA_F_VAL, :nCOSTE_HORA_FEXT,\n" +
                         ":bTZ_DEF_COMPRA, :bTZ_DEF_EXTERIOR, :bTZ_DEF_FABRICACION, :bTZ_DEF_MONTAJE,\n" +
                         ":nTZ_GEN_LOTE, :nTZ_GEN_RECEPCION, :bTZ_DAT_LARGO, :bTZ_DAT_ANCHO, :bTZ_DAT_ESPESOR,\n" +
                         ":bTZ_VER_MOV_ALMACEN, :bQC_RECEPCION, :bTZ_BR_DAT_LARGO, :bTZ_BR_DAT_ANCHO, :bTZ_BR_DAT_ESPESOR, :bTZ_CAMPO_AUX, :sTZ_DESC_CAMPO_AUX,:bTZ_VER_CAMPO_AUX,\n" +
                         ":bTZ_OBSERVACIONES, :nTZ_IMP_LOTE_DIR, :nGASTOS_VAR_VTA, :nDTO_VEN_UNIT,\n" +
                         ":nIND_SENSIBILIDAD1, :nIND_SENSIBILIDAD2, :nIND_SENSIBILIDAD3, :nIND_SENSIBILIDAD4, :nIND_SENSIBILIDAD5,\n" +
                         ":nID_TAR_VEN, :nID_TAR_VEN_GFH, :nID_TAR_VEN_MAQ, :nDEC_UDS, :nDEC_UDS_C, :nDIA_PAGO1, :nDIA_PAGO2, :bPAG_FAC_CONTA,\n" +
                         ":bETIQ_RECEP, :bETIQ_RECEP_APL, :bCLI_FIRME_OFE, :bCLI_FIRME_PED, :bCLI_FIRME_OT, :nEST_NIVEL, :nEST_ELEMENTOS, :nEST_PREF_INFO,\n" +
                         ":bPED_ACT_PRO_DEF,  :bCONFIRMA_MARCA_OF, :sDIR_DOC_LOTES,  :bEST_BMP_PADRE,\n" +
                         ":nANUL_PTE_PEDCLI, :bGENPAG_AUTO, :bPED_COMERCIAL, :nFAC_TIPO_DEF, :nFAC_AGR_CENTRO, :sFACEXP_LINALB, :sFACEXP_CTOEFE, :bPED_MEDENV_REQ,\n" +
                         ":bALB_VALORADO, :nID_RECFAMILIA, :nID_RECGRUPO, :nID_RECSUBGRU, :nREP_POR_INCRE  ");

            // Executes the second SETUP query, which replaced the first statement on the same
            // handle.
            locals.App.DSSqlExecute( locals.App.hSql );
            // Single fetch of the first row into the second group of fields.
            Sql.FetchNext( locals.App.hSql, ref locals.App.nTmp, new SalContext(locals) );

            // -----

            locals.App.DSSqlPrepare( locals.App.hSql, "SELECT DEC_PMP, FAC_CLI_BLQ, FAC_COM_BLQ, AUTOFAC_ID_CLIENTE, AUTOFAC_ID_SERIE, AUTOFAC_IMP_AUTO,\n" +
                         "MARCA_MAQ_PRO_MO, MARCA_MAQ_REQ_UD,\n" +
                         "MARCA_MAQ_AREQ_UD,  AVISO_PMP_TAR, FAC_ORDEN_GEN, PED_MSG_ENCURSO, PERFIL_CLI,\n" +
                         "HORAS_LIMITE_OPE, PED_NODUPLIC_REF, PRES_DIAS_REVIS, PRES_HORAS_MAX, ID_HORA_FEST_DEF,\n" +
                         "PRES_NO_ABRIR, MARCA_MO_CIERRE, EST_AVISO_REP_C, EST_AVISO_REP_E, EST_AVISO_REP_F ,\n" +
                         "OFE_C_PRECIO_EMI, PEDCLI_PROP_OT, PEDPRO_AP_DES_FR, ETIQ_EXP_PIEZA,\n" +
                         "DIR_ARCHIVO_ASOC, ALM_INI_LISTA_REP, ALM_INI_LISTA_ERP, FAC_C_DEVOBS_NOTAS, FAC_V_DEVOBS_NOTAS,\n" +
                         "PRES_MON_TACT_CB, DIAS_PAGO_LIMITE, CENTROS_SIGLAS,  TZ_SERIE_AUTO, PRY_BLOQ_X_TIPO, FAC_HITO_V_REQAPR, PRY_BLOQ_DEF , FAC_HITO_V_RESP,\n" +
                         "PRY_SEG_JORNADA, EMP_PAIS, FAC_CLI_IMP_DIV, PRY_PREV_AUTOMAT, PRY_PREV_MANUAL, EMP_ID_PAIS, DIR_FACTURAE\n" +
                         "FROM SETUP INTO\n" +
                         ":nDEC_PMP, :bFAC_CLI_BLQ, :bFAC_COM_BLQ, :nAUTOFAC_ID_CLIENTE, :nAUTOFAC_ID_SERIE, :nAUTOFAC_IMP_AUTO,\n" +
                         ":nMARCA_MAQ_PRO_MO, :nMARCA_MAQ_REQ_UD,\n" +
                         ":nMARCA_MAQ_AREQ_UD, :bAVISO_PMP_TAR, :nFAC_ORDEN_GEN, :bPED_MSG_ENCURSO, :nPERFIL_CLI,\n" +
                         ":nHORAS_LIMITE_OPE, :bPED_NODUPLIC_REF, :nPRES_DIAS_REVIS, :nPRES_HORAS_MAX, :nID_HORA_FEST_DEF,\n" +
                         ":bPRES_NO_ABRIR, :bMARCA_MO_CIERRE, :bEST_AVISO_REP_C, :bEST_AVISO_REP_E, :bEST_AVISO_REP_F,\n" +
                         ":bOFE_C_PRECIO_EMI, :bPEDCLI_PROP_OT, :bPEDPRO_AP_DES_FR, :nETIQ_EXP_PIEZA,\n" +
                         ":sDIR_ARCHIVO_ASOC, :bALM_INI_LISTA_REP, :bALM_INI_LISTA_ERP, :bFAC_C_DEVOBS_NOTAS, :bFAC_V_DEVOBS_NOTAS,\n" +
                         ":bPRES_MON_TACT_CB, :nDIAS_PAGO_LIMITE, :nCENTROS_SIGLAS, :bTZ_SERIE_AUTO, :bPRY_BLOQ_X_TIPO, :bFAC_HITO_V_REQAPR, :bPRY_BLOQ_DEF, :bFAC_HITO_V_RESP,\n" +
                         ":bPRY_SEG_JORNADA, :sEMP_PAIS, :bFAC_CLI_IMP_DIV, :nPRY_PREV_AUTOMAT, :nPRY_PREV_MANUAL, :nEMP_ID_PAIS, :sDIR_FACTURAE\n " );
            // Executes the third SETUP query.
            locals.App.DSSqlExecute( locals.App.hSql );
            // Fills nDEC_PMP among others; the zero check below must come after this fetch.
            Sql.FetchNext( locals.App.hSql, ref locals.App.nTmp, new SalContext(locals) );

            // -----
            locals.App.DSSqlPrepare( locals.App.hSql, "SELECT POR_COSTES_APROV,POR_COSTES_TRANS, POR_COSTES_SEGUR, POR_COSTES_OTROS,\n" +
                     "POR_PERDIDA_MO, POR_MERMAS_MAT, POR_COSTES_FAB, TIPO_COSTE, MARCA_MO_PRORRAT, MARCA_AGR_AJUS, MARCA_FIRMA_SI\n" +
                     " FROM SETUP_1 INTO\n" +
                     ":nPOR_COSTES_APROV, :nPOR_COSTES_TRANS, :nPOR_COSTES_SEGUR, :nPOR_COSTES_OTROS,\n" +
                     ":nPOR_PERDIDA_MO, :nPOR_PERDIDA_MAT, :nPOR_COSTES_FAB, :nTIPO_COSTE, :nMARCA_MO_PRORRAT, :nMARCA_AGR_AJUS, :nMARCA_FIRMA_SI");
            // Executes the SETUP_1 query for cost percentages and MARCA_* values.
            locals.App.DSSqlExecute( locals.App.hSql );
            // First row of SETUP_1 only.
            Sql.FetchNext( locals.App.hSql, ref locals.App.nTmp, new SalContext(locals) );

            // Company registry data from REG_MERCANTIL, with one row read like the SETUP tables.
            locals.App.DSSqlPrepare( locals.App.hSql, "SELECT REG_MERC_LIBRO, REG_MERC_CIA_LOC, REG_MERC_HOJA, REG_MERC_FOLIO, REG_MERC_SECCION, REG_MERC_VOL FROM REG_MERCANTIL\n" +
                        "\tINTO :nREG_MERC_LIBRO, :sREG_MERC_CIA_LOC, :nREG_MERC_HOJA, :nREG_MERC_FOLIO, :nREG_MERC_SECCION, :nREG_MERC_VOL");
            // Executes the registry query on the shared handle.
            locals.App.DSSqlExecute( locals.App.hSql );
            // After this, App.nTmp holds the indicator of this fetch, which is what the next two
            // log lines print.
            Sql.FetchNext( locals.App.hSql, ref locals.App.nTmp, new SalContext(locals) );

            // Applies the fallback only to an exact zero. For example, a stored 0 becomes 3 and a
            // stored 2 stays 2.
            if (nDEC_PMP == 0)
            {
                nDEC_PMP = (SalDecimal)3L;
            }

            // Both log lines print the same nTmp, the indicator left by the REG_MERCANTIL fetch.
            b.ccLogger.SaveToLogWS("# cSetup 5 ,  nTmp:" + SalNumber.ToStrX(locals.App.nTmp, 0));
            b.ccLogger.SaveToLogWS("# cSetup 6 ,  nTmp:" + SalNumber.ToStrX(locals.App.nTmp, 0));
            // -----
            locals.App.DSSqlPrepare( locals.App.hSql, "SELECT\n" +
                     "IDIOMA1, IDIOMA2, IDIOMA3, IDIOMA4, IDIOMA5, IDIOMA6, IDIOMA7, IDIOMA8, IDIOMA9\n" +
                     " FROM SETUP\n" +
                     "INTO\n" +
                     ":sIDIOMA1, :sIDIOMA2, :sIDIOMA3, :sIDIOMA4, :sIDIOMA5, :sIDIOMA6, :sIDIOMA7, :sIDIOMA8, :sIDIOMA9" );
            // Executes the language query, whose INTO targets are IniLocals members rather than
            // fields.
            locals.App.DSSqlExecute( locals.App.hSql );
            // Only IDIOMA1 to IDIOMA9 are fetched; sIDIOMA10 keeps its empty start value.
            Sql.FetchNext( locals.App.hSql, ref locals.App.nTmp, new SalContext(locals) );

            // Packing step: each non-blank language is written at nInd and nInd advances. For
            // example, with IDIOMA1 "A", IDIOMA2 blank and IDIOMA3 "C", asIDIOMAS[0] is "A",
            // asIDIOMAS[1] is "C", and nInd ends at 2.
            locals.nInd = 0;
            // A blank value is skipped without advancing nInd, so later languages move down to
            // fill the gap.
            if (locals.sIDIOMA1 != "")
            {
                asIDIOMAS[(int)locals.nInd] = locals.sIDIOMA1;
                locals.nInd += 1;
            }
            if (locals.sIDIOMA2 != "")
            {
                asIDIOMAS[(int)locals.nInd] = locals.sIDIOMA2;
                locals.nInd += 1;
            }
            if (locals.sIDIOMA3 != "")
            {
                asIDIOMAS[(int)locals.nInd] = locals.sIDIOMA3;
                locals.nInd += 1;
            }
            if (locals.sIDIOMA4 != "")
            {
                asIDIOMAS[(int)locals.nInd] = locals.sIDIOMA4;
                locals.nInd += 1;
            }
            if (locals.sIDIOMA5 != "")
            {
                asIDIOMAS[(int)locals.nInd] = locals.sIDIOMA5;
                locals.nInd += 1;
            }
            if (locals.sIDIOMA6 != "")
            {
                asIDIOMAS[(int)locals.nInd] = locals.sIDIOMA6;
                locals.nInd += 1;
            }
            if (locals.sIDIOMA7 != "")
            {
                asIDIOMAS[(int)locals.nInd] = locals.sIDIOMA7;
                locals.nInd += 1;
            }
            if (locals.sIDIOMA8 != "")
            {
                asIDIOMAS[(int)locals.nInd] = locals.sIDIOMA8;
                locals.nInd += 1;
            }
            // The last slot checked. At most nine entries are written, at indexes 0 to 8.
            if (locals.sIDIOMA9 != "")
            {
                asIDIOMAS[(int)locals.nInd] = locals.sIDIOMA9;
                locals.nInd += 1;
            }

            // The accounting check runs only when App has an accounting database user and requires
            // the accounting connection; otherwise nothing is checked and no detail is added.
            if (locals.App.sConta_UsuarioBBDD != "" && locals.App.bRequiereConexConta)
            {
                // Validar empresa contable
                if (sCONTA_EMPRESA != "")
                {
                    // Uses bTransaccionConta to decide whether the accounting database can be
                    // queried. When it is false, the B02001 detail is added instead, without
                    // cancelling.
                    if (locals.App.bTransaccionConta)
                    {
                        // Looks for an EMPRESAS row whose code and tax id both match the values
                        // loaded from SETUP, on the separate accounting handle hSqlConta, so
                        // App.hSql is not disturbed.
                        locals.App.DSSqlPrepare( locals.App.hSqlConta, "SELECT 1\n" +
                                         "FROM EMPRESAS WHERE EMPCOD = :sCONTA_EMPRESA  AND EMPCIF = :sEMP_CIF");
                        // Binds sCONTA_EMPRESA and sEMP_CIF from the context, which here resolve
                        // to this object's fields filled by the first query.
                        Sql.VarSetup(locals.App.hSqlConta, new SalContext(locals));
                        locals.App.DSSqlExecute( locals.App.hSqlConta );
                        Sql.FetchNext( locals.App.hSqlConta, ref locals.App.nTmp, new SalContext(locals) );
                        // In the SAL fetch constants 1 is FETCH_EOF, so this branch runs when no
                        // EMPRESAS row matched both code and tax id. It records B02003 and cancels
                        // the transaction.
                        if (locals.App.nTmp == 1)
                        {
                            locals.App.ccWSI__Meta.AddDetails("B02003", "Empresa contable sin vincular", 2L);
                            b.ccLogger.SaveToLogWS("B02003  Empresa contable sin vincular  " + sCONTA_EMPRESA + "-" + sEMP_CIF);
                            locals.App.bTransaccionCancelada = (bool)true;
                        }
                        else if (locals.App.nPLA_LROE > 1 && locals.App.sCERTIFICA_PATH == "")
                        {
                            // Reached when a matching company exists but App.nPLA_LROE is above 1
                            // and no certificate path is set. This records B02004 and cancels,
                            // like the unlinked-company case.
                            locals.App.ccWSI__Meta.AddDetails("B02004", "Empresa contable sin asignar certificado", 2L);
                            b.ccLogger.SaveToLogWS("B02004  Empresa contable sin asignar certificado" + sCONTA_EMPRESA + "-" + sEMP_CIF);
                            locals.App.bTransaccionCancelada = (bool)true;
                        }
                    }
                    else
                    {
                        // Adds the detail but leaves bTransaccionCancelada unchanged, unlike the
                        // B02003 and B02004 cases.
                        locals.App.ccWSI__Meta.AddDetails("B02001", "No se puede acceder a la BBDD de contabilidad", 2L);
                    }
                }
                else if (locals.App.sConta_UsuarioBBDD != "")
                {
                    // Inside the outer block the accounting user is already non-empty, so an empty
                    // accounting company code always reaches this branch. It adds B02002 without
                    // cancelling.
                    locals.App.ccWSI__Meta.AddDetails("B02002", "No se ha definido empresa contable", 2L);
                }
            }

            // -----

            App = locals.App;
            // Returns the untouched default; the outcome is carried by App's details and
            // cancellation flag.
            return Ini;
        }
        /// <summary>
        /// Per-call variable context for Ini. It is passed to each fetch and to Sql.VarSetup, so
        /// the SQL bind names can be resolved against its members first and then against its
        /// parent.
        /// </summary>
        private class IniLocals : SalFunctionContext
        {
            /// <summary>
            /// Passes the parent lookup to the base context; Ini passes this object, which is how
            /// field names outside IniLocals are reached.
            /// </summary>
            public IniLocals(IVariableLookup pCtx):base(pCtx) { }
            #region Local Variables
            public cBaseApiWS App;
            /// <summary>
            /// Receive IDIOMA1..IDIOMA9 from the language query before they are packed into
            /// asIDIOMAS.
            /// </summary>
            public string sIDIOMA1;
            public string sIDIOMA2;
            public string sIDIOMA3;
            public string sIDIOMA4;
            public string sIDIOMA5;
            public string sIDIOMA6;
            public string sIDIOMA7;
            public string sIDIOMA8;
            public string sIDIOMA9;
            public string sIDIOMA10;
            /// <summary>
            /// Ends at the count of languages packed; it is local, so the count is not kept after
            /// Ini returns.
            /// </summary>
            public SalDecimal nInd;
            public string sEMPRUTA_SII;

            #endregion

        }
        #endregion
        #region _00001_Protected
        #endregion
        #region _00002_Private
        #endregion
        #endregion

    }

    #endregion
}
