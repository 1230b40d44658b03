/*
 * Extends IcWSI_Master. getSession takes nothing and returns a string, while setSession and
 * setTokenData take App by ref and return SalDecimal.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSI_Authsession_TokenData 
	public interface IcWSI_Authsession_TokenData : IcWSI_Master
	{

		#region Methods : IcWSI_Authsession_TokenData

		string getSession(); 
		Gupta.TD.Runtime.SalSystem.SalDecimal setSession(ref cBaseApiWS App, string sUser); 
		Gupta.TD.Runtime.SalSystem.SalDecimal setTokenData(ref cBaseApiWS App, string idApiUsuarios, ref cWSI_Authsession_GetUsuarios ccWSI_Authsession_GetUsuarios); 
		/// <summary>
		/// Of the three date helpers, only this one needs no App. dateTimeToUnixTimestamp takes a
		/// SalDate and returns a string, and unixTimestampToDateTime takes a string and also
		/// returns a string, not a SalDate.
		/// </summary>
		string dateTimeToString(Gupta.TD.Runtime.SalSystem.SalDate dtDateTime); 
		string dateTimeToUnixTimestamp( ref cBaseApiWS App, Gupta.TD.Runtime.SalSystem.SalDate dtDateTime); 
		string unixTimestampToDateTime( ref cBaseApiWS App, string sUnixTimestamp); 

		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
