/*
 * Builds OData action requests from existing entity queries. Each extension method takes a query,
 * which is a single-entity query everywhere except GetNotebookFromWebUrl, where it is a collection
 * query. The method refuses to continue if that query cannot be extended, then adds the
 * namespace-qualified action name to the query's request URI as a new path segment. The new action
 * query is built on the source query's Context, so it is executed through that same context.
 * Arguments travel as named body parameters, not in the URI. Nothing is sent until the caller
 * executes the returned query.
 */
namespace Sage.O365Management.Classes.OData
{
    
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// Invoke action disableLostMode
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("disableLostMode")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery DisableLostMode(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source)
        {
            // The guard runs before the URI is touched. A query whose IsComposable is false cannot
            // take further path segments, so adding an action after it is refused. A null source
            // arrives here as the extension receiver and fails on this property access with a
            // NullReferenceException, before any request object exists.
            if ((source.IsComposable == false))
            {
                // The exception is thrown while the request is being composed, not when it is
                // executed, so callers see it at the call site that chains the action.
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Suppose the source's request URI ends in managedDevices('1'). AppendRequestUri adds
            // a slash and the segment, giving
            // .../managedDevices('1')/microsoft.graph.disableLostMode. No body parameters are
            // attached, so the action carries no arguments beyond the device key already in the
            // URI.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.disableLostMode"));
        }
        /// <summary>
        /// Invoke action locateDevice
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("locateDevice")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery LocateDevice(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The segment string, not the C# method name, decides which action the service runs.
            // OriginalNameAttribute records the matching camelCase name so the client can map
            // between the two; renaming the method alone leaves the request unchanged.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.locateDevice"));
        }
        /// <summary>
        /// Invoke action bypassActivationLock
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("bypassActivationLock")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery BypassActivationLock(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source)
        {
            // The check, the throw and the construction below repeat unchanged in every method of
            // this class. Only the segment text, the bound entity type, the return type and the
            // body parameters differ.
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The action binds to whatever single device the source query's key selects. Acting on
            // several devices means building and executing one such query per device. This method
            // takes no arguments.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.bypassActivationLock"));
        }
        /// <summary>
        /// Invoke action rebootNow
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rebootNow")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery RebootNow(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This returns the untyped DataServiceActionQuery, so executing it produces an
            // operation response with no entity to materialize. Any outcome has to be read from
            // that response or from the error raised during execution.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.rebootNow"));
        }
        /// <summary>
        /// Invoke action shutDown
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("shutDown")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery ShutDown(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Building this query and then discarding it has no effect on the service. Only
            // executing the returned object sends the request.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.shutDown"));
        }
        /// <summary>
        /// Invoke action recoverPasscode
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("recoverPasscode")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery RecoverPasscode(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // If the segment text here is misspelled, the request goes to a different path on the
            // service. Renaming the C# method or changing the attribute does not change the URI
            // that is built.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.recoverPasscode"));
        }
        /// <summary>
        /// Invoke action cleanWindowsDevice
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("cleanWindowsDevice")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery CleanWindowsDevice(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source, bool keepUserData)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // keepUserData is a non-nullable bool, so a value is sent in every call. Calling with
            // false puts keepUserData with a false value in the request body rather than leaving
            // the parameter out.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.cleanWindowsDevice"), new global::Microsoft.OData.Client.BodyOperationParameter("keepUserData", keepUserData));
        }
        /// <summary>
        /// Invoke action logoutSharedAppleDeviceActiveUser
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("logoutSharedAppleDeviceActiveUser")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery LogoutSharedAppleDeviceActiveUser(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Unlike DeleteUserFromSharedAppleDevice below, this action carries no user argument.
            // Only the device key in the source URI identifies the target.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.logoutSharedAppleDeviceActiveUser"));
        }
        /// <summary>
        /// Invoke action deleteUserFromSharedAppleDevice
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("deleteUserFromSharedAppleDevice")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery DeleteUserFromSharedAppleDevice(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source, string userPrincipalName)
        {
            if ((source.IsComposable == false))
            {
                // A failed composability check means userPrincipalName is never examined, even if
                // it is valid.
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // userPrincipalName is passed through unchecked. Null or empty strings are not
            // rejected here and reach the body parameter exactly as given. The string
            // "userPrincipalName" is the wire name, so renaming the C# parameter does not change
            // the request.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.deleteUserFromSharedAppleDevice"), new global::Microsoft.OData.Client.BodyOperationParameter("userPrincipalName", userPrincipalName));
        }
        /// <summary>
        /// Invoke action syncDevice
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("syncDevice")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery SyncDevice(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The segment is appended to the device URI with no body. For a source ending in
            // managedDevices('1'), the result ends in /microsoft.graph.syncDevice.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.syncDevice"));
        }
        /// <summary>
        /// Invoke action windowsDefenderScan
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("windowsDefenderScan")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery WindowsDefenderScan(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source, bool quickScan)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // quickScan is sent as a body value named quickScan. Passing true or false changes
            // only that body value; the URI is the same for both, ending in
            // /microsoft.graph.windowsDefenderScan.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.windowsDefenderScan"), new global::Microsoft.OData.Client.BodyOperationParameter("quickScan", quickScan));
        }
        /// <summary>
        /// Invoke action windowsDefenderUpdateSignatures
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("windowsDefenderUpdateSignatures")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery WindowsDefenderUpdateSignatures(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is the parameterless sibling of WindowsDefenderScan. It shares that method's
            // device binding but has its own segment and no body.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.windowsDefenderUpdateSignatures"));
        }
        /// <summary>
        /// Invoke action updateWindowsDeviceAccount
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("updateWindowsDeviceAccount")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery UpdateWindowsDeviceAccount(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedDevice> source, global::Sage.O365Management.Classes.OData.UpdateWindowsDeviceAccountActionParameter updateWindowsDeviceAccountActionParameter)
        {
            if ((source.IsComposable == false))
            {
                // The message refers to the source query, whatever produced it, not to this
                // action.
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The whole UpdateWindowsDeviceAccountActionParameter object is sent as one body
            // parameter named updateWindowsDeviceAccountActionParameter. Its properties are
            // therefore nested under that name rather than placed at the top level of the body. A
            // null object is not checked here.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.updateWindowsDeviceAccount"), new global::Microsoft.OData.Client.BodyOperationParameter("updateWindowsDeviceAccountActionParameter", updateWindowsDeviceAccountActionParameter));
        }
        /// <summary>
        /// Invoke action removeAllDevicesFromManagement
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("removeAllDevicesFromManagement")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery RemoveAllDevicesFromManagement(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.User> source)
        {
            // This overload binds to a User query, not a ManagedDevice query, so its source is the
            // user's own entity URI.
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // For a source ending in users('1'), the request URI becomes
            // .../users('1')/microsoft.graph.removeAllDevicesFromManagement. No body is attached,
            // so the action applies to whatever the service associates with that user.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.removeAllDevicesFromManagement"));
        }
        /// <summary>
        /// Invoke action assign
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Assign(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TargetedManagedAppProtection> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.TargetedManagedAppPolicyAssignment> assignments)
        {
            // The Assign overloads that follow all start with this guard, so a non-composable
            // source fails before the assignments collection is read.
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The Assign overloads differ only in the source entity type.
            // DataServiceQuerySingle<T> is a generic class and therefore invariant in T, so the
            // compiler picks the overload whose T matches the query's static type exactly. A query
            // typed with any other entity type matches none of these Assign overloads.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.assign"), new global::Microsoft.OData.Client.BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// Invoke action assign
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Assign(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.IosManagedAppProtection> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.TargetedManagedAppPolicyAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The assignments collection goes out as a single body parameter named assignments. An
            // empty collection is passed through unchanged, and a null reference is not checked
            // here.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.assign"), new global::Microsoft.OData.Client.BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// Invoke action assign
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Assign(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.AndroidManagedAppProtection> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.TargetedManagedAppPolicyAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The request differs from the other Assign overloads only through the URI the source
            // already carries. The segment is always microsoft.graph.assign, so the bound entity
            // in that URI decides which entity the assignments apply to.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.assign"), new global::Microsoft.OData.Client.BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// Invoke action assign
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Assign(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TargetedManagedAppConfiguration> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.TargetedManagedAppPolicyAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Because the body name is repeated as a literal in every Assign overload, changing
            // the wire name of assignments means editing each overload separately.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.assign"), new global::Microsoft.OData.Client.BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// Invoke action assign
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Assign(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WindowsInformationProtection> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.TargetedManagedAppPolicyAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // WindowsInformationProtection also has a TargetApps overload below. Calling both on
            // the same source query builds two independent action queries, each appending its own
            // segment to the unchanged source URI.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.assign"), new global::Microsoft.OData.Client.BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// Invoke action assign
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Assign(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.MdmWindowsInformationProtectionPolicy> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.TargetedManagedAppPolicyAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This overload binds to MdmWindowsInformationProtectionPolicy. Its body and segment
            // are identical to the other Assign overloads.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.assign"), new global::Microsoft.OData.Client.BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// Invoke action assign
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Assign(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WindowsInformationProtectionPolicy> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.TargetedManagedAppPolicyAssignment> assignments)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is the last Assign overload. Like the others, it returns the untyped action
            // query, so executing it materializes no entity.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.assign"), new global::Microsoft.OData.Client.BodyOperationParameter("assignments", assignments));
        }
        /// <summary>
        /// Invoke action targetApps
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("targetApps")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery TargetApps(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppPolicy> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.ManagedMobileApp> apps)
        {
            // The TargetApps overloads follow the same invariance rule as Assign: the static T of
            // the source query selects the overload.
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The apps collection goes out as a body parameter named apps. For a source ending in
            // managedAppPolicies('1'), the URI becomes
            // .../managedAppPolicies('1')/microsoft.graph.targetApps.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.targetApps"), new global::Microsoft.OData.Client.BodyOperationParameter("apps", apps));
        }
        /// <summary>
        /// Invoke action targetApps
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("targetApps")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery TargetApps(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppProtection> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.ManagedMobileApp> apps)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This overload binds to ManagedAppProtection. A query typed as one of its subtypes
            // still needs its own matching overload, because generic class types do not convert by
            // their type argument.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.targetApps"), new global::Microsoft.OData.Client.BodyOperationParameter("apps", apps));
        }
        /// <summary>
        /// Invoke action targetApps
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("targetApps")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery TargetApps(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.ManagedAppConfiguration> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.ManagedMobileApp> apps)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Null or empty apps collections are not rejected here. They reach the body parameter
            // as given.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.targetApps"), new global::Microsoft.OData.Client.BodyOperationParameter("apps", apps));
        }
        /// <summary>
        /// Invoke action targetApps
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("targetApps")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery TargetApps(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.WindowsInformationProtection> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.ManagedMobileApp> apps)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is the WindowsInformationProtection counterpart to its Assign overload above.
            // Only the segment and the body name differ.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.targetApps"), new global::Microsoft.OData.Client.BodyOperationParameter("apps", apps));
        }
        /// <summary>
        /// Invoke action targetApps
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("targetApps")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery TargetApps(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TargetedManagedAppProtection> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.ManagedMobileApp> apps)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // TargetedManagedAppProtection has both Assign and TargetApps overloads in this class.
            // The two build requests on the same entity URI.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.targetApps"), new global::Microsoft.OData.Client.BodyOperationParameter("apps", apps));
        }
        /// <summary>
        /// Invoke action targetApps
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("targetApps")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery TargetApps(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.DefaultManagedAppProtection> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.ManagedMobileApp> apps)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This overload binds to DefaultManagedAppProtection. Its body carries only the apps
            // collection.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.targetApps"), new global::Microsoft.OData.Client.BodyOperationParameter("apps", apps));
        }
        /// <summary>
        /// Invoke action targetApps
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("targetApps")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery TargetApps(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TargetedManagedAppConfiguration> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.ManagedMobileApp> apps)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is the last TargetApps overload. It pairs with the
            // TargetedManagedAppConfiguration Assign overload above.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.targetApps"), new global::Microsoft.OData.Client.BodyOperationParameter("apps", apps));
        }
        /// <summary>
        /// Invoke action wipeManagedAppRegistrationsByDeviceTag
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("wipeManagedAppRegistrationsByDeviceTag")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery WipeManagedAppRegistrationsByDeviceTag(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.User> source, string deviceTag)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is bound to a User query, like RemoveAllDevicesFromManagement, but it carries
            // an argument. deviceTag is sent as a body value and is not checked for null or
            // emptiness here.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.wipeManagedAppRegistrationsByDeviceTag"), new global::Microsoft.OData.Client.BodyOperationParameter("deviceTag", deviceTag));
        }
        /// <summary>
        /// Invoke action sendTestMessage
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("sendTestMessage")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery SendTestMessage(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.NotificationMessageTemplate> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is bound to a NotificationMessageTemplate query and carries no body. Only the
            // template key in the source URI selects what is sent.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.sendTestMessage"));
        }
        /// <summary>
        /// Invoke action beginOnboarding
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("beginOnboarding")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery BeginOnboarding(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.RemoteAssistancePartner> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is bound to a RemoteAssistancePartner query with no body. Its URI ends in
            // /microsoft.graph.beginOnboarding.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.beginOnboarding"));
        }
        /// <summary>
        /// Invoke action disconnect
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("disconnect")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Disconnect(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.RemoteAssistancePartner> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This shares its binding and empty body with BeginOnboarding. Only the segment text
            // tells the two requests apart.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.disconnect"));
        }
        /// <summary>
        /// Invoke action onenotePatchContent
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("onenotePatchContent")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery OnenotePatchContent(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenotePage> source, global::System.Collections.Generic.ICollection<global::Sage.O365Management.Classes.OData.OnenotePatchContentCommand> commands)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The commands collection is sent as one body parameter named commands, serialized as
            // the collection enumerates. Pass an ordered collection such as a List when the order
            // of the patch commands matters.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.onenotePatchContent"), new global::Microsoft.OData.Client.BodyOperationParameter("commands", commands));
        }
        /// <summary>
        /// Invoke action copyNotebook
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("copyNotebook")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation> CopyNotebook(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Notebook> source, string groupId, string renameAs, string notebookFolder, string siteCollectionId, string siteId)
        {
            // The guard runs before any of the five string arguments is looked at, so a
            // non-composable source fails even when every argument is valid.
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This returns DataServiceActionQuerySingle<OnenoteOperation> rather than the untyped
            // query, so executing it yields a single OnenoteOperation entity. Each of the five
            // strings becomes a separately named body parameter. Null arguments are not dropped or
            // checked here.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation>(source.Context, source.AppendRequestUri("microsoft.graph.copyNotebook"), new global::Microsoft.OData.Client.BodyOperationParameter("groupId", groupId), new global::Microsoft.OData.Client.BodyOperationParameter("renameAs", renameAs), new global::Microsoft.OData.Client.BodyOperationParameter("notebookFolder", notebookFolder), new global::Microsoft.OData.Client.BodyOperationParameter("siteCollectionId", siteCollectionId), new global::Microsoft.OData.Client.BodyOperationParameter("siteId", siteId));
        }
        /// <summary>
        /// Invoke action copyToNotebook
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("copyToNotebook")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation> CopyToNotebook(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteSection> source, string id, string groupId, string renameAs, string siteCollectionId, string siteId)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is bound to an OnenoteSection query. All five parameters are strings, and the
            // body names come from the literals, not the argument positions. Swapping two
            // arguments at the call site therefore compiles and sends each value under the other's
            // name.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation>(source.Context, source.AppendRequestUri("microsoft.graph.copyToNotebook"), new global::Microsoft.OData.Client.BodyOperationParameter("id", id), new global::Microsoft.OData.Client.BodyOperationParameter("groupId", groupId), new global::Microsoft.OData.Client.BodyOperationParameter("renameAs", renameAs), new global::Microsoft.OData.Client.BodyOperationParameter("siteCollectionId", siteCollectionId), new global::Microsoft.OData.Client.BodyOperationParameter("siteId", siteId));
        }
        /// <summary>
        /// Invoke action copyToSectionGroup
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("copyToSectionGroup")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation> CopyToSectionGroup(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteSection> source, string id, string groupId, string renameAs, string siteCollectionId, string siteId)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // The parameter list and body names match CopyToNotebook exactly. Only the segment
            // microsoft.graph.copyToSectionGroup decides the different action.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation>(source.Context, source.AppendRequestUri("microsoft.graph.copyToSectionGroup"), new global::Microsoft.OData.Client.BodyOperationParameter("id", id), new global::Microsoft.OData.Client.BodyOperationParameter("groupId", groupId), new global::Microsoft.OData.Client.BodyOperationParameter("renameAs", renameAs), new global::Microsoft.OData.Client.BodyOperationParameter("siteCollectionId", siteCollectionId), new global::Microsoft.OData.Client.BodyOperationParameter("siteId", siteId));
        }
        /// <summary>
        /// Invoke action copyToSection
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("copyToSection")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation> CopyToSection(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.OnenotePage> source, string id, string groupId, string siteCollectionId, string siteId)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is bound to an OnenotePage query and takes four strings. It has no renameAs,
            // unlike the section and notebook copies, and it likewise returns a typed
            // OnenoteOperation query.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.OnenoteOperation>(source.Context, source.AppendRequestUri("microsoft.graph.copyToSection"), new global::Microsoft.OData.Client.BodyOperationParameter("id", id), new global::Microsoft.OData.Client.BodyOperationParameter("groupId", groupId), new global::Microsoft.OData.Client.BodyOperationParameter("siteCollectionId", siteCollectionId), new global::Microsoft.OData.Client.BodyOperationParameter("siteId", siteId));
        }
        /// <summary>
        /// Invoke action getNotebookFromWebUrl
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("getNotebookFromWebUrl")]
        public static global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.CopyNotebookModel> GetNotebookFromWebUrl(this global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Notebook> source, string webUrl)
        {
            // The source here is a collection query, DataServiceQuery<Notebook>, not a
            // single-entity query. The same composability rule still applies before anything is
            // appended.
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // Because the binding is to a collection, a source ending in notebooks produces
            // .../notebooks/microsoft.graph.getNotebookFromWebUrl. The result type is
            // CopyNotebookModel, not Notebook, and webUrl travels in the body.
            return new global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::Sage.O365Management.Classes.OData.CopyNotebookModel>(source.Context, source.AppendRequestUri("microsoft.graph.getNotebookFromWebUrl"), new global::Microsoft.OData.Client.BodyOperationParameter("webUrl", webUrl));
        }
        /// <summary>
        /// Invoke action exportPersonalData
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("exportPersonalData")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery ExportPersonalData(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.User> source, string storageLocation)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is bound to a User query. storageLocation is sent as a body value exactly as
            // given, and the untyped return means no entity comes back to materialize.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.exportPersonalData"), new global::Microsoft.OData.Client.BodyOperationParameter("storageLocation", storageLocation));
        }
        /// <summary>
        /// Invoke action clone
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("clone")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Clone(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Team> source, string displayName, string description, string mailNickname, string classification, global::Sage.O365Management.Classes.OData.TeamVisibilityType visibility, global::Sage.O365Management.Classes.OData.ClonableTeamParts partsToClone)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This sends six named body parameters, four of them strings and two of them enums,
            // visibility and partsToClone. It returns the untyped query, unlike the OneNote copy
            // actions, so executing it materializes no entity.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.clone"), new global::Microsoft.OData.Client.BodyOperationParameter("displayName", displayName), new global::Microsoft.OData.Client.BodyOperationParameter("description", description), new global::Microsoft.OData.Client.BodyOperationParameter("mailNickname", mailNickname), new global::Microsoft.OData.Client.BodyOperationParameter("classification", classification), new global::Microsoft.OData.Client.BodyOperationParameter("visibility", visibility), new global::Microsoft.OData.Client.BodyOperationParameter("partsToClone", partsToClone));
        }
        /// <summary>
        /// Invoke action archive
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("archive")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Archive(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Team> source, global::System.Nullable<bool> shouldSetSpoSiteReadOnlyForMembers)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // shouldSetSpoSiteReadOnlyForMembers is a Nullable<bool> and is wrapped as is. A null
            // value reaches the body parameter unchanged and is not replaced by false.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.archive"), new global::Microsoft.OData.Client.BodyOperationParameter("shouldSetSpoSiteReadOnlyForMembers", shouldSetSpoSiteReadOnlyForMembers));
        }
        /// <summary>
        /// Invoke action unarchive
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unarchive")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Unarchive(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.Team> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is the parameterless counterpart of Archive on the same Team binding. Its URI
            // ends in /microsoft.graph.unarchive.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.unarchive"));
        }
        /// <summary>
        /// Invoke action upgrade
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("upgrade")]
        public static global::Microsoft.OData.Client.DataServiceActionQuery Upgrade(this global::Microsoft.OData.Client.DataServiceQuerySingle<global::Sage.O365Management.Classes.OData.TeamsAppInstallation> source)
        {
            if ((source.IsComposable == false))
            {
                throw new global::System.NotSupportedException("The previous function is not composable.");
            }
            // This is bound to a TeamsAppInstallation query with no body. For a source ending in
            // installedApps('1'), the URI ends in .../installedApps('1')/microsoft.graph.upgrade.
            return new global::Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.upgrade"));
        }
    }
}
