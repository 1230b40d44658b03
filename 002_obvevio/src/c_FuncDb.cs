/*
 * Runs database housekeeping for the application held in App: it checks whether tables, indexes,
 * dictionary objects, sequences, source units, triggers and views exist, creates and drops tables,
 * and creates synonyms and grants. Most methods copy their parameters and locals into a private
 * context object and pass it to each Flat.Sql call, so names written as :name in the SQL text line
 * up with fields of that context. Many methods take the schema owner from App.sCURRENT_SCHEMA,
 * falling back to SYSADM. They run their statements on App.hSql or on a caller's connected handle
 * and usually pass that handle to DSCommit after each step. Lookups read the fetch indicator,
 * where 1 means no row came back.
 */
namespace obvevio
{
    using Gupta.TD.Runtime.SalSystem;
    using Gupta.TD.Runtime.Database;
    using Flat = Gupta.TD.Runtime.Flat;

    /// <summary>
    /// What c_FuncDb reaches through base: the one application object and the global DS functions.
    /// </summary>
    public class c_FuncDbBase : SalFunctionalClass
    {
        /// <summary>
        /// App, DSCommit and DSExisteTabla each forward to b unchanged; c_FuncDb calls them through
        /// base.
        /// </summary>
        public cBaseApiWS App { get { return b.App; } }
        public SalDecimal DSCommit(SqlHandle phSql) { return b.DSCommit(phSql); }
        public bool DSExisteTabla(string psTabla) { return b.DSExisteTabla(psTabla); }
    }

    /// <summary>
    /// Every public method is virtual, and fPermisosUsuarios dispatches through dj. A root passed
    /// to the second constructor can therefore supply its own _pfPermisosUsuarios, while the other
    /// calls stay on this instance.
    /// </summary>
    public class c_FuncDb : c_FuncDbBase, Ic_FuncDb, IVarLookupFunClass
    {
        /// <summary>
        /// The object fPermisosUsuarios calls into: this instance by default, or the root given to
        /// the second constructor.
        /// </summary>
        private Ic_FuncDb dj;
        /// <summary>
        /// Fetch indicator written by ExisteIndice and ExisteTabla. It lives on the instance, so
        /// after either call it keeps the last result, which is 1 when no row was found.
        /// </summary>
        public SalDecimal nInd = new SalDecimal();
        /// <summary>
        /// Static, so every c_FuncDb instance shares this one handle. ExisteIndice and ExisteTabla
        /// both connect it through ConectaHandleErp and run their lookups on it.
        /// </summary>
        public static SqlHandle hSql = new SqlHandle();

        public c_FuncDb()
        {
            this.dj = this;
        }

        public c_FuncDb(Ic_FuncDb alternateRoot)
        {
            this.dj = alternateRoot;
        }

        /// <summary>
        /// Runs psSql as a single statement and then passes the handle to DSCommit. The handle is
        /// phSql when it is connected, otherwise App.hSql. nRet is set to 1 before execution and is
        /// not changed afterwards, so a call that returns gives 1.
        /// </summary>
        public virtual SalDecimal _pfEjecutaComando(string psSql, SqlHandle phSql)
        {
            // this is handed to the context as its IVariableLookup.
            EjecutaComandoContext context = new EjecutaComandoContext(this);
            context.psSql = psSql;
            context.phSql = phSql;
            context.hSqlLocal = new SqlHandle();
            context.sOwner = string.Empty;
            context.bConectaHandleBD = false;
            context.nRet = new SalDecimal();
            context.nRet = (decimal) 1;
            if (base.App.sCURRENT_SCHEMA != "")
            {
                context.sOwner = base.App.sCURRENT_SCHEMA;
            }
            else
            {
                context.sOwner = "SYSADM";
            }
            // The caller's handle is used only when it is already connected; an unconnected or
            // freshly created one falls back to the application handle.
            if (!SqlHandle.IsConnectedHandle(context.phSql))
            {
                context.hSqlLocal = base.App.hSql;
            }
            else
            {
                context.hSqlLocal = context.phSql;
            }
            SqlHandle hSqlLocal = context.hSqlLocal;
            // psSql runs exactly as given, with no owner prefix added, so any schema qualification
            // must already be in the text.
            SqlStatement sqlStatement = new SqlStatement(true) {
                SQLStatement = context.psSql
            };
            Flat.Sql.PrepareAndExecute(hSqlLocal, sqlStatement, new SalContext(context));
            // DSCommit receives the handle actually used. When phSql was not connected this is
            // App.hSql, so work pending on that handle goes with it.
            base.DSCommit(context.hSqlLocal);
            if (context.bConectaHandleBD)
            {
                base.App.DesconectaHandle(ref context.hSqlLocal);
            }
            return context.nRet;
        }

