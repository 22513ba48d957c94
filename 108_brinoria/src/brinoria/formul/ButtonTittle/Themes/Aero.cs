// Written from its callers (ThemeFactory): the title bar of Vista and Windows 7 with desktop
// composition, drawn by the window manager behind the buttons.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.ButtonTittle.Themes
{
    internal class Aero : ThemeBase
    {
        public Aero(Form form)
            : base(form)
        {
        }

        public override Color BackColor
        {
            get { return Color.Transparent; }
        }

        public override Point ButtonOffset
        {
            get { return new Point(0, 1); }
        }

        public override Size FrameBorder
        {
            get
            {
                if (frameBorder == Size.Empty)
                {
                    frameBorder = new Size(base.FrameBorder.Width + SystemInformation.BorderSize.Width, base.FrameBorder.Height);
                }

                return frameBorder;
            }
        }

        public override Size SystemButtonSize
        {
            get
            {
                if (systemButtonSize == Size.Empty)
                {
                    // The composed caption buttons are a little narrower than the system reports.
                    var p = base.SystemButtonSize;
                    p.Width -= 2; p.Height -= 2;
                    systemButtonSize = p;
                }

                return systemButtonSize;
            }
        }
    }
}
