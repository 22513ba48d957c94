/*
 * Builds a per-brand profitability listing from sales lines: for every brand sold within the
 * global period, it gives units, sales, margin and margin percent for one chosen day, for that
 * day's month and for the whole period. _DataTable first stores the SQL margin expressions in
 * shared fields, then runs _Vendes_Dia, _Vendes_Mes and _Vendes_Any, which read those fields, so
 * the three queries must not run before it. The period result drives the output. Month and day
 * results are left-joined onto it by brand code, then sorted, and a summed total row is added. The
 * other overrides supply captions, the column list, display masks and default filter dates for the
 * same column names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using brinoria.db;
using brinoria.@global;

using brinoria.txtbox.UserControls;
using brinoria.interficies;
using brinoria.listados.Clases;
using System.Linq;

namespace brinoria.listados.Listados
{
    public class RentabilidadMarca : Clases.Listados
    {
        #region PROPIEDADES

        //System.Boolean
        bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));

        //System.String
        string _cImpMar = string.Empty;
        /// <summary>
        /// SQL fragments that _DataTable rebuilds on each run and the three query methods splice
        /// in. They are empty until _DataTable sets them.
        /// </summary>
        string _cMargen = string.Empty;

        //System.DateTime
        DateTime _dDataIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        /// <summary>
        /// Period bounds taken from global variables when the object is created; every query is
        /// limited to c.fecha between them, inclusive.
        /// </summary>
        DateTime _dDataFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        //Nullable
        DateTime? _dFechaActual;

        #endregion PROPIEDADES

        #region METODOS

        /// <summary>
        /// Maps each report column name to its caption and hands the map to the base class. The
        /// unit captions are prefixed with _cDesUnidades.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var _ = new Dictionary<string, string>()
            {
                { "nommarca", "Nombre marca" },
                { "unidia", _cDesUnidades + " (Día)" },
                { "vendia", "Ventas (Día)" },
                { "mardia", "Margen (Día)" },
                { "tpcdia", "% Margen (Día)" },
                { "unimes", _cDesUnidades + " (Mes)" },
                { "venmes", "Ventas (Mes)" },
                { "marmes", "Margen (Mes)" },
                { "tpcmes", "% Margen (Mes)" },
                { "uniany", _cDesUnidades + " (Año)" },
                { "venany", "Ventas (Año)" },
                { "marany", "Margen (Año)" },
                { "tpcany", "% Margen (Año)" }
            };
            base._SetColumnCaptions(_);
        }
        public override String _ReportFile
        {

            get
            {
                return "list_rentabilidad_diaria_marca.report";
            }
        }
        /// <summary>
        /// Each read also resets _dicDefEntidades and registers "marca" as a code in
        /// GESTION.MARCAS.CODIGO. The returned names must match the columns produced by _DataTable.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("marca", new Clases.DefEntidad() { _DB = "GESTION", _Tabla = "MARCAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                return new List<string>()
                {
                    "marca","nommarca",
                    "unidia","vendia","mardia","tpcdia",
                    "unimes","venmes","marmes","tpcmes",
                    "uniany","venany","marany","tpcany"
                };
            }
        }
        /// <summary>
        /// Assigns a display mask to each column by its name: unit masks, amount masks for sales
        /// and margin, and percent masks. ExtendedProperties is a Hashtable, so Add throws if a
        /// column already carries "Mascara"; masks are set once per result table.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == default) return;

            foreach (DataColumn _Column in _Resultados.Columns)
            {
                switch (_Column.ColumnName.ToString().Trim())
                {
                    case "unidia":
                    case "unimes":
                    case "uniany":
                        _Column.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "vendia":
                    case "venmes":
                    case "venany":
                    case "mardia":
                    case "marmes":
                    case "marany":
                        _Column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "tpcdia":
                    case "tpcmes":
                    case "tpcany":
                        _Column.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                }
            }
            base._SetColumnMasks();
        }
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            // The indexer throws unless the caller passes a dictionary that holds this key. Both
            // bounds are set to today, so the range defaults to a single day.
            txtFechaDesdeHasta fechaPeriodoDiaTrasDia = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            fechaPeriodoDiaTrasDia._Desde = Convert.ToString(System.DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
            fechaPeriodoDiaTrasDia._Hasta = Convert.ToString(System.DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
        }

        #endregion METODOS

        #region CONSULTAS

        public override DataTable _DataTable()
        {
            DataTable _cDataTableDia = new DataTable();
            DataTable _cDataTableMes = new DataTable();
            DataTable cDataTableMarca = new DataTable();

            if (_lPeso)
            {
                _cImpMar = " SUM(d.Importe-(d.Coste*(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + "))) ";
                // Margin = SUM(Importe - Coste*qty) / SUM(Importe) * SUM(ImporteDiv). Division and
                // multiplication run left to right, so the margin is rescaled into ImporteDiv
                // terms. Example: Importe 200, cost 150, ImporteDiv 220 gives 50/200*220 = 55. The
                // IIF returns 0 when either sum is zero, which avoids dividing by zero.
                _cMargen = DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0", " 00000000.000000 ", " SUM(d.Importe-(d.Coste*(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + ")))/SUM(d.Importe)*SUM(d.ImporteDiv)");
            }
            else
            {
                _cImpMar = " SUM(d.Importe-(d.Coste*d.unidades)) ";
                _cMargen = DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0", " 00000000.000000 ", " SUM(d.Importe-(d.Coste*d.unidades)) / SUM(d.Importe)*SUM(d.ImporteDiv)");
            }

            //consulta resultados
            //FILTROS
            _dFechaActual = _Filtro_Fecha("FechaUnico");
            // With no "FechaUnico" filter, the day and month columns are taken from today.
            _dFechaActual = _dFechaActual != null ? _dFechaActual : DateTime.Today;

            #region QUERY
            _cDataTableDia = _Vendes_Dia();

            _cDataTableMes = _Vendes_Mes();

            // The period table is the left side, so every brand sold in the period keeps one row.
            // A brand with no month match gets zeros, and its percent is margin / sales * 100,
            // with 0 when sales are 0. Example: margenmes 55, ventasmes 220 gives 25. The key is
            // the brand code, compared by value through the anonymous type, and '' stands for
            // sales with no brand. The SQL aliases such as ImpVenMes are read back in lower case,
            // which works because DataTable column lookup falls back to a case-insensitive match.
            cDataTableMarca = _Vendes_Any().AsEnumerable().GroupJoin(_cDataTableMes.AsEnumerable(), a => new { marca = a.Field<string>("marca") },
            b => new { marca = b.Field<string>("marca") },
            (a, leftJoin) => new { a, leftJoin })
            .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
            {
                marca = a.a.Field<string>("marca"),
                nommarca = a.a.Field<string>("nommarca"),
                impvenmes = c != null ? c.Field<decimal>("impvenmes") : Convert.ToDecimal(0),
                impmarmes = c != null ? c.Field<decimal>("impmarmes") : Convert.ToDecimal(0),
                unimes = c != null ? c.Field<decimal>("unidadesmes") : Convert.ToDecimal(0),
                venmes = c != null ? c.Field<decimal>("ventasmes") : Convert.ToDecimal(0),
                marmes = c != null ? c.Field<decimal>("margenmes") : Convert.ToDecimal(0),
                tpcmes = (c != null ? c.Field<decimal>("ventasmes") : Convert.ToDecimal(0)) == 0 ? 0.0M : ((c != null ? c.Field<decimal>("margenmes") : Convert.ToDecimal(0)) / (c != null ? c.Field<decimal>("ventasmes") : Convert.ToDecimal(0))) * 100,
                impvenany = a.a.Field<decimal>("impvenany"),
                impmarany = a.a.Field<decimal>("impmarany"),
                uniany = a.a.Field<decimal>("unidadesany"),
                venany = a.a.Field<decimal>("ventasany"),
                marany = a.a.Field<decimal>("margenany"),
                tpcany = a.a.Field<decimal>("ventasany") == 0 ? 0.0M : (a.a.Field<decimal>("margenany") / a.a.Field<decimal>("ventasany")) * 100
            })
            .__CopyToDataTable()
            .AsEnumerable()
            .GroupJoin(_cDataTableDia.AsEnumerable(), b => new { marca = b.Field<string>("marca") },
                        c => new { marca = c.Field<string>("marca") },
                        (b, leftJoin) => new { b, leftJoin })
            .SelectMany(b => b.leftJoin.DefaultIfEmpty(), (b, d) => new
            {
                marca = b.b.Field<string>("marca"),
                nommarca = b.b.Field<string>("nommarca"),
                impvendia = d != null ? d.Field<decimal>("impvendia") : Convert.ToDecimal(0),
                impmardia = d != null ? d.Field<decimal>("impmardia") : Convert.ToDecimal(0),
                unidia = d != null ? d.Field<decimal>("unidadesdia") : Convert.ToDecimal(0),
                vendia = d != null ? d.Field<decimal>("ventasdia") : Convert.ToDecimal(0),
                mardia = d != null ? d.Field<decimal>("margendia") : Convert.ToDecimal(0),
                tpcdia = (d != null ? d.Field<decimal>("ventasdia") : Convert.ToDecimal(0)) == 0 ? 0.0M : ((d != null ? d.Field<decimal>("margendia") : Convert.ToDecimal(0)) / (d != null ? d.Field<decimal>("ventasdia") : Convert.ToDecimal(0))) * 100,
                impvenmes = b.b.Field<decimal>("impvenmes"),
                impmarmes = b.b.Field<decimal>("impmarmes"),
                unimes = b.b.Field<decimal>("unimes"),
                venmes = b.b.Field<decimal>("venmes"),
                marmes = b.b.Field<decimal>("marmes"),
                tpcmes = b.b.Field<decimal>("tpcmes"),
                impvenany = b.b.Field<decimal>("impvenany"),
                impmarany = b.b.Field<decimal>("impmarany"),
                uniany = b.b.Field<decimal>("uniany"),
                venany = b.b.Field<decimal>("venany"),
                marany = b.b.Field<decimal>("marany"),
                tpcany = b.b.Field<decimal>("tpcany")
            })
            .__CopyToDataTable();

            #endregion QUERY

            // ToTable creates a new table in the sorted order, and that table replaces the
            // unsorted one.
            cDataTableMarca.DefaultView.Sort = " marca ASC ";
            cDataTableMarca = cDataTableMarca.DefaultView.ToTable();

            if (cDataTableMarca.Rows.Count > 0)
            {
                List<string> _ltCamposSuma = new List<string>() { "unidia", "vendia", "mardia", "unimes", "venmes", "marmes", "uniany", "venany", "marany" };
                // Adds a "TOTAL FINAL" row that sums only the unit, sales and margin columns. The
                // percent columns are left out because percentages cannot be added together.
                cDataTableMarca.__Totalizar(_ltCamposSuma, 1, "TOTAL FINAL", _Operacion_Calculo.Suma);

                foreach (DataRow _Cuentas in cDataTableMarca.Rows)
                {
                    // For rows whose bold column reads True, the percents are rebuilt from the
                    // summed margin and sales. Example: mardia 30, vendia 120 gives 25. Where
                    // sales are zero, the value is left unchanged.
                    if (Convert.ToString(_Cuentas["bold"]) == "True")
                    {
                        if (Convert.ToDecimal(_Cuentas["vendia"]) != decimal.Zero)
                            _Cuentas["tpcdia"] = (Convert.ToDecimal(_Cuentas["mardia"]) / Convert.ToDecimal(_Cuentas["vendia"])) * 100;

                        if (Convert.ToDecimal(_Cuentas["venmes"]) != decimal.Zero)
                            _Cuentas["tpcmes"] = (Convert.ToDecimal(_Cuentas["marmes"]) / Convert.ToDecimal(_Cuentas["venmes"])) * 100;

                        if (Convert.ToDecimal(_Cuentas["venany"]) != decimal.Zero)
                            _Cuentas["tpcany"] = (Convert.ToDecimal(_Cuentas["marany"]) / Convert.ToDecimal(_Cuentas["venany"])) * 100;
                    }
                }
            }
            return cDataTableMarca;
        }

        /// <summary>
        /// Returns one row per brand code for lines dated exactly _dFechaActual. If that date falls
        /// outside the period, the table is empty, and the join above turns every day value into
        /// zero.
        /// </summary>
        DataTable _Vendes_Dia()
        {
            DataTable cDataTable = new DataTable();
            string _SQL = string.Empty;
            string _SQL_Campo1 = string.Empty, _SQL_Campo2 = string.Empty;

            _SQL_Campo1 = _cImpMar + " as ImpMarDia, ";
            _SQL_Campo2 = _cMargen + " as MargenDia ";

            // Lines from D_ALBVEN are joined to their C_ALBVEN header on Empresa, Numero and
            // Letra. Articles and brands are left-joined, so lines without an article or brand
            // still count, grouped under code ''. Only lines with a non-empty tipo_iva are
            // included. Further conditions come from the consolidated company filter and the
            // optional letter and brand filters.
            DB.SQLExec(
                      "SELECT " + DB.SQLNvl("m.Codigo", "''") + " as marca, SUM(d.Importe) AS ImpVenDia, "
                    + _SQL_Campo1
                    + " SUM(d.Unidades) AS UnidadesDia, SUM(d.ImporteDiv) AS VentasDia, "
                    + _SQL_Campo2
                    + " FROM ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c "
                    + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) "
                    + " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) "
                    + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MARCAS") + " m ON a.Marca=m.Codigo "
                    + " WHERE " + EW_GLOBAL._Consolida("c.Empresa")
                    + " AND d.tipo_iva != '' "
                    + string.Format(" AND c.Fecha = {0} ", DB.SQLString(_dFechaActual))
                    + string.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ", DB.SQLString(_dDataIni), DB.SQLString(_dDataFin))
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And)
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "m", "codigo", _Operador_Condicional.And)
                    + " Group by " + DB.SQLNvl("m.Codigo", "''")
                , ref cDataTable);

            return cDataTable;
        }

        /// <summary>
        /// Uses the same query as _Vendes_Dia, but keeps lines whose month number matches
        /// _dFechaActual. The period bounds limit which years are included.
        /// </summary>
        DataTable _Vendes_Mes()
        {
            DataTable cDataTable = new DataTable();
            string _SQL = string.Empty;
            string _SQL_Campo1 = string.Empty, _SQL_Campo2 = string.Empty;

            _SQL_Campo1 = _cImpMar + " as ImpMarMes, ";
            _SQL_Campo2 = _cMargen + " as MargenMes ";

            DB.SQLExec(
                       "SELECT " + DB.SQLNvl("m.Codigo", "''") + " as marca, SUM(d.Importe) AS ImpVenMes, "
                    + _SQL_Campo1
                    + " SUM(d.Unidades) AS UnidadesMes, SUM(d.ImporteDiv) AS VentasMes, "
                    + _SQL_Campo2
                    + " FROM ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c "
                    + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) "
                    + " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) "
                    + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MARCAS") + " m ON a.Marca=m.Codigo "
                    + " WHERE " + EW_GLOBAL._Consolida("c.Empresa")
                    + " AND d.tipo_iva != '' "
                    + string.Format(" AND Month(c.Fecha) = Month({0}) ", DB.SQLString(_dFechaActual))
                    + string.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ", DB.SQLString(_dDataIni), DB.SQLString(_dDataFin))
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And)
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "m", "codigo", _Operador_Condicional.And)
                    + " Group by " + DB.SQLNvl("m.Codigo", "''")
                , ref cDataTable);

            return cDataTable;
        }

        /// <summary>
        /// The period query is the only one that returns nommarca. MAX is needed because grouping
        /// is by code alone, and 'SIN MARCA' labels the rows with no brand. Brands with no sales in
        /// the period do not appear in the listing at all.
        /// </summary>
        DataTable _Vendes_Any()
        {
            DataTable cDataTable = new DataTable();
            string _SQL = string.Empty;
            string _SQL_Campo1 = string.Empty, _SQL_Campo2 = string.Empty;

            _SQL_Campo1 = _cImpMar + " as ImpMarAny, ";
            _SQL_Campo2 = _cMargen + " as MargenAny ";

            DB.SQLExec(
                       "SELECT " + DB.SQLNvl("m.Codigo", "''") + " as marca, SUM(d.Importe) AS ImpVenAny, "
                    + " MAX(" + DB.SQLNvl("m.nombre", "'SIN MARCA'") + ") as nommarca, "
                    + _SQL_Campo1
                    + " SUM(d.Unidades) AS UnidadesAny, SUM(d.ImporteDiv) AS VentasAny, "
                    + _SQL_Campo2
                    + " FROM ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c "
                    + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) "
                    + " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) "
                    + " LEFT JOIN " + DB.SQLDatabase("GESTION", "MARCAS") + " m ON a.Marca=m.Codigo "
                    + " WHERE " + EW_GLOBAL._Consolida("c.Empresa")
                    + " AND d.tipo_iva != '' "
                    + string.Format(" AND c.fecha >= {0} AND c.fecha <= {1} ", DB.SQLString(_dDataIni), DB.SQLString(_dDataFin))
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And)
                    + _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "m", "codigo", _Operador_Condicional.And)
                    + " Group by " + DB.SQLNvl("m.Codigo", "''")
                , ref cDataTable);

            return cDataTable;
        }

        #endregion CONSULTAS
    }
}
