using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    /// <summary>
    /// SQL access for accounting accounts. The field list and bind-variable list must stay in the
    /// same order: CODIGO maps to sCodigo and NOMBRE maps to sDescripcion.
    /// </summary>
    public class cSYSARIA_SQL_ConCuentas : cBaseApiSQL, IcSYSARIA_SQL_ConCuentas
    {
        IcSYSARIA_SQL_ConCuentas root;

        #region Declaraciones
        public SqlHandle hSql = new SqlHandle();

        public SalDecimal nInd = default(SalDecimal);

        public string sCodigo = string.Empty;

        public string sDescripcion = string.Empty;

        #endregion

        public cSYSARIA_SQL_ConCuentas()
        {
            root = this;
        }

        public cSYSARIA_SQL_ConCuentas(IcSYSARIA_SQL_ConCuentas alternateRoot) : base(alternateRoot)
        {
            root = alternateRoot;
        }
        private class CuentaContext : SalFunctionContext
        {
            public string psCodigo;
            public string sSql;

            public CuentaContext(IVariableLookup pCtx) : base(pCtx) { }
        }

        /// <summary>
        /// Clears only sCodigo, so sDescripcion keeps the value from the last row that was read.
        /// </summary>
        public virtual SalDecimal fReset()
        {
            SalDecimal cRetVal = new decimal(0);
            sCodigo = string.Empty;
            return cRetVal;
        }

        public virtual string fGet_ListaCampos()
            {
            string cRetVal = "";
            // The order here must match fGet_ListaVars, because columns bind to variables by
            // position.
            return "CODIGO, NOMBRE";
        }

        public virtual string fGet_ListaVars(string psInstancia)
        {
            string cRetVal;

            cRetVal = string.Empty;

            cRetVal = "\t:sCodigo, :sDescripcion ";
            // When an instance name is given, it is inserted after every colon. For example, "ab"
            // turns ":sCodigo" into ":ab.sCodigo".
            return psInstancia!="" ? SalString.VisStrSubstitute(cRetVal, ":", ":"+psInstancia+".") : cRetVal;
        } // fGet_ListaVars

        #region Métodos Funcionales
        private class CuentaLisContext : SalFunctionContext
        {
            public string psFechaMod;
            public string sSql;
            public SalDate dtFechaMod;

            public CuentaLisContext(IVariableLookup pCtx) : base(pCtx) { }
        }

        #endregion

        #region Funciones Locales
        private class LocalContext : SalFunctionContext
        {
            public LocalContext(IVariableLookup pCtx) : base(pCtx) { }
        }

        #endregion
    } // cSYSARIA_SQL_ConCuentas
} // namespace obvevio
