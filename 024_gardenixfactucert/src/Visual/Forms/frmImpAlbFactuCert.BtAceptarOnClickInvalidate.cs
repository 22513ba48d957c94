/*
 * Handles the accept click on a form that wraps another print form, deciding through the ref flag
 * tlCancel and the field _lSalidaConAceptar whether the form may close. It takes the document from
 * the wrapped form and checks it. Delivery notes get only a certification date check. Sales
 * invoices with repeat or posting ticked are validated, take the extra invoice data entered in the
 * posting and corrective tabs, and are saved. An accounting entry generator built for the invoice
 * then drives the series, date and pre-certification checks. When the VeriFactu certification
 * system is active, the document's FACTUCERT addon data is saved last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime;
using System.Data.SqlClient;
using System.Linq.Expressions;

using brinoria.db;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.functions;
using brinoria.objetos;
using brinoria.contabilidad;

using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Negocio.Enums;

using System.Data.Common;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmImpAlbFactuCert : frmBaseFactuCert
    {
        private void btAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            string lcMensajeEjercicio = null;

            // If any of these controls is null, every check is skipped and the form closes unless
            // the caller already set tlCancel.
            if (_btAceptar != null && _ewCkRepetir != null && _chContabilizarFactura != null && _ewTabImpr != null && _dtFechaFactura != null)
            {
                if (_oFechaOperacion != null)
                {
                    // The operation date's Tag is cleared before any check, so a cancelled click
                    // does not leave an old value behind.
                    _oFechaOperacion.Tag = null;
                }

                frmImpAlb vImpAlb = (frmImpAlb)_oForm;
                dynamic loDocumento = vImpAlb._GetDocumento;

                EventosDocumento(loDocumento);

                // Delivery notes that fail the certification date check cancel here; those that
                // pass fall through and close at the next test.
                if (loDocumento != null && loDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta && !ValidarCertificacionAlbaranFecha(loDocumento))
                {
                    tlCancel = true;
                    return;
                }

                // Null documents and every type other than a sales invoice close the form with no
                // further checks.
                if (loDocumento == null || loDocumento._TipoDocumento != eTipoDocumento.FacturaVenta)
                {
                    _lSalidaConAceptar = true;
                    return;
                }

                // An invoice that is neither repeated nor posted needs no validation and closes at
                // once.
                if (!_ewCkRepetir.Checked && !_chContabilizarFactura.Checked)
                {
                    _lSalidaConAceptar = true;
                    return;
                }

                if (!vImpAlb._Validaciones(false, false))
                {
                    tlCancel = true;
                    return;
                }

                // These tab flags decide which data is copied into the document; if neither is
                // set, the block that saves the invoice and runs the certification checks is
                // skipped.
                bool lContabilizarConDescuentos = ValidTabPage("ewTabDatosContabilizacion");
                bool lDatosRectificativa = ValidTabPage("ewTabDatosRectificativas");
                bool lGenerarSiiTercero = _chkGeneralTercero.Checked;

                dynamic oDatosFacturaContabilizacionImp = _FindControl("datosFacturaContabilizacionImp");

                if (oDatosFacturaContabilizacionImp != null)
                {
                    // Posting with the data tab while marking the invoice as issued by the
                    // recipient is refused for a cash customer.
                    if (lContabilizarConDescuentos && loDocumento._Cabecera._oCliente._ClienteContado && oDatosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._SIITercero)
                    {
                        FUNCTIONS._MessageBox("Imposible contabilizar la factura." + Environment.NewLine + "Ha seleccionado la opción de Factura emitida por destinatario y el cliente es un cliente de contado." + Environment.NewLine + "El cliente ha de ser un cliente que no tenga la marca de cliente de contado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        tlCancel = true;
                        return;
                    }

                    // The same recipient-issued mark is refused when the corrective reason chosen
                    // in the corrective tab is R5.
                    if (lDatosRectificativa && ((dynamic)_oDatosFacturaRectificativaImp)._DatosRectificativa._SIIMotivo == "R5" && oDatosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._SIITercero)
                    {
                        FUNCTIONS._MessageBox("Imposible contabilizar la factura." + Environment.NewLine + "Ha seleccionado la opción de Factura emitida por destinatario y el motivo de rectificación es: R5: Rectificativa de factura simplificadas." + Environment.NewLine + "El motivo de la rectificación ha de ser distinto a R5: Rectificativa de factura simplificadas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        tlCancel = true;
                        return;
                    }

                    if (lContabilizarConDescuentos)
                    {
                        // The tab's additional data is cloned into the document before saving, and
                        // its discount is also copied into the header.
                        loDocumento._DatosAdicionalesFactura._Clonar(oDatosFacturaContabilizacionImp._DatosAdicionalesFactura);
                        loDocumento._Cabecera._DescFac = oDatosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._DescFac;
                    }

                    if (lDatosRectificativa)
                    {
                        loDocumento._DatosAdicionalesFactura._DatosRectificativa._Clonar(((dynamic)_oDatosFacturaRectificativaImp)._DatosRectificativa);
                    }

                    if (lContabilizarConDescuentos || lDatosRectificativa)
                    {
                        if (loDocumento._DatosAdicionalesFactura != null && loDocumento._DatosAdicionalesFactura._DatosGenerales != null && _oFechaOperacion != null && _oFechaOperacion.Value != null)
                        {
                            // The operation date is copied only when the document has additional
                            // data and the control holds a value; otherwise the stored date stays.
                            loDocumento._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = _oFechaOperacion.Value;
                        }

                        if (lGenerarSiiTercero)
                        {
                            // The recipient flag and _TBTercero are set on both the document and
                            // the tab's data, so the two copies agree.
                            loDocumento._DatosAdicionalesFactura._DatosGenerales._SIITercero = true;
                            loDocumento._DatosAdicionalesFactura._DatosGenerales._TBTercero = 2;
                            oDatosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._TBTercero = 2;
                        }

                        // The additional data is saved before the generator is built, so the
                        // checks below work on the stored values.
                        loDocumento._DatosAdicionalesFactura._Save();

                        brinoria.interficies.IAsientosFacturasGenerador iAsientosFacturasGenerador = new brinoria.contabilidad.AsientosFacturasVentaGenerador();
                        // The generator takes its date from the invoice date control, not from the
                        // document, so the checks use the date on screen.
                        iAsientosFacturasGenerador._Fecha_Factura = _dtFechaFactura.Value;

                        PopulateAlbaranes(ref iAsientosFacturasGenerador, (obveVanFRA)loDocumento);

                        // The series is the first two characters of the invoice number, taken only
                        // when the trimmed number is longer than two characters. "FA0012" gives
                        // "FA"; "FA" gives an empty series, and the series checks are skipped.
                        string cSerieViejo = (loDocumento._Cabecera._Factura.Trim().Length > 2) ? loDocumento._Cabecera._Factura.Substring(0, 2) : "";

                        if (!string.IsNullOrWhiteSpace(cSerieViejo))
                        {
                            bool bIsSerieContable = !FACTUCERT.SerieNoCertificada(cSerieViejo);
                            bool bSerieCertificadaFacturaAnteriorAlta = FACTUCERT.SerieCertificadaFacturaAnteriorAlta(cSerieViejo, _dtFechaFactura.Value);

                            ExtensionFacturaVenta oExtensionFDV = FunctionsFactuCert._ExtensionBaseDocumento(loDocumento) as ExtensionFacturaVenta;
                            // A document made before the certified billing start date cannot have
                            // its date moved to that date or later. The message is shown, both
                            // date controls go back to the document's first date, and the
                            // extension's date is reset without a message.
                            if (oExtensionFDV != null && oExtensionFDV._ValidaCambioFechaDocumentoAnteriorActivacion(_dtFechaFactura.Value))
                            {
                                FUNCTIONS._MessageBox("Documento generado con anterioridad a la fecha de alta de la facturación certificada: " + FACTUCERT._FactuCertConfig._Fec_Alta.ToShortDateString() + "." + Environment.NewLine + Environment.NewLine + "Imposible cambiar la fecha a una fecha igual o posterior a dicha fecha.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");

                                if (_oFechaOperacion != null)
                                {
                                    _oFechaOperacion.Value = oExtensionFDV._FechaFacturaInicial;
                                }

                                if (_dtFechaFactura != null)
                                {
                                    _dtFechaFactura.Value = oExtensionFDV._FechaFacturaInicial;
                                }

                                oExtensionFDV._ActualizarFechaSinMensaje(oExtensionFDV._FechaFacturaInicial);

                                // No return here. Cancelling still lets the generator be cleared
                                // and skips the addon save below, and the form stays open.
                                tlCancel = true;
                            }
                            else
                            {
                                // The checks run in order: certification date, then fiscal year,
                                // then pre-certification incidents. They apply only to series that
                                // are not marked as uncertified.
                                if (bIsSerieContable && !ValidarCertificacionFacturaFecha(loDocumento))
                                {
                                    tlCancel = true;
                                    return;
                                }

                                // A date outside the fiscal year cancels. The out message is
                                // filled by the call and not used here.
                                if (bIsSerieContable && brinoria.functions.FUNCTIONS._Fecha_FueraEjercicio(_dtFechaFactura.Value, true, true, 1, out lcMensajeEjercicio))
                                {
                                    tlCancel = true;
                                    return;
                                }

                                // Incident validation runs only when the series is not certified
                                // for invoices from before the start date. It uses the generator
                                // and the authorisation mode read from the FACTUCERT addon.
                                if (bIsSerieContable && !bSerieCertificadaFacturaAnteriorAlta)
                                {
                                    string cModAutoriz = ((DatosAdicionalesFacturarAlbaran)((ExtensionFacturaVenta)loDocumento._Addons["FACTUCERT"])._DatosAdicionales)._ModAutoriz;

                                    List<IValidacionFacturaCertificada> lIncidencias = FunctionsFactuCert._ValidarBeforeCertificacionFactura(iAsientosFacturasGenerador, loDocumento._Cabecera._Factura, cModAutoriz);

                                    string lTxtMsgMotivoSalida = string.Empty;
                                    // If the incident message box reports failure, the click is
                                    // cancelled. No early return is needed, because tlCancel
                                    // blocks the later steps.
                                    if (!FunctionsFactuCert._MessageboxBeforeIncidenciasErrores(lIncidencias, ref lTxtMsgMotivoSalida, TipoOrigenProcesoFacturacion.FacturaDirecta))
                                    {
                                        tlCancel = true;
                                    }
                                }
                            }
                        }

                        // The generator is only needed for the checks above and is dropped here.
                        iAsientosFacturasGenerador = null;
                    }

                    if (!tlCancel)
                    {
                        bool lUsaSistemaCertificacionVeriFactu = ((FACTUCERT._FactuCertConfig != null) && (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu));

                        // Without VeriFactu, or with it configured but inactive, the method
                        // returns here, before _lSalidaConAceptar is set at the end.
                        if (!lUsaSistemaCertificacionVeriFactu || (lUsaSistemaCertificacionVeriFactu && FACTUCERT._FactuCertConfig._Activar == false))
                        {
                            return;
                        }

                        // The addon data is saved under the document's company and a key built
                        // from its letter followed by its number.
                        loDocumento._Addons["FACTUCERT"]._DatosAdicionales._Save(loDocumento._Empresa, loDocumento._Letra + loDocumento._Numero);
                    }
                }
            }

            // Every path that reaches here without cancelling marks the form as closed through
            // accept.
            if (!tlCancel)
            {
                _lSalidaConAceptar = true;
            }
        }
    }
}
