/*
 * A WinForms button that toggles the invoiceable flag on the header of the document assigned to
 * _Documento, then updates its own caption and a label elsewhere on the form. A click first
 * validates the document: it needs a number, a client for sales or a supplier for purchases, and
 * no invoice reference. Any failed check shows an error through the host FormBase and stops
 * without changing anything. _Documento is dynamic, so members such as _Cabecera are resolved at
 * run time. While it is null, both clicking and _Refresh do nothing.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.formul;
using brinoria.db;

namespace brinoria.docsven
{
    public class btFacturable : ewbutton, IObjetoDocumento, IObjetoRefresh
    {
        private object _oDocumento;
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }

        public string _Codigo { get => _cCodigo; set => _cCodigo = value; }
        private string _cCodigo = string.Empty;

        public btFacturable()
        {
            this.Text = "No facturar albarán";
            DialogResult = DialogResult.Cancel;

            this.Click += new System.EventHandler(this.btFacturable_Click);
        }

        public void btFacturable_Click(object sender, System.EventArgs e)
        {
            if (_Documento == null) return;

            // Every message below goes through the host form's _MessageBox, so the button must sit
            // on a FormBase.
            FormBase f = (FormBase)FindForm();

            DialogResult leido = DialogResult.None;
            leido = DialogResult.None;


            // Si no hay codigo del documento (o numero de documento)
            // en la cabecera aviso al usuario y salgo;
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                leido = f._MessageBox("Para marcar un documento como facturable/no facturable debe haber un número de documento en pantalla.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // Si es venta y no hay codigo de cliente
            // aviso al usuario y salgo
            if (_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
            {
                if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
                {
                    leido = f._MessageBox("Para marcar un documento como facturable/no facturable debe haber código de cliente.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }
            }
            // Si es compra y no hay codigo de proveedor
            // aviso al usuario y salgo
            else if (_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras)
            {
                if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
                {
                    leido = f._MessageBox("Para marcar un documento como facturable/no facturable debe haber código de proveedor.",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    return;
                }
            }

            // A non-blank invoice reference means the document is already invoiced, so its flag is
            // locked.
            if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
            {
                leido = f._MessageBox("El documento está facturado. No es posible marcarlo como facturable/no facturable.", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                return;
            }

            // Inverts the flag: true becomes false and false becomes true.
            if (_Documento._Cabecera._Facturable)
                _Documento._Cabecera._Facturable = false;
            else
                _Documento._Cabecera._Facturable = true;

            // The flag is flipped first so that _Refresh and the label read the new value.
            _Refresh();

            RefrescarLabelAsociado();

            // Every path that assigns leido has already returned, so here it is still None and the
            // form's DialogResult becomes None.
            f.DialogResult = leido;
        }

        public void _Refresh()
        {
            if (_Documento == null) return;

            // The caption names the action a click would take: a facturable document offers "No
            // Facturar Albarán".
            if (_Documento._Cabecera._Facturable)
                this.Text = "No Facturar Albarán";
            else
                this.Text = "Albarán facturable";
        }

        /// <summary>
        /// Busca el lblFacturable asociado en el formulario y lo refresca.
        /// Intenta primero lbl_btFacturable y, si no existe, lblFacturable.
        /// </summary>
        private void RefrescarLabelAsociado()
        {
            Form frm = this.FindForm();
            if (frm == null) return;

            // Intento 1: nombre lbl_ + nombre del botón
            Control[] ctrls = frm.Controls.Find("lbl_btFacturable", true);

            // Intento 2: nombre alternativo
            if (ctrls.Length == 0)
                ctrls = frm.Controls.Find("lblFacturable", true);

            // Only the first control found is refreshed, and it is cast to lblFacturable.
            if (ctrls.Length > 0)
                ((lblFacturable)ctrls[0])._Refresh();
        }
    }
}
