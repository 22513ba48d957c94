/*
 * Builds the journal listing: column captions, widths and numeric masks, report filter labels, the
 * option-panel controls, and the DataTable of rows. The caption method reads shared option fields
 * (incluirSecundarias, agrupacionAnalitica, nombreImpuesto), so their values at call time decide
 * the headings. _DataTable first recovers options and filters, then queries the in-range rows and,
 * optionally, the accumulated rows from earlier dates. It merges them, numbers the rows, injects
 * secondary-account rows and blanks non-numbered rows before returning. _SetDefaultValues stores
 * option controls in fields that the checkbox handler and _RefreshScreen later use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox.UserControls;



namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase de listado del Libro Diario.
    /// </summary>
    public partial class LibroDiario : Listados
    {
        #region Métodos Sobreescritos
        /// <summary>
        /// Establece los nombres de las columnas de los datos que se
        /// mostrarán en la hoja de cálculo o informe, en su caso.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Default level-1 debit/credit captions, kept when secondary accounts are excluded or
            // the grouping is neither Plan nor Codigo_analitico. The currency variants append the
            // configured symbol; with a symbol "$", tcdDebeDiv becomes "@Debe NA1 ($)".
            string tcdDebe = "@Debe NA1";
            string tcdHaber = "@Haber NA1";
            string tcdDebeDiv = "@Debe NA1 (" + _DivisaConfig.ObtenerSimboloDivisa() + ")";
            string tcdHaberDiv = "@Haber NA1 (" + _DivisaConfig.ObtenerSimboloDivisa() + ")";

            // The analytic grouping changes the level-1 captions only when secondary accounts are
            // included; any other grouping value falls through the switch and leaves the defaults.
            if (incluirSecundarias)
            {
                switch (agrupacionAnalitica)
                {
                    case TipoAgrupacion.Plan:
                        // Unlike the other variants these captions carry no leading "@", so the
                        // Replace("@", "") in the filter labels below leaves them as they are.
                        tcdDebe = "Debe plan";
                        tcdHaber = "Haber plan";
                        tcdDebeDiv = "Debe plan (" + _DivisaConfig.ObtenerSimboloDivisa() + ")";
                        tcdHaberDiv = "Haber plan (" + _DivisaConfig.ObtenerSimboloDivisa() + ")";
                        break;
                    case TipoAgrupacion.Codigo_analitico:
                        tcdDebe = "@Debe CA";
                        tcdHaber = "@Haber CA";
                        tcdDebeDiv = "@Debe CA (" + _DivisaConfig.ObtenerSimboloDivisa() + ")";
                        tcdHaberDiv = "@Haber CA (" + _DivisaConfig.ObtenerSimboloDivisa() + ")";
                        break;
                }
            }

            // Keys are DataTable column names and values are their headings. The tax name is
            // concatenated into the tax captions; with nombreImpuesto "IVA", importeiva reads
            // "@Importe IVA" and porcen_iva "@% IVA".
            Dictionary<string, string> columnCaptions = new Dictionary<string, string>()
            {
                {"multiejercicio", "Ejercicio"},
                {"asiento","Asiento"},
                {"asientonav", "Asiento"},
                {"fecha","Fecha"},
                {"cuenta","Cuenta"},
                {"denominacion","Definición cuenta"},
                {"definicion","Concepto"},
                {"debe", "Debe"},
                {"haber", "Haber"},
                {"plananalitico", "Plan analítico"},
                {"codplan", "C. Plan Analítico"},
                {"nomplan", "N. Plan Analítico"},
                {"nivelanalitico1", "Nivel analítico 1"},
                {"codigona1", "C. NA1"},
                {"nombrena1", "N. NA1"},
                {"debena1", tcdDebe},
                {"haberna1", tcdHaber},
                {"nivelanalitico2", "Nivel analítico 2"},
                {"codigona2", "C. NA2"},
                {"nombrena2", "N. NA2"},
                {"debena2", "@Debe NA2"},
                {"haberna2", "@Haber NA2"},
                {"codigoanalitico", "Código analítico"},
                {"nombreanalitico", "Nombre analítico"},
                {"comentario","Observaciones"},
                {"factura", "Factura"},
                {"cuentaiva", "@Contrapartida"},
                {"nombrecontrapartida", "Definición contrapartida"},
                {"baseimp","Base Imp."},
                {"importeiva","@Importe " + nombreImpuesto},
                {"porcen_iva","@% " + nombreImpuesto},
                {"porcen_rec","% recargo"},
                //Divisa
                {"divisa_debena1", tcdDebeDiv},
                {"divisa_haberna1", tcdHaberDiv},
                {"divisa_debena2", "@Debe NA2 (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"},
                {"divisa_haberna2", "@Haber NA2 (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"},
                {"divisa_baseimp", "@Base Imp. (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"},
                {"divisa_importeiva","@Importe " + nombreImpuesto + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"}
            };

            // The dictionary is passed by reference together with tldTranslate before the combined
            // result is handed to the base class.
            AddColumnCaptions(ref columnCaptions, tldTranslate);
            base._SetColumnCaptions(columnCaptions);

            // Report filter labels reuse the caption strings chosen above with "@" removed, so
            // they follow the grouping; with Codigo_analitico, wc_debena1 is labelled "Debe CA".
            _AddFilterReport("wc_debena1", tcdDebe.Replace("@", ""), FilterReportBase.TypeFilter.enumerado);
            _AddFilterReport("wc_haberna1", tcdHaber.Replace("@", ""), FilterReportBase.TypeFilter.enumerado);
            _AddFilterReport("wc_divisadebe", "Debe (" + _DivisaConfig.ObtenerSimboloDivisa() + ")", FilterReportBase.TypeFilter.enumerado);
            _AddFilterReport("wc_divisahaber", "Haber (" + _DivisaConfig.ObtenerSimboloDivisa() + ")", FilterReportBase.TypeFilter.enumerado);
            _AddFilterReport("wc_divisa_debena1", tcdDebeDiv.Replace("@", ""), FilterReportBase.TypeFilter.enumerado);
            _AddFilterReport("wc_divisa_haberna1", tcdHaberDiv.Replace("@", ""), FilterReportBase.TypeFilter.enumerado);
            _AddFilterReport("wc_divisa_debena2", "Debe NA2 (" + _DivisaConfig.ObtenerSimboloDivisa() + ")", FilterReportBase.TypeFilter.enumerado);
            _AddFilterReport("wc_divisa_haberna2", "Haber NA2 (" + _DivisaConfig.ObtenerSimboloDivisa() + ")", FilterReportBase.TypeFilter.enumerado);
            _AddFilterReport("wc_titulobimpodiv", "Base Imp. (" + _DivisaConfig.ObtenerSimboloDivisa() + ")", FilterReportBase.TypeFilter.enumerado);
            _AddFilterReport("wc_tituloivadiv", "Importe " + nombreImpuesto + " (" + _DivisaConfig.ObtenerSimboloDivisa() + ")", FilterReportBase.TypeFilter.enumerado);
        }

        /// <summary>
        /// Copies only keys that are not already present, so widths set in _SetColumnWidth win over
        /// caller-supplied ones for the same key. With "cuenta"=80 already set and
        /// {"cuenta":120,"fecha":70} passed, cuenta stays 80 and fecha is added as 70. A null
        /// second argument leaves the dictionary unchanged.
        /// </summary>
        private void AddColumnWidths(ref Dictionary<string, int> tldTranslate, Dictionary<string, int> tldTranslateNew = null)
        {

            if (tldTranslateNew != null)
            {
                foreach (KeyValuePair<string, int> kVT in tldTranslateNew)
                {
                    if (!tldTranslate.ContainsKey(kVT.Key))
                    {
                        tldTranslate.Add(kVT.Key, kVT.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Establece los anchos de las columnas de los datos que se mostrarán
        /// en la hoja de cálculo o informe, en su caso.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {

            // Dictionary.Add throws on a repeated key, so each column name may appear only once in
            // this list.
            Dictionary<string, int> columnWidths = new Dictionary<string, int>();

            columnWidths.Add("asiento", 50);
            columnWidths.Add("cuenta", 80);
            columnWidths.Add("debe", 100);
            columnWidths.Add("haber", 100);
            columnWidths.Add("plananalitico", 150);
            columnWidths.Add("nivelanalitico1", 180);
            columnWidths.Add("debena1", 100);
            columnWidths.Add("haberna1", 100);
            columnWidths.Add("nivelanalitico2", 180);
            columnWidths.Add("debena2", 100);
            columnWidths.Add("haberna2", 100);
            columnWidths.Add("comentario", 150);
            columnWidths.Add("factura", 80);
            columnWidths.Add("cuentaiva", 80);
            columnWidths.Add("nombrecontrapartida", 150);
            columnWidths.Add("baseimp", 100);
            columnWidths.Add("importeiva", 100);
            columnWidths.Add("porcen_iva", 60);
            columnWidths.Add("porcen_rec", 60);
            //Divisa
            columnWidths.Add("divisa", 50);
            columnWidths.Add("divisa_debe", 100);
            columnWidths.Add("divisa_haber", 100);
            columnWidths.Add("divisa_debena1", 100);
            columnWidths.Add("divisa_haberna1", 100);
            columnWidths.Add("divisa_debena2", 100);
            columnWidths.Add("divisa_haberna2", 100);
            columnWidths.Add("divisa_baseimp", 100);
            columnWidths.Add("divisa_importeiva", 100);
            //Fin divisa


            AddColumnWidths(ref columnWidths, tldTranslate);
            // The base class receives the built-in widths plus any caller keys that
            // AddColumnWidths merged in.
            base._SetColumnWidth(columnWidths);
        }

        /// <summary>
        /// Método que asigna el objeto Datatable que contiene los datos que aparecerán en
        /// el listado.
        /// </summary>
        /// <returns>Objeto Datatable que contiene los datos que aparecerán en
        /// el listado.</returns>
        public override DataTable _DataTable()
        {
            // Options are recovered before tipoLibro and the inclusion flags are read below.
            recuperarOpcionesListado();

            if (tipoLibro == eTipoLibro.OficialMensual)
            {
                // The official monthly book returns early and skips every step below, including
                // the row numbering and the zero-amount columns step.
                return dataTableOficialMensual();
            }

            // These tables are filled by reference by dataTableLibroDiario and injected near the
            // end; the accumulated one stays empty when accumulated rows are not requested.
            DataTable  tdtSecundarias = new DataTable();
            DataTable   tdtSecundariasAcum = new DataTable() ;

            // Filters are recovered before _cFiltroFecha is used for the main query.
            recuperacionFiltrosLibroDiario();
            // Obtenemos el datatable del libro diario.
            DataTable   tdtDatosLibro = dataTableLibroDiario(_cFiltroFecha, ref tdtSecundarias);
            // Obtenemos el datatable de acumulados.
            DataTable   tdtDatosAcum = new DataTable();
            // Accumulated rows come from a second query whose date filter is built by
            // recuperarFiltroFechaMinima for alias "a" and column "fecha". When disabled, an empty
            // table is still passed on to tratamientoAcumuladosBase.
            if (incluirAcumulados)
            {
                string lcFiltroFecha = "";
                recuperarFiltroFechaMinima(ref lcFiltroFecha, "a", "fecha");
                tdtDatosAcum = dataTableLibroDiario(lcFiltroFecha, ref tdtSecundariasAcum);
            }
            tratamientoAcumuladosBase(ref tdtDatosLibro, ref tdtDatosAcum);
            if (usarLineasSeparacion)
            {
                tratamientoOpcionLineasSeparacion(ref tdtDatosLibro);
            }

            // Each column named in listaCamposIvaDivisa is set to size to all its cells, only when
            // tax data is included.
            if (incluirDatosIva)
            {
                foreach (string cadaCampo in listaCamposIvaDivisa)
                {
                    setAutoSizeModeDataTableColumns(cadaCampo, DataGridViewAutoSizeColumnMode.AllCells, ref tdtDatosLibro);
                }
            }

            // The "comentario" column is processed only when observations are requested.
            if (incluirObservaciones)
            {
                tratamientoComentariosRTF("comentario", ref tdtDatosLibro);
            }

            // Con la opción 'incluir cuentas secundarias' e 'incluir operaciones con
            // apertura' marcadas, en el caso de que no haya ningún movimiento en una
            // fecha anterior a la 'de Desde' de filtros y que haya movimientos dentro
            // del rango de fechas, la opción de acumulados trae igualmente los movimientos
            // de las cuentas secundarias aunque no existan en el rango de fechas normal.
            if (!ordenadoPlanAnalitico && incluirAcumulados)
            {
                // This step is skipped when the listing is ordered by analytic plan.
                tratamientoAcumuladosAnteriores(ref tdtDatosLibro, ref tdtDatosAcum);
            }

            ///Inserto el número secuencial en la nueva columna del datatable 'GroupSageReports2'.
            foreach (DataRow tdrRow in tdtDatosLibro.Rows)
            {
                // A row gets its 1-based position in Rows when GroupSageReports2 already holds a
                // value, or when both GroupSageReports2 and GroupSageReports3 are blank. A row at
                // index 4 with any value in GroupSageReports2 gets 5. A row with GroupSageReports2
                // blank but GroupSageReports3 filled stays blank and is cleared by the loop
                // further down.
                if (string.IsNullOrWhiteSpace(Convert.ToString(tdrRow["GroupSageReports2"])))
                {
                    if (string.IsNullOrWhiteSpace(Convert.ToString(tdrRow["GroupSageReports3"])))
                    {
                        tdrRow["GroupSageReports2"] = tdtDatosLibro.Rows.IndexOf(tdrRow) + 1;
                    }
                }
                else
                {
                    tdrRow["GroupSageReports2"] = tdtDatosLibro.Rows.IndexOf(tdrRow) + 1;
                }
            }
            // The "divisa" column is transformed here, before secondary rows are injected.
            ExtensionesListados.__TransformarSimboloDivisa(tdtDatosLibro, "divisa");

            // Secondary rows are injected only when the listing is not ordered by plan:
            // accumulated ones first, then the in-range ones.
            if (!ordenadoPlanAnalitico && incluirSecundarias)
            {
                if (incluirAcumulados)
                {
                    tratamientoInyectarSecundariaAcum(ref tdtDatosLibro, ref tdtSecundariasAcum);
                }
                tratamientoInyectarSecundaria(ref tdtDatosLibro, ref tdtSecundarias);
            }

            // Eliminar el número de asiento de las cuentas 
            // que son agrupaciones (NO DE grupo: GroupReport1) que se generen a consecuencia de acumulados.
            foreach (DataRow tdrRow in tdtDatosLibro.Rows)
            {
                // Runs after injection, so it sees both original and injected rows; any row whose
                // GroupSageReports2 is still blank loses its entry number and year. Tax fields are
                // cleared only when tax data and secondary accounts are both included.
                if (string.IsNullOrWhiteSpace(Convert.ToString(tdrRow["GroupSageReports2"])))
                {
                    tdrRow["asiento"] = DBNull.Value;
                    tdrRow["multiejercicio"] = "";
                    if (incluirDatosIva && incluirSecundarias)
                    {
                        tdrRow["factura"] = "";
                        tdrRow["cuentaiva"] = "";
                        tdrRow["nombrecontrapartida"] = "";
                        tdrRow["baseimp"] = DBNull.Value;
                        tdrRow["importeiva"] = DBNull.Value;
                        tdrRow["divisa_baseimp"] = DBNull.Value;
                        tdrRow["divisa_importeiva"] = DBNull.Value;
                        tdrRow["porcen_iva"] = DBNull.Value;
                        tdrRow["porcen_rec"] = DBNull.Value;
                    }
                }
            }

            // Applied last, after all rows exist, and only to the listed debit/credit columns; tax
            // and other currency amount columns are not in the list.
            FUNCTIONS.VaciarSiCero(tdtDatosLibro, new string[] { "debe", "haber", "divisa_debe", "divisa_haber", "debena1", "haberna1", "debena2", "haberna2" });

            return tdtDatosLibro;
        }

        /// <summary>
        /// Método que asigna las máscaras a los campos numéricos de datos que
        /// aparecerán en el listado.
        /// </summary>
        public override void _SetColumnMasks()
        {
            // With no results, neither masks nor the base method are applied.
            if (_Resultados == null)
            {
                return;
            }

            foreach (DataColumn tDc in _Resultados.Columns)
            {
                // ExtendedProperties.Add throws on an existing key, so columns must not already
                // carry SortMode or Mascara. Every column is made non-sortable, whatever its name.
                tDc.ExtendedProperties.Add("SortMode", DataGridViewColumnSortMode.NotSortable);

                // Names are trimmed before matching. Amount columns get the amount mask, the two
                // percentage columns get the percentage mask, and all others get none.
                switch (tDc.ColumnName.ToString().Trim())
                {
                    case "debe":
                    case "haber":
                    case "debena1":
                    case "debena2":
                    case "baseimp":
                    case "haberna1":
                    case "haberna2":
                    case "importeiva":
                    //Divisa
                    case "divisa_debe":
                    case "divisa_haber":
                    case "divisa_debena1":
                    case "divisa_debena2":
                    case "divisa_baseimp":
                    case "divisa_haberna1":
                    case "divisa_haberna2":
                    case "divisa_importeiva":
                        tDc.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;

                    case "porcen_iva":
                        tDc.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;

                    case "porcen_rec":
                        tDc.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Método que crea e inicializa los controles de filtros del listado.
        /// </summary>
        /// <param name="toControlsFiltros">Diccionario que contendrá los controles que se mostrarán en
        /// el panel de filtros.</param>
        /// <param name="toControlsOpciones">Diccionario que contendrá los controles que se mostrarán en
        /// el panel de opciones</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base class creates the controls first; this method then adjusts those found in
            // the options dictionary.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // The presence of this combo picks the branch. When present, the draft option is
            // selected, the level controls are hidden, and the secondary-account controls follow
            // _lUsarSecundariasFlag. When absent, every secondary-account control is hidden and
            // disabled.
            if (toControlsOpciones.ContainsKey("cmbBorradorOficialOf"))
            {
                ewcombobox tEcmb = (ewcombobox)toControlsOpciones["cmbBorradorOficialOf"];
                tEcmb.SelectedItem = "Borrador";
                tEcmb.Width = 280;
                if (toControlsOpciones.ContainsKey("ewlabelNiveldecuenta"))
                {
                    ewlabel tElbl = (ewlabel)toControlsOpciones["ewlabelNiveldecuenta"];
                    tElbl.Visible = false;
                    // Tab order is set even though the label is hidden.
                    tElbl.TabIndex = 2;
                }
                if (toControlsOpciones.ContainsKey("cmbCuentasNivel1Nive"))
                {
                    ewcombobox tEcmb2 = (ewcombobox)toControlsOpciones["cmbCuentasNivel1Nive"];
                    tEcmb2.Enabled = false;
                    tEcmb2.Visible = false;
                    tEcmb2.TabIndex = 3;
                }
                // Los controles secundarios se crean ANTES que los controles de desglose.
                if (toControlsOpciones.ContainsKey("chIncluirdetalleanal"))
                {
                    ewcheckbox tEchk = (ewcheckbox)toControlsOpciones["chIncluirdetalleanal"];
                    tEchk.Enabled = tEchk.Visible = _lUsarSecundariasFlag;
                    // Unchecking this box resets the ordering checkbox and grouping combo through
                    // LoCheckSecundarias_CheckedChanged.
                    tEchk.CheckedChanged += LoCheckSecundarias_CheckedChanged;
                }
                if (toControlsOpciones.ContainsKey("chOrdenadoporplanana"))
                {
                    // Stored in a field because the handler and _RefreshScreen use it later.
                    loCheckOrdenado = (ewcheckbox)toControlsOpciones["chOrdenadoporplanana"];
                    loCheckOrdenado.Enabled = loCheckOrdenado.Visible = _lUsarSecundariasFlag;
                }
                if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
                {
                    loLabelAgrupado = (ewlabel)toControlsOpciones["ewlabelAgrupadopor"];
                    loLabelAgrupado.Visible = _lUsarSecundariasFlag;
                }
                if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
                {
                    loComboAgrupado = (txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"];
                    loComboAgrupado.Visible = _lUsarSecundariasFlag;
                    // Properties are reloaded after its visibility is set.
                    loComboAgrupado._Reload_propiedades();
                }


                if (toControlsOpciones.ContainsKey("chDesglosaraperturar"))
                {
                    ewcheckbox tEchk2 = (ewcheckbox)toControlsOpciones["chDesglosaraperturar"];
                    // The breakdown checkbox is hidden and disabled.
                    tEchk2.Enabled = tEchk2.Visible = false;
                }
            }
            else
            {
                if (toControlsOpciones.ContainsKey("chIncluirdetalleanal"))
                {
                    ewcheckbox tEchk1 = (ewcheckbox)toControlsOpciones["chIncluirdetalleanal"];
                    tEchk1.Enabled = tEchk1.Visible = false;
                }
                if (toControlsOpciones.ContainsKey("chOrdenadoporplanana"))
                {
                    loCheckOrdenado = (ewcheckbox)toControlsOpciones["chOrdenadoporplanana"];
                    loCheckOrdenado.Enabled = loCheckOrdenado.Visible = false;
                }
                if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
                {
                    loLabelAgrupado = (ewlabel)toControlsOpciones["ewlabelAgrupadopor"];
                    loLabelAgrupado.Visible = false;
                }
                if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
                {
                    // The same control is cast to txtFiltroAgrupacionAnalitica to keep it in the
                    // field, and to ewcombobox to disable and hide it.
                    loComboAgrupado = (txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"];
                    ewcombobox tEcmb = (ewcombobox)toControlsOpciones["txtFiltroAgrupacionAnalitica"];
                    tEcmb.Enabled = tEcmb.Visible = false;
                }
            }
        }

        /// <summary>
        /// Método lanzado cuando el checkbox de incluir secundarías es modificado.
        /// Para resetear el valor del checkbox de 'ordenado plan analitico' y del combo
        /// 'agrupado'.
        /// </summary>
        private void LoCheckSecundarias_CheckedChanged(object sender, EventArgs e)
        {
            // This reads the diccionarioControlesOpciones field rather than a method argument, and
            // acts only when the secondaries checkbox becomes unchecked.
            if (diccionarioControlesOpciones.ContainsKey("chIncluirdetalleanal"))
            {             
                if (!((ewcheckbox)diccionarioControlesOpciones["chIncluirdetalleanal"]).Checked)
                {
                    if (diccionarioControlesOpciones.ContainsKey("chOrdenadoporplanana"))
                    {
                        loCheckOrdenado = (ewcheckbox)diccionarioControlesOpciones["chOrdenadoporplanana"];
                        loCheckOrdenado.Checked = false;
                    }

                    if (diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
                    {
                        loComboAgrupado = (txtFiltroAgrupacionAnalitica)diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"];
                        // The grouping code is the numeric value of Sin_agrupar as a string
                        // left-padded with zeros to two characters; a value of 3 would become
                        // "03".
                        loComboAgrupado._Codigo = Convert.ToString(Convert.ToString(Convert.ToInt32(TipoAgrupacion.Sin_agrupar)).PadLeft(2, '0'));
                    }
                }
            }
        }

        /// <summary>
        /// Método que presenta los filtros utilizados en el informe del Libro Diario.          
        /// </summary>
        /// <param name="toControlsFiltros">Diccionario que contendrá los controles que se mostrarán en
        /// el panel de filtros.</param>
        /// <param name="toControlsOpciones">Diccionario que contendrá los controles que se mostrarán en
        /// el panel de opciones</param>
        public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base refresh runs first. Margins are then set on the fields stored by
            // _SetDefaultValues, so that method must have run with the same keys or the fields are
            // unset.
            base._RefreshScreen(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones.ContainsKey("chOrdenadoporplanana"))
            {
                // The checkbox and label get a left margin of 20, and the combo 50, placing the
                // combo further right than the controls above it.
                loCheckOrdenado.Margin = new Padding(20, 5, 0, 1);
            }
            if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
            {
                loLabelAgrupado.Margin = new Padding(20, 5, 0, 1);
            }
            if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                loComboAgrupado.Margin = new Padding(50, 5, 0, 1);
            }
        }

        #endregion //Métodos Sobreescritos
    }
}
