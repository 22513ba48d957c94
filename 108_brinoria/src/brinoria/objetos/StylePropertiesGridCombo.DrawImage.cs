/*
 * Draws the control's image onto the given Graphics surface, placing it from the control's image
 * alignment with a 5-pixel edge margin. The method reads the _oControl and
 * _eColorTransparenteImagen fields. An enabled control gets its image drawn with that colour made
 * transparent, either from its ImageList or from a copy of its Image. A disabled control gets a
 * greyed image on its BackColor instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public partial class StylePropertiesGridCombo : IStyleProperties
    {
        public void DrawImage(Graphics g)
        {
            // The type checks compare exact runtime types, so an ewcombobox never draws an image
            // here.
            if (_oControl.GetType() == typeof(ewcombobox)) return;
            if (_oControl.Image == null) return;
            PointF location = new Point();
            ContentAlignment alignment = ContentAlignment.MiddleCenter;
            // Any other type keeps MiddleCenter, and so does a subclass of ewbutton, ewradiobutton
            // or ewcheckbox.
            if (_oControl.GetType() == typeof(ewbutton))
            {
                alignment = ((ewbutton)_oControl).ImageAlign;
            }
            if (_oControl.GetType() == typeof(ewradiobutton))
            {
                alignment = ((ewradiobutton)_oControl).ImageAlign;
            }
            if (_oControl.GetType() == typeof(ewcheckbox))
            {
                alignment = ((ewcheckbox)_oControl).ImageAlign;
            }
            // Edge-aligned axes sit 5 pixels in, and centred axes split the free space. For
            // example, with a width of 100 and an image width of 40, TopCenter gives X = 30 and
            // TopRight gives X = 55.
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    location.X = 5;
                    location.Y = 5;
                    break;
                case ContentAlignment.TopCenter:
                    // Converting to float before dividing keeps half pixels: 101 - 40 gives 30.5,
                    // not 30.
                    location.X = Convert.ToSingle(_oControl.Width - _oControl.Image.Width) / 2;
                    location.Y = 5;
                    break;
                case ContentAlignment.TopRight:
                    location.X = _oControl.Width - _oControl.Image.Width - 5;
                    location.Y = 5;
                    break;
                case ContentAlignment.MiddleLeft:
                    location.X = 5;
                    location.Y = Convert.ToSingle(_oControl.Height - _oControl.Image.Height) / 2;
                    break;
                case ContentAlignment.MiddleCenter:
                    location.X = Convert.ToSingle(_oControl.Width - _oControl.Image.Width) / 2;
                    location.Y = Convert.ToSingle(_oControl.Height - _oControl.Image.Height) / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    location.X = _oControl.Width - _oControl.Image.Width - 5;
                    location.Y = Convert.ToSingle(_oControl.Height - _oControl.Image.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                    location.X = 5;
                    location.Y = _oControl.Height - _oControl.Image.Height - 5;
                    break;
                case ContentAlignment.BottomCenter:
                    location.X = Convert.ToSingle(_oControl.Width - _oControl.Image.Width) / 2;
                    location.Y = _oControl.Height - _oControl.Image.Height - 5;
                    break;
                // This branch also catches any value other than the eight listed cases.
                default: //BottomRight
                    location.X = _oControl.Width - _oControl.Image.Width - 5;
                    location.Y = _oControl.Height - _oControl.Image.Height - 5;
                    break;
            }
            if (_oControl.Enabled)
            {
                if (_oControl.ImageList == null)
                {
                    // A copy is made so MakeTransparent does not change the control's own Image,
                    // and the using block disposes the copy.
                    using (Bitmap oImagenTransparente = new Bitmap(_oControl.Image))
                    {
                        oImagenTransparente.MakeTransparent(_eColorTransparenteImagen);
                        g.DrawImage(oImagenTransparente, location.X, location.Y);
                    }
                }
                else
                {
                    // This sets the transparent colour on the ImageList itself, so the change
                    // stays on the list. The entry drawn is the one at ImageIndex, but its
                    // position still comes from the size of _oControl.Image.
                    _oControl.ImageList.TransparentColor = _eColorTransparenteImagen;
                    _oControl.ImageList.Draw(g, Point.Round(location), _oControl.ImageIndex);
                }
            }
            else
            {
                // The disabled path ignores the ImageList and the transparent colour. It truncates
                // a fractional location with an int cast, while the ImageList path rounds it.
                ControlPaint.DrawImageDisabled(g, this._oControl.Image, (int)location.X, (int)location.Y, _oControl.BackColor);
            }
        }
    }
}
