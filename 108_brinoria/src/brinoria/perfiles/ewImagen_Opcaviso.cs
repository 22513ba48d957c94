// Written from its callers (frmGestionPerfil): the warning icon the profile designer puts on a
// control that carries a notice (Opcaviso, shown as its tooltip). The designer finds it by its
// name, "ewImagen_Opcaviso", and keeps its own tooltip.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles
{
    public class ewImagen_Opcaviso : PictureBox
    {
        /// <summary>Class of the control that carries the notice.</summary>
        public string _Clase { get; }

        public ewImagen_Opcaviso(string tcClase)
        {
            _Clase = tcClase;
            Name = "ewImagen_Opcaviso";
            Size = new Size(16, 16);
            Location = new Point(1, 1);
            SizeMode = PictureBoxSizeMode.StretchImage;
            Image = global::brinoria.images.Properties.Resources.warning_16;
        }
    }
}
