/*
 * Reads document records from ARCHIVOS joined with ARCHIVOS_CAT into this object's public fields,
 * through the SQL handle kept in hSqlBucle. fLeer fetches one record by id. fBusqueda prepares and
 * executes a query by policy id, and fBusquedaLeerSig then fetches one row per call, so fBusqueda
 * must run before those fetches and the fields hold only the latest row. The INTO clause names
 * these fields. Each context object is built on this instance and carries the bind variables of
 * its own statement.
 */
using System;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
    /// <summary>
    /// class obvevio::cDOC_SEG
    /// </summary>
    public class cDOC_SEG: cBaseApiSQL, IcDOC_SEG
    {
        /// <summary>
        /// The handle stays open between fBusqueda and the calls to fBusquedaLeerSig, and both
        /// fetch paths read from it.
        /// </summary>
        public SqlHandle hSqlBucle = new SqlHandle();
        public string sListaVars = string.Empty;
        public string sOperacion = string.Empty;
        public SalDecimal nID_ARCHIVO = default(SalDecimal);
        public string sDESCRIPCION = string.Empty;
        public string sNOMBRE = string.Empty;
        public string sEXTENSION = string.Empty;
        public string sNOMBRE_INTERNO = string.Empty;
        public string sCATEGORIA = string.Empty;
        private IcDOC_SEG root;

        #region Constructors

        public cDOC_SEG()
        {
            root = this;
        }

        public cDOC_SEG(IcDOC_SEG alternateRoot): base((IcBaseApiSQL) alternateRoot)
        {
            root = alternateRoot;
        }

        /// <summary>
        /// Holds the bind variables for fLeer's statement. The field names must match :pnID_ARCHIVO
        /// in the SQL text.
        /// </summary>
        private class ArchivoContext: SalFunctionContext
        {
            public ArchivoContext(IVariableLookup pCtx): base(pCtx)
            {
            }

            public SalDecimal pnID_ARCHIVO;
            public string sSql;
        }

        /// <summary>
        /// Holds :pIdPoliza for fBusqueda, plus the WHERE text that is built up before it is
        /// appended to the SQL.
        /// </summary>
        private class fBusquedaContext: SalFunctionContext
        {
            public fBusquedaContext(IVariableLookup pCtx): base(pCtx)
            {
            }

            public SalDecimal pIdPoliza;
            public string sSql;
            public string sWhere;
        }

        /// <summary>
        /// This context has no variables of its own; it is used for the row fetch in
        /// fBusquedaLeerSig.
        /// </summary>
        private class EmptyContext: SalFunctionContext
        {
            public EmptyContext(IVariableLookup pCtx): base(pCtx)
            {
            }

        }
        #endregion

        #region Funciones

        /// <summary>
        /// virtual method obvevio::cDOC_SEG.fReset
        /// </summary>
        public virtual SalDecimal fReset()
        {
            SalDecimal gs = (SalDecimal) 0M;

            // Only the id is cleared, so the other fields keep the previous record's values until
            // a fetch overwrites them.
            nID_ARCHIVO = (SalDecimal) 0M;
            return (SalDecimal) gs;
        }

        /// <summary>
        /// virtual method obvevio::cDOC_SEG.fBusqueda
        /// </summary>
        public virtual bool fBusqueda(SalDecimal pIdPoliza)
        {
            bool gs = false;
            fBusquedaContext ctx;

            ctx = new fBusquedaContext(this);
            ctx.pIdPoliza = pIdPoliza;
            ctx.sSql = String.Empty;
            ctx.sWhere = String.Empty;
            App.ConectaHandleErp(ref hSqlBucle);

            // The policy condition is joined to this base clause through b.DSAND.
            ctx.sWhere = " WHERE A.ID_ARCHIVO > 0 ";
            if ((decimal) ctx.pIdPoliza != 0.0M) {
                b.DSAND(ref ctx.sWhere, (string) "A.ID_POLIZA = :pIdPoliza ");
            }
            else {
                // A policy id of 0 does not stop the call. A detail with code 000012 is added to
                // the response metadata, and the query still runs over every archive with a
                // positive id.
                App.ccWSI__Meta.AddDetails((string) "000012", (string) "Falta indicar el identificador de póliza", (SalDecimal) 2M);
            }

            // The fourth column takes up to four characters after the first dot found at or after
            // position LENGTH-4. Example: for 'doc.pdf' the length is 7, so the search starts at
            // 3, finds the dot at 4, and SUBSTR from 5 gives 'pdf'. A name with no dot there gives
            // INSTR 0, so SUBSTR starts at 1 and 'readme' gives 'read'.
            ctx.sSql = "SELECT A.ID_ARCHIVO, A.DESCRIPCION, A.NOMBRE,\r\nSUBSTR(A.NOMBRE_INTERNO, INSTR( A.NOMBRE_INTERNO, '.',LENGTH( A.NOMBRE_INTERNO )-4)+1,4),\r\nA.NOMBRE_INTERNO,  C.CATEGORIA\r\nINTO\r\n:nID_ARCHIVO, :sDESCRIPCION, :sNOMBRE, :sEXTENSION,\r\n:sNOMBRE_INTERNO, :sCATEGORIA\r\nFROM ARCHIVOS A\r\n  INNER JOIN ARCHIVOS_CAT C ON A.ID_CATEGORIA = C.ID_CATEGORIA\r\n" + ctx.sWhere;
            b.ccLogger.SaveToLogWS((string) ctx.sSql);
            App.DSSqlPrepare(hSqlBucle, (string) ctx.sSql);
            Gupta.TD.Runtime.Flat.Sql.VarSetup(hSqlBucle, new SalContext((IVariableLookup) ctx));
            App.DSSqlExecute(hSqlBucle);
            // gs is never changed, so this always returns false; rows are read through
            // fBusquedaLeerSig.
            return gs;
        }

        /// <summary>
        /// virtual method obvevio::cDOC_SEG.fLeer
        /// </summary>
        public virtual bool fLeer(SalDecimal pnID_ARCHIVO)
        {
            SalDecimal nInd = (SalDecimal) 0M;
            ArchivoContext ctx;

            ctx = new ArchivoContext(this);
            ctx.pnID_ARCHIVO = pnID_ARCHIVO;
            fReset();
            App.ConectaHandleErp(ref hSqlBucle);
            ctx.sSql = "SELECT A.ID_ARCHIVO, A.DESCRIPCION, A.NOMBRE,\r\nSUBSTR(A.NOMBRE_INTERNO, INSTR( A.NOMBRE_INTERNO, '.',LENGTH( A.NOMBRE_INTERNO )-4)+1,4),\r\nA.NOMBRE_INTERNO,  C.CATEGORIA\r\nINTO\r\n:nID_ARCHIVO, :sDESCRIPCION, :sNOMBRE, :sEXTENSION,\r\n:sNOMBRE_INTERNO, :sCATEGORIA\r\nFROM ARCHIVOS A\r\n  INNER JOIN ARCHIVOS_CAT C ON A.ID_CATEGORIA = C.ID_CATEGORIA\r\n WHERE A.ID_ARCHIVO = :pnID_ARCHIVO ";
            b.ccLogger.SaveToLogWS((string) ctx.sSql);
            App.DSSqlPrepare(hSqlBucle, (string) ctx.sSql);
            Gupta.TD.Runtime.Flat.Sql.VarSetup(hSqlBucle, new SalContext((IVariableLookup) ctx));
            App.DSSqlExecute(hSqlBucle);
            Gupta.TD.Runtime.Flat.Sql.FetchNext(hSqlBucle, ref nInd, new SalContext((IVariableLookup) ctx));
            // FetchNext sets nInd to 1 when no row came back, so a true result means a record was
            // read into the fields.
            return nInd != 1;
        }

        /// <summary>
        /// virtual method obvevio::cDOC_SEG.fBusquedaLeerSig
        /// 0 Sin datos, 1 Leido datos
        /// </summary>
        public virtual SalDecimal fBusquedaLeerSig()
        {
            SalDecimal nInd = (SalDecimal) 0M;

            Gupta.TD.Runtime.Flat.Sql.FetchNext(hSqlBucle, ref nInd, new SalContext((IVariableLookup) new EmptyContext(this)));
            // The fetch indicator is inverted: indicator 1 (no row) gives 0 and anything else
            // gives 1. This matches loops that continue while the result is 1.
            return (SalDecimal) (nInd == 1 ? 0M : 1M);
        }
        #endregion
    }
}
