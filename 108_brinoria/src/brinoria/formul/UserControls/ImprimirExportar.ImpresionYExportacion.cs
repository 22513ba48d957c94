/*
 * Handles the print and export buttons of a report user control, plus the saving and restoring of
 * per-report output settings. Printing and exporting follow the same path: the optional "before"
 * callback may veto, CheckForResults refuses empty results, _LoadReport fills a ReportTPV, and
 * _SaveDefaultImpresora stores the type, output path and printer for the report file through
 * Usuario.SageReportSave. _SelectDefaultImpresora reads those settings back with SageReportLoad,
 * and _SelectDefaultOptions ticks the matching format button from _Tipo. Export writes through one
 * exporter chosen by the checked radio button and may write to a temp file that is uploaded
 * afterwards. Export problems are collected in one message and shown once through the parent
 * form's _MessageBox.
 */
using brinoria.@global;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.reports;
using brinoria.usuario;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public partial class ImprimirExportar : UserControl
    {
        private void ewbtImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                bool tlOk = true;
                // The control stays disabled while printing so a second click cannot start another
                // print; the finally block re-enables it even after an exception.
                Enabled = false;

                // Printing needs the report engine that Report.IsSageReportInstaled checks, with
                // no fallback; export, by contrast, still allows xlsx and csv without it.
                if (Report.IsSageReportInstaled())
                {
                    // A subscriber can veto by setting tlOk to false, and then CheckForResults is
                    // skipped as well.
                    _Click_Imprimir_Before?.Invoke(ref tlOk);

                    if (tlOk)
                    {
                        CheckForResults(ref tlOk);
                    }

                    if (tlOk)
                    {
                        ReportTPV poReport = new ReportTPV();

                        if (_LoadReport(ref poReport))
                        {
                            _SetTipo(-1);
                            // The settings are keyed by the user config report file when one is
                            // set, otherwise by the loaded report's own file, which is the same
                            // key _SelectDefaultImpresora later reads.
                            _SaveDefaultImpresora(string.IsNullOrEmpty(_ReportFileUserConfig) ? poReport._Path._ReportFile : _ReportFileUserConfig);
                            // Copies and page range come from the numeric up-downs as Int16; a
                            // value outside the short range makes Convert.ToInt16 throw, which the
                            // catch below logs.
                            poReport._Print(printerSelector1.Printer, Convert.ToInt16(ewnudImprimirCopies.Value), Convert.ToInt16(ewnudImprimirMin.Value), Convert.ToInt16(ewnudImprimirMax.Value), true);
                        }
                    }
                }
                else
                {
                    string lcMessage = "Sage Reports no esta instalado." + Environment.NewLine + "No se puede imprimir el listado.";
                    ((dynamic)_ParentForm)._MessageBox(lcMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, with no message to the user; the finally block still
                // re-enables the control.
                brinoria.db.DB.Registrar_Error(ex);
            }
            finally
            {
                Enabled = true;
            }
        }

        private void ewbtExportar_Click(object sender, EventArgs e)
        {
            bool tlOk = true;
            bool ltFileSage = false;
            string lcFileFinal = ""; //fichero que le queremos generar
            // Despite its name, this flag means success: it starts true, and false means lcMsg
            // holds an error that is shown at the end.
            bool tlReportError = true;
            string lcMsg = string.Empty;
            string lcFileLink = string.Empty;
            string lcExtension = lcFileLink = string.Empty;
            // The second operand reduces to Excel or CSV being checked, since the installed case
            // is already covered by the first.
            if (Report.IsSageReportInstaled() || (!Report.IsSageReportInstaled() && (ewrbExportarExcel.Checked || ewrbExportarCSV.Checked)))
            {
                if (!string.IsNullOrEmpty(ewtbFileToSave.Text.Trim()))
                {
                    // When a path is already typed, _SetTipo(-1) runs before the callback and
                    // before any validation.
                    _SetTipo(-1);
                }

                _Click_Exportar_Before?.Invoke(ref tlOk);

                if (tlOk)
                {
                    CheckForResults(ref tlOk);
                }

                if (tlOk)
                {
                    // Both checks run, so when the path is empty and no type is selected, the type
                    // message replaces the path message.
                    if (string.IsNullOrEmpty(ewtbFileToSave.Text.Trim()))
                    {
                        lcMsg = "Por favor introduzca la ruta donde se guardará el fichero a exportar";
                        tlReportError = false;
                    }
                    else
                    {
                        // Re-runs the text box's TextChanged handler on the current text, with
                        // null sender and arguments, before the file checks below.
                        ewtbFileToSave_TextChanged(null, null);
                    }

                    if (!ewrbExportarExcel.Checked && !ewrbExportarHtml.Checked && !ewrbExportarPdf.Checked && !ewrbExportarWord.Checked && !ewrbExportarTexto.Checked && !ewrbExportarXml.Checked && !ewrbExportarXls.Checked && !ewrbExportarCSV.Checked)
                    {
                        lcMsg = "Seleccione el tipo de exportación";
                        tlReportError = false;
                    }

                    // The overwrite prompt appears only when no error has been found yet, and it
                    // tests the typed path, not the path with an added extension. Answering No
                    // returns without any further message.
                    if (tlReportError && File.Exists(ewtbFileToSave.Text))
                    {
                            string lcMsgOverwrite = string.Format("El fichero {0} ya existe. ¿Desea sobreescribirlo?", ewtbFileToSave.Text);

                            if (DialogResult.No == FUNCTIONS._MessageBox(lcMsgOverwrite, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, ""))
                            {
                                ewtbFileToSave.Focus();
                                return;
                            }
                    }

                    if (string.IsNullOrEmpty(lcMsg))
                    {
                        ReportTPV poReport = new ReportTPV();

                        // If _LoadReport fails, lcMsg stays empty and the success flag stays true,
                        // so nothing is shown.
                        if (_LoadReport(ref poReport))
                        {
                            _SaveDefaultImpresora(string.IsNullOrEmpty(_ReportFileUserConfig)?poReport._Path._ReportFile:_ReportFileUserConfig);

                            // When the wl_sage50 global is true and _FileDialog365._IsPath accepts
                            // the text, the export goes to a temp file that keeps the typed
                            // extension. For example, "Informes/lista.xlsx" gives the temp name
                            // plus ".xlsx". This needs a dot in the text.
                            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50")) && _FileDialog365._IsPath(ewtbFileToSave.Text))
                            {
                                ltFileSage = true;
                                lcFileFinal = Path.GetTempFileName() + ewtbFileToSave.Text.Substring(ewtbFileToSave.Text.LastIndexOf("."));
                            }
                            else
                            {
                                lcFileFinal = ewtbFileToSave.Text;
                            }
                            // For Excel, the listing's own exporter is tried first; only when it
                            // returns false does the report's OpenXml exporter run.
                            if (ewrbExportarExcel.Checked)
                            {
                                lcExtension = ".xlsx";
                                // Exportación personalizable de excel, si no está informado en cada formul, hace la exportación por defecto
                                if (ExportacionPersonalizadaXLSX(ref lcFileFinal))
                                {
                                    // The custom export may change the path it writes to, so for a
                                    // local path the text box takes the returned path and the link
                                    // built below points at the real file.
                                    if (!ltFileSage)
                                    {
                                        ewtbFileToSave.Text = lcFileFinal;
                                    }
                                    tlReportError = true;
                                }
                                else
                                {
                                    // This condition is the negation of the one that set
                                    // ltFileSage, so only local paths are written back to the text
                                    // box, and there lcFileFinal equals the text already.
                                    if (!System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50")) || !_FileDialog365._IsPath(ewtbFileToSave.Text))
                                    {
                                        ewtbFileToSave.Text = lcFileFinal;
                                    }

                                    // _HeadersFilters is passed only to this exporter; the other
                                    // formats get just the target path.
                                    tlReportError = poReport._ExportExcelOpenXml(true, lcFileFinal, _HeadersFilters);
                                }
                            }
                            else if (ewrbExportarHtml.Checked)
                            {
                                lcExtension = ".html";
                                tlReportError = poReport._ExportHTML(lcFileFinal);
                            }
                            else if (ewrbExportarPdf.Checked)
                            {
                                lcExtension = ".pdf";
                                tlReportError = poReport._ExportPDF(lcFileFinal);
                            }
                            else if (ewrbExportarTexto.Checked)
                            {
                                lcExtension = ".txt";
                                tlReportError = poReport._ExportTXT(lcFileFinal);
                            }
                            else if (ewrbExportarXml.Checked)
                            {
                                lcExtension = ".xml";
                                tlReportError = poReport._ExportXML(lcFileFinal);
                            }
                            else if (ewrbExportarXls.Checked)
                            {
                                lcExtension = ".xls";
                                tlReportError = poReport._ExportExcel(lcFileFinal, "xls");
                            }
                            else if (ewrbExportarCSV.Checked)
                            {
                                lcExtension = ".csv";

                                // Exportación personalizable de csv, si no está informado en cada formul, hace la exportación por defecto
                                if (ExportacionPersonalizadaCSV(ref lcFileFinal))
                                {
                                    if (!ltFileSage)
                                    {
                                        ewtbFileToSave.Text = lcFileFinal;
                                    }
                                    tlReportError = true;
                                }
                                else
                                {
                                    tlReportError = poReport._ExportCSV(lcFileFinal);
                                }
                            }
                            else
                            {
                                // Reached when Word is checked, which passes the type check above
                                // but has no exporter here; the else branch below then sets lcMsg.
                                tlReportError = false;
                            }
                            if (tlReportError)
                            {
                                // The link is the typed path, with the format's extension appended
                                // when it is missing. For example, "C:\out\lista" with PDF becomes
                                // "C:\out\lista.pdf". The check is case-sensitive, so "lista.PDF"
                                // becomes "lista.PDF.pdf".
                                lcFileLink = ewtbFileToSave.Text;

                                if (!lcFileLink.EndsWith(lcExtension))
                                {
                                    lcFileLink = string.Format("{0}{1}", ewtbFileToSave.Text, lcExtension);
                                }

                                // A local export must exist at the link path; a temp-file export
                                // is checked at the temp path, because the link then names the
                                // upload destination.
                                if (File.Exists(lcFileLink) || (ltFileSage && File.Exists(lcFileFinal)))
                                {
                                    if (ltFileSage)
                                    {
                                        // The upload result replaces the success flag, so a failed
                                        // upload sets lcMsg; that message is shown at the very
                                        // end, after any open or email below.
                                        tlReportError = _FileDialog365._UploadFile(lcFileFinal, lcFileLink);

                                        if (!tlReportError)
                                        {
                                            if (!string.IsNullOrWhiteSpace(_FileDialog365._ErrorMessage))
                                            {
                                                lcMsg = _FileDialog365._ErrorMessage;
                                                _FileDialog365._ErrorMessage = "";
                                            }
                                            else
                                            {
                                                lcMsg = "Ha habido un problema en la subida del fichero a Microsoft 365";
                                            }
                                        }
                                        // The temp file is removed unless it is still needed for
                                        // opening or emailing, in which case the link points at
                                        // the local temp copy instead of the uploaded one. The
                                        // deletion happens whether or not the upload succeeded.
                                        if (!ewcbExportarAbrir.Checked && !ewcbExportarEnviarEmail.Checked)
                                        {
                                            File.Delete(lcFileFinal);
                                        }
                                        else
                                        {
                                            lcFileLink = lcFileFinal;
                                        }
                                    }

                                    if (ewcbExportarAbrir.Checked)
                                    {
                                        _OpenFile(lcFileLink);
                                    }

                                    if (ewcbExportarEnviarEmail.Checked)
                                    {
                                        FUNCTIONS._SendEmail(poReport, lcFileLink);
                                    }
                                    // The confirmation is shown only when nothing else gives
                                    // feedback, that is, when neither open nor email was
                                    // requested.
                                    if (tlReportError && !ewcbExportarAbrir.Checked && !ewcbExportarEnviarEmail.Checked)
                                    {
                                        ((dynamic)_ParentForm)._MessageBox(string.Format("La exportación del fichero {0} se ha realizado correctamente.", lcFileLink), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                    }
                                }
                                else
                                {
                                    ((dynamic)_ParentForm)._MessageBox(string.Format("La exportación del fichero {0} ha fallado.{1}No se encuentra el fichero.", lcFileLink, Environment.NewLine), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                }
                            }
                            else
                            {
                                // lcFileLink is still empty on this path, so the message carries
                                // poReport._Error_Message when the report has one.
                                lcMsg = string.Format("No se ha podido exportar el fichero{0} ", string.IsNullOrEmpty(lcFileLink) && poReport != null && !string.IsNullOrEmpty(poReport._Error_Message) ? string.Format(". {0}", poReport._Error_Message) : string.Format(" {0}.", lcFileLink));
                            }
                        }
                    }
                }
            }
            else
            {
                lcMsg = "Sage Reports no está instalado." + Environment.NewLine + "Solamente se podrá exportar los listados en formato xlsx o csv.";
                tlReportError = false;
            }

            // Every error branch in this method sets the flag to false with lcMsg filled, so this
            // is the single place where those errors are shown.
            if (!tlReportError)
            {
                ((dynamic)_ParentForm)._MessageBox(lcMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Exporta aplicando la función customizable del programador
        /// </summary>
        /// <param name="lcPathFile">Path donde se realizará la exportación</param>
        /// <returns>Si ha exportado</returns>
        private bool ExportacionPersonalizadaXLSX(ref string lcPathFile)
        {
            // Si existe el Listado que implementa la Exportacion Personalizada
            if (_Listado != null)
            {
                // A true result means the listing handled the export, and through the ref
                // parameter it may have changed the path that was written.
                return _Listado._ExportarXLSX(ref lcPathFile);
            }

            // With no listing attached, false tells the caller to use the report's default
            // exporter.
            return false;
        }

        /// <summary>
        /// Exporta aplicando la función customizable del programador
        /// </summary>
        /// <param name="lcPathFile">Path donde se realizará la exportación</param>
        /// <returns>Si ha exportado</returns>
        private bool ExportacionPersonalizadaCSV(ref string lcPathFile)
        {
            // Si existe el Listado que implementa la Exportacion Personalizada
            if (_Listado != null)
            {
                // Works like the XLSX variant; the listing may rewrite the path, and the caller
                // shows the new path for local files.
                return _Listado._ExportarCSV(ref lcPathFile);
            }

            return false;
        }

        /// <summary>
        /// Abre el fichero indicado por parámetro
        /// </summary>
        /// <param name="tcFileName">Nombre y ruta del fichero a abrir.</param>
        private void _OpenFile(string tcFileName)
        {
            // Errors are gathered in lcMessage and shown once after the try block, so a missing
            // file and a failed start both end in one dialog.
            Process poProcess;
            string lcMessage = "";

            try
            {
                if (File.Exists(tcFileName))
                {
                    poProcess = new Process
                    {
                        StartInfo =
                {
                    FileName = tcFileName
                }
                    };

                    // Close releases this Process object's resources; it does not end the program
                    // that was started.
                    if (poProcess.Start())
                    {
                        poProcess.Close();
                    }
                }
                else
                {
                    lcMessage = string.Format("No se encuentra el fichero {0}.", tcFileName);
                }
            }
            catch (Exception)
            {
                // Any exception is replaced by a generic message, and its details are discarded.
                lcMessage = string.Format("Se ha producido un error al abrir el fichero {0}.", tcFileName);
            }

            if (!string.IsNullOrEmpty(lcMessage))
            {
                ((dynamic)_ParentForm)._MessageBox(lcMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        private void btFiltrarOptions_Click(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            _Click_Filter?.Invoke();
        }

        private void btRefrescar_Click(object sender, EventArgs e)
        {
            // Does nothing when no handler is attached.
            _Click_Refresh?.Invoke();
        }

        /// <summary>
        /// Comprueba que existen resultados.
        /// </summary>
        /// <param name="tlOk">Devuelve si el informe se ha de imprimir.</param>
        private void CheckForResults(ref bool tlOk)
        {
            // _ReportResults must not be null here. An empty table shows the warning and clears
            // tlOk, which stops the print or export that called this method.
            if (_ReportResults.Rows.Count <= 0)
            {
                ((dynamic)_ParentForm)._MessageBox("La operación no se puede realizar. " + Environment.NewLine + "No hay resultados que mostrar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                tlOk = false;
            }
        }

        /// <summary>
        /// Muestra la ultima impresora que hemos utilizado en la frm
        /// </summary>
        protected void _SelectDefaultImpresora(string tcReportFile = "")
        {
            Usuario usuario = new Usuario();
            // 99 is kept as the type when SageReportLoad leaves the value unchanged.
            short lnTipo = 99;
            string lcPath = string.Empty;
            string lcPrint = string.Empty;

            // Nothing is restored without a report file or when no printer is listed, so the
            // controls keep their current values.
            if (!string.IsNullOrWhiteSpace(tcReportFile) && printerSelector1.PrintersCount > 0)
            {
                usuario.SageReportLoad(tcReportFile, ref lnTipo, ref lcPath, ref lcPrint);
                if (!string.IsNullOrWhiteSpace(lcPath))
                {
                    // The stored path is restored only when one was saved; otherwise the text box
                    // keeps its text.
                    ewtbFileToSave.Text = _GetFilePath(lcPath.Trim());
                }

                // _Tipo must be assigned before _SelectDefaultOptions, because that method
                // switches on _Tipo rather than on a parameter.
                _Tipo = lnTipo;
                _SetTipo(lnTipo);
                _SelectDefaultOptions();
                // The printer is set last, after the type and format options have been restored.
                printerSelector1.Printer = lcPrint;
            }
        }

        /// <summary>
        /// Guarda la ultima impresora que hemos utilizado en la frm
        /// </summary>
        protected void _SaveDefaultImpresora(string tcReportFile = "")
        {
            Usuario usuario = new Usuario();
            // The type saved is whatever _Tipo holds at call time, so it has to be up to date
            // before this call.
            short lnTipo = _Tipo;
            string lcPath = string.Empty;
            string lcPrint = string.Empty;

            if (string.IsNullOrEmpty(tcReportFile))
            {
                // Falls back the same way the button handlers do: the user config report file
                // first, then _ReportFile.
                tcReportFile = string.IsNullOrEmpty(_ReportFileUserConfig) ? _ReportFile : _ReportFileUserConfig;
            }

            if (!string.IsNullOrWhiteSpace(tcReportFile))
            {
                lcPath = ewtbFileToSave.Text.Trim();
                // A path with no backslash, or one whose folder does not exist, is rebased on the
                // desktop. For example, "lista.pdf" becomes Desktop\lista.pdf. A rooted path such
                // as "Z:\nada\a.pdf" comes back unchanged, because Path.Combine returns a rooted
                // second argument as it is.
                if (!lcPath.Contains("\\") || (lcPath.Contains("\\") && !Directory.Exists(lcPath.Substring(0, lcPath.LastIndexOf("\\")))))
                {
                    lcPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), lcPath);
                }

                lcPrint = printerSelector1.Printer;
                if (!string.IsNullOrWhiteSpace(lcPrint))
                {
                    // Without a selected printer nothing is saved, so the path and type are not
                    // stored either.
                    usuario.SageReportSave(tcReportFile, lnTipo, lcPath, lcPrint);
                }
            }
        }

        private void _SelectDefaultOptions()
        {
            // tlSelected is cleared when a case matches, so false here means a format was chosen.
            bool tlSelected = true;
            switch ((Report.ReportAction)_Tipo)
            {
                case Report.ReportAction.xlsx:
                    ewrbExportarExcel.Checked = true;
                    tlSelected = false;
                    break;
                case Report.ReportAction.html:
                    ewrbExportarHtml.Checked = true;
                    tlSelected = false;
                    break;
                case Report.ReportAction.pdf:
                    ewrbExportarPdf.Checked = true;
                    tlSelected = false;
                    break;
                case Report.ReportAction.txt:
                    ewrbExportarTexto.Checked = true;
                    tlSelected = false;
                    break;
                case Report.ReportAction.xml:
                    ewrbExportarXml.Checked = true;
                    tlSelected = false;
                    break;
                case Report.ReportAction.xls:
                    ewrbExportarXls.Checked = true;
                    tlSelected = false;
                    break;
                case Report.ReportAction.delimited:
                    ewrbExportarCSV.Checked = true;
                    tlSelected = false;
                    break;
                default:
                    break;
            }

            //Revisa que este seleccionado alguno
            if (!tlSelected && !ewrbExportarExcel.Checked && !ewrbExportarHtml.Checked && !ewrbExportarXls.Checked && !ewrbExportarXml.Checked && !ewrbExportarTexto.Checked && !ewrbExportarPdf.Checked && !ewrbExportarHtml.Checked && !ewrbExportarCSV.Checked)
            {
                ewrbExportarExcel.Checked = true;
            }
        }
    }
}
