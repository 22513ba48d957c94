/*
 * Builds the row tables behind the stock valuation report in stages, and expands articles sold by
 * serial number into one row per serial. The column names show the chain: prepararDatosCajas
 * left-joins stock rows to box totals, prepararDatosPeso left-joins that result to weight figures,
 * and prepararDatosTarifa takes the weighted rows and can attach a sale price from one selected
 * tariff. Each stage reads columns the previous one produced, so they must run in that order.
 * valoracionStockSeries works on the finished valuation table: it queries the serials of each
 * serial-sold article up to the valuation date, then inserts them just below that article's row
 * with their warranty date.
 */
using brinoria.db;
using brinoria.listados.Clases;
using velnetor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
namespace brinoria.listados.Listados
{
    public partial class ValoracionStock : brinoria.listados.Clases.Listados
    {
	    /// <summary>
	    /// Takes the rows produced by prepararDatosPeso and returns the same column layout with
	    /// PVPTARIFA filled. When the tariff stage is off, every input row is copied with PVPTARIFA
	    /// set to 0.
	    /// </summary>
	    private DataTable prepararDatosTarifa(DataTable ldtQueryPeso)
        {
            // The tariff stage runs only when a tariff code is set and _nTipoPrecio is exactly 4;
            // any other value takes the else branch.
            if (!String.IsNullOrWhiteSpace(_ctxtTarifa) && _nTipoPrecio == 4)
            {
                // Holds prices for articles with actua_colo below 2, which are priced per article
                // only; talla and color come back as empty strings and are not used in the join.
                DataTable stock_TarifaSinColor = new DataTable();

                // TALLAS Y COLOR
                DB.SQLExec("Select p.articulo, '' AS talla, '' AS color, p.pvp " +
                            "From " + DB.SQLDatabase("GESTION", "PVP") + " p " +
                            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " a On p.articulo = a.codigo " +
                            " Where a.actua_colo < 2 " +
                            " And p.tarifa = " + DB.SQLString(_ctxtTarifa) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "p", "articulo", _Operador_Condicional.And, false),
                            ref stock_TarifaSinColor);
                // Inner join on article alone, so every size and colour row of such an article
                // gets the same price. A stock row whose article has no price in the tariff, or is
                // priced per colour, does not appear in this table.
                DataTable datosSinColor = (from disp in ldtQueryPeso.AsEnumerable()
                                           join stock_Tarifa in stock_TarifaSinColor.AsEnumerable()
                                           on new { Articulo = disp.Field<string>("ARTICULO") } equals new { Articulo = stock_Tarifa.Field<string>("ARTICULO") }
                                           select new
                                           {
                                               // The same column list and order are used in all
                                               // three projections of this method, so the two
                                               // tariff tables can be combined and callers see one
                                               // layout either way.
                                               ALMACEN = disp.Field<string>("ALMACEN"),
                                               ARTICULO = disp.Field<string>("ARTICULO"),
                                               NOMBRE = disp.Field<string>("NOMBRE"),
                                               TALLA = disp.Field<string>("TALLA"),
                                               COLOR = disp.Field<string>("COLOR"),
                                               TOTAL = disp.Field<decimal>("TOTAL"),
                                               CAJAS = disp.Field<decimal>("CAJAS"),
                                               COST_ULT = disp.Field<decimal>("COST_ULT"),
                                               PVPTARIFA = stock_Tarifa.Field<decimal>("pvp"),
                                               PMSTO = disp.Field<decimal>("PMSTO"),
                                               PMCOM = disp.Field<decimal>("PMCOM"),
                                               PMSTOU = disp.Field<decimal>("PMSTOU"),
                                               PMCOMU = disp.Field<decimal>("PMCOMU"),
                                               NOMBRE_ALM = disp.Field<string>("NOMBRE_ALM"),
                                               FAMILIA = disp.Field<string>("FAMILIA"),
                                               NOMBRE_FAM = disp.Field<string>("NOMBRE_FAM"),
                                               TIPO_ART = disp.Field<string>("TIPO_ART"),
                                               PESO = disp.Field<decimal>("PESO")
                                           })
                                            .__CopyToDataTable();

                // CON COLOR
                DataTable stock_TarifaColorC = new DataTable();
                // Articles with actua_colo equal to 2 are priced per size and colour from PVPCOL,
                // so here the report's size and colour filters are appended as well as the family,
                // subfamily, brand and article ones.
                DB.SQLExec("Select p.articulo, p.talla, p.color, p.pvp " +
                            "From " + DB.SQLDatabase("GESTION", "PVPCOL") + " p " +
                            " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " a On p.articulo = a.codigo " +
                            " Where a.actua_colo = 2 " +
                            " And p.tarifa = " + DB.SQLString(_ctxtTarifa) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "p", "articulo", _Operador_Condicional.And, false) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "p", "talla", _Operador_Condicional.And, false) +
                            _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "p", "color", _Operador_Condicional.And, false),
                            ref stock_TarifaColorC);
                // Inner join on article, size and colour together. A stock row matches only if the
                // tariff has a price for that exact combination; otherwise it is left out of the
                // result.
                DataTable datosConColor = (from disp in ldtQueryPeso.AsEnumerable()
                                           join stock_TarifaColor in stock_TarifaColorC.AsEnumerable()
                                           on new { Articulo = disp.Field<string>("ARTICULO"), Talla = disp.Field<string>("TALLA"), Color = disp.Field<string>("COLOR") }
                                           equals new { Articulo = stock_TarifaColor.Field<string>("ARTICULO"), Talla = stock_TarifaColor.Field<string>("TALLA"), Color = stock_TarifaColor.Field<string>("COLOR") }
                                           select new
                                           {
                                               ALMACEN = disp.Field<string>("ALMACEN"),
                                               ARTICULO = disp.Field<string>("ARTICULO"),
                                               NOMBRE = disp.Field<string>("NOMBRE"),
                                               TALLA = disp.Field<string>("TALLA"),
                                               COLOR = disp.Field<string>("COLOR"),
                                               TOTAL = disp.Field<decimal>("TOTAL"),
                                               CAJAS = disp.Field<decimal>("CAJAS"),
                                               COST_ULT = disp.Field<decimal>("COST_ULT"),
                                               PVPTARIFA = stock_TarifaColor.Field<decimal>("pvp"),
                                               PMSTO = disp.Field<decimal>("PMSTO"),
                                               PMCOM = disp.Field<decimal>("PMCOM"),
                                               PMSTOU = disp.Field<decimal>("PMSTOU"),
                                               PMCOMU = disp.Field<decimal>("PMCOMU"),
                                               NOMBRE_ALM = disp.Field<string>("NOMBRE_ALM"),
                                               FAMILIA = disp.Field<string>("FAMILIA"),
                                               NOMBRE_FAM = disp.Field<string>("NOMBRE_FAM"),
                                               TIPO_ART = disp.Field<string>("TIPO_ART"),
                                               PESO = disp.Field<decimal>("PESO")
                                           })
                                            .__CopyToDataTable();
                // datosSinColor is passed by ref and receives the per-colour rows, so the returned
                // table holds both groups of priced articles.
                DBfunctions.SQLUnionDatatable(ref datosSinColor, datosConColor);
                return datosSinColor;
            }
            else
            {
                // No tariff pricing: the projection only restates the input columns, with
                // PVPTARIFA set to 0 so later code can still read it.
                return (from disp in ldtQueryPeso.AsEnumerable()
                        select new
                        {
                            ALMACEN = disp.Field<string>("ALMACEN"),
                            ARTICULO = disp.Field<string>("ARTICULO"),
                            NOMBRE = disp.Field<string>("NOMBRE"),
                            TALLA = disp.Field<string>("TALLA"),
                            COLOR = disp.Field<string>("COLOR"),
                            TOTAL = disp.Field<decimal>("TOTAL"),
                            CAJAS = disp.Field<decimal>("CAJAS"),
                            COST_ULT = disp.Field<decimal>("COST_ULT"),
                            PVPTARIFA = Convert.ToDecimal(0),
                            PMSTO = disp.Field<decimal>("PMSTO"),
                            PMCOM = disp.Field<decimal>("PMCOM"),
                            PMSTOU = disp.Field<decimal>("PMSTOU"),
                            PMCOMU = disp.Field<decimal>("PMCOMU"),
                            NOMBRE_ALM = disp.Field<string>("NOMBRE_ALM"),
                            FAMILIA = disp.Field<string>("FAMILIA"),
                            NOMBRE_FAM = disp.Field<string>("NOMBRE_FAM"),
                            TIPO_ART = disp.Field<string>("TIPO_ART"),
                            PESO = disp.Field<decimal>("PESO")
                        })
                        .__CopyToDataTable();
            }
        }

        /// <summary>
        /// Adds weight data to the output of prepararDatosCajas by matching warehouse, article,
        /// size and colour. Every input row is kept, whether or not it has a weight row.
        /// </summary>
        private DataTable prepararDatosPeso(DataTable ldtQueryCajas, DataTable ldtStock_Peso)
        {
            // Group join plus DefaultIfEmpty makes a left join: dPesoTotal is null when no weight
            // row matches. If several weight rows match one key, the input row is repeated once
            // per match.
            return (from disp in ldtQueryCajas.AsEnumerable()
                    join stock_Peso in ldtStock_Peso.AsEnumerable()
                    on new { Almacen = disp.Field<string>("ALMACEN"), Articulo = disp.Field<string>("ARTICULO"), Talla = disp.Field<string>("TALLA"), Color = disp.Field<string>("COLOR") }
                    equals new { Almacen = stock_Peso.Field<string>("ALMACEN"), Articulo = stock_Peso.Field<string>("ARTICULO"), Talla = stock_Peso.Field<string>("TALLA"), Color = stock_Peso.Field<string>("COLOR") }
                    into leftJoin
                    from dPesoTotal in leftJoin.DefaultIfEmpty()
                    select new
                    {
                        // When a weight row exists, its PMSTOCK, PMCOMPRA, PMSTOCKUNI and
                        // PMCOMPRAUNI replace the four average prices, and its TOTAL becomes PESO.
                        // Without one, the prices from the box stage are kept and PESO is 0.
                        ALMACEN = disp.Field<string>("ALMACEN"),
                        ARTICULO = disp.Field<string>("ARTICULO"),
                        NOMBRE = disp.Field<string>("NOMBRE"),
                        TALLA = disp.Field<string>("TALLA"),
                        COLOR = disp.Field<string>("COLOR"),
                        TOTAL = disp.Field<decimal>("TOTAL"),
                        CAJAS = disp.Field<decimal>("CAJAS"),
                        COST_ULT = disp.Field<decimal>("COST_ULT"),
                        PVPTARIFA = Convert.ToDecimal(0),
                        PMSTO = dPesoTotal != null ? dPesoTotal.Field<decimal>("PMSTOCK") : disp.Field<decimal>("PMSTO"),
                        PMCOM = dPesoTotal != null ? dPesoTotal.Field<decimal>("PMCOMPRA") : disp.Field<decimal>("PMCOM"),
                        PMSTOU = dPesoTotal != null ? dPesoTotal.Field<decimal>("PMSTOCKUNI") : disp.Field<decimal>("PMSTOU"),
                        PMCOMU = dPesoTotal != null ? dPesoTotal.Field<decimal>("PMCOMPRAUNI") : disp.Field<decimal>("PMCOMU"),
                        NOMBRE_ALM = disp.Field<string>("NOMBRE_ALM"),
                        FAMILIA = disp.Field<string>("FAMILIA"),
                        NOMBRE_FAM = disp.Field<string>("NOMBRE_FAM"),
                        TIPO_ART = disp.Field<string>("TIPO_ART"),
                        PESO = (dPesoTotal != null ? dPesoTotal.Field<decimal>("TOTAL") : Convert.ToDecimal(0)),
                    })
                        .__CopyToDataTable();
        }

        /// <summary>
        /// First stage: joins stock rows to box totals on warehouse, article, size and colour, and
        /// renames the stock table's average price columns to the short names the later stages
        /// read.
        /// </summary>
        private DataTable prepararDatosCajas(DataTable ldtStock, DataTable ldtStock_Cajas)
        {
            // Left join as in prepararDatosPeso: a stock row without box data keeps its place, and
            // CAJAS becomes 0.
            return (from stock in ldtStock.AsEnumerable()
                    join stock_Cajas in ldtStock_Cajas.AsEnumerable()
                    on new { Almacen = stock.Field<string>("ALMACEN"), Articulo = stock.Field<string>("ARTICULO"), Talla = stock.Field<string>("TALLA"), Color = stock.Field<string>("COLOR") } 
                    equals new { Almacen = stock_Cajas.Field<string>("ALMACEN"), Articulo = stock_Cajas.Field<string>("ARTICULO"), Talla = stock_Cajas.Field<string>("TALLA"), Color = stock_Cajas.Field<string>("COLOR") }
                    into leftJoin
                    from dTotalCajas in leftJoin.DefaultIfEmpty()
                    select new
                    {
                        // The output has a PVP column instead of PVPTARIFA and no PESO column;
                        // prepararDatosPeso builds both of those from scratch, so neither is read
                        // here.
                        ALMACEN = stock.Field<string>("ALMACEN"),
                        NOMBRE = stock.Field<string>("NOMBRE"),
                        ARTICULO = stock.Field<string>("ARTICULO"),
                        TALLA = stock.Field<string>("TALLA"),
                        COLOR = stock.Field<string>("COLOR"),
                        TOTAL = stock.Field<decimal>("TOTAL"),
                        CAJAS = (dTotalCajas != null ? dTotalCajas.Field<decimal>("TOTAL") : Convert.ToDecimal(0)),
                        COST_ULT = stock.Field<decimal>("COST_ULT"),
                        PVP = Convert.ToDecimal(0),
                        PMSTO = stock.Field<decimal>("PMSTOCK"),
                        PMCOM = stock.Field<decimal>("PMCOMPRA"),
                        PMSTOU = stock.Field<decimal>("PMSTOCKUNI"),
                        PMCOMU = stock.Field<decimal>("PMCOMPRAUNI"),
                        NOMBRE_ALM = stock.Field<string>("NOMBRE_ALM"),
                        FAMILIA = stock.Field<string>("FAMILIA"),
                        NOMBRE_FAM = stock.Field<string>("NOMBRE_FAM"),
                        TIPO_ART = stock.Field<string>("TIPO_ART"),
                    })
            .__CopyToDataTable();
        }

        /// <summary>
        /// Runs on the finished valuation table, which must already have columns articulo2,
        /// unidades, bold, almacen, talla, color and serie. For each qualifying row it inserts rows
        /// holding serial, units and warranty date directly beneath it.
        /// </summary>
        private void valoracionStockSeries(ref DataTable ldtValoracion, DateTime? ldFecha, Stock.TipoValoracion loTipoValoracion)
        {
            string _sFiltroPrecios;
            DataTable _dtSeries = new DataTable();
            brinoria.serie.StocksDeSeries _fStocksSeries = new brinoria.serie.StocksDeSeries();
            // A single Articulo instance is reused for every row: its _Codigo is reset before
            // _Venserie is read.
            brinoria.articulo.Articulo _fArticulo = new brinoria.articulo.Articulo();
            //Guardamos las posiciones de las filas a las que hay que añadir las series
            Stack<int> posiciones = new Stack<int>();
            // Maps each insertion position to the serial rows that go there; the positions are
            // also pushed on the stack so they can be replayed from last to first.
            Dictionary<int, IEnumerable<DataRow>> series = new Dictionary<int, IEnumerable<DataRow>>();
            // Rows cannot be inserted while Rows is being enumerated, so this pass only collects
            // positions and serials; the inserting is done in the loop after it.
            foreach (DataRow dFila in ldtValoracion.Rows)
            {
                // Only rows with an article code in articulo2 and nonzero units are considered.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(dFila["articulo2"])) && Convert.ToDecimal(dFila["unidades"]) != 0)
                {
                    // Rows whose bold value is true are skipped by the empty branch; a DBNull or
                    // false bold value falls through to the serial lookup.
                    if ((!(dFila["bold"].Equals(System.DBNull.Value))) && (Convert.ToBoolean(dFila["bold"]) == true))
                    {
                    }
                    else
                    {
                        // Assigning the code before reading _Venserie means the flag is read for
                        // this row's article.
                        _fArticulo._Codigo = Convert.ToString(dFila["articulo2"]);
                        if (_fArticulo._Venserie)
                        {
                            _sFiltroPrecios = String.Empty;
                            // Serials are restricted to records dated on or before the valuation
                            // date and to this row's article.
                            _sFiltroPrecios += " AND c.fecha <= " + brinoria.db.DB.SQLString(ldFecha);
                            _sFiltroPrecios += " AND d.articulo = " + brinoria.db.DB.SQLString(dFila["articulo2"]);
                            // With per-warehouse breakdown the serials must belong to this row's
                            // warehouse; otherwise the report's warehouse filter is applied
                            // instead.
                            if (_lDesglosarporAlmacen)
                            {
                                _sFiltroPrecios += " AND c.almacen = " + brinoria.db.DB.SQLString(dFila["almacen"]);
                            }
                            else
                            {
                                _sFiltroPrecios += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen", _Operador_Condicional.And, false);
                            }
                            // Size and colour are added to the filter only when the global
                            // wl_color variable converts to true.
                            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color")) == true)
                            {
                                _sFiltroPrecios += " AND d.talla = " + brinoria.db.DB.SQLString(dFila["talla"]);
                                _sFiltroPrecios += " AND d.color = " + brinoria.db.DB.SQLString(dFila["color"]);
                            }
                            // An empty or null result adds nothing for this row.
                            _dtSeries = _fStocksSeries._StockSerie(_sFiltroPrecios, loTipoValoracion, ldFecha);

                            if(_dtSeries != null && _dtSeries.Rows.Count > 0)
                            {
                                if(!_lDesglosarporAlmacen)
                                {
                                    // Without a warehouse breakdown, a serial seen in several
                                    // warehouses is merged and its units summed; for example rows
                                    // for one serial with 1 and -1 units become a single row with
                                    // 0.
                                    DataTable _dtSeriesAgrupadas = _dtSeries.AsEnumerable()
                                        .GroupBy(item => new
                                        {
                                            articulo = item.Field<string>("articulo"),
                                            talla = item.Field<string>("talla"),
                                            color = item.Field<string>("color"),
                                            serie = item.Field<string>("serie")
                                        })
                                        .Select(g => new {
                                            articulo = g.Key.articulo,
                                            talla = g.Key.talla,
                                            color = g.Key.color,
                                            serie = g.Key.serie,
                                            unidades = g.Sum(x => x.Field<decimal>("unidades"))
                                        })
                                        .__CopyToDataTable();
                                    // Sorting by article, size, colour and serial fixes the order
                                    // in which the grouped serials are inserted.
                                    _dtSeriesAgrupadas.DefaultView.Sort = "articulo ASC, talla ASC, color ASC, serie ASC ";
                                    _dtSeries = _dtSeriesAgrupadas.DefaultView.ToTable();
                                }
                                // Position is the index just after the article row, so its serials
                                // are placed beneath it. Each row index is distinct, so series.Add
                                // never receives a duplicate key.
                                int posicion = ldtValoracion.Rows.IndexOf(dFila) + 1;
                                posiciones.Push(posicion);
                                series.Add(posicion, _dtSeries.AsEnumerable());
                            }
                        }
                    }
                }
            }

            // The warranty column is added here, after the collecting pass; the table must not
            // already have a garantia column, or Columns.Add throws.
            ldtValoracion.Columns.Add("garantia", typeof(DateTime));
            // A Stack enumerates its last push first, so positions are handled from the bottom of
            // the table up. For serials due at 4 and 8, inserting at 8 first leaves index 4
            // pointing at the right place.
            foreach(var key in posiciones)
            {
                IEnumerable<DataRow> venSeries = series[key];
                // Every row is inserted at the same index, so each one pushes the previous one
                // down. Going through the serials in reverse, C then B then A, leaves them in
                // order A, B, C.
                foreach (DataRow serie in venSeries.Reverse())
                {
                    DataRow dFila = ldtValoracion.NewRow();
                    dFila["serie"] = serie["serie"];
                    dFila["unidades"] = serie["unidades"];
                    DataTable garantias = new DataTable();
                    // One query per serial looks up its purchase record; only the first row
                    // returned is used.
                    DB.SQLExec("Select c.serie, c.garantia, c.baja " +
                    " From " + DB.SQLDatabase("COMUNES", "COMPRAS") + " c " +
                    " Where c.serie = " + DB.SQLString(serie["serie"]),
                     ref garantias);
                    if (garantias != null && garantias.Rows.Count > 0)
                    {
                        dFila["garantia"] = garantias.Rows[0]["garantia"];
                    }
                    // The serial row is inserted only when a purchase record exists and its baja
                    // field is blank. A serial with no purchase record, or with baja filled in,
                    // adds no row.
                    if (garantias != null && garantias.Rows.Count > 0 && string.IsNullOrWhiteSpace(Convert.ToString(garantias.Rows[0]["baja"])))
                    {
                        ldtValoracion.Rows.InsertAt(dFila, key);
                    }
                }
            }
        }
    }
}
