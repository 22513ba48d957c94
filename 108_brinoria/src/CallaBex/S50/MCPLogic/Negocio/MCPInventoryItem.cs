// Written from its callers (the MCP business classes beside it and part 065's MCP program):
// an inventory item of a listing, and one item in detail with its stock.
using System;
using System.Collections.Generic;

namespace CallaBex.S50.MCPLogic.Negocio
{
    public class MCPInventoryItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Sku { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal CostPrice { get; set; }
        public DateTime? CreatedAt { get; set; }
    }

    public class MCPInventoryItemDetail
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Sku { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal CostPrice { get; set; }
        public string TaxCode { get; set; }
        public string TaxDescription { get; set; }
        public DateTime? CreatedAt { get; set; }
        public decimal StockOnHand { get; set; }
        public decimal StockReserved { get; set; }
        public decimal StockAvailable { get; set; }
    }
}
