// Written from its callers (AdminCloudServices, EmpresaPaginaServiciosCloudGeneral): a label that
// shows its text on a background with rounded corners, as a status badge.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CallaBex.S50.TalteTix.Visual
{
    public class RoundedLabel : Label
    {
        /// <summary>
        /// Radius of the corners, in pixels; 0 draws a plain rectangle.
        /// </summary>
        public int BorderRadius { get; set; } = 8;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The parent's colour shows outside the corners.
            using (SolidBrush loFondo = new SolidBrush(Parent?.BackColor ?? SystemColors.Control))
            {
                e.Graphics.FillRectangle(loFondo, ClientRectangle);
            }

            Rectangle loRect = new Rectangle(0, 0, Width - 1, Height - 1);
            int lnDiametro = System.Math.Min(BorderRadius * 2, System.Math.Min(loRect.Width, loRect.Height));
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush loBrush = new SolidBrush(BackColor))
            {
                if (lnDiametro <= 0)
                {
                    e.Graphics.FillRectangle(loBrush, loRect);
                    return;
                }
                using (GraphicsPath loPath = new GraphicsPath())
                {
                    loPath.AddArc(loRect.X, loRect.Y, lnDiametro, lnDiametro, 180, 90);
                    loPath.AddArc(loRect.Right - lnDiametro, loRect.Y, lnDiametro, lnDiametro, 270, 90);
                    loPath.AddArc(loRect.Right - lnDiametro, loRect.Bottom - lnDiametro, lnDiametro, lnDiametro, 0, 90);
                    loPath.AddArc(loRect.X, loRect.Bottom - lnDiametro, lnDiametro, lnDiametro, 90, 90);
                    loPath.CloseFigure();
                    e.Graphics.FillPath(loBrush, loPath);
                }
            }
        }
    }
}
