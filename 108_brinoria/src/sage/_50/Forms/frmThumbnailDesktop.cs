// Written from its callers (SelectorDesktop and its desktop items): the small window that shows
// a desktop's picture and name while the mouse is over its item in the desktop selector. It opens
// beside the cursor without taking the focus and closes when the mouse leaves the item.
using System.Drawing;
using System.Windows.Forms;

namespace sage._50.Forms
{
    public class frmThumbnailDesktop : brinoria.formul.FormBase
    {
        private readonly PictureBox _oPicture = new PictureBox();
        private readonly Label _oLabel = new Label();

        public frmThumbnailDesktop()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            Text = "";
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(240, 170);

            _oLabel.Dock = DockStyle.Bottom;
            _oLabel.Height = 20;
            _oLabel.TextAlign = ContentAlignment.MiddleCenter;
            _oPicture.Dock = DockStyle.Fill;
            _oPicture.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(_oPicture);
            Controls.Add(_oLabel);
        }

        public Image _Image
        {
            get { return _oPicture.Image; }
            set { _oPicture.Image = value; }
        }

        public string _NombreDesktop
        {
            get { return _oLabel.Text; }
            set { _oLabel.Text = value; }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void _ShowThumbnail()
        {
            Point loPos = Cursor.Position;
            Location = new Point(loPos.X + 16, loPos.Y + 16);
            Show();
        }

        public void _HideThumbnail()
        {
            Hide();
        }
    }
}
