namespace Sage.O365Management.Classes.OData
{
    #pragma warning disable 1591


    /// <summary>
    /// There are no comments for Microsoft.Graph.userInstallStateSummary in the schema.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("userInstallStateSummary")]
    public class UserInstallStateSummary : Entity
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _UserName;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _InstalledDeviceCount;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _FailedDeviceCount;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _NotInstalledDeviceCount;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceCollection<DeviceInstallState> _DeviceStates = new Microsoft.OData.Client.DataServiceCollection<DeviceInstallState>(null, Microsoft.OData.Client.TrackingMode.None);

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static UserInstallStateSummary CreateUserInstallStateSummary(string ID, int installedDeviceCount, int failedDeviceCount, int notInstalledDeviceCount)
        {
            return new UserInstallStateSummary()
            {
                Id = ID,
                InstalledDeviceCount = installedDeviceCount,
                FailedDeviceCount = failedDeviceCount,
                NotInstalledDeviceCount = notInstalledDeviceCount,
            };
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("installedDeviceCount")]
        public int InstalledDeviceCount
        {
            get
            {
                return this._InstalledDeviceCount;
            }
            set
            {
                this._InstalledDeviceCount = value;
                this.OnPropertyChanged("installedDeviceCount");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("failedDeviceCount")]
        public int FailedDeviceCount
        {
            get
            {
                return this._FailedDeviceCount;
            }
            set
            {
                this._FailedDeviceCount = value;
                this.OnPropertyChanged("failedDeviceCount");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("notInstalledDeviceCount")]
        public int NotInstalledDeviceCount
        {
            get
            {
                return this._NotInstalledDeviceCount;
            }
            set
            {
                this._NotInstalledDeviceCount = value;
                this.OnPropertyChanged("notInstalledDeviceCount");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("deviceStates")]
        public Microsoft.OData.Client.DataServiceCollection<DeviceInstallState> DeviceStates
        {
            get
            {
                return this._DeviceStates;
            }
            set
            {
                this._DeviceStates = value;
                this.OnPropertyChanged("deviceStates");
            }
        }
    }
    #pragma warning restore 1591
}
