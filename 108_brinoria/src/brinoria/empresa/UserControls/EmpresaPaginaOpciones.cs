/*
 * Shows a company's general options as a grid of switches, lets the user filter and toggle them,
 * and vets each toggle before it is kept. The company object supplies the option table.
 * refreshGrid hides rows for modules and conditions that don't apply, then rebinds the table. The
 * DataBindingComplete handler then shows or hides each row by search text, the selected-only
 * toggle, title grouping and the page's mode flags. A click on the state column is committed at
 * once, so CellValueChanged runs operacionesEspeciales, which may ask the user, check related
 * options or refuse; the row's ESTADO and MODIFICADO are then written or reverted, and some
 * accepted changes are announced to subscribed observers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.empresa.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.usuario;

namespace brinoria.empresa.UserControls
{
    public class EmpresaPaginaOpciones : brinoria.formul.UserControls.PaginaManteBase, ITabMante,IObservable<CambiosPgOpciones>,IObserver<RealizarAccionEnPagina>
    {

        /// <summary>
        /// Observers told about accepted option changes that other pages must react to;
        /// operacionesEspeciales walks this list in registration order.
        /// </summary>
        protected List<IObserver<CambiosPgOpciones>> _lisObservadoresCambiosPgOpciones = new List<IObserver<CambiosPgOpciones>>();

        // Tooltip of the selected-only filter box; created in constructorVarios.
        private ewToolTip xsj;

        #region Observadores de CambiosPgOpciones
      
        /// <summary>
        /// Registers an observer for option-change notices. An observer already in the list is not
        /// added a second time, so each one is notified once per change.
        /// </summary>
        public IDisposable Subscribe(IObserver<CambiosPgOpciones> toObservador)
        {
            // Check if observer has already been added.
            if (!_lisObservadoresCambiosPgOpciones.Contains(toObservador))
            {
                _lisObservadoresCambiosPgOpciones.Add(toObservador);
            }
            else
            {
                _lisObservadoresCambiosPgOpciones[_lisObservadoresCambiosPgOpciones.IndexOf(toObservador)] = toObservador;
            }
            
            return _lisObservadoresCambiosPgOpciones as IDisposable;
        }

        /// <summary>
        /// Removes the observer if present; an unknown or already removed observer is ignored.
        /// </summary>
        public void UnSubscribe(IObserver<CambiosPgOpciones> toObservador)
        {
            if (_lisObservadoresCambiosPgOpciones.Contains(toObservador))
            {
                _lisObservadoresCambiosPgOpciones.Remove(toObservador);
            }
        }
        #endregion

        #region Observador de Operaciones Especiales
       
        /// <summary>
        /// Reacts to page actions sent by other components; only the
        /// "RefrescarGridOpcflagsSinFiltro" action is handled, and every other action type is
        /// ignored.
        /// </summary>
        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            if(toRealizarAccionEnPagina._TipoAccion == "RefrescarGridOpcflagsSinFiltro")
            {
                // The reset runs only when a search text is typed or the toggle reads "T" (showing
                // selected options only); with no filter active the grid is left as it is.
                if (!string.IsNullOrWhiteSpace(this.txtBuscador.Text) || this.ewcheckboxOpcionesSel.Text=="T")
                {
                    this.txtBuscador.Text = "";
                    this.ewcheckboxOpcionesSel.Text = "M";
                    xsj.SetToolTip(this.ewcheckboxOpcionesSel, "Mostrar sólo las opciones seleccionadas");
                    // Unchecking raises CheckedChanged, which itself refreshes the grid when the
                    // state really changes, so the grid may be rebuilt twice here. Rows[0] must
                    // exist for the scroll that follows.
                    this.ewcheckboxOpcionesSel.Checked = false;
                    this.refreshGrid();
                    this.ewOpcionesGenerales.FirstDisplayedCell = this.ewOpcionesGenerales.Rows[0].Cells[0];
                }
            }
        }

        /// <summary>
        /// Completion and error notices from the observed source are ignored by this page.
        /// </summary>
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        #endregion

        #region Variables privadas

        /// <summary>
        /// Foreground colour for TORBETRO options that cannot be unchecked.
        /// </summary>
        private Color _oColorDesactivado = Color.FromArgb(255, 88, 0);

        private System.ComponentModel.IContainer components = null;
        private ewpanel ewpanelOpciones;
        private ewgrid ewOpcionesGenerales;
        private DataGridViewTextBoxColumn cOpcion;
        private ewDataGridViewCheckBoxColumn cEstado;
        private ewlabel ewlabel20;
        private ewcheckbox ewcheckboxOpcionesSel;
        private ewtextbox txtBuscador;
        private ewtextbox txtInfo;
        private ewlabel ewlabel45;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;

        #endregion

        #region Variables Globales

        /// <summary>
        /// When true, DataBindingComplete hides every row whose ASISTENTE column is false.
        /// </summary>
        private bool _lAsistente;

        public bool _Asistente
        {
            get => _lAsistente;
            set => _lAsistente = value;
        }

        /// <summary>
        /// Casts the record being edited to Empresa. If that record is of another type, the cast
        /// throws InvalidCastException.
        /// </summary>
        public Empresa _oEmpresa => (Empresa)_ewMante;

        public string _Empresa => _ewMante._Codigo;

        #endregion

        #region Constructor

        //Constructor sin parametros, necesario para el Diseñador
        public EmpresaPaginaOpciones()
        {
            // Controls must exist before constructorVarios attaches a tooltip to the toggle.
            InitializeComponent();

            if (!DesignMode)
            {
                constructorVarios();
            }
        }

        /// <summary>
        /// Stores the edited record and owning form before any grid work, since _oEmpresa and
        /// refreshGrid read _ewMante.
        /// </summary>
        public EmpresaPaginaOpciones(brinoria.ewbase.ewMante toEmpresa, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _ewMante = toEmpresa;
                _oForm = loForm;

                constructorVarios();
            }
            
        }

        #endregion

        #region Inicializacion de controles

        /// <summary>
        /// Creates the tooltip used by the selected-only toggle; the toggle handlers and OnNext
        /// change its text later, so it must exist before any of them runs.
        /// </summary>
        private void constructorVarios()
        {
            xsj = new ewToolTip();
            xsj.SetToolTip(ewcheckboxOpcionesSel, "Mostrar sólo las opciones seleccionadas");
        }

        /// <summary>
        /// Hooks the search box, the toggle and the grid events. It is run from OnCreateControl, so
        /// handlers are attached only once the control is being created, not in the constructors.
        /// </summary>
        protected override void eventosControles()
        {
            this.txtBuscador.KeyUp += txtBuscador_KeyUp;
            this.ewcheckboxOpcionesSel.CheckedChanged += ewcheckboxOpcionesSel_CheckedChanged;

            EventosGrid(true);
        }

        protected override void OnCreateControl()
        {
            this.eventosControles();

            base.OnCreateControl();
        }

        /// <summary>
        /// Attaches or detaches all grid handlers as one set. revisarEstadoOpcflag detaches them
        /// while it writes ESTADO directly, so those writes do not re-enter CellValueChanged and
        /// its checks.
        /// </summary>
        private void EventosGrid(bool tlSubscribe)
        {

            if (tlSubscribe)
            {
                this.ewOpcionesGenerales.CellPainting += ewOpcionesGenerales_CellPainting;
                this.ewOpcionesGenerales.CellValueChanged += ewOpcionesGenerales_CellValueChanged;
                this.ewOpcionesGenerales.CurrentCellDirtyStateChanged += ewOpcionesGenerales_CurrentCellDirtyStateChanged;
                this.ewOpcionesGenerales.DataBindingComplete += ewOpcionesGenerales_DataBindingComplete;
                this.ewOpcionesGenerales.RowEnter += ewOpcionesGenerales_RowEnter;
            }
            else
            {
                this.ewOpcionesGenerales.CellPainting -= ewOpcionesGenerales_CellPainting;
                this.ewOpcionesGenerales.CellValueChanged -= ewOpcionesGenerales_CellValueChanged;
                this.ewOpcionesGenerales.CurrentCellDirtyStateChanged -= ewOpcionesGenerales_CurrentCellDirtyStateChanged;
                this.ewOpcionesGenerales.DataBindingComplete -= ewOpcionesGenerales_DataBindingComplete;
                this.ewOpcionesGenerales.RowEnter -= ewOpcionesGenerales_RowEnter;
            }
        }

        /// <summary>
        /// Rebuilds the grid: it marks some rows invisible in the company's option table and then
        /// rebinds that table, which fires DataBindingComplete to apply the row filters.
        /// </summary>
        private void refreshGrid()
        {
            this.ewOpcionesGenerales.AutoGenerateColumns = false;

            // Binding an empty table first means that the later assignment of the option table is
            // a real change of source, so the binding and its completion event run again even when
            // the same table was bound before.
            this.ewOpcionesGenerales.DataSource = new DataTable();

            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                // The module-based hiding runs once per company code loaded in the grid. Rows
                // hidden here stay hidden in the table on later refreshes of the same company.
                if (_oEmpresa._Codigo != _CodigoCargadoVisual)
                {
                    //Almacenar el código de la empresa cargada en el Grid.
                    _CodigoCargadoVisual = _oEmpresa._Codigo;
                    if (!EW_GLOBAL._ModuloActivo("TPV") && !_lTorbetro)
                    {
                        ocultarOpcionesAddOn(32000);
                    }
                    // A null variable converts to 0 here, which counts as no advisor.
                    int lnAssessoria = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                    if (!_oEmpresa._TrabajaSeries || EW_GLOBAL._Solucion < 2 || lnAssessoria > 0)
                    {
                        ocultarOpcionesAddOn(31000);
                    }
                    if (!EW_GLOBAL._ModuloActivo("SERVEIS"))
                    {
                        ocultarOpcionesAddOn(34000);
                    }
                }

                // On every refresh, option 50030 is hidden unless the login helper reports a
                // legacy installation.
                SageIDLogin loSageIDLogin = new SageIDLogin();
                if(loSageIDLogin.EsInstalacionLegacy() == false)
                {
                    //No permitir ocultar opción si es una instalación Legacy
                    ocultarOpcion(50030);
                }
                // These Field<bool> reads throw if S50 or VISIBLE holds DBNull, so the table must
                // fill those columns for every row.
                List<DataRow> llOpcionesGenerales = _oEmpresa._OpcionesGenerales.AsEnumerable()
                    .Where(ldRow => ldRow.Field<bool>("S50") 
                                && ldRow.Field<bool>("VISIBLE")
                                && Convert.ToString(ldRow["TIPO_OPC"]).StartsWith("50")).ToList();

                // Example: if the only rows still visible with S50 set and TIPO_OPC starting with
                // "50" are option 50000 alone, that row is hidden too, so no heading appears
                // without options under it.
                if (llOpcionesGenerales.Count == 1 && llOpcionesGenerales[0].Field<int>("CODIGO") == 50000)
                {
                    ocultarOpcion(50000);
                }

            }

            // Rebinding triggers DataBindingComplete, which reads the VISIBLE flags just set along
            // with the other row columns.
            this.ewOpcionesGenerales.DataSource = _oEmpresa._OpcionesGenerales;
        }

        /// <summary>
        /// Marks every option of the given GRUPO as not visible. The rows stay in the table with
        /// their values; only the display filter skips them.
        /// </summary>
        private void ocultarOpcionesAddOn(int tcGrupo)
        {
            List<DataRow> lOpciones = _oEmpresa._OpcionesGenerales.AsEnumerable().Where(ldRow => ldRow.Field<int>("GRUPO") == tcGrupo).ToList();
            foreach (DataRow laOpcion in lOpciones)
            {
                laOpcion["VISIBLE"] = false;
            }
        }

        /// <summary>
        /// Marks the option with the given CODIGO as not visible; a code that is not in the table
        /// changes nothing.
        /// </summary>
        private void ocultarOpcion(int opcion)
        {
            List<DataRow> lOpciones = _oEmpresa._OpcionesGenerales.AsEnumerable().Where(ldRow => ldRow.Field<int>("CODIGO") == opcion).ToList();
            foreach (DataRow laOpcion in lOpciones)
            {
                laOpcion["VISIBLE"] = false;
            }
        }

        /// <summary>
        /// Shows the entered option's PREGUNTA text in the description box below the grid.
        /// </summary>
        private void ewOpcionesGenerales_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (DesignMode) return;

            DataRowView loRow = (DataRowView)ewOpcionesGenerales.Rows[e.RowIndex].DataBoundItem;
            txtInfo.Text = Convert.ToString(loRow["PREGUNTA"]);
        }

        /// <summary>
        /// Applies the display filters to every bound row and styles title rows. Rows follow the
        /// title row above them, which lnIndex tracks, so a matching option also shows its heading.
        /// </summary>
        private void ewOpcionesGenerales_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (DesignMode) return;

            // The search text is trimmed and upper-cased, and later compared case-insensitively
            // against NOMBRE, VARIABLE and PREGUNTA.
            string lcFilter = txtBuscador.Text.Trim().ToUpper();
            // Index of the last title row seen. Before any title is met it is 0, so an option that
            // matches above the first title shows row 0.
            int lnIndex = 0;
            bool llSoloOp = ewcheckboxOpcionesSel.Checked;
            DataGridViewRow loRowTitol = null;

            // Option variables that stay checked and cannot be edited while the page is in
            // TORBETRO mode; the match is on the upper-cased, trimmed VARIABLE value.
            List<string> lstOpcionesNoDesmarcablesTORBETRO = new List<string>
            {
                "WL_ALBCOST",
                "WL_PMCOMP",
                "WL_PVERDE",
                "WL_VERINF",
                "WL_STALM",
                "WL_ENTFAC",
                "WL_IGIC",
                "WL_RECC"
            };

            try
            {
                // The current cell is cleared before rows are hidden, since the grid refuses to
                // hide the row holding the current position. A failure here is only logged, and
                // the loop still runs.
                ewOpcionesGenerales.CurrentCell = null;
            }
            catch (InvalidOperationException loError)
            {
                DB.Registrar_Error(loError);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            var lcFiltroUpperInvariant = lcFilter.ToUpperInvariant();

            // AllowUserToAddRows is false, so every row here is bound to a DataRowView and the
            // cast cannot meet the new-row placeholder.
            foreach (DataGridViewRow loRow in ewOpcionesGenerales.Rows)
            {
                DataRow ldRow = ((DataRowView)(loRow.DataBoundItem)).Row;

                // Title rows get a bold font and a read-only checkbox; cell 1 is the cEstado
                // column, the second one added to the grid.
                if (Convert.ToBoolean(ldRow["TITULO"]))
                {
                    loRow.DefaultCellStyle.Font = new Font(ewOpcionesGenerales.DefaultCellStyle.Font, FontStyle.Bold);
                    ((DataGridViewCheckBoxCell)loRow.Cells[1]).ReadOnly = true;
                    // lnIndex moves to this title, so the options below it show it when they
                    // match.
                    lnIndex = loRow.Index;
                }

                if (
                    (llSoloOp && !Convert.ToBoolean(ldRow["ESTADO"])) 
                ||  (_lTorbetro && !Convert.ToBoolean(ldRow["TORBETRO"])) 
                || !Convert.ToBoolean(ldRow["VISIBLE"])
                || (_lSage50 && !Convert.ToBoolean(ldRow["S50"])) 
                || (_lAsistente && !Convert.ToBoolean(ldRow["ASISTENTE"])))
                {
                    // Rows excluded by selection, TORBETRO, visibility, Sage 50 or assistant rules
                    // stay hidden whatever the search text is, and they never re-show their title
                    // row.
                    ewOpcionesGenerales.Rows[loRow.Index].Visible = false;
                    continue;
                }

                // Example: with search "IVA", a title at row 3 and an option at row 5 whose NOMBRE
                // contains "IVA", row 5 is shown and row 3 is shown again, even if row 3 was
                // hidden at its own turn for not matching.
                if (string.IsNullOrEmpty(lcFiltroUpperInvariant) || _ContainsText(ldRow, lcFiltroUpperInvariant))
                {
                    ewOpcionesGenerales.Rows[loRow.Index].Visible = true;
                    ewOpcionesGenerales.Rows[lnIndex].Visible = true;
                }
                else
                {
                    // A non-matching row is hidden, but a title hidden this way can still be shown
                    // again by a later matching option under it.
                    ewOpcionesGenerales.Rows[loRow.Index].Visible = false;
                }

                //Si es TORBETRO y Opción NO desmarcables
                if (_lTorbetro && lstOpcionesNoDesmarcablesTORBETRO.Contains(Convert.ToString(ldRow["VARIABLE"]).ToUpper().Trim()))
                {
                    ((DataGridViewCheckBoxCell)loRow.Cells[1]).ReadOnly = true;
                    loRow.DefaultCellStyle.ForeColor = _oColorDesactivado;
                }
                if (loRowTitol == null && ewOpcionesGenerales.Rows[lnIndex].Visible)
                {
                    loRowTitol = ewOpcionesGenerales.Rows[lnIndex];
                }
            }
        }

        /// <summary>
        /// Returns true when the upper-cased filter occurs in NOMBRE, VARIABLE or PREGUNTA. The
        /// caller has already upper-cased the filter with the invariant culture, so both sides use
        /// the same casing.
        /// </summary>
        private bool _ContainsText(DataRow toRow, string lcFiltroUpperInvariant)
        {
            return (Convert.ToString(toRow["NOMBRE"]).ToUpperInvariant().Contains(lcFiltroUpperInvariant)
                    || Convert.ToString(toRow["VARIABLE"]).ToUpperInvariant().Contains(lcFiltroUpperInvariant)
                    || Convert.ToString(toRow["PREGUNTA"]).ToUpperInvariant().Contains(lcFiltroUpperInvariant));
        }

        /// <summary>
        /// For title rows the state cell is painted without its focus rectangle, so a selected
        /// heading never looks like an editable switch. Header cells (index -1) are left to the
        /// default painting.
        /// </summary>
        private void ewOpcionesGenerales_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (DesignMode) return;

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            DataRow ldRow = ((DataRowView)ewOpcionesGenerales.Rows[e.RowIndex].DataBoundItem).Row;

            // The DataRow column lookup ignores case, so "titulo" reads the TITULO column; the
            // column is matched by its lower-cased, trimmed name "cestado".
            if (Convert.ToBoolean(ldRow["titulo"]) && ewOpcionesGenerales.Columns[e.ColumnIndex].Name.ToLower().Trim() == "cestado")
            {
                DataGridViewPaintParts loPaint = DataGridViewPaintParts.All;

                loPaint = loPaint & ~DataGridViewPaintParts.Focus;

                e.Paint(e.ClipBounds, loPaint);

                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes the checkbox change into the row only if operacionesEspeciales accepts it.
        /// Otherwise it stores the opposite of the cell value, which puts the option back to its
        /// earlier state. Row 0 and header indexes are not handled.
        /// </summary>
        private void ewOpcionesGenerales_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (DesignMode) return;

            if (e.RowIndex > 0)
            {
                DataRow ldRow = ((DataRowView)ewOpcionesGenerales.Rows[e.RowIndex].DataBoundItem).Row;

                DataGridViewCheckBoxCell loCellState = (DataGridViewCheckBoxCell)ewOpcionesGenerales.Rows[e.RowIndex].Cells[1];


                if (operacionesEspeciales(ldRow, Convert.ToBoolean(loCellState.Value)))
                {
                    // MODIFICADO is toggled, not set. Example: checking an option sets it 0→1, and
                    // unchecking it again sets it 1→0, so an option switched back counts as
                    // unchanged.
                    ldRow["MODIFICADO"] = (!Convert.ToBoolean(ldRow["MODIFICADO"])) ? 1 : 0;
                    ldRow["ESTADO"] = loCellState.Value;
                }
                else
                {
                    ldRow["ESTADO"] = !Convert.ToBoolean(loCellState.Value);
                }
            }
        }

        /// <summary>
        /// A checkbox click only makes the cell dirty. Committing here raises CellValueChanged at
        /// once, so the checks run on the click and not when the cell loses focus. This needs a
        /// current cell.
        /// </summary>
        private void ewOpcionesGenerales_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (DesignMode) return;

            if (ewOpcionesGenerales.Columns[ewOpcionesGenerales.CurrentCell.ColumnIndex].Name == "cEstado")
            {   //Disparar el evento de valor actual
                ewOpcionesGenerales.EndEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Switches between all options ("M") and selected ones only ("T"), updates the tooltip to
        /// describe the next click, and refilters through refreshGrid.
        /// </summary>
        private void ewcheckboxOpcionesSel_CheckedChanged(object sender, EventArgs e)
        {
            if (DesignMode) return;

            if (!ewcheckboxOpcionesSel.Checked)
            {
                ewcheckboxOpcionesSel.Text = "M";
                xsj.SetToolTip(ewcheckboxOpcionesSel, "Mostrar sólo las opciones seleccionadas");
            }
            else
            {
                ewcheckboxOpcionesSel.Text = "T";
                xsj.SetToolTip(ewcheckboxOpcionesSel, "Mostrar todas las opciones");
            }
            refreshGrid();
        }

        /// <summary>
        /// Each key release refilters the grid and clears the description, since the entered row
        /// may now be hidden.
        /// </summary>
        private void txtBuscador_KeyUp(object sender, KeyEventArgs e)
        {
            if (DesignMode) return;

            refreshGrid();
            txtInfo.Text = string.Empty;
        }

        /// <summary>
        /// Decides whether a new checkbox value for the given option may be kept; tlValue is the
        /// new value. Codes without a case are always accepted. A false result makes
        /// CellValueChanged revert the row. Several cases ask the user, and 6 is the integer value
        /// of DialogResult.Yes, so only a Yes answer keeps those changes.
        /// </summary>
        private bool operacionesEspeciales(DataRow dtRow, bool tlValue)
        {
            bool llCambioOk = true;
            int lnCodigo = Convert.ToInt32(dtRow["CODIGO"]);
            switch (lnCodigo)
            {
                case 9020:
                    // Passes the grid's current ESTADO for 9020 to the company's nine-digit
                    // invoice check; a false result refuses the change.
                    bool llEstado = obtenerValorActual(ewOpcionesGenerales, "estado", 9020);
                    if (!_oEmpresa.CheckFacturas9Digitos(true, llEstado))
                    {
                        llCambioOk = false;
                    }
                    break;

                case 20002:
                    llCambioOk = true;
                    // A prompt appears only when the company has _GeneradorPropuestas set;
                    // otherwise the change is accepted without asking.
                    if (_oEmpresa._GeneradorPropuestas)
                    {
                        llCambioOk = false;
                        if (6 ==
                            (int)FUNCTIONS._MessageBox(
                                $"Tiene marcado 'Generador de pedidos de compras'. {Environment.NewLine} y ha {(tlValue ? "seleccionado" : "deseleccionado")} activar la opción 'No actualizar automáticamente tarifas de proveedor'." +
                                "\n¿Desea realizar el cambio de todos modos?",
                                this.Text,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                        {
                            llCambioOk = true;
                        }
                    }
                    break;

                // Always asks, because the dialog warns that the change reaches every company;
                // answering No refuses the change.
                case 30061:
                    llCambioOk = false;
                    if (6 ==
                        (int)FUNCTIONS._MessageBox(
                            "Ha seleccionado " +
                            (tlValue ? "activar" : "desactivar") +
                            " la opción de trabajar con mandatos por empresas. Tenga en cuenta que este cambio" +
                            " afectará al resto de empresas.\n" +
                            "\n¿Desea realizar el cambio de todos modos?",
                            "Configuración empresa",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        llCambioOk = true;
                    }
                    break;

                case 9008:
                     llCambioOk = false;
                    if (6 == (int)FUNCTIONS._MessageBox(
                        $"Ha {(tlValue ? "seleccionado" : "deseleccionado")} activar" +
                        " la opción de trabajar con ejercicio partido. Tenga en cuenta que este cambio afectará al" +
                        " resto de empresas.\n¿Desea realizar el cambio de todos modos?",
                        this.Text,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2))
                    {
                        llCambioOk = true;
                        // After a Yes, observers get an "EjercicioPartido" notice carrying the new
                        // value, so dependent pages can adapt before the row is saved.
                        _lisObservadoresCambiosPgOpciones.ForEach(loEle => loEle.OnNext(new CambiosPgOpciones(this, "EjercicioPartido", tlValue)));
                    }
                    break;

                 case 50030:
                    llCambioOk = false;
                    if (6 ==
                        (int)FUNCTIONS._MessageBox(
                            "Ha seleccionado " +
                            (tlValue ? "activar" : "desactivar") +
                            " la opción de trabajar contraseñas seguras de usuario. Tenga en cuenta que este cambio" +
                            " afectará al resto de empresas.\n" +
                            "¿Desea realizar el cambio de todos modos?",
                            this.Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        llCambioOk = true;
                    }
                    break;

                // Always accepted; observers receive "IGIC" when the option is checked and "IVA"
                // when it is unchecked.
                case 30005:
                    _lisObservadoresCambiosPgOpciones.ForEach(loEle => loEle.OnNext(new CambiosPgOpciones(this, "Igic", tlValue ? "IGIC" : "IVA")));
                    break;

                case 30018:
                    // Example: checking 30018 while both 20030 and 10039 are unchecked shows a
                    // warning and returns false; with either one checked the change passes.
                    bool llExisteOpcionDivisa = obtenerValorActual(ewOpcionesGenerales, "estado", 20030)
                                             || obtenerValorActual(ewOpcionesGenerales, "estado", 10039);
                    if(tlValue && !llExisteOpcionDivisa)
                    {
                        FUNCTIONS._MessageBox("Para activar esta opción se debe trabajar con divisa en documentos.", this.Text,
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Warning,
                                           MessageBoxDefaultButton.Button1);
                        return llCambioOk = false;
                    }
                    break;

                case 10039:
                case 20030:
                    // Example: with 30018 checked and 20030 unchecked, unchecking 10039 leaves no
                    // document currency option, so the user must confirm; unchecking while 20030
                    // stays checked passes silently.
                    if (estadoOpcflagsDivisaInconsistente(tlValue, lnCodigo))
                    {
                        llCambioOk = false;
                        var lcMsg = "Se dejará de trabajar con divisa en documentos. "     + Environment.NewLine
                                  + "Esto desactivará las opciones de divisa que pudieran estar activas. " + Environment.NewLine
                                  + Environment.NewLine
                                  + "¿Desea realizar el cambio de todos modos?";

                        if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMsg,
                                           this.Text,
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Question,
                                           MessageBoxDefaultButton.Button2)
                            )
                        {
                            llCambioOk = true;
                        }
                    }
                    break;

                // 9110 and 9100 form a pair; unchecking one is checked against the state of the
                // other.
                case 9110:
                    if (!tlValue)
                    {
                       llCambioOk = validarDesmarcadoListasPrevias(9100);
                    }
                    break;

                case 9100:
                    if (!tlValue)
                    {
                        llCambioOk = validarDesmarcadoListasPrevias(9110);
                    }
                    break;
                case 10003:
                case 10004:
                case 10038:
                    // Only checking is checked: 10003, 10004 and 10038 exclude each other, while
                    // unchecking any of them is always allowed.
                    if (tlValue)
                    {
                        llCambioOk = validaPrecioMedio(lnCodigo);
                    }
                    break;

                case 30062:
                    if (tlValue)
                    {
                        llCambioOk = validaAnaliticaNivel2();
                    }
                    break;

                // Checking 30006 is accepted at once; unchecking may also switch 30201 off.
                case 30006: //Configuración - Opciones generales – Página “Contabilidad” – “Introducción manual en planes analíticos”
                    llCambioOk = operacionesEspecialIntroduccionManualPlanes(tlValue);
                    break;

                case 30201: //Configuración - Opciones generales – Página “Contabilidad” – “Introducción de planes analíticos para todas las cuentas contables en asientos”
                    llCambioOk = operacionesEspecialIntroduccionTodasCuentas(tlValue);
                    break;

                case 30050: //Opcflag para trabajar liquidaciones de iva por fecha de expedición en lugar de por fecha de operación
                    if (!tlValue)
                    {
                        var lcMsg = "Ha desmarcado la opción de “Permitir liquidar el IVA por fecha de expedición. A partir de ahora ya no podrá liquidar por fecha de expedición y pasará a liquidar por fecha de operación. " + Environment.NewLine +
                                    "¿Desea continuar?";
                        // Unlike the other options, an accepted uncheck is also written straight
                        // through _ModificarOpclag, besides being stored in the row by
                        // CellValueChanged.
                        llCambioOk = DialogResult.Yes == FUNCTIONS._MessageBox(lcMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (llCambioOk)
                        {
                            FUNCTIONS._ModificarOpclag(30050, false);
                        }
                    }
                    break;

                case 14040:
                    // The check runs only when the add-on manager returns a FACTUCERT add-on. Its
                    // _Activar flag is read through dynamic, so the member is resolved at run time
                    // and throws if it is missing.
                    if (CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT") != null)
                    {
                        if (!tlValue)
                        {
                            if (((dynamic)((Empresa)EW_GLOBAL._Empresa))._Addons["FACTUCERT"]._Activar)
                            {
                                FUNCTIONS._MessageBox("Dado que el sistema de certificación del Add-on de facturación certificada está activado y se envían los datos a la administración, no es posible desmarcar esta opción.", this.Text,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Warning,
                                                  MessageBoxDefaultButton.Button1);
                                llCambioOk = false;
                            }
                        }
                    }
                    break;

            }

            return llCambioOk;
        }


        /// <summary>
        /// Unchecking 30006 while 30201 is checked needs confirmation, and a Yes also sets 30201 to
        /// unchecked. Any other combination is accepted without a prompt.
        /// </summary>
        private bool operacionesEspecialIntroduccionManualPlanes(bool tlEnable)
        {
            bool llCambioOk = true;
            if (!tlEnable && obtenerValorActual(ewOpcionesGenerales, "estado", 30201))
            {
                var lcMsg = "Actualmente tiene activada la opción de introducción de" + " planes analíticos para todas las cuentas contables en asientos. " + Environment.NewLine + Environment.NewLine +
                            "Si desactiva la opción de introducción manual en planes analíticos, se desactivará la opción de" + " introducción de planes analíticos para todas las cuentas contables en asiento en todas las empresas." + Environment.NewLine + Environment.NewLine +
                            "¿Desea realizar el cambio de todos modos?";
                llCambioOk = DialogResult.Yes == FUNCTIONS._MessageBox(lcMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (llCambioOk)
                {
                    // The linked option is written straight into the table with the grid handlers
                    // detached, so its own checks do not run.
                    revisarEstadoOpcflag(30201, false);
                }
            }

            return llCambioOk;
        }

        /// <summary>
        /// Always asks for confirmation. When checking, the message adds a note that 30006 will be
        /// switched on, and a Yes then sets 30006 to checked; unchecking leaves 30006 as it is.
        /// </summary>
        private bool operacionesEspecialIntroduccionTodasCuentas(bool tlEnable)
        {
            string lcMsgTmp = "";

            if (tlEnable)
            {
                lcMsgTmp = Environment.NewLine + Environment.NewLine +
                    "Para poder trabajar con esta opción, es necesario tener activada la opción de introducción manual de planes analíticos." + Environment.NewLine +
                    "Se activará la opción de introducción manual en todas las empresas." + Environment.NewLine;
            }

            var lcMsg = "Ha seleccionado " + (tlEnable ? "activar" : "desactivar") + " la opción de introducción de planes analíticos para todas las cuentas contables en asientos. " + Environment.NewLine +
                        "Tenga en cuenta que este cambio afectará al resto de empresas." + lcMsgTmp + Environment.NewLine +
                        "¿Desea realizar el cambio de todos modos?";

            bool llCambioOk = 6 == (int)FUNCTIONS._MessageBox(lcMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            // lcMsgTmp is non-empty only when enabling, so this also means the option was checked.
            if (llCambioOk && !string.IsNullOrWhiteSpace(lcMsgTmp))
            {
                revisarEstadoOpcflag(30006);
            }

            return llCambioOk;
        }

        /// <summary>
        /// Sets ESTADO for every row with the given code and marks them modified. Unlike
        /// CellValueChanged, it sets MODIFICADO to true instead of toggling it. Grid handlers are
        /// detached during the writes and reattached afterwards.
        /// </summary>
        private void revisarEstadoOpcflag(int tnCodigo, bool tlEstado = true)
        {
            EventosGrid(false);

            List<DataRow> llOpcionesRow = _oEmpresa.
                    _OpcionesGenerales.AsEnumerable().
                    Where(ldRow => ldRow.Field<int>("CODIGO") == tnCodigo).
                    ToList();

            if (llOpcionesRow != null && llOpcionesRow.Count > 0)
            {
                foreach (DataRow laRow in llOpcionesRow)
                {
                    laRow["ESTADO"] = tlEstado;
                    laRow["MODIFICADO"] = true;

                }
            }
            
            EventosGrid(true);
        }

        /// <summary>
        /// Shows an information box saying the configuration change takes effect the next time the
        /// program starts.
        /// </summary>
        private void notificarReinicioAplicacion()
        {
            FUNCTIONS._MessageBox("Este cambio de configuración será efectivo la próxima vez que inicies el programa. ", this.Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Allows checking one of 10003, 10004 or 10038 only if neither of the other two is
        /// checked. Example: checking 10004 while 10038 is checked shows 10038's NOMBRE in the
        /// message and returns false.
        /// </summary>
        private bool validaPrecioMedio(int tnCodigoOpcflag)
        {
            List<DataRow> llRow = new List<DataRow>();
            int tnOp1 = 0, tnOp2 = 0;

            switch (tnCodigoOpcflag)
            {
                case 10003:
                    tnOp1 = 10004; tnOp2 = 10038;
                    break;
                case 10004:
                    tnOp1 = 10003; tnOp2 = 10038;
                    break;
                case 10038:
                    tnOp1 = 10003; tnOp2 = 10004;
                    break;
            }
            // For a code outside the three, both partners stay 0, so only rows with CODIGO 0 would
            // be compared.
            llRow = _oEmpresa._OpcionesGenerales.AsEnumerable().Where(loRow => Convert.ToInt32(loRow["CODIGO"]) == tnOp1 || Convert.ToInt32(loRow["CODIGO"]) == tnOp2).Where(loRow => Convert.ToBoolean(loRow["ESTADO"])).ToList();
            if (llRow.Count > 0)
            {
                FUNCTIONS._MessageBox(String.Format("No se puede seleccionar, pues ya está seleccionada la opción \"{0}\" ", Convert.ToString(llRow[0]["NOMBRE"]).Trim()), "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return llRow.Count.Equals(0);
        }

        /// <summary>
        /// Accepts only when level-2 records exist; otherwise it shows the error message of
        /// CuentaSecundaria and refuses.
        /// </summary>
        private bool validaAnaliticaNivel2()
        {
            CuentaSecundaria lCntSc = new CuentaSecundaria();
            if (!lCntSc._ExistenRegistrosNivel2())
            {
                FUNCTIONS._MessageBox(lCntSc._Error_Message, this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button1);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Unchecking is blocked only when the partner option is also off and some desktop still
        /// holds the list widget. While the partner stays on, the change passes.
        /// </summary>
        private bool validarDesmarcadoListasPrevias(int tnFlagComplementario)
        {
            bool llCambioOk = true;
            bool llEstado = obtenerValorActual(ewOpcionesGenerales, "estado", tnFlagComplementario);

            if (!llEstado)
            {
                string lcEscritoriosTemp = "";
                // The widget search fills lcEscritoriosTemp with the desktops found, and the
                // message lists them so the user knows which to clean up.
                if (FUNCTIONS.EscritoriosConWidget("WidgetFormTabs", out lcEscritoriosTemp))
                {
                    FUNCTIONS._MessageBox("Se han encontrado escritorios con el widget de listas previas. Antes de desactivar esta opción hay que eliminar los widgets " +
                        "de los escritorios: " + Environment.NewLine + lcEscritoriosTemp, this.Text,
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Error,
                                               MessageBoxDefaultButton.Button1);
                    llCambioOk = false;
                }
            }
            return llCambioOk;
        }

        /// <summary>
        /// Reads a boolean column for the option with the given code from the grid's bound table.
        /// The DataSource must be a DataTable, as it is after refreshGrid. A missing code gives
        /// false, and a DBNull value throws.
        /// </summary>
        private bool obtenerValorActual(ewgrid toGrid, string tcNombreColumna, int tnCodigo)
        {
            bool llEstado = false;

            // The DataRow column lookup ignores case, so "codigo" and "estado" find CODIGO and
            // ESTADO.
            List<DataRow> listTemp = ((System.Data.DataTable)toGrid.DataSource).AsEnumerable().Where(loEle => loEle.Field<int>("codigo") == tnCodigo).ToList();

            if (listTemp.Count > 0)
            {
                llEstado = listTemp.FirstOrDefault().Field<bool>(tcNombreColumna);
            }

            return llEstado;
        }

        /// <summary>
        /// Returns true only when an option is being unchecked, 30018 is checked, and the other
        /// document currency option is unchecked as well. For any other code both 10039 and 20030
        /// are checked.
        /// </summary>
        private bool estadoOpcflagsDivisaInconsistente(bool tlValue, int tnCodigoOpcflagActual = 0)
        {
            /**
             * Compara el estado de las opciones de divisa en documentos con la de acumulados por divisa.
             * Si la opción de acumulados por divisa está activada en el grid y las de divisa en documentos quedan desmarcadas, se envía el mensaje.
             */

            // Obtenemos el estado de las opciones

            if (tlValue)
                return false;

            // Without 30018 checked, dropping document currency needs no warning.
            if (!obtenerValorActual(ewOpcionesGenerales, "estado", 30018))
                return false;

            bool llEstado = false;
            switch (tnCodigoOpcflagActual)
            {
                case 10039:
                    llEstado = obtenerValorActual(ewOpcionesGenerales, "estado", 20030);
                    break;

                case 20030:
                    llEstado = obtenerValorActual(ewOpcionesGenerales, "estado", 10039);
                    break;

                default:
                    llEstado = obtenerValorActual(ewOpcionesGenerales, "estado", 10039) || obtenerValorActual(ewOpcionesGenerales, "estado", 20030);
                    break;
            }

            return !llEstado;
        }
        #endregion

        #region Otros procedimientos

        /// <summary>
        /// Sets the page read-only or editable. When editable, column 0 stays read-only, so only
        /// the state checkbox can change.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this.ewcheckboxOpcionesSel.Enabled = !llReadOnlyPaginas;
            this.txtBuscador.ReadOnly = llReadOnlyPaginas;
            this.ewOpcionesGenerales.ReadOnly = llReadOnlyPaginas;
            
            if (!llReadOnlyPaginas)
            {
                this.ewOpcionesGenerales.Columns[0].ReadOnly = true;
            }
        }

        /// <summary>
        /// Loading the record into the page amounts to a full grid refresh with the current
        /// filters.
        /// </summary>
        public override void _Binding()
        {
            refreshGrid();
        }

        #endregion

        /// <summary>
        /// Wired in InitializeComponent but left empty; cell clicks are handled through the
        /// dirty-state and value-changed handlers.
        /// </summary>
        private void ewOpcionesGenerales_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #region Diseñador

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then runs the base
        /// disposal.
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
        /// Builds the layout: a panel filling the control holds the title, the toggle, the search
        /// box, the grid and a read-only description box. The grid's two columns bind NOMBRE and
        /// ESTADO. Column names and order matter, since other handlers use cell index 1 and the
        /// name "cEstado".
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle loEstiloCeldas = new DataGridViewCellStyle();
            this.ewpanelOpciones = new ewpanel();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewOpcionesGenerales = new ewgrid();
            this.cOpcion = new DataGridViewTextBoxColumn();
            this.cEstado = new ewDataGridViewCheckBoxColumn();
            this.ewlabel20 = new ewlabel();
            this.ewcheckboxOpcionesSel = new ewcheckbox();
            this.txtBuscador = new ewtextbox();
            this.txtInfo = new ewtextbox();
            this.ewlabel45 = new ewlabel();
            this.ewpanelOpciones.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewOpcionesGenerales)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Controls.Add(this.ewPanelTituloOpciones);
            this.ewpanelOpciones.Controls.Add(this.ewOpcionesGenerales);
            this.ewpanelOpciones.Controls.Add(this.ewlabel20);
            this.ewpanelOpciones.Controls.Add(this.ewcheckboxOpcionesSel);
            this.ewpanelOpciones.Controls.Add(this.txtBuscador);
            this.ewpanelOpciones.Controls.Add(this.txtInfo);
            this.ewpanelOpciones.Controls.Add(this.ewlabel45);
            this.ewpanelOpciones.Dock = DockStyle.Fill;
            this.ewpanelOpciones.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new Point(3, 3);
            this.ewpanelOpciones.Margin = new Padding(0);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new Size(681, 340);
            this.ewpanelOpciones.TabIndex = 0;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.Location = new Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new Size(671, 51);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones generales";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.ewPanelTituloOpciones.BackColor = SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new Point(14, 0);
            this.ewPanelTituloOpciones.Margin = new Padding(0, 5, 0, 5);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new Size(667, 26);
            this.ewPanelTituloOpciones.TabIndex = 12;
            this.ewPanelTituloOpciones.TabStop = false;
            // 
            // ewOpcionesGenerales
            // 
            this.ewOpcionesGenerales._BackgroundColor = SystemColors.Window;
            this.ewOpcionesGenerales._FiltrarPorColumna = false;
            this.ewOpcionesGenerales.AllowUserToAddRows = false;
            this.ewOpcionesGenerales.AllowUserToDeleteRows = false;
            this.ewOpcionesGenerales.AllowUserToResizeColumns = false;
            this.ewOpcionesGenerales.AllowUserToResizeRows = false;
            this.ewOpcionesGenerales.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ewOpcionesGenerales.BackgroundColor = SystemColors.Window;
            this.ewOpcionesGenerales.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewOpcionesGenerales.Columns.AddRange(new DataGridViewColumn[] {
            this.cOpcion,
            this.cEstado});
            loEstiloCeldas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            loEstiloCeldas.BackColor = SystemColors.Window;
            loEstiloCeldas.Font = new Font("Segoe UI", 8.25F);
            loEstiloCeldas.ForeColor = SystemColors.WindowText;
            loEstiloCeldas.SelectionBackColor = SystemColors.Highlight;
            loEstiloCeldas.SelectionForeColor = SystemColors.HighlightText;
            loEstiloCeldas.WrapMode = DataGridViewTriState.False;
            this.ewOpcionesGenerales.DefaultCellStyle = loEstiloCeldas;
            this.ewOpcionesGenerales.EnableHeadersVisualStyles = false;
            this.ewOpcionesGenerales.Font = new Font("Segoe UI", 9.5F);
            this.ewOpcionesGenerales.Location = new Point(19, 64);
            this.ewOpcionesGenerales.Name = "ewOpcionesGenerales";
            this.ewOpcionesGenerales.RowHeadersVisible = false;
            this.ewOpcionesGenerales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ewOpcionesGenerales.Size = new Size(651, 132);
            this.ewOpcionesGenerales.StandardTab = true;
            this.ewOpcionesGenerales.TabIndex = 8;
            this.ewOpcionesGenerales.CellContentClick += new DataGridViewCellEventHandler(this.ewOpcionesGenerales_CellContentClick);
            // 
            // cOpcion
            // 
            this.cOpcion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.cOpcion.DataPropertyName = "NOMBRE";
            this.cOpcion.HeaderText = "Opción";
            this.cOpcion.Name = "cOpcion";
            this.cOpcion.ReadOnly = true;
            // 
            // cEstado
            // 
            this.cEstado._ColumnHeaderImage = null;
            this.cEstado._ColumnHeaderImageAlign = HorizontalAlignment.Left;
            this.cEstado._NoMover = false;
            this.cEstado._NoParar = false;
            this.cEstado._SelectionColumn = false;
            this.cEstado._ShowGlifoOrder = SortOrder.None;
            this.cEstado.DataPropertyName = "ESTADO";
            this.cEstado.HeaderText = "Estado";
            this.cEstado.Name = "cEstado";
            // 
            // ewlabel20
            // 
            this.ewlabel20.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.ewlabel20.AutoSize = true;
            this.ewlabel20.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel20.Location = new Point(16, 203);
            this.ewlabel20.Name = "ewlabel20";
            this.ewlabel20.Size = new Size(79, 17);
            this.ewlabel20.TabIndex = 11;
            this.ewlabel20.Text = "Descripción:";
            // 
            // ewcheckboxOpcionesSel
            // 
            this.ewcheckboxOpcionesSel._GuardarEnSettings = false;
            this.ewcheckboxOpcionesSel._OpcionConfiguracion = "";
            this.ewcheckboxOpcionesSel._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckboxOpcionesSel._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckboxOpcionesSel.Appearance = Appearance.Button;
            this.ewcheckboxOpcionesSel.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ewcheckboxOpcionesSel.Location = new Point(19, 33);
            this.ewcheckboxOpcionesSel.Name = "ewcheckboxOpcionesSel";
            this.ewcheckboxOpcionesSel.Size = new Size(27, 24);
            this.ewcheckboxOpcionesSel.TabIndex = 10;
            this.ewcheckboxOpcionesSel.Text = "M";
            this.ewcheckboxOpcionesSel.TextAlign = ContentAlignment.MiddleCenter;
            this.ewcheckboxOpcionesSel.UseVisualStyleBackColor = true;
            // 
            // txtBuscador
            // 
            this.txtBuscador._CanChangeStyle = false;
            this.txtBuscador._ErrorValidation = false;
            this.txtBuscador._NoMostrarTecladoTactil = false;
            this.txtBuscador._PasswordChar = '\0';
            this.txtBuscador._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtBuscador._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtBuscador._SoloNumeros = false;
            this.txtBuscador._Tactil_Teclat_Numeric = false;
            this.txtBuscador._Tooltip = "";
            this.txtBuscador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtBuscador.Font = new Font("Segoe UI", 9.5F);
            this.txtBuscador.Location = new Point(130, 33);
            this.txtBuscador.Name = "txtBuscador";
            this.txtBuscador.Size = new Size(540, 24);
            this.txtBuscador.TabIndex = 6;
            // 
            // txtInfo
            // 
            this.txtInfo._CanChangeStyle = true;
            this.txtInfo._ErrorValidation = false;
            this.txtInfo._NoMostrarTecladoTactil = false;
            this.txtInfo._PasswordChar = '\0';
            this.txtInfo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtInfo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtInfo._SoloNumeros = false;
            this.txtInfo._Tactil_Teclat_Numeric = false;
            this.txtInfo._Tooltip = "";
            this.txtInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtInfo.BackColor = SystemColors.Control;
            this.txtInfo.Font = new Font("Segoe UI", 9.5F);
            this.txtInfo.Location = new Point(19, 227);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new Size(651, 95);
            this.txtInfo.TabIndex = 7;
            this.txtInfo.TabStop = false;
            // 
            // ewlabel45
            // 
            this.ewlabel45.AutoSize = true;
            this.ewlabel45.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel45.Location = new Point(75, 37);
            this.ewlabel45.Name = "ewlabel45";
            this.ewlabel45.Size = new Size(49, 17);
            this.ewlabel45.TabIndex = 9;
            this.ewlabel45.Text = "Buscar:";
            // 
            // EmpresaPaginaOpciones
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewpanelOpciones);
            this.Name = "EmpresaPaginaOpciones";
            this.Padding = new Padding(3);
            this.Size = new Size(687, 346);
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelOpciones.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewOpcionesGenerales)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
