using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.usuario.DataAccess;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Negocio;
using System;
using System.Data;
using System.Windows.Forms;

namespace CallaBex.S50.TalteTix.Visual
{
    /// <summary>
    /// Formulario para seleccionar el usuario de Sage 50 que será propietario de datos en Gestor de Datos.
    /// 
    /// Este formulario muestra los usuarios de la empresa que no tienen acceso a Servicios cloud
    /// (excluyendo el usuario actual). Permite seleccionar cuál de estos usuarios
    /// se invitará para convertirse en propietario de datos.
    /// 
    /// Características:
    /// - Muestra grid con usuarios disponibles
    /// - Permite seleccionar un usuario mediante checkbox
    /// - Validación de selección antes de continuar
    /// </summary>
    public partial class frmSelectUserGestorDatos : FormDialog
    {
        private readonly IUsuarioDA _usuarioDA;
        private readonly ISXPUsuarioDA _sxpUsuarioDA;
        private readonly ISXPUsuarioBU _sxpUsuarioBU;
        private string _empresa;

        /// <summary>
        /// Código del usuario seleccionado
        /// </summary>
        public string CodigoUsuarioSeleccionado { get; private set; }

        /// <summary>
        /// Email del usuario seleccionado
        /// </summary>
        public string EmailUsuarioSeleccionado { get; private set; }

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        /// <param name="empresa">Código de empresa</param>
        public frmSelectUserGestorDatos(string empresa)
        {
            // InitializeComponent creates ewgridUsuarios, so it must run before
            // _ConfigurarFormulario configures it.
            InitializeComponent();
            _usuarioDA = new UsuarioDA();
            _sxpUsuarioDA = new SXPUsuarioDA();
            _sxpUsuarioBU = new SXPUsuarioBU();
            _empresa = empresa;
            _ConfigurarFormulario();
        }

        /// <summary>
        /// Constructor con inyección de dependencias
        /// </summary>
        public frmSelectUserGestorDatos(
            string empresa,
            IUsuarioDA usuarioDA,
            ISXPUsuarioDA sxpUsuarioDA,
            ISXPUsuarioBU sxpUsuarioBU)
        {
            // Same order as the other constructor: the designer controls must exist before the
            // grid is configured.
            InitializeComponent();
            _empresa = empresa;
            // Each injected dependency must be non-null; empresa is stored as given.
            _usuarioDA = usuarioDA ?? throw new ArgumentNullException(nameof(usuarioDA));
            _sxpUsuarioDA = sxpUsuarioDA ?? throw new ArgumentNullException(nameof(sxpUsuarioDA));
            _sxpUsuarioBU = sxpUsuarioBU ?? throw new ArgumentNullException(nameof(sxpUsuarioBU));
            _ConfigurarFormulario();
        }

        protected override void FormBase_Load(object sender, EventArgs e)
        {
            // The base load runs first so the base form is set up before the grid is filled.
            base.FormBase_Load(sender, e);
            _CargarUsuarios();
        }

        /// <summary>
        /// Configura el formulario
        /// </summary>
        private void _ConfigurarFormulario()
        {
            // Configuración del formulario
            this.Text = "Acceso para usuario propietario de datos de Servicios cloud";

            // Configurar el tamaño y posición del formulario
            this.Size = new System.Drawing.Size(700, 500);
            this.StartPosition = FormStartPosition.CenterParent;

            _ConfigurarGrid();
        }

