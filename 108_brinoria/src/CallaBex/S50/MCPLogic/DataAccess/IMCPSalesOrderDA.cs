using System;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Interfaz para el acceso a datos de pedidos de venta MCP (S50)
    /// </summary>
    public interface IMCPSalesOrderDA
    {
        /// <summary>
        /// Obtiene el listado paginado de pedidos de venta para la API REST
        /// </summary>
        /// <param name="status">Filtrar por estado (opcional)</param>
        /// <param name="customerId">Filtrar por cliente (opcional)</param>
        /// <param name="dateFrom">Fecha inicio del rango (opcional)</param>
        /// <param name="dateTo">Fecha fin del rango (opcional)</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con datos de pedidos de venta y metadatos de paginación</returns>
        MCPSalesOrderListResultDTO GetSalesOrders(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el número total de pedidos de venta para paginación
        /// </summary>
        /// <param name="status">Filtrar por estado (opcional)</param>
        /// <param name="customerId">Filtrar por cliente (opcional)</param>
        /// <param name="dateFrom">Fecha inicio del rango (opcional)</param>
        /// <param name="dateTo">Fecha fin del rango (opcional)</param>
        /// <returns>Número total de pedidos de venta</returns>
        int GetSalesOrdersCount(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo);

        /// <summary>
        /// Obtiene el detalle de un pedido de venta por su ID
        /// </summary>
        /// <param name="id">Identificador del pedido</param>
        /// <returns>Detalle del pedido o null si no existe</returns>
        MCPSalesOrderDetailDTO GetSalesOrderById(string id);
    }
}
