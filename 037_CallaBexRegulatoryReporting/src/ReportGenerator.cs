/*
 * Drives a report request against a remote service through an RRClient, while derived classes
 * supply credentials, dates, the report type and the data uploads. A generation run moves
 * ProcesingState through Preparing, Uploading, Processing, Receiving and Completed. Along the way
 * it builds a TransformDataRequest, takes an execution context from the derived class, lets the
 * derived class upload data (each upload is appended to the request's file list), asks the client
 * to transform, then requests a one-time URL and wraps its links in a ReportHandler. Listing,
 * polling and deletion later read that handler's polling URL and reuse the execution context
 * stored by the most recent run. Each Internal_ operation refuses to start unless the state is
 * NotGenerated or Completed, and results are both returned and raised through events, with the
 * public wrappers catching failures and raising EventReportError.
 */
using CallaBex.RegulatoryReporting.Utils;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.IO;
using CallaBex.RegulatoryReporting.Models;
using CallaBex.RegulatoryReporting.Interfaces;
using CallaBex.RegulatoryReporting.Extensions;
using CallaBex.RegulatoryReporting.Enums;

namespace CallaBex.RegulatoryReporting
{
    public abstract class ReportGenerator
    {
        /// <summary>
        /// Callback signatures for the events below; most end events are raised from a finally
        /// block of their operation, so they fire on failure too, usually with a null or default
        /// result.
        /// </summary>
        public delegate void DelegateReportGeneratorEnd(ReportGenerator reportGenerator, ReportHandler report);
        public delegate void DelegateGetUrlsForGeneratedFiles(ReportGenerator reportGenerator, ReportHandler report, List<SRRFileInfo> SRRFilesInfo);
        public delegate void DelegateReportDownloadFileEnd(ReportGenerator reportGenerator, string fullPathToFile, int countFilesDownloaded, int totalFilesToDownload);
        public delegate void DelegateReportDownloadAllFilesEnd(ReportGenerator reportGenerator, string pathToSave, int countFilesDownloaded, int totalFilesToDownload);
        public delegate void DelegateReportDeleteTaskEnd(ReportGenerator reportGenerator, bool result);
        public delegate void DelegateReportError(ReportGenerator reportGenerator, Exception theException);
        public delegate void DelegateReportGetReport(ReportGenerator reportGenerator, ReportHandler report);

        protected const string DEFAULT_PARAM_BUSINESS_ID = "CallaBex.SharedComponent";
        protected const string DEFAULT_PARAM_COMPANY_ID = "CallaBex";
        protected const string DEFAULT_PARAM_USER_ID = "CallaBex.RegulatoryReporting";
        protected const string DEFAULT_PARAM_API_KEY = "";
        /// <summary>
        /// Client used for every network step; GetHttpStatusCode tolerates a null client, but every
        /// other use dereferences it directly.
        /// </summary>
        private readonly RRClient SrrcClient = null;

        public event DelegateReportGeneratorEnd EventReportGeneratorEnd;
        public event DelegateGetUrlsForGeneratedFiles EventGetUrlsForGeneratedFilesEnd;
        public event DelegateReportDownloadFileEnd EventDownloadFileEnd;
        public event DelegateReportDownloadAllFilesEnd EventDownloadAllFilesEnd;
        public event DelegateReportDeleteTaskEnd EventDeleteTaskEnd;
        public event DelegateReportGetReport EventDelegateGetReportEnd;
        public event DelegateReportError EventReportError;

        /// <summary>
        /// Execution context from the last OnBeginGeneratingReport call; listing, downloading,
        /// polling, deleting and UploadJsonDataAsync pass this stored value, so they act in the
        /// context of the most recent run, and it is null before any run.
        /// </summary>
        private IExecutionInfo _executionInfo = null;
        protected abstract IExecutionInfo OnBeginGeneratingReport(string businessId, string companyId, string userId, string apiKey, DateTime startDate, DateTime endData);
        protected abstract Task OnPerformUploadJsonDataAsync();
        protected abstract Task OnPerformUploadJsonDataAsync(string businessInfoJSON, string optionalDataJSON, string sourceEntriesJSON, string businessRepresentativesJSON);

        /// <summary>
        /// Rebuilt at the start of each run by one of the Populate methods, then filled further by
        /// UploadJsonDataAsync before it is sent to TransformDataAsync.
        /// </summary>
        protected TransformDataRequest _transformDataRequest;

