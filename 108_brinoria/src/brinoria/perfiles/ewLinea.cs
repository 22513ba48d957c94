// Written from its callers (frmGestionPerfil, class "ewLinea" or "ewLinea_Vertical" of a profile):
// a line drawn on a profile. The line is the control itself, in its background colour ("Color de
// la línea", EWPropiedades_Perfil_Linea); the designer places and sizes it.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles
{
    public class ewLinea : Control
    {
        /// <summary>True for a vertical line, false for a horizontal one.</summary>
        public bool _Vertical { get; }

        public ewLinea(bool tlVertical)
        {
            _Vertical = tlVertical;
            BackColor = Color.Black;
            Size = tlVertical ? new Size(2, 100) : new Size(100, 2);
        }
    }
}
