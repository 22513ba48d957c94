/*
 * Builds the print settings for a sales document from this dialog's controls and returns them.
 * _DoConfigurar chooses between two paths: invoices go to _DoConfigurarFRA, which fills a
 * DocPrintVentaFRA, and everything else goes to _DoConfigurarALB, which fills the document's
 * DocPrintVenta. Both paths copy copies, language, series, lots, template and printer onto the
 * same print object they return. When exporting, the invoice path subscribes
 * EventoDocPrint_Exportacion_Finalizada, which stores the finished file's path in _cPDF_File.
 */
using System;
using System.Data;
using ew = brinoria;

namespace brinoria.docsven
{
    public partial class frmImpAlb : ew.formul.Forms.FormPrintDialog
    {
        #region Metodos

        /// <summary>
        /// Only combo index 2 can lead to the invoice path. An obveVanFRA document is configured
        /// directly. A document typed FacturaVenta or Factura is configured through _Factura
        /// instead. Every other index or document type configures _Documento._DocPrint as a
        /// delivery note.
        /// </summary>
        protected override interficies.IDocPrint _DoConfigurar()
        {
            if (cmbTipoImpresion.SelectedIndex == 2) //Normal o con precios opcionales
            {
                //Facturas
                if (_Documento is obveVanFRA)
                    return _DoConfigurarFRA(_Documento);
                //Albaranes
                if (_Documento._TipoDocumento == eTipoDocumento.FacturaVenta ||
                     _Documento._TipoDocumento == eTipoDocumento.Factura) //Estamos imprimiendo albaranes masivos desde la ventana de facturas, entraremos por el tipo 2
                    return _DoConfigurarFRA(_Factura);
                else
                    return _DoConfigurarALB(_Documento._DocPrint);
            }
            else
                return _DoConfigurarALB(_Documento._DocPrint);
        }

        private DocPrintVenta _DoConfigurarALB(DocPrintVenta toDocPrint)
        {
            // A null print object is returned unchanged as null, with nothing configured.
            if (toDocPrint != null)
            {
                toDocPrint._Agrupar_Articulo = chAgruparArticulo.Checked;
                toDocPrint._EmailAut = _EnvioAutomatico;
                toDocPrint._Idioma = GetCodigoIdioma();
                toDocPrint._Imprimir_Series = chImprimirSeriesAlb.Checked;
                toDocPrint._Imprimir_Lotes = chImprimirLotesAlb.Checked;
                toDocPrint._Imprimir_Cuenta_Bancaria_Desencriptada = chImprimirCuentaDesencriptada.Checked;
                toDocPrint._IVA_Desglosado = chDesglosarIva.Checked;
                toDocPrint._Numero_Copias = Convert.ToInt32(this.nudCopias.Value);
                toDocPrint._Destinatario_Email = this._DestinoEmail;
                toDocPrint._Ruta_Fichero = this._DestinoFichero;
                toDocPrint._Proforma = false;
                // Combo index 0 selects the Proforma report type and any other index leaves it
                // SinConfigurar, while _Proforma itself is always set to false here.
                toDocPrint._Tipo_Report = Convert.ToInt32(cmbTipoImpresion.SelectedIndex == 0 ? DocPrintVenta.TipoImpresionReport.Proforma : DocPrintVenta.TipoImpresionReport.SinConfigurar);
                toDocPrint._Valorado = chValorado.Checked;
                toDocPrint._Vista_Preliminar = _VistaPrevia;
                toDocPrint._Exportar = this._Exportar;
                toDocPrint._CamposOrdenacion = toDocPrint._CamposOrdenacion;

                // A template code is sent only when _lSage50 is set; otherwise it is an empty
                // string.
                toDocPrint._Template = _lSage50 ? printTemplateSelector._Codigo : string.Empty;
                toDocPrint._Printer = txtImpresora1._Codigo;

                // The format is reset to Ninguno first, so it stays that way unless one of the
                // branches below sets an export format.
                toDocPrint._Formato_exportacion = ew.ewbase.DocPrint.eFormato_exportacion.Ninguno;
                toDocPrint._PlantillaComunicado = _PlantillaComunicado;

                // In multiple mode the bulk-mail control overrides the export, email, auto-email,
                // format and path values assigned above, so this block must stay after them.
                // Action 2 turns on export, action 1 turns on email, and any other value turns
                // both off.
                if (this._TipoImpresion == enumerations.ImpresionNormalMultiple.Multiple)
                {
                    toDocPrint._Exportar = (ewImpresionMasivaMail._Accion == 2);
                    toDocPrint._Email = (ewImpresionMasivaMail._Accion == 1);
                    toDocPrint._EmailAut = ewImpresionMasivaMail._Automatico;
                    toDocPrint._Formato_exportacion = toDocPrint._Obtener_formato_exportacion(ewImpresionMasivaMail._TipoExportacion);
                    toDocPrint._Ruta_Fichero = ewImpresionMasivaMail._RutaExportacion;
                    toDocPrint._MarcarImpreso = ewImpresionMasivaMail._MarcarImpreso;
                }
                else
                    if (_Exportar)
                    toDocPrint._Formato_exportacion = toDocPrint._Obtener_formato_exportacion(_TipoExportacion);

                // Runs last, after every setting above has been assigned.
                toDocPrint._ObtenerConfigurarionOpcionesImpresionMultiple();
            }
            return toDocPrint;
        }

