/*
 * Wraps one customer record in a response that inherits from cWSI_Master. The record field starts
 * as a new empty cWD_Cliente, so it is never null at construction.
 */
using Gupta.TD.Runtime.SalSystem ;
using Gupta.TD.Runtime.Database ;
using Gupta.TD.Runtime.Flat ;

namespace obvevio
    {
    public class cWSI_Cliente : cWSI_Master , IcWSI_Cliente , IcWSI_Master , IVarLookupFunClass
        {
        private IcWSI_Cliente _Root ;

        public cWD_Cliente ccWD_Cliente = new cWD_Cliente ( ) ;

        public cWSI_Cliente ( )
            {
            _Root = this ;
            }

        /// <summary>
        /// alternateRoot goes to the base as IcWSI_Master, so it must implement that interface or
        /// the cast throws.
        /// </summary>
        public cWSI_Cliente ( IcWSI_Cliente alternateRoot )
            :
                base ( ( IcWSI_Master ) alternateRoot )
            {
            _Root = alternateRoot ;
            }
        }
    }
