/*
 * Draws a control's text inside a rectangle inset 4 pixels from each edge. The brush colour
 * depends on whether the control is enabled. The '&' hotkey marker is shown or hidden according to
 * the keyboard-cues flag. Alignment is read from TextAlign when the control is exactly one of
 * three types, and otherwise defaults to middle-left. The method reads the control and the colour
 * fields of the class.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.objetos
{
    public partial class StylePropertiesGridCombo : IStyleProperties
    {
        /// <summary>
        /// Paints on the given Graphics using the control's own Font and Text.
        /// </summary>
        public void DrawText(Graphics g)
        {
                SolidBrush BrushColorFuente = new SolidBrush(_ColorFuente);

                // A disabled control swaps the normal brush for one in the disabled colour.
                if (this._oControl.Enabled == false)
                {
                    BrushColorFuente = new SolidBrush(_ColorFuenteDisabled);
                }
                // The rectangle keeps 4 pixels of margin on every side. For example, a 100x30
                // control gets a rectangle at (4,4) sized 92x22.
                RectangleF textRect = new RectangleF(4, 4, _oControl.Width - 8, _oControl.Height - 8);
                // LineLimit draws only whole lines, so a last line that would be clipped by the
                // rectangle is not drawn.
                StringFormat textFormat = new StringFormat(StringFormatFlags.LineLimit);

                // Show underlines the character after '&', while Hide removes the '&' without
                // underlining anything.
                if (_bShowKeyboardCues)
                {
                    textFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                }
                else
                {
                    textFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
                }
                // Determine the alignment of the text string
                ContentAlignment oAlignment = ContentAlignment.MiddleLeft;
                // GetType() is compared for exact equality, so subclasses of these types keep the
                // MiddleLeft default.
                if (this._oControl.GetType() == typeof(ewbutton))
                {
                    oAlignment = ((ewbutton)this._oControl).TextAlign;
                }

                if (this._oControl.GetType() == typeof(ewradiobutton))
                {
                    oAlignment = ((ewradiobutton)this._oControl).TextAlign;
                }

                if (this._oControl.GetType() == typeof(ewcheckbox))
                {
                    oAlignment = ((ewcheckbox)this._oControl).TextAlign;
                }

                // The vertical part of ContentAlignment goes to LineAlignment and the horizontal
                // part goes to Alignment, where Near means top or left and Far means bottom or
                // right.
                switch (oAlignment)
                {
                    case ContentAlignment.TopLeft:
                        textFormat.Alignment = StringAlignment.Near;
                        textFormat.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopCenter:
                        textFormat.Alignment = StringAlignment.Center;
                        textFormat.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.TopRight:
                        textFormat.Alignment = StringAlignment.Far;
                        textFormat.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.MiddleLeft:
                        textFormat.Alignment = StringAlignment.Near;
                        textFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleCenter:
                        textFormat.Alignment = StringAlignment.Center;
                        textFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.MiddleRight:
                        textFormat.Alignment = StringAlignment.Far;
                        textFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.BottomLeft:
                        textFormat.Alignment = StringAlignment.Near;
                        textFormat.LineAlignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.BottomCenter:
                        textFormat.Alignment = StringAlignment.Center;
                        textFormat.LineAlignment = StringAlignment.Far;
                        break;
                    // BottomRight is the one named value not listed above, so it lands here as
                    // Far/Far.
                    default:
                        textFormat.Alignment = StringAlignment.Far;
                        textFormat.LineAlignment = StringAlignment.Far;
                        break;
                }

                // Draw the text
                g.DrawString(_oControl.Text, _oControl.Font, BrushColorFuente, textRect, textFormat);
        }
    }
}
