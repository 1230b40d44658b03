/*
 * Holds one guarantee line: its name, insured sum and premium breakdown, all as text starting
 * empty. It is the element type of the Garantias array in cWD_MelretroTarProdAutonomoCot.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
	public class cWD_MelretroTarProdAutonomoGar : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_MelretroTarProdAutonomoGar, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

#region Rellamada al IcWD_MelretroTarProdAutonomoGar si se ha definido una alternateRoot
		private IcWD_MelretroTarProdAutonomoGar root;
#endregion

#region IcWD_MelretroTarProdAutonomoGar
		public string Garantia = string.Empty;
		public string SumaAsegurada = string.Empty;
		public string PrimaNeta = string.Empty;
		/// <summary>
		/// IPS, LEA and CCS share their names with fields of cWD_MelretroTarProdAutonomoCot; no
		/// code here adds line amounts into those fields.
		/// </summary>
		public string IPS = string.Empty;
		public string LEA = string.Empty;
		public string CCS = string.Empty;
		public string PrimaTotal = string.Empty;
#endregion

#region Funcion_local
		public cWD_MelretroTarProdAutonomoGar()
			: base()
		{
			this.root = this;
		} // constructor
#endregion

#region constructor_(alternateRoot)
		public cWD_MelretroTarProdAutonomoGar(IcWD_MelretroTarProdAutonomoGar alternateRoot)
			: base()
		{
			this.root = alternateRoot;
		} // constructor alternateRoot
#endregion
	}
}
