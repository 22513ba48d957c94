using System;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Interfaz para el acceso a datos de facturas de compra MCP (S50)
    /// </summary>
    public interface IMCPPurchaseInvoiceDA
    {
        /// <summary>
        /// Obtiene el listado paginado de facturas de compra para la API REST
        /// </summary>
        /// <param name="status">Filtrar por estado (opcional)</param>
        /// <param name="supplierId">Filtrar por proveedor (opcional)</param>
        /// <param name="dateFrom">Fecha inicio del rango (opcional)</param>
        /// <param name="dateTo">Fecha fin del rango (opcional)</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con datos de facturas de compra y metadatos de paginación</returns>
        MCPPurchaseInvoiceListResultDTO GetPurchaseInvoices(
            string status,
            string supplierId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el número total de facturas de compra para paginación
        /// </summary>
        /// <param name="status">Filtrar por estado (opcional)</param>
        /// <param name="supplierId">Filtrar por proveedor (opcional)</param>
        /// <param name="dateFrom">Fecha inicio del rango (opcional)</param>
        /// <param name="dateTo">Fecha fin del rango (opcional)</param>
        /// <returns>Número total de facturas de compra</returns>
        int GetPurchaseInvoicesCount(
            string status,
            string supplierId,
            DateTime? dateFrom,
            DateTime? dateTo);

        /// <summary>
        /// Obtiene el detalle de una factura de compra por su ID
        /// </summary>
        /// <param name="id">Identificador de la factura</param>
        /// <returns>Detalle de la factura o null si no existe</returns>
        MCPPurchaseInvoiceDetailDTO GetPurchaseInvoiceById(string id);
    }
}
