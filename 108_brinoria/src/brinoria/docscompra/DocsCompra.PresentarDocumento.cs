/*
 * Opens the purchase or sales document whose type label is given, in its own form, and shows it as
 * a dialog. Each branch builds the matching form, loads the document by company and number through
 * the form's _Documento, then calls _ShowDialog.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;
using brinoria;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docscompra
{
	public partial class DocsCompra
	{
		public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {

            /// <summary>
            /// tcProveedor and tcLetra default to empty strings and are used only by the
            /// purchase-delivery and sales-delivery branches.
            /// </summary>
            private void Presentar_Documento(string lcTipo, string tcEmpresa, string tcNumero, string tcProveedor = "", string tcLetra = "")
            {
                // Labels must match exactly, accents and case included; any other label opens no
                // form and returns silently.
                switch (lcTipo)
                {
                    case "Albarán de compra":
                    {
                        // Form
                        var loForm = new Forms.frmDocCompraAlbaran();
                        // Loading comes before _ShowDialog so the dialog opens already holding the
                        // document.
                        loForm._Documento._Load(tcEmpresa, tcNumero, tcProveedor);
                        loForm._ShowDialog();
                        break;
                    }
                    case "Pedido de compra":
                        {
                        // Form
                        var loForm = new Forms.frmDocCompraPedido();
                        loForm._Documento._Load(tcEmpresa, tcNumero);
                        loForm._ShowDialog();
                        break;
                    }
                    
                    case "Propuesta de compra":
	                    // Form
						var loformPres_Doc_Orden_Trabajo = new Forms.frmDocCompraPropuesta();
						loformPres_Doc_Orden_Trabajo._Documento._Load(tcEmpresa, tcNumero);
						loformPres_Doc_Orden_Trabajo._ShowDialog();
						break;
                    // Both deposit labels fall through to the same deposit form.
                    case "Depósito de compra" : 
                    case "Devolución depósito de compra" :
						// Form
						var loformPres_albCompra_Deposito = new Forms.frmDocCompraDeposito();
						loformPres_albCompra_Deposito._Documento._Load(tcEmpresa, tcNumero);
                        loformPres_albCompra_Deposito._ShowDialog();
						break;
                    case "Albarán de venta":
						// Form
						brinoria.perfiles.Forms.frmDocVentaTpv loformPres_documento_TPV;
                        // The TPV form is built with true only when wl_sage50 converts to true and
                        // wc_cajatpv is not blank.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString()))
                            loformPres_documento_TPV = new brinoria.perfiles.Forms.frmDocVentaTpv(true);
                        else
						    loformPres_documento_TPV = new brinoria.perfiles.Forms.frmDocVentaTpv();
						// This branch passes tcLetra as the third load argument instead of a
						// supplier.
						loformPres_documento_TPV._Documento._Load(tcEmpresa, tcNumero, tcLetra);
						loformPres_documento_TPV._ShowDialog();
						break;
                }
            }
        }
    }
}
