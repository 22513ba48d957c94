/*
 * Result types returned by the supplier business layer: one for a paged list, one for a single
 * lookup, and the supplier model both share. Each result pairs a success flag and error message
 * with its payload.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    /// <summary>
    /// Result DTO for listing suppliers
    /// </summary>
    public class MCPSupplierListResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Both are initialized, so a failed list result still has an empty list and a default
        /// pagination object rather than nulls.
        /// </summary>
        public List<MCPSupplier> Suppliers { get; set; } = new List<MCPSupplier>();
        public MCPPagination Pagination { get; set; } = new MCPPagination();
    }

    /// <summary>
    /// Result DTO for Get Supplier operation (single supplier)
    /// </summary>
    public class MCPSupplierResult
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// No initializer, so this stays null when the lookup fails or the supplier is not found.
        /// </summary>
        public MCPSupplier Supplier { get; set; }
    }

    /// <summary>
    /// Supplier model for results
    /// </summary>
    public class MCPSupplier
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string SupplierType { get; set; }
        public string TaxNumber { get; set; }
        public string PrimaryEmailAddress { get; set; }
        public string PrimaryPhoneNumber { get; set; }
        public string Website { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Suburb { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// A plain bool that defaults to false, while CreatedAt is nullable and may be absent.
        /// </summary>
        public bool IsActive { get; set; }
        public DateTime? CreatedAt { get; set; }
    }
}
