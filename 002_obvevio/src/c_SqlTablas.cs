using System;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;


namespace obvevio
{
    /// <summary>
    /// Base for table classes: a subclass fills sTabla, sListaCampos and sListaVars in Ini, and the
    /// SQL builders turn them into statements.
    /// </summary>
    public class c_SqlTablas : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, Ic_SqlTablas, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
    {
        private Ic_SqlTablas sqlTablasRoot;

        public string sTabla = (string)String.Empty;
        public string sSqlSelect = (string)String.Empty;
        public string sSqlInsert = (string)String.Empty;
        public string sSqlUpdate = (string)String.Empty;

        public string sListaCampos = (string)String.Empty;
        public string sListaVars = (string)String.Empty;

        public c_SqlTablas()
        {
            this.sqlTablasRoot = this;
        }

        public c_SqlTablas(Ic_SqlTablas alternateRoot)
        {
            this.sqlTablasRoot = alternateRoot;
        }

        public static SqlHandle hSql = new SqlHandle();
        public static SalDecimal nInd = default(SalDecimal);

        public virtual SalDecimal Ini()
        {
            SalDecimal d = (SalDecimal)0;
            return d;
        }
        public virtual bool Leer(SalDecimal pnID_PAGO)
        {
            bool d = (bool)false;
            return d;
        }
        public virtual string p_Sql_Select(string psWhere)
        {
            /* 	
1.0	obtiene sql de select a partir de la lista de campos y aplica un donde si procede
	ent	psWhere	oc	clausula where

*/
            string sRSql;
            sRSql = String.Empty;
            // The statement is built once and cached; later calls reuse it even if the field lists
            // change, unless sSqlSelect is emptied.
            if (sSqlSelect == "")
            {
                // Ini runs through the root so that the subclass's field and variable lists are
                // loaded before they are used.
                this.sqlTablasRoot.Ini();
                // SELECT ... INTO puts the column values straight into the bind variables listed
                // in sListaVars.
                sSqlSelect = "SELECT "  /* id del sql de select */
          + "" + sListaCampos
          + " FROM " + sTabla + " INTO "
          + "" + sListaVars
          + "";
            }
            // psWhere is given without the WHERE keyword; an empty string returns the statement
            // unfiltered.
            if (psWhere != "")
            {
                sRSql = sSqlSelect + " WHERE " + psWhere;
            }
            else
            {
                sRSql = sSqlSelect;
            }
            return sRSql;
        }
        public virtual string p_Sql_Insert()
        {
            /* 
1.0	obtiene sql de insert a partir de la lista de campos 
	ret	sql de insert

*/
            if (sSqlInsert == "")
            {
                this.sqlTablasRoot.Ini();
                sSqlInsert = "INSERT INTO " + sTabla + " ( "  /* id del sql de insert */
          + "" + sListaCampos
          + " ) VALUES ( "
          + "" + sListaVars
          + " )";
            }
            return this.sSqlInsert;
        }
        public virtual string p_Sql_Update(string psWhere)
        {
            /* 
1.0	obtiene sql de update a partir de la lista de campos 
1.1	añade la variable donde si procede
	ent	psW	clausula where (sin where)
	ret	sql al uso

*/
            SalArray<string> sCampos = new SalArray<string>(new Gupta.TD.Runtime.SalSystem.Bounds(0L, 2147483648L));
            SalArray<string> sCamposV = new SalArray<string>(new Gupta.TD.Runtime.SalSystem.Bounds(0L, 2147483648L));
            SalDecimal nNum = (SalDecimal)0;
            string sUpd = String.Empty;
            SalDecimal nInd = (SalDecimal)0;
            string sRSql = String.Empty;
            if (sSqlUpdate == "")
            {
                this.sqlTablasRoot.Ini();
                // Fields and variables are paired by position, so both lists must have the same
                // order and count. The loop uses the count of the variable list.
                nNum = b.gcStr.ToArray(sListaCampos, ref sCampos, ",");
                nNum = b.gcStr.ToArray(sListaVars, ref sCamposV, ",");
                while (nInd < nNum)
                {
                    b.gcStr.Add(ref sUpd, sCampos[(int)((decimal)nInd)] + " = " + sCamposV[(int)((decimal)nInd)], ",");
                    nInd = (nInd + 1L);
                }
                // Builds text such as "UPDATE T SET A = :nA,B = :nB".
                sSqlUpdate = "UPDATE " + sTabla + " SET " + sUpd;
            }
            if (psWhere != "")
            {
                sRSql = sSqlUpdate + " WHERE " + psWhere;
            }
            else
            {
                sRSql = sSqlUpdate;
            }
            return sRSql;
        }
        public virtual SalDecimal p_SqlExec(string psSql)
        {
            /* 
1.0	ejecuta lo que le llega
	ent	psSql	instruccion sql
	ret	registros [supongo que en caso de select]

*/
            SqlExecContext Ctx = new SqlExecContext(this);
            SalDecimal nRet = (SalDecimal)0;
            Ctx.psSql = psSql;
            // The shared static handle is connected before every run, and every instance uses this
            // same handle.
            b.App.ConectaHandleErp(ref hSql);
            SqlHandle wHANDLE_1 = hSql;
            SqlStatement stmt = new SqlStatement(true);
            stmt.SQLStatement = Ctx.psSql;
            Gupta.TD.Runtime.Flat.Sql.PrepareAndExecute(wHANDLE_1, stmt, new SalContext(Ctx));
            // Only statements that begin with SELECT after upper-casing fetch a row. Leading
            // spaces or a WITH clause are handled as non-SELECT statements.
            if (SalString.LeftX(Gupta.TD.Runtime.Flat.Sal.StrUpperX(Ctx.psSql), 6L) == "SELECT")
            {
                // Only the first row is fetched, and its values go into the INTO variables. The
                // fetch status is put in the static nInd.
                Gupta.TD.Runtime.Flat.Sql.FetchNext(hSql, ref nInd, new SalContext(Ctx));
                b.DSCommit(hSql);
            }
            else
            {
                b.DSCommit(hSql);
            }
            // Always returns 0, whatever was executed or fetched.
            return nRet;
        }

        /// <summary>
        /// Reads the first row that matches psWhere into the fields; true when there was one.
        /// </summary>
        public virtual bool Sql_Select(string psWhere)
        {
            p_SqlExec(this.sqlTablasRoot.p_Sql_Select(psWhere));
            return nInd != 1;
        }
        public virtual SalDecimal Sql_Insert()
        {
            return p_SqlExec(this.sqlTablasRoot.p_Sql_Insert());
        }
        public virtual SalDecimal Sql_Update(string psWhere)
        {
            return p_SqlExec(this.sqlTablasRoot.p_Sql_Update(psWhere));
        }

        private class SqlExecContext : SalFunctionContext
        {
            public string psSql;
            public SqlExecContext(IVariableLookup pCtx) : base(pCtx) { }
        }

    }
}
