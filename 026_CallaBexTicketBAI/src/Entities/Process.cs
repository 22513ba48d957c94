/*
 * Turns a COM-supplied invoice, annulation, correction or Osatu object into a TicketBAI XML file,
 * signs it unless it is a correction or Osatu document, validates it, builds the TBAI identifier
 * and QR URL, and can send it. GenerateCom drives the run. CreateConfig loads the configuration
 * and the certificate. The runtime type of the stored COM object picks the operation kind and
 * territory, ConvertTicketBaiCom maps it to an XSD entity and schema version, and Generate writes,
 * signs, validates and optionally sends it. The steps pass state through shared fields, chiefly
 * _msgError, which each step overwrites with a "code | detail" string and which MsgError
 * translates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Web;
using CallaBex.ERP.SignXAdES;
using CallaBex.TicketBAI.Entities.ComModel.Annulation.V1_0;
using CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Entities.ComModel.Osatu.V1_0;
using CallaBex.TicketBAI.Entities.Mapping;
using CallaBex.TicketBAI.Entities.Mapping.Annulation;
using CallaBex.TicketBAI.Entities.Mapping.Annulation.V1_0;
using CallaBex.TicketBAI.Entities.Mapping.Annulation.V1_2_2;
using CallaBex.TicketBAI.Entities.Mapping.Invoice.V1_0;
using CallaBex.TicketBAI.Entities.Mapping.Invoice.V1_2_2;
using CallaBex.TicketBAI.Entities.Mapping.Osatu.V1_2_2;
using CallaBex.TicketBAI.Entities.XSDGenerated.Invoice.V1_2_2;
using CallaBex.TicketBAI.Interfaces.Entities;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Annulation.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Osatu.V1_0;
using CallaBex.TicketBAI.Tools;

namespace CallaBex.TicketBAI.Entities
{
    /// <summary>
    ///   <para>Implementación de componente de creación de fichero XML TicketBAI.</para>
    ///   <para>Genera el XML a partir de un objeto COM de factura y uno de configuración. </para>
    /// </summary>
    /// <remarks>
    ///   <para>En el software de facturación se creará un objeto de tipo TicketBaiCom que representa a la factura y el objeto de tipo Config que contiene la configuración general.</para>
    ///   <para>A continuación se creará un objeto de esta clase que recibirá ambos objetos</para>
    ///   <para>Una vez compuestos y configurados los objetos .GenerateCom generará el XML.</para>
    ///   <para>El XML generado quedará disponible en base64 en la propiedad GetStringBase64</para>
    /// </remarks>
    [ComVisible(true)]
    [Guid("2386E5C7-2422-435B-A9CC-6F0307DB8454")]
    [ProgId("CallaBex_TicketBAI.Process")]
    [ComSourceInterfaces(typeof(IProcess))]
    [ClassInterface(ClassInterfaceType.None)]
    [ExcludeFromCodeCoverage]
    public class Process : IProcess

    {
        /// <summary>
        /// Raw signature text from the signing tool. CreateIdentifyTBAY takes its first 13
        /// characters, so signing must fill it before the identifier is built.
        /// </summary>
        private string _signatureString = "";
        /// <summary>
        /// When non-empty, Generate writes the base64 result here and derives the "_Original" and
        /// "_Send" file names from it.
        /// </summary>
        private string _outputFileName = "";
        private string _stringInBase64 = "";
        private string _stringTBAI = "";
        private string _stringQR = "";
        private string _msgError = "";
        /// <summary>
        /// Schema version tag ("1-0" or "1-2") chosen by ConvertTicketBaiCom and passed to XML
        /// validation.
        /// </summary>
        private string versionXSd = "";
        /// <summary>
        /// Territory code kept as a string. It selects the error text in MsgError, decides whether
        /// Generate sends ("2" or "4") and whether the QR URL gets an id parameter ("2", "3" or
        /// "4"). It stays "0" until GenerateCom or Send sets it.
        /// </summary>
        private string _territorio = "0";
        private object _ticketBai;
        /// <summary>
        /// The single slot behind all five typed COM properties, so setting any of them replaces
        /// whatever was stored through another.
        /// </summary>
        private object _ticketBaiCom;
        /// <summary>
        /// Filled by ValidateCert and used by Send to authenticate the request.
        /// </summary>
        private X509Certificate2 certficado;
        private CallaBex.TicketBAI.Interfaces.Entities.IConfig _config;
        private ITicketBaiResponseCom _respuestaEnvioCom;
        private List<string> _messages;
        private ProgressBarStatus _progressBar;
        /// <summary>
        /// Operation kind chosen in GenerateCom. Generate reads its flags to decide on signing,
        /// fingerprint and QR.
        /// </summary>
        private TipoOperacionComponente TipoOperacion;

        /// <summary>
        /// Respuesta del servicio de envío de facturas cuando lo hay
        /// </summary>
        public ITicketBaiResponseCom TicketBaiResponseCom
        {
            // Stays null until Send receives an answer that maps without error.
            get { return _respuestaEnvioCom; }
        }

        /// <summary>
        ///   <para>Propiedad para asignar y obtener el valor del objeto factura de entidad formal.</para>
        /// </summary>
        /// <remarks>
        ///   <para>Contendrá el TicketBai formal mapeado a partir del objeto TicketBaiCom</para>
        /// </remarks>
        public object TicketBai
        {
            get { return _ticketBai; }
            set
            {
                // The previous entity is only dropped, not disposed, unlike the COM object setter
                // below.
                if (_ticketBai != null)
                {
                    _ticketBai = null;
                }
                _ticketBai = value;
            }
        }

        /// <summary>
        ///   <para>Propiedad privada para asignar y obtener el valor del objeto factura de entidad COM.</para>
        /// </summary>
        private object TicketBaiCom
        {
            get { return _ticketBaiCom; }
            set
            {
                // This class owns the stored COM object. A previous IDisposable value is disposed
                // before the new one is stored, and Dispose releases it through this same setter.
                if (_ticketBaiCom is IDisposable)
                {
                    ((IDisposable) _ticketBaiCom).Dispose();
                    _ticketBaiCom = null;
                }
                _ticketBaiCom = value;
            }
        }

        public ITicketBaiCom_V1_0 TicketBaiCom_V1_0
        {
            // Each typed getter casts the shared slot, so reading one that doesn't match the
            // stored object throws InvalidCastException. The setters go through TicketBaiCom, so
            // the disposal rule applies to them as well.
            get { return (ITicketBaiCom_V1_0) _ticketBaiCom; }
            set { TicketBaiCom = value; }
        }


        public ISubsanacionModificacionTicketBaiCom_V1_0 SubsanacionModificacionTicketBaiCom_V1_0
        {
            get { return (ISubsanacionModificacionTicketBaiCom_V1_0) _ticketBaiCom; }
            set { TicketBaiCom = value; }
        }


        public IAnulaTicketBaiCom_V1_0 AnulaTicketBaiCom_V1_0
        {
            get { return (IAnulaTicketBaiCom_V1_0) _ticketBaiCom; }
            set { TicketBaiCom = value; }
        }

        public ISubsanacionAnulacionTicketBaiCom_V1_0 SubsanacionAnulacionTicketBaiCom_V1_0
        {
            get { return (ISubsanacionAnulacionTicketBaiCom_V1_0) _ticketBaiCom; }
            set { TicketBaiCom = value; }
        }

        public IOsatuTicketBAICom OsatuTicketBAICom_V1_0
        {
            get { return (IOsatuTicketBAICom) _ticketBaiCom; }
            set { TicketBaiCom = value; }
        }

        /// <summary>
        ///   <para>Propiedad para asignar y obtener el objeto de configuración.</para>
        /// </summary>
        public CallaBex.TicketBAI.Interfaces.Entities.IConfig Config
        {
            get { return _config; }
            set { _config = value; }
        }


        /// <summary>
        /// Devuelve la contenido de la firma como string
        /// </summary>
        public string SignatureString
        {
            get { return _signatureString; }
        }

        /// <summary>
        /// Devuelve el nombre del fichero de salida
        /// </summary>
        public string OutputFileName
        {
            get { return _outputFileName; }
            set { _outputFileName = value; }
        }

        /// <summary>
        ///   <para>Devuelve el XML generado convertido a base64.</para>
        /// </summary>
        public string GetStringBase64
        {
            get { return _stringInBase64; }
        }

        /// <summary>
        ///   <para>Devuelve la cadena Id del fichero TicketBAI que es necesaria para generar la url del Bizkaibai.</para>
        /// </summary>
        public string GetStringTBAI
        {
            get { return _stringTBAI; }
        }

        /// <summary>
        ///   <para>Devuelve la URL del QR.</para>
        /// </summary>
        public string GetStringQR
        {
            get { return _stringQR; }
        }

        /// <summary>
        ///   <para>Devuelve cadena de error (el bizkaibai)</para>
        /// </summary>
        public string MsgError
        {
            get
            {
                var ret = _msgError;
                if (_msgError != null)
                {
                    // A bare four-digit code before the bar gets a one-digit prefix: "1" when the
                    // COM object is exactly TicketBaiCom or nothing is stored, "2" otherwise. For
                    // "2004 |" the bar is at index 5 and Substring(0, 4) is "2004", so it becomes
                    // "12004 |" or "22004 |". The prefix is written back to _msgError, and a
                    // five-digit code fails the length check, so later reads don't prefix it
                    // again.
                    if (_msgError.IndexOf("|") > 0 &&
                        _msgError.Substring(0, _msgError.IndexOf("|") - 1).Trim().Length == 4)
                    {
                        if (_ticketBaiCom != null)
                        {
                            _msgError = (_ticketBaiCom.GetType() == typeof(TicketBaiCom)
                                ? "1"
                                : "2") + _msgError;
                        }
                        else
                        {
                            _msgError = "1" + _msgError;
                        }
                    }

                    // Every non-null message, whether prefixed or not and including an empty one,
                    // goes through ErrorManagement.GetError together with the current territory.
                    ret = ErrorManagement.GetError(_msgError, _territorio);
                }
                return ret;
            }
        }

        /// <summary>
        ///   <para>Función principal de la clase.</para>
        /// </summary>
        public bool GenerateCom()
        {
            var ret = false;

            // The progress window stays open for the whole run and is closed at the end. Generate
            // updates it, so Generate relies on it existing.
            _progressBar = new ProgressBarStatus();
            _progressBar.Show("TicketBAI", "Proceso:", "Cargando configuración", "");
            // A failed configuration load leaves ret false, so mapping and generation are skipped,
            // but the type dispatch below still runs.
            ret = CreateConfig(); // Lee la configuración
            // The checks use "is" and are tested in this order; a null or unrecognised object gets
            // "2004 |". The territory is read from the document's issuer, except for Osatu, where
            // it comes from the send configuration.
            if (_ticketBaiCom is OsatuTicketBAICom)
            {
                TipoOperacion = new OperacionOsatu();
                _territorio = _config.SendFact.Territorio;
            }
            else if (_ticketBaiCom is AnulaTicketBaiCom)
            {
                TipoOperacion = new OperacionAnulacion();
                _territorio = AnulaTicketBaiCom_V1_0.IDFactura.Emisor.Territorio;
            }
            else if (_ticketBaiCom is SubsanacionAnulacionTicketBaiCom)
            {
                TipoOperacion = new OperacionZuzenduAnulacion();
                _territorio = SubsanacionAnulacionTicketBaiCom_V1_0.IDFactura.Emisor.Territorio;
            }
            else if (_ticketBaiCom is SubsanacionModificacionTicketBaiCom)
            {
                TipoOperacion = new OperacionZuzenduFactura();
                _territorio = SubsanacionModificacionTicketBaiCom_V1_0.Sujetos.Emisor.Territorio;
            }
            else if (_ticketBaiCom is TicketBaiCom)
            {
                TipoOperacion = new OperacionFactura();
                _territorio = TicketBaiCom_V1_0.Sujetos.Emisor.Territorio;
            }
            else
            {
                _msgError = "2004 |";
                ret = false;
            }

            if (ret)
            {
                _progressBar.UpdateMessage("TicketBAI", "Proceso:", "Mapeo de campos", "");
                ret = ConvertTicketBaiCom(); // Mapea el objeto COM al objeto entidad
            }
            if (ret)
            {
                ret = Generate(); // Genera y firma el XML
            }

            // MsgError is read twice here. Only the first read changes _msgError through its
            // prefix step, so the traced text is the translation of the prefixed code.
            if (MsgError != null)
            {
                TraceUtils.TraceError(MsgError);
            }
            _progressBar.Close();
            return ret;
        }


        /// <summary>
        /// Convierte la factura com a una factura con formato TicketBAI
        /// </summary>
        /// <returns>True si operación correcta False si hubo error </returns>
        private bool ConvertTicketBaiCom()
        {
            var ret = false;
            string errorString = null;
            try
            {
                // Each supported type is matched by its exact runtime type, and the version string
                // in its header picks the mapper and the schema tag. For example, invoice version
                // "1.2" uses the V1_2_2 mapper and is validated against "1-2".
                if (_ticketBaiCom.GetType() == typeof(TicketBaiCom))
                {
                    switch (TicketBaiCom_V1_0.Cabecera.IDVersionTBAI)
                    {
                        case "1.0":
                            TicketBai = Mapping.Invoice.V1_0.TicketBaiAutomapper.EntitiesAutoMapping(TicketBaiCom_V1_0);
                            errorString = Mapping.Invoice.V1_0.TicketBaiAutomapper.MsgError;
                            versionXSd = "1-0";
                            break;
                        case "1.2":
                            TicketBai = Mapping.Invoice.V1_2_2.TicketBaiAutomapper.EntitiesAutoMapping(TicketBaiCom_V1_0);
                            errorString = Mapping.Invoice.V1_2_2.TicketBaiAutomapper.MsgError;
                            versionXSd = "1-2";
                            break;

                        // Unsupported version: the code is stored and the success check below is
                        // skipped, so the method returns false.
                        default:
                            _msgError = "2004 |";
                            ret = false;
                            break;
                    }
                }

                if (_ticketBaiCom.GetType() == typeof(AnulaTicketBaiCom))
                {
                    switch (AnulaTicketBaiCom_V1_0.Cabecera.IDVersionTBAI)
                    {
                        case "1.0":
                            TicketBai = Mapping.Annulation.V1_0.AnulaTicketBaiAutomapper.EntitiesAutoMapping(AnulaTicketBaiCom_V1_0);
                            errorString = Mapping.Annulation.V1_2.AnulaTicketBaiAutomapper.MsgError;
                            versionXSd = "1-0";
                            break;
                        case "1.2":
                            TicketBai = Mapping.Annulation.V1_2_2.AnulaTicketBaiAutomapper.EntitiesAutoMapping(AnulaTicketBaiCom_V1_0);
                            errorString = Mapping.Annulation.V1_2_2.AnulaTicketBaiAutomapper.MsgError;
                            versionXSd = "1-2";
                            break;

                        default:
                            _msgError = "2004 |";
                            ret = false;
                            break;
                    }
                }

                if (_ticketBaiCom.GetType() == typeof(SubsanacionModificacionTicketBaiCom))
                {
                    // Corrections accept only header version "1.0" but are validated against the
                    // "1-2" schema.
                    if (SubsanacionModificacionTicketBaiCom_V1_0.Cabecera.IDVersion == "1.0")
                    {
                        TicketBai = ZuzenduAltaAutomapper.EntitiesAutoMapping(SubsanacionModificacionTicketBaiCom_V1_0);
                        errorString = ZuzenduAltaAutomapper.MsgError;
                        versionXSd = "1-2";
                    }
                    else
                    {
                        _msgError = "2004 |";
                        ret = false;
                    }
                }

                if (_ticketBaiCom.GetType() == typeof(SubsanacionAnulacionTicketBaiCom))
                {
                    if (SubsanacionAnulacionTicketBaiCom_V1_0.Cabecera.IDVersion == "1.0")
                    {
                        TicketBai = ZuzenduBajaAutomapper.EntitiesAutoMapping(SubsanacionAnulacionTicketBaiCom_V1_0);
                        errorString = ZuzenduBajaAutomapper.MsgError;
                        versionXSd = "1-2";
                    }
                    else
                    {
                        _msgError = "2004 |";
                        ret = false;
                    }
                }

                if (_ticketBaiCom.GetType() == typeof(OsatuTicketBAICom))
                {
                    // Osatu compares against an enum member rather than a string. Any other value
                    // is rejected with "2004 |".
                    if (OsatuTicketBAICom_V1_0.Cabecera.IDVersionTBAI == CallaBex.TicketBAI.Interfaces.Entities.ComModel.Osatu.V1_0.IDVersionEnum.item10)
                    {
                        TicketBai = OsatuTicketBaiAutomapper.EntitiesAutoMapping(OsatuTicketBAICom_V1_0);
                        errorString = OsatuTicketBaiAutomapper.MsgError;
                        versionXSd = "1-2";
                    }
                    else
                    {
                        _msgError = "2004 |";
                        ret = false;
                    }
                }

                // Success is judged only while _msgError is still null or empty, so a message left
                // by an earlier step also makes the method return false. A null entity takes the
                // mapper's error when it gave one, otherwise "2003 |".
                if (string.IsNullOrEmpty(_msgError))
                {
                    ret = TicketBai != null;
                    if (!ret)
                    {
                        _msgError = errorString == null ? "2003 |" : errorString;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                // Exceptions, including those from a null header, end as code 2003 followed by the
                // exception text.
                _msgError = "2003 | Exception: " + ex.Message;
            }
            return ret;
        }


        /// <summary>
        /// Genera el XML con los datos de la entidad formal, lo firma y crea los códigos Qr y la huella TBAI
        /// </summary>
        public bool Generate()
        {
            var ret = false;
            string xmlFile = null;
            // Clears earlier messages so the checks below see only this method's outcome. It
            // relies on _progressBar, TipoOperacion, versionXSd and _config being set by
            // GenerateCom, ConvertTicketBaiCom and CreateConfig, so it works only after those have
            // run.
            _msgError = null;
            // A unique temporary file for each call, deleted in the cleanup at the end.
            xmlFile = Path.GetTempPath() + "\\" + Guid.NewGuid() + ".xml";
            _progressBar.UpdateMessage("TicketBAI", "Proceso:", "Generando XML", "");
            ret = GenerateXML(xmlFile);
            if (ret)
            {
                var xmlFileToSend = "";
                var auxXmlSignatureBase64 = "";

                // Corrections and Osatu documents are not signed: the plain XML is both sent and
                // encoded. All other operations send the signed file whose path the signing tool
                // exposes in FilesXsig.
                if (TipoOperacion.EsOperacionZuzendu || TipoOperacion.EsOperacionOsatu)
                {
                    xmlFileToSend = xmlFile;
                    auxXmlSignatureBase64 = Xml.ConvertToBase64(xmlFile);
                }
                else
                {
                    _progressBar.UpdateMessage("TicketBAI", "Proceso:", "Firmando XML", "");

                    // Fills _signatureString by reference; CreateIdentifyTBAY later reads it
                    // through SignatureString.
                    ret = SignatureXML(xmlFile, ref _signatureString, ref auxXmlSignatureBase64);
                    xmlFileToSend = CallaBex.TicketBAI.Tools.SignatureXML.FilesXsig;
                }

                if (ret)
                {
                    try
                    {
                        _stringInBase64 = auxXmlSignatureBase64;
                        // The output is written only when a file name was given, and it holds the
                        // base64 text rather than the XML.
                        if (_outputFileName.Length > 0 && xmlFileToSend.Length > 0)
                        {
                            if (File.Exists(_outputFileName))
                            {
                                File.Delete(_outputFileName);
                            }
                            File.WriteAllText(_outputFileName, _stringInBase64);

                            #region Guarda copia del XML generado

                            // With DeleteFiles off, the sent XML is also kept beside the output
                            // with "_Original" before the extension, so "fact.txt" gives
                            // "fact_Original.txt". An existing copy is deleted first because
                            // File.Copy does not overwrite by default.
                            if (!_config.DeleteFiles)
                            {
                                var fileExtension = Path.GetExtension(_outputFileName);
                                var noExtFileName = Path.Combine(Path.GetDirectoryName(_outputFileName) ?? "",
                                                                 Path.GetFileNameWithoutExtension(_outputFileName) +
                                                                 "_Original" + fileExtension);
                                if (File.Exists(noExtFileName))
                                {
                                    File.Delete(noExtFileName);
                                }

                                File.Copy(xmlFileToSend, noExtFileName);
                                ret = true;
                            }

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        ret = false;
                        _msgError = "3003 | Exception: " + ex.Message;
                    }

                    if (ret)
                    {
                        _progressBar.UpdateMessage("TicketBAI", "Proceso:", "Validación del XML", "");
                        // Validates the file that is actually sent against the chosen schema
                        // version. The validator's message replaces _msgError even on success.
                        ret = CallaBex.TicketBAI.Tools.Xml.ValidateXml(xmlFileToSend, versionXSd, TipoOperacion);
                        _msgError = CallaBex.TicketBAI.Tools.Xml.MsgError;

                        // Of the operation kinds GenerateCom chooses, only OperacionFactura sets
                        // these two flags. The QR URL embeds the identifier, so the identifier
                        // must be built first.
                        if (ret && TipoOperacion.RequiereHuella)
                        {
                            _progressBar.UpdateMessage("TicketBAI", "Proceso:", "Generando ID", "");
                            _stringTBAI = CreateIdentifyTBAY();
                            ret = _stringTBAI != null;
                        }

                        if (ret && TipoOperacion.RequiereQR)
                        {
                            _progressBar.UpdateMessage("TicketBAI", "Proceso:", "Generando QR", "");
                            _stringQR = CreateIdentifyQR();
                            ret = _stringQR != null;
                        }

                        // Immediate sending happens only when sending is not deferred and the
                        // territory is "4" or "2". For other territories the method ends after
                        // validation and returns true.
                        if (ret && Config.EnvioDiferido == false)
                        {
                            if (ret)
                            {
                                if (_territorio == "4" || _territorio == "2")
                                {
                                    _progressBar.UpdateMessage("TicketBAI", "Proceso:", "Envio", "");
                                    if (Config.SendFact == null)
                                    {
                                        _msgError = "1003 |";
                                        ret = false;
                                    }
                                    else
                                    {
                                        Config.SendFact.Territorio = _territorio;
                                        // The copy to send sits beside the output with "_Send"
                                        // before the extension, for example "fact_Send.txt"; Send
                                        // deletes it when it is done.
                                        var fileExtension = Path.GetExtension(_outputFileName);

                                        Config.SendFact.XmlFact = Path.Combine(Path.GetDirectoryName(_outputFileName) ?? "",
                                                                               Path.GetFileNameWithoutExtension(_outputFileName) +
                                                                               "_Send" + fileExtension);
                                        File.Copy(xmlFileToSend, Config.SendFact.XmlFact);

                                        ret = Send();
                                    }
                                }
                            }
                        }
                    }
                }

                // Once the XML has been generated, the temporary and signed files are removed here
                // whatever happened after that step. Deletion errors are ignored.
                try
                {
                    if (File.Exists(xmlFileToSend))
                    {
                        File.Delete(xmlFileToSend);
                    }
                    if (File.Exists(xmlFile))
                    {
                        File.Delete(xmlFile);
                    }
                }
                catch
                {
                }
            }
            return ret;
        }

        /// <summary>
        ///   <para>Envia el fichero firmado al Bizkaibai</para>
        /// </summary>
        public bool Send()
        {
            var ret = false;
            try
            {
                // In deferred mode Send is called on its own, so it reloads the territory and the
                // configuration, including the certificate. The value of SendFact.XmlFact is
                // passed to Xml.Base64Decode, the result is written to a "_Send" path derived from
                // that value, and that path then replaces XmlFact.
                if (Config.EnvioDiferido)
                {
                    _territorio = _config.SendFact.Territorio;
                    ret = CreateConfig();

                    var xmlFile = Config.SendFact.XmlFact;
                    var fileExtension = Path.GetExtension(Config.SendFact.XmlFact);
                    Config.SendFact.XmlFact = Path.Combine(Path.GetDirectoryName(Config.SendFact.XmlFact) ?? "",
                                                           Path.GetFileNameWithoutExtension(Config.SendFact.XmlFact) +
                                                           "_Send" + fileExtension);
                    File.WriteAllText(Config.SendFact.XmlFact, Xml.Base64Decode(xmlFile));
                }


                // In immediate mode the file is always sent; in deferred mode it is sent only when
                // the configuration reload succeeded.
                if ((Config.EnvioDiferido && ret != false) || !Config.EnvioDiferido)
                {
                    ret = SendService.Send(certficado, _config.SendFact.XmlFact, _config.SendFact.Host);
                    // The raw answer is stored in the configuration. If mapping it into the
                    // response object fails, the error is ignored and TicketBaiResponseCom keeps
                    // its previous value.
                    if (SendService.MsgAnswerRequest != "")
                    {
                        _config.SendFact.MsgAnswerRequest = SendService.MsgAnswerRequest;
                        try
                        {
                            _respuestaEnvioCom =
                                ticketBaiResponseAutomapper.EntitiesAutoMapping(
                                    Xml.GenerateComFromResponseString(SendService.MsgAnswerRequest) as
                                    TicketBaiResponse);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (SendService.MsgError != "")
                    {
                        // Hosts containing "anula" get the prefix "2" and all others "1", the same
                        // scheme MsgError applies to bare codes. A four-digit service code thus
                        // becomes five digits, so MsgError does not prefix it again.
                        _msgError = (_config.SendFact.Host.IndexOf("anula") >= 0 ? "2" : "1") + SendService.MsgError;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                _msgError = "9001 | Exception: " + ex.Message;
            }

            // The "_Send" file is removed in both modes whatever the result, and deletion errors
            // are ignored.
            try
            {
                if (File.Exists(Config.SendFact.XmlFact))
                {
                    File.Delete(Config.SendFact.XmlFact);
                }
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        ///   <para>Destructor del objeto.</para>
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
                if (TicketBai != null)
                {
                    TicketBai = null;
                }
                // Going through the property disposes the COM object when it implements
                // IDisposable.
                if (TicketBaiCom != null)
                {
                    TicketBaiCom = null;
                }
                if (_config != null)
                {
                    _config = null;
                }

                // Forces a collection and waits for pending finalizers before returning. Any
                // exception during this cleanup is swallowed.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Utilidad para establecer el valor del objeto de confguración
        /// </summary>
        private bool CreateConfig()
        {
            var ret = false;

            try
            {
                // Without a supplied configuration, one is loaded from ConfigFile and trace setup
                // is not run. A supplied configuration initialises tracing instead, and the trace
                // message replaces _msgError.
                if (_config == null)
                {
                    _config = new ConfigFile().CreateConfig();
                    ret = _config != null;
                    if (!ret)
                    {
                        _msgError = "1001 |";
                    }
                }
                else
                {
                    ret = TraceUtils.InitializeTraceSource(_config);
                    _msgError = TraceUtils.MsgError;
                }

                // The certificate is checked in both cases, so a missing certificate makes
                // configuration fail with code 1004.
                if (ret)
                {
                    ret = ValidateCert();
                }
            }
            catch (Exception ex)
            {
                ret = false;
                _msgError = "1001 | Exception: " + ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Genera el XML TicketBAI en formato formal
        /// </summary>
        /// <param name="xmlFile">Nombre del fichero xml</param>
        private bool GenerateXML(string xmlFile)
        {
            var ret = false;

            try
            {
                // Serialises the entity by its runtime type, so one call handles every mapped
                // version. With no entity it returns false and leaves _msgError untouched.
                if (TicketBai != null)
                {
                    ret = Xml.GnerateXMLFile(TicketBai, TicketBai.GetType(), xmlFile);
                    _msgError = Xml.MsgError;
                }
            }
            catch (Exception ex)
            {
                ret = false;
                _msgError = "3001 | Exception: " + ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// Firma el fichero XML
        /// </summary>
        /// <param name="xmlFile">Nombre del fichero XML</param>
        /// <param name="signatureString">Devuelve la firma en formato string </param>
        /// <param name="inBase64">Devuelve el XML en base64</param>
        private bool SignatureXML(string xmlFile, ref string signatureString, ref string inBase64)
        {
            var ret = false;
            try
            {
                // The signing tool is configured through static properties, so every call
                // overwrites the settings left by the previous one. Generate later reads the
                // tool's FilesXsig result.
                CallaBex.TicketBAI.Tools.SignatureXML.FilesXml = xmlFile;
                CallaBex.TicketBAI.Tools.SignatureXML.Certificate = _config.Certificate;
                CallaBex.TicketBAI.Tools.SignatureXML.VersionXAd = _config.VersionXAd;
                CallaBex.TicketBAI.Tools.SignatureXML.CertificateStore = _config.CertificateStore;
                CallaBex.TicketBAI.Tools.SignatureXML.CertificateThumbprint = _config.CertificateThumbprint;
                CallaBex.TicketBAI.Tools.SignatureXML.CertificateFileName = _config.CertificateFileName;
                CallaBex.TicketBAI.Tools.SignatureXML.CertificatePassword = _config.CertificatePassword;
                CallaBex.TicketBAI.Tools.SignatureXML.SignatureAlgorithm = _config.SignatureAlgorithm;
                CallaBex.TicketBAI.Tools.SignatureXML.SigPolicyId_Description = _config.SigPolicyId_Description;
                CallaBex.TicketBAI.Tools.SignatureXML.SigPolicyId_Identifier = _config.SigPolicyId_Identifier;
                CallaBex.TicketBAI.Tools.SignatureXML.SigPolicyHash_DigestValue = _config.SigPolicyHash_DigestValue;

                signatureString = CallaBex.TicketBAI.Tools.SignatureXML.SignatureXml();
                // A null signature leaves ret false; otherwise the signed file named in FilesXsig
                // is encoded to base64.
                if (signatureString != null)
                {
                    inBase64 = Xml.ConvertToBase64(CallaBex.TicketBAI.Tools.SignatureXML.FilesXsig);
                    ret = inBase64 != null;
                    _msgError = Xml.MsgError;
                }
            }
            catch (Exception ex)
            {
                ret = false;
                _msgError = " 4001 | Exception: " + ex.Message;
            }

            // Any message from the signing tool overrides the result, even when a signature and
            // base64 text were produced.
            if (CallaBex.TicketBAI.Tools.SignatureXML.MsgError != null)
            {
                ret = false;
                _msgError = CallaBex.TicketBAI.Tools.SignatureXML.MsgError;
            }
            return ret;
        }

        /// <summary>
        /// Crea el Id de la factura basándose en el area CabeceraFactura de la Factura
        /// </summary>
        private string CreateIdentifyTBAY()
        {
            string result = null;
            string crc = null;
            try
            {
                // Reads the invoice-shaped COM object, so it only applies to OperacionFactura. The
                // result has the form TBAI-<first 9 NIF characters>-<issue date as ddMMyy>-<first
                // 13 signature characters>-<CRC>. A NIF shorter than 9 characters gives "6002 |".
                if (TicketBaiCom_V1_0.Sujetos.Emisor.NIF.Length >= 9)
                {
                    result = "TBAI-" + TicketBaiCom_V1_0.Sujetos.Emisor.NIF.Substring(0, 9);
                    result += "-";
                    // DateTime.Parse uses the current culture. A parse failure, or a signature
                    // shorter than 13 characters, throws and ends as code 6001.
                    var date = DateTime.Parse(TicketBaiCom_V1_0.Factura.CabeceraFactura.FechaExpedicionFactura);
                    result += date.ToString("ddMMyy");
                    result += "-";
                    result += SignatureString.Substring(0, 13);
                    result += "-";
                    // The CRC covers everything built so far, including the trailing dash. A CRC
                    // failure discards the whole identifier.
                    crc = CalculoCRC8.Calculate(result);
                    if (crc != null)
                    {
                        result += crc;
                    }
                    else
                    {
                        result = null;
                        _msgError = CalculoCRC8.MsgError;
                    }
                }
                else
                {
                    result = null;
                    _msgError = "6002 |";
                }
            }
            catch (Exception ex)
            {
                result = null;
                _msgError = "6001 | Exception: " + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Crea el codigo Qr con la URL del TicketBAI
        /// </summary>
        private string CreateIdentifyQR()
        {
            string result = null;
            string crc = null;
            try
            {
                // Starts from the configured base URL. Territories "2", "3" and "4" add the
                // URL-encoded TBAI identifier as id. Any other territory adds none, so the string
                // continues directly with "&s=".
                result = Config.UrlQR;
                switch (_territorio)
                {
                    case "2":
                        result += "?id=" + HttpUtility.UrlEncode(_stringTBAI);
                        break;
                    case "3":
                        result += "?id=" + HttpUtility.UrlEncode(_stringTBAI);
                        break;
                    case "4":
                        result += "?id=" + HttpUtility.UrlEncode(_stringTBAI);
                        break;
                }
                // Series, number and total are appended as their text, giving
                // base?id=<id>&s=<series>&nf=<number>&i=<total>. The CRC of that whole string is
                // then added as cr.
                result += "&s=" + TicketBaiCom_V1_0.Factura.CabeceraFactura.SerieFactura;
                result += "&nf=" + TicketBaiCom_V1_0.Factura.CabeceraFactura.NumFactura;
                result += "&i=" + TicketBaiCom_V1_0.Factura.DatosFactura.ImporteTotalFactura;
                crc = CalculoCRC8.Calculate(result);
                if (crc != null)
                {
                    result += "&cr=" + crc;
                }
                else
                {
                    result = null;
                    _msgError = CalculoCRC8.MsgError;
                }
            }
            catch (Exception ex)
            {
                result = null;
                _msgError = "7001 | Exception: " + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Obtiene un certificado válido
        /// </summary>
        private bool ValidateCert()
        {
            var ret = false;
            try
            {
                // With no certificate file configured, the certificate is looked up through
                // SignXAdES; otherwise it is loaded from the file with its password.
                if (_config.CertificateFileName == null)
                {
                    ISignXAdES signXAdES = new SignXAdES();

                    // CurrentUser_My is turned into a store name by splitting on '_', so
                    // "CurrentUser_My" gives "My". Any other store value leaves the SignXAdES
                    // default in place.
                    if (_config.CertificateStore == CertificateStore.CurrentUser_My)
                    {
                        signXAdES.CertificateStore = CertificateStore.CurrentUser_My.ToString().Split('_')[1];
                    }

                    // An empty or null thumbprint means the lookup uses the Certificate setting
                    // alone; otherwise the thumbprint is passed as well.
                    if (_config.CertificateThumbprint == "" || _config.CertificateThumbprint == null)
                    {
                        certficado = (X509Certificate2) signXAdES.GetX509Certificate(_config.Certificate);
                    }
                    else
                    {
                        certficado = (X509Certificate2) signXAdES.GetX509Certificate(_config.Certificate,
                                                                                     _config.CertificateThumbprint);
                    }
                }
                else
                {
                    certficado = new X509Certificate2(_config.CertificateFileName, _config.CertificatePassword);
                }


                // A null result is reported with code 1004, the same code used for lookup
                // exceptions.
                if (certficado == null)
                {
                    _msgError = "1004 | Exception: Certificate not found";
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                ret = false;
                _msgError = "1004 | Exception: " + ex.Message;
            }
            return ret;
        }
    }
}
