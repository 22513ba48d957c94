/*
 * Lets code call Microsoft Graph report functions, OneNote and activity functions, and the
 * directory actions getByIds and checkMemberGroups by chaining onto an existing OData client
 * query. Every method first checks that the source query is composable, then builds on it without
 * sending anything. Functions append a function segment with URI parameters and return another
 * query. Actions wrap the appended URI and body parameters in a DataServiceActionQuery bound to
 * the source's context. The boolean passed to CreateFunctionQuery(Single) is true for the report
 * functions and false for the rest, and it decides whether a later call in this class can chain
 * onto the result.
 */
namespace Sage.O365Management.Classes.OData {
    using System;
    using System.Collections.Generic;
    using Microsoft.OData.Client;
    using Microsoft.OData.Edm;
    using Microsoft.OData.Edm;
    
    public static partial class ExtensionMethods {
        /// <summary>
        /// There are no comments for getSkypeForBusinessDeviceUsageUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getSkypeForBusinessDeviceUsageUserDetail")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessDeviceUsageUserDetail(this DataServiceQuerySingle<ReportRoot> source, Date date) {
            // Runs before anything is built: a source produced by a function created with a false
            // flag, such as Preview or Recent below, has IsComposable false and stops here with
            // NotSupportedException instead of getting another segment.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Appends the namespace-qualified name with a "date" URI parameter, so the path ends
            // in getSkypeForBusinessDeviceUsageUserDetail(date=...) with the Edm Date written as
            // an unquoted year-month-day literal. The true flag leaves the result composable, and
            // no request is sent until the returned query is executed.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessDeviceUsageUserDetail", true, new UriOperationParameter("date", date));
        }
        