        /// <summary>
        /// Configura el grid de usuarios
        /// </summary>
        private void _ConfigurarGrid()
        {
            ewgridUsuarios.AllowUserToAddRows = false;
            ewgridUsuarios.AllowUserToDeleteRows = false;
            // Whole-row, single-row selection; the checkbox is the value that actually counts as
            // the choice.
            ewgridUsuarios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ewgridUsuarios.MultiSelect = false;
            ewgridUsuarios.ReadOnly = true;
            ewgridUsuarios.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridUsuarios.RowHeadersVisible = false;

            // Columna de selección (checkbox)
            DataGridViewCheckBoxColumn colSeleccion = new DataGridViewCheckBoxColumn
            {
                Name = "Seleccion",
                HeaderText = "",
                Width = 40,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            };
            // The checkbox column has no DataPropertyName, so it stays unbound. Its ticks live
            // only in the grid rows, not in the DataTable.
            ewgridUsuarios.Columns.Add(colSeleccion);

            // Columna usuario completo (nombre + email)
            DataGridViewTextBoxColumn colUsuario = new DataGridViewTextBoxColumn
            {
                Name = "Usuario",
                HeaderText = "Usuario",
                DataPropertyName = "usuario_completo",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            ewgridUsuarios.Columns.Add(colUsuario);
            DataGridViewTextBoxColumn colNombre = new DataGridViewTextBoxColumn
            {
                Name = "Nombre",
                HeaderText = "Nombre",
                DataPropertyName = "nombre",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            ewgridUsuarios.Columns.Add(colNombre);
            DataGridViewTextBoxColumn colCodigo = new DataGridViewTextBoxColumn
            {
                Name = "Codigo",
                HeaderText = "Codigo",
                DataPropertyName = "codigo",
                Visible = false
            };
            // Hidden, but _ValidarSeleccion reads this cell by the name "Codigo" to get the
            // selected user's code.
            ewgridUsuarios.Columns.Add(colCodigo);

            DataGridViewTextBoxColumn colEmail = new DataGridViewTextBoxColumn
            {
                Name = "Email",
                HeaderText = "Email",
                DataPropertyName = "email",
                Visible = false
            };
            // Hidden, but _ValidarSeleccion reads this cell by the name "Email" for the
            // invitation.
            ewgridUsuarios.Columns.Add(colEmail);
            // Evento para seleccionar mediante checkbox
            ewgridUsuarios.CellContentClick += EwgridUsuarios_CellContentClick;
        }

        /// <summary>
        /// Carga los usuarios en el grid
        /// </summary>
        private void _CargarUsuarios()
        {
            // If loading fails, the error is shown and the dialog stays open with an empty grid.
            // Accept then shows the selection warning.
            try
            {
                // Obtener usuarios sin acceso SXP con datos
                DataTable usuariosDataTable = _sxpUsuarioDA.ObtenerUsuariosSinAccesoSXPConDatos(_empresa);

                // Obtener el usuario actual para filtrarlo
                string codigoUsuarioActual = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));

                // These column names must match the DataPropertyName values set in
                // _ConfigurarGrid, or the grid columns stay empty.
                DataTable dtVinculable = new DataTable();
                dtVinculable.Columns.Add("usuario_completo", typeof(string));
                dtVinculable.Columns.Add("codigo", typeof(string));
                dtVinculable.Columns.Add("nombre", typeof(string));
                dtVinculable.Columns.Add("email", typeof(string));

                if (usuariosDataTable != null && usuariosDataTable.Rows.Count > 0)
                {
                    foreach (DataRow row in usuariosDataTable.Rows)
                    {
                        // Convert.ToString turns DBNull into an empty string, so a user with no
                        // name or email is still listed.
                        string codigoEW = Convert.ToString(row["CODIGO"]).Trim();
                        string nombreCompleto = Convert.ToString(row["NOMBRE"]).Trim();
                        string email = Convert.ToString(row["EMAIL"]).Trim();

                        // Excluir al usuario actual
                        if (!codigoEW.Equals(codigoUsuarioActual, StringComparison.OrdinalIgnoreCase))
                        {
                            // Mostrar sólo nombre + email en el grid; el código se almacena oculto
                            string usuarioCompleto = nombreCompleto + " - " + email;
                            DataRow newRow = dtVinculable.NewRow();
                            newRow["usuario_completo"] = usuarioCompleto;
                            newRow["codigo"] = codigoEW;
                            newRow["nombre"] = nombreCompleto;
                            newRow["email"] = email;
                            dtVinculable.Rows.Add(newRow);
                        }
                    }
                }

                // Mostrar lista de usuarios o dialogo si no hay
                ewgridUsuarios.DataSource = dtVinculable;
                // With no other user to offer, the dialog reports it and closes itself with Cancel
                // during Load. The caller then sees Cancel without the user pressing anything.
                if (dtVinculable.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox( "No se puede cambiar el usuario Gestor de datos porque no existen otros usuarios en Sage 50.",
                        "Acceso para usuario propietario de datos de Servicios cloud", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // Seleccionar el primer usuario por defecto
                ewgridUsuarios.Rows[0].Cells["Seleccion"].Value = true;
            }
            catch (Exception ex)
            {
                FUNCTIONS._MessageBox( $"Error al cargar usuarios: {ex.Message}",
                    "Acceso para usuario propietario de datos de Servicios cloud", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Evento para seleccionar mediante checkbox del grid
        /// </summary>
        private void EwgridUsuarios_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, so header clicks are ignored. Clearing every row
            // before ticking the clicked one keeps at most one box ticked, which is the single
            // choice read back by _ValidarSeleccion.
            if (e.RowIndex >= 0 && e.ColumnIndex == ewgridUsuarios.Columns["Seleccion"].Index)
            {
                // Desmarcar todas las demás filas
                foreach (DataGridViewRow row in ewgridUsuarios.Rows)
                {
                    row.Cells["Seleccion"].Value = false;
                }

                // Marcar la fila clickeada
                ewgridUsuarios.Rows[e.RowIndex].Cells["Seleccion"].Value = true;
            }
        }

        /// <summary>
        /// Valida que se haya seleccionado un usuario
        /// </summary>
        private bool _ValidarSeleccion()
        {
            foreach (DataGridViewRow row in ewgridUsuarios.Rows)
            {
                // Convert.ToBoolean returns false for a null cell value, so rows that were never
                // ticked count as unselected. The first ticked row wins.
                if (Convert.ToBoolean(row.Cells["Seleccion"].Value) == true)
                {
                    // Guardar el código y email del usuario antes de cerrar
                    // IMPORTANTE: El DataTable ya contiene codigo y email
                    CodigoUsuarioSeleccionado = Convert.ToString(row.Cells["Codigo"].Value);
                    EmailUsuarioSeleccionado = Convert.ToString(row.Cells["Email"].Value);
                    return true;
                }
            }

            FUNCTIONS._MessageBox( "Debes seleccionar un usuario para poder continuar con el proceso y configurarlo como propietario de datos de Servicios cloud",
                "Acceso para usuario propietario de datos de Servicios cloud", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// This is an async void event handler, so the awaited invitation call is wrapped in
        /// try/catch. An exception from it would otherwise escape the handler. The form stays open
        /// while the call is pending.
        /// </summary>
        private async void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_ValidarSeleccion())
            {
                // Resetting to None keeps the dialog open so the user can pick a user and press
                // Accept again.
                this.DialogResult = DialogResult.None; // No cerrar
                return;
            }

            bool success = false;
            try
            {
                //  Crear invitación para el usuario seleccionado como gestor
                success = await _sxpUsuarioBU.CrearInvitacionUsuarioGestor(CodigoUsuarioSeleccionado, EmailUsuarioSeleccionado, _empresa);
            }
            catch (Exception ex)
            {
                // The exception is logged before the generic message, since the message does not
                // include its details.
                DB.Registrar_Error(ex);
                FUNCTIONS._MessageBox(
                    "Se ha producido una incidencia al dar acceso al usuario a Servicios cloud para poderlo configurar como propietario de datos, vuelve a intentarlo más tarde.",
                    "Acceso para usuario propietario de datos de servicios cloud",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // On failure the dialog stays open with the selection intact, so the invitation
                // can be retried.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            if (success)
            {
                FUNCTIONS._MessageBox(
                    $"Hemos enviado una invitación a {CodigoUsuarioSeleccionado.TrimEnd()} - {EmailUsuarioSeleccionado.TrimEnd()}.\n\nCuando el usuario acepte la invitación vuelve a pulsar el botón Cambiar propietario de datos para finalizar el cambio.",
                    "Acceso para usuario propietario de datos de Servicios cloud",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // OK tells the caller the invitation was sent. CodigoUsuarioSeleccionado and
                // EmailUsuarioSeleccionado stay readable after Close.
                this.DialogResult = DialogResult.OK; // Cerrar con OK
                this.Close();
            }
            else
            {
                FUNCTIONS._MessageBox(
                    "Se ha producido una incidencia al dar acceso al usuario a Servicios cloud para poderlo configurar como propietario de datos, vuelve a intentarlo más tarde.",
                    "Acceso para usuario propietario de datos de Servicios cloud",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None; // No cerrar
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancel tells the caller no invitation was attempted.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
