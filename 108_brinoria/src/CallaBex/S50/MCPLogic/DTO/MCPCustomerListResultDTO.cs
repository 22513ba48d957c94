/*
 * Holds one page of customers with its MCPPaginationDTO; both start non-null when built in code,
 * so customers can be added directly.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPCustomerListResultDTO", IsReference = true)]
	public partial class MCPCustomerListResultDTO
	{
		[DataMember(Name = "customers", Order = 0)]
		public List<MCPCustomerDTO> Customers { get; set; } = new List<MCPCustomerDTO>();
		[DataMember(Name = "pagination", Order = 1)]
		public MCPPaginationDTO Pagination { get; set; } = new MCPPaginationDTO();
	}
}