        /// <summary>
        /// Copied into Context.ReportType by all three Populate methods.
        /// </summary>
        protected abstract string SubmissionReportType { get; set; }

        public event EventHandler StateChanged;
        /// <summary>
        /// Starts at NotGenerated; this and Completed are the only states in which
        /// IsProcessingStateIdle lets a new operation start.
        /// </summary>
        private ReportProcessingStateEnum _processingState = ReportProcessingStateEnum.NotGenerated;
        public ReportProcessingStateEnum ProcesingState
        {
            get { return _processingState; }
            // Only the run methods of this class move the state, and StateChanged fires only on a
            // real change, so setting Completed twice in a row raises it once.
            private set
            {
                if (_processingState != value)
                {
                    _processingState = value;
                    StateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        protected abstract DateTime StartDate { get; set; }
        protected abstract DateTime EndDate { get; set; }
        protected abstract string ApiUserId { get; set; }
        protected abstract string BusinessId { get; set; }
        protected abstract string CompanyId { get; set; }
        protected abstract string APIKey { get; set; }


        /// <summary>
        /// When both period dates are set, the request switches to the dashed date format and gets
        /// an additionalData block; see _universalAPI.
        /// </summary>
        protected abstract DateTime? PeriodStartDate { get; set; }
        protected abstract DateTime? PeriodEndDate { get; set; }
        protected abstract bool ShowUI { get; set; }
        protected abstract bool Editable { get; set; }

        /// <summary>
        /// True only when both period dates are non-null; if either is null the slash format is
        /// used and no additionalData is added.
        /// </summary>
        private bool _universalAPI
        {
            get
            {
                return (PeriodStartDate != null && PeriodEndDate != null);
            }
        }
        /// <summary>
        /// Returns the client's last status code, or default(HttpStatusCode), numerically 0, when
        /// no client was supplied; each ReportHandler built here captures this value at
        /// construction.
        /// </summary>
        public HttpStatusCode GetHttpStatusCode()
        {
            if (this.SrrcClient != null)
            {
                return this.SrrcClient.GetHttpStatusCode();
            }
            return default(HttpStatusCode);
        }

        protected ReportGenerator(RRClient srrcClient)
        {
            SrrcClient = srrcClient;
        }


        /// <summary>
        /// Catches everything, including the busy-state InvalidOperationException, raises
        /// EventReportError and returns null; when the run itself fails, EventReportGeneratorEnd
        /// has already fired from the inner finally before EventReportError.
        /// </summary>
        public async Task<ReportHandler> GenerateReportAsync() // -> result returned via callback delegate: EventReportGeneratorEnd
        {
            ReportHandler _result = null;

            try
            {
                _result = await Internal_GenerateReportAsync();
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return _result;
        }

        /// <summary>
        /// Same catch-and-report wrapper for the certificate upload flow; null is returned on any
        /// exception.
        /// </summary>
        public async Task<ReportHandler> UploadCertificateReportAsync() // -> result returned via callback delegate: EventReportGeneratorEnd
        {
            ReportHandler _result = null;

            try
            {
                _result = await Internal_UploadCertificatetReportAsync();
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return _result;
        }

        /// <summary>
        /// Same wrapper for the global certificate deletion flow, returning null on any exception.
        /// </summary>
        public async Task<ReportHandler> DeleteGlobalCertificateReportAsync() // -> result returned via callback delegate: EventReportGeneratorEnd
        {
            ReportHandler _result = null;

            try
            {
                _result = await Internal_DeleteGlobalCertificatetReportAsync();
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return _result;
        }
        protected async Task<ReportHandler> Internal_GenerateReportAsync()
        {
            ReportHandler _result = null;
                 
            // The check sits before the try, so a rejected call leaves the running operation's
            // state untouched instead of jumping to Completed in the finally.
            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report while previous report is running");
            }


            try
            {
                // Order matters: the request is recreated before the context is begun and before
                // uploads, because UploadJsonDataAsync appends to the new request's file list and
                // needs the _executionInfo set in the next step.
                ProcesingState = ReportProcessingStateEnum.Preparing;

                // 0. Prepare transformation-request
                PopulateTransformDataRequest();

                // 1. Begin generating a report - by populating the boilerplate ContextData from derived class
                _executionInfo = OnBeginGeneratingReport(BusinessId, CompanyId, ApiUserId, APIKey, StartDate, EndDate);


                // The derived upload runs here; UploadJsonDataAsync, which it can call, adds each
                // returned file entry to _transformDataRequest.
                ProcesingState = ReportProcessingStateEnum.Uploading;

                // 2. Perform the JSON upload steps - asynchronously
                await OnPerformUploadJsonDataAsync();


                // 3. Transform the incoming data - and receive a linkInfo for next step
                ProcesingState = ReportProcessingStateEnum.Processing;

                // Logs the complete request, including the uploaded file entries, just before it
                // is sent; only this overload logs it.
                Logger.WriteLine("");
                Logger.WriteLine("ContextRequest JSON:");
                Logger.WriteLine(_transformDataRequest.ToJsonString());
                Logger.WriteLine("");

                // The returned link is needed twice: to request the one-time URL and as an extra
                // entry in the handler.
                UrlLinkInfo linkInfo = await SrrcClient.TransformDataAsync(_executionInfo, _transformDataRequest);

                // 4. Now get One-time URL for accessing the generated report
                ProcesingState = ReportProcessingStateEnum.Receiving;

                OneTimeUrlInfo oneTimeUrl = await SrrcClient.RequestOneTimeUrlAsync(_executionInfo, linkInfo);
                // Appending the transform link puts its key next to the one-time URL links in the
                // handler's table; on a duplicate key this later entry wins.
                oneTimeUrl.Links.Add(linkInfo);

                _result = new ReportHandler(oneTimeUrl, this.GetHttpStatusCode());

                return _result;
            }
            finally // -> Even if there is an exception, mark step as done, and propagate via event (potentially null as result)
            {
                // Returns the generator to an idle state so the next call is accepted, replaces a
                // null result with a status-only handler and then raises the end event, so
                // subscribers of this flow receive a non-null handler.
                ProcesingState = ReportProcessingStateEnum.Completed;
                this.ReportHandleStatusCode(ref _result);
                EventReportGeneratorEnd?.Invoke(this, _result);
            }

        }
        /// <summary>
        /// Gives callers a handler carrying the client's status code even when the run failed; its
        /// URL getters then all return null.
        /// </summary>
        private void ReportHandleStatusCode(ref ReportHandler reportHandler)
        {
            if (reportHandler == null)
            {
                reportHandler = new ReportHandler(this.GetHttpStatusCode());
            }
        }
        /// <summary>
        /// Certificate upload follows the generation flow without a data upload step: it sets
        /// Uploading around the transform call and then goes straight to Receiving, never entering
        /// Processing.
        /// </summary>
        protected async Task<ReportHandler> Internal_UploadCertificatetReportAsync()
        {
            ReportHandler _result = null;

            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report Upload Certificate while previous report is running");
            }


            try
            {
                ProcesingState = ReportProcessingStateEnum.Preparing;

                // 0. Prepare transformation-request
                PopulateUploadCertificateTransformDataRequest();

                // 1. Begin generating a report - by populating the boilerplate ContextData from derived class
                _executionInfo = OnBeginGeneratingReport(BusinessId, CompanyId, ApiUserId, APIKey, StartDate, EndDate);


                ProcesingState = ReportProcessingStateEnum.Uploading;

                // 2. Transform the incoming data - and receive a linkInfo for next step
                UrlLinkInfo linkInfo = await SrrcClient.TransformDataAsync(_executionInfo, _transformDataRequest);

                // 3. Now get One-time URL for accessing the generated report
                ProcesingState = ReportProcessingStateEnum.Receiving;

                _result = await this.LastLinkReport(linkInfo);

                return _result;
            }
            finally // -> Even if there is an exception, mark step as done, and propagate via event (potentially null as result)
            {
                // No status-only fallback is applied here, so subscribers receive null when the
                // run failed.
                ProcesingState = ReportProcessingStateEnum.Completed;
                EventReportGeneratorEnd?.Invoke(this, _result);
            }

        }

        /// <summary>
        /// Deletion mirrors the certificate upload flow step for step; only the Populate method and
        /// the guard message differ.
        /// </summary>
        protected async Task<ReportHandler> Internal_DeleteGlobalCertificatetReportAsync()
        {
            ReportHandler _result = null;

            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report Delete Global Certificate while previous report is running");
            }


            try
            {
                ProcesingState = ReportProcessingStateEnum.Preparing;

                // 0. Prepare transformation-request
                PopulateDeleteGlobalCertificateTransformDataRequest();

                // 1. Begin generating a report - by populating the boilerplate ContextData from derived class
                _executionInfo = OnBeginGeneratingReport(BusinessId, CompanyId, ApiUserId, APIKey, StartDate, EndDate);


                ProcesingState = ReportProcessingStateEnum.Uploading;

                // 2. Transform the incoming data - and receive a linkInfo for next step
                UrlLinkInfo linkInfo = await SrrcClient.TransformDataAsync(_executionInfo, _transformDataRequest);

                // 3. Now get One-time URL for accessing the generated report
                ProcesingState = ReportProcessingStateEnum.Receiving;

                _result = await this.LastLinkReport(linkInfo); 

                return _result;
            }
            finally // -> Even if there is an exception, mark step as done, and propagate via event (potentially null as result)
            {
                ProcesingState = ReportProcessingStateEnum.Completed;
                EventReportGeneratorEnd?.Invoke(this, _result);
            }

        }

        /// <summary>
        /// Shared final step of the certificate flows: requests the one-time URL for the transform
        /// link, appends that link, and wraps the links with the current status code.
        /// </summary>
        private async Task<ReportHandler> LastLinkReport(UrlLinkInfo linkInfo)
        {
            ReportHandler result = null;

            OneTimeUrlInfo oneTimeUrl = await SrrcClient.RequestOneTimeUrlAsync(_executionInfo, linkInfo);
            oneTimeUrl.Links.Add(linkInfo);

            result = new ReportHandler(oneTimeUrl, this.GetHttpStatusCode());

            return result;
        }

        // GenerateReport for Complex Data Request
        public async Task<ReportHandler> GenerateReportAsync(string businessInfoJSON, string optionalDataJSON, string sourceEntriesJSON, string businessRepresentativesJSON) // -> result returned via callback delegate: EventReportGeneratorEnd
        {
            ReportHandler _result = null;
            // Same catch-and-report wrapper as the parameterless overload, forwarding the four
            // JSON strings unchanged.
            try
            {
                _result = await Internal_GenerateReportAsync(businessInfoJSON, optionalDataJSON, sourceEntriesJSON, businessRepresentativesJSON);
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return _result;
        }
        // Get Result
        public async Task<ReportHandler> GetReportAsyncFromTokenUrl(string tokenUrl) // Get Result
        {
            // Wrapper returning null on any exception after raising EventReportError.
            ReportHandler _result = null;
            try
            {
                _result = await Internal_GetReportAsyncFromTokenUrl(tokenUrl);
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return _result;
        }
        /// <summary>
        /// Fetches an existing report by token URL; it checks the idle guard but never sets
        /// ProcesingState, so StateChanged does not fire for it.
        /// </summary>
        protected async Task<ReportHandler> Internal_GetReportAsyncFromTokenUrl(string tokenUrl)
        {
            ReportHandler _result = null;

            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report while previous report is running");
            }


            try
            {
                // A fresh execution context is begun here too, replacing the stored one that later
                // listing, download and delete calls will use.
                _executionInfo = OnBeginGeneratingReport(BusinessId, CompanyId, ApiUserId, APIKey, StartDate, EndDate);


                OneTimeUrlInfo oneTimeUrl = await SrrcClient.GetReportAsync(_executionInfo, tokenUrl);
                // The token URL is stored under TOKEN-URL so ReportHandler.GetTokenUrl can return
                // it; if the service also returned that key, this later entry wins.
                UrlLinkInfo linkInfo = new UrlLinkInfo();
                linkInfo.Key = "TOKEN-URL";
                linkInfo.Url = tokenUrl;
                oneTimeUrl.Links.Add(linkInfo);

                _result = new ReportHandler(oneTimeUrl, this.GetHttpStatusCode());

                return _result;
            }
            finally // -> Even if there is an exception, mark step as done, and propagate via event (potentially null as result)
            {
                // As in the generation flow, a failed fetch still delivers a status-only handler
                // to EventDelegateGetReportEnd.
                this.ReportHandleStatusCode(ref _result);
                EventDelegateGetReportEnd?.Invoke(this, _result);
            }



        }
        /// <summary>
        /// The universal API expects dashed dates, for example 2024-01-31, and the other format
        /// uses slashes, 2024/01/31. The "/" is quoted as a literal in the format string, so the
        /// current culture's date separator does not replace it.
        /// </summary>
        private string DatatimeFormat()
        {
            if (this._universalAPI)
                return "yyyy-MM-dd";

            return "yyyy'/'MM'/'dd";
        }
        /// <summary>
        /// Virtual so derived classes can replace or extend the request; an override has to assign
        /// _transformDataRequest, because the run steps and UploadJsonDataAsync dereference it.
        /// </summary>
        protected virtual void PopulateTransformDataRequest()
        {
            _transformDataRequest = new TransformDataRequest();

            _transformDataRequest.Context.ReportType = SubmissionReportType;
            // All dates use the format chosen by _universalAPI, so start, end and period dates in
            // one request share one format.
            _transformDataRequest.Context.StartDate = StartDate.ToString(this.DatatimeFormat());
            _transformDataRequest.Context.EndDate = EndDate.ToString(this.DatatimeFormat());
            if (this._universalAPI)
            {
                _transformDataRequest.Context.additionalData = new additionalData();
                _transformDataRequest.Context.additionalData.documentSelecting = new documentSelecting();
                // Convert.ToDateTime receives the boxed nullable; both values are non-null here
                // because _universalAPI requires it.
                _transformDataRequest.Context.additionalData.documentSelecting.periodStartDate = Convert.ToDateTime(this.PeriodStartDate).ToString(this.DatatimeFormat());
                _transformDataRequest.Context.additionalData.documentSelecting.periodEndDate = Convert.ToDateTime(this.PeriodEndDate).ToString(this.DatatimeFormat());
                _transformDataRequest.Context.additionalData.documentSelecting.editable = this.Editable;
                _transformDataRequest.Context.additionalData.showUI = this.ShowUI;
                // Every optional resubmission and tax field is set to null explicitly, overriding
                // whatever the additionalData constructor assigned.
                _transformDataRequest.Context.additionalData.ReSubmission = null;
                _transformDataRequest.Context.additionalData.PreviousSubmissionNumber = null;
                _transformDataRequest.Context.additionalData.ReSubmissionTotalPayments = null;
                _transformDataRequest.Context.additionalData.TaxAmountRegularization = null;
                _transformDataRequest.Context.additionalData.TaxAmountToCompensatePreviousPeriods= null;
                _transformDataRequest.Context.additionalData.ToDeductComplementarySubmissions = null;
                _transformDataRequest.Context.additionalData.TaxAmountRegularizationBeforeActivity = null;
                _transformDataRequest.Context.additionalData.TotalPaymentsFY = null;
                _transformDataRequest.Context.additionalData.TotalMonthlyReturnsSpecialRegimeMonthlyReturn = null;
                _transformDataRequest.Context.additionalData.LastSubmissionToCompensate = null;
                _transformDataRequest.Context.additionalData.LastSubmissionToReturn = null;
                _transformDataRequest.Context.additionalData.PreviousPeriodsTotalPaymentsMinusLoanPayments = null;
                _transformDataRequest.Context.additionalData.PreviousPeriodsResultsWithSign = null;
            }
        }

        /// <summary>
        /// Certificate requests carry only the report type and start date; no end date or period
        /// data is sent, though the period dates still decide the date format.
        /// </summary>
        private void PopulateUploadCertificateTransformDataRequest()
        {
            _transformDataRequest = new TransformDataRequest();

            _transformDataRequest.Context.ReportType = SubmissionReportType;
            _transformDataRequest.Context.StartDate = StartDate.ToString(this.DatatimeFormat());
        }

        private void PopulateDeleteGlobalCertificateTransformDataRequest()
        {
            _transformDataRequest = new TransformDataRequest();

            _transformDataRequest.Context.ReportType = SubmissionReportType;
            _transformDataRequest.Context.StartDate = StartDate.ToString(this.DatatimeFormat());
        }
        /// <summary>
        /// JSON-string overload: it follows the same state sequence as the parameterless run but
        /// hands the strings to the derived upload and does not log the request.
        /// </summary>
        protected async Task<ReportHandler> Internal_GenerateReportAsync(string businessInfoJSON, string optionalDataJSON, string sourceEntriesJSON, string businessRepresentativesJSON)
        {
            ReportHandler _result = null;

            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report while previous report is running");
            }


            try
            {
                ProcesingState = ReportProcessingStateEnum.Preparing;

                // 0. Prepare transformation-request
                PopulateTransformDataRequest();

                // 1. Begin generating a report - by populating the boilerplate ContextData from derived class
                _executionInfo = OnBeginGeneratingReport(BusinessId, CompanyId, ApiUserId, APIKey, StartDate, EndDate);


                ProcesingState = ReportProcessingStateEnum.Uploading;

                // 2. Perform the JSON upload steps - asynchronously
                if (string.IsNullOrWhiteSpace(businessRepresentativesJSON))
                {
                    // A null, empty or whitespace-only representatives string reaches the derived
                    // class as string.Empty, so it never sees null for that argument; the other
                    // three strings pass through as given.
                    await OnPerformUploadJsonDataAsync(businessInfoJSON, optionalDataJSON, sourceEntriesJSON, string.Empty);
                }
                else
                {
                    await OnPerformUploadJsonDataAsync(businessInfoJSON, optionalDataJSON, sourceEntriesJSON, businessRepresentativesJSON);
                }

                // 3. Transform the incoming data - and receive a linkInfo for next step
                ProcesingState = ReportProcessingStateEnum.Processing;
                UrlLinkInfo linkInfo = await SrrcClient.TransformDataAsync(_executionInfo, _transformDataRequest);

                // 4. Now get One-time URL for accessing the generated report
                ProcesingState = ReportProcessingStateEnum.Receiving;

                OneTimeUrlInfo oneTimeUrl = await SrrcClient.RequestOneTimeUrlAsync(_executionInfo, linkInfo);
                oneTimeUrl.Links.Add(linkInfo);

                _result = new ReportHandler(oneTimeUrl, this.GetHttpStatusCode());

                return _result;
            }
            finally // -> Even if there is an exception, mark step as done, and propagate via event (potentially null as result)
            {
                ProcesingState = ReportProcessingStateEnum.Completed;
                this.ReportHandleStatusCode(ref _result);
                EventReportGeneratorEnd?.Invoke(this, _result);
            }

        }
        /// <summary>
        /// This method is used to get the generated files by the transform process to be downloaded
        /// </summary>
        /// <param name="reportHandler">Represents the report whose 'pollingEndpoint' is queried</param>
        /// <returns></returns>
        public async Task<List<SRRFileInfo>> GetUrlsForGeneratedFiles(ReportHandler reportHandler) // -> result returned via callback delegate: EventGetUrlsForGeneratedFilesEnd
        {
            List<SRRFileInfo> _result = null;
            try
            {
                _result = await Internal_GetUrlsForGeneratedFiles(reportHandler);
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return _result;
        }
        /// <summary>
        /// Lists the generated files through the handler's polling URL, using the execution context
        /// of the most recent run; the end event receives null when the call throws.
        /// </summary>
        protected async Task<List<SRRFileInfo>> Internal_GetUrlsForGeneratedFiles(ReportHandler reportHandler)
        {
            List<SRRFileInfo> _result = null;

            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report while previous report is running");
            }


            try
            {
                // A handler without a POLLING-URL key yields null here, which is passed straight
                // to the client.
                _result = await SrrcClient.GetUrlsForGeneratedFiles(_executionInfo, reportHandler.GetPollingUrl());
                return _result;
            }
            finally
            {
                EventGetUrlsForGeneratedFilesEnd?.Invoke(this, reportHandler, _result);
            }


        }

        /// <summary>
        /// This method is used to download an item in a PDF file by default
        /// </summary>
        /// <param name="fileInfo">Represents the file to download</param>
        /// <param name="pathToSave">Represents the directory where the file should be downloaded</param>
        /// <returns></returns>
        public async Task<bool> DownloadFile(SRRFileInfo fileInfo, string pathToSave) // -> result returned via callback delegate: EventDownloadFileEnd
        {
            bool _result = false;
            try
            {
                _result = await Internal_DownloadFile(fileInfo, pathToSave);
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return _result;
        }
        /// <summary>
        /// Returns null instead of throwing when parsing or the download fails, so callers skip a
        /// file whose content is null or empty.
        /// </summary>
        async private Task<byte[]> DownloadFileContent(SRRFileInfo fileInfo)
        {
            byte[] fileContent = null;

            try
            {
                // Only the part before the first '?' is sent to the client.
                string remoteLink = ParseDownoadFile(fileInfo.Url);
                fileContent = await SrrcClient.DownloadFile(_executionInfo, remoteLink);
            }
            catch (Exception exc)
            {
                string zs = exc.Message;
            }

            return fileContent;
        }

        /// <summary>
        /// Example: "reports/a.pdf?sig=1" gives "reports/a.pdf"; a string without '?' comes back
        /// unchanged, and a null URL throws, which DownloadFileContent catches.
        /// </summary>
        private string ParseDownoadFile(string url)
        {
            string[] tokens = url.Split('?');
            return tokens[0];
        }

        /// <summary>
        /// Joins folder and file name and throws IOException unless the resolved path stays inside
        /// the folder. With folder "out" and name "..\x.pdf" on Windows, the resolved path is the
        /// working directory's x.pdf, which does not start with "&lt;cwd&gt;\out\", so it throws.
        /// An absolute name replaces the folder in Path.Combine and is rejected the same way. The
        /// combined path, not the fully resolved one, is returned.
        /// </summary>
        private static string CombineWithinFolder(string pathToSave, string fileName)
        {
            string combined = Path.Combine(pathToSave, fileName);
            // An empty folder resolves to the working directory, and the trailing separator in the
            // prefix stops a sibling such as "out2" from matching "out".
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(pathToSave) ? "." : pathToSave);
            string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(pathToSave) ? Path.Combine(basePath, fileName) : combined);
            // The comparison ignores case.
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("The file name '" + fileName + "' points outside of the target directory");
            }
            return combined;
        }
        /// <summary>
        /// Writes one file and returns true only when non-empty content was written;
        /// File.WriteAllBytes overwrites an existing file of the same name.
        /// </summary>
        protected async Task<bool> Internal_DownloadFile(SRRFileInfo fileInfo, string pathToSave)
        {
            // Default return values used if anything goes wrong
            string fullPathToFile = string.Empty;
            bool result = false;

            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report while previous report is running");
            }


            try
            {
                byte[] bytes = await DownloadFileContent(fileInfo);

                // Null or empty content is not an error here: nothing is written, false is
                // returned and the end event reports an empty path.
                if (bytes != null && bytes.Length > 0)
                {
                    fullPathToFile = CombineWithinFolder(pathToSave, fileInfo.FileName);
                    File.WriteAllBytes(fullPathToFile, bytes);
                    result = true;
                }

                return result;
            }
            finally
            {
                // We only download 1 file, so always set counters 1/1
                EventDownloadFileEnd?.Invoke(this, fullPathToFile, 1, 1);
            }
        }

