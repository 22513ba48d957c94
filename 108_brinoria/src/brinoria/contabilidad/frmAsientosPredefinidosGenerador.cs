/*
 * Runs the dialog that turns a predefined entry template into real accounting entries. Typing or
 * picking a template code in txtAsientoPredefinido1 builds an AsientosPredefinidosGenerador, binds
 * its line list to _oManteGrid and, through Evaluar_Cuentas, enables only the invoice, forecast,
 * RECC and prorrata options that template can use. Grid, checkbox and date events then keep the
 * generator's lines, the debe/haber totals, the per-cell read-only colouring and the analytic-plan
 * sub-grid in step. On Generar asiento, EstablecerInformacionGenerador copies the form values into
 * the generator before _GenerarAsientos runs, and the result is exposed through _AsientoGenerado.
 * Columns are built in OnLoad before the handlers that look them up by name are attached.
 */
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.enumerations;
using brinoria.botones;
using brinoria.contabilidad.Predefinidos;
using brinoria.contabilidad.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Dialog form whose state lives in one generator object; most handlers read or change that
    /// object and then refresh the grid, totals and option checkboxes from it.
    /// </summary>
    public class frmAsientosPredefinidosGenerador : FormDialog
    {
        /// <summary>
        /// Backing field of the generator; it stays null until a template is loaded or one is
        /// passed to the constructor, and TengoGenerador tests exactly this field.
        /// </summary>
        private AsientosPredefinidosGenerador _oAsientoPredefinidoGen;
        /// <summary>
        /// Every handler that edits lines or totals goes through this property, so replacing it
        /// swaps the whole data source of the form.
        /// </summary>
        public AsientosPredefinidosGenerador _AsientoPredefinidoGenerador
        {
            get { return _oAsientoPredefinidoGen; }
            set
            {
                _oAsientoPredefinidoGen = value;
                if (value != null)
                {
                    // Removing before adding keeps a single PropertyChanged subscription even when
                    // the same instance is assigned more than once, so an error message is not
                    // shown twice.
                    _oAsientoPredefinidoGen.PropertyChanged -= _oAsientoPredefinidoGen_PropertyChanged;
                    _oAsientoPredefinidoGen.PropertyChanged += _oAsientoPredefinidoGen_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Warning shown by ChkGenerarPrevisiones_CheckedChanged when the user turns forecasts off
        /// on a template where prorrata would otherwise apply.
        /// </summary>
        private const string MENSAJE_NO_APLICACION_PRORRATA = "Con la opción de generar previsiones desactivada el asiento generado se creará según la plantilla del asiento predefinido.";

        /// <summary>
        /// Propiedad privada que obtiene la mascara para escribir el total (grantotal)
        /// </summary>
        private ewMascara _MascaraGranTotal = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);

        /// <summary>
        /// Obtiene la longitud de una factura de compra
        /// </summary>
        private Int32 _nLongitudFacturaCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

        /// <summary>
        /// Obtiene la longitud de una cuenta contable
        /// </summary>
        private Int32 _nLongitudCuentas = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        /// <summary>
        /// Shared accounts maintenance button: registered as the F5 action of both _Cuenta and
        /// _Cta, and handed back through the ref parameter of the F5 pre-click handler when the
        /// code in the cell is valid or empty.
        /// </summary>
        private brinoria.botones.btMante _ManteCuentas;

        /// <summary>
        /// F4 browser of the concept column; its _Click_After handler turns the chosen code into
        /// concept text and writes it into the current line.
        /// </summary>
        private brinoria.botones.btBrowDes_Asi _btBrowDes_Asi = new brinoria.botones.btBrowDes_Asi();

        /// <summary>
        /// When true, the Presentar asiento checkbox starts ticked and a successful generation
        /// closes this dialog instead of opening the new entry here.
        /// </summary>
        private bool _lFormAsiento = false;

        /// <summary>
        /// Holds the entry produced by the last successful _GenerarAsientos; BtSalir1_Click sets it
        /// back to null.
        /// </summary>
        private IAsientos _oAsientoGenerado;

        /// <summary>
        /// Evaluated once per form instance; it decides whether the prorrata and non-deductible
        /// checkboxes and the help button are shown at all.
        /// </summary>
        private bool _trabajaConProrrataEspecial = AsientosPredefinidosGenerador._MostrarOpcionesDeProrrata();
        /// <summary>
        /// Global switches read once at construction; changing the company settings while the form
        /// is open has no effect on an open instance.
        /// </summary>
        private readonly bool _trabajaConProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        private readonly bool _trabajaConSeriesDeFactura = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        private readonly bool TrabajaConPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        private readonly bool _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico"));
        /// <summary>
        /// When true, every line with a bound item gets its analytic icon computed, not only lines
        /// whose _Secundaria flag is set.
        /// </summary>
        private readonly bool _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));
        /// <summary>
        /// Character width of a full analytic code; used both as the input limit of the plan
        /// columns and, rendered as that many zeros, as their pixel width.
        /// </summary>
        private readonly int _nAnchoCodigoAnaliticoCompleto = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_analiticocompleto));
        /// <summary>
        /// True when the company imputes by full analytic code (_ImputarPor equal to 0); it selects
        /// the bound property, the column headers, the input limit, the browser title and the F5
        /// navigation used by the plan columns.
        /// </summary>
        private bool _lPlanAnaliticoCompleto
        {
            get
            {
                return EW_GLOBAL._Empresa._ImputarPor == 0;
            }
        }
        /// <summary>
        /// One browser and one maintenance button serve both plan columns;
        /// BrowserCuentaPlanesAnaliticos reloads the browser's data for the current cell each time
        /// it is used.
        /// </summary>
        private btBrowPlanes _btBrowPlan = new btBrowPlanes();
        private btMantePlanes _btMantePlan = new btMantePlanes();

        /// <summary>
        /// Set by CellEndEdit and read by EventoGridLineas__BeforeColChange, which resets it on
        /// every call; it lets the handler tell a column move that follows an edit from a plain
        /// move.
        /// </summary>
        private bool _endEdit;

        /// <summary>
        /// Editable cells use the same blue as panelColorObligatorio, so the legend under the grid
        /// explains the colour; read-only cells are white with black text.
        /// </summary>
        private Color _colorCeldaEditable = Color.FromArgb(0, 96, 167);
        private Color _colorTextoEditable = Color.White;
        private Color _colorCeldaReadonly = Color.White;
        private Color _colorTextoReadonly = Color.Black;
        /// <summary>
        /// Re-entrancy flag of TxtFechaAsiento_Leave: if Leave fires again while a check is
        /// running, the second pass still reverts the date but does not show a second message box.
        /// </summary>
        private bool validandoFecha;
        /// <summary>
        /// Guards the two prorrata checkbox handlers so that one unticking the other does not run
        /// the other handler's logic in turn.
        /// </summary>
        private bool actualizandoOpcsProrrata;
        private bool _leftArrow;

        public bool _FormAsiento
        {
            get
            {
                return _lFormAsiento;
            }
            set
            {
                _lFormAsiento = value;
            }
        }

        /// <summary>
        /// Read by the caller after the dialog closes; null means nothing was generated or the user
        /// left through Salir.
        /// </summary>
        public IAsientos _AsientoGenerado
        {
            get
            {
                return _oAsientoGenerado;
            }
            set
            {
                _oAsientoGenerado = value;
            }
        }

        /// <summary>
        /// Creates the form with no generator; one is built when a template code is entered.
        /// </summary>
        public frmAsientosPredefinidosGenerador()
        {
            InitializeComponent();
            PrepararFormulario();
        }

        /// <summary>
        /// The given generator is kept, and OnShown later puts its code into the selector; because
        /// the codes match, Inicializar_AsientoPredefinido reuses this instance instead of building
        /// a new one.
        /// </summary>
        public frmAsientosPredefinidosGenerador(AsientosPredefinidosGenerador toAsientoPredefinido)
        {
            InitializeComponent();
            PrepararFormulario(toAsientoPredefinido);
        }

        /// <summary>
        /// Shared setup of both constructors; the generator is assigned first and the grid is left
        /// read-only until Inicializar_AsientoPredefinido unlocks it.
        /// </summary>
        private void PrepararFormulario(AsientosPredefinidosGenerador toAsientoPredefinido = null)
        {
            txtAsientoPredefinido1._Autoload_Mante_FirstValue = true;
            _AsientoPredefinidoGenerador = toAsientoPredefinido;
            _Pantalla = "ASIGEN_PRED";

            //se config panel y se desactiva
            _oPanelFactura.Enabled = false;
            // RECC stays hidden; Evaluar_Cuentas only switches its Enabled state, and
            // EstablecerInformacionGenerador sends it to the generator only when it is both
            // enabled and ticked.
            ewchkRECC.Visible = false;
            txtDenominacionCuenta.ReadOnly = true;
            txtSaldoCuenta.ReadOnly = true;

            //activar teclas rapidas para F5
            _ManteCuentas = new btMante();
            // The accounts maintenance opens the CUENTAS form and is not allowed to create a new
            // code from the text in the cell.
            _ManteCuentas._Form = "CUENTAS";
            _ManteCuentas._NombreManteNet = "CUENTAS";
            _ManteCuentas._CrearNuevoCodigo = false;

            // Prorrata options and their help button are only shown when the global
            // prorrata-options check allows them; EstablecerControlesDeProrrataActivos later
            // handles their Enabled state.
            chkAplicarProrrata.Visible = _trabajaConProrrataEspecial;
            chkOpNoDeducible.Visible = _trabajaConProrrataEspecial;
            btInfo.Visible = _trabajaConProrrataEspecial;
            // The help button points to a page under the downloads base address kept in a global
            // variable.
            btInfo._UrlWeb = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/prorrata_predefinidos.html";

            // The flow panel lays out right to left, so Salir ends up rightmost, then the hidden
            // Cancelar, then Generar asiento on the left.
            _oFlowBotones.Controls.Add(btSalir1);
            _oFlowBotones.Controls.Add(btDocCancelar1);
            _oFlowBotones.Controls.Add(btDocAceptar1);
            // Escape triggers Salir; its DialogResult of Cancel closes the dialog after
            // BtSalir1_Click clears the generated entry.
            CancelButton = btSalir1;
            btSalir1.Visible = true;
            btDocCancelar1.Visible = false;

            // No editing or row adding until a template is loaded, because the grid has no data
            // source yet.
            _oManteGrid._ReadOnly = true;
            _oManteGrid._RecuadroVisible = false;

            txtboxTotalDebe.ReadOnly = true;
            txtboxTotalDebe.TextAlign = HorizontalAlignment.Right;
            txtboxTotalHaber.ReadOnly = true;
            txtboxTotalHaber.TextAlign = HorizontalAlignment.Right;

            // The dialog can be resized but not below 1024 by 646; AjustarDimensiones then picks
            // the starting size.
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;
            MinimizeBox = true;

            this.MinimumSize = new System.Drawing.Size(1024, 646);

            AjustarDimensiones();
        }

        /// <summary>
        /// Order matters: base columns are built first, the analytic columns are appended after
        /// them, and only then are the handlers attached, because the handlers look columns up by
        /// name.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Preparar_Grid();
            // The entry date comes from the date control's own ObtenerFecha, while the invoice
            // date always starts as today.
            txtFechaAsiento.Value = txtFechaAsiento.ObtenerFecha();
            txtFechaFactura.Value = DateTime.Today;
            if (_trabajaConSeriesDeFactura)
            {
                // With invoice series the series combo is narrowed to the width of two digits plus
                // 24 pixels of padding, and its drop-down list is widened to 197 pixels.
                txtSerieFactura.Width = Convert.ToInt32(TextRenderer.MeasureText("00", txtSerieFactura.Font).Width) + 24;
                txtSerieFactura._Ancho_Despleg_Combo = 197;
            }
            ewchkPresentarAsiento.Checked = _lFormAsiento;

            CrearColumnasPlanAnalitico();

            // Handlers are not attached in the designer so that they do not run against the global
            // settings at design time.
            if (!DesignMode) Form_Suscripcion_Eventos();
        }

        /// <summary>
        /// Amplia el tamaño del formulario a 1280 x 800 (si la resolución es suficiente)
        /// siempre que el tamano de la pantalla sea superior.
        /// Si la resolución del ordenador es inferior, muestra el formulario maximizado por defecto.
        /// </summary>
        private void AjustarDimensiones()
        {
            // Examples: a 1920 by 1080 screen gives a centred 1280 by 800 window, a 1366 by 768
            // screen gives 1280 by 768, and a 1280 by 720 or 1024 pixel wide screen opens
            // maximized.
            if (Screen.PrimaryScreen.Bounds.Width >= 1280)
            {
                if (Screen.PrimaryScreen.Bounds.Height >= 768)
                {
                    if (Screen.PrimaryScreen.Bounds.Height > 800)
                        Size = new Size(1280, 800);
                    else
                        Size = new Size(1280, 768);
                    CenterToScreen();
                    return;
                }
            }

            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Adds the analytic icon column and one or two plan columns to the lines grid, or hides
        /// the analytic sub-grid when the company does not work with analytic plans.
        /// </summary>
        private void CrearColumnasPlanAnalitico()
        {
            if (!TrabajaConPlanesAnaliticos)
            {
                gridSecundariasPredefinido1.Visible = false;
                return;
            }

            gridSecundariasPredefinido1.Visible = true;
            gridSecundariasPredefinido1.ModoPlantilla = false;

            // The grid handlers specific to analytics are attached only here, so with analytics
            // off EventoGridLineas__BeforeColChange and the sub-grid refresh event never run.
            SubscripcionEventosGridSecundarias();

            using (var gvIcono = new DataGridViewImageColumn())
            {
                // The icon column is named Secundaria, the name ActualizarImagenPlanAnalitico uses
                // to find the cell where it draws the plan icon.
                gvIcono.Name = "Secundaria";
                gvIcono.HeaderText = "PA";
                gvIcono.ToolTipText = "Cuenta contable con planes analíticos";
                gvIcono.Width = 35;
                // A null NullValue makes empty icon cells draw nothing instead of the grid's
                // default placeholder image.
                gvIcono.DefaultCellStyle.NullValue = null;
                gvIcono.ValueType = typeof(ewbutton);
                gvIcono.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                gvIcono.SortMode = DataGridViewColumnSortMode.NotSortable;
                gvIcono.Visible = TrabajaConPlanesAnaliticos;
                gvIcono.ReadOnly = true;
                _oManteGrid._Grid.Columns.Add(gvIcono);
            }

            // The second plan column is added only when SecundariasPredefinidos reports two
            // analytic plans; otherwise IndiceColumna("PlanContable2") returns -1 and the plan-2
            // branches of the handlers never match.
            Documento_Add_Columna_Analitica_Grid(1);
            if (SecundariasPredefinidos._DosPlanesAnaliticos())
                Documento_Add_Columna_Analitica_Grid(2);
        }

        /// <summary>
        /// Builds one plan column of level 1 or 2 and registers its F4 browser and, when codes are
        /// not full, its F5 maintenance.
        /// </summary>
        private void Documento_Add_Columna_Analitica_Grid(int tnNivel)
        {
            string tcName = string.Empty;
            string tcDataPropertyName = string.Empty;
            string tcHeaderText = string.Empty;
            string tcToolTipText = string.Empty;
            int tnWidth = 50;
            ConfigurarPropiedadesColumnaAnalitica(tnNivel, ref tcName, ref tcDataPropertyName, ref tcHeaderText, ref tcToolTipText, ref tnWidth);

            using (ewDataGridViewTextBoxColumn gvColSecundaria = new ewDataGridViewTextBoxColumn())
            {
                gvColSecundaria.Name = tcName;
                gvColSecundaria.DataPropertyName = tcDataPropertyName;
                gvColSecundaria.HeaderText = tcHeaderText;
                gvColSecundaria.Width = tnWidth;
                gvColSecundaria.ValueType = typeof(string);
                // Full codes allow _nAnchoCodigoAnaliticoCompleto characters; otherwise a plan
                // code holds at most two characters.
                gvColSecundaria.MaxInputLength = _lPlanAnaliticoCompleto ? _nAnchoCodigoAnaliticoCompleto : 2;
                gvColSecundaria.Resizable = DataGridViewTriState.True;
                gvColSecundaria.SortMode = DataGridViewColumnSortMode.NotSortable;
                gvColSecundaria.Visible = true;
                gvColSecundaria.ToolTipText = tcToolTipText;
                _oManteGrid._Grid.Columns.Add(gvColSecundaria);

                _oManteGrid._TeclaF4(tcName, _btBrowPlan);
                if (!_lPlanAnaliticoCompleto)
                    _oManteGrid._TeclaF5(tcName, _btMantePlan);
            }
        }

        /// <summary>
        /// Fills the column settings by reference. Example for level 2 with full codes: name
        /// PlanContable2, bound to _PlanContable2Completo, header and tooltip from the company's
        /// plan name, width of a string of zeros as long as the full code; otherwise it binds to
        /// _PlanContable2 with header Plan 2 and keeps the caller's 50 pixel width.
        /// </summary>
        private void ConfigurarPropiedadesColumnaAnalitica(int tnNivel,
            ref string tcName, ref string tcDataPropertyName, ref string tcHeaderText, ref string tcToolTipText, ref int tnWidth)
        {
            tcName = String.Format("PlanContable{0}", tnNivel);
            if (EW_GLOBAL._Empresa._ImputarPor == 0)
            {
                tcDataPropertyName = String.Format("_PlanContable{0}Completo", tnNivel);
                var tcNombrePlan = DescripcionPlanAnalitico(tnNivel);
                tcHeaderText = tcNombrePlan;
                tcToolTipText = tcNombrePlan;
                tnWidth = TextRenderer.MeasureText(new String('0', _nAnchoCodigoAnaliticoCompleto), _oManteGrid._Grid.Font).Width;
            }
            else
            {
                tcDataPropertyName = String.Format("_PlanContable{0}", tnNivel);
                tcHeaderText = String.Format("Plan {0}", tnNivel);
                tcToolTipText = String.Format("Código plan analítico {0}", tnNivel);
            }
        }

        /// <summary>
        /// Returns the company's name of plan 1 or 2 when codes are full and that name is not
        /// blank; in every other case it falls back to Plan analítico followed by the level number.
        /// </summary>
        private string DescripcionPlanAnalitico(int tnNivelPlan)
        {
            var tcNombrePlan = string.Empty;
            if (_lPlanAnaliticoCompleto)
                tcNombrePlan = tnNivelPlan == 1
                    ? SecundariasPredefinidos._EmpresaNombrePlanAnalitico1
                    : SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;
            if (!_lPlanAnaliticoCompleto || string.IsNullOrWhiteSpace(tcNombrePlan))
                tcNombrePlan = String.Format("Plan analítico {0}", tnNivelPlan);
            return tcNombrePlan;
        }

        /// <summary>
        /// Attaches the handlers that link the lines grid to the analytic sub-grid: icon refresh,
        /// column-change check and end-of-edit marker.
        /// </summary>
        private void SubscripcionEventosGridSecundarias()
        {
            //Eventos del control User Control de gestión de analítica
            gridSecundariasPredefinido1._RefreshImagenPlanAnalitico += GridSecundariasAsiento__RefreshImagenLineaAsiento;

            _oManteGrid._BeforeColChange += this.EventoGridLineas__BeforeColChange;

            _oManteGrid._Grid.CellEndEdit += _Grid_CellEndEdit;
        }

        /// <summary>
        /// Detaches exactly the handlers added by SubscripcionEventosGridSecundarias.
        /// </summary>
        private void CancelarSubscripcionEventosGridSecundarias()
        {
            gridSecundariasPredefinido1._RefreshImagenPlanAnalitico -= GridSecundariasAsiento__RefreshImagenLineaAsiento;

            _oManteGrid._BeforeColChange -= this.EventoGridLineas__BeforeColChange;

            _oManteGrid._Grid.CellEndEdit -= _Grid_CellEndEdit;
        }

        /// <summary>
        /// Only records that an edit has just ended; the next column change acts on this flag.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _endEdit = true;
        }

        /// <summary>
        /// Runs before the grid leaves a column. When that column is a plan column, the line
        /// accepts analytics and its code for that column is set, the line's analytic data is
        /// loaded into the sub-grid and refreshed under automatic linear or percentage
        /// distribution. If an edit has just ended, tlOk is set to false to cancel this column
        /// change.
        /// </summary>
        private void EventoGridLineas__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (tdgvCurrentCol == null) return;

            if (TrabajaConPlanesAnaliticos)
            {
                if (tdgvCurrentCol.Name == "PlanContable1" || tdgvCurrentCol.Name == "PlanContable2")
                {
                    var cell = _oManteGrid._Grid.CurrentCell;
                    if (cell == null) return;

                    AsientoPredefinido.LineaAsientoPredefinido tcRowoLinea = (AsientoPredefinido.LineaAsientoPredefinido)cell.OwningRow.DataBoundItem;

                    if (tcRowoLinea.LineaValidaParaSecundarias() && ((tdgvCurrentCol.Name == "PlanContable1" && !String.IsNullOrWhiteSpace(tcRowoLinea._PlanContable1)) ||
                            ((tdgvCurrentCol.Name == "PlanContable2" && !String.IsNullOrWhiteSpace(tcRowoLinea._PlanContable2)))))
                    {
                        // Loads the current row, not the row of the column being left, so both
                        // refer to the same line only because the current cell has not moved yet.
                        CargarDatosAnalitica(_oManteGrid._Grid.CurrentRow);

                        if (SecundariasPredefinidos._RepartoAutomaticoLineal || SecundariasPredefinidos._RepartoAutomaticoPorcentual)
                        {
                            gridSecundariasPredefinido1._RefrescarSecundarias();
                        }

                        if (_endEdit)
                        {
                            tlOk = false;
                        }
                    }
                }
            }
            // Reset on every call so an edit only affects the first column change after it.
            _endEdit = false;
        }

        /// <summary>
        /// Raised by the analytic sub-grid when its data changes; redraws the icon of the current
        /// line and repaints the grid so the new image shows at once.
        /// </summary>
        private void GridSecundariasAsiento__RefreshImagenLineaAsiento()
        {
            ActualizarImagenPlanAnaliticoRowActual();
            if (_oManteGrid._Grid != null && _oManteGrid._Grid.CurrentRow != null)
            {
                _oManteGrid._Grid.Refresh();
            }
        }

        private void ActualizarImagenPlanAnaliticoRowActual()
        {
            if (_oManteGrid._Grid.CurrentRow != null)
            {
                DataGridViewRow tdRow = _oManteGrid._Grid.CurrentRow;
                ActualizarImagenPlanAnalitico(tdRow);
            }
        }

        /// <summary>
        /// Recomputes the plan icon and tooltip of one row from the number of accounts assigned in
        /// each plan. When no image results, the old Bitmap in the cell is disposed before the cell
        /// is cleared so its graphics resources are released.
        /// </summary>
        private void ActualizarImagenPlanAnalitico(DataGridViewRow tdRow)
        {
            if (!TrabajaConPlanesAnaliticos) return;

            AsientoPredefinido.LineaAsientoPredefinido tcRowoLinea = (AsientoPredefinido.LineaAsientoPredefinido)tdRow.DataBoundItem;

            var toCelda = tdRow.Cells["Secundaria"];
            Bitmap toBitmap = null;
            String tcIconoTooltip = String.Empty;
            if (toCelda != null)
            {
                if (_lTodacuen || tcRowoLinea._Secundaria)
                {
                    // The image helper also returns the tooltip text through its ref parameter,
                    // which is then copied to the cell.
                    toBitmap = CONTABILIDAD._ImagenPlanAnalitico(
                        SecundariasPredefinidos._DosPlanesAnaliticos(), tcRowoLinea._PlanesAnaliticos.NumeroDeCuentasPlan1,
                        tcRowoLinea._PlanesAnaliticos.NumeroDeCuentasPlan2, DescripcionPlanAnalitico(tcRowoLinea, 1), DescripcionPlanAnalitico(tcRowoLinea, 2), ref tcIconoTooltip);
                }

                if (toBitmap == null)
                {
                    if (toCelda.Value != null)
                    {
                        if (toCelda.Value is Bitmap) ((Bitmap)toCelda.Value).Dispose();
                        toCelda.Value = null;
                        toCelda.ToolTipText = "";
                    }
                }
                else
                {
                    toCelda.Value = toBitmap;
                    toCelda.ToolTipText = tcIconoTooltip;
                }
            }
        }

        /// <summary>
        /// Same naming rule as the other overload, but the company plan names are trimmed before
        /// the blank check.
        /// </summary>
        private string DescripcionPlanAnalitico(AsientoPredefinido.LineaAsientoPredefinido linea, int tnNivelPlan)
        {
            var tcNombrePlan = string.Empty;
            if (_lPlanAnaliticoCompleto)
                tcNombrePlan = tnNivelPlan == 1
                    ? SecundariasPredefinidos._EmpresaNombrePlanAnalitico1.Trim()
                    : SecundariasPredefinidos._EmpresaNombrePlanAnalitico2.Trim();
            if (!_lPlanAnaliticoCompleto || string.IsNullOrWhiteSpace(tcNombrePlan))
                tcNombrePlan = String.Format("Plan analítico {0}", tnNivelPlan);
            return tcNombrePlan;
        }

        /// <summary>
        /// Keeps the generator's series in step with the series combo; before a template is loaded
        /// there is no generator and the change is ignored.
        /// </summary>
        private void TxtSerieFactura__Codigo_Cambiado()
        {
            if(_AsientoPredefinidoGenerador != null)
                _AsientoPredefinidoGenerador._SerieFactura = txtSerieFactura._Codigo;
        }

        /// <summary>
        /// The series handler is attached before the default series is set, so the first value
        /// reaches the generator as soon as one exists. Setting the template code last fires the
        /// code-changed handler attached in OnLoad, which loads the template.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (_trabajaConSeriesDeFactura)
            {
                txtSerieFactura._Codigo_Cambiado += TxtSerieFactura__Codigo_Cambiado;
                txtSerieFactura._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
            }
            else
            {
                // Without invoice series both the label and the combo are hidden and the generator
                // never receives a series from this form.
                lblSerieFactura.Visible = false;
                txtSerieFactura.Visible = false;
            }

            base.OnShown(e);
            btSalir1.Visible = true;
            btDocCancelar1.Visible = false;

            // Only a generator passed with a non-blank code preloads the selector; otherwise the
            // user starts with an empty selector.
            if (_AsientoPredefinidoGenerador != null && !string.IsNullOrWhiteSpace(_AsientoPredefinidoGenerador._Codigo))
            {
                txtAsientoPredefinido1._Codigo = _AsientoPredefinidoGenerador._Codigo;
            }
        }

        #region Suscripción eventos del formulario

        /// <summary>
        /// Attaches all form and grid handlers; called once from OnLoad, after the columns exist.
        /// </summary>
        private void Form_Suscripcion_Eventos()
        {
            txtAsientoPredefinido1._Codigo_Cambiado += Evento__Codigo_Cambiado_Datos_Predefinidos;

            _oManteGrid._Grid.RowEnter += Evento_Grid_RowEnter;
            _oManteGrid._Grid.CellEnter += Evento_Grid_CellEnter;
            _oManteGrid._Grid.CellValueChanged += Evento_Grid_CellValueChanged;
            _oManteGrid._Grid.PreviewKeyDown += Evento_Grid_PreviewKeyDown;

            // Row add and delete go through the generator so the grid's data source is always the
            // generator's own line list.
            _oManteGrid._DataSource_Row_New_Event += this._oManteGrid__DataSource_Row_New_Event;
            _oManteGrid._DataSource_Row_Delete_Event += this._oManteGrid__DataSource_Row_Delete_Event;

            _oManteGrid._Row_New_Before += this.Evento_oManteGrid__Row_New_Before;
            _oManteGrid._Row_New_After += this.Evento_oManteGrid__Row_New_After;

            _oManteGrid._F4_AfterClick += _oManteGrid__F4_AfterClick;
            _oManteGrid._F4_BeforeClick += Evento_oManteGrid__F4_BeforeClick;
            _oManteGrid._F5_BeforeClick += Evento_oManteGrid__F5_BeforeClick;
            chkGenerarPrevisiones.CheckedChanged += ChkGenerarPrevisiones_CheckedChanged;

            // The same Leave handler checks both the entry date and the invoice date against the
            // fiscal year.
            txtFechaAsiento.ValueChanged += TxtFechaAsiento_ValueChanged;
            txtFechaAsiento.Leave += TxtFechaAsiento_Leave;
            txtFechaFactura.Leave += TxtFechaAsiento_Leave;

            // The mutual-exclusion handlers of the two prorrata options are attached only when
            // prorrata is configured and its special options are shown.
            if (_trabajaConProrrata && _trabajaConProrrataEspecial)
            {
                chkAplicarProrrata.CheckedChanged += ChkAplicarProrrata_CheckedChanged;
                chkOpNoDeducible.CheckedChanged += ChkOpNoDeducible_CheckedChanged;
            }

            _oManteGrid._Grid.CellContentClick += Evento_Grid_CellContentClick;
            _oManteGrid._Grid.CellContentDoubleClick += Evento_Grid_CellContentDoubleClick;
            _oManteGrid._Grid.CellClick += _Grid_CellClick;
            _oManteGrid._Grid.CellDoubleClick += _Grid_CellDoubleClick;
            _oManteGrid._Grid.RowsAdded += _Grid_RowsAdded;

            // Plan maintenance navigation through F5 is only wired when codes are full, since only
            // then does a plan cell hold a code the maintenance can open.
            if (TrabajaConPlanesAnaliticos)
            {
                _btBrowPlan._Click_Before += _btBrowPlan__Click_Before;
                if (_lPlanAnaliticoCompleto)
                    _btMantePlan._Click_Before += _btMantePlan__Click_Before;
            }
        }

        /// <summary>
        /// When the date left by the user is outside the active fiscal year, shows the year's start
        /// and end dates (unless re-entered) and puts back the control's _OldValue, so a date
        /// outside the year never stays in either control.
        /// </summary>
        private void TxtFechaAsiento_Leave(object sender, EventArgs e)
        {
            bool tlShowMessage = true;
            if(validandoFecha)
                tlShowMessage = false;
            validandoFecha = true;
            ewdate tdEwDate = (ewdate)sender;

            // The year limits are read only to build the message text; the outside-the-year test
            // itself is done by FUNCTIONS._Fecha_FueraEjercicio.
            DateTime fechaIniEjercicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime fechaFinEjercicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            string ToMensaje;
            if (FUNCTIONS._Fecha_FueraEjercicio(tdEwDate.Value, true, false, 0, out ToMensaje))
            {
                if (tlShowMessage)
                    FUNCTIONS._MessageBox(String.Format("La fecha {0} no se corresponde al ejercicio activo. {3}Fecha inicio ejercicio: {1}, fecha fin de ejercicio: {2}",
                        tdEwDate.Value.ToShortDateString(),
                        fechaIniEjercicio.ToShortDateString(), fechaFinEjercicio.ToShortDateString(),
                        Environment.NewLine),
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
                tdEwDate.Value = tdEwDate._OldValue;
            }
            validandoFecha = false;
        }

        /// <summary>
        /// Chooses what F5 opens on the account and counter-account columns. A pending edit is
        /// committed first so the check sees the typed text. A non-empty code that does not have
        /// the exact account length or does not exist gives an error; a valid or empty code opens
        /// the shared accounts maintenance.
        /// </summary>
        private void Evento_oManteGrid__F5_BeforeClick(object sender, ref btMante toMante)
        {
            if (sender == null) return;
            Mantegrid toGrid = sender as Mantegrid;
            if (toGrid == null) return;

            Int32 tnColIndex = toGrid._CurrentCel.ColumnIndex;
            Int32 tnColCuenta = _oManteGrid._Grid.Columns.IndexOf(_oManteGrid._Grid.Columns["_Cuenta"]);
            Int32 tnColCta = _oManteGrid._Grid.Columns.IndexOf(_oManteGrid._Grid.Columns["_Cta"]);

            toMante._CrearNuevoCodigo = false;

            if (tnColIndex == tnColCuenta || tnColIndex == tnColCta)
            {
                if (toGrid._CurrentCel.IsInEditMode && toGrid._Grid.IsCurrentCellDirty)
                    toGrid._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // The cell text is passed through FUNCTIONS._Punto_Por_Ceros before the length and
                // existence check, so the code checked is the one that function returns.
                String tcCodigo = FUNCTIONS._Punto_Por_Ceros(Convert.ToString(toGrid._CurrentCel.Value));
                if (!String.IsNullOrWhiteSpace(tcCodigo))
                {
                    // Example: with 8-digit accounts, a code that comes back from _Punto_Por_Ceros
                    // with 6 characters fails the length test without querying whether the account
                    // exists.
                    if (tcCodigo.Trim().Length != _nLongitudCuentas || !CONTABILIDAD._Cuenta_Existe(tcCodigo))
                    {
                        _MessageBox("La cuenta " + tcCodigo.Trim() + " no existe en cuentas contables.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // intentamos evitar que se abra el mante, ya que se cancela transferir codigo a mante
                        toMante = new btMante();
                        return;
                    }
                }
                toMante = _ManteCuentas;
            }
        }

        /// <summary>
        /// Stores the value the date control had on entering in its Tag.
        /// </summary>
        private void TxtFechaAsiento_Enter(object sender, EventArgs e)
        {
            ewdate tdEwDate = (ewdate)sender;
            tdEwDate.Tag = tdEwDate.Value;
        }

        /// <summary>
        /// Before the plan browser opens, loads it with the plans of the current line's account.
        /// </summary>
        private void _btBrowPlan__Click_Before(ref Boolean tlOk)
        {
            if (_oManteGrid._Grid.CurrentCell == null) return;

            int tnRowIndex = _oManteGrid._Grid.CurrentCell.RowIndex;
            DataGridViewRow tdrRow = _oManteGrid._Grid.Rows[tnRowIndex];
            BrowserCuentaPlanesAnaliticos(_btBrowPlan);
        }

        /// <summary>
        /// Points the given browser at the analytic plans of the current line's account. With full
        /// codes the list is filtered by the company code of the focused plan column and titled
        /// with that plan's name; otherwise it lists every plan of the account.
        /// </summary>
        private void BrowserCuentaPlanesAnaliticos(btBrowser tobtBrowser)
        {
            var cell = _oManteGrid._Grid.CurrentCell;
            if (cell == null) return;

            var toLineaAsientoPredefinido = (AsientoPredefinido.LineaAsientoPredefinido)cell.OwningRow.DataBoundItem;
            if (toLineaAsientoPredefinido != null)
            {
                using (Cuenta toCuenta = new Cuenta(toLineaAsientoPredefinido._Cuenta))
                {
                    if (_lPlanAnaliticoCompleto)
                    {
                        TituloPlanAnaliticoCompleto(tobtBrowser);
                        tobtBrowser._DatatablePersonalizado = toCuenta._DtPlanes(CodigoEmpresaPlanAnalitico());
                    }
                    else
                    {
                        tobtBrowser._Titulo = "Listado de planes analíticos de la cuenta contable " + toLineaAsientoPredefinido._Cuenta;
                        tobtBrowser._DatatablePersonalizado = toCuenta._DtPlanes();
                    }
                    // The automatic condition is switched off so the custom data table set just
                    // above is what the browser shows.
                    tobtBrowser._CondicionAutomaticaActiva = false;
                }
            }
        }

        /// <summary>
        /// Returns the company code of plan 1 or plan 2 depending on which plan column holds the
        /// current cell; it returns an empty string when codes are not full, there is no current
        /// cell or line, or the cell is in another column.
        /// </summary>
        private string CodigoEmpresaPlanAnalitico()
        {
            if (!_lPlanAnaliticoCompleto) return "";
            var cell = _oManteGrid._Grid.CurrentCell;
            if (cell == null) return "";
            if ((AsientoPredefinido.LineaAsientoPredefinido)cell.OwningRow.DataBoundItem == null) return "";

            string tcCodigoEmpresa = string.Empty;

            switch (ColumnaActualGridLineas())
            {
                case "PlanContable1":
                    tcCodigoEmpresa = SecundariasPredefinidos._EmpresaPlanAnalitico1;
                    break;
                case "PlanContable2":
                    tcCodigoEmpresa = SecundariasPredefinidos._EmpresaPlanAnalitico2;
                    break;
            }

            return tcCodigoEmpresa;
        }

        /// <summary>
        /// Titles the browser with the name of the plan whose column holds the current cell;
        /// outside the plan columns the name part is empty.
        /// </summary>
        private void TituloPlanAnaliticoCompleto(btBrowser tobtBrowser)
        {
            string tcColumna = ColumnaActualGridLineas();
            string tcNombrePlan = string.Empty;
            switch (tcColumna)
            {
                case "PlanContable1":
                    tcNombrePlan = SecundariasPredefinidos._EmpresaNombrePlanAnalitico1;
                    break;
                case "PlanContable2":
                    tcNombrePlan = SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;
                    break;
            }
            tobtBrowser._Titulo = "Listado de códigos analíticos del plan " + tcNombrePlan;
        }

        /// <summary>
        /// Before the plan maintenance opens with full codes, gives it the code currently in the
        /// focused plan cell so it opens on that record.
        /// </summary>
        private void _btMantePlan__Click_Before(ref bool tlOk)
        {
            if (_lPlanAnaliticoCompleto)
                _btMantePlan._Codigo = CodigoPlanAnalitico_NavigateMante();
        }

        /// <summary>
        /// Returns the plan 1 or plan 2 code of the current line for the focused plan column, or an
        /// empty string when codes are not full, nothing is selected or the column is not a plan
        /// column.
        /// </summary>
        private string CodigoPlanAnalitico_NavigateMante()
        {
            if (!_lPlanAnaliticoCompleto) return "";
            var cell = _oManteGrid._Grid.CurrentCell;
            if (cell == null) return "";
            var toLineaAsientoPredefinido = (AsientoPredefinido.LineaAsientoPredefinido)cell.OwningRow.DataBoundItem;
            if (toLineaAsientoPredefinido == null) return "";

            string tcCodigoPlanAnalitico = string.Empty;

            switch (ColumnaActualGridLineas())
            {
                case "PlanContable1":
                    tcCodigoPlanAnalitico = toLineaAsientoPredefinido._PlanContable1;
                    break;
                case "PlanContable2":
                    tcCodigoPlanAnalitico = toLineaAsientoPredefinido._PlanContable2;
                    break;

            }
            return tcCodigoPlanAnalitico;
        }

        /// <summary>
        /// Returns the name of the column holding the current cell, or an empty string when there
        /// is no current row.
        /// </summary>
        private String ColumnaActualGridLineas()
        {
            String tcColumna = String.Empty;
            if (_oManteGrid._Grid.CurrentRow != null)
            {
                var cell = _oManteGrid._Grid.CurrentCell;
                int lnRowIndex = _oManteGrid._Grid.CurrentRow.Index;
                tcColumna = cell.OwningColumn.Name;
            }
            return tcColumna;
        }

        /// <summary>
        /// Each newly added row gets its initial colours and read-only states and its plan icon
        /// straight away.
        /// </summary>
        private void _Grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (sender == null) return;

            AjusteColoresInicialRow(_oManteGrid._Grid.Rows[e.RowIndex]);
            ActualizarImagenPlanAnalitico(_oManteGrid._Grid.Rows[e.RowIndex]);
        }

        /// <summary>
        /// After the concept browser closes with Aceptar on the _Definicion column, turns the
        /// chosen code into concept text through _DefinicionConcepto and writes it into the cell.
        /// The browser code is cleared first so the code itself is not also left in the cell. The
        /// edit is opened if needed and then committed so the bound line receives the text.
        /// </summary>
        private void _oManteGrid__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            if (tlAceptar)
            {
                var cell = _oManteGrid._Grid.CurrentCell;
                if (cell == null) return;

                Int32 tnColIndex = cell.ColumnIndex;
                Int32 tnColDenominacion = _oManteGrid._Grid.Columns.IndexOf(_oManteGrid._Grid.Columns["_Definicion"]);
                if (tnColIndex != tnColDenominacion) return;

                if ((AsientoPredefinido.LineaAsientoPredefinido)cell.OwningRow.DataBoundItem == null) return;

                if ((toBrowser == null) || (toBrowser._Codigo == null))
                    return;

                var pcTidefinicionAsientoNet = AsientoPredefinido.LineaAsientoPredefinido._DefinicionConcepto(toBrowser._Codigo);
                toBrowser._Codigo = "";
                if (!String.IsNullOrWhiteSpace(pcTidefinicionAsientoNet))
                {
                    if (!_oManteGrid._CurrentCel.IsInEditMode)
                        _oManteGrid._Grid.BeginEdit(true);
                    _oManteGrid._Grid.Rows[_oManteGrid._CurrentCel.RowIndex].Cells["_Definicion"].Value = pcTidefinicionAsientoNet;
                    _oManteGrid._Grid.CommitEdit(default(DataGridViewDataErrorContexts));
                    _oManteGrid._Grid.Refresh();
                }
            }
        }

        /// <summary>
        /// F4 on a plan column first reloads the shared plan browser with the data of the current
        /// line's account, so the list matches the focused plan.
        /// </summary>
        private void Evento_oManteGrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            if (sender == null) return;

            //Gestionar F4 columnas Analiticas
            if (sender is Mantegrid
                        && (((Mantegrid)sender)._CurrentCel.ColumnIndex == IndiceColumna("PlanContable1") ||
                        ((Mantegrid)sender)._CurrentCel.ColumnIndex == IndiceColumna("PlanContable2")))
            {
                int tnRowIndex = _oManteGrid._Grid.CurrentCell.RowIndex;
                DataGridViewRow tdrRow = _oManteGrid._Grid.Rows[tnRowIndex];
                BrowserCuentaPlanesAnaliticos(_btBrowPlan);
            }
        }

        /// <summary>
        /// Concept browser handler: the concept text is set on the bound line and on the cell, and
        /// the browser code is cleared so the next use starts empty.
        /// </summary>
        private void _btBrowserDefAsi__Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                var cell = _oManteGrid._Grid.CurrentCell;
                if (cell == null) return;

                var toLineaPredefinido = (AsientoPredefinido.LineaAsientoPredefinido)cell.OwningRow.DataBoundItem;
                if (toLineaPredefinido == null) return;

                var pcTidefinicionAsientoNet = AsientoPredefinido.LineaAsientoPredefinido._DefinicionConcepto(_btBrowDes_Asi._Codigo);
                _btBrowDes_Asi._Codigo = "";
                if (!String.IsNullOrWhiteSpace(pcTidefinicionAsientoNet))
                {
                    toLineaPredefinido._Definicion = pcTidefinicionAsientoNet;
                    _oManteGrid._Grid.Rows[_oManteGrid._CurrentCel.RowIndex].Cells["_Definicion"].Value = pcTidefinicionAsientoNet;
                    _oManteGrid._Grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Turning forecasts off also unticks and disables Contabilizar cobro, since recording a
        /// payment here depends on forecasts. The warning appears only when prorrata is configured,
        /// forecasts are viable for the template and no line is marked IVA no sujeto. Turning
        /// forecasts back on re-enables the payment option.
        /// </summary>
        private void ChkGenerarPrevisiones_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == null) return;

            // Prorrata options are only enabled while forecasts are on, so their state is
            // recomputed first.
            if (_trabajaConProrrata) EstablecerControlesDeProrrataActivos();

            if (!chkGenerarPrevisiones.Checked)
            {
                chkContabilizarCobro.Checked = false;
                chkContabilizarCobro.Enabled = false;

                //Avisamos solo del caso donde no es obligatorio prorratear
                if (_trabajaConProrrata && _AsientoPredefinidoGenerador.GestionDePrevisionesViable() &&
                        !_AsientoPredefinidoGenerador._LineasAsientoPredefinido.Any(l => l._IvaNoSujeto.Equals(true)))
                {
                    _MessageBox(MENSAJE_NO_APLICACION_PRORRATA,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
            else if (!chkContabilizarCobro.Enabled)
            {
                chkContabilizarCobro.Enabled = true;
            }
        }

        /// <summary>
        /// Ticking Op. no deducible unticks Aplicar prorrata; unticking it changes nothing, so at
        /// most one of the two is ever ticked.
        /// </summary>
        private void ChkOpNoDeducible_CheckedChanged(object sender, EventArgs e)
        {
            if (actualizandoOpcsProrrata) return;
            actualizandoOpcsProrrata = true;
            if (chkOpNoDeducible.Checked) chkAplicarProrrata.Checked = false;
            actualizandoOpcsProrrata = false;
        }

        /// <summary>
        /// Mirror of the handler above: ticking Aplicar prorrata unticks Op. no deducible.
        /// </summary>
        private void ChkAplicarProrrata_CheckedChanged(object sender, EventArgs e)
        {
            if (actualizandoOpcsProrrata) return;
            actualizandoOpcsProrrata = true;
            if (chkAplicarProrrata.Checked) chkOpNoDeducible.Checked = false;
            actualizandoOpcsProrrata = false;
        }

        /// <summary>
        /// Changing the entry date recomputes whether the prorrata options may be used.
        /// </summary>
        private void TxtFechaAsiento_ValueChanged(object sender, EventArgs e)
        {
            if (_trabajaConProrrata && _trabajaConProrrataEspecial)
                EstablecerControlesDeProrrataActivos();
        }

        /// <summary>
        /// Removes the deleted row's line from the generator, rebinds the grid to the refreshed
        /// list and recomputes the invoice options without resetting invoice data, then the
        /// read-only columns and the totals.
        /// </summary>
        private void _oManteGrid__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            _AsientoPredefinidoGenerador._RemoveLinea((AsientoPredefinido.LineaAsientoPredefinido)trRowDelete.DataBoundItem);
            _AsientoPredefinidoGenerador._RefreshLines();
            _oManteGrid._Grid.DataSource = _AsientoPredefinidoGenerador._LineasAsientoPredefinido;
            Evaluar_Cuentas(false);
            Evaluar_ReadOnly_ColumnasIvaRetencion();
            ActualizarTotalesDebeHaber();
        }

        /// <summary>
        /// Shows any error the generator reports and then clears it; the reset raises
        /// PropertyChanged again, but the blank message stops the handler from showing anything a
        /// second time.
        /// </summary>
        private void _oAsientoPredefinidoGen_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender == null)
                return;

            if (e.PropertyName == "_Error_Message" && !String.IsNullOrWhiteSpace(_AsientoPredefinidoGenerador._Error_Message))
            {
                _MessageBox(_AsientoPredefinidoGenerador._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                _AsientoPredefinidoGenerador._Error_Message = string.Empty;
            }
        }

        /// <summary>
        /// A new grid row is created as a new line in the generator, and the grid is rebound to the
        /// refreshed list so both hold the same items.
        /// </summary>
        private void _oManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _AsientoPredefinidoGenerador._AddLinea();
            _AsientoPredefinidoGenerador._RefreshLines();
            _oManteGrid._Grid.DataSource = _AsientoPredefinidoGenerador._LineasAsientoPredefinido;
        }

        /// <summary>
        /// Pressing Enter on an empty concept copies the concept of the row above. Example: row 0
        /// has Alquiler and row 1 is blank, so Enter on row 1 fills it with Alquiler; row 0 is
        /// never filled this way.
        /// </summary>
        private void Evento_Grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // si es la tecla intro y es la columna de definición
            if (sender == null) return;

            if ((e.KeyCode == Keys.Return) && (_oManteGrid._Grid.CurrentRow != null))
            {
                Int32 CurrentRowIndex = _oManteGrid._Grid.CurrentRow.Index;

                if (_oManteGrid._Grid.CurrentCell.OwningColumn.Name == "_Definicion")
                {
                    string pcDescripcion = ((AsientoPredefinido.LineaAsientoPredefinido)_oManteGrid._Grid.Rows[CurrentRowIndex].DataBoundItem)._Definicion;
                    if ((CurrentRowIndex > 0) && (String.IsNullOrWhiteSpace(pcDescripcion)))
                        ((AsientoPredefinido.LineaAsientoPredefinido)_oManteGrid._Grid.Rows[CurrentRowIndex].DataBoundItem)._Definicion
                            = ((AsientoPredefinido.LineaAsientoPredefinido)_oManteGrid._Grid.Rows[CurrentRowIndex - 1].DataBoundItem)._Definicion;
                }
            }
        }
        #endregion

        #region sentencias Grid
        /// <summary>
        /// Builds the lines grid columns by hand, each bound to a property of the template line
        /// through DataPropertyName, and registers the F4 and F5 helpers of the columns that have
        /// them.
        /// </summary>
        private void Preparar_Grid()
        {
            // With automatic columns off, only the columns added here, plus the analytic ones
            // added later, appear in the grid.
            _oManteGrid._Grid.AutoGenerateColumns = false;

            _oManteGrid._MostrarBrowMante = true;

            // The IVA column headers use the tax label from global settings.
            string tcCaptionIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            #region Columnas Grid
            //*** _Codigo ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Hidden line key; _NoParar marks it as a column the cursor should skip.
                toCol.Name = "_Codigo";
                toCol.DataPropertyName = "_Codigo";
                toCol.ValueType = typeof(String);
                toCol.Visible = false;
                toCol._NoParar = true;
                toCol.ReadOnly = true;
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //*** _Asiento ***
            using (var toCol = new DataGridViewNumericUpDownColumn())
            {
                toCol.Name = "_Asiento";
                toCol.HeaderText = "Asiento";
                toCol.DataPropertyName = "_Asiento";
                toCol.ValueType = typeof(Int32);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Entry number of the line within the generated set, limited to 1 to 100 by the
                // spinner.
                toCol.Minimum = 1;
                toCol.Maximum = 100;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Asiento";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //*** _Orden ***
            using (var toCol = new DataGridViewNumericUpDownColumn())
            {
                toCol.Name = "_Orden";
                toCol.HeaderText = "Orden";
                toCol.DataPropertyName = "_Orden";
                toCol.ValueType = typeof(Int32);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                toCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                toCol.Minimum = 1;
                // Line order within its entry, limited to 1 to 500.
                toCol.Maximum = 500;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Orden";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //*** _Cuenta ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Account column: F4 lists CUENTAS showing code, name and tax id, and F5 opens the
                // shared accounts maintenance checked by Evento_oManteGrid__F5_BeforeClick.
                toCol.Name = "_Cuenta";
                toCol.HeaderText = "Cuenta";
                toCol.DataPropertyName = "_Cuenta";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Cuenta";
                toCol.MaxInputLength = _nLongitudCuentas;
                _oManteGrid._Grid.Columns.Add(toCol);

                btBrowser toBrowser = new btBrowser();
                toBrowser._Campo_Predet = "CODIGO";
                toBrowser._Campos = "CODIGO,NOMBRE,CIF";
                toBrowser._Clave = "CODIGO";
                toBrowser._Condicion = "";
                toBrowser._DataBase = "GESTION";
                toBrowser._Tabla = "CUENTAS";
                toBrowser._Titulo = "Listado de cuentas contables";
                toBrowser._Titulos_Campos = "Código, Nombre, NIF";
                _oManteGrid._TeclaF4("_Cuenta", toBrowser);

                _oManteGrid._TeclaF5("_Cuenta", _ManteCuentas);
            }

            //*** _Nombre_Cuenta ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Hidden name and balance columns only feed the account name and balance boxes
                // above the grid when the account or the row changes.
                toCol.Name = "_Nombre_Cuenta";
                toCol.HeaderText = "Nombre cuenta";
                toCol.DataPropertyName = "_Nombre_Cuenta";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.Visible = false;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Nombre cuenta";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //*** _Saldo_Cuenta ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                toCol.Name = "_Saldo_Cuenta";
                toCol.HeaderText = "Saldo cuenta";
                toCol.DataPropertyName = "_Saldo_Cuenta";
                toCol.ValueType = typeof(Decimal);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.Visible = false;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Saldo cuenta";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //*** _Definicion ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Concept column fills the remaining width; a typed code is expanded into concept
                // text by DefinicionConcepto when the cell value changes.
                toCol.Name = "_Definicion";
                toCol.HeaderText = "Concepto";
                toCol.DataPropertyName = "_Definicion";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Concepto";
                _oManteGrid._Grid.Columns.Add(toCol);

                _oManteGrid._TeclaF4("_Definicion", _btBrowDes_Asi);
                _btBrowDes_Asi._Click_After += _btBrowserDefAsi__Click_After;

                // F5 on the concept opens the DES_ASI maintenance without taking the cell text as
                // the code and without creating a new code.
                var tcBtDefinicion = new btMante();
                tcBtDefinicion._Form = "DES_ASI";
                tcBtDefinicion._NombreManteNet = "DES_ASI";
                tcBtDefinicion._CrearNuevoCodigo = false;
                tcBtDefinicion._F5NoCaptarCodigo = true;

                _oManteGrid._TeclaF5("_Definicion", tcBtDefinicion);
            }

            //debe
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Amounts are held as strings, which lets a cell hold something other than a
                // number; totals come from the generator's TotalDebe and TotalHaber instead of
                // summing these cells.
                toCol.Name = "_Debe";
                toCol.HeaderText = "Debe";
                toCol.DataPropertyName = "_Debe";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Debe";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //haber
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                toCol.Name = "_Haber";
                toCol.HeaderText = "Haber";
                toCol.DataPropertyName = "_Haber";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Haber";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            // iva no sujeto
            using (var toCol = new ewDataGridViewCheckBoxColumn())
            {
                // Ticking this box makes the IVA column editable even on accounts that are not IVA
                // accounts, and while any line has it ticked forecasts stay off.
                toCol.Name = "_IvaNoSujeto";
                toCol.HeaderText = tcCaptionIva + " no sujeto";
                toCol.DataPropertyName = "_IvaNoSujeto";
                toCol.ValueType = typeof(Boolean);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.MinimumWidth = 50;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Línea de cuadre del asiento donde irán a parar eventuales diferencias de importe entre debe y haber";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //*** _Tipo_Iva ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Read-only at column level; EstablecerReadOnlyColumnasIvaRetencion opens it cell
                // by cell only on rows whose account allows IVA.
                toCol.Name = "_Tipo_Iva";
                toCol.HeaderText = tcCaptionIva;
                toCol.DataPropertyName = "_Tipo_Iva";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = true;
                toCol.ToolTipText = tcCaptionIva;
                _oManteGrid._Grid.Columns.Add(toCol);

                btBrowser toBrowser = new btBrowser();
                toBrowser._Campo_Predet = "CODIGO";
                toBrowser._Campos = "CODIGO,NOMBRE";
                toBrowser._Clave = "CODIGO";
                toBrowser._Condicion = "";
                toBrowser._DataBase = "GESTION";
                toBrowser._Tabla = "TIPO_IVA";
                toBrowser._Titulo = "Listado de tipos de iva";
                toBrowser._Titulos_Campos = "Código, Nombre";
                _oManteGrid._TeclaF4("_Tipo_Iva", toBrowser);

                btMante toMantenimiento = new btMante();
                toMantenimiento._Form = "TIPO_IVA";
                toMantenimiento._NombreManteNet = "TIPO_IVA";

                _oManteGrid._TeclaF5("_Tipo_Iva", toMantenimiento);

                // Adds the tax-type assistant as an extra button of the IVA column; the line below
                // makes such extra buttons visible.
                _oManteGrid._BotonesAdicionales.Add("_Tipo_Iva", new List<ewbutton>(){
                    new brinoria.botones.Clases.btAsistenteTipoIVA()
                });
            }

            _oManteGrid._MostrarBotonesAdicionales = true;

            //*** _Tipo_Ret ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Retention type, opened per row only for retention accounts.
                toCol.Name = "_Tipo_Ret";
                toCol.HeaderText = "Retención";
                toCol.DataPropertyName = "_Tipo_Ret";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = true;
                toCol.ToolTipText = "Tipo de retención";
                _oManteGrid._Grid.Columns.Add(toCol);

                btBrowser toBrowser = new btBrowser();
                toBrowser._Campo_Predet = "CODIGO";
                toBrowser._Campos = "CODIGO,NOMBRE";
                toBrowser._Clave = "CODIGO";
                toBrowser._Condicion = "";
                toBrowser._DataBase = "GESTION";
                toBrowser._Tabla = "TIPO_RET";
                toBrowser._Titulo = "Listado de tipos de retención";
                toBrowser._Titulos_Campos = "Código, Nombre";
                _oManteGrid._TeclaF4("_Tipo_Ret", toBrowser);

                btMante toMantenimiento = new btMante();
                toMantenimiento._Form = "TIPO_RET";
                toMantenimiento._NombreManteNet = "TIPO_RET";

                _oManteGrid._TeclaF5("_Tipo_Ret", toMantenimiento);
            }

            //*** _BaseImp ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Taxable base, editable per row only when the row accepts IVA or retention;
                // otherwise it is blanked.
                toCol.Name = "_BaseImp";
                toCol.HeaderText = "Base imponible";
                toCol.DataPropertyName = "_BaseImp";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = true;
                toCol.ToolTipText = "Base imponible";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //*** _Cta ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Counter-account column: unlike base, IVA and retention, its cells only change
                // colour per row and keep their editable state.
                toCol.Name = "_Cta";
                toCol.HeaderText = "Contrapartida";
                toCol.DataPropertyName = "_Cta";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.MaxInputLength = _nLongitudCuentas;
                _oManteGrid._Grid.Columns.Add(toCol);

                btBrowser toBrowser = new btBrowser();
                toBrowser._Campo_Predet = "CODIGO";
                toBrowser._Campos = "CODIGO,NOMBRE,CIF";
                toBrowser._Clave = "CODIGO";
                toBrowser._Condicion = "";
                toBrowser._DataBase = "GESTION";
                toBrowser._Tabla = "CUENTAS";
                toBrowser._Titulo = "Listado de cuentas contables";
                toBrowser._Titulos_Campos = "Código, Nombre, NIF";
                _oManteGrid._TeclaF4("_Cta", toBrowser);

                _oManteGrid._TeclaF5("_Cta", _ManteCuentas);

            }

            //*** _Relacion ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Invoice or relation of the line, with a minimum width so invoice numbers stay
                // readable.
                toCol.Name = "_Relacion";
                toCol.HeaderText = "Factura";
                toCol.DataPropertyName = "_Relacion";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.MinimumWidth = 150;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Factura o relación";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //*** _Referencia ***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                toCol.Name = "_Referencia";
                toCol.HeaderText = "Referencia";
                toCol.DataPropertyName = "_Referencia";
                toCol.ValueType = typeof(String);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.MinimumWidth = 150;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Referencia de la línea";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //Cuadre
            using (var toCol = new ewDataGridViewCheckBoxColumn())
            {
                // Marks the line that absorbs any debe/haber difference of the entry.
                toCol.Name = "_Cuadre";
                toCol.HeaderText = "Cuadre";
                toCol.DataPropertyName = "_Cuadre";
                toCol.ValueType = typeof(Boolean);
                toCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                toCol.MinimumWidth = 50;
                toCol.Visible = true;
                toCol._NoParar = false;
                toCol.ReadOnly = false;
                toCol.ToolTipText = "Línea de cuadre del asiento donde irán a parar eventuales diferencias de importe entre debe y haber";
                _oManteGrid._Grid.Columns.Add(toCol);
            }

            //***_parent***
            using (var toCol = new ewDataGridViewTextBoxColumn())
            {
                // Hidden parent link of the line, skipped by the cursor.
                toCol.Name = "_Parent";
                toCol.DataPropertyName = "_Parent";
                toCol.ValueType = typeof(String);
                toCol.Visible = false;
                toCol._NoParar = true;
                toCol.ReadOnly = true;
                _oManteGrid._Grid.Columns.Add(toCol);
            }
            #endregion
        }

        /// <summary>
        /// Vetoes adding a row when no template is loaded, or while any line still has a blank
        /// account. Example: with three lines, one of them without account, the count is 1 and tlOk
        /// becomes false.
        /// </summary>
        private void Evento_oManteGrid__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            if (_AsientoPredefinidoGenerador == null)
            {
                tlOk = false;
                return;
            }

            tlOk = _AsientoPredefinidoGenerador._LineasAsientoPredefinido.Count(loEle => string.IsNullOrWhiteSpace(loEle._Cuenta)) == 0;
        }

        /// <summary>
        /// A new row gets its IVA and retention cell states recomputed along with all the other
        /// rows.
        /// </summary>
        private void Evento_oManteGrid__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            Evaluar_ReadOnly_ColumnasIvaRetencion();
        }

        /// <summary>
        /// Double click behaves like a single click, so it also enters edit mode.
        /// </summary>
        private void _Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            _Grid_CellClick(sender, e);
        }

        /// <summary>
        /// A click on a selected cell that is not being edited starts editing at once, but only
        /// once a template is loaded.
        /// </summary>
        private void _Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null) return;

            if (e.RowIndex == -1) return;

            if (TengoGenerador())
            {
                if (_oManteGrid._CurrentCel.IsInEditMode.Equals(false) && _oManteGrid._CurrentCel.Selected)
                {
                    _oManteGrid._Grid.BeginEdit(false);
                }
            }
        }

        /// <summary>
        /// Header clicks have a row index of -1 and are ignored before the content-click handler
        /// runs.
        /// </summary>
        private void Evento_Grid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            Evento_Grid_CellContentClick(sender, e);
        }

        /// <summary>
        /// A click on the Cuadre or IVA no sujeto checkbox attaches a one-off MouseUp handler that
        /// commits the change as soon as the mouse is released; removing before adding keeps at
        /// most one subscription.
        /// </summary>
        private void Evento_Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null) return;

            if (e.RowIndex == -1) return;

            if (e.ColumnIndex == _oManteGrid._Grid.Columns["_Cuadre"].Index || e.ColumnIndex == _oManteGrid._Grid.Columns["_IvaNoSujeto"].Index)
            {
                _oManteGrid._Grid.MouseUp -= Evento_Grid_MouseUp;
                _oManteGrid._Grid.MouseUp += Evento_Grid_MouseUp;
            }
        }

        /// <summary>
        /// Commits and ends the checkbox edit so CellValueChanged fires straight away instead of
        /// when the cell is left; it detaches itself only once something was committed.
        /// </summary>
        private void Evento_Grid_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender == null) return;

            if (_oManteGrid._Grid.CurrentCell != null)
            {
                if (_oManteGrid._Grid.CurrentCell.ColumnIndex == _oManteGrid._Grid.Columns["_Cuadre"].Index || _oManteGrid._Grid.CurrentCell.ColumnIndex == _oManteGrid._Grid.Columns["_IvaNoSujeto"].Index)
                {
                    if (_oManteGrid._Grid.IsCurrentCellInEditMode && _oManteGrid._Grid.IsCurrentCellDirty)
                    {
                        _oManteGrid._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        _oManteGrid._Grid.EndEdit();
                        _oManteGrid._Grid.MouseUp -= Evento_Grid_MouseUp;
                    }
                }
            }
        }

        /// <summary>
        /// Reacts by column. An account change refreshes the name and balance boxes, the IVA and
        /// retention cells, the invoice options and the analytic icon and data. A concept change
        /// expands a concept code. An IVA no sujeto change recomputes the row's IVA and retention
        /// cells. With a template loaded, amount changes refresh the totals and plan-code changes
        /// update the icon and the sub-grid's plan.
        /// </summary>
        private void Evento_Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null) return;
            if (e.RowIndex >= 0 && e.ColumnIndex == IndiceColumna("_Cuenta"))
            {
                txtDenominacionCuenta.Text = _oManteGrid._Grid["_Nombre_Cuenta", e.RowIndex].Value.ToString();
                // The balance is parsed from the hidden column's text and reformatted with the
                // grand-total mask.
                txtSaldoCuenta.Text = Decimal.Parse(_oManteGrid._Grid["_Saldo_Cuenta", e.RowIndex].Value.ToString()).ToString(_MascaraGranTotal._Mascara_Net);
                EstablecerReadOnlyConLimpiezaDeDatosColumnasIvaRetencion(_oManteGrid._Grid.Rows[e.RowIndex]);
                // False keeps the invoice data the user already typed unless the template no
                // longer needs invoice data.
                Evaluar_Cuentas(false);
                ActualizarImagenPlanAnaliticoRowActual();
                CargarDatosAnalitica(_oManteGrid._Grid.CurrentRow);
            }

            if (e.RowIndex >= 0 && e.ColumnIndex == IndiceColumna("_Definicion"))
            {
                DefinicionConcepto();
            }

            if (e.RowIndex >= 0 && e.ColumnIndex == IndiceColumna("_IvaNoSujeto"))
            {
                DataGridViewRow toRow = _oManteGrid._Grid.Rows[e.RowIndex];
                EstablecerReadOnlyConLimpiezaDeDatosColumnasIvaRetencion(toRow);
            }

            //El grid de generador de asiento, todavía no se ha configurado (TengoGenerador() == false)
            //hasta que no se aplica un asiento predefinido o se navega a uno, al estar vacío el control no estaba instanciado
            if (TengoGenerador())
            {
                if (e.RowIndex >= 0)
                    if (e.ColumnIndex == IndiceColumna("_Debe") || e.ColumnIndex == IndiceColumna("_Haber"))
                        ActualizarTotalesDebeHaber();
                if (e.RowIndex >= 0)
                    if (e.ColumnIndex == IndiceColumna("PlanContable1") || e.ColumnIndex == IndiceColumna("PlanContable2"))
                    {
                        ActualizarImagenPlanAnaliticoRowActual();
                        gridSecundariasPredefinido1._PlanContable = Convert.ToString(_oManteGrid._Grid[e.ColumnIndex, e.RowIndex].Value);
                    }
            }
        }

        /// <summary>
        /// Replaces the line's concept with the text _DefinicionConcepto returns for the trimmed
        /// current value; when nothing is returned the typed text stays.
        /// </summary>
        private void DefinicionConcepto()
        {
            DataGridViewCell toCurrentCell = _oManteGrid._Grid.CurrentCell;
            if (toCurrentCell == null) return;

            var toLineaPredefinido = (AsientoPredefinido.LineaAsientoPredefinido)toCurrentCell.OwningRow.DataBoundItem;
            if (toLineaPredefinido == null) return;

            String pcDefinicionAsiento = AsientoPredefinido.LineaAsientoPredefinido.
                _DefinicionConcepto(toLineaPredefinido._Definicion.Trim());
            if (!String.IsNullOrWhiteSpace(pcDefinicionAsiento))
                toLineaPredefinido._Definicion = pcDefinicionAsiento;
        }

        /// <summary>
        /// True once a generator exists, from the constructor or from a loaded template.
        /// </summary>
        private bool TengoGenerador()
        {
            return _oAsientoPredefinidoGen != null;
        }

        /// <summary>
        /// Returns the column's index, or -1 when no column has that name, so comparisons against a
        /// missing plan column never match a real cell.
        /// </summary>
        private int IndiceColumna(string tcNombreColumna)
        {
            return _oManteGrid._Grid.Columns.IndexOf(_oManteGrid._Grid.Columns[tcNombreColumna]);
        }

        /// <summary>
        /// Entering a plan cell loads that line's analytic data into the sub-grid for the plan of
        /// the column entered.
        /// </summary>
        private void Evento_Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == IndiceColumna("PlanContable1") || e.ColumnIndex == IndiceColumna("PlanContable2"))
                {
                    CargarDatosAnalitica(_oManteGrid._Grid.Rows[e.RowIndex]);
                }
            }
        }

        /// <summary>
        /// Solo cargamos en el user control los datos de plan analítico que pertenezcan a la columna plan 1 o plan2 con foco
        /// </summary>
        /// <param name="row"></param>
        private void CargarDatosAnalitica(DataGridViewRow row)
        {
            // Analytic data is loaded on first use only; the sub-grid is shown plan 2 when the
            // current cell is in PlanContable2 and plan 1 otherwise, and it is read-only when the
            // form is read-only, analytics are off or the line has no code for that plan.
            if (!TrabajaConPlanesAnaliticos) return;

            if (row != null)
            {
                var toSecundaria = ((AsientoPredefinido.LineaAsientoPredefinido)row.DataBoundItem)._PlanesAnaliticos;
                if (!toSecundaria.IsLoaded) toSecundaria._Load();
                gridSecundariasPredefinido1._Negocio = toSecundaria;

                bool esColumnaPlanAnalitico2 = _oManteGrid._Grid.CurrentCell != null &&
                                               _oManteGrid._Grid.CurrentCell.ColumnIndex == IndiceColumna("PlanContable2");
                gridSecundariasPredefinido1._PlanContable = esColumnaPlanAnalitico2
                    ? toSecundaria._CodigoPlan2
                    : toSecundaria._CodigoPlan1;
                gridSecundariasPredefinido1._ReadOnly = _ReadOnly
                                                        || !TrabajaConPlanesAnaliticos
                                                        || String.IsNullOrWhiteSpace(gridSecundariasPredefinido1._PlanContable);
            }
        }

        /// <summary>
        /// Records whether Left was pressed while the grid had focus, then lets the base class
        /// process the key as usual.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            _leftArrow = keyData == Keys.Left && _oManteGrid._Grid.Focused;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Same refresh as the account change, but tolerates empty name and balance cells so
        /// entering a new blank row shows empty boxes.
        /// </summary>
        private void Evento_Grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (sender != null && e.RowIndex >= 0)
            {
                txtDenominacionCuenta.Text = _oManteGrid._Grid["_Nombre_Cuenta", e.RowIndex].Value == null ? "" : _oManteGrid._Grid["_Nombre_Cuenta", e.RowIndex].Value.ToString();
                txtSaldoCuenta.Text = _oManteGrid._Grid["_Saldo_Cuenta", e.RowIndex].Value == null ? "" : Decimal.Parse(_oManteGrid._Grid["_Saldo_Cuenta", e.RowIndex].Value.ToString()).ToString(_MascaraGranTotal._Mascara_Net);
                CargarDatosAnalitica(_oManteGrid._Grid.Rows[e.RowIndex]);
            }
        }
        #endregion

        #region Control y revisión de cuentas
        /// <summary>
        /// Loads the template into the form. With reiniciarPredefinido a new generator is built
        /// from the trimmed selector code; otherwise the current one is kept. The grid is then
        /// rebound, the dates and series are copied in, and the invoice options, read-only cells,
        /// totals, colours and icons are recomputed before both date controls are reinitialised.
        /// </summary>
        private void Inicializar_AsientoPredefinido(bool reiniciarPredefinido = true)
        {
            _oManteGrid._ReadOnly = false;

            if (reiniciarPredefinido)
            {
                _AsientoPredefinidoGenerador = new AsientosPredefinidosGenerador(txtAsientoPredefinido1._Codigo.TrimEnd());
            }
            _oManteGrid._Grid.DataSource = _AsientoPredefinidoGenerador._LineasAsientoPredefinido;

            if (_oManteGrid._Grid.Columns.Contains("_Definicion"))
            {
                // The concept column is kept at least 100 pixels wide so it does not collapse
                // under fill sizing.
                _oManteGrid._Grid.Columns["_Definicion"].MinimumWidth = 100;
            }
            _AsientoPredefinidoGenerador._Fecha = txtFechaAsiento.Value;
            if (_trabajaConSeriesDeFactura)
            {
                _AsientoPredefinidoGenerador._SerieFactura = txtSerieFactura._Codigo;
            }

            Evaluar_Cuentas();
            Evaluar_ReadOnly_ColumnasIvaRetencion();
            ActualizarTotalesDebeHaber();
            AjustesVisualesGrid();
            txtFechaAsiento.Initialize();
            txtFechaFactura.Initialize();
        }

        /// <summary>
        /// Shows the generator's debe and haber totals and, with analytics on, refreshes the
        /// sub-grid whose amounts depend on the line amounts.
        /// </summary>
        private void ActualizarTotalesDebeHaber()
        {
            if (TengoGenerador())
            {
                txtboxTotalDebe.Text = _AsientoPredefinidoGenerador.TotalDebe();
                txtboxTotalHaber.Text = _AsientoPredefinidoGenerador.TotalHaber();
                if (TrabajaConPlanesAnaliticos) gridSecundariasPredefinido1._RefrescarSecundarias();
            }
        }

        /// <summary>
        /// A non-blank code reloads the template. Example: if the current generator already has
        /// code ALQ and the selector shows ALQ with trailing spaces, TrimEnd makes them equal, so
        /// the generator and its edited lines are kept. Focus then moves to the control after the
        /// selector.
        /// </summary>
        private void Evento__Codigo_Cambiado_Datos_Predefinidos()
        {
            if(!String.IsNullOrWhiteSpace(txtAsientoPredefinido1._Codigo))
            {
                bool tlReiniciarPrederfinido = (_AsientoPredefinidoGenerador == null || 
                    (_AsientoPredefinidoGenerador != null && !_AsientoPredefinidoGenerador._Codigo.TrimEnd().Equals(txtAsientoPredefinido1._Codigo.TrimEnd())));
                Inicializar_AsientoPredefinido(tlReiniciarPrederfinido);
                this.ActiveControl = txtAsientoPredefinido1;
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        /// <summary>
        /// Applies the per-row IVA and retention rules to every row of the grid.
        /// </summary>
        private void Evaluar_ReadOnly_ColumnasIvaRetencion()
        {
            if (_oManteGrid != null && _oManteGrid._Grid != null && _oManteGrid._Grid.Rows.Count > 0)
            {
                foreach (DataGridViewRow toRow in _oManteGrid._Grid.Rows)
                {
                    EstablecerReadOnlyColumnasIvaRetencion(toRow);
                }
            }
        }

        /// <summary>
        /// IVA is editable when the account is an IVA account that is not a surcharge account, or
        /// when IVA no sujeto is ticked; retention is editable on retention accounts; base and
        /// counter-account are open when either is. Read-only cells are blanked. Example: a
        /// retention account opens retention and base and clears IVA. A blank account makes all
        /// four read-only.
        /// </summary>
        private void EstablecerReadOnlyColumnasIvaRetencion(DataGridViewRow toRow)
        {
            bool ivaReadOnly = true;
            bool retReadOnly = true;
            bool contrapReadOnly = true;
            string tcCuenta = toRow.Cells["_Cuenta"].Value.ToString();
            bool ivaNoSujeto = Convert.ToBoolean(toRow.Cells["_IvaNoSujeto"].Value);
            if (!String.IsNullOrWhiteSpace(tcCuenta))
            {
                ivaReadOnly = (CONTABILIDAD._EsCuentaRecargoIva(tcCuenta) || AsientoPredefinido.NoEsCuentaDeIVA(tcCuenta)) && !ivaNoSujeto;
                retReadOnly = AsientoPredefinido.NoEsCuentaDeRetencion(tcCuenta);
                contrapReadOnly = ivaReadOnly && retReadOnly;
            }

            AjustarPropiedadesCeldaSoloColor(toRow, "_Cta", contrapReadOnly);
            AjustarPropiedadesCelda(toRow, "_BaseImp", contrapReadOnly);
            AjustarPropiedadesCelda(toRow, "_Tipo_Iva", ivaReadOnly);
            AjustarPropiedadesCelda(toRow, "_Tipo_Ret", retReadOnly);
            if (contrapReadOnly)
                toRow.Cells["_BaseImp"].Value = "";
            if (ivaReadOnly)
                toRow.Cells["_Tipo_Iva"].Value = "";
            if (retReadOnly)
                toRow.Cells["_Tipo_Ret"].Value = "";
        }

        /// <summary>
        /// Applies the row rules above and then repeats the blanking with NoEsCuentaDeIVA alone;
        /// blank accounts stop after the first step.
        /// </summary>
        private void EstablecerReadOnlyConLimpiezaDeDatosColumnasIvaRetencion(DataGridViewRow toRow)
        {
            EstablecerReadOnlyColumnasIvaRetencion(toRow);
            var tcCuenta = toRow.Cells["_Cuenta"].Value.ToString();
            if (String.IsNullOrWhiteSpace(tcCuenta)) return;

            var tlIvaNoSujeto = Convert.ToBoolean(toRow.Cells["_IvaNoSujeto"].Value);
            bool ivaReadOnly = AsientoPredefinido.NoEsCuentaDeIVA(tcCuenta) && !tlIvaNoSujeto;
            bool retReadOnly = AsientoPredefinido.NoEsCuentaDeRetencion(tcCuenta);
            bool contrapReadOnly = ivaReadOnly && retReadOnly;
            if (contrapReadOnly)
                toRow.Cells["_BaseImp"].Value = "";
            if (ivaReadOnly)
                toRow.Cells["_Tipo_Iva"].Value = "";
            if (retReadOnly)
                toRow.Cells["_Tipo_Ret"].Value = "";
        }

        /// <summary>
        /// Recolours every row, redraws its plan icon and loads the analytic data of the current
        /// row into the sub-grid.
        /// </summary>
        private void AjustesVisualesGrid()
        {
            foreach (DataGridViewRow toRow in _oManteGrid._Grid.Rows)
            {
                AjusteColoresInicialRow(toRow);
                ActualizarImagenPlanAnalitico(toRow);
            }
            var toCurrentRow = _oManteGrid._Grid.CurrentRow;
            CargarDatosAnalitica(toCurrentRow);
        }

        /// <summary>
        /// Account and concept are always editable and blue; the IVA, retention, base and
        /// counter-account cells follow the account rules.
        /// </summary>
        private void AjusteColoresInicialRow(DataGridViewRow row)
        {
            AjustarPropiedadesCelda(row, "_Cuenta", false);
            AjustarPropiedadesCelda(row, "_Definicion", false);
            EstablecerReadOnlyColumnasIvaRetencion(row);
        }

        /// <summary>
        /// Sets both the cell's read-only flag and its colours, so what the user sees always
        /// matches what can be edited.
        /// </summary>
        private void AjustarPropiedadesCelda(DataGridViewRow row, String campo, bool soloLectura)
        {
            if (soloLectura)
            {
                row.Cells[campo].ReadOnly = true;
                row.Cells[campo].Style.BackColor = this._colorCeldaReadonly;
                row.Cells[campo].Style.ForeColor = this._colorTextoReadonly;
            }
            else
            {
                row.Cells[campo].ReadOnly = false;
                row.Cells[campo].Style.BackColor = this._colorCeldaEditable;
                row.Cells[campo].Style.ForeColor = this._colorTextoEditable;
            }
        }

        /// <summary>
        /// Only recolours the cell; its read-only flag is left as the column set it.
        /// </summary>
        private void AjustarPropiedadesCeldaSoloColor(DataGridViewRow row, String campo, bool valorOpcionalDeCelda)
        {
            if (valorOpcionalDeCelda)
            {
                row.Cells[campo].Style.BackColor = this._colorCeldaReadonly;
                row.Cells[campo].Style.ForeColor = this._colorTextoReadonly;
            }

            else
            {
                row.Cells[campo].Style.BackColor = this._colorCeldaEditable;
                row.Cells[campo].Style.ForeColor = this._colorTextoEditable;
            }
        }

        /// <summary>
        /// Decides what the invoice panel offers for the loaded template. Invoice data is reset
        /// when asked to or when the template needs none. Prorrata options are recomputed after the
        /// forecast checkbox has been set, since they depend on it. Templates without invoice data
        /// leave only the invoice date, forecasts and payment options, and only for payroll.
        /// Templates with invoice data enable forecasts when viable and no line is IVA no sujeto,
        /// RECC when the template uses it, and the series only for non-purchase invoices.
        /// </summary>
        private void Evaluar_Cuentas(bool tlReiniciarNumFra = true)
        {
            bool tlFormConFactura = _AsientoPredefinidoGenerador._DebeContenerInformacionDeFactura();

            ewchkRECC.Checked = false;

            if (tlReiniciarNumFra || !tlFormConFactura)
            {
                LimpiarDatosFactura();
            }

            EstablecerControlesDeProrrataActivos();

            if (!tlFormConFactura)
            {
                _oPanelFactura.Enabled = true;

                txtFechaFactura.Enabled = _AsientoPredefinidoGenerador._EsFacturaNominas();
                txtSerieFactura.Enabled = false;
                chkAplicarProrrata.Enabled = false;
                chkOpNoDeducible.Enabled = false;
                btInfo.Enabled = false;
                ewchkRECC.Enabled = false;
                chkContabilizarCobro.Enabled =_AsientoPredefinidoGenerador._EsFacturaNominas();
                chkGenerarPrevisiones.Enabled = _AsientoPredefinidoGenerador._EsFacturaNominas();
                ewchkRECC.Enabled = false;
            }
            else
            {
                _oPanelFactura.Enabled = true;
                var tlPrevisionesActivo = _AsientoPredefinidoGenerador.GestionDePrevisionesViable() && 
                    !_AsientoPredefinidoGenerador._LineasAsientoPredefinido.Any(l => l._IvaNoSujeto.Equals(true));
                // Setting Checked may raise ChkGenerarPrevisiones_CheckedChanged, which recomputes
                // the prorrata options again from the new value.
                chkGenerarPrevisiones.Checked = tlPrevisionesActivo;
                chkGenerarPrevisiones.Enabled = tlPrevisionesActivo;
                chkContabilizarCobro.Enabled = tlPrevisionesActivo;
                this.ewchkRECC.Enabled = _AsientoPredefinidoGenerador._UsaRECC();
                if (_trabajaConSeriesDeFactura)
                {
                    var tlEsFacturaCompra = _AsientoPredefinidoGenerador._EsFacturaCompra();
                    txtSerieFactura.Enabled = !tlEsFacturaCompra;
                }
            }
        }

        /// <summary>
        /// Prorrata options are enabled only when ControlesDeProrrataHabilitados allows them, and
        /// unticked whenever they are not, so a disabled option never stays ticked.
        /// </summary>
        private void EstablecerControlesDeProrrataActivos()
        {
            if (_trabajaConProrrataEspecial)
            {
                bool tlControlesHabilitados = ControlesDeProrrataHabilitados();
                if (!tlControlesHabilitados)
                {
                    chkOpNoDeducible.Checked = false;
                    chkAplicarProrrata.Checked = false;
                }

                chkOpNoDeducible.Enabled = tlControlesHabilitados;
                chkAplicarProrrata.Enabled = tlControlesHabilitados;
            }
            else
            {
                chkOpNoDeducible.Visible = false;
                chkAplicarProrrata.Visible = false;
            }
        }

        /// <summary>
        /// Requires the special prorrata options to be shown, a loaded purchase invoice template
        /// and forecasts ticked; with no generator it returns false.
        /// </summary>
        private bool ControlesDeProrrataHabilitados()
        {
            bool tlEsFacturaCompra = false;
            if (_AsientoPredefinidoGenerador != null)
                tlEsFacturaCompra = _AsientoPredefinidoGenerador._EsFacturaCompra();
            return _trabajaConProrrataEspecial && tlEsFacturaCompra && chkGenerarPrevisiones.Checked;
        }

        /// <summary>
        /// Passes when neither prorrata option is ticked; otherwise the generator must accept the
        /// entry date for prorrata, returning 0, or its message is shown and generation stops.
        /// </summary>
        private bool EjecutarControlDeFechaConProrrata()
        {
            if (!chkOpNoDeducible.Checked && !chkAplicarProrrata.Checked)
                return true;

            string ToMensaje;
            if (_AsientoPredefinidoGenerador.ValidarFechaProrrataAplicable(txtFechaAsiento.Value, out ToMensaje) == 0)
            {
                return true;
            }
            _MessageBox(ToMensaje,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Returns the forecast options to their default for the template: forecasts ticked and
        /// enabled when viable, payment unticked, and both prorrata options unticked when shown.
        /// </summary>
        private void LimpiarDatosFactura()
        {
            //gestión de previsiones
            var tlEstadoGestionPrevision = _AsientoPredefinidoGenerador.GestionDePrevisionesViable();
            chkGenerarPrevisiones.Checked = tlEstadoGestionPrevision;
            chkGenerarPrevisiones.Enabled = tlEstadoGestionPrevision;
            chkContabilizarCobro.Checked = false;
            chkContabilizarCobro.Enabled = tlEstadoGestionPrevision;
            if (_trabajaConProrrataEspecial)
            {
                chkOpNoDeducible.Checked = false;
                chkAplicarProrrata.Checked = false;
            }
        }

        /// <summary>
        /// Drops only the last line when its account is blank, the empty row left by adding; a
        /// blank line in the middle stays. Example: lines A, B and a blank one lose the blank; A,
        /// blank, B lose nothing.
        /// </summary>
        private void LimpiarLineasSinCuenta()
        {
            if (_AsientoPredefinidoGenerador._LineasAsientoPredefinido == null ||
                _AsientoPredefinidoGenerador._LineasAsientoPredefinido.Count() == 0)
                return;

            if (String.IsNullOrWhiteSpace(_AsientoPredefinidoGenerador._LineasAsientoPredefinido.Last()._Cuenta))
            {
                _AsientoPredefinidoGenerador._RemoveLinea(_AsientoPredefinidoGenerador._LineasAsientoPredefinido.Last());
                _AsientoPredefinidoGenerador._RefreshLines();
                _oManteGrid._Grid.DataSource = _AsientoPredefinidoGenerador._LineasAsientoPredefinido;
            }
        }
        #endregion

        #region Acciones de usuario: Generar asiento y Variables
        /// <summary>
        /// Copies the form values into the generator just before generation. Invoice templates get
        /// forecasts, payment, invoice date, series, RECC and the prorrata options, the last two
        /// only when the generator accepts them for the entry date; payroll templates get the
        /// invoice date, forecasts and payment.
        /// </summary>
        private void EstablecerInformacionGenerador()
        {
            _AsientoPredefinidoGenerador._Fecha = txtFechaAsiento.Value;
            if (_AsientoPredefinidoGenerador._DebeContenerInformacionDeFactura())
            {
                _AsientoPredefinidoGenerador._GenerarPrevisiones = chkGenerarPrevisiones.Checked;
                _AsientoPredefinidoGenerador._ContabilizarCobro = chkContabilizarCobro.Checked;
                _AsientoPredefinidoGenerador._FechaFactura = txtFechaFactura.Value;

                if (_trabajaConSeriesDeFactura)
                {
                    _AsientoPredefinidoGenerador._SerieFactura = txtSerieFactura._Codigo;
                }

                _AsientoPredefinidoGenerador._RECC = ewchkRECC.Enabled && ewchkRECC.Checked;

                if (_AsientoPredefinidoGenerador._OpcionesDeProrrataOperativas(_AsientoPredefinidoGenerador._Fecha))
                {
                    _AsientoPredefinidoGenerador._AplicarProrrata = chkAplicarProrrata.Checked;
                    _AsientoPredefinidoGenerador._OperacionNoDeducible = chkOpNoDeducible.Checked;
                }
                else
                {
                    _AsientoPredefinidoGenerador._AplicarProrrata = false;
                    _AsientoPredefinidoGenerador._OperacionNoDeducible = false;
                }
            }
            else if (_AsientoPredefinidoGenerador._EsFacturaNominas())
            {
                _AsientoPredefinidoGenerador._FechaFactura = txtFechaFactura.Value;
                _AsientoPredefinidoGenerador._GenerarPrevisiones = chkGenerarPrevisiones.Checked;
                _AsientoPredefinidoGenerador._ContabilizarCobro = chkContabilizarCobro.Checked;
            }
        }

        /// <summary>
        /// Opens the variables dialog with the template's variables; only on OK are the entered
        /// values passed back to the generator, and the totals are recomputed either way.
        /// </summary>
        private void BtVariables_Click(object sender, EventArgs e)
        {
            if (_AsientoPredefinidoGenerador == null)
                return;

            frmAsientosPredefinidosVariables _ofrm = new frmAsientosPredefinidosVariables(_AsientoPredefinidoGenerador._ObtenerVariablesDeTipoVariable());
            _ofrm._ShowDialog();
            _ofrm._ModoFormulario = eAsientoPredefinidoTipoVariable.Normal;
            if (DialogResult.OK == _ofrm.DialogResult)
            {
                _AsientoPredefinidoGenerador._EstablecerVariables(_ofrm._VariablesInformadas);
            }
            ActualizarTotalesDebeHaber();
        }

        /// <summary>
        /// Generation stops and the dialog stays open when no template is loaded, the prorrata date
        /// check fails, the analytic amounts do not balance or the user declines the double-payment
        /// warning. After the values are copied and the trailing blank line removed, a successful
        /// run stores the entry, then either opens it here, closes the dialog when called from an
        /// entry form, or reports it and reloads the template for the next one.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_AsientoPredefinidoGenerador == null || String.IsNullOrWhiteSpace(_AsientoPredefinidoGenerador._Codigo) || !EjecutarControlDeFechaConProrrata())
            {
                // Setting None keeps the modal dialog open after the click.
                DialogResult = DialogResult.None;
                return;
            }

            if (TrabajaConPlanesAnaliticos && gridSecundariasPredefinido1.HayDescuadre)
            {
                _MessageBox("Antes de generar el asiento debe resolver el descuadre de importes en analíticas.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            EstablecerInformacionGenerador();
            if (_AsientoPredefinidoGenerador.ContieneUnPosibleDobleAsientoDeCobro())
            {
                string tcMensaje = "Tiene marcada la opción de contabilizar cobro" +
                    " y lo que parece un asiento de cobro. " + Environment.NewLine +
                    "Esto podría dar lugar a generar dos asientos de cobro." + Environment.NewLine + Environment.NewLine +
                        "¿Desea continuar?";
                if (_MessageBox(tcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, DialogResult.Yes) == System.Windows.Forms.DialogResult.No)
                {
                    DialogResult = DialogResult.None;
                    return;
                }

            }
            LimpiarLineasSinCuenta();
            if (_AsientoPredefinidoGenerador._GenerarAsientos())
            {
                this._oAsientoGenerado = _AsientoPredefinidoGenerador._AsientoGenerado;
                if (ewchkPresentarAsiento.Checked)
                {
                    if (!_lFormAsiento)
                    {
                        // The template is reloaded fresh from its code, so lines edited for this
                        // entry are discarded before the next one.
                        this.Inicializar_AsientoPredefinido();
                        _AsientoGenerado._Show();
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    _MessageBox("Asiento generado.");
                    DialogResult = DialogResult.None;
                    this.Inicializar_AsientoPredefinido();
                }
            }
            else
                DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Leaving through Salir reports no generated entry to the caller.
        /// </summary>
        private void BtSalir1_Click(object sender, EventArgs e)
        {
            _AsientoGenerado = null;
        }
        #endregion

        #region Diseñador
        /// <summary>
        /// Component container released by Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ewpanel _oPanelBotones;
        private ewFlowLayoutPanel _oFlowBotones;
        private ewpanel _oPanelOpciones;
        private ewPanelTitulo ewPanelTituloOpciones;
        private ewpanel _oPanelFecha;
        private ewlabel _olblFecha;
        private ewpanel _oPanelGrid;
        /// <summary>
        /// Lines grid; its inner _Grid is bound to the generator's line list and carries all the
        /// line columns.
        /// </summary>
        private Mantegrid _oManteGrid;
        private ewpanel _oPanelFactura;
        private ewlabel lblFechaFactura;
        private ewdate txtFechaFactura;
        private ewpanel _oPanelDenominacion;
        private ewlabel lblDenominacion;
        private ewtextbox txtDenominacionCuenta;
        private ewpanel _oPanelSelectorPlantilla;
        private txtAsientoPredefinido txtAsientoPredefinido1;
        private ewcheckbox ewchkPresentarAsiento;
        private ewbutton btVariables;
        private ewlabel lblSaldo;
        private ewtextbox txtSaldoCuenta;
        private ewcheckbox ewchkRECC;
        private ewpanel _oPanelTipo;
        private ewlabel lblAsientoPred;
        private ewpanel _oPanelPpal;
        private ewpanel ewPanelTotales;
        private ewtextbox txtboxTotalHaber;
        private ewlabel lblTotalHaber;
        private ewtextbox txtboxTotalDebe;
        private ewlabel lblTotalDebe;
        private ewcheckbox chkGenerarPrevisiones;
        private ewcheckbox chkOpNoDeducible;
        private ewcheckbox chkAplicarProrrata;
        /// <summary>
        /// Entry date; its value is the date given to the generator and checked against the fiscal
        /// year and prorrata rules.
        /// </summary>
        private ewdateAsiento txtFechaAsiento;
        private ewcheckbox chkContabilizarCobro;
        private ewlabel lblSerieFactura;
        private ewpanel panelLeyenda;
        private ewlabel lblColorObligatorio;
        private ewpanel panelColorObligatorio;
        /// <summary>
        /// Analytic distribution sub-grid of the current line, fed by CargarDatosAnalitica and
        /// refreshed with the totals.
        /// </summary>
        private gridSecundariasPredefinido gridSecundariasPredefinido1;
        private ewpanel _oPanelAnalitica;
        /// <summary>
        /// Stacks the lines grid, the totals bar and the analytic sub-grid in one column.
        /// </summary>
        private ewtablelayoutpanel TableLayoutDatos;
        private brinoria.botones.UserControls.btInfo btInfo;
        private txtSerie txtSerieFactura;

        /// <summary>
        /// Releases the component container and then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. The buttons and error provider come from the
        /// FormDialog base and are only restyled here. TableLayoutDatos gives its first row, the
        /// lines grid, all free height, sizes the totals and analytic rows to their content and
        /// ends with a 5 pixel spacer row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosPredefinidosGenerador));
            this.txtFechaAsiento = new ewdateAsiento();
            this._oPanelOpciones = new ewpanel();
            this.ewPanelTituloOpciones = new ewPanelTitulo();
            this._oPanelDenominacion = new ewpanel();
            this.lblSaldo = new ewlabel();
            this.txtSaldoCuenta = new ewtextbox();
            this.txtDenominacionCuenta = new ewtextbox();
            this.lblDenominacion = new ewlabel();
            this._oPanelFactura = new ewpanel();
            this.txtSerieFactura = new txtSerie();
            this.btInfo = new brinoria.botones.UserControls.btInfo();
            this.lblSerieFactura = new ewlabel();
            this.chkContabilizarCobro = new ewcheckbox();
            this.chkOpNoDeducible = new ewcheckbox();
            this.chkAplicarProrrata = new ewcheckbox();
            this.chkGenerarPrevisiones = new ewcheckbox();
            this.lblFechaFactura = new ewlabel();
            this.txtFechaFactura = new ewdate();
            this.ewchkRECC = new ewcheckbox();
            this._oPanelPpal = new ewpanel();
            this._oPanelFecha = new ewpanel();
            this._olblFecha = new ewlabel();
            this._oPanelSelectorPlantilla = new ewpanel();
            this.lblAsientoPred = new ewlabel();
            this.txtAsientoPredefinido1 = new txtAsientoPredefinido();
            this._oPanelGrid = new ewpanel();
            this._oManteGrid = new Mantegrid();
            this._oPanelBotones = new ewpanel();
            this.btVariables = new ewbutton();
            this.ewchkPresentarAsiento = new ewcheckbox();
            this._oFlowBotones = new ewFlowLayoutPanel();
            this._oPanelTipo = new ewpanel();
            this.ewPanelTotales = new ewpanel();
            this.panelLeyenda = new ewpanel();
            this.lblColorObligatorio = new ewlabel();
            this.panelColorObligatorio = new ewpanel();
            this.txtboxTotalHaber = new ewtextbox();
            this.lblTotalHaber = new ewlabel();
            this.txtboxTotalDebe = new ewtextbox();
            this.lblTotalDebe = new ewlabel();
            this.gridSecundariasPredefinido1 = new gridSecundariasPredefinido();
            this._oPanelAnalitica = new ewpanel();
            this.TableLayoutDatos = new ewtablelayoutpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oPanelOpciones.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this._oPanelDenominacion.SuspendLayout();
            this._oPanelFactura.SuspendLayout();
            this._oPanelPpal.SuspendLayout();
            this._oPanelFecha.SuspendLayout();
            this._oPanelSelectorPlantilla.SuspendLayout();
            this._oPanelGrid.SuspendLayout();
            this._oPanelBotones.SuspendLayout();
            this.ewPanelTotales.SuspendLayout();
            this.panelLeyenda.SuspendLayout();
            this._oPanelAnalitica.SuspendLayout();
            this.TableLayoutDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(854, 660);
            this.btDocCancelar1.TabIndex = 6;
            this.btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(859, 660);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabIndex = 7;
            this.btSalir1.Visible = true;
            this.btSalir1.Click += new System.EventHandler(this.BtSalir1_Click);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(690, 660);
            this.btDocAceptar1.Size = new System.Drawing.Size(154, 44);
            this.btDocAceptar1.TabIndex = 5;
            this.btDocAceptar1.Text = "&Generar asiento";
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // txtFechaAsiento
            // 
            this.txtFechaAsiento._ErrorValidation = false;
            this.txtFechaAsiento._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaAsiento._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaAsiento._Intervalo_Ejercicio = false;
            this.txtFechaAsiento.CustomFormat = "dd'/'MM'/'yyyy";
            this.txtFechaAsiento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaAsiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaAsiento.Location = new System.Drawing.Point(76, 3);
            this.txtFechaAsiento.Name = "txtFechaAsiento";
            this.txtFechaAsiento.Size = new System.Drawing.Size(123, 22);
            this.txtFechaAsiento.TabIndex = 1;
            // 
            // _oPanelOpciones
            // 
            this._oPanelOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelOpciones.Controls.Add(this.ewPanelTituloOpciones);
            this._oPanelOpciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelOpciones.Location = new System.Drawing.Point(14, 10);
            this._oPanelOpciones.Name = "_oPanelOpciones";
            this._oPanelOpciones.Size = new System.Drawing.Size(982, 28);
            this._oPanelOpciones.TabIndex = 0;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.AutoSize = true;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(861, 27);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones generación";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(982, 28);
            this.ewPanelTituloOpciones.TabIndex = 0;
            this.ewPanelTituloOpciones.TabStop = false;
            // 
            // _oPanelDenominacion
            // 
            this._oPanelDenominacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelDenominacion.Controls.Add(this.lblSaldo);
            this._oPanelDenominacion.Controls.Add(this.txtSaldoCuenta);
            this._oPanelDenominacion.Controls.Add(this.txtDenominacionCuenta);
            this._oPanelDenominacion.Controls.Add(this.lblDenominacion);
            this._oPanelDenominacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelDenominacion.Location = new System.Drawing.Point(11, 145);
            this._oPanelDenominacion.Name = "_oPanelDenominacion";
            this._oPanelDenominacion.Size = new System.Drawing.Size(987, 29);
            this._oPanelDenominacion.TabIndex = 2;
            // 
            // lblSaldo
            // 
            this.lblSaldo._Localizacion = LocalizacionOpcion.Bottom;
            this.lblSaldo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSaldo.AutoSize = true;
            this.lblSaldo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSaldo.Location = new System.Drawing.Point(824, 6);
            this.lblSaldo.Name = "lblSaldo";
            this.lblSaldo.Size = new System.Drawing.Size(44, 17);
            this.lblSaldo.TabIndex = 2;
            this.lblSaldo.Text = "Saldo:";
            // 
            // txtSaldoCuenta
            // 
            this.txtSaldoCuenta._CanChangeStyle = false;
            this.txtSaldoCuenta._DescripcionError = "";
            this.txtSaldoCuenta._DescripcionOpcional = null;
            this.txtSaldoCuenta._EditMode = false;
            this.txtSaldoCuenta._ErrorValidation = false;
            this.txtSaldoCuenta._EsOpcionalConfigUser = false;
            this.txtSaldoCuenta._NoMostrarTecladoTactil = false;
            this.txtSaldoCuenta._PasswordChar = '\0';
            this.txtSaldoCuenta._PermitirConfigUser = true;
            this.txtSaldoCuenta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtSaldoCuenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtSaldoCuenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtSaldoCuenta._SoloNumeros = false;
            this.txtSaldoCuenta._Tactil_Teclat_Numeric = false;
            this.txtSaldoCuenta._Tooltip = "";
            this.txtSaldoCuenta._UsuarioPermiteConfigUser = false;
            this.txtSaldoCuenta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSaldoCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSaldoCuenta.Location = new System.Drawing.Point(874, 4);
            this.txtSaldoCuenta.Name = "txtSaldoCuenta";
            this.txtSaldoCuenta.Size = new System.Drawing.Size(103, 22);
            this.txtSaldoCuenta.TabIndex = 3;
            this.txtSaldoCuenta.TabStop = false;
            this.txtSaldoCuenta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDenominacionCuenta
            // 
            this.txtDenominacionCuenta._CanChangeStyle = false;
            this.txtDenominacionCuenta._DescripcionError = "";
            this.txtDenominacionCuenta._DescripcionOpcional = null;
            this.txtDenominacionCuenta._EditMode = false;
            this.txtDenominacionCuenta._ErrorValidation = false;
            this.txtDenominacionCuenta._EsOpcionalConfigUser = false;
            this.txtDenominacionCuenta._NoMostrarTecladoTactil = false;
            this.txtDenominacionCuenta._PasswordChar = '\0';
            this.txtDenominacionCuenta._PermitirConfigUser = true;
            this.txtDenominacionCuenta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDenominacionCuenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDenominacionCuenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtDenominacionCuenta._SoloNumeros = false;
            this.txtDenominacionCuenta._Tactil_Teclat_Numeric = false;
            this.txtDenominacionCuenta._Tooltip = "";
            this.txtDenominacionCuenta._UsuarioPermiteConfigUser = false;
            this.txtDenominacionCuenta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDenominacionCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDenominacionCuenta.Location = new System.Drawing.Point(169, 4);
            this.txtDenominacionCuenta.Name = "txtDenominacionCuenta";
            this.txtDenominacionCuenta.Size = new System.Drawing.Size(617, 22);
            this.txtDenominacionCuenta.TabIndex = 1;
            this.txtDenominacionCuenta.TabStop = false;
            // 
            // lblDenominacion
            // 
            this.lblDenominacion._Localizacion = LocalizacionOpcion.Bottom;
            this.lblDenominacion.AutoSize = true;
            this.lblDenominacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDenominacion.Location = new System.Drawing.Point(4, 6);
            this.lblDenominacion.Name = "lblDenominacion";
            this.lblDenominacion.Size = new System.Drawing.Size(136, 17);
            this.lblDenominacion.TabIndex = 0;
            this.lblDenominacion.Text = "Denominación cuenta:";
            // 
            // _oPanelFactura
            // 
            this._oPanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelFactura.Controls.Add(this.txtSerieFactura);
            this._oPanelFactura.Controls.Add(this.btInfo);
            this._oPanelFactura.Controls.Add(this.lblSerieFactura);
            this._oPanelFactura.Controls.Add(this.chkContabilizarCobro);
            this._oPanelFactura.Controls.Add(this.chkOpNoDeducible);
            this._oPanelFactura.Controls.Add(this.chkAplicarProrrata);
            this._oPanelFactura.Controls.Add(this.chkGenerarPrevisiones);
            this._oPanelFactura.Controls.Add(this.lblFechaFactura);
            this._oPanelFactura.Controls.Add(this.txtFechaFactura);
            this._oPanelFactura.Controls.Add(this.ewchkRECC);
            this._oPanelFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelFactura.Location = new System.Drawing.Point(12, 84);
            this._oPanelFactura.Name = "_oPanelFactura";
            this._oPanelFactura.Size = new System.Drawing.Size(986, 60);
            this._oPanelFactura.TabIndex = 1;
            // 
            // txtSerieFactura
            // 
            this.txtSerieFactura._Alto_Despleg_Combo = 106;
            this.txtSerieFactura._Ancho_Despleg_Combo = 123;
            this.txtSerieFactura._AnchoCombo = 0;
            this.txtSerieFactura._Autoload_Mante_FirstValue = false;
            this.txtSerieFactura._CaracterAncho = ' ';
            this.txtSerieFactura._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieFactura._CrearManteSiCodigoNoExiste = true;
            this.txtSerieFactura._DescripcionError = "";
            this.txtSerieFactura._DescripcionOpcional = null;
            this.txtSerieFactura._EditMode = false;
            this.txtSerieFactura._EsOpcionalConfigUser = false;
            this.txtSerieFactura._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieFactura._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieFactura._ListaTodosCodigos")));
            this.txtSerieFactura._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieFactura._Mostrar_Mante = false;
            this.txtSerieFactura._Mostrar_Mensaje = true;
            this.txtSerieFactura._MultiCampos = "codigo,nombre";
            this.txtSerieFactura._PermitirConfigUser = true;
            this.txtSerieFactura._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieFactura._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtSerieFactura._UsuarioPermiteConfigUser = false;
            this.txtSerieFactura._Valor_Vacio = true;
            this.txtSerieFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieFactura.LiteralValorVacio = "       SIN SERIE";
            this.txtSerieFactura.Location = new System.Drawing.Point(107, 32);
            this.txtSerieFactura.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieFactura.Name = "txtSerieFactura";
            this.txtSerieFactura.Size = new System.Drawing.Size(43, 25);
            this.txtSerieFactura.TabIndex = 11;
            // 
            // btInfo
            // 
            this.btInfo._UrlMasInformacion = null;
            this.btInfo._UrlWeb = null;
            this.btInfo.Location = new System.Drawing.Point(551, 28);
            this.btInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(27, 27);
            this.btInfo.TabIndex = 67;
            // 
            // lblSerieFactura
            // 
            this.lblSerieFactura._Localizacion = LocalizacionOpcion.Bottom;
            this.lblSerieFactura.AutoSize = true;
            this.lblSerieFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSerieFactura.Location = new System.Drawing.Point(3, 33);
            this.lblSerieFactura.Name = "lblSerieFactura";
            this.lblSerieFactura.Size = new System.Drawing.Size(84, 17);
            this.lblSerieFactura.TabIndex = 10;
            this.lblSerieFactura.Text = "Serie factura:";
            // 
            // chkContabilizarCobro
            // 
            this.chkContabilizarCobro._DescripcionError = "";
            this.chkContabilizarCobro._DescripcionOpcional = null;
            this.chkContabilizarCobro._EditMode = false;
            this.chkContabilizarCobro._EsOpcionalConfigUser = false;
            this.chkContabilizarCobro._GuardarEnSettings = false;
            this.chkContabilizarCobro._OpcionConfiguracion = "";
            this.chkContabilizarCobro._PermitirConfigUser = true;
            this.chkContabilizarCobro._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkContabilizarCobro._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkContabilizarCobro._UsuarioPermiteConfigUser = false;
            this.chkContabilizarCobro.AutoSize = true;
            this.chkContabilizarCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkContabilizarCobro.Location = new System.Drawing.Point(409, 5);
            this.chkContabilizarCobro.Name = "chkContabilizarCobro";
            this.chkContabilizarCobro.Size = new System.Drawing.Size(179, 21);
            this.chkContabilizarCobro.TabIndex = 6;
            this.chkContabilizarCobro.Text = "Contabilizar cobro / pago";
            this.chkContabilizarCobro.UseVisualStyleBackColor = true;
            // 
            // chkOpNoDeducible
            // 
            this.chkOpNoDeducible._DescripcionError = "";
            this.chkOpNoDeducible._DescripcionOpcional = null;
            this.chkOpNoDeducible._EditMode = false;
            this.chkOpNoDeducible._EsOpcionalConfigUser = false;
            this.chkOpNoDeducible._GuardarEnSettings = false;
            this.chkOpNoDeducible._OpcionConfiguracion = "";
            this.chkOpNoDeducible._PermitirConfigUser = true;
            this.chkOpNoDeducible._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkOpNoDeducible._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkOpNoDeducible._UsuarioPermiteConfigUser = false;
            this.chkOpNoDeducible.AutoSize = true;
            this.chkOpNoDeducible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkOpNoDeducible.Location = new System.Drawing.Point(409, 32);
            this.chkOpNoDeducible.Name = "chkOpNoDeducible";
            this.chkOpNoDeducible.Size = new System.Drawing.Size(128, 21);
            this.chkOpNoDeducible.TabIndex = 8;
            this.chkOpNoDeducible.Text = "Op. no deducible";
            this.chkOpNoDeducible.UseVisualStyleBackColor = true;
            // 
            // chkAplicarProrrata
            // 
            this.chkAplicarProrrata._DescripcionError = "";
            this.chkAplicarProrrata._DescripcionOpcional = null;
            this.chkAplicarProrrata._EditMode = false;
            this.chkAplicarProrrata._EsOpcionalConfigUser = false;
            this.chkAplicarProrrata._GuardarEnSettings = false;
            this.chkAplicarProrrata._OpcionConfiguracion = "";
            this.chkAplicarProrrata._PermitirConfigUser = true;
            this.chkAplicarProrrata._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkAplicarProrrata._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkAplicarProrrata._UsuarioPermiteConfigUser = false;
            this.chkAplicarProrrata.AutoSize = true;
            this.chkAplicarProrrata.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkAplicarProrrata.Location = new System.Drawing.Point(251, 32);
            this.chkAplicarProrrata.Name = "chkAplicarProrrata";
            this.chkAplicarProrrata.Size = new System.Drawing.Size(120, 21);
            this.chkAplicarProrrata.TabIndex = 7;
            this.chkAplicarProrrata.Text = "Aplicar prorrata";
            this.chkAplicarProrrata.UseVisualStyleBackColor = true;
            // 
            // chkGenerarPrevisiones
            // 
            this.chkGenerarPrevisiones._DescripcionError = "";
            this.chkGenerarPrevisiones._DescripcionOpcional = null;
            this.chkGenerarPrevisiones._EditMode = false;
            this.chkGenerarPrevisiones._EsOpcionalConfigUser = false;
            this.chkGenerarPrevisiones._GuardarEnSettings = false;
            this.chkGenerarPrevisiones._OpcionConfiguracion = "";
            this.chkGenerarPrevisiones._PermitirConfigUser = true;
            this.chkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkGenerarPrevisiones._UsuarioPermiteConfigUser = false;
            this.chkGenerarPrevisiones.AutoSize = true;
            this.chkGenerarPrevisiones.Checked = true;
            this.chkGenerarPrevisiones.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGenerarPrevisiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkGenerarPrevisiones.Location = new System.Drawing.Point(251, 5);
            this.chkGenerarPrevisiones.Name = "chkGenerarPrevisiones";
            this.chkGenerarPrevisiones.Size = new System.Drawing.Size(144, 21);
            this.chkGenerarPrevisiones.TabIndex = 5;
            this.chkGenerarPrevisiones.Text = "Generar previsiones";
            this.chkGenerarPrevisiones.UseVisualStyleBackColor = true;
            // 
            // lblFechaFactura
            // 
            this.lblFechaFactura._Localizacion = LocalizacionOpcion.Bottom;
            this.lblFechaFactura.AutoSize = true;
            this.lblFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaFactura.Location = new System.Drawing.Point(3, 6);
            this.lblFechaFactura.Name = "lblFechaFactura";
            this.lblFechaFactura.Size = new System.Drawing.Size(88, 17);
            this.lblFechaFactura.TabIndex = 3;
            this.lblFechaFactura.Text = "Fecha factura:";
            // 
            // txtFechaFactura
            // 
            this.txtFechaFactura._ErrorValidation = false;
            this.txtFechaFactura._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaFactura._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaFactura._Intervalo_Ejercicio = false;
            this.txtFechaFactura.CustomFormat = "dd'/'MM'/'yyyy";
            this.txtFechaFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaFactura.Location = new System.Drawing.Point(107, 5);
            this.txtFechaFactura.Name = "txtFechaFactura";
            this.txtFechaFactura.Size = new System.Drawing.Size(123, 22);
            this.txtFechaFactura.TabIndex = 4;
            // 
            // ewchkRECC
            // 
            this.ewchkRECC._DescripcionError = "";
            this.ewchkRECC._DescripcionOpcional = null;
            this.ewchkRECC._EditMode = false;
            this.ewchkRECC._EsOpcionalConfigUser = false;
            this.ewchkRECC._GuardarEnSettings = false;
            this.ewchkRECC._OpcionConfiguracion = "";
            this.ewchkRECC._PermitirConfigUser = true;
            this.ewchkRECC._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkRECC._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkRECC._UsuarioPermiteConfigUser = false;
            this.ewchkRECC.AutoSize = true;
            this.ewchkRECC.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkRECC.Location = new System.Drawing.Point(636, 30);
            this.ewchkRECC.Name = "ewchkRECC";
            this.ewchkRECC.Size = new System.Drawing.Size(63, 20);
            this.ewchkRECC.TabIndex = 9;
            this.ewchkRECC.Text = "RECC";
            this.ewchkRECC.UseVisualStyleBackColor = true;
            // 
            // _oPanelPpal
            // 
            this._oPanelPpal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelPpal.Controls.Add(this._oPanelFecha);
            this._oPanelPpal.Controls.Add(this._oPanelSelectorPlantilla);
            this._oPanelPpal.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelPpal.Location = new System.Drawing.Point(12, 44);
            this._oPanelPpal.Name = "_oPanelPpal";
            this._oPanelPpal.Size = new System.Drawing.Size(986, 32);
            this._oPanelPpal.TabIndex = 0;
            // 
            // _oPanelFecha
            // 
            this._oPanelFecha.AutoSize = true;
            this._oPanelFecha.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelFecha.Controls.Add(this.txtFechaAsiento);
            this._oPanelFecha.Controls.Add(this._olblFecha);
            this._oPanelFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelFecha.Location = new System.Drawing.Point(0, 3);
            this._oPanelFecha.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelFecha.Name = "_oPanelFecha";
            this._oPanelFecha.Size = new System.Drawing.Size(202, 28);
            this._oPanelFecha.TabIndex = 0;
            // 
            // _olblFecha
            // 
            this._olblFecha._Localizacion = LocalizacionOpcion.Bottom;
            this._olblFecha.AutoSize = true;
            this._olblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._olblFecha.Location = new System.Drawing.Point(3, 5);
            this._olblFecha.Name = "_olblFecha";
            this._olblFecha.Size = new System.Drawing.Size(44, 17);
            this._olblFecha.TabIndex = 0;
            this._olblFecha.Text = "Fecha:";
            // 
            // _oPanelSelectorPlantilla
            // 
            this._oPanelSelectorPlantilla.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelSelectorPlantilla.AutoSize = true;
            this._oPanelSelectorPlantilla.Controls.Add(this.lblAsientoPred);
            this._oPanelSelectorPlantilla.Controls.Add(this.txtAsientoPredefinido1);
            this._oPanelSelectorPlantilla.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelSelectorPlantilla.Location = new System.Drawing.Point(245, 2);
            this._oPanelSelectorPlantilla.Name = "_oPanelSelectorPlantilla";
            this._oPanelSelectorPlantilla.Size = new System.Drawing.Size(738, 28);
            this._oPanelSelectorPlantilla.TabIndex = 1;
            // 
            // lblAsientoPred
            // 
            this.lblAsientoPred._Localizacion = LocalizacionOpcion.Bottom;
            this.lblAsientoPred.AutoSize = true;
            this.lblAsientoPred.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAsientoPred.Location = new System.Drawing.Point(3, 5);
            this.lblAsientoPred.Name = "lblAsientoPred";
            this.lblAsientoPred.Size = new System.Drawing.Size(84, 17);
            this.lblAsientoPred.TabIndex = 0;
            this.lblAsientoPred.Text = "Predefinidos:";
            // 
            // txtAsientoPredefinido1
            // 
            this.txtAsientoPredefinido1._Alto_Despleg_Combo = 106;
            this.txtAsientoPredefinido1._Ancho_Despleg_Combo = 197;
            this.txtAsientoPredefinido1._AnchoCombo = 0;
            this.txtAsientoPredefinido1._Autoload_Mante_FirstValue = false;
            this.txtAsientoPredefinido1._CaracterAncho = ' ';
            this.txtAsientoPredefinido1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAsientoPredefinido1._CrearManteSiCodigoNoExiste = true;
            this.txtAsientoPredefinido1._DescripcionError = "";
            this.txtAsientoPredefinido1._DescripcionOpcional = null;
            this.txtAsientoPredefinido1._EditMode = false;
            this.txtAsientoPredefinido1._EsOpcionalConfigUser = false;
            this.txtAsientoPredefinido1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAsientoPredefinido1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAsientoPredefinido1._ListaTodosCodigos")));
            this.txtAsientoPredefinido1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAsientoPredefinido1._Mostrar_Mensaje = true;
            this.txtAsientoPredefinido1._PermitirConfigUser = true;
            this.txtAsientoPredefinido1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAsientoPredefinido1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAsientoPredefinido1._UsuarioPermiteConfigUser = false;
            this.txtAsientoPredefinido1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAsientoPredefinido1.Location = new System.Drawing.Point(105, 0);
            this.txtAsientoPredefinido1.Margin = new System.Windows.Forms.Padding(2);
            this.txtAsientoPredefinido1.Name = "txtAsientoPredefinido1";
            this.txtAsientoPredefinido1.Size = new System.Drawing.Size(499, 25);
            this.txtAsientoPredefinido1.TabIndex = 1;
            // 
            // _oPanelGrid
            // 
            this._oPanelGrid.AutoSize = true;
            this._oPanelGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelGrid.Controls.Add(this._oManteGrid);
            this._oPanelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelGrid.Location = new System.Drawing.Point(3, 3);
            this._oPanelGrid.Name = "_oPanelGrid";
            this._oPanelGrid.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this._oPanelGrid.Size = new System.Drawing.Size(981, 239);
            this._oPanelGrid.TabIndex = 3;
            // 
            // _oManteGrid
            // 
            this._oManteGrid._Anadir_Location = new System.Drawing.Point(0, 0);
            this._oManteGrid._Anadir_Text = "Añadir";
            this._oManteGrid._Anadir_Tooltip = "";
            this._oManteGrid._Borrar_Location = new System.Drawing.Point(82, 221);
            this._oManteGrid._Borrar_Text = "Borrar";
            this._oManteGrid._Borrar_Tooltip = "";
            this._oManteGrid._CurrentCel = null;
            this._oManteGrid._Insertar_Text = "Insertar";
            this._oManteGrid._Insertar_Tooltip = "";
            this._oManteGrid._InsertarConIntro = true;
            this._oManteGrid._ManteTRel = null;
            this._oManteGrid._MostrarBrowMante = false;
            this._oManteGrid._PrintTitle = null;
            this._oManteGrid._ReadOnly = false;
            this._oManteGrid._RecuadroVisible = true;
            this._oManteGrid._Tactil = false;
            this._oManteGrid._Texto_Borrar_Registro = "";
            this._oManteGrid.AutoSize = true;
            this._oManteGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oManteGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oManteGrid.Location = new System.Drawing.Point(0, 0);
            this._oManteGrid.MinimumSize = new System.Drawing.Size(300, 200);
            this._oManteGrid.Name = "_oManteGrid";
            this._oManteGrid.Size = new System.Drawing.Size(981, 234);
            this._oManteGrid.TabIndex = 0;
            // 
            // _oPanelBotones
            // 
            this._oPanelBotones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelBotones.Controls.Add(this.btVariables);
            this._oPanelBotones.Controls.Add(this.ewchkPresentarAsiento);
            this._oPanelBotones.Controls.Add(this._oFlowBotones);
            this._oPanelBotones.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelBotones.Location = new System.Drawing.Point(12, 649);
            this._oPanelBotones.Name = "_oPanelBotones";
            this._oPanelBotones.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._oPanelBotones.Size = new System.Drawing.Size(983, 64);
            this._oPanelBotones.TabIndex = 4;
            // 
            // btVariables
            // 
            this.btVariables._Localizacion = LocalizacionOpcion.Bottom;
            this.btVariables._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVariables._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVariables._Tooltip = "";
            this.btVariables.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVariables.Location = new System.Drawing.Point(172, 13);
            this.btVariables.Name = "btVariables";
            this.btVariables.Size = new System.Drawing.Size(100, 44);
            this.btVariables.TabIndex = 1;
            this.btVariables.Text = "Variables";
            this.btVariables.UseVisualStyleBackColor = true;
            this.btVariables.Click += new System.EventHandler(this.BtVariables_Click);
            // 
            // ewchkPresentarAsiento
            // 
            this.ewchkPresentarAsiento._DescripcionError = "";
            this.ewchkPresentarAsiento._DescripcionOpcional = null;
            this.ewchkPresentarAsiento._EditMode = false;
            this.ewchkPresentarAsiento._EsOpcionalConfigUser = false;
            this.ewchkPresentarAsiento._GuardarEnSettings = false;
            this.ewchkPresentarAsiento._OpcionConfiguracion = "";
            this.ewchkPresentarAsiento._PermitirConfigUser = true;
            this.ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkPresentarAsiento._UsuarioPermiteConfigUser = false;
            this.ewchkPresentarAsiento.AutoSize = true;
            this.ewchkPresentarAsiento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkPresentarAsiento.Location = new System.Drawing.Point(14, 26);
            this.ewchkPresentarAsiento.Name = "ewchkPresentarAsiento";
            this.ewchkPresentarAsiento.Size = new System.Drawing.Size(129, 20);
            this.ewchkPresentarAsiento.TabIndex = 0;
            this.ewchkPresentarAsiento.Text = "Presentar asiento";
            this.ewchkPresentarAsiento.UseVisualStyleBackColor = true;
            // 
            // _oFlowBotones
            // 
            this._oFlowBotones.AutoSize = true;
            this._oFlowBotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this._oFlowBotones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._oFlowBotones.Location = new System.Drawing.Point(533, 10);
            this._oFlowBotones.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowBotones.MinimumSize = new System.Drawing.Size(450, 50);
            this._oFlowBotones.Name = "_oFlowBotones";
            this._oFlowBotones.Size = new System.Drawing.Size(450, 54);
            this._oFlowBotones.TabIndex = 2;
            // 
            // _oPanelTipo
            // 
            this._oPanelTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelTipo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelTipo.Location = new System.Drawing.Point(499, 67);
            this._oPanelTipo.Name = "_oPanelTipo";
            this._oPanelTipo.Size = new System.Drawing.Size(349, 27);
            this._oPanelTipo.TabIndex = 6;
            // 
            // ewPanelTotales
            // 
            this.ewPanelTotales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTotales.AutoSize = true;
            this.ewPanelTotales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTotales.Controls.Add(this.panelLeyenda);
            this.ewPanelTotales.Controls.Add(this.txtboxTotalHaber);
            this.ewPanelTotales.Controls.Add(this.lblTotalHaber);
            this.ewPanelTotales.Controls.Add(this.txtboxTotalDebe);
            this.ewPanelTotales.Controls.Add(this.lblTotalDebe);
            this.ewPanelTotales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTotales.Location = new System.Drawing.Point(0, 245);
            this.ewPanelTotales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTotales.Name = "ewPanelTotales";
            this.ewPanelTotales.Size = new System.Drawing.Size(987, 27);
            this.ewPanelTotales.TabIndex = 8;
            // 
            // panelLeyenda
            // 
            this.panelLeyenda.AutoSize = true;
            this.panelLeyenda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLeyenda.Controls.Add(this.lblColorObligatorio);
            this.panelLeyenda.Controls.Add(this.panelColorObligatorio);
            this.panelLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelLeyenda.Location = new System.Drawing.Point(612, -1);
            this.panelLeyenda.Name = "panelLeyenda";
            this.panelLeyenda.Size = new System.Drawing.Size(144, 24);
            this.panelLeyenda.TabIndex = 9;
            // 
            // lblColorObligatorio
            // 
            this.lblColorObligatorio._Localizacion = LocalizacionOpcion.Bottom;
            this.lblColorObligatorio.AutoSize = true;
            this.lblColorObligatorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblColorObligatorio.Location = new System.Drawing.Point(22, 4);
            this.lblColorObligatorio.Name = "lblColorObligatorio";
            this.lblColorObligatorio.Size = new System.Drawing.Size(119, 17);
            this.lblColorObligatorio.TabIndex = 1;
            this.lblColorObligatorio.Text = "Campo obligatorio";
            // 
            // panelColorObligatorio
            // 
            this.panelColorObligatorio.BackColor = System.Drawing.Color.FromArgb(0, 96, 167);
            this.panelColorObligatorio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelColorObligatorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelColorObligatorio.Location = new System.Drawing.Point(3, 6);
            this.panelColorObligatorio.Name = "panelColorObligatorio";
            this.panelColorObligatorio.Size = new System.Drawing.Size(15, 15);
            this.panelColorObligatorio.TabIndex = 0;
            // 
            // txtboxTotalHaber
            // 
            this.txtboxTotalHaber._CanChangeStyle = false;
            this.txtboxTotalHaber._DescripcionError = "";
            this.txtboxTotalHaber._DescripcionOpcional = null;
            this.txtboxTotalHaber._EditMode = false;
            this.txtboxTotalHaber._ErrorValidation = false;
            this.txtboxTotalHaber._EsOpcionalConfigUser = false;
            this.txtboxTotalHaber._NoMostrarTecladoTactil = false;
            this.txtboxTotalHaber._PasswordChar = '\0';
            this.txtboxTotalHaber._PermitirConfigUser = true;
            this.txtboxTotalHaber._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtboxTotalHaber._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtboxTotalHaber._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtboxTotalHaber._SoloNumeros = false;
            this.txtboxTotalHaber._Tactil_Teclat_Numeric = false;
            this.txtboxTotalHaber._Tooltip = "";
            this.txtboxTotalHaber._UsuarioPermiteConfigUser = false;
            this.txtboxTotalHaber.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtboxTotalHaber.Location = new System.Drawing.Point(420, 2);
            this.txtboxTotalHaber.Name = "txtboxTotalHaber";
            this.txtboxTotalHaber.ReadOnly = true;
            this.txtboxTotalHaber.Size = new System.Drawing.Size(120, 22);
            this.txtboxTotalHaber.TabIndex = 3;
            // 
            // lblTotalHaber
            // 
            this.lblTotalHaber._Localizacion = LocalizacionOpcion.Bottom;
            this.lblTotalHaber.AutoSize = true;
            this.lblTotalHaber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTotalHaber.Location = new System.Drawing.Point(330, 4);
            this.lblTotalHaber.Name = "lblTotalHaber";
            this.lblTotalHaber.Size = new System.Drawing.Size(83, 17);
            this.lblTotalHaber.TabIndex = 2;
            this.lblTotalHaber.Text = "Total Haber: ";
            // 
            // txtboxTotalDebe
            // 
            this.txtboxTotalDebe._CanChangeStyle = false;
            this.txtboxTotalDebe._DescripcionError = "";
            this.txtboxTotalDebe._DescripcionOpcional = null;
            this.txtboxTotalDebe._EditMode = false;
            this.txtboxTotalDebe._ErrorValidation = false;
            this.txtboxTotalDebe._EsOpcionalConfigUser = false;
            this.txtboxTotalDebe._NoMostrarTecladoTactil = false;
            this.txtboxTotalDebe._PasswordChar = '\0';
            this.txtboxTotalDebe._PermitirConfigUser = true;
            this.txtboxTotalDebe._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtboxTotalDebe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtboxTotalDebe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtboxTotalDebe._SoloNumeros = false;
            this.txtboxTotalDebe._Tactil_Teclat_Numeric = false;
            this.txtboxTotalDebe._Tooltip = "";
            this.txtboxTotalDebe._UsuarioPermiteConfigUser = false;
            this.txtboxTotalDebe.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtboxTotalDebe.Location = new System.Drawing.Point(152, 2);
            this.txtboxTotalDebe.Name = "txtboxTotalDebe";
            this.txtboxTotalDebe.ReadOnly = true;
            this.txtboxTotalDebe.Size = new System.Drawing.Size(120, 22);
            this.txtboxTotalDebe.TabIndex = 1;
            // 
            // lblTotalDebe
            // 
            this.lblTotalDebe._Localizacion = LocalizacionOpcion.Bottom;
            this.lblTotalDebe.AutoSize = true;
            this.lblTotalDebe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTotalDebe.Location = new System.Drawing.Point(64, 4);
            this.lblTotalDebe.Name = "lblTotalDebe";
            this.lblTotalDebe.Size = new System.Drawing.Size(78, 17);
            this.lblTotalDebe.TabIndex = 0;
            this.lblTotalDebe.Text = "Total Debe: ";
            // 
            // gridSecundariasPredefinido1
            // 
            this.gridSecundariasPredefinido1._ReadOnly = false;
            this.gridSecundariasPredefinido1.AutoSize = true;
            this.gridSecundariasPredefinido1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSecundariasPredefinido1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSecundariasPredefinido1.Location = new System.Drawing.Point(0, 0);
            this.gridSecundariasPredefinido1.MinimumSize = new System.Drawing.Size(800, 180);
            this.gridSecundariasPredefinido1.ModoPlantilla = false;
            this.gridSecundariasPredefinido1.Name = "gridSecundariasPredefinido1";
            this.gridSecundariasPredefinido1.Size = new System.Drawing.Size(981, 180);
            this.gridSecundariasPredefinido1.TabIndex = 9;
            // 
            // _oPanelAnalitica
            // 
            this._oPanelAnalitica.AutoSize = true;
            this._oPanelAnalitica.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelAnalitica.Controls.Add(this.gridSecundariasPredefinido1);
            this._oPanelAnalitica.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelAnalitica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelAnalitica.Location = new System.Drawing.Point(3, 275);
            this._oPanelAnalitica.Name = "_oPanelAnalitica";
            this._oPanelAnalitica.Size = new System.Drawing.Size(981, 180);
            this._oPanelAnalitica.TabIndex = 10;
            // 
            // TableLayoutDatos
            // 
            this.TableLayoutDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TableLayoutDatos.ColumnCount = 1;
            this.TableLayoutDatos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutDatos.Controls.Add(this._oPanelGrid, 0, 0);
            this.TableLayoutDatos.Controls.Add(this.ewPanelTotales, 0, 1);
            this.TableLayoutDatos.Controls.Add(this._oPanelAnalitica, 0, 2);
            this.TableLayoutDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TableLayoutDatos.Location = new System.Drawing.Point(11, 180);
            this.TableLayoutDatos.Name = "TableLayoutDatos";
            this.TableLayoutDatos.RowCount = 4;
            this.TableLayoutDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutDatos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableLayoutDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.TableLayoutDatos.Size = new System.Drawing.Size(987, 463);
            this.TableLayoutDatos.TabIndex = 11;
            // 
            // frmAsientosPredefinidosGenerador
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btSalir1;
            this.ClientSize = new System.Drawing.Size(1008, 717);
            this.Controls.Add(this.TableLayoutDatos);
            this.Controls.Add(this._oPanelOpciones);
            this.Controls.Add(this._oPanelDenominacion);
            this.Controls.Add(this._oPanelFactura);
            this.Controls.Add(this._oPanelPpal);
            this.Controls.Add(this._oPanelBotones);
            this.Name = "frmAsientosPredefinidosGenerador";
            this.Text = "Generación de asientos predefinidos";
            this.Controls.SetChildIndex(this._oPanelBotones, 0);
            this.Controls.SetChildIndex(this._oPanelPpal, 0);
            this.Controls.SetChildIndex(this._oPanelFactura, 0);
            this.Controls.SetChildIndex(this._oPanelDenominacion, 0);
            this.Controls.SetChildIndex(this._oPanelOpciones, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.TableLayoutDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oPanelOpciones.ResumeLayout(false);
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewPanelTituloOpciones.PerformLayout();
            this._oPanelDenominacion.ResumeLayout(false);
            this._oPanelDenominacion.PerformLayout();
            this._oPanelFactura.ResumeLayout(false);
            this._oPanelFactura.PerformLayout();
            this._oPanelPpal.ResumeLayout(false);
            this._oPanelPpal.PerformLayout();
            this._oPanelFecha.ResumeLayout(false);
            this._oPanelFecha.PerformLayout();
            this._oPanelSelectorPlantilla.ResumeLayout(false);
            this._oPanelSelectorPlantilla.PerformLayout();
            this._oPanelGrid.ResumeLayout(false);
            this._oPanelGrid.PerformLayout();
            this._oPanelBotones.ResumeLayout(false);
            this._oPanelBotones.PerformLayout();
            this.ewPanelTotales.ResumeLayout(false);
            this.ewPanelTotales.PerformLayout();
            this.panelLeyenda.ResumeLayout(false);
            this.panelLeyenda.PerformLayout();
            this._oPanelAnalitica.ResumeLayout(false);
            this._oPanelAnalitica.PerformLayout();
            this.TableLayoutDatos.ResumeLayout(false);
            this.TableLayoutDatos.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
