/*
 * Pulls inbound sync records for one dataset from the network, turns each record into a flat ERP
 * update batch and hands the batches to the caller. StartListening builds the first query filter
 * from the context's last timestamp and, for stateful clients only, starts a background loop. That
 * loop pages through QuerySyncs, fetches each record's details through RetrieveSyncCall and maps
 * them with MapToFlatModel. CheckForUpdates runs a single query and retrieval on demand. The loop
 * and UpdateTimeStamp share the query filter field, and query outcomes and retrieval failures are
 * also written as observability events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using WelreVo.NetStandard20.Clients;
using WelreVo.NetStandard20.Enums;
using WelreVo.NetStandard20.Exception;
using WelreVo.NetStandard20.Messages;
using WelreVo.NetStandard20.Models;
using WelreVo.NetStandard20.Utilities;
using System.Text.Json;
using System.Threading;

namespace WelreVo.NetStandard20
{
    /// <summary>
    /// Holds one dataset's inbound polling state; stateful clients get results, errors and new
    /// timestamps through the events, while other clients get results from the array
    /// CheckForUpdates returns.
    /// </summary>
    public class InboundSyncFlow
    {
        #region Properties
        /// <summary>
        /// Supplies DatasetId for every call, LastTimeStamp for the first query window and the
        /// connection settings that decide polling frequency and client type; it is assigned only
        /// in the constructor.
        /// </summary>
        private SynchronisationContext _inboundSynchronisationContext;
        /// <summary>
        /// Only the loop's while condition and the throw after it read this token; volatile makes
        /// the background thread read the current reference each time.
        /// </summary>
        private volatile CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Both clients are built on the same PelmeLia instance in the constructor; because the
        /// setter is public, a client assigned later is the one the running loop uses on its next
        /// call.
        /// </summary>
        public SyncClient _sync { get; set; }
        /// <summary>
        /// Filter text the polling loop passes to QuerySyncs; StartListening, the loop and
        /// UpdateTimeStamp rewrite it with a new createdAt lower bound, while CheckForUpdates
        /// builds its own filter instead.
        /// </summary>
        private string _queryStatement { get; set; }
        /// <summary>
        /// Written only on the loop's success path; the loop overwrites the filter built from it
        /// after the delay, so its value mainly reaches subscribers through the OnUpdatedTimeStamp
        /// call that follows.
        /// </summary>
        private string _lastLocalTimeStamp { get; set; }

        public ObservabilityClient _observability { get; set; }

        public PelmeLia _apiCall { get; set; }

        #endregion

        #region Published Actions
        /// <summary>
        /// Callback for found sync batches.
        /// </summary>
        public event Action<ErpUpdateBatchSyncModel[]> OnDataReceived;

        /// <summary>
        /// Callback for error in query or retrieve sync calls.
        /// </summary>
        public event Action<SageApiErroredModel<Error>> OnErrorOccured;

        /// <summary>
        /// Callback for time Stamp update on client for whenever it receives data
        /// </summary>
        public event Action<string> OnUpdatedTimeStamp;
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public InboundSyncFlow(SynchronisationContext inboundSynchronisationContext, PelmeLia apiCall)
        {
            _inboundSynchronisationContext = inboundSynchronisationContext;
            _apiCall = apiCall;
            // The sync and observability clients share this wrapper, so both send their requests
            // through the same PelmeLia instance.
            _sync = new SyncClient(_apiCall);
            _observability = new ObservabilityClient(_apiCall);
            // Created once per instance; the polling loop checks this token before every cycle.
            cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Start Listening to incoming sync via polling / subscribe
        /// </summary>
        public async Task StartListening()
        {
            // submit log
            string logSourceMessage = $"Polling for the tenant started at {DateTime.UtcNow}";
            // The local log line adds the dataset id, which the network event below does not carry
            // in its message.
            WelreVo.NetStandard20.Utilities.LogUtility.InformationLog(logSourceMessage + $" for DatasetId {_inboundSynchronisationContext.DatasetId}");
            // The begin.polling event has no record id (null); the response from sending it is not
            // checked.
            var logTaskEvent = await ApiRequest.ObservabilityRequest.CreateObservabilityRequest(_inboundSynchronisationContext.DatasetId, null, "begin.polling", "SyncTaskEvent", "Info", logSourceMessage);
            var logResponse = await _observability.CreateObservability(_inboundSynchronisationContext.DatasetId, logTaskEvent);

            //for first time
            _queryStatement = $"operationtype eq 'fromNetwork' and createdAt ge {_inboundSynchronisationContext.LastTimeStamp}";

            // Clamped to at least 3; the loop waits interval * 10000 ms, so a configured 1 gives
            // 30 s between cycles and 6 gives 60 s.
            var _pollingFrequency = Math.Max(3, _inboundSynchronisationContext.Connection.InboundPollingFrequency);

            // Only stateful clients get the background loop; for other types this method only logs
            // and sets the filter, leaving CheckForUpdates to fetch data. StartQuerySync returns
            // at once, so this method completes while polling carries on.
            if (_inboundSynchronisationContext?.Connection?.ClientType == ClientType.Stateful)
                StartQuerySync(_pollingFrequency);
        }

        /// <summary>
        /// Query the sync from network apis.
        /// </summary>
        /// <param name="interval">The Interval to be called.</param>
        private void StartQuerySync(int interval)
        {
            // The task from Task.Run is neither stored nor awaited, so an exception escaping the
            // lambda ends polling without reaching StartListening's caller.
            Task.Run(async () =>
            {
                // Checked once per cycle, after the previous cycle's delay; a cancel during a
                // query or delay takes effect only when control comes back here.
                while (!cancellationTokenSource.Token.IsCancellationRequested)
                {
                    // Each cycle reads the window in pages of 10 records, starting from offset 0.
                    var allData = await _sync.QuerySyncs(_inboundSynchronisationContext.DatasetId, _queryStatement, order: null, offset: 0, limit: 10, fields: null, include: null);
                    // A null result or a failed query skips retrieval and paging and goes to the
                    // error log below; the filter is still moved forward after the delay.
                    if (allData != null && allData.Success)
                    {
                        // The count covers only this first page, so it is at most 10 even when
                        // more records match.
                        var logTaskEvent = await ApiRequest.ObservabilityRequest.CreateObservabilityRequest(_inboundSynchronisationContext.DatasetId, null, "fromNetwork.data.found", "FromNetworkSyncTaskEvent", "Info", $"Found total {allData?.Value?.Data?.Count()} incoming syncs");
                        _ = await _observability.CreateObservability(_inboundSynchronisationContext.DatasetId, logTaskEvent);
                        try
                        {
                            // The first page is processed before paging starts; any retrieval
                            // failure surfaces as SyncException, which abandons the remaining
                            // pages of this cycle.
                            _ = await RetrieveSyncCall(allData);
                            var pageOffset = 0;
                            // A full page of 10 means more may follow. Example with 23 matching
                            // records: offsets 0, 10 and 20 return 10, 10 and 3, and the 3 ends
                            // the loop. With exactly 20, the offset-20 query returns 0 records and
                            // that empty page still goes through RetrieveSyncCall.
                            while (allData?.Value?.Data?.Count() == 10)
                            {
                                pageOffset += 10;
                                allData = await _sync.QuerySyncs(_inboundSynchronisationContext.DatasetId, _queryStatement, order: null, offset: pageOffset, limit: 10, fields: null, include: null);
                                // A failed page query ends paging without any observability event,
                                // unlike a failed first query.
                                if (allData == null || !allData.Success) break;
                                _ = await RetrieveSyncCall(allData);
                            }
                        }
                        catch (SyncException)
                        {
                            // Only SyncException is caught, and RetrieveSyncCall converts every
                            // failure into one, so retrieval problems are logged here; an
                            // exception thrown by QuerySyncs while paging is not caught and ends
                            // the loop.
                            var retrievalFailedEvent = await ApiRequest.ObservabilityRequest.CreateObservabilityRequest(_inboundSynchronisationContext.DatasetId, null, "sync.task.retrieval.failed", "FromNetworkSyncTaskEvent", "Error", "Sync task retrieval failed");
                            _ = await _observability.CreateObservability(_inboundSynchronisationContext.DatasetId, retrievalFailedEvent);
                        }
                        // The new lower bound is the current UTC time minus one minute, written
                        // with seven fractional-second digits and a trailing Z; it is set whether
                        // retrieval succeeded or not.
                        _lastLocalTimeStamp = DateTime.UtcNow.AddMinutes(-1).ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ");
                        _queryStatement = $"operationtype eq 'fromNetwork' and createdAt ge {_lastLocalTimeStamp}";
                        // After a successful query subscribers get a stamp here and another one
                        // after the delay, so the event fires twice in such a cycle.
                        OnUpdatedTimeStamp?.Invoke(_lastLocalTimeStamp);
                    }
                    else
                    {
                        // Logs the HTTP status of the failed query; nothing is retrieved and
                        // OnErrorOccured is not raised for a query failure.
                        var logTaskEvent = await ApiRequest.ObservabilityRequest.CreateObservabilityRequest(_inboundSynchronisationContext.DatasetId, null, "fromNetwork.sync.query.failed", "FromNetworkSyncTaskEvent", "Error", $"Sync task query failed with {allData.Status}");
                        _ = await _observability.CreateObservability(_inboundSynchronisationContext.DatasetId, logTaskEvent);
                    }
                    // The stamp is taken before waiting, so the next window starts one minute
                    // before this moment and also covers records created during the delay; because
                    // of that one-minute overlap, a record fetched in this cycle can be returned
                    // again in the next one.
                    string updatedTimeStamp = DateTime.UtcNow.AddMinutes(-1).ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ");
                    // No token is passed to Task.Delay, so a cancel waits for the full delay to
                    // end.
                    await Task.Delay(interval * 10000);
                    // Replaces the filter set on the success path with the pre-delay stamp, so
                    // every next cycle queries from this point.
                    _queryStatement = $"operationtype eq 'fromNetwork' and createdAt ge {updatedTimeStamp}";
                    OnUpdatedTimeStamp?.Invoke(updatedTimeStamp);
                }
                // Reached only after cancellation, so it always throws OperationCanceledException
                // and ends the task with it.
                cancellationTokenSource.Token.ThrowIfCancellationRequested();
            });
        }

        /// <summary>
        /// Retrieve incoming sync one after another
        /// </summary>
        /// <param name="allData">The responses of Query Sync calls</param>
        /// <returns>Object Model containing the batch entity data</returns>
        private async Task<List<ErpUpdateBatchSyncModel>> RetrieveSyncCall(PelmeLiaResponse<PaginatedQueryResponseMessage<QuerySyncResponseMessage>> allData)
        {
            // Collects mapped batches in page order; for stateful clients it is emptied after the
            // event, so callers of that type get an empty list back.
            List<ErpUpdateBatchSyncModel> list = new List<ErpUpdateBatchSyncModel>();
            try
            {
                // Records are fetched sequentially, one request each; a null page or null Data
                // throws when enumerated, and the catch below turns that into SyncException.
                foreach (QuerySyncResponseMessage datum in allData?.Value?.Data)
                {
                    // Guid.Parse needs each record id in GUID form; a missing or malformed id
                    // throws and ends the whole page through the catch below.
                    var data = await _sync.RetrieveSync(_inboundSynchronisationContext.DatasetId, Guid.Parse(datum?.Id), "Details");
                    if (data.Success)
                    {
                        var jsonSerializerOptions = new JsonSerializerOptions()
                        {
                            PropertyNameCaseInsensitive = true,
                        };

                        // Each retrieved record becomes exactly one batch in the list.
                        var temp = await MapToFlatModel(data.Value);
                        list.Add(temp);
                    }
                    else if (data.Status == HttpStatusCode.Unauthorized)
                    {
                        // submit log
                        string logSourceMessage = $"Sync task retrieval failed with {data.Status}";

                        // A 401 is logged with the record id and stops the page without raising
                        // OnErrorOccured, unlike other failure statuses.
                        var createObservabilityModel = await ApiRequest.ObservabilityRequest.CreateObservabilityRequest(_inboundSynchronisationContext.DatasetId, datum.Id, "sync.task.retrieval.failed", "FromNetworkSyncTaskEvent", "Error", logSourceMessage);
                        var logResponse = await _observability.CreateObservability(_inboundSynchronisationContext.DatasetId, createObservabilityModel);

                        // This message never reaches callers: the catch below replaces it with the
                        // generic SyncException message.
                        throw new SyncException("The network denied calling this endpoint.");
                    }
                    else
                    {
                        // Subscribers get the API error before the failure is logged and the page
                        // stops; batches already mapped from this page are not delivered, because
                        // OnDataReceived fires only after the loop finishes.
                        OnErrorOccured?.Invoke(data.ApiError);
                        // submit log
                        var logTaskEvent = await ApiRequest.ObservabilityRequest.CreateObservabilityRequest(_inboundSynchronisationContext.DatasetId, datum.Id, "sync.task.retrieval.failed", "FromNetworkSyncTaskEvent", "Error", $"Sync task retrieval failed with {data.Status}");
                        var logResponse = await _observability.CreateObservability(_inboundSynchronisationContext.DatasetId, logTaskEvent);

                        throw new SyncException("There is an error occurred while retrieving sync data");
                    }

                }

                // For stateful clients the event fires once with every record retrieved in this call.
                if (_inboundSynchronisationContext?.Connection?.ClientType == ClientType.Stateful)
                    OnDataReceived?.Invoke(list.ToArray());

                // Cleared after the event, so a stateful caller of CheckForUpdates receives an
                // empty array and gets its results only from OnDataReceived.
                if (_inboundSynchronisationContext?.Connection?.ClientType == ClientType.Stateful) list.Clear();

                // Non-stateful clients get the mapped batches here instead, and no event is raised
                // for them.
                return list;
            }
            catch (System.Exception)
            {
                // Every exception, including one thrown by an OnDataReceived or OnErrorOccured
                // subscriber, is replaced by this one without the original as inner exception, so
                // callers see a single message.
                throw new SyncException("There is an error occurred while retrieving sync data");
            }
        }

        /// <summary>
        /// Check for updates on new available synchronised entities received via polling
        /// </summary>
        /// <returns>Object Model containing the batch entity data</returns>
        public async Task<ErpUpdateBatchSyncModel[]> CheckForUpdates()
        {
            // Built from the context's LastTimeStamp rather than the loop's filter, so repeated
            // calls query the same window unless that stamp changes.
            string tempqueryStatement = $"operationtype eq 'fromNetwork' and createdAt ge {_inboundSynchronisationContext.LastTimeStamp}";

            // Only the first page of at most 10 records is read; unlike the polling loop, there is
            // no paging here.
            var allData = await _sync.QuerySyncs(_inboundSynchronisationContext.DatasetId, tempqueryStatement, offset: 0, limit: 10);
            if (allData != null && allData.Success)
            {
                var foundTaskEvent = await ApiRequest.ObservabilityRequest.CreateObservabilityRequest(_inboundSynchronisationContext.DatasetId, null, "fromNetwork.data.found", "FromNetworkSyncTaskEvent", "Info", $"Found total {allData?.Value?.Data?.Count()} incoming syncs");
                _ = await _observability.CreateObservability(_inboundSynchronisationContext.DatasetId, foundTaskEvent);
                // Retrieval errors come back from RetrieveSyncCall as SyncException and are not
                // caught here. For stateful clients the returned array is empty, because
                // RetrieveSyncCall clears its list after raising OnDataReceived.
                var result = await RetrieveSyncCall(allData);
                return result.ToArray();
            }
            // Reached only when the query failed or returned null; the failure is logged and then
            // raised as SyncException.
            var failedTaskEvent = await ApiRequest.ObservabilityRequest.CreateObservabilityRequest(_inboundSynchronisationContext.DatasetId, null, "fromNetwork.sync.query.failed", "FromNetworkSyncTaskEvent", "Error", $"Sync task query failed with {allData.Status}");
            _ = await _observability.CreateObservability(_inboundSynchronisationContext.DatasetId, failedTaskEvent);
            throw new SyncException("There is an error occurred while retrieving sync data");
        }

        /// <summary>
        /// Does the same filter update as the polling loop does after each delay: it takes a lower
        /// bound of now minus one minute, then raises the event with that stamp. Nothing in it is
        /// awaited.
        /// </summary>
        private async Task UpdateTimeStamp()
        {
            string updatedTimeStamp = DateTime.UtcNow.AddMinutes(-1).ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ");
            _queryStatement = $"operationtype eq 'fromNetwork' and createdAt ge {updatedTimeStamp}";
            OnUpdatedTimeStamp?.Invoke(updatedTimeStamp);
        }

        /// <summary>
        /// Maps a source object schema to destination Model
        /// </summary>
        /// <returns>Mapped Model</returns>
        private async Task<ErpUpdateBatchSyncModel> MapToFlatModel(RetrieveSyncResponseMessage retrieveSyncResponse)
        {
            // Starts empty; which collections get filled depends on the first non-null
            // relationship in the order Invoices, Payments, Companies, and a response with none of
            // them comes back as this empty batch.
            ErpUpdateBatchSyncModel entity = new ErpUpdateBatchSyncModel();
            if (retrieveSyncResponse.Data.Relationships.Invoices != null)
            {
                List<InvoiceErpUpdateSyncModel> invoices = new List<InvoiceErpUpdateSyncModel>();
                List<CreditMemoAppliedErpUpdateSyncModel> allApplications = new List<CreditMemoAppliedErpUpdateSyncModel>();
                List<InvoiceLineErpUpdateSyncModel> allLines = new List<InvoiceLineErpUpdateSyncModel>();
                List<AttachmentErpUpdateModel> allAttachments = new List<AttachmentErpUpdateModel>();
                List<InvoiceUpdateAttributes> invoiceUpdates = new List<InvoiceUpdateAttributes>();
                // Lines, applications, attachments and the company id are written onto whichever
                // invoice was mapped last, or onto this instance, which the first invoice fills.
                InvoiceErpUpdateSyncModel invoiceErpUpdateSync = new InvoiceErpUpdateSyncModel();

                // Included items are read in order, so each line, application, attachment or
                // company item attaches to the invoice that precedes it.
                foreach (var invSyncData in retrieveSyncResponse.Included)
                {
                    // Each item is deserialized once in the generic invoice shape to read Type and
                    // Action, then again into the specific type for its branch.
                    var json = invSyncData as object;
                    InboundInvoiceSync invSync = ObjectToClass<InboundInvoiceSync>(json);
                    // An item whose Action is Update goes to InvoiceUpdates whatever its Type,
                    // because this test runs before the type branches.
                    if (invSync != null && invSync.Attributes?.Action != null && invSync.Attributes?.Action == "Update")
                    {
                        var invUpdateSync = ObjectToClass<InboundUpdateSyncModel>(json);
                        invoiceUpdates.Add(invUpdateSync?.Attributes);
                        entity.InvoiceUpdates = invoiceUpdates;
                    }
                    else if (invSync.Type == "Invoice" && invSync.Attributes != null)
                    {
                        // MapInvoiceSyncModel fills the instance passed in and returns it. Each
                        // Invoice item after the first gets its own instance and collections.
                        if (invoices.Count > 0)
                        {
                            invoiceErpUpdateSync = new InvoiceErpUpdateSyncModel();
                            // The previous invoice holds ToArray copies, so clearing these lists
                            // leaves its arrays intact and only resets the lists reused for the
                            // new invoice.
                            allLines.Clear();
                            allApplications.Clear();
                            allAttachments.Clear();
                        }
                        invoiceErpUpdateSync = MapInvoiceSyncModel(invSync, invoiceErpUpdateSync);
                        invoices.Add(invoiceErpUpdateSync);
                        entity.Invoices = invoices;
                    }
                    else if (invSync.Type == "InvoiceLine" && invSync.Attributes != null)
                    {
                        var invoiceLine = ObjectToClass<InvoiceLineSync>(json);
                        var lines = MapInvoiceLines(invoiceLine);
                        allLines.Add(lines);
                        // The array is copied again on every line, so the invoice always holds
                        // every line read after the previous invoice.
                        invoiceErpUpdateSync.InvoiceLines = allLines.ToArray();
                    }
                    else if (invSync.Type == "CreditMemoApplication" && invSync.Attributes != null)
                    {
                        var creditmemoapplication = ObjectToClass<CreditMemoApplicationSync>(json);
                        // Only the attributes are mapped; they are already in the output shape,
                        // and MapCreditMemoApplications copies them into a new instance.
                        var apls = MapCreditMemoApplications(creditmemoapplication.Attributes);
                        allApplications.Add(apls);
                        invoiceErpUpdateSync.Applications = allApplications.ToArray();
                    }
                    else if (invSync.Type == "Attachment" && invSync.Attributes != null)
                    {
                        // Deserialized straight into the output type, then copied field by field
                        // into a fresh instance.
                        var attachmentSync = ObjectToClass<AttachmentErpUpdateModel>(json);
                        var attachment = MapInvoiceAttachments(attachmentSync);
                        allAttachments.Add(attachment);
                        invoiceErpUpdateSync.Attachments = allAttachments.ToArray();
                    }
                    else if (invSync.Type == "Company")
                    {
                        // Sets the company id on the current invoice, replacing any value
                        // MapInvoiceSyncModel took from the invoice's relationships.
                        invoiceErpUpdateSync.CompanyNetworkId = Guid.Parse(invSync?.Id);
                    }
                }
            }
            else if (retrieveSyncResponse.Data.Relationships.Payments != null)
            {
                List<PaymentErpUpdateSyncModel> allPayments = new List<PaymentErpUpdateSyncModel>();
                PaymentErpUpdateSyncModel rootPayment = new PaymentErpUpdateSyncModel();
                List<PaymentAppliedErpUpdateSyncModel> allApplications = new List<PaymentAppliedErpUpdateSyncModel>();
                foreach (var payDynamic in retrieveSyncResponse.Included)
                {
                    // Type alone decides the branch; unlike the invoice branch, there is no Update
                    // check here.
                    var pay = ObjectToClass<InboundPaymentSync>(payDynamic);
                    if (pay.Type == "Payment" && pay.Attributes != null)
                    {
                        // Each Payment item becomes the new root, and the application and company
                        // items that follow attach to it.
                        rootPayment = MapPaymentSyncModel(pay.Attributes, pay.Attributes.Action);
                        allPayments.Add(rootPayment);
                        entity.Payments = allPayments;
                    }
                    else if (pay.Type == "PaymentApplication" && pay.Attributes != null)
                    {
                        var paymentApp = ObjectToClass<PaymentAppliedSync>(payDynamic);
                        var paymentApplication = MapPaymentApplications(paymentApp, pay.Attributes.Action);
                        allApplications.Add(paymentApplication);
                        rootPayment.PaymentApplications = allApplications.ToArray();
                    }
                    else if (pay.Type == "Company")
                    {
                        rootPayment.CompanyNetworkId = Guid.Parse(pay?.Id);
                    }
                }
            }
            else if (retrieveSyncResponse.Data.Relationships.Companies != null)
            {
                // Only items whose Action is Update are kept; any others are skipped without
                // error.
                List<CompanyUpdateModel> companyUpdatesList = new List<CompanyUpdateModel>();
                foreach (var companyUpdateDynamic in retrieveSyncResponse.Included)
                {
                    // Deserialization of inbound payload
                    var companyUpdateInboundSync = ObjectToClass<InboundCompanyUpdateSync>(companyUpdateDynamic);

                    // Check if payload is valid and is an update scenario
                    if (companyUpdateInboundSync?.Attributes?.Action != null && companyUpdateInboundSync?.Attributes?.Action == "Update")
                    {
                        // Deserialization of inbound payload
                        var companyUpdateSync = ObjectToClass<InboundCompanyUpdateSync>(companyUpdateDynamic);

                        // Dynamic Serialization of inbound payload.
                        var companyUpdatesDynamic = ObjectToClass<CompanyUpdates>(companyUpdateSync?.Attributes?.Updates);

                        // Mapping from inbound object to outbound class object
                        CompanyUpdateModel companyUpdateModel = new CompanyUpdateModel()
                        {
                            ErpKey = companyUpdateSync?.Attributes?.ErpKey,
                            Action = companyUpdateSync?.Attributes?.Action,
                            Updates = companyUpdatesDynamic
                        };
                        companyUpdatesList.Add(companyUpdateModel);

                        // Set the outbound model with company updates values
                        entity.CompanyUpdates = companyUpdatesList;
                    }
                }
            }

            // The same instance is returned whichever branch ran; collections of the other
            // branches are left unset by this method.
            return entity;
        }

        // mapping for payment sync
        #region Payment Mapping
        private PaymentErpUpdateSyncModel MapPaymentSyncModel(PaymentInboundAttributes paymentSync, string action)
        {
            // Always returns a new model; null attributes give an empty one instead of null.
            PaymentErpUpdateSyncModel paymentErpUpdateSyncModel = new PaymentErpUpdateSyncModel();
            if (paymentSync != null)
            {
                paymentErpUpdateSyncModel.NetworkId = paymentSync.PaymentId;
                paymentErpUpdateSyncModel.CompanyNetworkId = paymentSync.CompanyId;
                paymentErpUpdateSyncModel.ErpKey = paymentSync.ErpKey;
                paymentErpUpdateSyncModel.CompanyErpKey = paymentSync.CompanyErpKey;
                paymentErpUpdateSyncModel.BankAccountId = paymentSync.BankAccountId;
                paymentErpUpdateSyncModel.CompanyErpKey = paymentSync.CompanyErpKey;
                paymentErpUpdateSyncModel.TenderType = paymentSync.TenderType;
                paymentErpUpdateSyncModel.NetworkId = paymentSync.PaymentId;
                paymentErpUpdateSyncModel.CurrencyCode = paymentSync.CurrencyCode;
                paymentErpUpdateSyncModel.PaymentType = paymentSync.PaymentTypeCode;
                paymentErpUpdateSyncModel.PaymentDate = paymentSync.PaymentDate;
                paymentErpUpdateSyncModel.CurrencyRate = (decimal)paymentSync.CurrencyRate;
                paymentErpUpdateSyncModel.Action = "Create";
                paymentErpUpdateSyncModel.PaymentAmount = (decimal)paymentSync.PaymentAmount;
                paymentErpUpdateSyncModel.UnappliedAmount = (decimal)paymentSync.UnappliedAmount;
                paymentErpUpdateSyncModel.PostDate = paymentSync.PostDate;
                paymentErpUpdateSyncModel.Created = paymentSync.Created;
                paymentErpUpdateSyncModel.Modified = paymentSync.Modified;
                paymentErpUpdateSyncModel.ErpCreated = paymentSync.ErpCreated;
                paymentErpUpdateSyncModel.OnMatchAction = null;

            }
            return paymentErpUpdateSyncModel;
        }

        private PaymentAppliedErpUpdateSyncModel MapPaymentApplications(PaymentAppliedSync application, string action)
        {
            // A null application or null Attributes returns an empty model rather than null, so
            // the caller always has an item to add.
            PaymentAppliedErpUpdateSyncModel paymentAppliedErpUpdateModel = new PaymentAppliedErpUpdateSyncModel();
            if (application?.Attributes != null)
            {
                paymentAppliedErpUpdateModel.NetworkId = application?.Attributes?.NetworkId;
                paymentAppliedErpUpdateModel.ErpKey = application?.Attributes.ErpKey;
                paymentAppliedErpUpdateModel.PaymentErpKey = application?.Attributes?.PaymentErpKey;
                paymentAppliedErpUpdateModel.EntryNumber = application.Attributes.EntryNumber;
                paymentAppliedErpUpdateModel.PaymentNetworkId = application?.Attributes?.PaymentNetworkId;
                paymentAppliedErpUpdateModel.PaymentAppliedAmount = application.Attributes.PaymentAppliedAmount;
                paymentAppliedErpUpdateModel.InvoiceNetworkId = application.Attributes.InvoiceNetworkId;
                paymentAppliedErpUpdateModel.Action = "Create";
                paymentAppliedErpUpdateModel.ApplyToInvoiceDate = application.Attributes.ApplyToInvoiceDate;
                paymentAppliedErpUpdateModel.InvoiceErpKey = application.Attributes.InvoiceErpKey;
                paymentAppliedErpUpdateModel.Created = application.Attributes.Created;
                paymentAppliedErpUpdateModel.Modified = application.Attributes.Modified;
            }

            return paymentAppliedErpUpdateModel;
        }
        #endregion

        // Mapping for Invoice Sync
        #region Invoice Sync Mapping
        private InvoiceErpUpdateSyncModel MapInvoiceSyncModel(InboundInvoiceSync invoiceSync, InvoiceErpUpdateSyncModel invoiceErpUpdateSyncModel)
        {
            // Fills and returns the instance it is given, so the caller's reference and the result
            // are the same object.
            if (invoiceSync != null)
            {
                // Both ids must parse as GUIDs; an invoice with no company relationship passes
                // null to Guid.Parse and throws, which RetrieveSyncCall reports as SyncException.
                invoiceErpUpdateSyncModel.NetworkId = Guid.Parse(invoiceSync.Id);
                invoiceErpUpdateSyncModel.CompanyNetworkId = Guid.Parse(invoiceSync?.Relationships?.Companies?.Data?.FirstOrDefault()?.Id);
                // Receivable documents take the customer key, and any other type string takes the
                // vendor key into the same CustomerErpKey field. Example: InvoiceType "AR Credit
                // Memo" copies CustomerErpKey, while any other value copies VendorErpKey.
                if ((invoiceSync.Attributes.InvoiceType == "AR Invoice") || (invoiceSync.Attributes.InvoiceType == "AR Credit Memo"))
                {
                    invoiceErpUpdateSyncModel.CustomerErpKey = invoiceSync.Attributes.CustomerErpKey;
                }
                else
                {
                    invoiceErpUpdateSyncModel.CustomerErpKey = invoiceSync.Attributes.VendorErpKey;
                }
                invoiceErpUpdateSyncModel.ErpKey = invoiceSync.Attributes.ErpKey;
                invoiceErpUpdateSyncModel.CompanyErpKey = invoiceSync.Attributes.CompanyErpKey;
                invoiceErpUpdateSyncModel.CustomerNetworkId = invoiceSync.Attributes.CustomerId;
                invoiceErpUpdateSyncModel.CompanyErpKey = invoiceSync.Attributes.CompanyErpKey;
                invoiceErpUpdateSyncModel.ReferenceCode = invoiceSync.Attributes.InvoiceReferenceCode;
                invoiceErpUpdateSyncModel.InvoiceTypeCode = invoiceSync.Attributes.InvoiceType;
                invoiceErpUpdateSyncModel.CurrencyCode = invoiceSync.Attributes.CurrencyCode;
                invoiceErpUpdateSyncModel.TotalAmount = (decimal?)invoiceSync.Attributes.TotalAmount;
                invoiceErpUpdateSyncModel.SalesTaxAmount = (decimal?)invoiceSync.Attributes.SalesTaxAmount;
                invoiceErpUpdateSyncModel.DiscountAmount = (decimal?)invoiceSync.Attributes.DiscountAmount;
                invoiceErpUpdateSyncModel.OutstandingBalanceAmount = (decimal?)invoiceSync.Attributes.OutstandingBalanceAmount;
                invoiceErpUpdateSyncModel.InvoiceDate = invoiceSync.Attributes.InvoiceDate;
                invoiceErpUpdateSyncModel.PaymentDueDate = invoiceSync.Attributes.PaymentDueDate;
                invoiceErpUpdateSyncModel.Created = invoiceSync.Attributes.Created;
                invoiceErpUpdateSyncModel.IsDraft = invoiceSync.Attributes.IsDraft;
                invoiceErpUpdateSyncModel.OnHold = invoiceSync.Attributes.IsDraft;
                invoiceErpUpdateSyncModel.SalesTaxAmount = (decimal?)invoiceSync.Attributes.SalesTaxAmount;
                invoiceErpUpdateSyncModel.IsEInvoice = invoiceSync.Attributes.IsEInvoice;
                invoiceErpUpdateSyncModel.WorkflowStatusId = invoiceSync.Attributes.EInvoiceStatusId;
                invoiceErpUpdateSyncModel.Created = invoiceSync.Attributes.Created;
                invoiceErpUpdateSyncModel.Modified = invoiceSync.Attributes.Modified;
                // TaxSummary is stored as serialized JSON text; a null summary serializes to the
                // text null.
                string taxSummary = JsonSerializer.Serialize(invoiceSync?.Attributes?.TaxSummary);
                invoiceErpUpdateSyncModel.TaxSummary = taxSummary;
                invoiceErpUpdateSyncModel.OnMatchAction = null;
            }

            return invoiceErpUpdateSyncModel;
        }

        private InvoiceLineErpUpdateSyncModel MapInvoiceLines(InvoiceLineSync invoiceLines)
        {
            // Returns a new model even for null input; values are copied as they are, with
            // AccountNo renamed to AccountNumber.
            InvoiceLineErpUpdateSyncModel lineModel = new InvoiceLineErpUpdateSyncModel();
            if (invoiceLines != null)
            {
                lineModel.InvoiceNetworkId = invoiceLines?.Attributes?.InvoiceNetworkId;
                lineModel.ReportingDate = invoiceLines?.Attributes?.ReportingDate;
                lineModel.AccountNumber = invoiceLines?.Attributes?.AccountNo;
                lineModel.Description = invoiceLines?.Attributes?.Description;
                lineModel.LineNumber = invoiceLines?.Attributes?.LineNumber;
                lineModel.ProductCode = invoiceLines?.Attributes?.ProductCode;
                lineModel.Quantity = invoiceLines?.Attributes?.Quantity;
                lineModel.UnitMeasureCode = invoiceLines?.Attributes?.UnitMeasureCode;
                lineModel.UnitPrice = invoiceLines?.Attributes?.UnitPrice;
                lineModel.TotalAmount = invoiceLines?.Attributes?.TotalAmount;
                lineModel.Created = invoiceLines?.Attributes?.Created;
                lineModel.Modified = invoiceLines?.Attributes?.Modified;

            }
            return lineModel;
        }

        private AttachmentErpUpdateModel MapInvoiceAttachments(AttachmentErpUpdateModel attribute)
        {
            // Copies into a fresh instance, so the mapped attachment is a separate object from the
            // deserialized one.
            AttachmentErpUpdateModel attachment = new AttachmentErpUpdateModel();
            if (attribute != null)
            {
                attachment.InvoiceNetworkId = attribute.InvoiceNetworkId;
                attachment.NetworkId = attribute.NetworkId;
                attachment.FileName = attribute.FileName;
                attachment.FileExt = attribute.FileExt;
                attachment.AttachmentType = attribute.AttachmentType;
                attachment.Origin = attribute.Origin;
                attachment.Created = attribute.Created;
                attachment.Modified = attribute.Modified;
            }

            return attachment;
        }

        private CreditMemoAppliedErpUpdateSyncModel MapCreditMemoApplications(CreditMemoAppliedErpUpdateSyncModel attribute)
        {
            // Copies into a fresh instance, so the mapped application is a separate object from
            // the deserialized attributes.
            CreditMemoAppliedErpUpdateSyncModel app = new CreditMemoAppliedErpUpdateSyncModel();
            if (attribute != null)
            {
                app.InvoiceNetworkId = attribute.InvoiceNetworkId;
                app.ErpKey = attribute.ErpKey;
                app.InvoiceErpKey = attribute.InvoiceErpKey;
                app.InvoiceNetworkId = attribute.InvoiceNetworkId;
                app.CreditMemoInvoiceErpKey = attribute.CreditMemoInvoiceErpKey;
                app.EntryNumber = attribute.EntryNumber;
                app.ApplyToInvoiceDate = attribute.ApplyToInvoiceDate;
                app.CreditMemoAppliedAmount = attribute.CreditMemoAppliedAmount;
                app.Created = attribute.Created;
                app.Modified = attribute.Modified;
            }
            return app;
        }
        #endregion
        /// <summary>
        /// Converts a loosely typed item into TSourceSyncModel by turning it into text with
        /// ToString and parsing that text as JSON. It therefore works only when ToString yields
        /// JSON, as it does for a System.Text.Json JsonElement that holds an object.
        /// </summary>
        public TSourceSyncModel ObjectToClass<TSourceSyncModel>(object item)
        {
            TSourceSyncModel targetModel = default(TSourceSyncModel);
            try
            {
                // Null input throws ArgumentNullException, which the catch rethrows unchanged.
                if (item == null)
                {
                    throw new ArgumentNullException("item");
                }
                // Case-insensitive matching lets payload names that differ from the property names
                // only in case fill the properties.
                var jsonSerializerOptions = new JsonSerializerOptions()
                {
                    PropertyNameCaseInsensitive = true,
                };

                string json = item.ToString();
                // An empty string skips parsing and returns default(TSourceSyncModel); text that
                // is not valid JSON makes the deserializer throw, and the catch rethrows that
                // exception.
                if (!string.IsNullOrEmpty(json) && !string.IsNullOrEmpty(json))
                {
                    targetModel = System.Text.Json.JsonSerializer.Deserialize<TSourceSyncModel>(json, jsonSerializerOptions);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return targetModel;
        }
    }
}