        private DocPrintVenta _DoConfigurarFRA(obveVanFRA toFactura)
        {
            // The hook runs before the invoice's print object is read, so a subscriber can still
            // act on the invoice first.
            _Before_DoConfigurarFRA?.Invoke(toFactura);

            DocPrintVentaFRA oDocPrintFra = toFactura._DocPrint as DocPrintVentaFRA;

            _cPDF_File = _DestinoFichero;
            // If the invoice's print object is not a DocPrintVentaFRA, null is returned, but
            // _cPDF_File has already been overwritten from _DestinoFichero.
            if (oDocPrintFra == null)
            {
                return oDocPrintFra;
            }
            // A destination path containing "FA." is replaced by the name _ValidaNombreFicheroPdf
            // builds from the invoice number and letter.
            if (!string.IsNullOrWhiteSpace(_cPDF_File) && _cPDF_File.Contains("FA."))
            {
                _cPDF_File = _ValidaNombreFicheroPdf(toFactura._Numero, toFactura._Letra);
            }
            oDocPrintFra._Tipo_Report = Convert.ToInt32(DocPrintVenta.TipoImpresionReport.Factura);
            oDocPrintFra._Exportar = this._Exportar;
            if (this._Exportar)
            {
                oDocPrintFra._Formato_exportacion = (oDocPrintFra._Obtener_formato_exportacion(this._TipoExportacion));
                oDocPrintFra._Evento_Exportacion_Finalizada += new ew.ewbase.DocPrint._Evento_Exportacion_Completada(EventoDocPrint_Exportacion_Finalizada);
            }
            else
                oDocPrintFra._Formato_exportacion = ew.ewbase.DocPrint.eFormato_exportacion.Ninguno;

            oDocPrintFra._Imprimir_Cabecera = chImprimirCabecera.Checked;

            oDocPrintFra._Imprimir_Agrupado = chImprimirAgrupado.Checked;
            oDocPrintFra._Agrupar_Articulo = chImprimirAgrupado.Checked;
            // The grouping type stays 0 unless grouping is checked. In that case it is read from
            // the first column of the selected row in cmbImprimirAgrupado.
            Int32 iTipoAgrupacion = 0;
            if (oDocPrintFra._Agrupar_Articulo)
                iTipoAgrupacion = Convert.ToInt32(((DataRowView)cmbImprimirAgrupado.Items[cmbImprimirAgrupado.SelectedIndex])[0]);
            oDocPrintFra._Tipo_Agrupacion = iTipoAgrupacion;
            oDocPrintFra._FormatoTiket = chFormatoTicket.Checked;
            oDocPrintFra._Destinatario_Email = _cPDF_Email;
            oDocPrintFra._Ruta_Fichero = _cPDF_File;
            oDocPrintFra._Vista_Preliminar = _VistaPrevia;
            oDocPrintFra._Idioma = GetCodigoIdioma();
            oDocPrintFra._Numero_Copias = Convert.ToInt32(nudCopias.Value);
            oDocPrintFra._Imprimir_Series = chImprimirSeriesFac.Checked;
            oDocPrintFra._Imprimir_Lotes = chImprimirLotesFac.Checked;
            oDocPrintFra._Imprimir_Cuenta_Bancaria_Desencriptada = chImprimirCuentaDesencriptadaFac.Checked;
            oDocPrintFra._Template = _lSage50 ? printTemplateSelector._Codigo : string.Empty;
            oDocPrintFra._Printer = txtImpresora1._Codigo;
            // The sort fields come from the form's _oDocPrintFra, not from the invoice's own print
            // object.
            oDocPrintFra._CamposOrdenacion = _oDocPrintFra._CamposOrdenacion;
            oDocPrintFra._PlantillaComunicado = _PlantillaComunicado;
            // The flag is true when the checkbox is hidden or unchecked, and false only when it is
            // both visible and checked.
            oDocPrintFra._ImprimirMarcaCopia = (!ewCkImprimirMarcaCopia.Visible || !ewCkImprimirMarcaCopia.Checked);
            oDocPrintFra._EmailAut = _EnvioAutomatico;

            return oDocPrintFra;
        }

        private void EventoDocPrint_Exportacion_Finalizada(object sender, ew.ewbase.DocPrint.ExportEventArgs e)
        {
            // The exported path is recorded only when the event has a sender.
            if (sender != null)
                this._cPDF_File = e._Path;
        }

        private void _AsignarPropiedadesAddons(bool lbOk)
        {
            this._Documento._AsignacionPropiedadesAddons(lbOk);
        }

        #endregion
    }
}
