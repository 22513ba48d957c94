/*
 * Loads the saved printer and option choices for a report and runs the collapsible side panel of a
 * print and export control. A lateral button click expands the panel onto the matching tab (print,
 * export, save or communications) and resizes the host container, while collapsing brings back the
 * narrow button strip. How the host is resized depends on its exact runtime type: Absolute table
 * columns, a splitter distance, or a plain panel's width and left edge, each switching between
 * _PanelPlegadoWidth and _PanelDesplegadoWidth. Show and hide wrap their changes in _SupendLayout
 * and _ResumeLayout, which share the _bIsSuspend flag, and _bIsOpen records whether the panel is
 * expanded. The file also picks an export path through a dialog filtered by the chosen format, and
 * opens the report editor only when no column changes are pending.
 */
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.enumerations;
using brinoria.formul.Clases;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.reports;
using static brinoria.functions.FUNCTIONS;
using Word = Microsoft.Office.Interop.Word;

namespace brinoria.formul.UserControls
{
    public partial class ImprimirExportar : UserControl
    {
        #region Propiedades
        /// <summary>
        /// Carga la configuración del porulsario.
        /// </summary>
        /// <param name="tcReportFile"></param>
        public void _LoadUserConfiguration(string tcReportFile="")
        {
            // With no argument, the user configuration file is preferred over the plain report
            // file whenever it is set; for example, an empty _ReportFileUserConfig and a
            // _ReportFile of "listado" give "listado".
            if (string.IsNullOrEmpty(tcReportFile))
            {
                tcReportFile = string.IsNullOrEmpty(_ReportFileUserConfig) ? _ReportFile : _ReportFileUserConfig;
            }
            // A blank or whitespace-only path stops here, so neither printer nor options are
            // touched; otherwise the printer is selected before the default options are applied.
            if(!string.IsNullOrWhiteSpace(tcReportFile)) { 
                _SelectDefaultImpresora(tcReportFile);
                _SelectDefaultOptions();
            }
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Evento Click del panel de imprimir o exportar. Pesa más.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowHidePanel_Click(object sender, EventArgs e)
        {
            // The clicked button is passed on as the sender because its Tag decides which tab
            // opens.
            _ShowHidePanelClick(sender);
        }

        /// <summary>
        /// Evento Click del panel de imprimir o exportar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tlForze"></param>
        private void _ShowHidePanelClick(object sender, bool tlForze = false)
        { 
            // The panel is always expanded first, and _OnShowHide is raised only afterwards and
            // only when it has subscribers, so they see the panel already laid out.
            showImportarPanel(sender);
            _OnShowHide?.Invoke();
        }

        /// <summary>
        /// Esconde el panel de imprimir o exportar
        /// </summary>
        private void hideImportarPanel(bool tlFirstTime = false)
        {
            // Layout is suspended before the lateral strip and the full table swap visibility, so
            // the host resize below happens without intermediate repaints until _ResumeLayout.
            _SupendLayout();
            _bIsOpen = false;
            ewFlowLayoutLateral.Visible = true;
            ewTableLayoutTodo.Visible = false;
            // Exact runtime types are compared, so a subclass of these containers matches no
            // branch and the host keeps its width; for a splitter host, a container 1000 wide with
            // a collapsed width of 40 gets SplitterDistance 960, leaving the panel side at the
            // right.
            if (this.Parent.GetType() == typeof(ewtablelayoutpanel))
            {
                foreach (ColumnStyle oColumnStyle in ((ewtablelayoutpanel)Parent).ColumnStyles)
                {
                    // Only Absolute columns currently at the expanded width shrink; for example,
                    // with expanded 300 and collapsed 40, a 300-wide column becomes 40 and every
                    // other column is left alone.
                    if (oColumnStyle.SizeType == SizeType.Absolute && oColumnStyle.Width == _PanelDesplegadoWidth)
                    {
                        oColumnStyle.Width = _PanelPlegadoWidth;
                    }
                }
            }
            else if (this.Parent.GetType() == typeof(SplitterPanel))
            {
                ((ewsplitcontainer)Parent.Parent).SplitterDistance = ((ewsplitcontainer)Parent.Parent).Width - _PanelPlegadoWidth;
            }
            else if (this.Parent.GetType() == typeof(ewpanel))
            {
                ((ewpanel)Parent).Width = _PanelPlegadoWidth;
                // The first-time collapse only narrows the panel; later collapses also move it
                // right by expanded minus collapsed width, so Left 500 with widths 300 and 40
                // becomes 760 and the right edge stays at 800.
                if (!tlFirstTime)
                {
                    ((ewpanel)Parent).Left = ((ewpanel)Parent).Left + _PanelDesplegadoWidth - _PanelPlegadoWidth;
                }
            }
            _ResumeLayout();
        }

        /// <summary>
        /// Desactiva los componentes de diseño para reducir repintado mientras se realizan los cambios necesarios
        /// </summary>
        private void _SupendLayout()
        {

            // Each container suspends its layout and each numeric up-down enters BeginInit here,
            // and _ResumeLayout resumes and calls EndInit on the same controls, so a control added
            // to one list needs its counterpart in the other.
            ewpanelTop.SuspendLayout();
            ewpanelExportar.SuspendLayout();
            ewtablelayoutpanelExportar.SuspendLayout();
            ewpanel18.SuspendLayout();
            ewpanel15.SuspendLayout();
            ewpanel12.SuspendLayout();
            ewpanel13.SuspendLayout();
            ewcbBuscar.SuspendLayout();
            ewFlowBotones.SuspendLayout();
            ewpanel8.SuspendLayout();
            ewpanelTLPINCopias.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ewnudImprimirCopies)).BeginInit();
            ewpanelTLPIPaginasAImprimir.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ewnudImprimirMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ewnudImprimirMin)).BeginInit();
            ewpanelTLPIPrinters.SuspendLayout();
            ewpanelFechaImpresion.SuspendLayout();
            ewpanelPrimerNum.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ewnudPrimerNum)).BeginInit();
            ewPanelPie.SuspendLayout();
            ewtablelayoutpanel2.SuspendLayout();
            ewFlowLayoutLateral.SuspendLayout();
            ewTableLayoutTodo.SuspendLayout();
            ewpanel3.SuspendLayout();
            ewtabcontrol1.SuspendLayout();
            tbImprimir.SuspendLayout();
            ewFlowLayoutPanel2.SuspendLayout();
            tbExportar.SuspendLayout();
            tbGuardar.SuspendLayout();
            PanelPrincipal.SuspendLayout();
            // The control itself is suspended last, and the flag is raised only once every nested
            // suspension has been made.
            SuspendLayout();
            _bIsSuspend = true;
        }
        /// <summary>
        /// Ativa de nuevo los componentes de diseño tras haber realizado los cambios necesarios.
        /// </summary>
        private void _ResumeLayout()
        {
            // Without a prior _SupendLayout the flag is false and nothing is resumed, so a second
            // call in a row does nothing.
            if (_bIsSuspend)
            {
                // ResumeLayout(true) applies the layout requests queued while suspended, and
                // several containers also get an explicit PerformLayout to recompute their
                // children straight away.
                ewpanelTop.ResumeLayout(true);
                ewpanelTop.PerformLayout();
                ewpanelExportar.ResumeLayout(true);
                ewtablelayoutpanelExportar.ResumeLayout(true);
                ewpanel18.ResumeLayout(true);
                ewpanel18.PerformLayout();
                ewpanel15.ResumeLayout(true);
                ewpanel15.PerformLayout();
                ewpanel12.ResumeLayout(true);
                ewpanel12.PerformLayout();
                ewpanel13.ResumeLayout(true);
                ewcbBuscar.ResumeLayout(true);
                ewcbBuscar.PerformLayout();
                ewFlowBotones.ResumeLayout(true);
                ewpanel8.ResumeLayout(true);
                ewpanel8.PerformLayout();
                ewpanelTLPINCopias.ResumeLayout(true);
                ewpanelTLPINCopias.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(ewnudImprimirCopies)).EndInit();
                ewpanelTLPIPaginasAImprimir.ResumeLayout(true);
                ewpanelTLPIPaginasAImprimir.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(ewnudImprimirMax)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(ewnudImprimirMin)).EndInit();
                ewpanelTLPIPrinters.ResumeLayout(true);
                ewpanelFechaImpresion.ResumeLayout(true);
                ewpanelFechaImpresion.PerformLayout();
                ewpanelPrimerNum.ResumeLayout(true);
                ewpanelPrimerNum.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(ewnudPrimerNum)).EndInit();
                ewPanelPie.ResumeLayout(true);
                ewPanelPie.PerformLayout();
                ewtablelayoutpanel2.ResumeLayout(true);
                ewtablelayoutpanel2.PerformLayout();
                ewFlowLayoutLateral.ResumeLayout(true);
                ewTableLayoutTodo.ResumeLayout(true);
                ewTableLayoutTodo.PerformLayout();
                ewpanel3.ResumeLayout(true);
                ewtabcontrol1.ResumeLayout(true);
                tbImprimir.ResumeLayout(true);
                ewFlowLayoutPanel2.ResumeLayout(true);
                tbExportar.ResumeLayout(true);
                tbGuardar.ResumeLayout(true);
                PanelPrincipal.ResumeLayout(true);
                ResumeLayout(true);
                // Clearing the flag makes a later _ResumeLayout without a new suspension a no-op.
                _bIsSuspend = false;
            }
        }

        /// <summary>
        /// Muestra el panel, por la opción que se indica.
        /// </summary>
        /// <param name="tcOption"></param>
        public void _ShowPanel(string tcOption = "", bool tlForze = false)
        {
            Accion toOpcion;
            // An unknown or empty name does nothing; "Exportar" parses to Accion.Exportar, and a
            // numeric string such as "99" also parses, reaching the switch's default branch, where
            // nothing happens.
            if (Enum.TryParse(tcOption, out toOpcion))
            {
                _ShowPanel(toOpcion, tlForze);
            }
        }

        /// <summary>
        /// Muestra el panel, por la opción que se indica.
        /// </summary>
        /// <param name="toOpcion"></param>
        public void _ShowPanel(Accion toOpcion, bool tlForze = false)
        {
            // Each panel action is routed through its lateral button, so the same path as a user
            // click is followed; Filtrar and Refrescar have no panel and are ignored.
            switch (toOpcion)
            {
                case Accion.Imprimir:
                    _ShowHidePanelClick(btPrintOptions, tlForze);
                    break;
                case Accion.Exportar:
                    _ShowHidePanelClick(btExportOptions, tlForze);
                    break;
                case Accion.Guardar:
                    _ShowHidePanelClick(btDatosOptions, tlForze);
                    break;
                case Accion.Comunicados:
                    _ShowHidePanelClick(btComunicados, tlForze);
                    break;
                case Accion.Filtrar:
                case Accion.Refrescar:
                    break;
                default:
                    //no se hace nada.
                    break;
            }
        }

        /// <summary>
        /// Muestra el panel de imprimir o exportar
        /// </summary>
        private void showImportarPanel(object sender)
        {
            // The lateral strip is hidden before layout is suspended, then _bIsOpen marks the
            // panel as expanded.
            ewFlowLayoutLateral.Visible = false;
            _SupendLayout();
            _bIsOpen = true;
            Accion toAccion;
            // The sender is expected to be an ewbutton: its image is copied onto the header and
            // its Tag chooses the tab.
            ewbutton oEWB = sender as ewbutton;
            btCabecera.Image = oEWB.Image;
            btCabecera._PropiedadesDeEstilos._AplicarEstilos = false;
            // A Tag that is not a defined Accion value falls back to default(Accion), which the
            // switch below handles like any other value.
            toAccion = Enum.IsDefined(typeof(Accion), oEWB.Tag) ? (Accion)(oEWB.Tag) : default(Accion);
            switch (toAccion)
            {
                case Accion.Imprimir:
                    ewImprimirTitle.Text = oEWB.Text;
                    ewtabcontrol1.SelectedTab = tbImprimir;
                    // The print tab is sized to its flow panel plus a 10-pixel margin, while the
                    // export, save and communications tabs use a fixed height of 470.
                    ewtabcontrol1.Height = ewFlowLayoutPanel2.Height + 10;
                    _EstablecerInfo(TipoInformacionListado.Imprimir);
                    break;
                case Accion.Exportar:
                    ewImprimirTitle.Text = oEWB.Text;
                    // The file-name TextChanged handler is called directly with null arguments, so
                    // whatever it derives from the current export path is recomputed before the
                    // tab is shown.
                    ewtbFileToSave_TextChanged(null, null);
                    ewtabcontrol1.SelectedTab = tbExportar;
                    ewtabcontrol1.Height = 470;
                    _EstablecerInfo(TipoInformacionListado.Exportar);
                    break;
                case Accion.Guardar:
                    ewImprimirTitle.Text = oEWB.Text;
                    ewtabcontrol1.Height = 470;
                    ewtabcontrol1.SelectedTab = tbGuardar;
                    _EstablecerInfo(TipoInformacionListado.Guardar);
                    break;
                case Accion.Comunicados:
                    ewImprimirTitle.Text = oEWB.Text;
                    ewtabcontrol1.Height = 470;
                    ewtabcontrol1.SelectedTab = tbComunicados;
                    _EstablecerInfo(TipoInformacionListado.Comunidados);
                    break;
                default:
                    // Any action other than the four panel actions collapses the panel instead of
                    // opening a tab.
                    hideImportarPanel();
                    break;
            }
            // Opening mirrors hideImportarPanel: the splitter leaves the expanded width at the
            // right, and a plain panel grows leftwards by the same difference so its right edge
            // stays fixed. A table layout parent widens its collapsed Absolute columns back.
            if (this.Parent.GetType() == typeof(ewtablelayoutpanel))
            {
                foreach (ColumnStyle oColumnStyle in ((ewtablelayoutpanel)Parent).ColumnStyles)
                {
                    if (oColumnStyle.SizeType == SizeType.Absolute && oColumnStyle.Width == _PanelPlegadoWidth)
                    {
                        oColumnStyle.Width = _PanelDesplegadoWidth;
                    }
                }
            }
            else if (this.Parent.GetType() == typeof(SplitterPanel))
            {
                ((ewsplitcontainer)Parent.Parent).SplitterDistance = ((ewsplitcontainer)Parent.Parent).Width - _PanelDesplegadoWidth;
            }
            else
            {
                if (this.Parent.GetType() == typeof(ewpanel))
                {
                    ((ewpanel)Parent).Width = _PanelDesplegadoWidth;
                    ((ewpanel)Parent).Left = ((ewpanel)Parent).Left + _PanelPlegadoWidth - _PanelDesplegadoWidth;
                }
            }
            _ResumeLayout();
        }

        #region Imprimir y Exportar

        /// <summary>
        /// Abre Dialogo para seleccionar la carpeta del fichero para Exportar el listado
        /// </summary>
        private void buttonFolder_Click(object sender, EventArgs e)
        {
            string selectedPath;
            string fileName = "";
            // The filter follows the first checked format radio button in this order, and with
            // none checked the dialog lists all files.
            if (ewrbExportarExcel.Checked)
            {
                selectedPath = "Archivos de Excel (*.xlsx;*.xls)|*.xlsx;*.xls|Todos los archivos (*.*)|*.*";
            }
            else if (ewrbExportarHtml.Checked)
            {
                selectedPath = "Archivos Htm (*.htm;*.html)|*.htm;*html|Todos los archivos (*.*)|*.*";
            }
            else if (ewrbExportarPdf.Checked)
            {
                selectedPath = "Archivos Pdf (*.pdf)|*.pdf|Todos los archivos (*.*)|*.*";
            }
            else if (ewrbExportarTexto.Checked)
            {
                selectedPath = "Archivos Txt (*.txt)|*.txt|Todos los archivos (*.*)|*.*";
            }
            else if (ewrbExportarWord.Checked)
            {
                selectedPath = "Archivos de Word (*.docx;*.doc)|*.docx;*.doc|Todos los archivos (*.*)|*.*";
            }
            else if (ewrbExportarXml.Checked)
            {
                selectedPath = "Archivos XML (*.xml)|*.xml|Todos los archivos (*.*)|*.*";
            }
            else if (ewrbExportarXls.Checked)
            {
                selectedPath = "Archivos de tabla dinámica de Excel (*.xls)|*.xls|Todos los archivos (*.*)|*.*";
            }
            else if (ewrbExportarCSV.Checked)
            {
                selectedPath = "Archivos de CSV (*.csv)|*.csv|Todos los archivos (*.*)|*.*";
            }
            else
            {
                selectedPath = "Todos los archivos (*.*)|*.*";
            }
            DialogResult loResult;
            // A global variable chooses between a custom dialog seeded with the current path and
            // the standard SaveFileDialog using the same filter; Convert.ToBoolean of a null value
            // yields false, which picks the standard dialog.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                loResult = _FileDialog365._GetPathFile("Seleccione el fichero", selectedPath, ewtbFileToSave.Text);
                if (loResult == DialogResult.OK)
                {
                    fileName = _FileDialog365._Path;
                }
            }
            else
            {
                saveFileDialog1.Filter = selectedPath;
                loResult = saveFileDialog1.ShowDialog();
                if (loResult == DialogResult.OK)
                {
                    fileName = saveFileDialog1.FileName;
                }
            }
            // The text box is overwritten only on OK, so cancelling either dialog keeps the
            // previous path.
            if (loResult == DialogResult.OK)
            {
                ewtbFileToSave.Text = fileName;
            }
        }

        #endregion

        #endregion

        #region Reportes (API)
        /// <summary>
        /// Editar el informe (fichero .srt, .srx).
        /// </summary>
        /// <param name="sender">origen del evento.</param>
        /// <param name="e">argumentos del evento.</param>
        private void ewbtEditar_Click(object sender, EventArgs e)
        {
            bool tl_Continuar = true;
            // Editing is allowed only while the column manager reports no pending changes;
            // otherwise the save panel is opened and the user is told to save first.
            if (!_ManagerColumns._Changed())
            {

                if (Report.IsSageReportInstaled())
                {
                    // Subscribers to _Click_Imprimir_Before can set the ref flag to false to
                    // cancel editing; with no subscriber it stays true.
                    _Click_Imprimir_Before?.Invoke(ref tl_Continuar);
                    if (tl_Continuar)
                    {
                         
                        ReportTPV report = new ReportTPV();
                        // _LoadReport fills the new report through the ref parameter, and the
                        // editor opens only when it returns true.
                        if (_LoadReport(ref report))
                        {
                            report._OpenEditor();
                        }
                        // The report path is refreshed after every load attempt, whether or not
                        // the editor opened.
                        _RefreshReportPath();
                    }
                }
                else
                {
                    // When the report designer is not installed, a warning is shown through the
                    // parent form's _MessageBox, resolved at runtime through dynamic.
                    string msg = "Sage Reports no esta instalado." + Environment.NewLine + "No se puede editar las plantillas.";
                    ((dynamic)_ParentForm)._MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            else
            {
                // The save panel is shown before the information message about the unsaved
                // changes.
                _ShowPanel(Accion.Guardar, true);
                _MessageBox("Hay cambios sin guardar, no se puede editar el report hasta que se hayan guardado", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }
        #endregion
    }
}
