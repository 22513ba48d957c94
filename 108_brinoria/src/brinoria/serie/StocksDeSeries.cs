/*
 * Works out which serial numbers are in stock, per warehouse, article, size, colour and serial,
 * for articles whose ARTICULO.stock is 0. It runs one SQL query per kind of document and counts
 * each serial row as plus or minus one unit. _StockSerie chooses the source queries from the
 * valuation type and merges their rows with _StockSerie_Acumular. It then drops movements dated
 * before the serial's inventory row with _StockSerie_Revisar_Stock, adds the inventory rows back,
 * and collapses everything with _StockSerie_Ordenar. Apart from _StockSerie_Montajes, each
 * document query starts its WHERE clause with the company condition from _EmpStock and appends the
 * caller's filter text directly after it. Most _InventaSeries_* methods run similar queries
 * against a chosen fiscal year through DB.SQLExecEjer and return almacen first with no date.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.listados;
using brinoria.listados.Clases;
using velnetor;
using System;
using System.Data;
using System.Linq;

namespace brinoria.serie
{
    /// <summary>
    /// The class has no fields. Each method builds its SQL from its arguments and from global
    /// variables read through EW_GLOBAL, so an instance carries nothing from one call to the next.
    /// </summary>
    public class StocksDeSeries
    {
        /// <summary>
        /// Returns one row per warehouse, article, size, colour and serial whose signed units add
        /// up to more than zero, with unidades set to 1 and fecha set to the latest date seen for
        /// that key. tcWhere is spliced verbatim after the company condition of each query, so it
        /// must be empty or begin with a connector such as " AND ". tdFecha only restricts the two
        /// deposit-transfer queries to linked documents dated after it.
        /// </summary>
        public DataTable _StockSerie(string tcWhere, Stock.TipoValoracion teValoracion = Stock.TipoValoracion.IncluyendoDepositos, DateTime? tdFecha = null)
        {
            // This stays null until the first table with rows is accumulated. _StockSerie_Acumular
            // then takes that table as its starting point instead of merging into an existing one.
            DataTable tdtStockSerieTodo = null;

            // Every source starts as an empty table so each switch branch can leave any of them
            // unfilled. _StockSerie_Acumular skips tables that have no rows, so the unused sources
            // add nothing.
            DataTable tdtStockiniser = new DataTable();
            DataTable tdtRegulariser = new DataTable();
            // This holds the initial stock and the regularisations merged by
            // _StockSerie_Unir_Inventarios. It is kept out of the first accumulation and used as
            // the date cut-off in _StockSerie_Revisar_Stock, and only afterwards is it added to
            // the result.
            DataTable tdtInventaris = new DataTable();
            DataTable tdtComser = new DataTable();
            DataTable tdtReguser = new DataTable();
            DataTable tdtVenser = new DataTable();
            DataTable tdtTraspser_salidas = new DataTable();
            DataTable tdtTraspser_entradas = new DataTable();
            DataTable tdtProdser = new DataTable();
            DataTable tdtProduser = new DataTable();
            DataTable tdtTransser = new DataTable();
            DataTable tdtTranser = new DataTable();
            DataTable tdtDepser = new DataTable();
            DataTable tdtDepser_Trasp = new DataTable();
            DataTable tdtDepcser = new DataTable();
            DataTable tdtDepcser_Trasp = new DataTable();
            DataTable tdtFormacionServicio = new DataTable();

            // DepositosVenta reads only the c_albdep deposit rows and DepositosCompra reads only
            // the c_depcom rows. SinDepositos reads everything except deposits. Any other value,
            // including the default IncluyendoDepositos, reads every source.
            switch (teValoracion)
            {
                case Stock.TipoValoracion.DepositosVenta:
                    // Passing false makes a positive deposit quantity count +1 in this mode. The
                    // default branch passes true, so there the same line counts -1.
                    tdtDepser = _StockSerie_Depser(tcWhere, false);
                    // With false, a positive doc_unid on the linked sale line counts +1, which is
                    // again the reverse of the default branch.
                    tdtDepser_Trasp = _StockSerie_Depser_Trasp(tcWhere, false, tdFecha);
                    break;

                case Stock.TipoValoracion.DepositosCompra:
                    // The c_depcom queries take no sign switch, so they return the same rows here
                    // as in the default branch. Only the c_albdep queries change sign between
                    // modes.
                    tdtDepcser = _StockSerie_Depcser(tcWhere);
                    tdtDepcser_Trasp = _StockSerie_Depcser_Trasp(tcWhere, tdFecha);
                    break;

                // This mode loads the inventories and every ordinary movement. tdtDepser,
                // tdtDepser_Trasp, tdtDepcser and tdtDepcser_Trasp stay as empty tables.
                case Stock.TipoValoracion.SinDepositos:
                    tdtStockiniser = _StockSerie_Stockinser(tcWhere);
                    tdtRegulariser = _StockSerie_Regulariser(tcWhere);
                    // This must come after both inventory queries because it merges their two
                    // results.
                    tdtInventaris = _StockSerie_Unir_Inventarios(tdtStockiniser, tdtRegulariser);
                    tdtComser = _StockSerie_Comser(tcWhere);
                    tdtReguser = _StockSerie_Reguser(tcWhere);
                    tdtVenser = _StockSerie_Venser(tcWhere);
                    tdtTraspser_salidas = _StockSerie_Traspser_Salidas(tcWhere);
                    tdtTraspser_entradas = _StockSerie_Traspser_Entradas(tcWhere);
                    tdtProdser = _StockSerie_Prodser(tcWhere);
                    tdtProduser = _StockSerie_Produser(tcWhere);
                    tdtTransser = _StockSerie_Transser(tcWhere);
                    tdtTranser = _StockSerie_Transer(tcWhere);
                    tdtFormacionServicio = _StockSerie_Montajes(tcWhere);
                    break;

                // This branch runs the same ordinary queries as SinDepositos and then adds all
                // four deposit sources.
                default:
                    tdtStockiniser = _StockSerie_Stockinser(tcWhere);
                    tdtRegulariser = _StockSerie_Regulariser(tcWhere);
                    tdtInventaris = _StockSerie_Unir_Inventarios(tdtStockiniser, tdtRegulariser);
                    tdtComser = _StockSerie_Comser(tcWhere);
                    tdtReguser = _StockSerie_Reguser(tcWhere);
                    tdtVenser = _StockSerie_Venser(tcWhere);
                    tdtTraspser_salidas = _StockSerie_Traspser_Salidas(tcWhere);
                    tdtTraspser_entradas = _StockSerie_Traspser_Entradas(tcWhere);
                    tdtProdser = _StockSerie_Prodser(tcWhere);
                    tdtProduser = _StockSerie_Produser(tcWhere);
                    tdtTransser = _StockSerie_Transser(tcWhere);
                    tdtTranser = _StockSerie_Transer(tcWhere);
                    tdtFormacionServicio = _StockSerie_Montajes(tcWhere);
                    tdtDepser = _StockSerie_Depser(tcWhere);
                    // true here means a positive quantity on the linked sale line subtracts one
                    // unit from the serial.
                    tdtDepser_Trasp = _StockSerie_Depser_Trasp(tcWhere, true, tdFecha);
                    tdtDepcser = _StockSerie_Depcser(tcWhere);
                    tdtDepcser_Trasp = _StockSerie_Depcser_Trasp(tcWhere, tdFecha);
                    break;
            }

            // Only movements are accumulated at this point. The inventory rows are held back so
            // that their dates can first trim older movements. Each call re-sorts the combined
            // table, so the order of these calls does not set the final row order.
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtComser);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtReguser);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtVenser);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtTraspser_salidas);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtTraspser_entradas);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtProdser);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtProduser);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtTransser);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtTranser);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtFormacionServicio);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtDepcser);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtDepcser_Trasp);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtDepser);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtDepser_Trasp);

            // This keeps only movements dated on or after the inventory date of the same key. When
            // nothing was accumulated it returns null, and the later _StockSerie_Acumular call
            // ignores a null table.
            DataTable tdtTransferenciasNegativas = _StockSerie_Revisar_Stock(ref tdtStockSerieTodo, tdtInventaris);
            // The untrimmed movements are thrown away here. The table is reset to an empty one
            // with the same seven columns, so the result is rebuilt from the inventories plus the
            // trimmed movements only.
            tdtStockSerieTodo = _StockSerie_Estructura(tcWhere);
            // In the two deposit-only modes tdtInventaris is an empty table, so this call adds
            // nothing.
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtInventaris);
            _StockSerie_Acumular(ref tdtStockSerieTodo, tdtTransferenciasNegativas);
            // Before this call the table can hold several signed rows for the same serial.
            // _StockSerie_Ordenar nets them and keeps only keys whose total is positive.
            _StockSerie_Ordenar(ref tdtStockSerieTodo);
            return tdtStockSerieTodo;
        }

        /// <summary>
        /// Runs the purchase query with an extra condition that can never be true. It therefore
        /// returns no rows, but it has the same columns in the same order as the movement queries.
        /// The caller's tcWhere is still executed, so it must be valid SQL here too.
        /// </summary>
        private DataTable _StockSerie_Estructura(string tcWhere)
        {
            var lcQuery = string.Empty;

            var dtStockEstructuraInicial = new DataTable();

            // 1=2 is false for every row, so the database returns only the column layout.
            tcWhere += " AND 1=2 ";

            // The column order articulo, talla, color, serie, almacen, fecha, unidades matches
            // every other private query and the LINQ projections. That matching order is what lets
            // the tables be merged.
            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                      " FROM " + DB.SQLDatabase("GESTION", "c_albcom") + " c " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albcom") + " d ON c.empresa = d.empresa AND c.proveedor = d.proveedor AND c.numero = d.numero " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "comser") + " s ON d.empresa = s.empresa AND d.proveedor = s.proveedor AND d.numero = s.albaran AND d.linia = s.linea " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                      " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                      " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtStockEstructuraInicial);

            return dtStockEstructuraInicial;
        }

        /// <summary>
        /// Reads purchase delivery lines that have serials. A positive line quantity counts +1 and
        /// zero or a negative quantity counts -1. Serials are matched on company, supplier,
        /// delivery number and line, so each serial row of a line gives one result row whatever the
        /// line's quantity is.
        /// </summary>
        private DataTable _StockSerie_Comser(string tcWhere)
        {
            var lcQuery = string.Empty;
            var dtComser = new DataTable();

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_albcom") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albcom") + " d ON c.empresa = d.empresa AND c.proveedor = d.proveedor AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "comser") + " s ON d.empresa = s.empresa AND d.proveedor = s.proveedor AND d.numero = s.albaran AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtComser);

            return dtComser;
        }

        /// <summary>
        /// Reads sale delivery lines that have serials, with the sign reversed from purchases. A
        /// negative quantity counts +1 and any other quantity counts -1, so a sale line of 3 units
        /// with one serial gives a single -1 row.
        /// </summary>
        private DataTable _StockSerie_Venser(string tcWhere)
        {
            var lcQuery = string.Empty;
            var dtVenser = new DataTable();

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.unidades<0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_albven") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albven") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "venser") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.letra = s.letra AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtVenser);

            return dtVenser;
        }

        /// <summary>
        /// Reads c_albare/d_albare document lines whose serials are in reguser. The sign follows
        /// the sales rule: a negative quantity counts +1 and any other quantity counts -1.
        /// </summary>
        private DataTable _StockSerie_Reguser(string tcWhere)
        {
            var dtReguser = new DataTable();
            string lcQuery = string.Empty;

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.unidades<0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_albare") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albare") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "reguser") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtReguser);

            return dtReguser;
        }

        /// <summary>
        /// This is the receiving side of a transfer. The destination warehouse almdest is returned
        /// as almacen, and a positive quantity counts +1 there.
        /// </summary>
        private DataTable _StockSerie_Traspser_Entradas(string tcWhere)
        {
            var lcQuery = string.Empty;
            var dtTraspser_entradas = new DataTable();

            // Every occurrence of "almacen" in the filter is rewritten case-sensitively. For
            // example, " AND c.almacen='01'" becomes " AND c.almdest='01'", which selects
            // transfers into that warehouse.
            tcWhere = tcWhere.Replace("almacen", "almdest");

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almdest as almacen, c.fecha, (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_albatr") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albatr") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "traspser") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " ORDER BY c.almdest, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtTraspser_entradas);

            return dtTraspser_entradas;
        }

        /// <summary>
        /// This is the sending side of a transfer and mirrors _StockSerie_Traspser_Entradas. For
        /// example, a transfer line of +1 from warehouse A to B gives -1 for the serial in A and +1
        /// in B.
        /// </summary>
        private DataTable _StockSerie_Traspser_Salidas(string tcWhere)
        {
            var lcQuery = string.Empty;
            var dtTraspser_salidas = new DataTable();

            // Rewriting the filter to almorig means a warehouse filter selects transfers leaving
            // that warehouse.
            tcWhere = tcWhere.Replace("almacen", "almorig");

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almorig as almacen, c.fecha, (CASE WHEN d.unidades<0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_albatr") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albatr") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "traspser") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " ORDER BY c.almorig, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtTraspser_salidas);

            return dtTraspser_salidas;
        }

        /// <summary>
        /// Reads c_depcom/d_depcom lines whose serial row has traspaso = 0, and a positive quantity
        /// counts +1. Rows with traspaso = 1 are read by _StockSerie_Depcser_Trasp instead, so each
        /// serial row is read by one of the two and never by both.
        /// </summary>
        private DataTable _StockSerie_Depcser(string tcWhere)
        {
            var dttDepcser = new DataTable();
            string lcQuery = string.Empty;

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_depcom") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_depcom") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "depcser") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " AND s.traspaso = 0 " +
                                " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dttDepcser);

            return dttDepcser;
        }

        /// <summary>
        /// Reads serials of c_depcom lines marked traspaso = 1. They are joined to d_albcom lines
        /// whose doc is 3 and whose doc_num, doc_lin and supplier point back at the deposit line.
        /// The sign comes from that delivery line's doc_unid. If several delivery lines point at
        /// one deposit line, each serial appears once per delivery line.
        /// </summary>
        private DataTable _StockSerie_Depcser_Trasp(string tcWhere, DateTime? tdFecha = null)
        {
            var lcQuery = string.Empty;
            var dttDepcser = new DataTable();

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN b.doc_unid>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            lcQuery += " FROM " + DB.SQLDatabase("GESTION", "c_depcom") + " c ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "d_depcom") + " d ON c.empresa = d.empresa AND c.numero = d.numero ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albcom") + " b ON d.empresa = b.empresa AND d.numero = b.doc_num AND d.proveedor = b.proveedor AND d.linia = b.doc_lin AND b.doc = 3 ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "depcser") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 ";
            // When tdFecha is set, only delivery lines dated strictly after it are read. The rows
            // still carry the deposit header's almacen and fecha, not those of the delivery.
            lcQuery += " WHERE " + _EmpStock("c.Empresa") + tcWhere + (tdFecha.HasValue ? " AND b.fecha > " + DB.SQLString(tdFecha) : "") + " ";
            lcQuery += " AND s.traspaso = 1 ";
            lcQuery += " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dttDepcser);

            return dttDepcser;
        }

        /// <summary>
        /// Reads c_albdep/d_albdep lines whose depser serial row has traspaso = 0. With tlNegativo
        /// true a negative quantity counts +1 and any other quantity counts -1; false swaps the two
        /// cases.
        /// </summary>
        private DataTable _StockSerie_Depser(string tcWhere, bool tlNegativo = true)
        {
            var dttDepser = new DataTable();
            string lcQuery = string.Empty;
            string lcNegativo = string.Empty;

            // The CASE text is chosen in C# and spliced into the SELECT, so both sign rules share
            // one query.
            if (tlNegativo)
            {
                lcNegativo = " (CASE WHEN d.unidades<0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }
            else
            {
                lcNegativo = " (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, " + lcNegativo +
                               " FROM " + DB.SQLDatabase("GESTION", "c_albdep") + " c " +
                               " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albdep") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                               " INNER JOIN " + DB.SQLDatabase("GESTION", "depser") + " s ON d.empresa = s.empresa AND d.numero = s.deposito AND c.letra = d.letra AND d.linia = s.linea " +
                               " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                               " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                               " AND s.traspaso = 0 " +
                               " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dttDepser);
            return dttDepser;
        }

        /// <summary>
        /// Reads serials of c_albdep lines marked traspaso = 1, joined to d_albven lines whose doc
        /// is 2. The join matches when the deposit number and letter, combined with +, equal
        /// b.doc_num and the line matches doc_lin. The sign comes from b.doc_unid and follows
        /// tlNegativo as in _StockSerie_Depser.
        /// </summary>
        private DataTable _StockSerie_Depser_Trasp(string tcWhere, bool tlNegativo = true, DateTime? tdFecha = null)
        {
            var lcQuery = string.Empty;
            var dtDepcser = new DataTable();

            string lcNegativo = string.Empty;

            if (tlNegativo)
            {
                lcNegativo = " (CASE WHEN b.doc_unid<0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }
            else
            {
                lcNegativo = " (CASE WHEN b.doc_unid>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, " + lcNegativo;

            lcQuery += " FROM " + DB.SQLDatabase("GESTION", "c_albdep") + " c ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albdep") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "d_albven") + " b ON d.empresa = b.empresa AND d.numero+d.letra = b.doc_num AND d.linia = b.doc_lin  AND b.doc = 2 ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "depser") + " s ON d.empresa = s.empresa AND d.numero = s.deposito AND c.letra = d.letra AND d.linia = s.linea ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 ";
            // The optional date bound applies to the linked sale line's fecha, not to the deposit
            // header's fecha.
            lcQuery += " WHERE " + _EmpStock("c.Empresa") + tcWhere + (tdFecha.HasValue ? " AND b.fecha > " + DB.SQLString(tdFecha) : "") + " ";
            lcQuery += " AND s.traspaso = 1 ";
            lcQuery += " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtDepcser);

            return dtDepcser;
        }

        /// <summary>
        /// Reads production orders. c_prod is joined to itself, so article, size, colour and
        /// entrada all come from the header row. Serials in produserc are matched by order number
        /// alone, and entrada &gt; 0 counts +1.
        /// </summary>
        private DataTable _StockSerie_Prodser(string tcWhere)
        {
            var dtProdser = new DataTable();
            string lcQuery = string.Empty;

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.entrada>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_prod") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "c_prod") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "produserc") + " s ON d.empresa = s.empresa AND d.numero = s.albaran " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtProdser);

            return dtProdser;
        }

        /// <summary>
        /// Reads d_prod lines of production orders with serials matched per line. A negative salida
        /// counts +1 and any other salida counts -1, so a line with positive salida removes its
        /// serial from the header's warehouse.
        /// </summary>
        private DataTable _StockSerie_Produser(string tcWhere)
        {
            var dtProduser = new DataTable();
            string lcQuery = string.Empty;

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.salida<0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_prod") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_prod") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "produser") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linea = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtProduser);

            return dtProduser;
        }

        /// <summary>
        /// Transformation outputs. Article data comes from the c_trans lines, and serials are
        /// matched by document number and article, as TRANSSER has no line. A negative salida
        /// counts +1, any other salida -1.
        /// </summary>
        private DataTable _StockSerie_Transser(string tcWhere)
        {
            var dtTransser = new DataTable();
            string lcQuery = string.Empty;

            // Because serials are matched on article rather than line, a document with several
            // rows for the same article pairs every one of those rows with every serial of that
            // article.
            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.salida<0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_trans") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "c_trans") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.linia = d.linia " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "transser") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.articulo = s.articulo " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtTransser);

            return dtTransser;
        }

        /// <summary>
        /// Reads d_trans lines whose transer serials are matched per line. A positive entrada
        /// counts +1 and any other entrada counts -1, and the warehouse comes from the c_trans
        /// header.
        /// </summary>
        private DataTable _StockSerie_Transer(string tcWhere)
        {
            var dtTranser = new DataTable();
            string lcQuery = string.Empty;

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.entrada>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "c_trans") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "d_trans") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "transer") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linea = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtTranser);

            return dtTranser;
        }

        /// <summary>
        /// Reads initial stock rows inside the current period. stockini is joined to itself, and
        /// inicialser serials are matched only by warehouse and article with deposito = 0. A serial
        /// with baja = 0 counts +1 and any other baja counts -1. Since the serial join ignores date
        /// and line, every stock line of an article in a warehouse pairs with every serial of that
        /// article there.
        /// </summary>
        private DataTable _StockSerie_Stockinser(string tcWhere)
        {
            var dtInicialser = new DataTable();
            string lcQuery = string.Empty;

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN s.baja = 0 THEN 1.00 ELSE -1.00 END) AS unidades " + Environment.NewLine;
            lcQuery += " FROM " + DB.SQLDatabase("GESTION", "stockini") + " c " + Environment.NewLine;
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "stockini") + " d ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia AND c.articulo = d.articulo " + Environment.NewLine;
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "inicialser") + " s ON d.almacen = s.almacen AND d.articulo = s.articulo and s.deposito = 0 " + Environment.NewLine;
            lcQuery += " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " + Environment.NewLine;
            lcQuery += " WHERE " + _EmpStock("c.Empresa") + tcWhere;
            // Both period bounds are inclusive and come from the globals wd_periodoini and
            // wd_periodofin.
            lcQuery += " AND c.fecha >= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")));
            lcQuery += " AND c.fecha <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) + Environment.NewLine;
            lcQuery += " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dtInicialser);

            return dtInicialser;
        }

        /// <summary>
        /// Returns one row per warehouse, article, size, colour and serial. Each row holds the
        /// summed units of the period's regularisation rows that fall on that key's most recent
        /// regularisation date. The first query gathers the period rows, and the second finds the
        /// latest date per key across all regularisations.
        /// </summary>
        private DataTable _StockSerie_Regulariser(string tcWhere)
        {
            var dttTransferencias = new DataTable();
            var dttTransferenciasNegativas = new DataTable();

            var lcQuery = string.Empty;
            // Serials with baja = 0 take their sign from the regularisation quantity. The UNION
            // ALL part adds serials with baja = 1 at 0 units, so such a serial still shows up with
            // a date and a net of zero.
            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                               " FROM " + DB.SQLDatabase("GESTION", "regulari") + " c " +
                               " INNER JOIN " + DB.SQLDatabase("GESTION", "regulari") + " d ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia AND c.documento = d.documento " +
                               " INNER JOIN " + DB.SQLDatabase("GESTION", "regulariser") + " s ON d.empresa = s.empresa AND d.almacen = s.almacen AND d.fecha = s.fecha AND d.linia = s.linea AND d.documento = s.documento and s.baja = 0 " +
                               " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                               " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                               " AND c.fecha >= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                               " AND c.fecha <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));

            lcQuery += " UNION ALL " +
                       " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, 0.00 AS unidades " +
                                " FROM " + DB.SQLDatabase("GESTION", "regulari") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "regulari") + " d ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia AND c.documento = d.documento " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "regulariser") + " s ON d.empresa = s.empresa AND d.almacen = s.almacen AND d.fecha = s.fecha AND d.linia = s.linea AND d.documento = s.documento and s.baja = 1 " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                                " AND c.fecha >= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND c.fecha <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));

            DB.SQLExec(lcQuery, ref dttTransferencias);

            // This query finds the latest regularisation date per key over every date and both
            // baja values, because it has neither the period bounds nor the baja filter. The MAX
            // on the grouped key columns simply returns the group's own value.
            lcQuery = " SELECT MAX(d.articulo) as articulo, MAX(d.talla) as talla, MAX(d.color) as color, MAX(s.serie) as serie, c.almacen, MAX(c.fecha) as fecha " +
                      " FROM " + DB.SQLDatabase("GESTION", "regulari") + " c " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "regulari") + " d ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia AND c.documento = d.documento " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "regulariser") + " s ON d.empresa = s.empresa AND d.almacen = s.almacen AND d.fecha = s.fecha AND d.linia = s.linea AND d.documento = s.documento " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                      " WHERE " + _EmpStock("c.Empresa") + tcWhere +
                      " GROUP BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExec(lcQuery, ref dttTransferenciasNegativas);

            // The inner join on the five key columns plus fecha keeps only the period rows that
            // fall on a key's latest date. Example: +1 on day 10 and a baja row of 0 on day 20
            // leave only the day-20 row, so the serial ends with 0 units. A serial whose latest
            // regularisation lies outside the period is dropped entirely.
            return dttTransferencias
                .AsEnumerable()
                .Join(dttTransferenciasNegativas.AsEnumerable(),
                        td => new { almacen = td.Field<string>("almacen"), articulo = td.Field<string>("articulo"), talla = td.Field<string>("talla"), color = td.Field<string>("color"), serie = td.Field<string>("serie"), fecha = td.Field<DateTime>("fecha") },
                        tdn => new { almacen = tdn.Field<string>("almacen"), articulo = tdn.Field<string>("articulo"), talla = tdn.Field<string>("talla"), color = tdn.Field<string>("color"), serie = tdn.Field<string>("serie"), fecha = tdn.Field<DateTime>("fecha") }, (a, b) => new { a, b })
                .GroupBy(k => new { almacen = k.a.Field<string>("almacen"), articulo = k.a.Field<string>("articulo"), talla = k.a.Field<string>("talla"), color = k.a.Field<string>("color"), serie = k.a.Field<string>("serie") }, tdt_so => tdt_so.a)
                .Select(g => new { articulo = g.Key.articulo, talla = g.Key.talla, color = g.Key.color, serie = g.Key.serie, almacen = g.Key.almacen, fecha = g.Max(x => x.Field<DateTime>("fecha")), unidades = g.Sum(x => x.Field<decimal>("unidades")) })
                .__CopyToDataTable();
        }

        /// <summary>
        /// Reads assembled models from COMUNES modelo. Each model assembled in the period gives +1
        /// with its code as serial, its montaje date as fecha and its own warehouse. The joins to
        /// modelo and costemod repeat a model once per matching costemod row; _StockSerie_Ordenar
        /// later nets those repeats into a single unit. The company filter uses
        /// EW_GLOBAL._Consolida on c.stockemp instead of _EmpStock.
        /// </summary>
        private DataTable _StockSerie_Montajes(string tcWhere)
        {
            var dttFormacionServicio = new DataTable();
            string lcQuery = string.Empty;

            // Every "fecha" in the filter becomes "montaje", so a date filter on c.fecha applies
            // to the assembly date c.montaje instead.
            tcWhere = tcWhere.Replace("fecha", "montaje");

            lcQuery = " SELECT c.articulo, c.talla, c.color, c.codigo as serie, c.almacen, c.montaje as fecha, 1.00 AS unidades " +
                                " From " + DB.SQLDatabase("COMUNES", "modelo") + " c " +
                                " INNER JOIN " + DB.SQLDatabase("COMUNES", "modelo") + " d ON c.codigo = d.codigo " +
                                " INNER JOIN " + DB.SQLDatabase("COMUNES", "costemod") + " S ON S.modelo = C.codigo " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO = A.CODIGO AND a.stock = 0 " +
                                " WHERE " + EW_GLOBAL._Consolida("c.stockemp", false, false, "") + tcWhere +
                                " AND c.montaje >= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND c.montaje <= " + DB.SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) +
                                " ORDER BY c.almacen, c.articulo, c.talla, c.color, c.codigo ";

            DB.SQLExec(lcQuery, ref dttFormacionServicio);

            return dttFormacionServicio;
        }

        /// <summary>
        /// Appends tdtDataTable2 to tdtDataTable1 and re-sorts by warehouse, article and serial
        /// only; talla and color are not part of that sort. A null or empty source leaves the
        /// target unchanged. A null target first takes the source table and is then replaced, as in
        /// the union case, by a sorted copy from DefaultView.ToTable().
        /// </summary>
        private void _StockSerie_Acumular(ref DataTable tdtDataTable1, DataTable tdtDataTable2)
        {
            bool tlActualizarOrden = false;

            if (tdtDataTable2 != null && tdtDataTable2.Rows.Count > 0)
            {
                if (tdtDataTable1 == null)
                {
                    // The target now refers to the caller's source table, but the sort below
                    // replaces it with a new table.
                    tdtDataTable1 = tdtDataTable2;
                    tlActualizarOrden = true;
                }
                else if (tdtDataTable2.Rows.Count > 0)
                {
                    // DBfunctions.SQLUnionDatatable combines the rows through the ref parameter,
                    // so tdtDataTable1 may come back as a different table.
                    DBfunctions.SQLUnionDatatable(ref tdtDataTable1, tdtDataTable2);
                    tlActualizarOrden = true;
                }

                if (tlActualizarOrden)
                {
                    // Setting Sort only orders the view. ToTable turns that view into a new table
                    // so the rows are really stored in that order.
                    tdtDataTable1.DefaultView.Sort = "almacen ASC, articulo ASC, serie ASC ";
                    tdtDataTable1 = tdtDataTable1.DefaultView.ToTable();
                }
            }
        }

        /// <summary>
        /// Nets the signed rows per warehouse, article, size, colour and serial, and keeps a key
        /// only when its total is above zero. Example: bought +1, sold -1 and returned +1 total 1,
        /// so the serial is kept. Bought +1 and sold -1 total 0, so it is dropped. Two +1 rows
        /// still give a single row with unidades 1. A null table is left as null.
        /// </summary>
        private void _StockSerie_Ordenar(ref DataTable tdtDataTable1)
        {
            if (tdtDataTable1 == null)
                return;

            // fecha becomes the latest date of any row in the group, including rows that were
            // negative.
            DataTable agrupados = tdtDataTable1
                        .AsEnumerable()
                        .GroupBy(item => new
                        {
                            almacen = item.Field<string>("almacen"),
                            articulo = item.Field<string>("articulo"),
                            talla = item.Field<string>("talla"),
                            color = item.Field<string>("color"),
                            serie = item.Field<string>("serie")
                        })
                        .Where(g => g.Sum(x => x.Field<decimal>("unidades")) > 0)
                        .Select(g => new
                        {
                            articulo = g.Key.articulo,
                            talla = g.Key.talla,
                            color = g.Key.color,
                            serie = g.Key.serie,
                            almacen = g.Key.almacen,
                            fecha = g.Max(x => x.Field<DateTime>("fecha")),
                            unidades = 1m,
                        })
                        .__CopyToDataTable();
            tdtDataTable1 = agrupados;
            agrupados = null;

            // The final order is warehouse, article and serial, the same order
            // _StockSerie_Acumular uses.
            tdtDataTable1.DefaultView.Sort = "almacen ASC, articulo ASC, serie ASC ";
            tdtDataTable1 = tdtDataTable1.DefaultView.ToTable();
        }

        /// <summary>
        /// A left join of movements to inventory rows on the five key columns. A movement with no
        /// inventory row for its key is kept, and one with inventory rows is kept once for each
        /// inventory row dated on or before it. Example: inventory rows on days 5 and 15 give a
        /// day-20 movement twice and a day-10 movement once, while a day-3 movement is dropped. A
        /// null movement table is returned as null.
        /// </summary>
        private DataTable _StockSerie_Revisar_Stock(ref DataTable tdtDataTable1, DataTable tdtInventaris)
        {
            if (tdtDataTable1 == null)
                return tdtDataTable1;

            // tdtInventaris must not be null here. In the deposit-only modes it is an empty table,
            // so every movement falls into the DefaultIfEmpty case and survives.
            return tdtDataTable1.AsEnumerable()
                    .GroupJoin((tdtInventaris.AsEnumerable()),
                        td => new { almacen = td.Field<string>("almacen"), articulo = td.Field<string>("articulo"), talla = td.Field<string>("talla"), color = td.Field<string>("color"), serie = td.Field<string>("serie") },
                        tdt => new { almacen = tdt.Field<string>("almacen"), articulo = tdt.Field<string>("articulo"), talla = tdt.Field<string>("talla"), color = tdt.Field<string>("color"), serie = tdt.Field<string>("serie") }, (td, leftJoin) =>
                                                                                                                                                                         new { td, leftJoin })
                    .SelectMany(x => x.leftJoin.DefaultIfEmpty(), (tdtSelecion, tdt) =>
                                                                    new
                                                                    {
                                                                        tdtSelecion,
                                                                        tdt
                                                                    })
                    .Where(x => x.tdt != null ? x.tdtSelecion.td.Field<DateTime>("fecha") >= x.tdt.Field<DateTime>("fecha") : true)
                    .Select(x =>
                        new
                        {
                            articulo = x.tdtSelecion.td.Field<string>("articulo"),
                            talla = x.tdtSelecion.td.Field<string>("talla"),
                            color = x.tdtSelecion.td.Field<string>("color"),
                            serie = x.tdtSelecion.td.Field<string>("serie"),
                            almacen = x.tdtSelecion.td.Field<string>("almacen"),
                            fecha = x.tdtSelecion.td.Field<DateTime>("fecha"),
                            unidades = x.tdtSelecion.td.Field<decimal>("unidades")
                        }).__CopyToDataTable();
        }

        /// <summary>
        /// Merges initial stock and regularisations into one inventory table. Regularisation rows
        /// are kept unless they are dated before an initial-stock row of the same key.
        /// Initial-stock rows are kept only for keys that have no regularisation at all. Example:
        /// initial +1 on day 1 and a baja regularisation of 0 on day 5 leave only the day-5 row, so
        /// the key nets 0.
        /// </summary>
        private DataTable _StockSerie_Unir_Inventarios(DataTable tdtInicial, DataTable tdtRegulari)
        {
            // When there are initial rows but no regularisation rows, the initial rows are copied
            // into tdtRegulari. The first join then pairs each initial row with itself and keeps
            // it, and the second finds no unmatched keys.
            if (tdtInicial != null
                && tdtInicial.Rows.Count > 0
                && tdtRegulari != null
                && tdtRegulari.Rows.Count == 0)
            {
                DBfunctions.SQLUnionDatatable(ref tdtRegulari, tdtInicial);
            }

            // Regularisation rows with no initial row for the key are kept. Rows that do have one
            // are kept once per initial row dated on or before them.
            DataTable tdtTransferenciasFechaInferior = tdtRegulari.AsEnumerable()
                    .GroupJoin((tdtInicial.AsEnumerable()),
                        td => new { almacen = td.Field<string>("almacen"), articulo = td.Field<string>("articulo"), talla = td.Field<string>("talla"), color = td.Field<string>("color"), serie = td.Field<string>("serie") },
                        tdt => new { almacen = tdt.Field<string>("almacen"), articulo = tdt.Field<string>("articulo"), talla = tdt.Field<string>("talla"), color = tdt.Field<string>("color"), serie = tdt.Field<string>("serie") }, (td, leftJoin) =>
                                                                                                                                                                                    new { td, leftJoin })
                    .SelectMany(x => x.leftJoin.DefaultIfEmpty(), (tdtSelecion, tdt) =>
                                                                    new
                                                                    {
                                                                        tdtSelecion,
                                                                        tdt
                                                                    })
                    .Where(x => x.tdt != null ? x.tdtSelecion.td.Field<DateTime>("fecha") >= x.tdt.Field<DateTime>("fecha") : true)
                    .Select(x =>
                        new
                        {
                            articulo = x.tdtSelecion.td.Field<string>("articulo"),
                            talla = x.tdtSelecion.td.Field<string>("talla"),
                            color = x.tdtSelecion.td.Field<string>("color"),
                            serie = x.tdtSelecion.td.Field<string>("serie"),
                            almacen = x.tdtSelecion.td.Field<string>("almacen"),
                            fecha = x.tdtSelecion.td.Field<DateTime>("fecha"),
                            unidades = x.tdtSelecion.td.Field<decimal>("unidades")
                        }).__CopyToDataTable();

            // Initial-stock rows are kept only for keys absent from the regularisations. Any
            // regularised key takes its units only from the regularisation side.
            DataTable tdtTransferenciasFechaSuperior = tdtInicial.AsEnumerable()
                    .GroupJoin((tdtRegulari.AsEnumerable()),
                        td => new { almacen = td.Field<string>("almacen"), articulo = td.Field<string>("articulo"), talla = td.Field<string>("talla"), color = td.Field<string>("color"), serie = td.Field<string>("serie") },
                        tdt => new { almacen = tdt.Field<string>("almacen"), articulo = tdt.Field<string>("articulo"), talla = tdt.Field<string>("talla"), color = tdt.Field<string>("color"), serie = tdt.Field<string>("serie") }
                        , (td, leftJoin) => new { td, leftJoin })
                    .SelectMany(x => x.leftJoin.DefaultIfEmpty(), (tdtSelecion, tdt) => new { tdtSelecion, tdt })
                    .Where(x => x.tdt == null)
                    .Select(x =>
                        new
                        {
                            articulo = x.tdtSelecion.td.Field<string>("articulo"),
                            talla = x.tdtSelecion.td.Field<string>("talla"),
                            color = x.tdtSelecion.td.Field<string>("color"),
                            serie = x.tdtSelecion.td.Field<string>("serie"),
                            almacen = x.tdtSelecion.td.Field<string>("almacen"),
                            fecha = x.tdtSelecion.td.Field<DateTime>("fecha"),
                            unidades = x.tdtSelecion.td.Field<decimal>("unidades")
                        }).__CopyToDataTable();

            // The result is the filtered regularisations followed by the unregularised initial
            // stock, returned through the first table.
            DBfunctions.SQLUnionDatatable(ref tdtTransferenciasFechaInferior, tdtTransferenciasFechaSuperior);
            return tdtTransferenciasFechaInferior;
        }

        /// <summary>
        /// Reads purchase delivery serials for a fiscal year with the purchase sign rule: a
        /// positive quantity counts +1, otherwise -1. When incluirOrigenDeposito is true, it adds
        /// an origendeposito bit that is 1 for lines whose doc is 3, the link value
        /// _StockSerie_Depcser_Trasp uses for purchase-deposit lines.
        /// </summary>
        public DataTable _InventaSeries_Comser(string tcWhere, string tcEjercicio, Boolean incluirOrigenDeposito = true)
        {
            string lcQuery = string.Empty;
            var tdtComser = new DataTable();

            // A blank or whitespace fiscal year falls back to the global wc_any before the query
            // runs through DB.SQLExecEjer.
            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            string OrigendeDeposito = string.Empty;
            if (incluirOrigenDeposito)
            {
                OrigendeDeposito = ", (CASE WHEN d.doc = 3 THEN Cast(1 as bit)  ELSE Cast(0 as bit) END) AS origendeposito ";
            }
            lcQuery = " SELECT c.almacen, d.articulo, d.talla, d.color, s.serie, (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades " + OrigendeDeposito +
                                " FROM " + DB.SQLDatabase("", "C_ALBCOM") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "D_ALBCOM") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor " +
                                " INNER JOIN " + DB.SQLDatabase("", "COMSER") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.proveedor = s.proveedor AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;
            DB.SQLExecEjer(lcQuery, ref tdtComser, tcEjercicio);
            return tdtComser;
        }

        /// <summary>
        /// Reads sale delivery serials for a fiscal year. The column order is serie, then
        /// origendeposito when requested, then unidades. origendeposito is 1 for lines whose doc is
        /// 2, the value _StockSerie_Depser_Trasp matches for deposit lines. tlNegativo chooses
        /// which sign of quantity counts +1.
        /// </summary>
        public DataTable _InventaSeries_Venser(string tcWhere, string tcEjercicio, bool tlNegativo = true, Boolean incluirOrigenDeposito = false)
        {
            string lcQuery = string.Empty;
            var tdtComser = new DataTable();

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            string lcNegativo = string.Empty;
            string OrigendeDeposito = string.Empty;

            if (tlNegativo)
            {
                lcNegativo = " , (CASE WHEN d.unidades<0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }
            else
            {
                lcNegativo = " , (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }

            if (incluirOrigenDeposito)
            {
                OrigendeDeposito = ", (CASE WHEN d.doc = 2 THEN Cast(1 as bit) ELSE Cast(0 as bit) END) AS origendeposito ";
            }

            lcQuery = " SELECT c.almacen, d.articulo, d.talla, d.color, s.serie" + OrigendeDeposito + lcNegativo +
                                " FROM " + DB.SQLDatabase("", "C_ALBVEN") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                                " INNER JOIN " + DB.SQLDatabase("", "VENSER") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND c.letra = s.letra AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;
            DB.SQLExecEjer(lcQuery, ref tdtComser, tcEjercicio);
            return tdtComser;
        }

        /// <summary>
        /// Returns the components and assembled models matching a filter written for delivery
        /// tables, sorted by all five key columns. It runs through DB.SQLExec with no fiscal year
        /// argument.
        /// </summary>
        public DataTable _InventaSeries_Montajes(string tcWhere)
        {
            // Both query parts reuse the caller's filter, rewritten by case-sensitive Replace
            // calls to point at the modelo and costemod aliases.
            var lcFiltro = string.Empty;
            var lcQuery = string.Empty;
            var dttPendientesEntrega = new DataTable();

            // For the component part, header date and company map to e.montaje and e.stockemp, and
            // the article filter maps to the component's c.articulo.
            lcFiltro = tcWhere.Replace("c.fecha", "e.montaje").Replace("c.empresa", "e.stockemp")
                              .Replace("d.articulo", "c.articulo");
            // This part selects '' for talla and color. Any size or colour filter is therefore
            // rewritten to the literal '' instead of a column.
            lcFiltro = lcFiltro.Replace("d.talla", "''").Replace("d.color", "''");

            // Each costemod component row of a model gives one row with blank size and colour. A
            // negative component quantity counts +1 and any other quantity counts -1.
            lcQuery = " (SELECT e.almacen, c.articulo, '' AS talla, '' AS color, c.serie, (CASE WHEN c.unidades < 0 THEN 1.00 ELSE - 1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("COMUNES", "modelo") + " e " +
                                " INNER JOIN " + DB.SQLDatabase("COMUNES", "costemod") + " c ON e.codigo = c.modelo " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON c.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("e.stockemp") + lcFiltro + " ) ";

            lcQuery = lcQuery + " UNION ALL ";

            // For the model part, every key column maps to the modelo row itself, and c.modelo
            // maps to e.codigo, so a filter on a model code selects that model.
            lcFiltro = tcWhere.Replace("c.fecha", "e.montaje").Replace("c.empresa", "e.stockemp")
                              .Replace("d.articulo", "e.articulo").Replace("d.talla", "e.talla")
                              .Replace("d.color", "e.color").Replace("c.modelo", "e.codigo");

            // DISTINCT keeps one row per warehouse, article, size, colour and model code. Each
            // such model counts +1 under its own code as serial.
            lcQuery += " (SELECT DISTINCT e.almacen, e.articulo, e.talla, e.color, e.codigo as serie, 1.00 AS unidades " +
                                " FROM " + DB.SQLDatabase("COMUNES", "modelo") + " e " +
                                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON e.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("e.stockemp") + lcFiltro + " ) ";

            DB.SQLExec(lcQuery, ref dttPendientesEntrega);

            // Unlike the private methods, this sort includes talla and color.
            dttPendientesEntrega.DefaultView.Sort = "almacen ASC, articulo ASC, talla ASC, color ASC, serie ASC ";
            dttPendientesEntrega = dttPendientesEntrega.DefaultView.ToTable();
            return dttPendientesEntrega;
        }

        /// <summary>
        /// Reads c_albare/d_albare serials for a fiscal year. tlNegativo true counts a negative
        /// quantity as +1, and false counts a positive quantity as +1.
        /// </summary>
        public DataTable _InventaSeries_Reguser(string tcWhere, string tcEjercicio, bool tlNegativo = true)
        {
            var dtReguser = new DataTable();
            string lcQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            string lcNegativo = string.Empty;

            if (tlNegativo)
            {
                lcNegativo = " , (CASE WHEN d.unidades<0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }
            else
            {
                lcNegativo = " , (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }

            lcQuery = " SELECT c.almacen, d.articulo, d.talla, d.color, s.serie " + lcNegativo +
                                " FROM " + DB.SQLDatabase("", "C_ALBARE") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "D_ALBARE") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("", "REGUSER") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dtReguser, tcEjercicio);

            return dtReguser;
        }

        /// <summary>
        /// Reads the receiving side of transfers for a fiscal year. The destination warehouse is
        /// returned as almacen and a positive quantity counts +1.
        /// </summary>
        public DataTable _InventaSeries_Traspser_Entradas(string tcWhere, string tcEjercicio)
        {
            var lcQuery = string.Empty;
            var dtTraspser_entradas = new DataTable();

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            // As in the private version, every "almacen" in the filter becomes "almdest", so a
            // warehouse filter matches transfers into it.
            tcWhere = tcWhere.Replace("almacen", "almdest");

            lcQuery = " SELECT c.almdest as almacen, d.articulo, d.talla, d.color, s.serie, (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("", "C_ALBATR") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "D_ALBATR") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("", "TRASPSER") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dtTraspser_entradas, tcEjercicio);

            return dtTraspser_entradas;
        }

        /// <summary>
        /// Reads the sending side of transfers for a fiscal year, with the origin warehouse
        /// returned as almacen. With the default tlNegativo a positive quantity counts -1, so the
        /// serial leaves the origin.
        /// </summary>
        public DataTable _InventaSeries_Traspser_Salidas(string tcWhere, string tcEjercicio, bool tlNegativo = true)
        {
            var lcQuery = string.Empty;
            var dtTraspser_salidas = new DataTable();

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            // Every "almacen" in the filter becomes "almorig", so a warehouse filter matches
            // transfers out of it.
            tcWhere = tcWhere.Replace("almacen", "almorig");

            string lcNegativo = string.Empty;
            if (tlNegativo)
            {
                lcNegativo = " , (CASE WHEN d.unidades<0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }
            else
            {
                lcNegativo = " , (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }

            lcQuery = " SELECT c.almorig as almacen, d.articulo, d.talla, d.color, s.serie " + lcNegativo +
                                " FROM " + DB.SQLDatabase("", "C_ALBATR") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "D_ALBATR") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("", "TRASPSER") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dtTraspser_salidas, tcEjercicio);

            return dtTraspser_salidas;
        }

        /// <summary>
        /// Reads c_depcom/d_depcom serials for a fiscal year with positive quantities as +1. Unlike
        /// _StockSerie_Depcser, there is no traspaso condition, so serials of both traspaso values
        /// are returned.
        /// </summary>
        public DataTable _InventaSeries_Depcser(string tcWhere, string tcEjercicio)
        {
            var dttDepcser = new DataTable();


            string lcQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            lcQuery = " SELECT c.almacen, d.articulo, d.talla, d.color, s.serie, (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("", "C_DEPCOM") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "D_DEPCOM") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("", "DEPCSER") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dttDepcser, tcEjercicio);
            return dttDepcser;
        }

        /// <summary>
        /// This is the fiscal-year form of _StockSerie_Depcser_Trasp: the same joins, sign rule and
        /// optional strict date bound on the linked delivery line. Unlike the other fiscal-year
        /// methods, it returns fecha and orders its rows.
        /// </summary>
        private DataTable _InventaSeries_Depcser_Trasp(string tcWhere, string tcEjercicio, DateTime? tdFecha = null)
        {
            var lcQuery = string.Empty;
            var dttDepcser = new DataTable();

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }
            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, (CASE WHEN b.doc_unid>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            lcQuery += " FROM " + DB.SQLDatabase("", "c_depcom") + " c ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("", "d_depcom") + " d ON c.empresa = d.empresa AND c.numero = d.numero ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("", "d_albcom") + " b ON d.empresa = b.empresa AND d.numero = b.doc_num AND d.proveedor = b.proveedor AND d.linia = b.doc_lin AND b.doc = 3 ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("", "depcser") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linia = s.linea ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 ";
            lcQuery += " WHERE " + _EmpStock("c.Empresa") + tcWhere + (tdFecha.HasValue ? " AND b.fecha > " + DB.SQLString(tdFecha) : "") + " ";
            lcQuery += " AND s.traspaso = 1 ";
            lcQuery += " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExecEjer(lcQuery, ref dttDepcser, tcEjercicio);

            return dttDepcser;
        }

        /// <summary>
        /// Reads c_albdep/d_albdep serials for a fiscal year. There is no traspaso condition, so
        /// rows of both traspaso values come back. tlNegativo chooses which sign of quantity counts
        /// +1.
        /// </summary>
        public DataTable _InventaSeries_Depser(string tcWhere, string tcEjercicio, bool tlNegativo = true)
        {
            var dttDepser = new DataTable();

            string lcQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            string lcNegativo = string.Empty;

            if (tlNegativo)
            {
                lcNegativo = " , (CASE WHEN d.unidades<0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }
            else
            {
                lcNegativo = " , (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }

            lcQuery = " SELECT c.almacen, d.articulo, d.talla, d.color, s.serie " + lcNegativo +
                                " FROM " + DB.SQLDatabase("", "C_ALBDEP") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "D_ALBDEP") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra " +
                                " INNER JOIN " + DB.SQLDatabase("", "DEPSER") + " s ON d.empresa = s.empresa AND d.numero = s.deposito AND c.letra = d.letra AND d.linia = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dttDepser, tcEjercicio);
            return dttDepser;
        }

        /// <summary>
        /// This is the fiscal-year form of _StockSerie_Depser_Trasp. It joins d_albven lines whose
        /// doc is 2 through the deposit number plus letter, and it keeps the deposit header's
        /// almacen and fecha in the result.
        /// </summary>
        private DataTable _InventaSeries_Depser_Trasp(string tcWhere, string tcEjercicio, bool tlNegativo = true, DateTime? tdFecha = null)
        {
            var lcQuery = string.Empty;
            var dtDepcser = new DataTable();

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            string lcNegativo = string.Empty;
            if (tlNegativo)
            {
                lcNegativo = " (CASE WHEN b.doc_unid<0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }
            else
            {
                lcNegativo = " (CASE WHEN b.doc_unid>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }

            lcQuery = " SELECT d.articulo, d.talla, d.color, s.serie, c.almacen, c.fecha, " + lcNegativo;

            lcQuery += " FROM " + DB.SQLDatabase("", "c_albdep") + " c ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("", "d_albdep") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("", "d_albven") + " b ON d.empresa = b.empresa AND d.numero+d.letra = b.doc_num AND d.linia = b.doc_lin  AND b.doc = 2 ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("", "depser") + " s ON d.empresa = s.empresa AND d.numero = s.deposito AND c.letra = d.letra AND d.linia = s.linea ";
            lcQuery += " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 ";
            lcQuery += " WHERE " + _EmpStock("c.Empresa") + tcWhere + (tdFecha.HasValue ? " AND b.fecha > " + DB.SQLString(tdFecha) : "") + " ";
            lcQuery += " AND s.traspaso = 1 ";
            lcQuery += " ORDER BY c.almacen, d.articulo, d.talla, d.color, s.serie ";

            DB.SQLExecEjer(lcQuery, ref dtDepcser, tcEjercicio);

            return dtDepcser;
        }

        /// <summary>
        /// Reads production orders for a fiscal year in the same shape as _StockSerie_Prodser, with
        /// header article data and serials matched by order number.
        /// </summary>
        public DataTable _InventaSeries_Prodser(string tcWhere, string tcEjercicio)
        {
            var dtProdser = new DataTable();
            string lcQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            // Only orders with acabado = 1 are read. The condition is appended after the caller's
            // filter on a local copy, so the caller's string is unchanged.
            tcWhere += " AND c.acabado = 1 ";

            lcQuery = " SELECT c.almacen, d.articulo, d.talla, d.color, s.serie, (CASE WHEN d.entrada>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("", "C_PROD") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "C_PROD") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("", "PRODUSERC") + " s ON d.empresa = s.empresa AND d.numero = s.albaran " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dtProdser, tcEjercicio);

            return dtProdser;
        }

        /// <summary>
        /// Reads d_prod lines of finished orders for a fiscal year. Here almacen comes from the
        /// line (d.almacen) rather than the header. tlNegativo true counts a negative salida as +1.
        /// </summary>
        public DataTable _InventaSeries_Produser(string tcWhere, string tcEjercicio, bool tlNegativo = true)
        {
            var dtProduser = new DataTable();
            string lcQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            // Restricts the rows to orders with acabado = 1, the same condition
            // _InventaSeries_Prodser uses.
            tcWhere += " AND c.acabado = 1 ";

            string lcNegativo = string.Empty;

            if (tlNegativo)
            {
                lcNegativo = " , (CASE WHEN d.salida<0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }
            else
            {
                lcNegativo = " , (CASE WHEN d.salida>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }

            lcQuery = " SELECT d.almacen, d.articulo, d.talla, d.color, s.serie " + lcNegativo +
                                " FROM " + DB.SQLDatabase("", "C_PROD") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "D_PROD") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("", "PRODUSER") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linea = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dtProduser, tcEjercicio);

            return dtProduser;
        }

        /// <summary>
        /// Transformation outputs for a fiscal year. Article data comes from the header joined to
        /// itself line by line, and serials are matched by document number and article.
        /// </summary>
        public DataTable _InventaSeries_Transser(string tcWhere, string tcEjercicio, bool tlNegativo = true)
        {
            var dtTransser = new DataTable();
            string lcQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            string lcNegativo = string.Empty;

            // tlNegativo true counts a negative salida as +1 and any other as -1. false makes a
            // positive salida count +1.
            if (tlNegativo)
            {
                lcNegativo = " , (CASE WHEN d.salida<0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }
            else
            {
                lcNegativo = " , (CASE WHEN d.salida>0 THEN 1.00 ELSE -1.00 END) AS unidades ";
            }

            lcQuery = " SELECT c.almacen, d.articulo, d.talla, d.color, s.serie " + lcNegativo +
                                " FROM " + DB.SQLDatabase("", "C_TRANS") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "C_TRANS") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.linia = d.linia " +
                                " INNER JOIN " + DB.SQLDatabase("", "TRANSSER") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.articulo = s.articulo " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dtTransser, tcEjercicio);

            return dtTransser;
        }

        /// <summary>
        /// Reads d_trans lines for a fiscal year with serials matched per line, taking almacen from
        /// the line. A positive entrada counts +1.
        /// </summary>
        public DataTable _InventaSeries_Transer(string tcWhere, string tcEjercicio, bool tlNegativo = true)
        {
            var dtTranser = new DataTable();
            string lcQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            lcQuery = " SELECT d.almacen, d.articulo, d.talla, d.color, s.serie, (CASE WHEN d.entrada>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("", "C_TRANS") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "D_TRANS") + " d ON c.empresa = d.empresa AND c.numero = d.numero " +
                                " INNER JOIN " + DB.SQLDatabase("", "TRANSER") + " s ON d.empresa = s.empresa AND d.numero = s.albaran AND d.linea = s.linea " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dtTranser, tcEjercicio);

            return dtTranser;
        }

        /// <summary>
        /// Reads initial stock serials for a fiscal year. The join already keeps only baja = 0, so
        /// every returned row carries 1.00. Unlike _StockSerie_Stockinser, there is no deposito
        /// condition and no period bound.
        /// </summary>
        public DataTable _InventaSeries_Inicialser(string tcWhere, string tcEjercicio)
        {
            var dtInicialser = new DataTable();
            string lcQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            lcQuery = " SELECT c.almacen, d.articulo, d.talla, d.color, s.serie, (CASE WHEN s.baja = 0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                                " FROM " + DB.SQLDatabase("", "STOCKINI") + " c  " +
                                " INNER JOIN " + DB.SQLDatabase("", "STOCKINI") + " d ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia AND c.articulo = d.articulo " +
                                " INNER JOIN " + DB.SQLDatabase("", "INICIALSER") + " s ON d.almacen = s.almacen AND d.articulo = s.articulo AND s.baja = 0 " +
                                " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                                " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dtInicialser, tcEjercicio);
            return dtInicialser;
        }

        /// <summary>
        /// Reads regularisation serials with baja = 0 for a fiscal year, each signed by its
        /// quantity. Unlike _StockSerie_Regulariser, it does not reduce them to each serial's
        /// latest regularisation date.
        /// </summary>
        public DataTable _InventaSeries_Regulariser(string tcWhere, string tcEjercicio)
        {
            var dttTransferencias = new DataTable();

            var lcQuery = string.Empty;

            if (string.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            lcQuery = " SELECT c.almacen, d.articulo, d.talla, d.color, s.serie, (CASE WHEN d.unidades>0 THEN 1.00 ELSE -1.00 END) AS unidades " +
                               " FROM " + DB.SQLDatabase("", "REGULARI") + " c  " +
                               " INNER JOIN " + DB.SQLDatabase("", "REGULARI") + " d ON c.empresa = d.empresa AND c.almacen = d.almacen AND c.fecha = d.fecha AND c.linia = d.linia AND c.documento = d.documento " +
                               " INNER JOIN " + DB.SQLDatabase("", "REGULARISER") + " s ON d.empresa = s.empresa AND d.almacen = s.almacen AND d.fecha = s.fecha AND d.linia = s.linea AND d.documento = s.documento AND s.baja = 0 " +
                               " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON d.articulo = a.codigo AND a.stock = 0 " +
                               " WHERE " + _EmpStock("c.Empresa") + tcWhere;

            DB.SQLExecEjer(lcQuery, ref dttTransferencias, tcEjercicio);

            return dttTransferencias;
        }

        /// <summary>
        /// Builds the company condition that every query puts first in its WHERE clause. When
        /// wl_normal is true it lists the factucnf companies that share a stock company code.
        /// Otherwise the condition comes from EW_GLOBAL._Consolida. The string has no leading AND,
        /// so callers append their own filters after it.
        /// </summary>
        public string _EmpStock(string tcCampo)
        {
            string lcWhere = string.Empty;
            int lnEmpresas = 0;

            var dtb = new DataTable();
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                if (string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_empstock"))))
                {
                    // When wc_empstock is blank the lookup uses wc_EmpStockConsolida; otherwise it
                    // uses wc_EmpStock. Either way the rows are the companies whose emp_stock
                    // equals that value.
                    DB.SQLExec("select empresa from " + DB.SQLDatabase("GESTION", "factucnf") + " where emp_stock=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_EmpStockConsolida"))), ref dtb);
                }
                else
                {
                    DB.SQLExec("select empresa from " + DB.SQLDatabase("GESTION", "factucnf") + " where emp_stock=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_EmpStock"))), ref dtb);
                }

                // If dtb is null, lcWhere stays as an empty string.
                if (dtb != null)
                {
                    lnEmpresas = dtb.Rows.Count;

                    if (lnEmpresas == 1)
                    {
                        // Exactly one company gives a single equality on tcCampo.
                        lcWhere = tcCampo + "=" + DB.SQLString(dtb.Rows[0]["empresa"]);
                    }
                    else if (lnEmpresas == 0)
                    {
                        // When no company matches, the condition falls back to the wc_EmpStock
                        // value itself.
                        lcWhere = tcCampo + "=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_EmpStock")));
                    }
                    else if (lnEmpresas > 1) //si es consolidado
                    {
                        // Several companies are joined with OR inside parentheses, so the whole
                        // group behaves as one condition before any AND the caller appends.
                        lcWhere = "(";
                        foreach (DataRow r in dtb.Rows)
                        {
                            lcWhere = lcWhere + " " + tcCampo + "=" + DB.SQLString(r["empresa"]) + " OR";
                        }
                        // The loop leaves a trailing " OR" behind. For companies A and B the text
                        // is "( c.Empresa=A OR c.Empresa=B OR", and dropping the last two
                        // characters before adding ")" gives "( c.Empresa=A OR c.Empresa=B )".
                        lcWhere = lcWhere.Substring(0, lcWhere.Length - 2) + ")";
                    }

                }
            }
            else
            {
                // When wl_normal is false, the company condition is left entirely to
                // EW_GLOBAL._Consolida for the given column.
                lcWhere = EW_GLOBAL._Consolida(tcCampo);
            }
            return lcWhere;
        }
    }
}
