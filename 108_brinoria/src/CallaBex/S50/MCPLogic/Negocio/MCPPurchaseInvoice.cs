// Written from its callers (the MCP business classes beside it and part 065's MCP program):
// a purchase invoice of a listing.
using System;
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPPurchaseInvoice
    {
        public string Id { get; set; }
        public string Reference { get; set; }
        public string SupplierId { get; set; }
        public string SupplierName { get; set; }
        public string Status { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DueDate { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal OutstandingAmount { get; set; }
        public string CurrencyCode { get; set; }
        public int OverdueDays { get; set; }
    }
}
