/*
 * Keeps a purchase document line's two price fields in step and then refreshes its amount.
 * Recalcular_Precios takes which field to rebuild: "PRECIO" derives _Precio from _PrecioDivisa,
 * and "PRECIODIVISA" derives _PrecioDivisa from _Precio. It converts between the header currency
 * and the global currency at the header's exchange rate only when _Multidivisa is set.
 */
using System;
using brinoria;
using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.serie;


namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
			#region FUNCIONES

            #region ------------------------------ PROCESO

            private void Recalcular_Precios(string tcTipoPrecio = "", decimal tnCambioAnterior = 1) {
				decimal lnIva = Convert.ToDecimal(_oDocumentoRef._Informacion_Tipo_Iva(_TipoIva)["iva"]);
				decimal lnPrecio;
				switch (tcTipoPrecio) {
					case "PRECIO": {
						if(!_oDocumentoRef._Multidivisa) {
							lnPrecio = _PrecioDivisa;
						} else {
							lnPrecio = Divisa._Convertir_Importe_Moneda(_PrecioDivisa, _oDocumentoRef._Cabecera._Divisa, @global.EW_GLOBAL._Moneda._Codigo, _oDocumentoRef._Cabecera._Cambio, 10);
						}
						// The old and new values get the same figure, rounded to 10 decimals.
						_nPrecio._OldVal = _nPrecio._NewVal = FUNCTIONS._Round(lnPrecio, 10);
						} break;
					case "PRECIODIVISA": {
                        if (!_oDocumentoRef._Multidivisa) {
                            lnPrecio = _Precio;
                        }
                        else {
							lnPrecio = Divisa._Convertir_Importe_Moneda(_Precio, @global.EW_GLOBAL._Moneda._Codigo, _oDocumentoRef._Cabecera._Divisa, _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta, _oDocumentoRef._Cabecera._Cambio);
						}
						// This rounding uses the header currency's sale-price mask, not a fixed
						// number of decimals.
						_nPrecioDivisa._OldVal = _nPrecioDivisa._NewVal = _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(lnPrecio);
						} break;
				}
				// This runs for every tcTipoPrecio, including the empty default, which rebuilds no
				// price.
				_Recalcular_Importe(true);
			}
			#endregion

			#endregion
		}
	}
}
