using System;
using System.Windows.Forms;
using CallaBex.S50.ProgressBar.Forms;

namespace CallaBex.S50.ProgressBar
{
    static class Program
    {
        /// <summary>
        /// Started by the main window with one argument "file|x|y|maxMs" (see FormProgress).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormProgress(args));
        }
    }
}
