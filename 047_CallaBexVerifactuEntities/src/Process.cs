/*
 * Builds, signs, checks and sends Verifactu XML from a COM object that the caller sets: a full
 * system registration, a single alta or anulación record, an event, or a query. GenerateCom runs
 * three steps in order. CreateConfig loads the configuration, tracing and certificate.
 * ConvertVerifactuCom maps the COM object to its XSD entity and picks the operation mode and
 * certificate type. Generate writes a temporary XML, signs it when the mode asks for it, copies it
 * to OutputFileName, validates it, computes the hash and QR text, and sends it when the mode asks
 * for it. Every step returns a bool and reports failure through InfoError instead of throwing. The
 * steps share the instance fields and the static settings of the SignatureXML tool class.
 */
using AutoMapper;
using CallaBex.ERP.SignXAdES;
using CallaBex.ERP.SignXAdES.Interface;
using CallaBex.Verifactu.Entities.Mapping.V1_0;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using gardenix.factucert.Negocio.Clases;

namespace CallaBex.Verifactu.Entities
{
    /// <summary>
    /// Exposed to COM under this ProgId and Guid. ClassInterfaceType.None means COM clients get
    /// only the members of IProcess, which is also named as the event source interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B720A531-EB8B-4ABF-A9FB-19D98704BCF2")]
    [ProgId("CallaBex_Verifactu.Process")]
    [ComSourceInterfaces(typeof(IProcess))]
    [ExcludeFromCodeCoverage]
    public class Process : IProcess
    {
        // Variables privadas de la clase
        private string _signatureString = "";
        /// <summary>
        /// Empty means Generate makes no output copy. When it is set, it is also the base for the
        /// "_Original" and "_Send" file names, which are built in the same directory.
        /// </summary>
        private string _outputFileName = "";
        /// <summary>
        /// Filled only when UsarBase64 is true, from the base64 text of the signed file; Generate
        /// resets it to empty on each run.
        /// </summary>
        private string _stringInBase64 = "";
        /// <summary>
        /// Holds the SHA-256 result of the hash chain that Generate computes for Registro and
        /// Eventos modes; it stays empty for the other modes.
        /// </summary>
        private string _stringVerifactu = "";
        /// <summary>
        /// Holds the QR URL that CreateIdentifyQR builds, only for alta records in Registro mode;
        /// Generate resets it to empty on each run.
        /// </summary>
        private string _stringQR = "";


        /// <summary>
        /// Indica si se debe mostrar una barra de progreso durante llamadas a Generate() o GenerateCom().
        /// Por defecto es true (mostrar usando la interfaz gráfica).
        /// </summary>
        public bool ShowProgressbar { get; set; } = true;

        /// <summary>
        /// ConvertVerifactuCom sets the mode from the runtime type of the COM object, and the mode
        /// then drives Generate. Registro and Eventos (with FirmarDocumento) are signed, Registro
        /// and Eventos get a hash, only Registro alta gets a QR, and only Operacion and Consulta
        /// are sent.
        /// </summary>
        public enum eModoOperacion
        {
            Indeterminado = 0,
            Operacion = 1,
            Registro = 2,
            Eventos = 3,
            Consulta = 4
        }
        /// <summary>
        /// Interno makes SignatureXML call InternalCertificate Setup before signing and Clean
        /// afterwards. The Consulta path leaves this at Indeterminado, so no internal certificate
        /// setup happens for queries.
        /// </summary>
        public enum eTipoCertificado
        {
            Indeterminado = 0,
            Interno = 1,
            Externo = 2
        }

        /// <summary>
        /// List of files to attach in format CE (for operation mode ALTA).
        /// It can be used from vbscript i.e.
        /// => Process.FileListCE.Add(".\Ticket_FE2024421162902.xml")
        /// </summary>
        public List<string> FileListCE
        {
            // Scripts can add entries through this property or through AddFileToAttachInFormatCE.
            // The list is only read when FilesToAttachInFormatCE has no assigned array.
            get => _fileListCE;
            set => _fileListCE = value;
        }
        private List<string> _fileListCE;

        /// <summary>
        /// Array of files to attach in format CE (for operation mode ALTA).
        /// It can be used from vbscript i.e.
        /// => Dim files(0)
        /// => files(0) = ".\Ticket_FE2024421162902.xml"
        /// => Process.FilesToAttachInFormatCE = files
        /// </summary>
        public string[] FilesToAttachInFormatCE
        {
            // The assigned array takes precedence over the list. For example, with a one-element
            // array assigned and three files in FileListCE, the getter returns only the one file.
            // It falls back to the list only when the list is non-empty, and otherwise returns
            // null.
            get
            {
                if (_fileArrayCE != null)
                {
                    return _fileArrayCE;
                }
                if (_fileListCE != null && _fileListCE.Count > 0)
                {
                    return _fileListCE.ToArray();
                }

                return _fileArrayCE;
            }
            set => _fileArrayCE = value;
        }
        private string[] _fileArrayCE;

        /// <summary>
        /// Holds the XSD entity that ConvertVerifactuCom produces and that GenerateXML serializes.
        /// IncorporarFicheros extends it with attached records, and the event branch of Generate
        /// replaces it with a RegistroEvento wrapper.
        /// </summary>
        public object Verifactu
        {
            get => _verifactu;
            set
            {
                if (_verifactu != null)
                {
                    _verifactu = null;
                }
                _verifactu = value;
            }
        }
        private object _verifactu;


        private object VerifactuCom
        {
            get => _verifactuCom;
            // Before replacing the stored object, the setter disposes it, but only when its exact
            // runtime type is RegFactuSistemaFacturacionCom (GetType equality, so derived types
            // are not disposed). Dispose() relies on this by assigning null.
            set
            {
                if (_verifactuCom != null)
                {
                    if (_verifactuCom.GetType() == typeof(RegFactuSistemaFacturacionCom))
                    {
                        ((IRegFactuSistemaFacturacionCom)_verifactuCom).Dispose();
                    }
                    _verifactuCom = null;
                }
                _verifactuCom = value;
            }
        }
        private object _verifactuCom;

        /// <summary>
        /// This property and the four below are typed views over the one field _verifactuCom. Each
        /// getter returns null unless the stored object implements that interface. Setting any of
        /// them replaces whatever object was stored before, through the disposing VerifactuCom
        /// setter.
        /// </summary>
        public IRegFactuSistemaFacturacionCom RegFactuSistemaFacturacionCom
        {
            get => this._verifactuCom as IRegFactuSistemaFacturacionCom;
            set => this.VerifactuCom = value;
        }
        public IRegistroFacturacionAltaCom FacturasEmitidasCom
        {
            get => this._verifactuCom as IRegistroFacturacionAltaCom;
            set => this.VerifactuCom = value;
        }
        public IRegistroFacturacionAnulacionCom BajaExpedidasCom
        {
            get => this._verifactuCom as IRegistroFacturacionAnulacionCom;
            set => this.VerifactuCom = value;
        }

        public IConsultaFactuSistemaFacturacionCom ConsultaFactuSistemaFacturacionCom
        {
            get => this._verifactuCom as IConsultaFactuSistemaFacturacionCom;
            set => this.VerifactuCom = value;
        }

        public IEventoCom EventoCom
        {
            get => this._verifactuCom as IEventoCom;
            set => this.VerifactuCom = value;
        }




