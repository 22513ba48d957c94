/*
 * Presupuesto variant of `btConvertirPlantillaVenta`; all behaviour comes from the base class.
 */
using brinoria.interficies;
using brinoria.objetos;

using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    public class btConvertPlantillaPresup : btConvertirPlantillaVenta
    {

        public btConvertPlantillaPresup()
        {
        }
    }
}
