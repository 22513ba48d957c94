/*
 * Fills a sales-document line from one component row of an escandallo, which is a product
 * breakdown. It sets the article, units, description, VAT type, family, cost, net and
 * VAT-inclusive prices, document-currency prices and two discounts, in that order. The currency
 * prices are derived from the line's own _Precio and _PrecioIva, so those two must be set first.
 * The closing calls recompute weight, amount and commission from the values already stored.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Data.SqlClient;

using brinoria.interficies;
using velnetor;
using brinoria.articulo;
using brinoria.clientes;
using brinoria.empresa;

using static brinoria.docsven.Docsven;
using System.Linq.Expressions;
using System.Windows.Forms;
using brinoria.@global;
using Microsoft.VisualBasic;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		/// <summary>
		/// Documento di Venda (Documento de Venta) - Linee del Documento
		/// </summary>
		/// <remarks>
		/// Estende Object. Implementa interficies per il collegamento con caratteristiche aggiuntive di righe documenti di vendita:
		/// - IDocVentaLin: Implementazioni per le righe documenti di vendita (movimenti prodotti)
		/// - IDocumentLinea: Codice generico di riga di documento, condiviso Vendita/Acquisti
		/// - IDocumentoLineaExtensiones: Estensioni di IDocumentoLinea per condividere questo codice generico tra documenti che abbiano righe.
		/// - ILineaOrdenable: Generica ordinabicilità di qualsiasi linea, sia di documenti che di altri oggetti.
		/// </remarks>
		public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
		{
			/// <summary>
			/// tdrLinEsc is the component row, tcAsiPpal is the main line's code, and toLinEsc is
			/// the line being filled in place.
			/// </summary>
			protected virtual void _Insertar_Articulo_Escandallo_Linea(System.Data.DataRow tdrLinEsc, bool tlEsModelo, string tcAsiPpal, ref dynamic toLinEsc)
			{
				// Builds the component's article and gives it the stock object held by the sales
				// document.
				brinoria.articulo.Articulo articulo = new brinoria.articulo.Articulo(Convert.ToString(tdrLinEsc["componente"]), "", "");
				articulo._Stock = ((dynamic)this._oDocVentaRef)._StockArt;
				// Tags the line as a child of the main line, so a main code of "A12 " gives
				// "A12LIN".
				toLinEsc._cEscandal = tcAsiPpal.Trim() + "LIN";
				toLinEsc._Establecer_Propiedades(tdrLinEsc["componente"].ToString(), tdrLinEsc["talla"].ToString(), tdrLinEsc["color"].ToString(), tnUnidades: Convert.ToDecimal(tdrLinEsc["uniescan2"]), tlPreguntarTallaColor: false);
				toLinEsc._cDefinicion = Convert.ToString(tdrLinEsc["nombre"]);
				toLinEsc._cTipoIva = Convert.ToString(tdrLinEsc["iva"]);
				toLinEsc._cFamilia = Convert.ToString(tdrLinEsc["familia"]);
				// Cost is copied only when the line is a model, or the main article's desglose
				// field is not 1, and the row has a VAT code; otherwise cost is zero.
				if ((tlEsModelo || Convert.ToDecimal(_oArticulo._Campo("desglose")) != 1) && !string.IsNullOrWhiteSpace(Convert.ToString(tdrLinEsc["iva"])))
				{
					toLinEsc._nCoste = Convert.ToDecimal(tdrLinEsc["costeart"]);
				}
				else
				{
					toLinEsc._nCoste = 0;
				}
				// Looks up the VAT percentage for the row's code in table tipo_iva of GESTION. A
				// blank code counts as 0 %, and the next line turns the percentage into a factor,
				// so 21 becomes 1.21.
				decimal esInc = string.IsNullOrWhiteSpace(tdrLinEsc["iva"].ToString()) ? decimal.Zero : Convert.ToDecimal(brinoria.db.DB.SQLValor("tipo_iva", "codigo", tdrLinEsc["iva"].ToString(), "iva", "GESTION"));
				esInc = 1 + esInc / 100;
				// With VAT-inclusive headers, precio1 already includes VAT: 121 at factor 1.21
				// gives an unrounded net of 100 and a rounded VAT price of 121. Otherwise precio1
				// is the net price.
				if (_oDocVentaRef._Cabecera._IvaInc)
				{
					toLinEsc._nPrecio._NewVal = toLinEsc._nPrecio._OldVal = Convert.ToDecimal(tdrLinEsc["precio1"]) / esInc;
					toLinEsc._nPrecioIva._NewVal = toLinEsc._nPrecioIva._OldVal = _oDocVentaRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(Convert.ToDecimal(tdrLinEsc["precio1"]));
				}
				else
				{
					toLinEsc._nPrecio._NewVal = toLinEsc._nPrecio._OldVal = _oDocVentaRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(Convert.ToDecimal(tdrLinEsc["precio1"]));
					toLinEsc._nPrecioIva._NewVal = toLinEsc._nPrecioIva._OldVal = _oDocVentaRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(Convert.ToDecimal(tdrLinEsc["precio1"]) * esInc);
				}

				// In the base currency the prices are copied unchanged. In another currency they
				// are divided by the header's exchange rate, and a zero rate yields zero prices
				// instead of a division by zero.
				if (_oDocVentaRef._Cabecera._Divisa == EW_GLOBAL._Moneda._Codigo)
				{
					toLinEsc._nPrecioDivisa._NewVal = toLinEsc._nPrecioDivisa._OldVal = toLinEsc._Precio;
					toLinEsc._nPrecioDivisaIva._NewVal = toLinEsc._nPrecioDivisaIva._OldVal = toLinEsc._PrecioIva;
				}
				else
				{
					if (_oDocVentaRef._Cabecera._Cambio != 0)
					{
						toLinEsc._nPrecioDivisa._NewVal = toLinEsc._nPrecioDivisa._OldVal = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte.Redondeo(toLinEsc._Precio / _oDocVentaRef._Cabecera._Cambio);
						toLinEsc._nPrecioDivisaIva._NewVal = toLinEsc._nPrecioDivisaIva._OldVal = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte.Redondeo(toLinEsc._PrecioIva / _oDocVentaRef._Cabecera._Cambio);
					}
					else
					{
						toLinEsc._nPrecioDivisa._NewVal = toLinEsc._nPrecioDivisa._OldVal = 0;
						toLinEsc._nPrecioDivisaIva._NewVal = toLinEsc._nPrecioDivisaIva._OldVal = 0;
					}
				}

				// Columns precio2 and precio3 hold the first and second discount.
				toLinEsc._nDto1._NewVal = toLinEsc._nDto1._OldVal = Convert.ToDecimal(tdrLinEsc["precio2"]);

				toLinEsc._nDto2._NewVal = toLinEsc._nDto2._OldVal = Convert.ToDecimal(tdrLinEsc["precio3"]);

				// Size and colour are stored only when the document handles them, and only as new
				// values.
				if (_oDocVentaRef._llColor)
				{
					toLinEsc._cTalla._NewVal = tdrLinEsc["talla"].ToString();
					toLinEsc._cColor._NewVal = tdrLinEsc["color"].ToString();
				}
				if (toLinEsc._oArticulo._UsaSeries)
					toLinEsc._UsaSeries = true;
				toLinEsc._Calcular_Peso();
				toLinEsc._Recalcular_Importe();
				toLinEsc._Calcular_Comision();
			}
		}
	}
}
