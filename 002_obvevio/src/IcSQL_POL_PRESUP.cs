/*
 * Extends Ic_SqlTablas. Ini takes nothing, Leer returns bool for a SalDecimal wParametro, and
 * p_SqlVarSetup receives a SqlHandle by value and returns SalDecimal.
 */
#pragma warning disable 108   // new keyword hiding
#pragma warning disable 114   // new keyword hiding
namespace obvevio
{
	#region Interface : IcSQL_POL_PRESUP 
	public interface IcSQL_POL_PRESUP : Ic_SqlTablas
	{

		#region Methods : IcSQL_POL_PRESUP

		Gupta.TD.Runtime.SalSystem.SalDecimal Ini(); 
		bool Leer(Gupta.TD.Runtime.SalSystem.SalDecimal wParametro); 
		Gupta.TD.Runtime.SalSystem.SalDecimal p_SqlVarSetup(Gupta.TD.Runtime.Database.SqlHandle phSql);
		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
