// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): the page of a listing the data layer returned.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPPaginationDTO", IsReference = true)]
	public partial class MCPPaginationDTO
	{
		[DataMember(Name = "page", Order = 0)]
		public int Page { get; set; }
		[DataMember(Name = "pageSize", Order = 1)]
		public int PageSize { get; set; }
		[DataMember(Name = "totalItems", Order = 2)]
		public int TotalItems { get; set; }
		[DataMember(Name = "totalPages", Order = 3)]
		public int TotalPages { get; set; }
	}
}
