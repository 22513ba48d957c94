using System.Windows.Forms;

namespace CallaBex.Verifactu.Tools
{
    /// <summary>
    /// A small window that tells which step Process is on.
    /// </summary>
    internal class ProgressBarStatus
    {
        private Form _form;
        private Label _label;

        public void Show(string caption, string description, string description1, string literal)
        {
            if (_form == null || _form.IsDisposed)
            {
                _form = new Form { Width = 360, Height = 110, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, ControlBox = false };
                _label = new Label { Dock = DockStyle.Top, Height = 40 };
                _form.Controls.Add(new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee });
                _form.Controls.Add(_label);
            }
            _form.Text = caption;
            _label.Text = description + " " + description1 + " " + literal;
            _form.Show();
            Application.DoEvents();
        }

        public void Close()
        {
            if (_form != null)
                _form.Hide();
        }
    }
}
