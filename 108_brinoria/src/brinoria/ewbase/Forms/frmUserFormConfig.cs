/*
 * A dialog for reviewing and editing one user's saved settings for one screen, on two tabs: a grid
 * of stored automatic answers to message boxes, and a general-options panel. The constructor
 * normalises the screen code and caption, loads a UserFormConfig, and shows the one options
 * control whose screen code matches, which may seed default options. It closes early if nothing is
 * stored, and otherwise builds the grid. Grid edits set _Modified or _Deleted flags on the loaded
 * message boxes. Accept writes the grid values and the visible control's options back into that
 * same object, then calls _Save on it.
 */
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.ewbase.interficies;
using brinoria.ewbase.UserControls;
using brinoria.formul.Forms;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.ewbase.Forms
{
    /// <summary>
    /// The _oUserFormConfig instance loaded in the constructor is the single shared model: grid
    /// handlers, option refresh and the accept handler all read and mutate it.
    /// </summary>
    public class frmUserFormConfig : FormDialog
    {
        #region Private Parameters
        /// <summary>
        /// Holds the message boxes and general options of the current user and screen; stays null
        /// when the constructor exits on missing arguments.
        /// </summary>
        private UserFormConfig _oUserFormConfig;
        private string _cCaptionBase = "Configuración de usabilidad";
        /// <summary>
        /// Lower-cased, trimmed caption, used in the window title, label and every message box
        /// title.
        /// </summary>
        private string _cCaptionPantalla = "";
        private string _cUsuario = "";
        /// <summary>
        /// Upper-cased, trimmed screen code, compared for equality with each options control's
        /// _Pantalla.
        /// </summary>
        private string _cPantalla = "";
        #endregion

        #region Public Constructors

        /// <summary>
        /// Parameterless path: only the layout and labels are set up; no config is loaded, so the
        /// grid and options stay empty.
        /// </summary>
        public frmUserFormConfig()
        {
            InitializeComponent();
            ConstructorPrivado();
        }


        public frmUserFormConfig(string tcUsuario, string tcPantalla, string tcCaption)
        {
            InitializeComponent();

            _cUsuario = tcUsuario;
            // Normalising here is what lets a caller pass " asigen_faccom " and still match the
            // control whose _Pantalla is "ASIGEN_FACCOM".
            _cPantalla = tcPantalla = tcPantalla.ToUpper().Trim();
            _cCaptionPantalla = tcCaption.ToLower().Trim();
            // Runs after the fields are assigned because it builds the title and description from
            // _cUsuario and _cCaptionPantalla.
            ConstructorPrivado();

            if (string.IsNullOrEmpty(tcUsuario) || string.IsNullOrEmpty(tcPantalla) || string.IsNullOrEmpty(tcCaption))
            {
                _MessageBox("Debe indicar usuario, pantalla y caption de pantalla para acceder.", _cCaptionBase + " de " + _cCaptionPantalla, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                Close();
                return;
            }

            // Loads the stored message boxes and general options for this user and screen.
            _oUserFormConfig = new UserFormConfig(tcUsuario, tcPantalla);

            // Must precede the emptiness check below: for a unified user on a matched screen with
            // nothing stored, refrescarInforadi adds a default general-options entry, so the count
            // becomes 1 and the dialog stays open.
            refrescarUserControls();

            // Closes only when there is neither a stored answer nor a general-options entry, even
            // after default seeding.
            if (_oUserFormConfig._OpcionesGenerales.Count <= 0 && _oUserFormConfig._MessageBoxes.Count <= 0)
            {
                _MessageBox("No hay ninguna respuesta guardada para los mensajes de este formulario.", _cCaptionBase + " de " + _cCaptionPantalla, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                Close();
                return;
            }

            ConfigurarGrid();

            // With no general-options entry the options tab would show no data, so it is removed;
            // the responses tab stays.
            if (_oUserFormConfig._OpcionesGenerales.Count <= 0)
            {
                tcConfig.TabPages.Remove(tabOpciones);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shared setup for both constructors: it sets the fixed border, writes the title and
        /// description from the fields, then wires the grid events.
        /// </summary>
        private void ConstructorPrivado()
        {
            _MenuOpcionesBoton = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // The user text is "name - account" when the account is non-blank, else just the name;
            // for example, _Nombre "Admin" with account "430001" gives "Admin - 430001". With no
            // user, the text stays empty.
            string lcUsuario = "";
            if (!string.IsNullOrWhiteSpace(_cUsuario))
            {
                Usuario loUsuario = new Usuario(_cUsuario);
                string lcCuenta = loUsuario.ObtenerCuentaSage(loUsuario._IdUsuario).Trim();
                lcUsuario = loUsuario._Nombre + (!string.IsNullOrWhiteSpace(lcCuenta) ? " - " + lcCuenta : "");
            }

            this.Text = _cCaptionBase + " de " + _cCaptionPantalla;
            lblDescripcion.Text = _cCaptionBase + " de la pantalla " + _cCaptionPantalla + " para usuario " + lcUsuario;

            SubscripcionEventos();
        }

        /// <summary>
        /// Paired with CancelarSubscripcionEventos in Dispose, so the handlers are attached once
        /// per form.
        /// </summary>
        private void SubscripcionEventos()
        {
            gridRespuestas.CellClick += GridRespuestas_CellClick;
            gridRespuestas.CellValueChanged += GridRespuestas_CellValueChanged;
        }

        private void CancelarSubscripcionEventos()
        {
            gridRespuestas.CellClick -= GridRespuestas_CellClick;
            gridRespuestas.CellValueChanged -= GridRespuestas_CellValueChanged;
        }

        /// <summary>
        /// The Columns.Count guard makes this run once. Columns are added in a fixed order: hidden
        /// id, message, answer combo, show-warning check, delete icon. NuevaFilaGrid depends on
        /// that order.
        /// </summary>
        private void ConfigurarGrid()
        {
            //Columnas
            if (gridRespuestas.Columns.Count == 0)
            {

                // Columns are defined by hand, and rows are added as cells rather than by data
                // binding.
                gridRespuestas.AutoGenerateColumns = false;

                using (ewDataGridViewTextBoxColumn colMsBox = new ewDataGridViewTextBoxColumn())
                {
                    // This hidden column carries the message-box id that every handler uses to
                    // find the matching object in _MessageBoxes.
                    colMsBox.HeaderText = "MSBGOX";
                    colMsBox.Name = "_MsgBox";
                    colMsBox.Visible = false;
                    colMsBox.DataPropertyName = "_MsgBox";
                    colMsBox.ValueType = typeof(string);
                    colMsBox.ReadOnly = true;
                    gridRespuestas.Columns.Add(colMsBox);
                }

                using (ewDataGridViewTextBoxColumn coPregunta = new ewDataGridViewTextBoxColumn())
                {
                    coPregunta.HeaderText = "Mensaje";
                    coPregunta.Name = "_Pregunta";
                    coPregunta.Visible = true;
                    coPregunta.DataPropertyName = "_Pregunta";
                    coPregunta.ValueType = typeof(string);
                    coPregunta.ReadOnly = true;
                    coPregunta.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gridRespuestas.Columns.Add(coPregunta);
                }

                // No DataPropertyName or item list is set here: every row gets its own combo cell
                // with that message box's options in NuevaFilaGrid.
                using (ewDataGridViewComboBoxColumn colRespuesta = new ewDataGridViewComboBoxColumn())
                {
                    colRespuesta.HeaderText = "Respuesta";
                    colRespuesta.Name = "_Opciones";
                    colRespuesta.Visible = true;
                    colRespuesta.ValueType = typeof(string);
                    colRespuesta.ReadOnly = false;
                    gridRespuestas.Columns.Add(colRespuesta);
                }

                using (ewDataGridViewCheckBoxColumn colMostrar = new ewDataGridViewCheckBoxColumn())
                {
                    colMostrar.HeaderText = "Mostrar aviso";
                    colMostrar.Name = "_AvisoActivo";
                    colMostrar.Visible = true;
                    colMostrar.DataPropertyName = "_AvisoActivo";
                    colMostrar.ValueType = typeof(bool);
                    colMostrar.ReadOnly = false;
                    colMostrar.Width = 100;
                    colMostrar.Tag = "checked";
                    gridRespuestas.Columns.Add(colMostrar);
                }

                // The delete icon column is not filled in NuevaFilaGrid; its cell is created by
                // the grid and shows this image. Clicks on it are handled in
                // GridRespuestas_CellClick.
                using (ewDataGridViewImageColumn coBorrar = new ewDataGridViewImageColumn())
                {
                    coBorrar.Name = "_Borrar";
                    coBorrar.HeaderText = "Borrar";
                    coBorrar.Image = brinoria.images.Properties.Resources.trash_16;
                    coBorrar.Visible = true;
                    coBorrar.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    coBorrar.SortMode = DataGridViewColumnSortMode.NotSortable;
                    gridRespuestas.Columns.Add(coBorrar);
                }

                foreach (UserMessageBox oMBox in _oUserFormConfig._MessageBoxes)
                {
                    NuevaFilaGrid(oMBox);
                }
            }
        }

        /// <summary>
        /// Cells are added positionally and must match the column order in ConfigurarGrid: id,
        /// question, answer, warning flag.
        /// </summary>
        private void NuevaFilaGrid(UserMessageBox toMBox)
        {
            DataGridViewRow row = new DataGridViewRow();

            ewDataGridViewTextBoxPasteCell cell1 = new ewDataGridViewTextBoxPasteCell
            {
                Value = toMBox._MsgBox
            };
            row.Cells.Add(cell1);
            cell1.ReadOnly = true;

            ewDataGridViewTextBoxPasteCell cell2 = new ewDataGridViewTextBoxPasteCell
            {
                Value = toMBox._Pregunta
            };
            row.Cells.Add(cell2);
            cell2.ReadOnly = true;

            // Each option's _Respuesta becomes a combo item, and an option with _Sel set becomes
            // the shown value. If several are selected, the last one wins; if none, the cell is
            // empty.
            DataGridViewComboBoxCell comboBoxCell = new DataGridViewComboBoxCell();
            comboBoxCell.FlatStyle = FlatStyle.Flat;
            foreach (UserMessageBoxOpcion oUserMBoxOpcion in toMBox._Opciones)
            {
                comboBoxCell.Items.Add(oUserMBoxOpcion._Respuesta);
                if (oUserMBoxOpcion._Sel)
                {
                    comboBoxCell.Value = oUserMBoxOpcion._Respuesta;
                }
            }
            row.Cells.Add(comboBoxCell);

            DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell
            {
                Value = toMBox._AvisoActivo
            };
            row.Cells.Add(checkBoxCell);

            gridRespuestas.Rows.Add(row);
        }

        /// <summary>
        /// The column is taken from the grid's CurrentCell, not from e.ColumnIndex; header clicks
        /// (RowIndex -1) are ignored.
        /// </summary>
        private void GridRespuestas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender != null && e.RowIndex >= 0)
            {
                ewgrid lowgrid = (ewgrid)sender;
                DataGridViewRow currentRow = lowgrid.Rows[e.RowIndex];
                if (lowgrid.CurrentCell == null)
                {
                    return;
                }
                string lcColumna = lowgrid.CurrentCell.OwningColumn.Name;
                switch (lcColumna)
                {
                    case ("_Borrar"):

                        // The default button is No (Button2), so pressing Enter does not delete.
                        if (_MessageBox("Si elimina esta respuesta, se volverá a mostrar la pregunta. ¿Estás seguro de que quieres borrarla?", _cCaptionBase + " de " + _cCaptionPantalla, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // The hidden _MsgBox cell of the clicked row gives the id; the first
                            // message box with that id is the target.
                            string lcId = Convert.ToString(lowgrid["_MsgBox", e.RowIndex].Value);
                            IUserMessageBox oUserMBox = _oUserFormConfig._MessageBoxes.Where(m => m._MsgBox == lcId).FirstOrDefault();
                            if (oUserMBox != null)
                            {
                                // The object is only flagged, not removed from _MessageBoxes, so
                                // _Save still sees it; the row disappears from the grid right
                                // away.
                                oUserMBox._Deleted = true;
                                gridRespuestas.Rows.Remove(currentRow);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Any edit of the answer combo or the warning checkbox flags the message box as _Modified.
        /// The new values themselves are copied only on accept.
        /// </summary>
        private void GridRespuestas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (sender != null && e.RowIndex >= 0)
            {
                ewgrid lowgrid = (ewgrid)sender;
                DataGridViewRow currentRow = lowgrid.Rows[e.RowIndex];
                if (lowgrid.CurrentCell == null)
                {
                    return;
                }

                string lcColumna = lowgrid.CurrentCell.OwningColumn.Name;
                switch (lcColumna)
                {
                    case ("_Opciones"):
                    case ("_AvisoActivo"):
                        string lcId = Convert.ToString(lowgrid["_MsgBox", e.RowIndex].Value);
                        IUserMessageBox oUserMBox = _oUserFormConfig._MessageBoxes.Where(m => m._MsgBox == lcId).FirstOrDefault();
                        if (oUserMBox != null)
                        {
                            oUserMBox._Modified = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// On accept, the grid is the source of truth for every remaining row. Deleted rows are
        /// gone from the grid, so their objects keep only the _Deleted flag.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            bool lbAvisoActivo = false;
            string lcId = "";
            string lcRespuesta = "";

            foreach (DataGridViewRow row in gridRespuestas.Rows)
            {
                lcId = Convert.ToString(row.Cells["_MsgBox"].Value);
                lcRespuesta = Convert.ToString(row.Cells["_Opciones"].Value);
                // Convert.ToBoolean on a null cell value yields false, so an unset checkbox counts
                // as warning off.
                lbAvisoActivo = Convert.ToBoolean(row.Cells["_AvisoActivo"].Value);

                IUserMessageBox oUserMBox = _oUserFormConfig._MessageBoxes.Where(m => m._MsgBox == lcId).FirstOrDefault();
                if (oUserMBox != null)
                {
                    // Clears every option and then selects only the one whose text equals the
                    // combo value. For example, with options "Sí" and "No" and combo "No", only
                    // "No" ends with _Sel true. An empty combo ("") selects none.
                    foreach (UserMessageBoxOpcion oUserMBoxOpcion in oUserMBox._Opciones)
                    {
                        oUserMBoxOpcion._Sel = false;

                        if (oUserMBoxOpcion._Respuesta == lcRespuesta)
                            oUserMBoxOpcion._Sel = true;
                    }
                    oUserMBox._AvisoActivo = lbAvisoActivo;
                }
            }
            // General options are copied into the model before _Save, so a single save persists
            // both tabs.
            guardarUserControls();
            _oUserFormConfig._Save();
        }

        /// <summary>
        /// Acts only when there is exactly one general-options entry. Each visible control replaces
        /// that entry's _Opciones with its _OpGenerado, cast to UserGeneralesOpcion. The six
        /// _Pantalla codes set in InitializeComponent are distinct, so at most one control has
        /// _esVisible set.
        /// </summary>
        private void guardarUserControls()
        {
            if (!string.IsNullOrWhiteSpace(_cPantalla) && _oUserFormConfig._OpcionesGenerales.Count == 1)
            {
                if (usrOpcPantAsigen_Faccom._esVisible)
                {
                    _oUserFormConfig._OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>(usrOpcPantAsigen_Faccom._OpGenerado.Cast<UserGeneralesOpcion>().ToList());
                }

                if (usrOpcPantAsigen_Facven._esVisible)
                {
                    _oUserFormConfig._OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>(usrOpcPantAsigen_Facven._OpGenerado.Cast<UserGeneralesOpcion>().ToList());
                }

                if (usrOpcPantAsigen_Cobros._esVisible)
                {
                    _oUserFormConfig._OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>(usrOpcPantAsigen_Cobros._OpGenerado.Cast<UserGeneralesOpcion>().ToList());
                }

                if (usrOpcPantAsigen_Pagos._esVisible)
                {
                    _oUserFormConfig._OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>(usrOpcPantAsigen_Pagos._OpGenerado.Cast<UserGeneralesOpcion>().ToList());
                }

                if (usrOpcPantConfigCntRemesaCobro._esVisible)
                {
                    _oUserFormConfig._OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>(usrOpcPantConfigCntRemesaCobro._OpGenerado.Cast<UserGeneralesOpcion>().ToList());
                }

                if (usrOpcPantConfigCntRemesaPago._esVisible)
                {
                    _oUserFormConfig._OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>(usrOpcPantConfigCntRemesaPago._OpGenerado.Cast<UserGeneralesOpcion>().ToList());
                }
            }

        }

        /// <summary>
        /// Actualiza los UserControl de opciones generales con las opciones de la pantalla
        /// </summary>
        private void refrescarUserControls()
        {
            // Hides all six controls first, then shows the one whose _Pantalla equals _cPantalla.
            // When no code matches, every control stays hidden.
            if (!string.IsNullOrWhiteSpace(_cPantalla))
            {
                panelTituloOpcionesGenerales._Titulo = "Opciones de " + _cCaptionPantalla;

                usrOpcPantAsigen_Faccom.Visible = false;
                usrOpcPantAsigen_Facven.Visible = false;
                usrOpcPantAsigen_Cobros.Visible = false;
                usrOpcPantAsigen_Pagos.Visible = false;
                usrOpcPantConfigCntRemesaCobro.Visible = false;
                usrOpcPantConfigCntRemesaPago.Visible = false;

                // _esVisible records the screen match and is what guardarUserControls later reads;
                // Visible is set from refrescarInforadi's result.
                usrOpcPantAsigen_Faccom._esVisible = usrOpcPantAsigen_Faccom._Pantalla == _cPantalla;
                if (usrOpcPantAsigen_Faccom._esVisible)
                {
                    usrOpcPantAsigen_Faccom.Visible = refrescarInforadi(usrOpcPantAsigen_Faccom);
                }

                usrOpcPantAsigen_Facven._esVisible = usrOpcPantAsigen_Facven._Pantalla == _cPantalla;
                if (usrOpcPantAsigen_Facven._esVisible)
                {
                    usrOpcPantAsigen_Facven.Visible = refrescarInforadi(usrOpcPantAsigen_Facven);
                }

                usrOpcPantAsigen_Cobros._esVisible = usrOpcPantAsigen_Cobros._Pantalla == _cPantalla;
                if (usrOpcPantAsigen_Cobros._esVisible)
                {
                    usrOpcPantAsigen_Cobros.Visible = refrescarInforadi(usrOpcPantAsigen_Cobros);
                }

                usrOpcPantAsigen_Pagos._esVisible = usrOpcPantAsigen_Pagos._Pantalla == _cPantalla;
                if (usrOpcPantAsigen_Pagos._esVisible)
                {
                    usrOpcPantAsigen_Pagos.Visible = refrescarInforadi(usrOpcPantAsigen_Pagos);
                }

                // For the two remittance-configuration screens, the automatic-responses tab is
                // also removed. The Contains check keeps a second removal harmless.
                usrOpcPantConfigCntRemesaCobro._esVisible = usrOpcPantConfigCntRemesaCobro._Pantalla == _cPantalla;
                if (usrOpcPantConfigCntRemesaCobro._esVisible)
                {
                    usrOpcPantConfigCntRemesaCobro.Visible = refrescarInforadi(usrOpcPantConfigCntRemesaCobro);

                    //Se quita la funcionalidad de respuestas automáticas.
                    if (tcConfig.TabPages.Contains(tabRespuestas))
                    {
                        tcConfig.TabPages.Remove(tabRespuestas);
                    }
                }

                usrOpcPantConfigCntRemesaPago._esVisible = usrOpcPantConfigCntRemesaPago._Pantalla == _cPantalla;
                if (usrOpcPantConfigCntRemesaPago._esVisible)
                {
                    usrOpcPantConfigCntRemesaPago.Visible = refrescarInforadi(usrOpcPantConfigCntRemesaPago);

                    //Se quita la funcionalidad de respuestas automáticas.
                    if (tcConfig.TabPages.Contains(tabRespuestas))
                    {
                        tcConfig.TabPages.Remove(tabRespuestas);
                    }
                }
            }
        }

        /// <summary>
        /// Pasa al UserControl las opciones generales guardadas de la pantalla
        /// </summary>
        /// <param name="toUserControl">UserControl de opciones de la pantalla</param>
        private bool refrescarInforadi(IUsrOpcPant toUserControl)
        {
            //Si no hay guardado nada de esta pantalla, se carga el valor por defecto en el UserControl
            BindingList<IUserGeneralesOpcion> listOpciones = new BindingList<IUserGeneralesOpcion>();
            // Seeds defaults only when nothing is stored and the user is unified. The control's
            // _ValorPorDefecto JSON string becomes the entry's _OpcionesJSON and is then
            // deserialised into _Opciones.
            if (_oUserFormConfig._OpcionesGenerales.Count == 0 && (new Usuario(_cUsuario)).EsUnUsuarioUnificado())
            {
                _oUserFormConfig._OpcionesGenerales.Add(new UserGenerales
                {
                    _Usuario = _cUsuario,
                    _Pantalla = _cPantalla,
                    _OpcionesJSON = toUserControl._ValorPorDefecto
                });
                _oUserFormConfig._OpcionesGenerales[0]._Opciones = _oUserFormConfig._OpcionesGenerales[0].DeserializeOpciones(_oUserFormConfig._OpcionesGenerales[0]._OpcionesJSON);
            }

            //Si tenemos opciones guardadas en BBDD, las pasamos al objeto del UserControl
            //A partir de estas opciones se configura e UserControl.
            if (_oUserFormConfig._OpcionesGenerales.Count == 1)
            {
                // Builds fresh option objects with trimmed text and value, so the control edits
                // copies rather than the stored entry's objects. With zero or several entries, the
                // loop is skipped and the control gets an empty list.
                foreach (UserGeneralesOpcion opcion in _oUserFormConfig._OpcionesGenerales[0]._Opciones)
                {
                    IUserGeneralesOpcion nuevaOpcion = new UserGeneralesOpcion
                    {
                        _Texto = opcion._Texto.Trim(),
                        _Valor = opcion._Valor.Trim()
                    };
                    listOpciones.Add(nuevaOpcion);
                }
            }

            toUserControl._OpGenerado = listOpciones;
            // Always returns true, so a matched control is always shown.
            return true;
        }


        /// <summary>
        /// carga el valor por defecto en todos los userControls
        /// </summary>
        private void ewbtnValoresDefecto_Click(object sender, EventArgs e)
        {
            // The default button is No (Button2), as in the delete confirmation.
            if (_MessageBox("Todas las opciones van a cambiarse a su valor por defecto. ¿Deseas continuar?", _cCaptionBase + " de " + _cCaptionPantalla, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Clearing the entries makes refrescarUserControls re-seed the matched control
                // from its _ValorPorDefecto for a unified user. For other users the control gets
                // an empty list. Nothing is saved until accept.
                _oUserFormConfig._OpcionesGenerales.Clear();
                refrescarUserControls();
            }
        }


        #endregion

        #region Protected Methods

        /// <summary>
        /// Detaches the grid handlers before the components and base form are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CancelarSubscripcionEventos();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Components

        private System.ComponentModel.IContainer components = null;
        private ewlabel lblDescripcion;
        private ewtabcontrol tcConfig;
        private TabPage tabRespuestas;
        private ewgrid gridRespuestas;
        private TabPage tabOpciones;
        private ewbutton ewbtnValoresDefecto;
        private brinoria.objetos.UserControls.ewPanelTitulo panelTituloOpcionesGenerales;
        private UsrOpcPantAsigen_Faccom usrOpcPantAsigen_Faccom;
        private UsrOpcPantAsigen_Facven usrOpcPantAsigen_Facven;
        private UsrOpcPantAsigen_Cobros usrOpcPantAsigen_Cobros;
        private UsrOpcPantAsigen_Pagos usrOpcPantAsigen_Pagos;
        private UsrOpcPantConfigCntRemesaCobro usrOpcPantConfigCntRemesaCobro;
        private UsrOpcPantConfigCntRemesaPago usrOpcPantConfigCntRemesaPago;

        /// <summary>
        /// All six options controls share location (0,30) and size 898x300 on tabOpciones, so only
        /// the one shown by refrescarUserControls is seen. The _Pantalla and _ValorPorDefecto
        /// values set here are the screen codes and default JSON that the refresh logic relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserFormConfig));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblDescripcion = new brinoria.objetos.ewlabel();
            this.tcConfig = new brinoria.objetos.ewtabcontrol();
            this.tabOpciones = new System.Windows.Forms.TabPage();
            this.usrOpcPantAsigen_Faccom = new brinoria.ewbase.UserControls.UsrOpcPantAsigen_Faccom();
            this.usrOpcPantAsigen_Facven = new brinoria.ewbase.UserControls.UsrOpcPantAsigen_Facven();
            this.usrOpcPantAsigen_Cobros = new brinoria.ewbase.UserControls.UsrOpcPantAsigen_Cobros();
            this.usrOpcPantAsigen_Pagos = new brinoria.ewbase.UserControls.UsrOpcPantAsigen_Pagos();
            this.usrOpcPantConfigCntRemesaCobro = new brinoria.ewbase.UserControls.UsrOpcPantConfigCntRemesaCobro();
            this.usrOpcPantConfigCntRemesaPago = new brinoria.ewbase.UserControls.UsrOpcPantConfigCntRemesaPago();
            this.ewbtnValoresDefecto = new brinoria.objetos.ewbutton();
            this.panelTituloOpcionesGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tabRespuestas = new System.Windows.Forms.TabPage();
            this.gridRespuestas = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tcConfig.SuspendLayout();
            this.tabOpciones.SuspendLayout();
            this.panelTituloOpcionesGenerales.SuspendLayout();
            this.tabRespuestas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRespuestas)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(801, 487);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(266, 324);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(676, 487);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblDescripcion
            // 
            this.lblDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcion.Location = new System.Drawing.Point(16, 16);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(255, 17);
            this.lblDescripcion.TabIndex = 5;
            this.lblDescripcion.Text = "Configuración de usabilidad de la pantalla";
            // 
            // tcConfig
            // 
            this.tcConfig._NavegacionTeclasEspeciales = false;
            this.tcConfig._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.tcConfig._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.tcConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tcConfig.Controls.Add(this.tabOpciones);
            this.tcConfig.Controls.Add(this.tabRespuestas);
            this.tcConfig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tcConfig.Location = new System.Drawing.Point(15, 56);
            this.tcConfig.Name = "tcConfig";
            this.tcConfig.SelectedIndex = 0;
            this.tcConfig.Size = new System.Drawing.Size(906, 425);
            this.tcConfig.TabIndex = 6;
            // 
            // tabOpciones
            // 
            this.tabOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.tabOpciones.Controls.Add(this.usrOpcPantAsigen_Faccom);
            this.tabOpciones.Controls.Add(this.usrOpcPantAsigen_Facven);
            this.tabOpciones.Controls.Add(this.usrOpcPantAsigen_Cobros);
            this.tabOpciones.Controls.Add(this.usrOpcPantAsigen_Pagos);
            this.tabOpciones.Controls.Add(this.usrOpcPantConfigCntRemesaCobro);
            this.tabOpciones.Controls.Add(this.usrOpcPantConfigCntRemesaPago);
            this.tabOpciones.Controls.Add(this.ewbtnValoresDefecto);
            this.tabOpciones.Controls.Add(this.panelTituloOpcionesGenerales);
            this.tabOpciones.Location = new System.Drawing.Point(4, 25);
            this.tabOpciones.Name = "tabOpciones";
            this.tabOpciones.Size = new System.Drawing.Size(898, 396);
            this.tabOpciones.TabIndex = 1;
            this.tabOpciones.Text = "Opciones generales";
            // 
            // usrOpcPantAsigen_Faccom
            // 
            this.usrOpcPantAsigen_Faccom._esVisible = false;
            this.usrOpcPantAsigen_Faccom._Pantalla = "ASIGEN_FACCOM";
            this.usrOpcPantAsigen_Faccom._ValorPorDefecto = resources.GetString("usrOpcPantAsigen_Faccom._ValorPorDefecto");
            this.usrOpcPantAsigen_Faccom.Location = new System.Drawing.Point(0, 30);
            this.usrOpcPantAsigen_Faccom.Margin = new System.Windows.Forms.Padding(4);
            this.usrOpcPantAsigen_Faccom.Name = "usrOpcPantAsigen_Faccom";
            this.usrOpcPantAsigen_Faccom.Size = new System.Drawing.Size(898, 300);
            this.usrOpcPantAsigen_Faccom.TabIndex = 35;
            // 
            // usrOpcPantAsigen_Facven
            // 
            this.usrOpcPantAsigen_Facven._esVisible = false;
            this.usrOpcPantAsigen_Facven._Pantalla = "ASIGEN_FACVEN";
            this.usrOpcPantAsigen_Facven._ValorPorDefecto = resources.GetString("usrOpcPantAsigen_Facven._ValorPorDefecto");
            this.usrOpcPantAsigen_Facven.Location = new System.Drawing.Point(0, 30);
            this.usrOpcPantAsigen_Facven.Margin = new System.Windows.Forms.Padding(4);
            this.usrOpcPantAsigen_Facven.Name = "usrOpcPantAsigen_Facven";
            this.usrOpcPantAsigen_Facven.Size = new System.Drawing.Size(898, 300);
            this.usrOpcPantAsigen_Facven.TabIndex = 36;
            // 
            // usrOpcPantAsigen_Cobros
            // 
            this.usrOpcPantAsigen_Cobros._esVisible = false;
            this.usrOpcPantAsigen_Cobros._Pantalla = "ASIGEN_COBROS";
            this.usrOpcPantAsigen_Cobros._ValorPorDefecto = resources.GetString("usrOpcPantAsigen_Cobros._ValorPorDefecto");
            this.usrOpcPantAsigen_Cobros.Location = new System.Drawing.Point(0, 30);
            this.usrOpcPantAsigen_Cobros.Margin = new System.Windows.Forms.Padding(4);
            this.usrOpcPantAsigen_Cobros.Name = "usrOpcPantAsigen_Cobros";
            this.usrOpcPantAsigen_Cobros.Size = new System.Drawing.Size(898, 300);
            this.usrOpcPantAsigen_Cobros.TabIndex = 37;
            // 
            // usrOpcPantAsigen_Pagos
            // 
            this.usrOpcPantAsigen_Pagos._esVisible = false;
            this.usrOpcPantAsigen_Pagos._Pantalla = "ASIGEN_PAGOS";
            this.usrOpcPantAsigen_Pagos._ValorPorDefecto = resources.GetString("usrOpcPantAsigen_Pagos._ValorPorDefecto");
            this.usrOpcPantAsigen_Pagos.Location = new System.Drawing.Point(0, 30);
            this.usrOpcPantAsigen_Pagos.Margin = new System.Windows.Forms.Padding(4);
            this.usrOpcPantAsigen_Pagos.Name = "usrOpcPantAsigen_Pagos";
            this.usrOpcPantAsigen_Pagos.Size = new System.Drawing.Size(898, 300);
            this.usrOpcPantAsigen_Pagos.TabIndex = 38;
            // 
            // usrOpcPantConfigCntRemesaCobro
            // 
            this.usrOpcPantConfigCntRemesaCobro._esVisible = false;
            this.usrOpcPantConfigCntRemesaCobro._Pantalla = "REMBCCNFAS";
            this.usrOpcPantConfigCntRemesaCobro._ValorPorDefecto = resources.GetString("usrOpcPantConfigCntRemesaCobro._ValorPorDefecto");
            this.usrOpcPantConfigCntRemesaCobro.Location = new System.Drawing.Point(0, 30);
            this.usrOpcPantConfigCntRemesaCobro.Margin = new System.Windows.Forms.Padding(4);
            this.usrOpcPantConfigCntRemesaCobro.Name = "usrOpcPantConfigCntRemesaCobro";
            this.usrOpcPantConfigCntRemesaCobro.Size = new System.Drawing.Size(898, 300);
            this.usrOpcPantConfigCntRemesaCobro.TabIndex = 35;
            // 
            // usrOpcPantConfigCntRemesaPago
            // 
            this.usrOpcPantConfigCntRemesaPago._esVisible = false;
            this.usrOpcPantConfigCntRemesaPago._Pantalla = "REMBPCNFAS";
            this.usrOpcPantConfigCntRemesaPago._ValorPorDefecto = resources.GetString("usrOpcPantConfigCntRemesaPago._ValorPorDefecto");
            this.usrOpcPantConfigCntRemesaPago.Location = new System.Drawing.Point(0, 30);
            this.usrOpcPantConfigCntRemesaPago.Margin = new System.Windows.Forms.Padding(4);
            this.usrOpcPantConfigCntRemesaPago.Name = "usrOpcPantConfigCntRemesaPago";
            this.usrOpcPantConfigCntRemesaPago.Size = new System.Drawing.Size(898, 300);
            this.usrOpcPantConfigCntRemesaPago.TabIndex = 35;
            // 
            // ewbtnValoresDefecto
            // 
            this.ewbtnValoresDefecto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtnValoresDefecto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtnValoresDefecto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtnValoresDefecto._Tooltip = "Valores por defecto";
            this.ewbtnValoresDefecto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtnValoresDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnValoresDefecto.Location = new System.Drawing.Point(12, 345);
            this.ewbtnValoresDefecto.Name = "ewbtnValoresDefecto";
            this.ewbtnValoresDefecto.Size = new System.Drawing.Size(149, 38);
            this.ewbtnValoresDefecto.TabIndex = 34;
            this.ewbtnValoresDefecto.Text = "Valores por defecto";
            this.ewbtnValoresDefecto.UseVisualStyleBackColor = true;
            this.ewbtnValoresDefecto.Click += new System.EventHandler(this.ewbtnValoresDefecto_Click);
            // 
            // panelTituloOpcionesGenerales
            // 
            this.panelTituloOpcionesGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTituloOpcionesGenerales._Panel.Name = "_Panel";
            this.panelTituloOpcionesGenerales._Panel.Size = new System.Drawing.Size(944, 44);
            this.panelTituloOpcionesGenerales._Panel.TabIndex = 1;
            this.panelTituloOpcionesGenerales._Titulo = "Opciones de";
            this.panelTituloOpcionesGenerales.AllowDrop = true;
            this.panelTituloOpcionesGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.panelTituloOpcionesGenerales.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTituloOpcionesGenerales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTituloOpcionesGenerales.Location = new System.Drawing.Point(0, 0);
            this.panelTituloOpcionesGenerales.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloOpcionesGenerales.Name = "panelTituloOpcionesGenerales";
            this.panelTituloOpcionesGenerales.Size = new System.Drawing.Size(898, 25);
            this.panelTituloOpcionesGenerales.TabIndex = 33;
            // 
            // tabRespuestas
            // 
            this.tabRespuestas.BackColor = System.Drawing.SystemColors.Control;
            this.tabRespuestas.Controls.Add(this.gridRespuestas);
            this.tabRespuestas.Location = new System.Drawing.Point(4, 25);
            this.tabRespuestas.Name = "tabRespuestas";
            this.tabRespuestas.Padding = new System.Windows.Forms.Padding(3);
            this.tabRespuestas.Size = new System.Drawing.Size(898, 396);
            this.tabRespuestas.TabIndex = 0;
            this.tabRespuestas.Text = "Respuestas automáticas";
            // 
            // gridRespuestas
            // 
            this.gridRespuestas._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridRespuestas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridRespuestas._DescripcionOpcional = null;
            this.gridRespuestas._EditMode = false;
            this.gridRespuestas._EsOpcionalConfigUser = false;
            this.gridRespuestas._PermitirConfigUser = false;
            this.gridRespuestas._UsuarioPermiteConfigUser = false;
            this.gridRespuestas.AllowUserToAddRows = false;
            this.gridRespuestas.AllowUserToDeleteRows = false;
            this.gridRespuestas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridRespuestas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridRespuestas.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridRespuestas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRespuestas.EnableHeadersVisualStyles = false;
            this.gridRespuestas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridRespuestas.Location = new System.Drawing.Point(3, 3);
            this.gridRespuestas.Name = "gridRespuestas";
            this.gridRespuestas.RowHeadersVisible = false;
            this.gridRespuestas.Size = new System.Drawing.Size(892, 390);
            this.gridRespuestas.TabIndex = 0;
            // 
            // frmUserFormConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 543);
            this.Controls.Add(this.tcConfig);
            this.Controls.Add(this.lblDescripcion);
            this.Name = "frmUserFormConfig";
            this.Text = "Configuración de usabilidad";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.lblDescripcion, 0);
            this.Controls.SetChildIndex(this.tcConfig, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tcConfig.ResumeLayout(false);
            this.tabOpciones.ResumeLayout(false);
            this.panelTituloOpcionesGenerales.ResumeLayout(false);
            this.tabRespuestas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRespuestas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
