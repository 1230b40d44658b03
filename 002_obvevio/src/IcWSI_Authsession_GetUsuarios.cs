/*
 * Extends IcWSI_Master with one SalDecimal member that takes App by ref and idApiUsuarios as a
 * string.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSI_Authsession_GetUsuarios 
	public interface IcWSI_Authsession_GetUsuarios : IcWSI_Master
	{

		#region Methods : IcWSI_Authsession_GetUsuarios

		Gupta.TD.Runtime.SalSystem.SalDecimal smhObtenerInfoUsuarios(ref cBaseApiWS App, string idApiUsuarios) ;


		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
