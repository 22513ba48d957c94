using System.Collections.ObjectModel;
using System.ComponentModel;



namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for rolePermission in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("rolePermission")]
    public class RolePermission : INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Property resourceActions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("resourceActions")]
        public ObservableCollection<Sage.O365Management.Classes.OData.ResourceAction> ResourceActions
        {
            get
            {
                return this._ResourceActions;
            }
            set
            {
                this._ResourceActions = value;
                this.OnPropertyChanged("resourceActions");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<Sage.O365Management.Classes.OData.ResourceAction> _ResourceActions = new ObservableCollection<Sage.O365Management.Classes.OData.ResourceAction>();
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
