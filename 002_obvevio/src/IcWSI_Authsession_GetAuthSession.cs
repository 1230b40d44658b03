/*
 * Extends IcWSI_Master. smhObtenerInfoUsuario returns bool from App and two strings, and
 * mrObtenerAuthSession returns a cWSI_Authsession_GetUsuarios given App, sessionId and idUsuario.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSI_Authsession_GetAuthSession 
	public interface IcWSI_Authsession_GetAuthSession : IcWSI_Master
	{

		#region Methods : IcWSI_Authsession_GetAuthSession

		bool smhObtenerInfoUsuario(ref cBaseApiWS App, string sUsuario, string sPassword);
		cWSI_Authsession_GetUsuarios mrObtenerAuthSession(ref cBaseApiWS App, string sessionId, string idUsuario);


		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
