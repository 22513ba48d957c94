/*
 * Holds the business, company and user identifiers for one run. It stamps an execution id from the
 * local clock when constructed.
 */
using CallaBex.RegulatoryReporting.Interfaces;
using System;

namespace CallaBex.RegulatoryReporting.Models
{
    public class ExecutionInfo : IExecutionInfo
    {
        public ExecutionInfo(string businessId, string companyId, string userId)
        {
            BusinessId = businessId;
            CompanyId = companyId;
            UserId = userId;
            // Uses local time to the millisecond: 8 digits, a hyphen, then 9 digits. Two objects
            // built within the same millisecond share an id.
            ExecutionId = DateTime.Now.ToString("yyyyMMdd-HHmmssfff");
        }

        public string BusinessId { get; }
        public string CompanyId { get; }
        public string UserId { get; }
        public string ExecutionId { get; }
        public string APIKey { get; }
    }
}
