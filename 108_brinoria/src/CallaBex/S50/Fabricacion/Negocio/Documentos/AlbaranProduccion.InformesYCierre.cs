/*
 * Handles printing a production delivery note through the reporting engine, building its report
 * data and filters, and closing or reopening the production run. `_Show_Print` shows the
 * print-action dialog and copies the user's choices into the shared `DocPrintFabricacion`. It then
 * rebuilds the data through `_Obtener_Datos_SageReports`, which reads the report type just stored.
 * That data pass also fills `_cAdicional` with the article name plus series and lot text, which
 * then becomes the "Nombre" filter, so data must be built before the filter is replaced. Closing
 * and reopening both save the document, run extension hooks and refresh the main article's last
 * cost.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using brinoria.global;
using brinoria.botones.UserControls;
using brinoria.formul;
using brinoria.usuario;
using brinoria.functions;
using brinoria.ewbase;
using System.Data;
using CallaBex.S50.Fabricacion.DataAccess;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using System.Windows.Forms;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.articulo;
using Sage.Reporting.Model;
using log4net;
using brinoria.reports;
using System.IO;
using brinoria.formul.Forms;
using brinoria.@global.Diccionarios;
using brinoria.interficies;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranProduccion : DocumentoBase, brinoria.interficies.IDocLineaFabricacion, IDocumentLinea
    {
        #region Informes
        #region SageReports
        /// <summary>
        /// Returns true only when the dialog ends with OK and the report has been configured and
        /// loaded. Any other path, including a cancelled dialog, returns false, and only the
        /// precondition branch sets `_Error_Message`.
        /// </summary>
        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            frmReportAction formReport;
            string mNombre, mSelPrinter, lcFileName;
            DocPrintFabricacion oDocPrint = (CallaBex.S50.Fabricacion.Negocio.Clases.DocPrintFabricacion)this._DocPrint;
            Report oInforme;
            short nEjecuta = 99;
            // The document is saved before anything else, so it stays saved even if the dialog is
            // later cancelled.
            _Save();
            oDocPrint._Path = "";
            oInforme = oDocPrint._Report;
            mSelPrinter = mNombre = "";
            // The dialog opens only when a report base name exists and the report already holds a
            // data table; the data itself is rebuilt later, after the user picks the report type.
            if (!string.IsNullOrEmpty(_ReportBase) && oInforme._ReportData != null)
            {
                formReport = new frmReportAction()
                {
                    _Tipo       = nEjecuta,
                };
                if (string.IsNullOrEmpty(mNombre) || string.IsNullOrWhiteSpace(mNombre))
                {
                    mNombre = this._ReportTitlePreview;
                }
                mNombre = mNombre.Trim();
                // A bare file name, or a path whose folder does not exist, is placed on the user's
                // desktop. For example, a title "Albaran 5" becomes "<Desktop>\Albaran 5".
                if (mNombre == _ReportTitlePreview || !mNombre.Contains("\\") || (mNombre.Contains("\\") && !Directory.Exists(mNombre.Substring(0, mNombre.LastIndexOf("\\")))))
                {
                    mNombre = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), mNombre);
                }
                formReport._CargaValoresSageReports = false;
                // No extra control is passed in here. After OK, the selector is read back from the
                // dialog's `_UserControlAdicional` and cast to `DocumentSelectorFabricacion`.
                oDocPrint._UserControlAdicional = null;
                formReport._UserControlAdicional = oDocPrint._UserControlAdicional;
                formReport._MostrarExportacionCSV = false;

                formReport._FilePath = mNombre;
                formReport._Printer = mSelPrinter;
                formReport._ShowEditMode = false;
                formReport._PrinterCopies = 0;
                formReport._ShowDialog();
                if (formReport.DialogResult == DialogResult.OK)
                {
                    oDocPrint._Vista_Preliminar = formReport._Action == Report.ReportAction.preview;
                    oDocPrint._Ruta_Fichero = formReport._FilePath;
                    oDocPrint._Numero_Copias = formReport._PrinterCopies;
                    oDocPrint._Printer = formReport._Printer;
                    // Export is flagged only outside edit mode and only for actions that are not
                    // email, pdf, PrintPdf, preview or prn, so export actions such as xlsx or csv
                    // set it to true.
                    oDocPrint._Exportar = formReport._EditMode == false ? !(formReport._Action == Report.ReportAction.Email || formReport._Action == Report.ReportAction.pdf || formReport._Action == Report.ReportAction.PrintPdf ||
                                                                            formReport._Action == Report.ReportAction.preview || formReport._Action == Report.ReportAction.prn) : false;
                    oDocPrint._EditMode = formReport._EditMode;
                    oDocPrint._FieldRandomBackColor = formReport._FieldRandomBackColor;
                    oDocPrint._ObtenerConfigurarionOpcionesImpresionMultiple();
                    // Pdf is the fallback for every action not listed below. Both csv and
                    // delimited map to CSV.
                    DocPrint.eFormato_exportacion nFormato_exportacion = DocPrint.eFormato_exportacion.Pdf;
                    switch (formReport._Action)
                    {
                        case Report.ReportAction.Export: nFormato_exportacion = DocPrint.eFormato_exportacion.Excel; break;
                        case Report.ReportAction.xlsx: nFormato_exportacion = DocPrint.eFormato_exportacion.Excel_xlsx; break;
                        case Report.ReportAction.html: nFormato_exportacion = DocPrint.eFormato_exportacion.Html; break;
                        case Report.ReportAction.xml: nFormato_exportacion = DocPrint.eFormato_exportacion.Xml; break;
                        case Report.ReportAction.txt: nFormato_exportacion = DocPrint.eFormato_exportacion.txt; break;
                        case Report.ReportAction.csv:
                        case Report.ReportAction.delimited: nFormato_exportacion = DocPrint.eFormato_exportacion.CSV; break;
                    };
                    oDocPrint._Formato_exportacion = nFormato_exportacion;


                    DocumentSelectorFabricacion control = (DocumentSelectorFabricacion)formReport._UserControlAdicional;
                    // Storing the chosen report type on the shared print object matters:
                    // `_Obtener_Datos_SageReports` reads `_TipoReport` to decide which data set to
                    // build.
                    oDocPrint._TipoReport = control._TipoReport;
                    int nTipoDocumento = control._TipoReport._Codigo;
                    oDocPrint._Idioma = control._CodigoIdioma;
                    oDocPrint._Template = control._Template;
                    oDocPrint._Imprimir_Lotes = control._Lotes;
                    oDocPrint._Imprimir_Series = control._Series;
                    lcFileName = oDocPrint._GetReportFileName();
                    oDocPrint._ReportFile = lcFileName;
                    oDocPrint._Printer = formReport._Printer;
                    // Passes the chosen report type, file name, export format, output path,
                    // printer, language and template to the current user's
                    // `SageReportSaveByTemplate`. The export format is passed as its short numeric
                    // value.
                    Usuario._This.SageReportSaveByTemplate(nTipoDocumento, lcFileName, Convert.ToInt16(nFormato_exportacion), oDocPrint._Ruta_Fichero, oDocPrint._Printer, oDocPrint._Idioma, Convert.ToInt32(oDocPrint._Template));

                    oInforme._TableName = oDocPrint._ReportBase;
                    // Data is regenerated here so it matches the report type just selected. This
                    // call also rebuilds `_cAdicional`, which the filter below depends on.
                    oInforme._ReportData = this._Obtener_Datos_SageReports();

                    // Quitamos el filtro del nombre
                    foreach (FilterReportBase fill in oInforme._Filtros)
                    {
                        // The loop stops right after `Remove` so it does not keep enumerating a
                        // collection it has just changed.
                        if (fill._Key == "Nombre")
                        {
                            oInforme._Filtros.Remove(fill);
                            break;
                        }
                    }
                    // The "Nombre" filter is re-added with the article, series and lot text
                    // gathered while building the data.
                    var fNombre = new FilterReport("Nombre", "", FilterReportBase.TypeFilter.Especial);
                    fNombre._Value = _cAdicional;
                    oInforme._Filtros.Add(fNombre);
                    return true;
                }
            }
            else
            {
                // Reached only when the base name is empty or the report has no data table. A
                // missing table or zero rows gives the empty-report message, otherwise the missing
                // report file message is used.
                if (oInforme._ReportData == null || oInforme._ReportData.Rows.Count == 0)
                {
                    this._Error_Message = "No se puede imprimir un informe vacío.";
                }
                else
                {
                    this._Error_Message = "No se ha establecido el fichero del Report.";
                }
            }
            return false;
        }
        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Report type 12 is the default when there is no print object or no type has been
            // chosen yet.
            int nTipoDocumento = 12;
            DocPrintFabricacion oDocPrint = (DocPrintFabricacion)this._DocPrint;
            if (oDocPrint != null && oDocPrint._TipoReport != null)
            {
                nTipoDocumento = oDocPrint._TipoReport._Codigo;
            }
            return this._Obtener_Datos_SageReports_Por_Tipo(nTipoDocumento, tdicParametros);
        }

        /// <summary>
        /// Type 12 builds the document data enriched with series and lot text. Every other type
        /// returns the lines of the first `ProduccionPartes` relation found, or null if there is
        /// none.
        /// </summary>
        internal DataTable _Obtener_Datos_SageReports_Por_Tipo(int tipoDocumento, Dictionary<string, object> tdicParametros = null)
        {
            var oDocPrint = (CallaBex.S50.Fabricacion.Negocio.Clases.DocPrintFabricacion)this._DocPrint;
            if (tipoDocumento == 12)
            {
                DataTable oDatos = base._Obtener_Datos_SageReports(tdicParametros);
                // `_cAdicional` restarts from the article name on each call, so repeated printing
                // does not pile up text.
                _cAdicional = _NombreArticulo;

                if (oDocPrint._Imprimir_Series)
                {
                    DataTable odtSeries = new DataTable();
                    string sel = string.Empty;
                    var primeraSerie = true;
                    bool masSeries = false;
                    // Header-level series come from PRODUSERC for this company and note. With
                    // series S1 and S2 the text becomes "<article>,  SERIES: S1, S2".
                    sel = " SELECT DISTINCT SERIE FROM " + _produccionDA.SQLDatabase("GESTION", "PRODUSERC") + " WHERE " +
                           "EMPRESA = " + _produccionDA.SQLString(_Empresa) + " AND " +
                           "ALBARAN = " + _produccionDA.SQLString(_Numero);
                    _produccionDA.SQLExec(sel, ref odtSeries);
                    foreach (DataRow row in odtSeries.Rows)
                    {
                        if (primeraSerie)
                        {
                            _cAdicional += ",  SERIES: ";
                            primeraSerie = false;
                        }
                        if (masSeries)
                        {
                            _cAdicional += ", ";
                        }
                        _cAdicional += Convert.ToString(row["SERIE"]).TrimEnd();
                        masSeries = true;
                    }

                    // Each report row gets its own series from PRODUSER, matched on the row's
                    // "linea" value. For example, "Tornillo" becomes "Tornillo" + newline +
                    // "SERIES: A1, A2".
                    foreach (DataRow row in oDatos.Rows)
                    {
                        var primeraVuelta = true;
                        sel = " SELECT DISTINCT SERIE FROM " + _produccionDA.SQLDatabase("GESTION", "PRODUSER") + " WHERE " +
                              "EMPRESA = " + _produccionDA.SQLString(_Empresa) + " AND " +
                              "ALBARAN = " + _produccionDA.SQLString(_Numero) + " AND " +
                              "LINEA = " + _produccionDA.SQLString(row["linea"]);
                        _produccionDA.SQLExec(sel, ref odtSeries);
                        foreach (DataRow row2 in odtSeries.Rows)
                        {
                            if (primeraVuelta)
                            {
                                row["nombre"] += Environment.NewLine + "SERIES: " + Convert.ToString(row2["SERIE"]).TrimEnd();
                                primeraVuelta = false;
                            }
                            else
                            {
                                row["nombre"] += ", " + Convert.ToString(row2["SERIE"]).TrimEnd();
                            }
                        }
                    }
                }
                if (oDocPrint._Imprimir_Lotes)
                {
                    var omUnidades = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades));
                    var omPeso = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_mascarapeso));
                    decimal nCantidad = 0;
                    DataTable odtLotes = new DataTable();
                    string sel = string.Empty;
                    // Header lots come from LTCPROD filtered by company, number and `_lcAny` as
                    // period. Each lot goes on a new line, labelled with `_lcDefLotes` in upper
                    // case and followed by its expiry date unless `_llSinCaducidad` is set.
                    sel = " SELECT DISTINCT LOTE, CADUCIDAD FROM " + _produccionDA.SQLDatabase("LOTES", "LTCPROD") + " WHERE " +
                              "EMPRESA = " + _produccionDA.SQLString(_Empresa) + " AND " +
                              "NUMERO = " + _produccionDA.SQLString(_Numero) + " AND " +
                              "PERIODO = " + _produccionDA.SQLString(_lcAny);
                    _produccionDA.SQLExec(sel, ref odtLotes);
                    foreach (DataRow row in odtLotes.Rows)
                    {
                        _cAdicional += Environment.NewLine + _lcDefLotes.ToUpper() + ": " + Convert.ToString(row["LOTE"]).TrimEnd();
                        if (!_llSinCaducidad)
                        {
                            _cAdicional += " (" + Convert.ToString(Convert.ToDateTime(row["CADUCIDAD"]).ToShortDateString()).TrimEnd() + ")";
                        }
                    }

                    foreach (DataRow row in oDatos.Rows)
                    {
                        var primero = true;
                        // Line lots come from LTDPROD, where the line column is named LINIA,
                        // matched against the row's "linea" value.
                        sel = " SELECT DISTINCT LOTE, CADUCIDAD, UNIDADES, PESO FROM " + _produccionDA.SQLDatabase("LOTES", "LTDPROD") + " WHERE " +
                              "EMPRESA = " + _produccionDA.SQLString(_Empresa) + " AND " +
                              "NUMERO = " + _produccionDA.SQLString(_Numero) + " AND " +
                              "PERIODO = " + _produccionDA.SQLString(_lcAny) + " AND " +
                              "LINIA = " + _produccionDA.SQLString(row["linea"]);
                        _produccionDA.SQLExec(sel, ref odtLotes);
                        foreach (DataRow row2 in odtLotes.Rows)
                        {
                            if (primero)
                            {
                                row["nombre"] += Environment.NewLine + _lcDefLotes.ToUpper() + ": " + Convert.ToString(row2["LOTE"]).TrimEnd();
                                primero = false;
                            }
                            else
                            {
                                // Later lots on the same line go on a new line when printing is
                                // not grouped, or after ", " when it is.
                                if (!llImpresionAgrupada)
                                {
                                    //Si tenemos más de un lote en la misma línea mostramos el texto en otra línea
                                    row["nombre"] += Environment.NewLine;
                                }
                                else
                                {
                                    row["nombre"] += ", ";
                                }
                                //Este código es para concatenar lotes diferentes en el mísmo concepto
                                row["nombre"] += Convert.ToString(row2["LOTE"]).TrimEnd();
                            }
                            // The expiry date is added only when expiry is in use and the stored
                            // value is not empty.
                            if (!_llSinCaducidad && !string.IsNullOrEmpty(row2["CADUCIDAD"].ToString()))
                            {
                                row["nombre"] += " (" + Convert.ToString(Convert.ToDateTime(row2["CADUCIDAD"]).ToShortDateString()).TrimEnd() + ")";
                            }
                            // Units and weight are shown per lot only in ungrouped printing. For
                            // example, lot L1 with 5 units and weight 2 appends " U: 5 P: 2",
                            // formatted with the units and weight masks. Weight is added only if
                            // `_llPeso` is set and the value is present and nonzero.
                            if (!llImpresionAgrupada)
                            {
                                //Si hay más de un lote en la línea actual, no cogemos las cantidades ya que estarán dispeersas en la línea entera y no por lote
                                nCantidad = Convert.ToDecimal(row2["UNIDADES"]);
                                row["nombre"] += " U: " + nCantidad.ToString(omUnidades._Mascara_Net);
                                if (_llPeso)
                                {
                                    if (odtLotes.Columns.Contains("PESO") && row2["PESO"] != DBNull.Value && Convert.ToDecimal(row2["PESO"]) != 0)
                                    {
                                        nCantidad = Convert.ToDecimal(row2["PESO"]);
                                        row["nombre"] += " P: " + nCantidad.ToString(omPeso._Mascara_Net);
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (DataColumn column in oDatos.Columns)
                {
                    // A column whose "Mascara" property holds a `KeyDiccionarioMascara` name gets
                    // that property replaced by the mask's .NET format string. Names that do not
                    // parse are left unchanged.
                    if (column.ExtendedProperties.Contains("Mascara") && !string.IsNullOrEmpty(Convert.ToString(column.ExtendedProperties.Contains("Mascara"))))
                    {
                        KeyDiccionarioMascara tKeyMascara;
                        if (Enum.TryParse(column.ExtendedProperties["Mascara"].ToString(), out tKeyMascara))
                        {
                            ewMascara mascara = new ewMascara(tKeyMascara);
                            column.ExtendedProperties["Mascara"] = mascara._Mascara_Net;
                        }
                    }
                }

                // Weight, size and colour columns are dropped when those features are off. "Linea"
                // is always dropped, and only at this point, because the series and lot loops
                // above still read it.
                if (!this._llPeso)
                {
                    oDatos.Columns.Remove("Peso");
                }

                if (!this._llColor)
                {
                    oDatos.Columns.Remove("Talla");
                    oDatos.Columns.Remove("Color");
                }

                oDatos.Columns.Remove("Linea");
                // An empty result is returned with one blank row rather than with no rows.
                if (oDatos.Rows.Count == 0)
                {
                    oDatos.Rows.Add(oDatos.NewRow());
                }
                return oDatos;
            }
            foreach (brinoria.interficies.IManteTRel oManTRel in this._ListewManteTRel)
            {
                // Only the first `ProduccionPartes` relation is used. Its table is built from the
                // `Linia` type and its `_Items`, then gets the same mask conversion and blank-row
                // rule as the type 12 data.
                if (oManTRel is CallaBex.S50.Fabricacion.Negocio.Clases.ProduccionPartes)
                {
                    Type lineaType = typeof(CallaBex.S50.Fabricacion.Negocio.Clases.ProduccionPartes.Linia);
                    DataTable dtFiltrado = _CreaDataTableReports(lineaType, ((CallaBex.S50.Fabricacion.Negocio.Clases.ProduccionPartes)oManTRel as ProduccionPartes)._Items);
                    foreach (DataColumn column in dtFiltrado.Columns)
                    {
                        if (column.ExtendedProperties.Contains("Mascara") && !string.IsNullOrEmpty(Convert.ToString(column.ExtendedProperties.Contains("Mascara"))))
                        {
                            KeyDiccionarioMascara tKeyMascara;
                            if (Enum.TryParse(column.ExtendedProperties["Mascara"].ToString(), out tKeyMascara))
                            {
                                ewMascara mascara = new ewMascara(tKeyMascara);
                                column.ExtendedProperties["Mascara"] = mascara._Mascara_Net;
                            }
                        }
                    }
                    if (dtFiltrado.Rows.Count == 0)
                    {
                        dtFiltrado.Rows.Add(dtFiltrado.NewRow());
                    }
                    return dtFiltrado;
                }
            }
            return null;
        }
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // The inherited entry point always includes empty values, so every attributed property
            // appears in the result even when its value is null.
            return this._Obtener_Filtros_SageReports(tdicParametros, true);
        }
        /// <summary>
        /// Builds filters by reflection from each public property carrying `ReportProperty`. A
        /// property with several such attributes adds one entry per attribute. When two entries
        /// share a `_Nombre`, the later one replaces the earlier.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null, bool includeEmptyValues = false)
        {
            Dictionary<string, object> dicFilters = new Dictionary<string, object>();

            foreach (PropertyInfo prop in this.GetType().GetProperties())
            {
                foreach (DocumentoBase.ReportProperty attr in prop.GetCustomAttributes(typeof(DocumentoBase.ReportProperty), false))
                {
                    object objectValue = prop.GetValue(this, null);

                    // Null values are kept only when `includeEmptyValues` is true, and they are
                    // written as "".
                    if (objectValue != null | includeEmptyValues)
                    {
                        string sKey = attr._Nombre;
                        string sDescription = attr._Titulo;
                        if (dicFilters.ContainsKey(sKey))
                        {
                            dicFilters.Remove(sKey);
                        }
                        var fFilter = new FilterReport(sKey, objectValue == null ? "" : Convert.ToString(_FormatValue(objectValue, attr._FormatString)), FilterReportBase.TypeFilter.Especial);
                        fFilter._Description = sDescription;
                        dicFilters.Add(sKey, fFilter);
                    }
                }
            }

            // Besides the `FilterReport` entries, the dictionary carries one boolean,
            // "ShowPartesCoste", which is true when the parts cost total is nonzero.
            dicFilters.Add("ShowPartesCoste", this._Total_Coste_Partes != 0);
            return dicFilters;
        }

        /// <summary>
        /// Null becomes an empty string. Only DateTime and decimal values are formatted, and only
        /// when a format is given. Any other type, or a format that throws, returns the value as it
        /// came in.
        /// </summary>
        protected override object _FormatValue(object toValue, string tcFormat)
        {
            if (toValue == null)
            {
                toValue = string.Empty;
            }
            else if (!string.IsNullOrEmpty(tcFormat))
            {
                if (toValue is DateTime)
                {
                    try
                    {
                        toValue = ((DateTime)toValue).ToString(tcFormat);
                    }
                    catch
                    {
                    }
                }
                else if (toValue is decimal)
                {
                    try
                    {
                        KeyDiccionarioMascara mascaraKey;
                        // For decimals the format is first tried as a mask key name, using that
                        // mask's .NET format; otherwise it is used as a plain format string.
                        // `Enum.TryParse` also accepts numeric strings, so a format such as "0" is
                        // read as a mask key.
                        if (Enum.TryParse(tcFormat, out mascaraKey))
                        {
                            ewMascara mascara = new ewMascara(mascaraKey);
                            toValue = ((decimal)toValue).ToString(mascara._Mascara_Net);
                        }
                        else
                        {
                            toValue = ((decimal)toValue).ToString(tcFormat);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return toValue;
        }
        /// <summary>
        /// Sets up the navigation ordering: one order by company and number, one by company,
        /// article and number, and the third option hidden.
        /// </summary>
        public void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Articulo, _NavegacionOrdenCampo _Otro)
        {
            _Documento._AliasCamp = "Empresa, Numero";
            _Documento._TitolBoto = "Documento";
            _Documento._Visible = true;
            _Articulo._AliasCamp = "Empresa, Articulo, Numero";
            _Articulo._TitolBoto = "Artículo";
            _Articulo._Visible = true;
            _Otro._Visible = false;
        }
        #endregion
        #endregion
        /// <summary>
        /// A full header check is the same as the minimal one for this document.
        /// </summary>
        public bool _Cabecera_Plena(bool lMensaje)
        {
            return this._Cabecera_Minima(lMensaje);
        }
        public void _Mostrar_Mensaje_Aviso(string tcMensaje)
        {
            FUNCTIONS._MessageBox(tcMensaje, this._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
        public void _Mostrar_Mensaje_Error(string tcMensaje)
        {
            // Same as the notice box except for the Hand (error) icon.
            FUNCTIONS._MessageBox(tcMensaje, this._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        public void _Produccion_Cerrar()
        {
            // Invalid documents are not closed and nothing is saved.
            if (!_Es_Valido()) { return; }
            frmAlbaranProduccionAcabado oFrm = new frmAlbaranProduccionAcabado();
            oFrm._ActualizarCoste = _lActualizarCoste;
            // On OK the header and each line that has an article are marked finished. Lines with a
            // blank article keep their state.
            if (oFrm.ShowDialog() == DialogResult.OK)
            {
                this._Acabado = true;
                this._Fecha_Acabado = oFrm._Fecha_Acabado;
                this._ActualizarCosteArticuloPrincipal = oFrm._ActualizarCoste;
                foreach (AlbaranProduccionDetalle.Linia oLineDetail in this.detalleDocumento)
                {
                    if (!String.IsNullOrWhiteSpace(oLineDetail._Articulo))
                    {
                        oLineDetail._Acabado = true;
                    }
                }
            }

            // Save and the extension closing hooks run whether or not the dialog was accepted.
            this._Save();
            ExtensionesFabricacionExt.__OperacionesDeCierreDesdeExtensiones(this);
            
            // The cost flag is read from the form even after a cancel. It starts from
            // `_lActualizarCoste`, so it can be true without the dialog being confirmed.
            if (oFrm._ActualizarCoste)
            {
                _oArticulo._UltimoCoste = _Coste_Unitario;
                decimal calcularUltimoCosteAlmacen = _oArticulo.Calcular_Ultimo_Coste(_Almacen);
                // When size and colour are both set, only the per-warehouse last-cost table is
                // updated for that size and colour. Otherwise the article cost is updated, and the
                // warehouse table too, but only for articles without sizes and colours.
                if (!String.IsNullOrWhiteSpace(_Talla) && !String.IsNullOrWhiteSpace(_Color))
                {
                    _oArticulo._Talla = _Talla;
                    _oArticulo._Color = _Color;
                    _oArticulo._Actualizar_Coste_TablaUltimosCostes(calcularUltimoCosteAlmacen, _Almacen);
                }                
                else
                {
                    _oArticulo._Actualizar_Coste(_Coste_Unitario);
                    if (!_oArticulo._Con_TallasyColores)
                    {
                        _oArticulo._Actualizar_Coste_TablaUltimosCostes(calcularUltimoCosteAlmacen, _Almacen);
                    }
                }              
                _oArticulo._Save();
            }
            this._Refresh();
        }
        public void _Produccion_Abrir()
        {
            // A document must be loaded. Otherwise the error text is stored in `_Mensaje_Error`
            // and nothing changes.
            if (string.IsNullOrWhiteSpace(_Numero))
            {
                _Mensaje_Error = "Es necesario tener un documento cargado.";
                return;
            }
            this._Acabado = false;
            // The previous finish date is kept in `_lOldFechaAcabado` while the extension hooks
            // and the save run, then cleared at the end.
            this._lOldFechaAcabado = this._Fecha_Acabado;
            this._Fecha_Acabado = null;
            this._ActualizarCosteArticuloPrincipal = false;
            foreach (AlbaranProduccionDetalle.Linia oLineDetail in detalleDocumento)
            {
                if (!string.IsNullOrWhiteSpace(oLineDetail._Articulo))
                {
                    oLineDetail._Acabado = false;
                }
            }
           
            // Unlike closing, the extension hooks run before the save here, with the reopen flag
            // set to true.
            ExtensionesFabricacionExt.__OperacionesDeCierreDesdeExtensiones(this, true);
            this._Save();

            // The article's last cost is recalculated from its data rather than taken from this
            // document. The per-warehouse table is then refreshed with the same size/colour rules
            // used when closing.
            decimal nuevoCoste = _oArticulo.Calcular_Ultimo_Coste();
            _oArticulo._UltimoCoste = nuevoCoste;
            decimal calcularUltimoCosteAlmacen = _oArticulo.Calcular_Ultimo_Coste(_Almacen);

            if (!String.IsNullOrWhiteSpace(_Talla) && !String.IsNullOrWhiteSpace(_Color))
            {
                _oArticulo._Talla = _Talla;
                _oArticulo._Color = _Color;
                _oArticulo._Actualizar_Coste_TablaUltimosCostes(calcularUltimoCosteAlmacen, _Almacen);
            }           
            else
            {
                _oArticulo._Actualizar_Coste(nuevoCoste);
                if (!_oArticulo._Con_TallasyColores)
                {
                    _oArticulo._Actualizar_Coste_TablaUltimosCostes(calcularUltimoCosteAlmacen, _Almacen);
                }
            }            
            _oArticulo._Save();

            this._lOldFechaAcabado = null;
            this._Refresh();
            // Requires `_FormMante`. The parts editor's controls are re-locked to match the form's
            // read-only state after reopening.
            var manteParent = this._FormMante.manteProduccionPartes;
            manteParent._BloquearControles(_FormMante._ReadOnly);
        }
        public Boolean _SePuedeAbrir(Boolean hayFormulario = false)
        {
            var resultado = true;
            // Open documents can always be reopened. Finished ones are allowed only if the
            // extension check agrees.
            if (_Acabado)
            {
                resultado = ExtensionesFabricacionExt.__ComprobarAperturaPermitidaExtensiones(this, hayFormulario); 
            }
            return resultado;
        }

        /// <summary>
        /// Returns the code unchanged when it is blank or already exists (checked padded to
        /// `_nLongArt`). Otherwise it searches for codes starting with the text among articles not
        /// marked as withdrawn. A query failure returns "", no matches return the input, and one
        /// match returns its code padded. Several matches show a picker, and a cancelled picker
        /// returns an empty string. For example, "TOR" matching TOR1 and TOR2 opens the picker.
        /// </summary>
        protected internal string _Buscar_Articulo(string tcArticulo)
        {
            string lcRet = tcArticulo;
            DataTable laArticulos = new DataTable();
            
            if (!String.IsNullOrEmpty(tcArticulo.Trim()))
            {
                if (string.IsNullOrEmpty(Convert.ToString(_produccionDA.SQLValor("ARTICULO", "CODIGO", tcArticulo.Trim().PadRight(this._nLongArt), "CODIGO", "GESTION"))))
                {
                    var sel = " SELECT codigo, nombre " +
                              " FROM " + _produccionDA.SQLDatabase("GESTION", "ARTICULO") +
                              " WHERE codigo LIKE " + _produccionDA.SQLString(tcArticulo.Trim() + "%") +
                              " AND baja = " + _produccionDA.SQLFalse() +
                              " ORDER BY codigo";
                    if (!_produccionDA.SQLExec(sel, ref laArticulos))
                    {
                        return "";
                    }
                    var count = laArticulos.Rows.Count;
                    if (count > 0)
                    {
                        if (count == 1)
                        {
                            lcRet = laArticulos.Rows[0]["CODIGO"].ToString().Trim().PadRight(this._nLongArt);
                        }
                        else
                        {
                            laArticulos.Columns["codigo"].Caption = "Artículo";
                            laArticulos.Columns["nombre"].Caption = "Nombre";
                            DataRow row = new Articulo()._Seleccionar_Articulos("Artículos relacionados con el código " + tcArticulo, laArticulos);
                            if (row != null)
                            {
                                lcRet = Convert.ToString(row["CODIGO"]);
                            }
                            else
                            {
                                lcRet = string.Empty;
                            }
                            row = null;
                        }
                    }
                }
            }
            return lcRet;
        }

        public void _Produccion_LineasPartes()
        {
            // Totals are recalculated before refreshing so the view shows the new parts lines.
            _CalcularTotales();
            this._Refresh();
        }
    }
}
