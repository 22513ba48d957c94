/*
 * Builds the assembly movements for the listing: one SQL with two UNION ALL branches reads the
 * model and cost-line tables, each component line becoming an output and the assembled item one
 * unit of input. The query runs per fiscal year in _Ejercicios. Rows are then trimmed to each
 * year's period when _columnaEjercicioVisible is set, merged per assembly in memory by
 * consultarMontajesAgrupar and handed to datosAcumular. The filters come from the shared fields
 * _cFiltro and _Filtros. consultarRegulariAgrupar is a separate in-memory merge keyed by document
 * and warehouse. CalcularPeriododSegunFecha fills a row's "periodo" column from its fiscal year or
 * its date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Merges rows per document and warehouse, so several rows for the same item on one
        /// document become a single line. Precio is a weighted average: each row's price is
        /// weighted by CalcularUnidadesParaPrecio and divided by the group's total of that value.
        /// For example, price 10 on 2 units and price 20 on 6 units gives 10·2/8 + 20·6/8 = 17.5.
        /// </summary>
        private DataTable consultarRegulariAgrupar(DataTable tdtAgrupar)

        {
            // Rows that share company, item, size, colour, fiscal year, date, document and
            // warehouse are merged into one. Text columns outside the key take the largest value in
            // the group, and quantity columns are summed.
            return tdtAgrupar.AsEnumerable()
                        .GroupBy(item => new
                        {
                            empresa = item.Field<string>("empresa"),
                            articulo = item.Field<string>("articulo"),
                            talla = item.Field<string>("talla"),
                            color = item.Field<string>("color"),
                            ejercicio = item.Field<string>("EJERCICIO"),
                            fecha = item.Field<DateTime>("fecha"),
                            documento = item.Field<string>("documento"),
                            almacen = item.Field<string>("almacen")
                        })
                        .Select(g =>
                        {

                            return new
                            {
                                g.Key.ejercicio,
                                g.Key.documento,
                                orden = g.Max(x => x.Field<string>("orden")),
                                tipo = g.Max(x => x.Field<string>("tipo")),
                                tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                                empresa = g.Max(x => x.Field<string>("empresa")),
                                numero = g.Max(x => x.Field<string>("numero")),
                                letra = g.Max(x => x.Field<string>("letra")),
                                nombre_cuenta = g.Max(x => x.Field<string>("nombre_cuenta")),
                                fecha = g.Key.fecha,
                                cuenta = g.Max(x => x.Field<string>("cuenta")),
                                almacen = g.Key.almacen,
                                almdest = g.Max(x => x.Field<string>("almdest")),
                                articulo = g.Key.articulo,
                                nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                                talla = g.Key.talla,
                                color = g.Key.color,
                                salidas = g.Sum(z => z.Field<decimal>("salidas")),
                                entradas = g.Sum(z => z.Field<decimal>("entradas")),
                                precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / (g.Sum(y => CalcularUnidadesParaPrecio(y)).Equals(0) ? 1 : g.Sum(y => CalcularUnidadesParaPrecio(y)))),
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
                            };
                        })
                        .__CopyToDataTable();
        }

        /// <summary>
        /// Builds and runs the assembly query, filters the result by period and sends the merged
        /// rows to datosAcumular. It produces nothing when the query returns no rows.
        /// </summary>
        private void consultarMontajes()
        {
            var lcSql = string.Empty;
            DataTable ldtResultado = new DataTable();
            // SQL expression that yields c.unidades when it is non-zero and the zero literal
            // _cCeros otherwise. It feeds both salidas and serieart_salidas of the component
            // branch.
            var lcSqlIf = DB.SQLIif("c.unidades<>0", "c.unidades", _cCeros);

            // First branch: each component line of an assembly is an output, one row per company,
            // model code, line number and component article. Salidas are the summed units, importe
            // is coste × unidades and precio is the largest cost. Only articles whose stock column
            // is 0 take part. Talla, color, almdest and documento are blank padding, so both
            // branches have the same column list, which UNION ALL requires.
            lcSql = " (SELECT e.stockemp as empresa, e.codigo AS numero, space(2) as letra, e.linia,  MAX('03') as orden, "
                   + " MAX('MD') as tipo, MAX('Montajes') as tipo_documento, "
                   + " MAX(e.montaje) as fecha, MAX(" + _cCuenta + ") as cuenta, MAX('') as nombre_cuenta, "
                   + " MAX(e.almacen) as almacen, SPACE(" + _nLenAlmacen + ") as almdest, SPACE(15) as documento, "
                   + " c.articulo as articulo, MAX(a.nombre) as nombre_articulo, "
                   + " SPACE(" + _nLenTalla + ") as talla, SPACE(" + _nLenColor + ") as color, "
                   + " SUM(" + lcSqlIf + ") as salidas, SUM(" + _cCeros + ") as entradas, "
                   + " MAX(c.coste) as precio, SUM(c.coste * c.unidades) as importe, "
                   + " SUM(" + _cCeros + ") as salidas_cajas, SUM(" + _cCeros + ") as entradas_cajas, "
                   + " SUM(" + _cCeros + ") as salidas_peso, SUM(" + _cCeros + ") as entradas_peso, "
                   + " MAX(" + _cCeros + ") as lote_salidas, MAX(" + _cCeros + ") as lote_entradas, "
                   + " MAX(" + _cCeros + ") as lote_salidas_peso, MAX(" + _cCeros + ") as lote_entradas_peso, "
                   + " SUM(" + lcSqlIf + ") as serieart_salidas, SUM(" + _cCeros + ") as serieart_entradas "
                   + " From " + DB.SQLDatabase("COMUNES", "modelo") + " E "
                   + " INNER JOIN " + DB.SQLDatabase("COMUNES", "costemod") + " C ON C.modelo = E.codigo "
                   + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " A On C.ARTICULO=A.CODIGO AND a.stock = 0 "
                   + " WHERE " + EW_GLOBAL._Consolida("e.stockemp", false, false) + " AND c.unidades<>0 and e.MONTAJE is not null ";
            // _cFiltro refers to the aliases c.fecha, d.articulo, d.talla and d.color. Here they
            // are rewritten to this query: the date becomes the assembly date e.montaje, the
            // article becomes the component c.articulo, and size and colour are taken from e.
            lcSql += _cFiltro.Replace("c.fecha", "e.montaje").Replace("d.articulo", "c.articulo").Replace("d.talla", "e.talla").Replace("d.color", "e.color");
            // Adds an OR of the per-year period ranges on e.montaje, or nothing when the
            // fiscal-year column is hidden.
            lcSql += GenerarFiltroFechaMontajes();
            // Warehouse filter, applied to the model's almaini column.
            lcSql += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "e", "almaini", _Operador_Condicional.And, false);
            // Each branch is wrapped in parentheses so that its GROUP BY stays inside the branch.
            lcSql += " GROUP BY e.stockemp, e.codigo, e.linia, c.articulo) ";

            lcSql += " UNION ALL ";

            // Second branch: the assembled article of each model appears as one input with
            // entradas and serieart_entradas fixed at 1.00, and precio and importe both equal to
            // e.coste. Models with an empty article are excluded. MAX over constant columns only
            // satisfies the GROUP BY.
            lcSql += " (SELECT e.stockemp as empresa, e.codigo AS numero, space(2) as letra, e.linia,  MAX('03') as orden, "
                   + " MAX('MD') as tipo, MAX('Montajes') as tipo_documento, "
                   + " MAX(e.montaje) as fecha, MAX(" + _cCuenta + ") as cuenta, MAX('') as nombre_cuenta, "
                   + " MAX(e.almacen) as almacen, SPACE(" + _nLenAlmacen + ") as almdest, SPACE(15) as documento, "
                   + " e.articulo as articulo, MAX(a.nombre) as nombre_articulo, "
                   + " SPACE(" + _nLenTalla + ") as talla, SPACE(" + _nLenColor + ") as color, "
                   + " MAX(" + _cCeros + ") as salidas, MAX(1.00) as entradas, "
                   + " MAX(e.coste) as precio, MAX(e.coste) as importe, "
                   + " MAX(" + _cCeros + ") as salidas_cajas, MAX(" + _cCeros + ") as entradas_cajas, "
                   + " MAX(" + _cCeros + ") as salidas_peso, MAX(" + _cCeros + ") as entradas_peso, "
                   + " MAX(" + _cCeros + ") as lote_salidas, MAX(" + _cCeros + ") as lote_entradas, "
                   + " MAX(" + _cCeros + ") as lote_salidas_peso, MAX(" + _cCeros + ") as lote_entradas_peso, "
                   + " MAX(" + _cCeros + ") as serieart_salidas, MAX(1.00) as serieart_entradas "
                   + " From " + DB.SQLDatabase("COMUNES", "modelo") + " E "
                   + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " A On e.ARTICULO=A.CODIGO AND a.stock = 0 "
                   + " WHERE " + EW_GLOBAL._Consolida("e.stockemp", false, false)
                   + " AND e.Articulo != '' and e.MONTAJE is not null   ";
            // Same alias rewrite as the first branch, except that the article filter now targets
            // the assembled article e.articulo.
            lcSql += _cFiltro.Replace("c.fecha", "e.montaje").Replace("d.articulo", "e.articulo").Replace("d.talla", "e.talla").Replace("d.color", "e.color");
            lcSql += GenerarFiltroFechaMontajes();
            lcSql += _Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "e", "almaini", _Operador_Condicional.And, false);
            lcSql += " GROUP BY e.stockemp, e.codigo, e.linia, e.articulo) ";

           
            // Runs the query for every fiscal year in _Ejercicios. Neither SELECT lists EJERCICIO,
            // yet the code below and the grouping read that column from the result rows.
            DB.SQLExecEjer(lcSql, ref ldtResultado, _Ejercicios);

            // When years are shown separately, a row is kept only if its date lies in the period
            // of its own fiscal year. A year with no period makes the ?. chain yield null, and
            // null == false is false, so such rows stay.
            if (_columnaEjercicioVisible)
            {
                // Rows are collected first and removed after the loop, because removing from Rows
                // while enumerating it with foreach would break the enumeration.
                var datarowToRemove = new List<DataRow>();
                foreach (DataRow row in ldtResultado.Rows)
                {
                    var ejercicio = Convert.ToString(row["EJERCICIO"]);
                    var fecha = Convert.ToDateTime(row["fecha"]);
                    if (Periodos.Instancia.GetPeriodo(ejercicio)?.PerteneceAlPeriodo(fecha) == false)
                    {
                        datarowToRemove.Add(row);
                    }
                }
                datarowToRemove.ForEach(d => ldtResultado.Rows.Remove(d));
            }

            // Grouping and accumulation run only when the query returned rows.
            if (ldtResultado != null && ldtResultado.Rows.Count != 0)
            {              
                // Merging must come before accumulation, so that repeated lines of the same
                // component within one assembly reach datosAcumular as one row.
                ldtResultado = consultarMontajesAgrupar(ldtResultado);
                datosAcumular(ldtResultado);
            }
        }

        /// <summary>
        /// Returns " AND ((range1) OR (range2) ...) " with one date range on e.montaje for each
        /// fiscal year in _Ejercicios that has a period. With two such years the result is " AND
        /// ((r1) OR (r2)) ". It returns an empty string when the year column is hidden or when no
        /// year has a period, which leaves the query unrestricted by date.
        /// </summary>
        private string GenerarFiltroFechaMontajes()
        {
            if (_columnaEjercicioVisible)
            {                
                List<string> listaFiltrosPeriodos = new List<string>();
                foreach (var ejercicio in _Ejercicios)
                {
                    var filtroPrueba = string.Empty;
                    var periodo = Periodos.Instancia.GetPeriodo(ejercicio);
                    if (periodo != null)
                    {
                        var mParam = new Dictionary<string, object>();
                        mParam.Add("FechaDesde", periodo.PeriodoIni);
                        mParam.Add("FechaHasta", periodo.PeriodoFin);
                        // Called with _Operador_Condicional.None; the AND and OR that join the
                        // fragments are added by the loop below.
                        filtroPrueba = _Filtro_Fecha(mParam, _Tipo_Filtro_Fecha.Fecha, "e", "montaje", _Operador_Condicional.None);
                        listaFiltrosPeriodos.Add(filtroPrueba);
                    }                    
                }
                if (listaFiltrosPeriodos.Any())
                {
                    string lcSql = " AND (";
                    // The first fragment gets no prefix, and every later one is preceded by " OR
                    // ".
                    string operador = "";
                    foreach (var filtro in listaFiltrosPeriodos)
                    {
                        lcSql += operador + "(" + filtro + ")";
                        operador = " OR ";
                    }
                    lcSql += ") ";
                    return lcSql;
                }
            }
            return "";
        }

        /// <summary>
        /// Both UNION branches are merged per assembly number, together with company, item, size,
        /// colour, fiscal year and date. Warehouse and document are not part of the key, so they
        /// take the largest value in the group.
        /// </summary>
        private DataTable consultarMontajesAgrupar(DataTable tdtAgrupar)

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
                            numero = item.Field<string>("numero")
                        })
                        .Select(g =>
                        {

                            // Precio uses the same weighted average as consultarRegulariAgrupar.
                            // Importe and all quantity columns are plain sums over the group.
                            return new
                            {
                                g.Key.ejercicio,
                                documento = g.Max(x => x.Field<string>("documento")),
                                orden = g.Max(x => x.Field<string>("orden")),
                                tipo = g.Max(x => x.Field<string>("tipo")),
                                tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                                empresa = g.Max(x => x.Field<string>("empresa")),
                                g.Key.numero,
                                letra = g.Max(x => x.Field<string>("letra")),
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
                                precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / (g.Sum(y => CalcularUnidadesParaPrecio(y)).Equals(0) ? 1 : g.Sum(y => CalcularUnidadesParaPrecio(y)))),                               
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
                            };
                        })
                        .__CopyToDataTable();
        }

        /// <summary>
        /// Sets row["periodo"]. When _calcularEjercicioSegunFecha is off, periodo is simply the
        /// row's fiscal year. Otherwise the fiscal year is kept if the date lies inside its period,
        /// and if not, the first period in GetPeriodos that contains the date is used. If no period
        /// contains the date, periodo is left unchanged.
        /// </summary>
        private void CalcularPeriododSegunFecha(DataRow row)
        {
            var ejercicio = Convert.ToString(row["EJERCICIO"]);
            var fecha = Convert.ToDateTime(row["fecha"]);

            if (_calcularEjercicioSegunFecha)
            {
                if (Periodos.Instancia.GetPeriodo(ejercicio).PerteneceAlPeriodo(fecha))
                {
                    row["periodo"] = ejercicio;
                }
                else
                {
                    // When several periods contain the date, the one that comes first in
                    // GetPeriodos order wins.
                    var lfEncontrado = Periodos.Instancia.GetPeriodos().Where(p => p.PerteneceAlPeriodo(fecha)).FirstOrDefault();
                    if (lfEncontrado != null)
                        row["periodo"] = lfEncontrado.Ejercicio;
                }
            }
            else
            {
                row["periodo"] = ejercicio;
            }
        }      
    }
}
