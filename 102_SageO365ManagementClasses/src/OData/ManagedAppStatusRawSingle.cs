namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this singleton.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("managedAppStatusRawSingle")]
    public class ManagedAppStatusRawSingle : Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedAppStatusRaw>
    {
        /// <summary>
        /// Initialize a new ManagedAppStatusRawSingle object.
        /// </summary>
        public ManagedAppStatusRawSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new ManagedAppStatusRawSingle object.
        /// </summary>
        public ManagedAppStatusRawSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new ManagedAppStatusRawSingle object.
        /// </summary>
        public ManagedAppStatusRawSingle(Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ManagedAppStatusRaw> query) : 
                base(query)
        {
        }
    }
}
