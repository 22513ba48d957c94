namespace brinoria.@global
{
    /// <summary>
    /// Tipos de sello disponibles
    /// </summary>
    public enum _TipoSello
    {
        /// <summary>
        /// Restringido para su uso exclusivo en el proceso de traspaso de ejercicio
        /// </summary>
        TraspEjer = 0,

        /// <summary>
        /// Indica que el documento ha sido traspasado a otro ejercicio
        /// </summary>
        Traspasado,

        /// <summary>
        /// Indica que el documento está cancelado
        /// </summary>
        Cancelado,

        /// <summary>
        /// Indica que el documento es definitivo
        /// </summary>
        Aceptado,

        /// <summary>
        /// Indica el documento generó un asiento contable
        /// </summary>
        Contabilizada,

        /// <summary>
        /// Sello obsoleto que indica que el documento generó alguna factura.
        /// Nuevos lugares que cambiarán el sello: Factura de venta, Factura de compra, Albarán de venta (en caso de que se facture directamente el albarán) y Albarán de compra (en caso de que se facture directamente el albarán)
        /// </summary>
        Facturado,

        /// <summary>
        /// Indica que el documento se ha cobrado
        /// </summary>
        Cobrado,

        /// <summary>
        /// Indica que el documento es aparcado
        /// </summary>
        Aparcado,

        /// <summary>
        /// Similar al aparcado, pero obliga a generar un mandato de cobro o cobrar el documento en el mismo momento de la factura o del pago del mismo
        /// </summary>
        Reservado,

        /// <summary>
        /// Indica que el documento generó una autofactura
        /// </summary>
        Autofactura
    }
}
