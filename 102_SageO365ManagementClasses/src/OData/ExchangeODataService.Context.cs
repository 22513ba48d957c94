namespace Sage.O365Management.Classes.OData {
    /// <summary>
    /// There are no comments for WindowsPhone81GeneralConfiguration in the schema.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("windowsPhone81GeneralConfiguration")]
    public class WindowsPhone81GeneralConfiguration : DeviceConfiguration {
        /// <summary>
        /// Create a new WindowsPhone81GeneralConfiguration object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="lastModifiedDateTime">Initial value of lastModifiedDateTime.</param>
        /// <param name="createdDateTime">Initial value of createdDateTime.</param>
        /// <param name="displayName">Initial value of displayName.</param>
        /// <param name="version">Initial value of version.</param>
        /// <param name="applyOnlyToWindowsPhone81">Initial value of applyOnlyToWindowsPhone81.</param>
        /// <param name="appsBlockCopyPaste">Initial value of appsBlockCopyPaste.</param>
        /// <param name="bluetoothBlocked">Initial value of bluetoothBlocked.</param>
        /// <param name="cameraBlocked">Initial value of cameraBlocked.</param>
        /// <param name="cellularBlockWifiTethering">Initial value of cellularBlockWifiTethering.</param>
        /// <param name="compliantAppListType">Initial value of compliantAppListType.</param>
        /// <param name="diagnosticDataBlockSubmission">Initial value of diagnosticDataBlockSubmission.</param>
        /// <param name="emailBlockAddingAccounts">Initial value of emailBlockAddingAccounts.</param>
        /// <param name="locationServicesBlocked">Initial value of locationServicesBlocked.</param>
        /// <param name="microsoftAccountBlocked">Initial value of microsoftAccountBlocked.</param>
        /// <param name="nfcBlocked">Initial value of nfcBlocked.</param>
        /// <param name="passwordBlockSimple">Initial value of passwordBlockSimple.</param>
        /// <param name="passwordRequiredType">Initial value of passwordRequiredType.</param>
        /// <param name="passwordRequired">Initial value of passwordRequired.</param>
        /// <param name="screenCaptureBlocked">Initial value of screenCaptureBlocked.</param>
        /// <param name="storageBlockRemovableStorage">Initial value of storageBlockRemovableStorage.</param>
        /// <param name="storageRequireEncryption">Initial value of storageRequireEncryption.</param>
        /// <param name="webBrowserBlocked">Initial value of webBrowserBlocked.</param>
        /// <param name="wifiBlocked">Initial value of wifiBlocked.</param>
        /// <param name="wifiBlockAutomaticConnectHotspots">Initial value of wifiBlockAutomaticConnectHotspots.</param>
        /// <param name="wifiBlockHotspotReporting">Initial value of wifiBlockHotspotReporting.</param>
        /// <param name="windowsStoreBlocked">Initial value of windowsStoreBlocked.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WindowsPhone81GeneralConfiguration CreateWindowsPhone81GeneralConfiguration(global::System.String ID, global::System.DateTimeOffset lastModifiedDateTime, global::System.DateTimeOffset createdDateTime, global::System.String displayName, global::System.Int32 version, global::System.Boolean applyOnlyToWindowsPhone81, global::System.Boolean appsBlockCopyPaste, global::System.Boolean bluetoothBlocked, global::System.Boolean cameraBlocked, global::System.Boolean cellularBlockWifiTethering, global::Sage.O365Management.Classes.OData.AppListType compliantAppListType, global::System.Boolean diagnosticDataBlockSubmission, global::System.Boolean emailBlockAddingAccounts, global::System.Boolean locationServicesBlocked, global::System.Boolean microsoftAccountBlocked, global::System.Boolean nfcBlocked, global::System.Boolean passwordBlockSimple, global::Sage.O365Management.Classes.OData.RequiredPasswordType passwordRequiredType, global::System.Boolean passwordRequired, global::System.Boolean screenCaptureBlocked, global::System.Boolean storageBlockRemovableStorage, global::System.Boolean storageRequireEncryption, global::System.Boolean webBrowserBlocked, global::System.Boolean wifiBlocked, global::System.Boolean wifiBlockAutomaticConnectHotspots, global::System.Boolean wifiBlockHotspotReporting, global::System.Boolean windowsStoreBlocked) {
            return new WindowsPhone81GeneralConfiguration() {
                Id = ID,
                LastModifiedDateTime = lastModifiedDateTime,
                CreatedDateTime = createdDateTime,
                DisplayName = displayName,
                Version = version,
                ApplyOnlyToWindowsPhone81 = applyOnlyToWindowsPhone81,
                AppsBlockCopyPaste = appsBlockCopyPaste,
                BluetoothBlocked = bluetoothBlocked,
                CameraBlocked = cameraBlocked,
                CellularBlockWifiTethering = cellularBlockWifiTethering,
                CompliantAppListType = compliantAppListType,
                DiagnosticDataBlockSubmission = diagnosticDataBlockSubmission,
                EmailBlockAddingAccounts = emailBlockAddingAccounts,
                LocationServicesBlocked = locationServicesBlocked,
                MicrosoftAccountBlocked = microsoftAccountBlocked,
                NfcBlocked = nfcBlocked,
                PasswordBlockSimple = passwordBlockSimple,
                PasswordRequiredType = passwordRequiredType,
                PasswordRequired = passwordRequired,
                ScreenCaptureBlocked = screenCaptureBlocked,
                StorageBlockRemovableStorage = storageBlockRemovableStorage,
                StorageRequireEncryption = storageRequireEncryption,
                WebBrowserBlocked = webBrowserBlocked,
                WifiBlocked = wifiBlocked,
                WifiBlockAutomaticConnectHotspots = wifiBlockAutomaticConnectHotspots,
                WifiBlockHotspotReporting = wifiBlockHotspotReporting,
                WindowsStoreBlocked = windowsStoreBlocked,
            };
        }
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.applyOnlyToWindowsPhone81 in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("applyOnlyToWindowsPhone81")]
        public bool ApplyOnlyToWindowsPhone81 {
            get {
                return this._ApplyOnlyToWindowsPhone81;
            }
            set {
                this._ApplyOnlyToWindowsPhone81 = value;
                this.OnPropertyChanged("applyOnlyToWindowsPhone81");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _ApplyOnlyToWindowsPhone81;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.appsBlockCopyPaste in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("appsBlockCopyPaste")]
        public bool AppsBlockCopyPaste {
            get {
                return this._AppsBlockCopyPaste;
            }
            set {
                this._AppsBlockCopyPaste = value;
                this.OnPropertyChanged("appsBlockCopyPaste");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _AppsBlockCopyPaste;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.bluetoothBlocked in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("bluetoothBlocked")]
        public bool BluetoothBlocked {
            get {
                return this._BluetoothBlocked;
            }
            set {
                this._BluetoothBlocked = value;
                this.OnPropertyChanged("bluetoothBlocked");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _BluetoothBlocked;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.cameraBlocked in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("cameraBlocked")]
        public bool CameraBlocked {
            get {
                return this._CameraBlocked;
            }
            set {
                this._CameraBlocked = value;
                this.OnPropertyChanged("cameraBlocked");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _CameraBlocked;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.cellularBlockWifiTethering in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("cellularBlockWifiTethering")]
        public bool CellularBlockWifiTethering {
            get {
                return this._CellularBlockWifiTethering;
            }
            set {
                this._CellularBlockWifiTethering = value;
                this.OnPropertyChanged("cellularBlockWifiTethering");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _CellularBlockWifiTethering;
        /// <summary>
        /// There are no comments for WindowsPhone81GeneralConfiguration.compliantAppsList in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("compliantAppsList")]
        public System.Collections.ObjectModel.ObservableCollection<AppListItem> CompliantAppsList {
            get {
                return this._CompliantAppsList;
            }
            set {
                this._CompliantAppsList = value;
                this.OnPropertyChanged("compliantAppsList");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<AppListItem> _CompliantAppsList = new System.Collections.ObjectModel.ObservableCollection<AppListItem>();
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.compliantAppListType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("compliantAppListType")]
        public Sage.O365Management.Classes.OData.AppListType CompliantAppListType {
            get {
                return this._CompliantAppListType;
            }
            set {
                this._CompliantAppListType = value;
                this.OnPropertyChanged("compliantAppListType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private AppListType _CompliantAppListType;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.diagnosticDataBlockSubmission in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("diagnosticDataBlockSubmission")]
        public bool DiagnosticDataBlockSubmission {
            get {
                return this._DiagnosticDataBlockSubmission;
            }
            set {
                this._DiagnosticDataBlockSubmission = value;
                this.OnPropertyChanged("diagnosticDataBlockSubmission");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _DiagnosticDataBlockSubmission;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.emailBlockAddingAccounts in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("emailBlockAddingAccounts")]
        public bool EmailBlockAddingAccounts {
            get {
                return this._EmailBlockAddingAccounts;
            }
            set {
                this._EmailBlockAddingAccounts = value;
                this.OnPropertyChanged("emailBlockAddingAccounts");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _EmailBlockAddingAccounts;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.locationServicesBlocked in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("locationServicesBlocked")]
        public bool LocationServicesBlocked {
            get {
                return this._LocationServicesBlocked;
            }
            set {
                this._LocationServicesBlocked = value;
                this.OnPropertyChanged("locationServicesBlocked");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _LocationServicesBlocked;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.microsoftAccountBlocked in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("microsoftAccountBlocked")]
        public bool MicrosoftAccountBlocked {
            get {
                return this._MicrosoftAccountBlocked;
            }
            set {
                this._MicrosoftAccountBlocked = value;
                this.OnPropertyChanged("microsoftAccountBlocked");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _MicrosoftAccountBlocked;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.nfcBlocked in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("nfcBlocked")]
        public bool NfcBlocked {
            get {
                return this._NfcBlocked;
            }
            set {
                this._NfcBlocked = value;
                this.OnPropertyChanged("nfcBlocked");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _NfcBlocked;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.passwordBlockSimple in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordBlockSimple")]
        public bool PasswordBlockSimple {
            get {
                return this._PasswordBlockSimple;
            }
            set {
                this._PasswordBlockSimple = value;
                this.OnPropertyChanged("passwordBlockSimple");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _PasswordBlockSimple;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.passwordExpirationDays in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordExpirationDays")]
        public global::System.Nullable<int> PasswordExpirationDays {
            get {
                return this._PasswordExpirationDays;
            }
            set {
                this._PasswordExpirationDays = value;
                this.OnPropertyChanged("passwordExpirationDays");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Nullable<int> _PasswordExpirationDays;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.passwordMinimumLength in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordMinimumLength")]
        public global::System.Nullable<int> PasswordMinimumLength {
            get {
                return this._PasswordMinimumLength;
            }
            set {
                this._PasswordMinimumLength = value;
                this.OnPropertyChanged("passwordMinimumLength");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Nullable<int> _PasswordMinimumLength;
        /// <summary>
        /// There are no comments for
        /// windowsPhone81GeneralConfiguration.passwordMinutesOfInactivityBeforeScreenTimeout
        /// in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordMinutesOfInactivityBeforeScreenTimeout")]
        public global::System.Nullable<int> PasswordMinutesOfInactivityBeforeScreenTimeout {
            get {
                return this._PasswordMinutesOfInactivityBeforeScreenTimeout;
            }
            set {
                this._PasswordMinutesOfInactivityBeforeScreenTimeout = value;
                this.OnPropertyChanged("passwordMinutesOfInactivityBeforeScreenTimeout");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Nullable<int> _PasswordMinutesOfInactivityBeforeScreenTimeout;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.passwordMinimumCharacterSetCount in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordMinimumCharacterSetCount")]
        public global::System.Nullable<int> PasswordMinimumCharacterSetCount {
            get {
                return this._PasswordMinimumCharacterSetCount;
            }
            set {
                this._PasswordMinimumCharacterSetCount = value;
                this.OnPropertyChanged("passwordMinimumCharacterSetCount");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Nullable<int> _PasswordMinimumCharacterSetCount;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.passwordPreviousPasswordBlockCount in the
        /// schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordPreviousPasswordBlockCount")]
        public global::System.Nullable<int> PasswordPreviousPasswordBlockCount {
            get {
                return this._PasswordPreviousPasswordBlockCount;
            }
            set {
                this._PasswordPreviousPasswordBlockCount = value;
                this.OnPropertyChanged("passwordPreviousPasswordBlockCount");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Nullable<int> _PasswordPreviousPasswordBlockCount;
        /// <summary>
        /// There are no comments for
        /// windowsPhone81GeneralConfiguration.passwordSignInFailureCountBeforeFactoryReset in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordSignInFailureCountBeforeFactoryReset")]
        public global::System.Nullable<int> PasswordSignInFailureCountBeforeFactoryReset {
            get {
                return this._PasswordSignInFailureCountBeforeFactoryReset;
            }
            set {
                this._PasswordSignInFailureCountBeforeFactoryReset = value;
                this.OnPropertyChanged("passwordSignInFailureCountBeforeFactoryReset");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Nullable<int> _PasswordSignInFailureCountBeforeFactoryReset;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.passwordRequiredType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordRequiredType")]
        public Sage.O365Management.Classes.OData.RequiredPasswordType PasswordRequiredType {
            get {
                return this._PasswordRequiredType;
            }
            set {
                this._PasswordRequiredType = value;
                this.OnPropertyChanged("passwordRequiredType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private RequiredPasswordType _PasswordRequiredType;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.passwordRequired in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordRequired")]
        public bool PasswordRequired {
            get {
                return this._PasswordRequired;
            }
            set {
                this._PasswordRequired = value;
                this.OnPropertyChanged("passwordRequired");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _PasswordRequired;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.screenCaptureBlocked in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("screenCaptureBlocked")]
        public bool ScreenCaptureBlocked {
            get {
                return this._ScreenCaptureBlocked;
            }
            set {
                this._ScreenCaptureBlocked = value;
                this.OnPropertyChanged("screenCaptureBlocked");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _ScreenCaptureBlocked;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.storageBlockRemovableStorage in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("storageBlockRemovableStorage")]
        public bool StorageBlockRemovableStorage {
            get {
                return this._StorageBlockRemovableStorage;
            }
            set {
                this._StorageBlockRemovableStorage = value;
                this.OnPropertyChanged("storageBlockRemovableStorage");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _StorageBlockRemovableStorage;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.storageRequireEncryption in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("storageRequireEncryption")]
        public bool StorageRequireEncryption {
            get {
                return this._StorageRequireEncryption;
            }
            set {
                this._StorageRequireEncryption = value;
                this.OnPropertyChanged("storageRequireEncryption");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _StorageRequireEncryption;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.webBrowserBlocked in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("webBrowserBlocked")]
        public bool WebBrowserBlocked {
            get {
                return this._WebBrowserBlocked;
            }
            set {
                this._WebBrowserBlocked = value;
                this.OnPropertyChanged("webBrowserBlocked");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _WebBrowserBlocked;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.wifiBlocked in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("wifiBlocked")]
        public bool WifiBlocked {
            get {
                return this._WifiBlocked;
            }
            set {
                this._WifiBlocked = value;
                this.OnPropertyChanged("wifiBlocked");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _WifiBlocked;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.wifiBlockAutomaticConnectHotspots in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("wifiBlockAutomaticConnectHotspots")]
        public bool WifiBlockAutomaticConnectHotspots {
            get {
                return this._WifiBlockAutomaticConnectHotspots;
            }
            set {
                this._WifiBlockAutomaticConnectHotspots = value;
                this.OnPropertyChanged("wifiBlockAutomaticConnectHotspots");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _WifiBlockAutomaticConnectHotspots;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.wifiBlockHotspotReporting in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("wifiBlockHotspotReporting")]
        public bool WifiBlockHotspotReporting {
            get {
                return this._WifiBlockHotspotReporting;
            }
            set {
                this._WifiBlockHotspotReporting = value;
                this.OnPropertyChanged("wifiBlockHotspotReporting");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _WifiBlockHotspotReporting;
        /// <summary>
        /// There are no comments for windowsPhone81GeneralConfiguration.windowsStoreBlocked in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("windowsStoreBlocked")]
        public bool WindowsStoreBlocked {
            get {
                return this._WindowsStoreBlocked;
            }
            set {
                this._WindowsStoreBlocked = value;
                this.OnPropertyChanged("windowsStoreBlocked");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _WindowsStoreBlocked;
    }

    /// <summary>
    /// There are no comments for windows10TeamGeneralConfigurationSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("windows10TeamGeneralConfigurationSingle")]
    public class Windows10TeamGeneralConfigurationSingle : global::Microsoft.OData.Client.DataServiceQuerySingle<Windows10TeamGeneralConfiguration> {

        /// <summary>
        /// Initialize a new Windows10TeamGeneralConfigurationSingle object.
        /// </summary>
        public Windows10TeamGeneralConfigurationSingle(global::Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path) {
        }

        /// <summary>
        /// Initialize a new Windows10TeamGeneralConfigurationSingle object.
        /// </summary>
        public Windows10TeamGeneralConfigurationSingle(global::Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable) {
        }

        /// <summary>
        /// Initialize a new Windows10TeamGeneralConfigurationSingle object.
        /// </summary>
        public Windows10TeamGeneralConfigurationSingle(global::Microsoft.OData.Client.DataServiceQuerySingle<Windows10TeamGeneralConfiguration> query) : 
                base(query) {
        }

        /// <summary>
        /// There are no comments for Property assignments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("assignments")]
        public global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationAssignment> Assignments {
            get {
                if (!this.IsComposable) {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Assignments == null)) {
                    this._Assignments = this.Context.CreateQuery<DeviceConfigurationAssignment>(this.GetPath("assignments"));
                }
                return this._Assignments;
            }
        }

        /// <summary>
        /// There are no comments for Property deviceStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatuses")]
        public global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationDeviceStatus> DeviceStatuses {
            get {
                if (!this.IsComposable) {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatuses == null)) {
                    this._DeviceStatuses = this.Context.CreateQuery<DeviceConfigurationDeviceStatus>(this.GetPath("deviceStatuses"));
                }
                return this._DeviceStatuses;
            }
        }

        /// <summary>
        /// There are no comments for Property userStatuses in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatuses")]
        public global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationUserStatus> UserStatuses {
            get {
                if (!this.IsComposable) {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatuses == null)) {
                    this._UserStatuses = this.Context.CreateQuery<DeviceConfigurationUserStatus>(this.GetPath("userStatuses"));
                }
                return this._UserStatuses;
            }
        }

        /// <summary>
        /// There are no comments for Property deviceStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatusOverview")]
        public DeviceConfigurationDeviceOverviewSingle DeviceStatusOverview {
            get {
                if (!this.IsComposable) {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatusOverview == null)) {
                    this._DeviceStatusOverview = new DeviceConfigurationDeviceOverviewSingle(this.Context, this.GetPath("deviceStatusOverview"));
                }
                return this._DeviceStatusOverview;
            }
        }

        /// <summary>
        /// There are no comments for Property userStatusOverview in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatusOverview")]
        public DeviceConfigurationUserOverviewSingle UserStatusOverview {
            get {
                if (!this.IsComposable) {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatusOverview == null)) {
                    this._UserStatusOverview = new DeviceConfigurationUserOverviewSingle(this.Context, this.GetPath("userStatusOverview"));
                }
                return this._UserStatusOverview;
            }
        }

        /// <summary>
        /// There are no comments for Property deviceSettingStateSummaries in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceSettingStateSummaries")]
        public global::Microsoft.OData.Client.DataServiceQuery<SettingStateDeviceSummary> DeviceSettingStateSummaries {
            get {
                if (!this.IsComposable) {
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceSettingStateSummaries == null)) {
                    this._DeviceSettingStateSummaries = this.Context.CreateQuery<SettingStateDeviceSummary>(this.GetPath("deviceSettingStateSummaries"));
                }
                return this._DeviceSettingStateSummaries;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationAssignment> _Assignments;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationDeviceStatus> _DeviceStatuses;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DeviceConfigurationUserStatus> _UserStatuses;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceConfigurationDeviceOverviewSingle _DeviceStatusOverview;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceConfigurationUserOverviewSingle _UserStatusOverview;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<SettingStateDeviceSummary> _DeviceSettingStateSummaries;
    }
}
