/*
 * A right-aligned text box that, when it loses focus, left-pads the typed text to ten characters,
 * clears itself and passes the padded value to the bound document's _AddCompra, then to the owning
 * form's _SearcDocumentoFocus. _Refresh locks the box when the form reports read-only controls or
 * the document's _Cabecera._Proveedor or _Numero is blank.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public class txtAlbaranFacturaCompra: brinoria.objetos.ewtextbox, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        private bool _bReadOnly;
        private object _oDocumento;

        private System.ComponentModel.IContainer components;

		public txtAlbaranFacturaCompra()
		{
			InitializeComponent();
			if(!(this.DesignMode))
			{
				this.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			}
		}

		public bool _ReadOnly
		{
			get
			{
				return this._bReadOnly;
			}
			set
			{
				// Writes ReadOnly only on an actual change, keeping the flag and the control in
				// step.
				if(this._bReadOnly != value)
				{
					this._bReadOnly = value;
					this.ReadOnly = this._bReadOnly;
				}
			}
		}

		public dynamic _Documento
		{
			get
			{
				return this._oDocumento;
			}
			set
			{
				this._oDocumento = value;
			}
		}

        private void txtAlbaranFactura_Leave(object sender, EventArgs e)
        {
			string strNumero = string.Empty;

			// Trimmed "123" becomes seven spaces plus "123"; blank input pads to ten spaces and is
			// still skipped below as whitespace.
			strNumero = this.Text.Trim().PadLeft(10);

			// The box is emptied before the value is added, so each entry is handed over once.
			this.Text="";

            if(_Documento != null && !string.IsNullOrWhiteSpace(strNumero))
			{
				_Documento._AddCompra(strNumero);

				dynamic oForm = this.FindForm();

				if(oForm != null) ((brinoria.docscompra.Forms.frmDocCompraFactura)oForm)._SearcDocumentoFocus(strNumero);
			}

        }

        public void _Refresh()
        {
            bool bControlSoloLectura = false;

            dynamic oFormulario = this.FindForm();

            if(oFormulario != null)
            {
                bControlSoloLectura=oFormulario._Controles_En_Formulario_De_Solo_Lectura();
            }

            // A read-only form wins; otherwise a blank header field or number locks the box.
            if(!bControlSoloLectura && (string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor) || 
            string.IsNullOrWhiteSpace(_Documento._Numero)))
            {
                bControlSoloLectura = true;
            }

            _ReadOnly = bControlSoloLectura;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Font = new Font("Segoe UI", 9.5F);
            this.Leave += new System.EventHandler(this.txtAlbaranFactura_Leave);
        }
    }
}
