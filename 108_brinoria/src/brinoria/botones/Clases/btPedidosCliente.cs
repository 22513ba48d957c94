using brinoria.docventatpv.Forms;

namespace brinoria.botones.Clases
{
	/// <summary>
	/// Descripción breve de btPedidosCliente.
	/// </summary>
	public class btPedidosCliente : btDocVenta
	{

		private System.ComponentModel.IContainer components;

		#region "Codigo generado por el Diseñador"

		//El Diseñador necesita esta llamada.
		public btPedidosCliente()
		{
			//El Diseñador necesita esta llamada.
			InitializeComponent();
		}

		public override string _Open_Fox()
		{
			string vCliente;

			// Customers flagged _Torbetro are identified to the order screen by their ERP customer
			// code rather than the local code.
			if (_Documento._Cabecera._oCliente._Torbetro)
			{
				vCliente = _Documento._Cabecera._oCliente._ClienteERP;
			}
			else
			{
				vCliente = _Documento._Cabecera._oCliente._Codigo;
			}


			// The parameter order is fixed by the PEDCLI screen: code, name, currency, then a true
			// flag.
			var parms = new object[4];
			parms[0] = vCliente;
			parms[1] = this._Documento._Cabecera._oCliente._Campo("nombre");
			parms[2] = this._Documento._Cabecera._Divisa;
			parms[3] = true;

			return netvfp.NETVFP._Abrir_Formulario_VFP("PEDCLI", parms, FindForm());
		}

		public override frmDocumentosPorCliente _Open_Net()
		{
			var docPedidos = new frmDocumentosPedidosPorCliente
			{
				_Cliente = _Documento._Cabecera._oCliente._Codigo,
				_ClienteERP = _Documento._Cabecera._oCliente._ClienteERP,
				_Divisa = _Documento._Cabecera._Divisa
			};

			// The window is shown modally, so the caller only gets the form back after the user
			// closes it.
			docPedidos._ShowDialog();
			return docPedidos;
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base class still releases its own resources when components is null.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Text = "Pedidos del cliente";
			this.ResumeLayout(false);
		}
		#endregion

	}
}
