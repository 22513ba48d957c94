using System;
using Microsoft.OData.Client;
using Sage.O365Management.Classes.OData;
using System.Collections.Generic;
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Extension Methods
    /// </summary>
    public static partial class ExtensionMethods 
    {
        /// <summary>
        /// In Microsoft Graph, use the checkMemberGroups action to check for membership in a list of group Ids.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="groupIds">Group identifiers to check.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("checkMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> CheckMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryRole> source, System.Collections.Generic.ICollection<string> groupIds)
        {
            // A query that ends in a non-composable function cannot take another path segment.
            // Without this check, AppendRequestUri would build a URI that the service rejects, so
            // the error is raised here instead.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // This only builds the request. Nothing is sent until the returned query is executed.
            // The action name is namespace-qualified and added to the source's own request URI, so
            // it is bound to that one DirectoryRole. groupIds goes in the POST body. The result is
            // a collection of strings, one entry per group id the service reports a match for.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"),new BodyOperationParameter("groupIds", groupIds));;
        }

        /// <summary>
        /// In Microsoft Graph, use the checkMemberGroups action to check for membership in a list of group Ids.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="groupIds">Group identifiers to check.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("checkMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> CheckMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryRoleTemplate> source, System.Collections.Generic.ICollection<string> groupIds)
        {
            // Same guard as the DirectoryRole overload. A non-composable source cannot be extended
            // with the action segment.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // Same checkMemberGroups request, bound to a single DirectoryRoleTemplate. The request
            // runs on source.Context, so that context's settings apply.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"),new BodyOperationParameter("groupIds", groupIds));;
        }

        /// <summary>
        /// In Microsoft Graph, use the checkMemberGroups action to check for membership in a list of group Ids.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="groupIds">Group identifiers to check.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("checkMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> CheckMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Contract> source, System.Collections.Generic.ICollection<string> groupIds)
        {
            // Same guard. The action segment may only follow a composable query.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // checkMemberGroups bound to a Contract. groupIds is passed to the body unchanged, so
            // an empty collection is sent as it is.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"),new BodyOperationParameter("groupIds", groupIds));;
        }

        /// <summary>
        /// In Microsoft Graph, use the checkMemberGroups action to check for membership in a list of group Ids.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="groupIds">Group identifiers to check.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("checkMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> CheckMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Organization> source, System.Collections.Generic.ICollection<string> groupIds)
        {
            // Same guard before the action segment is appended.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // checkMemberGroups bound to an Organization. The collection of strings is returned
            // lazily and runs only when executed.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"),new BodyOperationParameter("groupIds", groupIds));;
        }

        /// <summary>
        /// In Microsoft Graph, use the checkMemberGroups action to check for membership in a list of group Ids.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="groupIds">Group identifiers to check.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("checkMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> CheckMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.GroupSettingTemplate> source, System.Collections.Generic.ICollection<string> groupIds)
        {
            // Same guard before the action segment is appended.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // checkMemberGroups bound to a GroupSettingTemplate.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.checkMemberGroups"),new BodyOperationParameter("groupIds", groupIds));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryObject> source, Nullable<bool> securityEnabledOnly)
        {
            // Non-composable sources are rejected before the URI is extended.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // securityEnabledOnly is nullable and is placed in the body exactly as given. A null
            // is not swapped for false here, so the service decides how to treat it. The result is
            // a collection of group id strings.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.User> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard as the other bound actions.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to a single User. The body carries only securityEnabledOnly.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Group> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to a Group. The result holds the groups this group belongs to,
            // not its own members.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.AdministrativeUnit> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to an AdministrativeUnit.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Device> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to a Device.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryObjectPartnerReference> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to a DirectoryObjectPartnerReference.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryRole> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to a DirectoryRole.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryRoleTemplate> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to a DirectoryRoleTemplate.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Contract> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to a Contract.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Organization> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to an Organization.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve the identifiers of the groups that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberGroups")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberGroups(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.GroupSettingTemplate> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberGroups bound to a GroupSettingTemplate.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberGroups"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryObject> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard before the action segment is appended.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects differs from getMemberGroups only in the action name. It takes the
            // same securityEnabledOnly body parameter and also returns a collection of id strings.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.User> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to a User.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Group> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to a Group.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.AdministrativeUnit> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to an AdministrativeUnit.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Device> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to a Device.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryObjectPartnerReference> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to a DirectoryObjectPartnerReference.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryRole> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to a DirectoryRole.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryRoleTemplate> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to a DirectoryRoleTemplate.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Contract> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to a Contract.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Organization> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to an Organization.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, retrieve all the directory objects (for example, users, organizational contacts, and other group objects) that the specified directory object is a member of.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="securityEnabledOnly">Only return security-enabled groups rather than all groups (which include Office 365 groups, distribution lists, and mail-enabled security lists)</param>
        [Microsoft.OData.Client.OriginalNameAttribute("getMemberObjects")]
        public static Microsoft.OData.Client.DataServiceActionQuery<string> GetMemberObjects(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.GroupSettingTemplate> source, Nullable<bool> securityEnabledOnly)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // getMemberObjects bound to a GroupSettingTemplate.
            return new Microsoft.OData.Client.DataServiceActionQuery<string>(source.Context, source.AppendRequestUri("microsoft.graph.getMemberObjects"),new BodyOperationParameter("securityEnabledOnly", securityEnabledOnly));;
        }

        /// <summary>
        /// In Microsoft Graph, use the forceDelete action to delete a verified top-level domain.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="disableUserAccounts">Optional. Disables the user accounts of domains. false by default.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("forceDelete")]
        public static Microsoft.OData.Client.DataServiceActionQuery ForceDelete(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Domain> source, Nullable<bool> disableUserAccounts)
        {
            // Same guard. No request is built from a non-composable Domain query.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // The non-generic DataServiceActionQuery expects no response payload.
            // disableUserAccounts is sent as given, including null, and any default comes from the
            // service. The delete happens only when the returned query is executed.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.forceDelete"),new BodyOperationParameter("disableUserAccounts", disableUserAccounts));;
        }

        /// <summary>
        /// In Microsoft Graph, use the assignLicense operation to assign an assignedLicense to a user.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="addLicenses">A collection of assignedLicense objects to add.</param>
        /// <param name="removeLicenses">A collection of skuIds for the licenses to remove.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assignLicense")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.User> AssignLicense(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.User> source, System.Collections.Generic.ICollection<Classes.OData.AssignedLicense> addLicenses, System.Collections.Generic.ICollection<System.Guid> removeLicenses)
        {
            // Same guard before assignLicense is appended to the User URI.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // Both collections go in a single POST body, so one call can add and remove licences
            // together. removeLicenses holds Guid sku ids, while addLicenses holds AssignedLicense
            // objects. The updated User is returned as a single entity.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.User>(source.Context, source.AppendRequestUri("microsoft.graph.assignLicense"),new BodyOperationParameter("addLicenses", addLicenses), new BodyOperationParameter("removeLicenses", removeLicenses));;
        }

        /// <summary>
        /// In Microsoft Graph, the changePassword action is used for users to change their own passwords.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="currentPassword">The current password for the user. </param>
        /// <param name="newPassword">The new password for the user.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("changePassword")]
        public static Microsoft.OData.Client.DataServiceActionQuery ChangePassword(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.User> source, string currentPassword, string newPassword)
        {
            // Same guard before changePassword is appended.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // Both passwords travel as plain string values in the request body. There is no
            // response payload, so success or failure shows only in how execution completes.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.changePassword"),new BodyOperationParameter("currentPassword", currentPassword), new BodyOperationParameter("newPassword", newPassword));;
        }

        /// <summary>
        /// In Microsoft Graph, use the verify action to verify a recently added domain by checking whether a new verification or MX record is present in the DNS.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("verify")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.Domain> Verify(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Domain> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // verify takes no body parameters. The returned Domain carries whatever state the
            // service reports after the DNS check.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.Domain>(source.Context, source.AppendRequestUri("microsoft.graph.verify"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryObject> source)
        {
            // Same guard before restore is appended.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // restore takes no parameters and always returns a DirectoryObject. Callers who need
            // the concrete type must cast the result.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.User> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // Although the source is a User query, the result is typed as DirectoryObject, not
            // User.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Group> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // The Group source also yields a DirectoryObject result.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.AdministrativeUnit> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // restore bound to an AdministrativeUnit. The result is typed as DirectoryObject.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Device> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // restore bound to a Device. The result is typed as DirectoryObject.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryObjectPartnerReference> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // restore bound to a DirectoryObjectPartnerReference.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryRole> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // restore bound to a DirectoryRole.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.DirectoryRoleTemplate> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // restore bound to a DirectoryRoleTemplate.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Contract> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // restore bound to a Contract.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.Organization> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // restore bound to an Organization.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the restore action to restore an item that has been deleted.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("restore")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject> Restore(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.GroupSettingTemplate> source)
        {
            // Same guard.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // restore bound to a GroupSettingTemplate.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Classes.OData.DirectoryObject>(source.Context, source.AppendRequestUri("microsoft.graph.restore"));;
        }

        /// <summary>
        /// In Microsoft Graph the revokeSignInSessions action is used to block a user from accessing resources by invalidating their
        /// refresh tokens and session cookies. This is typically performed as part of recovery of a user&apos;s account after credentials
        /// have been compromised. Services have an implementation of how tokens are invalidated to block user access to a service.
        /// To invalidate a user&apos;s tokens in Microsoft 365 services, it is necessary to call the revokeSignInSessions API.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("revokeSignInSessions")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Nullable<bool>> RevokeSignInSessions(this Microsoft.OData.Client.DataServiceQuerySingle<Classes.OData.User> source)
        {
            // Same guard before revokeSignInSessions is appended to the User URI.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // The result is a single nullable bool rather than an entity, so callers must handle a
            // null value as well as true and false.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Nullable<bool>>(source.Context, source.AppendRequestUri("microsoft.graph.revokeSignInSessions"));;
        }

        /// <summary>
        /// In Microsoft Graph, use the validateProperties action to ensure the first segment of a group&apos;s mailNickname or a user&apos;s userPrincipalName, and
        /// displayName, and whether onBehalfOfUserId is valid to use, otherwise an error message is returned. The validation rules are the same
        /// as those enforced when first creating the object for each entity type.There are no In or Out parameters to be provided with this action.
        /// NOTE: validateProperties cannot be used in a $batch request. Errors will be returned containing more information about the validation
        /// failure. &lt;a href=&quot;/graph/errors&quot;&gt;HTTP error status code&lt;/a&gt; 204 (empty response body) indicates
        /// the request values are valid. Other codes indicate errors that occurred. For example:
        /// 
        /// 1.If not validating a group object type, 'onBehalfOfUserId' should not be specified.  
        /// If it is specified, the error response would be 400: Bad Request.
        /// Code: BadRequest Message: onBehalfOfUserId is invalid when entityType is set to user or role.
        /// 
        /// 2.If validating a group object type and 'onBehalfOfUserId' is specified, but the input value is not a valid UUID.  
        /// The error response would be 400: Bad Request. Code: BadRequest Message: onBehalfOfUserId input value is invalid.
        /// 
        /// 3.If validating a group object type and 'onBehalfOfUserId' is not specified or the input value is null. 
        /// The error response would be 400: Bad Request. Code: BadRequest Message: onBehalfOfUserId is required when validating group properties.
        /// 
        /// 4.If validating user or group object or role, contents of entityType, displayName, mailNickname and/or onBehalfOfUserId are missing. 
        /// The error response would be 400: Bad Request. Code: BadRequest Message: entityType, displayName and mailNickname are required.
        /// </summary>
        /// <param name="source">The source for this extension method.</param>
        /// <param name="entityType">Only valid values are 'user', 'group', 'role'.</param>
        /// <param name="displayName">Display name for the group or user or role to check.</param>
        /// <param name="mailNickname">Mail alias of the group or user when checking for uniqueness.</param>
        /// <param name="onBehalfOfUserId">Id of the user who wants to check properties on his behalf for the Group case.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("validateProperties")]
        public static Microsoft.OData.Client.DataServiceActionQuery ValidateProperties(this Microsoft.OData.Client.DataServiceQuery<Classes.OData.DirectoryObject> source, string entityType, string displayName, string mailNickname, Nullable<System.Guid> onBehalfOfUserId)
        {
            // Unlike the other actions, this one is bound to a DirectoryObject collection query,
            // not a single entity. Its composability is still checked before the segment is
            // appended.
            if ((source.IsComposable == false))
            {
                throw new System.NotSupportedException("The previous function is not composable.");;
            }
            // All four values are sent in the body exactly as given, with null allowed for each,
            // so rules about which are required are left to the service. Because the result has no
            // payload, a validation failure shows up as an error when the query is executed.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.validateProperties"),new BodyOperationParameter("entityType", entityType), new BodyOperationParameter("displayName", displayName), new BodyOperationParameter("mailNickname", mailNickname), new BodyOperationParameter("onBehalfOfUserId", onBehalfOfUserId));;
        }
    }
}
