/*
 * Opens the screen that matches a document's type, given as a display label, and loads that
 * document into it. The form is built, filled with the company and number (plus a letter or
 * supplier code), and shown as a dialog. Each form is disposed once its dialog closes. A label
 * that matches no case opens nothing.
 */
#region

using System;
using brinoria.@global;
using brinoria.interficies;
using System.Linq.Expressions;

#endregion

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin
        {
            /// <summary>
            /// tcLetra and tcProveedor default to empty strings, so callers only pass the value
            /// that the chosen form needs.
            /// </summary>
            private void Presentar_Documento(string tcTipo, string tcEmpresa, string tcNumero, string tcLetra = "", string tcProveedor = "")
            {
                // The match is on the exact label text, accents and capitals included.
                switch (tcTipo)
                {
                    case "Albarán de venta":
                    case "Ticket":
                        // The alternate form is used only when the wl_sage50 flag converts to true
                        // and the wc_cajatpv value is not blank; otherwise the code falls back to
                        // the standard delivery-note form.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString()))
                        {
                            using (var _Formulario = new perfiles.Forms.frmDocVentaTpv(true))
                            {
                                // Loading happens before the dialog is shown, so the form opens
                                // with the document already filled in.
                                _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                                _Formulario._ShowDialog();
                            }
                        }
                        else
                        {
                            using (var _Formulario = new Forms.frmDocVentaAlbaran())
                            {
                                _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                                _Formulario._ShowDialog();
                            }
                        }
                        break;
                    case "Pedido de venta":
                        using (var _Formulario = new Forms.frmDocVentaPed())
                        {
                            _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                            _Formulario._ShowDialog();
                        }
                        break;
                    case "Presupuesto de venta":
                        using (var _Formulario = new Forms.frmDocVentaPresupuesto())
                        {
                            _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                            _Formulario._ShowDialog();
                        }
                        break;
                    // Deposits and deposit returns share one form, which receives the same
                    // arguments.
                    case "Depósito de venta":
                    case "Devolución depósito de venta":
                        using (var _Formulario = new Forms.frmDocVentaDeposito())
                        {

                            _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcLetra);
                            _Formulario._ShowDialog();
                        }
                        break;
                    case "Factura de venta":
                        PresentarFacturaVenta(tcEmpresa, tcNumero);
                        break;
                    case "Albarán de compra":
                        using (var _Formulario = new docscompra.Forms.frmDocCompraAlbaran())
                        {
                            // This purchase form receives tcProveedor where the sales forms
                            // receive tcLetra.
                            _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero, tcProveedor);
                            _Formulario._ShowDialog();
                        }
                        break;
                }
            }
            /// <summary>
            /// Invoices are loaded by company and number only, with no letter.
            /// </summary>
            private void PresentarFacturaVenta(string tcEmpresa, string tcNumero)
            {
                using (var _Formulario = new Forms.frmDocVentaFra())
                {
                    _Formulario._Load(_Formulario._Documento, tcEmpresa, tcNumero);
                    _Formulario._ShowDialog();
                }
            }
        }
    }
}
