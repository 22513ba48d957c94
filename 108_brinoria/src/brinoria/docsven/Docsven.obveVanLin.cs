/*
 * Handles the first discount of a sales document line, treating an unset value as zero. A write
 * must pass two operator-permission checks, then keeps the old value. If the value changed, it
 * checks a per-line maximum, recalculates the amount, updates stored discounts and raises a line
 * event.
 */
using System;
using brinoria.ewbase;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin
        {
        public decimal _Dto1
        {
            get
            {
                // Null is stored as zero so the conversion and the setter's comparisons always see
                // a number.
                if (_nDto1._NewVal == null) { _nDto1._NewVal = 0.0M; }
                return Convert.ToDecimal(_nDto1._NewVal);
            }
            set
            {
                if (_nDto1._NewVal == null) { _nDto1._NewVal = 0.0M; }
                // A denial only applies when the value differs, and it returns before anything is
                // changed.
                if (!_oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el Dto1. (líneas)", Convert.ToDecimal(_nDto1._NewVal) != value, _Linea)) { return; }

                if (!_oDocVentaRef._Control_Operario("MOD_DTOS", "No tiene permiso para modificar el Dto1.", Convert.ToDecimal(_nDto1._NewVal) != value, _Linea)) { return; }

               
                // This snapshot holds the previous value for the maximum check.
                ewCampo _CloneOld = _nDto1._Clonar();

                _nDto1._OldVal = _nDto1._NewVal;
                _nDto1._NewVal = value;

                ewCampo _CloneNew = _nDto1._Clonar();
                if (_nDto1._Changed())
                {
                    // On failure the new value is already stored, but recalculation, the event and
                    // the call below are skipped.
                    if (ContinuarMaximoLinea("DTO1", _CloneOld, Convert.ToDecimal(_nDto1._NewVal)) == false) { return; }

                    this._Recalcular_Importe(true, false);


                    EW_PRECIOS._Actualizar_Descuentos(_oDocVentaRef._Cabecera._oCliente, _oArticulo, _oDocVentaRef._Cabecera._Divisa, _oDocVentaRef._Cabecera._IvaInc ? _PrecioIva : _Precio, _oDocVentaRef._Cabecera._IvaInc ? _PrecioDivisaIva : _PrecioDivisa, _Dto1, _Dto2, ref _nDescuen, "Albar\u00e1n de venta", 1, _oDocVentaRef._Cabecera._Fecha, _Talla, _Color, _Unidades);


                    _CloneNew._NewVal = _nDto1._NewVal;
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Dto1, this, _CloneNew);
                }
                // This also runs when the value did not change.
                this._AdicionalesDocumentos();

            }
        }
        }
    }
}
