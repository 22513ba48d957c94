namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this singleton.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("enrollmentTroubleshootingEventSingle")]
    public class EnrollmentTroubleshootingEventSingle : Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EnrollmentTroubleshootingEvent>
    {
        /// <summary>
        /// Initialize a new EnrollmentTroubleshootingEventSingle object.
        /// </summary>
        public EnrollmentTroubleshootingEventSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new EnrollmentTroubleshootingEventSingle object.
        /// </summary>
        public EnrollmentTroubleshootingEventSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new EnrollmentTroubleshootingEventSingle object.
        /// </summary>
        public EnrollmentTroubleshootingEventSingle(Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EnrollmentTroubleshootingEvent> query) : 
                base(query)
        {
        }
    }
}
