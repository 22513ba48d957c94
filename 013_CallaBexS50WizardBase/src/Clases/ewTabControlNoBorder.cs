/*
 * A TabControl whose tab headers are flattened to one pixel high and whose display area is not
 * adjusted at run time, while the designer keeps the normal behaviour.
 */
using System;
using Microsoft.CSharp;
using System.Windows.Forms;

namespace CallaBex.S50.WizardBase.Clases
{
    public class ewtabcontrolNoBorder : System.Windows.Forms.TabControl
    {
        public ewtabcontrolNoBorder()
        {
            if (!(this.DesignMode))
            {
                // Set style to remove control border
                Multiline = true;
                Appearance = TabAppearance.FlatButtons;
                ItemSize = new System.Drawing.Size(0, 1);
                SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Suppress TCM_ADJUSTRECT during execution
            if (m.Msg == 0x1328 && !(this.DesignMode))
            {
                // Base handling is skipped, so the default rectangle adjustment does not run, and
                // 1 is returned as the message result.
                m.Result = (IntPtr)1;
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
