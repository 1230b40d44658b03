/*
 * A plain data holder. Identifiers, dates and codes are kept as strings, and each instance creates
 * its own cWD_Asegurado and cWD_CliCCC object, so neither is null after construction. The only
 * other state is er, which records the root object; nothing here validates or converts the values.
 */
namespace obvevio
{
   using System.Windows.Forms;
   using Gupta.TD.Runtime;
   using Gupta.TD.Runtime.Database;
   using Gupta.TD.Runtime.Flat;
   using Gupta.TD.Runtime.SalSystem;


   /// <summary>Class for WD_MelretroRiesgoAutonomo.</summary>
   public class cWD_MelretroRiesgoAutonomo : Gupta.TD.Runtime.SalSystem.SalFunctionalClass, IcWD_MelretroRiesgoAutonomo
   {
      #region Instance Variables
      /// <summary>
      /// Root object for interface calls: this instance after the default constructor, or the
      /// argument of the second one.
      /// </summary>
      private IcWD_MelretroRiesgoAutonomo er;
      /// <summary>Instance Variable.</summary>
      public string IdPoliza = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string NumeroPoliza = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string IdCotizacion = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string FechaEfecto = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string FechaVencimiento = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string IdPeriodoPago = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string IdFormaPago = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string IdColaborador = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string IdColaboradorOfi = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string MagicIndustry = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string CodigoActividadMagic = string.Empty;
      /// <summary>Instance Variable.</summary>
      public string ActividadMagic = string.Empty;
      /// <summary>Instance Variable.</summary>
      public cWD_Asegurado Asegurado = new cWD_Asegurado();
      /// <summary>Instance Variable.</summary>
      public cWD_CliCCC CuentaCCC = new cWD_CliCCC();
      #endregion

      public cWD_MelretroRiesgoAutonomo()
      {
         this.er = this;
      }
      /// <summary>
      /// Both constructors use the parameterless base constructor, so the only difference is which
      /// object er holds. A null alternateRoot is stored as given.
      /// </summary>
      public cWD_MelretroRiesgoAutonomo(IcWD_MelretroRiesgoAutonomo alternateRoot)
      {
         this.er = alternateRoot;
      }
   }
}
