// Written from its callers: no file of the first commit held this control.
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Currency code box on GESTION.MONEDA, with the settings of <see cref="txtDivisaBase"/> and
    /// its standard look (no combo, no company currency preselected).
    /// </summary>
    public class txtMoneda : txtDivisaBase
    {
        public txtMoneda() : base()
        {
        }
    }
}
