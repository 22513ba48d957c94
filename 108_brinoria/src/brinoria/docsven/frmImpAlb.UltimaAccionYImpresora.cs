/*
 * Restores the print dialog's last-used output settings and chooses its printer.
 * _LoadLastUserAction fills the active DocPrintVenta with language and template, resolves a report
 * file name, and asks the user object for the saved export path and printer code, plus language
 * and template code in _lSage50 mode. It then hands the printer code to _EstableceImpresora.
 * _RestablecerCentrosAdministrativos separately replaces an invoice's administrative centres with
 * copies of another set's filled rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;

namespace brinoria.docsven
{
    public partial class frmImpAlb : brinoria.formul.Forms.FormPrintDialog
    {
        private void _RestablecerCentrosAdministrativos(obveVanFRA toFactura, cliente.CentrosAdministrativosFactura toCentros)
        {
            // Runs only when the company and the form's checkbox both enable electronic invoicing
            // and a source set was passed.
            if (brinoria.@global.EW_GLOBAL._Empresa._EFactura && this.chFacturaElectronicaDoc._Activado && toCentros != null)
            {
                // ToList fixes the filtered rows before the target is emptied, and rows failing
                // Fila_Plena are not copied.
                System.Collections.Generic.List<cliente.CentroAdministrativoLineaFactura> lstCentroLinea = toCentros._Items.Where(f => f.Fila_Plena()).ToList();
                // Both the stored rows and the in-memory list are cleared, so the copies replace
                // the old centres instead of adding to them.
                toFactura._CentrosAdministrativos._Delete();
                toFactura._CentrosAdministrativos._Items.Clear();
                foreach (cliente.CentroAdministrativoLineaFactura newLinea in lstCentroLinea)
                {
                    toFactura._CentrosAdministrativos._NewItem(-1)._Clonar(newLinea);
                }
                toFactura._CentrosAdministrativos._CargarRegistrosCliente = false;
                toFactura._CentrosAdministrativos._Save(false);
            }
        }

        private void _LoadLastUserAction(bool tbCargaInicial = false, bool tbIncluirCodigoTemplate = false)
        {
            short value = 0;
            int res = 0;
            string _sInforme;

            string lcUserPath = string.Empty;
            string lcUserCode = string.Empty;
            string lcUserIdioma = string.Empty;

            // While options are not loaded or are being edited, neither the export path nor the
            // printer is touched.
            if (IsConfigUserOptionsLoadedValues() && !this._ConfigUserOptionsEditing)
            {
                DocPrintVenta loDocPrint;
                // A _nTipoImpresion of 2 works on the invoice print object; any other value uses
                // the document's own print object.
                if (_nTipoImpresion == 2)
                {
                    _oDocPrintFra._Idioma = GetCodigoIdioma();
                    _oDocPrintFra._FormatoTiket = chFormatoTicket.Checked;
                    _oDocPrintFra._Template = _lSage50 ? printTemplateSelector._Codigo : string.Empty;
                    loDocPrint = _oDocPrintFra;
                    _sInforme = _lSage50 ? printTemplateSelector._GetReportFileName() : _oDocPrintFra._GetReportFileName();
                }
                else
                {
                    _Documento._DocPrint._Tipo_Report = cmbTipoImpresion.SelectedIndex;
                    _Documento._DocPrint._Idioma = GetCodigoIdioma();
                    _Documento._DocPrint._Template = _lSage50 ? printTemplateSelector._Codigo : string.Empty;
                    loDocPrint = _Documento._DocPrint;
                    _sInforme = _lSage50 ? printTemplateSelector._GetReportFileName() : _Documento._DocPrint._GetReportFileName();
                }

                // With no report name or no printer rows, lcUserPath and lcUserCode stay empty, so
                // the export path is cleared and _EstableceImpresora falls back to other sources.
                if (!string.IsNullOrWhiteSpace(_sInforme))
                {
                    if (txtImpresora1._DataTable.Rows.Count > 0)
                    {
                        if (_lSage50)
                        {
                            lcUserIdioma = printTemplateSelector._CodigoIdioma;
                            if (tbIncluirCodigoTemplate)
                            {
                                // res passes the current template code into the lookup and is 0
                                // when not requested or empty; a non-numeric code makes
                                // Convert.ToInt32 throw.
                                res = string.IsNullOrEmpty(printTemplateSelector._Codigo) ? 0 : Convert.ToInt32(printTemplateSelector._Codigo);
                            }
                            usuario.Usuario._This.SageReportLoadByTemplate(Convert.ToInt32(printTemplateSelector._TiposReport), ref value, ref lcUserPath, ref lcUserCode, ref lcUserIdioma, ref res, tbCargaInicial);
                            // The selector is reset only when the lookup returns a positive
                            // template code.
                            if (res > 0)
                            {
                                printTemplateSelector._SetDefaultValues(lcUserIdioma, res);
                            }
                        }
                        else
                        {
                            usuario.Usuario._This.SageReportLoad(_sInforme, ref value, ref lcUserPath, ref lcUserCode);
                        }

                    }
                }
                _RutaExportacion = lcUserPath;
                ewImpresionMasivaMail._RutaExportacion = _RutaExportacion;

                _EstableceImpresora(loDocPrint, lcUserCode);
            }
        }

        /// <summary>
        /// Sources in priority order: the passed code unless _CajaActiva, the print object's
        /// _Printer, its _DefaultSystemPrinter, then the first printer row; with no rows the
        /// current code is kept.
        /// </summary>
        private void _EstableceImpresora(DocPrintVenta toDocPrintVenta, string tcPrinter = "")
        {
            if ((!string.IsNullOrEmpty(tcPrinter)) && (!_CajaActiva))
            {
                txtImpresora1._Codigo = tcPrinter;
            }
            else if (toDocPrintVenta != null && !string.IsNullOrEmpty(toDocPrintVenta._Printer))
            {
                txtImpresora1._Codigo = toDocPrintVenta._Printer;
            }
            else if (toDocPrintVenta != null && !string.IsNullOrEmpty(toDocPrintVenta._DefaultSystemPrinter))
            {
                txtImpresora1._Codigo = toDocPrintVenta._DefaultSystemPrinter;
            }
            else
            {
                if (txtImpresora1._DataTable.Rows.Count > 0)
                {
                    txtImpresora1._Codigo = Convert.ToString(txtImpresora1._DataTable.Rows[0][txtImpresora1._Clave]);
                }
            }
        }

        private string GetCodigoIdioma()
        {
            string sCodigoIdioma = string.Empty;
            // A visible language field wins; otherwise the template selector's language is used.
            if (txtIdioma.Visible)
            {
                sCodigoIdioma = txtIdioma._Codigo;
            }
            else
            {
                sCodigoIdioma = printTemplateSelector._CodigoIdioma;
            }
            return sCodigoIdioma;
        }
    }
}
