/*
 * Builds and uploads the JSON payloads for a set of submission report types, on top of
 * ReportGenerator. Every constructor funnels into Internal_Constructor, which checks the report
 * type, stores the dates and identifiers, sets three flags and logs the resulting setup. Callers
 * then fill businessInfo, SourceEntries, AnnualAccountEntries and businessRepresentatives. The
 * overridden hooks read those objects, the report type and the flags to decide two things: which
 * fields go into the transform request and which JSON documents are uploaded, and in what order.
 * The universal-API flag also switches the JSON formatting and the logged date pattern.
 */
using System;
using System.IO;

using System.Threading.Tasks;

using CallaBex.RegulatoryReporting;
using CallaBex.RegulatoryReporting.Enums;
using CallaBex.RegulatoryReporting.Extensions;
using CallaBex.RegulatoryReporting.Interfaces;
using CallaBex.RegulatoryReporting.Utils;
using ReportingLogger = CallaBex.RegulatoryReporting.Utils.Logger;

using CallaBex.RRGenerator.Properties;

using CallaBex.RRGenerator.DataModels;

namespace CallaBex.RRGenerator
{
    public class SSTReportGenerator : ReportGenerator
    {
        #region members
        /// <summary>
        /// Logger for this instance, created in Internal_Constructor and keyed by the report type.
        /// It only records the construction details and the unsupported-type message; upload
        /// logging goes through the static ReportingLogger instead.
        /// </summary>
        protected Logger myLogger;

        protected override DateTime  StartDate { get; set; }
        protected override DateTime  EndDate { get; set; }

        protected override string ApiUserId { get; set; }
        protected override string BusinessId { get; set; }
        protected override string CompanyId { get; set; }
        protected override string APIKey { get; set; }

        //+UniversalAPI
        protected override DateTime?  PeriodStartDate { get; set; }
        /// <summary>
        /// PeriodStartDate and PeriodEndDate are assigned only when the universal-API flag is set;
        /// otherwise they stay null.
        /// </summary>
        protected override DateTime?  PeriodEndDate { get; set; }
        
        /// <summary>
        /// Editable and ShowUI are likewise assigned only under the universal-API flag and
        /// otherwise keep their default false.
        /// </summary>
        protected override bool Editable { get; set; }
        
        protected override bool ShowUI { get; set; }        
        
        /// <summary>
        /// These data objects start as empty instances, so the export methods and upload hooks have
        /// something to serialize even if the caller never assigns them. Setting one of them to
        /// null makes the matching export method throw.
        /// </summary>
        public BusinessTaxInfo businessInfo { get; set; } = new BusinessTaxInfo();
        public SourceEntriesInfo SourceEntries { get; set; } = new SourceEntriesInfo();        
        public AnnualAccountEntryInfo AnnualAccountEntries { get; set; } = new AnnualAccountEntryInfo();
        
        /// <summary>
        /// Passed to every ToJsonString and ToJsonBytes call and to DataFormat. It also decides
        /// whether Internal_ConstructorAPI assigns the period, editable and UI values.
        /// </summary>
        private bool _lUniversalAPI = false;
        
        /// <summary>
        /// When true, no optional-data document is uploaded. Selected fields are copied into the
        /// transform request's additional data instead and, for ES-VAT417-GENERAL and
        /// ES-VAT425-GENERAL, into the uploaded business info.
        /// </summary>
        private bool _lNoOptionalData = false;
        
        /// <summary>
        /// For ES-VAT425-GENERAL this is uploaded as its own document only when _lNoRepresentatives
        /// is false. When that flag is true, its entry is handed to ExtractBusinessTaxInfo instead.
        /// </summary>
        public BusinessRepresentativesInfo businessRepresentatives { get; set; } = new BusinessRepresentativesInfo();

        /// <summary>
        /// Also controls the string-based upload overload: there, a non-blank representatives
        /// string is sent only while this is false.
        /// </summary>
        private bool _lNoRepresentatives = false;
        
        /// <summary>
        /// Stays empty until Internal_Constructor accepts a valid type. Every type-specific branch
        /// below compares against this value.
        /// </summary>
        protected override string SubmissionReportType { get; set; } = string.Empty;

