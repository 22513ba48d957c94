/*
 * Provides a toolbar button that prints the sales document held in _Documento when clicked. The
 * click handler rejects a missing document, a blank number or blank lines, checks validity and the
 * read-only flag, then either calls the document's own _Print or saves it and passes its header
 * fields to a VFP function through netvfp. A failure is reported with the document's error text,
 * and focus then returns to the article grid when one is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Markup;
using brinoria.reports;
using brinoria.interficies;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;

using Microsoft.CSharp.RuntimeBinder;

namespace brinoria.docsven
{
    public class btDocImprimir : brinoria.objetos.ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Backing store for _Documento, typed as object so the dynamic property can hand it out
        /// without compile-time member checks.
        /// </summary>
        private object _oDocumento;
        public brinoria.docsven.UserControls.txtNumDocVen _txtNumero;
        public brinoria.docsven.UserControls.gridArtDocVenta _GridArt;
        /// <summary>
        /// Dynamic, so members such as _Numero, _Lineas or _Print are bound at run time, and a
        /// document lacking one throws a RuntimeBinderException at the click.
        /// </summary>
        public dynamic _Documento
        {
            [System.Diagnostics.DebuggerHidden()]
            get
            {
                return _oDocumento;
            }
            [System.Diagnostics.DebuggerHidden()]
            set
            {
                _oDocumento = value;
            }
        }
        public btDocImprimir()
        {
            this.Image = brinoria.images.Properties.Resources.doc_print;
            this.Text = "";
            this.Click += this.btDocImprimir_Click;
        }

        public void btDocImprimir_Click(object sender, System.EventArgs e)
        {

            bool vFacturar = false;
            string vMessage = "";
            if (_Documento == null)
            {
                MessageBox.Show("Propiedad _Documento de btDocImprimir no instanciada.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._MessageBox("No hay lineas para imprimir", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            else if (_Documento._Lineas.Count == 0)
            {
                _Documento._MessageBox("No hay lineas para imprimir", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            else if (_Documento._Lineas.Count == 1 && string.IsNullOrWhiteSpace(_Documento._Lineas[0]._Articulo) && string.IsNullOrWhiteSpace(_Documento._Lineas[0]._Definicion) && string.IsNullOrWhiteSpace(_Documento._Lineas[0]._TipoIva))
            {
                _Documento._MessageBox("No hay lineas para imprimir", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Validity is taken first; it stays the reported outcome unless the _Print branch
            // replaces it.
            vFacturar = _Documento._Es_Valido();

            // Read-only blocks printing only when the header's _Tipo_Doc is 1; other read-only
            // documents go on.
            if (_Documento._Solo_Lectura == true)
            {
                if (_Documento._Cabecera._Tipo_Doc == 1)
                {
                    _Documento._MessageBox("El documento está marcado como sólo lectura. No se puede imprimir.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            // A result of 2 prints through the document itself; any other value takes the VFP
            // path.
            if (brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this) == 2)
            {
                vFacturar = _Documento._Print();
            }
            else
            {
                object[] oParam = null;
                var vEtiq = true;
                var vPago = true;
                // The VFP function receives these by position: invoice, number joined with letter,
                // currency, client, invoice-type flag, false, then the two true flags.
                oParam = new object[] { _Documento._Cabecera._Factura, _Documento._Numero + _Documento._Letra, _Documento._Cabecera._Divisa, _Documento._Cabecera._Cliente, _Documento._TipoDocumento == eTipoDocumento.Factura, false, vEtiq, vPago };
                // Saved after the parameters are read and before the external call runs.
                _Documento._Save();
                if (oParam != null && netvfp.NETVFP._Ejecutar_Funcion_VFP("Imprimir_Facturar_NET", oParam, false).ToLower() == "true")
                {
                }
            }

            if (!vFacturar)
            {
                // Falls back to a generic message when the document has no error text.
                vMessage = !string.IsNullOrWhiteSpace(_Documento._Mensaje_Error) ? _Documento._Mensaje_Error : "Error no determinado en documento de venta.";
                _Documento._MessageBox(vMessage, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            if (_GridArt != null)
            {
                _GridArt.Focus();
            }
        }
    }
}
