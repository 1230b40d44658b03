/*
 * Declares a COM-visible, dispatch-only interface with a fixed GUID, offering a version string,
 * trace-file selection and log writing to late-bound callers.
 */
using System;
using System.Runtime.InteropServices;
using Logger = GalbeRex.Diagnostics.DebugUtil;

namespace GalbeRex
{
    [Guid("790A4D58-71F6-473C-9830-C42328BFFE9D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [GalbeRex.Diagnostics.CallTracing()]
    public interface ICDynamic
    {
        string Version();
        bool SetTraceFile(string sFilename);
        void WriteLogInfo(string sMessage);
    }
}