        #endregion
        #region constructor variations : 
        /// <summary>
        /// Overload without an API key: it passes an empty key and leaves the universal-API,
        /// editable, UI and both data flags at false. As with every overload, the base client is
        /// created from the raw report type before Internal_Constructor checks it.
        /// </summary>
        public SSTReportGenerator(
            string appName, 
            string appVersion, 
            string apiUserId, 
            string businessId, 
            string companyId, 
            string submissionReportType,
            //+UniversalAPI
            DateTime startDate,
            DateTime endDate,
            RegulatoryReportingEnvironment mode)           
            : base(new SRRCFactory().CreateSRRCClient(appName, appVersion, submissionReportType, mode))
        {
            Internal_Constructor(
                        appName, appVersion, 
                        apiUserId, businessId, companyId, string.Empty, 
                        submissionReportType, 
                        //+UniversalAPI
                        startDate, 
                        endDate, 
                        mode);
        }

        /// <summary>
        /// Overload with no identifiers. The empty user, business and company ids are replaced by
        /// the fixed defaults in Internal_Constructor, and the key stays empty.
        /// </summary>
        public SSTReportGenerator(
            string appName,
            string appVersion,
            string submissionReportType,
            //+UniversalAPI
            DateTime startDate,
            DateTime endDate,
            RegulatoryReportingEnvironment mode)
            : base(new SRRCFactory().CreateSRRCClient(appName, appVersion, submissionReportType, mode))
        {
            Internal_Constructor(
                        appName,appVersion,
                        string.Empty, string.Empty, string.Empty, string.Empty,
                        submissionReportType,
                        //+UniversalAPI
                        startDate,
                        endDate,
                        mode);
        }

        /// <summary>
        /// Takes the additional period dates, editable and showUI but does not pass universalAPI.
        /// That flag therefore stays false, and Internal_ConstructorAPI assigns none of those four
        /// values. The key is passed as an empty string.
        /// </summary>
        public SSTReportGenerator(
            string appName, 
            string appVersion, 
            string apiUserId, 
            string businessId, 
            string companyId, 
            string submissionReportType,
            //+UniversalAPI
            DateTime startDate,
            DateTime endDate,
            RegulatoryReportingEnvironment mode,
            //+UniversalAPI           
            DateTime? additionalStartDate = null,
            DateTime? additionalEndDate = null,
            bool editable = false,
            bool showUI = false
            )
            : base(new SRRCFactory().CreateSRRCClient(appName, appVersion, submissionReportType, mode))
        {
            Internal_Constructor(
                        appName, appVersion, 
                        apiUserId, 
                        businessId, 
                        companyId, "",
                        submissionReportType, 
                        //+UniversalAPI
                        startDate, 
                        endDate, 
                        mode, 
                        //+UniversalAPI  
                        additionalStartDate,
                        additionalEndDate,
                        editable,
                        showUI);
        }
        
        /// <summary>
        /// Overload taking an API key but no optional arguments, so every flag keeps its default
        /// false.
        /// </summary>
        public SSTReportGenerator(
            string appName,
            string appVersion,
            string apiUserId,
            string businessId,
            string companyId,
            string apiKey,
            string submissionReportType,
            //+UniversalAPI
            DateTime startDate,
            DateTime endDate,
            RegulatoryReportingEnvironment mode)
            : base(new SRRCFactory().CreateSRRCClient(appName, appVersion, submissionReportType, mode))
        {
            Internal_Constructor(
                        appName, appVersion,
                        apiUserId,
                        businessId,
                        companyId,
                        apiKey,
                        submissionReportType,
                        //+UniversalAPI
                        startDate,
                        endDate,
                        mode);
        }
        
