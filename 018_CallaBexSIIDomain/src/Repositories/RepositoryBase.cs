/*
 * Base for SII repositories that prepares a web service client from configuration. The constructor
 * only stores the certificate key, file and password together with the config and the service.
 * InitializeWs then sets the endpoint URL, the call history, the HTTP proxy and the client
 * certificate on the shared IsiiService, in that order. Derived classes call InitializeWs
 * themselves and can use the protected properties to read or replace the certificate settings.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using CallaBex.FaceB2B;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.WsProxy;

namespace CallaBex.SII.Domain.Repositories
{
    public abstract class RepositoryBase
    {
        private readonly CertificationServices _certificationServices;

        private string _certificationFile;

        private string _certificationKey;

        private string _certificationPassword;

        protected ISiiConfig _config;

        protected IsiiService _siiService;

        public RepositoryBase(string certificationKey, string certificationFile, string certificationPassword,
            ISiiConfig config, IsiiService siiService)
        {
            _siiService = siiService;
            _config = config;
            _certificationServices = new CertificationServices();
            _certificationKey = certificationKey;
            _certificationFile = certificationFile;
            _certificationPassword = certificationPassword;
        }

        protected string CertificationKey
        {
            get { return _certificationKey; }
            set { _certificationKey = value; }
        }

        protected string CertificationFile
        {
            get { return _certificationFile; }
            set { _certificationFile = value; }
        }

        protected string CertificationPassword
        {
            get { return _certificationPassword; }
            set { _certificationPassword = value; }
        }

        public void InitializeWs()
        {
            // The configured endpoint replaces the service URL only when it is non-empty;
            // otherwise the service keeps its own URL.
            var url = _config.SelectEndpoint(_siiService.NameEndpointKey);
            if (!String.IsNullOrEmpty(url)) _siiService.Url = url;
            ConfigureHistoric();
            ConfigureProxyWs();
            ConfigureCertification();
        }

        /// <summary>
        /// Configurar el historico de llamadas al servicio.
        /// </summary>
        private void ConfigureHistoric()
        {
            bool _activeHistoric;
            // History is changed only when both settings are present, UseHistoric parses as a bool
            // and the folder exists. For example, UseHistoric "yes" fails TryParse, so the service
            // is left as it was.
            if (
                !string.IsNullOrEmpty(_config.UseHistoric) && 
                !string.IsNullOrEmpty(_config.PathHistoric) && 
                bool.TryParse(_config.UseHistoric, out _activeHistoric) && 
                Directory.Exists(_config.PathHistoric))
            {
                _siiService.UseHistoric = _activeHistoric;
                // The path is assigned only when history is on, so "false" turns history off
                // without touching PathHistoric.
                if (_siiService.UseHistoric)
                {
                    _siiService.PathHistoric = _config.PathHistoric;
                }
            }
        }

        /// <summary>
        /// Configurar el proxy para el servicio.
        /// </summary>
        private void ConfigureProxyWs()
        {
            if (_config != null && ConvertBoolean(_config.UseProxy))
            {
                string addressProxy = _config.ProxyAddress;
                if (!Regex.IsMatch(addressProxy, @"\s*http[s]?://"))
                {
                    addressProxy = "http://" + addressProxy;
                }

                var proxy = new WebProxy(String.Format("{0}:{1}", addressProxy, _config.ProxyPort), true);

                // Anything other than a case-insensitive "true", null included, falls through to
                // the explicit user name and password.
                if (ConvertBoolean(_config.ProxyDefaultCredentials))
                {
                    proxy.UseDefaultCredentials = true;
                }
                else
                {
                    proxy.UseDefaultCredentials = false;
                    proxy.Credentials = new NetworkCredential(_config.ProxyUserName, _config.ProxyPassword);
                }

                // Configurar el proxy
                _siiService.Proxy = proxy;
            }
        }

        /// <summary>
        /// Configurar el certificado para el servicio.
        /// </summary>
        private bool ConfigureCertification()
        {
            X509Certificate2 certificate = null;

            // Configuración para limitar la visualización de certificados expirados
            _certificationServices.OnlyValid = (this.ConvertBooleanNullIsTrue(_config.FindCertificationOnlyValid));

            // A certificate key takes precedence and looks the certificate up in the Windows
            // store. The file and password are used only when the key is empty. If no certificate
            // is found, nothing is added and no error is raised.
            if (!string.IsNullOrEmpty(_certificationKey))
            {
                // Recuperar certificado del almacén de windows
                certificate = _certificationServices.FindCertification(_certificationKey);
                if (certificate != null) _siiService.ClientCertificates.Add(certificate);
            }
            else
            {
                certificate = _certificationServices.GetCertificationFile(_certificationFile, _certificationPassword);
                if (certificate != null) _siiService.ClientCertificates.Add(certificate);
            }

            // The result is true whether or not a certificate was attached.
            return true;
        }

        /// <summary>
        /// Evaluar si una variable boolean esta a true
        /// </summary>
        private Boolean ConvertBoolean(string oBoolean)
        {
            // Only the exact text "true" in any letter case counts as true: "TRUE" gives true,
            // while " true" or "1" gives false.
            return (oBoolean != null && oBoolean.ToLowerInvariant() == "true");
        }

        /// <summary>
        /// Evaluar si una variable boolean no está a false. ( Null = TRUE )
        /// </summary>
        private Boolean ConvertBooleanNullIsTrue(string oBoolean)
        {
            // Null counts as true, but an empty string gives false because it is not "true".
            return (oBoolean == null || oBoolean.ToLowerInvariant() == "true");
        }
    }
}
