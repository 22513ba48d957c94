/*
 * Lets the user pick a company group and one of its companies, then switches the session to them.
 * On load the GrupoEmpresaSel object supplies the groups table for the upper grid, and each change
 * of current row there asks the same object for that group's companies and shows them in the lower
 * grid. A collapsible side panel holds nine text filters kept in _oDicFiltros: group filters
 * rebuild a filtered copy of the groups table, and company filters are reapplied every time the
 * lower grid reloads. Accept runs the user, company-access and password checks in that order
 * before calling _CambiarGrupo and closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using brinoria.db;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.images;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.@global;
using brinoria.usuario.Forms;


namespace brinoria.usuario.Forms
{
    public partial class frmAccesoGruposEmpresa : FormDialog
    {
        /// <summary>
        /// Holds the groups table, the current group and company, and the companies of the last
        /// queried group; both grids read their data from it.
        /// </summary>
        private GrupoEmpresaSel _oGruposEmp;        
        private Color _oColorPanelFiltros = Color.FromArgb(255, 245, 245, 245);
        /// <summary>
        /// Splitter width used when only the filter button is visible.
        /// </summary>
        private int _nSplitterDistanceBase = 77;
        /// <summary>
        /// Splitter width used when the full filter panel is open, wide enough for the 221-pixel
        /// text boxes.
        /// </summary>
        private int _nSplitterDistanceFiltros = 257;
        /// <summary>
        /// Keys are seeded once in ConfiguracionPaneles; "codigo", "nombre" and "ejercicio" filter
        /// groups and the other six filter companies.
        /// </summary>
        private Dictionary<string, string> _oDicFiltros = new Dictionary<string, string>();
        /// <summary>
        /// Filtered copy of the groups table, rebuilt by FiltrarGridGrupos and bound to ewgrid1.
        /// </summary>
        private DataTable _oDtGruposFiltro = new DataTable();
        /// <summary>
        /// Filtered copy of the current group's companies, rebuilt by FiltrarGridEmpresas and bound
        /// to ewgridEmpresas.
        /// </summary>
        private DataTable _oDtEmpresasFiltro = new DataTable();

        #region Constructor

        /// <summary>
        /// Uses a new selection object when the caller does not pass one.
        /// </summary>
        public frmAccesoGruposEmpresa()
        {
            InitializeComponent();
            _Init(new GrupoEmpresaSel());
        }

        public frmAccesoGruposEmpresa(GrupoEmpresaSel toGruposEmp)
        {
            InitializeComponent();
            _Init(toGruposEmp);
        }

        /// <summary>
        /// Shared by both constructors so the screen id and the selection object are set the same
        /// way.
        /// </summary>
        private void _Init(GrupoEmpresaSel toGruposEmp)
        {
            _Pantalla = "SEL_GRUPOSEMP";
            _oGruposEmp = toGruposEmp;
            _MenuOpcionesBoton = false;
        }

        #endregion

        #region Form

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skips all data access while the form is opened in the designer.
            if (DesignMode)
                return;

            // Loads the groups and the current group; the current group text is filled even when
            // loading fails, just before the message and close.
            bool blnOk = _oGruposEmp._ObtenerGruposEmp();
            ewtextbox1.Text = _oGruposEmp._CodigoGrupoAct + " - " + _oGruposEmp._NombreGrupoAct;

            if (blnOk)
            {
                #region Grid Grupos
                // Without this the grid would add a column for every field of the table instead of
                // only the three defined below.
                ewgrid1.AutoGenerateColumns = false;
                ewgrid1.AllowUserToAddRows = false;
                ewgrid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                ewDataGridViewTextBoxColumn _ewCol1 = new ewDataGridViewTextBoxColumn();
                _ewCol1.Name = "Codigo";
                _ewCol1.HeaderText = "Grupo";
                _ewCol1.ValueType = typeof(String);
                _ewCol1.Width = 60;
                _ewCol1.Visible = true;
                _ewCol1._NoParar = false;
                _ewCol1.ReadOnly = true;
                _ewCol1.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                ewgrid1.Columns.Add(_ewCol1);

                ewDataGridViewTextBoxColumn _ewCol2 = new ewDataGridViewTextBoxColumn();
                _ewCol2.Name = "Nombre";
                _ewCol2.HeaderText = "Nombre";
                _ewCol2.ValueType = typeof(String);
                _ewCol2.Width = 200;
                _ewCol2.Visible = true;
                _ewCol2._NoParar = false;
                _ewCol2.ReadOnly = true;
                _ewCol2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgrid1.Columns.Add(_ewCol2);

                ewDataGridViewTextBoxColumn _ewCol3 = new ewDataGridViewTextBoxColumn();
                _ewCol3.Name = "Ejercicio";
                _ewCol3.HeaderText = "Ejercicio";
                _ewCol3.ValueType = typeof(String);
                _ewCol3.Width = 60;
                _ewCol3.Visible = true;
                _ewCol3._NoParar = false;
                _ewCol3.ReadOnly = true;
                _ewCol3.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                ewgrid1.Columns.Add(_ewCol3);

                // Binds each column to the table field with the same name, so the field names must
                // match the column names.
                foreach (DataGridViewColumn _oGridCol in ewgrid1.Columns)
                {
                    _oGridCol.DataPropertyName = _oGridCol.Name; //Necessario indicar sempre por lo que no se mostraran las columnas del selecto que no esten indicadas en el grid
                }
                #endregion

                // The column binding is repeated after the data source is assigned.
                ewgrid1.DataSource = _oGruposEmp._dtGrupos;

                // Bug 56346 - Error en la pantalla inicial del usuario
                foreach (DataGridViewColumn _oGridCol in ewgrid1.Columns)
                {
                    _oGridCol.DataPropertyName = _oGridCol.Name; //Necessario indicar sempre por lo que no se mostraran las columnas del selecto que no esten indicadas en el grid
                }

                // Requires at least one group row when _ObtenerGruposEmp succeeds, because row 0
                // is indexed directly.
                ewgrid1.Rows[0].Selected = true;               

                ewtextboxEmpresa.Text = _oGruposEmp._CodigoEmpresaAct + " - " + _oGruposEmp._NombreEmpresaAct;

                // Must run only once: Dictionary.Add throws on a duplicate key.
                ConfiguracionPaneles();
            }
            else
            {
                // On failure the message from the selection object is shown and the dialog closes
                // before the user sees it.
                _MessageBox(_oGruposEmp._Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                Close();
            }
        }

        /// <summary>
        /// Sets the filter buttons' images and starts with only the narrow filter button panel
        /// visible.
        /// </summary>
        private void ConfiguracionPaneles()
        {
            // En peticiones con Bug 53022 - Filtros
            btCloseFiltros.FlatAppearance.BorderSize = 0;
            btCloseFiltros.Image = brinoria.images.Properties.Resources.close;
            btFiltros.FlatAppearance.BorderSize = 0;
            btFiltros.Image = brinoria.images.Properties.Resources.filter;
            btFiltros.BackColor = Color.Transparent;  // Siempre en el boton de filtros dejará el backColor del formulari

            splitContainer.Panel1.BackColor = _oColorPanelFiltros;
            // Shows the button panel and hides the filter fields, with the narrow splitter width.
            ewSplitFiltros.Panel1Collapsed = false;
            ewSplitFiltros.Panel2Collapsed = true;
            splitContainer.SplitterDistance = _nSplitterDistanceBase;
            // Seeds every filter key with an empty value, so the first filtering pass adds no
            // condition.
            _oDicFiltros.Add("codigo", "");
            _oDicFiltros.Add("nombre", "");
            _oDicFiltros.Add("ejercicio", "");
            _oDicFiltros.Add("codigoEmpresa", "");
            _oDicFiltros.Add("nombreEmpresa", "");
            _oDicFiltros.Add("cif", "");
            _oDicFiltros.Add("nombre2", "");
            _oDicFiltros.Add("telefono", "");
            _oDicFiltros.Add("email", "");
        }

        #endregion

        #region Events

        /// <summary>
        /// Needs a selected row in both grids, then checks membership, company access and password
        /// before changing group; every failure path ends by re-enabling the button and setting
        /// Cancel.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (ewgrid1.CurrentRow == null || ewgridEmpresas.CurrentRow == null)
            {
                _MessageBox("Debe seleccionar una grupo de empresas de la lista y una empresa de la lista", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                // Reads the code of the selected group from the "codigo" cell.
                string strGrupoEmp = ewgrid1.CurrentRow.Cells["codigo"].Value.ToString().Trim();
                var empATT = string.Empty;
                string groupEmpATT, empresaATT;
                // Keeps the current group (four characters from index 4 of DB.DbComunes) and
                // company so they can be restored if the login dialog is cancelled.
                groupEmpATT = DB.DbComunes.Substring(4, 4);
                empresaATT = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                if (ewgridEmpresas.CurrentRow != null)
                {
                    // Company code of the selected row in the lower grid, checked for null again
                    // before reading.
                    empATT = ewgridEmpresas.CurrentRow.Cells["codigo"].Value.ToString().Trim();
                }

                if (!string.IsNullOrWhiteSpace(strGrupoEmp))
                {
                    // Order of checks: the user must exist in the group, then have access to the
                    // chosen company, before any switch is tried.
                    if (_oGruposEmp.ExisteUsuario(strGrupoEmp))
                    {
                        if (_oGruposEmp.AccesoUsuarioEmpresa(strGrupoEmp, empATT))
                        {
                            // Cleared first so a value here afterwards can only come from the
                            // login dialog shown below.
                            Usuario._This._GrupoCambiadoEnFrmLogin = "";

                            bool pSalirAlPulsarX = true;

                            // When the password check fails, the switch is made without the flag
                            // set, then the login dialog asks for credentials.
                            if (!_oGruposEmp._ComprobarPassword(strGrupoEmp))
                            {
                                _oGruposEmp._CambiarGrupo(strGrupoEmp, empATT, false);

                                // The login may change empATT through ref; if it is not accepted,
                                // the saved group and company are restored and nothing else runs.
                                if (!Usuario._This._ShowLoginCambioGrupoEmpresas(ref empATT, ref pSalirAlPulsarX))
                                {
                                    _oGruposEmp._CambiarGrupo(groupEmpATT, empresaATT, false);

                                    return;
                                }
                            }

                            // Selecting the group that is already active only shows a notice and
                            // closes as Cancel.
                            if (_oGruposEmp._CodigoGrupoAct == strGrupoEmp)
                            {
                                _MessageBox("El grupo seleccionado ya es el grupo activo", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                btDocAceptar1.Enabled = true;
                                DialogResult = DialogResult.Cancel;
                                return;
                            }

                            // A group chosen during the login overrides the one picked in the
                            // grid.
                            if (!string.IsNullOrWhiteSpace(Usuario._This._GrupoCambiadoEnFrmLogin))
                            {
                                //Ponemos el grupo que nos ha indicado al iniciar sesion en caso que no coincida con el grupo que ha seleccionado en esta ventana
                                strGrupoEmp = Usuario._This._GrupoCambiadoEnFrmLogin;
                            }

                            //Desactivamos el boton para no cargarnos el objeto de la BD.
                            btDocAceptar1.Enabled = false;

                            // On success, creates the global company from the "wc_empresa"
                            // variable if none exists, and closes with OK.
                            if (_oGruposEmp._CambiarGrupo(strGrupoEmp, empATT))
                            {
                                if (EW_GLOBAL._Empresa == null)
                                {
                                    EW_GLOBAL._Empresa = new empresa.Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                                }
                                DialogResult = DialogResult.OK;
                                return;
                            }
                            else
                            {
                                // The switch failed; falls through to re-enable the button and set
                                // Cancel.
                                _MessageBox("Se ha producido un error intentando cambiar al grupo de empresa " + strGrupoEmp + ".", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                        }
                        else
                        {
                            _MessageBox("El usuario actual no tiene acceso a la empresa del grupo seleccionado, seleccione otra empresa que tenga acceso.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                    }
                    else
                    {
                        _MessageBox("El usuario actual no existe en el grupo seleccionado, no se puede cambiar al grupo de empresa seleccionado.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else
                {
                    _MessageBox("No se ha podido recuperar el código del grupo de empresas seleccionada.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            //En caso que no alla habido un ok o no permita cerrar la puerta el boton se vuelve a activar para poder realizar una nueva busqueda.
            btDocAceptar1.Enabled = true;
            // Reached by every path that did not return, so the dialog ends as Cancel.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Closes without changing the group.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Enter inside the group grid runs the accept button instead of being handled by the grid;
        /// returning true marks the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool blnReturn = false;

            if (ewgrid1.ContainsFocus && keyData == Keys.Return)
            {
                #region Enter en EwGrid de navegadores
                btDocAceptar1.Focus();
                btDocAceptar1.PerformClick();
                blnReturn = true;
                #endregion
            }
            else
                blnReturn = base.ProcessCmdKey(ref msg, keyData);

            return blnReturn;
        }

        /// <summary>
        /// Every change of current cell in the group grid reloads the company grid.
        /// </summary>
        private void ewgrid1_CurrentCellChanged(object sender, EventArgs e)
        {
            CellChangedGridGrupos();
        }

        /// <summary>
        /// Loads the companies of the current group, applies the company filters and binds the
        /// result to the lower grid.
        /// </summary>
        private void CellChangedGridGrupos()
        {
            // With no current row the company grid is only cleared when the group grid has no rows
            // at all.
            if (ewgrid1.CurrentRow == null)
            {
                if (ewgrid1.Rows.Count == 0)
                {
                    ewgridEmpresas.DataSource = null;
                }

                return;
            }

            string strGrupo = ewgrid1.CurrentRow.Cells["codigo"].Value.ToString().Trim();
            // Fills empresasDelGrupo on the selection object, which FiltrarGridEmpresas reads
            // next.
            bool blnOk = _oGruposEmp.ObtenerEmpresasDelGrupo(strGrupo);
            if (blnOk)
            {
                // Tag stays null until the first pass sets it to a group code, so the six columns
                // are built only once.
                if (ewgridEmpresas.Tag == null)
                {
                    ewgridEmpresas.AutoGenerateColumns = false;
                    ewgridEmpresas.AllowUserToAddRows = false;
                    ewgridEmpresas.AllowUserToResizeColumns = true;
                    ewgridEmpresas.AllowUserToOrderColumns = true;
                    ewgridEmpresas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                    ewDataGridViewTextBoxColumn _ewCol1 = new ewDataGridViewTextBoxColumn();
                    _ewCol1.Name = "Codigo";
                    _ewCol1.HeaderText = "Empresa";
                    _ewCol1.ValueType = typeof(String);
                    _ewCol1.Width = 65;
                    _ewCol1.MinimumWidth = 65;
                    _ewCol1.Visible = true;
                    _ewCol1._NoParar = false;
                    _ewCol1.ReadOnly = true;
                    _ewCol1.DataPropertyName = "Codigo";
                    ewgridEmpresas.Columns.Add(_ewCol1);

                    ewDataGridViewTextBoxColumn _ewCol2 = new ewDataGridViewTextBoxColumn();
                    _ewCol2.Name = "Nombre";
                    _ewCol2.HeaderText = "Nombre";
                    _ewCol2.ValueType = typeof(String);
                    _ewCol2.Width = 250;
                    _ewCol2.MinimumWidth = 200;
                    _ewCol2.Visible = true;
                    _ewCol2._NoParar = false;
                    _ewCol2.ReadOnly = true;
                    _ewCol2.DataPropertyName = "Nombre";
                    ewgridEmpresas.Columns.Add(_ewCol2);

                    ewDataGridViewTextBoxColumn _ewCol3 = new ewDataGridViewTextBoxColumn();
                    _ewCol3.Name = "Cif";
                    _ewCol3.HeaderText = "CIF";
                    _ewCol3.ValueType = typeof(String);
                    _ewCol3.Width = 75;
                    _ewCol3.MinimumWidth = 75;
                    _ewCol3.Visible = true;
                    _ewCol3._NoParar = false;
                    _ewCol3.ReadOnly = true;
                    _ewCol3.DataPropertyName = "Cif";
                    ewgridEmpresas.Columns.Add(_ewCol3);

                    ewDataGridViewTextBoxColumn _ewCol4 = new ewDataGridViewTextBoxColumn();
                    _ewCol4.Name = "Nombre2";
                    _ewCol4.HeaderText = "Razón social";
                    _ewCol4.ValueType = typeof(String);
                    _ewCol4.Width = 230;
                    _ewCol4.MinimumWidth = 200;
                    _ewCol4.Visible = true;
                    _ewCol4._NoParar = false;
                    _ewCol4.ReadOnly = true;
                    _ewCol4.DataPropertyName = "Nombre2";
                    ewgridEmpresas.Columns.Add(_ewCol4);

                    ewDataGridViewTextBoxColumn _ewCol5 = new ewDataGridViewTextBoxColumn();
                    _ewCol5.Name = "Telefono";
                    _ewCol5.HeaderText = "Teléfono";
                    _ewCol5.ValueType = typeof(String);
                    _ewCol5.Width = 65;
                    _ewCol5.MinimumWidth = 65;
                    _ewCol5.Visible = true;
                    _ewCol5._NoParar = false;
                    _ewCol5.ReadOnly = true;
                    _ewCol5.DataPropertyName = "Telefono";
                    ewgridEmpresas.Columns.Add(_ewCol5);

                    ewDataGridViewTextBoxColumn _ewCol6 = new ewDataGridViewTextBoxColumn();
                    _ewCol6.Name = "Email";
                    _ewCol6.HeaderText = "Email";
                    _ewCol6.ValueType = typeof(String);
                    _ewCol6.Width = 150;
                    _ewCol6.MinimumWidth = 150;
                    _ewCol6.Visible = true;
                    _ewCol6._NoParar = false;
                    _ewCol6.ReadOnly = true;
                    _ewCol6.DataPropertyName = "Email";
                    ewgridEmpresas.Columns.Add(_ewCol6);
                }

                // Filtering runs before binding, so company filters stay in force when the user
                // moves to another group.
                FiltrarGridEmpresas();    //  Bug 53022 - Filtros
                ewgridEmpresas.DataSource = _oDtEmpresasFiltro;

                // Selects the first company only if any survived the filter.
                if (ewgridEmpresas.Rows.Count > 0)
                {
                    ewgridEmpresas.Rows[0].Selected = true;
                }
            }
            else
                ewgridEmpresas.DataSource = null;

            // Set in both the success and failure cases, which also marks the columns as already
            // built.
            ewgridEmpresas.Tag = strGrupo;

            // The company button works only for the active group; e.g. with active group "0001",
            // moving to "0002" disables it.
            if (strGrupo != _oGruposEmp._CodigoGrupoAct)
                btnEmpresas.Enabled = false;
            else
                btnEmpresas.Enabled = true;
        }

        /// <summary>
        /// Opens the group screen for the selected group as a dialog; the local variable hides the
        /// field of the same name.
        /// </summary>
        private void btnGrupos_Click(object sender, EventArgs e)
        {
            ewbase.GrupoEmpresa _oGruposEmp = new ewbase.GrupoEmpresa();

            if (ewgrid1.CurrentRow != null)
            {
                _oGruposEmp._Codigo = ewgrid1.CurrentRow.Cells["codigo"].Value.ToString().Trim();
            }
            _oGruposEmp._ForzarShowDialog = true;
            _oGruposEmp._Show();
        }

        /// <summary>
        /// Opens the company screen for the selected company as a dialog.
        /// </summary>
        private void btnEmpresas_Click(object sender, EventArgs e)
        {
            empresa.Empresa _oEmpresa = new empresa.Empresa();

            if (ewgridEmpresas.CurrentRow != null)
            {
                _oEmpresa._Codigo = (ewgridEmpresas.CurrentRow.Cells["codigo"].Value).ToString().Trim();
            }
            _oEmpresa._ForzarShowDialog = true;
            _oEmpresa._Show();
        }

        /// <summary>
        /// Returns to the narrow layout with only the filter button.
        /// </summary>
        private void btCloseFiltros_Click(object sender, EventArgs e)
        {
            ewSplitFiltros.Panel1Collapsed = false;
            ewSplitFiltros.Panel2Collapsed = true;
            splitContainer.SplitterDistance = _nSplitterDistanceBase;
        }

        /// <summary>
        /// Opens the filter fields and widens the left panel to 257 pixels.
        /// </summary>
        private void btFiltros_Click(object sender, EventArgs e)
        {
            ewSplitFiltros.Panel1Collapsed = true;
            ewSplitFiltros.Panel2Collapsed = false;
            splitContainer.SplitterDistance = _nSplitterDistanceFiltros;
        }

        /// <summary>
        /// Copies all nine text boxes into the dictionary, then filters groups; company filters are
        /// applied from there through CellChangedGridGrupos.
        /// </summary>
        private void btAplicar_Click(object sender, EventArgs e)
        {
            _oDicFiltros["codigo"] = txtFiltroCodigo.Text;
            _oDicFiltros["nombre"] = txtFiltroNombre.Text;
            _oDicFiltros["ejercicio"] = txtFiltroEjer.Text;
            _oDicFiltros["codigoEmpresa"] = txtFiltroCodigoEmpresa.Text;
            _oDicFiltros["nombreEmpresa"] = txtFiltroNombreEmpresa.Text;
            _oDicFiltros["cif"] = txtFiltroCif.Text;
            _oDicFiltros["nombre2"] = txtFiltroRazon.Text;
            _oDicFiltros["telefono"] = txtFiltroTelefono.Text;
            _oDicFiltros["email"] = txtFiltroEmail.Text;

            FiltrarGridGrupos();
        }

        /// <summary>
        /// Joins the non-blank group filters with AND as LIKE conditions; e.g. codigo "01" and
        /// ejercicio "2" give "codigo LIKE '%01%' AND ejercicio LIKE '%2%'".
        /// </summary>
        private void FiltrarGridGrupos()
        {
            string strFiltro = "";

            foreach (KeyValuePair<string, string> oFiltro in _oDicFiltros)
            {
                string strCampoFiltro = oFiltro.Key;
                if (strCampoFiltro == "codigo" || strCampoFiltro == "nombre" || strCampoFiltro == "ejercicio")
                {
                    if (!string.IsNullOrWhiteSpace(oFiltro.Value))
                        strFiltro += (!string.IsNullOrWhiteSpace(strFiltro) ? " AND " : "") + oFiltro.Key + " LIKE '%" + EscaparValorFiltro(oFiltro.Value) + "%'";
                }
            }

            // The filter is set on the table's DefaultView, which stays filtered after this call.
            DataView dvGrupos = _oGruposEmp._dtGrupos.DefaultView;
            dvGrupos.RowFilter = strFiltro;

            // ToTable copies only the rows that pass the filter, so the grid is bound to a new
            // table each time.
            _oDtGruposFiltro = dvGrupos.ToTable();

            ewgrid1.DataSource = _oDtGruposFiltro;

            bool blnCellChanged = false;
            int nIni = 0;

            // Selects rows from the top until one yields at least one company; if none does, the
            // last row is left selected with an empty company grid.
            while (!blnCellChanged && nIni < ewgrid1.Rows.Count)
            {
                if (ewgrid1.Rows.Count > 0)
                {
                    ewgrid1.ClearSelection();
                    ewgrid1.Rows[nIni].Selected = true;
                    ewgrid1.CurrentCell = ewgrid1.Rows[nIni].Cells[0];
                }

                // Each pass queries that group's companies and reapplies the company filters.
                CellChangedGridGrupos();

                if (ewgridEmpresas.Rows.Count > 0)
                    blnCellChanged = true;
                else
                    nIni++;
            }
        }

        /// <summary>
        /// Builds the company filter; "codigoEmpresa" and "nombreEmpresa" map to the fields
        /// "codigo" and "nombre", and the other keys are used as field names directly.
        /// </summary>
        private void FiltrarGridEmpresas()
        {
            string strFiltro = "";
            string strCampoEmpresa = "";

            foreach (KeyValuePair<string, string> oFiltro in _oDicFiltros)
            {
                strCampoEmpresa = oFiltro.Key;
                string strCampoFiltro = oFiltro.Key;

                if (strCampoFiltro == "codigoEmpresa" || strCampoFiltro == "nombreEmpresa" || strCampoFiltro == "cif" || strCampoFiltro == "nombre2" || strCampoFiltro == "telefono" || strCampoFiltro == "email")
                {
                    if (oFiltro.Key == "codigoEmpresa")
                    {
                        strCampoEmpresa = "codigo";
                    }

                    if (oFiltro.Key == "nombreEmpresa")
                    {
                        strCampoEmpresa = "nombre";
                    }

                    // e.g. nombreEmpresa "SA" and cif "B1" give "nombre LIKE '%SA%' AND cif LIKE
                    // '%B1%'".
                    if (!string.IsNullOrWhiteSpace(oFiltro.Value))
                        strFiltro += (!string.IsNullOrWhiteSpace(strFiltro) ? " AND " : "") + strCampoEmpresa + " LIKE '%" + EscaparValorFiltro(oFiltro.Value) + "%'";
                }
            }

            // Reads the companies loaded by the latest ObtenerEmpresasDelGrupo call, so it must
            // run after that call.
            DataView dvEmpresas = _oGruposEmp.empresasDelGrupo.DefaultView;
            dvEmpresas.RowFilter = strFiltro;

            _oDtEmpresasFiltro = dvEmpresas.ToTable();
        }

        /// <summary>
        /// Prepares user text for a DataView LIKE expression: quotes are doubled so the literal
        /// stays closed, and [, ], * and % are wrapped in brackets so they match literally; e.g.
        /// "50%'s" becomes "50[%]''s".
        /// </summary>
        private static string EscaparValorFiltro(string tcValor)
        {
            StringBuilder sbValor = new StringBuilder();

            foreach (char cCaracter in tcValor)
            {
                if (cCaracter == '\'')
                    sbValor.Append("''");
                else if (cCaracter == '[' || cCaracter == ']' || cCaracter == '*' || cCaracter == '%')
                    sbValor.Append('[').Append(cCaracter).Append(']');
                else
                    sbValor.Append(cCaracter);
            }

            return sbValor.ToString();
        }

        /// <summary>
        /// Empties all nine fields and then runs the apply button, which clears every filter and
        /// shows all groups again.
        /// </summary>
        private void btResetFiltros_Click(object sender, EventArgs e)
        {
            txtFiltroCodigo.Text = "";
            txtFiltroNombre.Text = "";
            txtFiltroEjer.Text = "";
            txtFiltroCodigoEmpresa.Text = "";
            txtFiltroNombreEmpresa.Text = "";
            txtFiltroCif.Text = "";
            txtFiltroRazon.Text = "";
            txtFiltroTelefono.Text = "";
            txtFiltroEmail.Text = "";

            btAplicar.PerformClick();
        }
        #endregion
    }
}
