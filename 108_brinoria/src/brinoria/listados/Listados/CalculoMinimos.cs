/*
 * Builds a listing that proposes a new minimum stock level for each item from the units sold on
 * delivery notes over a date range. _DataTable drives it. ComprobacionFechas turns the date
 * filters into a range and decides whether an earlier fiscal year must be read and whether the
 * range is split at the current period start. Sales are then queried per year, merged and grouped
 * by item, joined to the active item table, and scaled by CalcularValoresCampos to the stock-days
 * value from the options spinner. The fields lcEjer, lcFiltroFecha, the date fields and the flags
 * carry state between those steps, so their order inside _DataTable matters. Once the grid is
 * shown only the new-minimum column is editable, and the Actualizar button writes the edited
 * values for checked rows back to the item table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using System.Linq;
using velnetor;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public class CalculoMinimos : Clases.Listados
    {
        /// <summary>
        /// Stock days as text, 30 until the options spinner changes it; both joins copy it into
        /// diasstock and CalcularValoresCampos multiplies by it.
        /// </summary>
        protected string lcDiasStock = "30";
        protected DateTime ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        protected DateTime ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// One year before the period start; a FechaDesde on or before this day makes
        /// ComprobacionFechas set llTodosArticulos.
        /// </summary>
        protected DateTime ldFechaIniAnterior = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).AddYears(-1);

        /// <summary>
        /// Both start at the period start and ComprobacionFechas overwrites them on every
        /// _DataTable run; the day span between them is the divisor of the new minimum.
        /// </summary>
        private DateTime? ldFechaDesde = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime? ldFechaHasta = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

        private string lcFiltros = string.Empty;
        private string lcFiltroFecha = string.Empty;
        /// <summary>
        /// Year whose sales are read first; when it differs from the year of the period start,
        /// _DataTable reads that earlier year and then sets this back to the current year.
        /// </summary>
        private string lcEjer = Convert.ToString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year);
        /// <summary>
        /// llTodosArticulos selects the join that also adds items without sales, lbPeriodoPartido
        /// marks a range split at the period start, and lbPeriodoAnterior tells
        /// CalcularValoresCampos to restore the full range end.
        /// </summary>
        private bool llTodosArticulos = false;
        private bool lbPeriodoAnterior = false;
        private bool lbPeriodoPartido = false;

        public override brinoria.formul.Forms.FormListadoResultados _FormListadoResultados
        {
            get => base._FormListadoResultados;
            set
            {
                base._FormListadoResultados = value;
                // Subscribes to Shown each time a non-null form is assigned, so the grid set-up
                // runs once the form appears and its rows exist.
                if (_FormListadoResultados != null) _FormListadoResultados.Shown += _FormListadoResultados_Shown;
            }
        }

        /// <summary>
        /// Keys are the result column names; the incoming dictionary is ignored and this fixed set
        /// is passed to the base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> localtldTranslate = new Dictionary<string, string>();
            localtldTranslate = new Dictionary<string, string>()
            {
                { "articulo", "Articulo" }
                , { "definicion", "Definición" }
                , { "Cost_Ult1", "Precio último" }
                , { "PmCom1","Precio medio" }
                , { "diasStock", "Días stock" }
                , { "minimo", "Mínimo actual"}
                , { "minimo2", "Mínimo nuevo"}
            };
            base._SetColumnCaptions(localtldTranslate);
        }

        public override List<string> _ReportColumns
        {
            get
            {
                return new List<string>()
                {
                    "articulo", "definicion", "minimo" ,"minimo2" ,"Cost_Ult1", "PmCom1", "diasStock"
                };
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "calculominimos.report";
            }
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {

            if (_Resultados == null) return;
            tldTranslate = new Dictionary<string, int>();
            tldTranslate.Add("articulo", 70);
            tldTranslate.Add("definicion", 100);
            tldTranslate.Add("Cost_Ult1", 60);
            tldTranslate.Add("PmCom1", 60);
            tldTranslate.Add("diasStock", 60);
            tldTranslate.Add("minimo", 60);
            tldTranslate.Add("minimo2", 60);
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Seeds the spinner with the current stock-days text and keeps lcDiasStock in step
            // with it, as a whole number up to 9999999.
            if (toControlsOpciones.ContainsKey("nudSpinner"))
            {
                ewnumericupdown loNudSpinner = ((ewnumericupdown)toControlsOpciones["nudSpinner"]);
                loNudSpinner.Text = Convert.ToString(lcDiasStock);
                loNudSpinner.ValueChanged += new EventHandler(loSpinner_ValueChanged);
                loNudSpinner.Maximum = 9999999;
                loNudSpinner.DecimalPlaces = 0;
            }
        }

        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;
            foreach (DataColumn loColumn in _Resultados.Columns)
            {
                string lcColumnName = loColumn.ColumnName.ToString().Trim();
                // Only the two price columns and the two minimum columns get the amount mask; the
                // base handles the rest.
                if (lcColumnName == "Cost_Ult1" || lcColumnName == "PmCom1" || lcColumnName == "minimo" || lcColumnName == "minimo2")
                    loColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
            }
            base._SetColumnMasks();
        }

        public override DataTable _DataTable()
        {

            DataTable ldtDatos = new DataTable();
            DataTable ldtDatosMinimos = new DataTable();
            DataTable ldtArticulos = new DataTable();
            DataTable ldtMinimos = new DataTable();

            // Filters and flags are fields, so they are cleared on each run or they would carry
            // over from the previous listing.
            lcFiltros = string.Empty;
            lcFiltroFecha = string.Empty;
            llTodosArticulos = false;
            lbPeriodoAnterior = false;
            ComprobacionFechas();


            // Family filter on the sales line alias d and brand filter on the joined brand table
            // m; both feed the WHERE of _ConstruirQuery.
            lcFiltros += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "d", "FAMILIA", Clases.Listados._Operador_Condicional.And);
            lcFiltros += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "m", "CODIGO", Clases.Listados._Operador_Condicional.And);
            lcFiltroFecha += _Filtro_Fecha(
                _Filtros,
                Clases.Listados._Tipo_Filtro_Fecha.Fecha,
                "c",
                "FECHA",
                Clases.Listados._Operador_Condicional.And);

            // True only when ComprobacionFechas moved lcEjer to the year of a FechaDesde earlier
            // than the period start.
            if (lcEjer != Convert.ToString(Convert.ToDateTime(ldFechaIni).Year))
            {
                // Restricts the earlier-year read to FechaDesde through FechaHasta; on a split
                // range FechaHasta is already the day before the period start.
                if (ldFechaDesde != null && ldFechaHasta != null && (lcEjer != Convert.ToString(ldFechaIni.Year)))
                {
                    lcFiltroFecha += " AND (c.fecha >= " + DB.SQLString(ldFechaDesde) + " AND c.fecha <= " + DB.SQLString(ldFechaHasta) + ")";
                }
                // Reads the earlier year through SQLExecEjer with lcEjer; _ConstruirQuery(false)
                // builds the table names without the GESTION qualifier that the current read uses.
                DB.SQLExecEjer(_ConstruirQuery(false), ref ldtDatosMinimos, lcEjer);

                // After the previous-year read, lcEjer is reset; when the range was split, the date
                // filter is reset so the next query covers the current period from ldFechaIni to ldFechaFin.
                lcEjer = Convert.ToString(ldFechaIni.Year);
                if (lbPeriodoPartido)
                {
                    lcFiltroFecha = string.Empty;
                    lcFiltroFecha += " AND (c.fecha >= " + DB.SQLString(ldFechaIni) + " AND c.fecha <= " + DB.SQLString(ldFechaFin) + ")";

                    lbPeriodoAnterior = true;
                }
            }
            // Current-period read with the same filters; when the range was not split,
            // lcFiltroFecha still holds the range added above.
            DB.SQLExec(_ConstruirQuery(), ref ldtDatos);
            // Earlier-year rows are appended to the current ones, or used alone when the current
            // read is empty, so an item may appear twice until _Agrupar merges it.
            if (ldtDatosMinimos != null && ldtDatosMinimos.Rows.Count > 0)
            {
                if (ldtDatos == null || ldtDatos.Rows.Count == 0)
                {
                    ldtDatos = ldtDatosMinimos;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref ldtDatos, ldtDatosMinimos);
                }
            }

            // Agrupamos los datos del union
            _Agrupar(ref ldtDatos);
            // Active items with their stored minimum and last cost, filtered by family and brand
            // on the item table itself.
            DB.SQLExec(_ConstruirQueryArticulos(), ref ldtArticulos);
            if (llTodosArticulos == true)
            {
                //Tratamiento articulos antiguos y actuales LINQ
                LinqMinimosAnteriorActual(ref ldtDatos, ref ldtArticulos, ref ldtMinimos);
            }
            else
            {
                //Tratamiento articulos actuales LINQ
                LinqMinimosActual(ref ldtDatos, ref ldtArticulos, ref ldtMinimos);
            }
            // Fills the new minimum and the average cost on the joined table, which is what the
            // listing returns.
            CalcularValoresCampos(ref ldtMinimos);

            return ldtMinimos;
        }

        protected string _ConstruirQuery(bool lbAnterior = true)
        {
            // With lbAnterior true, the default, every table is taken from GESTION.
            string lcFichero = lbAnterior ? "GESTION" : string.Empty;

            // One row per item with the total units on delivery-note lines, plus placeholder zeros
            // for the minimum and both costs that the join and the stock lookup replace later.
            // Lines without an item or VAT type, and items whose baja flag is set, are excluded.
            string lcQuery = " SELECT MAX(d.articulo) AS articulo, MAX(a.nombre) AS nombre,"
                    + " SUM(d.unidades) as unidades, 0.00 AS Minimo, 0.00 AS Cost_Ult1, 0.00 AS PmCom1 "
                    + " FROM " + DB.SQLDatabase(lcFichero, "C_ALBVEN") + " c "
                    + " INNER JOIN " + DB.SQLDatabase(lcFichero, "D_ALBVEN") + " d ON c.empresa+c.numero+c.letra=d.empresa+d.numero+d.letra "
                    + " LEFT JOIN "
                    + DB.SQLDatabase(lcFichero, "ARTICULO") + " a ON d.articulo=a.codigo "
                    + " LEFT OUTER JOIN "
                    + DB.SQLDatabase(lcFichero, "MARCAS") + " m ON a.marca=m.codigo "
                    + " WHERE "
                    + EW_GLOBAL._Consolida("c.Empresa", false, false)
                    + lcFiltros + lcFiltroFecha + " AND d.articulo != '' AND d.tipo_iva != '' AND a.baja = " + DB.SQLString(false) + " GROUP BY d.articulo "
                    + " ORDER BY d.articulo";

            return lcQuery;
        }

        protected string _ConstruirQueryArticulos()
        {
            string lcFiltro = string.Empty;
            // Item table read for the join; family and brand are filtered on the item columns
            // under alias a, unlike the sales query, which uses d and m.
            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "a", "FAMILIA", Clases.Listados._Operador_Condicional.And);
            lcFiltro += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "a", "MARCA", Clases.Listados._Operador_Condicional.And);

            string lcQuery = " SELECT codigo, nombre, Minimo, Cost_Ult1 " +
                 "  FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
                 " WHERE baja = " + DB.SQLString(false)
                 + lcFiltro;

            return lcQuery;
        }

        private DataTable _Agrupar(ref DataTable ldtDatos)
        {
            // Merges rows of the same item coming from both years: units are summed and the other
            // values take the maximum. For example, 40 units in the earlier year and 25 in the
            // current one give one row with 65.
            ldtDatos = ldtDatos.AsEnumerable()
                .GroupBy(a => new { articulo = a.Field<string>("articulo") })
            .Select(g => new
            {
                articulo = g.Key.articulo,
                nombre = g.Max(x => x.Field<string>("nombre")),
                unidades = g.Sum(x => x.Field<decimal>("unidades")),
                minimo = g.Max(x => x.Field<decimal>("Minimo")),
                Cost_Ult1 = g.Max(x => x.Field<decimal>("Cost_Ult1")),
                PmCom1 = g.Max(x => x.Field<decimal>("PmCom1"))
            })
            .OrderBy(c => c.articulo).__CopyToDataTable();

            // Adds the new-minimum and stock-days columns when missing, with defaults of 0.
            if (!ldtDatos.Columns.Contains("Minimo2")) ldtDatos.Columns.Add("Minimo2", typeof(decimal)).DefaultValue = 0.00;
            if (!ldtDatos.Columns.Contains("diasStock")) ldtDatos.Columns.Add("diasStock", typeof(int)).DefaultValue = 0; ;
            return ldtDatos;
        }

        private void loSpinner_ValueChanged(object sender, EventArgs e)
        {
            ewnumericupdown loNudControl = (ewnumericupdown)sender;
            // Stores the spinner value without decimals; it takes effect on the next _DataTable
            // run.
            lcDiasStock = loNudControl.Value.ToString("0");
        }

        private void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
            gridViewList loForm = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

            if (loForm != null && loForm.Rows.Count > 0)
            {
                // Raises the grid's column-header click handler for column 0 with a synthetic left
                // click, so the first column gets the header-click handling as soon as the form is
                // shown.
                MouseEventArgs loMouseEvent = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                DataGridViewCellMouseEventArgs loDataCellEvent = new DataGridViewCellMouseEventArgs(0, 0, 0, 0, loMouseEvent);
                loForm.gridViewList1_ColumnHeaderMouseClick(sender, loDataCellEvent);
                // The grid is opened for editing, but every column except minimo2 is then locked.
                // minimo2 is typed decimal so edits hold numbers for the update.
                loForm.ReadOnly = false;

                foreach (DataGridViewColumn loColumn in loForm.Columns)
                {
                    if (loColumn == loForm.Columns["minimo2"])
                    {
                        loColumn.ReadOnly = false;
                        loColumn.ValueType = typeof(decimal);
                    }
                    else
                    {
                        loColumn.ReadOnly = true;
                    }

                }
            }
        }

        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            // Acts only for the Actualizar button declared in _NavigateButtonsCheck and only when
            // rows were passed; the dialog defaults to No.
            if (tcKeyNavigate == "Actualizar" && trRowList.Length > 0)
            {
                string lcMensaje = "¿Desea actualizar los mínimos en el mantenimiento de artículos?";
                if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                {
                    bool lbModificado = false;
                    gridViewList loForm = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
                    if (loForm != null)
                    {

                        // Rows in _ResultadoOriginal are matched to grid rows by item code, so the
                        // grid order does not need to match the original table.
                        for (int i = 0; i < _ResultadoOriginal.Rows.Count; i++)
                        {
                            DataRow loRow = _ResultadoOriginal.Rows[i];
                            // Only rows marked in CheckSelec are written; a null mark counts as
                            // unmarked.
                            if (loRow["CheckSelec"] != DBNull.Value && Convert.ToBoolean(loRow["CheckSelec"]))
                            {
                                // Rows are matched by item code rather than position; a checked
                                // row with no grid counterpart is skipped.
                                DataGridViewRow loGridRow = loForm.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["articulo"].Value) == Convert.ToString(loRow["articulo"]));
                                if (loGridRow == null) continue;
                                // The value comes from the grid cell rather than from
                                // _ResultadoOriginal, so the user's edit of minimo2 is what gets
                                // stored.
                                decimal ldMinimo = Convert.ToDecimal(loGridRow.Cells["minimo2"].Value);
                                string lcUpdate = " UPDATE " + DB.SQLDatabase("GESTION", "ARTICULO")
                                    + " SET minimo=" + DB.SQLString(ldMinimo) + " WHERE codigo = " + DB.SQLString(loRow["articulo"]);
                                DB.SQLExec(lcUpdate);
                                lbModificado = true;
                            }
                        }
                    }

                    // The confirmation shows only when at least one item was updated.
                    if (lbModificado)
                    {
                        FUNCTIONS._MessageBox("Actualización de mínimos completada", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            // The base handler runs for every key, including after an update.
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        /// <summary>
        /// Actualizar is the key _NavigateChecks responds to; the value is the button text.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    { "Actualizar", "Actualizar mínimos" }
                };
            }
        }

        private void LinqMinimosAnteriorActual(ref DataTable ldtDatos, ref DataTable ldtArticulos, ref DataTable ldtMinimos)
        {

            int n = 0;
            bool lLBorrar = false;
            // Rows whose item is not among the active items in ldtArticulos are removed first.
            // Every row reaching the join below therefore has a match, so c is not null there.
            DataRow loRowDatos = ldtDatos.NewRow();

            //Comprobar Articulos borrados en estos momentos
            while (n < ldtDatos.Rows.Count)
            {
                lLBorrar = false;
                loRowDatos = ldtDatos.Rows[n];
                string lcArticulo = Convert.ToString(loRowDatos["articulo"]);
                if (ldtArticulos.Select("codigo = " + DB.SQLString(lcArticulo)).Count() == 0)
                {
                    loRowDatos.Delete();
                    ldtDatos.AcceptChanges();
                    lLBorrar = true;
                }
                // The index advances only when no row was removed, because deleting and accepting
                // changes shifts the next row into position n.
                if (!lLBorrar) n++;
            }

            //LEFT JOIN
            ldtMinimos = ldtDatos.AsEnumerable()
                    .GroupJoin(ldtArticulos.AsEnumerable(),
                                            a => new { a = a.Field<string>("articulo").Trim() },
                                            b => new { a = b.Field<string>("codigo").Trim() },
                                        (a, leftJoin) => new { a, leftJoin })
                      .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                        (a, c) => new
                        {
                            articulo = c.Field<string>("codigo"),
                            nombre = c.Field<string>("nombre"),
                            minimo = c != null ? c.Field<decimal>("minimo") : a.a.Field<decimal>("minimo"),
                            minimo2 = Convert.ToDecimal(0),
                            Cost_Ult1 = c != null ? c.Field<decimal>("Cost_Ult1") : a.a.Field<decimal>("Cost_Ult1"),
                            PmCom1 = c != null ? a.a.Field<decimal>("PmCom1") : Convert.ToDecimal(0),
                            unidades = c != null ? a.a.Field<decimal>("unidades") : Convert.ToDecimal(0),
                            diasstock = Convert.ToInt32(lcDiasStock)
                        }).__CopyToDataTable();

            //A partir de este momento, añadimos articulos que no tienen consumos
            foreach (DataRow loRowArt in ldtArticulos.Rows)
            {
                // Adds active items with a positive stored minimum that had no sales. Their units
                // are zero and their costs come from the item table, so their current minimum
                // appears next to a new minimum of 0.
                if (Convert.ToDecimal(loRowArt["minimo"]) > 0)
                {
                    string lcArticulo = Convert.ToString(loRowArt["codigo"]);
                    if (ldtMinimos.Select("articulo = " + DB.SQLString(lcArticulo)).Count() == 0)
                    {
                        DataRow loDtRowArt = ldtMinimos.NewRow();
                        loDtRowArt["articulo"] = lcArticulo;
                        loDtRowArt["nombre"] = loRowArt["nombre"];
                        loDtRowArt["minimo"] = loRowArt["minimo"];
                        loDtRowArt["minimo2"] = 0;
                        loDtRowArt["Cost_Ult1"] = loRowArt["Cost_Ult1"];
                        loDtRowArt["PmCom1"] = 0;
                        loDtRowArt["unidades"] = 0;
                        loDtRowArt["diasstock"] = Convert.ToInt32(lcDiasStock);
                        ldtMinimos.Rows.Add(loDtRowArt);
                    }
                }
            }
            // When two or more rows have zero units, those units become null;
            // CalcularValoresCampos gives null units a new minimum of 0.
            DataRow[] lrDTRow = ldtMinimos.Select("unidades = 0");
            if (lrDTRow.Count() > 1)
            {
                foreach (DataRow lDTRow in lrDTRow)
                {
                    lDTRow["unidades"] = DBNull.Value;
                }
            }
        }
        /// <summary>
        /// Left join that keeps every grouped sales row even when the item is missing from
        /// ldtArticulos. Code and name come from the sales row; the stored minimum and last cost
        /// come from the item when it matches, otherwise from the query's zeros.
        /// </summary>
        private void LinqMinimosActual(ref DataTable ldtDatos, ref DataTable ldtArticulos, ref DataTable ldtMinimos)
        {
            //LEFT JOIN
            ldtMinimos = ldtDatos.AsEnumerable()
                                           .GroupJoin(ldtArticulos.AsEnumerable(),
                                                   a => new { a = a.Field<string>("articulo").Trim() },
                                                   b => new { a = b.Field<string>("codigo").Trim() },
                                                  (a, leftJoin) => new { a, leftJoin })
                                             .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                                               (a, c) => new
                                               {
                                                   articulo = a.a.Field<string>("articulo"),
                                                   nombre = a.a.Field<string>("nombre"),
                                                   minimo = c != null ? c.Field<decimal>("minimo") : a.a.Field<decimal>("minimo"),
                                                   minimo2 = Convert.ToDecimal(0),
                                                   Cost_Ult1 = c != null ? c.Field<decimal>("Cost_Ult1") : a.a.Field<decimal>("Cost_Ult1"),
                                                   PmCom1 = c != null ? a.a.Field<decimal>("PmCom1") : Convert.ToDecimal(0),
                                                   unidades = a.a != null ? a.a.Field<decimal>("unidades") : Convert.ToDecimal(0),
                                                   diasstock = Convert.ToInt32(lcDiasStock)
                                               }).__CopyToDataTable();
        }
        private void CalcularValoresCampos(ref DataTable ldtMinimos)
        {
            // On a split range ldFechaHasta was moved to the day before the period start.
            // Restoring the requested end makes the divisor cover both years.
            if (lbPeriodoAnterior) ldFechaHasta = ldFechaFin;

            // Counts whole days between start and end with the end day excluded, so a start and
            // end 90 days apart give 90.
            TimeSpan ts = Convert.ToDateTime(ldFechaHasta).Date - Convert.ToDateTime(ldFechaDesde).Date;
            int lnDia = ts.Days;

            DataTable ldtStock = _Calcular_Stock();

            foreach (DataRow loRow in ldtMinimos.Rows)
            {
                // New minimum = stock days × units ÷ days in range, for example 30 × 120 ÷ 90 =
                // 40; a zero-day range or null units give 0. DataTable column lookup by name
                // ignores case, so Minimo2 addresses the minimo2 column created by the join.
                loRow["Minimo2"] = lnDia != 0 && loRow["unidades"] != DBNull.Value ? Convert.ToDecimal(Convert.ToInt32(lcDiasStock) * Convert.ToDecimal(loRow["unidades"]) / lnDia) : 0m;
                if (ldtStock != null && ldtStock.Rows.Count > 0)
                {
                    DataRow[] ldrStock = ldtStock.Select("articulo = " + DB.SQLString(loRow["articulo"]));
                    if (ldrStock.Count() > 0)
                    {
                        // PmCom1 takes the pmstock of the first matching row of today's stock
                        // calculation; items absent from it keep the value from the join.
                        loRow["PmCom1"] = Convert.ToDecimal(ldrStock[0]["pmstock"]);
                    }
                }
            }
        }

        private void ComprobacionFechas()
        {
            // ldFechaFin is reloaded from the global period end because a previous split run may
            // have changed it.
            ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            lbPeriodoPartido = false;
            ldFechaDesde = _Filtro_Fecha("FechaDesde");
            ldFechaHasta = _Filtro_Fecha("FechaHasta");

            //Para que busque en el periodo anterior exigimos una fecha pero solo si esta dentro del periodo de ese ejercicio
            if (ldFechaDesde != null)
            {
                // A start without an end runs to the period end.
                if (ldFechaHasta == null) ldFechaHasta = ldFechaFin;
                // Dates are compared through their short-date text, which drops the time of day.
                if (Convert.ToDateTime(Convert.ToDateTime(ldFechaDesde).ToShortDateString()) < Convert.ToDateTime(ldFechaIni.ToShortDateString()))
                {
                    lcEjer = Convert.ToString(Convert.ToDateTime(ldFechaDesde).Year);
                    // A range that also reaches past the period start is split. The earlier year
                    // ends the day before the period start, and ldFechaFin keeps the requested end
                    // for the current slice. For example, a range from three months before to
                    // three months after the period start reads three months in each year.
                    if (ldFechaHasta != null && Convert.ToDateTime(Convert.ToDateTime(ldFechaHasta).ToShortDateString()) > Convert.ToDateTime(ldFechaIni.ToShortDateString()))
                    {
                        if (ldFechaHasta != null) ldFechaFin = Convert.ToDateTime(ldFechaHasta);
                        ldFechaHasta = Convert.ToDateTime(ldFechaIni.AddDays(-1));
                        lbPeriodoPartido = true;
                    }
                }

                // A start at least a year before the period start switches _DataTable to the join
                // that drops inactive items and adds unsold ones.
                if (Convert.ToDateTime(Convert.ToDateTime(ldFechaDesde).ToShortDateString()) <= Convert.ToDateTime(ldFechaIniAnterior.ToShortDateString()))
                {
                    llTodosArticulos = true;
                }
            }
            else
            {

                // Without a FechaDesde the whole current period is used and lcEjer keeps the
                // current year, so no earlier-year read takes place.
                ldFechaDesde = ldFechaIni;
                ldFechaHasta = ldFechaFin;

            }
        }

        private DataTable _Calcular_Stock()
        {
            string lcCondicionTotal = string.Empty;
            // Stock as of today, whatever the filter range, using the Stocks calculation and an
            // empty condition; the returned table supplies pmstock per item.
            Stock loStock = new Stock() { _Fecha = DateTime.Today, _TipoCalculo = Stock.TipoCalculo.Stocks, _Condicion_Configurada = lcCondicionTotal };
            loStock._GetStock();
            return loStock._Existencias(false, true);
        }
    }
}
