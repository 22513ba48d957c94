// Written from its callers (Standard, Styled, XPStyle and ThemeFactory): the sizes of a form's
// title bar that the buttons are placed by, read from the system and kept once read.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.ButtonTittle.Themes
{
    internal abstract class ThemeBase : ITheme
    {
        protected readonly Form form;
        protected Size systemButtonSize = Size.Empty;
        protected Size frameBorder = Size.Empty;
        protected Size controlBoxSize = Size.Empty;
        protected Color backColor = Color.Empty;

        protected ThemeBase(Form form)
        {
            this.form = form;
        }

        /// <summary>
        /// A tool window has the small caption and only the close button.
        /// </summary>
        protected bool IsToolbar
        {
            get
            {
                return form.FormBorderStyle == FormBorderStyle.FixedToolWindow || form.FormBorderStyle == FormBorderStyle.SizableToolWindow;
            }
        }

        public virtual bool IsDisplayed
        {
            get { return form.FormBorderStyle != FormBorderStyle.None && form.WindowState != FormWindowState.Minimized; }
        }

        public virtual Color BackColor
        {
            get
            {
                if (backColor == Color.Empty)
                {
                    backColor = SystemColors.ActiveCaption;
                }

                return backColor;
            }
        }

        /// <summary>
        /// Room taken by the minimize, maximize, help and close buttons at the right of the caption.
        /// </summary>
        public virtual Size ControlBoxSize
        {
            get
            {
                if (controlBoxSize == Size.Empty)
                {
                    int buttons = 0;
                    if (form.ControlBox)
                    {
                        buttons = 1;
                        if (!IsToolbar)
                        {
                            if (form.MaximizeBox || form.MinimizeBox)
                                buttons += 2;
                            else if (form.HelpButton)
                                buttons += 1;
                        }
                    }
                    controlBoxSize = new Size(buttons * SystemButtonSize.Width, SystemButtonSize.Height);
                }

                return controlBoxSize;
            }
        }

        public virtual Point ButtonOffset
        {
            get { return new Point(0, 2); }
        }

        public virtual Size FrameBorder
        {
            get
            {
                if (frameBorder == Size.Empty)
                {
                    switch (form.FormBorderStyle)
                    {
                        case FormBorderStyle.Sizable:
                        case FormBorderStyle.SizableToolWindow:
                            frameBorder = SystemInformation.FrameBorderSize;
                            break;
                        default:
                            frameBorder = SystemInformation.FixedFrameBorderSize;
                            break;
                    }
                }

                return frameBorder;
            }
        }

        public virtual Size SystemButtonSize
        {
            get
            {
                if (systemButtonSize == Size.Empty)
                {
                    systemButtonSize = IsToolbar ? SystemInformation.ToolWindowCaptionButtonSize : SystemInformation.CaptionButtonSize;
                }

                return systemButtonSize;
            }
        }
    }
}
