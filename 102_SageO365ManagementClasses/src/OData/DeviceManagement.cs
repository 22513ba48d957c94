using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Microsoft.OData.Client;
using Microsoft.OData.Edm;


namespace Sage.O365Management.Classes.OData {
    /// <summary>
    /// There are no comments for AndroidWorkProfileCompliancePolicy in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("androidWorkProfileCompliancePolicy")]
    public class AndroidWorkProfileCompliancePolicy : DeviceCompliancePolicy {
        /// <summary>
        /// Non-nullable Property PasswordRequired of the Android Work Profile
        /// Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _PasswordRequired;
        
        /// <summary>
        /// Minimum password length.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<int> _PasswordMinimumLength;
        
        /// <summary>
        /// Required password type. Possible values are: deviceDefault,
        /// required, numeric, numericComplex, alphabetical, alphanumeric,
        /// alphanumericWithSymbols, lowSecurityBiometric, or
        /// customPassword.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private AndroidRequiredPasswordType _PasswordRequiredType;
        
        /// <summary>
        /// Minimum number of minutes before causing the device to become
        /// passcode locked.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<int> _PasswordMinutesOfInactivityBeforeLock;
        
        /// <summary>
        /// The password exriation in days.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<int> _PasswordExpirationDays;
        
        /// <summary>
        /// Number of previous passwords that cannot be reused.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<int> _PasswordPreviousPasswordBlockCount;
        
        /// <summary>
        /// Non-nullable Property SecurityPreventInstallAppsFromUnknownSources of
        /// the Android Work Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _SecurityPreventInstallAppsFromUnknownSources;
        
        /// <summary>
        /// Non-nullable Property SecurityDisableUsbDebugging of the Android Work
        /// Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _SecurityDisableUsbDebugging;
        
        /// <summary>
        /// Non-nullable Property SecurityRequireVerifyApps of the Android Work
        /// Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _SecurityRequireVerifyApps;
        
        /// <summary>
        /// Non-nullable Property DeviceThreatProtectionEnabled of the Android
        /// Work Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _DeviceThreatProtectionEnabled;
        
        /// <summary>
        /// Non-nullable Property DeviceThreatProtectionRequiredSecurityLevel of
        /// the Android Work Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceThreatProtectionLevel _DeviceThreatProtectionRequiredSecurityLevel;
        
        /// <summary>
        /// Non-nullable Property SecurityBlockJailbrokenDevices of the Android
        /// Work Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _SecurityBlockJailbrokenDevices;
        
        /// <summary>
        /// The minimum operating system version for an Android mobile device.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _OsMinimumVersion;
        
        /// <summary>
        /// The maximum operating system version for an Android mobile device.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _OsMaximumVersion;
        
        /// <summary>
        /// Non-nullable Property MinAndroidSecurityPatchLevel of the Android Work
        /// Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _MinAndroidSecurityPatchLevel;
        
        /// <summary>
        /// Non-nullable Property StorageRequireEncryption of the Android Work
        /// Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _StorageRequireEncryption;
        
        /// <summary>
        /// Non-nullable Property SecurityRequireSafetyNetAttestationBasicIntegrity
        /// of the Android Work Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _SecurityRequireSafetyNetAttestationBasicIntegrity;
        
        /// <summary>
        /// Non-nullable Property SecurityRequireSafetyNetAttestationCertifiedDevice
        /// of the Android Work Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _SecurityRequireSafetyNetAttestationCertifiedDevice;
        
        /// <summary>
        /// Non-nullable Property SecurityRequireGooglePlayServices of the Android
        /// Work Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _SecurityRequireGooglePlayServices;
        
        /// <summary>
        /// Non-nullable Property SecurityRequireUpToDateSecurityProviders of the
        /// Android Work Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _SecurityRequireUpToDateSecurityProviders;
        
        /// <summary>
        /// Non-nullable Property SecurityRequireCompanyPortalAppIntegrity of the
        /// Android Work Profile Compliance Policy.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _SecurityRequireCompanyPortalAppIntegrity;

