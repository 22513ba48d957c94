/*
 * Sets up the print dialog for one of three print kinds: 0 for a sales delivery note, 1 for a
 * sales ticket and 2 for a sales invoice. A first switch sets the title, copy count and report
 * type for the chosen kind. Option checkboxes are then shown or hidden from the company, user and
 * document settings. For invoices, a default series is worked out. A second switch then shows the
 * matching layout panel before the kind is stored and the dependent handlers and resize run.
 */
using brinoria.docsven.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.reports;
using CallaBex.ERP.SEPA;
using System;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class frmImpAlb : brinoria.formul.Forms.FormPrintDialog
    {
        private void _Ajustes_Tipo_Impresion(int tnTipoImpresion)
        {
            // Stops here in the designer, because the steps below read global variables and the
            // loaded document.
            if (DesignMode) return;

            int nTipoImpresionAnterior = tnTipoImpresion;
            // Both layout panels start hidden and the second switch shows only one. A value
            // outside 0 to 2 therefore leaves both hidden, although the shared steps still run.
            tlpAlbaran.Visible = false;
            tlpFactura.Visible = false;
            switch (tnTipoImpresion)
            {
                #region Caso Albaran de venta

                case 0: //Albaran de venta
                    ewCkImprimirMarcaCopia.Visible = false;
                    ewPanelDatosFacturacion._Titulo = "Datos impresión";
                    Text = "Impresión albarán";
                    lblRepeticion.Visible = false;
                    // Delivery notes use the stored delivery note copy count.
                    nudCopias.Value = _nCopiasAlbaran;
                    printTemplateSelector._TiposReport = (int)enumerations.TiposReport.Albaven;
                    break;

                #endregion Caso Albaran de venta

                #region Caso ticket de venta

                case 1: //Ticket de venta
                    ewCkImprimirMarcaCopia.Visible = false;
                    ewPanelDatosFacturacion._Titulo = "Datos impresión";

                    lblRepeticion.Visible = false;
                    // Tickets reuse the delivery note copy count and differ only in report type
                    // and window texts.
                    nudCopias.Value = _nCopiasAlbaran;
                    printTemplateSelector._TiposReport = (int)enumerations.TiposReport.Ticket;
                    break;

                #endregion Caso ticket de venta

                #region Caso Factura de ventas

                case 2: //Factura de ventas
                    ewCkImprimirMarcaCopia.Visible = true;
                    //Si es una factura de compra especial mostramos el nombre de Tipo de impresión.
                    ewPanelDatosFacturacion._Titulo = (_Documento is obveVanFraAutoFactura) ? "Tipo de impresión" : _Documento is obveVanFRA ? "Factura" : "Datos facturación";
                    ewTabDatosFacturacion.Text = _Documento is obveVanFRA ? "Datos factura" : "Datos facturación";
                    lblRepeticion.Visible = !string.IsNullOrWhiteSpace(_cFactura);
                    // Invoice copies add the two invoice counts, so 1 and 2 give 3 copies.
                    nudCopias.Value = _nCopiasFactura + _nCopiasFacturaCli;

                    chFacturaElectronicaDoc.Visible = EW_GLOBAL._Empresa._EFactura;

                    ewpanelEnvioSageConnect.Visible = _lEmpresaSincronizadaSageNetwork;

                    // Companies that print invoices as tickets get the ticket format instead of
                    // the invoice report type.
                    if (!_FacturasImpresionTickets(_Documento._Empresa))
                        printTemplateSelector._TiposReport = (int)enumerations.TiposReport.Factuven;
                    else
                        _EstableceFormatoTicket();

                    break;

                    #endregion Caso Factura de ventas
            }

            chImprimirSeriesAlb.Visible = _lSeries;
            chImprimirLotesAlb.Visible = _lLotes;

            chImprimirSeriesFac.Visible = _lSeries;
            chImprimirLotesFac.Visible = _lLotes;

            //Solo podrá visualizar si la cuenta está encriptada el Supervisor
            chImprimirCuentaDesencriptada.Visible = ((string)EW_GLOBAL._GetVariable("wc_usuario") == "SUPERVISOR");
            chImprimirCuentaDesencriptada.Checked = ((string)EW_GLOBAL._GetVariable("wc_usuario") == "SUPERVISOR");
            chImprimirCuentaDesencriptadaFac.Visible = ((string)EW_GLOBAL._GetVariable("wc_usuario") == "SUPERVISOR");

            if (_Documento is obveVanFraAutoFactura)
            {
                // Self-billing invoices never offer the decrypted account, even to the supervisor.
                chImprimirCuentaDesencriptada.Visible = chImprimirCuentaDesencriptadaFac.Visible = false;
            }

            if (_lLotes)
            {
                // The batch label uses the configured batch name in lower case.
                chImprimirLotesAlb.Text = "Imprimir conjunto de " + ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower();
                chImprimirLotesFac.Text = "Imprimir conjunto de " + ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower();
            }

            // Hidden only when both series flags are set.
            chRectificativa.Visible = !_lSerDoc || !_lSerFac;
            chFormatoTicket.Visible = !_lAsesorContable;
            chSolicitarFactura.Visible = _lPermitirFacturaManual;
            ewtablelayoutpanelserie.Visible = _lSerFac && _Documento._TipoDocumento != eTipoDocumento.FacturaVenta;

            #region Serie

            if (_lSerFac && tnTipoImpresion == 2)
            {
                // Without an invoice number, the document letter is used. Otherwise the first two
                // characters of the number are taken, so "FA00012" gives "FA".
                string cSerieParametro = string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura) ? _Documento._Letra : _Documento._Cabecera._Factura.Substring(0, 2);
                bool lRectificativa = false;
                using (Letras oLetras = new Letras(cSerieParametro))
                {
                    lRectificativa = oLetras._EsRectificativa(_Documento._Empresa);
                }
                // A series set on the customer, matched to rectifying or not, replaces the parsed
                // one.
                string cSerieDoc = FUNCTIONS._GetSerieCliente(_Documento._Cabecera._Cliente, lRectificativa);
                if (!string.IsNullOrWhiteSpace(cSerieDoc))
                {
                    cSerieParametro = cSerieDoc;
                }
                if (_Documento is obveVanFraAutoFactura)
                {
                    // An empty condition removes the filter on the series browser for self-billing
                    // invoices.
                    txtSerie._Browser_Condicion = "";
                }
                txtSerie._Codigo = cSerieParametro;
            }
            else
            {
                // A height of zero collapses the series row so it takes no space.
                ewtablelayoutpanelserie.Height = 0;
            }

            #endregion Serie

            switch (tnTipoImpresion)
            {
                case 0: //Albaran de venta
                case 1: //Ticket de venta
                    tlpAlbaran.Visible = true;
                    cmbOrdenar.Enabled = true;
                    break;

                case 2: //Factura de venta
                    tlpFactura.Visible = true;
                    // Runs the grouping handler now so the invoice controls that depend on it
                    // match the current selection.
                    cmbImprimirAgrupado_SelectedIndexChanged(this, new EventArgs());
                    break;
            }
            // The kind is saved only after all the settings above are applied.
            _nTipoImpresion = tnTipoImpresion;
            _CargarOrdenTipoImpresion(tnTipoImpresion);
            chImprimirFactura_CheckedChanged(this, new EventArgs());
            // Each change of print kind clears the export flag.
            _Exportar = false;
            _Resize(tnTipoImpresion);
        }
    }
}
