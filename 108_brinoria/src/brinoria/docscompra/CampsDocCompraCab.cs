/*
 * Purchase header fields numbered implicitly from Fecha 0 to TotalImporteIva 17; reordering shifts
 * every later number.
 */
namespace brinoria.docscompra
{
    public enum CampsDocCompraCab
    {
        Fecha,
        Proveedor,
        Almacen,
        FormaPago,
        Observacio,
        DescripcionFactura,
        Divisa,
        ImpDivisa,
        Cambio,
        Traspasado,
        Obra,
        Comms,
        Stock_Coef,
        Importe,
        Encargado,
        Operario,
        Factura,
        TotalImporteIva,
    }
}
