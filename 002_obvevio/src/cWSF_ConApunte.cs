/*
 * Builds an in-memory list of accounting entries inside a Gupta TD functional class. Each entry
 * holds an account code, a document number, amounts, a currency, an exchange rate and
 * classification text. Busqueda creates each entry in the shared ccWD_ConApunte field, copies that
 * reference into the next slot of ccWD_ConApunteLis and returns 1, so the list holds these entries
 * only after Busqueda has run. _RellenarDat also reassigns ccWD_ConApunte, so whichever of the two
 * ran last decides what that field refers to, while only Busqueda writes the list. Leer returns 0
 * and changes neither field, and the two constructors differ only in what fp is set to.
 */
namespace obvevio
{
	// 
	// USER: Acceso a programas / Clases funcionales
	// 
	public class cWSF_ConApunte : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWSF_ConApunte, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{
		/// <summary>
		/// Interface reference set by the constructors, either to this instance or to a root
		/// supplied by the caller; no shown method reassigns it afterwards.
		/// </summary>
		private IcWSF_ConApunte fp;
	
		/// <summary>
		/// Clase tipada para manejar la variable
		/// </summary>
		public cWD_ConApunte ccWD_ConApunte = new cWD_ConApunte();
		/// <summary>
		/// Holds the entries Busqueda produces. The array is declared with a lower bound of 0, but
		/// Busqueda starts writing at index 1, so index 0 is not one of its targets. Each filled
		/// slot refers to a distinct cWD_ConApunte object, and after Busqueda the ccWD_ConApunte
		/// field refers to the same object as the last filled slot.
		/// </summary>
		public Gupta.TD.Runtime.SalSystem.SalArray<cWD_ConApunte> ccWD_ConApunteLis = new Gupta.TD.Runtime.SalSystem.SalArray<cWD_ConApunte>(new Gupta.TD.Runtime.SalSystem.Bounds(0, 2147483648L));
	
		//
		// Routine: Constructors
		// 
		public cWSF_ConApunte () 
		: base()
		{
			// Default construction makes fp refer to this object itself, so fp is set to a live
			// reference from the start.
			this.fp = this;
		}
	
		//
		// Routine: Constructors
		// 
		public cWSF_ConApunte (IcWSF_ConApunte alternateRoot) 
		: base()
		{
			// fp takes the caller's root instead of this instance. Both typed fields are still
			// created by their field initializers whichever constructor runs, so the list and the
			// current record exist before either body executes.
			this.fp = alternateRoot;
		}
	
