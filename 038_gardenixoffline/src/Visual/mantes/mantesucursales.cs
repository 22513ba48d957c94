/*
 * Subclass of btMante whose only change is setting _NombreManteNet to "sucursales".
 */
using brinoria.botones;
using brinoria.ewbase;
using System.Windows.Forms;

namespace gardenix.offline.Visual.mantes
{
    public class mantesucursales : btMante
    {
        public mantesucursales()
            : base()
        {
            _NombreManteNet = "sucursales";
        }

    }
}
