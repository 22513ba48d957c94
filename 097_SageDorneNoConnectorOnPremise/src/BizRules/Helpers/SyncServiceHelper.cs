/*
 * Wraps sync-task and observability calls against a remote service, each scoped to a dataset. All
 * methods except UploadZipFile first ask SageIdServiceHelper for an access token with the same
 * fixed settings, build a client for the given environment carrying that bearer token, make one
 * call and log the outcome. The create, update and upload methods then report the outcome through
 * CreateObservabilityRequest, which builds a one-log JSON:API event and fetches a token and client
 * of its own. The class keeps no state: every call passes the full set of identity and environment
 * settings through, and result shapes differ from method to method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using WelreVo.NetStandard20;
using WelreVo.NetStandard20.Messages;
using WelreVo.NetStandard20.Models;
using JsonSerializer = System.Text.Json.JsonSerializer;


namespace Sage.DorneNo.Connector.OnPremise.BizRules.Helpers
{
    [ExcludeFromCodeCoverage]
    internal static class SyncServiceHelper
    {
        /// <summary>
        /// Starts an empty sync for the dataset and returns the service's response value, or null
        /// when the call fails. In both cases an observability event is posted before returning:
        /// "Sync Started" carrying the response on success, "Other" carrying the API error on
        /// failure.
        /// </summary>
        internal static async Task<SyncResponseMessage> CreateEmptySyncTask(Guid dataSetId, SyncRequestMessage syncRequest, string clientID, string scope, string audience, string domain, string defaultEmail, string deviceName, string contextHint, string environment, string environmentUrl, TokenStorageHelper tokenStorage, string SageIDWindowTitle, string credentialsExpiredWarningMessage, string webView2EnvironmentLocationPath, string textLocale, bool keepSessionOpened)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateEmptySyncTask)), "Starting");
            // A token is requested on every call and nothing in this class caches it, so any reuse
            // depends on tokenStorage and the token helper.
            var token = await SageIdServiceHelper.GetAccessToken(clientID, scope, audience, domain, tokenStorage, SageIDWindowTitle, false, defaultEmail, deviceName, contextHint,
                true, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateEmptySyncTask)), "Creating client");
            // The client is rebuilt per call from the environment name and URL, with the token as
            // its bearer credential.
            var client = PelmeLia.WithEnvironment(environment, environmentUrl).WithBearerToken(token);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateEmptySyncTask)), "Creating empty sync for dataset " + dataSetId);
            var createSyncResponse = await client.Sync.CreateEmptySync(dataSetId, syncRequest);
            if (createSyncResponse.Success)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateEmptySyncTask)), "Creating Observability Request");

                // The observability post is awaited before the value is returned, so its own token
                // fetch and request add to this method's duration; an unsuccessful post is only
                // logged.
                await CreateObservabilityRequest(dataSetId, "SyncTaskEvent", "Sync Started", clientID, scope, audience, domain, defaultEmail, deviceName, contextHint, environment, environmentUrl, tokenStorage, SageIDWindowTitle, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened, createSyncResponse.Value, null, null);

                return createSyncResponse.Value;
            }

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateEmptySyncTask)), "Creating Observability Request for failure");

            await CreateObservabilityRequest(dataSetId, "SyncTaskEvent", "Other", clientID, scope, audience, domain, defaultEmail, deviceName, contextHint, environment, environmentUrl, tokenStorage, SageIDWindowTitle, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened, null, createSyncResponse.ApiError, null);

            // Null is the only failure signal the caller gets; the error detail reaches only the
            // posted event and the logs.
            return null;
        }

        /// <summary>
        /// Returns the retrieved sync task as JSON text on success, but a plain message on failure,
        /// so callers must tell the two apart by content. For example, an error body of "not found"
        /// yields "Retrieve sync error: not found".
        /// </summary>
        internal static async Task<string> GetSyncTask(Guid syncTaskId, Guid dataSetId, string clientID, string scope, string audience, string domain, string defaultEmail, string deviceName, string contextHint, string environment, string environmentUrl, TokenStorageHelper tokenStorage, string SageIDWindowTitle, string credentialsExpiredWarningMessage, string webView2EnvironmentLocationPath, string textLocale, bool keepSessionOpened)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSyncTask)), "Starting");
            var token = await SageIdServiceHelper.GetAccessToken(clientID, scope, audience, domain, tokenStorage, SageIDWindowTitle, false, defaultEmail, deviceName, contextHint,
                true, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSyncTask)), "Creating client");
            var client = PelmeLia.WithEnvironment(environment, environmentUrl).WithBearerToken(token);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSyncTask)), "Retrieving Sync data for task " + syncTaskId + " in dataset " + dataSetId);
            // Unlike the create and update paths, this read posts no observability event.
            var syncData = await client.Sync.RetrieveSync(dataSetId, syncTaskId, "Details");
            if (syncData.Success)
            {
                // JsonSerializer is the System.Text.Json alias from the usings, not Newtonsoft, so
                // property naming follows System.Text.Json defaults and any attributes on the
                // model.
                var output = JsonSerializer.Serialize(syncData.Value);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSyncTask)), "Success. Data returned " + output);
                return output;
            }

            // Error content is used when present; otherwise the status's string form is appended.
            var errorMessage = "Retrieve sync error: " + (syncData?.Error?.Content ?? syncData.Status.ToString());

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(GetSyncTask)), "Error. Data returned " + errorMessage);

            return errorMessage;
        }

        /// <summary>
        /// Sends the update for the dataset and returns only whether the service accepted it. The
        /// response value or API error goes into a "Zip Sent" or "Other" observability event, never
        /// back to the caller.
        /// </summary>
        internal static async Task<bool> UpdateSyncTask(Guid dataSetId, UpdateSyncRequestModel data, string clientID, string scope, string audience, string domain, string defaultEmail, string deviceName, string contextHint, string environment, string environmentUrl, TokenStorageHelper tokenStorage, string SageIDWindowTitle, string credentialsExpiredWarningMessage, string webView2EnvironmentLocationPath, string textLocale, bool keepSessionOpened)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSyncTask)), "Starting");
            var token = await SageIdServiceHelper.GetAccessToken(clientID, scope, audience, domain, tokenStorage, SageIDWindowTitle, false, defaultEmail, deviceName, contextHint,
                true, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSyncTask)), "Creating client");
            var client = PelmeLia.WithEnvironment(environment, environmentUrl).WithBearerToken(token);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSyncTask)), "Updating sync task for dataset " + dataSetId);

            var syncTaskResult = await client.Sync.UpdateSync(dataSetId, data);
            if (syncTaskResult.Success)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSyncTask)), "Success. Creating observability request");
                await CreateObservabilityRequest(dataSetId, "SyncTaskEvent", "Zip Sent", clientID, scope, audience, domain, defaultEmail, deviceName, contextHint, environment, environmentUrl, tokenStorage, SageIDWindowTitle, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened, syncTaskResult.Value, null, null);
            }
            else
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UpdateSyncTask)), "Failure. Creating observability request");
                await CreateObservabilityRequest(dataSetId, "SyncTaskEvent", "Other", clientID, scope, audience, domain, defaultEmail, deviceName, contextHint, environment, environmentUrl, tokenStorage, SageIDWindowTitle, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened, null, syncTaskResult.ApiError, null);
            }

            return syncTaskResult.Success;
        }

        /// <summary>
        /// Pages through the dataset's sync tasks: tasksToSkip records are passed over and the next
        /// tasksToRetrieve are asked for, so skip 20 with retrieve 10 asks for the 21st to 30th.
        /// The result is JSON on success or a "Query sync error: " message otherwise, with the same
        /// error-content-then-status fallback as GetSyncTask.
        /// </summary>
        internal static async Task<string> QuerySyncTask(Guid dataSetId, string clientID, string scope, string audience, string domain, string defaultEmail, string deviceName, string contextHint, string environment, string environmentUrl, TokenStorageHelper tokenStorage, int tasksToSkip, int tasksToRetrieve, string SageIDWindowTitle, string credentialsExpiredWarningMessage, string webView2EnvironmentLocationPath, string textLocale, bool keepSessionOpened)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(QuerySyncTask)), "Starting");
            var token = await SageIdServiceHelper.GetAccessToken(clientID, scope, audience, domain, tokenStorage, SageIDWindowTitle, false, defaultEmail, deviceName, contextHint,
                true, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(QuerySyncTask)), "Creating client");
            var client = PelmeLia.WithEnvironment(environment, environmentUrl).WithBearerToken(token);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(QuerySyncTask)), "Query sync tasks for dataset " + dataSetId + " Skipping " + tasksToSkip + " records and returning the next " + tasksToRetrieve + " ones");
            var syncTasks = await client.Sync.QuerySyncs(dataSetId, null, null, tasksToSkip, tasksToRetrieve);
            if (syncTasks.Success)
            {
                var syncTasksRaw = JsonSerializer.Serialize(syncTasks.Value);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(QuerySyncTask)), "Success. Data returned " + Environment.NewLine + syncTasksRaw);

                return syncTasksRaw;
            }

            var errorMessage = "Query sync error: " + (syncTasks?.Error?.Content ?? syncTasks.Status.ToString());

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(QuerySyncTask)), "Error. Data returned " + errorMessage);

            return errorMessage;
        }

        /// <summary>
        /// Same flow and result contract as CreateEmptySyncTask, but it calls CreateBatchSync: the
        /// response value or null, with a "Sync Started" or "Other" observability event posted
        /// first.
        /// </summary>
        internal static async Task<SyncResponseMessage> CreateBatchSyncTask(Guid dataSetId, SyncRequestMessage syncRequest, string clientID, string scope, string audience, string domain, string defaultEmail, string deviceName, string contextHint, string environment, string environmentUrl, TokenStorageHelper tokenStorage, string SageIDWindowTitle, string credentialsExpiredWarningMessage, string webView2EnvironmentLocationPath, string textLocale, bool keepSessionOpened)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateBatchSyncTask)), "Starting");

            var token = await SageIdServiceHelper.GetAccessToken(clientID, scope, audience, domain, tokenStorage, SageIDWindowTitle, false, defaultEmail, deviceName, contextHint,
                true, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateBatchSyncTask)), "Creating client");
            var client = PelmeLia.WithEnvironment(environment, environmentUrl).WithBearerToken(token);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateBatchSyncTask)), "Create batch Sync for dataset " + dataSetId);
            var createBatchSyncResponse = await client.Sync.CreateBatchSync(dataSetId, syncRequest);
            if (createBatchSyncResponse.Success)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateBatchSyncTask)), "Success. Creating observability request");

                await CreateObservabilityRequest(dataSetId, "SyncTaskEvent", "Sync Started", clientID, scope, audience, domain, defaultEmail, deviceName, contextHint, environment, environmentUrl, tokenStorage, SageIDWindowTitle, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened, createBatchSyncResponse.Value, null, null);

                return createBatchSyncResponse.Value;
            }

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateBatchSyncTask)), "Failure. Creating observability request");

            await CreateObservabilityRequest(dataSetId, "SyncTaskEvent", "Other", clientID, scope, audience, domain, defaultEmail, deviceName, contextHint, environment, environmentUrl, tokenStorage, SageIDWindowTitle, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened, null, createBatchSyncResponse.ApiError, null);

            return null;
        }

        /// <summary>
        /// Uploads the caller's stream to requestUri and returns the client's boolean result. This
        /// client is built without WithBearerToken. The SageID settings and datasetId are used only
        /// for the follow-up observability event, which records "Zip Created" or "Other" with a
        /// fixed status text as its detail.
        /// </summary>
        internal static async Task<bool> UploadZipFile(string requestUri, Stream fileStream, Guid datasetId, string clientID, string scope, string audience, string domain, string defaultEmail, string deviceName, string contextHint, string environment, string environmentUrl, TokenStorageHelper tokenStorage, string SageIDWindowTitle, string credentialsExpiredWarningMessage, string webView2EnvironmentLocationPath, string textLocale, bool keepSessionOpened)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UploadZipFile)), "Starting");
            var client = PelmeLia.WithEnvironment(environment, environmentUrl);

            var streamContent = new StreamContent(fileStream);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UploadZipFile)), "Uploading zip file to " + requestUri);

            var result = await client.Sync.UploadZipFile(requestUri, streamContent);
            if (result)
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UploadZipFile)), "Success. Creating observability request");
                // With no sync response or error object on this path, the event takes its detail
                // from the onboardingStatus text.
                await CreateObservabilityRequest(datasetId, "SyncTaskEvent", "Zip Created", clientID, scope, audience, domain, defaultEmail, deviceName, contextHint, environment, environmentUrl, tokenStorage, SageIDWindowTitle, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened, null, null, "Zip uploaded successful");
            }
            else
            {
                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(UploadZipFile)), "Failure. Creating observability request");
                // Severity stays Info even for this failure, because no error object is passed;
                // only the "Other" type and the text mark it as failed.
                await CreateObservabilityRequest(datasetId, "SyncTaskEvent", "Other", clientID, scope, audience, domain, defaultEmail, deviceName, contextHint, environment, environmentUrl, tokenStorage, SageIDWindowTitle, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened, null, null, "Zip upload failed");
            }
            return result;
        }

        /// <summary>
        /// Posts an observability event built by the caller and returns the service's reply as
        /// System.Text.Json text, or null on failure. The error message is only written to the
        /// debug log.
        /// </summary>
        internal static async Task<string> CreateObservabilityEvent(Guid dataSetId, JsonApiDataModel<CreateEventMessage> observabilityRequest, string clientID, string scope, string audience, string domain, string defaultEmail, string deviceName, string contextHint, string environment, string environmentUrl, TokenStorageHelper tokenStorage, string SageIDWindowTitle, string credentialsExpiredWarningMessage, string webView2EnvironmentLocationPath, string textLocale, bool keepSessionOpened)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityEvent)), "Starting");
            var token = await SageIdServiceHelper.GetAccessToken(clientID, scope, audience, domain, tokenStorage, SageIDWindowTitle, false, defaultEmail, deviceName, contextHint,
                true, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityEvent)), "Creating client");
            var client = PelmeLia.WithEnvironment(environment, environmentUrl).WithBearerToken(token);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityEvent)), "Create observability request for " + dataSetId);

            var observabilityEvent = await client.Observability.CreateObservability(dataSetId, observabilityRequest);
            if (observabilityEvent.Success)
            {
                var output = JsonSerializer.Serialize(observabilityEvent.Value);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityEvent)), "Success. Data returned " + Environment.NewLine + output);

                return output;
            }

            var errorMessage = "Observability event creation error: " + (observabilityEvent?.Error?.Content ?? observabilityEvent.Status.ToString());

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityEvent)), "Error received " + errorMessage);

            return null;
        }

        /// <summary>
        /// Builds and posts one observability event describing a sync step. The detail comes from
        /// the first non-null optional input: a sync response gives camelCase JSON, Info severity
        /// and its Data.Id as the id. An error response gives camelCase JSON, Error severity and an
        /// empty id. Otherwise the onboardingStatus text is used, which may be null, with Info
        /// severity and an empty id.
        /// </summary>
        private static async Task CreateObservabilityRequest(Guid datasetId, string attributeType, string logType, string clientID, string scope, string audience, string domain, string defaultEmail, string deviceName, string contextHint, string environment, string environmentUrl, TokenStorageHelper tokenStorage, string SageIDWindowTitle, string credentialsExpiredWarningMessage, string webView2EnvironmentLocationPath, string textLocale, bool keepSessionOpened, SyncResponseMessage syncResponse = null, SageApiErroredModel<Error> errorResponse = null, string onboardingStatus = null)
        {
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityRequest)), "Starting");
            // Newtonsoft with camelCase property names produces the detail text, unlike the
            // System.Text.Json output that other methods in the class log and return.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            };

            var detail = string.Empty;
            var severity = "Info";
            var id = string.Empty;
            // When both a response and an error are given, the response wins and the error is
            // dropped.
            if (syncResponse is not null)
            {
                id = syncResponse.Data.Id;
                detail = JsonConvert.SerializeObject(syncResponse, settings);
            }
            else if (errorResponse is not null)
            {
                detail = JsonConvert.SerializeObject(errorResponse, settings);
                severity = "Error";
            }
            else
            {
                detail = onboardingStatus;
            }

            // The event carries exactly one log entry, although the model takes an array of them.
            var logs = new List<EventIncludeLog>();

            // The timestamp is UTC, but DateTime.ToString formats it with the current culture's
            // pattern, so its text varies with machine settings and carries no zone marker.
            var log = new EventIncludeLog
            {
                Id = id.ToString(),
                Type = logType,
                Attributes = new LogAttributesModel
                {
                    Detail = detail,
                    Severity = severity,
                    Timestamp = DateTime.UtcNow.ToString()
                }
            };
            logs.Add(log);

            var attributes = new EventAttributesTypeModel
            {
                EventType = attributeType,
                Logs = logs.ToArray()
            };

            // The relationship names the sync task by the same id as the log; on the error and
            // onboarding paths that id is an empty string.
            var relationship = new EventRelationshipModel
            {
                SyncTask = new JsonApiResourceHead
                {
                    Id = id.ToString(),
                    Type = "SyncTask"
                }
            };

            var eventData = new CreateEventMessage
            {
                Type = "Event",
                Attributes = attributes,
                Relationships = relationship
            };

            var observabilityRequest = new JsonApiDataModel<CreateEventMessage>
            {
                Data = eventData
            };

            // A second token fetch happens here even when the calling method has just fetched one,
            // because no token or client is passed in.
            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityRequest)), "Getting SageId Token");
            var token = await SageIdServiceHelper.GetAccessToken(clientID, scope, audience, domain, tokenStorage, SageIDWindowTitle, false, defaultEmail, deviceName, contextHint,
                true, credentialsExpiredWarningMessage, webView2EnvironmentLocationPath, textLocale, keepSessionOpened);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityRequest)), "Creating client");
            var client = PelmeLia.WithEnvironment(environment, environmentUrl).WithBearerToken(token);

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityRequest)), "Create observability in server for dataset " + datasetId);

            var observabilityEvent = await client.Observability.CreateObservability(datasetId, observabilityRequest);
            if (observabilityEvent.Success)
            {
                var output = JsonSerializer.Serialize(observabilityEvent.Value);

                LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityRequest)), "Success. Data returned " + Environment.NewLine + output);

                return;
            }

            // An unsuccessful post is only logged; nothing is thrown or returned, so the calling
            // method's own result stands.
            var errorMessage = "Observability request response: " + (observabilityEvent?.Error?.Content ?? observabilityEvent.Status.ToString());

            LoggerHelper.WriteDebugLine(LoggerHelper.GetCurrentMethodName(nameof(CreateObservabilityRequest)), "Error. Data returned " + errorMessage);
        }
    }
}
