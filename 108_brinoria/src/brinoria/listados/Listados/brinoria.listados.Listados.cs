/*
 * Prepares the movement rows held in _dtDades for a report, working in place on that shared table,
 * which is rebuilt several times. When lot or serial handling is switched on, it looks up each
 * article's lot and serial flags and merges them into the rows. It then sorts the table, hands it
 * to one of two grouping methods and adds two grouping-key columns. If series or lot breakdown is
 * on, it finally inserts one detail row per serial or lot right after each flagged movement. The
 * order matters: lot flags before serial flags, sort before grouping, keys before inserts, and
 * serial inserts before lot inserts.
 */
namespace brinoria.listados.Listados
{
    using brinoria.db;
    using brinoria.listados.Clases;
    using System;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Summary description for cuentaCorriente.
    /// </summary>
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        #region Metodos privados

        /// <summary>
        /// Trata los datos para pasarlos a del
        /// </summary>
        private void datosTratar()
        {
            // The lot query and, later, the serial query both reuse this text and this result
            // table.
            string sqlLotes = string.Empty;
            DataTable dtLotes = new DataTable();

            // Filtro de fechas
            filtroFechaAcumulado("Fecha", "Desde");

            // Creamos las columnas necesarias para pasarle datos booleanos en formato string a tipo bool.
            _dtDades.Columns.Add(new DataColumn("artlote", typeof(bool), "false"));
            _dtDades.Columns.Add(new DataColumn("artserie", typeof(bool), "false"));

            // Rows with no match in the lookup keep the false that the column expression gives
            // them.
            if (_lUsaLotes)
            {
                // Coalesce turns articles with no lot-table row into 0, so the artlote value read
                // below with Field<bool> is never null.
                sqlLotes = " SELECT a.codigo as articulo, Coalesce(b.lote,cast(0 as bit)) as artlote ";
                sqlLotes += " FROM " + DB.SQLDatabase("GESTION",
                    "ARTICULO") + " a  LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") +
                            " b on a.codigo = b.articulo ";
                // A WHERE that is valid on its own, so the statement stays well formed whatever
                // the filter calls append.
                sqlLotes += " WHERE 1 = 1 ";
                // The report's filter list narrows the article lookup by code, family, subfamily
                // and brand on alias a.
                sqlLotes += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo");
                sqlLotes += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia");
                sqlLotes += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia");
                sqlLotes += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca");
                DB.SQLExec(sqlLotes, ref dtLotes);

                // Left join on article code keeps every data row. A row with no match keeps its
                // own artlote. A row whose article matches several lookup rows comes out once per
                // match.
                var rowsLotes = from dades in _dtDades.AsEnumerable()
                                join aux in dtLotes.AsEnumerable()
                                on dades.Field<string>("articulo") equals aux.Field<string>("articulo")
                                into leftJoin
                                from lotes in leftJoin.DefaultIfEmpty()
                                select new
                                {
                                    // Field<T> with a non-nullable type such as DateTime, bool or
                                    // decimal throws on a null value, so those columns must be
                                    // filled in every row.
                                    EJERCICIO = dades.Field<string>("EJERCICIO"),
                                    documento = dades.Field<string>("documento"),
                                    orden = dades.Field<string>("orden"),
                                    tipo = dades.Field<string>("tipo"),
                                    tipo_documento = dades.Field<string>("tipo_documento"),
                                    empresa = dades.Field<string>("empresa"),
                                    numero = dades.Field<string>("numero"),
                                    letra = dades.Field<string>("letra"),
                                    fecha = dades.Field<DateTime>("fecha"),
                                    cuenta = dades.Field<string>("cuenta"),
                                    nombre_cuenta = dades.Field<string>("nombre_cuenta"),
                                    almacen = dades.Field<string>("almacen"),
                                    almdest = dades.Field<string>("almdest"),
                                    articulo = dades.Field<string>("articulo"),
                                    nombre_articulo = dades.Field<string>("nombre_articulo"),
                                    talla = dades.Field<string>("talla"),
                                    color = dades.Field<string>("color"),
                                    artlote = lotes != null ? lotes.Field<bool>("artlote") : dades.Field<bool>("artlote"),
                                    artserie = dades.Field<bool>("artserie"),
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
                                    serieart_salidas = dades.Field<decimal>("serieart_salidas"),
                                    serieart_entradas = dades.Field<decimal>("serieart_entradas")
                                };

                // An empty sequence gives a table with the columns and no rows.
                _dtDades = rowsLotes.__CopyToDataTable();
            }

