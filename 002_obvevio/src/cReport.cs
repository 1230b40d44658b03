using System;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.Flat;

namespace obvevio
{
	/// <summary>
	/// Wraps one Crystal report object, holds the WHERE conditions and FROM/JOIN text built up for
	/// it, and logs it and its subreports on to the database. Members that use oReport need Ini
	/// first, which assigns it.
	/// </summary>
	public class cReport : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcReport, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

#region Rellamada al IcReport si se ha definido una alternateRoot
		/// <summary>
		/// Points to this instance or to the alternateRoot given to the constructor.
		/// </summary>
		private IcReport root;
#endregion

#region IcReport
		public GalbeRex.CrystalNet.ICReport oReport = null;
		public string sReport = string.Empty;
		public string sCondicionWhere = string.Empty;
		public string sSQL_INNER_JOIN = string.Empty;
		/// <summary>
		/// The report object oReport points to once Ini has run.
		/// </summary>
		public GalbeRex.CrystalNet.CReport oCrystalReport = new GalbeRex.CrystalNet.CReport();
		/// <summary>
		/// The report's own SQL, read by Ini; p_ChangeSQL builds on it and ResetSQL restores it.
		/// </summary>
		public string sSQL_Report = string.Empty;
#endregion

#region Funcion_local
		public bool bOk = false;
		public cReport()
			: base()
		{
			this.root = this;
		} // constructor
#endregion

#region constructor_(alternateRoot)
		public cReport(IcReport alternateRoot)
			: base()
		{
			this.root = alternateRoot;
		} // constructor alternateRoot
#endregion


		/// <summary>
		/// Shared by every instance and set only after a successful LogonServer, so a later failed
		/// logon leaves the previous values in place.
		/// </summary>
		public static string sOdbcDbName = string.Empty;
		public static string sOdbcUser = string.Empty;
		public static string sOdbcPassword = string.Empty;

		/// <summary>
		/// Opens the report file psReport.
		/// </summary>
		public virtual bool Ini(string psReport)
		{
			bool result = false;
			this.oReport = this.oCrystalReport;
			this.sReport = psReport;
			result = this.oReport.Ini(psReport);
			if (result)
			{
				this.sSQL_Report = this.LeerSql();
			} // if
			return result;
		} // Ini

		public virtual bool CambiarOrden(string psName, Gupta.TD.Runtime.SalSystem.SalDecimal pnSortFieldN, Gupta.TD.Runtime.SalSystem.SalDecimal bAscending)
		{
			bool result = false;
			// The decimal sort index and direction are converted to Int32 for the report call, so
			// any fractional part does not reach it.
			result = this.oReport.SetOrder(psName, System.Convert.ToInt32(pnSortFieldN), System.Convert.ToInt32(bAscending));
			return result;
		} // CambiarOrden

		public virtual bool CambiarFormula(string psNombre, string psFormula)
		{
			bool result = false;
			result = this.oReport.SetFormula(psNombre, psFormula);
			return result;
		} // CambiarFormula

		/// <summary>
		/// The outcome is kept in bOk as well as returned, so callers can check it later.
		/// </summary>
		public virtual bool CambiarSql(string sQuery)
		{
			bool result = false;
			this.bOk = this.oReport.SetSql(sQuery);
			result = this.bOk;
			return result;
		} // CambiarSql

		public virtual bool AsignaParametro(Gupta.TD.Runtime.SalSystem.SalDecimal nParametro, string sValor)
		{
			bool result = false;
			this.bOk = this.oReport.SetParameter(System.Convert.ToInt32(nParametro), sValor);
			result = this.bOk;
			return result;
		} // AsignaParametro

		/// <summary>
		/// Always returns true here; subclasses override it to set their own report parameters.
		/// </summary>
		public virtual bool p_AsignaParametros()
		{
			bool result = false;
			// propiedad virtual
			result = true;
			return result;
		} // p_AsignaParametros

		public virtual string LeerFormula(string psNombre)
		{
			string result;
			// Lee el contenido de una fórmula de Crystal.
			result = string.Empty;
			result = this.oReport.GetFormula(psNombre);
			return result;
		} // LeerFormula

