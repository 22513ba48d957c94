/*
 * Lets the user choose which users with a linked cloud account get cloud-service access in one
 * company, and applies those choices as create, remove and resend calls. On load it disables the
 * dialog buttons and awaits a user sync through the business service. It then binds a DataTable
 * from the data-access layer to a grid whose hidden columns hold each user's pending-invitation,
 * access and invitation-state values. Grid events keep a per-row status image in step with the
 * state and the checkbox. Accept and resend walk the grid rows, make one awaited call per
 * qualifying user in turn, collect per-user errors, report them and close with OK.
 */
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Negocio;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.usuario.DataAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.SageNetwork.Visual.Forms
{
    /// <summary>
    /// Pantalla de gestión de accesos a Sage Connect (servicios en la nube).
    /// Permite seleccionar qué usuarios con Cuenta Sage vinculada tienen acceso
    /// a los servicios en la nube de Sage Connect en la empresa actual.
    /// </summary>
    public partial class frmAccesosUsuariosSageConnect : FormDialog
    {
        #region Variables privadas

        /// <summary>
        /// Business service used for the sync and for the create, remove and resend calls. It is
        /// set once in the constructor and used from Load and the button handlers.
        /// </summary>
        private ISXPUsuarioBU _sxpUsuarioBU;
        /// <summary>
        /// Data-access source of the user table that _CargarUsuarios binds to the grid.
        /// </summary>
        private ISXPUsuarioDA _sxpUsuarioDA;
        /// <summary>
        /// Supplies each user's default access object. Every handler overwrites its CodigoEmpresa
        /// with _codigoEmpresa before passing it to the business service.
        /// </summary>
        private IUsuarioDA _usuarioDA;
        /// <summary>
        /// Company code passed to the sync, the user load and every invitation call. Nothing
        /// changes it after construction.
        /// </summary>
        private string _codigoEmpresa;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor que acepta únicamente el código de empresa.
        /// </summary>
        public frmAccesosUsuariosSageConnect(string codigoEmpresa)
            : this(codigoEmpresa,
                   new SXPUsuarioBU(),
                   new SXPUsuarioDA(),
                   new UsuarioDA())
        {
        }

        /// <summary>
        /// Constructor completo con inyección de dependencias.
        /// </summary>
        public frmAccesosUsuariosSageConnect(string codigoEmpresa,
                                              ISXPUsuarioBU sxpUsuarioBU,
                                              ISXPUsuarioDA sxpUsuarioDA,
                                              IUsuarioDA usuarioDA)
        {
            // InitializeComponent must run first because it creates ewgridUsuarios, which
            // _ConfigurarFormulario then fills with columns and event handlers.
            InitializeComponent();
            _codigoEmpresa = codigoEmpresa;
            _sxpUsuarioBU = sxpUsuarioBU;
            _sxpUsuarioDA = sxpUsuarioDA;
            _usuarioDA = usuarioDA;
            _ConfigurarFormulario();
        }

        #endregion

        #region Configuración

        /// <summary>
        /// Configura las propiedades y eventos de los controles del formulario.
        /// </summary>
        private void _ConfigurarFormulario()
        {
            _ConfigurarGrid();
        }

        /// <summary>
        /// Configura el grid de usuarios: columnas, propiedades de visualización y eventos.
        /// </summary>
        private void _ConfigurarGrid()
        {
            ewgridUsuarios.AllowUserToAddRows = false;
            ewgridUsuarios.AllowUserToDeleteRows = false;
            // With AutoGenerateColumns off, only the columns added below are shown. Table columns
            // are matched to them by DataPropertyName, and any other table columns are not
            // displayed.
            ewgridUsuarios.AutoGenerateColumns = false;
            ewgridUsuarios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ewgridUsuarios.MultiSelect = true;
            // The grid stays editable so the checkbox can be toggled. Every other column sets
            // ReadOnly itself.
            ewgridUsuarios.ReadOnly = false;
            ewgridUsuarios.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridUsuarios.RowHeadersVisible = false;

            // Columna checkbox de selección
            ewDataGridViewCheckBoxColumn columnaSeleccion = new ewDataGridViewCheckBoxColumn
            {
                Name = "Seleccion",
                HeaderText = "",
                DataPropertyName = "Seleccion",
                Width = 40,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            };
            // Null or DBNull in this column is treated as unchecked by the image update, by Accept
            // and by resend alike.
            ewgridUsuarios.Columns.Add(columnaSeleccion);

            // Columna usuario
            ewDataGridViewTextBoxColumn columnaUsuario = new ewDataGridViewTextBoxColumn
            {
                Name = "Usuario",
                HeaderText = "Usuario",
                DataPropertyName = "Usuario",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FillWeight = 30
            };
            // Usuario and Email split the width left after the two fixed-width columns in a 30:50
            // ratio. Email therefore gets 5/8 of that space.
            ewgridUsuarios.Columns.Add(columnaUsuario);

            // Columna email Cuenta Sage
            ewDataGridViewTextBoxColumn columnaEmail = new ewDataGridViewTextBoxColumn
            {
                Name = "Email",
                HeaderText = "Cuenta Sage",
                DataPropertyName = "Email",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FillWeight = 50
            };
            ewgridUsuarios.Columns.Add(columnaEmail);

            // Columnas de datos ocultas (para detectar cambios y saber si hay invitación pendiente)
            ewDataGridViewTextBoxColumn columnaInvPend = new ewDataGridViewTextBoxColumn
            {
                Name = "INV_PEND",
                HeaderText = "",
                DataPropertyName = "INV_PEND",
                Visible = false,
                ReadOnly = true
            };
            // INV_PEND and ACCESO are hidden, read-only copies of the loaded values.
            // btDocAceptar1_Click compares the checkbox with them to decide between creating
            // access, removing it, or doing nothing.
            ewgridUsuarios.Columns.Add(columnaInvPend);

            ewDataGridViewTextBoxColumn columnaAcceso = new ewDataGridViewTextBoxColumn
            {
                Name = "ACCESO",
                HeaderText = "",
                DataPropertyName = "ACCESO",
                Visible = false,
                ReadOnly = true
            };
            ewgridUsuarios.Columns.Add(columnaAcceso);

            // Columna estado — imagen (invitación aceptada / pendiente)
            ewDataGridViewImageColumn columnaEstadoImagen = new ewDataGridViewImageColumn
            {
                Name = "EstadoImagen",
                HeaderText = "Invitación aceptada",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Width = 150,
                ImageLayout = DataGridViewImageCellLayout.Normal
            };
            // This column has no DataPropertyName, so it is unbound and only
            // ActualizarImagenEstadoFila fills it.
            ewgridUsuarios.Columns.Add(columnaEstadoImagen);

            // Columna estado — valor numérico (0/1/2) para lógica interna
            ewDataGridViewTextBoxColumn columnaEstadoInivtacion = new ewDataGridViewTextBoxColumn
            {
                Name = "EstadoInvitacion",
                HeaderText = "",
                DataPropertyName = "EstadoInvitacion",
                Visible = false,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Width = 150
            };
            // Holds the numeric state that the image, the resend-button check and the resend
            // handler read. 1 means accepted, 2 means pending, and any other value is treated as
            // no invitation.
            ewgridUsuarios.Columns.Add(columnaEstadoInivtacion);

            // Eventos del grid
            ewgridUsuarios.DataBindingComplete += EwgridUsuarios_DataBindingComplete;
            // Committing the dirty checkbox raises CellValueChanged at once, which redraws that
            // row's image. DataBindingComplete covers all rows after a new DataSource is set.
            ewgridUsuarios.CurrentCellDirtyStateChanged += EwgridUsuarios_CurrentCellDirtyStateChanged;
            ewgridUsuarios.CellValueChanged += EwgridUsuarios_CellValueChanged;
        }

        #endregion

        #region Eventos del grid

        /// <summary>
        /// Tras vincular los datos, establece la imagen de cada fila según su estado.
        /// </summary>
        private void EwgridUsuarios_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Raised after _CargarUsuarios sets DataSource, so every row's image reflects the
            // freshly bound state and checkbox values.
            ActualizarImagenesEstado();
        }

        /// <summary>
        /// Recorre todas las filas y actualiza la imagen de la columna EstadoImagen.
        /// Si el checkbox está marcado muestra el icono de check (verde/aviso); si está desmarcado, imagen vacía.
        /// </summary>
        private void ActualizarImagenesEstado()
        {
            // AllowUserToAddRows is false, so the row list has no blank new-row placeholder and
            // every row is a bound user.
            foreach (DataGridViewRow row in ewgridUsuarios.Rows)
            {
                ActualizarImagenEstadoFila(row);
            }
        }

        /// <summary>
        /// Actualiza la imagen de la columna EstadoImagen en una fila concreta.
        /// </summary>
        private void ActualizarImagenEstadoFila(DataGridViewRow row)
        {
            // A row with no state value is left untouched and keeps whatever image its cell
            // already has.
            if (row.Cells["EstadoInvitacion"].Value == null ||
                row.Cells["EstadoInvitacion"].Value == DBNull.Value)
            {
                return;
            }

            int estado = Convert.ToInt32(row.Cells["EstadoInvitacion"].Value);
            bool marcado = row.Cells["Seleccion"].Value != null
                           && row.Cells["Seleccion"].Value != DBNull.Value
                           && Convert.ToBoolean(row.Cells["Seleccion"].Value);

            // Example: state 2 with the box ticked shows the warning icon and a pending tooltip.
            // Unticking that row shows the blank image with no tooltip. A state other than 1 or 2,
            // such as 0, shows blank whatever the checkbox holds.
            switch (estado)
            {
                case 1: // Invitación aceptada
                    row.Cells["EstadoImagen"].Value = marcado
                        ? brinoria.images.Properties.Resources.icon_correcto
                        : brinoria.images.Properties.Resources.blank_32x32;
                    row.Cells["EstadoImagen"].ToolTipText = string.Empty;
                    break;
                case 2: // Invitación pendiente de aceptar
                    row.Cells["EstadoImagen"].Value = marcado
                        ? brinoria.images.Properties.Resources.aviso_icon
                        : brinoria.images.Properties.Resources.blank_32x32;
                    row.Cells["EstadoImagen"].ToolTipText = marcado ? "Invitación pendiente de aceptar" : string.Empty;
                    break;
                default: // Sin invitación pendiente ni aceptada
                    row.Cells["EstadoImagen"].Value = brinoria.images.Properties.Resources.blank_32x32;
                    row.Cells["EstadoImagen"].ToolTipText = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Confirma el cambio de valor del checkbox en modo celda activa (sin esperar a que pierda el foco).
        /// </summary>
        private void EwgridUsuarios_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox toggle only marks the cell dirty. Committing here raises CellValueChanged
            // immediately rather than when the cell loses focus, so the image follows each click.
            // Only the Seleccion column is committed early.
            if (ewgridUsuarios.IsCurrentCellDirty
                && ewgridUsuarios.CurrentCell.OwningColumn.Name == "Seleccion")
            {
                ewgridUsuarios.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Actualiza la imagen de estado de la fila cuando cambia el valor del checkbox.
        /// </summary>
        private void EwgridUsuarios_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the header row. Changes in other columns don't affect the
            // image.
            if (e.RowIndex < 0
                || ewgridUsuarios.Columns[e.ColumnIndex].Name != "Seleccion")
            {
                return;
            }

            ActualizarImagenEstadoFila(ewgridUsuarios.Rows[e.RowIndex]);
        }

        #endregion

        #region Carga de datos

        /// <summary>
        /// Carga la lista de usuarios con Cuenta Sage vinculada y el estado de invitación (INV_PEND / ACCESO).
        /// </summary>
        private void _CargarUsuarios()
        {
            try
            {
                // The grid's bound columns and _ActualizarEstadoBotonReenviar read Usuario, Email,
                // Seleccion, INV_PEND, ACCESO and EstadoInvitacion from this table.
                DataTable dtUsuarios = _sxpUsuarioDA.ObtenerUsuariosConCuentaSageYAccesoEmpresa(_codigoEmpresa, brinoria.enumerations.TipoServicioSage.SageConnect);

                // With no rows the grid stays unbound and the resend button stays disabled from
                // Load. Accept then loops over nothing and just closes with OK.
                if (dtUsuarios == null || dtUsuarios.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox(
                        "No hay usuarios con Cuenta Sage vinculada que tengan acceso a esta empresa.",
                        "Accesos de usuarios a Servicios cloud",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }

                // Setting DataSource raises DataBindingComplete, which paints the status image of
                // every row.
                ewgridUsuarios.DataSource = dtUsuarios;

                _ActualizarEstadoBotonReenviar(dtUsuarios);
            }
            catch (Exception ex)
            {
                // Errors here are reported and not rethrown, so Load continues to its finally
                // block. If the table lacks EstadoInvitacion, the button check throws after
                // binding and ends up here.
                FUNCTIONS._MessageBox(
                    "Error al cargar usuarios: " + ex.Message,
                    "Accesos de usuarios a Servicios cloud",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Habilita el botón "Reenviar invitación" si al menos un usuario tiene la invitación pendiente de aceptar.
        /// </summary>
        private void _ActualizarEstadoBotonReenviar(DataTable dtUsuarios)
        {
            bool hayExpirada = false;
            foreach (DataRow row in dtUsuarios.Rows)
            {
                int estado = row["EstadoInvitacion"] != null && row["EstadoInvitacion"] != DBNull.Value
                    ? Convert.ToInt32(row["EstadoInvitacion"])
                    : 0;
                // The first row in state 2 is enough. Example: states 1, 0, 2 enable the button at
                // the third row and stop there. Null or DBNull counts as 0.
                if (estado == 2)
                {
                    hayExpirada = true;
                    break;
                }
            }
            // This is the only place the resend button is turned back on after Load disables it.
            btReenviarInvitacion.Enabled = hayExpirada;
        }

        #endregion

        #region Eventos del formulario

        /// <summary>
        /// Al cargar el formulario: deshabilita todos los botones hasta 
        /// que la inicialización (sincronización + carga de datos) termine.
        /// </summary>
        private async void frmAccesosUsuariosSageConnect_Load(object sender, EventArgs e)
        {
            // This is an async void handler, so every exception must be caught here; no caller can
            // observe it.
            try
            {
                lblTitulo.Text = "Selecciona qué usuarios quieres que puedan utilizar Automatizar cobros:";

                // Desactivar botones durante la inicialización
                btDocAceptar1.Enabled = false;
                btDocCancelar1.Enabled = false;
                // The resend button is disabled here but not re-enabled in finally. Only
                // _ActualizarEstadoBotonReenviar can turn it back on.
                btReenviarInvitacion.Enabled = false;
                btSalir1.Enabled = false;

                // The sync must finish before the load so the grid shows refreshed state. After
                // the await, execution resumes on the UI thread, where the grid may be touched.
                await _sxpUsuarioBU.SincronizarInformacionUsuariosCloudAsync(true, _codigoEmpresa, FUNCTIONS._Grupo_Actual());

                _CargarUsuarios();
            }
            catch (Exception ex)
            {
                // If the sync fails, the grid is never loaded and the resend button stays
                // disabled.
                FUNCTIONS._MessageBox("Error al inicializar el formulario: " + ex.Message,
                    "Accesos de usuarios a Servicios cloud",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Reactivar botones
                btDocAceptar1.Enabled = true;
                // The finally block runs even after errors, so the dialog can still be closed or
                // cancelled.
                btDocCancelar1.Enabled = true;
                btSalir1.Enabled = true;
            }
        }

        /// <summary>
        /// Crea o elimina invitaciones/accesos según los checkboxes.
        /// </summary>
        private async void btDocAceptar1_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> usuariosConInvitacionCreada = new List<string>();
                List<string> usuariosConError = new List<string>();

                foreach (DataGridViewRow row in ewgridUsuarios.Rows)
                {
                    string codigoUsuario = Convert.ToString(row.Cells["Usuario"].Value);
                    bool seleccionado = row.Cells["Seleccion"].Value != null
                        && row.Cells["Seleccion"].Value != DBNull.Value
                        && Convert.ToBoolean(row.Cells["Seleccion"].Value);
                    bool invPendiente = row.Cells["INV_PEND"].Value != null
                        && row.Cells["INV_PEND"].Value != DBNull.Value
                        && Convert.ToBoolean(row.Cells["INV_PEND"].Value);
                    bool tieneAcceso = row.Cells["ACCESO"].Value != null
                        && row.Cells["ACCESO"].Value != DBNull.Value
                        && Convert.ToBoolean(row.Cells["ACCESO"].Value);

                    // Per-row rule: checked with neither a pending invitation nor access, create
                    // one; unchecked with either, remove it; any other case, make no call.
                    // Example: ticked with INV_PEND false and ACCESO true makes no call.
                    if (seleccionado)
                    {
                        // Solo invitar si no tiene ni invitación pendiente ni acceso ya confirmado
                        if (!invPendiente && !tieneAcceso)
                        {
                            // The per-user try keeps one failure from stopping the remaining rows.
                            // Its message is collected with the user code for the summary.
                            try
                            {
                                var accesoUsuario = _usuarioDA.GetDatosAccesoPorDefecto(codigoUsuario);
                                accesoUsuario.CodigoEmpresa = _codigoEmpresa;
                                // Calls are awaited one row at a time. An empty or blank response
                                // adds the user to neither list, so that user produces no message.
                                string response = await _sxpUsuarioBU.CrearInvitacionSageConnect(codigoUsuario, accesoUsuario);
                                if (!String.IsNullOrWhiteSpace(response))
                                {
                                    usuariosConInvitacionCreada.Add(codigoUsuario);
                                }
                            }
                            catch (Exception exUsuario)
                            {
                                usuariosConError.Add(codigoUsuario + ": " + exUsuario.Message);
                            }
                        }
                    }
                    else
                    {
                        // Desmarcado y tiene invitación o acceso → quitar
                        if (invPendiente || tieneAcceso)
                        {
                            try
                            {
                                var accesoUsuario = _usuarioDA.GetDatosAccesoPorDefecto(codigoUsuario);
                                accesoUsuario.CodigoEmpresa = _codigoEmpresa;
                                // Successful removals are not tracked; only failures reach the
                                // summary.
                                await _sxpUsuarioBU.EliminarAccesoSageConnect(codigoUsuario, accesoUsuario);
                            }
                            catch (Exception exUsuario)
                            {
                                usuariosConError.Add(codigoUsuario + ": " + exUsuario.Message);
                            }
                        }
                    }
                }

                // The invitation notice appears once, however many users received an invitation.
                if (usuariosConInvitacionCreada.Count > 0)
                {
                    FUNCTIONS._MessageBox(
                        "Para que el usuario pueda disfrutar de las funcionalidades de Sage Connect debe aceptar la invitación que se ha enviado al email configurado como Cuenta Sage del usuario."
                        + System.Environment.NewLine + System.Environment.NewLine +
                        "Es importante que se acepte la invitación a la mayor brevedad posible para poder completar el proceso satisfactoriamente.",
                         "Acceso a Servicios Cloud",
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Information);
                }

                if (usuariosConError.Count > 0)
                {
                    FUNCTIONS._MessageBox(
                        "Se han producido errores al procesar los siguientes usuarios:" +
                        System.Environment.NewLine + System.Environment.NewLine +
                        string.Join(System.Environment.NewLine, usuariosConError),
                        "Acceso a Servicios Cloud",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }

                // The dialog closes with OK even when some users failed; those failures were only
                // reported.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-user try blocks, such as a cell value
                // Convert cannot turn into a boolean. Calls already made for earlier rows are not
                // undone, and the form stays open.
                FUNCTIONS._MessageBox(
                    "Error al procesar accesos: " + ex.Message,
                    "Acceso a Servicios Cloud",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cierra el formulario sin aplicar cambios.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Closes without calling any service, so every checkbox change is discarded.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Reenvía la invitación a todos los usuarios marcados cuyo estado sea 0 o 2.
        /// </summary>
        private async void btReenviarInvitacion_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> usuariosReenviados = new List<string>();
                List<string> usuariosConError = new List<string>();

                foreach (DataGridViewRow row in ewgridUsuarios.Rows)
                {
                    bool marcado = row.Cells["Seleccion"].Value != null
                        && row.Cells["Seleccion"].Value != DBNull.Value
                        && Convert.ToBoolean(row.Cells["Seleccion"].Value);

                    int estado = row.Cells["EstadoInvitacion"].Value != null && row.Cells["EstadoInvitacion"].Value != DBNull.Value
                        ? Convert.ToInt32(row.Cells["EstadoInvitacion"].Value)
                        : 0;

                    // Only checked rows in state 2 or 0 are sent. Accepted (1) rows and unchecked
                    // rows are skipped, so a checked row with no invitation is also passed to
                    // ReenviarInvitacionSageConnect.
                    if (marcado && (estado == 2 || estado == 0))
                    {
                        string codigoUsuario = Convert.ToString(row.Cells["Usuario"].Value);
                        try
                        {
                            var accesoUsuario = _usuarioDA.GetDatosAccesoPorDefecto(codigoUsuario);
                            accesoUsuario.CodigoEmpresa = _codigoEmpresa;

                            await _sxpUsuarioBU.ReenviarInvitacionSageConnect(codigoUsuario, accesoUsuario);

                            // A user counts as resent when the call returns without throwing; no
                            // response value is inspected.
                            usuariosReenviados.Add(codigoUsuario);
                        }
                        catch (Exception exUsuario)
                        {
                            usuariosConError.Add(codigoUsuario + ": " + exUsuario.Message);
                        }
                    }
                }

                if (usuariosReenviados.Count > 0)
                {
                    FUNCTIONS._MessageBox(
                        "La invitación se ha reenviado correctamente a los usuarios seleccionados.",
                        "Reenviar invitación",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }

                if (usuariosConError.Count > 0)
                {
                    FUNCTIONS._MessageBox(
                        "Se han producido errores al reenviar invitaciones a los siguientes usuarios:" +
                        System.Environment.NewLine + System.Environment.NewLine +
                        string.Join(System.Environment.NewLine, usuariosConError),
                        "Reenviar invitación",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }

                // Like Accept, this closes with OK whether or not any user failed.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Reached only for failures outside the per-user try block. Rows already processed
                // keep their resent invitations, and the form stays open.
                FUNCTIONS._MessageBox(
                    "Error al reenviar invitaciones: " + ex.Message,
                    "Reenviar invitación",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
