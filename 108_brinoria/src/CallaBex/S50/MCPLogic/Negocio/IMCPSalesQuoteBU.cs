using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Interfaz de la capa de negocio para presupuestos de venta MCP
    /// </summary>
    public interface IMCPSalesQuoteBU
    {
        /// <summary>
        /// Lista presupuestos de venta con paginación y filtros
        /// </summary>
        /// <param name="status">Filtrar por estado</param>
        /// <param name="customerId">Filtrar por cliente</param>
        /// <param name="dateFrom">Filtrar por fecha inicio</param>
        /// <param name="dateTo">Filtrar por fecha fin</param>
        /// <param name="expiryDateFrom">Filtrar por caducidad inicio</param>
        /// <param name="expiryDateTo">Filtrar por caducidad fin</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con la lista de presupuestos de venta y metadatos de paginación</returns>
        MCPSalesQuoteListResult ListSalesQuotes(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            DateTime? expiryDateFrom,
            DateTime? expiryDateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el detalle de un presupuesto de venta por su ID
        /// </summary>
        /// <param name="id">Identificador del presupuesto</param>
        /// <returns>Resultado con el detalle del presupuesto</returns>
        MCPSalesQuoteDetailResult GetSalesQuote(string id);

        /// <summary>
        /// Crea un nuevo presupuesto de venta
        /// </summary>
        /// <param name="customerId">Identificador del cliente</param>
        /// <param name="date">Fecha del presupuesto</param>
        /// <param name="items">Lista de líneas del presupuesto</param>
        /// <param name="reference">Referencia externa (opcional)</param>
        /// <param name="expiryDate">Fecha de caducidad (opcional)</param>
        /// <returns>Resultado con los datos del presupuesto creado</returns>
        MCPCreateSalesQuoteResult CreateSalesQuote(
            string customerId,
            DateTime date,
            List<MCPCreateSalesQuoteItemDTO> items,
            string reference,
            DateTime? expiryDate);
    }
}
