/*
 * Declares a contract whose members all return SalDecimal and take at most one argument: a string,
 * a SalDate, or nothing. The underscore-prefixed members take at most one string.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcLogger 
	public interface IcLogger : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcLogger

		Gupta.TD.Runtime.SalSystem.SalDecimal Ini();
		Gupta.TD.Runtime.SalSystem.SalDecimal SaveToLogWS(string sLog);
		Gupta.TD.Runtime.SalSystem.SalDecimal SaveToLogWS_EndLine___BORRAR20230330(string sLog);
		/// <summary>
		/// Set_dtElapsedTime and Set_dtStartTime each take one SalDate. Set_InfoProceso and
		/// Set_nIdProceso_Ctrol_Errores each take one string, the latter receiving sIdProceso as a
		/// string rather than a number.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal Set_dtElapsedTime(Gupta.TD.Runtime.SalSystem.SalDate dtElapsed);
		Gupta.TD.Runtime.SalSystem.SalDecimal Set_dtStartTime(Gupta.TD.Runtime.SalSystem.SalDate dtInicio);
		Gupta.TD.Runtime.SalSystem.SalDecimal Set_InfoProceso(string psInfoProceso);
		Gupta.TD.Runtime.SalSystem.SalDecimal Set_nIdProceso_Ctrol_Errores(string sIdProceso);
		Gupta.TD.Runtime.SalSystem.SalDecimal Reset();
		Gupta.TD.Runtime.SalSystem.SalDecimal _DoLogFileRotation(string sFileActual);
		Gupta.TD.Runtime.SalSystem.SalDecimal _RecalcularTiempos();
		Gupta.TD.Runtime.SalSystem.SalDecimal _RotateLogFileByDay();
		Gupta.TD.Runtime.SalSystem.SalDecimal _RotateLogFileBySize();



		#endregion
	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
