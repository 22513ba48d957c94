/*
 * Lets the user choose which Sage 50 user of the company in `_empresa` becomes the data owner for
 * Sage cloud services. On load, users with access are read through `_sxpUsuarioDA`, the active
 * user is removed, and the rest are shown in a grid whose checkbox column allows a single mark.
 * Accept copies the marked row into the public properties and awaits
 * `_sxpUsuarioBU.CambiarPropietarioDatosServiciosCloud`. The dialog closes with OK only when that
 * call returns true. The access button opens a second dialog and then reloads the list.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario.DataAccess;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Negocio;
using System;
using System.Data;
using System.Windows.Forms;

namespace CallaBex.S50.TalteTix.Visual
{
    public partial class frmSelectGestorDatos : FormDialog
    {
        /// <summary>
        /// The data-access and business objects are shared with the `frmSelectUserGestorDatos`
        /// dialog opened from the access button.
        /// </summary>
        private IUsuarioDA _usuarioDA;
        private ISXPUsuarioDA _sxpUsuarioDA;
        private ISXPUsuarioBU _sxpUsuarioBU;
        private string _empresa;

        /// <summary>
        /// These three properties are filled only by `_ValidarSeleccion`, so a caller can read them
        /// once the dialog returns OK.
        /// </summary>
        public string CodigoUsuarioSeleccionado { get; private set; }
        public string EmailUsuarioSeleccionado { get; private set; }
        public string NombreUsuarioSeleccionado { get; private set; }
        public frmSelectGestorDatos(string empresa)
        {
            // `InitializeComponent` must run before `_ConfigurarFormulario`, because it creates
            // the grid and button that the configuration touches.
            InitializeComponent();
            _usuarioDA = new UsuarioDA();
            _sxpUsuarioDA = new SXPUsuarioDA();
            _sxpUsuarioBU = new SXPUsuarioBU();
            _empresa = empresa;
            _ConfigurarFormulario();
        }

        /// <summary>
        /// This overload rejects null dependencies with `ArgumentNullException`, but `empresa`
        /// itself is not checked.
        /// </summary>
        public frmSelectGestorDatos(string empresa, IUsuarioDA usuarioDA, ISXPUsuarioDA sxpUsuarioDA, ISXPUsuarioBU sxpUsuarioBU)
        {
            InitializeComponent();
            _empresa = empresa;
            _usuarioDA = usuarioDA ?? throw new ArgumentNullException(nameof(usuarioDA));
            _sxpUsuarioDA = sxpUsuarioDA ?? throw new ArgumentNullException(nameof(sxpUsuarioDA));
            _sxpUsuarioBU = sxpUsuarioBU ?? throw new ArgumentNullException(nameof(sxpUsuarioBU));
            _ConfigurarFormulario();
        }

        protected override void FormBase_Load(object sender, EventArgs e)
        {
            base.FormBase_Load(sender, e);
            // Users are loaded after the base load runs, not in the constructor. If none are
            // found, the form closes during this event.
            _CargarUsuarios();
        }



        private void _ConfigurarFormulario()
        {
            _ConfigurarGrid();
            // Button visibility is decided once at construction and again after the access dialog
            // closes.
            _ActualizarVisibilidadBtAccesoUsuarios();
            btAccesoUsuarios.Click += btAccesoUsuarios_Click;
        }

        private void _ConfigurarGrid()
        {
            ewgridUsuarios.AllowUserToAddRows = false;
            ewgridUsuarios.AllowUserToDeleteRows = false;
            ewgridUsuarios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ewgridUsuarios.MultiSelect = false;
            ewgridUsuarios.ReadOnly = true;

            ewgridUsuarios.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // The checkbox column has no `DataPropertyName`, so it stays unbound and its values
            // live only in the grid rows. The click handler sets them in code.
            var colCheck = new DataGridViewCheckBoxColumn
            {
                Name = "Seleccion",
                HeaderText = "",
                Width = 40,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,

            };
            ewgridUsuarios.Columns.Add(colCheck);

            var ColUsuario = new DataGridViewTextBoxColumn
            {
                Name = "Usuario",
                HeaderText = "Usuario",
                DataPropertyName = "usuario_completo",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            ewgridUsuarios.Columns.Add(ColUsuario);

            // Codigo, Nombre and Email are hidden. They carry the row's data so that
            // `_ValidarSeleccion` can read it from the grid cells. Their `DataPropertyName` values
            // must match the DataTable columns built in `_CargarUsuarios`.
            var colCodigo = new DataGridViewTextBoxColumn
            {
                Name = "Codigo",
                HeaderText = "Codigo",
                DataPropertyName = "codigo",
                Visible = false // columna auxiliar
            };
            ewgridUsuarios.Columns.Add(colCodigo);

            var colNombre = new DataGridViewTextBoxColumn
            {
                Name = "Nombre",
                HeaderText = "Nombre",
                DataPropertyName = "nombre",
                Visible = false
            };
            ewgridUsuarios.Columns.Add(colNombre);

            var colEmail = new DataGridViewTextBoxColumn
            {
                Name = "Email",
                HeaderText = "Email",
                DataPropertyName = "email",
                Visible = false
            };
            ewgridUsuarios.Columns.Add(colEmail);

            ewgridUsuarios.CellContentClick += EwgridUsuarios_CellContentClick;
        }

        private void _CargarUsuarios()
        {
            try
            {
                // The active user's code is compared without trimming, while each row's code is
                // trimmed. For example, a row with CODIGO "ANA  " matches active "ana" after
                // trimming and case-insensitive comparison, so it is skipped.
                var lcCodigoUsuarioActivo = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

                var lcUsuariosSXP = _sxpUsuarioDA.ObtenerUsuariosConAccesoSXPConDatos(_empresa);

                var lcListaUsuarios = new DataTable();
                lcListaUsuarios.Columns.Add("usuario_completo", typeof(string));
                lcListaUsuarios.Columns.Add("codigo", typeof(string));
                lcListaUsuarios.Columns.Add("nombre", typeof(string));
                lcListaUsuarios.Columns.Add("email", typeof(string));

                // A null or empty result leaves the table empty, which leads to the close path
                // below.
                if (lcUsuariosSXP != null && lcUsuariosSXP.Rows.Count > 0)
                {
                    foreach (DataRow lcRow in lcUsuariosSXP.Rows)
                    {
                        var lcCodigoUsuario = Convert.ToString(lcRow["CODIGO"]).Trim();
                        var lcNombreUsuario = Convert.ToString(lcRow["NOMBRE"]).Trim();
                        var lcEmailUsuario = Convert.ToString(lcRow["EMAIL"]).Trim();

                        if (!lcCodigoUsuario.Equals(lcCodigoUsuarioActivo, StringComparison.OrdinalIgnoreCase))
                        {
                            var lcNuevaFila = lcListaUsuarios.NewRow();
                            // The visible column shows "name - email". Both parts are trimmed
                            // copies of the source row.
                            lcNuevaFila["usuario_completo"] = $"{lcNombreUsuario} - {lcEmailUsuario}";
                            lcNuevaFila["codigo"] = lcCodigoUsuario;
                            lcNuevaFila["nombre"] = lcNombreUsuario;
                            lcNuevaFila["email"] = lcEmailUsuario;
                            lcListaUsuarios.Rows.Add(lcNuevaFila);
                        }
                    }
                }

                // The checkbox values can only be set after binding, because the rows exist only
                // once `DataSource` is assigned.
                ewgridUsuarios.DataSource = lcListaUsuarios;

                if (lcListaUsuarios.Rows.Count > 0)
                {
                    // marcar el primero por defecto
                    ewgridUsuarios.Rows[0].Cells["Seleccion"].Value = true;
                }
                else
                {
                    FUNCTIONS._MessageBox($"No se puede cambiar el usuario Gestor de datos porque no existen otros usuarios en Sage 50.",
                                      "Cambiar propietario de datos de Servicios cloud",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Asterisk,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                    // This runs inside `FormBase_Load`, so the dialog closes with Cancel before
                    // the user can act.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // On an exception the form stays open, and the grid keeps whatever state it had.
                FUNCTIONS._MessageBox($"Error al cargar usuarios: {ex.Message}",
                                      "Cambiar propietario de datos de Servicios cloud",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      null);
            }
        }
        /// <summary>
        /// Evento del grid que desmarca todas las filas y deja marcado únicamente lo que está en la fila actual que son la celda checkbox en fila actual
        /// </summary>
        private void EwgridUsuarios_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is a header click and is ignored. Clearing every mark and then
            // setting the clicked one keeps at most one row checked. Clicking an already-marked
            // row leaves it marked.
            if (e.RowIndex >= 0 && e.ColumnIndex == ewgridUsuarios.Columns["Seleccion"].Index)
            {
                foreach (DataGridViewRow row in ewgridUsuarios.Rows)
                {
                    row.Cells["Seleccion"].Value = false;
                }
                ewgridUsuarios.Rows[e.RowIndex].Cells["Seleccion"].Value = true;
            }
        }

        private bool _ValidarSeleccion()
        {
            // The first checked row wins. `Convert.ToBoolean` on a null cell value returns false,
            // so unmarked rows are skipped.
            foreach (DataGridViewRow row in ewgridUsuarios.Rows)
            {
                if (Convert.ToBoolean(row.Cells["Seleccion"].Value))
                {
                    // `Convert.ToString` on a null cell gives an empty string. This keeps the
                    // later `TrimEnd` calls on these values from failing.
                    CodigoUsuarioSeleccionado = Convert.ToString(row.Cells["Codigo"].Value);
                    EmailUsuarioSeleccionado = Convert.ToString(row.Cells["Email"].Value);
                    NombreUsuarioSeleccionado = Convert.ToString(row.Cells["Nombre"].Value);
                    return true;
                }
            }

            FUNCTIONS._MessageBox($"Debes seleccionar un usuario para poder continuar con el proceso y configurarlo como propietario de datos de Servicios cloud.",
                                      "Cambiar propietario de datos de Servicios cloud",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning,
                                      MessageBoxDefaultButton.Button1,
                                      null);
            return false;
        }

        private void _ActualizarVisibilidadBtAccesoUsuarios()
        {
            try
            {
                // The button is shown only when some users of the company still lack access. If
                // the check fails, the error is logged and the button stays hidden.
                btAccesoUsuarios.Visible = _sxpUsuarioDA.ExistenUsuariosSinAccesoSXPEnEmpresa(_empresa);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                btAccesoUsuarios.Visible = false;
            }
        }
        private void btAccesoUsuarios_Click(object sender, EventArgs e)
        {
            // The second dialog receives the same company and dependency objects. Changes it makes
            // are seen by the reload below.
            using (var frmSelectGestorDatos = new frmSelectUserGestorDatos(_empresa, _usuarioDA, _sxpUsuarioDA, _sxpUsuarioBU))
            {
                frmSelectGestorDatos.ShowDialog(this);
            }

            // The data source is cleared before `Rows.Clear`, because clearing rows of a bound
            // grid is not allowed. The reload can close this form if no selectable users remain.
            ewgridUsuarios.DataSource = null;
            ewgridUsuarios.Rows.Clear();
            _CargarUsuarios();
            _ActualizarVisibilidadBtAccesoUsuarios();
        }

        /// <summary>
        /// The handler is `async void`, so exceptions from the awaited call are caught here. Any
        /// that escaped would not reach the caller.
        /// </summary>
        private async void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!_ValidarSeleccion())
            {
                // Setting `DialogResult` to None keeps the modal dialog open, so the user can pick
                // a row and retry.
                DialogResult = DialogResult.None;
                return;
            }

            var exito = false;

            try
            {
                exito = await _sxpUsuarioBU.CambiarPropietarioDatosServiciosCloud(CodigoUsuarioSeleccionado, EmailUsuarioSeleccionado, _empresa);
            }
            catch (Exception ex)
            {
                // A thrown exception is logged and reported as a warning. A false result further
                // down is reported as an error instead. In both cases the dialog stays open.
                DB.Registrar_Error(ex);
                FUNCTIONS._MessageBox($"Se ha producido una incidencia configurando el usuario propietario de datos de Servicios cloud, vuelve a intentarlo más tarde.",
                                      "Cambiar propietario de datos de Servicios cloud",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                DialogResult = DialogResult.None;
                return;
            }

            if (exito)
            {
                FUNCTIONS._MessageBox($"Se ha configurado como propietario de datos de Servicios cloud al usuario {NombreUsuarioSeleccionado.TrimEnd()} - {EmailUsuarioSeleccionado.TrimEnd()}.",
                                      "Cambiar propietario de datos de Servicios cloud",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Asterisk,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                // OK is set only after the business call returned true. Callers should treat OK as
                // meaning the change was applied.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                FUNCTIONS._MessageBox($"Se ha producido una incidencia configurando el usuario propietario de datos de Servicios cloud, vuelve a intentarlo más tarde.",
                                      "Cambiar propietario de datos de Servicios cloud",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error,
                                      MessageBoxDefaultButton.Button1,
                                      null);
                DialogResult = DialogResult.None;
            }

        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Cancel leaves the selection properties as they were, which is unset unless a failed
            // accept attempt filled them.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
