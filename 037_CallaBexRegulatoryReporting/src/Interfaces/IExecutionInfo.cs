/*
 * Identifies the business, company, user and execution a request is made for, plus an API key.
 */
namespace CallaBex.RegulatoryReporting.Interfaces
{
    public interface IExecutionInfo
    {
        string BusinessId { get; }
        string CompanyId { get; }
        string UserId { get; }
        string ExecutionId { get; }
        string APIKey { get; }
    }
}
