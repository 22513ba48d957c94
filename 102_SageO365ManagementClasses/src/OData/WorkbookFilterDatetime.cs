namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.workbookFilterDatetime in the schema.
    /// </summary>
    [OriginalNameAttribute("workbookFilterDatetime")]
    public class WorkbookFilterDatetime : INotifyPropertyChanged
    {
        #region Factory Method
        /// <summary>
        /// Create a new complexType instance.
        /// </summary>
        /// <param name="specificity">Initial value of specificity.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookFilterDatetime CreateWorkbookFilterDatetime(string specificity)
        {
            return new WorkbookFilterDatetime
            {
                Specificity = specificity
            };
        }
        #endregion


        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.date in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Date;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("date")]
        public string Date
        {
            get
            {
                return _Date;
            }
            set
            {
                _Date = value;
                OnPropertyChanged("date");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.specificity in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Specificity;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("specificity")]
        public string Specificity
        {
            get
            {
                return _Specificity;
            }
            set
            {
                _Specificity = value;
                OnPropertyChanged("specificity");
            }
        }
        #endregion
        #region Changed event handler
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
