using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Model;
using Sage.Sdi.Client;
using SdiFile = Sage.Sdi.Client.File;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.Data.Exchange.Sdi
{
    /// <summary>
    /// The upload context of the SDI adapter: it writes the response of each verb that came from
    /// an SDI file into that file's state, and once every verb of the file has one, hands the
    /// file's outcome back to the service through its tracking address. The adapter stores no
    /// data: other results are complete as soon as they are handed over.
    /// </summary>
    internal class UploadVerbResultWriter : DataSyncUploadContext
    {
        public UploadVerbResultWriter(SdiConnectivityAdapter adapter, DataContext context)
        {
            Adapter = adapter;
            Context = context;
        }

        public UploadVerbResultWriter(SdiDownloadContext downloadContext)
            : this(downloadContext.Adapter, downloadContext.Context)
        {
        }

        public SdiConnectivityAdapter Adapter { get; }

        public DataContext Context { get; private set; }

        private IServiceProvider Services { get; set; }

        private ISdiFileClient SdiFileClient => Services?.GetService<ISdiFileClient>();

        private IObjectStore ObjectStore => Services?.GetService<IObjectStore>();

        private ISdiKeyManager SdiKeyManager => Services?.GetService<ISdiKeyManager>();

        protected override Task OnInitialise(IServiceProvider serviceProvider)
        {
            Services = serviceProvider;
            return Task.FromResult(false);
        }

        public override Task UpdateContext(DataContext dataContext)
        {
            Context = dataContext;
            return Task.FromResult(false);
        }

        protected override async Task OnUploadResults(IEnumerable<IResult> results)
        {
            foreach (var result in results)
            {
                if (result is IVerbResult verbResult && verbResult.Verb != null
                    && SourceHelper.TryParseSource(verbResult.Verb.Verb, out var domain, out var scope))
                {
                    var fileState = FileProcessingState.Get(ObjectStore, Context.Dataset, domain, scope, verbResult.Verb.Location);
                    if (fileState != null && fileState.VerbStates.TryGetValue(verbResult.Verb.Uuid, out var verbState))
                    {
                        verbState.Response = JObject.FromObject(new
                        {
                            state = verbResult.State.ToString(),
                            id = verbResult.Id,
                            messages = (verbResult.Messages ?? new List<NotificationMessage>()).Select(m => new { message = m.Message, code = m.Code })
                        });
                        fileState.Save(ObjectStore);
                        if (fileState.IsComplete)
                        {
                            await UploadVerbResultFile(fileState);
                        }
                    }
                }
                result.OnUploadComplete();
            }
        }

        /// <summary>
        /// Hands the outcome of a file whose verbs all have their response (or of an invalid file)
        /// back to the service, once.
        /// </summary>
        public async Task UploadVerbResultFile(FileProcessingState fileState)
        {
            if (fileState.ResultUploaded)
            {
                return;
            }
            var outcome = new JObject
            {
                ["domain"] = fileState.Domain,
                ["scope"] = fileState.Scope,
                ["integrationId"] = fileState.IntegrationId,
                ["isInvalid"] = fileState.IsInvalid,
                ["results"] = new JArray(fileState.VerbStates.Values.Select(v => new JObject
                {
                    ["uuid"] = v.Id,
                    ["originatorIdentifier"] = v.Request?.OriginatorIdentifier,
                    ["response"] = v.Response
                }))
            };
            var file = new SdiFile { Domain = fileState.Domain, Scope = fileState.Scope, IntegrationId = fileState.IntegrationId, DownloadTrackingUrl = fileState.TrackingUrl };
            await SdiKeyManager.DoWithKey(SdiFileClient, async () =>
            {
                await SdiFileClient.PostTracking(file, outcome.ToString());
                return true;
            });
            fileState.ResultUploaded = true;
            fileState.Save(ObjectStore);
        }
    }
}
