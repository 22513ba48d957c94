namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for deviceOperatingSystemSummary in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("deviceOperatingSystemSummary")]
    public partial class DeviceOperatingSystemSummary : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new deviceOperatingSystemSummary object.
        /// </summary>
        /// <param name="androidCount">Initial value of androidCount.</param>
        /// <param name="iosCount">Initial value of iosCount.</param>
        /// <param name="macOSCount">Initial value of macOSCount.</param>
        /// <param name="windowsMobileCount">Initial value of windowsMobileCount.</param>
        /// <param name="windowsCount">Initial value of windowsCount.</param>
        /// <param name="unknownCount">Initial value of unknownCount.</param>
        public static DeviceOperatingSystemSummary CreateDeviceOperatingSystemSummary(int androidCount, int iosCount, int macOSCount, int windowsMobileCount, int windowsCount, int unknownCount)
        {
            DeviceOperatingSystemSummary deviceOperatingSystemSummary = new DeviceOperatingSystemSummary();
            deviceOperatingSystemSummary.AndroidCount = androidCount;
            deviceOperatingSystemSummary.IosCount = iosCount;
            deviceOperatingSystemSummary.MacOSCount = macOSCount;
            deviceOperatingSystemSummary.WindowsMobileCount = windowsMobileCount;
            deviceOperatingSystemSummary.WindowsCount = windowsCount;
            deviceOperatingSystemSummary.UnknownCount = unknownCount;
            return deviceOperatingSystemSummary;
        }

        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for androidCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("androidCount")]
        public int AndroidCount
        {
            get
            {
                return this._AndroidCount;
            }
            set
            {
                this.OnAndroidCountChanging(value);
                this._AndroidCount = value;
                this.OnAndroidCountChanged();
                this.OnPropertyChanged("androidCount");
            }
        }
        private int _AndroidCount;
        partial void OnAndroidCountChanging(int value);
        partial void OnAndroidCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for iosCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("iosCount")]
        public int IosCount
        {
            get
            {
                return this._IosCount;
            }
            set
            {
                this.OnIosCountChanging(value);
                this._IosCount = value;
                this.OnIosCountChanged();
                this.OnPropertyChanged("iosCount");
            }
        }
        private int _IosCount;
        partial void OnIosCountChanging(int value);
        partial void OnIosCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for macOSCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("macOSCount")]
        public int MacOSCount
        {
            get
            {
                return this._MacOSCount;
            }
            set
            {
                this.OnMacOSCountChanging(value);
                this._MacOSCount = value;
                this.OnMacOSCountChanged();
                this.OnPropertyChanged("macOSCount");
            }
        }
        private int _MacOSCount;
        partial void OnMacOSCountChanging(int value);
        partial void OnMacOSCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for windowsMobileCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("windowsMobileCount")]
        public int WindowsMobileCount
        {
            get
            {
                return this._WindowsMobileCount;
            }
            set
            {
                this.OnWindowsMobileCountChanging(value);
                this._WindowsMobileCount = value;
                this.OnWindowsMobileCountChanged();
                this.OnPropertyChanged("windowsMobileCount");
            }
        }
        private int _WindowsMobileCount;
        partial void OnWindowsMobileCountChanging(int value);
        partial void OnWindowsMobileCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for windowsCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("windowsCount")]
        public int WindowsCount
        {
            get
            {
                return this._WindowsCount;
            }
            set
            {
                this.OnWindowsCountChanging(value);
                this._WindowsCount = value;
                this.OnWindowsCountChanged();
                this.OnPropertyChanged("windowsCount");
            }
        }
        private int _WindowsCount;
        partial void OnWindowsCountChanging(int value);
        partial void OnWindowsCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for unknownCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownCount")]
        public int UnknownCount
        {
            get
            {
                return this._UnknownCount;
            }
            set
            {
                this.OnUnknownCountChanging(value);
                this._UnknownCount = value;
                this.OnUnknownCountChanged();
                this.OnPropertyChanged("unknownCount");
            }
        }
        private int _UnknownCount;
        partial void OnUnknownCountChanging(int value);
        partial void OnUnknownCountChanged();

        #endregion Primitive Properties
    
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Event raised when a property on this object has a new value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Called when a property on this object has a new value.
        /// </summary>
        /// <param name="property">Name of the property that changed its value; cannot be null or empty.</param>
        /// <remarks>Subclasses should call this method with a valid property name at the end of every property setter.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    
        #endregion
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for deviceExchangeAccessStateSummary in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("deviceExchangeAccessStateSummary")]
    public partial class DeviceExchangeAccessStateSummary : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new deviceExchangeAccessStateSummary object.
        /// </summary>
        /// <param name="allowedDeviceCount">Initial value of allowedDeviceCount.</param>
        /// <param name="blockedDeviceCount">Initial value of blockedDeviceCount.</param>
        /// <param name="quarantinedDeviceCount">Initial value of quarantinedDeviceCount.</param>
        /// <param name="unknownDeviceCount">Initial value of unknownDeviceCount.</param>
        /// <param name="unavailableDeviceCount">Initial value of unavailableDeviceCount.</param>
        public static DeviceExchangeAccessStateSummary CreateDeviceExchangeAccessStateSummary(int allowedDeviceCount, int blockedDeviceCount, int quarantinedDeviceCount, int unknownDeviceCount, int unavailableDeviceCount)
        {
            DeviceExchangeAccessStateSummary deviceExchangeAccessStateSummary = new DeviceExchangeAccessStateSummary();
            deviceExchangeAccessStateSummary.AllowedDeviceCount = allowedDeviceCount;
            deviceExchangeAccessStateSummary.BlockedDeviceCount = blockedDeviceCount;
            deviceExchangeAccessStateSummary.QuarantinedDeviceCount = quarantinedDeviceCount;
            deviceExchangeAccessStateSummary.UnknownDeviceCount = unknownDeviceCount;
            deviceExchangeAccessStateSummary.UnavailableDeviceCount = unavailableDeviceCount;
            return deviceExchangeAccessStateSummary;
        }

        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for allowedDeviceCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("allowedDeviceCount")]
        public int AllowedDeviceCount
        {
            get
            {
                return this._AllowedDeviceCount;
            }
            set
            {
                this.OnAllowedDeviceCountChanging(value);
                this._AllowedDeviceCount = value;
                this.OnAllowedDeviceCountChanged();
                this.OnPropertyChanged("allowedDeviceCount");
            }
        }
        private int _AllowedDeviceCount;
        partial void OnAllowedDeviceCountChanging(int value);
        partial void OnAllowedDeviceCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for blockedDeviceCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("blockedDeviceCount")]
        public int BlockedDeviceCount
        {
            get
            {
                return this._BlockedDeviceCount;
            }
            set
            {
                this.OnBlockedDeviceCountChanging(value);
                this._BlockedDeviceCount = value;
                this.OnBlockedDeviceCountChanged();
                this.OnPropertyChanged("blockedDeviceCount");
            }
        }
        private int _BlockedDeviceCount;
        partial void OnBlockedDeviceCountChanging(int value);
        partial void OnBlockedDeviceCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for quarantinedDeviceCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("quarantinedDeviceCount")]
        public int QuarantinedDeviceCount
        {
            get
            {
                return this._QuarantinedDeviceCount;
            }
            set
            {
                this.OnQuarantinedDeviceCountChanging(value);
                this._QuarantinedDeviceCount = value;
                this.OnQuarantinedDeviceCountChanged();
                this.OnPropertyChanged("quarantinedDeviceCount");
            }
        }
        private int _QuarantinedDeviceCount;
        partial void OnQuarantinedDeviceCountChanging(int value);
        partial void OnQuarantinedDeviceCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for unknownDeviceCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unknownDeviceCount")]
        public int UnknownDeviceCount
        {
            get
            {
                return this._UnknownDeviceCount;
            }
            set
            {
                this.OnUnknownDeviceCountChanging(value);
                this._UnknownDeviceCount = value;
                this.OnUnknownDeviceCountChanged();
                this.OnPropertyChanged("unknownDeviceCount");
            }
        }
        private int _UnknownDeviceCount;
        partial void OnUnknownDeviceCountChanging(int value);
        partial void OnUnknownDeviceCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for unavailableDeviceCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unavailableDeviceCount")]
        public int UnavailableDeviceCount
        {
            get
            {
                return this._UnavailableDeviceCount;
            }
            set
            {
                this.OnUnavailableDeviceCountChanging(value);
                this._UnavailableDeviceCount = value;
                this.OnUnavailableDeviceCountChanged();
                this.OnPropertyChanged("unavailableDeviceCount");
            }
        }
        private int _UnavailableDeviceCount;
        partial void OnUnavailableDeviceCountChanging(int value);
        partial void OnUnavailableDeviceCountChanged();

        #endregion Primitive Properties
    
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Event raised when a property on this object has a new value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Called when a property on this object has a new value.
        /// </summary>
        /// <param name="property">Name of the property that changed its value; cannot be null or empty.</param>
        /// <remarks>Subclasses should call this method with a valid property name at the end of every property setter.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    
        #endregion
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for windowsDeviceADAccount in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("windowsDeviceADAccount")]
    public partial class WindowsDeviceADAccount : WindowsDeviceAccount
    {
        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for domainName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("domainName")]
        public string DomainName
        {
            get
            {
                return this._DomainName;
            }
            set
            {
                this.OnDomainNameChanging(value);
                this._DomainName = value;
                this.OnDomainNameChanged();
                this.OnPropertyChanged("domainName");
            }
        }
        private string _DomainName;
        partial void OnDomainNameChanging(string value);
        partial void OnDomainNameChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for userName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("userName")]
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set
            {
                this.OnUserNameChanging(value);
                this._UserName = value;
                this.OnUserNameChanged();
                this.OnPropertyChanged("userName");
            }
        }
        private string _UserName;
        partial void OnUserNameChanging(string value);
        partial void OnUserNameChanged();

        #endregion Primitive Properties
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for windowsDeviceAzureADAccount in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("windowsDeviceAzureADAccount")]
    public partial class WindowsDeviceAzureADAccount : WindowsDeviceAccount
    {
        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for userPrincipalName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("userPrincipalName")]
        public string UserPrincipalName
        {
            get
            {
                return this._UserPrincipalName;
            }
            set
            {
                this.OnUserPrincipalNameChanging(value);
                this._UserPrincipalName = value;
                this.OnUserPrincipalNameChanged();
                this.OnPropertyChanged("userPrincipalName");
            }
        }
        private string _UserPrincipalName;
        partial void OnUserPrincipalNameChanging(string value);
        partial void OnUserPrincipalNameChanged();

        #endregion Primitive Properties
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for managedMobileAppSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("managedMobileAppSingle")]
    public partial class ManagedMobileAppSingle : Microsoft.OData.Client.DataServiceQuerySingle<ManagedMobileApp>
    {
        /// <summary>
        /// Initialize a new ManagedMobileAppSingle object.
        /// </summary>
        public ManagedMobileAppSingle(Microsoft.OData.Client.DataServiceContext context, string path)
                : base(context, path)
        {
        }
    
        /// <summary>
        /// Initialize a new ManagedMobileAppSingle object.
        /// </summary>
        public ManagedMobileAppSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
                : base(context, path, isComposable)
        {
        }
    
        /// <summary>
        /// Initialize a new ManagedMobileAppSingle object.
        /// </summary>
        public ManagedMobileAppSingle(Microsoft.OData.Client.DataServiceQuerySingle<ManagedMobileApp> query)
                : base(query)
        {
        }
    }
    /// <summary>
    /// KeyAttribute
    /// There are no comments for managedMobileApp in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("managedMobileApp")]
    public partial class ManagedMobileApp : Entity
    {
        /// <summary>
        /// Create a new managedMobileApp object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        public static ManagedMobileApp CreateManagedMobileApp(string ID)
        {
            ManagedMobileApp managedMobileApp = new ManagedMobileApp();
            managedMobileApp.Id = ID;
            return managedMobileApp;
        }

        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for mobileAppIdentifier in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mobileAppIdentifier")]
        public MobileAppIdentifier MobileAppIdentifier
        {
            get
            {
                return this._MobileAppIdentifier;
            }
            set
            {
                this.OnMobileAppIdentifierChanging(value);
                this._MobileAppIdentifier = value;
                this.OnMobileAppIdentifierChanged();
                this.OnPropertyChanged("mobileAppIdentifier");
            }
        }
        private MobileAppIdentifier _MobileAppIdentifier;
        partial void OnMobileAppIdentifierChanging(MobileAppIdentifier value);
        partial void OnMobileAppIdentifierChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for version in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("version")]
        public string Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this.OnVersionChanging(value);
                this._Version = value;
                this.OnVersionChanged();
                this.OnPropertyChanged("version");
            }
        }
        private string _Version;
        partial void OnVersionChanging(string value);
        partial void OnVersionChanged();

        #endregion Primitive Properties
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for mobileAppIdentifier in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("mobileAppIdentifier")]
    public abstract partial class MobileAppIdentifier : System.ComponentModel.INotifyPropertyChanged
    {

        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Event raised when a property on this object has a new value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Called when a property on this object has a new value.
        /// </summary>
        /// <param name="property">Name of the property that changed its value; cannot be null or empty.</param>
        /// <remarks>Subclasses should call this method with a valid property name at the end of every property setter.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    
        #endregion
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for targetedManagedAppPolicyAssignmentSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("targetedManagedAppPolicyAssignmentSingle")]
    public partial class TargetedManagedAppPolicyAssignmentSingle : Microsoft.OData.Client.DataServiceQuerySingle<TargetedManagedAppPolicyAssignment>
    {
        /// <summary>
        /// Initialize a new TargetedManagedAppPolicyAssignmentSingle object.
        /// </summary>
        public TargetedManagedAppPolicyAssignmentSingle(Microsoft.OData.Client.DataServiceContext context, string path)
                : base(context, path)
        {
        }
    
        /// <summary>
        /// Initialize a new TargetedManagedAppPolicyAssignmentSingle object.
        /// </summary>
        public TargetedManagedAppPolicyAssignmentSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
                : base(context, path, isComposable)
        {
        }
    
        /// <summary>
        /// Initialize a new TargetedManagedAppPolicyAssignmentSingle object.
        /// </summary>
        public TargetedManagedAppPolicyAssignmentSingle(Microsoft.OData.Client.DataServiceQuerySingle<TargetedManagedAppPolicyAssignment> query)
                : base(query)
        {
        }
    }
    /// <summary>
    /// KeyAttribute
    /// There are no comments for targetedManagedAppPolicyAssignment in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("targetedManagedAppPolicyAssignment")]
    public partial class TargetedManagedAppPolicyAssignment : Entity
    {
        /// <summary>
        /// Create a new targetedManagedAppPolicyAssignment object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        public static TargetedManagedAppPolicyAssignment CreateTargetedManagedAppPolicyAssignment(string ID)
        {
            TargetedManagedAppPolicyAssignment targetedManagedAppPolicyAssignment = new TargetedManagedAppPolicyAssignment();
            targetedManagedAppPolicyAssignment.Id = ID;
            return targetedManagedAppPolicyAssignment;
        }

        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for target in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("target")]
        public DeviceAndAppManagementAssignmentTarget Target
        {
            get
            {
                return this._Target;
            }
            set
            {
                this.OnTargetChanging(value);
                this._Target = value;
                this.OnTargetChanged();
                this.OnPropertyChanged("target");
            }
        }
        private DeviceAndAppManagementAssignmentTarget _Target;
        partial void OnTargetChanging(DeviceAndAppManagementAssignmentTarget value);
        partial void OnTargetChanged();

        #endregion Primitive Properties
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for managedAppDiagnosticStatus in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("managedAppDiagnosticStatus")]
    public partial class ManagedAppDiagnosticStatus : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for validationName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("validationName")]
        public string ValidationName
        {
            get
            {
                return this._ValidationName;
            }
            set
            {
                this.OnValidationNameChanging(value);
                this._ValidationName = value;
                this.OnValidationNameChanged();
                this.OnPropertyChanged("validationName");
            }
        }
        private string _ValidationName;
        partial void OnValidationNameChanging(string value);
        partial void OnValidationNameChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for state in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("state")]
        public string State
        {
            get
            {
                return this._State;
            }
            set
            {
                this.OnStateChanging(value);
                this._State = value;
                this.OnStateChanged();
                this.OnPropertyChanged("state");
            }
        }
        private string _State;
        partial void OnStateChanging(string value);
        partial void OnStateChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for mitigationInstruction in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mitigationInstruction")]
        public string MitigationInstruction
        {
            get
            {
                return this._MitigationInstruction;
            }
            set
            {
                this.OnMitigationInstructionChanging(value);
                this._MitigationInstruction = value;
                this.OnMitigationInstructionChanged();
                this.OnPropertyChanged("mitigationInstruction");
            }
        }
        private string _MitigationInstruction;
        partial void OnMitigationInstructionChanging(string value);
        partial void OnMitigationInstructionChanged();

        #endregion Primitive Properties
    
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Event raised when a property on this object has a new value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Called when a property on this object has a new value.
        /// </summary>
        /// <param name="property">Name of the property that changed its value; cannot be null or empty.</param>
        /// <remarks>Subclasses should call this method with a valid property name at the end of every property setter.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    
        #endregion
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for managedAppOperationSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("managedAppOperationSingle")]
    public partial class ManagedAppOperationSingle : Microsoft.OData.Client.DataServiceQuerySingle<ManagedAppOperation>
    {
        /// <summary>
        /// Initialize a new ManagedAppOperationSingle object.
        /// </summary>
        public ManagedAppOperationSingle(Microsoft.OData.Client.DataServiceContext context, string path)
                : base(context, path)
        {
        }
    
        /// <summary>
        /// Initialize a new ManagedAppOperationSingle object.
        /// </summary>
        public ManagedAppOperationSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
                : base(context, path, isComposable)
        {
        }
    
        /// <summary>
        /// Initialize a new ManagedAppOperationSingle object.
        /// </summary>
        public ManagedAppOperationSingle(Microsoft.OData.Client.DataServiceQuerySingle<ManagedAppOperation> query)
                : base(query)
        {
        }
    }
    /// <summary>
    /// KeyAttribute
    /// There are no comments for managedAppOperation in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("managedAppOperation")]
    public partial class ManagedAppOperation : Entity
    {
        /// <summary>
        /// Create a new managedAppOperation object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="lastModifiedDateTime">Initial value of lastModifiedDateTime.</param>
        public static ManagedAppOperation CreateManagedAppOperation(string ID, global::System.DateTimeOffset lastModifiedDateTime)
        {
            ManagedAppOperation managedAppOperation = new ManagedAppOperation();
            managedAppOperation.Id = ID;
            managedAppOperation.LastModifiedDateTime = lastModifiedDateTime;
            return managedAppOperation;
        }

        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for displayName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("displayName")]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this.OnDisplayNameChanging(value);
                this._DisplayName = value;
                this.OnDisplayNameChanged();
                this.OnPropertyChanged("displayName");
            }
        }
        private string _DisplayName;
        partial void OnDisplayNameChanging(string value);
        partial void OnDisplayNameChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for lastModifiedDateTime in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("lastModifiedDateTime")]
        public global::System.DateTimeOffset LastModifiedDateTime
        {
            get
            {
                return this._LastModifiedDateTime;
            }
            set
            {
                this.OnLastModifiedDateTimeChanging(value);
                this._LastModifiedDateTime = value;
                this.OnLastModifiedDateTimeChanged();
                this.OnPropertyChanged("lastModifiedDateTime");
            }
        }
        private global::System.DateTimeOffset _LastModifiedDateTime;
        partial void OnLastModifiedDateTimeChanging(global::System.DateTimeOffset value);
        partial void OnLastModifiedDateTimeChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for state in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("state")]
        public string State
        {
            get
            {
                return this._State;
            }
            set
            {
                this.OnStateChanging(value);
                this._State = value;
                this.OnStateChanged();
                this.OnPropertyChanged("state");
            }
        }
        private string _State;
        partial void OnStateChanging(string value);
        partial void OnStateChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for version in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("version")]
        public string Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this.OnVersionChanging(value);
                this._Version = value;
                this.OnVersionChanged();
                this.OnPropertyChanged("version");
            }
        }
        private string _Version;
        partial void OnVersionChanging(string value);
        partial void OnVersionChanged();

        #endregion Primitive Properties
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for keyValuePair in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("keyValuePair")]
    public partial class KeyValuePair : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new keyValuePair object.
        /// </summary>
        /// <param name="name">Initial value of name.</param>
        public static KeyValuePair CreateKeyValuePair(string name)
        {
            KeyValuePair keyValuePair = new KeyValuePair();
            keyValuePair.Name = name;
            return keyValuePair;
        }

        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for name in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("name")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.OnNameChanging(value);
                this._Name = value;
                this.OnNameChanged();
                this.OnPropertyChanged("name");
            }
        }
        private string _Name;
        partial void OnNameChanging(string value);
        partial void OnNameChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for value in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("value")]
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this.OnValueChanging(value);
                this._Value = value;
                this.OnValueChanged();
                this.OnPropertyChanged("value");
            }
        }
        private string _Value;
        partial void OnValueChanging(string value);
        partial void OnValueChanged();

        #endregion Primitive Properties
    
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Event raised when a property on this object has a new value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Called when a property on this object has a new value.
        /// </summary>
        /// <param name="property">Name of the property that changed its value; cannot be null or empty.</param>
        /// <remarks>Subclasses should call this method with a valid property name at the end of every property setter.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    
        #endregion
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for managedAppPolicyDeploymentSummarySingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("managedAppPolicyDeploymentSummarySingle")]
    public partial class ManagedAppPolicyDeploymentSummarySingle : Microsoft.OData.Client.DataServiceQuerySingle<ManagedAppPolicyDeploymentSummary>
    {
        /// <summary>
        /// Initialize a new ManagedAppPolicyDeploymentSummarySingle object.
        /// </summary>
        public ManagedAppPolicyDeploymentSummarySingle(Microsoft.OData.Client.DataServiceContext context, string path)
                : base(context, path)
        {
        }
    
        /// <summary>
        /// Initialize a new ManagedAppPolicyDeploymentSummarySingle object.
        /// </summary>
        public ManagedAppPolicyDeploymentSummarySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
                : base(context, path, isComposable)
        {
        }
    
        /// <summary>
        /// Initialize a new ManagedAppPolicyDeploymentSummarySingle object.
        /// </summary>
        public ManagedAppPolicyDeploymentSummarySingle(Microsoft.OData.Client.DataServiceQuerySingle<ManagedAppPolicyDeploymentSummary> query)
                : base(query)
        {
        }
    }
    /// <summary>
    /// KeyAttribute
    /// There are no comments for managedAppPolicyDeploymentSummary in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("managedAppPolicyDeploymentSummary")]
    public partial class ManagedAppPolicyDeploymentSummary : Entity
    {
        /// <summary>
        /// Create a new managedAppPolicyDeploymentSummary object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="configurationDeployedUserCount">Initial value of configurationDeployedUserCount.</param>
        /// <param name="lastRefreshTime">Initial value of lastRefreshTime.</param>
        public static ManagedAppPolicyDeploymentSummary CreateManagedAppPolicyDeploymentSummary(string ID, int configurationDeployedUserCount, global::System.DateTimeOffset lastRefreshTime)
        {
            ManagedAppPolicyDeploymentSummary managedAppPolicyDeploymentSummary = new ManagedAppPolicyDeploymentSummary();
            managedAppPolicyDeploymentSummary.Id = ID;
            managedAppPolicyDeploymentSummary.ConfigurationDeployedUserCount = configurationDeployedUserCount;
            managedAppPolicyDeploymentSummary.LastRefreshTime = lastRefreshTime;
            return managedAppPolicyDeploymentSummary;
        }

        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for displayName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("displayName")]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this.OnDisplayNameChanging(value);
                this._DisplayName = value;
                this.OnDisplayNameChanged();
                this.OnPropertyChanged("displayName");
            }
        }
        private string _DisplayName;
        partial void OnDisplayNameChanging(string value);
        partial void OnDisplayNameChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for configurationDeployedUserCount in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("configurationDeployedUserCount")]
        public int ConfigurationDeployedUserCount
        {
            get
            {
                return this._ConfigurationDeployedUserCount;
            }
            set
            {
                this.OnConfigurationDeployedUserCountChanging(value);
                this._ConfigurationDeployedUserCount = value;
                this.OnConfigurationDeployedUserCountChanged();
                this.OnPropertyChanged("configurationDeployedUserCount");
            }
        }
        private int _ConfigurationDeployedUserCount;
        partial void OnConfigurationDeployedUserCountChanging(int value);
        partial void OnConfigurationDeployedUserCountChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for lastRefreshTime in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("lastRefreshTime")]
        public global::System.DateTimeOffset LastRefreshTime
        {
            get
            {
                return this._LastRefreshTime;
            }
            set
            {
                this.OnLastRefreshTimeChanging(value);
                this._LastRefreshTime = value;
                this.OnLastRefreshTimeChanged();
                this.OnPropertyChanged("lastRefreshTime");
            }
        }
        private global::System.DateTimeOffset _LastRefreshTime;
        partial void OnLastRefreshTimeChanging(global::System.DateTimeOffset value);
        partial void OnLastRefreshTimeChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for configurationDeploymentSummaryPerApp in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("configurationDeploymentSummaryPerApp")]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public global::System.Collections.ObjectModel.ObservableCollection<ManagedAppPolicyDeploymentSummaryPerApp> ConfigurationDeploymentSummaryPerApp
        {
            get
            {
                return this._ConfigurationDeploymentSummaryPerApp;
            }
            set
            {
                this.OnConfigurationDeploymentSummaryPerAppChanging(value);
                this._ConfigurationDeploymentSummaryPerApp = value;
                this.OnConfigurationDeploymentSummaryPerAppChanged();
                this.OnPropertyChanged("configurationDeploymentSummaryPerApp");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Collections.ObjectModel.ObservableCollection<ManagedAppPolicyDeploymentSummaryPerApp> _ConfigurationDeploymentSummaryPerApp = new global::System.Collections.ObjectModel.ObservableCollection<ManagedAppPolicyDeploymentSummaryPerApp>();
        partial void OnConfigurationDeploymentSummaryPerAppChanging(global::System.Collections.ObjectModel.ObservableCollection<ManagedAppPolicyDeploymentSummaryPerApp> value);
        partial void OnConfigurationDeploymentSummaryPerAppChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for version in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("version")]
        public string Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this.OnVersionChanging(value);
                this._Version = value;
                this.OnVersionChanged();
                this.OnPropertyChanged("version");
            }
        }
        private string _Version;
        partial void OnVersionChanging(string value);
        partial void OnVersionChanged();

        #endregion Primitive Properties
    }
    /// <summary>
    /// OriginalNameAttribute
    /// There are no comments for windowsInformationProtectionResourceCollection in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("windowsInformationProtectionResourceCollection")]
    public partial class WindowsInformationProtectionResourceCollection : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new windowsInformationProtectionResourceCollection object.
        /// </summary>
        /// <param name="displayName">Initial value of displayName.</param>
        public static WindowsInformationProtectionResourceCollection CreateWindowsInformationProtectionResourceCollection(string displayName)
        {
            WindowsInformationProtectionResourceCollection windowsInformationProtectionResourceCollection = new WindowsInformationProtectionResourceCollection();
            windowsInformationProtectionResourceCollection.DisplayName = displayName;
            return windowsInformationProtectionResourceCollection;
        }

        #region Primitive Properties
    
        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for displayName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("displayName")]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this.OnDisplayNameChanging(value);
                this._DisplayName = value;
                this.OnDisplayNameChanged();
                this.OnPropertyChanged("displayName");
            }
        }
        private string _DisplayName;
        partial void OnDisplayNameChanging(string value);
        partial void OnDisplayNameChanged();

        /// <summary>
        /// OriginalNameAttribute
        /// There are no comments for resources in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("resources")]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public global::System.Collections.ObjectModel.ObservableCollection<string> Resources
        {
            get
            {
                return this._Resources;
            }
            set
            {
                this.OnResourcesChanging(value);
                this._Resources = value;
                this.OnResourcesChanged();
                this.OnPropertyChanged("resources");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Collections.ObjectModel.ObservableCollection<string> _Resources = new global::System.Collections.ObjectModel.ObservableCollection<string>();
        partial void OnResourcesChanging(global::System.Collections.ObjectModel.ObservableCollection<string> value);
        partial void OnResourcesChanged();

        #endregion Primitive Properties
    
        #region INotifyPropertyChanged Members
    
        /// <summary>
        /// Event raised when a property on this object has a new value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        /// <summary>
        /// Called when a property on this object has a new value.
        /// </summary>
        /// <param name="property">Name of the property that changed its value; cannot be null or empty.</param>
        /// <remarks>Subclasses should call this method with a valid property name at the end of every property setter.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    
        #endregion
    }
}
