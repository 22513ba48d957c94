using System.Diagnostics;
using System.IO;
using Sage.Trace;
using Xunit;

namespace Tests.SageTrace
{
    public class FileRollerTraceTests
    {
        [Fact]
        public void TraceMessagesGoToTheFileTheConfigNamesAndOffStopsThem()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sage-trace-test");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            string file = Path.Combine(folder, "trace.log");

            FileRollerTrace.InitializeTraceSource(new FileRollerTraceConfig { TraceMode = "All", TraceFile = file, TraceRollSizeKB = 100, TraceMaxArchivedFiles = 2 });
            FileRollerTrace.TraceMessage(TraceEventType.Information, "factura {0} enviada", 42);
            FileRollerTrace.InitializeTraceSource(new FileRollerTraceConfig { TraceMode = "Off" });
            FileRollerTrace.TraceMessage(TraceEventType.Information, "no debe salir");

            string written = string.Join("\n", Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Length > 0
                ? File.ReadAllText(Directory.GetFiles(folder, "*", SearchOption.AllDirectories)[0]) : "");
            Assert.Contains("factura 42 enviada", written);
            Assert.DoesNotContain("no debe salir", written);
        }
    }
}
