using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Purchase Invoice business unit handling MCP purchase invoice use cases
    /// </summary>
    public class MCPPurchaseInvoiceBU : IMCPPurchaseInvoiceBU
    {
        /// <summary>
        /// Fixed at construction; the constructor taking an interface exists for injection.
        /// </summary>
        private readonly IMCPPurchaseInvoiceDA _purchaseInvoiceDA;

        public MCPPurchaseInvoiceBU()
        {
            _purchaseInvoiceDA = new MCPPurchaseInvoiceDA();
        }

        public MCPPurchaseInvoiceBU(IMCPPurchaseInvoiceDA purchaseInvoiceDA)
        {
            _purchaseInvoiceDA = purchaseInvoiceDA ?? throw new ArgumentNullException(nameof(purchaseInvoiceDA));
        }

        /// <summary>
        /// Lists all purchase invoices with optional filtering, sorting, and pagination
        /// </summary>
        /// <param name="status">Filter by status (draft, posted, paid, cancelled, overdue)</param>
        /// <param name="supplierId">Filter by supplier ID</param>
        /// <param name="dateFrom">Filter from date</param>
        /// <param name="dateTo">Filter to date</param>
        /// <param name="orderByField">Field to order by: 'date', 'due_date' or 'total_amount'</param>
        /// <param name="orderByDirection">Direction: 'asc' or 'desc'</param>
        /// <param name="page">Page number (starts at 1)</param>
        /// <param name="pageSize">Number of items per page (max 100)</param>
        public MCPPurchaseInvoiceListResult ListPurchaseInvoices(
            string status,
            string supplierId,
            DateTime? dateFrom,
            DateTime? dateTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            var result = new MCPPurchaseInvoiceListResult();

            try
            {
                // Validate parameters
                ValidateParameters(status, orderByField, orderByDirection, ref page, ref pageSize);

                // Get data from database
                var dataResult = _purchaseInvoiceDA.GetPurchaseInvoices(
                    status, supplierId, dateFrom, dateTo, orderByField, orderByDirection, page, pageSize);

                // Map to MCP Business Objects
                result.Success = true;
                result.Invoices = MapInvoices(dataResult.Invoices);
                result.Pagination = new MCPPagination
                {
                    Page = dataResult.Pagination.Page,
                    PageSize = dataResult.Pagination.PageSize,
                    TotalItems = dataResult.Pagination.TotalItems,
                    TotalPages = dataResult.Pagination.TotalPages
                };
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Validates input parameters and adjusts pagination if necessary
        /// </summary>
        private void ValidateParameters(string status, string orderByField, string orderByDirection, ref int page, ref int pageSize)
        {
            // Validate status
            if (!string.IsNullOrEmpty(status))
            {
                // An empty or null status skips this check and means no status filter.
                var validStatuses = new[] { "draft", "posted", "paid", "cancelled", "overdue" };
                // Status is matched ignoring case, while the sort field and direction below are
                // matched exactly.
                if (!validStatuses.Contains(status, StringComparer.OrdinalIgnoreCase))
                {
                    throw new ArgumentException(
                        "Status must be 'draft', 'posted', 'paid', 'cancelled' or 'overdue'", 
                        nameof(status));
                }
            }

            // Validate orderByField
            if (!string.IsNullOrEmpty(orderByField) && 
                orderByField != "date" && 
                orderByField != "due_date" && 
                orderByField != "total_amount")
            {
                throw new ArgumentException("Order by field must be 'date', 'due_date' or 'total_amount'", nameof(orderByField));
            }

            // Validate orderByDirection
            if (!string.IsNullOrEmpty(orderByDirection) && 
                orderByDirection != "asc" && 
                orderByDirection != "desc")
            {
                throw new ArgumentException("Order by direction must be 'asc' or 'desc'", nameof(orderByDirection));
            }

            // Validate and adjust pagination
            if (page < 1)
            {
                page = 1;
            }

            if (pageSize < 1)
            {
                pageSize = 10;
            }

            // Limit page size to prevent performance issues
            if (pageSize > 100)
            {
                pageSize = 100;
            }
        }

        /// <summary>
        /// Maps DTO invoices to MCP Business Objects
        /// </summary>
        private List<MCPPurchaseInvoice> MapInvoices(List<MCPPurchaseInvoiceDTO> dtos)
        {
            var invoices = new List<MCPPurchaseInvoice>();

            // A null Invoices list from the data layer throws, and the call then reports failure.
            foreach (var dto in dtos)
            {
                invoices.Add(MapInvoice(dto));
            }

            return invoices;
        }

        /// <summary>
        /// OverdueDays and OutstandingAmount are copied from the data layer, not computed here.
        /// </summary>
        private MCPPurchaseInvoice MapInvoice(MCPPurchaseInvoiceDTO dto)
        {
            return new MCPPurchaseInvoice
            {
                Id = dto.Id,
                Reference = dto.Reference,
                SupplierId = dto.SupplierId,
                SupplierName = dto.SupplierName,
                Status = dto.Status,
                Date = dto.Date,
                DueDate = dto.DueDate,
                TotalAmount = dto.TotalAmount,
                OutstandingAmount = dto.OutstandingAmount,
                CurrencyCode = dto.CurrencyCode,
                OverdueDays = dto.OverdueDays
            };
        }
    }

    /// <summary>
    /// Result model for purchase invoices list including pagination
    /// </summary>
    public class MCPPurchaseInvoiceListResult
    {
        /// <summary>
        /// The non-null defaults mean a failed call still returns empty collections.
        /// </summary>
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public List<MCPPurchaseInvoice> Invoices { get; set; } = new List<MCPPurchaseInvoice>();
        public MCPPagination Pagination { get; set; } = new MCPPagination();
    }
}
