/*
 * Fetches the update-server connection settings from a remote configuration service and turns them
 * into an IStorageConnection. The five-argument constructor picks the PRE or PRO environment from
 * an option string and requests the configuration as JSON over HTTPS. It deserialises that JSON
 * into a second instance of this class and copies the values across, decrypting the FTP passwords
 * on the way. The read-only properties then expose the values of the chosen environment.
 * CreateStorageConnection builds an Azure Blob connection when the server URL contains the blob
 * endpoint host, and an FTP connection otherwise. Any failure is logged and leaves the settings
 * empty instead of throwing.
 */
using System;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Net;
using System.IO;
using System.Web.Script.Serialization;

namespace CallaBex.S50.Update.Classes
{
    /// <summary>
    /// Clase que configura la conexión FTP o Azure Storage Blob
    /// </summary>
    public class ConnectConfiguration
    {
        #region Propiedades
        /// <summary>
        /// Used by the constructor and _GetConfig; the parameterless constructor leaves it null.
        /// </summary>
        private IUpdateLog Log;
        /// <summary>
        /// Chooses which PRE or PRO fields the derived properties return; it is set only after a
        /// configuration loads, so otherwise it keeps its default, PRE.
        /// </summary>
        public ConfigurationType Type { get; set; }
        /// <summary>
        /// Base URL of the configuration service; the four-argument constructor passes the same
        /// default explicitly.
        /// </summary>
        public string ServicesBaseUrl { get; set; } = "https://services.example/WS/";
        /// <summary>
        /// Setters are public and getters private, so outside code can write these values but reads
        /// them only through the resolved properties below.
        /// </summary>
        public string _UrlPRE { private get; set; }
        public string _UrlPRO { private get; set; }
        public string _PasswordPRE { private get; set; }
        public string _Password { private get; set; }
        public string _UserPRE { private get; set; }
        public string _User { private get; set; }
        public string _CarpetaPRE { private get; set; }
        public string _Carpeta { private get; set; }

        /// <summary>
        /// URL de la cuenta de almacenamiento de Azure Blob Container
        /// </summary>
        public string _Url { private get; set; }

        /// <summary>
        /// Datos de autenticación Azure App Service. Es el id de inquilino de directorio de la aplicación empresarial que se crea en Azure Active Directory.
        /// </summary>
        public string _TenantId { private get; set; }

        /// <summary>
        /// Datos de autenticación Azure App Service. Es el ID de cliente de la aplicación empresarial que se crea en Azure Active Directory.
        /// </summary>
        public string _ClientId { private get; set; }

        /// <summary>
        /// Datos de autenticación Azure App Service. Es el secreto del cliente de la aplicación empresarial que se crea en Azure Active Directory.
        /// </summary>
        public string _ClientSecret { private get; set; }

        /// <summary>
        /// Contenedor de Azure
        /// </summary>
        public string _ContainerName { private get; set; }

        /// <summary>
        /// Carpeta inicial dentro del contenedor Azure Blob Storage. Es la ruta base a partir de la cual se debe buscar el fichero especificado en el parámetro “path”.
        /// </summary>
        public string _AzureInitialPath { private get; set; }
        /// <summary>
        /// Each PRE/PRO pair resolves through Type, so User, Password, Server and InitialPath
        /// always switch environment together.
        /// </summary>
        public string User => Type == ConfigurationType.PRE ? _UserPRE : _User;
        public string Password => Type == ConfigurationType.PRE ? _PasswordPRE : _Password;
        public string TenantId => _TenantId;
        public string ClientId => _ClientId;
        public string Server => Type == ConfigurationType.PRE ? _UrlPRE : _UrlPRO;
        public string InitialPath => Type == ConfigurationType.PRE ? _CarpetaPRE : _Carpeta;

        /// <summary>
        /// Carpeta inicial dentro del contenedor Azure Blob Storage. Es la ruta base a partir de la cual se debe buscar el fichero especificado en el parámetro “path”.
        /// </summary>
        public string AzureInitialPath => _AzureInitialPath;
        public string ClientSecret => _ClientSecret;
        /// <summary>
        /// Azure is recognised only by the blob endpoint host appearing in the server URL; anything
        /// else, including an empty server, leads to FTP.
        /// </summary>
        public bool IsAzureStorage => !string.IsNullOrEmpty(Server) && Server.Contains("blob.core.windows.net");

        /// <summary>
        /// Contenedor de Azure
        /// </summary>
        public string ContainerName => _ContainerName;
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Used when JavaScriptSerializer creates the instance it fills from JSON.
        /// </summary>
        public ConnectConfiguration()
        {
        }

