using System;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
	/// <summary>
	/// User record built on cWD_Master, so it carries a __Meta object as well; every field is a
	/// string that starts empty.
	/// </summary>
	public class cWD_Users : cWD_Master, IcWD_Users, IcWD_Master, IVarLookupFunClass
	{
		// Universal Reference to optionally use - this = standard, UR = alt root
		private IcWD_Users UR;

		//  Attribute Declarations
		public string IdUsuario = string.Empty;
		public string Usuario = string.Empty;
		public string NombreCompleto = string.Empty;
		public string Tratamiento = string.Empty;
		public string Nombre = string.Empty;
		public string Apellidos = string.Empty;
		public string TipoDoc = string.Empty;
		public string NDocumento = string.Empty;
		/// <summary>
		/// FNacimiento is kept as text with no format enforced here, so parsing it as a date is
		/// left to the caller.
		/// </summary>
		public string FNacimiento = string.Empty;
		public string Pais = string.Empty;
		public string Provincia = string.Empty;
		public string Localidad = string.Empty;
		public string Domicilio = string.Empty;
		public string Cp = string.Empty;
		public string Email = string.Empty;
		public string Movil = string.Empty;
		public string MetodoCom = string.Empty;
		public string MetodoComLit = string.Empty;
		/// <summary>
		/// Estado and EstadoDesc, like MetodoCom and MetodoComLit, are separate fields; nothing
		/// here keeps the code and its description in step.
		/// </summary>
		public string Estado = string.Empty;
		public string EstadoDesc = string.Empty;
		/// <summary>
		/// The ERP fields hold the linked operator's id, code and name, and are independent of
		/// IdUsuario.
		/// </summary>
		public string ERPIdOperario = string.Empty;
		public string ERPCodigoOperario = string.Empty;
		public string ERPNombreOperario = string.Empty;

		// Constructor for public class
		public cWD_Users(): base()
		{
			// Setup Universal Reference to optionally use - this = standard, UR = alt root
			UR = this;
		}

		// Constructor for derived class to override UR (Universal Reference)
		public cWD_Users(IcWD_Users alternateRoot): base((IcWD_Master)alternateRoot)
		{
			// Setup Universal Reference to optionally use - this = standard, UR = alt root
			UR = alternateRoot;
		}
	}
}
