using System;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this singleton.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("deviceAndAppManagementRoleDefinitionSingle")]
    public class DeviceAndAppManagementRoleDefinitionSingle : Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DeviceAndAppManagementRoleDefinition>
    {
        /// <summary>
        /// Initialize a new DeviceAndAppManagementRoleDefinitionSingle object.
        /// </summary>
        public DeviceAndAppManagementRoleDefinitionSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new DeviceAndAppManagementRoleDefinitionSingle object.
        /// </summary>
        public DeviceAndAppManagementRoleDefinitionSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new DeviceAndAppManagementRoleDefinitionSingle object.
        /// </summary>
        public DeviceAndAppManagementRoleDefinitionSingle(Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DeviceAndAppManagementRoleDefinition> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("roleAssignments")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.RoleAssignment> RoleAssignments
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._RoleAssignments == null))
                {
                    this._RoleAssignments = this.Context.CreateQuery<Sage.O365Management.Classes.OData.RoleAssignment>(this.GetPath("roleAssignments"));
                }
                return this._RoleAssignments;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.RoleAssignment> _RoleAssignments;
    }
}
