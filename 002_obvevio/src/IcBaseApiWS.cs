#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace obvevio
{
	#region Interface : IcBaseApiWS 
	public interface IcBaseApiWS : Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{

		#region Methods : IcBaseApiWS

		/// <summary>
		/// The connection is passed by value and the handle by ref, so an implementer can store a
		/// different SqlHandle in the caller's variable, apart from the bool it returns.
		/// </summary>
		bool _ConectaHandle(Gupta.TD.Runtime.Database.SalConnection phSession, ref Gupta.TD.Runtime.Database.SqlHandle hSqlTmp );
		Gupta.TD.Runtime.SalSystem.SalDecimal _GetSqlHandleB(Gupta.TD.Runtime.Database.SqlHandle phSql);
		bool ConectaHandleErp( ref Gupta.TD.Runtime.Database.SqlHandle phSqlTmp );
		bool ConectaHandleConta( ref Gupta.TD.Runtime.Database.SqlHandle phSqlTmp );
		bool ConectaHandleDyn( ref Gupta.TD.Runtime.Database.SqlHandle phSqlTmp );
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_DynamicIniciar();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_DynamicFinalizar();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_ErpIniciar();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_ErpFinalizar();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_ContaIniciar();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionWS_ContaFinalizar();
		Gupta.TD.Runtime.SalSystem.SalDecimal TransaccionCancelar();
		Gupta.TD.Runtime.SalSystem.SalDecimal SetIdProceso();
		string GetIdProceso();
		Gupta.TD.Runtime.SalSystem.SalDecimal SetFechaPeticion();
		/// <summary>
		/// This is the only member here with a ref SalDate, so an implementer can write a date into
		/// the caller's variable while also returning a SalDecimal.
		/// </summary>
		Gupta.TD.Runtime.SalSystem.SalDecimal GetFechaPeticion(ref Gupta.TD.Runtime.SalSystem.SalDate dtFechaPeticionParam);
		Gupta.TD.Runtime.SalSystem.SalDecimal DSSqlPrepare(Gupta.TD.Runtime.Database.SqlHandle phSql,string psSentenciaSql);
		Gupta.TD.Runtime.SalSystem.SalDecimal DSSqlExecute(Gupta.TD.Runtime.Database.SqlHandle phSql);
		Gupta.TD.Runtime.SalSystem.SalDecimal _DSSqlCommitSession(Gupta.TD.Runtime.Database.SalConnection phSesion);
		Gupta.TD.Runtime.SalSystem.SalDecimal TokenDynamicValidar();
		Gupta.TD.Runtime.SalSystem.SalDecimal GrabarLogApiRecent();
		#endregion

	}
	#endregion 
}
#pragma warning restore 108
#pragma warning restore 114
