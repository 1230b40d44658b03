/*
 * Loads one api user's profile, with state texts and any linked operario, into this object's
 * public fields. smhObtenerInfoUsuarios binds its inputs through a context whose parent is this
 * object, so the INTO list fills the fields of the same names. setTokenData and setAuthData read
 * the filled object. On a fresh object the fields stay empty strings when no row is found.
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

	public class cWSI_Authsession_GetUsuarios : cWSI_Master, IcWSI_Authsession_GetUsuarios
	{
		private IcWSI_Authsession_GetUsuarios __Rootxr;
		public string idusuario = string.Empty;
		public string idapiusuarios = string.Empty;
		public string usuario = string.Empty;
		public string nombrecompleto = string.Empty;
		public string tratamiento = string.Empty;
		public string nombre = string.Empty;
		public string apellidos = string.Empty;
		public string tipodoc = string.Empty;
		public string ndocumento = string.Empty;
		public string fnacimiento = string.Empty;
		public string pais = string.Empty;
		public string provincia = string.Empty;
		public string localidad = string.Empty;
		public string domicilio = string.Empty;
		public string cp = string.Empty;
		public string email = string.Empty;
		public string movil = string.Empty;
		public string metodocom = string.Empty;
		public string metodocomlit = string.Empty;
		public string estado = string.Empty;
		public string estadodesc = string.Empty;
		public string codigo_operario = string.Empty;
		public string id_operario = string.Empty;
		public string nombre_operario = string.Empty;

		public cWSI_Authsession_GetUsuarios()
		{
			this.__Rootxr = this;
		}

		public cWSI_Authsession_GetUsuarios(IcWSI_Authsession_GetUsuarios alternateRoot) : base(alternateRoot)
		{
			this.__Rootxr = alternateRoot;
		}

		/// <summary>
		/// Always returns 0. Success or failure shows only in the fields and in the meta.
		/// </summary>
		public virtual SalDecimal smhObtenerInfoUsuarios(ref cBaseApiWS App, string idApiUsuarios)
		{
			cWSI_Authsession_GetUsuarios.ObtenerInfoUsuariosCtx sal_fun_ctx;
			sal_fun_ctx=new cWSI_Authsession_GetUsuarios.ObtenerInfoUsuariosCtx(this);
			SalDecimal __sal_lvar_ret = (SalDecimal)0;
			sal_fun_ctx.App=App;
			sal_fun_ctx.idApiUsuarios=idApiUsuarios;
			sal_fun_ctx.sSql = string.Empty;
			sal_fun_ctx.idApiUsuariosPermisos = string.Empty;
			sal_fun_ctx.ignorarPermisos = string.Empty;
			sal_fun_ctx.nIdx = (SalDecimal)0;
			// The permission id is set to the requested id and ignorarPermisos to "0", so the
			// clause :idApiUsuariosPermisos = au.id_api_usuarios holds for the requested row. For
			// id 42: the permission id is 42 and ignorarPermisos is 0, so row 42 passes the second
			// test and the final AND selects it.
			sal_fun_ctx.idApiUsuariosPermisos = sal_fun_ctx.idApiUsuarios;
			sal_fun_ctx.ignorarPermisos = "0";
			// The INTO list is positional, so o.codigo_emp, o.id_operario and o.nombre land in
			// codigo_operario, id_operario and nombre_operario. The LEFT JOINs keep the user row
			// when there is no worker link of tipo 1 or no operario, and those three fields are
			// then empty. DECODE gives text only for metodo_com 0 to 2 and estado 0 to 3, and the
			// birth date comes as DD/MM/YYYY.
			sal_fun_ctx.sSql = "\r\nSELECT\r\n\tau.id_api_usuarios AS idusuario, au.id_api_usuarios AS idapiusuarios, au.usuario AS usuario,\r\n\tau.usu_nombre_compl AS nombrecompleto, au.usu_tratamiento AS tratamiento, au.usu_nombre AS nombre,\r\n\tau.usu_apellidos AS apellidos, au.usu_doc_tipo AS tipodoc, au.usu_doc_id AS ndocumento,\r\n\tTO_CHAR(au.usu_fecha_nacim, 'DD/MM/YYYY') AS fnacimiento, au.usu_pais AS pais, au.usu_provincia AS provincia, au.usu_localidad AS localidad,\r\n\tau.usu_domicilio AS domicilio, au.usu_cp AS cp, au.usu_email AS email, au.usu_movil AS movil, au.metodo_com AS metodocom,\r\n\tDECODE(au.metodo_com,\r\n\t\t0, 'indeterminado',\r\n\t\t1, 'email',\r\n\t\t2, 'movil') AS metodocomlit,\r\n\tau.estado AS estado,\r\n\tDECODE(au.estado,\r\n\t\t0, 'Activo',\r\n\t\t1, 'Bloqueado',\r\n\t\t2, 'Anulado',\r\n\t\t3, 'Pendiente') AS estadodesc,\r\n\t/*au.tipo_entidad AS tipoentidad, ate.nombre AS tipoentidaddesc, r.nombre AS roldesc,\r\n\tCASE\r\n\t\tWHEN au.tipo_entidad = 3\r\n\t\t\tTHEN au_padres.id_entidad\r\n\t\t\tELSE au.id_entidad\r\n\t\tEND AS identidad*/\r\n\to.codigo_emp AS codigo_operario, o.id_operario, o.nombre\r\nINTO\r\n\t:idusuario, :idapiusuarios, :usuario, :nombrecompleto, :tratamiento, :nombre, :apellidos, :tipodoc, :ndocumento,\r\n\t:fnacimiento, :pais, :provincia, :localidad, :domicilio, :cp, :email, :movil, :metodocom, :metodocomlit, :estado, :estadodesc,\r\n \t--:tipoentidad, :tipoentidaddesc, :roldesc, :identidad,\r\n\t:codigo_operario, :id_operario, :nombre_operario\r\nFROM api_usuarios au\r\n--LEFT JOIN api_roles r ON r.id_api_rol = au.id_api_rol\r\n--LEFT JOIN api_t_entidad ate ON ate.tipo_entidad = au.tipo_entidad\r\nLEFT JOIN api_usuarios au_padres ON au_padres.id_api_usuarios = au.id_api_usu_padre\r\nLEFT JOIN api_usr_entaso ent ON au.id_api_usuarios = ent.id_api_usuarios AND ent.tipo = 1 --api_t_ent_aso.tipo -> trabajador\r\nLEFT JOIN operarios o ON ent.id = o.id_operario\r\nWHERE\r\n\t-- Nota: permiso provisional, a la espera del desarrollo de una vista (usuarios visibles)\r\n\t(\r\n\t\t:ignorarPermisos = 1\r\n\t\tOR\r\n\t\t(:idApiUsuariosPermisos = au.id_api_usuarios)\r\n\t\tOR\r\n\t\t(:idApiUsuariosPermisos = au.id_api_usu_padre AND au.tipo_entidad = 3)\r\n\t)\r\n\tAND au.id_api_usuarios = :idApiUsuarios";
			b.ccLogger.SaveToLogWS(sal_fun_ctx.sSql);
			sal_fun_ctx.App.DSSqlPrepare(sal_fun_ctx.App.hSql,sal_fun_ctx.sSql);
			Sql.VarSetup(sal_fun_ctx.App.hSql,new SalContext((IVariableLookup)sal_fun_ctx));
			sal_fun_ctx.App.DSSqlExecute(sal_fun_ctx.App.hSql);
			Sql.FetchNext(sal_fun_ctx.App.hSql,ref sal_fun_ctx.nIdx,new SalContext((IVariableLookup)sal_fun_ctx));
			// With no row fetched, 000E023 at level 2 goes to the meta. The method still carries
			// on and returns normally, leaving the fields empty.
			if (sal_fun_ctx.nIdx==1L)
			{
				sal_fun_ctx.App.ccWSI__Meta.AddDetails("000E023","Datos de usuario no encontrados",(SalDecimal)2L);
				b.ccLogger.SaveToLogWS("000E023 - Datos de usuario no encontrados");
			}
			App=sal_fun_ctx.App;
			return __sal_lvar_ret;
		}

		/// <summary>
		/// Context that holds the parameters and locals of smhObtenerInfoUsuarios by name for the
		/// SQL binding.
		/// </summary>
		private class ObtenerInfoUsuariosCtx : SalFunctionContext
		{
			public cBaseApiWS App;
			public string idApiUsuarios;
			public string sSql;
			public string idApiUsuariosPermisos;
			public string ignorarPermisos;
			public SalDecimal nIdx;
			public ObtenerInfoUsuariosCtx(IVariableLookup pCtx) : base(pCtx) 
			{
			}
		}
	}
}