        /// <summary>
        /// The only overload that forwards universalAPI, noOptionalData and noRepresentatives; use
        /// it whenever any of those flags must be true.
        /// </summary>
        public SSTReportGenerator(
            string appName,
            string appVersion,
            string apiUserId,
            string businessId,
            string companyId,
            string apiKey,
            string submissionReportType,
            //+UniversalAPI
            DateTime startDate,
            DateTime endDate,
            RegulatoryReportingEnvironment mode,
            //+UniversalAPI           
            DateTime? additionalStartDate = null,
            DateTime? additionalEndDate = null,
            bool editable = false,
            bool showUI = false,
            bool universalAPI = false,
            bool noOptionalData = false,
            bool noRepresentatives = false)
            : base(new SRRCFactory().CreateSRRCClient(appName, appVersion, submissionReportType, mode))
        {
            Internal_Constructor(
                        appName, appVersion, 
                        apiUserId, 
                        businessId, 
                        companyId, 
                        apiKey,
                        submissionReportType, 
                        //+UniversalAPI
                        startDate, 
                        endDate, 
                        mode,
                        //+UniversalAPI           
                        additionalStartDate,
                        additionalEndDate,
                        editable,
                        showUI,
                        universalAPI,
                        noOptionalData,
                        noRepresentatives);
        }

        /// <summary>
        /// Assigns the universal-API fields. It reads _lUniversalAPI, and StartDate and EndDate as
        /// the fallback, so Internal_Constructor must set all three before calling it. Example:
        /// with the flag on and both additional dates null, PeriodStartDate becomes StartDate and
        /// PeriodEndDate becomes EndDate.
        /// </summary>
        protected void Internal_ConstructorAPI(string submissionReportType,
            DateTime? periodStartDate = null,
            DateTime? periodEndDate = null,
            bool editable = false,
            bool showUI = false
            )
        {           
            if (_lUniversalAPI)
            {
                // Only the start date's presence is tested. A supplied start with a null end
                // copies that null into PeriodEndDate.
                if (periodStartDate.HasValue)
                {
                    PeriodStartDate = periodStartDate;
                    PeriodEndDate = periodEndDate;
                }
                else
                {
                    PeriodStartDate = this.StartDate;
                    PeriodEndDate = this.EndDate;
                }

                Editable = editable;
                ShowUI = showUI;
            }
        }
        #endregion

