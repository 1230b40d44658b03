using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace GalbeRex.Diagnostics
{
    internal class ExceptionHandler
    {
        /// <summary>
        /// Guard flag that stops logging inside this handler from starting the handler again.
        /// </summary>
        private static volatile bool _overpassException;
        private static volatile string _lastTarget;
        private static volatile string _lastMessage;

        /// <summary>
        /// Runs once, the first time the class is touched; CDynamic forces this from its
        /// constructor.
        /// </summary>
        static ExceptionHandler()
        {
            DebugUtil.LogInfo("SETUP", "ExceptionHandler");
            
            AppDomain.CurrentDomain.FirstChanceException += OnFirstChanceException;

            // Automatic mode lets the application configuration decide whether ThreadException is
            // raised.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
            Application.ThreadException += ThreadException;
            AppDomain.CurrentDomain.UnhandledException += UnhandledException;
        }

        /// <summary>
        /// Opción sencilla de logar los errores.
        /// De esta forma recogemos excepciones capturadas y otras.
        /// NOTA: Puede aparecer un error COMException en Controller "E_NOINTERFACE (0x80004002)" debido al uso de "using" para acceder a los clientes de CrystalReports
        ///       "using" necesita que no haya errores para compilar el código y realiza una llamada asíncrona a "IDisableable.Dispose()".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void OnFirstChanceException(object sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs args)
        {
            if (_overpassException) return;         // Recursive, or threaded??

            _overpassException = true;
            try
            {
                Exception ex = args.Exception;
                var target = ex.TargetSite?.Name ?? null;
                var message = ex.Message;
                
                // Repeats of the same site and message one after another are logged only once.
                if (_lastTarget == target && _lastMessage == message) return;
                _lastTarget = target;
                _lastMessage = message;

                // *** FILTRO ***
                // Excepciones que no queremos ver en el Visor de Eventos.
                if ((target == "ConvertToManaged" && message.Contains("IOleInPlaceUIWindow"))       // Crystal/VB6 error, too much calls
                    || (target == "FromLogFont" && message.Contains("TrueType"))                    // GDI, Crystal choose buggy font
                    ) return;

                DebugUtil.LogException(ex);

                // These exceptions are logged, but they do not break into the debugger.
                if ((target == "ThrowHr" && message.Contains("extern"))                             // Ignore interop, already reported. Remove it to DebugView.
                    || (target == "Unadvise" && message.Contains("RCW"))
                    ) return;
                
                if (Debugger.IsAttached) { Debugger.Break(); }
            }
            finally
            {
                // Cleared in finally so that an early return or a failure does not leave tracing
                // switched off.
                _overpassException = false;
            }
        }

        private static void ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            DebugUtil.LogException(e.Exception);
            if (Debugger.IsAttached) { Debugger.Break(); }
        }

        private static void UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may be something other than an Exception, in which case null is
            // passed on.
            DebugUtil.LogException(e.ExceptionObject as Exception);
            if (Debugger.IsAttached) { Debugger.Break(); }
        }
    }
}
