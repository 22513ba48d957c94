/*
 * Transfers the marked lines of a source document in full by automatic transfer to a sales
 * delivery note. When a line comes back only partly transferred, its transfer is undone, the line
 * is unmarked and a warning is shown. The reload method reloads the source document from the
 * stored destination company, number and letter when TengoDocumentoDestino reports none.
 */
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.formul.Forms;
using System;
using System.Windows.Forms;

namespace brinoria.docventatpv.Forms
{
	public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
	{

		private void TratamientoExtensiones(dynamic documentoOrigen)
		{
			foreach (var item in documentoOrigen._Lineas)
			{
				if (item._TraspasarLinea)
				{
					// Starts at the full units and is passed by ref, so it comes back holding the
					// quantity actually transferred.
					decimal nTraspaso = item._Unidades;
					item._Traspaso = nTraspaso;
					ExtensionesTraspasoAutomatico(item,
												  ((obveVanTPV)_DocumentoOrigen)._Cabecera._Almacen,
												  ((obveVanTPV)_DocumentoOrigen)._Fecha,
												  ref nTraspaso);

					// Partial transfers are rejected: for example, 10 units with 7 returned
					// cancels the line and resets its transfer quantity to 0.
					if (nTraspaso != item._Unidades)
					{
                        this.ExtensionesCancelar(item);
                        item._Traspaso = 0m;
						item._TraspasarLinea = false;
						_MessageBox("Sólo se permite traspasar las líneas informadas en su totalidad.",
									MessageBoxButtons.OK,
									MessageBoxIcon.Exclamation,
									MessageBoxDefaultButton.Button1,
									DialogResult.None);
					}
				}
			}
		}

		private void ExtensionesCancelar(IDocVentaLin toLinea)
		{
			// Es artículo de series o lotes en Depósito, Pedido o Presupuesto
			if (toLinea._oArticulo._Con_Lotes(toLinea._Fecha) ||
				toLinea._oArticulo._UsaSeries)
			{
				// Only deposit, order and quote lines get the extended cancellation.
				if (toLinea is obveVanLinDEPOSITO || toLinea is obveVanLinPED || toLinea is obveVanLinPRESUP)
				{
					TraspasoVentasExtendido _oTraspasoTraspasoVentasExtendido =
						new TraspasoVentasExtendido(toLinea);
					_oTraspasoTraspasoVentasExtendido._CancelarTraspaso(toLinea);
				}
			}
		}

		private void ExtensionesTraspasoAutomatico(IDocVentaLin toLinea,
												   string tcAlmacen,
												   DateTime tdFecha,
												   ref decimal toValor)
		{

			// Without a VAT type, toValor stays unchanged, so the caller sees the full units and
			// keeps the line.
			if (string.IsNullOrWhiteSpace(toLinea._TipoIva))
			{
				return;
			}

			ParametrosTraspasosExtendidos oParams =
				new ParametrosTraspasosExtendidos(toValor,
												  tcAlmacen,
												  tdFecha,
												  eTipoDocumento.AlbaranVenta,
												  false,
												  true);
			toValor = toLinea.__TraspasoAutomatico_Extendido_Ventas(oParams);
		}

		private void ControlDeDescargaDeDocumentoDestino()
		{
			if (TengoDocumentoDestino() == false)
			{
				_DocumentoOrigen._Load(_empresaDocumentoDestino,
									   _numeroDocumentoDestino,
									   _letraDocumentoDestino);
			}
		}
	}
}
