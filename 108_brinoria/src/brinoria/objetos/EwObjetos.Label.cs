/*
 * Draws a label's text rotated by _Angle, 180 degrees by default, with a vertical string format
 * instead of the normal Label painting. When _ShowComplete is on, the text is drawn only if the
 * control is tall enough for "Panel - " plus the text, measured with the control's font. Changing
 * either property invalidates the control so the new setting shows on the next paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.objetos
{
    /// <summary>
    /// Amplia el control ewLabel, solo disponible para uso vertical.
    /// </summary>
    [Serializable]
    [ToolboxBitmap(typeof(System.Windows.Forms.Label))]
    public class ewVerticalLabel : System.Windows.Forms.Label
    {
        /// <summary>
        /// When true, the text is hidden unless it fits the control's height, as checked by
        /// _IsComplete.
        /// </summary>
        private bool _bShowComplete;
        public bool _ShowComplete
        {
            get { return _bShowComplete; }
            set
            {
                _bShowComplete = value;
                Invalidate();
            }
        }
        private float _nAngle = 180;
        public float _Angle
        {
            get { return _nAngle; }
            set
            {
                _nAngle = value;
                Invalidate();
            }
        }

        public ewVerticalLabel()
        {

        }

        /// <summary>
        /// The prefix "Panel - " is measured along with the text. The result must be more than 10
        /// px shorter than Height: a measured width of 90 needs Height above 100. Graphics.FromHwnd
        /// needs the window handle, which reading Handle creates if it does not exist yet.
        /// </summary>
        private bool _IsComplete()
        {
            if (_bShowComplete && !string.IsNullOrEmpty(Text))
            {
                SizeF oTextSize;
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    oTextSize = g.MeasureString("Panel - " + Text, Font);
                }
                return Height > oTextSize.Width + 10;
            }
            // With _ShowComplete off or no text there is nothing to check, so painting goes ahead.
            return true;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so the normal horizontal text never appears alongside
            // the rotated one.
            if (!string.IsNullOrEmpty(Text) && _IsComplete())
            {
                Graphics g = e.Graphics;
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.Trimming = StringTrimming.None;
                stringFormat.FormatFlags = StringFormatFlags.DirectionVertical;

                Brush brush = new SolidBrush(ForeColor);

                System.Drawing.Drawing2D.Matrix old = g.Transform;
                // RotateTransform and TranslateTransform prepend by default, so a point (x, y)
                // ends at (W - x, H - y) for 180 degrees; (0, 0) maps to (W, H) and the client
                // rectangle lands back on itself, flipped.
                g.RotateTransform(_Angle);
                g.TranslateTransform((-ClientRectangle.Width), (-ClientRectangle.Height));
                g.DrawString(Text, Font, brush, (RectangleF)ClientRectangle, stringFormat);

                //Continue painting with the original transform. 
                g.Transform = old;
            }
        }
    }
}
