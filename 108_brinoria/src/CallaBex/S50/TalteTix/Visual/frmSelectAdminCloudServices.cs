/*
 * A modal dialog that lists users with an associated account, lets exactly one be ticked, and on
 * accept asks the business layer to make that user the cloud-services administrator. Construction
 * builds the grid columns, then loads the user table and reshapes it into display text plus a
 * hidden code, name and email. An empty result or a load failure flags the form so that OnLoad
 * closes it. SetDefaultUser can pre-tick a user by code. On accept, the ticked row fills the
 * result properties, the change is attempted, and DialogResult becomes OK only when it succeeds.
 */
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.usuario.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CallaBex.S50.TalteTix.Negocio;

namespace CallaBex.S50.TalteTix.Visual
{
    public partial class frmSelectAdminCloudServices : FormDialog
    {
        #region Atributos públicos

        /// <summary>
        /// Set only by _ValidarSeleccion from the ticked row: the "name - email" display text and
        /// the trimmed user code. Both stay null until a selection has been validated.
        /// </summary>
        public string UsuarioSeleccionado { get; private set; }
        public string CodigoUsuarioSeleccionado { get; private set; }
        /// <summary>
        /// When true, a successful change is followed by a confirmation naming the new
        /// administrator. Callers can switch it off before showing the dialog.
        /// </summary>
        public bool AvisoUsuarioSeleccionado { get; set; } = true;

        #endregion Atributos públicos

        #region Atributos privados

        private IUsuarioDA _usuarioDA;
        private ISXPUsuarioBU _sxpUsuarioBU;
        private string nombreUsuarioSeleccionado;
        private string emailUsuarioseleccionado;
        /// <summary>
        /// Starts true and is cleared by _CargarUsuarios when no rows come back or loading throws.
        /// OnLoad reads it to close the form straight away.
        /// </summary>
        private bool _hayUsuariosDisponibles = true;

        #endregion Atributos privados

        #region Constructor

        public frmSelectAdminCloudServices()
        {
            InitializeComponent();
            // The parameterless path creates concrete data and business objects, while the other
            // constructor takes injected ones and rejects null.
            _usuarioDA = new UsuarioDA();
            _sxpUsuarioBU = new SXPUsuarioBU();
            _ConfigurarFormulario();
        }

        public frmSelectAdminCloudServices(IUsuarioDA usuarioDA, ISXPUsuarioBU sxpUsuarioBU)
        {
            InitializeComponent();
            _usuarioDA = usuarioDA ?? throw new ArgumentNullException(nameof(usuarioDA));
            _sxpUsuarioBU = sxpUsuarioBU ?? throw new ArgumentNullException(nameof(sxpUsuarioBU));
            // Called only after both dependencies are assigned, because it loads users through
            // _usuarioDA immediately.
            _ConfigurarFormulario();
        }

        #endregion Constructor

        #region Métodos públicos

        /// <summary>
        /// Establece el usuario seleccionado por defecto en el grid
        /// </summary>
        /// <param name="user">Código del usuario a seleccionar</param>
        public void SetDefaultUser(string user)
        {
            if (string.IsNullOrEmpty(user)) return;

            // While the form is hidden, the selection is queued on Shown, so a call made before
            // ShowDialog is applied when the dialog first appears, after OnLoad. Each hidden call
            // adds another handler; they run in subscription order, so the last matching code
            // wins.
            if (this.Visible)
            {
                _SeleccionarUsuario(user);
            }
            else
            {
                this.Shown += (sender, e) => _SeleccionarUsuario(user);
            }
        }

        #endregion Métodos públicos

        #region Métodos privados

        private void _SeleccionarUsuario(string user)
        {
            if (string.IsNullOrEmpty(user)) return;

            // Matches on the hidden Codigo cell with both sides trimmed, so " 7 " finds a stored
            // "7"; rows whose code cell is null never match. An unknown code leaves the current
            // ticks unchanged.
            var rowToSelect = ewgridUsuarios.Rows.Cast<DataGridViewRow>()
                     .FirstOrDefault(r => r.Cells["Codigo"].Value?.ToString().Trim() == user.Trim());

            if (rowToSelect != null)
            {
                // Deseleccionar todos
                foreach (DataGridViewRow row in ewgridUsuarios.Rows)
                {
                    // Clearing every row first keeps the single-administrator rule that at most
                    // one Seleccion cell is true.
                    row.Cells["Seleccion"].Value = false;
                }

                // Seleccionar el deseado
                rowToSelect.Cells["Seleccion"].Value = true;

                // Force grid refresh so the checkbox column state is reflected correctly
                ewgridUsuarios.RefreshEdit();
                // Commits the pending cell value and repaints, so the checkbox shows the state
                // just assigned in code.
                ewgridUsuarios.EndEdit();
                ewgridUsuarios.Refresh();
            }
        }

