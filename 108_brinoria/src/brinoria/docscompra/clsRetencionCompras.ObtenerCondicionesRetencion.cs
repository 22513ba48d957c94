/*
 * Works out the withholding settings for a purchase document and returns them in a dictionary
 * keyed retencion, modo_ret, tipo_iva and recargo. The company–supplier retention setup supplies
 * the base row. For a posted purchase invoice or delivery note, the stored invoice retention and
 * supported-VAT data overwrite that row. For any other document, the footer values overwrite it.
 * An empty dictionary means no retention applies.
 */
using brinoria.cliente;
using brinoria.docsven;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.docscompra
{
	public partial class clsRetencionCompras : IDisposable
	{
		private Dictionary<string, object> Obtener_Condiciones_Retencion(dynamic toDocRef)
		{
			bool lFacturaContabilizada = false;
			bool lRecargo = false;
			string cFactura = "";
			string cTipoIva = "";
			DataTable dtRetFactura = null;
			DataTable dtRetEmpPro = null;
			Dictionary<string, object> dicResultado = new Dictionary<string, object>();
			string cEmpresa = toDocRef._Empresa;
			string cProveedor = toDocRef._Cabecera._oProveedor._Codigo;
			// Without both codes nothing can be looked up, so the caller gets an empty dictionary.
			if (string.IsNullOrWhiteSpace(cEmpresa) || string.IsNullOrWhiteSpace(cProveedor))
			{
				return dicResultado;
			}
			dtRetEmpPro = this._Informacion_RetEmpPro(cEmpresa, cProveedor);
			if (dtRetEmpPro.Rows.Count > 0)
			{
				// The flag is set only here, so a posted invoice without a setup row still returns
				// values but leaves it unchanged.
				this._lHayRetencion = true;
			}
			if ((toDocRef._TipoDocumento == eTipoDocumento.FacturaCompra || toDocRef._TipoDocumento == eTipoDocumento.AlbaranCompra) && !string.IsNullOrWhiteSpace(toDocRef._Cabecera._Factura) && !string.IsNullOrWhiteSpace(toDocRef._Asi))
			{
				lFacturaContabilizada = true;
				cFactura = toDocRef._Cabecera._Factura;
			}
			if (lFacturaContabilizada)
			{
				dtRetFactura = this._Informacion_RetReperFact(toDocRef, cProveedor, cFactura);
				if (dtRetEmpPro.Rows.Count == 0)
				{
					// A posted invoice needs a row to hold its values even when the supplier has
					// no retention setup. The retencion and modo_ret columns are filled just
					// below.
					DataRow dataRow = dtRetEmpPro.NewRow();
					dataRow["recargo"] = false;
					dataRow["tipo_iva"] = "";
					dtRetEmpPro.Rows.Add(dataRow);
				}
				dtRetEmpPro.Rows[0]["retencion"] = ((dtRetFactura.Rows.Count > 0) ? Convert.ToDecimal(dtRetFactura.Rows[0]["tipo_ret"]) : 0.0m);
				// Only a stored mode of 1 counts as true. With no invoice retention record, the
				// result is 0 and false.
				dtRetEmpPro.Rows[0]["modo_ret"] = ((dtRetFactura.Rows.Count > 0) ? (Convert.ToInt32(dtRetFactura.Rows[0]["modo_ret"]) == 1) : false);
				Dictionary<string, object> dicIvaSoportado = this._Informacion_IvasoporFact(cEmpresa, cProveedor, cFactura);
				cTipoIva = Convert.ToString(dicIvaSoportado["tipo_iva"]);
				lRecargo = (Convert.ToDecimal(dicIvaSoportado["recargo"]) != 0.0m);
			}
			// This is reached only for documents that are not posted and whose supplier has no
			// retention setup.
			if (dtRetEmpPro.Rows.Count == 0)
			{
				return dicResultado;
			}
			// Posted invoices normally fill the VAT type already, so the supplier's own fields are
			// the fallback.
			if (string.IsNullOrWhiteSpace(cTipoIva))
			{
				Proveedor oProveedor = toDocRef._Cabecera._oProveedor;
				cTipoIva = Convert.ToString(oProveedor._Campo("tipo_iva"));
				lRecargo = Convert.ToBoolean(oProveedor._Campo("recargo"));
			}
			dtRetEmpPro.Rows[0]["tipo_iva"] = cTipoIva;
			dtRetEmpPro.Rows[0]["recargo"] = lRecargo;
			if (!lFacturaContabilizada)
			{
				dtRetEmpPro.Rows[0]["retencion"] = toDocRef._Pie._RetencionPorcen;
				// For orders, proposals and deposits, the footer mode is ignored and the mode from
				// the retention setup row is kept.
				if (toDocRef._TipoDocumento != eTipoDocumento.PedidoCompra && toDocRef._TipoDocumento != eTipoDocumento.PropuestaCompra && toDocRef._TipoDocumento != eTipoDocumento.DepositoCompra)
				{
					dtRetEmpPro.Rows[0]["modo_ret"] = Convert.ToInt32(toDocRef._Pie._RetencionModo) == 1;
				}
			}
			dicResultado.Add("retencion", Convert.ToDecimal(dtRetEmpPro.Rows[0]["retencion"]));
			dicResultado.Add("modo_ret", Convert.ToBoolean(dtRetEmpPro.Rows[0]["modo_ret"]));
			dicResultado.Add("tipo_iva", cTipoIva);
			dicResultado.Add("recargo", lRecargo);
			return dicResultado;
		}
	}
}
