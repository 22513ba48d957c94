/*
 * Prints, exports and emails sales invoices, choosing between a ticket layout and an invoice
 * layout and carrying copy-mark and grouping options through cloning. The _EFactura overloads
 * attach electronic-invoice data to an obveVanFRA invoice and save it, then sign the invoice. If
 * that data asks for email, they either export the invoice to a file through _Print or email the
 * signed files directly. _EFactura(obveVanFRA) fills shared state (_Destinatario_Email,
 * _FacturaElectronica, _Ruta_Fichero, _EmailAut, _PlantillaComunicado) before calling _Print or
 * _SendEmail. _PrintNET, _GetBodyExtra and _SendEmail then read that state to add the signed
 * XML/XSIG files, company CC addresses and custom body text to the outgoing email.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Web; //HttpUtility

using DatosFraE = brinoria.docsven.Clases.DatosFraElectronicaDoc;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.docsven
{
    public class DocPrintVentaFRA : DocPrintVenta
    {   
        ///<summary>
        ///Indica desde dónde se ha llamado la opción de ver, imprimir, mandar a fichero Excel...
        /// </summary>
        private OpenFrom _oOpenFrom;
        /// <summary>
        /// Two values, Impresion (0) and Contabilizar (1), held in _oOpenFrom through the _OpenFrom
        /// property.
        /// </summary>
        public enum OpenFrom
        {
            Impresion = 0, Contabilizar = 1
        }
        public OpenFrom _OpenFrom
        {
            get { return _oOpenFrom;  }
            set { _oOpenFrom = value; }
        }

        public bool _FormatoTiket
        {
            get { return _lFormatoTiket; }
            set { _lFormatoTiket = value; }
        }

        public bool _Imprimir_Cabecera
        {
            get { return _lImprimir_Cabecera; }
            set { _lImprimir_Cabecera = value; }
        }

        public int _Tipo_Agrupacion
        {
            get { return _nTipo_Agrupacion; }
            set { _nTipo_Agrupacion = value; }
        }

        public bool _Imprimir_Agrupado
        {
            get { return _lImprimir_Agrupado; }
            set { _lImprimir_Agrupado = value; }            
        }

        public bool _Imprimir_Numero_Copias
        {
            get { return _lImprimirNumeroCopias; }
            set { _lImprimirNumeroCopias = value; }
        }

        public bool _Mensaje_Impresion
        {
            get { return _lMensajeImpresion; }
            set { _lMensajeImpresion = value; }                       
        }

        /// <summary>
        /// Nombre del fichero que contiene la factura electrónica para ser enviada por email junto con el pdf
        /// </summary>
        public string _FacturaElectronica
        {
            get { return _cFacturaElectronica; }
            set { _cFacturaElectronica = value; }
        }

        /// <summary>
        /// Built lazily on first read with three entries: a default CampoOrdenacion, then
        /// "descripcion" and "ubica". Assigning null makes the next read rebuild these defaults.
        /// </summary>
        public override List<CampoOrdenacion> _CamposOrdenacion
        {
            get
            {
                if (_oCamposOrdenacion == null)
                {
                    _oCamposOrdenacion = new List<CampoOrdenacion>();
                    _oCamposOrdenacion.Add(new CampoOrdenacion());
                    _oCamposOrdenacion.Add(new CampoOrdenacion("descripcion", "Definición"));
                    _oCamposOrdenacion.Add(new CampoOrdenacion("ubica", "Localización"));
                }

                return _oCamposOrdenacion;
            }
            set { _oCamposOrdenacion = value; }
        }    
        private bool _lFormatoTiket;
        private bool _lImprimir_Cabecera;
        /// <summary>
        /// Indica si queremos imprimir lineas desgloses agrupadas:
        /// 0: No Agrupar
        /// 1: Por IVA, por Criterio fiscal
        /// 2: Por IVA, por Número Certificación de Origen
        /// 3: Por IVA, por Indicador Obra
        /// </summary>
        private int _nTipo_Agrupacion;
        private bool _lImprimir_Agrupado;
        private bool _lImprimirNumeroCopias;
        /// <summary>
        /// Starts as true, so the print message is on unless a caller turns it off.
        /// </summary>
        private bool _lMensajeImpresion = true;
        /// <summary>
        /// Starts as an empty string, which every check in this class treats as "no electronic
        /// invoice file to attach". _EFactura(obveVanFRA) sets it to the signed file's name without
        /// its folder.
        /// </summary>
        private string _cFacturaElectronica = string.Empty;

        #region Constructors

        /// <summary>
        /// Invoices default to priced output with the VAT breakdown shown.
        /// </summary>
        public DocPrintVentaFRA()
        {            
            _Valorado = true;
            _IVA_Desglosado = true;
        }

        /// <summary>
        /// Same defaults as the parameterless constructor, with the document to print set up front.
        /// </summary>
        public DocPrintVentaFRA(IDocumentoImprimible toDocVenta)
        {
            _Documento = toDocVenta;
            _Valorado = true;
            _IVA_Desglosado = true;
        }

        #endregion

        /// <summary>
        /// Builds the base report and passes on whether the copy mark must be printed, so each run
        /// of the report honours _ImprimirMarcaCopia.
        /// </summary>
        public override brinoria.reports.Report _CrearReport()
        {
            brinoria.reports.Report loReport = base._CrearReport();
            loReport._UsaEsCopia = _ImprimirMarcaCopia;
            return loReport;
        }

        /// <summary>
        /// Si es Factura Electrónica y tiene Copia infdormativo y el Cliente tiene marca "Imprimir Factura F.Electrón"
        /// cambia el text per el texto per a mandar correu electrónic.
        /// En otro caso se llama el método base
        /// </summary>
        /// <returns></returns>
        protected override string _GetBodyExtra()
        {
            // Precedence is client email text, then company email text, then the base body. The
            // override applies only when an electronic invoice file is set, the document is an
            // invoice, the company has e-invoicing on and the client is flagged. Example: client
            // text blank and company _EFMail "T" gives "T"; both blank keeps the base text.
            string lcRetorno = base._GetBodyExtra();

            if(string.IsNullOrEmpty(_FacturaElectronica.Trim()) == false
                && _Documento is obveVanFRA
                && _Empresa._EFactura == true)
            {
                var loFact = _Documento as obveVanFRA;

                if (loFact._Cabecera._oCliente._ImprimirFacturaElectronica)
                {
                    // Si el cliente trae texto para la cuenta de correo, priorizo el del cliente por encima del de la empresa
                    if (! String.IsNullOrWhiteSpace(loFact._Cabecera._oCliente._EF_TextoEmail))
                        lcRetorno = loFact._Cabecera._oCliente._EF_TextoEmail;
                    else if (!String.IsNullOrWhiteSpace(_Empresa._EFMail))
                        lcRetorno = _Empresa._EFMail;
                }
            }

            return lcRetorno;
        }

        protected override bool _SendEmail(string tcFileName)
        {
            // With no electronic invoice file the CC list is empty; otherwise it holds the
            // company's e-invoice CC addresses from _EFEmailCo.
            return _SendEmail(tcFileName, String.IsNullOrEmpty(_FacturaElectronica) ? new List<String>() : _GetEmailsCCFacturaElectronicaEmpresa());
        }

        public override string _GetFileReportName(string tcNombre)
        {
            // Returns the name unchanged, without any report-specific decoration.
            return tcNombre;
        }

        protected override string _GetReportBase()
        {
            // Ticket format uses the ticket report; any other format uses the document's own base
            // report.
            if (!_FormatoTiket)
                return _Documento._ReportBase;
            else
                return _ReportTicket;
        }

        public override brinoria.ewbase.DocPrint _Clonar(brinoria.ewbase.DocPrint toDocPrint)
        {
            // Copies only the five layout and copy-mark options, and only when the target is a
            // DocPrintVentaFRA. Email state such as _FacturaElectronica is not carried over here.
            toDocPrint = base._Clonar(toDocPrint);

            if (toDocPrint is DocPrintVentaFRA)
            {
                ((DocPrintVentaFRA)toDocPrint)._FormatoTiket = this._FormatoTiket;
                ((DocPrintVentaFRA)toDocPrint)._Imprimir_Cabecera = this._Imprimir_Cabecera;
                ((DocPrintVentaFRA)toDocPrint)._Imprimir_Agrupado = this._Imprimir_Agrupado;
                ((DocPrintVentaFRA)toDocPrint)._Tipo_Agrupacion = this._Tipo_Agrupacion;
                ((DocPrintVentaFRA)toDocPrint)._ImprimirMarcaCopia = this._ImprimirMarcaCopia;
            }

            return toDocPrint;
        }

        /// <summary>
        /// Runs the chosen report action on _Ruta_Fichero and returns true unless the email step
        /// reports failure. Printing without a recipient, or with no output file on disk, still
        /// returns true.
        /// </summary>
        protected override bool _PrintNET()
        {
            bool lbRetorno = true;
            string lcFile;
            List<string> loListCC = new List<string>();

            brinoria.reports.Report loReport = _CrearReport();
            brinoria.reports.Report.ReportAction loAction = Obtener_accion();
            lcFile = _Ruta_Fichero;

            bool llIsTempFile = false;

            brinoria.interficies.IFileDialog365 loFileDialog = EW_GLOBAL.O365Factory._NewFileDialog();
            // When the file dialog recognises the target as a path it handles, output goes to a
            // local temp file with the same extension. Example: ".../FA12.pdf" becomes "<temp
            // name>.pdf". The target must contain a dot, because LastIndexOf returns -1 otherwise
            // and Substring throws.
            if (loFileDialog._IsPath(lcFile))
            {
                lcFile = Path.GetTempFileName() + lcFile.Substring(lcFile.LastIndexOf("."));
                llIsTempFile = true;
            }

            // The after-print event is hooked up before locking and running the action, so it is
            // in place for the preview or print that follows.
            _AsignarEventoImpresionVistaPreviaAfter(loAction, loReport);
            _Lock(loAction);
            loReport._ExecuteAction(ref lcFile, loAction, _Printer,
                                    Convert.ToInt16(_Numero_Copias),
                                    Convert.ToInt16(0),
                                    Convert.ToInt16(0),
                                    true);

            // The unlock is not in a finally block, so an exception from _ExecuteAction leaves the
            // action locked.
            _UnLock(loAction);

            // The temp file is copied back to the original target only for actions other than
            // preview, none, xls, pdf and html. For those five actions the output stays in the
            // local temp file.
            if (llIsTempFile && 
                loAction != brinoria.reports.Report.ReportAction.preview && 
                loAction != brinoria.reports.Report.ReportAction.none && 
                loAction != brinoria.reports.Report.ReportAction.xls && 
                loAction != brinoria.reports.Report.ReportAction.pdf && 
                loAction != brinoria.reports.Report.ReportAction.html)            
            {
                loFileDialog._UploadFile(lcFile, _Ruta_Fichero);
            }

            // SEND_MAIL: Envía mail
            if (!string.IsNullOrWhiteSpace(_Destinatario_Email))
            {
                // Si no existe documento se copia al cliente, no se envía...
                // Pero hay que seguir el proceso, porque hay que poner el envío en la impresión en cola de email !!!                
                if (File.Exists(lcFile))
                {
                    var lcListFiles = new List<string>() { lcFile };

                    // Attachments are the report output followed by any signed e-invoice files
                    // that exist on disk. Company CC addresses are added only in this case.
                    if (!String.IsNullOrWhiteSpace(_FacturaElectronica))
                    {    
                        lcListFiles.AddRange(_GetFilesFacturaE(_FacturaElectronica));

                        loListCC = _GetEmailsCCFacturaElectronicaEmpresa();
                    }

                    lbRetorno = _SendEmail(lcListFiles, loListCC);
                }
            }

            // Detaches this printer from the document after every run, whether or not the email
            // succeeded.
            _Documento._DocPrint = null;

            return lbRetorno;
        }

        /// <summary>
        /// Obtiene los ficheros de FacturaE
        /// </summary>
        /// <param name="tcFileFacturaE"></param>
        /// <returns></returns>
        List<String> _GetFilesFacturaE(string tcFileFacturaE)
        {
            // Returns only files that exist, so the list can be empty. The parameter is checked
            // only for emptiness; the path is built from _FacturaElectronica, which _EFactura sets
            // to the file name of that same signed file.
            var loListFiles = new List<String>();

            // Comprovación de si debe usar más de una Factura Electrónica para enviarlas al cliente
            if (!String.IsNullOrEmpty(tcFileFacturaE) && _Documento is obveVanFRA)
            {
                var toFactura = (obveVanFRA)_Documento;
                string lcFacturaEFile = Path.Combine(brinoria.functions.FUNCTIONS._Consultar_Ruta_Factura_Electronica(false), _FacturaElectronica);

                if (File.Exists(lcFacturaEFile))
                {                    
                    loListFiles.Add(lcFacturaEFile);
                }

                // Si la empresa tiene marca xsig, se comprueba la existencia del archivo y se adjunta en caso de serlo.
                if (toFactura._DatosFraElectronicaDoc?._EXsig == true || (toFactura._DatosFraElectronicaDoc == null && _Empresa._EXsig))
                {
                    // Replace swaps every "xml" in the full path, e.g. "...\FA1.xml" becomes
                    // "...\FA1.xsig", so a folder name containing "xml" would also change.
                    string lcFicheroFacturaeXSig = lcFacturaEFile.Replace("xml", "xsig");
                    if (File.Exists(lcFicheroFacturaeXSig))
                    {
                        loListFiles.Add(lcFicheroFacturaeXSig);
                    }
                }
            }

            return loListFiles;
        }

        /// <summary>
        /// Without the _lSage50 flag, the company's ticket or invoice report is used, and a
        /// non-empty report set on the document's language overrides it. Example: company _Factuven
        /// "F1" and language "EN" with _Factuven "F2" gives "F2". If everything is empty, the
        /// ticket report or the document's base report is used, and the result is trimmed.
        /// </summary>
        protected override string _GetReportName()
        {
            string tcRetorno = "";

            if (_lSage50)
            {
                tcRetorno = _GetReportNameByTemplates((_FormatoTiket ? enumerations.TiposReport.Ticket : enumerations.TiposReport.Factuven));
            }
            else
            {
            tcRetorno = _FormatoTiket ? _Empresa._Ticket : _Empresa._Factuven;

            if (!String.IsNullOrEmpty(_Idioma))
            {
                brinoria.cliente.Idiomas objIdioma = new brinoria.cliente.Idiomas();
                objIdioma._Codigo = _Idioma;
                objIdioma._Load();

                if (_FormatoTiket)
                {
                    if (!String.IsNullOrEmpty(objIdioma._Ticket))
                        tcRetorno = objIdioma._Ticket;
                }
                else
                    if (!String.IsNullOrEmpty(objIdioma._Factuven))
                    tcRetorno = objIdioma._Factuven;
            }
            }

            if (String.IsNullOrEmpty(tcRetorno))
            {
                tcRetorno = _FormatoTiket ? _ReportTicket : (_Documento != null ? _Documento._ReportBase : "");
            }

            return tcRetorno.Trim();
        }

        // Mostrar la pantalla de configuración de impresión / envío de email...
        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            if (_ImpresionNormalMultiple == enumerations.ImpresionNormalMultiple.Normal)
                return base._Show_Print(tnAbrirEn);
            else
            {
                frmOpcionesImpresion loOpcionesImpresion = new frmOpcionesImpresion((ewDocPrintFraProcesos)this);
                return loOpcionesImpresion.ShowDialog() == DialogResult.OK;
            }
        }        
        
        /// <summary>
        /// Impresión Factura electrónica NET
        /// </summary>
        /// <param name="toDatosFraElectronica"></param>
        public void _EFactura(DatosFraE toDatosFraElectronica)
        {
            // Does nothing unless company e-invoicing is on and the document is an invoice. A
            // clone of the given data is attached to the invoice and saved, so the caller's object
            // is never linked to it.
            if (EW_GLOBAL._Empresa._EFactura && _Documento is obveVanFRA)
            {
                var loFact = (obveVanFRA)_Documento;
                DatosFraE loDatoFrae = new DatosFraE();
                loDatoFrae = toDatosFraElectronica._Clonar();
                loDatoFrae._Documento = loFact;
                loFact._DatosFraElectronicaDoc = loDatoFrae;

                // Guardamos los datos de FacturaE en la factura que se está imprimiendo para tenerlo de forma rápida y no volverlos a crear
                loFact._DatosFraElectronicaDoc._Save();

                // Añadimos los centros administrativos en la factura
                if (toDatosFraElectronica._CentrosAdministrativosFactura == null && toDatosFraElectronica._CentrosAdministrativosCliente != null)
                {
                    var loCentrosAd = toDatosFraElectronica._CentrosAdministrativosCliente._Items
                        .Where(f => f.Fila_Plena()).ToList();
                    loFact._CentrosAdministrativos._Delete();
                    loFact._CentrosAdministrativos._Items.Clear();
                    loCentrosAd.ForEach(f => loFact._CentrosAdministrativos._NewItem()._Clonar(f));
                    loFact._CentrosAdministrativos._CargarRegistrosCliente = false;
                    loFact._CentrosAdministrativos._Save(false);
                }

                // Saves invoice-level centres if present, then signs and sends through the shared
                // overload.
                loFact._DatosFraElectronicaDoc._CentrosAdministrativosFactura?._Save(false);
                _EFactura(loFact);
            }
        }

        /// <summary>
        /// Impresión Factura electrónica profit
        /// </summary>
        public void _EFactura()
        {
            // Reuses electronic-invoice data already stored on the invoice. The invoice-level
            // check is repeated inside the overload.
            if (EW_GLOBAL._Empresa._EFactura && _Documento is obveVanFRA)
            {
                _EFactura((obveVanFRA)_Documento);
            }
        }

        /// <summary>
        /// Impresión Factura electrónica profit
        /// </summary>
        /// <param name="toFact"></param>
        void _EFactura(obveVanFRA toFact)
        {
            // Nothing happens when the invoice has no e-invoice data. A signing failure only shows
            // a warning, and signing without the email flag produces the file without sending it.
            bool llRetorno = true;
            string cFile;
            DatosFraE loDatosFraElectronica = null;

            if (EW_GLOBAL._Empresa._EFactura && _Documento is obveVanFRA)
            {
                // Creamos factura electrónica
                loDatosFraElectronica = toFact._DatosFraElectronicaDoc;
                if(loDatosFraElectronica != null)
                {
                    // The returned value is the signed file's path; an empty value means signing
                    // failed.
                    cFile = toFact._FirmarFactura(false);
                    if (!string.IsNullOrEmpty(cFile))
                    {
                        if (loDatosFraElectronica._EnviarFraElectrEmail)
                        {
                            _Destinatario_Email = loDatosFraElectronica._EmailDestino;
                        
                            // Asignamos el fichero de la e_factura que vamos a enviar en el email 
                            _FacturaElectronica = Path.GetFileName(cFile);
                            _EmailAut = loDatosFraElectronica._EnvioAutomaticoEMail;
                            _PlantillaComunicado = loDatosFraElectronica._PlantillaComunicados;
                            
                            #region Preparamos la impresión de la factura en formato Adjunto Pdf, Xls, Htm o Xml dependiendo de los datos

                            // Starts false so that a failed ValidatePrinting leaves the invoice
                            // unmarked.
                            if (loDatosFraElectronica._AdjuntarPdfXlsHtmlXmlEnEmail)
                            {
                                llRetorno = false;
                                if (ValidatePrinting())
                                {
                                    _Exportar = true;

                                    string cSubfolder = String.Empty;

                                    // Any format other than HTML, Excel or XML is treated as PDF,
                                    // here and in the extension switch below.
                                    switch (loDatosFraElectronica._FormatoFicheroFraAdjuntar)
                                    {
                                        case ewTiposExportacion.HTML:
                                            cSubfolder = "Html";
                                            break;
                                        case ewTiposExportacion.Excel:
                                            cSubfolder = "Excel";
                                            break;
                                        case ewTiposExportacion.XML:
                                            cSubfolder = "Xml";
                                            break;
                                        default:
                                            cSubfolder = "Pdf";
                                            break;
                                    }

                                    // Montamos ruta completa, incluido el fichero y extensión. En Documento28 no se informa el _Ruta_Fichero. CUIDADOOO!
                                    if (String.IsNullOrEmpty(_Ruta_Fichero))
                                        _Ruta_Fichero = Path.Combine(EW_GLOBAL._Ruta_Exportacion_Docs(), cSubfolder,
                                            "FA" + toFact._Cabecera._Factura.Replace(" ", "").Replace("/", "_"));

                                    switch (loDatosFraElectronica._FormatoFicheroFraAdjuntar)
                                    {
                                        case ewTiposExportacion.HTML:
                                            _Formato_exportacion = brinoria.ewbase.DocPrint.eFormato_exportacion.Html;
                                            _Ruta_Fichero += ".html";
                                            break;
                                        case ewTiposExportacion.Excel:
                                            _Formato_exportacion = brinoria.ewbase.DocPrint.eFormato_exportacion.Excel_xlsx;
                                            _Ruta_Fichero += ".xlsx";
                                            break;
                                        case ewTiposExportacion.XML:
                                            _Formato_exportacion = brinoria.ewbase.DocPrint.eFormato_exportacion.Xml;
                                            _Ruta_Fichero += ".xml";
                                            break;
                                        default:
                                            _Formato_exportacion = brinoria.ewbase.DocPrint.eFormato_exportacion.Pdf;
                                            _Ruta_Fichero += ".pdf";
                                            break;
                                    }

                                    // Creates the target folder first so the export does not fail
                                    // on a missing subfolder.
                                    if (!String.IsNullOrWhiteSpace(_Ruta_Fichero))
                                    {
                                        var cDirectory = Path.GetDirectoryName(_Ruta_Fichero);
                                        if (!Directory.Exists(cDirectory))
                                        {
                                            Directory.CreateDirectory(cDirectory);
                                        }
                                    }

                                    llRetorno = _Print();
                                }
                                else if (!String.IsNullOrEmpty(_ErrorMessage))
                                {
                                    brinoria.functions.FUNCTIONS._MessageBox(_ErrorMessage, "Factura electrónica",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                }
                            }
                            #endregion
                            else
                            {
                                // Without an attachment, only the signed XML (and XSIG when
                                // flagged) is emailed, with the company CC addresses.
                                llRetorno = _SendEmail(_GetFilesFacturaE(cFile), _GetEmailsCCFacturaElectronicaEmpresa());
                            }

                            // The document is marked as printed only if the print or send
                            // succeeded. If validation fails, the document is not marked.
                            if (loDatosFraElectronica._MarcarDocumentoImpreso && llRetorno)
                                toFact._Printed();
                        }
                    }
                    else
                    {
                        // Prefers the invoice's own error text and falls back to a generic
                        // message.
                        if (!String.IsNullOrEmpty(toFact._Mensaje_Error))
                        {
                            brinoria.functions.FUNCTIONS._MessageBox(toFact._Mensaje_Error, "Factura electrónica",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            brinoria.functions.FUNCTIONS._MessageBox("Se ha producido un error al crear la factura electrónica.", "Factura electrónica",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                    }                    
                }
            }
        }

        #region Funciones para las cuentas de correo por defecto Factura Electronica

        /// <summary>
        /// Busca los emails del CC de la tabla de empresa y los devuelve en una lista
        /// </summary>
        /// <returns></returns>
        List<string> _GetEmailsCCFacturaElectronicaEmpresa()
        {
            // Returns an empty list when _EFEmailCo is empty. Otherwise the value is split on ';'
            // without trimming, so "a@x;b@y;" yields three entries, the last one empty.
            List<String> tlstListaEmails = new List<String>();

            if (!String.IsNullOrEmpty(EW_GLOBAL._Empresa._EFEmailCo))
            {
                tlstListaEmails = new List<String>(EW_GLOBAL._Empresa._EFEmailCo.Split(';'));
            }

            return tlstListaEmails;
        }

        #endregion
    }
}
