namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this entity.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("deviceAndAppManagementRoleDefinition")]
    public class DeviceAndAppManagementRoleDefinition : Sage.O365Management.Classes.OData.RoleDefinition
    {
        /// <summary>
        /// Create a new DeviceAndAppManagementRoleDefinition object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Sage.O365Management.Classes.OData.DeviceAndAppManagementRoleDefinition CreateDeviceAndAppManagementRoleDefinition(string ID, bool isBuiltIn)
        {
            Sage.O365Management.Classes.OData.DeviceAndAppManagementRoleDefinition deviceAndAppManagementRoleDefinition = new Sage.O365Management.Classes.OData.DeviceAndAppManagementRoleDefinition();
            deviceAndAppManagementRoleDefinition.Id = ID;
            deviceAndAppManagementRoleDefinition.IsBuiltIn = isBuiltIn;
            return deviceAndAppManagementRoleDefinition;
        }
    }
}
