// Written from its callers (frmGestionPerfil): the small mark the profile designer puts on the
// top right corner of a tabbable control, showing its tab order in the label lblTabulacion_Perfil
// (the designer rewrites the number, places it and shows or hides the mark). The designer finds
// it by its name, "ewImagen_Tabulacion".
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles
{
    public class ewImagen_Tabulacion : Panel
    {
        public ewImagen_Tabulacion(int tnTabIndex)
        {
            Name = "ewImagen_Tabulacion";
            Size = new Size(20, 16);
            BackColor = Color.Crimson;
            Label loLblTabulacion = new Label
            {
                Name = "lblTabulacion_Perfil",
                AutoSize = true,
                Font = new Font("Arial", 7F, FontStyle.Bold),
                ForeColor = Color.White,
                Text = tnTabIndex.ToString(),
                Location = new Point(tnTabIndex > 9 ? 1 : 3, 2)
            };
            Controls.Add(loLblTabulacion);
        }
    }
}
