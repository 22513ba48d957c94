/*
 * Keeps the purchase-invoice dialog in step with user edits. A changed invoice date goes into a
 * multi-currency document's header, refreshes the comparison rate and, when posting at invoice
 * date, becomes the entry date. The self-invoice checkbox turns its series and certification
 * fields on or off.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using System;

namespace brinoria.docscompra.Forms
{
	public partial class frmFacturaCompraCalculoVencimientos : brinoria.formul.Forms.FormDialog
	{

		private void ewFechaFactura_ValueChanged(object sender, EventArgs e)
		{
			// Comparing with the header date skips the rate lookup and refresh when the value is
			// unchanged.
			if (_Documento != null && _Documento._Multidivisa && _Documento._Cabecera._FechaFac != ewFechaFactura.Value)
			{
				_Documento._Cabecera._FechaFac = ewFechaFactura.Value;
				// The rate must be set before _Refresh so the display compares against the new
				// date's rate.
				divisaDocumentos._CotizacionAComparar = Divisa._Ultima_Cotizacion(_Documento._Divisa, ewFechaFactura.Value);
				divisaDocumentos._Refresh();
			}
			if (chContabilizarFactura.Checked && ewchkContabAFechaFactura.Checked)
			{
				ewFechaAsiento.Value = ewFechaFactura.Value;
			}
		}

		private void ewchkCrearAutofactura_Click(object sender, EventArgs e)
		{
			if (((brinoria.objetos.ewcheckbox)sender).Checked)
			{
				txtSerieAutoFactura.Enabled = true;
				txtSerieAutoFactura._Codigo = EW_GLOBAL._Empresa._AutoFacturaComprasSerie;
				ewcmbSistemaCertificacionProveedor.Enabled = true;
			}
			else
			{
				txtSerieAutoFactura._Codigo = string.Empty;
				// Unchecking clears the series and resets certification to its first entry, so no
				// stale self-invoice settings remain.
				txtSerieAutoFactura.Enabled = false;
				ewcmbSistemaCertificacionProveedor.Enabled = false;
				ewcmbSistemaCertificacionProveedor.SelectedIndex = 0;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