        /// <summary>
        /// There are no comments for getSkypeForBusinessDeviceUsageUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getSkypeForBusinessDeviceUsageUserDetail")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessDeviceUsageUserDetail(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // This overload and the Date overload target the same function name, so only the
            // parameter name sent, period or date, tells the two variants apart in the URI.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // A string period is written as a quoted OData literal: "D7" gives
            // getSkypeForBusinessDeviceUsageUserDetail(period='D7'), and an empty string gives
            // period=''.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessDeviceUsageUserDetail", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getSkypeForBusinessDeviceUsageDistributionUserCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getSkypeForBusinessDeviceUsageDistributionUserCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessDeviceUsageDistributionUserCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // Only a period overload exists for this function here, so a caller holding a Date has
            // no matching overload and must pass a period string.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The result is a DataServiceQuerySingle<Report>, so executing it yields at most one
            // Report rather than a sequence, and the same source query can be reused to build
            // other report calls.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessDeviceUsageDistributionUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getSkypeForBusinessDeviceUsageUserCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getSkypeForBusinessDeviceUsageUserCounts")]
        public static DataServiceQuerySingle<Report> GetSkypeForBusinessDeviceUsageUserCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // The extension applies only to a single ReportRoot query, so it is not offered on
            // collection queries or on other entity types.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Apart from the function name, this call is the same as the distribution counts call
            // above. Renaming the string breaks the request URI without any compile-time error,
            // because the name is not checked against the schema here.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getSkypeForBusinessDeviceUsageUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getYammerActivityUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetYammerActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, Date date) {
            // Checking IsComposable on the source, not on the result, means that chaining two
            // report calls works: each report call passes true, so the second check succeeds.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Produces getYammerActivityUserDetail(date=...). Passing the Edm Date type, not a
            // string, makes the client serialize it as a date literal without quotes.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerActivityUserDetail", true, new UriOperationParameter("date", date));
        }
        
        /// <summary>
        /// There are no comments for getYammerActivityUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetYammerActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // This overload differs from the one above only in taking a period. C# picks between
            // them by argument type, so passing a string where a date was meant silently selects
            // this overload.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // "D30" would serialize as getYammerActivityUserDetail(period='D30'). The value is
            // passed through unchanged and is not validated on the client side.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerActivityUserDetail", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getYammerActivityCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerActivityCounts")]
        public static DataServiceQuerySingle<Report> GetYammerActivityCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // Fails fast on a non-composable source, so the error surfaces where the query is
            // built rather than when it is executed.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Builds the counts query. The returned object can be executed directly or extended,
            // because the true flag keeps it composable.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerActivityCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getYammerActivityUserCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerActivityUserCounts")]
        public static DataServiceQuerySingle<Report> GetYammerActivityUserCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // Throws System.NotSupportedException, not InvalidOperationException, so callers
            // catching the latter will not see this failure.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The period value is the only input sent. The ReportRoot path comes entirely from the
            // source query's existing request URI.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerActivityUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getYammerDeviceUsageUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerDeviceUsageUserDetail")]
        public static DataServiceQuerySingle<Report> GetYammerDeviceUsageUserDetail(this DataServiceQuerySingle<ReportRoot> source, Date date) {
            // Same guard as every method here. It reads only IsComposable and never inspects or
            // alters the source's URI.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The device usage user detail function with a date parameter. The result type Report
            // is shared with every other report call, so the function name alone distinguishes the
            // payloads.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerDeviceUsageUserDetail", true, new UriOperationParameter("date", date));
        }
        
        /// <summary>
        /// There are no comments for getYammerDeviceUsageUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerDeviceUsageUserDetail")]
        public static DataServiceQuerySingle<Report> GetYammerDeviceUsageUserDetail(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // The period form of the Yammer device usage user detail. Both forms build a query of
            // identical type, so callers can store either in one variable.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Produces getYammerDeviceUsageUserDetail(period='...') under the source path. The
            // source object itself is not modified, so it can still build other calls afterwards.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerDeviceUsageUserDetail", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getYammerDeviceUsageDistributionUserCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerDeviceUsageDistributionUserCounts")]
        public static DataServiceQuerySingle<Report> GetYammerDeviceUsageDistributionUserCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // A non-composable source is rejected before CreateFunctionQuerySingle runs, so no
            // partially built query is returned.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The distribution counts function takes only a period, passed as a single
            // UriOperationParameter named "period".
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerDeviceUsageDistributionUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getYammerDeviceUsageUserCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerDeviceUsageUserCounts")]
        public static DataServiceQuerySingle<Report> GetYammerDeviceUsageUserCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // The guard runs on each call, so chaining is checked at every link and not just at
            // the first extension call.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Identical in shape to the distribution call above. Only the function name literal
            // differs, so copying one method to add another requires changing both that literal
            // and OriginalNameAttribute.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerDeviceUsageUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getYammerGroupsActivityDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerGroupsActivityDetail")]
        public static DataServiceQuerySingle<Report> GetYammerGroupsActivityDetail(this DataServiceQuerySingle<ReportRoot> source, Date date) {
            // The date form of the groups activity detail. It follows the same check-then-append
            // pattern as the other date overloads.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Yields getYammerGroupsActivityDetail(date=...). Default(Date) would be serialized
            // like any other date value, because no range check is made here.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerGroupsActivityDetail", true, new UriOperationParameter("date", date));
        }
        
        /// <summary>
        /// There are no comments for getYammerGroupsActivityDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerGroupsActivityDetail")]
        public static DataServiceQuerySingle<Report> GetYammerGroupsActivityDetail(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // The period form of the Yammer groups activity detail. Overload resolution between
            // this method and the Date form happens at compile time.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The "period" key must match the parameter name the function expects. A mismatch
            // still builds a URI and fails only when the request is executed.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerGroupsActivityDetail", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getYammerGroupsActivityGroupCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerGroupsActivityGroupCounts")]
        public static DataServiceQuerySingle<Report> GetYammerGroupsActivityGroupCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // Same non-composable rejection as the rest, applied to the Yammer group counts.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Counts are grouped per Yammer group, unlike the per-user counts functions. In code,
            // the only difference is the function name string.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerGroupsActivityGroupCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getYammerGroupsActivityCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getYammerGroupsActivityCounts")]
        public static DataServiceQuerySingle<Report> GetYammerGroupsActivityCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // Guards the source before the activity counts query is built.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Appends getYammerGroupsActivityCounts(period='...'), and the result stays composable
            // because of the true flag.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getYammerGroupsActivityCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getTeamsUserActivityUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getTeamsUserActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetTeamsUserActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, Date date) {
            // The first Teams report. It follows the same pattern, so Teams, Yammer and Skype
            // calls can be chained or swapped freely on one ReportRoot query.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Produces getTeamsUserActivityUserDetail(date=...) from the Edm Date value.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getTeamsUserActivityUserDetail", true, new UriOperationParameter("date", date));
        }
        
        /// <summary>
        /// There are no comments for getTeamsUserActivityUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getTeamsUserActivityUserDetail")]
        public static DataServiceQuerySingle<Report> GetTeamsUserActivityUserDetail(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // Period form of the Teams user activity detail. It is resolved against the Date form
            // by argument type.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The string is sent verbatim inside quotes, for example period='D90'.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getTeamsUserActivityUserDetail", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getTeamsUserActivityCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getTeamsUserActivityCounts")]
        public static DataServiceQuerySingle<Report> GetTeamsUserActivityCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // The check runs before the query is built, even though this function takes only a
            // period and cannot fail on input here.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Activity counts for Teams. The single UriOperationParameter becomes the only
            // argument in the function's parentheses.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getTeamsUserActivityCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getTeamsUserActivityUserCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getTeamsUserActivityUserCounts")]
        public static DataServiceQuerySingle<Report> GetTeamsUserActivityUserCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // The same fail-fast rule applies to the Teams user counts call.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Builds getTeamsUserActivityUserCounts(period='...'). Executing it returns one
            // Report.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getTeamsUserActivityUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getTeamsDeviceUsageUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getTeamsDeviceUsageUserDetail")]
        public static DataServiceQuerySingle<Report> GetTeamsDeviceUsageUserDetail(this DataServiceQuerySingle<ReportRoot> source, Date date) {
            // Date form of the Teams device usage detail. A non-composable source is rejected
            // here.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Yields getTeamsDeviceUsageUserDetail(date=...), and the result is marked composable.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getTeamsDeviceUsageUserDetail", true, new UriOperationParameter("date", date));
        }
        
        /// <summary>
        /// There are no comments for getTeamsDeviceUsageUserDetail in the schema.
        /// </summary>
        [OriginalNameAttribute("getTeamsDeviceUsageUserDetail")]
        public static DataServiceQuerySingle<Report> GetTeamsDeviceUsageUserDetail(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // Period form of the Teams device usage detail, sharing the function name with the
            // Date form.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Passes the period as a quoted URI literal on the same function segment as the Date
            // form, so only the argument part of the URI differs.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getTeamsDeviceUsageUserDetail", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getTeamsDeviceUsageUserCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getTeamsDeviceUsageUserCounts")]
        public static DataServiceQuerySingle<Report> GetTeamsDeviceUsageUserCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // Guards the Teams device usage user counts call.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The device usage counts query takes only a period. No Date overload is declared for
            // it here.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getTeamsDeviceUsageUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for getTeamsDeviceUsageDistributionUserCounts in the schema.
        /// </summary>
        [OriginalNameAttribute("getTeamsDeviceUsageDistributionUserCounts")]
        public static DataServiceQuerySingle<Report> GetTeamsDeviceUsageDistributionUserCounts(this DataServiceQuerySingle<ReportRoot> source, string period) {
            // The last report function. The same composability rule holds, so its result can also
            // be chained.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Builds getTeamsDeviceUsageDistributionUserCounts(period='...') with the composable
            // flag set to true.
            return source.CreateFunctionQuerySingle<Report>("microsoft.graph.getTeamsDeviceUsageDistributionUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// There are no comments for preview in the schema.
        /// </summary>
        [OriginalNameAttribute("preview")]
        public static DataServiceQuerySingle<OnenotePagePreview> Preview(this DataServiceQuerySingle<OnenotePage> source) {
            // Extends a single OnenotePage query, so the page must already be addressed, for
            // example by key, before preview can be appended.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Passes an empty parameter array, so the URI ends in preview() with nothing in the
            // parentheses. The false flag makes the returned query non-composable, so any later
            // call in this class on it throws at its IsComposable check.
            return source.CreateFunctionQuerySingle<OnenotePagePreview>("microsoft.graph.preview", false, new UriOperationParameter[] {
                        });
        }
        
        /// <summary>
        /// There are no comments for getRecentNotebooks in the schema.
        /// </summary>
        [OriginalNameAttribute("getRecentNotebooks")]
        public static DataServiceQuery<RecentNotebook> GetRecentNotebooks(this DataServiceQuery<Notebook> source, bool includePersonalNotebooks) {
            // Extends a Notebook collection query. Because the result is a DataServiceQuery of
            // RecentNotebook, executing it yields a sequence, not a single value.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The bool is written as an unquoted OData literal, for example
            // getRecentNotebooks(includePersonalNotebooks=true). The false flag ends the chain for
            // further composable calls.
            return source.CreateFunctionQuery<RecentNotebook>("microsoft.graph.getRecentNotebooks", false, new UriOperationParameter("includePersonalNotebooks", includePersonalNotebooks));
        }
        
        /// <summary>
        /// There are no comments for recent in the schema.
        /// </summary>
        [OriginalNameAttribute("recent")]
        public static DataServiceQuery<UserActivity> Recent(this DataServiceQuery<UserActivity> source) {
            // Source and result are both UserActivity collections, so the call narrows an existing
            // activity query rather than changing the entity type.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Appends recent() with no arguments and marks the result non-composable, so a second
            // Recent call on it throws NotSupportedException.
            return source.CreateFunctionQuery<UserActivity>("microsoft.graph.recent", false, new UriOperationParameter[] {
                        });
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<DirectoryObject> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // Each getByIds overload starts with this check, although the action it builds is
            // itself never composable: DataServiceActionQuery is not a DataServiceQuery, so no
            // method in this class can chain onto it.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Unlike the functions above, ids and types travel as BodyOperationParameter values in
            // the request body of a POST, not in the URI. The action query uses the source's
            // DataServiceContext, so it runs with that context's base address and settings.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<User> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // The User overload exists so the action can be called on a users query. The result is
            // still typed DirectoryObject, so callers must cast entries to User.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The same request as the DirectoryObject overload. Only the source path before the
            // appended "microsoft.graph.getByIds" segment differs.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<Group> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // The Group overload repeats the body-parameter pattern. An empty ids collection is
            // still sent as an empty "ids" value, because the client makes no size check here.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Returns DirectoryObject entries even from a groups query, because the type argument
            // is fixed at DirectoryObject.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<AdministrativeUnit> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // The AdministrativeUnit overload is gated by the same composability check as the
            // rest.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The action name is appended to the administrative units query's URI, and both
            // collections go into the body under their fixed keys.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<Device> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // The Device overload has the same shape. The types collection is sent alongside ids,
            // not checked against the source's entity type.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Builds the action query without executing it, so no request is made until the caller
            // runs it.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<DirectoryObjectPartnerReference> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // Partner reference overload. The guard behaves the same as for the other directory
            // sources.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Appends the action segment to the partner reference query and sends ids and types in
            // the body.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<DirectoryRole> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // DirectoryRole overload, following the same pattern.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // The action query is created fresh on each call, so two calls on the same source give
            // independent queries.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<DirectoryRoleTemplate> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // DirectoryRoleTemplate overload with the same composability guard.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Same body parameters, with the result typed as DirectoryObject.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<Contract> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // Contract overload of getByIds.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Appends getByIds to the contracts query, so the action is bound to that collection
            // path.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<Organization> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // Organization overload of getByIds.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Sends ids and types in the body against the organization query's URI.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }
        
        /// <summary>
        /// There are no comments for getByIds in the schema.
        /// </summary>
        [OriginalNameAttribute("getByIds")]
        public static DataServiceActionQuery<DirectoryObject> GetByIds(this DataServiceQuery<GroupSettingTemplate> source, System.Collections.Generic.ICollection<string> ids, System.Collections.Generic.ICollection<string> types) {
            // The GroupSettingTemplate overload. It is the last getByIds variant, and its code
            // matches the others apart from the source type.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Appends getByIds to the group setting template query's URI.
            return new DataServiceActionQuery<DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.getByIds"), new BodyOperationParameter("ids", ids), new BodyOperationParameter("types", types));
        }

        /// <summary>
        /// There are no comments for checkMemberGroups in the schema.
        /// </summary>
        [OriginalNameAttribute("checkMemberGroups")]
        public static DataServiceActionQuery<string> CheckMemberGroups(this DataServiceQuerySingle<DirectoryObject> source, System.Collections.Generic.ICollection<string> groupIds) {
            // checkMemberGroups binds to a single entity (DataServiceQuerySingle), unlike
            // getByIds, which binds to collections. The source must therefore address one object.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Sends groupIds in the POST body under the key "groupIds". The action query is typed
            // as string, so executing it yields a sequence of strings.
            return new DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"), new BodyOperationParameter("groupIds", groupIds));
        }
        
        /// <summary>
        /// There are no comments for checkMemberGroups in the schema.
        /// </summary>
        [OriginalNameAttribute("checkMemberGroups")]
        public static DataServiceActionQuery<string> CheckMemberGroups(this DataServiceQuerySingle<User> source, System.Collections.Generic.ICollection<string> groupIds) {
            // The User form of checkMemberGroups. The source query must point at one user.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Same request as the DirectoryObject form, with the user's path as the base URI.
            return new DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"), new BodyOperationParameter("groupIds", groupIds));
        }
        
        /// <summary>
        /// There are no comments for checkMemberGroups in the schema.
        /// </summary>
        [OriginalNameAttribute("checkMemberGroups")]
        public static DataServiceActionQuery<string> CheckMemberGroups(this DataServiceQuerySingle<Group> source, System.Collections.Generic.ICollection<string> groupIds) {
            // The Group form, checked for composability like the others.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Posts groupIds against the single group's URI and returns a string result query.
            return new DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"), new BodyOperationParameter("groupIds", groupIds));
        }
        
        /// <summary>
        /// There are no comments for checkMemberGroups in the schema.
        /// </summary>
        [OriginalNameAttribute("checkMemberGroups")]
        public static DataServiceActionQuery<string> CheckMemberGroups(this DataServiceQuerySingle<AdministrativeUnit> source, System.Collections.Generic.ICollection<string> groupIds) {
            // AdministrativeUnit form of checkMemberGroups.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Appends checkMemberGroups to the administrative unit's path. The groupIds collection
            // is passed to the body parameter as given.
            return new DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"), new BodyOperationParameter("groupIds", groupIds));
        }
        
        /// <summary>
        /// There are no comments for checkMemberGroups in the schema.
        /// </summary>
        [OriginalNameAttribute("checkMemberGroups")]
        public static DataServiceActionQuery<string> CheckMemberGroups(this DataServiceQuerySingle<Device> source, System.Collections.Generic.ICollection<string> groupIds) {
            // Device form of checkMemberGroups.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Builds the action against the device's URI with groupIds in the body.
            return new DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"), new BodyOperationParameter("groupIds", groupIds));
        }
        
        /// <summary>
        /// There are no comments for checkMemberGroups in the schema.
        /// </summary>
        [OriginalNameAttribute("checkMemberGroups")]
        public static DataServiceActionQuery<string> CheckMemberGroups(this DataServiceQuerySingle<DirectoryObjectPartnerReference> source, System.Collections.Generic.ICollection<string> groupIds) {
            // The last method in the class. It applies the same guard to a single partner
            // reference source.
            if ((source.IsComposable == false)) throw new System.NotSupportedException("The previous function is not composable.");
            // Binds checkMemberGroups to the partner reference's URI. Nothing is sent until the
            // returned action query is executed.
            return new DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"), new BodyOperationParameter("groupIds", groupIds));
        }
    }
}
