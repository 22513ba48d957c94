/*
 * Paints small vector glyphs onto the navigation buttons during their Paint handling: a
 * left-pointing arrow, a right-pointing arrow and a thin vertical bar. Each method reads its
 * light, dark and line colours from the button's style object, turning them gray when the button
 * is disabled. It then sizes a glyph with a 1:2 width-to-height ratio from the button's size and
 * centres it. The glyph is filled with a top-to-bottom gradient and outlined with a one-pixel pen.
 * The bar is positioned against the arrow's centred footprint, so the bar and an arrow together
 * can form a first/last style icon.
 */
using brinoria.objetos;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace brinoria.botones.UserControls
{
    public static class DrawImage
    {
        /// <summary>
        /// Divisors that cap the glyph at about 1/1.65 (roughly 61%) of the button's width and
        /// height, before the 16×32 pixel ceiling applies.
        /// </summary>
        private static double _nProporcioH = 1.65;
        private static double _nProporcioV = 1.65;

        /// <summary>
        /// Draws a left-pointing triangle centred in the button, moved horizontally by tnX unscaled
        /// pixels; boto._PropiedadesDeEstilos must be a btNavegacionEstilosBase, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public static void FltexaEsquerra(ewbutton boto, PaintEventArgs e, int tnX = 0)
        {
            Rectangle clipRectangle = e.ClipRectangle;
            Graphics graphics = e.Graphics;
            Color backColor = ((btNavegacionEstilosBase)boto._PropiedadesDeEstilos)._ColorClaroGrafica;
            Color upColor = ((btNavegacionEstilosBase)boto._PropiedadesDeEstilos)._ColorOscuroGrafica;
            Color penColor = ((btNavegacionEstilosBase)boto._PropiedadesDeEstilos)._ColorLiniaGrafica;
            // Disabled buttons get luminance grays (0.3 R + 0.59 G + 0.11 B) for both gradient
            // ends and a DimGray outline, so the glyph keeps its shading without colour.
            if (!boto.Enabled)
            {
                int grayValue = (int)(backColor.R * 0.3 + backColor.G * 0.59 + backColor.B * 0.11);
                backColor = Color.FromArgb(grayValue, grayValue, grayValue);
                int grayValue2 = (int)(upColor.R * 0.3 + upColor.G * 0.59 + upColor.B * 0.11);
                upColor = Color.FromArgb(grayValue2, grayValue2, grayValue2);
                penColor = Color.DimGray;
            }

            // Worked example for a 24×24 button: 24/1.65 ≈ 14.5 rounds to 15, so nImgW = min(16,
            // 15) = 15 and nImgH = min(32, 15) = 15; the next two lines then give 7 and 14.
            int nDimenImatge = 32;
            int nImgW = Math.Min(nDimenImatge / 2, Convert.ToInt16(Convert.ToDouble(boto.Width) / _nProporcioH));
            int nImgH = Math.Min(nDimenImatge, Convert.ToInt16(Convert.ToDouble(boto.Height) / _nProporcioV));
            // These two checks force height = 2 × width by shrinking whichever side is too large;
            // the odd 15 height above becomes 14, so the tip sits on a whole-pixel midpoint.
            if (nImgH / 2 < nImgW) nImgW = nImgH / 2;
            if (nImgW * 2 < nImgH) nImgH = nImgW * 2;

            int nLeft = (boto.Width - nImgW) / 2 + tnX;
            int nTop = (boto.Height - nImgH) / 2;

            // The polygon has a two-pixel-wide flat back edge on the right (x from nLeft+nImgW-2
            // to nLeft+nImgW) and a two-pixel-tall tip at x = nLeft-1 on the vertical middle.
            Point point = new Point(nLeft + nImgW - 2, nTop);
            Point point2 = new Point(nLeft + nImgW, nTop);
            Point point3 = new Point(nLeft + nImgW, nTop + nImgH - 1);
            Point point4 = new Point(nLeft + nImgW - 2, nTop + nImgH - 1);
            Point point5 = new Point(nLeft - 1, nTop + nImgH / 2);
            Point point6 = new Point(nLeft - 1, nTop + nImgH / 2 - 1);
            Point[] points = new Point[] { point, point2, point3, point4, point5, point6 };

            // The gradient runs from the glyph's top-left corner to the lower back corner, light
            // to dark. It uses point4 before the nudges below change it.
            LinearGradientBrush brush = new LinearGradientBrush(new Point(nLeft, nTop), point4, backColor, upColor);
            graphics.FillPolygon(brush, points);

            Pen pen = new Pen(penColor);
            pen.LineJoin = LineJoin.Round;
            pen.Width = 1f;
            graphics.DrawPolygon(pen, points);

            // Each corner moves one pixel inward and both slanted edges are redrawn, so the
            // diagonals look two pixels thick beside the one-pixel outline.
            point.Y++;
            point6.X++;
            point5.X++;
            point4.Y--;
            graphics.DrawLine(pen, point, point6);
            graphics.DrawLine(pen, point5, point4);
        }

        /// <summary>
        /// Mirror image of FltexaEsquerra: same sizing, colours and thickening, with the flat back
        /// edge on the left and the tip on the right.
        /// </summary>
        public static void FletxaDreta(ewbutton boto, PaintEventArgs e, int tnX = 0)
        {
            Rectangle clipRectangle = e.ClipRectangle;
            Graphics graphics = e.Graphics;
            Color backColor = ((btNavegacionEstilosBase)boto._PropiedadesDeEstilos)._ColorClaroGrafica;
            Color upColor = ((btNavegacionEstilosBase)boto._PropiedadesDeEstilos)._ColorOscuroGrafica;
            Color penColor = ((btNavegacionEstilosBase)boto._PropiedadesDeEstilos)._ColorLiniaGrafica;
            if (!boto.Enabled)
            {
                int grayValue = (int)(backColor.R * 0.3 + backColor.G * 0.59 + backColor.B * 0.11);
                backColor = Color.FromArgb(grayValue, grayValue, grayValue);
                int grayValue2 = (int)(upColor.R * 0.3 + upColor.G * 0.59 + upColor.B * 0.11);
                upColor = Color.FromArgb(grayValue2, grayValue2, grayValue2);
                penColor = Color.DimGray;
            }

            int nDimenImatge = 32;
            int nImgW = Math.Min(nDimenImatge / 2, Convert.ToInt16(Convert.ToDouble(boto.Width) / _nProporcioH));
            int nImgH = Math.Min(nDimenImatge, Convert.ToInt16(Convert.ToDouble(boto.Height) / _nProporcioV));
            if (nImgH / 2 < nImgW) nImgW = nImgH / 2;
            if (nImgW * 2 < nImgH) nImgH = nImgW * 2;

            int nLeft = (boto.Width - nImgW) / 2 + tnX;
            int nTop = (boto.Height - nImgH) / 2;

            // The back edge spans x from nLeft-1 to nLeft+1 and the tip sits at nLeft+nImgW, so
            // the glyph points right.
            Point point = new Point(nLeft + 1, nTop);
            Point point2 = new Point(nLeft - 1, nTop);
            Point point3 = new Point(nLeft - 1, nTop + nImgH - 1);
            Point point4 = new Point(nLeft + 1, nTop + nImgH - 1);
            Point point5 = new Point(nLeft + nImgW, nTop + nImgH / 2);
            Point point6 = new Point(nLeft + nImgW, nTop + nImgH / 2 - 1);
            Point[] points = new Point[] { point, point2, point3, point4, point5, point6 };

            LinearGradientBrush brush = new LinearGradientBrush(new Point(nLeft, nTop), point4, backColor, upColor);
            graphics.FillPolygon(brush, points);

            Pen pen = new Pen(penColor);
            pen.LineJoin = LineJoin.Round;
            pen.Width = 1f;
            graphics.DrawPolygon(pen, points);

            // The tip points move left rather than right, toward the inside of this mirrored
            // triangle.
            point.Y++;
            point6.X--;
            point5.X--;
            point4.Y--;
            graphics.DrawLine(pen, point, point6);
            graphics.DrawLine(pen, point5, point4);
        }

        /// <summary>
        /// Draws a filled vertical bar just to the right of where a centred arrow of the same size
        /// would end; tnX is given in units of a 32-pixel-tall glyph and scaled below.
        /// </summary>
        public static void BarraVertical(ewbutton boto, PaintEventArgs e, int tnX = 0)
        {
            Rectangle clipRectangle = e.ClipRectangle;
            Graphics graphics = e.Graphics;
            Color backColor = ((btNavegacionEstilosBase)boto._PropiedadesDeEstilos)._ColorClaroGrafica;
            Color upColor = ((btNavegacionEstilosBase)boto._PropiedadesDeEstilos)._ColorOscuroGrafica;
            Color penColor = ((btNavegacionEstilosBase)boto._PropiedadesDeEstilos)._ColorLiniaGrafica;
            if (!boto.Enabled)
            {
                int grayValue = (int)(backColor.R * 0.3 + backColor.G * 0.59 + backColor.B * 0.11);
                backColor = Color.FromArgb(grayValue, grayValue, grayValue);
                int grayValue2 = (int)(upColor.R * 0.3 + upColor.G * 0.59 + upColor.B * 0.11);
                upColor = Color.FromArgb(grayValue2, grayValue2, grayValue2);
                penColor = Color.DimGray;
            }

            int nDimenImatge = 32;
            int nImgW = Math.Min(nDimenImatge / 2, Convert.ToInt16(Convert.ToDouble(boto.Width) / _nProporcioH));
            int nImgH = Math.Min(nDimenImatge, Convert.ToInt16(Convert.ToDouble(boto.Height) / _nProporcioV));
            if (nImgH / 2 < nImgW) nImgW = nImgH / 2;
            if (nImgW * 2 < nImgH) nImgH = nImgW * 2;

            // Scale of this glyph against the 32-pixel design height; for the 24×24 example nImgW
            // = 7, so 14/32 = 0.4375.
            double proporcio = Convert.ToDouble(nImgW * 2) / Convert.ToDouble(nDimenImatge);

            // Convert.ToInt16 rounds half to even, so tnX = -8 gives -3.5 and becomes -4.
            tnX = Convert.ToInt16(Convert.ToDouble(tnX) * proporcio);

            int nLeft = (boto.Width - nImgW) / 2 + nImgW + tnX;
            int nTop = (boto.Height - nImgH) / 2;
            // Bar width scales from 4 design pixels: 4 × 0.4375 = 1.75 rounds to 2, and the
            // outlined rectangle covers width+1 pixels.
            int width = Convert.ToInt16(4.0 * proporcio);

            Point point = new Point(nLeft, nTop);
            Point point2 = new Point(nLeft + width, nTop);
            Point point3 = new Point(nLeft + width, nTop + nImgH - 1);
            Point point4 = new Point(nLeft, nTop + nImgH - 1);
            Point[] points = new Point[] { point, point2, point3, point4 };

            LinearGradientBrush brush = new LinearGradientBrush(new Point(nLeft, nTop), point4, backColor, upColor);
            graphics.FillPolygon(brush, points);

            Pen pen = new Pen(penColor);
            pen.LineJoin = LineJoin.Round;
            pen.Width = 1f;
            graphics.DrawPolygon(pen, points);
        }
    }
}
