using System;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    /// <Summary>
    /// There are no comments for WorkbookSessionInfo in the schema.
    /// </Summary>
    [Microsoft.OData.Client.OriginalNameAttribute("workbookSessionInfo")]
    public   class WorkbookSessionInfo : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// 
        /// This attribute is "Identifier of the workbook session. Used as an auth header value when the client calls the Graph API endpoints."
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Id;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("id")]
        public string Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
                OnPropertyChanged("id");
            }
        }

        /// <summary>
        /// 
        /// This attribute is "Was the workbook session created with the intent that all changes will be persisted? Must be true or false."
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<bool> _PersistChanges;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("persistChanges")]
        public System.Nullable<bool> PersistChanges
        {
            get
            {
                return _PersistChanges;
            }
            set
            {
                _PersistChanges = value;
                OnPropertyChanged("persistChanges");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
