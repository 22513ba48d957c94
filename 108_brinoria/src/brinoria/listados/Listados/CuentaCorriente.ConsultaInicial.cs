/*
 * Builds the opening-stock rows of a current-account stock listing from the STOCKINI table,
 * running the SQL with the _Ejercicios selection through SQLExecEjer. The main query gives one row
 * per company, warehouse, date and line, with entries, weights and a price chosen by
 * _nTipoValoracion. Optional lot and serial-number queries use the same company, _cFiltro and
 * warehouse filters. Their totals are merged back by left joins in consultarInicialLotes and
 * consultarInicialSeries, and each merge replaces only its own columns on matching rows. The
 * merged table then goes through consultarInicialAgrupar and is handed to datosAcumular.
 */
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        #region "Consulta Inicial"
        /// <summary>
        /// Reads only class fields and returns nothing, so its only output is the call to
        /// datosAcumular. Those fields are _cCeros, _cCuenta, _nLenAlmacen, _nTipoValoracion,
        /// _cCamposAgregados, _cFiltro, _Filtros, _Ejercicios, _cPeriodo and the lot flags, and
        /// they must be set before it runs.
        /// </summary>
        private void consultarInicial()
        {
            #region "Construye la SQL de consulta"
            // cSql is rebuilt from scratch for each of the up to three queries below.
            string cSql = string.Empty;

            //Nos guardamos el resultado en un Datatable
            System.Data.DataTable tdtResultado = new System.Data.DataTable();

            // d.Unidades, d.cajas and d.peso feed entradas, entradas_cajas and entradas_peso. The
            // IIF guard always takes its true branch here because the WHERE clause keeps only rows
            // with d.unidades<>0, so a line with 4 units and 2.5 kg gives entradas 4 and
            // entradas_peso 2.5.
            string nEntradasCajas = brinoria.db.DB.SQLIif("d.Unidades<>0", "d.Unidades", _cCeros);
            string nSalidasCajas = brinoria.db.DB.SQLIif("d.Unidades<>0", "d.cajas", _cCeros);
            string nEntradasPeso = brinoria.db.DB.SQLIif("d.Unidades<>0", "d.peso", _cCeros);

            // Opening stock has no outgoing quantities, so salidas, salidas_cajas and salidas_peso
            // are sums of _cCeros. nSalidasLotes and nSalidasLotesPeso are given real expressions
            // later for the lot query, after this query string is already built.
            string nSalidasPeso = _cCeros;
            string nSalidasLotes = _cCeros;
            string nSalidasLotesPeso = _cCeros;

            // The fixed header columns are wrapped in MAX like the other columns that are not
            // grouped. Numero, letra, almdest and documento are blank Space() padding, with
            // almdest sized by _nLenAlmacen. cuenta takes its expression from _cCuenta.
            cSql = " SELECT d.empresa, Space(10) as Numero, space(2) as letra, d.linia,  MAX('01') as orden, MAX('SI') as tipo, MAX('Stock Inicial') as tipo_documento,  d.fecha, MAX(" + _cCuenta
                + ") as cuenta, MAX('') as nombre_cuenta,  d.almacen, Space(" + _nLenAlmacen.ToString() + ") as almdest, "
                + "Space(15) as documento,  MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo, MAX(d.talla) as talla, MAX(d.color) as color,  "
                + "SUM(" + nSalidasPeso + ") as salidas, SUM(" + nEntradasCajas + ") as entradas, ";

            // Picks the price column for precio and importe: 1 reads pmcom, 3 reads pmcom2, and
            // any other value reads cost_ult. importe is price times weight when weight is
            // non-zero, otherwise price times units. For example, price 2.50 with peso 3.2 gives
            // 8.00, and with peso 0 and 4 units it gives 10.00. Both columns take the largest
            // value in the group.
            switch (_nTipoValoracion)
            {
                case 1:
                    cSql += " MAX(d.pmcom) as precio, MAX(d.pmcom * "
                        + brinoria.db.DB.SQLIif("d.peso<>0", "d.peso", "d.unidades") + ") as importe, ";
                    break;
                case 3:
                    cSql += " MAX(d.pmcom2) as precio, MAX(d.pmcom2 * "
                        + brinoria.db.DB.SQLIif("d.peso<>0", "d.peso", "d.unidades") + ") as importe, ";
                    break;
                default:
                    cSql += " MAX(d.cost_ult) as precio, MAX(d.cost_ult * "
                        + brinoria.db.DB.SQLIif("d.peso<>0", "d.peso", "d.unidades") + ") as importe, ";
                    break;
            }

            // _cCamposAgregados is inserted unchanged between a comma and FROM, so it must be a
            // non-empty column list with no trailing comma. Both merge methods read lote_* and
            // serieart_* columns from this result, so the returned table must contain them.
            cSql += " SUM(" + nSalidasLotes + ") as salidas_cajas, SUM("
                + nSalidasCajas + ") as entradas_cajas,  SUM(" + nSalidasLotesPeso + ") as salidas_peso, SUM(" + nEntradasPeso + ") as entradas_peso, "
                + _cCamposAgregados + " FROM " + brinoria.db.DB.SQLDatabase("", "STOCKINI") + " c ";

            // STOCKINI is joined to itself on all four grouping keys. Filters work on c and sums
            // on d, so the totals equal one line's own values only when empresa, almacen, fecha
            // and linia identify a single row.
            cSql += " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "STOCKINI") + " d ";
            cSql += " ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia ";
            cSql += " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ";
            // Only articles whose stock flag is 0 are listed. Because the join is inner, a line
            // whose article has no ARTICULO row drops out.
            cSql += " ON d.articulo = a.codigo AND a.stock = 0 ";
            cSql += " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa");
            // Forzado unidades <> 0
            cSql += " AND d.unidades<>0 ";
            // _cFiltro is appended raw after an AND condition, so when non-empty it must begin
            // with its own connective. _Filtro_String then adds the warehouse filter on c.almacen,
            // joined with And.
            cSql += _cFiltro;
            cSql += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen,
                "c", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And);
            // Grouping by the same four keys as the join gives one row per opening-stock line, and
            // these rows are what the later merges match on.
            cSql += " GROUP BY d.empresa, d.almacen, d.fecha, d.linia ";

            // The merge methods key on an EJERCICIO column, so the table filled here must contain
            // it.
            brinoria.db.DB.SQLExecEjer(cSql, ref tdtResultado, _Ejercicios);

            #endregion

            // Without opening-stock rows, nothing is merged, grouped or passed to datosAcumular.
            if(tdtResultado == null || tdtResultado.Rows.Count == 0)
                return;

            #region "Lotes Torbetro"

            // Lot quantities are only read when both _lTorbetro and _lUsaLotes are set.
            if (_lTorbetro && _lUsaLotes)
            {
                // The lot sums read units and weight from LTSTINI (lt). There is no unidades
                // filter in this query, so lines with zero units add 0. Per the aliases below,
                // lt.unidades and lt.peso land in lote_entradas and lote_entradas_peso, while
                // lote_salidas and lote_salidas_peso stay zero.
                nSalidasLotes = brinoria.db.DB.SQLIif("d.unidades<>0", "lt.unidades", _cCeros);
                nSalidasLotesPeso = brinoria.db.DB.SQLIif("d.unidades<>0", "lt.peso", _cCeros);
                string nEntradasLotes = _cCeros;
                string nEntradasLotesPeso = _cCeros;

                System.Data.DataTable tdtLotes = new System.Data.DataTable();

                // ARTLOT (la) supplies no columns and only requires a lot record (lote = 1) for
                // the article dated on or before the stock date. As an inner join, each matching
                // la row repeats the lt sums. LTSTINI is matched by company, line and the year in
                // _cPeriodo, not by warehouse or date.
                cSql = " SELECT d.empresa, Space(15) as documento, d.almacen, d.fecha, d.linia, " +
                       " SUM(" + nEntradasLotes + ") as lote_salidas, SUM(" + nSalidasLotes + ") as lote_entradas, " +
                       " SUM(" + nEntradasLotesPeso + ") as lote_salidas_peso, SUM(" + nSalidasLotesPeso + ") as lote_entradas_peso " +
                       " FROM (" +
                                brinoria.db.DB.SQLDatabase("", "STOCKINI") + " c INNER JOIN " +
                                brinoria.db.DB.SQLDatabase("", "STOCKINI") + " d ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia INNER JOIN " +
                                brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                             " ) INNER JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "ARTLOT") + " la " +
                             " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha " +
                             " INNER JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "LTSTINI") + " lt " +
                             " ON YEAR(lt.fecha) = " + _cPeriodo + " AND d.empresa = lt.empresa AND d.linia = lt.linia " +
                       " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa");

                cSql += _cFiltro;
                cSql += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen,
                    "c", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And);

                cSql += " GROUP BY d.empresa, d.almacen, d.fecha, d.linia ";

                brinoria.db.DB.SQLExecEjer(cSql, ref tdtLotes, _Ejercicios);

                // An empty lot result leaves tdtResultado and its existing lote_* values
                // unchanged.
                if (tdtLotes != null && tdtLotes.Rows.Count > 0)
                {
                    tdtResultado = consultarInicialLotes(tdtResultado, tdtLotes);
                }
            }

            #endregion

            #region "Series para stock inicial"

            if (hayQueRealizarTratamientoDeSeries())
            {
                brinoria.db.DB.SQLIif("c.unidades<>0", "1.000000", _cCeros);

                System.Data.DataTable tdtSeries = new System.Data.DataTable();

                // Counts serial-number records in INICIALSER for articles flagged venserie = 1.
                // BAJA 1 adds to serieart_salidas, BAJA 0 adds to serieart_entradas, and any other
                // value adds to neither. Records match on warehouse and article only, so three
                // serials with one BAJA 1 give salidas 1 and entradas 2 for each line of that
                // article there. Zero-unit lines are not excluded here.
                cSql = " SELECT c.empresa, Space(15) as documento, c.almacen, c.fecha, c.linia, " + System.Environment.NewLine +
                       " SUM(CASE v.BAJA WHEN 1 THEN CAST(1 as decimal) ELSE CAST(0 as decimal) END) as serieart_salidas, " + System.Environment.NewLine +
                       " SUM(CASE v.BAJA WHEN 0 THEN CAST(1 as decimal) ELSE CAST(0 as decimal) END) as serieart_entradas " + System.Environment.NewLine +
                       " FROM (" + brinoria.db.DB.SQLDatabase("", "STOCKINI") + " c " + System.Environment.NewLine +
                             " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "STOCKINI") + " d ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia " + System.Environment.NewLine +
                             " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "ARTICULO") + " a ON c.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1) " + System.Environment.NewLine +
                             " INNER JOIN " + brinoria.db.DB.SQLDatabase("", "INICIALSER") + " v ON c.almacen = v.almacen AND c.articulo = v.articulo " + System.Environment.NewLine +
                       "WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa");

                cSql += _cFiltro;
                cSql += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Almacen,
                    "c", "almacen", brinoria.listados.Clases.Listados._Operador_Condicional.And);

                cSql += " GROUP BY c.empresa, c.almacen, c.fecha, c.linia ";

                brinoria.db.DB.SQLExecEjer(cSql, ref tdtSeries, _Ejercicios);

                // An empty serial result keeps the existing serieart_* values.
                if (tdtSeries != null && tdtSeries.Rows.Count > 0)
                {
                    tdtResultado = consultarInicialSeries(tdtResultado, tdtSeries);
                }
            }
            #endregion

            // Grouping runs after both merges, so it sees the final lot and serial columns.
            tdtResultado = consultarInicialAgrupar(tdtResultado);

            // Le da los datos a los campos acumulados para que pueda sacar el stock por talla/color
            datosAcumular(tdtResultado);
        }
        #endregion

        #region "Datos Lotes Inicial" APLICACION A CUENTACORRIENTE DE LOS REGISTROS LOTES CUANDO LOS HAY
        /// <summary>
        /// Left-joins opening-stock rows to lot totals on EJERCICIO, empresa, documento, almacen,
        /// fecha and linia, compared by value through anonymous types. Every input row is kept. A
        /// matched row takes its four lote_* values from the lot table, and an unmatched row keeps
        /// its own. All other values come from tdtResultado, and the projection lists only the
        /// columns named here.
        /// </summary>
        private System.Data.DataTable consultarInicialLotes(System.Data.DataTable tdtResultado, System.Data.DataTable tdtLotes)
        {
            // Field<T> needs every named column present. A DBNull in a decimal, int or DateTime
            // column throws. A stock row whose key matches two lot rows is emitted twice.
            System.Data.DataTable tdtSelect = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(
                            System.Data.DataTableExtensions.AsEnumerable(tdtResultado).
                GroupJoin(System.Data.DataTableExtensions.AsEnumerable(tdtLotes),
                            dades => new
                            {
                                ejercicio = dades.Field<string>("EJERCICIO"),
                                empresa = dades.Field<string>("empresa"),
                                documento = dades.Field<string>("documento"),
                                almacen = dades.Field<string>("almacen"),
                                fecha = dades.Field<System.DateTime>("fecha"),
                                linia = dades.Field<int>("linia")
                            },
                            lotes => new
                            {
                                ejercicio = lotes.Field<string>("EJERCICIO"),
                                empresa = lotes.Field<string>("empresa"),
                                documento = lotes.Field<string>("documento"),
                                almacen = lotes.Field<string>("almacen"),
                                fecha = lotes.Field<System.DateTime>("fecha"),
                                linia = lotes.Field<int>("linia")
                            },
                            (dades, leftJoin) => new { dades, leftJoin }).
            SelectMany(
                            a => a.leftJoin.DefaultIfEmpty(),
                            (a, lotes) => new
                            {
                                EJERCICIO = a.dades.Field<string>("EJERCICIO"),
                                documento = a.dades.Field<string>("documento"),
                                orden = a.dades.Field<string>("orden"),
                                tipo = a.dades.Field<string>("tipo"),
                                tipo_documento = a.dades.Field<string>("tipo_documento"),
                                empresa = a.dades.Field<string>("empresa"),
                                numero = a.dades.Field<string>("numero"),
                                letra = a.dades.Field<string>("letra"),
                                nombre_cuenta = a.dades.Field<string>("nombre_cuenta"),
                                linia = a.dades.Field<int>("linia"),
                                fecha = a.dades.Field<System.DateTime>("fecha"),
                                cuenta = a.dades.Field<string>("cuenta"),
                                almacen = a.dades.Field<string>("almacen"),
                                almdest = a.dades.Field<string>("almdest"),
                                articulo = a.dades.Field<string>("articulo"),
                                nombre_articulo = a.dades.Field<string>("nombre_articulo"),
                                talla = a.dades.Field<string>("talla"),
                                color = a.dades.Field<string>("color"),
                                salidas = a.dades.Field<decimal>("salidas"),
                                entradas = a.dades.Field<decimal>("entradas"),
                                precio = a.dades.Field<decimal>("precio"),
                                importe = a.dades.Field<decimal>("importe"),
                                salidas_cajas = a.dades.Field<decimal>("salidas_cajas"),
                                entradas_cajas = a.dades.Field<decimal>("entradas_cajas"),
                                salidas_peso = a.dades.Field<decimal>("salidas_peso"),
                                entradas_peso = a.dades.Field<decimal>("entradas_peso"),
                                lote_salidas = lotes != null ? lotes.Field<decimal>("lote_salidas") : a.dades.Field<decimal>("lote_salidas"),
                                lote_entradas = lotes != null ? lotes.Field<decimal>("lote_entradas") : a.dades.Field<decimal>("lote_entradas"),
                                lote_salidas_peso = lotes != null ? lotes.Field<decimal>("lote_salidas_peso") : a.dades.Field<decimal>("lote_salidas_peso"),
                                lote_entradas_peso = lotes != null ? lotes.Field<decimal>("lote_entradas_peso") : a.dades.Field<decimal>("lote_entradas_peso"),
                                serieart_salidas = a.dades.Field<decimal>("serieart_salidas"),
                                serieart_entradas = a.dades.Field<decimal>("serieart_entradas")
                            }));

            // Falls back to the unmerged input when the copy yields null or no rows.
            if (tdtSelect != null && tdtSelect.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = tdtSelect;
            }

            return tdtResultado;
        }
        #endregion

        #region "Datos Series Inicial" APLICACION A CUENTACORRIENTE DE LOS REGISTROS SERIES CUANDO LOS HAY

        /// <summary>
        /// Uses the same left join and key as consultarInicialLotes, but takes only
        /// serieart_salidas and serieart_entradas from a matched serial row. lote_* values pass
        /// through from tdtResultado, so the lot figures merged earlier are preserved.
        /// </summary>
        private System.Data.DataTable consultarInicialSeries(System.Data.DataTable tdtResultado, System.Data.DataTable tdtSeries)
        {
            // An unmatched row keeps its existing serial counts. A key matching several rows in
            // tdtSeries duplicates the stock row.
            System.Data.DataTable tdtSelect = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(
                            System.Data.DataTableExtensions.AsEnumerable(tdtResultado).
               GroupJoin(System.Data.DataTableExtensions.AsEnumerable(tdtSeries),
                            dades => new
                            {
                                ejercicio = dades.Field<string>("EJERCICIO"),
                                empresa = dades.Field<string>("empresa"),
                                documento = dades.Field<string>("documento"),
                                almacen = dades.Field<string>("almacen"),
                                fecha = dades.Field<System.DateTime>("fecha"),
                                linia = dades.Field<int>("linia")
                            },
                            series => new
                            {
                                ejercicio = series.Field<string>("EJERCICIO"),
                                empresa = series.Field<string>("empresa"),
                                documento = series.Field<string>("documento"),
                                almacen = series.Field<string>("almacen"),
                                fecha = series.Field<System.DateTime>("fecha"),
                                linia = series.Field<int>("linia")
                            },
                            (dades, leftJoin) => new { dades, leftJoin }).
            SelectMany(
                            a => a.leftJoin.DefaultIfEmpty(),
                            (a, series) =>
                            new
                            {
                                EJERCICIO = a.dades.Field<string>("EJERCICIO"),
                                documento = a.dades.Field<string>("documento"),
                                orden = a.dades.Field<string>("orden"),
                                tipo = a.dades.Field<string>("tipo"),
                                tipo_documento = a.dades.Field<string>("tipo_documento"),
                                empresa = a.dades.Field<string>("empresa"),
                                numero = a.dades.Field<string>("numero"),
                                letra = a.dades.Field<string>("letra"),
                                nombre_cuenta = a.dades.Field<string>("nombre_cuenta"),
                                linia = a.dades.Field<int>("linia"),
                                fecha = a.dades.Field<System.DateTime>("fecha"),
                                cuenta = a.dades.Field<string>("cuenta"),
                                almacen = a.dades.Field<string>("almacen"),
                                almdest = a.dades.Field<string>("almdest"),
                                articulo = a.dades.Field<string>("articulo"),
                                nombre_articulo = a.dades.Field<string>("nombre_articulo"),
                                talla = a.dades.Field<string>("talla"),
                                color = a.dades.Field<string>("color"),
                                salidas = a.dades.Field<decimal>("salidas"),
                                entradas = a.dades.Field<decimal>("entradas"),
                                precio = a.dades.Field<decimal>("precio"),
                                importe = a.dades.Field<decimal>("importe"),
                                salidas_cajas = a.dades.Field<decimal>("salidas_cajas"),
                                entradas_cajas = a.dades.Field<decimal>("entradas_cajas"),
                                salidas_peso = a.dades.Field<decimal>("salidas_peso"),
                                entradas_peso = a.dades.Field<decimal>("entradas_peso"),
                                lote_salidas = a.dades.Field<decimal>("lote_salidas"),
                                lote_entradas = a.dades.Field<decimal>("lote_entradas"),
                                lote_salidas_peso = a.dades.Field<decimal>("lote_salidas_peso"),
                                lote_entradas_peso = a.dades.Field<decimal>("lote_entradas_peso"),
                                serieart_salidas = series != null ? series.Field<decimal>("serieart_salidas") : a.dades.Field<decimal>("serieart_salidas"),
                                serieart_entradas = series != null ? series.Field<decimal>("serieart_entradas") : a.dades.Field<decimal>("serieart_entradas"),
                            }));

            // Same fallback as the lot merge: a null or empty copy leaves the input table in
            // place.
            if (tdtSelect != null && tdtSelect.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = tdtSelect;
            }

            return tdtResultado;
        }
        #endregion
    }
}
