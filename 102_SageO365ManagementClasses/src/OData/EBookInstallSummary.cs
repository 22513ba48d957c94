namespace Sage.O365Management.Classes.OData
{
    #pragma warning disable 1591


    /// <summary>
    /// There are no comments for Microsoft.Graph.eBookInstallSummary in the schema.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("eBookInstallSummary")]
    public class EBookInstallSummary : Entity
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _InstalledDeviceCount;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _FailedDeviceCount;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _NotInstalledDeviceCount;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _InstalledUserCount;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _FailedUserCount;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _NotInstalledUserCount;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static EBookInstallSummary CreateEBookInstallSummary(string ID, int installedDeviceCount, int failedDeviceCount, int notInstalledDeviceCount, int installedUserCount, int failedUserCount, int notInstalledUserCount)
        {
            return new EBookInstallSummary()
            {
                Id = ID,
                InstalledDeviceCount = installedDeviceCount,
                FailedDeviceCount = failedDeviceCount,
                NotInstalledDeviceCount = notInstalledDeviceCount,
                InstalledUserCount = installedUserCount,
                FailedUserCount = failedUserCount,
                NotInstalledUserCount = notInstalledUserCount,
            };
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
        [Microsoft.OData.Client.OriginalNameAttribute("installedUserCount")]
        public int InstalledUserCount
        {
            get
            {
                return this._InstalledUserCount;
            }
            set
            {
                this._InstalledUserCount = value;
                this.OnPropertyChanged("installedUserCount");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("failedUserCount")]
        public int FailedUserCount
        {
            get
            {
                return this._FailedUserCount;
            }
            set
            {
                this._FailedUserCount = value;
                this.OnPropertyChanged("failedUserCount");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("notInstalledUserCount")]
        public int NotInstalledUserCount
        {
            get
            {
                return this._NotInstalledUserCount;
            }
            set
            {
                this._NotInstalledUserCount = value;
                this.OnPropertyChanged("notInstalledUserCount");
            }
        }
    }
    #pragma warning restore 1591
}
