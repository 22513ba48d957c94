// Written from its callers (frmActuaAsistente's welcome page, "pgWelcome"): the update's welcome
// text (Resources.BienvenidaActua), the licence contract and the box that accepts it.
namespace Instalador.UserControls
{
    public class ActuaWelcome : InstaladorWelcome
    {
        public ActuaWelcome() : base(Properties.Resources.BienvenidaActua)
        {
        }
    }
}
