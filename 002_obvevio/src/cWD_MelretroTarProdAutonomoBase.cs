/*
 * Gathers the inputs of one tariff request as text fields plus a nested Asegurado record. Every
 * field starts as an empty string, and the nested record is created with its own empty fields.
 * Callers can therefore fill values without null checks.
 */
using Gupta.TD.Runtime.SalSystem;

namespace obvevio
{
	public class cWD_MelretroTarProdAutonomoBase : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_MelretroTarProdAutonomoBase, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

#region Rellamada al IcWD_MelretroTarProdAutonomoBase si se ha definido una alternateRoot
		private IcWD_MelretroTarProdAutonomoBase root;
#endregion

#region IcWD_MelretroTarProdAutonomoBase
		/// <summary>
		/// Each base object gets its own instance, so two objects share an insured record only if a
		/// caller assigns the same instance to both.
		/// </summary>
		public cWD_Asegurado Asegurado = new cWD_Asegurado();
		/// <summary>
		/// Kept apart from Asegurado.FechaNac; nothing here keeps the two in step, so a caller
		/// fills whichever one it needs.
		/// </summary>
		public string FechaNacAsegurado = string.Empty;
		public string GrupoRiesgoSalud = string.Empty;
		public string RecargoTarifaVida = string.Empty;
		public string ActividadTarifa = string.Empty;
		public string Sector = string.Empty;
		public string CodigoProfesionSurne = string.Empty;
		public string DescripcionProfesionSurne = string.Empty;
		public string CodigoActividadHiscox = string.Empty;
		public string DescripcionActividadHiscox = string.Empty;
		public string FacturacionReal = string.Empty;
		public string NumEmpleados = string.Empty;
		public string LimiteRC = string.Empty;
		public string LimiteCiber = string.Empty;
		public string FranquiciaCiber = string.Empty;
		public string FranquiciaRC = string.Empty;
		public string DtoSurne = string.Empty;
		public string DtoHiscox = string.Empty;
		public string Modalidad = string.Empty;
#endregion

#region Funcion_local
		public cWD_MelretroTarProdAutonomoBase()
			: base()
		{
			this.root = this;
		} // constructor
#endregion

#region constructor_(alternateRoot)
		public cWD_MelretroTarProdAutonomoBase(IcWD_MelretroTarProdAutonomoBase alternateRoot)
			: base()
		{
			this.root = alternateRoot;
		} // constructor alternateRoot
#endregion
	}
}
