/*
 * Duplicates a purchase document for a chosen supplier. The caller sets _Documento before showing
 * the form, and OnShown prefills the supplier from its header. Accepting passes the supplier code
 * and both checkbox options to the document's _Duplicar. A non-null result reports the new number,
 * offers to open it and closes the dialog; null leaves the dialog open with an error.
 */
#region Using directives

using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.txtbox;

#endregion


namespace brinoria.docscompra.Forms
{
    public partial class frmDuplicarDocumentoCompra : brinoria.formul.Forms.FormDialog
    {

        /// <summary>
        /// Held as dynamic so _Cabecera, _Duplicar and _Mensaje_Error resolve at run time; the
        /// property exposes it as object.
        /// </summary>
        private dynamic _oDocumento;
        public virtual object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }


        public frmDuplicarDocumentoCompra()
        {
            InitializeComponent();

            // ESTA LINEA HAY QUE ENVIARLA SIEMPRE DESDE EL CONSTRUCTOR
            _Pantalla = "DUPDOCCOM";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // With no document the supplier box stays empty for the user to fill.
            if (this._oDocumento != null)
                txtProveed1._Codigo = _oDocumento._Cabecera._Proveedor;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string codigoProveedor = txtProveed1._Codigo;
            // Blank or whitespace codes stop here and refocus the supplier box, so _Duplicar never
            // runs without a supplier.
            if (string.IsNullOrWhiteSpace(codigoProveedor))
            {
                this._MessageBox("Falta indicar el código de proveedor.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                this.txtProveed1.Focus();
                return;
            }

            bool aplicarCondiciones = ewcheckboxCondicionesProveedor.Checked;
            bool aplicarPrecios = ewcheckboxPreciosProveedor.Checked;

            var id = _oDocumento._Duplicar(codigoProveedor, aplicarCondiciones, aplicarPrecios);

            if (id != null)
            {
                string mensajeInformacion = "Se ha generado el documento número " + id._Numero.Trim();

                if (this._MessageBox(mensajeInformacion + Environment.NewLine + Environment.NewLine + "¿Desea ver el documento generado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                {
                    id._Show();                    
                }

                // The accept button's DialogResult is None, so only this success path closes the
                // form.
                this.Close();

            }
            else
            {
                // Prefers the document's own error text and falls back to a generic warning when
                // it is blank.
                string mensaje = (string)_oDocumento._Mensaje_Error;
                if (!String.IsNullOrWhiteSpace(mensaje))
                {
                    this._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                }
                else
                {
                    this._MessageBox("No se puede mostrar el documento generado.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                }
            }
        }


        // Override Dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
