namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.location in the schema.
    /// </summary>
    [OriginalNameAttribute("location")]
    public class Location : INotifyPropertyChanged
    {
        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.displayName in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DisplayName;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("displayName")]
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
                OnPropertyChanged("displayName");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.locationEmailAddress in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _LocationEmailAddress;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("locationEmailAddress")]
        public string LocationEmailAddress
        {
            get
            {
                return _LocationEmailAddress;
            }
            set
            {
                _LocationEmailAddress = value;
                OnPropertyChanged("locationEmailAddress");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.locationUri in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _LocationUri;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("locationUri")]
        public string LocationUri
        {
            get
            {
                return _LocationUri;
            }
            set
            {
                _LocationUri = value;
                OnPropertyChanged("locationUri");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.locationType in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<LocationType> _LocationType;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("locationType")]
        public Nullable<LocationType> LocationType
        {
            get
            {
                return _LocationType;
            }
            set
            {
                _LocationType = value;
                OnPropertyChanged("locationType");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.uniqueId in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UniqueId;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("uniqueId")]
        public string UniqueId
        {
            get
            {
                return _UniqueId;
            }
            set
            {
                _UniqueId = value;
                OnPropertyChanged("uniqueId");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.uniqueIdType in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<LocationUniqueIdType> _UniqueIdType;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("uniqueIdType")]
        public Nullable<LocationUniqueIdType> UniqueIdType
        {
            get
            {
                return _UniqueIdType;
            }
            set
            {
                _UniqueIdType = value;
                OnPropertyChanged("uniqueIdType");
            }
        }
        #endregion

        #region Complex Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.address in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private PhysicalAddress _Address;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("address")]
        public PhysicalAddress Address
        {
            get
            {
                return _Address;
            }
            set
            {
                _Address = value;
                OnPropertyChanged("address");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.coordinates in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private OutlookGeoCoordinates _Coordinates;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("coordinates")]
        public OutlookGeoCoordinates Coordinates
        {
            get
            {
                return _Coordinates;
            }
            set
            {
                _Coordinates = value;
                OnPropertyChanged("coordinates");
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
