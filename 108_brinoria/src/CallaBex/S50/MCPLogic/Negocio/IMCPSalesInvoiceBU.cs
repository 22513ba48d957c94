using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Interfaz de la capa de negocio para facturas de venta MCP
    /// </summary>
    public interface IMCPSalesInvoiceBU
    {
        /// <summary>
        /// Lista facturas de venta con paginación y filtros
        /// </summary>
        /// <param name="status">Filtrar por estado</param>
        /// <param name="customerId">Filtrar por cliente</param>
        /// <param name="dateFrom">Filtrar por fecha inicio</param>
        /// <param name="dateTo">Filtrar por fecha fin</param>
        /// <param name="orderByField">Campo de ordenación</param>
        /// <param name="orderByDirection">Dirección de ordenación (asc/desc)</param>
        /// <param name="page">Número de página</param>
        /// <param name="pageSize">Tamaño de página</param>
        /// <returns>Resultado con la lista de facturas de venta y metadatos de paginación</returns>
        MCPSalesInvoiceListResult ListSalesInvoices(
            string status,
            string customerId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize);

        /// <summary>
        /// Obtiene el detalle de una factura de venta por su ID
        /// </summary>
        /// <param name="id">Identificador de la factura</param>
        /// <returns>Resultado con el detalle de la factura</returns>
        MCPSalesInvoiceDetailResult GetSalesInvoice(string id);

        /// <summary>
        /// Crea una nueva factura de venta directa
        /// </summary>
        /// <param name="customerId">Identificador del cliente</param>
        /// <param name="date">Fecha de la factura</param>
        /// <param name="items">Lista de líneas de la factura</param>
        /// <param name="reference">Referencia externa (opcional)</param>
        /// <param name="dueDate">Fecha de vencimiento (opcional)</param>
        /// <returns>Resultado con los datos de la factura creada</returns>
        MCPCreateSalesInvoiceResult CreateSalesInvoice(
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
        MCPPrintSalesInvoiceResult PrintSalesInvoice(string id);
    }
}
