/*
 * Shows a warning message box that closes itself after a timeout. The private constructor starts a
 * one-shot timer and then blocks in MessageBox.Show. When the timer fires on a pool thread, it
 * looks up the dialog by its caption, held in _cTitulo, and sends it WM_CLOSE.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.images;
using brinoria.objetos;
using brinoria.usuario;
using System.Xml.Serialization;

namespace brinoria.functions
{
    public class AutoClosingMessageBox
    {
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        System.Threading.Timer _oTimer;
        string _cTitulo;

        private AutoClosingMessageBox(string tcTexto, string tcTitulo, int tnTimeout = 60000)
        {
            _cTitulo = tcTitulo;
            // A due time of tnTimeout milliseconds with a period of Infinite makes the callback
            // run once; the default of 60000 is one minute.
            _oTimer = new System.Threading.Timer(new System.Threading.TimerCallback(OnTimerElapsed), null, tnTimeout, System.Threading.Timeout.Infinite);
            // The using disposes the timer once the box returns, whether the user clicked OK or
            // the timer closed it.
            using (_oTimer)
                MessageBox.Show(tcTexto, tcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Blocks the calling thread until the box is closed, either by the user or by the timeout.
        /// </summary>
        public static void _Show(string tcTexto, string tcTitulo, int tnTimeout)
        {
            new AutoClosingMessageBox(tcTexto, tcTitulo, tnTimeout);
        }

        void OnTimerElapsed(object state)
        {
            // FindWindow matches the standard dialog class #32770 and the exact caption. It
            // returns IntPtr.Zero when no such window is open, for example after the user has
            // already closed it.
            IntPtr mbWnd = FindWindow("#32770", _cTitulo);
            if (mbWnd != IntPtr.Zero)
                SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            _oTimer.Dispose();
        }

        const int WM_CLOSE = 0x0010;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);
    }
}