        //+UniversalAPI
        protected void Internal_Constructor(
            string appName, 
            string appVersion, 
            string apiUserId, 
            string businessId, 
            string companyId, 
            string apiKey,
            string submissionReportType, 
            //+UniversalAPI
            DateTime startDate,
            DateTime endDate,
            RegulatoryReportingEnvironment mode,
            //+UniversalAPI           
            DateTime? additionalStartDate = null,
            DateTime? additionalEndDate = null,
            bool editable = false,
            bool showUI = false,
            bool universalAPI=false,
            bool noOptionalData=false,
            bool noRepresentatives=false)
        {
            // Created before the type check so that a rejected type can still be logged below.
            myLogger = new Logger(submissionReportType);

            //+UniversalAPI
            _lUniversalAPI = universalAPI;
            // The flags are stored before Internal_ConstructorAPI runs, because that method reads
            // _lUniversalAPI.
            _lNoOptionalData = noOptionalData;
            _lNoRepresentatives = noRepresentatives;

            // An unsupported type skips every assignment in this block and throws below, so the
            // instance never finishes construction.
            if (Constants.IsValidSubmissionReportType(submissionReportType))
            {
                SubmissionReportType = submissionReportType.ToString();
                StartDate = startDate;
                EndDate = endDate;
                // Called only after StartDate and EndDate are set, since it falls back to them
                // when no period start is supplied.
                Internal_ConstructorAPI(
                    submissionReportType,
                    additionalStartDate,
                    additionalEndDate,
                    editable,
                    showUI);
                
                // Null or blank identifiers get fixed defaults; any other value goes through
                // SanitizeString. For example, a business id made only of spaces is replaced by
                // the default, not sanitized.
                if (String.IsNullOrWhiteSpace(apiUserId))
                {
                    this.ApiUserId = "CallaBex.RegulatoryReporting";
                }
                else
                {
                    this.ApiUserId = apiUserId.SanitizeString();
                }

                if (String.IsNullOrWhiteSpace(businessId))
                {
                    this.BusinessId = "CallaBex.SharedComponent";
                }
                else
                {
                    this.BusinessId = businessId.SanitizeString();
                }

                if (String.IsNullOrWhiteSpace(companyId))
                {
                    this.CompanyId = "CallaBex";
                }
                else
                {
                    this.CompanyId = companyId.SanitizeString();
                }
                
                // A blank key becomes the empty string, which later suppresses the masked key line
                // in the log.
                if (String.IsNullOrWhiteSpace(apiKey))
                {
                    this.APIKey = "";
                }
                else
                {
                    this.APIKey = apiKey.SanitizeString();
                }


            }
            else
            {
                // The log line ends with a newline, but the thrown message does not.
                myLogger.Write(String.Format("SSTReportGenerator, Submission Report Type: {0} is not supported.{1}", submissionReportType, Environment.NewLine));
                throw new Exception(String.Format("SSTReportGenerator, Submission Report Type: {0} is not supported.", submissionReportType));
            }

            // Reached only when the type was valid. It logs the resolved properties, so any
            // defaults chosen above appear here rather than the raw arguments, except for the app
            // name, version and dates.
            myLogger.Write(DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss.fff]") + "SSTReportGenerator, created with:" + Environment.NewLine);
            myLogger.Write(" >  AppName                       : " + appName + Environment.NewLine);
            myLogger.Write(" >  AppVersion                    : " + appVersion + Environment.NewLine);
            myLogger.Write(" >  ApiUserId                     : " + this.ApiUserId + Environment.NewLine);
            myLogger.Write(" >  BusinessId                    : " + this.BusinessId + Environment.NewLine);
            myLogger.Write(" >  CompanyId                     : " + this.CompanyId + Environment.NewLine);
            // The key value itself is never written; a fixed mask appears, and only when a key was
            // set.
            if (!String.IsNullOrWhiteSpace(this.APIKey))
            {
                myLogger.Write(" >  APIKey                        : ********" + Environment.NewLine);
            }
            
            myLogger.Write(" >  SubmissionReportType          : " + this.SubmissionReportType + Environment.NewLine);
            //+UniversalAPI
            myLogger.Write(" >  Start date                    : " + startDate.ToString(DataFormat(_lUniversalAPI)) + Environment.NewLine);
            // Both dates are formatted by DataFormat: dash-separated under the universal API and
            // slash-separated otherwise.
            myLogger.Write(" >  End date                      : " + endDate.ToString(DataFormat(_lUniversalAPI)) + Environment.NewLine);
            //+UniversalAPI
            if (universalAPI)
            {
                // Convert.ToDateTime on a null boxed nullable returns DateTime.MinValue, so a null
                // period end is logged as the minimum date instead of failing.
                myLogger.Write(" >  Period Start date             : " + Convert.ToDateTime(PeriodStartDate).ToString(DataFormat(true)) + Environment.NewLine);
                myLogger.Write(" >  Period End date               : " + Convert.ToDateTime(PeriodEndDate).ToString(DataFormat(true)) + Environment.NewLine);
                myLogger.Write(" >  Editable                      : " + Convert.ToString(Editable) + Environment.NewLine);
                myLogger.Write(" >  ShowUI                        : " + Convert.ToString(ShowUI) + Environment.NewLine);
            }

            myLogger.Write(" >  NoOptionalData                : " + Convert.ToString(_lNoOptionalData) + Environment.NewLine);
            myLogger.Write(" >  NoRepresentatives             : " + Convert.ToString(_lNoRepresentatives) + Environment.NewLine);
            myLogger.Write(" >  RegulatoryReportingEnvironment: " + mode.ToString() + Environment.NewLine);
            // The three lookups combine the accepted SubmissionReportType with the environment
            // mode.
            myLogger.Write(" >  EndPointURL                   : " + Constants.EndPointURL(SubmissionReportType, mode) + Environment.NewLine);
            myLogger.Write(" >  EndPointSignatory             : " + Constants.EndPointSignatory(SubmissionReportType, mode) + Environment.NewLine);
            myLogger.Write(" >  ResourceName                  : " + Constants.ResourceName(SubmissionReportType, mode) + Environment.NewLine);
        }