		//
		// Routine: Busqueda
		// 
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal Busqueda ( ref cBaseApiWS App, string psCodigoEmp ) {
			// Fills ccWD_ConApunteLis with fixed sample entries and returns 1. Repeated
			// calls write the same slots 1 to 31 again with the same data, so the list does not
			// grow between calls.
			Gupta.TD.Runtime.SalSystem.SalDecimal Resultado = (Gupta.TD.Runtime.SalSystem.SalDecimal)0m;
			// iCuantos is the write index into ccWD_ConApunteLis. It is a SalDecimal and is cast
			// to int at each store; the values it takes here, 1 to 31, are whole numbers, so the
			// cast loses nothing.
			Gupta.TD.Runtime.SalSystem.SalDecimal iCuantos = (Gupta.TD.Runtime.SalSystem.SalDecimal)0m;
			
			// Advancing before the first block makes the first entry land at index 1 rather than
			// 0; without this line every entry would shift down one slot, to indices 0 through 30.
			iCuantos = iCuantos + 1;
		{
			// A fresh object is needed for each entry because the list stores the reference.
			// Reusing one object without this line would leave all 31 slots pointing at a single
			// record that ends up holding only the last block's values.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000127";
			// Fecha is day-month-year text with hyphens, not a date type, so sorting these strings
			// orders them by day first rather than chronologically.
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "43002262";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000127";
			// Amounts and rates are text with a comma as the decimal separator, as in "1778,74".
			// Nothing here parses them, and an invariant-culture decimal parse may read the comma
			// as a group separator and yield 177874, so conversion needs a comma-decimal culture.
			ccWD_ConApunte.Importe = "1778,74";
			ccWD_ConApunte.ImporteDivisa = "19581";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,100835";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			// Vintage, Pais and the other codes are plain strings; this method attaches no meaning
			// or validation to them.
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			// The cast gives index 1 for this first block. The store copies only the reference, so
			// changing ccWD_ConApunte's properties before the next new would also change what this
			// slot shows.
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			// Incrementing after the store makes the next block write slot 2. Every block except
			// the last repeats this store-then-increment pair.
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 2 pairs with slot 1: same Numero, the other of the two Documento values and an
			// adjacent CodigoCuenta. Throughout the list, Documento 2020000127 always comes with
			// Pais "71" and 2020000128 always with "0".
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "43002263";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000128";
			ccWD_ConApunte.Importe = "14704,81";
			ccWD_ConApunte.ImporteDivisa = "161875";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,10083";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 3 starts a run in which the same two Documento values each get entries on
			// further account codes. TipoCambio here is below one, unlike in slots 1 and 2.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000127";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "62310246";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000127";
			ccWD_ConApunte.Importe = "355,75";
			ccWD_ConApunte.ImporteDivisa = "32853";
			ccWD_ConApunte.CodigoDivisa = "USD";
			// A rate below one is written with no leading zero, as ",923486", so parsers of these
			// strings meet values that begin with the separator. Later Importe values such as
			// ",01" use the same form.
			ccWD_ConApunte.TipoCambio = ",923486";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "62310074";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000128";
			ccWD_ConApunte.Importe = "2808,62";
			ccWD_ConApunte.ImporteDivisa = "309181";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,100829";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 5 repeats slot 3's Importe, ImporteDivisa and TipoCambio under a different
			// CodigoCuenta, and slot 6 does the same for slot 4.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000127";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "41100246";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000127";
			ccWD_ConApunte.Importe = "355,75";
			ccWD_ConApunte.ImporteDivisa = "32853";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = ",923486";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "41100074";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000128";
			ccWD_ConApunte.Importe = "2808,62";
			ccWD_ConApunte.ImporteDivisa = "309181";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,100829";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 7 carries TipoCambio "1,402855", above the roughly 1,10 of its neighbours. Each
			// entry holds its own rate; none is shared between entries or derived in this method.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000127";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000127";
			ccWD_ConApunte.Importe = "1044,52";
			ccWD_ConApunte.ImporteDivisa = "146531";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,402855";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000128";
			ccWD_ConApunte.Importe = "10646,28";
			ccWD_ConApunte.ImporteDivisa = "1171975";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,100831";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slots 9 to 11 close the Numero "468" group. These use account codes starting with
			// 701, and slot 11 is on 70100000 rather than 70100034.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "70100034";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000128";
			ccWD_ConApunte.Importe = "4058,53";
			ccWD_ConApunte.ImporteDivisa = "446775";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,10083";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000127";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "70100034";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000127";
			ccWD_ConApunte.Importe = "447,65";
			ccWD_ConApunte.ImporteDivisa = "49279";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,100838";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "468";
			ccWD_ConApunte.Documento = "2020000127";
			ccWD_ConApunte.Fecha = "28-01-2020";
			ccWD_ConApunte.CodigoCuenta = "70100000";
			ccWD_ConApunte.Descripcion = "ID.6 Facturación Recibo 2020000127";
			ccWD_ConApunte.Importe = "286,57";
			ccWD_ConApunte.ImporteDivisa = "31547";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,100848";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 12 starts the Numero "740" group, which covers slots 12 to 15 and uses only
			// Documento 2020000128.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "740";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "23-04-2020";
			ccWD_ConApunte.CodigoCuenta = "66800001";
			// Descripcion is an empty string here rather than null, and the same holds for slots
			// 27 and 30.
			ccWD_ConApunte.Descripcion = "";
			ccWD_ConApunte.Importe = "9,1";
			ccWD_ConApunte.ImporteDivisa = "10";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,098901";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 13's Importe "11887,1" has a single decimal digit, so these strings do not
			// share a fixed number of decimals.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "740";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "23-04-2020";
			ccWD_ConApunte.CodigoCuenta = "57200016";
			ccWD_ConApunte.Descripcion = "ID.32 Cobro Recibo 2020000128";
			ccWD_ConApunte.Importe = "11887,1";
			ccWD_ConApunte.ImporteDivisa = "1308569";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,100831";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 14 uses CodigoCuenta 41100074, the same account as slot 6, under a different
			// Numero.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "740";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "23-04-2020";
			ccWD_ConApunte.CodigoCuenta = "41100074";
			ccWD_ConApunte.Descripcion = "ID.32 Cobro Recibo 2020000128";
			ccWD_ConApunte.Importe = "2808,61";
			ccWD_ConApunte.ImporteDivisa = "309181";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,100831";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 15 repeats slot 2's CodigoCuenta, Importe, ImporteDivisa and TipoCambio under
			// Numero "740". Slots 8 and 17 share these values in the same way, so CodigoCuenta
			// plus Importe does not identify an entry uniquely in this list.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "740";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "23-04-2020";
			ccWD_ConApunte.CodigoCuenta = "43002263";
			ccWD_ConApunte.Descripcion = "ID.32 Cobro Recibo 2020000128";
			ccWD_ConApunte.Importe = "14704,81";
			ccWD_ConApunte.ImporteDivisa = "161875";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,10083";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 16 opens the Numero "3085" group, which runs to slot 31, the end of the list,
			// and brings in Documento values not seen in earlier slots.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000127";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000127 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "634,35";
			ccWD_ConApunte.ImporteDivisa = "101378";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,598141";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 17 has the same CodigoCuenta and Importe as slot 8, but a different Numero and
			// Descripcion.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000128 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "10646,28";
			ccWD_ConApunte.ImporteDivisa = "1171975";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,100831";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slots 18 to 24 each have their own Documento, all on CodigoCuenta 41000034, and
			// their Auxiliar and Vintage text varies from entry to entry.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000356";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000356 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "13369,43";
			ccWD_ConApunte.ImporteDivisa = "1511951";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,130902";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43862";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 19 has Pais "71" with a Documento other than 2020000127, as slot 22 does, so
			// Pais is not tied to Documento across the whole list.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000006";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000006 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "1674,5";
			ccWD_ConApunte.ImporteDivisa = "1862";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,111975";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43831";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GLOBAL INTERMEDIARIO DE REASEGUROS, S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000912";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000912 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "12794,71";
			ccWD_ConApunte.ImporteDivisa = "1511952";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,181701";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43862";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000721";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000721 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "15449,22";
			ccWD_ConApunte.ImporteDivisa = "1730313";
			ccWD_ConApunte.CodigoDivisa = "USD";
			// TipoCambio "1,12" has two decimals while most rates in the list have six, another
			// case of varying precision in the strings.
			ccWD_ConApunte.TipoCambio = "1,12";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43922";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "THB INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000011";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000011 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "1562,94";
			ccWD_ConApunte.ImporteDivisa = "173792";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,111956";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43830";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "MELRETRO RE MEXICO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000190";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000190 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "3132,32";
			ccWD_ConApunte.ImporteDivisa = "3500";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,117383";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43861";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "Sterling Re Intermediario de Reaseguro S.A.P.I. de C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000398";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000398 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "9017,87";
			ccWD_ConApunte.ImporteDivisa = "9750";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,081186";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43922";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "LOCKTON RE";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slots 25 to 27 book to CodigoCuenta 66800001, as slot 12 does. Slots 25 and 26 carry
			// free-text descriptions that do not follow the "ID." pattern used by most other
			// entries.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000127";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "66800001";
			ccWD_ConApunte.Descripcion = "DIF. ZONA MACO B1155TO002011M0012";
			ccWD_ConApunte.Importe = "112,34";
			ccWD_ConApunte.ImporteDivisa = "13606";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,211138";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 26 mirrors slot 25 for the other Documento of the first group; both are on
			// 66800001 and have descriptions beginning with "DIF".
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "66800001";
			ccWD_ConApunte.Descripcion = "DIF.EMPRESA ADM DE AEROPUERTOS INTER. B1155TO002011M0011";
			ccWD_ConApunte.Importe = "200,99";
			ccWD_ConApunte.ImporteDivisa = "24281";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,208065";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000824";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "66800001";
			ccWD_ConApunte.Descripcion = "";
			// Importe ",01" has no integer digits, and ImporteDivisa is the string "0" rather than
			// an empty string.
			ccWD_ConApunte.Importe = ",01";
			ccWD_ConApunte.ImporteDivisa = "0";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,144774";
			ccWD_ConApunte.Pais = "0";
			// Slots 27 and 28 are the only entries with Strategy "EXTORNO". All other entries use
			// "PRODUCCION", so grouping the list by Strategy gives 29 entries and 2.
			ccWD_ConApunte.Strategy = "EXTORNO";
			ccWD_ConApunte.Vintage = "43922";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "THB INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 28 shares Documento 2020000824 with slot 27; one of them is on 66800001 and the
			// other on 41000034.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000824";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "41000034";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000824 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "10004,05";
			ccWD_ConApunte.ImporteDivisa = "113753";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,13707";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "EXTORNO";
			ccWD_ConApunte.Vintage = "43922";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "THB INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 29 holds the largest Importe in the list, "56916,37". Its Descripcion ends with
			// a trailing space, which exact string comparisons will keep.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000127";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "57200016";
			ccWD_ConApunte.Descripcion = "ID.23 Liquidación Remesa 000174 MARKEL LINESLIP TERRORISM ";
			ccWD_ConApunte.Importe = "56916,37";
			ccWD_ConApunte.ImporteDivisa = "6426718";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,129151";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 30 uses CodigoCuenta 76800000, the only account in the list beginning with 768.
			// Its amount is under one unit (",04"), with ImporteDivisa "0".
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000128";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "76800000";
			ccWD_ConApunte.Descripcion = "";
			ccWD_ConApunte.Importe = ",04";
			ccWD_ConApunte.ImporteDivisa = "0";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,144602";
			ccWD_ConApunte.Pais = "0";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43857";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "SOM.US, INTERMEDIARIO DE REASEGURO S.A. DE C.V.";
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
			iCuantos = iCuantos + 1;
		}
		
		{
			// Slot 31 is the final entry, and iCuantos arrives here as 31.
			ccWD_ConApunte = new cWD_ConApunte();
			ccWD_ConApunte.Numero = "3085";
			ccWD_ConApunte.Documento = "2020000127";
			ccWD_ConApunte.Fecha = "31-08-2020";
			ccWD_ConApunte.CodigoCuenta = "57200022";
			ccWD_ConApunte.Descripcion = "ID.23 Liq. 000174 Recibo 2020000006 MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Importe = "1674,5";
			ccWD_ConApunte.ImporteDivisa = "1862";
			ccWD_ConApunte.CodigoDivisa = "USD";
			ccWD_ConApunte.TipoCambio = "1,111975";
			ccWD_ConApunte.Pais = "71";
			ccWD_ConApunte.Strategy = "PRODUCCION";
			ccWD_ConApunte.Vintage = "43854";
			ccWD_ConApunte.LineaNegocio = "SPECIES";
			ccWD_ConApunte.RamoAgrupado = "TERRORISM";
			ccWD_ConApunte.Aseguradora = "MARKEL LINESLIP TERRORISM";
			ccWD_ConApunte.Ejecutivo = "Ana Ejemplo";
			ccWD_ConApunte.Auxiliar = "GRUPO INTERNACIONAL DE REASEGURO, INTERMEDIARIO DE REASEGURO";
			// No increment follows this store, so iCuantos stays at 31. That is both the index of
			// the last filled slot and the number of entries written, since the slots run from 1
			// to 31.
			ccWD_ConApunteLis[(int)iCuantos] = ccWD_ConApunte;
		}

			// Resultado is set only after every store has run. If an index assignment throws, the
			// method leaves before this line and returns no value.
			Resultado = 1;
			return Resultado;
	
		}
		
