namespace brinoria.tpv
{
    /// <summary>
    /// Point-of-sale screen to navigate to; No (0) means no navigation.
    /// </summary>
    public enum Navegacion
    {
        No = 0,
        VentasTickets,
        VentasAlbaranes,
        VentasFacturas,
        OperCajaReposiciones,
        OperCajaCobrosTickets,
        OperCajaValesEjecutados,
        OperCajaEntregasCuentaAlbaranes,
        OperCajaCobrosVarios,
        OperCajaCobrosFacturas,
        OperCajaPagosVarios,
        OperCajaPagosFacturas,
        OperCajaRetiradas,
        Caja,
        Familias,
        OperCajaEntregasCuentaPedidos,
        OperCajaListadoCreditos,
        OperCajaListadoAbonos
    }

    /// <summary>
    /// Starts at 1; Consulta is a query-only count and Definitivo is final.
    /// </summary>
    public enum TiposDeArqueos
    {
        Consulta = 1,
        Definitivo = 2
    }
    /// <summary>
    /// Written from its callers (frmArqueo.CalcularYCierreCaja.cs): the kind of a row of the close summary
    /// (column tipo_fila of _DataTableCierreCaja); totals and subtotals are shown in bold.
    /// </summary>
    public enum TiposDeFilas
    {
        Normal = 0,
        Subtotal = 1,
        Total = 2
    }
    /// <summary>
    /// Written from its callers (contabilidad/Asientos.SoloLecturaYRectificacion.cs): the value of column tipo
    /// of TPV.TIKETS for a till collection of an invoice due (4) and a till payment of an
    /// invoice due (6), as the cash count reads them (ArqueoTpv).
    /// </summary>
    public enum clsTikets_Tipo
    {
        Cobro = 4,
        Pago = 6
    }
}
