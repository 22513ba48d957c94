/*
 * Builds per-lot stock tables for the Lote class from database queries and writes them back to the
 * STOCKLOTES table. _Stocklote chooses which movement tables to load from the valuation type and
 * loads most of them concurrently. It passes each one to _Stocklote_Acumular and leaves the
 * combined rows in the shared _oDataTable field, where _Stocklote_Ordenar collapses and sorts them
 * and _Stocklote_CosteLot fills in costs. _Actualitzar_Stocklotes reads that same _oDataTable, so
 * _Stocklote has to run first; it then replaces the stored rows for one article and warehouse.
 * _Inventa_Lotes_Ltstini is a separate query that groups initial-stock lot rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using brinoria.listados.Clases;
using static brinoria.@global.EW_GLOBAL;
using System.Diagnostics.Contracts;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewbase.ewMante, interficies.IOperacionesExtendidas, interficies.IArticulosExtendidos
    {
        /// <summary>
        /// Listado de lotes
        /// </summary>
        /// <param name="tcWhere"></param>
        /// <returns></returns>
        public DataTable _Inventa_Lotes_Ltstini(string tcWhere)
        {
            string lcWhere = string.Empty;
            System.Data.DataTable ldtDataSession = new System.Data.DataTable();


            // Reads initial-stock lot rows joined to the article table and keeps only articles
            // whose stock column is 0. tcWhere goes straight after the company condition, and the
            // date filters are appended after it, so tcWhere has to continue that WHERE clause or
            // be empty.
            brinoria.db.DB.SQLExec(
                   " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, " +
                   " lt.UNIDADES as unidades, lt.peso as peso, " +
                   "lt.fecha2 " +
                   string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0 WHERE {2} {3} ",
                    db.DB.SQLDatabase("LOTES", "ltstini"), db.DB.SQLDatabase("GESTION", "ARTICULO"), _EmpStock("lt.Empresa"), tcWhere) 
                    + _FiltroFechaInicial + _FiltroFechaFinal,
                    ref ldtDataSession, 0, false);


            // Rows that share warehouse, date, article, size, colour and lot collapse into one,
            // with unidades and peso summed. For example, two rows with 5 and 3 units become one
            // row with 8. Caducidad takes the latest non-null expiry, and updated takes the latest
            // fecha2. Field<DateTime> and Field<decimal> throw on DBNull, so fecha, fecha2,
            // unidades and peso must not be null in the query result.
            return ldtDataSession.AsEnumerable().GroupBy(item => new { almacen = item.Field<string>("almacen"), fecha = item.Field<DateTime>("fecha"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), lote = item.Field<string>("lote") })
          .Select(g => new
          {
              almacen = g.Key.almacen,
              articulo = g.Key.articulo,
              talla = g.Key.talla,
              color = g.Key.color,
              lote = g.Key.lote,
              caducidad = g.Select(x => x.Field<DateTime?>("caducidad")).DefaultIfEmpty().Max(),

              fecha = g.Key.fecha,
              unidades = g.Sum(x => x.Field<decimal>("unidades")),
              peso = g.Sum(x => x.Field<decimal>("peso")),
              updated = g.Select(x => x.Field<DateTime>("fecha2")).Max(),
          }).__CopyToDataTable();

        }

        #region "Publicos"
        /// <summary>
        /// Replaces the STOCKLOTES rows for one article and warehouse in the current stock company
        /// with the rows now held in _oDataTable. It does this by deleting them and then inserting
        /// them again. _oDataTable must already be filled, normally by _Stocklote. The method
        /// returns true whenever it reaches the end.
        /// </summary>
        private Boolean _Actualitzar_Stocklotes(string tcArticulo, string tcAlmacen, string tcTalla = "", string tcColor = "")
        {
            // The user and stock company come from global session variables, not from parameters,
            // so the rows written belong to whoever is logged in.
            string lcUsuario = Convert.ToString(_GetVariable("wc_usuario"));
            string lcEmpresa = Convert.ToString(_GetVariable("wc_EmpStock"));
            // Every value is passed through SQLString before it is concatenated. The same filter
            // fragment scopes the read, the delete and, indirectly, the inserts.
            string lcWhere = " AND EMPRESA = " + db.DB.SQLString(lcEmpresa) +
                             "  AND ARTICULO = " + db.DB.SQLString(tcArticulo) +
                             "  AND ALMACEN = " + db.DB.SQLString(tcAlmacen) + " ";

            // Size and colour narrow the scope only when both are given. If just one is given, all
            // sizes and colours of the article in that warehouse are deleted.
            if (!string.IsNullOrWhiteSpace(tcTalla) && !string.IsNullOrWhiteSpace(tcColor))
            {
                lcWhere += " AND TALLA = " + db.DB.SQLString(tcTalla) + " AND COLOR = " + db.DB.SQLString(tcColor);
            }


            DataTable DtStockLotesCreated = new DataTable();

            // Reads the existing CREATED values before the delete, so each lot that is inserted
            // again can keep its original creation value instead of getting a new one.
            db.DB.SQLExec(" SELECT LOTE, CREATED FROM " + db.DB.SQLDatabase("LOTES", "STOCKLOTES") +
                            " WHERE 1 = 1 " + lcWhere,
                            out DtStockLotesCreated);

            brinoria.db.DB._SetTimeCacheTo(0);

            // lcWhere is turned into the FROM/WHERE tail of the DELETE. From here on the variable
            // is reused to build each INSERT statement.
            lcWhere = " FROM " + db.DB.SQLDatabase("LOTES", "STOCKLOTES") + " WHERE 1=1 " + lcWhere;

            // Removes the whole scope before the inserts. A lot that is no longer in _oDataTable
            // therefore disappears from STOCKLOTES.
            db.DB.SQLExec("DELETE " + lcWhere);

            StringBuilder lcSqlCommand = new StringBuilder();
            // Below 10000 rows, every INSERT is gathered into one batch and executed once at the
            // end. Larger tables go through the branch that flushes in chunks.
            if (_oDataTable.Rows.Count < 10000)
            {
                foreach (DataRow ldrRow in _oDataTable.Rows)
                {

                    // The earlier CREATED value is matched on lot code alone. When several stored
                    // rows share a lot, for example across sizes, the first match supplies the
                    // value.
                    DataRow[] ldrDelample = DtStockLotesCreated.Select("lote = " + db.DB.SQLString(ldrRow["Lote"]));

                    // The CREATED column is listed only when an earlier value was found. Otherwise
                    // it is left to the database. FECHA is always today's date, and UBICA is
                    // always an empty string.
                    lcWhere =
                                "INSERT INTO " + db.DB.SQLDatabase("LOTES", "STOCKLOTES") +
                                        "  (EMPRESA,USUARIO,FECHA,ALMACEN,ARTICULO,LOTE,UBICA,CADUCIDAD,TALLA,COLOR,UNIDADES,PESO"
                                        + (ldrDelample.Length == 0 ? "" : ",CREATED") +
                                        ") VALUES (" +

                                 db.DB.SQLString(lcEmpresa) + ", " +
                                 db.DB.SQLString(lcUsuario) + ", " +
                                 db.DB.SQLString(DateTime.Today) + ", " +
                                 db.DB.SQLString(ldrRow["Almacen"]) + ", " +
                                 db.DB.SQLString(ldrRow["Articulo"]) + ", " +
                                 db.DB.SQLString(ldrRow["Lote"]) + ", " +
                                 db.DB.SQLString(string.Empty) + ", ";

                    // A missing expiry is written as SQL null, not as a quoted value.
                    if (ldrRow["Caducidad"] == DBNull.Value)
                    {
                        lcWhere += " null, ";
                    }
                    else
                    {
                        lcWhere = lcWhere +
                                 db.DB.SQLString(ldrRow["Caducidad"]) + ", ";
                    }

                    // The closing part appends the size, colour, units and weight. It adds the
                    // kept CREATED value only when the column list named it, so the column and
                    // value counts stay the same.
                    lcWhere = lcWhere +
                                db.DB.SQLString(ldrRow["Talla"]) + ", " +
                                db.DB.SQLString(ldrRow["Color"]) + ", " +
                                db.DB.SQLString(ldrRow["Unidades"]) + ", " +
                                db.DB.SQLString(ldrRow["Peso"])
                                + " " + (ldrDelample.Length == 0 ? "" : (", " + db.DB.SQLString(ldrDelample[0]["created"])))
                                + "); ";

                    // Each statement ends with a semicolon, so the builder holds one
                    // multi-statement batch.
                    lcSqlCommand.Append(lcWhere);
                }
            }
            else
            {
                // numfillas counts the statements waiting in the builder since the last flush.
                int numfillas = 0;
                foreach (DataRow ldrRow in _oDataTable.Rows)
                {

                    DataRow[] ldrDelample = DtStockLotesCreated.Select("lote = " + db.DB.SQLString(ldrRow["Lote"]));

                    lcWhere =
                                "INSERT INTO " + db.DB.SQLDatabase("LOTES", "STOCKLOTES") +
                                        "  (EMPRESA,USUARIO,FECHA,ALMACEN,ARTICULO,LOTE,UBICA,CADUCIDAD,TALLA,COLOR,UNIDADES,PESO"
                                        + (ldrDelample.Length == 0 ? "" : ",CREATED") +
                                        ") VALUES (" +

                                 db.DB.SQLString(lcEmpresa) + ", " +
                                 db.DB.SQLString(lcUsuario) + ", " +
                                 db.DB.SQLString(DateTime.Today) + ", " +
                                 db.DB.SQLString(ldrRow["Almacen"]) + ", " +
                                 db.DB.SQLString(ldrRow["Articulo"]) + ", " +
                                 db.DB.SQLString(ldrRow["Lote"]) + ", " +
                                 db.DB.SQLString(string.Empty) + ", ";

                    if (ldrRow["Caducidad"] == DBNull.Value)
                    {
                        lcWhere += " null, ";
                    }
                    else
                    {
                        lcWhere = lcWhere +
                                 db.DB.SQLString(ldrRow["Caducidad"]) + ", ";
                    }

                    lcWhere = lcWhere +
                                db.DB.SQLString(ldrRow["Talla"]) + ", " +
                                db.DB.SQLString(ldrRow["Color"]) + ", " +
                                db.DB.SQLString(ldrRow["Unidades"]) + ", " +
                                db.DB.SQLString(ldrRow["Peso"])
                                + " " + (ldrDelample.Length == 0 ? "" : (", " + db.DB.SQLString(ldrDelample[0]["created"])))
                                + "); ";

                    lcSqlCommand.Append(lcWhere);
                    numfillas++;
                    // Executes and clears the batch every 9999 statements. For example, 25000 rows
                    // are sent as 9999, 9999 and the remaining 7002 at the end.
                    if (numfillas == 9999)
                    {
                        db.DB.SQLExec(lcSqlCommand.ToString());
                        lcSqlCommand.Clear();
                        numfillas = 0;
                    }
                }
            }

            // Sends whatever is left after the loop. In the small-table branch this is the only
            // execution.
            db.DB.SQLExec(lcSqlCommand.ToString());
            return true;
        }

        /// <summary>
        /// Agrupar el listado por articulo, talla, color, lote y al mismo tiempo se sumaria unidades y pesos
        /// </summary>
        /// <param name="tcWhere"></param>
        /// <param name="teValoracion"></param>
        /// <param name="tdFecha"></param>
        /// <returns></returns>
        public DataTable _Stocklote(
            string tcWhere,
            velnetor.Stock.TipoValoracion teValoracion = velnetor.Stock.TipoValoracion.IncluyendoDepositos,
            DateTime? tdFecha = null
            )
        {
            // Cargamos los datos corrrespondientes
            _oDataTable = null;
            // Every source table starts as an empty DataTable. A table the first switch does not
            // load stays empty, so the second switch can pass all of them without null checks.
            DataTable Ltstini = new DataTable();
            DataTable Ltregul = new DataTable();
            DataTable ldt_AjustesStockNegativos_Lote = new DataTable();
            DataTable Ltalbco = new DataTable();

            DataTable Ltpedve = new DataTable();
            DataTable Ltpedco = new DataTable();
            DataTable Ltalbre = new DataTable();
            DataTable Ltalbve = new DataTable();
            DataTable LtalbtrS = new DataTable();
            DataTable LtalbtrE = new DataTable();
            DataTable Ltdepco = new DataTable();
            DataTable LtdepcoT = new DataTable();
            DataTable Ltdepve = new DataTable();
            DataTable LtdepveT = new DataTable();
            DataTable Ltcprod = new DataTable();
            DataTable Ltdprod = new DataTable();
            DataTable Ltctran = new DataTable();
            DataTable Ltdtran = new DataTable();

            // The first switch decides which tables to load. The second switch decides which ones
            // are accumulated into the result.
            switch (teValoracion)
            {
                case velnetor.Stock.TipoValoracion.DepositosCompra:
                    // Parallel.Invoke returns only after every delegate has finished, and each
                    // delegate writes its own local variable, so the tables are ready when the
                    // switch ends.
                    Parallel.Invoke(() =>
                    {
                        Ltdepco = _Stocklote_Ltdepco(tcWhere);
                    },
                    () =>
                    {
                        LtdepcoT = _Stocklote_Ltdepco_Trasp(tcWhere, tdFecha);
                    }
                    );

                    break;
                // The deposit-only sale valuation calls both sale-deposit loaders with false. The
                // other cases that include sale deposits pass true.
                case velnetor.Stock.TipoValoracion.DepositosVenta:
                    Parallel.Invoke(() =>
                    {
                        Ltdepve = _Stocklote_Ltdepve(tcWhere, false);
                    },
                    () =>
                    {
                        LtdepveT = _Stocklote_Ltdepve_Trasp(tcWhere, false, tdFecha);
                    }
                    );
                    break;
                // Loads purchase and sale deposits and their transfers concurrently, with the same
                // true flag used by the combined valuations.
                case velnetor.Stock.TipoValoracion.SoloDepositos:
                    Parallel.Invoke(() =>
                    {
                        Ltdepco = _Stocklote_Ltdepco(tcWhere);
                    },
                    () =>
                    {
                        LtdepcoT = _Stocklote_Ltdepco_Trasp(tcWhere, tdFecha);
                    },
                    () =>
                    {
                        Ltdepve = _Stocklote_Ltdepve(tcWhere, true);
                    },
                    () =>
                    {
                        LtdepveT = _Stocklote_Ltdepve_Trasp(tcWhere, true, tdFecha);
                    }
                    );
                    break;

                // Loads every non-deposit movement source but no deposit tables.
                case velnetor.Stock.TipoValoracion.SinDepositos:

                    // Initial stock and regularisations are loaded one after the other, before the
                    // concurrent batch starts.
                    Ltstini = _Stocklote_Ltstini(tcWhere);
                    Ltregul = _Stocklote_Ltregul(tcWhere);

                    // Nine movement sources are queried concurrently. If one query fails,
                    // Parallel.Invoke throws an AggregateException after the others finish.
                    Parallel.Invoke(() =>
                    {
                        Ltalbco = _Stocklote_Ltalbco(tcWhere);
                    },
                    () =>
                    {
                        Ltalbre = _Stocklote_Ltalbre(tcWhere);
                    },
                    () =>
                    {
                        Ltalbve = _Stocklote_Ltalbve(tcWhere);
                    },
                    () =>
                    {
                        LtalbtrS = _Stocklote_Ltalbtr_Salidas(tcWhere);
                    },
                    () =>
                    {
                        LtalbtrE = _Stocklote_Ltalbtr_Entradas(tcWhere);
                    },
                    () =>
                    {
                        Ltcprod = _Stocklote_Ltcprod(tcWhere);
                    },
                    () =>
                    {
                        Ltdprod = _Stocklote_Ltdprod(tcWhere);
                    },
                    () =>
                    {
                        Ltctran = _Stocklote_Ltctran(tcWhere);
                    },
                    () =>
                    {
                        Ltdtran = _Stocklote_Ltdtran(tcWhere);
                    }
                    );

                    // Sale and purchase orders are loaded only when _lRevisarStockPedidos is set,
                    // and then sequentially after the concurrent batch.
                    if (_lRevisarStockPedidos)
                    {

                        Ltpedve = _Stocklote_Ltpedve(tcWhere);
                        Ltpedco = _Stocklote_Ltpedco(tcWhere);
                    }
                    break;
                // The same as SinDepositos, plus purchase deposits and their transfers in the
                // concurrent batch.
                case velnetor.Stock.TipoValoracion.ConDepositosCompra:

                    Ltstini = _Stocklote_Ltstini(tcWhere);
                    Ltregul = _Stocklote_Ltregul(tcWhere);

                    Parallel.Invoke(() =>
                    {
                        Ltalbco = _Stocklote_Ltalbco(tcWhere);
                    },
                    () =>
                    {
                        Ltalbre = _Stocklote_Ltalbre(tcWhere);
                    },
                    () =>
                    {
                        Ltalbve = _Stocklote_Ltalbve(tcWhere);
                    },
                    () =>
                    {
                        LtalbtrS = _Stocklote_Ltalbtr_Salidas(tcWhere);
                    },
                    () =>
                    {
                        LtalbtrE = _Stocklote_Ltalbtr_Entradas(tcWhere);
                    },
                    () =>
                    {
                        Ltdepco = _Stocklote_Ltdepco(tcWhere);
                    },
                    () =>
                    {
                        LtdepcoT = _Stocklote_Ltdepco_Trasp(tcWhere, tdFecha);
                    },
                    () =>
                    {
                        Ltcprod = _Stocklote_Ltcprod(tcWhere);
                    },
                    () =>
                    {
                        Ltdprod = _Stocklote_Ltdprod(tcWhere);
                    },
                    () =>
                    {
                        Ltctran = _Stocklote_Ltctran(tcWhere);
                    },
                    () =>
                    {
                        Ltdtran = _Stocklote_Ltdtran(tcWhere);
                    }
                    );

                    if (_lRevisarStockPedidos)
                    {
                        Ltpedve = _Stocklote_Ltpedve(tcWhere);
                        Ltpedco = _Stocklote_Ltpedco(tcWhere);
                    }
                    break;
                // The same as SinDepositos, plus sale deposits and their transfers with the true
                // flag.
                case velnetor.Stock.TipoValoracion.ConDepositosVenta:

                    Ltstini = _Stocklote_Ltstini(tcWhere);
                    Ltregul = _Stocklote_Ltregul(tcWhere);

                    Parallel.Invoke(() =>
                    {
                        Ltalbco = _Stocklote_Ltalbco(tcWhere);
                    },
                    () =>
                    {
                        Ltalbre = _Stocklote_Ltalbre(tcWhere);
                    },
                    () =>
                    {
                        Ltalbve = _Stocklote_Ltalbve(tcWhere);
                    },
                    () =>
                    {
                        LtalbtrS = _Stocklote_Ltalbtr_Salidas(tcWhere);
                    },
                    () =>
                    {
                        LtalbtrE = _Stocklote_Ltalbtr_Entradas(tcWhere);
                    },
                    () =>
                    {
                        Ltdepve = _Stocklote_Ltdepve(tcWhere, true);
                    },
                    () =>
                    {
                        LtdepveT = _Stocklote_Ltdepve_Trasp(tcWhere, true, tdFecha);
                    },
                    () =>
                    {
                        Ltcprod = _Stocklote_Ltcprod(tcWhere);
                    },
                    () =>
                    {
                        Ltdprod = _Stocklote_Ltdprod(tcWhere);
                    },
                    () =>
                    {
                        Ltctran = _Stocklote_Ltctran(tcWhere);
                    },
                    () =>
                    {
                        Ltdtran = _Stocklote_Ltdtran(tcWhere);
                    }
                    );

                    if (_lRevisarStockPedidos)
                    {

                        Ltpedve = _Stocklote_Ltpedve(tcWhere);
                        Ltpedco = _Stocklote_Ltpedco(tcWhere);
                    }
                    break;
                // Any other valuation, including the default IncluyendoDepositos, loads every
                // source, both deposit kinds among them.
                default:
                    Ltstini = _Stocklote_Ltstini(tcWhere);
                    Ltregul = _Stocklote_Ltregul(tcWhere);

                    Parallel.Invoke(() =>
                    {
                        Ltalbco = _Stocklote_Ltalbco(tcWhere);
                    },
                    () =>
                    {
                        Ltalbre = _Stocklote_Ltalbre(tcWhere);
                    },
                    () =>
                    {
                        Ltalbve = _Stocklote_Ltalbve(tcWhere);
                    },
                    () =>
                    {
                        LtalbtrS = _Stocklote_Ltalbtr_Salidas(tcWhere);
                    },
                    () =>
                    {
                        LtalbtrE = _Stocklote_Ltalbtr_Entradas(tcWhere);
                    },
                    () =>
                    {
                        Ltdepco = _Stocklote_Ltdepco(tcWhere);
                    },
                    () =>
                    {
                        LtdepcoT = _Stocklote_Ltdepco_Trasp(tcWhere, tdFecha);
                    },
                    () =>
                    {
                        Ltdepve = _Stocklote_Ltdepve(tcWhere, true);
                    },
                    () =>
                    {
                        LtdepveT = _Stocklote_Ltdepve_Trasp(tcWhere, true, tdFecha);
                    },
                    () =>
                    {
                        Ltcprod = _Stocklote_Ltcprod(tcWhere);
                    },
                    () =>
                    {
                        Ltdprod = _Stocklote_Ltdprod(tcWhere);
                    },
                    () =>
                    {
                        Ltctran = _Stocklote_Ltctran(tcWhere);
                    },
                    () =>
                    {
                        Ltdtran = _Stocklote_Ltdtran(tcWhere);
                    }
                    );

                    if (_lRevisarStockPedidos)
                    {
                        Ltpedve = _Stocklote_Ltpedve(tcWhere);
                        Ltpedco = _Stocklote_Ltpedco(tcWhere);
                    }
                    break;
            }

            // In the three deposit-only valuations, only deposit tables are accumulated. These
            // cases skip initial stock, regularisations and the negative-stock review.
            switch (teValoracion)
            {
                case velnetor.Stock.TipoValoracion.DepositosCompra:
                    _Stocklote_Acumular(Ltdepco);
                    _Stocklote_Acumular(LtdepcoT);
                    break;
                case velnetor.Stock.TipoValoracion.DepositosVenta:
                    _Stocklote_Acumular(Ltdepve);
                    _Stocklote_Acumular(LtdepveT);
                    break;
                case velnetor.Stock.TipoValoracion.SoloDepositos:
                    _Stocklote_Acumular(Ltdepco);
                    _Stocklote_Acumular(LtdepcoT);
                    _Stocklote_Acumular(Ltdepve);
                    _Stocklote_Acumular(LtdepveT);
                    break;

                // Every valuation except the three deposit-only ones ends here. Tables that were
                // not loaded for the chosen case are passed as the empty tables created above.
                default:
                    _Stocklote_Acumular(Ltstini);
                    _Stocklote_Acumular(Ltalbco);
                    _Stocklote_Acumular(Ltalbre);
                    _Stocklote_Acumular(Ltalbve);
                    _Stocklote_Acumular(LtalbtrS);
                    _Stocklote_Acumular(LtalbtrE);
                    _Stocklote_Acumular(Ltcprod);
                    _Stocklote_Acumular(Ltdprod);
                    _Stocklote_Acumular(Ltctran);
                    _Stocklote_Acumular(Ltdtran);
                    _Stocklote_Acumular(Ltdepco);
                    _Stocklote_Acumular(LtdepcoT);
                    _Stocklote_Acumular(Ltdepve);
                    _Stocklote_Acumular(LtdepveT);

                    // Orders are accumulated only under the same flag that loaded them, so the
                    // orders loaded earlier are the ones counted here.
                    if (_lRevisarStockPedidos)
                    {
                        _Stocklote_Acumular(Ltpedco);
                        _Stocklote_Acumular(Ltpedve);
                    }

                    // Revisar el stock y sacar los resultados
                    ldt_AjustesStockNegativos_Lote = _Stocklote_Revisar_Stock(Ltregul);

                    // The review above runs while _oDataTable still holds the movements
                    // accumulated so far. The field is cleared only after that, and the
                    // regularisations and the review's adjustments are accumulated afterwards, so
                    // these steps must stay in this order.
                    _oDataTable = null;
                    _Stocklote_Acumular(Ltregul);
                    _Stocklote_Acumular(ldt_AjustesStockNegativos_Lote);

                    break;
            }

            // Grouping and sorting run before costing. The grouped table is the one that has its
            // coste column filled per row.
            _Stocklote_Ordenar();
            _Stocklote_CosteLot();
            return _oDataTable;
        }

        /// <summary>
        /// Añadir Precio de compra (coste) de los lotes
        /// </summary>
        private void _Stocklote_CosteLot()
        {

            string lcWhere = string.Empty;
            string lcLote = string.Empty;
            string lcTalla = string.Empty;
            string lcColor = string.Empty;
            decimal Pcompra = 0;

            // Verificar si se utiliza la validación
            if (!_oLotesConfig._Coste_Lote)
                return;

            // Both early returns leave _oDataTable as it is, so the coste values from the grouping
            // remain.
            if (this._oDataTable == null)
                return;

            // Obtener precio de compra
            foreach (DataRow ldr in _oDataTable.Rows)
            {
                // Rows without a lot code are skipped and keep their grouped coste value.
                lcLote = ldr["lote"].ToString();
                if (string.IsNullOrWhiteSpace(lcLote))
                    continue;

                string lcArticulo = ldr["articulo"].ToString();
                // When _lColor is off, size and colour are sent empty, so the cost lookup is done
                // per article and lot only.
                if (_lColor)
                {
                    lcTalla = ldr["talla"].ToString();
                    lcColor = ldr["color"].ToString();
                }
                else
                {
                    lcTalla = string.Empty;
                    lcColor = string.Empty;
                }

                // The lot's date is passed to the cost lookup, and the result overwrites the coste
                // column row by row. The fecha column must hold a value that Convert.ToDateTime
                // can read.
                Pcompra = _Coste_Articulo_Lote(lcArticulo, lcLote, Convert.ToDateTime(ldr["fecha"]), lcTalla, lcColor);
                ldr["coste"] = Pcompra;
            }
        }
        /// <summary>
        /// Agrupar la tabla por almacen, articulo, talla, color y lote, y ordenarla por almacen, articulo y lote
        /// </summary>
        private void _Stocklote_Ordenar()
        {
            // With nothing accumulated, the table stays null and the caller gets null back from
            // _Stocklote.
            if (_oDataTable == null)
                return;



            // Collapses the accumulated movements to one row per warehouse, article, size, colour
            // and lot. The date is not part of the key, unlike in _Inventa_Lotes_Ltstini. For
            // example, entries of 10 and -4 units for the same lot become one row of 6 that
            // carries the later fecha. fecha, unidades, peso and coste must be non-null, because
            // Field<DateTime> and Field<decimal> throw on DBNull.
            DataTable dtCopia = _oDataTable.AsEnumerable().GroupBy(item => new
            {
                almacen = item.Field<string>("almacen"),
                articulo = item.Field<string>("articulo"),
                talla = item.Field<string>("talla"),
                color = item.Field<string>("color"),
                lote = item.Field<string>("lote"),
            })
            .Select(g => new
            {
                articulo = g.Key.articulo,
                talla = g.Key.talla,
                color = g.Key.color,
                lote = g.Key.lote,
                almacen = g.Key.almacen,
                fecha = g.Max(max => max.Field<DateTime>("fecha")),
                unidades = g.Sum(x => x.Field<decimal>("unidades")),
                peso = g.Sum(x => x.Field<decimal>("peso")),
                caducidad = g.Select(x => x.Field<DateTime?>("caducidad")).DefaultIfEmpty().Max(),
                coste = g.Max(max => max.Field<decimal>("coste"))
            }).__CopyToDataTable();


            // The grouped copy replaces the shared field, so later steps and callers only see the
            // collapsed rows.
            _oDataTable = dtCopia;

            dtCopia = null;

            // The sort names warehouse, article and lot only, so size and colour do not set the
            // order within a lot.
            _oDataTable.DefaultView.Sort = "almacen ASC, articulo ASC, lote ASC ";

            // Setting DefaultView.Sort does not reorder the Rows collection. ToTable builds a new
            // table in view order, so loops over Rows, such as the one in _Stocklote_CosteLot, see
            // the sorted order.
            _oDataTable = _oDataTable.DefaultView.ToTable();

        }
        #endregion "Publicos"
    }
}
