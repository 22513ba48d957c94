namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this singleton.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("localizedNotificationMessageSingle")]
    public class LocalizedNotificationMessageSingle : Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.LocalizedNotificationMessage>
    {
        /// <summary>
        /// Initialize a new LocalizedNotificationMessageSingle object.
        /// </summary>
        public LocalizedNotificationMessageSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new LocalizedNotificationMessageSingle object.
        /// </summary>
        public LocalizedNotificationMessageSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new LocalizedNotificationMessageSingle object.
        /// </summary>
        public LocalizedNotificationMessageSingle(Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.LocalizedNotificationMessage> query) : 
                base(query)
        {
        }
    }
}
