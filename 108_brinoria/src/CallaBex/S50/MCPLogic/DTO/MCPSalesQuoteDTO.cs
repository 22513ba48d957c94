// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): sales quotes: a listing's row, a page of them, one in detail and its lines, the lines of a new quote and the result of creating one.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPSalesQuoteDTO", IsReference = true)]
	public partial class MCPSalesQuoteDTO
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
		[DataMember(Name = "expiryDate", Order = 6)]
		public DateTime? ExpiryDate { get; set; }
		[DataMember(Name = "totalAmount", Order = 7)]
		public decimal TotalAmount { get; set; }
		[DataMember(Name = "currencyCode", Order = 8)]
		public string CurrencyCode { get; set; }
	}
	[DataContract(Name = "MCPSalesQuoteListResultDTO", IsReference = true)]
	public partial class MCPSalesQuoteListResultDTO
	{
		[DataMember(Name = "quotes", Order = 0)]
		public List<MCPSalesQuoteDTO> Quotes { get; set; } = new List<MCPSalesQuoteDTO>();
		[DataMember(Name = "pagination", Order = 1)]
		public MCPPaginationDTO Pagination { get; set; } = new MCPPaginationDTO();
	}
	[DataContract(Name = "MCPSalesQuoteDetailDTO", IsReference = true)]
	public partial class MCPSalesQuoteDetailDTO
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
		[DataMember(Name = "expiryDate", Order = 6)]
		public DateTime? ExpiryDate { get; set; }
		[DataMember(Name = "totalAmount", Order = 7)]
		public decimal TotalAmount { get; set; }
		[DataMember(Name = "currencyCode", Order = 8)]
		public string CurrencyCode { get; set; }
		[DataMember(Name = "netAmount", Order = 9)]
		public decimal NetAmount { get; set; }
		[DataMember(Name = "items", Order = 10)]
		public List<MCPSalesQuoteLineDTO> Items { get; set; } = new List<MCPSalesQuoteLineDTO>();
	}
	[DataContract(Name = "MCPSalesQuoteLineDTO", IsReference = true)]
	public partial class MCPSalesQuoteLineDTO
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
	[DataContract(Name = "MCPCreateSalesQuoteItemDTO", IsReference = true)]
	public partial class MCPCreateSalesQuoteItemDTO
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
	[DataContract(Name = "MCPCreateSalesQuoteResultDTO", IsReference = true)]
	public partial class MCPCreateSalesQuoteResultDTO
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
		[DataMember(Name = "quoteStatus", Order = 5)]
		public string QuoteStatus { get; set; }
	}
}
