/*
 * Holds the unit price of a purchase document line and treats an unset value as zero. On
 * assignment it checks the new price, records the old and new values, then lets dependent prices,
 * an extension hook and document listeners react, in that order.
 */
using brinoria.interficies;
using brinoria.@global;
using System;
using System.Windows.Forms;
namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, ILineaOrdenable, IDocumentoLineaExtensiones
        {
            public virtual decimal _Precio
            {
                get
                {
                    // Zero is stored on first read, so later reads and the setter always see a
                    // number.
                    if (_nPrecio._NewVal == null)
                        _nPrecio._NewVal = 0.0m;
                    return Convert.ToDecimal(_nPrecio._NewVal);
                }

                set
                {
                    if (_nPrecio._NewVal == null) _nPrecio._NewVal = 0.0m;
                    bool lValidarPreciosSL = true;
                    // Only a single-currency document with a changed value is checked, against the
                    // current price rounded by the price mask; a true result from Validar_Precio
                    // leaves the price untouched.
                    if (!_oDocumentoRef._Multidivisa &&
                        (Convert.ToDecimal(_nPrecio._NewVal) != value))
                        lValidarPreciosSL = !Validar_Precio
                          (value, EW_GLOBAL._Moneda._MascaraPrecioVenta.Redondeo(
                          Convert.ToDecimal(_nPrecio._NewVal)));
    
                    if (lValidarPreciosSL)
                    {
                        // ContinuarMaximoLinea receives this pre-change snapshot.
                        brinoria.ewbase.ewCampo _oSav = _nPrecio._Clonar();
                        _nPrecio._OldVal = _nPrecio._NewVal;

                        _nPrecio._NewVal = value;
                        brinoria.ewbase.ewCampo _oSavPost = _nPrecio._Clonar();

                        if (_nPrecio._Changed())
                        {

                            if (!this.ContinuarMaximoLinea("PRECIO", _oSav, Convert.ToDecimal(_nPrecio._NewVal)))
                                return;

                            
                                // Runs after the new value is stored, so the currency price
                                // derives from it.
                                Recalcular_Precios("PRECIODIVISA", 1);

                            String lsCantidadTratamiento = String.Empty;

                            this.__Gestion_Delegada_Ext_Precio(value, ref lsCantidadTratamiento);
                            // The hook may alter the price, so the event carries the value left
                            // afterwards.
                            _oSavPost._NewVal = _nPrecio._NewVal;
                            _oDocumentoRef._Dispara_Event_Lin
                                  (CampsDocCompraLin.Precio, this, _oSavPost);
                        }
                    }

                }
            }
        }
    }
}
