// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): purchase invoices: a listing's row, a page of them, one in detail and its lines.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPPurchaseInvoiceDTO", IsReference = true)]
	public partial class MCPPurchaseInvoiceDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "reference", Order = 1)]
		public string Reference { get; set; }
		[DataMember(Name = "supplierId", Order = 2)]
		public string SupplierId { get; set; }
		[DataMember(Name = "supplierName", Order = 3)]
		public string SupplierName { get; set; }
		[DataMember(Name = "status", Order = 4)]
		public string Status { get; set; }
		[DataMember(Name = "date", Order = 5)]
		public DateTime? Date { get; set; }
		[DataMember(Name = "dueDate", Order = 6)]
		public DateTime? DueDate { get; set; }
		[DataMember(Name = "totalAmount", Order = 7)]
		public decimal TotalAmount { get; set; }
		[DataMember(Name = "outstandingAmount", Order = 8)]
		public decimal OutstandingAmount { get; set; }
		[DataMember(Name = "currencyCode", Order = 9)]
		public string CurrencyCode { get; set; }
		[DataMember(Name = "overdueDays", Order = 10)]
		public int OverdueDays { get; set; }
	}
	[DataContract(Name = "MCPPurchaseInvoiceListResultDTO", IsReference = true)]
	public partial class MCPPurchaseInvoiceListResultDTO
	{
		[DataMember(Name = "invoices", Order = 0)]
		public List<MCPPurchaseInvoiceDTO> Invoices { get; set; } = new List<MCPPurchaseInvoiceDTO>();
		[DataMember(Name = "pagination", Order = 1)]
		public MCPPaginationDTO Pagination { get; set; } = new MCPPaginationDTO();
	}
	[DataContract(Name = "MCPPurchaseInvoiceDetailDTO", IsReference = true)]
	public partial class MCPPurchaseInvoiceDetailDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "reference", Order = 1)]
		public string Reference { get; set; }
		[DataMember(Name = "supplierId", Order = 2)]
		public string SupplierId { get; set; }
		[DataMember(Name = "supplierName", Order = 3)]
		public string SupplierName { get; set; }
		[DataMember(Name = "status", Order = 4)]
		public string Status { get; set; }
		[DataMember(Name = "date", Order = 5)]
		public DateTime? Date { get; set; }
		[DataMember(Name = "dueDate", Order = 6)]
		public DateTime? DueDate { get; set; }
		[DataMember(Name = "totalAmount", Order = 7)]
		public decimal TotalAmount { get; set; }
		[DataMember(Name = "netAmount", Order = 8)]
		public decimal NetAmount { get; set; }
		[DataMember(Name = "paidAmount", Order = 9)]
		public decimal PaidAmount { get; set; }
		[DataMember(Name = "outstandingAmount", Order = 10)]
		public decimal OutstandingAmount { get; set; }
		[DataMember(Name = "currencyCode", Order = 11)]
		public string CurrencyCode { get; set; }
		[DataMember(Name = "overdueDays", Order = 12)]
		public int OverdueDays { get; set; }
		[DataMember(Name = "items", Order = 13)]
		public List<MCPPurchaseInvoiceLineDTO> Items { get; set; } = new List<MCPPurchaseInvoiceLineDTO>();
	}
	[DataContract(Name = "MCPPurchaseInvoiceLineDTO", IsReference = true)]
	public partial class MCPPurchaseInvoiceLineDTO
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
