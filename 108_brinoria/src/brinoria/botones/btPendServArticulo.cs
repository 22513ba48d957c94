/*
 * A button that shows the pending-to-serve orders for the article in _Articulo, within the
 * document held in _Documento. On click it checks terminal permission, lets _Click_Before cancel,
 * and validates the article code. It then opens either the VFP form "SERVIR2" or a window form,
 * passing the article and the header currency.
 */
using System;
using System.Windows.Forms;
using System.Windows;


namespace brinoria.botones
{
	public class btPendServArticulo : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
	{
		dynamic _oDocumento;
		public string _Articulo;

		public delegate void _Click_Before_Handler(ref bool tlOk);
		public event _Click_Before_Handler _Click_Before;

		public delegate void _Click_After_Handler(bool tlOk);
		public event _Click_After_Handler _Click_After;

		public dynamic _Documento
		{
			get { return _oDocumento; }
			set { _oDocumento = value; }
		}

		public btPendServArticulo()
		{
			this.Text = "Pendientes de servir del artículo";
			this.Click += new EventHandler(btPendServArticulo_Click);
			this._ControlTerminalSeguridad = true;
		}

		public void btPendServArticulo_Click(System.Object sender, System.EventArgs e)
		{
			bool tlOk = true;

			// When the terminal check fails, the click ends silently, before _Click_Before is
			// raised.
			if (_PermitirEnTerminalIndependiente(_Documento) == false) return;

			if (_Click_Before != null)
			{
				// A handler can set tlOk to false, which cancels everything below.
				_Click_Before(ref tlOk);
			}

			if (tlOk)
			{
				// Comprobamos que tenemos el código del artículo.
				if (_Articulo == null || _Articulo.Trim() == "")
				{
					_Documento._MessageBox("No se ha especificado el artículo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return;
				}

				// Sustituimos las comillas simples de la descripción del artículo.
				string nombre = brinoria.db.DB.SQLValor("articulo", "codigo", _Articulo, "nombre", "GESTION").ToString();
				// For example, O'Neil becomes O Neil before it is passed to the VFP form.
				nombre = nombre.Replace("'", " ");


				// Any value other than 0, 1 or 2 opens no form.
				switch (brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
				{
					case 0: // VFP
					case 1: // VFP modal
						object[] vlParametros = { _Articulo, nombre, _Documento._Cabecera._Divisa };
						brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("SERVIR2", vlParametros, this.FindForm());

						// Only this VFP path raises _Click_After.
						if (_Click_After != null)
						{
							_Click_After(tlOk);
						}
						break;

					case 2: // Ventana
						// The window path passes the header customer and does not raise
						// _Click_After.
						formul.Forms.frmPedidosPendientesServir frm = new formul.Forms.frmPedidosPendientesServir(_Documento._Cabecera._oCliente);
						frm._Articulo = this._Articulo;
						frm._Divisa = _Documento._Cabecera._Divisa;
						frm._ShowDialog();
						break;
				}
			}
		}
	}
}
