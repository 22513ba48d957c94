// Written from its callers: the line's price with VAT in the document's currency, kept in
// _nPrecioDivisaIva and set as _PrecioDivisa (Docsven.LineaPrecioDivisa.cs) and _PrecioIva (Docsven.LineaPrecioIva.cs) are:
// the operator's permissions are checked, the price is recalculated as "PRECIODIVISAIVA" and the
// change is announced to the document.
using System;
using brinoria.ewbase;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin
        {
            public decimal _PrecioDivisaIva
            {
                get
                {
                    if (_nPrecioDivisaIva._NewVal == null)
                    {
                        _nPrecioDivisaIva._NewVal = 0.0m;
                    }
                    return Convert.ToDecimal(_nPrecioDivisaIva._NewVal);
                }
                set
                {
                    if (_nPrecioDivisaIva._NewVal == null)
                    {
                        _nPrecioDivisaIva._NewVal = 0.0m;
                    }
                    if (!_oDocVentaRef._Control_Operario("MOD_PRECIOS", "No tiene permiso para modificar el precio.", Convert.ToDecimal(_nPrecioDivisaIva._NewVal) != value, _Linea))
                    {
                        return;
                    }
                    if (!_oDocVentaRef._Control_Operario("PRECIOS_0", "No se permiten precios a cero.", value == 0, _Linea))
                    {
                        return;
                    }
                    if (!_oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el precio. (líneas)", Convert.ToDecimal(_nPrecioDivisaIva._NewVal) != value, _Linea))
                    {
                        return;
                    }
                    ewCampo oCampoPrevio = _nPrecioDivisaIva._Clonar();
                    _nPrecioDivisaIva._OldVal = _nPrecioDivisaIva._NewVal;
                    _nPrecioDivisaIva._NewVal = value;
                    ewCampo oCampo = _nPrecioDivisaIva._Clonar();
                    if (_nPrecioDivisaIva._Changed())
                    {
                        bool bValido = true;
                        _CalcularPrecio("PRECIODIVISAIVA", ref bValido, true);
                        if (!bValido)
                        {
                            _nPrecioDivisaIva._OldVal = oCampoPrevio._OldVal;
                            _nPrecioDivisaIva._NewVal = oCampoPrevio._NewVal;
                            return;
                        }
                        oCampo._NewVal = _nPrecioDivisaIva._NewVal;
                        _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.PrecioDivisaIVA, this, oCampo);
                    }
                }
            }
        }
    }
}
