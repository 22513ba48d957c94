/*
 * Builds current-account listing rows from deposit-sale notes and the component stock movements
 * tied to them. consultarDepovenEscandallo runs one SQL query over the stock, note-line, article
 * and client tables for each exercise. It collapses the rows with
 * consultarDepovenEscandalloAgrupar and passes them to datosAcumular. consultarDepovenSeries
 * left-joins a result table with a series table to replace the serial-item quantities.
 * consultarDepovenAgrupar merges the lines of one note, summing quantities and weighting the
 * price. The methods identify a note line by EJERCICIO, empresa, numero, letra and linia.
 */
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        #region Consulta Depositos Vendidos
        /// <summary>
        /// Left-joins each result row with the series rows of the same exercise, company, numero,
        /// letra and linia. A row with matches is emitted once per match and takes serieart_salidas
        /// and serieart_entradas from the series row. A row with no match keeps its own values.
        /// Every other column comes from the result row, so the series table only needs the key and
        /// the two serieart columns.
        /// </summary>
        private DataTable consultarDepovenSeries(DataTable tdtResultado, DataTable tdtSeries)
        {
            // DefaultIfEmpty yields a null series for unmatched rows, which the ternaries below
            // test. Example: a line with two matching series rows becomes two rows carrying the
            // same salidas, entradas and importe.
            DataTable tDT = tdtResultado.AsEnumerable()
                .GroupJoin(
                    tdtSeries.AsEnumerable(),
                    dades => new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero"), letra = dades.Field<string>("letra"), linia = dades.Field<int>("linia") },
                    series => new { ejercicio = series.Field<string>("EJERCICIO"), empresa = series.Field<string>("empresa"), numero = series.Field<string>("numero"), letra = series.Field<string>("letra"), linia = series.Field<int>("linia") },
                    (dades, leftJoin) => new { dades, leftJoin }
                )
                .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                            (a, series) => new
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
                                fecha = a.dades.Field<DateTime>("fecha"),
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
                            })
                            .__CopyToDataTable();

            // When the joined table is null or has no rows, the input table is returned as it was.
            if (tDT != null && tDT.Rows.Count > 0)
            {
                tdtResultado = null;
                tdtResultado = tDT;
            }
            return tdtResultado;
        }

        /// <summary>
        /// Precio is the average of the line prices, weighted by what CalcularUnidadesParaPrecio
        /// gives for each row. Example: prices 10 and 16 with weights 2 and 1 give (10*2 + 16*1) /
        /// 3 = 12. When the weights add up to zero the divisor becomes 1, so precio is the plain
        /// sum of price times weight, which is 0 when every weight is 0. Quantities, cajas, peso,
        /// lote, serieart and importe are summed.
        /// </summary>
        private DataTable consultarDepovenAgrupar(DataTable tdtAgrupar)
        {

            #region Acumulación del albarán
            // Lines of one document are grouped per company, item, size, colour, exercise, date,
            // letra and numero. linia is not in the key, so every line of the same note for the
            // same item, size and colour collapses into one row. Text columns outside the key take
            // the greatest string value in the group.
            return tdtAgrupar.AsEnumerable()
                    .GroupBy(item => new { empresa = item.Field<string>("empresa"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), ejercicio = item.Field<string>("EJERCICIO"), fecha = item.Field<DateTime>("fecha"), letra = item.Field<string>("letra"), numero = item.Field<string>("numero") })
                    .Select(g => new
                    {
                        EJERCICIO = g.Key.ejercicio,
                        documento = g.Max(x => x.Field<string>("documento")),
                        orden = g.Max(x => x.Field<string>("orden")),
                        tipo = g.Max(x => x.Field<string>("tipo")),
                        tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                        empresa = g.Max(x => x.Field<string>("empresa")),
                        numero = g.Key.numero,
                        letra = g.Key.letra,
                        nombre_cuenta = g.Max(x => x.Field<string>("nombre_cuenta")),
                        fecha = g.Key.fecha,
                        cuenta = g.Max(x => x.Field<string>("cuenta")),
                        almacen = g.Max(x => x.Field<string>("almacen")),
                        almdest = g.Max(x => x.Field<string>("almdest")),
                        articulo = g.Key.articulo,
                        nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                        talla = g.Key.talla,
                        color = g.Key.color,
                        salidas = g.Sum(z => z.Field<decimal>("salidas")),
                        entradas = g.Sum(z => z.Field<decimal>("entradas")),
                        precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / (g.Sum(y => CalcularUnidadesParaPrecio(y)) == 0 ? 1 : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
                        importe = g.Sum(z => z.Field<decimal>("importe")),
                        salidas_cajas = g.Sum(z => z.Field<decimal>("salidas_cajas")),
                        entradas_cajas = g.Sum(z => z.Field<decimal>("entradas_cajas")),
                        salidas_peso = g.Sum(z => z.Field<decimal>("salidas_peso")),
                        entradas_peso = g.Sum(z => z.Field<decimal>("entradas_peso")),
                        lote_salidas = g.Sum(z => z.Field<decimal>("lote_salidas")),
                        lote_entradas = g.Sum(z => z.Field<decimal>("lote_entradas")),
                        lote_salidas_peso = g.Sum(z => z.Field<decimal>("lote_salidas_peso")),
                        lote_entradas_peso = g.Sum(z => z.Field<decimal>("lote_entradas_peso")),
                        serieart_salidas = g.Sum(z => z.Field<decimal>("serieart_salidas")),
                        serieart_entradas = g.Sum(z => z.Field<decimal>("serieart_entradas")),

                    }).__CopyToDataTable();

            #endregion
        }

        /// <summary>
        /// Fetches AD stock movements linked to deposit-sale note lines, collapses them and
        /// accumulates them into the listing. It returns without accumulating when the query gives
        /// no rows.
        /// </summary>
        private void consultarDepovenEscandallo()
        {
            // The query ties STOCK_ES rows to D_ALBDEP lines with the same empresa, numero and
            // letra whose articulo equals the stock row's origen, so each note line maps to the
            // component articles it moved. A stock row also matches every other line of that note
            // with the same articulo.
            string tcSQL = string.Empty;
            // Starts empty and is filled through the ref parameter of SQLExecEjer.
            DataTable tdtResultado = new DataTable();
            // Entries, entry boxes, entry weight and salidas_cajas are all built from _cCeros, so
            // among the quantity columns only salidas and salidas_peso come from stock data.
            string tcNumeroEntrada = _cCeros;
            string tcCajasEntrada = _cCeros;
            string tcImporteBruto = _cCeros;
            string tns_unidades = "c.unidades";
            string tnu_unidades = _cCeros;
            // The weight of each movement is its units times the article PESO, passed through
            // master.dbo.val and cast to decimal before the SUM.
            string tnu_peso = "c.unidades*CAST([master].dbo.val(A.PESO) as decimal) ";

            // orden, tipo and tipo_documento are constants wrapped in MAX so they are valid beside
            // the GROUP BY. The account column depends on _lTorbetro.
            tcSQL = " SELECT d.empresa, d.numero, d.letra, d.linia,"
                    + "  MAX('12') as orden,"
                    + "  MAX('DV') as tipo,"
                    + " MAX('Depósitos de Venta') as tipo_documento,"
                    + "  c.fecha, MAX(" + (_lTorbetro ? "cli.clienteerp" : "cli.codigo") + ") as cuenta, MAX(cli.nombre) as nombre_cuenta,"
                    + "  MAX(c.almacen) as almacen, Space(" + _nLenAlmacen + ") as almdest, SPACE(15) as documento,"
                    + "  c.articulo, MAX(a.nombre) as nombre_articulo, c.talla, c.color,"
                    + "  SUM(" + tns_unidades + ") as salidas, SUM(" + tcNumeroEntrada + ") as entradas, Cast(0 as decimal) as precio, Cast(0 as decimal) as importe,"
                    + "  SUM(" + tnu_unidades + ") as salidas_cajas, SUM(" + tcCajasEntrada + ") as entradas_cajas,"
                    + "  SUM(" + tnu_peso + ") as salidas_peso, SUM(" + tcImporteBruto + ") as entradas_peso, " + _cCamposAgregados + " "
                    + "From " + DB.SQLDatabase("", "STOCK_ES") + " C "
                    + " Inner Join " + DB.SQLDatabase("", "D_ALBDEP") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA "
                    + " And C.origen = D.articulo "
                    + " Inner Join " + DB.SQLDatabase("", "ARTICULO") + " A On C.ARTICULO = A.CODIGO "
                    + " INNER JOIN " + DB.SQLDatabase("", "CLIENTES") + " cli ON c.codigo = cli.codigo ";

            // Series asociadas a entreas/salidas albaranes de venta depósito
            if (_lUsaSeries)
            {
                // Because this is an inner join, every stock row whose ORIGEN article fails the
                // B.MODELO condition drops out of the result when series are in use.
                tcSQL += " Inner Join " + DB.SQLDatabase("", "ARTICULO") + " B On C.ORIGEN = B.CODIGO AND B.MODELO = '' ";
            }

            // The company condition on c.Empresa comes from _Consolida. Only note lines with a
            // non-empty tipo_iva, tipo 0, 1 or 2 and non-zero units are kept, and only stock rows
            // of type AD. The form filter is written for alias d, so " d." is rewritten to " c.";
            // a d. reference not preceded by a space is left on d.
            tcSQL += "WHERE " + brinoria.@global.EW_GLOBAL._Consolida("c.Empresa", false, false, "") + " AND d.tipo_iva != '' AND d.tipo in (0, 1, 2) AND d.unidades<>0 " +
                    " And C.TIPO = 'AD'";

            // Añadimos los filtros del formulario
            tcSQL += _cFiltro.Replace(" d.", " c.");

            // Filtros iniciales
            tcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
            // The client filter targets cli.codigo, the CLIENTES code joined to c.codigo. That is
            // not always the account column, which holds clienteerp when _lTorbetro is set.
            tcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo", _Operador_Condicional.And, false);

            // Agrupación
            tcSQL += " GROUP BY d.empresa, d.numero, d.letra, d.linia, c.articulo, c.talla, c.color, c.fecha ";

            // Runs the query across the exercises in _Ejercicios. The EJERCICIO column read during
            // grouping is not in the SELECT list, so the table returned here has to include it, or
            // Field fails.
            DB.SQLExecEjer(tcSQL, ref tdtResultado, _Ejercicios);

            // A null or empty result ends the method before grouping, so datosAcumular is not
            // called.
            if (tdtResultado == null || tdtResultado.Rows.Count == 0)
            {
                return;
            }

            // The SQL groups by d.linia, so one stock movement can appear once for each note line
            // of the same article; this step collapses those rows.
            tdtResultado = consultarDepovenEscandalloAgrupar(tdtResultado);

            datosAcumular(tdtResultado);
        }

        private DataTable consultarDepovenEscandalloAgrupar(DataTable tdtAgrupar)
        {
            #region Acumulación del albarán
            // Text columns outside the key take the greatest string in the group, as in
            // consultarDepovenAgrupar.
            return tdtAgrupar.AsEnumerable()
                    .GroupBy(item => new { empresa = item.Field<string>("empresa"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), ejercicio = item.Field<string>("EJERCICIO"), fecha = item.Field<DateTime>("fecha"), letra = item.Field<string>("letra"), numero = item.Field<string>("numero") })
                    .Select(g => new
                    {
                        EJERCICIO = g.Key.ejercicio,
                        documento = g.Max(x => x.Field<string>("documento")),
                        orden = g.Max(x => x.Field<string>("orden")),
                        tipo = g.Max(x => x.Field<string>("tipo")),
                        tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                        empresa = g.Max(x => x.Field<string>("empresa")),
                        numero = g.Key.numero,
                        letra = g.Key.letra,
                        nombre_cuenta = g.Max(x => x.Field<string>("nombre_cuenta")),
                        fecha = g.Key.fecha,
                        cuenta = g.Max(x => x.Field<string>("cuenta")),
                        almacen = g.Max(x => x.Field<string>("almacen")),
                        almdest = g.Max(x => x.Field<string>("almdest")),
                        articulo = g.Key.articulo,
                        nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                        talla = g.Key.talla,
                        color = g.Key.color,
                        salidas = g.Max(z => z.Field<decimal>("salidas")),
                        entradas = g.Max(z => z.Field<decimal>("entradas")),
                        salidas_cajas = g.Max(z => z.Field<decimal>("salidas_cajas")),
                        entradas_cajas = g.Max(z => z.Field<decimal>("entradas_cajas")),
                        salidas_peso = g.Max(z => z.Field<decimal>("salidas_peso")),
                        entradas_peso = g.Max(z => z.Field<decimal>("entradas_peso")),
                        lote_salidas = g.Max(z => z.Field<decimal>("lote_salidas")),
                        lote_entradas = g.Max(z => z.Field<decimal>("lote_entradas")),
                        lote_salidas_peso = g.Max(z => z.Field<decimal>("lote_salidas_peso")),
                        lote_entradas_peso = g.Max(z => z.Field<decimal>("lote_entradas_peso")),
                        serieart_salidas = g.Max(z => z.Field<decimal>("serieart_salidas")),
                        serieart_entradas = g.Max(z => z.Field<decimal>("serieart_entradas")),

                    }).__CopyToDataTable();

            #endregion
        }
        #endregion
    }
}