        /// <summary>
        /// Picks the date pattern for the construction log: dashes when the argument is true,
        /// slashes when it is false.
        /// </summary>
        private string DataFormat(bool tlUniversalAPI)
        {
            if(tlUniversalAPI)
            {
                return "yyyy-MM-dd";
            }
            else
            {
                return "yyyy/MM/dd";
            }
        }

        #region public api
        /// <summary>
        /// The public export methods only delegate to protected versions, which derived classes can
        /// call directly. Each serializes with this instance's universal-API formatting.
        /// </summary>
        public string ExportBusinessTaxInfoToJson()
        {
            return Internal_ExportBusinessTaxInfoToJson();
        }

        protected string Internal_ExportBusinessTaxInfoToJson()
        {
            // Throws a plain Exception rather than returning empty text when the property has been
            // set to null.
            if (businessInfo != null)
            {
                return businessInfo.ToJsonString(_lUniversalAPI);
            }
            else
            {
                throw new Exception("businessInfo object is null or empty.");
            }
        }

        /// <summary>
        /// Exports SourceEntries regardless of report type, even for ES-ANNUAL-ACCOUNTS, whose
        /// upload uses AnnualAccountEntries.
        /// </summary>
        public string ExportToSourceEntriesInfo()
        {
            return Internal_ExportToSourceEntriesInfo();
        }

        protected string Internal_ExportToSourceEntriesInfo()
        {
            if (SourceEntries != null)
            {
                return SourceEntries.ToJsonString(_lUniversalAPI);
            }
            else
            {
                throw new Exception("SourceEntries object is null or empty.");
            }
        }

        /// <summary>
        /// Exports AnnualAccountEntries even when the report type would upload SourceEntries
        /// instead.
        /// </summary>
        public string ExportToAnnualAccountEntriesInfo()
        {
            return Internal_ExportToAnnualAccountsInfo();
        }

        protected string Internal_ExportToAnnualAccountsInfo()
        {
            if (AnnualAccountEntries != null)
            {
                return AnnualAccountEntries.ToJsonString(_lUniversalAPI);
            }
            else
            {
                throw new Exception("AnnualAccountEntries object is null or empty.");
            }
        }

        #endregion

        #region overrides
        
