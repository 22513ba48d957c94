namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this entity.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("androidManagedAppRegistration")]
    public class AndroidManagedAppRegistration : Sage.O365Management.Classes.OData.ManagedAppRegistration
    {
        /// <summary>
        /// Create a new AndroidManagedAppRegistration object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Sage.O365Management.Classes.OData.AndroidManagedAppRegistration CreateAndroidManagedAppRegistration(string ID, System.DateTimeOffset createdDateTime, System.DateTimeOffset lastSyncDateTime)
        {
            Sage.O365Management.Classes.OData.AndroidManagedAppRegistration androidManagedAppRegistration = new Sage.O365Management.Classes.OData.AndroidManagedAppRegistration();
            androidManagedAppRegistration.Id = ID;
            androidManagedAppRegistration.CreatedDateTime = createdDateTime;
            androidManagedAppRegistration.LastSyncDateTime = lastSyncDateTime;
            return androidManagedAppRegistration;
        }
    }
}
