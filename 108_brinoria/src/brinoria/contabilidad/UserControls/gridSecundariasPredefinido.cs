/*
 * Edits the analytic breakdown of one account line in a WinForms grid: secondary codes on levels 1
 * and 2, or a single full analytic code when the company imputes by full plan. The rows come from
 * a SecundariasPredefinidos object, filtered to one plan code. Setting _Negocio or _PlanContable
 * calls Binding, which reloads that plan's lines, rebuilds the columns and recomputes the totals.
 * ModoPlantilla swaps amounts for percentages that must total 100. Settings read in the
 * constructor decide whether the control is active, whether codes are typed by hand and whether
 * level 2 shows, and so which events get wired. Grid events lock or clear cells, colour unbalanced
 * totals red, and raise two events: one to refresh an image and one to send focus back to the
 * related line once everything is distributed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using brinoria;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.contabilidad.Predefinidos;
using System.ComponentModel;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.botones;
using brinoria.functions;
using static brinoria.contabilidad.Predefinidos.SecundariasPredefinidos;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    public class gridSecundariasPredefinido : UserControl
    {
        /// <summary>
        /// Raised when focus should return to the related line: after a distributed amount or
        /// percentage is confirmed, on Left from the first column, or when a full-plan grid is
        /// emptied.
        /// </summary>
        public delegate void _FocusLineaRelacionadaHandler();
        /// <summary>
        /// Raised after edits, deletions and bulk actions so the host can redraw whatever reflects
        /// the analytic plan's state.
        /// </summary>
        public delegate void _RefreshImagenPlanAnaliticoHandler();

        bool _lModoPlantilla;
        public bool ModoPlantilla {
            get
            {
                return _lModoPlantilla;
            }
            set
            {
                // Columns are rebuilt only on a real change. Their visibility, captions and bound
                // properties depend on this mode, so the rebuild must follow the assignment.
                bool lChange = value != _lModoPlantilla;
                _lModoPlantilla = value;
                if (lChange)
                   ConfigurarGridSecundarias();
            }
        }
        /// <summary>
        /// The values below are defaults that the constructor overwrites from global settings when
        /// not in design mode.
        /// </summary>
        int _nDecimales;
        bool _lSecundar = true;
        bool _lSecManual;
        bool _lSecRepAsiAutomatico;
        bool _lSecRepPorcentaje;
        bool _lColNivel2Visible = true;
        ewbutton _oBotonOpciones;
        bool _bReadOnly;
        /// <summary>
        /// Set when an edit leaves the amounts fully distributed. The next column change is then
        /// cancelled once and the flag cleared, and focus goes to the related line instead.
        /// </summary>
        bool _lFocusLineasAsiento;
        /// <summary>
        /// Amount columns and totals use this mask; _oMascaraTpc formats percentage columns and the
        /// totals in template mode.
        /// </summary>
        ewMascara _oMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
        ewMascara _oMascaraTpc = new ewMascara("999.99");
        string _lcPlanContable = string.Empty;

        /// <summary>
        /// Selects plan 1 or 2. It drives the header text, the description in the title, and which
        /// level the browser lists when only defined levels are shown.
        /// </summary>
        int _nPlanAnalitico = 1;

        /// <summary>
        /// Length of a complete full-plan code. A shorter or longer all-digit entry in CuentaNA1 is
        /// treated as a root and opens the browser.
        /// </summary>
        int _nAnchoCodigoAnaliticoCompleto = 5;

        /// <summary>
        /// Solo muestra en el panel los niveles analíticos definidos en el desglose
        /// </summary>
        readonly bool _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));
        /// <summary>
        /// Visible columna porcentaje dentro de Desglose analítico (Modo Plantilla)
        /// </summary>
        readonly bool _lColPorcentajeVisible = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_DistSec"));

        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                // The grid-wide value is applied first, and then code and name columns are forced
                // read-only again, whatever value was passed. Codes stay locked unless they are
                // typed by hand, and names are always locked. Level-2 columns exist only outside
                // full-plan mode, so they are touched only there.
                _bReadOnly = value;
                mantegridSecundarias._ReadOnly = _bReadOnly;
                if (_lSecundar)
                {
                    if (!_lSecManual)
                    {
                        mantegridSecundarias._Grid.Columns["CuentaNA1"].ReadOnly = true;
                        if (!_lPlanAnaliticoCompleto)
                            mantegridSecundarias._Grid.Columns["CuentaNA2"].ReadOnly = true;
                    }
                    mantegridSecundarias._Grid.Columns["NombreNA1"].ReadOnly = true;
                    if (!_lPlanAnaliticoCompleto)
                        mantegridSecundarias._Grid.Columns["NombreNA2"].ReadOnly = true;
                }
            }
        }

        private System.ComponentModel.IContainer components;
        ewpanel ewpanelTotalSecundarias;
        ewtextbox ewtextboxTotalSecundarias;
        Mantegrid mantegridSecundarias;
        ewtextbox ewtextboxTotalSecundarias1;
        ewlabel ewlabelTotalNA1;
        ewlabel ewlabelTotalNA2;
        ewPanelTitulo ewPanelTituloSecundarias;
        private brinoria.contabilidad.Predefinidos.SecundariasPredefinidos _oNegocio;
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SecundariasPredefinidos _Negocio {
            get { return _oNegocio; }
            set 
            {
                // Binding and the title both read the new object, so the assignment must come
                // first.
                _oNegocio = value;
                Binding();
                RefrescarDescripcionNivelAnalitico();
            }
        }
        string _cPlanContable = string.Empty;
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _PlanContable {
            get {
                // The plan reads as empty until a business object exists. Binding then shows an
                // empty list instead of querying a null object.
                if (_Negocio != null)
                {
                    return _cPlanContable;
                }
                return "";
            }
            set {
                _lcPlanContable = value;

                // The browse button filters by plan only in full-plan mode. In level mode the plan
                // is passed later, when the browser is configured.
                if (_lPlanAnaliticoCompleto)
                {
                    _btBrowSecundar._Plan = value;
                }

                _cPlanContable = value;
                // Rebinding here keeps the grid, columns and totals in step with the new plan
                // code.
                Binding(); 
                RefrescarDescripcionNivelAnalitico();
            }
        }

        private BindingList<Secundaria> GetLineas()
        {
            return _Negocio.GetLineasPlan(_PlanContable);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _PlanAnalitico
        {
            get
            {
                return _nPlanAnalitico;
            }
            set
            {
                // Accepts only 1 or 2; any other value, such as 0 or 3, leaves the current plan
                // unchanged.
                if ((value >= 1 && value <= 2) && _nPlanAnalitico != value)
                    _nPlanAnalitico = value;
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ewgrid _Grid;
        btBrowSecundar _btBrowSecundar;
        btManteSecundar _btManteSecundar;
        /// <summary>
        /// Read from settings but not consulted anywhere in this control.
        /// </summary>
        bool _lTodacuen; //Consulta solo cuentas completas

        public event _FocusLineaRelacionadaHandler _FocusLineaRelacionada;
        public event _RefreshImagenPlanAnaliticoHandler _RefreshImagenPlanAnalitico;

        public gridSecundariasPredefinido()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                #region Variables
                // Global settings: whether analytics are enabled at all, whether codes are entered
                // by hand, and whether level 2 is hidden (wl_Secunico inverts into
                // _lColNivel2Visible).
                _nDecimales = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
                _lSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
                _lSecManual = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman"));
                _lSecRepAsiAutomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi"));
                _lSecRepPorcentaje = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
                _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));
                _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));
                _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico"));
                // Without a company the complete-code length falls back to 9; otherwise it uses
                // the configured field length.
                _nAnchoCodigoAnaliticoCompleto = Convert.ToInt16((EW_GLOBAL._Empresa != null)
                    ? EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_analiticocompleto)
                    : 9);
                // Browse and maintenance buttons exist only when analytics are enabled. Code that
                // follows assumes they are non-null in that case.
                InstanciarBotones(); 
                #endregion

                // Exposes the inner grid publicly, so hosts and _Focus work on the same
                // DataGridView the events are wired to.
                _Grid = mantegridSecundarias._Grid;
                ewtextboxTotalSecundarias.ReadOnly = true;

                ewlabelTotalNA2.Visible = _lColNivel2Visible;
                ewtextboxTotalSecundarias1.Visible = _lColNivel2Visible;

                if (_lSecundar)
                {
                    ConfigurarSecundarias();
                    // Se debe suscribir los eventos en el Constructor, si se suscribe en OnloadComplete cuando
                    // se hace la 2ª asignacion al DataSource del mantegrid, los eventos no estan suscritos aun......
                    SubscripcionEventos();
                }
            }
        }

        private int _nLenAnalitica
        {
            // Configured length of a secondary code; it also limits input in the level-2 code
            // column.
            get { return Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_secundarias)); }
        }

        /// <summary>
        /// Column width in pixels: the code length with a floor of 8, times the grid font size. A
        /// 6-character code with a 9-point font gives max(6,8)*9 = 72.
        /// </summary>
        private int _nAnchoColumnaAnalitica
        {
            get
            {
                int lnAnchoColAnalitica = 0;

                // Both branches read the same secondary-code length, so the width does not vary
                // with the mode.
                if (_lPlanAnaliticoCompleto)
                {
                    lnAnchoColAnalitica = _nLenAnalitica;
                }
                else
                {
                    lnAnchoColAnalitica = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));
                }
                return Convert.ToInt32(Math.Max(lnAnchoColAnalitica, 8) * mantegridSecundarias._Grid.Font.Size);
            }
        }

        private bool _lPlanAnaliticoCompleto
        {
            // Full-plan mode holds when a company exists and its _ImputarPor is 0. Without a
            // company the control always works with levels 1 and 2.
            get { return EW_GLOBAL._Empresa != null && EW_GLOBAL._Empresa._ImputarPor == 0; }
        }

        private string _cHeaderCodigoPlanAnaliticoCompleto
        {
            get
            {
                if (_oNegocio != null)
                {
                    // Any plan number other than 1 takes the name of plan 2; the name is trimmed
                    // and empty when no business object is set.
                    return ((_nPlanAnalitico != 1) ? SecundariasPredefinidos._EmpresaNombrePlanAnalitico2 : SecundariasPredefinidos._EmpresaNombrePlanAnalitico1).Trim();
                }

                return "";
            }
        }

        private string _cHeaderDefiniciónPlanAnaliticoCompleto
        {
            get
            {
                return "Nombre del " + _cHeaderCodigoPlanAnaliticoCompleto;
            }
        }

        private void InstanciarBotones()
        {
            // Buttons are created only when analytics are on; later code that dereferences them is
            // reached only on that path.
            if (_lSecundar)
            {
                _btBrowSecundar = new btBrowSecundar();
                _btManteSecundar = new btManteSecundar();
            }
        }

        private void Binding()
        {
            // A blank plan code binds an empty list, so the grid never queries lines for no plan.
            if (string.IsNullOrWhiteSpace(_PlanContable))
                mantegridSecundarias._Grid.DataSource = new BindingList<Secundaria>();
            else
                mantegridSecundarias._Grid.DataSource = _Negocio.GetLineasPlan(_PlanContable);

            // The column rebuild must follow the data source change so the bound property names
            // match the current mode.
            ConfigurarGridSecundarias();
            RefrescarTotalSecundarias();
        }

        /// <summary>
        /// Carga las propiedades deseadas en la columna DataGridViewNumericUpDownColumn
        /// </summary>
        private void NumeriUpDownColProperties(Mantegrid.DataGridViewNumericUpDownColumn toCol, ewMascara toMascara)
        {
            // Copies the mask's .NET format, decimal places and allowed range onto the numeric
            // column, so the spinner and the displayed text agree. Thousands separators are turned
            // off, and the arrows step by 1.
            toCol.ValueType = typeof(decimal);
            toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toCol.DefaultCellStyle.Format = toMascara._Mascara_Net;
            toCol.DecimalPlaces = toMascara._Num_Decimales;
            toCol.Maximum = toMascara._Rango_Max;
            toCol.Minimum = toMascara._Rango_Min;
            toCol.Increment = 1;
            toCol.ThousandsSeparator = false;
        }

        private void RefrescarTotalSecundarias()
        {
            // Both totals stay zero when no plan is selected, so the boxes show a formatted zero
            // instead of a stale value.
            decimal ldTotalN1 = new decimal(0),
                ldTotalN2 = new decimal(0);

            if (!string.IsNullOrWhiteSpace(_PlanContable))
            {
                ldTotalN1 = TotalSecundariasN1();
                ldTotalN2 = TotalSecundariasN2();
            }

            var impDescuadre = Color.Red;
            // Template mode formats totals as percentages, execution mode as amounts.
            ewMascara loMascara = ModoPlantilla ? _oMascaraTpc : _oMascaraImport;

            // Each level is checked on its own by passing 1 or 2, so one box can turn red while
            // the other stays normal. Each call also overwrites HayDescuadre, so after this method
            // it reflects level 2.
            if (SecundariasDescuadradas(false, 1))
                impDescuadre = Color.Red;
            else
                impDescuadre = SystemColors.ControlText;

            // The colour is written only when it differs, to avoid restyling the box on every
            // refresh.
            if (ewtextboxTotalSecundarias._PropiedadesDeEstilos._ColorFuenteBloqueado != impDescuadre)
                ewtextboxTotalSecundarias._PropiedadesDeEstilos._ColorFuenteBloqueado = impDescuadre;

            ewtextboxTotalSecundarias.Text = ldTotalN1.ToString(loMascara._Mascara_Net);

            if (SecundariasDescuadradas(false, 2))
                impDescuadre = Color.Red;
            else
                impDescuadre = SystemColors.ControlText;

            if (ewtextboxTotalSecundarias1._PropiedadesDeEstilos._ColorFuenteBloqueado != impDescuadre)
                ewtextboxTotalSecundarias1._PropiedadesDeEstilos._ColorFuenteBloqueado = impDescuadre;

            ewtextboxTotalSecundarias1.Text = ldTotalN2.ToString(loMascara._Mascara_Net);
        }

        private void SubscripcionEventos()
        {
            // Nothing is wired when analytics are disabled, matching the buttons never being
            // created.
            if (!_lSecundar)
                return;

            // Handlers for adding, deleting, browsing and row creation are needed only when codes
            // are typed by hand.
            if (_lSecManual)
            {
                mantegridSecundarias._DataSource_Row_New_Event += MantegridSecundarias__DataSource_Row_New_Event;
                mantegridSecundarias._DataSource_Row_Delete_Event += MantegridSecundarias__DataSource_Row_Delete_Event;

                if (_lSecundar)
                {
                    _btBrowSecundar._Click_After += _btBrowSecundar__Click_After;
                    _btBrowSecundar._Click_Before += _btBrowSecundar__Click_Before;
                }
              
                // Gestión del evento BrowserColumnaClick
                var lbtBtBrowserCol = BuscarBotonBrowser();
                if (lbtBtBrowserCol != null)
                {
                    lbtBtBrowserCol._Click_After += GridSecundariasAsiento__Click_After;
                    lbtBtBrowserCol._Click_Before += GridSecundariasAsiento__Click_Before;
                }

                mantegridSecundarias._Row_New_After += MantegridSecundarias__Row_New_After;
                mantegridSecundarias._Row_New_Before += MantegridSecundarias__Row_New_Before;
            }

            this.Validating += Secundarias_Validating;
            mantegridSecundarias._Grid.CellValueChanged += MantegridSecundariasCellValueChanged;
            mantegridSecundarias._Grid.CellBeginEdit += MantegridSecundariasCellBeginEdit;
            mantegridSecundarias._BeforeColChange += MantegridSecundarias__BeforeColChange;

            // Full-plan mode blocks new rows after an empty code and adds root lookup while
            // typing. Level mode instead restyles each row before painting it.
            if (_lPlanAnaliticoCompleto)
            {
                mantegridSecundarias._Row_New_Before += MantegridSecundarias__Row_New_BeforeAnaliticaCompleta;
                mantegridSecundarias._Grid.EditingControlShowing += MantegridSecundarias_EditingControlShowing;
            }
            else
            {
                mantegridSecundarias._Grid.RowPrePaint += _Grid_RowPrePaint;
            }

            // Wired in every mode, so deleting a row always asks the host to refresh the plan
            // image.
            mantegridSecundarias._DataSource_Row_Delete_Event += MantegridSecundarias__DataSource_Row_Delete_Event_PlanAnalitico;
        }

        private void CancelarSubscripcionEventos()
        {
            // Mirrors SubscripcionEventos branch by branch, so that each handler it added is
            // removed when the control is disposed.
            if (!_lSecundar)
                return;

            if (_lSecManual)
            {
                mantegridSecundarias._DataSource_Row_New_Event -= MantegridSecundarias__DataSource_Row_New_Event;
                mantegridSecundarias._DataSource_Row_Delete_Event -= MantegridSecundarias__DataSource_Row_Delete_Event;
                _btBrowSecundar._Click_After -= _btBrowSecundar__Click_After;
                _btBrowSecundar._Click_Before -= _btBrowSecundar__Click_Before;

                var lbtBtBrowserCol = BuscarBotonBrowser();
                if (lbtBtBrowserCol != null)
                {
                    lbtBtBrowserCol._Click_After -= GridSecundariasAsiento__Click_After;
                    lbtBtBrowserCol._Click_Before -= GridSecundariasAsiento__Click_Before;
                }

                mantegridSecundarias._Row_New_After -= MantegridSecundarias__Row_New_After;
                mantegridSecundarias._Row_New_Before -= MantegridSecundarias__Row_New_Before;
            }

            this.Validating -= Secundarias_Validating;
            mantegridSecundarias._Grid.CellValueChanged -= MantegridSecundariasCellValueChanged;
            mantegridSecundarias._Grid.CellBeginEdit -= MantegridSecundariasCellBeginEdit;
            mantegridSecundarias._BeforeColChange -= MantegridSecundarias__BeforeColChange;

            if (_lPlanAnaliticoCompleto)
            {
                mantegridSecundarias._Row_New_Before -= MantegridSecundarias__Row_New_BeforeAnaliticaCompleta;
                mantegridSecundarias._Grid.EditingControlShowing -= MantegridSecundarias_EditingControlShowing;
            }
            else
            {
                mantegridSecundarias._Grid.RowPrePaint -= _Grid_RowPrePaint;
            }
        }

        private void MantegridSecundarias__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // New rows are refused outright when codes are not typed by hand.
            if (!_lSecManual)
            {
                tlOk = false;
                return;
            }

            // An insert places a level-2 row under the current one. It is allowed only if the
            // current row has both a level-1 and a level-2 code; otherwise an error is shown and
            // the insert is cancelled.
            if (tlInsert)
            {
                if (mantegridSecundarias._Grid.CurrentCell == null)
                {
                    FUNCTIONS._MessageBox(
                        "Para insertar un nuevo registro de nivel 2 debe estar situado previamente " +
                        "en un registro con nivel 2 declarado."
                        , "Niveles analíticos"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error);

                    tlOk = false;
                    return;
                }

                var liIndex = mantegridSecundarias._Grid.CurrentCell.RowIndex;
                var oLinea = ((Secundaria)(mantegridSecundarias._Grid.Rows[liIndex].DataBoundItem));

                if (string.IsNullOrWhiteSpace(oLinea._Secundaria) ||
                    string.IsNullOrWhiteSpace(oLinea._Secnivel2))
                {
                    FUNCTIONS._MessageBox(
                        "Para insertar un nuevo registro de nivel 2 debe estar situado previamente " +
                        "en un registro con nivel 2 declarado."
                        , "Niveles analíticos"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error);

                    tlOk = false;
                    return;
                }
            }
        }

        private void MantegridSecundarias__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            if (mantegridSecundarias._Grid.CurrentRow == null)
                return;

            // After an append, only the first row gets the cursor placed on its code column; later
            // rows keep the grid's default position.
            if (!tlInsert)
            {
                if (tdgvRowLastInsert.Index == 0)
                {
                    mantegridSecundarias._Grid.CurrentCell = mantegridSecundarias._Grid.CurrentRow.Cells["CuentaNA1"];
                }
            }
            else
            {
                // Es insert, movemos el focus a la siguiente
                var lRowIndex = mantegridSecundarias._Grid.CurrentCell.RowIndex;
                // After an insert the cursor moves to the next row's level-2 code. In full-plan
                // mode, or when there is no next row, it stays on the current row's code column.
                lRowIndex++;

                if (lRowIndex < mantegridSecundarias._Grid.Rows.Count && !_lPlanAnaliticoCompleto)
                {
                    mantegridSecundarias._Grid.CurrentCell = mantegridSecundarias._Grid.Rows[lRowIndex].Cells["CuentaNA2"];
                }
                else
                {
                    mantegridSecundarias._Grid.CurrentCell = mantegridSecundarias._Grid.CurrentRow.Cells["CuentaNA1"];
                }
            }
        }

        private void MantegridSecundarias_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (mantegridSecundarias._Grid.CurrentCell == null)
                return;

            if (ColumnaActual() == "CuentaNA1")
            {
                // The DataGridView reuses its editing control across cells, so the handler is
                // removed before adding it; otherwise each edit would stack another subscription.
                e.Control.PreviewKeyDown -= Control_PreviewKeyDownNivel;
                e.Control.PreviewKeyDown += Control_PreviewKeyDownNivel;
            }
        }

        private void MantegridSecundarias__DataSource_Row_Delete_Event_PlanAnalitico(DataGridViewRow trRowDelete)
        {
            RefreshImagenPlanAnalitico();
        }

        private void MantegridSecundarias__Row_New_BeforeAnaliticaCompleta(ref bool tlOk, bool tlInsert = false)
        {
            if (mantegridSecundarias._Grid.CurrentCell == null)
                return;

            // In full-plan mode a new row is refused while the current row's code is empty, so
            // blank rows do not pile up.
            if (ColumnaActual() == "CuentaNA1")
            {
                var loLinea = ObteneLineaDatosSecundarias();
                if ((loLinea != null) && string.IsNullOrWhiteSpace(loLinea._Secundaria))
                    tlOk = false;
            }
        }

        private Secundaria ObteneLineaDatosSecundarias(bool tlPrimeraLinea = false)
        {
            if (mantegridSecundarias._Grid.CurrentCell == null)
                return null;

            // Returns the bound line of the current row, or null when there is no current cell.
            // The optional argument is not read.
            var liIndex = mantegridSecundarias._Grid.CurrentCell.RowIndex;
            return ((Secundaria)(mantegridSecundarias._Grid.Rows[liIndex].DataBoundItem));
        }

        private void Control_PreviewKeyDownNivel(object sender, PreviewKeyDownEventArgs e)
        {
            string columnaActual = ColumnaActual();
            string lcCodigo = string.Empty;
            DataGridViewTextBoxEditingControl r_Edit = null;
            List<Keys> lstTeclas = new List<Keys>() {
                Keys.Return,
                Keys.Tab,
                Keys.Up,
                Keys.Down,
                Keys.Right,
                Keys.Left
            };

            // The editor text is read only on navigation keys. For other keys lcCodigo stays
            // empty, so the condition below short-circuits before r_Edit, still null, is used.
            if (lstTeclas.Contains(e.KeyCode))
            {
                r_Edit = (DataGridViewTextBoxEditingControl)sender;
                lcCodigo = r_Edit.Text.Trim();
            }

            // An all-digit entry that is not a complete code and matches no existing code is taken
            // as a root. With a complete length of 9, typing 43 and pressing Tab opens the browser
            // filtered by 43 and writes the chosen code back into the cell.
            if (columnaActual == "CuentaNA1"
                  && !string.IsNullOrWhiteSpace(lcCodigo)
                  && lcCodigo.Length != _nAnchoCodigoAnaliticoCompleto
                  && lcCodigo.All(c => Char.IsDigit(c))
                  && !ExisteNivelAnalitico(lcCodigo))
            {
                r_Edit.Text = BrowserRaizNivelAnalitico(lcCodigo);
            }

            lstTeclas.Clear();
            lstTeclas = null;
        }

        private string BrowserRaizNivelAnalitico(string tcRaiz)
        {
            // The automatic condition filters the browser by the root only for this click. It is
            // reset afterwards so the next F4 browse lists every code.
            _btBrowSecundar._CondicionAutomaticaActiva = true;
            _btBrowSecundar._CondicionAutomatica = tcRaiz;
            _btBrowSecundar.PerformClick();
            _btBrowSecundar._CondicionAutomaticaActiva = false;
            _btBrowSecundar._CondicionAutomatica = "";

            // If the user picks nothing, the text becomes whatever code the button holds
            // afterwards.
            return _btBrowSecundar._Codigo;
        }

        private bool ExisteNivelAnalitico(string tcRaiz)
        {
            if (_btBrowSecundar == null)
                return false;

            // The code list is loaded lazily on first use. If it still cannot be loaded, the code
            // is treated as not existing.
            if (_btBrowSecundar._DatatablePersonalizado == null)
                _btBrowSecundar._RefreshDatatablePersonalizado(false);

            if (_btBrowSecundar._DatatablePersonalizado == null)
                return false;

            // Matches exact trimmed codes only, so a root such as 43 matches only when 43 itself
            // is a code.
            var result = from row in _btBrowSecundar._DatatablePersonalizado.AsEnumerable()
                         where Convert.ToString(row.Field<string>("codigo")).Trim() == tcRaiz
                         select row;

            var resultado = result.FirstOrDefault();

            return (resultado != null) && !string.IsNullOrWhiteSpace(Convert.ToString(resultado["codigo"]));
        }

        private void RefrescarDescripcionNivelAnalitico()
        {
            // The title panel shows only when a plan is selected. It combines the account with the
            // plan name (full-plan mode) or the plan definition (level mode), using shorter
            // prefixes when codes are typed by hand.
            if (!string.IsNullOrWhiteSpace(_PlanContable))
            {
                ewPanelTituloSecundarias.Visible = true;
                ewPanelTituloSecundarias._MostrarLineaTitulo = false;

                string lcDescripcionPlanAnalitico = string.Empty;

                if (_lPlanAnaliticoCompleto)
                {
                    lcDescripcionPlanAnalitico = _PlanAnalitico == 1 ?
                        SecundariasPredefinidos._EmpresaNombrePlanAnalitico1 : SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;

                    if (_lSecManual)
                    {
                        ewPanelTituloSecundarias._Titulo = "CA cta. " + _Negocio._Cuenta + ", " + lcDescripcionPlanAnalitico;
                    }
                    else
                    {
                        ewPanelTituloSecundarias._Titulo = "Códigos analíticos cta. " + _Negocio._Cuenta + ", " + lcDescripcionPlanAnalitico;
                    }
                }
                else
                {
                    lcDescripcionPlanAnalitico = SecundariasPredefinidos._DefinicionPlanAnalitico(_PlanContable);

                    if (_lSecManual)
                    {
                        ewPanelTituloSecundarias._Titulo = "NA cta. " + _Negocio._Cuenta + ", " + lcDescripcionPlanAnalitico;
                    }
                    else
                    {
                        ewPanelTituloSecundarias._Titulo = "Niveles analíticos cta. " + _Negocio._Cuenta + ", " + lcDescripcionPlanAnalitico;
                    }
                }
            }
            else
            {
                ewPanelTituloSecundarias.Visible = false;
            }
        }

        private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            Secundaria oLinea = (Secundaria)mantegridSecundarias._Grid.Rows[e.RowIndex].DataBoundItem;

            // Rows without a level-1 code format their amount and percentage with "#", which
            // renders zero as blank; coded rows use the grid's default format.
            if (string.IsNullOrWhiteSpace(oLinea._Secundaria))
            {
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.Format = "#";
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje"].Style.Format = "#";
            }
            else
            {
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.Format =
                    mantegridSecundarias._Grid.DefaultCellStyle.Format;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje"].Style.Format =
                    mantegridSecundarias._Grid.DefaultCellStyle.Format;
            }

            if (string.IsNullOrWhiteSpace(oLinea._Secnivel2))
            {
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.Format = "#";
            }
            else
            {
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.Format =
                    mantegridSecundarias._Grid.DefaultCellStyle.Format;
            }

            // The level-2 percentage shows its value only in template mode; in execution mode it
            // is formatted blank.
            if (ModoPlantilla)
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].Style.Format =
                    mantegridSecundarias._Grid.DefaultCellStyle.Format;
            else
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].Style.Format = "#";

            // Rows after the first secondary of a group hide their level-1 columns: the text
            // colour is set to the background colour, and the cells are read-only. Only their
            // level-2 amount and percentage stay editable.
            bool lbPrimeraSecundaria = _Negocio.EsPrimeraSecundaria(oLinea);

            if (!lbPrimeraSecundaria)
            {
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].ReadOnly = true;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;

                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].ReadOnly = true;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;

                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].ReadOnly = true;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;

                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje"].ReadOnly = true;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;

                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].ReadOnly = false;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;

                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].ReadOnly = false;
                mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;
            }
            else
            {
                // Always true here, since this branch runs only for the first secondary.
                if (lbPrimeraSecundaria)
                {
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                    // The first row's level-1 code is editable only when codes are typed by hand,
                    // and its name is always locked.
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].ReadOnly = _lSecManual ? false : true;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["CuentaNA1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;

                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].ReadOnly = true;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["NombreNA1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;

                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].ReadOnly = false;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;

                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                    // The level-1 percentage is locked when level 2 is visible, because
                    // percentages are then entered per level-2 row.
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje"].ReadOnly = _lColNivel2Visible ? true : false;
                    mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;

                    // The level-2 amount is hidden and locked until the row has a level-2 code.
                    if (string.IsNullOrWhiteSpace(oLinea._Secnivel2))
                    {
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].ReadOnly = true;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;
                    }
                    else
                    {
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].ReadOnly = false;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Importe1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;
                    }

                    if (ModoPlantilla)
                    {
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.ForeColor;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].ReadOnly = false;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionForeColor;
                    }
                    else
                    {
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].Style.ForeColor = mantegridSecundarias._Grid.DefaultCellStyle.BackColor;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].ReadOnly = true;
                        mantegridSecundarias._Grid.Rows[e.RowIndex].Cells["Porcentaje1"].Style.SelectionForeColor = mantegridSecundarias._Grid.DefaultCellStyle.SelectionBackColor;
                    }
                }
            }
        }

        private btBrowser BuscarBotonBrowser()
        {
            btBrowser lbtBtBrowserCol = null;
            // Searches nested controls by name and returns the first match only if it is a
            // btBrowser; otherwise null.
            var lcControls = mantegridSecundarias.Controls.Find("btBrowserCol", true);
            if (lcControls != null && lcControls.Count() > 0 && lcControls[0] is btBrowser)
                lbtBtBrowserCol = (btBrowser)lcControls[0];
            return lbtBtBrowserCol;
        }

        private void MantegridSecundarias__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            // The column being left is the current cell's column, because this runs before the
            // change is applied.
            RefreshImagenPlanAnalitico();

            // Leaving the level-2 amount column with everything distributed raises the flag. The
            // flag is also set by CellValueChanged, and either way it cancels this column move
            // once and passes focus to the related line.
            if (!_lFocusLineasAsiento &&
                    mantegridSecundarias._Grid.CurrentCell.OwningColumn.Name == "Importe1" &&
                    _FocusLineaRelacionada != null &&
                    SecundariasRepartidas())
            {
                _lFocusLineasAsiento = true;
            }

            if (_lFocusLineasAsiento)
            {
                _lFocusLineasAsiento = false;
                tlOk = false;
                _FocusLineaRelacionada();
            }
        }

        private void MantegridSecundariasCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string lcCol = ColumnaActual();

            // Amounts and percentages cannot be edited on a row with no level-1 code, and the
            // level-2 amount needs a level-2 code.
            if (lcCol == "Importe" || lcCol == "Porcentaje")
            {
                var loConceptoPred = ObtenerNegocioDeLaLinea();
                if (loConceptoPred != null && string.IsNullOrWhiteSpace(loConceptoPred._Secundaria))
                    e.Cancel = true;
            }

            if (lcCol == "Importe1")
            {
                var loConceptoPred = ObtenerNegocioDeLaLinea();
                if (loConceptoPred != null && string.IsNullOrWhiteSpace(loConceptoPred._Secnivel2))
                    e.Cancel = true;
            }

            if (lcCol == "Porcentaje1")
            {
                var loConceptoPred = ObtenerNegocioDeLaLinea();
                // The level-2 percentage is blocked only when the row has no level-2 code and is
                // not the first secondary.
                if (loConceptoPred != null
                    && string.IsNullOrWhiteSpace(loConceptoPred._Secnivel2)
                    && !loConceptoPred._PrimeraSecundaria)
                    e.Cancel = true;
            }

            // In execution mode, amounts on a balancing line are computed elsewhere, so editing is
            // refused with a warning. The caption uses "Código" in full-plan mode and "Nivel"
            // otherwise.
            if ((lcCol == "Importe" || lcCol == "Importe1")
                && (EsLineaDeCuadreEnModoEjecucion()))
            {
                string lcNivel = (_lPlanAnaliticoCompleto) ? "código" : "nivel";
                string lcNivelNormalizado = lcNivel.Substring(0, 1).ToUpper() + lcNivel.Substring(1).ToLower();

                FUNCTIONS._MessageBox(
                    "Esta analítica corresponde a una línea de cuadre. El importe se calculará automáticamente."
                    , lcNivelNormalizado.Trim() + " analíticos"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                e.Cancel = true;
            }
            
            // The image is refreshed only when the edit actually starts.
            if (!e.Cancel)
            {
                RefreshImagenPlanAnalitico();
            }
        }

        private bool EsLineaDeCuadreEnModoEjecucion()
        {
            Secundaria loConceptoPred = ObtenerNegocioDeLaLinea();

            // Template rows are never treated as balancing lines, so percentages stay editable
            // there.
            if (!ModoPlantilla && loConceptoPred.PerteneceLineaCuadre())
            {
                return true;
            }

            return false;
        }

        private void RefreshImagenPlanAnalitico()
        {
            if (_RefreshImagenPlanAnalitico != null)
            {
                _RefreshImagenPlanAnalitico();
            }
        }

        private void MantegridSecundariasCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            #region Variables locales
            string lcCol = string.Empty;
            bool lRefresh = false;
            bool lRepartir = false;
            #endregion

            // The column is taken from the current cell, not from the event arguments, so the
            // switch follows the cell the user is on.
            var loCelda = mantegridSecundarias._Grid.CurrentCell;

            if (loCelda == null)
                return;

            lcCol = loCelda.OwningColumn.Name;

            switch (lcCol)
            {
                case "CuentaNA1":

                    var loLinea = (Secundaria)loCelda.OwningRow.DataBoundItem;

                    // Clearing a level-1 code also clears the row's name and amount, and the
                    // totals are then refreshed.
                    if (string.IsNullOrWhiteSpace(loLinea._Secundaria))
                    {
                        if (!string.IsNullOrWhiteSpace(loLinea._Nombre))
                        {
                            loLinea._Nombre = string.Empty;
                            lRefresh = true;
                        }

                        if (loLinea._ImporteNA1 != 0)
                        {
                            loLinea._ImporteNA1 = 0;
                            lRefresh = true;
                        }
                    }
                    break;
                case "CuentaNA2":

                    var loLineaN2 = (Secundaria)loCelda.OwningRow.DataBoundItem;

                    // Clearing a level-2 code copies the level-1 amount into the level-2 amount: a
                    // row with 150 on level 1 gets 150 on level 2.
                    if (string.IsNullOrWhiteSpace(loLineaN2._Secnivel2))
                    {
                        if (!string.IsNullOrWhiteSpace(loLineaN2._Nombre))
                        {
                            loLineaN2._Nombre2 = string.Empty;
                            lRefresh = true;
                        }

                        loLineaN2._ImporteNA2 = loLineaN2._ImporteNA1;
                        lRefresh = true;
                    }

                    break;

                case "Importe":
                    lRefresh = true;
                    break;

                // Edits on level-2 amounts and percentages can complete the distribution, so after
                // them the focus hand-off is considered.
                case "Importe1":
                    lRefresh = true;
                    lRepartir = true;
                    break;

                case "Porcentaje":

                    lRefresh = true;
                    break;

                case "Porcentaje1":

                    lRefresh = true;
                    lRepartir = true;

                    break;
            }
            
            // Refrescamos totales
            if (lRefresh)
            {
                RefrescarTotalSecundarias();
                // The flag is only raised here; the hand-off happens on the next column change in
                // MantegridSecundarias__BeforeColChange.
                if (_FocusLineaRelacionada != null && lRepartir && SecundariasRepartidas())
                {
                    _lFocusLineasAsiento = true;
                }
            }            
        }

        private string ColumnaActual()
        {
            // Returns the current cell's column name, or an empty string when there is no current
            // row.
            string lsRetorno = string.Empty;

            if (mantegridSecundarias._Grid.CurrentRow != null)
            {
                int index = 0;
                DataGridViewCell lCol = mantegridSecundarias._Grid.CurrentCell;
                index = mantegridSecundarias._Grid.CurrentRow.Index;
                lsRetorno = lCol.OwningColumn.Name;
            }
            return lsRetorno;
        }

        private void MantegridSecundariasLeave(object sender, EventArgs e)
        {
            // The selection mode is switched to full-row, the selection cleared, and the mode put
            // back, so the lasting effect is no selected cells. The first displayed cell is also
            // reset.
            DataGridViewSelectionMode selectionMode = mantegridSecundarias._Grid.SelectionMode;
            mantegridSecundarias._Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mantegridSecundarias._Grid.ClearSelection();
            mantegridSecundarias._Grid.SelectionMode = selectionMode;
            mantegridSecundarias._Grid.FirstDisplayedCell = null;
        }

        private void GridSecundariasAsiento__Click_After(bool tlAceptar)
        {
            // Looks up the grid's column browser again and reads the codes chosen in it.
            var lcControls = mantegridSecundarias.Controls.Find("btBrowserCol", true);
            if (lcControls != null && lcControls.Count() > 0 && lcControls[0] is btBrowser)
            {
                RecuperarSecundariasSeleccionadas((btBrowser)lcControls[0]);
            }
        }

        private void _btBrowSecundar__Click_After(bool tlAceptar)
        {
            RecuperarSecundariasSeleccionadas(_btBrowSecundar);
        }

        private void GridSecundariasAsiento__Click_Before(ref bool tlOk)
        {
            var toBrowSecundar = BuscarBotonBrowser();
            if (toBrowSecundar != null)
            {
                // The browser configured for the current column or plan lends its code table to
                // the column button. The automatic root filter is switched off so the full list is
                // shown.
                var oBrow = ConfigurarBrowserSecundarias(toBrowSecundar); // Crear un Browser a partir del boton

                if (oBrow != null)
                {
                    // Si browser ha sido creado
                    toBrowSecundar._CondicionAutomaticaActiva = false;
                    toBrowSecundar._DatatablePersonalizado = oBrow._DatatablePersonalizado;
                }
            }
        }

        private void _btBrowSecundar__Click_Before(ref bool tlOk)
        {
            // Same preparation as for the column button, applied to the control's own browse
            // button.
            var oBrow = ConfigurarBrowserSecundarias(_btBrowSecundar); // Crear un Browser a partir del boton

            if (oBrow != null)
            {
                // Si browser ha sido creado
                _btBrowSecundar._CondicionAutomaticaActiva = false;
                _btBrowSecundar._DatatablePersonalizado = oBrow._DatatablePersonalizado;
            }
        }

        private btBrowser ConfigurarBrowserSecundarias(btBrowser toBrowSecundar)
        {
            string lcColumna = string.Empty;

            // When only defined levels are listed, the browser loads codes for the plan and level.
            // The level is the plan number in full-plan mode, or the column's level in level mode:
            // CuentaNA1 gives 1 and CuentaNA2 gives 2.
            if (_lSoloNivelesDefinidos)
            {
                int lnNivelAuxiliar = _nPlanAnalitico;

                if (_lPlanAnaliticoCompleto)
                {
                    lcColumna = (_nPlanAnalitico == 1) ? "CuentaNA1" : "CuentaNA2";
                }
                else
                {
                    lcColumna = ColumnaActual();

                    if (lcColumna == "CuentaNA1")
                        lnNivelAuxiliar = 1;
                    else if (lcColumna == "CuentaNA2")
                        lnNivelAuxiliar = 2;
                }

                btBrowSecundar newBrowSecundar;

                // A btBrowSecundar passed in is configured directly; any other browser is replaced
                // by a new btBrowSecundar, whose table the caller copies back.
                if (toBrowSecundar is btBrowSecundar)
                    newBrowSecundar = (btBrowSecundar)toBrowSecundar;
                else
                    newBrowSecundar = new btBrowSecundar();

                newBrowSecundar._Condicion = ""; // Se debe inicializar, contiene el from y si no lo inicializamos, duplicamos lineas
                newBrowSecundar._Nivel = lnNivelAuxiliar;
                newBrowSecundar._Plan = _PlanContable;
                newBrowSecundar._RefreshDatatablePersonalizado(false);
                toBrowSecundar = newBrowSecundar;
            }
            else
            {
                // Otherwise the browser is filtered by a nivel condition built from the current
                // column, and any cached table is dropped so the condition takes effect.
                lcColumna = ColumnaActual();
                string lcNivelCondicion = string.Empty;

                if (lcColumna == "CuentaNA1")
                    lcNivelCondicion = "1";
                else if (lcColumna == "CuentaNA2")
                    lcNivelCondicion = "2";

                if (toBrowSecundar._DatatablePersonalizado != null)
                    toBrowSecundar._DatatablePersonalizado = null;

                toBrowSecundar._Condicion = " nivel = " + lcNivelCondicion;
            }

            // In full-plan mode the title names the plan for the column. For CuentaNA1 it uses
            // plan 1; for CuentaNA2 it uses plan 2.
            if (_lPlanAnaliticoCompleto)
            {
                toBrowSecundar._Titulo = TituloPlanAnaliticoCompleto(lcColumna);
            }

            return toBrowSecundar;
        }

        private string TituloPlanAnaliticoCompleto(string lcColumna)
        {
            string lcNombrePlanAnalitico = string.Empty;

            // A column other than the two code columns leaves the plan name empty in the title.
            switch (lcColumna)
            {
                case "CuentaNA1":
                    lcNombrePlanAnalitico = SecundariasPredefinidos._EmpresaNombrePlanAnalitico1;
                    break;
                case "CuentaNA2":
                    lcNombrePlanAnalitico = SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;
                    break;
            }

            return "Listado de códigos analíticos del plan " + lcNombrePlanAnalitico;
        }

        private void RecuperarSecundariasSeleccionadas(btBrowser toBtBrowser)
        {
            var lc_datos = toBtBrowser._Codigo_List;

            if (lc_datos != null && lc_datos.Count > 0)
            {
                foreach (string lcCodigo in lc_datos.Keys)
                {
                }
            }
        }

        /// <summary>
        /// Comprueba si las Secundarias están repartidas
        /// </summary>
        private bool SecundariasRepartidas(bool tlMensaje = false, bool tlSinReparto = false)
        {
            // True only when neither level is unbalanced and, unless tlSinReparto is set, the
            // totals are not both zero. With both totals at 0 it returns false, but true when
            // tlSinReparto is true, because a zero level-1 total never counts as unbalanced.
            return !(this.SecundariasDescuadradas(tlMensaje) || (tlSinReparto == false && this.TotalSecundariasN1() == 0 && this.TotalSecundariasN2() == 0));
        }

        private bool SecundariasDescuadradas(bool tlMensaje = false, int tnNA = 0)
        {
            bool lbRetorno = false;
            decimal ldTotalN1 = 0,
                ldTotalN2 = 0;
            string lcDescuadre = string.Empty;
            string lcDescuadreParcial = "";
            string lcSeccion = (_lPlanAnaliticoCompleto) ? "código" : "nivel";
            string lcSeccionNormalizado = lcSeccion.Substring(0, 1).ToUpper() + lcSeccion.Substring(1).ToLower();

            // The target is 100 in template mode and the account line's total otherwise.
            decimal ldTotalMaximoDeseado = this.TotalMaximoDeseado();

            // With tnNA 0 both levels are checked; with 1 or 2 that single level's total is
            // checked against the target twice.
            if (tnNA == 0)
            {
                ldTotalN1 = this.TotalSecundariasN1();
                ldTotalN2 = this.TotalSecundariasN2();
            }
            else
            {
                decimal ldTotalNA = ((tnNA == 1) ? this.TotalSecundariasN1() : this.TotalSecundariasN2());
                ldTotalN1 = ldTotalN2 = ldTotalNA;
            }

            // A zero level-1 total is never unbalanced. For example, target 250 with level 1 at
            // 250 and level 2 at 200 is unbalanced, while level 1 at 0 is not.
            lbRetorno = !(ldTotalN1 == 0 || (ldTotalMaximoDeseado == ldTotalN1 && ldTotalMaximoDeseado == ldTotalN2));

            if (tlMensaje && (lbRetorno))
            {
                lcDescuadre = string.Empty;
                lcDescuadreParcial = string.Empty;

                // Template mode shows a single message saying the percentages must add up to 100.
                if (ModoPlantilla)
                    FUNCTIONS._MessageBox(
                        "La suma del porcentaje del plan analítico " + _PlanContable.Trim() + " debe ser 100"
                        , lcSeccionNormalizado.Trim() + " analíticos"
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                else
                {
                    if (ldTotalMaximoDeseado != ldTotalN1)
                    {
                        if (_lPlanAnaliticoCompleto)
                            lcDescuadre = " Plan " + NombreDelPlan(_PlanContable) + " Códigos analíticos Importe " + ldTotalN1.ToString(_oMascaraImport._Mascara_Net) + lcDescuadreParcial + Environment.NewLine;
                        else
                            lcDescuadre = " Plan " + _PlanContable.Trim() + " Nivel analítico 1 Importe " + ldTotalN1.ToString(_oMascaraImport._Mascara_Net) + lcDescuadreParcial + Environment.NewLine;
                    }

                    // The level-2 part of the message is added only when level 2 is visible and
                    // the company does not use full-plan mode.
                    if (_lColNivel2Visible && !_lPlanAnaliticoCompleto && (ldTotalMaximoDeseado != ldTotalN2))
                        lcDescuadre += " Plan " + _PlanContable.Trim() + " Nivel analítico 2 Importe " + ldTotalN2.ToString(_oMascaraImport._Mascara_Net) + lcDescuadreParcial;

                    string lcMensajeErrorParametrizadoResultante = string.Empty;

                    if (_lPlanAnaliticoCompleto)
                    {
                        lcMensajeErrorParametrizadoResultante = "El importe de los códigos analíticos declarados no coincide con el importe de la cuenta "
                            + _Negocio._Cuenta.Trim() + " Importe " + this.TotalMaximoDeseado().ToString(_oMascaraImport._Mascara_Net) + lcDescuadreParcial + ".";
                    }
                    else
                    {
                        lcMensajeErrorParametrizadoResultante = "El importe de los niveles analíticos declarados no coincide con el importe de la cuenta "
                            + _Negocio._Cuenta.Trim() + " Importe " + this.TotalMaximoDeseado().ToString(_oMascaraImport._Mascara_Net) + lcDescuadreParcial + ".";
                    }

                    lcSeccion = (_lPlanAnaliticoCompleto) ? "códigos" : "niveles";
                    lcSeccionNormalizado = lcSeccion.Substring(0, 1).ToUpper() + lcSeccion.Substring(1).ToLower();
                    FUNCTIONS._MessageBox(
                        lcMensajeErrorParametrizadoResultante + Environment.NewLine + Environment.NewLine + lcDescuadre
                        , lcSeccionNormalizado.Trim() + " analíticos"
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                }
            }

            // Atributo de salida
            this.HayDescuadre = lbRetorno;
            return lbRetorno;
        }

        private string NombreDelPlan(string codigoPlan)
        {
            // Any code other than plan 1's trimmed code is named as plan 2.
            if (!codigoPlan.Trim().Equals(SecundariasPredefinidos._EmpresaPlanAnalitico1))
                return SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;

            return SecundariasPredefinidos._EmpresaNombrePlanAnalitico1;
        }

        /// <summary>
        /// Output of the last SecundariasDescuadradas call, so it reflects whichever level or
        /// levels that call checked.
        /// </summary>
        public bool HayDescuadre { get; private set; }

        private void Secundarias_Validating(object sender, CancelEventArgs e)
        {
            RefreshImagenPlanAnalitico();

            // Validation is never cancelled here; in execution mode an unbalanced breakdown only
            // shows the warning.
            if (!ModoPlantilla)
                SecundariasDescuadradas(true);
        }
            
        #region Botones - Mantenimiento

        /// <summary>
        /// Sitúa el focus en el grid en la celda activa o en la 1ª fila del grid
        /// </summary>
        private void FocusGrid()
        {
            DataGridViewCell loCeldaActiva = mantegridSecundarias._Grid.CurrentCell;

            // With a current cell, that cell is selected again; without one, only the grid
            // receives focus.
            if (loCeldaActiva != null)
            {
                var filaActiva = mantegridSecundarias._Grid.CurrentRow.Index;
                var columnaActiva = loCeldaActiva.OwningColumn.Name;

                if (mantegridSecundarias._Grid.Rows.Count > 0)
                {
                    mantegridSecundarias._Grid.Rows[filaActiva].Cells[columnaActiva].Selected = true;
                }
            }
            else
            {
                _Grid.Focus();
            }
        }

        private void MantegridSecundarias__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // Confirmation defaults to No. On Yes the current line is removed from the business
            // items and the grid rebound, so the row disappears from the new list.
            if (FUNCTIONS._MessageBox("¿Seguro que desea borrar la línea seleccionada?",

                 MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question,
                 MessageBoxDefaultButton.Button2,
                 DialogResult.No, true) == DialogResult.Yes)
            {
                Secundaria item = ObtenerNegocioDeLaLinea();

                if (item != null)
                {
                    _Negocio._Items.Remove(item);
                    Binding();
                    GestionFocoAsiento();
                }
            }
        }

        private void GestionFocoAsiento()
        {
            // In full-plan mode, once the last line is gone the control becomes read-only and
            // focus moves back to the related line.
            if (_lPlanAnaliticoCompleto && ((BindingList<brinoria.contabilidad.Predefinidos.SecundariasPredefinidos.Secundaria>)(mantegridSecundarias._Grid.DataSource)).Count == 0)
            {
                _ReadOnly = true;
                PasarFocoGrid();
            }
        }

        private void PasarFocoGrid()
        {
            // A 10 ms one-shot timer defers the focus change until the current event has finished.
            Timer lTimer = new Timer();
            lTimer.Interval = 10;
            lTimer.Tick += TimerPasarFocoGrid_Tick;
            lTimer.Start();
        }

        private void TimerPasarFocoGrid_Tick(object sender, EventArgs e)
        {
            ((Timer)sender).Stop();
            ((Timer)sender).Dispose();

            // Any exception from the focus call, including one thrown when no handler is attached,
            // is swallowed.
            try
            {
                _FocusLineaRelacionada();
            }
            catch (Exception)
            {
            }
        }

        private void MantegridSecundarias__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // The business object inserts the new line at the given index for this plan, and
            // rebinding shows it in the grid.
            _Negocio._AddSecundaria(_PlanContable, tnInsertLinea);
            Binding();
        }

        private Secundaria ObtenerNegocioDeLaLinea()
        {
            Secundaria loLineaSecundarias = null;

            // Returns the line behind the current cell, or null when there is no current row or
            // cell.
            if (mantegridSecundarias._Grid.CurrentRow != null)
            {
                DataGridViewCell loCeldaActual = mantegridSecundarias._Grid.CurrentCell;

                if (loCeldaActual != null)
                    loLineaSecundarias = (Secundaria)loCeldaActual.OwningRow.DataBoundItem;
            }

            return loLineaSecundarias;
        }

        private void NavegarMantenimientoNivelesAnaliticos()
        {
            string lcColActual = ColumnaActual();
            string lcCodigo = string.Empty;

            Secundaria loLineaSecundarias = ObtenerNegocioDeLaLinea();
            if (loLineaSecundarias != null)
            {
                // The code passed to maintenance comes from the column: level 1 or level 2. Any
                // other column passes an empty code.
                switch (lcColActual)
                {
                    case "CuentaNA1":
                        lcCodigo = loLineaSecundarias._Secundaria;
                        break;

                    case "CuentaNA2":
                        lcCodigo = loLineaSecundarias._Secnivel2;
                        break;
                }
            }

            _btManteSecundar._Codigo = lcCodigo;
            _btManteSecundar.PerformClick();
        }

        #endregion

        #region Botones - Opciones
        private void AddButtonOpciones()
        {
            // Si no existe el boton de mantenimiento, no somos capaces de saber en que posición insertarlo.
            Control lofound = mantegridSecundarias.Controls["btInsertar"];
            if (lofound != null)
            {
                _oBotonOpciones = new ewbutton();
                _oBotonOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
                _oBotonOpciones.FlatStyle = FlatStyle.Flat;
                _oBotonOpciones.FlatAppearance.BorderSize = 0;
                _oBotonOpciones.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                _oBotonOpciones.Image = brinoria.images.Properties.Resources.settings_16;
                _oBotonOpciones._Tooltip = "Opciones planes analíticos";
                _oBotonOpciones.Click += new System.EventHandler(Opciones_Click);
                _oBotonOpciones.UseVisualStyleBackColor = true;

                mantegridSecundarias.Controls.Add(_oBotonOpciones);

                // The button is 28 pixels wide and aligned with the right edge of btInsertar: with
                // btInsertar at X 500 and width 80, it is placed at X 552.
                Size lloSize = lofound.Size;
                lloSize.Width = 28;
                _oBotonOpciones.Size = lloSize;

                Point lloLocation = lofound.Location;
                lloLocation.X = lloLocation.X + (lofound.Size.Width - lloSize.Width);
                _oBotonOpciones.Location = lloLocation;
            }
        }

        private void Opciones_Click(object sender, EventArgs e)
        {
            ewcontextmenustrip loOpciones = new ewcontextmenustrip();
            var lcColumna = ColumnaActual();
            // Posicion dentro del menu
            var lIndiceMenu = 0;

            // Template mode offers percentage distribution, bulk add, delete-all, level-2 insert
            // and the breakdown view; execution mode offers amount distribution and the account
            // breakdown.
            if (ModoPlantilla)
            {
                if (_lColPorcentajeVisible)
                {
                    loOpciones.Items.Add("Repartir porcentaje");
                    loOpciones.Items[lIndiceMenu].Name = "Reparto";
                    loOpciones.Items["Reparto"].Click += RepartoPorcentajeSecundarias_Click;
                    loOpciones.Items["Reparto"].ToolTipText = "Reparto proporcional del porcentaje en niveles analíticos";
                    loOpciones.Items["Reparto"].Enabled = !(_ReadOnly);
                    lIndiceMenu++;
                }

                if (_lSecManual)
                {
                    loOpciones.Items.Add("Añadir desglose analítico de plan");
                    loOpciones.Items[lIndiceMenu].Name = "InsertarTodas";
                    loOpciones.Items["InsertarTodas"].Click += InsertarTodas_Click;
                    loOpciones.Items["InsertarTodas"].ToolTipText = "Añade los registros de desglose analítico asociados al plan";
                    loOpciones.Items["InsertarTodas"].Enabled = !(_ReadOnly);
                    lIndiceMenu++;

                    loOpciones.Items.Add("Añadir desglose analítico de cuenta");
                    loOpciones.Items[lIndiceMenu].Name = "DesgloseCuenta";
                    loOpciones.Items["DesgloseCuenta"].Click += DesgloseCuenta_Click;
                    loOpciones.Items["DesgloseCuenta"].ToolTipText = "Añade los registros de desglose analítico asociados a la cuenta";
                    loOpciones.Items["DesgloseCuenta"].Enabled = !(_ReadOnly);
                    lIndiceMenu++;

                    loOpciones.Items.Add("Borrar todos");
                    loOpciones.Items[lIndiceMenu].Name = "BorrarTodas";
                    loOpciones.Items["BorrarTodas"].Click += BorrarTodas_Click;
                    loOpciones.Items["BorrarTodas"].ToolTipText = "Borra todos los registros de los niveles analíticos";
                    loOpciones.Items["BorrarTodas"].Enabled = !(_ReadOnly);
                    lIndiceMenu++;
                }

                // Inserting a level-2 row needs hand-typed codes, a visible level 2 and level
                // mode.
                if (_lSecManual && _lColNivel2Visible && !_lPlanAnaliticoCompleto)
                {
                    loOpciones.Items.Add("Insertar");
                    loOpciones.Items[lIndiceMenu].Name = "Insertar";
                    loOpciones.Items["Insertar"].Click += Insertar_Click;
                    loOpciones.Items["Insertar"].ToolTipText = "Insertar registro de cuenta de nivel 2 bajo registro de nivel 1";
                    loOpciones.Items["Insertar"].Enabled = !(_ReadOnly);
                    lIndiceMenu++;
                }

                loOpciones.Items.Add("Desglose");
                loOpciones.Items[lIndiceMenu].Name = "Desglose";
                loOpciones.Items["Desglose"].Click += VerDesglose_Click;
                loOpciones.Items["Desglose"].ToolTipText = "Muestra el desglose analítico del plan";
                // The breakdown view is enabled only while the control is read-only, whereas the
                // other items are enabled only while it is editable.
                loOpciones.Items["Desglose"].Enabled = (_ReadOnly);
                lIndiceMenu++;
            }
            else
            {
                loOpciones.Items.Add("Reparto proporcional");
                loOpciones.Items[lIndiceMenu].Name = "Reparto";
                loOpciones.Items["Reparto"].Click += RepartoImporteSecundarias_Click;
                loOpciones.Items["Reparto"].ToolTipText = "Reparto proporcional de importe de cuenta en niveles analíticos";
                loOpciones.Items["Reparto"].Enabled = !(_ReadOnly);
                lIndiceMenu++;

                if (_lSecManual)
                {
                    loOpciones.Items.Add("Añadir desglose analítico de cuenta");
                    loOpciones.Items[lIndiceMenu].Name = "DesgloseCuenta";
                    loOpciones.Items["DesgloseCuenta"].Click += DesgloseCuenta_Click;
                    loOpciones.Items["DesgloseCuenta"].ToolTipText = "Añade los registros de desglose analítico asociados a la cuenta";
                    loOpciones.Items["DesgloseCuenta"].Enabled = !(_ReadOnly);
                    lIndiceMenu++;

                    loOpciones.Items.Add("Borrar todos");
                    loOpciones.Items[lIndiceMenu].Name = "BorrarTodos";
                    loOpciones.Items["BorrarTodos"].Click += BorrarTodas_Click;
                    loOpciones.Items["BorrarTodos"].ToolTipText = "Borra todos los registros de los niveles analíticos";
                    loOpciones.Items["BorrarTodos"].Enabled = !(_ReadOnly);
                    lIndiceMenu++;

                    if (_lColNivel2Visible && !_lPlanAnaliticoCompleto)
                    {
                        loOpciones.Items.Add("Insertar");
                        loOpciones.Items[lIndiceMenu].Name = "Insertar";
                        loOpciones.Items["Insertar"].Click += Insertar_Click;
                        loOpciones.Items["Insertar"].ToolTipText = "Insertar registro de cuenta de nivel 2 bajo registro de nivel 1";
                        loOpciones.Items["Insertar"].Enabled = !(_ReadOnly);
                        lIndiceMenu++;
                    }
                }

                // Maintenance is offered only when codes are not typed by hand; its final enabled
                // state follows the read-only flag.
                if (!_lSecManual)
                {
                    loOpciones.Items.Add("Mantenimiento de niveles analíticos");
                    loOpciones.Items[lIndiceMenu].Name = "Mantenimiento";
                    loOpciones.Items["Mantenimiento"].Click += NavegarMantenimientoNivelesAnaliticos_Click;
                    loOpciones.Items["Mantenimiento"].ToolTipText = "Mantenimiento de niveles analíticos";
                    loOpciones.Items["Mantenimiento"].Enabled = (lcColumna == "CuentaNA1" || lcColumna == "CuentaNA2");
                    loOpciones.Items["Mantenimiento"].Enabled = !(_ReadOnly);
                    lIndiceMenu++;
                }
            }

            // The menu opens at the mouse pointer.
            loOpciones.Show(System.Windows.Forms.Cursor.Position.X,
                  System.Windows.Forms.Cursor.Position.Y);
        }

        private void Insertar_Click(object sender, EventArgs e)
        {
            // Focus goes to the grid first so the insert acts on its current row.
            _Grid.Focus();
            mantegridSecundarias._Fila_Insert();
        }

        private void RepartoPorcentajeSecundarias_Click(object sender, EventArgs e)
        {
            // Rebinding after the percentage distribution shows the recomputed lines and totals.
            RepartirPorcentaje(true);
            this.Binding();
        }

        private void InsertarTodas_Click(object sender, EventArgs e)
        {
            // Adds every analytic entry tied to the plan, then rebinds the grid and refreshes the
            // image.
            _Negocio._InsertarTodas(this._PlanContable, false);
            this.Binding();
            RefreshImagenPlanAnalitico();
        }

        private void DesgloseCuenta_Click(object sender, EventArgs e)
        {
            // Loading the account's own breakdown needs a complete account that has data for this
            // plan; each failure shows its own error and stops.
            if (!(_Negocio.CuentaCompleta()))
            {
                String lcSeccion = (_lPlanAnaliticoCompleto) ? "códigos" : "niveles";
                String lcSeccionNormalizado = lcSeccion.Substring(0, 1).ToUpper() + lcSeccion.Substring(1).ToLower();

                FUNCTIONS._MessageBox("Se requiere una cuenta completa para poder cargar su detalle analítico."
                    , lcSeccionNormalizado.Trim() + " analíticos"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);

                return;
            }

            if (!(_Negocio.TengoDatosDelPlanEnCuentas(this._Negocio._Cuenta, this._PlanContable)))
            {
                String lcSeccion = (_lPlanAnaliticoCompleto) ? "códigos" : "niveles";
                String lcSeccionNormalizado = lcSeccion.Substring(0, 1).ToUpper() + lcSeccion.Substring(1).ToLower();

                String lnPlan = (_lPlanAnaliticoCompleto) ? NombreDelPlan(_PlanContable) : _PlanContable;

                FUNCTIONS._MessageBox("La cuenta no tiene desglose analítico para el plan " + lnPlan + "."
                    , lcSeccionNormalizado.Trim() + " analíticos"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);

                return;
            }

            _Negocio._InsertarRestoDesdeCuentas(this._PlanContable);
            this.Binding();
            RefreshImagenPlanAnalitico();
        }

        private void BorrarTodas_Click(object sender, EventArgs e)
        {
            // Nothing happens without a plan. An empty plan shows an error, and removal needs
            // confirmation.
            if (string.IsNullOrWhiteSpace(_PlanContable))
                return;

            if (_Negocio.GetLineasPlan(this._PlanContable).Count() == 0)
            {
                FUNCTIONS._MessageBox("No hay registros de niveles analíticos para borrar.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, DialogResult.OK, true);
                return;
            }

            if (FUNCTIONS._MessageBox("¿Seguro que desea borrar todos los registros de los niveles analíticos?",
                 MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question,
                 MessageBoxDefaultButton.Button2,
                 DialogResult.Yes, true) == DialogResult.Yes)
            {
                _Negocio._BorrarTodas(this._PlanContable);
                this.Binding();
                RefreshImagenPlanAnalitico();
            }

            // Focus is handled even when the user declines, so an empty full-plan grid still hands
            // focus back.
            _Grid.Focus();
            this.GestionFocoAsiento();
        }

        private void VerDesglose_Click(object sender, EventArgs e)
        {
            // The breakdown view needs a plan and at least one line in the business object.
            if (string.IsNullOrWhiteSpace(_PlanContable) || _Negocio._Items.Count == 0)
            {
                String lcSeccion = (_lPlanAnaliticoCompleto) ? "códigos" : "niveles";
                String lcSeccionNormalizado = lcSeccion.Substring(0, 1).ToUpper() + lcSeccion.Substring(1).ToLower();

                FUNCTIONS._MessageBox("No hay datos para mostrar desglose."
                    , lcSeccionNormalizado.Trim() + " analíticos"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);

                return;
            }
            _Negocio._VerDesglose(this._PlanContable, false);
        }

        private void RepartoImporteSecundarias_Click(object sender, EventArgs e)
        {
            // Distributes the account amount over the coded lines, with a message if there are
            // none.
            RepartirImporte(true);
        }

        private void NavegarMantenimientoNivelesAnaliticos_Click(object sender, EventArgs e)
        {
            NavegarMantenimientoNivelesAnaliticos();
        }

        #endregion

        private void ConfigurarSecundarias()
        {
            mantegridSecundarias._Grid.AllowUserToOrderColumns = false;

            // Manual mode shows the browse and maintenance buttons. Automatic mode hides them
            // along with add and delete, and puts the grid back to the bounds it had before they
            // were hidden.
            if (_lSecundar)
            {
                mantegridSecundarias._RecuadroVisible = false;

                AddButtonOpciones();

                // Si Secundarios son manuales, mostramos los botones _Browser _Mantenimiento
                if (_lSecManual)
                {
                    mantegridSecundarias._MostrarBrowMante = true;
                }
                // Si Secundarios son automáticos, NO mostramos los botones _Browser _Mantenimiento, y el grid ocupa el espacio de los botones para utilizarlo
                else
                {
                    Point gridAnchorLocation = mantegridSecundarias._Grid.Location;
                    Size gridAnchorSize = mantegridSecundarias._Grid.Size;

                    mantegridSecundarias._MostrarBrowMante = false;
                    mantegridSecundarias._Borrar_Visible = false;
                    mantegridSecundarias._Anadir_Visible = false;
                    mantegridSecundarias._Grid.Location = gridAnchorLocation;
                    mantegridSecundarias._Grid.Size = gridAnchorSize;
                    // The title panel is moved to the grid's left edge, keeping its vertical
                    // position.
                    ewPanelTituloSecundarias.Location = new Point(gridAnchorLocation.X, ewPanelTituloSecundarias.Location.Y);
                }

                ConfigurarGridSecundarias();
            }
        }

        private void RevisarTextTotales()
        {
            // In full-plan mode only the second total label is used; the first is hidden in
            // OnHandleCreated.
            if (_lPlanAnaliticoCompleto)
            {
                ewlabelTotalNA2.Text = (ModoPlantilla) ? "Total % CA:" : "Total CA:";
            }
            else
            {
                ewlabelTotalNA1.Text = (ModoPlantilla) ? "Total % NA1:" : "Total NA1:";
                ewlabelTotalNA2.Text = (ModoPlantilla) ? "Total % NA2:" : "Total NA2:";
            }
        }

        private void ConfigurarGridSecundarias()
        {
            if (!_lSecundar)
                return;

            // With automatic column generation off, binding a list adds no columns of its own;
            // only the columns built here appear.
            mantegridSecundarias._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            mantegridSecundarias._Grid.AutoGenerateColumns = false;
            string lcCaption = "";

            ConfigurarGridSecundariasNivelAnalitico1(lcCaption);

            // Level-2 columns are built only outside full-plan mode.
            if (!_lPlanAnaliticoCompleto)
                ConfigurarGridSecundariasNivelAnalitico2(lcCaption);

            RevisarTextTotales();

            // Si estamos en modo plantilla ocultamos columnas dependiendo si podemos desglosar o no.
            if (ModoPlantilla)
            {
                ewlabelTotalNA1.Visible = (_lSecRepPorcentaje && !_lPlanAnaliticoCompleto);
                ewlabelTotalNA2.Visible = _lSecRepPorcentaje;

                ewtextboxTotalSecundarias.Visible = (_lSecRepPorcentaje && !_lPlanAnaliticoCompleto);
                ewtextboxTotalSecundarias1.Visible = _lSecRepPorcentaje;
            }
        }

        private void ConfigurarGridSecundariasNivelAnalitico1(string tcCaption)
        {
            // The code column is created once and kept; the other columns are removed and added
            // again on each call so their mode-dependent settings are refreshed.
            if (!mantegridSecundarias._Grid.Columns.Contains("CuentaNA1"))
            {
                Documento_Add_Columna_Analitica_Grid(0);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("NombreNA1"))
                mantegridSecundarias._Grid.Columns.Remove("NombreNA1");

            using (var nombreNA1 = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                nombreNA1.Name = "NombreNA1";
                // In full-plan mode the name and amount columns bind to the combined full-plan
                // properties instead of the level-1 ones.
                nombreNA1.DataPropertyName = (_lPlanAnaliticoCompleto) ? "_NombreNA1NA2" : "_Nombre";
                nombreNA1.HeaderText = "Nombre";
                nombreNA1.ValueType = typeof(string);
                nombreNA1.MinimumWidth = 200;
                nombreNA1.DisplayIndex = 1;
                nombreNA1._NoParar = true;
                nombreNA1.ReadOnly = true;

                if (_lPlanAnaliticoCompleto)
                {
                    nombreNA1.ToolTipText = "Nombre analítico";
                }
                else
                {
                    nombreNA1.ToolTipText = "Nombre del nivel analítico 1";
                }

                nombreNA1.SortMode = DataGridViewColumnSortMode.NotSortable;

                mantegridSecundarias._Grid.Columns.Add(nombreNA1);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("Importe"))
                mantegridSecundarias._Grid.Columns.Remove("Importe");

            using (var importeNA1 = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                importeNA1.Name = "Importe";
                importeNA1.DataPropertyName = (_lPlanAnaliticoCompleto) ? "_ImporteNA2" : "_ImporteNA1";
                importeNA1.HeaderText = "Importe " + tcCaption;
                importeNA1.MinimumWidth = 100;
                importeNA1.DisplayIndex = 2;
                // Amounts show only in execution mode and percentages only in template mode with
                // distribution allowed.
                importeNA1.Visible = !ModoPlantilla;

                NumeriUpDownColProperties(importeNA1, _oMascaraImport);
                importeNA1.SortMode = DataGridViewColumnSortMode.NotSortable;

                mantegridSecundarias._Grid.Columns.Add(importeNA1);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("Porcentaje"))
                mantegridSecundarias._Grid.Columns.Remove("Porcentaje");

            string lcDataPropertyName = "_Porcentaje";
            // The level-1 percentage column binds to _Porcentaje1 only when level 2 is visible in
            // level mode; otherwise it binds to _Porcentaje.
            if (_lPlanAnaliticoCompleto)
                lcDataPropertyName = "_Porcentaje";
            else
                if (_lColNivel2Visible)
                lcDataPropertyName = "_Porcentaje1";
            else
                lcDataPropertyName = "_Porcentaje";


            using (var porcentajeNA1 = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                porcentajeNA1.Name = "Porcentaje";
                porcentajeNA1.DataPropertyName = lcDataPropertyName;
                porcentajeNA1.HeaderText = (_lPlanAnaliticoCompleto) ? "% código analítico" : "% C.NA1";
                porcentajeNA1.MinimumWidth = 100;
                porcentajeNA1.DisplayIndex = 3;
                porcentajeNA1.Visible = ModoPlantilla && _lColPorcentajeVisible;
                // With level 2 visible in level mode this column is read-only, and percentages are
                // entered in the level-2 column.
                porcentajeNA1.ReadOnly = _lColNivel2Visible && !_lPlanAnaliticoCompleto;

                NumeriUpDownColProperties(porcentajeNA1, _oMascaraTpc);
                porcentajeNA1.SortMode = DataGridViewColumnSortMode.NotSortable;

                mantegridSecundarias._Grid.Columns.Add(porcentajeNA1);
            }
        }

        private void ConfigurarGridSecundariasNivelAnalitico2(string tcCaption)
        {
            // Like the level-1 code column, the level-2 code column is created only once.
            if (!mantegridSecundarias._Grid.Columns.Contains("CuentaNA2"))
            {
                using (var CuentaNA2 = new Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    CuentaNA2.Name = "CuentaNA2";
                    CuentaNA2.DataPropertyName = "_Secnivel2";
                    CuentaNA2.HeaderText = "C.NA2";
                    CuentaNA2.ValueType = typeof(string);
                    CuentaNA2.MinimumWidth = _nAnchoColumnaAnalitica;
                    CuentaNA2.DisplayIndex = 4;
                    CuentaNA2.ToolTipText = "Código nivel analítico 2";
                    CuentaNA2.SortMode = DataGridViewColumnSortMode.NotSortable;
                    CuentaNA2.Visible = _lColNivel2Visible;
                    CuentaNA2.MaxInputLength = _nLenAnalitica;

                    // With hand-typed codes, F4 opens the browser and F5 opens maintenance from
                    // this column.
                    if (_lSecManual)
                    {
                        mantegridSecundarias._TeclaF4("CuentaNA2", _btBrowSecundar);
                        mantegridSecundarias._TeclaF5("CuentaNA2", _btManteSecundar);
                    }

                    mantegridSecundarias._Grid.Columns.Add(CuentaNA2);
                }
            }

            if (mantegridSecundarias._Grid.Columns.Contains("NombreNA2"))
                mantegridSecundarias._Grid.Columns.Remove("NombreNA2");

            using (var nombreNA2 = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                nombreNA2.Name = "NombreNA2";
                nombreNA2.DataPropertyName = "_Nombre2";
                nombreNA2.HeaderText = "Nombre";
                nombreNA2.ValueType = typeof(string);
                nombreNA2.MinimumWidth = 200;
                nombreNA2.DisplayIndex = 5;
                nombreNA2._NoParar = true;
                nombreNA2.ReadOnly = true;
                nombreNA2.Visible = _lColNivel2Visible;
                nombreNA2.ToolTipText = "Nombre del  nivel analítico 2";
                nombreNA2.SortMode = DataGridViewColumnSortMode.NotSortable;

                mantegridSecundarias._Grid.Columns.Add(nombreNA2);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("Importe1"))
                mantegridSecundarias._Grid.Columns.Remove("Importe1");

            using (var importeNA2 = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                importeNA2.Name = "Importe1";
                importeNA2.DataPropertyName = "_ImporteNA2";
                importeNA2.HeaderText = "Importe " + tcCaption;
                importeNA2.MinimumWidth = 100;
                importeNA2.DisplayIndex = 6;
                importeNA2.Visible = _lColNivel2Visible && !ModoPlantilla;

                NumeriUpDownColProperties(importeNA2, _oMascaraImport);
                importeNA2.SortMode = DataGridViewColumnSortMode.NotSortable;

                mantegridSecundarias._Grid.Columns.Add(importeNA2);
            }

            if (mantegridSecundarias._Grid.Columns.Contains("Porcentaje1"))
                mantegridSecundarias._Grid.Columns.Remove("Porcentaje1");

            using (var porcentajeNA2 = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                porcentajeNA2.Name = "Porcentaje1";
                // The level-2 percentage binds to _Porcentaje, the same property the level-1
                // column uses when level 2 is hidden.
                porcentajeNA2.DataPropertyName = "_Porcentaje";
                porcentajeNA2.HeaderText = "% C.NA2";
                porcentajeNA2.MinimumWidth = 100;
                porcentajeNA2.DisplayIndex = 7;
                porcentajeNA2.Visible = _lColNivel2Visible && ModoPlantilla && _lColPorcentajeVisible;

                NumeriUpDownColProperties(porcentajeNA2, _oMascaraTpc);
                porcentajeNA2.SortMode = DataGridViewColumnSortMode.NotSortable;

                mantegridSecundarias._Grid.Columns.Add(porcentajeNA2);
            }
        }

        
        private void Documento_Add_Columna_Analitica_Grid(int tnDisplayIndex = 0)
        {
            string lcName = string.Empty;
            string lcDataPropertyName = string.Empty;
            string lcHeaderText = string.Empty;
            string lcToolTipText = string.Empty;

            // The name, bound property, header and tooltip depend on full-plan mode and come from
            // ConfigurarPropiedadesColumnaAnalitica.
            ConfigurarPropiedadesColumnaAnalitica(ref lcName, ref lcDataPropertyName, ref lcHeaderText, ref lcToolTipText);

            using (var CuentaNA1 = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                CuentaNA1.Name = lcName;
                CuentaNA1.DataPropertyName = lcDataPropertyName;
                CuentaNA1.HeaderText = lcHeaderText;
                CuentaNA1.ValueType = typeof(string);
                CuentaNA1.Width = _nAnchoColumnaAnalitica;
                CuentaNA1.MinimumWidth = _nAnchoColumnaAnalitica;
                CuentaNA1.DisplayIndex = tnDisplayIndex;
                CuentaNA1.ToolTipText = lcToolTipText;
                CuentaNA1.SortMode = DataGridViewColumnSortMode.NotSortable;

                if (_lSecManual)
                {
                    mantegridSecundarias._TeclaF4(lcName, _btBrowSecundar);

                    // F4 browsing is added in both modes, but F5 maintenance only in level mode.
                    if (!_lPlanAnaliticoCompleto)
                    {
                        mantegridSecundarias._TeclaF5(lcName, _btManteSecundar);
                    }
                }

                mantegridSecundarias._Grid.Columns.Add(CuentaNA1);
            }
        }

        private void ConfigurarPropiedadesColumnaAnalitica(ref string tcName, ref string tcDataPropertyName, ref string tcHeaderText, ref string tcToolTipText)
        {
            tcName = "CuentaNA1";
            // The header gets a "% " prefix in template mode when percentages are shown.
            string lcCaption = (ModoPlantilla && _lColPorcentajeVisible) ? "% " : "";

            if (_lPlanAnaliticoCompleto)
            {
                tcDataPropertyName = "_CuentaNA1NA2";
                tcHeaderText = lcCaption + "Código analítico";
                tcToolTipText = "Código analítico";
            }
            else
            {
                tcDataPropertyName = "_Secundaria";
                tcHeaderText = lcCaption + "C.NA1";
                tcToolTipText = "Código nivel analítico 1";
            }
        }

        private decimal TotalMaximoDeseado()
        {
            decimal result = 0;

            // Template percentages always target 100; without a business object the target is 0.
            if (ModoPlantilla)
                return 100;

            if (_oNegocio != null)
                result = _oNegocio.TotalLineaPredefinido();

            return result;
        }

        private decimal TotalSecundariasN1()
        {
            decimal result = 0;

            // Without a business object both totals read 0; otherwise they are the plan's
            // percentage totals in template mode and amount totals otherwise.
            if (_oNegocio != null)
            {
                if (ModoPlantilla)
                    return _oNegocio.TotalPorcentajeN1(_PlanContable);
                else
                    return _oNegocio.TotalN1(_PlanContable);
            }

            return result;
        }

        private decimal TotalSecundariasN2()
        {
            decimal result = 0;

            if (_oNegocio != null)
            {
                if (ModoPlantilla)
                    return _oNegocio.TotalPorcentajeN2(_PlanContable);
                else
                    return _oNegocio.TotalN2(_PlanContable);
            }

            return result;
        }

        private bool RepartirImporte(bool accionDeUsuario = false)
        {
            // Only lines with a non-blank level-1 code count. With none, the user is told only
            // when the user started the action, and false is returned.
            int lnLineas = _Negocio.GetLineasPlan(_PlanContable).AsEnumerable().Count(lin => lin._Secundaria != null && !string.IsNullOrWhiteSpace(lin._Secundaria));

            string lcSeccion = (_lPlanAnaliticoCompleto) ? "códigos" : "niveles";

            if (lnLineas == 0)
            {
                if (accionDeUsuario)
                    FUNCTIONS._MessageBox("No hay " + lcSeccion + " analíticos a recalcular."
                     , lcSeccion.Substring(0, 1).ToUpper() + lcSeccion.Substring(1).ToLower() + " analíticos"
                     , MessageBoxButtons.OK
                     , MessageBoxIcon.Error
                     , MessageBoxDefaultButton.Button2);

                return false;
            }

            // After distributing amounts only the totals and grid are refreshed; the list is not
            // rebound.
            _Negocio._RepartirImporte(_PlanContable, accionDeUsuario);
            this._RefrescarSecundarias();

            return true;
        }

        private bool RepartirPorcentaje(bool accionDeUsuario = false)
        {
            int lnLineas = _Negocio.GetLineasPlan(_PlanContable).AsEnumerable().Count(lin => lin._Secundaria != null && !string.IsNullOrWhiteSpace(lin._Secundaria));

            string lcSeccion = (_lPlanAnaliticoCompleto) ? "códigos" : "niveles";

            if (lnLineas == 0)
            {
                if (accionDeUsuario)
                    FUNCTIONS._MessageBox("No hay " + lcSeccion + " analíticos a recalcular."
                    , lcSeccion.Substring(0, 1).ToUpper() + lcSeccion.Substring(1).ToLower() + " analíticos"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);

                return false;
            }

            // Distributing percentages rebinds the grid so the recalculated lines appear.
            _Negocio._RepartirPorcentaje(this._PlanContable);

            this.Binding();

            return true;
        }

        public void _RefrescarSecundarias()
        {
            RefrescarTotalSecundarias();
            mantegridSecundarias._Grid.Refresh();
        }

        public void _Focus()
        {
            // The first row's starting cell depends on the mode: the code column with hand-typed
            // codes, the percentage in template mode with percentages shown, and the amount
            // otherwise.
            if (_Grid.Rows.Count > 0)
            {
                if (_lSecManual)
                {
                    _Grid.Rows[0].Cells["CuentaNA1"].Selected = true;
                }
                else
                {
                    if (ModoPlantilla && _lColPorcentajeVisible)
                    {
                        _Grid.Rows[0].Cells["Porcentaje"].Selected = true;
                    }
                    else
                    {
                        _Grid.Rows[0].Cells["Importe"].Selected = true;
                    }
                }
            }

            _Grid.Focus();
        }


        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The level-1 total is hidden once the handle exists, because full-plan mode has a
            // single code column.
            if (_lSecundar && _lPlanAnaliticoCompleto)
            {
                ewlabelTotalNA1.Visible = false;
                ewtextboxTotalSecundarias.Visible = false;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var lcNombreColumnaActiva = string.Empty;
            var lcTipoBoton = string.Empty;

            // El evento lo recibe este UserControl, pero para pasarlo a su padre el objetomante, necesitamos pasarselo
            if (this.ActiveControl == mantegridSecundarias)
            {
                // Left on the code column, with everything distributed or both totals zero, lets
                // the key run and then moves focus to the related line. An unbalanced breakdown
                // shows the warning and keeps focus here.
                if (keyData == Keys.Left && ColumnaActual() == "CuentaNA1" && _FocusLineaRelacionada != null && SecundariasRepartidas(true, true))
                {
                    base.ProcessCmdKey(ref msg, keyData);
                    _FocusLineaRelacionada();
                    return true;
                }
				
                // Add opens the column browser and Subtract opens column maintenance; for
                // maintenance, the current row's code is passed first.
                if (keyData == Keys.Add || keyData == Keys.Subtract)
                {
                    lcNombreColumnaActiva = ColumnaActual();

                    if (lcNombreColumnaActiva == "_Secnivel1" || lcNombreColumnaActiva == "_Secnivel2")
                    {
                        lcTipoBoton = (keyData == Keys.Add) ? "btBrowserCol" : "btManteCol";

                        var toBotonBrowser =  (ewbutton)(mantegridSecundarias.Controls[lcTipoBoton]);
                        if (toBotonBrowser != null)
                        {
                            if (lcTipoBoton == "btManteCol")
                            {
                                // En caso de Mantenimiento, pasamos el codigo de la fila 
                                Secundaria item = ObtenerNegocioDeLaLinea();
                                if (item != null)
                                {
                                    var lc_valor = (lcNombreColumnaActiva == "_Secnivel1") ?
                                        item._Secundaria : item._Secnivel2;

                                    ((btMante)toBotonBrowser)._Codigo = lc_valor;
                                }
                            }

                            toBotonBrowser.PerformClick();
                        }

                        return true;
                    }
                }
                else if (keyData == Keys.F5 && !_lSecManual)
                {
                    lcNombreColumnaActiva = ColumnaActual();

                    if (lcNombreColumnaActiva == "_Secnivel1" || lcNombreColumnaActiva == "_Secnivel2")
                    {
                        NavegarMantenimientoNivelesAnaliticos();
                        return true;
                    }
                }
                else if (keyData == Keys.Escape &&
                    SecundariasDescuadradas(true))
                {
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // cancelamos eventos de suscripción 
                CancelarSubscripcionEventos();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ewpanelTotalSecundarias = new ewpanel();
            ewlabelTotalNA2 = new ewlabel();
            ewlabelTotalNA1 = new ewlabel();
            ewtextboxTotalSecundarias1 = new ewtextbox();
            ewtextboxTotalSecundarias = new ewtextbox();
            mantegridSecundarias = new Mantegrid();
            ewPanelTituloSecundarias = new ewPanelTitulo();
            ewpanelTotalSecundarias.SuspendLayout();
            ewPanelTituloSecundarias.SuspendLayout();
            SuspendLayout();
            // 
            // ewpanelTotalSecundarias
            // 
            ewpanelTotalSecundarias.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right));
            ewpanelTotalSecundarias.AutoSize = true;
            ewpanelTotalSecundarias.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewpanelTotalSecundarias.Controls.Add(ewlabelTotalNA2);
            ewpanelTotalSecundarias.Controls.Add(ewlabelTotalNA1);
            ewpanelTotalSecundarias.Controls.Add(ewtextboxTotalSecundarias1);
            ewpanelTotalSecundarias.Controls.Add(ewtextboxTotalSecundarias);
            ewpanelTotalSecundarias.Font = new Font("Segoe UI", 9.75F);
            ewpanelTotalSecundarias.Location = new Point(450, 1);
            ewpanelTotalSecundarias.Margin = new Padding(0);
            ewpanelTotalSecundarias.Name = "ewpanelTotalSecundarias";
            ewpanelTotalSecundarias.Size = new Size(416, 30);
            ewpanelTotalSecundarias.TabIndex = 0;
            // 
            // ewlabelTotalNA2
            // 
            ewlabelTotalNA2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalNA2.AutoSize = true;
            ewlabelTotalNA2.Font = new Font("Segoe UI", 9.5F);
            ewlabelTotalNA2.Location = new Point(220, 7);
            ewlabelTotalNA2.Name = "ewlabelTotalNA2";
            ewlabelTotalNA2.Size = new Size(68, 17);
            ewlabelTotalNA2.TabIndex = 39;
            ewlabelTotalNA2.Text = "Total NA2:";
            ewlabelTotalNA2.TextAlign = ContentAlignment.TopRight;
            // 
            // ewlabelTotalNA1
            // 
            ewlabelTotalNA1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalNA1.AutoSize = true;
            ewlabelTotalNA1.Font = new Font("Segoe UI", 9.5F);
            ewlabelTotalNA1.Location = new Point(7, 7);
            ewlabelTotalNA1.Name = "ewlabelTotalNA1";
            ewlabelTotalNA1.Size = new Size(68, 17);
            ewlabelTotalNA1.TabIndex = 38;
            ewlabelTotalNA1.Text = "Total NA1:";
            ewlabelTotalNA1.TextAlign = ContentAlignment.TopRight;
            // 
            // ewtextboxTotalSecundarias1
            // 
            ewtextboxTotalSecundarias1._CanChangeStyle = false;
            ewtextboxTotalSecundarias1._ErrorValidation = false;
            ewtextboxTotalSecundarias1._NoMostrarTecladoTactil = false;
            ewtextboxTotalSecundarias1._PasswordChar = '\0';
            ewtextboxTotalSecundarias1._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextboxTotalSecundarias1._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextboxTotalSecundarias1._SoloNumeros = false;
            ewtextboxTotalSecundarias1._Tactil_Teclat_Numeric = false;
            ewtextboxTotalSecundarias1._Tooltip = "";
            ewtextboxTotalSecundarias1.Font = new Font("Segoe UI", 9.75F);
            ewtextboxTotalSecundarias1.Location = new Point(303, 2);
            ewtextboxTotalSecundarias1.Name = "ewtextboxTotalSecundarias1";
            ewtextboxTotalSecundarias1.ReadOnly = true;
            ewtextboxTotalSecundarias1.Size = new Size(110, 25);
            ewtextboxTotalSecundarias1.TabIndex = 37;
            ewtextboxTotalSecundarias1.TabStop = false;
            ewtextboxTotalSecundarias1.TextAlign = HorizontalAlignment.Right;
            // 
            // ewtextboxTotalSecundarias
            // 
            ewtextboxTotalSecundarias._CanChangeStyle = false;
            ewtextboxTotalSecundarias._ErrorValidation = false;
            ewtextboxTotalSecundarias._NoMostrarTecladoTactil = false;
            ewtextboxTotalSecundarias._PasswordChar = '\0';
            ewtextboxTotalSecundarias._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextboxTotalSecundarias._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextboxTotalSecundarias._SoloNumeros = false;
            ewtextboxTotalSecundarias._Tactil_Teclat_Numeric = false;
            ewtextboxTotalSecundarias._Tooltip = "";
            ewtextboxTotalSecundarias.Font = new Font("Segoe UI", 9.75F);
            ewtextboxTotalSecundarias.Location = new Point(90, 2);
            ewtextboxTotalSecundarias.Name = "ewtextboxTotalSecundarias";
            ewtextboxTotalSecundarias.ReadOnly = true;
            ewtextboxTotalSecundarias.Size = new Size(110, 25);
            ewtextboxTotalSecundarias.TabIndex = 35;
            ewtextboxTotalSecundarias.TabStop = false;
            ewtextboxTotalSecundarias.TextAlign = HorizontalAlignment.Right;
            // 
            // mantegridSecundarias
            // 
            mantegridSecundarias._Anadir_Location = new Point(0, 0);
            mantegridSecundarias._Anadir_Text = "Añadir";
            mantegridSecundarias._Anadir_Tooltip = "";
            mantegridSecundarias._Borrar_Location = new Point(82, 221);
            mantegridSecundarias._Borrar_Text = "Borrar";
            mantegridSecundarias._Borrar_Tooltip = "";
            mantegridSecundarias._CurrentCel = null;
            mantegridSecundarias._Insertar_Text = "Insertar";
            mantegridSecundarias._Insertar_Tooltip = "";
            mantegridSecundarias._InsertarConIntro = true;
            mantegridSecundarias._ManteTRel = null;
            mantegridSecundarias._MostrarBrowMante = false;
            mantegridSecundarias._ReadOnly = false;
            mantegridSecundarias._RecuadroVisible = true;
            mantegridSecundarias._Tactil = false;
            mantegridSecundarias._Texto_Borrar_Registro = "";
            mantegridSecundarias.Dock = DockStyle.Fill;
            mantegridSecundarias.Location = new Point(0, 0);
            mantegridSecundarias.Name = "mantegridSecundarias";
            mantegridSecundarias.Size = new Size(900, 200);
            mantegridSecundarias.TabIndex = 90;
            // 
            // ewPanelTituloSecundarias
            // 
            // 
            // ewPanelTituloSecundarias._Panel
            // 
            ewPanelTituloSecundarias._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloSecundarias._Panel.Name = "_Panel";
            ewPanelTituloSecundarias._Panel.Size = new System.Drawing.Size(200, 120);
            ewPanelTituloSecundarias._Panel.TabIndex = 1;
            ewPanelTituloSecundarias._Titulo = "Niveles analíticos";
            ewPanelTituloSecundarias.AllowDrop = true;
            ewPanelTituloSecundarias.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            ewPanelTituloSecundarias.BackColor = SystemColors.Control;
            ewPanelTituloSecundarias.Font = new Font("Segoe UI", 9.75F);
            ewPanelTituloSecundarias.Location = new Point(225, 3);
            ewPanelTituloSecundarias.Margin = new Padding(0);
            ewPanelTituloSecundarias.Name = "ewPanelTituloSecundarias";
            ewPanelTituloSecundarias.Size = new Size(220, 25);
            ewPanelTituloSecundarias.TabIndex = 94;
            ewPanelTituloSecundarias.TabStop = false;
            ewPanelTituloSecundarias.Visible = false;
            // 
            // gridSecundariasPredefinido
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewPanelTituloSecundarias);
            Controls.Add(ewpanelTotalSecundarias);
            Controls.Add(mantegridSecundarias);
            Font = new Font("Segoe UI", 8.25F);
            MinimumSize = new Size(600, 150);
            Name = "gridSecundariasPredefinido";
            Size = new Size(900, 200);
            ewpanelTotalSecundarias.ResumeLayout(false);
            ewpanelTotalSecundarias.PerformLayout();
            ewPanelTituloSecundarias.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }    
}
