/*
 * Reads accounts from the CONCUENTAS table into sCodigo and sDescripcion through the statement
 * handle hSql, which App.ConectaHandleConta supplies. fLeer runs a one-row lookup by code.
 * fBusqueda prepares and executes a list query, and fBusquedaLeerSig then fetches its rows one at
 * a time from the same hSql, so fBusqueda must run first and nothing else may reuse hSql in
 * between. The column list, the INTO variable list and the reset are reached through root, so an
 * alternate root can supply its own versions.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Flat;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
    public class cSYSARIA_SQL_ConCuentas : cBaseApiSQL, IcSYSARIA_SQL_ConCuentas
    {
        /// <summary>
        /// Receives the calls for the column list, the variable list and the reset; it is this
        /// object unless the alternate-root constructor was used.
        /// </summary>
        IcSYSARIA_SQL_ConCuentas root;

        #region Declaraciones
        /// <summary>
        /// Shared statement handle: the list query opened by fBusqueda stays on it for later
        /// fBusquedaLeerSig calls.
        /// </summary>
        public SqlHandle hSql = new SqlHandle();

        /// <summary>
        /// Fetch indicator written by Sql.FetchNext; the callers here treat 1 as no row fetched.
        /// </summary>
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
        /// <summary>
        /// Holds the :psCodigo bind value and the statement text for one fLeer call; it is built
        /// over this object, whose sCodigo and sDescripcion are the INTO targets.
        /// </summary>
        private class CuentaContext : SalFunctionContext
        {
            public string psCodigo;
            public string sSql;

            public CuentaContext(IVariableLookup pCtx) : base(pCtx) { }
        }

        /// <summary>
        /// Clears the code and the description of the last row that was read.
        /// </summary>
        public virtual SalDecimal fReset()
        {
            SalDecimal cRetVal = new decimal(0);
            sCodigo = string.Empty;
            sDescripcion = string.Empty;
            return cRetVal;
        }

        /// <summary>
        /// Returns the same two columns on every call, in an order that must match fGet_ListaVars
        /// so CODIGO lands in sCodigo and NOMBRE in sDescripcion.
        /// </summary>
        public virtual string fGet_ListaCampos()
            {
            string cRetVal = "";
            return "CODIGO, NOMBRE";
        }

        public virtual string fGet_ListaVars(string psInstancia)
        {
            string cRetVal;

            cRetVal = string.Empty;

            cRetVal = "\t:sCodigo, :sDescripcion ";
            // With a nonempty instance every ':' gets the prefix, so psInstancia "ccA" gives
            // "\t:ccA.sCodigo, :ccA.sDescripcion "; an empty one returns the list unchanged.
            return psInstancia!="" ? SalString.VisStrSubstitute(cRetVal, ":", ":"+psInstancia+".") : cRetVal;
        } // fGet_ListaVars

        #region Métodos Funcionales
        /// <summary>
        /// dtFechaMod keeps its default when psFechaMod is empty, and in that case no clause
        /// referring to it is added.
        /// </summary>
        private class CuentaLisContext : SalFunctionContext
        {
            public string psFechaMod;
            public string sSql;
            public SalDate dtFechaMod;

            public CuentaLisContext(IVariableLookup pCtx) : base(pCtx) { }
        }

        /// <summary>
        /// Reads the account psCodigo of the table CONCUENTAS (accounting database) into sCodigo and
        /// sDescripcion. True when it exists.
        /// </summary>
        public virtual bool fLeer(string psCodigo)
        {
            CuentaContext ctx = new CuentaContext(this);
            ctx.psCodigo = psCodigo;
            // Clears the fields first, so a code with no row leaves both fields empty.
            root.fReset();
            App.ConectaHandleConta(ref hSql);
            ctx.sSql = "SELECT " + root.fGet_ListaCampos() + " INTO " + root.fGet_ListaVars("") + " FROM CONCUENTAS WHERE CODIGO = :psCodigo";
            App.DSSqlPrepare(hSql, ctx.sSql);
            // Binds :psCodigo from the context and the INTO names to this object's fields before
            // execution.
            Sql.VarSetup(hSql, new SalContext(ctx));
            App.DSSqlExecute(hSql);
            Sql.FetchNext(hSql, ref nInd, new SalContext(ctx));
            // True only when the fetch did not report 1, so a missing code returns false.
            return nInd != 1;
        }

        /// <summary>
        /// Opens the list of accounts modified on or after psFechaMod (dd/mm/yyyy; every account
        /// when empty), read one by one with fBusquedaLeerSig.
        /// </summary>
        public virtual bool fBusqueda(string psFechaMod)
        {
            CuentaLisContext ctx = new CuentaLisContext(this);
            ctx.psFechaMod = psFechaMod;
            App.ConectaHandleConta(ref hSql);
            ctx.sSql = "SELECT " + root.fGet_ListaCampos() + " INTO " + root.fGet_ListaVars("") + " FROM CONCUENTAS";
            if (ctx.psFechaMod != "")
            {
                // The text is parsed with the pattern dd/MM/yyyy before the clause that uses it is
                // appended.
                ctx.dtFechaMod = b.gcStr.StringToDate(ctx.psFechaMod, "dd/MM/yyyy");
                ctx.sSql = ctx.sSql + " WHERE FECHA_MOD >= :dtFechaMod";
            }
            // Appended after the optional WHERE so the SQL stays valid both with and without the
            // date filter.
            ctx.sSql = ctx.sSql + " ORDER BY CODIGO";
            App.DSSqlPrepare(hSql, ctx.sSql);
            Sql.VarSetup(hSql, new SalContext(ctx));
            // True only when DSSqlExecute returns 1; rows are read later by fBusquedaLeerSig, not
            // here.
            return App.DSSqlExecute(hSql) == 1;
        }

        /// <summary>
        /// 0 Sin datos, 1 Leido datos
        /// </summary>
        public virtual SalDecimal fBusquedaLeerSig()
        {
            // Reset before each fetch, so the call that reaches the end of the rows leaves both
            // fields empty.
            root.fReset();
            // The empty LocalContext adds no bind names, so the INTO variables resolve to this
            // object's own fields.
            Sql.FetchNext(hSql, ref nInd, new SalContext(new LocalContext(this)));
            return nInd == 1 ? 0 : 1;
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
