#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : Ic_Array 
	public interface Ic_Array : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : Ic_Array
		Gupta.TD.Runtime.SalSystem.SalDecimal Ini();
		/// <summary>
		/// Getters come in number, string, long string, date and bool forms, plus an untyped
		/// GetData that returns a string. ExisteVar returns bool for the same sNombreVar argument.
		/// </summary>
		string GetData(string sNombreVar);
		bool ExisteVar(string sNombreVar);
		string xGetTipoVar(string sNombreVar);
		Gupta.TD.Runtime.SalSystem.SalDecimal xGetPuntero(string sNombreVar);
		Gupta.TD.Runtime.SalSystem.SalDecimal GetNumber(string sNombreVar);
		string GetString(string sNombreVar);
		string GetLongString(string sNombreVar);
		Gupta.TD.Runtime.SalSystem.SalDate GetDate(string sNombreVar);
		bool GetBoolean(string sNombreVar);
		/// <summary>
		/// Each of the five setters has a matching getter of the same value type, and every setter
		/// returns SalDecimal.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal SetNumber(string sNombreVar,Gupta.TD.Runtime.SalSystem.SalDecimal nNum);
		Gupta.TD.Runtime.SalSystem.SalDecimal SetString(string sNombreVar,string sStr);
		Gupta.TD.Runtime.SalSystem.SalDecimal SetLongString(string sNombreVar,string lsStr);
		Gupta.TD.Runtime.SalSystem.SalDecimal SetDate(string sNombreVar,Gupta.TD.Runtime.SalSystem.SalDate dtFec);
		Gupta.TD.Runtime.SalSystem.SalDecimal SetBoolean(string sNombreVar,bool bVal);
		Gupta.TD.Runtime.SalSystem.SalDecimal AsignarGrupo(string psGrupo);
		Gupta.TD.Runtime.SalSystem.SalDecimal VerInfo();
		/// <summary>
		/// ArraySave returns a string and ArrayRestore takes a string sInfo, so a string is what
		/// passes between the two.
		/// </summary>
		string ArraySave();
		Gupta.TD.Runtime.SalSystem.SalDecimal ArrayRestore(string sInfo);
		Gupta.TD.Runtime.SalSystem.SalDecimal Reset();
		/// <summary>
		/// ArraySort and ArrayClone both take ccORI and ccDES as SalArray&lt;c_Array&gt;. ArraySort
		/// adds psListaVar and a SalDecimal pnSortOrder.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal ArraySort(Gupta.TD.Runtime.SalSystem.SalArray< c_Array> ccORI, Gupta.TD.Runtime.SalSystem.SalArray< c_Array> ccDES, string psListaVar, Gupta.TD.Runtime.SalSystem.SalDecimal pnSortOrder);
		Gupta.TD.Runtime.SalSystem.SalDecimal ArrayClone(Gupta.TD.Runtime.SalSystem.SalArray< c_Array> ccORI, Gupta.TD.Runtime.SalSystem.SalArray< c_Array> ccDES);
		#endregion
	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
