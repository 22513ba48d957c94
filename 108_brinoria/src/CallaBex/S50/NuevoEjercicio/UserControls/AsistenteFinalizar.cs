/*
 * Shows the wizard's result page from Config._oResul, read once when the control is built. The
 * success and error panels sit at the same spot and only one is visible, chosen by _Existe_Error;
 * both text boxes get the log file's content, or the error message when the log is blank.
 */
using CallaBex.S50.NuevoEjercicio.Clases;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class AsistenteFinalizar : UserControl
    {
        public AsistenteFinalizar()
        {
            InitializeComponent();
            ConstructorPrivado();
            
        }

        private void ConstructorPrivado() { 
            lblError2.ForeColor = Color.Red;
            lblTextFileLog.Text = "";
            lblFileLog.Text = "";
            panelOk.Location = new Point(8, 110);
            panelError.Location = new Point(8, 110);
            panelOk.Visible = !Config._oResul._Existe_Error;
            panelError.Visible = Config._oResul._Existe_Error;
            lblError2.Text = "";
            txtBoxError.Text = "";
            lblError2.Text = Config._oResul._Error_Message;
            txtBoxError.Text = CapturarLog();
            if (string.IsNullOrWhiteSpace(txtBoxError.Text)){
                txtBoxError.Text = Config._oResul._Error_Message;
            };
            txtBoxOk.Text = txtBoxError.Text;
        }
        /// <summary>
        /// Returns an empty string for a blank log and then leaves the log labels empty, so the
        /// clickable path appears only when the file had text.
        /// </summary>
        private string CapturarLog() {
            string oLogText = Functions._ReadFile(CallaBex.S50.NuevoEjercicio.Config._oResul._LogFile);
            if (string.IsNullOrWhiteSpace(oLogText))
                return "";
            lblTextFileLog.Text = "Fichero registro:";
            lblFileLog.Text = CallaBex.S50.NuevoEjercicio.Config._oResul._LogFile;
            return oLogText;
        }

        private void lblFileLog_Click(object sender, EventArgs e)
        {
            // Opens the log in Notepad; with no path set the click does nothing.
            if (!string.IsNullOrWhiteSpace(CallaBex.S50.NuevoEjercicio.Config._oResul._LogFile)) {
                System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo("notepad.exe", CallaBex.S50.NuevoEjercicio.Config._oResul._LogFile);
                System.Diagnostics.Process.Start(proc);
            }
        }
     }
}
