/*
 * Holds one payment period: an identifier, a period name and an array of total premiums as text.
 * It is the element type of PeriodosPago in cWD_MelretroTarProdAutonomoCot.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
	public class cWD_MelretroTarProdAutonomoPPago : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_MelretroTarProdAutonomoPPago, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

#region Rellamada al IcWD_MelretroTarProdAutonomoPPago si se ha definido una alternateRoot
		private IcWD_MelretroTarProdAutonomoPPago root;
#endregion

#region IcWD_MelretroTarProdAutonomoPPago
		public string IdPeriodoPago = string.Empty;
		public string Periodo = string.Empty;
		/// <summary>
		/// Unlike the single PrimaTotal string on the quotation and guarantee classes, this is an
		/// array of strings with lower bound 0, created with each object.
		/// </summary>
		public Gupta.TD.Runtime.SalSystem.SalArray<string> PrimaTotal = new Gupta.TD.Runtime.SalSystem.SalArray<string>(new Gupta.TD.Runtime.SalSystem.Bounds(0, 2147483648));
#endregion

#region Funcion_local
		public cWD_MelretroTarProdAutonomoPPago()
			: base()
		{
			this.root = this;
		} // constructor
#endregion

#region constructor_(alternateRoot)
		public cWD_MelretroTarProdAutonomoPPago(IcWD_MelretroTarProdAutonomoPPago alternateRoot)
			: base() 
		{
			this.root = alternateRoot;
		} // constructor alternateRoot
#endregion
	}
}
