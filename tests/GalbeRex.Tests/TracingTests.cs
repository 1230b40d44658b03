using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GalbeRex.Tests
{
    /// <summary>Tracing through ICDynamic on a CDynamic.</summary>
    public class TracingTests
    {
        [Fact]
        public void SetTraceFile_WriteLogInfo_y_LosGanchosDeExcepciones()
        {
            string name = Path.Combine(Path.GetTempPath(), "galberex-traza-" + Guid.NewGuid().ToString("N"));
            ICDynamic d = new CDynamic();
            Assert.True(d.SetTraceFile(name));
            d.WriteLogInfo("hola");
            // An exception escaping a window's event reaches the ThreadException hook CDynamic installs.
            var frm = new Form();
            frm.Load += (s, e) => throw new InvalidOperationException("fallo de prueba");
            frm.Shown += (s, e) => frm.Close();
            Application.Run(frm);
            Assert.True(d.SetTraceFile(""));
            string log = File.ReadAllText(name + ".log");
            File.Delete(name + ".log");
            Assert.Contains("§DorleVik: hola", log);
            Assert.Contains("fallo de prueba", log);
            // an assembly that is neither found nor embedded stays a plain "not found"
            Assert.Throws<FileNotFoundException>(() => System.Reflection.Assembly.Load("GalbeRex.NoExiste"));
        }
    }
}
