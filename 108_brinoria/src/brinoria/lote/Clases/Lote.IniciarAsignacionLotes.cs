/*
 * Starts or reviews the lot assignment for one document line and writes the resulting units,
 * weight, boxes and cost back to that line. It needs a lot configuration and a warehouse, then
 * loads any lots already assigned to the line. With existing lots it checks that the sign of the
 * units does not change and reviews the assignment; without them it builds a new one. A successful
 * result is saved directly. Otherwise, if lot codes are available, the lot dialog is shown, or
 * automatic calls adjust the line themselves. Field changes are collected in a dictionary and
 * applied to the line with one `_UpdateSilent` call followed by `_Save`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using static velnetor.StockInventario;

namespace brinoria.lote.Clases
{
    #region class Lote
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        #region Métodos

        #region LOTES
        /// <summary>
        /// Returns false when there is no lot configuration, no warehouse, a sign conflict or no
        /// available lot codes, and true otherwise. `tlAutomatico` suppresses the no-stock warning
        /// and enables the automatic adjustment path.
        /// </summary>
        public bool _Iniciar_Asignacion_Lotes(dynamic toDocumentoLinea, bool tlAutomatico = false, bool tlPedido = false)
        {
            bool _tlNuevo = false;
            bool _tlRetorno = false;
            decimal _NewUnidades = 0;
            decimal _NewPeso = 0;

            // Without a lot configuration the line is left untouched.
            if (_oLotesConfig == null)
            {
                return false;
            }

            // The `_Preparar_UpdateSilent_*` helpers add pending field changes to `_oSilent`, so
            // all of them reach the line in a single `_UpdateSilent` call.
            Dictionary<string, object> _oSilent = new Dictionary<string, object>();
            ewCampo _oUnidadesSilent = new ewCampo();
            ewCampo _oPesoSilent = new ewCampo();
            _lAuto = tlAutomatico;

            // Converts the line article's SOLOPESO value, read from ARTLOT, to a bool.
            _lSoloPeso = Convert.ToBoolean(DB.SQLValor("ARTLOT", "ARTICULO", toDocumentoLinea._Articulo, "SOLOPESO", "LOTES"));
            _oDocLin = toDocumentoLinea;

            // The line's warehouse is used only when this object has none set already.
            if (string.IsNullOrWhiteSpace(_Almacen)) _Almacen = _oDocLin._Almacen;

            // With no warehouse, units are zeroed, boxes are zeroed if the line has any, and
            // weight is zeroed when weight is tracked; the line is then saved and false is
            // returned.
            if (string.IsNullOrWhiteSpace(_Almacen))
            {
                FUNCTIONS._MessageBox("No se indicado almacén para poder asignar " + _oLotesConfig._Definicion.ToLower().Trim(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (_ewUnidades != null) _ewUnidades._NewVal = 0m;
                _Preparar_UpdateSilent_Unidades(0, ref _oSilent);
                if (_oDocLin._Cajas != 0)
                {
                    _Preparar_UpdateSilent_Cajas(0, ref _oSilent);
                }
                _Unidades = 0;
                if (_lPeso)
                {
                    _oPesoSilent._OldVal = _oPesoSilent._NewVal = 0m;
                    _Preparar_UpdateSilent_Peso(0, ref _oSilent);
                    _Peso = 0;
                }
                toDocumentoLinea._UpdateSilent(_oSilent);
                toDocumentoLinea._Save();
                return false;
            }

            // The line's date is only a default and does not replace a date set earlier.
            if (!_FechaOperacion.HasValue)
                _FechaOperacion = _oDocLin._Fecha;
            // The dialog state is cleared and pointed at this line, warehouse and date before lots
            // are queried, so codes from an earlier call are not kept.
            _oLinVenDetLotes._lisCodigos.Clear();
            _oLinVenDetLotes._Lineas = toDocumentoLinea;
            _oLinVenDetLotes._AlmacenOperaciones = _Almacen;
            _oLinVenDetLotes._FechaOperaciones = _FechaOperacion;
            // True when the line adds stock. Negative units on a non-entry document give true, for
            // example -3 on a sale. Zero or positive units on an entry document also give true.
            _oLinVenDetLotes._TratarEntradaStock = (_Get_Unidades_Linea() < 0 && _Es_Documento_Entrada() == false || _Get_Unidades_Linea() >= 0 && _Es_Documento_Entrada() == true);
            _oLinVenDetLotes._NombreArticulo = _Obtener_Nombre_Articulo();

            _Costes_Especificos();

            // Fills `_oDataTable` with lots already assigned to the line; a non-empty table means
            // the assignment exists.
            _Consultar_Lotes_Documento();

            if (_oDataTable != null && _oDataTable.Rows.Count > 0)
            {
                // Totals of the assigned rows; for example, rows of 4 and 6 units give 10.
                _NewUnidades = _oDataTable.AsEnumerable().Sum(lin => lin.Field<decimal>("unidades"));
                _NewPeso = _oDataTable.AsEnumerable().Sum(lin => lin.Field<decimal>("peso"));
                // Fires when the assigned total and the line units have opposite signs, such as
                // assigned 10 and line -2. The line is then restored to the assigned totals and
                // false is returned. A zero on either side never triggers it.
                if (Math.Sign(_NewUnidades) > 0 && Math.Sign(_Get_Unidades_Linea()) < 0 || Math.Sign(_NewUnidades) < 0 && Math.Sign(_Get_Unidades_Linea()) > 0)
                {
                    FUNCTIONS._MessageBox("No se puede cambiar el signo de las unidades, si ya existen " + _oLotesConfig._Definicion.ToLower().Trim() + " asignados.", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    if (_Get_Unidades_Linea() != _NewUnidades)
                    {
                        if (_ewUnidades != null) _ewUnidades._NewVal = _NewUnidades;
                        _Preparar_UpdateSilent_Unidades(_NewUnidades, ref _oSilent);
                        if (_oDocLin._Cajas != 0)
                        {
                            _Preparar_UpdateSilent_Cajas(0, ref _oSilent);
                        }
                        _Unidades = _NewUnidades;
                    }

                    if (_lPeso && _Get_Peso_Linea() != _NewPeso)
                    {
                        _oPesoSilent._OldVal = _oPesoSilent._NewVal = _NewPeso;
                        _Preparar_UpdateSilent_Peso(_NewPeso, ref _oSilent);
                        _Peso = _NewPeso;
                    }
                    toDocumentoLinea._UpdateSilent(_oSilent);
                    toDocumentoLinea._Save();
                    return false;
                }

                _tlNuevo = false;
                // `_tlNuevo` records that the assignment came from `_Nueva_Asignacion`; it is used
                // later for inventory lines.
                _tlRetorno = _Consultar_Asignacion();
            }
            else
            {
                _tlRetorno = _Nueva_Asignacion();
                _tlNuevo = true;
            }

            // A line being cloned counts as success, but any success is dropped when
            // `_BajaSuscripcion("LOTES")` returns true.
            _tlRetorno = _tlRetorno || _ClonandoLinea;

            _tlRetorno = _tlRetorno && LICENCIAS._BajaSuscripcion("LOTES") == false;

            // On success no dialog is shown. The assigned totals are stored, the cost is
            // recomputed and queued if the configuration tracks cost, and the assignment is saved.
            // The line is written only if something was queued.
            if (_tlRetorno)
            {
                _Unidades = _oLinVenDetLotes._UniAsig;
                _Peso = _oLinVenDetLotes._PesAsig;
                if (_oLotesConfig._Coste)
                {
                    _Coste = _Calcular_Coste();
                    _Preparar_UpdateSilent_Coste(_Coste, ref _oSilent);
                }
                _Guardar_Asignacion_Lotes();
                if (_oSilent.Count() > 0)
                {
                    toDocumentoLinea._UpdateSilent(_oSilent);
                    toDocumentoLinea._Save();
                }
                return true;
            }

            // When the assigned total is zero and the call is manual, the fallback values come
            // from the line's current units and weight; automatic calls keep zero.
            if (_NewUnidades == 0 && tlAutomatico == false)
            {
                _NewUnidades = toDocumentoLinea._Unidades;
                if (_lPeso)
                {
                    _NewPeso = toDocumentoLinea._Peso;
                }
            }


            // With no lot codes the warning appears only in manual mode. Unless stock control is
            // disabled, the line is set to the fallback values, and clearing `_oSilent` first
            // means only these values are written.
            if (_oLinVenDetLotes._lisCodigos.Count == 0)
            {
                if (tlAutomatico == false)
                {
                    FUNCTIONS._MessageBox("No hay stock disponible de " + _oLotesConfig._Definicion.ToLower().Trim() + ", revisar las existencias del artículo " + _Articulo.Trim() + ".", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                if (_Desactivar_Control_Stock() == false)
                {
                    if (_ewUnidades != null) _ewUnidades._NewVal = _NewUnidades;
                    _oUnidadesSilent._OldVal = _oUnidadesSilent._NewVal = _NewUnidades;
                    _oSilent.Clear();
                    _Preparar_UpdateSilent_Unidades(_NewUnidades, ref _oSilent);
                    // Boxes are zeroed only when `_lModUnicaja` is false.
                    if (_oDocLin._Cajas != 0 && !_lModUnicaja)
                    {
                        _Preparar_UpdateSilent_Cajas(0, ref _oSilent);
                    }
                    _Unidades = _NewUnidades;
                    if (_lPeso)
                    {
                        _oPesoSilent._OldVal = _oPesoSilent._NewVal = _NewPeso;
                        _Preparar_UpdateSilent_Peso(_NewPeso, ref _oSilent);
                        _Peso = _NewPeso;
                    }
                    toDocumentoLinea._UpdateSilent(_oSilent);
                    toDocumentoLinea._Save();
                }
                return false;
            }
            // The list is sorted and locks are checked before the dialog can use the codes.
            _Iniciar_Ordenar_Lista();

            _oSilent.Clear();

            _ComprobarBloqueos();

            // The dialog opens only for lines linked to a form, and the assignment is saved only
            // when `_Show` returns true.
            if (_oDocLin._LinkForm && _oLinVenDetLotes._Show(_ReadOnly))
            {
                _Guardar_Asignacion_Lotes();
                if (SePermiteActualizarDocumentoOrigen())
                {
                    if (_Get_Unidades_Linea() != _oLinVenDetLotes._UniAsig)
                    {
                        if (_Get_Unidades_Linea() < _oLinVenDetLotes._UniAsig)
                        {
                            if (_ewUnidades != null) _ewUnidades._NewVal = _oLinVenDetLotes._UniAsig;
                            _Preparar_UpdateSilent_Unidades(_oLinVenDetLotes._UniAsig, ref _oSilent);
                            if (_oDocLin._Cajas != 0 && !_lModUnicaja)
                            {
                                _Preparar_UpdateSilent_Cajas(0, ref _oSilent);
                            }
                        }
                        else if (_Desactivar_Control_Stock() == false)
                        {
                            if (_ewUnidades != null) _ewUnidades._NewVal = _oLinVenDetLotes._UniAsig;
                            _Preparar_UpdateSilent_Unidades(_oLinVenDetLotes._UniAsig, ref _oSilent);
                            if (_oDocLin._Cajas != 0 && !_lModUnicaja)
                            {
                                _Preparar_UpdateSilent_Cajas(0, ref _oSilent);
                            }
                        }
                        _Unidades = _oLinVenDetLotes._UniAsig;
                    }

                    // Weight follows the same rule: increases are always queued, and decreases
                    // only when stock control is active.
                    if (_lPeso && _Get_Peso_Linea() != _oLinVenDetLotes._PesAsig)
                    {
                        if (_Get_Peso_Linea() < _oLinVenDetLotes._PesAsig)
                        {
                            _oPesoSilent._OldVal = _oPesoSilent._NewVal = _oLinVenDetLotes._PesAsig;
                            _Preparar_UpdateSilent_Peso(_oLinVenDetLotes._PesAsig, ref _oSilent);
                        }
                        else if (_Desactivar_Control_Stock() == false)
                        {
                            _oPesoSilent._OldVal = _oPesoSilent._NewVal = _oLinVenDetLotes._PesAsig;
                            _Preparar_UpdateSilent_Peso(_oLinVenDetLotes._PesAsig, ref _oSilent);
                        }
                        _Peso = _oLinVenDetLotes._PesAsig;
                    }
                }
                if (_oLotesConfig._Coste)
                {
                    _Coste = _Calcular_Coste();
                    // Stock and manufacturing documents get the cost through the queued update.
                    // Other lines get `_Coste` set directly, and purchase delivery lines with
                    // negative units also take it as their price.
                    if (_Es_Documento_Stock() || _Es_Documento_Fabricacion())
                    {
                        _Preparar_UpdateSilent_Coste(_Coste, ref _oSilent);
                    }
                    else
                    {
                        toDocumentoLinea._Coste = _Coste;
                        if (toDocumentoLinea is ewDocCompraLinALBARAN && toDocumentoLinea._Unidades < 0)
                        {
                            toDocumentoLinea._Precio = _Coste;
                        }
                    }
                }
            }
            else
            {
                // When the dialog is not shown or not accepted, only automatic calls with stock
                // control active adjust the line.
                if (_Desactivar_Control_Stock() == false && tlAutomatico)
                {
                    // For a new assignment on an inventory line, the target becomes the total
                    // stock of all listed codes; for example, stock of 3 and 7 gives 10.
                    if (toDocumentoLinea is ArticuloStockInventario && _tlNuevo)
                    {
                        _NewUnidades = (from ele in _oLinVenDetLotes._lisCodigos select ele._Stock).Sum();
                        _NewPeso = (from ele in _oLinVenDetLotes._lisCodigos select ele._StockPeso).Sum();
                    }

                    // Units are queued only if they differ from the line, and boxes are zeroed
                    // here without checking `_lModUnicaja`.
                    if (_Get_Unidades_Linea() != _NewUnidades)
                    {
                        if (_ewUnidades != null) _ewUnidades._NewVal = _NewUnidades;
                        _Preparar_UpdateSilent_Unidades(_NewUnidades, ref _oSilent);
                        if (_oDocLin._Cajas != 0)
                        {
                            _Preparar_UpdateSilent_Cajas(0, ref _oSilent);
                        }
                        _Unidades = _NewUnidades;
                    }

                    if (_lPeso && _Get_Peso_Linea() != _NewPeso)
                    {
                        _oPesoSilent._OldVal = _oPesoSilent._NewVal = _NewPeso;
                        _Preparar_UpdateSilent_Peso(_NewPeso, ref _oSilent);
                        _Peso = _NewPeso;
                    }
                }
            }

            // Pending changes are written once at the end; true is returned even when nothing
            // changed.
            if (_oSilent.Count() > 0)
            {
                toDocumentoLinea._UpdateSilent(_oSilent);
                toDocumentoLinea._Save();
            }

            return true;
        }
        #endregion
        #endregion
    }
    #endregion
}
