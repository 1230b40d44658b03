/*
 * Extends IcWSI_Master with an authsession member whose signature matches the one in
 * IcWSI_Authsession. It returns a cWD_Authsession from App by ref and three strings.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSI_Users 
	public interface IcWSI_Users : IcWSI_Master
	{

		#region Methods : IcWSI_Users


		cWD_Authsession authsession(ref cBaseApiWS App, string Usuario, string Password, string Token);
                


                #endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
