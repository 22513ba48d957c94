#pragma warning disable 1591

namespace Sage.O365Management.Classes.OData
{
	using System;
	using Microsoft.OData.Client;
	using System.ComponentModel;
	
	[OriginalNameAttribute("photo")]
	public class Photo : INotifyPropertyChanged
	{
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _CameraMake;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("cameraMake")]
		public string CameraMake
		{
			get
			{
				return this._CameraMake;
			}
			set
			{
				this._CameraMake = value;
				this.OnPropertyChanged("cameraMake");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _CameraModel;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("cameraModel")]
		public string CameraModel
		{
			get
			{
				return this._CameraModel;
			}
			set
			{
				this._CameraModel = value;
				this.OnPropertyChanged("cameraModel");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<double> _ExposureDenominator;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("exposureDenominator")]
		public Nullable<double> ExposureDenominator
		{
			get
			{
				return this._ExposureDenominator;
			}
			set
			{
				this._ExposureDenominator = value;
				this.OnPropertyChanged("exposureDenominator");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<double> _ExposureNumerator;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("exposureNumerator")]
		public Nullable<double> ExposureNumerator
		{
			get
			{
				return this._ExposureNumerator;
			}
			set
			{
				this._ExposureNumerator = value;
				this.OnPropertyChanged("exposureNumerator");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<double> _FNumber;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("fNumber")]
		public Nullable<double> FNumber
		{
			get
			{
				return this._FNumber;
			}
			set
			{
				this._FNumber = value;
				this.OnPropertyChanged("fNumber");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<double> _FocalLength;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("focalLength")]
		public Nullable<double> FocalLength
		{
			get
			{
				return this._FocalLength;
			}
			set
			{
				this._FocalLength = value;
				this.OnPropertyChanged("focalLength");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<int> _Iso;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("iso")]
		public Nullable<int> Iso
		{
			get
			{
				return this._Iso;
			}
			set
			{
				this._Iso = value;
				this.OnPropertyChanged("iso");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<DateTimeOffset> _TakenDateTime;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("takenDateTime")]
		public Nullable<DateTimeOffset> TakenDateTime
		{
			get
			{
				return this._TakenDateTime;
			}
			set
			{
				this._TakenDateTime = value;
				this.OnPropertyChanged("takenDateTime");
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		protected virtual void OnPropertyChanged(string property)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}		
	}
	[OriginalNameAttribute("publicationFacet")]
	public class PublicationFacet : INotifyPropertyChanged
	{
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Level;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("level")]
		public string Level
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _VersionId;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("versionId")]
		public string VersionId
		{
			get
			{
				return this._VersionId;
			}
			set
			{
				this._VersionId = value;
				this.OnPropertyChanged("versionId");
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		protected virtual void OnPropertyChanged(string property)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}		
	}
	[OriginalNameAttribute("remoteItem")]
	public class RemoteItem : INotifyPropertyChanged
	{
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private IdentitySet _CreatedBy;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("createdBy")]
		public IdentitySet CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				this._CreatedBy = value;
				this.OnPropertyChanged("createdBy");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<DateTimeOffset> _CreatedDateTime;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("createdDateTime")]
		public Nullable<DateTimeOffset> CreatedDateTime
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private File _File;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("file")]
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private FileSystemInfo _FileSystemInfo;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("fileSystemInfo")]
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Folder _Folder;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("folder")]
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Id;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("id")]
		public string Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
				this.OnPropertyChanged("id");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private IdentitySet _LastModifiedBy;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("lastModifiedBy")]
		public IdentitySet LastModifiedBy
		{
			get
			{
				return this._LastModifiedBy;
			}
			set
			{
				this._LastModifiedBy = value;
				this.OnPropertyChanged("lastModifiedBy");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<DateTimeOffset> _LastModifiedDateTime;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("lastModifiedDateTime")]
		public Nullable<DateTimeOffset> LastModifiedDateTime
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Name;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("name")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
				this.OnPropertyChanged("name");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Package _Package;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("package")]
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private ItemReference _ParentReference;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("parentReference")]
		public ItemReference ParentReference
		{
			get
			{
				return this._ParentReference;
			}
			set
			{
				this._ParentReference = value;
				this.OnPropertyChanged("parentReference");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Shared _Shared;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("shared")]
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private SharepointIds _SharepointIds;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("sharepointIds")]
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
		private Nullable<long> _Size;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("size")]
		public Nullable<long> Size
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private SpecialFolder _SpecialFolder;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("specialFolder")]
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _WebDavUrl;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("webDavUrl")]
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
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _WebUrl;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("webUrl")]
		public string WebUrl
		{
			get
			{
				return this._WebUrl;
			}
			set
			{
				this._WebUrl = value;
				this.OnPropertyChanged("webUrl");
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		protected virtual void OnPropertyChanged(string property)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}		
	}
	[OriginalNameAttribute("itemReference")]
	public class ItemReference : INotifyPropertyChanged
	{
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _DriveId;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("driveId")]
		public string DriveId
		{
			get
			{
				return this._DriveId;
			}
			set
			{
				this._DriveId = value;
				this.OnPropertyChanged("driveId");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _DriveType;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("driveType")]
		public string DriveType
		{
			get
			{
				return this._DriveType;
			}
			set
			{
				this._DriveType = value;
				this.OnPropertyChanged("driveType");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Id;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("id")]
		public string Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				this._Id = value;
				this.OnPropertyChanged("id");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Name;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("name")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
				this.OnPropertyChanged("name");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Path;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("path")]
		public string Path
		{
			get
			{
				return this._Path;
			}
			set
			{
				this._Path = value;
				this.OnPropertyChanged("path");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _ShareId;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("shareId")]
		public string ShareId
		{
			get
			{
				return this._ShareId;
			}
			set
			{
				this._ShareId = value;
				this.OnPropertyChanged("shareId");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private SharepointIds _SharepointIds;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("sharepointIds")]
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
		private string _SiteId;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("siteId")]
		public string SiteId
		{
			get
			{
				return this._SiteId;
			}
			set
			{
				this._SiteId = value;
				this.OnPropertyChanged("siteId");
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		protected virtual void OnPropertyChanged(string property)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}		
	}
	[OriginalNameAttribute("shared")]
	public class Shared : INotifyPropertyChanged
	{
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private IdentitySet _Owner;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("owner")]
		public IdentitySet Owner
		{
			get
			{
				return this._Owner;
			}
			set
			{
				this._Owner = value;
				this.OnPropertyChanged("owner");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Scope;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("scope")]
		public string Scope
		{
			get
			{
				return this._Scope;
			}
			set
			{
				this._Scope = value;
				this.OnPropertyChanged("scope");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private IdentitySet _SharedBy;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("sharedBy")]
		public IdentitySet SharedBy
		{
			get
			{
				return this._SharedBy;
			}
			set
			{
				this._SharedBy = value;
				this.OnPropertyChanged("sharedBy");
			}
		}
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<DateTimeOffset> _SharedDateTime;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("sharedDateTime")]
		public Nullable<DateTimeOffset> SharedDateTime
		{
			get
			{
				return this._SharedDateTime;
			}
			set
			{
				this._SharedDateTime = value;
				this.OnPropertyChanged("sharedDateTime");
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		protected virtual void OnPropertyChanged(string property)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}		
	}
	[OriginalNameAttribute("specialFolder")]
	public class SpecialFolder : INotifyPropertyChanged
	{
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Name;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("name")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
				this.OnPropertyChanged("name");
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		protected virtual void OnPropertyChanged(string property)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}		
	}
	[OriginalNameAttribute("searchResult")]
	public class SearchResult : INotifyPropertyChanged
	{
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _OnClickTelemetryUrl;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalNameAttribute("onClickTelemetryUrl")]
		public string OnClickTelemetryUrl
		{
			get
			{
				return this._OnClickTelemetryUrl;
			}
			set
			{
				this._OnClickTelemetryUrl = value;
				this.OnPropertyChanged("onClickTelemetryUrl");
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		protected virtual void OnPropertyChanged(string property)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}		
	}
}
#pragma warning restore 1591
