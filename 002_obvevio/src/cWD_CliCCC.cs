/*
 * Holds an account holder's name, tax number and address together with account identifiers, all as
 * text starting empty. Nothing here validates the IBAN, BIC or tax number formats.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
	public class cWD_CliCCC : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_CliCCC, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

#region Rellamada al IcWD_CliCCC si se ha definido una alternateRoot
		/// <summary>
		/// Refers to this object after the default constructor, or to the alternateRoot given to
		/// the second one.
		/// </summary>
		private IcWD_CliCCC root;
#endregion

#region IcWD_CliCCC
		public string TitularCta = string.Empty;
		public string TitularNif = string.Empty;
		public string DomicilioAvi = string.Empty;
		public string CpAvi = string.Empty;
		public string LocalidadAvi = string.Empty;
		public string Iban = string.Empty;
		public string Bic = string.Empty;
		public string ReferenciaSepa = string.Empty;
#endregion

#region Funcion_local
		public cWD_CliCCC()
			: base()
		{
			this.root = this;
		} // constructor
#endregion

#region constructor_(alternateRoot)
		public cWD_CliCCC(IcWD_CliCCC alternateRoot)
			: base()
		{
			this.root = alternateRoot;
		} // constructor alternateRoot
#endregion
	}
}
