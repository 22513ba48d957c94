// STAND-IN for the SDK's file upload entry and client (the storage the cloud sync service hands out
// upload addresses for, see NetworkStandIn.cs): the zip goes to the in-memory service. Only the
// members 058 calls.
using System.Net.Http;
using System.Threading.Tasks;
using WelreVo.NetStandard20.Models;

namespace WelreVo.NetStandard20.Clients
{
    public class FileUploadApi
    {
        private readonly SynchronisationContext _synchronisationContext;
        private string _bearerToken;

        public FileUploadClient FileUpload { get; }

        private FileUploadApi(SynchronisationContext synchronisationContext)
        {
            _synchronisationContext = synchronisationContext;
            FileUpload = new FileUploadClient(this);
        }

        public static FileUploadApi SetSyncContext(SynchronisationContext synchronisationContext, HttpClientHandler clientHandler)
        {
            return new FileUploadApi(synchronisationContext);
        }

        public FileUploadApi WithBearerToken(string token)
        {
            _bearerToken = token;
            return this;
        }
    }

    public class FileUploadClient
    {
        private readonly FileUploadApi _api;

        public FileUploadClient(FileUploadApi api)
        {
            _api = api;
        }

        /// <summary>
        /// Uploads the content to the address; true when the address is one the service handed out.
        /// </summary>
        public async Task<bool> UploadZipFile(string url, StreamContent content)
        {
            byte[] bytes = await content.ReadAsByteArrayAsync();
            return NetworkStandIn.PutBlob(url, bytes);
        }
    }
}
