/*
 * Signs an HttpRequestMessage in place, as HMACRequestMessageSignerV4 does by adding a header.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace CallaBex.RegulatoryReporting.Interfaces
{
    public interface IRequestMessageSigner
    {
        Task SignAsync(HttpRequestMessage request);
    }
}
