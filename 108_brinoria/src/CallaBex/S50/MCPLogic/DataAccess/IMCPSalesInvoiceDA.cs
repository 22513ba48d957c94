using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.DataAccess
{
    /// <summary>
    /// Interfaz para el acceso a datos de facturas de venta MCP (S50)
    /// </summary>
    public interface IMCPSalesInvoiceDA
    {
        /// <summary>
        /// Obtiene el listado paginado de facturas de venta para la API REST
        /// </summary>
        /// <param name="status">Filtrar por estado (opcional)</param>
        /// <param name="customerId">Filtrar por cliente (opcional)</param>
        /// <param name="dateFrom">Fecha inicio del rango (opcional)</param>
        /// <param name="dateTo">Fecha fin del rango (opcional)</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con datos de facturas de venta y metadatos de paginación</returns>
        MCPSalesInvoiceListResultDTO GetSalesInvoices(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el número total de facturas de venta para paginación
        /// </summary>
        /// <param name="status">Filtrar por estado (opcional)</param>
        /// <param name="customerId">Filtrar por cliente (opcional)</param>
        /// <param name="dateFrom">Fecha inicio del rango (opcional)</param>
        /// <param name="dateTo">Fecha fin del rango (opcional)</param>
        /// <returns>Número total de facturas de venta</returns>
        int GetSalesInvoicesCount(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo);

        /// <summary>
        /// Obtiene el detalle de una factura de venta por su ID
        /// </summary>
        /// <param name="id">Identificador de la factura</param>
        /// <returns>Detalle de la factura o null si no existe</returns>
        MCPSalesInvoiceDetailDTO GetSalesInvoiceById(string id);

        /// <summary>
        /// Crea una nueva factura de venta directa
        /// </summary>
        /// <param name="customerId">Identificador del cliente</param>
        /// <param name="date">Fecha de la factura</param>
        /// <param name="items">Lista de líneas de la factura</param>
        /// <param name="reference">Referencia externa (opcional)</param>
        /// <param name="dueDate">Fecha de vencimiento (opcional)</param>
        /// <returns>Resultado de la creación con los datos de la factura creada</returns>
        MCPCreateSalesInvoiceResultDTO CreateSalesInvoice(
            string customerId,
            DateTime date,
            List<MCPCreateSalesInvoiceItemDTO> items,
            string reference,
            DateTime? dueDate);

        /// <summary>
        /// Genera el PDF de una factura de venta
        /// </summary>
        /// <param name="id">Identificador de la factura</param>
        /// <returns>PDF de la factura en base64</returns>
        MCPPrintSalesInvoiceResultDTO PrintSalesInvoice(string id);
    }
}
