// Written from its callers (SetupAddons, SetupInstalAddons, _Addon and the company's viewers
// brinoria.empresa.Visores): the settings of the server the add-ons and viewers are downloaded
// from, as the CONFIG table keeps them in JSON (an FTP server for production and one for
// pre-production, or a blob storage container), and the connection that picks the one in use.
using System;

namespace sage._50.Clases
{
    public class AddonConfigDTO
    {
        public string _Url { get; set; }
        public string _UrlPRO { get; set; }
        public string _UrlPRE { get; set; }
        public string _Carpeta { get; set; }
        public string _CarpetaPRE { get; set; }
        public string _User { get; set; }
        public string _UserPRE { get; set; }
        public string _Password { get; set; }
        public string _PasswordPRE { get; set; }
        public int _PuertoPro { get; set; } = 21;
        public int _PuertoPre { get; set; } = 21;
        public bool _SecurePro { get; set; }
        public bool _SecurePre { get; set; }
        public string _ContainerName { get; set; }
        public string _InitialPath { get; set; }
        public string _TenantId { get; set; }
        public string _ClientId { get; set; }
        public string _ClientSecret { get; set; }
    }

    public class ServerFolderChangedEventArgs : EventArgs
    {
        public ServerFolderChangedEventArgs(string label, string folder)
        {
            Label = label;
            Folder = folder;
        }

        public string Label { get; }
        public string Folder { get; }
    }

    /// <summary>
    /// The server in use: pre-production's when tlPre, else production's; where the settings give
    /// a single address (_Url), that one. A container name makes it a blob storage connection.
    /// </summary>
    public class AddonConnection
    {
        private readonly bool _lPre;
        private readonly AddonConfigDTO _oConfig;

        public AddonConnection(bool tlPre, AddonConfigDTO toConfig)
        {
            _lPre = tlPre;
            _oConfig = toConfig;
        }

        public event EventHandler<ServerFolderChangedEventArgs> ServerFolderChanged;

        public string Server
        {
            get
            {
                string lcServer = _lPre ? _oConfig._UrlPRE : _oConfig._UrlPRO;
                if (string.IsNullOrWhiteSpace(lcServer)) lcServer = _oConfig._Url;
                ServerFolderChanged?.Invoke(this, new ServerFolderChangedEventArgs("Servidor", lcServer));
                return lcServer ?? string.Empty;
            }
        }

        public string Folder
        {
            get
            {
                string lcFolder = _lPre ? _oConfig._CarpetaPRE : _oConfig._Carpeta;
                ServerFolderChanged?.Invoke(this, new ServerFolderChangedEventArgs("Carpeta", lcFolder));
                return lcFolder ?? string.Empty;
            }
        }

        public string User { get { return _lPre ? _oConfig._UserPRE : _oConfig._User; } }
        public string Password { get { return _lPre ? _oConfig._PasswordPRE : _oConfig._Password; } }
        public string ContainerName { get { return _oConfig._ContainerName; } }
        public string InitialPath { get { return _oConfig._InitialPath ?? string.Empty; } }
        public string TenantId { get { return _oConfig._TenantId; } }
        public string ClientId { get { return _oConfig._ClientId; } }
        public string ClientSecret { get { return _oConfig._ClientSecret; } }

        public bool IsAzureConnection()
        {
            return !string.IsNullOrWhiteSpace(_oConfig._ContainerName);
        }
    }
}
