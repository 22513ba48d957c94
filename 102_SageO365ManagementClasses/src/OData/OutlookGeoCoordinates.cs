namespace Sage.O365Management.Classes.OData
{
    using global::Microsoft.OData.Client;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

    #region Entities
    #region Complex Types
    /// <summary>
    /// There are no comments for MicrosoftGraph.outlookGeoCoordinates in the schema.
    /// </summary>
    [OriginalNameAttribute("outlookGeoCoordinates")]
    public class OutlookGeoCoordinates : INotifyPropertyChanged
    {
        #region Primitive Properties
        /// <summary>
        /// There are no comments for MicrosoftGraph.latitude in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<double> _Latitude;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("latitude")]
        public Nullable<double> Latitude
        {
            get
            {
                return _Latitude;
            }
            set
            {
                _Latitude = value;
                OnPropertyChanged("latitude");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.longitude in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<double> _Longitude;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("longitude")]
        public Nullable<double> Longitude
        {
            get
            {
                return _Longitude;
            }
            set
            {
                _Longitude = value;
                OnPropertyChanged("longitude");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.accuracy in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<double> _Accuracy;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("accuracy")]
        public Nullable<double> Accuracy
        {
            get
            {
                return _Accuracy;
            }
            set
            {
                _Accuracy = value;
                OnPropertyChanged("accuracy");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.altitude in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<double> _Altitude;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("altitude")]
        public Nullable<double> Altitude
        {
            get
            {
                return _Altitude;
            }
            set
            {
                _Altitude = value;
                OnPropertyChanged("altitude");
            }
        }

        /// <summary>
        /// There are no comments for MicrosoftGraph.altitudeAccuracy in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<double> _AltitudeAccuracy;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalNameAttribute("altitudeAccuracy")]
        public Nullable<double> AltitudeAccuracy
        {
            get
            {
                return _AltitudeAccuracy;
            }
            set
            {
                _AltitudeAccuracy = value;
                OnPropertyChanged("altitudeAccuracy");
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
