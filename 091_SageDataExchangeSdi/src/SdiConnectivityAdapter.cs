using System.Threading.Tasks;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Sdi.Properties;

namespace Sage.Data.Exchange.Sdi
{
    /// <summary>
    /// Adapter that takes its verbs from the files integrations send through the SDI service, and
    /// hands each file's outcome back to the service once all its verbs have one.
    /// </summary>
    [ConnectivityAdapter]
    public class SdiConnectivityAdapter : ConnectivityAdapter
    {
        protected override string OnGetId()
        {
            return "Sage.Data.Exchange.Sdi";
        }

        protected override string OnGetName()
        {
            return Resources.AdapterName;
        }

        protected override string OnGetDescription()
        {
            return Resources.AdapterDescription;
        }

        protected override async Task<IDataSyncDownloadContext> OnCreateDownload(DataContext context)
        {
            var download = new SdiDownloadContext(this, context);
            await download.Initialise(await GetServices(context));
            return download;
        }

        protected override async Task<IDataSyncUploadContext> OnCreateUpload(DataContext context)
        {
            var upload = new UploadVerbResultWriter(this, context);
            await upload.Initialise(await GetServices(context));
            return upload;
        }

        private async Task<SdiServiceProvider> GetServices(DataContext context)
        {
            var services = new SdiServiceProvider(this, context, _serviceProvider);
            await services.Initialise(_serviceProvider);
            return services;
        }
    }
}
