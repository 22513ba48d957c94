using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;

namespace Sage.OneDriveManagement
{

    
    /// <summary>
    /// Class to map from  OneDrive
    /// </summary>
    [ComVisible(false)]
    public class DriveFromOneDrive : IDrive
    {
        private string _Name;
        private string _DriveName, _DriveNameWithoutColon;
        private ICredentials _Credentials = null;
        private OneDriveConnector _OneDriveConnector = null;
		private IDriveFolder _DriveFolder = null;
		private IDriveFile _DriveFile = null;
        private bool _Allowed = false;
        /// <summary>
        /// The constructor of the class DriveFromOneDrive
        /// </summary>
        public DriveFromOneDrive(IMapDrive mapDrive)
        {
            _Name = mapDrive.Name;
            _DriveName = mapDrive.DriveName;
            _DriveNameWithoutColon = mapDrive.DriveNameWithoutColon;
        }
        /// <summary>
        /// Credentials configured for this virual drive
        /// </summary>
        public ICredentials Credentials
        {
            get
            {
                return _Credentials;
            }
            set
            {
                _Credentials = value;
            }
        }
        /// <summary>
        /// Connector to use the api in OneDrive
        /// </summary>
        private OneDriveConnector OneDriveConnector
        {
            get
            {
                // The first access creates the connector and pushes any configured credential into
                // it; later accesses copy the connector's credential back, so a credential
                // refreshed by the connector is kept in Credentials.
                if (_OneDriveConnector == null)
                {
                    _OneDriveConnector = new OneDriveConnector();
                    if (_Credentials != null)
                        _OneDriveConnector.Credentials = _Credentials.Credential;
                }
                else
                {
                    if (_Credentials == null)
                        _Credentials = new Credentials() { Name = Name };
                    _Credentials.Credential = _OneDriveConnector.Credentials;
                }
                return _OneDriveConnector;
            }
        }
        /// <summary>
        /// Returns the implementation to manage folders in OneDrive
        /// </summary>
        public IDriveFolder DriveFolder
        {
            get
            {
                if (_DriveFolder == null)
                {
                    // The folder and file handlers are created once and share the same connector
                    // and this drive.
                    _DriveFolder = new OneDriveFolder(OneDriveConnector, this);
                    
                }
                return _DriveFolder;
            }
        }
		/// <summary>
		/// Returns the implementation to manage files in OneDrive
		/// </summary>
		public IDriveFile DriveFile
		{
			get
			{
				if (_DriveFile == null)
				{
					_DriveFile = new OneDriveFile(OneDriveConnector, this);
				}
				return _DriveFile;
			}
		}
		/// <summary>
		/// Indicate whether the user is authenticated
		/// </summary>
		public bool Allowed
        {
            get { return _Allowed; }
            set { _Allowed = value; }
        }
        /// <summary>
        /// Name of the associated physical drive to the virtual drive, e.g. :
        /// X:
        /// </summary>
        public string DriveName
        {
            get { return _DriveName; }
        }
        /// <summary>
        /// Name of the associated physical drive to the virtual drive, e.g. :
        /// X:\
        /// </summary>
        public string FullDriveName
        {
            get { return DriveName + "\\"; }
        }
        /// <summary>
        /// Name associated to the virtual drive
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }
        /// <summary>
        /// Drive name and virtual name are together, e.g. :
        /// Virtual name (X:)
        /// </summary>
        public string Drive_Literal
        {
            // e.g. Name "Docs" with DriveName "x:" gives "Docs (X:)".
            get { return Name + " (" + DriveName.ToUpper()+ ")" ; }
        }
        /// <summary>
        /// Image representing a directory
        /// </summary>
        public Image FolderImage { get {return Resource1.folder; } }
        /// <summary>
        /// Image representing the virtual drive
        /// </summary>
        public Image DriveImage
        {
            get {return Resource1.OneDrive1; }
        }
        /// <summary>
        /// Image representing a file
        /// </summary>
        public Image FileImage { get {return Resource1.document; } }
        //Image representing a node extended
        public Image PlusNodeImage { get { return Resource1.Plus; } }

        //Image representing a node no extended
        public Image MinusNodeImage { get { return Resource1.Minus; } }

        /// <param name="FolderOrID">Path name(/XYZ/folder)</param>
        /// <param name="IsId">Indicate whether the firs parameter is a path or an Id</param>
        public IFileDialogStructure GetStructure(string FolderOrID, bool IsId)
        {
            return GetStructure(FolderOrID, IsId, false);
        }
        public IFileDialogStructure GetStructureOnlyFolders(string FolderOrID, bool IsId)
        {
            return GetStructure(FolderOrID, IsId, true);
        }
        public IFileDialogStructure GetStructure(string FolderOrID, bool IsId, bool onlyFolders)
        {
            try
            {
                if (IsId == false)
                {
                    string actual=string.Empty;
                    // An empty path lists the root. Otherwise every segment but the last is joined
                    // with a trailing backslash to find the parent folder id, and the last segment
                    // is the folder to list; e.g. "A\B\C" resolves "A\B\" and lists "C".
                    if (FolderOrID.Length > 0)
                    {
                        IPathInformation pi = new PathInformation(FolderOrID, false);
                        for (int x = 0; x < pi.Directories.Length - 1; x++)
                        {
                            actual = actual + pi.Directories[x] + "\\";
                        }
						string Id = OneDriveConnector.FolderId(actual);
						return OneDriveConnector.GetStructure(pi.Directories[pi.Directories.Length - 1], Id, onlyFolders);
                       
                    }
                    else
                    {
						return OneDriveConnector.GetStructure("", "", onlyFolders);
                    }
                }
                else
                {
					return OneDriveConnector.GetStructure(FolderOrID, onlyFolders);
                }
            }
            catch (Exception e)
            {
                // Rethrowing with throw e resets the stack trace to this method.
                throw e;
            }	
        }
		
		/// <summary>
		/// Name of the associated physical drive to the virtual drive without colon, e.g. :
		/// X
		/// </summary>
		public string DriveNameWithoutColon
		{
			get
			{
				return _DriveNameWithoutColon;
			}
		}
	}
}
