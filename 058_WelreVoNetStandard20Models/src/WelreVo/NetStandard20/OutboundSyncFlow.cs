/*
 * Pushes locally prepared data to the remote network through one sync at a time. Start asks the
 * sync client for an empty sync and records it in dcSyncs as an OngoingSync. The AppendData
 * overloads write CSV files through FileUtilities into FilePath/DatasetId/SyncId and remember that
 * folder in tempPath. Push zips that folder, uploads the zip to the attachment URL returned by
 * Start, and updates the sync. For stateful connections it then starts a background poll that
 * reports step changes through OnSyncStatusChanged. The intended order is Start, then one or more
 * AppendData calls, then Push, and most steps also post an observability event.
 */
using WelreVo.NetStandard20.ApiRequest;
using WelreVo.NetStandard20.Clients;
using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Exception;
using WelreVo.NetStandard20.Messages;
using WelreVo.NetStandard20.Models;
using WelreVo.NetStandard20.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace WelreVo.NetStandard20
{
    /// <summary>
    /// OutboundSync will push data to CLOUD Platform as from Data Connector
    /// </summary>
    public class OutboundSyncFlow
    {
        /// <summary>
        /// Supplies FilePath, DatasetId and Connection, which hold the client type, polling
        /// frequency and bearer token read throughout the flow.
        /// </summary>
        private SynchronisationContext _synchronisationContext;
        /// <summary>
        /// Its token is the only stop condition of the polling loop started by StartPolling.
        /// </summary>
        private volatile CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Keyed by the sync id string from the create response. Start adds an entry and may remove
        /// an open one, Push sets IsDataSent and clears IsOpenForData, and polling sets StepName
        /// and IsFinalised. Writes in Start and the polling snapshot take a lock on the dictionary
        /// itself.
        /// </summary>
        private Dictionary<string, OngoingSync> dcSyncs;
        /// <summary>
        /// Start resets this flag; the batch and export-mapping overloads set it after writing.
        /// While it is true, the AppendData overloads skip folder setup and reuse the current
        /// tempPath.
        /// </summary>
        private bool _isBatchCreated;
        /// <summary>
        /// Holds 0 or 1. StartPolling swaps it with Interlocked so that at most one polling task
        /// runs, and the task's continuation sets it back to 0.
        /// </summary>
        private int _pollingStarted;
        public SyncClient _sync { get; set; }
        public FileUtilities _fileUtilities { get; set; }
        public ObservabilityClient _observability { get; set; }
        public FileUploadClient _fileUpload { get; set; }
        public PelmeLia _apiCall { get; set; }
        public FileUploadApi _fileUploadApi { get; set; }
        /// <summary>
        /// Event is triggered when the sync status has changed
        /// </summary>
        public event Action<RetrieveSyncResponseMessage> OnSyncStatusChanged;

        /// <summary>
        /// Eventh is triggered when sync has error
        /// </summary>
        public event Action<SageApiErroredModel<Error>> OnErrorOccured;

        /// <summary>
        /// Folder of the current sync's files, set by AppendData and read by Push, CreateZipFile
        /// and Purge; it stays empty until the first AppendData call.
        /// </summary>
        string tempPath = string.Empty;
        /// <summary>
        /// Initializes a new instance of outbound sync
        /// </summary>
        /// <param name="synchronisationContext">
        /// Define basic synchronisation context
        /// </param>
        /// <param name="apiCall">
        /// Api client used for the calls
        /// </param>
        public OutboundSyncFlow(SynchronisationContext synchronisationContext, PelmeLia apiCall)
        {
            _synchronisationContext = synchronisationContext;
            _apiCall = apiCall;
            // The sync and observability clients are both built on the same api call client passed
            // in here.
            _sync = new SyncClient(_apiCall);
            _observability = new ObservabilityClient(_apiCall);
            _fileUtilities = new FileUtilities();
            _fileUpload = new FileUploadClient(_fileUploadApi);
            // One token source serves the whole instance; no member recreates it after
            // cancellation.
            cancellationTokenSource = new CancellationTokenSource();
            dcSyncs = new Dictionary<string, OngoingSync>();
        }

        /// <summary>
        /// Starts the outbound sync by creating an empty sync
        /// </summary>
        /// This method is used to fetch data in the network
        /// <returns>
        /// This method will return a sync id and other information on basis of the sync
        /// </returns>
        public async Task<PelmeLiaResponse<SyncResponseMessage>> Start(bool cancelRunningOne)
        {
            // Reused for every observability event this method sends.
            JsonApiDataModel<CreateEventMessage> observabilityPayload = null;
            // Clearing the flag makes the next AppendData call rebuild the folder path for the new
            // sync instead of reusing the previous sync's tempPath.
            _isBatchCreated = false;
            // Checked before anything else, because the permission probe and every later folder
            // path are built from FilePath.
            if (_synchronisationContext.FilePath == null)
            {
                LogUtility.InformationLog("Exception : The file path is not defined in Synchronization context");
                throw new FileException("The file path is not defined.");
            }
            // At most one sync may be open for data at a time unless the caller asks for the open
            // one to be dropped.
            if (dcSyncs.Any(r => r.Value.IsOpenForData) && cancelRunningOne == false)
            {
                LogUtility.InformationLog("Exception : The sync cannot be started as there is an open sync awaiting for data");
                throw new SyncException("The sync cannot be started as there is an open sync awaiting for data.");
            }
            if (cancelRunningOne)
            {
                if (dcSyncs.Any(r => r.Value.IsOpenForData))
                {
                    // Only the first open sync found is removed and purged; with the check above
                    // there is normally just one.
                    string key = dcSyncs.FirstOrDefault(r => r.Value.IsOpenForData).Key;
                    lock (dcSyncs) { dcSyncs.Remove(key); }
                    // Purge returns void, so Start carries on without waiting for the file
                    // deletion to finish.
                    Purge(Guid.Parse(key));
                }
            }
            // Returned as it stands if an exception occurs before the create call assigns a
            // response.
            PelmeLiaResponse<SyncResponseMessage> syncResponse = new PelmeLiaResponse<SyncResponseMessage>();
            try
            {
                // A write-then-read probe in FilePath. A failure is only logged, so sync creation
                // still goes ahead; the probe file sample.txt is left in place.
                try
                {
                    LogUtility.InformationLog("Checking for read and write permission for file path mention in Synchronization context");
                    File.WriteAllText(_synchronisationContext.FilePath + "/sample.txt", "Test");
                    File.ReadLines(_synchronisationContext.FilePath + "/sample.txt");
                }
                catch (System.Exception)
                {
                    LogUtility.InformationLog("Exception : FileAccessPermission : The file path does not have read, write and delete permission.");
                }
                LogUtility.InformationLog("Calling create empty sync API from SNAPI");
                // The create payload is built for a full sync.
                var createEmptySyncPayload = await SyncRequest.CreateEmptySyncMessage("Full");
                syncResponse = await _sync.CreateEmptySync(_synchronisationContext.DatasetId, createEmptySyncPayload, null, null);
                // An unsuccessful response is reported to the error event and observability, but
                // execution continues to the Unauthorized check below.
                if (syncResponse.Success == false)
                {                  
                    // Subscribers receive the raw API error. The observability event that follows
                    // may carry a null sync id, since a failed response may have no data.
                    OnErrorOccured?.Invoke(syncResponse?.ApiError);
                    string error = JsonSerializer.Serialize(syncResponse.ApiError);
                    observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, syncResponse.Value?.Data?.Id, "toNetwork.sync.initiated", "SyncTaskEvent", "Error", error);
                    await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                    syncResponse.Error = new ErrorResult() { Title = "SyncException", Content = "There is an error occurred while creating new sync" };
                    LogUtility.InformationLog("failed to create empty sync API from SNAPI");
                    LogUtility.InformationLog(error);
                }

                // This check runs even after the failure branch above, so an Unauthorized status
                // replaces the Error set there with an Unauthorized title.
                if (syncResponse.Status == System.Net.HttpStatusCode.Unauthorized)
                {
                    string error = JsonSerializer.Serialize(syncResponse.ApiError);
                    observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, syncResponse.Value?.Data?.Id, "toNetwork.sync.initiated", "SyncTaskEvent", "Error", error);
                    await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                    syncResponse.Error = new ErrorResult() { Title = "Unauthorized", Content = "The network denied calling this endpoint" };
                    LogUtility.InformationLog("failed to create empty sync API from SNAPI");
                    LogUtility.InformationLog("Unauthorized: The network denied calling this endpoint");
                    LogUtility.InformationLog(error);
                }

                // Failed responses return here, before anything is recorded in dcSyncs.
                if (syncResponse.Success == false)
                {
                    return syncResponse;
                }
                // Dictionary.Add throws on a duplicate id. That exception, like any other in this
                // try block, is handled by the catch below.
                lock (dcSyncs) { dcSyncs.Add(syncResponse.Value.Data.Id, new OngoingSync { Id = syncResponse.Value.Data.Id, Status = syncResponse.Value.Data.Attributes.Status, ApiResponse = syncResponse }); }
                string message = $"The sync for dataset: {_synchronisationContext.DatasetId} with Id: {syncResponse.Value.Data.Id} was started at {DateTime.UtcNow}";
                observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, syncResponse.Value.Data.Id, "toNetwork.sync.initiated", "SyncTaskEvent", "Info", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                LogUtility.InformationLog($"The sync for dataset: {_synchronisationContext.DatasetId} with Id: {syncResponse.Value.Data.Id} was started at {DateTime.UtcNow}");

                
            }
            catch(System.Exception ex)
            {
                // Every exception from the try block lands here, including API, observability and
                // dictionary errors, and all of them are reported under the FileAccessPermission
                // title with the exception message.
                syncResponse.Error = new ErrorResult() { Title = "FileAccessPermission", Content = ex.Message };
                LogUtility.InformationLog("Exception : FileAccessPermission : The file path does not have read, write and delete permission.");
            }
            LogUtility.InformationLog("Create empty sync process is completed");
            LogUtility.InformationLog("**********************************************************");
            return syncResponse;
        }

        /// <summary>
        /// Append batch related data in the existing csv file
        /// </summary>
        /// This method is used to append the data to csv file for batch mode
        /// <param name="batchRequest">
        /// Pass the BatchSyncModel
        /// </param>
        /// <returns>
        /// Return boolean as true if the record is added successfully and validationerror Dictionary if any
        /// </returns>
        public async Task<(bool IsSuccess, Dictionary<string, HashSet<string>> ValidationErrors)> AppendData(BatchSyncModel batchRequest)
        {
            LogUtility.InformationLog("Started AppendData process for Batch request");
            bool result = false;
            Dictionary<string, HashSet<string>> dcValidationErrors = new Dictionary<string, HashSet<string>>();
            // Unlike the generic overload, a null request is thrown straight away without posting
            // an observability event.
            if (batchRequest == null)
            {
                LogUtility.InformationLog("Exception : Batch request data is null");
                throw new ArgumentNullException(nameof(batchRequest));
            }
            // This overload finds the sync by the id in the request, not by the IsOpenForData
            // flag, so it can write to a sync that Push has already sent.
            if (!dcSyncs.ContainsKey(batchRequest.SyncTaskId.ToString()))
            {
                LogUtility.InformationLog("Exception : There is no ongoing sync found which is awaiting for data");
                throw new SyncException("There is no ongoing sync found which is awaiting for data");
            }
            // A key can exist with a null value only if something stored null under it; this
            // guards that case separately from a missing key.
            if (dcSyncs[batchRequest.SyncTaskId.ToString()] == null)
            {
                LogUtility.InformationLog("Exception : No sync exist to push data to, please start a fresh sync");
                throw new InvalidOperationException("No sync exist to push data to, please start a fresh sync.");
            }
            string message;
            try
            {
                // Folder setup runs only for the first batch after Start. Later calls write into
                // the tempPath already chosen, even if batchRequest carries a different
                // SyncTaskId.
                if (_isBatchCreated == false)
                {
                    // Both branches end with FilePath/DatasetId/SyncTaskId in place. For example,
                    // FilePath "/data", dataset d and sync s give "/data/d/s", and the dataset
                    // level is created first when it is missing.
                    if (!System.IO.Directory.Exists(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString())))
                    {
                        System.IO.Directory.CreateDirectory(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString()));
                        LogUtility.InformationLog($"Created directory in file path : {Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString())}");
                        if (!System.IO.Directory.Exists(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), batchRequest.SyncTaskId.ToString())))
                        {
                            System.IO.Directory.CreateDirectory(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), batchRequest.SyncTaskId.ToString()));
                            LogUtility.InformationLog($"Created directory in file path : {Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), batchRequest.SyncTaskId.ToString())}");
                        }
                    }
                    else
                    {
                        if (!System.IO.Directory.Exists(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), batchRequest.SyncTaskId.ToString())))
                        {
                            System.IO.Directory.CreateDirectory(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), batchRequest.SyncTaskId.ToString()));
                            LogUtility.InformationLog($"Created directory in file path : {Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), batchRequest.SyncTaskId.ToString())}");
                        }
                    }
                    // Set here so that Push and Purge later act on the same folder.
                    tempPath = Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), batchRequest.SyncTaskId.ToString());
                }
                // FileUtilities writes the batch CSV files into the folder using the context.
                await _fileUtilities.CreateBatchImport(tempPath, batchRequest,_synchronisationContext);
                message = $"The batch csv files were created for dataset: {_synchronisationContext.DatasetId} for Id: {batchRequest.SyncTaskId} was started at {DateTime.UtcNow}";
                var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, batchRequest.SyncTaskId.ToString(), "toNetwork.data.append", "SyncTaskEvent", "Info", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                // Set only after the files are written and the event is posted, so a failed first
                // attempt repeats folder setup on the next call.
                _isBatchCreated = true;
                // This overload never fills dcValidationErrors, so it always returns an empty
                // dictionary.
                result = true;
                LogUtility.InformationLog(message);
            }
            catch (System.Exception ex)
            {
                message = $"The batch csv files failed for dataset: {_synchronisationContext.DatasetId} for Id: {batchRequest.SyncTaskId} at {DateTime.UtcNow} with message:{ex.Message}";
                // If posting this error event throws, that exception propagates instead of the
                // FileException below.
                var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, batchRequest.SyncTaskId.ToString(), "toNetwork.data.append", "SyncTaskEvent", "Error", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                LogUtility.InformationLog(message);
                // Callers see only the original message wrapped in a FileException; the original
                // exception is not attached.
                throw new FileException(ex.Message);
            }
            LogUtility.InformationLog("Append batch data process is completed");
            LogUtility.InformationLog("**********************************************************");
            return (result, dcValidationErrors);
        }

        /// <summary>
        /// Append IoutboundSyncModel data in the existing csv file
        /// </summary>
        /// This method is used to append the data to csv file
        /// <param name="transactions">
        /// Pass the List<IOutboundSyncModel> which are used to given lines in the file
        /// </param>
        /// <param name="syncTaskId">
        /// Sync Id with which the data needs to be appended.
        /// </param>
        /// <returns>
        /// Return boolean as true if the record is added successfully and validationerror Dictionary if any
        /// </returns>
        public async Task<(bool IsSuccess, Dictionary<string, HashSet<string>> ValidationErrors)> AppendData<T>(List<T> transactions, Guid syncTaskId) where T : IOutboundSyncModel
        {
            LogUtility.InformationLog("Started AppendData process for appending records in existing csv file");
            Dictionary<string, HashSet<string>> dcValidationErrors = new Dictionary<string, HashSet<string>>();
            bool result = false;
            // A null list is reported to observability before the exception is thrown.
            if (transactions == null)
            {
                string nullDataMessage = $"Cannot append data as the data is null";
                var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, syncTaskId.ToString(), "toNetwork.data.append", "SyncTaskEvent", "Error", nullDataMessage);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                LogUtility.InformationLog("Exception : Cannot append data as the request data is null");
                throw new ArgumentNullException(nameof(transactions));
            }
            // Takes the first sync open for data, whatever syncTaskId says; when none is open the
            // default pair has a null Value. syncTaskId is used only for the folder path and the
            // event ids.
            KeyValuePair<string, OngoingSync> dataAwaitingSync = dcSyncs.Where(c => c.Value.IsOpenForData).FirstOrDefault();
            if (dataAwaitingSync.Value == null)
            {
                string noSyncMessage = "Cannot append data as the there is no sync task initiated or is deleted";
                var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, syncTaskId.ToString(), "toNetwork.data.append", "SyncTaskEvent", "Error", noSyncMessage);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                LogUtility.InformationLog("Exception : No sync exist to append data to, please start a fresh sync");
                throw new InvalidOperationException("No sync exist to append data to, please start a fresh sync.");
            }

            string message;
            
            try
            {
                // This overload never sets _isBatchCreated. Until a batch or mapping call sets it,
                // every call repeats these checks and reassigns tempPath.
                if (_isBatchCreated == false)
                {
                    if (!System.IO.Directory.Exists(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString())))
                    {
                        System.IO.Directory.CreateDirectory(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString()));
                        if (!System.IO.Directory.Exists(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), syncTaskId.ToString())))
                        {
                            System.IO.Directory.CreateDirectory(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), syncTaskId.ToString()));
                            LogUtility.InformationLog($"Created directory in file path : {Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString())}");
                        }
                    }
                    else
                    {
                        if (!System.IO.Directory.Exists(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), syncTaskId.ToString())))
                        {
                            System.IO.Directory.CreateDirectory(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), syncTaskId.ToString()));
                            LogUtility.InformationLog($"Created directory in file path : {Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString())}");
                        }
                    }
                    // The folder is FilePath/DatasetId/syncTaskId, so it matches the batch
                    // overload's folder only when the same id is passed.
                    tempPath = Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), syncTaskId.ToString());
                }
                // The validation errors come from FileUtilities and are passed back to the caller
                // unchanged.
                dcValidationErrors = await _fileUtilities.AppendSyncData<T>(tempPath, transactions);
                // The message names the open sync's Id, while the event below is tagged with
                // syncTaskId.
                message = $"Data added for dataset: {_synchronisationContext.DatasetId} for {typeof(T)} with {transactions.Count} records for Id: {dataAwaitingSync.Value.Id}";
                var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, syncTaskId.ToString(), "toNetwork.data.append", "SyncTaskEvent", "Info", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                result = true;
                LogUtility.InformationLog(message);
            }
            catch (System.Exception ex)
            {
                // Every failure, including FileUtilities and observability errors, is posted as an
                // event and then rethrown as a FileException.
                message = $"Cannot append data, request failed with exception: {ex.Message}";
                var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, syncTaskId.ToString(), "toNetwork.data.append", "SyncTaskEvent", "Error", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                LogUtility.InformationLog(message);
                throw new FileException(ex.Message);
            }
            LogUtility.InformationLog("Append record data process is completed");
            LogUtility.InformationLog("**********************************************************");
            return (result, dcValidationErrors);
        }

        /// <summary>
        /// Append export mapping data in the existing csv file
        /// </summary>
        /// This method is used to create the export mapping csv files
        /// <param name="batchRequest">
        /// Pass the ExportConfigurationModel
        /// </param>
        /// <param name="syncId">
        /// Sync Id with which the data needs to be appended.
        /// </param>
        /// <returns>
        /// Return boolean as true if the record is added successfully and validationerror Dictionary if any
        /// </returns>
        public async Task<(bool IsSuccess, Dictionary<string, HashSet<string>> ValidationErrors)> AppendData(ExportConfigurationModel batchRequest, Guid syncId)
        {
            LogUtility.InformationLog("Started AppendData process for export mapping");
            bool result = false;
            Dictionary<string, HashSet<string>> dcValidationErrors = new Dictionary<string, HashSet<string>>();
            if (batchRequest == null)
            {
                LogUtility.InformationLog("Exception : Cannot append data as the request data is null");
                throw new ArgumentNullException(nameof(batchRequest));
            }
            // As in the batch overload, the sync is found by the given id rather than by its
            // open-for-data flag.
            if (!dcSyncs.ContainsKey(syncId.ToString()))
            {
                LogUtility.InformationLog("Exception : There is no ongoing sync found which is awaiting for data");
                throw new SyncException("There is no ongoing sync found which is awaiting for data");
            }
            if (dcSyncs[syncId.ToString()] == null)
            {
                LogUtility.InformationLog("Exception : No sync exist to push data to, please start a fresh sync");
                throw new InvalidOperationException("No sync exist to push data to, please start a fresh sync.");
            }
            string message;
            try
            {
                if (_isBatchCreated == false)
                {
                    // The same FilePath/DatasetId/SyncId layout as the other overloads, built once
                    // and reused for both checks.
                    string syncFolder = Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString(), syncId.ToString());
                    if (!System.IO.Directory.Exists(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString())))
                    {
                        System.IO.Directory.CreateDirectory(Path.Combine(_synchronisationContext.FilePath, _synchronisationContext.DatasetId.ToString()));
                    }
                    // Creating the sync folder after ensuring the dataset folder gives the same
                    // two-level result as the batch overload, with fewer branches.
                    if (!System.IO.Directory.Exists(syncFolder))
                    {
                        System.IO.Directory.CreateDirectory(syncFolder);
                        LogUtility.InformationLog($"Created directory in file path : {syncFolder}");
                    }
                    tempPath = syncFolder;
                }
                // FileUtilities writes the export mapping files into the sync folder.
                await _fileUtilities.CreateExportMapping(tempPath, batchRequest, _synchronisationContext);
                message = $"The batch csv files were created for dataset: {_synchronisationContext.DatasetId} for Id: {syncId} was started at {DateTime.UtcNow}";
                // This event is built from fixed labels and passes "AppendData" in the argument
                // the other overloads fill with the sync id.
                var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, "AppendData", "batch wise csv files created", null, "Info", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                // Setting the flag here means a later batch or record append reuses this folder
                // without setup.
                _isBatchCreated = true;
                result = true;
                LogUtility.InformationLog(message);
            }
            catch (System.Exception ex)
            {
                message = $"The batch csv files failed for dataset: {_synchronisationContext.DatasetId} for Id: {syncId} at {DateTime.UtcNow} with message:{ex.Message}";
                var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, "AppendData", "batch wise csv files created", null, "Error", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                LogUtility.InformationLog(message);
                throw new FileException(ex.Message);
            }
            LogUtility.InformationLog("Append record data process is completed");
            LogUtility.InformationLog("**********************************************************");
            return (result, dcValidationErrors);
        }

        /// <summary>
        /// Zip and upload the appended data, then update the sync so the network starts processing it
        /// </summary>
        public async Task<OngoingSync> Push()
        {
            LogUtility.InformationLog("Started Update sync process");
            if (dcSyncs == null && dcSyncs.Any())
            {
                LogUtility.InformationLog("Exception : No sync Id found, please create empty sync");
                throw new InvalidOperationException("No sync Id found, please create empty sync");
            }
            // Picks the first recorded sync not yet sent. When none qualifies, the default pair's
            // null Value leads to the exception below.
            var dataAwaitingSync = dcSyncs.FirstOrDefault(c => c.Value.IsDataSent == false);
            if (dataAwaitingSync.Value == null)
            {
                LogUtility.InformationLog("Exception : No sync exist to push data to, please start a fresh sync");
                throw new InvalidOperationException("No sync exist to push data to, please start a fresh sync.");
            }
            // The attachments come from the create response stored by Start; ObjectToType throws
            // if Included is null.
            var attachmentRequestCollection = dataAwaitingSync.Value.ApiResponse.Value.Included;
            AttachmentMessage[] attachments = ObjectToType<AttachmentMessage>(attachmentRequestCollection);
            LogUtility.InformationLog("Creating zip file");
            var observabilityPayload = new JsonApiDataModel<CreateEventMessage>();
            // CreateZipFile zips tempPath and uploads the zip, and false means the upload failed.
            // A folder with no CSV files throws a FileException from inside the call instead.
            if ((await CreateZipFile(tempPath)) == false)
            {
                observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, dataAwaitingSync.Value.Id, "toNetwork.data.zip.upload", "SyncTaskEvent", "Error", "Failed to create the zip");
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                LogUtility.InformationLog("Exception : There is an error occurred while uploading file");
                throw new SyncException("There is an error occurred while uploading file");
            }
            observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, dataAwaitingSync.Value.Id, "toNetwork.data.zip.upload", "SyncTaskEvent", "Info", "Zip created successfully");
            await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
            LogUtility.InformationLog($"Update sync process started for DatasetId {_synchronisationContext.DatasetId} and sync id {dataAwaitingSync.Value.Id}");
            // The update names the first attachment's id, or null when the response carried none.
            var updateSyncUploadCompletedPayload = await SyncRequest.CreateUpdateSyncMessage(dataAwaitingSync.Value.Id, attachments.FirstOrDefault()?.Id);
            var response = await _sync.UpdateSync(_synchronisationContext.DatasetId, updateSyncUploadCompletedPayload, null, null);
            // A failed update throws, so the flags at the end stay unchanged and a later Push
            // picks the same sync again.
            if (response.Success == false)
            {
                string message = $"An error occurred for tenant: {_synchronisationContext.DatasetId} for id: {dataAwaitingSync.Value.Id}, below details" + Environment.NewLine;
                message += JsonSerializer.Serialize(response.ApiError);
                observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, dataAwaitingSync.Value.Id, "toNetwork.data.zip.upload", "SyncTaskEvent", "Error", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                LogUtility.InformationLog(message);
                throw new SyncException("There is an error occurred while sync update");
            }
            // Reached only for responses marked successful, so this throws only when a successful
            // response carries an Unauthorized status.
            if (response.Status == System.Net.HttpStatusCode.Unauthorized)
            {
                string message = $"An error occurred for tenant: {_synchronisationContext.DatasetId} for id: {dataAwaitingSync.Value.Id}, below details" + Environment.NewLine;
                message += JsonSerializer.Serialize(response.ApiError);
                observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, dataAwaitingSync.Value.Id, "toNetwork.data.zip.upload", "SyncTaskEvent", "Error", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                LogUtility.InformationLog(message);
                throw new SyncException("The network denied calling this endpoint.");
            }
            string infoMessage = $"Data has been sent for tenant: {_synchronisationContext.DatasetId} with id: {dataAwaitingSync.Value.Id} and sync is started";
            observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, dataAwaitingSync.Value.Id, "toNetwork.data.zip.upload", "SyncTaskEvent", "Info", infoMessage);
            await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
            LogUtility.InformationLog(infoMessage);
            // Only stateful connections poll for status; a null Connection or any other client
            // type skips polling.
            if (_synchronisationContext.Connection?.ClientType == ClientType.Stateful)
            {
                LogUtility.InformationLog("Polling started for Outbound sync process");
                StartPolling(_synchronisationContext.Connection.OutboundPollingFrequency);
            }
            // Set only after a successful update: the sync leaves the open state and becomes
            // eligible for polling.
            dataAwaitingSync.Value.IsDataSent = true;
            dataAwaitingSync.Value.IsOpenForData = false;
            return dataAwaitingSync.Value;
        }

        /// <summary>
        /// Helper method to convert the object array into desired typed object array.
        /// </summary>
        /// <typeparam name="TSourceSyncModel">
        /// Typed which should object convert to.
        /// </typeparam>
        /// <param name="objects">
        /// The object array.
        /// </param>
        /// <returns>
        /// Typed object collection.
        /// </returns>
        private TSourceSyncModel[] ObjectToType<TSourceSyncModel>(Object[] objects)
        {
            // A null array throws; null items are not checked, and ToString on one throws a
            // NullReferenceException.
            if (objects == null)
            {
                throw new ArgumentNullException(nameof(objects));
            }
            // Case-insensitive matching lets camel-case JSON fill Pascal-case properties.
            JsonSerializerOptions options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            var transactions = new List<TSourceSyncModel>();
            foreach (var item in objects)
            {
                // Relies on each item's ToString yielding the JSON text of the object. Items whose
                // text is empty are skipped, so the result can be shorter than the input, but it
                // keeps the input order.
                var json = item.ToString();
                if (!String.IsNullOrEmpty(json))
                {
                    transactions.Add(JsonSerializer.Deserialize<TSourceSyncModel>(json, options));
                }
            }
            return transactions.ToArray();
        }

        /// <summary>
        /// Start polling the SNAPI and check for sync status
        /// </summary>
        /// <param name="interval">
        /// Polling frequency
        /// </param>
        private void StartPolling(int interval)
        {
            // Sets the flag to 1 only if it was 0. For example, a second Push while polling runs
            // sees 1 and returns without starting another task.
            if (Interlocked.CompareExchange(ref _pollingStarted, 1, 0) != 0)
            {
                return;
            }
            // The task runs in the background and is not awaited. The continuation resets the flag
            // whether the task completes, is cancelled or faults, so a later Push can start
            // polling again.
            Task.Run(async () =>
            {
                while (!cancellationTokenSource.Token.IsCancellationRequested)
                {
                    List<KeyValuePair<string, OngoingSync>> dataAwaitingSync;
                    // Copies the matching entries under the lock, so the awaits below iterate a
                    // snapshot rather than the live dictionary.
                    lock (dcSyncs)
                    {
                        // Only syncs that Push has sent and that have not reached the Finalized
                        // step are queried.
                        dataAwaitingSync = dcSyncs.Where(c => c.Value.IsDataSent && c.Value.IsFinalised == false).ToList();
                    }
                    foreach (var data in dataAwaitingSync)
                    {
                        // Requests the Details include for each sync, one call per sync per round.
                        var retrieveSyncResponse = await _sync.RetrieveSync(_synchronisationContext.DatasetId, Guid.Parse(data.Value.Id), "Details", null, null);
                        if (retrieveSyncResponse.Success == false)
                        {
                            string message = $"ToNetwork sync task query failed with {retrieveSyncResponse.Status}";
                            var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, data.Value.Id, "sync.task.retrieval.failed", "SyncTaskEvent", "Error", message);
                            await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                            LogUtility.InformationLog($"{message} for DatasetId {_synchronisationContext.DatasetId.ToString()} and sync id {data.Value.Id}");
                            // A failed retrieval skips only this sync for the current round;
                            // polling continues for every sync.
                            continue;
                        }
                        // Throwing here faults the background task and stops polling for every
                        // sync. The continuation still resets _pollingStarted.
                        if (retrieveSyncResponse.Status == System.Net.HttpStatusCode.Unauthorized)
                        {
                            string message = $"ToNetwork sync task query failed with {retrieveSyncResponse.Status}";
                            var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, data.Value.Id, "sync.task.retrieval.failed", "SyncTaskEvent", "Error", message);
                            await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                            LogUtility.InformationLog($"{message} for DatasetId {_synchronisationContext.DatasetId.ToString()} and sync id {data.Value.Id}");
                            throw new SyncException("The network denied calling this endpoint.");
                        }
                        // Events fire only when the step differs from the last one seen, so
                        // repeated rounds at the same step stay silent. The stored OngoingSync
                        // objects are updated in place, which the dictionary also sees.
                        if (retrieveSyncResponse.Value.Data.Attributes.StepName != data.Value.StepName)
                        {
                            string message = "ToNetwork sync task retrieval success";
                            var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, data.Value.Id, "sync.task.retrieval.failed"
                            , "SyncTaskEvent", "Info", message);
                            await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
                            LogUtility.InformationLog($"{message} for DatasetId {_synchronisationContext.DatasetId.ToString()} and sync id {data.Value.Id}");
                            data.Value.StepName = retrieveSyncResponse.Value.Data.Attributes.StepName;
                            // Once the step is Finalized the sync drops out of the next snapshot,
                            // and it is not polled again.
                            data.Value.IsFinalised = retrieveSyncResponse.Value.Data.Attributes.StepName == SyncStep.Finalized;
                            OnSyncStatusChanged?.Invoke(retrieveSyncResponse.Value);
                        }
                    }
                    // The wait is interval × 10000 milliseconds, so an interval of 3 pauses 30000
                    // ms, or 30 seconds. Above 214748 the int product overflows to a negative
                    // value, which Task.Delay rejects with an exception.
                    await Task.Delay(interval * 10000);

                }
                // Reached only after cancellation ends the loop; this throws an
                // OperationCanceledException, so the task ends cancelled.
                cancellationTokenSource.Token.ThrowIfCancellationRequested();
            }).ContinueWith(_ => Interlocked.Exchange(ref _pollingStarted, 0));
        }

        /// <summary>
        /// trigger OnSyncStatusChanged event
        /// </summary>
        /// <param name="syncResponse">
        /// Retrieve sync message in the response of Sync status retrieval
        /// </param>
        private void InvokeOnSyncStatusChanged(RetrieveSyncResponseMessage syncResponse)
        {
            // Writes only the new step name to the console; it does not raise the event.
            Console.WriteLine($"Sync status changed to {syncResponse.Data.Attributes.StepName}");
        }

        /// <summary>
        /// Purge all the temporary files created in the Temp folder
        /// </summary>
        /// <param name="syncTaskId">
        /// Sync Id with which the data needs to be appended.
        /// </param>
        public async void Purge(Guid syncTaskId)
        {
            try
            {
                if (cancellationTokenSource.Token.IsCancellationRequested)
                {
                    cancellationTokenSource.Cancel();
                }
                // Deletes only files directly inside tempPath, including any data.zip; subfolders
                // and the folder itself remain.
                if (Directory.GetFiles(tempPath).Length != 0)
                {
                    string[] files = Directory.GetFiles(tempPath);
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, such as a missing folder or a locked file, is reported as an
                // observability event rather than thrown, because the method returns void.
                string message = "Purging failed with error:" + ex.Message;
                var observabilityPayload = await ObservabilityRequest.CreateObservabilityRequest(_synchronisationContext.DatasetId, syncTaskId.ToString(), "sync.task.purging", "SyncTaskEvent", "Error", message);
                await _observability.CreateObservability(_synchronisationContext.DatasetId, observabilityPayload);
            }
        }

        /// <summary>
        /// Create the zip file
        /// </summary>
        /// This method will create zip file to upload it
        /// <returns>
        /// zip file which required to be uploaded
        /// </returns>
        public async Task<bool> CreateZipFile(string filePath)
        {
            // At least one CSV file is required, but the loop below zips every file in the folder,
            // not only CSVs.
            if (Directory.GetFiles(filePath, "*.csv").Length == 0)
            {
                LogUtility.InformationLog("Exception : Data cannot be found at location, data is not created or manually deleted");
                throw new FileException("Data cannot be found at location, data is not created or manually deleted");
            }
            string[] files = Directory.GetFiles(filePath);
            // The zip is written inside the same folder it packs.
            string zipFilePath = filePath + "/data.zip";
            bool result = false;
            LogUtility.InformationLog("File count in .zip : " + files.Length);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // leaveOpen true keeps memoryStream usable after the archive is disposed.
                // Disposing the archive at the end of this block writes the zip's central
                // directory, so the save must come after the block.
                using (ZipArchive archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
                {
                    foreach (var item in files)
                    {
                        // Get the file name from the path
                        string fileName = Path.GetFileName(item);
                        // Add the file to the zip archive
                        archive.CreateEntryFromFile(item, fileName);
                        Console.WriteLine($"Added {fileName} to the zip archive.");
                        LogUtility.InformationLog($"Added {fileName} to the zip archive");
                    }
                }
                // The result is the upload outcome, not just whether the file was written.
                result = await SaveMemoryStreamToFile(memoryStream, zipFilePath);
            }
            // Logged for both outcomes; a false result is handled by Push.
            LogUtility.InformationLog("File upload process successful");
            return result;
        }

        /// <summary>
        /// Save packaged data in the zip file
        /// </summary>
        /// This method will save data as .zip file
        /// <param name="memoryStream">
        /// MemoryStream of the file
        /// </param>
        /// <param name="filePath">
        /// Path to create the file
        /// </param>
        private async Task<bool> SaveMemoryStreamToFile(MemoryStream memoryStream, string filePath)
        {
            LogUtility.InformationLog("File upload process started");
            // Rewinds the stream, since after writing the archive its position is at the end and
            // the copy would otherwise write nothing.
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
            // Create a file stream and save the memory stream data to it
            FileStream fileStream = new FileStream(filePath, System.IO.FileMode.Create);
            memoryStream.CopyTo(fileStream);
            // Rewinds the file stream so the upload sends the zip from its first byte.
            fileStream.Position = 0;
            if (dcSyncs == null && dcSyncs.Any())
            {
                LogUtility.InformationLog("Exception : No sync Id found, please create empty sync");
                throw new InvalidOperationException("No sync Id found, please create empty sync");
            }
            // Chooses the sync the same way Push does, first not yet sent, so both use the same
            // attachment list.
            var dataSyncKVP = dcSyncs.FirstOrDefault(c => c.Value.IsDataSent == false);
            if (dataSyncKVP.Value == null)
            {
                LogUtility.InformationLog("Exception : No sync exist to push data to, please start a fresh sync");
                throw new InvalidOperationException("No sync exist to push data to, please start a fresh sync.");
            }
            var attachmentRequestCollection = dataSyncKVP.Value.ApiResponse.Value.Included;
            AttachmentMessage[] attachments = ObjectToType<AttachmentMessage>(attachmentRequestCollection);
            StreamContent streamContent = new StreamContent(fileStream);
            bool fileUploadResponse = false;
            try
            {
                // Uploads to the first attachment's upload URL with the connection's bearer token.
                // Any exception, including a missing attachment or URL, is caught and logged, so
                // the method returns false instead of throwing.
                fileUploadResponse = await FileUploadApi
                .SetSyncContext(_synchronisationContext, null)
                .WithBearerToken(_synchronisationContext.Connection.Token)
                .FileUpload.UploadZipFile(attachments.FirstOrDefault()?.Attributes?.UploadUrl.ToString(), streamContent);
                LogUtility.InformationLog("File uploaded successfully");
            }
            catch (System.Exception ex)
            {
                LogUtility.InformationLog("Exception occur while uploading file in blob : " + ex.Message);
            }
            // Released after the upload attempt, whatever its outcome.
            fileStream.Dispose();
            return fileUploadResponse;
        }

        /// <summary>
        /// Retrieve the synchronisation status and data validation for the given sync Id
        /// </summary>
        /// <param name="datasetId">
        /// Dataset id from which the sync needs to be retrieved
        /// </param>
        /// <param name="include">
        /// retrieve the details object as a part of data
        /// </param>
        /// <param name="syncId">
        /// syncId needs to be retrieved
        /// </param>
        public async Task<PelmeLiaResponse<RetrieveSyncResponseMessage>> RetrieveSync(Guid datasetId, Guid syncId, string include = null)
        {
            // Forwards to the sync client using the dataset id held in the synchronisation context
            // and the given include value, with null for the last two arguments.
            return await _sync.RetrieveSync(_synchronisationContext.DatasetId, syncId, include, null, null);
        }

        /// <summary>
        /// Query sync based on Dataset Id
        /// </summary>
        /// <param name="datasetId">
        /// Dataset id for which the sprecific attribute needs to be queried
        /// </param>
        /// <param name="filter">
        /// filter any specific sync attribute
        /// </param>
        /// <param name="order">
        /// order the fetched data in the list
        /// </param>
        /// <param name="skip">
        /// skip the count of result needs to be fetched
        /// </param>
        /// <param name="take">
        /// take the count of result needs to be fetched
        /// </param>
        public async Task<PelmeLiaResponse<PaginatedQueryResponseMessage<QuerySyncResponseMessage>>> QuerySync(Guid datasetId, string filter = null, string order = null, int skip = 0, int take = 1, string include = null)
        {
            // Forwards to the sync client with the context's dataset id. With the default take of
            // 1 only a single sync is returned.
            return await _sync.QuerySyncs(_synchronisationContext.DatasetId, filter, order, skip, take, null, include);
        }
    }
}
