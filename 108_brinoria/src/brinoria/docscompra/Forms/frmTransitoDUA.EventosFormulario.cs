/*
 * Event handlers for a purchase-document form that hand saving, loading and posting to Documento,
 * cast to TransitoDUA for the type-specific members. On Shown, three number fields are sized from
 * a configured field length and controls are locked. Posting runs in order: checks, an optional
 * confirmation, a dates dialog, _Contabilizar, then it feeds the resulting entries to two
 * navigation buttons. Those buttons hook a one-shot Activated handler, so the document reloads
 * when the user comes back to this form. Closing is blocked unless abandonment checks pass, and it
 * saves before closing.
 */
using brinoria;
using brinoria.@global;
using brinoria.formul;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
	public partial class frmTransitoDUA : FormBaseDocumento
	{
		/// <summary>
		/// Returns true when there is no document; otherwise returns the document's own save
		/// result.
		/// </summary>
		private bool Save()
		{
			bool result = true;

			if (Documento != null)
			{
				result = Documento._Save();
			}
			return result;
		}

		/// <summary>
		/// With no document, this only moves focus to the supplier field.
		/// </summary>
		private void New()
		{
			if (Documento != null)
			{
				Documento._New();
			}
			txtProveedor.Focus();
		}

		private void btNuevo_Click(object sender, EventArgs e)
		{
			New();
		}

		/// <summary>
		/// Only the Enter key pushes the typed number into the document; other keys change the text
		/// box alone.
		/// </summary>
		private void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				Documento._Numero = ewtextboxNumero.Text;
			}
		}

		private void frmServeis_Shown(object sender, EventArgs e)
		{
			btNavegarFactura1.Image = brinoria.images.Properties.Resources.doc_navigate;
			btContabilizar.Image = brinoria.images.Properties.Resources.invoices;

			ewPanelTituloDatosDua._Titulo = "Datos " + texto_iva + " DUA";
			ewPanelTituloDatosTransito._Titulo = "Datos " + texto_iva;

			// The length goes through Convert.ToInt16, so the configured value must fit in a
			// 16-bit integer.
			int lenCampo = Convert.ToInt16(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

			ewtextboxNumero.MaxLength = lenCampo;
			ewtextboxNumeroDUA.MaxLength = lenCampo;
			ewtextboxNumFacTransitario.MaxLength = lenCampo;

			// Width is measured from a string of lenCampo zeros in the field's font, so a length
			// of 10 sizes all three boxes to fit "0000000000".
			Size size = TextRenderer.MeasureText(new string('0', lenCampo), ewtextboxNumero.Font);
			ewtextboxNumero.Width = size.Width;
			ewtextboxNumeroDUA.Width = size.Width;
			ewtextboxNumFacTransitario.Width = size.Width;

			// Locking runs after sizing and titles are set, once the form is visible.
			_Bloquear_Controles();

			txtProveedor.Focus();
		}

		private void txtProveedor__Codigo_Cambiado()
		{
			Documento._Proveedor = txtProveedor._Codigo;
		}

		private void btNavegarFactura1__Click_Before(object sender, ref bool tlOk)
		{
			// Setting tlOk to false cancels the navigation, and the button properties below are
			// not set.
			if (string.IsNullOrWhiteSpace(((TransitoDUA)Documento)._Numero))
			{
				_MessageBox("No se está mostrando ningún documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				tlOk = false;
				return;
			}

			btNavegarFactura1._Empresa = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
			btNavegarFactura1._Numero = ewtextboxNumero.Text;
			btNavegarFactura1._Proveedor = txtProveedor._Codigo;
		}

		private void btContabilizar_Click(object sender, EventArgs e)
		{
			if (!((TransitoDUA)Documento).Comprobaciones_Asentar())
			{
				return;
			}

			// When both the transit invoice number and the transit grid are empty, only the DUA
			// data is posted after a Yes. Otherwise the offset account, the number and at least
			// one grid row are all required.
			if (string.IsNullOrWhiteSpace(((TransitoDUA)Documento)._NumFacTran) && mantegridTransitario._Grid.Rows.Count == 0)
			{
				if (_MessageBox("Va a contabilizar sólo los datos DUA." + Environment.NewLine + "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
				{
					return;
				}
			}
			else
			{
				if (string.IsNullOrWhiteSpace(((TransitoDUA)Documento)._ContraTran))
				{
					_MessageBox("Falta indicar la contrapartida de factura transitario.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return;
				}
				if (string.IsNullOrWhiteSpace(((TransitoDUA)Documento)._NumFacTran))
				{
					_MessageBox("Falta indicar el número de factura transitario.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return;
				}
				if (mantegridTransitario._Grid.Rows.Count == 0)
				{
					_MessageBox("No ha introducido el desglose de " + texto_iva + " transitario.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return;
				}
			}

			// Cancelling the dates dialog stops before anything is posted. The two dates are
			// copied into the document only after OK.
			using (frmTransitoDUAFechas frmTransitoDUAFechas = new frmTransitoDUAFechas())
			{
				frmTransitoDUAFechas._ShowDialog();
				if (frmTransitoDUAFechas.DialogResult != DialogResult.OK)
				{
					return;
				}
				((TransitoDUA)Documento)._FechaAsiento = frmTransitoDUAFechas._FechaAsiento;
				((TransitoDUA)Documento)._FechaFactura = frmTransitoDUAFechas._FechaFactura;
			}

			if (((TransitoDUA)Documento)._Contabilizar())
			{
				// A successful call can still produce no entry when both entry identifiers are
				// blank.
				if (string.IsNullOrWhiteSpace(((TransitoDUA)Documento)._Asi_Trans) && string.IsNullOrWhiteSpace(((TransitoDUA)Documento)._Asi_DUA))
				{
					_MessageBox("No se ha generado ningún asiento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return;
				}

				btNavegarAsientoTrnasitario._Asi = ((TransitoDUA)Documento)._Asi_Trans;
				btNavegarAsientoDUA._Asi = ((TransitoDUA)Documento)._Asi_DUA;

				_MessageBox("Se han generado los asientos con éxito.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				_Refresh();
			}
			else
			{
				// The generic message appears only when the document's _Error_Message is blank.
				if (string.IsNullOrWhiteSpace(((TransitoDUA)Documento)._Error_Message))
				{
					_MessageBox("Error en la generación de la factura.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
			}
		}

		private void ewtextboxNumFacTransitario_Leave(object sender, EventArgs e)
		{
			// Right-aligns the value in 20 characters, so "123" becomes 17 spaces followed by
			// "123". The Enter handler trims it again for editing.
			ewtextboxNumFacTransitario.Text = ewtextboxNumFacTransitario.Text.Trim().PadLeft(20);
		}

		private void ewtextboxNumeroDUA_Leave(object sender, EventArgs e)
		{
			ewtextboxNumeroDUA.Text = ewtextboxNumeroDUA.Text.Trim().PadLeft(20);
		}

		/// <summary>
		/// Falls back to the entry stored in the document when the button has none. Hooking
		/// Activated makes the document reload when this form regains focus.
		/// </summary>
		private void btNavegarAsientoTrnasitario__Click_Before(ref bool tlOk)
		{
			if (string.IsNullOrWhiteSpace(btNavegarAsientoTrnasitario._Asi))
			{
				btNavegarAsientoTrnasitario._Asi = ((TransitoDUA)Documento)._Asi_Trans;
			}
			if (string.IsNullOrWhiteSpace(btNavegarAsientoTrnasitario._Asi))
			{
				_MessageBox("No se ha generado el asiento transitario.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				tlOk = false;
				return;
			}

			this.Activated += FrmTransitoDUA_Activated;
		}

		private void btNavegarAsientoDUA__Click_Before(ref bool tlOk)
		{
			if (string.IsNullOrWhiteSpace(btNavegarAsientoDUA._Asi))
			{
				btNavegarAsientoDUA._Asi = ((TransitoDUA)Documento)._Asi_DUA;
			}
			if (string.IsNullOrWhiteSpace(btNavegarAsientoDUA._Asi))
			{
				_MessageBox("No se ha generado el asiento DUA.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				tlOk = false;
				return;
			}

			this.Activated += FrmTransitoDUA_Activated;
		}

		private void FrmTransitoDUA_Activated(object sender, EventArgs e)
		{
			// Unsubscribing first means each navigation click causes exactly one reload.
			this.Activated -= FrmTransitoDUA_Activated;
			((TransitoDUA)Documento)._Load();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// If the abandonment checks fail, the close is cancelled and nothing is saved.
			if (!Comprobaciones_Abandonar_Documento())
			{
				e.Cancel = true;
				return;
			}

			_Documento._Save();
			base.OnFormClosing(e);
		}

		private void btBorrar_Click(object sender, EventArgs e)
		{
		}

		private void btNavegarFactura1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Double-clicking the posted stamp reloads the document from its source.
		/// </summary>
		private void ewSelloContabilizada1_DoubleClick(object sender, EventArgs e)
		{
			((TransitoDUA)Documento)._Load();
		}

		private void ewtextboxNumFacTransitario_Enter(object sender, EventArgs e)
		{
			// Removes the padding added on Leave so the user edits the bare value.
			ewtextboxNumFacTransitario.Text = ewtextboxNumFacTransitario.Text.Trim();
		}

		private void ewtextboxNumeroDUA_Enter(object sender, EventArgs e)
		{
			ewtextboxNumeroDUA.Text = ewtextboxNumeroDUA.Text.Trim();
		}

		private void ewtextboxNumero_Enter(object sender, EventArgs e)
		{
		}
	}
}
