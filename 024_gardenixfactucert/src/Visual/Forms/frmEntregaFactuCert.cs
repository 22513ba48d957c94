/*
 * Adds certified-ticket handling to a cash-collection form (frmCobrosCaja or
 * frmCobrosCajaMultiples) when the document being collected is a ticket. _Init takes the
 * CobrosCaja from the host form. CertificacionTicket then hooks certification into the accept
 * button and the payment-method box, unless the host is also a frmDatosModificacionTicket. After
 * that, AddDatosEnCobrosCaja adds panels for rectification, exempt and not-subject tax data. The
 * panels are kept in fields so that CertificarTicket can validate them and pass them to
 * _CertificarTicket. LiberarMemoria, called from both Dispose and the finalizer, unhooks every
 * handler subscribed here.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using gardenix.factucert;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Clases;
using brinoria;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.docventatpv;
using brinoria.tpv;
using brinoria.tpv.Clases;
using brinoria.tpv.Forms;
using brinoria.articulo;
using brinoria.@global;

#endregion

namespace gardenix.factucert.Visual.Forms
{
    public class frmEntregaFactuCert : frmBaseFactuCert
    {
        #region Variables

        /// <summary>
        /// Set while ButtonAceptar_OnClickInvalidate runs CertificarTicket, so a second accept
        /// click during certification is cancelled instead of certifying twice.
        /// </summary>
        private bool flagCertificandoTicket;
        /// <summary>
        /// Each of the three panel fields stays null unless AddDatosEnCobrosCaja decides to add
        /// that panel, and _CertificarTicket receives them as they are, nulls included.
        /// </summary>
        private gardenix.factucert.Visual.UserControls.DatosTicketExento _oUCDatosExento;
        private gardenix.factucert.Visual.UserControls.DatosTicketNoSujeto _oUCDatosNoSujeto;
        private gardenix.factucert.Visual.UserControls.DatosTicketRectificado _oUCDatosRecti;
        /// <summary>
        /// Taken from the host form in _Init; most methods below use it without a null check, so
        /// they rely on _Init having found a collection form.
        /// </summary>
        private CobrosCaja _oCobrosCaja;
        /// <summary>
        /// The control fields are found by name in CertificacionTicket and stay null when the host
        /// form has no control with that name.
        /// </summary>
        private ewbutton _oButtonAceptar;
        private txtFormaCobro _oTxtFormaCobro;
        private txtImporte _oTxtEntrega;
        private txtImporte _oTxtImporte;
        /// <summary>
        /// Each flag makes its payment-method handler ignore only its first firing for the life of
        /// this instance; the flag is never set back to true.
        /// </summary>
        private bool _lPrimeraVezBefore = true;
        private bool _lPrimeraVezAfter = true;
        #endregion

        #region Constructor

        public frmEntregaFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }

        /// <summary>
        /// Both the finalizer and Dispose call LiberarMemoria; removing an event handler that is no
        /// longer subscribed has no effect, so a second call is harmless.
        /// </summary>
        ~frmEntregaFactuCert()
        {
            LiberarMemoria();
        }

        public override void Dispose()
        {
            LiberarMemoria();
            base.Dispose();
        }

        #endregion

        #region Metodos

        public override void _Init()
        {
            // For any other host form _oCobrosCaja stays null and nothing is hooked or added.
            if (_oForm is frmCobrosCaja || _oForm is frmCobrosCajaMultiples)
            {
                if (_oForm is frmCobrosCaja)
                {
                    _oCobrosCaja = ((frmCobrosCaja)_oForm)._CobrosCaja;
                }
                else if (_oForm is frmCobrosCajaMultiples)
                {
                    _oCobrosCaja = ((frmCobrosCajaMultiples)_oForm)._CobrosCaja;
                }

                EntregasCobros();

                if (_oCobrosCaja._Documento != null && _oCobrosCaja._Documento._TipoDocumento == eTipoDocumento.Ticket)
                {
                    // Handlers are subscribed before the panels are created; the panels only exist
                    // once AddDatosEnCobrosCaja has run.
                    if (!(_oForm is frmDatosModificacionTicket))
                        CertificacionTicket();

                    AddDatosEnCobrosCaja();
                }
            }
        }
        private void AddDatosEnCobrosCaja()
        {
            // Leaves early unless certification is enabled in the config, the global wl_serFact is
            // true and the activation check passes.
            if (!FACTUCERT._FactuCertConfig._Activar || !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")))
                return;

            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada(null, null, null, false))
            {
                return;
            }

            // Continues only for a ticket whose series is certifiable and which is not yet
            // certified; any other document or series returns through the else branch.
            if (((_oForm is frmCobrosCaja || _oForm is frmCobrosCajaMultiples) && (_oCobrosCaja._Documento._TipoDocumento == eTipoDocumento.Ticket)) && !FACTUCERT.SerieNoCertificada(_oCobrosCaja._Documento._Letra))
            {
                IExtensionBase loExt = FunctionsFactuCert._ExtensionBaseDocumento(_oCobrosCaja._Documento);

                if (loExt is ExtensionAlbaranVenta && ((ExtensionAlbaranVenta)loExt)._IsTicketCERTIFICADO())
                    return;
            }
            else
                return;

            obveVanTPV loTicket = _oCobrosCaja._Documento;

            if (loTicket == null)
                return;

            // The rectification panel is added only for a numbered ticket whose series letter is
            // flagged as rectifying.
            if (AddDatosRectiEnCobrosCaja(loTicket))
            {
                _oUCDatosRecti = new gardenix.factucert.Visual.UserControls.DatosTicketRectificado();
                _oUCDatosRecti._Documento = loTicket;
                _oForm._AddonsAddCustomObject(_oUCDatosRecti);
            }

            bool rAddExentos = false;
            bool rAddNoSujetos = false;
            
            // The two flags start false and can only be raised by the call, so each panel is added
            // at most once per call.
            AddDatosExentosNoSujetosEnCobrosCaja(loTicket, ref rAddExentos, ref rAddNoSujetos);

            if (rAddExentos)
            {
                _oUCDatosExento = new gardenix.factucert.Visual.UserControls.DatosTicketExento();
                _oUCDatosExento._Documento = loTicket;
                _oForm._AddonsAddCustomObject(_oUCDatosExento);
            }
            if (rAddNoSujetos)
            {
                _oUCDatosNoSujeto = new gardenix.factucert.Visual.UserControls.DatosTicketNoSujeto();
                _oUCDatosNoSujeto._Documento = loTicket;
                _oForm._AddonsAddCustomObject(_oUCDatosNoSujeto);
            }
        }
        /// <summary>
        /// Builds a Letras from the ticket's series letter and returns its _Fact_Rect flag; it
        /// returns false for a null ticket or a blank _Numero.
        /// </summary>
        private bool AddDatosRectiEnCobrosCaja(obveVanTPV toDoc)
        {
            bool lAddDatos = false;

            if (toDoc != null && !String.IsNullOrWhiteSpace(toDoc._Numero))
            {
                Letras loLetra = new Letras(toDoc._Letra);
                lAddDatos = loLetra._Fact_Rect;
            }
            return lAddDatos;
        }
        /// <summary>
        /// The first pass looks at the distinct VAT codes of non-excluded lines: any code whose
        /// TipoIVA is flagged _IVA_Exento raises tlAddNoSujetos. The second pass looks at footer
        /// VAT rows whose iva_tan is 0: any such code that is not flagged _IVA_Exento raises
        /// tlAddExentos. For example, one footer row with iva_tan 0 and a code whose _IVA_Exento is
        /// false sets tlAddExentos to true.
        /// </summary>
        private void AddDatosExentosNoSujetosEnCobrosCaja(obveVanTPV toDoc, ref bool tlAddExentos, ref bool tlAddNoSujetos)
        {
            obveVanTPV loTicket;
            foreach (string tIVA in ObtenerTiposIVASParaNoSujetas())
            {
                TipoIVA loTipIva = new TipoIVA();
                loTipIva._Codigo = tIVA;

                // Once a flag is true, the guard stops later codes from setting it back to false.
                if (!tlAddNoSujetos)
                    tlAddNoSujetos = loTipIva._IVA_Exento;
            }
            loTicket = _oCobrosCaja._Documento;
            if (loTicket != null && loTicket._Pie._Iva != null)
            {
                foreach (DataRow loRow in loTicket._Pie._Iva.Rows)
                {
                    if(Convert.ToDecimal(loRow["iva_tan"])==0)
                    {
                        TipoIVA loTipIva = new TipoIVA();
                        loTipIva._Codigo = Convert.ToString(loRow["codigo"]);

                        if (!tlAddExentos)
                            tlAddExentos = !loTipIva._IVA_Exento;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the distinct VAT codes used on ticket lines whose code is not configured under
        /// "EXCLUI" in the excluded models; it returns an empty list when there is no document.
        /// </summary>
        private List<string> ObtenerTiposIVASParaNoSujetas()
        {
            List<string> listIVAS = new List<string>();

            if (this._oCobrosCaja._Documento == null)
                return listIVAS;
            obveVanTPV loTicket;
            loTicket = _oCobrosCaja._Documento;
            IExtensionBase loExt = FunctionsFactuCert._ExtensionBaseDocumento(_oCobrosCaja._Documento);

            // Casts the extension to ExtensionAlbaranVenta without a check, so the document's
            // extension is expected to be of that type.
            List<string> listaModelosExluidos = ((ExtensionAlbaranVenta)loExt).GetTiposExcluidos();
            if (loTicket != null && loTicket._Lineas != null)
            {
                // Lines are filtered per line, then reduced to their _TipoIva and de-duplicated;
                // two lines with the same code add it once.
                loTicket._Lineas.Where(lin => ((ExtensionAlbaranVenta)loExt)._TieneTipoIvaConfiguradoEnModelo(loTicket._Empresa, lin._TipoIva, "EXCLUI", listaModelosExluidos) == false).Select(f => f._TipoIva).Distinct().ToList().ForEach(i => listIVAS.Add(i));
            }
            return listIVAS;
        }
        private void EntregasCobros()
        {
        }

        /// <summary>
        /// Hooks certification only for the Entrega and Total collection types; for other types no
        /// handler is attached and none of the control fields is filled.
        /// </summary>
        private void CertificacionTicket()
        {
            MovCaja.TipoCobro tTipoCobro = _oCobrosCaja._Tipo;
            if (tTipoCobro == MovCaja.TipoCobro.Entrega || tTipoCobro == MovCaja.TipoCobro.Total)
            {
                Control tcAceptar = _FindControl("btDocAceptar1");
                if (tcAceptar != null)
                {
                    _oButtonAceptar = (ewbutton)tcAceptar;
                    _oButtonAceptar.OnClickInvalidate += ButtonAceptar_OnClickInvalidate;
                    _oButtonAceptar.OnClickAfter += ButtonAceptar_OnClickAfter;
                }

                // The payment-method box is hooked only when the global wl_cobdirecto is true;
                // otherwise only the accept button triggers certification.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cobdirecto")))
                {
                    tcAceptar = null;
                    tcAceptar = _FindControl("txtFormaCobro1");
                    if (tcAceptar != null)
                    {
                        _oTxtFormaCobro = (txtFormaCobro)tcAceptar;
                        _oTxtFormaCobro._Codigo_Cambiado_Before_Extended += TxtFormaCobro__Codigo_Cambiado_Before_Extended;
                        _oTxtFormaCobro._Codigo_Cambiado += TxtFormaCobro__Codigo_Cambiado;
                    }
                }

                tcAceptar = null;
                tcAceptar = _FindControl("TxtEntrega");
                if (tcAceptar != null)
                {
                    _oTxtEntrega = (txtImporte)tcAceptar;
                }

                tcAceptar = null;
                tcAceptar = _FindControl("TxtImporte");
                if (tcAceptar != null)
                {
                    _oTxtImporte = (txtImporte)tcAceptar;
                }
            }
        }
        /// <summary>
        /// Runs before the payment-method code changes and certifies without checking the current
        /// code, because it passes false for tlComprobarFormaCobro. The first firing, a read-only
        /// box and a blank candidate code are all skipped.
        /// </summary>
        private void TxtFormaCobro__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (_oTxtFormaCobro._ReadOnly)
                return;

            if (_lPrimeraVezBefore)
            {
                _lPrimeraVezBefore = false;
                return;
            }

            if (_oTxtFormaCobro != null && string.IsNullOrWhiteSpace(tcValorCandidato))
            {
                return;
            }

            if (_oTxtFormaCobro != null)
            {
                // The box is made read-only while certifying; since the handler returns at once
                // when the box is read-only, this stops the handler from running again during
                // certification. The result of CertificarTicket is written back to tlOk.
                _oTxtFormaCobro._ReadOnly = true;
            }

            tlOk = CertificarTicket(false);

            if (_oTxtFormaCobro != null)
            {
                _oTxtFormaCobro._ReadOnly = false;
            }
        }
        /// <summary>
        /// tlCancel is set to true when a certification is already running or when CertificarTicket
        /// returns false.
        /// </summary>
        private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            if (flagCertificandoTicket)
            {
                tlCancel = true;
                return;
            }

            flagCertificandoTicket = true;

            tlCancel = !CertificarTicket();

            flagCertificandoTicket = false;
        }
        /// <summary>
        /// tlError holds whether certification should go on, despite its name. The method returns
        /// true to let the accept or code change proceed and false to block it. An already
        /// certified ticket, a read-only ticket, a closed month or a missing payment method all
        /// return true without certifying.
        /// </summary>
        private bool CertificarTicket(bool tlComprobarFormaCobro = true)
        {
            bool tlError = false;
            string tcError = string.Empty;

            //parte log
            if (_oCobrosCaja._Documento != null)
            {
                // tcError collects a ", ticket serie X, numero N" suffix that is appended to every
                // log line; it stays empty when there is no document.
                tcError = tcError + ", ticket serie "+ _oCobrosCaja._Documento._Letra+", numero "+ _oCobrosCaja._Documento._Numero;
            }

            //fecha
            tlError = !FUNCTIONS._Comprovar_Mes_Cerrado(_oCobrosCaja._Fecha);
            // When _Comprovar_Mes_Cerrado returns true, tlError is false. The method then logs
            // this line, skips the payment-method check, logs the missing payment method as well
            // and returns true.
            if (!tlError)
            {
                DB.Escribir_En_Log_Analisis("CERTIFTICKET: fecha de ticket en mes cerrado" + tcError, DB.Modo_Analisis.Forzado);
            }

            // The payment method comes from the cached box, then from a box found by name, and
            // finally from the first detail line with a non-zero _Entrega.
            if (tlError && tlComprobarFormaCobro)
            {
                string tcFormaCobro = string.Empty;

                if (_oTxtFormaCobro != null)
                {
                    tcFormaCobro = _oTxtFormaCobro._Codigo;
                }
                else
                {
                    Control tcAceptar = null;
                    tcAceptar = _FindControl("txtFormaCobro1");
                    if (tcAceptar != null)
                    {
                        txtFormaCobro oTxtFormaCobro = (txtFormaCobro)tcAceptar;
                        tcFormaCobro = oTxtFormaCobro._Codigo;
                    }
                    else
                    {
                        foreach (MovCajaLinea loLinea in _oCobrosCaja._lisDetalleMov)
                        {
                            if (loLinea._Entrega != 0)
                            {
                                tcFormaCobro = loLinea._Forma_Cob;
                                break;
                            }
                        }
                    }
                }

                tlError = !(string.IsNullOrWhiteSpace(tcFormaCobro));
            }

            // Returning true here lets the accept go ahead without any certification.
            if (!tlError)
            {
                DB.Escribir_En_Log_Analisis("CERTIFTICKET: no se ha detectado forma de cobro al intentar certificar ticket" + tcError, DB.Modo_Analisis.Forzado);
                return true;
            }

            Control tcControl;
            tcControl = null;
            tcControl = _FindControl("TxtEntrega");
            if (tcControl != null)
            {
                _oTxtEntrega = (txtImporte)tcControl;

                // A zero amount asks whether to delete the collection, with No as the default;
                // answering No blocks the accept, while Yes goes on with certification.
                if (_oTxtEntrega.Value.Equals(0m) && FUNCTIONS._MessageBox("El importe cobrado es 0." + Environment.NewLine + Environment.NewLine + "¿ Desea borrar el cobro ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
                {
                    DB.Escribir_En_Log_Analisis("CERTIFTICKET: importe cobrado es 0, se cancela certificación" + tcError, DB.Modo_Analisis.Forzado);
                    return false;
                }
            }

            //borrar ticket certificado, estando en cobros generales o cobros de caja
            if (tlError && _oCobrosCaja._Documento != null)
            {
                IExtensionBase loExt = FunctionsFactuCert._ExtensionBaseDocumento(_oCobrosCaja._Documento);

                // Blocks deleting the whole collection, meaning an _Entrega of 0, on a ticket that
                // has an invoice number, a certifiable series and a certified state.
                if (!string.IsNullOrWhiteSpace(_oCobrosCaja._Documento._Cabecera._Factura) && _oCobrosCaja._Entrega == 0 && !FACTUCERT.SerieNoCertificada(_oCobrosCaja._Documento._Letra) && loExt != null && ((ExtensionAlbaranVenta)loExt)._IsTicketCERTIFICADO())
                {
                    FUNCTIONS._MessageBox("No es posible borrar el cobro totalmente en un ticket certificado.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    DB.Escribir_En_Log_Analisis("CERTIFTICKET: se ha intentado borrar el cobro en un ticket certificado" + tcError, DB.Modo_Analisis.Forzado);
                    return false;
                }

                if (_oCobrosCaja._Documento._Solo_Lectura)
                {
                    DB.Escribir_En_Log_Analisis("CERTIFTICKET: ticket de solo lectura" + tcError, DB.Modo_Analisis.Forzado);
                    return true;
                }

                if (loExt != null)
                {
                    // For a non-certifiable series, the result of _RevisarTicketVeriFactu becomes
                    // the return value, and no certification is attempted.
                    if (FACTUCERT.SerieNoCertificada(_oCobrosCaja._Documento._Letra))
                    {
                        tlError = ((ExtensionAlbaranVenta)loExt)._RevisarTicketVeriFactu();
                        DB.Escribir_En_Log_Analisis("CERTIFTICKET: se ha entrado a certificarticket en un ticket con serie no certificable"+tcError, DB.Modo_Analisis.Forzado);
                    }
                    else
                    {
                        // Certification goes through these checks in order, and the first one that
                        // fails ends the method: already certified, which returns true, then
                        // rectification data, tickets with only suplidos, a finished TryBuy series
                        // and the automatic series change, each of which returns false.
                        if (((ExtensionAlbaranVenta)loExt)._IsTicketCERTIFICADO())
                        {
                            DB.Escribir_En_Log_Analisis("CERTIFTICKET: ticket ya certificado" + tcError, DB.Modo_Analisis.Forzado);
                            return true;
                        }
                        
                        if (!ComprobarDatosRectificacion())
                        {
                            DB.Escribir_En_Log_Analisis("CERTIFTICKET: ticket con datos rectificativos incorrectos" + tcError, DB.Modo_Analisis.Forzado);
                            return false;
                        }

                        if (EsTicketSoloSuplidos())
                        {
                            DB.Escribir_En_Log_Analisis("CERTIFTICKET: ticket con solo suplidos" + tcError, DB.Modo_Analisis.Forzado);
                            return false;
                        }

                        if (FACTUCERT._SerieCertificadaTryBuyFinalizado(_oCobrosCaja._Documento._Letra))
                        {
                            DB.Escribir_En_Log_Analisis("CERTIFTICKET: ticket con serie certificada TryBuy finalizado" + tcError, DB.Modo_Analisis.Forzado);
                            return false;
                        }

                        // The flag is passed by reference set to true and is read back after the
                        // call; if _CambioAutomatico leaves it false, certification stops.
                        bool lnTraspasoSerie = true;
                        FACTUCERT._ComprobarCambioAutomatico = true;
                        FACTUCERT._Get_Objeto_Modulo()._CambioAutomatico(ref lnTraspasoSerie);
                        if (!lnTraspasoSerie)
                        {
                            DB.Escribir_En_Log_Analisis("CERTIFTICKET: cambio automático devuelve false" + tcError, DB.Modo_Analisis.Forzado);
                            return false;
                        }

                        // The three panels are passed even when null; on failure any message from
                        // the extension is shown as an error and logged, and the accept is
                        // blocked.
                        if (!((ExtensionAlbaranVenta)loExt)._CertificarTicket(_oUCDatosExento, _oUCDatosNoSujeto, _oUCDatosRecti))
                        {
                            if (!(string.IsNullOrWhiteSpace(loExt._MensajeError)))
                            {
                                FUNCTIONS._MessageBox(loExt._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                            }
                            DB.Escribir_En_Log_Analisis("CERTIFTICKET: fallo en llamada a _CertificarTicket(), error: "+ loExt._MensajeError + tcError, DB.Modo_Analisis.Forzado);
                            return false;
                        }

                        //se asigna el numero factura para que se muestre en cobros caja
                        _oCobrosCaja._Numero = _oCobrosCaja._Documento._Numero;
                    }

                    // Any message left on the extension is shown as a warning after either branch;
                    // it does not change the result.
                    if (!String.IsNullOrWhiteSpace(loExt._MensajeError))
                    {
                        FUNCTIONS._MessageBox(loExt._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }
                }
            }

            return tlError;
        }

        /// <summary>
        /// Returns true when no rectification panel was added; otherwise returns the panel's _Valid
        /// result and shows its error message when the data is invalid and the message is not
        /// blank.
        /// </summary>
        private bool ComprobarDatosRectificacion()
        {
            bool ok = true;
            if (_oUCDatosRecti != null)
            {
                ok = _oUCDatosRecti._Valid();

                if (!ok && !string.IsNullOrWhiteSpace(_oUCDatosRecti.ErrorMessage))
                {
                    FUNCTIONS._MessageBox(_oUCDatosRecti.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
            }
            return ok;
        }

        /// <summary>
        /// Shows tcError and returns false when both amount boxes exist and the amount delivered is
        /// below the amount due; for example, 50 delivered against 80 due returns false. With
        /// either box missing it returns true.
        /// </summary>
        private bool ComprobarCobroTotal(string tcError)
        {
            if (_oTxtEntrega != null && _oTxtImporte != null && _oTxtEntrega.Value < _oTxtImporte.Value)
            {
                FUNCTIONS._MessageBox(tcError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            return true;
        }

        private bool EsTicketSoloSuplidos()
        {
            if (_oCobrosCaja._Documento == null)
                return false;

            obveVanTPV loTicket = (obveVanTPV)_oCobrosCaja._Documento;
            if (loTicket._TipoDocumento == eTipoDocumento.Ticket)
            {
                // Only lines with a non-blank VAT type are counted; lines without a VAT type count
                // toward neither total.
                int liTotalLineasNoSuplidas = loTicket._Lineas.Where<obveVanLinTPV>(lin => !string.IsNullOrWhiteSpace(lin._TipoIva) && lin._Suplido == false).Count();
                int liTotalLineasSuplidas = loTicket._Lineas.Where<obveVanLinTPV>(lin => !string.IsNullOrWhiteSpace(lin._TipoIva) && lin._Suplido == true).Count();

                // For example, two suplido lines and no other typed lines show the error and
                // return true, which makes CertificarTicket block the accept.
                if (liTotalLineasSuplidas > 0 && liTotalLineasNoSuplidas == 0)
                {
                    FUNCTIONS._MessageBox("No se puede certificar ticket en un ticket que todas las lineas son suplidos.", "Certificar ticket", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return true;
                }
            }

            return false;
        }

        private void ButtonAceptar_OnClickAfter(object sender, EventArgs e)
        {
            CertificarTicketAfter();
        }
        /// <summary>
        /// Runs after the payment-method code changes; it skips its first firing and a blank code
        /// before calling CertificarTicketAfter.
        /// </summary>
        private void TxtFormaCobro__Codigo_Cambiado()
        {
            if (_lPrimeraVezAfter)
            {
                _lPrimeraVezAfter = false;
                return;
            }

            if (_oTxtFormaCobro != null && string.IsNullOrWhiteSpace(_oTxtFormaCobro._Codigo))
            {
                return;
            }

            CertificarTicketAfter();
        }
        private bool CertificarTicketAfter()
        {
            return true;
        }
        /// <summary>
        /// Each unsubscription is guarded by a null check, because the controls are only found when
        /// CertificacionTicket ran and found them by name.
        /// </summary>
        private void LiberarMemoria()
        {
            if (_oButtonAceptar != null)
            {
                _oButtonAceptar.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(ButtonAceptar_OnClickInvalidate);
                _oButtonAceptar.OnClickAfter -= ButtonAceptar_OnClickAfter;
            }

            if (_oTxtFormaCobro != null)
            {
                _oTxtFormaCobro._Codigo_Cambiado_Before_Extended -= TxtFormaCobro__Codigo_Cambiado_Before_Extended;
                _oTxtFormaCobro._Codigo_Cambiado -= TxtFormaCobro__Codigo_Cambiado;
            }
        }
        #endregion

        
        /// <summary>
        /// For a Transformar or Total collection with a document, shows the notice, marks the host
        /// form read-only and closes it; for other types it does nothing.
        /// </summary>
        public void _EntregasDocumentosVenta()
        {
            object obj = _oCobrosCaja._Documento;
            if (obj != null && ((_oCobrosCaja._Tipo == MovCaja.TipoCobro.Transformar || _oCobrosCaja._Tipo == MovCaja.TipoCobro.Total)))
            {
                FUNCTIONS._MessageBox("Opción no disponible cuando se tiene activo el sistema de certificación TicketBAI, solamente se podrán realizar cobros de facturas o tickets, en el caso de tickets solamente se podrá cobrar el importe total del ticket.", _oForm._ObtenerText(false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
               
                Form obj2 = (Form)_oForm;

                _oForm._ReadOnly = true;
                obj2.Close();
            }
        }
    }
}