            // This runs after the lot step, so it joins against the table that step built and
            // carries its artlote forward unchanged.
            if (_lUsaSeries)
            {
                // The serial flag comes straight from the article's venserie field. No second
                // table is joined here.
                sqlLotes = " SELECT a.codigo as articulo, a.venserie as artserie ";
                sqlLotes += " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ";
                sqlLotes += " WHERE 1 = 1 ";
                sqlLotes += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo");
                sqlLotes += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia");
                sqlLotes += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia");
                sqlLotes += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca");
                DB.SQLExec(sqlLotes, ref dtLotes);

                // Same left-join rule as the lot step: unmatched rows keep their own artserie, and
                // several matches repeat the data row.
                var rowsLotes = from dades in _dtDades.AsEnumerable()
                                join aux in dtLotes.AsEnumerable()
                                on dades.Field<string>("articulo") equals aux.Field<string>("articulo")
                                into leftJoin
                                from series in leftJoin.DefaultIfEmpty()
                                select new
                                {
                                    // Only artserie takes the looked-up value. Every other field,
                                    // artlote included, is copied from the current row.
                                    EJERCICIO = dades.Field<string>("EJERCICIO"),
                                    documento = dades.Field<string>("documento"),
                                    orden = dades.Field<string>("orden"),
                                    tipo = dades.Field<string>("tipo"),
                                    tipo_documento = dades.Field<string>("tipo_documento"),
                                    empresa = dades.Field<string>("empresa"),
                                    numero = dades.Field<string>("numero"),
                                    letra = dades.Field<string>("letra"),
                                    fecha = dades.Field<DateTime>("fecha"),
                                    cuenta = dades.Field<string>("cuenta"),
                                    nombre_cuenta = dades.Field<string>("nombre_cuenta"),
                                    almacen = dades.Field<string>("almacen"),
                                    almdest = dades.Field<string>("almdest"),
                                    articulo = dades.Field<string>("articulo"),
                                    nombre_articulo = dades.Field<string>("nombre_articulo"),
                                    talla = dades.Field<string>("talla"),
                                    color = dades.Field<string>("color"),
                                    artlote = dades.Field<bool>("artlote"),
                                    artserie = series != null ? series.Field<bool>("artserie") : dades.Field<bool>("artserie"),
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
                                    serieart_salidas = dades.Field<decimal>("serieart_salidas"),
                                    serieart_entradas = dades.Field<decimal>("serieart_entradas")
                                };

                // Same empty-sequence rule as the lot step.
                _dtDades = rowsLotes.__CopyToDataTable();
            }

            // ordenamos los datos. Esta linea debe ir antes de añadir las columnas para agrupar
            if (_columnaEjercicioVisible)
            {
                // Añadimos la columna de periodo para agrupar los registros por fecha correspondiente al ejercicio
                if (!_dtDades.Columns.Contains("periodo"))
                {
                    // The guard avoids adding a second periodo column, which would make Add throw.
                    _dtDades.Columns.Add(new DataColumn("periodo", typeof(string)));
                }
                foreach (DataRow drFila in _dtDades.Rows)
                {
                    // Fills periodo from each row's date. It must run before the sort below,
                    // because the sort reads periodo.
                    CalcularPeriododSegunFecha(drFila);
                }
            }

            // Each fragment ends in a comma so they can be joined. With both flags on, the key is
            // "cuenta ASC, articulo ASC, talla ASC, color ASC, periodo ASC, fecha ASC, orden ASC,
            // letra ASC, numero ASC".
            var sortPeriodo = _columnaEjercicioVisible ? "periodo ASC," : "";
            var sortCuenta = !_agruparPorArticulo ? "cuenta ASC," : "";

