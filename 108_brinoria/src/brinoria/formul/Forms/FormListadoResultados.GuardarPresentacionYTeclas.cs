/*
 * Saves the results form's current presentation, and handles its keyboard shortcuts and disposal.
 * _SavePresentacion does nothing unless tlSave is set. When it is, it serializes the report layout
 * and reads the save panel's id, name, public and default settings. It then builds one Config XML
 * from the search controls and one from the analysis controls, and hands everything to
 * _Listado._SaveUserPresentacion. Only a successful save leads to moving the report file and
 * refreshing paths and the initial configuration. Dispose detaches button and menu handlers before
 * dropping their dictionaries.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;

using brinoria.db;
using brinoria.formul.Clases;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.objetos;

using Timer = System.Windows.Forms.Timer;

#pragma warning disable
namespace brinoria.formul.Forms
{
    public partial class FormListadoResultados : FormBase
    {
        #region Funciones privadas
        /// <summary>
        /// Returns true when tlSave is false, so "nothing to save" counts as success. tlPublico
        /// only reaches the file move; the saved record's public flag comes from the panel instead.
        /// </summary>
        private bool _SavePresentacion(bool tlSave = false, bool tlPublico = false)
        {
            bool llOk = true;
            if (tlSave)
            {
                // Column widths are refreshed first so the serialized report reflects the widths
                // the user currently sees.
                _oManager._RefreshUserWidth();

                #region Reports
                XElement xmlReport = _oManager._ToXElement();
                // Stays -1 when no saved presentation is selected in the panel; otherwise it is
                // the selected item's "id" converted to an integer.
                int liID = -1;
                if (_ImprimirExportar._PanelGuardarExpresiones._SelectedItem != null)
                {
                    liID = Convert.ToInt32(_ImprimirExportar._PanelGuardarExpresiones._SelectedItem["id"]);
                }
                // Used when the panel's name is null, empty or whitespace, e.g. a name of "  " is
                // saved as "Presentación".
                string lsNombre = "Presentación";
                if (!string.IsNullOrWhiteSpace(_ImprimirExportar._PanelGuardarExpresiones._Nombre))
                {
                    lsNombre = _ImprimirExportar._PanelGuardarExpresiones._Nombre;
                }
                bool lbPublico = _ImprimirExportar._PanelGuardarExpresiones._Publico;
                bool lbPorDefecto = _ImprimirExportar._PanelGuardarExpresiones._Defecto;
                #endregion

                #region Config
                // Colors are stored by name through FUNCTIONS.Color_To_Name, checkboxes as their
                // Checked booleans and selections as their SelectedIndex.
                XElement xmlConfigBuscar = new XElement("Config",
                    new XElement("Buscar",
                        new XElement("ewcbBuscarColumna", ewcbBuscarColumna.SelectedIndex),
                        new XElement("ewtbBuscarBuscar", ewtbBuscarBuscar.Text),
                        new XElement("ewcbBuscarCoincidir", ewcbBuscarCoincidir.Checked),
                        new XElement("ewcbBuscarInicio", ewcbBuscarInicio.Checked),
                        new XElement("ewcbBuscarFinal", ewcbBuscarFinal.Checked),
                        new XElement("ewcbBusquedaAtras", ewcbBusquedaAtras.Checked),
                        new XElement("ewcbBuscarIncremental", ewcbBuscarIncremental.Checked),
                        new XElement("ewcbBuscarResaltar", ewcbBuscarResaltar.Checked),
                        new XElement("btColorPicker", FUNCTIONS.Color_To_Name(btColorPicker.BackColor)),
                        new XElement("ewcbBuscarFiltrar", _ImprimirExportar._PanelGuardarExpresiones.FiltrarRegistros)));

                // Both Config elements record the same FiltrarRegistros flag from the save panel,
                // not a flag of their own.
                XElement xmlConfigAnalizar = new XElement("Config",
                    new XElement("Analizar",
                        new XElement("ExpresionLetra", ewtbAnalizarLetra.Text),
                        new XElement("ExpresionFondo", ewtbAnalizarFondo.Text),
                        new XElement("ExpresionLetraSiCumple", FUNCTIONS.Color_To_Name(btAnalizarColorPickerLetraSi.BackColor)),
                        new XElement("ExpresionLetraSiNoCumple", FUNCTIONS.Color_To_Name(btAnalizarColorPickerLetraNo.BackColor)),
                        new XElement("ExpresionLetraAplicarEn", ewcbAnalizarAplicarLetra.SelectedIndex),
                        new XElement("ExpresionFondoSiCumple", FUNCTIONS.Color_To_Name(btAnalizarColorPickerFondoSi.BackColor)),
                        new XElement("ExpresionFondoSiNoCumple", FUNCTIONS.Color_To_Name(btAnalizarColorPickerFondoNo.BackColor)),
                        new XElement("ExpresionFondoAplicarEn", ewcbAnalizarAplicarFondo.SelectedIndex),
                        new XElement("ewcbAnalizarFiltrar", _ImprimirExportar._PanelGuardarExpresiones.FiltrarRegistros)
                    ));
                #endregion

                llOk = _Listado._SaveUserPresentacion(xmlReport, xmlConfigBuscar, xmlConfigAnalizar, liID, lsNombre, lbPublico, lbPorDefecto);
                if (llOk)
                {
                    // The move result only decides whether the report path is refreshed. It never
                    // changes llOk, and the initial config is refreshed after any successful save.
                    bool llOkMove = _oManager._MoveFileReport(liID, tlPublico);
                    if (llOkMove)
                    {
                        _ImprimirExportar._RefreshReportPath();
                    }
                    _oManager._RefreshConfigInicial();
                }
            }
            return llOk;
        } 
        #endregion

        #region Eventos
        /// <summary>
        /// Each matched shortcut runs its action and then still falls through to
        /// base.ProcessCmdKey, whose result is returned, so the key is not marked as handled here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.I:
                    _ImprimirExportar._ShowPanel("Imprimir", false);
                    break;
                case Keys.Control | Keys.E:
                    _ImprimirExportar._ShowPanel("Exportar", false);
                    break;
                case Keys.Control | Keys.G:
                    _ImprimirExportar._ShowPanel("Guardar", false);
                    break;
                case Keys.Control | Keys.F:
                    imprimirExportar1__Click_Filter();
                    break;
                case Keys.Control | Keys.R:
                    _ImprimirExportarRefreshListado();
                    break;
                // Ctrl+S closes the form rather than saving.
                case Keys.Control | Keys.S:
                    Close();
                    break;
                // Ctrl+H is matched but does nothing, so it behaves like an unmatched key.
                case Keys.Control | Keys.H:
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        } 
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are detached while the dictionaries still exist. The null-conditional
                // clears also cope with dictionaries that are already null.
                CancelarEventosBotones();
                CancelarEventosToolStripMenuItems();

                _dictBotones?.Clear();
                _dictBotones = null;

                _dictToolStripMenuItemsBotones?.Clear();
                _dictToolStripMenuItemsBotones = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
#pragma warning restore
