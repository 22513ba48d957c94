/*
 * An internal item contract with a settable ITheme and a settable top-left position.
 */
using brinoria.formul.ButtonTittle.Themes;

namespace brinoria.formul.ButtonTittle
{
    interface ThemedItem
    {
        ITheme Theme { get; set; }
        int Top { get; set; }
        int Left { get; set; }
    }
}