        private void _ConfigurarFormulario()
        {
            // Configurar el título del formulario
            this.Text = "Administrador Servicios cloud";

            // Configurar el tamaño y posición del formulario
            this.Size = new System.Drawing.Size(700, 500);
            // These values replace the designer's ClientSize, so the dialog opens at a 700 x 500
            // outer size, centred on its parent.
            this.StartPosition = FormStartPosition.CenterParent;

            // Configurar el grid
            _ConfigurarGrid();

            // Cargar los usuarios
            _CargarUsuarios();
        }

        private void _ConfigurarGrid()
        {
            // Configurar el grid para selección de usuario único
            ewgridUsuarios.AllowUserToAddRows = false;
            ewgridUsuarios.AllowUserToDeleteRows = false;
            ewgridUsuarios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ewgridUsuarios.MultiSelect = false;
            // Users are not meant to edit cells; the Seleccion ticks are changed in code by
            // EwgridUsuarios_CellContentClick, which assigns Value directly.
            ewgridUsuarios.ReadOnly = true;
            ewgridUsuarios.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridUsuarios.RowHeadersVisible = false;

            // Añadir columna de selección
            var checkColumn = new DataGridViewCheckBoxColumn()
            {
                Name = "Seleccion",
                HeaderText = "",
                Width = 40,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
            };
            // Added before the DataSource is bound. Having no DataPropertyName, its tick values
            // exist only in the grid rows and are never written to the table.
            ewgridUsuarios.Columns.Add(checkColumn);

            // Bound to usuario_completo, the "name - email" text built in _CargarUsuarios, and
            // fills whatever width remains.
            var columnaUsuario = new DataGridViewTextBoxColumn()
            {
                Name = "Usuario",
                HeaderText = "Usuario",
                DataPropertyName = "usuario_completo",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill

            };

            // Añadir columna de usuario
            ewgridUsuarios.Columns.Add(columnaUsuario);

            // Columna oculta para almacenar el código del usuario
            var columnaCodigo = new DataGridViewTextBoxColumn()
            {
                Name = "Codigo",
                HeaderText = "Codigo",
                DataPropertyName = "codigo",
                Visible = false,
            };
            // The hidden code is what _SeleccionarUsuario matches against and what is passed to
            // the administrator change.
            ewgridUsuarios.Columns.Add(columnaCodigo);

            // Agregar evento para manejar el clic en los checkboxes
            ewgridUsuarios.CellContentClick += EwgridUsuarios_CellContentClick;
        }

