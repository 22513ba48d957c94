using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

        [Fact]
        public void AListenerWrittenAfterItWasClosedOpensItsFileAgain()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sage-trace-close-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var listener = new FileRollerTraceListener(Path.Combine(folder, "trace.log"), "close"))
                {
                    listener.WriteLine("antes de cerrar");
                    listener.Close();
                    listener.WriteLine("despues de cerrar");
                }

                string written = string.Join("\n", Directory.GetFiles(folder).Select(File.ReadAllText));
                Assert.Contains("antes de cerrar", written);
                Assert.Contains("despues de cerrar", written);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
