/*
 * Holds one page of inventory items with its MCPPaginationDTO; both start non-null when built in
 * code, so an empty page serializes as an empty list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPInventoryItemListResultDTO", IsReference = true)]
	public partial class MCPInventoryItemListResultDTO
	{
		[DataMember(Name = "items", Order = 0)]
		public List<MCPInventoryItemDTO> Items { get; set; } = new List<MCPInventoryItemDTO>();
		[DataMember(Name = "pagination", Order = 1)]
		public MCPPaginationDTO Pagination { get; set; } = new MCPPaginationDTO();
	}
}
