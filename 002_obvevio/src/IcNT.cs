#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcNT 
	public interface IcNT : IcBaseApiSQL
	{

		#region Methods : IcNT

		Gupta.TD.Runtime.SalSystem.SalDecimal Inicio(Gupta.TD.Runtime.SalSystem.SalDecimal pnID_RAMO_CIA, Gupta.TD.Runtime.SalSystem.SalArray<cWD_TarMelretroAmp> pAmpliaciones);
		Gupta.TD.Runtime.SalSystem.SalDecimal CalcularFormulas(bool bSoloTotales);
		/// <summary>
		/// From CalculaSumaAseg through fGetTasaTarifa, eight members in a row take nothing but a
		/// SalDecimal nIndice.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal CalculaSumaAseg(Gupta.TD.Runtime.SalSystem.SalDecimal nIndice);
		Gupta.TD.Runtime.SalSystem.SalDecimal SumaAsegCalc(Gupta.TD.Runtime.SalSystem.SalDecimal nIndice);
		Gupta.TD.Runtime.SalSystem.SalDecimal SumaAsegReal(Gupta.TD.Runtime.SalSystem.SalDecimal nIndice);
		Gupta.TD.Runtime.SalSystem.SalDecimal Valida(Gupta.TD.Runtime.SalSystem.SalDecimal nIndice);
		Gupta.TD.Runtime.SalSystem.SalDecimal SumaAsegMinimaMaxima(Gupta.TD.Runtime.SalSystem.SalDecimal nIndice);
		bool fGetPrima(Gupta.TD.Runtime.SalSystem.SalDecimal nIndice);
		Gupta.TD.Runtime.SalSystem.SalDecimal fGetTasa(Gupta.TD.Runtime.SalSystem.SalDecimal nIndice);
		Gupta.TD.Runtime.SalSystem.SalDecimal fGetTasaTarifa(Gupta.TD.Runtime.SalSystem.SalDecimal nIndice);
		/// <summary>
		/// CalculaPrimaContratacion repeats these three parameters and adds the cWD_TarMelretroAmp
		/// array, the same array type that Inicio receives.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal CalculaPrimaPorProducto(Gupta.TD.Runtime.SalSystem.SalDecimal nID_RAMO_CIA,Gupta.TD.Runtime.SalSystem.SalDate pdtFechaNacimiento,Gupta.TD.Runtime.SalSystem.SalDate pdtFechaEfectoPoliza );
		Gupta.TD.Runtime.SalSystem.SalDecimal CalculaPrimaContratacion(Gupta.TD.Runtime.SalSystem.SalDecimal nID_RAMO_CIA,Gupta.TD.Runtime.SalSystem.SalDate pdtFechaNacimiento,Gupta.TD.Runtime.SalSystem.SalDate pdtFechaEfectoPoliza, Gupta.TD.Runtime.SalSystem.SalArray<cWD_TarMelretroAmp> pAmpliaciones);
		Gupta.TD.Runtime.SalSystem.SalDecimal CalculaImpuestos(Gupta.TD.Runtime.SalSystem.SalDecimal nPrimaNeta,Gupta.TD.Runtime.SalSystem.SalDecimal nPrimaBaseIPS, Gupta.TD.Runtime.SalSystem.SalDecimal nPrimaBaseLEA);
		Gupta.TD.Runtime.SalSystem.SalDecimal ValidaCCS();
		Gupta.TD.Runtime.SalSystem.SalDecimal CalculaPrimerRecibo();
		/// <summary>
		/// EdadActuarial and _fEdadReal have the same shape: two SalDates in and a SalDecimal out.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal EdadActuarial(Gupta.TD.Runtime.SalSystem.SalDate dtFecNac, Gupta.TD.Runtime.SalSystem.SalDate dtFecCalc);
		/// <summary>
		/// Takes eleven positional parameters: pnID_TBLAUX, then three SalDates, then seven
		/// SalDecimals. The types cannot catch two swapped dates or two swapped numbers, so callers
		/// must keep this order.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal TblFindTasa(Gupta.TD.Runtime.SalSystem.SalDecimal pnID_TBLAUX, Gupta.TD.Runtime.SalSystem.SalDate pdtFechaNac, Gupta.TD.Runtime.SalSystem.SalDate pdtFechaRefEdad, Gupta.TD.Runtime.SalSystem.SalDate pdtFechaRefTramo, Gupta.TD.Runtime.SalSystem.SalDecimal pnTIPO_CALCULO, Gupta.TD.Runtime.SalSystem.SalDecimal pnSUMA_ASEGURADA, Gupta.TD.Runtime.SalSystem.SalDecimal pnALTA_RIESGO, Gupta.TD.Runtime.SalSystem.SalDecimal pnID_CIA_GRP_R, Gupta.TD.Runtime.SalSystem.SalDecimal pnAMBITO, Gupta.TD.Runtime.SalSystem.SalDecimal pnVOL_FACT, Gupta.TD.Runtime.SalSystem.SalDecimal pnN_EMP);
		Gupta.TD.Runtime.SalSystem.SalDecimal _fEdadReal(Gupta.TD.Runtime.SalSystem.SalDate pdtFechaNac, Gupta.TD.Runtime.SalSystem.SalDate pdtFechaRefEdad);
		Gupta.TD.Runtime.SalSystem.SalDecimal _fError(string psError);
		/// <summary>
		/// Takes two strings, psTABLA_NT_L and psTABLA_GARANTIAS, followed by six SalDecimals
		/// ending with pnID_NT.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal FormulasGarantias(string psTABLA_NT_L, string psTABLA_GARANTIAS, Gupta.TD.Runtime.SalSystem.SalDecimal pnID_POLIZA, Gupta.TD.Runtime.SalSystem.SalDecimal pnID_ASEG, Gupta.TD.Runtime.SalSystem.SalDecimal pnID_PAT, Gupta.TD.Runtime.SalSystem.SalDecimal pnID_AUTO, Gupta.TD.Runtime.SalSystem.SalDecimal pnID_GRUPO_ASEG, Gupta.TD.Runtime.SalSystem.SalDecimal pnID_NT);
		Gupta.TD.Runtime.SalSystem.SalDecimal FormulasEvalua(string psFORMULA);
		Gupta.TD.Runtime.SalSystem.SalDecimal IniCursores();



		#endregion
	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
