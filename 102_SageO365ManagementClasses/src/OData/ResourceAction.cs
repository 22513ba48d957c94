using System.Collections.ObjectModel;
using System.ComponentModel;



namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for resourceAction in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("resourceAction")]
    public class ResourceAction : INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Property allowedResourceActions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("allowedResourceActions")]
        public ObservableCollection<string> AllowedResourceActions
        {
            get
            {
                return this._AllowedResourceActions;
            }
            set
            {
                this._AllowedResourceActions = value;
                this.OnPropertyChanged("allowedResourceActions");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<string> _AllowedResourceActions = new ObservableCollection<string>();
        /// <summary>
        /// There are no comments for Property notAllowedResourceActions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("notAllowedResourceActions")]
        public ObservableCollection<string> NotAllowedResourceActions
        {
            get
            {
                return this._NotAllowedResourceActions;
            }
            set
            {
                this._NotAllowedResourceActions = value;
                this.OnPropertyChanged("notAllowedResourceActions");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<string> _NotAllowedResourceActions = new ObservableCollection<string>();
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
