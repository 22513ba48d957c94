// Written from its caller (ewDocCompraLinFACTURA.DeleteLineaAlbaran compares _nTipoLinea with
// DocLinCompra.ALBFAC). The invoice line types are the ints ewDocCompraLinFACTURA.SaveLineaAlbaran
// works with: 0 a line that stands on a line of its delivery note, 1 a line to add to the note,
// 2 a line to insert into it.
namespace brinoria.docscompra
{
    /// <summary>
    /// Tipos de línea de factura de compra (_nTipoLinea).
    /// </summary>
    public static class DocLinCompra
    {
        /// <summary>
        /// Línea de factura con su línea de albarán detrás.
        /// </summary>
        public const int ALBFAC = 0;
    }
}
