/*
 * Authenticates a user against api_usuarios and builds the session reply. authsession runs the
 * steps in order: a credential check by cWSI_Authsession_GetAuthSession, a session id from
 * cWSI_Authsession_TokenData, the user's data from cWSI_Authsession_GetUsuarios, then the token
 * data and the token. setAuthData then fills ccWD_Authsession, and updateFechaUltimoAcceso stamps
 * the access date. One App object, passed by ref through every step, carries the SQL handles and
 * the meta that collects messages.
 */
namespace obvevio
{
	using System.Net.Mail;
	using System.Web;
	using System.Web.Script.Services;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using Gupta.TD.Runtime;
	using Gupta.TD.Runtime.Database;
	using Gupta.TD.Runtime.SalSystem;
	using Sql = Gupta.TD.Runtime.Flat.Sql;

	public class cWSI_Authsession : cWSI_Master, IcWSI_Authsession
	{
		private IcWSI_Authsession __Rootxr;
		/// <summary>
		/// Reply object shared by the methods here. authsession returns it on failure still
		/// unfilled, and on success after setAuthData has filled it.
		/// </summary>
		public cWD_Authsession ccWD_Authsession = new cWD_Authsession();
		public string sessionId = string.Empty;
		public string sessionName = string.Empty;
		public string sessionUserId = string.Empty;
		public string sessionToken = string.Empty;
		public string connectionTime = string.Empty;
		public string expirationTime = string.Empty;
		public string currentTime = string.Empty;
		public string lapseTime = string.Empty;
		public cWSI__Meta _meta = null;

		public cWSI_Authsession()
		{
			this.__Rootxr = this;
		}

		public cWSI_Authsession(IcWSI_Authsession alternateRoot) : base(alternateRoot)
		{
			this.__Rootxr = alternateRoot;
		}

		/// <summary>
		/// Copies the session id, the token, and the token data's name, user id, times and lapse
		/// into ccWD_Authsession. It then copies each user field from the lookup. It always returns
		/// 0.
		/// </summary>
		public virtual SalDecimal setAuthData(string sSessionId, string sSessionToken, ref cWSI_Authsession_TokenData ccWSI_Authsession_TokenData, ref cWSI_Authsession_GetUsuarios ccWSI_Authsession_GetUsuarios)
		{
			SalDecimal __sal_lvar_ret = (SalDecimal)0;
			this.ccWD_Authsession.sessionId = sSessionId;
			this.ccWD_Authsession.sessionName = ccWSI_Authsession_TokenData.sessionName;
			this.ccWD_Authsession.sessionUserId = ccWSI_Authsession_TokenData.sessionUserId;
			this.ccWD_Authsession.sessionToken = sSessionToken;
			this.ccWD_Authsession.connectionTime = ccWSI_Authsession_TokenData.connectionTime;
			this.ccWD_Authsession.expirationTime = ccWSI_Authsession_TokenData.expirationTime;
			this.ccWD_Authsession.currentTime = ccWSI_Authsession_TokenData.connectionTime;
			this.ccWD_Authsession.lapseTime = ccWSI_Authsession_TokenData.lapseTime;
			this.ccWD_Authsession.Usuario.IdUsuario = ccWSI_Authsession_GetUsuarios.idusuario;
			this.ccWD_Authsession.Usuario.Usuario = ccWSI_Authsession_GetUsuarios.usuario;
			this.ccWD_Authsession.Usuario.NombreCompleto = ccWSI_Authsession_GetUsuarios.nombrecompleto;
			this.ccWD_Authsession.Usuario.Tratamiento = ccWSI_Authsession_GetUsuarios.tratamiento;
			this.ccWD_Authsession.Usuario.Nombre = ccWSI_Authsession_GetUsuarios.nombre;
			this.ccWD_Authsession.Usuario.Apellidos = ccWSI_Authsession_GetUsuarios.apellidos;
			this.ccWD_Authsession.Usuario.TipoDoc = ccWSI_Authsession_GetUsuarios.tipodoc;
			this.ccWD_Authsession.Usuario.NDocumento = ccWSI_Authsession_GetUsuarios.ndocumento;
			this.ccWD_Authsession.Usuario.FNacimiento = ccWSI_Authsession_GetUsuarios.fnacimiento;
			this.ccWD_Authsession.Usuario.Pais = ccWSI_Authsession_GetUsuarios.pais;
			this.ccWD_Authsession.Usuario.Provincia = ccWSI_Authsession_GetUsuarios.provincia;
			this.ccWD_Authsession.Usuario.Localidad = ccWSI_Authsession_GetUsuarios.localidad;
			this.ccWD_Authsession.Usuario.Domicilio = ccWSI_Authsession_GetUsuarios.domicilio;
			this.ccWD_Authsession.Usuario.Cp = ccWSI_Authsession_GetUsuarios.cp;
			this.ccWD_Authsession.Usuario.Email = ccWSI_Authsession_GetUsuarios.email;
			this.ccWD_Authsession.Usuario.Movil = ccWSI_Authsession_GetUsuarios.movil;
			this.ccWD_Authsession.Usuario.MetodoCom = ccWSI_Authsession_GetUsuarios.metodocom;
			this.ccWD_Authsession.Usuario.MetodoComLit = ccWSI_Authsession_GetUsuarios.metodocomlit;
			this.ccWD_Authsession.Usuario.Estado = ccWSI_Authsession_GetUsuarios.estado;
			this.ccWD_Authsession.Usuario.EstadoDesc = ccWSI_Authsession_GetUsuarios.estadodesc;
			// The operario fields come from LEFT JOINs in the user query, so they are empty for a
			// user with no linked worker.
			this.ccWD_Authsession.Usuario.ERPIdOperario = ccWSI_Authsession_GetUsuarios.id_operario;
			this.ccWD_Authsession.Usuario.ERPCodigoOperario = ccWSI_Authsession_GetUsuarios.codigo_operario;
			this.ccWD_Authsession.Usuario.ERPNombreOperario = ccWSI_Authsession_GetUsuarios.nombre_operario;
			return __sal_lvar_ret;
		}

