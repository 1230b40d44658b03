/*
 * Wraps a customer list in a response that inherits from cWSI_Master. The list starts as a new
 * SalArray bounded from index 0, so it is never null at construction.
 */
using Gupta.TD.Runtime.SalSystem ;
using Gupta.TD.Runtime.Database ;
using Gupta.TD.Runtime.Flat ;

namespace obvevio
    {
    public class cWSI_ClienteLis : cWSI_Master , IcWSI_ClienteLis , IcWSI_Master , IVarLookupFunClass
        {
        private IcWSI_ClienteLis _Root ;

        public SalArray < cWD_Cliente > ccWD_ClienteLis = new SalArray < cWD_Cliente > ( new Bounds ( 0 , 2147483648L ) ) ;

        public cWSI_ClienteLis ( )
            {
            _Root = this ;
            }

        /// <summary>
        /// alternateRoot goes to the base as IcWSI_Master, so it must implement that interface or
        /// the cast throws.
        /// </summary>
        public cWSI_ClienteLis ( IcWSI_ClienteLis alternateRoot )
            :
                base ( ( IcWSI_Master ) alternateRoot )
            {
            _Root = alternateRoot ;
            }
        }
    }
