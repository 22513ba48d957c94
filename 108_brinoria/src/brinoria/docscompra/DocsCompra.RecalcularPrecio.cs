/*
 * Recalculates a purchase line's price and discounts from a price lookup, then refreshes the line
 * amount. It reads the header's supplier, date and currency and has DonaPreu fill a table with a
 * price and six discounts. When a row comes back, it may turn a scanned weight into units, adopts
 * the looked-up price (asking Validar_Precio first on a linked form), applies the discounts, and
 * then calls Recalcular_Precios and _Recalcular_Importe.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.images;
using brinoria.functions;
using System.Linq.Expressions;


namespace brinoria.docscompra
{
	public partial class DocsCompra
	{
	public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
{
 		
		public void _Recalcular_Precio(bool tlModifUnid = false)
		{
			// A line with no article code is left as it is, with neither a lookup nor an amount
			// recalculation.
			if (string.IsNullOrWhiteSpace(this._oArticulo._Codigo))
			{
			  return;
			}
			DataTable dt = new DataTable();
			bool lbUnicaja;
			lbUnicaja = false;
			string lcProveedor = _oDocumentoRef._Cabecera._Proveedor;
			DateTime ldFecha = _oDocumentoRef._Cabecera._Fecha;
			string lcDivisa = _oDocumentoRef._Cabecera._Divisa;
			string lcObra = _oDocumentoRef._Cabecera._Obra;
			bool llUnidadesPorCaja = _oDocumentoRef._llCajas && Convert.ToDecimal(_oArticulo._Campo("unicaja")) > 0;
			// dt is filled by reference, and only row 0's precio and dto1 to dto6 columns are read
			// below.
			int result = this.DonaPreu(_oDocumentoRef._Cabecera._oProveedor, this._oArticulo, ldFecha, lcDivisa, ref dt, tcTalla: this._Talla, tcColor: this._Color, tnUnidades: this._Unidades);
			if (dt.Rows.Count > 0)
			{
				decimal lnPreciodonat = Convert.ToDecimal(dt.Rows[0]["precio"]);
				// After a weight barcode, the weight moves into units only when the article's PESO
				// is blank or "0". The flag is then reset, so this happens once per read.
				if (this._bBarrasPeso)
                {
					if (!_oDocumentoRef._llSeries && _nPeso._NewVal != null && Convert.ToDecimal(_nPeso._NewVal) != 0)
					{
                        String _tcPeso = (string)this._oArticulo._Campo("PESO");
                        if(_tcPeso == null)
                        {
                            _tcPeso = "";
                        }
                        if(_tcPeso.Trim() == "0")
                        {
                            _tcPeso = "";
                        }
                        
                        if (_oDocumentoRef._llPeso && String.IsNullOrWhiteSpace(_tcPeso))
                        {
                            var lnUnidades = Convert.ToDecimal(_nPeso._NewVal);
                            _nPeso._NewVal = 0;
                            _Unidades = lnUnidades;
                        }
					}
					this._bBarrasPeso = false; 
                    
				}

				// The looked-up price is used when it is nonzero or the current price is zero. For
				// example, a lookup of 0 against a current 12.5 keeps 12.5 and skips this block.
				if (!_oDocumentoRef._Multidivisa ? lnPreciodonat != 0 || _Precio == 0 : lnPreciodonat != 0 || _PrecioDivisa == 0)
				{
					// A nonzero current price or discount that differs from the lookup counts as a
					// change, while zero counts as unset. The result is then gated by _llActuaRef.
					bool llCambios = !_oDocumentoRef._Multidivisa ? _Precio != lnPreciodonat && _Precio != 0 : _PrecioDivisa != lnPreciodonat && _PrecioDivisa != 0;

					llCambios = llCambios || _Dto1 != Convert.ToDecimal(dt.Rows[0]["dto1"]) && _Dto1 != 0 ||
					_Dto2 != Convert.ToDecimal(dt.Rows[0]["dto2"]) && _Dto2 != 0 || _Dto3 != Convert.ToDecimal(dt.Rows[0]["dto3"]) && _Dto3 != 0 ||
					_Dto4 != Convert.ToDecimal(dt.Rows[0]["dto4"]) && _Dto4 != 0 || _Dto5 != Convert.ToDecimal(dt.Rows[0]["dto5"]) && _Dto5 != 0 ||
					_Dto6 != Convert.ToDecimal(dt.Rows[0]["dto6"]) && _Dto6 != 0;
					llCambios = _llActuaRef && llCambios;

					// Both prices are rounded with the same currency mask before comparison, so
					// differences below the rounding step are ignored.
					decimal lnPreu = 0;
					if (_oDocumentoRef._Multidivisa)
						lnPreu = _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(_PrecioDivisa);
					else
						lnPreu = brinoria.@global.EW_GLOBAL._Moneda._MascaraPrecioVenta.Redondeo(_Precio);

					decimal lnPrecuDonat = _oDocumentoRef._Multidivisa ? _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(lnPreciodonat) : brinoria.@global.EW_GLOBAL._Moneda._MascaraPrecioVenta.Redondeo(lnPreciodonat);

					bool llResultadoanterior = true;
                    // Validar_Precio runs only when a form is linked and the lookup lowers the
                    // price or changes a set value. Otherwise the lookup is accepted.
                    if (_oDocumentoRef._LinkForm && (lnPreu > lnPrecuDonat || llCambios))
                    {
                        llResultadoanterior = Validar_Precio(lnPreu, lnPrecuDonat, dt);
                    }
                    if (llResultadoanterior)
                    {
 
                        if (!_oDocumentoRef._Multidivisa)
                            _nPrecio._OldVal = _nPrecio._NewVal = lnPreciodonat;
                        else
                            _nPrecioDivisa._OldVal = _nPrecioDivisa._NewVal = lnPreciodonat;


						// This records that the discounts have already been applied here.
						lbUnicaja = true;
						Aplicar_Dto(Convert.ToDecimal(dt.Rows[0]["dto1"]), Convert.ToDecimal(dt.Rows[0]["dto2"]), Convert.ToDecimal(dt.Rows[0]["dto3"]),
 							Convert.ToDecimal(dt.Rows[0]["dto4"]), Convert.ToDecimal(dt.Rows[0]["dto5"]), Convert.ToDecimal(dt.Rows[0]["dto6"]));
					}

					// This call passes the price field opposite to the one just set. It runs even
					// when validation rejected the lookup.
					Recalcular_Precios(!_oDocumentoRef._Multidivisa ? "PRECIODIVISA" : "PRECIO", 1);
				}
				// If the discounts weren't applied above, the amount is recalculated. If they
				// were, Aplicar_Dto runs again and the amount is recalculated only if it returns
				// true.
				if (!lbUnicaja || Aplicar_Dto(Convert.ToDecimal(dt.Rows[0]["dto1"]), Convert.ToDecimal(dt.Rows[0]["dto2"]), Convert.ToDecimal(dt.Rows[0]["dto3"]),
					Convert.ToDecimal(dt.Rows[0]["dto4"]), Convert.ToDecimal(dt.Rows[0]["dto5"]), Convert.ToDecimal(dt.Rows[0]["dto6"])))
				{
					_Recalcular_Importe(false);
				}

			}
			else
				_Recalcular_Importe(false);

			// Both branches reach this release of dt.
			brinoria.functions.FUNCTIONS._DisposeDatatable(ref dt);
		}
}
}
}
