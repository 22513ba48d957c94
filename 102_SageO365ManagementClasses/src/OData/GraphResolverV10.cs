namespace Sage.O365Management.Classes.OData
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Microsoft.OData.Client;
    using Microsoft.OData.Edm;
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.onenotePage in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [HasStream()]
    [Key("id")]
    [OriginalName("onenotePage")]
    public class OnenotePage : OnenoteEntitySchemaObjectModel
    {
        /// <summary>
        /// Create a new OnenotePage object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static OnenotePage CreateOnenotePage(string ID)
        {
            return new OnenotePage
            {
                Id = ID
            };
        }
        /// <summary>
        /// There are no comments for Title in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("title")]
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
                this.OnPropertyChanged("title");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Title;
        /// <summary>
        /// There are no comments for CreatedByAppId in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("createdByAppId")]
        public string CreatedByAppId
        {
            get
            {
                return this._CreatedByAppId;
            }
            set
            {
                this._CreatedByAppId = value;
                this.OnPropertyChanged("createdByAppId");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _CreatedByAppId;
        /// <summary>
        /// There are no comments for Links in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("links")]
        public PageLinks Links
        {
            get
            {
                return this._Links;
            }
            set
            {
                this._Links = value;
                this.OnPropertyChanged("links");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private PageLinks _Links;
        /// <summary>
        /// There are no comments for ContentUrl in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("contentUrl")]
        public string ContentUrl
        {
            get
            {
                return this._ContentUrl;
            }
            set
            {
                this._ContentUrl = value;
                this.OnPropertyChanged("contentUrl");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ContentUrl;
        /// <summary>
        /// There are no comments for Content in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// <para>MediaEntry</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("content")]
        public DataServiceStreamLink Content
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
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DataServiceStreamLink _Content;
        /// <summary>
        /// There are no comments for LastModifiedDateTime in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("lastModifiedDateTime")]
        public Nullable<System.DateTimeOffset> LastModifiedDateTime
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
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<System.DateTimeOffset> _LastModifiedDateTime;
        /// <summary>
        /// There are no comments for Level in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("level")]
        public Nullable<int> Level
        {
            get
            {
                return this._Level;
            }
            set
            {
                this._Level = value;
                this.OnPropertyChanged("level");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<int> _Level;
        /// <summary>
        /// There are no comments for Order in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("order")]
        public Nullable<int> Order
        {
            get
            {
                return this._Order;
            }
            set
            {
                this._Order = value;
                this.OnPropertyChanged("order");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<int> _Order;
        /// <summary>
        /// There are no comments for UserTags in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// <para>Collection Type = String</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("userTags")]
        public System.Collections.ObjectModel.ObservableCollection<string> UserTags
        {
            get
            {
                return this._UserTags;
            }
            set
            {
                this._UserTags = value;
                this.OnPropertyChanged("userTags");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<string> _UserTags = new System.Collections.ObjectModel.ObservableCollection<string>();
        /// <summary>
        /// There are no comments for ParentSection in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("parentSection")]
        public OnenoteSection ParentSection
        {
            get
            {
                return this._ParentSection;
            }
            set
            {
                this._ParentSection = value;
                this.OnPropertyChanged("parentSection");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private OnenoteSection _ParentSection;
        /// <summary>
        /// There are no comments for ParentNotebook in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("parentNotebook")]
        public Notebook ParentNotebook
        {
            get
            {
                return this._ParentNotebook;
            }
            set
            {
                this._ParentNotebook = value;
                this.OnPropertyChanged("parentNotebook");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Notebook _ParentNotebook;
        /// <summary>
        /// There are no comments for microsoft.graph.preview in the schema.
        /// </summary>
        [OriginalName("preview")]
        public DataServiceQuerySingle<OnenotePagePreview> Preview()
        {
            Uri resourceUri;
            this.Context.TryGetUri(this, out resourceUri);
            return this.Context.CreateFunctionQuerySingle<OnenotePagePreview>(string.Join("/", resourceUri.Segments.Skip(this.Context.BaseUri.Segments.Length).Select(s => s.Trim('/'))), "microsoft.graph.preview", false);
        }
        /// <summary>
        /// There are no comments for microsoft.graph.onenotePatchContent in the schema.
        /// </summary>
        [OriginalName("onenotePatchContent")]
        public DataServiceActionQuery OnenotePatchContent(ICollection<OnenotePatchContentCommand> commands)
        {
            EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new Exception("cannot find entity");
            }
            return new DataServiceActionQuery(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/" + "microsoft.graph.onenotePatchContent", new BodyOperationParameter("commands", commands));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.copyToSection in the schema.
        /// </summary>
        [OriginalName("copyToSection")]
        public DataServiceActionQuerySingle<OnenoteOperation> CopyToSection(string id, string groupId, string siteCollectionId, string siteId)
        {
            EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((entityDescriptor == null))
            {
                throw new Exception("cannot find entity");
            }
            return new DataServiceActionQuerySingle<OnenoteOperation>(this.Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/" + "microsoft.graph.copyToSection", new BodyOperationParameter("id", id), new BodyOperationParameter("groupId", groupId), new BodyOperationParameter("siteCollectionId", siteCollectionId), new BodyOperationParameter("siteId", siteId));
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.onenoteResource in the schema.
    /// </summary>
    [OriginalName("onenoteResourceSingle")]
    public class OnenoteResourceSingle : DataServiceQuerySingle<OnenoteResource>
    {
        /// <summary>
        /// Initialize a new OnenoteResourceSingle object.
        /// </summary>
        public OnenoteResourceSingle(DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new OnenoteResourceSingle object.
        /// </summary>
        public OnenoteResourceSingle(DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new OnenoteResourceSingle object.
        /// </summary>
        public OnenoteResourceSingle(DataServiceQuerySingle<OnenoteResource> query) : 
                base(query)
        {
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.onenoteResource in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [HasStream()]
    [Key("id")]
    [OriginalName("onenoteResource")]
    public class OnenoteResource : OnenoteEntityBaseModel
    {
        /// <summary>
        /// There are no comments for Content in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// <para>MediaEntry</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("content")]
        public DataServiceStreamLink Content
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
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DataServiceStreamLink _Content;
        /// <summary>
        /// There are no comments for ContentUrl in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("contentUrl")]
        public string ContentUrl
        {
            get
            {
                return this._ContentUrl;
            }
            set
            {
                this._ContentUrl = value;
                this.OnPropertyChanged("contentUrl");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ContentUrl;
        /// <summary>
        /// Create a new OnenoteResource object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static OnenoteResource CreateOnenoteResource(string ID)
        {
            return new OnenoteResource
            {
                Id = ID
            };
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.operation in the schema.
    /// </summary>
    [OriginalName("operationSingle")]
    public class OperationSingle : DataServiceQuerySingle<Operation>
    {
        /// <summary>
        /// Initialize a new OperationSingle object.
        /// </summary>
        public OperationSingle(DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new OperationSingle object.
        /// </summary>
        public OperationSingle(DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new OperationSingle object.
        /// </summary>
        public OperationSingle(DataServiceQuerySingle<Operation> query) : 
                base(query)
        {
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.operation in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [Key("id")]
    [OriginalName("operation")]
    public class Operation : Entity
    {
        /// <summary>
        /// Create a new Operation object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static Operation CreateOperation(string ID)
        {
            return new Operation
            {
                Id = ID
            };
        }
        /// <summary>
        /// The Status property
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("status")]
        public Nullable<OperationStatus> Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
                this.OnPropertyChanged("status");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<OperationStatus> _Status;
        /// <summary>
        /// The DateTime when the operation was created. The timestamp represents date and time information using ISO 8601 format and is always in UTC time. For example, midnight UTC on Jan 1, 2014 is 2014-01-01T00:00:00Z.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("createdDateTime")]
        public Nullable<System.DateTimeOffset> CreatedDateTime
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
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<System.DateTimeOffset> _CreatedDateTime;
        /// <summary>
        /// The DateTime when the status of the operation last changed. The timestamp represents date and time information using ISO 8601 format and is always in UTC time. For example, midnight UTC on Jan 1, 2014 is 2014-01-01T00:00:00Z.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("lastActionDateTime")]
        public Nullable<System.DateTimeOffset> LastActionDateTime
        {
            get
            {
                return this._LastActionDateTime;
            }
            set
            {
                this._LastActionDateTime = value;
                this.OnPropertyChanged("lastActionDateTime");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<System.DateTimeOffset> _LastActionDateTime;
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.onenoteOperation in the schema.
    /// </summary>
    [OriginalName("onenoteOperationSingle")]
    public class OnenoteOperationSingle : DataServiceQuerySingle<OnenoteOperation>
    {
        /// <summary>
        /// Initialize a new OnenoteOperationSingle object.
        /// </summary>
        public OnenoteOperationSingle(DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new OnenoteOperationSingle object.
        /// </summary>
        public OnenoteOperationSingle(DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new OnenoteOperationSingle object.
        /// </summary>
        public OnenoteOperationSingle(DataServiceQuerySingle<OnenoteOperation> query) : 
                base(query)
        {
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.onenoteOperation in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [Key("id")]
    [OriginalName("onenoteOperation")]
    public class OnenoteOperation : Operation
    {
        /// <summary>
        /// There are no comments for ResourceLocation in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("resourceLocation")]
        public string ResourceLocation
        {
            get
            {
                return this._ResourceLocation;
            }
            set
            {
                this._ResourceLocation = value;
                this.OnPropertyChanged("resourceLocation");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ResourceLocation;
        /// <summary>
        /// There are no comments for ResourceId in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("resourceId")]
        public string ResourceId
        {
            get
            {
                return this._ResourceId;
            }
            set
            {
                this._ResourceId = value;
                this.OnPropertyChanged("resourceId");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ResourceId;
        /// <summary>
        /// There are no comments for Error in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("error")]
        public OnenoteOperationError Error
        {
            get
            {
                return this._Error;
            }
            set
            {
                this._Error = value;
                this.OnPropertyChanged("error");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private OnenoteOperationError _Error;
        /// <summary>
        /// There are no comments for PercentComplete in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("percentComplete")]
        public string PercentComplete
        {
            get
            {
                return this._PercentComplete;
            }
            set
            {
                this._PercentComplete = value;
                this.OnPropertyChanged("percentComplete");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _PercentComplete;
        /// <summary>
        /// Create a new OnenoteOperation object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static OnenoteOperation CreateOnenoteOperation(string ID)
        {
            return new OnenoteOperation
            {
                Id = ID
            };
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.notebookLinks in the schema.
    /// </summary>
    /// <KeyProperties>
    /// oneNoteClientUrl
    /// </KeyProperties>
    [OriginalName("notebookLinks")]
    public class NotebookLinks : INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for OneNoteClientUrl in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("oneNoteClientUrl")]
        public ExternalLink OneNoteClientUrl
        {
            get
            {
                return this._OneNoteClientUrl;
            }
            set
            {
                this._OneNoteClientUrl = value;
                this.OnPropertyChanged("oneNoteClientUrl");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ExternalLink _OneNoteClientUrl;
        /// <summary>
        /// There are no comments for OneNoteWebUrl in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("oneNoteWebUrl")]
        public ExternalLink OneNoteWebUrl
        {
            get
            {
                return this._OneNoteWebUrl;
            }
            set
            {
                this._OneNoteWebUrl = value;
                this.OnPropertyChanged("oneNoteWebUrl");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ExternalLink _OneNoteWebUrl;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.externalLink in the schema.
    /// </summary>
    /// <KeyProperties>
    /// href
    /// </KeyProperties>
    [OriginalName("externalLink")]
    public class ExternalLink : INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Href in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("href")]
        public string Href
        {
            get
            {
                return this._Href;
            }
            set
            {
                this._Href = value;
                this.OnPropertyChanged("href");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Href;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.sectionLinks in the schema.
    /// </summary>
    /// <KeyProperties>
    /// oneNoteClientUrl
    /// </KeyProperties>
    [OriginalName("sectionLinks")]
    public class SectionLinks : INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for OneNoteClientUrl in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("oneNoteClientUrl")]
        public ExternalLink OneNoteClientUrl
        {
            get
            {
                return this._OneNoteClientUrl;
            }
            set
            {
                this._OneNoteClientUrl = value;
                this.OnPropertyChanged("oneNoteClientUrl");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ExternalLink _OneNoteClientUrl;
        /// <summary>
        /// There are no comments for OneNoteWebUrl in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("oneNoteWebUrl")]
        public ExternalLink OneNoteWebUrl
        {
            get
            {
                return this._OneNoteWebUrl;
            }
            set
            {
                this._OneNoteWebUrl = value;
                this.OnPropertyChanged("oneNoteWebUrl");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ExternalLink _OneNoteWebUrl;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.pageLinks in the schema.
    /// </summary>
    /// <KeyProperties>
    /// oneNoteClientUrl
    /// </KeyProperties>
    [OriginalName("pageLinks")]
    public class PageLinks : INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for OneNoteClientUrl in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("oneNoteClientUrl")]
        public ExternalLink OneNoteClientUrl
        {
            get
            {
                return this._OneNoteClientUrl;
            }
            set
            {
                this._OneNoteClientUrl = value;
                this.OnPropertyChanged("oneNoteClientUrl");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ExternalLink _OneNoteClientUrl;
        /// <summary>
        /// There are no comments for OneNoteWebUrl in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("oneNoteWebUrl")]
        public ExternalLink OneNoteWebUrl
        {
            get
            {
                return this._OneNoteWebUrl;
            }
            set
            {
                this._OneNoteWebUrl = value;
                this.OnPropertyChanged("oneNoteWebUrl");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ExternalLink _OneNoteWebUrl;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.onenoteOperationError in the schema.
    /// </summary>
    /// <KeyProperties>
    /// code
    /// </KeyProperties>
    [OriginalName("onenoteOperationError")]
    public class OnenoteOperationError : INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Code in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("code")]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
                this.OnPropertyChanged("code");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Code;
        /// <summary>
        /// There are no comments for Message in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("message")]
        public string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                this._Message = value;
                this.OnPropertyChanged("message");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Message;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.diagnostic in the schema.
    /// </summary>
    /// <KeyProperties>
    /// message
    /// </KeyProperties>
    [OriginalName("diagnostic")]
    public class Diagnostic : INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Message in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("message")]
        public string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                this._Message = value;
                this.OnPropertyChanged("message");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Message;
        /// <summary>
        /// There are no comments for Url in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("url")]
        public string Url
        {
            get
            {
                return this._Url;
            }
            set
            {
                this._Url = value;
                this.OnPropertyChanged("url");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Url;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
    
    /// <summary>
    /// There are no comments for Microsoft.Graph.onenotePatchContentCommand in the schema.
    /// </summary>
    /// <KeyProperties>
    /// action
    /// target
    /// </KeyProperties>
    [OriginalName("onenotePatchContentCommand")]
    public class OnenotePatchContentCommand : INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new OnenotePatchContentCommand object.
        /// </summary>
        /// <param name="action">Initial value of Action.</param>
        /// <param name="target">Initial value of Target.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static OnenotePatchContentCommand CreateOnenotePatchContentCommand(OnenotePatchActionType action, string target)
        {
            return new OnenotePatchContentCommand
            {
                Action = action, 
                Target = target
            };
        }
        /// <summary>
        /// There are no comments for Action in the schema.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("action")]
        public OnenotePatchActionType Action
        {
            get
            {
                return this._Action;
            }
            set
            {
                this._Action = value;
                this.OnPropertyChanged("action");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private OnenotePatchActionType _Action;
        /// <summary>
        /// There are no comments for Target in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("target")]
        public string Target
        {
            get
            {
                return this._Target;
            }
            set
            {
                this._Target = value;
                this.OnPropertyChanged("target");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Target;
        /// <summary>
        /// There are no comments for Content in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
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
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Content;
        /// <summary>
        /// There are no comments for Position in the schema.
        /// </summary>
        /// <remarks>
        /// <para>Nullable = true</para>
        /// </remarks>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [OriginalName("position")]
        public Nullable<OnenotePatchInsertPosition> Position
        {
            get
            {
                return this._Position;
            }
            set
            {
                this._Position = value;
                this.OnPropertyChanged("position");
            }
        }
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<OnenotePatchInsertPosition> _Position;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
