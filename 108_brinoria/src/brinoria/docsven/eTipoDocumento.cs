namespace brinoria.docsven
{
    /// <summary>
    /// Values are implicit from 0 in declaration order, so new types go at the end to keep stored
    /// numbers stable.
    /// </summary>
    public enum eTipoDocumento
    {
        AlbaranVenta,
        Ticket,  // De venta.
        Factura,
        PedidoVenta,
        PresupuestoVenta,
        DepositoVenta,
        FacturaVenta,
        AlbaranCompra,
        FacturaCompra,
        PedidoCompra,
        PropuestaCompra,
        DepositoCompra,
        Indeterminado, // Utilizado en VariosDocCompraDA:: _GetLetra
        Asientos,        // utilizado en la CombosDA:: _Reescribir_Letras_Documentos
        AlbaranTraspaso,
        AlbaranRegularizacion,
        StockInventario,
        StockInicial,
        AlbaranProduccion,
        AlbaranTransformacion,
        RemesaPago,
        RemesaCobro,
        Services,
        PartesCostes,
        DocumentoBase,  // Se utilizatara en Trazabilidad para contruir la trazabilidad de un documento a su apertura sin conocer el tipo.
        AgrupacionPrevisionesCobro,
        AgrupacionPrevisionesPago,
        PlantillaVenta,
        /// <summary>
        /// Autofactura is last. Much of the code handling purchase invoices applies to it too.
        /// </summary>
        Autofactura, // Tiene el mismo comportamiento (en muchos aspectos) que las facturas de compra
        FacturaSimplificadaCompra, // Written from its caller (btBrowDocsCompra): a simplified purchase invoice, listed like FacturaCompra
        // Written from their callers in 024 (Negocio/Mantes/ManteExtMovCaja.cs (return tickets), Negocio/Clases/obveVanFraAnulada.cs (cancelled invoices))
        Devolucion,
        eFacturasAnuladas
    }
}
