/*
 * Adjusts the host sales-ticket form's message boxes for certified invoices, and wires this
 * extension's handlers onto the host's controls. The three message-box hooks run at different
 * points: before the box is shown they rewrite its text, after the user answers they drive the
 * annul, credit-note or cancel flow, and on invalidate they answer charge-time prompts
 * automatically. They share state through the current document's add-on entry (an
 * ExtensionFacturaVenta) and its flags, such as _lAnularFacturaCertificada and
 * _lNoValidarSoloLectura, and through _lCobrando. FindControls must run before
 * SubscripcionEventos, because the latter only attaches handlers to controls that the former found
 * (non-null).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos;
using brinoria.docsven;
using gardenix.factucert.Negocio.Clases;
using brinoria.perfiles;
using brinoria.perfiles.Forms;


using brinoria.txtbox.Clases;

using brinoria.functions;
using brinoria.@global;

using brinoria.contabilidad;
using brinoria.botones;


using brinoria.tpv;
using brinoria.txtbox;
using System.Runtime.Remoting.Lifetime;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Negocio.Enums;
using btContabilizarFactura = brinoria.docsven.btContabilizarFactura;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmDocVentaTpvFactuCert : frmBaseFactuCert
    {
        #region EVENTOS
        /// <summary>
        /// Runs before the host shows a message box. When CambiarMensaje accepts the message, its
        /// text may be swapped for strMensajeError. Otherwise, the host's read-only delivery
        /// warning becomes a hint to use the Cobrar button, but only for a certified ticket that
        /// has no invoice.
        /// </summary>
        private void FrmDocVentaTpv_onMessageBoxBefore(ref MessageBoxParam toParam)
        {
            bool lEntregaDocSoloLectura = true;
            string strMensajeError = string.Empty;
            if (this.CambiarMensaje(toParam, ref strMensajeError, out lEntregaDocSoloLectura))
            {
                // Comprobar si es un documento certificado
                if (((frmDocVentaTpv)this._oFrmDocVentaTpv)._Documento is obveVanFRA)
                {
                    var oDoc = ((obveVanFRA)((frmDocVentaTpv)this._oFrmDocVentaTpv)._Documento);
                    // The message is replaced only if the add-on entry exists and is an
                    // ExtensionFacturaVenta, and either CambiarMensaje reported false in
                    // lEntregaDocSoloLectura or _ModEstado is non-zero. For example, true with
                    // _ModEstado 0 leaves the host's original text unchanged.
                    if (oDoc._Addons.ContainsKey(FACTUCERT._NombreAddOn) && (oDoc._Addons[FACTUCERT._NombreAddOn] is ExtensionFacturaVenta) && (!lEntregaDocSoloLectura || ((ExtensionFacturaVenta)oDoc._Addons[FACTUCERT._NombreAddOn])._ModEstado != 0))
                    {
                        toParam._Mensaje = strMensajeError;
                        return;
                    }
                }
            }
            else
            {
                // The fixed text is used as a regex pattern, so each '.' matches any character,
                // and a match may occur anywhere inside the message.
                if (System.Text.RegularExpressions.Regex.IsMatch(toParam._Mensaje, "No es posible realizar ninguna entrega, el documento es de solo lectura.") &&
                    IsTicketCertificadoSinFactura(((frmDocVentaTpv)this._oFrmDocVentaTpv)._Documento))
                {
                    toParam._Mensaje = "Para realizar una entrega a cuenta, pulse el botón Cobrar.";
                }
            }
        }

        /// <summary>
        /// Runs after the user has answered a host message box. It recognises messages by text
        /// fragments and changes toParam._DialogResult to steer the host's next step.
        /// </summary>
        private void FrmDocVentaTpv_onMessageBoxAfter(ref MessageBoxParam toParam)
        {
            // True only when both fragments appear, which identifies the confirmation that the
            // accounting entry and forecasts will be removed.
            bool lMsgDescontabilizarFactura = toParam._Mensaje.IndexOf("Se eliminará el asiento") >= 0 && toParam._Mensaje.IndexOf("y las previsiones relacionadas con la factura") >= 0;
            // Because && binds tighter than ||, the FacturaPlus test needs both of its fragments.
            // The final fragment sits outside the parentheses but is still OR-ed in, so any one
            // listed fragment makes the flag true.
            bool lMsgErrorBorrarFactura = (toParam._Mensaje.IndexOf("El documento está siendo usado por otro usuario") >= 0 ||
                                          toParam._Mensaje.IndexOf("Se han realizado operaciones con las series contenidas en el documento") >= 0 ||
                                          toParam._Mensaje.IndexOf("Antes de borrar el documento deberá borrar las entregas") >= 0 ||
                                          toParam._Mensaje.IndexOf("Para poder borrar esta factura antes debe deshacer el proceso que corresponda") >= 0 ||
                                          toParam._Mensaje.IndexOf("El documento está en uso y no se puede borrar") >= 0 ||
                                          toParam._Mensaje.IndexOf("No hay número de factura para anular") >= 0 ||
                                          toParam._Mensaje.IndexOf("No se puede borrar la factura") >= 0 && toParam._Mensaje.IndexOf("porque se ha traspasado desde FacturaPlus") >= 0 ||
                                          toParam._Mensaje.IndexOf("No tiene derechos para borrar una factura de venta") >= 0 ||
                                          toParam._Mensaje.IndexOf("Si la desea descontabilizar deberá eliminar la factura o la entrega a cuenta en el mantenimiento de clientes") >= 0 ||
                                          toParam._Mensaje.IndexOf("Antes de borrar la factura tendrá que deshacer dichas agrupaciones") >= 0 ||
                                          toParam._Mensaje.IndexOf("Antes de borrar la factura tendrá que eliminar dichos pagarés") >= 0 ||
                                          toParam._Mensaje.IndexOf("Error al borrar la forma de pago") >= 0 ||
                                          toParam._Mensaje.IndexOf("Error al borrar las entregas a cuenta de cliente") >= 0 ||
                                          toParam._Mensaje.IndexOf("Error al dejar pendiente la entrega a cuenta de cliente que generó la factura") >= 0 ||
                                          toParam._Mensaje.IndexOf("Error al borrar los centros administrativos") >= 0) || 
                                          toParam._Mensaje.IndexOf("Error al borrar las propiedades adicionales de la factura") >= 0
                                          ;

            // Any other message is left exactly as the host produced it.
            if (!lMsgDescontabilizarFactura && !lMsgErrorBorrarFactura) return;

            if(!(((frmDocVentaTpv)this._oFrmDocVentaTpv)._Documento is obveVanFRA)) return;
            obveVanFRA oFactura = ((frmDocVentaTpv)this._oFrmDocVentaTpv)._Documento as obveVanFRA;
            // The add-on entry must exist and be an ExtensionFacturaVenta; the later casts rely on
            // this check.
            if (!(oFactura._Addons.ContainsKey(FACTUCERT._NombreAddOn) && ((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn] is ExtensionFacturaVenta)) return;

            IExtensionBase oExtensionBase = FunctionsFactuCert._ExtensionBaseDocumento(oFactura);

            // Both branches below act only on certified invoices; a non-certified invoice passes
            // through with no flag changes.
            bool lFacturaCertificada = oExtensionBase._IsFacturaCERTIFICADA();
            // When a delete fails on a certified invoice, the add-on's _lNoValidarSoloLectura flag
            // is cleared.
            if (lMsgErrorBorrarFactura)
            {
                if (lFacturaCertificada)
                {
                    ((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn]._lNoValidarSoloLectura = false;
                }
            }
            else
            {
                if (toParam._DialogResult == DialogResult.No) // Cancelar
                {                    
                    // On cancel, the three annulment-related flags on a certified invoice are all
                    // reset to false. A non-certified invoice needs no reset.
                    if (lFacturaCertificada)
                    {
                        ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._lAnularFacturaCertificada = false;
                        ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._lAnularFacturaCertificadaDejarBorrador = false;
                        ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._lNoValidarSoloLectura = false;
                        return;
                    }
                    
                }
                else
                {
                    // A non-certified invoice keeps the user's answer, so the host continues its
                    // usual unposting.
                    if (!lFacturaCertificada)
                    {
                        return;
                    }
                    AccionesDescontabilizar eAccionDescontabilizar = AccionesDescontabilizar.NoDeclarada;
                    var DiccionarioButtonSubbox = new Dictionary<eBotonesMessagebox, string>();
                    // Without a linked form no dialog is shown, so the default action is to annul
                    // and keep a draft.
                    eAccionDescontabilizar = AccionesDescontabilizar.AnularGenerandoBorrador;

                    // With a linked form the user picks the action. NoDeclarada, meaning no choice
                    // was made, is turned into a No answer.
                    if (oFactura._LinkForm)
                    {
                        frmOpcionesDescontabilizar frmOpcionDescontabilizar = new frmOpcionesDescontabilizar();
                        frmOpcionDescontabilizar.ShowDialog();
                        eAccionDescontabilizar = frmOpcionDescontabilizar._AccionDescontabilizar;
                        if (eAccionDescontabilizar == AccionesDescontabilizar.NoDeclarada)
                        {
                            toParam._DialogResult = DialogResult.No;
                            return;
                        }
                    }

                    switch (eAccionDescontabilizar)
                    {
                        case AccionesDescontabilizar.AnularSinGenerarBorrador:
                        case AccionesDescontabilizar.AnularGenerandoBorrador:

                            factucert objModulo = FACTUCERT._Get_Objeto_Modulo();
                            bool lSeHaCambiadoAutomatico = true;
                            // _CambioAutomatico may clear the flag. In that case the annul steps
                            // are skipped, and only the No answer at the end of this case is
                            // applied.
                            objModulo._CambioAutomatico(ref lSeHaCambiadoAutomatico);
                            if (lSeHaCambiadoAutomatico)
                            {
                                string strMessageError = "";
                                // If the annulment validation fails, a registry entry of type
                                // ErrorValidacion is written before aborting. It holds the
                                // company, the global "wc_any" value, letter plus number (for
                                // example "A" and "15" give "A15") and the draft value.
                                if (!FunctionsFactuCert._MessageboxIncidenciasErroresAnulFacuraCert(FunctionsFactuCert._ValidarAnulacionFacturaCertificada(), ref strMessageError))
                                {
                                    FACTUCERT._CrearRegistroCertificacion(oFactura._Empresa,
                                        Convert.ToString(EW_GLOBAL._GetVariable("wc_any")),
                                        "",
                                        string.Concat(oFactura._Letra, oFactura._Numero),
                                        oExtensionBase._DatosAdicionales._Borrador,
                                        TipoDocumentoCertificar.Factura,
                                        TipoRegistroCertif.ErrorValidacion,
                                        strMessageError);
                                    toParam._DialogResult = DialogResult.No;
                                    return;
                                }
                                string strEntornoEnvioConfigurado = FunctionsFactuCert._GetEntorno();
                                // A _TipoEnvio equal to TipoEnvio.PRO maps to "PRO"; every other
                                // value maps to "PRE". The result is compared with the configured
                                // environment string.
                                string strTipoEnvioFactura = ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._DatosAdicionales._TipoEnvio == (int)TipoEnvio.PRO ? "PRO" : "PRE";
                                // An invoice sent to one environment can only be annulled while
                                // the same environment is configured. The warning tells the user
                                // which environment to switch to.
                                if (strTipoEnvioFactura != strEntornoEnvioConfigurado)
                                {
                                    string strTipoEnvio = FUNCTIONS._GetEnumDescription(strTipoEnvioFactura == "PRE" ? TipoEnvio.PRE : TipoEnvio.PRO);
                                    ((brinoria.formul.FormBase)_oForm)._MessageBox($"La factura que desea anular se ha enviado a '{strTipoEnvio}'.{Environment.NewLine}{Environment.NewLine}" +
                                        $"Para poder anular la factura tendrá que cambiar el entorno de envío configurado en Empresa/Add-ons/Facturación certificada a '{strTipoEnvio}'.",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    toParam._DialogResult = DialogResult.No;
                                    return;
                                }
                                ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._lAnularFacturaCertificada = true;
                                ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._lAnularFacturaCertificadaDejarBorrador = eAccionDescontabilizar == AccionesDescontabilizar.AnularGenerandoBorrador ? true : false;
                                ((ExtensionAsientos)((dynamic)oFactura._oAsiento)._Addons[FACTUCERT._NombreAddOn])._NoValidarSoloLectura = true;
                                // If generation fails, the message falls back to a fixed text when
                                // the add-on left no error. The four invoice add-on settings are
                                // reset and the host is told No.
                                if (!((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn]).GenerarXmlAnulacion())
                                {
                                    string strMensajeError = ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._Mensaje_Error;
                                    strMensajeError = string.IsNullOrWhiteSpace(strMensajeError) ? "Error en la certificación de la anulación de la factura."
                                        : strMensajeError;
                                    FUNCTIONS._MessageBox(strMensajeError, "Anular factura", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._lNoValidarSoloLectura = false;
                                    ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._lAnularFacturaCertificada = false;
                                    ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._lAnularFacturaCertificadaDejarBorrador = false;
                                    ((ExtensionFacturaVenta)((dynamic)oFactura)._Addons[FACTUCERT._NombreAddOn])._oParametrosGenerarXmlAnulacionFirmar = null;
                                    toParam._DialogResult = DialogResult.No;
                                    return;
                                }
                            }
                            // Reached after a successful XML generation and also when the
                            // automatic change was refused; in both cases the host sees No.
                            toParam._DialogResult = DialogResult.No;
                            break;
                        // The credit-note path sets No first and then calls _AbonarFactura on the
                        // invoice, so the host does not run its own unposting.
                        case AccionesDescontabilizar.AbonoRectificativa:
                            toParam._DialogResult = DialogResult.No;
                            oFactura._AbonarFactura();
                            return;
                        default:
                            toParam._DialogResult = DialogResult.No;
                            return;
                    }
                }

            }
        }

        /// <summary>
        /// While a charge is in progress (_lCobrando), the host's two confirmation prompts are
        /// marked cancelled with Yes as the default result. Documents whose series is not certified
        /// are skipped.
        /// </summary>
        private void FrmDocVentaTpvFactuCert_onMessageBoxInvalidate(ref MessageBoxParam toParam)
        {
            if (_lCobrando && 
                (toParam._Mensaje.Contains("Desea convertir el documento en una Entrega a Cuenta") || 
                 toParam._Mensaje.Contains("Está seguro de dejar el ticket a crédito")))
            {

                // The null-conditional passes a null letter to SerieNoCertificada when the
                // document is missing.
                if (FACTUCERT.SerieNoCertificada(((frmDocVentaTpv)this._oFrmDocVentaTpv)._Documento?._Letra)) return;

                toParam._DialogResultDefecto = DialogResult.Yes;
                toParam._Cancel = true;

                // Only the credit-ticket prompt ends the charge state, so later prompts are no
                // longer auto-answered. The delivery-on-account prompt leaves _lCobrando set.
                if (toParam._Mensaje.Contains("Está seguro de dejar el ticket a crédito"))
                {
                    _lCobrando = false;
                }
            }
        }
        #endregion

        #region FUNCIONES
        /// <summary>
        /// Looks up host controls by type and stores them in fields. Any lookup may return null
        /// when the form lacks that control.
        /// </summary>
        private void FindControls()
        {
            _oButtonDescontabilizarFactura = this._FindControl<btContabilizarFactura>();
            _oButtonBorrar = this._FindControl<btDocBorrar>();
            _obtCobrosCaja = this._FindControl<btCobrosCaja>();
            _obtFacturarAlbaranVenta = this._FindControl<btFacturarAlbaranVenta>();
            _oewDateDoc = this._FindControl<ewDateDoc>();
            _otxtFechaFactura = this._FindControl<txtFechaFactura>();
        }

        /// <summary>
        /// Each control handler is attached only when its control was found. It should run once,
        /// since a second call would attach every handler again.
        /// </summary>
        private void SubscripcionEventos()
        {
            if (_oButtonDescontabilizarFactura != null)
            {
                _oButtonDescontabilizarFactura.OnClickInvalidate += ButtonDescontabilizarFactura_OnClickInvalidate;
            }
            if(_oButtonBorrar != null)
            {
               _oButtonBorrar.OnClickInvalidate += this.ButtonBorrar_OnClickInvalidate;
            }
            if (_obtCobrosCaja != null)
            {
                _obtCobrosCaja.OnClickInvalidate += this.ButtonCobrar_OnClickInvalidate;
            }
            if (_obtFacturarAlbaranVenta != null)
            {
                _obtFacturarAlbaranVenta.OnClickInvalidate += this.ButtonFacturarAlbaranVenta_OnClickInvalidate;
            }
            // The mass-send events belong to the shared CertificationControler instance. They are
            // subscribed only when the territory is not 3 and _TryBuy returns false.
            if (FACTUCERT._FactuCertConfig._Territorio != 3 && !FACTUCERT._TryBuy())
            {
                CertificationControler.Instance.Events._MassiveSendEnded += ExportadorFactuCertXML__MassiveSendEnded;
                CertificationControler.Instance.Events._MassiveSendRunWorkerCompleted += ExportadorFactuCertXML__MassiveSendFinish;
            }
            
            if(_oewDateDoc != null)
            {
                _oewDateDoc.ValueChanged += ewDateDoc_ValueChanged;
            }
            if(_otxtFechaFactura != null)
            {
                _otxtFechaFactura.ValueChanged += txtFechaFactura_ValueChanged;
            }
            // The Disposed handler is attached only when _oForm is a WinForms Form.
            if(this._oForm is Form)
            {
                ((Form)this._oForm).Disposed += FrmDocVentaTpvFactuCert_Disposed;
            }
        }

        #endregion
    }
}
