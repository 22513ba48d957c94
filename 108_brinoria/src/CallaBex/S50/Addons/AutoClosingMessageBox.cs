/*
 * Shows a warning message box that closes itself after a timeout. _Show creates an instance whose
 * constructor starts a one-shot timer and then blocks inside MessageBox.Show. When the timer fires
 * on a thread-pool thread, OnTimerElapsed finds the dialog by its title and sends it WM_CLOSE,
 * which makes MessageBox.Show return.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;


namespace CallaBex.S50.Addons
{
    internal class AutoClosingMessageBox
    {
        private readonly System.Threading.Timer _oTimer;
        private string _cTitulo;
        private const int WM_CLOSE = 0x0010;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        private AutoClosingMessageBox(string tcTexto, string tcTitulo, int tnTimeout = 60000)
        {
            _cTitulo = tcTitulo;
            // The due time is tnTimeout milliseconds and the period is Infinite, so the callback
            // fires at most once; the default of 60000 is one minute.
            _oTimer = new System.Threading.Timer(OnTimerElapsed, null, tnTimeout, Timeout.Infinite);
            using (_oTimer)
                MessageBox.Show(tcTexto, tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        public static void _Show(string tcTexto, string tcTitulo, int tnTimeout)
        {
            new AutoClosingMessageBox(tcTexto, tcTitulo, tnTimeout);
        }

        private void OnTimerElapsed(object state)
        {
            // #32770 is the standard dialog window class; if no window of that class has this
            // title, nothing is sent.
            IntPtr mbWnd = FindWindow("#32770", _cTitulo);
            if (mbWnd != IntPtr.Zero)
                SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            _oTimer.Dispose();
        }
    }
}
