/*
 * Lets callers append Microsoft Graph functions to an existing OData client query as typed C#
 * calls, instead of building URI strings by hand. Every method takes a query over a collection or
 * a single entity and checks that the query can still be extended. It then asks the source query
 * to build a new function query from the namespace-qualified function name and any named
 * arguments. Nothing is sent here; a request goes out only when the caller executes or enumerates
 * the returned query. The boolean passed to each function query decides whether methods in this
 * class may be chained onto its result.
 */
namespace Sage.O365Management.Classes.OData
{
    using Microsoft.OData.Client;
    using Microsoft.OData.Edm;
    using System;
    
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// Counts the chart series reached by the source query by appending the bound count
        /// function. The attribute ties this PascalCase method to the lower-case service name
        /// "count", so the client can map one to the other. The result is a single integer, not a
        /// collection, so it is built as a single-value query.
        /// </summary>
        [OriginalNameAttribute("count")]
        public static DataServiceQuerySingle<int> Count(this DataServiceQuery<Sage.O365Management.Classes.OData.WorkbookChartSeries> source)
        {
            // Each method in this class opens with this guard. A query built with its composable
            // flag off is a terminal request, so no further function segment may follow it. The
            // check runs before any new query object is created, and it only reads the source's
            // IsComposable property.
            if ((source.IsComposable == false))
            {
                // The exception is thrown while the query is being built, not when it runs. So
                // chaining Count() onto a query that is already terminal fails at the call itself.
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Passing false makes the returned query non-composable, so chaining any method from
            // this class onto the count throws the exception above. Starting from a query over a
            // chart series collection, the new query ends in a microsoft.graph.count function
            // segment.
            return source.CreateFunctionQuerySingle<int>("microsoft.graph.count", false);
        }
        
        /// <summary>
        /// Counts range borders reached by the source query. It is the same composition as above;
        /// only the source element type differs, and the integer is read once the returned query is
        /// executed.
        /// </summary>
        [OriginalNameAttribute("count")]
        public static DataServiceQuerySingle<int> Count(this DataServiceQuery<Sage.O365Management.Classes.OData.WorkbookRangeBorder> source)
        {
            // The source must not be null. Calling an extension method on a null reference is
            // allowed, but reading IsComposable on it throws NullReferenceException before this
            // guard can raise its own exception.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The string is written into the request as given, so it must match the function's
            // qualified name in the service model exactly, including the microsoft.graph prefix
            // and its casing.
            return source.CreateFunctionQuerySingle<int>("microsoft.graph.count", false);
        }
        
        /// <summary>
        /// Counts tables reached by the source query. The count overloads differ only in the source
        /// element type, so the compiler picks one from the query's static type; a query over any
        /// other element type gets no Count from this class.
        /// </summary>
        [OriginalNameAttribute("count")]
        public static DataServiceQuerySingle<int> Count(this DataServiceQuery<Sage.O365Management.Classes.OData.WorkbookTable> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Because the flag is false, a Count() result cannot be extended further. To obtain
            // the integer, execute it, for example through GetValue on the single-value query.
            return source.CreateFunctionQuerySingle<int>("microsoft.graph.count", false);
        }
        
        /// <summary>
        /// Counts the table columns reached by the source query; this count sends no function
        /// arguments.
        /// </summary>
        [OriginalNameAttribute("count")]
        public static DataServiceQuerySingle<int> Count(this DataServiceQuery<Sage.O365Management.Classes.OData.WorkbookTableColumn> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<int>("microsoft.graph.count", false);
        }
        
        /// <summary>
        /// Counts table rows; this is the last of the five count overloads, all of which end the
        /// chain.
        /// </summary>
        [OriginalNameAttribute("count")]
        public static DataServiceQuerySingle<int> Count(this DataServiceQuery<Sage.O365Management.Classes.OData.WorkbookTableRow> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<int>("microsoft.graph.count", false);
        }
        
        /// <summary>
        /// Appends the delta function to a mail folder collection query and keeps MailFolder as the
        /// element type of the returned collection query.
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.MailFolder> Delta(this DataServiceQuery<Sage.O365Management.Classes.OData.MailFolder> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The false flag makes the delta query terminal, so no function from this class can be
            // chained after Delta.
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.MailFolder>("microsoft.graph.delta", false);
        }
        
        /// <summary>
        /// The source elements are MailSearchFolder, but the returned query's static element type
        /// is the MailFolder base type. Callers who need search-folder members must cast each item
        /// they read.
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.MailFolder> Delta(this DataServiceQuery<Sage.O365Management.Classes.OData.MailSearchFolder> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.MailFolder>("microsoft.graph.delta", false);
        }
        
        /// <summary>
        /// Appends the delta function to a calendar event collection query; the element type stays
        /// Event, and the result cannot be extended further.
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.Event> Delta(this DataServiceQuery<Sage.O365Management.Classes.OData.Event> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.Event>("microsoft.graph.delta", false);
        }
        
        /// <summary>
        /// Appends the delta function to a contact collection query, keeping Contact as the element
        /// type.
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.Contact> Delta(this DataServiceQuery<Sage.O365Management.Classes.OData.Contact> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.Contact>("microsoft.graph.delta", false);
        }
        
        /// <summary>
        /// Appends the delta function to a contact folder collection query. Like every
        /// collection-based delta here, it sends no arguments.
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.ContactFolder> Delta(this DataServiceQuery<Sage.O365Management.Classes.OData.ContactFolder> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.ContactFolder>("microsoft.graph.delta", false);
        }
        
        /// <summary>
        /// Starts from a single user rather than a collection and returns a collection query of
        /// reminders for a time window. Both bounds are required parameters of this method.
        /// </summary>
        [OriginalNameAttribute("reminderView")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.Reminder> ReminderView(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.User> source, string StartDateTime, string EndDateTime)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The window bounds are sent as text under the literal names StartDateTime and
            // EndDateTime. Renaming the C# parameters changes nothing on the wire, but editing
            // these strings changes the request. No format check is made, so any text the caller
            // passes goes through unchanged.
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.Reminder>("microsoft.graph.reminderView", false, new UriOperationParameter("StartDateTime", StartDateTime), new UriOperationParameter("EndDateTime", EndDateTime));
        }
        
        /// <summary>
        /// Lists locale entries for a single Outlook user; no arguments are sent.
        /// </summary>
        [OriginalNameAttribute("supportedLanguages")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.LocaleInfo> SupportedLanguages(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.OutlookUser> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.LocaleInfo>("microsoft.graph.supportedLanguages", false);
        }
        
        /// <summary>
        /// Lists time zones for a single Outlook user without choosing a standard. The overload
        /// below sends one explicitly; this one sends no TimeZoneStandard argument at all.
        /// </summary>
        [OriginalNameAttribute("supportedTimeZones")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.TimeZoneInformation> SupportedTimeZones(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.OutlookUser> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.TimeZoneInformation>("microsoft.graph.supportedTimeZones", false);
        }
        
        [OriginalNameAttribute("supportedTimeZones")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.TimeZoneInformation> SupportedTimeZones(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.OutlookUser> source, Sage.O365Management.Classes.OData.TimeZoneStandard TimeZoneStandard)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The enum value is wrapped as a named parameter, and the client library writes it
            // into the request as an OData enum literal. The argument name must stay exactly
            // "TimeZoneStandard".
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.TimeZoneInformation>("microsoft.graph.supportedTimeZones", false, new UriOperationParameter("TimeZoneStandard", TimeZoneStandard));
        }
        
        /// <summary>
        /// Appends the delta function to a message collection query, keeping Message as the element
        /// type.
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.Message> Delta(this DataServiceQuery<Sage.O365Management.Classes.OData.Message> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.Message>("microsoft.graph.delta", false);
        }
        
        /// <summary>
        /// The source elements are EventMessage, but the returned query is typed by the Message
        /// base type, as with the search-folder overload above. Callers must cast to reach
        /// event-message members.
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.Message> Delta(this DataServiceQuery<Sage.O365Management.Classes.OData.EventMessage> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.Message>("microsoft.graph.delta", false);
        }
        
        /// <summary>
        /// Starts from a single drive item and returns a collection query of drive items. This
        /// overload sends a caller-supplied token under the parameter name "token".
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.DriveItem> Delta(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source, string token)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The token goes through unchanged. Because the token-less overload below sends no
            // token parameter at all, these two overloads produce different function calls, not
            // one call with an empty value.
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.DriveItem>("microsoft.graph.delta", false, new UriOperationParameter("token", token));
        }
        
        /// <summary>
        /// Drive item delta with no token argument; the compiler picks this overload when the call
        /// has no string argument.
        /// </summary>
        [OriginalNameAttribute("delta")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.DriveItem> Delta(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.DriveItem>("microsoft.graph.delta", false);
        }
        
        /// <summary>
        /// Returns a collection query of activity statistics for one drive item. This overload
        /// passes no interval or range arguments.
        /// </summary>
        [OriginalNameAttribute("getActivitiesByInterval")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.ItemActivityStat> GetActivitiesByInterval(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.ItemActivityStat>("microsoft.graph.getActivitiesByInterval", false);
        }
        
        /// <summary>
        /// Same statistics function, bound to a single list item instead of a drive item.
        /// </summary>
        [OriginalNameAttribute("getActivitiesByInterval")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.ItemActivityStat> GetActivitiesByInterval(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ListItem> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.ItemActivityStat>("microsoft.graph.getActivitiesByInterval", false);
        }
        
        /// <summary>
        /// Same statistics function, bound to a single site.
        /// </summary>
        [OriginalNameAttribute("getActivitiesByInterval")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.ItemActivityStat> GetActivitiesByInterval(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.Site> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.ItemActivityStat>("microsoft.graph.getActivitiesByInterval", false);
        }
        
        /// <summary>
        /// Resolves another site from a path, starting at a single site query. It is the only
        /// method here that wraps its result in SiteSingle rather than returning the raw function
        /// query.
        /// </summary>
        [OriginalNameAttribute("getByPath")]
        public static SiteSingle GetByPath(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.Site> source, string path)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The true flag leaves the inner single-value query composable, so the guard in this
            // class will not reject a later function built on it. The path string is sent as given
            // under the name "path".
            return new Sage.O365Management.Classes.OData.SiteSingle(source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Site>("microsoft.graph.getByPath", true, new UriOperationParameter("path", path)));
        }
        
        /// <summary>
        /// Returns a collection query of recent items for a single drive, with no arguments.
        /// </summary>
        [OriginalNameAttribute("recent")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.DriveItem> Recent(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.Drive> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.DriveItem>("microsoft.graph.recent", false);
        }
        
        /// <summary>
        /// Searches one drive for items matching the text in q and returns a collection query of
        /// drive items.
        /// </summary>
        [OriginalNameAttribute("search")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.DriveItem> Search(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.Drive> source, string q)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // q is not checked, so an empty string is still sent as a q argument rather than left
            // out.
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.DriveItem>("microsoft.graph.search", false, new UriOperationParameter("q", q));
        }
        
        /// <summary>
        /// The same search function, bound to a single drive item instead of a whole drive. It also
        /// returns a collection of drive items.
        /// </summary>
        [OriginalNameAttribute("search")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.DriveItem> Search(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source, string q)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.DriveItem>("microsoft.graph.search", false, new UriOperationParameter("q", q));
        }
        
        /// <summary>
        /// Returns a collection query of shared items for a single drive; no arguments are sent.
        /// </summary>
        [OriginalNameAttribute("sharedWithMe")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.DriveItem> SharedWithMe(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.Drive> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.DriveItem>("microsoft.graph.sharedWithMe", false);
        }
        
        /// <summary>
        /// The first of the report functions bound to the single report root. Each returns one
        /// Report value rather than a collection.
        /// </summary>
        [OriginalNameAttribute("deviceConfigurationUserActivity")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> DeviceConfigurationUserActivity(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Unlike the drive and mail functions, this report query is built with true, so it
            // passes the guard if a further function from this class is applied to it.
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.deviceConfigurationUserActivity", true);
        }
        
        /// <summary>
        /// Device-level counterpart of the user activity report above; it is built the same way and
        /// also stays composable.
        /// </summary>
        [OriginalNameAttribute("deviceConfigurationDeviceActivity")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> DeviceConfigurationDeviceActivity(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.deviceConfigurationDeviceActivity", true);
        }
        
        /// <summary>
        /// Returns a single bool for the given domain name, starting from a single device
        /// management query.
        /// </summary>
        [OriginalNameAttribute("verifyWindowsEnrollmentAutoDiscovery")]
        public static DataServiceQuerySingle<bool> VerifyWindowsEnrollmentAutoDiscovery(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.DeviceManagement> source, string domainName)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The domain name is passed through unvalidated under the name "domainName", and the
            // result is terminal because of the false flag.
            return source.CreateFunctionQuerySingle<bool>("microsoft.graph.verifyWindowsEnrollmentAutoDiscovery", false, new UriOperationParameter("domainName", domainName));
        }
        
        /// <summary>
        /// Returns a single string from one push certificate query. The result is terminal, with no
        /// arguments sent.
        /// </summary>
        [OriginalNameAttribute("downloadApplePushNotificationCertificateSigningRequest")]
        public static DataServiceQuerySingle<string> DownloadApplePushNotificationCertificateSigningRequest(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ApplePushNotificationCertificate> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<string>("microsoft.graph.downloadApplePushNotificationCertificateSigningRequest", false);
        }
        
        /// <summary>
        /// Returns a collection query of plain strings instead of entities, starting from a
        /// collection of managed app registrations.
        /// </summary>
        [OriginalNameAttribute("getUserIdsWithFlaggedAppRegistration")]
        public static DataServiceQuery<string> GetUserIdsWithFlaggedAppRegistration(this DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppRegistration> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<string>("microsoft.graph.getUserIdsWithFlaggedAppRegistration", false);
        }
        
        /// <summary>
        /// Same function for a query typed by the iOS registration type; the result is still a
        /// collection of strings.
        /// </summary>
        [OriginalNameAttribute("getUserIdsWithFlaggedAppRegistration")]
        public static DataServiceQuery<string> GetUserIdsWithFlaggedAppRegistration(this DataServiceQuery<Sage.O365Management.Classes.OData.IosManagedAppRegistration> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<string>("microsoft.graph.getUserIdsWithFlaggedAppRegistration", false);
        }
        
        /// <summary>
        /// Same function for a query typed by the Android registration type. All three overloads
        /// produce identical function calls.
        /// </summary>
        [OriginalNameAttribute("getUserIdsWithFlaggedAppRegistration")]
        public static DataServiceQuery<string> GetUserIdsWithFlaggedAppRegistration(this DataServiceQuery<Sage.O365Management.Classes.OData.AndroidManagedAppRegistration> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<string>("microsoft.graph.getUserIdsWithFlaggedAppRegistration", false);
        }
        
        /// <summary>
        /// Returns a collection query of diagnostic statuses for a single user; no arguments are
        /// sent.
        /// </summary>
        [OriginalNameAttribute("getManagedAppDiagnosticStatuses")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppDiagnosticStatus> GetManagedAppDiagnosticStatuses(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.User> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.ManagedAppDiagnosticStatus>("microsoft.graph.getManagedAppDiagnosticStatuses", false);
        }
        
        /// <summary>
        /// Returns a collection query of managed app policies for a single user; the result is
        /// terminal.
        /// </summary>
        [OriginalNameAttribute("getManagedAppPolicies")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppPolicy> GetManagedAppPolicies(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.User> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.ManagedAppPolicy>("microsoft.graph.getManagedAppPolicies", false);
        }
        
        /// <summary>
        /// Returns a collection query of role permissions for device management, narrowed by a
        /// scope string sent under the name "scope".
        /// </summary>
        [OriginalNameAttribute("getEffectivePermissions")]
        public static DataServiceQuery<Sage.O365Management.Classes.OData.RolePermission> GetEffectivePermissions(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.DeviceManagement> source, string scope)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuery<Sage.O365Management.Classes.OData.RolePermission>("microsoft.graph.getEffectivePermissions", false, new UriOperationParameter("scope", scope));
        }
        
        /// <summary>
        /// This overload sends no arguments and uses a false flag, so no function from this class
        /// can be chained onto its Report query.
        /// </summary>
        [OriginalNameAttribute("managedDeviceEnrollmentFailureDetails")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> ManagedDeviceEnrollmentFailureDetails(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.managedDeviceEnrollmentFailureDetails", false);
        }
        
        /// <summary>
        /// This overload builds all four parameter objects on every call, whatever their values.
        /// Nullable skip and top allow no value to be given; how a null is written is left to the
        /// client library. Unlike the no-argument overload, its result stays composable.
        /// </summary>
        [OriginalNameAttribute("managedDeviceEnrollmentFailureDetails")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> ManagedDeviceEnrollmentFailureDetails(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, Nullable<int> skip, Nullable<int> top, string filter, string skipToken)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.managedDeviceEnrollmentFailureDetails", true, new UriOperationParameter("skip", skip), new UriOperationParameter("top", top), new UriOperationParameter("filter", filter), new UriOperationParameter("skipToken", skipToken));
        }
        
        /// <summary>
        /// Top enrollment failures with no period argument. The flag is false, so the result is
        /// terminal.
        /// </summary>
        [OriginalNameAttribute("managedDeviceEnrollmentTopFailures")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> ManagedDeviceEnrollmentTopFailures(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.managedDeviceEnrollmentTopFailures", false);
        }
        
        /// <summary>
        /// Same report with a period string sent under the name "period". The flag is true here, so
        /// this result stays composable, unlike the overload above.
        /// </summary>
        [OriginalNameAttribute("managedDeviceEnrollmentTopFailures")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> ManagedDeviceEnrollmentTopFailures(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, string period)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.managedDeviceEnrollmentTopFailures", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// Office 365 activation report by user detail. It takes no arguments and keeps its result
        /// composable.
        /// </summary>
        [OriginalNameAttribute("getOffice365ActivationsUserDetail")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365ActivationsUserDetail(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365ActivationsUserDetail", true);
        }
        
        /// <summary>
        /// Activation counts report; no arguments, composable result.
        /// </summary>
        [OriginalNameAttribute("getOffice365ActivationCounts")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365ActivationCounts(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365ActivationCounts", true);
        }
        
        /// <summary>
        /// Activation report with user counts; no arguments, composable result.
        /// </summary>
        [OriginalNameAttribute("getOffice365ActivationsUserCounts")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365ActivationsUserCounts(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365ActivationsUserCounts", true);
        }
        
        /// <summary>
        /// The detail report for one calendar day. The compiler picks this overload over the period
        /// one from the argument's static type, Date versus string.
        /// </summary>
        [OriginalNameAttribute("getOffice365ActiveUserDetail")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365ActiveUserDetail(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, Date date)
        {
            // If source is non-composable, the guard throws before the Date argument is used at
            // all.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Date comes from Microsoft.OData.Edm and is written as an Edm date with no
            // time part, so a DateTime cannot be passed in its place.
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365ActiveUserDetail", true, new UriOperationParameter("date", date));
        }
        
        /// <summary>
        /// Same function as above, but the caller chooses a period string instead of a single date.
        /// Only one of the two arguments is ever sent per call.
        /// </summary>
        [OriginalNameAttribute("getOffice365ActiveUserDetail")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365ActiveUserDetail(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, string period)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365ActiveUserDetail", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// Service user counts for a period. The period string is forwarded unchecked, and the
        /// result stays composable.
        /// </summary>
        [OriginalNameAttribute("getOffice365ServicesUserCounts")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365ServicesUserCounts(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, string period)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365ServicesUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// Active user counts for a period, built the same way as the report above.
        /// </summary>
        [OriginalNameAttribute("getOffice365ActiveUserCounts")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365ActiveUserCounts(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, string period)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365ActiveUserCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// Groups activity detail for one day, using the Date form described above.
        /// </summary>
        [OriginalNameAttribute("getOffice365GroupsActivityDetail")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365GroupsActivityDetail(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, Date date)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365GroupsActivityDetail", true, new UriOperationParameter("date", date));
        }
        
        /// <summary>
        /// Groups activity detail for a period. Choosing between this overload and the Date one
        /// decides which parameter name, "period" or "date", appears in the call.
        /// </summary>
        [OriginalNameAttribute("getOffice365GroupsActivityDetail")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365GroupsActivityDetail(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, string period)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365GroupsActivityDetail", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// Groups activity counts for a period; the result is a single, composable Report query.
        /// </summary>
        [OriginalNameAttribute("getOffice365GroupsActivityCounts")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365GroupsActivityCounts(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, string period)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365GroupsActivityCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// Group counts within groups activity for a period, with the same parameter handling.
        /// </summary>
        [OriginalNameAttribute("getOffice365GroupsActivityGroupCounts")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365GroupsActivityGroupCounts(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, string period)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365GroupsActivityGroupCounts", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// Groups storage activity for a period, passed through unchanged.
        /// </summary>
        [OriginalNameAttribute("getOffice365GroupsActivityStorage")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365GroupsActivityStorage(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, string period)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365GroupsActivityStorage", true, new UriOperationParameter("period", period));
        }
        
        /// <summary>
        /// File counts within groups activity for a period, built like the other period reports.
        /// </summary>
        [OriginalNameAttribute("getOffice365GroupsActivityFileCounts")]
        public static DataServiceQuerySingle<Sage.O365Management.Classes.OData.Report> GetOffice365GroupsActivityFileCounts(this DataServiceQuerySingle<Sage.O365Management.Classes.OData.ReportRoot> source, string period)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return source.CreateFunctionQuerySingle<Sage.O365Management.Classes.OData.Report>("microsoft.graph.getOffice365GroupsActivityFileCounts", true, new UriOperationParameter("period", period));
        }
    }
}