        /// <summary>
        /// Download the generated files
        /// </summary>
        /// <param name="reportHandler">Represents the report whose 'pollingEndpoint' lists the generated files</param>
        /// <param name="pathToSave">Represents the directory where the file should be downloaded</param>
        /// <returns></returns>
        public async Task<int> DownloadAllFiles(ReportHandler reportHandler, string pathToSave) // -> result returned via callback delegate: EventDownloadAllFilesEnd
        {
            int result = -1;
            try
            {
                result = await Internal_DownloadAllFiles(reportHandler, pathToSave); 
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return result;
        }

        /// <summary>
        /// The return value is -1 when the listing is null or empty, otherwise the number of files
        /// written. Example: with three files where one download returns null, the per-file events
        /// carry (1, 3) and (2, 3), the final event carries 2 and 3, and 2 is returned.
        /// </summary>
        protected async Task<int> Internal_DownloadAllFiles(ReportHandler reportHandler, string pathToSave)
        {
            int countFilesDownloaded = -1; 
            int totalFilesToDownload = 0;
            List<SRRFileInfo> SRRFilesInfo = null;
            string fullPathToFile = string.Empty; 

            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report while previous report is running");
            }


            try
            {
                // If listing throws, the finally still raises the all-files event with -1 and 0
                // before the exception reaches DownloadAllFiles.
                SRRFilesInfo = await SrrcClient.GetUrlsForGeneratedFiles(_executionInfo, reportHandler.GetPollingUrl());
                if (SRRFilesInfo != null && SRRFilesInfo.Count > 0)
                {
                    countFilesDownloaded = 0; // Special case: Now set to 0 to indicate success
                    totalFilesToDownload = SRRFilesInfo.Count;

                    foreach (SRRFileInfo fileInfo in SRRFilesInfo)
                    {
                        byte[] bytes = await DownloadFileContent(fileInfo);
                        if (bytes != null && bytes.Length > 0)
                        {
                            // Per-file write failures, including a name rejected by
                            // CombineWithinFolder, are reported and skipped so the remaining files
                            // are still attempted.
                            try
                            {
                                fullPathToFile = CombineWithinFolder(pathToSave, fileInfo.FileName);
                                File.WriteAllBytes(fullPathToFile, bytes);
                                ++countFilesDownloaded;
                                EventDownloadFileEnd?.Invoke(this, fullPathToFile, countFilesDownloaded, totalFilesToDownload);
                            }
                            catch (Exception ex)
                            {
                                EventReportError?.Invoke(this, ex);
                            }
                        }
                    }
                }

                return countFilesDownloaded;

            }
            finally
            {
                EventDownloadAllFilesEnd?.Invoke(this, pathToSave, countFilesDownloaded, totalFilesToDownload);
            }
        }

