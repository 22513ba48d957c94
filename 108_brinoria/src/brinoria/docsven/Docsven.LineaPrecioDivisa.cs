/*
 * Holds a sales line's currency price, with reads turning an empty value into zero. Writes pass
 * three operator checks and are dropped when any fails. An accepted new value triggers a price
 * recalculation and then a line change event. A rejected recalculation restores the earlier value.
 */
using System;

using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docsven
{

    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin
            , IDocumentLinea
            , IDocumentoLineaExtensiones
            , ILineaOrdenable
        {
            public decimal _PrecioDivisa
            {
                get
                {
                    // Reading also stores zero into an empty field, so a get can change the
                    // field's state.
                    if (_nPrecioDivisa._NewVal == null)
                    {
                        _nPrecioDivisa._NewVal = 0.0m;
                    }
                    return Convert.ToDecimal(_nPrecioDivisa._NewVal);
                }
                set 
                { 
                    if (_nPrecioDivisa._NewVal == null)
                    {
                        _nPrecioDivisa._NewVal = 0.0m;
                    }
                    // Each check gets a flag for whether its condition applies, here whether the
                    // value differs from the current one. A false result ends the set silently and
                    // leaves the price as it was.
                    if (!_oDocVentaRef._Control_Operario("MOD_PRECIOS", "No tiene permiso para modificar el precio.", Convert.ToDecimal(_nPrecioDivisa._NewVal) != value, _Linea))
                    {
                        return;
                    }
                    if (!_oDocVentaRef._Control_Operario("PRECIOS_0", "No se permiten precios a cero.", value == 0, _Linea))
                    {
                        return;
                    }
                    //Si se está asignando a nivel de línea puede tener un permiso especial
                    if (!_oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el precio. (líneas)", Convert.ToDecimal(_nPrecioDivisa._NewVal) != value, _Linea))
                    {
                        return;
                    }
                    // Snapshot taken before the assignment, so a rejected recalculation can
                    // restore both the old and the new value.
                    ewCampo oCampoPrePan = _nPrecioDivisa._Clonar();
                    _nPrecioDivisa._OldVal = _nPrecioDivisa._NewVal;
                    _nPrecioDivisa._NewVal = value;
                    ewCampo oCampo = _nPrecioDivisa._Clonar();
                    if (_nPrecioDivisa._Changed())
                    {
                        //Calular precio monetario si es necesario
                        bool bValido = true;
                        // Runs only when the field reports a change, so setting the same value
                        // fires neither recalculation nor event.
                        _CalcularPrecio("PRECIODIVISA", ref bValido, true);
                        if (!bValido)
                        {
                            _nPrecioDivisa._OldVal = oCampoPrePan._OldVal;
                            _nPrecioDivisa._NewVal = oCampoPrePan._NewVal;
                            return;
                        }
                        // Refreshes the snapshot with the field's value after recalculation, so
                        // the event carries what the field holds then.
                        oCampo._NewVal = _nPrecioDivisa._NewVal;
                        _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.PrecioDivisa, this, oCampo);
                    }
                }
            }
        }
    }
}
