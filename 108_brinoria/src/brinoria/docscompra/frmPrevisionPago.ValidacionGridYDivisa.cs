using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images;
using brinoria.@global;
using brinoria.objetos;
using System.Collections.Concurrent;
using brinoria.reports;
namespace brinoria.docscompra
{
public partial class frmPrevisionPago : FormDialog
{
	/// <summary>
	/// Checks a typed partial payment ("entrega" or "entrega divisa") before the grid commits it. A
	/// rejected value either reverts the edit (CancelEdit) or keeps the user in the cell
	/// (e.Cancel). A value that passes also sets "sel" and keeps the receipt counter in step.
	/// </summary>
	private void ewgridDetalle_CellValidating(Object sender, DataGridViewCellValidatingEventArgs e)
	{
		if (e.RowIndex == -1)
			return;

		string lcNombreColum = this.ewgridDetalle.Columns[e.ColumnIndex].Name.Trim().ToLower();

		if (lcNombreColum == "entrega" || lcNombreColum == "entrega divisa")
		{
			decimal lnEntrega = 0m;
			string lcTextoEntrega = Convert.ToString(e.FormattedValue);
			if (!string.IsNullOrWhiteSpace(lcTextoEntrega) && !decimal.TryParse(lcTextoEntrega, out lnEntrega))
			{
				e.Cancel = true;
				_MessageBox("El importe de entrega no es válido.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			// In the remesa, pagaré and agrupación search modes, any non-zero entrega reverts the
			// cell. Zero is still allowed, so clearing a value never triggers these messages.
			if ((this._TipoFormBusqueda == TipoBusquedaPrevisiones.Remesas && lnEntrega != 0m))
				//No es posible indicar entrega en modo selección desde remesas bancarias.
				{
				this.ewgridDetalle.CancelEdit();
				_MessageBox("No es posible indicar entrega en modo selección desde remesas bancarias.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			if ((this._TipoFormBusqueda == TipoBusquedaPrevisiones.Pagares && lnEntrega != 0m))
				//No es posible indicar entrega en modo selección desde pagarés de pago.
				{
				this.ewgridDetalle.CancelEdit();
				_MessageBox("No es posible indicar entrega en modo selección desde pagarés de pago.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}
			if ((this._TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones && lnEntrega != 0m))
				//No es posible indicar entrega en modo selección desde agrupación de previsiones de pago.
				{
				this.ewgridDetalle.CancelEdit();
				_MessageBox("No es posible indicar entrega en modo selección desde agrupación de previsiones de pago.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			// A forecast already held in a pagaré or remesa can't take a partial payment here.
			// Only non-zero values are refused, so it can still be set to zero.
			if (!string.IsNullOrWhiteSpace(Convert.ToString(this.ewgridDetalle.CurrentRow.Cells["pagare"].Value)) && lnEntrega != 0m)
				//"No se puede seleccionar el registro ya que la previsión está añadida a un pagaré. Para gestionar el pago lo debe hacer desde el pagaré"
			{
				this.ewgridDetalle.CancelEdit();
				_MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a un pagaré. Para gestionar el pago lo debe hacer desde el pagaré.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			if (!string.IsNullOrWhiteSpace(Convert.ToString(this.ewgridDetalle.CurrentRow.Cells["remesa"].Value)) && lnEntrega != 0m)
				//"No se puede seleccionar el registro ya que la previsión está añadida a una remesa. Para gestionar el pago lo debe hacer desde la remesa"
			{
				this.ewgridDetalle.CancelEdit();
				_MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a una remesa. Para gestionar el pago lo debe hacer desde la remesa.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			// ewTxtRecibos holds the running count of selected rows. Convert.ToInt32 throws if the
			// text isn't a plain integer, so the mask applied below must keep it parseable.
			int lnRemesas = Convert.ToInt32(this.ewTxtRecibos.Text);
			// Selection state before this edit. It is compared with the new state so the counter
			// changes only when selection actually flips.
			bool llSel1 = Convert.ToBoolean(this.ewgridDetalle.CurrentRow.Cells["sel"].Value);
			bool llSel2 = false;

			//Gets the pendiente of previsión
			decimal lnPendiente;

			// The entrega is checked against the amount in the same currency column: "importe" for
			// "entrega", "importe divisa" for "entrega divisa".
			if (lcNombreColum == "entrega")
			{
				lnPendiente = Convert.ToDecimal(this.ewgridDetalle.CurrentRow.Cells["importe"].Value);
			}
			else //entrega divisa
			{
				lnPendiente = Convert.ToDecimal(this.ewgridDetalle.CurrentRow.Cells["importe divisa"].Value);
			}

			// The entrega must have the same sign as the pending amount, so a negative forecast
			// (e.g. -50) takes a negative payment. When the pending amount is zero, either sign
			// passes these two checks, and the absolute-value check below then rejects any
			// non-zero value.
			if (lnPendiente > 0 && lnEntrega < 0)
			{
				e.Cancel = true;
				//El importe de entrega debe ser positivo
				_MessageBox("El importe de entrega debe ser positivo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			if (lnPendiente < 0 && lnEntrega > 0)
			{
				e.Cancel = true;
				//"El importe de entrega debe ser negativo."
				_MessageBox("El importe de entrega debe ser negativo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			// Compares magnitudes so one rule covers both signs. For example, with pending -50,
			// -60 is rejected and -30 is accepted.
			if (lnEntrega != 0 && Math.Abs(lnEntrega) > Math.Abs(lnPendiente))
			{
				e.Cancel = true;
				//"No se puede pagar más importe del que tiene la previsión."
				_MessageBox("No se puede pagar más importe del que tiene la previsión.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}

			// A paid forecast ("S") can only be set back to zero.
			if (lnEntrega != 0 && Convert.ToString(this.ewgridDetalle.CurrentRow.Cells["pagada"].Value.ToString()) == "S")
			{
				e.Cancel = true;
				//"No se puede modificar el importe de entrega ya que la previsión está pagada."
				_MessageBox("No se puede modificar el importe de entrega ya que la previsión está pagada.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}


			//Condición de selección
			this.ewgridDetalle.CurrentRow.Cells["sel"].Value = (lnEntrega != 0);

			// "sel" is true exactly when the entrega is non-zero, so typing zero deselects the
			// row.
			llSel2 = Convert.ToBoolean(this.ewgridDetalle.CurrentRow.Cells["sel"].Value);

			if (llSel1 != llSel2)
			{
				// Selecting adds one receipt and deselecting removes one. Editing a non-zero value
				// to another non-zero value leaves the count unchanged.
				if (!llSel1 && llSel2)
				{
					lnRemesas = lnRemesas + 1;
				}
				else
				{
					lnRemesas = lnRemesas - 1;
				}

				this.ewTxtRecibos.Text = lnRemesas.ToString(this.loMascaraNumRecibos._Mascara_Net);
			}

			// Writes the parsed decimal back to the cell, so the stored value is a number rather
			// than the formatted text.
			if (lcNombreColum == "entrega")
			{
				this.ewgridDetalle.CurrentRow.Cells["entrega"].Value = lnEntrega;
			}
			else
			{
				this.ewgridDetalle.CurrentRow.Cells["entrega divisa"].Value = lnEntrega;
			}
		}
	}

	//Avoid exchange rate between currencies.
	private void CmbDivisa1__Codigo_Cambiado_Before_Extended(Object sender, string tcValorCandidato, ref bool tlOk)
	{
		// Runs before the currency combo accepts a new code. tlOk = false rejects the change. Only
		// remesa and pagaré searches are limited to the company currency
		// (EW_GLOBAL._Empresa._Moneda); other modes accept any code.
		if (_TipoFormBusqueda == TipoBusquedaPrevisiones.Remesas || _TipoFormBusqueda == TipoBusquedaPrevisiones.Pagares) //Solo para búsqueda desde Remesas y Pagarés
		{
			if (tcValorCandidato != EW_GLOBAL._Empresa._Moneda)
			{
				tlOk = false;
				string lcTexto = string.Empty;

				switch (_TipoFormBusqueda)
					{
					case TipoBusquedaPrevisiones.Remesas:
						//No se puede añadir previsiones de divisa diferente a Euro a la remesa
						lcTexto = "No se puede añadir previsiones de divisa diferente a Euro a la remesa." + Environment.NewLine
						+ Environment.NewLine
						+ "Si quiere pagar varias previsiones en divisa puede hacerlo desde la opción 'Búsqueda de previsiones de pago' en el menú 'Pagos', seleccionando las previsiones y usando la opción 'Generar pago’.";
						break;
					case TipoBusquedaPrevisiones.Pagares:
						//No se puede añadir previsiones de divisa diferente a Euro al pagaré
						lcTexto = "No se puede añadir previsiones de divisa diferente a Euro al pagaré. " + Environment.NewLine
						+ Environment.NewLine
						+ "Si quiere pagar varias previsiones en divisa puede hacerlo desde la opción 'Búsqueda de previsiones de pago' en el menú 'Pagos' seleccionando las previsiones y usando la opción 'Generar pago’.";
						break;
					}

				FUNCTIONS._MessageBox(lcTexto, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
			}
		}
	}
}
}
