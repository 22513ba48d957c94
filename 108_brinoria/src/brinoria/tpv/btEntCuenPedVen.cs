/*
 * A button that handles deposits on account for the attached order. It checks that the order has
 * lines and a customer, then picks one blocking message for a transferred, cancelled, read-only or
 * fully paid order. When a till is configured, any message stops the flow and payment goes through
 * the till. Otherwise, the deposits form opens in read-only mode. Both paths end by re-evaluating
 * partial deliveries on the document.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.formul.Clases;

namespace brinoria.tpv
{
	/// <summary>
	/// Muestra el formulario para hacer una entrega a cuenta.
	/// </summary>
	public class btEntCuenPedVen : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
	{
		private object _oDocumento;
		/// <summary>
		/// Gets or Sets - Documento.
		/// </summary>
		public dynamic _Documento
		{
			get
			{
				return _oDocumento;
			}
			set
			{
				_oDocumento = value;
			}
		}

		/// <summary>
		/// Muestra el formulario para hacer una entrega a cuenta.
		/// </summary>	
		public btEntCuenPedVen()
		{
			this.Text = "Entregas a cuenta";
			this.Click += new System.EventHandler(this.btEntCuenPedVen_Click);
		}

		/// <summary>
		/// Validaciones previas al click.
		/// </summary>
		protected override bool _Validaciones_ewButton()
		{
			// When the wl_sage50 global is true, the base validations are skipped and the click is
			// always allowed.
			if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50")))
			{
				return true;
			}
			return base._Validaciones_ewButton();
		}

		/// <summary>
		/// Muestra el formulario para hacer una entrega a cuenta.
		/// </summary>
		public void btEntCuenPedVen_Click(object sender, System.EventArgs e)
		{
			if (_Documento == null)
			{
				return;
			}
			// Till mode depends only on whether wc_cajatpv holds a non-blank value.
			Boolean Caja_Trabajo = !string.IsNullOrWhiteSpace(brinoria.@global.EW_GLOBAL._GetVariable("wc_cajatpv").ToString());

			string msg = String.Empty;
			// es un pedido valido?
			if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayLineasDocumento))
				return;
			if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayClienteDocumento))
				return;
			// The checks are else-if, so only the first matching condition sets the message.
			if (_Documento._Cabecera._Traspasado)
			{
				msg = "No es posible realizar ninguna entrega, el pedido está traspasado.";
			}
			else if (_Documento._Cabecera._Cancelado)
			{
				msg = "No es posible realizar ninguna entrega, el pedido está cancelado.";
			}
			else if (_Documento._Solo_Lectura)
			{
				msg = "No es posible realizar ninguna entrega, el pedido es de solo lectura.";
			}
			else if (_Documento._Documento_CobradoOPagado())
			{
				msg = "No se puede realizar entregas a cuenta, el pedido ya está totalmente cobrado.";
			}
			if (!string.IsNullOrWhiteSpace(msg))
			{
				// Till mode shows the message as an error, because it ends the flow; otherwise it
				// is only informational.
				_Documento._MessageBox(msg, MessageBoxButtons.OK, (Caja_Trabajo) ? MessageBoxIcon.Error : MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
				if (Caja_Trabajo)
					return;
			}
			Boolean wl_torbetro = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro"));
			// This check also runs after a message in non-till mode, and it stops the flow in both
			// modes.
			if (wl_torbetro && _Documento._Cabecera._Traspasar_Central)
			{
				_Documento._MessageBox("No es posible realizar ninguna entrega, el pedido tiene la opción 'Traspasar a la Central' activada.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}
			if (Caja_Trabajo)
			{
				Clases.CobrosCaja objCobro = new Clases.CobrosCaja();
				objCobro._Documento = _oDocumento;
				objCobro._Load();
				objCobro._Tipo=Clases.MovCaja.TipoCobro.EntregasPedidos;
				// The document is refreshed only when the till dialog reports success.
				if(objCobro._Show())
					this._Documento._Refresh();
			}
			else
			{
				using (brinoria.docsven.Forms.frmEntregasPedido frm = new brinoria.docsven.Forms.frmEntregasPedido())
				{
					frm._Documento = _Documento;
					// For example, a cancelled order without a till still opens the form, but
					// read-only.
					frm._ReadOnly = !string.IsNullOrWhiteSpace(msg);
					frm._ShowDialog();
				}
			}
			// This runs after both paths, even when the till dialog was not confirmed.
			_Documento._Evaluar_Entregas_Parciales();
		}
	}
}