        /// <summary>
        /// Create a new AndroidWorkProfileCompliancePolicy object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="createdDateTime">Initial value of createdDateTime.</param>
        /// <param name="lastModifiedDateTime">Initial value of
        /// lastModifiedDateTime.</param>
        /// <param name="displayName">Initial value of displayName.</param>
        /// <param name="version">Initial value of version.</param>
        /// <param name="passwordRequired">Initial value of
        /// passwordRequired.</param>
        /// <param name="passwordRequiredType">Initial value of
        /// passwordRequiredType.</param>
        /// <param name="securityPreventInstallAppsFromUnknownSources">Initial
        /// value of securityPreventInstallAppsFromUnknownSources.</param>
        /// <param name="securityDisableUsbDebugging">Initial value of
        /// securityDisableUsbDebugging.</param>
        /// <param name="securityRequireVerifyApps">Initial value of
        /// securityRequireVerifyApps.</param>
        /// <param name="deviceThreatProtectionEnabled">Initial value of
        /// deviceThreatProtectionEnabled.</param>
        /// <param name="deviceThreatProtectionRequiredSecurityLevel">Initial
        /// value of deviceThreatProtectionRequiredSecurityLevel.</param>
        /// <param name="securityBlockJailbrokenDevices">Initial value of
        /// securityBlockJailbrokenDevices.</param>
        /// <param name="storageRequireEncryption">Initial value of
        /// storageRequireEncryption.</param>
        /// <param name="securityRequireSafetyNetAttestationBasicIntegrity">Initial
        /// value of
        /// securityRequireSafetyNetAttestationBasicIntegrity.</param>
        /// <param name="securityRequireSafetyNetAttestationCertifiedDevice">Initial
        /// value of
        /// securityRequireSafetyNetAttestationCertifiedDevice.</param>
        /// <param name="securityRequireGooglePlayServices">Initial value of
        /// securityRequireGooglePlayServices.</param>
        /// <param name="securityRequireUpToDateSecurityProviders">Initial value
        /// of securityRequireUpToDateSecurityProviders.</param>
        /// <param name="securityRequireCompanyPortalAppIntegrity">Initial value
        /// of securityRequireCompanyPortalAppIntegrity.</param>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static AndroidWorkProfileCompliancePolicy CreateAndroidWorkProfileCompliancePolicy(string ID, global::System.DateTimeOffset createdDateTime, global::System.DateTimeOffset lastModifiedDateTime, string displayName, int version, bool passwordRequired, AndroidRequiredPasswordType passwordRequiredType, bool securityPreventInstallAppsFromUnknownSources, bool securityDisableUsbDebugging, bool securityRequireVerifyApps, bool deviceThreatProtectionEnabled, DeviceThreatProtectionLevel deviceThreatProtectionRequiredSecurityLevel, bool securityBlockJailbrokenDevices, bool storageRequireEncryption, bool securityRequireSafetyNetAttestationBasicIntegrity, bool securityRequireSafetyNetAttestationCertifiedDevice, bool securityRequireGooglePlayServices, bool securityRequireUpToDateSecurityProviders, bool securityRequireCompanyPortalAppIntegrity) {
            AndroidWorkProfileCompliancePolicy androidWorkProfileCompliancePolicy = new AndroidWorkProfileCompliancePolicy();
            androidWorkProfileCompliancePolicy.Id = ID;
            androidWorkProfileCompliancePolicy.CreatedDateTime = createdDateTime;
            androidWorkProfileCompliancePolicy.LastModifiedDateTime = lastModifiedDateTime;
            androidWorkProfileCompliancePolicy.DisplayName = displayName;
            androidWorkProfileCompliancePolicy.Version = version;
            androidWorkProfileCompliancePolicy.PasswordRequired = passwordRequired;
            androidWorkProfileCompliancePolicy.PasswordRequiredType = passwordRequiredType;
            androidWorkProfileCompliancePolicy.SecurityPreventInstallAppsFromUnknownSources = securityPreventInstallAppsFromUnknownSources;
            androidWorkProfileCompliancePolicy.SecurityDisableUsbDebugging = securityDisableUsbDebugging;
            androidWorkProfileCompliancePolicy.SecurityRequireVerifyApps = securityRequireVerifyApps;
            androidWorkProfileCompliancePolicy.DeviceThreatProtectionEnabled = deviceThreatProtectionEnabled;
            androidWorkProfileCompliancePolicy.DeviceThreatProtectionRequiredSecurityLevel = deviceThreatProtectionRequiredSecurityLevel;
            androidWorkProfileCompliancePolicy.SecurityBlockJailbrokenDevices = securityBlockJailbrokenDevices;
            androidWorkProfileCompliancePolicy.StorageRequireEncryption = storageRequireEncryption;
            androidWorkProfileCompliancePolicy.SecurityRequireSafetyNetAttestationBasicIntegrity = securityRequireSafetyNetAttestationBasicIntegrity;
            androidWorkProfileCompliancePolicy.SecurityRequireSafetyNetAttestationCertifiedDevice = securityRequireSafetyNetAttestationCertifiedDevice;
            androidWorkProfileCompliancePolicy.SecurityRequireGooglePlayServices = securityRequireGooglePlayServices;
            androidWorkProfileCompliancePolicy.SecurityRequireUpToDateSecurityProviders = securityRequireUpToDateSecurityProviders;
            androidWorkProfileCompliancePolicy.SecurityRequireCompanyPortalAppIntegrity = securityRequireCompanyPortalAppIntegrity;
            return androidWorkProfileCompliancePolicy;
        }
        /// <summary>
        /// There are no comments for Property passwordRequired in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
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
        /// <summary>
        /// There are no comments for Property passwordMinimumLength in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordMinimumLength")]
        public System.Nullable<int> PasswordMinimumLength {
            get {
                return this._PasswordMinimumLength;
            }
            set {
                this._PasswordMinimumLength = value;
                this.OnPropertyChanged("passwordMinimumLength");
            }
        }
        /// <summary>
        /// There are no comments for Property passwordRequiredType in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordRequiredType")]
        public AndroidRequiredPasswordType PasswordRequiredType {
            get {
                return this._PasswordRequiredType;
            }
            set {
                this._PasswordRequiredType = value;
                this.OnPropertyChanged("passwordRequiredType");
            }
        }
        /// <summary>
        /// There are no comments for Property passwordMinutesOfInactivityBeforeLock
        /// in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordMinutesOfInactivityBeforeLock")]
        public System.Nullable<int> PasswordMinutesOfInactivityBeforeLock {
            get {
                return this._PasswordMinutesOfInactivityBeforeLock;
            }
            set {
                this._PasswordMinutesOfInactivityBeforeLock = value;
                this.OnPropertyChanged("passwordMinutesOfInactivityBeforeLock");
            }
        }
        /// <summary>
        /// There are no comments for Property passwordExpirationDays in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordExpirationDays")]
        public System.Nullable<int> PasswordExpirationDays {
            get {
                return this._PasswordExpirationDays;
            }
            set {
                this._PasswordExpirationDays = value;
                this.OnPropertyChanged("passwordExpirationDays");
            }
        }
        /// <summary>
        /// There are no comments for Property passwordPreviousPasswordBlockCount
        /// in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("passwordPreviousPasswordBlockCount")]
        public System.Nullable<int> PasswordPreviousPasswordBlockCount {
            get {
                return this._PasswordPreviousPasswordBlockCount;
            }
            set {
                this._PasswordPreviousPasswordBlockCount = value;
                this.OnPropertyChanged("passwordPreviousPasswordBlockCount");
            }
        }
        /// <summary>
        /// There are no comments for Property securityPreventInstallAppsFromUnknownSources
        /// in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("securityPreventInstallAppsFromUnknownSources")]
        public bool SecurityPreventInstallAppsFromUnknownSources {
            get {
                return this._SecurityPreventInstallAppsFromUnknownSources;
            }
            set {
                this._SecurityPreventInstallAppsFromUnknownSources = value;
                this.OnPropertyChanged("securityPreventInstallAppsFromUnknownSources");
            }
        }
        /// <summary>
        /// There are no comments for Property securityDisableUsbDebugging in the
        /// schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("securityDisableUsbDebugging")]
        public bool SecurityDisableUsbDebugging {
            get {
                return this._SecurityDisableUsbDebugging;
            }
            set {
                this._SecurityDisableUsbDebugging = value;
                this.OnPropertyChanged("securityDisableUsbDebugging");
            }
        }
        /// <summary>
        /// There are no comments for Property securityRequireVerifyApps in the
        /// schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("securityRequireVerifyApps")]
        public bool SecurityRequireVerifyApps {
            get {
                return this._SecurityRequireVerifyApps;
            }
            set {
                this._SecurityRequireVerifyApps = value;
                this.OnPropertyChanged("securityRequireVerifyApps");
            }
        }
        /// <summary>
        /// There are no comments for Property deviceThreatProtectionEnabled in the
        /// schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceThreatProtectionEnabled")]
        public bool DeviceThreatProtectionEnabled {
            get {
                return this._DeviceThreatProtectionEnabled;
            }
            set {
                this._DeviceThreatProtectionEnabled = value;
                this.OnPropertyChanged("deviceThreatProtectionEnabled");
            }
        }
        /// <summary>
        /// There are no comments for Property deviceThreatProtectionRequiredSecurityLevel
        /// in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceThreatProtectionRequiredSecurityLevel")]
        public DeviceThreatProtectionLevel DeviceThreatProtectionRequiredSecurityLevel {
            get {
                return this._DeviceThreatProtectionRequiredSecurityLevel;
            }
            set {
                this._DeviceThreatProtectionRequiredSecurityLevel = value;
                this.OnPropertyChanged("deviceThreatProtectionRequiredSecurityLevel");
            }
        }
        /// <summary>
        /// There are no comments for Property securityBlockJailbrokenDevices in the
        /// schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("securityBlockJailbrokenDevices")]
        public bool SecurityBlockJailbrokenDevices {
            get {
                return this._SecurityBlockJailbrokenDevices;
            }
            set {
                this._SecurityBlockJailbrokenDevices = value;
                this.OnPropertyChanged("securityBlockJailbrokenDevices");
            }
        }
        /// <summary>
        /// There are no comments for Property osMinimumVersion in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("osMinimumVersion")]
        public string OsMinimumVersion {
            get {
                return this._OsMinimumVersion;
            }
            set {
                this._OsMinimumVersion = value;
                this.OnPropertyChanged("osMinimumVersion");
            }
        }
        /// <summary>
        /// There are no comments for Property osMaximumVersion in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("osMaximumVersion")]
        public string OsMaximumVersion {
            get {
                return this._OsMaximumVersion;
            }
            set {
                this._OsMaximumVersion = value;
                this.OnPropertyChanged("osMaximumVersion");
            }
        }
        /// <summary>
        /// There are no comments for Property minAndroidSecurityPatchLevel in the
        /// schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("minAndroidSecurityPatchLevel")]
        public string MinAndroidSecurityPatchLevel {
            get {
                return this._MinAndroidSecurityPatchLevel;
            }
            set {
                this._MinAndroidSecurityPatchLevel = value;
                this.OnPropertyChanged("minAndroidSecurityPatchLevel");
            }
        }
        /// <summary>
        /// There are no comments for Property storageRequireEncryption in the
        /// schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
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
        /// <summary>
        /// There are no comments for Property
        /// securityRequireSafetyNetAttestationBasicIntegrity in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("securityRequireSafetyNetAttestationBasicIntegrity")]
        public bool SecurityRequireSafetyNetAttestationBasicIntegrity {
            get {
                return this._SecurityRequireSafetyNetAttestationBasicIntegrity;
            }
            set {
                this._SecurityRequireSafetyNetAttestationBasicIntegrity = value;
                this.OnPropertyChanged("securityRequireSafetyNetAttestationBasicIntegrity");
            }
        }
        /// <summary>
        /// There are no comments for Property
        /// securityRequireSafetyNetAttestationCertifiedDevice in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("securityRequireSafetyNetAttestationCertifiedDevice")]
        public bool SecurityRequireSafetyNetAttestationCertifiedDevice {
            get {
                return this._SecurityRequireSafetyNetAttestationCertifiedDevice;
            }
            set {
                this._SecurityRequireSafetyNetAttestationCertifiedDevice = value;
                this.OnPropertyChanged("securityRequireSafetyNetAttestationCertifiedDevice");
            }
        }
        /// <summary>
        /// There are no comments for Property securityRequireGooglePlayServices in
        /// the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("securityRequireGooglePlayServices")]
        public bool SecurityRequireGooglePlayServices {
            get {
                return this._SecurityRequireGooglePlayServices;
            }
            set {
                this._SecurityRequireGooglePlayServices = value;
                this.OnPropertyChanged("securityRequireGooglePlayServices");
            }
        }
        /// <summary>
        /// There are no comments for Property securityRequireUpToDateSecurityProviders
        /// in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("securityRequireUpToDateSecurityProviders")]
        public bool SecurityRequireUpToDateSecurityProviders {
            get {
                return this._SecurityRequireUpToDateSecurityProviders;
            }
            set {
                this._SecurityRequireUpToDateSecurityProviders = value;
                this.OnPropertyChanged("securityRequireUpToDateSecurityProviders");
            }
        }
        /// <summary>
        /// There are no comments for Property securityRequireCompanyPortalAppIntegrity
        /// in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("securityRequireCompanyPortalAppIntegrity")]
        public bool SecurityRequireCompanyPortalAppIntegrity {
            get {
                return this._SecurityRequireCompanyPortalAppIntegrity;
            }
            set {
                this._SecurityRequireCompanyPortalAppIntegrity = value;
                this.OnPropertyChanged("securityRequireCompanyPortalAppIntegrity");
            }
        }
    }
    /// <summary>
    /// Provides operations to retrieve the metdata and the value of a single
    /// entity.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("iosCompliancePolicySingle")]
    public class IosCompliancePolicySingle : Microsoft.OData.Client.DataServiceQuerySingle<IosCompliancePolicy> {
        /// <summary>
        /// Initialize a new IosCompliancePolicySingle object.
        /// </summary>
        public IosCompliancePolicySingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path) {
        }
        /// <summary>
        /// Initialize a new IosCompliancePolicySingle object.
        /// </summary>
        public IosCompliancePolicySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable) {
        }
        /// <summary>
        /// Initialize a new IosCompliancePolicySingle object.
        /// </summary>
        public IosCompliancePolicySingle(Microsoft.OData.Client.DataServiceQuerySingle<IosCompliancePolicy> query) : 
                base(query) {
        }
        /// <summary>
        /// There are no comments for scheduledActionsForRule in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceComplianceScheduledActionForRule> _ScheduledActionsForRule;
        /// <summary>
        /// There are no comments for scheduledActionsForRule in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("scheduledActionsForRule")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceComplianceScheduledActionForRule> ScheduledActionsForRule {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._ScheduledActionsForRule == null)) {
                    this._ScheduledActionsForRule = this.Context.CreateQuery<DeviceComplianceScheduledActionForRule>(this.GetPath("scheduledActionsForRule"));
                }
                return this._ScheduledActionsForRule;
            }
        }
        /// <summary>
        /// There are no comments for deviceStatuses in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceComplianceDeviceStatus> _DeviceStatuses;
        /// <summary>
        /// There are no comments for deviceStatuses in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatuses")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceComplianceDeviceStatus> DeviceStatuses {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatuses == null)) {
                    this._DeviceStatuses = this.Context.CreateQuery<DeviceComplianceDeviceStatus>(this.GetPath("deviceStatuses"));
                }
                return this._DeviceStatuses;
            }
        }
        /// <summary>
        /// There are no comments for userStatuses in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceComplianceUserStatus> _UserStatuses;
        /// <summary>
        /// There are no comments for userStatuses in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatuses")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceComplianceUserStatus> UserStatuses {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatuses == null)) {
                    this._UserStatuses = this.Context.CreateQuery<DeviceComplianceUserStatus>(this.GetPath("userStatuses"));
                }
                return this._UserStatuses;
            }
        }
        /// <summary>
        /// There are no comments for deviceStatusOverview in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceComplianceDeviceOverviewSingle _DeviceStatusOverview;
        /// <summary>
        /// There are no comments for deviceStatusOverview in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStatusOverview")]
        public DeviceComplianceDeviceOverviewSingle DeviceStatusOverview {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceStatusOverview == null)) {
                    this._DeviceStatusOverview = new DeviceComplianceDeviceOverviewSingle(this.Context, this.GetPath("deviceStatusOverview"));
                }
                return this._DeviceStatusOverview;
            }
        }
        /// <summary>
        /// There are no comments for userStatusOverview in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceComplianceUserOverviewSingle _UserStatusOverview;
        /// <summary>
        /// There are no comments for userStatusOverview in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userStatusOverview")]
        public DeviceComplianceUserOverviewSingle UserStatusOverview {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._UserStatusOverview == null)) {
                    this._UserStatusOverview = new DeviceComplianceUserOverviewSingle(this.Context, this.GetPath("userStatusOverview"));
                }
                return this._UserStatusOverview;
            }
        }
        /// <summary>
        /// There are no comments for deviceSettingStateSummaries in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<SettingStateDeviceSummary> _DeviceSettingStateSummaries;
        /// <summary>
        /// There are no comments for deviceSettingStateSummaries in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceSettingStateSummaries")]
        public Microsoft.OData.Client.DataServiceQuery<SettingStateDeviceSummary> DeviceSettingStateSummaries {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._DeviceSettingStateSummaries == null)) {
                    this._DeviceSettingStateSummaries = this.Context.CreateQuery<SettingStateDeviceSummary>(this.GetPath("deviceSettingStateSummaries"));
                }
                return this._DeviceSettingStateSummaries;
            }
        }
        /// <summary>
        /// There are no comments for assignments in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<DeviceCompliancePolicyAssignment> _Assignments;
        /// <summary>
        /// There are no comments for assignments in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("assignments")]
        public Microsoft.OData.Client.DataServiceQuery<DeviceCompliancePolicyAssignment> Assignments {
            get {
                if ((this.IsComposable == false)) {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Assignments == null)) {
                    this._Assignments = this.Context.CreateQuery<DeviceCompliancePolicyAssignment>(this.GetPath("assignments"));
                }
                return this._Assignments;
            }
        }
    }
}
