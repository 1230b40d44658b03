/*
 * Holds one quotation result: identifier, type and premium amounts as text, plus arrays of payment
 * periods and guarantees. The array elements are the PPago and Gar classes. Both arrays are
 * created per object with lower bound 0.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
	public class cWD_MelretroTarProdAutonomoCot : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_MelretroTarProdAutonomoCot, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

#region Rellamada al IcWD_MelretroTarProdAutonomoCot si se ha definido una alternateRoot
		private IcWD_MelretroTarProdAutonomoCot root;
#endregion

#region IcWD_MelretroTarProdAutonomoCot
		public string IdCotizacion = string.Empty;
		public string TipoCotizacion = string.Empty;
		public string PrimaNeta = string.Empty;
		public string IPS = string.Empty;
		public string LEA = string.Empty;
		public string CCS = string.Empty;
		public string PrimaTotal = string.Empty;
		public string DtoORecargo = string.Empty;
		/// <summary>
		/// Each element is a cWD_MelretroTarProdAutonomoPPago, which itself holds an array of total
		/// premiums, so amounts nest as quotation, then period, then premium.
		/// </summary>
		public Gupta.TD.Runtime.SalSystem.SalArray<obvevio.cWD_MelretroTarProdAutonomoPPago> PeriodosPago = new Gupta.TD.Runtime.SalSystem.SalArray<obvevio.cWD_MelretroTarProdAutonomoPPago>(new Gupta.TD.Runtime.SalSystem.Bounds(0, 2147483648));
		public Gupta.TD.Runtime.SalSystem.SalArray<obvevio.cWD_MelretroTarProdAutonomoGar> Garantias = new Gupta.TD.Runtime.SalSystem.SalArray<obvevio.cWD_MelretroTarProdAutonomoGar>(new Gupta.TD.Runtime.SalSystem.Bounds(0, 2147483648));
#endregion

#region Funcion_local
		public cWD_MelretroTarProdAutonomoCot()
			: base()
		{
			this.root = this;
		} // constructor
#endregion

#region constructor_(alternateRoot)
		/// <summary>
		/// Stores alternateRoot in root only; the base class constructor receives no argument here.
		/// </summary>
		public cWD_MelretroTarProdAutonomoCot(IcWD_MelretroTarProdAutonomoCot alternateRoot)
			: base() 
		{
			this.root = alternateRoot;
		} // constructor alternateRoot
#endregion
	}
}
