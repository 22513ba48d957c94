/*
 * Data contracts for the report transform exchange, all serialized by DataContractJsonSerializer.
 * A TransformDataRequest wraps a TransformDataContextInfo, which gives the report type, period
 * dates, file entries, a test flag and optional additionalData. The other contracts hold progress
 * tracking with a polling interval, a completion status with result links and files, an upload
 * location, and a list of links. Keys starting with '$' are literal JSON names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CallaBex.RegulatoryReporting.Models
{
    [DataContract]
    public class OneTimeUrlInfo
    {
        [DataMember(Name = "$title")]
        public string Title { get; set; }

        [DataMember(Name = "$updated")]
        public string Updated { get; set; }

        /// <summary>
        /// The initializer runs only when code constructs the object. DataContractJsonSerializer
        /// creates instances without running constructors or initializers, so a reply lacking
        /// "$links" leaves this null.
        /// </summary>
        [DataMember(Name = "$links")]
        public List<UrlLinkInfo> Links { get; set; } = new List<UrlLinkInfo>();
    }

    [DataContract]
    public class ResultInfo
    {
        [DataMember(Name = "stage")]
        public string Stage { get; set; }

        [DataMember(Name = "$links")]
        public List<UrlLinkInfo> Links { get; set; } = new List<UrlLinkInfo>();

        [DataMember(Name = "$files")]
        public List<SRRFileInfo> Files { get; set; } = new List<SRRFileInfo>();
    }

    [DataContract]
    public class StatusTrackingInfo
    {
        [DataMember(Name = "$phase")]
        public string Phase { get; set; }

        [DataMember(Name = "$phaseDetail")]
        public string PhaseDetail { get; set; }

        /// <summary>
        /// Maps "$pollingMillis" to an int of milliseconds; an absent key deserializes as 0.
        /// </summary>
        [DataMember(Name = "$pollingMillis")]
        public int PoolingMillis { get; set; }
    }

    [DataContract]
    public class TransformDataContextInfo
    {
        [DataMember(Name = "$type")]
        public string ReportType { get; set; }

        [DataMember(Name = "startDate")]
        public string StartDate { get; set; }

        [DataMember(Name = "endDate")]
        public string EndDate { get; set; }

        /// <summary>
        /// Omitted from the JSON while null.
        /// </summary>
        [DataMember(Name = "additionalData", EmitDefaultValue = false)]
        public additionalData additionalData { get; set; }

        /// <summary>
        /// Has no EmitDefaultValue setting, so false is still written.
        /// </summary>
        [DataMember(Name = "test_data")]
        public bool TestData { get; set; }

        /// <summary>
        /// Initialized so that a newly built request serializes an empty array rather than null.
        /// </summary>
        [DataMember(Name = "$files")]
        public List<FileEntryInfo> Files { get; set; } = new List<FileEntryInfo>();
    }


    /// <summary>
    /// Every member here omits its default value, and Order fixes the key sequence from 10 to 150.
    /// For the plain bool showUI, false is omitted, so only true reaches the JSON. The nullable
    /// members are dropped only when null, so ReSubmission = false or an amount of 0 is still
    /// written.
    /// </summary>
    [DataContract]
    public class additionalData
    {
        [DataMember(Order = 10, Name = "documentSelecting", EmitDefaultValue = false)]
        public documentSelecting documentSelecting { get; set; }

        [DataMember(Order = 20, Name = "showUI", EmitDefaultValue = false)]
        public bool showUI { get; set; }

        [DataMember(Order = 30, Name = "ReSubmission", EmitDefaultValue = false)]
        public bool? ReSubmission { get; set; }

        [DataMember(Order = 40, Name = "PreviousSubmissionNumber", EmitDefaultValue = false)]
        public string PreviousSubmissionNumber { get; set; }

        [DataMember(Order = 50, Name = "ReSubmissionTotalPayments", EmitDefaultValue = false)]
        public decimal? ReSubmissionTotalPayments { get; set; }

        [DataMember(Order = 60, Name = "TaxAmountRegularization", EmitDefaultValue = false)]
        public decimal? TaxAmountRegularization { get; set; }

        [DataMember(Order = 70, Name = "TaxAmountToCompensatePreviousPeriods", EmitDefaultValue = false)]
        public decimal? TaxAmountToCompensatePreviousPeriods { get; set; }

        [DataMember(Order = 80, Name = "ToDeductComplementarySubmissions", EmitDefaultValue = false)]
        public decimal? ToDeductComplementarySubmissions { get; set; }

        [DataMember(Order = 90, Name = "TaxAmountRegularizationBeforeActivity", EmitDefaultValue = false)]
        public decimal? TaxAmountRegularizationBeforeActivity { get; set; }

        [DataMember(Order = 100, Name = "TotalPaymentsFY", EmitDefaultValue = false)]
        public decimal? TotalPaymentsFY { get; set; }

        [DataMember(Order = 110, Name = "TotalMonthlyReturnsSpecialRegimeMonthlyReturn", EmitDefaultValue = false)]
        public decimal? TotalMonthlyReturnsSpecialRegimeMonthlyReturn { get; set; }

        [DataMember(Order = 120, Name = "LastSubmissionToCompensate", EmitDefaultValue = false)]
        public decimal? LastSubmissionToCompensate { get; set; }

        [DataMember(Order = 130, Name = "LastSubmissionToReturn", EmitDefaultValue = false)]
        public decimal? LastSubmissionToReturn { get; set; }

        [DataMember(Order = 140, Name = "PreviousPeriodsTotalPaymentsMinusLoanPayments", EmitDefaultValue = false)]
        public decimal? PreviousPeriodsTotalPaymentsMinusLoanPayments { get; set; }

        [DataMember(Order = 150, Name = "PreviousPeriodsResultsWithSign", EmitDefaultValue = false)]
        public decimal? PreviousPeriodsResultsWithSign { get; set; }
    }

    public class documentSelecting
    {
        [DataMember(Order = 10, Name = "periodtartDate", EmitDefaultValue = false)]
        public string periodStartDate { get; set; }

        [DataMember(Order = 20, Name = "periodEndDate", EmitDefaultValue = false)]
        public string periodEndDate { get; set; }

        [DataMember(Order = 30, Name = "editable", EmitDefaultValue = false)]
        public bool editable { get; set; }
    }

    [DataContract]
    public class TransformDataRequest
    {
        /// <summary>
        /// Preset so that a new request always has a context to fill in; it is written under
        /// "$context".
        /// </summary>
        [DataMember(Name = "$context")]
        public TransformDataContextInfo Context { get; set; } = new TransformDataContextInfo();
    }

    /// <summary>
    /// Internal, unlike the other contracts in this file, so only code in this assembly can use it.
    /// </summary>
    [DataContract]
    internal class TransformProgressInfo
    {
        [DataMember(Name = "$title")]
        public string Title { get; set; }

        [DataMember(Name = "$updated")]
        public string Updated { get; set; }

        [DataMember(Name = "$url")]
        public string Url { get; set; }

        /// <summary>
        /// Carries the phase and polling interval; it is null when the reply has no "$tracking"
        /// key.
        /// </summary>
        [DataMember(Name = "$tracking")]
        public StatusTrackingInfo Tracking { get; set; }
    }

    [DataContract]
    public class TransformTaskCompletedInfo
    {
        [DataMember(Name = "$title")]
        public string Title { get; set; }

        [DataMember(Name = "$updated")]
        public string Updated { get; set; }

        [DataMember(Name = "$statusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "$status")]
        public string Status { get; set; }

        /// <summary>
        /// Holds the stage plus result links and files, which are reached only through this member.
        /// </summary>
        [DataMember(Name = "results")]
        public ResultInfo Results { get; set; }
    }

    [DataContract]
    public class UploadUrlInfo
    {
        [DataMember(Name = "$title")]
        public string Title { get; set; }

        [DataMember(Name = "$updated")]
        public string Updated { get; set; }

        [DataMember(Name = "$url")]
        public string Url { get; set; }

        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "location")]
        public string Location { get; set; }
    }

    [DataContract]
    public class UrlLinkInfo
    {
        /// <summary>
        /// Key is a string here, while SRRFileInfo.Key is an int.
        /// </summary>
        [DataMember(Name = "$key")]
        public string Key { get; set; }

        [DataMember(Name = "$url")]
        public string Url { get; set; }
    }
}
