/*
 * Edits the liquidation periods of two tax areas, the one whose caption comes from the global
 * wc_iva and withholdings, each on its own tab with a grid wired to a lazily loaded PeriodosIva or
 * PeriodosRetencion collection. The constructor reads the user's rights for both areas, and those
 * rights decide which tab can be selected, which header panel is enabled and the title text. Load
 * prepares the exercise selectors, wires the grids, fills the type combos and then shows the first
 * allowed tab. Changing the exercise in one selector copies it into the other, guarded by
 * _bCambiandoEjercicio, and Accept closes only when both collections save.
 */
using brinoria.contabilidad.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.contabilidad.Clases.Periodos<brinoria.contabilidad.Clases.Periodo, brinoria.contabilidad.Clases.Clave>;

namespace brinoria.contabilidad.Form
{
    public partial class frmPeriodosIvaRetenciones : brinoria.formul.Forms.FormDialog
    {
        #region Miembros
        /// <summary>
        /// Read once when the form is built; _cIva becomes the first tab's caption on load and
        /// _cCodigoEmpresa is passed to both period collections.
        /// </summary>
        private string _cIva = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_iva"));
        private string _cCodigoEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Decides whether the exercise selectors are shown at all and whether _ChangeEjer does
        /// anything.
        /// </summary>
        private bool _bEjercicioPartido = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_parti"));