        private void _CargarUsuarios()
        {
            try
            {
                // Obtener usuarios con cuentas de Sage
                var usuarios = _usuarioDA.GetUsuariosConCuentaSage();

                // A null table and an empty table are handled alike: both clear
                // _hayUsuariosDisponibles and show an information message.
                if (usuarios != null && usuarios.Rows.Count > 0)
                {
                    // Crear una nueva tabla con el formato "usuario - email"
                    var dtFormateada = new DataTable();
                    dtFormateada.Columns.Add("usuario_completo", typeof(string));
                    dtFormateada.Columns.Add("codigo", typeof(string));
                    dtFormateada.Columns.Add("nombre", typeof(string));
                    dtFormateada.Columns.Add("email", typeof(string));


                    // Each source row is copied into the four-column table. For name "abc" and
                    // email "e@f" the visible text becomes "abc - e@f"; Convert.ToString turns
                    // DBNull into an empty string, so a missing email gives "abc - ".
                    foreach (DataRow row in usuarios.Rows)
                    {
                        var codigo = Convert.ToString(row["codigo"]).Trim();
                        var nombreUsuario = Convert.ToString(row["nombre"]).Trim();
                        string email = Convert.ToString(row["email"]).Trim();
                        string usuarioFormateado = nombreUsuario + " - " + email;

                        var newRow = dtFormateada.NewRow();
                        newRow["usuario_completo"] = usuarioFormateado;
                        newRow["codigo"] = codigo;
                        newRow["nombre"] = nombreUsuario;
                        newRow["email"] = email;

                        dtFormateada.Rows.Add(newRow);
                    }

                    // Asignar el DataTable formateado al DataSource
                    ewgridUsuarios.DataSource = dtFormateada;
                    
                    // Binding can auto-generate grid columns for table fields that no declared
                    // column maps. nombre and email are hidden if they appear, while
                    // _ValidarSeleccion still reads their cells by name.
                    if (ewgridUsuarios.Columns["nombre"] != null)
                        ewgridUsuarios.Columns["nombre"].Visible = false;
                    if (ewgridUsuarios.Columns["email"] != null)
                        ewgridUsuarios.Columns["email"].Visible = false;
                    // Seleccionar el primer usuario por defecto si hay usuarios
                    if (ewgridUsuarios.Rows.Count > 0)
                    {
                        // Pre-ticks the first row so that a plain accept picks it; SetDefaultUser
                        // can move the tick later.
                        ewgridUsuarios.Rows[0].Cells["Seleccion"].Value = true;
                    }
                }
                else
                {
                    // Si no hay usuarios con cuenta Sage, el formulario se cerrará al cargarse
                    _hayUsuariosDisponibles = false;
                    FUNCTIONS._MessageBox(
                        "No se encontraron usuarios con cuenta Sage.",
                        "Administrador Servicios cloud",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the query or the table building is reported by its message
                // and leads to the same early close as an empty list.
                _hayUsuariosDisponibles = false;
                FUNCTIONS._MessageBox(
                    "Error al cargar usuarios: " + ex.Message,
                    "Administrador Servicios cloud",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void EwgridUsuarios_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Si se hace clic en la celda de selección, asegurar selección única
            if (e.RowIndex >= 0 && e.ColumnIndex == ewgridUsuarios.Columns["Seleccion"].Index)
            {
                // Deseleccionar todos los demás usuarios
                foreach (DataGridViewRow row in ewgridUsuarios.Rows)
                {
                    row.Cells["Seleccion"].Value = false;
                }

                // Seleccionar el usuario actual
                ewgridUsuarios.Rows[e.RowIndex].Cells["Seleccion"].Value = true;
            }
        }

        private bool _ValidarSeleccion()
        {
            // Buscar el usuario seleccionado
            foreach (DataGridViewRow row in ewgridUsuarios.Rows)
            {
                // Convert.ToBoolean treats a null cell value as false, so rows never ticked are
                // skipped. The first ticked row fills all four selection fields.
                if (Convert.ToBoolean(row.Cells["Seleccion"].Value))
                {
                    UsuarioSeleccionado = Convert.ToString(row.Cells["Usuario"].Value);
                    CodigoUsuarioSeleccionado = Convert.ToString(row.Cells["Codigo"].Value);
                    nombreUsuarioSeleccionado = Convert.ToString(row.Cells["nombre"].Value);
                    emailUsuarioseleccionado = Convert.ToString(row.Cells["email"].Value);
                    return true;
                }
            }

            // Reached when no row is ticked, for example when the grid is empty.
            FUNCTIONS._MessageBox(
                "Debe seleccionar un usuario para continuar.",
                "Administrador Servicios cloud",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

            return false;
        }

        #endregion Métodos privados

        #region Eventos

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!_hayUsuariosDisponibles)
            {
                // Closing during load ends the dialog before it appears; the user has already seen
                // the message from _CargarUsuarios.
                Close();
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_ValidarSeleccion())
            {
                // The change is requested by user code. A false return shows an error and keeps
                // the dialog open, so the user can retry or cancel.
                if (_sxpUsuarioBU.CambiarAdministradorServiciosCloud(CodigoUsuarioSeleccionado))
                {
                    if (AvisoUsuarioSeleccionado)
                    {
                        FUNCTIONS._MessageBox(
                        "Has seleccionado que el usuario administrador sea " + nombreUsuarioSeleccionado.TrimEnd() + " - " + emailUsuarioseleccionado.TrimEnd() + "." + Environment.NewLine + Environment.NewLine +
                        "Recuerda que sólamente este usuario podrá configurar servicios cloud de Sage.",
                        "Cambio de administrador",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    }
                    
                   
                    // OK is set only after a successful change, so callers can treat
                    // DialogResult.OK as confirmation that the administrator changed.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    FUNCTIONS._MessageBox(
                    "No se ha podido cambiar el administrador de servicios cloud. Por favor, inténtelo de nuevo.",
                    "Cambio de administrador",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    
                     // Resetting to None keeps the modal dialog open after the failed change.
                     DialogResult = DialogResult.None;
                }
                    
            }
            else
            {
                // The same reset applies when nothing is ticked, after the warning from
                // _ValidarSeleccion.
                DialogResult = DialogResult.None; // Evitar que el diálogo se cierre si no hay selección
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancel tells the caller nothing changed; the public result properties may still be
            // null at this point.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion Eventos
    }
}
