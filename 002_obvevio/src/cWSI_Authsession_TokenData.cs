/*
 * Produces the session id and the data behind the token. setSession draws random digits and hashes
 * them with the user name in the database, storing the result in sessionId. setTokenData fills the
 * name, user id, lapse, readable times and payload from a user lookup. Time conversions run as SQL
 * on App.hSqlDynamic, turning a date into seconds from a fixed epoch and back.
 */
namespace obvevio
{
	using System;
	using System.Data;
	using System.Net.Mail;
	using System.Security.Cryptography;
	using System.Web;
	using System.Web.Script.Services;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using Gupta.TD.Runtime;
	using Gupta.TD.Runtime.Database;
	using Gupta.TD.Runtime.SalSystem;
	using Sql = Gupta.TD.Runtime.Flat.Sql;

	public class cWSI_Authsession_TokenData : cWSI_Master, IcWSI_Authsession_TokenData
	{
		private IcWSI_Authsession_TokenData __Rootxr;
		public string sessionId = string.Empty;
		public string sessionName = string.Empty;
		public string sessionUserId = string.Empty;
		public string connectionTime = string.Empty;
		public string expirationTime = string.Empty;
		public string lapseTime = string.Empty;
		/// <summary>
		/// Token claims: issue and expiry as unix-timestamp strings, the user's id and name parts,
		/// and a cs block with ids and the document number.
		/// </summary>
		public cWD_Authsession_TokenPayload payload = new cWD_Authsession_TokenPayload();

		public cWSI_Authsession_TokenData()
		{
			this.__Rootxr = this;
		}

		public cWSI_Authsession_TokenData(IcWSI_Authsession_TokenData alternateRoot) : base(alternateRoot)
		{
			this.__Rootxr = alternateRoot;
		}

		/// <summary>
		/// Empty until setSession has fetched a hash into sessionId.
		/// </summary>
		public virtual string getSession()
		{
			return this.sessionId;
		}

		/// <summary>
		/// Always returns 0. The outcome is the sessionId field, which INTO :sessionId fills
		/// through the context's parent.
		/// </summary>
		public virtual SalDecimal setSession(ref cBaseApiWS App, string sUser)
		{
			cWSI_Authsession_TokenData.SetSessionCtx sal_fun_ctx;
			sal_fun_ctx=new cWSI_Authsession_TokenData.SetSessionCtx(this);
			SalDecimal __sal_lvar_ret = (SalDecimal)0;
			sal_fun_ctx.App=App;
			sal_fun_ctx.sUser=sUser;
			sal_fun_ctx.sRng = string.Empty;
			sal_fun_ctx.sSecret = string.Empty;
			sal_fun_ctx.nIdx = (SalDecimal)0;
			sal_fun_ctx.sSql = string.Empty;
			using (RandomNumberGenerator sal_lvar_Rng = RandomNumberGenerator.Create())
			{
				byte[] sal_lvar_Bytes = new byte[2];
				// Runs 25 times with nIdx as the counter. Each pass reads two random bytes as an
				// unsigned 16-bit value and masks the top bit, giving 0 to 32767, then appends
				// that number as decimal text.
				while (!(sal_fun_ctx.nIdx >= 25L))
				{
					sal_lvar_Rng.GetBytes(sal_lvar_Bytes);
					sal_fun_ctx.sRng = sal_fun_ctx.sRng + (BitConverter.ToUInt16(sal_lvar_Bytes,0) & 0x7FFF).ToString();
					sal_fun_ctx.nIdx = (SalDecimal)(sal_fun_ctx.nIdx + 1L);
				}
			}
			// Each number adds one to five digits, so the string has 25 to 125 digits, and keeping
			// the rightmost 25 gives a fixed length. For example, twenty-five 5-digit numbers give
			// 125 digits, of which the last 25 are kept.
			sal_fun_ctx.sRng = SalString.RightX(sal_fun_ctx.sRng,25L);
			sal_fun_ctx.sSecret = "<SESSION_SECRET>";
			// The database MD5 hashes the random digits, the user name and sSecret, and the result
			// is fetched into sessionId. If nothing is fetched, the id stays empty, and no user
			// data is loaded later.
			sal_fun_ctx.sSql = "\r\nSELECT  MD5(:sRng || :sUser || :sSecret)\r\nINTO :sessionId\r\nFROM dual\r\n";
			b.ccLogger.SaveToLogWS(sal_fun_ctx.sSql);
			sal_fun_ctx.App.DSSqlPrepare(sal_fun_ctx.App.hSqlDynamic,sal_fun_ctx.sSql);
			Sql.VarSetup(sal_fun_ctx.App.hSqlDynamic,new SalContext((IVariableLookup)sal_fun_ctx));
			sal_fun_ctx.App.DSSqlExecute(sal_fun_ctx.App.hSqlDynamic);
			Sql.FetchNext(sal_fun_ctx.App.hSqlDynamic,ref sal_fun_ctx.nIdx,new SalContext((IVariableLookup)sal_fun_ctx));
			__sal_lvar_ret = (SalDecimal)0;
			App=sal_fun_ctx.App;
			return __sal_lvar_ret;
		}

