/*
 * Holds seven text fields whose names start with SA, each starting as an empty string. Nothing
 * here converts or checks them, so a number's format is whatever the caller writes.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
	public class cWD_MelretroTarProdAutonomoFlex : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_MelretroTarProdAutonomoFlex, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

#region Rellamada al IcWD_MelretroTarProdAutonomoFlex si se ha definido una alternateRoot
		/// <summary>
		/// Refers to this object, or to the alternateRoot given to the second constructor.
		/// </summary>
		private IcWD_MelretroTarProdAutonomoFlex root;
#endregion

#region IcWD_MelretroTarProdAutonomoFlex
		public string SAILTBaremada = string.Empty;
		public string SACompleHospitalario = string.Empty;
		public string SAFallecimientoEnferAccidente = string.Empty;
		public string SAIPAEnferAccidente = string.Empty;
		public string SAFallecimientoAccidente = string.Empty;
		public string SAIPAAccidente = string.Empty;
		public string SAGranInvalidezAccidente = string.Empty;
#endregion

#region Funcion_local
		public cWD_MelretroTarProdAutonomoFlex()
			: base()
		{
			this.root = this;
		} // constructor
#endregion

#region constructor_(alternateRoot)
		public cWD_MelretroTarProdAutonomoFlex(IcWD_MelretroTarProdAutonomoFlex alternateRoot)
			: base()
		{
			this.root = alternateRoot;
		} // constructor alternateRoot
#endregion
	}
}
