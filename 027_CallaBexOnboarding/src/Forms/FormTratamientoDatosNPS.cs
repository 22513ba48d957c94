using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Onboarding.Forms
{
    /// <summary>
    /// Shows the data-processing (usage policy) text of the satisfaction survey beside the
    /// survey window.
    /// </summary>
    public class FormTratamientoDatosNPS : Form
    {
        private Rectangle _oRectangleFormNPS;
        private TextBox textBoxPoliticaUso;

        public FormTratamientoDatosNPS(string tcPoliticaUso, Rectangle toRectangleFormNPS)
        {
            _oRectangleFormNPS = toRectangleFormNPS;

            textBoxPoliticaUso = new TextBox();
            textBoxPoliticaUso.Multiline = true;
            textBoxPoliticaUso.ReadOnly = true;
            textBoxPoliticaUso.ScrollBars = ScrollBars.Vertical;
            textBoxPoliticaUso.Dock = DockStyle.Fill;
            textBoxPoliticaUso.Text = tcPoliticaUso;

            this.Text = "Tratamiento de datos";
            this.ClientSize = new Size(400, 300);
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.Controls.Add(textBoxPoliticaUso);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!this.DesignMode)
                this.CalculateLocation();
        }

        private void CalculateLocation()
        {
            Point lo_Point = new Point(0, 0);
            Rectangle loDesktopBounds = Screen.PrimaryScreen.WorkingArea;
            int li_LongInOut = 10;

            lo_Point.X = _oRectangleFormNPS.X + _oRectangleFormNPS.Width + li_LongInOut;
            lo_Point.Y = _oRectangleFormNPS.Y + (_oRectangleFormNPS.Height / 2) - (this.Size.Height / 2);

            if (lo_Point.X + this.Size.Width > loDesktopBounds.Width)
                lo_Point.X = loDesktopBounds.Width - li_LongInOut - this.Size.Width;

            Location = lo_Point;
        }
    }
}
