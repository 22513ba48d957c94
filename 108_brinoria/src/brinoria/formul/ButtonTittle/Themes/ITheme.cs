/*
 * Internal theme values: whether it is displayed, a background color, and sizes and offsets for
 * frame and buttons.
 */
using System.Drawing;

namespace brinoria.formul.ButtonTittle.Themes
{
    interface ITheme
    {
        bool IsDisplayed { get; }
        Color BackColor { get; }
        Size ControlBoxSize { get; }
        Point ButtonOffset { get; }
        Size FrameBorder { get; }
        Size SystemButtonSize { get; }
    }
}
