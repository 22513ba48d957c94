/*
 * Subclass of btMante that only sets _NombreManteNet to "gruptipgas"; everything else comes from
 * the base class.
 */
using System.Windows.Forms;

using brinoria.objetos;

namespace gardenix.services.Visual.UserControls
{
    public class manteGrupTipGas : brinoria.botones.btMante
    {


        public manteGrupTipGas()
        {
            _NombreManteNet = "gruptipgas";
        }

    }
}