		/// <summary>
		/// Sets fult_acceso to the current date for the given api user, then reads the stored value
		/// back and returns it as a string. Both statements run one after the other on App.hSql, so
		/// the second prepare reuses the handle after the update.
		/// </summary>
		public virtual string updateFechaUltimoAcceso(ref cBaseApiWS App, string sIdApiUsuario)
		{
			cWSI_Authsession.UpdateFechaUltimoAccesoCtx sal_fun_ctx;
			sal_fun_ctx=new cWSI_Authsession.UpdateFechaUltimoAccesoCtx(this);
			string __sal_lvar_ret="";
			sal_fun_ctx.App=App;
			sal_fun_ctx.sIdApiUsuario=sIdApiUsuario;
			sal_fun_ctx.sSql = string.Empty;
			sal_fun_ctx.nIdx = (SalDecimal)0;
			sal_fun_ctx.sUltimoAcceso = string.Empty;
			// Bind names such as :sIdApiUsuario are resolved against the context, which is why the
			// parameters are copied into sal_fun_ctx before preparing.
			sal_fun_ctx.sSql = "\r\nUPDATE api_usuarios\r\nSET fult_acceso = current_date\r\nWHERE id_api_usuarios = :sIdApiUsuario";
			sal_fun_ctx.App.DSSqlPrepare(sal_fun_ctx.App.hSql,sal_fun_ctx.sSql);
			Sql.VarSetup(sal_fun_ctx.App.hSql,new SalContext((IVariableLookup)sal_fun_ctx));
			sal_fun_ctx.App.DSSqlExecute(sal_fun_ctx.App.hSql);
			Sql.FetchNext(sal_fun_ctx.App.hSql,ref sal_fun_ctx.nIdx,new SalContext((IVariableLookup)sal_fun_ctx));
			sal_fun_ctx.sSql = "\r\nSELECT fult_acceso\r\nINTO :sUltimoAcceso\r\nFROM api_usuarios\r\nWHERE id_api_usuarios = :sIdApiUsuario";
			sal_fun_ctx.App.DSSqlPrepare(sal_fun_ctx.App.hSql,sal_fun_ctx.sSql);
			Sql.VarSetup(sal_fun_ctx.App.hSql,new SalContext((IVariableLookup)sal_fun_ctx));
			sal_fun_ctx.App.DSSqlExecute(sal_fun_ctx.App.hSql);
			Sql.FetchNext(sal_fun_ctx.App.hSql,ref sal_fun_ctx.nIdx,new SalContext((IVariableLookup)sal_fun_ctx));
			// If no row has that id, the select fills nothing, and the empty string set above is
			// returned.
			__sal_lvar_ret = sal_fun_ctx.sUltimoAcceso;
			App=sal_fun_ctx.App;
			return __sal_lvar_ret;
		}