        /// <summary>
        /// Accessing the 'pollingEndpoint' to know the state of the transformation (processing,success), once all the files have been transformed this method returns a second one time URL
        /// </summary>
        /// <param name="reportHandler"></param>
        /// <returns></returns>
        public async Task<string> PollForStatus(ReportHandler reportHandler) // -> result returned via await
        {
            // An empty string is returned when the poll throws.
            string result = string.Empty;

            try
            {
                result = await Internal_PollForStatus(reportHandler);
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return result;
        }

        /// <summary>
        /// Returns the client's status string for the polling URL; this operation raises no end
        /// event, so the result is only available through the await.
        /// </summary>
        protected async Task<string> Internal_PollForStatus(ReportHandler reportHandler)
        {
            string result = string.Empty;
            
            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report while previous report is running");
            }


            return await SrrcClient.PollForStatus(_executionInfo, reportHandler.GetPollingUrl());
        }

        /// <summary>
        /// Accessing the DELETE' endpoint to cancel the document generation
        /// </summary>
        /// <param name="reportHandler"></param>
        /// <returns></returns>
        public async Task<bool> DeteleTask(ReportHandler reportHandler) // -> result returned via callback delegate: EventDeleteTaskEnd
        {
            // Returns false after raising EventReportError when anything throws.
            bool result = false;

            try
            {
                result = await Internal_DeteleTask(reportHandler);
            }
            catch (Exception ex)
            {
                EventReportError?.Invoke(this, ex);
            }

            return result;
        }

