/*
 * Opens the purchase statistics of the supplier on the attached document when the button is
 * clicked. The click reads the supplier code from the document and lets _Click_Before subscribers
 * cancel. It then opens either the VEN_PRO form through the netvfp layer or a .NET statistics
 * dialog, depending on what __Abrir_Formulario_En returns. Finally it reports the outcome through
 * _Click_After.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace brinoria.botones
{	
	public class btEstadisProveedor : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
	{
	
		/// <summary>
		/// Handlers may set tlOk to false to cancel opening any form; _Click_After still fires with
		/// that value.
		/// </summary>
		public delegate void _Click_Before_Handler(ref bool tlOk);
		public event _Click_Before_Handler _Click_Before;

		public delegate void _Click_After_Handler(bool tlOk);
		public event _Click_After_Handler _Click_After;
	
		
		
		private object _oDocumento = default(object);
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
		public string _Proveedor;

		public btEstadisProveedor()
		{
			this.Text = "Estadísticas de compras del proveedor";
            this.Image = brinoria.images.Properties.Resources.EstadisCliente_32x32;
			this.Click += btEstadisProveedor_Click;
			this._ControlTerminalSeguridad = true;
		}


		public void btEstadisProveedor_Click(System.Object sender, System.EventArgs e)
		{
			bool lOk = true;
			
			// With no document, or a terminal that is not permitted, it returns before either
			// event is raised.
			if (_Documento == null) { return; }
			if (!this._PermitirEnTerminalIndependiente(_Documento)) { return; }
			
			this._Proveedor = (string) _Documento._oProveedor._Cabecera._Codigo;
			if (_Click_Before != null) { _Click_Before(ref lOk); }


			if (lOk == true)
			{
				Int32 lnAbrirEn = 0;
				lnAbrirEn = brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);
				// Values 0 and 1 share this path; any value other than 0, 1 or 2 opens nothing but
				// still raises _Click_After.
				if (lnAbrirEn == 0 || lnAbrirEn == 1)
				{
				    // Passed by position: supplier code, the supplier's "nombre" field, then the
				    // document currency.
				    object[] aPasoVariables = new object[] {_Documento._oProveedor._Cabecera._Codigo, _Documento._oProveedor._Cabecera._Campo("nombre"), _Documento._Cabecera._Divisa};
				    brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("VEN_PRO", aPasoVariables, this.FindForm());
				} else if (lnAbrirEn == 2)
				{
				    var loCteComprasEstadis = new brinoria.formul.Forms.frmLisEstComprasProveedor();
				    // This branch takes the supplier from the document header rather than from
				    // _oProveedor.
				    loCteComprasEstadis._Proveedor = (string) _Documento._Cabecera._Proveedor;
				    loCteComprasEstadis._ShowDialog();
				}
			}
			
			if (_Click_After != null) { _Click_After(lOk); }

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		private System.ComponentModel.IContainer components;
	}
}
