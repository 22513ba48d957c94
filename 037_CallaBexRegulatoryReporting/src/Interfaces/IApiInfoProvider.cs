/*
 * Supplies the service base URL, the signatory name and the crypto provider used for signing.
 */
namespace CallaBex.RegulatoryReporting.Interfaces
{
    public interface IApiInfoProvider
    {
        string BaseUrl { get; }

        string Signatory { get; }

        ICryptoProvider CryptoProvider { get; }
    }
}
