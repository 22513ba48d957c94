/*
 * Adds a button that, when clicked, checks the sales quote held in _Documento and opens the
 * payments-on-account dialog for it. Checks run in a fixed order and stop at the first match. A
 * quote for a potential client is refused outright. Any other match shows a notice and then opens
 * the dialog read-only.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.docsven;
using brinoria.objetos;
using brinoria.formul.Clases;
using brinoria.interficies;

namespace brinoria.botones
{
    public class btEntCuenPresVen : ewbutton, IObjetoDocumento
    {
        private Object _oDocumento;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Members are resolved at runtime. The document must be assigned before a click, or the
        /// handler does nothing.
        /// </summary>
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }
        #region ** Eventos **
        public btEntCuenPresVen()
        {
            this.Text = "Entregas a cuenta";
            // The click handler is subscribed only when DesignMode is false.
            if (this.DesignMode == false)
            {
                this.Click += new System.EventHandler(btEntCuenPresVen_Click);
            }
        }
        #endregion

        #region ** Eventos Click **
        public void btEntCuenPresVen_Click(object sender, EventArgs e)
        {
            if (_Documento == null) return;
            
            // Validaciones
            String sMsg = String.Empty;
            // True means the dialog still opens, read-only, after the message. Only the
            // potential-client case sets it false, which ends the handler.
            bool bMostrarError = true;
            // A quote without lines or without a client ends here, before any status check.
            if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayLineasDocumento) || !_Documento._Botones._Validar_Documento(MessageBoxString.NoHayClienteDocumento))
                return;

            // The first true condition picks the message. For example, a quote that is both
            // transferred and cancelled reports transferred.
            if (_Documento._Cabecera._Futuro)
            {
                sMsg = "No es posible realizar ninguna entrega a presupuestos de clientes potenciales.";
                bMostrarError = false;
            }
            else if (_Documento._Cabecera._Traspasado)
                sMsg = "No es posible realizar ninguna entrega, el presupuesto está traspasado.";
            else if (_Documento._Cabecera._Cancelado)
                sMsg = "No es posible realizar ninguna entrega, el presupuesto está cancelado.";
            else if (_Documento._Solo_Lectura)
                sMsg = "No es posible realizar ninguna entrega, el presupuesto es de solo lectura.";
            else if (_Documento._Documento_CobradoOPagado())
                sMsg = "No se puede realizar entregas a cuenta, el presupuesto ya está totalmente cobrado.";

            if (!String.IsNullOrWhiteSpace(sMsg))
            {
                // Information icon when the dialog will still open, Stop icon when it will not.
                _Documento._MessageBox(sMsg, MessageBoxButtons.OK, bMostrarError ? MessageBoxIcon.Information : MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                if (!bMostrarError) return;
            }
            frmEntregasPresupuesto objform =new frmEntregasPresupuesto();
            objform._Documento = _Documento;
            // Any remaining message means the quote cannot take new payments, so the form opens
            // read-only.
            if (!String.IsNullOrWhiteSpace(sMsg))
                objform._ReadOnly = true;
            objform._ShowDialog();
        }
        #endregion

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
