using System;



namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this entity.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("enrollmentTroubleshootingEvent")]
    public class EnrollmentTroubleshootingEvent : Sage.O365Management.Classes.OData.DeviceManagementTroubleshootingEvent
    {
        /// <summary>
        /// Create a new EnrollmentTroubleshootingEvent object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Sage.O365Management.Classes.OData.EnrollmentTroubleshootingEvent CreateEnrollmentTroubleshootingEvent(string ID, System.DateTimeOffset eventDateTime, Sage.O365Management.Classes.OData.DeviceEnrollmentType enrollmentType, Sage.O365Management.Classes.OData.DeviceEnrollmentFailureReason failureCategory)
        {
            Sage.O365Management.Classes.OData.EnrollmentTroubleshootingEvent enrollmentTroubleshootingEvent = new Sage.O365Management.Classes.OData.EnrollmentTroubleshootingEvent();
            enrollmentTroubleshootingEvent.Id = ID;
            enrollmentTroubleshootingEvent.EventDateTime = eventDateTime;
            enrollmentTroubleshootingEvent.EnrollmentType = enrollmentType;
            enrollmentTroubleshootingEvent.FailureCategory = failureCategory;
            return enrollmentTroubleshootingEvent;
        }
        /// <summary>
        /// There are no comments for Property managedDeviceIdentifier in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("managedDeviceIdentifier")]
        public string ManagedDeviceIdentifier
        {
            get
            {
                return this._ManagedDeviceIdentifier;
            }
            set
            {
                this._ManagedDeviceIdentifier = value;
                this.OnPropertyChanged("managedDeviceIdentifier");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ManagedDeviceIdentifier;
        /// <summary>
        /// There are no comments for Property operatingSystem in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("operatingSystem")]
        public string OperatingSystem
        {
            get
            {
                return this._OperatingSystem;
            }
            set
            {
                this._OperatingSystem = value;
                this.OnPropertyChanged("operatingSystem");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _OperatingSystem;
        /// <summary>
        /// There are no comments for Property osVersion in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("osVersion")]
        public string OsVersion
        {
            get
            {
                return this._OsVersion;
            }
            set
            {
                this._OsVersion = value;
                this.OnPropertyChanged("osVersion");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _OsVersion;
        /// <summary>
        /// There are no comments for Property userId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userId")]
        public string UserId
        {
            get
            {
                return this._UserId;
            }
            set
            {
                this._UserId = value;
                this.OnPropertyChanged("userId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UserId;
        /// <summary>
        /// There are no comments for Property deviceId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceId")]
        public string DeviceId
        {
            get
            {
                return this._DeviceId;
            }
            set
            {
                this._DeviceId = value;
                this.OnPropertyChanged("deviceId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DeviceId;
        /// <summary>
        /// There are no comments for Property enrollmentType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("enrollmentType")]
        public Sage.O365Management.Classes.OData.DeviceEnrollmentType EnrollmentType
        {
            get
            {
                return this._EnrollmentType;
            }
            set
            {
                this._EnrollmentType = value;
                this.OnPropertyChanged("enrollmentType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.DeviceEnrollmentType _EnrollmentType;
        /// <summary>
        /// There are no comments for Property failureCategory in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("failureCategory")]
        public Sage.O365Management.Classes.OData.DeviceEnrollmentFailureReason FailureCategory
        {
            get
            {
                return this._FailureCategory;
            }
            set
            {
                this._FailureCategory = value;
                this.OnPropertyChanged("failureCategory");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.DeviceEnrollmentFailureReason _FailureCategory;
        /// <summary>
        /// There are no comments for Property failureReason in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("failureReason")]
        public string FailureReason
        {
            get
            {
                return this._FailureReason;
            }
            set
            {
                this._FailureReason = value;
                this.OnPropertyChanged("failureReason");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _FailureReason;
    }
}
