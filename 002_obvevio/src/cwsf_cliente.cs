/*
 * Fills customer data for the web layer. Busqueda puts two fixed customer records into the list at
 * indexes 1 and 2, and its arguments do not change what is stored. _RellenarDat replaces the
 * single record with one that has only a code and a name set. Every method returns 0.
 */
using Gupta.TD.Runtime.SalSystem ;
using Gupta.TD.Runtime.Database ;
using Gupta.TD.Runtime.Flat ;

namespace obvevio
    {
    public class cWSF_Cliente : SalFunctionalClass , IcWSF_Cliente , IVarLookupFunClass
        {
        private IcWSF_Cliente _Root ;


        /// <summary>
        /// After Busqueda this holds the second record stored, because each step assigns a new
        /// record to it.
        /// </summary>
        public cWD_Cliente ccWD_Cliente = new cWD_Cliente ( ) ;
        /// <summary>
        /// Busqueda writes from index 1 upward, so index 0 is never filled here.
        /// </summary>
        public SalArray < cWD_Cliente > ccWD_ClienteLis = new SalArray < cWD_Cliente > ( new Bounds ( 0 , 2147483648L ) ) ;

        public cWSF_Cliente ( )
            {
            _Root = this ;
            }

        public cWSF_Cliente ( IcWSF_Cliente alternateRoot )
            {
            _Root = alternateRoot ;
            }

        // -----------------------------------------------------------------------
        public virtual SalDecimal Busqueda(ref cBaseApiWS App, string psCodigoEmp)
            {
            SalDecimal I = 0;
            SalDecimal iClie = 0;

            // iClie starts at 0 and is raised before each store, so the first record goes to index
            // 1 and the second to index 2.
            iClie = iClie + 1;
            // A new object is made for each record so that the two list entries are separate.
            // Reusing one object would make both indexes point to the same data.
            ccWD_Cliente = new cWD_Cliente ( ) ;
            ccWD_Cliente . Codigo = "43002262" ;
            ccWD_Cliente . Nombre = "EMPRESA DE PRUEBA UNO SA DE CV" ;
            ccWD_Cliente . Direccion = "CALLE EJEMPLO 1, COL. CENTRO" ;
            ccWD_Cliente . Poblacion = "CIUDAD DE MEXICO" ;
            ccWD_Cliente . CPO = "11560" ;
            ccWD_Cliente . Provincia = "" ;
            ccWD_Cliente . Email = "" ;
            ccWD_Cliente . Telefono = "" ;
            ccWD_Cliente . TipoDocumento = "NIF" ;
            ccWD_Cliente . Documento = "" ;
            // Regimen is never set, so it stays empty in both records.
            ccWD_Cliente . CodigoDivisa = "EUR" ;
            ccWD_ClienteLis [iClie] = ccWD_Cliente;

            iClie = iClie + 1;
            ccWD_Cliente = new cWD_Cliente ( ) ;
            ccWD_Cliente . Codigo = "43002263" ;
            ccWD_Cliente . Nombre = "EMPRESA DE PRUEBA DOS" ;
            ccWD_Cliente . Direccion = "APARTADO 1000, KM 1 CARRETERA EJEMPLO" ;
            ccWD_Cliente . Poblacion = "MANAGUA" ;
            ccWD_Cliente . CPO = "" ;
            ccWD_Cliente . Provincia = "MANAGUA" ;
            ccWD_Cliente . Email = "" ;
            ccWD_Cliente . Telefono = "" ;
            ccWD_Cliente . TipoDocumento = "NIF" ;
            ccWD_Cliente . Documento = "" ;
            ccWD_Cliente . CodigoDivisa = "EUR" ;
            ccWD_ClienteLis [iClie] = ccWD_Cliente;

            return I;
            }

        // -----------------------------------------------------------------------
        public virtual SalDecimal Leer(ref cBaseApiWS App, string psCodigoEmp, string psCodigoCuenta)
            {
            SalDecimal I = 0;



            return I;
            }

        // -----------------------------------------------------------------------
        public virtual SalDecimal _RellenarDat()
            {
            SalDecimal I = 0;

            // Only the single record is replaced, and the list filled by Busqueda is not touched.
            // All fields except Codigo and Nombre stay empty.
            ccWD_Cliente = new cWD_Cliente ( ) ;
            ccWD_Cliente . Codigo = "00001" ;
            ccWD_Cliente . Nombre = "Cliente de prueba";

            return I;
            }

        // -----------------------------------------------------------------------
        }
    }