        /// <summary>
        /// Asks the client to delete the task behind the polling URL; EventDeleteTaskEnd receives
        /// false when the call throws.
        /// </summary>
        protected async Task<bool> Internal_DeteleTask(ReportHandler reportHandler)
        {
            bool result = false;
            
            if (IsProcessingStateIdle() == false)
            {
                throw new InvalidOperationException("Cannot generate new report while previous report is running");
            }


            try
            {
                result = await SrrcClient.DeleteTask(_executionInfo, reportHandler.GetPollingUrl());
                return result;
            }
            finally
            {
                EventDeleteTaskEnd?.Invoke(this, result);
            }
        }

        /// <summary>
        /// Helper for derived upload code, usable only during a run after steps 0 and 1: it needs
        /// _executionInfo and appends to the current _transformDataRequest, whose file list
        /// TransformDataAsync then sends.
        /// </summary>
        protected async Task UploadJsonDataAsync(Stream jsonDataStream, string dataType)
        {
            FileEntryInfo fileEntryInfo = await SrrcClient.UploadJsonDataAsync(_executionInfo, jsonDataStream, dataType);

            // Finally, add entry to table:
            _transformDataRequest.Context.Files.Add(fileEntryInfo);
        }
        /// <summary>
        /// Idle means never run or finished; each Internal_ operation checks this before its try
        /// block, so a call made while busy throws without disturbing the running state.
        /// </summary>
        private bool IsProcessingStateIdle()
        {
            return (_processingState == ReportProcessingStateEnum.NotGenerated) || (_processingState == ReportProcessingStateEnum.Completed);
        }
    }
}
