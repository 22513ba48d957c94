/*
 * Which order kind a line is stored for: none, sale order, purchase order or both, each with a
 * display label.
 */
using System.ComponentModel;

namespace gardenix.gaped.Negocio.Enums
{
    public enum TipoAlmacenLinea
    {
        [Description("")]
        NoAlmacenLinea = 0,

        [Description("Pedido de venta")]
        PedidoVenta = 1,

        [Description("Pedido de compra")]
        PedidoCompra = 2,

        [Description("Pedido de venta y pedido de compra")]
        Ambos = 3
    }
}
