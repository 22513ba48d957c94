/*
 * Exposes a sales line's price as a decimal stored in _nPrecio; the setter only stores a new value
 * after operator-permission and zero-price checks pass, then a per-line maximum check, price and
 * discount recalculation, and a change event follow.
 */
using System;
using brinoria.ewbase;

namespace brinoria.docsven {
#pragma warning disable CS0660
#pragma warning disable CS0661
#pragma warning disable CA1416
	public partial class Docsven {
		public partial class obveVanLin : brinoria.interficies.IDocumentLinea, Docsven.IDocVentaLin, brinoria.interficies.ILineaOrdenable, brinoria.interficies.IDocumentoLineaExtensiones {
			public decimal _Precio {
				get {
					// A null stored value is replaced by 0 here and in the setter, so later
					// conversions always see a decimal.
					if (_nPrecio._NewVal == null) {
						_nPrecio._NewVal = 0.0M;
					}
					return Convert.ToDecimal(_nPrecio._NewVal);
				}
				set {
					if (_nPrecio._NewVal == null) {
						_nPrecio._NewVal = 0.0M;
					}

					// Whenever a _Control_Operario call returns false, the setter returns before
					// storing the value; the third argument is the condition under control, such
					// as whether the price actually differs.
					if (!_oDocVentaRef._Control_Operario("MOD_PRECIOS", "No tiene permiso para modificar el precio.", (Convert.ToDecimal(_nPrecio._NewVal) != value), _Linea)) {
						return;
					}
					;
					if (!_oDocVentaRef._Control_Operario("PRECIOS_0", "No se permiten precios a cero.", value == 0.0000000000M, _Linea)) {
						return;
					}
					;
					if (!_oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el precio. (líneas)", (Convert.ToDecimal(_nPrecio._NewVal) != value), _Linea)) {
						return;
					}
					;

					// The copy keeps the previous price so ContinuarMaximoLinea can compare it
					// against the new one.
					ewCampo oOldPrecio = _nPrecio._Clonar();
					_nPrecio._OldVal = _nPrecio._NewVal;
					_nPrecio._NewVal = value;
					if (_nPrecio._Changed()) {
						if (!ContinuarMaximoLinea("PRECIO", oOldPrecio, Convert.ToDecimal(_nPrecio._NewVal))) {
							return;
						}
					}
					;
					// Cloned after assignment so its _OldVal holds the previous price; _NewVal is
					// refreshed below because Recalcular_Precios may change _nPrecio again.
					ewCampo oFinalPrecio = _nPrecio._Clonar();
					if (_nPrecio._Changed()) {
						Recalcular_Precios("", 1M, true, true);
						// VAT-inclusive prices are passed when the header's _IvaInc is set;
						// _nDescuen goes by ref so the discount can be updated.
						EW_PRECIOS._Actualizar_Descuentos(_oDocVentaRef._Cabecera._oCliente, _oArticulo, _oDocVentaRef._Cabecera._Divisa, _oDocVentaRef._Cabecera._IvaInc ? _PrecioIva : _Precio, _oDocVentaRef._Cabecera._IvaInc ? _PrecioDivisaIva : _PrecioDivisa, _Dto1, _Dto2, ref _nDescuen, "Albarán de venta", 0, _oDocVentaRef._Cabecera._Fecha, _Talla, _Color, _Unidades);
						oFinalPrecio._NewVal = _nPrecio._NewVal;
						_oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Precio, this, oFinalPrecio);
					};
					// Runs whether or not the price changed.
					_AdicionalesDocumentos();
				}
			}
			#pragma warning restore CA1416 
		}
	};
	#pragma warning restore CS0660
	#pragma warning restore CS0661
}
