// Written from its caller (Launcher, when the executable is named "prueba"): the developers' test
// window, which opens the two wizards of the part.
using System.Drawing;
using System.Windows.Forms;

namespace Instalador.Forms
{
    public class frmPrueba : Form
    {
        public frmPrueba()
        {
            Text = "Prueba";
            ClientSize = new Size(300, 110);
            Button btInstalar = new Button { Text = "Asistente de instalación", Location = new Point(20, 20), Size = new Size(260, 30) };
            Button btActualizar = new Button { Text = "Asistente de actualización", Location = new Point(20, 60), Size = new Size(260, 30) };
            btInstalar.Click += (s, e) => new frmInstaladorAsistente(new string[0]).ShowDialog(this);
            btActualizar.Click += (s, e) => new frmActuaAsistente(new string[0]).ShowDialog(this);
            Controls.Add(btInstalar);
            Controls.Add(btActualizar);
        }
    }
}