		public virtual string LeerSql()
		{
			string result;
			// Lee la sentencia SQL de la creación del Report.
			result = string.Empty;
			result = this.oReport.GetSql();
			return result;
		} // LeerSql

		public virtual bool Fin()
		{
			bool result;
			result = false;
			result = this.oReport.Fin();
			return result;
		} // Fin

		/// <summary>
		/// Joins conditions with " AND ". For example, "A=1" and then "B=2" give "A=1 AND B=2". The
		/// first condition gets no leading AND because the text starts empty.
		/// </summary>
		public virtual bool AddCondicion(string psCondicion)
		{
			bool result = false;
			if (this.sCondicionWhere != "")
			{
				this.sCondicionWhere = this.sCondicionWhere + " AND ";
			} // if
			this.sCondicionWhere = this.sCondicionWhere + psCondicion;
			result = true;
			return result;
		} // AddCondicion

		/// <summary>
		/// Sets the data source, prefixes each table location with the uppercased user name, then
		/// logs on. The shared credentials and subreport logons are set only when that logon
		/// succeeds.
		/// </summary>
		public virtual bool LogonServer(string psDbName, string psUser, string psPassword)
		{
			bool result = false;
			Gupta.TD.Runtime.SalSystem.SalDecimal i = new Gupta.TD.Runtime.SalSystem.SalDecimal(0);
			Gupta.TD.Runtime.SalSystem.SalDecimal nNumTablas = new Gupta.TD.Runtime.SalSystem.SalDecimal(0);
			Gupta.TD.Runtime.SalSystem.SalDecimal y = new Gupta.TD.Runtime.SalSystem.SalDecimal(0);
			Gupta.TD.Runtime.SalSystem.SalDecimal nCountSubInformes = new Gupta.TD.Runtime.SalSystem.SalDecimal(0);
			// Uppercased first, so both the connection string and the "USER." table prefixes use
			// the same case.
			psUser = Gupta.TD.Runtime.Flat.Sal.StrUpperX(psUser);
			this.oReport.SetDataSource("Database=" + psDbName + ";;UserId=" + psUser + ";;Password=" + psPassword);
			nNumTablas = this.oReport.Count("tables");
			for (i = 0; i < nNumTablas; i += 1)
			{
				// Each location becomes "USER." plus the current location, unless it already
				// has that prefix from an earlier call on this report.
				if (!this.oReport.GetTableLocation(System.Convert.ToInt32(i)).StartsWith(psUser + "."))
				{
					this.oReport.SetTableLocation(System.Convert.ToInt32(i), psUser + "." + this.oReport.GetTableLocation(System.Convert.ToInt32(i)));
				}
			} // for i
			if (this.oReport.LogonServer("", "", psDbName, psUser, psPassword))
			{
				cReport.sOdbcDbName = psDbName;
				cReport.sOdbcUser = psUser;
				cReport.sOdbcPassword = psPassword;
				nCountSubInformes = this.oReport.Count("subreports");
				for (y = 0; y < nCountSubInformes; y += 1)
				{
					// Subreports are logged on one at a time with the shared credentials just
					// stored, then get the same "USER." table prefix.
					this.oReport.LogonSubreportServer(System.Convert.ToInt32(y), "", "", cReport.sOdbcDbName, cReport.sOdbcUser, cReport.sOdbcPassword);
					nNumTablas = this.oReport.CountSubreport(System.Convert.ToInt32(y), "tables");
					for (i = 0; i < nNumTablas; i += 1)
					{
						if (!this.oReport.GetSubreportTableLocation(System.Convert.ToInt32(y), System.Convert.ToInt32(i)).StartsWith(psUser + "."))
						{
							this.oReport.SetSubreportTableLocation(System.Convert.ToInt32(y), System.Convert.ToInt32(i), 
									psUser + "." + this.oReport.GetSubreportTableLocation(System.Convert.ToInt32(y), System.Convert.ToInt32(i)));
						}
					} // for i
				} // for y
				result = true;
			}
			else
			{
				result = false;
			} // if
			return result;
		} // logonServer

