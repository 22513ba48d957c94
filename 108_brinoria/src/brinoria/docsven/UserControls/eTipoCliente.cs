namespace brinoria.docsven.UserControls
{
    /// <summary>
    /// Empty, 0, means no customer selected. Otherwise it is an existing or a potential customer.
    /// </summary>
    public enum eTipoCliente
    {
        Empty,
        Cliente,
        ClientePotencial
    }

    /// <summary>
    /// El estado de la línea en S50 es:
    /// 0 - RESERVADO.
    /// 1 - PEDIDO A PROVEEDOR.
    /// 2 - PEDIDO DE COMPRA.
    /// </summary>
    public enum _Estados
    {
        /// <summary>
        /// Values 0, 1 and 2 match the line states listed above.
        /// </summary>
        RESERVADO, PPROVEEDOR, PCOMPRA
    }
}
