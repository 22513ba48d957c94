/*
 * Opens the configurable report execution form, modeless through _Show or modal through
 * _ShowDialog, and both methods always return true.
 */
using gardenix.infconfig.Visual.Forms;
using brinoria.interficies;

namespace gardenix.infconfig.Negocio
{
    public class Menu50EjecucionInformesConfigurables : IDualShowMode
    {
        public bool _Show()
        {
            new frmEjecucionInformesConfigurables()._Show();
            return (true);
        }

        public bool _ShowDialog()
        {
            new frmEjecucionInformesConfigurables()._ShowDialog();
            return (true);
        }
    }
}
