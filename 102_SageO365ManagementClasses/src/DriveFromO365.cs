/*
 * Adapts an Office 365 drive to the IDrive contract. The constructor copies the name and drive
 * letter strings from a mapped drive. One connector, created on first use, is shared by the folder
 * and file helpers, which are also built lazily. Credentials flow into the connector when it is
 * created and are copied back out of it on every later access, so they mirror what the connector
 * holds. GetStructure turns either a backslash path or an item id into a listing request on that
 * connector.
 */
using Sage.DriveManagement;
using Sage.DriveManagement.Interfaces;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Sage.O365Management.Classes
{
    /// <summary>
    /// Drive class for handle the management methods required by the DriveFrom interface
    /// </summary>
    [ComVisible(false)]
    public class DriveFromO365 : IDrive
    {
        private string _Name;
        private string _DriveName;
        private string _DriveNameWithoutColon;
        private ICredentials _Credentials;
        private O365Connector _O365Connector;
        private IDriveFolder _DriveFolder;
        private IDriveFile _DriveFile;
        private bool _Allowed;

        public ICredentials Credentials
        {
            get
            {
                return this._Credentials;
            }
            set
            {
                this._Credentials = value;
            }
        }

        /// <summary>
        /// Created on first access using any credentials already set. Each later read copies the
        /// connector's credential and client id back into Credentials, creating a Credentials
        /// object named after the drive if none exists. A Credentials value assigned after the
        /// first read is therefore overwritten from the connector rather than passed into it.
        /// </summary>
        private O365Connector O365Connector
        {
            get
            {
                if (this._O365Connector == null)
                {
                    this._O365Connector = new O365Connector();
                    if (this._Credentials != null)
                    {
                        this._O365Connector.Credentials = this._Credentials.Credential;
                        this._O365Connector.ClientId = this._Credentials.ClientId;
                    }
                }
                else
                {
                    if (this._Credentials == null)
                    {
                        this._Credentials = new Credentials { Name = this.Name };
                    }
                    this._Credentials.Credential = this._O365Connector.Credentials;
                    this._Credentials.ClientId = this._O365Connector.ClientId;
                }

                return this._O365Connector;
            }
        }

        public IDriveFolder DriveFolder
        {
            get
            {
                if (this._DriveFolder == null)
                {
                    // Built once and reused, so every folder operation goes through the same
                    // shared connector.
                    this._DriveFolder = new O365DriveFolder(this.O365Connector, this);
                }
                return this._DriveFolder;
            }
        }

        public IDriveFile DriveFile
        {
            get
            {
                if (this._DriveFile == null)
                {
                    this._DriveFile = new O365DriveFile(this.O365Connector, this);
                }
                return this._DriveFile;
            }
        }

        public bool Allowed
        {
            get
            {
                return this._Allowed;
            }
            set
            {
                this._Allowed = value;
            }
        }

        public string DriveName
        {
            get
            {
                return this._DriveName;
            }
        }

        public string FullDriveName
        {
            get
            {
                // For example, a DriveName of "x:" gives "x:\".
                return this.DriveName + "\\";
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
        }

        public string Drive_Literal
        {
            get
            {
                // For example, Name "Docs" and DriveName "x:" give "Docs (X:)"; a null DriveName
                // throws here.
                return this.Name + " (" + this.DriveName.ToUpper() + ")";
            }
        }

        public Image FolderImage
        {
            get
            {
                return Resource1.folder;
            }
        }

        public Image DriveImage
        {
            get
            {
                return Resource1.O365;
            }
        }

        public Image FileImage
        {
            get
            {
                return Resource1.document;
            }
        }

        public Image PlusNodeImage
        {
            get
            {
                return Resource1.Plus;
            }
        }

        public Image MinusNodeImage
        {
            get
            {
                return Resource1.Minus;
            }
        }

        public string DriveNameWithoutColon
        {
            get
            {
                return this._DriveNameWithoutColon;
            }
        }

        public DriveFromO365(IMapDrive mapDrive)
        {
            this._Name = mapDrive.Name;
            this._DriveName = mapDrive.DriveName;
            this._DriveNameWithoutColon = mapDrive.DriveNameWithoutColon;
        }

        /// <summary>
        /// When IsId is false, FolderOrID is a backslash path and must not be null, and an empty
        /// path asks for the root with an empty name and parent id. Otherwise FolderOrID is passed
        /// straight through as an item id.
        /// </summary>
        public IFileDialogStructure GetStructure(string FolderOrID, bool IsId)
        {
            try
            {
                if (!IsId)
                {
                    string Path = string.Empty;
                    string ParentId;

                    if (FolderOrID.Length > 0)
                    {
                        IPathInformation Info = new PathInformation(FolderOrID, false);

                        // All directories except the last are joined, each followed by a
                        // backslash, to form the parent path. Directories A, B and C give "A\B\",
                        // and C is the folder requested. A single directory leaves Path empty.
                        for (int i = 0; i < Info.Directories.Length - 1; i++)
                        {
                            Path += Info.Directories[i] + @"\";
                        }

                        // The parent path is resolved to an id first because the listing call
                        // takes the parent's id plus the child's name.
                        ParentId = this.O365Connector.FolderId(Path);

                        return this.O365Connector.GetStructure(Info.Directories[Info.Directories.Length - 1], ParentId, false);
                    }

                    return this.O365Connector.GetStructure("", "", false);
                }

                return this.O365Connector.GetStructure(FolderOrID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
