/*
 * Keeps the print dialog's checkboxes and combos consistent with each other, and saves the user's
 * last printer and destination choices. _SaveLastUserAction works out a report file name, either
 * from a new ticket print object or from the document's own print object. It then stores that name
 * with the printer and destination folder on the current user, by template when _lSage50 is set.
 * The checkbox handlers chain into each other: checking grouped printing clears header printing
 * and reapplies the grouping combo's rules, which enable or disable the series, lots and ordering
 * controls. chImprimirFactura_CheckedChanged recomputes which output controls are usable and ends
 * by reconfiguring the invoicing buttons.
 */
using System;
using System.IO;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.usuario;
using System.Data;
using brinoria.docsven.Clases;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        /// <summary>
        /// Nothing is saved while the till is active or when a PDF/email target is set. With
        /// _lSage50 set but no template code chosen, nothing is saved either; with a template code,
        /// the template-based save runs and the method returns.
        /// </summary>
        protected void _SaveLastUserAction()
        {   
            // The copy count stays zero in both save calls below.
            short sCopias = 0;
            string cDestino = string.Empty;
            string cImpresora = string.Empty;

            Usuario oUsuario = Usuario._This;

            //Asignar el destino como path por defecto, fichero recibido por parametros
            if (!_CajaActiva && string.IsNullOrEmpty(_cPDF_Email))
            {
                string sFichero;
                // Type 2 builds a separate ticket print object, so the file name reflects ticket
                // format, language and template without touching the document's print settings.
                if (_nTipoImpresion == 2) //Tickets
                {
                    DocPrintVentaFRA oDocPrintVentaFRA = new DocPrintVentaFRA { _Idioma = GetCodigoIdioma(), 
                                                                                _FormatoTiket = chFormatoTicket.Checked, //Si se trata de un ticket contará el número de vueltas según el idioma
                                                                                _Template = this._lSage50 ? printTemplateSelector._Codigo : string.Empty };
                    sFichero = oDocPrintVentaFRA._GetReportFileName();
                }
                else
                {
                    // For other types the document's own print object is updated with the current
                    // report type, language and template before its file name is read, so these
                    // values remain set on _Documento._DocPrint afterwards.
                    _Documento._DocPrint._Tipo_Report = cmbTipoImpresion.SelectedIndex;
                    _Documento._DocPrint._Idioma = GetCodigoIdioma();
                    _Documento._DocPrint._Template = this._lSage50 ? printTemplateSelector._Codigo : string.Empty;
                    sFichero = _Documento._DocPrint._GetReportFileName();
                }

                // A blank report file name means there is nothing to key the saved settings on, so
                // nothing is stored.
                if (!String.IsNullOrWhiteSpace(sFichero))
                {
                    if (string.IsNullOrEmpty(_DestinoFichero) == false && !String.IsNullOrWhiteSpace(_DestinoFichero))
                    {
                        // Only the folder of the destination file is kept; for a destination of
                        // out\alb.pdf the saved destination is out.
                        FileInfo fiFichero = new FileInfo(this._DestinoFichero);
                        cDestino = fiFichero.DirectoryName;
                    }

                    cImpresora = txtImpresora1._Codigo;
                    // Without a printer code nothing is saved, even when a destination folder was
                    // found.
                    if (!string.IsNullOrWhiteSpace(cImpresora))
                    {
                        if (this._lSage50)
                        {
                            if (!string.IsNullOrEmpty(printTemplateSelector._Codigo))
                            {
                                oUsuario.SageReportSaveByTemplate(Convert.ToInt32(printTemplateSelector._TiposReport), sFichero, sCopias, cDestino, cImpresora, printTemplateSelector._CodigoIdioma, Convert.ToInt32(printTemplateSelector._Codigo));
                                return;
                            }
                        }
                        else
                            oUsuario.SageReportSave(sFichero, sCopias, cDestino, cImpresora);
                    }
                }
            }
        }

        private void chValorado_CheckedChanged(object sender, EventArgs e)
        {
            // This handler and the next keep VAT breakdown from being on without valued printing.
            // Setting Checked raises the other handler, but each guard stops the chain after one
            // step.
            if (!chValorado.Checked)
                chDesglosarIva.Checked = false;
        }

        private void chDesglosarIva_CheckedChanged(object sender, EventArgs e)
        {
            if (chDesglosarIva.Checked && !chValorado.Checked)
                chValorado.Checked = true;
        }

        private void ChRectificativa_CheckedChanged(object sender, EventArgs e)
        {
            ConfigurarTabRectificativa(chRectificativa.Checked);
        }

        private void chImprimirAgrupado_CheckedChanged(object sender, EventArgs e)
        {
            // The grouping mode combo is only usable while grouped printing is checked.
            cmbImprimirAgrupado.Enabled = chImprimirAgrupado.Checked;

            if (chImprimirAgrupado.Checked)
            {
                // Grouped and header printing exclude each other; clearing the header box fires
                // its handler, which then does nothing.
                chImprimirCabecera.Checked = false;
                // Called directly so the selected grouping mode's rules apply at once, since
                // ticking the box does not raise the combo's selection event.
                cmbImprimirAgrupado_SelectedIndexChanged(sender,e);
            }
            else
            {
                // Unchecking grouping re-enables the series, lots and ordering controls that a
                // grouping mode may have disabled.
                chImprimirSeriesFac.Enabled = true;
                chImprimirLotesFac.Enabled = true;
                cmbOrdenar.Enabled = true;
            }
            
        }

        private void chImprimirCabecera_CheckedChanged(object sender, EventArgs e)
        {
            if (chImprimirCabecera.Checked)
                chImprimirAgrupado.Checked = false;
        }

        private void chPresentaPrevis_CheckedChanged(object sender, EventArgs e)
        {
            //Tendremos que seleccionar la de presentar el efecto en la previsión de servicios y quitar la de contabilizar el cobro.
            
            if (chPresentaPrevis.Checked)
            {

                // If ContabilizarFacturaMarcado, given the checkbox caption, returns false, the
                // box is reverted; that change re-enters this handler but skips the checked
                // branch.
                if (!ContabilizarFacturaMarcado(chPresentaPrevis.Text.Trim()))
                {
                    chPresentaPrevis.Checked = false;
                    return;
                }
                else
                {
                    // Presenting in the forecast and posting the collection exclude each other,
                    // enforced here only when this box is checked.
                    chContabilizarCobro.Checked = false;
                }
            }
        }

        private void chImprimirFactura_CheckedChanged(object sender, EventArgs e)
        {
            bool lImprimirFactura = chImprimirFactura.Checked;
            bool lAgruparPlantilla = false;
            bool lImprimirCabeceras = false;

            // The invoice checkbox only governs the controls when the print type index is 2; for
            // any other type they stay enabled.
            if (cmbTipoImpresion.SelectedIndex != 2)
                lImprimirFactura = true;

            chFormatoTicket.Enabled = lImprimirFactura;
            chImprimirCabecera.Enabled = lImprimirFactura;
            chImprimirAgrupado.Enabled = lImprimirFactura;
            cmbImprimirAgrupado.Enabled = lImprimirFactura && chImprimirAgrupado.Checked;
            ewCkImprimirMarcaCopia.Enabled = lImprimirFactura;
            // The copy mark can only stay checked while its control is enabled.
            ewCkImprimirMarcaCopia.Checked = ewCkImprimirMarcaCopia.Checked && lImprimirFactura;

            if (cmbImprimirAgrupado.SelectedIndex >= 0 && chImprimirAgrupado.Checked)
            {
                var oDataRow = (DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex];
                // The first column of the selected grouping row decides: 2 disables series and
                // lots, 0 resets and governs ordering below.
                lAgruparPlantilla = Convert.ToInt32(oDataRow[0]) == 2;
                lImprimirCabeceras = Convert.ToInt32(oDataRow[0]) == 0;
            }
            chImprimirSeriesFac.Enabled = lImprimirFactura && !lAgruparPlantilla;
            chImprimirLotesFac.Enabled = lImprimirFactura && !lAgruparPlantilla;

            // For print type 2, email and export need the invoice box checked and ticket format
            // off; otherwise they follow lImprimirFactura.
            btEmail.Enabled = btExportar.Enabled = cmbTipoImpresion.SelectedIndex == 2 ? chImprimirFactura.Checked && !chFormatoTicket.Checked : lImprimirFactura;
            btVistaPreliminar.Enabled = lImprimirFactura;
            txtIdioma._ReadOnly = !lImprimirFactura;
            nudCopias.Enabled = lImprimirFactura;

            // Even values of _oCargaTipoDocumento unlock the printer field; odd values leave its
            // state as it was.
            if (Convert.ToInt32(_oCargaTipoDocumento) % 2 == 0)
            {
                txtImpresora1.Enabled = true;
                txtImpresora1._ReadOnly = false;
            }

            if (_nTipoReportDocPrint == (int)DocPrintVenta.TipoImpresionReport.Factura)
            {
                if (lImprimirCabeceras)
                {
                    // With value 0 selected, ordering is reset to its first entry.
                    if (cmbOrdenar.SelectedIndex > 0)
                        cmbOrdenar.SelectedIndex = 0;
                    cmbOrdenar.Enabled = lImprimirFactura;
                }
                else
                    cmbOrdenar.Enabled = !chImprimirAgrupado.Checked;
            }
            else
                CargarValorCmbOrdenacion();


            _Configurar_Botones_Facturar();
        }

        private void chFormatoTicket_CheckedChanged(object sender, EventArgs e)
        {
            _EstableceFormatoTicket();
        }

        private void _EstableceFormatoTicket()
        {
            btEmail.Enabled = btExportar.Enabled = !chFormatoTicket.Checked;
            // Switching ticket format changes the template selector's report type, then the user's
            // last choices for that type are reloaded.
            printTemplateSelector._TiposReport = chFormatoTicket.Checked ? Convert.ToInt32(TiposReport.Ticket) : Convert.ToInt32(TiposReport.Factuven);

            _LoadLastUserAction(false, false);
        }

        private void cmbImprimirAgrupado_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection the controls keep their current state.
            if (cmbImprimirAgrupado.SelectedIndex < 0)
                return;

            int nValueSelected = Convert.ToInt32(((DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex])[0]);

            switch (nValueSelected)
            {
                case (int)eTipoAgrupadoVentasImprimir.Sin_agrupar:
                    chImprimirSeriesFac.Enabled = true;
                    chImprimirLotesFac.Enabled = true; ;
                    cmbOrdenar.Enabled = true;
                    break;

                case (int)eTipoAgrupadoVentasImprimir.Agrupado:
                    chImprimirSeriesFac.Enabled = true;
                    chImprimirLotesFac.Enabled = true; ;
                    chImprimirCabecera.Checked = false;
                    // For invoices, grouping forces ordering back to its first entry and locks it.
                    if (_nTipoReportDocPrint == (int)DocPrintVenta.TipoImpresionReport.Factura || _Documento._TipoDocumento == eTipoDocumento.Factura)
                    {
                        if (cmbOrdenar.SelectedIndex > 0)
                            cmbOrdenar.SelectedIndex = 0;
                        cmbOrdenar.Enabled = false;
                    }
                    break;

                case (int)eTipoAgrupadoVentasImprimir.Agrupado_Plantilla:
                    // Grouping by template clears and disables series and lots.
                    chImprimirSeriesFac.Enabled = false;
                    chImprimirSeriesFac.Checked = false;
                    chImprimirLotesFac.Enabled = false;
                    chImprimirLotesFac.Checked = false;
                    if (_nTipoReportDocPrint == (int)DocPrintVenta.TipoImpresionReport.Factura || _Documento._TipoDocumento == eTipoDocumento.Factura)
                    {
                        if (cmbOrdenar.SelectedIndex > 0)
                            cmbOrdenar.SelectedIndex = 0;
                        // Here ordering is reset, but stays usable only while grouped printing is
                        // checked.
                        cmbOrdenar.Enabled = chImprimirAgrupado.Checked;
                    }
                        break;
            }

        }
    }
}
