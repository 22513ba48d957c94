using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.botones;
using brinoria.objetos;
using brinoria.@global;
using brinoria.contabilidad.UserControls;
namespace brinoria.contabilidad
{
    /// <summary>
    /// Maintenance form built on FormMante; the entity being edited lives in the base field
    /// _ewMante and is exposed with its concrete type through _AsientoPredefinido.
    /// </summary>
    public class frmAsientosPredefinidos : brinoria.formul.Forms.FormMante
    {
        #region "Campos"

        // Campos (browsers mantenimiento)
        private brinoria.botones.btBrowser _btBrowserCuentas = new brinoria.botones.btBrowser();
        /// <summary>
        /// Browsers for hierarchy levels 1 to 4. The F4 handler picks one by the length of the code
        /// typed in the account cell, so a one-character code opens level 1, while lengths outside
        /// 1 to 4 fall to _btBrowserCuentas.
        /// </summary>
        private brinoria.botones.btBrowser _btBrowserNivel1 = new brinoria.botones.btBrowser();
        private brinoria.botones.btBrowser _btBrowserNivel2 = new brinoria.botones.btBrowser();
        private brinoria.botones.btBrowser _btBrowserNivel3 = new brinoria.botones.btBrowser();
        private brinoria.botones.btBrowser _btBrowserNivel4 = new brinoria.botones.btBrowser();

        /// <summary>
        /// Maintenance buttons chosen by the F5 handler with the same length rule as the browsers;
        /// an empty cell maps to _btManteCuentas because no level menu is shown for F5.
        /// </summary>
        private brinoria.botones.btMante _btManteCuentas = new brinoria.botones.btMante();
        private brinoria.botones.btMante _btManteNivel1 = new brinoria.botones.btMante();
        private brinoria.botones.btMante _btManteNivel2 = new brinoria.botones.btMante();
        private brinoria.botones.btMante _btManteNivel3 = new brinoria.botones.btMante();
        private brinoria.botones.btMante _btManteNivel4 = new brinoria.botones.btMante();

        /// <summary>
        /// Popup menu shown when F4 is pressed on an empty account cell; clicking one of its items
        /// writes the chosen level into _nivelDeBrowser, which ends the wait loop in
        /// Evento_oManteGrid__F4_BeforeClick.
        /// </summary>
        private brinoria.objetos.ewcontextmenustrip _oMenuSeleccionBrowser = null;
        /// <summary>
        /// Created in _PrepararMenu and enabled or disabled by _BloquearControles according to the
        /// maintenance state.
        /// </summary>
        private ToolStripItem menuRestablecer;
        /// <summary>
        /// Set by CellEndEdit and read and cleared by EventoGridLineas__BeforeColChange, which uses
        /// it to keep the focus on an analytic cell after the user confirms it with Enter.
        /// </summary>
        private bool _endEdit = false;
        /// <summary>
        /// Recomputed on every command key in ProcessCmdKey; while true, Evento_Grid_CellEnter does
        /// not auto-tab past read-only cells, so the user can move left across them.
        /// </summary>
        private bool _leftArrow = false;
        // Campos (browsers mantenimiento de planes analíticos)
        private brinoria.botones.btBrowPlanes _btBrowPlan = new brinoria.botones.btBrowPlanes();
        /// <summary>
        /// Browser and maintenance for analytic plan codes; they are attached to the PlanContable
        /// columns through _TeclaF4 and _TeclaF5 in Documento_Add_Columna_Analitica_Grid.
        /// </summary>
        private brinoria.botones.btMantePlanes _btMantePlan = new brinoria.botones.btMantePlanes();
        #endregion "Campos"
        #region "Propiedades"

        /// <summary>
        /// Typed view of the base maintenance entity; the getter casts _ewMante, so it throws
        /// InvalidCastException if the base entity is of another type.
        /// </summary>
        public AsientoPredefinido _AsientoPredefinido
        {
            get
            {
                return (AsientoPredefinido)this._ewMante;
            }
            set
            {
                // Writes the base field directly, so every base-class member that reads _ewMante
                // sees the new entity.
                _ewMante = value;
            }
        }

        /// <summary>
        /// Private wrapper around _oMenuSeleccionBrowser, used by the F4 handler to show the level
        /// menu.
        /// </summary>
        private ewcontextmenustrip _MenuSeleccionBrowser
        {
            get { return _oMenuSeleccionBrowser; }
            set { _oMenuSeleccionBrowser = value; }
        }

        /// <summary>
        /// Click target for the level menu items; storing a level other than -1 releases the
        /// DoEvents wait loop in the F4 handler.
        /// </summary>
        private void ElegirNivel(object sender, EventArgs e, int nivel)
        {
            this._nivelDeBrowser = nivel;
        }

        /// <summary>
        /// Browser level: 1 to 4 for the hierarchy levels, 8 for accounts, and -1 while the F4
        /// handler waits for a menu choice. Any value outside 1 to 4 selects the accounts browser.
        /// </summary>
        int _nivelDeBrowser = 8; // => 8 = CUENTAS

