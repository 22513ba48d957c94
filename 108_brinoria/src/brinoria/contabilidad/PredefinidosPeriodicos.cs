/*
 * Builds the predefined-entry listing: a query returns one row per predefined entry and
 * periodicity, and the rows are then either collapsed into a count per entry or expanded into a
 * header row followed by one detail row per periodicity. _DataTable drives the whole flow; it
 * reads the "lDesglosarperiodici" option and the filters into fields, and then calls the query,
 * grouping and expansion helpers in that order. The datosDesglosados field set there is read again
 * later by _ReportColumns and _NavigateButtons, so their output follows the latest _DataTable
 * call. _Navigate relies on the row shape the expansion produces to pick which rows can open which
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad
{
    public sealed class PredefinidosPeriodicos : brinoria.listados.Clases.Listados
    {
        public override string _ReportFile
        {
            get { return /*-30911-*/ "list_PredefinidosPeriodicos.report"; }
        }

        /// <summary>
        /// Returns the three base columns, and adds ultexec and activo only in the expanded view.
        /// Each read also rebuilds _dicDefEntidades, which maps "codigo" to
        /// GESTION.ASIDEFIN.CODIGO.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get {
                List<string> lolist = new List<string>(listaCamposBase);
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add(/*-30913-*/ "codigo", new brinoria.listados.Clases.DefEntidad() { _DB = /*-30914-*/ "GESTION", _Tabla = /*-30915-*/ "ASIDEFIN", _Campo = /*-30916-*/ "CODIGO", _Relacion = /*-30917-*/ "", _Empresa = false });

                if (datosDesglosados) {
                    lolist.AddRange(listaCamposDesglose);
                }
                return lolist;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldDicTranslation = new Dictionary<string, string> {
                { /*-30926-*/ "codigo", /*-30927-*/ "Código" },
                { /*-30928-*/ "nombre", /*-30929-*/ "Nombre" },
                { /*-30930-*/ "periodicidades", /*-30931-*/ "Nº de periodicidades" },
                { /*-30930-*/ "tipo", /*-30933-*/ "Tipo" },
                { /*-30930-*/ "nombreperiodicidad", /*-30935-*/ "Nombre periodicidad" },
                { /*-30936-*/ "ultexec", /*-30937-*/ "Última fecha" },
                { /*-30936-*/ "activo", /*-30939-*/ "Activo" }
            };

            base._SetColumnCaptions(ldDicTranslation);
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
            Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // The expanded view is the default, because the option checkbox starts checked
            // whenever it is present.
            if (toControlsOpciones.ContainsKey(/*-30922-*/ "chDesglosarperiodici")) {
                ((ewcheckbox)toControlsOpciones[/*-30922-*/ "chDesglosarperiodici"]).Checked = true;
            }
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldDicTranslate = new Dictionary<string, int>();

            ldDicTranslate.Add(/*-30948-*/ "codigo", 80);
            ldDicTranslate.Add(/*-30881-*/ "nombre", 200);
            ldDicTranslate.Add(/*-30894-*/ "periodicidades", 200);
            ldDicTranslate.Add(/*-30893-*/ "tipo", 100);
            ldDicTranslate.Add(/*-30934-*/ "nombreperiodicidad", 200);
            ldDicTranslate.Add(/*-30938-*/ "ultexec", 80);
            ldDicTranslate.Add(/*-30940-*/ "activo", 50);
            base._SetColumnWidth(ldDicTranslate);
        }

        public override DataTable _DataTable()
        {
            DataTable ldtResultados = new DataTable();
            #region Reports Filters

            datosDesglosados = _Opcion_Logico(/*-30945-*/ "lDesglosarperiodici", false);
            // filtroAsientoPred becomes SQL text that is appended after "WHERE 1 = 1" in
            // obtenerDetallePredefinidos, so it filters ASINOM rows on the server.
            filtroAsientoPred = _Filtro_String(_Filtros, _Tipo_Filtro_String.AsientoPredefinido, "ASINOM", /*-30916-*/ "codigo", _Operador_Condicional.And, false);
            filtroPeriodicidad += _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoPeriodo, "ASIPERIOD", /*-30895-*/ "tipo", _Operador_Condicional.And, false);

            // The period-type range is applied afterwards as a DataView row filter on codigotipo,
            // because that column is filled in client-side and not by SQL.
            if (diccionarioControlesFiltros.ContainsKey(/*-30946-*/ "txtTipoPeriodoDesdeHasta")) {
                rowFilterPeriodicidad = ((txtTipoPeriodoDesdeHasta)diccionarioControlesFiltros[/*-30946-*/ "txtTipoPeriodoDesdeHasta"])._ToRowFilterString(/*-30892-*/ "codigotipo");
            }

            #endregion

            obtenerDetallePredefinidos(ref ldtResultados);

            // In the collapsed view each row carries conta 1 if it has a periodicity and 0 if not,
            // so summing per codigo and nombre counts the periodicities. For example, entry A with
            // three periodicities gives 3, and entry B with none gives one row with conta 0, so it
            // shows 0. The result keeps only codigo, nombre and periodicidades.
            if (!datosDesglosados) {
                ldtResultados = ldtResultados.AsEnumerable().Select(predefinidos => new
                {
                    predefinidos,
                    codigo = predefinidos.Field<string>(/*-30916-*/ "codigo")
                }).Select(a => new
                {
                    a,
                    nombre = a.predefinidos.Field<string>(/*-30929-*/ "nombre")
                }).OrderBy(a => a.a.codigo).GroupBy(a => new { a.a.codigo, a.nombre }, a => a.a.predefinidos)
                .Select(grupo => new { codigo = grupo.Key.codigo, nombre = grupo.Key.nombre, periodicidades = grupo.Sum(suma => suma.Field<int>(/*-30942-*/ "conta")) }).__CopyToDataTable();
            }
            else {
                // colagrupacion must hold each original row's code and name before
                // tratamientoPeriodicidades inserts detail rows, which leave it empty. Duplicate
                // headers are then detected through this column.
                crearColumnaAgrupacion(/*-30925-*/ "colagrupacion", /*-30919-*/ "codigo + ' ' + nombre", ref ldtResultados);
                tratamientoPeriodicidades(ref ldtResultados);
            }

            // These calls only tag columns that exist, so in the collapsed table only codigo,
            // nombre and periodicidades are tagged.
            setAutoSizeModeDataTableColumns(/*-30916-*/ "codigo", DataGridViewAutoSizeColumnMode.AllCells, ref ldtResultados);
            setAutoSizeModeDataTableColumns(/*-30929-*/ "nombre", DataGridViewAutoSizeColumnMode.Fill, ref ldtResultados);
            setAutoSizeModeDataTableColumns(/*-30894-*/ "periodicidades", DataGridViewAutoSizeColumnMode.AllCells, ref ldtResultados);
            setAutoSizeModeDataTableColumns(/*-30938-*/ "ultexec", DataGridViewAutoSizeColumnMode.AllCells, ref ldtResultados);
            setAutoSizeModeDataTableColumns(/*-30942-*/ "conta", DataGridViewAutoSizeColumnMode.AllCells, ref ldtResultados);
            setAutoSizeModeDataTableColumns(/*-30940-*/ "activo", DataGridViewAutoSizeColumnMode.AllCells, ref ldtResultados);

            return ldtResultados;

        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get {
                // The "programacion" button is offered only in the expanded view, since only its
                // detail rows have a usable IDASIENTO and id.
                if (datosDesglosados) {
                    return new Dictionary<string, string>() {
                        { /*-30941-*/"predefinido", /*-30929-*/ "Ver asiento predefinido" },
                        { /*-30943-*/"programacion", /*-30934-*/ "Ver programación" }
                    };
                }
                else {
                    return new Dictionary<string, string>() {
                        { /*-30941-*/"predefinido", /*-30929-*/ "Ver asiento predefinido" }
                    };
                }
            }
            set {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;
            string idasientopred = string.Empty;

            switch (tcKeyNavigate) {
                case /*-30941-*/ "predefinido":
                    // Header and unexpanded rows carry codigo. Detail rows have codigo unset, so
                    // the entry is found through their IDASIENTO instead.
                    idasientopred = Convert.ToString(trRow[/*-30916-*/ "codigo"]).TrimEnd();
                    if (string.IsNullOrWhiteSpace(idasientopred)) {
                        idasientopred = Convert.ToString(trRow[/*-30944-*/ "IDASIENTO"]).TrimEnd();
                    }
                    if (!string.IsNullOrWhiteSpace(idasientopred)) {
                        _Navegar(Pantalla.Predefinidos, new List<string>() { idasientopred }, null);
                    }
                    break;

                case /*-30943-*/ "programacion":
                    string idasiento = Convert.ToString(trRow[/*-30944-*/ "IDASIENTO"]).TrimEnd();
                    string idasientotarea = Convert.ToString(trRow[/*-30898-*/ "id"]).TrimEnd();

                    // Header rows were cleared to IDASIENTO "" and id -1, and entries without a
                    // periodicity come back from SQL with id -1, so only detail rows open the
                    // schedule screen.
                    if (!string.IsNullOrWhiteSpace(idasiento) && idasientotarea != "-1") {
                        _Navegar(Pantalla.Programables, new List<string>() { idasiento, idasientotarea }, null);
                    }
                    break;
            }
        }

        private void crearColumnaAgrupacion(string tcNomreColumna, string tcExpresion, ref DataTable tdtResultados)
        {
            // The expression is evaluated through a temporary calculated column and then copied
            // into a plain column. This fixes the value on the rows that exist now, and any row
            // added later keeps it empty.
            DataColumn colagrupacion_calculada = new DataColumn(/*-30922-*/ "__colfake__", typeof(string), tcExpresion);
            DataColumn colagrupacion = new DataColumn(tcNomreColumna, typeof(string));

            tdtResultados.Columns.Add(colagrupacion_calculada);
            tdtResultados.Columns.Add(colagrupacion);
            foreach (DataRow drow in tdtResultados.Rows) {
                drow[tcNomreColumna] = drow[/*-30922-*/ "__colfake__"];
            }
            tdtResultados.Columns.Remove(colagrupacion_calculada);
        }

        private void tratamientoPeriodicidades(ref DataTable ldtResultados)
        {
            // Indices are pushed in ascending order, and a foreach over a Stack enumerates them
            // last-in first-out, so rows are processed from the bottom up. Each insert goes just
            // below its own index, so the indices still waiting stay valid.
            Stack<int> ldStackIndicesPredefinidos = new Stack<int>();

            foreach (DataRow ltrFila in ldtResultados.Rows) {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ltrFila[/*-30916-*/ "codigo"])) && Convert.ToInt32(ltrFila[/*-30946-*/ "id"]) != -1) {
                    ldStackIndicesPredefinidos.Push(ldtResultados.Rows.IndexOf(ltrFila));
                }
            }

            // Example: entry A on rows 0, 1 and 2 is processed at 2, then 1, then 0. The result is
            // header, detail, header, detail, header, detail, and all three headers still have
            // colagrupacion set to "A name".
            foreach (int indice in ldStackIndicesPredefinidos) {
                tratamientoPeriodicidadesIndice(indice, ref ldtResultados);
            }

            // Para quitar los repetidos del date table
            foreach (DataRow row in ldtResultados.AsEnumerable().GroupBy(dr => dr.Field<string>(/*-30925-*/ "colagrupacion")).Where(g => g.Count() > 1).SelectMany(g => g.Skip(1)).ToList()) {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(row[/*-30925-*/ "colagrupacion"]))) {
                    ldtResultados.Rows.Remove(row);
                }


            }

        }

        private void tratamientoPeriodicidadesIndice(int tnIndice, ref DataTable ldtResultados)
        {
            // The new detail row takes over the periodicity data, and its nombre is shown as "tipo
            // - nombreperiodicidad". Its codigo and colagrupacion stay unset.
            DataRow row_new = ldtResultados.NewRow();

            row_new[/*-30890-*/ "nombre"] = Convert.ToString(ldtResultados.Rows[tnIndice]["tipo"]) + " - " + Convert.ToString(ldtResultados.Rows[tnIndice][/*-30934-*/ "nombreperiodicidad"]);
            row_new[/*-30940-*/ "activo"] = ldtResultados.Rows[tnIndice]["activo"];
            row_new[/*-30944-*/ "IDASIENTO"] = ldtResultados.Rows[tnIndice]["IDASIENTO"];
            row_new[/*-30898-*/ "ID"] = ldtResultados.Rows[tnIndice]["id"];
            row_new[/*-30947-*/ "CONFIG"] = ldtResultados.Rows[tnIndice]["CONFIG"];
            row_new[/*-30934-*/ "nombreperiodicidad"] = ldtResultados.Rows[tnIndice][/*-30934-*/"nombreperiodicidad"];
            row_new[/*-30938-*/ "ultexec"] = ldtResultados.Rows[tnIndice][/*-30938-*/"ultexec"];
            row_new[/*-30949-*/ "codigotipo"] = ldtResultados.Rows[tnIndice][/*-30949-*/"codigotipo"];
            row_new[/*-30935-*/ "tipo"] = ldtResultados.Rows[tnIndice][/*-30895-*/"tipo"];
            row_new[/*-30942-*/ "conta"] = ldtResultados.Rows[tnIndice][/*-30942-*/"conta"];

            // The original row becomes the header. Its periodicity fields are blanked and id is
            // set to -1, so later steps and _Navigate treat it as having no schedule.
            ldtResultados.Rows[tnIndice][/*-30940-*/"activo"] = "";
            ldtResultados.Rows[tnIndice][/*-30898-*/"id"] = -1;
            ldtResultados.Rows[tnIndice][/*-30944-*/"IDASIENTO"] = "";
            ldtResultados.Rows[tnIndice][/*-30947-*/"CONFIG"] = "";
            ldtResultados.Rows[tnIndice][/*-30934-*/"nombreperiodicidad"] = "";
            ldtResultados.Rows[tnIndice][/*-30938-*/"ultexec"] = System.DBNull.Value;
            ldtResultados.Rows[tnIndice][/*-30949-*/"codigotipo"] = "";
            ldtResultados.Rows[tnIndice][/*-30935-*/"tipo"] = "";

            ldtResultados.Rows.InsertAt(row_new, tnIndice + 1);

        }

        private bool obtenerDetallePredefinidos(ref DataTable tdtDatosPredefinidos)
        {
            #region Consulta SQL para obtener los datos de los predefinidos y sus periodicidades

            // The LEFT JOINs keep every ASINOM entry: entries without a periodicity get ID -1 and
            // empty strings. ultexec is the latest FECHA in ASIGENE for the same entry and task
            // id. codigotipo, tipo and conta are placeholders that are filled in below.
            string lcSQL_Programacion = @"SELECT ASINOM.CODIGO as codigo, ASINOM.NOMBRE as nombre, COALESCE(ASIPERIOD.ID,-1) AS ID, COALESCE(ASIPERIOD.IDASIENTO,'') AS IDASIENTO, "
                                         + @"(CASE COALESCE(ASIPERIOD.HABILITADO, cast('0' as bit)) WHEN 1 THEN 'Si' ELSE '' END) as activo, COALESCE(ASIPERIOD.CONFIG, '') AS CONFIG, COALESCE(ASIPERIOD.NOMBRE,'') as nombreperiodicidad, DATOSASIGENE.ULTEXEC as ultexec, '' AS codigotipo,'' AS tipo, cast(0 as int) AS conta "
                                         + @"  FROM " + DB.SQLDatabase(/*-30914-*/"GESTION", /*-30913-*/ "ASINOM") + " LEFT JOIN " + DB.SQLDatabase(/*-30914-*/"GESTION", /*-30948-*/ "ASIPERIOD") + $" ASIPERIOD ON ASINOM.CODIGO = ASIPERIOD.IDASIENTO " +
                                         @" LEFT JOIN (SELECT IDASIPRE, IDTASK, MAX(FECHA) AS ULTEXEC " +
                                         @" FROM " + DB.SQLDatabase(/*-30914-*/"GESTION", /*-30868-*/ "ASIGENE") + $" GROUP BY IDASIPRE, IDTASK) DATOSASIGENE " +
                                         @" ON ASIPERIOD.IDASIENTO = DATOSASIGENE.IDASIPRE AND ASIPERIOD.ID = DATOSASIGENE.IDTASK " +
                                         @" WHERE 1 = 1 " + filtroAsientoPred;

            #endregion
            // If the query fails or returns no rows, the enrichment is skipped, but the
            // period-type row filter below still runs.
            if (DB.SQLExec(lcSQL_Programacion, ref tdtDatosPredefinidos) && tdtDatosPredefinidos.Rows.Count > 0) {

                foreach (DataRow ltrFila in tdtDatosPredefinidos.Rows) {
                    string idasientopred = Convert.ToString(ltrFila[/*-30944-*/ "IDASIENTO"]);
                    int idasientotarea = Convert.ToInt32(ltrFila[/*-30898-*/ "id"]);

                    // The periodicity code and name come from AsientoPredefinidoTarea, which is
                    // loaded from the entry code and task id. conta is set to 1 so the collapsed
                    // view can count the row.
                    if (!string.IsNullOrWhiteSpace(idasientopred) && idasientotarea != -1) {
                        AsientoPredefinidoTarea lAsientoPredefinidoTarea = new AsientoPredefinidoTarea(idasientopred, idasientotarea);
                        ltrFila[/*-30949-*/"codigotipo"] = lAsientoPredefinidoTarea._TipoPeriodicidad.__ObtenerCodigoPeriodicidad();
                        ltrFila[/*-30935-*/"tipo"] = lAsientoPredefinidoTarea._TipoPeriodicidad.__ObtenerNombrePeriodicidad();
                        ltrFila[/*-30942-*/"conta"] = 1;
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(rowFilterPeriodicidad)) {
                tdtDatosPredefinidos.DefaultView.RowFilter = rowFilterPeriodicidad;
                // ToTable replaces the caller's table with the filtered copy, so the parameter is
                // passed by ref.
                tdtDatosPredefinidos = tdtDatosPredefinidos.DefaultView.ToTable();
            }
            return true;
        }

        private void setAutoSizeModeDataTableColumns(string tcNombreColumna, DataGridViewAutoSizeColumnMode teModo, ref DataTable tdtDatos)
        {
            if (tdtDatos.Columns.Contains(tcNombreColumna)) {
                // The mode is stored as column metadata under "AutoSizeMode", where other code can
                // read it.
                tdtDatos.Columns[tcNombreColumna].ExtendedProperties.Add(/*-30911-*/ "AutoSizeMode", teModo);
            }
        }

        #region <Campos, clases y métodos que no se migrarán >
        /// <summary>
        /// Starts true and is overwritten on every _DataTable call.
        /// </summary>
        private bool datosDesglosados = true;
        private string filtroAsientoPred = "";
        private string filtroPeriodicidad = "";
        private string rowFilterPeriodicidad = "";

        #region campos Carga
        /// <summary>
        /// Columns always shown; listaCamposDesglose is added only in the expanded view.
        /// </summary>
        private List<string> listaCamposBase = new List<string>
        { /*-30916-*/ "codigo", /*-30929-*/ "nombre", /*-30894-*/ "periodicidades" };
        private List<string> listaCamposDesglose = new List<string>
        { /*-30938-*/ "ultexec", /*-30940-*/ "activo" };
        #endregion
        #endregion
    }
}