		/// <summary>
		/// Clears both the WHERE conditions and the join text, so the next Join_Inner or Join_Left
		/// starts again from a main table.
		/// </summary>
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal p_Reset()
		{
			Gupta.TD.Runtime.SalSystem.SalDecimal result = new Gupta.TD.Runtime.SalSystem.SalDecimal(0);

			// Elimina las condiciones where que haya.
			this.sCondicionWhere = "";
			this.sSQL_INNER_JOIN = "";

			return result;
		} // p_Reset

		/// <summary>
		/// Applies the joins and conditions built up with Join_Inner, Join_Left and AddCondicion
		/// to the report's SQL.
		/// </summary>
		public virtual bool p_ChangeSQL()
		{
			string sSql = string.Empty;
			return this.p_ChangeSQL_Ex(this.sSQL_INNER_JOIN, this.sCondicionWhere, true, ref sSql);
		} // p_ChangeSQL

		/// <summary>
		/// Builds on the report's own SQL: psSql_Inner_Join, when given, replaces its FROM, and
		/// psCondicionWhere is added to its WHERE with " AND ", before any ORDER BY.
		/// </summary>
		public virtual bool p_ChangeSQL_Ex(string psSql_Inner_Join, string psCondicionWhere, bool pbCambiarSqlReport, ref string psSql)
		{
			bool result = true;
			System.Text.RegularExpressions.Match oPartes = System.Text.RegularExpressions.Regex.Match(this.sSQL_Report,
					@"^(.*?\s)FROM\s(.*?)(?:\sWHERE\s(.*?))?(\sORDER\s+BY\s.*)?$",
					System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			string sFrom = psSql_Inner_Join != "" ? psSql_Inner_Join : oPartes.Groups[2].Value;
			string sWhere = oPartes.Groups[3].Value;
			if (sWhere != "" && psCondicionWhere != "")
			{
				sWhere = sWhere + " AND ";
			} // if
			sWhere = sWhere + psCondicionWhere;
			psSql = oPartes.Success ? oPartes.Groups[1].Value + "FROM " + sFrom + (sWhere != "" ? " WHERE " + sWhere : "") + oPartes.Groups[4].Value : this.sSQL_Report;
			if (pbCambiarSqlReport)
			{
				result = this.CambiarSql(psSql);
			} // if
			return result;
		} // p_ChangeSQL_Ex

		/// <summary>
		/// Clears the joins and conditions and gives the report back its own SQL.
		/// </summary>
		public virtual bool ResetSQL()
		{
			this.p_Reset();
			return this.CambiarSql(this.sSQL_Report);
		} // ResetSQL

		public virtual bool CambiarSqlSubReport(string psSubReportName, string psQuery)
		{
			bool result = false;
			this.bOk = this.oReport.SetSubreportSql(psSubReportName, psQuery);
			result = this.bOk;
			return result;
		} // CambiarSqlSubReport

		public virtual bool CambiarFormulaSeleccion(string psFormulaSeleccion)
		{
			bool result = false;
			this.bOk = this.oReport.SetSelectionFormula(psFormulaSeleccion);
			result = this.bOk;
			return result;
		} // CambiarFormulaSeleccion

		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal GetVersion()
		{
			Gupta.TD.Runtime.SalSystem.SalDecimal result = new Gupta.TD.Runtime.SalSystem.SalDecimal(0);
			result = this.oReport.GetVersion();
			return result;
		} // GetVersion

		/// <summary>
		/// Holds the locals of File_LoadFromBd so the SQL binds (:lsFic, :nFORMATO_EXPORT,
		/// :pnID_PDF) can resolve them by name.
		/// </summary>
		private class LoadFromBdContext : Gupta.TD.Runtime.SalSystem.SalFunctionContext
		{
			// Variables for RECOGER el PDF DE BBDD.
			public System.String sFileName;
			public System.Int32 hFile;
			public System.Int32 hFileW;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nFilePos;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nCharsRead;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nCharsWrite;
			public System.String strBuffer;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nBufferLength;
			public System.String lsFic;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nLen;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nLen2;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nInd;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nOffSet;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nFORMATO_EXPORT;

			public Gupta.TD.Runtime.SalSystem.SalDecimal pnID_PDF;

			public LoadFromBdContext(Gupta.TD.Runtime.SalSystem.IVariableLookup pCtx)
				: base(pCtx)
			{
			}
		}

		/// <summary>
		/// Reads the stored PDF column for pnID_PDF through the shared App.hSql handle, commits,
		/// and returns the value. It returns an empty string when the fetch reports 1 in nInd.
		/// </summary>
		public virtual string File_LoadFromBd(Gupta.TD.Runtime.SalSystem.SalDecimal pnID_PDF)
		{
			string result;
			cReport.LoadFromBdContext context = new cReport.LoadFromBdContext(this);
			context.pnID_PDF = pnID_PDF;
			context.sFileName = string.Empty;
			context.hFile = 0;
			context.hFileW = 0;
			context.nFilePos = 0;
			context.nCharsRead = 0;
			context.nCharsWrite = 0;
			context.strBuffer = string.Empty;
			context.nBufferLength = 0;
			context.lsFic = string.Empty;
			context.nLen = 0;
			context.nLen2 = 0;
			context.nInd = 0;
			context.nOffSet = 0;
			context.nFORMATO_EXPORT = 0;
			SqlHandle PrepareAndExecute_Hsql = obvevio.b.App.hSql;
			SqlStatement PrepareAndExecute_Stmt = new SqlStatement(true);
			PrepareAndExecute_Stmt.SQLStatement = "SELECT PDF, FORMATO_EXPORT FROM INFORMES_PDF INTO :lsFic, :nFORMATO_EXPORT WHERE ID_PDF = :pnID_PDF";
			Gupta.TD.Runtime.Flat.Sql.PrepareAndExecute(PrepareAndExecute_Hsql, PrepareAndExecute_Stmt, new SalContext(context));
			Gupta.TD.Runtime.Flat.Sql.FetchNext(obvevio.b.App.hSql, ref context.nInd, new SalContext(context));
			// The commit runs whether or not a row was found.
			obvevio.b.DSCommit(obvevio.b.App.hSql);
			if (context.nInd == 1)
			{
				result = string.Empty;
			}
			else
			{
				result = context.lsFic;
			} // if

			return result;
		} // File_LoadFromBd

		/// <summary>
		/// Adds to the FROM text. The first call starts from psTablaPrincipal; later calls wrap
		/// what already exists in parentheses and ignore psTablaPrincipal. For example, A then B
		/// then C gives "( A INNER JOIN B ON x ) INNER JOIN C ON y".
		/// </summary>
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal Join_Inner(string psTablaPrincipal, string psTablaJoin, string psCondicion_On)
		{
			Gupta.TD.Runtime.SalSystem.SalDecimal result = new Gupta.TD.Runtime.SalSystem.SalDecimal(0);

			//Si sSQL_INNER_JOIN, entonces es el primer SQL y sino agrupo entre parentesis para ponerlo en el From.
			if (this.sSQL_INNER_JOIN != "")
			{
				this.sSQL_INNER_JOIN = "( " + this.sSQL_INNER_JOIN + " )";
			}
			else
			{
				this.sSQL_INNER_JOIN = psTablaPrincipal;
			}

			// Append INNER JOIN para poder llamar de nuevo a la rutina.
			this.sSQL_INNER_JOIN = this.sSQL_INNER_JOIN + " INNER JOIN " + psTablaJoin + " ON " + psCondicion_On;

			return result;
		} // Join_Inner

		/// <summary>
		/// Works like Join_Inner but uses LEFT JOIN, and shares the same sSQL_INNER_JOIN text, so
		/// inner and left joins can be chained in call order.
		/// </summary>
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal Join_Left(string psTablaPrincipal, string psTablaJoin, string psCondicion_On)
		{
			Gupta.TD.Runtime.SalSystem.SalDecimal result = new Gupta.TD.Runtime.SalSystem.SalDecimal(0);

			//Si sSQL_INNER_JOIN, entonces es el primer SQL y sino agrupo entre parentesis para ponerlo en el From.
			if (this.sSQL_INNER_JOIN != "")
			{
				this.sSQL_INNER_JOIN = "( " + this.sSQL_INNER_JOIN + " )";
			}
			else
			{
				this.sSQL_INNER_JOIN = psTablaPrincipal;
			}

			// Append LEFT JOIN para poder llamar de nuevo a la rutina.
			this.sSQL_INNER_JOIN = this.sSQL_INNER_JOIN + " LEFT JOIN " + psTablaJoin + " ON " + psCondicion_On;

			return result;
		} // Join_Left

		private class AddExtContext : Gupta.TD.Runtime.SalSystem.SalFunctionContext
		{
			public System.String psFile;
			public Gupta.TD.Runtime.SalSystem.SalDecimal pnFormato;
			public System.Int32 hFile;
			public System.Int32 hFileW;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nFilePos;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nCharsRead;
			public System.String strBuffer;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nBufferLength;
			public System.String lsFic;
			public Gupta.TD.Runtime.SalSystem.SalDate dtFec;
			public Gupta.TD.Runtime.SalSystem.SalDecimal nID_PDF;

			public AddExtContext(Gupta.TD.Runtime.SalSystem.IVariableLookup pCtx)
				: base(pCtx)
			{
			}
		}

		/// <summary>
		/// Maps format 31 to .pdf, 21 to .xls and 14 to .doc, and appends the extension unless the
		/// name already ends with it. Any other format gives an empty extension, so the name is
		/// left unchanged.
		/// </summary>
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal p_File_AddExt(ref System.String psFile, Gupta.TD.Runtime.SalSystem.SalDecimal pnFormato)
		{
			string ext = string.Empty;
			if (pnFormato == 31)
			{
				ext = ".pdf";
			}
			else if (pnFormato == 21)
			{
				ext = ".xls";
			}
			else if (pnFormato == 14)
			{
				ext = ".doc";
			} // if
			// Compares the last four characters. For example, "inf.pdf" with format 31 stays
			// "inf.pdf".
			if (Gupta.TD.Runtime.SalSystem.SalString.RightX(psFile, 4) != ext)
			{
				psFile = psFile + ext;
			} // if
			return new Gupta.TD.Runtime.SalSystem.SalDecimal(0);
		} // p_File_AddExt();

		/// <summary>
		/// Exports the report to the file in format pnFormato (31 PDF, 21 Excel, 14 Word), adding
		/// the extension. Returns 1 when the file has been written.
		/// </summary>
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal File_Export(ref System.String psNombreFichero, Gupta.TD.Runtime.SalSystem.SalDecimal pnFormato)
		{
			this.p_File_AddExt(ref psNombreFichero, pnFormato);
			this.oReport.Save(psNombreFichero, System.Convert.ToInt32(pnFormato));
			return System.IO.File.Exists(psNombreFichero) ? 1 : 0;
		} // File_Export

		/// <summary>
		/// Stores an exported file in INFORMES_PDF through App.hSql and commits. Returns its ID_PDF,
		/// the key File_LoadFromBd reads it back with. The bytes are kept one per character.
		/// </summary>
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal File_SaveToBd(System.String psFile, Gupta.TD.Runtime.SalSystem.SalDecimal pnFormato)
		{
			cReport.AddExtContext context = new cReport.AddExtContext(this);
			context.psFile = psFile;
			context.pnFormato = pnFormato;
			this.p_File_AddExt(ref context.psFile, context.pnFormato);
			context.lsFic = System.IO.File.ReadAllText(context.psFile, System.Text.Encoding.GetEncoding(28591));
			context.nID_PDF = new c_FuncSql().Calcula_ID_hSql(obvevio.b.App.hSql, "INFORMES_PDF", "ID_PDF", "");
			SqlStatement PrepareAndExecute_Stmt = new SqlStatement(true);
			PrepareAndExecute_Stmt.SQLStatement = "INSERT INTO INFORMES_PDF (ID_PDF, PDF, FORMATO_EXPORT) VALUES (:nID_PDF, :lsFic, :pnFormato)";
			Gupta.TD.Runtime.Flat.Sql.PrepareAndExecute(obvevio.b.App.hSql, PrepareAndExecute_Stmt, new SalContext(context));
			obvevio.b.DSCommit(obvevio.b.App.hSql);
			return context.nID_PDF;
		} // File_SaveToBd
	}
}
