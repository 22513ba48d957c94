using Microsoft.OData.Client;
using Microsoft.OData.Edm;
using Microsoft.OData.Edm;
using System;
using System.CodeDom.Compiler;
using System.Linq;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Reports
    /// </summary>
    [Key("id")]
    [OriginalName("reportRoot")]
    public class ReportRoot : Entity
    {
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static ReportRoot CreateReportRoot(string ID)
        {
            ReportRoot reportRoot = new ReportRoot();
            reportRoot.Id = ID;
            return reportRoot;
        }

        #region Functions

        [OriginalName("deviceConfigurationUserActivity")]
        public DataServiceQuerySingle<Report> DeviceConfigurationUserActivity()
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.deviceConfigurationUserActivity", true);
        }

        [OriginalName("deviceConfigurationDeviceActivity")]
        public DataServiceQuerySingle<Report> DeviceConfigurationDeviceActivity()
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.deviceConfigurationDeviceActivity", true);
        }

        [OriginalName("managedDeviceEnrollmentFailureDetails")]
        public DataServiceQuerySingle<Report> ManagedDeviceEnrollmentFailureDetails()
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.managedDeviceEnrollmentFailureDetails", false);
        }

        [OriginalName("managedDeviceEnrollmentFailureDetails")]
        public DataServiceQuerySingle<Report> ManagedDeviceEnrollmentFailureDetails(Nullable<int> skip, Nullable<int> top, string filter, string skipToken)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.managedDeviceEnrollmentFailureDetails", true, new UriOperationParameter("skip", skip), new UriOperationParameter("top", top), new UriOperationParameter("filter", filter), new UriOperationParameter("skipToken", skipToken));
        }

        [OriginalName("managedDeviceEnrollmentTopFailures")]
        public DataServiceQuerySingle<Report> ManagedDeviceEnrollmentTopFailures()
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.managedDeviceEnrollmentTopFailures", false);
        }

        [OriginalName("managedDeviceEnrollmentTopFailures")]
        public DataServiceQuerySingle<Report> ManagedDeviceEnrollmentTopFailures(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.managedDeviceEnrollmentTopFailures", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOffice365ActivationsUserDetail")]
        public DataServiceQuerySingle<Report> GetOffice365ActivationsUserDetail()
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365ActivationsUserDetail", true);
        }

        [OriginalName("getOffice365ActivationCounts")]
        public DataServiceQuerySingle<Report> GetOffice365ActivationCounts()
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365ActivationCounts", true);
        }

        [OriginalName("getOffice365ActivationsUserCounts")]
        public DataServiceQuerySingle<Report> GetOffice365ActivationsUserCounts()
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365ActivationsUserCounts", true);
        }

        [OriginalName("getOffice365ActiveUserDetail")]
        public DataServiceQuerySingle<Report> GetOffice365ActiveUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365ActiveUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getOffice365ActiveUserDetail")]
        public DataServiceQuerySingle<Report> GetOffice365ActiveUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365ActiveUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOffice365ServicesUserCounts")]
        public DataServiceQuerySingle<Report> GetOffice365ServicesUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365ServicesUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOffice365ActiveUserCounts")]
        public DataServiceQuerySingle<Report> GetOffice365ActiveUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365ActiveUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOffice365GroupsActivityDetail")]
        public DataServiceQuerySingle<Report> GetOffice365GroupsActivityDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365GroupsActivityDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getOffice365GroupsActivityDetail")]
        public DataServiceQuerySingle<Report> GetOffice365GroupsActivityDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365GroupsActivityDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOffice365GroupsActivityCounts")]
        public DataServiceQuerySingle<Report> GetOffice365GroupsActivityCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365GroupsActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOffice365GroupsActivityGroupCounts")]
        public DataServiceQuerySingle<Report> GetOffice365GroupsActivityGroupCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365GroupsActivityGroupCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOffice365GroupsActivityStorage")]
        public DataServiceQuerySingle<Report> GetOffice365GroupsActivityStorage(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365GroupsActivityStorage", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOffice365GroupsActivityFileCounts")]
        public DataServiceQuerySingle<Report> GetOffice365GroupsActivityFileCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOffice365GroupsActivityFileCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetEmailActivityUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getEmailActivityUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getEmailActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetEmailActivityUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getEmailActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailActivityCounts")]
        public DataServiceQuerySingle<Report> GetEmailActivityCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getEmailActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailActivityUserCounts")]
        public DataServiceQuerySingle<Report> GetEmailActivityUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getEmailActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailAppUsageUserDetail")]
        public DataServiceQuerySingle<Report> GetEmailAppUsageUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getEmailAppUsageUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getEmailAppUsageUserDetail")]
        public DataServiceQuerySingle<Report> GetEmailAppUsageUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getEmailAppUsageUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailAppUsageAppsUserCounts")]
        public DataServiceQuerySingle<Report> GetEmailAppUsageAppsUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getEmailAppUsageAppsUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailAppUsageUserCounts")]
        public DataServiceQuerySingle<Report> GetEmailAppUsageUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getEmailAppUsageUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailAppUsageVersionsUserCounts")]
        public DataServiceQuerySingle<Report> GetEmailAppUsageVersionsUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getEmailAppUsageVersionsUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getMailboxUsageDetail")]
        public DataServiceQuerySingle<Report> GetMailboxUsageDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getMailboxUsageDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getMailboxUsageMailboxCounts")]
        public DataServiceQuerySingle<Report> GetMailboxUsageMailboxCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getMailboxUsageMailboxCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getMailboxUsageQuotaStatusMailboxCounts")]
        public DataServiceQuerySingle<Report> GetMailboxUsageQuotaStatusMailboxCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getMailboxUsageQuotaStatusMailboxCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getMailboxUsageStorage")]
        public DataServiceQuerySingle<Report> GetMailboxUsageStorage(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getMailboxUsageStorage", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetOneDriveActivityUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOneDriveActivityUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getOneDriveActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetOneDriveActivityUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOneDriveActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveActivityUserCounts")]
        public DataServiceQuerySingle<Report> GetOneDriveActivityUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOneDriveActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveActivityFileCounts")]
        public DataServiceQuerySingle<Report> GetOneDriveActivityFileCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOneDriveActivityFileCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveUsageAccountDetail")]
        public DataServiceQuerySingle<Report> GetOneDriveUsageAccountDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOneDriveUsageAccountDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getOneDriveUsageAccountDetail")]
        public DataServiceQuerySingle<Report> GetOneDriveUsageAccountDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOneDriveUsageAccountDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveUsageAccountCounts")]
        public DataServiceQuerySingle<Report> GetOneDriveUsageAccountCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOneDriveUsageAccountCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveUsageFileCounts")]
        public DataServiceQuerySingle<Report> GetOneDriveUsageFileCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOneDriveUsageFileCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveUsageStorage")]
        public DataServiceQuerySingle<Report> GetOneDriveUsageStorage(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getOneDriveUsageStorage", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetSharePointActivityUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointActivityUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getSharePointActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetSharePointActivityUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointActivityFileCounts")]
        public DataServiceQuerySingle<Report> GetSharePointActivityFileCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointActivityFileCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointActivityUserCounts")]
        public DataServiceQuerySingle<Report> GetSharePointActivityUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointActivityPages")]
        public DataServiceQuerySingle<Report> GetSharePointActivityPages(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointActivityPages", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointSiteUsageDetail")]
        public DataServiceQuerySingle<Report> GetSharePointSiteUsageDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointSiteUsageDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getSharePointSiteUsageDetail")]
        public DataServiceQuerySingle<Report> GetSharePointSiteUsageDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointSiteUsageDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointSiteUsageFileCounts")]
        public DataServiceQuerySingle<Report> GetSharePointSiteUsageFileCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointSiteUsageFileCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointSiteUsageSiteCounts")]
        public DataServiceQuerySingle<Report> GetSharePointSiteUsageSiteCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointSiteUsageSiteCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointSiteUsageStorage")]
        public DataServiceQuerySingle<Report> GetSharePointSiteUsageStorage(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointSiteUsageStorage", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointSiteUsagePages")]
        public DataServiceQuerySingle<Report> GetSharePointSiteUsagePages(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSharePointSiteUsagePages", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessActivityUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessActivityUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getSkypeForBusinessActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessActivityUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessActivityCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessActivityCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessActivityUserCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessActivityUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessPeerToPeerActivityCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessPeerToPeerActivityCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessPeerToPeerActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessPeerToPeerActivityUserCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessPeerToPeerActivityUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessPeerToPeerActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessPeerToPeerActivityMinuteCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessPeerToPeerActivityMinuteCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessPeerToPeerActivityMinuteCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessOrganizerActivityCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessOrganizerActivityCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessOrganizerActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessOrganizerActivityUserCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessOrganizerActivityUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessOrganizerActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessOrganizerActivityMinuteCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessOrganizerActivityMinuteCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessOrganizerActivityMinuteCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessParticipantActivityCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessParticipantActivityCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessParticipantActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessParticipantActivityUserCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessParticipantActivityUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessParticipantActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessParticipantActivityMinuteCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessParticipantActivityMinuteCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessParticipantActivityMinuteCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessDeviceUsageUserDetail")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessDeviceUsageUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessDeviceUsageUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getSkypeForBusinessDeviceUsageUserDetail")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessDeviceUsageUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessDeviceUsageUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessDeviceUsageDistributionUserCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessDeviceUsageDistributionUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessDeviceUsageDistributionUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessDeviceUsageUserCounts")]
        public DataServiceQuerySingle<Report> GetSkypeForBusinessDeviceUsageUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getSkypeForBusinessDeviceUsageUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getYammerActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetYammerActivityUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerActivityUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getYammerActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetYammerActivityUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getYammerActivityCounts")]
        public DataServiceQuerySingle<Report> GetYammerActivityCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getYammerActivityUserCounts")]
        public DataServiceQuerySingle<Report> GetYammerActivityUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getYammerDeviceUsageUserDetail")]
        public DataServiceQuerySingle<Report> GetYammerDeviceUsageUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerDeviceUsageUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getYammerDeviceUsageUserDetail")]
        public DataServiceQuerySingle<Report> GetYammerDeviceUsageUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerDeviceUsageUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getYammerDeviceUsageDistributionUserCounts")]
        public DataServiceQuerySingle<Report> GetYammerDeviceUsageDistributionUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerDeviceUsageDistributionUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getYammerDeviceUsageUserCounts")]
        public DataServiceQuerySingle<Report> GetYammerDeviceUsageUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerDeviceUsageUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getYammerGroupsActivityDetail")]
        public DataServiceQuerySingle<Report> GetYammerGroupsActivityDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerGroupsActivityDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getYammerGroupsActivityDetail")]
        public DataServiceQuerySingle<Report> GetYammerGroupsActivityDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerGroupsActivityDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getYammerGroupsActivityGroupCounts")]
        public DataServiceQuerySingle<Report> GetYammerGroupsActivityGroupCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerGroupsActivityGroupCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getYammerGroupsActivityCounts")]
        public DataServiceQuerySingle<Report> GetYammerGroupsActivityCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getYammerGroupsActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getTeamsUserActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetTeamsUserActivityUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getTeamsUserActivityUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getTeamsUserActivityUserDetail")]
        public DataServiceQuerySingle<Report> GetTeamsUserActivityUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getTeamsUserActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getTeamsUserActivityCounts")]
        public DataServiceQuerySingle<Report> GetTeamsUserActivityCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getTeamsUserActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getTeamsUserActivityUserCounts")]
        public DataServiceQuerySingle<Report> GetTeamsUserActivityUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getTeamsUserActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getTeamsDeviceUsageUserDetail")]
        public DataServiceQuerySingle<Report> GetTeamsDeviceUsageUserDetail(Date date)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getTeamsDeviceUsageUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getTeamsDeviceUsageUserDetail")]
        public DataServiceQuerySingle<Report> GetTeamsDeviceUsageUserDetail(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getTeamsDeviceUsageUserDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getTeamsDeviceUsageUserCounts")]
        public DataServiceQuerySingle<Report> GetTeamsDeviceUsageUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getTeamsDeviceUsageUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getTeamsDeviceUsageDistributionUserCounts")]
        public DataServiceQuerySingle<Report> GetTeamsDeviceUsageDistributionUserCounts(string period)
        {
            Uri uri;
            this.Context.TryGetUri(this, out uri);
            return Context.CreateFunctionQuerySingle<Report>(String.Join("/", uri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.getTeamsDeviceUsageDistributionUserCounts", true, new UriOperationParameter("period", period));
        }
        #endregion
    }
}
