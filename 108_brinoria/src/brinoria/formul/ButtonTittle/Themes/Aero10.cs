// Written from its callers (ThemeFactory): the title bar of Windows 10, white and with wider
// caption buttons than the system reports.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.ButtonTittle.Themes
{
    internal class Aero10 : Aero8
    {
        public Aero10(Form form)
            : base(form)
        {
        }

        public override Color BackColor
        {
            get { return Color.White; }
        }

        public override Size SystemButtonSize
        {
            get
            {
                if (systemButtonSize == Size.Empty)
                {
                    var p = SystemInformation.CaptionButtonSize;
                    systemButtonSize = IsToolbar ? SystemInformation.ToolWindowCaptionButtonSize : new Size(p.Width * 46 / 36, p.Height);
                }

                return systemButtonSize;
            }
        }
    }
}
