/*
 * Prints sales documents by choosing a report name, a print engine and per-print options for the
 * document it holds. _Print picks either the .NET report path or the document's own VFP printing,
 * based on the _lSage50 and _lTorbetro flags and the company's settings. _GetReportName resolves
 * the report file from report templates, company settings or the customer language, and falls back
 * to a base report. The print options set through the properties are passed into the report
 * parameters by _Configurar_obtencion_filtros and copied by _Clonar. In multiple-print mode, the
 * extra options control adds invoiced or invoiceable filters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using brinoria.reports;
using brinoria.enumerations;
using System.Diagnostics.CodeAnalysis;
using brinoria.docsven.UserControls;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.cliente;
using brinoria.empresa;
using brinoria.docventatpv;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase dedicada a la Impresión de obveVan
    /// </summary>
    public class DocPrintVenta : ewbase.DocPrint
    {      
        /// <summary>
        /// Cached template set, read only through _ReportTemplates, which rebuilds it when the
        /// language or the company changes.
        /// </summary>
        private ReportTemplates _oTemplates;

        public enum TipoImpresionReport: int { SinConfigurar = 0, Ticket = 1, Albaran = 2, Factura = 3, Proforma = 4,
            // Written from their callers in 024 (Negocio/Documentos/ExtensionBaseAlbaran.cs)
            COMPLETE }
        /// <summary>
        /// Defaults to Albaran (2), so a new instance prints as a delivery note unless Ticket is
        /// chosen.
        /// </summary>
        private int _nTipo_Report = Convert.ToInt32(TipoImpresionReport.Albaran);
        private Boolean _lProforma = false;
        private Boolean _lImprimir_Series = false;
        private Boolean _lImprimir_Lotes = false;
        private Boolean _lAgrupar_Articulo = false;
        private bool _lImprimir_Cuenta_Bancaria_Desencriptada = false;
        public virtual string _ReportTicket { get { return "TICKET"; } }
        public bool _Proforma
        {
            get { return _lProforma; }
            set { _lProforma = value; }
        }
        public int _Tipo_Report
        {
            get { return _nTipo_Report; }
            set { _nTipo_Report = value; }
        }
        public bool _Imprimir_Series
        {
            get { return  _lImprimir_Series; }
            set { _lImprimir_Series = value; }
        }
        public bool _Imprimir_Lotes
        {
            get { return _lImprimir_Lotes; }
            set { _lImprimir_Lotes = value; }
        }
        public bool _Agrupar_Articulo
        {
            get { return _lAgrupar_Articulo; }
            set { _lAgrupar_Articulo = value; }
        }
        public bool _Imprimir_Cuenta_Bancaria_Desencriptada
        {
            get { return _lImprimir_Cuenta_Bancaria_Desencriptada; }
            set { _lImprimir_Cuenta_Bancaria_Desencriptada = value; }
        }

        /// <summary>
        /// True only when the global wl_divisaventa variable and the base setting are both true.
        /// </summary>
        public override bool _DivisaActiva
        {
            get
            {
                return (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"))) && (base._DivisaActiva);
            }
        }
        [ExcludeFromCodeCoverage]
        public override List<interficies.CampoOrdenacion> _CamposOrdenacion
        {
            get
            {
                // Built lazily on first read: a default-constructed entry first, then the
                // descripcion and ubica sort fields. A set replaces the whole list.
                if (_oCamposOrdenacion == null)
                {
                    _oCamposOrdenacion = new List<interficies.CampoOrdenacion>();
                    _oCamposOrdenacion.Add(new interficies.CampoOrdenacion());
                    _oCamposOrdenacion.Add(new interficies.CampoOrdenacion("descripcion", "Definición"));
                    _oCamposOrdenacion.Add(new interficies.CampoOrdenacion("ubica", "Localización"));
                }
                return _oCamposOrdenacion;
            }
            set
            {
                _oCamposOrdenacion = value;
            }
        }
        private brinoria.ewbase.ReportTemplates _ReportTemplates
        {
            get
            {
                // Rebuilds the cache when there is none or when its language or company code
                // differs from the current ones. This stops templates for one company or language
                // being used for another.
                if ((_oTemplates == null) || (_oTemplates._Idioma != _Idioma) || (_oTemplates._Empresa != EW_GLOBAL._Empresa._Codigo))
                {
                    // With no language, templates are loaded for the company alone.
                    _oTemplates = string.IsNullOrEmpty(_Idioma) ? new ReportTemplates(EW_GLOBAL._Empresa._Codigo) : new ReportTemplates(EW_GLOBAL._Empresa._Codigo,_Idioma);
                }
                return _oTemplates;
            }
        }

        protected string _GetReportNameByTemplates(TiposReport toTipo)
        {
            string tcNombreReport = string.Empty;
            // When no template is chosen yet, the default for the given type is looked up and
            // stored in _Template, so later calls take the else branch. If the default is blank,
            // the result is empty and the lookup is tried again on the next call.
            if (string.IsNullOrEmpty(_Template))
            {
                _Template = _ReportTemplates._GetPredet(Convert.ToInt32(toTipo));
                if (!string.IsNullOrWhiteSpace(_Template))
                {
                    var oTemplate = _ReportTemplates._GetTemplate(_Template);
                    tcNombreReport = Convert.ToString(oTemplate["FICHERO"]);
                }
            }
            else
            {
                // An explicit template code is resolved through a fresh ReportTemplate built on
                // the current configuration, and its _Fichero is returned.
                ReportTemplate oTemplate = new ReportTemplate(_ReportTemplates._ConfigReportTemplates);
                oTemplate._Codigo = _Template;
                tcNombreReport = oTemplate._Fichero;
            }
            return tcNombreReport;
        }
        public override System.Windows.Forms.UserControl _UserControlAdicional
        {
            get
            {
                // Created lazily. _ObtenerConfigurarionOpcionesImpresionMultiple reads its _Tipo
                // when it is still this control type.
                if (_oUserControlAdicional == null)
                {
                    _oUserControlAdicional = new OpcionesImpresionMasivaAlbaran();
                }

                return _oUserControlAdicional;
            }
            set
            {
                _oUserControlAdicional = value;
            }
        }

        #region Constructores
        public DocPrintVenta()
        {
            // The "one mail per customer" setting comes from the global wl_envmailcl variable for
            // every instance.
            _UnMailCliente = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_envmailcl"));
        }
        public DocPrintVenta(interficies.IDocumentoImprimible toDocumento)
        {
            _Documento = toDocumento;
            _UnMailCliente = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_envmailcl"));
        }
        #endregion

        public override Report _CrearReport()
        {
            Report oReport = base._CrearReport();
            // The copy mark is enabled only for non-ticket prints of obveVanTPV, obveVanDEPOSITO,
            // obveVanPRESUP or obveVanPED documents. For example, a Ticket print of an obveVanTPV
            // leaves it false.
            oReport._UsaEsCopia = _Tipo_Report != Convert.ToInt32(TipoImpresionReport.Ticket) && _Documento != null &&( _Documento is obveVanTPV || _Documento is obveVanDEPOSITO || _Documento is obveVanPRESUP || _Documento is obveVanPED);
            return oReport;
        }
        public Boolean _ImprimirMarcaCopia { get; set; } = true;
        public override ewbase.DocPrint _Clonar(ewbase.DocPrint toDocPrint)
        {
            // The base clone runs first. The sales-specific options are copied only when the
            // target is a DocPrintVenta.
            toDocPrint = base._Clonar(toDocPrint);
            if (toDocPrint is DocPrintVenta)
            {
                ((DocPrintVenta)toDocPrint)._Agrupar_Articulo = this._Agrupar_Articulo;
                ((DocPrintVenta)toDocPrint)._Imprimir_Lotes = this._Imprimir_Lotes;
                ((DocPrintVenta)toDocPrint)._Imprimir_Series = this._Imprimir_Series;
                ((DocPrintVenta)toDocPrint)._Tipo_Report = this._Tipo_Report;
                ((DocPrintVenta)toDocPrint)._Proforma = this._Proforma;
                ((DocPrintVenta)toDocPrint)._Imprimir_Cuenta_Bancaria_Desencriptada = this._Imprimir_Cuenta_Bancaria_Desencriptada;
             
            }
            return toDocPrint;
        }
        public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
        {
            // Runs only in Multiple mode. Each call appends a filter and does not replace one.
            if (this._ImpresionNormalMultiple == ImpresionNormalMultiple.Multiple)
            {
                if (_oUserControlAdicional is OpcionesImpresionMasivaAlbaran)
                {
                    // _Tipo 2 adds the Facturados filter with true and 3 adds the Facturables
                    // filter with false. Any other value adds no filter.
                    switch (((OpcionesImpresionMasivaAlbaran)_oUserControlAdicional)._Tipo)
                    {
                        // FACTURADOS
                        case 2:
                            _FiltrosDocumentosImpresion.Add(new FiltroImpresion(TipoFiltroImpresion.Facturados, true));
                            break;
                        // FACTURABLES
                        case 3:
                            _FiltrosDocumentosImpresion.Add(new FiltroImpresion(TipoFiltroImpresion.Facturables, false));
                            break;
                    }
                }

            }
        }
        public override Boolean _Print()
        {
            // Sage50 always prints through .NET. Torbetro prints through .NET only when the
            // document's company has _ImprimirSageReports set. Every other case falls through to
            // VFP printing.
            if (_lSage50)
            {
                return _PrintNET();
            }

            if (_lTorbetro)
            {
                Empresa oEmpresa = null;
                // The company already loaded globally is reused. Any other company code is loaded
                // into a new Empresa.
                if(Empresa._EsLaEmpresaActual(_Documento._Empresa))
                {
                    oEmpresa = EW_GLOBAL._Empresa;
                }
                else
                {
                    oEmpresa = new Empresa(_Documento._Empresa);
                }
                if (oEmpresa._ImprimirSageReports)
                {
                    return _PrintNET();
                }                   
            }

            return _PrintVFP();
        }
        public override string _GetFileReportName(string tcNombre)
        {
            //ALB-> FAC
            if (tcNombre.StartsWith("FA") || tcNombre.StartsWith("TI"))
            {
                tcNombre = string.Format("AL{0}", tcNombre.Substring(2));
            }
            return tcNombre;
        }
        protected virtual Boolean _PrintVFP()
        {
            // Returns false when the document does not implement IDocumentoImprimibleVFP.
            Boolean lReturn = false;
            if (_Documento is IDocumentoImprimibleVFP)
            {
                lReturn = ((IDocumentoImprimibleVFP)_Documento)._PrintVFP();
            }
            return lReturn;
        }
        protected override Boolean _PrintNET()
        {
            string pathImagenTemp = "";
            bool lCarpetaRenombrada = false;
            // Escaneo de la firma al formato .jpg correspondiente para poderse pintar en la impresión del documento de venta
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fdigital")) && _Documento is obveVanTPV)
            {
                EscaneoFirma_ePad oTomaFirma = new EscaneoFirma_ePad();
                if (oTomaFirma._Activat)
                {
                    oTomaFirma._Documento = (obveVanTPV)_Documento;
                    string tcFirma = oTomaFirma._Te_Firma("");
                    FilterReportBase oFirma = _Report._Filtros.Find(f => f._Key == "wc_Firma");
                    if(oFirma != null)
                    {
                        // The wc_Firma filter is cleared before any signature image is set, so a
                        // value from an earlier print does not carry over.
                        oFirma._Value = "";
                    }                    
                    if (!string.IsNullOrWhiteSpace(tcFirma))
                    {
                        string tcPathInicio = EW_GLOBAL._GetVariable("wc_pathinicio").ToString();
                        string tcImagenRuta = Path.GetFileNameWithoutExtension(tcFirma);

                        // The target is a .jpg with the signature file's base name, placed in the
                        // Temp folder under wc_pathinicio.
                        pathImagenTemp = Path.ChangeExtension(Path.Combine(tcPathInicio, "Temp\\") + Path.GetFileNameWithoutExtension(tcFirma), ".jpg");
                        // The last ten characters of the signature file's base name are passed as
                        // the code for _Desencriptar. For example, a 14-character name gives
                        // characters 4 to 13.
                        string tcCodigo = tcImagenRuta.Substring(tcImagenRuta.Length - 10);
                        // lCarpetaRenombrada is set to the negation of _Desencriptar's result.
                        // Only when _Desencriptar returns false does an existing image become the
                        // wc_Firma value.
                        if (lCarpetaRenombrada = !oTomaFirma._Desencriptar(tcFirma, tcCodigo, pathImagenTemp))
                        {
                            if (oFirma != null && File.Exists(pathImagenTemp))
                            {
                                oFirma._Value = pathImagenTemp;
                            }
                        }
                        
                    }
                }
            }
            // The temporary image must stay on disk until the base print finishes. After that it
            // is deleted only when lCarpetaRenombrada was set.
            bool lPrintNET = base._PrintNET();
            if (lCarpetaRenombrada) {
                if (File.Exists(pathImagenTemp))
                    File.Delete(pathImagenTemp);
            }
           

            return lPrintNET;
        }
        protected override void _Configurar_obtencion_filtros(ref Dictionary<string, object> tdicParametrosReport)
        {
            // Dictionary.Add throws if a key already exists, so the dictionary passed in must not
            // already hold any of these keys.
            tdicParametrosReport.Add("_Valorado", _Valorado);
            tdicParametrosReport.Add("_IVA_Desglosado", _IVA_Desglosado);
            tdicParametrosReport.Add("_Agrupar_Articulo", _Agrupar_Articulo);
            tdicParametrosReport.Add("_Imprimir_Series", _Imprimir_Series);
            tdicParametrosReport.Add("_Imprimir_Lotes", _Imprimir_Lotes);
            tdicParametrosReport.Add("_Tipo_Report", _Tipo_Report);
            tdicParametrosReport.Add("_Proforma", _Proforma);
            tdicParametrosReport.Add("_Idioma", _Idioma);
            tdicParametrosReport.Add("_ImprimirMarcaCopia", _ImprimirMarcaCopia);
            tdicParametrosReport.Add("_Imprimir_Cuenta_Bancaria_Desencriptada", _Imprimir_Cuenta_Bancaria_Desencriptada);
        }
        protected override string _GetReportName()
        {
            TipoImpresionReport toTipoImpresiones = TipoImpresionReport.Albaran; 
            string _lcNombreReport = "";

            if (_lSage50)
            {

                // For Sage50, any non-ticket type is treated as Factura, which selects the Albaven
                // template type.
                toTipoImpresiones = _Tipo_Report == Convert.ToInt32(TipoImpresionReport.Ticket) ? TipoImpresionReport.Ticket : TipoImpresionReport.Factura;
                _lcNombreReport = _GetReportNameByTemplates( toTipoImpresiones == TipoImpresionReport.Ticket? TiposReport.Ticket: TiposReport.Albaven);
            }
            else
            {
                // Without Sage50, the company's ticket or delivery-note report is used, and the
                // customer language's report overrides it when that is not blank.
                _lcNombreReport = _Tipo_Report == Convert.ToInt32(TipoImpresionReport.Ticket) ? _Empresa._Ticket : _Empresa._Albaven;

                if (!string.IsNullOrEmpty(_Idioma))
                {
                    brinoria.cliente.Idiomas _oIdioma = new Idiomas();
                    _oIdioma._Codigo = _Idioma;
                    _oIdioma._Load();
                    if (_Tipo_Report == Convert.ToInt32(TipoImpresionReport.Ticket))
                    {
                        if (!string.IsNullOrEmpty(_oIdioma._Ticket))
                        {
                            _lcNombreReport = _oIdioma._Ticket;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_oIdioma._Albaven))
                        {
                            _lcNombreReport = _oIdioma._Albaven;
                        }
                    }
                }
            }

            // If nothing was resolved, a ticket falls back to _ReportTicket ("TICKET" unless
            // overridden). Any other type falls back to the document's _ReportBase, or to empty
            // when there is no document.
            if (string.IsNullOrEmpty(_lcNombreReport))
            {
                _lcNombreReport = _Tipo_Report == Convert.ToInt32(TipoImpresionReport.Ticket) ? this._ReportTicket : (_Documento != null ? _Documento._ReportBase : "");
            }

            // Trimmed so names with padding spaces match the report file.
            return _lcNombreReport.Trim();
        }
        protected override string _GetReportBase()
        {
            // Unlike _GetReportName, this reads _Documento._ReportBase directly for non-ticket
            // types.
            return _Tipo_Report != Convert.ToInt32(TipoImpresionReport.Ticket) ? _Documento._ReportBase : _ReportTicket;
        }
        public override Boolean _Show_Print(int tnAbrirEn = 1)
        {
            Boolean lReturn = false;
            // Printing is delegated to the document. Afterwards the document's _DocPrint reference
            // is cleared.
            lReturn = _Documento._Show_Print(tnAbrirEn);
            if (_Documento != null)
            {
                _Documento._DocPrint = null;
            }
            return lReturn;
        }
        public DocPrintVenta _Clonar()
        {
            // Returns a new instance built by the parameterless constructor. No option of this
            // instance is copied.
            DocPrintVenta oVenta = new DocPrintVenta();
            
            return oVenta;
        }

        protected override bool ValidatePrinting()
        {
            // When base validation fails with a missing-report-file message, a hint is appended.
            // It points to the company report settings, or to the language settings when _Idioma
            // is set.
            if (!base.ValidatePrinting() && _ErrorMessage.Contains("el fichero del report"))
            {
                string tcIdiomaAviso = string.IsNullOrWhiteSpace(_Idioma) ? "empresa" : "idioma";
                this._ErrorMessage = this._ErrorMessage + Environment.NewLine + Environment.NewLine + "Revise la configuración de los reports del mantenimiento de " + tcIdiomaAviso + ".";
            }
            // The result depends only on whether _ErrorMessage ends up blank, not directly on the
            // base result.
            return string.IsNullOrWhiteSpace(this._ErrorMessage);
        }
    }
}
