/*
 * Button clipped to a rounded rectangle with a 5-pixel corner radius, inset 1 pixel from the
 * client area, and outlined in its ForeColor with a 3-pixel pen. The path is rebuilt and assigned
 * to Region on construction and on every resize, so the clipping and the outline match the current
 * size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Core.Desktop.UI.Sdi
{
    public class RoundedButton : Button
    {
        private System.Drawing.Drawing2D.GraphicsPath _border;

        public RoundedButton()
        {
            ResizeBorder();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            ResizeBorder();
        }

        private void ResizeBorder()
        {
            // Inflating by -1 shrinks each side by one pixel, so a 100x30 button gets a 98x28 path
            // starting at (1,1).
            _border = RoundedRect(Rectangle.Inflate(ClientRectangle, -1, -1), 5);
            Region = new Region(_border);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            using (Pen borderPen = new Pen(ForeColor, 3))
            {
                // The pen is centred on the path, so the outer half of the stroke falls outside
                // Region and is clipped.
                e.Graphics.DrawPath(borderPen, _border);
            }
        }

        public static System.Drawing.Drawing2D.GraphicsPath RoundedRect(Rectangle bounds, int radius)
        {
            int diameter = radius * 2;
            Size size = new Size(diameter, diameter);
            Rectangle arc = new Rectangle(bounds.Location, size);
            System.Drawing.Drawing2D.GraphicsPath path =
                new System.Drawing.Drawing2D.GraphicsPath();

            // A zero radius gives a zero-size arc, so a plain rectangle is used instead.
            if (radius == 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            // top left arc
            path.AddArc(arc, 180, 90);

            // top right arc
            arc.X = bounds.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc
            arc.Y = bounds.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc 
            arc.X = bounds.Left;
            path.AddArc(arc, 90, 90);

            // Each AddArc is joined to the previous arc by a straight line, forming the top, right
            // and bottom edges; closing the figure adds the left edge.
            path.CloseFigure();
            return path;
        }
    }
}
