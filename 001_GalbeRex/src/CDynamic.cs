/*
 * Serves as the COM entry object: constructing it logs the creation and forces the static setup of
 * ExceptionHandler, which hooks the exception events, and of AssemblyResolve. Its interface
 * methods report the file version, point Trace output at a file through one listener named
 * DynTraceText, and write caller text to the trace.
 */
namespace GalbeRex
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;

    using GalbeRex.CrystalNet.Trace;
    using GalbeRex.Diagnostics;
    
    /// <summary>
    /// COM API, the start point for the ERPs library.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("GalbeRex.CDynamic")]
    [Guid("790A4D58-71F6-473C-9830-2DB3FDE3BBCE")]
    [CallTracing]
    public class CDynamic : ICDynamic
    {
        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            try
            {
                // Matches the ProgId attribute by its type name and takes its first constructor
                // argument as the key name under the classes root.
                string progid = t.CustomAttributes.Where(a => a.AttributeType.Name == $"{nameof(ProgIdAttribute)}")
                    .FirstOrDefault()?.ConstructorArguments[0].Value.ToString();
                var classid = string.Format("CLSID\\{0:B}", t.GUID);

                // With false, a key that is already gone is skipped; other failures reach the
                // catch and are shown in a message box.
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(progid, false);
                Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(classid, false);
            }
            catch (Exception ex)
            {
                DebugUtil.DisplayError($"at ComUnregisterFunction({nameof(CDynamic)}): {ex.Message}");
            }
        }

        /// <summary>
        /// Static constructors run once per AppDomain, so creating many instances attaches the
        /// exception hooks only once.
        /// </summary>
        public CDynamic()
        {
            DebugUtil.LogInfo("MEM", "New CDynamic Object");

            // Crystal Report AssemblyResolve Event
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExceptionHandler).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyResolve).TypeHandle);
        }

        #region ICDynamic function Members

        /// <summary>
        /// Return the library file version.
        /// </summary>
        string ICDynamic.Version()
        {
            return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
        }

        /// <summary>
        /// Set the path for the log file.  Empty to close log.
        /// </summary>
        bool ICDynamic.SetTraceFile(string sFilename)
        {
            try
            {
                // Closing and removing the old listener first releases its file and keeps a single
                // listener under this name.
                if (Trace.Listeners["DynTraceText"] != null)            // Close LOG.
                {
                    Trace.Listeners["DynTraceText"].Close();
                    Trace.Listeners.Remove("DynTraceText");
                }
                if (!String.IsNullOrEmpty(sFilename))
                {
                    // Appends .log, so C:\temp\run writes to C:\temp\run.log; an empty or null
                    // name only closes logging.
                    Trace.Listeners.Add(new TextWriterTraceListener(sFilename + ".log", "DynTraceText"));
                }
                Trace.AutoFlush = true;
            }
            catch
            {
                return false;
            }

            return true;
        }

        void ICDynamic.WriteLogInfo(string sMessage)
        {
            Trace.TraceInformation("§DorleVik: " + sMessage);
        }

        #endregion
    }
}
