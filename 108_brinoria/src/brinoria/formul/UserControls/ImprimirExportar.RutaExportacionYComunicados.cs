/*
 * Partial of the ImprimirExportar user control that handles the export format, the export file
 * path and the launch of the communications wizard. The format radio buttons are the source of
 * truth for the chosen format, and _SetTipo either reads them into _Tipo or checks the button
 * matching a given action. Both typing a path and switching format go through _SetExtensionValue,
 * so the file name's extension follows the checked format. _GetFilePath rebuilds a full path and
 * falls back to the desktop and the report title. Before the communications wizard opens,
 * visibility and caption from the current column layout are copied into the result table's column
 * metadata.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.enumerations;
using brinoria.formul.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using CallaBex.S50.Comunicados.Visual.Forms;

#endregion

namespace brinoria.formul.UserControls
{
    public partial class ImprimirExportar : UserControl
    {
        /// <summary>
        /// Chequear el control radio button de la extensión
        /// </summary>
        private void _SetTipo(int tcTipo = -1)
        {
            // A value of zero or below (the default is -1) means read mode: _Tipo is taken from
            // the first checked button, tested in the order Excel, Html, Pdf, Texto, Xml, Xls,
            // CSV.
            if (tcTipo <= 0)
            {
                if (ewrbExportarExcel.Checked)
                {
                    _Tipo = Convert.ToInt16(Report.ReportAction.xlsx);
                    return;
                }
                if (ewrbExportarHtml.Checked)
                {
                    _Tipo = Convert.ToInt16(Report.ReportAction.html);
                    return;
                }
                if (ewrbExportarPdf.Checked)
                {
                    _Tipo = Convert.ToInt16(Report.ReportAction.pdf);
                    return;
                }
                if (ewrbExportarTexto.Checked)
                {
                    _Tipo = Convert.ToInt16(Report.ReportAction.txt);
                    return;
                }
                if (ewrbExportarXml.Checked)
                {
                    _Tipo = Convert.ToInt16(Report.ReportAction.xml);
                    return;
                }
                if (ewrbExportarXls.Checked)
                {
                    _Tipo = Convert.ToInt16(Report.ReportAction.xls);
                    return;
                }
                if (ewrbExportarCSV.Checked)
                {
                    _Tipo = Convert.ToInt16(Report.ReportAction.delimited);
                    return;
                }
                // No format button is checked, so rtf is the fallback.
                _Tipo = Convert.ToInt16(Report.ReportAction.rtf);
            }
            else
            {
                // Write mode checks the button for the given action; an action with no case here,
                // such as rtf, leaves the buttons as they are.
                switch ((Report.ReportAction)tcTipo)
                {
                    case Report.ReportAction.xls:
                        ewrbExportarXls.Checked = true;
                        break;
                    case Report.ReportAction.html:
                        ewrbExportarHtml.Checked = true;
                        break;
                    case Report.ReportAction.pdf:
                        ewrbExportarPdf.Checked = true;
                        break;
                    case Report.ReportAction.txt:
                        ewrbExportarTexto.Checked = true;
                        break;
                    case Report.ReportAction.xml:
                        ewrbExportarXml.Checked = true;
                        break;
                    case Report.ReportAction.xlsx:
                        ewrbExportarExcel.Checked = true;
                        break;
                    // Both delimited and csv select the CSV button, but read mode turns that
                    // button back into delimited, so csv comes back as delimited.
                    case Report.ReportAction.delimited:
                    case Report.ReportAction.csv:
                        ewrbExportarCSV.Checked = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Establecer la información que tiene que mostrar el listado
        /// </summary>
        private void _EstablecerInfo(TipoInformacionListado toTipo)
        {
            // With no listado set, the panel is left as it is.
            if (_Listado != null)
            {
                // The information panel is created once, lazily, and only when the listado has
                // information entries; later calls reuse it.
                if (_Listado._Informacion.Count > 0 && _oInformacionListado == null)
                {
                    _oInformacionListado = new InformacionListado();
                    _oInformacionListado.Dock = DockStyle.Fill;
                    _oInformacionListado._BackColor = PanelPrincipal.BackColor;
                    ewPanelInfo.Controls.Add(_oInformacionListado);
                }
                List<IInformacionListado> loInformacion = _Listado._Informacion.Where(loInfo => loInfo._Tipo == toTipo).ToList();
                if (loInformacion.Count > 0)
                {
                    // The filtered list can only be non-empty when _Informacion is non-empty, so
                    // the panel already exists by this point.
                    _oInformacionListado._Informacion = loInformacion;
                    ewPanelInfo.Visible = true;
                }
                else
                {
                    ewPanelInfo.Visible = false;
                }
            }
        }

        #region Events

        private void ewtbFileToSave_TextChanged(object sender, EventArgs e)
        {
            // Called with no argument, _GetFilePath normalizes whatever is in the text box: it
            // takes the directory and name from the box and fills in defaults for any missing
            // part.
            string str = _GetFilePath();
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }
            // The normalized path replaces the typed text, then the extension is forced to match
            // whichever format button is checked.
            ewtbFileToSave.Text = str;
            if (ewrbExportarExcel.Checked)
            {
                _SetExtensionValue(Report.ReportAction.xlsx);
            }
            if (ewrbExportarXml.Checked)
            {
                _SetExtensionValue(Report.ReportAction.xml);
            }
            if (ewrbExportarTexto.Checked)
            {
                _SetExtensionValue(Report.ReportAction.txt);
            }
            if (ewrbExportarPdf.Checked)
            {
                _SetExtensionValue(Report.ReportAction.pdf);
            }
            if (ewrbExportarHtml.Checked)
            {
                _SetExtensionValue(Report.ReportAction.html);
            }
            if (ewrbExportarXls.Checked)
            {
                _SetExtensionValue(Report.ReportAction.xls);
            }
            if (ewrbExportarCSV.Checked)
            {
                _SetExtensionValue(Report.ReportAction.delimited);
            }
        }

        /// <summary>
        /// Retorna la ruta que tiene que ser guardado el informe
        /// </summary>
        private string _GetFilePath(string tcPathTemp = "")
        {
            // Both parts start empty and are filled from the text box or from the argument; an
            // empty part is replaced with a default further down.
            string loFilename = string.Empty;
            string loDirectory = string.Empty;

            if (string.IsNullOrEmpty(tcPathTemp.Trim()))
            {
                // When the box holds exactly the desktop folder, neither part is taken from it, so
                // the result becomes the desktop plus the default name.
                tcPathTemp = ewtbFileToSave.Text.Trim();

                if (Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) != tcPathTemp)
                {
                    loFilename = System.IO.Path.GetFileName(tcPathTemp);

                    if (!string.IsNullOrWhiteSpace(tcPathTemp))
                    {
                        loDirectory = System.IO.Path.GetDirectoryName(tcPathTemp);
                    }
                }
            }
            else
            {
                // With an explicit path, the file name is kept only when no export name is
                // configured; otherwise the configured name wins below.
                if (string.IsNullOrEmpty(_NombreFicheroExportar))
                {
                    loFilename = Path.GetFileName(tcPathTemp);
                }

                loDirectory = Path.GetDirectoryName(tcPathTemp);
            }

            // Clears a name made only of an extension: GetExtension(".pdf") is ".pdf", which
            // equals the name, so it is cleared; GetExtension("ventas") is "" and the name is
            // kept.
            if (Path.GetExtension(loFilename) == loFilename)
            {
                loFilename = "";
            }
            if (string.IsNullOrWhiteSpace(loFilename))
            {
                // The default name is the configured export name, or else the trimmed report title
                // with "/" replaced by a space, so "Ventas/Compras" becomes "Ventas Compras".
                loFilename = string.IsNullOrEmpty(_NombreFicheroExportar) ? _ReportTitle.Trim().Replace("/", " ") : _NombreFicheroExportar;
            }


            // Makes sure the directory ends in a separator before it is checked for existence and
            // combined with the name.
            if (!string.IsNullOrWhiteSpace(loDirectory) && loDirectory[loDirectory.Length - 1] != Path.DirectorySeparatorChar)
            {
                loDirectory = loDirectory + Path.DirectorySeparatorChar;
            }

            // A missing or non-existent directory, checked both on disk and through the file
            // dialog helper, falls back to the desktop, so "X:\noexiste\inf.pdf" becomes
            // desktop\inf.pdf.
            if (string.IsNullOrWhiteSpace(loDirectory) || !(System.IO.Directory.Exists(loDirectory) || _FileDialog365._DirectoryExists(loDirectory)))
            {
                loDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + Path.DirectorySeparatorChar;
            }
            else if (loDirectory[loDirectory.Length - 1] != Path.DirectorySeparatorChar)
            {
                loDirectory = loDirectory + Path.DirectorySeparatorChar;
            }

            return Path.Combine(loDirectory, loFilename);
        }

        private void _SetExtensionValue(Report.ReportAction reportAction)
        {
            // An empty box is left empty, so switching format never produces a path that is only
            // an extension.
            if (!string.IsNullOrWhiteSpace(ewtbFileToSave.Text))
            {
                ewtbFileToSave.Text = Report._ValidaExtension(reportAction, ewtbFileToSave.Text);
            }
        }

        /// <summary>
        /// Builds the format name shown in the warning label: xlsx shows as "XLS", delimited as
        /// "CSV", and csv or any other action gives no text, which leaves the label untouched.
        /// </summary>
        private void _SetInfoExport(Report.ReportAction reportAction)
        {
            string lcText = "";
            switch (reportAction)
            {
                case Report.ReportAction.xml:
                case Report.ReportAction.pdf:
                case Report.ReportAction.html:
                case Report.ReportAction.xls:
                case Report.ReportAction.txt:
                    lcText = reportAction.ToString().ToUpper();
                    break;
                case Report.ReportAction.xlsx:
                    lcText = "XLS";
                    break;
                case Report.ReportAction.delimited:
                    lcText = "CSV";
                    break;
                case Report.ReportAction.csv:
                default:
                    break;
            }

            // The warning is shown only when the listado has added columns and the format is
            // neither delimited nor xlsx; its text is set even while the label is hidden.
            if (!string.IsNullOrEmpty(lcText) && _oManagerColumns != null)
            {
                ewLabelInfo.Visible = _oManagerColumns._Listado._AddedColumns.Count > 0 && reportAction != Report.ReportAction.delimited && reportAction != Report.ReportAction.xlsx;
                ewLabelInfo._CanChangeStyle = true;
                ewLabelInfo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.DarkOrange;
                ewLabelInfo.Text = string.Format("La exportación en formato {1} utiliza la configuración del diseño.{0}Para incluir las columnas añadidas, vaya a Imprimir y Edite la plantilla desde Sage Reports, donde podrá ajustar el diseño de las nuevas columnas.", Environment.NewLine, lcText);
            }
        }
        #endregion

        /// <summary>
        /// Each format button's Tag holds a Report.ReportAction name, which TryParse turns into the
        /// action.
        /// </summary>
        private void ewrbExportar_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is ewradiobutton)
            {
                ewradiobutton btn = (ewradiobutton)sender;
                Report.ReportAction action;
                if (btn.Checked && Enum.TryParse(btn.Tag.ToString(), out action))
                {
                    // The include-header option is offered only for xlsx; an event for an
                    // unchecked button, or a Tag that is not a valid action name, hides it.
                    ewCkIncluirCab.Visible = action == Report.ReportAction.xlsx;
                    _SetExtensionValue(action);
                    _SetInfoExport(action);
                }
                else
                {
                    ewCkIncluirCab.Visible = false;
                }
            }
        }

        private void ewrbExportarWord_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ewbtOpenPath_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ewtbReportFile.Text))
            {
                // The directory is everything before the last backslash, so
                // "C:\Informes\ventas.pdf" gives "C:\Informes", which the shell then opens.
                string lcPath = ewtbReportFile.Text.Substring(0, ewtbReportFile.Text.LastIndexOf("\\"));
                if (Directory.Exists(lcPath))
                {
                    System.Diagnostics.Process.Start(lcPath);
                }
                else
                {
                    FUNCTIONS._MessageBox("No hemos podido abrir el directorio \"" + lcPath + "\" ya que no existe.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // The panel is hidden first, and then any subscriber is told that it was shown or
            // hidden.
            hideImportarPanel(false);
            if (_OnShowHide != null)
            {
                _OnShowHide();
            }
        }

        private void ImprimirExportar_SizeChanged(object sender, EventArgs e)
        {
            // The main layout is shown again on resize only while the control is marked as open.
            if (_bIsOpen)
            {
                ewTableLayoutTodo.Visible = true;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The file dialog helper is released here, but only inside the components != null
                // branch.
                if (_oFileDialog365 != null)
                {
                    _oFileDialog365.Dispose();
                    _oFileDialog365 = null;
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void _Refresh()
        {
            // A refresh covers only the report path.
            _RefreshReportPath();
        }

        private void _RefreshComunicados()
        {
            // The communications button appears only when the listado yields at least one
            // communication.
            bool lbVisible = _oListado._GetComunicados().Count > 0;
            btComunicados.Visible = lbVisible;
        }

        private void btComunicados_Click(object sender, EventArgs e)
        {
            // Unsaved column changes block the wizard, because it works from the saved listado.
            if (_ManagerColumns._Changed())
            {
                FUNCTIONS._MessageBox("El listado se ha modificado. Para poder crear un comunicado ha de guardar el listado con la modificación desde el botón guardar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            if (_oListado._GetComunicados().Count > 0)
            {
                // Each column in the current layout passes its visibility and caption into the
                // matching result column's ExtendedProperties, under the keys "VISIBLE" and
                // "CAPTION".
                foreach (KeyValuePair<string, ColumnDefinition> kvp in _oManagerColumns._PresentacionActual)
                {
                    if (_oListado._Resultados.Columns.Contains(kvp.Key))
                    {
                        _AddExtended(_oListado._Resultados.Columns[kvp.Key], "VISIBLE", kvp.Value._Visible);
                        _AddExtended(_oListado._Resultados.Columns[kvp.Key], "CAPTION", kvp.Value._Titulo);
                    }
                    else
                    {
                        _AddExtended(_oListado._Resultados.Columns[kvp.Key], "VISIBLE", false);
                    }
                }

                // The wizard gets the listado whose result columns now carry this metadata, and it
                // is shown modally.
                frmAsistenteComunicados fAsistenteComunicados = new frmAsistenteComunicados(_oListado);
                fAsistenteComunicados._ShowDialog();
            }
            else
            {
                FUNCTIONS._MessageBox("El listado no tiene columna con cliente, proveedor, vendedor, cuenta contable o usuario. Si desea configurar un comunicado tendrá que agregar alguna de estas columnas al informe.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }


        }

        private void _AddExtended(DataColumn toColumn, string tcKey, object toValue)
        {
            if (toColumn == null)
            {
                return;
            }

            // Add throws when the key already exists, so an existing key is overwritten through
            // the indexer; a null column is ignored above.
            if (toColumn.ExtendedProperties.ContainsKey(tcKey))
            {
                toColumn.ExtendedProperties[tcKey] = toValue;
            }
            else
            {
                toColumn.ExtendedProperties.Add(tcKey, toValue);
            }
        }
    }
}
