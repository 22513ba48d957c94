/*
 * Turns SDI files into a JSON array of verb envelopes for one domain and scope, and tracks each
 * file's progress in the object store. Initialise must run first: the file client, object store
 * and key manager are all read from the stored service provider and are null until it is set.
 * OnDownloadVerbs lists files through a static cache that all instances share. For each matching
 * file it loads or builds a FileProcessingState. A complete state is handed to
 * UploadVerbResultWriter, and any other state has its unanswered requests written out. Every
 * file-client call goes through SdiKeyManager.DoWithKey.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sage.Data.Exchange.Engine;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.Sdi.Properties;
using Sage.Sdi.Client;
using SdiFile = Sage.Sdi.Client.File;
using IServiceProvider = Sage.Data.Exchange.Model.IServiceProvider;

namespace Sage.Data.Exchange.Sdi
{
    /// <summary>
    /// Provides access to the verb stream for the current <see cref="DataContext"/>
    /// </summary>
    internal class SdiDownloadContext : DataSyncDownloadContext, ISupportsAsyncInitialisation
    {
        /// <summary>
        /// Property read from each verb item to use as its originator identifier.
        /// </summary>
        private const string VerbIdentifierKey = "id";
        /// <summary>
        /// Lifetime of the shared file list, in minutes, counted from the moment it was last
        /// fetched.
        /// </summary>
        private const double SdiFileCacheValidityMins = 4;

        public SdiDownloadContext(SdiConnectivityAdapter adapter, DataContext context)
        {
            Adapter = adapter;
            Context = context;
        }

        public SdiConnectivityAdapter Adapter { get; set; }

        public DataContext Context { get; set; }

        protected IServiceProvider Services { get; private set; }

        protected ISdiFileClient SdiFileClient => Services?.GetService<ISdiFileClient>();

        protected IObjectStore ObjectStore => Services?.GetService<IObjectStore>();

        protected ISdiKeyManager SdiKeyManager => Services?.GetService<ISdiKeyManager>();

        /// <summary>
        /// Static, so one listing is shared by every instance of this class in the process until it
        /// expires.
        /// </summary>
        private static List<IdentifierBase> FileCache { get; set; }
        private static DateTimeOffset? FileCacheExpires { get; set; }

        /// <summary>
        /// Only stores the provider and completes at once; the service-based properties stay null
        /// until this has run.
        /// </summary>
        public Task Initialise(IServiceProvider serviceProvider)
        {
            Services = serviceProvider;
            return Task.FromResult(false);
        }
        
        protected override Task OnDisposeAsync()
        {
            return Task.FromResult(false);
        }

        protected override Task<string> OnDownloadVerbs()
        {
            return Task.FromResult("");
        }

        /// <summary>
        /// Returns an empty array "[]" when the source does not parse or no listed file matches its
        /// domain and scope.
        /// </summary>
        protected override async Task<string> OnDownloadVerbs(string source)
        {
           string verbContent = await WriteJsonToString(async writer =>
           {
              writer.WriteStartArray();
              try
              {
                 if (SourceHelper.TryParseSource(source, out var domain, out var scope))
                 {
                    foreach (var file in (await GetFileList()).Where(f => f.Domain == domain && f.Scope == scope))
                    {
                       // A stored state means the file was seen before, so it is neither
                       // downloaded nor parsed again.
                       var fileState = FileProcessingState.Get(ObjectStore, Context.Dataset, file.Domain, file.Scope, file.IntegrationId);
                       if (fileState == null)
                       {
                          // The listing gives only identifiers, so the full file record is fetched
                          // first, and its content is fetched from that record.
                          var completeFile = await SdiKeyManager.DoWithKey(SdiFileClient, async () => await SdiFileClient.GetFile(file));
                          using (var content = await SdiKeyManager.DoWithKey(SdiFileClient, async () => await SdiFileClient.GetFileContent(completeFile)))
                          {
                             fileState = CreateFileState(writer, completeFile, content);
                          }
                       }

                       // A complete file adds nothing to the output; its results are uploaded
                       // instead.
                       if (fileState.IsComplete)
                       {
                          await UploadCompleteFileState(fileState);
                       }
                       else
                       {
                          WriteStateToVerbEnvelope(writer, fileState);
                       }
                    }
                 }
              }
              finally
              {
                 // In the finally block, so the end of the array is written even when a step above
                 // throws.
                 writer.WriteEndArray();
              }
           });

           return verbContent;
        }
        
        /// <summary>
        /// Any parse failure is caught here and stored as an invalid state with no verbs rather
        /// than thrown to the caller.
        /// </summary>
        private FileProcessingState CreateFileState(JsonWriter writer, SdiFile file, Stream content)
        {
           var fileState = new FileProcessingState(Context.Dataset, file.Domain, file.Scope, file.IntegrationId)
           {
              TrackingUrl = file.DownloadTrackingUrl
           };

           try
           {
              JToken verbs;
              try
              {
                 using (var textReader = new StreamReader(content))
                 {
                    using (var jsonReader = new JsonTextReader(textReader))
                    {
                       verbs = JToken.ReadFrom(jsonReader);
                    }
                 }
              }
              catch (Exception ex)
              {
                 throw new SdiException(Resources.ErrorFileNotValidJson, "InvalidSdiFile", file, ex);
              }

              // Valid JSON that is not an array, such as a single object, is rejected the same way
              // as unreadable content.
              if (!(verbs is JArray verbArray))
              {
                 throw new SdiException(Resources.ErrorFileContentNotArray, "InvalidSdiFile", file, null);
              }

              foreach (var verb in verbArray)
              {
                 var createdEnvelope = CreateVerbEnvelope(file, verb);
                 // Each verb state is keyed by its envelope Uuid, which CreateVerbEnvelope
                 // guarantees is not Guid.Empty.
                 fileState.VerbStates.Add(createdEnvelope.Uuid,
                    new VerbProcessingState {Id = createdEnvelope.Uuid, Request = createdEnvelope});
              }
           }
           catch (Exception ex)
           {
              Log("CreateFileState", LogSeverity.Warn, string.Format(Resources.ErrorInvalidFileFromSdi, ex.Message),
                 ex: ex);
              fileState.IsInvalid = true;
              // Clears any verbs added before the failure, so an invalid file never yields a
              // partial set of requests.
              fileState.VerbStates.Clear();
           }

           // Saved in both the valid and the invalid case, so the stored state records the outcome
           // either way.
           fileState.Save(ObjectStore);
           return fileState;
        }

        private static VerbEnvelope CreateVerbEnvelope(SdiFile file, JToken item)
        {
           var verbEnvelope = new VerbEnvelope();

           // A new Guid is assigned only if the envelope's Uuid is still empty, and the hash below
           // depends on it.
           if (verbEnvelope.Uuid.Equals(Guid.Empty))
           {
              verbEnvelope.Uuid = Guid.NewGuid();
           }

           verbEnvelope.Verb = $"{file.Domain}.{file.Scope}";
           verbEnvelope.PayloadJson = item;
           verbEnvelope.Location = file.IntegrationId;
           verbEnvelope.OriginatorIdentifier = GetOriginatorId(verbEnvelope, item);
           verbEnvelope.Created = DateTime.UtcNow.ToString("o");
           verbEnvelope.ClientId = file.IntegrationId;
           verbEnvelope.UserId = file.IntegrationId;

           // Computed last, after every other field has been set.
           verbEnvelope.Hash = VerbEnvelopeValidationProxy.CalculateHash(verbEnvelope);
           return verbEnvelope;
        }

        private static string GetOriginatorId(VerbEnvelope verb, JToken item)
        {
           // For an item {"id":"A1"} this gives "A1"; if the property is missing, the envelope's
           // Uuid string is used instead.
           var originatorId = item[VerbIdentifierKey]?.Value<string>();
           return originatorId ?? verb.Uuid.ToString();
        }

        private void WriteStateToVerbEnvelope(JsonWriter writer, FileProcessingState fileState)
        {
           foreach (var state in fileState.VerbStates)
           {
              // Only requests with no response yet are written out again, so verbs that were
              // already answered are not sent twice.
              if (state.Value.Response == null)
              {
                 JObject.FromObject(state.Value.Request).WriteTo(writer);
              }
           }
        }

        private async Task<string> WriteJsonToString(Func<JsonWriter, Task> action)
        {
           using (var writer = new StringWriter())
           {
              using (var jsonWriter = new JsonTextWriter(writer))
              {
                 await action.Invoke(jsonWriter);
                 // The writer buffers its output, so it is flushed before the text is read from
                 // the StringWriter.
                 jsonWriter.Flush();

                 return writer.ToString();
              }
           }
        }

        private async Task UploadCompleteFileState(FileProcessingState fileState)
        {
           // A new writer is created and initialised for each complete file, using this context's
           // services.
           var verbWriter = new UploadVerbResultWriter(this);
           await verbWriter.Initialise(Services);
           await verbWriter.UploadVerbResultFile(fileState);
        }

        private void Log(string operation, LogSeverity severity, string message, DateTime? start = null,
           Exception ex = null)
        {
           // Duration stays zero unless a start time is passed in.
           var entry = new LogEntry
           {
              Message = message,
              ConnectivityAdapter = "Sage.Data.Exchange.Sdi",
              EngineType = nameof(SdiDownloadContext),
              Operation = operation,
              Severity = severity,
              Dataset = Context?.Dataset?.Identifier,
              StackTrace = ex != null ? ex.StackTrace : null,
              Duration = start.HasValue ? DateTime.UtcNow.Subtract(start.Value) : TimeSpan.Zero
           };

           // Services is used without a null check, so this needs Initialise to have run.
           Services.GetService<ILogWriter>()?.Write(entry);
        }

        private async Task<IEnumerable<IdentifierBase>> GetFileList()
        {
           // Refreshes when nothing is cached yet or the expiry has passed. A fetch at 10:00 sets
           // the expiry to 10:04, so calls before then reuse the same list.
           if (FileCache == null || (FileCacheExpires.HasValue && FileCacheExpires < DateTimeOffset.UtcNow))
           {
              FileCache = (await SdiKeyManager.DoWithKey(SdiFileClient, async () => await SdiFileClient.ListFiles()))
                 .ToList();
              FileCacheExpires = DateTimeOffset.UtcNow.AddMinutes(SdiFileCacheValidityMins);
           }

           return FileCache;
        }
    }
}
