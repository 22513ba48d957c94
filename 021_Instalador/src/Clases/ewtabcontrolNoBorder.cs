/*
 * Hides the tab headers and the page border at run time by shrinking the tabs and bypassing the
 * control's own display rectangle adjustment.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Instalador.Clases
{
    /// <summary>
    /// A TabControl that does not show a border around the TabPages.
    /// </summary>
    public class ewtabcontrolNoBorder : TabControl
    {        
        public ewtabcontrolNoBorder()
        {
            if (DesignMode == false)
            {
                this.Multiline = true;
                this.Appearance = TabAppearance.FlatButtons;
                // A fixed item height of 1 shrinks the tab buttons almost to nothing.
                this.ItemSize = new Size(0, 1);
                this.SizeMode = TabSizeMode.Fixed;                
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Answering this message without calling the base leaves the rectangle unadjusted, so
            // the page covers the whole control.
            if (m.Msg == 0x1300 + 40 && DesignMode == false) // TCM_ADJUSTRECT
            {
                m.Result = (System.IntPtr)1;
                return;
            }

            base.WndProc(ref m);
        }
    }
}
