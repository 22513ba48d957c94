/*
 * Collects stock movements from sales delivery notes and from the outgoing side of transfer notes
 * for the current-account listing. Each query is built as SQL text from the class's shared filter
 * and column fields and run for the exercises in _Ejercicios. It stops early when nothing comes
 * back, and its rows pass through a LINQ regrouping before datosAcumular receives them. For sales
 * notes, component movements in STOCK_ES are linked to note lines and merged per article, size,
 * colour and document. For transfers, a per-line base query can gain lot and serial-number totals
 * from helper merges before the final regrouping.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : Clases.Listados
    {

        /// <summary>
        /// precio becomes a weighted average. Each row's price is multiplied by its
        /// CalcularUnidadesParaPrecio weight and divided by the group's total weight, and a zero
        /// total is replaced by 1 so the division cannot fail. Example: prices 10 and 4 with
        /// weights 2 and 3 give 10*2/5 + 4*3/5 = 6.4. If every weight is 0, the result is 0.
        /// Non-key text columns take Max, so differing values inside a group collapse to the
        /// greatest by string comparison.
        /// </summary>
        private DataTable consultarAlbavenAgrupar(DataTable tdtAgrupar)
        {
            // Merges the delivery-note rows into one row per company, item, size, colour, exercise,
            // date, letter and number. EJERCICIO is in the key, so the same document number in two
            // exercises never merges. Field<DateTime> and Field<decimal> throw on DBNull, so every
            // key and summed column must come back non-null.
            return tdtAgrupar.AsEnumerable()
                        .GroupBy(item => new
                        {
                            empresa = item.Field<string>("empresa"),
                            articulo = item.Field<string>("articulo"),
                            talla = item.Field<string>("talla"),
                            color = item.Field<string>("color"),
                            ejercicio = item.Field<string>("EJERCICIO"),
                            fecha = item.Field<DateTime>("fecha"),
                            letra = item.Field<string>("letra"),
                            numero = item.Field<string>("numero"),
                        })
                        .Select(g => new
                        {
                            g.Key.ejercicio,
                            documento = g.Max(x => x.Field<string>("documento")),
                            orden = g.Max(x => x.Field<string>("orden")),
                            tipo = g.Max(x => x.Field<string>("tipo")),
                            tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                            empresa = g.Max(x => x.Field<string>("empresa")),
                            g.Key.numero,
                            g.Key.letra,
                            nombre_cuenta = g.Max(x => x.Field<string>("nombre_cuenta")),
                            g.Key.fecha,
                            cuenta = g.Max(x => x.Field<string>("cuenta")),
                            almacen = g.Max(x => x.Field<string>("almacen")),
                            almdest = g.Max(x => x.Field<string>("almdest")),
                            g.Key.articulo,
                            nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                            g.Key.talla,
                            g.Key.color,
                            salidas = g.Sum(z => z.Field<decimal>("salidas")),
                            entradas = g.Sum(z => z.Field<decimal>("entradas")),
                            precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / ((g.Sum(y => CalcularUnidadesParaPrecio(y))).Equals(0m) ? 1 : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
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
                            serieart_entradas = g.Sum(z => z.Field<decimal>("serieart_entradas"))
                        }).__CopyToDataTable();
        }

        /// <summary>
        /// Reads STOCK_ES movements of type AV that belong to a sales delivery-note line. They are
        /// matched on empresa, numero and letra, and the movement's origen must equal the line's
        /// article. Positive lines count as outgoing and returned lines as incoming.
        /// </summary>
        private void consultarAlbavenEscandallo()
        {
            string cSql = string.Empty;
            DataTable tdtDatos = new DataTable();
            // The text closes the caller's MAX( and opens a SUM(, so the select yields
            // MAX(iif(d.unidades<0, -c.unidades, 0)) + SUM(iif(d.unidades>0 AND d.doc=2,
            // c.unidades, 0)). Returned lines count as incoming, and positive lines with doc=2 are
            // added as well. Changing the wrapper in the SELECT would unbalance the parentheses.
            string cDoc = DB.SQLIif("d.unidades<0", "c.unidades*(-1)", _cCeros) + ") + SUM(" + DB.SQLIif("d.unidades>0 AND d.doc=2", "c.unidades", _cCeros);
            string cEntCaj = _cCeros;
            // Same split as the units expression, but each unit is weighted by the article's PESO
            // converted with master.dbo.val. For example, 3 returned units of an article with PESO
            // 1.5 add 4.5 to entradas_peso.
            string cEntPeso = DB.SQLIif("d.unidades<0", "c.unidades*(-1)*CAST([master].dbo.val(A.PESO) as decimal) ", _cCeros) + ") + SUM(" + DB.SQLIif("d.unidades>0 AND d.doc=2", "c.unidades*CAST([master].dbo.val(A.PESO) as decimal) ", _cCeros);
            // Outgoing units come only from positive note lines, so a return line contributes
            // nothing here.
            string cSaliCaj = DB.SQLIif("d.unidades>0", "c.unidades", _cCeros);
            string cSaliLoteCaj = _cCeros;
            // Outgoing weight uses the same PESO conversion as the incoming weight, restricted to
            // positive note lines.
            string cSaliLotePeso = DB.SQLIif("d.unidades>0", "c.unidades*CAST([master].dbo.val(A.PESO) as decimal) ", _cCeros);

            // Every column sits inside an aggregate because the query groups by note, origin and
            // component. precio and importe are fixed at 0 for these rows. cuenta comes from
            // cli.clienteerp when _lTorbetro is set, otherwise from cli.codigo. almdest is blank
            // text as wide as a warehouse code.
            cSql += " SELECT d.empresa, d.numero, d.letra, c.origen, " +
                    " MAX('08') as orden, " +
                    " MAX('AV') as tipo, " +
                    " MAX('Albaranes de Venta') as tipo_documento, " +
                    " c.fecha as fecha, " +
                    " MAX(" + (_lTorbetro ? "cli.clienteerp" : "cli.codigo") + ") as cuenta, MAX(cli.nombre) as nombre_cuenta, " +
                    " MAX(c.almacen) as almacen, Space(" + _nLenAlmacen.ToString() + ") as almdest, SPACE(15) as documento, " +
                    " c.articulo, MAX(a.nombre) as nombre_articulo, c.talla, c.color, " +
                    " MAX(" + cSaliCaj + ") as salidas, MAX(" + cDoc + ") as entradas, " +
                    " Cast(0 as decimal) as precio, Cast(0 as decimal) as importe, " +
                    " MAX(" + cSaliLoteCaj + ") as salidas_cajas, MAX(" + cEntCaj + ") as entradas_cajas, " +
                    " MAX(" + cSaliLotePeso + ") as salidas_peso, MAX(" + cEntPeso + ") as entradas_peso, " +
                    _cCamposAgregados +
            " FROM " + DB.SQLDatabase("", "STOCK_ES") + " C " +
            " INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA " +
            " And C.origen = D.articulo " +
            " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " A On C.ARTICULO = A.CODIGO " +
            " INNER JOIN " + DB.SQLDatabase("", "CLIENTES") + " cli ON c.codigo = cli.codigo ";
            // With _lUsaSeries, the extra join keeps only rows whose origin article exists with an
            // empty MODELO.
            if (_lUsaSeries)
            {
                cSql += " Inner Join " + DB.SQLDatabase("", "ARTICULO") + " B On C.ORIGEN = B.CODIGO AND B.MODELO = '' ";
            }
            // Restricts to consolidated companies, note lines with a VAT type, tipo 0 to 2 and
            // non-zero units, and STOCK_ES movements of type AV.
            cSql += "WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " AND d.tipo_iva != '' AND d.tipo in (0, 1, 2) AND d.unidades<>0 " +
                  " And C.TIPO = 'AV'";
            // The shared filter is written against alias d. Replacing " d." with " c." aims it at
            // STOCK_ES, and only occurrences preceded by a space are changed.
            cSql += _cFiltro.Replace(" d.", " c.");
            cSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And);
            cSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo", _Operador_Condicional.And);
            // c.origen is in the grouping, so a component reached from two different kit articles
            // on the same note gives two rows. The LINQ regroup merges them because its key leaves
            // origen out.
            cSql += " GROUP BY d.empresa, d.numero, d.letra, c.origen, c.articulo, c.talla, c.color, c.fecha ";
            // SQLExecEjer fills tdtDatos through the ref parameter. A null or empty result ends
            // the method before anything is accumulated.
            DB.SQLExecEjer(cSql, ref tdtDatos, _Ejercicios);
            if (tdtDatos == null) return;
            if (tdtDatos.Rows.Count == 0) return;
            // The regroup reads an EJERCICIO column that this SELECT does not list by name, so
            // that column must be present in the returned table or Field throws.
            tdtDatos = consultarAlbavenEscandalloAgrupar(tdtDatos);

            datosAcumular(tdtDatos);
        }

        /// <summary>
        /// Uses the same key and column layout as consultarAlbavenAgrupar, but precio is a plain
        /// sum. For these rows it stays 0, since the query selects precio as 0. Key and summed
        /// columns must be non-null because Field&lt;DateTime&gt; and Field&lt;decimal&gt; throw on
        /// DBNull.
        /// </summary>
        private DataTable consultarAlbavenEscandalloAgrupar(DataTable tdtAgrupar)
        {
            return tdtAgrupar.AsEnumerable()
                        .GroupBy(item => new
                        {
                            empresa = item.Field<string>("empresa"),
                            articulo = item.Field<string>("articulo"),
                            talla = item.Field<string>("talla"),
                            color = item.Field<string>("color"),
                            ejercicio = item.Field<string>("EJERCICIO"),
                            fecha = item.Field<DateTime>("fecha"),
                            letra = item.Field<string>("letra"),
                            numero = item.Field<string>("numero"),
                        })
                        .Select(g => new
                        {
                            g.Key.ejercicio,
                            documento = g.Max(x => x.Field<string>("documento")),
                            orden = g.Max(x => x.Field<string>("orden")),
                            tipo = g.Max(x => x.Field<string>("tipo")),
                            tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                            empresa = g.Max(x => x.Field<string>("empresa")),
                            g.Key.numero,
                            g.Key.letra,
                            nombre_cuenta = g.Max(x => x.Field<string>("nombre_cuenta")),
                            g.Key.fecha,
                            cuenta = g.Max(x => x.Field<string>("cuenta")),
                            almacen = g.Max(x => x.Field<string>("almacen")),
                            almdest = g.Max(x => x.Field<string>("almdest")),
                            g.Key.articulo,
                            nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                            g.Key.talla,
                            g.Key.color,
                            salidas = g.Sum(z => z.Field<decimal>("salidas")),
                            entradas = g.Sum(z => z.Field<decimal>("entradas")),
                            precio = g.Sum(z => z.Field<decimal>("precio")),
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
                            serieart_entradas = g.Sum(z => z.Field<decimal>("serieart_entradas"))
                        }).__CopyToDataTable();
        }

        /// <summary>
        /// Reads transfer-note lines as stock leaving the origin warehouse, one row per empresa,
        /// numero and linia. It then optionally adds lot totals and serial-number totals, regroups
        /// the rows and accumulates them. An empty base result returns before the lot or series
        /// queries are sent.
        /// </summary>
        private void consultarAlbatrasSalidas()
        {

            string cSql;
            DataTable tdtDatos = new DataTable();
            // Incoming columns are all _cCeros because this method records only the leaving side
            // of a transfer.
            string cEntCaj = _cCeros;
            string cEntPeso = _cCeros;
            string cEntUnis = _cCeros;
            // Outgoing measures are taken only from lines with non-zero units. The WHERE clause
            // already excludes zero units, so these IIFs simply pick the column.
            string cSaliUnis = DB.SQLIif("d.unidades<>0", "d.unidades", _cCeros);
            string cSaliCaj = DB.SQLIif("d.unidades<>0", "d.cajas", _cCeros);
            string cSaliPeso = DB.SQLIif("d.unidades<>0", "d.peso", _cCeros);

            // letra is two spaces because transfer notes are joined by empresa and numero only.
            // nombre_cuenta is blank and cuenta comes from _cCuenta. precio is the line's pmcom,
            // and importe is pmcom times peso, or times unidades when peso is 0. For example,
            // pmcom 2.5 with peso 0 and 4 units gives 10, and with peso 3 gives 7.5. Only articles
            // with a.stock = 0 are read, and the warehouse filter applies to almorig.
            cSql = " SELECT d.empresa, d.numero, space(2) as letra, d.linia, " +
                    " MAX('09') as orden, " +
                    " MAX('TR') as tipo, " +
                    " MAX('Albaranes de Traspaso') as tipo_documento, " +
                    " MAX(c.fecha) as fecha, " +
                    " MAX(" + _cCuenta + ") as cuenta, MAX('') as nombre_cuenta, " +
                    " MAX(c.almorig) as almacen, MAX(c.almdest) as almdest, SPACE(15) as documento, " +
                    " MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo, MAX(d.talla) as talla, MAX(d.color) as color, " +
                    " SUM(" + cSaliUnis + ") as salidas, SUM(" + cEntUnis + ") as entradas, " +
                    " MAX(d.pmcom) as precio, MAX(d.pmcom * " + DB.SQLIif("d.peso<>0", "d.peso", "d.unidades") + ") as importe, " +
                    " SUM(" + cSaliCaj + ") as salidas_cajas, SUM(" + cEntCaj + ") as entradas_cajas, " +
                    " SUM(" + cSaliPeso + ") as salidas_peso, SUM(" + cEntPeso + ") as entradas_peso, " +
                    _cCamposAgregados + 
            " FROM " + DB.SQLDatabase("", "C_ALBATR") + " c " +
            " INNER JOIN " + DB.SQLDatabase("", "D_ALBATR") + " d " +
            " ON c.empresa = d.empresa AND c.numero = d.numero " +
            " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
            " ON d.articulo = a.codigo AND a.stock = 0" +
            " WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " AND d.unidades<>0 " +
                    _cFiltro +
                    _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almorig", _Operador_Condicional.And) +
            " GROUP BY d.empresa, d.numero, d.linia ";
            DB.SQLExecEjer(cSql, ref tdtDatos, _Ejercicios);
            if (tdtDatos == null) return;
            if (tdtDatos.Rows.Count == 0) return;

            // Lot totals are fetched only when both _lTorbetro and _lUsaLotes are set.
            if (_lTorbetro && _lUsaLotes)
            {
                string cSaliLotePeso = DB.SQLIif("d.unidades<>0", "lt.peso", _cCeros); ;
                string cEntLotePeso = _cCeros;
                string cSaliLoteUnis = DB.SQLIif("d.unidades<>0", "lt.unidades", _cCeros); ;
                string cEntLoteUnis = _cCeros;


                DataTable tdtLotes = new DataTable();
                // Repeats the base joins and filters, then links ARTLOT rows for the article with
                // lote = 1 and a date on or before the note date. It also links LTALBTR rows of
                // period _cPeriodo for the same line, and sums lot units and weights per line.
                cSql = " SELECT d.empresa, d.numero, d.linia, " +
                   "  SUM(" + cSaliLoteUnis + ") as lote_salidas, SUM(" + cEntLoteUnis + ") as lote_entradas, " +
                      " SUM(" + cSaliLotePeso + ") as lote_salidas_peso, SUM(" + cEntLotePeso + ") as lote_entradas_peso " +
                   " FROM (" + DB.SQLDatabase("", "C_ALBATR") + " c " +
                   " INNER JOIN " + DB.SQLDatabase("", "D_ALBATR") + " d " +
                   " ON c.empresa = d.empresa AND c.numero = d.numero " +
                   " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
                   " ON d.articulo = a.codigo AND a.stock = 0 ) " +
                   " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la " +
                   " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha" +
                   " INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBTR") + " lt " +
                   " ON lt.periodo = " + _cPeriodo +
                      " AND d.empresa = lt.empresa AND d.numero = lt.numero AND d.linia = lt.linia" +
                      " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                      _cFiltro +
                      _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almorig", _Operador_Condicional.And) +
                " GROUP BY d.empresa, d.numero, d.linia ";
                DB.SQLExecEjer(cSql, ref tdtLotes, _Ejercicios);
                // Lots are merged only when the query returns rows; otherwise tdtDatos passes on
                // unchanged.
                if (tdtLotes != null)
                {
                    if (tdtLotes.Rows.Count > 0)
                        tdtDatos = consultarAlbatrasSalidasLotes(tdtDatos, tdtLotes);
                }
            }

            // Serial totals are added only when hayQueRealizarTratamientoDeSeries returns true.
            if (hayQueRealizarTratamientoDeSeries())
            {
                string cEntDatos = _cCeros;
                // The outgoing serial expression is built by getCaseUnidadesDeSeries from
                // d.unidades, while incoming serials stay zero.
                string cSaliDatos = getCaseUnidadesDeSeries("d.unidades");

                DataTable tdtSeries = new DataTable();
                // Only articles with a.venserie = 1 are considered. TRASPSER rows are matched to
                // the note line through albaran and linea, and totals are summed per line.
                cSql = " SELECT d.empresa, d.numero, d.linia, " +
                   " SUM(" + cSaliDatos + ") as serieart_salidas, SUM(" + cEntDatos + ") as serieart_entradas " +
                   " FROM (" + DB.SQLDatabase("", "C_ALBATR") + " c " +
                   " INNER JOIN " + DB.SQLDatabase("", "D_ALBATR") + " d " +
                   " ON c.empresa = d.empresa AND c.numero = d.numero " +
                   " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a " +
                   " ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1 " +
                   " ) " +
                   " INNER JOIN " + DB.SQLDatabase("", "TRASPSER") + " v " +
                   " ON d.empresa = v.empresa AND d.numero = v.albaran AND d.linia = v.linea " +
                   " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                        _cFiltro +
                   _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almorig", _Operador_Condicional.And) +
                   " GROUP BY d.empresa, d.numero, d.linia ";
                DB.SQLExecEjer(cSql, ref tdtSeries, _Ejercicios);
                // As with lots, an empty or null serial result leaves tdtDatos unchanged.
                if (tdtSeries != null)
                {
                    if (tdtSeries.Rows.Count > 0)
                        tdtDatos = consultarAlbatrasSalidasSeries(tdtDatos, tdtSeries);
                }
            }

            // The final regroup runs on whichever table the optional merges produced, and its
            // result is what datosAcumular receives.
            tdtDatos = consultarAlbatrasSalidasAgrupar(tdtDatos);

            datosAcumular(tdtDatos);
        }
    }
}
