namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Registry operation.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("registryOperation")]
    public enum RegistryOperation
    {
        
        /// <summary>
        /// Unknown Registry operation.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknown")]
        Unknown,
        
        /// <summary>
        /// Create operation.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("create")]
        Create,
        
        /// <summary>
        /// Modify operation.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("modify")]
        Modify,
        
        /// <summary>
        /// Delete operation.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("delete")]
        Delete,
        
        /// <summary>
        /// Evolvable enumeration sentinel value. Do not use.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownFutureValue")]
        UnknownFutureValue = 127,
    }
}
