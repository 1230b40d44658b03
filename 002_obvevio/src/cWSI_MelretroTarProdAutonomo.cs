/*
 * Adds a cWD_MelretroTarProdAutonomo instance, created with each object, to what it inherits from
 * cWSI_Master, including __Meta and Paginacion.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
	public class cWSI_MelretroTarProdAutonomo : cWSI_Master, IcWSI_MelretroTarProdAutonomo, IcWSI_Master, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{
		private IcWSI_MelretroTarProdAutonomo root;
		public cWD_MelretroTarProdAutonomo ccWD_MelretroTarProdAutonomo = new cWD_MelretroTarProdAutonomo();
		public cWSI_MelretroTarProdAutonomo()
			: base()
		{
			this.root = this;
		} // constructor

		/// <summary>
		/// Passes alternateRoot to the base constructor too, so the base's root and this one refer
		/// to the same object.
		/// </summary>
		public cWSI_MelretroTarProdAutonomo(IcWSI_MelretroTarProdAutonomo alternateRoot)
			: base((IcWSI_Master)alternateRoot)
		{
			this.root = alternateRoot;
		} // constructor alternateRoot
	}
}