        /// <summary>
        /// Runs the base population, then, only when _lNoOptionalData is set, copies fields from
        /// businessInfo.businessInfo into the request's additional data. Each block below is a
        /// separate if, so one type can match several of them. Example: ES-VAT425-GENERAL gets
        /// ReSubmission, PreviousSubmissionNumber, TotalPaymentsFY and the three tax-amount fields.
        /// ES-IT130-GENERAL gets ReSubmission, PreviousSubmissionNumber, ReSubmissionTotalPayments
        /// and the two previous-period fields. Any other type gets nothing extra.
        /// </summary>
        protected override void PopulateTransformDataRequest()
        {
            // Runs before the additions, so they are applied on top of whatever the base
            // population leaves in _transformDataRequest.
            base.PopulateTransformDataRequest();
            if (_lNoOptionalData)
            {
                // All six types share the resubmission fields.
                if (SubmissionReportType == "ES-IT111-GENERAL" ||
                   SubmissionReportType == "ES-IT115-GENERAL" ||
                   SubmissionReportType == "ES-VAT417-GENERAL" ||
                   SubmissionReportType == "ES-VAT425-GENERAL" ||
                   SubmissionReportType == "ES-IT130-GENERAL" ||
                   SubmissionReportType == "ES-VAT420-GENERAL")
                {

                    _transformDataRequest.Context.additionalData.ReSubmission = this.businessInfo.businessInfo.ReSubmission;
                    _transformDataRequest.Context.additionalData.PreviousSubmissionNumber = this.businessInfo.businessInfo.PreviousSubmissionNumber;
                }
                if (SubmissionReportType == "ES-VAT425-GENERAL")
                {
                    _transformDataRequest.Context.additionalData.TotalPaymentsFY = this.businessInfo.businessInfo.TotalPaymentsFY;
                }
                if (SubmissionReportType == "ES-IT111-GENERAL" ||
                    SubmissionReportType == "ES-IT115-GENERAL" ||
                    SubmissionReportType == "ES-IT130-GENERAL")
                {
                    _transformDataRequest.Context.additionalData.ReSubmissionTotalPayments = this.businessInfo.businessInfo.ReSubmissionTotalPayments;
                }
                if (SubmissionReportType == "ES-VAT417-GENERAL" ||
                    SubmissionReportType == "ES-VAT420-GENERAL")
                {

                    _transformDataRequest.Context.additionalData.ToDeductComplementarySubmissions = this.businessInfo.businessInfo.ToDeductComplementarySubmissions;
                }
                if (SubmissionReportType == "ES-VAT417-GENERAL" ||
                    SubmissionReportType == "ES-VAT425-GENERAL" ||
                    SubmissionReportType == "ES-VAT420-GENERAL")
                {
                    _transformDataRequest.Context.additionalData.TaxAmountRegularization = this.businessInfo.businessInfo.TaxAmountRegularization;
                    _transformDataRequest.Context.additionalData.TaxAmountToCompensatePreviousPeriods = this.businessInfo.businessInfo.TaxAmountToCompensatePreviousPeriods;
                    _transformDataRequest.Context.additionalData.TaxAmountRegularizationBeforeActivity = this.businessInfo.businessInfo.TaxAmountRegularizationBeforeActivity;
                }
                if (SubmissionReportType == "ES-IT130-GENERAL")
                {
                    _transformDataRequest.Context.additionalData.PreviousPeriodsTotalPaymentsMinusLoanPayments = this.businessInfo.businessInfo.PreviousPeriodsTotalPaymentsMinusLoanPayments;
                    _transformDataRequest.Context.additionalData.PreviousPeriodsResultsWithSign = this.businessInfo.businessInfo.PreviousPeriodsResultsWithSign;
                }
            }

        }
        /// <summary>
        /// Wraps the identifiers and key in a new ExecutionInfo; startDate and endData are not
        /// stored in it.
        /// </summary>
        protected override IExecutionInfo OnBeginGeneratingReport(string businessId, string companyId, string userId, string apiKey, DateTime startDate, DateTime endData)
        {
            return new ExecutionInfo(businessId, companyId, userId, apiKey);
        }

