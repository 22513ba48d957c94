/*
 * Panel that can take keyboard focus. It is made selectable and a tab stop, and takes focus on
 * mouse down. Entering or leaving redraws it, so OnPaint draws or clears a focus rectangle inset
 * inside the client area.
 */
#region
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace CallaBex.Controls
{
    public class SelectablePanel : Panel
    {
        #region constructors
        public SelectablePanel()
        {
            SetStyle(ControlStyles.Selectable, true);
            this.TabStop = true;
        }
        #endregion

        #region overrides

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnEnter(System.EventArgs e)
        {
            Invalidate();
            base.OnEnter(e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            Invalidate();
            base.OnLeave(e);
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            if(Focused)
            {
                Rectangle rc = ClientRectangle;
                // Shrinks each side by two pixels, e.g. a 100x50 client area gives a 96x46
                // rectangle at (2,2).
                rc.Inflate(-2, -2);
                ControlPaint.DrawFocusRectangle(pe.Graphics, rc);
            }
        }

        #endregion
    }
}
