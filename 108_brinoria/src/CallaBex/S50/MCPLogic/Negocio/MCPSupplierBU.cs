/*
 * Business layer for supplier lookups that sits between callers and a supplier data-access object.
 * ListSuppliers checks the sort inputs, clamps the page inputs, fetches one page and copies the
 * DTOs and pagination into result types. GetSupplier rejects a blank id, fetches a single record
 * and maps it. Both methods catch every exception and report it as Success = false with the
 * exception's message instead of throwing, so callers must inspect the returned result.
 */
using System;
using System.Collections.Generic;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Business unit for MCP Supplier operations
    /// </summary>
    public class MCPSupplierBU : IMCPSupplierBU
    {
        /// <summary>
        /// Assigned once in a constructor and shared by both public methods.
        /// </summary>
        private readonly IMCPSupplierDA _supplierDA;

        /// <summary>
        /// Builds the concrete data-access class directly, so this path cannot take a substitute.
        /// </summary>
        public MCPSupplierBU()
        {
            _supplierDA = new MCPSupplierDA();
        }

        public MCPSupplierBU(IMCPSupplierDA supplierDA)
        {
            // A null data-access object is rejected at construction instead of failing later on
            // first use.
            _supplierDA = supplierDA ?? throw new ArgumentNullException(nameof(supplierDA));
        }

        public MCPSupplierListResult ListSuppliers(
            string query,
            bool? is_active,
            DateTime? createdFrom,
            DateTime? createdTo,
            string orderByField,
            string orderByDirection,
            int page,
            int pageSize)
        {
            // Created before the try block so the catch below can fill in the same object.
            var result = new MCPSupplierListResult();

            try
            {
                // Validate parameters
                ValidateParameters(orderByField, orderByDirection, ref page, ref pageSize);

                // Get data from DA
                var daResult = _supplierDA.GetSuppliers(query, is_active, createdFrom, createdTo, 
                    orderByField, orderByDirection, page, pageSize);

                // Map to BU models
                result.Success = true;
                // Success is set before mapping, but if mapping throws, the catch resets it to
                // false. Suppliers and Pagination then keep their empty initial values.
                result.Suppliers = MapSuppliers(daResult.Suppliers);
                // Copied from what the data-access layer reports, not from the clamped inputs.
                result.Pagination = new MCPPagination
                {
                    Page = daResult.Pagination.Page,
                    PageSize = daResult.Pagination.PageSize,
                    TotalItems = daResult.Pagination.TotalItems,
                    TotalPages = daResult.Pagination.TotalPages
                };
            }
            catch (Exception ex)
            {
                result.Success = false;
                // For an ArgumentException created with a parameter name, Message also mentions
                // that name.
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        public MCPSupplierResult GetSupplier(string id)
        {
            var result = new MCPSupplierResult();

            try
            {
                // Validate parameter
                if (string.IsNullOrWhiteSpace(id))
                {
                    result.Success = false;
                    result.ErrorMessage = "Supplier id is required";
                    return result;
                }

                // Get data from DA
                var daResult = _supplierDA.GetSupplierById(id);

                // A null return is treated as not found and reported with the requested id in the
                // message.
                if (daResult == null)
                {
                    result.Success = false;
                    result.ErrorMessage = $"Supplier with id '{id}' not found";
                    return result;
                }

                result.Success = true;
                result.Supplier = MapSupplier(daResult);
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        #region Private Methods
        /// <summary>
        /// Null or empty sort strings skip their checks, and the comparisons are ordinal and
        /// case-sensitive, so "Name" or "ASC" is rejected. Page values below 1 become 1. For
        /// example, pageSize 0 becomes 10, -5 becomes 10 and 250 becomes 100, while 50 is left as
        /// is.
        /// </summary>
        private void ValidateParameters(string orderByField, string orderByDirection, ref int page, ref int pageSize)
        {
            // Validate orderByField
            if (!string.IsNullOrEmpty(orderByField))
            {
                if (orderByField != "name" && orderByField != "created_at")
                {
                    throw new ArgumentException("Order by field must be 'name' or 'created_at'", nameof(orderByField));
                }
            }

            // Validate orderByDirection
            if (!string.IsNullOrEmpty(orderByDirection))
            {
                if (orderByDirection != "asc" && orderByDirection != "desc")
                {
                    throw new ArgumentException("Order by direction must be 'asc' or 'desc'", nameof(orderByDirection));
                }
            }

            // Validate page
            if (page < 1)
            {
                page = 1;
            }

            // Validate pageSize
            if (pageSize < 1)
            {
                // A non-positive size falls back to 10 instead of the cap, because this check runs
                // before the upper bound.
                pageSize = 10;
            }

            // Validate max pageSize
            if (pageSize > 100)
            {
                pageSize = 100;
            }
        }

        /// <summary>
        /// Keeps the input order and returns an empty list for an empty input.
        /// </summary>
        private List<MCPSupplier> MapSuppliers(List<MCPSupplierDTO> dtos)
        {
            var suppliers = new List<MCPSupplier>();

            foreach (var dto in dtos)
            {
                suppliers.Add(MapSupplier(dto));
            }

            return suppliers;
        }

        /// <summary>
        /// A field-by-field copy, so any new DTO field is dropped unless it is added here.
        /// </summary>
        private MCPSupplier MapSupplier(MCPSupplierDTO dto)
        {
            return new MCPSupplier
            {
                Id = dto.Id,
                Name = dto.Name,
                SupplierType = dto.SupplierType,
                TaxNumber = dto.TaxNumber,
                PrimaryEmailAddress = dto.PrimaryEmailAddress,
                PrimaryPhoneNumber = dto.PrimaryPhoneNumber,
                Website = dto.Website,
                AddressLine1 = dto.AddressLine1,
                AddressLine2 = dto.AddressLine2,
                Province = dto.Province,
                City = dto.City,
                Suburb = dto.Suburb,
                PostCode = dto.PostCode,
                Country = dto.Country,
                IsActive = dto.IsActive,
                CreatedAt = dto.CreatedAt
            };
        }
        #endregion
    }
}
