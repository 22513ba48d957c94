// Written from its callers (frmInstaladorAsistente's welcome page, "pgWelcome"): the welcome text
// (Resources.Bienvenida), the licence contract (Resources.contrato) and the box that accepts it.
using System.Drawing;
using System.Windows.Forms;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls
{
    public class InstaladorWelcome : InstaladorBase
    {
        public CheckBox chCondiciones;
        protected Label lblBienvenida;
        protected TextBox txtContrato;

        public InstaladorWelcome() : this(Properties.Resources.Bienvenida)
        {
        }

        protected InstaladorWelcome(string tcBienvenida)
        {
            lblBienvenida = new Label { Dock = DockStyle.Top, Height = 60, Font = new Font("Arial", 9.5F), Text = Clases.Params._AplicarNombreProducto(tcBienvenida ?? "") };
            txtContrato = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = Color.White, Text = Properties.Resources.contrato ?? "" };
            chCondiciones = new CheckBox { Dock = DockStyle.Bottom, Height = 30, Font = new Font("Arial", 9.5F), Text = "Acepto las condiciones del contrato de licencia", Name = "chCondiciones" };
            Panel loCuerpo = new Panel { Dock = DockStyle.Fill, Padding = new Padding(10, 40, 10, 5) };
            loCuerpo.Controls.Add(txtContrato);
            loCuerpo.Controls.Add(chCondiciones);
            loCuerpo.Controls.Add(lblBienvenida);
            Controls.Add(loCuerpo);
            loCuerpo.BringToFront();
        }
    }
}