        /// <summary>
        /// Uploads documents in this order: business info; optional data unless _lNoOptionalData is
        /// set; representatives for ES-VAT425-GENERAL unless _lNoRepresentatives is set; then
        /// annual account entries for ES-ANNUAL-ACCOUNTS, or source entries for every other type.
        /// Each document is logged before its upload, and each upload is awaited before the next
        /// one starts.
        /// </summary>
        protected override async Task OnPerformUploadJsonDataAsync()
        {         
            // Stays null unless every check below holds. Example: ES-VAT425-GENERAL with the
            // no-representatives flag and one representative passes the entry on, while an empty
            // representative list leaves null.
            BusinessRepresentativesEntry brEntry = null;

            //UM54 --> representative
            if(SubmissionReportType == "ES-VAT425-GENERAL" && _lNoRepresentatives && 
                businessRepresentatives.businessRepresentatives != null &&
                businessRepresentatives.businessRepresentatives.Representative != null 
                && businessRepresentatives.businessRepresentatives.Representative.Count > 0)
            {             
                brEntry = businessRepresentatives.businessRepresentatives;                
            }
            // Extracted once and used for both the log and the upload, so the logged JSON matches
            // the uploaded bytes.
            BusinessTaxInfo bi = businessInfo.ExtractBusinessTaxInfo(brEntry);

            // Must run before serialization, because it writes optional fields into bi when those
            // fields will not be uploaded on their own.
            Modelo417_425BusinessInfo(bi);
            
            ReportingLogger.WriteLine("");
            ReportingLogger.WriteLine("BusinessInfo JSON:");
            ReportingLogger.WriteLine(bi.ToJsonString(_lUniversalAPI));
            ReportingLogger.WriteLine("");
            
            // The stream wraps the serialized bytes and is disposed only after the awaited upload
            // completes.
            using (MemoryStream dataStream = new MemoryStream(bi.ToJsonBytes(_lUniversalAPI)))
            {
                await base.UploadJsonDataAsync(dataStream, BusinessTaxInfo.TYPE_NAME);
            }
            
            if (!_lNoOptionalData)
            {
                OptionalDataInfo od = businessInfo.ExtractOptionalDataInfo();
                ReportingLogger.WriteLine("");
                ReportingLogger.WriteLine("OptionalData JSON:");
                ReportingLogger.WriteLine(od.ToJsonString(_lUniversalAPI));
                ReportingLogger.WriteLine("");
                
                using (MemoryStream dataStream = new MemoryStream(od.ToJsonBytes(_lUniversalAPI)))
                {
                    await base.UploadJsonDataAsync(dataStream,  OptionalDataInfo.TYPE_NAME);
                }
            }
            
            if(SubmissionReportType == "ES-VAT425-GENERAL" && !_lNoRepresentatives)
            {
                ReportingLogger.WriteLine("");
                ReportingLogger.WriteLine("Representatives JSON:");
                ReportingLogger.WriteLine(businessRepresentatives.ToJsonString(_lUniversalAPI));
                ReportingLogger.WriteLine("");
                
                using (MemoryStream dataStream = new MemoryStream(businessRepresentatives.ToJsonBytes(_lUniversalAPI)))
                {
                    await base.UploadJsonDataAsync(dataStream, BusinessRepresentativesInfo.TYPE_NAME);
                }
            }

            // Exactly one entries document is sent. EntriesInfoType_Name repeats this same test,
            // so the type name always matches the object uploaded.
            if(SubmissionReportType == "ES-ANNUAL-ACCOUNTS")
            {
                ReportingLogger.WriteLine("");
                ReportingLogger.WriteLine("AnnualAccountEntries JSON:");
                ReportingLogger.WriteLine(AnnualAccountEntries.ToJsonString(_lUniversalAPI));
                ReportingLogger.WriteLine("");
                
                using (MemoryStream dataStream = new MemoryStream(AnnualAccountEntries.ToJsonBytes(_lUniversalAPI)))
                {
                    await base.UploadJsonDataAsync(dataStream, EntriesInfoType_Name());
                }
            }
            else
            {
                ReportingLogger.WriteLine("");
                ReportingLogger.WriteLine("SourceEntries JSON:");
                ReportingLogger.WriteLine(SourceEntries.ToJsonString(_lUniversalAPI));
                ReportingLogger.WriteLine("");
                
                using (MemoryStream dataStream = new MemoryStream(SourceEntries.ToJsonBytes(_lUniversalAPI)))
                {
                    await base.UploadJsonDataAsync(dataStream, EntriesInfoType_Name());
                }
            }
        }

