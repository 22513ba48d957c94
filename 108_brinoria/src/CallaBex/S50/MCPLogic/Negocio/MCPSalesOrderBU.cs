/*
 * Exposes read-only sales order operations: a filtered, paged list and a single-order lookup. Each
 * one delegates to IMCPSalesOrderDA and maps its DTOs into result classes. Both public methods
 * catch every exception and report it as Success false with the exception message, so callers
 * check Success instead of handling throws. Listing first calls ValidateParameters, which rejects
 * unknown status or ordering text and clamps page and pageSize in place before the query runs. The
 * data-access object fixed at construction is the only state.
 */
using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPSalesOrderBU : IMCPSalesOrderBU
    {
        /// <summary>
        /// Assigned once in a constructor; every call goes through it.
        /// </summary>
        private readonly IMCPSalesOrderDA _salesOrderDA;

        /// <summary>
        /// Builds the concrete MCPSalesOrderDA. The other overload accepts any IMCPSalesOrderDA and
        /// refuses null.
        /// </summary>
        public MCPSalesOrderBU()
        {
            _salesOrderDA = new MCPSalesOrderDA();
        }

        public MCPSalesOrderBU(IMCPSalesOrderDA salesOrderDA)
        {
            _salesOrderDA = salesOrderDA ?? throw new ArgumentNullException(nameof(salesOrderDA));
        }

        public MCPSalesOrderListResult ListSalesOrders(
            string status, string customerId,
            DateTime? dateFrom, DateTime? dateTo,
            string orderByField, string orderByDirection,
            int page, int pageSize)
        {
            var result = new MCPSalesOrderListResult();

            try
            {
                // Throws on invalid filter text, which is caught below. It also writes the clamped
                // page and pageSize back, so the query uses them.
                ValidateParameters(status, orderByField, orderByDirection, ref page, ref pageSize);

                var dtoResult = _salesOrderDA.GetSalesOrders(
                    status, customerId, dateFrom, dateTo,
                    orderByField, orderByDirection, page, pageSize);

                result.Success = true;
                result.Orders = MapOrders(dtoResult.Orders);
                // Page numbers and totals come from the data layer's report, not from the
                // arguments.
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
                // Orders and Pagination keep their empty defaults, so failed results carry no
                // nulls in those properties.
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        public MCPSalesOrderDetailResult GetSalesOrder(string id)
        {
            var result = new MCPSalesOrderDetailResult();

            try
            {
                if (string.IsNullOrWhiteSpace(id))
                {
                    // Routed through the catch, so a blank id produces ErrorMessage from the
                    // exception text, parameter name included.
                    throw new ArgumentException("Order id is required", nameof(id));
                }

                var orderDetail = _salesOrderDA.GetSalesOrderById(id);

                // A null from the data layer means not found, and Order stays null.
                if (orderDetail == null)
                {
                    result.Success = false;
                    result.ErrorMessage = $"Order with id '{id}' not found";
                    return result;
                }

                result.Success = true;
                result.Order = MapOrderDetail(orderDetail);
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Same rules as the invoice check except for the sort keys. Status must be draft,
        /// in_progress, completed or voided, compared lowercased, and empty values skip their
        /// check. For example, page 0 becomes 1, pageSize 500 becomes 100 and pageSize -1 becomes
        /// 10.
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
                // delivery_date takes the place of due_date as the order-specific sort key.
                var validOrderFields = new[] { "date", "delivery_date", "total_amount" };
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
                        "Order by field must be 'date', 'delivery_date' or 'total_amount'", nameof(orderByField));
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

        private List<MCPSalesOrder> MapOrders(List<MCPSalesOrderDTO> dtos)
        {
            var orders = new List<MCPSalesOrder>();

            foreach (var dto in dtos)
            {
                orders.Add(MapOrder(dto));
            }

            return orders;
        }

        private MCPSalesOrder MapOrder(MCPSalesOrderDTO dto)
        {
            return new MCPSalesOrder
            {
                Id = dto.Id,
                Reference = dto.Reference,
                CustomerId = dto.CustomerId,
                CustomerName = dto.CustomerName,
                Status = dto.Status,
                Date = dto.Date,
                DeliveryDate = dto.DeliveryDate,
                TotalAmount = dto.TotalAmount,
                CurrencyCode = dto.CurrencyCode
            };
        }

        /// <summary>
        /// Copies the header fields, then copies each line DTO into a fresh Items list. A null
        /// dto.Items throws, and GetSalesOrder reports it as a failure.
        /// </summary>
        private MCPSalesOrderDetail MapOrderDetail(MCPSalesOrderDetailDTO dto)
        {
            var result = new MCPSalesOrderDetail
            {
                Id = dto.Id,
                Reference = dto.Reference,
                CustomerId = dto.CustomerId,
                CustomerName = dto.CustomerName,
                Status = dto.Status,
                Date = dto.Date,
                DeliveryDate = dto.DeliveryDate,
                CurrencyCode = dto.CurrencyCode,
                TotalAmount = dto.TotalAmount,
                NetAmount = dto.NetAmount,
                Items = new List<MCPSalesOrderLine>()
            };

            foreach (var itemDto in dto.Items)
            {
                result.Items.Add(new MCPSalesOrderLine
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
    /// Result of ListSalesOrders; Orders and Pagination start non-null.
    /// </summary>
    public class MCPSalesOrderListResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public List<MCPSalesOrder> Orders { get; set; } = new List<MCPSalesOrder>();
        public MCPPagination Pagination { get; set; } = new MCPPagination();
    }

    /// <summary>
    /// Result of GetSalesOrder; Order is set only on success.
    /// </summary>
    public class MCPSalesOrderDetailResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        public MCPSalesOrderDetail Order { get; set; }
    }

    public class MCPSalesOrderLine
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public decimal Units { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal NetAmount { get; set; }
        public decimal TotalAmount { get; set; }
    }
}
