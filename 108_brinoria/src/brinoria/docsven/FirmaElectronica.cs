/*
 * Builds a Facturae electronic sales invoice as XML from a loaded invoice object. When the
 * platform is Propia it also signs the file with a XAdES certificate, can copy it to an .xsig file
 * and upload it to FACeB2B, and then links the file to the invoice's accounting entry.
 * _Generar_XML drives the run in order: validations, template selection, building the nested
 * Facturae objects, serializing them, editing the XML through the template, optional signing, and
 * the database link. The constructors load format, namespaces, output path and platform into
 * instance fields that every later step reads. Template values are resolved against a DataSet of
 * related tables and evaluated as a SELECT. A temporary ClaveLinea node ties each item to its
 * delivery-note line until it is removed before saving.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.empresa;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using CallaBex.ERP.SignXAdES;
using brinoria.txtbox;

namespace brinoria.docsven
{
    /// <summary>
    /// Instance fields carry state from one step of a run to the next: format, namespaces, output
    /// path, template tables, client IBAN and the FACeB2B flag. The nested classes further down
    /// define the shape that XmlSerializer writes.
    /// </summary>
    public class FirmaElectronica
    {
        /// <summary>
        /// The invoice being converted, read by every step. Only _PermiteGenerarFrae,
        /// _AddonsCambiarXml and the delivery helpers check it for null, so the other methods rely
        /// on the constructors having set it.
        /// </summary>
        private obveVanFRA _oFactura;
        /// <summary>
        /// Cache behind _lstEntregasClienteTipoIva. It is filled on the first read and never
        /// refreshed afterwards.
        /// </summary>
        private List<EntregasTipoIva> _prvEntregasClienteTipoIva;
        /// <summary>
        /// When true, Factura_Xsig copies the signed XML to an .xsig file, and that copy is the
        /// only route to the FACeB2B upload. Load_Firma_Electronica sets it from the document's
        /// data, or from the company when the document has none.
        /// </summary>
        protected bool _lXsig = false;
        /// <summary>
        /// Parties built by the FACeB2B check in PlantillaFacturaElectronicaExtensiones and reused
        /// by Load_Extensiones. Load_Extensiones rebuilds them if missing and sets the field back
        /// to null when it is done.
        /// </summary>
        private Parties _oPartfaceB2B;
        /// <summary>
        /// Set only by PlantillaFacturaElectronicaExtensiones, from the template's FACEB2B column.
        /// It then decides whether extensions are built and kept, whether AdministrativeCentres
        /// nodes are removed, and whether the .xsig file is uploaded.
        /// </summary>
        private bool _lFaceB2B = false;
        /// <summary>
        /// Payment method of the invoice header. FormaDePagoCliente loads it once and both
        /// bank-account checks reuse it.
        /// </summary>
        private FormaDePago _oFormaPago = null;
        /// <summary>
        /// Wizard mode. Errors are stored in _Error_Message instead of being shown in a message
        /// box, and PlantillaSeleccionar keeps a template passed to the constructor.
        /// </summary>
        private bool _bAsistente = false;
        /// <summary>
        /// Cache behind _Plantillas.
        /// </summary>
        private DataTable _oPlantillas = null;
        #region Variables y propiedades privadas

        /// <summary>
        /// The configuration flags below are read from global variables once, when the instance is
        /// created. Later changes to those globals are not seen by an existing instance.
        /// </summary>
        private bool _llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        private bool _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
        /// <summary>
        /// Decimals of the company currency, used to round the base backed out of discounted client
        /// deliveries.
        /// </summary>
        private int _lnDecimalesMonEmpresa = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private bool _llPVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PVerde"));
        private bool _llRecIvaInc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_RecIVAInc"));
        private bool _llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
        private bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        //Abstraemos la gestión del igic de la facturación. Facturación tendrá que consultar si es iva o igic antes de acceso a db.
        protected internal bool _llWlIGIC = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic"));
        /// <summary>
        /// Together with _llPVerde this decides where the punto verde amount goes. With both on, it
        /// is a charge on each line. With _llPVerde alone, it is a general surcharge in the totals
        /// and is taken out of the gross amount.
        /// </summary>
        protected internal bool _llImArtResu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Im_Art_Resu"));

        /// <summary>
        /// Per-tipo-IVA totals of the client deliveries discounted on this invoice, computed on the
        /// first read. The value stays null while _oFactura is null.
        /// </summary>
        private List<EntregasTipoIva> _lstEntregasClienteTipoIva
        {
            get
            {
                if (_prvEntregasClienteTipoIva == null && _oFactura != null)
                {
                    _prvEntregasClienteTipoIva = entregasClienteGetAcumuladosPorTipoIva();
                }
                return _prvEntregasClienteTipoIva;
            }
        }

        /// <summary>
        /// Company object from EW_GLOBAL. It supplies CIF, addresses, bank data and certificate
        /// settings, and Seleccionar_Certificado writes the chosen certificate into it before
        /// saving.
        /// </summary>
        private Empresa _EmpresaActual
        {
            get
            {
                return EW_GLOBAL._Empresa;
            }
        }

        /// <summary>
        /// Country letter codes (compared with "ES") and ISO codes for the company and the client,
        /// filled by Configuracion_Pais_Empresa and Configuracion_Pais_Cliente. They stay empty
        /// until those methods run, and the client pair falls back to the company pair.
        /// </summary>
        private string _cPaisEmpresa = string.Empty;
        private string _cPaisIsoEmpresa = string.Empty;
        private string _cPaisCliente = string.Empty;
        private string _cPaisIsoCliente = string.Empty;
        /// <summary>
        /// Format and platform stay at SinFormato and SinPlataforma until Load_Firma_Electronica
        /// recognises a code. With SinFormato the namespace fields stay empty.
        /// </summary>
        protected FormatoFE _cVersion = FormatoFE.SinFormato;
        protected PlataformaFE _cPlataforma = PlataformaFE.SinPlataforma;
        /// <summary>
        /// Subject name of the certificate handed to Firmar_Factura_Electronica. It comes from the
        /// company configuration or from the dialog in Seleccionar_Certificado.
        /// </summary>
        protected string _cNombreCertificado = string.Empty;
        /// <summary>
        /// Namespaces mapped to the fe, ds and xsi prefixes during serialization. The fe prefix
        /// makes the root element name fe:Facturae, which PlantillaComprobarPadre relies on.
        /// </summary>
        private string _cNameSpace = string.Empty;
        private string _cNameSpaceDS = string.Empty;
        private string _cNameSpaceXSI = string.Empty;
        /// <summary>
        /// Full path of the XML file. Generar_Fichero_Factura writes it, signing replaces it in
        /// place, it is linked to the accounting entry and _Generar_XML returns it. It is cleared
        /// when signing fails.
        /// </summary>
        private string _cRutaFicheroFirmado = string.Empty;
        private string _cTaxTypeCode = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")) ? "01" : "03";
        private string _cError_message = string.Empty;
        /// <summary>
        /// Template code, taken from the document data or chosen in the wizard. An empty code means
        /// the XML is written without template edits.
        /// </summary>
        private string _cPlantilla = string.Empty;
        /// <summary>
        /// All rows of the template ordered by ordenxml, loaded by
        /// PlantillaComprobarModificaciones. The node-ordering lookups select from it to decide
        /// where an inserted node goes.
        /// </summary>
        private DataTable _dtPlefactBase = new DataTable();
        /// <summary>
        /// Context tables for template placeholders, added by PlantillaObtenerDatosComunes under
        /// fixed names. PlantillaPosicionarDatosComunes narrows the tables without the _ALL suffix
        /// to the rows of one invoice line.
        /// </summary>
        private DataSet PLEFACT = new DataSet();
        /// <summary>
        /// Pipe-separated database names, used as a regex alternation to find an optional database
        /// argument inside SQLVALOR calls.
        /// </summary>
        private string _cDataBases = "";
        /// <summary>
        /// Client IBAN built by ValidarFormaPagoCuentaCliente and used as the debited account in
        /// Load_Payment_Details. It stays empty unless that validation has run and found an
        /// account.
        /// </summary>
        private string _IBANCliente = string.Empty;

        /// <summary>
        /// Templates of the current company from PLEFACT_C, excluding those with regbase50 set,
        /// ordered by code. The query runs on the first read and the result is kept for the life of
        /// the instance.
        /// </summary>
        private DataTable _Plantillas
        {
            get
            {
                if (_oPlantillas == null)
                {
                    _oPlantillas = new DataTable();
                    DB.SQLExec("SELECT codigo, nombre, tipo " + Environment.NewLine +
                                    " FROM " + DB.SQLDatabase("COMUNES", "PLEFACT_C") + Environment.NewLine +
                                    " WHERE empresa = " + DB.SQLString(_lcEmpresa) +
                                        " AND regbase50 = " + DB.SQLFalse() +
                                    " ORDER BY codigo", ref _oPlantillas);
                }
                return _oPlantillas;
            }
        }
        #endregion

        #region Implementacion propiedades publicas
        /// <summary>
        /// Setting a non-blank message raises _Error_Message_After with it. Assigning an empty
        /// string clears the message without raising the event, which is how
        /// Generar_Fichero_Factura resets it.
        /// </summary>
        public string _Error_Message
        {
            get { return _cError_message; }
            set
            {
                _cError_message = value;
                if (!string.IsNullOrWhiteSpace(_cError_message))
                {
                    _Error_Message_After?.Invoke(_cError_message);
                }
            }
        }

        public delegate void _Error_Message_After_Handler(string tcMissatge);
        public event _Error_Message_After_Handler _Error_Message_After;

        /// <summary>
        /// Reports progress of _Generar_XML: the step number out of 6, a caption when the step
        /// starts and a text-box message when it ends. Each step raises the event twice with the
        /// same number.
        /// </summary>
        public delegate void _OnProcessChangedHandler(int lnContProcess, int lnContMax, string tcTexto, string tcTextoTextBox);
        public event _OnProcessChangedHandler _OnProcessChanged;
        #endregion
        /// <summary>
        /// Uses an empty invoice object so that Load_Firma_Electronica still has a document to read
        /// its data from.
        /// </summary>
        public FirmaElectronica()
        {
            _oFactura = new obveVanFRA();
            Load_Firma_Electronica();
        }

        /// <summary>
        /// Loads format, namespaces, output path and platform for the given invoice, from its
        /// document data or from the company.
        /// </summary>
        public FirmaElectronica(obveVanFRA toFactura)
        {
            _oFactura = toFactura;
            Load_Firma_Electronica();
        }

        /// <summary>
        /// Wizard entry point. The template chosen by the user is kept and its tipo column is used
        /// as the format code. When the code is not among _Plantillas the lookup gives null, and
        /// Load_Firma_Electronica falls back to the document or company format.
        /// </summary>
        public FirmaElectronica(obveVanFRA toFactura, bool tbAsistente, string tcPlantilla)
        {
            _oFactura = toFactura;
            _bAsistente = tbAsistente;
            _cPlantilla = tcPlantilla;
            string lcTipoPlantillaSeleccionada = _Plantillas.AsEnumerable().Where(loRow => Convert.ToString(loRow["codigo"]) == tcPlantilla)
                                                        .Select(loRow => Convert.ToString(loRow["tipo"]).Trim()).FirstOrDefault();
            Load_Firma_Electronica(lcTipoPlantillaSeleccionada);
        }

        /// <summary>
        /// With no invoice it answers true. Otherwise the invoice's own check runs first. Only if
        /// that passes does the full validation in Continuar_Factura_Electronica run, which can
        /// show messages and ask for a certificate.
        /// </summary>
        public bool _PermiteGenerarFrae()
        {
            if (_oFactura == null)
            {
                //Si no hay factura no tiene sentido seguir.
                return true;
            }
            // Continuar_Factura_Electronica is skipped when the invoice's own check fails, so its
            // messages and certificate prompt only appear for invoices that pass.
            bool _bPermitirFrae = _oFactura._Validar_Puedo_Generar_Factura_Electronica();
            if (_bPermitirFrae)
            {
                _bPermitirFrae = Continuar_Factura_Electronica();
            }
            return _bPermitirFrae;
        }

        /// <summary>
        /// Runs the whole generation and returns the file path, or an empty string when
        /// validations, template checks or signing fail. The steps depend on their order:
        /// validations fill the country fields and the client IBAN, and template selection can
        /// reload the format before the XML is built. On platforms other than Propia the unsigned
        /// XML path is returned, with no .xsig copy and no upload.
        /// </summary>
        public string _Generar_XML()
        {
            //Increment variable segons usuari 
            FUNCTIONS._IncrementVariable("FACTELECT_VEN_USU");

            _OnProcessChanged?.Invoke(1, 6, "Realizando validaciones", "");
            if (!Continuar_Factura_Electronica())
            {
                return "";
            }
            _OnProcessChanged?.Invoke(1, 6, "", @"Se han realizado todas las validaciones correctamente");

            _OnProcessChanged?.Invoke(2, 6, "Cargando plantilla a utilizar en la generación de la factura electrónica", "");
            // Template selection may call Load_Firma_Electronica again, which resets format,
            // namespaces, output path and platform from the template's tipo.
            if (!PlantillaFacturaElectronica())
            {
                return "";
            }
            _OnProcessChanged?.Invoke(2, 6, "", @"Plantilla para generación de la factura electrónica cargada");

            _OnProcessChanged?.Invoke(3, 6, "Generando fichero XML", "");
            // Builds, edits and saves the XML. It reports no status, so problems in this step
            // surface as exceptions or through _Error_Message.
            Generar_Fichero_Factura();
            _OnProcessChanged?.Invoke(3, 6, "", @"Se ha generado el fichero XML correctamente");


            // Signing, and the .xsig copy and upload that depend on it, happen only when the
            // company platform is Propia.
            if (_cPlataforma == PlataformaFE.Propia)
            {
                _OnProcessChanged?.Invoke(4, 6, "Firmando factura electrónica", "");
                if (!Firmar_Factura_Electronica(_cNombreCertificado))
                {
                    return "";
                }

                // Copies the signed file to .xsig when enabled and, for FACeB2B, uploads that
                // copy. Its outcome does not change the path returned.
                Factura_Xsig(_cRutaFicheroFirmado);
                _OnProcessChanged?.Invoke(4, 6, "", "Se ha firmado la factura electrónica correctamente");
            }

            _OnProcessChanged?.Invoke(5, 6, "Creando enlaces con asientos", "");
            // Stores the file name on the accounting entry and records format and platform in
            // FACTURAE.
            Enlace_Asiento_Factura();
            _OnProcessChanged?.Invoke(5, 6, "", "Realizado enlaces con asientos correctamente");

            //Increment variable segons usuari
            FUNCTIONS._IncrementVariable("FACTELECT_VEN_NUM");

            return _cRutaFicheroFirmado;
        }

        /// <summary>
        /// Selects the template, then checks that it exists and, for FACeB2B, that the client and
        /// invoice carry the required codes.
        /// </summary>
        private bool PlantillaFacturaElectronica()
        {
            PlantillaSeleccionar();

            if (!PlantillaFacturaElectronicaExtensiones())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decides which template and format apply. In wizard mode with a template already chosen,
        /// nothing changes. Otherwise the template comes from the document data. If it is set, its
        /// tipo from _Plantillas becomes the format code; if it is blank, the format comes from the
        /// document or the company.
        /// </summary>
        private void PlantillaSeleccionar()
        {
            string cTipoPlantillaSeleccionada = "";

            // A template chosen in the wizard wins, and format and path stay as the constructor
            // loaded them.
            if (_bAsistente && !string.IsNullOrWhiteSpace(_cPlantilla)) return;

            _cPlantilla = _oFactura._DatosFraElectronicaDoc._Plefact;
            if (!string.IsNullOrWhiteSpace(_cPlantilla))
            {
                if (_Plantillas.Rows.Count > 0)
                {
                    DataRow drPlantillaSeleccionada = _Plantillas.AsEnumerable()
                                                    .Where(p => Convert.ToString(p.Field<string>("codigo")) == _cPlantilla)
                                                    .FirstOrDefault();

                    if (drPlantillaSeleccionada != null)
                    {
                        cTipoPlantillaSeleccionada = Convert.ToString(drPlantillaSeleccionada["tipo"]).Trim();
                    }
                }
                // When the template is not found in _Plantillas, the type stays empty and the load
                // falls back to the default format while _cPlantilla keeps the code.
                // PlantillaFacturaElectronicaExtensiones then reports the template as missing,
                // provided the list has rows.
                Load_Firma_Electronica(cTipoPlantillaSeleccionada);
            }
            else
            {
                Load_Firma_Electronica();
            }
        }

        /// <summary>
        /// Builds the three parts of the document from the invoice, serializes them and reloads the
        /// text into an XmlDocument. It then applies template edits, removals and addon changes
        /// before saving. Sujetos_XML reads the client country filled during
        /// Continuar_Factura_Electronica, so this step expects the validations to have run first.
        /// </summary>
        private void Generar_Fichero_Factura()
        {
            FileHeader toFileHeader = Cabecera_XML();
            Parties toParties = Sujetos_XML();
            Invoices toInvoices = Factura_XML();

            // The root goes into the format namespace, while FileHeader, Parties and Invoices get
            // an explicitly empty namespace instead of inheriting the root's. Only the root
            // therefore carries the fe prefix.
            XmlAttributeOverrides xmlAttrs = new XmlAttributeOverrides();
            xmlAttrs.Add(typeof(Facturae), new XmlAttributes() { XmlRoot = new XmlRootAttribute() { Namespace = _cNameSpace } });
            XmlAttributes ignoreAttrs = new XmlAttributes();
            ignoreAttrs.XmlElements.Add(new XmlElementAttribute() { Namespace = "" });
            xmlAttrs.Add(typeof(Facturae), "FileHeader", ignoreAttrs);
            xmlAttrs.Add(typeof(Facturae), "Parties", ignoreAttrs);
            xmlAttrs.Add(typeof(Facturae), "Invoices", ignoreAttrs);

            var toFacturae = new Facturae(toFileHeader, toParties, toInvoices);
            var xmlSerializer = new XmlSerializer(typeof(Facturae), xmlAttrs);
            XmlDocument oXml = null;
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces();
            xmlns.Add("fe", _cNameSpace);
            xmlns.Add("ds", _cNameSpaceDS);
            xmlns.Add("xsi", _cNameSpaceXSI);
            // new UTF8Encoding() writes no byte-order mark, so the bytes can be decoded straight
            // into the string that is loaded below.
            var xmlTextWriter = new XmlTextWriter(memoryStream, new UTF8Encoding());
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.IndentChar = ' ';
            xmlTextWriter.Indentation = 5;
            try
            {
                xmlSerializer.Serialize(xmlTextWriter, toFacturae, xmlns);
                oXml = new XmlDocument();
                // The text is reloaded into a DOM because the template steps, node removals and
                // addons all edit nodes in place.
                string cXmlSerializado = Encoding.UTF8.GetString(memoryStream.ToArray());
                oXml.LoadXml(cXmlSerializado);

                _Error_Message = "";
                // Order matters here. Template edits find their line context through the temporary
                // ClaveLinea nodes, so those are removed only afterwards, and the FACeB2B clean-up
                // and the addons then see the final structure.
                bool llCambiarFichero = PlantillaComprobarModificaciones(ref oXml, ref toFacturae);
                PlantillaEliminarNodosTemporales(ref oXml);
                ValidarExtensiones(ref oXml);
                //despues de validar el xml que hay que generar, lanzamos parsear de los addon si tienen para cambiar 
                _AddonsCambiarXml(ref oXml);
                // PlantillaComprobarModificaciones returns false only when the template has
                // modifiable rows but its full row set cannot be read. In that case the file is
                // not written.
                if (llCambiarFichero)
                {
                    oXml.Save(_cRutaFicheroFirmado);
                }

            }
            finally
            {
                // The finally block closes the writer and the stream whether or not serialization
                // succeeded. Exceptions still reach the caller.
                Console.WriteLine("Ruta fichero firmado: " + _cRutaFicheroFirmado);
                xmlTextWriter.Close();
                memoryStream.Close();
            }
        }
        /// <summary>
        /// Lets each addon registered on the invoice change the XML in place, marked as an After
        /// call. The first addon that returns false ends the loop, and its result is returned. Any
        /// exception, including an addon that is not of the expected type, is caught and that addon
        /// is skipped. With no invoice the method returns true.
        /// </summary>
        private bool _AddonsCambiarXml(ref XmlDocument oXml)
        {
            bool llEsValido = true;
            if (_oFactura == null)
            {
                return true;
            }
            //Comprobamos si hay addons y, si los hay, los dejamos modificar el xml antes de guardarlo
             if (_oFactura._Addons.Count > 0)
            {
                foreach (KeyValuePair<string, object> loAddon in _oFactura._Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumentoFactura loExtension = (_ExtensionDocVentaDocumentoFactura)loAddon.Value;
                        loExtension._eBeforeAfter = TipoExecute.After;
                        llEsValido = loExtension._FacturaElectronica(ref oXml);
                        if (!llEsValido)
                        {
                            //Parem i sortim pq ens han deixat amb missatge informant el que ha de passar 
                            break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return llEsValido;
        }
        /// <summary>
        /// Validates the template and, for FACeB2B, the client and invoice data, returning false
        /// after showing the error. A configured template that is not among the company's templates
        /// stops generation, but only when the template list has rows.
        /// </summary>
        private bool PlantillaFacturaElectronicaExtensiones()
        {
            //Codi específic per Plantilles de Factura Electrònica fora facturae 30/31
            if (!string.IsNullOrWhiteSpace(_cPlantilla) && _Plantillas != null && _Plantillas.Rows.Count > 0 &&
                (_Plantillas.AsEnumerable().Where(p => Convert.ToString(p.Field<string>("codigo")) == _cPlantilla)).FirstOrDefault() == null)
            {
                _ShowError("La plantilla " + _cPlantilla + " configurada para generar la factura electrónica no existe. Revise la plantilla configurada en el cliente.");
                return false;
            }

            //En caso que la factura electrónica se genere para la plataforma FACeB2B se comprobará que en el cliente tenga informado el código DIRe y
            //que como mínimo exista en el manteniendo de Facturación - Factura electrónica - Centros administrativos un registro con codigo de rol 02.
            string lcCampoModuloFacEB2B = EW_GLOBAL._ModuloActivo("FACEB2B") ? "FACEB2B" : null;
            if (lcCampoModuloFacEB2B != null && !string.IsNullOrWhiteSpace(_cPlantilla))
            {
                // Reads the FACEB2B column of this template's row in PLEFACT_C, in the COMUNES
                // database.
                _lFaceB2B = Convert.ToBoolean(DB.SQLValor("PLEFACT_C", new[] { "EMPRESA", "CODIGO" }, new[] { _lcEmpresa, _cPlantilla }, lcCampoModuloFacEB2B, "COMUNES"));
                if (_lFaceB2B)
                {
                    if (string.IsNullOrWhiteSpace(_oFactura._Cabecera._oCliente._EfacturaDire))
                    {
                        _ShowError("Para generar una factura electrónica en formato FACeB2B, el cliente debe tener informado el código DIRe.");
                        return false;
                    }

                    // Centros_Administrativos fills the centres and also saves them on the
                    // invoice. For formats 3.0 and 3.1, or no format, it adds nothing, so
                    // AdministrativeCentres stays null and the check below fails.
                    bool lbExisteCentroAdministrativo = true;
                    _oPartfaceB2B = new Parties();
                    Centros_Administrativos(ref _oPartfaceB2B);
                    if (_oPartfaceB2B != null && _oPartfaceB2B.BuyerParty != null)
                    {
                        if (_oPartfaceB2B.BuyerParty.AdministrativeCentres != null)
                        {
                            // Any number of centres may exist; only the presence of one with role
                            // code 02 is checked.
                            lbExisteCentroAdministrativo = _oPartfaceB2B.BuyerParty.AdministrativeCentres.Where(centre => centre.RoleTypeCode == "02").Count() != 0;
                        }
                        else
                        {
                            lbExisteCentroAdministrativo = false;
                        }
                    }
                    if (!lbExisteCentroAdministrativo) 
                    {
                        _ShowError("Para generar una factura electrónica en formato FACeB2B, la factura debe tener informado, como mínimo, un centro administrativo con código de rol 02.");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Adjusts the serialized XML for FACeB2B. With FACeB2B and a DIRe code, the buyer's
        /// AdministrativeCentres elements are removed, and the centres are instead carried in the
        /// extension built by Load_Extensiones. Without FACeB2B, every Extensions element is
        /// removed. The loops run backwards because GetElementsByTagName returns a live list that
        /// shrinks as nodes are removed.
        /// </summary>
        private void ValidarExtensiones(ref XmlDocument toXml)
        {
            if (!string.IsNullOrWhiteSpace(_cPlantilla) && !string.IsNullOrWhiteSpace(_oFactura._Cabecera._oCliente._EfacturaDire) && _lFaceB2B)
            {
                //Eliminamos los centros administrativos
                var xmlnodes = toXml.GetElementsByTagName("AdministrativeCentres");
                for (var i = xmlnodes.Count - 1; i >= 0; i--)
                {
                    xmlnodes[i].ParentNode.RemoveChild(xmlnodes[i]);
                }
            }
            if (!_lFaceB2B)
            {
                //Eliminamos las extensiones
                var xmlnodes = toXml.GetElementsByTagName("Extensions");
                for (var i = xmlnodes.Count - 1; i >= 0; i--)
                {
                    xmlnodes[i].ParentNode.RemoveChild(xmlnodes[i]);
                }
            }
        }
        /// <summary>
        /// Applies the template rows flagged modif with a non-empty value to the serialized XML.
        /// Each row gives a field (campoxml), a parent path (padrexml), a value expression and
        /// rounding options. In ordenxml order: LegalReference rows always add a node, other rows
        /// change every matching node and add one only if none matched, and then any extra action
        /// for that field runs. Problems are collected into _Error_Message, but the method still
        /// returns true.
        /// </summary>
        private bool PlantillaComprobarModificaciones(ref XmlDocument toXml, ref Facturae toFacturae)
        {
            int lnOrden = 0;
            int lnDecimalesRedondeo = 2;
            DataTable loPleFact = new DataTable();
            string lcCampo_Xml;
            string lcPadre_Xml;
            string lcValor;
            string lcDescrip;
            string lcError = "";
            string lcErrorPlantilla = "";
            bool llRedondeo = false;

            // With no template there is nothing to apply, and the XML is saved as built.
            if (string.IsNullOrWhiteSpace(_cPlantilla)) return true;

            // Only rows with modif set and a non-empty valor are applied.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "PLEFACT_D") +
                            " WHERE empresa = " + DB.SQLString(_lcEmpresa) +
                                " AND codigo = " + DB.SQLString(_cPlantilla) +
                                " AND valor not like '' " +
                                " AND modif = " + DB.SQLTrue() +
                                " ORDER BY ordenxml", ref loPleFact);

            // With no modifiable rows the XML is kept as serialized.
            if (loPleFact == null || loPleFact.Rows.Count <= 0) return true;

            // The full row set is kept in _dtPlefactBase because new nodes are positioned relative
            // to template rows that are not themselves modified.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "PLEFACT_D") +
                                " WHERE empresa = " + DB.SQLString(_lcEmpresa) +
                                    " AND codigo = " + DB.SQLString(_cPlantilla) +
                                " ORDER BY ordenxml", ref _dtPlefactBase);

            if (_dtPlefactBase == null || _dtPlefactBase.Rows.Count <= 0)
            {
                _Error_Message = "No se ha encontrado la plantilla de factura electrónica " + _cPlantilla;
                return false;
            }

            // Loads the context tables into PLEFACT. They are added without clearing the DataSet,
            // and DataTableCollection.Add rejects a second table with the same name, so this can
            // run only once per instance.
            PlantillaObtenerDatosComunes();

            foreach (DataRow loPlantilla in loPleFact.Rows)
            {
                lnOrden = Convert.ToInt32(loPlantilla["ordenxml"]);
                lcCampo_Xml = Convert.ToString(loPlantilla["campoxml"]).Trim();
                lcPadre_Xml = Convert.ToString(loPlantilla["padrexml"]).Trim();
                lcValor = Convert.ToString(loPlantilla["valor"]).Trim();
                lcDescrip = Convert.ToString(loPlantilla["descripcio"]).Trim();
                llRedondeo = Convert.ToBoolean(loPlantilla["redondeo"]);
                lnDecimalesRedondeo = Convert.ToInt32(loPlantilla["decimales"]);

                // Invoice.LegalLiterals is never set when the object is built, so there is no
                // LegalReference node to change. Each such row inserts its own node, which lets
                // several rows add several references.
                if (lcCampo_Xml.ToLower().Trim() == "legalreference")
                {
                    PlantillaAgregarNodo(lnOrden, lcCampo_Xml, lcPadre_Xml, lcValor, llRedondeo, lnDecimalesRedondeo, ref toXml, out lcError);
                    lcErrorPlantilla = lcErrorPlantilla + SetError(lcPadre_Xml, lcCampo_Xml, lcDescrip, lcValor, llRedondeo, lnDecimalesRedondeo, lcError);
                }
                else
                {
                    // The new node is added only when no existing node with that name was found
                    // under the given parent.
                    bool llModificado = PlantillaModificarNodo(lcCampo_Xml, lcPadre_Xml, lcValor, lcDescrip, llRedondeo, lnDecimalesRedondeo, ref toXml, out lcError);
                    lcErrorPlantilla = lcErrorPlantilla + SetError(lcPadre_Xml, lcCampo_Xml, lcDescrip, lcValor, llRedondeo, lnDecimalesRedondeo, lcError);
                    if (!llModificado) 
                    {
                        PlantillaAgregarNodo(lnOrden, lcCampo_Xml, lcPadre_Xml, lcValor, llRedondeo, lnDecimalesRedondeo, ref toXml, out lcError);
                        lcErrorPlantilla = lcErrorPlantilla + SetError(lcPadre_Xml, lcCampo_Xml, lcDescrip, lcValor, llRedondeo, lnDecimalesRedondeo, lcError);
                    }
                }

                //Comprobar en caso de tener alguna modificación que vaya más alla de un ReplaceMent
                //Para cubrir cuando se cambia y se necesita más información de la registrada en los valores de la plantilla
                PlantillaAccionesAdicionalesCampo(toFacturae, lcCampo_Xml, lcPadre_Xml, lcValor, lcDescrip, llRedondeo, lnDecimalesRedondeo, ref toXml, out lcError);
                // PaymentInKindAmount also rewrites the totals. Other fields have no extra action
                // and leave the error empty.
                lcErrorPlantilla = lcErrorPlantilla + SetError(lcPadre_Xml, lcCampo_Xml, lcDescrip, lcValor, llRedondeo, lnDecimalesRedondeo, lcError);

            }
            if (!string.IsNullOrWhiteSpace(lcErrorPlantilla))
            {
                _Error_Message = Environment.NewLine + "Se han producido incidencias durante la aplicación de las modificaciones por " +
                                                                "plantilla, los siguientes nodos no van a tener valor informado:" + Environment.NewLine + Environment.NewLine + lcErrorPlantilla;
            }
            return true;
        }
        /// <summary>
        /// Formats one problem for the summary message, or returns an empty string when there is no
        /// error, so callers can append its result after every step. Paths are shown with
        /// m:Facturae shortened to Facturae.
        /// </summary>
        private string SetError(string tcPadre, string tcCampo, string tcDescrip, string tcValor, bool tlRedondeo, int tnDecimalesRedondeo, string tcError)
        {
            string lcDetalleError = "";
            if (!string.IsNullOrWhiteSpace(tcError))
            {
                lcDetalleError = lcDetalleError +
                                "Nodo principal: " + tcPadre.Trim().Replace("m:Facturae", "Facturae") + Environment.NewLine +
                                    "Nodo: " + tcCampo.Trim() + Environment.NewLine +
                                    "Descripción: " + tcDescrip.Trim() + Environment.NewLine +
                                    "Valor: " + tcValor.Trim() + Environment.NewLine +
                                    "Redondeo: " + (tlRedondeo ? "Si" : "No") + Environment.NewLine +
                                    "Decimales redondeo: " + tnDecimalesRedondeo.ToString().Trim() + Environment.NewLine +
                                    "Incidencia: " + tcError + Environment.NewLine + Environment.NewLine;
            }
            return lcDetalleError;
        }
        /// <summary>
        /// Sets the text of every element named tcCampo whose ancestors all appear in the parent
        /// path, and reports whether any matched. With tlObtenerValor the value expression is
        /// resolved separately for each node after the line context is positioned, so fields inside
        /// InvoiceLine get their own line's values. Otherwise tcValor is written as given. tcError
        /// holds the outcome of the last node resolved.
        /// </summary>
        private bool PlantillaModificarNodo(string tcCampo, string tcPadre, string tcValor, string tcDescrip, bool tlRedondeo, int tnDecimalesRedondeo, ref XmlDocument toXml, out string tcError, bool tlObtenerValor = true)
        {
            XmlNodeList lnNodeList;
            tcError = "";
            bool llEncotrado = false;

            lnNodeList = toXml.GetElementsByTagName(tcCampo);
            foreach (XmlNode lnNode_2 in lnNodeList)
            {
                // Nodes with the same name elsewhere in the document are skipped.
                if (PlantillaComprobarPadre(lnNode_2, tcPadre))
                {
                    if (tlObtenerValor)
                    {
                        // For InvoiceLine paths this narrows the context tables to the line that
                        // owns this node before the expression is evaluated.
                        PlantillaPosicionarDatosComunes(tcPadre, lnNode_2);
                        lnNode_2.InnerText = PlantillaObtenerValor(tcCampo, tcValor, tlRedondeo, tnDecimalesRedondeo, out tcError);
                    }
                    else
                    {
                        lnNode_2.InnerText = tcValor;
                    }
                    llEncotrado = true;
                }
            }

            return llEncotrado;
        }
        /// <summary>
        /// Extra handling for PaymentInKindAmount. Its resolved value is subtracted from
        /// TotalExecutableAmount in the invoice totals and in the batch header, and the field
        /// itself is rewritten with two decimals. Example: totals of 121.00 and a payment in kind
        /// of 21.00 leave 100.00 in both nodes. The starting totals come from toFacturae, that is,
        /// as built before template edits.
        /// </summary>
        private void PlantillaAccionesAdicionalesCampo(Facturae toFacturae, string tcCampo, string tcPadre, string tcValor, string tcDescrip, bool tlRedondeo, int tnDecimalesRedondeo, ref XmlDocument toXml, out string tcError)
        {
            string lcValor = "";
            tcError = "";
            lcValor = tcCampo.ToLower().Trim();

            if (lcValor == "paymentinkindamount") //Se le resta siempre el importe de los pagos en especie al total ejecutable
            {
                // The expression is evaluated again here, separately from the value already
                // written by the modify or add step. Convert.ToDecimal parses the result with the
                // current culture.
                Decimal lnPaymentInKindAmount = Convert.ToDecimal(PlantillaObtenerValor(lcValor, tcValor, tlRedondeo, tnDecimalesRedondeo, out tcError));
                string lcTotalExecutableAmount = (Convert.ToDecimal(toFacturae.Invoices.Invoice.InvoiceTotals.TotalExecutableAmount, CultureInfo.InvariantCulture) - lnPaymentInKindAmount).ToString("0.00", CultureInfo.InvariantCulture);
                // Written with tlObtenerValor false, so the computed text is stored as it is.
                PlantillaModificarNodo("TotalExecutableAmount", "m:Facturae/Invoices/Invoice/InvoiceTotals", lcTotalExecutableAmount, tcDescrip, tlRedondeo, tnDecimalesRedondeo, ref toXml, out tcError, false);

                string lcTotalAmount = (Convert.ToDecimal(toFacturae.FileHeader.Batch.TotalExecutableAmount.TotalAmount, CultureInfo.InvariantCulture) - lnPaymentInKindAmount).ToString("0.00", CultureInfo.InvariantCulture);
                PlantillaModificarNodo("TotalAmount", "m:Facturae/FileHeader/Batch/TotalExecutableAmount", lcTotalAmount, tcDescrip, tlRedondeo, tnDecimalesRedondeo, ref toXml, out tcError, false);

                string lcPaymentInKindAmount = lnPaymentInKindAmount.ToString("0.00", CultureInfo.InvariantCulture);
                PlantillaModificarNodo(tcCampo, tcPadre, lcPaymentInKindAmount, tcDescrip, tlRedondeo, tnDecimalesRedondeo, ref toXml, out tcError, false);
            }
        }
        /// <summary>
        /// Reports whether any template row's value contains '[' or a double quote. Each such row
        /// (parent, node, description, value) is listed in tcError in the same layout as SetError.
        /// </summary>
        private bool PlantillaHayModificacionesFox(DataTable tdtPleFact, out string tcError)
        {
            bool lbHayModificaciones = false;

            tcError = "";

            //verifica si usa funciones de fox
            IEnumerable<DataRow> lcRegistros = from n in tdtPleFact.AsEnumerable()
                                               where Convert.ToString(n.Field<string>("valor")).Contains('[') || Convert.ToString(n.Field<string>("valor")).Contains('\"')
                                               select n;

            lbHayModificaciones = lcRegistros != null && lcRegistros.Count() > 0;

            if (lbHayModificaciones)
            {
                foreach (DataRow loRegistro in lcRegistros)
                {
                    tcError = tcError +
                        "Nodo principal: " + Convert.ToString(loRegistro["PADREXML"]).Trim().Replace("m:Facturae", "Facturae") + Environment.NewLine +
                        "Nodo: " + Convert.ToString(loRegistro["CAMPOXML"]).Trim() + Environment.NewLine +
                        "Descripción: " + Convert.ToString(loRegistro["DESCRIPCIO"]).Trim() + Environment.NewLine +
                        "Valor: " + Convert.ToString(loRegistro["VALOR"]).Trim() + Environment.NewLine + Environment.NewLine;
                }
            }
            return lbHayModificaciones;
        }
        /// <summary>
        /// Loads the records related to the invoice into PLEFACT so {TABLE.FIELD} placeholders can
        /// read them. These are the client, the company, the delivery-note headers and lines of
        /// this invoice, issued VAT records, collection forecasts (as GIROS) and the articles on
        /// the lines. Delivery notes and articles are also kept as keyed _ALL copies, from which
        /// PlantillaPosicionarDatosComunes picks one line at a time.
        /// </summary>
        private void PlantillaObtenerDatosComunes()
        {
            // Invoices are matched by letter followed by number, quoted once here for all the
            // queries below.
            string lcFactura = DB.SQLString(_oFactura._Letra + _oFactura._Numero);

            DataTable loClientes = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "CLIENTES") +
                                " WHERE codigo = " + DB.SQLString(_oFactura._Cabecera._oCliente._Codigo), ref loClientes);
            loClientes.TableName = "CLIENTES";
            PLEFACT.Tables.Add(loClientes);

            DataTable loEmpresa = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "EMPRESA") +
                                " WHERE codigo = " + DB.SQLString(_lcEmpresa), ref loEmpresa);
            loEmpresa.TableName = "EMPRESA";
            PLEFACT.Tables.Add(loEmpresa);

            DataTable loC_AlbVen = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") +
                                " WHERE empresa = " + DB.SQLString(_lcEmpresa) + " and factura = " + lcFactura, ref loC_AlbVen);
            loC_AlbVen.TableName = "C_ALBARANES";
            PLEFACT.Tables.Add(loC_AlbVen);

            DataTable loC_AlbVen_All = new DataTable();
            loC_AlbVen_All = loC_AlbVen.Copy();
            loC_AlbVen_All.TableName = "C_ALBARANES_ALL";
            // Keyed by letra and numero so that a single header can be found with Rows.Find.
            loC_AlbVen_All.PrimaryKey = new DataColumn[] { loC_AlbVen_All.Columns["letra"], loC_AlbVen_All.Columns["numero"] };
            PLEFACT.Tables.Add(loC_AlbVen_All);

            DataTable loD_AlbVen = new DataTable();
            DB.SQLExec("SELECT D.* FROM " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D" +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C" +
                                " ON C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO AND C.LETRA=D.LETRA" +
                                " WHERE C.empresa = " + DB.SQLString(_lcEmpresa) + " and C.factura = " + lcFactura, ref loD_AlbVen);
            loD_AlbVen.TableName = "D_ALBARANES";
            PLEFACT.Tables.Add(loD_AlbVen);

            DataTable loD_AlbVen_All = new DataTable();
            loD_AlbVen_All = loD_AlbVen.Copy();
            loD_AlbVen_All.TableName = "D_ALBARANES_ALL";
            // Keyed by letra, numero and linia, the three parts carried by each line's ClaveLinea.
            loD_AlbVen_All.PrimaryKey = new DataColumn[] { loD_AlbVen_All.Columns["letra"], loD_AlbVen_All.Columns["numero"], loD_AlbVen_All.Columns["linia"] };
            PLEFACT.Tables.Add(loD_AlbVen_All);

            DataTable loIvaReper = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "IVAREPER") +
                                " WHERE empresa = " + DB.SQLString(_lcEmpresa) + " and numfra = " + lcFactura, ref loIvaReper);
            loIvaReper.TableName = "IVAREPER";
            PLEFACT.Tables.Add(loIvaReper);

            //Modificaciones adicionales
            DataTable loPrevi_cl = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                                " WHERE empresa = " + DB.SQLString(_lcEmpresa) + " and factura = " + lcFactura +
                                " and cliente = " + DB.SQLString(_oFactura._Cabecera._oCliente._Codigo), ref loPrevi_cl);
            loPrevi_cl.TableName = "GIROS";
            PLEFACT.Tables.Add(loPrevi_cl);

            DataTable loArticulo = new DataTable();
            DB.SQLExec("SELECT A.* FROM " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D" +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C ON C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO AND C.LETRA=D.LETRA" +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A ON A.CODIGO = D.ARTICULO" +
                        " WHERE C.empresa = " + DB.SQLString(_lcEmpresa) + " and C.factura = " + lcFactura + "ORDER BY A.CODIGO", ref loArticulo);
            loArticulo.TableName = "ARTICULOS";
            PLEFACT.Tables.Add(loArticulo);

            DataTable loArticuloAll = new DataTable();
            // Clone copies the structure only. Each article code is imported once, because the
            // same article can appear on several lines and the primary key would reject
            // duplicates.
            loArticuloAll = loArticulo.Clone();
            loArticuloAll.TableName = "ARTICULOS_ALL";
            loArticuloAll.PrimaryKey = new DataColumn[] { loArticuloAll.Columns["codigo"] };

            foreach (DataRow loArt in loArticulo.Rows)
            {
                if (!loArticuloAll.Rows.Contains(loArt["codigo"]))
                {
                    loArticuloAll.ImportRow(loArt);
                }
            }
            PLEFACT.Tables.Add(loArticuloAll);
        }
        /// <summary>
        /// Narrows the context tables to the invoice line that owns the node, so placeholders on
        /// InvoiceLine fields read that line's data. The key comes from the ClaveLinea child of the
        /// node or of its parent. The node is either the line itself (when a child is added) or a
        /// field inside it (when a value is modified).
        /// </summary>
        private void PlantillaPosicionarDatosComunes(string tcPadre, XmlNode toNodo)
        {
            int lnLinea = 0;
            string lcEmpresa = "";
            string lcLetra = "";
            XmlNode lcClaveLin = null;
            
            // Only InvoiceLine paths have per-line context. Other fields read the tables as last
            // left, starting with every row of the invoice.
            if(!tcPadre.Contains("InvoiceLine")) return;

            //Datos a Posicionar
            lcClaveLin = toNodo.SelectSingleNode("ClaveLinea");
            if (lcClaveLin == null)
                lcClaveLin = toNodo.ParentNode.SelectSingleNode("ClaveLinea");

            if (lcClaveLin != null && !string.IsNullOrWhiteSpace(lcClaveLin.InnerText))
            {
                string lcClaveCompleta = lcClaveLin.InnerText.Trim();
                //Letra Albaran
                lcLetra = lcClaveCompleta.Substring(0, 2);
                //Numero Albaran
                lcEmpresa = lcClaveCompleta.Substring(2, 10);
                //Linia DAlbara
                lnLinea = Convert.ToInt16(lcClaveCompleta.Substring(12));

                //Cabecera Albaran Lineas con datos informados
                DataRow loCAlbaranes = PLEFACT.Tables["C_ALBARANES_ALL"].Rows.Find(new object[] { lcLetra, lcEmpresa });
                // Each table is replaced with the single matching row. When a lookup finds
                // nothing, the table keeps whatever the previous positioning or the initial load
                // left in it.
                if (loCAlbaranes != null)
                {
                    PLEFACT.Tables["C_ALBARANES"].Rows.Clear();
                    PLEFACT.Tables["C_ALBARANES"].ImportRow(loCAlbaranes);
                }

                //Detalle Albaran Lineas con datos informados
                DataRow loDAlbaranes = PLEFACT.Tables["D_ALBARANES_ALL"].Rows.Find(new object[] { lcLetra, lcEmpresa, lnLinea });
                if (loDAlbaranes != null)
                {
                    PLEFACT.Tables["D_ALBARANES"].Rows.Clear();
                    PLEFACT.Tables["D_ALBARANES"].ImportRow(loDAlbaranes);

                    // The article is found in ARTICULOS_ALL through the line's articulo value.
                    loDAlbaranes = PLEFACT.Tables["ARTICULOS_ALL"].Rows.Find(new object[] { loDAlbaranes["articulo"] });
                    if (loDAlbaranes != null)
                    {
                        PLEFACT.Tables["ARTICULOS"].Rows.Clear();
                        PLEFACT.Tables["ARTICULOS"].ImportRow(loDAlbaranes);
                    }
                }
            }
        }
        /// <summary>
        /// Removes the ClaveLinea elements, which only link each InvoiceLine to its delivery-note
        /// line during template edits and are not part of the Facturae layout. The loop runs
        /// backwards over the live node list.
        /// </summary>
        private void PlantillaEliminarNodosTemporales(ref XmlDocument toXml)
        {
            //Eliminamos los nodos temporales de clave de línea
            var xmlnodes = toXml.GetElementsByTagName("ClaveLinea");

            for (var i = xmlnodes.Count - 1; i >= 0; i--)
            {
                xmlnodes[i].ParentNode.RemoveChild(xmlnodes[i]);
            }
        }
        /// <summary>
        /// Checks that the node sits under the given template path. Climbing from its parent up to
        /// the element named fe:Facturae, every ancestor name must occur in tcPadre. Example: a
        /// TotalAmount under FileHeader/Batch/TotalExecutableAmount matches that path, while one
        /// under Invoices does not. The test is by substring, so "Invoice" also passes against a
        /// path containing "Invoices". The loop needs an fe:Facturae ancestor, which the fe prefix
        /// mapping provides.
        /// </summary>
        private bool PlantillaComprobarPadre(XmlNode toNodo, string tcPadre)
        {
            bool llEstoyEnPadre = true;

            toNodo = toNodo.ParentNode;
            while (toNodo.Name != "fe:Facturae")
            {
                if (!tcPadre.Contains(toNodo.Name))
                {
                    llEstoyEnPadre = false;
                    break;
                }
                toNodo = toNodo.ParentNode;
            }
            return llEstoyEnPadre;
        }
        /// <summary>
        /// Turns a template value expression into the node text. Three passes replace markers with
        /// quoted literals: {TABLE.FIELD} fields, then SQLVALOR calls, then EJECUTARMETODO calls.
        /// The result is evaluated as SELECT &lt;expression&gt; AS valor and the first row's value
        /// is returned trimmed. An empty result after any pass gives an empty string. Each pass
        /// overwrites tcError.
        /// </summary>
        private string PlantillaObtenerValor(string tcCampo, string tcValor, bool tlRedondeo, int tnDecimalesRedondeo, out string tcError)
        {
            string lcValorFin = "";
            string lcResultado = "";
            DataTable loResultado = new DataTable();
            tcError = "";

            // Fields in this list, compared by lower-cased name, get their result normalised to
            // yyyy-MM-dd when it parses as a date.
            List<string> lcListaCamposDate = new List<string>()
            {
                "invoiceissuedate",
                "startdate",
                "enddate",
                "issuedate",
                "operationdate",
                "paymentonaccountdate",
                "issuertransactiondate",
                "deliverynotedate",
                "installmentduedate"
            };
            bool lbEsCampoFecha = lcListaCamposDate.Contains(tcCampo.ToLower().Trim());

            lcValorFin = tcValor.Trim();

            // Field markers are replaced first, so their values are already literals inside any
            // SQLVALOR or EJECUTARMETODO call that follows.
            PlantillaResolverCampos(ref lcValorFin, out tcError);
            if (string.IsNullOrWhiteSpace(lcValorFin)) return "";

            PlantillaResolverSqlValor(ref lcValorFin, out tcError);
            if (string.IsNullOrWhiteSpace(lcValorFin)) return "";

            PlantillaResolverDlls(ref lcValorFin, out tcError);
            if (string.IsNullOrWhiteSpace(lcValorFin)) return "";

            try
            {
                // The fully resolved text is evaluated by the database as a SELECT expression.
                // After replacement the template value must therefore be a valid expression, such
                // as a quoted literal.
                if (!DB.SQLExec("SELECT " + lcValorFin + " AS valor ", ref loResultado))
                {
                    tcError = DB.Error_Message;
                }
                else
                {
                    if (loResultado != null && loResultado.Rows.Count > 0)
                    {
                        lcResultado = Convert.ToString(loResultado.Rows[0]["valor"]).Trim();
                        DateTime ltFecha;
                        if (lbEsCampoFecha && !string.IsNullOrWhiteSpace(lcResultado) && FUNCTIONS._ValidarFechaString(lcResultado, out ltFecha))
                        {
                            lcResultado = ltFecha.ToString("yyyy-MM-dd");
                        }
                    }
                }
            }
            catch (Exception loEx)
            {
                tcError = loEx.Message;
                lcResultado = "";
            }

            // Rounding applies only when the template row asks for it and the result parses as a
            // number.
            if (tlRedondeo)
            {
                tratamientoRedondeoValoresNumericos(ref lcResultado, tlRedondeo, tnDecimalesRedondeo);
            }

            return lcResultado;
        }
        /// <summary>
        /// Rounds a numeric string to the template's decimals with FUNCTIONS._Round and writes it
        /// back in the current culture's format. Text that does not parse as a decimal under the
        /// current culture is left unchanged.
        /// </summary>
        private void tratamientoRedondeoValoresNumericos(ref string lcValor, bool tlRedondeo, int tnDecimalesRedondeo)
        {
            if (!tlRedondeo)
            {
                return;
            }

            decimal lnValorNumerico = 0;
            if (decimal.TryParse(lcValor, out lnValorNumerico))
            {
                Decimal lnValorRedondeado = FUNCTIONS._Round(lnValorNumerico, tnDecimalesRedondeo);
                lcValor = lnValorRedondeado.ToString().Trim();
            }
        }
        /// <summary>
        /// Replaces each {TABLE.FIELD} marker (letters, digits and underscores, any case) with the
        /// field's value from PLEFACT, quoted by DB.SQLString. The first row is used, or the first
        /// later row whose value is not blank, and values that parse as dates become yyyy-MM-dd.
        /// Markers naming a table not in PLEFACT stay as they are. Any exception, such as an
        /// unknown column or a table with no rows, is logged, empties the whole expression and
        /// stops the loop.
        /// </summary>
        private void PlantillaResolverCampos(ref string tcCadenaValorFin, out string tcError)
        {
            string lcTablaBuscado = "";
            string lcCampoBuscado = "";
            string lcValor = "";
            string lcTablaCampoBuscado = "";
            tcError = "";
            List<string> lcCadena = new List<string>();

            Match loMatch = Regex.Match(tcCadenaValorFin, @"\{[A-Z_0-9]+\.[A-Z_0-9]+\}", RegexOptions.IgnoreCase);

            while (loMatch.Success)
            {
                lcTablaCampoBuscado = loMatch.Value;
                lcCadena.Add(lcTablaCampoBuscado);
                loMatch = loMatch.NextMatch();
            }

            foreach (string cRegistro in lcCadena)
            {
                // The first identifier inside the braces is the table name and the second is the
                // field name.
                loMatch = Regex.Match(cRegistro, @"[A-Z_0-9]+", RegexOptions.IgnoreCase);
                lcTablaBuscado = loMatch.Value;
                lcCampoBuscado = loMatch.NextMatch().Value;

                if (PLEFACT.Tables.Contains(lcTablaBuscado))   //No puede haber errores al intentar acceder a un campo que no exista
                {
                    try
                    {
                        lcValor = Convert.ToString(PLEFACT.Tables[lcTablaBuscado].Rows[0][lcCampoBuscado]);

                        // When the first row's value is blank, later rows are tried until one is
                        // not blank or the rows run out.
                        for (int lnFila = 1; string.IsNullOrWhiteSpace(lcValor) && PLEFACT.Tables[lcTablaBuscado].Rows.Count > lnFila; lnFila++)
                        {
                            lcValor = Convert.ToString(PLEFACT.Tables[lcTablaBuscado].Rows[lnFila][lcCampoBuscado]);
                        }
                        DateTime ltFecha;
                        if (FUNCTIONS._ValidarFechaString(lcValor, out ltFecha))
                        {
                            lcValor = ltFecha.ToString("yyyy-MM-dd");
                        }
                        // DB.SQLString makes the value a SQL literal so the final SELECT can
                        // evaluate it.
                        lcValor = DB.SQLString(lcValor).Trim();
                        // Replace swaps every occurrence, so a marker repeated in the expression
                        // is resolved only once.
                        tcCadenaValorFin = tcCadenaValorFin.Replace(cRegistro, lcValor);
                    }
                    catch (Exception e)
                    {
                        DB.Registrar_Error(e);
                        tcError = tcError + e.Message;
                        tcCadenaValorFin = "";

                        break;
                    };
                }
            }
        }
        /// <summary>
        /// Resolves SQLVALOR('A', 'B', expression, 'C'[, 'DB']) calls, starting from the last
        /// occurrence, so a call nested in another call's expression is replaced first. The middle
        /// expression is evaluated with a SELECT. The two leading quoted words, that value, the
        /// trailing word and the database (GESTION when absent) then go to DB.SQLValor in the order
        /// used elsewhere in this file: table, key column, key value, result column, database. The
        /// quoted result replaces the call text.
        /// </summary>
        private void PlantillaResolverSqlValor(ref string tcCadenaValorFin, out string tcError)
        {
            string lcPatronCampoExtra = "";
            string lcPatronTipoCampoExtra = "";
            string lcPatronCampo = "";
            string lcPatronDatabase = "";
            string lcPatronSQLValor;
            string cCampoExtra = "";
            string cTipoCampoExtra = "";
            string cTabla = "";
            string cCampo = "";
            string cDatabase = "";
            string cSelect = "";
            string cCadena = "";
            string cSQLValor = "";
            int lnIndex = 0;
            tcError = "";

            // Patterns for the pieces of a call. They match the first quoted word, the second
            // quoted word (which may also hold + ( ) and commas), the result field as a comma-led
            // quoted word of 2 to 20 characters, and a quoted database name from _cDataBases.
            lcPatronCampoExtra = "\\s*\\'[\\w_]+\\'\\s*";
            lcPatronTipoCampoExtra = "\\s*\\'[\\w\\+\\(\\)\\,_]+\\'\\s*";
            lcPatronCampo = "\\s*\\,\\s*\\'\\w{2,20}\\'\\,?\\s*";
            lcPatronDatabase = "\\'(" + _cDataBases + ")'";
            lcPatronSQLValor = @"SQLVALOR\(\s*'[A-Z0-9_]+'\s*,\s*'[\sA-Z0-9_+(),]+'\s*,\s*.+\s*,\s*'[A-Z0-9_+]+'(\s*,\s*'[A-Z0-9_-]+')?\)";

            // Counts the occurrences of SQLVALOR. Each iteration handles one call, always the last
            // one remaining.
            int lnNumSQLValor = tcCadenaValorFin.ToUpper().Split(new string[] { "SQLVALOR" }, StringSplitOptions.None).Length - 1;

            for (int i = 0; i < lnNumSQLValor; i++)
            {
                lnIndex = tcCadenaValorFin.ToUpper().LastIndexOf("SQLVALOR(");
                if (lnIndex >= 0)
                {
                    cCadena = tcCadenaValorFin.Substring(lnIndex);

                    // The pattern is first tried with a trailing comma, which catches a call
                    // followed by further arguments, and that comma is then dropped. Otherwise the
                    // call is matched without it.
                    cSelect = Regex.Match(cCadena, lcPatronSQLValor + ",", RegexOptions.IgnoreCase).Value;
                    if (string.IsNullOrWhiteSpace(cSelect))
                    {
                        cSelect = Regex.Match(cCadena, lcPatronSQLValor, RegexOptions.IgnoreCase).Value;
                    }
                    else
                    {
                        cSelect = cSelect.Trim().Substring(0, cSelect.Length - 1);
                    }

                    cCadena = cSelect;

                    // An optional database argument is cut off the call text and kept without its
                    // quotes.
                    Match loMatch = Regex.Match(cCadena, lcPatronDatabase, RegexOptions.IgnoreCase);
                    if (loMatch.Success)
                    {
                        cDatabase = loMatch.Value;
                        cCadena = cSelect = cCadena.Substring(0, loMatch.Index + cDatabase.Length + 1).Trim();
                        cSelect = cSelect.Replace(cDatabase, "").Substring(0);
                        if (cSelect.EndsWith(")"))
                        {
                            cSelect = cSelect.Substring(0, cSelect.Length - 1).Trim();
                        }
                        cDatabase = cDatabase.Replace("'", "").Trim();
                    }

                    // Worked example for SQLVALOR('FPAG','CODIGO','01','NOMBRE'). This step takes
                    // FPAG, the next takes CODIGO, and the comma-led step takes NOMBRE, leaving
                    // '01' as the expression. That is evaluated as SELECT '01' AS valor, and
                    // DB.SQLValor("FPAG", "CODIGO", "01", "NOMBRE", "GESTION") gives the text that
                    // replaces the call.
                    loMatch = Regex.Match(cSelect, lcPatronCampoExtra, RegexOptions.IgnoreCase); //campo extra
                    if (loMatch.Success)
                    {
                        cCampoExtra = loMatch.Value;
                        cSelect = cSelect.Substring(loMatch.Index);
                        cSelect = cSelect.Replace(cCampoExtra, "").Substring(1);
                        cCampoExtra = cCampoExtra.Replace("'", "").Trim();
                    }

                    loMatch = Regex.Match(cSelect, lcPatronTipoCampoExtra, RegexOptions.IgnoreCase);   //campo tipo de dato extra
                    if (loMatch.Success)
                    {
                        cTipoCampoExtra = loMatch.Value;
                        cSelect = cSelect.Substring(loMatch.Index);
                        cSelect = cSelect.Replace(cTipoCampoExtra, "");
                        if (cSelect.StartsWith(","))
                        {
                            cSelect = cSelect.Substring(1);
                        }
                        cTipoCampoExtra = cTipoCampoExtra.Replace("'", "").Trim();
                    }

                    loMatch = Regex.Match(cSelect, lcPatronCampo, RegexOptions.IgnoreCase);   //campo resultado
                    if (loMatch.Success)
                    {
                        cCampo = loMatch.Value;
                        cSelect = cSelect.Replace(cCampo, "").Trim();
                        cCampo = cCampo.Replace("'", "").Replace(",", "").Trim();
                    }

                    // What remains after the quoted pieces are removed, minus a stray leading
                    // comma or trailing parenthesis or comma, is the middle expression.
                    cTabla = cSelect.Trim();
                    if (cTabla.StartsWith(","))
                    {
                        cTabla = cTabla.Substring(1);
                    }
                    if (cTabla.EndsWith(")"))
                    {
                        cTabla = cTabla.Substring(0, cTabla.Length - 1).Trim();
                    }
                    if (cTabla.EndsWith(","))
                    {
                        cTabla = cTabla.Substring(0, cTabla.Length - 1).Trim();
                    }

                    if (string.IsNullOrWhiteSpace(cTabla))
                    {
                        cSQLValor = "";
                    }
                    else
                    {

                        try
                        {
                            DataTable loResultado = new DataTable();
                            // The expression is evaluated first, so it can be a literal, a
                            // computation, or the quoted result of an inner call resolved earlier.
                            if (!DB.SQLExec("SELECT " + cTabla + " AS valor ", ref loResultado))
                            {
                                tcError = DB.Error_Message;
                            }
                            else
                            {
                                if (loResultado != null && loResultado.Rows.Count > 0)
                                {
                                    cTabla = Convert.ToString(loResultado.Rows[0]["valor"]).Trim();
                                }
                            }

                            // The optional database argument chooses where DB.SQLValor looks;
                            // GESTION is used when none was given.
                            if (!string.IsNullOrWhiteSpace(cDatabase))
                            {
                                cSQLValor = DB.SQLString(DB.SQLValor(cCampoExtra, cTipoCampoExtra, cTabla, cCampo, cDatabase));
                            }
                            else
                            {
                                cSQLValor = DB.SQLString(DB.SQLValor(cCampoExtra, cTipoCampoExtra, cTabla, cCampo, "GESTION"));
                            }
                        }
                        catch (Exception e)
                        {
                            tcError = tcError + e.Message;
                            cSQLValor = "";
                        }
                    }
                    // The whole call text cut out above is replaced. When the lookup failed or the
                    // expression was empty, the call simply disappears.
                    tcCadenaValorFin = tcCadenaValorFin.Replace(cCadena, cSQLValor);
                }
            }
        }
        /// <summary>
        /// Replaces each EJECUTARMETODO('a','b','c','d') call with the quoted result of
        /// FUNCTIONS._EjecutarMetodoNoEstatico, called with the four arguments stripped of quotes.
        /// Calls are handled from the last one backwards. The call text runs to the first closing
        /// parenthesis, so arguments cannot contain ')' or commas. An exception replaces the call
        /// with an empty string and adds its message to tcError.
        /// </summary>
        private void PlantillaResolverDlls(ref string tcCadenaValorFin, out string tcError)
        {
            string cNomFormulario = "";
            string cNomTrans = "";
            string cClase = "";
            string cMetodo = "";
            int lnIndex;
            int lnIndex2;
            string lcCadena = "";
            string lcCadenaBorrar = "";

            tcError = "";
            int lnNumSQLValor = tcCadenaValorFin.ToUpper().Split(new string[] { "EJECUTARMETODO" }, StringSplitOptions.None).Length - 1;

            for (int i = 0; i < lnNumSQLValor; i++)
            {
                lnIndex = tcCadenaValorFin.ToUpper().LastIndexOf("EJECUTARMETODO(");

                if (lnIndex >= 0)
                {
                    // The call text to replace runs from EJECUTARMETODO( up to the first closing
                    // parenthesis after it.
                    lnIndex2 = tcCadenaValorFin.IndexOf(")", lnIndex + 1);
                    lcCadena = tcCadenaValorFin.Substring(lnIndex, lnIndex2 - lnIndex + 1);

                    // 15 is the length of "EJECUTARMETODO(", so this is the text right after the
                    // opening parenthesis.
                    string lcCadenaEntreParentesis = tcCadenaValorFin.Substring(lnIndex + 15);
                    lnIndex2 = lcCadenaEntreParentesis.IndexOf(")");
                    // The arguments are split on commas; quotes and spaces are removed below.
                    string[] lcCadenaSeparada = (lcCadenaEntreParentesis.Substring(0, lnIndex2).Split(','));

                    cNomFormulario = lcCadenaSeparada[0].Replace("'", "").Trim();
                    cNomTrans = lcCadenaSeparada[1].Replace("'", "").Trim();
                    cClase = lcCadenaSeparada[2].Replace("'", "").Trim();
                    cMetodo = lcCadenaSeparada[3].Replace("'", "").Trim();
                    try
                    {
                        lcCadenaBorrar = DB.SQLString(FUNCTIONS._EjecutarMetodoNoEstatico(cNomFormulario, cNomTrans, cClase, cMetodo));
                    }
                    catch (Exception e)
                    {
                        tcError = tcError + e.Message;
                        lcCadenaBorrar = "";
                    }
                    tcCadenaValorFin = tcCadenaValorFin.Replace(lcCadena, lcCadenaBorrar);
                }
            }
        }
        /// <summary>
        /// Inserts a new tcNewCampo element under the template's parent path, creating missing
        /// levels on the way. The path is walked one level at a time. At the last level the new
        /// element, with its resolved value, goes under each matching element. A missing level is
        /// created under each matching element of the previous level. Example: for
        /// m:Facturae/Invoices/Invoice/LegalLiterals, LegalLiterals does not exist, so it is
        /// created under Invoice with the new LegalReference inside it.
        /// </summary>
        private void PlantillaAgregarNodo(int tnNewOrden, string tcNewCampo, string tcNewPadre, string tcNewValor, bool tlRedondeo, int tnDecimalesRedondeo, ref XmlDocument toXml, out string tcError)
        {
            tcError = "";
            bool llEncotrado = false;
            string lcPadre = "";
            string lcNombreNodo = "";
            string lcLastNombreNodoPadre = "";
            int i = 0;
            int lnContVueltas = 0;
            int lnCharTmp = 0;
            int lnChar = 0;

            // Example: "m:Facturae/Invoices/Invoice/LegalLiterals" becomes
            // "/Invoices/Invoice/LegalLiterals/", which has four slashes and therefore three
            // levels.
            lcPadre = tcNewPadre.Replace("m:Facturae", "").Trim() + "/";
            lnContVueltas = System.Text.RegularExpressions.Regex.Matches(lcPadre, "/").Count - 1;

            for (i = 1; i <= lnContVueltas; i++)
            {
                // lnCharTmp moves past the next slash and lnChar finds the one after it, so each
                // pass extracts the name between two slashes.
                lnCharTmp = lcPadre.IndexOf('/', lnCharTmp) + 1;
                lnChar = lcPadre.IndexOf('/', lnCharTmp + 1);
                lcNombreNodo = lcPadre.Substring(lnCharTmp, lnChar - lnCharTmp);
                llEncotrado = false;

                XmlNodeList loNodeList = toXml.GetElementsByTagName(lcNombreNodo);
                foreach (XmlNode loNode in loNodeList)
                {
                    if (PlantillaComprobarPadre(loNode, lcPadre))
                    {
                        llEncotrado = true;
                        // Intermediate levels only record their name, which is needed if the next
                        // level has to be created.
                        if (i < lnContVueltas)
                        {
                            lcLastNombreNodoPadre = lcNombreNodo;
                        }
                        else
                        {
                            //Aquí tenemos que posicionar bien el nodo por donde queremos crearlo para que cumpla lo configurado donde pertoque
                            PlantillaPosicionarDatosComunes(lcPadre, loNode);
                            // Created with an empty namespace, like the other unqualified elements
                            // below the root.
                            XmlNode oNode = toXml.CreateNode(XmlNodeType.Element, tcNewCampo, "");
                            oNode.InnerText = PlantillaObtenerValor(tcNewCampo, tcNewValor, tlRedondeo, tnDecimalesRedondeo, out tcError);
                            PlantillaAgregarNodoOrden(loNode, oNode, tnNewOrden);
                        }
                    }
                }
                // Nothing at this level matched, so the level is created under each matching
                // element of the previous level.
                if (!llEncotrado)
                {
                    XmlNodeList loNodeListPrev = toXml.GetElementsByTagName(lcLastNombreNodoPadre);

                    foreach (XmlNode loNode in loNodeListPrev)
                    {
                        if (PlantillaComprobarPadre(loNode, lcPadre))
                        {
                            XmlNode oNode = toXml.CreateNode(XmlNodeType.Element, lcNombreNodo, "");
                            PlantillaAgregarNodoOrden(loNode, oNode, tnNewOrden);
                            lcLastNombreNodoPadre = lcNombreNodo;

                            // When the created level is the last one, the field itself is added
                            // inside it, using the same line positioning as above.
                            if (i == lnContVueltas) //Si hemos llegado al final
                            {
                                //Aquí tenemos que posicionar bien el nodo por donde queremos crearlo para que cumpla lo configurado donde pertoque
                                PlantillaPosicionarDatosComunes(lcPadre, loNode);
                                XmlNode oNode2 = toXml.CreateNode(XmlNodeType.Element, tcNewCampo, "");
                                oNode2.InnerText = PlantillaObtenerValor(tcNewCampo, tcNewValor, tlRedondeo, tnDecimalesRedondeo, out tcError);
                                PlantillaAgregarNodoOrden(oNode, oNode2, tnNewOrden);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Places a new child by template order. It goes before the first existing child whose row
        /// comes at or after the new row, otherwise after the nearest existing child whose row
        /// comes before it, otherwise at the end. Inserted nodes thus follow the element order the
        /// template lists.
        /// </summary>
        private void PlantillaAgregarNodoOrden(XmlNode toNewNodoParent, XmlNode toNewNodo, int tnNewOrden)
        {
            bool llEncontrado = false;
            // The preferred placement is before the next node in template order.
            XmlNode oNextNode = PlantillaAgregarNodoOrdenBuscar(toNewNodoParent, tnNewOrden, "before");

            if (oNextNode != null)
            {
                toNewNodoParent.InsertBefore(toNewNodo, oNextNode);
                llEncontrado = true;
            }

            if (!llEncontrado)
            {
                oNextNode = PlantillaAgregarNodoOrdenBuscar(toNewNodoParent, tnNewOrden, "after");
                if (oNextNode != null)
                {
                    toNewNodoParent.InsertAfter(toNewNodo, oNextNode);
                    llEncontrado = true;
                }
            }

            if (!llEncontrado)
            {
                // With no template neighbour present, the node goes last.
                toNewNodoParent.AppendChild(toNewNodo);
            }
        }

        /// <summary>
        /// Finds the existing child of toNewNodoParent that the new node should sit next to. For
        /// each candidate row it builds a path relative to the parent. For the first row that
        /// matches a node, it climbs until the node's parent has the same name as toNewNodoParent,
        /// so the result is a direct child that InsertBefore or InsertAfter can use. Returns null
        /// when no row matches.
        /// </summary>
        private XmlNode PlantillaAgregarNodoOrdenBuscar(XmlNode toNewNodoParent, int tnNewOrden, string tcBeforeAfter)
        {
            int lnPadrePos = 0;
            bool llEncontrado = false;
            string lcPadrexml = "";
            string lcPadrexmlParent = "";
            string lcCampoXml = "";
            string lcPadreXmlFound = "";
            XmlNode oPadreNode = null;
            XmlNodeList nlNodePadre;
            DataTable loDtOrden = PlantillaAgregarNodoOrdenBuscar_ObtenerNodosPadre(tnNewOrden, tcBeforeAfter, out lcPadrexmlParent);

            if (loDtOrden != null && loDtOrden.Rows.Count > 0)
            {
                foreach (DataRow loRow in loDtOrden.Rows)
                {
                    lcCampoXml = Convert.ToString(loRow["campoxml"]).Trim();
                    lcPadrexml = Convert.ToString(loRow["padrexml"]).Trim();

                    // Strips the shared parent path and its slash from the row's padrexml.
                    // Example: with shared "Invoices/Invoice" and padrexml
                    // "m:Facturae/Invoices/Invoice/InvoiceTotals", the position is 11 + 16 + 1 =
                    // 28 and the remainder is "InvoiceTotals". The search path is then
                    // "InvoiceTotals/" plus the row's campoxml.
                    lnPadrePos = lcPadrexml.IndexOf(lcPadrexmlParent, 0) + lcPadrexmlParent.Length + 1;

                    // When nothing is left, the row's field is a direct child of the parent and
                    // its name alone is the path.
                    if (lcPadrexml.Length > lnPadrePos)
                    {
                        lcPadrexml = lcPadrexml.Substring(lnPadrePos);
                        lcPadreXmlFound = lcPadrexml + "/" + lcCampoXml;
                    }
                    else
                    {
                        lcPadreXmlFound = lcCampoXml;
                    }

                    // The relative path is evaluated from the parent, so only nodes inside it are
                    // candidates.
                    nlNodePadre = toNewNodoParent.SelectNodes(lcPadreXmlFound);

                    if (nlNodePadre.Count > 0)
                    {
                        oPadreNode = nlNodePadre.Item(0);

                        // The climb is capped at ten steps. After that this row is abandoned and
                        // the next one is tried.
                        lnPadrePos = 1;
                        llEncontrado = false;
                        while (!llEncontrado)
                        {
                            if (oPadreNode.ParentNode.Name == toNewNodoParent.Name)
                            {
                                llEncontrado = true;
                            }
                            else
                            {
                                oPadreNode = oPadreNode.ParentNode;
                            }

                            lnPadrePos++;
                            if (lnPadrePos > 10)
                            {
                                //Miramos no ser indeterminados y salimos
                                break;
                            }
                        }
                        if (llEncontrado)
                        {
                            break;
                        }
                    }
                }
            }
            // The candidate table is disposed on every path, including when nothing was found.
            FUNCTIONS._DisposeDatatable(loDtOrden);
            if (!llEncontrado)
            {
                oPadreNode = null;
            }
            return oPadreNode;
        }

        /// <summary>
        /// Picks the template rows used to position a new node. For "after" it takes rows with
        /// ordenxml above 4 up to the new order, nearest first; for "before" it takes rows from the
        /// new order upwards, nearest first. Rows under the first row's parent path are returned,
        /// except the new row itself. If fewer than two qualify, the path is widened one level. The
        /// method returns null when even that leaves fewer than two rows.
        /// </summary>
        private DataTable PlantillaAgregarNodoOrdenBuscar_ObtenerNodosPadre(int tnNewOrden, string tcBeforeAfter, out string tcPadreParent)
        {
            tcPadreParent = "";

            DataTable loDtOrdenAfter;
            DataRow[] loDrOrden;

            if (tcBeforeAfter == "after")
            {
                loDrOrden = _dtPlefactBase.Select("ordenxml > 4 AND ordenxml <= " + Convert.ToString(tnNewOrden).Trim(), "ordenxml DESC");
            }
            else
            {
                loDrOrden = _dtPlefactBase.Select("ordenxml >= " + Convert.ToString(tnNewOrden).Trim(), "ordenxml ASC");
            }

            if (loDrOrden != null && loDrOrden.Length > 1)
            {
                // The first row's parent path, without m:Facturae/, fixes the level whose rows are
                // compared.
                tcPadreParent = Convert.ToString(loDrOrden[0]["padrexml"]).Trim().Replace("m:Facturae/", "");

                loDtOrdenAfter = loDrOrden.CopyToDataTable(); //Poblar datatable
                loDrOrden = loDtOrdenAfter.Select("padrexml like '%" + tcPadreParent + "%' and ordenxml <> " + Convert.ToString(tnNewOrden).Trim(), tcBeforeAfter == "after" ? "ordenxml DESC" : "ordenxml ASC");

                //Primer nivel, los nodos del mismo padre
                if (loDrOrden != null && loDrOrden.Length > 1)
                {
                    loDtOrdenAfter = loDrOrden.CopyToDataTable();
                    return loDtOrdenAfter;
                }
                else
                {
                    //Segundo nivel, el mismo, miramos de abarcar a los hermanos
                    int lnContElement = tcPadreParent.LastIndexOf("/");
                    // At the second level the path is cut at its last slash, so rows under sibling
                    // branches of the same grandparent are also considered.
                    tcPadreParent = tcPadreParent.Substring(0, lnContElement);

                    loDrOrden = loDtOrdenAfter.Select("padrexml like '%" + tcPadreParent + "%' and ordenxml <> " + Convert.ToString(tnNewOrden).Trim(), tcBeforeAfter == "after" ? "ordenxml DESC" : "ordenxml ASC");
                    if (loDrOrden != null && loDrOrden.Length > 1)
                    {
                        loDtOrdenAfter = loDrOrden.CopyToDataTable();
                        return loDtOrdenAfter;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Replaces the FACTURAE row of the accounting entry. The old row is deleted and, only if
        /// that statement succeeds, a new one is inserted with the company's format code and
        /// platform, using the second platform setting when _llTorbetro is on.
        /// </summary>
        private void Registrar_EFactura_Asi()
        {
            if (DB.SQLExec("Delete From " + DB.SQLDatabase("GESTION", "FACTURAE") +
                                " Where empresa = " + DB.SQLString(_oFactura._Empresa) + "  and asi = " + DB.SQLString(_oFactura._Asi)))
            {
                DB.SQLExec("Insert into " + DB.SQLDatabase("GESTION", "FACTURAE") + " (empresa,ASI,formato,firma) " +
                           @"values (" + DB.SQLString(_oFactura._Empresa) + "," + DB.SQLString(_oFactura._Asi) + "," +
                           DB.SQLString(_EmpresaActual._EFFormat.ToString()) + "," +
                           (_llTorbetro ? DB.SQLString(_EmpresaActual._EFPlataforma2.ToString().Trim()) : DB.SQLString(_EmpresaActual._EFPlataforma.ToString().Trim())) + ")");
            }
        }

        /// <summary>
        /// True when neither the client nor the company configuration (CFGFACT) names a template
        /// but the company has templates, so the caller should let the user pick one.
        /// </summary>
        public bool _SeleccionarPlantilla()
        {
            bool lbSeleccionarPlantilla = string.IsNullOrWhiteSpace(_oFactura._Cabecera._oCli._PleFact) && string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CFGFACT", "EMPRESA", _lcEmpresa, "PLEFACT", "GESTION"))) && _Plantillas.Rows.Count > 0;
            return lbSeleccionarPlantilla;
        }

        /// <summary>
        /// For the Propia platform, looks for the configured certificate in the default X509Store.
        /// A certificate matches when its DNS name or the first part of its issuer equals the
        /// configured issuer and its simple name equals the configured name, ignoring case. An
        /// empty configured name or an empty store gives false. Any other platform needs no
        /// certificate and gets true.
        /// </summary>
        public bool _ExisteCertificadoEmpresa()
        {
            string lcCertificateName = _EmpresaActual._NomCertFacturae;
            string lcCertificateIssuerName = _EmpresaActual._NomEmisFacturae;
            List<X509Certificate2> lstCertificates;

            //EMPEZAMOS A BUSCAR EL CERTIFICADO
            X509Store oStore = new X509Store();
            lstCertificates = FUNCTIONS._GetCertificatesList(oStore);
            int lnNumCertificates = lstCertificates.Count();
            if (_cPlataforma == PlataformaFE.Propia) 
            {
                if (!string.IsNullOrEmpty(lcCertificateName) && lnNumCertificates > 0)
                {
                    string lcValorEmisor = lcCertificateIssuerName.ToLower().Trim();
                    string lcValorNombre = lcCertificateName.ToLower().Trim();
                    foreach (X509Certificate2 cer in lstCertificates)
                    {
                        X509Certificate2 oCertificate;
                        string lcSubject;
                        string lcIssuer;
                        string lcDnsName;

                        oCertificate = new X509Certificate2(cer);
                        lcSubject = oCertificate.GetNameInfo(X509NameType.SimpleName, false);
                        lcDnsName = oCertificate.GetNameInfo(X509NameType.DnsName, false);
                        // Takes the issuer text from its fourth character up to the first comma,
                        // so "CN=Some CA, O=Org" gives "Some CA". The first three characters are
                        // dropped whatever they are.
                        int lnPosicionGuardarLimite = oCertificate.Issuer.Contains(",") ? oCertificate.Issuer.IndexOf(",") : oCertificate.Issuer.Length;
                        lcIssuer = string.Empty;
                        lcIssuer = oCertificate.Issuer.Substring(3, lnPosicionGuardarLimite - 3);

                        if (lcDnsName.ToLower() == lcValorEmisor || lcIssuer.ToLower() == lcValorEmisor) 
                        {
                            if (lcSubject.ToLower() == lcValorNombre)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Makes sure a signing certificate is available. It returns false at once when the start
        /// folder in wc_pathinicio is missing. If _ExisteCertificadoEmpresa finds the configured
        /// certificate, it returns true. With no certificates at all, it explains how to install
        /// one and returns false. With certificates present, it explains the situation and opens
        /// the selection dialog.
        /// </summary>
        private bool Obtener_Certificado_Seleccionado()
        {
            string lcCertificateIssuerName = string.Empty;
            List<X509Certificate2> lstCertificates;
            bool lbRes = false;
            ValidacionCER lenumExisteCertificado = ValidacionCER.NoExiste;
            string cPath = EW_GLOBAL._GetVariable("wc_pathinicio").ToString().Trim();

            // Without an existing start folder the check fails with no message.
            if (string.IsNullOrWhiteSpace(cPath) || !System.IO.Directory.Exists(cPath))
            {
                return false;
            }

            _cNombreCertificado = _EmpresaActual._NomCertFacturae;
            lcCertificateIssuerName = _EmpresaActual._NomEmisFacturae;

            //EMPEZAMOS A BUSCAR EL CERTIFICADO
            X509Store oStore = new X509Store();
            lstCertificates = FUNCTIONS._GetCertificatesList(oStore);
            int lnNumCertificates = lstCertificates.Count();
            if (_ExisteCertificadoEmpresa())
            {
                lenumExisteCertificado = ValidacionCER.Existe;
                return true;
            }
            else
            {
                if (lnNumCertificates == 0)
                {
                    lenumExisteCertificado = ValidacionCER.NoHayCertificados;
                }
                else
                {
                    lenumExisteCertificado = ValidacionCER.NoConfiguradaEmpresa;
                }
            }
            //Aqui le damos mensaje dependiendo del resultado obtenido en la anterior consulta
            switch (lenumExisteCertificado)
            {
                case ValidacionCER.Existe:
                    //Si existe no hacemos nada
                    lbRes = true;
                    break;
                case ValidacionCER.NoExiste:
                    //No existe 
                    _ShowError(@"No se ha encontrado el certificado '" + _cNombreCertificado + "' (Emisor: '" + lcCertificateIssuerName + "')." + Environment.NewLine +
                    @"Debe seleccionar un certificado personal que esté instalado en el terminal para poder continuar." + Environment.NewLine +
                    @"Puede cambiar posteriormente el certificado seleccionado desde la configuración de empresa");
                    _Error_Message = "No se ha encontrado el certificado.";
                    lbRes = false;//Aquí hay que pedir el certificado
                    break;
                case ValidacionCER.NoConfiguradaEmpresa:
                    //No configurado en la empresa
                    _ShowError(@"Debe seleccionar un certificado personal que esté instalado en el terminal para poder continuar." + Environment.NewLine +
                    @"Puede cambiar posteriormente el certificado seleccionado desde la configuración de empresa");
                    _Error_Message = "No hay configurado un certificado personal.";
                    lbRes = false;//Aquí hay que pedir el certificado
                    break;
                case ValidacionCER.NoHayCertificados:
                    _ShowError(@"No se ha encontrado ningún certificado personal instalado en el terminal" + Environment.NewLine +
                                    @" que se pueda utilizar para la firma de facturas electrónicas." + Environment.NewLine + @"Debe instalar un certificado en:" +
                                    Environment.NewLine +
                                    @"'Panel de control' -> 'Opciones de internet' -> 'Contenido' -> Certificados' (pestaña 'personal').");
                    _Error_Message = "No se ha encontrado ningún certificado personal instalado en el terminal.";
                    lbRes = false;//Aquí hay que pedir el certificado
                    break;
            }
            // Seleccionar_Certificado writes the chosen name back into _cNombreCertificado through
            // ref, and that is the value later passed to Firmar_Factura_Electronica.
            if (lenumExisteCertificado == ValidacionCER.NoConfiguradaEmpresa || lenumExisteCertificado == ValidacionCER.NoExiste)
            {
                lbRes = Seleccionar_Certificado(lstCertificates, ref _cNombreCertificado, ref lcCertificateIssuerName);
            }
            return lbRes;
        }

        /// <summary>
        /// Checks, in order: company CIF, client NIF, certificate (Propia only), company bank data
        /// for payment code 04, client bank data for code 02, corrective-invoice data, and an
        /// output folder. The first failing check shows its message and returns false. Several
        /// checks leave state that later steps read: the country fields, the client IBAN, a chosen
        /// certificate, and the centres saved by Rellenar_CCAAFAC.
        /// </summary>
        private bool Continuar_Factura_Electronica()
        {
            if (string.IsNullOrWhiteSpace(_EmpresaActual._Cif))
            {
                _ShowError("No se puede realizar la firma electrónica porque no hay CIF definido en la empresa actual.");
                return false;
            }
            if (string.IsNullOrWhiteSpace(_oFactura._Cabecera._oCliente._NIF))
            {
                _ShowError("No se puede realizar la firma electrónica porque no hay CIF definido en el cliente.");
                return false;
            }

            // A certificate is needed only when the XML is signed here.
            if (_cPlataforma == PlataformaFE.Propia)
            {
                if (!Obtener_Certificado_Seleccionado())
                {
                    return false;
                }
            }

            if (!ValidarFormaPagoCuentaEmpresa())
            {
                _ShowError("Para generar la factura electrónica, con forma de pago especificada para Facturae 'Transferencia', es necesario indicar " +
                                                        "los datos bancarios en el mantenimiento de empresa Facturación/Factura electrónica.");
                return false;
            }
            if (!ValidarFormaPagoCuentaCliente())
            {
                _ShowError("Para generar la factura electrónica, con forma de pago especificada para Facturae 'Recibo domiciliado', es necesario indicar los datos bancarios en el mantenimiento de cliente.");
                return false;
            }

            DateTime? lnFechaFacturaRectificativa = null;
            // CheckDescripciones fills missing reason and method descriptions from their codes
            // before the corrective check reads them. A missing description therefore fails the
            // check only when it cannot be derived from its code.
            Asientos loAsiento = new Asientos(_oFactura._Asi, eTipoOrigenAsiento.Defecto);
            bool lbIsFacturaRectificativa = loAsiento._EsFacturaRectificativa(ref lnFechaFacturaRectificativa);

            CheckDescripciones(loAsiento);

            if (lbIsFacturaRectificativa)
            {
                if (string.IsNullOrWhiteSpace(loAsiento._DatosSII._SIITipo) || string.IsNullOrWhiteSpace(loAsiento._DatosSII._FEOriTipDe) ||
                    string.IsNullOrWhiteSpace(loAsiento._DatosSII._SIIFactura) || string.IsNullOrWhiteSpace(loAsiento._DatosSII._SIIEjercicio) ||
                    string.IsNullOrWhiteSpace(loAsiento._DatosSII._FEOriRazCo) || string.IsNullOrWhiteSpace(loAsiento._DatosSII._FEOriRazDe))
                {
                    _ShowError("Para generar la factura electrónica rectificativa es necesario rellenar la información en la pantalla de datos de rectificativas.");
                    return false;
                }
            }

            Rellenar_CCAAFAC();

            //Comprobar que hay path posible para trabajar con factura electrónica
            if (string.IsNullOrWhiteSpace(FUNCTIONS._Consultar_Ruta_Factura_Electronica(false)))
            {
                _ShowError("No ha sido posible acceder/crear la ruta para la generación de facturas electrónicas." + Environment.NewLine +
                                "Revise las rutas indicadas en la pestaña 'Factura electrónica' del apartado 'Facturación' en la pantalla de configuración de empresa.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fills the description fields of the corrective data from their codes. The reason
        /// description is looked up only when it is empty and a code exists. The method description
        /// is replaced when it is empty and also whenever a type code is present. Only "S" maps to
        /// full correction, so an empty type gives the text for correction by differences.
        /// </summary>
        private void CheckDescripciones(Asientos toAsiento)
        {
            if(toAsiento == null)
            {
                return;
            }

            if(string.IsNullOrWhiteSpace(toAsiento._DatosSII._FEOriRazDe) && !string.IsNullOrWhiteSpace(toAsiento._DatosSII._FEOriRazCo))
            {
                toAsiento._DatosSII._FEOriRazDe = ObtenerDescripcionRazon(toAsiento._DatosSII._FEOriRazCo);
            }

            if(string.IsNullOrWhiteSpace(toAsiento._DatosSII._FEOriTipDe) || !string.IsNullOrWhiteSpace(toAsiento._DatosSII._SIITipo))
            {
                toAsiento._DatosSII._FEOriTipDe = ObtenerDescripcionTipo(toAsiento._DatosSII._SIITipo);
            }
        }
        private string ObtenerDescripcionTipo(string tcCodigo)
        {
            string lcRetorno = "";

            if(tcCodigo.Trim().ToUpper() == "S")
            {
                lcRetorno = "Rectificación íntegra";
            }
            else
            {
                lcRetorno = "Rectificación por diferencias";
            }

            return lcRetorno;
        }
        /// <summary>
        /// Looks up the reason code in the table of a txtFraeRazon control by its codigo key. An
        /// unknown code gives an empty string, and the control is disposed after the lookup.
        /// </summary>
        private string ObtenerDescripcionRazon(string tcCodigo)
        {
            string lcRetorno = "";
            using (txtFraeRazon loRazon = new txtFraeRazon())
            {
                DataTable dt = loRazon._DataTable;
                // The key is set on the control's table so that Rows.Find can look up the code.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["codigo"] };
                DataRow dr = dt.Rows.Find(tcCodigo);

                if (dr != null)
                {
                    lcRetorno = Convert.ToString(dr["nombre"]).Trim();
                }
            }
            return lcRetorno;
        }
        /// <summary>
        /// Outside the wizard the message is shown in a box through the invoice. In the wizard it
        /// goes to _Error_Message with line breaks removed, which raises _Error_Message_After.
        /// </summary>
        private void _ShowError(string tcMessageError)
        { 
            if(!_bAsistente)
            {
                _oFactura._MessageBox(tcMessageError, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                //Mostrar error en el wizard de la inserción
                _Error_Message = tcMessageError.Replace(Environment.NewLine, "");
            }
        }

        /// <summary>
        /// Loads the header's payment method on first use only, so a payment method changed later
        /// on the same invoice is not picked up by this instance.
        /// </summary>
        private bool FormaDePagoCliente()
        {
            if (_oFormaPago == null)
            {
                _oFormaPago = new FormaDePago(_oFactura._Cabecera._FormaPago);
                _oFormaPago._Load();
            }
            return _oFormaPago._Existe_Registro();
        }

        /// <summary>
        /// Applies only when the payment method's Facturae code is 04, which the calling message
        /// names 'Transferencia'. The IBAN comes from the document data, else the company prefix
        /// plus the account padded to five characters; the BIC comes from the document, else the
        /// company. The check fails only when both are blank. With no company data the padded IBAN
        /// is five spaces and counts as blank. Load_Payment_Details resolves the same values.
        /// </summary>
        private bool ValidarFormaPagoCuentaEmpresa()
        {
            if (FormaDePagoCliente())
            {
                if (_oFormaPago._FraeFPag == "04")
                {
                    // Comprobamos la maestra primero, si viene informado se utilizará este.
                    string loIban = _oFactura._DatosFraElectronicaDoc._IbanCuentaBancaria;
                    if (string.IsNullOrWhiteSpace(loIban))
                        loIban = _EmpresaActual._FacturaElectronicaIban + _EmpresaActual._FacturaElectronicaCuentaIban.PadRight(5);

                    // Comprobamos la maestra primero, si viene informado se utilizará este.
                    string loBic = _oFactura._DatosFraElectronicaDoc._BicCuentaBancaria;
                    if (string.IsNullOrWhiteSpace(loBic))
                        loBic = _EmpresaActual._FacturaElectronicaSwift;
                    
                    //Se valida si tiene ninguna cuenta, para informar explicitamente.
                    if (string.IsNullOrWhiteSpace(loIban) && string.IsNullOrWhiteSpace(loBic))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes the country fields, company first because the client falls back to it. It then
        /// builds the client IBAN from the bank selected on the header: the client country letter,
        /// the value returned by FUNCTIONS._Digito_Control_Iban, and the account. The check fails
        /// only for payment code 02 when no IBAN could be built.
        /// </summary>
        private bool ValidarFormaPagoCuentaCliente()
        {
            Configuracion_Pais_Empresa();
            Configuracion_Pais_Cliente();
            Dictionary<string, object> loCtaBcoCliente = _oFactura._Cabecera._oCliente._Banco(_oFactura._Cabecera._Banc_Cli.ToString());
            // The fields ctabanco, ctasucur, digcon and ctacuenta joined in that order, which also
            // form the tail of the IBAN.
            string lcCuentaCliente = loCtaBcoCliente["ctabanco"].ToString() + loCtaBcoCliente["ctasucur"].ToString() + loCtaBcoCliente["digcon"].ToString() + loCtaBcoCliente["ctacuenta"].ToString();

            // The IBAN is built only when the bank entry has values and the joined account is not
            // blank; otherwise _IBANCliente is left unchanged.
            if (loCtaBcoCliente.Count() > 0 && !string.IsNullOrWhiteSpace(lcCuentaCliente))
            {
                _IBANCliente = FUNCTIONS._Digito_Control_Iban("ES", loCtaBcoCliente["ctabanco"].ToString(), loCtaBcoCliente["ctasucur"].ToString(), loCtaBcoCliente["digcon"].ToString(), loCtaBcoCliente["ctacuenta"].ToString());
                _IBANCliente = _cPaisCliente + _IBANCliente.Trim() + lcCuentaCliente;
                _IBANCliente = _IBANCliente.Trim().PadRight(5);
            }

            // Payment code 02, named 'Recibo domiciliado' in the calling message, requires a
            // client IBAN.
            if (FormaDePagoCliente() && _oFormaPago._FraeFPag == "02" && string.IsNullOrWhiteSpace(_IBANCliente))
            {
                return false;
            }
            return true;
        }

        #region Otras validaciones
        /// <summary>
        /// Saves the invoice's administrative centres, except when wl_sage50 is on or the format is
        /// 3.0, 3.1 or none, for which Centros_Administrativos writes no centres either.
        /// </summary>
        private void Rellenar_CCAAFAC()
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) || _cVersion == FormatoFE.FacturaE3_0 || _cVersion == FormatoFE.FacturaE3_1 || _cVersion == FormatoFE.SinFormato)
            {
                return;
            }

            //Si llegamos aqui guardamos directmante desde la pantalla de factura sin necesidad de abrir centros administrativos
            _oFactura._CentrosAdministrativos._Save(false);
        }
        #endregion

        /// <summary>
        /// Shows the installed certificates (name and issuer) in a read-only selection form. On OK
        /// the chosen name and issuer are written to the company and saved, and a failed save
        /// returns false with an error. Cancelling shows a message box, in wizard mode too, and
        /// returns false. The form is disposed in both cases.
        /// </summary>
        private bool Seleccionar_Certificado(List<X509Certificate2> tlstCertificates, ref string tcNombreCertificado, ref string tcEmisorCertificado)
        {
            bool tbReturn = false;

            string cPath = EW_GLOBAL._GetVariable("wc_pathinicio").ToString().Trim();
            DataTable loDataTable = _GetCertificatesTable(tlstCertificates);
            // nombre_emi holds the combined text and is hidden in the grid.
            loDataTable.Columns["nombre_emi"].ExtendedProperties.Add("NoVisible", true);

            Seleccionar loForm = new Seleccionar();
            loForm._Titulo = "Seleccionar certificado";
            loForm._Boto_Aceptar = true;
            loForm._Width = 850;
            loForm._Height = 300;
            loForm._Texto_Cancelar = "Cerrar";
            loForm._Solo_lectura = true;
            loForm._Redimensionable = false;
            loForm._DataTable = loDataTable;
            loForm._ShowDialog();
            if (loForm.DialogResult == DialogResult.OK)
            {
                tcNombreCertificado = loForm._DataRowSelect.Field<string>("nombre");
                tcEmisorCertificado = loForm._DataRowSelect.Field<string>("emisorcer");

                // The choice is stored in the company object before saving, so it is in place even
                // when the save fails.
                _EmpresaActual._NomCertFacturae = tcNombreCertificado;
                _EmpresaActual._NomEmisFacturae = tcEmisorCertificado;

                if (_EmpresaActual._SaveCertificado())
                {
                    tbReturn = true;
                }
                else
                {
                    tbReturn = false;
                    _Error_Message = "No se ha podido guardar la configuración del certificado.";
                }
            }
            else
            {
                _oFactura._MessageBox("No ha seleccionado ningún certificado personal." + Environment.NewLine + "No se generará la factura electrónica.",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                                    DialogResult.OK);
                tbReturn = false;
            }
            loForm.Dispose();
            return tbReturn;
        }
        /// <summary>
        /// Builds a table with the subject simple name and the issuer of each certificate, plus a
        /// combined "name (Emisor: issuer)" column. The issuer is the text between the first three
        /// characters and the first comma.
        /// </summary>
        public static DataTable _GetCertificatesTable(List<X509Certificate2> tlstCertificates)
        {
            int lnPosicionGuardarLimite = 0;
            DataTable loDataTable = DBfunctions._Crear_DtTable(new object[,] { { "nombre", "string", 250, "Y" }, { "emisorcer", "string", 250, "Y" } });
            loDataTable.Columns["nombre"].Caption = "Nombre certificado";
            loDataTable.Columns["emisorcer"].Caption = "Emisor";
            loDataTable.Columns.Add("nombre_emi");
            
            foreach (X509Certificate2 cer in tlstCertificates)
            {
                DataRow loDataRow = loDataTable.NewRow();
                X509Certificate2 oCertificate = new X509Certificate2(cer);
                string lcSubject = oCertificate.GetNameInfo(X509NameType.SimpleName, false); //nombre común de los certificados de AC FNMT Usuarios
                lnPosicionGuardarLimite = (oCertificate.Issuer.Contains(",")) ? oCertificate.Issuer.IndexOf(",") : oCertificate.Issuer.Length;
                string lcIssuer = oCertificate.Issuer.Substring(3, lnPosicionGuardarLimite - 3);
                // 250 matches the width of both text columns created above; certificates that
                // exceed it are logged instead of listed.
                if (lcIssuer.Length <= 250 && lcSubject.Length <= 250)
                {
                    loDataRow["nombre"] = lcSubject;
                    loDataRow["emisorcer"] = lcIssuer;
                    loDataRow["nombre_emi"] = string.Format("{0} (Emisor: {1})", loDataRow["nombre"], loDataRow["emisorcer"]);
                    loDataTable.Rows.Add(loDataRow);
                }
                else
                {
                    string lcMessage = "";
                    if (lcIssuer.Length > 250 && lcSubject.Length > 250)
                        lcMessage = "El nombre del certificado (" + lcSubject + ") y el emisor " + lcIssuer + " exceden los 250 caracteres (" + lcSubject + ").";
                    else if (lcIssuer.Length > 250)
                        lcMessage = "El emisor del certificado excede los 250 caracteres (" + lcIssuer + ").";
                    else
                        lcMessage = "El nombre del certificado excede los 250 caracteres (" + lcSubject + ").";
                    DB.Registrar_Error(new Exception(lcMessage));
                }
            }
            return loDataTable;
        }
        /// <summary>
        /// Loads the settings for a run: .xsig flag, format and namespaces, output path, platform
        /// and the database list for SQLVALOR. The format code comes from tcVersion (a template's
        /// tipo), else the document data, else the company. Codes 1 to 4 select Facturae 3.0, 3.1,
        /// 3.2 and 3.2.2; any other code leaves format and namespaces as they were. The platform
        /// always comes from the company: 3 means signed here (Propia), 4 unsigned, anything else
        /// none.
        /// </summary>
        private void Load_Firma_Electronica(string tcVersion = "")
        {
            string lcEFFormat = "";
            _lXsig = false;

            _EmpresaActual._Load_Codigo_Config();

            if (_oFactura._DatosFraElectronicaDoc != null)
            {
                _lXsig = _oFactura._DatosFraElectronicaDoc._EXsig;
            }
            else
            {
                _lXsig = Convert.ToBoolean(_EmpresaActual._EXsig);
            }

            // Si viene de importar haremos el tratamiento desde el DT recibimos el dato sino de la empresa
            if (!string.IsNullOrWhiteSpace(tcVersion))
            {
                lcEFFormat = tcVersion;
            }
            else
            {
                if (_oFactura._DatosFraElectronicaDoc != null)
                {
                    lcEFFormat = Convert.ToString(_oFactura._DatosFraElectronicaDoc._EFFormat);
                }
                else
                {
                    lcEFFormat = Convert.ToString(_EmpresaActual._EFFormat);
                }
            }

            switch (lcEFFormat)
            {
                case "1":
                    _cVersion = FormatoFE.FacturaE3_0;
                    _cNameSpace = "http://www.facturae.es/Facturae/2007/v3.0/Facturae";
                    _cNameSpaceDS = "http://www.w3.org/2000/09/xmldsig#";
                    _cNameSpaceXSI = "http://www.w3.org/2001/XMLSchema-instance";
                    break;
                case "2":
                    _cVersion = FormatoFE.FacturaE3_1;
                    _cNameSpace = "http://www.facturae.es/Facturae/2007/v3.1/Facturae";
                    _cNameSpaceDS = "http://www.w3.org/2000/09/xmldsig#";
                    _cNameSpaceXSI = "http://www.w3.org/2001/XMLSchema-instance";
                    break;
                case "3":
                    _cVersion = FormatoFE.FacturaE3_2;
                    _cNameSpace = "http://www.facturae.es/Facturae/2009/v3.2/Facturae";
                    _cNameSpaceDS = "http://www.w3.org/2000/09/xmldsig#";
                    _cNameSpaceXSI = "http://www.w3.org/2001/XMLSchema-instance";
                    break;
                case "4":
                    _cVersion = FormatoFE.FacturaE3_2_2;
                    _cNameSpace = "http://www.facturae.gob.es/formato/Versiones/Facturaev3_2_2.xml";
                    _cNameSpaceDS = "http://www.w3.org/2000/09/xmldsig#";
                    _cNameSpaceXSI = "http://www.w3.org/2001/XMLSchema-instance";
                    break;
            }
            // Example: letter "A" and number "00123" give FAA00123.xml in the invoice's
            // electronic-invoice folder. Slashes in the letter or number are removed so they
            // cannot add folders to the path.
            _cRutaFicheroFirmado = FUNCTIONS._AddBS(_oFactura._RutaFacturaElectronica) + "FA" + _oFactura._Letra.Trim().Replace("/", "") + _oFactura._Numero.Trim().Replace("/", "") + ".xml";
            string lcCoPlataforma = _EmpresaActual._EFPlataforma.ToString();
            // The platform is taken from the company only, whatever the template says.
            switch (lcCoPlataforma)
            {
                case "3":
                    _cPlataforma = PlataformaFE.Propia;
                    break;
                case "4":
                    _cPlataforma = PlataformaFE.SinFirmar;
                    break;
                default:
                    _cPlataforma = PlataformaFE.SinPlataforma;
                    break;
            }
            // Reset on every load, then extended with each cached module name in upper case.
            _cDataBases = "COMUNES|GESTION|GESTION-1|GESTION-2";
            foreach (KeyValuePair<string, DB._ModuloSchema> loMod in DB._dicCacheModulos)
            {
                _cDataBases += "|" + loMod.Key.Trim().ToUpper();
            }
        }

        /// <summary>
        /// Stores the file name, without its folder, in the archivo column of the invoice's
        /// accounting entry. If that update succeeds, format and platform are registered in
        /// FACTURAE; a failed update only sets _Error_Message.
        /// </summary>
        private void Enlace_Asiento_Factura()
        {
            if (DB.SQLExec("Update " + DB.SQLDatabase("GESTION", "ASIENTOS") +
                            " Set archivo = " + DB.SQLString(Path.GetFileName(_cRutaFicheroFirmado)) +
                            " Where empresa = " + DB.SQLString(_oFactura._Empresa) +
                            "  and asi = " + DB.SQLString(_oFactura._Asi)))
            {
                Registrar_EFactura_Asi();
                return;
            }

            _Error_Message = "No se ha guardado el enlace con el asiento.";
        }

        /// <summary>
        /// Signs the XML in place with the given certificate, SHA1 and UTF-8, using XAdES version
        /// "1." plus the schema version, so 3.2.2 gives 1.3.2.2. On failure the unsigned file is
        /// deleted, the path is cleared and the error is stored. Returns whether a path remains.
        /// </summary>
        private bool Firmar_Factura_Electronica(string tcNombreCertificado)
        {
            string lcVersionFirma = "1." + Version_Firma();

            SignXAdES loSignXAdES = new SignXAdES();
            // The input and output lists are built from the same path, so the signed document
            // replaces the unsigned one.
            loSignXAdES.InputFiles = _cRutaFicheroFirmado.Replace("\r\n", ",").Split(new char[] { ',' });
            loSignXAdES.OutputFiles = _cRutaFicheroFirmado.Replace("\r\n", ",").Split(new char[] { ',' });
            loSignXAdES.CertificateName = tcNombreCertificado;
            loSignXAdES.XAdESVersion = lcVersionFirma;
            loSignXAdES.SignatureAlgorithm = "SHA1";
            loSignXAdES.Charset = "UTF-8";

            // A failed signature also removes the unsigned file, so no XML is left to be linked.
            if (!loSignXAdES.Signature())
            {
                File.Delete(_cRutaFicheroFirmado);
                _cRutaFicheroFirmado = string.Empty;
                _Error_Message = @"Ha habido un problema al firmar" + (!string.IsNullOrWhiteSpace(loSignXAdES.ErrorDescription) ? " (" + loSignXAdES.ErrorDescription + ")." : ".");
                Console.WriteLine(_Error_Message);
            }

            return !string.IsNullOrWhiteSpace(_cRutaFicheroFirmado);
        }

        /// <summary>
        /// When .xsig output is enabled and the signed file exists, copies it to a file with the
        /// same name and an .xsig extension in the same folder, replacing any earlier copy. The
        /// copy is then handed to UploadFaceB2B.
        /// </summary>
        private void Factura_Xsig(string tcRutaXml)
        {
            if (!_lXsig || string.IsNullOrWhiteSpace(tcRutaXml) || !File.Exists(tcRutaXml))
                return;

            string lcRutaXsig = FUNCTIONS._AddBS(Path.GetDirectoryName(tcRutaXml)) + Path.GetFileNameWithoutExtension(tcRutaXml);
            if (string.IsNullOrWhiteSpace(lcRutaXsig))
                return;

            lcRutaXsig = lcRutaXsig + ".xsig";

            //Copiamos el Xml firmado al XSig
            if (File.Exists(lcRutaXsig))
                File.Delete(lcRutaXsig);

            File.Copy(tcRutaXml, lcRutaXsig);

            UploadFaceB2B(lcRutaXsig);
        }

        /// <summary>
        /// Sends the .xsig file through the FaceB2B class only when _lFaceB2B is set. A failed send
        /// shows the service's message as a warning box. Returns true when no upload is needed or
        /// the file is missing.
        /// </summary>
        private bool UploadFaceB2B(string tcFileXSig)
        {
            if (!_lFaceB2B)
                return true;

            bool lbSendInvoice = true;
            if (File.Exists(tcFileXSig))
            {
                FaceB2B loFaceB2B = new FaceB2B();
                lbSendInvoice = loFaceB2B._SendInvoice(tcFileXSig);
                if (!lbSendInvoice && !string.IsNullOrWhiteSpace(loFaceB2B._Mensaje_Error))
                {
                    _oFactura._MessageBox(loFaceB2B._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                if (loFaceB2B != null) { loFaceB2B = null; }
            }
            return lbSendInvoice;
        }

        /// <summary>
        /// Schema version text for the chosen format; SinFormato gives an empty string. It is used
        /// both as the header's SchemaVersion and in the signature version.
        /// </summary>
        private string Version_Firma()
        {
            string lcVersion = string.Empty;

            switch (_cVersion)
            {
                case FormatoFE.FacturaE3_0:
                    lcVersion = "3.0";
                    break;
                case FormatoFE.FacturaE3_1:
                    lcVersion = "3.1";
                    break;
                case FormatoFE.FacturaE3_2:
                    lcVersion = "3.2";
                    break;
                case FormatoFE.FacturaE3_2_2:
                    lcVersion = "3.2.2";
                    break;
            }

            return lcVersion;
        }

        /// <summary>
        /// Builds the batch header. The identifier is the letter plus the number padded to 8 when
        /// both series flags are on, else the number padded to 10, and then trimmed: "A" with "123"
        /// gives "A     123", while without series only "123" is left. Invoices total is the
        /// document total minus financial surcharge, reimbursable expenses and client deliveries.
        /// Outstanding subtracts delivery-note payments. Example: 1210, expenses 10, deliveries 100
        /// and payments 50 give 1100, 1050 and an executable amount of 1060.
        /// </summary>
        private FileHeader Cabecera_XML()
        {
            FileHeader toFileHeader = new FileHeader()
            {
                SchemaVersion = Version_Firma(),
                Modality = "I",
                InvoiceIssuerType = "EM"
            };
            var lcInvoiceNumber = _llFactSer && _llSerFact ? _oFactura._Letra + _oFactura._Numero.Trim().PadLeft(8) : _oFactura._Numero.Trim().PadLeft(10);
            toFileHeader.Batch.BatchIdentifier = lcInvoiceNumber.Trim();
            toFileHeader.Batch.InvoicesCount = 1;

            // Both delivery totals are computed once and used for all three batch amounts.
            decimal lnImporteTotalEntregasCliente = entregasClienteGetImporteTotal();
            decimal lnImporteTotalEntregasAlbaranes = entregasAlbaranesGetImporteTotal();
            var lnTotalInvoicesAmount = _oFactura._Pie._TotalDocumento - _oFactura._Pie._TotalRecFinan - _oFactura._Cabecera._TotalSuplidos - lnImporteTotalEntregasCliente;
            toFileHeader.Batch.TotalInvoicesAmount.TotalAmount = lnTotalInvoicesAmount.ToString("0.00", CultureInfo.InvariantCulture);
            toFileHeader.Batch.TotalOutstandingAmount.TotalAmount = (lnTotalInvoicesAmount - lnImporteTotalEntregasAlbaranes).ToString("0.00", CultureInfo.InvariantCulture);

            decimal lnTotalExecutableAmount = _oFactura._Pie._TotalDocumento;
            // Only a non-fiscal withholding reduces the executable amount; a fiscal one is written
            // as TaxesWithheld instead.
            if (_oFactura._Pie._RetencionDoc != decimal.Zero && _oFactura._Pie._TipoRetFiscNoFisc == TipoRetencionVentas.NoFiscal)
            {
                lnTotalExecutableAmount -= _oFactura._Pie._RetencionDoc; //Se le resta esta retencion al ejecutable
            }

            //Se le restan también las entregas recibidas de factura y albaranes
            lnTotalExecutableAmount -= lnImporteTotalEntregasAlbaranes;
            lnTotalExecutableAmount -= lnImporteTotalEntregasCliente;

            toFileHeader.Batch.TotalExecutableAmount.TotalAmount = lnTotalExecutableAmount.ToString("0.00", CultureInfo.InvariantCulture);
            // Currency is fixed to EUR, here and in the issue data.
            toFileHeader.Batch.InvoiceCurrencyCode = "EUR";
            return toFileHeader;
        }

        /// <summary>
        /// Seller from the company, buyer from the invoice's client.
        /// </summary>
        private Parties Sujetos_XML()
        {
            Parties toParties = new Parties();

            Load_Seller_Party(ref toParties);

            Load_Buyer_Party(ref toParties);

            return toParties;
        }

        /// <summary>
        /// Fills the seller from the company. Es_Juridica on the normalised CIF decides between
        /// LegalEntity and Individual. The country letter decides between a Spanish address
        /// (country ESP) and an overseas one (ISO code, postcode and town in one field). _Nombre2
        /// is preferred over _Nombre, and registration data is written only for a legal entity.
        /// </summary>
        private void Load_Seller_Party(ref Parties toPart)
        {

            Configuracion_Pais_Empresa();

            string lcCifEmpresa = string.Empty;
            string lcNombres = string.Empty;
            string lcTelefono = string.Empty;
            bool llEsJuridica = false;

            lcCifEmpresa = _EmpresaActual._Cif;
            // "B-12.345.678" becomes "B12345678".
            lcCifEmpresa = !string.IsNullOrWhiteSpace(lcCifEmpresa) ? lcCifEmpresa.ToUpper().Replace("-", "").Replace(".", "") : "";
            llEsJuridica = Es_Juridica(lcCifEmpresa, _cPaisEmpresa);

            lcNombres = (!string.IsNullOrWhiteSpace(_EmpresaActual._Nombre2)) ? _EmpresaActual._Nombre2 : _EmpresaActual._Nombre;
            lcNombres = Quitar_Caracteres(lcNombres);

            string lcProvinciaEmpresa = Quitar_Caracteres(_EmpresaActual._Provincia, 20);

            toPart.SellerParty.TaxIdentification.PersonTypeCode = llEsJuridica ? "J" : "F";
            toPart.SellerParty.TaxIdentification.ResidenceTypeCode = ResidenciaCodigo(lcCifEmpresa, _cPaisEmpresa);
            // Outside Spain the country letters are prefixed unless the CIF already starts with
            // them, so country FR with "123456789" gives "FR123456789".
            toPart.SellerParty.TaxIdentification.TaxIdentificationNumber = (_cPaisEmpresa != "ES" && lcCifEmpresa.Substring(0, 2) != _cPaisEmpresa ? _cPaisEmpresa : "") + lcCifEmpresa;

            // Postcodes shorter than five characters are zero-padded on the left, so "8001"
            // becomes "08001".
            string lcPostCodeEmpresa = Quitar_Caracteres(_EmpresaActual._Codpos).PadLeft(5, '0');

            if (llEsJuridica)
            {
                toPart.SellerParty.LegalEntity = new LegalEntity();
                toPart.SellerParty.LegalEntity.CorporateName = Cadena_Final(lcNombres, 80);

                // A country letter other than ES, including an empty one, leads to an overseas
                // address.
                if (_cPaisEmpresa == "ES")
                {
                    toPart.SellerParty.LegalEntity.AddressInSpain = new AddressInSpain();
                    toPart.SellerParty.LegalEntity.AddressInSpain.Address = Quitar_Caracteres(_EmpresaActual._Direccion, 80);
                    toPart.SellerParty.LegalEntity.AddressInSpain.PostCode = lcPostCodeEmpresa;
                    toPart.SellerParty.LegalEntity.AddressInSpain.Town = Quitar_Caracteres(_EmpresaActual._Poblacion, 50);
                    toPart.SellerParty.LegalEntity.AddressInSpain.Province = lcProvinciaEmpresa;
                    toPart.SellerParty.LegalEntity.AddressInSpain.CountryCode = "ESP";
                }
                else
                {
                    toPart.SellerParty.LegalEntity.OverseasAddress = new OverseasAddress();
                    toPart.SellerParty.LegalEntity.OverseasAddress.Address = Quitar_Caracteres(_EmpresaActual._Direccion, 80);
                    toPart.SellerParty.LegalEntity.OverseasAddress.PostCodeAndTown = Quitar_Caracteres(lcPostCodeEmpresa + " " + _EmpresaActual._Poblacion, 50);
                    toPart.SellerParty.LegalEntity.OverseasAddress.Province = lcProvinciaEmpresa;
                    toPart.SellerParty.LegalEntity.OverseasAddress.CountryCode = _cPaisIsoEmpresa;
                }

                // The telephone falls back to _Movil when _Telefono is blank.
                lcTelefono = !string.IsNullOrWhiteSpace(_EmpresaActual._Telefono) ? _EmpresaActual._Telefono : _EmpresaActual._Movil;
                if (!string.IsNullOrWhiteSpace(lcTelefono))
                {
                    toPart.SellerParty.LegalEntity.ContactDetails.Telephone = Quitar_Caracteres(lcTelefono, 15);
                }

                if (!string.IsNullOrWhiteSpace(_EmpresaActual._Fax))
                {
                    toPart.SellerParty.LegalEntity.ContactDetails.TeleFax = Quitar_Caracteres(_EmpresaActual._Fax, 15);
                }

                toPart.SellerParty.LegalEntity.ContactDetails.WebAddress = Quitar_Caracteres(_EmpresaActual._HTTP, 60);
                toPart.SellerParty.LegalEntity.ContactDetails.ElectronicMail = Quitar_Caracteres(_EmpresaActual._Email, 60);

                toPart.SellerParty.LegalEntity.RegistrationData = new RegistrationData();
                toPart.SellerParty.LegalEntity.RegistrationData.Book = Quitar_Caracteres(_EmpresaActual._NumeroLibroRegistro, 20);
                toPart.SellerParty.LegalEntity.RegistrationData.RegisterOfCompaniesLocation = Quitar_Caracteres(_EmpresaActual._CodigoAdministracion, 20);
                toPart.SellerParty.LegalEntity.RegistrationData.Sheet = Quitar_Caracteres(_EmpresaActual._NumeroHojaRegistro, 20);
                toPart.SellerParty.LegalEntity.RegistrationData.Folio = Quitar_Caracteres(_EmpresaActual._NumeroFolioRegistro, 20);
                toPart.SellerParty.LegalEntity.RegistrationData.Section = Quitar_Caracteres(_EmpresaActual._NumeroSeccionRegistro, 20);
                toPart.SellerParty.LegalEntity.RegistrationData.Volume = Quitar_Caracteres(_EmpresaActual._NumeroTomoRegistro, 20);
            }
            else
            {
                toPart.SellerParty.Individual = new Individual();
                // For an individual the whole name goes into both Name and FirstSurname, each cut
                // to 40 characters. SecondSurname stays null and is not written.
                toPart.SellerParty.Individual.Name = Cadena_Final(lcNombres, 40);
                toPart.SellerParty.Individual.FirstSurname = Cadena_Final(lcNombres, 40);

                if (_cPaisEmpresa == "ES")
                {
                    toPart.SellerParty.Individual.AddressInSpain = new AddressInSpain();
                    toPart.SellerParty.Individual.AddressInSpain.Address = Quitar_Caracteres(_EmpresaActual._Direccion, 80);
                    toPart.SellerParty.Individual.AddressInSpain.PostCode = lcPostCodeEmpresa;
                    toPart.SellerParty.Individual.AddressInSpain.Town = Quitar_Caracteres(_EmpresaActual._Poblacion, 50);
                    toPart.SellerParty.Individual.AddressInSpain.Province = lcProvinciaEmpresa;
                    toPart.SellerParty.Individual.AddressInSpain.CountryCode = "ESP";
                }
                else
                {
                    toPart.SellerParty.Individual.OverseasAddress = new OverseasAddress();
                    toPart.SellerParty.Individual.OverseasAddress.Address = Quitar_Caracteres(_EmpresaActual._Direccion, 80);
                    toPart.SellerParty.Individual.OverseasAddress.PostCodeAndTown = Quitar_Caracteres(lcPostCodeEmpresa + " " + _EmpresaActual._Poblacion, 50);
                    toPart.SellerParty.Individual.OverseasAddress.Province = lcProvinciaEmpresa;
                    toPart.SellerParty.Individual.OverseasAddress.CountryCode = _cPaisIsoEmpresa;
                }

                lcTelefono = !string.IsNullOrWhiteSpace(_EmpresaActual._Telefono) ? _EmpresaActual._Telefono : _EmpresaActual._Movil;
                if (!string.IsNullOrWhiteSpace(lcTelefono))
                {
                    toPart.SellerParty.Individual.ContactDetails.Telephone = Quitar_Caracteres(lcTelefono, 15);
                }

                if (!string.IsNullOrWhiteSpace(_EmpresaActual._Fax))
                {
                    toPart.SellerParty.Individual.ContactDetails.TeleFax = Quitar_Caracteres(_EmpresaActual._Fax, 15);
                }

                toPart.SellerParty.Individual.ContactDetails.WebAddress = Quitar_Caracteres(_EmpresaActual._HTTP, 60);
                toPart.SellerParty.Individual.ContactDetails.ElectronicMail = Quitar_Caracteres(_EmpresaActual._Email, 60);
            }
        }

        /// <summary>
        /// Fills the buyer from the invoice's client with the same rules as the seller. It uses
        /// _cPaisCliente and _cPaisIsoCliente as left by ValidarFormaPagoCuentaCliente and does not
        /// reload them. Contact fields are always assigned, so empty values still produce empty
        /// elements.
        /// </summary>
        private void Load_Buyer_Party(ref Parties toPart)
        {
            string lcCifCliente = string.Empty;
            string lcNombres = string.Empty;
            bool llEsJuridica = false;

            lcCifCliente = _oFactura._Cabecera._oCliente._NIF;
            // Normalised the same way as the seller's CIF.
            lcCifCliente = !string.IsNullOrWhiteSpace(lcCifCliente) ? lcCifCliente.ToUpper().Replace("-", "").Replace(".", "") : "";
            llEsJuridica = Es_Juridica(lcCifCliente, _cPaisCliente);

            lcNombres = _oFactura._Cabecera._oCliente._Nombre;
            lcNombres = Quitar_Caracteres(lcNombres);

            toPart.BuyerParty.TaxIdentification.PersonTypeCode = llEsJuridica ? "J" : "F";
            toPart.BuyerParty.TaxIdentification.ResidenceTypeCode = ResidenciaCodigo(lcCifCliente, _cPaisCliente);
            toPart.BuyerParty.TaxIdentification.TaxIdentificationNumber = ((_cPaisCliente != "ES" && lcCifCliente.Substring(0, 2) != _cPaisCliente ? _cPaisCliente : "") + lcCifCliente).Trim();

            //Centros Administrativos si proceden
            Centros_Administrativos(ref toPart);

            //Se añade la cadena vacía para prevenir que el Codpost no esté informado, ya que generaría error.
            string lcPostCode = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("codpost").ToString().Trim()).PadLeft(5, '0');

            if (llEsJuridica)
            {
                toPart.BuyerParty.LegalEntity = new LegalEntity();
                toPart.BuyerParty.LegalEntity.CorporateName = Cadena_Final(lcNombres, 80);

                if (_cPaisCliente == "ES")
                {
                    toPart.BuyerParty.LegalEntity.AddressInSpain = new AddressInSpain();
                    toPart.BuyerParty.LegalEntity.AddressInSpain.Address = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("direccion").ToString().Trim(), 80);
                    toPart.BuyerParty.LegalEntity.AddressInSpain.PostCode = lcPostCode;
                    toPart.BuyerParty.LegalEntity.AddressInSpain.Town = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("poblacion").ToString().Trim(), 50);
                    toPart.BuyerParty.LegalEntity.AddressInSpain.Province = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("provincia").ToString().Trim(), 20);
                    toPart.BuyerParty.LegalEntity.AddressInSpain.CountryCode = "ESP";
                }
                else
                {
                    toPart.BuyerParty.LegalEntity.OverseasAddress = new OverseasAddress();
                    toPart.BuyerParty.LegalEntity.OverseasAddress.Address = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("direccion").ToString().Trim(), 80);
                    toPart.BuyerParty.LegalEntity.OverseasAddress.PostCodeAndTown = Quitar_Caracteres(lcPostCode + " " + _oFactura._Cabecera._oCliente._Campo("poblacion").ToString(), 50);
                    toPart.BuyerParty.LegalEntity.OverseasAddress.Province = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("provincia").ToString().Trim(), 20);
                    toPart.BuyerParty.LegalEntity.OverseasAddress.CountryCode = _cPaisIsoCliente;
                }

                // Contact details come from the client's default telephone, web page and invoicing
                // e-mail, cut to 15, 60 and 60 characters.
                toPart.BuyerParty.LegalEntity.ContactDetails.Telephone = Quitar_Caracteres(_oFactura._Cabecera._oCliente._TelefonoPredeterminado().Trim(), 15);
                toPart.BuyerParty.LegalEntity.ContactDetails.WebAddress = Quitar_Caracteres(_oFactura._Cabecera._oCliente._PaginaWeb.Trim(), 60);
                toPart.BuyerParty.LegalEntity.ContactDetails.ElectronicMail = Quitar_Caracteres(_oFactura._Cabecera._oCliente._EmailFacturacion.Trim(), 60);
            }
            else
            {
                toPart.BuyerParty.Individual = new Individual();
                toPart.BuyerParty.Individual.Name = Cadena_Final(lcNombres, 40);
                toPart.BuyerParty.Individual.FirstSurname = Cadena_Final(lcNombres, 40);

                if (_cPaisCliente == "ES")
                {
                    toPart.BuyerParty.Individual.AddressInSpain = new AddressInSpain();
                    toPart.BuyerParty.Individual.AddressInSpain.Address = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("direccion").ToString().Trim(), 80);
                    toPart.BuyerParty.Individual.AddressInSpain.PostCode = lcPostCode;
                    toPart.BuyerParty.Individual.AddressInSpain.Town = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("poblacion").ToString().Trim(), 50);
                    toPart.BuyerParty.Individual.AddressInSpain.Province = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("provincia").ToString().Trim(), 20);
                    toPart.BuyerParty.Individual.AddressInSpain.CountryCode = "ESP";
                }
                else
                {
                    toPart.BuyerParty.Individual.OverseasAddress = new OverseasAddress();
                    toPart.BuyerParty.Individual.OverseasAddress.Address = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("direccion").ToString().Trim(), 80);
                    toPart.BuyerParty.Individual.OverseasAddress.PostCodeAndTown = Quitar_Caracteres(lcPostCode + " " + _oFactura._Cabecera._oCliente._Campo("poblacion").ToString(), 50);
                    toPart.BuyerParty.Individual.OverseasAddress.Province = Quitar_Caracteres(_oFactura._Cabecera._oCliente._Campo("provincia").ToString().Trim(), 20);
                    toPart.BuyerParty.Individual.OverseasAddress.CountryCode = _cPaisIsoCliente;
                }

                toPart.BuyerParty.Individual.ContactDetails.Telephone = Quitar_Caracteres(_oFactura._Cabecera._oCliente._TelefonoPredeterminado().Trim(), 15);
                toPart.BuyerParty.Individual.ContactDetails.WebAddress = Quitar_Caracteres(_oFactura._Cabecera._oCliente._PaginaWeb.Trim(), 60);
                toPart.BuyerParty.Individual.ContactDetails.ElectronicMail = Quitar_Caracteres(_oFactura._Cabecera._oCliente._EmailFacturacion.Trim(), 60);
            }
        }

        /// <summary>
        /// Adds the invoice's administrative centres to the buyer for formats 3.2 and 3.2.2,
        /// creating the list if needed. Optional names and contact fields are set only when filled,
        /// and ContactDetails is created only if one of its fields has a value. Each centre's own
        /// XML is stored on its invoice record, and the records are saved afterwards.
        /// </summary>
        private void Centros_Administrativos(ref Parties toPart)
        {
            if (_cVersion == FormatoFE.FacturaE3_0 || _cVersion == FormatoFE.FacturaE3_1 || _cVersion == FormatoFE.SinFormato)
            {
                return;
            }

            AdministrativeCentre loAdministrativeCentre = new AdministrativeCentre();
            string lcXml = string.Empty;
            
            // Both the count and _ExistenRegistros must report centres; otherwise nothing is added
            // or saved.
            if(_oFactura._CentrosAdministrativos.Count() > 0 && _oFactura._CentrosAdministrativos._ExistenRegistros)
            {
                if(toPart.BuyerParty.AdministrativeCentres == null)
                {
                    toPart.BuyerParty.AdministrativeCentres = new List<AdministrativeCentre>();
                }

                foreach (CentroAdministrativoLineaFactura loCentroAdministrativo in _oFactura._CentrosAdministrativos)
                {
                    // Built with the format so that CentreDescription is kept.
                    loAdministrativeCentre = new AdministrativeCentre(_cVersion);
                    loAdministrativeCentre.RoleTypeCode = loCentroAdministrativo._Rol.Trim();
                    loAdministrativeCentre.CentreCode = loCentroAdministrativo._Codcentro.Trim();
                    loAdministrativeCentre.AddressInSpain.Address = Quitar_Caracteres(loCentroAdministrativo._Direccion, 80).Trim();
                    loAdministrativeCentre.AddressInSpain.PostCode = Quitar_Caracteres(loCentroAdministrativo._CodPost).Trim();
                    loAdministrativeCentre.AddressInSpain.Town = Quitar_Caracteres(loCentroAdministrativo._Poblacion, 50).Trim();
                    loAdministrativeCentre.AddressInSpain.Province = Quitar_Caracteres(loCentroAdministrativo._Provincia, 20).Trim();
                    loAdministrativeCentre.AddressInSpain.CountryCode = Quitar_Caracteres(loCentroAdministrativo._ISOPais).Trim();
                    loAdministrativeCentre.CentreDescription = Quitar_Caracteres(loCentroAdministrativo._Descripcion).Trim();

                    loAdministrativeCentre.RoleName = Quitar_Caracteres(loCentroAdministrativo._NombreRol).Trim();
                    if(!string.IsNullOrWhiteSpace(loCentroAdministrativo._Responsa)) {loAdministrativeCentre.Name = Quitar_Caracteres(loCentroAdministrativo._Responsa, 40).Trim();}
                    if(!string.IsNullOrWhiteSpace(loCentroAdministrativo._Apellido1)) {loAdministrativeCentre.FirstSurname = Quitar_Caracteres(loCentroAdministrativo._Apellido1, 40).Trim();}
                    if(!string.IsNullOrWhiteSpace(loCentroAdministrativo._Apellido2)) {loAdministrativeCentre.SecondSurname = Quitar_Caracteres(loCentroAdministrativo._Apellido2, 40).Trim();}

                    if (!string.IsNullOrWhiteSpace(loCentroAdministrativo._Telefono) || !string.IsNullOrWhiteSpace(loCentroAdministrativo._Fax) ||
                        !string.IsNullOrWhiteSpace(loCentroAdministrativo._Url) || !string.IsNullOrWhiteSpace(loCentroAdministrativo._Email) ||
                        !string.IsNullOrWhiteSpace(loCentroAdministrativo._Contacto))
                    {
                        loAdministrativeCentre.ContactDetails = new ContactDetails();

                        if(!string.IsNullOrWhiteSpace(loCentroAdministrativo._Telefono)) {loAdministrativeCentre.ContactDetails.Telephone = Quitar_Caracteres(loCentroAdministrativo._Telefono.Trim(), 15);}
                        if(!string.IsNullOrWhiteSpace(loCentroAdministrativo._Fax)) {loAdministrativeCentre.ContactDetails.TeleFax = Quitar_Caracteres(loCentroAdministrativo._Fax.Trim(), 15);}
                        if(!string.IsNullOrWhiteSpace(loCentroAdministrativo._Url)) {loAdministrativeCentre.ContactDetails.WebAddress = Quitar_Caracteres(loCentroAdministrativo._Url.Trim(), 60);}
                        if(!string.IsNullOrWhiteSpace(loCentroAdministrativo._Email)) {loAdministrativeCentre.ContactDetails.ElectronicMail = Quitar_Caracteres(loCentroAdministrativo._Email.Trim(), 60);}
                        if(!string.IsNullOrWhiteSpace(loCentroAdministrativo._Contacto)) {loAdministrativeCentre.ContactDetails.ContactPersons = Quitar_Caracteres(loCentroAdministrativo._Contacto.Trim(), 40);}
                    }

                    // The centre's serialized XML is stored on its record only when it is not
                    // empty.
                    lcXml = Informacion_XML_Centro_Administrativo(loAdministrativeCentre);

                    if(!string.IsNullOrWhiteSpace(lcXml))
                    {
                        loCentroAdministrativo._Xml = lcXml;
                    }
                    toPart.BuyerParty.AdministrativeCentres.Add(loAdministrativeCentre);
                }
                _oFactura._CentrosAdministrativos._Save(false);
            }
            else
            {
                loAdministrativeCentre = null;
            }
        }

        /// <summary>
        /// Serializes one centre on its own and returns the outer XML of its root element.
        /// </summary>
        private string Informacion_XML_Centro_Administrativo(AdministrativeCentre toAdministrativeCentre)
        {
            string lcReturn = string.Empty;
            MemoryStream oMemoryStream = new MemoryStream();
            XmlSerializer oXmlSerializer = new XmlSerializer(typeof(AdministrativeCentre));
            XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer from adding its
            // default xmlns:xsi and xmlns:xsd declarations.
            xmlns.Add(string.Empty, string.Empty);
            XmlTextWriter oXmlTextWriter = new XmlTextWriter(oMemoryStream, new UTF8Encoding());
            oXmlTextWriter.Formatting = Formatting.Indented;
            oXmlTextWriter.IndentChar = ' ';
            oXmlTextWriter.Indentation = 5;
            oXmlSerializer.Serialize(oXmlTextWriter, toAdministrativeCentre, xmlns);
            XmlDocument oXml = new XmlDocument();
            string lcXmlSerializado = Encoding.UTF8.GetString(oMemoryStream.ToArray());
            oXml.LoadXml(lcXmlSerializado);
            lcReturn = oXml.DocumentElement.SelectSingleNode("/AdministrativeCentre").OuterXml;
            return lcReturn;
        }

        private Invoices Factura_XML()
        {
            Invoices toInvoices = new Invoices();
            Load_Invoices(ref toInvoices);
            return toInvoices;
        }

        /// <summary>
        /// Fills the invoice body in a fixed order. The header comes before the issue data because
        /// the invoicing period depends on InvoiceClass, and both tax blocks come before the
        /// totals, which take their sums.
        /// </summary>
        private void Load_Invoices(ref Invoices toInvoices)
        {
            decimal lnTotalTax = 0;
            decimal lnTotalTaxesWithheld = 0;

            Load_Invoice_Header(ref toInvoices);

            Load_Invoice_IssueData(ref toInvoices);

            lnTotalTax = Load_Taxes_Outputs(ref toInvoices);

            lnTotalTaxesWithheld = Load_Taxes_Withheld(ref toInvoices);

            Load_Invoices_Totals(ref toInvoices, lnTotalTax, lnTotalTaxesWithheld);

            Load_Items(ref toInvoices);

            Load_Payment_Details(ref toInvoices);

            Load_Extensiones(ref toInvoices);
        }

        /// <summary>
        /// Fills the number, document type FC and invoice class. A corrective invoice gets class OR
        /// and a Corrective block with reason and method. The corrected invoice's number, series,
        /// year and, for 3.2.2, its date are written when _SIIRectificar is 1, or 2 together with
        /// _FEUltFra. Other invoices get OC when they include more than one delivery note, else OO.
        /// </summary>
        private void Load_Invoice_Header(ref Invoices toInvoices)
        {
            DateTime? lnRectifiedFacturaDate = null; // asumimos que no hay data de la factura rectificada
            string lcInvoiceNumber = "";
            string lcSerieCode = "";
            string lcEjercicioSII = "";

            toInvoices.Invoice.InvoiceHeader.InvoiceNumber = ((_oFactura._Letra) + (_oFactura._Numero)).Trim();
            toInvoices.Invoice.InvoiceHeader.InvoiceDocumentType = "FC";

            Asientos loAsientosSII = new Asientos(_oFactura._Asi, eTipoOrigenAsiento.Defecto);
            CheckDescripciones(loAsientosSII);
            // The same entry data drives the corrective check in Continuar_Factura_Electronica and
            // this block.
            bool lisFacturaRectificativa = loAsientosSII._EsFacturaRectificativa(ref lnRectifiedFacturaDate);

            if (lisFacturaRectificativa)
            {
                toInvoices.Invoice.InvoiceHeader.InvoiceClass = "OR";
                toInvoices.Invoice.InvoiceHeader.Corrective = new Corrective();
                if (loAsientosSII._DatosSII._SIIRectificar == 1 ||
                   (loAsientosSII._DatosSII._SIIRectificar == 2 && loAsientosSII._DatosSII._FEUltFra))     //Por diferencias y última factura de las rectificadas
                {
                    //Factura rectificada
                    lcInvoiceNumber = "";
                    lcInvoiceNumber = loAsientosSII._DatosSII._SIIFactura;
                    // A corrected number whose first character is not blank is split into a
                    // two-character series and the rest, so "A1000123" gives series "A1" and
                    // number "000123". Otherwise the whole trimmed number is used and the series
                    // stays empty.
                    if (!string.IsNullOrWhiteSpace(lcInvoiceNumber.Substring(0, 1)))
                    {
                        lcSerieCode = lcInvoiceNumber.Substring(0, 2);
                        lcInvoiceNumber = lcInvoiceNumber.Substring(2);
                    }

                    toInvoices.Invoice.InvoiceHeader.Corrective.InvoiceNumber = lcInvoiceNumber.Trim();
                    toInvoices.Invoice.InvoiceHeader.Corrective.InvoiceSeriesCode = lcSerieCode;

                    if (_cVersion == FormatoFE.FacturaE3_2_2) //Obligatoria a partir de codificaciones
                    {
                        // When the entry gave no date, the nullable stays empty and
                        // Convert.ToDateTime of null gives 0001-01-01.
                        toInvoices.Invoice.InvoiceHeader.Corrective.InvoiceIssueDate = Convert.ToDateTime(lnRectifiedFacturaDate).Date.ToString("yyyy-MM-dd");
                    }

                    //Configurar ejercicio
                    lcEjercicioSII = loAsientosSII._DatosSII._SIIEjercicio.Trim();
                    if (!string.IsNullOrWhiteSpace(lcEjercicioSII))
                    {
                        // The year is looked up in EJERCICI on COMUNES, and its periodoini and
                        // periodofin dates become the tax period.
                        Dictionary<string, object> laReg = DB.SQLREGValor("EJERCICI", "[ANY]", lcEjercicioSII, "COMUNES");
                        toInvoices.Invoice.InvoiceHeader.Corrective.TaxPeriod = new TaxPeriod();
                        toInvoices.Invoice.InvoiceHeader.Corrective.TaxPeriod.StartDate = Convert.ToDateTime(laReg["periodoini"]).Date.ToString("yyyy-MM-dd");
                        toInvoices.Invoice.InvoiceHeader.Corrective.TaxPeriod.EndDate = Convert.ToDateTime(laReg["periodofin"]).Date.ToString("yyyy-MM-dd");
                    }
                }

                //Rellenamos la razón de la rectificativa
                toInvoices.Invoice.InvoiceHeader.Corrective.ReasonCode = loAsientosSII._DatosSII._FEOriRazCo;
                toInvoices.Invoice.InvoiceHeader.Corrective.ReasonDescription = loAsientosSII._DatosSII._FEOriRazDe.Trim();

                // Method 02 when the SII type is "I", 01 otherwise.
                toInvoices.Invoice.InvoiceHeader.Corrective.CorrectionMethod = (loAsientosSII._DatosSII._SIITipo.Trim() == "I") ? "02" : "01"; //por diferencia
                toInvoices.Invoice.InvoiceHeader.Corrective.CorrectionMethodDescription = loAsientosSII._DatosSII._FEOriTipDe.Trim();
                toInvoices.Invoice.InvoiceHeader.Corrective.AdditionalReasonDescription = string.Empty;
            }
            else
            {
                // _AlbaranesVentaFactura holds the delivery notes included. More than one gives
                // OC, which Load_Invoice_IssueData follows with an invoicing period.
                toInvoices.Invoice.InvoiceHeader.InvoiceClass = _oFactura._AlbaranesVentaFactura.Count() > 1 ? "OC" : "OO";
            }
        }

        /// <summary>
        /// Writes issue and operation dates as yyyy-MM-dd, currency EUR and language es. For class
        /// OC the invoicing period runs from the earliest to the latest delivery-note date. The
        /// invoice description is written only for 3.2.2.
        /// </summary>
        private void Load_Invoice_IssueData(ref Invoices toInvoices)
        {
            toInvoices.Invoice.InvoiceIssueData.IssueDate = Convert.ToDateTime(_oFactura._Cabecera._FechaFac).Date.ToString("yyyy-MM-dd");
            toInvoices.Invoice.InvoiceIssueData.OperationDate = Convert.ToDateTime(_oFactura._Fecha_Operacion()).Date.ToString("yyyy-MM-dd");
            toInvoices.Invoice.InvoiceIssueData.InvoiceCurrencyCode = "EUR"; //Código de divisa
            toInvoices.Invoice.InvoiceIssueData.TaxCurrencyCode = "EUR"; //Código de divisa tipos impositivos
            toInvoices.Invoice.InvoiceIssueData.LanguageName = "es"; //En caso de que no se indique se entenderá por defecto el español.

            if (toInvoices.Invoice.InvoiceHeader.InvoiceClass == "OC") //Se informa forzosamente que tenga más de un albarán.
            {
                toInvoices.Invoice.InvoiceIssueData.InvoicingPeriod = new TaxPeriod()
                {
                    StartDate = Convert.ToDateTime(_oFactura._AlbaranesVentaFactura.Min(a => a._Fecha)).Date.ToString("yyyy-MM-dd"),
                    EndDate = Convert.ToDateTime(_oFactura._AlbaranesVentaFactura.Max(a => a._Fecha)).Date.ToString("yyyy-MM-dd")
                };
            }

            if (_cVersion == FormatoFE.FacturaE3_2_2)
            {
                toInvoices.Invoice.InvoiceIssueData.InvoiceDescription = _oFactura._Cabecera._DescFac.Trim();
            }
        }

        /// <summary>
        /// Writes one Tax entry per VAT row of the invoice footer and returns the sum of tax and
        /// surcharge amounts for the totals. When client deliveries are discounted, the matching
        /// row's base, tax and surcharge are first reduced by those deliveries. For 3.0 the
        /// surcharge becomes a second Tax entry with the surcharge rate instead of the
        /// EquivalenceSurcharge fields.
        /// </summary>
        private decimal Load_Taxes_Outputs(ref Invoices toInvoices)
        {

            decimal lnTotalIvaFactura = 0;
            bool lnEntregasClienteDescontadas = _oFactura._TieneEntregasDescontadas;
            string lcTipoIva = "";
            Decimal lnBaseIva;
            Decimal lnIvaIva;
            Decimal lnRecargoIva;

            foreach (DataRow loRow in _oFactura._Pie._Iva.Rows)
            {

                lcTipoIva = Convert.ToString(loRow["codigo"]);

                Tax toTaxDesglose = new Tax();
                toTaxDesglose.TaxTypeCode = getTaxTypeCode(lcTipoIva);
                toTaxDesglose.TaxRate = Convert.ToDecimal(loRow["iva_tan"]).ToString("0.00", CultureInfo.InvariantCulture);

                lnBaseIva = Convert.ToDecimal(loRow["baseiva"]);
                lnIvaIva = Convert.ToDecimal(loRow["impiva"]);
                lnRecargoIva = Convert.ToDecimal(loRow["imprec"]);

                // Only rows whose tipo has discounted deliveries are reduced.
                if (lnEntregasClienteDescontadas)
                {
                    /*La función entregasClienteRebajarRegIva se encarga de rebajar el importe de las entregas cuentas de la base y cuota de IVA
                     del registro de IVA que corresponde al tipo de IVA de esa entrega a cuenta.*/
                    EntregasTipoIva toEntregaTipoIva = _lstEntregasClienteTipoIva.Where(x => x._TipoIva == lcTipoIva).FirstOrDefault();
                    if (toEntregaTipoIva != null)
                    {
                        entregasClienteRebajarRegIva(toEntregaTipoIva, ref lnBaseIva, ref lnIvaIva, ref lnRecargoIva);
                    }
                }

                toTaxDesglose.TaxableBase.TotalAmount = lnBaseIva.ToString("0.00", CultureInfo.InvariantCulture);
                toTaxDesglose.TaxAmount.TotalAmount = lnIvaIva.ToString("0.00", CultureInfo.InvariantCulture);

                if (_cVersion != FormatoFE.FacturaE3_0)
                {
                    toTaxDesglose.EquivalenceSurcharge = Convert.ToDecimal(loRow["rec_tan"]).ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesglose.EquivalenceSurchargeAmount.TotalAmount = lnRecargoIva.ToString("0.00", CultureInfo.InvariantCulture);
                }
                else
                {
                    toTaxDesglose.EquivalenceSurchargeAmount = null;
                }

                toInvoices.Invoice.TaxesOutputs.Add(toTaxDesglose);
                toTaxDesglose = null;

                //Para plataforma FacturaE30 añadimos los recargos como impuestos.
                if (_cVersion == FormatoFE.FacturaE3_0)
                {
                    toTaxDesglose = new Tax();
                    toTaxDesglose.TaxTypeCode = getTaxTypeCode(lcTipoIva);
                    toTaxDesglose.TaxRate = Convert.ToDecimal(loRow["rec_tan"]).ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesglose.TaxableBase.TotalAmount = lnBaseIva.ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesglose.TaxAmount.TotalAmount = lnRecargoIva.ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesglose.EquivalenceSurchargeAmount = null;
                    toInvoices.Invoice.TaxesOutputs.Add(toTaxDesglose);
                    toTaxDesglose = null;
                }
                lnTotalIvaFactura += lnIvaIva + lnRecargoIva;
            }

            return lnTotalIvaFactura;
        }

        private string getTaxTypeCode(string tcTipoIva)
        {
            string lcTaxTypeCode = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")) ? "01" : "03";

            if (string.IsNullOrWhiteSpace(tcTipoIva))
            {
                return lcTaxTypeCode;
            }

            using (TipoIVA loTipo = new TipoIVA())
            {


                loTipo._Codigo = tcTipoIva;
                //Comprobamos que tipo de impuesto tiene el TIPO_IVA informado en la línea de la factura
                switch (loTipo._Tipo)
                {
                    case TipoIVA.TipoImpuesto.IVA:
                        lcTaxTypeCode = "01";
                        break;
                    case TipoIVA.TipoImpuesto.IGIC:

                        lcTaxTypeCode = "03";
                        break;
                    case TipoIVA.TipoImpuesto.IPSI:
                        lcTaxTypeCode = "02";
                        break;
                }
            }
            return lcTaxTypeCode;
        }

        private decimal Load_Taxes_Withheld(ref Invoices toInvoices)
        {
            decimal lnTotalRetencion = 0;
            if (_oFactura._Pie._RetencionDoc != decimal.Zero && _oFactura._Pie._TipoRetFiscNoFisc == TipoRetencionVentas.Fiscal)
            {
                lnTotalRetencion = _oFactura._Pie._RetencionDoc;

                decimal lnBaseRetencion = 0;
                Dictionary<string, object> loRetencion = _oFactura._DicDatosRetencion();

                if (loRetencion != null && (loRetencion.ContainsKey("BASE")))
                {
                    lnBaseRetencion = Convert.ToDecimal(loRetencion["BASE"]);
                }
                if (lnBaseRetencion == decimal.Zero)
                {
                    lnBaseRetencion = new Decimal(100) * lnTotalRetencion / _oFactura._Pie._RetencionDocPorcen;
                }

                toInvoices.Invoice.TaxesWithheld = new TaxesWithheld();
                toInvoices.Invoice.TaxesWithheld.Tax.TaxTypeCode = "04";
                toInvoices.Invoice.TaxesWithheld.Tax.TaxRate = _oFactura._Pie._RetencionDocPorcen.ToString("0.00", CultureInfo.InvariantCulture);
                toInvoices.Invoice.TaxesWithheld.Tax.TaxableBase.TotalAmount = Convert.ToDecimal(lnBaseRetencion).ToString("0.00", CultureInfo.InvariantCulture);
                toInvoices.Invoice.TaxesWithheld.Tax.TaxAmount.TotalAmount = lnTotalRetencion.ToString("0.00", CultureInfo.InvariantCulture);
                toInvoices.Invoice.TaxesWithheld.Tax.EquivalenceSurchargeAmount = null;
            }
            else
            {
                toInvoices.Invoice.TaxesWithheld = null;
            }

            return lnTotalRetencion;
        }


        #region ENTREGAS A CUENTA TOTALES EN ALBARANES
        private Decimal entregasAlbaranesGetImporteTotal()
        {
            Decimal lnTotalEntregasAlbaranes;
            if (_oFactura == null || _oFactura._dicAlbaranes.Count == 0)
            {
                return 0;
            }

            lnTotalEntregasAlbaranes = 0;
            _oFactura._dicAlbaranes.Values.ToList().ForEach(f => f._Entregas.ToList().ForEach(z => lnTotalEntregasAlbaranes += z._Importe));

            return lnTotalEntregasAlbaranes;
        }
        #endregion
        #region ENTREGAS A CUENTA TOTALES EN CLIENTE
        /*Función que lee las entregas a cuenta procedentes del cliente descontadas en la factura y las acumula por tipo de IVA.*/
        private List<EntregasTipoIva> entregasClienteGetAcumuladosPorTipoIva()
        {
            List<EntregasTipoIva> lstAcumuladosPorTipoIva = new List<EntregasTipoIva>();
            if (_oFactura == null || !_oFactura._TieneEntregasDescontadas)
            {
                return lstAcumuladosPorTipoIva;
            }

            var q = from registro in _oFactura._Cabecera._oCliente._TRelEntregas._Items where registro._Empresa == _lcEmpresa
                    && registro._N_Factura.TrimEnd() == _oFactura._Cabecera._Factura.TrimEnd() && !string.IsNullOrWhiteSpace(registro._TipoIva) select registro;
            var lstItems = q.GroupBy(entrega => new { entrega._TipoIva })
                         .Select(g => new
                         {
                             g.Key._TipoIva,
                             _Entrega = g.Sum(registro => registro._Liquidado),
                         }).ToList();

            foreach (var item in lstItems)
            {
                EntregasTipoIva entregasIVA = new EntregasTipoIva()
                {
                    _TipoIva = item._TipoIva,
                    _Entrega = item._Entrega
                };
                lstAcumuladosPorTipoIva.Add(entregasIVA);
            }
            return lstAcumuladosPorTipoIva;
        }
        /*Función que obtiene el importe total de las entregas del cliente descontadas en la factura*/
        private Decimal entregasClienteGetImporteTotal()
        {
            if (_oFactura == null)
            {
                return 0;
            }

            if (string.IsNullOrWhiteSpace(_oFactura._Cabecera._Factura) || string.IsNullOrWhiteSpace(_oFactura._Cabecera._Cliente) || _oFactura._Cabecera._oCliente == null)
            {
                return 0;
            }

            if (!_oFactura._TieneEntregasDescontadas)
            {
                return 0;
            }

            var q = from registro in _oFactura._Cabecera._oCliente._TRelEntregas._Items where registro._Empresa == _oFactura._Empresa
                    && registro._N_Factura.TrimEnd() == _oFactura._Cabecera._Factura.TrimEnd()
                    select registro._Liquidado;

            return q.Sum(x => x);
        }
        /*Función para rebajar el importe de la entrega a cuenta procedente del cliente de la base y cuota de IVA del registro de IVA que corresponde al tipo de IVA de esa entrega a cuenta*/
        private void entregasClienteRebajarRegIva(EntregasTipoIva toEntregaTipoIva, ref decimal tnBaseIva, ref decimal tnImpIva, ref decimal tnImpRec)
        {
            Decimal lnBaseIva = 0;
            Decimal lnIva = 0;
            Decimal lnIvaIva = 0;
            Decimal lnIvaRec = 0;
            Decimal lnTotalIva = 0;
            Dictionary<string, object> loTipoIVA = DB.SQLREGValor("TIPO_IVA", "CODIGO", toEntregaTipoIva._TipoIva, "GESTION");
            lnIvaIva = Convert.ToDecimal(loTipoIVA["iva"]);
            lnIvaRec = Convert.ToDecimal(loTipoIVA["recarg"]);
            lnTotalIva = lnIvaIva + ((tnImpRec != 0) ? lnIvaRec : 0);
            lnBaseIva = FUNCTIONS._Round(FUNCTIONS._Calcular_Base(toEntregaTipoIva._Entrega, lnTotalIva), _lnDecimalesMonEmpresa);
            tnBaseIva -= lnBaseIva;
            if (tnImpRec == 0)
            {
                lnIva = toEntregaTipoIva._Entrega - lnBaseIva;
                tnImpIva -= lnIva;
            }
            else
            {
                lnIva = FUNCTIONS._Round(lnBaseIva * lnIvaIva / 100, _lnDecimalesMonEmpresa);
                lnIvaRec = FUNCTIONS._Round(toEntregaTipoIva._Entrega - lnBaseIva - lnIva, _lnDecimalesMonEmpresa);
                tnImpIva -= lnIva;
                tnImpRec -= lnIvaRec;
            }
        }
        #endregion

        private void Load_Invoices_Totals(ref Invoices toInvoices, decimal tnTotalTax, decimal tnTaxesWhithHeld)
        {
            decimal lnTotalPV = 0;
            if (_llPVerde && !_llImArtResu && _oFactura._Pie._TotalPuntoVerde != Decimal.Zero)
            {
                lnTotalPV = _oFactura._Pie._TotalPuntoVerde;
            }

            decimal lnTotalBaseFactura = _oFactura._Pie._TotalBase - lnTotalPV;
            toInvoices.Invoice.InvoiceTotals.TotalGrossAmount = lnTotalBaseFactura.ToString("0.00", CultureInfo.InvariantCulture);

            decimal lnTotalDtosPie = 0;
            Load_Invoices_Totals_GeneralDiscounts(ref toInvoices, ref lnTotalDtosPie);

            decimal lnTotalRecargosPie = Load_Invoices_Totals_GeneralSurchages(ref toInvoices);

            if (lnTotalRecargosPie != Decimal.Zero)
            {
                toInvoices.Invoice.InvoiceTotals.TotalGeneralSurcharges = lnTotalRecargosPie.ToString("0.00", CultureInfo.InvariantCulture);
            }

            lnTotalBaseFactura = lnTotalBaseFactura - lnTotalDtosPie + lnTotalRecargosPie;
            toInvoices.Invoice.InvoiceTotals.TotalGrossAmountBeforeTaxes = lnTotalBaseFactura.ToString("0.00", CultureInfo.InvariantCulture);

            toInvoices.Invoice.InvoiceTotals.TotalTaxOutputs = tnTotalTax.ToString("0.00", CultureInfo.InvariantCulture);  //Total IVA 

            toInvoices.Invoice.InvoiceTotals.TotalTaxesWithheld = tnTaxesWhithHeld.ToString("0.00", CultureInfo.InvariantCulture);  //Total Retención

            lnTotalBaseFactura = lnTotalBaseFactura + tnTotalTax - tnTaxesWhithHeld;
            toInvoices.Invoice.InvoiceTotals.InvoiceTotal = lnTotalBaseFactura.ToString("0.00", CultureInfo.InvariantCulture);

            decimal lnTotalPaymentsOnAccount = 0;
            lnTotalPaymentsOnAccount = Load_Invoices_PaymentsOnAccount(ref toInvoices);

            toInvoices.Invoice.InvoiceTotals.TotalOutstandingAmount = (lnTotalBaseFactura - lnTotalPaymentsOnAccount).ToString("0.00", CultureInfo.InvariantCulture);

            Load_Invoices_ReimbursableExpenses(ref toInvoices);

            if (_oFactura._Pie._TotalRecFinan != decimal.Zero)
            {
                toInvoices.Invoice.InvoiceTotals.TotalFinancialExpenses = _oFactura._Pie._TotalRecFinan.ToString("0.00", CultureInfo.InvariantCulture);
            }

            decimal lnTotalAmountsWhithheld = Load_Invoices_Totals_AmountsWithheld(ref toInvoices);

            /*Si hay entregas a cuenta del cliente descontadas hay que restarle los importes.*/
            decimal lnImporteTotalEntregasCliente = 0;
            if (_oFactura._TieneEntregasDescontadas)
            {
                lnImporteTotalEntregasCliente = entregasClienteGetImporteTotal();
            }
            toInvoices.Invoice.InvoiceTotals.TotalExecutableAmount = (_oFactura._Pie._TotalDocumento - lnTotalAmountsWhithheld - lnTotalPaymentsOnAccount - lnImporteTotalEntregasCliente).ToString("0.00", CultureInfo.InvariantCulture);
        }

        private void Load_Invoices_Totals_GeneralDiscounts(ref Invoices toInvoices, ref decimal tnTotalDtosPie)
        {
            tnTotalDtosPie = 0;
            toInvoices.Invoice.InvoiceTotals.GeneralDiscounts = null;

            if (_oFactura._Pie._DtoPP != Decimal.Zero)
            {
                toInvoices.Invoice.InvoiceTotals.GeneralDiscounts = new List<Discount>();

                Discount loDiscount = new Discount(_cVersion);
                loDiscount.DiscountReason = "Descuento Pronto Pago";
                loDiscount.DiscountRate = _oFactura._Pie._DtoPP.ToString("0.0000", CultureInfo.InvariantCulture);
                loDiscount.DiscountAmount = _oFactura._Pie._TotalPP.ToString("0.000000", CultureInfo.InvariantCulture);
                toInvoices.Invoice.InvoiceTotals.GeneralDiscounts.Add(loDiscount);

                tnTotalDtosPie += _oFactura._Pie._TotalPP;
            }


            #region ENTREGAS A CUENTA DESCONTADAS
            /*Las entregas a cuenta del cliente descontadas en la factura se informan como descuentos generales por tipo de IVA.*/
            decimal lnTotalEntregasCliente = 0;
            if (_oFactura._TieneEntregasDescontadas)
            {
                Load_EntregasClienteDescontadas(ref toInvoices, ref lnTotalEntregasCliente);
                tnTotalDtosPie += lnTotalEntregasCliente;
            }
            #endregion


            
            if (tnTotalDtosPie != decimal.Zero)
            {
                toInvoices.Invoice.InvoiceTotals.TotalGeneralDiscounts = tnTotalDtosPie.ToString("0.00", CultureInfo.InvariantCulture);
            }
        }

        private decimal Load_Invoices_Totals_GeneralSurchages(ref Invoices toInvoices)
        {
            decimal lnTotalRecargosPie = 0;

            if (_llPVerde && !_llImArtResu && _oFactura._Pie._TotalPuntoVerde != Decimal.Zero)
            {
                Charge loCharge = new Charge(_cVersion);
                loCharge.ChargeReason = "PUNTO VERDE";
                loCharge.ChargeAmount = _oFactura._Pie._TotalPuntoVerde.ToString("0.000000", CultureInfo.InvariantCulture);
                if (toInvoices.Invoice.InvoiceTotals.GeneralSurcharges == null)
                {
                    toInvoices.Invoice.InvoiceTotals.GeneralSurcharges = new List<Charge>();
                }
                toInvoices.Invoice.InvoiceTotals.GeneralSurcharges.Add(loCharge);

                lnTotalRecargosPie = lnTotalRecargosPie + _oFactura._Pie._TotalPuntoVerde;
            }

            if (_oFactura._Pie._Portes._Importe != Decimal.Zero && !_oFactura._Pie._Portes._Incluir_ProntoPago)
            {
                decimal lnImportePortes = importePortes();

                Charge loCharge = new Charge(_cVersion);
                loCharge.ChargeReason = "PORTES";
                loCharge.ChargeAmount = lnImportePortes.ToString("0.000000", CultureInfo.InvariantCulture);
                if (toInvoices.Invoice.InvoiceTotals.GeneralSurcharges == null)
                {
                    toInvoices.Invoice.InvoiceTotals.GeneralSurcharges = new List<Charge>();
                }
                toInvoices.Invoice.InvoiceTotals.GeneralSurcharges.Add(loCharge);

                lnTotalRecargosPie = lnTotalRecargosPie + lnImportePortes;
            }

            return lnTotalRecargosPie;
        }

        private decimal Load_Invoices_Totals_AmountsWithheld(ref Invoices toInvoices)
        {
            decimal lnTotalRetencion = 0;

            if (_oFactura._Pie._RetencionDoc != decimal.Zero && _oFactura._Pie._TipoRetFiscNoFisc == TipoRetencionVentas.NoFiscal)
            {
                lnTotalRetencion = _oFactura._Pie._RetencionDoc;

                string lcRetencionMotivo = "Reten. no Fiscal/";
                decimal lnRetencionPorcentaje = _oFactura._Pie._RetencionDocPorcen;

                if (_oFactura._Cabecera._oCliente._RetencionNoFiscalBaseFactura == Cliente.TipoRetencion.SobreBase)
                {
                    lnRetencionPorcentaje = new Decimal(100) * lnTotalRetencion / _oFactura._Pie._TotalDocumento;
                    lcRetencionMotivo += "Base";
                }
                else
                {
                    lcRetencionMotivo += "Factura";
                }

                toInvoices.Invoice.InvoiceTotals.AmountsWithheld = new AmountsWithheld();
                toInvoices.Invoice.InvoiceTotals.AmountsWithheld.WithholdingReason = lcRetencionMotivo;
                toInvoices.Invoice.InvoiceTotals.AmountsWithheld.WithholdingRate = lnRetencionPorcentaje.ToString("0.0000", CultureInfo.InvariantCulture);
                toInvoices.Invoice.InvoiceTotals.AmountsWithheld.WithholdingAmount = lnTotalRetencion.ToString("0.00", CultureInfo.InvariantCulture);
            }
            else
            {
                toInvoices.Invoice.InvoiceTotals.AmountsWithheld = null;
            }
            return lnTotalRetencion;
        }

        private decimal Load_Invoices_PaymentsOnAccount(ref Invoices toInvoices)     //Entregas a cuenta
        {
            decimal lnTotalPaymentsOnAccount = 0;

            foreach (obveVanTPV loDocumentoVenta2 in _oFactura._dicAlbaranes.Values)
            {
                foreach (IEntregasDoc loEntrega in loDocumentoVenta2._Entregas)
                {
                    PaymentOnAccount loPaymentOnAccount = new PaymentOnAccount();
                    loPaymentOnAccount.PaymentOnAccountDate = loEntrega._Fecha.Date.ToString("yyyy-MM-dd");
                    loPaymentOnAccount.PaymentOnAccountAmount = loEntrega._Importe.ToString("0.00", CultureInfo.InvariantCulture);

                    if (toInvoices.Invoice.InvoiceTotals.PaymentsOnAccount == null)
                    {
                        toInvoices.Invoice.InvoiceTotals.PaymentsOnAccount = new List<PaymentOnAccount>();
                    }
                    toInvoices.Invoice.InvoiceTotals.PaymentsOnAccount.Add(loPaymentOnAccount);

                    lnTotalPaymentsOnAccount = lnTotalPaymentsOnAccount + loEntrega._Importe;

                    loPaymentOnAccount = null;
                }
            }

            if (lnTotalPaymentsOnAccount != decimal.Zero)
            {
                toInvoices.Invoice.InvoiceTotals.TotalPaymentsOnAccount = lnTotalPaymentsOnAccount.ToString("0.00", CultureInfo.InvariantCulture);
            }

            return lnTotalPaymentsOnAccount;
        }

        private void Load_Invoices_ReimbursableExpenses(ref Invoices toInvoices)  // Suplidos
        {
            if (_oFactura._Cabecera._TotalSuplidos == decimal.Zero)
            {
                return;
            }

            foreach (obveVanLinFRA loLinFra in _oFactura._Lineas.Where(lin => (lin._Suplido)))
            {
                ReimbursableExpenses loReimbursableExpenses = new ReimbursableExpenses(_cVersion);
                loReimbursableExpenses.ReimbursableExpensesAmount = loLinFra._Importe.ToString("0.00", CultureInfo.InvariantCulture);

                if (toInvoices.Invoice.InvoiceTotals.ReimbursableExpenses == null)
                {
                    toInvoices.Invoice.InvoiceTotals.ReimbursableExpenses = new List<ReimbursableExpenses>();
                }
                toInvoices.Invoice.InvoiceTotals.ReimbursableExpenses.Add(loReimbursableExpenses);

                loReimbursableExpenses = null;
            }

            toInvoices.Invoice.InvoiceTotals.TotalReimbursableExpenses = _oFactura._Cabecera._TotalSuplidos.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private void Load_Items(ref Invoices toInvoices)
        {
            Load_Lineas_Reales(ref toInvoices);

            Load_Lineas_Nuevas(ref toInvoices);
        }

        private bool EsLineaAmpliDefi(obveVanLinFRA toLineaFra, int tnTipoLinea)
        {
            /* Si tnTipoLinea =1, miramos siempre en las lineas que no tienen TipoIva solo con la lineaConAmpDef
             * Si tnTipoLinea = 2, nos aseguramos que la linea que cumpla la regla tenga tipoIva
             En caso que alguna linea no cumpla esta regla se mostrará igual pero le faltará la parte de la ampliacion de las definciciones
             */
            if (!string.IsNullOrWhiteSpace(toLineaFra._Escandal))
            {
                string lcEscandallo = toLineaFra._Escandal.Trim();
                if (lcEscandallo.Length <= 3)
                {
                    return false;
                }
                if (tnTipoLinea == 2)
                {
                    if (string.IsNullOrWhiteSpace(toLineaFra._TipoIva) && lcEscandallo.Substring(lcEscandallo.Length - 3, 3) == "AMP")
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    if (lcEscandallo.Substring(0, 3) == "AMP")
                    {
                        return true;
                    }
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        
        private bool IncluirComentarios(obveVanLinFRA toLineaFra)
        {
            bool lbComentario = true;

            if (string.IsNullOrWhiteSpace(toLineaFra._Articulo) && string.IsNullOrWhiteSpace(toLineaFra._TipoIva))
            {
                lbComentario = _oFactura._DatosFraElectronicaDoc._IncluirComentarios;
            }
            return lbComentario;
        }

        private Dictionary<string, string> cargarDatosAmpliDef()
        {
            Dictionary<string, string> lDicDatosTexto = new Dictionary<string, string>();
            List<obveVanLinFRA> lstFacturaLineas = _oFactura._Lineas.Where(lin => (EsLineaAmpliDefi(lin, 1))).ToList();

            foreach (obveVanLinFRA loLinFra in lstFacturaLineas)
            {
                string lcEscandalloLinea = loLinFra._Escandal;
                string lcEscandall = lcEscandalloLinea.Replace("AMP", "").Replace("REG", "").Replace("TYC", "").Trim();
                lcEscandall += "AMP";

                string lcAmpliDef = string.Empty;
                foreach (obveVanLinFRA loLinFra2 in _oFactura._Lineas.Where(linia3 => (linia3._Escandal == lcEscandall)))
                {
                    lcAmpliDef = lcAmpliDef + (!string.IsNullOrWhiteSpace(lcAmpliDef) ? Environment.NewLine : "") + loLinFra2._Definicion.Trim();
                }

                string lcDicAmpliDef = string.Empty;
                if (!lDicDatosTexto.TryGetValue(lcEscandalloLinea, out lcDicAmpliDef))
                {
                    lDicDatosTexto.Add(lcEscandalloLinea, lcAmpliDef);
                }
            }
            return lDicDatosTexto;
        }

        private void Load_Lineas_Reales(ref Invoices toInvoices)
        {
            InvoiceLine toItem = new InvoiceLine(_cVersion);
            decimal lnCantidad = 0;
            decimal lnTotal = 0;
            decimal lnTotalPV = 0;
            List<Charge> toChargesTemp = new List<Charge>();
            Dictionary<string, string> lDicDatosTexto = cargarDatosAmpliDef();

            List<obveVanLinFRA> lstFacturaLineas = _oFactura._Lineas.Where(lin => (!lin._Suplido && !EsLineaAmpliDefi(lin, 2) && IncluirComentarios(lin))).ToList();
            foreach (obveVanLinFRA loLinFra in lstFacturaLineas)
            {
                lnCantidad = 0;
                lnTotal = 0;
                toItem = new InvoiceLine(_cVersion);
                toItem.ClaveLinea = loLinFra._Letra + loLinFra._Numero + Convert.ToString(loLinFra._LineaReal).Trim().PadRight(7);

                // Comprovem el numero de document de la factura previa!
                if (loLinFra._Doc == 1)
                {
                    toItem.IssuerTransactionReference = loLinFra._Doc_Num.Substring(10, 2) + loLinFra._Doc_Num.Substring(0, 10);
                    toItem.IssuerTransactionDate = Convert.ToDateTime(DB.SQLValor("C_PEDIVE", new[] { "EMPRESA", "NUMERO", "LETRA" },
                                                  new[] { loLinFra._Empresa.ToString(), loLinFra._Doc_Num.Substring(0, 10).ToString(), loLinFra._Doc_Num.Substring(10, 2).ToString() },
                                                  "fecha", "GESTION")).ToString("yyyy-MM-dd");
                }
                else if (loLinFra._LineaReal >= 1 && loLinFra._NumeroReal.Length >= 10)
                {
                    toItem.IssuerTransactionReference = loLinFra._LetraReal + loLinFra._NumeroReal.Substring(0, 10);
                    toItem.IssuerTransactionDate = Convert.ToDateTime(DB.SQLValor("C_ALBVEN", new[] { "EMPRESA", "NUMERO", "LETRA" },
                                                  new[] { loLinFra._Empresa.ToString(), loLinFra._NumeroReal.Substring(0, 10).ToString(), loLinFra._LetraReal.ToString() },
                                                  "fecha", "GESTION")).ToString("yyyy-MM-dd");
                }

                toItem.DeliveryNotesReferences.DeliveryNote.DeliveryNoteNumber = loLinFra._Letra + loLinFra._Numero;
                toItem.DeliveryNotesReferences.DeliveryNote.DeliveryNoteDate = Convert.ToDateTime(loLinFra._Fecha).Date.ToString("yyyy-MM-dd");

                decimal lnPorcenTyc = 0;
                decimal lnPorcenRecargo = 0;
                if (!loLinFra._Definicion.Contains("ALBARÁN") || !loLinFra._Definicion.Contains("FECHA"))
                {
                    if (string.IsNullOrWhiteSpace(loLinFra._Articulo) && string.IsNullOrWhiteSpace(loLinFra._TipoIva))
                    {
                        toItem.ItemDescription = "COMMENT|" + Quitar_Caracteres(loLinFra._Definicion.Trim()); //comentario linea
                        lnPorcenTyc = !_llWlIGIC ? 21 : 20;
                        toItem.Quantity = Convert.ToString("0.0000", CultureInfo.InvariantCulture);
                        toItem.UnitPriceWithoutTax = Convert.ToString("0.000000", CultureInfo.InvariantCulture);
                        toItem.TotalCost = Convert.ToString("0.000000", CultureInfo.InvariantCulture);
                        toItem.GrossAmount = Convert.ToString("0.000000", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        if (_llCajas && Convert.ToDecimal(loLinFra._oArticulo._Campo("tipo_pvp")) == 2)
                        {
                            lnCantidad = loLinFra._Cajas;
                            lnTotal = loLinFra._Cajas * loLinFra._Precio;
                        }
                        else if (_llPeso && loLinFra._Peso != 0)
                        {
                            lnCantidad = loLinFra._Peso;
                            lnTotal = loLinFra._Peso * loLinFra._Precio;
                        }
                        else
                        {
                            lnCantidad = loLinFra._Unidades;
                            lnTotal = loLinFra._Unidades * loLinFra._Precio;
                        }

                        toItem.Quantity = lnCantidad.ToString("0.0000", CultureInfo.InvariantCulture);
                        toItem.UnitPriceWithoutTax = loLinFra._Precio.ToString("0.000000", CultureInfo.InvariantCulture);
                        toItem.TotalCost = lnTotal.ToString("0.000000", CultureInfo.InvariantCulture);

                        if (loLinFra._Dto1 != Decimal.Zero || loLinFra._Dto2 != Decimal.Zero)
                        {
                            toItem.DiscountsAndRebates = new List<Discount>();
                            if (loLinFra._Dto1 != Decimal.Zero)
                            {
                                Discount toDiscount = new Discount(_cVersion);
                                toDiscount.DiscountReason = "Descuento lineal";
                                decimal lnLineaRedon = Math.Round(lnTotal, 2);
                                if (loLinFra._Dto2 != Decimal.Zero)
                                {
                                    toDiscount.DiscountRate = ((lnLineaRedon - loLinFra._Importe) / lnLineaRedon * 100).ToString("0.0000", CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    toDiscount.DiscountRate = loLinFra._Dto1.ToString("0.0000", CultureInfo.InvariantCulture);
                                }
                                toDiscount.DiscountAmount = (lnLineaRedon - loLinFra._Importe).ToString("0.000000", CultureInfo.InvariantCulture);
                                toItem.DiscountsAndRebates.Add(toDiscount);
                                toDiscount = null;
                            }
                        }
                        if (_llPVerde && _llImArtResu && loLinFra._PuntoVerde != decimal.Zero)
                        {
                            toItem.GrossAmount = (loLinFra._Importe + loLinFra._PuntoVerde).ToString("0.000000", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            toItem.GrossAmount = (loLinFra._Importe).ToString("0.000000", CultureInfo.InvariantCulture);
                        }

                        //migramos toda la informació de la descripcion
                        string cObservacio = string.Empty;

                        if (loLinFra._Cajas != decimal.Zero) { cObservacio = "C:" + (loLinFra._Cajas).ToString("0.000000", CultureInfo.InvariantCulture).Trim(); }
                        if (loLinFra._Peso != decimal.Zero)
                        {
                            if (!string.IsNullOrWhiteSpace(cObservacio)) { cObservacio += "|"; }
                            cObservacio += "P:" + (loLinFra._Peso).ToString("0.000000", CultureInfo.InvariantCulture).Trim();
                        }

                        toItem.ItemDescription = Quitar_Caracteres(loLinFra._Definicion.Trim()) + (!string.IsNullOrWhiteSpace(cObservacio) ? "|" + cObservacio : "");
                        Dictionary<string, object> laReg = DB.SQLREGValor("TIPO_IVA", "CODIGO", loLinFra._TipoIva, "GESTION");
                        lnPorcenTyc = Convert.ToDecimal(laReg["iva"]);
                        lnPorcenRecargo = Convert.ToDecimal(laReg["recarg"]);
                    }
                    if (_llPVerde && _llImArtResu)
                    {
                        lnTotalPV = loLinFra._Importe;
                    }
                    else
                    {
                        lnTotalPV = loLinFra._Importe + loLinFra._PuntoVerde;
                    }

                    Tax toTaxDesgloceTemp = new Tax();
                    toTaxDesgloceTemp.TaxTypeCode = getTaxTypeCode(loLinFra._TipoIva);
                    toTaxDesgloceTemp.TaxRate = lnPorcenTyc.ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesgloceTemp.TaxableBase.TotalAmount = lnTotalPV.ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesgloceTemp.TaxAmount.TotalAmount = ((lnTotalPV * lnPorcenTyc / 100)).ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesgloceTemp.EquivalenceSurchargeAmount = null;
                    toItem.TaxesOutputs.Add(toTaxDesgloceTemp);
                    toTaxDesgloceTemp = null;

                    if (Convert.ToBoolean(_oFactura._Cabecera._oCliente._Campo("recargo")) && lnPorcenRecargo != decimal.Zero)
                    {
                        toTaxDesgloceTemp = new Tax();
                        toTaxDesgloceTemp.TaxTypeCode = getTaxTypeCode(loLinFra._TipoIva);
                        toTaxDesgloceTemp.TaxRate = lnPorcenRecargo.ToString("0.00", CultureInfo.InvariantCulture);
                        toTaxDesgloceTemp.TaxableBase.TotalAmount = loLinFra._Importe.ToString("0.00", CultureInfo.InvariantCulture);
                        toTaxDesgloceTemp.TaxAmount.TotalAmount = (loLinFra._Importe * lnPorcenRecargo / 100).ToString("0.00", CultureInfo.InvariantCulture);
                        toTaxDesgloceTemp.EquivalenceSurchargeAmount = null;
                        toItem.TaxesOutputs.Add(toTaxDesgloceTemp);
                        toTaxDesgloceTemp = null;
                    }

                    toItem.ArticleCode = loLinFra._Articulo;
                    if (_llPVerde && _llImArtResu && loLinFra._PuntoVerde != decimal.Zero)
                    {
                        Charge loCharge = new Charge(_cVersion);
                        loCharge.ChargeReason = "PUNTO VERDE";
                        loCharge.ChargeAmount = loLinFra._PuntoVerde.ToString("0.000000", CultureInfo.InvariantCulture);
                        if (toChargesTemp == null)
                        {
                            toChargesTemp = new List<Charge>();
                        }
                        toChargesTemp.Add(loCharge);
                        toItem.Charges = toChargesTemp;
                    }

                    if (EsLineaAmpliDefi(loLinFra, 1))
                    {
                        string cVAmpliDef = string.Empty;
                        if (lDicDatosTexto.TryGetValue(loLinFra._Escandal, out cVAmpliDef) && !string.IsNullOrWhiteSpace(cVAmpliDef))
                        {
                            toItem.AdditionalLineItemInformation = cVAmpliDef;
                        }
                    }

                    toInvoices.Invoice.Items.Add(toItem);
                    toChargesTemp = null;
                    toItem = null;
                }
            }
        }

        private void Load_Lineas_Nuevas(ref Invoices toInvoices)
        {
            Load_Portes(ref toInvoices);
        }

        private decimal importePortes()
        {
            decimal lnImportePortes = _oFactura._Pie._Portes._Importe;

            if (_oFactura._Pie._Portes._Iva_Incluido)
            {
                Dictionary<string, object> laReg = new Dictionary<string, object>();
                laReg = DB.SQLREGValor("TIPO_IVA", "CODIGO", _oFactura._Pie._Portes._Tipo_Iva, "GESTION");

                bool lbRecargoIva = Convert.ToBoolean(_oFactura._Cabecera._oCliente._Campo("recargo"));

                decimal lnIvaImporte = Convert.ToDecimal(laReg["iva"]);
                decimal lnRecImporte = lbRecargoIva ? Convert.ToDecimal(laReg["recarg"]) : decimal.Zero;

                //Cálculo del importe
                lnImportePortes = Convert.ToDecimal(_oFactura._Pie._Portes._Importe * 100 / (100 + lnIvaImporte + (_llRecIvaInc ? lnRecImporte : decimal.Zero)));
            }
            return lnImportePortes;
        }


        private void Load_Portes(ref Invoices toInvoices)
        {
            if (_oFactura._Pie._Portes._Importe == decimal.Zero)
            {
                return;
            }

            if (_oFactura._Pie._Portes._Incluir_ProntoPago)
            {
                decimal lnImportePortes = importePortes();

                InvoiceLine toInvoiceLine = new InvoiceLine(_cVersion);
                toInvoiceLine.DeliveryNotesReferences.DeliveryNote.DeliveryNoteDate = Convert.ToDateTime(DateTime.Now.Date).ToString("yyyy-MM-dd");
                toInvoiceLine.ItemDescription = "COMMENT|*** PORTES FACTURA ANTES DE PRONTO PAGO";
                toInvoiceLine.Quantity = Convert.ToDecimal("1").ToString("0.0000", CultureInfo.InvariantCulture);
                toInvoiceLine.UnitPriceWithoutTax = lnImportePortes.ToString("0.000000", CultureInfo.InvariantCulture);
                toInvoiceLine.TotalCost = lnImportePortes.ToString("0.000000", CultureInfo.InvariantCulture);
                toInvoiceLine.GrossAmount = lnImportePortes.ToString("0.000000", CultureInfo.InvariantCulture);

                Tax toTaxDesgloceTemp = new Tax();

                if (!_oFactura._Pie._Portes._Iva_Incluido)
                {

                    Dictionary<string, object> laReg = new Dictionary<string, object>();
                    laReg = DB.SQLREGValor("TIPO_IVA", "CODIGO", _oFactura._Pie._Portes._Tipo_Iva, "GESTION");

                    toTaxDesgloceTemp = new Tax();
                    toTaxDesgloceTemp.TaxTypeCode = getTaxTypeCode(_oFactura._Pie._Portes._Tipo_Iva);
                    toTaxDesgloceTemp.TaxRate = Convert.ToDecimal(laReg["iva"]).ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesgloceTemp.TaxableBase.TotalAmount = lnImportePortes.ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesgloceTemp.TaxAmount.TotalAmount = (lnImportePortes * Convert.ToDecimal(laReg["iva"]) / 100).ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesgloceTemp.EquivalenceSurchargeAmount = null;
                    toInvoiceLine.TaxesOutputs.Add(toTaxDesgloceTemp);
                    toTaxDesgloceTemp = null;

                    //Recargo por porte si existe
                    if (Convert.ToBoolean(_oFactura._Cabecera._oCliente._Campo("recargo")))
                    {
                        toTaxDesgloceTemp = new Tax();
                        toTaxDesgloceTemp.TaxTypeCode = getTaxTypeCode(_oFactura._Pie._Portes._Tipo_Iva);
                        toTaxDesgloceTemp.TaxRate = Convert.ToDecimal(laReg["recarg"]).ToString("0.00", CultureInfo.InvariantCulture);
                        toTaxDesgloceTemp.TaxableBase.TotalAmount = lnImportePortes.ToString("0.00", CultureInfo.InvariantCulture);
                        toTaxDesgloceTemp.TaxAmount.TotalAmount = (lnImportePortes * Convert.ToDecimal(laReg["recarg"]) / 100).ToString("0.00", CultureInfo.InvariantCulture);
                        toTaxDesgloceTemp.EquivalenceSurchargeAmount = null;
                        toInvoiceLine.TaxesOutputs.Add(toTaxDesgloceTemp);
                        toTaxDesgloceTemp = null;
                    }
                }
                else
                {
                    toTaxDesgloceTemp = new Tax();
                    toTaxDesgloceTemp.TaxTypeCode = getTaxTypeCode(_oFactura._Pie._Portes._Tipo_Iva);
                    toTaxDesgloceTemp.TaxRate = Convert.ToDecimal("21").ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesgloceTemp.TaxableBase.TotalAmount = lnImportePortes.ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesgloceTemp.TaxAmount.TotalAmount = Convert.ToDecimal("0").ToString("0.00", CultureInfo.InvariantCulture);
                    toTaxDesgloceTemp.EquivalenceSurchargeAmount = null;

                    toInvoiceLine.TaxesOutputs.Add(toTaxDesgloceTemp);
                    toTaxDesgloceTemp = null;
                }
                toInvoices.Invoice.Items.Add(toInvoiceLine);
                toInvoiceLine = null;
            }
        }

        private void Load_EntregasClienteDescontadas(ref Invoices toInvoices, ref decimal tnTotalBaseEntregas)
        {
            if (!_oFactura._TieneEntregasDescontadas)
            {
                return;
            }

            List<EntregasTipoIva> lstAcumuladosTipoIva = entregasClienteGetAcumuladosPorTipoIva();

            decimal lnBaseIva = 0;
            decimal lnIvaIva = 0;
            decimal lnIvaRec = 0;
            decimal lnTotalIva = 0;
            Dictionary<string, object> laReg = new Dictionary<string, object>();
            bool lnIvaRecargo = false;
            tnTotalBaseEntregas = 0;
            foreach (EntregasTipoIva item in lstAcumuladosTipoIva)
            {
                laReg = DB.SQLREGValor("TIPO_IVA", "CODIGO", item._TipoIva, "GESTION");
                lnIvaIva = Convert.ToDecimal(laReg["iva"]);
                lnIvaRec = Convert.ToDecimal(laReg["recarg"]);
                lnIvaRecargo = _oFactura._Pie._Iva.Select("codigo=" + DB.SQLString(item._TipoIva) + " and imprec<>0").Count() > 0;
                lnTotalIva = lnIvaIva + ((lnIvaRecargo) ? lnIvaRec : 0);
                lnBaseIva = FUNCTIONS._Round(FUNCTIONS._Calcular_Base(item._Entrega, lnTotalIva), _lnDecimalesMonEmpresa);
                Discount toDiscount = new Discount(_cVersion);
                toDiscount.DiscountReason = "Entrega a cuenta descontada tipo_iva " + item._TipoIva;
                toDiscount.DiscountAmount = lnBaseIva.ToString("0.000000", CultureInfo.InvariantCulture);
                if (toInvoices.Invoice.InvoiceTotals.GeneralDiscounts == null)
                {
                    toInvoices.Invoice.InvoiceTotals.GeneralDiscounts = new List<Discount>();
                }
                toInvoices.Invoice.InvoiceTotals.GeneralDiscounts.Add(toDiscount);
                tnTotalBaseEntregas = tnTotalBaseEntregas + lnBaseIva;
            }
        }

        private void Load_Payment_Details(ref Invoices toInvoices)
        {
            //Miramos en la master primero si tiene algún iban / bic informado, en caso que no se recoje de la gestion de empresa.
            string loIban = _oFactura._DatosFraElectronicaDoc._IbanCuentaBancaria;
            if (string.IsNullOrWhiteSpace(loIban))
                loIban = _EmpresaActual._FacturaElectronicaIban + _EmpresaActual._FacturaElectronicaCuentaIban.PadRight(5);

            string loBic = _oFactura._DatosFraElectronicaDoc._BicCuentaBancaria;
            if (string.IsNullOrWhiteSpace(loBic))
                loBic = _EmpresaActual._FacturaElectronicaSwift;

            Installment toInstallment = new Installment(_cVersion);
            string cPago = string.Empty;

            foreach (PrevisionCobro tPrevision in _oFactura._Vencimientos)
            {
                toInstallment = new Installment(_cVersion);

                toInstallment.InstallmentDueDate = Convert.ToDateTime(tPrevision._Fecha_Vencim).Date.ToString("yyyy-MM-dd");
                toInstallment.InstallmentAmount = tPrevision._Importe.ToString("0.00", CultureInfo.InvariantCulture);

                cPago = Convert.ToString(DB.SQLValor("FPAG", "codigo", tPrevision._Forma_Pago, "FRAEFPAG", "GESTION"));
                toInstallment.PaymentMeans = (string.IsNullOrWhiteSpace(cPago) ? "03" : cPago);

                if (string.IsNullOrWhiteSpace(loIban) && string.IsNullOrWhiteSpace(loBic))
                {
                    toInstallment.AccountToBeCredited = null;
                }
                else
                {
                    toInstallment.AccountToBeCredited = new Account(_cVersion);
                    if (!string.IsNullOrWhiteSpace(loIban)) { toInstallment.AccountToBeCredited.IBAN = loIban.Trim(); }
                    if (!string.IsNullOrWhiteSpace(loBic)) { toInstallment.AccountToBeCredited.BIC = loBic.Trim(); }
                }

                if (string.IsNullOrWhiteSpace(_IBANCliente))
                {
                    toInstallment.AccountToBeDebited = null;
                }
                else
                {
                    toInstallment.AccountToBeDebited = new Account(_cVersion);
                    toInstallment.AccountToBeDebited.IBAN = _IBANCliente;
                }

                if (toInvoices.Invoice.PaymentDetails == null)
                {
                    toInvoices.Invoice.PaymentDetails = new List<Installment>();
                }

                toInvoices.Invoice.PaymentDetails.Add(toInstallment);
                toInstallment = null;
            }

        }

        private void Load_Extensiones(ref Invoices toInvoices)
        {
            if (!EW_GLOBAL._ModuloActivo("FACEB2B")) return;
            if (!_lFaceB2B) return;
            if (string.IsNullOrWhiteSpace(_oFactura._Cabecera._oCliente._EfacturaDire)) return;

            toInvoices.Invoice.AdditionalData = new AdditionalData();
            toInvoices.Invoice.AdditionalData.InvoiceAdditionalInformation = _oFactura._Cabecera._Observacio;
            string lcBuyerCentre = _oFactura._Cabecera._oCliente._EfacturaDire;
            if (lcBuyerCentre.Length > 30) { lcBuyerCentre = lcBuyerCentre.Substring(0, 30); }
            toInvoices.Invoice.AdditionalData.Extensions.FaceB2BExtension.buyerCentres.receiverAdministrativeCentre.code = lcBuyerCentre;
           
            toInvoices.Invoice.AdditionalData.Extensions.FaceB2BExtension.buyerCentres.receiverAdministrativeCentre.name = _oFactura._Cabecera._oCliente._Nombre;

            if (_oPartfaceB2B == null)
            {
                _oPartfaceB2B = new Parties();
                Centros_Administrativos(ref _oPartfaceB2B);
            }

            //Reinformamos los centros administrativos para promocionar la información. 
            if (_oPartfaceB2B != null && _oPartfaceB2B.BuyerParty != null && _oPartfaceB2B.BuyerParty.AdministrativeCentres != null && 
                _oPartfaceB2B.BuyerParty.AdministrativeCentres.Count > 0)
            {
                IEnumerable<AdministrativeCentre> lstCentreAdministratiu = _oPartfaceB2B.BuyerParty.AdministrativeCentres.Where(
                    centre => centre.RoleTypeCode == "02");
                //Nos aseguramos que exista al menos uno y el primero codigo del rol 02 (comprobado en la gestión de la pantalla de factura).
                if (lstCentreAdministratiu.Count() > 0)
                {
                    toInvoices.Invoice.AdditionalData.Extensions.FaceB2BExtension.publicSectorInformation = new PublicSectorInformation(); 
                    string lccentreAdministratiu = lstCentreAdministratiu.First().CentreCode;
                    if (lccentreAdministratiu.Length > 30) { lccentreAdministratiu = lccentreAdministratiu.Substring(0, 30); }
                    toInvoices.Invoice.AdditionalData.Extensions.FaceB2BExtension.publicSectorInformation.publicOrganismCode = lccentreAdministratiu;
                    toInvoices.Invoice.AdditionalData.Extensions.FaceB2BExtension.publicSectorInformation.contractReference = "";
                }

                //Añadimos los centros administrativos en los buyer
                IEnumerable<AdministrativeCentre> lstAdminNoRol02 = _oPartfaceB2B.BuyerParty.AdministrativeCentres.Where(
                    centre => centre.RoleTypeCode != "02");
                if (lstAdminNoRol02.Count() > 0)
                {
                    string lccentreAdministratiuAux = "";
                    toInvoices.Invoice.AdditionalData.Extensions.FaceB2BExtension.buyerCentres.administrativeCentres = new List<centre>();
                    foreach (AdministrativeCentre lcadmcentre in lstAdminNoRol02)
                    {
                        centre lccentre = new centre();                       
                        lccentreAdministratiuAux = lcadmcentre.CentreCode;
                        if (lccentreAdministratiuAux.Length > 30) { lccentreAdministratiuAux = lccentreAdministratiuAux.Substring(0, 30); }
                        lccentre.code = lccentreAdministratiuAux;
                        lccentre.name = lcadmcentre.CentreDescription;
                        lccentre.role = lcadmcentre.RoleName;
                        toInvoices.Invoice.AdditionalData.Extensions.FaceB2BExtension.buyerCentres.administrativeCentres.Add(lccentre);
                    }
                }
            }             

            _oPartfaceB2B = null;
        }

        /// <summary>
        /// Removes quotes and the euro sign, and turns an en dash into "-". Markup characters are
        /// left for the serializer to escape. The length limit applies to the resulting text.
        /// </summary>
        private string Quitar_Caracteres(string tcCadena, int tnLongitud = -1)
        {
            if (tcCadena == null) { return string.Empty; }
            if (!string.IsNullOrWhiteSpace(tcCadena))
            {
                tcCadena = tcCadena.Replace("'", "").Replace("\"", "").Replace("€", "").Replace("–", "-");
            }
            if (tnLongitud != -1)
            {
                tcCadena = Cadena_Final(tcCadena, tnLongitud);
            }

            return tcCadena;
        }

        private string Cadena_Final(string tcCadena, int tnLongitud)
        {
            tcCadena = tcCadena.Trim();
            int ln_Length = tcCadena.Length;
            ln_Length = ln_Length > tnLongitud ? tnLongitud : ln_Length;
            tcCadena = tcCadena.Substring(0, ln_Length).Trim();
            return tcCadena;
        }

        #region Metodos complementarios
        private void Retencion_Cliente(ref Cliente.TipoRetencion toTipoRet, ref string tcTipoRet, ref decimal tnTpcReten)
        {
            toTipoRet = Cliente.TipoRetencion.SinRetencion;
            if (_oFactura._Cabecera._oCliente._RetencionNoFiscal)
            {
                tcTipoRet = _oFactura._Cabecera._oCliente._RetencionNoFiscalBaseFactura.ToString();
                toTipoRet = _oFactura._Cabecera._oCliente._RetencionNoFiscalBaseFactura;
                tnTpcReten = Convert.ToDecimal(_oFactura._Cabecera._oCliente._RetencionNoFiscalTPC);
                return;
            }
            string lcSql = "SELECT b.tipo_ret, a.RETENCION, a.CTA_RE_SOP, a.CTA_RE_REP, b.MODO_RET, " + DB.SQLFalse() + " AS RECARGO, " + DB.SQLString("", 2) + " AS TIPO_IVA " +
                            "FROM " + DB.SQLDatabase("GESTION", "TIPO_RET") + " a " +
                            "INNER JOIN " + DB.SQLDatabase("GESTION", "RET_EMP") + " b ON a.CODIGO=b.TIPO_RET WHERE b.empresa = " + DB.SQLString(_oFactura._Empresa) + " and  b.cuenta = " + DB.SQLString(_oFactura._Cabecera._Cliente);
            DataTable loResult = new DataTable();
            if (DB.SQLExec(lcSql, ref loResult) && loResult.Rows.Count > 0)
            {
                tcTipoRet = "04";
                toTipoRet = _oFactura._Cabecera._oCliente._RetencionBaseFactura;
                tnTpcReten = Convert.ToDecimal(loResult.Rows[0]["retencion"]);
            }
            loResult = null;
        }

        private bool Es_Juridica(string tcCif, string tcPais)
        {
            bool tlEsJuridica = false;
            string lcDigito;
            if (tcCif.Substring(0, 2) != tcPais)
            {
                lcDigito = tcCif.Substring(0, 1);
            }
            else
            {
                lcDigito = tcCif.Substring(2, 1);
            }
            string lcValidacion = "A,B,C,D,E,F,G,H,J,P,Q,R,S,U,V,N,W";
            if (tcPais.ToUpper().Trim() == "ES")
            {
                tlEsJuridica = lcValidacion.Contains(lcDigito);
            }
            else
            {
                tlEsJuridica = !Char.IsDigit(lcDigito, 0);
            }
            return tlEsJuridica;
        }

        private string ResidenciaCodigo(string tcCif, string codigoPais)
        {
            string tcRet = "R";
            if (tcCif.Length >= 3)
            {
                string cChar;
                if (tcCif.Substring(0, 2) != codigoPais)
                {
                    cChar = tcCif.Substring(0, 1);
                }
                else
                {
                    cChar = tcCif.Substring(2, 1);
                }

                tcRet = ("X,Y,Z,N".Contains(cChar)) ? "E" : "R";
            }
            return tcRet;
        }

        private void Configuracion_Pais_Empresa()
        {
            DataTable loPaisEmpresa = new DataTable();
            DB.SQLExec("Select b.letra, b.iso2 From " + DB.SQLDatabase("GESTION", "CODIGOS ") + " a " +
                        " Inner Join " + DB.SQLDatabase("COMUNES", "PAISES") + " b " +
                        " on a.PAIS=b.CODIGO" +
                        " WHERE a.EMPRESA= " + DB.SQLString(_lcEmpresa) + ' ', ref loPaisEmpresa);
            if (loPaisEmpresa.Rows.Count == 0)
            {
                _cPaisEmpresa = string.Empty;
                _cPaisIsoEmpresa = string.Empty;
                return;
            }
            _cPaisEmpresa = loPaisEmpresa.Rows[0]["letra"].ToString().ToUpper().Trim();
            _cPaisIsoEmpresa = loPaisEmpresa.Rows[0]["iso2"].ToString().Trim();
        }

        private void Configuracion_Pais_Cliente()
        {
            DataTable loPaisCliente = new DataTable();
            
            DB.SQLExec("Select b.letra, b.iso2 From " + DB.SQLDatabase("GESTION", "clientes ") + ' ' +
                        "a  Inner Join " + DB.SQLDatabase("COMUNES", "PAISES") + " b " +
                        "on a.PAIS=b.CODIGO WHERE a.codigo = " + DB.SQLString(_oFactura._Cabecera._Cliente) + ' ', ref loPaisCliente);
            if (loPaisCliente.Rows.Count == 0)
            {
                _cPaisCliente = string.Empty;
                _cPaisIsoCliente = string.Empty;
            }
            else
            {
                _cPaisCliente = loPaisCliente.Rows[0]["letra"].ToString().ToUpper().Trim();
                _cPaisIsoCliente = loPaisCliente.Rows[0]["iso2"].ToString().Trim();
            }

            if (string.IsNullOrWhiteSpace(_cPaisCliente))
            {
                _cPaisCliente = _cPaisEmpresa;
            }
            if (string.IsNullOrWhiteSpace(_cPaisIsoCliente))
            {
                _cPaisIsoCliente = _cPaisIsoEmpresa;
            }
        }
        #endregion

        #region Clases Facturae 3.2
        #region Elementos raiz del Facturae
        public class Facturae
        {
            public FileHeader FileHeader;
            public Parties Parties;
            public Invoices Invoices;

            public Facturae()
            {
            }

            public Facturae(FileHeader toFileHeader, Parties toParties, Invoices toInvoices)
            {
                this.FileHeader = toFileHeader;
                this.Parties = toParties;
                this.Invoices = toInvoices;
            }
        }
        #endregion

        #region FileHeader
        public class FileHeader
        {
            public string SchemaVersion = string.Empty;
            public string Modality = string.Empty;
            public string InvoiceIssuerType = string.Empty;
            public Batch Batch = new Batch();

            public FileHeader()
            {
            }
        }

        public class Batch
        {
            [XmlElement(IsNullable = false)]
            public string BatchIdentifier;
            public int InvoicesCount;
            [XmlElement(IsNullable = false)]
            public string InvoiceCurrencyCode;
            public Total TotalInvoicesAmount = new Total();
            public Total TotalOutstandingAmount = new Total();
            public Total TotalExecutableAmount = new Total();

            public Batch()
            {
            }
        }

        public class Total
        {
            public string TotalAmount = string.Empty;

            public Total()
            {
            }
        }
        #endregion

        #region Parties
        public class Parties
        {
            public SellerParty SellerParty = new SellerParty();
            public BuyerParty BuyerParty = new BuyerParty();

            public Parties()
            {
            }
        }

        public class SellerParty
        {
            public TaxIdentification TaxIdentification = new TaxIdentification();
            public LegalEntity LegalEntity;
            public Individual Individual;

            public SellerParty()
            {
            }
        }

        public class BuyerParty
        {
            public List<AdministrativeCentre> AdministrativeCentres;
            public TaxIdentification TaxIdentification = new TaxIdentification();
            public LegalEntity LegalEntity;
            public Individual Individual;

            public BuyerParty()
            {
            }
        }

        #region Partes Genericas
        public class TaxIdentification
        {
            [XmlElement(IsNullable = false)]
            public string PersonTypeCode;
            [XmlElement(IsNullable = false)]
            public string ResidenceTypeCode;
            [XmlElement(IsNullable = false)]
            public string TaxIdentificationNumber;

            public TaxIdentification()
            {
            }
        }

        public class LegalEntity
        {
            [XmlElement(IsNullable = false)]
            public string CorporateName;
            public RegistrationData RegistrationData;
            public AddressInSpain AddressInSpain;
            public OverseasAddress OverseasAddress;
            public ContactDetails ContactDetails = new ContactDetails();

            public LegalEntity()
            {
            }
        }

        public class Individual
        {
            [XmlElement(IsNullable = false)]
            public string Name;
            [XmlElement(IsNullable = false)]
            public string FirstSurname;
            [XmlElement(IsNullable = false)]
            public string SecondSurname;
            public AddressInSpain AddressInSpain;
            public OverseasAddress OverseasAddress;
            public ContactDetails ContactDetails = new ContactDetails();

            public Individual()
            {
            }
        }

        public class RegistrationData
        {
            [XmlElement(IsNullable = false)]
            public string Book;
            [XmlElement(IsNullable = false)]
            public string RegisterOfCompaniesLocation;
            [XmlElement(IsNullable = false)]
            public string Sheet;
            [XmlElement(IsNullable = false)]
            public string Folio;
            [XmlElement(IsNullable = false)]
            public string Section;
            [XmlElement(IsNullable = false)]
            public string Volume;

            public RegistrationData()
            {
            }
        }
        #endregion
        #region Addres
        public class AddressInSpain
        {
            [XmlElement(IsNullable = false)]
            public string Address;
            [XmlElement(IsNullable = false)]
            public string PostCode;
            [XmlElement(IsNullable = false)]
            public string Town;
            [XmlElement(IsNullable = false)]
            public string Province;
            [XmlElement(IsNullable = false)]
            public string CountryCode;

            public AddressInSpain()
            {
            }
        }

        public class OverseasAddress
        {
            [XmlElement(IsNullable = false)]
            public string Address;
            [XmlElement(IsNullable = false)]
            public string PostCodeAndTown;
            [XmlElement(IsNullable = false)]
            public string Province;
            [XmlElement(IsNullable = false)]
            public string CountryCode;

            public OverseasAddress()
            {
            }
        }
        #endregion
        #region Centro Administrativo
        public class AdministrativeCentre
        {
            private FormatoFE _cVersion;
            private string _cCentreDescription;

            [XmlElement(IsNullable = false)]
            public string CentreCode;
            [XmlElement(IsNullable = false)]
            public string RoleTypeCode;
            [XmlElement(IsNullable = false)]
            public string Name;
            [XmlElement(IsNullable = false)]
            public string FirstSurname;
            [XmlElement(IsNullable = false)]
            public string SecondSurname;
            public AddressInSpain AddressInSpain = new AddressInSpain();
            public OverseasAddress OverseasAddress;
            public ContactDetails ContactDetails;
            [XmlIgnore]
            public string RoleName;

            public AdministrativeCentre()
            {
            }

            public AdministrativeCentre(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            [XmlElement(IsNullable = false)]
            public string CentreDescription
            {
                get { return _cCentreDescription; }
                set
                {
                    switch (_cVersion)
                    {
                        case FormatoFE.FacturaE3_0:
                        case FormatoFE.FacturaE3_1:
                            break;
                        case FormatoFE.FacturaE3_2:
                        case FormatoFE.FacturaE3_2_2:
                            _cCentreDescription = value;
                            break;
                    }
                }
            }

        }
        #endregion
        #region Informacion Comun
        public class ContactDetails
        {
            [XmlElement(IsNullable = false)]
            public string Telephone;
            [XmlElement(IsNullable = false)]
            public string TeleFax;
            [XmlElement(IsNullable = false)]
            public string WebAddress;
            [XmlElement(IsNullable = false)]
            public string ElectronicMail;
            [XmlElement(IsNullable = false)]
            public string ContactPersons;

            public ContactDetails()
            {
            }
        }
        #endregion
        #endregion

        #region Invoices
        public class Invoices
        {
            public Invoice Invoice = new Invoice();

            public Invoices()
            {
            }
        }

        public class Invoice
        {
            public InvoiceHeader InvoiceHeader = new InvoiceHeader();
            public InvoiceIssueData InvoiceIssueData = new InvoiceIssueData();
            public List<Tax> TaxesOutputs = new List<Tax>();
            public TaxesWithheld TaxesWithheld;
            public InvoiceTotals InvoiceTotals = new InvoiceTotals();
            public List<InvoiceLine> Items = new List<InvoiceLine>();
            public List<Installment> PaymentDetails;
            public LegalLiterals LegalLiterals;
            public AdditionalData AdditionalData;

            public Invoice()
            {
            }
        }

        public class InvoiceHeader
        {
            [XmlElement(IsNullable = false)]
            public string InvoiceNumber;
            [XmlElement(IsNullable = false)]
            public string InvoiceSeriesCode;
            [XmlElement(IsNullable = false)]
            public string InvoiceDocumentType;
            [XmlElement(IsNullable = false)]
            public string InvoiceClass;

            public Corrective Corrective;

            public InvoiceHeader()
            {
            }
        }

        public class InvoiceIssueData
        {
            [XmlElement(IsNullable = false)]
            public string IssueDate;
            [XmlElement(IsNullable = false)]
            public string OperationDate;
            public TaxPeriod InvoicingPeriod;
            [XmlElement(IsNullable = false)]
            public string InvoiceCurrencyCode;
            [XmlElement(IsNullable = false)]
            public string TaxCurrencyCode;
            [XmlElement(IsNullable = false)]
            public string LanguageName;
            [XmlElement(IsNullable = false)]
            public string InvoiceDescription;
            [XmlElement(IsNullable = false)]
            public string ReceiverTransactionReference;
            [XmlElement(IsNullable = false)]
            public string FileReference;
            [XmlElement(IsNullable = false)]
            public string ReceiverContractReference;

            public InvoiceIssueData()
            {
            }
        }

        public class TaxesWithheld
        {
            public Tax Tax = new Tax();

            public TaxesWithheld()
            {
            }
        }

        public class PaymentInKind
        {
            public string PaymentInKindReason;
            [XmlElement(IsNullable = false)]
            public string PaymentInKindAmount;

            public PaymentInKind()
            {
            }
        }

        public class InvoiceTotals
        {
            [XmlElement(IsNullable = false)]
            public string TotalGrossAmount;
            public List<Discount> GeneralDiscounts;
            public List<Charge> GeneralSurcharges;
            [XmlElement(IsNullable = false)]
            public string TotalGeneralDiscounts;
            [XmlElement(IsNullable = false)]
            public string TotalGeneralSurcharges;
            [XmlElement(IsNullable = false)]
            public string TotalGrossAmountBeforeTaxes;
            public string TotalTaxOutputs = string.Empty;
            [XmlElement(IsNullable = false)]
            public string TotalTaxesWithheld;
            [XmlElement(IsNullable = false)]
            public string InvoiceTotal;
            public List<PaymentOnAccount> PaymentsOnAccount;
            public List<ReimbursableExpenses> ReimbursableExpenses;
            [XmlElement(IsNullable = false)]
            public string TotalFinancialExpenses;
            [XmlElement(IsNullable = false)]
            public string TotalOutstandingAmount;
            [XmlElement(IsNullable = false)]
            public string TotalPaymentsOnAccount;
            [XmlElement(IsNullable = false)]
            public string TotalExecutableAmount;
            [XmlElement(IsNullable = false)]
            public string TotalReimbursableExpenses;
            public AmountsWithheld AmountsWithheld = new AmountsWithheld();

            public InvoiceTotals()
            {
            }
        }

        public class Tax
        {
            private FormatoFE _cVersion;
            [XmlElement(IsNullable = false)]
            public string TaxTypeCode;
            [XmlElement(IsNullable = false)]
            public string TaxRate;
            [XmlElement(IsNullable = false)]
            public string EquivalenceSurcharge;
            public Total TaxableBase = new Total();
            public Total TaxAmount = new Total();
            public Total EquivalenceSurchargeAmount = new Total();

            public Tax()
            {
            }

            public Tax(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }
        }

        public class GeneralDiscounts
        {
            private FormatoFE _cVersion;
            private Discount _Discount;

            public GeneralDiscounts()
            {
            }

            public GeneralDiscounts(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            public Discount Discount
            {
                get
                {
                    if (_Discount == null)
                        _Discount = new Discount(_cVersion);

                    return _Discount;
                }
                set { _Discount = value; }
            }
        }

        public class Discount
        {
            private FormatoFE _cVersion;
            private string _cDiscountAmount;

            [XmlElement(IsNullable = false)]
            public string DiscountReason;
            [XmlElement(IsNullable = false)]
            public string DiscountRate;

            public Discount()
            {
            }

            public Discount(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            [XmlElement(IsNullable = false)]
            public string DiscountAmount
            {
                get { return _cDiscountAmount; }
                set
                {
                    switch (_cVersion)
                    {
                        case FormatoFE.FacturaE3_0:
                            _cDiscountAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                            break;
                        case FormatoFE.FacturaE3_1:
                            _cDiscountAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                            break;
                        case FormatoFE.FacturaE3_2:
                        case FormatoFE.FacturaE3_2_2:
                            _cDiscountAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.000000", CultureInfo.InvariantCulture);
                            break;
                        default:
                            _cDiscountAmount = value;
                            break;
                    }
                }
            }
        }

        public class Charge
        {
            private FormatoFE _cVersion;
            private string _cChargeAmount;
            [XmlElement(IsNullable = false)]
            public string ChargeReason;
            [XmlElement(IsNullable = false)]
            public string ChargeRate;

            public Charge()
            {
            }

            public Charge(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            [XmlElement(IsNullable = false)]
            public string ChargeAmount
            {
                get { return _cChargeAmount; }
                set
                {
                    switch (_cVersion)
                    {
                        case FormatoFE.FacturaE3_0:
                            _cChargeAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                            break;
                        case FormatoFE.FacturaE3_1:
                            _cChargeAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                            break;
                        case FormatoFE.FacturaE3_2:
                        case FormatoFE.FacturaE3_2_2:
                            _cChargeAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.000000", CultureInfo.InvariantCulture);
                            break;
                        default:
                            _cChargeAmount = value;
                            break;
                    }
                }
            }
        }

        public class AmountsWithheld
        {
            [XmlElement(IsNullable = false)]
            public string WithholdingReason;
            [XmlElement(IsNullable = false)]
            public string WithholdingRate;
            [XmlElement(IsNullable = false)]
            public string WithholdingAmount;

            public AmountsWithheld()
            {
            }
        }

        public class InvoiceLine
        {
            private FormatoFE _cVersion;
            private string _cTotalCost;
            private string _cGrossAmount;
            private List<Tax> _lstTaxesOutputs;
            private string _cArticleCode;
            private string _cIssuerTransactionDate;
            private DeliveryNotesReferences _dnrDeliveryNotesReferences;
            private string _cItemDescription;
            private string _cQuantity;
            private string _cUnitPriceWithoutTax;
            private List<Discount> _lstDiscountsAndRebates;
            private List<Charge> _lstCharges;
            private string _cAdditionalLineItemInformation;

            [XmlElement(IsNullable = false)]
            public string ClaveLinea;
            [XmlElement(IsNullable = false)]
            public string IssuerTransactionReference;

            public InvoiceLine()
            {
            }

            public InvoiceLine(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            [XmlElement(IsNullable = false)]
            public string IssuerTransactionDate
            {
                get { return _cIssuerTransactionDate; }
                set
                {
                    if (_cVersion == FormatoFE.FacturaE3_2)
                        _cIssuerTransactionDate = value;
                }
            }

            public DeliveryNotesReferences DeliveryNotesReferences
            {
                get
                {
                    if (_dnrDeliveryNotesReferences == null)
                    {
                        _dnrDeliveryNotesReferences = new DeliveryNotesReferences(_cVersion);
                    }
                    return _dnrDeliveryNotesReferences;
                }
                set { _dnrDeliveryNotesReferences = value; }
            }

            [XmlElement(IsNullable = false)]
            public string ItemDescription
            {
                get { return _cItemDescription; }
                set
                {
                    _cItemDescription = value;
                }
            }

            [XmlElement(IsNullable = false)]
            public string Quantity
            {
                get { return _cQuantity; }
                set
                {
                    _cQuantity = value;
                }
            }


            [XmlElement(IsNullable = false)]
            public string UnitPriceWithoutTax
            {
                get { return _cUnitPriceWithoutTax; }
                set
                {
                    _cUnitPriceWithoutTax = value;
                }
            }

            [XmlElement(IsNullable = false)]
            public string TotalCost
            {
                get { return _cTotalCost; }
                set
                {
                    switch (_cVersion)
                    {
                        case FormatoFE.FacturaE3_0:
                            _cTotalCost = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                            break;
                        case FormatoFE.FacturaE3_1:
                            _cTotalCost = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                            break;
                        case FormatoFE.FacturaE3_2:
                        case FormatoFE.FacturaE3_2_2:
                            _cTotalCost = FUNCTIONS._Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), 2).ToString("0.000000", CultureInfo.InvariantCulture);
                            break;
                        default:
                            _cTotalCost = value;
                            break;
                    }
                }
            }

            public List<Discount> DiscountsAndRebates
            {
                get { return _lstDiscountsAndRebates; }
                set { _lstDiscountsAndRebates = value; }
            }

            public List<Charge> Charges
            {
                get { return _lstCharges; }
                set { _lstCharges = value; }
            }

            [XmlElement(IsNullable = false)]
            public string GrossAmount
            {
                get { return _cGrossAmount; }
                set
                {
                    switch (_cVersion)
                    {
                        case FormatoFE.FacturaE3_0:
                            _cGrossAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                            break;
                        case FormatoFE.FacturaE3_1:
                            _cGrossAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                            break;
                        case FormatoFE.FacturaE3_2:
                        case FormatoFE.FacturaE3_2_2:
                            _cGrossAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.000000", CultureInfo.InvariantCulture);
                            break;
                        default:
                            _cGrossAmount = value;
                            break;
                    }
                }
            }

            public List<Tax> TaxesOutputs
            {
                get
                {
                    if (_lstTaxesOutputs == null) { _lstTaxesOutputs = new List<Tax>(); }
                    return _lstTaxesOutputs;
                }
                set { _lstTaxesOutputs = value; }
            }

            public string AdditionalLineItemInformation
            {
                get { return _cAdditionalLineItemInformation; }
                set { _cAdditionalLineItemInformation = value; }
            }

            [XmlElement(IsNullable = false)]
            public string ArticleCode
            {
                get { return _cArticleCode; }
                set
                {
                    switch (_cVersion)
                    {
                        case FormatoFE.FacturaE3_2:
                        case FormatoFE.FacturaE3_2_2:
                            _cArticleCode = value;
                            break;
                    }
                }
            }
        }

        public class PaymentOnAccount
        {
            private string _cPaymentOnAccountDate;
            private string _cPaymentOnAccountAmount;

            public PaymentOnAccount()
            {
            }

            [XmlElement(IsNullable = false)]
            public string PaymentOnAccountDate
            {
                get { return _cPaymentOnAccountDate; }
                set
                {
                    _cPaymentOnAccountDate = value;
                }
            }

            [XmlElement(IsNullable = false)]
            public string PaymentOnAccountAmount
            {
                get { return _cPaymentOnAccountAmount; }
                set
                {
                    _cPaymentOnAccountAmount = value;
                }
            }
        }

        public class ReimbursableExpenses
        {
            private FormatoFE _cVersion;
            private string _cReimbursableExpensesAmount;

            public ReimbursableExpenses()
            {
            }

            public ReimbursableExpenses(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            [XmlElement(IsNullable = false)]
            public string ReimbursableExpensesAmount
            {
                get { return _cReimbursableExpensesAmount; }
                set
                {
                    switch (_cVersion)
                    {
                        case FormatoFE.FacturaE3_2:
                        case FormatoFE.FacturaE3_2_2:
                            _cReimbursableExpensesAmount = Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.00", CultureInfo.InvariantCulture);
                            break;
                    }
                }
            }
        }

        public class DeliveryNote
        {
            private FormatoFE _cVersion;
            private string _cDeliveryNoteDate;
            public string DeliveryNoteNumber = string.Empty;

            public DeliveryNote()
            {
            }

            public DeliveryNote(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            [XmlElement(IsNullable = false)]
            public string DeliveryNoteDate
            {
                get { return _cDeliveryNoteDate; }
                set
                {
                    switch (_cVersion)
                    {
                        case FormatoFE.FacturaE3_0:
                        case FormatoFE.FacturaE3_1:
                            break;
                        case FormatoFE.FacturaE3_2:
                        case FormatoFE.FacturaE3_2_2:
                            _cDeliveryNoteDate = value;
                            break;
                    }
                }
            }
        }

        public class DeliveryNotesReferences
        {
            private FormatoFE _cVersion;
            private DeliveryNote _oDeliveryNote;

            public DeliveryNotesReferences()
            {
            }

            public DeliveryNotesReferences(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            public DeliveryNote DeliveryNote
            {
                get
                {
                    if (_oDeliveryNote == null)
                    {
                        _oDeliveryNote = new DeliveryNote(_cVersion);
                    }
                    return _oDeliveryNote;
                }
                set { _oDeliveryNote = value; }
            }
        }

        public class Installment
        {
            private FormatoFE _cVersion;
            private Account _cAccountToBeCredited;
            private Account _cAccountToBeDebited;

            [XmlElement(IsNullable = false)]
            public string InstallmentDueDate;
            [XmlElement(IsNullable = false)]
            public string InstallmentAmount;
            [XmlElement(IsNullable = false)]
            public string PaymentMeans;

            public Installment()
            {
            }

            public Installment(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            public Account AccountToBeCredited
            {
                get { return _cAccountToBeCredited; }
                set
                {
                    _cAccountToBeCredited = value;
                }
            }

            public Account AccountToBeDebited
            {
                get { return _cAccountToBeDebited; }
                set
                {
                    _cAccountToBeDebited = value;
                }
            }
        }

        #region Informacion adicional Facturae
        public class AdditionalData
        {
            [XmlElement(IsNullable = false)]
            public string InvoiceAdditionalInformation;
            [XmlElement(IsNullable = false)]
            public Extensions Extensions = new Extensions();

            public AdditionalData() { }
        }

        [Serializable]
        [XmlRoot(IsNullable = false, Namespace = "http://www.facturae.es/Facturae/Extensions/FaceB2BExtensionv1_1")]
        public class Extensions
        {
            public FaceB2BExtension FaceB2BExtension = new FaceB2BExtension() ;

            public Extensions() { }
        }
        
        [XmlRoot(IsNullable = false, Namespace = "")]
        public class FaceB2BExtension
        {
            public PublicSectorInformation publicSectorInformation;
            [XmlNamespaceDeclarations]
            public XmlSerializerNamespaces xmlns = new XmlSerializerNamespaces();
            public buyerCentres buyerCentres = new buyerCentres();

            public FaceB2BExtension()
            {
                xmlns.Add("fb2b", "http://www.facturae.es/Facturae/Extensions/FaceB2BExtensionv1_1");
            }
        }

        public class PublicSectorInformation
        {
            [XmlElement(IsNullable = false)]
            public string publicOrganismCode;
            [XmlElement(IsNullable = false)]
            public string contractReference;

            public PublicSectorInformation() { }
        }

        public class buyerCentres
        {
            public receiverAdministrativeCentre receiverAdministrativeCentre = new receiverAdministrativeCentre();
            public List<centre> administrativeCentres;

            public buyerCentres() { }
        }

        public class receiverAdministrativeCentre
        {
            [XmlElement(IsNullable = false)]
            public string code;

            [XmlElement(IsNullable = false)]

            public string name;

            public receiverAdministrativeCentre() { }            
        }

        public class centre
        {
            public string code;
            public string name;
            public string role;

            public centre() { }
        }
        
        public class Account
        {
            private FormatoFE _cVersion;
            private string _cBIC;
            private string _cIBAN;

            public Account()
            {
            }

            public Account(FormatoFE tcVersion)
            {
                _cVersion = tcVersion;
            }

            [XmlElement(IsNullable = false)]
            public string IBAN
            {
                get { return _cIBAN; }
                set
                {
                    _cIBAN = value;
                }
            }

            [XmlElement(IsNullable = false)]
            public string BIC
            {
                get { return _cBIC; }
                set
                {
                    switch (_cVersion)
                    {
                        case FormatoFE.FacturaE3_0:
                        case FormatoFE.FacturaE3_1:
                            break;
                        case FormatoFE.FacturaE3_2:
                        case FormatoFE.FacturaE3_2_2:
                            _cBIC = value;
                            break;
                    }
                }
            }
        }

        public class LegalLiterals
        {
            [XmlElement(IsNullable = false)]
            public string LegalReference;

            public LegalLiterals()
            {
            }

        }

        public class Corrective
        {
            [XmlElement(IsNullable = false)]
            public string InvoiceNumber;
            [XmlElement(IsNullable = false)]
            public string InvoiceSeriesCode;
            [XmlElement(IsNullable = false)]
            public string ReasonCode;
            [XmlElement(IsNullable = false)]
            public string ReasonDescription;
            public TaxPeriod TaxPeriod;
            [XmlElement(IsNullable = false)]
            public string CorrectionMethod;
            [XmlElement(IsNullable = false)]
            public string CorrectionMethodDescription;
            [XmlElement(IsNullable = false)]
            public string AdditionalReasonDescription;

            [XmlElement(IsNullable = false)]
            public string InvoiceIssueDate;

            public Corrective()
            {
            }

        }

        public class TaxPeriod
        {
            [XmlElement(IsNullable = false)]
            public string StartDate;
            [XmlElement(IsNullable = false)]
            public string EndDate;

            public TaxPeriod()
            {
            }
        }
        #endregion
        #endregion
        #endregion

        public class EntregasTipoIva
        {
            public decimal _Entrega { get; set; }
            public string _TipoIva { get; set; } = "";

            public EntregasTipoIva() { }
        }
    }
}
