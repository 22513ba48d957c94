namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for deviceAppManagement in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("deviceAppManagement")]
    public class DeviceAppManagement : Entity
    {
        /// <summary>
        /// Create a new deviceAppManagement object.
        /// </summary>
        /// <param name="ID">Initial value for Id.</param>
        /// <param name="microsoftStoreForBusinessLastSuccessfulSyncDateTime">Initial value for microsoftStoreForBusinessLastSuccessfulSyncDateTime.</param>
        /// <param name="isEnabledForMicrosoftStoreForBusiness">Initial value for isEnabledForMicrosoftStoreForBusiness.</param>
        /// <param name="microsoftStoreForBusinessLastCompletedApplicationSyncTime">Initial value for microsoftStoreForBusinessLastCompletedApplicationSyncTime.</param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static DeviceAppManagement CreateDeviceAppManagement(string ID, System.DateTimeOffset microsoftStoreForBusinessLastSuccessfulSyncDateTime, bool isEnabledForMicrosoftStoreForBusiness, System.DateTimeOffset microsoftStoreForBusinessLastCompletedApplicationSyncTime)
        {
            return new DeviceAppManagement()
            {
                Id = ID,
                MicrosoftStoreForBusinessLastSuccessfulSyncDateTime = microsoftStoreForBusinessLastSuccessfulSyncDateTime,
                IsEnabledForMicrosoftStoreForBusiness = isEnabledForMicrosoftStoreForBusiness,
                MicrosoftStoreForBusinessLastCompletedApplicationSyncTime = microsoftStoreForBusinessLastCompletedApplicationSyncTime
            };
        }
        /// <summary>
        /// Backing field for the microsoftStoreForBusinessLastSuccessfulSyncDateTime property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private System.DateTimeOffset _MicrosoftStoreForBusinessLastSuccessfulSyncDateTime;
        /// <summary>
        /// There are no comments for microsoftStoreForBusinessLastSuccessfulSyncDateTime in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("microsoftStoreForBusinessLastSuccessfulSyncDateTime")]
        public System.DateTimeOffset MicrosoftStoreForBusinessLastSuccessfulSyncDateTime
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._MicrosoftStoreForBusinessLastSuccessfulSyncDateTime;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._MicrosoftStoreForBusinessLastSuccessfulSyncDateTime = value;
                this.OnPropertyChanged("microsoftStoreForBusinessLastSuccessfulSyncDateTime");
            }
        }
        /// <summary>
        /// Backing field for the isEnabledForMicrosoftStoreForBusiness property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private bool _IsEnabledForMicrosoftStoreForBusiness;
        /// <summary>
        /// There are no comments for isEnabledForMicrosoftStoreForBusiness in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("isEnabledForMicrosoftStoreForBusiness")]
        public bool IsEnabledForMicrosoftStoreForBusiness
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._IsEnabledForMicrosoftStoreForBusiness;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._IsEnabledForMicrosoftStoreForBusiness = value;
                this.OnPropertyChanged("isEnabledForMicrosoftStoreForBusiness");
            }
        }
        /// <summary>
        /// Backing field for the microsoftStoreForBusinessLanguage property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private string _MicrosoftStoreForBusinessLanguage;
        /// <summary>
        /// There are no comments for microsoftStoreForBusinessLanguage in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("microsoftStoreForBusinessLanguage")]
        public string MicrosoftStoreForBusinessLanguage
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._MicrosoftStoreForBusinessLanguage;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._MicrosoftStoreForBusinessLanguage = value;
                this.OnPropertyChanged("microsoftStoreForBusinessLanguage");
            }
        }
        /// <summary>
        /// Backing field for the microsoftStoreForBusinessLastCompletedApplicationSyncTime property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private System.DateTimeOffset _MicrosoftStoreForBusinessLastCompletedApplicationSyncTime;
        /// <summary>
        /// There are no comments for microsoftStoreForBusinessLastCompletedApplicationSyncTime in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("microsoftStoreForBusinessLastCompletedApplicationSyncTime")]
        public System.DateTimeOffset MicrosoftStoreForBusinessLastCompletedApplicationSyncTime
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._MicrosoftStoreForBusinessLastCompletedApplicationSyncTime;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._MicrosoftStoreForBusinessLastCompletedApplicationSyncTime = value;
                this.OnPropertyChanged("microsoftStoreForBusinessLastCompletedApplicationSyncTime");
            }
        }

        /// <summary>
        /// Backing field for the managedEBooks property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<ManagedEBook> _ManagedEBooks = new Microsoft.OData.Client.DataServiceCollection<ManagedEBook>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for managedEBooks in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("managedEBooks")]
        public Microsoft.OData.Client.DataServiceCollection<ManagedEBook> ManagedEBooks
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._ManagedEBooks;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._ManagedEBooks = value;
                this.OnPropertyChanged("managedEBooks");
            }
        }
        /// <summary>
        /// Backing field for the mobileApps property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<MobileApp> _MobileApps = new Microsoft.OData.Client.DataServiceCollection<MobileApp>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for mobileApps in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mobileApps")]
        public Microsoft.OData.Client.DataServiceCollection<MobileApp> MobileApps
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._MobileApps;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._MobileApps = value;
                this.OnPropertyChanged("mobileApps");
            }
        }
        /// <summary>
        /// Backing field for the mobileAppCategories property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<MobileAppCategory> _MobileAppCategories = new Microsoft.OData.Client.DataServiceCollection<MobileAppCategory>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for mobileAppCategories in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mobileAppCategories")]
        public Microsoft.OData.Client.DataServiceCollection<MobileAppCategory> MobileAppCategories
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._MobileAppCategories;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._MobileAppCategories = value;
                this.OnPropertyChanged("mobileAppCategories");
            }
        }
        /// <summary>
        /// Backing field for the mobileAppConfigurations property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<ManagedDeviceMobileAppConfiguration> _MobileAppConfigurations = new Microsoft.OData.Client.DataServiceCollection<ManagedDeviceMobileAppConfiguration>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for mobileAppConfigurations in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mobileAppConfigurations")]
        public Microsoft.OData.Client.DataServiceCollection<ManagedDeviceMobileAppConfiguration> MobileAppConfigurations
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._MobileAppConfigurations;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._MobileAppConfigurations = value;
                this.OnPropertyChanged("mobileAppConfigurations");
            }
        }
        /// <summary>
        /// Backing field for the vppTokens property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<VppToken> _VppTokens = new Microsoft.OData.Client.DataServiceCollection<VppToken>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for vppTokens in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("vppTokens")]
        public Microsoft.OData.Client.DataServiceCollection<VppToken> VppTokens
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._VppTokens;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._VppTokens = value;
                this.OnPropertyChanged("vppTokens");
            }
        }
        /// <summary>
        /// Backing field for the managedAppPolicies property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<ManagedAppPolicy> _ManagedAppPolicies = new Microsoft.OData.Client.DataServiceCollection<ManagedAppPolicy>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for managedAppPolicies in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("managedAppPolicies")]
        public Microsoft.OData.Client.DataServiceCollection<ManagedAppPolicy> ManagedAppPolicies
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._ManagedAppPolicies;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._ManagedAppPolicies = value;
                this.OnPropertyChanged("managedAppPolicies");
            }
        }
        /// <summary>
        /// Backing field for the iosManagedAppProtections property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<IosManagedAppProtection> _IosManagedAppProtections = new Microsoft.OData.Client.DataServiceCollection<IosManagedAppProtection>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for iosManagedAppProtections in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("iosManagedAppProtections")]
        public Microsoft.OData.Client.DataServiceCollection<IosManagedAppProtection> IosManagedAppProtections
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._IosManagedAppProtections;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._IosManagedAppProtections = value;
                this.OnPropertyChanged("iosManagedAppProtections");
            }
        }
        /// <summary>
        /// Backing field for the androidManagedAppProtections property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<AndroidManagedAppProtection> _AndroidManagedAppProtections = new Microsoft.OData.Client.DataServiceCollection<AndroidManagedAppProtection>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for androidManagedAppProtections in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("androidManagedAppProtections")]
        public Microsoft.OData.Client.DataServiceCollection<AndroidManagedAppProtection> AndroidManagedAppProtections
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._AndroidManagedAppProtections;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._AndroidManagedAppProtections = value;
                this.OnPropertyChanged("androidManagedAppProtections");
            }
        }
        /// <summary>
        /// Backing field for the defaultManagedAppProtections property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<DefaultManagedAppProtection> _DefaultManagedAppProtections = new Microsoft.OData.Client.DataServiceCollection<DefaultManagedAppProtection>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for defaultManagedAppProtections in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("defaultManagedAppProtections")]
        public Microsoft.OData.Client.DataServiceCollection<DefaultManagedAppProtection> DefaultManagedAppProtections
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._DefaultManagedAppProtections;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._DefaultManagedAppProtections = value;
                this.OnPropertyChanged("defaultManagedAppProtections");
            }
        }
        /// <summary>
        /// Backing field for the targetedManagedAppConfigurations property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<TargetedManagedAppConfiguration> _TargetedManagedAppConfigurations = new Microsoft.OData.Client.DataServiceCollection<TargetedManagedAppConfiguration>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for targetedManagedAppConfigurations in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("targetedManagedAppConfigurations")]
        public Microsoft.OData.Client.DataServiceCollection<TargetedManagedAppConfiguration> TargetedManagedAppConfigurations
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._TargetedManagedAppConfigurations;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._TargetedManagedAppConfigurations = value;
                this.OnPropertyChanged("targetedManagedAppConfigurations");
            }
        }
        /// <summary>
        /// Backing field for the mdmWindowsInformationProtectionPolicies property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<MdmWindowsInformationProtectionPolicy> _MdmWindowsInformationProtectionPolicies = new Microsoft.OData.Client.DataServiceCollection<MdmWindowsInformationProtectionPolicy>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for mdmWindowsInformationProtectionPolicies in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("mdmWindowsInformationProtectionPolicies")]
        public Microsoft.OData.Client.DataServiceCollection<MdmWindowsInformationProtectionPolicy> MdmWindowsInformationProtectionPolicies
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._MdmWindowsInformationProtectionPolicies;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._MdmWindowsInformationProtectionPolicies = value;
                this.OnPropertyChanged("mdmWindowsInformationProtectionPolicies");
            }
        }
        /// <summary>
        /// Backing field for the windowsInformationProtectionPolicies property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<WindowsInformationProtectionPolicy> _WindowsInformationProtectionPolicies = new Microsoft.OData.Client.DataServiceCollection<WindowsInformationProtectionPolicy>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for windowsInformationProtectionPolicies in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("windowsInformationProtectionPolicies")]
        public Microsoft.OData.Client.DataServiceCollection<WindowsInformationProtectionPolicy> WindowsInformationProtectionPolicies
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._WindowsInformationProtectionPolicies;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._WindowsInformationProtectionPolicies = value;
                this.OnPropertyChanged("windowsInformationProtectionPolicies");
            }
        }
        /// <summary>
        /// Backing field for the managedAppRegistrations property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<ManagedAppRegistration> _ManagedAppRegistrations = new Microsoft.OData.Client.DataServiceCollection<ManagedAppRegistration>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for managedAppRegistrations in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("managedAppRegistrations")]
        public Microsoft.OData.Client.DataServiceCollection<ManagedAppRegistration> ManagedAppRegistrations
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._ManagedAppRegistrations;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._ManagedAppRegistrations = value;
                this.OnPropertyChanged("managedAppRegistrations");
            }
        }
        /// <summary>
        /// Backing field for the managedAppStatuses property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<ManagedAppStatus> _ManagedAppStatuses = new Microsoft.OData.Client.DataServiceCollection<ManagedAppStatus>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for managedAppStatuses in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("managedAppStatuses")]
        public Microsoft.OData.Client.DataServiceCollection<ManagedAppStatus> ManagedAppStatuses
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._ManagedAppStatuses;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._ManagedAppStatuses = value;
                this.OnPropertyChanged("managedAppStatuses");
            }
        }

        /// <summary>
        /// There are no comments for syncMicrosoftStoreForBusinessApps in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("syncMicrosoftStoreForBusinessApps")]
        public Microsoft.OData.Client.DataServiceActionQuery SyncMicrosoftStoreForBusinessApps()
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = base.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(base.Context, entityDescriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.syncMicrosoftStoreForBusinessApps");
        }
    }

    /// <summary>
    /// Class representing a query operation that results in a singleton target or a singleton property.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("managedEBookSingle")]
    public class ManagedEBookSingle : Microsoft.OData.Client.DataServiceQuerySingle<ManagedEBook>
    {
        /// <summary>
        /// Backing field for the Assignments property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceQuery<ManagedEBookAssignment> _Assignments;
        /// <summary>
        /// Backing field for the InstallSummary property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private EBookInstallSummarySingle _InstallSummary;
        /// <summary>
        /// Backing field for the DeviceStates property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceQuery<DeviceInstallState> _DeviceStates;
        /// <summary>
        /// Backing field for the UserStateSummary property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceQuery<UserInstallStateSummary> _UserStateSummary;

        /// <summary>
        /// Initialize a new TypedManagedEBookSingle object.
        /// </summary>
        public ManagedEBookSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

        /// <summary>
        /// Initialize a new TypedManagedEBookSingle object.
        /// </summary>
        public ManagedEBookSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initialize a new TypedManagedEBookSingle object.
        /// </summary>
        public ManagedEBookSingle(Microsoft.OData.Client.DataServiceQuerySingle<ManagedEBook> query) : 
                base(query)
        {
        }

        /// <summary>
        /// There are no comments for assignments in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("assignments")]
        public Microsoft.OData.Client.DataServiceQuery<ManagedEBookAssignment> Assignments
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Assignments == null))
                {
                    this._Assignments = base.Context.CreateQuery<ManagedEBookAssignment>(GetPath("assignments"));
                }
                return this._Assignments;
            }
        }
        /// <summary>
        /// There are no comments for installSummary in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("installSummary")]
        public EBookInstallSummarySingle InstallSummary
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._InstallSummary == null))
                {
                    this._InstallSummary = new EBookInstallSummarySingle(base.Context, GetPath("installSummary"));
                }
                return this._InstallSummary;
            }
        }
        /// <summary>
        /// There are no comments for deviceStates in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStates")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceInstallState> DeviceStates
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStates == null))
                {
                    this._DeviceStates = base.Context.CreateQuery<DeviceInstallState>(GetPath("deviceStates"));
                }
                return this._DeviceStates;
            }
        }
        /// <summary>
        /// There are no comments for userStateSummary in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("userStateSummary")]
        public Microsoft.OData.Client.DataServiceQuery<UserInstallStateSummary> UserStateSummary
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStateSummary == null))
                {
                    this._UserStateSummary = base.Context.CreateQuery<UserInstallStateSummary>(GetPath("userStateSummary"));
                }
                return this._UserStateSummary;
            }
        }
    }

    /// <summary>
    /// There are no comments for managedEBook in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("managedEBook")]
    public abstract class ManagedEBook : Entity
    {
        /// <summary>
        /// Backing field for the displayName property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private string _DisplayName;
        /// <summary>
        /// There are no comments for displayName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("displayName")]
        public string DisplayName
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._DisplayName;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._DisplayName = value;
                this.OnPropertyChanged("displayName");
            }
        }
        /// <summary>
        /// Backing field for the description property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private string _Description;
        /// <summary>
        /// There are no comments for description in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("description")]
        public string Description
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._Description;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._Description = value;
                this.OnPropertyChanged("description");
            }
        }
        /// <summary>
        /// Backing field for the publisher property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private string _Publisher;
        /// <summary>
        /// There are no comments for publisher in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("publisher")]
        public string Publisher
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._Publisher;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._Publisher = value;
                this.OnPropertyChanged("publisher");
            }
        }
        /// <summary>
        /// Backing field for the publishedDateTime property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private System.DateTimeOffset _PublishedDateTime;
        /// <summary>
        /// There are no comments for publishedDateTime in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("publishedDateTime")]
        public System.DateTimeOffset PublishedDateTime
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._PublishedDateTime;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._PublishedDateTime = value;
                this.OnPropertyChanged("publishedDateTime");
            }
        }
        /// <summary>
        /// Backing field for the largeCover property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private MimeContent _LargeCover;
        /// <summary>
        /// There are no comments for largeCover in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("largeCover")]
        public MimeContent LargeCover
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._LargeCover;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._LargeCover = value;
                this.OnPropertyChanged("largeCover");
            }
        }
        /// <summary>
        /// Backing field for the createdDateTime property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private System.DateTimeOffset _CreatedDateTime;
        /// <summary>
        /// There are no comments for createdDateTime in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("createdDateTime")]
        public System.DateTimeOffset CreatedDateTime
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._CreatedDateTime;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._CreatedDateTime = value;
                this.OnPropertyChanged("createdDateTime");
            }
        }
        /// <summary>
        /// Backing field for the lastModifiedDateTime property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private System.DateTimeOffset _LastModifiedDateTime;
        /// <summary>
        /// There are no comments for lastModifiedDateTime in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("lastModifiedDateTime")]
        public System.DateTimeOffset LastModifiedDateTime
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._LastModifiedDateTime;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._LastModifiedDateTime = value;
                this.OnPropertyChanged("lastModifiedDateTime");
            }
        }
        /// <summary>
        /// Backing field for the informationUrl property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private string _InformationUrl;
        /// <summary>
        /// There are no comments for informationUrl in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("informationUrl")]
        public string InformationUrl
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._InformationUrl;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._InformationUrl = value;
                this.OnPropertyChanged("informationUrl");
            }
        }
        /// <summary>
        /// Backing field for the privacyInformationUrl property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private string _PrivacyInformationUrl;
        /// <summary>
        /// There are no comments for privacyInformationUrl in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("privacyInformationUrl")]
        public string PrivacyInformationUrl
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._PrivacyInformationUrl;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._PrivacyInformationUrl = value;
                this.OnPropertyChanged("privacyInformationUrl");
            }
        }

        /// <summary>
        /// Backing field for the assignments property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<ManagedEBookAssignment> _Assignments = new Microsoft.OData.Client.DataServiceCollection<ManagedEBookAssignment>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for assignments in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("assignments")]
        public Microsoft.OData.Client.DataServiceCollection<ManagedEBookAssignment> Assignments
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._Assignments;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._Assignments = value;
                this.OnPropertyChanged("assignments");
            }
        }
        /// <summary>
        /// Backing field for the installSummary property.
        /// </summary>
    	[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
    	private EBookInstallSummary _InstallSummary;
        /// <summary>
        /// There are no comments for installSummary in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("installSummary")]
        public EBookInstallSummary InstallSummary
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._InstallSummary;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._InstallSummary = value;
                this.OnPropertyChanged("installSummary");
            }
        }
        /// <summary>
        /// Backing field for the deviceStates property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<DeviceInstallState> _DeviceStates = new Microsoft.OData.Client.DataServiceCollection<DeviceInstallState>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for deviceStates in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStates")]
        public Microsoft.OData.Client.DataServiceCollection<DeviceInstallState> DeviceStates
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._DeviceStates;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._DeviceStates = value;
                this.OnPropertyChanged("deviceStates");
            }
        }
        /// <summary>
        /// Backing field for the userStateSummary property.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Microsoft.OData.Client.DataServiceCollection<UserInstallStateSummary> _UserStateSummary = new Microsoft.OData.Client.DataServiceCollection<UserInstallStateSummary>(null, Microsoft.OData.Client.TrackingMode.None);
        /// <summary>
        /// There are no comments for userStateSummary in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("userStateSummary")]
        public Microsoft.OData.Client.DataServiceCollection<UserInstallStateSummary> UserStateSummary
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            get
            {
                return this._UserStateSummary;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            set
            {
                this._UserStateSummary = value;
                this.OnPropertyChanged("userStateSummary");
            }
        }

        /// <summary>
        /// There are no comments for Microsoft.Graph.assign in the schema.
        /// </summary>
        /// <param name="managedEBookAssignments">New value of the "managedEBookAssignments" parameter.</param>
        [Microsoft.OData.Client.OriginalNameAttribute("assign")]
        public Microsoft.OData.Client.DataServiceActionQuery Assign(System.Collections.Generic.ICollection<ManagedEBookAssignment> managedEBookAssignments)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = base.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null)
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(base.Context, entityDescriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.assign", new Microsoft.OData.Client.BodyOperationParameter("managedEBookAssignments", managedEBookAssignments));
        }
    }
}
