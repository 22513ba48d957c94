// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): sales orders: a listing's row, a page of them, one in detail and its lines.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPSalesOrderDTO", IsReference = true)]
	public partial class MCPSalesOrderDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "reference", Order = 1)]
		public string Reference { get; set; }
		[DataMember(Name = "customerId", Order = 2)]
		public string CustomerId { get; set; }
		[DataMember(Name = "customerName", Order = 3)]
		public string CustomerName { get; set; }
		[DataMember(Name = "status", Order = 4)]
		public string Status { get; set; }
		[DataMember(Name = "date", Order = 5)]
		public DateTime? Date { get; set; }
		[DataMember(Name = "deliveryDate", Order = 6)]
		public DateTime? DeliveryDate { get; set; }
		[DataMember(Name = "totalAmount", Order = 7)]
		public decimal TotalAmount { get; set; }
		[DataMember(Name = "currencyCode", Order = 8)]
		public string CurrencyCode { get; set; }
	}
	[DataContract(Name = "MCPSalesOrderListResultDTO", IsReference = true)]
	public partial class MCPSalesOrderListResultDTO
	{
		[DataMember(Name = "orders", Order = 0)]
		public List<MCPSalesOrderDTO> Orders { get; set; } = new List<MCPSalesOrderDTO>();
		[DataMember(Name = "pagination", Order = 1)]
		public MCPPaginationDTO Pagination { get; set; } = new MCPPaginationDTO();
	}
	[DataContract(Name = "MCPSalesOrderDetailDTO", IsReference = true)]
	public partial class MCPSalesOrderDetailDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "reference", Order = 1)]
		public string Reference { get; set; }
		[DataMember(Name = "customerId", Order = 2)]
		public string CustomerId { get; set; }
		[DataMember(Name = "customerName", Order = 3)]
		public string CustomerName { get; set; }
		[DataMember(Name = "status", Order = 4)]
		public string Status { get; set; }
		[DataMember(Name = "date", Order = 5)]
		public DateTime? Date { get; set; }
		[DataMember(Name = "deliveryDate", Order = 6)]
		public DateTime? DeliveryDate { get; set; }
		[DataMember(Name = "totalAmount", Order = 7)]
		public decimal TotalAmount { get; set; }
		[DataMember(Name = "currencyCode", Order = 8)]
		public string CurrencyCode { get; set; }
		[DataMember(Name = "netAmount", Order = 9)]
		public decimal NetAmount { get; set; }
		[DataMember(Name = "items", Order = 10)]
		public List<MCPSalesOrderLineDTO> Items { get; set; } = new List<MCPSalesOrderLineDTO>();
	}
	[DataContract(Name = "MCPSalesOrderLineDTO", IsReference = true)]
	public partial class MCPSalesOrderLineDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "description", Order = 1)]
		public string Description { get; set; }
		[DataMember(Name = "units", Order = 2)]
		public decimal Units { get; set; }
		[DataMember(Name = "unitPrice", Order = 3)]
		public decimal UnitPrice { get; set; }
		[DataMember(Name = "netAmount", Order = 4)]
		public decimal NetAmount { get; set; }
		[DataMember(Name = "totalAmount", Order = 5)]
		public decimal TotalAmount { get; set; }
	}
}
