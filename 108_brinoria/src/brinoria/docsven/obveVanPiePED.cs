// Written from its callers (obveVanPED, the sales order, and its users): the order's footer,
// which like the quotation's and the deposit's adds no behaviour of its own beyond linking to
// its parent document.
namespace brinoria.docsven
{
    public class obveVanPiePED : Docsven.obveVanPie
    {
        public obveVanPiePED() : base()
        {
        }

        /// <summary>
        /// Constructor con la referencia del pedido de venta.
        /// </summary>
        public obveVanPiePED(object toParent)
        {
            _oDocVentaRef = toParent;
        }
    }
}
