/*
 * Maps one row of the POL_PRESUP_GAR table onto public fields and supplies the column list,
 * bind-variable list and table name used by the c_SqlTablas base. Ini fills those three strings
 * once. The fields hold the values the bind variables are named after. p_SqlVarSetup hands a
 * statement handle to the runtime's variable setup, using a context built over this instance. Leer
 * reads nothing here and reports false.
 */
namespace obvevio
{
   using System.Windows.Forms;
   using Gupta.TD.Runtime;
   using Gupta.TD.Runtime.Database;
   using Gupta.TD.Runtime.Flat;
   using Gupta.TD.Runtime.SalSystem;


   /// <summary>SqlTable Logic for SQL_POL_PRESUP_GAR.</summary>
   public class cSQL_POL_PRESUP_GAR : c_SqlTablas, IcSQL_POL_PRESUP_GAR
   {
      #region Instance Variables
      /// <summary>
      /// Root object for calls routed through the interface: this instance by default, or the
      /// alternate root given to the second constructor.
      /// </summary>
      private IcSQL_POL_PRESUP_GAR ep;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID_POLIZA = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID_ASEG = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID_PAT = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID_AUTO = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID_GRUPO_ASEG = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID_NT = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nGARANT_GENERAL = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID_GARANTIA = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID_ORDEN = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nID_GARANTIA_RAMO = 0;
      /// <summary>Instance Variable.</summary>
      public string sPATH = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nNIVEL = 0;
      /// <summary>Instance Variable.</summary>
      public string sGRUPO = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nINCLUIDA = 0;
      /// <summary>Instance Variable.</summary>
      public string sOBLIGATORIA_F = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nSUMA_ASEGURADA = 0;
      /// <summary>Instance Variable.</summary>
      public string sSUMA_ASEGURADA_F = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nCOBERTURA = 0;
      /// <summary>Instance Variable.</summary>
      public string sCOBERTURA_F = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nCOBERTURA_ANUAL = 0;
      /// <summary>Instance Variable.</summary>
      public string sCOBERTURA_ANUAL_F = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nCOB_POR_DIA_BAJA = 0;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nCOBERTURA_D_BAJA = 0;
      /// <summary>Instance Variable.</summary>
      public string sCOB_POR_DIA_BAJA_F = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string sCOBERTURA_D_BAJA_F = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nFRANQUICIA = 0;
      /// <summary>Instance Variable.</summary>
      public string sFRANQUICIA_F = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDecimal nCARENCIA = 0;
      /// <summary>Instance Variable.</summary>
      public string sCARENCIA_UDS = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string lsOBSERVACIONES = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDate dtFECHA_ULT_MOD = default(SalDate);
      /// <summary>Instance Variable.</summary>
      public string sOPERACION = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string sUSUARIO = string.Empty;
      /// <summary>Instance Variable.</summary>
      public SalDate dtFECHA_MOD = default(SalDate);
      #endregion

      public cSQL_POL_PRESUP_GAR()
      {
         this.ep = this;
      }
      /// <summary>
      /// The alternate root is cast to Ic_SqlTablas for the base class, so a non-null argument that
      /// does not implement that interface throws InvalidCastException before ep is set.
      /// </summary>
      public cSQL_POL_PRESUP_GAR(IcSQL_POL_PRESUP_GAR alternateRoot) :
         base((Ic_SqlTablas)alternateRoot)
      {
         this.ep = alternateRoot;
      }

