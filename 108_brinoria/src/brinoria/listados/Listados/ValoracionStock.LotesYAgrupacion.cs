/*
 * Adds three steps that rework stock tables held in DataTables, each handing its result back by
 * replacing or changing the caller's table through a ref parameter. valoracionStockLotes queries
 * the lot stock of each lot-managed article row and inserts one detail row per lot beneath it.
 * agruparDatos sorts the stock rows, groups them by article, size, colour, series, lot and
 * optionally warehouse, and writes totals into a freshly built table. incluirAlmacenesCero pairs
 * every article with every warehouse so warehouses without stock still appear. All three read the
 * class's shared option fields, such as _lDesglosarporAlmacen and _nDesglosadoAgrupado.
 */
namespace brinoria.listados.Listados
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Linq;
    using global::brinoria.db;
    using global::brinoria.listados.Clases;

    public partial class ValoracionStock : Clases.Listados
    {
        /// <summary>
        /// Calcula el detalle por lotes de la valoración de stocks y lo incluye en el datatable valrado.
        /// </summary>
        /// <param name="ldtValoracion">Datatable con el desglose de valoración de stocks.</param>
        /// <param name="ldFecha">Fecha de la valoración.</param>
        /// <param name="loTipoValoracion">Tipo de valoración: Salidas o Entradas.</param>
        private void valoracionStockLotes(ref DataTable ldtValoracion, DateTime? ldFecha, velnetor.Stock.TipoValoracion loTipoValoracion)
        {
            var lsFiltroSQL = default(string);
            var ltdLotes = default(DataTable);
            var loLote = new lote.Clases.Lote();
            var loArticulo = new articulo.Articulo();
            // Lot rows are collected first and inserted only after the loop, because inserting
            // while enumerating ldtValoracion.Rows would change the collection being iterated; the
            // stack keeps the insert positions and the dictionary maps each position to its lot
            // rows.
            var loPilaFilas = new Stack<int>();
            var loLotesValoracion = new Dictionary<int, IEnumerable<DataRow>>();

            foreach (DataRow lfilaValoracion in ldtValoracion.Rows)
            {
                // Rows with no article code, with zero units or flagged bold (footer lines) get no
                // lot detail.
                if (string.IsNullOrWhiteSpace(Convert.ToString(lfilaValoracion["articulo2"]))
                    || Convert.ToDecimal(lfilaValoracion["unidades"]) == 0
                    || (!DBNull.Value.Equals(lfilaValoracion["bold"])
                    && Convert.ToBoolean(lfilaValoracion["bold"])))   // Línea de pie
                    continue;

                loArticulo._Codigo = Convert.ToString(lfilaValoracion["articulo2"]);

                // Articles whose _Venlote is false are not lot-managed, so no lot query is run for
                // them.
                if (!loArticulo._Venlote)
                    continue;

                // The filter is rebuilt from empty on every pass so no condition from the previous
                // article carries over.
                lsFiltroSQL = string.Empty;
                lsFiltroSQL += " AND lt.fecha <= " + DB.SQLString(ldFecha);
                lsFiltroSQL += " AND lt.articulo = " + DB.SQLString(lfilaValoracion["articulo2"]);

                // In per-warehouse mode the query is limited to this row's warehouse; otherwise
                // the report's own warehouse filter is applied, so one query covers all selected
                // warehouses.
                if (_lDesglosarporAlmacen)
                    lsFiltroSQL += " AND lt.almacen = " + DB.SQLString(lfilaValoracion["almacen"]);
                else
                    lsFiltroSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "lt", "almacen", _Operador_Condicional.And, false);

                // When the global wl_color variable is true, lots must also match the row's size
                // and colour.
                if(Convert.ToBoolean(global::brinoria.@global.EW_GLOBAL._GetVariable("wl_color")))
                {
                    lsFiltroSQL += " AND lt.talla = " + DB.SQLString(lfilaValoracion["talla"]);
                    lsFiltroSQL += " AND lt.color = " + DB.SQLString(lfilaValoracion["color"]);
                }

                ltdLotes = loLote._Stocklote(lsFiltroSQL, loTipoValoracion, ldFecha);

                if (ltdLotes == null || ltdLotes.Rows.Count == 0)
                    continue;

                // Lots with both zero units and zero weight are dropped; if none remain the row is
                // skipped, which also matters because CopyToDataTable throws on an empty sequence.
                var rowsWithUnidades = ltdLotes.Select("unidades <> 0 or peso <> 0");
                if (rowsWithUnidades.Length == 0)
                    continue;

                ltdLotes = rowsWithUnidades.CopyToDataTable();

                // Without per-warehouse breakdown the same lot can come back once per warehouse,
                // so rows are merged per article, size, colour and lot, summing units and weight
                // and keeping the latest expiry, then sorted by those four keys.
                if (!_lDesglosarporAlmacen)
                {
                    var dvLotes = ltdLotes.AsEnumerable()
                                          .GroupBy(item => new
                                          {
                                              articulo = item.Field<string>("articulo"),
                                              talla = item.Field<string>("talla"),
                                              color = item.Field<string>("color"),
                                              lote = item.Field<string>("lote")
                                          })
                                          .Select(g => new
                                          {
                                              articulo = g.Key.articulo,
                                              talla = g.Key.talla,
                                              color = g.Key.color,
                                              lote = g.Key.lote,
                                              caducidad = g.DefaultIfEmpty().Max(x => x.Field<DateTime?>("caducidad")),
                                              unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                              peso = g.Sum(x => x.Field<decimal>("peso"))
                                          })
                                          .__CopyToDataTable();

                    dvLotes.DefaultView.Sort = " articulo ASC, talla ASC, color ASC, lote ASC ";
                    ltdLotes = dvLotes.DefaultView.ToTable();
                }

                // The lots go right after the article row, so the stored position is the row's
                // index plus one.
                var lnFilaCorrespondiente = ldtValoracion.Rows.IndexOf(lfilaValoracion) + 1;
                loPilaFilas.Push(lnFilaCorrespondiente);
                loLotesValoracion.Add(lnFilaCorrespondiente, ltdLotes.AsEnumerable());
            }

            // The expiry column is added here because the inserted lot rows are its only values.
            ldtValoracion.Columns.Add("caducidad", typeof(DateTime));
            // Enumerating a Stack yields the last pushed position first, so rows are filled from
            // the bottom up; inserting lower down never shifts the earlier, smaller positions
            // still waiting to be used.
            foreach (int lnFila in loPilaFilas)
            {
                // Every lot is inserted at the same position, which pushes the previous one down,
                // so the list is walked in reverse to keep its order: lots A, B, C go in as C,
                // then B, then A, leaving A, B, C.
                foreach (DataRow row in loLotesValoracion[lnFila].Reverse())
                {
                    var ldRow = ldtValoracion.NewRow();
                    ldRow["lote"] = row["lote"];
                    ldRow["unidades"] = row["unidades"];
                    ldRow["caducidad"] = row["caducidad"];

                    // Weight is copied only when the report shows weight; the other columns of the
                    // lot row stay empty.
                    if (_lPeso)
                        ldRow["peso"] = row["peso"];

                    ldtValoracion.Rows.InsertAt(ldRow, lnFila);
                }
            }
        }

        /// <summary>
        /// Agrupa y totaliza los datos de stock según el tipo de desglose.
        /// </summary>
        /// <param name="tdtStocks">Datatable con los datos de stock.</param>
        private void agruparDatos(ref DataTable tdtStocks)
        {
            // loArticulo and loFamilia hold the previous row's article and family, so a value is
            // printed only when it changes from one row to the next.
            var loArticulo = string.Empty;
            var loFamilia = string.Empty;
            var lsGroupby = String.Empty;
            var ltdTemp = new DataTable();

            // Ordenación de los datos
            if (_nDesglosadoAgrupado != 0)
            {
                // Any grouping mode other than 0 sorts by family first (by name or by code), then
                // by article name or code, then by warehouse, e.g. "Familia,Articulo,Almacen".
                if (_lOrden_Nombre)
                    lsGroupby = "Nombre_Fam,";
                else
                    lsGroupby = "Familia,";
            }

            if (_lOrden_Nombre)
                lsGroupby += "Nombre";
            else
                lsGroupby += "Articulo";

            lsGroupby += ",Almacen";

            // The sort runs only when rows exist, since CopyToDataTable throws on an empty set of
            // rows.
            if (tdtStocks.Rows.Count > 0)
                tdtStocks = tdtStocks.Select(" ", lsGroupby).CopyToDataTable();

            // Mode 1 leaves out the article columns, leaving family-level columns in the output.
            if (_nDesglosadoAgrupado != 1)
            {
                ltdTemp.Columns.Add("articulo", typeof(string)).DefaultValue = "";
                ltdTemp.Columns.Add("articulo2", typeof(string)).DefaultValue = "";
                ltdTemp.Columns.Add("nombre", typeof(string)).DefaultValue = "";
                ltdTemp.Columns.Add("talla", typeof(string)).DefaultValue = "";
                ltdTemp.Columns.Add("color", typeof(string)).DefaultValue = "";
            }

            if (_lDesglosarSeries)
                ltdTemp.Columns.Add("serie", typeof(string)).DefaultValue = "";

            if (_lDesglosarLotes)
                ltdTemp.Columns.Add("lote", typeof(string)).DefaultValue = "";

            ltdTemp.Columns.Add("familia", typeof(string)).DefaultValue = "";
            ltdTemp.Columns.Add("nombre_fam", typeof(string)).DefaultValue = "";
            if (_lDesglosarporAlmacen)
                ltdTemp.Columns.Add("almacen", typeof(string)).DefaultValue = "";
            ltdTemp.Columns.Add("cajas", typeof(decimal)).DefaultValue = 0;
            ltdTemp.Columns.Add("peso", typeof(decimal)).DefaultValue = 0;
            ltdTemp.Columns.Add("unidades", typeof(decimal)).DefaultValue = 0;
            ltdTemp.Columns.Add("precio", typeof(decimal)).DefaultValue = 0;
            ltdTemp.Columns.Add("total", typeof(decimal)).DefaultValue = 0;

            bool llDetallarArticulo = !(_nDesglosadoAgrupado == 1);

            // Rows marked detallararticulo are left out, and the direct casts need articulo,
            // talla, color, serie, lote and detallararticulo to hold non-null values in every
            // remaining row.
            var lodatos = from stock
                          in tdtStocks.AsEnumerable()
                          where !(bool)stock["detallararticulo"]
                          group stock by new
                          {
                              // Warehouse is part of the key only in per-warehouse mode; otherwise
                              // it is always an empty string, so stock from all warehouses falls
                              // into one group.
                              articulo = (string)stock["articulo"],
                              talla = (string)stock["talla"],
                              color = (string)stock["color"],
                              serie = (string)stock["serie"],
                              lote = (string)stock["lote"],
                              almacen = _lDesglosarporAlmacen ? stock.Field<string>("ALMACEN") : string.Empty,
                          } into stockGroup
                          select new
                          {
                              // GroupBy keeps the order in which each key first appears, so groups
                              // follow the sort above. Quantities, boxes, weight and amount are
                              // summed, while text fields and the average price take the group's
                              // maximum.
                              articulo = stockGroup.Key.articulo,
                              talla = stockGroup.Key.talla,
                              color = stockGroup.Key.color,
                              familia = stockGroup.DefaultIfEmpty().Max(x => x.Field<string>("FAMILIA")),
                              nombre_fam = stockGroup.DefaultIfEmpty().Max(x => x.Field<string>("NOMBRE_FAM")),
                              nombre = stockGroup.DefaultIfEmpty().Max(x => x.Field<string>("NOMBRE")),
                              peso = stockGroup.Sum(x => x.Field<decimal>("PESO")),
                              almacen = stockGroup.DefaultIfEmpty().Max(x => x.Field<string>("ALMACEN")),
                              tipo_art = stockGroup.DefaultIfEmpty().Max(x => x.Field<string>("TIPO_ART")),
                              cajas = stockGroup.Sum(x => x.Field<decimal>("CAJAS")),
                              precio = stockGroup.DefaultIfEmpty().Max(x => x.Field<decimal>("PRECIO_MED")),
                              total = stockGroup.Sum(x => x.Field<decimal>("IMPORTE")),
                              unidades = stockGroup.Sum(x => x.Field<decimal>("UNIDADES"))
                          };

            var lblnLlaveAgrupadaCambiada = false;
            foreach (var stockData in lodatos)
            {
                var lrow = ltdTemp.NewRow();
                if (_nDesglosadoAgrupado != 1)
                {
                    // The article code and name are written only on the first row of each run of
                    // rows for that article; later sizes or colours of the same article keep only
                    // articulo2.
                    if (loArticulo != stockData.articulo)
                    {
                        lrow["articulo"] = stockData.articulo;
                        lrow["nombre"] = stockData.nombre;
                    }
                    lrow["articulo2"] = stockData.articulo;
                    lrow["talla"] = stockData.talla;
                    lrow["color"] = stockData.color;
                }

                // Mode 1 writes the family only when it differs from the previous row, mode 2
                // writes it on every row, and mode 0 never writes it, leaving the empty default.
                lblnLlaveAgrupadaCambiada = (_nDesglosadoAgrupado == 1 && loFamilia != stockData.familia || _nDesglosadoAgrupado == 2);
                if (lblnLlaveAgrupadaCambiada)
                {
                    lrow["familia"] = stockData.familia;
                    lrow["nombre_fam"] = stockData.nombre_fam;
                }

                if (_lDesglosarporAlmacen)
                    lrow["almacen"] = stockData.almacen;

                lrow["unidades"] = stockData.unidades;
                lrow["cajas"] = stockData.cajas;
                lrow["peso"] = stockData.peso;
                lrow["precio"] = stockData.precio;

                // For articles of type PESO with a non-zero amount and weight, the price is
                // recomputed per weight unit and rounded with _Mascara_Precios, e.g. total 150 and
                // weight 60 give 2.5; the weight check prevents a division by zero.
                if (_lCalculodelPrecio && stockData.total != 0 && stockData.tipo_art == "PESO" && stockData.peso != 0)
                    lrow["precio"] = global::brinoria.functions.FUNCTIONS.redondeo(stockData.total / stockData.peso, _Mascara_Precios);

                lrow["total"] = stockData.total;

                // Para comprobar si ha cambiado el valor de la llave del GroupBy
                loFamilia = stockData.familia;
                loArticulo = stockData.articulo;
                ltdTemp.Rows.Add(lrow);
            }

            // The caller's table is replaced by a copy of the grouped table.
            tdtStocks = ltdTemp.Copy();
        }

        private void incluirAlmacenesCero(ref DataTable tdtArticulos, DataTable tdtAlmacenes)
        {
            // An empty article table is left as it is.
            if (tdtArticulos.Rows == null || tdtArticulos.Rows.Count == 0)
                return;

            // A blank row with the article table's schema, created but never added to it, serves
            // as the default for DefaultIfEmpty.
            var NouArticulo = tdtArticulos.NewRow();

            // Joining on two empty anonymous objects makes every key equal, so each warehouse is
            // paired with every article: 2 articles and 3 warehouses give 6 pairs, ordered by
            // article and then warehouse code.
            var lAlmacenesInclArtCero = from almacen in tdtAlmacenes.AsEnumerable()
                                        join articulos in tdtArticulos.AsEnumerable() on new { } equals new
                                        {
                                        } into sarticulos
                                        from narticulos in sarticulos.DefaultIfEmpty(NouArticulo)
                                        orderby narticulos.Field<string>("ARTICULO"), almacen.Field<string>("CODIGO")
                                        group narticulos
                                                  by new
                                                  {
                                                      // Each article and warehouse pair becomes one group,
                                                      // so every article gets a row for every warehouse,
                                                      // whether or not it has stock there.
                                                      articulo = narticulos.Field<string>("ARTICULO"),
                                                      almacen = almacen.Field<string>("CODIGO"),
                                                      nombre_alm = almacen.Field<string>("NOMBRE")
                                                  }
                                        into galmart
                                        where galmart.Any()
                                        select new
                                        {
                                            // Article data is taken as the group's maximum;
                                            // Field<decimal> throws on null, so COST_ULT and
                                            // UNICAJA must have values in every article row.
                                            almacen = galmart.Key.almacen,
                                            articulo = galmart.Key.articulo,
                                            nombre = galmart.Max(max => max.Field<string>("NOMBRE")),
                                            nombre_alm = galmart.Key.nombre_alm,
                                            cost_ult = galmart.Max(max => max.Field<decimal>("COST_ULT")),
                                            familia = galmart.Max(max => max.Field<string>("FAMILIA")),
                                            nombre_fam = galmart.Max(max => max.Field<string>("NOMBRE_FAM")),
                                            peso_unit = galmart.Max(max => max.Field<string>("PESO")),
                                            unicaja = galmart.Max(max => max.Field<decimal>("UNICAJA")),
                                        };

            // The caller's article table is replaced by the article and warehouse combinations.
            tdtArticulos = lAlmacenesInclArtCero.__CopyToDataTable();
        }
    }
}
