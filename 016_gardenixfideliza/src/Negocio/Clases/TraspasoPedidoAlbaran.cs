/*
 * Provides a _BindForm hook whose empty body leaves the form untouched.
 */
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.formul;
using brinoria.interficies;

namespace gardenix.fideliza.Negocio.Clases
{
    public class TraspasoPedidoAlbaran
    {
        public void _BindForm(FormBase toForm)
        {
        }
    }
}
