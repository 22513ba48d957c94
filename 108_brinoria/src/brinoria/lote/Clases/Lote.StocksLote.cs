/*
 * Reads and refreshes lot stock for the partial Lote class. _Stocklote looks up one article, lot,
 * warehouse, location, size and colour combination and returns its units and weight.
 * _Stocklote_Tabla builds optional filter clauses and passes them to the instance _Stocklote
 * overload, which values stock including deposits. _ObtenerLotesArticuloDetalle runs the LOTES
 * addon's per-article lot report from the period start date. _Refrescar_Stocks sets the shared
 * date-filter fields and then calls _Inventa_Lotes and _Actualitzar_Stocklotes, in that order.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using CallaBex.S50.Addons;
using brinoria.@global;
using brinoria.interficies;
using velnetor;
using sage._50.Core.brinoria.lote.Clases;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region "Stocks"

        public decimal[] _Stocklote(string tcArticulo, string tcLote, DateTime tdDataIni, DateTime tdDataFin, string tcAlmacen, string tcTalla = "", string tcColor = "", string tcUbica = "")
        {
            // Index 0 holds units and index 1 holds weight. Both stay 0 when the query fails or
            // finds no row, so a missing combination reads as {0, 0}.
            var laRetorno = new decimal[2];
            string lcFiltro = string.Empty;
            var dtRetorno = new DataTable();
            string lcEmpresaConsolida = EW_GLOBAL._Consolida("EMPRESA", true, false, "");
            // Every column filter is always applied, even when its value is empty. With the
            // default tcTalla "", only rows whose TALLA equals the quoted empty string match, so
            // blank size, colour or location are not wildcards here. FECHA is bounded only from
            // above, by tdDataFin.
            if (DB.SQLExec("SELECT * FROM "
                + DB.SQLDatabase("LOTES", "STOCKLOTES")
                + "  WHERE " + lcEmpresaConsolida
                + " AND ARTICULO  = " + DB.SQLString(tcArticulo)
                + " AND ALMACEN = " + DB.SQLString(tcAlmacen)
                + " AND LOTE = " + DB.SQLString(tcLote)
                + " AND UBICA = " + DB.SQLString(tcUbica)
                + " AND TALLA = " + DB.SQLString(tcTalla)
                + " AND COLOR = " + DB.SQLString(tcColor)
                + " AND FECHA   <= " + DB.SQLString(tdDataFin), ref dtRetorno) && dtRetorno.Rows.Count > 0)
            {
                // Only the first returned row is read. Any further matching rows are ignored.
                laRetorno[0] = Convert.ToDecimal(dtRetorno.Rows[0]["UNIDADES"]);
                laRetorno[1] = Convert.ToDecimal(dtRetorno.Rows[0]["PESO"]);
            }
            return laRetorno;
        }

        #endregion "Stocks"

        #region StocksDetallados

        /// <summary>
        /// Devuelve la tabla de stock de lotes aplicando los filtros indicados.
        /// </summary>
        public static DataTable _Stocklote_Tabla(string tcArticulo = "", string tcLote = "", string tcAlmacen = "", string tcTalla = "", string tcColor = "", string tcUbica = "")
        {
            var lcFiltro = string.Empty;
            var tabla = new DataTable();
            // A blank or whitespace value adds no clause. For example, tcArticulo "A1" with
            // everything else blank gives a single " AND lt.articulo = 'A1'"-style clause, and all
            // blanks give an empty filter. The clauses reference the alias lt.
            if (!string.IsNullOrWhiteSpace(tcArticulo))
            {
                lcFiltro += " AND lt.articulo  = " + DB.SQLString(tcArticulo);
            }
            if (!string.IsNullOrWhiteSpace(tcAlmacen))
            {
                lcFiltro += " AND lt.almacen = " + DB.SQLString(tcAlmacen);
            }
            if (!string.IsNullOrWhiteSpace(tcLote))
            {
                lcFiltro += " AND lt.lote = " + DB.SQLString(tcLote);
            }
            if (!string.IsNullOrWhiteSpace(tcUbica))
            {
                lcFiltro += " AND lt.ubica = " + DB.SQLString(tcUbica);
            }
            if (!string.IsNullOrWhiteSpace(tcTalla))
            {
                lcFiltro += " AND lt.talla = " + DB.SQLString(tcTalla);
            }
            if (!string.IsNullOrWhiteSpace(tcColor))
            {
                lcFiltro += " AND lt.color = " + DB.SQLString(tcColor);
            }

            // The overload called here is an instance method, so a fresh Lote is created to run it
            // from this static method.
            Lote clsLote = new Lote();
            tabla = clsLote._Stocklote(lcFiltro, velnetor.Stock.TipoValoracion.IncluyendoDepositos);
            return tabla;
        }

        /// <summary>
        /// Obtiene el detalle del lote del artículo desde el inicio del periodo hasta la fecha indicada.
        /// </summary>
        public static DataTable _ObtenerLotesArticuloDetalle(IDocStockLinea toLin, DataRow itemLotes, string tcAlmacen, DateTime tdFecha)
        {
            //La fecha desde la sacamos de wd_periodoini
            DateTime laFechaPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            // The addon is fetched by the key "LOTES" and cast explicitly. A missing addon gives
            // null, which leads to the null return below. A non-null addon of another type makes
            // the cast throw.
            IModuloTrazabilidad lclsInfCons = (IModuloTrazabilidad)AddonsController.Instance.AddonsManager.GetAddon("LOTES");
            if (lclsInfCons != null)
            {
                // The date range runs from the global wd_periodoini value up to tdFecha. The lot
                // comes from the "lote" column of itemLotes, and size and colour come from the
                // document line.
                FiltroInformesArticuloDetalles loFiltroInformesArticulo = new FiltroInformesArticuloDetalles()
                {
                    Almacen = tcAlmacen,
                    Articulo = toLin._Articulo,
                    FechaDesde = laFechaPeriodoIni,
                    FechaHasta = Convert.ToDateTime(tdFecha),
                    Lote = itemLotes.Field<string>("lote"),
                    Talla = toLin._Talla,
                    Color = toLin._Color
                };
                var tablaLotes = lclsInfCons.LanzarInformeLotesArticuloDetalle(loFiltroInformesArticulo)._Execute();
                return tablaLotes;
            }
            // Callers must handle null, which means the LOTES addon was not available.
            return null;
        }

        #endregion StocksDetallados

        #region pautes

        public void _Refrescar_Stocks(string tcArticulo, string tcAlmacen, string tcTalla = "", string tcColor = "")
        {
            string lcFiltro = "";
            // Article and warehouse are added even when empty. Size and colour are added only when
            // not blank.
            lcFiltro += " AND lt.articulo = " + DB.SQLString(tcArticulo);
            lcFiltro += " AND lt.almacen = " + DB.SQLString(tcAlmacen);

            if (!string.IsNullOrWhiteSpace(tcTalla))
            {
                lcFiltro += " AND lt.talla = " + DB.SQLString(tcTalla);
            }

            if (!string.IsNullOrWhiteSpace(tcColor))
            {
                lcFiltro += " AND lt.color = " + DB.SQLString(tcColor);
            }

            // These instance fields are set from _dDataIni and _dDataFin before the two calls
            // below, so those calls run with this object's current date range.
            _FiltroFechaInicial = " AND lt.fecha >= " + DB.SQLString(_dDataIni);
            _FiltroFechaFinal = " AND lt.fecha <= " + DB.SQLString(_dDataFin);

            // Inventory runs with the _Todos option before the stock-lot update for the same
            // article, warehouse, size and colour.
            _Inventa_Lotes(lcFiltro, Lote.InventaLotesTipo._Todos);

            _Actualitzar_Stocklotes(tcArticulo, tcAlmacen, tcTalla, tcColor);
        }

        #endregion pautes
    }
}
