/*
 * Exposes a sales document line's VAT-inclusive price through the old/new-tracked _nPrecioIva
 * field. An assignment first passes operator permission checks on the owning document, then drives
 * a line price recalculation that can veto it, and finally raises a line event.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region Clases

        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            #region Propiedades
            #region Propiedades de la línea
            #endregion

            #region Campos de bbdd
            public decimal _PrecioIva
            {
                // A null value is stored as 0 before converting, so a read also initializes the
                // field.
                get { if (_nPrecioIva._NewVal == null) _nPrecioIva._NewVal = 0.0M; return Convert.ToDecimal(_nPrecioIva._NewVal); }
                set
                {
                    if (_nPrecioIva._NewVal == null) _nPrecioIva._NewVal = 0.0M;

                    // A false return from any check ends the setter with the field untouched.
                    if (!_oDocVentaRef._Control_Operario("MOD_PRECIOS", "No tiene permiso para modificar el precio.", Convert.ToDecimal(_nPrecioIva._NewVal) != value, _Linea)) return;
                    if (!_oDocVentaRef._Control_Operario("PRECIOS_0", "No se permiten precios a cero.", value == 0, _Linea)) return;
                    if (!_oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el precio. (líneas)", Convert.ToDecimal(_nPrecioIva._NewVal) != value, _Linea)) return;

                    // The snapshot lets the old/new pair be restored if the recalculation vetoes
                    // the change.
                    ewCampo oClonPrecioIVA = _nPrecioIva._Clonar();
                    _nPrecioIva._OldVal = _nPrecioIva._NewVal;
                    _nPrecioIva._NewVal = value;
                    ewCampo nPrecioIVAFinal = _nPrecioIva._Clonar();
                    if (_nPrecioIva._Changed())
                    {
                        bool bSeguir = true;
                        // The recalculation may clear bSeguir to reject the new price or may
                        // adjust _NewVal.
                        _CalcularPrecio("PRECIOIVA", ref bSeguir, true);
                        if (!bSeguir)
                        {
                            _nPrecioIva._OldVal = oClonPrecioIVA._OldVal;
                            _nPrecioIva._NewVal = oClonPrecioIVA._NewVal;
                            return;
                        }
                        else nPrecioIVAFinal._NewVal = _nPrecioIva._NewVal;

                        // The event carries the price left after recalculation, not necessarily
                        // the assigned one.
                        _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.PrecioIVA, this, nPrecioIVAFinal);
                    }
                    // Runs even when the value did not change, once the permission checks pass.
                    _AdicionalesDocumentos();
                }
            }
            #endregion
            #endregion
        }
        #endregion
    }
}
