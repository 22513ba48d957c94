using System.Windows.Forms;
using brinoria.ewbase;

namespace brinoria.docsven
{
    /// <summary>
    /// Summary description for oDocVentaPie.
    /// </summary>
    public class obveVanPieDEPOSITO : Docsven.obveVanPie
    {

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public obveVanPieDEPOSITO()
        {
        }

        /// <summary>
        /// Constructor con argumentos para asignar la referencia del documento de venta
        /// </summary>
        /// <param name="toParent">El documento de venta</param>
        public obveVanPieDEPOSITO(object toParent)
        {
            // Runs after the implicit base constructor, so any value it left in the reference is
            // replaced; the object is stored unchecked, null included.
            _oDocVentaRef = toParent;
        }
    }
}
