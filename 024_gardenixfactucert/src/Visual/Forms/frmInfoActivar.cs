using System.Diagnostics;
using System.Windows.Forms;
using brinoria.formul.Forms;
using gardenix.factucert.Properties;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmInfoActivar : FormSalir
    {
        #region Constructores de la clase

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public frmInfoActivar()
        {
            InitializeComponent();
            // The help page is loaded from an embedded resource, so this form needs no network
            // access to show it.
            talnoVanBrowser1.DocumentText = Resources.InfoActivar;
            talnoVanBrowser1.Navigating += new WebBrowserNavigatingEventHandler(TalnoVanBrowser1_Navigating);
        }

        #endregion

        #region Métodos Privados de la clase

        /// <summary>
        /// Abre en el navegador del sistema el enlace pulsado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TalnoVanBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Parar el evento
            e.Cancel = true;
            // Every navigation is cancelled and handed to the shell, so links open in the system's
            // default browser and never inside the embedded control.
            Process toProcess = new Process();
            try
            {
                toProcess.StartInfo.FileName = e.Url.AbsoluteUri;
                toProcess.Start();
            }
            finally
            {
                // Liberamos la memoria
                if (toProcess != null)
                {
                    // Close and Dispose only release this handle; the launched browser keeps
                    // running.
                    toProcess.Close();
                    toProcess.Dispose();
                }
            }
        }

        #endregion
    }
}
