// Written from its caller (ewbutton.DrawOnPaint, which draws the image, then the text from the
// point the image was drawn at): no piece of ewbuttonEstilosBase held DrawImage. It places the
// image as StylePropertiesGridCombo.DrawImage does.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public partial class ewbuttonEstilosBase : EstilosBase
    {
        /// <summary>
        /// Draws the control's picture at its ImageAlign with a 5-pixel margin from the edges it is
        /// aligned to, and returns where it was drawn (0,0 when the control has no picture).
        /// </summary>
        public PointF DrawImage(Graphics g)
        {
            PointF location = new PointF();
            if (_Control == null || _Control is ewtabcontrol || _Control.Image == null) return location;

            Image loImagen = _Control.Image;
            ContentAlignment alignment = ContentAlignment.MiddleCenter;
            if (_Control is ButtonBase)
                alignment = ((ButtonBase)_Control).ImageAlign;

            float lnAncho = _Control.Width;
            float lnAlto = _Control.Height;
            switch (alignment)
            {
                case ContentAlignment.TopLeft: location = new PointF(5, 5); break;
                case ContentAlignment.TopCenter: location = new PointF((lnAncho - loImagen.Width) / 2, 5); break;
                case ContentAlignment.TopRight: location = new PointF(lnAncho - loImagen.Width - 5, 5); break;
                case ContentAlignment.MiddleLeft: location = new PointF(5, (lnAlto - loImagen.Height) / 2); break;
                case ContentAlignment.MiddleCenter: location = new PointF((lnAncho - loImagen.Width) / 2, (lnAlto - loImagen.Height) / 2); break;
                case ContentAlignment.MiddleRight: location = new PointF(lnAncho - loImagen.Width - 5, (lnAlto - loImagen.Height) / 2); break;
                case ContentAlignment.BottomLeft: location = new PointF(5, lnAlto - loImagen.Height - 5); break;
                case ContentAlignment.BottomCenter: location = new PointF((lnAncho - loImagen.Width) / 2, lnAlto - loImagen.Height - 5); break;
                default: location = new PointF(lnAncho - loImagen.Width - 5, lnAlto - loImagen.Height - 5); break;
            }

            if (_Control.Enabled)
            {
                // Works on a copy, so MakeTransparent never alters the control's own Image.
                using (Bitmap oImagenTransparente = new Bitmap(loImagen))
                {
                    oImagenTransparente.MakeTransparent(_ColorTransparenteImagen);
                    g.DrawImage(oImagenTransparente, location.X, location.Y);
                }
            }
            else
            {
                ControlPaint.DrawImageDisabled(g, loImagen, (int)location.X, (int)location.Y, _Control.BackColor);
            }
            return location;
        }
    }
}
