/*
 * Handles sales quotes through a paged, filtered list, a single lookup and creation. Each
 * validates its input, delegates to IMCPSalesQuoteDA and maps the outcome into the result classes
 * below. Every public method catches all exceptions and returns Success false with the exception
 * message. Validation problems are raised as ArgumentException inside the try, so they surface the
 * same way as data-layer errors. Listing adds an expiry-date range to the filters and has its own
 * status and sort sets, checked by ValidateParameters before the query.
 */
using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPSalesQuoteBU : IMCPSalesQuoteBU
    {
        /// <summary>
        /// Fixed at construction and shared by all calls.
        /// </summary>
        private readonly IMCPSalesQuoteDA _salesQuoteDA;

        public MCPSalesQuoteBU()
        {
            _salesQuoteDA = new MCPSalesQuoteDA();
        }

        /// <summary>
        /// Null is rejected here, so no later call meets a missing data-access object.
        /// </summary>
        public MCPSalesQuoteBU(IMCPSalesQuoteDA salesQuoteDA)
        {
            _salesQuoteDA = salesQuoteDA ?? throw new ArgumentNullException(nameof(salesQuoteDA));
        }

        /// <summary>
        /// expiryDateFrom and expiryDateTo pass to the data layer unchecked, like the other date
        /// bounds and customerId.
        /// </summary>
        public MCPSalesQuoteListResult ListSalesQuotes(
            string status, string customerId,
            DateTime? dateFrom, DateTime? dateTo,
            DateTime? expiryDateFrom, DateTime? expiryDateTo,
            string orderByField, string orderByDirection,
            int page, int pageSize)
        {
            var result = new MCPSalesQuoteListResult();

            try
            {
                // Runs first: besides rejecting bad text, it rewrites page and pageSize through
                // ref before they reach GetSalesQuotes.
                ValidateParameters(status, orderByField, orderByDirection, ref page, ref pageSize);

                var dtoResult = _salesQuoteDA.GetSalesQuotes(
                    status, customerId, dateFrom, dateTo,
                    expiryDateFrom, expiryDateTo,
                    orderByField, orderByDirection, page, pageSize);

                result.Success = true;
                result.Quotes = MapQuotes(dtoResult.Quotes);
                // Pagination mirrors the data layer's figures, which may differ from the requested
                // page.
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
                // Quotes and Pagination keep their empty defaults on failure.
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        public MCPSalesQuoteDetailResult GetSalesQuote(string id)
        {
            var result = new MCPSalesQuoteDetailResult();

            try
            {
                if (string.IsNullOrWhiteSpace(id))
                {
                    throw new ArgumentException("Quote id is required", nameof(id));
                }

                var quoteDetail = _salesQuoteDA.GetSalesQuoteById(id);

                // A null result means no quote with that id, and Quote remains null.
                if (quoteDetail == null)
                {
                    result.Success = false;
                    result.ErrorMessage = $"Quote with id '{id}' not found";
                    return result;
                }

                result.Success = true;
                result.Quote = MapQuoteDetail(quoteDetail);
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Checks the customer and every line item before calling the data layer. The first failing
        /// check stops the call, so nothing reaches the data layer unless all items pass.
        /// </summary>
        public MCPCreateSalesQuoteResult CreateSalesQuote(
            string customerId,
            DateTime date,
            List<MCPCreateSalesQuoteItemDTO> items,
            string reference,
            DateTime? expiryDate)
        {
            // Created up front so the catch can fill the same object. On a validation failure Id,
            // CurrencyCode and QuoteStatus stay null and TotalAmount stays 0.
            var result = new MCPCreateSalesQuoteResult();

            try
            {
                if (string.IsNullOrWhiteSpace(customerId))
                {
                    throw new ArgumentException("Customer id is required", nameof(customerId));
                }

                if (items == null || items.Count == 0)
                {
                    throw new ArgumentException("At least one item is required", nameof(items));
                }

                // Each item needs a non-blank description and units above zero; units of 0 or -2
                // both fail.
                foreach (var item in items)
                {
                    if (string.IsNullOrWhiteSpace(item.Description))
                    {
                        // These two messages carry no parameter name, unlike the customer and
                        // item-list checks.
                        throw new ArgumentException("Item description is required for all items");
                    }
                    if (item.Units <= 0)
                    {
                        throw new ArgumentException("Item units must be greater than 0");
                    }
                }

                var daResult = _salesQuoteDA.CreateSalesQuote(
                    customerId, date, items, reference, expiryDate);

                // The data layer's own Success and ErrorMessage are passed on unchanged.
                result.Success = daResult.Success;
                result.ErrorMessage = daResult.ErrorMessage;
                result.Id = daResult.Id;
                result.TotalAmount = daResult.TotalAmount;
                result.CurrencyCode = daResult.CurrencyCode;
                result.QuoteStatus = daResult.QuoteStatus;
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Quote statuses differ from those for invoices and orders: draft, sent, accepted,
        /// rejected or expired. They are compared after ToLower, while the original text goes to
        /// the data layer, and empty values skip their check. For paging, a page below 1 becomes 1,
        /// a pageSize below 1 becomes 10 and one above 100 becomes 100.
        /// </summary>
        private void ValidateParameters(
            string status, string orderByField, string orderByDirection,
            ref int page, ref int pageSize)
        {
            if (!string.IsNullOrEmpty(status))
            {
                var validStatuses = new[] { "draft", "sent", "accepted", "rejected", "expired" };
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
                        "Status must be 'draft', 'sent', 'accepted', 'rejected' or 'expired'", nameof(status));
                }
            }

            if (!string.IsNullOrEmpty(orderByField))
            {
                // Quotes have only two sort keys; expiry date is a filter here but not a sort key.
                var validOrderFields = new[] { "date", "total_amount" };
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
                        "Order by field must be 'date' or 'total_amount'", nameof(orderByField));
                }
            }

            if (!string.IsNullOrEmpty(orderByDirection) &&
                orderByDirection.ToLower() != "asc" &&
                orderByDirection.ToLower() != "desc")
            {
                throw new ArgumentException(
                    "Order by direction must be 'asc' or 'desc'", nameof(orderByDirection));
            }

            if (page < 1) page = 1;
            if (pageSize < 1) pageSize = 10;
            if (pageSize > 100) pageSize = 100;
        }

        private List<MCPSalesQuote> MapQuotes(List<MCPSalesQuoteDTO> dtos)
        {
            var quotes = new List<MCPSalesQuote>();

            foreach (var dto in dtos)
            {
                quotes.Add(MapQuote(dto));
            }

            return quotes;
        }

        private MCPSalesQuote MapQuote(MCPSalesQuoteDTO dto)
        {
            return new MCPSalesQuote
            {
                Id = dto.Id,
                Reference = dto.Reference,
                CustomerId = dto.CustomerId,
                CustomerName = dto.CustomerName,
                Status = dto.Status,
                Date = dto.Date,
                ExpiryDate = dto.ExpiryDate,
                TotalAmount = dto.TotalAmount,
                CurrencyCode = dto.CurrencyCode
            };
        }

        /// <summary>
        /// Fills a fresh Items list from dto.Items in order. A null collection throws, and
        /// GetSalesQuote reports it.
        /// </summary>
        private MCPSalesQuoteDetail MapQuoteDetail(MCPSalesQuoteDetailDTO dto)
        {
            var result = new MCPSalesQuoteDetail
            {
                Id = dto.Id,
                Reference = dto.Reference,
                CustomerId = dto.CustomerId,
                CustomerName = dto.CustomerName,
                Status = dto.Status,
                Date = dto.Date,
                ExpiryDate = dto.ExpiryDate,
                CurrencyCode = dto.CurrencyCode,
                TotalAmount = dto.TotalAmount,
                NetAmount = dto.NetAmount,
                Items = new List<MCPSalesQuoteLine>()
            };

            foreach (var itemDto in dto.Items)
            {
                result.Items.Add(new MCPSalesQuoteLine
                {
                    Id = itemDto.Id,
                    Description = itemDto.Description,
                    Units = itemDto.Units,
                    UnitPrice = itemDto.UnitPrice,
                    NetAmount = itemDto.NetAmount,
                    TotalAmount = itemDto.TotalAmount
                });
            }

            return result;
        }
    }

    /// <summary>
    /// Result of ListSalesQuotes; Quotes and Pagination start non-null.
    /// </summary>
    public class MCPSalesQuoteListResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public List<MCPSalesQuote> Quotes { get; set; } = new List<MCPSalesQuote>();
        public MCPPagination Pagination { get; set; } = new MCPPagination();
    }

    public class MCPSalesQuoteDetailResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public MCPSalesQuoteDetail Quote { get; set; }
    }

    /// <summary>
    /// Result of CreateSalesQuote. QuoteStatus is copied from the data layer and is set only when
    /// the call gets that far.
    /// </summary>
    public class MCPCreateSalesQuoteResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public string Id { get; set; }
        public decimal TotalAmount { get; set; }
        public string CurrencyCode { get; set; }
        public string QuoteStatus { get; set; }
    }

    public class MCPSalesQuoteLine
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public decimal Units { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TotalAmount { get; set; }
    }
}
