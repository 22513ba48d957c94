/*
 * Configures and prints the current document, and when exporting to a file, checks that the file
 * was produced and offers to open it. Which print object is used depends on the selected print
 * type and the kind of document.
 */
using System;
using System.Windows.Forms;

using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.functions;

using Microsoft.Win32;
using System.Diagnostics;
using brinoria.objetos;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        private void _Imprimir_Albaran(int tnTipoReport)
        {
            DocPrintVenta _DocPrint = (DocPrintVenta)_DoConfigurarALB(_oDocumento._DocPrint);

            _DocPrint = _DoConfigurarALB(_oDocumento._DocPrint);

            if (_DocPrint != null)
            {
                // Removing the handler before the conditional add keeps at most one subscription,
                // so repeated prints never fire the export-finished handler twice.
                _DocPrint._Evento_Exportacion_Finalizada -= EventoDocPrint_Exportacion_Finalizada;
                if (_Exportar)
                    _DocPrint._Evento_Exportacion_Finalizada += EventoDocPrint_Exportacion_Finalizada;

                dynamic expDOC = _oDocumento._DocPrint._Print();
                // The file checks run only if printing returned true, exporting is on, the
                // destination is a file and a path is set.
                if (expDOC && (_Exportar)  && (_TipoDestinoExportacion == ewTiposDestinoExportacion.Archivo) && 
                    (!String.IsNullOrWhiteSpace(_cPDF_File)))
                {
                    // If the exported file is not found, a warning is shown and the user is not
                    // offered to open it.
                    if (!FUNCTIONS._Existe_Fichero(_cPDF_File, 30))
                    {
                        _MessageBox("No se ha encontrado el documento " + _cPDF_File + ".", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    if (_MessageBox("¿ Desea ver el documento " + _cPDF_File + " generado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                        System.Diagnostics.Process.Start( _cPDF_File);
                }
            }
        }


        protected override IDocPrint _GetDocPrint()
        {
            // Only index 2 can pick an invoice print object; every other index uses the document's
            // own print object as DocPrintVenta.
            if (cmbTipoImpresion.SelectedIndex == 2)
            {
                if (_Documento is obveVanFRA)
                    return _Documento._DocPrint as DocPrintVentaFRA;
                else
                {
                    // For an invoice-type document that is not obveVanFRA, the print object is
                    // taken from _Factura instead.
                    if ((_Documento._TipoDocumento == eTipoDocumento.FacturaVenta) || 
                        (_Documento._TipoDocumento == eTipoDocumento.Factura))
                        return _Factura._DocPrint as DocPrintVentaFRA;

                    return _Documento._DocPrint as DocPrintVenta;
                }
            }

            return _Documento._DocPrint as DocPrintVenta;
        }
    }
}
