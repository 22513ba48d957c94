/*
 * Implements the customer use cases (listing, lookup by id and creation) on top of an
 * IMCPCustomerDA. Each public method checks its input, calls the data access object, copies the
 * returned DTOs into MCPCustomer objects and wraps them in a result with Success and ErrorMessage.
 * Validation errors, missing rows and exceptions are reported through that result rather than
 * thrown to the caller. The parameterless constructor wires the concrete MCPCustomerDA; the other
 * accepts any implementation, such as a test double.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.S50.MCPLogic.DataAccess;
using CallaBex.S50.MCPLogic.DTO;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Customer business unit handling MCP customer use cases
    /// </summary>
    public class MCPCustomerBU : IMCPCustomerBU
    {
        /// <summary>
        /// Set once in a constructor and used by every call on this instance; all reads and writes
        /// go through it.
        /// </summary>
        private readonly IMCPCustomerDA _customerDA;

        /// <summary>
        /// Default wiring, used by MCPSalesMethods, which creates a new MCPCustomerBU for each
        /// call.
        /// </summary>
        public MCPCustomerBU()
        {
            _customerDA = new MCPCustomerDA();
        }

        /// <summary>
        /// A null data access object is refused here, so later calls never reach a null
        /// _customerDA.
        /// </summary>
        public MCPCustomerBU(IMCPCustomerDA customerDA)
        {
            _customerDA = customerDA ?? throw new ArgumentNullException(nameof(customerDA));
        }

        /// <summary>
        /// Lists all customers with optional filtering, sorting, and pagination
        /// </summary>
        /// <param name="query">Search text</param>
        /// <param name="is_active">Filter by active status</param>
        /// <param name="orderByField">Field to order by: 'name' or 'created_at'</param>
        /// <param name="orderByDirection">Direction: 'asc' or 'desc'</param>
        /// <param name="page">Page number (starts at 1)</param>
        /// <param name="pageSize">Number of items per page (max 100)</param>
        public MCPCustomerListResult ListCustomers(
            string query, 
            bool? is_active, 
            string orderByField, 
            string orderByDirection, 
            int page, 
            int pageSize)
        {
            var result = new MCPCustomerListResult();

            // Validation runs inside the try, so a bad sort field or direction ends up in
            // ErrorMessage instead of propagating as an ArgumentException.
            try
            {
                // Validate parameters
                ValidateParameters(orderByField, orderByDirection, ref page, ref pageSize);

                // Get data from database
                var dataResult = _customerDA.GetCustomers(query, is_active, orderByField, orderByDirection, page, pageSize);

                // Map to MCP Business Objects
                result.Success = true;
                // Success is set before mapping; if mapping throws, the catch below sets it back
                // to false.
                result.Customers = MapCustomers(dataResult.Customers);
                // Paging figures are copied from the data layer's answer, not from the adjusted
                // arguments, so the caller sees the paging the data layer reports.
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
                // Only ex.Message is kept; for the validation errors that text is the
                // ArgumentException message, which also names the offending parameter.
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Gets a customer by ID
        /// </summary>
        /// <param name="id">Customer ID (string format)</param>
        public MCPCustomerResult GetCustomer(string id)
        {
            var result = new MCPCustomerResult();

            try
            {
                // Empty or whitespace ids fail before any database call; any other id is passed on
                // exactly as given, without trimming.
                if (string.IsNullOrWhiteSpace(id))
                {
                    result.Success = false;
                    result.ErrorMessage = "Customer id is required";
                    return result;
                }

                var dtoCustomer = _customerDA.GetCustomerById(id);

                // A null from the data layer means no customer matched, and it becomes a not-found
                // message that echoes the requested id.
                if (dtoCustomer == null)
                {
                    result.Success = false;
                    result.ErrorMessage = $"Customer with id '{id}' not found";
                    return result;
                }

                result.Success = true;
                result.Customer = MapCustomer(dtoCustomer);
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Creates a new customer
        /// </summary>
        public MCPCreateCustomerResult CreateCustomer(
            string name, 
            string tax_number, 
            string primary_email_address, 
            string country, 
            string type, 
            string primary_phone_number = null,
            string website = null,
            string address_line_1 = null,
            string address_line_2 = null,
            string province = null,
            string city = null,
            string suburb = null,
            string post_code = null,
            string notes = null)
        {
            var result = new MCPCreateCustomerResult();

            try
            {
                // Validate required fields
                if (string.IsNullOrWhiteSpace(name))
                {
                    // The required-field checks stop at the first failure, in the order name, tax
                    // number, email, country, type, so a call missing both name and country
                    // reports only the name.
                    result.Success = false;
                    result.ErrorMessage = "Customer name is required";
                    return result;
                }

                if (string.IsNullOrWhiteSpace(tax_number))
                {
                    result.Success = false;
                    result.ErrorMessage = "Tax number is required";
                    return result;
                }

                if (string.IsNullOrWhiteSpace(primary_email_address))
                {
                    result.Success = false;
                    result.ErrorMessage = "Primary email address is required";
                    return result;
                }

                if (string.IsNullOrWhiteSpace(country))
                {
                    result.Success = false;
                    result.ErrorMessage = "Country is required";
                    return result;
                }

                if (string.IsNullOrWhiteSpace(type))
                {
                    result.Success = false;
                    result.ErrorMessage = "Customer type is required";
                    return result;
                }

                // The test is exact and case-sensitive on the untrimmed value, so 'Person' or '
                // person' is refused here even though the DTO below stores type.Trim().
                if (type != "person" && type != "business")
                {
                    result.Success = false;
                    result.ErrorMessage = "Customer type must be 'person' or 'business'";
                    return result;
                }

                // Create DTO
                var dtoCreate = new MCPCreateCustomerDTO
                {
                    Name = name.Trim(),
                    TaxNumber = tax_number.Trim(),
                    PrimaryEmailAddress = primary_email_address.Trim(),
                    Country = country.Trim(),
                    CustomerType = type.Trim(),
                    PrimaryPhoneNumber = primary_phone_number?.Trim(),
                    Website = website?.Trim(),
                    AddressLine1 = address_line_1?.Trim(),
                    AddressLine2 = address_line_2?.Trim(),
                    Province = province?.Trim(),
                    City = city?.Trim(),
                    Suburb = suburb?.Trim(),
                    PostCode = post_code?.Trim(),
                    Notes = notes?.Trim()
                };

                // The DTO above trims the required values, which cannot be null after the checks,
                // and uses ?. on optional ones so omitted fields stay null; the data layer returns
                // the stored customer or null.
                var dtoCustomer = _customerDA.CreateCustomer(dtoCreate);

                // A null from the create call is reported as a generic failure with no further
                // reason.
                if (dtoCustomer == null)
                {
                    result.Success = false;
                    result.ErrorMessage = "Failed to create customer";
                    return result;
                }

                result.Success = true;
                // The mapped customer comes from the data layer's answer, so values the input
                // never supplied, such as Id, IsActive and CreatedAt, come from storage.
                result.Customer = MapCustomer(dtoCustomer);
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
        private void ValidateParameters(string orderByField, string orderByDirection, ref int page, ref int pageSize)
        {
            // Validate orderByField
            if (!string.IsNullOrEmpty(orderByField) && 
                orderByField != "name" && 
                orderByField != "created_at")
            {
                // Null or empty means no sort field was given and is allowed; any other value
                // besides 'name' and 'created_at' throws, and ListCustomers turns that into a
                // failed result.
                throw new ArgumentException("Order by field must be 'name' or 'created_at'", nameof(orderByField));
            }

            // Validate orderByDirection
            if (!string.IsNullOrEmpty(orderByDirection) && 
                orderByDirection != "asc" && 
                orderByDirection != "desc")
            {
                // The comparison is case-sensitive, so 'ASC' or 'Desc' throws.
                throw new ArgumentException("Order by direction must be 'asc' or 'desc'", nameof(orderByDirection));
            }

            // Validate and adjust pagination
            if (page < 1)
            {
                // Paging is corrected instead of rejected: a page of 0 or -3 becomes 1.
                page = 1;
            }

            if (pageSize < 1)
            {
                // A zero or negative size falls back to 10, the same default MCPSalesMethods
                // passes.
                pageSize = 10;
            }

            // Limit page size to prevent performance issues
            if (pageSize > 100)
            {
                // Sizes above 100 are capped, so a request for 500 gets 100 per page; because page
                // and pageSize are ref, the data layer receives these adjusted values.
                pageSize = 100;
            }
        }

        /// <summary>
        /// Maps DTO customers to MCP Business Objects
        /// </summary>
        private List<MCPCustomer> MapCustomers(List<MCPCustomerDTO> dtos)
        {
            // Keeps the input order and gives an empty list for an empty input.
            var customers = new List<MCPCustomer>();

            foreach (var dto in dtos)
            {
                customers.Add(MapCustomer(dto));
            }

            return customers;
        }

        private MCPCustomer MapCustomer(MCPCustomerDTO dto)
        {
            // Copies each customer property by hand, so a field added to the DTO reaches callers
            // only once it is also added here.
            return new MCPCustomer
            {
                Id = dto.Id,
                Name = dto.Name,
                IsActive = dto.IsActive,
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
                CustomerType = dto.CustomerType,
                Notes = dto.Notes,
                CreatedAt = dto.CreatedAt
            };
        }
    }

    /// <summary>
    /// Result model for customers list including pagination
    /// </summary>
    public class MCPCustomerListResult
    {
        /// <summary>
        /// Success defaults to false, so a result counts as successful only after a method sets it.
        /// </summary>
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Customers and Pagination start non-null, so even a failed list result can be enumerated
        /// and read without null checks.
        /// </summary>
        public List<MCPCustomer> Customers { get; set; } = new List<MCPCustomer>();
        public MCPPagination Pagination { get; set; } = new MCPPagination();
    }

    /// <summary>
    /// Result model for single customer detail
    /// </summary>
    public class MCPCustomerResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Left null whenever Success is false.
        /// </summary>
        public MCPCustomer Customer { get; set; }
    }

    /// <summary>
    /// Result model for create customer operation
    /// </summary>
    public class MCPCreateCustomerResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Holds the customer as read back from the data layer after creation, not the values that
        /// were sent.
        /// </summary>
        public MCPCustomer Customer { get; set; }
    }
}