        /// <summary>
        /// Creates a synonym for psObjeto pointing at sOwner.psObjeto, then grants ALL on it, and
        /// returns 0 on every path. Each DDL statement runs with the extra true argument inside a
        /// try whose catch is empty. Because any SalSqlException is dropped, an existing synonym or
        /// a refused grant does not stop the later steps.
        /// </summary>
        public virtual SalDecimal _pfPermisosUsuarios(string psObjeto, string psUsuario, SqlHandle phSql, bool pbLopd_PermisosPublic)
        {
            PermisosUsuariosContext context = new PermisosUsuariosContext(this);
            SalDecimal nResult = new decimal(0);
            context.psObjeto = psObjeto;
            context.psUsuario = psUsuario;
            context.phSql = phSql;
            context.pbLopd_PermisosPublic = pbLopd_PermisosPublic;
            context.sSql = string.Empty;
            context.nInd = new SalDecimal();
            context.bConectaHandleBD = false;
            context.hSqlLocal = new SqlHandle();
            context.sUser = string.Empty;
            context.sOwner = string.Empty;
            if (base.App.sCURRENT_SCHEMA != "")
            {
                context.sOwner = base.App.sCURRENT_SCHEMA;
            }
            else
            {
                context.sOwner = "SYSADM";
            }
            // fPermisosUsuarios passes a new, unconnected SqlHandle, so calls through it always
            // reach this fallback to App.hSql.
            if (!SqlHandle.IsConnectedHandle(context.phSql))
            {
                context.hSqlLocal = base.App.hSql;
            }
            else
            {
                context.hSqlLocal = context.phSql;
            }
            if (context.psUsuario != "")
            {
                // Private synonym in the user's schema. For example, psObjeto CLIENTES, owner
                // SYSADM and psUsuario OPER give Create synonym OPER.CLIENTES for SYSADM.CLIENTES.
                context.sSql = "Create synonym " + context.psUsuario + "." + context.psObjeto + " for " + context.sOwner + "." + context.psObjeto;
            }
            else
            {
                // With no user, a public synonym is created under the bare object name.
                context.sSql = "Create public synonym " + context.psObjeto + " for " + context.sOwner + "." + context.psObjeto;
            }
            try
            {
                SqlHandle hSqlExec = context.hSqlLocal;
                SqlStatement statement = new SqlStatement(true) {
                    SQLStatement = context.sSql
                };
                Flat.Sql.PrepareAndExecute(hSqlExec, statement, new SalContext(context), true);
            }
            catch (SalSqlException)
            {
            }
            base.DSCommit(context.hSqlLocal);
            // Grant target: PUBLIC when the flag is set. Otherwise, with a user named, the grant
            // goes to App.sUsuario rather than psUsuario. With neither, it goes to each alias the
            // query below returns.
            if (context.pbLopd_PermisosPublic)
            {
                context.sSql = "grant all on " + context.psObjeto + " to PUBLIC";
                try
                {
                    SqlHandle hSqlExec = context.hSqlLocal;
                    SqlStatement statement = new SqlStatement(true) {
                        SQLStatement = context.sSql
                    };
                    Flat.Sql.PrepareAndExecute(hSqlExec, statement, new SalContext(context), true);
                }
                catch (SalSqlException)
                {
                }
                base.DSCommit(context.hSqlLocal);
            }
            else if (context.psUsuario != "")
            {
                context.sSql = "grant all on " + context.psObjeto + " to " + base.App.sUsuario;
                try
                {
                    SqlHandle hSqlExec = context.hSqlLocal;
                    SqlStatement statement = new SqlStatement(true) {
                        SQLStatement = context.sSql
                    };
                    Flat.Sql.PrepareAndExecute(hSqlExec, statement, new SalContext(context), true);
                }
                catch (SalSqlException)
                {
                }
                base.DSCommit(context.hSqlLocal);
            }
            else
            {
                // Selects into sUser the ALIAS of every user linked through BASES_DATOS_U to the
                // database whose NOMBRE equals :SqlDatabase. Unlike sUser, SqlDatabase is not a
                // field of PermisosUsuariosContext.
                context.sSql = "SELECT\r\n\t\tU.ALIAS\r\n\tINTO :sUser\r\n\tFROM BASES_DATOS BD, BASES_DATOS_U BDU, USUARIOS U\r\n\tWHERE BDU.ID_BD = BD.ID_BD\r\n\tAND U.ID_USUARIO = BDU.ID_USUARIO\r\n\tAND BD.NOMBRE = :SqlDatabase";
                // The SELECT runs on App.hSqlDynamic, which keeps its result set on a different
                // handle from the one the grants execute on.
                SqlHandle hSqlDYNAMIC = base.App.hSqlDynamic;
                SqlStatement selectStatement = new SqlStatement(true) {
                    SQLStatement = context.sSql
                };
                Flat.Sql.PrepareAndExecute(hSqlDYNAMIC, selectStatement, new SalContext(context));
                // The first fetch primes the loop. An indicator of 1 here means no aliases
                // matched, so no grant is issued.
                Flat.Sql.FetchNext(base.App.hSqlDynamic, ref context.nInd, new SalContext(context));
                // Each pass grants to the alias fetched last, then fetches the next one; the loop
                // ends when the indicator reaches 1.
                while (context.nInd != 1L)
                {
                    // sUser holds the value the INTO clause wrote during the most recent fetch.
                    context.sSql = "GRANT ALL ON " + context.psObjeto + " TO " + context.sUser;
                    try
                    {
                        SqlHandle hSqlExec = context.hSqlLocal;
                        SqlStatement statement = new SqlStatement(true) {
                            SQLStatement = context.sSql
                        };
                        Flat.Sql.PrepareAndExecute(hSqlExec, statement, new SalContext(context), true);
                    }
                    catch (SalSqlException)
                    {
                    }
                    try
                    {
                        // A failed fetch ends the loop, as no later fetch can reach end of data.
                        Flat.Sql.FetchNext(base.App.hSqlDynamic, ref context.nInd, new SalContext(context), true);
                        continue;
                    }
                    catch (SalSqlException)
                    {
                        break;
                    }
                }
                // DSCommit is called on both handles: the one the grants ran on and the dynamic
                // one the SELECT used.
                base.DSCommit(context.hSqlLocal);
                base.DSCommit(base.App.hSqlDynamic);
            }
            if (context.bConectaHandleBD)
            {
                base.App.DesconectaHandle(ref context.hSqlLocal);
            }
            // nResult is not reassigned, so the caller gets 0 whichever statements failed.
            return nResult;
        }

