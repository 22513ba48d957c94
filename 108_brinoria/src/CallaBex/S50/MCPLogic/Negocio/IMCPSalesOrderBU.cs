using System;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Interfaz de la capa de negocio para pedidos de venta MCP
    /// </summary>
    public interface IMCPSalesOrderBU
    {
        /// <summary>
        /// Lista pedidos de venta con paginación y filtros
        /// </summary>
        /// <param name="status">Filtrar por estado</param>
        /// <param name="customerId">Filtrar por cliente</param>
        /// <param name="dateFrom">Filtrar por fecha inicio</param>
        /// <param name="dateTo">Filtrar por fecha fin</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con la lista de pedidos de venta y metadatos de paginación</returns>
        MCPSalesOrderListResult ListSalesOrders(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el detalle de un pedido de venta por su ID
        /// </summary>
        /// <param name="id">Identificador del pedido</param>
        /// <returns>Resultado con el detalle del pedido</returns>
        MCPSalesOrderDetailResult GetSalesOrder(string id);
    }
}
