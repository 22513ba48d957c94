/*
 * Picks one theme for a form by checking, in order, the OS version, desktop composition and visual
 * styles. The first matching branch wins, so the order of the checks decides which theme is used.
 */
using System.Windows.Forms;
using brinoria.formul.ButtonTittle.Utils;

namespace brinoria.formul.ButtonTittle.Themes
{
    /// <summary>
    /// Returns a theme object based on the current user set theme
    /// </summary>
    internal class ThemeFactory
    {
        private readonly Form form;

        public ThemeFactory(Form form)
        {
            this.form = form;
        }

        public ITheme GetTheme()
        {
            // Window 10?
            if(brinoria.formul.ButtonTittle.Utils.Win32.osversion.Major == 10)
            {
                // Aero (new version)
                return new Aero10(this.form);
            }
            // Window 8 or better?
            else if (brinoria.formul.ButtonTittle.Utils.Win32.osversion.Major > 6  ||
                    (brinoria.formul.ButtonTittle.Utils.Win32.osversion.Major == 6 && brinoria.formul.ButtonTittle.Utils.Win32.osversion.Minor > 1))
            {
                // Aero (new version)
                return new Aero8(this.form);
            }
            // Aero?
            else if (brinoria.formul.ButtonTittle.Utils.Win32.DwmIsCompositionEnabled)
            {
                // Aero
                return new Aero(this.form);
            }
            // Styled?
            else if (Application.RenderWithVisualStyles && brinoria.formul.ButtonTittle.Utils.Win32.version > 6)
            {
                return new Styled(this.form);
            }
            // XPStyled?
            else if (Application.RenderWithVisualStyles)
            {
                return new XPStyle(this.form);
            }
            // Standard?
            else
            {
                return new Standard(this.form);
            }
            
        }
    }
}
