/*
 * Extends IcWSI_Master, so Paginacion is also required. getDocumento and Busqueda take App by ref
 * and return SalDecimal. _grabarparadescarga returns a string from App and psDocNombreInterno.
 * _borrardocdescarga takes only psDirLocalDownload, without App.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcWSF_DocSeg 
	public interface IcWSF_DocSeg : IcWSI_Master
	{

		#region Methods : IcWSF_DocSeg

		Gupta.TD.Runtime.SalSystem.SalDecimal getDocumento(ref cBaseApiWS App,string psIdDoc, string psTipoFileData);
		string _grabarparadescarga(ref cBaseApiWS App,string psDocNombreInterno);
		Gupta.TD.Runtime.SalSystem.SalDecimal _borrardocdescarga(string psDirLocalDownload);
		Gupta.TD.Runtime.SalSystem.SalDecimal Busqueda(ref cBaseApiWS App, string psIdPoliza);
		Gupta.TD.Runtime.SalSystem.SalDecimal _RellenarDat();


		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
