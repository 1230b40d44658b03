/*
 * Keeps the cBaseApiWS object passed to Ini in App so later code can reach it; Ini always returns
 * 0 and does nothing else.
 */
namespace obvevio
{
  using Gupta.TD.Runtime;
  using Gupta.TD.Runtime.Database;
  using Gupta.TD.Runtime.Flat;
  using Gupta.TD.Runtime.SalSystem;

  public class cBaseApiSQL : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcBaseApiSQL
  {
    /// <summary>
    /// Points at this instance, or at the alternate root given to the second constructor.
    /// </summary>
    private IcBaseApiSQL dx;    
    public cBaseApiWS App=null;

    public cBaseApiSQL()
    {
      this.dx = this;
    }

    public cBaseApiSQL( IcBaseApiSQL alternateRoot ) 
    {
      this.dx = alternateRoot;
    }

    public virtual Gupta.TD.Runtime.SalSystem.SalDecimal Ini( ref cBaseApiWS ccApp ) 
    {
      Gupta.TD.Runtime.SalSystem.SalDecimal Result = (decimal)(0);
      this.App = ccApp;
      return Result;
    }
  }
}
