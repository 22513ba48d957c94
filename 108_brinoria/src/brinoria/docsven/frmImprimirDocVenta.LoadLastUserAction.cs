using System;

namespace brinoria.docsven;

/// <summary>
/// Formulario de impresión de Documentos de Venta. Y Cobros y Pagos
/// </summary>
public partial class frmImprimirDocVenta : brinoria.formul.Forms.FormPrintDialog {

    /// <summary>
    /// Carga en memoria parâmetros de formato de impresión del último usuario que lo ha usado.
    /// Si estoy usando la nueva configuración del formato no hago nada.
    /// </summary>
    private void _LoadLastUserAction(bool tbCargaInicial = false, bool tbIncluirCodigoTemplate = false) {
        short liCopias = 0;
        int liCodigoTemplate = 0;
        string lcReportFileName, lcTipoJournalName = string.Empty, lcReportName = string.Empty, lcPrinterName = string.Empty;
        string lcCodigoIdiomaTemplateNombreReport = string.Empty;
        // Only runs once the user option values are loaded and no user option edit is in progress.
        if (IsConfigUserOptionsLoadedValues() && !_ConfigUserOptionsEditing) {
            ((dynamic)_oDocumento)._DocPrint._Idioma = GetCodigoIdioma();
            // In this edition the template comes from the selector, and in the other the template
            // is cleared so the document's own print setup gives the report file.
            if (_lSage50) {
                ((dynamic)_oDocumento)._DocPrint._Template = printTemplateSelector._Codigo;
                lcReportFileName = printTemplateSelector._GetReportFileName();
            } else {
                ((dynamic)_oDocumento)._DocPrint._Template = string.Empty;
                lcReportFileName = ((dynamic)_oDocumento)._DocPrint._GetReportFileName();
            }
            // Both load calls sit inside this check, so with no report file name or no printer
            // rows the copies, export path and report name keep their empty defaults, and those
            // empty values are still applied below.
            if (!string.IsNullOrWhiteSpace(lcReportFileName) && txtImpresora1._DataTable.Rows.Count > 0) {  //Es lo que se trae del UserControl set_CodigoReportFileName
                if (_lSage50) {
                    lcCodigoIdiomaTemplateNombreReport = printTemplateSelector._CodigoIdioma;
                    if (tbIncluirCodigoTemplate) {
                        // An empty selector code is sent as template 0 so that Convert.ToInt32
                        // never gets an empty string.
                        liCodigoTemplate = string.IsNullOrEmpty(printTemplateSelector._Codigo) ? 0 : Convert.ToInt32(printTemplateSelector._Codigo);
                    }
                    usuario.Usuario._This.SageReportLoadByTemplate(Convert.ToInt32(printTemplateSelector._TiposReport), ref liCopias,
                        ref lcTipoJournalName, ref lcReportName, ref lcCodigoIdiomaTemplateNombreReport, ref liCodigoTemplate, tbCargaInicial);
                    // The selector keeps its values when the loaded template code is 0 or lower.
                    if (liCodigoTemplate > 0) {
                        printTemplateSelector._SetDefaultValues(lcCodigoIdiomaTemplateNombreReport, liCodigoTemplate);
                    }
                } else {
                    usuario.Usuario._This.SageReportLoad(lcReportFileName, ref liCopias, ref lcTipoJournalName, ref lcReportName);
                }
            }
            // The export path is read from the journal name field of the load call and is also
            // passed to the bulk mail options.
            _RutaExportacion = lcTipoJournalName;
            ewImpresionMasivaMail._RutaExportacion = _RutaExportacion;
            _EstableceImpresora(lcReportName);
        }
    }
}
