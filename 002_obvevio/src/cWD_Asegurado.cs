/*
 * Holds one insured person's details as plain text fields. All of them start as empty strings
 * rather than null. Nothing here parses or checks them, so dates and identifiers keep whatever
 * format the caller writes.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
	public class cWD_Asegurado : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_Asegurado, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

#region Rellamada al IcWD_Asegurado si se ha definido una alternateRoot
		/// <summary>
		/// Points to this object after the default constructor, or to whatever alternateRoot the
		/// second constructor receives; that value is not checked for null.
		/// </summary>
		private IcWD_Asegurado root;
#endregion

#region IcWD_Asegurado
		public string Nombre = string.Empty;
		public string FechaNac = string.Empty;
		public string TipoNif = string.Empty;
		public string Nif = string.Empty;
		public string Autonomo = string.Empty;
		public string Profesion = string.Empty;
		public string DomicilioAvi = string.Empty;
		public string CpAvi = string.Empty;
		public string LocalidadAvi = string.Empty;
		public string ProvinciaAvi = string.Empty;
		public string TelefonoAvi = string.Empty;
		public string TelMovilAvi = string.Empty;
		public string TelEmailAvi = string.Empty;
		public string Beneficiarios = string.Empty;
#endregion

#region Funcion_local
		public cWD_Asegurado()
			: base()
		{
			this.root = this;
		} // constructor
#endregion

#region constructor_(alternateRoot)
		/// <summary>
		/// Unlike the default constructor, this leaves root referring to another implementation
		/// instead of this object.
		/// </summary>
		public cWD_Asegurado(IcWD_Asegurado alternateRoot)
			: base()
		{
			this.root = alternateRoot;
		} // constructor alternateRoot
#endregion
	}
}
