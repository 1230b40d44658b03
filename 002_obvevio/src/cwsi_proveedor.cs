/*
 * Wraps one supplier record in a response that inherits from cWSI_Master. The record field starts
 * as a new empty cWD_Proveedor, so it is never null at construction.
 */
using Gupta.TD.Runtime.SalSystem ;
using Gupta.TD.Runtime.Database ;
using Gupta.TD.Runtime.Flat ;

namespace obvevio
    {
    public class cWSI_Proveedor : cWSI_Master , IcWSI_Proveedor , IcWSI_Master , IVarLookupFunClass
        {
        private IcWSI_Proveedor _Root ;

        public cWD_Proveedor ccWD_Proveedor = new cWD_Proveedor ( ) ;

        public cWSI_Proveedor ( )
            {
            _Root = this ;
            }

        /// <summary>
        /// alternateRoot goes to the base as IcWSI_Master, so it must implement that interface or
        /// the cast throws.
        /// </summary>
        public cWSI_Proveedor ( IcWSI_Proveedor alternateRoot )
            :
                base ( ( IcWSI_Master ) alternateRoot )
            {
            _Root = alternateRoot ;
            }
        }
    }
