using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.contabilidad.Predefinidos;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// <para>
    /// Formulario para solicitar variables e información relativa a un asiento predefinido.
    /// </para>
    /// </summary>
    public class frmAsientosPredefinidosSolicitarTodo : FormDialog
    {
        #region CAMPOS

        /// <summary>
        /// Generator rebuilt from the same predefined code on the first call to
        /// GestionRellamadasNegocio; later calls build a new _Negocio from this clone's code.
        /// </summary>
        private AsientosPredefinidosGenerador _negocioClon;

        /// <summary>
        /// Backing field of _Negocio. Assign it through the property, because the setter is what
        /// triggers the grid and panel setup.
        /// </summary>
        private AsientosPredefinidosGenerador _oNegocio;
        /// <summary>
        /// Variables that appear in the Debe/Haber amount columns. The variables grid handler
        /// checks this list to decide whether an edited variable affects the amounts in the
        /// accounts grid.
        /// </summary>
        private IEnumerable<IAsientoPredefinidoVarible> _listaDeVariablesDebeHaber;
        /// <summary>
        /// Variables the user must fill in, bound to the variables grid. It stays null until
        /// TratarPredefinido_obtenerVariablesCuentas loads it from the generator.
        /// </summary>
        private IEnumerable<IAsientoPredefinidoVarible> _listaDeVariables;
        /// <summary>
        /// Copy of _listaDeVariables kept with _negocioClon, so GestionRellamadasNegocio can
        /// restore the list when it rebuilds the generator.
        /// </summary>
        private IEnumerable<IAsientoPredefinidoVarible> _listaDeVariablesClon;
        /// <summary>
        /// These four flags decide which panels and columns are shown. _faltanCuentas and
        /// _faltanCuentasAsignacion are only ever set to true here, while _faltanVariables and
        /// _noFaltaNada are recomputed by EvaluarPredefinido.
        /// </summary>
        bool _faltanVariables = false;
        bool _faltanCuentas = false;
        bool _faltanCuentasAsignacion = false;
        bool _noFaltaNada = false;
        /// <summary>
        /// Comes from the generator's static check. It controls whether the prorrata and
        /// non-deductible checkboxes and the info button are shown at all.
        /// </summary>
        private bool _trabajaConProrrataEspecial = AsientosPredefinidosGenerador._MostrarOpcionesDeProrrata();
        /// <summary>
        /// Read once from the global wl_prorrata_aplicar. It is used only to decide whether
        /// unchecking previsions shows MENSAJE_NO_APLICACION_PRORRATA.
        /// </summary>
        private readonly bool _trabajaConProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        /// <summary>
        /// Read once from the global wl_serfact. When false, the series label and combo are hidden
        /// and no series is pushed to the generator or to the invoice variables.
        /// </summary>
        private readonly bool _trabajaConSeriesDeFactura = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// Warning shown when the user unchecks Generar previsiones while prorrata is active and
        /// previsions are viable for the generator.
        /// </summary>
        private const string MENSAJE_NO_APLICACION_PRORRATA = "Con la opción de generar previsiones desactivada el asiento generado se creará según la plantilla del asiento predefinido.";
        /// <summary>
        /// Account browser shared by the Cuenta and CtaAsig columns through F4, and the account
        /// maintenance shared through F5.
        /// </summary>
        private btBrowser _BrowserCuentas;
        private btMante _ManteCuentas;

        /// <summary>
        /// Length of an account code from the field-length dictionary. It is the MaxInputLength of
        /// both account columns, and the F5 check requires a typed account to have exactly this
        /// length.
        /// </summary>
        private int _nLongitudCuentas = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);

        #region CAMPOS_PLANES_ANALITICOS

        /// <summary>
        /// Navegacion: plan analítico completo
        /// </summary>
        private readonly bool TrabajaConPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

        private readonly bool _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico"));

        /// <summary>
        /// From wl_todacuen. When true, every line gets an analytic image and the grid binds all
        /// lines, instead of only lines flagged _Secundaria.
        /// </summary>
        private readonly bool _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));

        /// <summary>
        /// Width of a full analytic code. In full-plan mode it is the MaxInputLength of the
        /// PlanContable columns and the number of zeros measured to size them.
        /// </summary>
        private readonly int _nAnchoCodigoAnaliticoCompleto = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_analiticocompleto));
        /// <summary>
        /// One browser and one maintenance button serve both PlanContable columns, so their
        /// handlers read the current cell to know which plan is meant.
        /// </summary>
        private btBrowPlanes _btBrowPlan = new btBrowPlanes();
        private btMantePlanes _btMantePlan = new btMantePlanes();
        #endregion

        /// <summary>
        /// Names of Debe/Haber variables whose value has been edited at least once. The first edit
        /// records the rows it changed; later edits take the restore-and-reapply path instead.
        /// </summary>
        private List<string> _variablesModificadas =  new List<string>();

        /// <summary>
        /// Map from variable name to the grid row indices whose Debe (or Haber) text changed when
        /// that variable was first substituted. For example, if [X] sits in the Debe of rows 0 and
        /// 2, the map gets X → [0, 2].
        /// </summary>
        private Dictionary<string, List<int>> _variablesPresentesDebe = new Dictionary<string, List<int>>();
        private Dictionary<string, List<int>> _variablesPresentesHaber = new Dictionary<string, List<int>>();

        /// <summary>
        /// Set while TxtFecha_Leave runs. If reverting the date triggers the handler again, the
        /// inner call reverts silently instead of showing a second message.
        /// </summary>
        private bool validandoFecha;
        /// <summary>
        /// Set by CellEndEdit and cleared at the end of every BeforeColChange. It lets the
        /// column-change hook tell that the user has just finished editing a cell.
        /// </summary>
        private bool _endEdit;

        #endregion
        #region PROPIEDADES

        /// <summary>
        /// Setter order matters: TratarPredefinido must bind grids and lists before
        /// EvaluarPredefinido reads the generator to set the flags and collapse panels. Reassigning
        /// rebuilds both grids from the new generator.
        /// </summary>
        public AsientosPredefinidosGenerador _Negocio
        {
            get
            {
                return _oNegocio;
            }
            set
            {
                _oNegocio = value;

                TratarPredefinido();
                
                EvaluarPredefinido();
            }
        }
        public IEnumerable<IAsientoPredefinidoVarible> _ListaDeVariables
        {
            get { return _listaDeVariables; }
        }
        /// <summary>
        /// Read live from the active company on every access: imputing by 0 means full analytic
        /// plans (codes from a plan catalogue); any other value uses short per-account plan codes.
        /// </summary>
        private bool _lPlanAnaliticoCompleto 
        {
            get { return EW_GLOBAL._Empresa._ImputarPor == 0; }
        
        }
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// <para>
        /// Constructor por defecto.
        /// </para>
        /// </summary>
        public frmAsientosPredefinidosSolicitarTodo()
        {
            // The designer creates the grids first, so PrepararFormulario can add columns and
            // hooks before any generator is assigned.
            InitializeComponent();

            PrepararFormulario();
        }

        /// <summary>
        /// <para>
        /// Constructor sobrecargado.
        /// </para>
        /// </summary>
        public frmAsientosPredefinidosSolicitarTodo(AsientosPredefinidosGenerador toGenerador)
            : this()
        {
            // Assigning through the property runs TratarPredefinido and EvaluarPredefinido. The
            // date box is only filled afterwards from the generator's _Fecha.
            _Negocio = toGenerador;

            txtFecha.Value = _Negocio._Fecha;            
        } 
        #endregion

        #region OVERRIDE

        protected override void OnLoad(EventArgs e)
        {
            // Analytic columns are added here, after the constructor has already bound the data
            // source, so they appear after the columns created in PrepararGridCuentas.
            base.OnLoad(e);

            if (_trabajaConSeriesDeFactura)
            {
                // Sizes the series combo to the rendered width of two characters plus 24 pixels of
                // margin. The default series comes from the global wc_letra.
                txtSerieFactura.Width = Convert.ToInt32(TextRenderer.MeasureText("00", txtSerieFactura.Font).Width) + 24;

                txtSerieFactura._Ancho_Despleg_Combo = 197;
                txtSerieFactura._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
                txtSerieFactura._Codigo_Cambiado += TxtSerieFactura__Codigo_Cambiado;
            }
            else
            {
                lblSerieFactura.Visible = false;
                txtSerieFactura.Visible = false;
            }
            // Creates the image column and one or two PlanContable columns, or hides the analytic
            // panel and returns when analytic plans are off.
            CrearColumnasPlanAnalitico();

            if (TrabajaConPlanesAnaliticos)
            {
                _btBrowPlan._Click_Before += _btBrowPlan__Click_Before;
                if (_lPlanAnaliticoCompleto)
                {
                    _btMantePlan._Click_Before += _btMantePlan__Click_Before;
                }

                // Builds the plan indicator image for every row once the Secundaria column exists.
                // CargarDatosAnalitica then shows the current row's distribution in the lower
                // grid.
                foreach (DataGridViewRow loRow in _oGridCuentas._Grid.Rows)
                {
                    ActualizarImagenPlanAnalitico(loRow);
                }

                var lRowActual = _oGridCuentas._Grid.CurrentRow;

                CargarDatosAnalitica(lRowActual);
            }

            // Almacenamos los valores originales de Debe / Haber en las columnas ocultas para recuperarlos al modificar las variables
            if (_oGridCuentas._Grid.Columns.Contains("_Debe") && _oGridCuentas._Grid.Columns.Contains("_DebeOriginal") && _oGridCuentas._Grid.Columns.Contains("_Haber") && _oGridCuentas._Grid.Columns.Contains("_HaberOriginal"))
            {
                // Runs once, after binding and before any variable is edited, so these hidden
                // copies hold the template amounts. ResetearValoresAfectados and
                // LaFilaContieneVariables both depend on them.
                foreach (DataGridViewRow row in _oGridCuentas._Grid.Rows)
                {
                    row.Cells["_DebeOriginal"].Value = row.Cells["_Debe"].Value;
                    row.Cells["_HaberOriginal"].Value = row.Cells["_Haber"].Value;
                }
            }

            // Both date pickers share one Leave handler. It reads the control from sender, so each
            // picker is checked and reverted on its own.
            txtFecha.Leave += TxtFecha_Leave;
            txtFechaFactura.Leave += TxtFecha_Leave;
        }

        private void TxtFecha_Leave(object sender, EventArgs e)
        {
            // Shows the out-of-period message only on the outer call. A nested call, raised while
            // the value is being reverted, skips the message but still reverts.
            bool asignarValorPorDefecto = true;
            if (validandoFecha) //no permitimos validación encadenada si el control se ve obligado a cambiar la fecha 
                asignarValorPorDefecto = false;

            validandoFecha = true;

            // The period bounds are read only to build the message; the range check itself is done
            // by FUNCTIONS._Fecha_FueraEjercicio.
            DateTime dtIniEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime dtFinEjer = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            var fechaControl = (ewdate)sender;

            string mensajeFueraEjercicio;
            if (FUNCTIONS._Fecha_FueraEjercicio(fechaControl.Value, true, false, 0, out mensajeFueraEjercicio))
            {
                if (asignarValorPorDefecto)
                {
                    FUNCTIONS._MessageBox("La fecha " + fechaControl.Value.ToShortDateString() + " no se corresponde al ejercicio activo. " + Environment.NewLine
                                        + "Fecha inicio ejercicio: " + dtIniEjer.ToShortDateString() + ", fecha fin de ejercicio: " + dtFinEjer.ToShortDateString(),
                                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
                }
                // Returns the picker to the value it held before the edit, so an out-of-period
                // date never stays on the form.
                fechaControl.Value = fechaControl._OldValue;
            }

            validandoFecha = false;
        }

        /// <summary>
        /// Does nothing when no cell is current; otherwise configures _btBrowPlan for the current
        /// line before the browser opens.
        /// </summary>
        private void _btBrowPlan__Click_Before(ref bool tlOk)
        {

            if (_oGridCuentas._Grid.CurrentCell == null)
                return;

            var rowIndex = _oGridCuentas._Grid.CurrentCell.RowIndex;

            var tlRow = _oGridCuentas._Grid.Rows[rowIndex];
            BrowserCuentaPlanesAnaliticos(_btBrowPlan);
        }

        /// <summary>
        /// Builds the browser's rows from the current line's account. In full-plan mode the rows
        /// are filtered by the company of the plan in the current column and titled with that
        /// plan's name; otherwise they list the account's own plans. Nothing is set when no cell is
        /// current or the row has no bound line.
        /// </summary>
        private void BrowserCuentaPlanesAnaliticos(btBrowser tobtBrowser)
        {
            var lCell = _oGridCuentas._Grid.CurrentCell;
            if (lCell == null)
                return;

            var currentRow = lCell.OwningRow;
            var tlLinea = (AsientoPredefinido.LineaAsientoPredefinido)currentRow.DataBoundItem;

            if (tlLinea != null)
            {
                using (Cuenta loCuenta = new Cuenta(tlLinea._Cuenta))
                {
                    if (_lPlanAnaliticoCompleto)
                    {
                        TituloPlanAnaliticoCompleto(tobtBrowser);
                        tobtBrowser._DatatablePersonalizado = loCuenta._DtPlanes(CodigoEmpresaPlanAnalitico());
                    }
                    else
                    {
                        tobtBrowser._Titulo = "Listado de planes analíticos de la cuenta contable " + tlLinea._Cuenta;
                        tobtBrowser._DatatablePersonalizado = loCuenta._DtPlanes();
                    }

                    tobtBrowser._CondicionAutomaticaActiva = false;
                }
            }
        }

        /// <summary>
        /// Returns the company of the plan whose column holds the current cell. It returns empty
        /// when full-plan mode is off, no cell is current, the row has no bound line, or the column
        /// is not PlanContable1 or PlanContable2.
        /// </summary>
        private string CodigoEmpresaPlanAnalitico()
        {

            if (!_lPlanAnaliticoCompleto)
                return "";

            var lCell = _oGridCuentas._Grid.CurrentCell;
            if (lCell == null)
                return "";

            var currentRowAsiento = lCell.OwningRow;
            var tlLinea = (AsientoPredefinido.LineaAsientoPredefinido)currentRowAsiento.DataBoundItem;
            if (tlLinea == null)
                return "";

            var empresa = string.Empty;

            switch (ColumnaActualGridLineas())
            {
                case "PlanContable1":
                    empresa = SecundariasPredefinidos._EmpresaPlanAnalitico1;
                    break;
                case "PlanContable2":
                    empresa = SecundariasPredefinidos._EmpresaPlanAnalitico2;
                    break;
            }
            return empresa;

        }

        /// <summary>
        /// Titles the browser with the name of the plan for the current column. On any other column
        /// the name stays empty, so the title ends right after the word plan.
        /// </summary>
        private void TituloPlanAnaliticoCompleto(btBrowser tobtBrowser)
        {

            var fieldName = ColumnaActualGridLineas();
            var nombrePlanAnalitico = string.Empty;

            switch (fieldName)
            {
                case "PlanContable1":
                    nombrePlanAnalitico = SecundariasPredefinidos._EmpresaNombrePlanAnalitico1;
                    break;
                case "PlanContable2":
                    nombrePlanAnalitico = SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;
                    break;
            }

            tobtBrowser._Titulo = "Listado de códigos analíticos del plan " + nombrePlanAnalitico;
   
        }

        /// <summary>
        /// In full-plan mode, seeds the analytic maintenance with the code already typed in the
        /// current PlanContable cell, so it opens on that code.
        /// </summary>
        private void _btMantePlan__Click_Before(ref bool tlOk)
        {
            if (_lPlanAnaliticoCompleto)
            {
                _btMantePlan._Codigo = CodigoPlanAnalitico_NavigateMante();
            }
        }

        /// <summary>
        /// Returns the current line's _PlanContable1 or _PlanContable2 according to the current
        /// column, and empty in every other case, following the same guards as
        /// CodigoEmpresaPlanAnalitico.
        /// </summary>
        private string CodigoPlanAnalitico_NavigateMante()
        {

            if (!_lPlanAnaliticoCompleto)
                return "";

            var lCell = _oGridCuentas._Grid.CurrentCell;
            if (lCell == null)
                return "";

            var currentRow = lCell.OwningRow;
            var tlLinea = (AsientoPredefinido.LineaAsientoPredefinido)currentRow.DataBoundItem;
            if (tlLinea == null)
                return "";
            var codigo = string.Empty;
            switch (ColumnaActualGridLineas())
            {
                case "PlanContable1":
                    codigo = tlLinea._PlanContable1;
                    break;
                case "PlanContable2":
                    codigo = tlLinea._PlanContable2;
                    break;
            }
            return codigo;
        }

        /// <summary>
        /// Name of the column holding the current cell, or empty when there is no current row. The
        /// plan-related helpers switch on this name.
        /// </summary>
        private string ColumnaActualGridLineas()
        {
            string NombreDeColumna = string.Empty;

            if (_oGridCuentas._Grid.CurrentRow != null)
            {
                var lCell = _oGridCuentas._Grid.CurrentCell;
                var fila = _oGridCuentas._Grid.CurrentRow.Index;
                NombreDeColumna = lCell.OwningColumn.Name;
            }
            return NombreDeColumna;
        }

        /// <summary>
        /// Adds the Secundaria image column, which shows whether a line carries analytic plans, and
        /// the PlanContable1 column. PlanContable2 is added only when two analytic plans are
        /// configured. The lower grid is put in non-template mode and its events are hooked first.
        /// </summary>
        private void CrearColumnasPlanAnalitico()
        {

            if (!TrabajaConPlanesAnaliticos)
            {
                tablaGridSecundarias.Visible = false; 
                return;
            }
                

            tablaGridSecundarias.Visible = true;
            gridSecundariasPredefinido1.ModoPlantilla = false;

            SubscripcionEventosGridSecundarias();

            using (var loCelda = new DataGridViewImageColumn())
            {
                loCelda.Name = "Secundaria";
                loCelda.HeaderText = "PA";
                loCelda.ToolTipText = "Cuenta contable con planes analíticos";
                loCelda.Width = 35;
                loCelda.DefaultCellStyle.NullValue = null;
                loCelda.ValueType = typeof(ewbutton);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                loCelda.SortMode = DataGridViewColumnSortMode.NotSortable;
                loCelda.Visible = TrabajaConPlanesAnaliticos;
                loCelda.ReadOnly = true;
                _oGridCuentas._Grid.Columns.Add(loCelda);
            }

            // Plan analítico 1
            Documento_Add_Columna_Analitica_Grid(1);

            // Plan analítico 2
            if (SecundariasPredefinidos._DosPlanesAnaliticos())
            {
                Documento_Add_Columna_Analitica_Grid(2);
            }
        }

        /// <summary>
        /// Adds one editable plan column named PlanContable{n}, wired to the plan browser through
        /// F4. In short-code mode it is also wired to the plan maintenance through F5. For example,
        /// level 2 in short-code mode gives column PlanContable2, bound to _PlanContable2, with
        /// header Plan 2 and a two-character limit.
        /// </summary>
        private void Documento_Add_Columna_Analitica_Grid(int tnNivel)
        {
            var tcName = string.Empty;
            var tcDataPropertyName = string.Empty;
            var tcHeaderText = string.Empty;
            var tcToolTipText = string.Empty;
            var tnWidth = 50;
            ConfigurarPropiedadesColumnaAnalitica(tnNivel, ref tcName, ref tcDataPropertyName, ref tcHeaderText, ref tcToolTipText, ref tnWidth);

            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = tcName;
                loCelda.DataPropertyName = tcDataPropertyName;
                loCelda.HeaderText = tcHeaderText;
                loCelda.Width = tnWidth;
                loCelda.ValueType = typeof(string);
                loCelda.MaxInputLength = _lPlanAnaliticoCompleto ? _nAnchoCodigoAnaliticoCompleto : 2; ;
                loCelda.Resizable = DataGridViewTriState.True;
                loCelda.SortMode = DataGridViewColumnSortMode.NotSortable;
                loCelda.Visible = true;
                loCelda.ToolTipText = tcToolTipText;
                _oGridCuentas._Grid.Columns.Add(loCelda);
                _oGridCuentas._TeclaF4(tcName, _btBrowPlan);
                if(!_lPlanAnaliticoCompleto)
                    _oGridCuentas._TeclaF5(tcName, _btMantePlan);
            }
        }

        /// <summary>
        /// Full-plan mode binds the column to _PlanContable{n}Completo, uses the plan name as
        /// header and tooltip, and sizes the column to a run of zeros as long as a full code.
        /// Otherwise it binds to _PlanContable{n}, uses a generic header, and keeps the default
        /// width of 50.
        /// </summary>
        private void ConfigurarPropiedadesColumnaAnalitica(int tnNivel, ref string tcName, ref string tcDataPropertyName, ref string tcHeaderText, ref string tcToolTipText, ref int tnWidth)
        {

            tcName = string.Format("PlanContable{0}", tnNivel);
            if (EW_GLOBAL._Empresa._ImputarPor == 0)
            {
                tcDataPropertyName = string.Format("_PlanContable{0}Completo", tnNivel);
                string tcPlanAnaliticoEmpresa = DescripcionPlanAnalitico(tnNivel);

                tcHeaderText = tcPlanAnaliticoEmpresa;
                tcToolTipText = tcPlanAnaliticoEmpresa;
                tnWidth = TextRenderer.MeasureText(new string('0',_nAnchoCodigoAnaliticoCompleto), _oGridVariables._Grid.Font).Width;
            }
            else
            {
                tcDataPropertyName = string.Format("_PlanContable{0}", tnNivel);
                tcHeaderText = string.Format("Plan {0}", tnNivel);
                tcToolTipText = string.Format("Código plan analítico {0}", tnNivel);
            }
        }

        /// <summary>
        /// Returns the company's name for plan 1 or plan 2 in full-plan mode. It falls back to
        /// "Plan analítico n" when not in full-plan mode or when that name is blank. Any level
        /// other than 1 is treated as plan 2.
        /// </summary>
        private string DescripcionPlanAnalitico(int tnNivelPlan)
        {
            string tcPlanAnaliticoEmpresa = string.Empty;
            if (_lPlanAnaliticoCompleto)
            {
                tcPlanAnaliticoEmpresa = tnNivelPlan == 1 ? SecundariasPredefinidos._EmpresaNombrePlanAnalitico1 : SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;
            }

            if (!_lPlanAnaliticoCompleto || string.IsNullOrWhiteSpace(tcPlanAnaliticoEmpresa))
            {
                tcPlanAnaliticoEmpresa = string.Format("Plan analítico {0}", tnNivelPlan);
            }

            return tcPlanAnaliticoEmpresa;

        }

        /// <summary>
        /// Keeps the Secundaria image of the current row in step with the lower grid: both
        /// notifications from it redraw the image.
        /// </summary>
        private void SubscripcionEventosGridSecundarias()
        {
            // Eventos genéricos
            gridSecundariasPredefinido1._FocusLineaRelacionada += GridSecundariasPredefinido1__FocusLineaRelacionada;
            gridSecundariasPredefinido1._RefreshImagenPlanAnalitico += GridSecundariasAsiento__RefreshImagenLineaAsiento;
        }

        private void GridSecundariasPredefinido1__FocusLineaRelacionada()
        {
            ActualizarImagenPlanAnaliticoRowActual();
        }

        /// <summary>
        /// Detaches the two handlers attached by SubscripcionEventosGridSecundarias. They are
        /// method groups on this form, so the removed delegates compare equal to the added ones.
        /// </summary>
        private void CancelarSubscripcionEventosGridSecundarias()
        {
            // Eventos genéricos
            gridSecundariasPredefinido1._FocusLineaRelacionada -= GridSecundariasPredefinido1__FocusLineaRelacionada;
            gridSecundariasPredefinido1._RefreshImagenPlanAnalitico -= GridSecundariasAsiento__RefreshImagenLineaAsiento;
        }

        /// <summary>
        /// Redraws the image and then repaints the accounts grid, so the new bitmap shows without
        /// waiting for another paint.
        /// </summary>
        private void GridSecundariasAsiento__RefreshImagenLineaAsiento()
        {
            ActualizarImagenPlanAnaliticoRowActual();

            if (_oGridCuentas._Grid != null && _oGridCuentas._Grid.CurrentRow != null)
            {
                _oGridCuentas._Grid.Refresh();
            }
        }

        private void ActualizarImagenPlanAnaliticoRowActual()
        {
            if (_oGridCuentas._Grid.CurrentRow != null)
            {
                var row = _oGridCuentas._Grid.CurrentRow;
                ActualizarImagenPlanAnalitico(row);
            }
        }

        /// <summary>
        /// Draws the analytic indicator for one row. The image is requested only when every account
        /// takes analytics or the line is flagged _Secundaria. When no image results, any previous
        /// bitmap is disposed and the cell is cleared; otherwise the new bitmap is stored and the
        /// error text becomes its tooltip.
        /// </summary>
        private void ActualizarImagenPlanAnalitico(DataGridViewRow tdRow)
        {
            if(!TrabajaConPlanesAnaliticos)
                return;

            var lLinea = (AsientoPredefinido.LineaAsientoPredefinido)tdRow.DataBoundItem;
            var lCell = (DataGridViewImageCell)tdRow.Cells["Secundaria"];
            System.Drawing.Bitmap lkImagen=null;
            string lcErrores = string.Empty;
            if (lCell != null)
            {
                if (_lTodacuen || lLinea._Secundaria)
                {

                    // The helper receives how many plan accounts each plan holds and the plan
                    // names. It reports problems through lcErrores, which becomes the cell
                    // tooltip.
                    lkImagen = CONTABILIDAD._ImagenPlanAnalitico(SecundariasPredefinidos._DosPlanesAnaliticos(),
                                                                lLinea._PlanesAnaliticos.NumeroDeCuentasPlan1,
                                                                lLinea._PlanesAnaliticos.NumeroDeCuentasPlan2,
                                                                DescripcionPlanAnalitico(lLinea, 1),
                                                                DescripcionPlanAnalitico(lLinea, 2),
                                                                ref lcErrores);

                }

                if (lkImagen == null)
                {
                    if (lCell.Value != null)
                    {
                        // Disposes the previous bitmap before the reference is dropped, so its
                        // drawing resources are released at once and not left to finalization.
                        if (lCell.Value is Bitmap)
                        {
                            ((Bitmap)lCell.Value).Dispose();
                        }
                        lCell.Value = null;
                        lCell.ToolTipText = "";
                    }
                }
                else
                {
                    lCell.Value = lkImagen;
                    lCell.ToolTipText = lcErrores;
                }
            }

        }

        /// <summary>
        /// Same result as the one-argument overload, except that the company plan names are trimmed
        /// before the blank check. A name made only of spaces therefore falls back to "Plan
        /// analítico n".
        /// </summary>
        private string DescripcionPlanAnalitico(AsientoPredefinido.LineaAsientoPredefinido linea, int tnNivelPlan)
        {

            string tcPlanAnaliticoEmpresa = string.Empty;

            if (_lPlanAnaliticoCompleto)
            {
                tcPlanAnaliticoEmpresa = tnNivelPlan == 1 ? SecundariasPredefinidos._EmpresaNombrePlanAnalitico1.Trim() : SecundariasPredefinidos._EmpresaNombrePlanAnalitico2.Trim();
            }

            if (!_lPlanAnaliticoCompleto || String.IsNullOrWhiteSpace(tcPlanAnaliticoEmpresa))
            {
                tcPlanAnaliticoEmpresa = string.Format("Plan analítico {0}", tnNivelPlan);
            }

            return tcPlanAnaliticoEmpresa;
        }

        #endregion

        #region EVENTOS

        /// <summary>
        /// Pushes the chosen series to the generator and to every sales-invoice variable, so
        /// invoice numbers entered afterwards are resolved within that series.
        /// </summary>
        private void TxtSerieFactura__Codigo_Cambiado()
        {
            var serie = txtSerieFactura._Codigo;
            if (_trabajaConSeriesDeFactura)
            {
                _Negocio._SerieFactura = txtSerieFactura._Codigo;
            }
            foreach (var variable in _listaDeVariables)
            {
                if (variable is VariableDeFacturaVentaEnAsientoPredefinido)
                {
                    ((VariableDeFacturaVentaEnAsientoPredefinido)variable)._SerieFactura = serie;
                }
            }
        }

        /// <summary>
        /// Runs from the default constructor, before any generator exists. It sets the screen key,
        /// sets up the account browser and maintenance, and builds both grids. The invoice and
        /// incidences panels start hidden, and TratarPredefinido later decides whether the invoice
        /// panel is shown.
        /// </summary>
        private void PrepararFormulario()
        {
            _MostrarCrearAccesoDirecto = _MostrarGestionAccesos = _MostrarAccesoFavoritos = false;
            panelFactura.Visible = false;
            _Pantalla = "ASIPREVARC";
            FormBorderStyle = FormBorderStyle.FixedDialog;

            // Browses the CUENTAS table of the GESTION database, searching and returning CODIGO
            // and showing name and tax id. F4 opens it on both account columns.
            _BrowserCuentas = new btBrowser()
            {
                _Campo_Predet = "CODIGO",
                _Campos = "CODIGO,NOMBRE,CIF",
                _Clave = "CODIGO",
                _DataBase = "GESTION",
                _Tabla = "CUENTAS",
                _Titulo = "Listado de cuentas",
                _Titulos_Campos = "Código, Nombre, NIf",
            };
            // Account maintenance opened through F5. It never creates new codes, and the F5
            // before-click hook can swap it out when the typed account is invalid.
            _ManteCuentas = new btMante()
            {
                _Form = "CUENTAS",
                _NombreManteNet = "CUENTAS",
                _CrearNuevoCodigo = false
            };
            panelIncidencias.Visible = false;

            PrepararGridVariables();
            PrepararGridCuentas();
            txtPredefinido._ReadOnly = true;
            _oGridCuentas._MostrarBrowMante = true;

            _oGridCuentas._Insertar_Visible = false;
            _oGridCuentas._Borrar_Visible = false;
            _oGridCuentas._Anadir_Visible = false;            

            // Without analytic plans the lower grid is hidden, so the form shrinks to 800×600 from
            // its larger designer size.
            if (!TrabajaConPlanesAnaliticos)
            {
                Size = new Size(800, 600);  
            }

            MinimizeBox = true;
            MaximizeBox = true;

            // The info button is shown only with the special prorrata options. It points to a help
            // page built from a global download base.
            btInfo.Visible = _trabajaConProrrataEspecial;
            btInfo._UrlWeb = btInfo._UrlMasInformacion = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/prorrata_predefinidos.html";
        }

        /// <summary>
        /// Two columns: a read-only Variable column bound to _Clave and marked _NoParar, so
        /// keyboard navigation skips it, and an editable Valor column bound to _Valor. The data
        /// source is rebound in TratarPredefinido_obtenerVariablesCuentas once the variables are
        /// known.
        /// </summary>
        private void PrepararGridVariables()
        {
            _oGridVariables._Grid.AutoGenerateColumns = false;
            _oGridVariables._Grid.AllowUserToAddRows = false;
            _oGridVariables._Grid.RowHeadersVisible = false;

            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "Variable";
                loCelda.HeaderText = "Variable";
                loCelda.DataPropertyName = "_Clave";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCelda.Visible = true;
                loCelda._NoParar = true;
                loCelda.ReadOnly = true;
                loCelda.ToolTipText = "Variable";
                _oGridVariables._Grid.Columns.Add(loCelda);
            }

            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "Valor";
                loCelda.HeaderText = "Valor";
                loCelda.DataPropertyName = "_Valor";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; // Usamos la propiedad Fill de la celda para ajustar todo el espacio del grid a esta columna
                loCelda.Visible = true;
                loCelda._NoParar = false;
                loCelda.ReadOnly = false;
                loCelda.ToolTipText = "Valor de sustitución para la variable";
                _oGridVariables._Grid.Columns.Add(loCelda);
            }

            _oGridVariables._Grid.DataSource = _listaDeVariables;
            _oGridVariables._Grid.CellValueChanged+=EventoGridVariables_CellValueChanged;
        }

        /// <summary>
        /// Only edits in column 1 (Valor) matter. On the first edit of a Debe/Haber variable, the
        /// amounts are snapshotted before and after substitution, and each row whose text changed
        /// is recorded against the variable. On later edits, the rows of the variable and of every
        /// variable sharing those rows go back to their template amounts, and all of those
        /// variables are substituted again. A variable absent from the Debe/Haber list is never
        /// recorded, so its edits do nothing here.
        /// </summary>
        private void EventoGridVariables_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
                return;

            if (e.ColumnIndex == 1)
            {
                var nombreVariableModificada = Convert.ToString(_oGridVariables._Grid[0, e.RowIndex].Value);

                if (_variablesModificadas.Contains(nombreVariableModificada))
                {
                    // Gathers variables that share a changed row with the edited one, separately
                    // for Debe and Haber, because a row may combine several variables in one
                    // amount.
                    var variablesAfectadasDebe = BuscarVariablesAfectadas(nombreVariableModificada, _variablesPresentesDebe);
                    var variablesAfectadasHaber = BuscarVariablesAfectadas(nombreVariableModificada, _variablesPresentesHaber);

                    // Restores the template amounts before any substitution, so replaying a
                    // variable starts from the bracketed template and not from a previously
                    // substituted number.
                    ResetearValoresAfectados(variablesAfectadasDebe,_variablesPresentesDebe);
                    ResetearValoresAfectados(variablesAfectadasHaber,_variablesPresentesHaber);

                    var variablesAfectadas = new List<string>();
                    variablesAfectadas.AddRange(variablesAfectadasDebe);
                    variablesAfectadas.AddRange(variablesAfectadasHaber);
                    // Removes duplicates, so a variable that touches both Debe and Haber is
                    // substituted only once.
                    var variablesAfectadasDistinct = variablesAfectadas.Distinct().ToList();

                    foreach (var variable in variablesAfectadasDistinct)
                    {
                        TratarVariableItem(variable);
                    }
                }
                else
                {

                    var variables = _listaDeVariablesDebeHaber.Where(v => v._Clave.Equals(nombreVariableModificada)).ToList();
                    if (variables.Any())
                    {
                        _variablesModificadas.Add(nombreVariableModificada);

                        Dictionary<int, string> dicDebeAntes;
                        Dictionary<int, string> dicHaberAntes;
                        CrearDiccionarioValores(out dicDebeAntes, out dicHaberAntes);

                       

                        // Substitutes through the matching entry of the variables grid, so the
                        // generator receives the value the user just typed.
                        var item = _listaDeVariables.Where(v => v._Clave == variables.First()._Clave).FirstOrDefault();
                        SustituirVariableDebeHaber(item);

                        Dictionary<int, string> dicDebeDespues;
                        Dictionary<int, string> dicHaberDespues;
                        CrearDiccionarioValores(out dicDebeDespues, out dicHaberDespues);

                        // Any row whose Debe or Haber text differs between the two snapshots is
                        // attributed to this variable. For example, Debe row 2 changing from "[X]"
                        // to "150" adds 2 to X's list.
                        foreach (var key in dicDebeAntes.Keys)
                        {
                            if (dicDebeAntes[key] != dicDebeDespues[key])
                            {
                                if (_variablesPresentesDebe.ContainsKey(nombreVariableModificada))
                                {
                                    _variablesPresentesDebe[nombreVariableModificada].Add(key);
                                }
                                else
                                {
                                    _variablesPresentesDebe.Add(nombreVariableModificada, new List<int> { key });
                                }
                            }

                            if (dicHaberAntes[key] != dicHaberDespues[key])
                            {
                                if (_variablesPresentesHaber.ContainsKey(nombreVariableModificada))
                                {
                                    _variablesPresentesHaber[nombreVariableModificada].Add(key);
                                }
                                else
                                {
                                    _variablesPresentesHaber.Add(nombreVariableModificada, new List<int> { key });
                                }
                            }
                        }
                        // Repaints the accounts grid so the substituted amounts show straight
                        // away.
                        _oGridCuentas.Refresh();
                    }


                }
            }
        }
        /// <summary>
        /// Returns the edited variable plus each variable whose recorded rows overlap it, taking
        /// one step only. Example: with A → [0,2], B → [2] and C → [1], editing A gives [A, B]; C
        /// is not included, and variables that share rows only with B are not followed.
        /// </summary>
        private List<string> BuscarVariablesAfectadas(string nombreVariableModificada, Dictionary<string, List<int>> diccionario)
        {
            List<string> variablesAfectadas = new List<string>();
            variablesAfectadas.Add(nombreVariableModificada);
            List<int> valoresVariableModificada = new List<int>();

            if (diccionario.ContainsKey(nombreVariableModificada))
                valoresVariableModificada = diccionario[nombreVariableModificada];

            foreach (var valor in valoresVariableModificada)
            {
                foreach (var entry in diccionario)
                {
                    if (entry.Value.Contains(valor))
                    {
                        variablesAfectadas.Add(entry.Key);
                    }
                }
            }
            variablesAfectadas = variablesAfectadas.Distinct().ToList();
            return variablesAfectadas;
        }

        /// <summary>
        /// For each recorded row of each affected variable, copies both the Debe and Haber
        /// originals back, whichever dictionary produced the row.
        /// </summary>
        private void ResetearValoresAfectados(List<string> listaVariablesAfectadas,Dictionary<string, List<int>> diccionario)
        {            
            foreach (var variable in listaVariablesAfectadas)
            {
                if (diccionario.ContainsKey(variable))
                {
                    foreach (var indice in diccionario[variable])
                    {
                        _oGridCuentas._Grid["_Debe", indice].Value =_oGridCuentas._Grid["_DebeOriginal", indice].Value;
                        _oGridCuentas._Grid["_Haber", indice].Value = _oGridCuentas._Grid["_HaberOriginal", indice].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Applies a Debe/Haber variable again with its current grid value; variables outside the
        /// Debe/Haber list are left alone.
        /// </summary>
        private void TratarVariableItem(string nombreVariable)
        {
            var variables = _listaDeVariablesDebeHaber.Where(v => v._Clave.Equals(nombreVariable)).ToList();
            if (variables.Any())
            {
                var item = _listaDeVariables.Where(v => v._Clave == variables.First()._Clave).FirstOrDefault();
                SustituirVariableDebeHaber(item);
            }
        }

        /// <summary>
        /// Snapshots every row's Debe and Haber as text, keyed by row index. Convert.ToString turns
        /// null cells into empty strings, so snapshots can be compared with !=.
        /// </summary>
        private void CrearDiccionarioValores(out Dictionary<int, string> dicDebe, out Dictionary<int, string> dicHaber)
        {
            dicDebe = new Dictionary<int, string>();
            dicHaber = new Dictionary<int, string>();
            foreach (DataGridViewRow fila in _oGridCuentas._Grid.Rows)
            {
                dicDebe.Add(fila.Index, Convert.ToString(fila.Cells["_Debe"].Value));
                dicHaber.Add(fila.Index, Convert.ToString(fila.Cells["_Haber"].Value));
            }
        }

        /// <summary>
        /// Builds the columns in order Cuenta, Nombre, _Debe, _Haber, two hidden unbound copies of
        /// the original amounts, then the counter-account and its name. Debe/Haber are visible only
        /// with analytic plans until the display logic changes them. Analytic columns are appended
        /// after these in OnLoad.
        /// </summary>
        private void PrepararGridCuentas()
        {
            _oGridCuentas._Grid.AutoGenerateColumns = false;
            _oGridCuentas._Grid.AllowUserToAddRows = false;
            _oGridCuentas._Grid.RowHeadersVisible = false;

            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "Cuenta";
                loCelda.HeaderText = "Cuenta";
                loCelda.DataPropertyName = "_Cuenta";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCelda.DefaultCellStyle.NullValue = "";
                loCelda.Visible = true;
                loCelda._NoParar = false;
                loCelda.ReadOnly = false;
                loCelda.MaxInputLength = _nLongitudCuentas;
                loCelda.ToolTipText = "Valor para la cuenta contable";
                // F4/F5 bindings are keyed by column name, so they can be registered before the
                // column is added.
                _oGridCuentas._TeclaF4("Cuenta", _BrowserCuentas);
                _oGridCuentas._TeclaF5("Cuenta", _ManteCuentas);
                _oGridCuentas._Grid.Columns.Add(loCelda);
            }

            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "Nombre";
                loCelda.HeaderText = "Nombre cuenta";
                loCelda.DataPropertyName = "_Nombre_Cuenta";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; // Usamos la propiedad Fill de la celda para ajustar todo el espacio del grid a esta columna
                loCelda.MinimumWidth = 50;
                loCelda.Visible = true;
                loCelda._NoParar = true;
                loCelda.ReadOnly = true;
                loCelda.ToolTipText = "Nombre de la cuenta contable";
                _oGridCuentas._Grid.Columns.Add(loCelda);
            }

            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "_Debe";
                loCelda.HeaderText = "Debe";
                loCelda.DataPropertyName = "_Debe";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCelda.Visible = TrabajaConPlanesAnaliticos;
                loCelda._NoParar = false;
                loCelda.ReadOnly = false;
                loCelda.ToolTipText = "Debe";
                _oGridCuentas._Grid.Columns.Add(loCelda);
            }

            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "_Haber";
                loCelda.HeaderText = "Haber";
                loCelda.DataPropertyName = "_Haber";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCelda.Visible = TrabajaConPlanesAnaliticos;
                loCelda._NoParar = false;
                loCelda.ReadOnly = false;
                loCelda.ToolTipText = "Haber";
                _oGridCuentas._Grid.Columns.Add(loCelda);
            }
            // No DataPropertyName: these hidden cells are not bound to the line and hold only the
            // snapshot taken in OnLoad.
            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "_DebeOriginal";
                loCelda.HeaderText = "DebeOriginal";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCelda.Visible = false;
                loCelda._NoParar = false;
                loCelda.ReadOnly = false;
                loCelda.ToolTipText = "Debe original";
                _oGridCuentas._Grid.Columns.Add(loCelda);
            }
            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "_HaberOriginal";
                loCelda.HeaderText = "HaberOriginal";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCelda.Visible = false;
                loCelda._NoParar = false;
                loCelda.ReadOnly = false;
                loCelda.ToolTipText = "Haber original";
                _oGridCuentas._Grid.Columns.Add(loCelda);
            }

            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "CtaAsig";
                loCelda.HeaderText = "Contrapartida";
                loCelda.DataPropertyName = "_Cta";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loCelda.DefaultCellStyle.NullValue = "";
                loCelda.Visible = true;
                loCelda._NoParar = false;
                loCelda.ReadOnly = false;
                loCelda.MaxInputLength = _nLongitudCuentas;
                loCelda.ToolTipText = "Valor para la cuenta contable de contrapartida";
                _oGridCuentas._TeclaF4("CtaAsig", _BrowserCuentas);
                _oGridCuentas._TeclaF5("CtaAsig", _ManteCuentas);
                _oGridCuentas._Grid.Columns.Add(loCelda);
            }

            using (var loCelda = new ewDataGridViewTextBoxColumn())
            {
                loCelda.Name = "NombreCta";
                loCelda.HeaderText = "Nombre contrapartida";
                loCelda.DataPropertyName = "_Nombre_CtaAsig";
                loCelda.ValueType = typeof(string);
                loCelda.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loCelda.Visible = true;
                loCelda._NoParar = true;
                loCelda.ReadOnly = true;
                loCelda.ToolTipText = "Nombre de la cuenta contable de contrapartida";
                _oGridCuentas._Grid.Columns.Add(loCelda);
            }

            // These two hooks run for every column. They adjust the browser or maintenance just
            // before F4 or F5 opens it.
            _oGridCuentas._F4_BeforeClick += Evento_oManteGrid__F4_BeforeClick;
            _oGridCuentas._F5_BeforeClick += Evento_oGridCuentas__F5_BeforeClick;

            // Row, cell and column-change hooks exist only with analytic plans, because they all
            // feed the lower distribution grid.
            if (TrabajaConPlanesAnaliticos)
            {
                _oGridCuentas._Grid.RowEnter += Evento_Grid_RowEnter;
                _oGridCuentas._Grid.CellValueChanged += Evento_Grid_CellValueChanged;
                _oGridCuentas._Grid.CellEnter += Evento_Grid_CellEnter;
                _oGridCuentas._Grid.CellBeginEdit += _Grid_CellBeginEdit;
                _oGridCuentas._BeforeColChange += EventoGridLineas__BeforeColChange;

                _oGridCuentas._Grid.CellEndEdit += _Grid_CellEndEdit;


            }

        }

        /// <summary>
        /// On the two account columns, commits any pending edit and pads the typed account with
        /// _Punto_Por_Ceros. A blank cell opens the normal account maintenance. A non-blank account
        /// whose length differs from the account length, or which does not exist, shows an error
        /// and replaces toMante with a new default btMante instead of _ManteCuentas. On other
        /// columns only _CrearNuevoCodigo is cleared.
        /// </summary>
        private void Evento_oGridCuentas__F5_BeforeClick(object sender, ref btMante toMante)
        {

            if (sender != null)
            {
                var oGrid = sender as Mantegrid;
                if (oGrid != null)
                {
                    int currentColumnIndex = oGrid._CurrentCel.ColumnIndex;
                    var cuenta1ColumnIndex = _oGridCuentas._Grid.Columns.IndexOf(_oGridCuentas._Grid.Columns["Cuenta"]);
                    var cuenta2ColumnIndex = _oGridCuentas._Grid.Columns.IndexOf(_oGridCuentas._Grid.Columns["CtaAsig"]);
                    toMante._CrearNuevoCodigo = false;
                    if (currentColumnIndex == cuenta1ColumnIndex || currentColumnIndex == cuenta2ColumnIndex)
                    {
                        // Without committing, the cell value would still be the text before the
                        // current edit, and the check would run on the stale account.
                        if (oGrid._CurrentCel.IsInEditMode && oGrid._Grid.IsCurrentCellDirty)
                        {
                            oGrid._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        }

                        var cuentaTeclada = FUNCTIONS._Punto_Por_Ceros(Convert.ToString(oGrid._CurrentCel.Value), 0);

                        if (!string.IsNullOrWhiteSpace(cuentaTeclada))
                        {
                            if (cuentaTeclada.Trim().Length != _nLongitudCuentas || !CONTABILIDAD._Cuenta_Existe(cuentaTeclada))
                            {
                                _MessageBox("La cuenta " + cuentaTeclada.Trim() + " no existe en cuentas contables.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                toMante = new btMante();
                                return;
                            }
                        }
                        toMante = _ManteCuentas;
                    }
                }
            }
        }

        /// <summary>
        /// Flags that an edit just finished, so the next column change can be held back.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _endEdit = true;
        }

        /// <summary>
        /// When leaving a PlanContable column that holds a code on a line valid for analytics,
        /// reloads the distribution and refreshes it under linear or percentage automatic
        /// distribution. If this move follows an edit, tlOk is set to false and the column change
        /// is refused. The flag is always cleared on exit.
        /// </summary>
        private void EventoGridLineas__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (tdgvCurrentCol == null)
                return;

            if (TrabajaConPlanesAnaliticos)
            {
                if (tdgvCurrentCol.Name == "PlanContable1" || tdgvCurrentCol.Name == "PlanContable2")
                {
                    var lCell = _oGridCuentas._Grid.CurrentCell;
                    if (lCell == null)
                        return;

                    var currentRow = lCell.OwningRow;
                    var tlLinea = (AsientoPredefinido.LineaAsientoPredefinido)currentRow.DataBoundItem;
                    if (tlLinea.LineaValidaParaSecundarias())
                    {
                        if (tdgvCurrentCol.Name == "PlanContable1" && !string.IsNullOrWhiteSpace(tlLinea._PlanContable1) || tdgvCurrentCol.Name == "PlanContable2" && !string.IsNullOrWhiteSpace(tlLinea._PlanContable2))
                        {
                            CargarDatosAnalitica(_oGridCuentas._Grid.CurrentRow);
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
            }
            _endEdit = false;
        }

        /// <summary>
        /// Blocks manual amounts on the balancing line and on lines whose template amounts contain
        /// variables. Both checks run, so a line meeting both conditions cancels the edit and shows
        /// both messages.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            if (sender == null)
                return;

            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == IndiceColumna("_Debe") || e.ColumnIndex == IndiceColumna("_Haber"))
                {
                    if (((AsientoPredefinido.LineaAsientoPredefinido)_oGridCuentas._Grid.Rows[e.RowIndex].DataBoundItem)._Cuadre)
                    {
                        e.Cancel = true;
                        _MessageBox("No se permite asignar importe manualmente a la línea de cuadre. El importe se calculará automáticamente.",
                                                                       MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }

                    if (LaFilaContieneVariables(e.RowIndex))
                    {
                        e.Cancel = true;
                        _MessageBox("Esta línea obtiene el importe con valor de las variables, no se permite la edición manual. ",
                                                                      MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }

                }
            }
        }

        /// <summary>
        /// Joins the template Debe and Haber and looks for any bracketed text. For example, "[X]"
        /// with "" matches and returns true, while "100" with "" returns false.
        /// </summary>
        private bool LaFilaContieneVariables(int rowIndex)
        {
            var debe = Convert.ToString(_oGridCuentas._Grid["_DebeOriginal", rowIndex].Value) + Convert.ToString(_oGridCuentas._Grid["_HaberOriginal", rowIndex].Value);
            var patronRegex = @"\[(.*?)\]";
            if (Regex.Matches(debe, patronRegex).Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Entering a plan cell loads that row's distribution, so the lower grid follows the plan
        /// column being edited.
        /// </summary>
        private void Evento_Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
                return;

            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == IndiceColumna("PlanContable1") || e.ColumnIndex == IndiceColumna("PlanContable2"))
                {
                    CargarDatosAnalitica(_oGridCuentas._Grid.Rows[e.RowIndex]);
                }
            }
        }

        /// <summary>
        /// On plan columns, prepares _btBrowPlan for the current line. The browser passed in is not
        /// replaced, because the F4 binding of those columns already points to it.
        /// </summary>
        private void Evento_oManteGrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {

            if (sender != null)
            {
                if (sender is Mantegrid)
                {
                    var tiColActual = ((Mantegrid)sender)._CurrentCel.ColumnIndex;
                    if (tiColActual == IndiceColumna("PlanContable1") || tiColActual == IndiceColumna("PlanContable2"))
                    {
                        var liRowActual = _oGridCuentas._Grid.CurrentCell.RowIndex;
                        var row = _oGridCuentas._Grid.Rows[liRowActual];
                        BrowserCuentaPlanesAnaliticos(_btBrowPlan);
                    }
                }
            }
        }

        /// <summary>
        /// A change to the account or an amount can change which plans apply, so the image and
        /// distribution are rebuilt. A change to a plan code tells the lower grid which plan number
        /// and code to show.
        /// </summary>
        private void Evento_Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            if (sender == null)
                return;

            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == IndiceColumna("Cuenta") || e.ColumnIndex == IndiceColumna("_Debe") || e.ColumnIndex == IndiceColumna("_Haber"))
                {
                    ActualizarImagenPlanAnaliticoRowActual();
                    CargarDatosAnalitica(_oGridCuentas._Grid.CurrentRow);
                }
            }

            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == IndiceColumna("PlanContable1") || e.ColumnIndex == IndiceColumna("PlanContable2"))
                {
                    var esPlan2 = e.ColumnIndex == IndiceColumna("PlanContable2");
                    ActualizarImagenPlanAnaliticoRowActual();
                    gridSecundariasPredefinido1._PlanAnalitico = esPlan2 ? 2 : 1;
                    gridSecundariasPredefinido1._PlanContable = Convert.ToString(_oGridCuentas._Grid[e.ColumnIndex, e.RowIndex].Value);
                }
            }


        }

        /// <summary>
        /// Column positions are looked up by name, because the analytic columns appended in OnLoad
        /// shift the indices.
        /// </summary>
        private int IndiceColumna(string tcNombreColumna)
        {
            return _oGridCuentas._Grid.Columns.IndexOf(_oGridCuentas._Grid.Columns[tcNombreColumna]);
        }

        /// <summary>
        /// Loads the line's analytic data on first use and hands it to the lower grid. Plan 2 is
        /// selected only when the current cell is in PlanContable2. The lower grid is read-only
        /// when the form is read-only or when the selected plan has no code.
        /// </summary>
        private void CargarDatosAnalitica(DataGridViewRow row)
        {
            if (!TrabajaConPlanesAnaliticos)
                return;

            if (row != null)
            {
                var tlSecundariasPredefinidos = ((AsientoPredefinido.LineaAsientoPredefinido)row.DataBoundItem)._PlanesAnaliticos;
                if (!tlSecundariasPredefinidos.IsLoaded)
                { 
                    tlSecundariasPredefinidos._Load();
                }

                gridSecundariasPredefinido1._Negocio = tlSecundariasPredefinidos;
                var esPlan2 = _oGridCuentas._Grid.CurrentCell !=null && _oGridCuentas._Grid.CurrentCell.ColumnIndex == IndiceColumna("PlanContable2");
                gridSecundariasPredefinido1._PlanAnalitico = esPlan2 ? 2 : 1;
                gridSecundariasPredefinido1._PlanContable = esPlan2 ? tlSecundariasPredefinidos._CodigoPlan2 : tlSecundariasPredefinidos._CodigoPlan1;

                gridSecundariasPredefinido1._ReadOnly = _ReadOnly || !TrabajaConPlanesAnaliticos || string.IsNullOrWhiteSpace(gridSecundariasPredefinido1._PlanContable);
                
            }
        }

        /// <summary>
        /// Each row change shows the distribution of the row being entered.
        /// </summary>
        private void Evento_Grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (sender != null)
            {
                if (e.RowIndex >= 0)
                {
                    CargarDatosAnalitica(_oGridCuentas._Grid.Rows[e.RowIndex]);

                }
            }
        }

        /// <summary>
        /// Each of the six lambdas captures its grid, so the shared handlers know which grid raised
        /// the event. Every call attaches a new set of handlers.
        /// </summary>
        private void ActivarEventosControlTabulacionesDeCelda()
        {
            _oGridVariables._Grid.MouseDown += (object sender, MouseEventArgs e) => { _Grid_MouseDown(sender, e, _oGridVariables); };
            _oGridVariables._Grid.MouseUp += (object sender, MouseEventArgs e) => { _Grid_MouseUp(sender, e, _oGridVariables); };
            _oGridVariables._Grid.CellEnter += (object sender, DataGridViewCellEventArgs e) => { _Grid_CellEnter(sender, e, _oGridVariables); };
            _oGridCuentas._Grid.MouseDown += (object sender, MouseEventArgs e) => { _Grid_MouseDown(sender, e, _oGridCuentas); };
            _oGridCuentas._Grid.MouseUp += (object sender, MouseEventArgs e) => { _Grid_MouseUp(sender, e, _oGridCuentas); };
            _oGridCuentas._Grid.CellEnter += (object sender, DataGridViewCellEventArgs e) => { _Grid_CellEnter(sender, e, _oGridCuentas); };
        }

        private void DesactivarEventosControlTabulacionesDeCelda()
        {
            _oGridVariables._Grid.MouseDown -= (object sender, MouseEventArgs e) => { _Grid_MouseDown(sender, e, _oGridVariables); };
            _oGridVariables._Grid.MouseUp -= (object sender, MouseEventArgs e) => { _Grid_MouseUp(sender, e, _oGridVariables); };
            _oGridVariables._Grid.CellEnter -= (object sender, DataGridViewCellEventArgs e) => { _Grid_CellEnter(sender, e, _oGridVariables); };
            _oGridCuentas._Grid.MouseDown -= (object sender, MouseEventArgs e) => { _Grid_MouseDown(sender, e, _oGridCuentas); };
            _oGridCuentas._Grid.MouseUp -= (object sender, MouseEventArgs e) => { _Grid_MouseUp(sender, e, _oGridCuentas); };
            _oGridCuentas._Grid.CellEnter -= (object sender, DataGridViewCellEventArgs e) => { _Grid_CellEnter(sender, e, _oGridCuentas); };
        }

        /// <summary>
        /// State for cell tab-skipping: mouseClicked is true between a mouse press and release, and
        /// browserAfter is true from the account browser closing until the next cell is entered.
        /// </summary>
        private int currentCellCol = 0;
        private int currentCellRow = 0;
        private bool browserAfter=false;
        private bool mouseClicked = false;
        
        /// <summary>
        /// Records the cell the browser was opened from and clears the mouse flag before the
        /// browser takes focus.
        /// </summary>
        private void _BrowserCuentas__Click_Before(ref bool tlOk)
        {
            currentCellCol = _oGridCuentas._Grid.CurrentCell.ColumnIndex;
            currentCellRow = _oGridCuentas._Grid.CurrentCell.RowIndex;
            mouseClicked = false;
        }

        /// <summary>
        /// Switches to keystroke editing while the grid regains focus. The next CellEnter puts
        /// EditOnEnter back and opens the editor.
        /// </summary>
        private void _BrowserCuentas__Click_After(bool tlAceptar)
        {
            browserAfter = true;
            _oGridCuentas._Grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
        }

        private void _Grid_MouseUp(object sender, MouseEventArgs e, Mantegrid toOrigen)
        {
            mouseClicked = false;
        }

        private void _Grid_MouseDown(object sender, MouseEventArgs e, Mantegrid toOrigen)
        {
            mouseClicked = true;
        }

        /// <summary>
        /// Right after the browser, reopens the editor on the entered cell. Otherwise, when a
        /// _NoParar column is entered from the keyboard, sends Tab to move past it. On the last
        /// cell of the last row, the Tab has nowhere to go, so the cell is just deselected.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e, Mantegrid toOrigen)
        {

            if (browserAfter)
            {
                browserAfter = false;
                _oGridCuentas._Grid.EditMode = DataGridViewEditMode.EditOnEnter;
                _oGridCuentas._Grid.BeginEdit(true);
            }
            else if (!mouseClicked && ((ewDataGridViewTextBoxColumn)toOrigen._Grid.Columns[e.ColumnIndex])._NoParar)
            {
                SendKeys.Send("{TAB}");

                if (e.RowIndex + 1 == toOrigen._Grid.RowCount && e.ColumnIndex + 1 == toOrigen._Grid.ColumnCount)
                {
                    toOrigen._Grid[e.ColumnIndex, e.RowIndex].Selected = false;
                }

            }


        }

        /// <summary>
        /// Lógica para tratar el predefinido.
        /// </summary>
        private void TratarPredefinido()
        {

            // Shows the predefined code read-only at the top of the dialog.
            txtPredefinido._Codigo = _Negocio._Codigo;

            /* panelFactura */
            bool debeContenerInformacionDeFactura = _Negocio._DebeContenerInformacionDeFactura();
            var esFacturaNomina = _Negocio._EsFacturaNominas();
            // The invoice panel appears for invoice entries and for payroll entries. For payroll,
            // the invoice date and the previsions and payment options are enabled only in that
            // case.
            panelFactura.Visible = debeContenerInformacionDeFactura || esFacturaNomina;

            if (!debeContenerInformacionDeFactura)
            {
                txtFechaFactura.Enabled = esFacturaNomina;
                chkGenerarPrevisiones.Enabled = esFacturaNomina;
                chkContabilizarCobro.Enabled = esFacturaNomina;
            }

            lblSerieFactura.Visible = _trabajaConSeriesDeFactura;
            txtSerieFactura.Visible = _trabajaConSeriesDeFactura;
            if (_trabajaConSeriesDeFactura)
            {
                bool esFacturaCompra = _Negocio._EsFacturaCompra();
                // The series can be chosen only on invoice entries that are not purchase invoices.
                txtSerieFactura.Enabled = debeContenerInformacionDeFactura && !esFacturaCompra;
            }

            if (debeContenerInformacionDeFactura)
            {

                // Previsions are proposed and editable only when the generator can manage them and
                // no line is marked _IvaNoSujeto. Payment posting follows the same condition.
                Boolean generarPrevisiones = _Negocio.GestionDePrevisionesViable() && !_Negocio._LineasAsientoPredefinido.Any(l => l._IvaNoSujeto.Equals(true));
                chkGenerarPrevisiones.Checked = generarPrevisiones;
                chkGenerarPrevisiones.Enabled = generarPrevisiones; // Si es factura emitida no se puede renunciar a la generación de previsiones porque la generación de IVA tiene "devengo" y "cobro".
                chkContabilizarCobro.Enabled = generarPrevisiones;

            }
            else
            {
                chkGenerarPrevisiones.Enabled = _Negocio._EsFacturaNominas();
                chkContabilizarCobro.Enabled = _Negocio._EsFacturaNominas();
            }

            // Shows the prorrata options only when special prorrata is on. Their starting state
            // comes from the generator, and they are editable only on purchase invoices with
            // previsions checked.
            chkAplicarProrrata.Visible = _trabajaConProrrataEspecial;
            chkOpNoDeducible.Visible = _trabajaConProrrataEspecial;
            if (_trabajaConProrrataEspecial)
            {
                chkAplicarProrrata.Checked = _Negocio._AplicarProrrata;
                chkOpNoDeducible.Checked = _Negocio._OperacionNoDeducible;

                var prorrataHabilitada = ControlesDeProrrataHabilitados();
                chkAplicarProrrata.Enabled = prorrataHabilitada;
                chkOpNoDeducible.Enabled = prorrataHabilitada;

                // When editable, the handlers keep the two boxes mutually exclusive. When not
                // editable, both handlers are detached.
                if (prorrataHabilitada)
                {
                    chkAplicarProrrata.CheckedChanged += ChkAplicarProrrata_CheckedChanged;
                    chkOpNoDeducible.CheckedChanged += ChkOpNoDeducible_CheckedChanged;
                }
                else
                {
                    chkAplicarProrrata.CheckedChanged -= ChkAplicarProrrata_CheckedChanged;
                    chkOpNoDeducible.CheckedChanged -= ChkOpNoDeducible_CheckedChanged;
                }
            }
            /* panelFactura */

            /* Incidencias */
            string tcMensajeIncidencias;
            // The incidences label is filled only when the generator's validation fails.
            if (!_Negocio.ValidacionesCorrectas(out tcMensajeIncidencias))
            {
                lblIncidencias.Text = tcMensajeIncidencias;
            }
            /* Incidencias */

            TratarPredefinido_obtenerVariablesCuentas();

            EvaluarVisibilidadPaneles();
            // Detaching before attaching keeps a single subscription when _Negocio is assigned
            // more than once.
            _Negocio.PropertyChanged -= _Negocio_PropertyChanged;
            _Negocio.PropertyChanged += _Negocio_PropertyChanged;
        }

        /// <summary>
        /// With nothing missing and no analytic plans, shows only the accounts panel when
        /// _noFaltaNada is set, and hides the split otherwise. In every other case it collapses the
        /// accounts panel when no account needs input and analytics are off, and collapses the
        /// variables panel when no variable is missing. Example: only variables missing and
        /// analytics off gives the variables panel alone.
        /// </summary>
        private void EvaluarVisibilidadPaneles()
        {
            if (!_faltanVariables && !_faltanCuentas && !_faltanCuentasAsignacion && !TrabajaConPlanesAnaliticos)
            {
                if (_noFaltaNada)
                {
                    //exisiten cuentas informadas y ninguna variable
                    ewsplitcontainerGrids.Visible = true;
                    ewsplitcontainerGrids.Panel2Collapsed = true;
                }
                else
                {
                    ewsplitcontainerGrids.Visible = false;
                }
                    
            }
            else
            {
                if (!_faltanCuentas && !_faltanCuentasAsignacion && !VisibilidadDeCuentasObligatoria())
                {
                    ewsplitcontainerGrids.Panel1Collapsed = true;
                }

                if (!_faltanVariables)
                {
                    ewsplitcontainerGrids.Panel2Collapsed = true;
                }               
            }
        }

        /// <summary>
        /// True only for purchase invoices with Generar previsiones checked and special prorrata
        /// on.
        /// </summary>
        private bool ControlesDeProrrataHabilitados()
        {
            bool esFacturaCompra = _Negocio._EsFacturaCompra();
            return _trabajaConProrrataEspecial && esFacturaCompra && chkGenerarPrevisiones.Checked;
        }

        private bool VisibilidadDeCuentasObligatoria()
        {
            //En caso de trabajar con analitica completa debe de tener la plantilla en el grid para asignar las secundarias
            return TrabajaConPlanesAnaliticos;
        }

        /// <summary>
        /// Passes when neither prorrata option is checked. Otherwise the generator validates the
        /// entry date, where 0 means the date is valid, and any other result shows its message and
        /// blocks acceptance.
        /// </summary>
        private bool EjecutarControlDeFechaConProrrata()
        {
            if (!chkOpNoDeducible.Checked && !chkAplicarProrrata.Checked)
            {
                return true;
            }
            string tcMensajeProrrataFecha;
            var estadoProrrata = _Negocio.ValidarFechaProrrataAplicable(txtFecha.Value, out tcMensajeProrrataFecha);
            if (estadoProrrata == 0)
            {
                return true;
            }
            _MessageBox(tcMensajeProrrataFecha, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            return false;
        }

        /// <summary>
        /// Guards the mutual exclusion: unchecking the other box raises its CheckedChanged, which
        /// then returns at once instead of recursing.
        /// </summary>
        bool actualizandoOpcsProrrata = false;

        /// <summary>
        /// Checking Op. no deducible clears Aplicar prorrata. The mirror handler does the reverse,
        /// so at most one box stays checked.
        /// </summary>
        private void ChkOpNoDeducible_CheckedChanged(object sender, EventArgs e)
        {
            if (actualizandoOpcsProrrata)
                return;

            actualizandoOpcsProrrata = true;
            if (chkOpNoDeducible.Checked)
            {
                chkAplicarProrrata.Checked = false;
            }

            actualizandoOpcsProrrata = false;
        }

        private void ChkAplicarProrrata_CheckedChanged(object sender, EventArgs e)
        {
            if (actualizandoOpcsProrrata)
                return;

            actualizandoOpcsProrrata = true;
            if (chkAplicarProrrata.Checked)
            {
                chkOpNoDeducible.Checked = false;
            }

            actualizandoOpcsProrrata = false;

        }

        /// <summary>
        /// Shows any error the generator reports and then clears it. If clearing raises another
        /// notification, the blank-message check makes it show nothing.
        /// </summary>
        private void _Negocio_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "_Error_Message" && _Negocio != null && !String.IsNullOrWhiteSpace(_Negocio._Error_Message))
            {

                FUNCTIONS._MessageBox(_Negocio._Error_Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                _Negocio._Error_Message = "";
            }
        }

        /// <summary>
        /// Sets the account flags and chooses which lines the accounts grid binds. When accounts,
        /// counter-accounts or analytics need input, it binds all lines, or the lines missing
        /// accounts plus the _Secundaria or variable-amount lines. Otherwise it binds all lines
        /// when _noFaltaNada is set, else only the lines with Debe/Haber variables. _noFaltaNada is
        /// read here before EvaluarPredefinido recomputes it, so on the first assignment it still
        /// holds false.
        /// </summary>
        private void TratarPredefinido_obtenerVariablesCuentas()
        {

            if (_Negocio._ObtenerNombresDeVariablesColumnaCuenta().Count() > 0)
            {
                _faltanCuentas = true;
            }

            var variablesCuentaAsignacion = _Negocio._ObtenerNombresDeVariablesColumnaCuentaAsignacion();
            var lineasSinCuentaAsignacion = _Negocio.ObtenerLasCuentasAsignacionNoInformadas();

            if (variablesCuentaAsignacion.Count() > 0 || lineasSinCuentaAsignacion.Count > 0)
            {
                _faltanCuentasAsignacion = true;
            }

            if (_faltanCuentas || _faltanCuentasAsignacion || VisibilidadDeCuentasObligatoria())
            {

                _Negocio.UsarReemplazoMultipleParaTipoCuenta();

                if (TrabajaConPlanesAnaliticos)
                {
                    if (_lTodacuen)
                    {
                        _oGridCuentas._Grid.DataSource = _Negocio._LineasAsientoPredefinido;
                    }
                    else
                    {
                        var lineasConTipoCuenta = _Negocio.ObtenerLasLineasConTipoCuentasNoInformadas();
                        // Except drops lines already in the missing-account list, so a line that
                        // both lacks an account and carries analytics is listed only once.
                        var lineasImputablesAPlanAnalitico = _Negocio._LineasAsientoPredefinido.Except(lineasConTipoCuenta).Where(l => l._Secundaria).ToList();
                        lineasConTipoCuenta.AddRange(lineasImputablesAPlanAnalitico);
                        // Sorts by _Codigo, then _Asiento, then _Orden, so appended lines fall
                        // back into template order. For example, entry 1 order 3 comes before
                        // entry 2 order 1.
                        var reorderedList = lineasConTipoCuenta.OrderBy(l => l._Codigo)
                                                               .ThenBy(l => l._Asiento)
                                                               .ThenBy(l => l._Orden)
                                                               .ToList();
                        _oGridCuentas._Grid.DataSource = reorderedList;
                    }
                }
                else
                {
                    var lineasConTipoCuenta = _Negocio.ObtenerLasLineasConTipoCuentasNoInformadas();
                    
                    if (_faltanCuentas || VisibilidadDeCuentasObligatoria())
                    {
                        var lineasConTipoMoneda = _Negocio._LineasAsientoPredefinido.Except(lineasConTipoCuenta).Where(l => l._ObtenerVariablesPropiedadesDebeHaber().Count() > 0).ToList();
                        lineasConTipoCuenta.AddRange(lineasConTipoMoneda);
                    }
                    var reorderedList = lineasConTipoCuenta.OrderBy(l => l._Codigo)
                                                .ThenBy(l => l._Asiento)
                                                .ThenBy(l => l._Orden)
                                                .ToList();
                    _oGridCuentas._Grid.DataSource = reorderedList;
                }

            }
            else
            {
                if (_noFaltaNada)
                {
                    _oGridCuentas._Grid.DataSource = _Negocio._LineasAsientoPredefinido;
                }
                else
                {
                    var lineasConTipoCuenta = _Negocio._LineasAsientoPredefinido.Where(l => l._ObtenerVariablesPropiedadesDebeHaber().Count() > 0).ToList();
                    var reorderedList = lineasConTipoCuenta.OrderBy(l => l._Codigo)
                                           .ThenBy(l => l._Asiento)
                                           .ThenBy(l => l._Orden)
                                           .ToList();
                    _oGridCuentas._Grid.DataSource = reorderedList;
                }
                
            }

            // When nothing is missing, account and amount columns are shown with the amounts
            // read-only, as a preview. Otherwise each account column appears only when its kind of
            // account needs input, or when analytics are on.
            if (_noFaltaNada)
            {
                _oGridCuentas._Grid.Columns["Cuenta"].Visible = true;
                _oGridCuentas._Grid.Columns["Nombre"].Visible = true;
                _oGridCuentas._Grid.Columns["_Debe"].Visible = true;
                _oGridCuentas._Grid.Columns["_Debe"].ReadOnly = true;
                _oGridCuentas._Grid.Columns["_Haber"].Visible = true;
                _oGridCuentas._Grid.Columns["_Haber"].ReadOnly = true;
            }
            else
            {
                _oGridCuentas._Grid.Columns["Cuenta"].Visible = _faltanCuentas || TrabajaConPlanesAnaliticos;
                _oGridCuentas._Grid.Columns["Nombre"].Visible = _faltanCuentas || TrabajaConPlanesAnaliticos;
                _oGridCuentas._Grid.Columns["CtaAsig"].Visible = _faltanCuentasAsignacion;
                _oGridCuentas._Grid.Columns["NombreCta"].Visible = _faltanCuentasAsignacion && !_faltanCuentas;
            }

            // Lowers the splitter to give the accounts panel more room: 180 pixels with analytics
            // and 100 otherwise. From the designer's 489, that gives 669 or 589.
            if ((_faltanCuentas && _faltanCuentasAsignacion) || VisibilidadDeCuentasObligatoria())
            {
                int incrementoAltoGridPara2Campos = 0;
                if (TrabajaConPlanesAnaliticos)
                {
                    incrementoAltoGridPara2Campos += 180;
                }else
                {
                    incrementoAltoGridPara2Campos += 100;
                }
                ewsplitcontainerGrids.SplitterDistance += incrementoAltoGridPara2Campos;
            }

            // Variables are read after the grid setup. The variables grid is bound and
            // _faltanVariables set only when at least one variable exists.
            _listaDeVariables = _Negocio._ObtenerVariablesDeTipoVariable();
            _listaDeVariablesDebeHaber = _Negocio._ObtenerVariablesColumnaDebeHaber();

            if (_listaDeVariables.Count() > 0)
            {
                _oGridVariables._Grid.DataSource = _listaDeVariables;
                _faltanVariables = true;
            }
        }

        private void EvaluarPredefinido()
        {
            //Evaluamos si faltan variables, importantisimo para calcular la altura del formulario y no para la forma completa de redimensionar el formulario
            //Porque al tardar su tiempo el formulario no se redimensiona correctamente.
            //Importante que antes de todo tipo de evaluación siempre se haya asignado  _Negocio = loNego

            if (_Negocio != null)
            {
                // Unlike the account flags, this flag is recomputed and can go back to false.
                _faltanVariables = _Negocio._ObtenerNombresDeVariablesDeTipoVariable().Count() > 0;

                if (_Negocio._ObtenerNombresDeVariablesColumnaCuenta().Count() > 0)
                {
                    _faltanCuentas = true;
                }
                var variablesCuentaAsignacion = _Negocio._ObtenerNombresDeVariablesColumnaCuentaAsignacion();
                var lineasSinCuentaAsignacion = _Negocio.ObtenerLasCuentasAsignacionNoInformadas();

                if (variablesCuentaAsignacion.Count() > 0 || lineasSinCuentaAsignacion.Count > 0)
                {
                    _faltanCuentasAsignacion = true;
                }
                // _noFaltaNada is true only when no variable, account or counter-account is
                // missing and analytics are off. In that case the grid shows every line read-only
                // as a preview.
                _noFaltaNada = !_faltanVariables && !_faltanCuentas && !_faltanCuentasAsignacion && !TrabajaConPlanesAnaliticos;

                if (_noFaltaNada)
                {
                    _oGridCuentas._Grid.Columns["Cuenta"].Visible = true;
                    _oGridCuentas._Grid.Columns["Nombre"].Visible = true;
                    _oGridCuentas._Grid.Columns["_Debe"].Visible = true;
                    _oGridCuentas._Grid.Columns["_Debe"].ReadOnly = true;
                    _oGridCuentas._Grid.Columns["_Haber"].Visible = true;
                    _oGridCuentas._Grid.Columns["_Haber"].ReadOnly = true;
                    _oGridCuentas._Grid.DataSource = _Negocio._LineasAsientoPredefinido;
                }
            }
            EvaluarVisibilidadPaneles();
        }

        /// <summary>
        /// Checks, in order, variables, accounts, counter-accounts, invoice numbers, analytic
        /// amounts and the prorrata date. The first failure shows a warning and sets DialogResult
        /// to None so the dialog stays open. Example: three variables with two filled leaves one
        /// missing and stops at the first check.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            //Comprobamos variables
            int liTotalVariables = _listaDeVariables != null ? _listaDeVariables.Count() : 0;
            int liTotalVariablesAInformar = _listaDeVariables.Where(loVariable => !String.IsNullOrWhiteSpace(loVariable._Valor)).Count();
            if (liTotalVariables - liTotalVariablesAInformar > 0)
            {
                _MessageBox("Faltan variables por informar.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
                return;
            }

            //Comprobamos cuentas
            if (_Negocio.ObtenerLasCuentasNoInformadas().Count() > 0)
            {
                _MessageBox("Faltan cuentas por informar.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
                return;
            }

            if (_Negocio.ObtenerLasCuentasAsignacionNoInformadas().Count() > 0)
            {
                _MessageBox("Faltan contrapartidas por informar.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
                return;
            }

            // The invoice check applies only when the generator needs an invoice from the user and
            // some invoice-type variable is still blank.
            if (_Negocio.NecesitoQueElUsuarioMeInformeLaFactura() && FaltanFacturasPorInformar())
            {
                _MessageBox("No se ha informado el número de factura.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
                return;
            }
            if (!_Negocio.ImportesDeAnaliticaCorrectos())
            {
                _MessageBox("La información analítica no es correcta.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
                DialogResult = DialogResult.None;
                return;
            }
            // Variables are pushed to the generator before the form values, and DialogResult
            // becomes OK only after both steps.
            if (EjecutarControlDeFechaConProrrata())
            {
                SustituirVariables();
                AsignarDatosFormulario();

                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.None;
            }

        }

        /// <summary>
        /// True when any invoice variable, sales or purchase, is still blank.
        /// </summary>
        private bool FaltanFacturasPorInformar()
        {
            return _listaDeVariables.Any(variable => EsFacuraSinInformar(variable));
        }

        /// <summary>
        /// A variable counts as missing only when its value is blank and its type is FacturaVenta
        /// or FacturaCompra.
        /// </summary>
        public bool EsFacuraSinInformar(IAsientoPredefinidoVarible variable)
        {
            bool tlVariables_Sin_Informar = string.IsNullOrWhiteSpace(variable._Valor);
            bool tlEs_Variable_De_Factura = variable.TipoDeVariable() == eAsientoPredefinidoTipoVariable.FacturaVenta || variable.TipoDeVariable() == eAsientoPredefinidoTipoVariable.FacturaCompra;
            return tlVariables_Sin_Informar && tlEs_Variable_De_Factura;
        }

        /// <summary>
        /// The entry date is always copied. Invoice date, series, previsions and prorrata are
        /// copied only when the invoice panel is visible, and prorrata flags are forced to false
        /// when the options do not apply on the entry date.
        /// </summary>
        private void AsignarDatosFormulario()
        {
            _Negocio._Fecha = txtFecha.Value;
            if (!panelFactura.Visible)
                return;


            _Negocio._GenerarPrevisiones = chkGenerarPrevisiones.Checked;
            _Negocio._ContabilizarCobro = chkContabilizarCobro.Checked;

            var esFacturaNominas = _Negocio._EsFacturaNominas();

            if (_Negocio._DebeContenerInformacionDeFactura() || esFacturaNominas)
            {
                _Negocio._FechaFactura = txtFechaFactura.Value;
            }

            if (_trabajaConSeriesDeFactura)
            {
                _Negocio._SerieFactura = txtSerieFactura._Codigo;
            }

            if (_Negocio._OpcionesDeProrrataOperativas(_Negocio._Fecha))
            {
                _Negocio._AplicarProrrata = chkAplicarProrrata.Checked;
                _Negocio._OperacionNoDeducible = chkOpNoDeducible.Checked;
            }
            else
            {
                _Negocio._AplicarProrrata = false;
                _Negocio._OperacionNoDeducible = false;
            }
        }

        /// <summary>
        /// Sends every non-blank variable to the generator in one call, keyed by _Clave. Blank
        /// variables are skipped, and two variables with the same _Clave would make Dictionary.Add
        /// throw.
        /// </summary>
        private void SustituirVariables()
        {
            Dictionary<string, string> lVariablesNombreValor = new Dictionary<string, string>();
            foreach (IAsientoPredefinidoVarible loVariable in _listaDeVariables)
            {
                string variable = loVariable._Clave;
                string valor = loVariable._Valor;
                if (!String.IsNullOrWhiteSpace(valor))
                {
                    lVariablesNombreValor.Add(variable, valor);
                }
            }
            _Negocio._EstablecerVariables(lVariablesNombreValor);
        }

        /// <summary>
        /// Substitutes one variable into the amounts, even with a blank value. It then reloads the
        /// current row's distribution, because automatic analytic splits depend on the amounts.
        /// </summary>
        private void SustituirVariableDebeHaber(IAsientoPredefinidoVarible variable)
        {
            if (variable == null)
                return;

            Dictionary<string, string> lVariablesNombreValor = new Dictionary<string, string>();
            lVariablesNombreValor.Add(variable._Clave, variable._Valor);

            _Negocio._EstablecerVariablesDebeHaber(lVariablesNombreValor);

            DataGridViewRow row = _oGridCuentas._Grid.CurrentRow;
            if (row != null)
            {
                CargarDatosAnalitica(row);
            }
        }

        /// <summary>
        /// The first call stores a generator rebuilt from the current code and a copy of the
        /// variable list. Later calls assign a new generator from that code through _Negocio, which
        /// runs the whole setup again, and restore the stored list.
        /// </summary>
        private void GestionRellamadasNegocio()
        {
            if (_negocioClon == null)
            {
                _negocioClon = new AsientosPredefinidosGenerador(_Negocio._Codigo);
                _listaDeVariablesClon = _listaDeVariables.ToList().AsEnumerable();
            }
            else
            {
                _Negocio = new AsientosPredefinidosGenerador(_negocioClon._Codigo);
                _listaDeVariables = _listaDeVariablesClon.ToList().AsEnumerable();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Focus goes to the first account cell when accounts are missing, otherwise to the
            // first Valor cell when variables are missing, and the editor opens straight away.
            if (_faltanCuentas)
            {
                _oGridCuentas._Grid.CurrentCell = _oGridCuentas._Grid[0, 0];
                _oGridCuentas._Grid.BeginEdit(true);
            }
            else if (_faltanVariables)
            {
                _oGridVariables._Grid.CurrentCell = _oGridVariables._Grid[1, 0];
                _oGridVariables._Grid.BeginEdit(true);
            }
            BloquearCeldas();
            
            // Attached only here, after TratarPredefinido has set the checkbox in code, so that
            // setup does not trigger the prorrata warning.
            chkGenerarPrevisiones.CheckedChanged += ChkGenerarPrevisiones_CheckedChanged;

            txtPredefinido._ReadOnly = true;
        }

        /// <summary>
        /// Updates the prorrata options first. Unchecking previsions then clears and disables
        /// payment posting and, with prorrata active and previsions viable, warns that the template
        /// will be used as is. Checking re-enables payment posting.
        /// </summary>
        private void ChkGenerarPrevisiones_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            EstablecerControlesDeProrrataActivos();

            // Aviso de que si cambian a no generar previsión el asiento se generará como la plantilla así que no se aplicará prorrata
            if (!chkGenerarPrevisiones.Checked)
            {
                chkContabilizarCobro.Checked = false;
                chkContabilizarCobro.Enabled = false;

                if (_trabajaConProrrata && _Negocio.GestionDePrevisionesViable())
                    _MessageBox(MENSAJE_NO_APLICACION_PRORRATA, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
            else
            {
                if (!chkContabilizarCobro.Enabled)
                    chkContabilizarCobro.Enabled = true;
            }
        }

        /// <summary>
        /// When the prorrata options stop applying, both boxes are unchecked as well as disabled,
        /// so a hidden choice cannot reach AsignarDatosFormulario.
        /// </summary>
        private void EstablecerControlesDeProrrataActivos()
        {
            if (_trabajaConProrrataEspecial)
            {
                var prorrataHabilitada = ControlesDeProrrataHabilitados();

                if (!prorrataHabilitada)
                {
                    chkOpNoDeducible.Checked = false;
                    chkAplicarProrrata.Checked = false;
                }

                chkOpNoDeducible.Enabled = prorrataHabilitada;
                chkAplicarProrrata.Enabled = prorrataHabilitada;
            }
            else
            {
                chkOpNoDeducible.Visible = false;
                chkAplicarProrrata.Visible = false;
            }
        }

        /// <summary>
        /// Makes the account cell read-only on every line that already has its account, leaving
        /// editable only the lines the generator reports as still needing one.
        /// </summary>
        private void BloquearCeldas()
        {

            var gridLCuentas = _oGridCuentas._Grid;

            var cuentaColIndex = gridLCuentas.Columns.IndexOf(gridLCuentas.Columns["Cuenta"]);
            var ctaAsigIndex = gridLCuentas.Columns.IndexOf(gridLCuentas.Columns["CtaAsig"]);

            foreach (DataGridViewRow row in gridLCuentas.Rows)
            {

                if (row.DataBoundItem is AsientoPredefinido.LineaAsientoPredefinido)
                {
                    var lineaActual = row.DataBoundItem as AsientoPredefinido.LineaAsientoPredefinido;
                    gridLCuentas[cuentaColIndex, row.Index].ReadOnly = !lineaActual._FaltaInformarCuenta();
                }
            }
        }

        #endregion

        #region DISEÑADOR

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components, then lets the base form release its controls.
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
        /// Lays out a five-row table: description and date, invoice data, incidences, the split
        /// with accounts and variables grids filling the spare height, and the analytic detail
        /// grid, plus the inherited accept, cancel and exit buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosPredefinidosSolicitarTodo));
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this.panelDescripcion = new brinoria.objetos.ewpanel();
            this.lblFecha = new brinoria.objetos.ewlabel();
            this.txtFecha = new brinoria.objetos.ewdate();
            this.txtPredefinido = new brinoria.txtbox.UserControls.txtAsientoPredefinido();
            this.lblDescripcion = new brinoria.objetos.ewlabel();
            this.TituloInformación = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewsplitcontainerGrids = new brinoria.objetos.ewsplitcontainer();
            this.tablaGridCuentas = new brinoria.objetos.ewtablelayoutpanel();
            this.tituloCuentas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oGridCuentas = new brinoria.objetos.UserControls.Mantegrid();
            this.tablaGridVariables = new brinoria.objetos.ewtablelayoutpanel();
            this.tituloVariables = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oGridVariables = new brinoria.objetos.UserControls.Mantegrid();
            this.panelIncidencias = new brinoria.objetos.ewpanel();
            this.lblIncidencias = new brinoria.objetos.ewlabel();
            this.tituloIncidencias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelFactura = new brinoria.objetos.ewpanel();
            this.txtSerieFactura = new brinoria.txtbox.UserControls.txtSerie();
            this.btInfo = new brinoria.botones.UserControls.btInfo();
            this.lblSerieFactura = new brinoria.objetos.ewlabel();
            this.chkContabilizarCobro = new brinoria.objetos.ewcheckbox();
            this.chkOpNoDeducible = new brinoria.objetos.ewcheckbox();
            this.chkAplicarProrrata = new brinoria.objetos.ewcheckbox();
            this.chkGenerarPrevisiones = new brinoria.objetos.ewcheckbox();
            this.lblFechaFactura = new brinoria.objetos.ewlabel();
            this.txtFechaFactura = new brinoria.objetos.ewdate();
            this.ewPanelTituloFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tablaGridSecundarias = new brinoria.objetos.ewtablelayoutpanel();
            this.tituloSecundarias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.gridSecundariasPredefinido1 = new brinoria.contabilidad.UserControls.gridSecundariasPredefinido();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oTablePpal.SuspendLayout();
            this.panelDescripcion.SuspendLayout();
            this.TituloInformación.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainerGrids)).BeginInit();
            this.ewsplitcontainerGrids.Panel1.SuspendLayout();
            this.ewsplitcontainerGrids.Panel2.SuspendLayout();
            this.ewsplitcontainerGrids.SuspendLayout();
            this.tablaGridCuentas.SuspendLayout();
            this.tituloCuentas.SuspendLayout();
            this.tablaGridVariables.SuspendLayout();
            this.tituloVariables.SuspendLayout();
            this.panelIncidencias.SuspendLayout();
            this.tituloIncidencias.SuspendLayout();
            this.panelFactura.SuspendLayout();
            this.ewPanelTituloFactura.SuspendLayout();
            this.tablaGridSecundarias.SuspendLayout();
            this.tituloSecundarias.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(879, 664);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(900, 664);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(754, 664);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // _oTablePpal
            // 
            this._oTablePpal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this.panelDescripcion, 0, 0);
            this._oTablePpal.Controls.Add(this.ewsplitcontainerGrids, 0, 3);
            this._oTablePpal.Controls.Add(this.panelIncidencias, 0, 2);
            this._oTablePpal.Controls.Add(this.panelFactura, 0, 1);
            this._oTablePpal.Controls.Add(this.tablaGridSecundarias, 0, 4);
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(12, 12);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 5;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.Size = new System.Drawing.Size(987, 641);
            this._oTablePpal.TabIndex = 7;
            // 
            // panelDescripcion
            // 
            this.panelDescripcion.AutoSize = true;
            this.panelDescripcion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDescripcion.Controls.Add(this.lblFecha);
            this.panelDescripcion.Controls.Add(this.txtFecha);
            this.panelDescripcion.Controls.Add(this.txtPredefinido);
            this.panelDescripcion.Controls.Add(this.lblDescripcion);
            this.panelDescripcion.Controls.Add(this.TituloInformación);
            this.panelDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelDescripcion.Location = new System.Drawing.Point(3, 3);
            this.panelDescripcion.Name = "panelDescripcion";
            this.panelDescripcion.Size = new System.Drawing.Size(981, 116);
            this.panelDescripcion.TabIndex = 9;
            // 
            // lblFecha
            // 
            this.lblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFecha.Location = new System.Drawing.Point(3, 59);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(44, 17);
            this.lblFecha.TabIndex = 16;
            this.lblFecha.Text = "Fecha:";
            // 
            // txtFecha
            // 
            this.txtFecha._ErrorValidation = false;
            this.txtFecha._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFecha._Intervalo_Ejercicio = false;
            this.txtFecha.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecha.Location = new System.Drawing.Point(98, 58);
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Size = new System.Drawing.Size(123, 22);
            this.txtFecha.TabIndex = 17;
            // 
            // txtPredefinido
            // 
            this.txtPredefinido._Alto_Despleg_Combo = 106;
            this.txtPredefinido._Ancho_Despleg_Combo = 197;
            this.txtPredefinido._AnchoCombo = 0;
            this.txtPredefinido._Autoload_Mante_FirstValue = false;
            this.txtPredefinido._CaracterAncho = ' ';
            this.txtPredefinido._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPredefinido._CrearManteSiCodigoNoExiste = true;
            this.txtPredefinido._DescripcionError = "";
            this.txtPredefinido._DescripcionOpcional = null;
            this.txtPredefinido._EditMode = false;
            this.txtPredefinido._EsOpcionalConfigUser = false;
            this.txtPredefinido._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPredefinido._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPredefinido._ListaTodosCodigos")));
            this.txtPredefinido._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPredefinido._Mostrar_Mensaje = true;
            this.txtPredefinido._PermitirConfigUser = true;
            this.txtPredefinido._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPredefinido._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPredefinido._UsuarioPermiteConfigUser = false;
            this.txtPredefinido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPredefinido.Location = new System.Drawing.Point(6, 89);
            this.txtPredefinido.Margin = new System.Windows.Forms.Padding(2);
            this.txtPredefinido.Name = "txtPredefinido";
            this.txtPredefinido.Size = new System.Drawing.Size(630, 25);
            this.txtPredefinido.TabIndex = 2;
            this.txtPredefinido.TabStop = false;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcion.Location = new System.Drawing.Point(3, 29);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(420, 17);
            this.lblDescripcion.TabIndex = 1;
            this.lblDescripcion.Text = "Introduzca la información variable que utilizará  el asiento predefinido.";
            // 
            // TituloInformación
            // 
            this.TituloInformación._Panel.AutoSize = true;
            this.TituloInformación._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.TituloInformación._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloInformación._Panel.Name = "_Panel";
            this.TituloInformación._Panel.Size = new System.Drawing.Size(0, 0);
            this.TituloInformación._Panel.TabIndex = 1;
            this.TituloInformación._Titulo = "Descripción";
            this.TituloInformación.AllowDrop = true;
            this.TituloInformación.BackColor = System.Drawing.SystemColors.Control;
            this.TituloInformación.Dock = System.Windows.Forms.DockStyle.Top;
            this.TituloInformación.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloInformación.Location = new System.Drawing.Point(0, 0);
            this.TituloInformación.Margin = new System.Windows.Forms.Padding(0);
            this.TituloInformación.Name = "TituloInformación";
            this.TituloInformación.Size = new System.Drawing.Size(981, 22);
            this.TituloInformación.TabIndex = 0;
            // 
            // ewsplitcontainerGrids
            // 
            this.ewsplitcontainerGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitcontainerGrids.IsSplitterFixed = true;
            this.ewsplitcontainerGrids.Location = new System.Drawing.Point(3, 284);
            this.ewsplitcontainerGrids.Name = "ewsplitcontainerGrids";
            this.ewsplitcontainerGrids.Panel1.Controls.Add(this.tablaGridCuentas);
            this.ewsplitcontainerGrids.Panel1MinSize = 0;
            this.ewsplitcontainerGrids.Panel2.Controls.Add(this.tablaGridVariables);
            this.ewsplitcontainerGrids.Panel2MinSize = 0;
            this.ewsplitcontainerGrids.Size = new System.Drawing.Size(981, 188);
            this.ewsplitcontainerGrids.SplitterDistance = 489;
            this.ewsplitcontainerGrids.SplitterWidth = 1;
            this.ewsplitcontainerGrids.TabIndex = 8;
            this.ewsplitcontainerGrids.TabStop = false;
            // 
            // tablaGridCuentas
            // 
            this.tablaGridCuentas.ColumnCount = 1;
            this.tablaGridCuentas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablaGridCuentas.Controls.Add(this.tituloCuentas, 0, 0);
            this.tablaGridCuentas.Controls.Add(this._oGridCuentas, 0, 1);
            this.tablaGridCuentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablaGridCuentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tablaGridCuentas.Location = new System.Drawing.Point(0, 0);
            this.tablaGridCuentas.Name = "tablaGridCuentas";
            this.tablaGridCuentas.RowCount = 2;
            this.tablaGridCuentas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tablaGridCuentas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablaGridCuentas.Size = new System.Drawing.Size(489, 188);
            this.tablaGridCuentas.TabIndex = 13;
            // 
            // tituloCuentas
            // 
            this.tituloCuentas._Panel.AllowDrop = true;
            this.tituloCuentas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloCuentas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloCuentas._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloCuentas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.tituloCuentas._Panel.Name = "_Panel";
            this.tituloCuentas._Panel.Size = new System.Drawing.Size(489, 22);
            this.tituloCuentas._Panel.TabIndex = 1;
            this.tituloCuentas._Titulo = "Asiento";
            this.tituloCuentas.AllowDrop = true;
            this.tituloCuentas.BackColor = System.Drawing.SystemColors.Control;
            this.tituloCuentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloCuentas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloCuentas.Location = new System.Drawing.Point(0, 0);
            this.tituloCuentas.Margin = new System.Windows.Forms.Padding(0);
            this.tituloCuentas.MaximumSize = new System.Drawing.Size(0, 22);
            this.tituloCuentas.Name = "tituloCuentas";
            this.tituloCuentas.Size = new System.Drawing.Size(489, 22);
            this.tituloCuentas.TabIndex = 0;
            // 
            // _oGridCuentas
            // 
            this._oGridCuentas._Anadir_Location = new System.Drawing.Point(0, 0);
            this._oGridCuentas._Anadir_Text = "Añadir";
            this._oGridCuentas._Anadir_Tooltip = "";
            this._oGridCuentas._Borrar_Location = new System.Drawing.Point(82, 221);
            this._oGridCuentas._Borrar_Text = "Borrar";
            this._oGridCuentas._Borrar_Tooltip = "";
            this._oGridCuentas._CurrentCel = null;
            this._oGridCuentas._Insertar_Text = "Insertar";
            this._oGridCuentas._Insertar_Tooltip = "";
            this._oGridCuentas._InsertarConIntro = false;
            this._oGridCuentas._ManteTRel = null;
            this._oGridCuentas._MostrarBrowMante = false;
            this._oGridCuentas._PrintTitle = null;
            this._oGridCuentas._ReadOnly = false;
            this._oGridCuentas._RecuadroVisible = false;
            this._oGridCuentas._Tactil = false;
            this._oGridCuentas._Texto_Borrar_Registro = "";
            this._oGridCuentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oGridCuentas.Location = new System.Drawing.Point(3, 25);
            this._oGridCuentas.Name = "_oGridCuentas";
            this._oGridCuentas.Size = new System.Drawing.Size(483, 160);
            this._oGridCuentas.TabIndex = 1;
            // 
            // tablaGridVariables
            // 
            this.tablaGridVariables.ColumnCount = 1;
            this.tablaGridVariables.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablaGridVariables.Controls.Add(this.tituloVariables, 0, 0);
            this.tablaGridVariables.Controls.Add(this._oGridVariables, 0, 1);
            this.tablaGridVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablaGridVariables.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tablaGridVariables.Location = new System.Drawing.Point(0, 0);
            this.tablaGridVariables.Name = "tablaGridVariables";
            this.tablaGridVariables.RowCount = 2;
            this.tablaGridVariables.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tablaGridVariables.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablaGridVariables.Size = new System.Drawing.Size(491, 188);
            this.tablaGridVariables.TabIndex = 14;
            // 
            // tituloVariables
            // 
            this.tituloVariables._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloVariables._Panel.Name = "_Panel";
            this.tituloVariables._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloVariables._Panel.TabIndex = 1;
            this.tituloVariables._Titulo = "Variables";
            this.tituloVariables.AllowDrop = true;
            this.tituloVariables.BackColor = System.Drawing.SystemColors.Control;
            this.tituloVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloVariables.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloVariables.Location = new System.Drawing.Point(0, 0);
            this.tituloVariables.Margin = new System.Windows.Forms.Padding(0);
            this.tituloVariables.MaximumSize = new System.Drawing.Size(0, 22);
            this.tituloVariables.Name = "tituloVariables";
            this.tituloVariables.Size = new System.Drawing.Size(491, 22);
            this.tituloVariables.TabIndex = 0;
            // 
            // _oGridVariables
            // 
            this._oGridVariables._Anadir_Location = new System.Drawing.Point(0, 0);
            this._oGridVariables._Anadir_Text = "Añadir";
            this._oGridVariables._Anadir_Tooltip = "";
            this._oGridVariables._Anadir_Visible = false;
            this._oGridVariables._Borrar_Location = new System.Drawing.Point(82, 221);
            this._oGridVariables._Borrar_Text = "Borrar";
            this._oGridVariables._Borrar_Tooltip = "";
            this._oGridVariables._Borrar_Visible = false;
            this._oGridVariables._CurrentCel = null;
            this._oGridVariables._Insertar_Text = "Insertar";
            this._oGridVariables._Insertar_Tooltip = "";
            this._oGridVariables._InsertarConIntro = false;
            this._oGridVariables._ManteTRel = null;
            this._oGridVariables._MostrarBrowMante = false;
            this._oGridVariables._PrintTitle = null;
            this._oGridVariables._ReadOnly = false;
            this._oGridVariables._RecuadroVisible = false;
            this._oGridVariables._Tactil = false;
            this._oGridVariables._Texto_Borrar_Registro = "";
            this._oGridVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oGridVariables.Location = new System.Drawing.Point(3, 25);
            this._oGridVariables.Name = "_oGridVariables";
            this._oGridVariables.Size = new System.Drawing.Size(485, 160);
            this._oGridVariables.TabIndex = 1;
            // 
            // panelIncidencias
            // 
            this.panelIncidencias.AutoSize = true;
            this.panelIncidencias.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelIncidencias.Controls.Add(this.lblIncidencias);
            this.panelIncidencias.Controls.Add(this.tituloIncidencias);
            this.panelIncidencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelIncidencias.Location = new System.Drawing.Point(3, 224);
            this.panelIncidencias.Name = "panelIncidencias";
            this.panelIncidencias.Size = new System.Drawing.Size(981, 54);
            this.panelIncidencias.TabIndex = 10;
            // 
            // lblIncidencias
            // 
            this.lblIncidencias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblIncidencias.AutoSize = true;
            this.lblIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblIncidencias.Location = new System.Drawing.Point(3, 29);
            this.lblIncidencias.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
            this.lblIncidencias.Name = "lblIncidencias";
            this.lblIncidencias.Size = new System.Drawing.Size(250, 17);
            this.lblIncidencias.TabIndex = 1;
            this.lblIncidencias.Text = "texto relativo a las incidéncias detectadas";
            // 
            // tituloIncidencias
            // 
            this.tituloIncidencias._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloIncidencias._Panel.Name = "_Panel";
            this.tituloIncidencias._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloIncidencias._Panel.TabIndex = 1;
            this.tituloIncidencias._Titulo = "Incidéncias detectadas";
            this.tituloIncidencias.AllowDrop = true;
            this.tituloIncidencias.BackColor = System.Drawing.SystemColors.Control;
            this.tituloIncidencias.Dock = System.Windows.Forms.DockStyle.Top;
            this.tituloIncidencias.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloIncidencias.Location = new System.Drawing.Point(0, 0);
            this.tituloIncidencias.Margin = new System.Windows.Forms.Padding(0);
            this.tituloIncidencias.Name = "tituloIncidencias";
            this.tituloIncidencias.Size = new System.Drawing.Size(981, 22);
            this.tituloIncidencias.TabIndex = 0;
            // 
            // panelFactura
            // 
            this.panelFactura.Controls.Add(this.txtSerieFactura);
            this.panelFactura.Controls.Add(this.btInfo);
            this.panelFactura.Controls.Add(this.lblSerieFactura);
            this.panelFactura.Controls.Add(this.chkContabilizarCobro);
            this.panelFactura.Controls.Add(this.chkOpNoDeducible);
            this.panelFactura.Controls.Add(this.chkAplicarProrrata);
            this.panelFactura.Controls.Add(this.chkGenerarPrevisiones);
            this.panelFactura.Controls.Add(this.lblFechaFactura);
            this.panelFactura.Controls.Add(this.txtFechaFactura);
            this.panelFactura.Controls.Add(this.ewPanelTituloFactura);
            this.panelFactura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelFactura.Location = new System.Drawing.Point(3, 125);
            this.panelFactura.Name = "panelFactura";
            this.panelFactura.Size = new System.Drawing.Size(981, 93);
            this.panelFactura.TabIndex = 4;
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
            this.txtSerieFactura._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtSerieFactura._UsuarioPermiteConfigUser = false;
            this.txtSerieFactura._Valor_Vacio = true;
            this.txtSerieFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieFactura.LiteralValorVacio = "       SIN SERIE";
            this.txtSerieFactura.Location = new System.Drawing.Point(98, 62);
            this.txtSerieFactura.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieFactura.Name = "txtSerieFactura";
            this.txtSerieFactura.Size = new System.Drawing.Size(43, 25);
            this.txtSerieFactura.TabIndex = 15;
            // 
            // btInfo
            // 
            this.btInfo._UrlMasInformacion = null;
            this.btInfo._UrlWeb = null;
            this.btInfo.Location = new System.Drawing.Point(567, 58);
            this.btInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(27, 27);
            this.btInfo.TabIndex = 67;
            // 
            // lblSerieFactura
            // 
            this.lblSerieFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSerieFactura.AutoSize = true;
            this.lblSerieFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSerieFactura.Location = new System.Drawing.Point(3, 64);
            this.lblSerieFactura.Name = "lblSerieFactura";
            this.lblSerieFactura.Size = new System.Drawing.Size(84, 17);
            this.lblSerieFactura.TabIndex = 14;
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
            this.chkContabilizarCobro.Location = new System.Drawing.Point(425, 34);
            this.chkContabilizarCobro.Name = "chkContabilizarCobro";
            this.chkContabilizarCobro.Size = new System.Drawing.Size(179, 21);
            this.chkContabilizarCobro.TabIndex = 13;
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
            this.chkOpNoDeducible.Location = new System.Drawing.Point(425, 62);
            this.chkOpNoDeducible.Name = "chkOpNoDeducible";
            this.chkOpNoDeducible.Size = new System.Drawing.Size(128, 21);
            this.chkOpNoDeducible.TabIndex = 12;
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
            this.chkAplicarProrrata.Location = new System.Drawing.Point(257, 62);
            this.chkAplicarProrrata.Name = "chkAplicarProrrata";
            this.chkAplicarProrrata.Size = new System.Drawing.Size(120, 21);
            this.chkAplicarProrrata.TabIndex = 11;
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
            this.chkGenerarPrevisiones.Location = new System.Drawing.Point(257, 33);
            this.chkGenerarPrevisiones.Name = "chkGenerarPrevisiones";
            this.chkGenerarPrevisiones.Size = new System.Drawing.Size(144, 21);
            this.chkGenerarPrevisiones.TabIndex = 10;
            this.chkGenerarPrevisiones.Text = "Generar previsiones";
            this.chkGenerarPrevisiones.UseVisualStyleBackColor = true;
            // 
            // lblFechaFactura
            // 
            this.lblFechaFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaFactura.AutoSize = true;
            this.lblFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaFactura.Location = new System.Drawing.Point(3, 34);
            this.lblFechaFactura.Name = "lblFechaFactura";
            this.lblFechaFactura.Size = new System.Drawing.Size(88, 17);
            this.lblFechaFactura.TabIndex = 8;
            this.lblFechaFactura.Text = "Fecha factura:";
            // 
            // txtFechaFactura
            // 
            this.txtFechaFactura._ErrorValidation = false;
            this.txtFechaFactura._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaFactura._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaFactura._Intervalo_Ejercicio = false;
            this.txtFechaFactura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaFactura.Location = new System.Drawing.Point(98, 33);
            this.txtFechaFactura.Name = "txtFechaFactura";
            this.txtFechaFactura.Size = new System.Drawing.Size(123, 22);
            this.txtFechaFactura.TabIndex = 9;
            // 
            // ewPanelTituloFactura
            // 
            this.ewPanelTituloFactura._Panel.AllowDrop = true;
            this.ewPanelTituloFactura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFactura._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFactura._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloFactura._Panel.Name = "_Panel";
            this.ewPanelTituloFactura._Panel.Size = new System.Drawing.Size(981, 22);
            this.ewPanelTituloFactura._Panel.TabIndex = 1;
            this.ewPanelTituloFactura._Titulo = "Datos Factura";
            this.ewPanelTituloFactura.AllowDrop = true;
            this.ewPanelTituloFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFactura.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFactura.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFactura.Name = "ewPanelTituloFactura";
            this.ewPanelTituloFactura.Size = new System.Drawing.Size(981, 22);
            this.ewPanelTituloFactura.TabIndex = 0;
            // 
            // tablaGridSecundarias
            // 
            this.tablaGridSecundarias.ColumnCount = 1;
            this.tablaGridSecundarias.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablaGridSecundarias.Controls.Add(this.tituloSecundarias, 0, 0);
            this.tablaGridSecundarias.Controls.Add(this.gridSecundariasPredefinido1, 0, 1);
            this.tablaGridSecundarias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablaGridSecundarias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tablaGridSecundarias.Location = new System.Drawing.Point(3, 478);
            this.tablaGridSecundarias.MinimumSize = new System.Drawing.Size(800, 160);
            this.tablaGridSecundarias.Name = "tablaGridSecundarias";
            this.tablaGridSecundarias.RowCount = 2;
            this.tablaGridSecundarias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tablaGridSecundarias.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablaGridSecundarias.Size = new System.Drawing.Size(981, 160);
            this.tablaGridSecundarias.TabIndex = 11;
            // 
            // tituloSecundarias
            // 
            this.tituloSecundarias._Panel.Location = new System.Drawing.Point(0, 0);
            this.tituloSecundarias._Panel.Name = "_Panel";
            this.tituloSecundarias._Panel.Size = new System.Drawing.Size(200, 100);
            this.tituloSecundarias._Panel.TabIndex = 1;
            this.tituloSecundarias._Titulo = "Detalle planes analíticos";
            this.tituloSecundarias.AllowDrop = true;
            this.tituloSecundarias.BackColor = System.Drawing.SystemColors.Control;
            this.tituloSecundarias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tituloSecundarias.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tituloSecundarias.Location = new System.Drawing.Point(0, 0);
            this.tituloSecundarias.Margin = new System.Windows.Forms.Padding(0);
            this.tituloSecundarias.MaximumSize = new System.Drawing.Size(0, 22);
            this.tituloSecundarias.Name = "tituloSecundarias";
            this.tituloSecundarias.Size = new System.Drawing.Size(981, 22);
            this.tituloSecundarias.TabIndex = 1;
            // 
            // gridSecundariasPredefinido1
            // 
            this.gridSecundariasPredefinido1._ReadOnly = false;
            this.gridSecundariasPredefinido1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSecundariasPredefinido1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSecundariasPredefinido1.Location = new System.Drawing.Point(3, 25);
            this.gridSecundariasPredefinido1.MinimumSize = new System.Drawing.Size(600, 120);
            this.gridSecundariasPredefinido1.ModoPlantilla = false;
            this.gridSecundariasPredefinido1.Name = "gridSecundariasPredefinido1";
            this.gridSecundariasPredefinido1.Size = new System.Drawing.Size(975, 132);
            this.gridSecundariasPredefinido1.TabIndex = 2;
            // 
            // frmAsientosPredefinidosSolicitarTodo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 717);
            this.Controls.Add(this._oTablePpal);
            this.Name = "frmAsientosPredefinidosSolicitarTodo";
            this.Text = "Solicitud de información adicional ";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this._oTablePpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oTablePpal.ResumeLayout(false);
            this._oTablePpal.PerformLayout();
            this.panelDescripcion.ResumeLayout(false);
            this.panelDescripcion.PerformLayout();
            this.TituloInformación.ResumeLayout(false);
            this.TituloInformación.PerformLayout();
            this.ewsplitcontainerGrids.Panel1.ResumeLayout(false);
            this.ewsplitcontainerGrids.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainerGrids)).EndInit();
            this.ewsplitcontainerGrids.ResumeLayout(false);
            this.tablaGridCuentas.ResumeLayout(false);
            this.tituloCuentas.ResumeLayout(false);
            this.tablaGridVariables.ResumeLayout(false);
            this.tituloVariables.ResumeLayout(false);
            this.panelIncidencias.ResumeLayout(false);
            this.panelIncidencias.PerformLayout();
            this.tituloIncidencias.ResumeLayout(false);
            this.panelFactura.ResumeLayout(false);
            this.panelFactura.PerformLayout();
            this.ewPanelTituloFactura.ResumeLayout(false);
            this.tablaGridSecundarias.ResumeLayout(false);
            this.tituloSecundarias.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Main layout table created in InitializeComponent. Its rows are shown or collapsed by
        /// TratarPredefinido and EvaluarVisibilidadPaneles.
        /// </summary>
        private brinoria.objetos.ewtablelayoutpanel _oTablePpal;
        private brinoria.objetos.ewpanel panelFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFactura;
        private brinoria.objetos.ewlabel lblFechaFactura;
        private brinoria.objetos.ewdate txtFechaFactura;
        private brinoria.objetos.ewpanel panelDescripcion;
        private brinoria.objetos.ewlabel lblDescripcion;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloInformación;
        private brinoria.objetos.ewtablelayoutpanel tablaGridCuentas;
        private brinoria.objetos.UserControls.ewPanelTitulo tituloCuentas;
        private brinoria.objetos.ewsplitcontainer ewsplitcontainerGrids;
        private brinoria.objetos.ewtablelayoutpanel tablaGridVariables;
        private brinoria.objetos.UserControls.ewPanelTitulo tituloVariables;
        private brinoria.txtbox.UserControls.txtAsientoPredefinido txtPredefinido;
        /// <summary>
        /// Grid of entry lines. Its columns are created in code by PrepararGridCuentas and
        /// CrearColumnasPlanAnalitico, not by the designer.
        /// </summary>
        private brinoria.objetos.UserControls.Mantegrid _oGridCuentas;
        private brinoria.objetos.UserControls.Mantegrid _oGridVariables;
        private brinoria.objetos.ewpanel panelIncidencias;
        private brinoria.objetos.ewlabel lblIncidencias;
        private brinoria.objetos.UserControls.ewPanelTitulo tituloIncidencias;
        private brinoria.objetos.ewcheckbox chkGenerarPrevisiones;
        private brinoria.objetos.ewcheckbox chkOpNoDeducible;
        private brinoria.objetos.ewcheckbox chkAplicarProrrata;
        private brinoria.objetos.ewcheckbox chkContabilizarCobro;
        private brinoria.objetos.ewlabel lblSerieFactura;
        private brinoria.objetos.ewlabel lblFecha;
        private brinoria.objetos.ewdate txtFecha;
        private brinoria.objetos.ewtablelayoutpanel tablaGridSecundarias;
        private brinoria.objetos.UserControls.ewPanelTitulo tituloSecundarias;
        /// <summary>
        /// Lower grid that edits the analytic distribution of the selected line.
        /// CargarDatosAnalitica feeds it whenever the row, cell or amounts change.
        /// </summary>
        private brinoria.contabilidad.UserControls.gridSecundariasPredefinido gridSecundariasPredefinido1;
        private brinoria.botones.UserControls.btInfo btInfo;
        private brinoria.txtbox.UserControls.txtSerie txtSerieFactura;

        #endregion

    }
}
