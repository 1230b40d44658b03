/*
 * Wraps the runtime's compile-and-evaluate call so that an expression string can be evaluated. Its
 * number, string or date result, its type, and any error code and position are left in public
 * fields. Evaluate and EvaluateContext only store their arguments in sExpresion and strContext,
 * then call on through _derived, ending in Exec, which makes the runtime call. strContext is kept
 * between calls, so a context set once, by EvaluateContext or by Exec's fallback, is reused by
 * later Evaluate calls.
 */
using System.Web;
using System.Web.Security;
using Microsoft.VisualBasic;
using Gupta.TD.Runtime.Database;
using System.Diagnostics.Eventing;
using Gupta.TD.Runtime.SalSystem;
namespace obvevio
{
	public class cCompileAndEvaluate : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, obvevio.IcCompileAndEvaluate, Gupta.TD.Runtime.SalSystem.IVarLookupFunClass
	{
		/// <summary>
		/// Target of the Evaluate and Exec calls below: this instance by default, or the
		/// alternateRoot given to the second constructor, so that a root can take over those steps.
		/// </summary>
		private IcCompileAndEvaluate _derived;
		#region Application Variables
		public string sExpresion = string.Empty;
		public SalDecimal nReturn = default( SalDecimal );
		public string strReturn = string.Empty;
		public SalDate dtReturn = default( SalDate );
		public bool bInhibitErrors = false;
		public string strContext = string.Empty;
		public SalDecimal nError = default( SalDecimal );
		public SalDecimal nErrorPos = default( SalDecimal );
		public SalDecimal nType = default( SalDecimal );
		#endregion Application Variables
		#region Constructors
		public cCompileAndEvaluate()
		{
			_derived = this;
		}
		public cCompileAndEvaluate( IcCompileAndEvaluate alternateRoot )
		{
			_derived = alternateRoot;
		}
		#endregion Constructors
		#region Application Functions

		public virtual SalDecimal Exec()
		{
			ExecLocals locals = new ExecLocals( this );
			SalDecimal Exec = 0;
			// An empty context is replaced by the current one, built from this call's locals, and
			// the result is stored, so later calls skip this step until strContext is emptied
			// again.
			if ( strContext == "" )
			{
				strContext = Gupta.TD.Runtime.Flat.Sal.SalContextCurrent( new SalContext( locals ) ) ;
			}
			// The runtime fills nError, nErrorPos, nReturn, strReturn and dtReturn by reference,
			// and its return value goes to nType, not to Exec.
			nType = Gupta.TD.Runtime.Flat.Sal.SalNetCompileAndEvaluate( sExpresion , ref nError , ref nErrorPos , ref nReturn , ref strReturn , ref dtReturn , bInhibitErrors , strContext ) ;
			// Exec is never changed from 0, so callers read every result from the fields, not from
			// this value.
			return Exec;
		}
		/// <summary>
		/// Evaluates psExpresion in the context already held in strContext (the caller's when empty).
		/// </summary>
		public virtual SalDecimal Evaluate( string psExpresion )
		{
			sExpresion = psExpresion;
			return _derived.Exec();
		}
		/// <summary>
		/// Evaluates psExpresion in the context psContext.
		/// </summary>
		public virtual SalDecimal EvaluateContext( string psContext , string psExpresion )
		{
			strContext = psContext;
			return _derived.Evaluate( psExpresion );
		}
		public virtual string Get_Error( SalDecimal pnErrorNum )
		{
			string sArchivo;
			SalDecimal nMAX_ELEM;
			string sMensaje;
			sArchivo = string.Empty;
			nMAX_ELEM = 0;
			sMensaje = string.Empty;
			sArchivo = "cdlli" + SalString.LeftX( SalNumber.ToStrX( Gupta.TD.Runtime.Flat.Sal.SalGetVersion() , 0 ) , 2 ) + ".dll";
			nMAX_ELEM = 254;
			// Returns sMensaje after giving it a buffer of nMAX_ELEM (254) characters.
			SalString.SetBufferLengthOld( ref sMensaje , ( long ) ( decimal ) nMAX_ELEM );
			return sMensaje;
		}
		#endregion Application Functions
		#region Local Contexts
		private class ExecLocals : SalFunctionContext
		{
			public ExecLocals( IVariableLookup pCtx ) : base( pCtx )
			{
			}
		}
		#endregion Local Contexts
	}
} // namespace
