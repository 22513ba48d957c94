using System;
using System.Windows.Forms;
using brinoria.db;

namespace CallaBex.S50.NuevoEjercicio
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles and text rendering must be set before any form is created. Startup
            // opens frmAsistente, not the automatic form.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmAsistente());
        }

    }
}
