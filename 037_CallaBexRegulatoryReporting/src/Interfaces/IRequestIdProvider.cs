/*
 * Produces an identifier for each outgoing request; GuidRequestIdProvider implements it.
 */
namespace CallaBex.RegulatoryReporting.Interfaces
{
    public interface IRequestIdProvider
    {
        string GenerateRequestId();
    }
}
