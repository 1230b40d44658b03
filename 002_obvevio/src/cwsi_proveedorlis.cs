/*
 * Wraps a supplier list in a response that inherits from cWSI_Master. The list starts as a new
 * SalArray bounded from index 0, so it is never null at construction.
 */
using Gupta.TD.Runtime.SalSystem ;
using Gupta.TD.Runtime.Database ;
using Gupta.TD.Runtime.Flat ;

namespace obvevio
    {
    public class cWSI_ProveedorLis : cWSI_Master , IcWSI_ProveedorLis , IcWSI_Master , IVarLookupFunClass
        {
        private IcWSI_ProveedorLis _Root ;

        public SalArray < cWD_Proveedor > ccWD_ProveedorLis = new SalArray < cWD_Proveedor > ( new Bounds ( 0 , 2147483648L ) ) ;

        public cWSI_ProveedorLis ( )
            {
            _Root = this ;
            }

        /// <summary>
        /// alternateRoot goes to the base as IcWSI_Master, so it must implement that interface or
        /// the cast throws.
        /// </summary>
        public cWSI_ProveedorLis ( IcWSI_ProveedorLis alternateRoot )
            :
                base ( ( IcWSI_Master ) alternateRoot )
            {
            _Root = alternateRoot ;
            }
        }
    }
