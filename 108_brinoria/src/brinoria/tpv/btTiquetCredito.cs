/*
 * Adds a point-of-sale button that leaves the current sales ticket on credit. On click it runs a
 * chain of checks on the assigned document and stops at the first one that fails, usually with a
 * message. It then shows the cash-sale data entry when the document is linked to a form. If the
 * ticket has a CONTADO record with a non-blank name, it offers to print the ticket. For
 * form-linked documents it finally runs the sales "new document" button to start the next ticket.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.db;

namespace brinoria.tpv
{
    public class btTiquetCredito : ewbutton
    {
        /// <summary>
        /// Declared dynamic, so every member used on the document is bound at runtime, and a
        /// missing member fails only when the click reaches it.
        /// </summary>
        private dynamic _oDocumento;

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        public docsven.UserControls.txtNumDocVen _txtNumero;

        public btTiquetCredito()
        {
            this.Text = "Ticket a crédito";
            this.Image = images.Properties.Resources.debt_ticket;
            this.Click += new System.EventHandler(this.btTiquetCredito_Click);
        }

        public void btTiquetCredito_Click(object sender, EventArgs e)
        {
            // The click does nothing while no document is assigned.
            if (_oDocumento == null)
            {
                return;
            }

            // The message shows that document type 1 is the only type this button accepts.
            if (_Documento._Cabecera._Tipo_Doc != 1)
            {
                _oDocumento._MessageBox("Esta opción está sólo disponible en caso que el documento sea un ticket.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            string wc_empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            string lcNumero = _oDocumento._Numero + _oDocumento._Letra;
            string lcCliente = _oDocumento._Cabecera._Cliente;

            // The number, the customer and at least one line are required before any of the later
            // checks run.
            if (string.IsNullOrWhiteSpace(_oDocumento._Numero) || string.IsNullOrWhiteSpace(lcCliente) || _oDocumento._Lineas.Count == 0)
            {
                _oDocumento._MessageBox("El ticket no está completo. No se va a realizar ninguna acción.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (!_Documento._Cabecera._Facturable)
            {
                _oDocumento._MessageBox("Un ticket marcado como no facturable no puede dejarse a crédito", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
            {
                _oDocumento._MessageBox("El documento está marcado como cobrado." + Environment.NewLine + "Un ticket cobrado no puede dejarse a crédito", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (_oDocumento._Cabecera._Aparcado || _oDocumento._Cabecera._Reservar)
            {
                _oDocumento._MessageBox("Un ticket aparcado o reservado no puede dejarse a crédito", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            // A validation failure returns without a message here, so any message is left to the
            // document itself.
            if (!_oDocumento._Es_Valido())
            {
                return;
            }
            // The cash data is created only once per header and reused on later clicks, with this
            // button and the document's type passed to it.
            if (_oDocumento._Cabecera._DatosContado == null)
            {
                _oDocumento._Cabecera._DatosContado = new brinoria.docsven.Docsven.ewDatosContado(this, _oDocumento._nTipoDoc);
            }
            if (_oDocumento._LinkForm)
            {
                _oDocumento._Cabecera._DatosContado._Show();
            }
            // The lookup key joins the company, the number plus letter and " 1", which is the
            // two-character form of TIPO 1. Printing is offered only when that row's NOMBRE is not
            // blank.
            if (!string.IsNullOrWhiteSpace(DB.SQLValor("CONTADO", "EMPRESA+NUMERO+LETRA+Str(TIPO,2)", wc_empresa + lcNumero + " 1", "NOMBRE", "GESTION").ToString()))
            {
                if (_oDocumento._MessageBox("¿Desea imprimir el ticket?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                {
                    new brinoria.tpv.Clases.CobrosCaja() { _Documento = _oDocumento }._Print();
                }
            }
            if (_oDocumento._LinkForm)
            {
                // Searches the whole form recursively by control name and uses the first match. If
                // none is found, no new document is started.
                Control[] oControls = this.FindForm().Controls.Find("btDocNuevoVentas", true);

                if (oControls.Length > 0)
                {
                    ((brinoria.botones.btDocNuevoVentas)oControls[0])._Ejecutar_Accion_BtNuevo_Click(false);
                }
            }
        }
    }
}