        /// <summary>
        /// When this is still null at GenerateCom, CreateConfig loads a configuration through
        /// ConfigFile. When it is already set, only tracing is initialised from it.
        /// </summary>
        public IConfig Config
        {
            get => _config;
            set => _config = value;
        }
        private IConfig _config;

        /// <summary>
        /// Written through a ref argument by SignatureXML during Generate; Generate resets it to
        /// empty at the start of each run.
        /// </summary>
        public string SignatureString
        {
            get => _signatureString;
        }

        public string OutputFileName
        {
            get => _outputFileName;
            set => _outputFileName = value;
        }

        public string GetStringBase64
        {
            get => _stringInBase64;
        }

        public string GetStringVerifactu
        {
            get => _stringVerifactu;
        }

        public string GetStringQR
        {
            get => _stringQR;
        }

        /// <summary>
        /// The setter traces every non-null error with its category and detail. It then casts to
        /// ErrorInfo, so assigning an IErrorInfo of another class throws InvalidCastException. Many
        /// steps overwrite this value, so it holds the last error set.
        /// </summary>
        public IErrorInfo InfoError
        {
            get => _oError;
            private set
            {
                if (value != null)
                {
                    TraceUtils.TraceInfo($"Error con Categoria: {value.Categoria} Detalle: {value.Detalle}");
                }
                _oError = (ErrorInfo)value;
            }
        }
        private readonly ControlFlujoEnvios FlujoDeEnvios;
        private ErrorInfo _oError;
        private ProgressBarStatus _progressBar;
        /// <summary>
        /// Set only by Send: this field for non-query modes and the next one for Consulta. Generate
        /// does not reset them, so a response from an earlier run stays readable until a new send
        /// replaces it.
        /// </summary>
        private RespuestaRegFactuSistemaFacturacionCom _respuestaEnvioCom;
        private RespuestaConsultaFactuSistemaFacturacionCom _respuestaConsultaCom;

        public IRespuestaRegFactuSistemaFacturacionCom RespuestaEnvioCom
        {
            get => _respuestaEnvioCom;
        }
        public RespuestaConsultaFactuSistemaFacturacionCom RespuestaConsultaCom
        {
            get => _respuestaConsultaCom;
        }

        public Process()
        {
            this.FlujoDeEnvios = new ControlFlujoEnvios();
        }

        /// <summary>
        /// Every mapping branch of ConvertVerifactuCom sets this to Registro. Generate passes its
        /// ToString() to Xml.ValidateXml together with the mode.
        /// </summary>
        private Verifactu.Interfaces.Entities.ComModel.V1_0.VersionEnum versionXSd;

        /// <summary>
        /// ValidateCert loads this certificate during CreateConfig, and Send passes it to
        /// SendService. Calling Send without an earlier CreateConfig leaves it unset.
        /// </summary>
        private System.Security.Cryptography.X509Certificates.X509Certificate2 certficado;

        /// <summary>
        /// When true, Generate stores the signed file as base64 in GetStringBase64 and writes that
        /// text to OutputFileName. In deferred Send the stored file is then base64-decoded before
        /// sending.
        /// </summary>
        private bool UsarBase64 = false;

        /// <summary>
        /// True only for anulación records. Generate uses it to skip the QR, because a cancellation
        /// has no ImporteTotal for the URL.
        /// </summary>
        private bool isAnulaVerifactu = false;

        private eModoOperacion _modoOperacion = eModoOperacion.Indeterminado;

        private eTipoCertificado _tipoCertificado = eTipoCertificado.Indeterminado;

        private List<string> _messages;

