/*
 * Builds the DataTables behind a stock-by-lot listing, all keyed by warehouse, article, size,
 * colour and lot (almacen, articulo, talla, color, lote). Three queries read lot rows from the
 * initial-stock, regularisation and purchase delivery-note tables. Each is limited to the period
 * in the global variables wd_periodoini and wd_periodofin and to articles joined with a.stock = 0,
 * and each returns a zero coste column. A merge step lets regularisations replace initial stock
 * per key, and a filter keeps only the _oDataTable rows dated after their matching inventory row.
 * A further query returns just the empty column layout.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// Método privado que retorna un datatable utilizado en el listado, partiendo de un datatable recibido como parámetro
        /// </summary>
        /// <param name="tdtInventaris">Datable de entrada para consultar la información obtenida del listado</param>
        /// <returns>Datatable con la información relativa al listado de stock por lotes</returns>
        private DataTable _Stocklote_Revisar_Stock(DataTable tdtInventaris)
        {
            #region SQLJOIN

            // Left join: each row of _oDataTable is paired with the inventory rows sharing its
            // five key columns. It is kept if it has no partner or is dated strictly after a
            // partner. For example, a row dated 10 March is kept against inventory dated 1 March
            // and dropped against inventory dated 10 or 15 March. A row is emitted once for each
            // earlier-dated partner. A null _oDataTable is returned as it is, without reading
            // tdtInventaris.
            return _oDataTable == null ? _oDataTable : (from a in _oDataTable.AsEnumerable()
                                                        join b in tdtInventaris.AsEnumerable() on new { almacen = a.Field<string>("almacen"), articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color"), lote = a.Field<string>("lote") } equals new { almacen = b.Field<string>("almacen"), articulo = b.Field<string>("articulo"), talla = b.Field<string>("talla"), color = b.Field<string>("color"), lote = b.Field<string>("lote") } into leftJoin
                                                        from c in leftJoin.DefaultIfEmpty()
                                                        where c == null || a.Field<DateTime>("fecha") > c.Field<DateTime>("fecha")
                                                        select new
                                                        {
                                                            // Field<T> with a non-nullable T throws on DBNull.
                                                            // So fecha, unidades, peso and coste must be filled
                                                            // in _oDataTable, and fecha in matched inventory
                                                            // rows; only caducidad may be null.
                                                            articulo = a.Field<string>("articulo"),
                                                            talla = a.Field<string>("talla"),
                                                            color = a.Field<string>("color"),
                                                            lote = a.Field<string>("lote"),
                                                            almacen = a.Field<string>("almacen"),
                                                            fecha = a.Field<DateTime>("fecha"),
                                                            caducidad = a.Field<DateTime?>("caducidad"),
                                                            unidades = a.Field<decimal>("unidades"),
                                                            peso = a.Field<decimal>("peso"),
                                                            coste = a.Field<decimal>("coste")
                                                        }).ToList().__CopyToDataTable();
            #endregion
        }

        /// <summary>
        /// Merges initial stock (tdtInicial) with regularisations (tdtRegulari) into one table with
        /// one column order. A regularisation row is kept when it is dated on or after the
        /// initial-stock row for the same key, and initial-stock keys with no regularisation at all
        /// are appended. Both tables must be non-null by the time the joins run.
        /// </summary>
        private DataTable _Stocklote_Unir_Inventarios(DataTable tdtInicial, DataTable tdtRegulari)
        {
            DataTable tdtResultado;

            // This covers the case with initial stock but no regularisations: tdtRegulari is
            // passed by reference to SQLUnionDatatable together with the initial rows. Rows that
            // reach tdtRegulari this way match themselves with an equal date, so they pass the >=
            // test below and are absent from tdtNuevos.
            if (tdtInicial != null && tdtInicial.Rows.Count > 0 && tdtRegulari != null && tdtRegulari.Rows.Count == 0)
            {
                DBfunctions.SQLUnionDatatable(ref tdtRegulari, tdtInicial);
            }
            #region SQLJOIN


            // For example, with initial stock dated 1 Jan and a regularisation dated 1 Feb for the
            // same key, the regularisation row is kept, and a regularisation key with no initial
            // stock is kept as well. The test is >= rather than the strict > of
            // _Stocklote_Revisar_Stock, so a same-day regularisation also passes.
            tdtResultado = (from a in tdtRegulari.AsEnumerable()
                            join b in tdtInicial.AsEnumerable() on new { almacen = a.Field<string>("almacen"), articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color"), lote = a.Field<string>("lote") } equals new { almacen = b.Field<string>("almacen"), articulo = b.Field<string>("articulo"), talla = b.Field<string>("talla"), color = b.Field<string>("color"), lote = b.Field<string>("lote") } into leftJoin
                            from c in leftJoin.DefaultIfEmpty()
                            where c == null || a.Field<DateTime>("fecha") >= c.Field<DateTime>("fecha")
                            select new
                            {
                                articulo = a.Field<string>("articulo"),
                                talla = a.Field<string>("talla"),
                                color = a.Field<string>("color"),
                                lote = a.Field<string>("lote"),
                                almacen = a.Field<string>("almacen"),
                                fecha = a.Field<DateTime>("fecha"),
                                unidades = a.Field<decimal>("unidades"),
                                peso = a.Field<decimal>("peso"),
                                caducidad = a.Field<DateTime?>("caducidad"),
                                coste = a.Field<decimal>("coste")
                            }).ToList().__CopyToDataTable();
            #endregion

            DataTable tdtNuevos;
            #region SQLJOIN
            // Anti-join: keeps only initial-stock rows whose key has no regularisation row at any
            // date.
            tdtNuevos = (
                            from a in tdtInicial.AsEnumerable()
                            join b in tdtRegulari.AsEnumerable() on new { almacen = a.Field<string>("almacen"), articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color"), lote = a.Field<string>("lote") } equals new { almacen = b.Field<string>("almacen"), articulo = b.Field<string>("articulo"), talla = b.Field<string>("talla"), color = b.Field<string>("color"), lote = b.Field<string>("lote") } into leftJoin
                            from c in leftJoin.DefaultIfEmpty()
                            where c == null
                            select new
                            {
                                articulo = a.Field<string>("articulo"),
                                talla = a.Field<string>("talla"),
                                color = a.Field<string>("color"),
                                lote = a.Field<string>("lote"),
                                almacen = a.Field<string>("almacen"),
                                fecha = a.Field<DateTime>("fecha"),
                                unidades = a.Field<decimal>("unidades"),
                                peso = a.Field<decimal>("peso"),
                                caducidad = a.Field<DateTime?>("caducidad"),
                                coste = a.Field<decimal>("coste")
                            }).ToList().__CopyToDataTable();
            #endregion

            // tdtNuevos is projected in the same column order as tdtResultado before the two are
            // united.
            DBfunctions.SQLUnionDatatable(ref tdtResultado, tdtNuevos);
            return tdtResultado;
        }

        /// <summary>
        /// Returns only the column layout. The appended 1=2 makes the WHERE false, so no rows come
        /// back, but the columns match the other stock queries and coste is typed by its literal as
        /// a decimal with six places. tcWhere is placed after the company filter, so it is expected
        /// to be empty or to start with its own AND.
        /// </summary>
        private DataTable _Stocklote_Estructura(string tcWhere)
        {
            string lcSQLComando;
            DataTable lcTable = new DataTable();

            lcSQLComando = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, lt.unidades, lt.peso, lt.caducidad, 0000000000.000000 as coste ";
            tcWhere += " AND 1=2 ";
            lcSQLComando = lcSQLComando + string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") + " {2} ", DB.SQLDatabase("LOTES", "ltalbco"), DB.SQLDatabase("GESTION", "ARTICULO"), tcWhere);

            lcSQLComando = lcSQLComando + " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";

            DB.SQLExec(lcSQLComando, ref lcTable, 0);

            return lcTable;
        }

        /// <summary>
        /// Reads initial-stock lot rows within the period and collapses them to one row per key:
        /// units and weight are summed, and fecha and caducidad take their latest values. For
        /// example, 5 units on 1 Jan and 3 units on 1 Feb give 8 units dated 1 Feb.
        /// </summary>
        private DataTable _Stocklote_Ltstini(string tcWhere)
        {
            string lcSQLComando;
            DataTable lcTable = new DataTable();

            lcSQLComando = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, MAX(lt.fecha) AS fecha, ";
            lcSQLComando += "SUM(lt.Unidades) AS unidades, SUM(lt.peso) AS peso, MAX(lt.caducidad) AS caducidad, 0000000000.000000 as coste ";
            lcSQLComando += string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") + " {2} ", DB.SQLDatabase("LOTES", "ltstini"), DB.SQLDatabase("GESTION", "ARTICULO"), tcWhere);
            // Convert.ToDateTime throws if the global variable cannot be read as a date, and turns
            // null into DateTime.MinValue.
            lcSQLComando += " AND lt.fecha >= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")));
            lcSQLComando += " AND lt.fecha <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));

            lcSQLComando += " GROUP BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";

            DB.SQLExec(lcSQLComando, ref lcTable, 0);
            return lcTable;
        }

        /// <summary>
        /// Returns, per key, the regularisation state at its latest date within the period. Earlier
        /// regularisations are discarded, and rows sharing that latest date are summed.
        /// </summary>
        private DataTable _Stocklote_Ltregul(string tcWhere)
        {
            string lcSQLComando;
            DataTable tdtRegul = new DataTable();

            DataTable lcTableLote = new DataTable();
            DataTable lcTableLote_tmp = new DataTable();

            // First query: every regularisation row in the period, ungrouped.
            lcSQLComando = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen,lt.fecha, ";
            lcSQLComando += "lt.Unidades AS unidades, lt.peso AS peso, lt.caducidad, 0000000000.000000 as coste";

            lcSQLComando += string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") + " {2} ", DB.SQLDatabase("LOTES", "ltregul"), DB.SQLDatabase("GESTION", "ARTICULO"), tcWhere);
            lcSQLComando += " AND lt.fecha >= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")));
            lcSQLComando += " AND lt.fecha <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));

            DB.SQLExec(lcSQLComando, ref lcTableLote, 0);

            // Second query: the latest fecha per key. The MAX around the key columns only names
            // them, since each group holds a single value for each.
            lcSQLComando = " SELECT MAX(lt.articulo) as articulo, MAX(lt.talla) as talla, MAX(lt.color) as color, MAX(lt.lote) as lote,lt.almacen, MAX(lt.fecha) as fecha ";

            lcSQLComando += string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") + " {2} ", DB.SQLDatabase("LOTES", "ltregul"), DB.SQLDatabase("GESTION", "ARTICULO"), tcWhere);
            lcSQLComando += " AND lt.fecha >= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")));
            lcSQLComando += " AND lt.fecha <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));

            lcSQLComando += " GROUP BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";

            DB.SQLExec(lcSQLComando, ref lcTableLote_tmp, 0);

            #region SQLJOIN


            // The inner join on key plus fecha keeps only rows dated at their key's latest date,
            // and regrouping then sums them. For example, 10 units on 1 Mar and 4 + 2 units on 5
            // Mar give 6 units dated 5 Mar. coste stays 0 because every source row carries the
            // zero literal.
            tdtRegul = (from a in lcTableLote.AsEnumerable()
                        join b in lcTableLote_tmp.AsEnumerable() on new { almacen = a.Field<string>("almacen"), articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color"), lote = a.Field<string>("lote"), fecha = a.Field<DateTime>("fecha") } equals new { almacen = b.Field<string>("almacen"), articulo = b.Field<string>("articulo"), talla = b.Field<string>("talla"), color = b.Field<string>("color"), lote = b.Field<string>("lote"), fecha = b.Field<DateTime>("fecha") }
                        group a by new { almacen = a.Field<string>("almacen"), articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color"), lote = a.Field<string>("lote") } into g
                        select new
                        {

                            articulo = g.Key.articulo,
                            talla = g.Key.talla,
                            color = g.Key.color,
                            lote = g.Key.lote,
                            almacen = g.Key.almacen,
                            fecha = g.Max(x => x.Field<DateTime>("fecha")),
                            caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                            unidades = g.Sum(x => x.Field<decimal>("unidades")),
                            peso = g.Sum(x => x.Field<decimal>("peso")),
                            coste = g.Max(x => x.Field<decimal>("coste"))

                        }).ToList().__CopyToDataTable();
            #endregion
            return tdtRegul;
            
        }

        /// <summary>
        /// Reads purchase delivery-note lot rows in the period, one row per lot line without
        /// grouping, each joined to its delivery-note line in D_ALBCOM.
        /// </summary>
        private DataTable _Stocklote_Ltalbco(string tcWhere)
        {
            string lcSQLComando;
            DataTable lcTable = new DataTable();

            lcSQLComando = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, ";
            // Units are doubled when all of these hold: the units are positive, d.doc is 3, lt.asi
            // is not empty, and the linked ltdepco row is dated on or before _dDataFin. For
            // example, 5 units become 10. Without a linked ltdepco row, lt2.fecha is NULL, the
            // comparison is not true, and the units stay as stored.
            lcSQLComando += " lt.Unidades + (CASE WHEN lt.unidades>0 and d.doc=3 and lt.asi != '' AND lt2.fecha <= " + DB.SQLString(this._dDataFin) + " THEN lt.unidades ELSE 0000000000.000000 END) AS unidades, ";
            // Weight gets the same test against its own sign, so a line can double its weight
            // without doubling its units, or the reverse.
            lcSQLComando += " lt.peso + (CASE WHEN lt.peso>0 and d.doc=3 and lt.asi != '' AND lt2.fecha <= " + DB.SQLString(this._dDataFin) + " THEN lt.peso ELSE 0000000000.000000 END) AS peso, ";
            lcSQLComando += " lt.caducidad, 0000000000.000000 as coste ";



            lcSQLComando += " FROM " + DB.SQLDatabase("LOTES", "ltalbco");
            lcSQLComando += " lt INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 ";

            lcSQLComando += " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.proveedor=d.proveedor and lt.linia=d.linia ";
            // LEFT JOIN, so lines with no ltdepco row are still returned; the d.DOC = 3 condition
            // in the ON clause only limits which rows match.
            lcSQLComando += " LEFT JOIN " + DB.SQLDatabase("LOTES", "ltdepco") + " lt2 ON lt.ASI = lt2.ASI AND lt.EMPRESA = lt2.EMPRESA and d.DOC_NUM = lt2.NUMERO and d.DOC = 3 and d.DOC_LIN = lt2.LINIA ";
            // tcWhere is joined here with no separator, unlike the other queries, so it must start
            // with its own space and connector.
            lcSQLComando += " WHERE " + _EmpStock("lt.Empresa") + tcWhere + "";

            // The period bounds apply to the lot's own fecha, while _dDataFin above only decides
            // the doubling.
            lcSQLComando += " AND lt.fecha >= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")));
            lcSQLComando += " AND lt.fecha <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));


            lcSQLComando += " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";

            DB.SQLExec(lcSQLComando, ref lcTable, 0);
            return lcTable;
        }
    }
}
