/*
 * Builds a sales comparison report from delivery-note lines, summing one measure (units, boxes,
 * amounts, amounts in currency or profit) per family and article, optionally per client, for two
 * date periods over one to three fiscal years. _SetDefaultValues fills the year checklist and
 * keeps the measure combo. _Valid maps checked positions to year names and checks the dates.
 * _DataTable rebases the periods to each year, runs two queries per year into six slots, merges
 * and totals them, and maps them to actual, anterior and tpc columns. The distinct year count
 * picks the report file, columns, captions and percentage formulas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.objetos;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Marks the report class so code coverage tools leave it out.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ComparativoVentas : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// _lDesgloseClientes is read from the lDesglosarclientes option at the start of
        /// _DataTable. It decides whether the query, the merge and the grouping use the client as
        /// an outer key. _lAgruparFamilias, read from lAgrupadoporfamilia, chooses the family-only
        /// output path.
        /// </summary>
        private bool _lDesgloseClientes;
        private bool _lAgruparFamilias;
        /// <summary>
        /// Global settings are read once, when the report object is created: the company code,
        /// whether box quantities are enabled (which keeps or drops the Cajas combo entry) and the
        /// current fiscal year. _DataTable compares that year with each selected year to decide
        /// whether dates must be rebased.
        /// </summary>
        string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        int _nEjercicioActual = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Holds year names in the order of the DB._oAliasDBEjer keys and is filled by
        /// _SetDefaultValues. _Valid uses it to turn checked positions in the year list back into
        /// names, so both must see the keys in the same order.
        /// </summary>
        List<string> lstEjercicio = new List<string>();
        /// <summary>
        /// Holds the positions returned by the year checklist and the distinct year names they map
        /// to. EjerciciosSeleccionados drives the report file, columns, captions, percentages and
        /// the query loop, and _Valid leaves one to three entries in it.
        /// </summary>
        protected List<int> lstEjerciciosSeleccionados = new List<int>();
        protected List<string> EjerciciosSeleccionados = new List<string>();

        /// <summary>
        /// Lists the same five measures that the value combo offers as text. ConsultaValorComparar
        /// and _SetColumnMasks match the combo's text, not these members.
        /// </summary>
        private enum VALORORDENAR
        {
            Unidades,
            Cajas,
            Importes,
            ImportesEnDivisa,
            Beneficios
        }

        /// <summary>
        /// The percentage formula is cast from the integer option nVariacionincremen: 0 gives
        /// Variacion, the change relative to the compared value, and 1 gives Comparativo, the ratio
        /// as a percentage. Any other number matches neither case in AsignarValorPorcentaje and
        /// leaves every percentage at 0.
        /// </summary>
        private enum CALCULOPORCENTAJE
        {
            Variacion,
            Comparativo
        }

        /// <summary>
        /// _lColor adds size and colour filters in FiltrosComparativoVentas. _lTorbetro makes the
        /// query select and group by the clienteerp column instead of the client code.
        /// </summary>
        bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// Reference to the measure combo, kept by _SetDefaultValues. Its selected text picks the
        /// SUM expression and the value masks, and when the combo was never found both fall back to
        /// Unidades.
        /// </summary>
        ewcombobox loComboValorComprobar;
        /// <summary>
        /// Reassigned from the option on every AsignarValorPorcentaje call, so each row uses the
        /// option's current value.
        /// </summary>
        CALCULOPORCENTAJE porcentaje;

        /// <summary>
        /// Prepares the option controls. It defaults the year to DB.Ejercicio_EW when none is set
        /// and fills lstEjercicio and the year checklist, ticking only the entry equal to
        /// _Ejercicios[0]. It removes the Cajas measure when boxes are disabled and stores the
        /// measure combo for later reads.
        /// </summary>
        public override void _SetDefaultValues(System.Collections.Generic.Dictionary<string, object> toControlsFiltros = null, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Guarantees that _Ejercicios[0] exists, because the checklist ticking and the Varios
            // caption texts read it.
            if ((_Ejercicios == null) || (_Ejercicios.Length == 0))
                _Ejercicios = new string[] { DB.Ejercicio_EW };

            // Filled in the same key order as the checklist items added below, because _Valid
            // looks names up by checklist position.
            foreach (string key in DB._oAliasDBEjer.Keys)
            {
                lstEjercicio.Add(key);
            }
            //Ejercicio multiple
            if (toControlsOpciones.ContainsKey("ewchklistListaselecc"))
            {
                ewcheckedlistbox loEjercicios = (ewcheckedlistbox)toControlsOpciones["ewchklistListaselecc"];
                foreach (string key in DB._oAliasDBEjer.Keys)
                {
                    loEjercicios.Items.Add(key, key == _Ejercicios[0] ? true : false);
                }
            }
            if (toControlsOpciones.ContainsKey("cmbUnidadesCajasImpo"))
            {
                ewcombobox cmbUnidadesCajasImpo = (ewcombobox)toControlsOpciones["cmbUnidadesCajasImpo"];
                // When box quantities are disabled the Cajas entry is removed, so the Cajas SUM
                // and mask branches can't be chosen.
                if (!_lCajas)
                {
                    cmbUnidadesCajasImpo.Items.Remove("Cajas");
                }
                //Cogemos el valor seleccionado del validar para modificarlo despues en las mascaras
                loComboValorComprobar = cmbUnidadesCajasImpo;
            }
        }

        /// <summary>
        /// Runs before the data build. It turns checked year positions into distinct year names and
        /// rejects zero or more than three, then checks every date filter against the current
        /// period. The first failing check sets _Error_Message and returns false.
        /// </summary>
        public override bool _Valid()
        {
            //Select sobre Ejercicios
            if (diccionarioControlesOpciones.ContainsKey("ewchklistListaselecc"))
            {
                // Gets the positions of the checked items, which are resolved through
                // lstEjercicio. For example, with items 2023, 2024 and 2025 and positions 0 and 2
                // checked, the names are 2023 and 2025.
                lstEjerciciosSeleccionados = _Opcion_List<int>("ewchklistListaselecc_list");

                if (lstEjerciciosSeleccionados.Count == 0)
                {
                    _Error_Message = "Debe seleccionar al menos un ejercicio.";
                    return false;
                }
                // Cleared so that a second validation doesn't add names on top of those from an
                // earlier one.
                EjerciciosSeleccionados.Clear();

                // Duplicate positions add the same name only once, so the limit below counts
                // distinct years.
                for (int i = 0; i < lstEjerciciosSeleccionados.Count; i++)
                {
                    int nEjercicio = lstEjerciciosSeleccionados[i];

                    if (EjerciciosSeleccionados.Count > 0)
                    {
                        if (!EjerciciosSeleccionados.Contains(lstEjercicio[nEjercicio]))
                            EjerciciosSeleccionados.Add(lstEjercicio[nEjercicio]);
                    }
                    else
                        EjerciciosSeleccionados.Add(lstEjercicio[nEjercicio]);
                }
                // At most three years are allowed because the data loop fills two result slots per
                // year, and only six slots and six valor columns exist.
                if (EjerciciosSeleccionados.Count > 3)
                {
                    _Error_Message = "Debe seleccionar un máximo de " + "3" + " ejercicio a comparar.";
                    return false;
                }
            }
            // Bounds of the current fiscal period. Each date filter present, for either comparison
            // period, must fall inside them inclusively, and the checks stop at the first date
            // outside.
            var lcInicioPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            var lcFinPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            var lbPeriodoError = false;

            // FechaDesde, FechaHasta and FechaUnico belong to period 1 and the Fecha1 keys to
            // period 2. The date list filters aren't range-checked here.
            if (_Filtros.ContainsKey("FechaDesde"))
            {
                DateTime loDateTime = Convert.ToDateTime(_Filtros["FechaDesde"]);
                if (loDateTime < lcInicioPeriodo || loDateTime > lcFinPeriodo)
                {
                    lbPeriodoError = true;
                }
            }
            if (!lbPeriodoError && _Filtros.ContainsKey("FechaHasta"))
            {
                DateTime loDateTime = Convert.ToDateTime(_Filtros["FechaHasta"]);
                if (loDateTime < lcInicioPeriodo || loDateTime > lcFinPeriodo)
                {
                    lbPeriodoError = true;
                }
            }
            if (!lbPeriodoError && _Filtros.ContainsKey("FechaUnico"))
            {
                DateTime loDateTime = Convert.ToDateTime(_Filtros["FechaUnico"]);
                if (loDateTime < lcInicioPeriodo || loDateTime > lcFinPeriodo)
                {
                    lbPeriodoError = true;
                }
            }

            if (!lbPeriodoError && _Filtros.ContainsKey("Fecha1Desde"))
            {
                DateTime loDateTime = Convert.ToDateTime(_Filtros["Fecha1Desde"]);
                if (loDateTime < lcInicioPeriodo || loDateTime > lcFinPeriodo)
                {
                    lbPeriodoError = true;
                }
            }
            if (!lbPeriodoError && _Filtros.ContainsKey("Fecha1Hasta"))
            {
                DateTime loDateTime = Convert.ToDateTime(_Filtros["Fecha1Hasta"]);
                if (loDateTime < lcInicioPeriodo || loDateTime > lcFinPeriodo)
                {
                    lbPeriodoError = true;
                }
            }
            if (!lbPeriodoError && _Filtros.ContainsKey("Fecha1Unico"))
            {
                DateTime loDateTime = Convert.ToDateTime(_Filtros["Fecha1Unico"]);
                if (loDateTime < lcInicioPeriodo || loDateTime > lcFinPeriodo)
                {
                    lbPeriodoError = true;
                }
            }

            // The message shows the current year, taken from the global wc_any.
            if (lbPeriodoError)
            {
                _Error_Message = string.Format(
                    "Una de las fechas que ha acotado no pertenece al ejercicio en el que está situado ({0}).", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks the layout by the number of distinct years: 2 and 3 have their own files, while 0
        /// or 1 use the single-year layout.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                string ReportFile = string.Empty;
                switch (EjerciciosSeleccionados.Count)
                {
                    case 2:
                        ReportFile = "list_comparativoventas_2_ejer.report";
                        break;
                    case 3:
                        ReportFile = "list_comparativoventas_3_ejer.report";
                        break;
                    default:
                        ReportFile = "list_comparativoventas.report";
                        break;
                }
                return ReportFile;
            }
        }

        /// <summary>
        /// On every read, builds the visible column list for the selected year count plus a fresh
        /// entity dictionary. _DataTable also reads this list to find the nombre column.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                var __lista = new List<string>();
                // Links the codigo column to the article code in GESTION, with no relation and not
                // per company.
                _dicDefEntidades.Add("codigo", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                // With one year, actual1 and anterior1 are period 1 and period 2 of that year.
                // With two or three years, each actualN column is period 1 of one year and each
                // anteriorN is its period 2, and the tpc columns compare the first column's year
                // with each of the others.
                switch (EjerciciosSeleccionados.Count)
                {
                    case 2:
                        __lista.Add("codigo");
                        __lista.Add("nombre");
                        /*Ejercicio 1ºP1 y Ejercicio 1ºP2 ejercicio actual*/
                        __lista.Add("actual1");
                        __lista.Add("actual2");
                        __lista.Add("tpc1");
                        /*Ejercicio Anterior P1 y ejercicio P2*/
                        __lista.Add("anterior1");
                        __lista.Add("anterior2");
                        __lista.Add("tpc2");
                        break;
                    case 3:
                        __lista.Add("codigo");
                        __lista.Add("nombre");

                        /*Ejercicio 1ºP1 y Ejercicio 1ºP2 ejercicio actual*/
                        __lista.Add("actual1");
                        __lista.Add("actual2");
                        __lista.Add("tpc1");

                        /*Tercer ejercicio*/
                        __lista.Add("actual3");
                        __lista.Add("tpc3");
                        /*Ejercicio Anterior P1 y ejercicio P2*/
                        __lista.Add("anterior1");
                        __lista.Add("anterior2");
                        __lista.Add("tpc2");

                        /*Tercer ejercicio*/
                        __lista.Add("anterior3");
                        __lista.Add("tpc4");
                        break;
                    default:
                        __lista.Add("codigo");
                        __lista.Add("nombre");
                        /*Ejercicio 1ºP1 y Ejercicio 1ºP2 ejercicio actual*/
                        __lista.Add("actual1");
                        __lista.Add("anterior1");
                        __lista.Add("tpc1");
                        break;
                }
                return __lista;
            }
        }

        /// <summary>
        /// Sets captions for the selected year count: value columns get the period date texts built
        /// in _DataTable and percentage columns get a %. The same texts are also passed as t_
        /// report filters for the layout. Before _DataTable has run, the date texts are empty.
        /// </summary>
        public override void _SetColumnCaptions(System.Collections.Generic.Dictionary<string, string> tldTranslate = null)
        {
            System.Collections.Generic.Dictionary<string, string> __dictionary = new System.Collections.Generic.Dictionary<string, string>();
            __dictionary.Add("codigo", "Código");
            __dictionary.Add("nombre", "Nombre");
            switch (EjerciciosSeleccionados.Count)
            {
                case 2:
                    /*Ejercicio Actual P1*/
                    __dictionary.Add("actual1", lcDesdeP1);
                    /*Ejercicio Actual P1*/
                    __dictionary.Add("actual2", lcDesdeP2);
                    /*Tpc 1*/
                    __dictionary.Add("tpc1", "%");

                    /*Ejercicio Anterior P1*/
                    __dictionary.Add("anterior1", lcHastaP1);
                    /*Ejercicio Anterior P1*/
                    __dictionary.Add("anterior2", lcHastaP2);
                    /*Tpc 2*/
                    __dictionary.Add("tpc2", "%");

                    /*Ejercicio Actual P1*/
                    _AddFilterReport("t_actual1", lcDesdeP1, reports.FilterReportBase.TypeFilter.Especial);
                    /*Ejercicio Actual P1*/
                    _AddFilterReport("t_actual2", lcDesdeP2, reports.FilterReportBase.TypeFilter.Especial);
                    /*Tpc 1*/
                    _AddFilterReport("t_tpc1", "%", reports.FilterReportBase.TypeFilter.Especial);


                    /*Ejercicio Anterior P1*/
                    _AddFilterReport("t_anterior1", lcHastaP1, reports.FilterReportBase.TypeFilter.Especial);
                    /*Ejercicio Anterior P1*/
                    _AddFilterReport("t_anterior2", lcHastaP2, reports.FilterReportBase.TypeFilter.Especial);
                    /*Tpc 2*/
                    _AddFilterReport("t_tpc2", "%", reports.FilterReportBase.TypeFilter.Especial);
                    break;
                case 3:
                    /*Ejercicio Actual P1*/
                    __dictionary.Add("actual1", lcDesdeP1);
                    /*Ejercicio Actual P1*/
                    __dictionary.Add("actual2", lcDesdeP2);
                    /*Tpc 1*/
                    __dictionary.Add("tpc1", "%");

                    /*Tercer Ejer*/
                    __dictionary.Add("actual3", lcDesdeP3);
                    __dictionary.Add("tpc3", "%");

                    /*Ejercicio Anterior P1*/
                    __dictionary.Add("anterior1", lcHastaP1);
                    /*Ejercicio Anterior P1*/
                    __dictionary.Add("anterior2", lcHastaP2);
                    /*Tpc 2*/
                    __dictionary.Add("tpc2", "%");

                    /*Tercer Ejer*/
                    __dictionary.Add("anterior3", lcHastaP3);
                    __dictionary.Add("tpc4", "%");


                    /*Ejercicio Actual P1*/
                    _AddFilterReport("t_actual1", lcDesdeP1, reports.FilterReportBase.TypeFilter.Especial);
                    /*Ejercicio Actual P1*/
                    _AddFilterReport("t_actual2", lcDesdeP2, reports.FilterReportBase.TypeFilter.Especial);
                    /*Tpc 1*/
                    _AddFilterReport("t_tpc1", "%", reports.FilterReportBase.TypeFilter.Especial);

                    /*Tercer Ejer*/
                    _AddFilterReport("t_actual3", lcDesdeP3, reports.FilterReportBase.TypeFilter.Especial);
                    _AddFilterReport("t_tpc3", "%", reports.FilterReportBase.TypeFilter.Especial);


                    /*Ejercicio Anterior P1*/
                    _AddFilterReport("t_anterior1", lcHastaP1, reports.FilterReportBase.TypeFilter.Especial);
                    /*Ejercicio Anterior P1*/
                    _AddFilterReport("t_anterior2", lcHastaP2, reports.FilterReportBase.TypeFilter.Especial);
                    /*Tpc 2*/
                    _AddFilterReport("t_tpc2", "%", reports.FilterReportBase.TypeFilter.Especial);

                    /*Tercer Ejer*/
                    _AddFilterReport("t_anterior3", lcHastaP3, reports.FilterReportBase.TypeFilter.Especial);
                    _AddFilterReport("t_tpc4", "%", reports.FilterReportBase.TypeFilter.Especial);
                    break;
                default:
                    /*Ejercicio Actual P1*/
                    __dictionary.Add("actual1", lcDesdeP1);
                    /*Ejercicio Anterior P1*/
                    __dictionary.Add("anterior1", lcHastaP1);
                    /*Tpc 1*/
                    __dictionary.Add("tpc1", "%");

                    /*Ejercicio Actual P1*/
                    _AddFilterReport("t_actual1", lcDesdeP1, reports.FilterReportBase.TypeFilter.Especial);
                    /*Ejercicio Anterior P1*/
                    _AddFilterReport("t_anterior1", lcHastaP1, reports.FilterReportBase.TypeFilter.Especial);
                    /*Tpc 1*/
                    _AddFilterReport("t_tpc1", "%", reports.FilterReportBase.TypeFilter.Especial);

                    break;
            }
            base._SetColumnCaptions(__dictionary);
        }

        /// <summary>
        /// Attaches display masks. Value columns use the mask for the chosen measure (units, boxes,
        /// or the amount mask for the three money measures), and percentage columns use the amount
        /// mask. An unknown measure text leaves value columns without a mask, and no result table
        /// means nothing is done.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;

            foreach (DataColumn column in _Resultados.Columns)
            {
                switch (column.ColumnName.ToString().Trim())
                {
                    case "actual1":
                    case "actual2":
                    case "actual3":
                    case "anterior1":
                    case "anterior2":
                    case "anterior3":
                        string lcValor = (loComboValorComprobar == null ? "Unidades" : Convert.ToString(loComboValorComprobar.SelectedItem));
                        switch (lcValor)
                        {
                            case "Unidades":
                                column.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                                break;
                            case "Cajas":
                                column.ExtendedProperties.Add("Mascara", _Mascara_Cajas);
                                break;
                            case "Importes":
                            case "Importes en divisa":
                            case "Beneficios":
                                column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                                break;
                            default:
                                break;
                        }
                        break;
                    case "tpc1":
                    case "tpc2":
                    case "tpc3":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                }
            }
            base._SetColumnMasks();
        }

        /// <summary>
        /// Fixed widths for every possible column; entries for columns the chosen layout doesn't
        /// show are passed to the base as well.
        /// </summary>
        public override void _SetColumnWidth(System.Collections.Generic.Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> __dictionary = new Dictionary<string, int>();
            __dictionary.Add("codigo", 100);
            __dictionary.Add("nombre", 300);
            __dictionary.Add("actual1", 60);
            __dictionary.Add("anterior1", 60);
            __dictionary.Add("tpc1", 40);
            __dictionary.Add("actual2", 60);
            __dictionary.Add("anterior2", 60);
            __dictionary.Add("tpc2", 40);
            __dictionary.Add("actual3", 60);
            __dictionary.Add("anterior3", 60);
            __dictionary.Add("tpc3", 40);
            base._SetColumnWidth(__dictionary);
        }

        /// <summary>
        /// Stores the autosize mode as an extended property only when the column exists.
        /// ExtendedProperties.Add throws when the key is already present, so it suits the freshly
        /// built table that _DataTable passes.
        /// </summary>
        private void setAutoSizeModeDataTableColumns(string tcNombreColumna, DataGridViewAutoSizeColumnMode teModo, ref DataTable tdtDatos)
        {
            if (tdtDatos.Columns.Contains(tcNombreColumna) == true)
            {
                tdtDatos.Columns[tcNombreColumna].ExtendedProperties.Add("AutoSizeMode", teModo);
            }
        }

        /// <summary>
        /// Main build: reads the split options, ensures at least one year and builds the filter
        /// SQL. It resets and parses both periods, runs one query per period per year into its own
        /// slot, merges, groups and totals the slots, then maps them into the report columns.
        /// InicializarFechas must run before FiltroFecha and FiltroFecha2, and the caption texts
        /// set here are read by _SetColumnCaptions.
        /// </summary>
        public override System.Data.DataTable _DataTable()
        {
            DataTable _response = new DataTable();
            DataTable _dtResult = new DataTable();
            DataTable loTable = new DataTable();
            string loFiltros = string.Empty;

            _lDesgloseClientes = _Opcion_Logico("lDesglosarclientes", false);
            _lAgruparFamilias = _Opcion_Logico("lAgrupadoporfamilia", false);

            var lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            // When _Valid left no year, for example because there is no year checklist, the
            // current year is used, which gives the single-year layout.
            if (EjerciciosSeleccionados.Count == 0)
                EjerciciosSeleccionados.Add(lcEjercicio);

            // The filter SQL is built once and shared by every query, since it doesn't depend on
            // the year or period.
            loFiltros = FiltrosComparativoVentas();

            InicializarFechas();
            FiltroFecha();
            FiltroFecha2();

            // Six slots, two periods for each of up to three years, in the order the loop fills
            // them.
            List<DataTable> lstDt = new List<DataTable>();
            for (int i = 0; i <= 5; i++)
                lstDt.Add(new DataTable());

            // Default caption texts come from the parsed periods: 'from-to', or 'Varios' plus the
            // first year when the period uses a list of more than one date. They are replaced
            // below when the first year processed isn't the current one.
            lcDesdeP1 = lstFechasPeriodo1.Count <= 1 ? Convert.ToString(f_DesdePeriodo1.ToShortDateString()) + "-" + Convert.ToString(f_HastaPeriodo1.ToShortDateString())
                                                        : "Varios " + _Ejercicios[0];
            lcHastaP1 = lstFechasPeriodo2.Count <= 1 ? Convert.ToString(f_DesdePeriodo2.ToShortDateString()) + "-" + Convert.ToString(f_HastaPeriodo2.ToShortDateString())
                                                        : "Varios " + _Ejercicios[0];
            // Years are walked from last to first. The last selected year fills slots 0-1 (valor1
            // and valor2, shown as actual1 and anterior1), the one before it slots 2-3, and the
            // first of three slots 4-5.
            var ldDesde = Convert.ToString(_nEjercicioActual);
            int cont = 0;
            for (int i = EjerciciosSeleccionados.Count - 1; i >= 0; i--)
            {
                // CambioPeriodoDesdeHasta moves the period dates and any date lists to the year
                // being processed, keeping month and day. It works from the already moved values,
                // so each year is reached from the previous one. For example, with current year
                // 2025 and a period of 01/01-31/03, processing 2024 queries 01/01/2024-31/03/2024.
                var _lnEjercicio = EjerciciosSeleccionados[i];
                //Si el ejercicio del comparativo es diferente al actual o el del periodo1 es el actual ya que ya tiene la fecha correcta
                if (_lnEjercicio != ldDesde || Convert.ToString(f_DesdePeriodo1.Year) != ldDesde)
                    CambioPeriodoDesdeHasta(_lnEjercicio);

                // Only on the first year processed: if it differs from the current year, the P1
                // captions are rebuilt from its rebased dates.
                if (i == EjerciciosSeleccionados.Count - 1 && _lnEjercicio != ldDesde)
                {
                    lcDesdeP1 = lstFechasPeriodo1.Count <= 1 ? Convert.ToString(f_DesdePeriodo1.ToShortDateString()) + "-" + Convert.ToString(f_HastaPeriodo1.ToShortDateString())
                                                                : "Varios " + _lnEjercicio;
                    lcHastaP1 = lstFechasPeriodo2.Count <= 1 ? Convert.ToString(f_DesdePeriodo2.ToShortDateString()) + "-" + Convert.ToString(f_HastaPeriodo2.ToShortDateString())
                        : "Varios " + _lnEjercicio;
                }

                loTable = lstDt[cont];
                // The period 1 query for this year puts its SUM in valor(cont+1), with zeros in
                // the other valor columns, and runs against that year's database.
                DB.SQLExecEjer(_ConstruirQuery(ConsultaValorComparar(), loFiltros, f_DesdePeriodo1, f_HastaPeriodo1, cont + 1, lstFechasPeriodo1), ref loTable, Convert.ToString(_lnEjercicio));
                lstDt[cont] = loTable;

                // Period 2 goes to the next slot and valor column, so each slot holds exactly one
                // nonzero value column.
                cont = cont + 1;
                loTable = lstDt[cont];
                DB.SQLExecEjer(_ConstruirQuery(ConsultaValorComparar(), loFiltros, f_DesdePeriodo2, f_HastaPeriodo2, cont + 1, lstFechasPeriodo2), ref loTable, Convert.ToString(_lnEjercicio));

                //Esto es para el c3
                switch (cont)
                {
                    // After the increment, cont is 3 on the second year and 5 on the third, so the
                    // P2 and P3 caption texts come from that year's rebased dates.
                    case 3:
                        lcDesdeP2 = lstFechasPeriodo1.Count <= 1 ? Convert.ToString(f_DesdePeriodo1.ToShortDateString()) + "-" + Convert.ToString(f_HastaPeriodo1.ToShortDateString())
                            : "Varios " + _lnEjercicio;
                        lcHastaP2 = lstFechasPeriodo2.Count <= 1 ? Convert.ToString(f_DesdePeriodo2.ToShortDateString()) + "-" + Convert.ToString(f_HastaPeriodo2.ToShortDateString())
                                                                    : "Varios " + _lnEjercicio;
                        break;
                    case 5:
                        lcDesdeP3 = lstFechasPeriodo1.Count <= 1 ? Convert.ToString(f_DesdePeriodo1.ToShortDateString()) + "-" + Convert.ToString(f_HastaPeriodo1.ToShortDateString())
                                                                    : "Varios " + _lnEjercicio;
                        lcHastaP3 = lstFechasPeriodo2.Count <= 1 ? Convert.ToString(f_DesdePeriodo2.ToShortDateString()) + "-" + Convert.ToString(f_HastaPeriodo2.ToShortDateString())
                                                                    : "Varios " + _lnEjercicio;
                        break;
                }
                lstDt[cont] = loTable;
                cont = cont + 1;
            }



            // Merges the filled slots into one table grouped by family and article, with the
            // client first when splitting by client.
            LinqDatatable(ref lstDt, ref _dtResult);
            if ((_dtResult != null) && (_dtResult.Rows.Count > 0))
            {
                AgrupacionCampos(ref _dtResult);
                foreach (DataRow row in _dtResult.Rows)
                {
                    // Rows whose bold is DBNull are set to false, because Convert.ToBoolean throws
                    // on DBNull when the family-grouped mapping reads the column.
                    if (row["bold"] == DBNull.Value)
                        row["bold"] = false;
                }
                // When the merge gives no rows, _response stays an empty table with no columns,
                // and the steps below then find nothing to change.
                CalcularPorcentaje(ref _dtResult, ref _response);
            }

            // Only nombre is set to fill the remaining grid width, and the loop stops once it is
            // found. Reading _ReportColumns also rebuilds _dicDefEntidades.
            foreach (string col in _ReportColumns)
            {
                if (col == "nombre")
                {
                    setAutoSizeModeDataTableColumns(col, DataGridViewAutoSizeColumnMode.Fill, ref _response);
                    break;
                }
            }

            // The '|@#' fallback that the query puts in for a missing family or article code is
            // blanked, so it doesn't show in the grid.
            foreach(DataRow _dr in _response.Rows)
            {

                if (_dr["codigo"].ToString() == "|@#")
                {
                    _dr["codigo"] = string.Empty;
                }
            }

            _AddFilter();
            return _response;
        }

        /// <summary>
        /// Builds one grouped SELECT over delivery-note headers and lines for a single period. The
        /// chosen SUM fills only valor&lt;lcCampo&gt;, missing family or article codes become
        /// '|@#', and the filter SQL follows the company condition. Only rows with traspasado 0
        /// count, and the period is either the explicit date list or the from/to range. Rows are
        /// grouped and ordered by family and article, with the client first when splitting by
        /// client.
        /// </summary>
        protected string _ConstruirQuery(string cSuma, string lcFiltros, DateTime fechaInicial, DateTime fechaFinal, int lcCampo, List<string> lstFechasPeriodo)
        {
            int wn_familias = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familias));
            int wn_articulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
            string _query = string.Empty;

            //Si contiene la lista obtenida de las fechas del periodo la consulta apañara esa lista de periodos
            if (lstFechasPeriodo.Count > 0)
            {
                /*hacemos una query que contenga todas las fechas segun el formato de la Base de datos*/
                _query = " AND (";
                // Each listed date becomes an equality test joined by OR, with no OR before the
                // entry equal to the first one. Single quotes are doubled so the text stays inside
                // the SQL literal. Two dates x and y give ' AND ( (c.fecha = 'x')  OR  (c.fecha =
                // 'y') ) '.
                foreach (string lcfecha in lstFechasPeriodo)
                {
                    if (lcfecha != lstFechasPeriodo[0])
                        _query += " OR ";
                    _query += " (c.fecha = '" + (lcfecha ?? string.Empty).Replace("'", "''") + "') ";

                }
                _query += " ) ";
            }

            // The client and the names are taken with MAX because they aren't in the GROUP BY, and
            // the client column follows _lTorbetro. The range form writes the dates with
            // ToShortDateString, so their text follows the current culture.
            string query = " SELECT" +
                            " MAX(" + (_lTorbetro ? " c.clienteerp " : " c.cliente ") + ") as cliente " +
                            ",MAX(cl.nombre) as nomcli" +
                            ", MAX(" + DB.SQLNvl("f.codigo", "'|@#'") + ") as familia" +
                            ", MAX(" + DB.SQLNvl("f.nombre", "'SIN FAMILIA' + Space(19)") + ") as nomfam" +
                            ", MAX(" + DB.SQLNvl("a.codigo", "'|@#'") + ") as articulo" +
                            ", MAX(" + DB.SQLNvl("a.nombre", "'ARTICULO SIN CODIGO' + Space(30)") + ") as nombre, " + InsercarCamposValor(lcCampo, cSuma) +
                            " FROM " + DB.SQLDatabase("", "C_ALBVEN") + " c " +
                            " INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " d ON c.empresa+c.numero+c.letra=d.empresa+d.numero+d.letra " +
                            " INNER JOIN " + DB.SQLDatabase("", "CLIENTES") + " cl ON c.cliente=cl.codigo " +
                            " LEFT JOIN  " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo=a.codigo " +
                            " LEFT JOIN  " + DB.SQLDatabase("", "FAMILIAS") + " f ON d.familia=f.codigo " +
                            " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") + lcFiltros +
                                    " AND c.traspasado = 0 " +
                                    /*Añado la query que contendra las fechas del periodo con todas las fechas segun el formato de la base de datos*/
                                    (lstFechasPeriodo.Count > 0 ? _query :
                                    string.Format(" AND c.fecha >='{0}' AND c.fecha <='{1}'", Convert.ToString(fechaInicial.ToShortDateString()), Convert.ToString(fechaFinal.ToShortDateString()))
                                    ) +
                        (_lDesgloseClientes ?
                        " GROUP BY " + (_lTorbetro ? "cl.clienteerp" : "cl.codigo") + ",f.codigo, a.codigo " +
                        " ORDER BY " + (_lTorbetro ? "cl.clienteerp" : "cl.codigo") + ",f.codigo, a.codigo "
                        : " GROUP BY f.codigo, a.codigo " +
                        " ORDER BY f.codigo, a.codigo "
                        );
            return query;
        }

        /// <summary>
        /// Maps the combo text to a SUM expression. Boxes divide units by units per box when that
        /// is nonzero: 24 units with 6 per box give 4. Profit is the amount minus units times cost:
        /// 100 - 5*12 = 40. Units, amount and amount in currency sum their column directly. A text
        /// outside the five cases returns an empty string.
        /// </summary>
        private string ConsultaValorComparar()
        {
            string _lcValor = string.Empty;
            string lcValor = (loComboValorComprobar == null ? "Unidades" : Convert.ToString(loComboValorComprobar.SelectedItem));

            switch (lcValor)
            {
                case "Unidades":
                    _lcValor = "SUM(d.unidades)";
                    break;
                case "Cajas":
                    _lcValor = "SUM(" + DB.SQLIif("a.unicaja!=0", "(d.unidades/a.unicaja)", "d.unidades") + ")";
                    break;
                case "Importes":
                    _lcValor = "SUM(d.importe)";
                    break;
                case "Importes en divisa":
                    _lcValor = "SUM(d.importediv)";
                    break;
                case "Beneficios":
                    _lcValor = "SUM(d.importe-(d.unidades*d.coste))";
                    break;
            }
            return _lcValor;
        }

        //Hacemos un select linq y lo almacenamos en una tabla temporal
        private void LinqDatatable(ref List<DataTable> lstDt, ref DataTable ldtTemp)
        {
            // Concatenates the non-empty slots into ldtTemp. The first one is copied, and the
            // flag, cleared for that pass only, stops it from being unioned with itself; later
            // tables are unioned in. DataRow uses reference equality, so rows from different
            // tables are all kept.
            bool _lbExcepcionEjercicioEqualsPeriodo = true;
            foreach (DataTable dt in lstDt)
            {
                if (dt != null && dt.Rows.Count != 0)
                {
                    //como asignaremos el datatable original debemos el primero
                    if (ldtTemp == null || ldtTemp.Rows.Count == 0)
                    {
                        ldtTemp = dt.Copy();
                        _lbExcepcionEjercicioEqualsPeriodo = false;
                    }
                    if (_lbExcepcionEjercicioEqualsPeriodo)
                        ldtTemp = ldtTemp.AsEnumerable().Union(dt.AsEnumerable()).CopyToDataTable();
                }
                _lbExcepcionEjercicioEqualsPeriodo = true;
            }

            // Sorts by the grouping keys, then hands the key columns and the six value columns to
            // __GroupBy.
            if (ldtTemp != null && ldtTemp.Rows.Count > 0)
            {
                DataView dataView = ldtTemp.DefaultView;
                if (_lDesgloseClientes)
                {
                    dataView.Sort = "cliente ASC, familia ASC, articulo ASC";
                    ldtTemp = dataView.ToTable();
                    var groupByColumnNamesBy = new List<string> { "cliente", "familia", "articulo" };
                    var sumarColumnNamesBy = new List<string> { "valor1", "valor2", "valor3", "valor4", "valor5", "valor6" };
                    ldtTemp.__GroupBy(groupByColumnNamesBy, sumarColumnNamesBy);
                    {
                        // Borrar las filas en las que cliente este vacio ya que son las agrupaciones donde pone en cliente unos datos vacios
                        foreach (DataRow row in ldtTemp.Select("cliente=' '"))
                        {
                            // Rows are only marked as deleted while the array returned by Select
                            // is walked; AcceptChanges then removes them.
                            row.Delete();
                        }
                        ldtTemp.AcceptChanges();
                    }
                }
                else
                {
                    dataView.Sort = "familia ASC, articulo ASC";
                    ldtTemp = dataView.ToTable();
                    var groupByColumnNames = new List<string> { "familia", "articulo" };
                    var sumarColumnNames = new List<string> { "valor1", "valor2", "valor3", "valor4", "valor5", "valor6" };
                    ldtTemp.__GroupBy(groupByColumnNames, sumarColumnNames);
                }
            }
        }
        //Agrupamos las columnas que no se pueden agrupar
        private void AgrupacionCampos(ref DataTable ldtTemp)
        {
            // Chooses the __Agrupar call from the two options. Family grouping with the client
            // split uses client and family as columns with family as the id of both. Family
            // grouping alone uses the single-column overload on familia. The client split alone
            // uses client and family for both, and otherwise only familia is used. Each call
            // passes the six value columns and replaces ldtTemp with the result.
            if (_lAgruparFamilias && _lDesgloseClientes)
            {
                var Columnas = new List<string> { "cliente", "familia" };
                var ColumnaId = new List<string> { "familia", "familia" };
                var ColumnaValor = new List<string> { "valor1", "valor2", "valor3", "valor4", "valor5", "valor6" };
                ldtTemp = ldtTemp.__Agrupar(Columnas, ColumnaId, ColumnaValor, true, "titulo", false, "");
            }
            else if (_lAgruparFamilias && !_lDesgloseClientes)
            {
                var ColumnaValor = new List<string> { "valor1", "valor2", "valor3", "valor4", "valor5", "valor6" };
                ldtTemp = ldtTemp.__Agrupar("familia", "familia", ColumnaValor, true, true, false, "");
            }
            else if (_lDesgloseClientes)
            {
                var Columnas = new List<string> { "cliente", "familia" };
                var ColumnaId = new List<string> { "cliente", "familia" };
                var ColumnaValor = new List<string> { "valor1", "valor2", "valor3", "valor4", "valor5", "valor6" };
                ldtTemp = ldtTemp.__Agrupar(Columnas, ColumnaId, ColumnaValor, true, "titulo", false, "");
            }
            else
            {
                var Columnas = new List<string> { "familia" };
                var ColumnaId = new List<string> { "familia" };
                var ColumnaValor = new List<string> { "valor1", "valor2", "valor3", "valor4", "valor5", "valor6" };
                ldtTemp = ldtTemp.__Agrupar(Columnas, ColumnaId, ColumnaValor, true, "titulo", false, "");
            }
        }

        /// <summary>
        /// Rebuilds ldtResult with the fixed output schema: codigo and nombre as text, ten decimal
        /// value and percentage columns, and bold. It then marks client totals when both options
        /// are on and hands the rows to the family-grouped or ungrouped mapping.
        /// </summary>
        private void CalcularPorcentaje(ref DataTable ldtTemp, ref DataTable ldtResult)
        {
            ldtResult.Clear();
            ldtResult.Columns.Clear();

            ldtResult.Columns.Add(new DataColumn("codigo", typeof(string)));
            ldtResult.Columns.Add(new DataColumn("nombre", typeof(string)));
            //Ordenar Por Ejercicio
            ldtResult.Columns.Add(new DataColumn("actual1", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("anterior1", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("tpc1", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("actual2", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("anterior2", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("tpc2", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("actual3", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("anterior3", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("tpc3", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("tpc4", typeof(decimal)));
            ldtResult.Columns.Add(new DataColumn("bold", typeof(bool)));


            if (_lAgruparFamilias && _lDesgloseClientes)
            {
                // totcliente is added only when missing, so it exists for AsignarValorTotCliente
                // and for the family-grouped mapping, which reads it when splitting by client.
                if (!ldtTemp.Columns.Contains("totcliente"))
                    ldtTemp.Columns.Add(new DataColumn("totcliente", typeof(bool)));
                AsignarValorTotCliente(ref ldtTemp);
            }

            if (_lAgruparFamilias)
                MostrarDatosAgrupacionFamilia(ref ldtTemp, ref ldtResult);
            else
                MostrarDatosSinAgrupacionFamilia(ref ldtTemp, ref ldtResult);

        }

        /*Asignacion de datos si esta agrupado por familia*/
        private void MostrarDatosAgrupacionFamilia(ref DataTable ldtTemp, ref DataTable ldtResult)
        {
            // lcCodigo and lcNombre hold the current family, and lcNombreAuxiliar the current
            // client, across rows. A total row can then print the name of the header before it,
            // which relies on the rows arriving in grouped order.
            string lcCodigo = "";
            string lcNombre = "";
            string lcNombreAuxiliar = "";

            foreach (DataRow loRow in ldtTemp.Rows)
            {
                DataRow row = ldtResult.NewRow();
                bool _lbRows = true;
                // Only bold rows, the headers and totals, are looked at; detail rows never reach
                // the output in this mode.
                if (Convert.ToBoolean(loRow["bold"]))
                {
                    string _lcCodigo = loRow["codtitulo"].ToString();
                    string _lcTitulo = ldtTemp.Columns.Contains("titulo") ? loRow["titulo"].ToString() : "";
                    row["bold"] = false;
                    row["codigo"] = "";

                    // A header or total is recognised by codtitulo when not splitting by client,
                    // and by titulo when splitting.
                    if (!_lDesgloseClientes ? !string.IsNullOrEmpty(_lcCodigo) : !string.IsNullOrEmpty(_lcTitulo))
                    {
                        row["codigo"] = _lcCodigo;

                        /*Si ademas de estar agrupado por familia esta agrupado por cliente*/
                        if (_lDesgloseClientes && (string.IsNullOrEmpty(lcNombre) && string.IsNullOrEmpty(lcNombreAuxiliar)))
                        {
                            // With no current client or family, a titled row starts a client
                            // block, whose name is looked up, unless it is the final total.
                            if (_lcTitulo.Contains("FINAL"))
                            {
                                row["nombre"] = "TOTAL FINAL";
                                row["bold"] = true;
                                AsignarValorPorcentaje(loRow, row);
                            }
                            else
                            {
                                row["nombre"] = DB.SQLValor("CLIENTES", "CODIGO", _lcCodigo, "NOMBRE", "GESTION").ToString();
                                lcNombreAuxiliar = DB.SQLValor("CLIENTES", "CODIGO", _lcCodigo, "NOMBRE", "GESTION").ToString();
                                row["bold"] = true;
                            }

                        }
                        else
                        {
                            // A family header records its code and name for the following total
                            // row and isn't emitted itself; '|@#' is shown as SIN FAMILIA without
                            // a lookup.
                            if (!string.IsNullOrEmpty(_lcCodigo))
                            {
                                if (_lcCodigo == "|@#")
                                {
                                    row["nombre"] = "SIN FAMILIA";
                                    lcNombre = "SIN FAMILIA";
                                }
                                else
                                {
                                    row["nombre"] = DB.SQLValor("FAMILIAS", "CODIGO", _lcCodigo, "NOMBRE", "GESTION").ToString();
                                    lcNombre = DB.SQLValor("FAMILIAS", "CODIGO", _lcCodigo, "NOMBRE", "GESTION").ToString();
                                }
                                lcCodigo = _lcCodigo;
                                _lbRows = false;
                            }
                            if (_lDesgloseClientes)
                            {
                                // The row marked by AsignarValorTotCliente closes the client: it
                                // prints TOTAL with the client name and clears both names, so the
                                // next titled row starts a new client. Any other TOTAL row is the
                                // family total, printed with the family code and name.
                                bool _lbTotal = false;
                                //Para mostrar los datos de la agrupacion por cliente
                                if (Convert.ToBoolean(loRow["totcliente"]))
                                {
                                    row["codigo"] = "";
                                    row["nombre"] = "TOTAL " + lcNombreAuxiliar;
                                    row["bold"] = true;
                                    _lbTotal = true;
                                    lcNombreAuxiliar = "";
                                    lcNombre = "";
                                }
                                else if (_lcTitulo.Contains("TOTAL"))
                                {
                                    row["codigo"] = lcCodigo;
                                    row["nombre"] = lcNombre;
                                    row["bold"] = false;
                                    _lbTotal = true;
                                }
                                if (_lbTotal)
                                {
                                    AsignarValorPorcentaje(loRow, row);
                                    _lbRows = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Rows without a title carry their marker in familia. FINAL gives the
                        // grand total, TOTAL without the client split gives the family total, and
                        // anything else is dropped.
                        _lcCodigo = loRow["familia"].ToString();
                        if (_lcCodigo.Contains("FINAL"))
                        {
                            row["nombre"] = "TOTAL FINAL";
                            row["bold"] = true;
                            AsignarValorPorcentaje(loRow, row);
                        }
                        else if (!_lDesgloseClientes && _lcCodigo.Contains("TOTAL"))
                        {
                            row["codigo"] = lcCodigo;
                            row["nombre"] = lcNombre;
                            row["bold"] = false;
                            AsignarValorPorcentaje(loRow, row);
                        }
                        else
                        {
                            _lbRows = false;
                        }
                    }
                    if (_lbRows)
                        ldtResult.Rows.Add(row);
                }
            }
        }
        /*Solo si no esta la agrupacion por Familia*/
        private void MostrarDatosSinAgrupacionFamilia(ref DataTable ldtTemp, ref DataTable ldtResult)
        {
            // Walks rows in grouped order. A row with a titulo is a header or a total; a row
            // without one is an article detail, emitted only when valor1 has a value. When
            // splitting by client, _lbDesgloseClientesAntiguo tells whether the next non-final
            // TOTAL closes a family or a client.
            string lcNombre = "";
            string lcNombreAuxiliar = "";
            bool _lbDesgloseClientesAntiguo = false;
            foreach (DataRow loRow in ldtTemp.Rows)
            {
                bool _lbRows = false;
                DataRow row = ldtResult.NewRow();
                string _lcCodigo = loRow["titulo"].ToString();

                if (!string.IsNullOrEmpty(_lcCodigo))
                {
                    if (!_lcCodigo.Contains("TOTAL"))
                    {
                        // With the client split and no current names, the header is a client;
                        // otherwise it is a family, and the code '|@#' maps to SIN FAMILIA.
                        row["codigo"] = _lcCodigo;

                        /*Asignacion del titulo*/
                        if (_lDesgloseClientes && (string.IsNullOrEmpty(lcNombre) && string.IsNullOrEmpty(lcNombreAuxiliar)))
                        {
                            row["nombre"] = DB.SQLValor("CLIENTES", "CODIGO", _lcCodigo, "NOMBRE", "GESTION").ToString();
                            lcNombreAuxiliar = DB.SQLValor("CLIENTES", "CODIGO", _lcCodigo, "NOMBRE", "GESTION").ToString();
                        }
                        else
                        {
                            if (_lcCodigo == "|@#")
                            {
                                row["nombre"] = "SIN FAMILIA";
                                lcNombre = "SIN FAMILIA";
                            }
                            else
                            {
                                row["nombre"] = DB.SQLValor("FAMILIAS", "CODIGO", _lcCodigo, "NOMBRE", "GESTION").ToString();
                                lcNombre = DB.SQLValor("FAMILIAS", "CODIGO", _lcCodigo, "NOMBRE", "GESTION").ToString();
                            }
                            _lbDesgloseClientesAntiguo = false;
                        }
                    }
                    else
                    {
                        // Non-final totals print TOTAL plus the family name. When splitting by
                        // client, the one that follows a family total prints TOTAL plus the client
                        // name and clears both names, so the next header is read as a client.
                        row["codigo"] = "";
                        row["nombre"] = _lcCodigo;
                        /*Asignacion del titulo*/
                        if (!_lcCodigo.Contains("FINAL"))
                        {
                            /*Si contiene lo anterior no contendra almacen porque lo habrá sacado de la lista de Totales para que no haya duplicidad en datos*/
                            if (_lDesgloseClientes && _lbDesgloseClientesAntiguo)
                            {
                                row["nombre"] = "TOTAL " + lcNombreAuxiliar;
                                _lbDesgloseClientesAntiguo = false;
                                lcNombreAuxiliar = "";
                                lcNombre = "";
                            }
                            else
                            {
                                row["nombre"] = "TOTAL " + lcNombre;
                                _lbDesgloseClientesAntiguo = true;
                            }

                        }
                        // These values are all overwritten by AsignarValorPorcentaje just below.
                        row["actual1"] = loRow["valor1"].ToString();
                        row["anterior1"] = loRow["valor2"].ToString();
                        row["tpc1"] = "0";
                        row["actual2"] = loRow["valor3"].ToString();
                        row["anterior2"] = loRow["valor4"].ToString();
                        row["tpc2"] = "0";
                        row["actual3"] = loRow["valor5"].ToString();
                        row["anterior3"] = loRow["valor6"].ToString();
                        row["tpc3"] = "0";
                        row["tpc4"] = "0";
                        /*Asignacion de los valores y el porcentaje*/
                        AsignarValorPorcentaje(loRow, row);
                        _lcCodigo = "";
                        _lbDesgloseClientesAntiguo = true;

                    } row["bold"] = true;
                    // Every header and total row is bold and emitted.
                    _lbRows = true;
                }
                else
                {
                    // Detail rows with an empty valor1 are skipped; the article code and name come
                    // from the grouped row.
                    if (!string.IsNullOrEmpty(loRow["valor1"].ToString()))
                    {
                        row["codigo"] = loRow["articulo"].ToString();
                        row["nombre"] = loRow["nombre"].ToString();
                        row["actual1"] = loRow["valor1"].ToString();
                        row["anterior1"] = loRow["valor2"].ToString();
                        row["tpc1"] = "0";
                        row["actual2"] = loRow["valor3"].ToString();
                        row["anterior2"] = loRow["valor4"].ToString();
                        row["tpc2"] = "0";
                        row["actual2"] = loRow["valor5"].ToString();
                        row["anterior3"] = loRow["valor6"].ToString();
                        row["tpc3"] = "0";
                        row["tpc4"] = "0";
                        row["bold"] = false;
                        /*Asignacion de los valores y el porcentaje*/
                        AsignarValorPorcentaje(loRow, row);
                        _lbRows = true;
                    }
                }
                if (_lbRows)
                    ldtResult.Rows.Add(row);

            }
        }
        /*Asigna Total Cliente agrupacionid titulo entre 2 TOTCLIENTE Y otro TOTCLIENTE??*/
        private void AsignarValorTotCliente(ref DataTable ldtTemp)
        {

            // Marks totcliente on a non-final TOTAL row that directly follows another non-final
            // TOTAL row, then resets the pair. In the sequence TOTAL, TOTAL, TOTAL only the second
            // row is marked. Any other row, titled or not, breaks the pair.
            string lcTotal = "";
            foreach (DataRow loRow in ldtTemp.Rows)
            {
                loRow["totcliente"] = false;
                var lcTot = loRow["titulo"].ToString();
                if (!string.IsNullOrEmpty(lcTot))
                {
                    if (lcTot.Contains("TOTAL") && !lcTot.Contains("FINAL"))
                    {
                        if (!string.IsNullOrEmpty(lcTotal))
                        {
                            loRow["totcliente"] = true;
                            lcTotal = "";
                        }
                        else
                            lcTotal = lcTot;
                    }
                    else
                        lcTotal = "";
                }
                else
                    lcTotal = "";

            }
        }
        /*FUNCION PARA CALCULAR EL % DE COMPARACION*/
        private void AsignarValorPorcentaje(DataRow loRow, DataRow row)
        {
            // Copies the six grouped values into the output row and sets every percentage to 0. It
            // then fills those that apply to the year count and chosen formula, skipping any with
            // a zero divisor. For example, actual1 120 and actual2 100 give tpc1 20 under
            // Variacion and 120 under Comparativo.
            var actual1 = Convert.ToDecimal(loRow["valor1"]);
            var anterior1 = Convert.ToDecimal(loRow["valor2"]);
            var actual2 = Convert.ToDecimal(loRow["valor3"]);
            var anterior2 = Convert.ToDecimal(loRow["valor4"]);
            var actual3 = Convert.ToDecimal(loRow["valor5"]);
            var anterior3 = Convert.ToDecimal(loRow["valor6"]);

            row["actual1"] = actual1;
            row["anterior1"] = anterior1;
            row["tpc1"] = "0";
            row["actual2"] = actual2;
            row["anterior2"] = anterior2;
            row["tpc2"] = "0";
            row["actual3"] = actual3;
            row["anterior3"] = anterior3;
            row["tpc3"] = "0";
            row["tpc4"] = "0";

            // Read for each row, so the output follows the option's current value.
            porcentaje = (CALCULOPORCENTAJE)_Opcion_Entero("nVariacionincremen", 0);

            switch (porcentaje)
            {
                case CALCULOPORCENTAJE.Variacion:

                    // With one year, tpc1 compares period 1 with period 2 of that year. With two
                    // or three, each tpc compares the last year in the selection with another
                    // selected year for the same period.
                    switch (EjerciciosSeleccionados.Count)
                    {
                        case 2:

                            if (actual2 != 0) /*para evitar error de divisor 0*/
                                row["tpc1"] = (((actual1 - actual2) * 100) / actual2);
                            if (anterior2 != 0) /*para evitar error de divisor 0*/
                                row["tpc2"] = (((anterior1 - anterior2) * 100) / anterior2);
                            break;
                        case 3:
                            /*Cálculo para el tercer periodo*/
                            if (actual2 != 0) /*para evitar error de divisor 0*/
                                row["tpc1"] = (((actual1 - actual2) * 100) / actual2);
                            if (anterior2 != 0) /*para evitar error de divisor 0*/
                                row["tpc2"] = (((anterior1 - anterior2) * 100) / anterior2);
                            if (actual3 != 0) /*para evitar error de divisor 0*/
                                row["tpc3"] = (((actual1 - actual3) * 100) / actual3);
                            if (anterior3 != 0) /*para evitar error de divisor 0*/
                                row["tpc4"] = (((anterior1 - anterior3) * 100) / anterior3);
                            break;
                        default:
                            if (anterior1 != 0) /*para evitar error de divisor 0*/
                                row["tpc1"] = (((actual1 - anterior1) * 100) / anterior1);
                            break;
                    }
                    break;
                case CALCULOPORCENTAJE.Comparativo:
                    switch (EjerciciosSeleccionados.Count)
                    {
                        case 2:

                            if (actual2 != 0) /*para evitar error de divisor 0*/
                                row["tpc1"] = ((actual1 / actual2) * 100);
                            if (anterior2 != 0) /*para evitar error de divisor 0*/
                                row["tpc2"] = ((anterior1 / anterior2) * 100);
                            break;
                        case 3:
                            /*Cálculo para el tercer periodo*/
                            if (actual2 != 0) /*para evitar error de divisor 0*/
                                row["tpc1"] = ((actual1 / actual2) * 100);
                            if (anterior2 != 0) /*para evitar error de divisor 0*/
                                row["tpc2"] = ((anterior1 / anterior2) * 100);
                            if (actual3 != 0) /*para evitar error de divisor 0*/
                                row["tpc3"] = ((actual1 / actual3) * 100);
                            if (anterior3 != 0) /*para evitar error de divisor 0*/
                                row["tpc4"] = ((anterior1 / anterior3) * 100);
                            break;
                        default:
                            if (anterior1 != 0) /*para evitar error de divisor 0*/
                                row["tpc1"] = ((actual1 / anterior1) * 100);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the AND conditions for client, article, warehouse, family, subfamily, brand,
        /// route and seller, plus size and colour when enabled. They use the header (c), article
        /// (a) and line (d) aliases of _ConstruirQuery.
        /// </summary>
        private string FiltrosComparativoVentas()
        {
            string loFiltros = string.Empty;
            loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false);
            loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo", _Operador_Condicional.And, false);
            loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, false);
            loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, false);
            loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, false);
            loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);
            loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
            if (_lColor)
            {
                loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "d", "talla", _Operador_Condicional.And, false);
                loFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "d", "color", _Operador_Condicional.And, false);
            }
            return loFiltros;
        }

        /*Inicializar fechas*/
        private DateTime f_DesdePeriodo1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        /// <summary>
        /// Working dates for both periods start from the current period; InicializarFechas resets
        /// them on every build.
        /// </summary>
        private DateTime f_HastaPeriodo1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        private DateTime f_DesdePeriodo2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime f_HastaPeriodo2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// The Aux pairs hold the filter range while FiltroFecha and FiltroFecha2 parse it, and the
        /// previous dates while CambioPeriodoDesdeHasta rebases.
        /// </summary>
        private DateTime f_DesdeAuxPeriodo1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime f_HastaAuxPeriodo1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        private DateTime f_DesdeAuxPeriodo2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime f_HastaAuxPeriodo2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// Caption texts for period 1 and period 2 of the first, second and third year processed.
        /// They are set in _DataTable and reset by InicializarFechas.
        /// </summary>
        private string lcDesdeP1 = "";
        private string lcHastaP1 = "";
        private string lcDesdeP2 = "";
        private string lcHastaP2 = "";
        private string lcDesdeP3 = "";
        private string lcHastaP3 = "";
        
        /// <summary>
        /// Explicit date lists for each period, kept free of repeats by FiltroFecha and
        /// FiltroFecha2 and rebased in place to each year. When not empty, they replace the date
        /// range in the query.
        /// </summary>
        private List<string> lstFechasPeriodo1 = new List<string>();
        private List<string> lstFechasPeriodo2 = new List<string>();

        /// <summary>
        /// Resets every date, caption and list to the current period, so each build starts from the
        /// same state whatever an earlier build or year rebasing left.
        /// </summary>
        private void InicializarFechas()
        {
            //Periodo 1
            f_DesdePeriodo1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            f_HastaPeriodo1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            //Periodo 2
            f_DesdePeriodo2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            f_HastaPeriodo2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            //Para cambio de a;o desde hasta
            f_DesdeAuxPeriodo1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            f_HastaAuxPeriodo1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            f_DesdeAuxPeriodo2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            f_HastaAuxPeriodo2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            //Fechas de la lista en PERIODO 1
            lcDesdeP1 = "";
            lcHastaP1 = "";
            //Segundo periodo
            lcDesdeP2 = "";
            lcHastaP2 = "";
            //Tercer Ejercicio
            lcDesdeP3 = "";
            lcHastaP3 = "";

            //Inicializacion de lista
            lstFechasPeriodo1 = new List<string>();
            lstFechasPeriodo2 = new List<string>();
        }

        /// <summary>
        /// Resolves period 1 from the filters. From and to set the range, a single date overrides
        /// both ends, and listed dates are added without repeats. A list of exactly one date
        /// becomes the range; with several, the range stays as set and the query uses the list.
        /// </summary>
        private void FiltroFecha()
        {
            if (_Filtros.ContainsKey("FechaDesde"))
            {
                f_DesdeAuxPeriodo1 = Convert.ToDateTime(_Filtros["FechaDesde"]);
            }
            if (_Filtros.ContainsKey("FechaHasta"))
            {
                f_HastaAuxPeriodo1 = Convert.ToDateTime(_Filtros["FechaHasta"]);
            }
            if (_Filtros.ContainsKey("FechaUnico"))
            {
                f_DesdeAuxPeriodo1 = f_HastaAuxPeriodo1 = Convert.ToDateTime(_Filtros["FechaUnico"]);
            }
            if (_Filtros.ContainsKey("FechaLista"))
            {
                foreach (string _lcFecha in _Filtros["FechaLista"] as List<string>)
                {
                    if (!lstFechasPeriodo1.Contains(_lcFecha))
                    {
                        lstFechasPeriodo1.Add(_lcFecha);
                    }
                }
            }
            f_DesdePeriodo1 = (lstFechasPeriodo1.Count == 1 ? Convert.ToDateTime(lstFechasPeriodo1[0]) : f_DesdeAuxPeriodo1);
            f_HastaPeriodo1 = (lstFechasPeriodo1.Count == 1 ? Convert.ToDateTime(lstFechasPeriodo1[0]) : f_HastaAuxPeriodo1);
        }
        /// <summary>
        /// Resolves period 2 the same way from the Fecha1 filters into lstFechasPeriodo2.
        /// </summary>
        private void FiltroFecha2()
        {
            if (_Filtros.ContainsKey("Fecha1Desde"))
            {
                f_DesdeAuxPeriodo2 = Convert.ToDateTime(_Filtros["Fecha1Desde"]);
            }
            if (_Filtros.ContainsKey("Fecha1Hasta"))
            {
                f_HastaAuxPeriodo2 = Convert.ToDateTime(_Filtros["Fecha1Hasta"]);
            }
            if (_Filtros.ContainsKey("Fecha1Unico"))
            {
                f_DesdeAuxPeriodo2 = f_HastaAuxPeriodo2 = Convert.ToDateTime(_Filtros["Fecha1Unico"]);
            }
            if (_Filtros.ContainsKey("Fecha1Lista"))
            {
                foreach (string _lcFecha in _Filtros["Fecha1Lista"] as List<string>)
                {
                    if (!lstFechasPeriodo2.Contains(_lcFecha))
                    {
                        lstFechasPeriodo2.Add(_lcFecha);
                    }
                }
            }
            f_DesdePeriodo2 = (lstFechasPeriodo2.Count == 1 ? Convert.ToDateTime(lstFechasPeriodo2[0]) : f_DesdeAuxPeriodo2);
            f_HastaPeriodo2 = (lstFechasPeriodo2.Count == 1 ? Convert.ToDateTime(lstFechasPeriodo2[0]) : f_HastaAuxPeriodo2);
        }

        /// <summary>
        /// Puts the SUM expression in column valor&lt;lcCampo&gt; and a 0.00 constant in the other
        /// five. Each of the six queries then yields the same columns and keeps its figure in its
        /// own slot through the merge. For example, lcCampo 4 gives valor1 to valor3 as 0.00, the
        /// SUM as valor4, then valor5 and valor6 as 0.00. A value outside 1 to 6 gives six zero
        /// columns.
        /// </summary>
        private string InsercarCamposValor(int lcCampo, string cSuma)
        {
            string loValores = string.Empty;
            System.Collections.ArrayList laValores = new System.Collections.ArrayList();


            /*Comprobamos el valor insertado dentro del combo para insertar la query que da unidades, cajas...*/
            for (int i = 1; i <= 6; i++)
            {
                if (i == lcCampo)
                    laValores.Add(cSuma + " as valor" + lcCampo.ToString());
                else
                    laValores.Add("0.00 valor" + i.ToString());
            }

            //Resultado final ejemplo -> SUM(d.importe)  as valor1, 0.00 valor2, 0.00 valor3, 0.00 valor4, 0.00 valor5, 0.00 valor6
            for (int i = 0; i < laValores.Count; i++)
            {
                if (i > 0)
                    loValores += ", ";
                loValores += laValores[i];
            }
            return loValores;
        }

        /*Cambio de las fechas para los ejers*/
        private void CambioPeriodoDesdeHasta(string lcEjer, bool lbCambio = true)
        {
            // With lbCambio true, the current dates are saved into the Aux fields and every date,
            // each listed one included, is moved to year lcEjer keeping month and day. False
            // restores the saved dates. lcEjer must parse as an integer year.
            if (lbCambio == true)
            {
                f_DesdeAuxPeriodo1 = f_DesdePeriodo1;
                f_HastaAuxPeriodo1 = f_HastaPeriodo1;
                f_DesdeAuxPeriodo2 = f_DesdePeriodo2;
                f_HastaAuxPeriodo2 = f_HastaPeriodo2;

                f_DesdePeriodo1 = FechaValida(Convert.ToInt32(lcEjer.ToString()), f_DesdeAuxPeriodo1.Month, f_DesdeAuxPeriodo1.Day);
                f_HastaPeriodo1 = FechaValida(Convert.ToInt32(lcEjer.ToString()), f_HastaAuxPeriodo1.Month, f_HastaAuxPeriodo1.Day);

                f_DesdePeriodo2 = FechaValida(Convert.ToInt32(lcEjer.ToString()), f_DesdeAuxPeriodo2.Month, f_DesdeAuxPeriodo2.Day);
                f_HastaPeriodo2 = FechaValida(Convert.ToInt32(lcEjer.ToString()), f_HastaAuxPeriodo2.Month, f_HastaAuxPeriodo2.Day);

                // List entries are parsed by position, characters 3-4 as the month and 0-1 as the
                // day. '15/03/2024' moved to 2023 becomes 15 March 2023 and is stored back as text
                // with Convert.ToString.
                if (lstFechasPeriodo1.Count > 0)
                {
                    for (int i = 0; i < lstFechasPeriodo1.Count; i++)
                    {
                        lstFechasPeriodo1[i] = Convert.ToString(FechaValida(Convert.ToInt32(lcEjer.ToString()), Convert.ToInt32(lstFechasPeriodo1[i].Substring(3, 2)), Convert.ToInt32(lstFechasPeriodo1[i].Substring(0, 2))));
                    }
                }

                if (lstFechasPeriodo2.Count > 0)
                {
                    for (int i = 0; i < lstFechasPeriodo2.Count; i++)
                    {
                        lstFechasPeriodo2[i] = Convert.ToString(FechaValida(Convert.ToInt32(lcEjer.ToString()), Convert.ToInt32(lstFechasPeriodo2[i].Substring(3, 2)), Convert.ToInt32(lstFechasPeriodo2[i].Substring(0, 2))));
                    }
                }


            }
            else
            {
                f_DesdePeriodo1 = f_DesdeAuxPeriodo1;
                f_HastaPeriodo1 = f_HastaAuxPeriodo1;
                f_DesdePeriodo2 = f_DesdeAuxPeriodo2;
                f_HastaPeriodo2 = f_HastaAuxPeriodo2;
            }
        }

        /// <summary>
        /// Añado a lista de filtros para no de error de componente null
        /// </summary>
        private void _AddFilter()
        {
            // Registers the t_ keys from actual1 to tpc3 with empty text; _SetColumnCaptions uses
            // the same keys with the caption texts.
            _AddFilterReport("t_actual1", "", reports.FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("t_anterior1", "", reports.FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("t_tpc1", "", reports.FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("t_actual2", "", reports.FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("t_anterior2", "", reports.FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("t_tpc2", "", reports.FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("t_actual3", "", reports.FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("t_anterior3", "", reports.FilterReportBase.TypeFilter.Especial);
            _AddFilterReport("t_tpc3", "", reports.FilterReportBase.TypeFilter.Especial);
        }

        /*
        * Esta funcion extrae la fecha valida dependiendo si estamos en un ejercicio bisiesto o no asi poder pasar a siguiente metodo
        * que finalmente nos dará la fecha valida
        */
        private static DateTime FechaValida(int tnAnyo, int tnMes, int tnDia)
        {
            // Days 29 to 31 in February become the last day of February of the target year,
            // treating any year divisible by 4 as a leap year. For example, 29 February moved to
            // 2023 gives 28 February 2023, and moved to 2024 stays 29. All other dates go straight
            // to the DateTime constructor.
            DateTime loDateRet = DateTime.Today;

            //Comprobacion para la modificacion del dia que no sea valido es decir que el año no sea bisiesto 
            if (tnDia == 29 || tnDia == 30 || tnDia == 31)
            {
                if (tnMes == 2)
                {
                    //comprobar que es bisiesto o no
                    bool isleap = tnAnyo % 4 == 0;
                    loDateRet = new DateTime(tnAnyo, tnMes, ((isleap) ? 29 : 28));
                }
                else
                    loDateRet = new DateTime(tnAnyo, tnMes, tnDia); //Añado la fecha
            }
            else
                loDateRet = new DateTime(tnAnyo, tnMes, tnDia); //Añado la fecha
            return loDateRet;
        }
    }
}
