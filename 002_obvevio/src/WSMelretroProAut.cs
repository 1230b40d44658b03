/*
 * Exposes two JSON web operations that both follow the WSMaster request cycle. Each one replaces a
 * missing body with an empty request and calls Inicializar with both the ERP and Conta
 * connections. It runs its functional class only when the process was not cancelled, then calls
 * Result on the meta. It copies the functional class's data and the meta into the response and
 * calls Finalizar last. A third operation builds a report object and returns an empty string.
 */
using Gupta.TD.Runtime.SalSystem ;
using Gupta.TD.Runtime.Database ;
using Gupta.TD.Runtime.Flat ;

namespace obvevio
    {
    using System. Web. Services ;
    using System. Web. Script. Serialization ;
    using System. Web. Script. Services ;
    using GalbeRex. CrystalNet ;


    [ WebService ( Namespace = "obvevio" ) ]
    [ WebServiceBinding ( ConformsTo = WsiProfiles. BasicProfile1_1 ) ]
    [ GenerateScriptType ( typeof ( SalDecimal ) ) ]
    [ ScriptService ]
    public class WSMelretroProAut : WSMaster , IWSMelretroProAut , IWSMaster , IcBaseApiService
        {
        private IWSMelretroProAut _Root ;

        public WSMelretroProAut ( )
            {
            _Root = this ;
            }

        /// <summary>
        /// The alternate root is also passed up as the WSMaster root, so it must implement
        /// IWSMaster or the cast throws.
        /// </summary>
        public WSMelretroProAut ( IWSMelretroProAut alternateRoot )
            :
                base ( ( IWSMaster ) alternateRoot )
            {
            _Root = alternateRoot ;
            }

        [ WebMethod ( EnableSession = true ) ]
        [ ScriptMethod ( ResponseFormat = ResponseFormat. Json ) ]
        public virtual cWSI_MelretroTarProdAutonomo cotizacionget ( cWSI_MelretroTarProdAutonomo d )
            {
            cBaseApiWS App = null ;
            // The response data is always taken from F, even when Cotizar does not run, so a
            // cancelled request returns whatever F holds.
            cWSF_MelretroTarProdAutonomo F = new cWSF_MelretroTarProdAutonomo ( ) ;
            cWSI_MelretroTarProdAutonomo I = new cWSI_MelretroTarProdAutonomo ( ) ;


            // A body without the request object is read as an empty request.
            if ( d?.ccWD_MelretroTarProdAutonomo == null ) d = new cWSI_MelretroTarProdAutonomo ( ) ;

            // Both flags are true, so ERP and Conta transactions open whenever authorization
            // passes.
            App = Inicializar ( true , true , "WSMelretroProAut" , "cotizacionget" );

            #region anotador

            // Cotizar runs only when App does not report the process as cancelled. Its return
            // value changes nothing here, so the outcome reaches the client only through F's data
            // and App's meta.
            if(!App.bProcesoCancelado
                && !App.bProcesoCancelado
                && !((F.Cotizar(ref App, ref d.ccWD_MelretroTarProdAutonomo)) == 0))
                {

                }


            #endregion anotador
            // Result is called before the meta is copied into the response, so the response
            // carries the meta after that call.
            App.ccWSI__Meta.Result();

            I.ccWD_MelretroTarProdAutonomo = F.ccWD_MelretroTarProdAutonomo;
            // The meta must be taken before Finalizar, because Finalizar sets App to null through
            // its ref parameter.
            I.__Meta = App.ccWSI__Meta;

            Finalizar ( ref App ) ;
            return I;
            }

        [ WebMethod ( EnableSession = true ) ]
        [ ScriptMethod ( ResponseFormat = ResponseFormat. Json ) ]
        public virtual cWSI_MelretroRiesgoAutonomo contratacionpost ( cWSI_MelretroRiesgoAutonomo d )
            {
            cBaseApiWS App = null ;
            cWSF_MelretroRiesgoAutonomo F = new cWSF_MelretroRiesgoAutonomo ( ) ;
            cWSI_MelretroRiesgoAutonomo I = new cWSI_MelretroRiesgoAutonomo ( ) ;


            if ( d?.ccWD_MelretroRiesgoAutonomo == null ) d = new cWSI_MelretroRiesgoAutonomo ( ) ;

            // Both connections are requested here, the same as for cotizacionget.
            App = Inicializar ( true , true , "WSMelretroProAut" , "contratacionpost" );

            #region anotador

            if(!App.bProcesoCancelado)
                {
                // d.ccWD_MelretroRiesgoAutonomo is there: a body without it got an empty one above.
                cLogger.ccLogger.SaveToLogWS("d: " + d.ccWD_MelretroRiesgoAutonomo.IdCotizacion);

                // Contratacion is reached only when initialisation did not cancel the request.
                if(!App.bProcesoCancelado
                    && !((F.Contratacion(ref App, ref d.ccWD_MelretroRiesgoAutonomo)) == 0))
                    {

                    }
                }

            #endregion anotador
            // Result runs whether or not Contratacion ran, so a cancelled request still answers
            // with its error details.
            App.ccWSI__Meta.Result();

            I.ccWD_MelretroRiesgoAutonomo = F.ccWD_MelretroRiesgoAutonomo;
            I.__Meta = App.ccWSI__Meta;

            Finalizar ( ref App ) ;
            return I;
            }


        [ WebMethod ( EnableSession = true ) ]
        [ ScriptMethod ( ResponseFormat = ResponseFormat. Json ) ]
        public virtual string prueba ( )
            {
            // The report object is created, but the method always returns string.Empty.
            CReport x = new CReport ( ) ;
            string sIdCotizacion , Texto , Cliente ;
            sIdCotizacion = string . Empty ;
            Texto = string . Empty ;
            Cliente = string . Empty ;

            return Texto;
            }
        }
    }
