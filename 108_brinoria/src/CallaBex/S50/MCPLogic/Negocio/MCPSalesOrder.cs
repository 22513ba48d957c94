// Written from its callers (the MCP business classes beside it and part 065's MCP program):
// a sales order of a listing, and one order in detail with its lines.
using System;
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPSalesOrder
    {
        public string Id { get; set; }
        public string Reference { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string Status { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public decimal TotalAmount { get; set; }
        public string CurrencyCode { get; set; }
    }

    public class MCPSalesOrderDetail
    {
        public string Id { get; set; }
        public string Reference { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string Status { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public string CurrencyCode { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal NetAmount { get; set; }
        public List<MCPSalesOrderLine> Items { get; set; } = new List<MCPSalesOrderLine>();
    }
}
