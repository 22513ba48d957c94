/*
 * Theme for visual-style forms drawn with a classic border: a transparent background, and system
 * button size and frame border that are computed once from SystemInformation and cached in
 * inherited fields. Size.Empty in those fields means not yet computed, so a zero result would be
 * recomputed on every read.
 */
using System.Windows.Forms;
using System.Drawing;
namespace brinoria.formul.ButtonTittle.Themes
{
    /// <summary>
    /// Provides a skinned form but with a classic border
    /// </summary>
    internal class Styled : ThemeBase
    {
        public Styled(Form form)
            : base(form)
        {
        }

        public override Color BackColor
        {
            get { return Color.Transparent; }
        }

        public override Size SystemButtonSize
        {
            get
            {
                // Cached after the first read; toolbar forms start from the ThemeBase size, all
                // others from the system caption button size.
                if (systemButtonSize == Size.Empty)
                {
                    if (IsToolbar)
                    {
                        var p = base.SystemButtonSize;
                        p.Height += 2; p.Width -= 1;
                        systemButtonSize = p;
                    }
                    else
                    {
                        var p = SystemInformation.CaptionButtonSize;
                        // For example, a 36 by 22 caption button gives 34 by 18.
                        p.Height -= 4; p.Width -= 2;
                        systemButtonSize = p;
                    }
                }

                return systemButtonSize;
            }
        }

        public override Size FrameBorder
        {
            get
            {
                if (frameBorder == Size.Empty)
                {
                    // Sizable borders add one pixel to the system frame size; every other border
                    // style adds two to the 3D border size.
                    switch (form.FormBorderStyle)
                    {
                        case FormBorderStyle.Sizable:
                        case FormBorderStyle.SizableToolWindow:
                            frameBorder = new Size(SystemInformation.FrameBorderSize.Width + 1, SystemInformation.FrameBorderSize.Height + 1);
                            break;
                        default:
                            frameBorder = new Size(SystemInformation.Border3DSize.Width + 2, SystemInformation.Border3DSize.Height + 2);
                            break;
                    }
                }

                return frameBorder;
            }
        }
    }
}
