// Written from its callers (the MCP business classes beside it and part 065's MCP program):
// one sales invoice in detail, with its lines and payments.
using System;
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPSalesInvoiceDetail
    {
        public string Id { get; set; }
        public string Reference { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string Status { get; set; }
        public DateTime? Date { get; set; }
        public string CurrencyCode { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal NetAmount { get; set; }
        public decimal VatAmount { get; set; }
        public List<MCPSalesInvoiceLine> Items { get; set; } = new List<MCPSalesInvoiceLine>();
        public List<MCPSalesInvoicePayment> Payments { get; set; } = new List<MCPSalesInvoicePayment>();
    }
}
