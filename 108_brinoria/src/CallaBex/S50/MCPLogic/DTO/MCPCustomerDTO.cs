// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): a customer as the data layer reads and creates it.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPCustomerDTO", IsReference = true)]
	public partial class MCPCustomerDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "name", Order = 1)]
		public string Name { get; set; }
		[DataMember(Name = "isActive", Order = 2)]
		public bool IsActive { get; set; }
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
		[DataMember(Name = "customerType", Order = 14)]
		public string CustomerType { get; set; }
		[DataMember(Name = "notes", Order = 15)]
		public string Notes { get; set; }
		[DataMember(Name = "createdAt", Order = 16)]
		public DateTime? CreatedAt { get; set; }
	}
	[DataContract(Name = "MCPCreateCustomerDTO", IsReference = true)]
	public partial class MCPCreateCustomerDTO
	{
		[DataMember(Name = "name", Order = 0)]
		public string Name { get; set; }
		[DataMember(Name = "taxNumber", Order = 1)]
		public string TaxNumber { get; set; }
		[DataMember(Name = "primaryEmailAddress", Order = 2)]
		public string PrimaryEmailAddress { get; set; }
		[DataMember(Name = "primaryPhoneNumber", Order = 3)]
		public string PrimaryPhoneNumber { get; set; }
		[DataMember(Name = "website", Order = 4)]
		public string Website { get; set; }
		[DataMember(Name = "addressLine1", Order = 5)]
		public string AddressLine1 { get; set; }
		[DataMember(Name = "addressLine2", Order = 6)]
		public string AddressLine2 { get; set; }
		[DataMember(Name = "province", Order = 7)]
		public string Province { get; set; }
		[DataMember(Name = "city", Order = 8)]
		public string City { get; set; }
		[DataMember(Name = "suburb", Order = 9)]
		public string Suburb { get; set; }
		[DataMember(Name = "postCode", Order = 10)]
		public string PostCode { get; set; }
		[DataMember(Name = "country", Order = 11)]
		public string Country { get; set; }
		[DataMember(Name = "customerType", Order = 12)]
		public string CustomerType { get; set; }
		[DataMember(Name = "notes", Order = 13)]
		public string Notes { get; set; }
	}
}
