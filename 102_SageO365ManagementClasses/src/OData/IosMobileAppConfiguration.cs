namespace Sage.O365Management.Classes.OData
{
    #pragma warning disable 1591


    /// <summary>
    /// There are no comments for Microsoft.Graph.iosMobileAppConfiguration in the schema.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("iosMobileAppConfiguration")]
    public class IosMobileAppConfiguration : ManagedDeviceMobileAppConfiguration
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private byte[] _EncodedSettingXml;

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<AppConfigurationSettingItem> _Settings = new System.Collections.ObjectModel.ObservableCollection<AppConfigurationSettingItem>();

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static IosMobileAppConfiguration CreateIosMobileAppConfiguration(string ID, System.DateTimeOffset createdDateTime, System.DateTimeOffset lastModifiedDateTime, string displayName, int version)
        {
            return new IosMobileAppConfiguration()
            {
                Id = ID,
                CreatedDateTime = createdDateTime,
                LastModifiedDateTime = lastModifiedDateTime,
                DisplayName = displayName,
                Version = version,
            };
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("encodedSettingXml")]
        public byte[] EncodedSettingXml
        {
            get
            {
                return this._EncodedSettingXml;
            }
            set
            {
                this._EncodedSettingXml = value;
                this.OnPropertyChanged("encodedSettingXml");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("settings")]
        public System.Collections.ObjectModel.ObservableCollection<AppConfigurationSettingItem> Settings
        {
            get
            {
                return this._Settings;
            }
            set
            {
                this._Settings = value;
                this.OnPropertyChanged("settings");
            }
        }
    }

    /// <summary>
    /// There are no comments for AppConfigurationSettingItem in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("appConfigurationSettingItem")]
    public class AppConfigurationSettingItem : global::System.ComponentModel.INotifyPropertyChanged
    {
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AppConfigKey;

        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private MdmAppConfigKeyType _AppConfigKeyType;

        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AppConfigKeyValue;


        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static AppConfigurationSettingItem CreateAppConfigurationSettingItem(string appConfigKey, MdmAppConfigKeyType appConfigKeyType, string appConfigKeyValue)
        {
            return new AppConfigurationSettingItem()
            {
                AppConfigKey = appConfigKey,
                AppConfigKeyType = appConfigKeyType,
                AppConfigKeyValue = appConfigKeyValue,
            };
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("appConfigKey")]
        public string AppConfigKey
        {
            get
            {
                return this._AppConfigKey;
            }
            set
            {
                this._AppConfigKey = value;
                this.OnPropertyChanged("appConfigKey");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("appConfigKeyType")]
        public MdmAppConfigKeyType AppConfigKeyType
        {
            get
            {
                return this._AppConfigKeyType;
            }
            set
            {
                this._AppConfigKeyType = value;
                this.OnPropertyChanged("appConfigKeyType");
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("appConfigKeyValue")]
        public string AppConfigKeyValue
        {
            get
            {
                return this._AppConfigKeyValue;
            }
            set
            {
                this._AppConfigKeyValue = value;
                this.OnPropertyChanged("appConfigKeyValue");
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #pragma warning restore 1591
}
