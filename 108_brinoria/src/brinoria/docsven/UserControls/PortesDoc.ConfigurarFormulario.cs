/*
 * Sets up the shipping-charges panel of a sales document from the charges object `_oPortes` and
 * the referenced document. `ConfigurarFormulario` sets the radio buttons, then shows, hides and
 * moves the series, delivery-note and invoice fields by document type. It then sets the tax texts
 * and enabled states before calling `PortesSoloLectura` and `PortesIntrastat`. The Enter and Leave
 * handlers of the amount boxes work as a pair: a changed value marks the charges as manual.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.docsven.UserControls
{
	/// <summary>
	/// Control de portes de los documentos de venta
	/// </summary>
	public partial class PortesDoc : UserControl, IObjetoDocumento
	{
		/// <summary>
		/// Configurar el formulario para este tipo de documento
		/// </summary>
		private void ConfigurarFormulario()
		{
			//Check Portes si _portes==1 son portes debidos, si_portes==2 portes pagados
			ewRdbPortesDebidos.Checked = _oPortes._Tipo_Portes == 1;
			// Any `_Tipo_Portes` other than 1 or 2 leaves both radio buttons unchecked.
			ewRdbPortesPagados.Checked = _oPortes._Tipo_Portes == 2;
			// Factura por pronto pago
			ewRdbAntesPronto.Checked = _oPortes._Incluir_ProntoPago;
			ewRdbDespuesPronto.Checked = !_oPortes._Incluir_ProntoPago;
			// Colocar la serie para la factura del albaran o no
			ewtxtLetra.Visible = _llFactser;
			if (!_llFactser)
			{
				// With the series box hidden, the delivery-note box takes its position so no gap
				// is left.
				ewTxtAlbaran.Left = ewtxtLetra.Left;
			}

			ewLblIvaAsignado.Text = _lcTextoIva + " asignado:";

			if (_llCliPort)
			{
				ewChkManual.Visible = true;
			}
			else
			{
				ewChkManual.Visible = false;
			}

			// Document types missing from both the switch and the else branch keep the designer's
			// defaults.
			if (_oDocVentaRef._TipoDocumento!=eTipoDocumento.FacturaVenta)
			{
				switch ((eTipoDocumento)_oDocVentaRef._TipoDocumento)
				{
					case eTipoDocumento.AlbaranVenta:
					case eTipoDocumento.Factura:
						ewTxtFactura.Text = _oDocVentaRef._Cabecera._Factura;
						break;
					case eTipoDocumento.PedidoVenta:
					case eTipoDocumento.PresupuestoVenta:
					case eTipoDocumento.DepositoVenta:
						ewLblFactura.Visible = false;
						ewTxtFactura.Visible = false;

						// The label names the document type, so a quote shows "Presupuesto:" in
						// place of "Albarán:".
						ewLblAlbaran.Text = (_oDocVentaRef._TipoDocumento == eTipoDocumento.DepositoVenta) ? "Depósito:" :
							_oDocVentaRef._TipoDocumento == eTipoDocumento.PresupuestoVenta ? "Presupuesto:" :
							_oDocVentaRef._TipoDocumento == eTipoDocumento.PedidoVenta ? "Pedido:" : "Albarán:";

						ewbtnGastos.Visible = false;
						ewbtnTriangular.Visible = false;
						break;
				}
			}
			else
			{
				ewLblFactura.Left = ewLblAlbaran.Left;
				ewTxtFactura.Left = ewTxtNombreCliente.Left;
				ewLblAlbaran.Visible = false;
				ewTxtAlbaran.Visible = false;
				ewtxtLetra.Visible = false;
			}

			ewTxtNombreCliente.Text = Convert.ToString(_oDocVentaRef._Cabecera._oCliente._Campo("nombre"));

			if (_oDocVentaRef._Cabecera._IvaInc == false)
			{
				// With tax not included, the tax-included box stays editable only while early
				// payment is not included.
				if (_oPortes._Incluir_ProntoPago)
				{
					ewChkIvaInc.Enabled = false;
				}
				else
				{
					ewChkIvaInc.Enabled = true;
				}
			}
			else		// la factura tiene el iva incluido : desactivar/textos iva
			{
				ewChkIvaInc.Enabled = false;
				ewRdbAntesPronto.Enabled = false;
				ewRdbDespuesPronto.Enabled = false;
			}
			ewChkInc_Fra.Enabled = (_oPortes._Tipo_Portes == 1);
			// This trimmed text is what the label keeps, replacing the untrimmed text set earlier.
			ewLblIvaAsignado.Text = _lcTextoIva.Trim() + " asignado:";
			ewChkIvaInc.Text = _lcTextoIva.Trim() + " incluido";
			// These run after every visible and enabled state above has been set.
			PortesSoloLectura();
			PortesIntrastat();
			// Locks the tax box when `_llTorbetro` is set and a tax type is already assigned.
			if (_llTorbetro && txtIva.Enabled && !string.IsNullOrWhiteSpace(_oPortes._Tipo_Iva))
			{
				txtIva.Enabled = false;
			}
		}

		private void ewTxtImporte_Enter(object sender, EventArgs e)
		{
			ewnumericupdown ewnumericupdown = sender as ewnumericupdown;
			// Saves the value text on entry. For example, entering at 10.00 and leaving at 12.50
			// makes Leave see a difference.
			ewnumericupdown.Tag = ewnumericupdown.Value.ToString();
		}

		private void ewTxtImporte_Leave(object sender, EventArgs e)
		{
			ewnumericupdown ewnumericupdown = sender as ewnumericupdown;
			if (_llCliPort)
			{
				if (ewnumericupdown.Value.ToString() != ewnumericupdown.Tag.ToString())
				{
					// Only set when `_llCliPort` is true; an unchanged value leaves `_Manual` as
					// it was.
					_oPortes._Manual = true;
				}
			}
		}

		private void ewRdbAntesPronto_CheckedChanged(object sender, EventArgs e)
		{
			ewradiobutton ewradiobutton = (ewradiobutton)sender;
			// `CheckedChanged` also fires on unchecking, so this acts only when the button becomes
			// checked and tax is not included.
			if (!_oDocVentaRef._Cabecera._IvaInc && ewradiobutton.Checked)
			{
				_oPortes._Incluir_ProntoPago = true;
				ewChkIvaInc.Enabled = false;
				// Reloads the checkbox from its first binding so it shows the current bound value.
				ewChkIvaInc.DataBindings[0].ReadValue();
			}
		}
	}
}