		//
		// Routine: Leer
		// 
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal Leer ( ref cBaseApiWS App, string psCodigoEmp, string psCodigoCuenta ) {
			// Resultado starts at 0 and nothing changes it before the return, so this method
			// returns 0 and leaves ccWD_ConApunte and ccWD_ConApunteLis as they were.
			Gupta.TD.Runtime.SalSystem.SalDecimal Resultado = (Gupta.TD.Runtime.SalSystem.SalDecimal)0m;
		
			return Resultado;
	
		}
		
		//
		// Routine: _RellenarDat
		// 
		public virtual Gupta.TD.Runtime.SalSystem.SalDecimal _RellenarDat () {
			// Resultado is never changed, so this method returns 0.
			Gupta.TD.Runtime.SalSystem.SalDecimal Resultado = (Gupta.TD.Runtime.SalSystem.SalDecimal)0m;
			
		{
			if (true) {
				// Replaces the current record with a new object that holds only Numero,
				// CodigoCuenta and Descripcion; its other properties keep whatever cWD_ConApunte's
				// constructor gives them. The object is not stored in ccWD_ConApunteLis, so the
				// list is unchanged, and ccWD_ConApunte no longer refers to the list's last filled
				// slot.
				ccWD_ConApunte = new cWD_ConApunte();
				ccWD_ConApunte.Numero = "1";
				// This CodigoCuenta has seven digits, while every CodigoCuenta that Busqueda
				// writes has eight.
				ccWD_ConApunte.CodigoCuenta = "4300001";
				ccWD_ConApunte.Descripcion = "Empresa Ejemplo S.A.";
			}

			return Resultado;
		}
		}
	}
}
