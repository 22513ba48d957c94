/*
 * Paints a soft drop shadow behind a rectangle by growing it, shifting it, and filling it with a
 * gradient from a translucent centre colour to a fully transparent edge.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Sage.Core.Desktop.UI.Rendering
{
    public class ShadowRenderer
    {
        public Point ShadowExpand { get; set; } = new Point(4, 2);
        public Point ShadowOffset { get; set; } = new Point(2, 2);
        public Color ShadowColour { get; set; } = Color.FromArgb(50, Color.Black);
        public Color BackgroundColour { get; set; } = Color.FromArgb(0, Color.Black);

        public void RenderDropShadow(Graphics g, Rectangle controlRectangle)
        {
            // With the defaults, a 100x50 rectangle at (10,10) becomes 108x54 at (6,8), then
            // (8,10) after the offset.
            Rectangle shadowRectangle = Rectangle.Inflate(controlRectangle, ShadowExpand.X, ShadowExpand.Y);
            shadowRectangle.Offset(ShadowOffset);
            GraphicsPath p = new GraphicsPath();
            p.AddRectangle(shadowRectangle);
            using (var brush = new PathGradientBrush(p))
            {
                brush.CenterColor = ShadowColour;
                brush.SurroundColors = new Color[]
                {
                    BackgroundColour
                };
                g.FillRectangle(brush, shadowRectangle);
            }
        }
    }
}
