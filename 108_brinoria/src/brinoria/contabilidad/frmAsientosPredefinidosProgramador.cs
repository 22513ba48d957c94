/*
 * A dialog that edits one scheduled task for a predefined accounting entry, identified by
 * `_CodigoMante` plus an optional `_Id`. The user sets a name, an enabled flag, an optional date
 * range and a daily, weekly or monthly repetition pattern. The user also fills in values for the
 * entry's account variables and general variables. `_Init` creates the business object, the empty
 * tables and the account lookup. `OnShown` builds the checkbox lists and grid columns, resets
 * everything in `_InitControls`, then fills it from storage in `_LoadRegistro` when an id was
 * given. Accepting runs `_CheckFields`, serialises the screen with `_GetXmlConfiguracion` and
 * saves through `AsientoPredefinidoTarea`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using brinoria.botones;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad
{
    public partial class frmAsientosPredefinidosProgramador : FormDialog
    {
        /// <summary>
        /// Zero or less means a new task. A positive value makes `OnShown` load that task and
        /// enables the Borrar button. `EwbtNuevo_Click` sets it back to zero.
        /// </summary>
        private int _Id;
        /// <summary>
        /// Supplies the variable names used to build the rows of both grids in `_InitControls`.
        /// </summary>
        private AsientosPredefinidosProgramador _Negocio;
        /// <summary>
        /// Bound to the accounts grid, with columns Variable, Valor and Nombre. Its rows are
        /// rebuilt in `_InitControls`, filled by `_LoadRegistro` and written into the saved XML.
        /// </summary>
        private DataTable _dtCuentas;
        /// <summary>
        /// Bound to the variables grid, with columns Variable and Valor. It follows the same life
        /// cycle as `_dtCuentas`.
        /// </summary>
        private DataTable _dtVariables;
        /// <summary>
        /// F4 lookup on the Valor column of the accounts grid. It lists CODIGO and NOMBRE from the
        /// CUENTAS table.
        /// </summary>
        private btBrowser _BrowserCuentas;
        /// <summary>
        /// F5 on the same Valor column opens the CUENTAS form.
        /// </summary>
        private btMante _ManteCuentas;
        /// <summary>
        /// Code of the predefined entry that the task belongs to. If it is left empty, `OnLoad`
        /// closes the form.
        /// </summary>
        private string _CodigoMante = "";

        /// <summary>
        /// Without a code, this constructor produces a form that `OnLoad` closes again after a
        /// warning.
        /// </summary>
        public frmAsientosPredefinidosProgramador()
        {
            // Both constructors set the same screen identifier before the shared initialisation
            // runs.
            _Pantalla = "PROGASPR";
            _Init();
        }

        /// <summary>
        /// `tnId` of 0 opens the form on a blank new task for the entry `tcCodigo`.
        /// </summary>
        public frmAsientosPredefinidosProgramador(string tcCodigo, int tnId = 0)
        {
            _Pantalla = "PROGASPR";
            _Init(tcCodigo, tnId);
        }

        private void _Init(string tcCodigo = "", int tnId = 0)
        {
            // Controls must exist before anything below touches them.
            InitializeComponent();
            _CodigoMante = tcCodigo;
            _Id = tnId;

            // In the designer, setup stops here, so no business object, tables or lookup objects
            // are created.
            if (this.DesignMode) return;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;

            // The designer sets `Checked = true` before it attaches the `CheckedChanged` handler,
            // so the event never fired. This call disables the two date pickers to match the
            // ticked Siempre box.
            EwcbSiempre_CheckedChanged(this.ewcbSiempre, null);
            // The designer gives these two inner layout panels no Dock, so they are stretched to
            // fill their tab pages here.
            this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
            this.ewtablelayoutpanelMensualmente.Dock = DockStyle.Fill;

            // Built once per form instance, with the id and code given to the constructor.
            this._Negocio = new AsientosPredefinidosProgramador(this._Id, this._CodigoMante);
            AsientoPredefinidoTarea loAsPred = new AsientoPredefinidoTarea();
            // `Clone` copies only the table schema, so both tables start with no rows.
            // `_InitControls` adds one row per variable name.
            this._dtCuentas = loAsPred._dtCuentas.Clone();
            this._dtVariables = loAsPred._dtVariables.Clone();
            this._BrowserCuentas = new btBrowser
            {
                _Campo_Predet = "CODIGO",
                _Campos = "CODIGO,NOMBRE",
                _Clave = "CODIGO",
                _DataBase = "GESTION",
                _Tabla = "CUENTAS",
                _Titulo = "Listado de cuentas",
                _Titulos_Campos = "Código, Nombre",
            };
            // After a pick in the browser, the account name is written into the current grid row.
            this._BrowserCuentas._Click_After += _BrowserCuentas__Click_After;
            this._ManteCuentas = new btMante
            {
                _Form = "CUENTAS",
            };
        }

        #region GRID CONFIG

        /// <summary>
        /// Does nothing unless the grid's `_CurrentCel` is in the Valor column. It reads
        /// `_CurrentCel`, not the argument. It looks up the typed account code and writes the
        /// account's name into the Nombre cell of the same row. An unknown code or blank name
        /// leaves Nombre empty, so a stale name is cleared.
        /// </summary>
        private void ToGrid__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (this.ewgridConfigCuentas._CurrentCel == null || this.ewgridConfigCuentas._CurrentCel.OwningColumn.Name != "Valor")
                return;
            int lnCur = this.ewgridConfigCuentas._CurrentCel.OwningRow.Index;
            string lcCodigoCuenta = this.ewgridConfigCuentas._CurrentCel.Value.ToString();
            string lcNombreCuenta = "";
            var loCuenta = new Cuenta(lcCodigoCuenta);
            if (!string.IsNullOrWhiteSpace(loCuenta._Nombre))
                lcNombreCuenta = loCuenta._Nombre;
            this.ewgridConfigCuentas._Grid.Rows[lnCur].Cells["Nombre"].Value = lcNombreCuenta;
        }

        /// <summary>
        /// Hooked in the designer. It ignores the column argument and `tlOk`, and runs the same
        /// name lookup before the grid changes column.
        /// </summary>
        private void EwgridConfigCuentas__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            ToGrid__ColChange(this.ewgridConfigCuentas._Grid.CurrentCell);
        }

        /// <summary>
        /// Attached to both grids in `OnShown`. Forcing `tlOk` to false blocks new rows, so the
        /// rows are only the variable names added in `_InitControls`.
        /// </summary>
        private void EwgridConfigCuentas__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            tlOk = false;
        }

        /// <summary>
        /// Only a non-blank selected code triggers the lookup. The name goes into the grid's
        /// current row, which is the row where F4 was pressed.
        /// </summary>
        private void _BrowserCuentas__Click_After(bool tlAceptar)
        {
            if (!string.IsNullOrWhiteSpace(this._BrowserCuentas._Codigo))
            {
                int lnCur = this.ewgridConfigCuentas._Grid.CurrentRow.Index;
                var loCuenta = new Cuenta(this._BrowserCuentas._Codigo);
                this.ewgridConfigCuentas._Grid.Rows[lnCur].Cells["Nombre"].Value = loCuenta._Nombre;
            }
        }
        #endregion GRID CONFIG

        /// <summary>
        /// Gestión de eventos de la ventana
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // `Close` runs before the warning, so the message appears while the form is being
            // closed and no further setup is done for an empty code.
            base.OnLoad(e);

            if (String.IsNullOrWhiteSpace(    _CodigoMante))
            {
                Close();
                _MessageBox("Debe seleccionar un asiento predefinido para acceder a la opción de configuración.",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (this.DesignMode)
                return;

            // The next three lines shrink the tab headers to a 1-pixel flat strip. The Cuando
            // radio buttons then become the only way to switch tabs, through
            // `EwtabcontrolProgramacion_CheckedChanged`.
            ewtbNombre.Focus();
            this.ewtabcontrolProgramacion.SizeMode = TabSizeMode.Fixed;
            this.ewtabcontrolProgramacion.Appearance = TabAppearance.FlatButtons;
            this.ewtabcontrolProgramacion.ItemSize = new Size(0, 1);
            // Must run before `_InitControls` and `_LoadRegistro`. Those methods clear and tick
            // the checkboxes created here, and find them by their Text.
            _PopulateControls();

            // Only the grid columns are created here. Binding to `_dtCuentas` and `_dtVariables`
            // happens in `_InitControls` through DataSource.
            _InitGridCuentas(this.ewgridConfigCuentas, this._dtCuentas);
            this.ewgridConfigCuentas._Row_New_Before += EwgridConfigCuentas__Row_New_Before;
            _InitGridVariables(this.ewgridConfigVariables, this._dtVariables);
            this.ewgridConfigVariables._Row_New_Before += EwgridConfigCuentas__Row_New_Before;

            // Resets all fields and builds the variable rows. A new task (`_Id` ≤ 0) stops right
            // after this with the defaults shown.
            _InitControls();

            if (_Id <= 0)
                return;

            try
            {
                // Any failure here is shown as a message and leaves the default values on screen.
                // This includes the exception thrown for an empty configuration and an
                // out-of-range numeric value.
                _LoadRegistro();
            }
            catch (Exception ex)
            {
                _MessageBox("Se ha producido un error cargando el registro." +
                            Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Inicializa los componentes
        /// </summary>
        private void _PopulateControls()
        {
            //Meses
            for (int i = 0; i <= 12; i++)
            {
                ewrbMeses.Controls.Add(ComboBox_Add(i, "ewcheckMes", new Size(95, 19), "", ewrbMeses));
            }
            //Dias
            for (int i = 1; i <= 31; i++)
            {
                // Days 1 to 31 have no box 0, so this list has no "select all" entry. A box
                // numbered 99 labelled Último follows with automatic size. It has no container, so
                // it has no change handler.
                ewrbDias.Controls.Add(ComboBox_Add(i, "ewcheckDia", new Size(50, 19), "", ewrbDias));
            }
            //Último
            ewrbDias.Controls.Add(ComboBox_Add(99, "ewcheckDia", null, "", null));
            //El
            var positions = new List<string>
            {
                "Primer",
                "Segundo",
                "Tercer",
                "Cuarto",
                "Último"
            };
            // Positions get numbers 1 to 5 as Tag and the words from the list as Text. Without a
            // container they are independent checkboxes with no "select all".
            int li = 1;
            foreach (var lcPosition in positions)
            {
                ewrbEl1.Controls.Add(ComboBox_Add(li, "ewcheckPosicionDia", new Size(90, 19), lcPosition, null));
                li++;
            }
            //Dias semana
            for (int i = 0; i <= 7; i++)
            {
                ewrbEl2.Controls.Add(ComboBox_Add(i, "ewcheckDiaSemana", new Size(90, 19), "", ewrbEl2));
            }

            string lcAktiveBezeichnung = "";
            for (int i = 0; i <= 7; i++)
            {
                lcAktiveBezeichnung = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[i <= 6 ? i : 0];
                // Capitalises the first letter only. For example, "domingo" becomes "Domingo". The
                // saved and reloaded texts of the weekly days are these capitalised names.
                lcAktiveBezeichnung = lcAktiveBezeichnung.First().ToString().ToUpper() + lcAktiveBezeichnung.Substring(1);

                this.ewradiobuttonGroupSemanalmente.Controls.Add(ComboBox_Add(i, "ewcheckDiaSemanalmente", new Size(90, 19), lcAktiveBezeichnung, this.ewradiobuttonGroupSemanalmente));
            }
        }

        /// <summary>
        /// Inicializa valores por defecto de los controles
        /// </summary>
        private void _InitControls()
        {
            // Default values for a new task. The dates come from the global period start and end
            // variables and must convert to DateTime.
            ewtbNombre.Text = "";
            ewcbHabilitado.Checked = true;
            ewcbSiempre.Checked = true;
            ewdateInicio.Value = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            ewdateExpiracion.Value = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            ewrbDiariamente.Checked = true;
            ewnupDias.Value = 1;
            ewnupSemanas.Value = 1;
            // `All` is used only to visit every checkbox. Each lambda returns true, so the
            // enumeration never stops early and every box in the panel, including "select all", is
            // unticked.
            ewradiobuttonGroupSemanalmente.Controls.OfType<ewcheckbox>().All(x =>
            {
                x.Checked = false;
                return true;
            });
            ewrbEl1.Controls.OfType<ewcheckbox>().All(x =>
            {
                x.Checked = false;
                return true;
            });
            ewrbEl2.Controls.OfType<ewcheckbox>().All(x =>
            {
                x.Checked = false;
                return true;
            });
            ewrbMeses.Controls.OfType<ewcheckbox>().All(x =>
            {
                x.Checked = false;
                return true;
            });
            ewrbDias.Controls.OfType<ewcheckbox>().All(x =>
            {
                x.Checked = false;
                return true;
            });

            // Deleting is only possible for a task that already has an id.
            ewbtBorrar.Enabled = _Id > 0;

            //Cuentas
            _dtCuentas.Rows.Clear();
            // One row per account-type variable, with Variable filled and Valor and Nombre left
            // empty for the user or `_LoadRegistro`.
            IEnumerable<string> lcVariablesCuenta = _Negocio._ObtenerNombresDeVariablesDeTipoCuenta();
            if (lcVariablesCuenta.Count() > 0)
            {
                DataRow dr = null;
                foreach (string lcVariable in lcVariablesCuenta)
                {
                    dr = _dtCuentas.NewRow();
                    dr["Variable"] = lcVariable;
                    _dtCuentas.Rows.Add(dr);
                }
                // The grid is bound only when there is at least one name. With none, the grid is
                // removed from the layout below anyway.
                this.ewgridConfigCuentas._Grid.DataSource = _dtCuentas;
            }
            //Variables
            _dtVariables.Rows.Clear();
            IEnumerable<string> lcVariablesGenerales = _Negocio._ObtenerNombresDeVariablesDeTipoVariable();
            if (lcVariablesGenerales.Count() > 0)
            {
                DataRow dr = null;
                foreach (string lcVariable in lcVariablesGenerales)
                {
                    dr = _dtVariables.NewRow();
                    dr["Variable"] = lcVariable;
                    _dtVariables.Rows.Add(dr);
                }
                this.ewgridConfigVariables._Grid.DataSource = _dtVariables;
            }
            // When one of the two lists is empty, the two-column layout collapses to one column
            // holding only the non-empty grid and its label. When both are empty, only the Cuentas
            // label remains, carrying a message that there is nothing to configure.
            if (lcVariablesCuenta.Count() <= 0 || lcVariablesGenerales.Count() <= 0)
            {
                ewtablelayoutpanelConfig.Controls.Clear();
                ewtablelayoutpanelConfig.ColumnCount = 1;
                if (lcVariablesCuenta.Count() <= 0 && lcVariablesGenerales.Count() > 0)
                {
                    ewtablelayoutpanelConfig.Controls.Add(this.ewgridConfigVariables, 0, 1);
                    ewtablelayoutpanelConfig.Controls.Add(this.ewlabelConfigVariables, 0, 0);
                }
                else if (lcVariablesCuenta.Count() > 0 && lcVariablesGenerales.Count() <= 0)
                {
                    ewtablelayoutpanelConfig.Controls.Add(this.ewgridConfigCuentas, 0, 1);
                    ewtablelayoutpanelConfig.Controls.Add(this.ewlabelConfigCuentas, 0, 0);
                }
                else
                {
                    this.ewlabelConfigCuentas.Text = "No hay cuentas ni variables que configurar";
                    ewtablelayoutpanelConfig.Controls.Add(this.ewlabelConfigCuentas, 0, 0);
                }
            }
        }

        #region ConfigGrids

        private void _InitGrid(ewgrid toGrid)
        {
            toGrid.AutoGenerateColumns = false;
            toGrid.AllowUserToAddRows = false;
            toGrid.RowHeadersVisible = false;
        }

        /// <summary>
        /// Builds three columns whose DataPropertyName matches the `_dtCuentas` columns. Variable
        /// and Nombre are read-only and marked `_NoParar`. Only Valor is editable and carries the
        /// F4 and F5 lookups.
        /// </summary>
        private void _InitGridCuentas(Mantegrid toGrid, DataTable toDataTable)
        {
            _InitGrid(toGrid._Grid);
            toDataTable = new AsientoPredefinidoTarea()._dtCuentas.Clone();
            using (var loGridViewColumn = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loGridViewColumn.Name = "Variable";
                loGridViewColumn.HeaderText = "Variable";
                loGridViewColumn.DataPropertyName = "Variable";
                loGridViewColumn.ValueType = typeof(string);
                loGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loGridViewColumn.Visible = true;
                loGridViewColumn._NoParar = true;
                loGridViewColumn.ReadOnly = true;
                loGridViewColumn.ToolTipText = @"Variable";

                toGrid._Grid.Columns.Add(loGridViewColumn);
            }
            using (var loGridViewColumn = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loGridViewColumn.Name = "Valor";
                loGridViewColumn.HeaderText = "Valor";
                loGridViewColumn.DataPropertyName = "Valor";
                loGridViewColumn.ValueType = typeof(string);
                loGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loGridViewColumn.Visible = true;
                loGridViewColumn._NoParar = false;
                loGridViewColumn.ReadOnly = false;
                loGridViewColumn.ToolTipText = @"Valor";
                toGrid._TeclaF4("Valor", this._BrowserCuentas);
                toGrid._TeclaF5("Valor", this._ManteCuentas);
                toGrid._Grid.Columns.Add(loGridViewColumn);
                // Changing columns on this grid triggers the account-name lookup of
                // `ToGrid__ColChange`.
                toGrid._ColChange += ToGrid__ColChange;
            }
            using (var loGridViewColumn = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loGridViewColumn.Name = "Nombre";
                loGridViewColumn.HeaderText = "Nombre de la cuenta";
                loGridViewColumn.DataPropertyName = "Nombre";
                loGridViewColumn.ValueType = typeof(string);
                loGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loGridViewColumn.Visible = true;
                loGridViewColumn._NoParar = true;
                loGridViewColumn.ReadOnly = true;
                loGridViewColumn.ToolTipText = @"Nombre de la cuenta";

                toGrid._Grid.Columns.Add(loGridViewColumn);
            }
        }

        /// <summary>
        /// Same layout as the accounts grid but with only Variable and an editable Valor. It has no
        /// lookups and no name column.
        /// </summary>
        private void _InitGridVariables(Mantegrid toGrid, DataTable toDataTable)
        {
            _InitGrid(toGrid._Grid);
            toDataTable = new AsientoPredefinidoTarea()._dtVariables.Clone();
            using (var loGridViewColumn = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loGridViewColumn.Name = "Variable";
                loGridViewColumn.HeaderText = "Variable";
                loGridViewColumn.DataPropertyName = "Variable";
                loGridViewColumn.ValueType = typeof(string);
                loGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                loGridViewColumn.Visible = true;
                loGridViewColumn._NoParar = true;
                loGridViewColumn.ReadOnly = true;
                loGridViewColumn.ToolTipText = @"Variable";

                toGrid._Grid.Columns.Add(loGridViewColumn);
            }
            using (var loGridViewColumn = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                loGridViewColumn.Name = "Valor";
                loGridViewColumn.HeaderText = "Valor";
                loGridViewColumn.DataPropertyName = "Valor";
                loGridViewColumn.ValueType = typeof(string);
                loGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loGridViewColumn.Visible = true;
                loGridViewColumn._NoParar = false;
                loGridViewColumn.ReadOnly = false;
                loGridViewColumn.ToolTipText = @"Valor";
                toGrid._Grid.Columns.Add(loGridViewColumn);
            }
        }
        #endregion ConfigGrids

        #region Datos
        /// <summary>
        /// Cargar los datos del registro
        /// </summary>
        private bool _LoadRegistro()
        {
            // Reads the stored task for this entry code and id. An empty `_Configuracion` means
            // nothing usable was found, and the method throws.
            var loTarea = new AsientoPredefinidoTarea(this._CodigoMante, this._Id);

            if (!string.IsNullOrWhiteSpace(loTarea._Configuracion))
            {
                ewcbHabilitado.Checked = loTarea._Habilitado;
                ewcbSiempre.Checked = loTarea._Siempre;
                ewtbNombre.Text = loTarea._Nombre;
                ewdateInicio.Value = loTarea._FechaIni;
                ewdateExpiracion.Value = loTarea._FechaFin;

                // Delete stays enabled for a loaded task, even though `_InitControls` set it from
                // `_Id`.
                ewbtBorrar.Enabled = true;
                //Cuentas y variables
                DataRow[] ldrs;
                foreach (DataRow drRow in this._dtCuentas.Rows)
                {
                    // Matches stored values by variable name. Quotes are doubled for the filter
                    // syntax, so a name O'X becomes `'O''X'`. Only the first match is used.
                    // Variables missing from storage keep an empty Valor, and stored variables no
                    // longer in the list are ignored.
                    ldrs = loTarea._dtCuentas.Select("Variable = '" + drRow["Variable"].ToString().Replace("'", "''") + @"'");
                    if (ldrs.Count() > 0)
                    {
                        drRow["Valor"] = ldrs[0]["Valor"];
                        // The account name is looked up again from the stored code rather than
                        // read from storage.
                        var loCuenta = new Cuenta(ldrs[0]["Valor"].ToString());
                        drRow["Nombre"] = loCuenta._Nombre;
                    }
                }
                foreach (DataRow drRow in this._dtVariables.Rows)
                {
                    ldrs = loTarea._dtVariables.Select("Variable = '" + drRow["Variable"].ToString().Replace("'", "''") + @"'");
                    if (ldrs.Count() > 0)
                    {
                        drRow["Valor"] = ldrs[0]["Valor"];
                    }
                }

                // The radio button and the tab are both set. Any unknown periodicity falls back to
                // daily.
                switch (loTarea._TipoPeriodicidad)
                {
                    case TipoPeriodicidad.Diariamente:
                        ewrbDiariamente.Checked = true;
                        this.ewtabcontrolProgramacion.SelectedTab = this.tabPageDiariamente;
                        break;
                    case TipoPeriodicidad.Semanalmente:
                        ewrbSemanalmente.Checked = true;
                        this.ewtabcontrolProgramacion.SelectedTab = this.tabPageSemanalmente;
                        break;
                    case TipoPeriodicidad.Mensualmente:
                        ewrbMensualmente.Checked = true;
                        this.ewtabcontrolProgramacion.SelectedTab = this.tabPageMensualmente;
                        break;
                    default:
                        ewrbDiariamente.Checked = true;
                        this.ewtabcontrolProgramacion.SelectedTab = this.tabPageDiariamente;
                        break;
                }
                // Every value other than El opens the Dias sub-tab.
                if (loTarea._TipoMensual == TipoPeriodicidadMensual.El)
                {
                    this.ewtabcontrolMensualmente.SelectedTab = this.tabPageMEl;
                }
                else
                {
                    this.ewtabcontrolMensualmente.SelectedTab = this.tabPageMDias;
                }
                // These values must lie in 1..365, the designer range of both NumericUpDown
                // controls. Otherwise the setter throws, and `OnShown` reports the error.
                ewnupDias.Value = loTarea._DiariamenteRepetirCada;
                ewnupSemanas.Value = loTarea._SemanalmenteRepetirCada;

                // Stored entries are matched against checkbox Text. They therefore reload only if
                // the saved texts equal the labels built now, for example the capitalised day
                // names of the current culture. Entries with no matching box are skipped.
                if (loTarea._SemanalmenteDias != null)
                {
                    foreach (string ldr in loTarea._SemanalmenteDias)
                    {
                        this.ewradiobuttonGroupSemanalmente.Controls.OfType<ewcheckbox>().Where(r => r.Text == ldr).All(x =>
                        {
                            x.Checked = true;
                            return true;
                        });
                    }
                }
                if (loTarea._MensualmenteMeses != null)
                {
                    foreach (string ldr in loTarea._MensualmenteMeses)
                    {
                        this.ewrbMeses.Controls.OfType<ewcheckbox>().Where(r => r.Text == ldr).All(x => { x.Checked = true; return true; });
                    }
                }
                if (loTarea._MensualmenteDias != null)
                {
                    foreach (string ldr in loTarea._MensualmenteDias)
                    {
                        this.ewrbDias.Controls.OfType<ewcheckbox>().Where(r => r.Text == ldr).All(x => { x.Checked = true; return true; });
                    }
                }
                if (loTarea._El1 != null)
                {
                    foreach (string ldr in loTarea._El1)
                    {
                        this.ewrbEl1.Controls.OfType<ewcheckbox>().Where(r => r.Text == ldr).All(x => { x.Checked = true; return true; });
                    }
                }
                if (loTarea._El2 != null)
                {
                    foreach (string ldr in loTarea._El2)
                    {
                        this.ewrbEl2.Controls.OfType<ewcheckbox>().Where(r => r.Text == ldr).All(x => { x.Checked = true; return true; });
                    }
                }

                return true;
            }
            // Reached when the stored configuration is blank.
            throw new Exception("El XML de configuracion es incorrecto.");
        }
        #endregion Datos

        #region Eventos

        /// <summary>
        /// A ticked Siempre disables both date pickers, and unticking enables them again. The
        /// sender must be an `ewcheckbox`.
        /// </summary>
        private void EwcbSiempre_CheckedChanged(object sender, EventArgs e)
        {
            ewdateInicio.Enabled = !((ewcheckbox)sender).Checked;
            ewdateExpiracion.Enabled = !((ewcheckbox)sender).Checked;
        }

        /// <summary>
        /// Añade un control de tipo checkbox dependiendo del número
        /// 0:checkbox para todos | 1..n:checkbox con texto según el número
        /// </summary>
        /// <param name="tnNumero"></param>
        /// <param name="tcName"></param>
        /// <param name="toSize"></param>
        /// <param name="lcText"></param>
        /// <param name="toContenedor"></param>
        /// <returns></returns>
        private Control ComboBox_Add(int tnNumero, string tcName = "ewCheck", Size? toSize = null, string lcText = "",
                             ewFlowLayoutPanel toContenedor = null)
        {
            // Negative numbers produce no control.
            if (tnNumero < 0)
                return null;

            string lc = "";
            // Months are built as day 1 of month `tnNumero` in the current year and named in
            // Spanish. For example, 3 gives "marzo", which becomes "Marzo" below. Numbers outside
            // 1..12 would make the DateTime constructor throw.
            if (tnNumero > 0 && tcName == "ewcheckMes")
            {
                DateTime ld = DateTime.Now;
                ld = new DateTime(ld.Year, tnNumero, 1);
                lc = ld.ToString("MMMM", System.Globalization.CultureInfo.GetCultureInfo("es"));
            }
            else if (tnNumero > 0 && tcName == "ewcheckDiaSemana")
            {
                // Number 7 wraps to `DayNames[0]`, so 1 to 7 cover all seven days.
                lc = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[tnNumero < 7 ? tnNumero : 0];
            }
            else
            {
                // Day and position boxes, and box 0, start from the number as text.
                lc = tnNumero.ToString();
            }
            var loCheck = new ewcheckbox
            {
                _GuardarEnSettings = false,
                _OpcionConfiguracion = ""
            };
            if (toSize != null)
                loCheck.Size = toSize.Value;

            loCheck.Font = new Font("Arial", 9.5F);
            loCheck.UseVisualStyleBackColor = true;
            // The name is the prefix plus the number, for example "ewcheckMes3" or "ewcheckDia99".
            loCheck.Name = tcName + tnNumero;
            if (tnNumero > 0)
            {
                // 99 is the "last day" box in the monthly day list.
                if (tnNumero == 99)
                {
                    loCheck.AutoSize = true;
                    loCheck.Text = @"Último";
                }
                else if (string.IsNullOrWhiteSpace(lcText) && !string.IsNullOrWhiteSpace(lc))
                {
                    loCheck.Text = lc.First().ToString().ToUpper() + lc.Substring(1);
                }
                else
                {
                    loCheck.Text = lcText;
                }
            }
            else
            {
                // Box 0 is made about twice as wide as the others so its longer label fits. This
                // needs `toSize`, which every call with 0 supplies. For example, with Size(95,19),
                // Padding.All 0 and Margin.All 3, the width is (95 + 0 + 3) × 2 = 196.
                loCheck.Size = new Size((toSize.Value.Width + loCheck.Padding.All + loCheck.Margin.All) * 2, toSize.Value.Height);
                loCheck.Text = @"Seleccionar todos";
            }

            // The number in Tag lets `LoCheck_CheckedChanged` and `_GetStringCheckBox` tell box 0
            // apart from the real choices.
            loCheck.Tag = tnNumero;
            // Only boxes created with a container react to changes. The lambda captures this box
            // and its panel.
            if (toContenedor != null)
                loCheck.CheckedChanged += (a, b) => LoCheck_CheckedChanged(loCheck, toContenedor);
            return loCheck;
        }

        private void LoCheck_CheckedChanged(object sender, ewFlowLayoutPanel toPanel)
        {
            var lo = (ewcheckbox)sender;
            bool llChecked = lo.Checked;
            // Only box 0 does anything. Ticking or unticking it copies its state to every other
            // numbered box in the same panel. Changing a single box does not update box 0.
            if (lo != null && lo.Tag != null && (int) lo.Tag == 0)
            {
                toPanel.Controls.OfType<ewcheckbox>().Where(r => r.Tag != null && (int) r.Tag != 0).All(x =>
                {
                    x.Checked = llChecked;
                    return true;
                });
            }
        }

        private void EwtabcontrolProgramacion_CheckedChanged(object sender, EventArgs e)
        {
            // Chooses the tab from the sender's name and not from its Checked state. Any name not
            // listed opens the daily tab.
            switch (((ewradiobutton) sender).Name)
            {
                case "ewrbDiariamente":
                default:
                    this.ewtabcontrolProgramacion.SelectedTab = this.tabPageDiariamente;
                    break;
                case "ewrbSemanalmente":
                    this.ewtabcontrolProgramacion.SelectedTab = this.tabPageSemanalmente;
                    break;
                case "ewrbMensualmente":
                    this.ewtabcontrolProgramacion.SelectedTab = this.tabPageMensualmente;
                    break;
            }
        }

        private void EwbtNuevo_Click(object sender, EventArgs e)
        {
            // Dropping the id makes the form behave as for a new task. `_InitControls` disables
            // Borrar and rebuilds the variable rows with empty values.
            this._Id = 0;
            _InitControls();
        }

        private void EwbtBorrar_Click(object sender, EventArgs e)
        {
            if (_MessageBox("¿Desea borrar el registro?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Deletes the task with the current entry code and id. On success the form is
                // cleared as if Nuevo had been pressed.
                var loTarea = new AsientoPredefinidoTarea(this._CodigoMante, this._Id);
                if (loTarea._Delete())
                {
                    _MessageBox("Se ha borrado el registro correctamente.",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EwbtNuevo_Click(null, null);
                }
                else
                {
                    _MessageBox("No se ha podido borrar el registro.",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            string tcError = "";
            // The task is saved only if every check passes. On success the method returns without
            // resetting DialogResult.
            if (this._CheckFields(ref tcError))
            {
                tcError = "No se ha podido guardar el registro";
                // The configuration XML is built again from the screen. `_CheckFields` already
                // built one copy for the check.
                var loParams = this._GetXmlConfiguracion();
                var loTarea = new AsientoPredefinidoTarea(this._CodigoMante, this._Id);
                if (!loTarea._Save(this.ewcbHabilitado.Checked, this.ewtbNombre.Text, this.ewdateInicio.Value, this.ewdateExpiracion.Value, loParams.ToString()))
                {
                    // Replaces the generic text with the message reported by the failed save.
                    tcError = loTarea._Error_Message;
                }
                else
                    return;
            }
            _MessageBox(tcError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Reached after a failed check or save. DialogResult None keeps the dialog open so the
            // user can correct the data.
            this.DialogResult = DialogResult.None;
        }

        private bool _CheckFields(ref string tcError)
        {
            // Checks run in order, and each later check only runs while no error has been found.
            // The message returned is therefore the first problem.
            tcError = "";
            if (String.IsNullOrWhiteSpace(ewtbNombre.Text))
            {
                tcError = @"No se puede dejar el campo Nombre en blanco.";
                // Only the name error is also marked on the control through the error provider.
                _oErrorProvider.SetError(this.ewtbNombre, tcError);
            }
            // Any row whose Valor is empty or null fails the check. An empty table passes.
            if (String.IsNullOrWhiteSpace(tcError) && this._dtCuentas.Select("Valor = '' OR Valor is null").Count() > 0)
            {
                tcError = @"Se ha dejado de definir el valor de alguna cuenta.";
            }
            if (String.IsNullOrWhiteSpace(tcError) && this._dtVariables.Select("Valor = '' OR Valor is null").Count() > 0)
            {
                tcError = @"Se ha dejado de definir el valor de alguna variable.";
            }
            if (String.IsNullOrWhiteSpace(tcError))
            {
                // A temporary task is built with the current id, entry code and XML, and it
                // decides whether the schedule itself is acceptable.
                var xmlConfiguracion = this._GetXmlConfiguracion();
                var tarea = new AsientoPredefinidoTarea()
                {
                    _Id = this._Id,
                    _IdAsientoPredefinido = this._CodigoMante,
                    _Configuracion = xmlConfiguracion.ToString()
                };
                if (!tarea._CheckTarea())
                    tcError = tarea._Error_Message;
            }

            if (String.IsNullOrWhiteSpace(tcError))
                return true;
            return false;
        }

        private XElement _GetXmlConfiguracion()
        {
            List<ewcheckbox> loLista;
            // The checked Cuando radio button. Its control name, such as "ewrbSemanalmente", is
            // stored as the periodicity type.
            ewradiobutton lo = this.ewradiobuttonGroupCuando.Controls.OfType<ewradiobutton>().FirstOrDefault(r => r.Checked);
            // Dates are written with `ToString` in the current culture, and the numbers are
            // written as their decimal text.
            var loParams = new List<XElement>()
            {
                new XElement("habilitado", this.ewcbHabilitado.Checked.ToString()),
                new XElement("nombre", this.ewtbNombre.Text),
                new XElement("siempre", this.ewcbSiempre.Checked.ToString()),
                new XElement("fechainicio", this.ewdateInicio.Value.ToString()),
                new XElement("fechafin", this.ewdateExpiracion.Value.ToString()),
                new XElement("tipoperiodicidad", lo.Name),
                new XElement("diariamente_repetir", this.ewnupDias.Value.ToString()),
                new XElement("semanalmente_repetir", this.ewnupSemanas.Value.ToString())
            };
            // Days and months are stored as comma lists of checkbox texts, as produced by
            // `_GetStringCheckBox`.
            loLista = ewradiobuttonGroupSemanalmente.Controls.OfType<ewcheckbox>().Where(r => r.Checked == true).ToList();
            loParams.Add(new XElement("semanalmente_dias", _GetStringCheckBox(loLista)));
            loLista = this.ewrbMeses.Controls.OfType<ewcheckbox>().Where(r => r.Checked == true).ToList();
            loParams.Add(new XElement("mensualmente_meses", _GetStringCheckBox(loLista)));
            // The text of the selected monthly sub-tab, "Dias" or "El", is stored and compared
            // with the name of `TipoPeriodicidadMensual.Dias`.
            loParams.Add(new XElement("mensualmente_tab", ewtabcontrolMensualmente.SelectedTab.Text));
            // Only the selection on the active sub-tab is saved. The elements of the other sub-tab
            // are written as empty strings.
            if (ewtabcontrolMensualmente.SelectedTab.Text == TipoPeriodicidadMensual.Dias.ToString())
            {
                loLista = this.ewrbDias.Controls.OfType<ewcheckbox>().Where(r => r.Checked == true).ToList();
                loParams.Add(new XElement("mensualmente_dias", _GetStringCheckBox(loLista)));
                loParams.Add(new XElement("mensualmente_el1", ""));
                loParams.Add(new XElement("mensualmente_el2", ""));
            }
            else
            {
                loLista = ewrbEl1.Controls.OfType<ewcheckbox>().Where(r => r.Checked == true).ToList();
                loParams.Add(new XElement("mensualmente_el1", _GetStringCheckBox(loLista)));
                loLista = ewrbEl2.Controls.OfType<ewcheckbox>().Where(r => r.Checked == true).ToList();
                loParams.Add(new XElement("mensualmente_el2", _GetStringCheckBox(loLista)));
                loParams.Add(new XElement("mensualmente_dias", ""));
            }
            //Cuentas y variables
            var loDataCuentas = new XElement(this._dtCuentas.TableName);
            // Each table is written with its inline schema into an element named after the table.
            using (XmlWriter writer = loDataCuentas.CreateWriter()) _dtCuentas.WriteXml(writer, true);
            var loDataVariables = new XElement(this._dtVariables.TableName);
            using (XmlWriter writer = loDataVariables.CreateWriter()) _dtVariables.WriteXml(writer, true);

            List<XElement> loConf = new List<XElement>() { loDataCuentas, loDataVariables };

            XElement loPeriodicidad = new XElement("Periodicidad", loParams);
            XElement loVariables = new XElement("Variables", loConf);
            // The result has the shape Config, holding Periodicidad with the fields above and
            // Variables with the two tables.
            return new XElement("Config", new object[] { loPeriodicidad, loVariables });
        }

        private string _GetStringCheckBox(List<ewcheckbox> toList)
        {
            string lcCadena = "";
            foreach (var lo in toList)
            {
                if (lo.Tag != null && (int)lo.Tag != 0)
                {
                    if (!string.IsNullOrWhiteSpace(lcCadena))
                        lcCadena += ",";
                    lcCadena += lo.Text;
                }
            }
            return lcCadena;
        }
        #endregion Eventos
    }
}