        /// <summary>
        /// Returns true when SYSINDEXES has a row whose NAME equals sIndex. The name is bound as
        /// given and not upper-cased, unlike in ExisteObject, so its case must match what the
        /// catalog stores. The shared static hSql is connected first, and the fetch indicator is
        /// left in nInd.
        /// </summary>
        public virtual bool ExisteIndice(string sIndex)
        {
            ExisteIndiceContext context = new ExisteIndiceContext(this);
            context.sIndex = sIndex;
            base.App.ConectaHandleErp(ref hSql);
            SqlHandle hSqlIndice = hSql;
            SqlStatement statement = new SqlStatement(true) {
                SQLStatement = "SELECT NAME FROM SYSINDEXES WHERE NAME = :sIndex"
            };
            Flat.Sql.PrepareAndExecute(hSqlIndice, statement, new SalContext(context));
            // The fetch reads c_FuncDb.hSql, the same static handle that was prepared above
            // through the local copy.
            Flat.Sql.FetchNext(c_FuncDb.hSql, ref this.nInd, new SalContext(context));
            base.DSCommit(c_FuncDb.hSql);
            // An indicator of 1 means the fetch returned no row, giving false; any other value
            // counts as found.
            if (this.nInd == 1L)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Follows the same pattern as ExisteIndice. The catalog table name comes from
        /// App.sSYSTABLES and is concatenated into the query text, while sTabla is bound as
        /// :sTabla.
        /// </summary>
        public virtual bool ExisteTabla(string sTabla)
        {
            ExisteTablaContext context = new ExisteTablaContext(this);
            context.sTabla = sTabla;
            // Called before App.sSYSTABLES is read into the statement text a few lines below.
            base.App.GetTablasSistema();
            base.App.ConectaHandleErp(ref hSql);
            SqlHandle hSqlTabla = hSql;
            SqlStatement statement = new SqlStatement(true) {
                SQLStatement = "SELECT NAME FROM " + base.App.sSYSTABLES + " WHERE NAME = :sTabla"
            };
            Flat.Sql.PrepareAndExecute(hSqlTabla, statement, new SalContext(context));
            Flat.Sql.FetchNext(c_FuncDb.hSql, ref this.nInd, new SalContext(context));
            base.DSCommit(c_FuncDb.hSql);
            if (this.nInd == 1L)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns -1 when ALL_OBJECTS has no object with this owner, type and name. It returns 1
        /// when the STATUS is VALID or ENABLED and 0 for any other status. Name and type are
        /// upper-cased first because the = comparisons are case-sensitive; for example, psType view
        /// becomes VIEW.
        /// </summary>
        public virtual SalDecimal ExisteObject(string psNameObject, string psType)
        {
            ExisteObjectContext context = new ExisteObjectContext(this);
            context.psNameObject = psNameObject;
            context.psType = psType;
            context.nRet = new SalDecimal();
            context.sSql = string.Empty;
            context.nInd = new SalDecimal();
            context.hSqlLocal = new SqlHandle();
            context.sOwner = string.Empty;
            context.sStatus = string.Empty;
            context.bConectaHandleBD = false;
            context.psNameObject = Flat.Sal.StrUpperX(context.psNameObject);
            context.psType = Flat.Sal.StrUpperX(context.psType);
            if (base.App.sCURRENT_SCHEMA != "")
            {
                context.sOwner = base.App.sCURRENT_SCHEMA;
            }
            else
            {
                context.sOwner = "SYSADM";
            }
            // No handle parameter is accepted here: App.hSql is connected on demand and then used
            // for the query.
            if (!SqlHandle.IsConnectedHandle(base.App.hSql))
            {
                base.App.ConectaHandleErp(ref base.App.hSql);
            }
            context.hSqlLocal = base.App.hSql;
            // INTO :sStatus makes the fetch write STATUS into context.sStatus; :sOwner is the
            // schema chosen above.
            context.sSql = "Select \tSTATUS\r\n           into :sStatus\r\n   from SYS.ALL_OBJECTS\r\n   where OWNER = :sOwner\r\n    and OBJECT_TYPE = :psType\r\n    and OBJECT_NAME = :psNameObject";
            SqlHandle hSqlLocal = context.hSqlLocal;
            SqlStatement statement = new SqlStatement(true) {
                SQLStatement = context.sSql
            };
            Flat.Sql.PrepareAndExecute(hSqlLocal, statement, new SalContext(context));
            Flat.Sql.FetchNext(context.hSqlLocal, ref context.nInd, new SalContext(context));
            base.DSCommit(context.hSqlLocal);
            if (context.nInd == 1L)
            {
                context.nRet = -1L;
            }
            else if ((context.sStatus == "VALID") || (context.sStatus == "ENABLED"))
            {
                context.nRet = 1L;
            }
            else
            {
                // Any other status, for example INVALID, gives 0.
                context.nRet = 0L;
            }
            if (context.bConectaHandleBD)
            {
                base.App.DesconectaHandle(ref context.hSqlLocal);
            }
            return context.nRet;
        }

        /// <summary>
        /// Looks in DBA_SEQUENCES for a sequence named psTabla + "_" + psCampo owned by sOwner. It
        /// returns 1 if found and 0 otherwise; for psTabla CLIENTES and psCampo ID the name
        /// searched is CLIENTES_ID. Neither part is upper-cased. The query runs on App.hSql as it
        /// stands, so that handle must already be connected.
        /// </summary>
        public virtual SalDecimal ExisteSequence(string psTabla, string psCampo)
        {
            ExisteSequenceContext context = new ExisteSequenceContext(this);
            int nNotFound = 0;
            int nFound = 1;
            context.psTabla = psTabla;
            context.psCampo = psCampo;
            context.sOwner = string.Empty;
            context.sQName = string.Empty;
            context.sSql = string.Empty;
            context.nSql = new SalDecimal();
            if (base.App.sCURRENT_SCHEMA != "")
            {
                context.sOwner = base.App.sCURRENT_SCHEMA;
            }
            else
            {
                context.sOwner = "SYSADM";
            }
            context.sQName = context.psTabla + "_" + context.psCampo;
            context.sSql = "SELECT SEQUENCE_NAME\r\n\tFROM DBA_SEQUENCES\r\nWHERE SEQUENCE_NAME = :sQName\r\nAND SEQUENCE_OWNER = :sOwner";
            SqlHandle hSqlApp = base.App.hSql;
            SqlStatement statement = new SqlStatement(true) {
                SQLStatement = context.sSql
            };
            Flat.Sql.PrepareAndExecute(hSqlApp, statement, new SalContext(context));
            // nSql serves as the fetch indicator; 1 means no matching sequence.
            Flat.Sql.FetchNext(base.App.hSql, ref context.nSql, new SalContext(context));
            if (context.nSql == 1L)
            {
                return nNotFound;
            }
            return nFound;
        }

        /// <summary>
        /// Returns 1 when ALL_SOURCE holds any line for the upper-cased name and type under sOwner,
        /// and 0 when it holds none. DISTINCT collapses the many source lines of one unit to a
        /// single row, so one fetch decides the result.
        /// </summary>
        public virtual SalDecimal ExisteSource(string psNameSource, string psTypeSource)
        {
            ExisteSourceContext context = new ExisteSourceContext(this);
            int nNotFound = 0;
            int nFound = 1;
            context.psNameSource = psNameSource;
            context.psTypeSource = psTypeSource;
            context.nRet = new SalDecimal();
            context.sSql = string.Empty;
            context.nInd = new SalDecimal();
            context.hSqlLocal = new SqlHandle();
            context.sOwner = string.Empty;
            context.bConectaHandleBD = false;
            context.psNameSource = Flat.Sal.StrUpperX(context.psNameSource);
            context.psTypeSource = Flat.Sal.StrUpperX(context.psTypeSource);
            if (base.App.sCURRENT_SCHEMA != "")
            {
                context.sOwner = base.App.sCURRENT_SCHEMA;
            }
            else
            {
                context.sOwner = "SYSADM";
            }
            if (!SqlHandle.IsConnectedHandle(base.App.hSql))
            {
                base.App.ConectaHandleErp(ref base.App.hSql);
            }
            context.hSqlLocal = base.App.hSql;
            context.sSql = "Select distinct(NAME)\r\n\tfrom SYS.ALL_SOURCE\r\nwhere OWNER = :sOwner\r\nand TYPE = :psTypeSource\r\nand NAME = :psNameSource";
            SqlHandle hSqlLocal = context.hSqlLocal;
            SqlStatement statement = new SqlStatement(true) {
                SQLStatement = context.sSql
            };
            Flat.Sql.PrepareAndExecute(hSqlLocal, statement, new SalContext(context));
            Flat.Sql.FetchNext(context.hSqlLocal, ref context.nInd, new SalContext(context));
            base.DSCommit(context.hSqlLocal);
            if (context.nInd == 1L)
            {
                context.nRet = nNotFound;
            }
            else
            {
                context.nRet = nFound;
            }
            if (context.bConectaHandleBD)
            {
                base.App.DesconectaHandle(ref context.hSqlLocal);
            }
            return context.nRet;
        }

        /// <summary>
        /// Gives the same three-way result as ExisteObject, but only ENABLED counts as 1. A
        /// disabled trigger returns 0 and a missing one returns -1.
        /// </summary>
        public virtual SalDecimal ExisteTriger(string psNombreTriger)
        {
            ExisteTrigerContext context = new ExisteTrigerContext(this);
            context.psNombreTriger = psNombreTriger;
            context.nRet = new SalDecimal();
            context.sSql = string.Empty;
            context.nInd = new SalDecimal();
            context.hSqlLocal = new SqlHandle();
            context.sOwner = string.Empty;
            context.sStatus = string.Empty;
            context.bConectaHandleBD = false;
            context.psNombreTriger = Flat.Sal.StrUpperX(context.psNombreTriger);
            if (base.App.sCURRENT_SCHEMA != "")
            {
                context.sOwner = base.App.sCURRENT_SCHEMA;
            }
            else
            {
                context.sOwner = "SYSADM";
            }
            if (!SqlHandle.IsConnectedHandle(base.App.hSql))
            {
                base.App.ConectaHandleErp(ref base.App.hSql);
            }
            context.hSqlLocal = base.App.hSql;
            context.sSql = "Select \tSTATUS\r\n           into :sStatus\r\n   from sys.all_triggers\r\n   where OWNER = :sOwner\r\n    and TRIGGER_NAME = :psNombreTriger";
            SqlHandle hSqlLocal = context.hSqlLocal;
            SqlStatement statement = new SqlStatement(true) {
                SQLStatement = context.sSql
            };
            Flat.Sql.PrepareAndExecute(hSqlLocal, statement, new SalContext(context));
            Flat.Sql.FetchNext(context.hSqlLocal, ref context.nInd, new SalContext(context));
            base.DSCommit(context.hSqlLocal);
            if (context.nInd == 1L)
            {
                context.nRet = -1L;
            }
            else if (context.sStatus == "ENABLED")
            {
                context.nRet = 1L;
            }
            else
            {
                context.nRet = 0L;
            }
            if (context.bConectaHandleBD)
            {
                base.App.DesconectaHandle(ref context.hSqlLocal);
            }
            return context.nRet;
        }

        /// <summary>
        /// Returns 1 when DBA_VIEWS lists the upper-cased view name under sOwner, and 0 otherwise.
        /// Only the fetch indicator decides, since nothing is selected INTO a variable.
        /// </summary>
        public virtual SalDecimal ExisteView(string psNombreView)
        {
            ExisteViewContext context = new ExisteViewContext(this);
            int nNotFound = 0;
            int nFound = 1;
            context.psNombreView = psNombreView;
            context.nRet = new SalDecimal();
            context.sSql = string.Empty;
            context.nInd = new SalDecimal();
            context.hSqlLocal = new SqlHandle();
            context.sOwner = string.Empty;
            context.sStatus = string.Empty;
            context.bConectaHandleBD = false;
            context.psNombreView = Flat.Sal.StrUpperX(context.psNombreView);
            if (base.App.sCURRENT_SCHEMA != "")
            {
                context.sOwner = base.App.sCURRENT_SCHEMA;
            }
            else
            {
                context.sOwner = "SYSADM";
            }
            if (!SqlHandle.IsConnectedHandle(base.App.hSql))
            {
                base.App.ConectaHandleErp(ref base.App.hSql);
            }
            context.hSqlLocal = base.App.hSql;
            context.sSql = "Select\r\n\tVIEW_NAME\r\n   from DBA_VIEWS\r\n   where OWNER = :sOwner\r\n    and VIEW_NAME = :psNombreView ";
            SqlHandle hSqlLocal = context.hSqlLocal;
            SqlStatement statement = new SqlStatement(true) {
                SQLStatement = context.sSql
            };
            Flat.Sql.PrepareAndExecute(hSqlLocal, statement, new SalContext(context));
            Flat.Sql.FetchNext(context.hSqlLocal, ref context.nInd, new SalContext(context));
            base.DSCommit(context.hSqlLocal);
            if (context.nInd == 1L)
            {
                context.nRet = nNotFound;
            }
            else
            {
                context.nRet = nFound;
            }
            if (context.bConectaHandleBD)
            {
                base.App.DesconectaHandle(ref context.hSqlLocal);
            }
            return context.nRet;
        }

        public virtual SalDecimal fEjecutaComando(string psSql)
        {
            SalDecimal nResult = new decimal(0);
            return nResult;
        }

        /// <summary>
        /// _pfPermisosUsuarios on the application handle.
        /// </summary>
        public virtual SalDecimal fPermisosUsuarios(string psObjeto, string psUsuario, bool pbLopd_PermisosPublic)
        {
            // Calls through dj, so when this object was built with an alternate root, that root's
            // _pfPermisosUsuarios runs. The new SqlHandle is unconnected, which sends the work to
            // App.hSql.
            return this.dj._pfPermisosUsuarios(psObjeto, psUsuario, new SqlHandle(), pbLopd_PermisosPublic);
        }

        /// <summary>
        /// Drops sOwner.psNombreTabla when DSExisteTabla reports the bare name, then passes the
        /// handle to DSCommit. It returns 1 whether or not a table was there.
        /// </summary>
        public virtual SalDecimal fBorrarTabla(string psNombreTabla)
        {
            BorrarTablaContext context = new BorrarTablaContext(this);
            int nResult = 1;
            context.psNombreTabla = psNombreTabla;
            context.sSql = string.Empty;
            context.nInd = new SalDecimal();
            context.hSqlLocal = new SqlHandle();
            context.hSqlLocal2 = new SqlHandle();
            context.sOwner = string.Empty;
            context.sOwnerSynonyms = string.Empty;
            context.bConectaHandleBD = false;
            if (base.DSExisteTabla(context.psNombreTabla))
            {
                if (base.App.sCURRENT_SCHEMA != "")
                {
                    context.sOwner = base.App.sCURRENT_SCHEMA;
                }
                else
                {
                    context.sOwner = "SYSADM";
                }
                if (!SqlHandle.IsConnectedHandle(base.App.hSql))
                {
                    base.App.ConectaHandleErp(ref base.App.hSql);
                }
                context.hSqlLocal = base.App.hSql;
                context.sSql = "Drop table " + context.sOwner + "." + context.psNombreTabla;
                SqlHandle hSqlLocal = context.hSqlLocal;
                SqlStatement statement = new SqlStatement(true) {
                    SQLStatement = context.sSql
                };
                Flat.Sql.PrepareAndExecute(hSqlLocal, statement, new SalContext(context));
                base.DSCommit(context.hSqlLocal);
            }
            base.App.DesconectaHandle(ref context.hSqlLocal2);
            if (context.bConectaHandleBD)
            {
                base.App.DesconectaHandle(ref context.hSqlLocal);
            }
            return (decimal) nResult;
        }

        /// <summary>
        /// Rebuilds a table from caller-supplied DDL. It drops any existing table, runs
        /// psSqlCreate, then runs psSqlIndex when that is non-empty, and finally stores a table
        /// comment naming the application and the executable. App.hSql is connected first if
        /// needed, and DSCommit follows each step. psSqlCreate and psSqlIndex run exactly as
        /// written. Returns 1.
        /// </summary>
        public virtual SalDecimal fCrearTabla(string psNombreTabla, string psComentarioTabla, string psUsuario, string psSqlCreate, string psSqlIndex, bool pbLopd_PermisosPublic)
        {
            CrearTablaContext context = new CrearTablaContext(this);
            context.psNombreTabla = psNombreTabla;
            context.psComentarioTabla = psComentarioTabla;
            context.psUsuario = psUsuario;
            context.psSqlCreate = psSqlCreate;
            context.psSqlIndex = psSqlIndex;
            context.pbLopd_PermisosPublic = pbLopd_PermisosPublic;
            context.sSql = string.Empty;
            context.nInd = new SalDecimal();
            context.nPos = new SalDecimal();
            context.hSqlLocal = new SqlHandle();
            context.hSqlLocal2 = new SqlHandle();
            context.sOwner = string.Empty;
            context.sOwnerSynonyms = string.Empty;
            context.sEjecutable = string.Empty;
            context.bConectaHandleBD = false;
            if (base.App.sCURRENT_SCHEMA != "")
            {
                context.sOwner = base.App.sCURRENT_SCHEMA;
            }
            else
            {
                context.sOwner = "SYSADM";
            }
            if (!SqlHandle.IsConnectedHandle(base.App.hSql))
            {
                base.App.ConectaHandleErp(ref base.App.hSql);
            }
            context.hSqlLocal = base.App.hSql;
            // Checking and dropping first lets a rerun replace the table instead of having CREATE
            // fail on an existing name.
            if (base.DSExisteTabla(context.psNombreTabla))
            {
                context.sSql = "Drop table " + context.sOwner + "." + context.psNombreTabla;
                SqlHandle hSqlDrop = context.hSqlLocal;
                SqlStatement statement = new SqlStatement(true) {
                    SQLStatement = context.sSql
                };
                Flat.Sql.PrepareAndExecute(hSqlDrop, statement, new SalContext(context));
                base.DSCommit(context.hSqlLocal);
            }
            SqlHandle hSqlCreate = context.hSqlLocal;
            SqlStatement statement2 = new SqlStatement(true) {
                SQLStatement = context.psSqlCreate
            };
            Flat.Sql.PrepareAndExecute(hSqlCreate, statement2, new SalContext(context));
            base.DSCommit(context.hSqlLocal);
            // An empty psSqlIndex skips the index step.
            if (context.psSqlIndex != "")
            {
                SqlHandle hSqlIndex = context.hSqlLocal;
                SqlStatement statement3 = new SqlStatement(true) {
                    SQLStatement = context.psSqlIndex
                };
                Flat.Sql.PrepareAndExecute(hSqlIndex, statement3, new SalContext(context));
                base.DSCommit(context.hSqlLocal);
            }
            // Single quotes are doubled because the comment ends up inside a quoted SQL literal;
            // it's becomes it''s.
            context.psComentarioTabla = SalString.VisStrSubstitute(context.psComentarioTabla, "'", "''");
            // Searches the program path in strArgArray[0] backwards for a backslash. Positions are
            // zero-based, so for C:\App\prog.exe the last backslash is at 6 and the text from 7
            // onward is prog.exe.
            context.nPos = SalString.VisStrScanReverse(SalSolution.strArgArray[0], -1L, @"\");
            // When the position is 0 or below, sEjecutable stays empty.
            if (context.nPos > 0L)
            {
                // Takes at most 250 characters after the backslash.
                context.sEjecutable = SalString.MidX(SalSolution.strArgArray[0], (long) (context.nPos + 1L), 250L);
            }
            // With comment Ventas, application X and executable prog.exe, the text becomes Ventas
            // !! Aplicación: X !! Ejecutable:prog.exe. An empty comment drops the leading part
            // together with its separator.
            context.psComentarioTabla = ((context.psComentarioTabla != "" ? context.psComentarioTabla + " !! " : "") + "Aplicación: ") + base.App.sAplicacion + " !! " + "Ejecutable:" + context.sEjecutable;
            // The table name is used bare here, while the drop above qualified it with sOwner.
            context.sSql = "Comment on table " + context.psNombreTabla + " is '" + context.psComentarioTabla + "'";
            SqlHandle hSqlComment = context.hSqlLocal;
            SqlStatement statement4 = new SqlStatement(true) {
                SQLStatement = context.sSql
            };
            Flat.Sql.PrepareAndExecute(hSqlComment, statement4, new SalContext(context));
            base.DSCommit(context.hSqlLocal);
            if (context.bConectaHandleBD)
            {
                base.App.DesconectaHandle(ref context.hSqlLocal);
            }
            return 1L;
        }

        /// <summary>
        /// Holds the parameters and locals of _pfEjecutaComando as fields; the instance is passed
        /// in each SalContext for that method's SQL calls.
        /// </summary>
        private class EjecutaComandoContext : SalFunctionContext
        {
            public string psSql;
            public SqlHandle phSql;
            public SqlHandle hSqlLocal;
            public string sOwner;
            public bool bConectaHandleBD;
            public SalDecimal nRet;

            public EjecutaComandoContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// sUser is the INTO target of the alias query, and sOwner is the schema the synonyms point
        /// at.
        /// </summary>
        private class PermisosUsuariosContext : SalFunctionContext
        {
            public string psObjeto;
            public string psUsuario;
            public SqlHandle phSql;
            public bool pbLopd_PermisosPublic;
            public string sSql;
            public SalDecimal nInd;
            public bool bConectaHandleBD;
            public SqlHandle hSqlLocal;
            public string sUser;
            public string sOwner;

            public PermisosUsuariosContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// sTabla is the only field and matches :sTabla in the ExisteTabla query.
        /// </summary>
        private class ExisteTablaContext : SalFunctionContext
        {
            public string sTabla;

            public ExisteTablaContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// sIndex matches the :sIndex bind name in the ExisteIndice query.
        /// </summary>
        private class ExisteIndiceContext : SalFunctionContext
        {
            public string sIndex;

            public ExisteIndiceContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// sQName and sOwner match the :sQName and :sOwner binds, and nSql receives the fetch
        /// indicator.
        /// </summary>
        private class ExisteSequenceContext : SalFunctionContext
        {
            public string psTabla;
            public string psCampo;
            public string sOwner;
            public string sQName;
            public string sSql;
            public SalDecimal nSql;

            public ExisteSequenceContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// psNameSource and psTypeSource hold the upper-cased values bound as :psNameSource and
        /// :psTypeSource.
        /// </summary>
        private class ExisteSourceContext : SalFunctionContext
        {
            public string psNameSource;
            public string psTypeSource;
            public SalDecimal nRet;
            public string sSql;
            public SalDecimal nInd;
            public SqlHandle hSqlLocal;
            public string sOwner;
            public bool bConectaHandleBD;

            public ExisteSourceContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// sStatus is the INTO target of the ALL_OBJECTS query; psType and psNameObject hold the
        /// upper-cased values bound under those names.
        /// </summary>
        private class ExisteObjectContext : SalFunctionContext
        {
            public string psNameObject;
            public string psType;
            public SalDecimal nRet;
            public string sSql;
            public SalDecimal nInd;
            public SqlHandle hSqlLocal;
            public string sOwner;
            public string sStatus;
            public bool bConectaHandleBD;

            public ExisteObjectContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// sStatus receives the trigger's STATUS, and psNombreTriger holds the upper-cased name
        /// bound in the query.
        /// </summary>
        private class ExisteTrigerContext : SalFunctionContext
        {
            public string psNombreTriger;
            public SalDecimal nRet;
            public string sSql;
            public SalDecimal nInd;
            public SqlHandle hSqlLocal;
            public string sOwner;
            public string sStatus;
            public bool bConectaHandleBD;

            public ExisteTrigerContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// psNombreView holds the upper-cased view name bound as :psNombreView, and sOwner is bound
        /// as :sOwner.
        /// </summary>
        private class ExisteViewContext : SalFunctionContext
        {
            public string psNombreView;
            public SalDecimal nRet;
            public string sSql;
            public SalDecimal nInd;
            public SqlHandle hSqlLocal;
            public string sOwner;
            public string sStatus;
            public bool bConectaHandleBD;

            public ExisteViewContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// Mirrors fCrearTabla's parameters and locals; nPos holds the backslash position and
        /// sEjecutable the executable name taken after it.
        /// </summary>
        private class CrearTablaContext : SalFunctionContext
        {
            public string psNombreTabla;
            public string psComentarioTabla;
            public string psUsuario;
            public string psSqlCreate;
            public string psSqlIndex;
            public bool pbLopd_PermisosPublic;
            public string sSql;
            public SalDecimal nInd;
            public SalDecimal nPos;
            public SqlHandle hSqlLocal;
            public SqlHandle hSqlLocal2;
            public string sOwner;
            public string sOwnerSynonyms;
            public string sEjecutable;
            public bool bConectaHandleBD;

            public CrearTablaContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }

        /// <summary>
        /// Mirrors fBorrarTabla's parameter and locals; sOwner qualifies the dropped table name.
        /// </summary>
        private class BorrarTablaContext : SalFunctionContext
        {
            public string psNombreTabla;
            public string sSql;
            public SalDecimal nInd;
            public SqlHandle hSqlLocal;
            public SqlHandle hSqlLocal2;
            public string sOwner;
            public string sOwnerSynonyms;
            public bool bConectaHandleBD;

            public BorrarTablaContext(IVariableLookup pCtx) : base(pCtx)
            {
            }
        }
    }
}
