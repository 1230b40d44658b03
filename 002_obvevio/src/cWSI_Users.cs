/*
 * Forwards authentication to a new cWSI_Authsession on each call and returns that object's filled
 * reply, so nothing carries over between calls.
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

	public class cWSI_Users : cWSI_Master, IcWSI_Users
	{
		private IcWSI_Users __Rootxr;
		public SalArray<cWD_Users> cWD_Userss = new SalArray<cWD_Users>(new Bounds(0,2147483648L));
		public cWD_Users ccWD_User = new cWD_Users();

		public cWSI_Users()
		{
			this.__Rootxr = this;
		}

		public cWSI_Users(IcWSI_Users alternateRoot) : base(alternateRoot)
		{
			this.__Rootxr = alternateRoot;
		}

		public virtual cWD_Authsession authsession(ref cBaseApiWS App, string Usuario, string Password, string Token)
		{
			cWSI_Authsession sal_lvar_Session = null;
			sal_lvar_Session = new cWSI_Authsession();
			// The inner call's return value is ignored, and the field it fills is read instead.
			sal_lvar_Session.authsession(ref App,Usuario,Password,Token);
			return sal_lvar_Session.ccWD_Authsession;
		}

	}
}
