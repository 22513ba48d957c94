/*
 * Extends Styled with an ActiveBorder background instead of a transparent one and a frame two
 * pixels wider, keeping Styled's button sizing.
 */
using System.Windows.Forms;
using System.Drawing;

namespace brinoria.formul.ButtonTittle.Themes
{
    /// <summary>
    /// Provides a skinned form with a resizeable borderstyle.
    /// Colours need to be specified for all elements for this to be an effective theme,
    /// as by default it uses the colours that Windows uses by default
    /// </summary>
    internal class XPStyle : Styled
    {
        public XPStyle(Form form)
			: base(form)
        {
        }

        public override Color BackColor
        {
            get
            {
                // The known color is looked up once and kept in the inherited field.
                if (backColor == Color.Empty)
                {
                    backColor = Color.FromKnownColor(KnownColor.ActiveBorder);
                }

                return backColor;
            }
        }

        public override Size FrameBorder
        {
            get
            {
                if (frameBorder == Size.Empty)
                {
                    // The first base read fills frameBorder with Styled's value and the second
                    // returns it; e.g. a Styled 5 by 5 border becomes 7 by 5.
                    frameBorder = new Size(base.FrameBorder.Width + 2, base.FrameBorder.Height);
                }

                return frameBorder;
            }
        }
    }
}
