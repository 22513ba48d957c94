/*
 * Edits the body and the tag expressions of a communication or template held in _Mante, using an
 * HTML editor for the body, a grid of expressions and a panel that names the source listing.
 * Assigning _Mante reloads all three through _Refresh. After that, the expression builder, the
 * grid handlers and the maximize dialog write back into the record's listing configuration and
 * into the editor text. Columns picked in the builder become nested SQLVALOR expressions, built by
 * _MakeExpression and _GetClave, and their tags are pasted into the body. _Preview turns the
 * current state into a Comunicados object, gives it a sample recipient, and shows the simulated
 * result.
 */
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.Forms;
using brinoria.ewbase.UserControls;
using brinoria.enumerations;
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CallaBex.S50.WebView;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public partial class ConfiguracionPlantillaComunicado : UserControl
    {
        #region Eventos
        /// <summary>
        /// Raised just before the expression builder opens. With no subscriber the builder opens; a
        /// subscriber that returns null counts as false, through
        /// BtExpresion__OnGeneradorExpresionesBeforeOpen.
        /// </summary>
        public delegate Nullable<bool> OnGeneradorExpresionesBeforeOpenHandler(object sender);
        public event OnGeneradorExpresionesBeforeOpenHandler _OnGeneradorExpresionesBeforeOpen;

        /// <summary>
        /// Lets the host veto a simulation, both from _Preview and from the preview inside the
        /// maximize dialog. With no subscriber the preview goes ahead.
        /// </summary>
        public delegate bool OnPreviewBefore(object sender);
        public event OnPreviewBefore _OnPreviewBefore;
        #endregion

        /// <summary>
        /// Backing field of _Mante. _RefreshMaximizar reads it directly, while the other methods go
        /// through the property.
        /// </summary>
        private Negocio.Clases.IConfiguracionComunicadosListados _oMante;

        #region Propiedades

        /// <summary>
        /// Respetar resolución del monitor
        /// </summary>
        public bool _ForzarMaximizar { get; set; } = false;

        /// <summary>
        /// Exposes the body editor so the host can read or set its HTML without going through
        /// _Mante.
        /// </summary>
        [Browsable(false)]
        public CKEditorHMTL _CkEditor { get { return ckEditor; } }

        [Browsable(false), DefaultValue(Negocio.Clases.TipoDestinatarios.NoDefinido)]
        public Negocio.Clases.TipoDestinatarios _TipoDestinatarios { get; set; } = Negocio.Clases.TipoDestinatarios.NoDefinido;

        [Browsable(false)]
        public string _GrupoDestinatarios { get; set; }

        [Browsable(false)]
        public bool _DesdeListado { get; set; }

        /// <summary>
        /// Read-only state is stored only as the enabled flag of btExpresion, so the getter
        /// reflects whatever was last set here. The setter locks the grid, editor, filters button
        /// and checkbox. Maximize and simulate are left to _RefreshMaximizar, so content can still
        /// be opened and previewed.
        /// </summary>
        public bool _ReadOnly
        {
            get
            {
                return !btExpresion.Enabled;
            }
            set
            {
                _RefreshMaximizar();

                ewManteGridExpresiones._ReadOnly = value;
                ckEditor._ReadOnly = value;
                btExpresion.Enabled = !value;
                ewBtFiltros.Enabled = !value;
                ewCkPresentarFiltros.Enabled = !value;
            }
        }

        /// <summary>
        /// The record is stored before _Refresh runs, because _Refresh and the listing helpers read
        /// it back through this property and through _ConfiguracionComunicadosListados. The
        /// maximize and simulate buttons are then re-evaluated for the new record code.
        /// </summary>
        [Browsable(false)]
        public Negocio.Clases.IConfiguracionComunicadosListados _Mante
        {
            get
            {
                return _oMante;
            }
            set
            {
                _oMante = value;
                _Refresh();
                _RefreshMaximizar();
            }
        }

        public bool _ShowButtonMaximixar
        {
            get
            {
                return ewbtMaximizar.Visible;
            }
            set
            {
                ewbtMaximizar.Visible = value;
            }
        }

        public bool _ShowButtonFiltros
        {
            get
            {
                return ewBtFiltros.Visible;
            }
            set
            {
                ewBtFiltros.Visible = value;
            }
        }

        /// <summary>
        /// Listing configuration of the current record, or null when no record is set;
        /// _DatosListadoLoad and _ExpresionesGridLoad treat the null as an empty state.
        /// </summary>
        private ConfiguracionExpresionesListados _ConfiguracionComunicadosListados
        {
            get
            {
                return _oMante?._ConfiguracionComunicadosListados;
            }
        }

        /// <summary>
        /// Dentro del asistente
        /// </summary>
        public bool _IsAsistente { get; set; }
        #endregion

        #region Metodos

        /// <summary>
        /// Reloads the listing panel, the expression grid and the editor body from _Mante, in that
        /// order; a null record leaves the body empty.
        /// </summary>
        public void _Refresh()
        {
            _DatosListadoLoad();
            _ExpresionesGridLoad();
            ckEditor._HtmlTexto = _Mante != null ? _Mante._Cuerpo : "";
        }

        /// <summary>
        /// Constructor de la clase <see cref="ConfiguracionPlantillaComunicado"/>
        /// </summary>
        public ConfiguracionPlantillaComunicado()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Detaches the handlers attached in OnLoad, together with the grid handlers attached once
        /// in _ExpresionesGridLoad.
        /// </summary>
        ~ConfiguracionPlantillaComunicado()
        {
            btExpresion._OnBeforeClick -= BtExpresion__OnBeforeClick;
            btExpresion._OnAceptar -= BtExpresion__OnAceptar;
            ckEditor._KeyPress -= new WebView.WebView._KeyPress_Handler(CkEditor__KeyPress);

            btExpresion._OnGeneradorExpresionesBeforeOpen -= BtExpresion__OnGeneradorExpresionesBeforeOpen;

            ewManteGridExpresiones._Grid.CellValidating -= _Grid_CellValidating;
            ewManteGridExpresiones._CellValidating -= EwManteGridExpresiones__CellValidating;
            ewManteGridExpresiones._Grid.CellToolTipTextNeeded -= _Grid_CellToolTipTextNeeded;
        }

        /// <summary>
        /// Styles and positions the toolbar buttons at load time, and wires the builder and editor
        /// events here rather than in the constructor.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ewbtMaximizar.Top = 2;
            ewbtMaximizar.Image = Resources.expand;
            ewbtMaximizar.FlatAppearance.BorderColor = Color.Black;
            ewbtMaximizar.FlatAppearance.BorderSize = 1;
            ewbtMaximizar.FlatStyle = FlatStyle.Flat;
            ewbtMaximizar._PropiedadesDeEstilos._AplicarEstilos = false;
            ewbtMaximizar.BringToFront();
            ewbtMaximizar._Tooltip = "Maximizar";

            ewbtSimular.Top = 2;
            ewbtSimular.Image = Resources.Go_Next_16;
            ewbtSimular.FlatAppearance.BorderColor = Color.Black;
            ewbtSimular.FlatAppearance.BorderSize = 1;
            ewbtSimular.FlatStyle = FlatStyle.Flat;
            ewbtSimular._PropiedadesDeEstilos._AplicarEstilos = false;
            ewbtSimular.BringToFront();
            ewbtSimular._Tooltip = "Simular";

            ewBtFiltros.Image = Resources.mant_list_16;
            ewBtFiltros._Tooltip = "Ver los filtros del listado";

            btExpresion.Top = 0;
            btExpresion.Height = 28;
            btExpresion.Width = 181;
            // Places the builder right after the simulate button; with the designer positions, 532
            // + 24 + 5 gives a left edge of 561.
            btExpresion.Left = ewbtSimular.Left + ewbtSimular.Width + 5;
            btExpresion.BringToFront();
            btExpresion._OnBeforeClick += BtExpresion__OnBeforeClick;
            btExpresion._OnAceptar += BtExpresion__OnAceptar;
            btExpresion._OnGeneradorExpresionesBeforeOpen += BtExpresion__OnGeneradorExpresionesBeforeOpen;

            ckEditor._KeyPress += new WebView.WebView._KeyPress_Handler(CkEditor__KeyPress);

            ewToolTip.ShowAlways = true;
            ewToolTip.SetToolTip(ewbtMaximizar, "Maximizar");
            ewToolTip.SetToolTip(btExpresion, "Generar expresión");
        }

        /// <summary>
        /// Forwards the host's veto. Convert.ToBoolean on the boxed nullable turns a null answer
        /// into false, so with a subscriber only an explicit true lets the builder open; with no
        /// subscriber the result is true.
        /// </summary>
        private bool? BtExpresion__OnGeneradorExpresionesBeforeOpen(object sender)
        {
            return _OnGeneradorExpresionesBeforeOpen != null ? Convert.ToBoolean(_OnGeneradorExpresionesBeforeOpen?.Invoke(sender)) : true;
        }

        /// <summary>
        /// Pressing Escape inside the editor cancels the hosting window. A FormMante runs its own
        /// Cancelar, a FormDialog is given a Cancel result, and any other form is closed.
        /// </summary>
        private void CkEditor__KeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                var loForm = FindForm();
                if (loForm is FormMante)
                {
                    ((FormMante)loForm).Cancelar();
                }
                else if (loForm is FormDialog)
                {
                    loForm.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    loForm.Close();
                }
            }
        }

        /// <summary>
        /// Shows or hides the listing rows of the expressions tab, depending on whether the
        /// configuration names a listing code.
        /// </summary>
        private void _DatosListadoLoad()
        {
            // Bindings are cleared on every reload, because adding a second Checked binding to the
            // same control would throw when _Refresh runs again.
            ewCkPresentarFiltros.DataBindings.Clear();
            ewtablelayoutpanel1.SuspendLayout();
            // With no record, or an empty listing code, the title row and the listing row collapse
            // to height 0 so that the expression grid takes the space.
            if (string.IsNullOrEmpty(_ConfiguracionComunicadosListados?._CodigoListado))
            {
                ewPanelListado.Visible = false;
                ewtablelayoutpanel1.RowStyles[0].Height = 0;
                ewtablelayoutpanel1.RowStyles[1].Height = 0;
                ewNombreListado.Text = "";
            }
            else
            {
                ewPanelListado.Visible = true;
                ewtablelayoutpanel1.RowStyles[0].Height = 26;
                ewtablelayoutpanel1.RowStyles[1].Height = ewPanelListado.Height;
                // The configuration name is appended only when _ConfiguracionListado is 0 or more.
                // For example, listing Clientes with configuration Activos shows Clientes
                // (Activos), while a negative value shows just Clientes.
                ewNombreListado.Text = _ConfiguracionComunicadosListados._Listado._Nombre + (_ConfiguracionComunicadosListados._ConfiguracionListado >= 0 ? " (" + _ConfiguracionComunicadosListados._ConfiguracionListadoNombre + ")" : "");
                ewCkPresentarFiltros.DataBindings.Add("Checked", _ConfiguracionComunicadosListados, "_PresentarFiltros");
                // The option to present the listing filters is offered only for templates.
                ewCkPresentarFiltros.Visible = _Mante is PlantillasComunicados;
            }
            ewtablelayoutpanel1.ResumeLayout();
            ewtablelayoutpanel1.Refresh();
        }

        /// <summary>
        /// Maximize and simulate need a non-empty record code unless _ForzarMaximizar is set; for a
        /// new record with no code and the flag off, both stay disabled.
        /// </summary>
        private void _RefreshMaximizar()
        {
            ewbtSimular.Enabled = ewbtMaximizar.Enabled = !string.IsNullOrEmpty(_oMante?._Codigo) || _ForzarMaximizar;
        }


        /// <summary>
        /// Receives the columns chosen in the expression builder, registers an expression for each,
        /// and pastes all their tags into the body in one insertion.
        /// </summary>
        private void BtExpresion__OnAceptar(List<ColumnDefinitionBase> toListColumns)
        {
            ExpresionComunicado loExpresion;
            List<string> llNoAdd = new List<string>();

            List<string> toNewEtiquetas = new List<string>();
            foreach (ColumnDefinitionBase loDef in toListColumns)
            {
                //Eliminar el primer campo porque se lo especificamos en el comunicado, en plantilla con _Codigo y en comunicado con el listado _KeyCampo
                loDef._ListPath.Remove(loDef._ListPath.First());

                // Columns from ADI or FUNC tables are not stored as expressions; their tag is just
                // the upper-cased field name.
                var lcTable = loDef._DefEntidad._Tabla;
                switch (lcTable)
                {
                    case "ADI":
                    case "FUNC":
                        toNewEtiquetas.Add(loDef._DefEntidad._Campo.ToUpper());
                        break;
                    default:
                        // Any other column becomes an SQLVALOR expression built from the remaining
                        // path. If _AddExpresionComunicado returns false, the tag goes on the list
                        // that triggers the warning.
                        loExpresion = _GetExpression(loDef._ListPath);
                        toNewEtiquetas.Add(loExpresion._Etiqueta);
                        if (!_ConfiguracionComunicadosListados._AddExpresionComunicado(loExpresion))
                        {
                            llNoAdd.Add(loExpresion._Etiqueta);
                        }
                        break;
                }
            }

            // Every tag is inserted, whether the expression is new or already present, joined by
            // single spaces.
            AddExpresionToBody(toNewEtiquetas);

            // The grid is reloaded whenever at least one column was not refused, and this includes
            // ADI and FUNC columns; for example, 3 columns with 1 refused gives 1 < 3 and a
            // reload.
            if (llNoAdd.Count < toListColumns.Count)
            {
                //Hemos añadido expresiones nuevas
                _ExpresionesGridLoad();
            }

            if (llNoAdd.Count > 0)
            {
                // The singular wording is used only when exactly one column was chosen; otherwise
                // the plural applies, even if only one of several was refused.
                FUNCTIONS._MessageBox((toListColumns.Count == 1 ? "La etiqueta ya existe en la lista de expresiones, solamente se añadirá al cuerpo" : "Hay etiquetas que ya existen en la lista de expresiones, solamente se añadirán al cuerpo") + " " + (_Mante is PlantillasComunicados ? "de la plantilla" : "del comunicado") + ".", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
            }
        }

        /// <summary>
        /// Wraps the name and SQL pair from _MakeExpression into a new expression; the tag later
        /// pasted into the body is that expression's _Etiqueta.
        /// </summary>
        private ExpresionComunicado _GetExpression(List<ColumnDefEntidad> toLisDef)
        {
            Tuple<string, string> loTuple = _MakeExpression(toLisDef);
            return new ExpresionComunicado { _Nombre = loTuple.Item1, _Expresion = loTuple.Item2 };
        }

        /// <summary>
        /// Builds the expression recursively from the last entity back to the first, nesting one
        /// SQLVALOR call per relation. It removes elements from the list it receives, so the
        /// caller's list is left holding only its first element.
        /// </summary>
        private Tuple<string, string> _MakeExpression(List<ColumnDefEntidad> toLisDef)
        {
            Tuple<string, string> loTuple = null;
            string lcName;
            string lcSQLValor = "";

            //El último
            ColumnDefEntidad loDefAct = toLisDef.Last();
            // Worked trace for a path A, B, C on plain tables. The call on A alone returns name
            // A.a and value [A.a]. B wraps it as SQLVALOR('B', key, [A.a],'b', dbB) with name
            // A.a.B.b. C wraps that again, giving name A.a.B.b.C.c.
            if (toLisDef.Count > 1)
            {
                //Expresión de tablas de relación
                toLisDef.Remove(loDefAct);
                ColumnDefEntidad loDefAnt = toLisDef.Last();
                loTuple = _MakeExpression(toLisDef);
                // The key comes from the element that was last right after the removal above, which
                // is the entity immediately before loDefAct.
                string lcKey = _GetClave(loDefAnt, loDefAct); //Se obtiene la clave de la entidad anterior

                // Argument order is table, key text from _GetClave, the inner expression, field
                // and database; every argument except the inner expression is single-quoted.
                lcSQLValor = "SQLVALOR('" + loDefAct._Tabla + "', '" + lcKey + "', " + loTuple.Item2 + ",'" + loDefAct._Campo + "','" + loDefAct._DB + "')";
                lcName = loTuple.Item1 + "." + loDefAct._Tabla + "." + loDefAct._Campo;
            }
            else
            {
                // A single remaining element is the root of the path, so it is referenced in
                // square brackets with no SQLVALOR call.
                if (loDefAct._Tabla.Trim() == "C_GRUDEI")
                {
                    //El listado es de comunicado y seleccionan el campo de PersonalLibre
                    lcSQLValor = "[" + loDefAct._Relacion + "]";
                    // The decomposed form splits accented letters, so the next regex drops the
                    // marks together with spaces and symbols. For example, a _Relacion of Teléfono
                    // móvil with _Campo 3 gives CAMPO3.TELEFONOMOVIL.
                    lcName = loDefAct._Relacion.ToUpper().Normalize(NormalizationForm.FormD); //Eliminar tildes
                    lcName = System.Text.RegularExpressions.Regex.Replace(lcName, "[^a-zA-Z0-9]", ""); //No deja ni espacios en blanco
                    lcName = "CAMPO" + loDefAct._Campo + "." + lcName;
                }
                else
                {
                    //El listado es de comunicado y seleccionan el campo de C_COMUNICA o C_COMUNICD
                    lcSQLValor = "[" + loDefAct._Tabla.Trim() + "." + loDefAct._Campo.Trim() + "]";
                    // Any other root table uses its trimmed table and field both as the bracketed
                    // value and as the name.
                    lcName = loDefAct._Tabla.Trim() + "." + loDefAct._Campo.Trim();
                }
            }

            return new Tuple<string, string>(lcName, lcSQLValor);
        }

        /// <summary>
        /// Returns the relation field of loDefAnt, followed by the relation fields reached through
        /// _ColumnRel for as long as _CampoRel is positive. For example, field X whose related
        /// column has field Y and no further relation gives X+Y followed by a space.
        /// </summary>
        private string _GetClave(ColumnDefEntidad loDefAnt, ColumnDefEntidad loDef)
        {
            string lcKeyOr = "";
            if (loDefAnt._CampoRel > 0)
            {
                lcKeyOr = string.Format("+{0} ", _GetClave(loDefAnt._ColumnRel, loDef));
            }

            return loDefAnt._DataFieldRelation._Campo + lcKeyOr;
        }

        /// <summary>
        /// Builds the grid columns on the first call only, then rebinds the grid to a fresh copy of
        /// the expression list.
        /// </summary>
        private void _ExpresionesGridLoad()
        {
            // The column count serves as a first-run flag, so the grid handlers below are attached
            // exactly once; the finalizer detaches them.
            if (ewManteGridExpresiones._Grid.Columns.Count == 0)
            {
                using (var loColumnId = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    // Column order matters: NOMBRE must stay at index 1, because the tooltip
                    // handler reads the tag from Cells[1].
                    loColumnId.Name = "ID";
                    loColumnId.Visible = false;
                    loColumnId.DataPropertyName = "_id";
                    loColumnId.ValueType = typeof(string);
                    loColumnId.ReadOnly = true;
                    ewManteGridExpresiones._Grid.Columns.Add(loColumnId);
                }

                using (var loColumnNombre = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    loColumnNombre.Name = "NOMBRE";
                    loColumnNombre.HeaderText = "Etiqueta";
                    loColumnNombre.DataPropertyName = "_Nombre";
                    loColumnNombre.ValueType = typeof(string);
                    loColumnNombre.ReadOnly = false;
                    loColumnNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ewManteGridExpresiones._Grid.Columns.Add(loColumnNombre);
                }

                using (var loBtAdd = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn())
                {
                    loBtAdd.Name = "ADD";
                    loBtAdd.HeaderText = "";
                    loBtAdd.Image = Resources.icon_add;
                    loBtAdd.ValuesAreIcons = false;
                    loBtAdd.MinimumWidth = 30;
                    loBtAdd.Width = 60;
                    loBtAdd.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    loBtAdd.SortMode = DataGridViewColumnSortMode.NotSortable;
                    loBtAdd.ToolTipText = "Añadir la expresión al cuerpo";
                    ewManteGridExpresiones._Grid.Columns.Add(loBtAdd);
                }

                using (var loColumnExpresion = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    loColumnExpresion.Name = "EXPRESSION";
                    loColumnExpresion.HeaderText = "Expresión";
                    loColumnExpresion.DataPropertyName = "_Expresion";
                    loColumnExpresion.ValueType = typeof(string);
                    loColumnExpresion.ReadOnly = false;
                    loColumnExpresion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ewManteGridExpresiones._Grid.Columns.Add(loColumnExpresion);
                }

                using (var loBtEdit = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn())
                {
                    loBtEdit.Name = "EDIT";
                    loBtEdit.HeaderText = "";
                    loBtEdit.Image = Resources.search_16;
                    loBtEdit.ValuesAreIcons = false;
                    loBtEdit.MinimumWidth = 30;
                    loBtEdit.Width = 60;
                    loBtEdit.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    loBtEdit.SortMode = DataGridViewColumnSortMode.NotSortable;
                    loBtEdit.ToolTipText = "Editar la expresión";
                    ewManteGridExpresiones._Grid.Columns.Add(loBtEdit);
                }

                ewManteGridExpresiones.Dock = DockStyle.Fill;

                ewManteGridExpresiones._Grid.CellToolTipTextNeeded += _Grid_CellToolTipTextNeeded;
                ewManteGridExpresiones._CellValidating += EwManteGridExpresiones__CellValidating;
                ewManteGridExpresiones._Grid.CellValidating += _Grid_CellValidating;
                // The columns are defined by hand, so automatic generation is turned off to stop
                // the bound properties from adding more.
                ewManteGridExpresiones._Grid.AutoGenerateColumns = false;
            }

            if (_ConfiguracionComunicadosListados != null)
            {
                // The BindingList wraps a new list, so rows added or deleted in the grid never
                // reach _ExpresionesComunicado; the row handlers change that collection and call
                // this method again. OrderBy is stable and sorts false before true, so saved
                // expressions keep their order and the pending new one ends up last.
                ewManteGridExpresiones._Grid.DataSource = new BindingList<ExpresionComunicado>(_ConfiguracionComunicadosListados._ExpresionesComunicado.OrderBy(f => f._IsNew).ToList());
            }
            else
            {
                ewManteGridExpresiones._Grid.DataSource = null;
            }
        }

        /// <summary>
        /// Header cells have row index -1 and get no tooltip. The add tooltip is suppressed in
        /// read-only mode, matching the click handler.
        /// </summary>
        private void _Grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                var lcEtiqueta = ewManteGridExpresiones._Grid.Rows[e.RowIndex].Cells[1].Value; //Para mostrar la etiqueta en el mensaje
                switch (ewManteGridExpresiones._Grid.Columns[e.ColumnIndex].Name)
                {
                    case "EDIT":
                        e.ToolTipText = string.Format("Editar la expresión ({0})", lcEtiqueta);
                        break;
                    case "ADD":
                        if (!_ReadOnly)
                        {
                            e.ToolTipText = string.Format("Añadir la etiqueta ({0}) al cuerpo", lcEtiqueta);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Hook of the Mantegrid wrapper. It validates the edited text only while a cell is in edit
        /// mode and reports the result through tlOk.
        /// </summary>
        private void EwManteGridExpresiones__CellValidating(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
        {
            if (ewManteGridExpresiones._Grid.IsCurrentCellInEditMode && tdgvCurrentCel != null)
            {
                tlOk = _CellValidating(tdgvCurrentCel, tdgvCurrentCel.EditedFormattedValue);
            }
        }

        /// <summary>
        /// Only the NOMBRE column is checked; every other column passes.
        /// </summary>
        private bool _CellValidating(DataGridViewCell tdgvCurrentCel, object toValue)
        {
            ExpresionComunicado loExpresion = null;
            string lcError = "";

            if (tdgvCurrentCel.OwningColumn.Name == "NOMBRE")
            {
                loExpresion = tdgvCurrentCel.OwningRow.DataBoundItem as ExpresionComunicado;
                // An empty tag is accepted only while the row's expression is also empty, as on a
                // blank row just added.
                if (string.IsNullOrEmpty(Convert.ToString(toValue)) && !string.IsNullOrEmpty(loExpresion._Expresion))
                {
                    lcError = "Debe informar una etiqueta para la expresión.";
                }
                else if (_ConfiguracionComunicadosListados._ExpresionesComunicado.Where(f => f._Nombre.Trim().ToUpper() == Convert.ToString(toValue).Trim().ToUpper() && f._Id != loExpresion._Id).Count() > 0)
                {
                    // Uniqueness is checked on trimmed, upper-cased text against every other
                    // expression, skipping the row's own _Id; for example, typing Nombre where
                    // another row holds NOMBRE is refused.
                    lcError = "La etiqueta de la expresión debe ser única.";
                }

                if (!string.IsNullOrEmpty(lcError))
                {
                    FUNCTIONS._MessageBox(lcError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                }
            }

            return string.IsNullOrEmpty(lcError);
        }

        /// <summary>
        /// Plain grid hook for the same check. On failure it keeps focus in the cell and reverts
        /// the edit to the previous value.
        /// </summary>
        private void _Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (ewManteGridExpresiones._Grid.IsCurrentCellInEditMode && ewManteGridExpresiones._Grid.CurrentCell != null)
            {
                if (!_CellValidating(ewManteGridExpresiones._Grid.CurrentCell, e.FormattedValue))
                {
                    e.Cancel = true;
                    ewManteGridExpresiones._Grid.CancelEdit();
                }
            }
        }

        /// <summary>
        /// Before the builder opens, it receives the current record and the entities it may offer.
        /// </summary>
        private void BtExpresion__OnBeforeClick(brinoria.ewbase.UserControls.btGeneradorExpresiones sender)
        {
            btExpresion._Mante = _Mante;
            btExpresion._DefinicionEntidades = _GetEntidades(_Mante._TipoDestinatarios);
        }

        /// <summary>
        /// Returns entities keyed by upper-cased database!table. EMPRESA in GESTION is added first,
        /// and for any later duplicate key the first entry is kept.
        /// </summary>
        private Dictionary<string, IDefEntidad> _GetEntidades(Negocio.Clases.TipoDestinatarios toTipoDestinatarios)
        {
            var loDic = new Dictionary<string, IDefEntidad>();
            // The two TipoDestinatarios enums are matched by numeric value, so their members must
            // share numbers.
            brinoria.enumerations.TipoDestinatarios toTipoDestinatariosTmp = (brinoria.enumerations.TipoDestinatarios)Convert.ToInt16(toTipoDestinatarios);

            List<IDefEntidad> llDef = ColumnDefinition._GetComunicadosByType(null).Where(loComunicado => loComunicado._DefinicionEntidad != null && loComunicado._IsVisibleFor(toTipoDestinatariosTmp)).Select(loComunicado => new ComunicadoDefEntidad(loComunicado._DefinicionEntidad) { _TipoExpresion = Negocio.Clases.TipoExpresion.Entidad } as IDefEntidad).ToList();
            //Añadimos la tabla de EMPRESA porque en comunicados no es visible
            loDic.Add("GESTION!EMPRESA", new ComunicadoDefEntidad { _DB = "GESTION", _Tabla = "EMPRESA", _Campo = "CODIGO", _Relacion = "", _TipoExpresion = Negocio.Clases.TipoExpresion.Libre });

            llDef.ForEach(f => { var lcKey = (f._DB + "!" + f._Tabla).ToUpper(); if (!loDic.ContainsKey(lcKey)) { loDic.Add(lcKey, f); } });
            return loDic;
        }

        /// <summary>
        /// Opens the body in the maximize dialog. On OK, the editor is reloaded from _Mante._Cuerpo
        /// rather than from the returned text, and then everything is refreshed from the record.
        /// </summary>
        private void ewbtMaximizar_Click(object sender, EventArgs e)
        {
            string lcText = "";
            lcText = ckEditor._HtmlTexto;
            if (_OpenMaximizar(true, ref lcText, "Plantilla de " + _Mante._Nombre))
            {
                ckEditor._HtmlTexto = _Mante._Cuerpo;
                _Refresh();
            }
        }

        /// <summary>
        /// Shows the maximize dialog either as the HTML editor with the record attached or, when
        /// tbCkEditor is false, as a plain text editor. lcText always receives the dialog text, but
        /// the method returns true only for an OK result.
        /// </summary>
        private bool _OpenMaximizar(bool tbCkEditor, ref string lcText, string tcCaption)
        {
            DialogResult loResult;
            using (frmEditarMaximizar loForm = new frmEditarMaximizar(tbCkEditor, _ForzarMaximizar, _IsAsistente))
            {
                loForm._OnPreviewBefore += loForm__OnPreviewBefore;
                loForm.Text = tcCaption;
                loForm._Texto = lcText;
                if (tbCkEditor)
                {
                    loForm._Mante = _Mante;
                }
                loForm._ReadOnly = _ReadOnly;

                loForm._ShowDialog();
                lcText = loForm._Texto;
                // The preview handler is detached before the dialog is disposed at the end of the
                // using block.
                loForm._OnPreviewBefore -= loForm__OnPreviewBefore;
                loResult = loForm.DialogResult;
            }

            return loResult == DialogResult.OK;
        }

        /// <summary>
        /// Forwards the dialog's preview request to this control's own veto event; with no
        /// subscriber the result is true.
        /// </summary>
        private bool loForm__OnPreviewBefore(object sender)
        {
            return _OnPreviewBefore == null || _OnPreviewBefore.Invoke(sender);
        }

        /// <summary>
        /// New, unsaved expressions are removed without asking; others need a Yes, and No is the
        /// default answer.
        /// </summary>
        private void ewManteGridExpresiones__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            ExpresionComunicado loExpresion = tdgvRowDelete.DataBoundItem as ExpresionComunicado;

            tlOk = loExpresion._IsNew || FUNCTIONS._MessageBox("La etiqueta también se eliminará de la plantilla." + "\r\n" + "¿Está seguro de continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No, true) == DialogResult.Yes;
            if (tlOk && loExpresion != null)
            {
                // Because the grid is bound to a copy, the expression is removed from the
                // collection itself and the grid is rebuilt.
                _ConfiguracionComunicadosListados._ExpresionesComunicado.Remove(loExpresion);
                _ExpresionesGridLoad();
                // Every occurrence of the tag is removed from the body text, not just the first.
                ckEditor._HtmlTexto = ckEditor._HtmlTexto.Replace(loExpresion._Etiqueta, "");
            }
        }

        public void _SetFocusExpresiones()
        {
            ewtabcontrol1.SelectedTab = ewTabExpresiones;
        }

        /// <summary>
        /// EDIT opens the expression text in the plain editor, even in read-only mode, where the
        /// dialog is given _ReadOnly; the new text is kept only on OK. ADD passes the tag to the
        /// editor and confirms it with a message.
        /// </summary>
        private void ewManteGridExpresiones__CellClick(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel.RowIndex >= 0)
            {
                var loRow = ewManteGridExpresiones._Grid.Rows[tdgvCurrentCel.RowIndex];
                var loExpresion = loRow.DataBoundItem as ExpresionComunicado;
                if (loExpresion != null)
                {
                    var lcColumn = ewManteGridExpresiones._Grid.Columns[tdgvCurrentCel.ColumnIndex];
                    switch (lcColumn.Name)
                    {
                        case "EDIT":
                            var lcText = "";
                            var lcCaption = "Expresión para la etiqueta: " + loExpresion._Nombre;

                            lcText = loExpresion._Expresion;
                            if (_OpenMaximizar(false, ref lcText, lcCaption))
                            {
                                loExpresion._Expresion = lcText;
                            }
                            break;
                        case "ADD":
                            if (!_ReadOnly)
                            {
                                AddExpresionToBody(loExpresion, true);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Joins the tags with single spaces, so A and B give A B, and inserts them without a
        /// message; an empty list inserts nothing.
        /// </summary>
        private void AddExpresionToBody(List<string> toExpression)
        {
            if (toExpression.Count > 0)
            {
                AddExpresionToBody(string.Join(" ", toExpression), false);
            }
        }

        /// <summary>
        /// The suffix is concatenated directly after de, giving de la plantilla for templates or
        /// del comunicado otherwise.
        /// </summary>
        private void AddExpresionToBody(string tcExpression, bool tbMessage = false)
        {
            ckEditor._PutData(tcExpression);
            if (tbMessage)
            {
                FUNCTIONS._MessageBox("Se ha añadido la etiqueta " + tcExpression + " al cuerpo de" + (_Mante is PlantillasComunicados ? " la plantilla" : "l comunicado") + ".", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void AddExpresionToBody(ExpresionComunicado toExpresion, bool tbMessage = false)
        {
            AddExpresionToBody(toExpresion._Etiqueta, tbMessage);
        }

        /// <summary>
        /// Keeps at most one pending new expression: a blank one is added only when no expression
        /// has _IsNew set, and tlOk is left as the caller set it.
        /// </summary>
        private void ewManteGridExpresiones__Row_New_Before(ref bool tlOk, bool tlInsert)
        {
            if (_ConfiguracionComunicadosListados._ExpresionesComunicado.Where(f => f._IsNew).Count() == 0)
            {
                _ConfiguracionComunicadosListados._ExpresionesComunicado.Add(new ExpresionComunicado());
                _ExpresionesGridLoad();
            }
        }

        private void ewManteGridExpresiones__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            // Focuses the tag cell of the last row, which holds the new expression because the
            // reload sorts new items last.
            ewManteGridExpresiones._Grid.CurrentCell = ewManteGridExpresiones._Grid.Rows[ewManteGridExpresiones._Grid.Rows.Count - 1].Cells["NOMBRE"];
        }

        private void ewBtFiltros_Click(object sender, EventArgs e)
        {
            _ConfiguracionComunicadosListados._ShowFiltros();
        }

        private void ewbtSimular_Click(object sender, EventArgs e)
        {
            _Preview(_IsAsistente);
        }

        /// <summary>
        /// Simulates the current body against one sample recipient and shows the generated HTML
        /// with any errors; the host can veto the simulation through _OnPreviewBefore.
        /// </summary>
        public void _Preview(bool tbIsAsistente = false)
        {
            DataTable loDtListado = new DataTable();
            ComunicadosGenerar loComunicadosGenerar;
            var loComunicado = default(Negocio.Clases.Comunicados);

            if (_OnPreviewBefore == null || _OnPreviewBefore?.Invoke(this) == true)
            {
                // A template is turned into a temporary communication carrying its recipient type,
                // its serialized listing configuration, its name and the current editor body.
                if (_Mante is Negocio.Clases.PlantillasComunicados)
                {
                    loComunicado = new Negocio.Clases.Comunicados();
                    loComunicado._New("");
                    loComunicado._TipoDestinatarios = _Mante._TipoDestinatarios;
                    loComunicado._Config = _Mante._ConfiguracionComunicadosListados.ToString();
                    loComunicado._Nombre = _Mante._Nombre;
                    loComunicado._Cuerpo = ckEditor._HtmlTexto;
                    // Printed templates stay printed; every other template send type is simulated
                    // as email.
                    if (((Negocio.Clases.PlantillasComunicados)_Mante)._TipoEnvio == Negocio.Clases.TipoEnvioPlantillas.Impreso)
                    {
                        loComunicado._TipoEnvio = Negocio.Clases.TipoEnvioComunicados.Impreso;
                    }
                    else
                    {
                        loComunicado._TipoEnvio = Negocio.Clases.TipoEnvioComunicados.EMail;
                    }
                    // _CargarDestinatarios may set loComunicado to null through the ref argument,
                    // which skips the rest of the simulation.
                    _CargarDestinatarios(ref loComunicado);
                }
                else if (_Mante is Negocio.Clases.Comunicados)
                {
                    loComunicado = _Mante as Negocio.Clases.Comunicados;
                    // The editor body is copied only after the control has been created; before
                    // that, the communication keeps its stored body.
                    if (Created)
                    {
                        loComunicado._Cuerpo = ckEditor._HtmlTexto;
                    }

                    if (loComunicado._ManteTRelDestinatarios == null)
                    {
                        //para poder sacar loComunicado._ManteTRelDestinatarios._NumeroDestinatarios si no lo  habido
                        loComunicado._SeleccionarManteTRel();
                    }

                    // In the assistant, a communication with no recipients yet is given a sample
                    // one for the simulation.
                    if (tbIsAsistente && loComunicado._ManteTRelDestinatarios._NumeroDestinatarios == 0)
                    {
                        _CargarDestinatarios(ref loComunicado);
                    }
                }

                if (loComunicado != null)
                {
                    // The body is passed to FunctionsComu._ControlImagenes with the limit 1473500;
                    // a false result aborts with a warning before anything is generated.
                    if (!FunctionsComu._ControlImagenes(loComunicado._Cuerpo, 1473500))
                    {
                        //página 32-33 manuales LOPD
                        FUNCTIONS._MessageBox("No se puede realizar la simulación porque el tamaño total de las imágenes incluidas es superior a 1 MB.", "Realizar simulación", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }

                    //Le ponemos esI true porque para poder recoger los comunicados no enviados, asignamos el comunicado al listado para 
                    //que el sistema llame a "brinoria.interficies.IConfiguracionComunicadosListados._ExistsErroresEnvioListado"
                    loComunicadosGenerar = new ComunicadosGenerar(loComunicado, true);
                    // On failure, the generator's own message is shown instead of the preview.
                    if (loComunicadosGenerar._Simular())
                    {
                        // The preview dialog receives the simulated HTML and the errors table from
                        // the generator.
                        using (var loForm = new frmPreview("Simulación de " + loComunicado._Nombre, loComunicadosGenerar._ResultHtml, loComunicadosGenerar._ErrorsDataTable))
                        {
                            loForm._ShowDialog();
                        }
                    }
                    else
                    {
                        FUNCTIONS._MessageBox(loComunicadosGenerar._MsgError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                    }
                }
            }
        }

        /// <summary>
        /// Gives the communication a recipient to simulate with. It tries, in turn, an external
        /// file group, the codes in the listing result and finally a random code.
        /// </summary>
        private void _CargarDestinatarios(ref CallaBex.S50.Comunicados.Negocio.Clases.Comunicados toComunicado)
        {
            var lcKeyCodigo = toComunicado._ConfiguracionComunicadosListados._KeyCampoListado;

            if (toComunicado._ManteTRelDestinatarios == null)
            {
                //para poder sacar loComunicado._ManteTRelDestinatarios._NumeroDestinatarios si no lo  habido
                toComunicado._SeleccionarManteTRel();
            }

            // For the external file type with a group set on _Mante, the group is imported. On
            // failure, the communication is discarded, a period is appended to the error if
            // missing, and a warning is shown.
            if (toComunicado._TipoDestinatarios == Negocio.Clases.TipoDestinatarios.FicheroExterno && !string.IsNullOrEmpty(_Mante._GrupoDest))
            {
                string lcError;
                if (!toComunicado._ImportarGrupoFicheroExterno(_Mante._GrupoDest, out lcError))
                {
                    toComunicado = null;
                    if (!lcError.Trim().EndsWith("."))
                    {
                        lcError += ".";
                    }
                    FUNCTIONS._MessageBox(lcError + Environment.NewLine + "No se pueden obtener los destinatarios para la simulación.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                }
            }
            else if (!string.IsNullOrEmpty(lcKeyCodigo) && toComunicado._ConfiguracionComunicadosListados._ListadoIsValid(""))
            {
                // Collects the distinct, non-empty values of the key field from the combined
                // listing result, in row order.
                var llCodigoDestinatariosListado = toComunicado._ConfiguracionComunicadosListados._Listado._ResultadoOriginalCombinado.AsEnumerable().Where(loRow => !string.IsNullOrEmpty(Convert.ToString(loRow[lcKeyCodigo]))).Select(loRow => Convert.ToString(loRow[lcKeyCodigo])).Distinct().ToList();
                if (llCodigoDestinatariosListado.Count > 0)
                {
                    //probamos con varios destinatarios por si uno está cancelado
                    foreach (string lcActual in llCodigoDestinatariosListado)
                    {
                        // Stops at the first code accepted without a line error, so a cancelled
                        // recipient is skipped in favour of the next one.
                        if (AddDestinatario(toComunicado, lcActual))
                        {
                            break;
                        }
                    }
                }
            }

            //Cuando EMAIL, solo nos interesará los destinatarios con email
            if (toComunicado != null && toComunicado._ManteTRelDestinatarios._NumeroDestinatarios == 0)
            {
                // If there is still no recipient, a random code is requested, limited to
                // recipients with email when the send type is email.
                var lcCodigoAleatorio = toComunicado._ConfiguracionComunicadosListados._GetCodigoAleatorio(toComunicado._TipoDestinatarios, toComunicado._TipoEnvio == Negocio.Clases.TipoEnvioComunicados.EMail);
                AddDestinatario(toComunicado, lcCodigoAleatorio);
            }
        }

        /// <summary>
        /// Adds one recipient with the error event suppressed, and reports success as an empty line
        /// error message. Returns false when there is no communication or no recipient relation.
        /// </summary>
        private bool AddDestinatario(Negocio.Clases.Comunicados toComunicado, string lcCodigo)
        {
            if (toComunicado != null && toComunicado._ManteTRelDestinatarios != null)
            {
                toComunicado._DesactivarEvento_Error_Message_LineaDestinatario_After = true; //suspender controles
                toComunicado._ManteTRelDestinatarios._NewItem(lcCodigo);
                toComunicado._DesactivarEvento_Error_Message_LineaDestinatario_After = false;
                return string.IsNullOrEmpty(toComunicado._Error_Message_LineaDestinatario); //si el destinatario está cancelado dará error
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
