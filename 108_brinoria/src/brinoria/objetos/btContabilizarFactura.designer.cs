using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.global.DependencyInjection;
using brinoria.functions;
using brinoria.docsven;
using brinoria.docsven.DataAccess;
using brinoria.docscompra;
using brinoria.docscompra.DataAccess;

namespace brinoria.objetos
{
    public class btContabilizarFactura : ewbutton, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh, brinoria.interficies.IBotonMenuDoc
	{
		#region ( Propiedades )

		public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }
		private dynamic _oDocumento;

		public object _txtNumero;
		public dynamic _GridArt;
		private IDocsAutoFacturaDA _dataAccess;

		public string _TituloMenu { get { return TextoBoton(true); } }

		public string _TooltipMenu { get { return ""; } }

		private System.ComponentModel.IContainer components;

		#endregion
		#region ( Atributos )

		#endregion
		#region ( Metodos )

		public btContabilizarFactura()
        {
			InitializeComponent();
			_dataAccess = DependencyInjector.Instance.Retrieve<IDocsAutoFacturaDA>();

            // Inicializamos controles
            this.Text = "Contabilizar";
            if (!this.DesignMode)
            {
                this.Click += new System.EventHandler(btContabilizarFactura_Click);
                this.Image = brinoria.images.Properties.Resources.invoices;
            }
        }

        public void _Refresh()
        {
            if (_oDocumento == null) return;
            bool llSoloLectura = _oDocumento._Solo_Lectura;
            RefreshImage();
            RefreshText();
        }

        public virtual bool _TenemosCuenta()
        {
            return false;
        }

        public virtual bool _Valid()
        {
            if (_Documento == null) return false;
			string valCadena = string.Empty;
			if (_Documento._Documento_Vacio()) valCadena = "El documento está vacío.";
			if (string.IsNullOrWhiteSpace(valCadena) && _Documento._EnUso) valCadena = "El documento está en uso.";
			if (!string.IsNullOrWhiteSpace(valCadena))
			{
				FUNCTIONS._MessageBox(valCadena + Environment.NewLine + "No se puede " + TextoBoton().ToLower() + " este documento.");
				return false;
			}
			return true;
        }

        public virtual bool _Contabilizar()
        {
            return false;
        }

        private string TextoBoton(bool tlOpcion= false)
        {
            string valCadena = "Contabilizar";
			if (_Documento == null) return valCadena;
            if (!string.IsNullOrWhiteSpace(_Documento._Asi)) valCadena = "Descontabilizar";
            return valCadena;
        }

        private void RefreshText()
        {
            if (_Documento == null) return;
            this.Text = TextoBoton(false);
        }

        private void RefreshImage()
        {
            if (_Documento == null) return;
            if (string.IsNullOrWhiteSpace(_Documento._Asi))
                this.Image = brinoria.images.Properties.Resources.invoices;
            else
                this.Image = brinoria.images.Properties.Resources.delete_invoices;
        }

        void btContabilizarFactura_Click(object sender, EventArgs e)
        {
            if (_Documento == null) return;
            if (!_Valid()) return;
            Form formulario = this.FindForm();
            FUNCTIONS._BloquearFormulario(formulario, true);
            this.Enabled = false;
            bool lnContabilizar = _Contabilizar();
            this.Enabled = true;
            if (lnContabilizar && _Documento is ewDocCompraFACTURA)
            {
                ewDocCompraFACTURA loDocCompraFACTURA = (ewDocCompraFACTURA)_Documento;
                if (loDocCompraFACTURA._lCrearAutoFactura && !string.IsNullOrWhiteSpace(loDocCompraFACTURA._cNumeroAutoFacturaCreacion))
                {
                    string lcEmpresa = loDocCompraFACTURA._Empresa;
                    string lcNumero = loDocCompraFACTURA._Numero;
                    string lcProveedor = loDocCompraFACTURA._Cabecera._Proveedor;
                    string lcNumeroAutoFactura = loDocCompraFACTURA._cNumeroAutoFacturaCreacion;

                    loDocCompraFACTURA._Bloquear_Documento(false);
                    loDocCompraFACTURA._DescargarDatos();
                    _dataAccess._CambiarNumeroFacturaCompra(lcEmpresa,
															lcProveedor,
															lcNumero,
															lcNumeroAutoFactura);
                    _Documento._Load(lcEmpresa, lcNumeroAutoFactura, lcProveedor);
                    if (FUNCTIONS._MessageBox("Se ha creado la autofactura '" + lcNumeroAutoFactura + "' " + Environment.NewLine + Environment.NewLine 
						+ "¿Desea visualizarla?", "Creación de autofactura", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, (brinoria.formul.FormBase)null) == DialogResult.Yes)
                    {
                        obveVanFraAutoFactura loAutoFactura = new obveVanFraAutoFactura();
                        loAutoFactura._Load(lcEmpresa, lcNumeroAutoFactura);
                        loAutoFactura._Show();
                    }
                }
                loDocCompraFACTURA._lCrearAutoFactura = false;
                loDocCompraFACTURA._cNumeroAutoFacturaCreacion = string.Empty;
                loDocCompraFACTURA._cSerieAutoFactura = string.Empty;
            }
            if (_GridArt != null) _GridArt.Focus();
            FUNCTIONS._BloquearFormulario(formulario, false);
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
            this.SuspendLayout();
            this.Name = "btContabilizarFactura";
            this.Size = new System.Drawing.Size(164, 150);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
