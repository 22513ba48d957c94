// Written from its callers (frmGestionPerfil.Crear_Panel_Seleccion): the rectangle the profile
// designer draws while the user drags the mouse over the form to select several controls. The
// designer places and sizes it ("Panel_Seleccion") and removes it when the mouse is released; it
// only shows a dashed frame over what lies beneath.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace brinoria.perfiles
{
    public class ewSeleccion_Controles : Panel
    {
        public ewSeleccion_Controles()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen loPen = new Pen(Color.Blue) { DashStyle = DashStyle.Dash })
                e.Graphics.DrawRectangle(loPen, 0, 0, Width - 1, Height - 1);
        }
    }
}
