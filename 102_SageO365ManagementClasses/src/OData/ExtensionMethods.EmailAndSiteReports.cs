/*
 * Builds Microsoft Graph report function calls as deferred OData client queries. Each extension
 * method takes a single-entity query for ReportRoot and returns a single-entity query for Report
 * whose URI ends in a namespace-qualified bound function call. Every method takes the same two
 * steps: it rejects a source that cannot be extended, then calls CreateFunctionQuerySingle with
 * the function name, a composable flag of true and exactly one UriOperationParameter. The methods
 * share no state; only the source query's own context and URI pass through them. Nothing is sent
 * to the service until the caller executes the returned query.
 */
using System;

using Microsoft.OData.Client;
namespace Sage.O365Management.Classes.OData
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// Requests the email activity user detail report for a single day. The attribute tells the
        /// OData client which service-side name this C# method stands for. The date overload and
        /// the period overload below carry the same value, so both resolve to one bound function.
        /// </summary>
        [OriginalName("getEmailActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetEmailActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  Microsoft.OData.Edm.Date date)
        {
            // CreateFunctionQuerySingle appends a segment to the source URI, which only makes
            // sense while that URI may still be extended. Checking IsComposable first turns that
            // rule into a NotSupportedException before any URI is built. A null source fails here
            // with a NullReferenceException, because an extension method can be invoked on a null
            // reference and this line is the first to dereference it.
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            // The name carries the microsoft.graph namespace because bound function calls in an
            // OData URI are namespace-qualified. Passing true marks the new query as composable,
            // so another function or navigation can be chained onto the returned Report query. The
            // date goes out under the parameter name date, and that name is what separates this
            // call from the period overload on the service side.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getEmailActivityUserDetail", true, new UriOperationParameter("date", date));
        }
        
        /// <summary>
        /// Both overloads call the same service function; the C# compiler picks one from the
        /// argument type, a Microsoft.OData.Edm.Date for the day form and a string for this one.
        /// Only one parameter is ever sent, so a caller cannot ask for a date and a period in the
        /// same call.
        /// </summary>
        [OriginalName("getEmailActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetEmailActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            // The period string goes into the URI as given. Its value, format and emptiness are
            // not checked here, so an unsupported period is only rejected when the service answers
            // the executed request.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getEmailActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// Aggregate counts have only a period form in this class, with no date overload. The
        /// returned query still calls a function bound to ReportRoot and yields a Report.
        /// </summary>
        [OriginalName("getEmailActivityCounts")]
        public static DataServiceQuerySingle<Report> GetEmailActivityCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            // If the service function is renamed, this string and the OriginalName value above
            // both need the new name. The C# method name plays no part in the request URI; only
            // this literal does.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getEmailActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailActivityUserCounts")]
        public static DataServiceQuerySingle<Report> GetEmailActivityUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getEmailActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// App usage detail follows the email activity pattern: one overload for a single day and
        /// one for a period, both mapped to the same service name.
        /// </summary>
        [OriginalName("getEmailAppUsageUserDetail")]
        public static DataServiceQuerySingle<Report> GetEmailAppUsageUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  Microsoft.OData.Edm.Date date)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getEmailAppUsageUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getEmailAppUsageUserDetail")]
        public static DataServiceQuerySingle<Report> GetEmailAppUsageUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getEmailAppUsageUserDetail", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// The result is typed as Report even though the source is a ReportRoot query, because
        /// Report is the type argument given to CreateFunctionQuerySingle. Changing that generic
        /// argument changes the type the response is read into, not the URI that is requested.
        /// </summary>
        [OriginalName("getEmailAppUsageAppsUserCounts")]
        public static DataServiceQuerySingle<Report> GetEmailAppUsageAppsUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getEmailAppUsageAppsUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailAppUsageUserCounts")]
        public static DataServiceQuerySingle<Report> GetEmailAppUsageUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getEmailAppUsageUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getEmailAppUsageVersionsUserCounts")]
        public static DataServiceQuerySingle<Report> GetEmailAppUsageVersionsUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getEmailAppUsageVersionsUserCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// Mailbox usage functions take only a period. GetMailboxUsageDetail is the one detail
        /// report in this class that has no date overload. Calling it builds and returns a new
        /// query object and does not contact the service.
        /// </summary>
        [OriginalName("getMailboxUsageDetail")]
        public static DataServiceQuerySingle<Report> GetMailboxUsageDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getMailboxUsageDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getMailboxUsageMailboxCounts")]
        public static DataServiceQuerySingle<Report> GetMailboxUsageMailboxCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getMailboxUsageMailboxCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// A trace with a source whose URI ends in reports and a period value p: the composability
        /// check passes, and the returned query's URI ends in
        /// reports/microsoft.graph.getMailboxUsageQuotaStatusMailboxCounts followed by a period
        /// parameter holding p.
        /// </summary>
        [OriginalName("getMailboxUsageQuotaStatusMailboxCounts")]
        public static DataServiceQuerySingle<Report> GetMailboxUsageQuotaStatusMailboxCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getMailboxUsageQuotaStatusMailboxCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// The params list holds a single UriOperationParameter. Any further parameter passed here
        /// would be added to the same function call segment next to period.
        /// </summary>
        [OriginalName("getMailboxUsageStorage")]
        public static DataServiceQuerySingle<Report> GetMailboxUsageStorage(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getMailboxUsageStorage", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// OneDrive activity detail again has both a date and a period form. The attribute value is
        /// repeated on each overload so that either one maps to the same service function.
        /// </summary>
        [OriginalName("getOneDriveActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetOneDriveActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  Microsoft.OData.Edm.Date date)
        {
            // The message speaks of the previous function because the source may itself come from
            // an earlier function call in a chain. When that earlier call produced a
            // non-composable query, nothing more may be appended, and the chain stops here.
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getOneDriveActivityUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getOneDriveActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetOneDriveActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getOneDriveActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// User counts and file counts for OneDrive activity use different service names but
        /// identical plumbing; only the string literal and the attribute value differ.
        /// </summary>
        [OriginalName("getOneDriveActivityUserCounts")]
        public static DataServiceQuerySingle<Report> GetOneDriveActivityUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getOneDriveActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveActivityFileCounts")]
        public static DataServiceQuerySingle<Report> GetOneDriveActivityFileCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getOneDriveActivityFileCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// OneDrive account detail also has a date overload. Edm.Date holds a calendar day with no
        /// time of day, so the URI parameter carries only a day.
        /// </summary>
        [OriginalName("getOneDriveUsageAccountDetail")]
        public static DataServiceQuerySingle<Report> GetOneDriveUsageAccountDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  Microsoft.OData.Edm.Date date)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getOneDriveUsageAccountDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getOneDriveUsageAccountDetail")]
        public static DataServiceQuerySingle<Report> GetOneDriveUsageAccountDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getOneDriveUsageAccountDetail", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveUsageAccountCounts")]
        public static DataServiceQuerySingle<Report> GetOneDriveUsageAccountCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getOneDriveUsageAccountCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// File counts, account counts and storage for OneDrive usage each take only a period; the
        /// service decides which periods it accepts.
        /// </summary>
        [OriginalName("getOneDriveUsageFileCounts")]
        public static DataServiceQuerySingle<Report> GetOneDriveUsageFileCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getOneDriveUsageFileCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getOneDriveUsageStorage")]
        public static DataServiceQuerySingle<Report> GetOneDriveUsageStorage(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getOneDriveUsageStorage", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// SharePoint activity detail is another report with paired overloads. Every date overload
        /// in this class belongs to a detail report, though not every detail report has one.
        /// </summary>
        [OriginalName("getSharePointActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetSharePointActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  Microsoft.OData.Edm.Date date)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointActivityUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getSharePointActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetSharePointActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// A NotSupportedException from this method means the incoming ReportRoot query was closed
        /// to further composition. It says nothing about whether the report itself exists on the
        /// service.
        /// </summary>
        [OriginalName("getSharePointActivityFileCounts")]
        public static DataServiceQuerySingle<Report> GetSharePointActivityFileCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointActivityFileCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointActivityUserCounts")]
        public static DataServiceQuerySingle<Report> GetSharePointActivityUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// Pages reports exist for both SharePoint activity and site usage. The two methods differ
        /// only in the function name sent, and both take a period.
        /// </summary>
        [OriginalName("getSharePointActivityPages")]
        public static DataServiceQuerySingle<Report> GetSharePointActivityPages(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointActivityPages", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// Site usage detail takes either form. The OData client writes the date as an Edm.Date
        /// literal inside the function segment; this code does no formatting of its own.
        /// </summary>
        [OriginalName("getSharePointSiteUsageDetail")]
        public static DataServiceQuerySingle<Report> GetSharePointSiteUsageDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  Microsoft.OData.Edm.Date date)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointSiteUsageDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getSharePointSiteUsageDetail")]
        public static DataServiceQuerySingle<Report> GetSharePointSiteUsageDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointSiteUsageDetail", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// File counts, site counts, storage and pages for site usage are separate service
        /// functions that share the same period parameter and the same composability check.
        /// </summary>
        [OriginalName("getSharePointSiteUsageFileCounts")]
        public static DataServiceQuerySingle<Report> GetSharePointSiteUsageFileCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointSiteUsageFileCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointSiteUsageSiteCounts")]
        public static DataServiceQuerySingle<Report> GetSharePointSiteUsageSiteCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointSiteUsageSiteCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointSiteUsageStorage")]
        public static DataServiceQuerySingle<Report> GetSharePointSiteUsageStorage(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointSiteUsageStorage", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSharePointSiteUsagePages")]
        public static DataServiceQuerySingle<Report> GetSharePointSiteUsagePages(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSharePointSiteUsagePages", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// The Skype for Business methods cover activity, peer-to-peer, organizer and participant
        /// reports. Among them, only the activity user detail has a date overload.
        /// </summary>
        [OriginalName("getSkypeForBusinessActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  Microsoft.OData.Edm.Date date)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessActivityUserDetail", true, new UriOperationParameter("date", date));
        }

        [OriginalName("getSkypeForBusinessActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessActivityUserDetail", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// Activity counts and activity user counts are separate service functions. If the two
        /// literals were swapped, the call would fetch the other report without any error, because
        /// nothing compares the name with the method it sits in.
        /// </summary>
        [OriginalName("getSkypeForBusinessActivityCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessActivityCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessActivityUserCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessActivityUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// Peer-to-peer reports come as activity, user and minute counts. Each is a distinct
        /// function that takes the same single period parameter.
        /// </summary>
        [OriginalName("getSkypeForBusinessPeerToPeerActivityCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessPeerToPeerActivityCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessPeerToPeerActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessPeerToPeerActivityUserCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessPeerToPeerActivityUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessPeerToPeerActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// Minute counts return a Report like every other method here. Any difference in the
        /// returned content comes from the service function named in the literal, not from this
        /// code.
        /// </summary>
        [OriginalName("getSkypeForBusinessPeerToPeerActivityMinuteCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessPeerToPeerActivityMinuteCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessPeerToPeerActivityMinuteCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// Organizer reports mirror the peer-to-peer set with activity, user and minute counts, and
        /// only the function name changes.
        /// </summary>
        [OriginalName("getSkypeForBusinessOrganizerActivityCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessOrganizerActivityCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessOrganizerActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessOrganizerActivityUserCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessOrganizerActivityUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessOrganizerActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessOrganizerActivityMinuteCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessOrganizerActivityMinuteCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessOrganizerActivityMinuteCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// Participant reports repeat the same three-way split. The composable flag of true lets
        /// the caller extend the returned query further if needed.
        /// </summary>
        [OriginalName("getSkypeForBusinessParticipantActivityCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessParticipantActivityCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessParticipantActivityCounts", true, new UriOperationParameter("period", period));
        }

        [OriginalName("getSkypeForBusinessParticipantActivityUserCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessParticipantActivityUserCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessParticipantActivityUserCounts", true, new UriOperationParameter("period", period));
        }

        /// <summary>
        /// A new report function added to this class would take the same shape: the composability
        /// check before the CreateFunctionQuerySingle call, with the function name, attribute value
        /// and parameter name set to what the service defines.
        /// </summary>
        [OriginalName("getSkypeForBusinessParticipantActivityMinuteCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessParticipantActivityMinuteCounts(this DataServiceQuerySingle<ReportRoot> source, 
                  string period)
        {
            if (!source.IsComposable)
                throw new NotSupportedException("The previous function is not composable.");
            // The returned query is deferred. The caller must execute it, for example through
            // GetValue or GetValueAsync, to send the request and receive the Report.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessParticipantActivityMinuteCounts", true, new UriOperationParameter("period", period));
        }
    }
}
