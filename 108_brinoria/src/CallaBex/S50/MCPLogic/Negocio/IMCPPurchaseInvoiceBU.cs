using System;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Interfaz de la capa de negocio para facturas de compra MCP
    /// </summary>
    public interface IMCPPurchaseInvoiceBU
    {
        /// <summary>
        /// Lista facturas de compra con paginación y filtros
        /// </summary>
        /// <param name="status">Filtrar por estado</param>
        /// <param name="supplierId">Filtrar por proveedor</param>
        /// <param name="dateFrom">Filtrar por fecha inicio</param>
        /// <param name="dateTo">Filtrar por fecha fin</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con la lista de facturas de compra y metadatos de paginación</returns>
        MCPPurchaseInvoiceListResult ListPurchaseInvoices(
            string status,
            string supplierId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);
    }
}
