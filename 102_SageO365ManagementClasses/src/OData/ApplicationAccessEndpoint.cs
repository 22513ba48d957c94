using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// A sign-in activity record.
    /// </summary>
    [Key("id")]
    [OriginalName("signIn")]
    public class SignIn : Entity
    {
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DateTimeOffset _CreatedDateTime;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UserDisplayName;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UserPrincipalName;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UserId;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AppId;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AppDisplayName;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _IpAddress;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private SignInStatus _Status;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ClientAppUsed;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DeviceDetail _DeviceDetail;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private SignInLocation _Location;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _CorrelationId;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ConditionalAccessStatus? _ConditionalAccessStatus;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool? _IsInteractive;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private RiskDetail? _RiskDetail;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private RiskLevel? _RiskLevelAggregated;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private RiskLevel? _RiskLevelDuringSignIn;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private RiskState? _RiskState;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ResourceDisplayName;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ResourceId;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<AppliedConditionalAccessPolicy> _AppliedConditionalAccessPolicies = new ObservableCollection<AppliedConditionalAccessPolicy>();
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<RiskEventType> _RiskEventTypes = new ObservableCollection<RiskEventType>();

        /// <summary>
        /// Creates a new sign-in record with its required values.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static SignIn CreateSignIn(string ID, DateTimeOffset createdDateTime, string userId)
        {
            return new SignIn { Id = ID, CreatedDateTime = createdDateTime, UserId = userId };
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("createdDateTime")]
        public DateTimeOffset CreatedDateTime
        {
            get { return _CreatedDateTime; }
            set
            {
                _CreatedDateTime = value;
                OnPropertyChanged("createdDateTime");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("userDisplayName")]
        public string UserDisplayName
        {
            get { return _UserDisplayName; }
            set
            {
                _UserDisplayName = value;
                OnPropertyChanged("userDisplayName");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("userPrincipalName")]
        public string UserPrincipalName
        {
            get { return _UserPrincipalName; }
            set
            {
                _UserPrincipalName = value;
                OnPropertyChanged("userPrincipalName");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("userId")]
        public string UserId
        {
            get { return _UserId; }
            set
            {
                _UserId = value;
                OnPropertyChanged("userId");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("appId")]
        public string AppId
        {
            get { return _AppId; }
            set
            {
                _AppId = value;
                OnPropertyChanged("appId");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("appDisplayName")]
        public string AppDisplayName
        {
            get { return _AppDisplayName; }
            set
            {
                _AppDisplayName = value;
                OnPropertyChanged("appDisplayName");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("ipAddress")]
        public string IpAddress
        {
            get { return _IpAddress; }
            set
            {
                _IpAddress = value;
                OnPropertyChanged("ipAddress");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("status")]
        public SignInStatus Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                OnPropertyChanged("status");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("clientAppUsed")]
        public string ClientAppUsed
        {
            get { return _ClientAppUsed; }
            set
            {
                _ClientAppUsed = value;
                OnPropertyChanged("clientAppUsed");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("deviceDetail")]
        public DeviceDetail DeviceDetail
        {
            get { return _DeviceDetail; }
            set
            {
                _DeviceDetail = value;
                OnPropertyChanged("deviceDetail");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("location")]
        public SignInLocation Location
        {
            get { return _Location; }
            set
            {
                _Location = value;
                OnPropertyChanged("location");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("correlationId")]
        public string CorrelationId
        {
            get { return _CorrelationId; }
            set
            {
                _CorrelationId = value;
                OnPropertyChanged("correlationId");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("conditionalAccessStatus")]
        public ConditionalAccessStatus? ConditionalAccessStatus
        {
            get { return _ConditionalAccessStatus; }
            set
            {
                _ConditionalAccessStatus = value;
                OnPropertyChanged("conditionalAccessStatus");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("appliedConditionalAccessPolicies")]
        public ObservableCollection<AppliedConditionalAccessPolicy> AppliedConditionalAccessPolicies
        {
            get { return _AppliedConditionalAccessPolicies; }
            set
            {
                _AppliedConditionalAccessPolicies = value;
                OnPropertyChanged("appliedConditionalAccessPolicies");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("isInteractive")]
        public bool? IsInteractive
        {
            get { return _IsInteractive; }
            set
            {
                _IsInteractive = value;
                OnPropertyChanged("isInteractive");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("riskDetail")]
        public RiskDetail? RiskDetail
        {
            get { return _RiskDetail; }
            set
            {
                _RiskDetail = value;
                OnPropertyChanged("riskDetail");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("riskLevelAggregated")]
        public RiskLevel? RiskLevelAggregated
        {
            get { return _RiskLevelAggregated; }
            set
            {
                _RiskLevelAggregated = value;
                OnPropertyChanged("riskLevelAggregated");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("riskLevelDuringSignIn")]
        public RiskLevel? RiskLevelDuringSignIn
        {
            get { return _RiskLevelDuringSignIn; }
            set
            {
                _RiskLevelDuringSignIn = value;
                OnPropertyChanged("riskLevelDuringSignIn");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("riskState")]
        public RiskState? RiskState
        {
            get { return _RiskState; }
            set
            {
                _RiskState = value;
                OnPropertyChanged("riskState");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("riskEventTypes")]
        public ObservableCollection<RiskEventType> RiskEventTypes
        {
            get { return _RiskEventTypes; }
            set
            {
                _RiskEventTypes = value;
                OnPropertyChanged("riskEventTypes");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("resourceDisplayName")]
        public string ResourceDisplayName
        {
            get { return _ResourceDisplayName; }
            set
            {
                _ResourceDisplayName = value;
                OnPropertyChanged("resourceDisplayName");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("resourceId")]
        public string ResourceId
        {
            get { return _ResourceId; }
            set
            {
                _ResourceId = value;
                OnPropertyChanged("resourceId");
            }
        }
    }

    /// <summary>
    /// The outcome of a sign-in.
    /// </summary>
    [OriginalName("signInStatus")]
    public class SignInStatus : INotifyPropertyChanged
    {
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int? _ErrorCode;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _FailureReason;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AdditionalDetails;

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("errorCode")]
        public int? ErrorCode
        {
            get { return _ErrorCode; }
            set
            {
                _ErrorCode = value;
                OnPropertyChanged("errorCode");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("failureReason")]
        public string FailureReason
        {
            get { return _FailureReason; }
            set
            {
                _FailureReason = value;
                OnPropertyChanged("failureReason");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("additionalDetails")]
        public string AdditionalDetails
        {
            get { return _AdditionalDetails; }
            set
            {
                _AdditionalDetails = value;
                OnPropertyChanged("additionalDetails");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }

    /// <summary>
    /// The device a sign-in came from.
    /// </summary>
    [OriginalName("deviceDetail")]
    public class DeviceDetail : INotifyPropertyChanged
    {
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DeviceId;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DisplayName;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _OperatingSystem;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Browser;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool? _IsCompliant;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool? _IsManaged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _TrustType;

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("deviceId")]
        public string DeviceId
        {
            get { return _DeviceId; }
            set
            {
                _DeviceId = value;
                OnPropertyChanged("deviceId");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("displayName")]
        public string DisplayName
        {
            get { return _DisplayName; }
            set
            {
                _DisplayName = value;
                OnPropertyChanged("displayName");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("operatingSystem")]
        public string OperatingSystem
        {
            get { return _OperatingSystem; }
            set
            {
                _OperatingSystem = value;
                OnPropertyChanged("operatingSystem");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("browser")]
        public string Browser
        {
            get { return _Browser; }
            set
            {
                _Browser = value;
                OnPropertyChanged("browser");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("isCompliant")]
        public bool? IsCompliant
        {
            get { return _IsCompliant; }
            set
            {
                _IsCompliant = value;
                OnPropertyChanged("isCompliant");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("isManaged")]
        public bool? IsManaged
        {
            get { return _IsManaged; }
            set
            {
                _IsManaged = value;
                OnPropertyChanged("isManaged");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("trustType")]
        public string TrustType
        {
            get { return _TrustType; }
            set
            {
                _TrustType = value;
                OnPropertyChanged("trustType");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }

    /// <summary>
    /// The place a sign-in came from.
    /// </summary>
    [OriginalName("signInLocation")]
    public class SignInLocation : INotifyPropertyChanged
    {
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _City;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _State;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _CountryOrRegion;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private GeoCoordinates _GeoCoordinates;

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("city")]
        public string City
        {
            get { return _City; }
            set
            {
                _City = value;
                OnPropertyChanged("city");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("state")]
        public string State
        {
            get { return _State; }
            set
            {
                _State = value;
                OnPropertyChanged("state");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("countryOrRegion")]
        public string CountryOrRegion
        {
            get { return _CountryOrRegion; }
            set
            {
                _CountryOrRegion = value;
                OnPropertyChanged("countryOrRegion");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("geoCoordinates")]
        public GeoCoordinates GeoCoordinates
        {
            get { return _GeoCoordinates; }
            set
            {
                _GeoCoordinates = value;
                OnPropertyChanged("geoCoordinates");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }

    /// <summary>
    /// A geographic position.
    /// </summary>
    [OriginalName("geoCoordinates")]
    public class GeoCoordinates : INotifyPropertyChanged
    {
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private double? _Altitude;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private double? _Latitude;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private double? _Longitude;

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("altitude")]
        public double? Altitude
        {
            get { return _Altitude; }
            set
            {
                _Altitude = value;
                OnPropertyChanged("altitude");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("latitude")]
        public double? Latitude
        {
            get { return _Latitude; }
            set
            {
                _Latitude = value;
                OnPropertyChanged("latitude");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("longitude")]
        public double? Longitude
        {
            get { return _Longitude; }
            set
            {
                _Longitude = value;
                OnPropertyChanged("longitude");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }

    /// <summary>
    /// A conditional access policy that was applied to a sign-in.
    /// </summary>
    [OriginalName("appliedConditionalAccessPolicy")]
    public class AppliedConditionalAccessPolicy : INotifyPropertyChanged
    {
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Id;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DisplayName;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private AppliedConditionalAccessPolicyResult? _Result;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<string> _EnforcedGrantControls = new ObservableCollection<string>();
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ObservableCollection<string> _EnforcedSessionControls = new ObservableCollection<string>();

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("id")]
        public string Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                OnPropertyChanged("id");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("displayName")]
        public string DisplayName
        {
            get { return _DisplayName; }
            set
            {
                _DisplayName = value;
                OnPropertyChanged("displayName");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("enforcedGrantControls")]
        public ObservableCollection<string> EnforcedGrantControls
        {
            get { return _EnforcedGrantControls; }
            set
            {
                _EnforcedGrantControls = value;
                OnPropertyChanged("enforcedGrantControls");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("enforcedSessionControls")]
        public ObservableCollection<string> EnforcedSessionControls
        {
            get { return _EnforcedSessionControls; }
            set
            {
                _EnforcedSessionControls = value;
                OnPropertyChanged("enforcedSessionControls");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("result")]
        public AppliedConditionalAccessPolicyResult? Result
        {
            get { return _Result; }
            set
            {
                _Result = value;
                OnPropertyChanged("result");
            }
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }

    /// <summary>
    /// A query for a single restricted sign-in.
    /// </summary>
    [OriginalName("restrictedSignInSingle")]
    public class RestrictedSignInSingle : DataServiceQuerySingle<RestrictedSignIn>
    {
        public RestrictedSignInSingle(DataServiceContext context, string path)
            : base(context, path)
        {
        }

        public RestrictedSignInSingle(DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        public RestrictedSignInSingle(DataServiceQuerySingle<RestrictedSignIn> query)
            : base(query)
        {
        }
    }

    /// <summary>
    /// A sign-in record that also names the target tenant.
    /// </summary>
    [Key("id")]
    [OriginalName("restrictedSignIn")]
    public class RestrictedSignIn : SignIn
    {
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Guid? _TargetTenantId;

        /// <summary>
        /// Creates a new restricted sign-in record with its required values.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static RestrictedSignIn CreateRestrictedSignIn(string ID, DateTimeOffset createdDateTime, string userId)
        {
            return new RestrictedSignIn { Id = ID, CreatedDateTime = createdDateTime, UserId = userId };
        }

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("targetTenantId")]
        public Guid? TargetTenantId
        {
            get { return _TargetTenantId; }
            set
            {
                _TargetTenantId = value;
                OnPropertyChanged("targetTenantId");
            }
        }
    }
}
