/*
 * Provides a button on a sales document that lets the user set the invoicing customer of a
 * delivery note. _Refresh hides the button when the header's document type is 1. A click runs a
 * chain of checks, and the first one that fails shows a message box and stops. Only when every
 * check passes does Click_Ventas open a dialog filled from the header, and the chosen code is
 * handed back to the document only on OK. The document is typed dynamic, so each member access is
 * resolved at run time.
 */
using brinoria.cliente;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public class btDocCliFactura : ewbutton, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// The host must set this before any click, because only _Refresh checks it for null.
        /// </summary>
        private dynamic _oDocumento;

        public dynamic _Documento
        {
            get => _oDocumento;
            set => _oDocumento = value;
        }

        /// <summary>
        /// Read once, when the button is constructed, and later compared with the header's customer
        /// code.
        /// </summary>
        private string _lcCliVarios = Convert.ToString(EW_GLOBAL._GetVariable("wc_clivarios"));

        public btDocCliFactura()
        {
            base.Click += btDocCliFactura_Click;
            base.Text = "Cliente factura";
        }

        public void _Refresh()
        {
            if (_oDocumento != null)
            {
                // For example, type 1 hides the button, while types 2 and 3 show it.
                base.Visible = _oDocumento._Cabecera._Tipo_Doc != 1;
            }
        }

        public void btDocCliFactura_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("Para declarar cliente factura debe tener cargado un documento.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Rejects types 0 and 1, so the later header checks only run for types 2 and above.
            if (_Documento._Cabecera._Tipo_Doc < 2)
            {
                _Documento._MessageBox("Para declarar cliente factura debe tener cargado un documento de tipo albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                _Documento._MessageBox("Para declarar cliente factura debe tener cargado un documento de tipo albarán de venta con código de cliente declarado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (_Documento._Cabecera._oCliente._ClienteContado)
            {
                _Documento._MessageBox("El código de cliente del documento '" + _Documento._Cabecera._Cliente + "' está marcado como cliente contado, no está permitido declarar cliente factura a clientes contado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (_Documento._Cabecera._Cliente == _lcCliVarios)
            {
                _Documento._MessageBox("El código de cliente del documento '" + _Documento._Cabecera._Cliente + "' está definido como cliente al contado dentro de las cuentas contables estandar, no puede tener un cliente factura.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Any mandate at all, even a single one, blocks the assignment.
            if (new Mandatos(_Documento._Cabecera._Cliente)._Mandatos.Count > 0)
            {
                _Documento._MessageBox("El cliente del documento '" + _Documento._Cabecera._Cliente + "' tiene mandatos.\n\nNo se puede asignar un código de cliente factura a un cliente que tiene actualmente mandatos asignados.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            Click_Ventas();
        }

        private void Click_Ventas()
        {
            frmClienteFactura frmClienteFactura = new frmClienteFactura();
            frmClienteFactura._Cliente = _Documento._Cabecera._Cliente;
            frmClienteFactura._CliFactura = _Documento._Cabecera._CliFinal;
            frmClienteFactura._oCliente = _Documento._Cabecera._oCliente;
            // Type 3, or a header that already has an invoice number, opens the dialog as
            // read-only rather than skipping it.
            frmClienteFactura._ReadOnly = (_Documento._Cabecera._Tipo_Doc == 3) || !string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura);
            frmClienteFactura._ShowDialog();
            // If the dialog is cancelled or closed, the document keeps its current invoicing
            // customer.
            if (frmClienteFactura.DialogResult == DialogResult.OK)
            {
                _Documento._AsignarClienteFactura(frmClienteFactura._CliFactura);
            }
        }
    }
}