        public ConnectConfiguration(IUpdateLog log, string opcion, string tcId, string tcVersion) 
            : this(log, opcion, tcId, tcVersion, "https://services.example/WS/")
        {
        }

        public ConnectConfiguration(IUpdateLog log, string opcion, string tcId, string tcVersion, string servicesBaseURL)
        {
            ServicesBaseUrl = servicesBaseURL;
            string lcTexto;
            ConnectConfiguration roJson = null;
            Log = log;
            // Fields start as empty strings so a failed load leaves empty values; _Url,
            // _ClientSecret and _ContainerName are not in this chain and stay null.
            _CarpetaPRE = _Carpeta = _User = _UserPRE = _Password = _PasswordPRE = _UrlPRO = _UrlPRE = _AzureInitialPath = _ClientId = _TenantId = "";

            try
            {
                var type = _GetTypeConfig(opcion);

                lcTexto = _GetConfig($"{ServicesBaseUrl}configVar/{tcId}/?entorno={(type == ConfigurationType.PRE ? "PRE" : "PRO")}&version={tcVersion}");
                // _GetConfig returns an empty string on any failure, and an empty string skips
                // deserialisation.
                if (!string.IsNullOrEmpty(lcTexto.Trim()))
                {
                    var javaScriptSerializer = new JavaScriptSerializer();
                    // Deserialises into a separate instance, so roJson holds only the JSON values
                    // before they are copied across.
                    roJson = javaScriptSerializer.Deserialize<ConnectConfiguration>(lcTexto);

                    if (roJson != null)
                    {
                        // URL de Azure Blob Storage o FTP
                        _UrlPRE = !string.IsNullOrEmpty(roJson._Url) ? roJson._Url : roJson._UrlPRE;
                        // A single _Url in the JSON overrides both environment URLs, so an Azure
                        // configuration supplies one URL for PRE and PRO.
                        _UrlPRO = !string.IsNullOrEmpty(roJson._Url) ? roJson._Url : roJson._UrlPRO;

                        // Solo necesario para FTP
                        _PasswordPRE = _Desencripta(roJson._PasswordPRE);
                        // Passwords arrive encrypted; _Desencripta gives an empty string for
                        // missing or malformed values.
                        _Password = _Desencripta(roJson._Password);
                        _UserPRE = roJson._UserPRE;
                        _User = roJson._User;
                        _CarpetaPRE = roJson._CarpetaPRE;
                        _Carpeta = roJson._Carpeta;

                        // Para Azure Blob Storage
                        _Url = roJson._Url;
                        _TenantId = roJson._TenantId;
                        _ClientId = roJson._ClientId;
                        _ClientSecret = roJson._ClientSecret;
                        _ContainerName = roJson._ContainerName;
                        _AzureInitialPath = roJson._AzureInitialPath;

                        // Assigned last, so Type changes only when every value was copied without
                        // an exception.
                        Type = type;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveError("Error al obtener configuración del FTP", ex);
            }
        }
        /// <summary>
        /// The Azure branch runs only with a non-empty Server, but new Uri throws on an invalid
        /// URL, and the connection constructor throws if container, tenant, client ID or client
        /// secret is empty.
        /// </summary>
        public IStorageConnection CreateStorageConnection()
        {
            if (IsAzureStorage)
            {
                return new AzureStorageBlobConnection(
                    new Uri(Server),
                    ContainerName,
                    TenantId,
                    ClientId,
                    ClientSecret,
                    AzureInitialPath);
            }
            else
            {
                // The FTP connection receives the environment-specific server, user, password and
                // folder.
                return new FTPConection(Server, User, Password, InitialPath);
            }
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// An empty option gives PRO; a value naming an enum member selects that member; any other
        /// text, such as a module folder name like "MOD_2", gives PRE.
        /// </summary>
        private ConfigurationType _GetTypeConfig(string opcion)
        {
            var typeConfiguration = ConfigurationType.PRO;
            if (string.IsNullOrEmpty(opcion.Trim()) == false)
            {
                // Enum.IsDefined compares names case-sensitively, so "pro" goes to the PRE branch.
                if (Enum.IsDefined(typeof(ConfigurationType), opcion))
                {
                    Enum.TryParse(opcion, out typeConfiguration);
                }
                else
                {
                    typeConfiguration = ConfigurationType.PRE;
                }
            }

            return typeConfiguration;
        }

        /// <summary>
        /// Desencripta un texto
        /// </summary>
        /// <param name="tcCadena"></param>
        /// <returns></returns>
        private string _Desencripta(string tcCadena)
        {
            String loReturn = "";

            // solo para el caso de que tenga valores
            if (string.IsNullOrWhiteSpace(tcCadena) || tcCadena.Trim().Length < 32 || tcCadena.Trim().Length % 4 != 0)
                return "";

            // The first 32 characters are the IV and the rest is Base64 cipher text; the checks
            // above require at least 32 characters and a trimmed length divisible by four.
            loReturn = DecryptRJ256(tcCadena.Substring(32), "<DECRYPTION_KEY>", tcCadena.Substring(0, 32));

            return loReturn;
        }

        /// <summary>
        /// Desencripta un texto mediante la nueva clave de salt, quitando (-) la clave del generador y también la clave interna
        /// </summary>
        /// <param name="cypher"></param>
        /// <param name="KeyString"></param>
        /// <param name="IVString"></param>
        /// <returns></returns>
        private String DecryptRJ256(String cypher, String KeyString, String IVString)
        {
            var resultado = "";
            Byte[] xBuff = null;

            // Invalid Base64 throws here, outside the try below, so the exception goes up to the
            // constructor's catch.
            xBuff = Convert.FromBase64String(cypher);

            UTF8Encoding utf8 = new UTF8Encoding();
            byte[] key = utf8.GetBytes(KeyString);
            // Key and IV are the UTF-8 bytes of the strings; a 32-character ASCII IV gives 32
            // bytes, the size of one 256-bit block.
            byte[] IV = utf8.GetBytes(IVString);

            using (var rijndael = new RijndaelManaged())
            {
                try
                {
                    rijndael.Padding = PaddingMode.PKCS7;
                    rijndael.Mode = CipherMode.CBC;
                    // KeySize and BlockSize are set before Key and IV, because changing a size
                    // afterwards discards the key or IV already assigned.
                    rijndael.KeySize = 256;
                    // A 256-bit block is a Rijndael option outside AES, which is why
                    // RijndaelManaged is used here rather than an AES class.
                    rijndael.BlockSize = 256;
                    rijndael.Key = key;
                    rijndael.IV = IV;

                    using (var msDecrypt = new MemoryStream(xBuff))
                    {
                        using (var csDecrypt = new CryptoStream(msDecrypt, rijndael.CreateDecryptor(key, IV), CryptoStreamMode.Read))
                        {
                            using (var srDecrypt = new StreamReader(csDecrypt))
                            {
                                resultado = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // A wrong key, IV or padding yields an empty string instead of an exception.
                    resultado = "";
                }
                finally
                {
                    // Clear wipes the key material held by the algorithm object before disposal.
                    rijndael.Clear();
                }
            }
            return resultado;
        }

        /// <summary>
        /// Establece el protocolo TLS (Transport Layer Security) para las comunicaciones de este servicio
        /// </summary>
        private void _EstablecerProtocoloTLS()
        {
            int Tls11 = 768;
            int Tls12 = 3072;
            // The values are combined as flags into ServicePointManager.SecurityProtocol, a
            // process-wide setting that also applies to every later request in the process.
            ServicePointManager.SecurityProtocol = (SecurityProtocolType)(Tls11 | Tls12);
        }

        /// <summary>
        /// Obtiene la configuración para conexión con el FTP
        /// </summary>
        /// <param name="tcUrl"></param>
        /// <returns></returns>
        private string _GetConfig(string tcUrl)
        {
            string lcResul = "";

            // With no network interface available, no request is made and an empty string is
            // returned.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                Log.SaveError("Error al obtener los datos de conexión para update: No hay conexión a internet", null);
                return ("");
            }

            // Set before the request so the HTTPS call below uses these protocol versions.
            _EstablecerProtocoloTLS();

            try
            {
                JWT loJwt = new JWT(tcUrl, "");
                // The response text becomes the configuration JSON; an exception is logged and
                // leaves the empty result.
                lcResul = loJwt._HttpRequest(JWT.HttpMethod.GET, "");
            }
            catch (Exception ex)
            {
                Log.SaveError("Error al obtener los datos de conexión para update:", ex);
            }

            return lcResul;
        }

        /// <summary>
        /// Tipos configuración FTP
        /// </summary>
        public enum ConfigurationType
        {
            /// <summary>
            /// As the first member, PRE is the default value of Type.
            /// </summary>
            PRE,
            PRO
        }
        #endregion

    }


}
