/*
 * Computes a sales line's amount for a requested price type: with or without VAT, in the local
 * currency or in the document's currency. It reads the article's pricing fields to pick a quantity
 * and a divisor. It remaps the price type so the line price it reads matches the header's
 * VAT-included setting. It applies the line's two discounts, rounds with the currency's mask, and
 * converts back to the requested VAT basis if it remapped.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using brinoria.db;
using brinoria.interficies;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
		{
			/// <summary>
			/// tcTipoPrecio is expected to be IMPORTE, IMPORTEDIV, IMPORTEIVA or IMPORTEDIVIVA; any
			/// other value leaves the amount at zero.
			/// </summary>
			private decimal Calcular_Importe(string tcTipoPrecio)
			{
				decimal ldec_PrecioCoste_Kg, ldec_Cantidad = 0m, ldec_CostePorCantidad, ldec_BaseImpInc, ldec_importe;
				ldec_PrecioCoste_Kg = ldec_CostePorCantidad = ldec_BaseImpInc = ldec_importe = 0m;
				// Defaults to 1, so a line without an article code uses the unit or weight branch.
				int lTipoCalculo = 1;
				bool bIvaInc = _oDocVentaRef._Cabecera._IvaInc;
				bool bRecargo = Convert.ToBoolean(_oDocVentaRef._Cabecera._oCliente._Campo("RECARGO"));
				var lbTipoLisIvaIncTPC = false;
				var tasa_kg = string.Empty;
				string lcMascara = "";
				if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo))
				{
					tasa_kg = Convert.ToString(_oArticulo._Campo("PESO"));
					ldec_PrecioCoste_Kg = Convert.ToDecimal(_oArticulo._Campo("UNICAJA"));
					// A blank PESO field gives zero here, which later keeps the line on units
					// instead of weight.
					ldec_CostePorCantidad = string.IsNullOrEmpty(tasa_kg.Trim()) ? decimal.Zero : Convert.ToDecimal(tasa_kg);
					lTipoCalculo = Convert.ToInt32(_oArticulo._Campo("TIPO_PVP"));
				}

				// For example, a TIPO_PVP 2 line with 0 boxes and 12 units uses 12 as the
				// quantity.
				switch (lTipoCalculo)
				{ // TIPO_PVP
					case 2:
						// Por cajas
						ldec_Cantidad = _Cajas != decimal.Zero ? _Cajas : _Unidades;
						break;
					default:
						// Por peso o por unidades
						ldec_Cantidad = _oDocVentaRef._llPeso && ldec_CostePorCantidad != decimal.Zero ? _Peso : _Unidades;
						break;
				}

				// The requested type is swapped to the price stored on the header's VAT basis, and
				// lbTipoLisIvaIncTPC records the swap so it can be undone at the end.
				if (!bIvaInc)
				{
					// Precio SIN IVA
					switch (tcTipoPrecio)
					{
						case "IMPORTEDIVIVA":
							tcTipoPrecio = "IMPORTEDIV";
							lbTipoLisIvaIncTPC = true;
							break;
						case "IMPORTEIVA":
							tcTipoPrecio = "IMPORTE";
							lbTipoLisIvaIncTPC = true;
							break;
					}
				}
				else
				{
					// Precio CON IVA
					switch (tcTipoPrecio)
					{
						case "IMPORTEDIV":
							tcTipoPrecio = "IMPORTEDIVIVA";
							lbTipoLisIvaIncTPC = true;
							break;
						case "IMPORTE":
							tcTipoPrecio = "IMPORTEIVA";
							lbTipoLisIvaIncTPC = true;
							break;
					}
				}
				switch (tcTipoPrecio)
				{
					case "IMPORTE":
						ldec_importe = _Precio;
						break;
					case "IMPORTEDIV":
						ldec_importe = _PrecioDivisa;
						break;
					case "IMPORTEIVA":
						ldec_importe = _PrecioIva;
						break;
					case "IMPORTEDIVIVA":
						ldec_importe = _PrecioDivisaIva;
						break;
				}

				switch (lTipoCalculo)
				{
					case 2: // Cajas
						// When no boxes are given, the box price is divided by UNICAJA to give a
						// per-unit price.
						ldec_importe = _Cajas == decimal.Zero ? ldec_importe / ldec_PrecioCoste_Kg : ldec_importe;
						break;
					case 4:
						// For example, a TIPO_PVP 4 price of 2500 becomes 2.5 per unit.
						ldec_importe /= 1000;
						break;
				}

				switch (tcTipoPrecio)
				{
					case "IMPORTE":
					case "IMPORTEIVA":
						// cajas por precio unitario
						ldec_BaseImpInc = Descuento_Lineal(ldec_Cantidad * ldec_importe, _Dto1, _Dto2, 0, 0, 0, 0, 0, false);
						// The local-currency mask rounds the amount, and lcMascara keeps it for
						// the VAT calculation below.
						ldec_importe = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(ldec_BaseImpInc);
						lcMascara = EW_GLOBAL._Moneda._MascaraImporte._Mascara_VFP;
						break;
					case "IMPORTEDIV":
					case "IMPORTEDIVIVA":
						// cajas por precio unitario
						ldec_BaseImpInc = Descuento_Lineal(ldec_Cantidad * ldec_importe, _Dto1, _Dto2, 0, 0, 0, 0, 0, false);
						ldec_importe = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte.Redondeo(ldec_BaseImpInc);
						lcMascara = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte._Mascara_VFP;
						break;
				}

				if (lbTipoLisIvaIncTPC)
				{
					Dictionary<string, object> htvBases;

					decimal ldec_TipoIva = 0,
						ldec_RecargoEq = 0;
					htvBases = _oDocVentaRef._Informacion_Tipo_Iva(_TipoIva);
					if (htvBases != null)
					{
						ldec_TipoIva = Convert.ToDecimal(htvBases["iva"]);
						ldec_RecargoEq = Convert.ToDecimal(htvBases["recarg"]);
					}
					// The stored price includes VAT, so Calcular_Base gets the VAT rate, plus
					// equivalence surcharge when the document and the client both use it.
					if (bIvaInc)
					{
						decimal ldec_TipoIvaCalculo = ldec_TipoIva;
						decimal ldec_TipoIvaBase = _oDocVentaRef._llRecIvaInc == true &&
						                       bRecargo
							? ldec_RecargoEq
							: decimal.Zero;
						ldec_TipoIva =
							ldec_TipoIvaCalculo + ldec_TipoIvaBase;
						ldec_importe = Calcular_Base(ldec_BaseImpInc, ldec_TipoIva);

					}
					else
					{
						// The stored price excludes VAT, so the VAT amount at VAT plus any client
						// surcharge is added to the base.
						ldec_TipoIva += bRecargo ? ldec_RecargoEq : 0;

						ldec_importe = ldec_BaseImpInc + FUNCTIONS._Calcular_Importe_TPC(ldec_BaseImpInc, ldec_TipoIva, lcMascara);
					}

					if (tcTipoPrecio == "IMPORTE" || tcTipoPrecio == "IMPORTEIVA")
					{
						ldec_importe = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(ldec_importe);
					}
					else
					{
						ldec_importe = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte.Redondeo(ldec_importe);
					}
				}
				return ldec_importe;
			}
		}
	}
}
