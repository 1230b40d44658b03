/*
 * Checks a user name and password against api_usuarios and prepares the user's detail lookup.
 * smhObtenerInfoUsuario runs the credential query and leaves the matching row's values in this
 * object's fields, which authsession then reads, chiefly idapiusuarios. mrObtenerAuthSession
 * passes that id to cWSI_Authsession_GetUsuarios once a session id exists.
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

	public class cWSI_Authsession_GetAuthSession : cWSI_Master, IcWSI_Authsession_GetAuthSession
	{
		private IcWSI_Authsession_GetAuthSession __Rootxr;
		public string idusuario = string.Empty;
		public string idapiusuarios = string.Empty;
		public string nombre = string.Empty;
		public string estado = string.Empty;
		public string estadodesc = string.Empty;
		public string ultimo_acceso = string.Empty;
		public string novalida_gmt = string.Empty;

		public cWSI_Authsession_GetAuthSession()
		{
			this.__Rootxr = this;
		}

		public cWSI_Authsession_GetAuthSession(IcWSI_Authsession_GetAuthSession alternateRoot) : base(alternateRoot)
		{
			this.__Rootxr = alternateRoot;
		}

		/// <summary>
		/// Returns true when the name and password select a row, and false otherwise.
		/// </summary>
		public virtual bool smhObtenerInfoUsuario(ref cBaseApiWS App, string sUsuario, string sPassword)
		{
			cWSI_Authsession_GetAuthSession.ObtenerInfoUsuarioCtx sal_fun_ctx;
			sal_fun_ctx=new cWSI_Authsession_GetAuthSession.ObtenerInfoUsuarioCtx(this);
			bool __sal_lvar_ret = false;
			sal_fun_ctx.App=App;
			sal_fun_ctx.sUsuario=sUsuario;
			sal_fun_ctx.sPassword=sPassword;
			sal_fun_ctx.sSql = string.Empty;
			sal_fun_ctx.nIdx = (SalDecimal)0;
			sal_fun_ctx.bFound = false;
			// A handle that is not connected is only logged, and the query below still runs on
			// App.hSql.
			if (!SqlHandle.IsConnectedHandle(sal_fun_ctx.App.hSql))
			{
				b.ccLogger.SaveToLogWS("Entrando en ConectaHandle desde smhObtenerInfoUsuario");
			}
			sal_fun_ctx.nIdx = 0L;
			// The password is compared as MD5(:sPassword) with the stored column. The INTO targets
			// match this object's fields, and this object is the context's parent, so a hit fills
			// idusuario, idapiusuarios, nombre, estado, estadodesc, ultimo_acceso and
			// novalida_gmt. Estado is fetched but not tested, so the match alone decides the
			// result.
			sal_fun_ctx.sSql = "\r\nSELECT\r\n\tau.id_api_usuarios AS idusuario, au.id_api_usuarios AS idapiusuarios,\r\n\t/*au.tipo_entidad AS tipoentidad, au.id_entidad AS identidad,\r\n\tDECODE(au.tipo_entidad,\r\n\t\t1, 'Cliente',\r\n\t\t2, 'Auxiliar Externo',\r\n\t\t3, 'Asegurado',\r\n\t\t4, 'Aplicación',\r\n\t\t5, 'Cliente ERP') AS entidaddesc,*/\r\n\tau.info_usu_nombre AS nombre,\r\n\tau.estado AS estado,\r\n\tDECODE(au.estado,\r\n\t\t0, 'Activo',\r\n\t\t1, 'Bloqueado',\r\n\t\t2, 'Pendiente') AS estadodesc,\r\n\t/*cli.id AS cli__idcliente, cli.nombre AS cli__nombre,\r\n\tDECODE(cli.tipo_nif,\r\n\t\t'NIF', 'NIF',\r\n\t\t'CIF', 'CIF',\r\n\t\t'NIE', 'NIE',\r\n\t\t'Extranjero', 'Extranjero',\r\n\t\t'EXTRANJERO', 'Extranjero',\r\n\t\tcli.tipo_nif) AS cli__tipodoc,\r\n\tcli.nif AS cli__ndocumento,*/\r\n\tau.fult_acceso AS ultimo_acceso, au.novalida_caux_gmt AS novalida_gmt\r\nINTO\r\n\t:idusuario, :idapiusuarios,\r\n \t--:tipoentidad, :identidad, :entidaddesc,\r\n\t:nombre, :estado, :estadodesc,\r\n\t--:cli__idcliente, :cli__nombre, :cli__tipodoc, :cli__ndocumento,\r\n\t:ultimo_acceso, :novalida_gmt\r\nFROM api_usuarios au\r\n--LEFT JOIN clientes cli ON cli.id = au.id_entidad AND au.tipo_entidad = 1\r\nWHERE au.usuario = :sUsuario\r\n\tAND au.password = MD5(:sPassword)\r\n";
			b.ccLogger.SaveToLogWS(sal_fun_ctx.sSql);
			sal_fun_ctx.App.DSSqlPrepare(sal_fun_ctx.App.hSql,sal_fun_ctx.sSql);
			Sql.VarSetup(sal_fun_ctx.App.hSql,new SalContext((IVariableLookup)sal_fun_ctx));
			sal_fun_ctx.App.DSSqlExecute(sal_fun_ctx.App.hSql);
			Sql.FetchNext(sal_fun_ctx.App.hSql,ref sal_fun_ctx.nIdx,new SalContext((IVariableLookup)sal_fun_ctx));
			// The code treats nIdx 1 as end of fetch, meaning no row matched, and any other value
			// as a found row.
			if (sal_fun_ctx.nIdx==1L)
			{
				sal_fun_ctx.bFound = false;
				b.ccLogger.SaveToLogWS("FETCH_EOF   FALSE" + this.idusuario);
			}
			else
			{
				sal_fun_ctx.bFound = true;
				b.ccLogger.SaveToLogWS("FETCH_EOF   TRUE");
			}
			__sal_lvar_ret = sal_fun_ctx.bFound;
			App=sal_fun_ctx.App;
			return __sal_lvar_ret;
		}

		/// <summary>
		/// Returns a new lookup object in every case. When sessionId is empty, no query runs, and
		/// all of its fields stay empty strings.
		/// </summary>
		public virtual cWSI_Authsession_GetUsuarios mrObtenerAuthSession(ref cBaseApiWS App, string sessionId, string idUsuario)
		{
			cWSI_Authsession_GetUsuarios sal_lvar_GetUsuarios;
			sal_lvar_GetUsuarios = new cWSI_Authsession_GetUsuarios();
			if (sessionId!=string.Empty)
			{
				sal_lvar_GetUsuarios.smhObtenerInfoUsuarios(ref App,idUsuario);
			}
			return sal_lvar_GetUsuarios;
		}

		/// <summary>
		/// Context that holds the parameters and locals of smhObtenerInfoUsuario by name for the
		/// SQL binding.
		/// </summary>
		private class ObtenerInfoUsuarioCtx : SalFunctionContext
		{
			public cBaseApiWS App;
			public string sUsuario;
			public string sPassword;
			public string sSql;
			public SalDecimal nIdx;
			public bool bFound;
			public ObtenerInfoUsuarioCtx(IVariableLookup pCtx) : base(pCtx) 
			{
			}
		}
	}
}
