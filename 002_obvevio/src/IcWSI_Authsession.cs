/*
 * Extends IcWSI_Master. setAuthData takes two strings and two objects by ref, and
 * updateFechaUltimoAcceso returns a string. authsession returns a cWD_Authsession and has the same
 * signature as the one IcWSI_Users declares.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSI_Authsession 
	public interface IcWSI_Authsession : IcWSI_Master
	{

		#region Methods : IcWSI_Authsession

		Gupta.TD.Runtime.SalSystem.SalDecimal setAuthData(string sSessionId, string sSessionToken, ref cWSI_Authsession_TokenData ccWSI_Authsession_TokenData, ref cWSI_Authsession_GetUsuarios ccWSI_Authsession_GetUsuarios);
		string updateFechaUltimoAcceso(ref cBaseApiWS App, string sIdApiUsuario);
		cWD_Authsession authsession(ref cBaseApiWS App, string Usuario, string Password, string Token);


		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