            // When grouping by article, cuenta is left out of the key, so one article's rows from
            // different accounts stay together.
            _dtDades.DefaultView.Sort = sortCuenta + " articulo ASC, talla ASC, color ASC, " + sortPeriodo
                + " fecha ASC, orden ASC, letra ASC, numero ASC ";
            // Setting Sort only reorders the view. ToTable copies the rows in that order, so the
            // row positions used below follow the sort.
            _dtDades = _dtDades.DefaultView.ToTable();

            // The chosen grouping method receives the already sorted table.
            if (_agruparPorArticulo)
            {
                TratarDatosAgrupadosPorArticulo();
            }
            else
            {
                TratarDatosAgrupadosPorCuenta();
            }

            // Creamos las columnas necesarias para agrupar los datos correctamente.
            _dtDades.Columns.Add(new DataColumn("GroupSageReports2", typeof(string), ""));
            // Both key columns are added after grouping, so the grouping methods never see them.
            _dtDades.Columns.Add(new DataColumn("GroupSageReports3", typeof(string), ""));

            // Creacion datos necesarios para agrupar las cajas.
            foreach (DataRow dr in _dtDades.AsEnumerable())
            {
                // Each row's key is its own position as text: the first row gets "0", the third
                // "2". So every row present now forms its own group. Rows inserted later are given
                // no key here.
                dr["GroupSageReports2"] = _dtDades.Rows.IndexOf(dr);
            }

            // Creacion datos necesarios para clave de la agrupacion de articulos.
            foreach (DataRow dr in _dtDades.AsEnumerable().Where(dr => dr.Field<bool>("artserie")))
            {
                // Every serial-flagged row shares the key "ESPECIAL". The other rows get no value
                // here.
                dr["GroupSageReports3"] = "ESPECIAL";
            }

            // The serial breakdown runs before the lot breakdown, and the lot step's row filter
            // depends on the artlote value set on the rows inserted here.
            if (_desglosarSeries)
            {
                if (!_dtDades.Columns.Contains("series"))
                {
                    _dtDades.Columns.Add(new DataColumn("series", typeof(string)));
                }

                // Rows are picked on the flag alone. ToList below takes a snapshot, because
                // inserting into the table while it is being enumerated would throw.
                var lstDataRow = _dtDades.AsEnumerable().Cast<DataRow>()
                                        .Where(r => r.Field<bool>("artserie").Equals(true));
                if (lstDataRow != null && lstDataRow.Any())
                {
                    foreach (var row in lstDataRow.ToList())
                    {
                        // The parent row is found by reference each time, so shifts from rows
                        // inserted for earlier parents are already counted.
                        int newIndex = _dtDades.Rows.IndexOf(row) + 1;
                        // The detail table must carry serie, unidades, origendeposito and almacen,
                        // which are read below.
                        var dtSeries = ObtenerSeries(row, true);
                        if (dtSeries != null && dtSeries.Rows.Count > 0)
                        {
                            // Serials are sorted descending, but each is inserted at the same
                            // position, so each pushes the previous one down. With S3, S2, S1 the
                            // final order under the parent is S1, S2, S3.
                            dtSeries.DefaultView.Sort = "serie DESC ";
                            dtSeries = dtSeries.DefaultView.ToTable();

                            // The parent's document type decides the direction for all of its
                            // serials.
                            var tipoDocumento = Convert.ToString(row["tipo"]).TrimEnd();
                            foreach (DataRow r in dtSeries.Rows)
                            {
                                var serie = Convert.ToString(r["serie"]).TrimEnd();
                                // Only the sign of the units is used. Each serial row counts as
                                // exactly one unit.
                                bool unidadesDesglose = Convert.ToDecimal(r["unidades"]) > 0;
                                bool esEntrada = false;
                                bool esSalida = false;
                                // A serial with positive units usually goes the same way as its
                                // document type, and a non-positive one the opposite way. For
                                // example, DV with -1 units becomes an entry.
                                switch (tipoDocumento)
                                {
                                    /* Stock Inicial. Son entradas */
                                    case "AC":

                                        // Deposit-origin serials are marked as both entry and
                                        // exit.
                                        if (Convert.ToBoolean(r["origendeposito"]))
                                        { esEntrada = true; esSalida = true; }
                                        else { esEntrada = unidadesDesglose; esSalida = !unidadesDesglose; }
                                        break;
                                    /* Albaranes de Compra. Son entradas */
                                    case "DC":
                                    case "PC":
                                    case "TD":
                                    case "TT":
                                    case "MD":
                                        esEntrada = unidadesDesglose;
                                        esSalida = !unidadesDesglose;
                                        break;
                                    /* Stock Inicial. Son salidas */
                                    case "AV":
                                        if (Convert.ToBoolean(r["origendeposito"]))
                                        { esEntrada = true; esSalida = true; }
                                        else { esEntrada = !unidadesDesglose; esSalida = unidadesDesglose; }
                                        break;
                                    /* Albaranes de Venta. Son salidas */
                                    case "DV":
                                    case "PD":
                                    case "TC":
                                    case "TR":
                                        esEntrada = !unidadesDesglose;
                                        esSalida = unidadesDesglose;
                                        break;
                                    /* Regularizacion de Entradas. Son entradas */
                                    case "AR":
                                        // AR always marks an exit, whatever the units.
                                        esEntrada = false;
                                        esSalida = true;
                                        break;
                                    case "SI":
                                    case "R":
                                        esEntrada = unidadesDesglose;
                                        esSalida = !unidadesDesglose;
                                        break;
                                    // Any other document type marks neither, so the inserted row
                                    // has no quantity.
                                    default:
                                        break;
                                }

                                // The new row holds only the serial, the warehouse and a count.
                                // artlote is set to false because the lot step reads artlote with
                                // Field<bool> on every row, these included, and it keeps them out
                                // of the lot breakdown.
                                DataRow newRow = _dtDades.NewRow();
                                newRow["series"] = serie.TrimEnd();
                                newRow["artlote"] = false;
                                newRow["almacen"] = Convert.ToString(r["almacen"]).TrimEnd();

                                // For a deposit origin both flags are set, so the row shows 1 in
                                // entradas and 1 in salidas.
                                if (esEntrada) { newRow["entradas"] = 1; }
                                if (esSalida) { newRow["salidas"] = 1; }

                                _dtDades.Rows.InsertAt(newRow, newIndex);
                            }
                        }
                    }
                }
            }

