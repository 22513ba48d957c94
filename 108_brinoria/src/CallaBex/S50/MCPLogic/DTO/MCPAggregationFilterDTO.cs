// Written from its callers (the MCP data access and business classes beside it, and part 065's
// MCP program): a filter of an aggregation, and a group of its results.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPAggregationFilterDTO", IsReference = true)]
	public partial class MCPAggregationFilterDTO
	{
		[DataMember(Name = "field", Order = 0)]
		public string Field { get; set; }
		[DataMember(Name = "operator", Order = 1)]
		public string Operator { get; set; }
		[DataMember(Name = "value", Order = 2)]
		public object Value { get; set; }
	}
	[DataContract(Name = "MCPAggregationGroupDTO", IsReference = true)]
	public partial class MCPAggregationGroupDTO
	{
		[DataMember(Name = "id", Order = 0)]
		public string Id { get; set; }
		[DataMember(Name = "label", Order = 1)]
		public string Label { get; set; }
	}
}
