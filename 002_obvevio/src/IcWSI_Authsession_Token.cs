/*
 * Extends IcWSI_Master. createToken takes a cWSI_Authsession_TokenData by ref and returns a
 * string, and getDataFromToken goes the other way, from a string to a cWSI_Authsession_TokenData.
 * verifyToken returns SalDecimal.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSI_Authsession_Token 
	public interface IcWSI_Authsession_Token : IcWSI_Master
	{

		#region Methods : IcWSI_Authsession_Token

		string createToken(ref cWSI_Authsession_TokenData ccWSI_Authsession_TokenData);
		Gupta.TD.Runtime.SalSystem.SalDecimal verifyToken(ref cBaseApiWS App, string argToken);
		cWSI_Authsession_TokenData getDataFromToken(string argToken);


		#endregion
	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
