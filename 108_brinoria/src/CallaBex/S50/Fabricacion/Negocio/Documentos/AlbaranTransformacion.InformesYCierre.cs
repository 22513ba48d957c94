/*
 * Handles printing, report data and closing for a transformation delivery note. _Show_Print saves
 * the document and opens the report action dialog. It copies the user's choices onto the
 * DocPrintFabricacion object, then loads the rows through _Obtener_Datos_SageReports and a
 * "Nombre" filter built from _cAdicional. _Obtener_Datos_SageReports_Por_Tipo builds the table in
 * one of two ways, and fills _cAdicional as a side effect when it takes the code-17 path.
 * _Obtener_Filtros_SageReports turns properties marked with ReportProperty into filters,
 * formatting each value with _FormatValue. _Transformacion_Cerrar marks the lines finished, saves,
 * runs extension closing steps and then updates component article costs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using CallaBex.S50.Fabricacion.Negocio.Clases;

using brinoria.@global;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.articulo;
using brinoria.botones.UserControls;
using brinoria.interficies;
using brinoria.formul;
using brinoria.usuario;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using brinoria.reports;

using CallaBex.S50.Fabricacion.Visual.Forms;
using CallaBex.S50.Fabricacion.DataAccess;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    /// <summary>
    /// Clase para plasmar la información de un Albaran transformación de Articulos a productosnoconformes
    /// </summary>
    public partial class AlbaranTransformacion : DocumentoBase, IDocLineaFabricacion
    {
        #region Métodos

        /// <summary>
        /// Shows the print or export dialog and, on OK, configures _DocPrint and the report for
        /// output. It returns true only when the dialog is accepted. It returns false on cancel
        /// without setting a message. It also returns false with _Error_Message set when the report
        /// base name is empty or the report has no data.
        /// </summary>
        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            // The save runs before any check, so the document is saved even when the dialog is
            // cancelled or the report cannot be shown.
            _Save();
            // Instanciamos la clase DocPrint específica del este documento.

            Clases.DocPrintFabricacion loDocPrint = (Clases.DocPrintFabricacion)_DocPrint;            
            // The DocPrint path is cleared here; the output path the user picks is copied back
            // into _Ruta_Fichero after the dialog.
            loDocPrint._Path = "";
             //Abrir Assitente de Informes nuevo            
             brinoria.reports.Report loReport = loDocPrint._Report;
             // Both strings start empty and nothing changes them before the checks below, so the
             // dialog always starts with no printer and a path derived from _ReportTitlePreview.
             String lcPrinter = "", lcReportPath = "";
            // Fixed type code handed to the report action dialog as _Tipo.
            Int16 tipo = 99;
            lcPrinter = "";
            lcReportPath = "";

            //comprobem que el informe estigui configurat i abans de mostrar el report agafem els valor adients per a cada report en especific
            //si no es correcte l'informe mostrem un missatge d'error
            if (!(string.IsNullOrEmpty(_ReportBase)) && loReport._ReportData != null)
            {
                // The dialog is only built when a report base name exists and the report already
                // has a data table.
                brinoria.formul.Forms.frmReportAction lfrmReportAction = new brinoria.formul.Forms.frmReportAction();
                lfrmReportAction._Tipo = tipo;                                      

                // Sobreescribimos el path del informe si se ha definido en la construcción del documento.
                if (string.IsNullOrEmpty(lcReportPath) || string.IsNullOrWhiteSpace(lcReportPath))
                {
                    // With the value empty from above, the fallback to _ReportTitlePreview always
                    // applies.
                    lcReportPath = _ReportTitlePreview;
                }

                // Comprobamos si la ruta es correcta o solo se ha indicado el nombre del fichero.
                lcReportPath = lcReportPath.Trim();
                // The path is rebuilt on the desktop when it equals the preview title, has no
                // backslash, or names a folder that does not exist. For example, a title "Albaran"
                // becomes DesktopFolder\Albaran. Path.Combine returns the second argument
                // unchanged when that argument is rooted, so a full path that matches the title is
                // kept.
                if (lcReportPath == _ReportTitlePreview || !lcReportPath.Contains("\\") || (lcReportPath.Contains("\\") && !System.IO.Directory.Exists(lcReportPath.Substring(0, lcReportPath.LastIndexOf("\\")))))
                {
                    lcReportPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), lcReportPath);
                }                                                                             
                // The dialog is set up with Sage Reports value loading off, no CSV export option,
                // no edit-mode option and zero copies; the user's choices are read back after it
                // closes.
                lfrmReportAction._CargaValoresSageReports = false;
                loDocPrint._UserControlAdicional = null; 
                lfrmReportAction._UserControlAdicional = loDocPrint._UserControlAdicional;
                lfrmReportAction._MostrarExportacionCSV = false;
                lfrmReportAction._FilePath = lcReportPath;
                lfrmReportAction._Printer = lcPrinter;
                lfrmReportAction._ShowEditMode = false;
                lfrmReportAction._PrinterCopies = 0;

                // Modal; everything after this reads the values the user left in the dialog.
                lfrmReportAction._ShowDialog();
                                
                // Any other result skips configuration and falls through to return false with no
                // error message.
                if (lfrmReportAction.DialogResult == DialogResult.OK)
                {
                    // Opciones genéricas
                    loDocPrint._Vista_Preliminar = lfrmReportAction._Action == Report.ReportAction.preview;

                    // Fichero
                    loDocPrint._Ruta_Fichero = lfrmReportAction._FilePath;

                    // Impresora
                    loDocPrint._Numero_Copias = lfrmReportAction._PrinterCopies;
                    // The printer is written again after the selector values are applied.
                    loDocPrint._Printer = lfrmReportAction._Printer;

                    // Exportaciones
                    loDocPrint._Exportar = !lfrmReportAction._EditMode && lfrmReportAction._Action != Report.ReportAction.Word && lfrmReportAction._Action != Report.ReportAction.rtf && lfrmReportAction._Action != Report.ReportAction.Odt && lfrmReportAction._Action != Report.ReportAction.preview && lfrmReportAction._Action != Report.ReportAction.Email;

                    loDocPrint._EditMode = lfrmReportAction._EditMode;
                    loDocPrint._FieldRandomBackColor = lfrmReportAction._FieldRandomBackColor;
                    // Called after copying edit mode and the field colour flag, so it runs with
                    // those values already on _DocPrint.
                    loDocPrint._ObtenerConfigurarionOpcionesImpresionMultiple();

                    // Comprobamos el tipo de exportación
                    DocPrint.eFormato_exportacion leFormatoExportacion = DocPrint.eFormato_exportacion.Pdf;
                    // Pdf is the default. Actions without a case, such as Word, rtf, Odt or Email,
                    // keep Pdf as well as the pdf, preview and prn cases.
                    switch (lfrmReportAction._Action)
                    {
                        case Report.ReportAction.xls:
                            leFormatoExportacion = DocPrint.eFormato_exportacion.Excel;
                            break;
                        case Report.ReportAction.xlsx:
                            leFormatoExportacion = DocPrint.eFormato_exportacion.Excel_xlsx;
                            break;
                        case Report.ReportAction.html:
                            leFormatoExportacion = DocPrint.eFormato_exportacion.Html;
                            break;
                        case Report.ReportAction.xml:
                            leFormatoExportacion = DocPrint.eFormato_exportacion.Xml;
                            break;
                        case Report.ReportAction.txt:
                            leFormatoExportacion = DocPrint.eFormato_exportacion.txt;
                            break;
                        case Report.ReportAction.csv:
                        // Both csv and delimited actions map to the same CSV format.
                        case Report.ReportAction.delimited:
                            leFormatoExportacion = DocPrint.eFormato_exportacion.CSV;
                            break;

                        //for Pdf documents there is no needed specify the tipo exportacion
                        case Report.ReportAction.pdf:
                        case Report.ReportAction.preview:
                        case Report.ReportAction.prn:
                            break;
                    }
                    loDocPrint._Formato_exportacion = leFormatoExportacion;
                    // The report type, language, template and lot and series flags come from the
                    // dialog's additional user control, cast to the fabrication document selector.
                    CallaBex.S50.Fabricacion.Visual.UserControls.DocumentSelectorFabricacion lDocumentSelectorFabricacion = ((CallaBex.S50.Fabricacion.Visual.UserControls.DocumentSelectorFabricacion)lfrmReportAction._UserControlAdicional);
                    loDocPrint._TipoReport = lDocumentSelectorFabricacion._TipoReport;
                    // The numeric code of the chosen report type is kept to record the user's
                    // choice below and also decides which data path _Obtener_Datos_SageReports
                    // takes.
                    int ltipo = lDocumentSelectorFabricacion._TipoReport._Codigo;
                    loDocPrint._Idioma = lDocumentSelectorFabricacion._CodigoIdioma;
                    loDocPrint._Template = lDocumentSelectorFabricacion._Template;
                    loDocPrint._Imprimir_Lotes = lDocumentSelectorFabricacion._Lotes;
                    loDocPrint._Imprimir_Series = lDocumentSelectorFabricacion._Series;
                    // The file name is resolved after type, language and template are set on
                    // _DocPrint, since those are its inputs.
                    string lcFilename = loDocPrint._GetReportFileName();
                    loDocPrint._ReportFile = lcFilename;
                    loDocPrint._Printer = lfrmReportAction._Printer;            
                    // Stores the chosen type code, report file, export format as Int16, output
                    // path, printer, language and template on the current user through
                    // SageReportSaveByTemplate.
                    Usuario._This.SageReportSaveByTemplate(ltipo, lcFilename, Convert.ToInt16(leFormatoExportacion), loDocPrint._Ruta_Fichero, loDocPrint._Printer, loDocPrint._Idioma, Convert.ToInt32(loDocPrint._Template));
                    loReport._TableName = loDocPrint._ReportBase;
                    // This call refills _cAdicional on the code-17 path, so it must run before the
                    // "Nombre" filter is built from that field below.
                    loReport._ReportData = _Obtener_Datos_SageReports();
                    // Only the first filter keyed "Nombre" is removed, and the loop breaks right
                    // after the removal so enumeration does not go on over the changed collection.
                    foreach (FilterReportBase loFR in loReport._Filtros)
                    {
                        if (loFR._Key == "Nombre")
                        {
                            loReport._Filtros.Remove(loFR);
                            break;
                        }
                    }
                    // The "Nombre" filter carries the article name plus any series and lot summary
                    // gathered while loading data.
                    FilterReport loFilter = new FilterReport("Nombre", "", FilterReportBase.TypeFilter.Especial);
                    loFilter._Value = _cAdicional;
                    loReport._Filtros.Add(loFilter);
                    return true;

                }
            }
            else
            {
                // This branch covers both a missing report base name and missing data. An absent
                // or empty table reports an empty report; otherwise the base name is what is
                // missing.
                if (loReport._ReportData == null || loReport._ReportData.Rows.Count == 0)
                {
                    _Error_Message = ("No se puede imprimir un informe vacío.");
                }
                else
                {
                    _Error_Message = ("No se ha establecido el fichero del Report.");
                }
            }
            // Reached on cancel and after either error message.
            return false;
        }

        /// <summary>
        /// Obtiene los datos del documento actual como un DataTable configurado para mostrarse utilizando Sage Reports.
        /// </summary>
        /// <param name="tdicParametros">Diccionario con los parámetros necesarios para la query de obtención del DataTable.</param>
        /// <returns></returns>
        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // 17 is the default type code, used when no print object or report type has been
            // chosen; otherwise the chosen type's code is used.
            int tipoDocumento = 17;
            Clases.DocPrintFabricacion _DocPrint = (Clases.DocPrintFabricacion)this._DocPrint;

            if (_DocPrint != null && _DocPrint._TipoReport != null)
            {
                tipoDocumento = _DocPrint._TipoReport._Codigo;
            }

            return _Obtener_Datos_SageReports_Por_Tipo(tipoDocumento, tdicParametros);
        }

        /// <summary>
        /// Obtiene los datos del documento actual como un DataTable configurado para mostrarse utilizando Sage Reports.
        /// </summary>
        /// <param name="tdicParametros">Diccionario con los parámetros necesarios para la query de obtención del DataTable.</param>
        /// <returns></returns>
        internal DataTable _Obtener_Datos_SageReports_Por_Tipo(int tipoDocumento, Dictionary<string, object> tdicParametros = null)
        {
            // Code 17 returns the document lines with series and lot text added to each row's
            // "nombre". Any other code returns the items of the first TransformacionPartes
            // relation, or null if there is none.
            var _DocPrint = (Clases.DocPrintFabricacion)this._DocPrint;
            if (tipoDocumento == 17)
            {
                // The base data must include "linea" and "nombre" columns, since the loops below
                // read and write them for every row.
                DataTable data = base._Obtener_Datos_SageReports(tdicParametros);
                // Resetting to the article name means repeated calls rebuild the summary instead
                // of appending to an old one.
                _cAdicional = _NombreArticulo;

                if (_DocPrint._Imprimir_Series)
                {
                    DataTable dtSeries = new DataTable();

                    String lcSql = string.Empty;
                    bool llSeries = true;
                    bool llSeriesEncontradas = false;

                    // Header-level query: distinct series for this company and document number,
                    // added once to _cAdicional.
                    lcSql = @" SELECT DISTINCT SERIE FROM "
                            + _transformacionDA.SQLDatabase("GESTION", "TRANSSER")
                            + " WHERE EMPRESA = " + _transformacionDA.SQLString(_Empresa, 0, ' ', false)
                            + " AND ALBARAN = " + _transformacionDA.SQLString(_Numero, 0, ' ', false);

                    _transformacionDA.SQLExec(lcSql, ref dtSeries, 0, false);

                    // The first series adds the label and each later one adds a comma. Series A1
                    // and B2 give "Name,  SERIES: A1, B2".
                    foreach (DataRow dr in dtSeries.Rows)
                    {
                        if (llSeries)
                        {
                            _cAdicional += ",  SERIES: ";
                            llSeries = false;
                        }
                        if (llSeriesEncontradas)
                        {
                            _cAdicional += ", ";
                        }
                        _cAdicional += Convert.ToString(dr["SERIE"]).TrimEnd();
                        llSeriesEncontradas = true;
                    }

                    // Second pass: each row gets its own series, queried by company, document and
                    // the row's "linea" value.
                    foreach (DataRow fila in data.Rows)
                    {
                        bool llSerie = true; 

                        lcSql = @" SELECT DISTINCT SERIE FROM "
                                + _transformacionDA.SQLDatabase("GESTION", "TRANSER")
                                + " WHERE EMPRESA = " + _transformacionDA.SQLString(_Empresa, 0, ' ', false)
                                + " AND ALBARAN = " + _transformacionDA.SQLString(_Numero, 0, ' ', false)
                                + " AND LINEA = " + _transformacionDA.SQLString(fila["linea"], 0, ' ', false);

                        // The same dtSeries table object is passed by reference and reused for
                        // every row's query.
                        _transformacionDA.SQLExec(lcSql, ref dtSeries, 0, false);

                        // The first series of a row starts a new line with "SERIES: " and later
                        // ones follow with ", ". A row with no series is left unchanged.
                        foreach (DataRow dr in dtSeries.Rows)
                        {
                            if (llSerie)
                            {
                                fila["nombre"] += Environment.NewLine
                                                  + "SERIES: " + Convert.ToString(dr["SERIE"]).TrimEnd();
                                llSerie = false;
                            }
                            else
                            {
                                fila["nombre"] += ", " + Convert.ToString(dr["SERIE"]).TrimEnd();
                            }
                        }
                    }
                }

                if (_DocPrint._Imprimir_Lotes)
                {
                    DataTable dtLotes = new DataTable();

                    String lcSql = string.Empty;
                    bool llLotes = true;
                    bool llLotesEncontrados = false;

                    // Lot summary for the whole document, filtered by company, number and the
                    // period in _lcAny.
                    lcSql = @" SELECT DISTINCT LOTE, CADUCIDAD FROM "
                            + _transformacionDA.SQLDatabase("LOTES", "LTCTRAN")
                            + " WHERE EMPRESA = " + _transformacionDA.SQLString(_Empresa, 0, ' ', false)
                            + " AND NUMERO = " + _transformacionDA.SQLString(_Numero, 0, ' ', false)
                            + " AND PERIODO = " + _transformacionDA.SQLString(_lcAny, 0, ' ', false);

                    _transformacionDA.SQLExec(lcSql, ref dtLotes, 0, false);

                    // The lot label is the upper-cased _lcDefLotes text with no space after the
                    // colon. Each lot may carry its expiry in short-date form in parentheses, so
                    // lots L1 and L2 give ",  LABEL:L1 (date), L2".
                    foreach (DataRow dr in dtLotes.Rows)
                    {
                        if (llLotes)
                        {
                            _cAdicional += ",  " + _lcDefLotes.ToUpper() + ":";
                            llLotes = false;
                        }
                        if (llLotesEncontrados)
                        {
                            _cAdicional += ", ";
                        }
                        _cAdicional += Convert.ToString(dr["LOTE"]).TrimEnd();

                        // The expiry date is shown only when _llSinCaducidad is false and the
                        // CADUCIDAD value's text is not empty.
                        if (!_llSinCaducidad && !string.IsNullOrEmpty(dr["CADUCIDAD"].ToString()))
                        {
                            _cAdicional = _cAdicional + " (" + Convert.ToString(Convert.ToDateTime(dr["CADUCIDAD"]).ToShortDateString()).TrimEnd() + ")";
                        }
                        llLotesEncontrados = true;
                    }

                    // Per-row lot detail, read from the detail lot table by company, number,
                    // period and the row's line (column LINIA).
                    foreach (DataRow fila in data.Rows)
                    {
                        // Both masks are built on every pass through the row loop.
                        ewMascara loMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
                        ewMascara loMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
                        decimal valorUnidades;
                        bool llDatos = true;
                        lcSql = @" SELECT DISTINCT LOTE, CADUCIDAD, UNIDADES, PESO FROM "
                                + _transformacionDA.SQLDatabase("LOTES", "LTDTRAN")
                                + " WHERE EMPRESA = " + _transformacionDA.SQLString(_Empresa, 0, ' ', false)
                                + " AND NUMERO = " + _transformacionDA.SQLString(_Numero, 0, ' ', false)
                                + " AND PERIODO = " + _transformacionDA.SQLString(_lcAny, 0, ' ', false)
                                + " AND LINIA = " + _transformacionDA.SQLString(fila["linea"], 0, ' ', false);

                        _transformacionDA.SQLExec(lcSql, ref dtLotes, 0, false);

                        foreach (DataRow dr in dtLotes.Rows)
                        {
                            // The first lot of a row goes on a new line with the label. Later lots
                            // go on their own line, or after ", " when llImpresionAgrupada is set.
                            if (llDatos)
                            {
                                fila["nombre"] += Environment.NewLine                            
                                                  + _lcDefLotes.ToUpper() + ": " + Convert.ToString(dr["LOTE"]).TrimEnd();
                                llDatos = false;
                            }
                            else
                            {
                                if (!llImpresionAgrupada)
                                {
                                    fila["nombre"] += Environment.NewLine;
                                }
                                else
                                {
                                    fila["nombre"] += ", ";
                                }
                                fila["nombre"] += Convert.ToString(dr["LOTE"]).TrimEnd();
                            }
                            
                            if (!_llSinCaducidad && !string.IsNullOrEmpty(dr["CADUCIDAD"].ToString()))
                            {
                                fila["nombre"] += " (" + Convert.ToString(Convert.ToDateTime(dr["CADUCIDAD"]).ToShortDateString()).TrimEnd() + ")";
                            }
                            // Units, and weight when non-zero, are added only in ungrouped
                            // printing. In grouped mode just lot names and expiry dates appear.
                            if (!llImpresionAgrupada)
                            {
                                valorUnidades = Convert.ToDecimal(dr["UNIDADES"]);
                                fila["nombre"] += " U: " + (valorUnidades).ToString(loMascaraUnidades._Mascara_Net);
                                // Weight is added only when weight handling is on, the query
                                // returned a PESO column and the value is neither DBNull nor zero.
                                if (_llPeso && dtLotes.Columns.Contains("PESO") && (dr["PESO"] != DBNull.Value && Convert.ToDecimal(dr["PESO"]) != 0))
                                {
                                    valorUnidades = Convert.ToDecimal(dr["PESO"]);
                                    fila["nombre"] += " P: " + (valorUnidades).ToString(loMascaraPeso._Mascara_Net);
                                }                             
                            }
                        }
                    }
                }


                // Columns whose "Mascara" extended property names a mask enum member get the
                // matching .NET format string instead. The report can then format the values
                // directly.
                DataColumnCollection _DataColumnCollection = data.Columns;
                foreach (DataColumn loColumn in _DataColumnCollection)
                {
                    brinoria.@global.Diccionarios.KeyDiccionarioMascara kdiccionarioMascara;
                    if (loColumn.ExtendedProperties.Contains("Mascara") && !string.IsNullOrEmpty(Convert.ToString(loColumn.ExtendedProperties.Contains("Mascara"))) && Enum.TryParse(loColumn.ExtendedProperties["Mascara"].ToString(), out kdiccionarioMascara))
                    {
                        brinoria.ewbase.ewMascara lwsMascara = new brinoria.ewbase.ewMascara(kdiccionarioMascara);
                        loColumn.ExtendedProperties["Mascara"] = lwsMascara._Mascara_Net;
                    }
                }

                // Optional columns are dropped according to the weight and size/colour settings.
                // These column names must exist in the base table, because
                // DataColumnCollection.Remove throws for an unknown name.
                if (!_llPeso)
                {
                    data.Columns.Remove("Peso");
                }
                if (!_llColor)
                { 
                    data.Columns.Remove("Talla");
                    data.Columns.Remove("Color");
                }
                // "Linea" is dropped only after both per-row loops, which still read it. Column
                // lookup is case-insensitive, so this matches the "linea" column read above.
                data.Columns.Remove("Linea");


                // A blank row is added to an empty table so the returned table always has at least
                // one row.
                if (data.Rows.Count == 0)
                {
                    data.Rows.Add(data.NewRow());
                }
                return data;
            }
            else
            {
                // Only the first TransformacionPartes relation is used, because the method returns
                // inside the loop.
                foreach (brinoria.interficies.IManteTRel loIManteTRel in _ListewManteTRel)
                {
                    if (loIManteTRel is CallaBex.S50.Fabricacion.Negocio.Clases.TransformacionPartes)
                    {
                        Type lDetailType = typeof(CallaBex.S50.Fabricacion.Negocio.Clases.TransformacionPartes.Linia);
                        // The columns come from the public shape of TransformacionPartes.Linia,
                        // filled from that relation's items.
                        DataTable data = _CreaDataTableReports(lDetailType, ((CallaBex.S50.Fabricacion.Negocio.Clases.TransformacionPartes)loIManteTRel)._Items);
                        DataColumnCollection _DataColumnCollection = data.Columns;
                        foreach (DataColumn loColumn in _DataColumnCollection)
                        {
                            brinoria.@global.Diccionarios.KeyDiccionarioMascara kdiccionarioMascara;
                            if (loColumn.ExtendedProperties.Contains("Mascara") && !string.IsNullOrEmpty(Convert.ToString(loColumn.ExtendedProperties.Contains("Mascara"))) && Enum.TryParse(loColumn.ExtendedProperties["Mascara"].ToString(), out kdiccionarioMascara))
                            {
                                brinoria.ewbase.ewMascara lwsMascara = new brinoria.ewbase.ewMascara(kdiccionarioMascara);
                                loColumn.ExtendedProperties["Mascara"] = lwsMascara._Mascara_Net;
                            }
                        }
                        // Same masking and one-blank-row rule as the code-17 path, but no columns
                        // are removed.
                        if (data.Rows.Count == 0)
                        {
                            data.Rows.Add(data.NewRow());
                        }
                        return data;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Obtiene una lista de valores para mostrar en la caja de filtros en Sage Reports.
        /// </summary>
        /// <param name="tdicParametros">Diccionario con los parámetros necesarios para Sage Reports.</param>
        /// <returns></returns>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // The override asks for every marked property, including those whose value is null.
            return _Obtener_Filtros_SageReports(tdicParametros, true);
        }

        /// <summary>
        /// Obtiene una lista de valores para mostrar en la caja de filtros en Sage Reports.
        /// </summary>
        /// <param name="tdicParametros">Diccionario con los parámetros necesarios para Sage Reports.</param>
        /// <param name="includeEmptyValues">Indica si deben incluirse en el diccionario controles cuyo valor viene vacío.</param>
        /// <returns></returns>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null, bool includeEmptyValues = false)
        {
            Dictionary<string, object> ldicFiltros = new Dictionary<string, object>();

            // Every public property is read by reflection. Only those carrying ReportProperty
            // attributes produce filters, one per attribute.
            foreach (var lmbrInfo in this.GetType().GetProperties().OfType<MemberInfo>())
            {
                foreach (var laAttr in lmbrInfo.GetCustomAttributes(typeof(ReportProperty), false).OfType<ReportProperty>())
                {
                    // Obtenemos el valor de la propiedad o campo en cuestión.
                    object value = ((PropertyInfo)lmbrInfo).GetValue(this, null);

                    // Null values are skipped unless includeEmptyValues is true; included nulls
                    // become an empty string.
                    if (value != null || includeEmptyValues)
                    {
                        // Obtenemos el nombre de la propiedad para guardarlo como Key.
                        string key = laAttr._Nombre;

                        // Obtenemos el título de la propiedad para mostrarlo como Descripción.
                        string description = laAttr._Titulo;

                        // Por si acaso borramos un item con la misma key de forma previa
                        if (ldicFiltros.ContainsKey(key))
                        {
                            // If two attributes share a key, the one read later replaces the
                            // earlier one.
                            ldicFiltros.Remove(key);
                        }

                        // The value goes through _FormatValue with the attribute's format string
                        // and is then turned into text for the filter.
                        FilterReport filtro = new FilterReport(key, value == null ? "" : Convert.ToString(_FormatValue(value, laAttr._FormatString)), FilterReport.TypeFilter.Especial);
                        filtro._Description = description;
                        ldicFiltros.Add(key, filtro);
                    }
                }
            }

            // Added as a plain bool rather than a FilterReport. It is true when the parts cost
            // total is non-zero.
            ldicFiltros.Add("ShowPartesCoste", _Total_Coste_Partes != 0);

            return ldicFiltros;
        }

        /// <summary>
        /// Formatea un valor de debiendo usar un formato dado.
        /// </summary>
        /// <param name="toValue">Valor a formatear.</param>
        /// <param name="tcFormat">Formato a aplicar.</param>
        /// <returns>Objeto conteniendo el valor formateado de forma dinámica.</returns>
        protected override object _FormatValue(object toValue, string tcFormat)
        {
            // Null becomes an empty string. An empty format, or a type other than DateTime or
            // decimal, returns the value unchanged.
            if (toValue == null)
            {
                toValue = string.Empty;
            }
            else
            {
                if (!string.IsNullOrEmpty(tcFormat))
                {
                    if (toValue is DateTime)
                    {
                        try
                        {
                            toValue = ((DateTime)toValue).ToString(tcFormat);
                        }
                        catch { /* El formato no es correcto. Se deja el formato por defecto. */ }
                    }
                    else if (toValue is decimal)
                    {
                        // For decimals the format is first tried as a mask dictionary key and then
                        // used as a normal .NET format string. An invalid format leaves the
                        // decimal unformatted.
                        try
                        {
                            brinoria.@global.Diccionarios.KeyDiccionarioMascara kdiccionarioMascara;
                            if (Enum.TryParse(tcFormat, out kdiccionarioMascara))
                            {
                                //Es un formato del diccionario de mascaras
                                brinoria.ewbase.ewMascara lwsMascara = new brinoria.ewbase.ewMascara(kdiccionarioMascara);
                                toValue = ((decimal)toValue).ToString(lwsMascara._Mascara_Net);
                            }
                            else
                            {
                                toValue = ((decimal)toValue).ToString(tcFormat);
                            }
                        }
                        catch { /* El formato no es correcto. Se deja el formato por defecto. */ }
                    }
                }
            }

            return toValue;
        }

        /// <summary>
        ///  Ordenación de los campos de busqueda en la ventana de Navegación.
        /// </summary>
        /// <param name="_Documento">NavigationControlValueArgs del documento.</param>
        /// <param name="_Articulo">NavigationControlValueArgs del artículo.</param>
        /// <param name="_Otro">NavigationControlValueArgs de ordenación alternativa.</param>
        public void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Articulo, _NavegacionOrdenCampo _Otro)
        {
            // Document searches sort by company and number; article searches sort by company,
            // article and number. The third ordering button is hidden.
            _Documento._AliasCamp = "Empresa, Numero";
            _Documento._TitolBoto = "Documento";
            _Documento._Visible = true;
            _Articulo._AliasCamp = "Empresa, Articulo, Numero";
            _Articulo._TitolBoto = "Artículo";
            _Articulo._Visible = true;
            _Otro._Visible = false;
        }

        // La propiedad _Cabecera_Plena indica si la cabecera del documento 
        //    tiene todos los campos obligatorios y por tanto ya se puede 
        //    pasar al detalle de documento.
        public bool _Cabecera_Plena(bool lMensaje)
        {
            // For this document a full header needs no more than the minimum header check.
            return this._Cabecera_Minima(lMensaje);
        }

        /// <summary>
        /// Muestra un mensaje de Aviso por el sistema.
        /// </summary>        
        public void _Mostrar_Mensaje_Aviso(string tcMensaje)
        {
            // Modal information box titled with the maintenance title.
            FUNCTIONS._MessageBox(tcMensaje, this._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Muestra un mensage de Error por el sistema.
        /// </summary>        
        public void _Mostrar_Mensaje_Error(string tcMensaje)
        {
            // Same as the notice helper but with the error icon.
            FUNCTIONS._MessageBox(tcMensaje, this._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Procesa el acabado del producto de transformacion.
        /// </summary>
        public void _Transformacion_Cerrar()
        {
            // Nothing happens, not even a save, when the document fails validation or has zero
            // header units.
            if (!this._Es_Valido())
            {
                return;
            }

            if (_Unidades == 0)
            {
                // Only the message is set; no dialog is shown from here.
                _Mensaje_Error = "Debe introducir unidades en la cabecera.";
                return;
            }


            frmAlbaranTransformacionAcabado lfrmAlbaranTransformacionAcabado = new frmAlbaranTransformacionAcabado();
            // The closing dialog starts from this document's cost-update setting.
            lfrmAlbaranTransformacionAcabado._ActualizarCoste = _lActualizarCoste;

            // On OK only lines with an article get the finish date, the finished flag and the
            // cost-update flag. Lines with a blank article are left unchanged.
            if (lfrmAlbaranTransformacionAcabado.ShowDialog() == DialogResult.OK)
            {
                foreach (AlbaranTransformacion.AlbaranTransformacionDetalle.Linia loLinia in detalleDocumento)
                {
                    if (!string.IsNullOrWhiteSpace(loLinia._Articulo))
                    {
                        loLinia._Fecha = Convert.ToDateTime(lfrmAlbaranTransformacionAcabado._Fecha_Acabado);
                        loLinia._Acabado = true;
                        loLinia._ActualizarCosteArticuloComponente = lfrmAlbaranTransformacionAcabado._ActualizarCoste;
                    }
                }

                this._Acabado = true;
                // The header's finish date comes from the dialog, while each line's date is that
                // value converted to DateTime.
                this._Fecha_Acabado = lfrmAlbaranTransformacionAcabado._Fecha_Acabado;
            }

            // The save runs whether the dialog was accepted or cancelled, before the extension
            // steps and the cost updates.
            _Save();


            //Operaciones de Cierre de extensiones 
            ExtensionesFabricacionExt.__OperacionesDeCierreDesdeExtensiones(this, false);

            //Actualizamos coste de los articulos componentes
            foreach (AlbaranTransformacion.AlbaranTransformacionDetalle.Linia loLinia in detalleDocumento)
            {
                // Component costs are updated only for lines with an article and only when the
                // dialog's cost option is set. This option is read even when the dialog was
                // cancelled.
                if (!string.IsNullOrWhiteSpace(loLinia._Articulo) && lfrmAlbaranTransformacionAcabado._ActualizarCoste)
                {
                    // The line cost becomes the article's last cost.
                    loLinia._oArticulo._UltimoCoste = loLinia._Coste;

                    // Esto es para la versión de Articulos por tallas y colores
                    if (!string.IsNullOrWhiteSpace(loLinia._Talla) && !string.IsNullOrWhiteSpace(loLinia._Color))
                    {
                        // When both size and colour are set on the line, they are copied to the
                        // article first. Only the last-costs entry for the line's warehouse is
                        // then updated.
                        loLinia._oArticulo._Talla = loLinia._Talla;
                        loLinia._oArticulo._Color = loLinia._Color;

                        loLinia._oArticulo._Actualizar_Coste_TablaUltimosCostes(loLinia._Coste, loLinia._Almacen);
                    }
                    else
                    {
                        // Without size and colour, the article cost is updated. The warehouse
                        // last-costs table is also updated unless the article works with sizes and
                        // colours.
                        loLinia._oArticulo._Actualizar_Coste(loLinia._Coste, true);

                        // Actualizamos los costes del almacén de tabla de últimos costes
                        if (!loLinia._oArticulo._Con_TallasyColores)
                        {
                            loLinia._oArticulo._Actualizar_Coste_TablaUltimosCostes(loLinia._Coste, loLinia._Almacen);
                        }
                    }
                    //modificamos el Articulo
                    loLinia._oArticulo._Save();
                }
            }

            // Reloads the document after the save and the article cost updates.
            _Refresh();
        }
        #endregion
    }
}
