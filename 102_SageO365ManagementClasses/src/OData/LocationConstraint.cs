namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.locationConstraint in the schema.
    /// </summary>
    [OriginalNameAttribute("locationConstraint")]
    public class LocationConstraint : INotifyPropertyChanged
    {
        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.isRequired in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<bool> _IsRequired;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("isRequired")]
        public Nullable<bool> IsRequired
        {
            get
            {
                return _IsRequired;
            }
            set
            {
                _IsRequired = value;
                OnPropertyChanged("isRequired");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.suggestLocation in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<bool> _SuggestLocation;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("suggestLocation")]
        public Nullable<bool> SuggestLocation
        {
            get
            {
                return _SuggestLocation;
            }
            set
            {
                _SuggestLocation = value;
                OnPropertyChanged("suggestLocation");
            }
        }
        #endregion

        #region Complex Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.locations in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<LocationConstraintItem> _Locations = new ObservableCollection<LocationConstraintItem>();
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("locations")]
        public ObservableCollection<LocationConstraintItem> Locations
        {
            get
            {
                return _Locations;
            }
            set
            {
                _Locations = value;
                OnPropertyChanged("locations");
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
