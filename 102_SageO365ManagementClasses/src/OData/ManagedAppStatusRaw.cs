namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this entity.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("managedAppStatusRaw")]
    public class ManagedAppStatusRaw : Sage.O365Management.Classes.OData.ManagedAppStatus
    {
        /// <summary>
        /// Create a new ManagedAppStatusRaw object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Sage.O365Management.Classes.OData.ManagedAppStatusRaw CreateManagedAppStatusRaw(string ID)
        {
            Sage.O365Management.Classes.OData.ManagedAppStatusRaw managedAppStatusRaw = new Sage.O365Management.Classes.OData.ManagedAppStatusRaw();
            managedAppStatusRaw.Id = ID;
            return managedAppStatusRaw;
        }
        /// <summary>
        /// There are no comments for Property content in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("content")]
        public Sage.O365Management.Classes.OData.Json Content
        {
            get
            {
                return this._Content;
            }
            set
            {
                this._Content = value;
                this.OnPropertyChanged("content");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.Json _Content;
    }
}
