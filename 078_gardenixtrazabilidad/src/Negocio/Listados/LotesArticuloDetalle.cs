/*
 * Builds a lot movement listing. _DataTable turns the article, lot, size, colour, warehouse and
 * date filters on the "lt" alias into one filter string. It returns the table from
 * Lote._Cuenta_Corriente_Lotes unchanged, with no grouping or sorting in this class. The columns,
 * captions and masks cover movement fields such as entry and exit units and weights and their
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db.Clases;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using velnetor;

namespace gardenix.trazabilidad.Negocio.Listados
{
    // Agrupado por articulo / lote + movimientos
    public class LotesArticuloDetalle : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Only chooses whether the lot column is captioned "Partida" or "Lote".
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private string _cFiltro = string.Empty;
        private DataTable _dtDades;

        public override List<string> _ReportColumns
        {
            // A fixed list of 21 columns. Unlike the grouped listing it has no cost column and
            // does not depend on the lot settings.
            get { return new List<string> { "fecha", "unidades", "tipo", "numero", "letra", "proveedor", "total", "totalpeso", "empresa", "lote", "articulo", "almacen", "caducidad", "documento", "peso", "talla", "color", "unient", "unisal", "pesoent", "pesosal" }; }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // As in the grouped listing, only this fixed dictionary reaches the base, whatever
            // tldTranslate holds.
            Dictionary<string, string> _dTldTranslate = new Dictionary<string, string>
            {
                { "tipo", "Tipo" },
                { "unient", "Entrada" },
                { "unisal", "Salida" },
                { "pesoent", "Peso Ent." },
                { "pesosal", "Peso Sal." },
                { "total", "Total" },
                { "totalpeso", "Peso Total" },
                { "lote", (_lTorbetro) ? "Partida" : "Lote" },
                { "caducidad", "Caducidad" },
                { "almacen", "Almacén" }
            };
            base._SetColumnCaptions(tldTranslate: _dTldTranslate);
        }

        public override void _SetColumnMasks()
        {
            if (this._Resultados is null) return;
            foreach (DataColumn _dcColumn in this._Resultados.Columns)
            {
                // The unit mask goes to units, total, entries and exits, and the weight mask to
                // their weight counterparts. Columns such as fecha or numero get no mask.
                switch (_dcColumn.ColumnName.ToString().Trim())
                {
                    case "unidades":
                    case "total":
                    case "unient":
                    case "unisal":
                        _dcColumn.ExtendedProperties.Add("Mascara", base._Mascara_Unidades);
                        break;
                    case "peso":
                    case "totalpeso":
                    case "pesoent":
                    case "pesosal":
                        _dcColumn.ExtendedProperties.Add("Mascara", base._Mascara_Peso);
                        break;

                }
            }
            base._SetColumnMasks();
        }

        public override DataTable _DataTable()
        {
            int _nConStockStock0Todos = this._Opcion_Entero("nConStockStock0Todos", 0);
            // Clearing the table and the filter first keeps an earlier load from carrying into
            // this one.
            this._dtDades = null;
            this._cFiltro = string.Empty;
            // Unlike the grouped report, this one can also filter by lot, size and colour. The
            // filter text is rebuilt from empty on each call.
            this._cFiltro += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "lt", "articulo");
            this._cFiltro += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Lote, "lt", "lote");
            this._cFiltro += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Talla, "lt", "talla");
            this._cFiltro += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Color, "lt", "color");
            this._cFiltro += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "lt", "almacen");
            this._cFiltro += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "lt", "fecha");

            Lote _oLote = new Lote();
            // The filter string is the only input to the movement query.
            this._dtDades = _oLote._Cuenta_Corriente_Lotes(_cFiltro);

            return this._dtDades;
        }

    }
}
