namespace obvevio
{
   using System.Windows.Forms;
   using Gupta.TD.Runtime;
   using Gupta.TD.Runtime.Database;
   using Gupta.TD.Runtime.Flat;
   using Gupta.TD.Runtime.SalSystem;


   /// <summary>Logic for WD_MelretroTarProdAutonomo.</summary>
   public class cWD_MelretroTarProdAutonomo : cWD_MelretroTarProdAutonomoBase, IcWD_MelretroTarProdAutonomo
   {
      #region Instance Variables
      /// <summary>
      /// Points to the root object: this instance, or the alternate root handed to the constructor.
      /// </summary>
      private IcWD_MelretroTarProdAutonomo eq;
      public cWD_MelretroTarProdAutonomoFlex SAFlexible = new cWD_MelretroTarProdAutonomoFlex();
      /// <summary>Instance Variable.</summary>
      public SalArray<cWD_MelretroTarProdAutonomoCot> Cotizaciones = new SalArray<cWD_MelretroTarProdAutonomoCot>(new Bounds(0, 2147483648L));
      #endregion

      public cWD_MelretroTarProdAutonomo()
      {
         this.eq = this;
      }
      /// <summary>
      /// The alternate root is cast to IcWD_MelretroTarProdAutonomoBase for the base class, so it
      /// must implement that interface too.
      /// </summary>
      public cWD_MelretroTarProdAutonomo(IcWD_MelretroTarProdAutonomo alternateRoot)
      : 
      base((IcWD_MelretroTarProdAutonomoBase)alternateRoot)
      {
         this.eq = alternateRoot;
      }

   }
}
