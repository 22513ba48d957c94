/*
 * Draws the text of the control held in _Control, with the font, colour and alignment taken from
 * that control and the styling fields. DrawText builds a text rectangle from the control's size
 * and padding plus a fixed 4-pixel margin. When the control shows an image, it uses pt as the
 * image's top-left corner and shrinks or shifts the rectangle so the text sits beside, above or
 * below the image. It then maps the control's TextAlign onto a StringFormat, switches to vertical
 * text for buttons that ask for it, and paints the string onto the given Graphics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;
using System.Drawing.Text;

namespace brinoria.objetos
{
    #region ewbuttonEstilosBase
    public partial class ewbuttonEstilosBase: EstilosBase
    {
        public void DrawText(Graphics g, PointF pt)
        {
            // LineLimit keeps lines that would only partly fit in the rectangle from being drawn.
            StringFormat sf = new StringFormat(StringFormatFlags.LineLimit);
            // Whether the ampersand mnemonic is drawn underlined or hidden depends only on
            // _bShowKeyboardCues.
            if (_bShowKeyboardCues)
            {
                sf.HotkeyPrefix = HotkeyPrefix.Show;
            }
            else
            {
                sf.HotkeyPrefix = HotkeyPrefix.Hide;
            }

            int padmargin = 4;
            Padding padding;
            // Tab controls take their padding from a newly created ewbutton rather than from
            // themselves. Every later use of Image also excludes them.
            if (_Control is ewtabcontrol)
            {
                ewbutton ctb = new ewbutton();
                padding = ctb.Padding;
            }
            else
            {
                padding = _Control.Padding;
            }
            // Padding.All is -1 when the sides differ, so this branch runs only for uniform
            // padding. For example, All = 3 gives 7 on every side, while sides of 2, 0, 5, 1
            // become 6, 4, 9, 5.
            if (padding.All > 0)
            {
                padding.Left = padding.All + padmargin;
                padding.Top = padding.All + padmargin;
                padding.Right = padding.All + padmargin;
                padding.Bottom = padding.All + padmargin;
            }
            else
            {
                padding.Left = padding.Left + padmargin;
                padding.Top = padding.Top + padmargin;
                padding.Right = padding.Right + padmargin;
                padding.Bottom = padding.Bottom + padmargin;
            }

            SolidBrush br = new SolidBrush(_ColorFuente);

            // A disabled control replaces the normal brush with one in the disabled font colour.
            if (_Control.Enabled == false)
            {
                br = new SolidBrush(_ColorFuenteDisabled);
            }

            float x = padding.Left;
            float y = padding.Top;
            // With no image, the rectangle is the control's bounds minus the padded margins. A 100
            // by 30 control with 7 on each side gets an 86 by 16 area at (7, 7).
            float w = (_Control.Width  - padding.Left - padding.Right);
            float h = (_Control.Height - padding.Top  - padding.Bottom);

            RectangleF r = new RectangleF(x, y, w, h);
            PropertyInfo pImageAlign = _Control.GetType().GetProperty("ImageAlign");
            if (pImageAlign != null)
            {
                pImageAlign.GetValue(_Control, null);
            }

            // MiddleRight is used only when the control has no TextAlign property.
            ContentAlignment ca = ContentAlignment.MiddleRight;
            PropertyInfo pTextAlign = _Control.GetType().GetProperty("TextAlign");
            if (pTextAlign != null)
            {
                ca = (ContentAlignment)pTextAlign.GetValue(_Control, null);
            }

            // si hay imagen en el control, corregimos las coordenadas para dibujar el texto
            if (!(_Control is ewtabcontrol) && _Control.Image != null)
            {
                // Overlay is the fallback for controls other than the three known types. Overlay,
                // like any relation not tested below, leaves the rectangle unchanged.
                TextImageRelation imgR = TextImageRelation.Overlay;
                if (_Control is ewbutton)
                {
                    imgR = ((ewbutton)_Control).TextImageRelation;
                }
                if (_Control is ewcheckbox)
                {
                    imgR = ((ewcheckbox)_Control).TextImageRelation;
                }
                if (_Control is ewradiobutton)
                {
                    imgR = ((ewradiobutton)_Control).TextImageRelation;
                }

                // imagen a la izq desplaza el texto hacia la derecha
                if (imgR == TextImageRelation.ImageBeforeText)
                {
                    // The text starts right after the image, without adding the left padding. For
                    // example, pt.X = 10 and a 16-pixel image give x = 26. On a 100-wide control
                    // with 4 padding per side, w = 100 - 10 - 16 - 4 - 4 = 66.
                    x = (float)(pt.X + _Control.Image.Width);
                    y = padding.Top;
                    w = (float)(_Control.Width - pt.X - _Control.Image.Width - padding.Left - padding.Right);
                    h = (_Control.Height - padding.Top - padding.Bottom);
                    r = new RectangleF(x, y, w, h);
                }

                // texto a la izq desplaza la img hacia la derecha
                if (imgR == TextImageRelation.TextBeforeImage)
                {
                    x = padding.Left;
                    y = padding.Top;
                    // The text area ends where the image begins, less the right padding.
                    w = (float)(pt.X - padding.Right);
                    h = (_Control.Height - padding.Top - padding.Bottom);
                    r = new RectangleF(x, y, w, h);
                }

                // imagen arriba desplaza el texto hacia abajo
                if (imgR == TextImageRelation.ImageAboveText)
                {
                    x = padding.Left;
                    // The text starts below the image, plus the top padding. Its height is what
                    // remains of the control below that point.
                    y = (float)(pt.Y + _Control.Image.Height + padding.Top);
                    w = _Control.Width - padding.Left - padding.Right;
                    h = (float)(_Control.Height - pt.Y - _Control.Image.Height - padding.Top - padding.Bottom);
                    r = new RectangleF(x, y, w, h);
                }

                // texto arriba desplaza la imagen hacia abajo
                if (imgR == TextImageRelation.TextAboveImage)
                {
                    x = padding.Left;
                    y = padding.Top;
                    w = _Control.Width - padding.Left - padding.Right;
                    // The text height stops at the image's top edge, less the bottom padding.
                    h = (float)(pt.Y - padding.Bottom);
                    r = new RectangleF(x, y, w, h);
                }
            }

            // Each ContentAlignment value maps to a horizontal Alignment and a vertical
            // LineAlignment, with Near meaning left or top and Far meaning right or bottom.
            switch (ca)
            {
                case ContentAlignment.TopLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                // BottomRight and any value not listed above both end up aligned to the far
                // corner.
                default:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
            }

            // si es un botón puede estar en vertical
            if (_Control is ewbutton)
            {
                // The DirectionVertical value is read through a helper, with false passed in, and
                // converted to a boolean.
                if (Convert.ToBoolean(brinoria.functions.ExtensionesFUNCTIONS.__GetValue(((ewbutton)_Control), "DirectionVertical", false)))
                {
                    // Assigning FormatFlags replaces the LineLimit flag set when the format was
                    // created.
                    sf.FormatFlags = StringFormatFlags.DirectionVertical;
                }
            }

            // The hint is set on the shared Graphics object, so it stays in effect for anything
            // drawn afterwards with it.
            g.TextRenderingHint = TextRenderingHint.SystemDefault;
            g.DrawString(_Control.Text, _Control.Font, br, r, sf);

        }

    }
    #endregion

}
