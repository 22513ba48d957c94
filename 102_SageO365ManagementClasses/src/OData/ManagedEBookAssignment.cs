namespace Sage.O365Management.Classes.OData
{
    #pragma warning disable 1591


    /// <summary>
    /// There are no comments for Microsoft.Graph.managedEBookAssignment in the schema.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("managedEBookAssignment")]
    public class ManagedEBookAssignment : Entity
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceAndAppManagementAssignmentTarget _Target;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private InstallIntent _InstallIntent;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static ManagedEBookAssignment CreateManagedEBookAssignment(string ID, InstallIntent installIntent)
        {
            return new ManagedEBookAssignment()
            {
                Id = ID,
                InstallIntent = installIntent,
            };
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("target")]
        public DeviceAndAppManagementAssignmentTarget Target
        {
            get
            {
                return this._Target;
            }
            set
            {
                this._Target = value;
                this.OnPropertyChanged("target");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("installIntent")]
        public InstallIntent InstallIntent
        {
            get
            {
                return this._InstallIntent;
            }
            set
            {
                this._InstallIntent = value;
                this.OnPropertyChanged("installIntent");
            }
        }
    }
    #pragma warning restore 1591
}