            if (_desglosarLotes)
            {
                if (!_dtDades.Columns.Contains("lotes"))
                {
                    _dtDades.Columns.Add(new DataColumn("lotes", typeof(string)));
                }

                // Serial rows inserted above have artlote false, so only original movements are
                // broken down by lot.
                var lstDataRow = _dtDades.AsEnumerable().Cast<DataRow>()
                                        .Where(r => r.Field<bool>("artlote").Equals(true));
                if (lstDataRow != null && lstDataRow.Any())
                {
                    foreach (var row in lstDataRow.ToList())
                    {
                        // Lot rows go directly after the parent, ahead of any serial rows inserted
                        // for it earlier.
                        int newIndex = _dtDades.Rows.IndexOf(row) + 1;
                        // The detail table must carry lote, unidades, peso and origendeposito.
                        var dtLotesArticulo = ObtenerLotes(row, true);
                        if (dtLotesArticulo != null && dtLotesArticulo.Rows.Count > 0)
                        {
                            // Descending sort plus inserting each lot at the same position gives
                            // ascending lot order under the parent, as with serials.
                            dtLotesArticulo.DefaultView.Sort = "lote DESC ";
                            dtLotesArticulo = dtLotesArticulo.DefaultView.ToTable();

                            var tipoDocumento = Convert.ToString(row["tipo"]).TrimEnd();
                            foreach (DataRow r in dtLotesArticulo.Rows)
                            {
                                var lote = Convert.ToString(r["lote"]).TrimEnd();
                                decimal unidadesDesglose = Convert.ToDecimal(r["unidades"]);
                                decimal pesoDesglose = Convert.ToDecimal(r["peso"]);
                                // A positive weight alone is enough to treat the lot as positive,
                                // even when the units are zero or negative.
                                bool unidadesDesgloseMayorQueCero = unidadesDesglose > 0 || pesoDesglose > 0;
                                // operador is changed only for AC, DC, AV and DV, where it turns a
                                // negative quantity positive. In every other case it stays 1.
                                decimal operador = 1;
                                // Lots with zero units and zero weight produce no row at all.
                                if (unidadesDesglose.Equals(0) && pesoDesglose.Equals(0)) continue;
                                bool esEntrada = false;
                                bool esSalida = false;
                                switch (tipoDocumento)
                                {
                                    case "AC": /* Stock Inicial. Son entradas */
                                        if (Convert.ToBoolean(r["origendeposito"]))
                                        { esEntrada = true; esSalida = true; }
                                        else { esEntrada = unidadesDesgloseMayorQueCero; esSalida = !unidadesDesgloseMayorQueCero; }
                                        // Example: AC with -3 units and zero weight marks an exit,
                                        // and -1 × -3 writes 3 into salidas.
                                        operador = unidadesDesgloseMayorQueCero ? 1 : -1;
                                        break;
                                    case "DC": /* Albaranes de Compra. Son entradas */
                                        esEntrada = unidadesDesgloseMayorQueCero;
                                        esSalida = !unidadesDesgloseMayorQueCero;
                                        operador = unidadesDesgloseMayorQueCero ? 1 : -1;
                                        break;
                                    // These types keep operador 1, so the sign passes through
                                    // unchanged. PC with -5 units and zero weight writes -5 into
                                    // salidas.
                                    case "PC": /* Pedidos de Compra. Mantener espacios en la agrupacion*/
                                    case "TD": /* Tickets de Devoluciones, pertenecen a albaranes de compra */
                                    case "TT": /* Tickets de Entrada, pertenecen a albaranes de compra */
                                    case "MD": /** Movimientos de Deposito de Compra */
                                        esEntrada = unidadesDesgloseMayorQueCero;
                                        esSalida = !unidadesDesgloseMayorQueCero;
                                        break;
                                    case "AV": /* Stock Inicial. Son salidas */
                                        if (Convert.ToBoolean(r["origendeposito"]))
                                        { esEntrada = true; esSalida = true; }
                                        else { esEntrada = !unidadesDesgloseMayorQueCero; esSalida = unidadesDesgloseMayorQueCero; }
                                        operador = unidadesDesgloseMayorQueCero ? 1 : -1;
                                        break;
                                    case "DV": /* Albaranes de Venta. Son salidas */
                                        esEntrada = !unidadesDesgloseMayorQueCero;
                                        esSalida = unidadesDesgloseMayorQueCero;
                                        operador = unidadesDesgloseMayorQueCero ? 1 : -1;
                                        break;
                                    case "PD": /* Pedidos de Venta. Mantener espacios en la agrupacion*/
                                    case "TC": /* Tickets de Cobros, pertenecen a albaranes de venta */
                                    case "TR": /* Tickets de Rechazo, pertenecen a albaranes de venta */
                                        esEntrada = !unidadesDesgloseMayorQueCero;
                                        esSalida = unidadesDesgloseMayorQueCero;
                                        break;
                                    // As in the serial breakdown, AR marks only an exit.
                                    case "AR": /* Regularizacion de Entradas. Son entradas */
                                        esEntrada = false;
                                        esSalida = true;
                                        break;
                                    case "SI": /* Stock Ideal*/
                                    case "R": /* Reservas*/
                                        esEntrada = unidadesDesgloseMayorQueCero;
                                        esSalida = !unidadesDesgloseMayorQueCero;
                                        break;
                                    default:
                                        break;
                                }

                                // Unlike serial rows, lot rows get no warehouse. Setting artserie
                                // to false keeps that bool column filled on the inserted row.
                                DataRow newRow = _dtDades.NewRow();
                                newRow["lotes"] = lote.TrimEnd();
                                newRow["artserie"] = false;

                                // The written value is always units times operador. Weight only
                                // steers the direction: DC with 0 units and 2.5 weight writes 0
                                // into entradas.
                                if (esEntrada) { newRow["entradas"] = operador * unidadesDesglose; }
                                if (esSalida) { newRow["salidas"] = operador * unidadesDesglose; }
                                // The new row goes in right after the parent, pushing earlier
                                // inserted lots down, so the lots end up in ascending order.
                                _dtDades.Rows.InsertAt(newRow, newIndex);
                            }
                        }
                    }
                }
            }
        }

        #endregion Metodos privados
    }
}
