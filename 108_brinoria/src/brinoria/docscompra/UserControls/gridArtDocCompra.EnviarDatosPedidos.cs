/*
 * Extends the partial grid control class with a boolean flag that starts false and a delegate type
 * for handlers that receive a BindingSource.
 */
using System.Drawing;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.interficies;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : brinoria.objetos.UserControls.Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        private bool _ultimaLineaBorrada = false;
        /// <summary>
        /// Matching handlers take one BindingSource argument and return nothing.
        /// </summary>
        public delegate void eventEnviarDatosPedidos(BindingSource PedidosDataSource);
    }
}
