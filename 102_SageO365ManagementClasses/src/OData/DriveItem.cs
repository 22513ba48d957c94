using System.Linq;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for DriveItem in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("driveItem")]
    [Microsoft.OData.Client.EntitySetAttribute("workbooks")]
    public class DriveItem : BaseItem
    {
        /// <summary>
        /// There are no comments for Property Audio in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Audio _Audio;
        /// <summary>
        /// There are no comments for DriveItem.CreateDriveItem(string, DateTimeOffset, DateTimeOffset) in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static DriveItem CreateDriveItem(string ID, System.DateTimeOffset createdDateTime, System.DateTimeOffset lastModifiedDateTime)
        {
            DriveItem driveItem = new DriveItem();
            driveItem.Id = ID;
            driveItem.CreatedDateTime = createdDateTime;
            driveItem.LastModifiedDateTime = lastModifiedDateTime;
            return driveItem;
        }

        /// <summary>
        /// There are no comments for Property audio in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("audio")]
        public Audio Audio
        {
            get
            {
                return this._Audio;
            }
            set
            {
                this._Audio = value;
                this.OnPropertyChanged("audio");
            }
        }

        /// <summary>
        /// The content stream, if the item represents a file.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceStreamLink _Content;

        /// <summary>
        /// There are no comments for Property content in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("content")]
        public Microsoft.OData.Client.DataServiceStreamLink Content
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
        /// <summary>
        /// An eTag for the content of the item. This eTag is not changed if only the metadata is changed. Note This property is not returned if the item is a folder.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _CTag;

        /// <summary>
        /// There are no comments for Property cTag in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("cTag")]
        public string CTag
        {
            get
            {
                return this._CTag;
            }
            set
            {
                this._CTag = value;
                this.OnPropertyChanged("cTag");
            }
        }

        /// <summary>
        /// If this property is non-null, it indicates that the item has been deleted. This is used to track the deletion of items on the drive by delta.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Deleted _Deleted;

        /// <summary>
        /// There are no comments for Property deleted in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deleted")]
        public Deleted Deleted
        {
            get
            {
                return this._Deleted;
            }
            set
            {
                this._Deleted = value;
                this.OnPropertyChanged("deleted");
            }
        }

        /// <summary>
        /// There are no comments for Property file in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private File _File;

        /// <summary>
        /// There are no comments for Property file in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("file")]
        public File File
        {
            get
            {
                return this._File;
            }
            set
            {
                this._File = value;
                this.OnPropertyChanged("file");
            }
        }

        /// <summary>
        /// There are no comments for Property fileSystemInfo in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private FileSystemInfo _FileSystemInfo;

        /// <summary>
        /// There are no comments for Property fileSystemInfo in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("fileSystemInfo")]
        public FileSystemInfo FileSystemInfo
        {
            get
            {
                return this._FileSystemInfo;
            }
            set
            {
                this._FileSystemInfo = value;
                this.OnPropertyChanged("fileSystemInfo");
            }
        }

        /// <summary>
        /// There are no comments for Property folder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Folder _Folder;

        /// <summary>
        /// There are no comments for Property folder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("folder")]
        public Folder Folder
        {
            get
            {
                return this._Folder;
            }
            set
            {
                this._Folder = value;
                this.OnPropertyChanged("folder");
            }
        }

        /// <summary>
        /// There are no comments for Property image in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Image _Image;

        /// <summary>
        /// There are no comments for Property image in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("image")]
        public Image Image
        {
            get
            {
                return this._Image;
            }
            set
            {
                this._Image = value;
                this.OnPropertyChanged("image");
            }
        }

        /// <summary>
        /// Location metadata for files and photos. Read-only.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private GeoCoordinates _Location;

        /// <summary>
        /// There are no comments for Property location in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("location")]
        public GeoCoordinates Location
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

        /// <summary>
        /// There are no comments for Property package in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Package _Package;

        /// <summary>
        /// There are no comments for Property package in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("package")]
        public Package Package
        {
            get
            {
                return this._Package;
            }
            set
            {
                this._Package = value;
                this.OnPropertyChanged("package");
            }
        }

        /// <summary>
        /// There are no comments for Property photo in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Photo _Photo;

        /// <summary>
        /// There are no comments for Property photo in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("photo")]
        public Photo Photo
        {
            get
            {
                return this._Photo;
            }
            set
            {
                this._Photo = value;
                this.OnPropertyChanged("photo");
            }
        }

        /// <summary>
        /// Provides information about the published or checked out state of an item, in locations that support such operations (currently, only document libraries within a SharePoint Online tenant). The presence of this facet indicates that the item has been checked out or published (depending on whether the library has a content approval process enabled). An item with no publication or checkout information is a draft.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private PublicationFacet _Publication;

        /// <summary>
        /// There are no comments for Property publication in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("publication")]
        public PublicationFacet Publication
        {
            get
            {
                return this._Publication;
            }
            set
            {
                this._Publication = value;
                this.OnPropertyChanged("publication");
            }
        }

        /// <summary>
        /// There are no comments for Property remoteItem in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private RemoteItem _RemoteItem;

        /// <summary>
        /// There are no comments for Property remoteItem in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("remoteItem")]
        public RemoteItem RemoteItem
        {
            get
            {
                return this._RemoteItem;
            }
            set
            {
                this._RemoteItem = value;
                this.OnPropertyChanged("remoteItem");
            }
        }

        /// <summary>
        /// If this property is non-null, it indicates that the driveItem is the top- most driveItem in the drive.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Root _Root;

        /// <summary>
        /// There are no comments for Property root in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("root")]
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

        /// <summary>
        /// Metadata that is present if the item is a search result.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private SearchResult _SearchResult;

        /// <summary>
        /// There are no comments for Property searchResult in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("searchResult")]
        public SearchResult SearchResult
        {
            get
            {
                return this._SearchResult;
            }
            set
            {
                this._SearchResult = value;
                this.OnPropertyChanged("searchResult");
            }
        }

        /// <summary>
        /// If this property is non-null, it indicates information about the item's shared state.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Shared _Shared;

        /// <summary>
        /// There are no comments for Property shared in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("shared")]
        public Shared Shared
        {
            get
            {
                return this._Shared;
            }
            set
            {
                this._Shared = value;
                this.OnPropertyChanged("shared");
            }
        }

        /// <summary>
        /// If the driveItem is served out by SharePoint, additional detail is provided about the corresponding IDs on the SharePoint server. Read-only
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private SharepointIds _SharepointIds;

        /// <summary>
        /// There are no comments for Property sharepointIds in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("sharepointIds")]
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

        /// <summary>
        /// Size of the driveItem in bytes.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<long> _Size;

        /// <summary>
        /// Size of the driveItem in bytes.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("size")]
        public System.Nullable<long> Size
        {
            get
            {
                return this._Size;
            }
            set
            {
                this._Size = value;
                this.OnPropertyChanged("size");
            }
        }

        /// <summary>
        /// The special folder property enables retrieving folders by using a name. Currently, the Documents folder is the only supported special folder.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private SpecialFolder _SpecialFolder;

        /// <summary>
        /// There are no comments for Property specialFolder in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("specialFolder")]
        public SpecialFolder SpecialFolder
        {
            get
            {
                return this._SpecialFolder;
            }
            set
            {
                this._SpecialFolder = value;
                this.OnPropertyChanged("specialFolder");
            }
        }

        /// <summary>
        /// There are no comments for Property video in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Video _Video;

        /// <summary>
        /// There are no comments for Property video in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("video")]
        public Video Video
        {
            get
            {
                return this._Video;
            }
            set
            {
                this._Video = value;
                this.OnPropertyChanged("video");
            }
        }
        /// <summary>
        /// WebDAV compatible URL for the item.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _WebDavUrl;

        /// <summary>
        /// There are no comments for Property webDavUrl in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("webDavUrl")]
        public string WebDavUrl
        {
            get
            {
                return this._WebDavUrl;
            }
            set
            {
                this._WebDavUrl = value;
                this.OnPropertyChanged("webDavUrl");
            }
        }

        /// <summary>
        /// Only returned if the item is an office document. The metadata includes information like title and author. Read-only.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Workbook _Workbook;

        /// <summary>
        /// There are no comments for Property workbook in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("workbook")]
        public Workbook Workbook
        {
            get
            {
                return this._Workbook;
            }
            set
            {
                this._Workbook = value;
                this.OnPropertyChanged("workbook");
            }
        }

        /// <summary>
        /// There are no comments for Property analytics in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ItemAnalytics _Analytics;

        /// <summary>
        /// There are no comments for Property analytics in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("analytics")]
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

        /// <summary>
        /// Collection containing Item objects for the immediate children of Item. Only items representing folders have children.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<DriveItem> _Children = new Microsoft.OData.Client.DataServiceCollection<DriveItem>(null, Microsoft.OData.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for Property children in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("children")]
        public Microsoft.OData.Client.DataServiceCollection<DriveItem> Children
        {
            get
            {
                return this._Children;
            }
            set
            {
                this._Children = value;
                this.OnPropertyChanged("children");
            }
        }

        /// <summary>
        /// If the driveItem is part of a SharePoint list, this property indicates that the ListItem resource is present.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ListItem _ListItem;

        /// <summary>
        /// There are no comments for Property listItem in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("listItem")]
        public ListItem ListItem
        {
            get
            {
                return this._ListItem;
            }
            set
            {
                this._ListItem = value;
                this.OnPropertyChanged("listItem");
            }
        }

        /// <summary>
        /// The set of permissions that have been granted to this item. Only items with remote storage (e.g., OneDrive and OneDrive for Business) have permissions.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<Permission> _Permissions = new Microsoft.OData.Client.DataServiceCollection<Permission>(null, Microsoft.OData.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for Property permissions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("permissions")]
        public Microsoft.OData.Client.DataServiceCollection<Permission> Permissions
        {
            get
            {
                return this._Permissions;
            }
            set
            {
                this._Permissions = value;
                this.OnPropertyChanged("permissions");
            }
        }

        /// <summary>
        /// There are no comments for Property subscriptions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<Subscription> _Subscriptions = new Microsoft.OData.Client.DataServiceCollection<Subscription>(null, Microsoft.OData.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for Property subscriptions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("subscriptions")]
        public Microsoft.OData.Client.DataServiceCollection<Subscription> Subscriptions
        {
            get
            {
                return this._Subscriptions;
            }
            set
            {
                this._Subscriptions = value;
                this.OnPropertyChanged("subscriptions");
            }
        }

        /// <summary>
        /// Collection containing [ThumbnailSet] (thumbnailSet.md) objects. The thumbnails for the item. Read-only. Nullable.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<ThumbnailSet> _Thumbnails = new Microsoft.OData.Client.DataServiceCollection<ThumbnailSet>(null, Microsoft.OData.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for Property thumbnails in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("thumbnails")]
        public Microsoft.OData.Client.DataServiceCollection<ThumbnailSet> Thumbnails
        {
            get
            {
                return this._Thumbnails;
            }
            set
            {
                this._Thumbnails = value;
                this.OnPropertyChanged("thumbnails");
            }
        }

        /// <summary>
        /// There are no comments for Property versions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<DriveItemVersion> _Versions = new Microsoft.OData.Client.DataServiceCollection<DriveItemVersion>(null, Microsoft.OData.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for Property versions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("versions")]
        public Microsoft.OData.Client.DataServiceCollection<DriveItemVersion> Versions
        {
            get
            {
                return this._Versions;
            }
            set
            {
                this._Versions = value;
                this.OnPropertyChanged("versions");
            }
        }
        #region Functions

        /// <summary>
        /// Track changes in a driveItem and its children over time.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("delta")]
        public Microsoft.OData.Client.DataServiceQuery<DriveItem> Delta(string token)
        {
            System.Uri uri;
            base.Context.TryGetUri(this, out uri);
            return base.Context.CreateFunctionQuery<DriveItem>(string.Join("/", uri.Segments.Skip(base.Context.BaseUri.Segments.Length).Select(s => s.Trim(new [] {'/'}))), "microsoft.graph.delta", false, new Microsoft.OData.Client.UriOperationParameter("token", token));
        }

        /// <summary>
        /// Track changes in a driveItem and its children over time.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("delta")]
        public Microsoft.OData.Client.DataServiceQuery<DriveItem> Delta()
        {
            System.Uri uri;
            base.Context.TryGetUri(this, out uri);
            return base.Context.CreateFunctionQuery<DriveItem>(string.Join("/", uri.Segments.Skip(base.Context.BaseUri.Segments.Length).Select(s => s.Trim(new [] {'/'}))), "microsoft.graph.delta", false);
        }

        /// <summary>
        /// Retrieve analytics about why a driveItem has received activity over time.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("getActivitiesByInterval")]
        public Microsoft.OData.Client.DataServiceQuery<ItemActivityStat> GetActivitiesByInterval()
        {
            System.Uri uri;
            base.Context.TryGetUri(this, out uri);
            return base.Context.CreateFunctionQuery<ItemActivityStat>(string.Join("/", uri.Segments.Skip(base.Context.BaseUri.Segments.Length).Select(s => s.Trim(new [] {'/'}))), "microsoft.graph.getActivitiesByInterval", false);
        }

        /// <summary>
        /// Search the hierarchy of items for items matching a query.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("search")]
        public Microsoft.OData.Client.DataServiceQuery<DriveItem> Search(string q)
        {
            System.Uri uri;
            base.Context.TryGetUri(this, out uri);
            return base.Context.CreateFunctionQuery<DriveItem>(string.Join("/", uri.Segments.Skip(base.Context.BaseUri.Segments.Length).Select(s => s.Trim(new [] {'/'}))), "microsoft.graph.search", false, new Microsoft.OData.Client.UriOperationParameter("q", q));
        }
        #endregion Functions
        #region Actions

        /// <summary>
        /// Check in a checked out driveItem resource.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("checkin")]
        public Microsoft.OData.Client.DataServiceActionQuery Checkin(string checkInAs, string comment)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = base.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(base.Context, (entityDescriptor.EditLink.OriginalString.Trim(new [] {'/'}) + "/microsoft.graph.checkin"), new Microsoft.OData.Client.BodyOperationParameter("checkInAs", checkInAs), new Microsoft.OData.Client.BodyOperationParameter("comment", comment));
        }

        /// <summary>
        /// Check out a driveItem resource to prevent others from editing it.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("checkout")]
        public Microsoft.OData.Client.DataServiceActionQuery Checkout()
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = base.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(base.Context, (entityDescriptor.EditLink.OriginalString.Trim(new [] {'/'}) + "/microsoft.graph.checkout"));
        }

        /// <summary>
        /// Asynchronously create a copy of a driveItem and (optionally) move the specified item to be a child of a target folder.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("copy")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<DriveItem> Copy(string name, ItemReference parentReference)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = base.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<DriveItem>(base.Context, (entityDescriptor.EditLink.OriginalString.Trim(new [] {'/'}) + "/microsoft.graph.copy"), new Microsoft.OData.Client.BodyOperationParameter("name", name), new Microsoft.OData.Client.BodyOperationParameter("parentReference", parentReference));
        }

        /// <summary>
        /// Create a sharing Link for a driveItem.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("createLink")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<Permission> CreateLink(string type, string scope)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = base.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Permission>(base.Context, (entityDescriptor.EditLink.OriginalString.Trim(new [] {'/'}) + "/microsoft.graph.createLink"), new Microsoft.OData.Client.BodyOperationParameter("type", type), new Microsoft.OData.Client.BodyOperationParameter("scope", scope));
        }

        /// <summary>
        /// Create an upload session to allow your app to upload files up to the maximum file size. An upload session allows your app to upload ranges of the file in sequential API requests, which allows the transfer to be resumed if a connection is dropped while the upload is in progress.&#xD;
        ///              
        ///             To use an upload session, you first create an upload Session resource, which includes an upload URL that your app can then use to upload the file's bytes.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("createUploadSession")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<UploadSession> CreateUploadSession(DriveItemUploadableProperties item)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = base.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<UploadSession>(base.Context, (entityDescriptor.EditLink.OriginalString.Trim(new [] {'/'}) + "/microsoft.graph.createUploadSession"), new Microsoft.OData.Client.BodyOperationParameter("item", item));
        }

        /// <summary>
        /// Sends a sharing invitation for a driveItem. A sharing invitation provides permissions to the recipients and optionally sends them an email with a sharing link.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("invite")]
        public Microsoft.OData.Client.DataServiceActionQuery<Permission> Invite(System.Nullable<bool> requireSignIn, System.Collections.Generic.ICollection<string> roles, System.Nullable<bool> sendInvitation, string message, System.Collections.Generic.ICollection<DriveRecipient> recipients)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = base.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery<Permission>(base.Context, (entityDescriptor.EditLink.OriginalString.Trim(new [] {'/'}) + "/microsoft.graph.invite"), new Microsoft.OData.Client.BodyOperationParameter("requireSignIn", requireSignIn), new Microsoft.OData.Client.BodyOperationParameter("roles", roles), new Microsoft.OData.Client.BodyOperationParameter("sendInvitation", sendInvitation), new Microsoft.OData.Client.BodyOperationParameter("message", message), new Microsoft.OData.Client.BodyOperationParameter("recipients", recipients));
        }

        /// <summary>
        /// Retrieve a preview of the current state of a DriveItem resource.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("preview")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<ItemPreviewInfo> Preview(string page, System.Nullable<double> zoom)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = base.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<ItemPreviewInfo>(base.Context, (entityDescriptor.EditLink.OriginalString.Trim(new [] {'/'}) + "/microsoft.graph.preview"), new Microsoft.OData.Client.BodyOperationParameter("page", page), new Microsoft.OData.Client.BodyOperationParameter("zoom", zoom));
        }
        #endregion Actions

    }
    /// <summary>
    /// There are no comments for workbookSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("workbookSingle")]
    public class WorkbookSingle : Microsoft.OData.Client.DataServiceQuerySingle<Workbook>
    {
        /// <summary>
        /// There are no comments for workbookSingle in the schema.
        /// </summary>
        public WorkbookSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// There are no comments for workbookSingle in the schema.
        /// </summary>
        public WorkbookSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// There are no comments for workbookSingle in the schema.
        /// </summary>
        public WorkbookSingle(Microsoft.OData.Client.DataServiceQuerySingle<Workbook> query)
            : base(query)
        {
        }

        /// <summary>
        /// There are no comments for Property application in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookApplicationSingle _Application;

        /// <summary>
        /// There are no comments for Property application in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("application")]
        public  WorkbookApplicationSingle Application
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Application == null))
                {
                    this._Application = new WorkbookApplicationSingle(this.Context, this.GetPath("application"));
                }
                return this._Application;
            }
        }

        /// <summary>
        /// There are no comments for Property names in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<WorkbookNamedItem> _Names;

        /// <summary>
        /// There are no comments for Property names in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("names")]
        public  Microsoft.OData.Client.DataServiceQuery<WorkbookNamedItem> Names
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Names == null))
                {
                    this._Names = this.Context.CreateQuery<WorkbookNamedItem>(this.GetPath("names"));
                }
                return this._Names;
            }
        }

        /// <summary>
        /// There are no comments for Property tables in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<WorkbookTable> _Tables;

        /// <summary>
        /// There are no comments for Property tables in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("tables")]
        public  Microsoft.OData.Client.DataServiceQuery<WorkbookTable> Tables
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Tables == null))
                {
                    this._Tables = this.Context.CreateQuery<WorkbookTable>(this.GetPath("tables"));
                }
                return this._Tables;
            }
        }

        /// <summary>
        /// There are no comments for Property worksheets in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<WorkbookWorksheet> _Worksheets;

        /// <summary>
        /// There are no comments for Property worksheets in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("worksheets")]
        public  Microsoft.OData.Client.DataServiceQuery<WorkbookWorksheet> Worksheets
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Worksheets == null))
                {
                    this._Worksheets = this.Context.CreateQuery<WorkbookWorksheet>(this.GetPath("worksheets"));
                }
                return this._Worksheets;
            }
        }

        /// <summary>
        /// There are no comments for Property comments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<WorkbookComment> _Comments;

        /// <summary>
        /// There are no comments for Property comments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("comments")]
        public  Microsoft.OData.Client.DataServiceQuery<WorkbookComment> Comments
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Comments == null))
                {
                    this._Comments = this.Context.CreateQuery<WorkbookComment>(this.GetPath("comments"));
                }
                return this._Comments;
            }
        }

        /// <summary>
        /// There are no comments for Property functions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookFunctionsSingle _Functions;

        /// <summary>
        /// There are no comments for Property functions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("functions")]
        public  WorkbookFunctionsSingle Functions
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Functions == null))
                {
                    this._Functions = new WorkbookFunctionsSingle(this.Context, this.GetPath("functions"));
                }
                return this._Functions;
            }
        }
    }
}