		// Credentials first; then the session id, the user's data, the token data and the token,
		// which together fill ccWD_Authsession. Wrong credentials give 000E021 and no token.
		public virtual cWD_Authsession authsession(ref cBaseApiWS App, string Usuario, string Password, string Token)
		{
			cWSI_Authsession_GetAuthSession sal_lvar_GetAuthSession = new cWSI_Authsession_GetAuthSession();
			cWSI_Authsession_GetUsuarios sal_lvar_GetUsuarios = null;
			cWSI_Authsession_TokenData sal_lvar_TokenData = new cWSI_Authsession_TokenData();
			cWSI_Authsession_Token sal_lvar_Token = new cWSI_Authsession_Token();
			string sal_lvar_sToken = string.Empty;
			// The early return leaves ccWD_Authsession as constructed, with no session id and no
			// user data, and skips the last-access update. The message goes to the meta with level
			// 2.
			if (!sal_lvar_GetAuthSession.smhObtenerInfoUsuario(ref App,Usuario,Password))
			{
				App.ccWSI__Meta.AddDetails("000E021","Usuario o contraseña incorrectos",(SalDecimal)2L);
				b.ccLogger.SaveToLogWS("000E021 - Usuario o contraseña incorrectos");
				return this.ccWD_Authsession;
			}
			sal_lvar_TokenData.setSession(ref App,Usuario);
			// setSession must run first, because mrObtenerAuthSession only loads user data when
			// the session id it produced is not empty.
			sal_lvar_GetUsuarios = sal_lvar_GetAuthSession.mrObtenerAuthSession(ref App,sal_lvar_TokenData.getSession(),sal_lvar_GetAuthSession.idapiusuarios);
			sal_lvar_TokenData.setTokenData(ref App,sal_lvar_GetAuthSession.idapiusuarios,ref sal_lvar_GetUsuarios);
			// The token is built from the token data after setTokenData has filled its payload, so
			// these two calls cannot be swapped.
			sal_lvar_sToken = sal_lvar_Token.createToken(ref sal_lvar_TokenData);
			this.setAuthData(sal_lvar_TokenData.getSession(),sal_lvar_sToken,ref sal_lvar_TokenData,ref sal_lvar_GetUsuarios);
			// The last-access date this returns is not used here.
			this.updateFechaUltimoAcceso(ref App,sal_lvar_GetAuthSession.idapiusuarios);
			return this.ccWD_Authsession;
		}

		/// <summary>
		/// Holds the parameters and locals of updateFechaUltimoAcceso as fields, so the SQL binds
		/// and the INTO target can find them by name.
		/// </summary>
		private class UpdateFechaUltimoAccesoCtx : SalFunctionContext
		{
			public cBaseApiWS App;
			public string sIdApiUsuario;
			public string sSql;
			public SalDecimal nIdx;
			public string sUltimoAcceso;
			public UpdateFechaUltimoAccesoCtx(IVariableLookup pCtx) : base(pCtx) 
			{
			}
		}
	}
}
