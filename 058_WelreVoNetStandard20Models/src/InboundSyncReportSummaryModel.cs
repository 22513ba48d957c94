/*
 * Counts of records created, updated and deleted by an inbound sync, carried as JSON:API object
 * attributes.
 */
using WelreVo.NetStandard20.Interfaces;

namespace WelreVo.NetStandard20.Models
{
    public class InboundSyncReportSummaryModel : IJsonApiObjectAttributes
    {
        public int TotalCreated { get; set; }
        public int TotalUpdate { get; set; }
        public int TotalDeleted { get; set; }
    }
}
