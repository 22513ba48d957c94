/*
 * Picks the printer and the language for a sales document print form and stores the user's last
 * print choices. The printer is chosen from the caller's value, the document's settings, the
 * system default or the printer list. The language comes from the language box when it is shown,
 * otherwise from the template selector. The saved choice is reloaded whenever the language code
 * changes.
 */
using System;
using System.Windows.Forms;
using brinoria.clientes;
using brinoria.txtbox.UserControls;

namespace brinoria.docsven
{
    public partial class frmImprimirDocVenta : brinoria.formul.Forms.FormPrintDialog
    {
        /// <summary>
        /// Priority order: the tcPrinter argument (only when _CajaActiva is false), then the
        /// document's printer, then the system default, then the key column of the list's first
        /// row. If all of these are empty, the printer code is left as it was.
        /// </summary>
        private void _EstableceImpresora(string tcPrinter = "")
        {
            if ((string.IsNullOrEmpty(tcPrinter) == false) && _CajaActiva == false) {
                txtImpresora1._Codigo = tcPrinter;
            }
            else if (!string.IsNullOrEmpty(_oDocumento._DocPrint._Printer)) {
                txtImpresora1._Codigo = _oDocumento._DocPrint._Printer;
            }
            else if (!string.IsNullOrEmpty(_oDocumento._DocPrint._DefaultSystemPrinter)) {
                txtImpresora1._Codigo = _oDocumento._DocPrint._DefaultSystemPrinter;
            }
            else if (txtImpresora1._DataTable.Rows.Count > 0) {
                txtImpresora1._Codigo = Convert.ToString(txtImpresora1._DataTable.Rows[0][txtImpresora1._Clave]);
            }
        }

        /// <summary>
        /// Falls back to the template selector's language when txtIdioma is hidden.
        /// </summary>
        private string GetCodigoIdioma()
        {
            var lResult = string.Empty;

            if (txtIdioma.Visible)
            {
                lResult = txtIdioma._Codigo;
            } 
            else
            {
                lResult = printTemplateSelector._CodigoIdioma;
            }

            return lResult;
        }

        /// <summary>
        /// Saves only when _CajaActiva is false, the document has no email recipient, a report file
        /// name exists and the printer code is not blank. The directory is _DestinoFichero's
        /// folder, or empty when none is set. The logo flag is always passed as 0.
        /// </summary>
        protected void _SaveLastUserAction()
        {
            brinoria.usuario.Usuario loUsuario = brinoria.usuario.Usuario._This;
            short liLogoEnImpresionEnTpv = 0;
            var lcDirectorio = string.Empty;
            var lDireccionCorreoEnvio = string.Empty;

            if (_CajaActiva == false)
            {
                if (string.IsNullOrEmpty(_oDocumento._DocPrint._Destinatario_Email.Trim()))
                {
                    string lcReportFileName = _oDocumento._DocPrint._GetReportFileName();
                    if (!string.IsNullOrWhiteSpace(lcReportFileName))
                    {
                        if (!string.IsNullOrEmpty(_DestinoFichero) && !string.IsNullOrWhiteSpace(_DestinoFichero))
                        {
                            var directorioFichero = new System.IO.FileInfo(_DestinoFichero);
                            lcDirectorio = directorioFichero.DirectoryName;
                        }
                        lDireccionCorreoEnvio = txtImpresora1._Codigo;
                        if (!string.IsNullOrWhiteSpace(lDireccionCorreoEnvio))
                        {
                            if (_lSage50) {
                                // The template code goes through Convert.ToInt32, so a code that
                                // is not numeric throws here.
                                if (string.IsNullOrEmpty(printTemplateSelector._Codigo) == false) {
                                    loUsuario.SageReportSaveByTemplate(Convert.ToInt32(printTemplateSelector._TiposReport), lcReportFileName, liLogoEnImpresionEnTpv, lcDirectorio, lDireccionCorreoEnvio, printTemplateSelector._CodigoIdioma, Convert.ToInt32(printTemplateSelector._Codigo));
                                }
                            } else {
                                loUsuario.SageReportSave(lcReportFileName, liLogoEnImpresionEnTpv, lcDirectorio, lDireccionCorreoEnvio);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the saved print choices for the new language, passing false for both flags.
        /// </summary>
        private void TxtIdioma__Codigo_Cambiado()
        {
            this._LoadLastUserAction(false, false);
        }
    }
}
