// Written for the build: the types of the service's model that the generated client in this
// folder names and that the first commit lacks (entity types, complex types, enums and the
// query classes of single entities), with only the members that its files use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("activityHistoryItem")]
    public partial class ActivityHistoryItem : Entity
    {
    }

    [OriginalName("activityHistoryItemSingle")]
    public partial class ActivityHistoryItemSingle : DataServiceQuerySingle<ActivityHistoryItem>
    {
        public ActivityHistoryItemSingle(DataServiceContext context, string path) : base(context, path) { }

        public ActivityHistoryItemSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ActivityHistoryItemSingle(DataServiceQuerySingle<ActivityHistoryItem> query) : base(query) { }
    }

    [OriginalName("administrativeUnit")]
    public partial class AdministrativeUnit : Entity
    {
    }

    [OriginalName("administrativeUnitSingle")]
    public partial class AdministrativeUnitSingle : DataServiceQuerySingle<AdministrativeUnit>
    {
        public AdministrativeUnitSingle(DataServiceContext context, string path) : base(context, path) { }

        public AdministrativeUnitSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AdministrativeUnitSingle(DataServiceQuerySingle<AdministrativeUnit> query) : base(query) { }
    }

    [OriginalName("alert")]
    public partial class Alert : Entity
    {
    }

    [OriginalName("alertSingle")]
    public partial class AlertSingle : DataServiceQuerySingle<Alert>
    {
        public AlertSingle(DataServiceContext context, string path) : base(context, path) { }

        public AlertSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AlertSingle(DataServiceQuerySingle<Alert> query) : base(query) { }
    }

    [OriginalName("androidCompliancePolicy")]
    public partial class AndroidCompliancePolicy : Entity
    {
    }

    [OriginalName("androidCompliancePolicySingle")]
    public partial class AndroidCompliancePolicySingle : DataServiceQuerySingle<AndroidCompliancePolicy>
    {
        public AndroidCompliancePolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public AndroidCompliancePolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AndroidCompliancePolicySingle(DataServiceQuerySingle<AndroidCompliancePolicy> query) : base(query) { }
    }

    [OriginalName("androidCustomConfiguration")]
    public partial class AndroidCustomConfiguration : Entity
    {
    }

    [OriginalName("androidCustomConfigurationSingle")]
    public partial class AndroidCustomConfigurationSingle : DataServiceQuerySingle<AndroidCustomConfiguration>
    {
        public AndroidCustomConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public AndroidCustomConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AndroidCustomConfigurationSingle(DataServiceQuerySingle<AndroidCustomConfiguration> query) : base(query) { }
    }

    [OriginalName("androidGeneralDeviceConfiguration")]
    public partial class AndroidGeneralDeviceConfiguration : Entity
    {
    }

    [OriginalName("androidGeneralDeviceConfigurationSingle")]
    public partial class AndroidGeneralDeviceConfigurationSingle : DataServiceQuerySingle<AndroidGeneralDeviceConfiguration>
    {
        public AndroidGeneralDeviceConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public AndroidGeneralDeviceConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AndroidGeneralDeviceConfigurationSingle(DataServiceQuerySingle<AndroidGeneralDeviceConfiguration> query) : base(query) { }
    }

    [OriginalName("androidLobApp")]
    public partial class AndroidLobApp : Entity
    {
    }

    [OriginalName("androidLobAppSingle")]
    public partial class AndroidLobAppSingle : DataServiceQuerySingle<AndroidLobApp>
    {
        public AndroidLobAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public AndroidLobAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AndroidLobAppSingle(DataServiceQuerySingle<AndroidLobApp> query) : base(query) { }
    }

    [OriginalName("androidManagedAppProtection")]
    public partial class AndroidManagedAppProtection : Entity
    {
    }

    [OriginalName("androidManagedAppProtectionSingle")]
    public partial class AndroidManagedAppProtectionSingle : DataServiceQuerySingle<AndroidManagedAppProtection>
    {
        public AndroidManagedAppProtectionSingle(DataServiceContext context, string path) : base(context, path) { }

        public AndroidManagedAppProtectionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AndroidManagedAppProtectionSingle(DataServiceQuerySingle<AndroidManagedAppProtection> query) : base(query) { }
    }

    [OriginalName("androidStoreApp")]
    public partial class AndroidStoreApp : Entity
    {
    }

    [OriginalName("androidStoreAppSingle")]
    public partial class AndroidStoreAppSingle : DataServiceQuerySingle<AndroidStoreApp>
    {
        public AndroidStoreAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public AndroidStoreAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AndroidStoreAppSingle(DataServiceQuerySingle<AndroidStoreApp> query) : base(query) { }
    }

    [OriginalName("androidWorkProfileCompliancePolicySingle")]
    public partial class AndroidWorkProfileCompliancePolicySingle : DataServiceQuerySingle<AndroidWorkProfileCompliancePolicy>
    {
        public AndroidWorkProfileCompliancePolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public AndroidWorkProfileCompliancePolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AndroidWorkProfileCompliancePolicySingle(DataServiceQuerySingle<AndroidWorkProfileCompliancePolicy> query) : base(query) { }
    }

    [OriginalName("androidWorkProfileGeneralDeviceConfiguration")]
    public partial class AndroidWorkProfileGeneralDeviceConfiguration : Entity
    {
    }

    [OriginalName("appCatalogs")]
    public partial class AppCatalogs : Entity
    {
    }

    [OriginalName("appCatalogsSingle")]
    public partial class AppCatalogsSingle : DataServiceQuerySingle<AppCatalogs>
    {
        public AppCatalogsSingle(DataServiceContext context, string path) : base(context, path) { }

        public AppCatalogsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AppCatalogsSingle(DataServiceQuerySingle<AppCatalogs> query) : base(query) { }
    }

    [OriginalName("appListItem")]
    public partial class AppListItem
    {
    }

    [OriginalName("appleDeviceFeaturesConfigurationBase")]
    public partial class AppleDeviceFeaturesConfigurationBase : DeviceConfiguration
    {
    }

    [OriginalName("appleDeviceFeaturesConfigurationBaseSingle")]
    public partial class AppleDeviceFeaturesConfigurationBaseSingle : DataServiceQuerySingle<AppleDeviceFeaturesConfigurationBase>
    {
        public AppleDeviceFeaturesConfigurationBaseSingle(DataServiceContext context, string path) : base(context, path) { }

        public AppleDeviceFeaturesConfigurationBaseSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AppleDeviceFeaturesConfigurationBaseSingle(DataServiceQuerySingle<AppleDeviceFeaturesConfigurationBase> query) : base(query) { }
    }

    [OriginalName("applePushNotificationCertificate")]
    public partial class ApplePushNotificationCertificate : Entity
    {
    }

    [OriginalName("applePushNotificationCertificateSingle")]
    public partial class ApplePushNotificationCertificateSingle : DataServiceQuerySingle<ApplePushNotificationCertificate>
    {
        public ApplePushNotificationCertificateSingle(DataServiceContext context, string path) : base(context, path) { }

        public ApplePushNotificationCertificateSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ApplePushNotificationCertificateSingle(DataServiceQuerySingle<ApplePushNotificationCertificate> query) : base(query) { }
    }

    [OriginalName("assignedLicense")]
    public partial class AssignedLicense
    {
    }

    [OriginalName("assignedPlan")]
    public partial class AssignedPlan
    {
    }

    [OriginalName("attachment")]
    public partial class Attachment : Entity
    {
    }

    [OriginalName("attachmentSingle")]
    public partial class AttachmentSingle : DataServiceQuerySingle<Attachment>
    {
        public AttachmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public AttachmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AttachmentSingle(DataServiceQuerySingle<Attachment> query) : base(query) { }
    }

    [OriginalName("audio")]
    public partial class Audio
    {
    }

    [OriginalName("auditLogRoot")]
    public partial class AuditLogRoot : Entity
    {
    }

    [OriginalName("auditLogRootSingle")]
    public partial class AuditLogRootSingle : DataServiceQuerySingle<AuditLogRoot>
    {
        public AuditLogRootSingle(DataServiceContext context, string path) : base(context, path) { }

        public AuditLogRootSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public AuditLogRootSingle(DataServiceQuerySingle<AuditLogRoot> query) : base(query) { }
    }

    [OriginalName("baseItem")]
    public partial class BaseItem : Entity
    {
        [OriginalName("createdDateTime")]
        public global::System.DateTimeOffset CreatedDateTime
        {
            get
            {
                return this._CreatedDateTime;
            }
            set
            {
                this._CreatedDateTime = value;
                this.OnPropertyChanged("createdDateTime");
            }
        }
        private global::System.DateTimeOffset _CreatedDateTime;
        [OriginalName("lastModifiedDateTime")]
        public global::System.DateTimeOffset LastModifiedDateTime
        {
            get
            {
                return this._LastModifiedDateTime;
            }
            set
            {
                this._LastModifiedDateTime = value;
                this.OnPropertyChanged("lastModifiedDateTime");
            }
        }
        private global::System.DateTimeOffset _LastModifiedDateTime;
    }

    [OriginalName("baseItemSingle")]
    public partial class BaseItemSingle : DataServiceQuerySingle<BaseItem>
    {
        public BaseItemSingle(DataServiceContext context, string path) : base(context, path) { }

        public BaseItemSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public BaseItemSingle(DataServiceQuerySingle<BaseItem> query) : base(query) { }
    }

    [OriginalName("baseItemVersion")]
    public partial class BaseItemVersion : Entity
    {
    }

    [OriginalName("baseItemVersionSingle")]
    public partial class BaseItemVersionSingle : DataServiceQuerySingle<BaseItemVersion>
    {
        public BaseItemVersionSingle(DataServiceContext context, string path) : base(context, path) { }

        public BaseItemVersionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public BaseItemVersionSingle(DataServiceQuerySingle<BaseItemVersion> query) : base(query) { }
    }

    [OriginalName("calendarGroup")]
    public partial class CalendarGroup : Entity
    {
    }

    [OriginalName("calendarGroupSingle")]
    public partial class CalendarGroupSingle : DataServiceQuerySingle<CalendarGroup>
    {
        public CalendarGroupSingle(DataServiceContext context, string path) : base(context, path) { }

        public CalendarGroupSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public CalendarGroupSingle(DataServiceQuerySingle<CalendarGroup> query) : base(query) { }
    }

    [OriginalName("calendarSingle")]
    public partial class CalendarSingle : DataServiceQuerySingle<Calendar>
    {
        public CalendarSingle(DataServiceContext context, string path) : base(context, path) { }

        public CalendarSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public CalendarSingle(DataServiceQuerySingle<Calendar> query) : base(query) { }
    }

    [OriginalName("channel")]
    public partial class Channel : Entity
    {
    }

    [OriginalName("channelSingle")]
    public partial class ChannelSingle : DataServiceQuerySingle<Channel>
    {
        public ChannelSingle(DataServiceContext context, string path) : base(context, path) { }

        public ChannelSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ChannelSingle(DataServiceQuerySingle<Channel> query) : base(query) { }
    }

    [OriginalName("columnDefinition")]
    public partial class ColumnDefinition : Entity
    {
    }

    [OriginalName("columnDefinitionSingle")]
    public partial class ColumnDefinitionSingle : DataServiceQuerySingle<ColumnDefinition>
    {
        public ColumnDefinitionSingle(DataServiceContext context, string path) : base(context, path) { }

        public ColumnDefinitionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ColumnDefinitionSingle(DataServiceQuerySingle<ColumnDefinition> query) : base(query) { }
    }

    [OriginalName("columnLink")]
    public partial class ColumnLink : Entity
    {
    }

    [OriginalName("columnLinkSingle")]
    public partial class ColumnLinkSingle : DataServiceQuerySingle<ColumnLink>
    {
        public ColumnLinkSingle(DataServiceContext context, string path) : base(context, path) { }

        public ColumnLinkSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ColumnLinkSingle(DataServiceQuerySingle<ColumnLink> query) : base(query) { }
    }

    [OriginalName("contact")]
    public partial class Contact : Entity
    {
    }

    [OriginalName("contactFolder")]
    public partial class ContactFolder : Entity
    {
    }

    [OriginalName("contactFolderSingle")]
    public partial class ContactFolderSingle : DataServiceQuerySingle<ContactFolder>
    {
        public ContactFolderSingle(DataServiceContext context, string path) : base(context, path) { }

        public ContactFolderSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ContactFolderSingle(DataServiceQuerySingle<ContactFolder> query) : base(query) { }
    }

    [OriginalName("contactSingle")]
    public partial class ContactSingle : DataServiceQuerySingle<Contact>
    {
        public ContactSingle(DataServiceContext context, string path) : base(context, path) { }

        public ContactSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ContactSingle(DataServiceQuerySingle<Contact> query) : base(query) { }
    }

    [OriginalName("contentType")]
    public partial class ContentType : Entity
    {
    }

    [OriginalName("contentTypeSingle")]
    public partial class ContentTypeSingle : DataServiceQuerySingle<ContentType>
    {
        public ContentTypeSingle(DataServiceContext context, string path) : base(context, path) { }

        public ContentTypeSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ContentTypeSingle(DataServiceQuerySingle<ContentType> query) : base(query) { }
    }

    [OriginalName("conversation")]
    public partial class Conversation : Entity
    {
    }

    [OriginalName("conversationSingle")]
    public partial class ConversationSingle : DataServiceQuerySingle<Conversation>
    {
        public ConversationSingle(DataServiceContext context, string path) : base(context, path) { }

        public ConversationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ConversationSingle(DataServiceQuerySingle<Conversation> query) : base(query) { }
    }

    [OriginalName("conversationThread")]
    public partial class ConversationThread : Entity
    {
    }

    [OriginalName("conversationThreadSingle")]
    public partial class ConversationThreadSingle : DataServiceQuerySingle<ConversationThread>
    {
        public ConversationThreadSingle(DataServiceContext context, string path) : base(context, path) { }

        public ConversationThreadSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ConversationThreadSingle(DataServiceQuerySingle<ConversationThread> query) : base(query) { }
    }

    [OriginalName("convertIdResult")]
    public partial class ConvertIdResult
    {
    }

    [OriginalName("copyNotebookModel")]
    public partial class CopyNotebookModel
    {
    }

    [OriginalName("dataPolicyOperation")]
    public partial class DataPolicyOperation : Entity
    {
    }

    [OriginalName("dataPolicyOperationSingle")]
    public partial class DataPolicyOperationSingle : DataServiceQuerySingle<DataPolicyOperation>
    {
        public DataPolicyOperationSingle(DataServiceContext context, string path) : base(context, path) { }

        public DataPolicyOperationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DataPolicyOperationSingle(DataServiceQuerySingle<DataPolicyOperation> query) : base(query) { }
    }

    [OriginalName("dateTimeTimeZone")]
    public partial class DateTimeTimeZone : INotifyPropertyChanged
    {
        [OriginalName("dateTime")]
        public string DateTime
        {
            get
            {
                return this._DateTime;
            }
            set
            {
                this._DateTime = value;
                this.OnPropertyChanged("dateTime");
            }
        }
        private string _DateTime;
        [OriginalName("timeZone")]
        public string TimeZone
        {
            get
            {
                return this._TimeZone;
            }
            set
            {
                this._TimeZone = value;
                this.OnPropertyChanged("timeZone");
            }
        }
        private string _TimeZone;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    [OriginalName("daylightTimeZoneOffset")]
    public partial class DaylightTimeZoneOffset
    {
    }

    [OriginalName("defaultManagedAppProtection")]
    public partial class DefaultManagedAppProtection : Entity
    {
    }

    [OriginalName("defaultManagedAppProtectionSingle")]
    public partial class DefaultManagedAppProtectionSingle : DataServiceQuerySingle<DefaultManagedAppProtection>
    {
        public DefaultManagedAppProtectionSingle(DataServiceContext context, string path) : base(context, path) { }

        public DefaultManagedAppProtectionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DefaultManagedAppProtectionSingle(DataServiceQuerySingle<DefaultManagedAppProtection> query) : base(query) { }
    }

    [OriginalName("deleted")]
    public partial class Deleted
    {
    }

    [OriginalName("detectedApp")]
    public partial class DetectedApp : Entity
    {
    }

    [OriginalName("detectedAppSingle")]
    public partial class DetectedAppSingle : DataServiceQuerySingle<DetectedApp>
    {
        public DetectedAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public DetectedAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DetectedAppSingle(DataServiceQuerySingle<DetectedApp> query) : base(query) { }
    }

    [OriginalName("device")]
    public partial class Device : Entity
    {
    }

    [OriginalName("deviceAndAppManagementAssignmentTarget")]
    public partial class DeviceAndAppManagementAssignmentTarget : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    [OriginalName("deviceAndAppManagementRoleAssignment")]
    public partial class DeviceAndAppManagementRoleAssignment : Entity
    {
    }

    [OriginalName("deviceAndAppManagementRoleAssignmentSingle")]
    public partial class DeviceAndAppManagementRoleAssignmentSingle : DataServiceQuerySingle<DeviceAndAppManagementRoleAssignment>
    {
        public DeviceAndAppManagementRoleAssignmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceAndAppManagementRoleAssignmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceAndAppManagementRoleAssignmentSingle(DataServiceQuerySingle<DeviceAndAppManagementRoleAssignment> query) : base(query) { }
    }

    [OriginalName("deviceAppManagementSingle")]
    public partial class DeviceAppManagementSingle : DataServiceQuerySingle<DeviceAppManagement>
    {
        public DeviceAppManagementSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceAppManagementSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceAppManagementSingle(DataServiceQuerySingle<DeviceAppManagement> query) : base(query) { }
    }

    [OriginalName("deviceCategory")]
    public partial class DeviceCategory : Entity
    {
    }

    [OriginalName("deviceCategorySingle")]
    public partial class DeviceCategorySingle : DataServiceQuerySingle<DeviceCategory>
    {
        public DeviceCategorySingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceCategorySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceCategorySingle(DataServiceQuerySingle<DeviceCategory> query) : base(query) { }
    }

    [OriginalName("deviceComplianceActionItem")]
    public partial class DeviceComplianceActionItem : Entity
    {
    }

    [OriginalName("deviceComplianceActionItemSingle")]
    public partial class DeviceComplianceActionItemSingle : DataServiceQuerySingle<DeviceComplianceActionItem>
    {
        public DeviceComplianceActionItemSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceComplianceActionItemSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceComplianceActionItemSingle(DataServiceQuerySingle<DeviceComplianceActionItem> query) : base(query) { }
    }

    [OriginalName("deviceComplianceDeviceOverview")]
    public partial class DeviceComplianceDeviceOverview : Entity
    {
    }

    [OriginalName("deviceComplianceDeviceOverviewSingle")]
    public partial class DeviceComplianceDeviceOverviewSingle : DataServiceQuerySingle<DeviceComplianceDeviceOverview>
    {
        public DeviceComplianceDeviceOverviewSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceComplianceDeviceOverviewSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceComplianceDeviceOverviewSingle(DataServiceQuerySingle<DeviceComplianceDeviceOverview> query) : base(query) { }
    }

    [OriginalName("deviceComplianceDeviceStatus")]
    public partial class DeviceComplianceDeviceStatus : Entity
    {
    }

    [OriginalName("deviceComplianceDeviceStatusSingle")]
    public partial class DeviceComplianceDeviceStatusSingle : DataServiceQuerySingle<DeviceComplianceDeviceStatus>
    {
        public DeviceComplianceDeviceStatusSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceComplianceDeviceStatusSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceComplianceDeviceStatusSingle(DataServiceQuerySingle<DeviceComplianceDeviceStatus> query) : base(query) { }
    }

    [OriginalName("deviceCompliancePolicy")]
    public partial class DeviceCompliancePolicy : Entity
    {
        [OriginalName("lastModifiedDateTime")]
        public global::System.DateTimeOffset LastModifiedDateTime
        {
            get
            {
                return this._LastModifiedDateTime;
            }
            set
            {
                this._LastModifiedDateTime = value;
                this.OnPropertyChanged("lastModifiedDateTime");
            }
        }
        private global::System.DateTimeOffset _LastModifiedDateTime;
        [OriginalName("createdDateTime")]
        public global::System.DateTimeOffset CreatedDateTime
        {
            get
            {
                return this._CreatedDateTime;
            }
            set
            {
                this._CreatedDateTime = value;
                this.OnPropertyChanged("createdDateTime");
            }
        }
        private global::System.DateTimeOffset _CreatedDateTime;
        [OriginalName("displayName")]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this._DisplayName = value;
                this.OnPropertyChanged("displayName");
            }
        }
        private string _DisplayName;
        [OriginalName("version")]
        public int Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this._Version = value;
                this.OnPropertyChanged("version");
            }
        }
        private int _Version;
    }

    [OriginalName("deviceCompliancePolicyAssignment")]
    public partial class DeviceCompliancePolicyAssignment : Entity
    {
    }

    [OriginalName("deviceCompliancePolicyAssignmentSingle")]
    public partial class DeviceCompliancePolicyAssignmentSingle : DataServiceQuerySingle<DeviceCompliancePolicyAssignment>
    {
        public DeviceCompliancePolicyAssignmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceCompliancePolicyAssignmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceCompliancePolicyAssignmentSingle(DataServiceQuerySingle<DeviceCompliancePolicyAssignment> query) : base(query) { }
    }

    [OriginalName("deviceCompliancePolicyDeviceStateSummary")]
    public partial class DeviceCompliancePolicyDeviceStateSummary : Entity
    {
    }

    [OriginalName("deviceCompliancePolicyDeviceStateSummarySingle")]
    public partial class DeviceCompliancePolicyDeviceStateSummarySingle : DataServiceQuerySingle<DeviceCompliancePolicyDeviceStateSummary>
    {
        public DeviceCompliancePolicyDeviceStateSummarySingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceCompliancePolicyDeviceStateSummarySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceCompliancePolicyDeviceStateSummarySingle(DataServiceQuerySingle<DeviceCompliancePolicyDeviceStateSummary> query) : base(query) { }
    }

    [OriginalName("deviceCompliancePolicySettingStateSummary")]
    public partial class DeviceCompliancePolicySettingStateSummary : Entity
    {
    }

    [OriginalName("deviceCompliancePolicySettingStateSummarySingle")]
    public partial class DeviceCompliancePolicySettingStateSummarySingle : DataServiceQuerySingle<DeviceCompliancePolicySettingStateSummary>
    {
        public DeviceCompliancePolicySettingStateSummarySingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceCompliancePolicySettingStateSummarySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceCompliancePolicySettingStateSummarySingle(DataServiceQuerySingle<DeviceCompliancePolicySettingStateSummary> query) : base(query) { }
    }

    [OriginalName("deviceCompliancePolicySingle")]
    public partial class DeviceCompliancePolicySingle : DataServiceQuerySingle<DeviceCompliancePolicy>
    {
        public DeviceCompliancePolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceCompliancePolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceCompliancePolicySingle(DataServiceQuerySingle<DeviceCompliancePolicy> query) : base(query) { }
    }

    [OriginalName("deviceCompliancePolicyState")]
    public partial class DeviceCompliancePolicyState : Entity
    {
    }

    [OriginalName("deviceCompliancePolicyStateSingle")]
    public partial class DeviceCompliancePolicyStateSingle : DataServiceQuerySingle<DeviceCompliancePolicyState>
    {
        public DeviceCompliancePolicyStateSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceCompliancePolicyStateSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceCompliancePolicyStateSingle(DataServiceQuerySingle<DeviceCompliancePolicyState> query) : base(query) { }
    }

    [OriginalName("deviceComplianceScheduledActionForRule")]
    public partial class DeviceComplianceScheduledActionForRule : Entity
    {
    }

    [OriginalName("deviceComplianceScheduledActionForRuleSingle")]
    public partial class DeviceComplianceScheduledActionForRuleSingle : DataServiceQuerySingle<DeviceComplianceScheduledActionForRule>
    {
        public DeviceComplianceScheduledActionForRuleSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceComplianceScheduledActionForRuleSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceComplianceScheduledActionForRuleSingle(DataServiceQuerySingle<DeviceComplianceScheduledActionForRule> query) : base(query) { }
    }

    [OriginalName("deviceComplianceSettingState")]
    public partial class DeviceComplianceSettingState : Entity
    {
    }

    [OriginalName("deviceComplianceSettingStateSingle")]
    public partial class DeviceComplianceSettingStateSingle : DataServiceQuerySingle<DeviceComplianceSettingState>
    {
        public DeviceComplianceSettingStateSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceComplianceSettingStateSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceComplianceSettingStateSingle(DataServiceQuerySingle<DeviceComplianceSettingState> query) : base(query) { }
    }

    [OriginalName("deviceComplianceUserOverview")]
    public partial class DeviceComplianceUserOverview : Entity
    {
    }

    [OriginalName("deviceComplianceUserOverviewSingle")]
    public partial class DeviceComplianceUserOverviewSingle : DataServiceQuerySingle<DeviceComplianceUserOverview>
    {
        public DeviceComplianceUserOverviewSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceComplianceUserOverviewSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceComplianceUserOverviewSingle(DataServiceQuerySingle<DeviceComplianceUserOverview> query) : base(query) { }
    }

    [OriginalName("deviceComplianceUserStatus")]
    public partial class DeviceComplianceUserStatus : Entity
    {
    }

    [OriginalName("deviceComplianceUserStatusSingle")]
    public partial class DeviceComplianceUserStatusSingle : DataServiceQuerySingle<DeviceComplianceUserStatus>
    {
        public DeviceComplianceUserStatusSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceComplianceUserStatusSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceComplianceUserStatusSingle(DataServiceQuerySingle<DeviceComplianceUserStatus> query) : base(query) { }
    }

    [OriginalName("deviceConfiguration")]
    public partial class DeviceConfiguration : Entity
    {
        [OriginalName("lastModifiedDateTime")]
        public global::System.DateTimeOffset LastModifiedDateTime
        {
            get
            {
                return this._LastModifiedDateTime;
            }
            set
            {
                this._LastModifiedDateTime = value;
                this.OnPropertyChanged("lastModifiedDateTime");
            }
        }
        private global::System.DateTimeOffset _LastModifiedDateTime;
        [OriginalName("createdDateTime")]
        public global::System.DateTimeOffset CreatedDateTime
        {
            get
            {
                return this._CreatedDateTime;
            }
            set
            {
                this._CreatedDateTime = value;
                this.OnPropertyChanged("createdDateTime");
            }
        }
        private global::System.DateTimeOffset _CreatedDateTime;
        [OriginalName("displayName")]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this._DisplayName = value;
                this.OnPropertyChanged("displayName");
            }
        }
        private string _DisplayName;
        [OriginalName("version")]
        public int Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this._Version = value;
                this.OnPropertyChanged("version");
            }
        }
        private int _Version;
    }

    [OriginalName("deviceConfigurationAssignment")]
    public partial class DeviceConfigurationAssignment : Entity
    {
    }

    [OriginalName("deviceConfigurationAssignmentSingle")]
    public partial class DeviceConfigurationAssignmentSingle : DataServiceQuerySingle<DeviceConfigurationAssignment>
    {
        public DeviceConfigurationAssignmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceConfigurationAssignmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceConfigurationAssignmentSingle(DataServiceQuerySingle<DeviceConfigurationAssignment> query) : base(query) { }
    }

    [OriginalName("deviceConfigurationDeviceOverview")]
    public partial class DeviceConfigurationDeviceOverview : Entity
    {
    }

    [OriginalName("deviceConfigurationDeviceOverviewSingle")]
    public partial class DeviceConfigurationDeviceOverviewSingle : DataServiceQuerySingle<DeviceConfigurationDeviceOverview>
    {
        public DeviceConfigurationDeviceOverviewSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceConfigurationDeviceOverviewSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceConfigurationDeviceOverviewSingle(DataServiceQuerySingle<DeviceConfigurationDeviceOverview> query) : base(query) { }
    }

    [OriginalName("deviceConfigurationDeviceStateSummary")]
    public partial class DeviceConfigurationDeviceStateSummary : Entity
    {
    }

    [OriginalName("deviceConfigurationDeviceStateSummarySingle")]
    public partial class DeviceConfigurationDeviceStateSummarySingle : DataServiceQuerySingle<DeviceConfigurationDeviceStateSummary>
    {
        public DeviceConfigurationDeviceStateSummarySingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceConfigurationDeviceStateSummarySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceConfigurationDeviceStateSummarySingle(DataServiceQuerySingle<DeviceConfigurationDeviceStateSummary> query) : base(query) { }
    }

    [OriginalName("deviceConfigurationDeviceStatus")]
    public partial class DeviceConfigurationDeviceStatus : Entity
    {
    }

    [OriginalName("deviceConfigurationDeviceStatusSingle")]
    public partial class DeviceConfigurationDeviceStatusSingle : DataServiceQuerySingle<DeviceConfigurationDeviceStatus>
    {
        public DeviceConfigurationDeviceStatusSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceConfigurationDeviceStatusSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceConfigurationDeviceStatusSingle(DataServiceQuerySingle<DeviceConfigurationDeviceStatus> query) : base(query) { }
    }

    [OriginalName("deviceConfigurationSingle")]
    public partial class DeviceConfigurationSingle : DataServiceQuerySingle<DeviceConfiguration>
    {
        public DeviceConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceConfigurationSingle(DataServiceQuerySingle<DeviceConfiguration> query) : base(query) { }
    }

    [OriginalName("deviceConfigurationState")]
    public partial class DeviceConfigurationState : Entity
    {
    }

    [OriginalName("deviceConfigurationStateSingle")]
    public partial class DeviceConfigurationStateSingle : DataServiceQuerySingle<DeviceConfigurationState>
    {
        public DeviceConfigurationStateSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceConfigurationStateSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceConfigurationStateSingle(DataServiceQuerySingle<DeviceConfigurationState> query) : base(query) { }
    }

    [OriginalName("deviceConfigurationUserOverview")]
    public partial class DeviceConfigurationUserOverview : Entity
    {
    }

    [OriginalName("deviceConfigurationUserOverviewSingle")]
    public partial class DeviceConfigurationUserOverviewSingle : DataServiceQuerySingle<DeviceConfigurationUserOverview>
    {
        public DeviceConfigurationUserOverviewSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceConfigurationUserOverviewSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceConfigurationUserOverviewSingle(DataServiceQuerySingle<DeviceConfigurationUserOverview> query) : base(query) { }
    }

    [OriginalName("deviceConfigurationUserStatus")]
    public partial class DeviceConfigurationUserStatus : Entity
    {
    }

    [OriginalName("deviceConfigurationUserStatusSingle")]
    public partial class DeviceConfigurationUserStatusSingle : DataServiceQuerySingle<DeviceConfigurationUserStatus>
    {
        public DeviceConfigurationUserStatusSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceConfigurationUserStatusSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceConfigurationUserStatusSingle(DataServiceQuerySingle<DeviceConfigurationUserStatus> query) : base(query) { }
    }

    [OriginalName("deviceEnrollmentConfiguration")]
    public partial class DeviceEnrollmentConfiguration : Entity
    {
    }

    [OriginalName("deviceEnrollmentConfigurationSingle")]
    public partial class DeviceEnrollmentConfigurationSingle : DataServiceQuerySingle<DeviceEnrollmentConfiguration>
    {
        public DeviceEnrollmentConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceEnrollmentConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceEnrollmentConfigurationSingle(DataServiceQuerySingle<DeviceEnrollmentConfiguration> query) : base(query) { }
    }

    [OriginalName("deviceEnrollmentLimitConfiguration")]
    public partial class DeviceEnrollmentLimitConfiguration : Entity
    {
    }

    [OriginalName("deviceEnrollmentLimitConfigurationSingle")]
    public partial class DeviceEnrollmentLimitConfigurationSingle : DataServiceQuerySingle<DeviceEnrollmentLimitConfiguration>
    {
        public DeviceEnrollmentLimitConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceEnrollmentLimitConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceEnrollmentLimitConfigurationSingle(DataServiceQuerySingle<DeviceEnrollmentLimitConfiguration> query) : base(query) { }
    }

    [OriginalName("deviceEnrollmentPlatformRestrictionsConfiguration")]
    public partial class DeviceEnrollmentPlatformRestrictionsConfiguration : Entity
    {
    }

    [OriginalName("deviceEnrollmentPlatformRestrictionsConfigurationSingle")]
    public partial class DeviceEnrollmentPlatformRestrictionsConfigurationSingle : DataServiceQuerySingle<DeviceEnrollmentPlatformRestrictionsConfiguration>
    {
        public DeviceEnrollmentPlatformRestrictionsConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceEnrollmentPlatformRestrictionsConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceEnrollmentPlatformRestrictionsConfigurationSingle(DataServiceQuerySingle<DeviceEnrollmentPlatformRestrictionsConfiguration> query) : base(query) { }
    }

    [OriginalName("deviceEnrollmentWindowsHelloForBusinessConfiguration")]
    public partial class DeviceEnrollmentWindowsHelloForBusinessConfiguration : Entity
    {
    }

    [OriginalName("deviceEnrollmentWindowsHelloForBusinessConfigurationSingle")]
    public partial class DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle : DataServiceQuerySingle<DeviceEnrollmentWindowsHelloForBusinessConfiguration>
    {
        public DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceEnrollmentWindowsHelloForBusinessConfigurationSingle(DataServiceQuerySingle<DeviceEnrollmentWindowsHelloForBusinessConfiguration> query) : base(query) { }
    }

    [OriginalName("deviceManagement")]
    public partial class DeviceManagement : Entity
    {
    }

    [OriginalName("deviceManagementExchangeConnector")]
    public partial class DeviceManagementExchangeConnector : Entity
    {
    }

    [OriginalName("deviceManagementExchangeConnectorSingle")]
    public partial class DeviceManagementExchangeConnectorSingle : DataServiceQuerySingle<DeviceManagementExchangeConnector>
    {
        public DeviceManagementExchangeConnectorSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceManagementExchangeConnectorSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceManagementExchangeConnectorSingle(DataServiceQuerySingle<DeviceManagementExchangeConnector> query) : base(query) { }
    }

    [OriginalName("deviceManagementPartner")]
    public partial class DeviceManagementPartner : Entity
    {
    }

    [OriginalName("deviceManagementPartnerSingle")]
    public partial class DeviceManagementPartnerSingle : DataServiceQuerySingle<DeviceManagementPartner>
    {
        public DeviceManagementPartnerSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceManagementPartnerSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceManagementPartnerSingle(DataServiceQuerySingle<DeviceManagementPartner> query) : base(query) { }
    }

    [OriginalName("deviceManagementTroubleshootingEvent")]
    public partial class DeviceManagementTroubleshootingEvent : Entity
    {
        [OriginalName("eventDateTime")]
        public global::System.DateTimeOffset EventDateTime
        {
            get
            {
                return this._EventDateTime;
            }
            set
            {
                this._EventDateTime = value;
                this.OnPropertyChanged("eventDateTime");
            }
        }
        private global::System.DateTimeOffset _EventDateTime;
    }

    [OriginalName("deviceManagementTroubleshootingEventSingle")]
    public partial class DeviceManagementTroubleshootingEventSingle : DataServiceQuerySingle<DeviceManagementTroubleshootingEvent>
    {
        public DeviceManagementTroubleshootingEventSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceManagementTroubleshootingEventSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceManagementTroubleshootingEventSingle(DataServiceQuerySingle<DeviceManagementTroubleshootingEvent> query) : base(query) { }
    }

    [OriginalName("deviceSingle")]
    public partial class DeviceSingle : DataServiceQuerySingle<Device>
    {
        public DeviceSingle(DataServiceContext context, string path) : base(context, path) { }

        public DeviceSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DeviceSingle(DataServiceQuerySingle<Device> query) : base(query) { }
    }

    [OriginalName("directory")]
    public partial class Directory : Entity
    {
    }

    [OriginalName("directoryAudit")]
    public partial class DirectoryAudit : Entity
    {
    }

    [OriginalName("directoryAuditSingle")]
    public partial class DirectoryAuditSingle : DataServiceQuerySingle<DirectoryAudit>
    {
        public DirectoryAuditSingle(DataServiceContext context, string path) : base(context, path) { }

        public DirectoryAuditSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DirectoryAuditSingle(DataServiceQuerySingle<DirectoryAudit> query) : base(query) { }
    }

    [OriginalName("directoryObject")]
    public partial class DirectoryObject : Entity
    {
    }

    [OriginalName("directoryObjectPartnerReference")]
    public partial class DirectoryObjectPartnerReference : Entity
    {
    }

    [OriginalName("directoryObjectPartnerReferenceSingle")]
    public partial class DirectoryObjectPartnerReferenceSingle : DataServiceQuerySingle<DirectoryObjectPartnerReference>
    {
        public DirectoryObjectPartnerReferenceSingle(DataServiceContext context, string path) : base(context, path) { }

        public DirectoryObjectPartnerReferenceSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DirectoryObjectPartnerReferenceSingle(DataServiceQuerySingle<DirectoryObjectPartnerReference> query) : base(query) { }
    }

    [OriginalName("directoryObjectSingle")]
    public partial class DirectoryObjectSingle : DataServiceQuerySingle<DirectoryObject>
    {
        public DirectoryObjectSingle(DataServiceContext context, string path) : base(context, path) { }

        public DirectoryObjectSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DirectoryObjectSingle(DataServiceQuerySingle<DirectoryObject> query) : base(query) { }
    }

    [OriginalName("directoryRole")]
    public partial class DirectoryRole : Entity
    {
    }

    [OriginalName("directoryRoleSingle")]
    public partial class DirectoryRoleSingle : DataServiceQuerySingle<DirectoryRole>
    {
        public DirectoryRoleSingle(DataServiceContext context, string path) : base(context, path) { }

        public DirectoryRoleSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DirectoryRoleSingle(DataServiceQuerySingle<DirectoryRole> query) : base(query) { }
    }

    [OriginalName("directoryRoleTemplate")]
    public partial class DirectoryRoleTemplate : Entity
    {
    }

    [OriginalName("directoryRoleTemplateSingle")]
    public partial class DirectoryRoleTemplateSingle : DataServiceQuerySingle<DirectoryRoleTemplate>
    {
        public DirectoryRoleTemplateSingle(DataServiceContext context, string path) : base(context, path) { }

        public DirectoryRoleTemplateSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DirectoryRoleTemplateSingle(DataServiceQuerySingle<DirectoryRoleTemplate> query) : base(query) { }
    }

    [OriginalName("directorySingle")]
    public partial class DirectorySingle : DataServiceQuerySingle<Directory>
    {
        public DirectorySingle(DataServiceContext context, string path) : base(context, path) { }

        public DirectorySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DirectorySingle(DataServiceQuerySingle<Directory> query) : base(query) { }
    }

    [OriginalName("domain")]
    public partial class Domain : Entity
    {
    }

    [OriginalName("domainDnsCnameRecord")]
    public partial class DomainDnsCnameRecord : Entity
    {
    }

    [OriginalName("domainDnsCnameRecordSingle")]
    public partial class DomainDnsCnameRecordSingle : DataServiceQuerySingle<DomainDnsCnameRecord>
    {
        public DomainDnsCnameRecordSingle(DataServiceContext context, string path) : base(context, path) { }

        public DomainDnsCnameRecordSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DomainDnsCnameRecordSingle(DataServiceQuerySingle<DomainDnsCnameRecord> query) : base(query) { }
    }

    [OriginalName("domainDnsMxRecord")]
    public partial class DomainDnsMxRecord : Entity
    {
    }

    [OriginalName("domainDnsMxRecordSingle")]
    public partial class DomainDnsMxRecordSingle : DataServiceQuerySingle<DomainDnsMxRecord>
    {
        public DomainDnsMxRecordSingle(DataServiceContext context, string path) : base(context, path) { }

        public DomainDnsMxRecordSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DomainDnsMxRecordSingle(DataServiceQuerySingle<DomainDnsMxRecord> query) : base(query) { }
    }

    [OriginalName("domainDnsRecord")]
    public partial class DomainDnsRecord : Entity
    {
    }

    [OriginalName("domainDnsRecordSingle")]
    public partial class DomainDnsRecordSingle : DataServiceQuerySingle<DomainDnsRecord>
    {
        public DomainDnsRecordSingle(DataServiceContext context, string path) : base(context, path) { }

        public DomainDnsRecordSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DomainDnsRecordSingle(DataServiceQuerySingle<DomainDnsRecord> query) : base(query) { }
    }

    [OriginalName("domainDnsSrvRecord")]
    public partial class DomainDnsSrvRecord : Entity
    {
    }

    [OriginalName("domainDnsSrvRecordSingle")]
    public partial class DomainDnsSrvRecordSingle : DataServiceQuerySingle<DomainDnsSrvRecord>
    {
        public DomainDnsSrvRecordSingle(DataServiceContext context, string path) : base(context, path) { }

        public DomainDnsSrvRecordSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DomainDnsSrvRecordSingle(DataServiceQuerySingle<DomainDnsSrvRecord> query) : base(query) { }
    }

    [OriginalName("domainDnsTxtRecord")]
    public partial class DomainDnsTxtRecord : Entity
    {
    }

    [OriginalName("domainDnsTxtRecordSingle")]
    public partial class DomainDnsTxtRecordSingle : DataServiceQuerySingle<DomainDnsTxtRecord>
    {
        public DomainDnsTxtRecordSingle(DataServiceContext context, string path) : base(context, path) { }

        public DomainDnsTxtRecordSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DomainDnsTxtRecordSingle(DataServiceQuerySingle<DomainDnsTxtRecord> query) : base(query) { }
    }

    [OriginalName("domainDnsUnavailableRecord")]
    public partial class DomainDnsUnavailableRecord : Entity
    {
    }

    [OriginalName("domainDnsUnavailableRecordSingle")]
    public partial class DomainDnsUnavailableRecordSingle : DataServiceQuerySingle<DomainDnsUnavailableRecord>
    {
        public DomainDnsUnavailableRecordSingle(DataServiceContext context, string path) : base(context, path) { }

        public DomainDnsUnavailableRecordSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DomainDnsUnavailableRecordSingle(DataServiceQuerySingle<DomainDnsUnavailableRecord> query) : base(query) { }
    }

    [OriginalName("domainSingle")]
    public partial class DomainSingle : DataServiceQuerySingle<Domain>
    {
        public DomainSingle(DataServiceContext context, string path) : base(context, path) { }

        public DomainSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DomainSingle(DataServiceQuerySingle<Domain> query) : base(query) { }
    }

    [OriginalName("drive")]
    public partial class Drive : Entity
    {
    }

    [OriginalName("driveItemSingle")]
    public partial class DriveItemSingle : DataServiceQuerySingle<DriveItem>
    {
        public DriveItemSingle(DataServiceContext context, string path) : base(context, path) { }

        public DriveItemSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DriveItemSingle(DataServiceQuerySingle<DriveItem> query) : base(query) { }
    }

    [OriginalName("driveItemUploadableProperties")]
    public partial class DriveItemUploadableProperties
    {
    }

    [OriginalName("driveItemVersion")]
    public partial class DriveItemVersion : Entity
    {
    }

    [OriginalName("driveItemVersionSingle")]
    public partial class DriveItemVersionSingle : DataServiceQuerySingle<DriveItemVersion>
    {
        public DriveItemVersionSingle(DataServiceContext context, string path) : base(context, path) { }

        public DriveItemVersionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DriveItemVersionSingle(DataServiceQuerySingle<DriveItemVersion> query) : base(query) { }
    }

    [OriginalName("driveRecipient")]
    public partial class DriveRecipient
    {
    }

    [OriginalName("driveSingle")]
    public partial class DriveSingle : DataServiceQuerySingle<Drive>
    {
        public DriveSingle(DataServiceContext context, string path) : base(context, path) { }

        public DriveSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public DriveSingle(DataServiceQuerySingle<Drive> query) : base(query) { }
    }

    [OriginalName("editionUpgradeConfiguration")]
    public partial class EditionUpgradeConfiguration : Entity
    {
    }

    [OriginalName("editionUpgradeConfigurationSingle")]
    public partial class EditionUpgradeConfigurationSingle : DataServiceQuerySingle<EditionUpgradeConfiguration>
    {
        public EditionUpgradeConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public EditionUpgradeConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public EditionUpgradeConfigurationSingle(DataServiceQuerySingle<EditionUpgradeConfiguration> query) : base(query) { }
    }

    [OriginalName("educationClass")]
    public partial class EducationClass : Entity
    {
    }

    [OriginalName("educationClassSingle")]
    public partial class EducationClassSingle : DataServiceQuerySingle<EducationClass>
    {
        public EducationClassSingle(DataServiceContext context, string path) : base(context, path) { }

        public EducationClassSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public EducationClassSingle(DataServiceQuerySingle<EducationClass> query) : base(query) { }
    }

    [OriginalName("educationOrganization")]
    public partial class EducationOrganization : Entity
    {
        [OriginalName("displayName")]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this._DisplayName = value;
                this.OnPropertyChanged("displayName");
            }
        }
        private string _DisplayName;
    }

    [OriginalName("educationOrganizationSingle")]
    public partial class EducationOrganizationSingle : DataServiceQuerySingle<EducationOrganization>
    {
        public EducationOrganizationSingle(DataServiceContext context, string path) : base(context, path) { }

        public EducationOrganizationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public EducationOrganizationSingle(DataServiceQuerySingle<EducationOrganization> query) : base(query) { }
    }

    [OriginalName("educationRoot")]
    public partial class EducationRoot : Entity
    {
    }

    [OriginalName("educationRootSingle")]
    public partial class EducationRootSingle : DataServiceQuerySingle<EducationRoot>
    {
        public EducationRootSingle(DataServiceContext context, string path) : base(context, path) { }

        public EducationRootSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public EducationRootSingle(DataServiceQuerySingle<EducationRoot> query) : base(query) { }
    }

    [OriginalName("educationSchoolSingle")]
    public partial class EducationSchoolSingle : DataServiceQuerySingle<EducationSchool>
    {
        public EducationSchoolSingle(DataServiceContext context, string path) : base(context, path) { }

        public EducationSchoolSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public EducationSchoolSingle(DataServiceQuerySingle<EducationSchool> query) : base(query) { }
    }

    [OriginalName("educationStudent")]
    public partial class EducationStudent
    {
    }

    [OriginalName("educationTeacher")]
    public partial class EducationTeacher
    {
    }

    [OriginalName("emailAddress")]
    public partial class EmailAddress
    {
    }

    [OriginalName("enrollmentConfigurationAssignment")]
    public partial class EnrollmentConfigurationAssignment : Entity
    {
    }

    [OriginalName("enrollmentConfigurationAssignmentSingle")]
    public partial class EnrollmentConfigurationAssignmentSingle : DataServiceQuerySingle<EnrollmentConfigurationAssignment>
    {
        public EnrollmentConfigurationAssignmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public EnrollmentConfigurationAssignmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public EnrollmentConfigurationAssignmentSingle(DataServiceQuerySingle<EnrollmentConfigurationAssignment> query) : base(query) { }
    }

    [OriginalName("entitySingle")]
    public partial class EntitySingle : DataServiceQuerySingle<Entity>
    {
        public EntitySingle(DataServiceContext context, string path) : base(context, path) { }

        public EntitySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public EntitySingle(DataServiceQuerySingle<Entity> query) : base(query) { }
    }

    [OriginalName("event")]
    public partial class Event : Entity
    {
        [OriginalName("originalStartTimeZone")]
        public string OriginalStartTimeZone
        {
            get
            {
                return this._OriginalStartTimeZone;
            }
            set
            {
                this._OriginalStartTimeZone = value;
                this.OnPropertyChanged("originalStartTimeZone");
            }
        }
        private string _OriginalStartTimeZone;
        [OriginalName("originalEndTimeZone")]
        public string OriginalEndTimeZone
        {
            get
            {
                return this._OriginalEndTimeZone;
            }
            set
            {
                this._OriginalEndTimeZone = value;
                this.OnPropertyChanged("originalEndTimeZone");
            }
        }
        private string _OriginalEndTimeZone;
        [OriginalName("start")]
        public DateTimeTimeZone Start
        {
            get
            {
                return this._Start;
            }
            set
            {
                this._Start = value;
                this.OnPropertyChanged("start");
            }
        }
        private DateTimeTimeZone _Start;
        [OriginalName("end")]
        public DateTimeTimeZone End
        {
            get
            {
                return this._End;
            }
            set
            {
                this._End = value;
                this.OnPropertyChanged("end");
            }
        }
        private DateTimeTimeZone _End;
    }

    [OriginalName("eventMessage")]
    public partial class EventMessage : Entity
    {
    }

    [OriginalName("eventMessageSingle")]
    public partial class EventMessageSingle : DataServiceQuerySingle<EventMessage>
    {
        public EventMessageSingle(DataServiceContext context, string path) : base(context, path) { }

        public EventMessageSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public EventMessageSingle(DataServiceQuerySingle<EventMessage> query) : base(query) { }
    }

    [OriginalName("eventSingle")]
    public partial class EventSingle : DataServiceQuerySingle<Event>
    {
        public EventSingle(DataServiceContext context, string path) : base(context, path) { }

        public EventSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public EventSingle(DataServiceQuerySingle<Event> query) : base(query) { }
    }

    [OriginalName("extension")]
    public partial class Extension : Entity
    {
    }

    [OriginalName("extensionSingle")]
    public partial class ExtensionSingle : DataServiceQuerySingle<Extension>
    {
        public ExtensionSingle(DataServiceContext context, string path) : base(context, path) { }

        public ExtensionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ExtensionSingle(DataServiceQuerySingle<Extension> query) : base(query) { }
    }

    [OriginalName("fieldValueSet")]
    public partial class FieldValueSet : Entity
    {
    }

    [OriginalName("fieldValueSetSingle")]
    public partial class FieldValueSetSingle : DataServiceQuerySingle<FieldValueSet>
    {
        public FieldValueSetSingle(DataServiceContext context, string path) : base(context, path) { }

        public FieldValueSetSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public FieldValueSetSingle(DataServiceQuerySingle<FieldValueSet> query) : base(query) { }
    }

    [OriginalName("file")]
    public partial class File
    {
    }

    [OriginalName("fileAttachment")]
    public partial class FileAttachment : Entity
    {
    }

    [OriginalName("fileAttachmentSingle")]
    public partial class FileAttachmentSingle : DataServiceQuerySingle<FileAttachment>
    {
        public FileAttachmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public FileAttachmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public FileAttachmentSingle(DataServiceQuerySingle<FileAttachment> query) : base(query) { }
    }

    [OriginalName("fileEncryptionInfo")]
    public partial class FileEncryptionInfo
    {
    }

    [OriginalName("fileSystemInfo")]
    public partial class FileSystemInfo
    {
    }

    [OriginalName("folder")]
    public partial class Folder
    {
    }

    [OriginalName("group")]
    public partial class Group : Entity
    {
    }

    [OriginalName("groupSetting")]
    public partial class GroupSetting : Entity
    {
    }

    [OriginalName("groupSettingSingle")]
    public partial class GroupSettingSingle : DataServiceQuerySingle<GroupSetting>
    {
        public GroupSettingSingle(DataServiceContext context, string path) : base(context, path) { }

        public GroupSettingSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public GroupSettingSingle(DataServiceQuerySingle<GroupSetting> query) : base(query) { }
    }

    [OriginalName("groupSettingTemplate")]
    public partial class GroupSettingTemplate : Entity
    {
    }

    [OriginalName("groupSettingTemplateSingle")]
    public partial class GroupSettingTemplateSingle : DataServiceQuerySingle<GroupSettingTemplate>
    {
        public GroupSettingTemplateSingle(DataServiceContext context, string path) : base(context, path) { }

        public GroupSettingTemplateSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public GroupSettingTemplateSingle(DataServiceQuerySingle<GroupSettingTemplate> query) : base(query) { }
    }

    [OriginalName("groupSingle")]
    public partial class GroupSingle : DataServiceQuerySingle<Group>
    {
        public GroupSingle(DataServiceContext context, string path) : base(context, path) { }

        public GroupSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public GroupSingle(DataServiceQuerySingle<Group> query) : base(query) { }
    }

    [OriginalName("identityProvider")]
    public partial class IdentityProvider : Entity
    {
    }

    [OriginalName("identityProviderSingle")]
    public partial class IdentityProviderSingle : DataServiceQuerySingle<IdentityProvider>
    {
        public IdentityProviderSingle(DataServiceContext context, string path) : base(context, path) { }

        public IdentityProviderSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IdentityProviderSingle(DataServiceQuerySingle<IdentityProvider> query) : base(query) { }
    }

    [OriginalName("identitySet")]
    public partial class IdentitySet
    {
    }

    [OriginalName("image")]
    public partial class Image
    {
    }

    [OriginalName("inferenceClassification")]
    public partial class InferenceClassification : Entity
    {
    }

    [OriginalName("inferenceClassificationOverride")]
    public partial class InferenceClassificationOverride : Entity
    {
    }

    [OriginalName("inferenceClassificationOverrideSingle")]
    public partial class InferenceClassificationOverrideSingle : DataServiceQuerySingle<InferenceClassificationOverride>
    {
        public InferenceClassificationOverrideSingle(DataServiceContext context, string path) : base(context, path) { }

        public InferenceClassificationOverrideSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public InferenceClassificationOverrideSingle(DataServiceQuerySingle<InferenceClassificationOverride> query) : base(query) { }
    }

    [OriginalName("inferenceClassificationSingle")]
    public partial class InferenceClassificationSingle : DataServiceQuerySingle<InferenceClassification>
    {
        public InferenceClassificationSingle(DataServiceContext context, string path) : base(context, path) { }

        public InferenceClassificationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public InferenceClassificationSingle(DataServiceQuerySingle<InferenceClassification> query) : base(query) { }
    }

    [OriginalName("invitation")]
    public partial class Invitation : Entity
    {
    }

    [OriginalName("invitationSingle")]
    public partial class InvitationSingle : DataServiceQuerySingle<Invitation>
    {
        public InvitationSingle(DataServiceContext context, string path) : base(context, path) { }

        public InvitationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public InvitationSingle(DataServiceQuerySingle<Invitation> query) : base(query) { }
    }

    [OriginalName("iosCertificateProfile")]
    public partial class IosCertificateProfile : Entity
    {
    }

    [OriginalName("iosCertificateProfileSingle")]
    public partial class IosCertificateProfileSingle : DataServiceQuerySingle<IosCertificateProfile>
    {
        public IosCertificateProfileSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosCertificateProfileSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosCertificateProfileSingle(DataServiceQuerySingle<IosCertificateProfile> query) : base(query) { }
    }

    [OriginalName("iosCompliancePolicy")]
    public partial class IosCompliancePolicy : Entity
    {
    }

    [OriginalName("iosCustomConfiguration")]
    public partial class IosCustomConfiguration : Entity
    {
    }

    [OriginalName("iosCustomConfigurationSingle")]
    public partial class IosCustomConfigurationSingle : DataServiceQuerySingle<IosCustomConfiguration>
    {
        public IosCustomConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosCustomConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosCustomConfigurationSingle(DataServiceQuerySingle<IosCustomConfiguration> query) : base(query) { }
    }

    [OriginalName("iosDeviceFeaturesConfiguration")]
    public partial class IosDeviceFeaturesConfiguration : Entity
    {
    }

    [OriginalName("iosDeviceFeaturesConfigurationSingle")]
    public partial class IosDeviceFeaturesConfigurationSingle : DataServiceQuerySingle<IosDeviceFeaturesConfiguration>
    {
        public IosDeviceFeaturesConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosDeviceFeaturesConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosDeviceFeaturesConfigurationSingle(DataServiceQuerySingle<IosDeviceFeaturesConfiguration> query) : base(query) { }
    }

    [OriginalName("iosGeneralDeviceConfiguration")]
    public partial class IosGeneralDeviceConfiguration : Entity
    {
    }

    [OriginalName("iosGeneralDeviceConfigurationSingle")]
    public partial class IosGeneralDeviceConfigurationSingle : DataServiceQuerySingle<IosGeneralDeviceConfiguration>
    {
        public IosGeneralDeviceConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosGeneralDeviceConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosGeneralDeviceConfigurationSingle(DataServiceQuerySingle<IosGeneralDeviceConfiguration> query) : base(query) { }
    }

    [OriginalName("iosLobApp")]
    public partial class IosLobApp : Entity
    {
    }

    [OriginalName("iosLobAppSingle")]
    public partial class IosLobAppSingle : DataServiceQuerySingle<IosLobApp>
    {
        public IosLobAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosLobAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosLobAppSingle(DataServiceQuerySingle<IosLobApp> query) : base(query) { }
    }

    [OriginalName("iosManagedAppProtection")]
    public partial class IosManagedAppProtection : Entity
    {
    }

    [OriginalName("iosManagedAppProtectionSingle")]
    public partial class IosManagedAppProtectionSingle : DataServiceQuerySingle<IosManagedAppProtection>
    {
        public IosManagedAppProtectionSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosManagedAppProtectionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosManagedAppProtectionSingle(DataServiceQuerySingle<IosManagedAppProtection> query) : base(query) { }
    }

    [OriginalName("iosManagedAppRegistration")]
    public partial class IosManagedAppRegistration : Entity
    {
    }

    [OriginalName("iosStoreApp")]
    public partial class IosStoreApp : Entity
    {
    }

    [OriginalName("iosStoreAppSingle")]
    public partial class IosStoreAppSingle : DataServiceQuerySingle<IosStoreApp>
    {
        public IosStoreAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosStoreAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosStoreAppSingle(DataServiceQuerySingle<IosStoreApp> query) : base(query) { }
    }

    [OriginalName("iosUpdateConfiguration")]
    public partial class IosUpdateConfiguration : Entity
    {
    }

    [OriginalName("iosUpdateConfigurationSingle")]
    public partial class IosUpdateConfigurationSingle : DataServiceQuerySingle<IosUpdateConfiguration>
    {
        public IosUpdateConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosUpdateConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosUpdateConfigurationSingle(DataServiceQuerySingle<IosUpdateConfiguration> query) : base(query) { }
    }

    [OriginalName("iosUpdateDeviceStatus")]
    public partial class IosUpdateDeviceStatus : Entity
    {
    }

    [OriginalName("iosUpdateDeviceStatusSingle")]
    public partial class IosUpdateDeviceStatusSingle : DataServiceQuerySingle<IosUpdateDeviceStatus>
    {
        public IosUpdateDeviceStatusSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosUpdateDeviceStatusSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosUpdateDeviceStatusSingle(DataServiceQuerySingle<IosUpdateDeviceStatus> query) : base(query) { }
    }

    [OriginalName("iosVppApp")]
    public partial class IosVppApp : Entity
    {
    }

    [OriginalName("iosVppAppSingle")]
    public partial class IosVppAppSingle : DataServiceQuerySingle<IosVppApp>
    {
        public IosVppAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosVppAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosVppAppSingle(DataServiceQuerySingle<IosVppApp> query) : base(query) { }
    }

    [OriginalName("iosVppEBook")]
    public partial class IosVppEBook : Entity
    {
    }

    [OriginalName("iosVppEBookSingle")]
    public partial class IosVppEBookSingle : DataServiceQuerySingle<IosVppEBook>
    {
        public IosVppEBookSingle(DataServiceContext context, string path) : base(context, path) { }

        public IosVppEBookSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public IosVppEBookSingle(DataServiceQuerySingle<IosVppEBook> query) : base(query) { }
    }

    [OriginalName("itemActivity")]
    public partial class ItemActivity : Entity
    {
    }

    [OriginalName("itemActivitySingle")]
    public partial class ItemActivitySingle : DataServiceQuerySingle<ItemActivity>
    {
        public ItemActivitySingle(DataServiceContext context, string path) : base(context, path) { }

        public ItemActivitySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ItemActivitySingle(DataServiceQuerySingle<ItemActivity> query) : base(query) { }
    }

    [OriginalName("itemActivityStat")]
    public partial class ItemActivityStat : Entity
    {
    }

    [OriginalName("itemActivityStatSingle")]
    public partial class ItemActivityStatSingle : DataServiceQuerySingle<ItemActivityStat>
    {
        public ItemActivityStatSingle(DataServiceContext context, string path) : base(context, path) { }

        public ItemActivityStatSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ItemActivityStatSingle(DataServiceQuerySingle<ItemActivityStat> query) : base(query) { }
    }

    [OriginalName("itemAnalytics")]
    public partial class ItemAnalytics : Entity
    {
    }

    [OriginalName("itemAnalyticsSingle")]
    public partial class ItemAnalyticsSingle : DataServiceQuerySingle<ItemAnalytics>
    {
        public ItemAnalyticsSingle(DataServiceContext context, string path) : base(context, path) { }

        public ItemAnalyticsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ItemAnalyticsSingle(DataServiceQuerySingle<ItemAnalytics> query) : base(query) { }
    }

    [OriginalName("itemAttachment")]
    public partial class ItemAttachment : Entity
    {
    }

    [OriginalName("itemAttachmentSingle")]
    public partial class ItemAttachmentSingle : DataServiceQuerySingle<ItemAttachment>
    {
        public ItemAttachmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public ItemAttachmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ItemAttachmentSingle(DataServiceQuerySingle<ItemAttachment> query) : base(query) { }
    }

    [OriginalName("itemPreviewInfo")]
    public partial class ItemPreviewInfo
    {
    }

    [OriginalName("licenseDetails")]
    public partial class LicenseDetails : Entity
    {
    }

    [OriginalName("licenseDetailsSingle")]
    public partial class LicenseDetailsSingle : DataServiceQuerySingle<LicenseDetails>
    {
        public LicenseDetailsSingle(DataServiceContext context, string path) : base(context, path) { }

        public LicenseDetailsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public LicenseDetailsSingle(DataServiceQuerySingle<LicenseDetails> query) : base(query) { }
    }

    [OriginalName("list")]
    public partial class List : Entity
    {
    }

    [OriginalName("listItem")]
    public partial class ListItem : Entity
    {
    }

    [OriginalName("listItemSingle")]
    public partial class ListItemSingle : DataServiceQuerySingle<ListItem>
    {
        public ListItemSingle(DataServiceContext context, string path) : base(context, path) { }

        public ListItemSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ListItemSingle(DataServiceQuerySingle<ListItem> query) : base(query) { }
    }

    [OriginalName("listItemVersion")]
    public partial class ListItemVersion : Entity
    {
    }

    [OriginalName("listItemVersionSingle")]
    public partial class ListItemVersionSingle : DataServiceQuerySingle<ListItemVersion>
    {
        public ListItemVersionSingle(DataServiceContext context, string path) : base(context, path) { }

        public ListItemVersionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ListItemVersionSingle(DataServiceQuerySingle<ListItemVersion> query) : base(query) { }
    }

    [OriginalName("listSingle")]
    public partial class ListSingle : DataServiceQuerySingle<List>
    {
        public ListSingle(DataServiceContext context, string path) : base(context, path) { }

        public ListSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ListSingle(DataServiceQuerySingle<List> query) : base(query) { }
    }

    [OriginalName("localeInfo")]
    public partial class LocaleInfo : Entity
    {
    }

    [OriginalName("macOSCompliancePolicy")]
    public partial class MacOSCompliancePolicy : Entity
    {
    }

    [OriginalName("macOSCompliancePolicySingle")]
    public partial class MacOSCompliancePolicySingle : DataServiceQuerySingle<MacOSCompliancePolicy>
    {
        public MacOSCompliancePolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public MacOSCompliancePolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MacOSCompliancePolicySingle(DataServiceQuerySingle<MacOSCompliancePolicy> query) : base(query) { }
    }

    [OriginalName("macOSCustomConfiguration")]
    public partial class MacOSCustomConfiguration : Entity
    {
    }

    [OriginalName("macOSCustomConfigurationSingle")]
    public partial class MacOSCustomConfigurationSingle : DataServiceQuerySingle<MacOSCustomConfiguration>
    {
        public MacOSCustomConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public MacOSCustomConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MacOSCustomConfigurationSingle(DataServiceQuerySingle<MacOSCustomConfiguration> query) : base(query) { }
    }

    [OriginalName("macOSGeneralDeviceConfiguration")]
    public partial class MacOSGeneralDeviceConfiguration : Entity
    {
    }

    [OriginalName("macOSGeneralDeviceConfigurationSingle")]
    public partial class MacOSGeneralDeviceConfigurationSingle : DataServiceQuerySingle<MacOSGeneralDeviceConfiguration>
    {
        public MacOSGeneralDeviceConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public MacOSGeneralDeviceConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MacOSGeneralDeviceConfigurationSingle(DataServiceQuerySingle<MacOSGeneralDeviceConfiguration> query) : base(query) { }
    }

    [OriginalName("macOSOfficeSuiteApp")]
    public partial class MacOSOfficeSuiteApp : Entity
    {
    }

    [OriginalName("mailFolder")]
    public partial class MailFolder : Entity
    {
    }

    [OriginalName("mailFolderSingle")]
    public partial class MailFolderSingle : DataServiceQuerySingle<MailFolder>
    {
        public MailFolderSingle(DataServiceContext context, string path) : base(context, path) { }

        public MailFolderSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MailFolderSingle(DataServiceQuerySingle<MailFolder> query) : base(query) { }
    }

    [OriginalName("mailSearchFolder")]
    public partial class MailSearchFolder : Entity
    {
    }

    [OriginalName("mailSearchFolderSingle")]
    public partial class MailSearchFolderSingle : DataServiceQuerySingle<MailSearchFolder>
    {
        public MailSearchFolderSingle(DataServiceContext context, string path) : base(context, path) { }

        public MailSearchFolderSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MailSearchFolderSingle(DataServiceQuerySingle<MailSearchFolder> query) : base(query) { }
    }

    [OriginalName("mailTips")]
    public partial class MailTips
    {
    }

    [OriginalName("managedAndroidLobApp")]
    public partial class ManagedAndroidLobApp : Entity
    {
    }

    [OriginalName("managedAndroidLobAppSingle")]
    public partial class ManagedAndroidLobAppSingle : DataServiceQuerySingle<ManagedAndroidLobApp>
    {
        public ManagedAndroidLobAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedAndroidLobAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedAndroidLobAppSingle(DataServiceQuerySingle<ManagedAndroidLobApp> query) : base(query) { }
    }

    [OriginalName("managedAndroidStoreApp")]
    public partial class ManagedAndroidStoreApp : Entity
    {
    }

    [OriginalName("managedAndroidStoreAppSingle")]
    public partial class ManagedAndroidStoreAppSingle : DataServiceQuerySingle<ManagedAndroidStoreApp>
    {
        public ManagedAndroidStoreAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedAndroidStoreAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedAndroidStoreAppSingle(DataServiceQuerySingle<ManagedAndroidStoreApp> query) : base(query) { }
    }

    [OriginalName("managedApp")]
    public partial class ManagedApp : Entity
    {
    }

    [OriginalName("managedAppConfiguration")]
    public partial class ManagedAppConfiguration : Entity
    {
    }

    [OriginalName("managedAppConfigurationSingle")]
    public partial class ManagedAppConfigurationSingle : DataServiceQuerySingle<ManagedAppConfiguration>
    {
        public ManagedAppConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedAppConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedAppConfigurationSingle(DataServiceQuerySingle<ManagedAppConfiguration> query) : base(query) { }
    }

    [OriginalName("managedAppPolicy")]
    public partial class ManagedAppPolicy : Entity
    {
    }

    [OriginalName("managedAppPolicyDeploymentSummaryPerApp")]
    public partial class ManagedAppPolicyDeploymentSummaryPerApp
    {
    }

    [OriginalName("managedAppPolicySingle")]
    public partial class ManagedAppPolicySingle : DataServiceQuerySingle<ManagedAppPolicy>
    {
        public ManagedAppPolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedAppPolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedAppPolicySingle(DataServiceQuerySingle<ManagedAppPolicy> query) : base(query) { }
    }

    [OriginalName("managedAppProtection")]
    public partial class ManagedAppProtection : Entity
    {
    }

    [OriginalName("managedAppProtectionSingle")]
    public partial class ManagedAppProtectionSingle : DataServiceQuerySingle<ManagedAppProtection>
    {
        public ManagedAppProtectionSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedAppProtectionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedAppProtectionSingle(DataServiceQuerySingle<ManagedAppProtection> query) : base(query) { }
    }

    [OriginalName("managedAppRegistration")]
    public partial class ManagedAppRegistration : Entity
    {
        [OriginalName("createdDateTime")]
        public global::System.DateTimeOffset CreatedDateTime
        {
            get
            {
                return this._CreatedDateTime;
            }
            set
            {
                this._CreatedDateTime = value;
                this.OnPropertyChanged("createdDateTime");
            }
        }
        private global::System.DateTimeOffset _CreatedDateTime;
        [OriginalName("lastSyncDateTime")]
        public global::System.DateTimeOffset LastSyncDateTime
        {
            get
            {
                return this._LastSyncDateTime;
            }
            set
            {
                this._LastSyncDateTime = value;
                this.OnPropertyChanged("lastSyncDateTime");
            }
        }
        private global::System.DateTimeOffset _LastSyncDateTime;
    }

    [OriginalName("managedAppRegistrationSingle")]
    public partial class ManagedAppRegistrationSingle : DataServiceQuerySingle<ManagedAppRegistration>
    {
        public ManagedAppRegistrationSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedAppRegistrationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedAppRegistrationSingle(DataServiceQuerySingle<ManagedAppRegistration> query) : base(query) { }
    }

    [OriginalName("managedAppSingle")]
    public partial class ManagedAppSingle : DataServiceQuerySingle<ManagedApp>
    {
        public ManagedAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedAppSingle(DataServiceQuerySingle<ManagedApp> query) : base(query) { }
    }

    [OriginalName("managedAppStatus")]
    public partial class ManagedAppStatus : Entity
    {
    }

    [OriginalName("managedAppStatusSingle")]
    public partial class ManagedAppStatusSingle : DataServiceQuerySingle<ManagedAppStatus>
    {
        public ManagedAppStatusSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedAppStatusSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedAppStatusSingle(DataServiceQuerySingle<ManagedAppStatus> query) : base(query) { }
    }

    [OriginalName("managedDevice")]
    public partial class ManagedDevice : Entity
    {
    }

    [OriginalName("managedDeviceMobileAppConfiguration")]
    public partial class ManagedDeviceMobileAppConfiguration : Entity
    {
        [OriginalName("lastModifiedDateTime")]
        public global::System.DateTimeOffset LastModifiedDateTime
        {
            get
            {
                return this._LastModifiedDateTime;
            }
            set
            {
                this._LastModifiedDateTime = value;
                this.OnPropertyChanged("lastModifiedDateTime");
            }
        }
        private global::System.DateTimeOffset _LastModifiedDateTime;
        [OriginalName("createdDateTime")]
        public global::System.DateTimeOffset CreatedDateTime
        {
            get
            {
                return this._CreatedDateTime;
            }
            set
            {
                this._CreatedDateTime = value;
                this.OnPropertyChanged("createdDateTime");
            }
        }
        private global::System.DateTimeOffset _CreatedDateTime;
        [OriginalName("displayName")]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this._DisplayName = value;
                this.OnPropertyChanged("displayName");
            }
        }
        private string _DisplayName;
        [OriginalName("version")]
        public int Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this._Version = value;
                this.OnPropertyChanged("version");
            }
        }
        private int _Version;
    }

    [OriginalName("managedDeviceMobileAppConfigurationAssignmentSingle")]
    public partial class ManagedDeviceMobileAppConfigurationAssignmentSingle : DataServiceQuerySingle<ManagedDeviceMobileAppConfigurationAssignment>
    {
        public ManagedDeviceMobileAppConfigurationAssignmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedDeviceMobileAppConfigurationAssignmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedDeviceMobileAppConfigurationAssignmentSingle(DataServiceQuerySingle<ManagedDeviceMobileAppConfigurationAssignment> query) : base(query) { }
    }

    [OriginalName("managedDeviceMobileAppConfigurationSingle")]
    public partial class ManagedDeviceMobileAppConfigurationSingle : DataServiceQuerySingle<ManagedDeviceMobileAppConfiguration>
    {
        public ManagedDeviceMobileAppConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedDeviceMobileAppConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedDeviceMobileAppConfigurationSingle(DataServiceQuerySingle<ManagedDeviceMobileAppConfiguration> query) : base(query) { }
    }

    [OriginalName("managedDeviceOverview")]
    public partial class ManagedDeviceOverview : Entity
    {
    }

    [OriginalName("managedDeviceOverviewSingle")]
    public partial class ManagedDeviceOverviewSingle : DataServiceQuerySingle<ManagedDeviceOverview>
    {
        public ManagedDeviceOverviewSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedDeviceOverviewSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedDeviceOverviewSingle(DataServiceQuerySingle<ManagedDeviceOverview> query) : base(query) { }
    }

    [OriginalName("managedDeviceSingle")]
    public partial class ManagedDeviceSingle : DataServiceQuerySingle<ManagedDevice>
    {
        public ManagedDeviceSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedDeviceSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedDeviceSingle(DataServiceQuerySingle<ManagedDevice> query) : base(query) { }
    }

    [OriginalName("managedIOSLobApp")]
    public partial class ManagedIOSLobApp : Entity
    {
    }

    [OriginalName("managedIOSLobAppSingle")]
    public partial class ManagedIOSLobAppSingle : DataServiceQuerySingle<ManagedIOSLobApp>
    {
        public ManagedIOSLobAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedIOSLobAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedIOSLobAppSingle(DataServiceQuerySingle<ManagedIOSLobApp> query) : base(query) { }
    }

    [OriginalName("managedIOSStoreApp")]
    public partial class ManagedIOSStoreApp : Entity
    {
    }

    [OriginalName("managedIOSStoreAppSingle")]
    public partial class ManagedIOSStoreAppSingle : DataServiceQuerySingle<ManagedIOSStoreApp>
    {
        public ManagedIOSStoreAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedIOSStoreAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedIOSStoreAppSingle(DataServiceQuerySingle<ManagedIOSStoreApp> query) : base(query) { }
    }

    [OriginalName("managedMobileLobApp")]
    public partial class ManagedMobileLobApp : Entity
    {
    }

    [OriginalName("managedMobileLobAppSingle")]
    public partial class ManagedMobileLobAppSingle : DataServiceQuerySingle<ManagedMobileLobApp>
    {
        public ManagedMobileLobAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public ManagedMobileLobAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ManagedMobileLobAppSingle(DataServiceQuerySingle<ManagedMobileLobApp> query) : base(query) { }
    }

    [OriginalName("mdmWindowsInformationProtectionPolicy")]
    public partial class MdmWindowsInformationProtectionPolicy : Entity
    {
    }

    [OriginalName("mdmWindowsInformationProtectionPolicySingle")]
    public partial class MdmWindowsInformationProtectionPolicySingle : DataServiceQuerySingle<MdmWindowsInformationProtectionPolicy>
    {
        public MdmWindowsInformationProtectionPolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public MdmWindowsInformationProtectionPolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MdmWindowsInformationProtectionPolicySingle(DataServiceQuerySingle<MdmWindowsInformationProtectionPolicy> query) : base(query) { }
    }

    [OriginalName("message")]
    public partial class Message : Entity
    {
    }

    [OriginalName("messageRule")]
    public partial class MessageRule : Entity
    {
    }

    [OriginalName("messageRuleSingle")]
    public partial class MessageRuleSingle : DataServiceQuerySingle<MessageRule>
    {
        public MessageRuleSingle(DataServiceContext context, string path) : base(context, path) { }

        public MessageRuleSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MessageRuleSingle(DataServiceQuerySingle<MessageRule> query) : base(query) { }
    }

    [OriginalName("messageSingle")]
    public partial class MessageSingle : DataServiceQuerySingle<Message>
    {
        public MessageSingle(DataServiceContext context, string path) : base(context, path) { }

        public MessageSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MessageSingle(DataServiceQuerySingle<Message> query) : base(query) { }
    }

    [OriginalName("microsoftStoreForBusinessApp")]
    public partial class MicrosoftStoreForBusinessApp : Entity
    {
    }

    [OriginalName("microsoftStoreForBusinessAppSingle")]
    public partial class MicrosoftStoreForBusinessAppSingle : DataServiceQuerySingle<MicrosoftStoreForBusinessApp>
    {
        public MicrosoftStoreForBusinessAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public MicrosoftStoreForBusinessAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MicrosoftStoreForBusinessAppSingle(DataServiceQuerySingle<MicrosoftStoreForBusinessApp> query) : base(query) { }
    }

    [OriginalName("mimeContent")]
    public partial class MimeContent
    {
    }

    [OriginalName("mobileApp")]
    public partial class MobileApp : Entity
    {
    }

    [OriginalName("mobileAppAssignment")]
    public partial class MobileAppAssignment : Entity
    {
    }

    [OriginalName("mobileAppAssignmentSettings")]
    public partial class MobileAppAssignmentSettings : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    [OriginalName("mobileAppAssignmentSingle")]
    public partial class MobileAppAssignmentSingle : DataServiceQuerySingle<MobileAppAssignment>
    {
        public MobileAppAssignmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public MobileAppAssignmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MobileAppAssignmentSingle(DataServiceQuerySingle<MobileAppAssignment> query) : base(query) { }
    }

    [OriginalName("mobileAppCategory")]
    public partial class MobileAppCategory : Entity
    {
    }

    [OriginalName("mobileAppCategorySingle")]
    public partial class MobileAppCategorySingle : DataServiceQuerySingle<MobileAppCategory>
    {
        public MobileAppCategorySingle(DataServiceContext context, string path) : base(context, path) { }

        public MobileAppCategorySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MobileAppCategorySingle(DataServiceQuerySingle<MobileAppCategory> query) : base(query) { }
    }

    [OriginalName("mobileAppContent")]
    public partial class MobileAppContent : Entity
    {
    }

    [OriginalName("mobileAppContentFile")]
    public partial class MobileAppContentFile : Entity
    {
    }

    [OriginalName("mobileAppContentFileSingle")]
    public partial class MobileAppContentFileSingle : DataServiceQuerySingle<MobileAppContentFile>
    {
        public MobileAppContentFileSingle(DataServiceContext context, string path) : base(context, path) { }

        public MobileAppContentFileSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MobileAppContentFileSingle(DataServiceQuerySingle<MobileAppContentFile> query) : base(query) { }
    }

    [OriginalName("mobileAppContentSingle")]
    public partial class MobileAppContentSingle : DataServiceQuerySingle<MobileAppContent>
    {
        public MobileAppContentSingle(DataServiceContext context, string path) : base(context, path) { }

        public MobileAppContentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MobileAppContentSingle(DataServiceQuerySingle<MobileAppContent> query) : base(query) { }
    }

    [OriginalName("mobileAppSingle")]
    public partial class MobileAppSingle : DataServiceQuerySingle<MobileApp>
    {
        public MobileAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public MobileAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MobileAppSingle(DataServiceQuerySingle<MobileApp> query) : base(query) { }
    }

    [OriginalName("mobileLobApp")]
    public partial class MobileLobApp : Entity
    {
    }

    [OriginalName("mobileLobAppSingle")]
    public partial class MobileLobAppSingle : DataServiceQuerySingle<MobileLobApp>
    {
        public MobileLobAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public MobileLobAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MobileLobAppSingle(DataServiceQuerySingle<MobileLobApp> query) : base(query) { }
    }

    [OriginalName("mobileThreatDefenseConnector")]
    public partial class MobileThreatDefenseConnector : Entity
    {
    }

    [OriginalName("mobileThreatDefenseConnectorSingle")]
    public partial class MobileThreatDefenseConnectorSingle : DataServiceQuerySingle<MobileThreatDefenseConnector>
    {
        public MobileThreatDefenseConnectorSingle(DataServiceContext context, string path) : base(context, path) { }

        public MobileThreatDefenseConnectorSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MobileThreatDefenseConnectorSingle(DataServiceQuerySingle<MobileThreatDefenseConnector> query) : base(query) { }
    }

    [OriginalName("multiValueLegacyExtendedProperty")]
    public partial class MultiValueLegacyExtendedProperty : Entity
    {
    }

    [OriginalName("multiValueLegacyExtendedPropertySingle")]
    public partial class MultiValueLegacyExtendedPropertySingle : DataServiceQuerySingle<MultiValueLegacyExtendedProperty>
    {
        public MultiValueLegacyExtendedPropertySingle(DataServiceContext context, string path) : base(context, path) { }

        public MultiValueLegacyExtendedPropertySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public MultiValueLegacyExtendedPropertySingle(DataServiceQuerySingle<MultiValueLegacyExtendedProperty> query) : base(query) { }
    }

    [OriginalName("notebook")]
    public partial class Notebook : Entity
    {
    }

    [OriginalName("notebookSingle")]
    public partial class NotebookSingle : DataServiceQuerySingle<Notebook>
    {
        public NotebookSingle(DataServiceContext context, string path) : base(context, path) { }

        public NotebookSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public NotebookSingle(DataServiceQuerySingle<Notebook> query) : base(query) { }
    }

    [OriginalName("notificationMessageTemplate")]
    public partial class NotificationMessageTemplate : Entity
    {
    }

    [OriginalName("notificationMessageTemplateSingle")]
    public partial class NotificationMessageTemplateSingle : DataServiceQuerySingle<NotificationMessageTemplate>
    {
        public NotificationMessageTemplateSingle(DataServiceContext context, string path) : base(context, path) { }

        public NotificationMessageTemplateSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public NotificationMessageTemplateSingle(DataServiceQuerySingle<NotificationMessageTemplate> query) : base(query) { }
    }

    [OriginalName("officeGraphInsights")]
    public partial class OfficeGraphInsights : Entity
    {
    }

    [OriginalName("officeGraphInsightsSingle")]
    public partial class OfficeGraphInsightsSingle : DataServiceQuerySingle<OfficeGraphInsights>
    {
        public OfficeGraphInsightsSingle(DataServiceContext context, string path) : base(context, path) { }

        public OfficeGraphInsightsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OfficeGraphInsightsSingle(DataServiceQuerySingle<OfficeGraphInsights> query) : base(query) { }
    }

    [OriginalName("omaSetting")]
    public partial class OmaSetting
    {
    }

    [OriginalName("onPremisesConditionalAccessSettings")]
    public partial class OnPremisesConditionalAccessSettings : Entity
    {
    }

    [OriginalName("onPremisesConditionalAccessSettingsSingle")]
    public partial class OnPremisesConditionalAccessSettingsSingle : DataServiceQuerySingle<OnPremisesConditionalAccessSettings>
    {
        public OnPremisesConditionalAccessSettingsSingle(DataServiceContext context, string path) : base(context, path) { }

        public OnPremisesConditionalAccessSettingsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OnPremisesConditionalAccessSettingsSingle(DataServiceQuerySingle<OnPremisesConditionalAccessSettings> query) : base(query) { }
    }

    [OriginalName("onenote")]
    public partial class Onenote : Entity
    {
    }

    [OriginalName("onenoteEntityBaseModel")]
    public partial class OnenoteEntityBaseModel : Entity
    {
    }

    [OriginalName("onenoteEntityHierarchyModel")]
    public partial class OnenoteEntityHierarchyModel : Entity
    {
    }

    [OriginalName("onenoteEntityHierarchyModelSingle")]
    public partial class OnenoteEntityHierarchyModelSingle : DataServiceQuerySingle<OnenoteEntityHierarchyModel>
    {
        public OnenoteEntityHierarchyModelSingle(DataServiceContext context, string path) : base(context, path) { }

        public OnenoteEntityHierarchyModelSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OnenoteEntityHierarchyModelSingle(DataServiceQuerySingle<OnenoteEntityHierarchyModel> query) : base(query) { }
    }

    [OriginalName("onenoteEntitySchemaObjectModel")]
    public partial class OnenoteEntitySchemaObjectModel : Entity
    {
    }

    [OriginalName("onenoteEntitySchemaObjectModelSingle")]
    public partial class OnenoteEntitySchemaObjectModelSingle : DataServiceQuerySingle<OnenoteEntitySchemaObjectModel>
    {
        public OnenoteEntitySchemaObjectModelSingle(DataServiceContext context, string path) : base(context, path) { }

        public OnenoteEntitySchemaObjectModelSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OnenoteEntitySchemaObjectModelSingle(DataServiceQuerySingle<OnenoteEntitySchemaObjectModel> query) : base(query) { }
    }

    [OriginalName("onenotePagePreview")]
    public partial class OnenotePagePreview : Entity
    {
    }

    [OriginalName("onenotePageSingle")]
    public partial class OnenotePageSingle : DataServiceQuerySingle<OnenotePage>
    {
        public OnenotePageSingle(DataServiceContext context, string path) : base(context, path) { }

        public OnenotePageSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OnenotePageSingle(DataServiceQuerySingle<OnenotePage> query) : base(query) { }
    }

    [OriginalName("onenoteSection")]
    public partial class OnenoteSection : Entity
    {
    }

    [OriginalName("onenoteSectionSingle")]
    public partial class OnenoteSectionSingle : DataServiceQuerySingle<OnenoteSection>
    {
        public OnenoteSectionSingle(DataServiceContext context, string path) : base(context, path) { }

        public OnenoteSectionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OnenoteSectionSingle(DataServiceQuerySingle<OnenoteSection> query) : base(query) { }
    }

    [OriginalName("onenoteSingle")]
    public partial class OnenoteSingle : DataServiceQuerySingle<Onenote>
    {
        public OnenoteSingle(DataServiceContext context, string path) : base(context, path) { }

        public OnenoteSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OnenoteSingle(DataServiceQuerySingle<Onenote> query) : base(query) { }
    }

    [OriginalName("openTypeExtension")]
    public partial class OpenTypeExtension : Entity
    {
    }

    [OriginalName("openTypeExtensionSingle")]
    public partial class OpenTypeExtensionSingle : DataServiceQuerySingle<OpenTypeExtension>
    {
        public OpenTypeExtensionSingle(DataServiceContext context, string path) : base(context, path) { }

        public OpenTypeExtensionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OpenTypeExtensionSingle(DataServiceQuerySingle<OpenTypeExtension> query) : base(query) { }
    }

    [OriginalName("organization")]
    public partial class Organization : Entity
    {
    }

    [OriginalName("outlookCategory")]
    public partial class OutlookCategory : Entity
    {
    }

    [OriginalName("outlookCategorySingle")]
    public partial class OutlookCategorySingle : DataServiceQuerySingle<OutlookCategory>
    {
        public OutlookCategorySingle(DataServiceContext context, string path) : base(context, path) { }

        public OutlookCategorySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OutlookCategorySingle(DataServiceQuerySingle<OutlookCategory> query) : base(query) { }
    }

    [OriginalName("outlookItem")]
    public partial class OutlookItem : Entity
    {
    }

    [OriginalName("outlookItemSingle")]
    public partial class OutlookItemSingle : DataServiceQuerySingle<OutlookItem>
    {
        public OutlookItemSingle(DataServiceContext context, string path) : base(context, path) { }

        public OutlookItemSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OutlookItemSingle(DataServiceQuerySingle<OutlookItem> query) : base(query) { }
    }

    [OriginalName("outlookUser")]
    public partial class OutlookUser : Entity
    {
    }

    [OriginalName("outlookUserSingle")]
    public partial class OutlookUserSingle : DataServiceQuerySingle<OutlookUser>
    {
        public OutlookUserSingle(DataServiceContext context, string path) : base(context, path) { }

        public OutlookUserSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public OutlookUserSingle(DataServiceQuerySingle<OutlookUser> query) : base(query) { }
    }

    [OriginalName("package")]
    public partial class Package
    {
    }

    [OriginalName("passwordProfile")]
    public partial class PasswordProfile
    {
    }

    [OriginalName("permission")]
    public partial class Permission : Entity
    {
    }

    [OriginalName("permissionSingle")]
    public partial class PermissionSingle : DataServiceQuerySingle<Permission>
    {
        public PermissionSingle(DataServiceContext context, string path) : base(context, path) { }

        public PermissionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public PermissionSingle(DataServiceQuerySingle<Permission> query) : base(query) { }
    }

    [OriginalName("person")]
    public partial class Person : Entity
    {
    }

    [OriginalName("personSingle")]
    public partial class PersonSingle : DataServiceQuerySingle<Person>
    {
        public PersonSingle(DataServiceContext context, string path) : base(context, path) { }

        public PersonSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public PersonSingle(DataServiceQuerySingle<Person> query) : base(query) { }
    }

    [OriginalName("physicalAddress")]
    public partial class PhysicalAddress
    {
    }

    [OriginalName("plannerAssignedToTaskBoardTaskFormat")]
    public partial class PlannerAssignedToTaskBoardTaskFormat : Entity
    {
    }

    [OriginalName("plannerAssignedToTaskBoardTaskFormatSingle")]
    public partial class PlannerAssignedToTaskBoardTaskFormatSingle : DataServiceQuerySingle<PlannerAssignedToTaskBoardTaskFormat>
    {
        public PlannerAssignedToTaskBoardTaskFormatSingle(DataServiceContext context, string path) : base(context, path) { }

        public PlannerAssignedToTaskBoardTaskFormatSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public PlannerAssignedToTaskBoardTaskFormatSingle(DataServiceQuerySingle<PlannerAssignedToTaskBoardTaskFormat> query) : base(query) { }
    }

    [OriginalName("plannerBucketTaskBoardTaskFormat")]
    public partial class PlannerBucketTaskBoardTaskFormat : Entity
    {
    }

    [OriginalName("plannerBucketTaskBoardTaskFormatSingle")]
    public partial class PlannerBucketTaskBoardTaskFormatSingle : DataServiceQuerySingle<PlannerBucketTaskBoardTaskFormat>
    {
        public PlannerBucketTaskBoardTaskFormatSingle(DataServiceContext context, string path) : base(context, path) { }

        public PlannerBucketTaskBoardTaskFormatSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public PlannerBucketTaskBoardTaskFormatSingle(DataServiceQuerySingle<PlannerBucketTaskBoardTaskFormat> query) : base(query) { }
    }

    [OriginalName("plannerPlan")]
    public partial class PlannerPlan : Entity
    {
    }

    [OriginalName("plannerProgressTaskBoardTaskFormat")]
    public partial class PlannerProgressTaskBoardTaskFormat : Entity
    {
    }

    [OriginalName("plannerProgressTaskBoardTaskFormatSingle")]
    public partial class PlannerProgressTaskBoardTaskFormatSingle : DataServiceQuerySingle<PlannerProgressTaskBoardTaskFormat>
    {
        public PlannerProgressTaskBoardTaskFormatSingle(DataServiceContext context, string path) : base(context, path) { }

        public PlannerProgressTaskBoardTaskFormatSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public PlannerProgressTaskBoardTaskFormatSingle(DataServiceQuerySingle<PlannerProgressTaskBoardTaskFormat> query) : base(query) { }
    }

    [OriginalName("plannerTask")]
    public partial class PlannerTask : Entity
    {
    }

    [OriginalName("plannerTaskDetails")]
    public partial class PlannerTaskDetails : Entity
    {
    }

    [OriginalName("plannerTaskDetailsSingle")]
    public partial class PlannerTaskDetailsSingle : DataServiceQuerySingle<PlannerTaskDetails>
    {
        public PlannerTaskDetailsSingle(DataServiceContext context, string path) : base(context, path) { }

        public PlannerTaskDetailsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public PlannerTaskDetailsSingle(DataServiceQuerySingle<PlannerTaskDetails> query) : base(query) { }
    }

    [OriginalName("plannerUser")]
    public partial class PlannerUser : Entity
    {
    }

    [OriginalName("plannerUserSingle")]
    public partial class PlannerUserSingle : DataServiceQuerySingle<PlannerUser>
    {
        public PlannerUserSingle(DataServiceContext context, string path) : base(context, path) { }

        public PlannerUserSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public PlannerUserSingle(DataServiceQuerySingle<PlannerUser> query) : base(query) { }
    }

    [OriginalName("post")]
    public partial class Post : Entity
    {
    }

    [OriginalName("postSingle")]
    public partial class PostSingle : DataServiceQuerySingle<Post>
    {
        public PostSingle(DataServiceContext context, string path) : base(context, path) { }

        public PostSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public PostSingle(DataServiceQuerySingle<Post> query) : base(query) { }
    }

    [OriginalName("profilePhoto")]
    public partial class ProfilePhoto : Entity
    {
    }

    [OriginalName("profilePhotoSingle")]
    public partial class ProfilePhotoSingle : DataServiceQuerySingle<ProfilePhoto>
    {
        public ProfilePhotoSingle(DataServiceContext context, string path) : base(context, path) { }

        public ProfilePhotoSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ProfilePhotoSingle(DataServiceQuerySingle<ProfilePhoto> query) : base(query) { }
    }

    [OriginalName("provisionedPlan")]
    public partial class ProvisionedPlan
    {
    }

    [OriginalName("recentNotebook")]
    public partial class RecentNotebook : Entity
    {
    }

    [OriginalName("recipient")]
    public partial class Recipient : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    [OriginalName("referenceAttachment")]
    public partial class ReferenceAttachment : Entity
    {
    }

    [OriginalName("referenceAttachmentSingle")]
    public partial class ReferenceAttachmentSingle : DataServiceQuerySingle<ReferenceAttachment>
    {
        public ReferenceAttachmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public ReferenceAttachmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ReferenceAttachmentSingle(DataServiceQuerySingle<ReferenceAttachment> query) : base(query) { }
    }

    [OriginalName("reminder")]
    public partial class Reminder : Entity
    {
    }

    [OriginalName("remoteAssistancePartner")]
    public partial class RemoteAssistancePartner : Entity
    {
    }

    [OriginalName("remoteAssistancePartnerSingle")]
    public partial class RemoteAssistancePartnerSingle : DataServiceQuerySingle<RemoteAssistancePartner>
    {
        public RemoteAssistancePartnerSingle(DataServiceContext context, string path) : base(context, path) { }

        public RemoteAssistancePartnerSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public RemoteAssistancePartnerSingle(DataServiceQuerySingle<RemoteAssistancePartner> query) : base(query) { }
    }

    [OriginalName("report")]
    public partial class Report : Entity
    {
    }

    [OriginalName("reportRootSingle")]
    public partial class ReportRootSingle : DataServiceQuerySingle<ReportRoot>
    {
        public ReportRootSingle(DataServiceContext context, string path) : base(context, path) { }

        public ReportRootSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ReportRootSingle(DataServiceQuerySingle<ReportRoot> query) : base(query) { }
    }

    [OriginalName("resourceOperation")]
    public partial class ResourceOperation : Entity
    {
    }

    [OriginalName("resourceOperationSingle")]
    public partial class ResourceOperationSingle : DataServiceQuerySingle<ResourceOperation>
    {
        public ResourceOperationSingle(DataServiceContext context, string path) : base(context, path) { }

        public ResourceOperationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ResourceOperationSingle(DataServiceQuerySingle<ResourceOperation> query) : base(query) { }
    }

    [OriginalName("riskEventType")]
    public enum RiskEventType
    {
    }

    [OriginalName("riskLevel")]
    public enum RiskLevel
    {
    }

    [OriginalName("riskState")]
    public enum RiskState
    {
    }

    [OriginalName("roleAssignment")]
    public partial class RoleAssignment : Entity
    {
    }

    [OriginalName("roleAssignmentSingle")]
    public partial class RoleAssignmentSingle : DataServiceQuerySingle<RoleAssignment>
    {
        public RoleAssignmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public RoleAssignmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public RoleAssignmentSingle(DataServiceQuerySingle<RoleAssignment> query) : base(query) { }
    }

    [OriginalName("roleDefinition")]
    public partial class RoleDefinition : Entity
    {
        [OriginalName("isBuiltIn")]
        public bool IsBuiltIn
        {
            get
            {
                return this._IsBuiltIn;
            }
            set
            {
                this._IsBuiltIn = value;
                this.OnPropertyChanged("isBuiltIn");
            }
        }
        private bool _IsBuiltIn;
    }

    [OriginalName("roleDefinitionSingle")]
    public partial class RoleDefinitionSingle : DataServiceQuerySingle<RoleDefinition>
    {
        public RoleDefinitionSingle(DataServiceContext context, string path) : base(context, path) { }

        public RoleDefinitionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public RoleDefinitionSingle(DataServiceQuerySingle<RoleDefinition> query) : base(query) { }
    }

    [OriginalName("root")]
    public partial class Root
    {
    }

    [OriginalName("scheduleInformation")]
    public partial class ScheduleInformation
    {
    }

    [OriginalName("schemaExtension")]
    public partial class SchemaExtension : Entity
    {
    }

    [OriginalName("schemaExtensionSingle")]
    public partial class SchemaExtensionSingle : DataServiceQuerySingle<SchemaExtension>
    {
        public SchemaExtensionSingle(DataServiceContext context, string path) : base(context, path) { }

        public SchemaExtensionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SchemaExtensionSingle(DataServiceQuerySingle<SchemaExtension> query) : base(query) { }
    }

    [OriginalName("sectionGroup")]
    public partial class SectionGroup : Entity
    {
    }

    [OriginalName("sectionGroupSingle")]
    public partial class SectionGroupSingle : DataServiceQuerySingle<SectionGroup>
    {
        public SectionGroupSingle(DataServiceContext context, string path) : base(context, path) { }

        public SectionGroupSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SectionGroupSingle(DataServiceQuerySingle<SectionGroup> query) : base(query) { }
    }

    [OriginalName("secureScore")]
    public partial class SecureScore : Entity
    {
    }

    [OriginalName("secureScoreControlProfile")]
    public partial class SecureScoreControlProfile : Entity
    {
    }

    [OriginalName("secureScoreControlProfileSingle")]
    public partial class SecureScoreControlProfileSingle : DataServiceQuerySingle<SecureScoreControlProfile>
    {
        public SecureScoreControlProfileSingle(DataServiceContext context, string path) : base(context, path) { }

        public SecureScoreControlProfileSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SecureScoreControlProfileSingle(DataServiceQuerySingle<SecureScoreControlProfile> query) : base(query) { }
    }

    [OriginalName("secureScoreSingle")]
    public partial class SecureScoreSingle : DataServiceQuerySingle<SecureScore>
    {
        public SecureScoreSingle(DataServiceContext context, string path) : base(context, path) { }

        public SecureScoreSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SecureScoreSingle(DataServiceQuerySingle<SecureScore> query) : base(query) { }
    }

    [OriginalName("security")]
    public partial class Security : Entity
    {
    }

    [OriginalName("securitySingle")]
    public partial class SecuritySingle : DataServiceQuerySingle<Security>
    {
        public SecuritySingle(DataServiceContext context, string path) : base(context, path) { }

        public SecuritySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SecuritySingle(DataServiceQuerySingle<Security> query) : base(query) { }
    }

    [OriginalName("servicePlanInfo")]
    public partial class ServicePlanInfo
    {
    }

    [OriginalName("settingStateDeviceSummary")]
    public partial class SettingStateDeviceSummary : Entity
    {
    }

    [OriginalName("settingStateDeviceSummarySingle")]
    public partial class SettingStateDeviceSummarySingle : DataServiceQuerySingle<SettingStateDeviceSummary>
    {
        public SettingStateDeviceSummarySingle(DataServiceContext context, string path) : base(context, path) { }

        public SettingStateDeviceSummarySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SettingStateDeviceSummarySingle(DataServiceQuerySingle<SettingStateDeviceSummary> query) : base(query) { }
    }

    [OriginalName("sharedDriveItem")]
    public partial class SharedDriveItem : Entity
    {
    }

    [OriginalName("sharedDriveItemSingle")]
    public partial class SharedDriveItemSingle : DataServiceQuerySingle<SharedDriveItem>
    {
        public SharedDriveItemSingle(DataServiceContext context, string path) : base(context, path) { }

        public SharedDriveItemSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SharedDriveItemSingle(DataServiceQuerySingle<SharedDriveItem> query) : base(query) { }
    }

    [OriginalName("sharedPCConfiguration")]
    public partial class SharedPCConfiguration : Entity
    {
    }

    [OriginalName("sharedPCConfigurationSingle")]
    public partial class SharedPCConfigurationSingle : DataServiceQuerySingle<SharedPCConfiguration>
    {
        public SharedPCConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public SharedPCConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SharedPCConfigurationSingle(DataServiceQuerySingle<SharedPCConfiguration> query) : base(query) { }
    }

    [OriginalName("sharepointIds")]
    public partial class SharepointIds
    {
    }

    [OriginalName("signInSingle")]
    public partial class SignInSingle : DataServiceQuerySingle<SignIn>
    {
        public SignInSingle(DataServiceContext context, string path) : base(context, path) { }

        public SignInSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SignInSingle(DataServiceQuerySingle<SignIn> query) : base(query) { }
    }

    [OriginalName("singleValueLegacyExtendedProperty")]
    public partial class SingleValueLegacyExtendedProperty : Entity
    {
    }

    [OriginalName("singleValueLegacyExtendedPropertySingle")]
    public partial class SingleValueLegacyExtendedPropertySingle : DataServiceQuerySingle<SingleValueLegacyExtendedProperty>
    {
        public SingleValueLegacyExtendedPropertySingle(DataServiceContext context, string path) : base(context, path) { }

        public SingleValueLegacyExtendedPropertySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SingleValueLegacyExtendedPropertySingle(DataServiceQuerySingle<SingleValueLegacyExtendedProperty> query) : base(query) { }
    }

    [OriginalName("siteCollection")]
    public partial class SiteCollection
    {
    }

    [OriginalName("softwareUpdateStatusSummary")]
    public partial class SoftwareUpdateStatusSummary : Entity
    {
    }

    [OriginalName("softwareUpdateStatusSummarySingle")]
    public partial class SoftwareUpdateStatusSummarySingle : DataServiceQuerySingle<SoftwareUpdateStatusSummary>
    {
        public SoftwareUpdateStatusSummarySingle(DataServiceContext context, string path) : base(context, path) { }

        public SoftwareUpdateStatusSummarySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SoftwareUpdateStatusSummarySingle(DataServiceQuerySingle<SoftwareUpdateStatusSummary> query) : base(query) { }
    }

    [OriginalName("standardTimeZoneOffset")]
    public partial class StandardTimeZoneOffset
    {
    }

    [OriginalName("subscription")]
    public partial class Subscription : Entity
    {
    }

    [OriginalName("subscriptionSingle")]
    public partial class SubscriptionSingle : DataServiceQuerySingle<Subscription>
    {
        public SubscriptionSingle(DataServiceContext context, string path) : base(context, path) { }

        public SubscriptionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public SubscriptionSingle(DataServiceQuerySingle<Subscription> query) : base(query) { }
    }

    [OriginalName("targetedManagedAppConfiguration")]
    public partial class TargetedManagedAppConfiguration : Entity
    {
    }

    [OriginalName("targetedManagedAppConfigurationSingle")]
    public partial class TargetedManagedAppConfigurationSingle : DataServiceQuerySingle<TargetedManagedAppConfiguration>
    {
        public TargetedManagedAppConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public TargetedManagedAppConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TargetedManagedAppConfigurationSingle(DataServiceQuerySingle<TargetedManagedAppConfiguration> query) : base(query) { }
    }

    [OriginalName("targetedManagedAppProtection")]
    public partial class TargetedManagedAppProtection : Entity
    {
    }

    [OriginalName("targetedManagedAppProtectionSingle")]
    public partial class TargetedManagedAppProtectionSingle : DataServiceQuerySingle<TargetedManagedAppProtection>
    {
        public TargetedManagedAppProtectionSingle(DataServiceContext context, string path) : base(context, path) { }

        public TargetedManagedAppProtectionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TargetedManagedAppProtectionSingle(DataServiceQuerySingle<TargetedManagedAppProtection> query) : base(query) { }
    }

    [OriginalName("teamFunSettings")]
    public partial class TeamFunSettings
    {
    }

    [OriginalName("teamGuestSettings")]
    public partial class TeamGuestSettings
    {
    }

    [OriginalName("teamMemberSettings")]
    public partial class TeamMemberSettings
    {
    }

    [OriginalName("teamMessagingSettings")]
    public partial class TeamMessagingSettings
    {
    }

    [OriginalName("teamVisibilityType")]
    public enum TeamVisibilityType
    {
    }

    [OriginalName("teamsApp")]
    public partial class TeamsApp : Entity
    {
    }

    [OriginalName("teamsAppDefinition")]
    public partial class TeamsAppDefinition : Entity
    {
    }

    [OriginalName("teamsAppDefinitionSingle")]
    public partial class TeamsAppDefinitionSingle : DataServiceQuerySingle<TeamsAppDefinition>
    {
        public TeamsAppDefinitionSingle(DataServiceContext context, string path) : base(context, path) { }

        public TeamsAppDefinitionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TeamsAppDefinitionSingle(DataServiceQuerySingle<TeamsAppDefinition> query) : base(query) { }
    }

    [OriginalName("teamsAppInstallation")]
    public partial class TeamsAppInstallation : Entity
    {
    }

    [OriginalName("teamsAppInstallationSingle")]
    public partial class TeamsAppInstallationSingle : DataServiceQuerySingle<TeamsAppInstallation>
    {
        public TeamsAppInstallationSingle(DataServiceContext context, string path) : base(context, path) { }

        public TeamsAppInstallationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TeamsAppInstallationSingle(DataServiceQuerySingle<TeamsAppInstallation> query) : base(query) { }
    }

    [OriginalName("teamsAppSingle")]
    public partial class TeamsAppSingle : DataServiceQuerySingle<TeamsApp>
    {
        public TeamsAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public TeamsAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TeamsAppSingle(DataServiceQuerySingle<TeamsApp> query) : base(query) { }
    }

    [OriginalName("teamsAsyncOperation")]
    public partial class TeamsAsyncOperation : Entity
    {
    }

    [OriginalName("teamsAsyncOperationSingle")]
    public partial class TeamsAsyncOperationSingle : DataServiceQuerySingle<TeamsAsyncOperation>
    {
        public TeamsAsyncOperationSingle(DataServiceContext context, string path) : base(context, path) { }

        public TeamsAsyncOperationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TeamsAsyncOperationSingle(DataServiceQuerySingle<TeamsAsyncOperation> query) : base(query) { }
    }

    [OriginalName("teamsTab")]
    public partial class TeamsTab : Entity
    {
    }

    [OriginalName("teamsTabSingle")]
    public partial class TeamsTabSingle : DataServiceQuerySingle<TeamsTab>
    {
        public TeamsTabSingle(DataServiceContext context, string path) : base(context, path) { }

        public TeamsTabSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TeamsTabSingle(DataServiceQuerySingle<TeamsTab> query) : base(query) { }
    }

    [OriginalName("telecomExpenseManagementPartner")]
    public partial class TelecomExpenseManagementPartner : Entity
    {
    }

    [OriginalName("telecomExpenseManagementPartnerSingle")]
    public partial class TelecomExpenseManagementPartnerSingle : DataServiceQuerySingle<TelecomExpenseManagementPartner>
    {
        public TelecomExpenseManagementPartnerSingle(DataServiceContext context, string path) : base(context, path) { }

        public TelecomExpenseManagementPartnerSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TelecomExpenseManagementPartnerSingle(DataServiceQuerySingle<TelecomExpenseManagementPartner> query) : base(query) { }
    }

    [OriginalName("termsAndConditions")]
    public partial class TermsAndConditions : Entity
    {
    }

    [OriginalName("termsAndConditionsAcceptanceStatus")]
    public partial class TermsAndConditionsAcceptanceStatus : Entity
    {
    }

    [OriginalName("termsAndConditionsAcceptanceStatusSingle")]
    public partial class TermsAndConditionsAcceptanceStatusSingle : DataServiceQuerySingle<TermsAndConditionsAcceptanceStatus>
    {
        public TermsAndConditionsAcceptanceStatusSingle(DataServiceContext context, string path) : base(context, path) { }

        public TermsAndConditionsAcceptanceStatusSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TermsAndConditionsAcceptanceStatusSingle(DataServiceQuerySingle<TermsAndConditionsAcceptanceStatus> query) : base(query) { }
    }

    [OriginalName("termsAndConditionsAssignment")]
    public partial class TermsAndConditionsAssignment : Entity
    {
    }

    [OriginalName("termsAndConditionsAssignmentSingle")]
    public partial class TermsAndConditionsAssignmentSingle : DataServiceQuerySingle<TermsAndConditionsAssignment>
    {
        public TermsAndConditionsAssignmentSingle(DataServiceContext context, string path) : base(context, path) { }

        public TermsAndConditionsAssignmentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TermsAndConditionsAssignmentSingle(DataServiceQuerySingle<TermsAndConditionsAssignment> query) : base(query) { }
    }

    [OriginalName("termsAndConditionsSingle")]
    public partial class TermsAndConditionsSingle : DataServiceQuerySingle<TermsAndConditions>
    {
        public TermsAndConditionsSingle(DataServiceContext context, string path) : base(context, path) { }

        public TermsAndConditionsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public TermsAndConditionsSingle(DataServiceQuerySingle<TermsAndConditions> query) : base(query) { }
    }

    [OriginalName("thumbnailSet")]
    public partial class ThumbnailSet : Entity
    {
    }

    [OriginalName("thumbnailSetSingle")]
    public partial class ThumbnailSetSingle : DataServiceQuerySingle<ThumbnailSet>
    {
        public ThumbnailSetSingle(DataServiceContext context, string path) : base(context, path) { }

        public ThumbnailSetSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public ThumbnailSetSingle(DataServiceQuerySingle<ThumbnailSet> query) : base(query) { }
    }

    [OriginalName("timeZoneBase")]
    public partial class TimeZoneBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    [OriginalName("timeZoneInformation")]
    public partial class TimeZoneInformation : Entity
    {
    }

    [OriginalName("timeZoneStandard")]
    public partial class TimeZoneStandard
    {
    }

    [OriginalName("updateWindowsDeviceAccountActionParameter")]
    public partial class UpdateWindowsDeviceAccountActionParameter
    {
    }

    [OriginalName("uploadSession")]
    public partial class UploadSession
    {
    }

    [OriginalName("user")]
    public partial class User : Entity
    {
    }

    [OriginalName("userActivity")]
    public partial class UserActivity : Entity
    {
    }

    [OriginalName("userActivitySingle")]
    public partial class UserActivitySingle : DataServiceQuerySingle<UserActivity>
    {
        public UserActivitySingle(DataServiceContext context, string path) : base(context, path) { }

        public UserActivitySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public UserActivitySingle(DataServiceQuerySingle<UserActivity> query) : base(query) { }
    }

    [OriginalName("userSettings")]
    public partial class UserSettings : Entity
    {
    }

    [OriginalName("userSettingsSingle")]
    public partial class UserSettingsSingle : DataServiceQuerySingle<UserSettings>
    {
        public UserSettingsSingle(DataServiceContext context, string path) : base(context, path) { }

        public UserSettingsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public UserSettingsSingle(DataServiceQuerySingle<UserSettings> query) : base(query) { }
    }

    [OriginalName("video")]
    public partial class Video
    {
    }

    [OriginalName("vppToken")]
    public partial class VppToken : Entity
    {
    }

    [OriginalName("vppTokenSingle")]
    public partial class VppTokenSingle : DataServiceQuerySingle<VppToken>
    {
        public VppTokenSingle(DataServiceContext context, string path) : base(context, path) { }

        public VppTokenSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public VppTokenSingle(DataServiceQuerySingle<VppToken> query) : base(query) { }
    }

    [OriginalName("webApp")]
    public partial class WebApp : Entity
    {
    }

    [OriginalName("webAppSingle")]
    public partial class WebAppSingle : DataServiceQuerySingle<WebApp>
    {
        public WebAppSingle(DataServiceContext context, string path) : base(context, path) { }

        public WebAppSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WebAppSingle(DataServiceQuerySingle<WebApp> query) : base(query) { }
    }

    [OriginalName("windows10CompliancePolicy")]
    public partial class Windows10CompliancePolicy : Entity
    {
    }

    [OriginalName("windows10CompliancePolicySingle")]
    public partial class Windows10CompliancePolicySingle : DataServiceQuerySingle<Windows10CompliancePolicy>
    {
        public Windows10CompliancePolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public Windows10CompliancePolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public Windows10CompliancePolicySingle(DataServiceQuerySingle<Windows10CompliancePolicy> query) : base(query) { }
    }

    [OriginalName("windows10CustomConfiguration")]
    public partial class Windows10CustomConfiguration : Entity
    {
    }

    [OriginalName("windows10CustomConfigurationSingle")]
    public partial class Windows10CustomConfigurationSingle : DataServiceQuerySingle<Windows10CustomConfiguration>
    {
        public Windows10CustomConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public Windows10CustomConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public Windows10CustomConfigurationSingle(DataServiceQuerySingle<Windows10CustomConfiguration> query) : base(query) { }
    }

    [OriginalName("windows10EndpointProtectionConfiguration")]
    public partial class Windows10EndpointProtectionConfiguration : Entity
    {
    }

    [OriginalName("windows10EnterpriseModernAppManagementConfiguration")]
    public partial class Windows10EnterpriseModernAppManagementConfiguration : Entity
    {
    }

    [OriginalName("windows10EnterpriseModernAppManagementConfigurationSingle")]
    public partial class Windows10EnterpriseModernAppManagementConfigurationSingle : DataServiceQuerySingle<Windows10EnterpriseModernAppManagementConfiguration>
    {
        public Windows10EnterpriseModernAppManagementConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public Windows10EnterpriseModernAppManagementConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public Windows10EnterpriseModernAppManagementConfigurationSingle(DataServiceQuerySingle<Windows10EnterpriseModernAppManagementConfiguration> query) : base(query) { }
    }

    [OriginalName("windows10GeneralConfiguration")]
    public partial class Windows10GeneralConfiguration : Entity
    {
    }

    [OriginalName("windows10GeneralConfigurationSingle")]
    public partial class Windows10GeneralConfigurationSingle : DataServiceQuerySingle<Windows10GeneralConfiguration>
    {
        public Windows10GeneralConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public Windows10GeneralConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public Windows10GeneralConfigurationSingle(DataServiceQuerySingle<Windows10GeneralConfiguration> query) : base(query) { }
    }

    [OriginalName("windows10MobileCompliancePolicy")]
    public partial class Windows10MobileCompliancePolicy : Entity
    {
    }

    [OriginalName("windows10MobileCompliancePolicySingle")]
    public partial class Windows10MobileCompliancePolicySingle : DataServiceQuerySingle<Windows10MobileCompliancePolicy>
    {
        public Windows10MobileCompliancePolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public Windows10MobileCompliancePolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public Windows10MobileCompliancePolicySingle(DataServiceQuerySingle<Windows10MobileCompliancePolicy> query) : base(query) { }
    }

    [OriginalName("windows10SecureAssessmentConfiguration")]
    public partial class Windows10SecureAssessmentConfiguration : Entity
    {
    }

    [OriginalName("windows10SecureAssessmentConfigurationSingle")]
    public partial class Windows10SecureAssessmentConfigurationSingle : DataServiceQuerySingle<Windows10SecureAssessmentConfiguration>
    {
        public Windows10SecureAssessmentConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public Windows10SecureAssessmentConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public Windows10SecureAssessmentConfigurationSingle(DataServiceQuerySingle<Windows10SecureAssessmentConfiguration> query) : base(query) { }
    }

    [OriginalName("windows10TeamGeneralConfiguration")]
    public partial class Windows10TeamGeneralConfiguration : Entity
    {
    }

    [OriginalName("windows81CompliancePolicy")]
    public partial class Windows81CompliancePolicy : Entity
    {
    }

    [OriginalName("windows81CompliancePolicySingle")]
    public partial class Windows81CompliancePolicySingle : DataServiceQuerySingle<Windows81CompliancePolicy>
    {
        public Windows81CompliancePolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public Windows81CompliancePolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public Windows81CompliancePolicySingle(DataServiceQuerySingle<Windows81CompliancePolicy> query) : base(query) { }
    }

    [OriginalName("windows81GeneralConfiguration")]
    public partial class Windows81GeneralConfiguration : Entity
    {
    }

    [OriginalName("windows81GeneralConfigurationSingle")]
    public partial class Windows81GeneralConfigurationSingle : DataServiceQuerySingle<Windows81GeneralConfiguration>
    {
        public Windows81GeneralConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public Windows81GeneralConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public Windows81GeneralConfigurationSingle(DataServiceQuerySingle<Windows81GeneralConfiguration> query) : base(query) { }
    }

    [OriginalName("windowsDefenderAdvancedThreatProtectionConfiguration")]
    public partial class WindowsDefenderAdvancedThreatProtectionConfiguration : Entity
    {
    }

    [OriginalName("windowsDefenderAdvancedThreatProtectionConfigurationSingle")]
    public partial class WindowsDefenderAdvancedThreatProtectionConfigurationSingle : DataServiceQuerySingle<WindowsDefenderAdvancedThreatProtectionConfiguration>
    {
        public WindowsDefenderAdvancedThreatProtectionConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsDefenderAdvancedThreatProtectionConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsDefenderAdvancedThreatProtectionConfigurationSingle(DataServiceQuerySingle<WindowsDefenderAdvancedThreatProtectionConfiguration> query) : base(query) { }
    }

    [OriginalName("windowsDeviceAccount")]
    public partial class WindowsDeviceAccount : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    [OriginalName("windowsInformationProtection")]
    public partial class WindowsInformationProtection : Entity
    {
    }

    [OriginalName("windowsInformationProtectionAppLearningSummary")]
    public partial class WindowsInformationProtectionAppLearningSummary : Entity
    {
    }

    [OriginalName("windowsInformationProtectionAppLearningSummarySingle")]
    public partial class WindowsInformationProtectionAppLearningSummarySingle : DataServiceQuerySingle<WindowsInformationProtectionAppLearningSummary>
    {
        public WindowsInformationProtectionAppLearningSummarySingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsInformationProtectionAppLearningSummarySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsInformationProtectionAppLearningSummarySingle(DataServiceQuerySingle<WindowsInformationProtectionAppLearningSummary> query) : base(query) { }
    }

    [OriginalName("windowsInformationProtectionNetworkLearningSummary")]
    public partial class WindowsInformationProtectionNetworkLearningSummary : Entity
    {
    }

    [OriginalName("windowsInformationProtectionNetworkLearningSummarySingle")]
    public partial class WindowsInformationProtectionNetworkLearningSummarySingle : DataServiceQuerySingle<WindowsInformationProtectionNetworkLearningSummary>
    {
        public WindowsInformationProtectionNetworkLearningSummarySingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsInformationProtectionNetworkLearningSummarySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsInformationProtectionNetworkLearningSummarySingle(DataServiceQuerySingle<WindowsInformationProtectionNetworkLearningSummary> query) : base(query) { }
    }

    [OriginalName("windowsInformationProtectionPolicy")]
    public partial class WindowsInformationProtectionPolicy : Entity
    {
    }

    [OriginalName("windowsInformationProtectionPolicySingle")]
    public partial class WindowsInformationProtectionPolicySingle : DataServiceQuerySingle<WindowsInformationProtectionPolicy>
    {
        public WindowsInformationProtectionPolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsInformationProtectionPolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsInformationProtectionPolicySingle(DataServiceQuerySingle<WindowsInformationProtectionPolicy> query) : base(query) { }
    }

    [OriginalName("windowsInformationProtectionSingle")]
    public partial class WindowsInformationProtectionSingle : DataServiceQuerySingle<WindowsInformationProtection>
    {
        public WindowsInformationProtectionSingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsInformationProtectionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsInformationProtectionSingle(DataServiceQuerySingle<WindowsInformationProtection> query) : base(query) { }
    }

    [OriginalName("windowsMobileMSI")]
    public partial class WindowsMobileMSI : Entity
    {
    }

    [OriginalName("windowsMobileMSISingle")]
    public partial class WindowsMobileMSISingle : DataServiceQuerySingle<WindowsMobileMSI>
    {
        public WindowsMobileMSISingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsMobileMSISingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsMobileMSISingle(DataServiceQuerySingle<WindowsMobileMSI> query) : base(query) { }
    }

    [OriginalName("windowsPhone81CompliancePolicy")]
    public partial class WindowsPhone81CompliancePolicy : Entity
    {
    }

    [OriginalName("windowsPhone81CompliancePolicySingle")]
    public partial class WindowsPhone81CompliancePolicySingle : DataServiceQuerySingle<WindowsPhone81CompliancePolicy>
    {
        public WindowsPhone81CompliancePolicySingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsPhone81CompliancePolicySingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsPhone81CompliancePolicySingle(DataServiceQuerySingle<WindowsPhone81CompliancePolicy> query) : base(query) { }
    }

    [OriginalName("windowsPhone81CustomConfiguration")]
    public partial class WindowsPhone81CustomConfiguration : Entity
    {
    }

    [OriginalName("windowsPhone81CustomConfigurationSingle")]
    public partial class WindowsPhone81CustomConfigurationSingle : DataServiceQuerySingle<WindowsPhone81CustomConfiguration>
    {
        public WindowsPhone81CustomConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsPhone81CustomConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsPhone81CustomConfigurationSingle(DataServiceQuerySingle<WindowsPhone81CustomConfiguration> query) : base(query) { }
    }

    [OriginalName("windowsPhone81GeneralConfigurationSingle")]
    public partial class WindowsPhone81GeneralConfigurationSingle : DataServiceQuerySingle<WindowsPhone81GeneralConfiguration>
    {
        public WindowsPhone81GeneralConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsPhone81GeneralConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsPhone81GeneralConfigurationSingle(DataServiceQuerySingle<WindowsPhone81GeneralConfiguration> query) : base(query) { }
    }

    [OriginalName("windowsUniversalAppX")]
    public partial class WindowsUniversalAppX : Entity
    {
    }

    [OriginalName("windowsUniversalAppXSingle")]
    public partial class WindowsUniversalAppXSingle : DataServiceQuerySingle<WindowsUniversalAppX>
    {
        public WindowsUniversalAppXSingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsUniversalAppXSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsUniversalAppXSingle(DataServiceQuerySingle<WindowsUniversalAppX> query) : base(query) { }
    }

    [OriginalName("windowsUpdateForBusinessConfiguration")]
    public partial class WindowsUpdateForBusinessConfiguration : Entity
    {
    }

    [OriginalName("windowsUpdateForBusinessConfigurationSingle")]
    public partial class WindowsUpdateForBusinessConfigurationSingle : DataServiceQuerySingle<WindowsUpdateForBusinessConfiguration>
    {
        public WindowsUpdateForBusinessConfigurationSingle(DataServiceContext context, string path) : base(context, path) { }

        public WindowsUpdateForBusinessConfigurationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WindowsUpdateForBusinessConfigurationSingle(DataServiceQuerySingle<WindowsUpdateForBusinessConfiguration> query) : base(query) { }
    }

    [OriginalName("workbook")]
    public partial class Workbook : Entity
    {
    }

    [OriginalName("workbookApplication")]
    public partial class WorkbookApplication : Entity
    {
    }

    [OriginalName("workbookApplicationSingle")]
    public partial class WorkbookApplicationSingle : DataServiceQuerySingle<WorkbookApplication>
    {
        public WorkbookApplicationSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookApplicationSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookApplicationSingle(DataServiceQuerySingle<WorkbookApplication> query) : base(query) { }
    }

    [OriginalName("workbookChart")]
    public partial class WorkbookChart : Entity
    {
    }

    [OriginalName("workbookChartAreaFormat")]
    public partial class WorkbookChartAreaFormat : Entity
    {
    }

    [OriginalName("workbookChartAreaFormatSingle")]
    public partial class WorkbookChartAreaFormatSingle : DataServiceQuerySingle<WorkbookChartAreaFormat>
    {
        public WorkbookChartAreaFormatSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartAreaFormatSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartAreaFormatSingle(DataServiceQuerySingle<WorkbookChartAreaFormat> query) : base(query) { }
    }

    [OriginalName("workbookChartAxes")]
    public partial class WorkbookChartAxes : Entity
    {
    }

    [OriginalName("workbookChartAxesSingle")]
    public partial class WorkbookChartAxesSingle : DataServiceQuerySingle<WorkbookChartAxes>
    {
        public WorkbookChartAxesSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartAxesSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartAxesSingle(DataServiceQuerySingle<WorkbookChartAxes> query) : base(query) { }
    }

    [OriginalName("workbookChartAxis")]
    public partial class WorkbookChartAxis : Entity
    {
    }

    [OriginalName("workbookChartAxisFormat")]
    public partial class WorkbookChartAxisFormat : Entity
    {
    }

    [OriginalName("workbookChartAxisFormatSingle")]
    public partial class WorkbookChartAxisFormatSingle : DataServiceQuerySingle<WorkbookChartAxisFormat>
    {
        public WorkbookChartAxisFormatSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartAxisFormatSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartAxisFormatSingle(DataServiceQuerySingle<WorkbookChartAxisFormat> query) : base(query) { }
    }

    [OriginalName("workbookChartAxisSingle")]
    public partial class WorkbookChartAxisSingle : DataServiceQuerySingle<WorkbookChartAxis>
    {
        public WorkbookChartAxisSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartAxisSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartAxisSingle(DataServiceQuerySingle<WorkbookChartAxis> query) : base(query) { }
    }

    [OriginalName("workbookChartAxisTitleSingle")]
    public partial class WorkbookChartAxisTitleSingle : DataServiceQuerySingle<WorkbookChartAxisTitle>
    {
        public WorkbookChartAxisTitleSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartAxisTitleSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartAxisTitleSingle(DataServiceQuerySingle<WorkbookChartAxisTitle> query) : base(query) { }
    }

    [OriginalName("workbookChartDataLabels")]
    public partial class WorkbookChartDataLabels : Entity
    {
    }

    [OriginalName("workbookChartDataLabelsSingle")]
    public partial class WorkbookChartDataLabelsSingle : DataServiceQuerySingle<WorkbookChartDataLabels>
    {
        public WorkbookChartDataLabelsSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartDataLabelsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartDataLabelsSingle(DataServiceQuerySingle<WorkbookChartDataLabels> query) : base(query) { }
    }

    [OriginalName("workbookChartFill")]
    public partial class WorkbookChartFill : Entity
    {
    }

    [OriginalName("workbookChartFillSingle")]
    public partial class WorkbookChartFillSingle : DataServiceQuerySingle<WorkbookChartFill>
    {
        public WorkbookChartFillSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartFillSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartFillSingle(DataServiceQuerySingle<WorkbookChartFill> query) : base(query) { }
    }

    [OriginalName("workbookChartFont")]
    public partial class WorkbookChartFont : Entity
    {
    }

    [OriginalName("workbookChartFontSingle")]
    public partial class WorkbookChartFontSingle : DataServiceQuerySingle<WorkbookChartFont>
    {
        public WorkbookChartFontSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartFontSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartFontSingle(DataServiceQuerySingle<WorkbookChartFont> query) : base(query) { }
    }

    [OriginalName("workbookChartGridlines")]
    public partial class WorkbookChartGridlines : Entity
    {
    }

    [OriginalName("workbookChartGridlinesSingle")]
    public partial class WorkbookChartGridlinesSingle : DataServiceQuerySingle<WorkbookChartGridlines>
    {
        public WorkbookChartGridlinesSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartGridlinesSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartGridlinesSingle(DataServiceQuerySingle<WorkbookChartGridlines> query) : base(query) { }
    }

    [OriginalName("workbookChartLegend")]
    public partial class WorkbookChartLegend : Entity
    {
    }

    [OriginalName("workbookChartLegendSingle")]
    public partial class WorkbookChartLegendSingle : DataServiceQuerySingle<WorkbookChartLegend>
    {
        public WorkbookChartLegendSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartLegendSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartLegendSingle(DataServiceQuerySingle<WorkbookChartLegend> query) : base(query) { }
    }

    [OriginalName("workbookChartSeries")]
    public partial class WorkbookChartSeries : Entity
    {
    }

    [OriginalName("workbookChartSeriesSingle")]
    public partial class WorkbookChartSeriesSingle : DataServiceQuerySingle<WorkbookChartSeries>
    {
        public WorkbookChartSeriesSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartSeriesSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartSeriesSingle(DataServiceQuerySingle<WorkbookChartSeries> query) : base(query) { }
    }

    [OriginalName("workbookChartTitle")]
    public partial class WorkbookChartTitle : Entity
    {
    }

    [OriginalName("workbookChartTitleSingle")]
    public partial class WorkbookChartTitleSingle : DataServiceQuerySingle<WorkbookChartTitle>
    {
        public WorkbookChartTitleSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookChartTitleSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookChartTitleSingle(DataServiceQuerySingle<WorkbookChartTitle> query) : base(query) { }
    }

    [OriginalName("workbookComment")]
    public partial class WorkbookComment : Entity
    {
    }

    [OriginalName("workbookCommentSingle")]
    public partial class WorkbookCommentSingle : DataServiceQuerySingle<WorkbookComment>
    {
        public WorkbookCommentSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookCommentSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookCommentSingle(DataServiceQuerySingle<WorkbookComment> query) : base(query) { }
    }

    [OriginalName("workbookFilter")]
    public partial class WorkbookFilter : Entity
    {
    }

    [OriginalName("workbookFilterCriteria")]
    public partial class WorkbookFilterCriteria
    {
    }

    [OriginalName("workbookFilterSingle")]
    public partial class WorkbookFilterSingle : DataServiceQuerySingle<WorkbookFilter>
    {
        public WorkbookFilterSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookFilterSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookFilterSingle(DataServiceQuerySingle<WorkbookFilter> query) : base(query) { }
    }

    [OriginalName("workbookFormatProtection")]
    public partial class WorkbookFormatProtection : Entity
    {
    }

    [OriginalName("workbookFormatProtectionSingle")]
    public partial class WorkbookFormatProtectionSingle : DataServiceQuerySingle<WorkbookFormatProtection>
    {
        public WorkbookFormatProtectionSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookFormatProtectionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookFormatProtectionSingle(DataServiceQuerySingle<WorkbookFormatProtection> query) : base(query) { }
    }

    [OriginalName("workbookFunctionResult")]
    public partial class WorkbookFunctionResult : Entity
    {
    }

    [OriginalName("workbookFunctionResultSingle")]
    public partial class WorkbookFunctionResultSingle : DataServiceQuerySingle<WorkbookFunctionResult>
    {
        public WorkbookFunctionResultSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookFunctionResultSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookFunctionResultSingle(DataServiceQuerySingle<WorkbookFunctionResult> query) : base(query) { }
    }

    [OriginalName("workbookFunctionsSingle")]
    public partial class WorkbookFunctionsSingle : DataServiceQuerySingle<WorkbookFunctions>
    {
        public WorkbookFunctionsSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookFunctionsSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookFunctionsSingle(DataServiceQuerySingle<WorkbookFunctions> query) : base(query) { }
    }

    [OriginalName("workbookIcon")]
    public partial class WorkbookIcon
    {
    }

    [OriginalName("workbookNamedItem")]
    public partial class WorkbookNamedItem : Entity
    {
    }

    [OriginalName("workbookNamedItemSingle")]
    public partial class WorkbookNamedItemSingle : DataServiceQuerySingle<WorkbookNamedItem>
    {
        public WorkbookNamedItemSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookNamedItemSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookNamedItemSingle(DataServiceQuerySingle<WorkbookNamedItem> query) : base(query) { }
    }

    [OriginalName("workbookPivotTable")]
    public partial class WorkbookPivotTable : Entity
    {
    }

    [OriginalName("workbookPivotTableSingle")]
    public partial class WorkbookPivotTableSingle : DataServiceQuerySingle<WorkbookPivotTable>
    {
        public WorkbookPivotTableSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookPivotTableSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookPivotTableSingle(DataServiceQuerySingle<WorkbookPivotTable> query) : base(query) { }
    }

    [OriginalName("workbookRangeBorder")]
    public partial class WorkbookRangeBorder : Entity
    {
    }

    [OriginalName("workbookRangeBorderSingle")]
    public partial class WorkbookRangeBorderSingle : DataServiceQuerySingle<WorkbookRangeBorder>
    {
        public WorkbookRangeBorderSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookRangeBorderSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookRangeBorderSingle(DataServiceQuerySingle<WorkbookRangeBorder> query) : base(query) { }
    }

    [OriginalName("workbookRangeFill")]
    public partial class WorkbookRangeFill : Entity
    {
    }

    [OriginalName("workbookRangeFillSingle")]
    public partial class WorkbookRangeFillSingle : DataServiceQuerySingle<WorkbookRangeFill>
    {
        public WorkbookRangeFillSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookRangeFillSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookRangeFillSingle(DataServiceQuerySingle<WorkbookRangeFill> query) : base(query) { }
    }

    [OriginalName("workbookRangeFont")]
    public partial class WorkbookRangeFont : Entity
    {
    }

    [OriginalName("workbookRangeFontSingle")]
    public partial class WorkbookRangeFontSingle : DataServiceQuerySingle<WorkbookRangeFont>
    {
        public WorkbookRangeFontSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookRangeFontSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookRangeFontSingle(DataServiceQuerySingle<WorkbookRangeFont> query) : base(query) { }
    }

    [OriginalName("workbookRangeFormat")]
    public partial class WorkbookRangeFormat : Entity
    {
    }

    [OriginalName("workbookRangeFormatSingle")]
    public partial class WorkbookRangeFormatSingle : DataServiceQuerySingle<WorkbookRangeFormat>
    {
        public WorkbookRangeFormatSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookRangeFormatSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookRangeFormatSingle(DataServiceQuerySingle<WorkbookRangeFormat> query) : base(query) { }
    }

    [OriginalName("workbookRangeSingle")]
    public partial class WorkbookRangeSingle : DataServiceQuerySingle<WorkbookRange>
    {
        public WorkbookRangeSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookRangeSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookRangeSingle(DataServiceQuerySingle<WorkbookRange> query) : base(query) { }
    }

    [OriginalName("workbookRangeSort")]
    public partial class WorkbookRangeSort : Entity
    {
    }

    [OriginalName("workbookRangeSortSingle")]
    public partial class WorkbookRangeSortSingle : DataServiceQuerySingle<WorkbookRangeSort>
    {
        public WorkbookRangeSortSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookRangeSortSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookRangeSortSingle(DataServiceQuerySingle<WorkbookRangeSort> query) : base(query) { }
    }

    [OriginalName("workbookRangeView")]
    public partial class WorkbookRangeView : Entity
    {
    }

    [OriginalName("workbookRangeViewSingle")]
    public partial class WorkbookRangeViewSingle : DataServiceQuerySingle<WorkbookRangeView>
    {
        public WorkbookRangeViewSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookRangeViewSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookRangeViewSingle(DataServiceQuerySingle<WorkbookRangeView> query) : base(query) { }
    }

    [OriginalName("workbookSortField")]
    public partial class WorkbookSortField
    {
    }

    [OriginalName("workbookTable")]
    public partial class WorkbookTable : Entity
    {
    }

    [OriginalName("workbookTableColumn")]
    public partial class WorkbookTableColumn : Entity
    {
    }

    [OriginalName("workbookTableColumnSingle")]
    public partial class WorkbookTableColumnSingle : DataServiceQuerySingle<WorkbookTableColumn>
    {
        public WorkbookTableColumnSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookTableColumnSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookTableColumnSingle(DataServiceQuerySingle<WorkbookTableColumn> query) : base(query) { }
    }

    [OriginalName("workbookTableRow")]
    public partial class WorkbookTableRow : Entity
    {
    }

    [OriginalName("workbookTableRowSingle")]
    public partial class WorkbookTableRowSingle : DataServiceQuerySingle<WorkbookTableRow>
    {
        public WorkbookTableRowSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookTableRowSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookTableRowSingle(DataServiceQuerySingle<WorkbookTableRow> query) : base(query) { }
    }

    [OriginalName("workbookTableSingle")]
    public partial class WorkbookTableSingle : DataServiceQuerySingle<WorkbookTable>
    {
        public WorkbookTableSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookTableSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookTableSingle(DataServiceQuerySingle<WorkbookTable> query) : base(query) { }
    }

    [OriginalName("workbookTableSort")]
    public partial class WorkbookTableSort : Entity
    {
    }

    [OriginalName("workbookTableSortSingle")]
    public partial class WorkbookTableSortSingle : DataServiceQuerySingle<WorkbookTableSort>
    {
        public WorkbookTableSortSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookTableSortSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookTableSortSingle(DataServiceQuerySingle<WorkbookTableSort> query) : base(query) { }
    }

    [OriginalName("workbookWorksheet")]
    public partial class WorkbookWorksheet : Entity
    {
    }

    [OriginalName("workbookWorksheetProtection")]
    public partial class WorkbookWorksheetProtection : Entity
    {
    }

    [OriginalName("workbookWorksheetProtectionOptions")]
    public partial class WorkbookWorksheetProtectionOptions
    {
    }

    [OriginalName("workbookWorksheetProtectionSingle")]
    public partial class WorkbookWorksheetProtectionSingle : DataServiceQuerySingle<WorkbookWorksheetProtection>
    {
        public WorkbookWorksheetProtectionSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookWorksheetProtectionSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookWorksheetProtectionSingle(DataServiceQuerySingle<WorkbookWorksheetProtection> query) : base(query) { }
    }

    [OriginalName("workbookWorksheetSingle")]
    public partial class WorkbookWorksheetSingle : DataServiceQuerySingle<WorkbookWorksheet>
    {
        public WorkbookWorksheetSingle(DataServiceContext context, string path) : base(context, path) { }

        public WorkbookWorksheetSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        public WorkbookWorksheetSingle(DataServiceQuerySingle<WorkbookWorksheet> query) : base(query) { }
    }

    // Added for 011's calendar form: the members of an event, an attendee and a body that it sets
    // when it creates an event, and reads when it checks one.
    public partial class Event
    {
        [OriginalName("subject")]
        public string Subject
        {
            get
            {
                return this._Subject;
            }
            set
            {
                this._Subject = value;
                this.OnPropertyChanged("subject");
            }
        }
        private string _Subject;
        [OriginalName("isAllDay")]
        public Nullable<bool> IsAllDay
        {
            get
            {
                return this._IsAllDay;
            }
            set
            {
                this._IsAllDay = value;
                this.OnPropertyChanged("isAllDay");
            }
        }
        private Nullable<bool> _IsAllDay;
        [OriginalName("body")]
        public ItemBody Body
        {
            get
            {
                return this._Body;
            }
            set
            {
                this._Body = value;
                this.OnPropertyChanged("body");
            }
        }
        private ItemBody _Body;
        [OriginalName("location")]
        public Location Location
        {
            get
            {
                return this._Location;
            }
            set
            {
                this._Location = value;
                this.OnPropertyChanged("location");
            }
        }
        private Location _Location;
        [OriginalName("recurrence")]
        public PatternedRecurrence Recurrence
        {
            get
            {
                return this._Recurrence;
            }
            set
            {
                this._Recurrence = value;
                this.OnPropertyChanged("recurrence");
            }
        }
        private PatternedRecurrence _Recurrence;
        [OriginalName("type")]
        public Nullable<EventType> Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
                this.OnPropertyChanged("type");
            }
        }
        private Nullable<EventType> _Type;
        [OriginalName("attendees")]
        public System.Collections.ObjectModel.ObservableCollection<Attendee> Attendees
        {
            get
            {
                return this._Attendees;
            }
            set
            {
                this._Attendees = value;
                this.OnPropertyChanged("attendees");
            }
        }
        private System.Collections.ObjectModel.ObservableCollection<Attendee> _Attendees = new System.Collections.ObjectModel.ObservableCollection<Attendee>();
    }

    public partial class DateTimeTimeZone
    {
        public static DateTimeTimeZone CreateDateTimeTimeZone(string dateTime)
        {
            DateTimeTimeZone dateTimeTimeZone = new DateTimeTimeZone();
            dateTimeTimeZone.DateTime = dateTime;
            return dateTimeTimeZone;
        }
    }

    [OriginalName("attendee")]
    public partial class Attendee : AttendeeBase
    {
    }

    public partial class Recipient
    {
        [OriginalName("emailAddress")]
        public EmailAddress EmailAddress
        {
            get
            {
                return this._EmailAddress;
            }
            set
            {
                this._EmailAddress = value;
                this.OnPropertyChanged("emailAddress");
            }
        }
        private EmailAddress _EmailAddress;
    }

    public partial class EmailAddress
    {
        [OriginalName("name")]
        public string Name { get; set; }

        [OriginalName("address")]
        public string Address { get; set; }
    }

    [OriginalName("itemBody")]
    public partial class ItemBody : INotifyPropertyChanged
    {
        [OriginalName("contentType")]
        public Nullable<BodyType> ContentType
        {
            get
            {
                return this._ContentType;
            }
            set
            {
                this._ContentType = value;
                this.OnPropertyChanged("contentType");
            }
        }
        private Nullable<BodyType> _ContentType;
        [OriginalName("content")]
        public string Content
        {
            get
            {
                return this._Content;
            }
            set
            {
                this._Content = value;
                this.OnPropertyChanged("content");
            }
        }
        private string _Content;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }

    [OriginalName("patternedRecurrence")]
    public partial class PatternedRecurrence
    {
    }

    // Added for 108's event class: the body's preview text that it shows.
    public partial class Event
    {
        [OriginalName("bodyPreview")]
        public string BodyPreview
        {
            get
            {
                return this._BodyPreview;
            }
            set
            {
                this._BodyPreview = value;
                this.OnPropertyChanged("bodyPreview");
            }
        }
        private string _BodyPreview;
    }
}
