/*
 * Wraps one cWD_ConApunte record in a cWSI_Master subclass, recording in fm which object acts as
 * root.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime;
using Gupta.TD.Runtime.Database;
using obvevio;
namespace obvevio
{
   public class cWSI_Apunte : cWSI_Master, IcWSI_Apunte, IcWSI_Master, IVarLookupFunClass
   {
      private IcWSI_Apunte fm;
      public cWD_ConApunte ccWD_ConApunte = new cWD_ConApunte();
      public cWSI_Apunte()
      {
         fm = this;
      }

      /// <summary>
      /// The alternate root also becomes the base class's root.
      /// </summary>
      public cWSI_Apunte(IcWSI_Apunte alternateRoot) : base((IcWSI_Master)alternateRoot)
      {
         fm = alternateRoot;
      }

   };

};