        /// <summary>
        /// These readonly flags are read from the global variables once, when the instance is
        /// created, so a later change to the variables does not reach a form that is already open.
        /// </summary>
        private readonly bool TrabajaConPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        private readonly bool _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico"));
        private readonly bool _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));

        /// <summary>
        /// Maximum length of a full analytic code; in full mode it sets MaxInputLength and the
        /// measured width of the PlanContable columns. Convert.ToInt16 throws OverflowException for
        /// values above 32767.
        /// </summary>
        private readonly int _nAnchoCodigoAnaliticoCompleto = Convert.ToInt16(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_analiticocompleto));

        /// <summary>
        /// Full analytic mode when the company's _ImputarPor is 0; any other value means the short
        /// mode, where a plan column accepts at most 2 characters. The property is evaluated on
        /// every access.
        /// </summary>
        private bool _lPlanAnaliticoCompleto
        {
            get
            {
                return EW_GLOBAL._Empresa._ImputarPor == 0;
            }
        }
        
        /// <summary>
        /// Colour pair for editable cells, applied by AjustarPropiedadesCelda when the read-only
        /// argument is false; the same RGB value fills the legend swatch panelColorObligatorio
        /// labelled "Campo obligatorio".
        /// </summary>
        private Color _colorCeldaEditable = System.Drawing.Color.FromArgb(0, 96, 167);
        private Color _colorTextoEditable = System.Drawing.Color.White;
        /// <summary>
        /// Colour pair for read-only cells, applied when the read-only argument is true.
        /// </summary>
        private Color _colorCeldaReadonly = System.Drawing.Color.White;
        private Color _colorTextoReadonly = System.Drawing.Color.Black;

        #endregion "Propiedades"
        #region "Constructores de la clase"

        /// <summary>
        /// Opens the form on whatever entity the base class holds.
        /// </summary>
        public frmAsientosPredefinidos()
        {
            this.InitializeComponent();

            this.InicializarFormulario();
        }

        /// <summary>
        /// Opens the form on the given entity, which replaces the base entity before any loading
        /// takes place.
        /// </summary>
        public frmAsientosPredefinidos(AsientoPredefinido toAsientoPredefinido)
        {
            this.InitializeComponent();

            this.InicializarFormulario(toAsientoPredefinido);
        }

        // Inicialización del formulario
        private void InicializarFormulario(AsientoPredefinido toAsientoPredefinido = null)
        {
            // Screen key handed to the base maintenance form.
            this._Pantalla = "AS_PRED";
            // AjustarDimensiones, called at the end of this method, sets the final size or
            // maximizes the window, overriding this height.
            this.Height = 800;
            // A null argument keeps the entity already held by the base class.
            if (toAsientoPredefinido != null)
            {
                _AsientoPredefinido = toAsientoPredefinido;
            }

            // Cargar valores menú de selección del browser en función
            this._oMenuSeleccionBrowser = new ewcontextmenustrip();
            // Five items are added in the order Cuenta, Nivel 1, Nivel 2, Nivel 3, Nivel 4; each
            // is named so it can be found by key, and its click handler passes a fixed level to
            // ElegirNivel.
            _oMenuSeleccionBrowser.Items.Add("Cuenta");
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Name = "cuenta";
            // Level 8 stands for accounts; the F4 switch has no case for 8, so it falls to the
            // default branch and opens _btBrowserCuentas.
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Click += delegate (object sender, EventArgs e)
            {
                ElegirNivel(sender, e, 8);
            };
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Visible = true;

            _oMenuSeleccionBrowser.Items.Add("Nivel 1");
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Name = "nivel1";
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Click += delegate (object sender, EventArgs e)
            {
                ElegirNivel(sender, e, 1);
            };
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Visible = true;

            _oMenuSeleccionBrowser.Items.Add("Nivel 2");
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Name = "nivel2";
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Click += delegate (object sender, EventArgs e)
            {
                ElegirNivel(sender, e, 2);
            };
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Visible = true;

            _oMenuSeleccionBrowser.Items.Add("Nivel 3");
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Name = "nivel3";
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Click += delegate (object sender, EventArgs e)
            {
                ElegirNivel(sender, e, 3);
            };
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Visible = true;

            _oMenuSeleccionBrowser.Items.Add("Nivel 4");
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Name = "nivel4";
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Click += delegate (object sender, EventArgs e)
            {
                ElegirNivel(sender, e, 4);
            };
            _oMenuSeleccionBrowser.Items[_oMenuSeleccionBrowser.Items.Count - 1].Visible = true;


            // Covers the case where the menu closes without a choice; the handler then sets a
            // default level so the F4 wait loop can end.
            if (!this.DesignMode)
            {
                _oMenuSeleccionBrowser.VisibleChanged += new EventHandler(_oMenuSeleccionBrowser_VisibleChanged);
            }

            if (!this.DesignMode)
            {
                // registrar los eventos del formulario
                txtboxTotalDebe.ReadOnly = true;
                // The totals are filled by ActualizarTotalesDebeHaber and by the _Debe/_Haber
                // branch of Evento_Grid_CellValueChanged, never by the user.
                txtboxTotalDebe.TextAlign = HorizontalAlignment.Right;
                txtboxTotalHaber.ReadOnly = true;
                txtboxTotalHaber.TextAlign = HorizontalAlignment.Right;
                // The chained-entry box stays read-only until _BloquearControles unlocks it for
                // editing states.
                txtAsientoPredefinidoConcatenado._ReadOnly = true;
                this.Form_Suscripcion_Eventos();
                // The Tipo radio group is hidden, but _Binding still checks one of its buttons
                // from _Tipo.
                this.ewradiobuttonGroup1.Visible = false;
                this.txtDenominacionCuenta.ReadOnly = true;
                // Favourites and shortcut options are offered only when wn_TipoProd is greater
                // than zero, the same test _PrepararMenu uses for the generator item.
                this._MostrarAccesoFavoritos = this._MostrarCrearAccesoDirecto = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) > 0;
            }
            // Ajustar dimensiones fijas
            AjustarDimensiones();
        }

        /// <summary>
        /// If the menu hides while the F4 handler is still waiting (level -1), level 3 is stored,
        /// which ends the wait loop and opens the level 3 browser. If an item click has already
        /// stored a level, that level is kept.
        /// </summary>
        private void _oMenuSeleccionBrowser_VisibleChanged(object sender, EventArgs e)
        {
            if (sender != null && _oMenuSeleccionBrowser.Visible == false && _nivelDeBrowser.Equals(-1))
            {
                _nivelDeBrowser = 3;
            }
        }

        private void Form_Suscripcion_Eventos()
        {

        }

        #endregion "Constructores de la clase"
        #region "Métodos propios del formulario"
        /// <summary>
        /// Método que sirve para inicializar los browser/mantes, grid de lineas, etc..
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // In design mode the method returns before base.OnLoad, so neither the base loading
            // nor any Load subscribers run inside the designer.
            if (this.DesignMode)
            {
                return;
            }
            // The base class loads first, so the entity and the grid are in place before the lines
            // are wired below.
            base.OnLoad(e);
            // Inicializar Browsers y Mantemientos propios del pantalla
            // Método aparte
            this.Inicializar_Browsers_Mantes();

            // Inicializar Grid de líneas
            //// Dar de alta las columnas del grid
            if (this._ewMante != null)
            {
                // The line collection of the current entity; binding it to the grid is what
                // creates the bound columns checked below.
                AsientoPredefinido.LineasAsientoPredefinido _oLineas = ((AsientoPredefinido)this._ewMante)._Lineas;

                // Binding the grid, subscribing to validation errors and adding the analytic
                // columns happen only while the collection has no grid, so a collection that is
                // already attached does not get a second set of columns.
                if (_oLineas._Grid == null)
                {
                    _oLineas._Grid = this._oGridLineas;

                    _oLineas._Error_Validar_Linea_Asiento_Predefinido += new AsientoPredefinido.LineasAsientoPredefinido._Error_Validar_Linea_Asiento_Handler(LoLineas__Error_Validar_Linea_Asiento_Predefinido);

                    CrearColumnasPlanAnalitico();
                }

                // Fill mode spreads the columns across the grid width; the MinimumWidth values set
                // below keep the text columns from getting too narrow.
                this._oGridLineas._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;//Fill

                // The before-click handlers replace the browser or maintenance object the grid
                // would open with one chosen from the current column and code length; the F4
                // after-click handler writes the chosen concept into _Definicion.
                this._oGridLineas._F4_BeforeClick += new brinoria.objetos.UserControls.Mantegrid._F4_BeforeClick_Handler(Evento_oManteGrid__F4_BeforeClick);
                this._oGridLineas._F5_BeforeClick += new brinoria.objetos.UserControls.Mantegrid._F5_BeforeClick_Handler(Evento_oManteGrid__F5_BeforeClick);
                this._oGridLineas._F4_AfterClick += new brinoria.objetos.UserControls.Mantegrid._F4_AfterClick_Handler(_oGridLineas__F4_AfterClick);
                if (!this.DesignMode)
                {
                    // Each state change clears the header fields where needed and reapplies cell
                    // styles and analytic icons to every row.
                    this._ewMante._Mantenimiento_Estado_Change += new ewbase.ewMante._Mantenimiento_Estado_Change_Handler(_ewMante__Mantenimiento_Estado_Change);
                }

                // Ajustar campos editables
                if (_oGridLineas._Grid.Columns.Contains("_Definicion"))
                {
                    // Each column is adjusted only when present, because the set of columns comes
                    // from the binding of the line collection.
                    _oGridLineas._Grid.Columns["_Definicion"].MinimumWidth = 100;
                }
                if (_oGridLineas._Grid.Columns.Contains("_Relacion"))
                {
                    _oGridLineas._Grid.Columns["_Relacion"].MinimumWidth = 100;
                }

                // Only a numeric up-down column has Minimum and Maximum, so the type test guards
                // the cast; entry numbers start at 1.
                if (_oGridLineas._Grid.Columns.Contains("_Asiento") && (_oGridLineas._Grid.Columns["_Asiento"] is brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn))
                {
                    ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)_oGridLineas._Grid.Columns["_Asiento"]).Minimum = 1;
                }
                // Line order ranges from 1 to 500.
                if (_oGridLineas._Grid.Columns.Contains("_Orden") && (_oGridLineas._Grid.Columns["_Orden"] is brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn))
                {
                    ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)_oGridLineas._Grid.Columns["_Orden"]).Minimum = 1;
                    ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)_oGridLineas._Grid.Columns["_Orden"]).Maximum = 500;
                }
                // Adds the IVA type assistant as an extra button on the _Tipo_Iva column.
                if (_oGridLineas._Grid.Columns.Contains("_Tipo_Iva"))
                {
                    _oGridLineas._MostrarBotonesAdicionales = true;
                    _oGridLineas._BotonesAdicionales.Add("_Tipo_Iva", new List<ewbutton>(new brinoria.botones.Clases.btAsistenteTipoIVA[] { new brinoria.botones.Clases.btAsistenteTipoIVA() }));
                }

                this._oGridLineas._Grid.AllowUserToResizeColumns = true;

                // New rows get their colours, read-only cells and analytic icon here; rows already
                // present when the form binds are handled by AjustesVisualesGrid from _Binding.
                this._oGridLineas._Grid.RowsAdded += new DataGridViewRowsAddedEventHandler(_Grid_RowsAdded);
                // The plan browser is prepared before opening in both analytic modes; the plan
                // maintenance needs a starting code only in full mode.
                if (TrabajaConPlanesAnaliticos)
                {
                    _btBrowPlan._Click_Before += new btBrowser._Click_Before_Handler(_btBrowPlan__Click_Before);
                    // In short mode F5 on a plan column goes through _TeclaF5 instead, so this
                    // before-click handler is subscribed only in full mode.
                    if (_lPlanAnaliticoCompleto)
                    {
                        _btMantePlan._Click_Before += new btMante._Click_Before_Handler(_btMantePlan__Click_Before);
                    }
                }
            }
            // Enables minimizing and maximizing on this screen.
            this.MinimizeBox = true;
            this.MaximizeBox = true;
        }

        /// <summary>
        /// Adds the analytic columns to the lines grid: one image column named Secundaria for the
        /// icon, PlanContable1, and PlanContable2 when the company has two analytic plans. Without
        /// analytic plans it only hides the title and the detail grid.
        /// </summary>
        private void CrearColumnasPlanAnalitico()
        {
            // With analytic plans off none of the analytic columns exist, and the helpers that
            // touch them return early on the same flag.
            if (!TrabajaConPlanesAnaliticos)
            {
                this.TituloPlanesAnalilticos.Visible = false;
                this.gridSecundariasPredefinido1.Visible = false;
                return;
            }

            // The title and detail grid are shown again explicitly, whatever visibility they were
            // given before.
            this.TituloPlanesAnalilticos.Visible = true;
            this.gridSecundariasPredefinido1.Visible = true;

            // Añadir columna vacía para los iconos (el ancho es suficiente para un icono 16x16)
            this.gridSecundariasPredefinido1.ModoPlantilla = true;
            // The events that couple the two grids are subscribed only in analytic mode, so
            // _endEdit and the BeforeColChange logic only take effect then.
            this.SubscripcionEventosGridSecundarias();

            // Image column that ActualizarImagenPlanAnalitico fills with a bitmap and tooltip for
            // each row.
            using (DataGridViewImageColumn oColumna = new DataGridViewImageColumn())
            {
                oColumna.Name = "Secundaria";
                oColumna.HeaderText = "PA";
                oColumna.ToolTipText = "Cuenta contable con planes analíticos";
                oColumna.Width = 35;
                // A null NullValue makes empty cells show no image instead of the standard
                // placeholder icon of an image column.
                oColumna.DefaultCellStyle.NullValue = null;
                oColumna.ValueType = typeof(ewbutton);
                oColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                oColumna.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Always true at this point, because the method returned earlier when the flag was
                // false.
                oColumna.Visible = TrabajaConPlanesAnaliticos;
                oColumna.ReadOnly = true;
                this._oGridLineas._Grid.Columns.Add(oColumna);
            }
            // Plan 1 is always added in analytic mode; plan 2 depends on the company having two
            // plans.
            Documento_Add_Columna_Analitica_Grid(1);

            // Decides whether the PlanContable2 column exists; code that looks up that column must
            // allow for its absence.
            if (brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._DosPlanesAnaliticos())
            {
                Documento_Add_Columna_Analitica_Grid(2);
            }
        }

        /// <summary>
        /// Adds one PlanContable column for the given plan number. For example, in short mode
        /// tnNivel 2 gives name PlanContable2, data property _PlanContable2, header "Plan 2", width
        /// 50 and a maximum input of 2 characters.
        /// </summary>
        private void Documento_Add_Columna_Analitica_Grid(int tnNivel)
        {
            // Defaults that ConfigurarPropiedadesColumnaAnalitica overwrites; the width of 50
            // remains only in short mode.
            string lcName = string.Empty;
            string lcDataPropertyName = string.Empty;
            string lcHeaderText = string.Empty;
            string lcToolTipText = string.Empty;
            int lnWidth = 50;

            ConfigurarPropiedadesColumnaAnalitica(tnNivel, ref lcName, ref lcDataPropertyName, ref lcHeaderText, ref lcToolTipText, ref lnWidth);

            using (objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oColumna = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oColumna.Name = lcName;
                oColumna.DataPropertyName = lcDataPropertyName;
                oColumna.HeaderText = lcHeaderText;
                oColumna.Width = lnWidth;
                oColumna.ValueType = typeof(string);
                // In full mode the maximum input is the full analytic code length; in short mode
                // it is 2 characters.
                oColumna.MaxInputLength = _lPlanAnaliticoCompleto ? this._nAnchoCodigoAnaliticoCompleto : 2;
                oColumna.MinimumWidth = 50;
                oColumna.Resizable = DataGridViewTriState.True;
                oColumna.SortMode = DataGridViewColumnSortMode.NotSortable;
                oColumna.Visible = true;
                oColumna.ToolTipText = lcToolTipText;
                this._oGridLineas._Grid.Columns.Add(oColumna);
                // F4 on the column opens the plan browser, which _btBrowPlan__Click_Before fills
                // with the plans of the line's account.
                this._oGridLineas._TeclaF4(lcName, this._btBrowPlan);
                // In short mode F5 opens the plan maintenance directly; in full mode the F5 key is
                // not registered for the column.
                if (!_lPlanAnaliticoCompleto)
                {
                    this._oGridLineas._TeclaF5(lcName, this._btMantePlan);
                }
            }
        }

        /// <summary>
        /// Fills in the column settings through ref parameters. The name is PlanContable1 or
        /// PlanContable2 in both modes, so the rest of the form can look the columns up by name;
        /// only the bound property, texts and width depend on the mode.
        /// </summary>
        private void ConfigurarPropiedadesColumnaAnalitica(int tnNivel, ref string tcName, ref string tcDataPropertyName, ref string tcHeaderText, ref string tcToolTipText, ref int tnWidth)
        {
            tcName = string.Format("PlanContable{0}", tnNivel);
            // Propiedades que son diferentes en el modo de análitica completo o resumido
            if (_lPlanAnaliticoCompleto)
            {
                // Full mode binds to the _PlanContable{n}Completo property, and the header and
                // tooltip show the company's plan name.
                tcDataPropertyName = string.Format("_PlanContable{0}Completo", tnNivel);
                string lcDescPlan = DescripcionPlanAnalitico(tnNivel);
                tcHeaderText = lcDescPlan;
                tcToolTipText = lcDescPlan;
                // The width is that of a string of zeros as long as the full code, measured in the
                // grid font; with a full code of 10 characters it measures "0000000000".
                tnWidth = TextRenderer.MeasureText(new string('0', _nAnchoCodigoAnaliticoCompleto), this._oGridLineas._Grid.Font).Width;
            }
            else
            {
                // Short mode binds to _PlanContable{n} with generic texts, for example "Plan 1"
                // and "Código plan analítico 1".
                tcDataPropertyName = string.Format("_PlanContable{0}", tnNivel);
                tcHeaderText = string.Format("Plan {0}", tnNivel);
                tcToolTipText = string.Format("Código plan analítico {0}", tnNivel);
            }
        }
        /// <summary>
        /// Devuelve la descripción del plan analítico NivelPlanAnalitico1 o NivelPlanAnalitico2
        /// Para su utilización en modo Analítica completa
        /// </summary>
        /// <param name="tnNivelPlan"></param>
        /// <returns></returns>
        private string DescripcionPlanAnalitico(int tnNivelPlan)
        {
            // Returns the company's name for plan 1 or plan 2 in full mode, and "Plan analítico n"
            // in short mode or when that name is blank. Any level other than 1 is treated as plan
            // 2.
            string lcDescPlan = string.Empty;
            if (_lPlanAnaliticoCompleto)
            {
                lcDescPlan = tnNivelPlan == 1 ? brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._EmpresaNombrePlanAnalitico1 : brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;
            }
            if (!_lPlanAnaliticoCompleto || string.IsNullOrWhiteSpace(lcDescPlan))
            {
                lcDescPlan = string.Format("Plan analítico {0}", tnNivelPlan);
            }
            return lcDescPlan;
        }

        /// <summary>
        /// Refreshes the analytic icon of the current row only; with no current row it does
        /// nothing.
        /// </summary>
        private void ActualizarImagenPlanAnaliticoRowActual()
        {
            if (_oGridLineas._Grid.CurrentRow != null)
            {
                DataGridViewRow dRow = _oGridLineas._Grid.CurrentRow;
                ActualizarImagenPlanAnalitico(dRow);
            }
        }

        /// <summary>
        /// Suscribe los eventos del GridSecundarias (líneas de plan analítico) con los que tiene que interactuar el grid del formulario.
        /// </summary>
        private void SubscripcionEventosGridSecundarias()
        {
            // Foco a la línea relacionada del grid de documento
            this.gridSecundariasPredefinido1._FocusLineaRelacionada += new gridSecundariasPredefinido._FocusLineaRelacionadaHandler(GridSecundariasAsiento__FocusLineasAsiento);
            // Refrescar iconos plan analítico
            this.gridSecundariasPredefinido1._RefreshImagenPlanAnalitico += new gridSecundariasPredefinido._RefreshImagenPlanAnaliticoHandler(GridSecundariasAsiento__RefreshImagenLineaAsiento);
            // Cambiar célula del Grid de secundarias cuando se cambia de celda en el Grid de líneas
            _oGridLineas._BeforeColChange += EventoGridLineas__BeforeColChange;
            // Saber cuando se termina la edición de la celda
            this._oGridLineas._Grid.CellEndEdit += _Grid_CellEndEdit;
        }
        /// <summary>
        /// Cancela la suscripción de eventos del GridSecundarias (líneas de plan analítico) con interaccionan con el grid del formulario.
        /// </summary>
        private void CancelarSubscripcionEventosGridSecundarias()
        {
            // Foco a la línea relacionada del grid de documento
            this.gridSecundariasPredefinido1._FocusLineaRelacionada -= new gridSecundariasPredefinido._FocusLineaRelacionadaHandler(GridSecundariasAsiento__FocusLineasAsiento);
            // Refrescar iconos plan analítico
            this.gridSecundariasPredefinido1._RefreshImagenPlanAnalitico -= new gridSecundariasPredefinido._RefreshImagenPlanAnaliticoHandler(GridSecundariasAsiento__RefreshImagenLineaAsiento);
            // Cambiar célula del Grid de secundarias cuando se cambia de celda en el Grid de líneas
            _oGridLineas._BeforeColChange -= EventoGridLineas__BeforeColChange;
            // Saber cuando se termina la edición de la celda
            this._oGridLineas._Grid.CellEndEdit -= _Grid_CellEndEdit;
        }

        /// <summary>
        /// Records that an edit ended (for example with Enter), for the next column change to read.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _endEdit = true;
        }

        /// <summary>
        /// Evento que salta desde el grid de líneas del documento, antes de cambiar la columna seleccionada.
        /// </summary>
        /// <param name="tdgvCurrentCol"></param>
        /// <param name="tlOk"></param>
        private void EventoGridLineas__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            // Runs before the grid changes column. When leaving a plan cell that holds a code
            // during editing, it reloads the analytic detail for the row and may cancel the move;
            // _endEdit is cleared at the end, except on the early returns for a null column or a
            // null cell.
            if (tdgvCurrentCol == null)
            {
                return;
            }
            
            if (MantenimientoEnModoEdicion() && TrabajaConPlanesAnaliticos)
            {
                // Only the two plan columns are relevant; any other column just clears _endEdit.
                if (tdgvCurrentCol.Name == "PlanContable1" || tdgvCurrentCol.Name == "PlanContable2")
                {
                    DataGridViewCell oCellActual = _oGridLineas._Grid.CurrentCell;
                    if (oCellActual == null)
                    {
                        return;
                    }

                    // The current row's bound line; LineaValidaParaSecundarias decides whether it
                    // can carry analytic detail at all.
                    brinoria.contabilidad.AsientoPredefinido.LineaAsientoPredefinido linea = (brinoria.contabilidad.AsientoPredefinido.LineaAsientoPredefinido)oCellActual.OwningRow.DataBoundItem;
                    if (linea.LineaValidaParaSecundarias())
                    {
                        // The detail is reloaded only when the column being left holds a code for
                        // its own plan.
                        if ((tdgvCurrentCol.Name == "PlanContable1" && !string.IsNullOrWhiteSpace(linea._PlanContable1)) ||
                            (tdgvCurrentCol.Name == "PlanContable2" && !string.IsNullOrWhiteSpace(linea._PlanContable2)))
                        {
                            CargarDatosAnalitica(this._oGridLineas._Grid.CurrentRow);
                            // Forzar reparto automático
                            if (brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._RepartoAutomaticoLineal ||
                                brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._RepartoAutomaticoPorcentual)
                            {
                                gridSecundariasPredefinido1._RefrescarSecundarias();
                            }
                            //// si ha dado al enter para confirmar la celda no mover el focus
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
        /// Suscripción para pasar el foco al grid de líneas del documento.
        /// Este evento salta desde el grid secundarias, después de haber marcado la última secundaria como seleccionada.
        /// </summary>
        private void GridSecundariasAsiento__FocusLineasAsiento()
        {
            // Called by the detail grid after its last line is selected, to send the focus back to
            // the lines grid. It works only while editing.
            if (MantenimientoEnModoEdicion())
            {
                ActualizarImagenPlanAnaliticoRowActual();
                // In full mode, when the line has no code in the displayed plan, FocoPlanAnalitico
                // has already moved the focus to that plan cell, so nothing else is done.
                if (FocoPlanAnalitico())
                {
                    return;
                }
                // The column is taken before any row change, so the same column can be selected
                // again.
                string lcColumnaActualLineas = ColumnaActualGridLineas();
                DataGridViewCell oCellActualGrid = this._oGridLineas._Grid.CurrentCell;
                if (oCellActualGrid != null)
                {
                    // On the last row a new line is created, so the user can go on typing entries;
                    // otherwise the same column of the current row is selected again.
                    if (oCellActualGrid.RowIndex == this._oGridLineas._Grid.Rows.Count - 1)
                    {
                        this._oGridLineas._Fila_New();
                    }
                    else
                    {
                        this._oGridLineas._Grid.Rows[oCellActualGrid.RowIndex].Cells[lcColumnaActualLineas].Selected = true;
                    }
                }
                this._oGridLineas._Grid.Focus();
            }
        }
        /// <summary>
        /// En el caso de modo plan analítico por completo y la cuenta tiene plan analítico pero no tiene código en el plan analítico que se está visualizando,
        /// se devuelve el foco a la cuenta.
        /// </summary>
        /// <returns></returns>
        private bool FocoPlanAnalitico()
        {
            // Full mode only: if the current line has no code in the plan shown by the detail grid
            // (1 gives PlanContable1, anything else PlanContable2), it selects that plan cell,
            // focuses the grid and returns true. Otherwise it returns false.
            bool lOk = false;
            if (_lPlanAnaliticoCompleto)
            {
                string lcColumna = string.Empty;
                string lcCodigoPlanAnalitico = string.Empty;
                DataGridViewCell oCellActualGrid = this._oGridLineas._Grid.CurrentCell;
                if (oCellActualGrid == null)
                {
                    return false;
                }
                AsientoPredefinido.LineaAsientoPredefinido linea = (AsientoPredefinido.LineaAsientoPredefinido)oCellActualGrid.OwningRow.DataBoundItem;
                if (gridSecundariasPredefinido1._PlanAnalitico == 1)
                {
                    lcCodigoPlanAnalitico = linea._PlanContable1;
                    lcColumna = "PlanContable1";
                }
                else
                {
                    lcCodigoPlanAnalitico = linea._PlanContable2;
                    lcColumna = "PlanContable2";
                }
                if (string.IsNullOrWhiteSpace(lcCodigoPlanAnalitico))
                {
                    lOk = true;
                    if (oCellActualGrid != null)
                    {
                        this._oGridLineas._Grid.Rows[oCellActualGrid.RowIndex].Cells[lcColumna].Selected = true;
                    }
                    this._oGridLineas._Grid.Focus();
                }

            }
            return lOk;
        }

        /// <summary>
        /// Called by the detail grid when its content changes the icon; the repaint is limited to
        /// when there is a current row.
        /// </summary>
        private void GridSecundariasAsiento__RefreshImagenLineaAsiento()
        {
            ActualizarImagenPlanAnaliticoRowActual();
            if (this._oGridLineas._Grid != null &&this._oGridLineas._Grid.CurrentRow != null)
            {
                this._oGridLineas._Grid.Refresh();
            }
        }

        /// <summary>
        /// Sets or clears the analytic icon of a row. An icon is requested when wl_todacuen is on
        /// or the line is flagged _Secundaria, using the line counts of both plans and their
        /// descriptions; CONTABILIDAD._ImagenPlanAnalitico returns the tooltip through the ref
        /// parameter.
        /// </summary>
        private void ActualizarImagenPlanAnalitico(DataGridViewRow tdRow)
        {
            // The Secundaria column exists only in analytic mode, so without it the method returns
            // before touching any cell.
            if (!TrabajaConPlanesAnaliticos)
            {
                return;
            }
            AsientoPredefinido.LineaAsientoPredefinido lineaAsiento = (AsientoPredefinido.LineaAsientoPredefinido)tdRow.DataBoundItem;
            DataGridViewCell dgvCell = tdRow.Cells["Secundaria"];
            if (dgvCell == null)
            {
                return;
            }
            Bitmap oImagen = null;
            string lcToolTipText = string.Empty;
            if (_lTodacuen || lineaAsiento._Secundaria)
            {
                oImagen = CONTABILIDAD._ImagenPlanAnalitico(
                    brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._DosPlanesAnaliticos(), 
                    lineaAsiento._PlanesAnaliticos.NumeroDeCuentasPlan1, 
                    lineaAsiento._PlanesAnaliticos.NumeroDeCuentasPlan2, 
                    DescripcionPlanAnalitico(lineaAsiento, 1), 
                    DescripcionPlanAnalitico(lineaAsiento, 2),
                    ref lcToolTipText);
            }

            // With no icon, the bitmap held in the cell is disposed before the value is cleared,
            // and the tooltip is emptied as well.
            if (oImagen == null)
            {
                if (dgvCell.Value != null)
                {
                    if (dgvCell.Value is Bitmap)
                    {
                        ((Bitmap)dgvCell.Value).Dispose();
                    }

                    dgvCell.Value = null;
                    dgvCell.ToolTipText = "";
                }
            }
            else
            {
                // The new bitmap is stored directly in the cell together with its tooltip.
                dgvCell.Value = oImagen;
                dgvCell.ToolTipText = lcToolTipText;
            }
        }

        /// <summary>
        /// Same rule as the int overload, except that the company names are trimmed before the
        /// blank test; for example, a name made only of spaces becomes "Plan analítico 2" for level
        /// 2.
        /// </summary>
        private string DescripcionPlanAnalitico(AsientoPredefinido.LineaAsientoPredefinido linea, int tnNivelPlan)
        {
            string lcDescPlan = string.Empty;
            if (_lPlanAnaliticoCompleto)
            {
                lcDescPlan = tnNivelPlan == 1 ? brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._EmpresaNombrePlanAnalitico1.Trim() : brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._EmpresaNombrePlanAnalitico2.Trim();
            }
            if (!_lPlanAnaliticoCompleto || string.IsNullOrWhiteSpace(lcDescPlan))
            {
                lcDescPlan = string.Format("Plan analítico {0}", tnNivelPlan);
            }
            return lcDescPlan;
        }

        /// <summary>
        /// Styles only the row at e.RowIndex; rows present when the form binds are handled by
        /// AjustesVisualesGrid.
        /// </summary>
        private void _Grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            AjusteColoresInicialRow(this._oGridLineas._Grid.Rows[e.RowIndex]);
            ActualizarImagenPlanAnalitico(this._oGridLineas._Grid.Rows[e.RowIndex]);
        }

        /// <summary>
        /// Cell, key and click handlers are subscribed only after the form is shown, so the loading
        /// done in OnLoad does not trigger them.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this._oGridLineas._Grid.CellValueChanged += new DataGridViewCellEventHandler(Evento_Grid_CellValueChanged);
            this._oGridLineas._Grid.RowEnter += new DataGridViewCellEventHandler(Evento_Grid_RowEnter);
            this._oGridLineas._Grid.CellEnter += new DataGridViewCellEventHandler(Evento_Grid_CellEnter);
            this._oGridLineas._Row_Delete_After += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_After_Handler(_oGridLineas__Row_Delete_After);
            this._oGridLineas._Grid.PreviewKeyDown += new PreviewKeyDownEventHandler(Evento_Grid_PreviewKeyDown);
            this._oGridLineas._Grid.CellContentClick += new DataGridViewCellEventHandler(_Grid_CellContentClick);
            this._oGridLineas._Grid.CellContentDoubleClick += new DataGridViewCellEventHandler(_Grid_CellContentDoubleClick);
            this._oGridLineas._Grid.CellClick += new DataGridViewCellEventHandler(_Grid_CellClick);
            this._oGridLineas._Grid.CellDoubleClick += new DataGridViewCellEventHandler(_Grid_CellDoubleClick);
            
            // Ajustes visuales del grid en función del estado del mantenimiento
            if (this._oGridLineas._Grid.Rows.Count > 0)
            {
                this._Binding();
            }
        }

        /// <summary>
        /// Sizes the window by the primary screen: a 1920x1080 screen gives 1280x800, centred; a
        /// 1366x768 screen gives 1280x768; a screen narrower than 1280 or lower than 768 maximizes
        /// the window.
        /// </summary>
        private void AjustarDimensiones()
        {
            if (Screen.PrimaryScreen.Bounds.Width >= 1280)
            {
                if (Screen.PrimaryScreen.Bounds.Height >= 768)
                {
                    // Poner la ventana en posición libre
                    if (Screen.PrimaryScreen.Bounds.Height > 800)
                    {
                        this.Size = new Size(1280, 800);
                    }
                    else
                    {
                        this.Size = new Size(1280, 768);
                    }

                    this.CenterToScreen();
                    return;
                }
            }
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// A double click behaves like a single click, so it can also start editing.
        /// </summary>
        private void _Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            _Grid_CellClick(sender, e);
        }

        /// <summary>
        /// While editing a record that has a code, a click on a selected cell that is not yet in
        /// edit mode starts editing at once. Header clicks (row -1) are ignored.
        /// </summary>
        private void _Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            if (e.RowIndex == -1)
            {
                return;
            }
            
            if (TengoMantenimiento() && ElMantenimientoEstaEnEdicion())
            {
                if (_oGridLineas._CurrentCel.IsInEditMode.Equals(false) && _oGridLineas._CurrentCel.Selected)
                {
                    // BeginEdit(false) enters edit mode without selecting the cell's whole
                    // content.
                    _oGridLineas._Grid.BeginEdit(false);
                }
            }
        }

        /// <summary>
        /// Header clicks are filtered out here as well as in the called method.
        /// </summary>
        private void _Grid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            _Grid_CellContentClick(sender, e);
        }

        /// <summary>
        /// A content click on _Cuadre or _IvaNoSujeto arms a one-time MouseUp handler that commits
        /// the new value; removing before adding keeps the handler from being subscribed twice.
        /// </summary>
        private void _Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            if (e.RowIndex == -1)
            {
                return;
            }

            if (e.ColumnIndex == this._oGridLineas._Grid.Columns["_Cuadre"].Index || e.ColumnIndex == this._oGridLineas._Grid.Columns["_IvaNoSujeto"].Index)
            {
                this._oGridLineas._Grid.MouseUp -= new MouseEventHandler(this._Grid_MouseUp);
                this._oGridLineas._Grid.MouseUp += new MouseEventHandler(this._Grid_MouseUp);
            }
        }

        /// <summary>
        /// After the mouse is released on _Cuadre or _IvaNoSujeto, a dirty cell in edit mode is
        /// committed and closed, so CellValueChanged fires right away rather than when the cell is
        /// left. The handler unsubscribes itself only after a commit.
        /// </summary>
        private void _Grid_MouseUp(object sender, MouseEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            if (this._oGridLineas._Grid.CurrentCell != null)
            {
                if (this._oGridLineas._Grid.CurrentCell.ColumnIndex == this._oGridLineas._Grid.Columns["_Cuadre"].Index || this._oGridLineas._Grid.CurrentCell.ColumnIndex == this._oGridLineas._Grid.Columns["_IvaNoSujeto"].Index)
                {
                    if (this._oGridLineas._Grid.IsCurrentCellInEditMode && this._oGridLineas._Grid.IsCurrentCellDirty)
                    {
                        this._oGridLineas._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        this._oGridLineas._Grid.EndEdit();

                        // Solo ejecutar una vez al hacer click en el chequeo
                        this._oGridLineas._Grid.MouseUp -= new MouseEventHandler(this._Grid_MouseUp);
                    }
                }
            }
        }

        /// <summary>
        /// A deleted line changes the sums, so the totals are recalculated.
        /// </summary>
        private void _oGridLineas__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            ActualizarTotalesDebeHaber();
        }

        /// <summary>
        /// Enter on an empty _Definicion cell copies the definition of the row above; for example,
        /// with row 2 set to a definition and row 3 empty, Enter in row 3 copies it. Row 0 has no
        /// row above and is never filled.
        /// </summary>
        private void Evento_Grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            if (e.KeyCode == Keys.Return && _oGridLineas._Grid.CurrentRow != null)
            {
                int lnIndex = _oGridLineas._Grid.CurrentRow.Index;
                // The method reads CurrentCell here after checking only CurrentRow.
                if (_oGridLineas._Grid.CurrentCell.OwningColumn.Name == "_Definicion")
                {
                    // Al pulsar INTRO en la celda de definición se copia el valor en valor predeterminado si existe alguna fila por encima
                    string defActual;
                    defActual = ((AsientoPredefinido.LineaAsientoPredefinido)_oGridLineas._Grid.Rows[lnIndex].DataBoundItem)._Definicion;
                    if (lnIndex > 0 && string.IsNullOrWhiteSpace(defActual))
                    {
                        string defAnterior;
                        defAnterior = ((AsientoPredefinido.LineaAsientoPredefinido)_oGridLineas._Grid.Rows[lnIndex - 1].DataBoundItem)._Definicion;
                        ((AsientoPredefinido.LineaAsientoPredefinido)_oGridLineas._Grid.Rows[lnIndex].DataBoundItem)._Definicion = defAnterior;
                    }
                }
            }
        }

        /// <summary>
        /// While editing a record that has a code, entering a read-only cell sends Tab to skip it,
        /// unless the last command key was Left on the grid. Entering a plan cell also loads that
        /// row's analytic detail.
        /// </summary>
        private void Evento_Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.TengoMantenimiento() && this.ElMantenimientoEstaEnEdicion())
            {
                if (this._oGridLineas._Grid.CurrentRow.Cells[e.ColumnIndex].ReadOnly && !_leftArrow)
                {
                    // SendKeys goes through the input queue, so the skip happens after this
                    // handler returns; several read-only cells in a row are skipped one by one as
                    // each CellEnter fires.
                    System.Windows.Forms.SendKeys.Send("{tab}");
                }
            }
            if (e.RowIndex >= 0)
            {
                // IndiceColumna looks up PlanContable2 even in companies with a single plan, where
                // that column is not added.
                if (e.ColumnIndex == IndiceColumna("PlanContable1") || e.ColumnIndex == IndiceColumna("PlanContable2"))
                {
                    CargarDatosAnalitica(_oGridLineas._Grid.Rows[e.RowIndex]);
                }
            }
        }

        /// <summary>
        /// Runs for every command key, so any key other than Left, or Left while another control
        /// has focus, clears the flag.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            this._leftArrow = (keyData == Keys.Left) && this._oGridLineas._Grid.Focused;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// On entering a row: the account name is shown in the box above the grid, the IVA and
        /// retention cells are set for that account, and the analytic detail is loaded.
        /// </summary>
        private void Evento_Grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            if (e.RowIndex >= 0)
            {
                this.txtDenominacionCuenta.Text = ((AsientoPredefinido.LineaAsientoPredefinido)this._oGridLineas._Grid.Rows[e.RowIndex].DataBoundItem)._Nombre_Cuenta;
                EstablecerReadOnlyColumnasIvaRetencion(_oGridLineas._Grid.Rows[e.RowIndex]);
                CargarDatosAnalitica(_oGridLineas._Grid.Rows[e.RowIndex]);
            }
        }

        /// <summary>
        /// When waiting for a code, entering a new record or having no record, the header displays
        /// are cleared; in every state all rows then get their IVA/retention styling and analytic
        /// icon again.
        /// </summary>
        private void _ewMante__Mantenimiento_Estado_Change(brinoria.ewbase.ewMante._EstadosMantenimiento teEstado)
        {
            switch (teEstado)
            {
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.SinRegistro:
                    this.txtDenominacionCuenta.Text = "";
                    this.txtboxTotalDebe.Text = "";// lo hace en binding
                    this.txtboxTotalHaber.Text = ""; // lo hace en binding
                    this.txtAsientoPredefinidoConcatenado._Codigo = "";
                    // The detail grid exists functionally only in analytic mode, so its plan code
                    // is cleared only then.
                    if (TrabajaConPlanesAnaliticos)
                    {
                        this.gridSecundariasPredefinido1._PlanContable = "";
                    }
                    break;
            }

            if (TengoGridConLineas())
            {
                foreach (DataGridViewRow r in _oGridLineas._Grid.Rows)
                {
                    EstablecerReadOnlyColumnasIvaRetencion(r);
                    ActualizarImagenPlanAnalitico(r);
                }
            }
        }

        /// <summary>
        /// Sets the read-only state and colours of the IVA, retention, taxable base and _Cta cells
        /// from the row's account. The local flags are passed as the read-only argument: a flag
        /// that is true leaves its cell read-only with the read-only colours.
        /// </summary>
        private void EstablecerReadOnlyColumnasIvaRetencion(DataGridViewRow toRow)
        {
            bool ivaEditable = true;
            bool retEditable = true;
            bool ctaSoloColorTexto = true;
            string lcCuenta = toRow.Cells["_Cuenta"].Value.ToString();
            bool lNoSujeto = Convert.ToBoolean(toRow.Cells["_IvaNoSujeto"].Value);

            // With an empty account all flags stay true, so _BaseImp, _Tipo_Iva and _Tipo_Ret are
            // read-only. For example, a retention account that is not an IVA account and not
            // marked no sujeto gives retEditable false and ctaSoloColorTexto false: _Tipo_Ret and
            // _BaseImp become editable, _Tipo_Iva stays read-only and _Cta gets the editable
            // colours.
            if (!string.IsNullOrWhiteSpace(lcCuenta))
            {
                // An IVA account, or a line marked _IvaNoSujeto, makes this flag false, which
                // leaves the _Tipo_Iva cell editable.
                ivaEditable = AsientoPredefinido.NoEsCuentaDeIVA(lcCuenta) && !lNoSujeto;
                retEditable = AsientoPredefinido.NoEsCuentaDeRetencion(lcCuenta);
                ctaSoloColorTexto = ivaEditable && retEditable;
            }
            // _Cta only changes colour; its ReadOnly property is left as it is.
            AjustarPropiedadesCeldaSoloColor(toRow, "_Cta", ctaSoloColorTexto);
            AjustarPropiedadesCelda(toRow, "_BaseImp", ctaSoloColorTexto);
            AjustarPropiedadesCelda(toRow, "_Tipo_Iva", ivaEditable);
            AjustarPropiedadesCelda(toRow, "_Tipo_Ret", retEditable);
        }

        /// <summary>
        /// Applies the per-row styling and icon to every row and then loads the analytic detail of
        /// the current row, which may be null.
        /// </summary>
        private void AjustesVisualesGrid()
        {
            foreach (DataGridViewRow r in _oGridLineas._Grid.Rows)
            {
                AjusteColoresInicialRow(r);
                ActualizarImagenPlanAnalitico(r);
            }
            DataGridViewRow rowActiva = this._oGridLineas._Grid.CurrentRow;
            CargarDatosAnalitica(rowActiva);
        }

        /// <summary>
        /// Este método se llama cuando se carga el form y cuando se lleva el foco a otra línea del grid.
        /// Se encarga de visualizar las líneas de detalle de plan analítico de la línea seleccionada.
        /// </summary>
        private void CargarDatosAnalitica(DataGridViewRow row)
        {
            // Shows the analytic detail of the given row in the detail grid; a null row leaves the
            // grid as it was.
            if (!TrabajaConPlanesAnaliticos)
            {
                return;
            }
            if (row != null)
            {
                brinoria.contabilidad.Predefinidos.SecundariasPredefinidos lineaActiva = ((AsientoPredefinido.LineaAsientoPredefinido)row.DataBoundItem)._PlanesAnaliticos;
                // The analytic lines of each line are loaded lazily, the first time the row is
                // shown.
                if (!lineaActiva.IsLoaded)
                {
                    lineaActiva._Load();
                }

                gridSecundariasPredefinido1._Negocio = lineaActiva;
                // Plan 2 is shown only when the current cell is in the PlanContable2 column; any
                // other column, including non-plan ones, shows plan 1.
                bool lPlan2 = (this._oGridLineas._Grid.CurrentCell != null && this._oGridLineas._Grid.CurrentCell.ColumnIndex == IndiceColumna("PlanContable2"));// Determina si pertenece al nivel 1 o al nivel 2
                gridSecundariasPredefinido producto = this.gridSecundariasPredefinido1;
                producto._PlanAnalitico = lPlan2 ? 2 : 1;
                producto._PlanContable = lPlan2 ? lineaActiva._CodigoPlan2 : lineaActiva._CodigoPlan1;
                // The detail grid is read-only when the form is read-only, the record is not being
                // edited, analytic plans are off or the line has no code for the selected plan.
                producto._ReadOnly = this._ReadOnly || !this.ElMantenimientoEstaEnEdicion() || !this.TrabajaConPlanesAnaliticos || string.IsNullOrWhiteSpace(producto._PlanContable);
            }
        }

        /// <summary>
        /// _Cuenta and _Definicion always get the editable state and colours, which match the
        /// "Campo obligatorio" legend; the IVA and retention cells follow the account.
        /// </summary>
        private void AjusteColoresInicialRow(DataGridViewRow row)
        {
            AjustarPropiedadesCelda(row, "_Cuenta", false);
            AjustarPropiedadesCelda(row, "_Definicion", false);
            EstablecerReadOnlyColumnasIvaRetencion(row);
        }


        /// <summary>
        /// Sets ReadOnly and both colours of one cell; true gives read-only colours, false the
        /// editable colours.
        /// </summary>
        private void AjustarPropiedadesCelda(DataGridViewRow row, string campo, bool soloLectura)
        {
            if (soloLectura)
            {
                row.Cells[campo].ReadOnly = true;
                row.Cells[campo].Style.BackColor = _colorCeldaReadonly;
                row.Cells[campo].Style.ForeColor = _colorTextoReadonly;
            }
            else
            {
                row.Cells[campo].ReadOnly = false;
                row.Cells[campo].Style.BackColor = _colorCeldaEditable;
                row.Cells[campo].Style.ForeColor = _colorTextoEditable;
            }
        }

        /// <summary>
        /// Changes only the colours of a cell, leaving its ReadOnly flag as it is; true gives
        /// read-only colours.
        /// </summary>
        private void AjustarPropiedadesCeldaSoloColor(DataGridViewRow row, string campo, bool valorOpcionalDeCelda)
        {
            if (valorOpcionalDeCelda)
            {
                row.Cells[campo].Style.BackColor = _colorCeldaReadonly;
                row.Cells[campo].Style.ForeColor = _colorTextoReadonly;
            }
            else
            {
                row.Cells[campo].Style.BackColor = _colorCeldaEditable;
                row.Cells[campo].Style.ForeColor = _colorTextoEditable;
            }
        }
        
        /// <summary>
        /// Used when the account or the no-sujeto flag changes: it reapplies the read-only rules
        /// and then empties every cell that has become read-only. For example, changing to an
        /// account that is neither IVA nor retention empties _BaseImp, _Tipo_Iva and _Tipo_Ret;
        /// with an empty account nothing is cleared.
        /// </summary>
        private void EstablecerReadOnlyConLimpiezaDeDatosColumnasIvaRetencion(DataGridViewRow toRow)
        {
            EstablecerReadOnlyColumnasIvaRetencion(toRow);

            string lcCuenta = toRow.Cells["_Cuenta"].Value.ToString();
            if (string.IsNullOrWhiteSpace(lcCuenta))
            {
                return;
            }
            bool lNoSujeto = Convert.ToBoolean(toRow.Cells["_IvaNoSujeto"].Value);
            bool ivaEditable = AsientoPredefinido.NoEsCuentaDeIVA(lcCuenta) && !lNoSujeto;
            bool retEditable = AsientoPredefinido.NoEsCuentaDeRetencion(lcCuenta);

            if (ivaEditable && retEditable)
            {
                toRow.Cells["_BaseImp"].Value = "";
            }
            if (ivaEditable)
            {
                toRow.Cells["_Tipo_Iva"].Value = "";
            }
            if (retEditable)
            {
                toRow.Cells["_Tipo_Ret"].Value = "";
            }
        }

        /// <summary>
        /// True only when the grid exists and holds at least one row.
        /// </summary>
        private bool TengoGridConLineas()
        {
            return _oGridLineas != null && _oGridLineas._Grid != null && _oGridLineas._Grid.Rows.Count > 0;
        }

        /// <summary>
        /// Reacts to changes in specific columns: the account updates the name, IVA/retention cells
        /// and analytics; the definition is expanded; no sujeto re-runs the IVA rules; debit,
        /// credit and plan columns update totals and the detail grid while editing a record that
        /// has a code.
        /// </summary>
        private void Evento_Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            // The account name comes from the bound line, which is expected to resolve
            // _Nombre_Cuenta from the new account code.
            if (e.RowIndex >= 0 && e.ColumnIndex == this.IndiceColumna("_Cuenta"))
            {
                //Establecer definición de la cuenta
                this.txtDenominacionCuenta.Text = ((AsientoPredefinido.LineaAsientoPredefinido)this._oGridLineas._Grid.Rows[e.RowIndex].DataBoundItem)._Nombre_Cuenta;
                DataGridViewRow tRowCuenta = this._oGridLineas._Grid.Rows[e.RowIndex];
                EstablecerReadOnlyConLimpiezaDeDatosColumnasIvaRetencion(tRowCuenta);
                ActualizarImagenPlanAnaliticoRowActual();
                CargarDatosAnalitica(this._oGridLineas._Grid.CurrentRow);
            }
            // Expansion uses the current cell, not e.RowIndex, so it applies to the line being
            // edited.
            if (e.RowIndex >= 0 && e.ColumnIndex == this.IndiceColumna("_Definicion"))
            {
                // Cambio definición de la línea
                DefinicionConcepto();
            }
            if (e.RowIndex >= 0 && e.ColumnIndex == this.IndiceColumna("_IvaNoSujeto"))
            {
                DataGridViewRow row = this._oGridLineas._Grid.Rows[e.RowIndex];
                EstablecerReadOnlyConLimpiezaDeDatosColumnasIvaRetencion(row);
            }

            // Totals and the plan code of the detail grid are updated only while editing a record
            // that has a code.
            if (this.TengoMantenimiento() && this.ElMantenimientoEstaEnEdicion())
            {
                if (e.RowIndex >= 0)
                {
                    if (e.ColumnIndex == this.IndiceColumna("_Debe") || e.ColumnIndex == this.IndiceColumna("_Haber"))
                    {
                        // TotalDebe and TotalHaber are given null and return the text shown in the
                        // total boxes.
                        this.txtboxTotalDebe.Text = this._AsientoPredefinido.TotalDebe(null);
                        this.txtboxTotalHaber.Text = this._AsientoPredefinido.TotalHaber(null);
                    }
                }


                if (e.RowIndex >= 0)
                {
                    if (e.ColumnIndex == IndiceColumna("PlanContable1") || e.ColumnIndex == IndiceColumna("PlanContable2"))
                    {
                        // The plan number comes from the changed column, and the detail grid takes
                        // the new code straight from the cell value.
                        bool lPlan2 = (e.ColumnIndex == IndiceColumna("PlanContable2"));// Determina si pertenece al nivel 1 o al nivel 2
                        ActualizarImagenPlanAnaliticoRowActual();
                        gridSecundariasPredefinido producto = this.gridSecundariasPredefinido1;
                        producto._PlanAnalitico = lPlan2 ? 2 : 1;
                        producto._PlanContable = Convert.ToString(this._oGridLineas._Grid[e.ColumnIndex, e.RowIndex].Value);
                    }

                }
            }

        }

        /// <summary>
        /// Replaces the current line's definition with the expansion of its trimmed text from
        /// _DefinicionConcepto; when the expansion is blank, the text typed by the user is kept.
        /// </summary>
        private void DefinicionConcepto()
        {
            DataGridViewCell oCell = this._oGridLineas._Grid.CurrentCell;
            if (oCell == null)
            {
                return;
            }
            brinoria.contabilidad.AsientoPredefinido.LineaAsientoPredefinido linea = (brinoria.contabilidad.AsientoPredefinido.LineaAsientoPredefinido)oCell.OwningRow.DataBoundItem;

            if (linea == null)
            {
                return;
            }

            string lcDefinicionConcepto = AsientoPredefinido.LineaAsientoPredefinido._DefinicionConcepto(linea._Definicion.Trim());
            if (!string.IsNullOrWhiteSpace(lcDefinicionConcepto))
            {
                linea._Definicion = lcDefinicionConcepto;
            }
        }

        /// <summary>
        /// True only when there is an entity with a non-blank code, so while a new record has no
        /// code yet the handlers guarded by it do nothing.
        /// </summary>
        private bool TengoMantenimiento()
        {
            return this._ewMante != null && !string.IsNullOrWhiteSpace(this._ewMante._Codigo);
        }

        /// <summary>
        /// True in the two editing states, EditandoRegistro and EntrandoNuevo; it reads _ewMante
        /// without checking for null, so callers test TengoMantenimiento first.
        /// </summary>
        private bool ElMantenimientoEstaEnEdicion()
        {
            return this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
        }

        /// <summary>
        /// Position of the named column in the lines grid.
        /// </summary>
        private int IndiceColumna(string tcNombreColumna)
        {
            return this._oGridLineas._Grid.Columns.IndexOf(this._oGridLineas._Grid.Columns[tcNombreColumna]);
        }

        /// <summary>
        /// Base locking runs first, then the lines grid, chained-entry box and detail grid are
        /// unlocked in the two editing states and locked in EsperandoCodigo, MostrandoRegistro and
        /// SinRegistro. Restablecer is enabled only outside editing. Any other state keeps what the
        /// base set.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            switch (this._ewMante._Estado)
            {
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro:
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo:
                    this._oGridLineas._ReadOnly = false;
                    this.menuRestablecer.Enabled = false;
                    this.txtAsientoPredefinidoConcatenado._ReadOnly = false;
                    this.gridSecundariasPredefinido1._ReadOnly = false;
                    break;
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                    this._oGridLineas._ReadOnly = true;
                    this.menuRestablecer.Enabled = true;
                    this.txtAsientoPredefinidoConcatenado._ReadOnly = true;
                    this.gridSecundariasPredefinido1._ReadOnly = true;
                    break;
                case brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                    this._oGridLineas._ReadOnly = true;
                    this.menuRestablecer.Enabled = true;
                    this.txtAsientoPredefinidoConcatenado._ReadOnly = true;
                    this.gridSecundariasPredefinido1._ReadOnly = true;
                    break;
                case brinoria.ewbase.ewMante._EstadosMantenimiento.SinRegistro:
                    this._oGridLineas._ReadOnly = true;
                    this.menuRestablecer.Enabled = true;
                    this.txtAsientoPredefinidoConcatenado._ReadOnly = true;
                    this.gridSecundariasPredefinido1._ReadOnly = true;
                    break;
            }
        }

        /// <summary>
        /// Duplicate, generator and periodicity are disabled while editing; each is checked by key
        /// because _PrepararMenu adds the generator only when wn_TipoProd is greater than zero and
        /// periodicity only when wl_Azure_Environment is false.
        /// </summary>
        protected override void _BloquearOpcionesMenu()
        {
            if (_MenuContext_OpcProc.Items.Count > 0)
            {
                bool lTengoMantenimientoEnEdicion = this.MantenimientoEnModoEdicion();
                if (_MenuContext_OpcProc.Items.ContainsKey("duplicar"))
                {
                    _MenuContext_OpcProc.Items["duplicar"].Enabled = !lTengoMantenimientoEnEdicion;
                }
                if (_MenuContext_OpcProc.Items.ContainsKey("generador"))
                {
                    _MenuContext_OpcProc.Items["generador"].Enabled = !lTengoMantenimientoEnEdicion;
                }
                if (_MenuContext_OpcProc.Items.ContainsKey("periodicidad"))
                {
                    _MenuContext_OpcProc.Items["periodicidad"].Enabled = !lTengoMantenimientoEnEdicion;
                }
            }
            base._BloquearOpcionesMenu();
        }

        /// <summary>
        /// Same condition as ElMantenimientoEstaEnEdicion.
        /// </summary>
        private bool MantenimientoEnModoEdicion()
        {
            return this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro ||
                this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
        }
        #region "Bindings propios de la pantalla"
        //BINDINGS PROPIOS DE LA PANTALLA 
        protected override void _Binding()
        {
            // Base binding runs first so the entity's values are in place before the
            // screen-specific controls are set.
            base._Binding();

            // The comparison is case-sensitive: only exactly "Directo" checks Directo; any other
            // value, including null or "directo", checks Reemplazo.
            if (string.Compare(_AsientoPredefinido._Tipo, "Directo", false) == 0)
                this.ewrdDirecto.Checked = true;
            else
                this.ewrdReemplazo.Checked = true;
            // Binds the chained-entry box's _Codigo to the entity's _Concatenar property.
            this.BindearControlPropiedadMante(this.txtAsientoPredefinidoConcatenado, "_Codigo", "_Concatenar");
            ActualizarTotalesDebeHaber();
            this.AjustesVisualesGrid();
        }

        /// <summary>
        /// Totals are refreshed only when the entity has a code; otherwise the boxes keep their
        /// text.
        /// </summary>
        private void ActualizarTotalesDebeHaber()
        {
            if (TengoMantenimiento())
            {
                this.txtboxTotalDebe.Text = this._AsientoPredefinido.TotalDebe(null);
                this.txtboxTotalHaber.Text = this._AsientoPredefinido.TotalHaber(null);
            }
        }
        #endregion "Bindings propios de la pantalla"
        /// <summary>
        /// Builds the screen's context menu after the base items, in this order: Periodicidad (when
        /// wl_Azure_Environment is false), Duplicar, Restablecer plantillas base and, when
        /// wn_TipoProd is greater than zero, a separator and the generator. The items are given
        /// names so _BloquearOpcionesMenu can find them by key.
        /// </summary>
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            if (this.DesignMode) { return; }
            // llamadoBase
            base._PrepararMenu(toMenuStrip);
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Azure_Environment")))
            {
                this._PreparaMenuPeriodicidad(toMenuStrip);
            }
            toMenuStrip.Items.Add("Duplicar");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "duplicar";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.DuplicarAsientoPredefinido);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            // The item is kept in a field because _BloquearControles enables it by state.
            this.menuRestablecer = toMenuStrip.Items.Add("Restablecer plantillas base");
            this.menuRestablecer.Name = "menuRestablecer";
            this.menuRestablecer.Click += new EventHandler(this.MenuRestablecer_Click);
            this.menuRestablecer.Visible = true;

            if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) > 0)
            {
                toMenuStrip.Items.Add(new ToolStripSeparator());
                toMenuStrip.Items.Add("Generador de asientos predefinidos");
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "generador";
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.GeneradorAsientosPredefinidos);
                toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
            }
        }

        /// <summary>
        /// Resets the templates through the entity and then refreshes the maintenance so the screen
        /// shows the result.
        /// </summary>
        void MenuRestablecer_Click(object sender, EventArgs e)
        {
            this._AsientoPredefinido.ResetAsientosPredefinidos();
            this._ewMante._Refresh();
        }

        /// <summary>
        /// Opens the generator dialog for the current code.
        /// </summary>
        private void GeneradorAsientosPredefinidos(object sender, EventArgs e)
        {
            AsientosPredefinidosGenerador oGenerador = new AsientosPredefinidosGenerador(this._ewMante._Codigo);
            oGenerador._ShowDialog();
        }

        /// <summary>
        /// Before the plan browser opens, fills it with the plans of the current line's account;
        /// with no current cell it opens unchanged.
        /// </summary>
        private void _btBrowPlan__Click_Before(ref bool tlOk)
        {
            if (this._oGridLineas._Grid.CurrentCell == null)
            {
                return;
            }
            int lnCurrRowIndex = this._oGridLineas._Grid.CurrentCell.RowIndex;
            DataGridViewRow row = this._oGridLineas._Grid.Rows[lnCurrRowIndex];

            BrowserCuentaPlanesAnaliticos(_btBrowPlan);
        }

        /// <summary>
        /// Loads the analytic plans of the current line's account into the browser. In full mode
        /// the title names the plan of the focused column and the list is filtered by the company's
        /// plan code; in short mode it lists all plans of the account. The Cuenta object is
        /// disposed when the using block ends.
        /// </summary>
        private void BrowserCuentaPlanesAnaliticos(btBrowser tobtBrowser)
        {
            DataGridViewCell oCell = this._oGridLineas._Grid.CurrentCell;
            if (oCell == null)
            {
                return;
            }
            AsientoPredefinido.LineaAsientoPredefinido linea = (AsientoPredefinido.LineaAsientoPredefinido)oCell.OwningRow.DataBoundItem;

            if (linea != null)
            {
                using (Cuenta oCuenta = new Cuenta(linea._Cuenta))
                {
                    if (_lPlanAnaliticoCompleto)
                    {
                        TituloPlanAnaliticoCompleto(tobtBrowser);
                        tobtBrowser._DatatablePersonalizado = oCuenta._DtPlanes(CodigoEmpresaPlanAnalitico());
                    }
                    else
                    {
                        tobtBrowser._Titulo = "Listado de planes analíticos de la cuenta contable " + linea._Cuenta;
                        tobtBrowser._DatatablePersonalizado = oCuenta._DtPlanes();
                    }
                    // Automatic conditions are turned off so the browser shows the custom table as
                    // given.
                    tobtBrowser._CondicionAutomaticaActiva = false;
                }
            }
        }

        /// <summary>
        /// Company plan code for the focused plan column in full mode; it returns an empty string
        /// in short mode, with no current cell or line, or when the focus is not on a plan column.
        /// </summary>
        private string CodigoEmpresaPlanAnalitico()
        {
            if (!_lPlanAnaliticoCompleto)
            {
                return "";
            }
            DataGridViewCell oCell = this._oGridLineas._Grid.CurrentCell;
            if (oCell == null)
            {
                return "";
            }
            AsientoPredefinido.LineaAsientoPredefinido linea = (AsientoPredefinido.LineaAsientoPredefinido)oCell.OwningRow.DataBoundItem;
            if (linea == null)
            {
                return "";
            }
            string lcPlanAnalitico = string.Empty;
            switch (ColumnaActualGridLineas())
            {
                case "PlanContable1":
                    lcPlanAnalitico = brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._EmpresaPlanAnalitico1;
                    break;
                case "PlanContable2":
                    lcPlanAnalitico = brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._EmpresaPlanAnalitico2;
                    break;
            }
            return lcPlanAnalitico;
        }

        /// <summary>
        /// Para el caso que sea el modo de planes analíticos completos, se establecerá el título del browser dependiendo de la columna en la que 
        /// se encuentre el foco (plan analítico 1 o plan analítico 2)
        /// </summary>
        /// <param name="tobtBrowser"></param>
        private void TituloPlanAnaliticoCompleto(btBrowser tobtBrowser)
        {
            // Outside the plan columns the title ends with an empty plan name.
            string lcColumnaActualLineas = ColumnaActualGridLineas();
            string lcDescPlanAnalitico = string.Empty;
            switch (lcColumnaActualLineas)
            {
                case "PlanContable1":
                    lcDescPlanAnalitico = brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._EmpresaNombrePlanAnalitico1;
                    break;
                case "PlanContable2":
                    lcDescPlanAnalitico = brinoria.contabilidad.Predefinidos.SecundariasPredefinidos._EmpresaNombrePlanAnalitico2;
                    break;
            }
            tobtBrowser._Titulo = "Listado de códigos analíticos del plan " + lcDescPlanAnalitico;
        }

        private void _btMantePlan__Click_Before(ref bool tlOk)
        {
            // In full mode the plan maintenance opens on the code in the focused plan cell.
            if (_lPlanAnaliticoCompleto)
            {
                _btMantePlan._Codigo = CodigoPlanAnalitico_NavigateMante();
            }
        }
        /// <summary>
        /// Si se trabaja con planes analíticos completos, se devuelve el código del plan analítico sobre el que esté el foco, ya sea en la columna
        /// del plan analítico 1 o la columna del plan analítico 2.
        /// </summary>
        /// <returns></returns>
        private string CodigoPlanAnalitico_NavigateMante()
        {
            // Returns the line's own code in the focused plan column, not the company plan code
            // returned by CodigoEmpresaPlanAnalitico.
            if (!_lPlanAnaliticoCompleto)
            {
                return "";
            }
            DataGridViewCell oCell = this._oGridLineas._Grid.CurrentCell;
            if (oCell == null)
            {
                return "";
            }
            AsientoPredefinido.LineaAsientoPredefinido linea = (AsientoPredefinido.LineaAsientoPredefinido)oCell.OwningRow.DataBoundItem;
            if (linea == null)
            {
                return "";
            }
            string lcPlanAnalitico = string.Empty;
            switch (ColumnaActualGridLineas())
            {
                case "PlanContable1":
                    lcPlanAnalitico = linea._PlanContable1;
                    break;
                case "PlanContable2":
                    lcPlanAnalitico = linea._PlanContable2;
                    break;
            }
            return lcPlanAnalitico;
        }

        /// <summary>
        /// Name of the current cell's column, or an empty string when there is no current row.
        /// </summary>
        private string ColumnaActualGridLineas()
        {
            string lcColumna = string.Empty;
            if (_oGridLineas._Grid.CurrentRow != null)
            {
                DataGridViewCell oCell = this._oGridLineas._Grid.CurrentCell;
                int intRow = this._oGridLineas._Grid.CurrentRow.Index;
                lcColumna = oCell.OwningColumn.Name;
            }
            return lcColumna;
        }
        /// <summary>
        /// En las columnas de cuenta selecciona el browser de cuentas o de nivel según la longitud del código de la celda;
        /// en las columnas de plan analítico prepara el browser de planes analíticos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="toBrowser"></param>
        private void Evento_oManteGrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            // Worked example: "57" in the account cell has length 2 and opens _btBrowserNivel2,
            // while "5720001" has length 7 and opens _btBrowserCuentas.
            if (sender != null)
            {
                brinoria.objetos.UserControls.Mantegrid producto = sender as brinoria.objetos.UserControls.Mantegrid;
                if (producto != null)
                {
                    int lCurrentCol = producto._CurrentCel.ColumnIndex;
                    int lColNivelCuenta = _oGridLineas._Grid.Columns.IndexOf(this._oGridLineas._Grid.Columns["_Cuenta"]);
                    int lColNivelCta = _oGridLineas._Grid.Columns.IndexOf(this._oGridLineas._Grid.Columns["_Cta"]);
                    //// columna con nivel cuenta
                    if (lCurrentCol == lColNivelCuenta || lCurrentCol == lColNivelCta)
                    {
                        if (producto._CurrentCel.IsInEditMode && producto._Grid.IsCurrentCellDirty)
                        {
                            // A pending edit is committed first so Value holds the text the user
                            // has typed.
                            producto._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        }
                        int lNivel = Convert.ToString(producto._CurrentCel.Value).Length;
                        if (lNivel.Equals(0))
                        {
                            // For an empty cell the level menu is shown at the mouse position and
                            // messages are pumped with DoEvents until _nivelDeBrowser leaves -1,
                            // either through an item click or through the VisibleChanged default
                            // of 3.
                            _nivelDeBrowser = -1;
                            _MenuSeleccionBrowser.Show(Cursor.Position.X, Cursor.Position.Y);
                            while (_nivelDeBrowser.Equals(-1))
                            {
                                System.Windows.Forms.Application.DoEvents();
                            }
                            lNivel = _nivelDeBrowser;
                        }
                        switch (lNivel)
                        {
                            case 1:
                                toBrowser = _btBrowserNivel1;
                                break;
                            case 2:
                                toBrowser = _btBrowserNivel2;
                                break;
                            case 3:
                                toBrowser = _btBrowserNivel3;
                                break;
                            case 4:
                                toBrowser = _btBrowserNivel4;
                                break;
                            default:
                                toBrowser = _btBrowserCuentas;
                                break;
                        }
                    }
                    else if (lCurrentCol == this.IndiceColumna("PlanContable1") || lCurrentCol == this.IndiceColumna("PlanContable2"))
                    {
                        int lnCurrRowIndex = this._oGridLineas._Grid.CurrentCell.RowIndex;
                        DataGridViewRow row = this._oGridLineas._Grid.Rows[lnCurrRowIndex];

                        this.BrowserCuentaPlanesAnaliticos(_btBrowPlan);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the maintenance opened by F5 on _Cuenta or _Cta by code length, the same way as
        /// F4, but an empty cell goes straight to accounts with no menu.
        /// </summary>
        private void Evento_oManteGrid__F5_BeforeClick(object sender, ref btMante toMante)
        {
            if (sender != null)
            {
                brinoria.objetos.UserControls.Mantegrid producto = sender as brinoria.objetos.UserControls.Mantegrid;
                if (producto != null)
                {
                    int lCurrentCol = producto._CurrentCel.ColumnIndex;
                    int lColNivelCuenta = _oGridLineas._Grid.Columns.IndexOf(this._oGridLineas._Grid.Columns["_Cuenta"]);
                    int lColNivelCta = _oGridLineas._Grid.Columns.IndexOf(this._oGridLineas._Grid.Columns["_Cta"]);
                    // Set on the object passed in, before the switch may replace it; of the
                    // replacements only _btManteCuentas is set to false explicitly, in
                    // Inicializar_Browsers_Mantes.
                    toMante._CrearNuevoCodigo = false;
                    //// columna con nivel cuenta
                    if (lCurrentCol == lColNivelCuenta || lCurrentCol == lColNivelCta)
                    {
                        if (producto._CurrentCel.IsInEditMode && producto._Grid.IsCurrentCellDirty)
                        {
                            producto._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        }
                        switch (Convert.ToString(producto._CurrentCel.Value).Length)
                        {
                            case 1:
                                toMante = _btManteNivel1;
                                break;
                            case 2:
                                toMante = _btManteNivel2;
                                break;
                            case 3:
                                toMante = _btManteNivel3;
                                break;
                            case 4:
                                toMante = _btManteNivel4;
                                break;
                            default:
                                toMante = _btManteCuentas;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After an accepted browser choice in the _Definicion column, the chosen code is expanded
        /// with _DefinicionConcepto and written into the cell; the cell is put into edit mode first
        /// if needed and the value is committed.
        /// </summary>
        private void _oGridLineas__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            if (tlAceptar)
            {
                DataGridViewCell oCell = this._oGridLineas._Grid.CurrentCell;
                if (oCell == null)
                {
                    return;
                }

                int lCurrentCol = oCell.ColumnIndex;
                int lColDefiniCon = _oGridLineas._Grid.Columns.IndexOf(this._oGridLineas._Grid.Columns["_Definicion"]);
                // Check lineaAsientoPredefinido
                if (lCurrentCol != lColDefiniCon)
                {
                    return;
                }
                if ((AsientoPredefinido.LineaAsientoPredefinido)oCell.OwningRow.DataBoundItem == null)
                {
                    return;
                }

                // Tratar Desde donde se llama al Browser y Seleccionar el campo definición del grid Líneas concepto
                if (toBrowser == null || toBrowser._Codigo == null)
                {
                    return;
                }
                // The browser's _Codigo is emptied right after it is read, whether or not the
                // expansion gives text.
                string lcDefinicionConcepto = AsientoPredefinido.LineaAsientoPredefinido._DefinicionConcepto(toBrowser._Codigo);
                toBrowser._Codigo = "";
                if (!string.IsNullOrWhiteSpace(lcDefinicionConcepto))
                {
                    if (!_oGridLineas._CurrentCel.IsInEditMode)
                    {
                        _oGridLineas._Grid.BeginEdit(true);
                    }
                    _oGridLineas._Grid.Rows[_oGridLineas._CurrentCel.RowIndex].Cells["_Definicion"].Value = lcDefinicionConcepto;
                    _oGridLineas._Grid.CommitEdit(0);
                    _oGridLineas._Grid.Refresh();
                }
            }
        }

        private void LoLineas__Error_Validar_Linea_Asiento_Predefinido(string tcErrorMessage)
        {
        }

        /// <summary>
        /// Duplicates the current entry through frmDuplicarMante. Read-only users get a warning; a
        /// record still being entered as new cannot be a source; on success the user can open the
        /// copy, or it is selected in the list tab when WL_LISTASPREVM is on and that tab exists.
        /// </summary>
        private void DuplicarAsientoPredefinido(object sender, EventArgs e)
        {
            if (this._NivelAcceso == brinoria.formul._TiposAccesosPantalla.SoloLectura)
            {
                FUNCTIONS._MessageBox("No es posible realizar esta acción por que el usuario sólo tiene acceso de 'Sólo Lectura' a la pantalla de 'Asientos predefinidos'", "Asientos predefinidos", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                return;
            }
            if (this._AsientoPredefinido != null && !string.IsNullOrWhiteSpace(this._AsientoPredefinido._Codigo))
            {
                // A hidden form gets a title first, so the dialogs it opens have a proper caption.
                if (!this.Visible)
                {
                    this.Text = "Mantenimiento de asientos predefinidos";
                }
                if (_AsientoPredefinido._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    _MessageBox("El código del asiento predefinido origen no existe. Para poder duplicar un asiento predefinido debe existir el asiento predefinido origen", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    // DialogResult None keeps a modal form open after the message.
                    DialogResult = System.Windows.Forms.DialogResult.None;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(this._AsientoPredefinido._Codigo))
                    {
                        _MessageBox("Debe seleccionar un asiento predefinido primero", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    }
                    else
                    {
                        brinoria.formul.Forms.frmDuplicarMante f = new brinoria.formul.Forms.frmDuplicarMante(this._AsientoPredefinido, "Asiento predefinido", typeof(brinoria.txtbox.UserControls.txtAsientoPredefinido), this._AsientoPredefinido._Codigo, true);
                        f._ShowDialog();
                        if (System.Windows.Forms.DialogResult.Yes == f.DialogResult)
                        {
                            string lcMsgInfo = "Se ha creado el asiento predefinido " + f.lcNewCodigo + ".";
                            // Without the preview list, or without a list tab, the user is asked
                            // whether to open the copy.
                            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)) || _BrowserTabMante == null)
                            {
                                lcMsgInfo = lcMsgInfo + System.Environment.NewLine + "¿Desea ver el asiento predefinido duplicado? ";
                                DialogResult = _MessageBox(lcMsgInfo, System.Windows.Forms.MessageBoxButtons.YesNo,
                                   System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes);
                                if (DialogResult == System.Windows.Forms.DialogResult.Yes)
                                {
                                    // A hidden form switches to the new entry: context menu items
                                    // are removed from last to first so the remaining indexes stay
                                    // valid, the menu is rebuilt for the new entity, and then the
                                    // entity is loaded and the form shown.
                                    if (!this.Visible)
                                    {
                                        _AsientoPredefinido = new AsientoPredefinido(f.lcNewCodigo);
                                        for (int i = _MenuContext_OpcProc.Items.Count - 1; i >= 0; i--)
                                        {
                                            _MenuContext_OpcProc.Items.RemoveAt(i);
                                        }
                                        this._PrepararMenu(this._MenuContext_OpcProc);
                                        this._AsientoPredefinido._Load();
                                        this._Show();
                                    }
                                    else
                                    {
                                        DialogResult = System.Windows.Forms.DialogResult.None;
                                        // A visible form stays open and is moved to the new code
                                        // by setting _Codigo.
                                        this._AsientoPredefinido._Codigo = f.lcNewCodigo;
                                    }
                                }
                            }
                            else
                            {
                                this._AsientoPredefinido._Codigo = f.lcNewCodigo;
                                _BrowserTabMante._SeleccionarLinea(this._AsientoPredefinido._Codigo);
                            }
                        }
                        else
                        {
                            // The error text from the duplicate dialog is used when it has one;
                            // otherwise a generic message is shown.
                            string lcMsgError = "No se ha podido ejecutar la duplicación.";
                            if (!string.IsNullOrWhiteSpace(f.lcMsgError))
                            {
                                lcMsgError = f.lcMsgError;
                            }
                            _MessageBox(lcMsgError, "Duplicar asiento predefinido", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                            DialogResult = System.Windows.Forms.DialogResult.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inicializacion de los Browsers propios del la pantalla
        /// </summary>
        private void Inicializar_Browsers_Mantes()
        {
            //BROWSERS
            this._btBrowserCuentas._Campo_Predet = "CODIGO";
            // The accounts browser lists code, name and NIF from CUENTAS in the GESTION database,
            // with CODIGO as key and default field; the four level browsers list code and name
            // from NIVEL1 to NIVEL4.
            this._btBrowserCuentas._Campos = "CODIGO,NOMBRE,CIF";
            this._btBrowserCuentas._Clave = "CODIGO";
            this._btBrowserCuentas._Condicion = "";
            this._btBrowserCuentas._DataBase = "GESTION";
            this._btBrowserCuentas._Tabla = "CUENTAS";
            this._btBrowserCuentas._Titulo = "Listado de cuentas contables";
            this._btBrowserCuentas._Titulos_Campos = "Código, Nombre, NIF";

            this._btBrowserNivel1._Campo_Predet = "CODIGO";
            this._btBrowserNivel1._Campos = "CODIGO,NOMBRE";
            this._btBrowserNivel1._Clave = "CODIGO";
            this._btBrowserNivel1._Condicion = "";
            this._btBrowserNivel1._DataBase = "GESTION";
            this._btBrowserNivel1._Tabla = "NIVEL1";
            this._btBrowserNivel1._Titulo = "Listado de nivel 1";
            this._btBrowserNivel1._Titulos_Campos = "Código, Nombre";

            this._btBrowserNivel2._Campo_Predet = "CODIGO";
            this._btBrowserNivel2._Campos = "CODIGO,NOMBRE";
            this._btBrowserNivel2._Clave = "CODIGO";
            this._btBrowserNivel2._Condicion = "";
            this._btBrowserNivel2._DataBase = "GESTION";
            this._btBrowserNivel2._Tabla = "NIVEL2";
            this._btBrowserNivel2._Titulo = "Listado de nivel 2";
            this._btBrowserNivel2._Titulos_Campos = "Código, Nombre";

            this._btBrowserNivel3._Campo_Predet = "CODIGO";
            this._btBrowserNivel3._Campos = "CODIGO,NOMBRE";
            this._btBrowserNivel3._Clave = "CODIGO";
            this._btBrowserNivel3._Condicion = "";
            this._btBrowserNivel3._DataBase = "GESTION";
            this._btBrowserNivel3._Tabla = "NIVEL3";
            this._btBrowserNivel3._Titulo = "Listado de nivel 3";
            this._btBrowserNivel3._Titulos_Campos = "Código, Nombre";

            this._btBrowserNivel4._Campo_Predet = "CODIGO";
            this._btBrowserNivel4._Campos = "CODIGO,NOMBRE";
            this._btBrowserNivel4._Clave = "CODIGO";
            this._btBrowserNivel4._Condicion = "";
            this._btBrowserNivel4._DataBase = "GESTION";
            this._btBrowserNivel4._Tabla = "NIVEL4";
            this._btBrowserNivel4._Titulo = "Listado de nivel 4";
            this._btBrowserNivel4._Titulos_Campos = "Código, Nombre";

            //MANTENIMIENTOS
            this._btManteCuentas._Form = "CUENTAS";
            // The maintenance buttons open the form of the same name; only the accounts
            // maintenance is told not to create new codes.
            this._btManteCuentas._NombreManteNet = "CUENTAS";
            this._btManteCuentas._CrearNuevoCodigo = false;

            this._btManteNivel1._Form = "NIVEL1";
            this._btManteNivel1._NombreManteNet = "NIVEL1";

            this._btManteNivel2._Form = "NIVEL2";
            this._btManteNivel2._NombreManteNet = "NIVEL2";

            this._btManteNivel3._Form = "NIVEL3";
            this._btManteNivel3._NombreManteNet = "NIVEL3";

            this._btManteNivel4._Form = "NIVEL4";
            this._btManteNivel4._NombreManteNet = "NIVEL4";

        }

        /// <summary>
        /// The Periodicidad submenu is rebuilt each time it opens, so it reflects the current code;
        /// before the first opening it holds only the execution item, with no separator.
        /// </summary>
        private void _PreparaMenuPeriodicidad(ewcontextmenustrip toMenuStrip)
        {
            ToolStripMenuItem _miPeriodicidad = new ToolStripMenuItem("Periodicidad") { Name = "periodicidad", Visible = true };
            _miPeriodicidad.DropDownOpening += (object sender, EventArgs e) =>
                {
                    _miPeriodicidad.DropDownItems.Clear();
                    this._Menu_PeriodicidadLoad(_miPeriodicidad);
                };
            this._Menu_PeriodicidadEjecucion(_miPeriodicidad, false);
            toMenuStrip.Items.Add(_miPeriodicidad);
        }

        /// <summary>
        /// Without a code the submenu holds Configuración, a separator and the execution item. With
        /// a code it holds Configuración and, if _GetAsiPeriod succeeds, a separator and one item
        /// per stored periodicity, followed by the execution item with its own separator.
        /// </summary>
        private void _Menu_PeriodicidadLoad(ToolStripMenuItem loItem)
        {
            ToolStripSeparator separador = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));

            loItem.DropDownItems.Clear();
            if (string.IsNullOrWhiteSpace(_ewMante._Codigo))
            {
                this._Menu_PeriodicidadLoadNuevo(loItem);
                loItem.DropDownItems.Add(separador);
                this._Menu_PeriodicidadEjecucion(loItem, false);
            }
            else
            {
                this._Menu_PeriodicidadLoadNuevo(loItem);
                DataTable ldtPeriodicidades = new DataTable();
                if (AsientoPredefinidoTarea._GetAsiPeriod(_ewMante._Codigo, ref ldtPeriodicidades))
                {
                    loItem.DropDownItems.Add(separador);
                    if (ldtPeriodicidades != null && ldtPeriodicidades.Rows.Count > 0)
                    {
                        ToolStripMenuItem lsActual;
                        foreach (DataRow r in ldtPeriodicidades.Rows)
                        {
                            // Each periodicity item is named regPeriodicidad plus its id and keeps
                            // the id as an int in Tag; for example, rows with ids 4 and 7 give
                            // regPeriodicidad4 and regPeriodicidad7.
                            lsActual = new ToolStripMenuItem(r["nombre"].ToString().Trim()) { Name = "regPeriodicidad" + r["id"].ToString(), Tag = Convert.ToInt32(r["id"]) };
                            lsActual.Click += new EventHandler(this._Menu_PeriodicidadEdit);
                            lsActual.Visible = true;
                            loItem.DropDownItems.Add(lsActual);
                        }
                    }
                }
                this._Menu_PeriodicidadEjecucion(loItem, true);
            }
        }

        /// <summary>
        /// Opens the scheduler on the periodicity whose id is stored in the clicked item's Tag.
        /// </summary>
        private void _Menu_PeriodicidadEdit(object sender, EventArgs e)
        {
            ToolStripMenuItem loMenuItem = (ToolStripMenuItem)sender;
            if (loMenuItem.Tag != null)
            {
                frmAsientosPredefinidosProgramador frm = new frmAsientosPredefinidosProgramador(this._ewMante._Codigo, (int)loMenuItem.Tag);
                frm._ShowDialog();
            }
        }

        private void _Menu_PeriodicidadLoadNuevo(ToolStripMenuItem loItem)
        {
            ToolStripMenuItem lsActual = new ToolStripMenuItem("Configuración") { Name = "periodicidadnuevo" };
            lsActual.Click += new EventHandler(this._Menu_Periodicidad);
            lsActual.Visible = true;
            loItem.DropDownItems.Add(lsActual);
        }

        private void _Menu_Periodicidad(object sender, EventArgs e)
        {

            // Id 0 opens the scheduler for a new periodicity of the current entry.
            frmAsientosPredefinidosProgramador frm = new frmAsientosPredefinidosProgramador(this._ewMante._Codigo, 0);
            frm._ShowDialog();
        }

        /// <summary>
        /// Adds the execution item, preceded by a separator when tlSeparador is true.
        /// </summary>
        private void _Menu_PeriodicidadEjecucion(ToolStripMenuItem loItem, bool tlSeparador = true)
        {
            ToolStripMenuItem lsActual;
            if (tlSeparador)
            {
                ToolStripSeparator separador = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
                loItem.DropDownItems.Add(separador);
            }
            lsActual = new ToolStripMenuItem("Ejecución de tareas programadas") { Name = "periodicidadejecutar" };
            lsActual.Click += new EventHandler(this._Menu_Ejecutar);
            lsActual.Visible = true;
            loItem.DropDownItems.Add(lsActual);
        }

        private void _Menu_Ejecutar(object sender, EventArgs e)
        {
            frmAsientosPredefinidosTareaProgramada frm = new frmAsientosPredefinidosTareaProgramada();
            // The current code is passed as both arguments.
            frm._SetAsientoPredefinido(this._ewMante._Codigo, this._ewMante._Codigo);
            frm._ShowDialog();
        }
        #endregion"Métodos propios del formulario"

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, if any, before the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosPredefinidos));
            this._oGridLineas = new brinoria.objetos.UserControls.Mantegrid();
            this.lblTipo = new brinoria.objetos.ewlabel();
            this.ewradiobuttonGroup1 = new brinoria.objetos.ewradiobuttonGroup();
            this.ewrdReemplazo = new brinoria.objetos.ewradiobutton();
            this.ewrdDirecto = new brinoria.objetos.ewradiobutton();
            this.ewPanelNombreCta = new brinoria.objetos.ewpanel();
            this.txtDenominacionCuenta = new brinoria.objetos.ewtextbox();
            this.lblDefCta = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.TituloPlanesAnalilticos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTotales = new brinoria.objetos.ewpanel();
            this.panelLeyenda = new brinoria.objetos.ewpanel();
            this.lblColorObligatorio = new brinoria.objetos.ewlabel();
            this.panelColorObligatorio = new brinoria.objetos.ewpanel();
            this.txtboxTotalHaber = new brinoria.objetos.ewtextbox();
            this.lblTotalHaber = new brinoria.objetos.ewlabel();
            this.txtboxTotalDebe = new brinoria.objetos.ewtextbox();
            this.lblTotalDebe = new brinoria.objetos.ewlabel();
            this.gridSecundariasPredefinido1 = new brinoria.contabilidad.UserControls.gridSecundariasPredefinido();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.txtAsientoPredefinidoConcatenado = new brinoria.txtbox.UserControls.txtAsientoPredefinido();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewradiobuttonGroup1.SuspendLayout();
            this.ewPanelNombreCta.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.TituloPlanesAnalilticos.SuspendLayout();
            this.ewPanelTotales.SuspendLayout();
            this.panelLeyenda.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ewtextboxNombre.Size = new System.Drawing.Size(701, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1008, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewradiobuttonGroup1);
            this.tabPageCodigoNombre.Controls.Add(this.ewpanel1);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1000, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewpanel1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewradiobuttonGroup1, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(1008, 557);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtablelayoutpanel1);
            this.tpGeneral.Size = new System.Drawing.Size(1000, 525);
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1008, 729);
            this._oToolStripContainer.Size = new System.Drawing.Size(1008, 729);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(3026, 25);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(3026, 25);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(2826, 1);
            // 
            // _oGridLineas
            // 
            this._oGridLineas._Anadir_Location = new System.Drawing.Point(0, 0);
            this._oGridLineas._Anadir_Text = "Añadir";
            this._oGridLineas._Anadir_Tooltip = "";
            this._oGridLineas._Borrar_Location = new System.Drawing.Point(82, 221);
            this._oGridLineas._Borrar_Text = "Borrar";
            this._oGridLineas._Borrar_Tooltip = "";
            this._oGridLineas._CurrentCel = null;
            this._oGridLineas._Insertar_Text = "Insertar";
            this._oGridLineas._Insertar_Tooltip = "";
            this._oGridLineas._InsertarConIntro = true;
            this._oGridLineas._ManteTRel = null;
            this._oGridLineas._MostrarBrowMante = false;
            this._oGridLineas._ReadOnly = false;
            this._oGridLineas._RecuadroVisible = false;
            this._oGridLineas._Tactil = false;
            this._oGridLineas._Texto_Borrar_Registro = "";
            this._oGridLineas.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oGridLineas.Location = new System.Drawing.Point(3, 43);
            this._oGridLineas.Name = "_oGridLineas";
            this._oGridLineas.Size = new System.Drawing.Size(988, 212);
            this._oGridLineas.TabIndex = 0;
            // 
            // lblTipo
            // 
            this.lblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipo.AutoSize = true;
            this.lblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipo.Location = new System.Drawing.Point(3, 7);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(37, 17);
            this.lblTipo.TabIndex = 7;
            this.lblTipo.Text = "Tipo:";
            // 
            // ewradiobuttonGroup1
            // 
            this.ewradiobuttonGroup1._Tooltip = "";
            this.ewradiobuttonGroup1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewradiobuttonGroup1.Controls.Add(this.ewrdReemplazo);
            this.ewradiobuttonGroup1.Controls.Add(this.lblTipo);
            this.ewradiobuttonGroup1.Controls.Add(this.ewrdDirecto);
            this.ewradiobuttonGroup1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewradiobuttonGroup1.Location = new System.Drawing.Point(6635, 4);
            this.ewradiobuttonGroup1.Name = "ewradiobuttonGroup1";
            this.ewradiobuttonGroup1.Size = new System.Drawing.Size(301, 30);
            this.ewradiobuttonGroup1.TabIndex = 8;
            // 
            // ewrdReemplazo
            // 
            this.ewrdReemplazo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdReemplazo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdReemplazo.AutoSize = true;
            this.ewrdReemplazo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrdReemplazo.Location = new System.Drawing.Point(184, 6);
            this.ewrdReemplazo.Name = "ewrdReemplazo";
            this.ewrdReemplazo.Size = new System.Drawing.Size(91, 20);
            this.ewrdReemplazo.TabIndex = 1;
            this.ewrdReemplazo.Text = "&Reemplazo";
            this.ewrdReemplazo.UseVisualStyleBackColor = true;
            // 
            // ewrdDirecto
            // 
            this.ewrdDirecto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdDirecto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdDirecto.AutoSize = true;
            this.ewrdDirecto.Checked = true;
            this.ewrdDirecto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrdDirecto.Location = new System.Drawing.Point(87, 6);
            this.ewrdDirecto.Name = "ewrdDirecto";
            this.ewrdDirecto.Size = new System.Drawing.Size(67, 20);
            this.ewrdDirecto.TabIndex = 0;
            this.ewrdDirecto.TabStop = true;
            this.ewrdDirecto.Text = "&Directo";
            this.ewrdDirecto.UseVisualStyleBackColor = true;
            // 
            // ewPanelNombreCta
            // 
            this.ewPanelNombreCta.Controls.Add(this.txtDenominacionCuenta);
            this.ewPanelNombreCta.Controls.Add(this.lblDefCta);
            this.ewPanelNombreCta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelNombreCta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelNombreCta.Location = new System.Drawing.Point(0, 0);
            this.ewPanelNombreCta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelNombreCta.Name = "ewPanelNombreCta";
            this.ewPanelNombreCta.Size = new System.Drawing.Size(994, 40);
            this.ewPanelNombreCta.TabIndex = 1;
            // 
            // txtDenominacionCuenta
            // 
            this.txtDenominacionCuenta._CanChangeStyle = false;
            this.txtDenominacionCuenta._ErrorValidation = false;
            this.txtDenominacionCuenta._NoMostrarTecladoTactil = false;
            this.txtDenominacionCuenta._PasswordChar = '\0';
            this.txtDenominacionCuenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDenominacionCuenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDenominacionCuenta._SoloNumeros = false;
            this.txtDenominacionCuenta._Tactil_Teclat_Numeric = false;
            this.txtDenominacionCuenta._Tooltip = "";
            this.txtDenominacionCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDenominacionCuenta.Location = new System.Drawing.Point(157, 10);
            this.txtDenominacionCuenta.Name = "txtDenominacionCuenta";
            this.txtDenominacionCuenta.Size = new System.Drawing.Size(377, 22);
            this.txtDenominacionCuenta.TabIndex = 1;
            // 
            // lblDefCta
            // 
            this.lblDefCta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDefCta.AutoSize = true;
            this.lblDefCta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDefCta.Location = new System.Drawing.Point(3, 12);
            this.lblDefCta.Name = "lblDefCta";
            this.lblDefCta.Size = new System.Drawing.Size(143, 17);
            this.lblDefCta.TabIndex = 0;
            this.lblDefCta.Text = "Definición de la cuenta:";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.TituloPlanesAnalilticos, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelNombreCta, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this._oGridLineas, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTotales, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.gridSecundariasPredefinido1, 0, 4);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 6;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(994, 519);
            this.ewtablelayoutpanel1.TabIndex = 2;
            // 
            // TituloPlanesAnalilticos
            // 
            this.TituloPlanesAnalilticos._Panel.AllowDrop = true;
            this.TituloPlanesAnalilticos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloPlanesAnalilticos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.TituloPlanesAnalilticos._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloPlanesAnalilticos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloPlanesAnalilticos._Panel.Name = "_Panel";
            this.TituloPlanesAnalilticos._Panel.Size = new System.Drawing.Size(994, 32);
            this.TituloPlanesAnalilticos._Panel.TabIndex = 1;
            this.TituloPlanesAnalilticos._Titulo = "Detalle planes analíticos";
            this.TituloPlanesAnalilticos.AllowDrop = true;
            this.TituloPlanesAnalilticos.BackColor = System.Drawing.SystemColors.Control;
            this.TituloPlanesAnalilticos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloPlanesAnalilticos.Font = new System.Drawing.Font("Arial", 9.75F);
            this.TituloPlanesAnalilticos.Location = new System.Drawing.Point(0, 298);
            this.TituloPlanesAnalilticos.Margin = new System.Windows.Forms.Padding(0);
            this.TituloPlanesAnalilticos.Name = "TituloPlanesAnalilticos";
            this.TituloPlanesAnalilticos.Size = new System.Drawing.Size(994, 32);
            this.TituloPlanesAnalilticos.TabIndex = 3;
            // 
            // ewPanelTotales
            // 
            this.ewPanelTotales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTotales.Controls.Add(this.panelLeyenda);
            this.ewPanelTotales.Controls.Add(this.txtboxTotalHaber);
            this.ewPanelTotales.Controls.Add(this.lblTotalHaber);
            this.ewPanelTotales.Controls.Add(this.txtboxTotalDebe);
            this.ewPanelTotales.Controls.Add(this.lblTotalDebe);
            this.ewPanelTotales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTotales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTotales.Location = new System.Drawing.Point(0, 258);
            this.ewPanelTotales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTotales.Name = "ewPanelTotales";
            this.ewPanelTotales.Size = new System.Drawing.Size(994, 40);
            this.ewPanelTotales.TabIndex = 2;
            // 
            // panelLeyenda
            // 
            this.panelLeyenda.AutoSize = true;
            this.panelLeyenda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLeyenda.Controls.Add(this.lblColorObligatorio);
            this.panelLeyenda.Controls.Add(this.panelColorObligatorio);
            this.panelLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelLeyenda.Location = new System.Drawing.Point(607, 6);
            this.panelLeyenda.Name = "panelLeyenda";
            this.panelLeyenda.Size = new System.Drawing.Size(144, 24);
            this.panelLeyenda.TabIndex = 4;
            // 
            // lblColorObligatorio
            // 
            this.lblColorObligatorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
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
            this.panelColorObligatorio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(96)))), ((int)(((byte)(167)))));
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
            this.txtboxTotalHaber._ErrorValidation = false;
            this.txtboxTotalHaber._NoMostrarTecladoTactil = false;
            this.txtboxTotalHaber._PasswordChar = '\0';
            this.txtboxTotalHaber._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtboxTotalHaber._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtboxTotalHaber._SoloNumeros = false;
            this.txtboxTotalHaber._Tactil_Teclat_Numeric = false;
            this.txtboxTotalHaber._Tooltip = "";
            this.txtboxTotalHaber.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtboxTotalHaber.Location = new System.Drawing.Point(420, 9);
            this.txtboxTotalHaber.Name = "txtboxTotalHaber";
            this.txtboxTotalHaber.ReadOnly = true;
            this.txtboxTotalHaber.Size = new System.Drawing.Size(120, 22);
            this.txtboxTotalHaber.TabIndex = 3;
            // 
            // lblTotalHaber
            // 
            this.lblTotalHaber._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTotalHaber.AutoSize = true;
            this.lblTotalHaber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTotalHaber.Location = new System.Drawing.Point(330, 11);
            this.lblTotalHaber.Name = "lblTotalHaber";
            this.lblTotalHaber.Size = new System.Drawing.Size(83, 17);
            this.lblTotalHaber.TabIndex = 2;
            this.lblTotalHaber.Text = "Total Haber: ";
            // 
            // txtboxTotalDebe
            // 
            this.txtboxTotalDebe._CanChangeStyle = false;
            this.txtboxTotalDebe._ErrorValidation = false;
            this.txtboxTotalDebe._NoMostrarTecladoTactil = false;
            this.txtboxTotalDebe._PasswordChar = '\0';
            this.txtboxTotalDebe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtboxTotalDebe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtboxTotalDebe._SoloNumeros = false;
            this.txtboxTotalDebe._Tactil_Teclat_Numeric = false;
            this.txtboxTotalDebe._Tooltip = "";
            this.txtboxTotalDebe.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtboxTotalDebe.Location = new System.Drawing.Point(152, 9);
            this.txtboxTotalDebe.Name = "txtboxTotalDebe";
            this.txtboxTotalDebe.ReadOnly = true;
            this.txtboxTotalDebe.Size = new System.Drawing.Size(120, 22);
            this.txtboxTotalDebe.TabIndex = 1;
            // 
            // lblTotalDebe
            // 
            this.lblTotalDebe._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTotalDebe.AutoSize = true;
            this.lblTotalDebe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTotalDebe.Location = new System.Drawing.Point(64, 11);
            this.lblTotalDebe.Name = "lblTotalDebe";
            this.lblTotalDebe.Size = new System.Drawing.Size(78, 17);
            this.lblTotalDebe.TabIndex = 0;
            this.lblTotalDebe.Text = "Total Debe: ";
            // 
            // gridSecundariasPredefinido1
            // 
            this.gridSecundariasPredefinido1._ReadOnly = false;
            this.gridSecundariasPredefinido1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSecundariasPredefinido1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSecundariasPredefinido1.Location = new System.Drawing.Point(3, 333);
            this.gridSecundariasPredefinido1.MinimumSize = new System.Drawing.Size(600, 150);
            this.gridSecundariasPredefinido1.ModoPlantilla = false;
            this.gridSecundariasPredefinido1.Name = "gridSecundariasPredefinido1";
            this.gridSecundariasPredefinido1.Size = new System.Drawing.Size(988, 163);
            this.gridSecundariasPredefinido1.TabIndex = 4;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.txtAsientoPredefinidoConcatenado);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(256, 1);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(674, 35);
            this.ewpanel1.TabIndex = 3;
            // 
            // txtAsientoPredefinidoConcatenado
            // 
            this.txtAsientoPredefinidoConcatenado._Alto_Despleg_Combo = 106;
            this.txtAsientoPredefinidoConcatenado._Ancho_Despleg_Combo = 197;
            this.txtAsientoPredefinidoConcatenado._AnchoCombo = 0;
            this.txtAsientoPredefinidoConcatenado._Autoload_Mante_FirstValue = false;
            this.txtAsientoPredefinidoConcatenado._CaracterAncho = ' ';
            this.txtAsientoPredefinidoConcatenado._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAsientoPredefinidoConcatenado._CrearManteSiCodigoNoExiste = true;
            this.txtAsientoPredefinidoConcatenado._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAsientoPredefinidoConcatenado._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAsientoPredefinidoConcatenado._ListaTodosCodigos")));
            this.txtAsientoPredefinidoConcatenado._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAsientoPredefinidoConcatenado._Mostrar_Mensaje = true;
            this.txtAsientoPredefinidoConcatenado._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAsientoPredefinidoConcatenado._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAsientoPredefinidoConcatenado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAsientoPredefinidoConcatenado.Location = new System.Drawing.Point(152, 8);
            this.txtAsientoPredefinidoConcatenado.Margin = new System.Windows.Forms.Padding(2);
            this.txtAsientoPredefinidoConcatenado.Name = "txtAsientoPredefinidoConcatenado";
            this.txtAsientoPredefinidoConcatenado.Size = new System.Drawing.Size(520, 25);
            this.txtAsientoPredefinidoConcatenado.TabIndex = 2;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(15, 12);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(118, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Encadenar plantilla";
            // 
            // frmAsientosPredefinidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 762);
            this.Name = "frmAsientosPredefinidos";
            this.Text = "AsientosPredefinidosGenerador";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewradiobuttonGroup1.ResumeLayout(false);
            this.ewradiobuttonGroup1.PerformLayout();
            this.ewPanelNombreCta.ResumeLayout(false);
            this.ewPanelNombreCta.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.TituloPlanesAnalilticos.ResumeLayout(false);
            this.ewPanelTotales.ResumeLayout(false);
            this.ewPanelTotales.PerformLayout();
            this.panelLeyenda.ResumeLayout(false);
            this.panelLeyenda.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the Directo/Reemplazo radio buttons; it is hidden at run time, but _Binding still
        /// sets its buttons.
        /// </summary>
        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroup1;
        private brinoria.objetos.ewradiobutton ewrdReemplazo;
        private brinoria.objetos.ewlabel lblTipo;
        private brinoria.objetos.ewradiobutton ewrdDirecto;
        /// <summary>
        /// Lines grid, bound to the entity's line collection in OnLoad and extended with the
        /// analytic columns.
        /// </summary>
        private brinoria.objetos.UserControls.Mantegrid _oGridLineas;
        private brinoria.objetos.ewpanel ewPanelNombreCta;
        private brinoria.objetos.ewtextbox txtDenominacionCuenta;
        private brinoria.objetos.ewlabel lblDefCta;
        /// <summary>
        /// Single-column layout: row 0 holds the account name, row 1 the lines grid at 100 percent
        /// height, row 2 the totals, row 3 the analytic title and row 4 the analytic detail grid.
        /// </summary>
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewPanelTotales;
        /// <summary>
        /// Read-only credit and debit totals, written from TotalHaber and TotalDebe.
        /// </summary>
        private brinoria.objetos.ewtextbox txtboxTotalHaber;
        private brinoria.objetos.ewlabel lblTotalHaber;
        private brinoria.objetos.ewtextbox txtboxTotalDebe;
        private brinoria.objetos.ewlabel lblTotalDebe;
        private brinoria.objetos.ewpanel ewpanel1;
        /// <summary>
        /// Chained-entry code bound to _Concatenar; it is editable only in the editing states.
        /// </summary>
        private brinoria.txtbox.UserControls.txtAsientoPredefinido txtAsientoPredefinidoConcatenado;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewpanel panelLeyenda;
        private brinoria.objetos.ewlabel lblColorObligatorio;
        /// <summary>
        /// Legend swatch with the same colour as editable cells, next to the "Campo obligatorio"
        /// label.
        /// </summary>
        private brinoria.objetos.ewpanel panelColorObligatorio;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloPlanesAnalilticos;
        /// <summary>
        /// Analytic detail grid for the current line; hidden when analytic plans are off, and
        /// otherwise kept in sync with the lines grid through the subscribed events.
        /// </summary>
        private brinoria.contabilidad.UserControls.gridSecundariasPredefinido gridSecundariasPredefinido1;
    }
}
