/*
 * Wraps an SST report generator so that a tax return can be built from business and source-entry
 * interfaces, generated, loaded by token, deleted, downloaded, or have its certificate uploaded or
 * removed. Each public entry method first records the current action in _oAccion. It then builds a
 * new SSTReportGenerator from _Information, the dates and the flags, subscribes the handlers that
 * fit that action, and starts the generator call. Results come back through generator events and
 * are passed on to callers through the _ComunicacionCompliance, _FileDownloaded and _DeleteModelo
 * events. The generator, the last report and _oAccion are shared by all handlers, so the action
 * value set at the start of a call decides how later callbacks behave.
 */
using System;
using CallaBex.RRGenerator;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.RegulatoryReporting.Enums;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Linq;
using CallaBex.RegulatoryReporting;
using CallaBex.RegulatoryReporting.Models;
using CallaBex.RRGenerator.DataModels;
using System.ComponentModel;
using static CallaBex.S50.Modelos451.Modelos451;
using System.Net;
using brinoria.contabilidad;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos451
{
    /// <summary>
    /// Holds one generator and one report at a time, so starting a new action replaces the ones
    /// left by the previous call. _DownloadFile works on the generator and report left by an
    /// earlier generate or load.
    /// </summary>
    public class Modelos451 : IDisposable
    {
        /// <summary>
        /// Main outward channel: carries a state and a list of parameters, such as error texts,
        /// report and token URLs, or the delete result.
        /// </summary>
        public event _ComunicacionCompliance_Handler _ComunicacionCompliance;
        /// <summary>
        /// Raising is skipped when no handler is attached, so states reported before anyone
        /// subscribes are lost.
        /// </summary>
        private void ComunicacionCompliance(eComplianceStates toeComplianceStates, IEnumerable<object> toParameters)
        {
            _ComunicacionCompliance?.Invoke(toeComplianceStates, toParameters);
        }
        /// <summary>
        /// Signals download progress. A path of "DownloadAllFiles" with 0 of 1 marks the start, an
        /// empty path marks the end of all files, and other paths are single finished files.
        /// </summary>
        public event _FileDownloaded_Handler _FileDownloaded;
        /// <summary>
        /// The Boolean returned by the handler is discarded here.
        /// </summary>
        private void FileDownloaded(string tcFilePath, int tnFileDownload, int tnTotalFiles)
        {
            _FileDownloaded?.Invoke(tcFilePath, tnFileDownload, tnTotalFiles);
        }
        /// <summary>
        /// Raised only from the error handler during a delete, with false.
        /// </summary>
        public event _DeleteModelo_Handler _DeleteModelo;
        private void DeleteModelo(Boolean tlOk)
        {
            _DeleteModelo?.Invoke(tlOk);
        }
        private String _cMod_id = String.Empty;
        /// <summary>
        /// Draft file name given to _DownloadFile. When it ends in .pdf, the matching downloaded
        /// PDF is copied and opened, and this field is then cleared so that only the first match is
        /// opened.
        /// </summary>
        private String _cFileNameBorrador = String.Empty;
        private String _cExtension = String.Empty;
        /// <summary>
        /// Chooses which PDF counts as the match while downloading: true picks a file whose path
        /// contains "justificante", and false picks one whose path does not.
        /// </summary>
        private Boolean _lJustificante = false;

        /// <summary>
        /// Rebuilt by every action except _DownloadFile, which needs the one left by the previous
        /// action.
        /// </summary>
        private SSTReportGenerator _oReportGenerator = null;
        /// <summary>
        /// Last report received. The status-code check and DownloadAllFiles read it, so a report
        /// from an earlier action can affect later error handling.
        /// </summary>
        private ReportHandler _oReport = null;
        private RegulatoryReportingEnvironment _oRegulatoryReportingEnvironment;
        /// <summary>
        /// Read by every event handler to decide what a callback means, and changed to NoDefinido
        /// after downloads finish.
        /// </summary>
        private eComplianceAcciones _oAccion = eComplianceAcciones.Generate;
        private List<String> _lstExtensiones = new List<string> { "pdf", "json", "dec" };

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IBusiness _Business = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISourceEntry _SourceEntries = null;

        private IInformation _oInformation;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IInformation _Information
        {
            get
            {
                return _oInformation;
            }
            set
            {
                _oInformation = value;
                if (_oInformation != null)
                {
                    _WorkingMode = _oInformation._WorkingMode;
                }
            }
        }

        /// <summary>
        /// Write-only. Its setter maps the value by enum name onto RegulatoryReportingEnvironment.
        /// </summary>
        private eComplianceWorkingMode loComplianceWorkingMode = eComplianceWorkingMode.Debug;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public eComplianceWorkingMode _WorkingMode
        {
            set
            {
                loComplianceWorkingMode = value;
                // The mapping matches by name. If the working-mode name has no member of the same
                // name in RegulatoryReportingEnvironment, the environment keeps its previous
                // value, which starts as that enum's default.
                if (Enum.TryParse(loComplianceWorkingMode.ToString(), out RegulatoryReportingEnvironment loWorkingMode))
                {
                    _oRegulatoryReportingEnvironment = loWorkingMode;
                }
            }
        }

        /// <summary>
        /// Submission Report Type
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String _SubmissionReportType = "ES-VAT420-GENERAL";


        /// <summary>
        /// Holds the generator's last processing state as text. It is set only by
        /// ReportGenerator_StateChanged and read through _State.
        /// </summary>
        private String _cState = string.Empty;
        public string _State { get { return _cState; } }

        private DateTime _dStartDate = DateTime.MinValue.Date;
        /// <summary>
        /// Fecha inicio declaración
        /// </summary>
        public DateTime _StartDate
        {
            get
            {
                return _dStartDate;
            }
            set
            {
                _dStartDate = value;
            }
        }

        private DateTime _dEndDate = DateTime.MinValue.Date;
        /// <summary>
        /// Fecha fin declaración
        /// </summary>
        public DateTime _EndDate
        {
            get
            {
                return _dEndDate;
            }
            set
            {
                _dEndDate = value;
            }
        }

        private Boolean _lUniversalAPI = false;
        /// <summary>
        /// Universal API
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean _UniversalAPI
        {
            get
            {
                return _lUniversalAPI;
            }
            set
            {
                _lUniversalAPI = value;
            }
        }

        private Boolean _lNoOptionalData = false;
        /// <summary>
        /// NoOptionalData
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean _NoOptionalData
        {
            get
            {
                return _lNoOptionalData;
            }
            set
            {
                _lNoOptionalData = value;
            }
        }

        private Boolean _lNoRepresentatives = false;
        /// <summary>
        /// NoRepresentatives
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean _NoRepresentatives
        {
            get
            {
                return _lNoRepresentatives;
            }
            set
            {
                _lNoRepresentatives = value;
            }
        }

        /// <summary>
        /// Set by the failing steps instead of an exception. A load failure or a missing downloaded
        /// file reports only here and raises no event.
        /// </summary>
        public String _Mensaje_Error { get; set; }


        /// <summary>
        /// Drops the generator and the report. The handlers that get detached are chosen by the
        /// current _oAccion, not by the action that attached them.
        /// </summary>
        public void Dispose()
        {
            if (_oReportGenerator != null)
            {
                CancelarSubscripcionEventos();
                _oReportGenerator = null;
            }
            if (_oReport != null)
                _oReport = null;
        }

        /// <summary>
        /// Each public entry method returns true once its private task finishes. Failures come out
        /// through _Mensaje_Error and events, not through the return value.
        /// </summary>
        public async Task<Boolean> _Execute()
        {
            //Registro Borrador o Generar. 
            this._oAccion = eComplianceAcciones.Generate;
            this.ResetProperties();
            await _ExecuteAsync();
            return true;
        }

        public async Task<Boolean> _Load(String tcMod_id)
        {
            //Descargar Modelo o en Llegada.
            this._oAccion = eComplianceAcciones.Load;
            this.ResetProperties();
            await _LoadAsync(tcMod_id);
            return true;
        }

        /// <summary>
        /// Stores the extension, draft name and proof flag that
        /// ReportGenerator_EventDownloadFileEnd reads for each file. It does not reset them first,
        /// unlike _Execute and _Load.
        /// </summary>
        public async Task<Boolean> _DownloadFile(String tcExtension, String tcFileNameBorrador, Boolean tlJustificante = false)
        {
            this._oAccion = eComplianceAcciones.DownloadFile;
            this._cExtension = tcExtension;
            this._cFileNameBorrador = tcFileNameBorrador;
            this._lJustificante = tlJustificante;
            // The downloads start without being awaited, because DownloadAllFiles returns void.
            // This call therefore finishes before any file arrives.
            await this.DownloadFileAsync(tcExtension);
            return true;
        }

        /// <summary>
        /// Does not call ResetProperties, so download settings from a previous _DownloadFile stay
        /// in place.
        /// </summary>
        public async Task<Boolean> _Delete(String tcMod_id)
        {
            //Delete simulation
            this._oAccion = eComplianceAcciones.Delete;
            await this._DeleteAsync(tcMod_id);
            return true;
        }

        public async Task<Boolean> _UploadCertificate()
        {
            this._oAccion = eComplianceAcciones.UploadCertificate;
            await this._UploadCertificateAsync();
            return true;
        }

        public async Task<Boolean> _DeleteGlobalCertificate()
        {
            this._oAccion = eComplianceAcciones.DeleteGlobalCertificate;
            await this._DeleteGlobalCertificateAsync();
            return true;
        }

        /// <summary>
        /// Clears the download settings so that generate and load callbacks are not filtered as if
        /// a single-file download were running.
        /// </summary>
        private void ResetProperties()
        {
            _cExtension = string.Empty;
            _cFileNameBorrador = string.Empty;
            _lJustificante = false;
        }

        /// <summary>
        /// The extension argument is not used here. Filtering by extension happens per file through
        /// _cExtension.
        /// </summary>
        private async Task DownloadFileAsync(String tcExtension)
        {
            DownloadAllFiles();
        }

        /// <summary>
        /// Fills the generator's business info, representatives and source entries, then starts
        /// generation. Generation starts only if every filling step succeeded.
        /// </summary>
        private async Task _ExecuteAsync()
        {
            Boolean llSalir = false;
            try
            {
                // This constructor passes the NoOptionalData and NoRepresentatives flags, which
                // the certificate actions do not pass.
                this._oReportGenerator = new SSTReportGenerator("CalleVan", _oInformation._VersionId, _oInformation._ApiUserId,
                _oInformation._BusinessId, _oInformation._CompanyId, _oInformation._APIKey, this._SubmissionReportType,
                this._dStartDate, this._dEndDate, this._oRegulatoryReportingEnvironment, null, null, false, true, this._lUniversalAPI,
                this._lNoOptionalData, this._lNoRepresentatives);

                // The business info object must exist before BusinessInfo runs, because that
                // method writes into it.
                _oReportGenerator.businessInfo = new BusinessTaxInfo();
                _oReportGenerator.businessInfo.businessInfo = new BusinessTaxInfoEntry(); //BUSINESS INFO.
                

                // Order matters: BusinessInfo creates the empty RegistrationIdentifiers,
                // Addresses, Activities and Prorrata lists that the following steps add to.
                // Running them before it would hit null lists.
                BusinessInfo();
                BussinessRegistrationIdentifiersEntry();
                BusinessAddressEntry();
                BusinessActivityEntry();
                BusinessRepresentativeEntry();
                BusinessProrrata();

                // A null or faulty item here ends up in the catch below, like any other filling
                // error.
                BusinessSourceEntries();

                llSalir = true;

            }
            catch (Exception loException)
            {
                // Filling errors are reported as ErrorUpload with a Spanish message. The generator
                // is then left unused.
                _Mensaje_Error = $"Al generar la declaración se ha producido el siguiente error {loException.Message}";
                _ComunicacionCompliance?.Invoke(eComplianceStates.ErrorUpload, new List<String> { _Mensaje_Error });
            }

            if (llSalir)
            {
                // Detaching before attaching keeps each handler attached once. For standard
                // events, removing a handler that is not attached has no effect.
                this.CancelarSubscripcionEventos();
                this.SubscripcionEventos();
                // This await is outside the try, so an exception from generation reaches the
                // caller of _Execute. Errors reported by the generator go through
                // EventReportError.
                this._oReport = await _oReportGenerator.GenerateReportAsync();
            }
        }

        /// <summary>
        /// Fetches an existing report through the given token URL id. The completion handler
        /// depends on _oAccion: Load routes it to ReportGenerator_ReportGeneratorEnd, and Delete
        /// routes it to the delete handler.
        /// </summary>
        private async Task _LoadAsync(String tcMod_id, Boolean tlDelete = false)
        {
            _cMod_id = tcMod_id;
            try
            {
                this._oReportGenerator = new SSTReportGenerator("CalleVan", _oInformation._VersionId, _oInformation._ApiUserId,
                    _oInformation._BusinessId, _oInformation._CompanyId, _oInformation._APIKey, this._SubmissionReportType,
                    this._dStartDate, this._dEndDate, this._oRegulatoryReportingEnvironment, null, null, false, true, this._lUniversalAPI,
                    this._lNoOptionalData, this._lNoRepresentatives);

                CancelarSubscripcionEventos();
                this.SubscripcionEventos();

                // Handlers are attached before this call so that the get-report and error events
                // raised during it are caught.
                this._oReport = await _oReportGenerator.GetReportAsyncFromTokenUrl(tcMod_id);
            }
            catch (Exception loException)
            {
                // Unlike generation, a load failure raises no event. Callers must read
                // _Mensaje_Error.
                _Mensaje_Error = $"Al consultar la declaración se ha producido el siguiente error {loException.Message}";
            }
        }

        /// <summary>
        /// Sorts generator errors by action and status. A delete gives ErrorDelete plus
        /// _DeleteModelo(false), an HTTP 429 on the stored report gives TooManyRequests, and
        /// anything else gives ErrorUpload.
        /// </summary>
        private void ReportGenerator_EventReportError(ReportGenerator reportGenerator, Exception theException)
        {
            // With no compliance subscriber this returns before raising _DeleteModelo, so delete
            // failures then reach no one.
            if (_ComunicacionCompliance == null)
                return;

            if (_oAccion == eComplianceAcciones.Delete)
            {
                _ComunicacionCompliance?.Invoke(eComplianceStates.ErrorDelete, new List<String> { Convert.ToString(theException) });
                this._DeleteModelo?.Invoke(false);
                return;
            }

            // The status comes from _oReport. During a generate that has not yet produced a
            // report, this may be the status of an earlier report, or OK when there is none.
            HttpStatusCode loHttpStatusCode = this.HttpStatusCodeReportGenerator();
            if (loHttpStatusCode == (HttpStatusCode)429)
            {
                this.ComunicacionCompliance(eComplianceStates.TooManyRequests, new List<String> { Convert.ToString(theException) });
                return;
            }

            _ComunicacionCompliance?.Invoke(eComplianceStates.ErrorUpload, new List<String> { Convert.ToString(theException) });
        }

        /// <summary>
        /// Deletion is a load run under the Delete action. SubscripcionEventos then wires the
        /// get-report result to the handler that removes the task.
        /// </summary>
        private async Task _DeleteAsync(String tcMod_id)
        {
            await this._LoadAsync(tcMod_id, true);
        }

        /// <summary>
        /// Builds a generator with the shorter constructor and uploads the certificate. Its
        /// completion goes through ReportGenerator_ReportGeneratorEnd, where the file download step
        /// is skipped for this action.
        /// </summary>
        private async Task _UploadCertificateAsync()
        {
            Boolean llSalir = false;
            try
            {

                this._oReportGenerator = new SSTReportGenerator("CalleVan", _oInformation._VersionId, _oInformation._ApiUserId,
                _oInformation._BusinessId, _oInformation._CompanyId, _oInformation._APIKey, this._SubmissionReportType,
                this._dStartDate, this._dEndDate, this._oRegulatoryReportingEnvironment, null, null, false, true, this._lUniversalAPI);


                llSalir = true;
            }
            catch (Exception loException)
            {
                _Mensaje_Error = $"Al subir el certificado se ha producido el siguiente error {loException.Message}";
                _ComunicacionCompliance?.Invoke(eComplianceStates.ErrorUpload, new List<String> { _Mensaje_Error });
            }

            if (llSalir)
            {
                this.CancelarSubscripcionEventos();
                this.SubscripcionEventos();
                this._oReport = await _oReportGenerator.UploadCertificateReportAsync();
            }
        }


        /// <summary>
        /// Same flow as the certificate upload, but ends with the global certificate removal call.
        /// </summary>
        private async Task _DeleteGlobalCertificateAsync()
        {
            Boolean llSalir = false;
            try
            {

                this._oReportGenerator = new SSTReportGenerator("CalleVan", _oInformation._VersionId, _oInformation._ApiUserId,
                _oInformation._BusinessId, _oInformation._CompanyId, _oInformation._APIKey, this._SubmissionReportType,
                this._dStartDate, this._dEndDate, this._oRegulatoryReportingEnvironment, null, null, false, true, this._lUniversalAPI);


                llSalir = true;
            }
            catch (Exception loException)
            {
                _Mensaje_Error = $"Al subir el certificado se ha producido el siguiente error {loException.Message}";
                _ComunicacionCompliance?.Invoke(eComplianceStates.ErrorUpload, new List<String> { _Mensaje_Error });
            }

            if (llSalir)
            {
                this.CancelarSubscripcionEventos();
                this.SubscripcionEventos();
                this._oReport = await _oReportGenerator.DeleteGlobalCertificateReportAsync();
            }
        }

        /// <summary>
        /// Attaches the completion handler that fits _oAccion, plus the shared download, state and
        /// error handlers. It must run after _oAction is set and the generator is created.
        /// </summary>
        private void SubscripcionEventos()
        {
            switch (this._oAccion)
            {
                case eComplianceAcciones.Generate:
                case eComplianceAcciones.UploadCertificate:
                // Generate and both certificate actions share one completion handler on
                // EventReportGeneratorEnd.
                case eComplianceAcciones.DeleteGlobalCertificate: this._oReportGenerator.EventReportGeneratorEnd += new ReportGenerator.DelegateReportGeneratorEnd(this.ReportGenerator_ReportGeneratorEnd); break;
                // Load reuses the same completion handler through the get-report event, so a
                // loaded report is treated like a freshly generated one.
                case eComplianceAcciones.Load: this._oReportGenerator.EventDelegateGetReportEnd += new ReportGenerator.DelegateReportGetReport(this.ReportGenerator_ReportGeneratorEnd); break;
                // Delete needs two steps: the fetched report is handed to the delete handler, and
                // the task-deletion result is reported when it ends.
                case eComplianceAcciones.Delete:
                    this._oReportGenerator.EventDeleteTaskEnd += new ReportGenerator.DelegateReportDeleteTaskEnd(this.ReportGenerator_EventDeleteTaskEnd);
                    this._oReportGenerator.EventDelegateGetReportEnd += new ReportGenerator.DelegateReportGetReport(this.ReportGeneratorDelete_EventDelegateGetReportEnd);
                    break;
            }

            // Delete gets no download or state handlers, so no files are fetched and _State does
            // not change while deleting.
            if (_oAccion != eComplianceAcciones.Delete)
            {
                this._oReportGenerator.EventDownloadFileEnd += new ReportGenerator.DelegateReportDownloadFileEnd(this.ReportGenerator_EventDownloadFileEnd);
                this._oReportGenerator.EventDownloadAllFilesEnd += new ReportGenerator.DelegateReportDownloadAllFilesEnd(this.ReportGenerator_EventDownloadAllFilesEnd);
                this._oReportGenerator.StateChanged += new EventHandler(this.ReportGenerator_StateChanged);
            }
            // The error handler is attached for every action.
            this._oReportGenerator.EventReportError += new ReportGenerator.DelegateReportError(this.ReportGenerator_EventReportError);

        }

        /// <summary>
        /// Mirrors SubscripcionEventos for the current _oAccion. Calling it after _oAccion has
        /// changed removes a different set of handlers than the set that was attached.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            switch (this._oAccion)
            {
                case eComplianceAcciones.Generate:
                case eComplianceAcciones.UploadCertificate:
                case eComplianceAcciones.DeleteGlobalCertificate: this._oReportGenerator.EventReportGeneratorEnd -= new ReportGenerator.DelegateReportGeneratorEnd(this.ReportGenerator_ReportGeneratorEnd); break;
                case eComplianceAcciones.Load: this._oReportGenerator.EventDelegateGetReportEnd -= new ReportGenerator.DelegateReportGetReport(this.ReportGenerator_ReportGeneratorEnd); break;
                case eComplianceAcciones.Delete:
                    this._oReportGenerator.EventDeleteTaskEnd -= new ReportGenerator.DelegateReportDeleteTaskEnd(this.ReportGenerator_EventDeleteTaskEnd);
                    this._oReportGenerator.EventDelegateGetReportEnd -= new ReportGenerator.DelegateReportGetReport(this.ReportGeneratorDelete_EventDelegateGetReportEnd);
                    break;
            }

            if (_oAccion != eComplianceAcciones.Delete)
            {
                // When the proof flag is set, the download handlers stay attached.
                if (!_lJustificante)
                {
                    this._oReportGenerator.EventDownloadFileEnd -= new ReportGenerator.DelegateReportDownloadFileEnd(this.ReportGenerator_EventDownloadFileEnd);
                    this._oReportGenerator.EventDownloadAllFilesEnd -= new ReportGenerator.DelegateReportDownloadAllFilesEnd(this.ReportGenerator_EventDownloadAllFilesEnd);
                }
                this._oReportGenerator.StateChanged -= new EventHandler(this.ReportGenerator_StateChanged);
            }
            this._oReportGenerator.EventReportError -= new ReportGenerator.DelegateReportError(this.ReportGenerator_EventReportError);
        }
        //En eliminar
        private void ReportGeneratorDelete_EventDelegateGetReportEnd(ReportGenerator reportGenerator, ReportHandler report)
        {
            this._oReportGenerator.EventReportGeneratorEnd -= new ReportGenerator.DelegateReportGeneratorEnd(this.ReportGeneratorDelete_EventDelegateGetReportEnd);
            // A report found is passed to DeteleTask, and its end event reports Deleted with the
            // result. No report is reported as Deleted with true right away.
            if (report != null)
            {
                this._oReport = report;
                this._oReportGenerator.DeteleTask(this._oReport);
            }
            else
                this.ComunicacionCompliance(eComplianceStates.Deleted, new List<Object> { true });
        }

        /// <summary>
        /// Passes the generator's task-deletion result as the single parameter of Deleted.
        /// </summary>
        private void ReportGenerator_EventDeleteTaskEnd(ReportGenerator reportGenerator, bool result)
        {
            ComunicacionCompliance(eComplianceStates.Deleted, new List<Object> { result });
        }

        /// <summary>
        /// Shared completion handler for generate, load and certificate actions. It reports
        /// Completed, then either TooManyRequests or Show with the report and token URLs.
        /// </summary>
        private void ReportGenerator_ReportGeneratorEnd(ReportGenerator reportGenerator, ReportHandler report)
        {
            // Detaching from both events makes the handler run once, whichever of the two events
            // triggered it.
            this._oReportGenerator.EventReportGeneratorEnd -= new ReportGenerator.DelegateReportGeneratorEnd(this.ReportGenerator_ReportGeneratorEnd);
            this._oReportGenerator.EventDelegateGetReportEnd -= new ReportGenerator.DelegateReportGetReport(this.ReportGenerator_ReportGeneratorEnd);

            // A null report raises nothing, not even Completed.
            if (report != null)
            {
                this._oReport = report;
                String lcReportUrl = this._oReport.GetReportUrl();
                String lcTokenUrl = this._oReport.GetTokenUrl();
                HttpStatusCode loHttpStatusCode = this.HttpStatusCodeReportGenerator();

                // Completed is sent before the 429 check, so callers get Completed followed by
                // TooManyRequests when the service throttled the request.
                ComunicacionCompliance(eComplianceStates.Completed, null);

                //Envio error 429.
                if (loHttpStatusCode == (HttpStatusCode)429)
                {
                    // The URLs are still passed with TooManyRequests, so the caller can retry
                    // through the token URL.
                    ComunicacionCompliance(eComplianceStates.TooManyRequests, new List<Object> { lcReportUrl, lcTokenUrl });
                }
                else
                {

                    // With no report URL and no 429, only Completed is raised and no files are
                    // downloaded.
                    if (!String.IsNullOrWhiteSpace(lcReportUrl))
                    {
                        ComunicacionCompliance(eComplianceStates.Show, new List<Object> { lcReportUrl, lcTokenUrl });
                        this.DownloadAllFiles();
                    }
                }
            }
        }



        /// <summary>
        /// Returns OK when there is no report or when reading the status throws, so an unreadable
        /// status is never treated as 429.
        /// </summary>
        private HttpStatusCode HttpStatusCodeReportGenerator()
        {
            HttpStatusCode loHttpStatusCode = HttpStatusCode.OK;
            try
            {
                if (this._oReport != null)
                {
                    loHttpStatusCode = this._oReport.GetStatusCode();
                }
            }
            catch (Exception ex)
            { }

            return loHttpStatusCode;
        }



        /// <summary>
        /// Downloads every file of the current report into the system temp folder. Progress arrives
        /// through the per-file and all-files handlers.
        /// </summary>
        private async void DownloadAllFiles()
        {
            // Certificate actions and missing generator or report skip the download entirely,
            // including the start signal.
            if (this._oReportGenerator != null && this._oReport != null && this._oAccion != eComplianceAcciones.UploadCertificate && this._oAccion != eComplianceAcciones.DeleteGlobalCertificate)
            {
                // Start marker for _FileDownloaded subscribers, sent before any real file path.
                this.FileDownloaded("DownloadAllFiles", 0, 1);

                // Files go to the user temp folder. The draft viewer also copies into this folder.
                String lcFolder = System.IO.Path.GetTempPath();

                try
                {
                    await _oReportGenerator.DownloadAllFiles(this._oReport, lcFolder);
                }
                catch (Exception ex)
                {
                    String lcMensaje = ex.Message;
                    // Any download failure is reported as ExpiratedSession with the exception
                    // text.
                    this._ComunicacionCompliance?.Invoke(eComplianceStates.ExpiratedSession, new List<string> { lcMensaje });
                }

                // Once the awaited download returns, the action is cleared. Later callbacks, such
                // as errors, no longer match Delete or DownloadFile.
                this._oAccion = eComplianceAcciones.NoDefinido;
            }
        }


        /// <summary>
        /// Handles one finished file. In DownloadFile mode it drops files of other extensions,
        /// opens the matching draft PDF, and forwards the path through _FileDownloaded.
        /// </summary>
        private void ReportGenerator_EventDownloadFileEnd(ReportGenerator reportGenerator, string pathToSave, int countFilesDownloaded, int totalFilesToDownloadbool)
        {
            String lcFilePath = pathToSave;
            // The comparison is exact and case-sensitive on the extension without its dot. With
            // _cExtension "pdf", a file "x.PDF" gives "PDF" and is skipped with no event.
            if (_oAccion == eComplianceAcciones.DownloadFile && _cExtension != System.IO.Path.GetExtension(lcFilePath).Replace(".", ""))
                return;

            // A reported file that is missing on disk only sets _Mensaje_Error and raises no
            // _FileDownloaded.
            if (System.IO.File.Exists(lcFilePath))
            {
                Boolean llDecModelo = _oAccion == eComplianceAcciones.DownloadFile;
                Boolean llConBorrador = !String.IsNullOrWhiteSpace(_cFileNameBorrador);

                // The draft is opened only when a DownloadFile call named a draft ending in .pdf.
                // The extension check here ignores case.
                if (_oAccion == eComplianceAcciones.DownloadFile && !String.IsNullOrWhiteSpace(_cFileNameBorrador) && System.IO.Path.GetExtension(_cFileNameBorrador).ToLower() == ".pdf")
                {
                    // The proof test looks for "justificante" anywhere in the lowercased path,
                    // folder names included.
                    Boolean llEsJustificante = lcFilePath.ToLower().Contains("justificante");
                    if ((_lJustificante && llEsJustificante) || (!_lJustificante && !llEsJustificante))
                    {
                        ViewBorrador(lcFilePath);
                        // Clearing the draft name stops later PDFs from being opened as well, and
                        // triggers the action reset below.
                        _cFileNameBorrador = string.Empty;
                    }
                }

                String lcExtension = System.IO.Path.GetExtension(lcFilePath).ToLower();
                if (!llDecModelo && _lstExtensiones.Contains("." + lcExtension))
                {
                    lcFilePath = string.Empty;
                }

                // The handler's Boolean result is discarded.
                FileDownloaded(lcFilePath, countFilesDownloaded, totalFilesToDownloadbool);

                //Si estamos descargando el boceto y no es necesario descargar también el pdf, cancelamos eventos.
                if (_oAccion == eComplianceAcciones.DownloadFile && llConBorrador && string.IsNullOrWhiteSpace(_cFileNameBorrador))
                {
                    // After the draft has been opened, leaving DownloadFile mode turns off the
                    // extension filter and draft logic for any files still arriving.
                    _oAccion = eComplianceAcciones.NoDefinido;
                }
            }
            else
            {
                //Mensaje de proceso erroneo.
                _Mensaje_Error = $"No se ha podido descargar el fichero {pathToSave}";
            }
        }

        /// <summary>
        /// Copies the downloaded PDF to a time-stamped temp file named after the draft and opens
        /// it, so a PDF already open from an earlier view does not block the copy.
        /// </summary>
        private void ViewBorrador(String tcFilePath)
        {
            String lcFileUnique = System.IO.Path.GetFileNameWithoutExtension(_cFileNameBorrador);
            // Colons are replaced so the time is valid in a file name. With a draft "Modelo.pdf"
            // and a long time shown as 14:05:09, the copy is "Modelo_14-05-09.pdf".
            lcFileUnique = lcFileUnique + "_" + DateTime.Now.ToLongTimeString().Replace(":", "-") + ".pdf";

            String lcFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), lcFileUnique);

            // Two views within the same second share a name. The older copy is deleted first so
            // that File.Copy, which does not overwrite by default, can succeed.
            if (System.IO.File.Exists(lcFilePath))
            {
                System.IO.File.Delete(lcFilePath);
            }

            if (System.IO.File.Exists(tcFilePath))
            {
                try
                {
                    // Copy failures are swallowed. The file-exists check below then prevents
                    // opening anything.
                    System.IO.File.Copy(tcFilePath, lcFilePath);
                }
                catch (Exception ex)
                { }
            }

            if (System.IO.File.Exists(lcFilePath))
            {
                // Hands the copy to Process.Start to open it.
                System.Diagnostics.Process.Start(lcFilePath);
            }
        }

        /// <summary>
        /// End of the whole download. An empty path with the final counts tells subscribers that no
        /// further files follow.
        /// </summary>
        private void ReportGenerator_EventDownloadAllFilesEnd(ReportGenerator reportGenerator, string pathToSave, int countFilesDownloaded, int totalFilesToDownload)
        {
            FileDownloaded("", countFilesDownloaded, totalFilesToDownload);
        }



        /// <summary>
        /// Mirrors the generator's processing state into _State. The cast assumes the sender is an
        /// SSTReportGenerator.
        /// </summary>
        private void ReportGenerator_StateChanged(object sender, EventArgs e)
        {
            this._cState = ((SSTReportGenerator)sender).ProcesingState.ToString();
            // Forwarded only when eComplianceStates has a member with the same name. Other states
            // update _State silently.
            if (Enum.TryParse(_cState, out eComplianceStates leState))
            {
                ComunicacionCompliance(leState, null);
            }
        }


        private async void DownloadFile(SRRFileInfo fileToDownload, String fullPathFileToSave)
        {
            if (this._oReportGenerator != null && fileToDownload != null && !String.IsNullOrWhiteSpace(fullPathFileToSave))
            {
                await _oReportGenerator.DownloadFile(fileToDownload, fullPathFileToSave);
            }
        }

        #region Gestión Información Tax
        /// <summary>
        /// Copies the business header onto the generator and creates the empty lists that the later
        /// filling steps append to. The true it returns is ignored by _ExecuteAsync.
        /// </summary>
        private Boolean BusinessInfo()
        {
            BusinessTaxInfoEntry loBusinessInfoEntry = _oReportGenerator.businessInfo.businessInfo;

            // The company name wins when it is non-blank. Otherwise the person's surname takes the
            // name slot.
            if (!string.IsNullOrWhiteSpace(_Business._CompanyName))
            {
                loBusinessInfoEntry.NameOrPersonSurname = _Business._CompanyName;
            }
            else
            {
                loBusinessInfoEntry.NameOrPersonSurname = _Business._PersonSurname;
            }
            loBusinessInfoEntry.PersonFirstName = _Business._PersonName;
            loBusinessInfoEntry.Iban = _Business._Iban;

            loBusinessInfoEntry.SpecialRegimeMonthlyReturn = _Business._SpecialRegimeMonthlyReturn;
            // These regularization and complementary deduction amounts are sent as zero whatever
            // the business holds.
            loBusinessInfoEntry.TaxAmountRegularizationBeforeActivity = 0;
            loBusinessInfoEntry.TaxAmountRegularization = 0;
            loBusinessInfoEntry.TaxAmountToCompensatePreviousPeriods = _Business._TaxAmountToCompensatePreviousPeriods;
            loBusinessInfoEntry.ToDeductComplementarySubmissions = 0;
            loBusinessInfoEntry.ReSubmission = _Business._ReSubmission;
            loBusinessInfoEntry.PreviousSubmissionNumber = _Business._PreviousSubmissionNumber;
            loBusinessInfoEntry.TotalPaymentsFY = _Business._TotalPaymentsFY;

            #region Datos Opcionales Modelo 303

            loBusinessInfoEntry.SpecialRegimeMonthlyReturn = _Business._SpecialRegimeMonthlyReturn;
            loBusinessInfoEntry.SpecialRegimeSmallCompaniesandSelfemployees = _Business._SpecialRegimeSmallCompaniesandSelfemployees;
            loBusinessInfoEntry.BigCompany = _Business._BigCompany;
            loBusinessInfoEntry.ThirdPartyAnnualSubmission = _Business._ThirdPartyAnnualSubmission;
            #endregion

            // Para aportar PhoneNumber hay que rellenar Identifiers
            loBusinessInfoEntry.RegistrationIdentifiers = new System.Collections.Generic.List<RegistrationIdentifiersEntry>();
            // These lists must exist before BussinessRegistrationIdentifiersEntry,
            // BusinessAddressEntry and BusinessActivityEntry run, because those methods only add
            // to them.
            loBusinessInfoEntry.Addresses = new System.Collections.Generic.List<AddressEntry>();
            loBusinessInfoEntry.Activities = new System.Collections.Generic.List<ActivitiesEntry>();

            // The optional 130 fields and the withholding fields are written only under the
            // conditions checked inside each method.
            BusinessInfoOptionalData130(loBusinessInfoEntry);
            BusinessInfoOptionalDataRetenciones(loBusinessInfoEntry);

            // The Prorrata list is created here and filled later by BusinessProrrata.
            loBusinessInfoEntry.Prorrata = new System.Collections.Generic.List<ProrrataEntry>(); // Para aportar Prorrata hay que rellenar este campo.
            return true;
        }

        /// <summary>
        /// Copies the resubmission payments total only when it has a value, so a null leaves the
        /// entry's own default.
        /// </summary>
        private void BusinessInfoOptionalDataRetenciones(BusinessTaxInfoEntry toBusinessTaxInfoEntry)
        {
            if (_Business._ReSubmissionTotalPayments.HasValue == true)
                toBusinessTaxInfoEntry.ReSubmissionTotalPayments = _Business._ReSubmissionTotalPayments;
        }


        /// <summary>
        /// Handles two optional previous-period amounts. The first is copied only when present. The
        /// second follows a rule that depends on _lNoOptionalData and the report type.
        /// </summary>
        private void BusinessInfoOptionalData130(BusinessTaxInfoEntry toBusinessTaxInfoEntry)
        {
            //- PreviousPeriodsTotalPaymentsMinusLoanPayments
            if (_Business._PreviousPeriodsTotalPaymentsMinusLoanPayments.HasValue == true)
                toBusinessTaxInfoEntry.PreviousPeriodsTotalPaymentsMinusLoanPayments = _Business._PreviousPeriodsTotalPaymentsMinusLoanPayments ?? 0;

            //- PreviousPeriodsResultsWithSign
            Boolean llCargarFechaPreviousPeriodsResultsWithSign = false;
            // With NoOptionalData set, the report type decides, and a null value is sent as 0. For
            // example, type "ES-IT130-GENERAL" with no value sends 0. Without the flag, the field
            // is set only when the business has a value.
            if (_lNoOptionalData)
                llCargarFechaPreviousPeriodsResultsWithSign = (_SubmissionReportType == "ES-IT130-GENERAL") ? true : false;
            else
                llCargarFechaPreviousPeriodsResultsWithSign = _Business._PreviousPeriodsResultsWithSign.HasValue;

            if (llCargarFechaPreviousPeriodsResultsWithSign == true)
                toBusinessTaxInfoEntry.PreviousPeriodsResultsWithSign = _Business._PreviousPeriodsResultsWithSign ?? 0;
        }

        private void BussinessRegistrationIdentifiersEntry()
        {
            // Adds one identifier: the business VAT number, typed "VATNumber" for the universal
            // API and "VRN" otherwise.
            _oReportGenerator.businessInfo.businessInfo.RegistrationIdentifiers.Add(new RegistrationIdentifiersEntry
            {
                Type = _lUniversalAPI ? "VATNumber" : "VRN",
                Identifier = _Business._VatNumber,
            });
        }

        private void BusinessAddressEntry()
        {
            // One address entry per business address, with the street number placed in Line2. A
            // null address collection throws, and _ExecuteAsync catches it.
            foreach (IAddress loAddresss in _Business._Addresses)
            {
                _oReportGenerator.businessInfo.businessInfo.Addresses.Add(new AddressEntry()
                {
                    AddressType = loAddresss._AddressType,
                    Address = loAddresss._Address,
                    Line2 = loAddresss._Number,
                    Stair = loAddresss._Stair,

                    Floor = loAddresss._Floor,
                    Door = loAddresss._Door,
                    PhoneNumber = loAddresss._PhoneNumber,
                    MobileNumber = loAddresss._MobileNumber,
                    Fax = loAddresss._Fax,
                    Zip = loAddresss._Zip,
                    Province = loAddresss._Province,
                    City = loAddresss._City,
                    Municipality = loAddresss._Municipality,
                    MunicipalityCode = loAddresss._MunicipalityCode,
                    Type = loAddresss._Type
                });
            }
        }

        /// <summary>
        /// One activity entry per business activity, copying key, code and applicable law.
        /// </summary>
        private void BusinessActivityEntry()
        {
            foreach (IActivity loActivity in _Business._Activities)
            {
                _oReportGenerator.businessInfo.businessInfo.Activities.Add(new ActivitiesEntry()
                {
                    ActivityKey = loActivity._ActivityKey,
                    ActivityCode = loActivity._ActivityCode,
                    ApplicableLaw = loActivity._ApplicableLaw
                });
            }
        }

        /// <summary>
        /// Adds to the Prorrata list created at the end of BusinessInfo, one entry per business
        /// prorrata.
        /// </summary>
        private void BusinessProrrata()
        {
            foreach (IProrrata loProrrata in _Business._Prorrata)
            {
                _oReportGenerator.businessInfo.businessInfo.Prorrata.Add(new ProrrataEntry()
                {
                    Activity = loProrrata._Activity,
                    ProrrataType = loProrrata._ProrrataType,
                    PercentageProvisionalProrrata = loProrrata._PercentageProvisionalProrrata,
                    PercentageFinalProrrata = loProrrata._PercentageFinalProrrata,
                    TotalOtherTaxAmount = loProrrata._TotalOtherTaxAmount,
                    TotalTaxAmount = loProrrata._TotalTaxAmount,
                });
            }
        }

        #endregion

        #region Representantes

        /// <summary>
        /// Builds the representatives block only when there is at least one representative. The
        /// _lNoRepresentatives flag is not read here; it only goes to the generator constructor.
        /// </summary>
        private void BusinessRepresentativeEntry()
        {
            // With no representatives, businessRepresentatives is not assigned, so the generator
            // keeps whatever value it had.
            if (_Business._Representatives.Count == 0)
            {
                return;
            }

            _oReportGenerator.businessRepresentatives = new BusinessRepresentativesInfo();
            _oReportGenerator.businessRepresentatives.businessRepresentatives = new BusinessRepresentativesEntry();
            _oReportGenerator.businessRepresentatives.businessRepresentatives.Representative = new System.Collections.Generic.List<RepresentativeEntry>();
            foreach (IRepresentative loRepresentative in _Business._Representatives)
            {
                _oReportGenerator.businessRepresentatives.businessRepresentatives.Representative.Add(new RepresentativeEntry
                {
                    Type = loRepresentative._Type,
                    NameOrPersonSurname = loRepresentative._NameOrPersonSurname,
                    PersonFirstName = loRepresentative._PersonFirstName,
                });

                // Index of the representative just added, used to attach its identifier,
                // permission and addresses.
                Int32 lnIndex = _oReportGenerator.businessRepresentatives.businessRepresentatives.Representative.Count - 1;
                //Identifier
                if (loRepresentative._RegistrationIdentifiers.Count > 0)
                {
                    // Only the first registration identifier of each representative is sent. Any
                    // others are ignored.
                    IRepresentativeRegistrationIdentifier loRepresentativeRegistrationIdentifier = loRepresentative._RegistrationIdentifiers[0];
                    _oReportGenerator.businessRepresentatives.businessRepresentatives.Representative[lnIndex].RegistrationIdentifiers = new System.Collections.Generic.List<RegistrationIdentifiersEntry>();
                    _oReportGenerator.businessRepresentatives.businessRepresentatives.Representative[lnIndex].RegistrationIdentifiers.Add(new RegistrationIdentifiersEntry
                    {
                        Identifier = loRepresentativeRegistrationIdentifier._Identifier,
                        Type = loRepresentativeRegistrationIdentifier._Type,
                    });
                }
                //Permisos

                if (loRepresentative._Permissions.Count > 0)
                {
                    // Likewise, only the first permission is sent.
                    IRepresentativePermission loRepresentativePermissions = loRepresentative._Permissions[0];
                    _oReportGenerator.businessRepresentatives.businessRepresentatives.Representative[lnIndex].Permissions = new System.Collections.Generic.List<PermissionsEntry>();
                    _oReportGenerator.businessRepresentatives.businessRepresentatives.Representative[lnIndex].Permissions.Add(new PermissionsEntry
                    {
                        DatePowerShift = loRepresentativePermissions._DatePowerShift,
                        Notary = loRepresentativePermissions._Notary,
                    });
                }

                //Direcciones
                this.BusinessRepresentativeAddress(loRepresentative, lnIndex);
            }
        }

        /// <summary>
        /// Attaches the representative's addresses to the entry at the given index. The index must
        /// point at that representative's entry.
        /// </summary>
        private void BusinessRepresentativeAddress(IRepresentative toRepresentante, Int32 tnIndiceRepresentante)
        {
            if (toRepresentante._Addresses.Count == 0)
            {
                return;
            }

            // The street number again goes to Line2. Zip is converted with Convert.ToString
            // because the representative address exposes it in a different type.
            foreach (IRepresentativeAddress loRepresentativeAddress in toRepresentante._Addresses)
            {
                _oReportGenerator.businessRepresentatives.businessRepresentatives.Representative[tnIndiceRepresentante].Addresses = new System.Collections.Generic.List<AddressesEntry>();
                _oReportGenerator.businessRepresentatives.businessRepresentatives.Representative[tnIndiceRepresentante].Addresses.Add(new AddressesEntry
                {
                    Address = loRepresentativeAddress._Address,
                    Line2 = loRepresentativeAddress._Number,
                    AddressType = loRepresentativeAddress._AddressType,
                    Stair = loRepresentativeAddress._Stair,
                    Floor = loRepresentativeAddress._Floor,
                    Door = loRepresentativeAddress._Door,
                    PhoneNumber = loRepresentativeAddress._PhoneNumber,
                    Fax = loRepresentativeAddress._Fax,
                    Zip = Convert.ToString(loRepresentativeAddress._Zip),
                    Province = loRepresentativeAddress._Province,
                    City = loRepresentativeAddress._City,
                    Municipality = loRepresentativeAddress._Municipality,
                    MunicipalityCode = loRepresentativeAddress._MunicipalityCode,
                });
            }
        }
        #endregion

        #region Source Entries
        /// <summary>
        /// Turns every source item into a generator source entry. Amounts are rounded to two
        /// decimals, and the account or correction parts are added only when they apply.
        /// </summary>
        private void BusinessSourceEntries()
        {
            _oReportGenerator.SourceEntries = new SourceEntriesInfo();
            _oReportGenerator.SourceEntries.sourceEntries = new System.Collections.Generic.List<SourceEntry>();
            foreach (IItem item in _SourceEntries._Items)
            {
                // Rounding is away from zero: 10.125 becomes 10.13 and -10.125 becomes -10.13,
                // where banker's rounding would give 10.12 and -10.12.
                SourceEntry loSourceEntry = new SourceEntry()
                {
                    TaxUID = item._TaxUID,
                    TransactionID = item._TransactionID,
                    TransactionTaxDate = item._TransactionTaxDate,
                    TransactionType = item._TransactionType,
                    TaxAmount = decimal.Round(item._TaxAmount, 2, MidpointRounding.AwayFromZero),
                    OtherTaxAmount = decimal.Round(item._OtherTaxAmount, 2, MidpointRounding.AwayFromZero),
                    NetAmount = decimal.Round(item._NetAmount, 2, MidpointRounding.AwayFromZero),
                    IsReverseCharge = item._IsReverseCharge,
                    IsCorrection = item._IsCorrection,

                };

                // The account block is added only for items with a non-blank VAT number.
                if (!String.IsNullOrWhiteSpace(item._VatNumber))
                {
                    loSourceEntry.Account = new AccountEntry();
                    loSourceEntry.Account.VatNumber = item._VatNumber;
                }

                // A corrected transaction with its date is attached only to items marked as
                // corrections.
                if (item._IsCorrection)
                {
                    loSourceEntry.CorrectedTransaction = new CorrectedTransactionEntry(item._CorrectedTransactionDate);
                }

                _oReportGenerator.SourceEntries.sourceEntries.Add(loSourceEntry);
            }
        }
        #endregion

        #region Delegados.
        /// <summary>
        /// Handler signatures used by the class's public events. The file-download handler returns
        /// a Boolean that this class never reads.
        /// </summary>
        public delegate void _ComunicacionCompliance_Handler(eComplianceStates toeComplianceStates, IEnumerable<Object> toParameters);
        public delegate Boolean _FileDownloaded_Handler(String tcFilePath, Int32 tnFileDownload, Int32 tnTotalFiles);
        public delegate void _DeleteModelo_Handler(Boolean tlOk);
        #endregion
    }
}
