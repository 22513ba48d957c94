/*
 * Builds one row per sales delivery-note line ("Albaranes de Venta") for the current-account
 * listing and passes the rows on to be grouped and accumulated. consultarAlbaven runs a main
 * aggregate query over the header, detail, article and client tables across the selected
 * exercises. Depending on flags, it then runs a lot query and a serial-number query, both keyed by
 * the same line key. consultarAlbavenLotes and consultarAlbavenSeries left-join those extra totals
 * onto the main rows by exercise and line key and replace only their own columns. Lots are merged
 * before series, and each merge copies the other's columns through unchanged, so both sets of
 * values reach the final table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using brinoria.db;
using brinoria.@global;
using brinoria.articulo;
using brinoria.reports;

using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Runs the main query and returns early if it yields no rows, in which case nothing is
        /// accumulated. Otherwise it optionally overlays lot and serial totals, then groups the
        /// rows and hands them to datosAcumular.
        /// </summary>
        private void consultarAlbaven()
        {
            string sCmd = string.Empty;
            DataTable tdtAlbaran = new DataTable();
            // The expression deliberately ends one IIF and opens a second SUM, so wrapping it in
            // SUM( ... ) produces two summed terms. Example: a line with unidades = -3 gives
            // entradas 3 and salidas 0. A line with unidades = 5, doc = 2 and doc_unid = 5 gives
            // salidas 5 and entradas 5.
            string sCalculoEntradas = DB.SQLIif("d.unidades<0", "d.unidades*(-1)", _cCeros) + ") + SUM(" + DB.SQLIif("d.unidades>0 AND d.doc=2", "d.doc_unid", _cCeros);
            string sCalculoEntradasCajas = DB.SQLIif("d.cajas<0", "d.cajas*(-1)", _cCeros) + ") + SUM(" + DB.SQLIif("d.cajas>0 AND d.doc=2", "d.doc_caja", _cCeros);
            // Unlike the unit and box versions, the second term sums d.peso itself rather than a
            // doc_ column.
            string sCalculoEntradasPeso = DB.SQLIif("d.peso<0", "d.peso*(-1)", _cCeros) + ") + SUM(" + DB.SQLIif("d.peso>0 AND d.doc=2", "d.peso", _cCeros);
            // Only positive quantities count as salidas; negative ones are counted as entradas by
            // the expressions above.
            string sIifSalidas = DB.SQLIif("d.unidades>0", "d.unidades", _cCeros);
            string sIifSalidasCajas = DB.SQLIif("d.cajas>0", "d.cajas", _cCeros);
            string sIifSalidasPeso = DB.SQLIif("d.peso>0", "d.peso", _cCeros);

            // Groups by the line key (empresa, numero, letra, linia), so every non-key column must
            // be aggregated. MAX is used on constants and header or article values that are the
            // same for every row of one line. The account is cli.clienteerp when _lTorbetro is set
            // and cli.codigo otherwise. Only articles with stock = 0 are included, and the WHERE
            // clause drops lines with an empty tipo_iva, a tipo outside 0 to 2, or zero units.
            sCmd = " SELECT d.empresa, d.numero, d.letra, d.linia, " +
                   " MAX('08') as orden, " +
                   " MAX('AV') as tipo, " +
                   " MAX('Albaranes de Venta') as tipo_documento, " +
                   " MAX(c.fecha) as fecha, " +
                   " MAX(" + (_lTorbetro ? "cli.clienteerp" : "cli.codigo") + ") as cuenta, " +
                   " MAX(cli.nombre) as nombre_cuenta, " +
                   " MAX(c.almacen) as almacen, Space(" + _nLenAlmacen.ToString() + ") as almdest, " +
                   " SPACE(15) as documento, " +
                   " MAX(d.articulo) as articulo, " +
                   " MAX(a.nombre) as nombre_articulo, " +
                   " MAX(d.talla) as talla, " +
                   " MAX(d.color) as color, " +
                   " SUM(" + sIifSalidas + ") as salidas, " +
                   " SUM(" + sCalculoEntradas + ") as entradas, " +
                   " SUM(d.precio) as precio, " +
                   " SUM(d.importe) as importe, " +
                   " SUM(" + sIifSalidasCajas + ") as salidas_cajas, " +
                   " SUM(" + sCalculoEntradasCajas + ") as entradas_cajas, " +
                   " SUM(" + sIifSalidasPeso + ") as salidas_peso, " +
                   " SUM(" + sCalculoEntradasPeso + ") as entradas_peso, " +
                   " " + _cCamposAgregados +
                   " FROM (" + DB.SQLDatabase("", "C_ALBVEN") + " c " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("", "CLIENTES") + " cli ON c.cliente = cli.codigo) " + System.Environment.NewLine +
                   "WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") +
                   " AND d.tipo_iva != '' AND d.tipo in (0, 1, 2) AND d.unidades<>0 ";

            // The caller's filter, then the warehouse and client filters, are appended after the
            // fixed WHERE conditions and joined with AND.
            sCmd += _cFiltro;
            sCmd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            sCmd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo", _Operador_Condicional.And, false);

            // When models are in use, this excludes lines whose ESCANDAL equals another line's
            // trimmed ESCANDAL with 'LIN' appended. Only lines with a non-empty ESCANDAL on
            // articles with a non-empty MODELO are used for that comparison.
            if (this._lTieneModelos)
            {
                sCmd = sCmd + " AND d.ESCANDAL not in (" +
                       "@SEL RTRIM(d.ESCANDAL) + 'LIN' as ESCANDAL " +
                       " FROM " + DB.SQLDatabase("", "D_ALBVEN") + " d " +
                       " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                       " WHERE d.ESCANDAL != '' AND A.MODELO != '') ";
            }

            // When several exercises are read, only headers with TRASPASADO = 0 are kept.
            if (this._datosDeMultiplesEjercicios)
            {
                sCmd += " AND c.TRASPASADO = 0 ";
            }

            // GROUP BY has to follow every WHERE fragment appended above, so it is added last.
            sCmd = sCmd + " GROUP BY d.empresa, d.numero, d.letra, d.linia " + System.Environment.NewLine;

            // Runs the query once for each exercise in _Ejercicios and fills tdtAlbaran. The later
            // merges key on EJERCICIO, so matching line keys from different exercises stay
            // separate.
            DB.SQLExecEjer(sCmd, ref tdtAlbaran, _Ejercicios);

            if (tdtAlbaran == null || tdtAlbaran.Rows.Count == 0) { return; }

            // Lot totals are only fetched when both _lTorbetro and _lUsaLotes are set.
            if ((_lTorbetro)&&(_lUsaLotes))
            {
                // lote_entradas uses the same two-SUM pattern as the main query, but on lot
                // quantities (lt) chosen by the sign of the detail line. Example: d.unidades = -2
                // with a lot row of 2 units gives 2 × -1 = -2.
                string sIifSalidasLotes = DB.SQLIif("d.unidades<0", "lt.unidades*(-1)", _cCeros) + ") + SUM(" + DB.SQLIif("d.unidades>0 AND d.doc=2", "lt.unidades", _cCeros);
                string sIifSalidasLotesPeso = DB.SQLIif("d.peso<0", "lt.peso*(-1)", _cCeros) + ") + SUM(" + DB.SQLIif("d.peso>0 AND d.doc=2", "lt.peso", _cCeros);
                // Lines with zero or positive units count their lot quantities as lote_salidas.
                string sIifSalidasLotesNeg = DB.SQLIif("d.unidades>=0", "lt.unidades", _cCeros);
                string sIifSalidasLotesPesoNeg = DB.SQLIif("d.peso>=0", "lt.peso", _cCeros);

                DataTable tdtLotes = new DataTable();
                // Joins lot articles from ARTLOT (lote = 1, dated no later than the note) and the
                // per-line lot rows from LTALBVE for period _cPeriodo. It groups by the same line
                // key as the main query so the results can be matched line for line.
                sCmd = " SELECT d.empresa, d.numero, d.letra, d.linia, " +
                   " SUM(" + sIifSalidasLotesNeg + ") as lote_salidas, " +
                   " SUM(" + sIifSalidasLotes + ") as lote_entradas, " +
                   " SUM(" + sIifSalidasLotesPesoNeg + ") as lote_salidas_peso, " +
                   " SUM(" + sIifSalidasLotesPeso + ") as lote_entradas_peso " +
                   " FROM (" + DB.SQLDatabase("", "C_ALBVEN") + " c " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 ) " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + "  la ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBVE") + " lt ON lt.periodo = " + this._cPeriodo + " AND d.empresa = lt.empresa AND d.numero = lt.numero AND d.letra = lt.letra AND d.linia = lt.linia " + System.Environment.NewLine +
                   "WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") +
                   " AND d.tipo_iva != '' AND d.tipo in (0, 1, 2) " + System.Environment.NewLine;

                sCmd += _cFiltro;
                sCmd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                // CLIENTES is not joined in this query, so the client filter is applied to
                // c.cliente instead of cli.codigo.
                sCmd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false);

                if (this._datosDeMultiplesEjercicios)
                {
                    sCmd += " AND c.TRASPASADO = 0 ";
                }

                sCmd = sCmd + " GROUP BY d.empresa, d.numero, d.letra, d.linia ";

                DB.SQLExecEjer(sCmd, ref tdtLotes, _Ejercicios);

                // The merge is skipped when no lot rows come back, so the main rows keep their own
                // lote_* values.
                if (tdtLotes != null && tdtLotes.Rows.Count > 0)
                {
                    tdtAlbaran = consultarAlbavenLotes(tdtAlbaran, tdtLotes);
                }
            }

            // Serial totals are only fetched when hayQueRealizarTratamientoDeSeries allows it, and
            // only for articles with venserie = 1.
            if (hayQueRealizarTratamientoDeSeries())
            {
                // Each joined VENSER row on a positive doc = 2 line adds 1. Example: three serial
                // rows on such a line give serieart_entradas = 3.
                string sIifSalidasSeriesArt = DB.SQLIif("d.unidades > 0 AND d.doc = 2", "1.000000", _cCeros);
                // The expression for serieart_salidas comes from getCaseUnidadesDeSeries, applied
                // to d.unidades.
                string sUnidadesSeriesArt = getCaseUnidadesDeSeries("d.unidades");

                DataTable tdtSeries = new DataTable();
                // VENSER is matched to the detail line through albaran and linea; CLIENTES is not
                // joined here either.
                sCmd = " SELECT d.empresa, d.numero, d.letra, d.linia, " +
                   " SUM(" + sUnidadesSeriesArt + ") as serieart_salidas, " +
                   " SUM(" + sIifSalidasSeriesArt + ") as serieart_entradas " +
                   " FROM (" + DB.SQLDatabase("", "C_ALBVEN") + " c " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1) " + System.Environment.NewLine +
                   " INNER JOIN " + DB.SQLDatabase("", "VENSER") + " v ON d.empresa = v.empresa AND d.numero = v.albaran AND d.letra = v.letra AND d.linia = v.linea " + System.Environment.NewLine +
                   "WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") +
                   " AND d.tipo_iva != '' AND d.tipo in (0, 1, 2) " + System.Environment.NewLine;

                sCmd += _cFiltro;
                sCmd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                sCmd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "cliente", _Operador_Condicional.And, false);
                if (this._datosDeMultiplesEjercicios)
                {
                    sCmd += " AND c.TRASPASADO = 0 ";
                }
                sCmd = sCmd + " GROUP BY d.empresa, d.numero, d.letra, d.linia ";

                DB.SQLExecEjer(sCmd, ref tdtSeries, _Ejercicios);

                // As with lots, the merge only runs when serial rows come back.
                if (tdtSeries != null && tdtSeries.Rows.Count > 0)
                {
                    tdtAlbaran = consultarAlbavenSeries(tdtAlbaran, tdtSeries);
                }
            }

            // Runs after both merges, so grouping sees the final lot and serial columns.
            tdtAlbaran = consultarAlbavenAgrupar(tdtAlbaran);

            datosAcumular(tdtAlbaran);
        }

        /// <summary>
        /// Left-joins lot totals onto the main rows, so every main row is kept. Matched rows take
        /// the four lote_* values from tdtLotes. Unmatched rows keep their own lote_* values, which
        /// means those columns must already exist in tdtResultado. Field&lt;decimal&gt; throws if
        /// any of the values read is DBNull.
        /// </summary>
        private DataTable consultarAlbavenLotes(DataTable tdtResultado, DataTable tdtLotes)
        {
            DataTable dt = ExtensionesListados.__CopyToDataTable(
                           (from dades in tdtResultado.AsEnumerable()
                            join lotes in tdtLotes.AsEnumerable()
                             on new
                             {
                                 // The key includes EJERCICIO, so a lot row only matches a main
                                 // row from the same exercise with the same empresa, numero, letra
                                 // and linia.
                                 ejercicio = dades.Field<string>("EJERCICIO"),
                                 empresa = dades.Field<string>("empresa"),
                                 numero = dades.Field<string>("numero"),
                                 letra = dades.Field<string>("letra"),
                                 linia = dades.Field<int>("linia")
                             }
                             equals new
                             {
                                 ejercicio = lotes.Field<string>("EJERCICIO"),
                                 empresa = lotes.Field<string>("empresa"),
                                 numero = lotes.Field<string>("numero"),
                                 letra = lotes.Field<string>("letra"),
                                 linia = lotes.Field<int>("linia")
                             }
                             into leftJoin
                            from lotes in leftJoin.DefaultIfEmpty()
                            select new
                            {
                                EJERCICIO = dades.Field<string>("EJERCICIO"),
                                documento = dades.Field<string>("documento"),
                                orden = dades.Field<string>("orden"),
                                tipo = dades.Field<string>("tipo"),
                                tipo_documento = dades.Field<string>("tipo_documento"),
                                empresa = dades.Field<string>("empresa"),
                                numero = dades.Field<string>("numero"),
                                letra = dades.Field<string>("letra"),
                                nombre_cuenta = dades.Field<string>("nombre_cuenta"),
                                linia = dades.Field<int>("linia"),
                                fecha = dades.Field<DateTime>("fecha"),
                                cuenta = dades.Field<string>("cuenta"),
                                almacen = dades.Field<string>("almacen"),
                                almdest = dades.Field<string>("almdest"),
                                articulo = dades.Field<string>("articulo"),
                                nombre_articulo = dades.Field<string>("nombre_articulo"),
                                talla = dades.Field<string>("talla"),
                                color = dades.Field<string>("color"),
                                salidas = dades.Field<decimal>("salidas"),
                                entradas = dades.Field<decimal>("entradas"),
                                precio = dades.Field<decimal>("precio"),
                                importe = dades.Field<decimal>("importe"),
                                salidas_cajas = dades.Field<decimal>("salidas_cajas"),
                                entradas_cajas = dades.Field<decimal>("entradas_cajas"),
                                salidas_peso = dades.Field<decimal>("salidas_peso"),
                                entradas_peso = dades.Field<decimal>("entradas_peso"),
                                lote_salidas = (lotes != null) ? lotes.Field<decimal>("lote_salidas") : dades.Field<decimal>("lote_salidas"),
                                lote_entradas = (lotes != null) ? lotes.Field<decimal>("lote_entradas") : dades.Field<decimal>("lote_entradas"),
                                lote_salidas_peso = (lotes != null) ? lotes.Field<decimal>("lote_salidas_peso") : dades.Field<decimal>("lote_salidas_peso"),
                                lote_entradas_peso = (lotes != null) ? lotes.Field<decimal>("lote_entradas_peso") : dades.Field<decimal>("lote_entradas_peso"),
                                serieart_salidas = dades.Field<decimal>("serieart_salidas"), 
                                serieart_entradas = dades.Field<decimal>("serieart_entradas")
                            }));

            // If the copy yields no rows, the input table is returned unchanged.
            if (dt != null && dt.Rows.Count > 0)
            {
                tdtResultado = null;

                tdtResultado = dt;
            }
            return tdtResultado;
        }

        /// <summary>
        /// Works the same way as consultarAlbavenLotes, but only the two serieart_* columns are
        /// taken from tdtSeries. The lote_* columns, including any values set by the earlier lot
        /// merge, are copied through unchanged.
        /// </summary>
        private DataTable consultarAlbavenSeries(DataTable tdtResultado, DataTable tdtSeries)
        {
            // Same composite key as the lot merge. A series row matching the same key more than
            // once would produce duplicate output rows, since a left join emits one row per match.
            DataTable dt = ExtensionesListados.__CopyToDataTable(
                           (from dades in tdtResultado.AsEnumerable()
                            join series in tdtSeries.AsEnumerable()
                             on new
                             {
                                 ejercicio = dades.Field<string>("EJERCICIO"),
                                 empresa = dades.Field<string>("empresa"),
                                 numero = dades.Field<string>("numero"),
                                 letra = dades.Field<string>("letra"),
                                 linia = dades.Field<int>("linia")
                             }
                             equals new
                             {
                                 ejercicio = series.Field<string>("EJERCICIO"),
                                 empresa = series.Field<string>("empresa"),
                                 numero = series.Field<string>("numero"),
                                 letra = series.Field<string>("letra"),
                                 linia = series.Field<int>("linia")
                             }
                             into leftJoin
                            from series in leftJoin.DefaultIfEmpty()
                            select new
                            {
                                EJERCICIO = dades.Field<string>("EJERCICIO"),
                                documento = dades.Field<string>("documento"),
                                orden = dades.Field<string>("orden"),
                                tipo = dades.Field<string>("tipo"),
                                tipo_documento = dades.Field<string>("tipo_documento"),
                                empresa = dades.Field<string>("empresa"),
                                numero = dades.Field<string>("numero"),
                                letra = dades.Field<string>("letra"),
                                nombre_cuenta = dades.Field<string>("nombre_cuenta"),
                                linia = dades.Field<int>("linia"),
                                fecha = dades.Field<DateTime>("fecha"),
                                cuenta = dades.Field<string>("cuenta"),
                                almacen = dades.Field<string>("almacen"),
                                almdest = dades.Field<string>("almdest"),
                                articulo = dades.Field<string>("articulo"),
                                nombre_articulo = dades.Field<string>("nombre_articulo"),
                                talla = dades.Field<string>("talla"),
                                color = dades.Field<string>("color"),
                                salidas = dades.Field<decimal>("salidas"),
                                entradas = dades.Field<decimal>("entradas"),
                                precio = dades.Field<decimal>("precio"),
                                importe = dades.Field<decimal>("importe"),
                                salidas_cajas = dades.Field<decimal>("salidas_cajas"),
                                entradas_cajas = dades.Field<decimal>("entradas_cajas"),
                                salidas_peso = dades.Field<decimal>("salidas_peso"),
                                entradas_peso = dades.Field<decimal>("entradas_peso"),
                                lote_salidas = dades.Field<decimal>("lote_salidas"),
                                lote_entradas = dades.Field<decimal>("lote_entradas"),
                                lote_salidas_peso = dades.Field<decimal>("lote_salidas_peso"),
                                lote_entradas_peso = dades.Field<decimal>("lote_entradas_peso"),
                                serieart_salidas = (series != null) ? series.Field<decimal>("serieart_salidas") : dades.Field<decimal>("serieart_salidas"), 
                                serieart_entradas = (series != null) ? series.Field<decimal>("serieart_entradas") : dades.Field<decimal>("serieart_entradas")
                            }));

            // The table produced by the join replaces the input only when it has rows.
            if (dt != null && dt.Rows.Count > 0)
            {
                tdtResultado = null;

                tdtResultado = dt;
            }
            return tdtResultado;
        }
    }
}
