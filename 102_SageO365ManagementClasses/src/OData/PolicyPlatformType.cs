namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Enum of supported operating systems
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("policyPlatformType")]
    public enum PolicyPlatformType
    {
        
        /// <summary>
        /// Android mobile operating system
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("android")]
        Android,
        
        /// <summary>
        /// iOS mobile operating system
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("iOS")]
        IOS = 1,
        
        /// <summary>
        /// Mac operating system
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("macOS")]
        MacOS,
        
        /// <summary>
        /// Windows Phone operating system
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("windowsPhone81")]
        WindowsPhone81,
        
        /// <summary>
        /// Windows Desktop operating system
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("windows81AndLater")]
        Windows81AndLater,
        
        /// <summary>
        /// Windows Store operating system
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("windows10AndLater")]
        Windows10AndLater,
        
        /// <summary>
        /// Android work profile
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("androidWorkProfile")]
        AndroidWorkProfile,
        
        /// <summary>
        /// All platforms
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("all")]
        All = 100,
    }
}
