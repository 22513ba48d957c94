using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Interfaz para el acceso a datos de presupuestos de venta MCP (S50)
    /// </summary>
    public interface IMCPSalesQuoteDA
    {
        /// <summary>
        /// Obtiene el listado paginado de presupuestos de venta para la API REST
        /// </summary>
        /// <param name="status">Filtrar por estado (opcional)</param>
        /// <param name="customerId">Filtrar por cliente (opcional)</param>
        /// <param name="dateFrom">Fecha inicio del rango (opcional)</param>
        /// <param name="dateTo">Fecha fin del rango (opcional)</param>
        /// <param name="expiryDateFrom">Fecha caducidad inicio (opcional)</param>
        /// <param name="expiryDateTo">Fecha caducidad fin (opcional)</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con datos de presupuestos y metadatos de paginación</returns>
        MCPSalesQuoteListResultDTO GetSalesQuotes(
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
        /// Obtiene el número total de presupuestos de venta para paginación
        /// </summary>
        /// <param name="status">Filtrar por estado (opcional)</param>
        /// <param name="customerId">Filtrar por cliente (opcional)</param>
        /// <param name="dateFrom">Fecha inicio del rango (opcional)</param>
        /// <param name="dateTo">Fecha fin del rango (opcional)</param>
        /// <param name="expiryDateFrom">Fecha caducidad inicio (opcional)</param>
        /// <param name="expiryDateTo">Fecha caducidad fin (opcional)</param>
        /// <returns>Número total de presupuestos de venta</returns>
        int GetSalesQuotesCount(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            DateTime? expiryDateFrom,
            DateTime? expiryDateTo);

        /// <summary>
        /// Obtiene el detalle de un presupuesto de venta por su ID
        /// </summary>
        /// <param name="id">Identificador del presupuesto</param>
        /// <returns>Detalle del presupuesto o null si no existe</returns>
        MCPSalesQuoteDetailDTO GetSalesQuoteById(string id);

        /// <summary>
        /// Crea un nuevo presupuesto de venta
        /// </summary>
        /// <param name="customerId">Identificador del cliente</param>
        /// <param name="date">Fecha del presupuesto</param>
        /// <param name="items">Lista de líneas del presupuesto</param>
        /// <param name="reference">Referencia externa (opcional)</param>
        /// <param name="expiryDate">Fecha de caducidad (opcional)</param>
        /// <returns>Resultado de la creación con los datos del presupuesto creado</returns>
        MCPCreateSalesQuoteResultDTO CreateSalesQuote(
            string customerId,
            DateTime date,
            List<MCPCreateSalesQuoteItemDTO> items,
            string reference,
            DateTime? expiryDate);
    }
}
