/*
 * Owner-draws a list box whose items highlight when the mouse is over them. The mouse handlers
 * keep `indexUnderMouseInListBox` in step with the item under the pointer and repaint only when it
 * changes. For each item, `OnDrawItem` paints the background from the selection, focus and hover
 * state, then draws the text 12 pixels from the left, centred vertically. The hover index is the
 * only state the mouse handlers and the drawing code share.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public class OptionListBox: ListBox
    {
        /// <summary>
        /// -1 means no item is under the pointer; `IndexFromPoint` also returns -1 over empty
        /// space, so assigning its result keeps that meaning.
        /// </summary>
        private int indexUnderMouseInListBox = -1;

        public OptionListBox()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // `OwnerDrawFixed` routes item painting through `OnDrawItem`, with every item the same
            // height.
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.DoubleBuffered = true;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int index = this.IndexFromPoint(e.Location);
            // Repaints only when the pointer crosses into another item, so moving within one item
            // causes no redraw.
            if (index != indexUnderMouseInListBox)
            {
                indexUnderMouseInListBox = index;
                // The whole control is invalidated, so both the previous and the new hovered item
                // repaint.
                this.Invalidate();
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Clears the hover highlight when the pointer leaves; nothing is repainted if nothing
            // was hovered.
            if (indexUnderMouseInListBox > -1)
            {
                indexUnderMouseInListBox = -1;
                this.Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // `DrawItem` can arrive with index -1, for example when the list is empty, and there
            // is no text to read then.
            if (e.Index < 0 || e.Index >= this.Items.Count)
            {
                return;
            }
            this.DrawItemRectangle(e.Index, e.State, e.Graphics, e.Bounds);
            this.DrawItemText(this.Font, e.State,e.Graphics, e.Bounds, Items[e.Index].ToString());
        }
        private void DrawItemText(Font f, DrawItemState state, Graphics g, Rectangle r, string itemText)
        {
            Brush bItemText = null;
            try
            {
                bItemText = new SolidBrush(Color.FromArgb(94, 94, 94));
                // Offset that centres the text in the item; e.g. bounds 20 high and text 13 high
                // give (20 - 13) / 2 = 3.5, drawn at r.Top + 3.5.
                float yVerticalCenter = ((r.Bottom - r.Top) - g.MeasureString(itemText, f).Height) / 2;
                g.DrawString(itemText, f, bItemText, new PointF(12, yVerticalCenter + r.Top));
            }
            finally
            {
                bItemText.Dispose();
            }
        }
        private void DrawItemRectangle(int itemIndex, DrawItemState state, Graphics g, Rectangle r)
        {
            Color cFill = new Color();
            bool bFocusSelected = false;
            // Selected and focused items get the hover fill if hovered, otherwise a darker fill;
            // selected items without focus get a middle fill; unselected items get the hover fill
            // or white.
            if ((state & DrawItemState.Selected) == DrawItemState.Selected)
            {
                bFocusSelected = (itemIndex == this.indexUnderMouseInListBox);
                if ((state & DrawItemState.Focus) == DrawItemState.Focus)
                {
                    if (bFocusSelected)
                    {
                        cFill = Color.FromArgb(205, 230, 247);
                    }
                    else
                    {
                        cFill = Color.FromArgb(146, 192, 224);
                    }
                }
                else
                {
                    cFill = Color.FromArgb(177, 214, 240);
                }
            }
            else
            {
                if (itemIndex == this.indexUnderMouseInListBox)
                {
                    cFill = Color.FromArgb(205, 230, 247);
                }
                else
                {
                    cFill = Color.White;
                }
            }

            Brush bFill = null;
            Pen pRectangleColor = null;
            try
            {
                bFill = new SolidBrush(cFill);
                g.FillRectangle(bFill, r);
                // `bFocusSelected` is true for any selected item under the pointer, focused or
                // not, so such an item also gets an outline.
                if (bFocusSelected)
                {
                    pRectangleColor = new Pen(Color.FromArgb(146, 192, 224));
                    g.DrawRectangle(pRectangleColor, r);
                }
            }
            finally
            {
                if (bFill != null)
                {
                    bFill.Dispose();
                }
                if (pRectangleColor != null)
                {
                    pRectangleColor.Dispose();
                }
            }
        }
    }
}
