/*
 * Computes a delivery-note purchase line's net cost, either from the line's own fields or from a
 * given data row, and returns it through the two ref parameters. The price is reduced by cascading
 * discounts, adjusted for box or per-thousand pricing, and increased by the expense. It is then
 * converted to the base currency for multi-currency documents, or only rounded otherwise. Only
 * calls without a row store the base cost on the line.
 */
using System;
using System.Data;
using static brinoria.docscompra.DocsCompra;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docscompra;

public partial class ewDocCompraLinALBARAN : ewDocCompraLin, IDocCompraLin, IDocumentLinea
{
	private void ObtenerCosteArticuloDocumento(ref decimal tnRefCoste, ref decimal tnRefC_base, decimal tnGasto, DataRow tdRow = null)
	{
		decimal lnPrecio = 0m;
		string lcDivisa = _oDocumentoRef._Cabecera._Divisa;
		decimal lnCambio = _oDocumentoRef._Cabecera._Cambio;
		string lcMascara = _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP;
		decimal lnUnidades = _Unidades;
		decimal lnPeso = _Peso;
		decimal lnCajas = _Cajas;
		decimal lnGasto = tnGasto;
		if (tdRow == null)
		{
			lnPrecio = (_oDocumentoRef._Multidivisa ? _PrecioDivisa : _Precio);
			// Discounts compound rather than add: price 100 with Dto1 10 and Dto2 5 gives 100 ×
			// 0.9 × 0.95 = 85.5.
			tnRefCoste = lnPrecio * (1m - _Dto1 / 100m) * (1m - _Dto2 / 100m) * (1m - _Dto3 / 100m) * (1m - _Dto4 / 100m) * (1m - _Dto5 / 100m) * (1m - _Dto6 / 100m);
		}
		else
		{
			lnPrecio = (_oDocumentoRef._Multidivisa ? Convert.ToDecimal(tdRow["preciodiv"]) : Convert.ToDecimal(tdRow["precio"]));
			tnRefCoste = lnPrecio * (1m - Convert.ToDecimal(tdRow["dto1"]) / 100m) * (1m - Convert.ToDecimal(tdRow["dto2"]) / 100m) * (1m - Convert.ToDecimal(tdRow["dto4"]) / 100m) * (1m - Convert.ToDecimal(tdRow["dto5"]) / 100m) * (1m - Convert.ToDecimal(tdRow["dto6"]) / 100m) * (1m - Convert.ToDecimal(tdRow["dto7"]) / 100m);
			// The row's currency, exchange rate and quantities replace the header and line values
			// read above.
			lcDivisa = Convert.ToString(tdRow["divisa"]);
			lnCambio = Convert.ToDecimal(tdRow["cambio"]);
			lnUnidades = Convert.ToDecimal(tdRow["unidades"]);
			lnPeso = Convert.ToDecimal(tdRow["peso"]);
			lnCajas = Convert.ToDecimal(tdRow["cajas"]);
			// A different currency needs its own price mask for the later conversion.
			if (lcDivisa != _oDocumentoRef._Divisa)
			{
				using Divisa loDivisa = new Divisa();
				loDivisa._Codigo = lcDivisa;
				lcMascara = loDivisa._MascaraPrecioVenta._Mascara_VFP;
			}
		}
		if (_oDocumentoRef._llCajas && _oArticulo._Unicaja != 0m)
		{
			switch (_oArticulo._Tipo_PVP)
			{
				case 2:
				case 3:
					if (lnCajas == 0m)
					{
						// A missing box count is derived: 24 units at 12 per box gives 2 boxes.
						lnCajas = lnUnidades / _oArticulo._Unicaja;
					}
					// With weight set, the cost is divided by weight instead of units; zero units
					// leaves it undivided before multiplying by boxes.
					if (_oDocumentoRef._llPeso && lnPeso != 0m)
					{
						tnRefCoste = tnRefCoste / lnPeso * lnCajas;
					}
					else
					{
						tnRefCoste = ((lnUnidades != 0m) ? (tnRefCoste / lnUnidades) : tnRefCoste) * lnCajas;
					}
					break;
				case 4:
					// Type 4 prices per thousand, so the cost is divided by 1000.
					tnRefCoste /= 1000m;
					break;
			}
		}
		// The expense is added before conversion and rounding, so both outputs include it.
		tnRefCoste += lnGasto;
		if (_oDocumentoRef._Multidivisa)
		{
			tnRefC_base = Divisa._Convertir_Importe_Moneda(tnRefCoste, lcDivisa, brinoria.global.EW_GLOBAL._Moneda._Codigo, lcMascara, lnCambio);
		}
		else
		{
			tnRefC_base = _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(tnRefCoste);
		}
		// Rounding happens after the base conversion, so the base value comes from the unrounded
		// cost.
		tnRefCoste = _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(tnRefCoste);
		if (tdRow == null)
		{
			_nCoste._NewVal = tnRefC_base;
		}
	}
}
