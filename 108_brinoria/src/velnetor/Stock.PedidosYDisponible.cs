/*
 * Builds the available-stock figures for the Stock form from pending sales orders, pending
 * purchase orders, stock and pending production. Each query method builds SQL that sums
 * outstanding quantities per warehouse, article, size and colour. Add-on hooks may rewrite that
 * SQL and then the resulting table. The method then recasts TOTAL as weight or boxes when the
 * calculation mode asks, and stores the grouped table in a shared field. CalcularDisponible reads
 * the shared stock, sales-order and production tables, so they must hold current data before it
 * runs. It subtracts pending sales from stock and then pending production, using
 * CorreccionDesagrupado to collapse duplicate keys so a primary key can be set.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;

namespace velnetor
{
    public partial class Stock : IStock
    {
        #region Métodos Internos

        /// <summary>
        /// Fills _dtStaticPedVenta with the outstanding quantities of sales orders that are neither
        /// cancelled nor transferred, grouped by warehouse, article, size and colour.
        /// </summary>
        private void _ConsultarPedVenta()
        {
            DataTable dt = new DataTable();

            // Empties the shared table up front; it is replaced by the Agrupar result at the end.
            _dtStaticPedVenta.Clear();
            // Extra size and colour conditions for the WHERE clause; it stays empty when the
            // _pwl_Color flag is off.
            String wsWhereArticle = "";
            
            //Tenemos en cuenta los filtros de talla y color del propietario Articulo
            if (_pwl_Color)
            {
                // Applies when either size bound is set.
                if (!String.IsNullOrWhiteSpace(_Talla_Min) || !String.IsNullOrWhiteSpace(_Talla_Max))
                {
                    // Equal bounds give an exact match, e.g. min and max both "M" yields D.TALLA
                    // equal to "M" passed through DB.SQLString; otherwise the condition is an
                    // inclusive range.
                    if (_Talla_Min.Equals(_Talla_Max))
                    {
                        wsWhereArticle += " And D.TALLA = " + DB.SQLString(_Talla_Min) + " ";
                    }
                    else
                    {
                        wsWhereArticle += " And D.TALLA >= " + DB.SQLString(_Talla_Min) + " And D.TALLA <= " + DB.SQLString(_Talla_Max) + " ";
                    }
                }
                // Same choice for colour, decided independently of size, so both conditions can be
                // appended together.
                if (!String.IsNullOrWhiteSpace(_Color_Min) || !String.IsNullOrWhiteSpace(_Color_Max))
                {
                    if (_Color_Min.Equals(_Color_Max))
                    {
                        wsWhereArticle += " And D.COLOR = " + DB.SQLString(_Color_Min) + " ";
                    }
                    else
                    {
                        wsWhereArticle += " And D.COLOR >= " + DB.SQLString(_Color_Min) + " And D.COLOR <= " + DB.SQLString(_Color_Max) + " ";
                    }
                }
            }

            //Consulta
            Object wsSQL = "Select 'TOTAL' As GRUPTOTAL, " + 
            "C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, " + 
            " Sum(D.UNIDADES-D.SERVIDAS) As TOTAL, " +
            " Sum(D.UNIDADES) As UNIDADES, " +
            " Sum((D.PESO/D.UNIDADES)*(D.UNIDADES-D.SERVIDAS)) As PESO, " +
            " Sum(D.CAJAS) As CAJAS, " +
            " Sum(D.CAJASERV) As CAJASERV, " +
            " 0.00 As PMSTOCK, 0.00 As PMCOMPRA, " +
            " 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, " +
            "MAX(A.COST_ULT1) As COST_ULT " +
            " From " + DB.SQLDatabase("GESTION", "C_PEDIVE") + " C " +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_PEDIVE") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA " +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
            " Where " + _PropertiesWhere("C", "D", "A", _pwl_Normal, true, "ALMACEN", true, true) + 
            " And C.CANCELADO = " + DB.SQLString(false) +
            " And C.TRASPASADO = " + DB.SQLString(false) +
            " And D.UNIDADES-D.SERVIDAS != 0 AND D.TIPO_IVA<>''" +  //Ja no ens interessen les linies d'albara de despesa - cap implicació comptable
            wsWhereArticle + " Group BY C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR";
            // wsSQL is typed Object so the same ref argument carries the SQL text into the Before
            // hook, which may rewrite it, and later the DataTable into the After hook. In the
            // query, TOTAL is pending units (UNIDADES-SERVIDAS) and PESO prorates the line weight
            // to the pending part. For example, 10 units weighing 20 with 4 served gives 20/10*6 =
            // 12.
            _Addons_ConsultarPedVenta(TipoExecute.Before, ref wsSQL);
            // Runs the SQL, possibly rewritten, into dt; the cast requires the Before hook to have
            // left a string in wsSQL.
            DB.SQLExec((String)wsSQL, ref dt);

            foreach (DataRow drSQL in dt.Rows)
            {
                // Recasts TOTAL for the calculation mode; any other mode keeps pending units. A
                // row whose weight or box count is zero also keeps its unit figure.
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        if (drSQL.Field<Decimal>("PESO") != 0)
                        {
                            drSQL["TOTAL"] = drSQL.Field<Decimal>("PESO");
                        }
                        break;
                    case TipoCalculo.Cajas:
                        if (drSQL.Field<Decimal>("CAJAS") != 0)
                        {
                            // Boxes still to serve, e.g. CAJAS 10 and CAJASERV 4 gives TOTAL 6.
                            drSQL["TOTAL"] = drSQL.Field<Decimal>("CAJAS") - drSQL.Field<Decimal>("CAJASERV");
                        }
                        break;
                }
            }

            // Hands the recast table to the After hook, which may modify or replace it before
            // grouping.
            wsSQL = dt;
            _Addons_ConsultarPedVenta(TipoExecute.After, ref wsSQL);
            dt = (DataTable)wsSQL;

            // The grouped result replaces the shared table that CalcularDisponible reads.
            _dtStaticPedVenta = Agrupar(dt, "TOTAL", true, true, true, true, true);
        }

        /// <summary>
        /// Purchase-order counterpart of _ConsultarPedVenta over C_PEDICO and D_PEDICO, storing
        /// into _dtStaticPedCompra. Header and lines join on company and number only, and no
        /// VAT-type condition is applied.
        /// </summary>
        private void _ConsultarPedCompra()
        {
            DataTable dt = new DataTable();

            _dtStaticPedCompra.Clear();

            string wsWhereArticle = "";
            
            //Tenemos en cuenta los filtros de talla y color del propietario Articulo
            if (_pwl_Color)
            {
                // Here size and colour always use an inclusive range, even when both bounds are
                // equal.
                if (!String.IsNullOrWhiteSpace(_Talla_Min) || !String.IsNullOrWhiteSpace(_Talla_Max))
                {
                    // Each range is applied only when one of its own bounds is set.
                    wsWhereArticle = " And D.TALLA >= " + DB.SQLString(_Talla_Min) + " And D.TALLA <= " + DB.SQLString(_Talla_Max);
                }
                if (!String.IsNullOrWhiteSpace(_Color_Min) || !String.IsNullOrWhiteSpace(_Color_Max))
                {
                    wsWhereArticle += " And D.COLOR >= " + DB.SQLString(_Color_Min) + " And D.COLOR <= " + DB.SQLString(_Color_Max);
                }
            }

            //Consulta
            Object wsSQL = "Select 'TOTAL' As GRUPTOTAL, " +
            "C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, " +
            " Sum(D.UNIDADES-D.SERVIDAS) As TOTAL, " +
            " Sum(D.UNIDADES) As UNIDADES, " +
            " Sum((D.PESO/D.UNIDADES)*(D.UNIDADES-D.SERVIDAS)) As PESO, " +
            " Sum(D.CAJAS) As CAJAS, " +
            " Sum(D.CAJASERV) As CAJASERV, " +
            " 0.00 As PMSTOCK, 0.00 As PMCOMPRA, " +
            " 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, " +
            "MAX(A.COST_ULT1) As COST_ULT " +
            " From " + DB.SQLDatabase("GESTION", "C_PEDICO") + " C " +
            " Inner Join " + DB.SQLDatabase("GESTION", "D_PEDICO") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " +
            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
            " Where " + _PropertiesWhere("C", "D", "A", _pwl_Normal, true, "ALMACEN", true, true) +
            " And C.CANCELADO = " + DB.SQLString(false) +
            " And C.TRASPASADO = " + DB.SQLString(false) +
            " And D.UNIDADES-D.SERVIDAS != 0 " + wsWhereArticle +
            " Group BY C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR";
            // Same hook order as for sales orders: SQL text before execution, DataTable after.
            _Addons_ConsultarPedCompra(TipoExecute.Before, ref wsSQL);
            DB.SQLExec((String)wsSQL, ref dt);

            // Same TOTAL recasting by weight or boxes as for sales orders.
            foreach (DataRow drSQL in dt.Rows)
            {
                switch (_TipoCalculo)
                {
                    case TipoCalculo.Peso:
                        if (drSQL.Field<Decimal>("PESO") != 0)
                        {
                            drSQL["TOTAL"] = drSQL.Field<Decimal>("PESO");
                        }
                        break;
                    case TipoCalculo.Cajas:
                        if (drSQL.Field<Decimal>("CAJAS") != 0)
                        {
                            drSQL["TOTAL"] = drSQL.Field<Decimal>("CAJAS") - drSQL.Field<Decimal>("CAJASERV");
                        }
                        break;
                }
            }

            wsSQL = dt;
            _Addons_ConsultarPedCompra(TipoExecute.After, ref wsSQL);
            dt = (DataTable)wsSQL;

            // Overwrites the shared purchase-order table with the grouped result.
            _dtStaticPedCompra = Agrupar(dt, "TOTAL", true, true, true, true, true);
        }

        /// <summary>
        /// Returns the available quantity per warehouse, article, size and colour, adding a TIPO
        /// column set to "TOTAL". Stock FINAL minus pending sales, minus pending production. For
        /// example, FINAL 50 with 12 pending on sales orders and 5 in production gives 33.
        /// </summary>
        private DataTable CalcularDisponible(String tcAlmacen = "")
        {
            // Blank rows used as fallbacks in the left joins below when a key has no match.
            DataRow NouPVenta = _dtStaticPedVenta.NewRow();
            DataRow NouStock = _dtStaticStock.NewRow();
            if (string.IsNullOrEmpty(tcAlmacen)) { tcAlmacen = this._pwc_Almacen; }
            DataTable dt;

            //Mezclamos para tener todos los artículos/color/talla. Creamos el datatable del disponible.
            //Primer sólo está el stock, el pedido de venta pendiente sólo debemos restarlo al stock
            if (_dtStaticStock.Rows.Count == 0)
            {
                // With no stock rows, availability is just pending sales negated, e.g. 12 pending
                // gives -12, and all cost columns are zero.
                dt = _dtStaticPedVenta.AsEnumerable().Select(pventa =>
 new {
                        ALMACEN = pventa.Field<String>("ALMACEN"),
                        ARTICULO = pventa.Field<String>("ARTICULO"),
                        TALLA = pventa.Field<String>("TALLA"),
                        COLOR = pventa.Field<String>("COLOR"),
                        TOTAL = (-pventa.Field<Decimal>("TOTAL")),
                        PMSTOCK = 0.00M,
                        PMCOMPRA = 0.00M,
                        COST_ULT = 0.00M,
                        PMSTOCKUNI = 0.00M,
                        PMCOMPRAUNI = 0.00M
                    }).__CopyToDataTable();
            }
            else
            {
                // Left join from stock to sales on the four-column key. Each stock row yields one
                // output row per matching sales row, or one row against the blank fallback. Costs
                // come from the stock row.
                dt = (from stock in _dtStaticStock.AsEnumerable()
                      join pventa in _dtStaticPedVenta.AsEnumerable() on
                         new { almacen = stock.Field<String>("ALMACEN"), articulo = stock.Field<String>("ARTICULO"), talla = stock.Field<String>("TALLA"), color = stock.Field<String>("COLOR") }
                     equals
                         new { almacen = pventa.Field<String>("ALMACEN"), articulo = pventa.Field<String>("ARTICULO"), talla = pventa.Field<String>("TALLA"), color = pventa.Field<String>("COLOR") }
                         into stpv
                      from npventa in stpv.DefaultIfEmpty(NouPVenta)
                      select new
                      {
                          ALMACEN = stock.Field<String>("ALMACEN"),
                          ARTICULO = stock.Field<String>("ARTICULO"),
                          TALLA = stock.Field<String>("TALLA"),
                          COLOR = stock.Field<String>("COLOR"),
                          TOTAL = stock.Field<Decimal>("FINAL") - npventa.Field<Decimal>("TOTAL"),
                          PMSTOCK = stock.Field<Decimal>("PMSTOCK"),
                          PMCOMPRA = stock.Field<Decimal>("PMCOMPRA"),
                          COST_ULT = stock.Field<Decimal>("COST_ULT"),
                          PMSTOCKUNI = stock.Field<Decimal>("PMSTOCKUNI"),
                          PMCOMPRAUNI = stock.Field<Decimal>("PMCOMPRAUNI")
                      }).__CopyToDataTable();

                //Hay que realizar el mismo proceso pero al contrario los que existen en pedidos de venta y no tenemos en stock
                //No importa el almacen para añadir estos movimientos a la tabla del total de stock
                try
                {
                    // Reverse left join that keeps every sales row, including keys with no stock.
                    // For those, FINAL is read as null and counted as 0, so 7 pending gives -7.
                    // Cost columns come from the sales table, where the query set them to 0.00.
                    DataTable dt1 = (from pventa in _dtStaticPedVenta.AsEnumerable()
                                     join stock in _dtStaticStock.AsEnumerable() on
                                        new { almacen = pventa.Field<String>("ALMACEN"), articulo = pventa.Field<String>("ARTICULO"), talla = pventa.Field<String>("TALLA"), color = pventa.Field<String>("COLOR") }
                                     equals
                                        new { almacen = stock.Field<String>("ALMACEN"), articulo = stock.Field<String>("ARTICULO"), talla = stock.Field<String>("TALLA"), color = stock.Field<String>("COLOR") }
                                        into npstk
                                     from nstock in npstk.DefaultIfEmpty(NouStock)
                                     select new
                                     {
                                         ALMACEN = pventa.Field<String>("ALMACEN"),
                                         ARTICULO = pventa.Field<String>("ARTICULO"),
                                         TALLA = pventa.Field<String>("TALLA"),
                                         COLOR = pventa.Field<String>("COLOR"),
                                         TOTAL = (nstock.Field<Decimal?>("FINAL") ?? 0.0M) - pventa.Field<Decimal>("TOTAL"),
                                         PMSTOCK = pventa.Field<Decimal>("PMSTOCK"),
                                         PMCOMPRA = pventa.Field<Decimal>("PMCOMPRA"),
                                         COST_ULT = pventa.Field<Decimal>("COST_ULT"),
                                         PMSTOCKUNI = pventa.Field<Decimal>("PMSTOCKUNI"),
                                         PMCOMPRAUNI = pventa.Field<Decimal>("PMCOMPRAUNI")
                                     }).__CopyToDataTable();

                    // Sums rows sharing a key first; setting the primary key below requires the
                    // four key columns to be unique in dt.
                    dt = CorreccionDesagrupado(dt);
                    //hacer una copia de la tabla original
                    DataTable dt1COPY = dt.Copy();
                    //establecer la clave de búsqueda de la tabla dt
                    dt.CaseSensitive = true;
                    // With this key, Merge updates rows whose key already exists and appends the
                    // rest, so sales-only keys are added without duplicating matched ones.
                    // CaseSensitive keeps keys that differ only in letter case apart.
                    dt.PrimaryKey = new DataColumn[4] { dt.Columns["almacen"], dt.Columns["articulo"], dt.Columns["talla"], dt.Columns["color"] };
                    //unificar las dos tablas en una sola mediante el método merge
                    dt.Merge(dt1);
                    // This merges the copy taken after duplicates were summed, so its rows are
                    // merged into the grouped table by key.
                    dt.Merge(dt1COPY);
                }
                catch (Exception ex)
                {
                    // A failure anywhere in this block is logged, and processing continues with dt
                    // as it stood at that point.
                    DB.Registrar_Error(ex);
                }
            }

            //Si no hay disponible, sólo queda la producción pendiente en negativo
            if (dt.Rows.Count == 0)
            {
                // With nothing available from stock or sales, the result is only pending
                // production negated, e.g. 5 in production gives -5.
                return _dtStaticEnProduccio.AsEnumerable().Select(prod =>
 new {
                        TIPO = "TOTAL",
                        ALMACEN = prod.Field<String>("ALMACEN"),
                        ARTICULO = prod.Field<String>("ARTICULO"),
                        TALLA = prod.Field<String>("TALLA"),
                        COLOR = prod.Field<String>("COLOR"),
                        TOTAL = -prod.Field<Decimal>("TOTAL"),
                        PMSTOCK = 0.00M,
                        PMCOMPRA = 0.00M,
                        COST_ULT = 0.00M,
                        PMSTOCKUNI = 0.00M,
                        PMCOMPRAUNI = 0.00M
                    }).__CopyToDataTable();
            }
            else
            {
                //Descontamos el Producción pendiente
                return (from disp in dt.AsEnumerable()
                        join prod in _dtStaticEnProduccio.AsEnumerable() on
                         new { almacen = disp.Field<String>("ALMACEN"), articulo = disp.Field<String>("ARTICULO"), talla = disp.Field<String>("TALLA"), color = disp.Field<String>("COLOR") }
                     equals
                         new { almacen = prod.Field<String>("ALMACEN"), articulo = prod.Field<String>("ARTICULO"), talla = prod.Field<String>("TALLA"), color = prod.Field<String>("COLOR") }
                         into stpv
                        from npprod in stpv.DefaultIfEmpty(NouPVenta)
                        select new
                        {
                            // Left join from availability to production on the same key; a row
                            // with no production match subtracts 0 through the null fallback, so
                            // its TOTAL is unchanged.
                            TIPO = "TOTAL",
                            ALMACEN = disp.Field<String>("ALMACEN"),
                            ARTICULO = disp.Field<String>("ARTICULO"),
                            TALLA = disp.Field<String>("TALLA"),
                            COLOR = disp.Field<String>("COLOR"),
                            TOTAL = disp.Field<Decimal>("TOTAL") - (npprod.Field<Decimal?>("TOTAL") ?? 0.0M),
                            PMSTOCK = disp.Field<Decimal>("PMSTOCK"),
                            PMCOMPRA = disp.Field<Decimal>("PMCOMPRA"),
                            COST_ULT = disp.Field<Decimal>("COST_ULT"),
                            PMSTOCKUNI = disp.Field<Decimal>("PMSTOCKUNI"),
                            PMCOMPRAUNI = disp.Field<Decimal>("PMCOMPRAUNI")
                        }).__CopyToDataTable();
            }
        }

        /// <summary>
        /// Collapses rows sharing warehouse, article, size and colour into one, summing TOTAL and
        /// every cost column. For example, two rows with TOTAL 3 and 5 become one row with 8.
        /// </summary>
        private DataTable CorreccionDesagrupado(DataTable datos)
        {
            var grupos = datos.AsEnumerable().Cast<DataRow>().ToList().GroupBy(c => new { almacen = c.Field<string>("ALMACEN"), articulo = c.Field<string>("ARTICULO"), talla = c.Field<string>("TALLA"), color = c.Field<string>("COLOR") })
                .Select(gcs => new
                {
                    gcs.Key.almacen,
                    gcs.Key.articulo,
                    gcs.Key.talla,
                    gcs.Key.color,
                    total = gcs.Sum(x => x.Field<decimal>("TOTAL")),
                    pmstock = gcs.Sum(x => x.Field<decimal>("PMSTOCK")),
                    pmcompra = gcs.Sum(x => x.Field<decimal>("PMCOMPRA")),
                    cost_ult = gcs.Sum(x => x.Field<decimal>("COST_ULT")),
                    pmstockuni = gcs.Sum(x => x.Field<decimal>("PMSTOCKUNI")),
                    pmcomprauni = gcs.Sum(x => x.Field<decimal>("PMCOMPRAUNI")),
                    rows = gcs.ToList()
                });

            // Rebuilds only when at least one key repeats; otherwise the input table instance
            // itself is returned unchanged.
            var hayGrupoAVariosDatarows = grupos.Any(r => r.rows.Count > 1);

            if (hayGrupoAVariosDatarows)
            {
                // The new table starts empty with the same schema; only the ten columns assigned
                // below are filled in each new row.
                var dtModelo = datos.Clone();   //Clone -> Copia solo estructura

                foreach (var grupo in grupos)
                {
                    var nuevoDatarow = dtModelo.NewRow();

                    nuevoDatarow["ALMACEN"] = grupo.almacen;
                    nuevoDatarow["ARTICULO"] = grupo.articulo;
                    nuevoDatarow["TALLA"] = grupo.talla;
                    nuevoDatarow["COLOR"] = grupo.color;
                    nuevoDatarow["TOTAL"] = grupo.total;
                    nuevoDatarow["PMSTOCK"] = grupo.pmstock;
                    nuevoDatarow["PMCOMPRA"] = grupo.pmcompra;
                    nuevoDatarow["COST_ULT"] = grupo.cost_ult;
                    nuevoDatarow["PMSTOCKUNI"] = grupo.pmstockuni;
                    nuevoDatarow["PMCOMPRAUNI"] = grupo.pmcomprauni;

                    dtModelo.Rows.Add(nuevoDatarow);
                }

                return dtModelo;
            }

            return datos;
        }

        #endregion
    }
}
