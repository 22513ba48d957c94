/*
 * Drives printing and report data for a service document. _Show_Print shows a report-action dialog
 * and copies the user's choices into the DocPrintService. It maps the chosen action to an export
 * format, then either saves the report settings for a normal print or hands the document to a
 * label manager. The report engine then pulls two things through the overrides: a DataTable of
 * material lines, or for labels a single row built from the filter values, and a dictionary of
 * header values. That dictionary is gathered from this document and from the customer, technician,
 * company, agency, warranty, state and service-type records. The email wrappers route through
 * EnviarEmail with a recipient kind and code. The private check method validates the recipient
 * before sending, and _Printed sets the IMPRESO flag in the database once per instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;

using gardenix.services.Negocio.Clases;
using gardenix.services.Visual.UserControls;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.reports;
using brinoria.usuario;
using gardenix.services.Negocio.Mantes;
using brinoria.@global;
using brinoria.db;

namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
        /// <summary>
        /// Returns true only when the dialog is accepted, the report still has rows and the
        /// selector is not in label mode. Label printing, cancelling, a missing _ReportBase and
        /// empty data all return false after warning where needed, and every exit first clears
        /// _oDocPrint.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            DocPrintService _CT_DocPrintServices = (DocPrintService)_DocPrint as DocPrintService;
            

            _CT_DocPrintServices._Path = _NombreAddon;
            Report _Report = _CT_DocPrintServices._Report;
            

            // Both locals start empty. The document name is filled from the preview title below,
            // while lcImpresora stays empty and that empty value is what gets saved with the
            // settings.
            string lcDocumentName = "";
            string lcImpresora = "";
            short lnAction;
            

            frmReportAction _Frm;

            lnAction = 99;
            if ((!string.IsNullOrEmpty(this._ReportBase)) && (_Report._ReportData != null) && _Report._ReportData.Rows.Count > 0)
            {
                _Frm = new frmReportAction();
                _Frm._Tipo = lnAction;

                // lcDocumentName is always empty at this point, so it takes _ReportTitlePreview;
                // the IsNullOrWhiteSpace test already covers the IsNullOrEmpty one.
                if (string.IsNullOrEmpty(lcDocumentName) || string.IsNullOrWhiteSpace(lcDocumentName))
                    lcDocumentName = _ReportTitlePreview;
                lcDocumentName = lcDocumentName.Trim();
                // A bare title, a name without a backslash, or a path whose folder does not exist
                // is placed on the user's desktop. For example, a title of "Servicio" becomes the
                // desktop folder plus "\Servicio".
                if (lcDocumentName == _ReportTitlePreview || !lcDocumentName.Contains("\\") || (lcDocumentName.Contains("\\") && !System.IO.Directory.Exists(lcDocumentName.Substring(0, lcDocumentName.LastIndexOf("\\")))))
                    lcDocumentName = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory), lcDocumentName);
                _Frm._ReportBase = this._ReportBase;
                _Frm._Nombre = _ReportTitlePreview;
                _Frm._CargaValoresSageReports = true;
                // This same control is cast to DocumentSelectorService after the dialog closes, so
                // it must be the selector that holds the print type, report type, language and
                // template.
                _Frm._UserControlAdicional = _CT_DocPrintServices._UserControlAdicional; // para conservar las opciones
                _Frm._FilePath = lcDocumentName;
                _Frm._Printer = lcImpresora;
                _Frm._ShowEditMode = false;
                _Frm._MostrarExportacionCSV = false;
                // The export option is offered only when the print service is in Normal mode, not
                // label mode.
                _Frm._ShowExport = (_CT_DocPrintServices._TipoImpresion == DocPrintService.TipoImpresion.Normal);

                _Frm._ShowDialog();

                if (_Frm.DialogResult == DialogResult.OK)
                {
                    if (_Report._ReportData.Rows.Count > 0)
                    {
                        // The dialog's path is copied into both the service and lcDocumentName, so
                        // the settings saved below record the path the user finally chose.
                        _CT_DocPrintServices._Vista_Preliminar = (_Frm._Action == Report.ReportAction.preview);
                        lcDocumentName = _CT_DocPrintServices._Ruta_Fichero = _Frm._FilePath;
                        _CT_DocPrintServices._Numero_Copias = Convert.ToInt32(_Frm._PrinterCopies);
                        // This comes out true only when the dialog is not in edit mode and the
                        // action is none of preview, xlsx, pdf, prn or Export. In practice that
                        // leaves the dialog's other export formats (html, txt, xml, csv).
                        _CT_DocPrintServices._Exportar = !_Frm._EditMode & (_Frm._Action != Report.ReportAction.preview & _Frm._Action != Report.ReportAction.xlsx & _Frm._Action != Report.ReportAction.pdf & _Frm._Action != Report.ReportAction.prn) & _Frm._Action != Report.ReportAction.Export;
                        _CT_DocPrintServices._EditMode = _Frm._EditMode;
                        _CT_DocPrintServices._FieldRandomBackColor = _Frm._FieldRandomBackColor;
                        // Ninguno is the starting value. It is what prn keeps, since that case
                        // assigns nothing.
                        DocPrint.eFormato_exportacion _Formato_Exportación = DocPrint.eFormato_exportacion.Ninguno;
                        
                        // xlsx maps to Excel_xlsx. pdf, Mail and any action not listed map to Pdf,
                        // preview maps to txt, and Export and Word map to Ninguno.
                        switch (_Frm._Action)
                        {
                            case Report.ReportAction.xlsx:
                                _Formato_Exportación = DocPrint.eFormato_exportacion.Excel_xlsx;
                                break;
                            case Report.ReportAction.Export:
                                // The core has no export or Word format: the export goes by _Exportar and the dialog, like paper.
                                _Formato_Exportación = DocPrint.eFormato_exportacion.Ninguno;
                                break;
                            case Report.ReportAction.pdf:
                                _Formato_Exportación = DocPrint.eFormato_exportacion.Pdf;
                                break;
                            case Report.ReportAction.prn: // Si es directa a impresora la mantengo en Papel
                                 break;
                            case Report.ReportAction.preview:
                                _Formato_Exportación = DocPrint.eFormato_exportacion.txt;
                                break;
                            case Report.ReportAction.Word:
                                _Formato_Exportación = DocPrint.eFormato_exportacion.Ninguno;
                                break;
                            case Report.ReportAction.Mail:// Si es EMAIL lo dejo en PDF que es lo que pasará finalmente cuando llegué a imprimir()
                                _Formato_Exportación = DocPrint.eFormato_exportacion.Pdf;
                                break;
                            default:
                                _Formato_Exportación = DocPrint.eFormato_exportacion.Pdf;
                                break;
                        }

                        // The same enum value is saved as a number through Convert.ToInt16 in the
                        // Normal branch.
                        _CT_DocPrintServices._Formato_exportacion = _Formato_Exportación;
                        int lnReportCode;
                        DocumentSelectorService _sel = (DocumentSelectorService)_Frm._UserControlAdicional;

                        // A print type other than Normal or Etiquetas skips both branches and
                        // still reaches the true return without saving settings.
                        switch (_sel._TipoImpresion)
                        {
                            // The report type, language and template are assigned before
                            // _GetReportFileName is called, and its result is both stored as
                            // _ReportFile and saved per user under "SERVICES". The saved record
                            // also holds the report code, format number, path, printer, language
                            // and the template converted to int.
                            case DocPrintService.TipoImpresion.Normal:
                                _CT_DocPrintServices._TipoReport = _sel._TipoReport;
                                lnReportCode = _sel._TipoReport._Codigo;
                                _CT_DocPrintServices._Idioma = _sel._CodigoIdioma;
                                _CT_DocPrintServices._Template = _sel._Template;
                                string _Template = _CT_DocPrintServices._GetReportFileName();
                                _CT_DocPrintServices._ReportFile = _Template;
                                _CT_DocPrintServices._Printer = _Frm._Printer;
                                Usuario._This.SageReportSaveByTemplate("SERVICES", lnReportCode, _Template, Convert.ToInt16(_Formato_Exportación), lcDocumentName, lcImpresora, _CT_DocPrintServices._Idioma, Convert.ToInt32(_CT_DocPrintServices._Template));
                                _CT_DocPrintServices._UserControlAdicional = null; //eliminamos los settings y no se usan y luego se duplican para nada
                                // The report reads its table name from the print service's
                                // _ReportBase.
                                _Report._TableName = _CT_DocPrintServices._ReportBase;
                                break;
                            case DocPrintService.TipoImpresion.Etiquetas:
                                {
                                    var lblManager = _sel._LabelsManager;
                                    // The "bultos" label type is compared case-insensitively. With
                                    // _Bultos at zero nothing is printed and only a warning is
                                    // shown, because the data method would produce no rows for
                                    // that type.
                                    if ((lblManager._TypeLabel.ToLower() == "bultos") && _Bultos == 0)
                                    {
                                        FUNCTIONS._MessageBox("El documento no tiene bultos informados.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    else
                                    {
                                        ILabel _lbl = _sel._Label;
                                        _CT_DocPrintServices._Printer = _Frm._Printer;
                                        // The label gets this document as its source, so the label
                                        // manager can call back into _Obtener_Datos_SageReports
                                        // with the label parameters.
                                        _lbl._Document = this;
                                        lblManager._Print(_lbl);
                                    }
                                    // Label printing always returns false, whether it printed or
                                    // only warned, so callers do not treat it as a completed
                                    // normal print.
                                    _oDocPrint = null;
                                    return false;
                                }
                        }
                        _oDocPrint = null;
                        return true;
                    }
                    else
                        FUNCTIONS._MessageBox("No se puede imprimir un informe vacío", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Reached when the dialog is cancelled or the data has emptied. The selector is
                // cleared here too, just as on the Normal path.
                _CT_DocPrintServices._UserControlAdicional = null; //eliminamos los settings y no se usan y luego se duplican para nada
            }
            else if (_Report._ReportData == null || _Report._ReportData.Rows.Count == 0)
                FUNCTIONS._MessageBox("No se puede imprimir un informe vacío", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                FUNCTIONS._MessageBox("No se ha establecido el fichero del Report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
           
            _oDocPrint = null;
            return false;
        }

        /// <summary>
        /// Returns material lines with display masks for a normal report, or one filter-value row
        /// per label for label mode. In both cases the TALLA and COLOR columns are dropped before
        /// returning.
        /// </summary>
        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
           
            bool tlEtiqueta = false; 
            DataTable ldtTemporal = new DataTable();
            // "Label" counts only when present, non-null and parsable by bool.TryParse. For
            // example "True" gives true, while "yes", null or a missing key give false.
            tlEtiqueta = tdicParametros != null && tdicParametros.ContainsKey("Label") && tdicParametros["Label"] != null && bool.TryParse(Convert.ToString(tdicParametros["Label"]), out tlEtiqueta) ? tlEtiqueta : false;
            

            // Convert.ToString turns a null value into an empty string, so the ToLower call
            // further down never sees null.
            string lcTipoInforme = tdicParametros != null && tdicParametros.ContainsKey("TypeLabel") ? Convert.ToString(tdicParametros["TypeLabel"]) : string.Empty;

            if (!tlEtiqueta)
            {

                ldtTemporal = base._Obtener_Datos_SageReports(tdicParametros);
                // The base report table is passed in together with the material items and the line
                // type, and the returned table replaces it.
                ldtTemporal = base._CreaDataTableReports(typeof(ServiceMateriales.Linia), _Materiales._Items, ldtTemporal);


                //configuraciones adicionales dinamicas, no se pueden cambiar desde el report pues heredarán siempre el design por defecto en el caso de SageReports

                if (ldtTemporal.Columns.Contains("UNIDADES"))
                {
                    ldtTemporal.Columns["UNIDADES"].ExtendedProperties.Add("Mascara", _oMascaraUnidades._Mascara_Net);
                }
                if (ldtTemporal.Columns.Contains("COSTE"))
                {
                    ldtTemporal.Columns["COSTE"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);
                }
                if (ldtTemporal.Columns.Contains("COSTE_TOTAL"))
                {
                    ldtTemporal.Columns["COSTE_TOTAL"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);
                }
                // FECHA gets the dd-MM-yyyy mask only when it has no mask yet. UNIDADES uses the
                // unit mask, and COSTE and COSTE_TOTAL use the price mask.
                if (ldtTemporal.Columns.Contains("FECHA") && !ldtTemporal.Columns["FECHA"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    ldtTemporal.Columns["FECHA"].ExtendedProperties.Add("Mascara", "dd-MM-yyyy");
                }
            }
            else
            {
                // Called with the same parameters, so in label mode the dictionary holds only the
                // shared entries plus the service type, customer and entry technician values.
                Dictionary<string, object> FiltrosDiseñoPorDefecto = _Obtener_Filtros_SageReports(tdicParametros);
                Dictionary<string, object> _oFiltros = new Dictionary<string, object>();
            
                foreach (KeyValuePair<string, object> item in FiltrosDiseñoPorDefecto)
                {
                    // A key that starts with "w" and has "_" as its third character loses its
                    // first three characters, so "wc_Numero" becomes "Numero" and "wn_Bultos"
                    // becomes "Bultos". Other keys are kept whole.
                    string key = item.Key.StartsWith("w") && item.Key.Substring(2, 1) == "_" ? item.Key.Substring(3) : item.Key;
                    // When two keys collapse to the same column name, the first one seen is kept
                    // and later ones are ignored, so Columns.Add never meets a duplicate.
                    if (!_oFiltros.ContainsKey(key))
                    {
                        _oFiltros.Add(key, item.Value);
                        ldtTemporal.Columns.Add(key);
                    }
                }

                // Every filter value goes into a single row, one column per key, so the label
                // report sees the document header as one record.
                DataRow ldtRowTemporal = ldtTemporal.NewRow();

                foreach (KeyValuePair<string, object> item in _oFiltros)
                {
                    ldtRowTemporal[item.Key] = item.Value;
                }
                ldtTemporal.Rows.Add(ldtRowTemporal);
                // For "bultos" labels the single row is copied once per package, each copy
                // numbered in the int Bulto column. For example, _Bultos = 3 gives three rows with
                // Bulto 1, 2 and 3, and _Bultos = 0 gives an empty table.
                if (lcTipoInforme.ToLower() == "bultos")
                {
                    ldtTemporal.Columns.Add("Bulto", typeof(int));

                    // Clone copies only the schema, so the new table starts empty and receives
                    // only the numbered copies.
                    DataTable dtTemporal = ldtTemporal.Clone();

                    for (int i = 1; i <= _Bultos; i++)
                    {
                        ldtRowTemporal["Bulto"] = i;
                        dtTemporal.ImportRow(ldtRowTemporal);
                    }
                    ldtTemporal = dtTemporal;
                }
            }

            
            // Runs for both branches, so neither the material table nor the label table ever
            // returns TALLA or COLOR columns.
            if (ldtTemporal.Columns.Contains("TALLA"))
            {
                ldtTemporal.Columns.Remove("TALLA");
                
            };        
            
            if (ldtTemporal.Columns.Contains("COLOR"))
            {
                ldtTemporal.Columns.Remove("COLOR");

            };

            return ldtTemporal;
        }

        /// <summary>
        /// Builds the header value dictionary, with keys prefixed wc_, wn_ or wl_. Entries shared
        /// by both modes come first, the full-document entries are added only when "Label" is not
        /// true, and the service type, customer and entry technician values are merged in last for
        /// both modes.
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            bool tlEtiqueta = false;

            Dictionary<string, object> ldicFiltros;
            ldicFiltros = new Dictionary<string, object>();
            // "Label" is parsed exactly as in _Obtener_Datos_SageReports, so both methods agree on
            // label mode for the same parameters.
            tlEtiqueta = tdicParametros != null && tdicParametros.ContainsKey("Label") && tdicParametros["Label"]!=null && bool.TryParse(Convert.ToString(tdicParametros["Label"]),out tlEtiqueta) ? tlEtiqueta : false;

            ldicFiltros.Add("wc_Numero", _Numero);
            ldicFiltros.Add("wc_Letra", _Letra);
            // A blank letter gives the trimmed number. Otherwise the trimmed letter is joined to
            // the untrimmed number, so letter "A" with number "  12" gives "A  12".
            ldicFiltros.Add("wc_NumeroLetra", _Letra.Trim() + (string.IsNullOrEmpty(_Letra.Trim()) ? _Numero.Trim() : _Numero));
            ldicFiltros.Add("wn_Bultos", _Bultos);
            // Dates pass through _GetFecha, so a missing date becomes an empty string rather than
            // a null.
            ldicFiltros.Add("wc_FechaEntrada", _GetFecha(_Fecha));
            ldicFiltros.Add("wc_FechaPrevista", _GetFecha(_FechaPrevista));
            ldicFiltros.Add("wc_Montaje", _Modelo);
            ldicFiltros.Add("wc_Serie", _Serie);
            // The article record is loaded from its code only to get its name for
            // wc_NombreArticulo.
            Articulo _oArticulo = new Articulo(_Articulo);
            ldicFiltros.Add("wc_CodigoArticulo", _Articulo);
            ldicFiltros.Add("wc_NombreArticulo", _oArticulo._Nombre);

            Cliente _oCliente = new Cliente(_Cliente);
            Dictionary<string, object> _FiltrosDatosContado = null;
            Dictionary<string, object> _FiltroTipoServicio = null;
            Dictionary<string, object> _oFiltros = new Dictionary<string, object>();

            // _DatosContado goes to the customer's filter method only when it is set and the
            // customer is _Es_Contado or is the global "wc_clivarios" code. _Env_cli is passed
            // only when it is positive.
            if (_oCliente._Es_Contado() || _oCliente._Codigo == Convert.ToString(EW_GLOBAL._GetVariable("wc_clivarios")))
            {
                if (_DatosContado != null)
                {
                    _oFiltros.Add("_DatosContado", _DatosContado);
                }
            }
            if (_Env_cli > 0)
                _oFiltros.Add("_Env_cli", _Env_cli);
            
            _FiltrosDatosContado = _oCliente._Obtener_Filtros_SageReports(_oFiltros);
            //Obtenemos los datos del tipo de de servicio
            TipoServicio _btiposervi = new TipoServicio(_TipoServicio);
            // The service-type filters are requested with CamposAdicionales set to false.
            _FiltroTipoServicio = _btiposervi._Obtener_Filtros_SageReports(new Dictionary<string, object>() { { "CamposAdicionales", false } });



            _ListCamposAdicionales._Obtener_Filtros_SageReports();




            Tecnicos _BTecniEntrada = new Tecnicos(_TecnicoEntrada);
            // The entry technician's values are requested under the "Aviso" key and, unlike the
            // destination technician's, are merged in label mode too.
            Dictionary<string, object> _TecniEntrada = _BTecniEntrada._Obtener_Filtros_SageReports(new Dictionary<string, object>() {
                { "ParamKey", "Aviso" }
            });

            if (!tlEtiqueta)
            {

                // The global company object is reused when its code matches or _Empresa is empty;
                // otherwise the company is loaded by its own code.
                Empresa _oEmpresa = EW_GLOBAL._Empresa._Codigo == _Empresa || string.IsNullOrEmpty(_Empresa) ? EW_GLOBAL._Empresa : new Empresa(_Empresa);
                Dictionary<string, object> _FiltrosEmpresa = _oEmpresa._Obtener_Filtros_SageReports();

                ldicFiltros.Add("wc_Presupuesto", "");
                ldicFiltros.Add("wc_Obra", _Obra);
                // The null-conditional yields null when _ServicesConfig is absent.
                ldicFiltros.Add("wc_TextoAdicionalEmpresa", SERVICES._ServicesConfig?._TextoAdicionalServicio.Trim());
                string lcTitDocu = "";
                string lcFact = "";
                string lcDocu = "";
                // A Ticket or any type other than Factura shows the albarán as letter, number, "/"
                // and ejercicio, for example "A15/" followed by the ejercicio. A Factura shows
                // numeroFactura(), "/" and the ejercicio. A blank number leaves wc_Documento
                // empty.
                switch (_TipoDocumentoGenerado())
                {
                    case eTipoDocumento.Ticket:
                        lcTitDocu = "TICKET";
                        lcDocu = string.IsNullOrEmpty(_Albaran.Trim()) ? "" : string.Format("{0}{1}/{2}", _AlbaranLetra, _Albaran, _AlbaranEjercicio);
                        break;
                    case eTipoDocumento.Factura:
                        lcTitDocu = "FACTURA";
                        lcFact = numeroFactura();
                        lcDocu = (string.IsNullOrEmpty(lcFact.Trim())) ? "" : string.Format("{0}/{1}", lcFact, _AlbaranEjercicio);
                        break;
                    default:
                        lcTitDocu = "ALBARÁN";
                        lcDocu = string.IsNullOrEmpty(_Albaran.Trim()) ? "" : string.Format("{0}{1}/{2}", _AlbaranLetra, _Albaran, _AlbaranEjercicio);
                        break;
                }
                ldicFiltros.Add("wc_TituloDocumento", lcTitDocu);
                //se inserta el numero completo (fact + ejercicio) en el campo estatico fact en lugar de en un campo calculado porque si se calcula lo machaca el sage reports en los informes que no encuentran el campo calculado
                ldicFiltros.Add("wc_Documento", lcDocu);
                ldicFiltros.Add("wc_AlbaranEjercicio", _AlbaranEjercicio);
                ldicFiltros.Add("wc_AlbaranNumero", _Albaran);
                ldicFiltros.Add("wc_AlbaranLetra", _AlbaranLetra);
                ldicFiltros.Add("wc_Factura", lcFact);
                //Obtenemos los datos del estado del servicio
                EstServ _EstServi = new EstServ(_EstadoServicio);
                Dictionary<string, object> _EstServices = _EstServi._Obtener_Filtros_SageReports();

                Tecnicos _BTecniDestino = new Tecnicos(_TecnicoDestino);
                // The destination technician and the entry and exit agencies are requested with
                // their own ParamKey values, so their fields are kept apart when merged into one
                // dictionary.
                Dictionary<string, object> _TecniDestino = _BTecniDestino._Obtener_Filtros_SageReports(new Dictionary<string, object>() { { "ParamKey", "Destino" } });

                Agencia _AgenciaEntradaBD = new Agencia(_AgenciaEntrada);
                Dictionary<string, object> _AgenciaEntradaFilt = _AgenciaEntradaBD._Obtener_Filtros_SageReports(new Dictionary<string, object>() { { "ParamKey", "Entrada" } });

                Agencia _AgenciaSalidaBD = new Agencia(_AgenciaSalida);
                Dictionary<string, object> _AgenciaSalidaFilt = _AgenciaSalidaBD._Obtener_Filtros_SageReports(new Dictionary<string, object>() { { "ParamKey", "Salida" } });

                ldicFiltros.Add("wc_FechaFin", _GetFecha(_FechaTerminado));
                ldicFiltros.Add("wc_FechaSalida", _GetFecha(_FechaSalida));
                ldicFiltros.Add("wc_FechaGarantia", _GetFecha(_FechaGarantia));
                int acabadoAux = _Acabado == true ? 1 : 0;
                // si esta marcado usamos 1. en caso contrario usamos 0 no nulo 
                ldicFiltros.Add("wn_Acabado", acabadoAux);
                //Obtenemos los datos del tipo de garantia
                TipoGaran _TipoGaras = new TipoGaran(_Garantia);
                var _TGaras = _TipoGaras._Obtener_Filtros_SageReports();


                ldicFiltros.Add("wc_DescripcionProblema", _Problema);
                ldicFiltros.Add("wc_DescripcionSolucion", _Solucion);
                ldicFiltros.Add("wc_Observaciones", _Observa);
                // The currency comes from the global "wc_moneda" variable. The exchange rate is
                // fixed at "1" and marked active, and the symbol position is "D" for right and "I"
                // otherwise.
                Divisa oDiv = new Divisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")));
                ldicFiltros.Add("wc_DivisaSimbolo", oDiv._Simbolo.Trim());
                ldicFiltros.Add("wc_DivisaPosicionSimbolo", oDiv._PosicionSimbolo == DerechaIzquierda.Derecha ? "D" : "I");
                ldicFiltros.Add("wc_DivisaAbrev", oDiv._Abrev);
                ldicFiltros.Add("wc_DivisaCambio", Convert.ToString(1));
                ldicFiltros.Add("wl_DivisaActiva", "1");


                // Amounts and the profit percentage are sent as strings already formatted with the
                // document's masks.
                ldicFiltros.Add("wc_Ingreso", _oMascaraImporte.StringFormatNet(_TotalIngresos));
                ldicFiltros.Add("wc_Coste", _oMascaraImporte.StringFormatNet(_SumaCosteTotal));
                ldicFiltros.Add("wc_Beneficio", _oMascaraImporte.StringFormatNet(_Beneficio));
                ldicFiltros.Add("wc_BeneficioPorcent", _oMascaraPorcent.StringFormatNet(_BeneficioTan100));
                ldicFiltros.Add("wc_TotalDocumento", _oMascaraImporte.StringFormatNet(_TotalDocumento));

                // Datos de Desglose del coste en tabla
                int numCostes = Math.Max(_ResumenPorTipoCoste.Columns.Count, 5);
                for (int i = 0; i < numCostes; i++)
                {
                    string siguienteColumn;
                    string siguienteValue;
                    siguienteColumn = siguienteValue = "";
                    if (_ResumenPorTipoCoste.Columns.Count > i)
                    {
                        siguienteColumn = _ResumenPorTipoCoste.Columns[i].Caption;
                        if (_ResumenPorTipoCoste.Rows.Count > 0)
                        {
                            siguienteValue = Convert.ToString(_ResumenPorTipoCoste.Rows[0][i]);
                        }
                    }
                    ldicFiltros.Add($"wc_DesgloseDesc{i + 1}", siguienteColumn);
                    ldicFiltros.Add($"wc_Desglose{i + 1}", siguienteValue);
                }



                


                // The company, destination technician, agency, warranty and state values are
                // merged only for full documents, after this method's own entries.
                base._AddValuesToDiccionary(_FiltrosEmpresa, ref ldicFiltros);

                base._AddValuesToDiccionary(_TecniDestino, ref ldicFiltros);
                base._AddValuesToDiccionary(_AgenciaEntradaFilt, ref ldicFiltros);
                base._AddValuesToDiccionary(_AgenciaSalidaFilt, ref ldicFiltros);

                base._AddValuesToDiccionary(_TGaras, ref ldicFiltros);
                base._AddValuesToDiccionary(_EstServices, ref ldicFiltros);
                
            }

            base._AddValuesToDiccionary(_FiltroTipoServicio, ref ldicFiltros);
            base._AddValuesToDiccionary(_FiltrosDatosContado, ref ldicFiltros);
            base._AddValuesToDiccionary(_TecniEntrada, ref ldicFiltros);

            return ldicFiltros;
        }

        private string _GetFecha(DateTime? toFecha)
        {
            // A null nullable fails the pattern test and gives an empty string. Otherwise the date
            // is shown in the current culture's short date format.
            if (toFecha is DateTime == false) return "";
            return toFecha.Value.ToShortDateString();
        }

        public bool _EnviarEmailCliente(bool showVentanaEmail = false)
        {
            // Each wrapper names the recipient kind and passes the code of the matching record:
            // the customer, the entry technician or the destination technician.
            return EnviarEmail(showVentanaEmail, DestinoEmail.Cliente, _Cliente);
        }

        public bool _EnviarEmailTecnicoAviso(bool showVentanaEmail = false)
        {
            return EnviarEmail(showVentanaEmail, DestinoEmail.TecnicoAviso, _TecnicoEntrada);
        }

        public bool _EnviarEmailTecnicoDestino(bool showVentanaEmail = false)
        {
            return EnviarEmail(showVentanaEmail, DestinoEmail.TecnicoDestino, _TecnicoDestino);

        }

        /// <summary>
        /// The UPDATE runs only while _Impreso is false, and the flag is set first, so repeated
        /// calls on the same instance reach the database once. The row is found by ejercicio,
        /// letter, company and number.
        /// </summary>
        public void _Printed()
        {
            if (!_Impreso)
            {
                _Impreso = true;
                DB.SQLExec($"UPDATE {DB.SQLDatabase(_DataBase, _Tabla)} SET IMPRESO = {DB.SQLTrue()} WHERE EJERCICIO = {DB.SQLString(_Ejercicio)} AND LETRA = {DB.SQLString(_Letra)} AND EMPRESA = {DB.SQLString(_Empresa)} AND NUMERO= {DB.SQLString(_Numero)}");
            }

        }

        /// <summary>
        /// Returns 0 with _Error_Message set when a check fails, 2 for the customer, 1 for either
        /// technician, and 2 for any other destination. On success, sujetodestino holds the loaded
        /// Cliente or Tecnicos record.
        /// </summary>
        private int ComprobacionesEnvioEmail(DestinoEmail destino, string codigo, ref IMante sujetodestino)
        {
            int codigotipodestino = 2;

            // An incomplete header stops every destination before any recipient record is loaded.
            if (!_Cabecera_Minima(false))
            {
                _Error_Message = "No se puede enviar un documento vacío.";
                return 0;
            }

            //Comprobaciones datos cliente
            if (destino == DestinoEmail.Cliente)
            {
                // The emptiness test looks at this document's _Cliente, while the record is loaded
                // from the codigo argument.
                if (string.IsNullOrWhiteSpace(this._Cliente))
                {
                    _Error_Message = "No se ha indicado el cliente.";
                    return 0;
                }
                sujetodestino = new Cliente(codigo);
                // When existing cash data is attached, its email is the one required. Otherwise
                // the customer record must have a default email.
                if (_DatosContado != null && _DatosContado._Existe)
                {
                    if (string.IsNullOrWhiteSpace(_DatosContado._Email))
                    {
                        _Error_Message = "El cliente no tiene email en su datos de contado";
                        return 0;
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(((Cliente)sujetodestino)._Email))
                    {
                        _Error_Message = "El cliente no tiene email predeterminado.";
                        return 0;
                    }
                }
                codigotipodestino = 2;
            }
            // comprobaciones tecnico aviso
            if (destino == DestinoEmail.TecnicoAviso)
            {
                if (string.IsNullOrWhiteSpace(this._TecnicoEntrada))
                {
                    _Error_Message = "No se ha indicado el técnico aviso.";
                    return 0;
                }
                // Both technician destinations load a Tecnicos record from codigo and require its
                // default email.
                sujetodestino = new Tecnicos(codigo);
                if (string.IsNullOrWhiteSpace(((Tecnicos)sujetodestino)._Email))
                {
                    _Error_Message = "El técnico aviso no tiene email predeterminado.";
                    return 0;
                }
                codigotipodestino = 1;
            }
            
            // comprobaciones tecnico destino
            if (destino == DestinoEmail.TecnicoDestino)
            {
                if (string.IsNullOrWhiteSpace(_TecnicoDestino))
                {
                    _Error_Message = "No se ha indicado el técnico destino.";
                    return 0;
                }
                sujetodestino = new Tecnicos(codigo);
                if (string.IsNullOrWhiteSpace(((Tecnicos)sujetodestino)._Email))
                {
                    _Error_Message = "El técnico destino no tiene email predeterminado.";
                    return 0;
                }
                codigotipodestino = 1;
            }
            return codigotipodestino;
        }
    }
}
