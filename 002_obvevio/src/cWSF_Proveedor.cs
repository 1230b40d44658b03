/*
 * Supplies supplier records from values written into the code rather than from any query, on the
 * Gupta Team Developer runtime types SalDecimal and SalArray. Busqueda fills ccWD_ProveedorLis
 * with fourteen fixed records and leaves the last one in ccWD_Proveedor, while Leer and
 * _RellenarDat touch at most the single-record field. Callers read the results from those two
 * public fields after the call and check the returned SalDecimal, where 1 means data was loaded
 * and 0 means none. No state is kept besides these two fields, so the last method called decides
 * what they hold.
 */
using System;
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime.Database;

namespace obvevio
{
	/// <summary>
	/// Holds one current supplier record and a list of them, both public and both replaced by the
	/// methods below, so a caller should read them right after the call that filled them.
	/// </summary>
	public class cWSF_Proveedor : SalFunctionalClass, IcWSF_Proveedor, IVarLookupFunClass
	{
		// Universal Reference to optionally use - this = standard, UR = alt root
		private IcWSF_Proveedor UR;

		//  Attribute Declarations
		public cWD_Proveedor ccWD_Proveedor = new cWD_Proveedor();
		/// <summary>
		/// The bounds start at 0, but Busqueda writes only slots 1 to 14, so slot 0 is never filled
		/// by this class and a loop over the loaded records should start at 1.
		/// </summary>
		public SalArray<cWD_Proveedor> ccWD_ProveedorLis = new SalArray<cWD_Proveedor>(new Bounds(0, 2147483648));

		// Constructor for public class
		public cWSF_Proveedor(): base()
		{
			// Setup Universal Reference to optionally use - this = standard, UR = alt root
			UR = this;
		}

		// Constructor for derived class to override UR (Universal Reference)
		public cWSF_Proveedor(IcWSF_Proveedor alternateRoot): base()
		{
			// Setup Universal Reference to optionally use - this = standard, UR = alt root
			UR = alternateRoot;
		}
		/// <summary>
		/// Builds the whole list from fourteen literal records, one block each, and always returns
		/// 1. A second call rewrites slots 1 to 14 with the same records and leaves any other slot
		/// as it was.
		/// </summary>
		public virtual SalDecimal Busqueda(ref cBaseApiWS App, string psCodigoEmp)
		{
			// Stays 0 until the final assignment sets it to 1; no path through this method returns
			// 0.
			SalDecimal ldBusqueda = (SalDecimal)0;  // 0 Sin datos, 1 Leido datos
			// Incremented before each store, so the first record lands at 0 + 1 = 1 and the
			// fourteenth at 14; after the last block it equals the number of records loaded.
			SalDecimal liIndice = (SalDecimal)0;

			//PROVEEDORES

			liIndice = (SalDecimal)(liIndice + 1);
			// Each record starts as a new object with only the listed fields set; CodigoDivisa is
			// "USD" on every entry.
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "41000034";
			ccWD_Proveedor.Nombre = "MARKEL";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "70100034";
			ccWD_Proveedor.Nombre = "MARKEL LINESLIP PI";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			// Codigo is not unique in this list: 41000034 is stored at slots 1, 4, 5, 6 and 9, and
			// 70100034 at slots 2, 3, 7, 8 and 10, with a different Nombre in each, so a search by
			// Codigo alone stops at whichever match it reaches first.
			ccWD_Proveedor.Codigo = "70100034";
			ccWD_Proveedor.Nombre = "MARKEL LINESLIP TERRORISM";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "41000034";
			ccWD_Proveedor.Nombre = "MARKEL INSURANCE SE";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "41000034";
			ccWD_Proveedor.Nombre = "MARKEL LINESLIP PI";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "41000034";
			ccWD_Proveedor.Nombre = "MARKEL LINESLIP TERRORISM";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "70100034";
			ccWD_Proveedor.Nombre = "MARKEL";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "70100034";
			ccWD_Proveedor.Nombre = "MARKEL LINE SLIP LIVESTOCK";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "41000034";
			ccWD_Proveedor.Nombre = "MARKEL LINE SLIP LIVESTOCK";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "70100034";
			ccWD_Proveedor.Nombre = "MARKEL INSURANCE SE";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			// Slots 11 to 14 are the only entries with TipoDocumento set; slots 11 and 12 also set
			// Email, and slots 13 and 14 fill Direccion, CPO and Telefono.
			ccWD_Proveedor.Codigo = "62310246";
			ccWD_Proveedor.Nombre = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "NO CONTACTO";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "NIF";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "41100246";
			ccWD_Proveedor.Nombre = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_Proveedor.Direccion = "";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "NO CONTACTO";
			ccWD_Proveedor.Telefono = "";
			ccWD_Proveedor.TipoDocumento = "NIF";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "41100074";
			ccWD_Proveedor.Nombre = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_Proveedor.Direccion = "Panzacola No. 62, Col. Barrio Santa Catarina, Alcaldía de Co";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "4010";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "+52 (55) 5339 1100  ";
			ccWD_Proveedor.TipoDocumento = "CIF";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;

			liIndice = (SalDecimal)(liIndice + 1);
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "62310074";
			ccWD_Proveedor.Nombre = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_Proveedor.Direccion = "Panzacola No. 62, Col. Barrio Santa Catarina, Alcaldía de Co";
			ccWD_Proveedor.Poblacion = "";
			ccWD_Proveedor.CPO = "4010";
			ccWD_Proveedor.Provincia = "";
			ccWD_Proveedor.Email = "";
			ccWD_Proveedor.Telefono = "+52 (55) 5339 1100  ";
			ccWD_Proveedor.TipoDocumento = "CIF";
			ccWD_Proveedor.Documento = "";
			ccWD_Proveedor.CodigoDivisa = "USD";
			ccWD_Proveedor.Regimen = "";
			ccWD_ProveedorLis[(int)liIndice] = ccWD_Proveedor;
			// At this point ccWD_Proveedor still holds the record just stored in slot 14, so a
			// caller reading the single-record field after Busqueda gets that entry.
			ldBusqueda = (SalDecimal)1;
			return ldBusqueda;
		}

		/// <summary>
		/// Returns 0, the no-data code, for any company or account code, and changes neither
		/// ccWD_Proveedor nor the list.
		/// </summary>
		public virtual SalDecimal Leer(ref cBaseApiWS App, string psCodigoEmp, string psCodigoCuenta)
		{
			SalDecimal ldBusqueda = (SalDecimal)0;			// 0 Sin datos, 1 Leido datos

			return ldBusqueda;
		}
		/// <summary>
		/// Replaces ccWD_Proveedor with a new record whose Codigo is "00001" and whose Nombre is
		/// set, leaving every other field at its default, and does not touch the list. The return
		/// value is 0, so a caller that tests for 1 treats this call as having loaded no data.
		/// </summary>
		public virtual SalDecimal _RellenarDat()
		{
			SalDecimal ldBusqueda = (SalDecimal)0;  // 0 Sin datos, 1 Leido datos
			ccWD_Proveedor = new cWD_Proveedor();
			ccWD_Proveedor.Codigo = "00001";
			ccWD_Proveedor.Nombre = "Empresa Ejemplo S.L.";
			return ldBusqueda;

		}
	}
}
