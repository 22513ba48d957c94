using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.netvfp;
using brinoria.docsven.UserControls;

namespace brinoria.docsven
{
	/// <summary>
	/// Descripción breve de btEstadoPedidos.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.Button))]
	public class btEstadoPedidos : brinoria.objetos.ewbutton,  brinoria.interficies.IObjetoDocumento
	{
		private object _oDocumento;
		public object _DocLinea;
		private System.ComponentModel.IContainer components;

		public dynamic _Documento
		{
			get
			{
				return(_oDocumento);
			}
			set
			{
				_oDocumento = value;
			}
		}

		public btEstadoPedidos()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			
			if ( ! brinoria.global.EW_GLOBAL._EdicionPerfiles )
   			{
          		//Comprobamos si tiene acceso a la siguiente variable.
          		if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_estadoped")))
          		{
              		//Deshabilitamos y cambiamos la visibilidad del formulario o botón en cuestión.
              		this.Visible = false;
              		// Returning here skips InitializeComponent, so a hidden button also gets no
              		// size, text, shortcut or Click handler.
              		return;
           		}
			}
			
			InitializeComponent();
		}
		


		/// <summary> 
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary> 
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			_TeclaRapida = brinoria.formul.TeclasRapidas.Control_P;
			// btEstadoPedidos
			// 
			this.Size = new System.Drawing.Size(40, 40);
			this.Text = "Comprobar estado";
			this.Click += new System.EventHandler(this.btEstadoPedidos_Click);
			this.ResumeLayout(false);

		}
		#endregion

		private void btEstadoPedidos_Click(object sender, System.EventArgs e)
		{
			string wempresa = "";
			string wnumero = "";
			string wletra = "";
			string wstlfcli = "";
			string cu = "";

			//Comprobamos que hay un documento cargado
			if (_Documento == null)
				return;
			if (string.IsNullOrWhiteSpace(_Documento._Numero) || string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
			{
				_Documento._MessageBox("Para acceder a esta opción es necesario tener un documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}
			if (_Documento._Lineas.Count == 0)
			{
				_Documento._MessageBox("Para acceder a esta opción es necesario seleccionar una línea del documento.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}
			// The line comes from the grid's current row, not from _Lineas.
			dynamic ald = ((UserControls.gridArtDocVenta)(FindForm().Controls["gridArtDocVenta"]))._Grid.CurrentRow.DataBoundItem;
			if (ald == null)
			    return;

			// The order is saved first so that the status check works on the stored data, not on
			// unsaved edits on screen.
			_Documento._Save();
			
			wempresa = _Documento._Empresa;
			// The letter is padded to 2 characters and the number to 10, making a fixed-width key
			// of 12; for example "A" and "123" give "A " followed by "123" and seven spaces.
			wletra = _Documento._Letra.PadRight(2);
			wnumero = _Documento._Numero.PadRight(10);
			// The selected line number is embedded in the command text that runs inside the
			// PEDIVEN form.
			wstlfcli = "Thisform.Estado_del_Pedido(.F.,.T.," + ald._Linea.ToString() + ")";
			object[] @params = new object[4] {wletra + wnumero, cu, wstlfcli, "NOSHOW"};
			NETVFP._Abrir_Formulario_VFP("PEDIVEN", @params);

			// The in-memory data is discarded and reloaded so that changes made by the status
			// check appear on screen. The padded number and letter are passed as they are.
			_Documento._DescargarDatos();
			_Documento._Load(wempresa, wnumero, wletra);
			_Documento._MessageBox("Se han comprobado el estado de la línea.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);

		}	

	}
}
