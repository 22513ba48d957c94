/*
 * Supplies the theme for forms without visual styles, taking every value unchanged from ThemeBase.
 */
using System.Windows.Forms;

namespace brinoria.formul.ButtonTittle.Themes
{
    /// <summary>
    /// Provides a system styled form border
    /// </summary>
    internal class Standard : ThemeBase
    {
        public Standard(Form form)
            : base(form)
        {
        }
    }
}