      public override SalDecimal Ini()
      {
         SalDecimal RetVal = 0;


         // Only sListaCampos is checked. If a caller has already set it, all three strings keep
         // their current values, sTabla included, so calling Ini a second time changes nothing.
         if ((sListaCampos == ""))
         {
            // The 35 column names are grouped five per line, and the CR-LF pieces only split the
            // text. This list and sListaVars are written in the same order with one bind variable
            // per column, for example OBSERVACIONES and :lsOBSERVACIONES, so the two must be kept
            // in step.
            sListaCampos = "ID, ID_POLIZA, ID_ASEG, ID_PAT, ID_AUTO, " + "\r\n" + "ID_GRUPO_ASEG, ID_NT, GARANT_GENERAL, ID_GARANTIA, ID_ORDEN, " + "\r\n" + "ID_GARANTIA_RAMO, PATH, NIVEL, GRUPO, INCLUIDA, " + "\r\n" + "OBLIGATORIA_F, SUMA_ASEGURADA, SUMA_ASEGURADA_F, COBERTURA, COBERTURA_F, " + "\r\n" + "COBERTURA_ANUAL, COBERTURA_ANUAL_F, COB_POR_DIA_BAJA, COBERTURA_D_BAJA, COB_POR_DIA_BAJA_F, " + "\r\n" + "COBERTURA_D_BAJA_F, FRANQUICIA, FRANQUICIA_F, CARENCIA, CARENCIA_UDS, " + "\r\n" + "OBSERVACIONES, FECHA_ULT_MOD, OPERACION, USUARIO, FECHA_MOD  ";
            // Each bind variable is a colon followed by the name of the public field for that
            // column. A new column needs an entry here at the same position as in sListaCampos,
            // plus a field of that name.
            sListaVars = " :nID, :nID_POLIZA, :nID_ASEG, :nID_PAT, :nID_AUTO, " + "\r\n" + ":nID_GRUPO_ASEG, :nID_NT, :nGARANT_GENERAL, :nID_GARANTIA, :nID_ORDEN, " + "\r\n" + ":nID_GARANTIA_RAMO, :sPATH, :nNIVEL, :sGRUPO, :nINCLUIDA, " + "\r\n" + ":sOBLIGATORIA_F, :nSUMA_ASEGURADA, :sSUMA_ASEGURADA_F, :nCOBERTURA, :sCOBERTURA_F, " + "\r\n" + ":nCOBERTURA_ANUAL, :sCOBERTURA_ANUAL_F, :nCOB_POR_DIA_BAJA, :nCOBERTURA_D_BAJA, :sCOB_POR_DIA_BAJA_F, " + "\r\n" + ":sCOBERTURA_D_BAJA_F, :nFRANQUICIA, :sFRANQUICIA_F, :nCARENCIA, :sCARENCIA_UDS, " + "\r\n" + ":lsOBSERVACIONES, :dtFECHA_ULT_MOD, :sOPERACION, :sUSUARIO, :dtFECHA_MOD ";
            sTabla = "POL_PRESUP_GAR";
         }

         // Always returns 0, so callers cannot tell whether the lists were set now or on an
         // earlier call.
         return RetVal;
      }

      /// <summary>
      /// Ignores wParametro and loads no fields; every call returns false.
      /// </summary>
      public override bool Leer(SalDecimal wParametro)
      {
         bool RetVal = false;
         return RetVal;
      }

      #region p_SqlVarSetup
      public virtual SalDecimal p_SqlVarSetup(SqlHandle phSql)
      {
         // The context keeps the handle and is built with this instance as its IVariableLookup, so
         // the lookup it gives VarSetup starts from this object.
         __localf ctx = new __localf(this);
         SalDecimal vResultado = 0;
         ctx.phSql = phSql;
         Sql.VarSetup(ctx.phSql, new SalContext(ctx));
         // vResultado is never assigned after its declaration, so 0 is returned whatever VarSetup
         // does.
         return vResultado;
      }
      /// <summary>Local function ctx class.</summary>
      private class __localf : SalFunctionContext
      {
         /// <summary>
         /// Holds the handle passed to p_SqlVarSetup for the one call that created this context.
         /// </summary>
         public SqlHandle phSql;
         public __localf(IVariableLookup pCtx) : base(pCtx) { }
      }
      #endregion

   }
}
