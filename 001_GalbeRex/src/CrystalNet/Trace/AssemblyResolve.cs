using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

using GalbeRex.Diagnostics;

namespace GalbeRex.CrystalNet.Trace
{
    /// <summary>
    /// Loads helper assemblies that the runtime cannot find, reading them from resources embedded
    /// in the entry assembly; the handler is registered once, by the static constructor.
    /// </summary>
    class AssemblyResolve
    {
        static AssemblyResolve()
        {
            DebugUtil.LogInfo("SETUP", "AssemblyResolve", null);
            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
        }

        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            string assemblyName = new AssemblyName(args.Name).Name;
            // Satellite resource assemblies are not embedded, so returning null lets the runtime
            // fall back to the neutral culture instead of failing.
            if (assemblyName.EndsWith(".resources"))
                return null;
            DebugUtil.LogError("Missing " + assemblyName + ".dll assembly", null);
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            byte[] assemblyData;
            // The resource name is this namespace plus ".Resources." plus the file name, so
            // embedded DLLs must be added under that path. Without an entry assembly or such a
            // resource, null lets the runtime report the assembly as not found.
            using (Stream stream = Assembly.GetEntryAssembly()?.GetManifestResourceStream(typeof(AssemblyResolve).Namespace + ".Resources." + assemblyName + ".dll"))
            {
                if (stream == null)
                    return null;
                assemblyData = new byte[stream.Length];
                stream.Read(assemblyData, 0, assemblyData.Length);
            }
            return Assembly.Load(assemblyData);
        }
    }
}
