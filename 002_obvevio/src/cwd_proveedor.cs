/*
 * Holds one supplier record with the same twelve string fields as the customer record, each
 * starting as string.Empty. The two constructors only choose the root object.
 */
using Gupta.TD.Runtime.SalSystem ;
using Gupta.TD.Runtime.Database ;
using Gupta.TD.Runtime.Flat ;

namespace obvevio
    {
    public class cWD_Proveedor : SalFunctionalClass , IcWD_Proveedor , IVarLookupFunClass
        {
        private IcWD_Proveedor _Root ;

        public string Codigo = string . Empty ;
        public string Nombre = string . Empty ;
        public string Direccion = string . Empty ;
        public string Poblacion = string . Empty ;
        public string CPO = string . Empty ;
        public string Provincia = string . Empty ;
        public string Email = string . Empty ;
        public string Telefono = string . Empty ;
        public string TipoDocumento = string . Empty ;
        public string Documento = string . Empty ;
        public string CodigoDivisa = string . Empty ;
        public string Regimen = string . Empty ;

        public cWD_Proveedor ( )
            {
            _Root = this ;
            }

        /// <summary>
        /// The given root is stored in place of this, so an outer object can stand as the root.
        /// </summary>
        public cWD_Proveedor ( IcWD_Proveedor alternateRoot )
            {
            _Root = alternateRoot ;
            }
        }
    }
