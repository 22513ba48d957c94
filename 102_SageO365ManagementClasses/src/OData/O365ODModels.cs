using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.OData.Client;
using Microsoft.OData.Edm;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for Sage.O365Management.Classes.OData.siteSingle in the schema.
    /// </summary>
    /// <KeyProperties>
    /// </KeyProperties>
    [OriginalName("siteSingle")]
    public class SiteSingle : Microsoft.OData.Client.DataServiceQuerySingle<Site>
    {
        /// <summary>
        /// Initialize a new SiteSingle object.
        /// </summary>
        public SiteSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

        /// <summary>
        /// Initialize a new SiteSingle object.
        /// </summary>
        public SiteSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initialize a new SiteSingle object.
        /// </summary>
        public SiteSingle(Microsoft.OData.Client.DataServiceQuerySingle<Site> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ItemAnalyticsSingle _Analytics;
        
        /// <summary>
        /// There are no comments for analytics in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("analytics")]
        public ItemAnalyticsSingle Analytics
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Analytics == null))
                {
                    this._Analytics = new ItemAnalyticsSingle(Context, GetPath("analytics"));
                }
                return this._Analytics;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ColumnDefinition> _Columns;
        
        /// <summary>
        /// There are no comments for columns in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("columns")]
        public Microsoft.OData.Client.DataServiceQuery<ColumnDefinition> Columns
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Columns == null))
                {
                    this._Columns = Context.CreateQuery<ColumnDefinition>(GetPath("columns"));
                }
                return this._Columns;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ContentType> _ContentTypes;
        
        /// <summary>
        /// There are no comments for contentTypes in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("contentTypes")]
        public Microsoft.OData.Client.DataServiceQuery<ContentType> ContentTypes
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._ContentTypes == null))
                {
                    this._ContentTypes = Context.CreateQuery<ContentType>(GetPath("contentTypes"));
                }
                return this._ContentTypes;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DriveSingle _Drive;
        
        /// <summary>
        /// There are no comments for drive in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("drive")]
        public DriveSingle Drive
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Drive == null))
                {
                    this._Drive = new DriveSingle(Context, GetPath("drive"));
                }
                return this._Drive;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Drive> _Drives;
        
        /// <summary>
        /// There are no comments for drives in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("drives")]
        public Microsoft.OData.Client.DataServiceQuery<Drive> Drives
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Drives == null))
                {
                    this._Drives = Context.CreateQuery<Drive>(GetPath("drives"));
                }
                return this._Drives;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<BaseItem> _Items;
        
        /// <summary>
        /// There are no comments for items in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("items")]
        public Microsoft.OData.Client.DataServiceQuery<BaseItem> Items
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Items == null))
                {
                    this._Items = Context.CreateQuery<BaseItem>(GetPath("items"));
                }
                return this._Items;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<List> _Lists;
        
        /// <summary>
        /// There are no comments for lists in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("lists")]
        public Microsoft.OData.Client.DataServiceQuery<List> Lists
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Lists == null))
                {
                    this._Lists = Context.CreateQuery<List>(GetPath("lists"));
                }
                return this._Lists;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Site> _Sites;
        
        /// <summary>
        /// There are no comments for sites in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("sites")]
        public Microsoft.OData.Client.DataServiceQuery<Site> Sites
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Sites == null))
                {
                    this._Sites = Context.CreateQuery<Site>(GetPath("sites"));
                }
                return this._Sites;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private OnenoteSingle _Onenote;
        
        /// <summary>
        /// There are no comments for onenote in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("onenote")]
        public OnenoteSingle Onenote
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Onenote == null))
                {
                    this._Onenote = new OnenoteSingle(Context, GetPath("onenote"));
                }
                return this._Onenote;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private UserSingle _CreatedByUser;
        
        /// <summary>
        /// There are no comments for createdByUser in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("createdByUser")]
        public UserSingle CreatedByUser
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._CreatedByUser == null))
                {
                    this._CreatedByUser = new UserSingle(Context, GetPath("createdByUser"));
                }
                return this._CreatedByUser;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private UserSingle _LastModifiedByUser;
        
        /// <summary>
        /// There are no comments for lastModifiedByUser in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("lastModifiedByUser")]
        public UserSingle LastModifiedByUser
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._LastModifiedByUser == null))
                {
                    this._LastModifiedByUser = new UserSingle(Context, GetPath("lastModifiedByUser"));
                }
                return this._LastModifiedByUser;
            }
        }
    }
    /// <summary>
    /// There are no comments for Sage.O365Management.Classes.OData.site in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.EntitySet("sites")]
    [OriginalName("site")]
    public class Site : BaseItem
    {
        /// <summary>
        /// Create a new site object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="createdDateTime">Initial value of createdDateTime.</param>
        /// <param name="lastModifiedDateTime">Initial value of lastModifiedDateTime.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Site CreateSite(string ID, System.DateTimeOffset createdDateTime, System.DateTimeOffset lastModifiedDateTime)
        {
            Site site = new Site();
            site.Id = ID;
            site.CreatedDateTime = createdDateTime;
            site.LastModifiedDateTime = lastModifiedDateTime;
            return site;
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DisplayName;
        
        /// <summary>
        /// There are no comments for displayName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Root _Root;
        
        /// <summary>
        /// There are no comments for root in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("root")]
        public Root Root
        {
            get
            {
                return this._Root;
            }
            set
            {
                this._Root = value;
                this.OnPropertyChanged("root");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private SharepointIds _SharepointIds;
        
        /// <summary>
        /// There are no comments for sharepointIds in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("sharepointIds")]
        public SharepointIds SharepointIds
        {
            get
            {
                return this._SharepointIds;
            }
            set
            {
                this._SharepointIds = value;
                this.OnPropertyChanged("sharepointIds");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private SiteCollection _SiteCollection;
        
        /// <summary>
        /// There are no comments for siteCollection in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("siteCollection")]
        public SiteCollection SiteCollection
        {
            get
            {
                return this._SiteCollection;
            }
            set
            {
                this._SiteCollection = value;
                this.OnPropertyChanged("siteCollection");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ItemAnalytics _Analytics;
        
        /// <summary>
        /// There are no comments for analytics in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("analytics")]
        public ItemAnalytics Analytics
        {
            get
            {
                return this._Analytics;
            }
            set
            {
                this._Analytics = value;
                this.OnPropertyChanged("analytics");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<ColumnDefinition> _Columns = new Microsoft.OData.Client.DataServiceCollection<ColumnDefinition>(null, Microsoft.OData.Client.TrackingMode.None);
        
        /// <summary>
        /// There are no comments for columns in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("columns")]
        public Microsoft.OData.Client.DataServiceCollection<ColumnDefinition> Columns
        {
            get
            {
                return this._Columns;
            }
            set
            {
                this._Columns = value;
                this.OnPropertyChanged("columns");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<ContentType> _ContentTypes = new Microsoft.OData.Client.DataServiceCollection<ContentType>(null, Microsoft.OData.Client.TrackingMode.None);
        
        /// <summary>
        /// There are no comments for contentTypes in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("contentTypes")]
        public Microsoft.OData.Client.DataServiceCollection<ContentType> ContentTypes
        {
            get
            {
                return this._ContentTypes;
            }
            set
            {
                this._ContentTypes = value;
                this.OnPropertyChanged("contentTypes");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Drive _Drive;
        
        /// <summary>
        /// There are no comments for drive in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("drive")]
        public Drive Drive
        {
            get
            {
                return this._Drive;
            }
            set
            {
                this._Drive = value;
                this.OnPropertyChanged("drive");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<Drive> _Drives = new Microsoft.OData.Client.DataServiceCollection<Drive>(null, Microsoft.OData.Client.TrackingMode.None);
        
        /// <summary>
        /// There are no comments for drives in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("drives")]
        public Microsoft.OData.Client.DataServiceCollection<Drive> Drives
        {
            get
            {
                return this._Drives;
            }
            set
            {
                this._Drives = value;
                this.OnPropertyChanged("drives");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<BaseItem> _Items = new Microsoft.OData.Client.DataServiceCollection<BaseItem>(null, Microsoft.OData.Client.TrackingMode.None);
        
        /// <summary>
        /// There are no comments for items in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("items")]
        public Microsoft.OData.Client.DataServiceCollection<BaseItem> Items
        {
            get
            {
                return this._Items;
            }
            set
            {
                this._Items = value;
                this.OnPropertyChanged("items");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<List> _Lists = new Microsoft.OData.Client.DataServiceCollection<List>(null, Microsoft.OData.Client.TrackingMode.None);
        
        /// <summary>
        /// There are no comments for lists in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("lists")]
        public Microsoft.OData.Client.DataServiceCollection<List> Lists
        {
            get
            {
                return this._Lists;
            }
            set
            {
                this._Lists = value;
                this.OnPropertyChanged("lists");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<Site> _Sites = new Microsoft.OData.Client.DataServiceCollection<Site>(null, Microsoft.OData.Client.TrackingMode.None);
        
        /// <summary>
        /// There are no comments for sites in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("sites")]
        public Microsoft.OData.Client.DataServiceCollection<Site> Sites
        {
            get
            {
                return this._Sites;
            }
            set
            {
                this._Sites = value;
                this.OnPropertyChanged("sites");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Onenote _Onenote;
        
        /// <summary>
        /// There are no comments for onenote in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("onenote")]
        public Onenote Onenote
        {
            get
            {
                return this._Onenote;
            }
            set
            {
                this._Onenote = value;
                this.OnPropertyChanged("onenote");
            }
        }
        
        /// <summary>
        /// There are no comments for getActivitiesByInterval in the schema.
        /// </summary>
        [OriginalName("getActivitiesByInterval")]
        public Microsoft.OData.Client.DataServiceQuery<ItemActivityStat> GetActivitiesByInterval()
        {
            Uri sourceResourceUri;
     this.Context.TryGetUri(this, out sourceResourceUri);

     return this.Context.CreateFunctionQuery<ItemActivityStat>(string.Join("/", sourceResourceUri.Segments.Skip(Context.BaseUri.Segments.Length).Select(s=>s.Trim('/'))), "microsoft.graph.getActivitiesByInterval", false);
        }
        
        /// <summary>
        /// There are no comments for getByPath in the schema.
        /// </summary>
        [OriginalName("getByPath")]
        public SiteSingle GetByPath(string path)
        {
            Uri sourceResourceUri;
     this.Context.TryGetUri(this, out sourceResourceUri);

     return new SiteSingle(this.Context.CreateFunctionQuerySingle<Site>(string.Join("/", sourceResourceUri.Segments.Skip(Context.BaseUri.Segments.Length).Select(s=>s.Trim('/'))), "microsoft.graph.getByPath", true, new UriOperationParameter("path", path)));
        }
    }
    #region Entities
    /// <summary>
    /// There are no comments for Sage.O365Management.Classes.OData.groupLifecyclePolicySingle in the schema.
    /// </summary>
    /// <KeyProperties>
    /// </KeyProperties>
    [OriginalName("groupLifecyclePolicySingle")]
    public class GroupLifecyclePolicySingle : Microsoft.OData.Client.DataServiceQuerySingle<GroupLifecyclePolicy>
    {
        /// <summary>
        /// Initialize a new GroupLifecyclePolicySingle object.
        /// </summary>
        public GroupLifecyclePolicySingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

        /// <summary>
        /// Initialize a new GroupLifecyclePolicySingle object.
        /// </summary>
        public GroupLifecyclePolicySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initialize a new GroupLifecyclePolicySingle object.
        /// </summary>
        public GroupLifecyclePolicySingle(Microsoft.OData.Client.DataServiceQuerySingle<GroupLifecyclePolicy> query) : 
                base(query)
        {
        }
    }
    /// <summary>
    /// There are no comments for Sage.O365Management.Classes.OData.groupLifecyclePolicy in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.EntitySet("groupLifecyclePolicies")]
    [OriginalName("groupLifecyclePolicy")]
    public class GroupLifecyclePolicy : Entity
    {
        /// <summary>
        /// Create a new groupLifecyclePolicy object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static GroupLifecyclePolicy CreateGroupLifecyclePolicy(string ID)
        {
            GroupLifecyclePolicy groupLifecyclePolicy = new GroupLifecyclePolicy();
            groupLifecyclePolicy.Id = ID;
            return groupLifecyclePolicy;
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<int> _GroupLifetimeInDays;

        /// <summary>
        /// There are no comments for groupLifetimeInDays in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("groupLifetimeInDays")]
        public Nullable<int> GroupLifetimeInDays
        {
            get
            {
                return this._GroupLifetimeInDays;
            }
            set
            {
                this._GroupLifetimeInDays = value;
                this.OnPropertyChanged("groupLifetimeInDays");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ManagedGroupTypes;

        /// <summary>
        /// There are no comments for managedGroupTypes in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("managedGroupTypes")]
        public string ManagedGroupTypes
        {
            get
            {
                return this._ManagedGroupTypes;
            }
            set
            {
                this._ManagedGroupTypes = value;
                this.OnPropertyChanged("managedGroupTypes");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AlternateNotificationEmails;

        /// <summary>
        /// There are no comments for alternateNotificationEmails in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("alternateNotificationEmails")]
        public string AlternateNotificationEmails
        {
            get
            {
                return this._AlternateNotificationEmails;
            }
            set
            {
                this._AlternateNotificationEmails = value;
                this.OnPropertyChanged("alternateNotificationEmails");
            }
        }
        
        /// <summary>
        /// There are no comments for addGroup in the schema.
        /// </summary>
        [OriginalName("addGroup")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<bool> AddGroup(string groupId)
        {
            var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }

            return new Microsoft.OData.Client.DataServiceActionQuerySingle<bool>(this.Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.addGroup", 
        new Microsoft.OData.Client.BodyOperationParameter("groupId", groupId)
        );
        }
        
        /// <summary>
        /// There are no comments for removeGroup in the schema.
        /// </summary>
        [OriginalName("removeGroup")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<bool> RemoveGroup(string groupId)
        {
            var descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (descriptor == null)
            {
                throw new Exception("cannot find entity");
            }

            return new Microsoft.OData.Client.DataServiceActionQuerySingle<bool>(this.Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.removeGroup", 
        new Microsoft.OData.Client.BodyOperationParameter("groupId", groupId)
        );
        }
    }
    /// <summary>
    /// There are no comments for Sage.O365Management.Classes.OData.plannerGroupSingle in the schema.
    /// </summary>
    /// <KeyProperties>
    /// </KeyProperties>
    [OriginalName("plannerGroupSingle")]
    public class PlannerGroupSingle : Microsoft.OData.Client.DataServiceQuerySingle<PlannerGroup>
    {
        /// <summary>
        /// Initialize a new PlannerGroupSingle object.
        /// </summary>
        public PlannerGroupSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

        /// <summary>
        /// Initialize a new PlannerGroupSingle object.
        /// </summary>
        public PlannerGroupSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initialize a new PlannerGroupSingle object.
        /// </summary>
        public PlannerGroupSingle(Microsoft.OData.Client.DataServiceQuerySingle<PlannerGroup> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<PlannerPlan> _Plans;
        
        /// <summary>
        /// There are no comments for plans in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("plans")]
        public Microsoft.OData.Client.DataServiceQuery<PlannerPlan> Plans
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Plans == null))
                {
                    this._Plans = Context.CreateQuery<PlannerPlan>(GetPath("plans"));
                }
                return this._Plans;
            }
        }
    }
    /// <summary>
    /// There are no comments for Sage.O365Management.Classes.OData.plannerGroup in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [OriginalName("plannerGroup")]
    public class PlannerGroup : Entity
    {
        /// <summary>
        /// Create a new plannerGroup object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static PlannerGroup CreatePlannerGroup(string ID)
        {
            PlannerGroup plannerGroup = new PlannerGroup();
            plannerGroup.Id = ID;
            return plannerGroup;
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<PlannerPlan> _Plans = new Microsoft.OData.Client.DataServiceCollection<PlannerPlan>(null, Microsoft.OData.Client.TrackingMode.None);
        
        /// <summary>
        /// There are no comments for plans in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("plans")]
        public Microsoft.OData.Client.DataServiceCollection<PlannerPlan> Plans
        {
            get
            {
                return this._Plans;
            }
            set
            {
                this._Plans = value;
                this.OnPropertyChanged("plans");
            }
        }
    }
    /// <summary>
    /// There are no comments for Sage.O365Management.Classes.OData.teamSingle in the schema.
    /// </summary>
    /// <KeyProperties>
    /// </KeyProperties>
    [OriginalName("teamSingle")]
    public class TeamSingle : Microsoft.OData.Client.DataServiceQuerySingle<Team>
    {
        /// <summary>
        /// Initialize a new TeamSingle object.
        /// </summary>
        public TeamSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }

        /// <summary>
        /// Initialize a new TeamSingle object.
        /// </summary>
        public TeamSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initialize a new TeamSingle object.
        /// </summary>
        public TeamSingle(Microsoft.OData.Client.DataServiceQuerySingle<Team> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Channel> _Channels;
        
        /// <summary>
        /// There are no comments for channels in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("channels")]
        public Microsoft.OData.Client.DataServiceQuery<Channel> Channels
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Channels == null))
                {
                    this._Channels = Context.CreateQuery<Channel>(GetPath("channels"));
                }
                return this._Channels;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<TeamsAppInstallation> _InstalledApps;
        
        /// <summary>
        /// There are no comments for installedApps in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("installedApps")]
        public Microsoft.OData.Client.DataServiceQuery<TeamsAppInstallation> InstalledApps
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._InstalledApps == null))
                {
                    this._InstalledApps = Context.CreateQuery<TeamsAppInstallation>(GetPath("installedApps"));
                }
                return this._InstalledApps;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<TeamsAsyncOperation> _Operations;
        
        /// <summary>
        /// There are no comments for operations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("operations")]
        public Microsoft.OData.Client.DataServiceQuery<TeamsAsyncOperation> Operations
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Operations == null))
                {
                    this._Operations = Context.CreateQuery<TeamsAsyncOperation>(GetPath("operations"));
                }
                return this._Operations;
            }
        }
    }
    #endregion Entities
}
