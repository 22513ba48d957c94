using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CallaBex.S50.ProgressBar.Forms;
using Xunit;

namespace Tests.CallaBexS50ProgressBar
{
    public class CallaBexS50ProgressBarTests
    {
        // Pumps the form's messages until it is closed or the time runs out; true if it closed.
        private static bool PumpUntilClosed(Form form, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!form.IsDisposed && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return form.IsDisposed;
        }

        [Fact]
        public void TheBarStaysWhileItsFileExistsAndClosesWhenTheFileGoes()
        {
            string file = Path.GetTempFileName();
            FormProgress form = new FormProgress(new[] { file + "|400|300|20000" });
            try
            {
                form.Show();
                Assert.False(PumpUntilClosed(form, 1000));
                File.Delete(file);
                Assert.True(PumpUntilClosed(form, 5000));
            }
            finally
            {
                File.Delete(file);
                if (!form.IsDisposed) form.Dispose();
            }
        }

        [Fact]
        public void TheMaximumTimeClosesTheBarEvenWithItsFileInPlace()
        {
            string file = Path.GetTempFileName();
            FormProgress form = new FormProgress(new[] { file + "|400|300|700" });
            try
            {
                form.Show();
                Assert.True(PumpUntilClosed(form, 5000));
                Assert.True(File.Exists(file));
            }
            finally
            {
                File.Delete(file);
                if (!form.IsDisposed) form.Dispose();
            }
        }
    }
}
