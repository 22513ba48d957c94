/*
 * Event handlers of the PortesDoc control copy edits from its radio buttons, check boxes, text box
 * and numeric fields into the _oPortes object. For the shipment fields they also copy the edit
 * into the current row of ewgridAlbaranes. Each of these grid handlers writes the row first and
 * writes _oPortes only while _bIsBinding is false, so values shown during binding reach the grid
 * without changing _oPortes. The two portes radio buttons set _Tipo_Portes to opposite values,
 * toggle ewChkInc_Fra and then reread its binding. The document header and type are read through a
 * dynamic cast of _oDocVentaRef.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace brinoria.docsven.UserControls
{
	public partial class PortesDoc : System.Windows.Forms.UserControl, IObjetoDocumento
	{
		private void ewRdbDespuesPronto_CheckedChanged(object sender, System.EventArgs e)
		{
			brinoria.objetos.ewradiobutton oSender;
			oSender = (brinoria.objetos.ewradiobutton)sender;
			// Acts only when the document header does not include VAT and the button has just
			// become checked; unchecking it changes nothing.
			if (!((dynamic)this._oDocVentaRef)._Cabecera._IvaInc && oSender.Checked == true)
			{
				this._oPortes._Incluir_ProntoPago = false;
				ewChkIvaInc.Enabled = true;
			}
		}

		private void ewRdbPortesDebidos_CheckedChanged(object sender, System.EventArgs e)
		{
			brinoria.objetos.ewradiobutton oSender;
			oSender = (brinoria.objetos.ewradiobutton)sender;
			if (oSender.Checked == true)
			{
				// Debidos checked gives type 1 and unchecked gives 2; the Pagados handler below
				// uses the reverse mapping, so both events agree on the final value.
				_oPortes._Tipo_Portes = 1;
			}
			else
			{
				_oPortes._Tipo_Portes = 2;
			}

			if (oSender.Checked == true)
			{
				ewChkInc_Fra.Enabled = true;
			}
			else
			{
				ewChkInc_Fra.Enabled = false;
			}

			// ReadValue reloads ewChkInc_Fra from its bound data source after its enabled state
			// changes.
			ewChkInc_Fra.DataBindings[0].ReadValue();
		}

		private void ewRdbPortesPagados_CheckedChanged(object sender, System.EventArgs e)
		{
			brinoria.objetos.ewradiobutton oSender;
			oSender = (brinoria.objetos.ewradiobutton)sender;
			if (oSender.Checked == true)
			{
				_oPortes._Tipo_Portes = 2;
			}
			else
			{
				_oPortes._Tipo_Portes = 1;
			}

			if (oSender.Checked == true)
			{
				ewChkInc_Fra.Enabled = false;
			}
			else
			{
				ewChkInc_Fra.Enabled = true;
			}

			ewChkInc_Fra.DataBindings[0].ReadValue();
		}

		private void ewChkIvaInc_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only a sales invoice reconfigures the portes column when the VAT box changes.
			if (((dynamic)this._oDocVentaRef)._TipoDocumento == eTipoDocumento.FacturaVenta)
			{
				ConfigurarColumnaPortes();

			}
		}

		private void ewTxtCondEntrega_TextChanged(object sender, System.EventArgs e)
		{
			string sValor = ((brinoria.objetos.ewtextbox)sender).Text.Trim();
			//gestiona emulación de recordsetcolumn: actualiza campo de grid n
			DataGridViewCell oCel = ewgridAlbaranes.CurrentCell;
			// With no current cell there is no row to update, so neither the grid nor _oPortes
			// receives the value.
			if (oCel == null) return;
			DataRowView dr = (DataRowView)oCel.OwningRow.DataBoundItem;
			DataTable oDt = ((DataTable)ewgridAlbaranes.DataSource);
			// Writing through the DataRowView updates the matching row of the DataTable behind the
			// grid, column c_ent.
			dr["c_ent"] = sValor;
			if (_bIsBinding == false)
			{
				this._oPortes._Condiciones_Entrega = sValor;
			}
		}

		private void ewTxtGastosNF_ValueChanged(object sender, System.EventArgs e)
		{
			decimal nValor = ((NumericUpDown)sender).Value;
			//gestiona emulación de recordsetcolumn: actualiza campo de grid n
			DataGridViewCell oCel = ewgridAlbaranes.CurrentCell;
			if (oCel == null) return;
			DataRowView dr = (DataRowView)oCel.OwningRow.DataBoundItem;
			DataTable oDt = ((DataTable)ewgridAlbaranes.DataSource);
			dr["gastosnf"] = nValor;
			if (_bIsBinding == false)
			{
				this._oPortes._GastosNF = nValor;
			}
		}

		private void ewTxtKmDestino_ValueChanged(object sender, System.EventArgs e)
		{
			decimal nValor = ((NumericUpDown)sender).Value;
			//gestiona emulación de recordsetcolumn: actualiza campo de grid n
			DataGridViewCell oCel = ewgridAlbaranes.CurrentCell;
			if (oCel == null) return;
			DataRowView dr = (DataRowView)oCel.OwningRow.DataBoundItem;
			DataTable oDt = ((DataTable)ewgridAlbaranes.DataSource);
			dr["kmdestino"] = nValor;
			if (_bIsBinding == false)
			{
				this._oPortes._KmDestino = nValor;
			}
		}

		private void ewTxtKmFrontera_ValueChanged(object sender, System.EventArgs e)
		{
			decimal nValor = ((NumericUpDown)sender).Value;
			//gestiona emulación de recordsetcolumn: actualiza campo de grid n
			DataGridViewCell oCel = ewgridAlbaranes.CurrentCell;
			if (oCel == null) return;
			DataRowView dr = (DataRowView)oCel.OwningRow.DataBoundItem;
			DataTable oDt = ((DataTable)ewgridAlbaranes.DataSource);
			dr["kmfrontera"] = nValor;
			if (_bIsBinding == false)
			{
				this._oPortes._KmFrontera = nValor;
			}
		}

		private void ewchTriangular_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckBox oChk = ((CheckBox)sender);
			// A triangular operation disables the four per-shipment fields, but it still stores
			// its flag in the row.
			ewTxtCondEntrega.Enabled = !oChk.Checked;
			ewTxtGastosNF.Enabled = !oChk.Checked;
			ewTxtKmDestino.Enabled = !oChk.Checked;
			ewTxtKmFrontera.Enabled = !oChk.Checked;
			
			//gestiona emulación de recordsetcolumn: actualiza campo de grid n
			DataGridViewCell oCel = ewgridAlbaranes.CurrentCell;
			if (oCel == null) return;
			DataRowView dr = (DataRowView)oCel.OwningRow.DataBoundItem;
			DataTable oDt = ((DataTable)ewgridAlbaranes.DataSource);
			dr["triangular"] = oChk.Checked;
			if (_bIsBinding == false)
			{
				this._oPortes._Triangular = oChk.Checked;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
