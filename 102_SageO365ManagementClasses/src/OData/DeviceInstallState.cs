namespace Sage.O365Management.Classes.OData
{
    #pragma warning disable 1591

    using System;

    /// <summary>
    /// There are no comments for Microsoft.Graph.deviceInstallState in the schema.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("deviceInstallState")]
    public class DeviceInstallState : Entity
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DeviceName;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _DeviceId;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.DateTimeOffset _LastSyncDateTime;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private InstallState _InstallState;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ErrorCode;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _OsVersion;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _OsDescription;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UserName;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static DeviceInstallState CreateDeviceInstallState(string ID, System.DateTimeOffset lastSyncDateTime, InstallState installState)
        {
            return new DeviceInstallState()
            {
                Id = ID,
                LastSyncDateTime = lastSyncDateTime,
                InstallState = installState,
            };
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceName")]
        public string DeviceName
        {
            get
            {
                return this._DeviceName;
            }
            set
            {
                this._DeviceName = value;
                this.OnPropertyChanged("deviceName");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceId")]
        public string DeviceId
        {
            get
            {
                return this._DeviceId;
            }
            set
            {
                this._DeviceId = value;
                this.OnPropertyChanged("deviceId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("lastSyncDateTime")]
        public System.DateTimeOffset LastSyncDateTime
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("installState")]
        public InstallState InstallState
        {
            get
            {
                return this._InstallState;
            }
            set
            {
                this._InstallState = value;
                this.OnPropertyChanged("installState");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("errorCode")]
        public string ErrorCode
        {
            get
            {
                return this._ErrorCode;
            }
            set
            {
                this._ErrorCode = value;
                this.OnPropertyChanged("errorCode");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("osVersion")]
        public string OsVersion
        {
            get
            {
                return this._OsVersion;
            }
            set
            {
                this._OsVersion = value;
                this.OnPropertyChanged("osVersion");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("osDescription")]
        public string OsDescription
        {
            get
            {
                return this._OsDescription;
            }
            set
            {
                this._OsDescription = value;
                this.OnPropertyChanged("osDescription");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("userName")]
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set
            {
                this._UserName = value;
                this.OnPropertyChanged("userName");
            }
        }
    }
    #pragma warning restore 1591
}
