/*
 * Exposes authsession as a JSON web method with session state enabled. The call sets the static
 * cBaseApiService.ServPublico flag to true and asks the base class for a request context. Unless
 * that context reports the process as cancelled, it passes the name, password and token through
 * cWSI_Users to cWSI_Authsession. The context's meta result is then attached to the reply, and the
 * context is finalized.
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

	[WebService(Namespace="obvevio"),WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1),ScriptService,GenerateScriptType(typeof(SalDecimal))]
	public class WSUsers : WSMaster, IWSUsers
	{
		private IWSUsers __Rootxr;

		public WSUsers()
		{
			this.__Rootxr = this;
		}

		public WSUsers(IWSUsers alternateRoot) : base(alternateRoot)
		{
			this.__Rootxr = alternateRoot;
		}

		[WebMethod(EnableSession=true),ScriptMethod(ResponseFormat=ResponseFormat.Json)]
		public virtual cWD_Authsession authsession(string Usuario, string Password, string Token)
		{
			cBaseApiWS __sal_lvar_App = null;
			cWSI_Users sal_lvar_Users = null;
			cWD_Authsession __sal_lvar_ret = null;
			__sal_lvar_App = null;
			sal_lvar_Users = new cWSI_Users();
			__sal_lvar_ret = new cWD_Authsession();
			cBaseApiService.ServPublico = true;
			__sal_lvar_App = base.Inicializar(true,false,"WS_Users","authsession");
			b.ccLogger.SaveToLogWS(" 12345 - SESSIONID " + __sal_lvar_ret.sessionId);
			b.ccLogger.SaveToLogWS(" authsession - Usuario: " + Usuario);
			// When the process is cancelled, no authentication runs, and the reply stays the empty
			// cWD_Authsession created above, carrying only the meta.
			if (!__sal_lvar_App.bProcesoCancelado)
			{
				b.ccLogger.SaveToLogWS(" 12345-c1 - SESSIONID " + __sal_lvar_ret.sessionId);
				__sal_lvar_ret = sal_lvar_Users.authsession(ref __sal_lvar_App,Usuario,Password,Token);
				b.ccLogger.SaveToLogWS(" 12345-c2 - SESSIONID " + __sal_lvar_ret.sessionId);
				b.ccLogger.SaveToLogWS(" 12345-c2 - SESSIONID " + __sal_lvar_ret.Usuario.Nombre);
			}
			__sal_lvar_App.ccWSI__Meta.Result();
			__sal_lvar_ret.__Meta = __sal_lvar_App.ccWSI__Meta;
			base.Finalizar(ref __sal_lvar_App);
			return __sal_lvar_ret;
		}

	}
}
