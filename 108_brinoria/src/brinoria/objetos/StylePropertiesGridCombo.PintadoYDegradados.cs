/*
 * Paints a styled owner-drawn look onto the wrapped control `_oControl`: a linear gradient
 * background chosen by `buttonState`, then image, text and border on top. Painting runs only when
 * a style is selected, styles are enabled and the program is running rather than being designed.
 * Other styles only reset the control's clipping region through `RedrawRect`.
 */
using brinoria.@global;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public partial class StylePropertiesGridCombo : IStyleProperties
    {
        public void PaintControl(PaintEventArgs e)
        {
            // desactivado????
            if (_EstiloDeBoton == _EstilosDeBotones.Normal)
                return;

            // sólo cuando están activo los estilos (situación normal)
            if (!_AplicarEstilos)
                return;

            // sólo en tiempo de ejecución
            if (!EW_GLOBAL._EsEjecutable)
                return;

            // Only `DegradadoLineal` fills a background; the `Normal` case and any other style
            // just set the region, then either return or fall through to image, text and border.
            switch (_eEstiloDeBoton)
            {
                case _EstilosDeBotones.Normal:
                    RedrawRect();
                    return;

                case _EstilosDeBotones.DegradadoLineal:

                    // reduce el tamaño del rectangulo para que la cruceta amarilla última no machague el recorte del borde superior
                    Rectangle r = _oControl.ClientRectangle;
                    // Example: a 100x30 client area gives r = (1,1) sized 98x28, leaving one pixel
                    // free on every edge for the border.
                    r.X = 1;
                    r.Y = 1;
                    r.Width -= 2;
                    r.Height -= 2;

                    // dependiendo del estado, pinta una  u  otra
                    switch (this.buttonState)
                    {
                        // `Flat` and `All` fill no background, so image, text and border are drawn
                        // over whatever is already there.
                        case ButtonState.Flat:
                            break;

                        case ButtonState.All:
                            break;

                        case ButtonState.Inactive:
                            DegradadoLineal(r, e, _eColorFondoClaro, _eColorFondoOscuro);

                            break;

                        case ButtonState.Normal:
                            DegradadoLineal(r, e, _eColorFondoClaroMouseMove, _eColorFondoOscuroMouseMove);
                            break;

                        case ButtonState.Pushed:
                        case ButtonState.Checked:
                            // The dark colour comes first here, the reverse of the other states,
                            // so the gradient looks inverted when pressed or checked.
                            DegradadoLineal(r, e, _eColorFondoOscuroMouseDown, _eColorFondoClaroMouseDown);
                            break;
                    }

                    break;

                default:
                    RedrawRect();
                    break;
            }

            // Order matters: image and text are drawn over the gradient, and the border goes last
            // so nothing covers it.
            DrawImage(e.Graphics);
            DrawText(e.Graphics);
            DrawBorder(_oControl.ClientRectangle, e);
        }

        private GraphicsPath DrawRoundRect(Graphics g, Pen p,
          float x, float y, float width, float height, float radius)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.StartFigure();
            // The four arcs run clockwise from top-right (270°) through bottom-right, bottom-left
            // and top-left, inset by the pen width. Example: x=0, width=100, radius=5, pen 1 puts
            // the top-right arc at x=89.
            gp.AddArc(x + width - (radius * 2) - p.Width, y + p.Width-1,
             radius * 2, radius * 2, 270, 90);
            gp.AddArc(x + width - (radius * 2) - p.Width,
             y + height - (radius * 2) - p.Width, radius * 2, radius * 2, 0, 90);
            gp.AddArc(x+p.Width-1, y + height - (radius * 2) - p.Width,
             radius * 2, radius * 2, 90, 90);
            gp.AddArc(x+p.Width-1, y+p.Width-1, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            g.DrawPath(p, gp);

            return gp;
        }

        private void RedrawRect()
        {
            // Both corner sizes are zero, so the region is a plain rectangle from (1,1) to the
            // control's width and height.
            IntPtr rgn = CreateRoundRectRgn(1, 1, _oControl.Width,
                _oControl.Height, 0, 0);
            try
            {
                _oControl.Region = Region.FromHrgn(rgn);
            }
            finally
            {
                // The GDI region handle is released in `finally` whether or not setting `Region`
                // throws.
                DeleteObject(rgn);
            }
        }

        public void DegradadoLineal(Rectangle r, PaintEventArgs e, Color teColor1, Color teColor2)
        {
            // `_nAnguloDegradado` is the gradient direction in degrees, measured on rectangle r.
            LinearGradientBrush ligb = new LinearGradientBrush(r, teColor1, teColor2, _nAnguloDegradado);
            e.Graphics.FillRectangle(ligb, r);
            ligb.Dispose();
        }

        private void DegradadoRadial(PaintEventArgs e, Color teColor1, Color teColor2)
        {
            GraphicsPath eShapeAplication = new GraphicsPath();
            eShapeAplication.AddEllipse(0, 0, _oControl.Width, _oControl.Height);

            PathGradientBrush paintRadial = new PathGradientBrush(eShapeAplication);
            paintRadial.CenterColor = teColor1;
            paintRadial.SurroundColors = new Color[] { teColor2 };
            // `_nAnguloDegradado` and `_nDistanciaDegradado` are used as the X and Y of the
            // gradient's centre point.
            paintRadial.CenterPoint = new PointF(_nAnguloDegradado, _nDistanciaDegradado);
            e.Graphics.FillEllipse(paintRadial, 0, 0, _oControl.Width, _oControl.Height);
        }

    }
}
