using System.Reflection;
using System.Windows.Forms;

namespace Sage.visorSEPA
{
    /// <summary>
    /// The "Acerca de..." box of the viewer (mnuAcercaDe): the program's name and version, and Aceptar.
    /// </summary>
    public class DlgAboutBox : Form
    {
        public DlgAboutBox()
        {
            Label lblVersion = new Label();
            Button btnAceptar = new Button();
            lblVersion.AutoSize = true;
            lblVersion.Location = new System.Drawing.Point(12, 20);
            lblVersion.Text = "Visor SEPA" + System.Environment.NewLine + "Versión " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            btnAceptar.DialogResult = DialogResult.OK;
            btnAceptar.Location = new System.Drawing.Point(197, 80);
            btnAceptar.Text = "Aceptar";
            this.AcceptButton = btnAceptar;
            this.ClientSize = new System.Drawing.Size(284, 115);
            this.Controls.Add(lblVersion);
            this.Controls.Add(btnAceptar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Acerca de Visor SEPA";
        }
    }
}
