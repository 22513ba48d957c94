/*
 * Provides a purchase-document button that opens the additional-costs screen for its bound
 * document and enables itself only when that document is ready. Setting _Documento stores the
 * document and records whether it is a purchase invoice, which _Refresh uses to also require
 * linked delivery notes. On click, _Click_Before subscribers may cancel; the document is then
 * checked, validated and saved before the costs are shown for a newly loaded invoice or for the
 * header itself.
 */
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.docscompra
{
	public class btGastosAdicionales : ewbutton, IObjetoDocumento, IObjetoRefresh
	{
		#region Variables Display Class

		private dynamic _oDocumento;
		private bool _lFactura;
		private System.ComponentModel.IContainer components;

		public dynamic _Documento { 
			get  { return _oDocumento; }
			set 
			{ 
				_oDocumento = value;
				// The invoice flag is recomputed on every assignment, so _Refresh applies its
				// extra rule only to the current document type.
				_lFactura = value is ewDocCompraFACTURA;
			}
		}

		/// <summary>
		/// Handlers get tlOk by reference; setting it to false stops the click before any check or
		/// save.
		/// </summary>
		public delegate void _Click_Before_Handler(ref bool tlOk);
		public event _Click_Before_Handler _Click_Before;
		public delegate void _Click_After_Handler(bool tlOk);
		public event _Click_After_Handler _Click_After; 

		#endregion Variables Display Class

		public btGastosAdicionales()
		{
			InitializeComponent();
			
			this.Text = "Gastos adicionales";
			if (!DesignMode)
			{
				this.Click += new System.EventHandler(btGastosAsicionales_Click);
			}
		}

		/// <summary>
		/// Checks run in order and stop at the first failure, so only one message is shown: number,
		/// then supplier, then at least one line.
		/// </summary>
		private bool ValidDocumento()
		{
			if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
			{
				_oDocumento._MessageBox(_oDocumento, "Debe haber un número de documento en pantalla.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
				return false;
			}
			
			if (string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Proveedor))
			{
				_oDocumento._MessageBox(_oDocumento, "Debe haber un proveedor en pantalla.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
				return false;
			}

			if (_oDocumento._Documento_Vacio())
			{
				_oDocumento._MessageBox(_oDocumento, "El documento no tiene ninguna línea.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
				return false;
			}
			return true;
		}

		private void btGastosAsicionales_Click(object sender, System.EventArgs e)
		{
			var tlOk = true;

			if (_oDocumento == null)
				return;

			if (_Click_Before != null)
				_Click_Before(ref tlOk);

			if (tlOk)
			{
				if (!ValidDocumento()) {
					return;
				}

				// Saving comes before any costs handling. If _Es_Valido(false) fails, nothing else
				// runs and _Click_After is not raised.
				if (_oDocumento._Es_Valido(false))
				{
					_oDocumento._Save();
					// A passing control opens costs on a separately loaded invoice. Otherwise a
					// pending error is shown and cleared, and with no error the header's own costs
					// screen opens.
					if (_oDocumento._Cabecera._GastosAdicionales._ControlGastosAdicionales())
					{
						GastosAdicionalesFactura(
							_oDocumento._Empresa,
							_oDocumento._Cabecera._Factura,
							_oDocumento._Cabecera._Proveedor);
					}
					else if (!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._GastosAdicionales._Mensaje_Error))
					{
						_oDocumento._MessageBox(_oDocumento, _oDocumento._Cabecera._GastosAdicionales._Mensaje_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
						// Clearing the message keeps the same error from showing again on the next
						// click.
						_oDocumento._Cabecera._GastosAdicionales._Mensaje_Error = string.Empty;
					}
					else
					{
						_oDocumento._Cabecera._GastosAdicionales._ShowGastosAdicionales();
					}

					if (_Click_After != null)
						_Click_After(tlOk);
				}
			}
		}

		/// <summary>
		/// Loads the invoice by company, number and supplier with "GESTION", gives it to a new
		/// costs object, shows the screen and then calls _DescargarDatos on that object.
		/// </summary>
		private void GastosAdicionalesFactura(string tcEmpresa, 
			string tcFactura, 
			string tcProveedor)
		{
			var loGastosadicionales = new GastosAdicionales();
			var loFactura = new ewDocCompraFACTURA();

			loFactura._DescargarDatos();
			loFactura._Load(tcEmpresa, tcFactura, tcProveedor, "GESTION");
			
			loGastosadicionales._Documento = loFactura;
			loGastosadicionales._ShowGastosAdicionales();
			loGastosadicionales._DescargarDatos();
		}

        public void _Refresh()
        {
			var llHabilitado = false;

			if (_oDocumento == null)
				return;

			llHabilitado = !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Proveedor) && !string.IsNullOrWhiteSpace(_oDocumento._Numero);

			// Example: an invoice with supplier and number but zero linked delivery notes leaves
			// the button disabled. For other document types the count is not checked.
			if (_lFactura && llHabilitado)
				llHabilitado = _oDocumento._AlbaranesCompraFactura.Count > 0;
            
			Enabled = llHabilitado;
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
