// Written from its callers (usercontrolGestDoc.Designer.cs, usercontrolGestDoc.cs,
// usercontrolGestDoc.MenuVistasYBusqueda.cs): the see-through panel laid over the document manager while a folder
// operation runs (shown and brought to front, then sent back and hidden).
using System.Windows.Forms;

namespace gardenix.gestdoc.Visual.UserControls
{
    public class TransparentPanel : Panel
    {
        private const int WS_EX_TRANSPARENT = 0x20;

        public TransparentPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_TRANSPARENT;
                return cp;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Nothing is painted, so what lies below stays visible.
        }
    }
}
