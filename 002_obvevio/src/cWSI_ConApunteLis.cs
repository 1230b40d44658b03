/*
 * Holds a list of cWD_ConApunte records, with fo naming the object acting as root.
 */
using Gupta.TD.Runtime.SalSystem;
using Gupta.TD.Runtime;
using Gupta.TD.Runtime.Database;
using obvevio;
namespace obvevio
{
   public class cWSI_ConApunteLis : cWSI_Master, IcWSI_ConApunteLis, IcWSI_Master, IVarLookupFunClass
   {
      private IcWSI_ConApunteLis fo;
      /// <summary>
      /// The upper bound exceeds int.MaxValue by one, so it needs the long literal suffix.
      /// </summary>
      public SalArray<cWD_ConApunte> ccWD_ConApunteLis = new SalArray<cWD_ConApunte>(new Bounds(0, 2147483648L));
      public cWSI_ConApunteLis()
      {
         fo = this;
      }

      public cWSI_ConApunteLis(IcWSI_ConApunteLis alternateRoot) : base((IcWSI_Master)alternateRoot)
      {
         fo = alternateRoot;
      }

   };

};
