/*
 * Base class of cWSI_MelretroTarProdAutonomo. It carries a __Meta object created per instance and
 * a virtual Paginacion that subclasses can override.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
	public class cWSI_Master : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWSI_Master, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{
		private IcWSI_Master root;
		public cWSI__Meta __Meta = new cWSI__Meta();

		public cWSI_Master()
			: base()
		{
			this.root = this;
		} // constructor

		public cWSI_Master(IcWSI_Master alternateRoot)
			: base() 
		{
			this.root = alternateRoot;
		} // constructor alternateRoot

		/// <summary>
		/// Returns 0 and does nothing else in this class.
		/// </summary>
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal Paginacion()
		{
			Gupta.TD.Runtime.SalSystem.SalDecimal result = new Gupta.TD.Runtime.SalSystem.SalDecimal(0);

			return result;
		} // Paginacion
	}
}
