// Written from its caller (ewStripsBase, which builds the menu and toolbar renderer from its own
// colour properties through ICustomProfessionalColors): no file held it.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Tabla de colores del renderer profesional de menús y barras, leída del estilo: cada color se
    /// lee al pintar, así que los cambios del estilo llegan sin crear otro renderer.
    /// </summary>
    internal class CustomProfessionalColors : ProfessionalColorTable
    {
        private readonly ICustomProfessionalColors _oColores;

        public CustomProfessionalColors(ICustomProfessionalColors toColores)
        {
            _oColores = toColores;
        }

        public override Color MenuItemSelected => _oColores._ColorMenuItemSelected;
        public override Color MenuItemPressedGradientBegin => _oColores._ColorMenuItemPressedGradientBegin;
        public override Color MenuItemPressedGradientEnd => _oColores._ColorMenuItemPressedGradientEnd;
        public override Color MenuItemBorder => _oColores._ColorMenuItemBorder;
        public override Color MenuItemSelectedGradientBegin => _oColores._ColorMenuItemSelectedGradientBegin;
        public override Color MenuItemSelectedGradientEnd => _oColores._ColorMenuItemSelectedGradientEnd;
        public override Color MenuBorder => _oColores._ColorMenuBorder;
        public override Color ToolStripDropDownBackground => _oColores._ColorToolStripDropDownBackground;
        public override Color ImageMarginGradientBegin => _oColores._ColorImageMarginGradientBegin;
        public override Color ImageMarginGradientEnd => _oColores._ColorImageMarginGradientEnd;
        public override Color ImageMarginGradientMiddle => _oColores._ColorImageMarginGradientMiddle;
        public override Color ButtonSelectedBorder => _oColores._ColorButtonSelectedBorder;
        public override Color ButtonSelectedGradientBegin => _oColores._ColorButtonSelectedGradientBegin;
        public override Color ButtonSelectedGradientEnd => _oColores._ColorButtonSelectedGradientEnd;
        public override Color ButtonPressedGradientBegin => _oColores._ColorButtonPressedGradientBegin;
        public override Color ButtonPressedGradientEnd => _oColores._ColorButtonPressedGradientEnd;
        public override Color SeparatorDark => _oColores._ColorSeparatorDark;
        public override Color SeparatorLight => _oColores._ColorSeparatorLight;
    }
}
