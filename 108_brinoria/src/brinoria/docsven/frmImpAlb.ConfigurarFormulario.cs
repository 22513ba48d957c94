/*
 * Prepares the print and invoicing dialog for the loaded sales document before it is shown. It
 * marks the user-configurable fields, then reads company, user-option and customer settings into
 * form state and fills the combos and defaults. Next it picks the window title, the print type and
 * which options are visible from the load type, the document type, whether an invoice number
 * exists and whether the document is posted. Most change handlers are attached only after the
 * defaults are set. _lLoading stays true for the whole setup, and tlpFactura layout is suspended
 * until the end.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Sage.DriveManagement.Interfaces;
using CallaBex.ERP.SEPA;
using CallaBex.ERP.SignXAdES;
using CallaBex.FaceB2B;
using CallaBex.FaceB2B.Interfaces;
using CallaBex.S50.CloudId;
using CallaBex.SII.Interfaces;
using Sage.FileDialog;
using brinoria.@global;
using Sage.O365Management;
using Sage.OneDriveManagement;
using brinoria.cliente;


using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using CallaBex.S50.WebView;


namespace brinoria.docsven
{
    /// <summary>
    /// Título: frmImpAlb.cs
    /// Descripción: Almacena los método necesarios para la clase frmImpAlb
    /// </summary>
    public partial class frmImpAlb : brinoria.formul.Forms.FormPrintDialog {

        /// <summary>
        /// Runs once the document is assigned; when _Documento is null, only the TPV print-type
        /// selection and the final handler wiring take effect.
        /// </summary>
        protected virtual void _Configurar_Formulario() {
            _lLoading = true;
            this.tlpFactura.SuspendLayout();

            //Marcamos estos campos como opcionales en la personalización de usuario.
            this.nudCopias._EsOpcionalConfigUser = true;
            this.nudCopias._DescripcionOpcional = "El número de copias es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";
            this.printTemplateSelector._EsOpcionalConfigUser = true;
            this.printTemplateSelector._DescripcionOpcional = "La selección de plantilla es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";
            this.txtImpresora1._EsOpcionalConfigUser = true;
            this.txtImpresora1._DescripcionOpcional = "La selección de impresora es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";


            // Every document-dependent setting sits inside this block, so a null document leaves
            // the controls as designed.
            if (_Documento != null) {
                if (!this.DesignMode) {
                    // The tax label comes from a global variable and is skipped in the designer,
                    // where that variable is not available.
                    string sIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                    if (!string.IsNullOrWhiteSpace(sIva)) {
                        this.chDesglosarIva.Text = "Desglosar " + sIva.Trim();
                    }
                }
                _lFacturable = _Documento._Cabecera._Facturable;
                // A document counts as posted when its header entry field is non-blank after
                // trimming.
                _bContabilizada = _Documento._Cabecera._Asi.Trim() != "";

                _Cargar_Combos_SageConnect();

                // The SageConnect panel is hidden unless the network is enabled; when enabled, the
                // panel shows only if the company is synchronised, and its combo handler is wired
                // only in that case.
                if (!_lSageNetwork)
                    this.ewpanelEnvioSageConnect.Visible = false;
                else {
                    _lEmpresaSincronizadaSageNetwork = empresaConectadaSincronizadaSageNetwork();
                    _lClienteSincronizadoSageNetwork = clienteSincronizadoSageNetwork();
                    _lDocumentoEnviadoSageNetwork = documentoEnviadoSageNetwork();

                    this.ewcmbEnvioSageConnect.SelectedIndexChanged += new System.EventHandler(this.EwcmbEnvioSageConnect_SelectedIndexChanged);
                    this.ewpanelEnvioSageConnect.Visible = _lEmpresaSincronizadaSageNetwork;
                }

                _cFactura = _Documento._Cabecera._Factura;

                // Printing invoices from delivery notes is allowed when the form opened to print
                // or post an invoice, or when user option 0017 is off.
                _lImprimirFacturasDesdeAlbaranes = (_oCargaTipoDocumento == InternalCargaTipoFormulario.ImpresionFactura || _oCargaTipoDocumento == InternalCargaTipoFormulario.ContabilizacionFactura || brinoria.usuario.Usuario._This._Opcesp("0017") == false);
                _lPermitirFacturaManual = (_cUsuario.ToUpper() == "SUPERVISOR" || brinoria.usuario.Usuario._This._Opcesp("0019"));


                _lSoloLectura = _oDocumento._Solo_Lectura || _oDocumento._EnUso;
                brinoria.cliente.Cliente oCliente = null;

                // Reuses the customer already attached to the header; otherwise loads it by the
                // header's customer code.
                if (_oDocumento._Cabecera._oCliente != null) {
                    oCliente = _oDocumento._Cabecera._oCliente;
                } else {
                    oCliente = new brinoria.cliente.Cliente();
                    oCliente._Codigo = _oDocumento._Cabecera._Cliente;
                    oCliente._Load();
                }

                _nCopiasFacturaCli = oCliente._ImprimirCopiasFRA;
                _lValorarAlbaran = oCliente._ImprimirValorarAlbaran;

                // Language fallback: keep any preset value, else use the customer's language, else
                // use the TPV till language when a till code is set.
                if (String.IsNullOrWhiteSpace(_cIdiomaPred))
                    _cIdiomaPred = oCliente._Idioma;
                if (String.IsNullOrWhiteSpace(_cIdiomaPred) && !String.IsNullOrWhiteSpace(_cCajaTpv))
                    _cIdiomaPred = Convert.ToString(EW_GLOBAL._GetVariable("wc_idiomacajatpv"));

                // The cast requires the document's print settings to be a DocPrintVenta; report
                // type 3 selects the invoice-style branches below.
                _nTipoReportDocPrint = ((DocPrintVenta)_Documento._DocPrint)._Tipo_Report;

                _ConfiguraTipoImpresion();

                _Cargar_Combos();
                _Ajuste_Visual();

                // The rectificativa handler is wired only when there is no invoice series. The
                // series handler is wired only when an invoice series exists. Both also need
                // additional invoicing data.
                if (!_lSerFac && _llEmpresaDatosAdicionalesFacturar)
                    this.chRectificativa.CheckedChanged += new System.EventHandler(this.ChRectificativa_CheckedChanged);

                // Defaults are applied before the date and series handlers are attached, so
                // setting the defaults does not raise those handlers.
                _Opciones_Defecto();
                this.dtFecha.ValueChanged += new System.EventHandler(this.EventoFecha_ValueChanged);

                if (_lSerFac && _llEmpresaDatosAdicionalesFacturar) {
                    this.txtSerie._Codigo_Cambiado += TxtSerie__Codigo_Cambiado;
                }
                Boolean lFacturar = false;

                // Even load-type values mean invoicing: a value of 2 gives 2 % 2 == 0, so true,
                // and 3 gives false.
                lFacturar = Convert.ToInt32(_oCargaTipoDocumento) % 2 == 0; //todos los pares indican facturar
                if (lFacturar) {
                    this.ewComboActionAfter.Enabled = true;
                    this.cmbImprimirAgrupado.Enabled = true;
                    this.txtImpresora1.Enabled = true;
                    this.txtImpresora1._ReadOnly = false;
                    this.btDocAceptar1.Visible = true;
                    this.btDocAceptar1.Enabled = true;
                    this.btDocCancelar1.Visible = true;
                    this.btDocCancelar1.Enabled = true;
                    this.btSalir1.Visible = false;
                }


                ewCkRepetir.Visible = false;
                ewCkRepetir.Checked = false;
                // Invoice setup runs only when invoicing from delivery notes is allowed, the load
                // type invoices and the document is billable.
                if (_lImprimirFacturasDesdeAlbaranes && lFacturar && _Documento._Cabecera._Facturable) {
                    if (!_EsDivisaEmpresa)
                        divisaInicializarControles();

                    // With report type 3 or a sales invoice, the print type is fixed at index 2
                    // and its combo hidden. tlpFactura moves up 25 pixels to fill the gap.
                    if ((_nTipoReportDocPrint == 3) || (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta)) {
                        this.cmbTipoImpresion.SelectedIndex = 2; //Imprimir
                        this.cmbTipoImpresion.Visible = false;
                        tlpFactura.Location = new Point(tlpFactura.Location.X, tlpFactura.Location.Y - 25);

                        // Title cases in order: an unnumbered invoice is printed; a sales invoice
                        // is printed and posted; a numbered, posted invoice is repeated; a
                        // report-3 delivery note or a numbered, unposted invoice is invoiced.
                        if ((_Documento._TipoDocumento == eTipoDocumento.Factura) && string.IsNullOrWhiteSpace(_cFactura)) {
                            this.lblRepeticion.Visible = false;
                            this.Text = "Impresión factura";

                        } else if (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta) {
                            this.lblRepeticion.Visible = false;
                            if (_Documento is obveVanFraAutoFactura) {
                                this.Text = "Impresión de autofactura";
                            } else {
                                this.Text = "Impresión y contabilización de factura";
                            }

                            ewCkRepetir.Visible = true;
                            // Repeat is preselected only if the invoice is already posted and the
                            // company repeats invoices.
                            ewCkRepetir.Checked = _bContabilizada && EW_GLOBAL._Empresa._RepetirFactura;
                            // E-invoice is active when repeat or posting is checked, the company
                            // uses e-invoicing and the customer prints electronic invoices.
                            this.chFacturaElectronicaDoc._Activado = (ewCkRepetir.Checked == true || chContabilizarFactura.Checked == true) && EW_GLOBAL._Empresa._EFactura && oCliente._ImprimirFacturaElectronica;

                        } else if ((_Documento._TipoDocumento == eTipoDocumento.Factura) && !string.IsNullOrWhiteSpace(_cFactura) && _bContabilizada) {
                            this.lblRepeticion.Visible = true;
                            this.Text = "Repetición de factura";
                            ewCkRepetir.Checked = EW_GLOBAL._Empresa._RepetirFactura;

                        } else if (((_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta) && _nTipoReportDocPrint == 3) || ((_Documento._TipoDocumento == eTipoDocumento.Factura) && !string.IsNullOrWhiteSpace(_cFactura) && !_bContabilizada)) {
                            this.lblRepeticion.Visible = false;
                            this.Text = "Facturar";
                        }
                    } else {
                        // Print-type adjustment 0 for non-invoice reports; a TPV sales invoice
                        // with invoice printing allowed then moves to index 2.
                        this._Ajustes_Tipo_Impresion(0);
                        if (_PermitirImpresionFactura && _oCargaTipoDocumento == InternalCargaTipoFormulario.FacturaVentaTPV)
                            cmbTipoImpresion.SelectedIndex = 2;
                    }
                } else
                    _Ajustes_Tipo_Impresion(0);

                ConfigurarTabContabilizacion();

                if (!_llEmpresaDatosAdicionalesFacturar) {
                    // The rectificativa data tab is removed when the company has no additional
                    // invoicing data; the Contains check avoids removing it twice.
                    if (ewTabImpr.TabPages.Contains(ewTabDatosRectificativas)) ewTabImpr.TabPages.Remove(ewTabDatosRectificativas);
                }

                ConfigurarFormularioFechaOperacion();


                // An existing invoice number locks rectificativa, invoice request and series.
                if (!String.IsNullOrWhiteSpace(_cFactura)) {
                    chRectificativa.Enabled = false;
                    chSolicitarFactura.Enabled = false;
                    txtSerie.Enabled = false;
                    string anoFactura = "",
                        numeroFactura = "";

                    // With both series flags on, the stored number is a 2-character year followed
                    // by 8 digits, for example "2400000123" gives year "24" and number "00000123";
                    // the value must be at least 10 characters long.
                    if (_lSerDoc && _lSerFac) {
                        anoFactura = _Documento._Cabecera._Factura.Substring(0, 2);
                        numeroFactura = _Documento._Cabecera._Factura.Substring(2, 8);
                    } else {
                        numeroFactura = _Documento._Cabecera._Factura;
                    }

                    DateTime fechaFactura = default(DateTime);

                    // The date is replaced only when the lookup finds the invoice; otherwise it
                    // keeps its earlier value.
                    if (obveVanFRA._GetFechaFactura(ref fechaFactura, _Documento._Empresa, numeroFactura, anoFactura)) {
                        dtFecha.Value = fechaFactura;
                    }

                    this.chSolicitarFactura.Visible = (_Documento._TipoDocumento != eTipoDocumento.FacturaVenta);

                } else {
                    // A new invoice is dated now; the series stays editable unless user option
                    // 0031 is on.
                    this.dtFecha.Value = DateTime.Now;
                    this.txtSerie.Enabled = (!brinoria.usuario.Usuario._This._Opcesp("0031"));
                }
                this.tlpFactura.Left = this.tlpAlbaran.Left;

                // Sage 50 shows the template selector instead of the language panel; both receive
                // the chosen language.
                ewPanelIdioma.Visible = !_lSage50;
                ewPanelSelectorPlantilla.Visible = _lSage50;
                printTemplateSelector._CodigoIdioma = txtIdioma._Codigo = _cIdiomaPred;
                // Without configurable user options, the last user action is restored; otherwise
                // the printer is set from the invoice print settings for print type 2, or from the
                // document's own settings.
                if (!_ConfigUserOptionsAllowed) _LoadLastUserAction(true, false);
                else _EstableceImpresora(_nTipoImpresion == 2 ? _oDocPrintFra : _Documento._DocPrint);//Establecemos los valores por defecto.
            }

            // TPV load types force the print-type index only when the combo is visible: ticket 1,
            // invoice 2, delivery note 0, the first two guarded by the item count.
            if (cmbTipoImpresion.Visible == true) {
                switch (_oCargaTipo) {
                    case CargaTipoFormulario.TicketVentaTPV:
                        if (cmbTipoImpresion.Items.Count > 0) {
                            if (cmbTipoImpresion.SelectedIndex != 1)
                                cmbTipoImpresion.SelectedIndex = 1;
                        }
                        break;
                    case CargaTipoFormulario.FacturaVentaTPV:
                        if (cmbTipoImpresion.Items.Count > 1) {
                            if (cmbTipoImpresion.SelectedIndex != 2) cmbTipoImpresion.SelectedIndex = 2;
                        }
                        break;
                    case CargaTipoFormulario.AlbaranVentaTPV:
                        if (cmbTipoImpresion.SelectedIndex != 0)
                            cmbTipoImpresion.SelectedIndex = 0;
                        break;
                }
            }

            // Loading ends before the accept and tab handlers are attached.
            _lLoading = false;

            this._Click_Before_Aceptar += new formul.Forms.FormPrintDialog.btDocAceptar1_Click_Before_Handler(FrmImprimirDocVenta__Click_Before_Aceptar);
            this.ewTabImpr.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.EwTabImpr_Selecting);

            // ResumeLayout(false) skips an immediate layout; PerformLayout then applies every
            // position and visibility change in one pass.
            this.tlpFactura.ResumeLayout(false);
            this.tlpFactura.PerformLayout();
        }//Fin _Configurar_Formulario
    }
}