        /// <summary>
        /// Convierte el objeto verifactu de com a Entitie
        /// </summary>
        /// <returns>true si todo es correcto</returns>
        private bool ConvertVerifactuCom()
        {
            // Mode, certificate type and the anulación flag are reset first. A failed or query
            // conversion therefore never keeps the values of an earlier call on the same instance.
            bool result = false;
            _modoOperacion = eModoOperacion.Indeterminado;
            isAnulaVerifactu = false;
            _tipoCertificado = eTipoCertificado.Indeterminado;
            try
            {
                // Type patterns are tested top to bottom against the runtime type of the stored
                // COM object. Each matching case maps the object, copies the mapper's Error into
                // InfoError and sets the mode.
                switch (_verifactuCom)
                {
                    case RegFactuSistemaFacturacionCom _:
                        this.Verifactu = RegFactuSistemaFacturacion_Automapper.EntitiesAutoMapping(
                        (RegFactuSistemaFacturacionCom)_verifactuCom
                        );
                        InfoError = RegFactuSistemaFacturacion_Automapper.Error;
                        versionXSd = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.VersionEnum.Registro;


                        // Only the full registration takes its certificate type from the
                        // configuration. The single-record and event cases always force Interno.
                        // This case reads _config, so CreateConfig must have run first.
                        _modoOperacion = eModoOperacion.Operacion; // Por el tipo deberiamos saber el modo

                        if (_config.UsarCertificadoInterno)
                        {
                            _tipoCertificado = eTipoCertificado.Interno;
                        }
                        else
                        {
                            _tipoCertificado = eTipoCertificado.Externo;
                        }
                        break;

                    // The hash is computed from the COM fields and stored on the COM object before
                    // mapping, so the mapped XSD entity carries it. When the hash cannot be built,
                    // Huella receives null.
                    case RegistroFacturacionAltaCom _:
                        ((RegistroFacturacionAltaCom)_verifactuCom).Huella = CreateIdentifyForCertifiedInvoice();
                        this.Verifactu = RegFactuSistemaFacturacion_Automapper.EntitiesAutoMapping(
                        (RegistroFacturacionAltaCom)_verifactuCom
                        );
                        InfoError = RegFactuSistemaFacturacion_Automapper.Error;
                        versionXSd = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.VersionEnum.Registro;
                        _modoOperacion = eModoOperacion.Registro;
                        _tipoCertificado = eTipoCertificado.Interno;
                        break;

                    // Same as the alta case, but with the anulación hash chain. isAnulaVerifactu
                    // is set so that Generate later skips the QR.
                    case RegistroFacturacionAnulacionCom _:
                        ((RegistroFacturacionAnulacionCom)_verifactuCom).Huella = CreateIdentifyForCertifiedInvoice();
                        this.Verifactu = RegFactuSistemaFacturacion_Automapper.EntitiesAutoMapping(
                        (RegistroFacturacionAnulacionCom)_verifactuCom
                        );
                        InfoError = RegFactuSistemaFacturacion_Automapper.Error;
                        versionXSd = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.VersionEnum.Registro;
                        _modoOperacion = eModoOperacion.Registro;
                        _tipoCertificado = eTipoCertificado.Interno;
                        isAnulaVerifactu = true;
                        break;
                        
                    // For events the hash goes into HuellaEvento and the mode becomes Eventos.
                    // CreateIdentifyForCertifiedInvoice chooses its branch from the same
                    // _verifactuCom type.
                    case EventoCom _:
                        ( (EventoCom)_verifactuCom).HuellaEvento = CreateIdentifyForCertifiedInvoice();
                        this.Verifactu = Evento_Automapper.EntitiesAutoMapping(
                        (EventoCom)_verifactuCom
                        );
                        InfoError = Evento_Automapper.Error;
                        versionXSd = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.VersionEnum.Registro;
                        _modoOperacion = eModoOperacion.Eventos;
                        _tipoCertificado = eTipoCertificado.Interno;
                        isAnulaVerifactu = false;
                        break;

                    // A query computes no hash and sets no certificate type, so _tipoCertificado
                    // stays Indeterminado. The mode Consulta makes Generate skip signing but send
                    // the file.
                    case ConsultaFactuSistemaFacturacionCom _:
                        this.Verifactu = ConsultaFactuSistemaFacturacion_Automapper.EntitiesAutoMapping(
                        (ConsultaFactuSistemaFacturacionCom)_verifactuCom
                        );
                        InfoError = Evento_Automapper.Error;
                        versionXSd = CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0.VersionEnum.Registro;
                        _modoOperacion = eModoOperacion.Consulta;
                        isAnulaVerifactu = false;
                        break;
                    // Any other type, including null, becomes a mapping error. The check below is
                    // skipped because InfoError is then non-null.
                    default:
                        InfoError = ErrorManagement.ErrorDeMapeo("Version de cabecera incorrecta");
                        result = false;
                        break;
                }
                // Success needs both no mapper error and a non-null entity. A mapper that returns
                // null without reporting an error still gets a generic mapping error here.
                if (InfoError == null)
                {
                    result = (this.Verifactu != null);
                    if (!result)
                    {
                        InfoError = ErrorManagement.ErrorDeMapeo("No se ha podido convertir un objeto Verifactu Com a Verifactu XSD");
                    }
                }
            }
            catch (Exception e)
            {
                result = false;
                InfoError = ErrorManagement.ErrorDeMapeo("No se ha podido convertir un objeto Verifactu Com a Verifactu XSD" + Environment.NewLine + "Exception: " + e.Message);
            }
            return result;
        }
        /// <summary>
        /// With a configuration already set, only tracing is initialised, and a tracing failure is
        /// logged into InfoError and then cleared so work goes on untraced. Without one, the
        /// configuration is loaded from the application, and a null result fails. The certificate
        /// is checked only after a configuration is in place.
        /// </summary>
        private bool CreateConfig()
        {
            bool result;
            try
            {
                if (_config != null)
                {
                    result = TraceUtils.InitializeTraceSource(_config);
                    if (!result)
                    {
                        InfoError = ErrorManagement.ErrorDeConfiguracion("No se ha podido cargar la configuración de traceo" + Environment.NewLine + TraceUtils.MsgError);
                        // no propagamos el error así podemos continuar sin traceo.
                        InfoError = null;
                    }
                }
                else // Cargar la configuración desde la aplicación
                {
                    _config = new ConfigFile().CreateConfig();
                    result = (_config != null);
                    if (!result)
                    {
                        InfoError = ErrorManagement.ErrorDeConfiguracion("No se ha podido cargar la configuración");

                    }
                }

                if (result)
                {
                    result = ValidateCert();
                }
            }
            catch (Exception e)
            {
                result = false;
                InfoError = ErrorManagement.ErrorDeConfiguracion("No se ha podido cargar la configuración" + Environment.NewLine + e.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns false without touching InfoError when no entity is set. Otherwise it serializes
        /// by the runtime type of the entity and the current mode, and copies Xml.Error, which is
        /// null on success, into InfoError.
        /// </summary>
        private bool GenerateXML(string xmlFile)
        {
            bool result = false;
            try
            {
                if (this.Verifactu != null)
                {
                    
                    result = Xml.GenerateXMLFile(this.Verifactu, this.Verifactu.GetType(), xmlFile, _modoOperacion);

                    InfoError = Xml.Error;
                }
            }
            catch (Exception e)
            {
                result = false;
                InfoError = ErrorManagement.ErrorDeXml("No se ha podido generar el documento XML", e);
            }
            return result;
        }

        /// <summary>
        /// Passes all signing settings through static properties of the SignatureXML tool class
        /// before calling SignatureXml(). That state is shared by every Process instance and stays
        /// set after the call. The signed output path is then read from SignatureXML.FilesXsig. An
        /// empty signatureNode is the default; the event branch of Generate passes "Evento".
        /// </summary>
        private bool SignatureXML(string xmlFile, bool usarBase64, ref string signatureString, ref string inBase64, string signatureNode = "")
        {
            bool result = false;


            try
            {
                // For the internal certificate, Setup runs before signing. The matching Clean
                // below runs after the try/catch, so it runs on both success and failure.
                if (_tipoCertificado.Equals(eTipoCertificado.Interno))
                {
                    // Configurar el certificado interno
                    InternalCertificate.Instance.Setup(_config);
                }

                CallaBex.Verifactu.Tools.SignatureXML.FilesXml = xmlFile;
                CallaBex.Verifactu.Tools.SignatureXML.Certificate = _config.Certificate;
                CallaBex.Verifactu.Tools.SignatureXML.VersionXAd = _config.VersionXAd;
                CallaBex.Verifactu.Tools.SignatureXML.CertificateStore = _config.CertificateStore;
                CallaBex.Verifactu.Tools.SignatureXML.CertificateThumbprint = _config.CertificateThumbprint;
                CallaBex.Verifactu.Tools.SignatureXML.CertificateFileName = _config.CertificateFileName;
                CallaBex.Verifactu.Tools.SignatureXML.CertificatePassword = _config.CertificatePassword;
                CallaBex.Verifactu.Tools.SignatureXML.SignatureAlgorithm = _config.SignatureAlgorithm;
                CallaBex.Verifactu.Tools.SignatureXML.SigPolicyId_Description = _config.SigPolicyId_Description;
                CallaBex.Verifactu.Tools.SignatureXML.SigPolicyId_Identifier = _config.SigPolicyId_Identifier;
                CallaBex.Verifactu.Tools.SignatureXML.SigPolicyHash_DigestValue = _config.SigPolicyHash_DigestValue;
                CallaBex.Verifactu.Tools.SignatureXML.SigPolicyQualifierSPURI = _config.SigPolicyQualifierSPURI;
                CallaBex.Verifactu.Tools.SignatureXML.SignatureNode = signatureNode;

                signatureString = CallaBex.Verifactu.Tools.SignatureXML.SignatureXml();

                // A null signature string leaves result false. In base64 mode the signed file is
                // converted and Xml.Error is copied, so a failed conversion fails the whole step.
                if (signatureString != null)
                {
                    if (usarBase64)
                    {
                        inBase64 = Xml.ConvertToBase64(CallaBex.Verifactu.Tools.SignatureXML.FilesXsig);
                        result = inBase64 != null;
                        InfoError = Xml.Error;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            catch (Exception e)
            {
                result = false;
                InfoError = ErrorManagement.ErrorDeFirma("No se ha podido firmar el documento XML." + Environment.NewLine + "Exception: " + e.Message);
            }
            // An error reported by the tool class overrides any earlier outcome, even when
            // SignatureXml() returned a string.
            if (CallaBex.Verifactu.Tools.SignatureXML.Error != null)
            {
                result = false;
                InfoError = CallaBex.Verifactu.Tools.SignatureXML.Error;
            }
            if (_tipoCertificado.Equals(eTipoCertificado.Interno))
            {
                InternalCertificate.Instance.Clean(_config);
            }

            return result;
        }

        /// <summary>
        /// Builds a "key=value&amp;key=value" chain from the COM fields of the stored object, then
        /// hashes it with SHA-256. It runs once during conversion to fill Huella or HuellaEvento,
        /// and again in Generate to fill GetStringVerifactu. On any failure it sets InfoError and
        /// returns null.
        /// </summary>
        private string CreateIdentifyForCertifiedInvoice()
        {
            string identity;
            try
            {
                switch (_verifactuCom)
                {
                    case RegistroFacturacionAltaCom _:
                        TraceUtils.TraceInfo("Calculando huella para RegistroFacturacionAltaCom");
                        // The issuer ID must have at least 9 characters, and only the first 9
                        // enter the chain. For example, "ABCDEFGHIJK" (length 11) gives
                        // "IDEmisorFactura=ABCDEFGHI". An 8-character ID gives null and a hash
                        // error instead.
                        if (FacturasEmitidasCom.IDFactura.IDEmisorFactura.Length >= 9)
                        {
                            identity = "IDEmisorFactura=" + FacturasEmitidasCom.IDFactura.IDEmisorFactura.Substring(0, 9);
                            identity += "&NumSerieFactura=" + FacturasEmitidasCom.IDFactura.NumSerieFactura;
                            identity += "&FechaExpedicionFactura=" + FacturasEmitidasCom.IDFactura.FechaExpedicionFactura;
                            identity += "&TipoFactura=" + FacturasEmitidasCom.TipoFactura.ToString() + "";
                            identity += "&CuotaTotal=" + FacturasEmitidasCom.CuotaTotal;
                            identity += "&ImporteTotal=" + FacturasEmitidasCom.ImporteTotal;

                            // Chaining: when the record points to a previous one, that record's
                            // Huella is appended. Otherwise an empty "&Huella=" is written, so the
                            // key is present in both cases.
                            if (FacturasEmitidasCom.Encadenamiento.Item is IEncadenamientoFacturaAnteriorCom)
                            {
                                identity += "&Huella=" + FacturasEmitidasCom.Encadenamiento.Item_RegistroAnterior.Huella;
                            }
                            else
                            {
                                identity += "&Huella=";
                            }
                            // The timestamp uses the "zzz" offset form, such as +01:00, so the
                            // same local time with a different offset gives a different chain and
                            // hash.
                            identity += "&FechaHoraHusoGenRegistro=" + FacturasEmitidasCom.FechaHoraHusoGenRegistro.ToString("yyyy-MM-ddTHH:mm:sszzz");
                        }
                        else
                        {
                            identity = null;
                            InfoError = ErrorManagement.ErrorDeHuella("No se calcula huella ya que IDEmisorFactura tiene una longitud inferior a 9");
                            TraceUtils.TraceInfo("No se calcula huella ya que IDEmisorFactura tiene una longitud inferior a 9");
                        }
                        break;
                    case RegistroFacturacionAnulacionCom _:
                        TraceUtils.TraceInfo("Calculando huella para RegistroFacturacionAnulacionCom");
                        // The anulación chain follows the same rules as alta: at least 9
                        // characters, the first 9 used, and an empty Huella when there is no
                        // previous record. It has no type or amount fields.
                        if (BajaExpedidasCom.IDFactura.IDEmisorFacturaAnulada.Length >= 9)
                        {
                            identity = "IDEmisorFacturaAnulada=" + BajaExpedidasCom.IDFactura.IDEmisorFacturaAnulada.Substring(0, 9); // Solo se utiulizan los 9 primeros caracteres
                            identity += "&NumSerieFacturaAnulada=" + ((RegistroFacturacionAnulacionCom)_verifactuCom).IDFactura.NumSerieFacturaAnulada;
                            identity += "&FechaExpedicionFacturaAnulada=" + ((RegistroFacturacionAnulacionCom)_verifactuCom).IDFactura.FechaExpedicionFacturaAnulada;
                            if (((RegistroFacturacionAnulacionCom)this.BajaExpedidasCom).Encadenamiento.Item is IEncadenamientoFacturaAnteriorCom)
                            {
                                identity += "&Huella=" + ((RegistroFacturacionAnulacionCom)this.BajaExpedidasCom).Encadenamiento.Item_RegistroAnterior.Huella;
                            }
                            else
                            {
                                identity += "&Huella=";
                            }
                            identity += "&FechaHoraHusoGenRegistro=" + BajaExpedidasCom.FechaHoraHusoGenRegistro.ToString("yyyy-MM-ddTHH:mm:sszzz");
                        }
                        else
                        {
                            identity = null;
                            InfoError = ErrorManagement.ErrorDeHuella("No se calcula huella ya que IDEmisorFacturaAnulada tiene una longitud inferior a 9");
                            TraceUtils.TraceInfo("No se calcula huella ya que IDEmisorFacturaAnulada tiene una longitud inferior a 9");
                        }
                        break;
                    // For a wrapped event record the system is identified either by IDOtro, with
                    // an empty "NIF=", or by NIF, with an empty "&ID=". NIF also appears a second
                    // time for the obligated issuer. The first event in a chain appends
                    // Item_PrimerEvento where later ones append the previous HuellaEvento.
                    case RegistroEventoCom eventoCom:
                        TraceUtils.TraceInfo("Calculando huella para RegistroEventoCom");


                        TraceUtils.TraceInfo("Calculando huella para EventoCom");
                        if (eventoCom.Evento.SistemaInformatico.Item is IIDOtroCom)
                        {
                            identity = "NIF=";
                            identity += "&ID=" + eventoCom.Evento.SistemaInformatico.Item_IDOtro.ID;
                        }
                        else
                        {
                            identity = "NIF=" + eventoCom.Evento.SistemaInformatico.Item_NIF;
                            identity += "&ID=";
                        }
                        identity += "&IdSistemaInformatico=" + eventoCom.Evento.SistemaInformatico.IdSistemaInformatico;
                        identity += "&Version=" + eventoCom.Evento.SistemaInformatico.Version;
                        identity += "&NumeroInstalacion=" + eventoCom.Evento.SistemaInformatico.NumeroInstalacion;
                        identity += "&NIF=" + eventoCom.Evento.ObligadoEmision.NIF;
                        identity += "&TipoEvento=" + eventoCom.Evento.TipoEvento.ToString() + "";
                        if (eventoCom.Evento.Encadenamiento.Item is IRegEventoAntCom)
                        {
                            identity += "&HuellaEvento=" + eventoCom.Evento.Encadenamiento.Item_EventoAnterior.HuellaEvento;
                        }
                        else
                        {
                            identity += "&HuellaEvento=" + eventoCom.Evento.Encadenamiento.Item_PrimerEvento;
                        }
                        identity += "&FechaHoraHusoGenEvento=" + eventoCom.Evento.FechaHoraHusoGenEvento.ToString("yyyy-MM-ddTHH:mm:sszzz");

                        break;

                    // Same chain as the wrapped case above, but read through the EventoCom
                    // property. The pattern case has matched the stored object, so that property
                    // returns it.
                    case EventoCom _:
                        TraceUtils.TraceInfo("Calculando huella para EventoCom");


                        if (EventoCom.SistemaInformatico.Item is IIDOtroCom)
                        {
                            identity = "NIF=";
                            identity += "&ID=" + EventoCom.SistemaInformatico.Item_IDOtro.ID;
                        }
                        else
                        {
                            identity = "NIF=" + EventoCom.SistemaInformatico.Item_NIF ;
                            identity += "&ID=";
                        }
                        identity += "&IdSistemaInformatico=" + EventoCom.SistemaInformatico.IdSistemaInformatico;
                        identity += "&Version=" + EventoCom.SistemaInformatico.Version;
                        identity += "&NumeroInstalacion=" + EventoCom.SistemaInformatico.NumeroInstalacion;
                        identity += "&NIF=" + EventoCom.ObligadoEmision.NIF;
                        identity += "&TipoEvento=" + EventoCom.TipoEvento.ToString() + "";
                        if (EventoCom.Encadenamiento.Item is IRegEventoAntCom)
                        {
                            identity += "&HuellaEvento=" + EventoCom.Encadenamiento.Item_EventoAnterior.HuellaEvento;
                        }
                        else
                        {
                            identity += "&HuellaEvento=" + EventoCom.Encadenamiento.Item_PrimerEvento;
                        }
                        identity += "&FechaHoraHusoGenEvento=" + EventoCom.FechaHoraHusoGenEvento.ToString("yyyy-MM-ddTHH:mm:sszzz");

                        break;
                    // With _verifactuCom null, the ToString() call throws, and the catch below
                    // turns that into a hash error, so null is still returned.
                    default:
                        identity = null;
                        InfoError = ErrorManagement.ErrorDeHuella("No se calcula huella. Tipo de objeto com no controlado " + _verifactuCom.ToString());
                        TraceUtils.TraceInfo("No se calcula huella. Tipo de objeto com no controlado " + _verifactuCom.ToString());
                        break;
                }
            }
            catch (Exception e)
            {
                identity = null;
                InfoError = ErrorManagement.ErrorDeHuella("No se ha podido calcular la huella" + Environment.NewLine + "Exception: " + e.Message);
                TraceUtils.TraceInfo("No se calcula huella. Ha saltado excepción ");
            }
            // Only a complete chain is hashed. The plain chain is traced before hashing, which
            // lets a trace reader compare inputs.
            if (identity != null)
            {
                TraceUtils.TraceInfo($"Calculando huella para: {identity}");
                identity = Criptografia.GenerateSHA256String(identity);
            }
            return identity;
        }

        /// <summary>
        /// Builds the QR URL from Config.UrlQR plus four URL-encoded query parameters from the alta
        /// record. WebUtility.UrlEncode turns "F/1" into "F%2F1" and a space into "+". Generate
        /// calls this only in Registro mode for non-anulación records, where FacturasEmitidasCom is
        /// the stored object.
        /// </summary>
        private string CreateIdentifyQR()
        {
            string identity;
            try
            {
                identity = this.Config.UrlQR;
                identity += "?nif=" + WebUtility.UrlEncode(FacturasEmitidasCom.IDFactura.IDEmisorFactura);
                identity += "&numserie=" + WebUtility.UrlEncode(FacturasEmitidasCom.IDFactura.NumSerieFactura);
                identity += "&fecha=" + WebUtility.UrlEncode(FacturasEmitidasCom.IDFactura.FechaExpedicionFactura);
                identity += "&importe=" + WebUtility.UrlEncode(FacturasEmitidasCom.ImporteTotal);
            }
            catch (Exception e)
            {
                identity = null;
                InfoError = ErrorManagement.ErrorDeQR("No se ha podido generar el código QR" + Environment.NewLine + "Exception: " + e.Message);
            }
            return identity;
        }

        private bool ValidateCert()
        {
            bool result = false;
            try
            {
                // The certificate comes from one of three sources. The internal certificate is
                // used when configured. Otherwise a store lookup is used when no certificate file
                // name is set, and a PFX-style file opened with the configured password is used
                // when one is set.
                if (_config.UsarCertificadoInterno)
                {
                    certficado = InternalCertificate.Instance.GetCertificate();
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(_config.CertificateFileName))
                    {
                        CallaBex.ERP.SignXAdES.ISignXAdES signXAdES = new CallaBex.ERP.SignXAdES.SignXAdES()
                        {
                            IsVerifactu = true
                        };
                        if (_config.CertificateStore == CallaBex.Verifactu.Interfaces.Entities.CertificateStore.LocalComputer_My)
                        {
                            // The store name is taken from the enum name.
                            // "LocalComputer_My".Split('_')[1] gives "My". Any other store value
                            // leaves the default of the SignXAdES object.
                            signXAdES.CertificateStore = CallaBex.Verifactu.Interfaces.Entities.CertificateStore.LocalComputer_My.ToString().Split('_')[1];
                        }
                        // Without a thumbprint the certificate is looked up by the configured name
                        // alone. With a thumbprint, both are passed.
                        if (_config.CertificateThumbprint == "" || _config.CertificateThumbprint == null)
                        {
                            certficado = (X509Certificate2)signXAdES.GetX509Certificate(_config.Certificate);
                        }
                        else
                        {
                            certficado = (X509Certificate2)signXAdES.GetX509Certificate(_config.Certificate, _config.CertificateThumbprint);
                        }
                    }
                    else
                    {
                        certficado = new X509Certificate2(_config.CertificateFileName, _config.CertificatePassword);                        
                    }
                }

                // Any source that yields null falls back to the internal certificate before an
                // error is reported.
                if (certficado == null)
                {
                    certficado = InternalCertificate.Instance.GetCertificate();
                }
                if (certficado == null)
                {
                    InfoError = ErrorManagement.ErrorDeConfiguracion("No se ha podido cargar el certificado");
                }
                else
                {
                    result = true;
                }
            }
            catch (Exception e)
            {
                result = false;
                InfoError = ErrorManagement.ErrorDeConfiguracion("No se ha podido cargar el certificado" + Environment.NewLine + "Exception: " + e.Message);
            }
            return result;
        }

        /// <summary>
        /// Does nothing when ShowProgressbar is false. Otherwise the window is created once and
        /// then reused for each later message.
        /// </summary>
        private void NotificarProgreso(string mensaje)
        {
            if (!this.ShowProgressbar)
            {
                return;
            }
            if (_progressBar == null)
            {
                _progressBar = new ProgressBarStatus();
            }
            _progressBar.Show("Verifactu", "Proceso:", mensaje, "");
        }

        /// <summary>
        /// Closes the window but keeps the reference, so a later NotificarProgreso reuses the same
        /// object.
        /// </summary>
        private void NotificarProgresoFinalizar()
        {
            if (_progressBar != null)
            {
                _progressBar.Close();
            }
        }

        /// <summary>
        /// Valida la firma del fichero xml
        /// </summary>
        /// <param name="filename">Fichero firmado</param>
        /// <returns>true si la firma es correcta, false si no lo és o no state firmado</returns>

        public bool ValidateSignature(string filename)
        {
            // Uses only the static SignatureXML tool class and does not depend on earlier Generate
            // state. The tool's Error, which may be null, replaces InfoError.
            bool result = false;
            try
            {
                result = CallaBex.Verifactu.Tools.SignatureXML.ValidateSignature(filename);
                InfoError = CallaBex.Verifactu.Tools.SignatureXML.Error;
            }
            catch (Exception e)
            {
                result = false;
                InfoError = ErrorManagement.ErrorDeFirma("No se ha podido validar la firma del documento XML." + Environment.NewLine + "Exception: " + e.Message);
            }
            return result;
        }

        /// <summary>
        /// Añade un fichero existente a la lista de ficheros CE a incorporar
        /// </summary>
        /// <param name="fullPathFile">Ruta completa del fichero</param>
        /// <returns>true si el fichero existe y se ha añadido</returns>
        public bool AddFileToAttachInFormatCE(string fullPathFile)
        {
            // Blank or missing paths are rejected without setting InfoError. Duplicates are
            // accepted. An array assigned to FilesToAttachInFormatCE hides this list, so files
            // added here are then not attached.
            if (string.IsNullOrWhiteSpace(fullPathFile))
            {
                return false;
            }

            if (!File.Exists(fullPathFile))
            {
                return false;
            }

            if (_fileListCE == null)
            {
                _fileListCE = new List<string>();
            }

            _fileListCE.Add(fullPathFile);
            return true;
        }

        /// <summary>
        /// res en una interfície para consumo de com
        /// </summary>
        /// <returns></returns>
        public bool GenerateCom()
        {
            // Configuration must come before conversion, because ConvertVerifactuCom reads _config
            // and the hash needs the stored COM object. Each later step runs only when the
            // previous one returned true.
            this.NotificarProgreso("Cargando configuración");
            bool result = CreateConfig();
            if (result)
            {
                this.NotificarProgreso("Mapeo de campos");
                result = ConvertVerifactuCom();
                if (result)
                {
                    result = this.Generate();
                }
            }

            // The final error is traced whatever the result, and the progress window is closed on
            // every path.
            if (this.InfoError != null)
            {
                TraceUtils.TraceError(this.InfoError.Detalle);
            }
            this.NotificarProgresoFinalizar();

            return result;
        }

        /// <summary>
        /// Genera el xml, lo firma si corresponde, lo valida y lo envia si el modo de operacion lo requiere
        /// </summary>
        /// <returns>true si no ha habido errores</returns>
        public bool Generate()
        {
            // Resets all outputs and errors, so the getters never show values from an earlier run.
            // Generate can be called directly, but it then relies on mode, entity and flags from
            // an earlier ConvertVerifactuCom.
            InfoError = null;
            _stringQR = "";
            _stringVerifactu = "";
            _stringInBase64 = "";
            _signatureString = "";
                        
            // Attachments are merged into the entity before serialization. A missing file stops
            // the run here. A file that cannot be read as either record type throws
            // InvalidDataException out of this method.
            IncorporarFicheros();
            if (InfoError != null)
            {
                return false;
            }

            // A unique temporary name keeps runs on the same machine from overwriting each other's
            // XML.
            string _xmlFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xml");
            string inBase64_signature = "";
            NotificarProgreso("Generando XML");
            bool haveResult = GenerateXML(_xmlFile);
            if (haveResult)
            {
                string signedFileToProcess = _xmlFile;

                // Single records are signed when configured, and everything after this works on
                // the signed file FilesXsig instead of the plain XML.
                if (_modoOperacion.Equals(eModoOperacion.Registro) && this.Config.FirmarDocumento == true)
                {
                    NotificarProgreso("Firmando XML");
                    haveResult = SignatureXML(_xmlFile, UsarBase64, ref _signatureString, ref inBase64_signature);
                    signedFileToProcess = CallaBex.Verifactu.Tools.SignatureXML.FilesXsig;
                }
                else
                {
                    // 2023/11/03 En el caso de Evento necesitamos que el <Evento> sea el nodo raiz del documento
                    // pongo ese <Evento> como nodo raiz, Pero antes recupero el nodo <Evento> y lo serializo con la sustitución gracias a 
                    // XmlSerializerNamespaces, de esta menera voy a dejar el mismo codigo que en el momento de serializar.
                    // hay que identificar que tenemos un evento para cuando también se haga para las facturas (xmlFile.Contains("Evento")).
                    if (_modoOperacion.Equals(eModoOperacion.Eventos) && this.Config.FirmarDocumento == true)
                    {
                        // The generated event XML is read back as EventoType and wrapped in a
                        // RegistroEvento with version Item10. Verifactu is replaced with that
                        // wrapper, which is serialized to a new temporary file and signed with
                        // "Evento" as the signature node.
                        using (var reader = new StreamReader(_xmlFile))
                        {
                            try
                            {
                                // Deserialize the XML
                                var serializer = new XmlSerializer(typeof(Entities.XSDGenerated.V1_0.EventosSIF.EventoType));
                                var evento = (Entities.XSDGenerated.V1_0.EventosSIF.EventoType)serializer.Deserialize(reader);

                                // Convertir a RegistroEvento porque EL <Evento> que esperan como nodo raiz es in <RegistroEvento>
                                var result = new Entities.XSDGenerated.V1_0.EventosSIF.RegistroEvento()
                                {
                                    IDVersion = Entities.XSDGenerated.V1_0.EventosSIF.VersionType.Item10,
                                    Evento = evento
                                    
                                };

                                this.Verifactu = result;

                                // then serialize it
                                string xmlFileRequest = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xml");
                                File.Copy(_xmlFile, xmlFileRequest);

                                this.GenerateXML(xmlFileRequest);

                                NotificarProgreso("Firmando XML");
                                haveResult = SignatureXML(xmlFileRequest, UsarBase64, ref _signatureString, ref inBase64_signature, "Evento");
                                signedFileToProcess = CallaBex.Verifactu.Tools.SignatureXML.FilesXsig;
                            }
                            catch (Exception e)
                            {
                                signedFileToProcess = _xmlFile;
                                haveResult = false;
                                InfoError = ErrorManagement.ErrorDeFirma("No se ha podido firmar el evento", e);
                            }
                        }
                    }
                    else
                    {
                        // Unsigned modes (Operacion, Consulta, or signing disabled) process the
                        // plain XML.
                        signedFileToProcess = _xmlFile;
                    }
                    
                }

                // Output differs by format. In base64 mode the encoded text is written to
                // OutputFileName and, unless DeleteFiles is set, the signed XML is kept next to
                // it. For example, "out\fact.xml" gives "out\fact_Original.xml". An existing
                // target is deleted first, because File.Copy does not overwrite.
                if (haveResult)
                {
                    if (UsarBase64)
                    {
                        try
                        {
                            _stringInBase64 = inBase64_signature;
                            // Nothing is written without an output name or a signed file, but the
                            // base64 string is still exposed through GetStringBase64.
                            if (_outputFileName.Length > 0 && CallaBex.Verifactu.Tools.SignatureXML.FilesXsig.Length > 0)
                            {
                                // salvem el fitxer de resultat en formato base64.
                                // Guardar el archivo XML.
                                if (File.Exists(_outputFileName))
                                {
                                    File.Delete(_outputFileName);
                                }
                                File.WriteAllText(_outputFileName, _stringInBase64);

                                if (!this.Config.DeleteFiles)
                                {
                                    // Construir el nombre del archivo Original
                                    string ext = Path.GetExtension(_outputFileName);
                                    string fileNameOriginal = Path.Combine(Path.GetDirectoryName(_outputFileName) ?? "", Path.GetFileNameWithoutExtension(_outputFileName) + "_Original" + ext);
                                    if (File.Exists(fileNameOriginal))
                                    {
                                        File.Delete(fileNameOriginal);
                                    }
                                    File.Copy(CallaBex.Verifactu.Tools.SignatureXML.FilesXsig, fileNameOriginal);

                                    haveResult = true;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            haveResult = false;
                            InfoError = ErrorManagement.ErrorDeFirma("No se ha podido crear archivo XML original despues de firmarlo", e);
                        }
                    }
                    else
                    {
                        // Without Base64, the plain or signed XML is copied to OutputFileName
                        // when one was given, replacing any earlier file.
                        try
                        {
                            if (_outputFileName.Length > 0)
                            {
                                if (File.Exists(_outputFileName))
                                {
                                    File.Delete(_outputFileName);
                                }
                                File.Copy(signedFileToProcess, _outputFileName);
                            }
                        }
                        catch (Exception e)
                        {
                            haveResult = false;
                            InfoError = ErrorManagement.ErrorDeXml("No se ha podido copiar el documento XML", e);
                        }
                    }
                    if (haveResult)
                    {

                        NotificarProgreso("Validación del XML");
                        // Validation runs on the file that will be sent, signed or plain.
                        // Xml.Error replaces InfoError, which clears any earlier error when
                        // validation succeeds.
                        haveResult = Xml.ValidateXml(signedFileToProcess, versionXSd.ToString(), _modoOperacion);
                        InfoError = Xml.Error;
                        if (haveResult)
                        {
                            TraceUtils.TraceInfo(string.Format("El modo de operacion es: {0}", this._modoOperacion));
                            // The hash is computed again from the COM fields for Registro and
                            // Eventos, and a null result fails the run.
                            if (_modoOperacion.Equals(eModoOperacion.Registro) || _modoOperacion.Equals(eModoOperacion.Eventos))
                            {
                                NotificarProgreso("Generando ID");
                                _stringVerifactu = CreateIdentifyForCertifiedInvoice();
                                haveResult = (_stringVerifactu != null);

                                // The QR is built only for alta records. Anulación records and
                                // events stop after the hash.
                                if (haveResult && !isAnulaVerifactu && !_modoOperacion.Equals(eModoOperacion.Eventos))
                                {
                                    NotificarProgreso("Generando QR");
                                    _stringQR = CreateIdentifyQR();
                                    haveResult = (_stringQR != null);
                                }
                            }
                        }
                        else
                        {
                            TraceUtils.TraceInfo("Validación del XML no ha ido muy bien...");
                        }
                        if (haveResult)
                        {
                            // Only Operacion and Consulta are sent, and only when sending is not
                            // deferred. Registro and Eventos modes are never sent from here.
                            if (ModoOperacionConEnvio(_modoOperacion))
                            {
                                if (!this.Config.EnvioDiferido)
                                {
                                    if (haveResult)
                                    {
                                        NotificarProgreso("Envio");
                                        if (this.Config.SendFact == null)
                                        {
                                            InfoError = ErrorManagement.ErrorDeConfiguracion("No se ha configurado el objeto Config.SendFact");
                                            haveResult = false;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Construir el nombre del archivo _Send
                                                string ext = Path.GetExtension(_outputFileName);
                                                // The send copy sits next to the output file. For
                                                // example, "out\fact.xml" gives "out\fact_Send.xml".
                                                // Send then wraps this copy and deletes it.
                                                this.Config.SendFact.XmlFact = Path.Combine(Path.GetDirectoryName(_outputFileName) ?? "", Path.GetFileNameWithoutExtension(_outputFileName) + "_Send" + ext);
                                                File.Copy(signedFileToProcess, this.Config.SendFact.XmlFact);
                                                haveResult = Send();
                                            }
                                            catch (Exception e)
                                            {
                                                // Without an output name, or with a sent copy left
                                                // from an earlier run, the copy fails and is reported.
                                                haveResult = false;
                                                InfoError = ErrorManagement.ErrorDeXml("No se ha podido copiar el documento XML", e);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The signed and temporary XML files are removed whether or not the run succeeded.
                // File.Exists returns false for a null path, and delete errors are ignored.
                try
                {
                    if (File.Exists(CallaBex.Verifactu.Tools.SignatureXML.FilesXsig))
                    { File.Delete(CallaBex.Verifactu.Tools.SignatureXML.FilesXsig); }

                    if (File.Exists(_xmlFile))
                    { File.Delete(_xmlFile); }
                }
                catch
                {
                    // dont do nothing
                }
            }
            else
            {
                // InfoError already holds the serialization error, or stays null when no entity
                // was set.
                TraceUtils.TraceInfo("GenerateXML no ha ido muy bien...");
            }
            return haveResult;
        }

        /// <summary>
        /// Attachments are merged only in Operacion mode, which is a full system record, and only
        /// when FilesToAttachInFormatCE (the assigned array, or else FileListCE) has entries.
        /// </summary>
        private bool HayQueIncorporarFicheros()
        {
            string[] files = FilesToAttachInFormatCE;
            if (_modoOperacion.Equals(eModoOperacion.Operacion) && files != null && files.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Records already in the registration come first, and then each attached file's record is
        /// appended in list order. The whole array is replaced at the end, even when a missing file
        /// has set InfoError.
        /// </summary>
        private void IncorporarFicheros()
        {
            // Validar si hay posibles certificados a incorporar
            if(!HayQueIncorporarFicheros())
            {
                return;
            }

            // Attachments apply only when the entity is a full RegFactuSistemaFacturacion; any
            // other entity is left unchanged.
            if (this.Verifactu is Entities.XSDGenerated.V1_0.RegFactuSistemaFacturacion)
            {
                List<Entities.XSDGenerated.V1_0.RegistroFacturaType> registroFacturaType = new List<Entities.XSDGenerated.V1_0.RegistroFacturaType>();
                if (((Entities.XSDGenerated.V1_0.RegFactuSistemaFacturacion)this.Verifactu).RegistroFactura != null && ((Entities.XSDGenerated.V1_0.RegFactuSistemaFacturacion)this.Verifactu).RegistroFactura.Length > 0)
                {
                    registroFacturaType.AddRange(((Entities.XSDGenerated.V1_0.RegFactuSistemaFacturacion)this.Verifactu).RegistroFactura);
                }

                foreach (string itFile in FilesToAttachInFormatCE)
                {
                    // convertir el fichero
                    if (File.Exists(itFile))
                    {
                        bool deserializeSuccess = true;
                        string xmlRootAttribute = string.Empty;
                        XmlSerializerNamespaces rootNamespace = new XmlSerializerNamespaces();
                        rootNamespace.Add("sum1", "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd");

                        using (var reader = new StreamReader(itFile))
                        {
                            try
                            {
                                // Deserialize the XML
                                var serializer = new XmlSerializer(typeof(Entities.XSDGenerated.V1_0.RegistroFacturacionAltaType), xmlRootAttribute);
                                // Each file is first read as an alta record and wrapped in a
                                // RegistroFacturaType. Any failure only marks it for a second
                                // attempt as an anulación record.
                                var registroFacturacionAlta = (Entities.XSDGenerated.V1_0.RegistroFacturacionAltaType)serializer.Deserialize(reader);


                                Entities.XSDGenerated.V1_0.RegistroFacturaType registroFacturaTypeUnique = new Entities.XSDGenerated.V1_0.RegistroFacturaType()
                                {
                                    Item = registroFacturacionAlta
                                };

                                registroFacturaType.Add(registroFacturaTypeUnique);
                            }
                            catch
                            {
                                deserializeSuccess = false;
                            }
                        }
                        
                        if (!deserializeSuccess)
                        {
                            using (var reader = new StreamReader(itFile))
                            {
                                try
                                {
                                    // Deserialize the XML
                                    var serializer = new XmlSerializer(typeof(Entities.XSDGenerated.V1_0.RegistroFacturacionAnulacionType), xmlRootAttribute);
                                    var registroFacturacionAnulacion = (Entities.XSDGenerated.V1_0.RegistroFacturacionAnulacionType)serializer.Deserialize(reader);


                                    Entities.XSDGenerated.V1_0.RegistroFacturaType registroFacturaTypeUnique = new Entities.XSDGenerated.V1_0.RegistroFacturaType()
                                    {
                                        Item = registroFacturacionAnulacion
                                    };

                                    registroFacturaType.Add(registroFacturaTypeUnique);
                                    
                                    // The anulación record is added and the loop moves on to the
                                    // next file.
                                    continue;
                                }
                                catch ( Exception e)
                                {
                                    // A message mentioning position (2, 2) is reported as a likely
                                    // wrong format with the file name; any other failure reports
                                    // the exception text. Both rethrow as InvalidDataException,
                                    // which Generate does not catch.
                                    if ( e.Message.Contains("Error en el documento XML (2, 2)") ) {
                                        InfoError = ErrorManagement.ErrorDeXml("Fichero CE no válido, posible formato incorrecto: " + itFile);
                                    } else
                                    {
                                        InfoError = ErrorManagement.ErrorDeXml("Fichero CE no válido: " + e.Message);
                                    }                                    
                                    throw new InvalidDataException(InfoError.Detalle, e);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A missing file sets an error but the loop continues. Generate() then
                        // stops and reports this error.
                        InfoError = ErrorManagement.ErrorDeXml("Fichero CE no encontrado: " + itFile);
                    }
                }

                ((Entities.XSDGenerated.V1_0.RegFactuSistemaFacturacion)this.Verifactu).RegistroFactura = registroFacturaType.ToArray();


            }
        }

        /// <summary>
        /// Envia un fichero en el servidor definido en config
        /// </summary>
        /// <returns>True si no ha habido errores</returns>
        public bool Send()
        {
            // In deferred mode, SendFact.XmlFact names a file that was kept earlier. Configuration
            // and certificate are reloaded, and a "_Send" copy is written next to it,
            // base64-decoded when UsarBase64 is set. From Generate, XmlFact already names the
            // "_Send" copy.
            bool result = false;
            try
            {
                if (this.Config.EnvioDiferido)
                {
                    result = CreateConfig();

                    // Construir el nombre del archivo _Send
                    string fileNameOriginal = this.Config.SendFact.XmlFact;
                    string ext = Path.GetExtension(this.Config.SendFact.XmlFact);
                    this.Config.SendFact.XmlFact = Path.Combine(Path.GetDirectoryName(fileNameOriginal) ?? "", Path.GetFileNameWithoutExtension(fileNameOriginal) + "_Send" + ext);
                    if (UsarBase64)
                    {
                        File.WriteAllText(this.Config.SendFact.XmlFact, Xml.Base64Decode(fileNameOriginal));
                    }
                    else
                    {
                        File.WriteAllText(this.Config.SendFact.XmlFact, File.ReadAllText(fileNameOriginal));
                    }
                }
                // Sending goes ahead when not deferred, or when deferred and CreateConfig
                // succeeded. A failed reload in deferred mode skips the send and returns false.
                if ((this.Config.EnvioDiferido && result != false) || this.Config.EnvioDiferido == false)
                {

                    // Every mode except Consulta gets a SOAP envelope, written back over the same
                    // file before it is sent.
                    if (_modoOperacion!= eModoOperacion.Consulta)
                    {
                        // anadir Envelope
                        var file = Xml.AddSoapEnvelope(this.Config.SendFact.XmlFact);

                        File.WriteAllText(this.Config.SendFact.XmlFact, file);
                    }

                    // Sends with the certificate loaded by ValidateCert. An error from the service
                    // replaces InfoError, and the response is then not parsed.
                    result = SendService.Send(certficado, this.Config.SendFact.XmlFact, this.Config.SendFact.Host);
                    if (SendService.Error != null)
                    {
                        InfoError = SendService.Error;
                        
                    }
                    else
                    {
                        try
                        {
                            string responseString = SendService.MsgResponse;

                            // setup result
                            if (_modoOperacion.Equals(eModoOperacion.Consulta))
                            {
                                RespuestaConsultaFactuSistemaFacturacionCom respinse = RespuestaConsultaFactuSistemaFacturacion_Automapper.ComEntitiesAutoMapping(
                                    Xml.GenerateComFromResponseString(responseString, typeof(Entities.XSDGenerated.V1_0.RespuestaConsultaFactuSistemaFacturacionType)) as
                                    Entities.XSDGenerated.V1_0.RespuestaConsultaFactuSistemaFacturacionType
                                );

                                _respuestaConsultaCom = respinse;
                            }
                            else
                            {
                                RespuestaRegFactuSistemaFacturacionCom respinse = RespuestaRegFactuSistemaFacturacion_Automapper.ComEntitiesAutoMapping(
                                    Xml.GenerateComFromResponseString(responseString, typeof(Entities.XSDGenerated.V1_0.RespuestaRegFactuSistemaFacturacionType)) as
                                    Entities.XSDGenerated.V1_0.RespuestaRegFactuSistemaFacturacionType
                                );

                                _respuestaEnvioCom = respinse;
                            }

                        }
                        catch (Exception e)
                        {
                            InfoError = ErrorManagement.ErrorDeEnvio("Error al deserializar la respuesta de la AEAT" + Environment.NewLine + e.Message);
                            result = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result = false;
                InfoError = ErrorManagement.ErrorDeEnvio("No se ha podido cargar servicio de envío." + Environment.NewLine + e.Message);
            }
            // The "_Send" file is removed on every path, including failures. In deferred mode the
            // original stored file is kept. Delete errors are ignored.
            try
            {
                if (File.Exists(this.Config.SendFact.XmlFact))
                {
                    File.Delete(this.Config.SendFact.XmlFact);
                }

            }
            catch
            {
                // dont do nothing
            }

            return result;
        }

        /// <summary>
        /// Operacion and Consulta are the only modes that Generate sends.
        /// </summary>
        private bool ModoOperacionConEnvio(eModoOperacion modo)
        {
            if (modo == eModoOperacion.Operacion || modo == eModoOperacion.Consulta )
            {
                return true;
            }
            else { return false; }
        }


        /// <summary>
        /// Drops all held objects. Setting VerifactuCom to null disposes a stored
        /// RegFactuSistemaFacturacionCom through its setter. It then forces a collection and waits
        /// for finalizers, and any exception is swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_messages != null)
                {
                    _messages.Clear();
                    _messages = null;
                }
                if (this.Verifactu != null)
                {
                    this.Verifactu = null;
                }
                if (this.VerifactuCom != null)
                {
                    this.VerifactuCom = null;
                }
                if (_config != null)
                {
                    _config = null;
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception)
            {
            }
        }
    }
}
