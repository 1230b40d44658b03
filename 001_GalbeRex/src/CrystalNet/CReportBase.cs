/*
 * Tracks Crystal Reports documents in a static registry together with the viewers showing them, so
 * a document is destroyed only once no viewer uses it. Create registers a document with an empty
 * viewer list, and AddViewer and DelViewer keep that list current. Close marks the document as
 * closing and destroys it at once when no viewers remain. Otherwise the last DelViewer finishes
 * the close. Destroy frees the document's data and nulls the caller's reference.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;

namespace GalbeRex.CrystalNet
{
    [GalbeRex.Diagnostics.CallTracing]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CReportBase : System.ContextBoundObject
    {
        /// <summary>
        /// Keyed by document: Item1 holds its viewers, and Item2 stays true until Close is
        /// requested, then becomes false. It is shared by all instances and all static calls.
        /// </summary>
        private static readonly Dictionary<ReportDocument, Tuple<List<IUCrystalReportViewer>, bool>> instance = new Dictionary<ReportDocument, Tuple<List<IUCrystalReportViewer>, bool>>();
        public ReportDocument Report { get { return oReport; } }
        protected ReportDocument oReport = null;

        public CReportBase()
        {
            // Each instance gets its own registered document through the same path the static
            // callers use.
            Create(ref oReport);
        }

        /// <summary>
        /// Crea un report nuevo y lo registra sin visores
        /// </summary>
        public static void Create(ref ReportDocument report)
        {
            report = new ReportDocument();
            GalbeRex.Diagnostics.DebugUtil.LogInfo("MEM", "Create CReportBase Object", report);
            instance.Add(report, new Tuple<List<IUCrystalReportViewer>, bool>(new List<IUCrystalReportViewer>(), true));
        }

        public static void Reset(ref ReportDocument report)
        {
            Close(ref report);
            Create(ref report);
        }

        /// <summary>
        /// An unknown document is registered here with the flag set to true, so a viewer can arrive
        /// before Create or without it.
        /// </summary>
        public static void AddViewer(ref ReportDocument report, IUCrystalReportViewer viewer)
        {
            if (!instance.ContainsKey(report))
                instance.Add(report, new Tuple<List<IUCrystalReportViewer>, bool>(new List<IUCrystalReportViewer> { viewer }, true));
            else if (!instance[report].Item1.Contains(viewer)) // para evitar que dos peticiones de creacion al report pongan varias veces el visor
                instance[report].Item1.Add(viewer);
        }

        public static void DelViewer(ref ReportDocument report, IUCrystalReportViewer viewer)
        {
            Tuple<List<IUCrystalReportViewer>, bool> visors = null;
            // si es nulo es que ha sido porque ha fallado el create o porque se ha dejado ya destruir el objeto
            if (report != null && instance.TryGetValue(report, out visors))
            {
                // Removing a viewer that is not listed leaves the count unchanged, so the branches
                // below still run.
                visors.Item1.Remove(viewer);
                if (visors.Item1.Count > 0)
                    GalbeRex.Diagnostics.DebugUtil.LogInfo("MEM", string.Format("Delete - Se ha cerrado 1 visor, quedan {0} activos", visors.Item1.Count), report);
                else
                {
                    GalbeRex.Diagnostics.DebugUtil.LogInfo("MEM", "Delete - Se ha cerrado todos los visores", report);
                    // The document is destroyed only if Close was requested earlier. While the
                    // flag is still true, it stays registered for reuse.
                    if (!visors.Item2)
                        Close(ref report);
                }
            }
        }

        /// <summary>
        /// Devuelve si se ha podido destruir el report
        /// </summary>
        public static bool Close(ref ReportDocument report)
        {
            if (report == null)
                return false;
            Tuple<List<IUCrystalReportViewer>, bool> visors = null;
            if (instance.TryGetValue(report, out visors))
            {
                // Tuples are immutable, so the entry is replaced, keeping the same viewer list and
                // clearing the flag that a later DelViewer reads.
                instance[report] = new Tuple<List<IUCrystalReportViewer>, bool>(instance[report].Item1, false);
                if (visors.Item1.Count > 0)
                {
                    GalbeRex.Diagnostics.DebugUtil.LogInfo("MEM", string.Format("Close - Se mantiene report (existen {0} visores activos)", visors.Item1.Count), report);
                    return false;
                }
            }
            else
                GalbeRex.Diagnostics.DebugUtil.LogError("No se ha registrado el informe que se está cerrando", report);

            // An unregistered document also falls through to here and is destroyed.
            try
            {
                Process current = Process.GetCurrentProcess();
                // Shifting right by 20 turns bytes into MiB; for example, 52428800 bytes gives 50.
                long memAlloc = current.PrivateMemorySize64 >> 20;
                // The entry is removed before Destroy, because Destroy sets the reference to null.
                instance.Remove(report);
                Destroy(ref report);
                current.Refresh();
                long memFree = current.PrivateMemorySize64 >> 20;
                // The freed amount is shown only when memory actually dropped; for example, 50
                // before and 47 after gives ", liberada: 3MiB".
                string output = memAlloc - memFree > 0 ? string.Format(", liberada: {0}MiB", memAlloc - memFree) : "";
                GalbeRex.Diagnostics.DebugUtil.LogInfo("MEM", string.Format("Close - Quedan {0} informes abiertos. Memoria (usada: {1}MiB{2})", instance.Count, memFree, output), report);
                return true;
            }
            catch (Exception ex)
            {
                GalbeRex.Diagnostics.DebugUtil.LogException(ex, report);
                return false;
            }
        }

        /// <summary>
        /// Procedimiento auxiliar que destruye un report
        /// </summary>
        private static void Destroy(ref ReportDocument report)
        {
            if (report == null)
                return;

            try
            {
                // Data cleanup applies only to a loaded document, and exceptions from it are
                // ignored. Dispose in the finally block runs either way.
                if (report.IsLoaded)
                {

                    // Elimina los datos de "Sustituir Datos" con el Refresh
                    if (report.HasSavedData)
                        report.Refresh();

                    // Elimina el conjunto de datos
                    if (report.Database != null && report.Database.Tables != null)
                        report.Database.Tables.Dispose();
                    if (report.Database != null)
                        report.Database.Dispose();

                    report.Close();
                }
            }
            catch (Exception) { }
            finally
            {
                report.Dispose();
                GalbeRex.Diagnostics.DebugUtil.ResetError(report);
                // Clearing the ref parameter nulls the caller's variable, so later Close or
                // DelViewer calls on it return early.
                report = null;
            }
        }
    }
}
