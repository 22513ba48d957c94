// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): an inventory item of a listing, and one item in detail with its stock.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPInventoryItemDTO", IsReference = true)]
	public partial class MCPInventoryItemDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "name", Order = 1)]
		public string Name { get; set; }
		[DataMember(Name = "sku", Order = 2)]
		public string Sku { get; set; }
		[DataMember(Name = "description", Order = 3)]
		public string Description { get; set; }
		[DataMember(Name = "category", Order = 4)]
		public string Category { get; set; }
		[DataMember(Name = "unitPrice", Order = 5)]
		public decimal UnitPrice { get; set; }
		[DataMember(Name = "costPrice", Order = 6)]
		public decimal CostPrice { get; set; }
		[DataMember(Name = "createdAt", Order = 7)]
		public DateTime? CreatedAt { get; set; }
	}
	[DataContract(Name = "MCPInventoryItemDetailDTO", IsReference = true)]
	public partial class MCPInventoryItemDetailDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "name", Order = 1)]
		public string Name { get; set; }
		[DataMember(Name = "sku", Order = 2)]
		public string Sku { get; set; }
		[DataMember(Name = "description", Order = 3)]
		public string Description { get; set; }
		[DataMember(Name = "category", Order = 4)]
		public string Category { get; set; }
		[DataMember(Name = "unitPrice", Order = 5)]
		public decimal UnitPrice { get; set; }
		[DataMember(Name = "costPrice", Order = 6)]
		public decimal CostPrice { get; set; }
		[DataMember(Name = "taxCode", Order = 7)]
		public string TaxCode { get; set; }
		[DataMember(Name = "taxDescription", Order = 8)]
		public string TaxDescription { get; set; }
		[DataMember(Name = "createdAt", Order = 9)]
		public DateTime? CreatedAt { get; set; }
		[DataMember(Name = "stockOnHand", Order = 10)]
		public decimal StockOnHand { get; set; }
		[DataMember(Name = "stockReserved", Order = 11)]
		public decimal StockReserved { get; set; }
		[DataMember(Name = "stockAvailable", Order = 12)]
		public decimal StockAvailable { get; set; }
	}
}
