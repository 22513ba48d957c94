// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): sales invoices: a listing's row, a page of them, one in detail with its lines and payments, the lines of a new invoice and the results of creating and printing one.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPSalesInvoiceDTO", IsReference = true)]
	public partial class MCPSalesInvoiceDTO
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
		[DataMember(Name = "totalAmount", Order = 6)]
		public decimal TotalAmount { get; set; }
		[DataMember(Name = "outstandingAmount", Order = 7)]
		public decimal OutstandingAmount { get; set; }
		[DataMember(Name = "currencyCode", Order = 8)]
		public string CurrencyCode { get; set; }
		[DataMember(Name = "overdueDays", Order = 9)]
		public int OverdueDays { get; set; }
	}
	[DataContract(Name = "MCPSalesInvoiceListResultDTO", IsReference = true)]
	public partial class MCPSalesInvoiceListResultDTO
	{
		[DataMember(Name = "invoices", Order = 0)]
		public List<MCPSalesInvoiceDTO> Invoices { get; set; } = new List<MCPSalesInvoiceDTO>();
		[DataMember(Name = "pagination", Order = 1)]
		public MCPPaginationDTO Pagination { get; set; } = new MCPPaginationDTO();
	}
	[DataContract(Name = "MCPSalesInvoiceDetailDTO", IsReference = true)]
	public partial class MCPSalesInvoiceDetailDTO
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
		[DataMember(Name = "totalAmount", Order = 6)]
		public decimal TotalAmount { get; set; }
		[DataMember(Name = "outstandingAmount", Order = 7)]
		public decimal OutstandingAmount { get; set; }
		[DataMember(Name = "currencyCode", Order = 8)]
		public string CurrencyCode { get; set; }
		[DataMember(Name = "overdueDays", Order = 9)]
		public int OverdueDays { get; set; }
		[DataMember(Name = "netAmount", Order = 10)]
		public decimal NetAmount { get; set; }
		[DataMember(Name = "vatAmount", Order = 11)]
		public decimal VatAmount { get; set; }
		[DataMember(Name = "items", Order = 12)]
		public List<MCPSalesInvoiceLineDTO> Items { get; set; } = new List<MCPSalesInvoiceLineDTO>();
		[DataMember(Name = "payments", Order = 13)]
		public List<MCPSalesInvoicePaymentDTO> Payments { get; set; } = new List<MCPSalesInvoicePaymentDTO>();
	}
	[DataContract(Name = "MCPSalesInvoiceLineDTO", IsReference = true)]
	public partial class MCPSalesInvoiceLineDTO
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
	[DataContract(Name = "MCPSalesInvoicePaymentDTO", IsReference = true)]
	public partial class MCPSalesInvoicePaymentDTO
	{
		[DataMember(Name = "dueDate", Order = 0)]
		public DateTime? DueDate { get; set; }
		[DataMember(Name = "amount", Order = 1)]
		public decimal Amount { get; set; }
		[DataMember(Name = "status", Order = 2)]
		public string Status { get; set; }
	}
	[DataContract(Name = "MCPCreateSalesInvoiceItemDTO", IsReference = true)]
	public partial class MCPCreateSalesInvoiceItemDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "description", Order = 1)]
		public string Description { get; set; }
		[DataMember(Name = "units", Order = 2)]
		public decimal Units { get; set; }
		[DataMember(Name = "unitPrice", Order = 3)]
		public decimal? UnitPrice { get; set; }
		[DataMember(Name = "netAmount", Order = 4)]
		public decimal? NetAmount { get; set; }
		[DataMember(Name = "totalAmount", Order = 5)]
		public decimal? TotalAmount { get; set; }
	}
	[DataContract(Name = "MCPCreateSalesInvoiceResultDTO", IsReference = true)]
	public partial class MCPCreateSalesInvoiceResultDTO
	{
		[DataMember(Name = "success", Order = 0)]
		public bool Success { get; set; }
		[DataMember(Name = "errorMessage", Order = 1)]
		public string ErrorMessage { get; set; }
		[DataMember(Name = "id", Order = 2)]
		public string Id { get; set; }
		[DataMember(Name = "totalAmount", Order = 3)]
		public decimal TotalAmount { get; set; }
		[DataMember(Name = "currencyCode", Order = 4)]
		public string CurrencyCode { get; set; }
		[DataMember(Name = "invoiceStatus", Order = 5)]
		public string InvoiceStatus { get; set; }
	}
	[DataContract(Name = "MCPPrintSalesInvoiceResultDTO", IsReference = true)]
	public partial class MCPPrintSalesInvoiceResultDTO
	{
		[DataMember(Name = "success", Order = 0)]
		public bool Success { get; set; }
		[DataMember(Name = "errorMessage", Order = 1)]
		public string ErrorMessage { get; set; }
		[DataMember(Name = "id", Order = 2)]
		public string Id { get; set; }
		[DataMember(Name = "pdfPath", Order = 3)]
		public string PdfPath { get; set; }
	}
}
