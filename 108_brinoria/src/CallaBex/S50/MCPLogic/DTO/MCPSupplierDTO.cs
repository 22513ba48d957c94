// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): a supplier as the data layer reads it, and a page of them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPSupplierDTO", IsReference = true)]
	public partial class MCPSupplierDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "name", Order = 1)]
		public string Name { get; set; }
		[DataMember(Name = "supplierType", Order = 2)]
		public string SupplierType { get; set; }
		[DataMember(Name = "taxNumber", Order = 3)]
		public string TaxNumber { get; set; }
		[DataMember(Name = "primaryEmailAddress", Order = 4)]
		public string PrimaryEmailAddress { get; set; }
		[DataMember(Name = "primaryPhoneNumber", Order = 5)]
		public string PrimaryPhoneNumber { get; set; }
		[DataMember(Name = "website", Order = 6)]
		public string Website { get; set; }
		[DataMember(Name = "addressLine1", Order = 7)]
		public string AddressLine1 { get; set; }
		[DataMember(Name = "addressLine2", Order = 8)]
		public string AddressLine2 { get; set; }
		[DataMember(Name = "province", Order = 9)]
		public string Province { get; set; }
		[DataMember(Name = "city", Order = 10)]
		public string City { get; set; }
		[DataMember(Name = "suburb", Order = 11)]
		public string Suburb { get; set; }
		[DataMember(Name = "postCode", Order = 12)]
		public string PostCode { get; set; }
		[DataMember(Name = "country", Order = 13)]
		public string Country { get; set; }
		[DataMember(Name = "isActive", Order = 14)]
		public bool IsActive { get; set; }
		[DataMember(Name = "createdAt", Order = 15)]
		public DateTime? CreatedAt { get; set; }
	}
	[DataContract(Name = "MCPSupplierListResultDTO", IsReference = true)]
	public partial class MCPSupplierListResultDTO
	{
		[DataMember(Name = "suppliers", Order = 0)]
		public List<MCPSupplierDTO> Suppliers { get; set; } = new List<MCPSupplierDTO>();
		[DataMember(Name = "pagination", Order = 1)]
		public MCPPaginationDTO Pagination { get; set; } = new MCPPaginationDTO();
	}
}
