// Written from its callers (the MCP business classes beside it and part 065's MCP program):
// a sales quote of a listing, and one quote in detail with its lines.
using System;
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPSalesQuote
    {
        public string Id { get; set; }
        public string Reference { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string Status { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public decimal TotalAmount { get; set; }
        public string CurrencyCode { get; set; }
    }

    public class MCPSalesQuoteDetail
    {
        public string Id { get; set; }
        public string Reference { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string Status { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public string CurrencyCode { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal NetAmount { get; set; }
        public List<MCPSalesQuoteLine> Items { get; set; } = new List<MCPSalesQuoteLine>();
    }
}
