/*
 * Switches the desktop controller stored in the global variable "wo_ControladorDesktop" to desktop
 * 3. _Show and _ShowDialog both do this and always return true, even when no controller exists.
 */
using brinoria.objetos;
using brinoria.@global;
using brinoria.interficies;
using brinoria.db;
using brinoria.formul;
using brinoria.usuario;

namespace gardenix.portalcli.Negocio
{
    // Finalidad de la clase: Abrir el DesktopPortal
    public class DesktopPortal
    {
        public DesktopPortal() { }

        public bool _Show()
        {
            LoadDesktopPortal();
            return true;
        }

        public bool _ShowDialog()
        {
            LoadDesktopPortal();
            return true;
        }

        private void LoadDesktopPortal()
        {
            ControladorDesktop controlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            if (controlador != null)
            {
                // Desktop 3 is loaded only when it is not already the current one, so a repeated
                // call does not reload it.
                if (controlador._GetIdDesktop() != 3)
                {
                    controlador._LoadDesktop(3);
                }
            }
        }
    }
}