		/// <summary>
		/// Formats a date as the text from DSDateToString, a space, and hours:minutes:seconds
		/// joined by colons. dateTimeToUnixTimestamp parses this result with DD/MM/YYYY HH24:MI:SS,
		/// so the date part must follow that pattern.
		/// </summary>
		public virtual string dateTimeToString(SalDate dtDateTime)
		{
			string sal_lvar_sDate = string.Empty;
			string sal_lvar_sTime = string.Empty;
			string sal_lvar_sHours = string.Empty;
			string sal_lvar_sMinutes = string.Empty;
			string sal_lvar_sSeconds = string.Empty;
			sal_lvar_sDate = b.DSDateToString(dtDateTime);
			sal_lvar_sHours = b.DSCeros(SalDate.Hour(dtDateTime),2L);
			sal_lvar_sMinutes = b.DSCeros(SalDate.Minute(dtDateTime),2L);
			sal_lvar_sSeconds = b.DSCeros(SalDate.Second(dtDateTime),2L);
			sal_lvar_sTime = sal_lvar_sHours + ":" + sal_lvar_sMinutes + ":" + sal_lvar_sSeconds;
			return sal_lvar_sDate + " " + sal_lvar_sTime;
		}

		/// <summary>
		/// Turns seconds counted from 01/01/1970 01:00:00 into DD/MM/YYYY HH24:MI:SS text by adding
		/// seconds/86400 days in SQL. For example, 3600 gives 02:00:00 on the epoch day.
		/// </summary>
		public virtual string unixTimestampToDateTime(ref cBaseApiWS App, string sUnixTimestamp)
		{
			cWSI_Authsession_TokenData.UnixTimestampToDateTimeCtx sal_fun_ctx;
			sal_fun_ctx=new cWSI_Authsession_TokenData.UnixTimestampToDateTimeCtx(this);
			string __sal_lvar_ret="";
			sal_fun_ctx.App=App;
			sal_fun_ctx.sUnixTimestamp=sUnixTimestamp;
			sal_fun_ctx.sDateTime = string.Empty;
			sal_fun_ctx.sSql = string.Empty;
			sal_fun_ctx.nIdx = (SalDecimal)0;
			sal_fun_ctx.sSql = "\r\nSELECT To_Char(\r\n  To_Date('01/01/1970 01:00:00','DD/MM/YYYY HH24:MI:SS') + (:sUnixTimestamp / 60 / 60 / 24),\r\n  'DD/MM/YYYY HH24:MI:SS'\r\n) AS date_time\r\nINTO :sDateTime\r\nFROM dual\r\n";
			sal_fun_ctx.App.DSSqlPrepare(sal_fun_ctx.App.hSqlDynamic,sal_fun_ctx.sSql);
			Sql.VarSetup(sal_fun_ctx.App.hSqlDynamic,new SalContext((IVariableLookup)sal_fun_ctx));
			sal_fun_ctx.App.DSSqlExecute(sal_fun_ctx.App.hSqlDynamic);
			Sql.FetchNext(sal_fun_ctx.App.hSqlDynamic,ref sal_fun_ctx.nIdx,new SalContext((IVariableLookup)sal_fun_ctx));
			__sal_lvar_ret = sal_fun_ctx.sDateTime;
			App=sal_fun_ctx.App;
			return __sal_lvar_ret;
		}

