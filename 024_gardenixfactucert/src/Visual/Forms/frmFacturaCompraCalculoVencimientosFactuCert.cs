/*
 * Adds certified-invoicing checks to the purchase-invoice accounting form when that form also
 * creates a self-billed invoice. _Init finds the host form's controls by name and, only when
 * certified invoicing is considered active, hooks the accept button's OnClickInvalidate event. The
 * handler acts only when the create-self-invoice checkbox is ticked. It then checks in order the
 * configured customer, the chosen series, the customer's fiscal ID, whether the series can be
 * certified under the company system and supplier setting, and finally the invoice date. The first
 * failure shows a message and sets the cancel flag, so later checks do not run; Dispose unhooks
 * the handler.
 */
using brinoria.botones;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.docscompra.Forms;
using static brinoria.docscompra.Proveedor;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.Forms
{
    [ExcludeFromCodeCoverage]
    public class frmFacturaCompraCalculoVencimientosFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Host form reached through the base's _oForm. FindControls subscribes to its Shown event
        /// right after the cast, so the wrapped form must be of this type.
        /// </summary>
        private frmFacturaCompraCalculoVencimientos _oFormContabFacturaCompra;
        private btDocAceptar _btAceptar;

        /// <summary>
        /// Controls are found by name in FindControls; each stays null if the name is missing or
        /// the control is of another type.
        /// </summary>
        private ewcheckbox _chkCrearAutoFactura;
        private txtSerieAutoFacturaCompras _txtSerieAutoFactura;
        private ewdate _ewFechaFactura;
        private ewcombobox _ewcmbSistemaCertificacionProveedor;

        public frmFacturaCompraCalculoVencimientosFactuCert(IFormBase _toFormBase)
            : base(_toFormBase)
        {
        }

        /// <summary>
        /// FindControls must run first, because SubscripcionEventos reads _btAceptar to decide
        /// whether to subscribe.
        /// </summary>
        public override void _Init()
        {
            FindControls();
            SubscripcionEventos();
        }

        //Disponer objetos
        public override void Dispose()
        {
            base.Dispose();
            // Removing with a new delegate instance works because delegates compare equal on
            // target and method, so this detaches the handler added in SubscripcionEventos.
            if (_btAceptar != null)
            {
                _btAceptar.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(btAceptar_OnClickInvalidate);
                _btAceptar.Dispose();
                _btAceptar = null;
            }
        }

        /// <summary>
        /// Set to true by the host form's Shown handler.
        /// </summary>
        private bool _lbFormCargado = false;

        private void FindControls()
        {
            _oFormContabFacturaCompra = _oForm as frmFacturaCompraCalculoVencimientos;
            _oFormContabFacturaCompra.Shown += new EventHandler(_oFormImpAlb_Shown);

            // The string keys must match the control names on the host form.
            _btAceptar = _FindControl("btDocAceptar1") as btDocAceptar;
            _txtSerieAutoFactura = _FindControl("txtSerieAutoFactura") as txtSerieAutoFacturaCompras;
            _ewcmbSistemaCertificacionProveedor = _FindControl("ewcmbSistemaCertificacionProveedor") as ewcombobox;
            _chkCrearAutoFactura = _FindControl("ewchkCrearAutofactura") as ewcheckbox;
            _ewFechaFactura = _FindControl("ewFechaFactura") as ewdate;
            
        }

        private void _oFormImpAlb_Shown(object sender, EventArgs e)
        {
            _lbFormCargado = true;
        }

        private void SubscripcionEventos()
        {
            // With certified invoicing inactive no handler is attached, so the accept button
            // proceeds without any of the self-invoice checks below.
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                return;
            if (_btAceptar != null)
                _btAceptar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(btAceptar_OnClickInvalidate);
        }

        /// <summary>
        /// Setting tlCancel to true cancels the accept click; returning without touching it lets
        /// the click go on.
        /// </summary>
        private void btAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            if (_btAceptar != null)
            {
                if (!(_chkCrearAutoFactura != null && _chkCrearAutoFactura.Checked))
                    return;

                // Activation is checked again at click time, in addition to the check done when
                // subscribing.
                if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                    return;

                // The document is used only at the end, to take the existing invoice date when the
                // date control is hidden.
                ewDocCompraFACTURA oDoc = _oFormContabFacturaCompra._Documento as ewDocCompraFACTURA;

                if (string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._AutoFacturaComprasCliente))
                {
                    FUNCTIONS._MessageBox("No está definido en la configuración de empresa el cliente a utilizar para la creación de autofacturas desde contabilización de facturas de compra. ",
                        "Creación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tlCancel = true;
                    return;
                }

                // The series is needed before any certification check, because every later rule
                // asks FACTUCERT.SerieNoCertificada about this code.
                if (string.IsNullOrWhiteSpace(_txtSerieAutoFactura._Codigo))
                {
                    FUNCTIONS._MessageBox("No ha declarado la serie de documentos a utilizar para la creación de la autofactura.",
                        "Creación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tlCancel = true;
                    return;
                }

                // Loads the customer named in the company settings; its fiscal data is checked
                // next.
                Cliente oClienteAutoFactura = new Cliente(EW_GLOBAL._Empresa._AutoFacturaComprasCliente);

                // Either a blank NIF or an identification type other than NIF is enough to reject.
                if (string.IsNullOrWhiteSpace(oClienteAutoFactura._NIF) ||
                    oClienteAutoFactura._TipoIdentificacionFiscal != TipoIdentificacionFiscal.NIF)
                {
                    FUNCTIONS._MessageBox("Imposible contabilizar la factura creando una autofactura." + Environment.NewLine + Environment.NewLine +
                        "El cliente informado en Empresa/Documentos/Compras, agrupación: Emisión autofactura, no tiene CIF declarado o el tipo de identificación fiscal no es NIF.",
                       "Creación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tlCancel = true;
                    return;
                }

                // The combo's SelectedIndex is turned into the enum by its numeric value, so item
                // order in the combo must follow the enum values: index 0 gives the member whose
                // value is 0.
                SistemaCertificacionProveedor oSistCertProveedor = (SistemaCertificacionProveedor)
                    Enum.ToObject(typeof(SistemaCertificacionProveedor), _ewcmbSistemaCertificacionProveedor.SelectedIndex);

                // Under Veri*Factu, a supplier set to CertificadaVeriFactuNoVerifactu needs a
                // certifiable series, and any other supplier setting needs a non-certifiable one.
                // SerieNoCertificada returns true for a non-certifiable series, which is why the
                // two tests use it in opposite senses.
                if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
                {
                    if (oSistCertProveedor == SistemaCertificacionProveedor.CertificadaVeriFactuNoVerifactu && FACTUCERT.SerieNoCertificada(_txtSerieAutoFactura._Codigo))
                    {
                        FUNCTIONS._MessageBox("Imposible contabilizar la factura creando una autofactura." + Environment.NewLine + Environment.NewLine +
                            "Según sistema de certificación de la empresa y del proveedor ha de crear una autofactura certificada." + Environment.NewLine + Environment.NewLine +
                            "La serie seleccionada es NO certificable, ha de seleccionar una serie certificable o cambiar el sistema de certificación del proveedor.",
                           "Creación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        tlCancel = true;
                        return;
                    }

                    if (oSistCertProveedor != SistemaCertificacionProveedor.CertificadaVeriFactuNoVerifactu && !FACTUCERT.SerieNoCertificada(_txtSerieAutoFactura._Codigo))
                    {
                        FUNCTIONS._MessageBox("Imposible contabilizar la factura creando una autofactura." + Environment.NewLine + Environment.NewLine +
                            "Según sistema de certificación de la empresa y del proveedor ha de crear una autofactura NO certificada." + Environment.NewLine + Environment.NewLine +
                            "La serie seleccionada es certificable, ha de seleccionar una serie NO certificable o cambiar el sistema de certificación del proveedor.",
                            "Creación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        tlCancel = true;
                        return;
                    }
                }
                else if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
                {
                    // Under NO VERI*FACTU only a non-certifiable series is accepted, whatever the
                    // supplier's certification setting.
                    if (!FACTUCERT.SerieNoCertificada(_txtSerieAutoFactura._Codigo))
                    {
                        FUNCTIONS._MessageBox("Imposible contabilizar la factura creando una autofactura." + Environment.NewLine + Environment.NewLine +
                            "El sistema de certificación de la empresa es NO VERI*FACTU, no se podrá crear una autofactura certificada." + Environment.NewLine + Environment.NewLine +
                            "La serie seleccionada es certificable, ha de seleccionar una serie NO certificable.",
                            "Creación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        tlCancel = true;
                        return;
                    }
                }

                DateTime ldtFecha;
                // A visible date control means the invoice is being created here, so its date is
                // used; otherwise the date comes from the existing document header.
                if (_ewFechaFactura.Visible)
                    ldtFecha = _ewFechaFactura.Value.Date;  // fecha bucle Factura nueva
                else
                    ldtFecha = Convert.ToDateTime(oDoc._Cabecera._FechaFac).Date;  // fecha factura existente

                // Only the calendar day is compared, on both sides, so the time of day never
                // matters. The check runs only for certified self-billed invoices: Veri*Factu system
                // with a certified supplier.
                if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu &&
                    oSistCertProveedor == SistemaCertificacionProveedor.CertificadaVeriFactuNoVerifactu &&
                    ldtFecha != DateTime.Today.Date)
                {
                    FUNCTIONS._MessageBox("Imposible contabilizar la factura creando una autofactura." + Environment.NewLine + Environment.NewLine +
                        "Según sistema de certificación de la empresa y del proveedor ha de crear una autofactura certificada." + Environment.NewLine + Environment.NewLine +
                        "Para poder certificar la autofactura la fecha de la factura ha de ser igual a la fecha actual.",
                        "Creación de autofactura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // This is the last check; if it passes, the handler returns with tlCancel
                    // untouched and the accept goes ahead.
                    tlCancel = true;
                    return;
                }
            }
        }
    }
}
