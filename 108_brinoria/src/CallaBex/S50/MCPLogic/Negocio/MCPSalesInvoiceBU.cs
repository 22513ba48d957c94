/*
 * Sits between callers and the sales invoice data-access layer: each public method checks its
 * arguments, calls one IMCPSalesInvoiceDA method and copies the returned DTOs into the result
 * classes declared below. No exception escapes a public method, so failures come back as Success
 * false with ErrorMessage set. Listing runs ValidateParameters first, which throws on bad filter
 * text and clamps paging in place, then maps the page of DTOs through MapInvoices and MapInvoice.
 * A single lookup maps through MapInvoiceDetail, while create and print forward to the data layer
 * and copy its outcome field by field. The only state is the data-access object fixed at
 * construction.
 */
using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPSalesInvoiceBU : IMCPSalesInvoiceBU
    {
        /// <summary>
        /// Set once in a constructor and used by every public method; the instance keeps no other
        /// state between calls.
        /// </summary>
        private readonly IMCPSalesInvoiceDA _salesInvoiceDA;

        /// <summary>
        /// The parameterless constructor builds the concrete MCPSalesInvoiceDA itself; the other
        /// overload lets a caller supply any IMCPSalesInvoiceDA, for example in tests.
        /// </summary>
        public MCPSalesInvoiceBU()
        {
            _salesInvoiceDA = new MCPSalesInvoiceDA();
        }

        public MCPSalesInvoiceBU(IMCPSalesInvoiceDA salesInvoiceDA)
        {
            // Null is rejected at construction, so later calls never dereference a missing
            // data-access object.
            _salesInvoiceDA = salesInvoiceDA ?? throw new ArgumentNullException(nameof(salesInvoiceDA));
        }

        /// <summary>
        /// Returns one page of invoices. Status, ordering and paging are checked first, while
        /// customerId and the date range go to the data layer unchecked.
        /// </summary>
        public MCPSalesInvoiceListResult ListSalesInvoices(
            string status, string customerId,
            DateTime? dateFrom, DateTime? dateTo,
            string orderByField, string orderByDirection,
            int page, int pageSize)
        {
            var result = new MCPSalesInvoiceListResult();

            try
            {
                // Must run before the query: it throws on bad status or ordering text, which the
                // catch turns into a failed result. It also rewrites page and pageSize through
                // ref, so the data layer receives the clamped values.
                ValidateParameters(status, orderByField, orderByDirection, ref page, ref pageSize);

                var dtoResult = _salesInvoiceDA.GetSalesInvoices(
                    status, customerId, dateFrom, dateTo,
                    orderByField, orderByDirection, page, pageSize);

                result.Success = true;
                // If the data layer returns a null Invoices list, MapInvoices throws and the catch
                // below handles it.
                result.Invoices = MapInvoices(dtoResult.Invoices);
                // Page numbers and totals are copied from what the data layer reports, not from
                // the clamped arguments.
                result.Pagination = new MCPPagination
                {
                    Page = dtoResult.Pagination.Page,
                    PageSize = dtoResult.Pagination.PageSize,
                    TotalItems = dtoResult.Pagination.TotalItems,
                    TotalPages = dtoResult.Pagination.TotalPages
                };
            }
            catch (Exception ex)
            {
                // Any exception, validation failures included, becomes Success false with the
                // exception text. Invoices and Pagination keep the empty defaults from
                // MCPSalesInvoiceListResult.
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Looks up one invoice. A blank id and a missing invoice both give Success false, each
        /// with its own message.
        /// </summary>
        public MCPSalesInvoiceDetailResult GetSalesInvoice(string id)
        {
            var result = new MCPSalesInvoiceDetailResult();

            try
            {
                if (string.IsNullOrWhiteSpace(id))
                {
                    // Thrown only to reach the catch below. ArgumentException.Message also carries
                    // the parameter name, so ErrorMessage includes it.
                    throw new ArgumentException("Invoice id is required", nameof(id));
                }

                var invoiceDetail = _salesInvoiceDA.GetSalesInvoiceById(id);

                // A null from the data layer means not found, and the early return leaves Invoice
                // null.
                if (invoiceDetail == null)
                {
                    result.Success = false;
                    result.ErrorMessage = $"Invoice with id '{id}' not found";
                    return result;
                }

                result.Success = true;
                result.Invoice = MapInvoiceDetail(invoiceDetail);
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Unlike the list and lookup, the input checks here return failed results directly instead
        /// of throwing. Every failure built here fills Id, CurrencyCode and InvoiceStatus with
        /// empty strings and TotalAmount with 0.
        /// </summary>
        public MCPCreateSalesInvoiceResult CreateSalesInvoice(
            string customerId,
            DateTime date,
            List<MCPCreateSalesInvoiceItemDTO> items,
            string reference,
            DateTime? dueDate)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(customerId))
                {
                    return new MCPCreateSalesInvoiceResult
                    {
                        Success = false,
                        ErrorMessage = "Customer ID is required.",
                        Id = string.Empty,
                        TotalAmount = 0,
                        CurrencyCode = string.Empty,
                        InvoiceStatus = string.Empty
                    };
                }

                // The line items themselves are not inspected here; only a null or empty list is
                // rejected.
                if (items == null || items.Count == 0)
                {
                    return new MCPCreateSalesInvoiceResult
                    {
                        Success = false,
                        ErrorMessage = "At least one line item is required.",
                        Id = string.Empty,
                        TotalAmount = 0,
                        CurrencyCode = string.Empty,
                        InvoiceStatus = string.Empty
                    };
                }

                var daResult = _salesInvoiceDA.CreateSalesInvoice(
                    customerId, date, items, reference, dueDate);

                // Success and ErrorMessage come straight from the data layer, so a failure it
                // reports is passed on as is.
                return new MCPCreateSalesInvoiceResult
                {
                    Success = daResult.Success,
                    ErrorMessage = daResult.ErrorMessage,
                    Id = daResult.Id,
                    TotalAmount = daResult.TotalAmount,
                    CurrencyCode = daResult.CurrencyCode,
                    InvoiceStatus = daResult.InvoiceStatus
                };
            }
            catch (Exception ex)
            {
                // Exceptions get a prefix, so ErrorMessage reads "Error creating sales invoice: "
                // followed by the original text.
                return new MCPCreateSalesInvoiceResult
                {
                    Success = false,
                    ErrorMessage = $"Error creating sales invoice: {ex.Message}",
                    Id = string.Empty,
                    TotalAmount = 0,
                    CurrencyCode = string.Empty,
                    InvoiceStatus = string.Empty
                };
            }
        }

        /// <summary>
        /// Asks the data layer to print the invoice and returns the PDF path it reports. It follows
        /// the same no-throw pattern as CreateSalesInvoice.
        /// </summary>
        public MCPPrintSalesInvoiceResult PrintSalesInvoice(string id)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(id))
                {
                    return new MCPPrintSalesInvoiceResult
                    {
                        Success = false,
                        ErrorMessage = "Invoice ID is required.",
                        Id = string.Empty,
                        PdfPath = string.Empty
                    };
                }

                var daResult = _salesInvoiceDA.PrintSalesInvoice(id);

                return new MCPPrintSalesInvoiceResult
                {
                    Success = daResult.Success,
                    ErrorMessage = daResult.ErrorMessage,
                    Id = daResult.Id,
                    PdfPath = daResult.PdfPath
                };
            }
            catch (Exception ex)
            {
                // Unlike the blank-id case, this failure result echoes the requested id, so the
                // caller can tell which invoice failed.
                return new MCPPrintSalesInvoiceResult
                {
                    Success = false,
                    ErrorMessage = $"Error printing sales invoice: {ex.Message}",
                    Id = id,
                    PdfPath = string.Empty
                };
            }
        }

        /// <summary>
        /// Checks the list filters and normalises paging. Text values are compared after ToLower,
        /// so "Draft" passes, but the caller's original casing is what reaches the data layer. Null
        /// or empty text skips its check entirely.
        /// </summary>
        private void ValidateParameters(
            string status, string orderByField, string orderByDirection,
            ref int page, ref int pageSize)
        {
            if (!string.IsNullOrEmpty(status))
            {
                var validStatuses = new[] { "draft", "in_progress", "completed", "voided" };
                bool isValidStatus = false;
                foreach (var validStatus in validStatuses)
                {
                    if (status.ToLower() == validStatus)
                    {
                        isValidStatus = true;
                        break;
                    }
                }
                if (!isValidStatus)
                {
                    throw new ArgumentException(
                        "Status must be 'draft', 'in_progress', 'completed' or 'voided'", nameof(status));
                }
            }

            if (!string.IsNullOrEmpty(orderByField))
            {
                // Sort keys accepted for invoices; due_date is the one specific to this list.
                var validOrderFields = new[] { "date", "due_date", "total_amount" };
                bool isValidOrderField = false;
                foreach (var validField in validOrderFields)
                {
                    if (orderByField.ToLower() == validField)
                    {
                        isValidOrderField = true;
                        break;
                    }
                }
                if (!isValidOrderField)
                {
                    throw new ArgumentException(
                        "Order by field must be 'date', 'due_date' or 'total_amount'", nameof(orderByField));
                }
            }

            if (!string.IsNullOrEmpty(orderByDirection) &&
                orderByDirection.ToLower() != "asc" &&
                orderByDirection.ToLower() != "desc")
            {
                throw new ArgumentException(
                    "Order by direction must be 'asc' or 'desc'", nameof(orderByDirection));
            }

            // Worked cases: page -3 becomes 1, pageSize 0 becomes 10, pageSize 250 becomes 100,
            // and pageSize 50 is left alone.
            if (page < 1) page = 1;
            if (pageSize < 1) pageSize = 10;
            if (pageSize > 100) pageSize = 100;
        }

        /// <summary>
        /// Maps each DTO in order; an empty list gives an empty result list.
        /// </summary>
        private List<MCPSalesInvoice> MapInvoices(List<MCPSalesInvoiceDTO> dtos)
        {
            var invoices = new List<MCPSalesInvoice>();

            foreach (var dto in dtos)
            {
                invoices.Add(MapInvoice(dto));
            }

            return invoices;
        }

        private MCPSalesInvoice MapInvoice(MCPSalesInvoiceDTO dto)
        {
            return new MCPSalesInvoice
            {
                Id = dto.Id,
                Reference = dto.Reference,
                CustomerId = dto.CustomerId,
                CustomerName = dto.CustomerName,
                Status = dto.Status,
                Date = dto.Date,
                TotalAmount = dto.TotalAmount,
                OutstandingAmount = dto.OutstandingAmount,
                CurrencyCode = dto.CurrencyCode,
                OverdueDays = dto.OverdueDays
            };
        }

        /// <summary>
        /// Builds the detail with fresh Items and Payments lists, then fills them from the DTO's
        /// collections. If either DTO collection is null this throws, and GetSalesInvoice catches
        /// it.
        /// </summary>
        private MCPSalesInvoiceDetail MapInvoiceDetail(MCPSalesInvoiceDetailDTO dto)
        {
            var result = new MCPSalesInvoiceDetail
            {
                Id = dto.Id,
                Reference = dto.Reference,
                CustomerId = dto.CustomerId,
                CustomerName = dto.CustomerName,
                Status = dto.Status,
                Date = dto.Date,
                CurrencyCode = dto.CurrencyCode,
                TotalAmount = dto.TotalAmount,
                NetAmount = dto.NetAmount,
                VatAmount = dto.VatAmount,
                Items = new List<MCPSalesInvoiceLine>(),
                Payments = new List<MCPSalesInvoicePayment>()
            };

            foreach (var itemDto in dto.Items)
            {
                result.Items.Add(new MCPSalesInvoiceLine
                {
                    Id = itemDto.Id,
                    Description = itemDto.Description,
                    Units = itemDto.Units,
                    UnitPrice = itemDto.UnitPrice,
                    NetAmount = itemDto.NetAmount,
                    TotalAmount = itemDto.TotalAmount
                });
            }

            foreach (var paymentDto in dto.Payments)
            {
                result.Payments.Add(new MCPSalesInvoicePayment
                {
                    DueDate = paymentDto.DueDate,
                    Amount = paymentDto.Amount,
                    Status = paymentDto.Status
                });
            }

            return result;
        }
    }

    /// <summary>
    /// Result of ListSalesInvoices. Invoices and Pagination start non-null, so a failed call still
    /// returns empty values for them.
    /// </summary>
    public class MCPSalesInvoiceListResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public List<MCPSalesInvoice> Invoices { get; set; } = new List<MCPSalesInvoice>();
        public MCPPagination Pagination { get; set; } = new MCPPagination();
    }

    /// <summary>
    /// Result of GetSalesInvoice; Invoice is set only when Success is true.
    /// </summary>
    public class MCPSalesInvoiceDetailResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public MCPSalesInvoiceDetail Invoice { get; set; }
    }

    public class MCPCreateSalesInvoiceResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string Id { get; set; }
        public decimal TotalAmount { get; set; }
        public string CurrencyCode { get; set; }
        public string InvoiceStatus { get; set; }
    }

    /// <summary>
    /// Result of PrintSalesInvoice. PdfPath is an empty string on failures caught in the business
    /// layer; on a failure reported by the data layer it holds whatever that layer returned.
    /// </summary>
    public class MCPPrintSalesInvoiceResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string Id { get; set; }
        public string PdfPath { get; set; }
    }

    public class MCPSalesInvoicePayment
    {
        public DateTime? DueDate { get; set; }
        public decimal Amount { get; set; }
        public string Status { get; set; }
    }

    public class MCPSalesInvoiceLine
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public decimal Units { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TotalAmount { get; set; }
    }

    /// <summary>
    /// List-row shape of an invoice, filled by MapInvoice. OutstandingAmount and OverdueDays are
    /// copied exactly as the data layer supplies them.
    /// </summary>
    public class MCPSalesInvoice
    {
        public string Id { get; set; }
        public string Reference { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string Status { get; set; }
        public DateTime? Date { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal OutstandingAmount { get; set; }
        public string CurrencyCode { get; set; }
        public int OverdueDays { get; set; }
    }
}
