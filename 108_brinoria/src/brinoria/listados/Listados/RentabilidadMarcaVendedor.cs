/*
 * Builds a profitability listing by brand and salesperson. For each brand and salesperson pair it
 * shows units, sales, margin and margin percentage for the selected day, that day's month, and the
 * configured period. _DataTable first fills the shared SQL fragments for margin, grouping and sort
 * order, then runs three aggregate queries over the C_ALBVEN headers and D_ALBVEN lines, which
 * reuse those fragments. The period rows drive two left joins that add month and day figures per
 * key, with zeros where a key had no sales. The joined table is sorted, grouped with subtotal
 * rows, and has its total percentages and empty titles filled before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using brinoria.@global;
using brinoria.db;

namespace brinoria.listados.Listados
{
    public class RentabilidadMarcaVendedor : listados.Clases.Listados
    {
        #region Variables
        /// <summary>
        /// Read once, when the listing object is created. When true, a line's cost is multiplied by
        /// its weight instead of its units wherever the weight is nonzero.
        /// </summary>
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
        /// <summary>
        /// Period bounds, also read at construction. All three queries restrict c.fecha to this
        /// inclusive range, so day and month figures never include lines outside it.
        /// </summary>
        private DateTime _dDataIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dDataFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        /// <summary>
        /// SQL fragment for the summed margin amount. It is set in _DataTable and appended by each
        /// query method with its own alias, so it must be filled before those methods run.
        /// </summary>
        private string _cImpMar = string.Empty;
        /// <summary>
        /// SQL fragment for the margin rescaled to the ImporteDiv totals, with a zero fallback. It
        /// is filled and shared the same way as _cImpMar.
        /// </summary>
        private string _cMargen = string.Empty;
        /// <summary>
        /// SQL GROUP BY clause appended to all three queries, so their rows share the same
        /// (vendedor, marca) keys.
        /// </summary>
        private string _cGroupBy = string.Empty;
        /// <summary>
        /// DataView sort syntax applied to the joined table in memory, not SQL.
        /// </summary>
        private string _cOrderBy = string.Empty;
        /// <summary>
        /// Day the report is about. It falls back to today when the single-date filter is empty.
        /// </summary>
        private DateTime? _dFechaActual;
        /// <summary>
        /// 1 groups and sorts by salesperson then brand; any other value groups and sorts by brand
        /// then salesperson.
        /// </summary>
        private int _nAgrupado;
        #endregion

        #region Métodos y funciones
        /// <summary>
        /// The tldTranslate argument is not forwarded; the base always receives the labels built
        /// here. Unit captions start with _cDesUnidades so they follow the unit description held by
        /// the base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var labels = new Dictionary<string, string>
            {
                {"titulo", "Descripción"},
                {"unidia", _cDesUnidades + " (Día)" },
                {"vendia", "Ventas (Día)" },
                {"mardia", "Margen (Día)" },
                {"tpcdia" , "% Margen (Día)"},
                {"unimes", _cDesUnidades + " (Mes)" },
                {"venmes", "Ventas (Mes)" },
                {"marmes", "Margen (Mes)" },
                {"tpcmes", "% Margen (Mes)" },
                {"uniany", _cDesUnidades + " (Año)" },
                {"venany", "Ventas (Año)" },
                {"marany", "Margen (Año)" },
                {"tpcany", "% Margen (Año)" },
            };
            base._SetColumnCaptions(labels);
        }

        public override string _ReportFile
        {
            get { return "list_rentabilidad_diaria_marca_vendedor.report"; }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // Each read of this property also replaces _dicDefEntidades, mapping the marca and
                // vendedor keys to the CODIGO field of MARCAS and VENDEDOR in the GESTION
                // database.
                _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>
                {
                    {"marca", new DefEntidad { _DB = "GESTION", _Tabla = "MARCAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false }},
                    {"vendedor", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false }},
                };
                // Order of the visible columns: a description, then units, sales, margin and
                // margin percentage for day, month and year. The key, name and imp* columns of the
                // result table are not listed.
                return new List<string> {
                                            "titulo",
                                            "unidia",
                                            "vendia",
                                            "mardia",
                                            "tpcdia",
                                            "unimes",
                                            "venmes",
                                            "marmes",
                                            "tpcmes",
                                            "uniany",
                                            "venany",
                                            "marany",
                                            "tpcany",
                            };
            }
        }

        public override void _SetColumnMasks()
        {
            // Nothing to mask until a result table has been stored in _Resultados.
            if (_Resultados is null) return;
            foreach (DataColumn dataColum in _Resultados.Columns)
            {
                // Columns not named below, such as keys, names and titulo, get no mask.
                switch (dataColum.ColumnName.ToString().Trim())
                {
                    case "unidia":
                    case "unimes":
                    case "uniany":
                        // ExtendedProperties.Add throws when "Mascara" is already present, so each
                        // result table is expected to be masked only once.
                        dataColum.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;

                    case "vendia":
                    case "venmes":
                    case "venany":
                    case "mardia":
                    case "marmes":
                    case "marany":
                        dataColum.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;

                    case "tpcdia":
                    case "tpcmes":
                    case "tpcany":
                        dataColum.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }
            }
            base._SetColumnMasks();
        }


        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Base defaults are applied first so the date range set below overrides them.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // Requires toControlsFiltros to hold a txtFechaDesdeHasta control under this key; a
            // null dictionary or a missing key throws here.
            txtFechaDesdeHasta FechaDesdeHasta = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            // Both ends of the range default to the current date, formatted with the application's
            // custom date format.
            FechaDesdeHasta._Desde = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
            FechaDesdeHasta._Hasta = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
        }

        /// <summary>
        /// Also overwrites the shared fields that the three query methods read, so those methods
        /// depend on this running first.
        /// </summary>
        public override DataTable _DataTable()
        {
            var dsDatos = new DataTable();
            DataTable dtMes = new DataTable();
            DataTable dtAny = new DataTable();

            // Example: a line with Importe 100, Coste 4, peso 5 and unidades 20 contributes
            // 100-4*5=80 to the margin when weighting is on, and 100-4*20=20 when it is off. A
            // line with peso 0 uses its units in both cases.
            if (_lPeso)
            {
                _cImpMar = " SUM(d.Importe-(d.Coste*(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + "))) ";
                // Evaluated left to right as margin/SUM(Importe)*SUM(ImporteDiv). For example,
                // Importe 200, margin 50 and ImporteDiv 220 give 50/200*220 = 55. When either sum
                // is zero, the zero literal with six decimals is returned instead, so no division
                // by zero reaches the database.
                _cMargen = DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0", " 00000000.000000 ",
                    " SUM(d.Importe-(d.Coste*(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + ")))/SUM(d.Importe)*SUM(d.ImporteDiv)");
            }
            else
            {
                _cImpMar = " SUM(d.Importe-(d.Coste*d.unidades)) ";
                _cMargen = DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0", " 00000000.000000 ",
                    " SUM(d.Importe-(d.Coste*d.unidades)) / SUM(d.Importe)*SUM(d.ImporteDiv)");
            }

            // The single date picks the day for the day query and the month for the month query.
            _dFechaActual = _Filtro_Fecha("FechaUnico");
            _dFechaActual = _dFechaActual == null ? DateTime.Today : _dFechaActual;

            _nAgrupado = _Opcion_Entero("nMarcaVendedorVend");
            if (_nAgrupado == 1)
            {
                // Both branches group by the same two keys, so the queries return the same rows
                // either way; only the GROUP BY order and the in-memory sort differ. NVL turns a
                // missing brand into '' so lines without an article or brand form one bucket.
                _cGroupBy = " Group by c.vendedor, " + DB.SQLNvl("m.Codigo", "''");
                _cOrderBy = " vendedor ASC, marca ASC ";
            }
            else
            {
                _cGroupBy = " Group by " + DB.SQLNvl("m.Codigo", "''") + ", c.vendedor ";
                _cOrderBy = " marca ASC, vendedor ASC ";
            }

            // Order matters: all three queries read _cImpMar, _cMargen, _cGroupBy and
            // _dFechaActual, which are set above.
            dsDatos = _Vendes_Dia();
            dtMes = _Vendes_Mes();
            dtAny = _Vendes_Any();

            EnumerableRowCollection<DataRow> tblVendeIni = dtAny.AsEnumerable();
            EnumerableRowCollection<DataRow> tblVendeMes = dtMes.AsEnumerable();
            EnumerableRowCollection<DataRow> tblVendes = dsDatos.AsEnumerable();
            // The inner query left-joins period rows to month rows on (vendedor, marca). The day
            // and month queries use the same period, filters and grouping and only add date
            // conditions, so each of their keys also appears in the period result. Driving from
            // the period rows therefore drops no key. The inner result is copied to a table and
            // re-read as rows so the outer join can read it with Field like the query tables.
            DataTable ventasMes = (from _vendeIni in (from _vendeIni in tblVendeIni
                                                      join _vendeMes in tblVendeMes
                                                      on new { vendedor = _vendeIni.Field<string>("vendedor"), marca = _vendeIni.Field<string>("marca") }
                                                      equals new { vendedor = _vendeMes.Field<string>("vendedor"), marca = _vendeMes.Field<string>("marca") }
                                                      into leftJoin
                                                      from _vendeMes in leftJoin.DefaultIfEmpty()
                                                      select new
                                                      {
                                                          // Lower-case names find the SQL aliases because
                                                          // DataTable lookup by column name falls back to
                                                          // case-insensitive matching. Names come only from
                                                          // the period row, the only query that selects them.
                                                          // tpcmes is margin over sales times 100, or 0
                                                          // without month sales: margenmes 55 over ventasmes
                                                          // 220 gives 25.
                                                          vendedor = _vendeIni.Field<string>("vendedor"),
                                                          nomvendedor = _vendeIni.Field<string>("nomvendedor"),
                                                          marca = _vendeIni.Field<string>("marca"),
                                                          nommarca = _vendeIni.Field<string>("nommarca"),
                                                          impvenmes = _vendeMes != null ? _vendeMes.Field<decimal>("impvenmes") : Convert.ToDecimal(0),
                                                          impmarmes = _vendeMes != null ? _vendeMes.Field<decimal>("impmarmes") : Convert.ToDecimal(0),
                                                          unimes = _vendeMes != null ? _vendeMes.Field<decimal>("unidadesmes") : Convert.ToDecimal(0),
                                                          venmes = _vendeMes != null ? _vendeMes.Field<decimal>("ventasmes") : Convert.ToDecimal(0),
                                                          marmes = _vendeMes != null ? _vendeMes.Field<decimal>("margenmes") : Convert.ToDecimal(0),
                                                          tpcmes = (_vendeMes != null ? _vendeMes.Field<decimal>("ventasmes") : Convert.ToDecimal(0)) == 0 ? 0.0m : (_vendeMes != null ? _vendeMes.Field<decimal>("margenmes") : Convert.ToDecimal(0)) / (_vendeMes != null ? _vendeMes.Field<decimal>("ventasmes") : Convert.ToDecimal(0)) * 100,
                                                          impvenany = _vendeIni.Field<decimal>("impvenany"),
                                                          impmarany = _vendeIni.Field<decimal>("impmarany"),
                                                          uniany = _vendeIni.Field<decimal>("unidadesany"),
                                                          venany = _vendeIni.Field<decimal>("ventasany"),
                                                          marany = _vendeIni.Field<decimal>("margenany"),
                                                          tpcany = _vendeIni.Field<decimal>("ventasany") == 0 ? 0.0m : _vendeIni.Field<decimal>("margenany") / _vendeIni.Field<decimal>("ventasany") * 100,
                                                      }).__CopyToDataTable().AsEnumerable()
                               join _vendes in tblVendes
                               on new { vendedor = _vendeIni.Field<string>("vendedor"), marca = _vendeIni.Field<string>("marca") }
                               equals new { vendedor = _vendes.Field<string>("vendedor"), marca = _vendes.Field<string>("marca") }
                               into leftJoin
                               from _vendes in leftJoin.DefaultIfEmpty()
                               select new
                               {
                                   // The outer join adds day figures, which are zero when a key
                                   // sold nothing on the selected day; month and period columns
                                   // are copied unchanged from the inner result. tpcdia follows
                                   // the same zero-sales rule as tpcmes.
                                   vendedor = _vendeIni.Field<string>("vendedor"),
                                   nomvendedor = _vendeIni.Field<string>("nomvendedor"),
                                   marca = _vendeIni.Field<string>("marca"),
                                   nommarca = _vendeIni.Field<string>("nommarca"),
                                   impvendia = _vendes != null ? _vendes.Field<decimal>("impvendia") : Convert.ToDecimal(0),
                                   impmardia = _vendes != null ? _vendes.Field<decimal>("impmardia") : Convert.ToDecimal(0),
                                   unidia = _vendes != null ? _vendes.Field<decimal>("unidadesdia") : Convert.ToDecimal(0),
                                   vendia = _vendes != null ? _vendes.Field<decimal>("ventasdia") : Convert.ToDecimal(0),
                                   mardia = _vendes != null ? _vendes.Field<decimal>("margendia") : Convert.ToDecimal(0),
                                   tpcdia = (_vendes != null ? _vendes.Field<decimal>("ventasdia") : Convert.ToDecimal(0)) == 0 ? 0.0m : (_vendes != null ? _vendes.Field<decimal>("margendia") : Convert.ToDecimal(0)) / (_vendes != null ? _vendes.Field<decimal>("ventasdia") : Convert.ToDecimal(0)) * 100,
                                   impvenmes = _vendeIni.Field<decimal>("impvenmes"),
                                   impmarmes = _vendeIni.Field<decimal>("impmarmes"),
                                   unimes = _vendeIni.Field<decimal>("unimes"),
                                   venmes = _vendeIni.Field<decimal>("venmes"),
                                   marmes = _vendeIni.Field<decimal>("marmes"),
                                   tpcmes = _vendeIni.Field<decimal>("tpcmes"),
                                   impvenany = _vendeIni.Field<decimal>("impvenany"),
                                   impmarany = _vendeIni.Field<decimal>("impmarany"),
                                   uniany = _vendeIni.Field<decimal>("uniany"),
                                   venany = _vendeIni.Field<decimal>("venany"),
                                   marany = _vendeIni.Field<decimal>("marany"),
                                   tpcany = _vendeIni.Field<decimal>("tpcany"),
                               }).__CopyToDataTable();
            // Sorting only affects the view, so ToTable copies the rows out in view order.
            ventasMes.DefaultView.Sort = _cOrderBy;
            ventasMes = ventasMes.DefaultView.ToTable();
            // An empty result is returned as is, without grouping or title rows.
            if (ventasMes.Rows.Count > 0)
            {
                // Percentage columns are left out of the sums because percentages cannot be added;
                // total rows get them recomputed below.
                List<string> sumRows = new List<string> { "unidia", "vendia", "mardia", "unimes", "venmes",
                                                        "marmes", "uniany", "venany", "marany" };
                List<string> groupColumns = new List<string>();
                List<string> groupDescColumns = new List<string>();

                // Subtotals are grouped on the first sort key, so each group's rows are already
                // contiguous.
                switch (_nAgrupado)
                {
                    case 1:
                        groupColumns = new List<string> { "vendedor" };
                        groupDescColumns = new List<string> { "nomvendedor" };
                        break;
                    default:
                        groupColumns = new List<string> { "marca" };
                        groupDescColumns = new List<string> { "nommarca" };
                        break;

                }

                // The loop below reads the bold and titulo columns from the table this returns.
                ventasMes = ventasMes.__Agrupar(groupColumns, groupDescColumns, sumRows, true, "titulo");
                foreach (DataRow dr in ventasMes.Rows)
                {
                    // Rows that are bold and whose title starts with TOTAL are treated as totals.
                    // Substring relies on every bold row's title having at least five characters.
                    if (Convert.ToString(dr["bold"]) == "True" && Convert.ToString(dr["titulo"]).Substring(0, 5) == "TOTAL")
                    {
                        // Total percentages are recomputed from the summed margin and sales, e.g.
                        // mardia 30 over vendia 120 gives 25. Where sales sum to zero, the value
                        // left by grouping stays.
                        if (Convert.ToDecimal(dr["vendia"]) != 0)
                        {
                            dr["tpcdia"] = Convert.ToDecimal(dr["mardia"]) / Convert.ToDecimal(dr["vendia"]) * 100;
                        }
                        if (Convert.ToDecimal(dr["venmes"]) != 0)
                        {
                            dr["tpcmes"] = Convert.ToDecimal(dr["marmes"]) / Convert.ToDecimal(dr["venmes"]) * 100;
                        }
                        if (Convert.ToDecimal(dr["venany"]) != 0)
                        {
                            dr["tpcany"] = Convert.ToDecimal(dr["marany"]) / Convert.ToDecimal(dr["venany"]) * 100;
                        }
                    }
                    // Rows with an empty title take the name of the second key: the brand name
                    // when grouped by salesperson, the salesperson name otherwise. Rows already
                    // titled by grouping are left alone.
                    if (_nAgrupado == 1)
                    {
                        if (!String.IsNullOrWhiteSpace(dr["nommarca"].ToString()) &&
                        String.IsNullOrWhiteSpace(dr["titulo"].ToString()))
                        {
                            dr["titulo"] = dr["nommarca"];
                        }
                    }
                    else if (!String.IsNullOrWhiteSpace(dr["nomvendedor"].ToString()) &&
                        String.IsNullOrWhiteSpace(dr["titulo"].ToString()))
                    {
                        dr["titulo"] = dr["nomvendedor"];
                    }
                }
            }
            return ventasMes;
        }

        /// <summary>
        /// Sums per key for lines dated exactly on _dFechaActual. Because the period range is also
        /// applied, a selected day outside the period yields no rows, and all day columns become
        /// zero after the join.
        /// </summary>
        private DataTable _Vendes_Dia()
        {
            DataTable dsVendeDia = new DataTable();
            string cImpMarDia = string.Empty;
            string cMargenDia = string.Empty;

            // Aliases must match the names read in the join, ImpMarDia and MargenDia, apart from
            // letter case.
            cImpMarDia = _cImpMar + " as ImpMarDia, ";
            cMargenDia = _cMargen + " as MargenDia ";

            // Headers and lines join on Empresa, Numero and Letra; article and brand are
            // left-joined so lines without them still count, under brand ''. Lines with an empty
            // tipo_iva are excluded. The vendor, letter and brand filters add conditions on
            // c.vendedor, c.letra and m.codigo.
            DB.SQLExec("SELECT" +
                            " c.Vendedor AS Vendedor, " +
                            DB.SQLNvl("m.Codigo", "''") + " as marca, " +
                            " SUM(d.Importe) AS ImpVenDia, " +
                                        cImpMarDia +
                                        " SUM(d.Unidades) AS UnidadesDia, " +
                                        " SUM(d.ImporteDiv) AS VentasDia, " +
                                        cMargenDia +
                                        " FROM ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                                            " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa " +
                                            " AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
                                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) " +
                                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "MARCAS") + " m ON a.Marca=m.Codigo " +
                                        " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false) + " AND d.tipo_iva != '' " +
                                            string.Format(" AND c.Fecha = {0} ", DB.SQLString(_dFechaActual)) +
                                            string.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ",
                                                DB.SQLString(_dDataIni), DB.SQLString(_dDataFin)) +
                                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor") +
                                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra") +
                                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "m", "codigo") +
                                            _cGroupBy, ref dsVendeDia);

            return dsVendeDia;
        }

        /// <summary>
        /// Month sums per key. Month() compares only the month number, so when the period spans
        /// more than one year, the same month of each year is summed together.
        /// </summary>
        private DataTable _Vendes_Mes()
        {
            DataTable dsVendeMes = new DataTable();
            string cImpMarMes = string.Empty;
            string cMargenMes = string.Empty;
            // Same shared margin fragments as the day query, aliased for the month columns read in
            // the join.
            cImpMarMes = _cImpMar + " as ImpMarMes, ";
            cMargenMes = _cMargen + " as MargenMes ";

            DB.SQLExec("SELECT" +
                            " c.Vendedor AS Vendedor, " +
                                DB.SQLNvl("m.Codigo", "''") + " as marca, " +
                                " SUM(d.Importe) AS ImpVenMes, " +
                                        cImpMarMes +
                                        " SUM(d.Unidades) AS UnidadesMes, " +
                                        " SUM(d.ImporteDiv) AS VentasMes, " +
                                        cMargenMes +
                                        " FROM ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                                            " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa " +
                                            " AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
                                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) " +
                                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "MARCAS") + " m ON a.Marca=m.Codigo " +
                                        " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false) + " AND d.tipo_iva != '' " +
                                            string.Format(" AND Month(c.Fecha) = Month({0}) ", DB.SQLString(_dFechaActual)) +
                                            string.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ",
                                                DB.SQLString(_dDataIni), DB.SQLString(_dDataFin)) +
                                                _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor") +
                                                _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra") +
                                                _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "m", "codigo") +
                                                _cGroupBy, ref dsVendeMes);

            return dsVendeMes;
        }

        /// <summary>
        /// Period sums per key over the whole configured range. This is the only query that also
        /// selects brand and salesperson names, which is why it drives the joins.
        /// </summary>
        private DataTable _Vendes_Any()
        {
            DataTable dsVendeAny = new DataTable();
            string cImpMarAny = string.Empty;
            string cMargenAny = string.Empty;
            cImpMarAny = _cImpMar + " as ImpMarAny, ";
            cMargenAny = _cMargen + " as MargenAny ";

            // MAX wraps the names because they are not in the GROUP BY. The NVL defaults label
            // keys with no matching brand or salesperson row as SIN MARCA or SIN VENDEDOR. The
            // extra VENDEDOR join serves only for names.
            DB.SQLExec("SELECT" +
                            " c.Vendedor AS Vendedor, " +
                        DB.SQLNvl("m.Codigo", "''") + " as marca, " +
                                " SUM(d.Importe) AS ImpVenAny, " +
                                " MAX(" + DB.SQLNvl("m.nombre", "'SIN MARCA'") + ") as nommarca, " +
                                " MAX(" + DB.SQLNvl("v.nombre", "'SIN VENDEDOR'") + ") as nomvendedor, " +
                                        cImpMarAny +
                                        " SUM(d.Unidades) AS UnidadesAny, " +
                                        " SUM(d.ImporteDiv) AS VentasAny, " +
                                        cMargenAny +
                                        " FROM ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                                            " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa " +
                                            " AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
                                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) " +
                                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "MARCAS") + " m ON a.Marca=m.Codigo " +
                                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "VENDEDOR") + " v ON c.Vendedor=v.Codigo " +
                                        " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false) + " AND d.tipo_iva != '' " +
                                        string.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ",
                                            DB.SQLString(_dDataIni), DB.SQLString(_dDataFin)) +
                                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor") +
                                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra") +
                                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "m", "codigo") +
                                            _cGroupBy, ref dsVendeAny);

            // The caller reads impvenany, impmarany, unidadesany, ventasany and margenany from
            // these rows, along with the keys and names.
            return dsVendeAny;
        }
        #endregion
    }
}
