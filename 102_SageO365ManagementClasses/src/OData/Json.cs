using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    /// <Summary>
    /// There are no comments for Json in the schema.
    /// </Summary>
    [Microsoft.OData.Client.OriginalNameAttribute("Json")]
    public   class Json : System.ComponentModel.INotifyPropertyChanged
    {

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
