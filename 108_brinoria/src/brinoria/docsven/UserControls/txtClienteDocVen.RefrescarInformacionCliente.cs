using brinoria.botones;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
	public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
	{
		private void Refrescar_Informacion_Cliente(string tcCliente)
		{
			txtCliente1._GetTextBox().Text = this._oCliente._Codigo;
			if (!string.IsNullOrWhiteSpace(tcCliente))
			{
				if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50")))
				{
					txtCliente1._btMante._Click_Before -= new btMante._Click_Before_Handler(_btMante__Click_Before);
					if (txtCliente1._Existe_Codigo(ref tcCliente, false))
					{
						_oCliente._Codigo = tcCliente;
						txtCliente1._GetTextBox().Text = tcCliente;
						if (this.EsDocumentoDatosCliente)
						{
							((dynamic)this._oDocumento)._Cliente = tcCliente;
						}
						else
						{
							this._oFuturoCliente._Codigo = "";
							this.txtFuturoCliente1._GetTextBox().Text = "";
							((dynamic)this._oDocumento)._Cabecera._Futuro_Cliente = "";
							((dynamic)this._oDocumento)._Cabecera._Futuro = false;
							((dynamic)this._oDocumento)._Cabecera._Cliente = tcCliente;
						}
						this._ShowCliente();
					}
					txtCliente1._btMante._Click_Before += new btMante._Click_Before_Handler(_btMante__Click_Before);
				}
				else
				{
					functions.FUNCTIONS._MessageBox(txtCliente1._Mensaje_No_Existe, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
				}
			}
			this._ShowCliente();
		}

		private void Refrescar_Informacion_Cliente()
		{
			bool flag = true;
			if (this._ValidarDocumento(ref flag))
			{
				string text = txtCliente1._GetTextBox().Text;
				if (!string.IsNullOrWhiteSpace(text))
				{
					text = functions.FUNCTIONS._Punto_Por_Ceros(text, 0);
					using (cliente.Cliente cliente = new cliente.Cliente(text))
					{
						if (!cliente._Existe_Registro())
						{
							if (EsDocumentoDatosCliente)
							{
								Refrescar_Informacion_Cliente(text);
							}
							else
							{
								using (cliente.FuturoCliente futuro_Cliente = new cliente.FuturoCliente(text))
								{
									if (futuro_Cliente._Existe_Registro())
									{
										((dynamic)this._oDocumento)._Cabecera._oCli = new brinoria.cliente.Cliente();

										txtCliente1._GetTextBox().Text = "";
										((dynamic)this._oDocumento)._Cabecera._Futuro = true;
										this._oFuturoCliente._Codigo = futuro_Cliente._Codigo;
										this.txtFuturoCliente1._GetTextBox().Text = futuro_Cliente._Codigo;
										((dynamic)this._oDocumento)._Cabecera._Futuro_Cliente = futuro_Cliente._Codigo;
										this._ShowFuturoCliente();
										this.Refresh(this._oFuturoCliente._Codigo, false);
									}
									else
									{
										Refrescar_Informacion_Cliente(text);
									}
								}
							}
						}
						else
						{
							if (EsDocumentoDatosCliente)
							{
								_RefreshClient(text, false);
							}
							this.txtFuturoCliente1._GetTextBox().Text = "";
						}
					}
				}
			}
		}
	}
}