        /// <summary>
        /// Bounds of the current exercise; _PreparaEjercicio uses their years to add the
        /// neighbouring exercises to the selectors.
        /// </summary>
        private DateTime _oPeriodoIni = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _oPeriodoFin = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// Default for both selected exercises until a selector changes them.
        /// </summary>
        int _nEjercicioActual = Convert.ToInt32(global.EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// One selected exercise per tab; every assignment in this form sets both to the same
        /// value.
        /// </summary>
        int _nEjercicioSeleccionadoIva,
            _nEjercicioSeleccionadoRetencion;

        // Hemos de mostrar si tiene alguno de los dos accesos.
        formul._TiposAccesosPantalla _eIva = formul._TiposAccesosPantalla.Completo;
        /// <summary>
        /// Both levels start as Completo and are overwritten by _CalculaAcceso from the user's
        /// rights.
        /// </summary>
        formul._TiposAccesosPantalla _eRetencion = formul._TiposAccesosPantalla.Completo;

        /// <summary>
        /// Screen key handed to _Show_Accesos; set by _CalculaAcceso, then switched by _ChangeTab
        /// to the active tab's key.
        /// </summary>
        string _cPantalla;

        /// <summary>
        /// Backing fields for the lazy properties below; read through the properties so the data is
        /// loaded first.
        /// </summary>
        PeriodosIva _oPeriodosIva;
        PeriodosRetencion _oPeriodosReten;

        /// <summary>
        /// True while one exercise selector copies its code into the other, so that _ChangeEjer
        /// ignores any change raised by that copy.
        /// </summary>
        bool _bCambiandoEjercicio = false;
        #endregion

        #region Propiedades
        /// <summary>
        /// Any tab other than the IVA tab counts as withholdings.
        /// </summary>
        int _EjercicioSeleccionado
        {
            get
            {
                return ewTabPeriodos.SelectedTab == ewTabIva
                    ? _nEjercicioSeleccionadoIva
                    : _nEjercicioSeleccionadoRetencion;
            }
        }

        /// <summary>
        /// Created for the company and loaded with _Load on first access; later reads reuse the
        /// same instance, so edits accumulate until _Save.
        /// </summary>
        PeriodosIva _PeriodosIva
        {
            get
            {
                if (_oPeriodosIva == null)
                {
                    _oPeriodosIva = new PeriodosIva(_cCodigoEmpresa);
                    _oPeriodosIva._Load();
                }

                return _oPeriodosIva;
            }
        }

        /// <summary>
        /// Same lazy pattern as _PeriodosIva, for withholdings.
        /// </summary>
        PeriodosRetencion _PeriodosRetencion
        {
            get
            {
                if (_oPeriodosReten == null)
                {
                    _oPeriodosReten = new PeriodosRetencion(_cCodigoEmpresa);
                    _oPeriodosReten._Load();
                }

                return _oPeriodosReten;
            }
        }
        #endregion

        #region Construccion
        /// <summary>
        /// Access is computed in the constructor, so _Pantalla and both access levels are set
        /// before Load runs.
        /// </summary>
        public frmPeriodosIvaRetenciones()
        {
            InitializeComponent();
            _MenuOpcionesBoton = true;
            _MostrarCrearTareaProgramada = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _CalculaAcceso();
        }

        void _CalculaAcceso()
        {
            // Each area's right is read separately; a user may see one area only.
            _eIva = usuario.Usuario._This._Acceso("DATA_IVA", false);
            _eRetencion = usuario.Usuario._This._Acceso("DATA_RET", false);

            // DATA_RET is chosen only when IVA is denied and withholdings is not; every other
            // combination, including both denied, uses DATA_IVA. Example: IVA Denegado, RET
            // SoloLectura gives DATA_RET.
            if (_eRetencion == formul._TiposAccesosPantalla.Denegado && _eIva == formul._TiposAccesosPantalla.Denegado)
                _cPantalla = "DATA_IVA";
            else if (_eIva == formul._TiposAccesosPantalla.Denegado)
                _cPantalla = "DATA_RET";
            else
                _cPantalla = "DATA_IVA";

            _Pantalla = _cPantalla;
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Order matters: the exercise is prepared first so _EjercicioSeleccionado is set before
        /// grid rows are filtered, and the combo change handlers are attached only after the
        /// initial types are set, so that assignment does not trigger validation.
        /// </summary>
        void frmPeriodosIvaRetenciones_Load(object sender, EventArgs e)
        {
            _PreparaEjercicio();
            ewTabIva.Text = _cIva;   // Cambiamos texto por "IVC"

            // Touching the properties here loads both collections before the combos read their
            // _Tipo.
            _PeriodosIva._Grid = mtgPeriodosIva;
            _PeriodosRetencion._Grid = mtgPeriodosRetenciones;
            mtgPeriodosIva.AllowUserToAddRows = false;
            mtgPeriodosRetenciones.AllowUserToAddRows = false;

            _LoadComboTipo(ewCmbTipoPeriodosIva);
            _LoadComboTipo(ewCmbTipoPeriodosRetenciones);
            _EstableceTipoInicial(ewCmbTipoPeriodosIva, _PeriodosIva);
            _EstableceTipoInicial(ewCmbTipoPeriodosRetenciones, _PeriodosRetencion);

            // Attached here rather than in the designer so the initial SelectedValue assignments
            // above pass silently.
            ewCmbTipoPeriodosIva.SelectedValueChanged += ewCmbTipoPeriodosIva_SelectedValueChanged;
            ewCmbTipoPeriodosRetenciones.SelectedValueChanged += ewCmbTipoPeriodosRetenciones_SelectedValueChanged;

            _TrataGrid(mtgPeriodosIva);
            _TrataGrid(mtgPeriodosRetenciones);

            // Selecting the withholdings tab raises SelectedIndexChanged, which reaches
            // _ChangeTab; the IVA tab is already index 0, so no event would fire and _ChangeTab is
            // called directly.
            if (_eIva == formul._TiposAccesosPantalla.Denegado)
                ewTabPeriodos.SelectedTab = ewTabReten;
            else
                _ChangeTab(ewTabIva);
        }

        /// <summary>
        /// Builds description-to-value pairs for every TipoPeriodo value; the combo shows Key and
        /// returns Value. Dictionary.Add throws if two values share the same description.
        /// </summary>
        private void _LoadComboTipo(objetos.ewcombobox toCombo)
        {
            var loLista = new Dictionary<string, Periodos<Periodo, Clave>.TipoPeriodo>();

            foreach (Periodos<Periodo, Clave>.TipoPeriodo leType in Enum.GetValues(typeof(Periodos<Periodo, Clave>.TipoPeriodo)))
            {
                loLista.Add(leType.__GetDescription(), leType);
            }

            toCombo.DisplayMember = "Key";
            toCombo.ValueMember = "Value";
            toCombo.DataSource = loLista.ToList();
        }

        void _TrataGrid(objetos.ewgrid toGrid)
        {
            // Both columns must exist; _Navegar is then moved to the display position _Liquidado
            // had, and the grid shifts the other columns to make room.
            if (toGrid.Columns.Contains("_Navegar") && toGrid.Columns.Contains("_Liquidado"))
            {
                toGrid.Columns["_Navegar"].DisplayIndex = toGrid.Columns["_Liquidado"].DisplayIndex;
            }

            toGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        void _TrataEjercicioReadOnly(objetos.ewgrid toGrid)
        {
            // The current cell is cleared first because a grid cannot hide the row that holds it.
            toGrid.ClearSelection();
            toGrid.CurrentCell = null;
            foreach (DataGridViewRow loRow in toGrid.Rows)
            {
                // Each period row is shown only for the selected exercise and marked read-only
                // once liquidated; rows bound to anything else are left as they are.
                if (loRow.DataBoundItem is Periodo)
                {
                    Periodo loPeriodo = (Periodo)loRow.DataBoundItem;
                    loRow.ReadOnly = loPeriodo._Liquidado;
                    loRow.Visible = loPeriodo._Ejercicio == _EjercicioSeleccionado;
                }
            }

            toGrid.ReadOnly = true;
            this.Refresh();
        }

        void _PreparaEjercicio()
        {
            // Set when either neighbouring exercise had to be added, which triggers the re-sort
            // below.
            bool mlAñadidos = false;
            
            _nEjercicioSeleccionadoIva = _nEjercicioSeleccionadoRetencion = _nEjercicioActual;
            // Without a split exercise the labels and selectors are hidden and the selected
            // exercise stays at the current one.
            ewLabelEjerIva.Visible = ewLabelEjerReten.Visible = _bEjercicioPartido;
            txtEjercicioIva.Visible = _bEjercicioPartido;
            txtEjercicioRetenciones.Visible = _bEjercicioPartido;
            if (_bEjercicioPartido)
            {
                String lcEjercicio = Convert.ToString(_oPeriodoIni.Year);
                // Messages are turned off while probing codes and turned back on once the lists
                // are ready.
                txtEjercicioIva._Mostrar_Mensaje = false;
                // Only the IVA selector is probed; the withholdings list gets the same row on the
                // assumption that both lists match. Example: exercise 1 Jul 2023 to 30 Jun 2024
                // adds year 2023 spanning 1 Jul 2022 to 30 Jun 2023.
                if (!txtEjercicioIva._Existe_Codigo(ref lcEjercicio, true))
                {
                    // Añadimos el ejercicio inicial y final de la liquidación en iva.
                    DataRow lrRow = txtEjercicioIva._DataTable.NewRow();
                    lrRow["ano"] = lcEjercicio;
                    lrRow["periodoini"] = _oPeriodoIni.AddYears(-1);
                    lrRow["periodofin"] = _oPeriodoIni.AddDays(-1);
                    txtEjercicioIva._DataTable.Rows.Add(lrRow);

                    // Añadimos el ejercicio inicial y final de la liquidación en retenciones.
                    lrRow = txtEjercicioRetenciones._DataTable.NewRow();
                    lrRow["ano"] = lcEjercicio;
                    lrRow["periodoini"] = _oPeriodoIni.AddYears(-1);
                    lrRow["periodofin"] = _oPeriodoIni.AddDays(-1);
                    txtEjercicioRetenciones._DataTable.Rows.Add(lrRow);

                    mlAñadidos = true;
                }

                // Same for the end year; with the example above this adds 2024 spanning 1 Jul 2024
                // to 30 Jun 2025.
                lcEjercicio = Convert.ToString(_oPeriodoFin.Year);
                if (!txtEjercicioIva._Existe_Codigo(ref lcEjercicio, true))
                {
                    // Añadimos el ejercicio inicial y final de la liquidación en iva.
                    DataRow lrRow = txtEjercicioIva._DataTable.NewRow();
                    lrRow["ano"] = lcEjercicio;
                    lrRow["periodoini"] = _oPeriodoFin.AddDays(1);
                    lrRow["periodofin"] = _oPeriodoFin.AddYears(1);
                    txtEjercicioIva._DataTable.Rows.Add(lrRow);

                    // Añadimos el ejercicio inicial y final de la liquidación en retenciones.
                    lrRow = txtEjercicioRetenciones._DataTable.NewRow();
                    lrRow["ano"] = lcEjercicio;
                    lrRow["periodoini"] = _oPeriodoFin.AddDays(1);
                    lrRow["periodofin"] = _oPeriodoFin.AddYears(1);
                    txtEjercicioRetenciones._DataTable.Rows.Add(lrRow);

                    mlAñadidos = true;
                }

                // Rows are ordered by numeric year, newest first (2021, 2024, 2023 becomes 2024,
                // 2023, 2021), copied into a new table and the control is refreshed; a non-numeric
                // ano makes Convert.ToInt32 throw.
                if (mlAñadidos)
                {
                    var loData = txtEjercicioRetenciones._DataTable.AsEnumerable().OrderByDescending(loRow => Convert.ToInt32(loRow["ano"]));

                    txtEjercicioRetenciones._DataTable = loData.CopyToDataTable();
                    txtEjercicioRetenciones._PrimeraVez = true;
                    txtEjercicioRetenciones._Refresh();

                    loData = txtEjercicioIva._DataTable.AsEnumerable().OrderByDescending(loRow => Convert.ToInt32(loRow["ano"]));

                    txtEjercicioIva._DataTable = loData.CopyToDataTable();
                    txtEjercicioIva._PrimeraVez = true;
                    txtEjercicioIva._Refresh();
                }

                txtEjercicioIva._Mostrar_Mensaje = true;

                // Handlers are attached after the lists are rebuilt, then both selectors are set
                // to the selected exercise.
                txtEjercicioRetenciones._Codigo_Cambiado += txtEjercicioReten__Codigo_Cambiado;
                txtEjercicioIva._Codigo_Cambiado += txtEjercicioIva__Codigo_Cambiado;
                txtEjercicioIva._Codigo = txtEjercicioRetenciones._Codigo = Convert.ToString(_EjercicioSeleccionado);
            }
        }

        /// <summary>
        /// Closes without calling _Save on either collection.
        /// </summary>
        void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // IVA is saved first; if it fails the && skips the withholdings save and the form
            // stays open.
            if (_PeriodosIva._Save() && _PeriodosRetencion._Save())
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Numbers the selected exercise's periods 1, 2, 3 in grid row order; rows of other
        /// exercises keep their numbers. Example: rows for 2023, 2024, 2024 with 2024 selected get
        /// 1 and 2 on the last two.
        /// </summary>
        void _SetPeriodo(objetos.ewgrid tdGrid)
        {
            int lnPeriodo = 1;
            foreach (DataGridViewRow loRow in tdGrid.Rows)
            {
                if (loRow.DataBoundItem is Periodo)
                {
                    Periodo loPeriodo = (Periodo)loRow.DataBoundItem;
                    if (loPeriodo._Ejercicio == _EjercicioSeleccionado)
                    {
                        loPeriodo._Periodo = lnPeriodo++;
                    }
                }
            }
        }

        /// <summary>
        /// The value must be one of the TipoPeriodo values loaded by _LoadComboTipo for the combo
        /// to show it.
        /// </summary>
        void _EstableceTipoInicial(brinoria.objetos.ewcombobox totipo, PeriodosBase toPeriodos)
        {
            totipo.SelectedValue = toPeriodos._Tipo;
        }

        /// <summary>
        /// A null period does nothing; when the entry exists it is shown and then reloaded through
        /// the period, otherwise an information message is shown.
        /// </summary>
        void _NavegarAsiento(Periodo toPeriodo)
        {
            if (toPeriodo != null)
            {
                if (toPeriodo._ExisteAsiento)
                {
                    toPeriodo._Asiento._Show();
                    toPeriodo._ReloadAsiento();
                }
                else
                    _MessageBox("No se puede navegar al asiento por que éste no existe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Repaints once the form is on screen.
        /// </summary>
        private void frmPeriodosIvaRetenciones_Shown(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Uses _cPantalla, which follows the active tab, so the access shown matches that tab.
        /// </summary>
        protected override void _Show_Accesos()
        {
            _Show_Accesos(_cPantalla);
        }

        void ewtabcontrol1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ChangeTab(ewTabPeriodos.SelectedTab);
        }

        /// <summary>
        /// Layout is suspended while the two header panels swap so only the active tab's panel
        /// shows. Panels are enabled only with Completo access, and the title gets the read-only
        /// suffix when the active tab's access is SoloLectura.
        /// </summary>
        void _ChangeTab(TabPage toSelectedTab)
        {
            ewtablelayoutpanel2.SuspendLayout();
            if(toSelectedTab == ewTabReten)
            {
                ewPanelIva.Visible = false;
                ewPanelReten.Visible = true;
                _cPantalla = "DATA_RET";
                _TrataEjercicioReadOnly(mtgPeriodosRetenciones);
            }
            else
            {
                ewPanelIva.Visible = true;
                ewPanelReten.Visible = false;
                _cPantalla = "DATA_IVA";
                _TrataEjercicioReadOnly(mtgPeriodosIva);
            }

            ewPanelIva.Enabled = _eIva == formul._TiposAccesosPantalla.Completo;
            ewPanelReten.Enabled = _eRetencion == formul._TiposAccesosPantalla.Completo;

            if (toSelectedTab == ewTabReten && _eRetencion == formul._TiposAccesosPantalla.SoloLectura)
                ewPanelTituloLiquidaciones._Titulo = "Períodos de liquidación (Sólo lectura)";
            else if (toSelectedTab == ewTabIva && _eIva == formul._TiposAccesosPantalla.SoloLectura)
                ewPanelTituloLiquidaciones._Titulo = "Períodos de liquidación (Sólo lectura)";
            else
                ewPanelTituloLiquidaciones._Titulo = "Períodos de liquidación";

            ewtablelayoutpanel2.Refresh();
            ewtablelayoutpanel2.ResumeLayout();
        }

        /// <summary>
        /// Cancels switching to a tab the user is denied; _ValidaAccesos has already shown the
        /// message.
        /// </summary>
        void ewTabPeriodos_Selecting(object sender, TabControlCancelEventArgs e)
        {
            e.Cancel = !_ValidaAccesos(e.TabPage);
        }

        /// <summary>
        /// Returns false only when the target tab's access is Denegado. The message names the user,
        /// adding the trimmed account code after a dash when it is not blank, and the screen
        /// description of the denied key.
        /// </summary>
        private bool _ValidaAccesos(TabPage toSelectedTab)
        {
            bool llOk = true;
            string lcPantalla;
            string lcMensaje;

            const string cMensaje = "El usuario {0}  no tiene acceso a {1}. Consulte con su supervisor.";

            // Miramos si puede seleccionar liquidaciones de retenciones.
            if (toSelectedTab == ewTabReten && _eRetencion == formul._TiposAccesosPantalla.Denegado)
            {
                lcPantalla = "DATA_RET";
                llOk = false;
            }
            else if (toSelectedTab == ewTabIva && _eIva == formul._TiposAccesosPantalla.Denegado)
            {
                lcPantalla = "DATA_IVA";
                llOk = false;
            }
            else
                lcPantalla = "";

            if (!llOk)
            {
                string lcDescipionPantalla = usuario.Usuario._This._Descripcion_Pantalla(lcPantalla, "");
                string cnumUsuario = usuario.Usuario._This.ObtenerCuentaSage().Trim();
                string lcUsuario = usuario.Usuario._This._Nombre + (!string.IsNullOrWhiteSpace(cnumUsuario) ? " - " + cnumUsuario : "");
                lcMensaje = string.Format(cMensaje, lcUsuario, lcDescipionPantalla);
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return llOk;
        }

        /// <summary>
        /// _ChangeEjer runs before the flag is raised, so this selector reloads the data while the
        /// copy into the IVA selector is ignored.
        /// </summary>
        void txtEjercicioReten__Codigo_Cambiado()
        {
            _ChangeEjer(txtEjercicioRetenciones._Codigo);
            _bCambiandoEjercicio = true;
            txtEjercicioIva._Codigo = txtEjercicioRetenciones._Codigo;
            _bCambiandoEjercicio = false;
        }

        /// <summary>
        /// Mirror of the withholdings handler.
        /// </summary>
        void txtEjercicioIva__Codigo_Cambiado()
        {
            _ChangeEjer(txtEjercicioIva._Codigo);
            _bCambiandoEjercicio = true;
            txtEjercicioRetenciones._Codigo = txtEjercicioIva._Codigo;
            _bCambiandoEjercicio = false;
        }

        /// <summary>
        /// Does nothing unless the exercise is split and no mirrored copy is in progress. The code
        /// must be numeric or Convert.ToInt32 throws. Each collection gets the new exercise, its
        /// combo is re-synced to that collection's _Tipo, which can differ per exercise, and its
        /// grid is refiltered.
        /// </summary>
        void _ChangeEjer(string tcCodigo)
        {
            if (_bEjercicioPartido && !_bCambiandoEjercicio)
            {
                _nEjercicioSeleccionadoIva = _nEjercicioSeleccionadoRetencion = Convert.ToInt32(tcCodigo);
                // Both selected fields were just set, so _EjercicioSeleccionado gives the new year
                // whichever tab is active.
                _PeriodosRetencion._Ejercicio = _EjercicioSeleccionado;
                ewCmbTipoPeriodosRetenciones.SelectedValue = _PeriodosRetencion._Tipo;
                _TrataEjercicioReadOnly(mtgPeriodosRetenciones);

                _PeriodosIva._Ejercicio = _EjercicioSeleccionado;
                ewCmbTipoPeriodosIva.SelectedValue = _PeriodosIva._Tipo;
                _TrataEjercicioReadOnly(mtgPeriodosIva);
            }
        }

        /// <summary>
        /// The collection decides whether the new type is allowed; if so it is applied and the grid
        /// refiltered. If not, its error is shown and the old type restored with the handler
        /// detached, so the restore does not run validation again.
        /// </summary>
        void ewCmbTipoPeriodosIva_SelectedValueChanged(object sender, EventArgs e)
        {
            if(ewCmbTipoPeriodosIva.SelectedValue is Periodos<Periodo, Clave>.TipoPeriodo loTipo)
            {
                if (_PeriodosIva._ValidaCambioPeriodo(loTipo))
                {
                    _PeriodosIva._Tipo = loTipo;
                    _TrataEjercicioReadOnly(mtgPeriodosIva);
                    this.Refresh();
                }
                else
                {
                    _MessageBox(_PeriodosIva._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ewCmbTipoPeriodosIva.SelectedValueChanged -= ewCmbTipoPeriodosIva_SelectedValueChanged;
                    ewCmbTipoPeriodosIva.SelectedValue = _PeriodosIva._Tipo;
                    ewCmbTipoPeriodosIva.SelectedValueChanged += ewCmbTipoPeriodosIva_SelectedValueChanged;
                }
            }
        }

        /// <summary>
        /// Same flow as the IVA combo, for withholdings.
        /// </summary>
        void ewCmbTipoPeriodosRetenciones_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ewCmbTipoPeriodosRetenciones.SelectedValue is Periodos<Periodo, Clave>.TipoPeriodo loTipo)
            {
                if (_PeriodosRetencion._ValidaCambioPeriodo(loTipo))
                {
                    _PeriodosRetencion._Tipo = loTipo;
                    _TrataEjercicioReadOnly(mtgPeriodosRetenciones);
                    this.Refresh();
                }
                else
                {
                    _MessageBox(_PeriodosRetencion._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    ewCmbTipoPeriodosRetenciones.SelectedValueChanged -= ewCmbTipoPeriodosRetenciones_SelectedValueChanged;
                    ewCmbTipoPeriodosRetenciones.SelectedValue = _PeriodosRetencion._Tipo;
                    ewCmbTipoPeriodosRetenciones.SelectedValueChanged += ewCmbTipoPeriodosRetenciones_SelectedValueChanged;
                }
            }
        }

        /// <summary>
        /// For cells in _Navegar, shows the enabled entry icon when the row's period has an entry
        /// and the disabled icon otherwise.
        /// </summary>
        void mtgPeriodos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            objetos.ewgrid loGrid = (objetos.ewgrid)sender;
            if (loGrid.Columns.Contains("_Navegar") && e.ColumnIndex == loGrid.Columns["_Navegar"].Index)
            {
                DataGridViewRow loRow = loGrid.Rows[e.RowIndex];

                if (loGrid.Columns.Contains("_Navegar"))
                {
                    loRow.Cells["_Navegar"].Value = images.Properties.Resources.Asiento_32x32_Disabled;
                    
                    if (loRow.DataBoundItem is Periodo && (loRow.DataBoundItem as Periodo)._ExisteAsiento)
                    {
                        loRow.Cells["_Navegar"].Value = images.Properties.Resources.Asiento_32x32;
                    }
                }
            }
        }

        /// <summary>
        /// Assumes every grid has a _Navegar column; the hand cursor appears only over data cells
        /// whose period has an entry.
        /// </summary>
        void mtgPeriodos_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            objetos.ewgrid loGrid = (objetos.ewgrid)sender;
            if (e.ColumnIndex == loGrid.Columns["_Navegar"].Index && e.RowIndex >= 0)
            {
                if (loGrid.Rows[e.RowIndex].DataBoundItem is Periodo
                    && (loGrid.Rows[e.RowIndex].DataBoundItem as Periodo)._ExisteAsiento)
                {
                    loGrid.Cursor = Cursors.Hand;
                }
            }
        }

        /// <summary>
        /// Any exit from the _Navegar column, header included, restores the default cursor.
        /// </summary>
        void mtgPeriodos_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            objetos.ewgrid loGrid = (objetos.ewgrid)sender;
            if (e.ColumnIndex == loGrid.Columns["_Navegar"].Index)
            {
                loGrid.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Skipped while minimized; otherwise brings the IVA header panel to the front and
        /// repaints.
        /// </summary>
        void ewPanelTituloLiquidaciones_SizeChanged(object sender, EventArgs e)
        {
            if(WindowState == FormWindowState.Normal ||WindowState==FormWindowState.Maximized)
            {
                ewPanelIva.BringToFront();
                this.Refresh();
            }
        }

        /// <summary>
        /// Header clicks (row index -1) are ignored; only _Navegar cells bound to a period
        /// navigate.
        /// </summary>
        void mtgPeriodos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var loGrid = (objetos.ewgrid)sender;

            if (e.RowIndex >= 0 && e.ColumnIndex == loGrid.Columns["_Navegar"].Index)
            {
                if (loGrid.Rows[e.RowIndex].DataBoundItem is Periodo)
                {
                    var loRow = (loGrid.Rows[e.RowIndex].DataBoundItem as Periodo);
                    _NavegarAsiento(loRow);
                }
            }
        }
        #endregion
    }
}
