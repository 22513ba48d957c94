// Written from its callers (frmGestionPerfil, class "ewRectangulo" of a profile): a rectangle drawn
// on a profile, filled with its background colour and framed with its fore colour ("Color del
// fondo" and "Color del borde", EWPropiedades_Perfil_Rectangulo); the designer places and sizes it.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles
{
    public class ewRectangulo : Control
    {
        public ewRectangulo()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            ForeColor = Color.Black;
            Size = new Size(100, 60);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen loPen = new Pen(ForeColor))
                e.Graphics.DrawRectangle(loPen, 0, 0, Width - 1, Height - 1);
        }
    }
}