        /// <summary>
        /// Only for ES-VAT417-GENERAL and ES-VAT425-GENERAL with _lNoOptionalData set: moves
        /// optional fields into the business info that is about to be uploaded, since no
        /// optional-data document will carry them. Both types get SpecialRegimeMonthlyReturn;
        /// ES-VAT425-GENERAL also gets the third-party and small-companies fields.
        /// </summary>
        private void Modelo417_425BusinessInfo(BusinessTaxInfo bti)
        {
            if (SubmissionReportType == "ES-VAT417-GENERAL" ||
                    SubmissionReportType == "ES-VAT425-GENERAL")
            {
                if (_lNoOptionalData)
                {
                    OptionalDataInfo od = businessInfo.ExtractOptionalDataInfo();
                    bti.businessInfo.SpecialRegimeMonthlyReturn = od.optionalData.SpecialRegimeMonthlyReturn;

                    if (SubmissionReportType == "ES-VAT425-GENERAL")
                    {
                        bti.businessInfo.ThirdPartyAnnualSubmission = od.optionalData.ThirdPartyAnnualSubmission;
                        bti.businessInfo.SpecialRegimeSmallCompaniesandSelfemployees = od.optionalData.SpecialRegimeSmallCompaniesandSelfemployees;
                    }
                    // Prorrata and Activities are copied only when present, so a null in the
                    // optional data does not overwrite what bti already holds.
                    if (od.optionalData.Prorrata != null)
                    {
                        bti.businessInfo.Prorrata = od.optionalData.Prorrata;
                    }
                    if (od.optionalData.Activities != null)
                    {
                        bti.businessInfo.Activities = od.optionalData.Activities;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the report type to the type name passed with the entries upload: the
        /// annual-accounts name for ES-ANNUAL-ACCOUNTS, and the source-entries name for every other
        /// type.
        /// </summary>
        private string EntriesInfoType_Name()
        {
            if (SubmissionReportType == "ES-ANNUAL-ACCOUNTS")
            {
                return AnnualAccountEntryInfo.TYPE_NAME;
            }
            else
            {
                return SourceEntriesInfo.TYPE_NAME;
            }
        }
        /// <summary>
        /// Uploads caller-supplied JSON strings as UTF-8 bytes, without re-serializing them and
        /// without copying optional fields into the business info. Unlike the parameterless
        /// overload, it always sends sourceEntriesJSON, under the annual-accounts type name for
        /// ES-ANNUAL-ACCOUNTS. It sends representatives for any report type.
        /// </summary>
        protected override async Task OnPerformUploadJsonDataAsync(string businessInfoJSON, string optionalDataJSON, string sourceEntriesJSON, string businessRepresentativesJSON)
        {            
            ReportingLogger.WriteLine("");
            ReportingLogger.WriteLine("BusinessInfo JSON:");
            ReportingLogger.WriteLine(businessInfoJSON);
            ReportingLogger.WriteLine("");

            using (MemoryStream dataStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(businessInfoJSON)))
            {
                await base.UploadJsonDataAsync(dataStream, BusinessTaxInfo.TYPE_NAME);
            }
            // When optional data is suppressed, optionalDataJSON is not read at all.
            if(!_lNoOptionalData)
            {
                ReportingLogger.WriteLine("");
                ReportingLogger.WriteLine("OptionalData JSON:");
                ReportingLogger.WriteLine(optionalDataJSON);
                ReportingLogger.WriteLine("");
                
                using (MemoryStream dataStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(optionalDataJSON)))
                {
                    await base.UploadJsonDataAsync(dataStream, OptionalDataInfo.TYPE_NAME);
                }
            }
            
            ReportingLogger.WriteLine("");
            ReportingLogger.WriteLine("SourceEntries JSON:");
            ReportingLogger.WriteLine(sourceEntriesJSON);
            ReportingLogger.WriteLine("");
            
            using (MemoryStream dataStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sourceEntriesJSON)))
            {
                await base.UploadJsonDataAsync(dataStream, EntriesInfoType_Name());
            }
                        
            // A null, empty or whitespace string skips the upload, as does the no-representatives
            // flag.
            if (!String.IsNullOrWhiteSpace(businessRepresentativesJSON) && !_lNoRepresentatives)
            {
                ReportingLogger.WriteLine("");
                ReportingLogger.WriteLine("Representatives JSON:");
                ReportingLogger.WriteLine(businessRepresentativesJSON);
                ReportingLogger.WriteLine("");
                
                using (MemoryStream dataStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(businessRepresentativesJSON)))
                {
                    await base.UploadJsonDataAsync(dataStream, BusinessRepresentativesInfo.TYPE_NAME);
                }
            }
        }
        #endregion

        /// <summary>
        /// Immutable execution details returned to the base class when report generation begins.
        /// </summary>
        private class ExecutionInfo : IExecutionInfo
        {
            public string BusinessId { get; }
            public string CompanyId { get; }
            public string UserId { get; }
            public string ExecutionId { get; }
            public string APIKey { get; }

            public ExecutionInfo(string businessId, string companyId, string userId,string apiKey)
            {
                this.BusinessId = businessId;
                this.CompanyId = companyId;
                this.UserId = userId;
                // Local time down to the millisecond, so two instances created within the same
                // millisecond get the same id.
                this.ExecutionId = DateTime.Now.ToString("yyyyMMdd-HHmmssfff");
                this.APIKey = apiKey;
            }
        }            

    }
}
