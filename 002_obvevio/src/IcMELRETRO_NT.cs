/*
 * Extends IcNT, so an implementer must also supply every IcNT member. It adds five SalDecimal
 * members, three of which take a cWD_ object by ref, so the caller's variable can be reassigned.
 */
#pragma warning disable 108   // new keyword hiding
#pragma warning disable 114   // new keyword hiding
namespace obvevio
{
	#region Interface : IcMELRETRO_NT 
	public interface IcMELRETRO_NT : IcNT
	{

		#region Methods : IcMELRETRO_NT

		Gupta.TD.Runtime.SalSystem.SalDecimal CotizarAutonomos();
		/// <summary>
		/// _Flexible and GuardaProyecto take the same pair of parameters: a ref
		/// cWD_MelretroTarProdAutonomo and a SalDecimal pnID_PRESUP_C.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal _Flexible(ref cWD_MelretroTarProdAutonomo pcWD_MelretroTarProdAutonomo,Gupta.TD.Runtime.SalSystem.SalDecimal pnID_PRESUP_C);
		Gupta.TD.Runtime.SalSystem.SalDecimal GuardaProyecto(ref cWD_MelretroTarProdAutonomo pT,Gupta.TD.Runtime.SalSystem.SalDecimal pnID_PRESUP_C);
		Gupta.TD.Runtime.SalSystem.SalDecimal Contratacion(ref cWD_MelretroRiesgoAutonomo pcWD_MelretroRiesgoAutonomo);
		Gupta.TD.Runtime.SalSystem.SalDecimal CreaCertificado(Gupta.TD.Runtime.SalSystem.SalDecimal pnID_POLIZA,Gupta.TD.Runtime.SalSystem.SalDecimal pnID_RAMO_CIA);



		#endregion
	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
