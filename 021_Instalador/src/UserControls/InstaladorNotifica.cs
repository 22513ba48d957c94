// Written from its callers (frmInstaladorAsistente's "pgNotificaciones" page, which requires
// Params._Notificaciones to be chosen): the choice of which news the program may show.
using System.Drawing;
using System.Windows.Forms;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls
{
    public class InstaladorNotifica : InstaladorBase
    {
        public RadioButton rbRequeridas;
        public RadioButton rbOpcionales;

        public InstaladorNotifica()
        {
            Panel loCuerpo = new Panel { Dock = DockStyle.Fill, Padding = new Padding(10, 40, 10, 5) };
            rbOpcionales = new RadioButton { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 9.5F), Text = Functions_Descripcion(eTipoNotificaciones.Opcionales) };
            rbRequeridas = new RadioButton { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 9.5F), Text = Functions_Descripcion(eTipoNotificaciones.Requeridas) };
            Label loTexto = new Label { Dock = DockStyle.Top, Height = 50, Font = new Font("Arial", 9.5F), Text = "Escoja qué noticias y avisos quiere recibir en " + Clases.Params._NombreProducto + "." };
            rbRequeridas.CheckedChanged += (s, e) => { if (rbRequeridas.Checked) Clases.Params._Notificaciones = eTipoNotificaciones.Requeridas; };
            rbOpcionales.CheckedChanged += (s, e) => { if (rbOpcionales.Checked) Clases.Params._Notificaciones = eTipoNotificaciones.Opcionales; };
            loCuerpo.Controls.Add(rbOpcionales);
            loCuerpo.Controls.Add(rbRequeridas);
            loCuerpo.Controls.Add(loTexto);
            Controls.Add(loCuerpo);
            loCuerpo.BringToFront();
        }

        private static string Functions_Descripcion(eTipoNotificaciones teTipo) => Clases.Functions._GetEnumDescription(teTipo);
    }
}
