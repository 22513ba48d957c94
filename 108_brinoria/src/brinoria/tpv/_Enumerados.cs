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
}
