/*
 * Implements inventory item listing and lookup over an IMCPInventoryItemDA. ListItems checks the
 * sort options, clamps paging, asks the data layer for one page and copies the rows into
 * MCPInventoryItem objects. GetItem fetches a single item with its tax and stock fields and copies
 * it into MCPInventoryItemDetail. Both return a result whose Success and ErrorMessage report bad
 * input, missing items and exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Inventory Item business unit handling MCP inventory item use cases
    /// </summary>
    public class MCPInventoryItemBU : IMCPInventoryItemBU
    {
        /// <summary>
        /// Set once in a constructor and used by both public methods for every data access.
        /// </summary>
        private readonly IMCPInventoryItemDA _inventoryItemDA;

        public MCPInventoryItemBU()
        {
            // Default wiring, used by MCPInventoryMethods, which creates a new business unit for
            // each call.
            _inventoryItemDA = new MCPInventoryItemDA();
        }

        public MCPInventoryItemBU(IMCPInventoryItemDA inventoryItemDA)
        {
            // A null data access object is refused at construction rather than failing on the
            // first call.
            _inventoryItemDA = inventoryItemDA ?? throw new ArgumentNullException(nameof(inventoryItemDA));
        }

        /// <summary>
        /// Lists all inventory items with optional filtering, sorting, and pagination
        /// </summary>
        /// <param name="query">Search text</param>
        /// <param name="orderByField">Field to order by: 'name', 'created_at', or 'sku'</param>
        /// <param name="orderByDirection">Direction: 'asc' or 'desc'</param>
        /// <param name="page">Page number (starts at 1)</param>
        /// <param name="pageSize">Number of items per page (max 100)</param>
        public MCPInventoryItemListResult ListItems(string query, string orderByField, string orderByDirection, int page, int pageSize)
        {
            var result = new MCPInventoryItemListResult();

            try
            {
                // Inside the try, so an invalid sort field or direction becomes a failed result
                // with the exception message; page and pageSize are adjusted in place before the
                // query.
                ValidateListParameters(orderByField, orderByDirection, ref page, ref pageSize);

                var dataResult = _inventoryItemDA.GetItems(query, orderByField, orderByDirection, page, pageSize);

                result.Success = true;
                // Success is already true here; if mapping throws, the catch sets it back to
                // false.
                result.Items = MapItems(dataResult.Items);
                // Paging values come from the data layer's answer, not from the clamped arguments.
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
        /// Gets an inventory item by ID including stock information
        /// </summary>
        /// <param name="id">Inventory Item ID (string format)</param>
        public MCPInventoryItemDetailResult GetItem(string id)
        {
            var result = new MCPInventoryItemDetailResult();

            try
            {
                // Empty or whitespace ids fail before any data access; other ids are passed on
                // untrimmed.
                if (string.IsNullOrWhiteSpace(id))
                {
                    result.Success = false;
                    result.ErrorMessage = "Item id is required";
                    return result;
                }

                // Unlike ListItems, this asks for the detail DTO, which also carries tax code and
                // stock figures.
                var dtoItem = _inventoryItemDA.GetItem(id);

                // A null answer means no item has this id and becomes a not-found message naming
                // it.
                if (dtoItem == null)
                {
                    result.Success = false;
                    result.ErrorMessage = $"Item with id '{id}' not found";
                    return result;
                }

                result.Success = true;
                result.Item = MapItemDetail(dtoItem);
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        private void ValidateListParameters(string orderByField, string orderByDirection, ref int page, ref int pageSize)
        {
            if (!string.IsNullOrEmpty(orderByField) && 
                orderByField != "name" && 
                orderByField != "created_at" && 
                orderByField != "sku")
            {
                // Null or empty means no sort field and is allowed; beyond that only 'name',
                // 'created_at' and 'sku' pass, compared case-sensitively.
                throw new ArgumentException("Order by field must be 'name', 'created_at' or 'sku'", nameof(orderByField));
            }

            if (!string.IsNullOrEmpty(orderByDirection) && 
                orderByDirection != "asc" && 
                orderByDirection != "desc")
            {
                // Only lowercase 'asc' and 'desc' pass; 'DESC' throws.
                throw new ArgumentException("Order by direction must be 'asc' or 'desc'", nameof(orderByDirection));
            }

            if (page < 1)
            {
                // A page below 1, for example 0, is raised to 1 rather than rejected.
                page = 1;
            }

            if (pageSize < 1)
            {
                // A zero or negative size falls back to 10.
                pageSize = 10;
            }

            if (pageSize > 100)
            {
                // Sizes over 100 are cut to 100, so pageSize 250 returns at most 100 rows.
                pageSize = 100;
            }
        }

        private List<MCPInventoryItem> MapItems(List<MCPInventoryItemDTO> dtos)
        {
            // Keeps the data layer's row order; an empty input gives an empty list.
            var items = new List<MCPInventoryItem>();

            foreach (var dto in dtos)
            {
                items.Add(MapItem(dto));
            }

            return items;
        }

        private MCPInventoryItem MapItem(MCPInventoryItemDTO dto)
        {
            // List rows carry only catalogue and price fields; stock and tax fields appear only in
            // the detail mapping below.
            return new MCPInventoryItem
            {
                Id = dto.Id,
                Name = dto.Name,
                Sku = dto.Sku,
                Description = dto.Description,
                Category = dto.Category,
                UnitPrice = dto.UnitPrice,
                CostPrice = dto.CostPrice,
                CreatedAt = dto.CreatedAt
            };
        }

        private MCPInventoryItemDetail MapItemDetail(MCPInventoryItemDetailDTO dto)
        {
            // Copies the three stock figures from the DTO as they are, without computing any of
            // them here.
            return new MCPInventoryItemDetail
            {
                Id = dto.Id,
                Name = dto.Name,
                Sku = dto.Sku,
                Description = dto.Description,
                Category = dto.Category,
                UnitPrice = dto.UnitPrice,
                CostPrice = dto.CostPrice,
                TaxCode = dto.TaxCode,
                TaxDescription = dto.TaxDescription,
                CreatedAt = dto.CreatedAt,
                StockOnHand = dto.StockOnHand,
                StockReserved = dto.StockReserved,
                StockAvailable = dto.StockAvailable
            };
        }
    }

    /// <summary>
    /// Result model for inventory items list including pagination
    /// </summary>
    public class MCPInventoryItemListResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Items and Pagination start non-null, so a failed list result still has an empty list and
        /// default paging.
        /// </summary>
        public List<MCPInventoryItem> Items { get; set; } = new List<MCPInventoryItem>();
        public MCPPagination Pagination { get; set; } = new MCPPagination();
    }

    /// <summary>
    /// Result model for single inventory item detail
    /// </summary>
    public class MCPInventoryItemDetailResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Left null whenever Success is false.
        /// </summary>
        public MCPInventoryItemDetail Item { get; set; }
    }
}
