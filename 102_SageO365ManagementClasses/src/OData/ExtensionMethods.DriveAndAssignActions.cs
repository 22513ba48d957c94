/// <summary>
/// Contains extension methods defined for the Microsoft Graph
/// </summary>
namespace Sage.O365Management.Classes.OData
{
    using System;
    using Microsoft.OData.Client;

    /// <summary>
    /// Defines container class for Microsoft.OData.Service.Client.Extensions extension methods.
    /// </summary>
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// There are no comments for microsoft.graph.createUploadSession in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="item">New value for item</param>
        [Microsoft.OData.Client.OriginalNameAttribute("createUploadSession")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.UploadSession> CreateUploadSession(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source, Sage.O365Management.Classes.OData.DriveItemUploadableProperties item)
        {
            // This check runs before any URI is built. A source ending in a non-composable
            // function fails here at build time instead of getting a segment appended after that
            // function. A null source fails at this line with a null reference, because an
            // extension method can be called on null.
            if ((source.IsComposable == false))
            {
                // The message says "previous function" because the source query is the step before
                // this action in the path.
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Building the query sends nothing; the POST goes out only when the caller executes
            // it, for example with GetValue. The action's namespace-qualified name becomes the
            // last path segment after the drive item's address. The new query shares
            // source.Context, so that context's settings apply to the call.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.UploadSession>(
                        source.Context, source.AppendRequestUri("microsoft.graph.createUploadSession"), new BodyOperationParameter("item", item));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.invite in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="requireSignIn">New value for requireSignIn</param>
        /// <param name="roles">New value for roles</param>
        /// <param name="sendInvitation">New value for sendInvitation</param>
        /// <param name="message">New value for message</param>
        /// <param name="recipients">New value for recipients</param>
        [Microsoft.OData.Client.OriginalNameAttribute("invite")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.Permission> Invite(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source, Nullable<bool> requireSignIn, global::System.Collections.Generic.ICollection<string> roles, Nullable<bool> sendInvitation, string message, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DriveRecipient> recipients)
        {
            // Appending the invite segment after a non-composable function would give an unusable
            // path, so it is refused here first.
            if ((source.IsComposable == false))
            {
                // The exception is thrown before any parameter is wrapped, so nothing about the
                // recipients or roles is checked on this path.
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Invite returns a collection query of Permission, not a single-value query, so the
            // caller enumerates the executed result rather than reading one value. The five body
            // property names are taken from these strings and must match the action's declared
            // parameter names letter for letter.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.Permission>(
                        source.Context, source.AppendRequestUri("microsoft.graph.invite"), new BodyOperationParameter("requireSignIn", requireSignIn), new BodyOperationParameter("roles", roles), new BodyOperationParameter("sendInvitation", sendInvitation), new BodyOperationParameter("message", message), new BodyOperationParameter("recipients", recipients));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.preview in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="page">New value for page</param>
        /// <param name="zoom">New value for zoom</param>
        [Microsoft.OData.Client.OriginalNameAttribute("preview")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.ItemPreviewInfo> Preview(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source, string page, Nullable<double> zoom)
        {
            // The same composability rule applies to preview as to every other action in this
            // class.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // page is passed as a string and zoom as Nullable<double>. Both go into the body under
            // these exact names, and no range or format check on either happens here.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.ItemPreviewInfo>(
                        source.Context, source.AppendRequestUri("microsoft.graph.preview"), new BodyOperationParameter("page", page), new BodyOperationParameter("zoom", zoom));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.restoreVersion in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restoreVersion")]
        public static Microsoft.OData.Client.DataServiceActionQuery RestoreVersion(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ListItemVersion> source)
        {
            // A ListItemVersion source that ends in a non-composable function is rejected before
            // the restore segment is appended.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The untyped DataServiceActionQuery carries no element type. Executing it reports
            // only success or failure, and any response payload is dropped.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.restoreVersion"));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.restoreVersion in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restoreVersion")]
        public static Microsoft.OData.Client.DataServiceActionQuery RestoreVersion(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItemVersion> source)
        {
            // The rule here matches the ListItemVersion overload; only the source's entity type
            // differs.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The request is the same as for ListItemVersion apart from the source address. A
            // separate overload exists because a query over one version type never converts to a
            // query over the other.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.restoreVersion"));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.addGroup in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="groupId">New value for groupId</param>
        [Microsoft.OData.Client.OriginalNameAttribute("addGroup")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<System.Boolean> AddGroup(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.GroupLifecyclePolicy> source, string groupId)
        {
            // Adding a group is refused on a non-composable source just like every other action
            // here.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The result is a single Boolean read with GetValue. groupId travels as a body
            // property, and null or empty values are passed on unchecked.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<System.Boolean>(
                        source.Context, source.AppendRequestUri("microsoft.graph.addGroup"), new BodyOperationParameter("groupId", groupId));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.removeGroup in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="groupId">New value for groupId</param>
        [Microsoft.OData.Client.OriginalNameAttribute("removeGroup")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<System.Boolean> RemoveGroup(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.GroupLifecyclePolicy> source, string groupId)
        {
            // Removing a group follows the same composability rule as adding one.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This matches AddGroup except for the segment name. A mistyped segment here would
            // call a different action or none, since the string is used as given.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<System.Boolean>(
                        source.Context, source.AppendRequestUri("microsoft.graph.removeGroup"), new BodyOperationParameter("groupId", groupId));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.renew in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("renew")]
        public static Microsoft.OData.Client.DataServiceActionQuery Renew(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Group> source)
        {
            // Renew takes no arguments, so this check is the only validation done before the query
            // is built.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No body parameters are passed, so the action is invoked with an empty parameter set
            // on the group's address.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.renew"));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="mobileAppAssignments">New value for mobileAppAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MobileApp> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.MobileAppAssignment> mobileAppAssignments)
        {
            // Composability is checked once per call, before the assignment collection is touched.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body property is named mobileAppAssignments. Other assign overloads use
            // assignments or managedEBookAssignments, so copying one of them here without renaming
            // would send the wrong name.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("mobileAppAssignments", mobileAppAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="mobileAppAssignments">New value for mobileAppAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MacOSOfficeSuiteApp> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.MobileAppAssignment> mobileAppAssignments)
        {
            // This is the same gate as in the MobileApp overload.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This overload repeats the MobileApp one with only the source type changed.
            // DataServiceQuerySingle is a generic class, and generic classes are invariant, so a
            // query over this type never converts to one over MobileApp. Without this overload
            // such a source would have no Assign to call.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("mobileAppAssignments", mobileAppAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="mobileAppAssignments">New value for mobileAppAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedApp> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.MobileAppAssignment> mobileAppAssignments)
        {
            // The ManagedApp overload follows the same rule.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is identical to the MobileApp request except for the source address; a separate
            // overload is needed for the same invariance reason.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("mobileAppAssignments", mobileAppAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="mobileAppAssignments">New value for mobileAppAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MobileLobApp> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.MobileAppAssignment> mobileAppAssignments)
        {
            // The MobileLobApp overload is checked the same way.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request shape and body name as the MobileApp overload.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("mobileAppAssignments", mobileAppAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="mobileAppAssignments">New value for mobileAppAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MicrosoftStoreForBusinessApp> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.MobileAppAssignment> mobileAppAssignments)
        {
            // The MicrosoftStoreForBusinessApp overload is checked the same way.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The request shape matches the other app assign overloads; the result is discarded.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("mobileAppAssignments", mobileAppAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="mobileAppAssignments">New value for mobileAppAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WebApp> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.MobileAppAssignment> mobileAppAssignments)
        {
            // The WebApp overload is checked the same way.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The request matches the other app assign overloads, with only the source address
            // differing.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("mobileAppAssignments", mobileAppAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="mobileAppAssignments">New value for mobileAppAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AndroidStoreApp> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.MobileAppAssignment> mobileAppAssignments)
        {
            // The AndroidStoreApp overload is checked the same way.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The body name stays mobileAppAssignments, as for every app type above.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("mobileAppAssignments", mobileAppAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="mobileAppAssignments">New value for mobileAppAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.IosVppApp> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.MobileAppAssignment> mobileAppAssignments)
        {
            // The IosVppApp overload is checked the same way.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The request matches the other app assign overloads.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("mobileAppAssignments", mobileAppAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="mobileAppAssignments">New value for mobileAppAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.IosStoreApp> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.MobileAppAssignment> mobileAppAssignments)
        {
            // The IosStoreApp overload is checked the same way.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the last app-type overload and uses the same body name and untyped result.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("mobileAppAssignments", mobileAppAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.commit in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="fileEncryptionInfo">New value for fileEncryptionInfo</param>
        [Microsoft.OData.Client.OriginalNameAttribute("commit")]
        public static Microsoft.OData.Client.DataServiceActionQuery Commit(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MobileAppContentFile> source, Sage.O365Management.Classes.OData.FileEncryptionInfo fileEncryptionInfo)
        {
            // Commit is refused on a non-composable source before the encryption info is wrapped.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // fileEncryptionInfo is sent as one body property holding the whole object. The result
            // is discarded, so the caller learns only whether execution succeeded.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.commit"), new BodyOperationParameter("fileEncryptionInfo", fileEncryptionInfo));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.renewUpload in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("renewUpload")]
        public static Microsoft.OData.Client.DataServiceActionQuery RenewUpload(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MobileAppContentFile> source)
        {
            // RenewUpload uses the same content-file source type as Commit and is gated the same
            // way.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // No parameters are passed; only the segment name sets this call apart from Commit.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.renewUpload"));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignment> assignments)
        {
            // App configuration assignments are checked here like every other action.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This body property is named assignments, not mobileAppAssignments, and its elements
            // are ManagedDeviceMobileAppConfigurationAssignment.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.IosMobileAppConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.ManagedDeviceMobileAppConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This matches the ManagedDeviceMobileAppConfiguration overload. It is needed because
            // a query over this type never converts to one over that type.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="managedEBookAssignments">New value for managedEBookAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedEBook> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.ManagedEBookAssignment> managedEBookAssignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // E-book assignment uses the body name managedEBookAssignments, and its result is
            // discarded.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("managedEBookAssignments", managedEBookAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <returns>Wrapper to a query with no element type that has the <see cref="Microsoft.OData.Client.DataServiceActionQuery"/> method. This allows discarding of action results.</returns>
        /// <param name="source">The source query.</param>
        /// <param name="managedEBookAssignments">New value for managedEBookAssignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.IosVppEBook> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.ManagedEBookAssignment> managedEBookAssignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This matches the ManagedEBook overload apart from the source type.
            return new Microsoft.OData.Client.DataServiceActionQuery(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("managedEBookAssignments", managedEBookAssignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DeviceConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The device configuration overloads return
            // DataServiceActionQuery<DeviceConfigurationAssignment>, so executing them yields the
            // assignments as results. The app and e-book overloads use the untyped query and
            // discard whatever comes back.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AndroidCustomConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // From here on each overload repeats the DeviceConfiguration one for another source
            // type, with the same body name and typed result.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AndroidGeneralDeviceConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AndroidWorkProfileCustomConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AndroidWorkProfileGeneralDeviceConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.IosCertificateProfile> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.IosCustomConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.IosGeneralDeviceConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.IosUpdateConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MacOSCustomConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MacOSGeneralDeviceConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AppleDeviceFeaturesConfigurationBase> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Windows10EndpointProtectionConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Windows10GeneralConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WindowsDefenderAdvancedThreatProtectionConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EditionUpgradeConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Windows10CustomConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Windows10EnterpriseModernAppManagementConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.assign in the schema.
        /// </summary>
        /// <param name="source">The source query.</param>
        /// <param name="assignments">New value for assignments</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> Assign(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.SharedPCConfiguration> source, global::System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the same request and typed result as the DeviceConfiguration overload.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.DeviceConfigurationAssignment>(
                        source.Context, source.AppendRequestUri("microsoft.graph.assign"), new BodyOperationParameter("assignments", assignments));
        }
    }
}
