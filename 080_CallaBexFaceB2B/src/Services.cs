/*
 * Sends one invoice file to the invoice web service over a certificate-secured HTTPS channel and
 * reports the outcome as a ResultStatusType or an error text. Callers fill the configuration
 * (directly or through CreateConfig) and the certificate properties, call Initialize to build the
 * endpoint address and the certificate helper, and then call SendInvoice. SendInvoice sets up
 * tracing, assembles the binding, proxy, credentials and request, makes the call, and always
 * closes the channel and factory. Errors are caught and left in Error_message, and null is
 * returned. Dispose, which the finalizer also runs, only drops the references held in fields.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using CallaBex.FaceB2B.faceB2BInvoiceService;
using CallaBex.FaceB2B.Interfaces;
using CallaBex.FaceB2B.Model;
using Sage.Trace;

namespace CallaBex.FaceB2B
{
    /// <summary>
    /// Funciones para el acceso al servicio.
    /// </summary>
    [ComVisible(true)]
    [Guid("9C7F9D16-67A0-447C-84DA-89C8C92AEF8C")]
    [ProgId("CallaBex_FaceB2B.Services")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IServices))]
    public class Services : IServices
    {
        /// <summary>
        /// Set only by Initialize; SendInvoice refuses to send while it is null.
        /// </summary>
        private EndpointAddress _endpointAddress;

        /// <summary>
        /// Created by Initialize when a configuration is present. ConfigureCertification relies on
        /// it, and that holds because SendInvoice only gets there after the endpoint check.
        /// </summary>
        private CertificationServices _certificationServices;

        private IConfig _config;

        /// <summary>
        /// When non-empty, Initialize pins the expected service identity to this DNS name.
        /// </summary>
        private string _serviceCertificateName = "";

        /// <summary>
        /// Optional. When non-empty and a client certificate was found, SendInvoice loads it with
        /// ServiceCertificatePassword as the service certificate.
        /// </summary>
        private string _serviceCertificateFile = "";

        private string _serviceCertificatePassword = "";

        /// <summary>
        /// A non-empty thumbprint takes precedence; the certificate file and its password are used
        /// only when this is empty.
        /// </summary>
        private string _certificationKey = "";

        private string _certificationFile = "";

        private string _certificationPassword = "";

        /// <summary>
        /// Error interno del servicio.
        /// </summary>
        private string _error_message = "";

        /// <summary>
        /// The finalizer only clears field references; nothing is closed or released here.
        /// </summary>
        ~Services()
        {
            Dispose();
        }

        #region Propiedades
        ///<summary>
        /// Nombre del certificado del servidor del servicio FACe. 
        ///</summary>
        public string ServiceCertificateName
        {
            get
            {
                return _serviceCertificateName;
            }
            set
            {
                _serviceCertificateName = value;
            }
        }

        ///<summary>
        /// Fichero de certificado del servidor del servicio FACe. 
        ///</summary>
        public string ServiceCertificateFile
        {
            get
            {
                return _serviceCertificateFile;
            }
            set
            {
                _serviceCertificateFile = value;
            }
        }

        ///<summary>
        /// Contraseña del fichero del certificado del servidor del servicio FACe.
        ///</summary>
        public string ServiceCertificatePassword
        {
            get
            {
                return _serviceCertificatePassword;
            }
            set
            {
                _serviceCertificatePassword = value;
            }
        }

        ///<summary>
        /// Huella del certificado del usuario que invoca el servicio FACe.
        ///</summary>
        public string CertificationKey
        {
            get
            {
                return _certificationKey;
            }
            set
            {
                _certificationKey = value;
            }
        }

        ///<summary>
        /// Nombre del fichero del certificado del usuario que invoca el servicio FACe.
        ///</summary>
        public string CertificationFile
        {
            get
            {
                return _certificationFile;
            }
            set
            {
                _certificationFile = value;
            }
        }

        ///<summary>
        /// Contraseña del fichero del certificado del usuario que invoca el servicio FACe.
        ///</summary>
        public string CertificationPassword
        {
            get
            {
                return _certificationPassword;
            }
            set
            {
                _certificationPassword = value;
            }
        }

        ///<summary>
        /// Objeto de configuración para el servicio.
        ///</summary>

        public IConfig Config
        {
            get
            {
                return _config;
            }
            set
            {
                _config = value;
            }
        }

        ///<summary>
        /// Campo para la información el error interno del servicio
        ///</summary> 
        public string Error_message { get { return _error_message; } }

        #endregion

        #region Métodos

        #region Métodos Privados

        /// <summary>
        /// Configura el servicio con la información de proxy.
        /// Utiliza las propiedades UseProxy, ProxyAddress y ProxyPort del objeto de configuración para determinar:
        ///         1) Si se utiliza proxy o no.
        ///         2) Dirección del proxy a utilizar.
        /// </summary>
        private void ConfigureProxy(HttpsTransportBindingElement binding)
        {
            try
            {
                // With no configuration, or with UseProxy other than a case-insensitive "true",
                // the binding keeps its default proxy behaviour.
                if (_config != null && ConvertBoolean(_config.UseProxy))
                {
                    string proxyAddress = _config.ProxyAddress;

                    if (!Regex.IsMatch(proxyAddress, @"\s*http[s]?://"))
                    {
                        proxyAddress = "http://" + proxyAddress;
                    }

                    // An address and port that cannot form a URI throw here and are wrapped by the
                    // catch below.
                    binding.ProxyAddress =
                        new Uri(string.Format("{0}:{1}", proxyAddress, _config.ProxyPort));
                    binding.UseDefaultWebProxy = false;
                    // Unless default credentials are requested, the proxy is expected to use Basic
                    // authentication; the user name and password are attached later in
                    // SendInvoice.
                    if (!ConvertBoolean(_config.ProxyDefaultCredentials))
                    {
                        binding.UseDefaultWebProxy = false;
                        binding.ProxyAuthenticationScheme = AuthenticationSchemes.Basic;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error al configurar el proxy del servicio.", e);
            }
        }

        /// <summary>
        /// Busca o extrae el certificado utilizado en el servicio.
        /// </summary>
        private X509Certificate2 ConfigureCertification()
        {
            X509Certificate2 certificate = null;

            try
            {
                // Set before every lookup. A null FindCertificationOnlyValid means only valid
                // certificates are searched.
                _certificationServices.OnlyValid =
                ConvertBooleanNullIsTrue(_config.FindCertificationOnlyValid);

                if (!string.IsNullOrEmpty(_certificationKey))
                {
                    certificate = _certificationServices.FindCertification(_certificationKey);
                }
                else
                {
                    certificate = _certificationServices.GetCertificationFile(_certificationFile, _certificationPassword);
                }
            }
            catch (Exception e)
            {
                // Only the message of the underlying exception is kept, so the caller sees a
                // single combined text.
                throw new Exception(string.Format("Error al configurar el certificado del servicio. {0}", e.Message));
            }

            return certificate;
        }

        ///<summary>
        /// Convert un valor en booleano.
        ///</summary>
        private bool ConvertBoolean(string oBoolean)
        {
            // Only a case-insensitive "true" yields true; null, empty or any other text yields
            // false.
            return oBoolean != null && oBoolean.ToLowerInvariant() == "true";
        }

        ///<summary>
        /// Convert un valor en booleano. Si es nulo lo considera verdadero, si no por valor lo compara.
        ///</summary>
        private bool ConvertBooleanNullIsTrue(string oBoolean)
        {
            // Null yields true and "TRUE" yields true, while any other text, including empty,
            // yields false.
            return (oBoolean == null || oBoolean.ToLowerInvariant() == "true");
        }

        private int ConvertInt32(string value)
        {
            // Null, empty, non-numeric or overflowing text all give 0. For example, "512" gives
            // 512 and "5KB" gives 0.
            int retValue = 0;
            try
            {
                if (value != null && value.Length > 0)
                {
                    retValue = Convert.ToInt32(value);
                }
            }
            catch (Exception)
            {

            }
            return retValue;
        }

        ///<summary>
        /// Busaca la ruta indicada y genera un objeto de tipo invoice.
        ///</summary> 
        ///<param name="invoiceFile">Path del fichero de la factura a cargar</param>
        private InvoiceFileType LoadInvoiceFile(string invoiceFile)
        {

            try
            {
                //Leemos los bytes del fichero XML
                var input = File.ReadAllBytes(invoiceFile);

                //convert the file you want to import in Base64
                var xmlStringData = Convert.ToBase64String(File.ReadAllBytes(invoiceFile));

                //Return back the original file from base64 string
                var origXmlFromStringData = Convert.FromBase64String(xmlStringData);

                // The raw file bytes are sent as content, only the file name without its folder is
                // sent, and the MIME value is always textxml.
                var invoiceFileType = new InvoiceFileType
                {
                    name = Path.GetFileName(invoiceFile),
                    content = input,
                    mime = InvoiceFileTypeMime.textxml
                };

                return invoiceFileType;
            }
            catch (FileNotFoundException err)
            {
                // A missing file and any other read error are both rethrown as plain exceptions;
                // SendInvoice catches them and records the message.
                throw new Exception(string.Format("No se he encontrado el archivo {0}. {1}", invoiceFile, err.Message));
            }
            catch (Exception err)
            {
                throw new Exception(string.Format("No se ha podido leer el archivo {0}. {1}", invoiceFile, err.Message));
            }
        }

        private void TraceInfo(string message, params object[] args)
        {
            // Both trace helpers write through FileRollerTrace with the given severity, formatting
            // the message with args.
            FileRollerTrace.TraceMessage(System.Diagnostics.TraceEventType.Information, message, args);
        }

        private void TraceError(string message, params object[] args)
        {
            FileRollerTrace.TraceMessage(System.Diagnostics.TraceEventType.Error, message, args);
        }

        private void CloseCommunicationObject(ICommunicationObject channel)
        {
            if (channel == null)
            {
                return;
            }
            try
            {
                // A faulted object can only be aborted. A normal Close that itself fails also
                // falls back to Abort, so cleanup does not depend on a graceful close.
                if (channel.State == CommunicationState.Faulted)
                {
                    channel.Abort();
                }
                else
                {
                    channel.Close();
                }
            }
            catch (Exception)
            {
                channel.Abort();
            }
        }

        #endregion

        #region Métodos Públicos

        ///<summary>
        ///Carga la configuración por defecto.
        ///</summary>
        public void CreateConfig()
        {
            // Reads the application settings and keeps a merged Config copy, so later property
            // changes do not touch the file-backed object.
            var config = new ConfigFile();
            _config = config.CopyToConfig();

        }

        ///<summary>
        ///Inicializacion del servico, cargar la configuración necesaria para ejecutar el servicio.
        ///</summary>
        public void Initialize()
        {
            // Does nothing without a configuration, so Config must be assigned or CreateConfig
            // called first. The certificate helper is created once and reused across calls.
            if (_config != null)
            {
                if (_serviceCertificateName.Length > 0)
                {
                    // With a service certificate name, the endpoint identity is a DNS identity for
                    // that name. WCF checks that name against the service certificate instead of
                    // the host in the URL.
                    _endpointAddress = new EndpointAddress(new Uri(_config.Endpoint),
                                                           EndpointIdentity.CreateDnsIdentity(_serviceCertificateName));
                }
                else
                {
                    // Endpoint must be a valid absolute address in both branches. A null or
                    // malformed value throws from Initialize itself, outside SendInvoice's error
                    // handling.
                    _endpointAddress = new EndpointAddress(_config.Endpoint);
                }


                if (_certificationServices == null)
                {
                    _certificationServices = new CertificationServices();
                }
            }
        }

        ///<summary>
        ///Envia la factura indicada.
        ///</summary>
        ///<param name="invoiceFile">Path del fichero de la factura a cargar</param>
        public IResultStatusType SendInvoice(string invoiceFile)
        {
            IResultStatusType status = null;

            // Cleared on every call, so Error_message reflects only the latest send.
            _error_message = "";

            FileRollerTraceConfig config = null;

            SendInvoiceRequestType request = null;

            Invoice invoice = null;

            ChannelFactory<Invoice> channelFactory = null;

            try
            {

                //Verificar que al menos se han inicializado la ruta del servicio y o la configuración del mismo.
                if (_config == null)
                {
                    _error_message = "No se ha especificado la configuración del servicio.";
                    // Returns before tracing is set up, so this case is not written to the trace
                    // file.
                    return null;
                }


                //Configurar las trazas del servicio.
                config = new FileRollerTraceConfig
                {
                    TraceAdditionalInfo = _config.TraceAdditionalInfo,
                    TraceConfigFile = _config.TraceConfigFile,
                    TraceFile = _config.TraceFile,
                    TraceHeaderSeparator = _config.TraceHeaderSeparator,
                    TraceMaxArchivedFiles = ConvertInt32(_config.TraceMaxArchivedFiles),
                    TraceMode = _config.TraceMode,
                    TracePatternDateTime = _config.TracePatternDateTime,
                    TraceRollSizeKB = ConvertInt32(_config.TraceRollSizeKB)
                };

                // Configures tracing on every call from the current settings. The integer settings
                // already went through ConvertInt32, so invalid sizes arrive as 0.
                FileRollerTrace.InitializeTraceSource(config);


                //Validar parámetros de entrada del servicio

                // Validar el Endpoint del servicio
                if (_endpointAddress == null)
                {
                    _error_message = "No se ha especificado EndPoint.";
                    TraceError(_error_message);
                    return null;
                }

                //Configurar acceso al servicio

                //Configurar binding. Capa de acceso de red donde se crea el socket de comunicación. 
                var binding = new CustomBinding();

                // Mutual-certificate message security: both client and service certificates are
                // used to sign and encrypt the SOAP messages under the chosen WS-Security version
                // set.
                AsymmetricSecurityBindingElement messageSecurity =
                    SecurityBindingElement.CreateMutualCertificateDuplexBindingElement(
                        MessageSecurityVersion.WSSecurity10WSTrust13WSSecureConversation13WSSecurityPolicy12BasicSecurityProfile10);
                // Accepts a signing token serialized in the reply, signs before encrypting, uses
                // the lax header layout with any timestamp last, and sends no timestamp. The
                // algorithm suite comes from FaceB2BCustomAlgorithmSuite.
                messageSecurity.AllowSerializedSigningTokenOnReply = true;
                messageSecurity.MessageProtectionOrder = System.ServiceModel.Security.MessageProtectionOrder.SignBeforeEncrypt;
                messageSecurity.SecurityHeaderLayout = SecurityHeaderLayout.LaxTimestampLast;
                messageSecurity.IncludeTimestamp = false;
                messageSecurity.DefaultAlgorithmSuite = new FaceB2BCustomAlgorithmSuite();

                // Messages are SOAP 1.1 text encoded in UTF-8.
                TextMessageEncodingBindingElement encoding =
                    new TextMessageEncodingBindingElement(MessageVersion.Soap11, Encoding.UTF8);

                var transport = new HttpsTransportBindingElement();
                // The HTTPS transport also requires the client certificate at the TLS level.
                transport.RequireClientCertificate = true;

                // Proxy settings go onto the transport element before the elements are added. A
                // custom binding needs security first, encoding next and the transport last.
                ConfigureProxy(transport);
                //Añadir los elementos al binding del servicio.
                binding.Elements.Add(messageSecurity);
                binding.Elements.Add(encoding);
                binding.Elements.Add(transport);

                //Crear canal de información para establecer comunicación con el servicio.
                channelFactory = new ChannelFactory<Invoice>(binding, _endpointAddress);
                channelFactory.Endpoint.Behaviors.Add(new FaceB2BCustomEndpointBehavior());

                //Añadir el certificado del cliente al canal de información.
                X509Certificate2 cert = ConfigureCertification();
                // ConfigureCertification throws rather than returning null on any lookup failure,
                // so a certificate is always present here.
                if (cert != null)
                {
                    channelFactory.Credentials.ClientCertificate.Certificate = cert;
                    if (_serviceCertificateFile.Length > 0)
                    {
                        // When a service certificate file is given, it is loaded with its password
                        // and used as the default certificate of the service.
                        channelFactory.Credentials.ServiceCertificate.DefaultCertificate =
                            new X509Certificate2(_serviceCertificateFile, _serviceCertificatePassword);
                        channelFactory.Credentials.ServiceCertificate.Authentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.None;
                    }
                }

                //Añadir información de credenciales en caso de que se utilice proxy
                if (ConvertBoolean(_config.UseProxy) &&
                    !ConvertBoolean(_config.ProxyDefaultCredentials))
                {
                    // Applied only when a proxy is used without default credentials, which matches
                    // the Basic proxy scheme set in ConfigureProxy.
                    channelFactory.Credentials.Windows.ClientCredential.UserName = _config.ProxyUserName;
                    channelFactory.Credentials.Windows.ClientCredential.Password = _config.ProxyPassword;
                }


                //Realizar la operación
                //Recupear el objeto de inforamción para enviar factura
                request = new SendInvoiceRequestType();

                //Cargar la factura en el mensaje                
                request.invoiceFile = LoadInvoiceFile(invoiceFile);

                //Invocar servicio. Enviar a través del canal de comunicaciones.
                //Llamar al servicio de envio de facturas.
                invoice = channelFactory.CreateChannel();
                // One request per call. A fault or transport error ends in the catch below, and
                // the reply is mapped only when it carries a resultStatus.
                var result = invoice.SendInvoice(request);

                // A reply without resultStatus leaves status null while Error_message stays empty,
                // so callers must check both.
                if (result != null && result.resultStatus != null)
                {
                    //Convertir el valor de la respuesta al formato de salida del dichado servicio.
                    status =
                        new ResultStatusType
                        {
                            Code = result.resultStatus.code,
                            Message = result.resultStatus.message,
                            Detail = result.resultStatus.detail,
                            TrackingCode = result.resultStatus.trackingCode
                        };
                }

            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    // With an inner exception, the full text of that inner exception is recorded,
                    // not just its message; otherwise only the outer message is kept.
                    _error_message = string.Format("Error al ejecutar el servico SendInvoice. {0}", ex.InnerException);
                }
                else
                {
                    _error_message = string.Format("Error al ejecutar el servico SendInvoice. {0}", ex.Message);
                }
                
                TraceError(_error_message);
            }
            finally
            {
                if (invoice != null)
                {
                    // The channel is closed before its factory. Both are closed even after a
                    // failed send, and CloseCommunicationObject ignores nulls.
                    CloseCommunicationObject(invoice as ICommunicationObject);
                    invoice = null;
                }

                CloseCommunicationObject(channelFactory);

                if (config != null)
                {
                    config = null;
                }

                if (request != null)
                {
                    request = null;
                }
            }

            // Null whenever the send failed, the configuration or endpoint was missing, or the
            // reply carried no status.
            return status;
        }


        /// <summary>
        /// Only releases references. After this, a new Config and another Initialize are needed
        /// before the next send.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_endpointAddress != null)
                {
                    _endpointAddress = null;
                }
                if (_certificationServices != null)
                {
                    _certificationServices = null;
                }
                if (_config != null)
                {
                    _config = null;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #endregion
    }
}
