/*
 * Data contracts for an aggregation request over a named entity and for its reply. The input
 * carries the entity, metric, aggregation and date field, plus optional grouping, explicit date
 * bounds, a relative window and unit, granularity, structured filters, a filter string, sort and
 * limit. The reply pairs a success flag and error text with a list of MCPAggregationResultDTO rows
 * and an MCPAggregationMetadataDTO whose fields mirror the input, including the date range mode
 * and its resolved bounds. IsReference = true makes DataContractSerializer write object
 * identities, so an instance shared in the graph is serialized once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CallaBex.S50.MCPLogic.DTO;
namespace CallaBex.S50.MCPLogic.DTO
{
	[DataContract(Name = "MCPAggregateEntityInputDTO", IsReference = true)]
	public partial class MCPAggregateEntityInputDTO
	{
		[DataMember(Name = "entity", Order = 0)]
		public string Entity { get; set; } = string.Empty;
		[DataMember(Name = "metric", Order = 1)]
		public string Metric { get; set; } = string.Empty;
		[DataMember(Name = "aggregation", Order = 2)]
		public string Aggregation { get; set; } = string.Empty;
		[DataMember(Name = "dateField", Order = 3)]
		public string DateField { get; set; } = string.Empty;
		/// <summary>
		/// The "none" default applies only to objects built with new. DataContractSerializer
		/// creates objects without running initializers, so a deserialized request that lacks
		/// groupBy leaves this null.
		/// </summary>
		[DataMember(Name = "groupBy", Order = 4)]
		public string GroupBy { get; set; } = "none";
		[DataMember(Name = "dateRangeFrom", Order = 5)]
		public string DateRangeFrom { get; set; }
		[DataMember(Name = "dateRangeTo", Order = 6)]
		public string DateRangeTo { get; set; }
		/// <summary>
		/// Nullable, so an absent window stays distinct from a window of 0.
		/// </summary>
		[DataMember(Name = "dateRangeLastN", Order = 7)]
		public Nullable<int> DateRangeLastN { get; set; }
		[DataMember(Name = "dateRangeUnit", Order = 8)]
		public string DateRangeUnit { get; set; }
		[DataMember(Name = "timeGranularity", Order = 9)]
		public string TimeGranularity { get; set; }
		/// <summary>
		/// Starts as an empty list for instances created in code, so filters can be added without a
		/// null check.
		/// </summary>
		[DataMember(Name = "filters", Order = 10)]
		public List<MCPAggregationFilterDTO> Filters { get; set; } = new List<MCPAggregationFilterDTO>();
		[DataMember(Name = "orderByField", Order = 11)]
		public string OrderByField { get; set; }
		[DataMember(Name = "orderByDirection", Order = 12)]
		public string OrderByDirection { get; set; }
		/// <summary>
		/// Nullable, so "no limit" and a limit of 0 stay distinct.
		/// </summary>
		[DataMember(Name = "limit", Order = 13)]
		public Nullable<int> Limit { get; set; }
		[DataMember(Name = "filter", Order = 14)]
		public string Filter { get; set; }
	}
	[DataContract(Name = "MCPAggregationResultDTO", IsReference = true)]
	public partial class MCPAggregationResultDTO
	{
		[DataMember(Name = "group", Order = 0)]
		public MCPAggregationGroupDTO Group { get; set; }
		[DataMember(Name = "metricValue", Order = 1)]
		public decimal MetricValue { get; set; }
		[DataMember(Name = "count", Order = 2)]
		public int Count { get; set; }
		[DataMember(Name = "currencyCode", Order = 3)]
		public string CurrencyCode { get; set; }
	}
	[DataContract(Name = "MCPAggregationDateRangeDTO", IsReference = true)]
	public partial class MCPAggregationDateRangeDTO
	{
		/// <summary>
		/// IsRequired makes DataContractSerializer reject a payload that lacks mode.
		/// </summary>
		[DataMember(Name = "mode", IsRequired = true, Order = 0)]
		public string Mode { get; set; } = string.Empty;
		[DataMember(Name = "resolvedFrom", Order = 1)]
		public string ResolvedFrom { get; set; }
		[DataMember(Name = "resolvedTo", Order = 2)]
		public string ResolvedTo { get; set; }
	}
	[DataContract(Name = "MCPAggregationMetadataDTO", IsReference = true)]
	public partial class MCPAggregationMetadataDTO
	{
		[DataMember(Name = "entity", Order = 0)]
		public string Entity { get; set; } = string.Empty;
		[DataMember(Name = "metric", Order = 1)]
		public string Metric { get; set; } = string.Empty;
		[DataMember(Name = "aggregation", Order = 2)]
		public string Aggregation { get; set; } = string.Empty;
		[DataMember(Name = "groupBy", IsRequired = true, Order = 3)]
		public string GroupBy { get; set; } = string.Empty;
		/// <summary>
		/// Required and created up front, so a reply built in code always has a date range object
		/// to fill.
		/// </summary>
		[DataMember(Name = "dateRange", IsRequired = true, Order = 4)]
		public MCPAggregationDateRangeDTO DateRange { get; set; } = new MCPAggregationDateRangeDTO();
		[DataMember(Name = "filtersApplied", Order = 5)]
		public List<MCPAggregationFilterDTO> FiltersApplied { get; set; } = new List<MCPAggregationFilterDTO>();
		[DataMember(Name = "granularity", Order = 6)]
		public string Granularity { get; set; }
		[DataMember(Name = "limit", Order = 7)]
		public Nullable<int> Limit { get; set; }
		[DataMember(Name = "unit", Order = 8)]
		public string Unit { get; set; }
	}
	[DataContract(Name = "MCPAggregateEntityResultDTO", IsReference = true)]
	public partial class MCPAggregateEntityResultDTO
	{
		/// <summary>
		/// Success, results and metadata are all marked required, so deserializing a reply that
		/// lacks any of them fails.
		/// </summary>
		[DataMember(Name = "success", IsRequired = true, Order = 0)]
		public bool Success { get; set; }
		[DataMember(Name = "errorMessage", IsRequired = false, Order = 1)]
		public string ErrorMessage { get; set; } = string.Empty;
		[DataMember(Name = "results", IsRequired = true, Order = 2)]
		public List<MCPAggregationResultDTO> Results { get; set; } = new List<MCPAggregationResultDTO>();
		[DataMember(Name = "metadata", IsRequired = true, Order = 3)]
		public MCPAggregationMetadataDTO Metadata { get; set; } = new MCPAggregationMetadataDTO();
	}
}
