namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Registry hive.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("registryHive")]
    public enum RegistryHive
    {
        
        /// <summary>
        /// Unknown registry hive.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown,
        
        /// <summary>
        /// HKEY_CURRENT_CONFIG registry hive.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("currentConfig")]
        CurrentConfig,
        
        /// <summary>
        /// HKEY_CURRENT_USER registry hive.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("currentUser")]
        CurrentUser,
        
        /// <summary>
        /// HKEY_LOCAL_MACHINE_SAM registry hive.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("localMachineSam")]
        LocalMachineSam,
        
        /// <summary>
        /// HKEY_LOCAL_MACHINE_SECURITY registry hive.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("localMachineSecurity")]
        LocalMachineSecurity,
        
        /// <summary>
        /// HKEY_LOCAL_MACHINE_SOFTWARE registry hive.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("localMachineSoftware")]
        LocalMachineSoftware,
        
        /// <summary>
        /// HKEY_LOCAL_MACHINE_SYSTEM registry hive.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("localMachineSystem")]
        LocalMachineSystem,
        
        /// <summary>
        /// HKEY_USERS_DEFAULT registry hive.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("usersDefault")]
        UsersDefault,
        
        /// <summary>
        /// Evolvable enumeration sentinel value. Do not use.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
