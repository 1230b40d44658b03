/*
 * Supports a web-service request that runs against configured databases: cBaseApiWS reads the
 * settings of one API from the [API_<id>] section of wserp30.ini, opens the Dyn, ERP and Conta
 * sessions, keeps every handle it connects in ahSqlB, and commits, rolls back or disconnects them
 * per session. Problems are gathered in cWSI__Meta as coded details with a level, and Result turns
 * those levels into the success flag that GrabarLogApiRecent stores, so Result must run before the
 * request is logged. cLogger appends timestamped lines to a text file and rotates it by day and by
 * size, and cBaseApiWS writes through b.ccLogger. cControlErrores resolves the texts of a SQL
 * error number, with overrides read from errores.txt, and can roll back and disconnect one handle.
 * _LeerDatosApiRest needs nIdApiRest set first, and it opens the Dyn session that
 * TransaccionCancelar, TokenDynamicValidar and GrabarLogApiRecent use.
 */
using System;
using Gupta;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.Flat;
using System.Web;   
namespace obvevio {
	/// <summary>
	/// Holds the outcome of a request: success as "1" or "0", plus a list of coded details, each
	/// with a level and a type word derived from that level.
	/// </summary>
	public  class cWSI__Meta : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWSI__Meta, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass  {
		 /// <summary>
		 /// _derived is this object, or the root passed to the second constructor.
		 /// </summary>
		 IcWSI__Meta _derived;
		public string success = "";
		/// <summary>
		/// Zero-based list. AddDetails writes each new entry at the index after the current upper
		/// bound, so entries keep the order in which they were added.
		/// </summary>
		public SalArray<cWSI__MetaDetails> details = new SalArray<cWSI__MetaDetails>(new Gupta.TD.Runtime.SalSystem.Bounds(0, 2147483648L));
		public cWSI__Meta() {
			_derived = this;
		}
		public cWSI__Meta(IcWSI__Meta alternateRoot) {
			_derived = alternateRoot;
		}
		/// <summary>
		/// Appends one detail and returns 0. The level is stored as a string with no decimals, and
		/// the type follows it: 1 critical, 2 error, 3 warning, anything else info.
		/// </summary>
		public virtual SalDecimal AddDetails(string code, string description, SalDecimal level) {
			SalDecimal nLen;
			SalDecimal vResult = 0;
			nLen = 0;
			// The next free index is 0 for an empty list, else the upper bound plus 1. With
			// entries at 0 and 1 the bound is 1, so the new entry goes to 2.
			if (Sal.ArrayIsEmpty((SalBaseArray)details)) {
				nLen = 0L;
			}
			else {
				Sal.ArrayGetUpperBound((SalBaseArray)details, 1L, ref nLen);
				nLen = nLen + 1;
			}
			((cWSI__MetaDetails)details[(int)nLen]).code = code;
			((cWSI__MetaDetails)details[(int)nLen]).description = description;
			((cWSI__MetaDetails)details[(int)nLen]).level = (SalNumber.ToStrX(level, 0L));
			// Example: level 2 is stored as "2" with type "error"; level 0 or 5 gets "info".
			if (level==1) {
				((cWSI__MetaDetails)details[(int)nLen]).type = "critical";
			}
			else {
				if (level==2) {
					((cWSI__MetaDetails)details[(int)nLen]).type = "error";
				}
				else {
					if (level==3) {
						((cWSI__MetaDetails)details[(int)nLen]).type = "warning";
					}
					else {
						((cWSI__MetaDetails)details[(int)nLen]).type = "info";
					}
				}
			}
			return vResult;
		}
		/// <summary>
		/// Recomputes success on every call, starting from "1", so a detail added after an earlier
		/// call is still counted. Returns true when no detail fails.
		/// </summary>
		public virtual bool Result() {
			SalDecimal nI, nLen;
			bool vResult = false;
			nI = 0;
			nLen = 0;
			success = "1";
			// With no details the loop is skipped and the result is true.
			if (!Sal.ArrayIsEmpty((SalBaseArray)details)) {
				Sal.ArrayGetUpperBound((SalBaseArray)details, 1L, ref nLen);
				// nI starts at -1 and is raised before use, so indexes 0 through the upper bound
				// are each read once. After a failing entry sets nLen to -1, the next test ends
				// the loop.
				nI = -1;
				while (true) {
					if (!(nI < nLen)) break;
					nI = nI + 1;
					// Only levels 1 and 2, critical and error, fail the result. Warnings and info
					// (3, 0 or negative) leave success at "1". Setting nLen to -1 ends the loop at
					// the first failing entry.
					if (SalString.ToNumber(((cWSI__MetaDetails)details[(int)nI]).level)<3 && SalString.ToNumber(((cWSI__MetaDetails)details[(int)nI]).level)>0) {
						success = "0";
						nLen = -1;
					}
				}
			}
			return success=="1";
		}
	}
	/// <summary>
	/// Error context of one SQL failure: the number in nError, its texts in sError, sRazon and
	/// sRemedio, and the handle that Rollback ends.
	/// </summary>
	public  class cControlErrores : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcControlErrores, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass  {
		 IcControlErrores _derived;
		public SqlHandle hSql;
		public SalDecimal nError;
		public SalDecimal nPos;
		public string sError;
		public string sRazon;
		public string sRemedio;
		public string sSql;
		public string sInfoProceso;
		public string sForm;
		public string sFormTitle;
		public string sApp;
		public string sAppTitle;
		public SalDecimal nLen;
		public string sPath;
		public int hFile;
		public SqlHandle hSqlNULL;
		public bool bDlgShowSqlError_Activa;
		public string sIdProceso_Ctrol_Errores;
		public string sLastIdProceso;
		public SalDate dtStartTime;
		public SalDate dtElapsedTime;
		public string sElapsedTime;
		public string sTotalTime;
		// Texts of the error in nError, then the errores.txt override of p_Get_InfoExtended.
		public virtual SalDecimal Get_ErrorInfo() {
			// sError gets the text of nError. The two ErrorText calls fill sRazon and sRemedio, up
			// to 1024 characters each, with nLen passed to receive a length.
			sError = SqlHandle.GetErrorTextX((long)(decimal)nError);
			SqlHandle.ErrorText((long)(decimal)nError, 2L, ref sRazon, 1024L, ref nLen);
			SqlHandle.ErrorText((long)(decimal)nError, 4L, ref sRemedio, 1024L, ref nLen);
			// The override step runs last so that it can replace sError, or switch nError to
			// another number and re-read all three texts.
			return p_Get_InfoExtended();
		}
		/// <summary>
		/// Returns 0. Reads the key named by nError with no decimals, for example "601", from
		/// [ERRORES] in errores.txt of the current directory. sPath is left holding that directory.
		/// </summary>
		public virtual SalDecimal p_Get_InfoExtended() {
			string sTmp;
			SalDecimal nTmp;
			string sCurrObjType;
			SalDecimal vResult = 0;
			sTmp = "";
			nTmp = 0;
			sCurrObjType = "";
			SalFile.GetCurrentDirectory(ref sPath);
			SalFile.GetProfileString("ERRORES", SalNumber.ToStrX(nError, 0L), "", ref sTmp, sPath + "\\errores.txt");
			// A found override only replaces sError; sRazon and sRemedio keep the runtime's texts.
			if (sTmp != "") {
				sError = sTmp;
			}
			else {
				// Otherwise, when sRazon contains "ERROR.SQL", the text that
				// b.DSGetDelimitedString returns for the markers "ERROR" and "NOT FOUND" is read
				// as a number and made positive (-601 becomes 601). It is stored in nError and the
				// three texts are read again for it.
				if (SalString.Scan(sRazon, "ERROR.SQL")!=-1) {
					sCurrObjType = b.DSGetDelimitedString(sRazon, "ERROR", "NOT FOUND");
					nTmp = SalString.ToNumber(sCurrObjType);
					if (nTmp < 0) {
						nTmp = nTmp * -1;
					}
					nError = nTmp;
					sError = SqlHandle.GetErrorTextX((long)(decimal)nError);
					SqlHandle.ErrorText((long)(decimal)nError, 2L, ref sRazon, 1024L, ref nLen);
					SqlHandle.ErrorText((long)(decimal)nError, 4L, ref sRemedio, 1024L, ref nLen);
				}
			}
			return vResult;
		}
		/// <summary>
		/// Returns 0. Does nothing when hSql is the same object as hSqlNULL; otherwise it executes
		/// ROLLBACK on that handle and then disconnects it.
		/// </summary>
		public virtual SalDecimal Rollback() {
			RollbackContext ctx = new RollbackContext(this);
			SalDecimal vResult = 0;
			if (!ReferenceEquals(hSql, hSqlNULL)) {
				Sql.PrepareAndExecute(hSql, new SqlStatement(true) {
					SQLStatement = "ROLLBACK"}, new SalContext(ctx));
				Sql.Disconnect(hSql);
			}
			return vResult;
		}
		#pragma warning disable
		public virtual void __n29d12fe0a0d115a7889bdf39() {
		}
		#pragma warning restore
		/// <summary>
		/// Call context handed to the SQL call through SalContext; it adds no variables of its own.
		/// </summary>
		class RollbackContext : Gupta.TD.Runtime.SalSystem.SalFunctionContext {
			public RollbackContext(Gupta.TD.Runtime.SalSystem.IVariableLookup pCtx) : base(pCtx) {
			}
		}
	}
	/// <summary>
	/// Writes timestamped lines to a rotating log file. The shared instance is the static ccLogger.
	/// </summary>
	public  class cLogger : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcLogger, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass  {
		 IcLogger _derived;
		public int hFile;
		public string sFileActual;
		public string sFileName;
		public string sPath;
		public string sInfoProceso;
		public string sIdProceso_Ctrol_Errores;
		public string sLastIdProceso;
		public SalDate dtStartTime;
		public SalDate dtElapsedTime;
		public string sElapsedTime;
		public string sTotalTime;
		public SalDecimal nError;
		/// <summary>
		/// A value of 1, set by Ini, turns logging on. Any other value makes SaveToLogWS return 0
		/// without writing.
		/// </summary>
		public SalDecimal bRegistroLogActivo;
		/// <summary>
		/// One instance shared by every caller of cLogger.ccLogger.
		/// </summary>
		public static cLogger ccLogger = new cLogger();
		/// <summary>
		/// Returns 0. Reads LoggerActivo from [General] of wserp30.ini in the current directory,
		/// defaulting to "N". "s" or "S" sets bRegistroLogActivo to 1; any other value leaves it
		/// unchanged, so Ini can turn logging on but never off.
		/// </summary>
		public virtual SalDecimal Ini() {
			int nTmp = 1;
			string sTmp;
			string sTmp2;
			SalDecimal vResult = 0;
			sTmp = "";
			sTmp2 = "";
			SalFile.GetCurrentDirectory(ref sTmp);
			SalFile.GetProfileString("General", "LoggerActivo", "N", ref sTmp2, sTmp + "\\wserp30.ini");
			if (Sal.StrUpperX(sTmp2)== "S") {
				bRegistroLogActivo = (decimal)nTmp;
			}
			return vResult;
		}
		/// <summary>
		/// The setters below only store their argument and return 0. The stored times are read by
		/// _RecalcularTiempos, and sInfoProceso is written into each log line.
		/// </summary>
		public virtual SalDecimal Set_dtElapsedTime(SalDate dtElapsed) {
			SalDecimal vResult = 0;
			dtElapsedTime = dtElapsed;
			return vResult;
		}
		public virtual SalDecimal Set_dtStartTime(SalDate dtInicio) {
			SalDecimal vResult = 0;
			dtStartTime = dtInicio;
			return vResult;
		}
		public virtual SalDecimal Set_InfoProceso(string psInfoProceso) {
			SalDecimal vResult = 0;
			sInfoProceso = psInfoProceso;
			return vResult;
		}
		public virtual SalDecimal Set_nIdProceso_Ctrol_Errores(string sIdProceso) {
			SalDecimal vResult = 0;
			sIdProceso_Ctrol_Errores = sIdProceso;
			return vResult;
		}
		/// <summary>
		/// Returns 0 and requires sPath, which SaveToLogWS sets. The target folder is DirLog from
		/// [General] of wsmarca30.ini in sPath, created if it is absent.
		/// </summary>
		public virtual SalDecimal _DoLogFileRotation(string sFileActual) {
			string sTmp, sFullFileName;
			SalDate currDate;
			string sYear, sMonth, sDay, sHours, sMinutes, sSeconds;
			string sYmdHms;
			SalDecimal vResult = 0;
			sTmp = "";
			sFullFileName = "";
			currDate = new SalDate();
			sYear = "";
			sMonth = "";
			sDay = "";
			sHours = "";
			sMinutes = "";
			sSeconds = "";
			sYmdHms = "";
			//Buscar directorio destino de LOG
			SalFile.GetProfileString("General", "DirLog", "", ref sTmp, sPath + "\\wsmarca30.ini");
			sTmp = sPath + "\\" + sTmp;
			//si no existiera, creamos el directorio
			SalFile.VisDosMakeAllDir(sTmp);
			//obtenemos los datos de fecha y hora para generar el nombre del nuevo archivo LOG
			currDate = (SalDate)System.DateTime.Now;
			sYear = SalNumber.ToStrX(SalDate.Year(currDate), 0L);
			// Each part is padded to two digits by prefixing "00" and keeping the last two
			// characters: month 3 gives "003" and then "03". The year is used as is.
			sMonth = SalString.RightX("00" + SalNumber.ToStrX(SalDate.Month(currDate), 0L), 2L);
			sDay = SalString.RightX("00" + SalNumber.ToStrX(SalDate.Day(currDate), 0L), 2L);
			sHours = SalString.RightX("00" + SalNumber.ToStrX(SalDate.Hour(currDate), 0L), 2L);
			sMinutes = SalString.RightX("00" + SalNumber.ToStrX(SalDate.Minute(currDate), 0L), 2L);
			sSeconds = SalString.RightX("00" + SalNumber.ToStrX(SalDate.Second(currDate), 0L), 2L);
			// The 14-digit stamp, year through seconds, is joined to the folder and sFileName with
			// no separator, so DirLog needs its own trailing separator. The result is the folder,
			// then wserp30, then the stamp, then ".TXT".
			sYmdHms = sYear + sMonth + sDay + sHours + sMinutes + sSeconds;
			//Generamos el nombre del nuevo archivo
			sFullFileName = sTmp + sFileName + sYmdHms + ".TXT";
			//Renombramos el fichero
			SalFile.VisFileRename(sFileActual, sFullFileName);
			//y creamos uno nuevo
			SalFile.VisFileOpen(ref hFile, sFileActual, 4096L);
			SalFile.VisFileClose(hFile);
			return vResult;
		}
		// Appends a line to <current dir>\<DirLog of wserp30.ini>\wserp30.TXT while the log is on.
		public virtual SalDecimal SaveToLogWS(string sLog) {
			string sDir = "";
			// This check comes before the lock, so a disabled logger costs no locking or file
			// access.
			if (bRegistroLogActivo != 1) {
				return 0;
			}
			// The lock on this instance keeps the rotation and append steps of concurrent callers
			// from interleaving.
			lock (this) {
				// The file path is resolved once, on the first write, and reused afterwards. sPath
				// is set here and later used by _DoLogFileRotation.
				if (sFileActual == null || sFileActual == "") {
					SalFile.GetCurrentDirectory(ref sPath);
					SalFile.GetProfileString("General", "DirLog", "", ref sDir, sPath + "\\wserp30.ini");
					SalFile.VisDosMakeAllDir(sPath + "\\" + sDir);
					sFileName = "wserp30";
					// Backslashes become the platform's separator, so the path also works where
					// that separator is "/".
					sFileActual = (sPath + "\\" + sDir + sFileName + ".TXT").Replace('\\', System.IO.Path.DirectorySeparatorChar);
				}
				// Rotation runs before the append, by day first and then by size, so the new line
				// goes into the file that remains after any rename.
				_RotateLogFileByDay();
				_RotateLogFileBySize();
				// Each line is "yyyy-MM-dd HH:mm:ss.fff", then the process info, then the text,
				// separated by single spaces. AppendAllText creates the file if it is missing.
				System.IO.File.AppendAllText(sFileActual, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + sInfoProceso + " " + sLog + System.Environment.NewLine);
			}
			return 1;
		}
		/// <summary>
		/// Passes through to SaveToLogWS and returns its result.
		/// </summary>
		public virtual SalDecimal SaveToLogWS_EndLine___BORRAR20230330(string sLog) {
			return SaveToLogWS(sLog);
		}
		/// <summary>
		/// Starts a new timing run by setting both times to now, so the next _RecalcularTiempos
		/// measures from here.
		/// </summary>
		public virtual SalDecimal Reset() {
			sInfoProceso = "";
			dtStartTime = (SalDate)System.DateTime.Now;
			dtElapsedTime = dtStartTime;
			return 0;
		}
		// A log written on an earlier day is rotated before the first line of today.
		public virtual SalDecimal _RotateLogFileByDay() {
			System.IO.FileInfo fi = new System.IO.FileInfo(sFileActual);
			// Only the date part is compared. A file last written yesterday at 23:59 is rotated on
			// today's first write; one written earlier today is not.
			if (fi.Exists && fi.LastWriteTime.Date < System.DateTime.Today) {
				_DoLogFileRotation(sFileActual);
			}
			return 0;
		}
		// A log of more than 10 MB is rotated.
		public virtual SalDecimal _RotateLogFileBySize() {
			System.IO.FileInfo fi = new System.IO.FileInfo(sFileActual);
			// 10485760 is 10 × 1024 × 1024 bytes. The size check runs after the day check, so a
			// file just rotated by day is empty here.
			if (fi.Exists && fi.Length > 10485760L) {
				_DoLogFileRotation(sFileActual);
			}
			return 0;
		}
		/// <summary>
		/// Returns 0. sTotalTime is the span since dtStartTime and sElapsedTime the span since the
		/// previous call, both converted to numbers and formatted with 11 decimals. dtElapsedTime
		/// then moves to now, so each call measures only its own interval.
		/// </summary>
		public virtual SalDecimal _RecalcularTiempos() {
			SalDate dtCurrent;
			SalDecimal nLen;
			SalDecimal vResult = 0;
			dtCurrent = new SalDate();
			nLen = new SalDecimal();
			nLen = 11;
			dtCurrent = (SalDate)System.DateTime.Now;
			sTotalTime = SalNumber.ToStrX((SalDecimal)(System.DateTime.Now - dtStartTime), (long)(decimal)nLen);
			sElapsedTime = SalNumber.ToStrX((SalDecimal)(dtCurrent - dtElapsedTime), (long)(decimal)nLen);
			dtElapsedTime = dtCurrent;
			return vResult;
		}
	}
	public partial class cBaseApiWS : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcBaseApiWS, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass  {
		 IcBaseApiWS _derived;
		public SalDecimal nIdApiRest;  
		public string sTokenDynamic;  
		public bool bTokenDynamicValido;  
		public SalDecimal nRECENCT_C_ID_REG_C;
		public string sID_Transaccion;
		public SalConnection hSesionErp;   
		public SalConnection hSesionConta;   
		public SalConnection hSesionDyn;   
		public SqlHandle hSql;  
		public SqlHandle hSqlConta;  
		public SqlHandle hSqlDynamic;  
		public SqlHandle hSqlNull;  
		public SqlHandle hSql1;  
		public SqlHandle hSql2;  
		public SqlHandle hSql3;  
		public SqlHandle hSql4;  
		public SqlHandle hSql5;  
		/// <summary>
		/// Registry of every handle connected through _ConectaHandle. _DesconectaHandles uses it to
		/// find the handles of a session.
		/// </summary>
		public SalArray<SqlHandle> ahSqlB;  
		public SalDecimal nTotSqlB;  
		public SqlHandle hSqlConta1;  
		public string sTmp;  
		public string sTmp1;  
		public string sTmp2;  
		public SalDecimal nTmp;  
		public SalDecimal nTmp1;  
		public SalDecimal nTmp2;  
		public SalDecimal nTmp3;  
		public SalDecimal nTmp4;  
		public SalDecimal nTmp5;  
		public bool bTmp;  
		public bool bTmp1;  
		public bool bTmp2;  
		public SalDate dtTmp;  
		public SalDate dtTmp1;  
		public SalDate dtTmp2;  
		public SalDate dtHoy;  
		public string sSql;  
		public string sUsuarioNombre;  
		public bool bPerfilSoftware_ERP;  
		public bool bPerfilSoftware_SEG;  
		public string sAPI_PerfilSoftware;  
		public string sAPI_url_base;  
		public bool bEntornoProduccion;  
		public string sErp_DataSource;  
		public string sErp_UsuarioBBDD;  
		public string sErp_UsuarioBBDD_API;  
		public string sConta_DataSource;  
		public string sConta_UsuarioBBDD;  
		public string sConta_UsuarioBBDD_API;  
		public string sConta_EMPCOD;  
		public bool bDebug;  
		public SalDecimal nDebug;  
		public string sDebug;  
		public SalDate dtDebug;
		public cWSI__Meta ccWSI__Meta;
		public string strIdProceso;  
		public SalDate dtFechaPeticion;
		public bool bTransaccionCancelar;  
		/// <summary>
		/// Set by TransaccionCancelar. Once it is true, the Finalizar methods skip their commits
		/// and fFinTransaccion returns 0.
		/// </summary>
		public bool bTransaccionCancelada;  
		public bool bProcesoCancelado;  
		public bool bSessionDynamicAbierta;  
		public bool bTransaccionDynamic;  
		public bool bTransaccionERP;  
		public bool bTransaccionConta;  
		public bool bRequiereConexConta;  
		public SalDecimal nPLA_LROE;
		public string sCERTIFICA_PATH;  
		public string sCERTIFICA_CLAVE;  
		public string sCURL_PATH;  
		public cSETUP_ERP ccSETUP;
		public string sDirDocumentos;
		public string sDirDescargas;
		/// <summary>
		/// Starts every handle as an object and every setting string as "", so later code can
		/// concatenate them and compare them with "" before any configuration is read.
		/// </summary>
		public cBaseApiWS() {
			_derived = this;
			ccWSI__Meta = new cWSI__Meta();
			ahSqlB = new SalArray<SqlHandle>(new Gupta.TD.Runtime.SalSystem.Bounds(0, 2147483648L));
			hSql = new SqlHandle(); hSqlConta = new SqlHandle(); hSqlDynamic = new SqlHandle(); hSqlNull = new SqlHandle();
			hSql1 = new SqlHandle(); hSql2 = new SqlHandle(); hSql3 = new SqlHandle(); hSql4 = new SqlHandle(); hSql5 = new SqlHandle();
			hSqlConta1 = new SqlHandle();
			sTokenDynamic = ""; sID_Transaccion = ""; sAPI_PerfilSoftware = ""; sAPI_url_base = "";
			sErp_DataSource = ""; sErp_UsuarioBBDD = ""; sErp_UsuarioBBDD_API = "";
			sConta_DataSource = ""; sConta_UsuarioBBDD = ""; sConta_UsuarioBBDD_API = ""; sConta_EMPCOD = "";
			sDirDocumentos = ""; sDirDescargas = ""; strIdProceso = "";
		}
		// Per-API settings of the IdApiRest header, from the [API_<id>] section of wserp30.ini.
		public virtual SalDecimal _LeerDatosApiRest() {
			string sDir = "", sIni, sSeccion, sTmpIni = "";
			SalFile.GetCurrentDirectory(ref sDir);
			sIni = sDir + "\\wserp30.ini";
			// With nIdApiRest 7 the section is [API_7]. PerfilSoftware sets the ERP or SEG flag
			// case-insensitively, and EntornoProduccion turns production on only for "S" or "s".
			sSeccion = "API_" + SalNumber.ToStrX(nIdApiRest, 0L);
			SalFile.GetProfileString(sSeccion, "PerfilSoftware", "", ref sAPI_PerfilSoftware, sIni);
			bPerfilSoftware_ERP = Sal.StrUpperX(sAPI_PerfilSoftware) == "ERP";
			bPerfilSoftware_SEG = Sal.StrUpperX(sAPI_PerfilSoftware) == "SEG";
			SalFile.GetProfileString(sSeccion, "EntornoProduccion", "N", ref sTmpIni, sIni);
			bEntornoProduccion = Sal.StrUpperX(sTmpIni) == "S";
			SalFile.GetProfileString(sSeccion, "URLBase", "", ref sAPI_url_base, sIni);
			SalFile.GetProfileString(sSeccion, "Erp_DataSource", "", ref sErp_DataSource, sIni);
			SalFile.GetProfileString(sSeccion, "Erp_UsuarioBBDD", "", ref sErp_UsuarioBBDD, sIni);
			SalFile.GetProfileString(sSeccion, "Erp_UsuarioBBDD_API", "", ref sErp_UsuarioBBDD_API, sIni);
			SalFile.GetProfileString(sSeccion, "Conta_DataSource", "", ref sConta_DataSource, sIni);
			SalFile.GetProfileString(sSeccion, "Conta_UsuarioBBDD", "", ref sConta_UsuarioBBDD, sIni);
			SalFile.GetProfileString(sSeccion, "Conta_UsuarioBBDD_API", "", ref sConta_UsuarioBBDD_API, sIni);
			SalFile.GetProfileString(sSeccion, "Conta_EMPCOD", "", ref sConta_EMPCOD, sIni);
			// DirDocumentos and DirDescargas are taken relative to the current directory; an empty
			// value gives the directory plus a trailing backslash.
			SalFile.GetProfileString(sSeccion, "DirDocumentos", "", ref sTmpIni, sIni);
			sDirDocumentos = sDir + "\\" + sTmpIni;
			SalFile.GetProfileString(sSeccion, "DirDescargas", "", ref sTmpIni, sIni);
			sDirDescargas = sDir + "\\" + sTmpIni;
			// The process id and request time are set before the logger's process info, which
			// includes the id. The method returns the result of opening the Dyn session, 1 or 0.
			SetIdProceso();
			SetFechaPeticion();
			b.ccLogger.Set_InfoProceso(sSeccion + " " + strIdProceso);
			return TransaccionWS_DynamicIniciar();
		}
		// Opens a session on a data source named in the settings; the server and port come from
		// the [BaseDatos] section of wserp30.ini.
		public virtual bool _CrearSesion(ref SalConnection phSession, string psDataSource, string psUsuarioBBDD) {
			ConnectionContext ctx = new ConnectionContext(this);
			string sPuerto = "";
			ctx.sDir = ""; ctx.sBBDD_SERV_REV = ""; ctx.sBBDD_USER_REV = ""; ctx.sErrorConfigBBDD = "";
			ctx.sDataSource = psDataSource;
			ctx.sUsuarioBBDD = psUsuarioBBDD;
			SalFile.GetCurrentDirectory(ref ctx.sDir);
			SalFile.GetProfileString("BaseDatos", "Servidor", "127.0.0.1", ref ctx.sBBDD_SERV_REV, ctx.sDir + "\\wserp30.ini");
			SalFile.GetProfileString("BaseDatos", "Puerto", "5432", ref sPuerto, ctx.sDir + "\\wserp30.ini");
			// Without a data source or user no connection is tried, and the failure path below
			// runs with a configuration message.
			if (ctx.sDataSource == "" || ctx.sUsuarioBBDD == "") {
				ctx.sErrorConfigBBDD = "Falta configurar la base de datos de la API " + SalNumber.ToStrX(nIdApiRest, 0L);
			}
			else {
				ctx.sCadenaConex = "Host=" + ctx.sBBDD_SERV_REV + ";Port=" + sPuerto + ";Database=" + ctx.sDataSource + ";Username=" + ctx.sUsuarioBBDD;
				try {
					// A false return without an exception also falls through to the failure path,
					// with an empty message.
					if (Sql.CreateSession(ref phSession, ctx.sCadenaConex)) {
						return true;
					}
				}
				catch (SalSqlException e) {
					ctx.sErrorConfigBBDD = e.Message;
				}
			}
			// Every failure logs, adds detail 99998 at level 1 (which makes Result fail), calls
			// TransaccionCancelar and returns false.
			b.ccLogger.SaveToLogWS("No se puede conectar a " + ctx.sDataSource + " " + ctx.sErrorConfigBBDD);
			ccWSI__Meta.AddDetails("99998", "No se puede conectar a la base de datos " + ctx.sDataSource, 1);
			TransaccionCancelar();
			return false;
		}
		/// <summary>
		/// On success the connected handle is written back to the caller and registered in ahSqlB.
		/// On failure the caller's handle is left as it was and nothing is registered.
		/// </summary>
		public virtual bool _ConectaHandle(SalConnection phSession, ref SqlHandle hSqlTmp) {
			SessionContext ctx = new SessionContext(this);
			ctx.phSession = phSession;
			ctx.hSqlTmp = hSqlTmp;
			if (!Sql.ConnectUsingSession(ctx.phSession, ref ctx.hSqlTmp)) {
				return false;
			}
			hSqlTmp = ctx.hSqlTmp;
			_GetSqlHandleB(hSqlTmp);
			return true;
		}
		/// <summary>
		/// The three wrappers below pick the session. That session must have been created by the
		/// matching Iniciar method first.
		/// </summary>
		public virtual bool ConectaHandleErp(ref SqlHandle phSqlTmp) {
			return _ConectaHandle(hSesionErp, ref phSqlTmp);
		}
		public virtual bool ConectaHandleConta(ref SqlHandle phSqlTmp) {
			return _ConectaHandle(hSesionConta, ref phSqlTmp);
		}
		public virtual bool ConectaHandleDyn(ref SqlHandle phSqlTmp) {
			return _ConectaHandle(hSesionDyn, ref phSqlTmp);
		}
		/// <summary>
		/// Opens the Dyn session from Dyn_DataSource and Dyn_UsuarioBBDD of [API_&lt;id&gt;]. The
		/// flags are set once the session exists, even if connecting hSqlDynamic then fails; the
		/// result is 1 only when both steps succeed.
		/// </summary>
		public virtual SalDecimal TransaccionWS_DynamicIniciar() {
			string sDir = "", sDataSource = "", sUsuarioBBDD = "";
			SalFile.GetCurrentDirectory(ref sDir);
			SalFile.GetProfileString("API_" + SalNumber.ToStrX(nIdApiRest, 0L), "Dyn_DataSource", "", ref sDataSource, sDir + "\\wserp30.ini");
			SalFile.GetProfileString("API_" + SalNumber.ToStrX(nIdApiRest, 0L), "Dyn_UsuarioBBDD", "", ref sUsuarioBBDD, sDir + "\\wserp30.ini");
			if (!_CrearSesion(ref hSesionDyn, sDataSource, sUsuarioBBDD)) {
				return 0;
			}
			bSessionDynamicAbierta = true;
			bTransaccionDynamic = true;
			return ConectaHandleDyn(ref hSqlDynamic) ? 1 : 0;
		}
		// Refreshes the last access of the dynamic session and commits the Dyn session.
		public virtual SalDecimal TransaccionWS_DynamicFinalizar() {
			EmptyContext ctx = new EmptyContext(this);
			// Returns 0 without touching the database when no Dyn session is open; otherwise it
			// returns the commit result, 1 or 0. The :nIdApiRest and :sTokenDynamic binds read
			// this object's fields.
			if (!bSessionDynamicAbierta) {
				return 0;
			}
			Sql.PrepareAndExecute(hSqlDynamic, new SqlStatement(true) {
				SQLStatement = "UPDATE API_SESIONES SET FECHA_ULT_ACCESO = CURRENT_TIMESTAMP WHERE ID_API_REST = :nIdApiRest AND TOKEN = :sTokenDynamic"}, new SalContext(ctx));
			return _DSSqlCommitSession(hSesionDyn);
		}
		/// <summary>
		/// Returns 0 when the ERP session cannot be created, a failure _CrearSesion has already
		/// recorded; otherwise 1. The six handles are connected without checking each result.
		/// </summary>
		public virtual SalDecimal TransaccionWS_ErpIniciar() {
			if (!_CrearSesion(ref hSesionErp, sErp_DataSource, sErp_UsuarioBBDD)) {
				return 0;
			}
			bTransaccionERP = true;
			ConectaHandleErp(ref hSql);
			ConectaHandleErp(ref hSql1);
			ConectaHandleErp(ref hSql2);
			ConectaHandleErp(ref hSql3);
			ConectaHandleErp(ref hSql4);
			ConectaHandleErp(ref hSql5);
			return 1;
		}
		// Commits unless the request was cancelled, then disconnects the session's handles. The
		// transaction flag is kept: Finalizar tests it again to free the session.
		public virtual SalDecimal TransaccionWS_ErpFinalizar() {
			if (!bTransaccionCancelada) {
				_DSSqlCommitSession(hSesionErp);
			}
			_DesconectaHandles(hSesionErp);
			return 1;
		}
		/// <summary>
		/// Works like the ERP case, with the Conta session and its two handles.
		/// </summary>
		public virtual SalDecimal TransaccionWS_ContaIniciar() {
			if (!_CrearSesion(ref hSesionConta, sConta_DataSource, sConta_UsuarioBBDD)) {
				return 0;
			}
			bTransaccionConta = true;
			ConectaHandleConta(ref hSqlConta);
			ConectaHandleConta(ref hSqlConta1);
			return 1;
		}
		/// <summary>
		/// Commits unless the request was cancelled, then disconnects every registered handle of
		/// the Conta session.
		/// </summary>
		public virtual SalDecimal TransaccionWS_ContaFinalizar() {
			if (!bTransaccionCancelada) {
				_DSSqlCommitSession(hSesionConta);
			}
			_DesconectaHandles(hSesionConta);
			return 1;
		}
		/// <summary>
		/// Disconnects each registered handle whose Session is this session object; the entries
		/// stay in ahSqlB. nLen starts at -1, so if the bound call leaves it unchanged the loop
		/// does nothing.
		/// </summary>
		void _DesconectaHandles(SalConnection phSession) {
			SalDecimal nI = 0, nLen = -1;
			Sal.ArrayGetUpperBound((SalBaseArray)ahSqlB, 1L, ref nLen);
			for (nI = 0; nI <= nLen; nI = nI + 1) {
				if (ahSqlB[(int)nI] != null && ReferenceEquals(ahSqlB[(int)nI].Session, phSession)) {
					Sql.Disconnect(ahSqlB[(int)nI]);
				}
			}
		}
		// Nonzero when TokenDynamic names a live session of this API in API_SESIONES.
		public virtual SalDecimal TokenDynamicValidar() {
			EmptyContext ctx = new EmptyContext(this);
			nTmp = 0;
			// An empty token or a closed Dyn session gives 0 without a query. nTmp is zeroed
			// first, so it never carries a count from an earlier call.
			if (sTokenDynamic == "" || !bSessionDynamicAbierta) {
				return 0;
			}
			Sql.PrepareAndExecute(hSqlDynamic, new SqlStatement(true) {
				SQLStatement = "SELECT COUNT(*) INTO :nTmp FROM API_SESIONES WHERE ID_API_REST = :nIdApiRest AND TOKEN = :sTokenDynamic AND FECHA_CADUCIDAD > CURRENT_TIMESTAMP"}, new SalContext(ctx));
			Sql.FetchNext(hSqlDynamic, ref nTmp1, new SalContext(ctx));
			return nTmp;
		}
		// Records the request and its meta details in LOG_API_RECENT / LOG_API_RECENT_D of the Dyn
		// database and commits it.
		public virtual SalDecimal GrabarLogApiRecent() {
			LogApiContext ctx = new LogApiContext(this);
			// Returns 0 when no Dyn session is open; otherwise it returns the commit result.
			if (!bSessionDynamicAbierta) {
				return 0;
			}
			// The operation is "<ServClassName>.<ServOperacion>" of cBaseApiService. SUCCESS is
			// ccWSI__Meta.success, which stays "" until Result has run.
			sTmp = cBaseApiService.ServClassName + "." + cBaseApiService.ServOperacion;
			sTmp1 = ccWSI__Meta.success;
			// The sequence value is fetched into nRECENCT_C_ID_REG_C and used as ID_LOG of the
			// header row and of every detail row.
			Sql.PrepareAndExecute(hSqlDynamic, new SqlStatement(true) {
				SQLStatement = "SELECT NEXTVAL('SEQ_LOG_API_RECENT') INTO :nRECENCT_C_ID_REG_C FROM dual"}, new SalContext(ctx));
			Sql.FetchNext(hSqlDynamic, ref ctx.nError, new SalContext(ctx));
			Sql.PrepareAndExecute(hSqlDynamic, new SqlStatement(true) {
				SQLStatement = "INSERT INTO LOG_API_RECENT (ID_LOG, ID_API_REST, ID_PROCESO, OPERACION, FECHA, SUCCESS) VALUES (:nRECENCT_C_ID_REG_C, :nIdApiRest, :strIdProceso, :sTmp, :dtFechaPeticion, :sTmp1)"}, new SalContext(ctx));
			// One detail row is written per meta entry, with N_LINEA set to its index: three
			// details give rows 0, 1 and 2. ctx.nIT starts at -1, so no detail row is written when
			// the bound call leaves it unchanged.
			ctx.nIT = -1;
			Sal.ArrayGetUpperBound((SalBaseArray)ccWSI__Meta.details, 1L, ref ctx.nIT);
			for (ctx.nI = 0; ctx.nI <= ctx.nIT; ctx.nI = ctx.nI + 1) {
				Sql.PrepareAndExecute(hSqlDynamic, new SqlStatement(true) {
					SQLStatement = "INSERT INTO LOG_API_RECENT_D (ID_LOG, N_LINEA, CODE, DESCRIPTION, NIVEL) VALUES (:nRECENCT_C_ID_REG_C, :nI, :ccWSI__Meta.details[nI].code, :ccWSI__Meta.details[nI].description, :ccWSI__Meta.details[nI].level)"}, new SalContext(ctx));
			}
			return _DSSqlCommitSession(hSesionDyn);
		}
		/// <summary>
		/// Returns 1 when prepared and 0 when Prepare reports false. A SalSqlException goes through
		/// _SqlError, which also returns 0.
		/// </summary>
		public virtual SalDecimal DSSqlPrepare(SqlHandle phSql, string psSentenciaSql) {
			try {
				return Sql.Prepare(phSql, psSentenciaSql) ? 1 : 0;
			}
			catch (SalSqlException e) {
				return _SqlError(phSql, psSentenciaSql, e);
			}
		}
		// Input binds are read here from the context given to Sql.VarSetup on the handle.
		public virtual SalDecimal DSSqlExecute(SqlHandle phSql) {
			try {
				return Sql.Execute(phSql) ? 1 : 0;
			}
			catch (SalSqlException e) {
				return _SqlError(phSql, "", e);
			}
		}
		/// <summary>
		/// Logs the number, text and statement, adds the error as a level 1 detail so Result fails,
		/// and calls TransaccionCancelar. It always returns 0.
		/// </summary>
		SalDecimal _SqlError(SqlHandle phSql, string psSentenciaSql, SalSqlException e) {
			SqlErrorContext ctx = new SqlErrorContext(this);
			ctx.phSql = phSql;
			ctx.sSqlError = psSentenciaSql;
			ctx.nError = e.nError;
			ctx.strErrorText = e.Message;
			b.ccLogger.SaveToLogWS("Error SQL " + SalNumber.ToStrX(ctx.nError, 0L) + ": " + ctx.strErrorText + " " + ctx.sSqlError);
			ccWSI__Meta.AddDetails(SalNumber.ToStrX(ctx.nError, 0L), ctx.strErrorText, 1);
			TransaccionCancelar();
			return 0;
		}
		// Commits the ERP transaction so far, unless the request was already cancelled; a commit that
		// fails cancels the request (bTransaccionCancelada). 1 when committed.
		public virtual SalDecimal fFinTransaccion() {
			if (bTransaccionCancelada) {
				return 0;
			}
			try {
				if (_DSSqlCommitSession(hSesionErp) != 0) {
					return 1;
				}
				TransaccionCancelar();
				return 0;
			}
			catch (SalSqlException e) {
				// A commit that throws is reported against hSql, with "COMMIT" as the statement.
				return _SqlError(hSql, "COMMIT", e);
			}
		}
		// Disconnects the handle from its session.
		public virtual SalDecimal DSQLClose(ref SqlHandle phSql) {
			return Sql.Disconnect(phSql) ? 1 : 0;
		}
		/// <summary>
		/// Returns 1 when the handle was already registered, and 0 when it was added or was not
		/// connected (which is only logged). The search runs from index 0 up to nLen, the next free
		/// slot.
		/// </summary>
		public virtual SalDecimal _GetSqlHandleB(SqlHandle phSql) {
			SalDecimal nLen;
			bool bRepeat;
			SalDecimal nPos, nI;
			SalDecimal vResult = 0;
			nLen = 0;
			bRepeat = false;
			nPos = 0;
			nI = 0;
			bRepeat = false;
			if (!(SqlHandle.IsConnectedHandle(phSql))) {
				b.ccLogger.SaveToLogWS("Se ha recibido un handle sin inicializar.");
			}
			else {
				nPos = 0;
				nI = 0;
				//calculamos si existe el handle en el array de handle, si existe, no se agrega y se sale de la función
				if (Sal.ArrayIsEmpty((SalBaseArray)ahSqlB)) {
					nLen = 0L;
				}
				else {
					Sal.ArrayGetUpperBound((SalBaseArray)ahSqlB, 1L, ref nLen);
					nLen = nLen + 1;
				}
				while (true) {
					if (!(nPos <= nLen)) break;
					if (ReferenceEquals(ahSqlB[(int)nPos], phSql)) {
						nI = nPos;
						bRepeat = true;
						break;
					}
					nPos = nPos + 1;
				}
				//si no existe, lo agrega al final
				if (bRepeat) {
					b.ccLogger.SaveToLogWS("__GetSqlHandleB : Coincidencia HANDLE EXISTE en la posicion : " + SalNumber.ToStrX(nI, 0) + " del array de handles");
				}
				else {
					b.ccLogger.SaveToLogWS("__GetSqlHandleB : AGREGANDO HANDLE ( " + Sal.SalNumberToHString(phSql) + ") al array ");
					// New handles go at the end. With handles at 0 and 1, nLen is 2 and the handle
					// is stored at 2; the logged total is then the new upper bound, 2, not the
					// count.
					ahSqlB[(int)nLen] = phSql;
					nI = nLen;
				}
				Sal.ArrayGetUpperBound((SalBaseArray)ahSqlB, 1L, ref nLen);
				b.ccLogger.SaveToLogWS("__GetSqlHandleB : TOTAL ELEMENTOS :  " + SalNumber.ToStrX(nLen, 0));
			}
			return bRepeat ? 1 : 0;
		}
		/// <summary>
		/// Rolls back the Dyn session in every case, and the ERP and Conta sessions only when their
		/// transaction flag is set. It then marks the request cancelled so later commits are
		/// skipped, and returns 0.
		/// </summary>
		public virtual SalDecimal TransaccionCancelar() {
			SalDecimal vResult = 0;
			Sql.RollbackSession(hSesionDyn);
			if (bTransaccionERP) {
				Sql.RollbackSession(hSesionErp);
				b.ccLogger.SaveToLogWS("Realizando ROLLBACK de transaccion de ERP");
			}
			if (bTransaccionConta) {
				Sql.RollbackSession(hSesionConta);
				b.ccLogger.SaveToLogWS("Realizando ROLLBACK de transaccion de CONTA");
			}
			bTransaccionCancelada = true;
			bProcesoCancelado = true;
			return vResult;
		}
		/// <summary>
		/// The process id is a random number written with no decimals. It is stored as
		/// LOG_API_RECENT.ID_PROCESO and in the logger's process info.
		/// </summary>
		public virtual SalDecimal SetIdProceso() {
			SalDecimal vResult = 0;
			SalNumber.ToStr(new decimal(SalNumber.Random()), 0L, ref strIdProceso);
			return vResult;
		}
		public virtual string GetIdProceso() {
			string sIdProceso = "";
			return strIdProceso;
		}
		/// <summary>
		/// The request time set here is stored as LOG_API_RECENT.FECHA.
		/// </summary>
		public virtual SalDecimal SetFechaPeticion() {
			SalDecimal vResult = 0;
			dtFechaPeticion = (SalDate)System.DateTime.Now;
			return vResult;
		}
		public virtual SalDecimal GetFechaPeticion(ref SalDate dtFechaPeticionParam) {
			SalDecimal vResult = 0;
			dtFechaPeticionParam = dtFechaPeticion;
			return vResult;
		}
		/// <summary>
		/// Returns 1 when the commit succeeds and 0 when it fails, logging either outcome.
		/// </summary>
		public virtual SalDecimal _DSSqlCommitSession(SalConnection phSesion) {
			int nFALSE = 0;
			int nTRUE = 1;
			SalDecimal vResult = 0;
			if (!(Sql.CommitSession(phSesion))) {
				b.ccLogger.SaveToLogWS("No se ha podido realizar commit  cBaseApiWS -->> DSSqlCommitSession");
				vResult = nFALSE;
			}
			else {
				b.ccLogger.SaveToLogWS("COMMIT realizado correctamente en  cBaseApiWS -->> DSSqlCommitSession");
				vResult = nTRUE;
			}
			return vResult;
		}
		/// <summary>
		/// Keeps a copy of the caller's session and handle, so the connect call writes the
		/// connected handle into a context field before it is copied back.
		/// </summary>
		class SessionContext : Gupta.TD.Runtime.SalSystem.SalFunctionContext {
			public SalConnection phSession;
			public SqlHandle hSqlTmp;
			public SessionContext(Gupta.TD.Runtime.SalSystem.IVariableLookup pCtx) : base(pCtx) {
			}
		}
		/// <summary>
		/// Holds the locals of _CrearSesion, among them the connection string and the error message
		/// logged on failure.
		/// </summary>
		class ConnectionContext : Gupta.TD.Runtime.SalSystem.SalFunctionContext {
			public string sCadenaConex;
			public string sDir;
			public string sDataSource;
			public string sUsuarioBBDD;
			public SalDecimal nT;
			public SalDate dtHoy;
			public string sBBDD_SERV_REV;
			public string sBBDD_USER_REV;
			public string sErrorConfigBBDD;
			public ConnectionContext(Gupta.TD.Runtime.SalSystem.IVariableLookup pCtx) : base(pCtx) {
			}
		}
		/// <summary>
		/// Holds the locals of _SqlError: the failing handle, the statement, the error number and
		/// the message.
		/// </summary>
		class SqlErrorContext : Gupta.TD.Runtime.SalSystem.SalFunctionContext {
			public SqlHandle phSql;
			public string sSqlError;
			public SalDecimal nError;
			public SalDecimal nErrorPos;
			public string strErrorText;
			public SqlErrorContext(Gupta.TD.Runtime.SalSystem.IVariableLookup pCtx) : base(pCtx) {
			}
		}
		/// <summary>
		/// Call context with no locals, for statements whose binds are all fields of the outer
		/// object.
		/// </summary>
		class EmptyContext : Gupta.TD.Runtime.SalSystem.SalFunctionContext {
			public EmptyContext(Gupta.TD.Runtime.SalSystem.IVariableLookup pCtx) : base(pCtx) {
			}
		}
		/// <summary>
		/// Holds the loop counters of GrabarLogApiRecent: the detail insert binds :nI from here,
		/// next to fields of the outer object such as :nRECENCT_C_ID_REG_C.
		/// </summary>
		class LogApiContext : Gupta.TD.Runtime.SalSystem.SalFunctionContext {
			public SalDecimal nI;
			public SalDecimal nIT;
			public SalDecimal nIdLogApiRecent;
			public SalDecimal nIdLogApiRecentD;
			public SalDecimal nError;
			public LogApiContext(Gupta.TD.Runtime.SalSystem.IVariableLookup pCtx) : base(pCtx) {
			}
		}
	}
	/// <summary>
	/// Holds four values that default to "" or 0, with no behaviour of its own.
	/// </summary>
	public  class cWD_TarMelretroAmp : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_TarMelretroAmp, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass  {
		 IcWD_TarMelretroAmp _derived;
		public string Alias = "";
		public string SumaAsegurada = "";
		public SalDecimal PDescLinea = 0;
		public SalDecimal PDescLinea2 = 0;
		public cWD_TarMelretroAmp() {
			_derived = this;
		}
		public cWD_TarMelretroAmp(IcWD_TarMelretroAmp alternateRoot) {
			_derived = alternateRoot;
		}
	}
}
