namespace brinoria.docsven
{
    /// <summary>
    /// Header fields of a sales document. Implicit values from 0 mean that reordering members
    /// changes what each number stands for.
    /// </summary>
    public enum CampsDocVentaCab
    {
        Fecha,
        Almacen,
        Vendedor,
        Operario,
        FormaPago,
        Divisa,
        IvaInc,
        Factura,
        Cambio,
        Comms,
        Env_cli,
        ImpDivisa,
        Litros,
        Peso,
        Obra,
        Observacio,
        Ruta,
        CliFinal,
        Importe,
        Stock_Coef,
        Cliente,
        TotalUnidades,
        TotalImporteIva,
        Exportar,
        EntregaPedido,
        ReccAlbaran,
        MandatoAlbaran,
        Facturable,
        Tarifa,
        TraspasadoEjercicio,
        ClientePotencial,
        Canal,
        // Written from its caller (lote/Clases/LoteDocVentaDeposito.MantenimientoYPermisos.cs): the document series.
        Serie,
        // Written from their caller in 079 (ExtPediven_GAPed): the service and validity dates.
        F_SERVICIO,
        F_VALIDEZ,
    }
}
