/*
 * Handles lot transfers between document lines. The warehouse and operation date are filled in
 * from the line when the caller leaves them out. Candidate lots come from the abstract
 * TraspasoLotes_ObtenerCandidatos hook and are turned into oLotesDepositoTraspaso items. The unit
 * total then goes through TraspasoLotes_Valor_Traspaso to give the returned figure. _Show and
 * _ObtenerTodos both set the shared _Almacen and _FechaOperacion fields before any query, so the
 * hooks they call see that call's values. _Traspasar runs each selected lot through
 * TraspasoLotes_Ejecutar and then refreshes stock once for the destination line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;

namespace brinoria.lote.Clases
{
    public abstract partial class LoteTraspaso : Lote, brinoria.interficies.ITraspasosExtendidos
    {
        /// <summary>
        /// The default returns an empty list, so unless a subclass overrides it, _Show stores an
        /// empty selection and its total comes from the stock-control fallback or is zero.
        /// </summary>
        protected virtual List<oLotesDepositoTraspaso> _Obtener_Datos(brinoria.interficies.IDocumentLinea toLinea)
        {
            List<oLotesDepositoTraspaso> result = new List<oLotesDepositoTraspaso>();
            return result;
        }

        public decimal _Show(brinoria.interficies.IDocumentLinea toLinea, object toValues, string tcAlmacen = "", bool tlAuto = true, DateTime? tdFecha = null)
        {
            decimal num = 0m;
            _Almacen = tcAlmacen;
            // A null, empty or whitespace-only warehouse argument falls back to the line's own
            // warehouse.
            if (string.IsNullOrWhiteSpace(_Almacen))
            {
                _Almacen = toLinea._Almacen;
            }

            _FechaOperacion = tdFecha;
            // A null date falls back to the line's date.
            if (!_FechaOperacion.HasValue)
            {
                _FechaOperacion = toLinea._Fecha;
            }

            // Lot assignment is started before the data is read and before the selection is passed
            // to TraspasoLotes_Guardar_Seleccionados.
            _Iniciar_Asignacion_Lotes(toLinea, tlAuto, false);
            List<oLotesDepositoTraspaso> list = _Obtener_Datos(toLinea);
            TraspasoLotes_Guardar_Seleccionados(toLinea, list);
            // Normally this is the sum of lot units; for example, lots of 3 and 2 give 5. Only
            // when no lots exist and stock control is disabled does the hook supply the units
            // instead.
            num = ((list.Count != 0 || !_Desactivar_Control_Stock())
                ? list.Sum((oLotesDepositoTraspaso x) => x._Unidades)
                : TraspasoLotes_Unidades_Traspaso(toLinea));
            return TraspasoLotes_Valor_Traspaso(toLinea, num);
        }

        /// <summary>
        /// Primero traspasa y después cuando ha traspasado todo refresca
        /// </summary>
        public bool _Traspasar(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestino, object toValores)
        {
            // A null or non-list value skips both execution and the refresh, and the method still
            // returns true.
            if (toValores != null && toValores is List<oLotesDepositoTraspaso>)
            {
                foreach (oLotesDepositoTraspaso item in toValores as List<oLotesDepositoTraspaso>)
                {
                    TraspasoLotes_Ejecutar(toLineaOrigen, toLineaDestino, item);
                }

                // The refresh runs once, after every lot is executed, using the destination line's
                // article, warehouse, size and colour.
                _Refrescar_Stocks(toLineaDestino._Articulo, toLineaDestino._Almacen, toLineaDestino._Talla, toLineaDestino._Color);
            }

            return true;
        }

        /// <summary>
        /// toResultado receives the list of lots when the query succeeds with rows; otherwise it is
        /// set to null.
        /// </summary>
        public decimal _ObtenerTodos(brinoria.interficies.IDocumentLinea toLinea, ref object toResultado, string tcAlmacen = "", DateTime? tdFecha = null)
        {
            bool flag = false;
            decimal num = 0m;
            DataTable dataTable = new DataTable();
            List<oLotesDepositoTraspaso> list = new List<oLotesDepositoTraspaso>();
            _Almacen = tcAlmacen;
            if (string.IsNullOrWhiteSpace(_Almacen))
            {
                _Almacen = toLinea._Almacen;
            }

            if (tdFecha.HasValue)
            {
                _FechaOperacion = Convert.ToDateTime(tdFecha);
            }
            else
            {
                _FechaOperacion = toLinea._Fecha;
            }

            flag = _ConsultarDatosTraspaso(toLinea, ref dataTable);
            if (flag && dataTable.Rows.Count > 0)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // The lot code and location are trimmed of trailing spaces before use.
                    oLotesDepositoTraspaso item = new oLotesDepositoTraspaso
                    {
                        _Codigo = row.Field<string>("lote").TrimEnd(),
                        _Ubicacion = Convert.ToString(row["ubica"]).TrimEnd()
                    };
                    // When the lot configuration has no expiry, _Caducidad is left unset.
                    if (!_oLotesConfig._Sin_Caducidad)
                    {
                        item._Caducidad = row.Field<DateTime?>("caducidad");
                    }

                    item._Unidades = row.Field<decimal>("unidades");
                    // Weight is read only when the global wl_peso variable is true.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
                    {
                        item._Peso = row.Field<decimal>("peso");
                    }

                    list.Add(item);
                }

                toResultado = list;
            }
            else
            {
                toResultado = null;
            }

            num = ((list.Count != 0 || !_Desactivar_Control_Stock())
                ? list.Sum((oLotesDepositoTraspaso x) => x._Unidades)
                : TraspasoLotes_Unidades_Traspaso(toLinea));
            // This overrides the earlier total: if the query failed and stock control is off, the
            // line's own units are used. For example, a failed query on a 10-unit line passes 10
            // to the value hook.
            if (!flag && _Desactivar_Control_Stock())
            {
                num = toLinea._Unidades;
            }

            return TraspasoLotes_Valor_Traspaso(toLinea, num);
        }

        public bool _CancelarTraspaso(brinoria.interficies.IDocumentLinea toLinea)
        {
            return TraspasoLotes_Cancelar(toLinea);
        }

        public bool _AsignacionEAN128(brinoria.interficies.IDocumentLinea toLinea, brinoria.articulo.BuscarPorBarras toBarras)
        {
            // The stock check applies only to sales lines; other line types go straight to the
            // hook.
            if (toLinea is brinoria.docsven.Docsven.IDocVentaLin)
            {
                decimal[] array = new decimal[2];
                bool flag = false;
                DataTable dataTable = new DataTable();
                // The first element holds the lot's unit stock and the second its weight stock, as
                // compared below.
                array = _Stocklote(toLinea._Articulo, toBarras._Lote, _dDataIni, _dDataFin, toBarras._Almacen, toLinea._Talla, toLinea._Color);
                brinoria.db.DB.SQLExec("select solopeso from " + brinoria.db.DB.SQLDatabase("LOTES", "ARTLOT") + " where ARTICULO= " + brinoria.db.DB.SQLString(toLinea._Articulo) + " ", ref dataTable);
                if (dataTable.Rows.Count > 0)
                {
                    // Only the first row's solopeso flag is used; with no row the article is
                    // checked by units.
                    flag = Convert.ToBoolean(dataTable.Rows[0]["solopeso"]);
                }

                // Assignment is rejected when the scanned units exceed the lot's unit stock for an
                // article sold by units, or when the scanned weight/price value exceeds the weight
                // stock for a weight-only article. For example, scanning 5 units against a stock
                // of 4 returns false.
                if (!flag && decimal.Compare(toBarras._Unidades, array[0]) > 0 || flag && decimal.Compare(toBarras._PesoPrecio, array[1]) > 0)
                {
                    return false;
                }
            }

            return TraspasoLotes_Asignacion128(toLinea, toBarras);
        }

        protected override string _Obtener_Nombre_Articulo() => _oDocLin._Definicion;

        protected override bool _Es_Documento_Entrada() => _lDocEntrada;

        protected override decimal _Get_Unidades_Linea() => _oDocLin._Traspasar_Unidades;

        /// <summary>
        /// Weight is prorated by the units to transfer. For example, a weight of 12 over 4 units
        /// with 1 to transfer gives 3. A zero unit count returns the full weight and avoids
        /// division by zero.
        /// </summary>
        protected override decimal _Get_Peso_Linea()
        {
            if (_oDocLin._Unidades != 0)
            {
                return _oDocLin._Peso / _oDocLin._Unidades * _oDocLin._Traspasar_Unidades;
            }

            return _oDocLin._Peso;
        }

        protected override void _Preparar_UpdateSilent_Unidades(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            // Old and new values are set equal. Dictionary.Add throws if the key is already
            // present, so each of these is called at most once per dictionary.
            ewCampo value = new ewCampo
            {
                _OldVal = tnValor,
                _NewVal = tnValor
            };
            toDic.Add("_nTraspasar_Unidades", value);
        }

        protected override void _Preparar_UpdateSilent_Peso(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            ewCampo value = new ewCampo
            {
                _OldVal = tnValor,
                _NewVal = tnValor
            };
            toDic.Add("_nTraspasar_Peso", value);
        }

        protected override void _Preparar_UpdateSilent_Cajas(decimal tnValor, ref Dictionary<string, object> toDic)
        {
            ewCampo value = new ewCampo
            {
                _OldVal = tnValor,
                _NewVal = tnValor
            };
            toDic.Add("_nTraspasar_Cajas", value);
        }

        /// <summary>
        /// Returns an empty list when the query fails or returns no rows; otherwise it holds one
        /// LinVenDetLotes per candidate row.
        /// </summary>
        private BindingList<LinVenDetLotes> _GetTraspasables(brinoria.interficies.IDocumentLinea toLinea)
        {
            DataTable lcTablaLotes = new DataTable();
            BindingList<LinVenDetLotes> llist = new BindingList<LinVenDetLotes>();
            llist.Clear();

            if (!_ConsultarDatosTraspaso(toLinea, ref lcTablaLotes) || lcTablaLotes.Rows.Count <= 0)
            {
                return llist;
            }

            foreach (DataRow row in lcTablaLotes.Rows)
            {
                llist.Add(new LinVenDetLotes(toLinea, row, true));
            }

            return llist;
        }

        private bool _ConsultarDatosTraspaso(brinoria.interficies.IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return TraspasoLotes_ObtenerCandidatos(toLinea, ref tdtDatos);
        }

        protected abstract void TraspasoLotes_Ejecutar(brinoria.interficies.IDocumentLinea toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso);

        protected abstract void TraspasoLotes_Guardar_Seleccionados(brinoria.interficies.IDocumentLinea toLinea, List<oLotesDepositoTraspaso> tlistaLotes);

        /// <summary>
        /// Implementations fill the table with the lote, ubica, caducidad, unidades and peso
        /// columns read by _ObtenerTodos, and return false on failure.
        /// </summary>
        protected abstract bool TraspasoLotes_ObtenerCandidatos(brinoria.interficies.IDocumentLinea toLinea, ref DataTable tdtDatos);

        /// <summary>
        /// Its return value is what _Show and _ObtenerTodos return to their callers.
        /// </summary>
        protected abstract decimal TraspasoLotes_Valor_Traspaso(brinoria.interficies.IDocumentLinea toLinea, decimal lnValor);

        protected abstract bool TraspasoLotes_Cancelar(brinoria.interficies.IDocumentLinea toLinea);

        protected abstract bool TraspasoLotes_Asignacion128(brinoria.interficies.IDocumentLinea toLinea, brinoria.articulo.BuscarPorBarras toBarras);

        /// <summary>
        /// Supplies the units only when no lots are found and stock control is disabled.
        /// </summary>
        protected abstract decimal TraspasoLotes_Unidades_Traspaso(brinoria.interficies.IDocumentLinea toLinea);
    }
}
