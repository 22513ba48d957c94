/*
 * Runs the checkout of a till document. When the amount still owed is negative, it first settles
 * how the refund is given: a return-choice dialog, a voucher, or a refusal. Then, unless that step
 * ended the checkout, it may ask a cash customer for a postal code and opens the single or
 * multiple collection screen. The choices depend on the global settings wl_dev_efect and
 * WL_SOLCODPOST and on the first letter of the header's invoice.
 */
namespace brinoria.tpv.Clases {
    using brinoria;
    using brinoria.interficies;
    using brinoria.@global;
    using brinoria.tpv;
    using brinoria.tpv.Clases;
    using brinoria.tpv.Forms;
    using System;
    using System.Windows.Forms;
    using brinoria.functions;
    using System.Drawing.Printing;
    using brinoria.docventatpv;
    using brinoria.docsven;
    
    
    public partial class CobrosCaja : MovCaja, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider {
        
        #region getsetproperties
        
        #region _Show
        public override bool _Show() {
            /// <summary>
            /// Método para realizar el proceso de cobro mediante un documento de Caja.
            /// </summary>
            bool GetCobro = false;
            // GetNki true means the normal collection screen still runs; refund paths that finish
            // the checkout themselves clear it.
            bool GetNki = true;
            bool DevolverEntregaSimple = false;
            bool TieneEntregaSimmple = true;
            String sDocVenta = String.Empty;
            bool EsDocumentoTFAC = _Documento._Cabecera is obveVanCabTPV && _Documento._Cabecera._EsDocumentoTFAC;
            // A negative balance starts refund handling, e.g. a total of 50 with 80 already
            // delivered gives -30; TFAC documents never enter this branch.
            if (_Documento._Pie._TotalDocumento - _Documento._TotalEntregas() < 0 && !EsDocumentoTFAC) {
                int TipoDevolucion = 0;
                if ((_Tipo != TipoCobro.EntregasPedidos) && !String.IsNullOrWhiteSpace(_Documento._Cabecera._Factura)) {
                    // The invoice's first character picks the refund type: V gives voucher (2), T
                    // gives 1, A stays 0, and any other letter follows wl_dev_efect.
                    sDocVenta = _Documento._Cabecera._Factura.Substring(0, 1);
                    switch (sDocVenta) {
                        case "V":
                            TipoDevolucion = 2;
                            break;
                        case "T":
                            TipoDevolucion = 1;
                            break;
                        case "A":
                            break;
                        default:
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dev_efect")) == true) {
                                DevolverEntregaSimple = true;
                            }
                            else {
                                TipoDevolucion = 2;
                            }
                            break;
                    }
                }
                else if (_Tipo == TipoCobro.EntregasAlbaranes) {
                    // bBloquearOpcionVale is a field, so it keeps this value across calls until
                    // the refusal branch below resets it.
                    bBloquearOpcionVale = true;
                }
                // Zero is left for an A invoice, a blank invoice or an EntregasPedidos collection,
                // so wl_dev_efect decides between simple return and voucher.
                if (TipoDevolucion == 0) {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dev_efect")) == true) {
                        DevolverEntregaSimple = true;
                    }
                    else {
                        TipoDevolucion = 2;
                    }
                }
                // If the return chooser yields true, flow goes on to the collection screen, which
                // overwrites GetCobro; if false, the method returns true.
                if (DevolverEntregaSimple == true) {
                    GetNki = _Show_ElegirDevolucion();
                    GetCobro = !(GetNki);
                }
                else {
                    // On refusal TieneEntregaSimmple stays true, so GetCobro ends false and no
                    // screen opens.
                    if (bBloquearOpcionVale == true) {
                        FUNCTIONS._MessageBox("No se permite utilizar la forma de cobro VALE cuando el importe total del documento es negativo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        GetNki = false;
                        bBloquearOpcionVale = false;
                    }
                    else if (TipoDevolucion == 2) {
                        // The voucher is built from this document; _Vale records whether it was
                        // generated, and the method returns the opposite.
                        Vales dce_vale = new Vales();
                        dce_vale._Documento = _Documento;
                        TieneEntregaSimmple = dce_vale._Generar_Vale();
                        GetNki = false;
                        _Vale = TieneEntregaSimmple;
                    }
                    // For refund type 1 neither branch above runs, so GetNki stays true and the
                    // collection screen below sets the result.
                    GetCobro = !(TieneEntregaSimmple);
                }
            }
            if (GetNki || EsDocumentoTFAC) {
                if (EsDocumentoTFAC == false) {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_SOLCODPOST")) == true) {
                        // The prompt needs a blank postal code and an uncollected document; orders
                        // always qualify, while other documents also need Arqueo at or below zero.
                        if (String.IsNullOrEmpty(Convert.ToString(_Documento._Cabecera._CPostal).Trim()) && !_Cobrado && ((_Documento._TipoDocumento != eTipoDocumento.PedidoVenta && Convert.ToDecimal(_Documento._Cabecera._Arqueo) <= 0) || _Documento._TipoDocumento == eTipoDocumento.PedidoVenta)) {
                            if (_Documento._Cabecera._oCliente._Es_Contado()) {
                                brinoria.tpv.Forms.frmPeticionCPostal dce_peticionCPostal = new brinoria.tpv.Forms.frmPeticionCPostal();
                                dce_peticionCPostal.ShowDialog();
                                if (dce_peticionCPostal.DialogResult == DialogResult.OK) {
                                    _Documento._Cabecera._CPostal = dce_peticionCPostal._CPostal;
                                    // The document is saved only when the dialog closes with OK.
                                    _Documento._Save();
                                }
                            }
                        }
                    }
                }
                // _Multiple chooses the screen that sets the final result.
                if (_Multiple) {
                    GetCobro = _Show_CobrosCajaMultiples();
                }
                else {
                    GetCobro = _Show_CobrosCaja();
                }
            }
            // False when no refund path or screen changed it.
            return GetCobro;
        }
        #endregion
        #endregion
    }
}
