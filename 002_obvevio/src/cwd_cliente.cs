/*
 * Holds one customer record as twelve public string fields, each starting as string.Empty, so no
 * field is null until something sets it to null. The two constructors only choose the root object.
 */
using Gupta.TD.Runtime.SalSystem ;
using Gupta.TD.Runtime.Database ;
using Gupta.TD.Runtime.Flat ;

namespace obvevio
    {
    public class cWD_Cliente : SalFunctionalClass , IcWD_Cliente , IVarLookupFunClass
        {
        private IcWD_Cliente _Root ;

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

        public cWD_Cliente ( )
            {
            _Root = this ;
            }

        /// <summary>
        /// The given root is stored in place of this, so an outer object can stand as the root.
        /// </summary>
        public cWD_Cliente ( IcWD_Cliente alternateRoot )
            {
            _Root = alternateRoot ;
            }
        }
    }
