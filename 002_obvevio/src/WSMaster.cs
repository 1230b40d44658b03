/*
 * Runs the shared start and end of every web request for the services derived from this class.
 * Inicializar builds a fresh cBaseApiWS for the request and reads the IdApiRest, TokenDynamic and
 * Authorization headers. It checks the caller unless the service is public, then opens the ERP and
 * Conta transactions that were asked for. Problems are reported as details on App.ccWSI__Meta, and
 * the transaction is cancelled rather than an exception being thrown. A web method must pass the
 * App that Inicializar returned to Finalizar, which closes the transactions and sessions and sets
 * the caller's reference to null.
 */
using System ;
using Gupta.TD.Runtime.SalSystem ;
using Gupta.TD.Runtime.Database ;
using Gupta.TD.Runtime.Flat ;
using System . Web ;
using System . Web. Services ;
using System . Web. Script. Services ;

namespace obvevio
    {
    [ WebService ( Namespace = "obvevio" ) ]
    [ WebServiceBinding ( ConformsTo = WsiProfiles. BasicProfile1_1 ) ]
    [ GenerateScriptType ( typeof ( SalDecimal ) ) ]
    [ ScriptService ]
    public class WSMaster : SalWebService, IWSMaster, IcBaseApiService
        {
        [ SalDelegationLink ]
        public cBaseApiService _Base_Root ;
        private IWSMaster _Root ;

        public WSMaster ( )
            {
            _Root = this ;
            // The base-service helper is bound to this object, so calls that go through _Base_Root
            // resolve to this instance.
            _Base_Root = new cBaseApiService ( ( IcBaseApiService ) this ) ;
            }

        public WSMaster ( IWSMaster alternateRoot )
            {
            _Root = alternateRoot ;
            // The alternate root, not this, is given to cBaseApiService, so alternateRoot must
            // also implement IcBaseApiService or the cast throws InvalidCastException.
            _Base_Root = new cBaseApiService ( ( IcBaseApiService ) alternateRoot ) ;
            }

        // --------------------------------------------------------------------------------------
        public virtual cBaseApiWS Inicializar ( bool bBBDD_Erp , bool bBBDD_Conta , string psClassName , string psFunctionName )
            {
            // A new App is built on every call and never reused, so no request data carries over
            // from one call to the next.
            cBaseApiWS App = null ;
            string Texto ;

            // The verifier is only used when a bearer token arrives for a private service.
            cWSI_Authsession_Token ccWSI_Authsession_Token = new cWSI_Authsession_Token ( ) ;
            // Only a failing branch below sets these, and they are handed together to AddDetails.
            string sCodigoError = string . Empty ,
                   sErrorDescripcion = string . Empty ;

            // Kept in thread-static fields on cBaseApiService, so each request thread has its own.
            cBaseApiService. ServClassName = psClassName ;
            cBaseApiService. ServOperacion = psFunctionName ;

            App = new cBaseApiWS ( ) ;
            // The desktop-style helpers (c_FuncSql, c_SqlTablas, cReport) reach the request's App through b.
            b.App = App ;

            // Ini is called before any SaveToLogWS call in this method.
            cLogger.ccLogger. Ini ( ) ;
            cLogger.ccLogger. SaveToLogWS ( "WSMaster -->> " + cBaseApiService. ServClassName + "-->>" + cBaseApiService. ServOperacion ) ;

            // The header value is trimmed first, so "  12 " gives "12" and then nIdApiRest 12.
            Texto = SalString. TrimX ( Http. GetHeader ( "IdApiRest" ) ) ;
            cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  sIdApiRest >>" + Texto ) ;

            // An absent or blank header gives length 0 and so nIdApiRest 0, and "-5" gives -5.
            // Neither passes the > 0 test below, so both end in the "99999" branch.
            if ( Sal. StrLength ( Texto ) > 0 )
                {
                App. nIdApiRest = SalString. ToNumber ( Texto );
                }
            else
                App. nIdApiRest = 0;

            // This value is stored untrimmed, and Finalizar checks it again to decide whether to
            // end the dynamic transaction.
            App. sTokenDynamic = Http. GetHeader ( "TokenDynamic" ) ;

            if ( App. nIdApiRest > 0 )
                {
                // API data is loaded only for a positive id, before any token is checked.
                App. _LeerDatosApiRest ( ) ;

                // Any nonzero result from TokenDynamicValidar counts as a valid dynamic session.
                App. bTokenDynamicValido = (App. TokenDynamicValidar ( )) == 0 ? false : true ;

                string sTokenBearer = string . Empty ;
                Boolean bTokenCorrecto = false ;
                SalDecimal nTokenValidoBearer = 0 ;

                // Only whether the header is present is logged, so the token text itself never
                // reaches the log.
                sTokenBearer = Http. GetHeader ( "Authorization" ) ;
                cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  sTokenBearer informado : " + ( Sal. StrLength ( sTokenBearer ) > 0 ? "Si" : "No" ) ) ;

                // When ServPublico is true, every check in this block is skipped and no error can
                // be added here. Finalizar sets it back to false.
                if ( cBaseApiService. ServPublico == false )
                    {
                    // The flag starts as true, so a verifyToken result of 200 matches none of the
                    // branches below and leaves the token accepted.
                    bTokenCorrecto = true ;

                    if ( Sal. StrLength ( sTokenBearer ) > 0 )
                        {
                        // App is passed by ref, so verifyToken may replace the reference this
                        // method later returns.
                        nTokenValidoBearer = ccWSI_Authsession_Token. verifyToken ( ref App , sTokenBearer  ) ;
                        cLogger.ccLogger. SaveToLogWS ( "Validacion sTokenBearer : " + SalNumber. ToStrX ( nTokenValidoBearer , 0 ) ) ;

                        if ( nTokenValidoBearer == 1 )
                            {
                            // Token NO valido (token desconocido o estado 'Baja')

                            bTokenCorrecto = false ;
                            sCodigoError = "1001030" ;
                            sErrorDescripcion = "Token NO valido" ;
                            cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  Inicializar (Validacion cabecera Authorization) -->> " + sErrorDescripcion ) ;
                            }
                        else if ( nTokenValidoBearer == 2 )
                            {
                            // Token caducado (estado 'A' activo con [FecBaja] != null)

                            bTokenCorrecto = false ;
                            sCodigoError = "1001040" ;
                            sErrorDescripcion = "Token caducado" ;
                            cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  Inicializar (Validacion cabecera Authorization) -->> " + sErrorDescripcion ) ;
                            }
                        else if ( nTokenValidoBearer == 400 )
                            {
                             // A result of 400 gives the same code, 1001050, as a missing
                             // Authorization header further down. The two cases differ only in
                             // their description.
                             bTokenCorrecto = false ;
                            sCodigoError = "1001050" ;
                            sErrorDescripcion = "Token incorrecto" ;
                            cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  Inicializar (Validacion cabecera Authorization) -->> " + sErrorDescripcion ) ;
                            }
                        else if ( nTokenValidoBearer == 401 )
                            {
                           bTokenCorrecto = false ;
                            sCodigoError = "1001041" ;
                            sErrorDescripcion = "Token incorrecto" ;
                            cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  Inicializar (Validacion cabecera Authorization) -->> " + sErrorDescripcion ) ;
                             }
                        else if ( nTokenValidoBearer == 500 )
                            {
                            bTokenCorrecto = false ;
                            sCodigoError = "1001060" ;
                            sErrorDescripcion = "Token invalido" ;
                            cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  Inicializar (Validacion cabecera Authorization) -->> " + sErrorDescripcion ) ;
                        }
                           else if ( nTokenValidoBearer != 200 )
                            {
                            // Any other value except 200 (for example 3 or 403) falls through to
                            // the catch-all code 1001099.
                            bTokenCorrecto = false ;
                            sCodigoError = "1001099" ;
                            sErrorDescripcion = "Token invalido" ;
                            cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  Inicializar (Validacion cabecera Authorization) -->> " + sErrorDescripcion ) ;
                            }

                        }
                    else if ( App. bTokenDynamicValido == true )
                        {
                        // A request with no Authorization header is still accepted when the
                        // dynamic token validated above.
                        bTokenCorrecto = true ;
                        }
                    else
                        {
                        bTokenCorrecto = false ;
                        cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  Inicializar (Validacion cabecera Authorization) -->> Token no encontrado  " + sErrorDescripcion ) ;
                        sCodigoError = "1001050" ;
                        sErrorDescripcion = "Cabecera Authorization necesaria" ;
                        }

                    // One detail with level 1 is added per failed check, and the transaction is
                    // cancelled so that the database steps below are skipped.
                    if ( ! bTokenCorrecto)
                        {
                        App. ccWSI__Meta. AddDetails ( sCodigoError , sErrorDescripcion , 1 ) ;
                        App. TransaccionCancelar ( ) ;
                        }
                    }
                else
                    {
                    cLogger.ccLogger. SaveToLogWS ( "El acceso NO es privado " ) ;
                    }

                // The ERP transaction opens only when the caller asked for it and nothing has
                // cancelled the request.
                if((bBBDD_Erp == true) && (!(App.bTransaccionCancelada)))
                    {
                    App.TransaccionWS_ErpIniciar();
                    }

                // The flag is stored on App even when the request is cancelled, and it is then
                // tested in the same way as the ERP one.
                App. bRequiereConexConta = bBBDD_Conta ;

                if((App.bRequiereConexConta) && !(App.bTransaccionCancelada))
                    {
                    App.TransaccionWS_ContaIniciar();
                    }

                #region anotador
                if(!(App.bTransaccionCancelada))
                    {
                    cLogger.ccLogger.SaveToLogWS("Creada instancia : cWSI_" + cBaseApiService.ServClassName + " Metodo : " + cBaseApiService.ServOperacion);
                    }
                #endregion
                }
            else
                {
                // With no valid API id, no authorization is attempted and no transaction is
                // opened. The request is cancelled and code "99999" is reported.
                App. TransaccionCancelar ( ) ;

                cLogger.ccLogger. SaveToLogWS ( "WSMaster -->>  nIdApiRest >>" + SalNumber. ToStrX ( App. nIdApiRest , 0 ) ) ;
                App. ccWSI__Meta. AddDetails ( "99999" , "Falta parámetro de API" , 1 ) ;
                }

            // App is returned in both branches, even when cancelled, so the caller always has meta
            // to answer with and an App to pass to Finalizar.
            return App;
            }

        // --------------------------------------------------------------------------------------
        public virtual SalDecimal Finalizar ( ref cBaseApiWS App )
            {
            SalDecimal I = 0;

            cLogger.ccLogger. SaveToLogWS ( "WSMaster -->> " + cBaseApiService. ServClassName + "-" + cBaseApiService. ServOperacion + " END" ) ;

            // The dynamic transaction ends only when a TokenDynamic header was sent and the
            // request was not cancelled.
            if ( App. sTokenDynamic !="" && !App.bTransaccionCancelada)
                {
                App.TransaccionWS_DynamicFinalizar();
                }

            // The recent-call log is written for every request, cancelled or not, before any
            // transaction is finished.
            App.GrabarLogApiRecent();

            // Each transaction is finished before its session is freed below. Freeing first would
            // leave the finish step without its session.
            if ( App. bTransaccionERP )
                App.TransaccionWS_ErpFinalizar();

            if ( App. bTransaccionConta )
                App.TransaccionWS_ContaFinalizar();

            if ( App. bTransaccionERP )
                SalConnection. FreeSession ( ref App. hSesionErp );

            if ( App. bTransaccionConta )
                SalConnection. FreeSession ( ref App. hSesionConta );

            // The dynamic session is freed on its own flag, apart from the ERP and Conta flags.
            if (App.bSessionDynamicAbierta)
                SalConnection.FreeSession(ref App.hSesionDyn);

            // The next request on this thread is private unless it says otherwise.
            cBaseApiService. ServPublico = false ;

            cLogger.ccLogger.SaveToLogWS("Destruyendo instancias creadas");
            cLogger.ccLogger.SaveToLogWS("--------------------------------------------------------------------------------------------------");

            // App is taken by ref, so the caller's variable becomes null here. Callers must copy
            // App.ccWSI__Meta into their response before they call Finalizar.
            App = null;
            // Always returns 0.
            return I;
            }



        // --------------------------------------------------------------------------------------
        }
    }
