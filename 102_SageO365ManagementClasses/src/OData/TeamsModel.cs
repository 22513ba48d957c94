using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.OData.Client;

// 
// Original file created from graph endpoint: https://graph.microsoft.com/beta/     
// This endpoint produces a simplified version of the OData model which is useful to developers interacting with it
// The original model endpoints are located here: 
//                $metadata: https://graph.microsoft.com/beta/$metadata
//                service document: https://graph.microsoft.com/beta/
// Original edm file is located here: https://graph.microsoft.com/beta/$metadata
// 
// ODataTeamsService.cs
//
// Applications using this proxy should reference the latest version of the 
// Microsoft.OData.Client NuGet package, which can be found at
// http://nuget.org/List/Packages/Microsoft.OData.Core.
//


namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// Represents a team in Microsoft Teams.
    /// </summary>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("teams")]
    [Microsoft.OData.Client.OriginalName("team")]
    public class Team : Entity
    {
        /// <summary>
        /// Create a new team.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Team CreateTeam(global::System.String ID)
        {
            return new Team
            {
                Id = ID
            };
        }
        /// <summary>
        /// There are no comments for Property webUrl in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.String _WebUrl;
    
        /// <summary>
        /// There are no comments for Property webUrl in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("webUrl")]
        public global::System.String WebUrl
        {
            get
            {
                return _WebUrl;
            }
            set
            {
                _WebUrl = value;
                OnPropertyChanged("webUrl");
            }
        }
    
        /// <summary>
        /// There are no comments for Property memberSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Sage.O365Management.Classes.OData.TeamMemberSettings _MemberSettings;
    
        /// <summary>
        /// There are no comments for Property memberSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("memberSettings")]
        public global::Sage.O365Management.Classes.OData.TeamMemberSettings MemberSettings
        {
            get
            {
                return _MemberSettings;
            }
            set
            {
                _MemberSettings = value;
                OnPropertyChanged("memberSettings");
            }
        }
    
        /// <summary>
        /// There are no comments for Property guestSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Sage.O365Management.Classes.OData.TeamGuestSettings _GuestSettings;
    
        /// <summary>
        /// There are no comments for Property guestSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("guestSettings")]
        public global::Sage.O365Management.Classes.OData.TeamGuestSettings GuestSettings
        {
            get
            {
                return _GuestSettings;
            }
            set
            {
                _GuestSettings = value;
                OnPropertyChanged("guestSettings");
            }
        }
    
        /// <summary>
        /// There are no comments for Property messagingSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Sage.O365Management.Classes.OData.TeamMessagingSettings _MessagingSettings;
    
        /// <summary>
        /// There are no comments for Property messagingSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("messagingSettings")]
        public global::Sage.O365Management.Classes.OData.TeamMessagingSettings MessagingSettings
        {
            get
            {
                return _MessagingSettings;
            }
            set
            {
                _MessagingSettings = value;
                OnPropertyChanged("messagingSettings");
            }
        }
    
        /// <summary>
        /// There are no comments for Property funSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Sage.O365Management.Classes.OData.TeamFunSettings _FunSettings;
    
        /// <summary>
        /// There are no comments for Property funSettings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("funSettings")]
        public global::Sage.O365Management.Classes.OData.TeamFunSettings FunSettings
        {
            get
            {
                return _FunSettings;
            }
            set
            {
                _FunSettings = value;
                OnPropertyChanged("funSettings");
            }
        }
    
        /// <summary>
        /// There are no comments for Property isArchived in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<global::System.Boolean> _IsArchived;
    
        /// <summary>
        /// There are no comments for Property isArchived in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("isArchived")]
        public Nullable<global::System.Boolean> IsArchived
        {
            get
            {
                return _IsArchived;
            }
            set
            {
                _IsArchived = value;
                OnPropertyChanged("isArchived");
            }
        }
    
        /// <summary>
        /// There are no comments for Property channels in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceCollection<global::Sage.O365Management.Classes.OData.Channel> _Channels = new Microsoft.OData.Client.DataServiceCollection<global::Sage.O365Management.Classes.OData.Channel>(null, Microsoft.OData.Client.TrackingMode.None);
    
        /// <summary>
        /// There are no comments for Property channels in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("channels")]
        public global::Microsoft.OData.Client.DataServiceCollection<global::Sage.O365Management.Classes.OData.Channel> Channels
        {
            get
            {
                return _Channels;
            }
            set
            {
                _Channels = value;
                OnPropertyChanged("channels");
            }
        }
    
        /// <summary>
        /// There are no comments for Property installedApps in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceCollection<global::Sage.O365Management.Classes.OData.TeamsAppInstallation> _InstalledApps = new Microsoft.OData.Client.DataServiceCollection<global::Sage.O365Management.Classes.OData.TeamsAppInstallation>(null, Microsoft.OData.Client.TrackingMode.None);
    
        /// <summary>
        /// There are no comments for Property installedApps in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("installedApps")]
        public global::Microsoft.OData.Client.DataServiceCollection<global::Sage.O365Management.Classes.OData.TeamsAppInstallation> InstalledApps
        {
            get
            {
                return _InstalledApps;
            }
            set
            {
                _InstalledApps = value;
                OnPropertyChanged("installedApps");
            }
        }
    
        /// <summary>
        /// There are no comments for Property operations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceCollection<global::Sage.O365Management.Classes.OData.TeamsAsyncOperation> _Operations = new Microsoft.OData.Client.DataServiceCollection<global::Sage.O365Management.Classes.OData.TeamsAsyncOperation>(null, Microsoft.OData.Client.TrackingMode.None);
    
        /// <summary>
        /// There are no comments for Property operations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("operations")]
        public global::Microsoft.OData.Client.DataServiceCollection<global::Sage.O365Management.Classes.OData.TeamsAsyncOperation> Operations
        {
            get
            {
                return _Operations;
            }
            set
            {
                _Operations = value;
                OnPropertyChanged("operations");
            }
        }
        /// <summary>
        /// There are no comments for clone in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalName("clone")]
        public Microsoft.OData.Client.DataServiceActionQuery Clone(string displayName, string description, string mailNickname, string classification, TeamVisibilityType visibility, ClonableTeamParts partsToClone)
        {
            Microsoft.OData.Client.EntityDescriptor resource = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (resource == null)
            {
                throw new Exception("cannot find entity");
            }

            return new Microsoft.OData.Client.DataServiceActionQuery(this.Context, resource.EditLink.OriginalString.Trim(new char[] { '/' })+"/microsoft.graph.clone", new Microsoft.OData.Client.BodyOperationParameter("displayName",displayName), new Microsoft.OData.Client.BodyOperationParameter("description",description), new Microsoft.OData.Client.BodyOperationParameter("mailNickname",mailNickname), new Microsoft.OData.Client.BodyOperationParameter("classification",classification), new Microsoft.OData.Client.BodyOperationParameter("visibility",visibility), new Microsoft.OData.Client.BodyOperationParameter("partsToClone",partsToClone));
        }
        /// <summary>
        /// There are no comments for archive in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalName("archive")]
        public Microsoft.OData.Client.DataServiceActionQuery Archive(Nullable<bool> shouldSetSpoSiteReadOnlyForMembers)
        {
            Microsoft.OData.Client.EntityDescriptor resource = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (resource == null)
            {
                throw new Exception("cannot find entity");
            }

            return new Microsoft.OData.Client.DataServiceActionQuery(this.Context, resource.EditLink.OriginalString.Trim(new char[] { '/' })+"/microsoft.graph.archive", new Microsoft.OData.Client.BodyOperationParameter("shouldSetSpoSiteReadOnlyForMembers",shouldSetSpoSiteReadOnlyForMembers));
        }
        /// <summary>
        /// There are no comments for unarchive in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalName("unarchive")]
        public Microsoft.OData.Client.DataServiceActionQuery Unarchive()
        {
            Microsoft.OData.Client.EntityDescriptor resource = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (resource == null)
            {
                throw new Exception("cannot find entity");
            }

            return new Microsoft.OData.Client.DataServiceActionQuery(this.Context, resource.EditLink.OriginalString.Trim(new char[] { '/' })+"/microsoft.graph.unarchive");
        }
    }
    /// <summary>
    /// There are no comments for contractSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("contractSingle")]
    public class ContractSingle : Microsoft.OData.Client.DataServiceQuerySingle<Contract>
    {
        /// <summary>
        /// Initialize a new ContractSingle object.
        /// </summary>
        public ContractSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path) { }

        /// <summary>
        /// Initialize a new ContractSingle object.
        /// </summary>
        public ContractSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        /// <summary>
        /// Initialize a new ContractSingle object.
        /// </summary>
        public ContractSingle(Microsoft.OData.Client.DataServiceQuerySingle<Contract> query) : base(query) { }
    }
    /// <summary>
    /// Represents an agreement formed between Microsoft and an entity (either a tenant, an individual, or an organization). Most noteworthy of these agreements are Microsoft Partner Agreement (MPA).
    /// </summary>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("contracts")]
    [Microsoft.OData.Client.OriginalName("contract")]
    public class Contract : DirectoryObject
    {
        /// <summary>
        /// Create a new contract.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Contract CreateContract(global::System.String ID)
        {
            return new Contract
            {
                Id = ID
            };
        }
        /// <summary>
        /// There are no comments for Property contractType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.String _ContractType;
    
        /// <summary>
        /// There are no comments for Property contractType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("contractType")]
        public global::System.String ContractType
        {
            get
            {
                return _ContractType;
            }
            set
            {
                _ContractType = value;
                OnPropertyChanged("contractType");
            }
        }
    
        /// <summary>
        /// There are no comments for Property customerId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<global::System.Guid> _CustomerId;
    
        /// <summary>
        /// There are no comments for Property customerId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("customerId")]
        public Nullable<global::System.Guid> CustomerId
        {
            get
            {
                return _CustomerId;
            }
            set
            {
                _CustomerId = value;
                OnPropertyChanged("customerId");
            }
        }
    
        /// <summary>
        /// There are no comments for Property defaultDomainName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.String _DefaultDomainName;
    
        /// <summary>
        /// There are no comments for Property defaultDomainName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("defaultDomainName")]
        public global::System.String DefaultDomainName
        {
            get
            {
                return _DefaultDomainName;
            }
            set
            {
                _DefaultDomainName = value;
                OnPropertyChanged("defaultDomainName");
            }
        }
    
        /// <summary>
        /// There are no comments for Property displayName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.String _DisplayName;
    
        /// <summary>
        /// There are no comments for Property displayName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("displayName")]
        public global::System.String DisplayName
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
    }
    /// <summary>
    /// There are no comments for subscribedSkuSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("subscribedSkuSingle")]
    public class SubscribedSkuSingle : Microsoft.OData.Client.DataServiceQuerySingle<SubscribedSku>
    {
        /// <summary>
        /// Initialize a new SubscribedSkuSingle object.
        /// </summary>
        public SubscribedSkuSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path) { }

        /// <summary>
        /// Initialize a new SubscribedSkuSingle object.
        /// </summary>
        public SubscribedSkuSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        /// <summary>
        /// Initialize a new SubscribedSkuSingle object.
        /// </summary>
        public SubscribedSkuSingle(Microsoft.OData.Client.DataServiceQuerySingle<SubscribedSku> query) : base(query) { }
    }
    /// <summary>
    /// Represents the status of the various SKUs (services) a company has purchased, including a count of the total number of licenses and the number of units consumed.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.EntitySetAttribute("subscribedSkus")]
    [Microsoft.OData.Client.OriginalName("subscribedSku")]
    public class SubscribedSku : Entity
    {
        /// <summary>
        /// Create a new subscribedSku.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static SubscribedSku CreateSubscribedSku(global::System.String ID)
        {
            return new SubscribedSku
            {
                Id = ID
            };
        }
        /// <summary>
        /// There are no comments for Property capabilityStatus in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.String _CapabilityStatus;
    
        /// <summary>
        /// There are no comments for Property capabilityStatus in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("capabilityStatus")]
        public global::System.String CapabilityStatus
        {
            get
            {
                return _CapabilityStatus;
            }
            set
            {
                _CapabilityStatus = value;
                OnPropertyChanged("capabilityStatus");
            }
        }
        /// <summary>
        /// There are no comments for Property consumedUnits in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<global::System.Int32> _ConsumedUnits;
    
        /// <summary>
        /// There are no comments for Property consumedUnits in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("consumedUnits")]
        public Nullable<global::System.Int32> ConsumedUnits
        {
            get
            {
                return _ConsumedUnits;
            }
            set
            {
                _ConsumedUnits = value;
                OnPropertyChanged("consumedUnits");
            }
        }
    
        /// <summary>
        /// There are no comments for Property prepaidUnits in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Sage.O365Management.Classes.OData.LicenseUnitsDetail _PrepaidUnits;
    
        /// <summary>
        /// There are no comments for Property prepaidUnits in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("prepaidUnits")]
        public global::Sage.O365Management.Classes.OData.LicenseUnitsDetail PrepaidUnits
        {
            get
            {
                return _PrepaidUnits;
            }
            set
            {
                _PrepaidUnits = value;
                OnPropertyChanged("prepaidUnits");
            }
        }
    
        /// <summary>
        /// There are no comments for Property servicePlans in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.Collections.ObjectModel.ObservableCollection<Sage.O365Management.Classes.OData.ServicePlanInfo> _ServicePlans = new System.Collections.ObjectModel.ObservableCollection<Sage.O365Management.Classes.OData.ServicePlanInfo>();
    
        /// <summary>
        /// There are no comments for Property servicePlans in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("servicePlans")]
        public global::System.Collections.ObjectModel.ObservableCollection<Sage.O365Management.Classes.OData.ServicePlanInfo> ServicePlans
        {
            get
            {
                return _ServicePlans;
            }
            set
            {
                _ServicePlans = value;
                OnPropertyChanged("servicePlans");
            }
        }
        /// <summary>
        /// There are no comments for Property skuId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<global::System.Guid> _SkuId;
    
        /// <summary>
        /// There are no comments for Property skuId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("skuId")]
        public Nullable<global::System.Guid> SkuId
        {
            get
            {
                return _SkuId;
            }
            set
            {
                _SkuId = value;
                OnPropertyChanged("skuId");
            }
        }
    
        /// <summary>
        /// There are no comments for Property skuPartNumber in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.String _SkuPartNumber;
    
        /// <summary>
        /// There are no comments for Property skuPartNumber in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("skuPartNumber")]
        public global::System.String SkuPartNumber
        {
            get
            {
                return _SkuPartNumber;
            }
            set
            {
                _SkuPartNumber = value;
                OnPropertyChanged("skuPartNumber");
            }
        }
    
        /// <summary>
        /// There are no comments for Property appliesTo in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::System.String _AppliesTo;
    
        /// <summary>
        /// There are no comments for Property appliesTo in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("appliesTo")]
        public global::System.String AppliesTo
        {
            get
            {
                return _AppliesTo;
            }
            set
            {
                _AppliesTo = value;
                OnPropertyChanged("appliesTo");
            }
        }
    }
    /// <summary>
    /// There are no comments for licenseUnitsDetail in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("licenseUnitsDetail")]
    public class LicenseUnitsDetail : global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Property enabled in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<global::System.Int32> _Enabled;
    
        /// <summary>
        /// There are no comments for Property enabled in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("enabled")]
        public Nullable<global::System.Int32> Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
                OnPropertyChanged("enabled");
            }
        }
    
        /// <summary>
        /// There are no comments for Property suspended in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<global::System.Int32> _Suspended;
    
        /// <summary>
        /// There are no comments for Property suspended in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("suspended")]
        public Nullable<global::System.Int32> Suspended
        {
            get
            {
                return _Suspended;
            }
            set
            {
                _Suspended = value;
                OnPropertyChanged("suspended");
            }
        }
    
        /// <summary>
        /// There are no comments for Property warning in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<global::System.Int32> _Warning;
    
        /// <summary>
        /// There are no comments for Property warning in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("warning")]
        public Nullable<global::System.Int32> Warning
        {
            get
            {
                return _Warning;
            }
            set
            {
                _Warning = value;
                OnPropertyChanged("warning");
            }
        }
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    /// <summary>
    /// There are no comments for organizationSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("organizationSingle")]
    public class OrganizationSingle : Microsoft.OData.Client.DataServiceQuerySingle<Organization>
    {
        /// <summary>
        /// Initialize a new OrganizationSingle object.
        /// </summary>
        public OrganizationSingle(Microsoft.OData.Client.DataServiceContext context, string path) : base(context, path) { }

        /// <summary>
        /// Initialize a new OrganizationSingle object.
        /// </summary>
        public OrganizationSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) { }

        /// <summary>
        /// Initialize a new OrganizationSingle object.
        /// </summary>
        public OrganizationSingle(Microsoft.OData.Client.DataServiceQuerySingle<Organization> query) : base(query) { }
    
        /// <summary>
        /// There are no comments for Property extensions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Extension> _Extensions;
    
        /// <summary>
        /// There are no comments for Property extensions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("extensions")]
        public Microsoft.OData.Client.DataServiceQuery<global::Sage.O365Management.Classes.OData.Extension> Extensions
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Extensions == null))
                {
                    this._Extensions = this.Context.CreateQuery<Extension>(GetPath("extensions"));
                }
                return this._Extensions;
            }
        }
    }
}
