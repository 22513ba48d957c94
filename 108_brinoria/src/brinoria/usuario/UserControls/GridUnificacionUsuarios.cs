/*
 * Lets an operator pick one user code that exists in several company-group databases and confirm,
 * group by group, the password the user has there, so those per-group accounts can be unified.
 * GetData unions the visible user rows with a blank idusuario from every existing COMU database
 * into _dt and binds it to the grid. OnLoad first builds the columns over an empty result of the
 * same shape. Cell event handlers then keep the grid consistent: a single code may be selected,
 * and a typed password is kept only if it matches the stored one. Each selected row must end with
 * either a password or Desactivar. ComprobarValidez turns the final grid state into a
 * DatosUsuarioUnificacion on the shared _unificacionUsuarios, and MensajeUsuariosDesactivados
 * lists the groups that will be switched off.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;

using brinoria.usuario.Clases;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;

namespace brinoria.usuario.UserControls
{
    public partial class GridUnificacionUsuarios : UserControl
    {
        /// <summary>
        /// Resolved once in the constructor; GetData uses it only to obtain the principal group
        /// code.
        /// </summary>
        private readonly IDiccionariosLoaderDA _diccionariosLoaderDA;
        /// <summary>
        /// Mask character for the Contrasena column, taken from the platform's password TextBox so
        /// the grid masks text the same way.
        /// </summary>
        private char _passwordChar;
        /// <summary>
        /// Set when an edit of a UsePass cell is allowed to begin; Ewgrid_CellValueChanged reads it
        /// so that clicking an already checked UsePass puts it back to true instead of leaving it
        /// cleared.
        /// </summary>
        private bool _usePasswordAnt;
        /// <summary>
        /// State shared with the owner, which must assign it before EstablecerInfoGrid,
        /// ComprobarValidez or MensajeUsuariosDesactivados run; those read _Usuario and _Grupo and
        /// write _DatosUsuario.
        /// </summary>
        internal UnificacionUsuarios _unificacionUsuarios;
        /// <summary>
        /// Becomes true in EstablecerInfoGrid when the code being unified is the logged-in user's
        /// own; nothing here sets it back to false.
        /// </summary>
        private bool _mismoUsuarioEjecucion;

        /// <summary>
        /// Names double as grid column Name and DataPropertyName. DefinicionColumnasGrid adds the
        /// columns in this order, so Contrasena is at index 6, which Ewgrid_CellFormatting depends
        /// on.
        /// </summary>
        public enum ColumnasUnificacionUsuarios
        {
            Sel,
		    UsePass,
		    Desactivar,
		    Grupo,
		    Codigo,
		    Nombre,
		    /// <summary>
		    /// Holds the text typed by the operator; the query always returns it blank.
		    /// </summary>
		    Contrasena,
		    /// <summary>
		    /// Holds the stored CLAVE value, in a hidden column, used to check what was typed into
		    /// Contrasena.
		    /// </summary>
		    Password,
		    Validado,
        }
        /// <summary>
        /// Starts as the empty schema loaded in OnLoad; each GetData replaces it with a new copy of
        /// the query result.
        /// </summary>
        public System.Data.DataTable _dt = new System.Data.DataTable();
        BindingSource bindingSource1 = new BindingSource();

        /// <summary>
        /// The dependency injector must already have an IDiccionariosLoaderDA registered when the
        /// control is constructed.
        /// </summary>
        public GridUnificacionUsuarios()
        {
            InitializeComponent();
            _diccionariosLoaderDA = DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
            _passwordChar = new TextBox() { UseSystemPasswordChar = true }.PasswordChar;
        }

        /// <summary>
        /// Builds one SELECT per company group whose COMU database exists, joins them with UNION
        /// ALL and runs the result as a single query. An optional tcUsuario narrows every branch to
        /// that code. For example, groups A and B with only COMUA present give one branch, and no
        /// leading UNION ALL.
        /// </summary>
        public DataTable GetData(string tcUsuario = "")
        {
            string lcCodGrupoPripal;
            string lcSQL = string.Empty;
            string lcSQLUnion = string.Empty;

            // The principal group code is the key from which ObtenerTodosLosGrupos lists the
            // company groups to scan.
            lcCodGrupoPripal = _diccionariosLoaderDA.GetCodigoGrupoPrincipal();

            DataTable ldtGruposEmpresa = GrupoempTools.ObtenerTodosLosGrupos(lcCodGrupoPripal);
            DataTable ldtFinal = new DataTable();

            foreach (DataRow row in ldtGruposEmpresa.Rows)
            {
                // The group's database name is "COMU" followed by its trimmed code.
                string lcBaseDeDatos = "COMU" + row.Field<string>("codigo").TrimEnd();

                // Groups without a database are skipped, so they add no rows and no UNION ALL
                // separator.
                if (DB._SQLExisteBBDD(lcBaseDeDatos))
                {
                    // The GRUPO text is "code - name", whose first four characters are read back
                    // later as the group code. The explicit COLLATE clauses give every UNION
                    // branch the same collation whatever each database's default is.
                    lcSQL = lcSQL + lcSQLUnion +
                            " SELECT cast(0 as bit) AS SEL, " + DB.SQLString(((row["codigo"].ToString().TrimEnd() + " - " + row["nombre"].ToString().TrimEnd()))) + " AS GRUPO, " +
                            " LTRIM(RTRIM(CODIGO)) COLLATE Modern_Spanish_CS_AI AS CODIGO, " +
                            " LTRIM(RTRIM(NOMBRE)) COLLATE Modern_Spanish_CS_AI AS NOMBRE, " +
                            " '' AS CONTRASENA, " +
                            " CLAVE COLLATE Modern_Spanish_CI_AI AS PASSWORD " +
                            " FROM [" + lcBaseDeDatos + "].dbo.[usuarios] " +
                            " WHERE VISIBLE = 1 AND idusuario = '' " +
                            (!string.IsNullOrWhiteSpace(tcUsuario) ? " AND CODIGO = " + DB.SQLString((tcUsuario)) : "" );

                    // From the second existing database on, each branch is preceded by UNION ALL.
                    lcSQLUnion = " UNION ALL ";
                }
            }

            DB.SQLExec(lcSQL, ref ldtFinal);

            // Sorting through DefaultView and ToTable materialises the order. The rows come out by
            // group ascending and, within a group, by code descending.
            ldtFinal.DefaultView.Sort = " GRUPO ASC, CODIGO DESC ";
            ldtFinal = ldtFinal.DefaultView.ToTable();

            // Clears the old table before a copy of the sorted result replaces _dt.
            _dt.Clear();
            _dt = ldtFinal.Copy();

            // Rebinds through bindingSource1, replacing the direct _dt binding set in
            // DefinicionColumnasGrid; the columns stay bound by DataPropertyName.
            bindingSource1.DataSource = _dt;
            ewgrid.DataSource = bindingSource1;

            return _dt;
        }

        /// <summary>
        /// Prepares the grid for the user in _unificacionUsuarios. It expects GetData to have
        /// loaded only that user's rows, because it marks every row as selected and hides the Sel
        /// column. When that user is the one running the program, the rows already validated are
        /// pre-filled as described below; a blank _Usuario leaves the grid untouched.
        /// </summary>
        public void EstablecerInfoGrid()
        {
            if (Usuario._This._Codigo == _unificacionUsuarios._Usuario)
            {
                _mismoUsuarioEjecucion = true;
            }

            if (!string.IsNullOrWhiteSpace(_unificacionUsuarios._Usuario))
            {
                // Handlers are detached while cells are set programmatically, so Sel changes do
                // not trigger the selection checks and the propagation in Ewgrid_CellValueChanged.
                DesEnlazarEventos();

                string lcContrasenaAuxiliar = "";

                //** Seleccionar el user
                foreach (DataGridViewRow row in ewgrid.Rows)
                {
                    row.Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value = true;
                    if (_mismoUsuarioEjecucion)
                    {
                        // Compares the first four characters of "code - name" with _Grupo. For
                        // example, "ABCD - Norte" gives "ABCD". Group text shorter than four
                        // characters would make Substring throw.
                        if (Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Grupo.ToString()].Value).Substring(0, 4) == _unificacionUsuarios._Grupo)
                        {
                            // The placeholder counts as a filled password, so the row is no longer
                            // painted red, cannot be marked Desactivar and passes
                            // ComprobarValidez. Its stored password is kept for the next pass.
                            row.Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value = "XXXXXXXX";
                            lcContrasenaAuxiliar = Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Password.ToString()].Value);
                            row.Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value = true;
                        }
                    }
                }

                // With every row preselected, the Sel column is hidden so the selection cannot be
                // changed.
                ewgrid.Columns[ColumnasUnificacionUsuarios.Sel.ToString()].Visible = false;
                //** Marcar contraseña auxiliar del grupo principal
                if (_mismoUsuarioEjecucion)
                {
                    // Every other group where the user's stored password equals the one from
                    // _Grupo gets the same placeholder. If no row matched _Grupo, the auxiliary
                    // value stays "" and only rows whose stored password reads as empty are
                    // marked.
                    foreach (DataGridViewRow row in ewgrid.Rows)
                    {
                        if (Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Password.ToString()].Value) == lcContrasenaAuxiliar)
                        {
                            row.Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value = "XXXXXXXX";
                        }
                    }
                }

                // Reattaches exactly the handlers detached above, keeping subscriptions single.
                EnlazarEventos();
            }
        }

        /// <summary>
        /// Walks the selected rows and builds a DatosUsuarioUnificacion with one group row per
        /// selected grid row. A row with a password becomes an active group, a row with only
        /// Desactivar becomes an inactive group, and a row with neither stops the walk and fails.
        /// The method returns true only when at least one active group exists. lbTodosDesactivados
        /// is raised when every selected row was deactivated, and numSelec counts the rows accepted
        /// before any failure.
        /// </summary>
        public bool ComprobarValidez(out string tcUsuario, out bool lbTodosDesactivados, out int numSelec)
        {
            bool lbSelValidos = false;
            bool lbEntradas = false;
            DatosUsuarioUnificacion loUsuario = new DatosUsuarioUnificacion();
            loUsuario._Pass = "";
            loUsuario._Grupos = new DataTable();
            loUsuario._Grupos.Columns.Add("grupo", typeof(string));
            loUsuario._Grupos.Columns.Add("activo", typeof(bool));
            loUsuario._Grupos.Columns.Add("pripal", typeof(bool));
            loUsuario._Grupos.Columns.Add("usarpass", typeof(bool));
            tcUsuario = "";
            lbTodosDesactivados = false;
            numSelec = 0;

            foreach (DataGridViewRow row in ewgrid.Rows)
            {
                // Unselected rows are ignored; with nothing selected, every output keeps its
                // initial false, 0 or "" value.
                if (Convert.ToBoolean(row.Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value))
                {
                    // All selected rows share one code, as Ewgrid_CellValueChanged enforces, so
                    // the last one read stands for all of them.
                    tcUsuario = Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Codigo.ToString()].Value).Trim();
                    loUsuario._Usuario = tcUsuario;

                    if (!string.IsNullOrWhiteSpace(Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value).Trim()))
                    {
                        lbSelValidos = true;
                        lbEntradas = true;
                        // Only the row with UsePass checked supplies _Pass; if several are
                        // checked, the last one wins.
                        if (Convert.ToBoolean(row.Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value)){
                            loUsuario._Pass = Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Password.ToString()].Value).Trim();
                        }

                        DataRow toRow = loUsuario._Grupos.NewRow();
                        // Group code is the first four characters of the trimmed "code - name"
                        // text.
                        toRow["grupo"] = Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Grupo.ToString()].Value).Trim().Substring(0, 4);
                        toRow["activo"] = true;
                        // pripal is true when the group's principal group code is the group
                        // itself.
                        toRow["pripal"] = GrupoempTools._Obtener_CodGrupoPripal(Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Grupo.ToString()].Value).Trim().Substring(0, 4)) == Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Grupo.ToString()].Value).Trim().Substring(0, 4);
                        toRow["usarpass"] = Convert.ToBoolean(row.Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value);
                        loUsuario._Grupos.Rows.Add(toRow);
                    }
                    else if (Convert.ToBoolean(row.Cells[ColumnasUnificacionUsuarios.Desactivar.ToString()].Value))
                    {
                        // A deactivated row still counts as valid but sets no lbEntradas.
                        lbSelValidos = true;
                        DataRow toRow = loUsuario._Grupos.NewRow();
                        toRow["grupo"] = Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Grupo.ToString()].Value).Trim().Substring(0, 4);
                        toRow["activo"] = false;
                        toRow["pripal"] = GrupoempTools._Obtener_CodGrupoPripal(Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Grupo.ToString()].Value).Trim().Substring(0, 4)) == Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Grupo.ToString()].Value).Trim().Substring(0, 4);
                        toRow["usarpass"] = Convert.ToBoolean(row.Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value);
                        loUsuario._Grupos.Rows.Add(toRow);
                    }
                    else
                    {
                        // A selected row with neither a password nor Desactivar invalidates the
                        // whole result; numSelec is not incremented for it.
                        lbSelValidos = false;
                        break;
                    }
                    // For example, one row with a password plus one deactivated row gives numSelec
                    // 2 and two group rows, one active and one inactive.
                    numSelec++;
                }
            }

            // Valid, but without any password, means every selected row was deactivated. That case
            // is flagged before the result is forced to false below.
            if (lbSelValidos)
            {
                if (!lbEntradas)
                {
                    lbTodosDesactivados = true;
                }
            }

            if (!lbEntradas)
            {
                lbSelValidos = false;
            }

            if (lbSelValidos)
            {
                DatosUsuarioUnificacion loDatos;
                // _Unico comes from MismoPasswordUsuario for the collected code; the extra data it
                // returns through loDatos is not used here.
                loUsuario._Unico = _unificacionUsuarios.MismoPasswordUsuario(loUsuario._Usuario, false, out loDatos);
                _unificacionUsuarios._DatosUsuario = loUsuario;
            }
            else
            {
                // On failure the partial group table is disposed and _DatosUsuario is cleared, so
                // callers never see half-built data.
                FUNCTIONS._DisposeDatatable(loUsuario._Grupos);
                _unificacionUsuarios._DatosUsuario = null;
            }

            return lbSelValidos;
        }

        /// <summary>
        /// Reads the _DatosUsuario left by ComprobarValidez and warns about every group marked
        /// inactive. A group whose code is missing from the full group list still triggers the
        /// warning but adds no line.
        /// </summary>
        public void MensajeUsuariosDesactivados()
        {
            DataTable ldtEmpresa;
            string lcMensaje = "";
            bool lbUserIn = false;

            if (_unificacionUsuarios._DatosUsuario != null && _unificacionUsuarios._DatosUsuario._Grupos != null && _unificacionUsuarios._DatosUsuario._Grupos.Rows.Count > 0)
            {
                lcMensaje = "El usuario " + _unificacionUsuarios._DatosUsuario._Usuario + " no tendrá acceso a los siguientes grupos de empresa porque ha marcado la opción Desactivar en: " + Environment.NewLine + Environment.NewLine;
                ldtEmpresa = GrupoempTools.ObtenerTodosLosGrupos();
                foreach (DataRow row in _unificacionUsuarios._DatosUsuario._Grupos.Rows)
                {
                    if (!Convert.ToBoolean(row["activo"]))
                    {
                        lbUserIn = true;
                        // Single quotes are doubled so the group code is a valid DataTable.Select
                        // string literal.
                        DataRow[] drEmpresa = ldtEmpresa.Select("codigo = '" + Convert.ToString(row["grupo"]).Replace("'", "''") + "'");
                        if (drEmpresa.Length > 0)
                        {
                            lcMensaje = lcMensaje + "Grupo " + row["grupo"] + " - " + drEmpresa[0]["nombre"] + Environment.NewLine;
                        }
                    }

                }
            }

            if (lbUserIn)
            {
                FUNCTIONS._MessageBox(lcMensaje, "Usuarios desactivados", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs a query that can return no rows (1 = 2), only to give _dt the six bound columns
        /// before DefinicionColumnasGrid binds to it. The handlers are attached after the columns
        /// exist.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DB.SQLExec(" SELECT cast(0 as bit) AS SEL, '' AS GRUPO, '' AS CODIGO, '' AS NOMBRE, '' AS CONTRASENA, '' AS PASSWORD " +
                            " FROM " + DB.SQLDatabase("COMUNES", "USUARIOS") + " WHERE 1 = 2 ", ref _dt);

            DefinicionColumnasGrid();
            EnlazarEventos();
        }

        /// <summary>
        /// Must stay paired with DesEnlazarEventos; calling it twice without detaching would run
        /// each handler twice.
        /// </summary>
        private void EnlazarEventos()
        {
            ewgrid.CellContentClick += Ewgrid_CellContentClick;
            ewgrid.CellValueChanged += Ewgrid_CellValueChanged;
            ewgrid.CellBeginEdit += Ewgrid_CellBeginEdit;
            ewgrid.EditingControlShowing += Ewgrid_EditingControlShowing;
            ewgrid.CellFormatting += Ewgrid_CellFormatting;
            ewgrid.CellEndEdit += Ewgrid_CellEndEdit;
            ewgrid.CellContentDoubleClick += Ewgrid_CellContentDoubleClick;
            ewgrid.RowPrePaint += Ewgrid_RowPrePaint;
        }

        private void DesEnlazarEventos()
        {
            ewgrid.CellContentClick -= Ewgrid_CellContentClick;
            ewgrid.CellValueChanged -= Ewgrid_CellValueChanged;
            ewgrid.CellBeginEdit -= Ewgrid_CellBeginEdit;
            ewgrid.EditingControlShowing -= Ewgrid_EditingControlShowing;
            ewgrid.CellFormatting -= Ewgrid_CellFormatting;
            ewgrid.CellEndEdit -= Ewgrid_CellEndEdit;
            ewgrid.CellContentDoubleClick -= Ewgrid_CellContentDoubleClick;
            ewgrid.RowPrePaint -= Ewgrid_RowPrePaint;
        }

        /// <summary>
        /// Selected rows with a blank Contrasena are painted red with white text to show they still
        /// need a password; a deactivated row with no password stays red too. Every other row is
        /// reset to white with black text.
        /// </summary>
        private void Ewgrid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (Convert.ToBoolean(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value))
            {
                if (string.IsNullOrWhiteSpace(Convert.ToString(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value)))
                {
                    ewgrid.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(205, 56, 75);
                    ewgrid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.White;
                    return;
                }
            }

            ewgrid.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            ewgrid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
        }

        private void Ewgrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Index 6 is the Contrasena column. Any non-blank value, including the "XXXXXXXX"
            // placeholder, is shown as eight mask characters while the cell value stays unchanged.
            if (e.ColumnIndex == 6 && e.Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
            {
                e.Value = new string(_passwordChar, 8);
            }
        }

        private void Ewgrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing TextBox masks input as well, so the typed password is never shown in
            // clear text.
            if (ewgrid.CurrentCell.OwningColumn.Name == ColumnasUnificacionUsuarios.Contrasena.ToString()) {
                if (e.Control is TextBox tb) {
                    tb.UseSystemPasswordChar = true;
                }
            }
        }

        /// <summary>
        /// Cancelling the edit is how the grid keeps its rules on which cells may be edited, and
        /// for the check box columns it also stops the click from toggling.
        /// </summary>
        private void Ewgrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            switch (ewgrid.Columns[e.ColumnIndex].Name)
            {
                // A password can be typed only into a selected, non-deactivated row that has none
                // yet. To change an accepted password, the row has to be unselected, which clears
                // it.
                case "Contrasena":
                    if (Convert.ToBoolean(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value) && (!Convert.ToBoolean(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Desactivar.ToString()].Value) && string.IsNullOrWhiteSpace(Convert.ToString(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value))) )
                    {
                        break;
                    }
                    e.Cancel = true;
                    break;

                // UsePass can be toggled only on a selected row that already has a password.
                case "UsePass":
                    if (!Convert.ToBoolean(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value) || string.IsNullOrWhiteSpace(Convert.ToString(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value)))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        _usePasswordAnt = true;
                    }
                    break;

                // Desactivar is available only on selected rows without a password, so a row is
                // never both validated and deactivated.
                case "Desactivar":
                    if (!Convert.ToBoolean(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value) || !string.IsNullOrWhiteSpace(Convert.ToString(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value)))
                    {
                        e.Cancel = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Checks a newly typed password when its edit ends. A match is spread to the other groups
        /// by ProcesosPasswordCorrecto; a mismatch shows a warning and empties the cell.
        /// </summary>
        private void Ewgrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgrid.Columns[e.ColumnIndex].Name == "Contrasena")
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value).Trim()))
                {
                    // The typed text is passed through Usuario._This.TrataPassword before it is
                    // compared with the stored value in the hidden Password column.
                    if ((Usuario._This.TrataPassword(Convert.ToString(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value).Trim()).Trim()) == Convert.ToString(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Password.ToString()].Value).Trim())
                    {
                        ProcesosPasswordCorrecto();
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("La contraseña introducida para el usuario en el grupo " + Convert.ToString(ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Grupo.ToString()].Value).Trim() + " no es correcta", "Contraseña incorrecta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value = "";
                    }
                }
            }
        }

        /// <summary>
        /// For the three check box columns, beginning and at once ending an edit commits the
        /// toggle, so CellValueChanged fires on the click rather than when the cell loses focus.
        /// BeginEdit returns false when Ewgrid_CellBeginEdit cancels, so blocked toggles are not
        /// committed.
        /// </summary>
        private void Ewgrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgrid.CurrentCell != null && (ewgrid.Columns[ColumnasUnificacionUsuarios.Sel.ToString()].Index == ewgrid.CurrentCell.ColumnIndex || ewgrid.Columns[ColumnasUnificacionUsuarios.UsePass.ToString()].Index == ewgrid.CurrentCell.ColumnIndex || ewgrid.Columns[ColumnasUnificacionUsuarios.Desactivar.ToString()].Index == ewgrid.CurrentCell.ColumnIndex))
            {
                if (ewgrid.BeginEdit(true))
                {
                    ewgrid.EndEdit();
                }
            }
        }

        /// <summary>
        /// Double clicks go through the same commit, so a fast second click also toggles.
        /// </summary>
        private void Ewgrid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Ewgrid_CellContentClick(sender, e);
        }

        /// <summary>
        /// Reacts to committed check box changes on the current cell. Sel changes spread to every
        /// row with the same code. Checking UsePass clears it on that code's other rows. Unchecking
        /// an already checked UsePass is turned back into true.
        /// </summary>
        private void Ewgrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgrid.Columns[ColumnasUnificacionUsuarios.Sel.ToString()].Index == ewgrid.CurrentCell.ColumnIndex)
            {
                // If checking this row would mix two codes, the check is undone and a warning is
                // shown. The propagation below then spreads the undone value.
                if (ComprobarSelMarcados())
                {
                    ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value = false;
                    FUNCTIONS._MessageBox("No se puede seleccionar el usuario porque solo se pueden unificar usuarios que tengan el mismo código", "Selección usuario", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                //** Marcar todos los códigos iguales al usuario
                int Fila = ewgrid.CurrentRow.Index;
                String loCodigo = Convert.ToString(ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.Codigo.ToString()].Value);

                foreach (DataGridViewRow row in ewgrid.Rows)
                {
                    if (row.Cells[ColumnasUnificacionUsuarios.Codigo.ToString()].Value.ToString() == loCodigo)
                    {
                        // Every row of the clicked code takes the clicked value. When that value
                        // is false, the row also loses its UsePass, Desactivar and typed password,
                        // for example unselecting "ana" clears "ana" in all groups.
                        row.Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value = Convert.ToBoolean(ewgrid.CurrentCell.Value);
                        if (!Convert.ToBoolean(ewgrid.CurrentCell.Value))
                        {
                            row.Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value = false;
                            row.Cells[ColumnasUnificacionUsuarios.Desactivar.ToString()].Value = false;
                            row.Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value = "";
                        }
                    }
                }

                // Setting cell values elsewhere can move the selection highlight; the clicked row
                // is selected again and the grid repainted so row colours follow the new Sel
                // values.
                ewgrid.Rows[Fila].Selected = true;
                ewgrid.Refresh();
            }

            if (ewgrid.Columns[ColumnasUnificacionUsuarios.UsePass.ToString()].Index == ewgrid.CurrentCell.ColumnIndex)
            {
                if (Convert.ToBoolean(ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value))
                {
                    //** Desmarcar usePass en el resto de filas de la misma empresa
                    DesmarcarChecksUsePass();
                    return;
                }
            }

            // When UsePass turns false right after an allowed edit began, it is set back to true
            // and the flag cleared. The UsePass checked on a row therefore moves only by checking
            // it on another row.
            if (ewgrid.Columns[ColumnasUnificacionUsuarios.UsePass.ToString()].Index == ewgrid.CurrentCell.ColumnIndex)
            {
                if (!Convert.ToBoolean(ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value) && _usePasswordAnt)
                {
                    ewgrid.Rows[e.RowIndex].Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value = true;
                    _usePasswordAnt = false;
                }
            }
        }

        /// <summary>
        /// Clears UsePass on every other row sharing the current row's code, leaving the current
        /// row as the one whose stored password ComprobarValidez will use.
        /// </summary>
        private void DesmarcarChecksUsePass()
        {
            int Fila = ewgrid.CurrentRow.Index;
            String loCodigo = Convert.ToString(ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.Codigo.ToString()].Value);

            foreach (DataGridViewRow row in ewgrid.Rows)
            {
                if (row.Cells[ColumnasUnificacionUsuarios.Codigo.ToString()].Value.ToString() == loCodigo && row!=ewgrid.CurrentRow)
                {
                    row.Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value = false;
                }
            }
        }

        /// <summary>
        /// After a correct password, every row of the same code whose stored password equals the
        /// processed input gets the same typed text and loses Desactivar. For example, "ana" in
        /// groups A, B and C with matching stored values in A and C fills both, while B stays red.
        /// </summary>
        private void ProcesosPasswordCorrecto()
        {
            String loCodigo = Convert.ToString(ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.Codigo.ToString()].Value);
            String lcContrasena = Convert.ToString(ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value).Trim();
            bool lbExisteCheck = false;

            foreach (DataGridViewRow row in ewgrid.Rows)
            {
                if (row.Cells[ColumnasUnificacionUsuarios.Codigo.ToString()].Value.ToString() == loCodigo)
                {
                    if (row.Cells[ColumnasUnificacionUsuarios.Password.ToString()].Value.ToString().Trim() == Usuario._This.TrataPassword(lcContrasena).Trim())
                    {
                        row.Cells[ColumnasUnificacionUsuarios.Contrasena.ToString()].Value = lcContrasena;
                        row.Cells[ColumnasUnificacionUsuarios.Desactivar.ToString()].Value = false;
                    }

                    if (Convert.ToBoolean(row.Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value))
                    {
                        lbExisteCheck = true;
                    }
                }
            }
            // If no row of that code has UsePass yet, the current row gets it, so at least one
            // source for _Pass exists.
            if (!lbExisteCheck)
            {
                ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.UsePass.ToString()].Value = true;
            }
        }

        /// <summary>
        /// Returns true only when the current row is selected and another selected row has a
        /// different trimmed code. An unselected current row always returns false.
        /// </summary>
        private bool ComprobarSelMarcados()
        {
            String loCodigo = Convert.ToString(ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.Codigo.ToString()].Value).Trim();

            if (Convert.ToBoolean(ewgrid.Rows[ewgrid.CurrentCell.RowIndex].Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value))
            {
                foreach (DataGridViewRow row in ewgrid.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[ColumnasUnificacionUsuarios.Sel.ToString()].Value))
                    {
                        if (Convert.ToString(row.Cells[ColumnasUnificacionUsuarios.Codigo.ToString()].Value).Trim() != loCodigo)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        #region Configuración de columnas del grid

        /// <summary>
        /// Builds the eight bound columns by hand and binds them to the empty schema in _dt; the
        /// order of the Add calls fixes the column indices.
        /// </summary>
        private void DefinicionColumnasGrid()
        {
            ewgrid.Refresh();

            // Automatic column generation is turned off before DataSource is set, so only the
            // columns defined here appear.
            ewgrid.AutoGenerateColumns = false;
            ewgrid.RowHeadersVisible = false;
            ewgrid.AllowUserToAddRows = false;
            ewgrid.AllowUserToDeleteRows = false;
            ewgrid.AllowUserToResizeRows = false;
            ewgrid.AllowUserToResizeColumns = false;
            ewgrid.AllowUserToOrderColumns = false;
            ewgrid._FiltrarPorColumna = true;
            ewgrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ewgrid.ScrollBars = ScrollBars.Vertical;
            ewgrid.MultiSelect = false;
            ewgrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgrid.SelectionMode = DataGridViewSelectionMode.CellSelect;

            var lcCheckBox = new ewDataGridViewCheckBoxColumn()
            {
                Name = ColumnasUnificacionUsuarios.Sel.ToString(),
                HeaderText = "Sel.",
                ValueType = typeof(bool),
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Width = 45,
                FillWeight = 45,
                MinimumWidth = 45
            };
            lcCheckBox.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            lcCheckBox.ToolTipText = "Seleccionar";
            ewgrid.Columns.Add(lcCheckBox);

            var lcCheck = new ewDataGridViewCheckBoxColumn()
            {
                Name = ColumnasUnificacionUsuarios.UsePass.ToString(),
                HeaderText = "Usar contraseña",
                ValueType = typeof(bool),
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Width = 125,
                FillWeight = 125,
                MinimumWidth = 125
            };
            lcCheck.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            lcCheck.ToolTipText = "Usar contraseña";
            ewgrid.Columns.Add(lcCheck);

            var lcCheck2 = new ewDataGridViewCheckBoxColumn()
            {
                Name = ColumnasUnificacionUsuarios.Desactivar.ToString(),
                HeaderText = "Desactivar",
                ValueType = typeof(bool),
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Width = 50,
                MinimumWidth = 90,
                FillWeight = 90
            };
            lcCheck2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            lcCheck2.ToolTipText = "Desactivar";
            ewgrid.Columns.Add(lcCheck2);

            var toCol2 = new ewDataGridViewTextBoxColumn()
            {
                Name = ColumnasUnificacionUsuarios.Grupo.ToString(),
                HeaderText = "Grupo empresa",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 250,
                MinimumWidth = 150,
                ToolTipText = "Grupo empresa",
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            ewgrid.Columns.Add(toCol2);

            var toCol3 = new ewDataGridViewTextBoxColumn()
            {
                Name = ColumnasUnificacionUsuarios.Codigo.ToString(),
                HeaderText = "Código",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                Width = 150,
                ToolTipText = "Código",
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            ewgrid.Columns.Add(toCol3);

            var toCol4 = new ewDataGridViewTextBoxColumn()
            {
                Name = ColumnasUnificacionUsuarios.Nombre.ToString(),
                HeaderText = "Nombre",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ToolTipText = "Nombre",
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            ewgrid.Columns.Add(toCol4);

            var toCol5 = new ewDataGridViewTextBoxColumn()
            {
                Name = ColumnasUnificacionUsuarios.Contrasena.ToString(),
                HeaderText = "Contraseña",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = false,
                Width = 200,
                ToolTipText = "Contraseña",
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            ewgrid.Columns.Add(toCol5);

            var toCol6 = new ewDataGridViewTextBoxColumn()
            {
                Name = ColumnasUnificacionUsuarios.Password.ToString(),
                HeaderText = "Password",
                ValueType = typeof(string),
                Visible = false,
                _NoParar = false,
                ReadOnly = true,
                ToolTipText = "Password"
            };
            ewgrid.Columns.Add(toCol6);

            ewgrid.DataSource = _dt;

            // Each column is bound to the _dt column of the same name; the SQL aliases in GetData
            // and OnLoad supply those names.
            foreach (DataGridViewColumn loColumna in ewgrid.Columns)
            {
                loColumna.DataPropertyName = loColumna.Name;
            }
        }
       #endregion

        /// <summary>
        /// Cancelling stops the grid from raising its default data-error dialog for the failing
        /// cell.
        /// </summary>
        private void Ewgrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
