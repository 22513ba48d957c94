// Written from its caller (NoCompatible, for an installed version older than 7740.4 updated to
// 7810 or later): tells that the update needs an intermediate version first and lets the user give
// the folder where that version was downloaded (_RutaDescarga; empty when cancelled).
using System.Drawing;
using System.Windows.Forms;
using Instalador.Clases;

namespace Instalador.Forms
{
    public class frmMessageVersion : FormDialog
    {
        private Instalador.UserControls.txtSelDirectorio txtRuta;

        public string _RutaDescarga { get; private set; } = "";

        public frmMessageVersion()
        {
            Text = Params._NombreProducto;
            Label loTexto = new Label
            {
                Location = new Point(20, 20), Size = new Size(ClientSize.Width - 40, 110), Font = new Font("Arial", 9.5F),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Text = "Para actualizar desde la versión instalada (" + Params._versionInstalacion + ") es necesario instalar antes una versión intermedia." +
                       "\r\n\r\nIndica la carpeta donde has descargado esa versión y pulsa Aceptar, o Cancelar para salir."
            };
            txtRuta = new Instalador.UserControls.txtSelDirectorio { Location = new Point(20, 140), Width = ClientSize.Width - 40, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            Controls.Add(loTexto);
            Controls.Add(txtRuta);
            btDocAceptar1.Click += (s, e) => _RutaDescarga = txtRuta._Text;
        }
    }
}