		// Session of 3600 seconds from now; the payload carries the user's data and the unix
		// timestamps of both ends.
		public virtual SalDecimal setTokenData(ref cBaseApiWS App, string idApiUsuarios, ref cWSI_Authsession_GetUsuarios ccWSI_Authsession_GetUsuarios)
		{
			this.sessionName = ccWSI_Authsession_GetUsuarios.usuario;
			this.sessionUserId = idApiUsuarios;
			this.lapseTime = "3600";
			// iat is the current local time converted to seconds from the SQL epoch.
			this.payload.iat = this.dateTimeToUnixTimestamp(ref App,(SalDate)System.DateTime.Now);
			// exp is iat plus lapseTime, written with no decimals. For iat 100000, exp becomes
			// 103600.
			this.payload.exp = SalNumber.ToStrX(SalString.ToNumber(this.payload.iat) + SalString.ToNumber(this.lapseTime),0L);
			this.connectionTime = this.unixTimestampToDateTime(ref App,this.payload.iat);
			this.expirationTime = this.unixTimestampToDateTime(ref App,this.payload.exp);
			// When the user lookup found no row, its fields are empty. Then uid, un, the name
			// parts and cs.id_usuario are empty, while sessionUserId and id_usuario_origen still
			// hold idApiUsuarios.
			this.payload.uid = ccWSI_Authsession_GetUsuarios.idusuario;
			this.payload.un = ccWSI_Authsession_GetUsuarios.usuario;
			this.payload.fn = ccWSI_Authsession_GetUsuarios.nombre;
			this.payload.ln = ccWSI_Authsession_GetUsuarios.apellidos;
			this.payload.n = ccWSI_Authsession_GetUsuarios.nombrecompleto;
			this.payload.cs.id_usuario = ccWSI_Authsession_GetUsuarios.idusuario;
			this.payload.cs.id_usuario_origen = idApiUsuarios;
			this.payload.cs.numero_documento = ccWSI_Authsession_GetUsuarios.ndocumento;
			return (SalDecimal)0;
		}

		// Inverse of unixTimestampToDateTime, with the same epoch.
		public virtual string dateTimeToUnixTimestamp(ref cBaseApiWS App, SalDate dtDateTime)
		{
			cWSI_Authsession_TokenData.DateTimeToStringCtx sal_fun_ctx;
			sal_fun_ctx=new cWSI_Authsession_TokenData.DateTimeToStringCtx(this);
			string __sal_lvar_ret="";
			sal_fun_ctx.App=App;
			sal_fun_ctx.dtDateTime=dtDateTime;
			sal_fun_ctx.sDateTime = this.dateTimeToString(dtDateTime);
			sal_fun_ctx.sUnixTimestamp = string.Empty;
			sal_fun_ctx.nIdx = (SalDecimal)0;
			// Subtracting two dates gives days, and multiplying by 86400 and rounding gives whole
			// seconds. For example, a date one day after the epoch yields 86400.
			sal_fun_ctx.sSql = "\r\nSELECT ROUND((\r\n  To_Date(:sDateTime,'DD/MM/YYYY HH24:MI:SS') - To_Date('01/01/1970 01:00:00','DD/MM/YYYY HH24:MI:SS')\r\n) * 24 * 60 * 60) AS unix_timestamp\r\nINTO :sUnixTimestamp\r\nFROM dual\r\n";
			sal_fun_ctx.App.DSSqlPrepare(sal_fun_ctx.App.hSqlDynamic,sal_fun_ctx.sSql);
			Sql.VarSetup(sal_fun_ctx.App.hSqlDynamic,new SalContext((IVariableLookup)sal_fun_ctx));
			sal_fun_ctx.App.DSSqlExecute(sal_fun_ctx.App.hSqlDynamic);
			Sql.FetchNext(sal_fun_ctx.App.hSqlDynamic,ref sal_fun_ctx.nIdx,new SalContext((IVariableLookup)sal_fun_ctx));
			__sal_lvar_ret = sal_fun_ctx.sUnixTimestamp;
			App=sal_fun_ctx.App;
			return __sal_lvar_ret;
		}

		/// <summary>
		/// Context for setSession, whose fields are found by name when binding :sRng, :sUser and
		/// :sSecret.
		/// </summary>
		private class SetSessionCtx : SalFunctionContext
		{
			public cBaseApiWS App;
			public string sUser;
			public string sRng;
			public string sSecret;
			public SalDecimal nIdx;
			public string sSql;
			public SetSessionCtx(IVariableLookup pCtx) : base(pCtx) 
			{
			}
		}

		/// <summary>
		/// Context for dateTimeToUnixTimestamp: sDateTime is bound, and sUnixTimestamp receives the
		/// result.
		/// </summary>
		private class DateTimeToStringCtx : SalFunctionContext
		{
			public cBaseApiWS App;
			public SalDate dtDateTime;
			public string sDateTime;
			public string sUnixTimestamp;
			public string sSql;
			public SalDecimal nIdx;
			public DateTimeToStringCtx(IVariableLookup pCtx) : base(pCtx) 
			{
			}
		}

		private class UnixTimestampToDateTimeCtx : SalFunctionContext
		{
			public cBaseApiWS App;
			public string sUnixTimestamp;
			public string sDateTime;
			public string sSql;
			public SalDecimal nIdx;
			public UnixTimestampToDateTimeCtx(IVariableLookup pCtx) : base(pCtx) 
			{
			}
		}
	}
}
