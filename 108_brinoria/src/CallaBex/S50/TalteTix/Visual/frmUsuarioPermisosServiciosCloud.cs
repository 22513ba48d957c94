/*
 * Shows a dialog where one user's access to cloud services in one company is granted or revoked
 * through a checkbox grid. The Load handler runs a chain of preconditions and closes with Cancel
 * on the first one that fails. If all pass, it awaits a cloud sync and binds the services table
 * from _sxpUsuarioBU to the grid. DataBindingComplete turns each row's hidden numeric invitation
 * state into an icon and decides whether the resend button appears; unchecking a box blanks that
 * row's icon. Aceptar walks every row and, from checkbox plus state, creates or queues an
 * invitation or removes access, while the resend button re-sends the invitation; both disable all
 * four buttons while awaiting and close with OK only on success.
 */
using brinoria.objetos;
using brinoria.usuario.DataAccess;
using CallaBex.Onboarding.Interfaces;
using CallaBex.S50.TalteTix.Negocio;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.TalteTix.Visual
{
    /// <summary>
    /// Formulario para configurar los permisos de acceso a servicios cloud de un usuario SXP
    /// </summary>
    public class frmUsuarioPermisosServiciosCloud : brinoria.formul.Forms.FormDialog
    {
        #region Variables Privadas

        /// <summary>
        /// User being edited. Only its _Codigo is read, and it goes to the per-user _sxpUsuarioBU
        /// calls and is matched against the codigo column of the tables read in Load.
        /// </summary>
        private brinoria.usuario.Usuario _usuario;
        /// <summary>
        /// Created in the constructor with the concrete SXPUsuarioBU; every load, sync, grant,
        /// removal and resend in this form goes through it.
        /// </summary>
        private CallaBex.S50.TalteTix.Negocio.ISXPUsuarioBU _sxpUsuarioBU;
        /// <summary>
        /// Company and group context. It is passed whole to most _sxpUsuarioBU calls, and its
        /// CodigoEmpresa and CodigoGrupo are read directly for the sync and for the
        /// company-membership check in Load.
        /// </summary>
        private brinoria.usuario.interficies.IAccesoMultigrupo _datosAcceso;
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel panelContenido;
        private brinoria.objetos.ewlabel lblTitulo;
        private brinoria.objetos.ewgrid ewgridServicios;
        private brinoria.objetos.ewbutton btReenviarInvitacion;

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent has to run first because _ConfigurarFormulario and _ConfigurarGrid
        /// touch the grid and button it creates. No data is loaded here; that waits for the Load
        /// event.
        /// </summary>
        public frmUsuarioPermisosServiciosCloud(
            brinoria.usuario.Usuario usuario,
            brinoria.usuario.interficies.IAccesoMultigrupo datosAcceso)
        {
            // Componentes del diseñador
            this.InitializeComponent();

            _usuario = usuario;
            _datosAcceso = datosAcceso;

            // Inicializar BU
            _sxpUsuarioBU = new CallaBex.S50.TalteTix.Negocio.SXPUsuarioBU();

            // Configurar formulario
            this._ConfigurarFormulario();
        }

        #endregion

        #region Inicialización

        /// <summary>
        /// Configura el formulario y el grid
        /// </summary>
        private void _ConfigurarFormulario()
        {
            this.Text = "Accesos a servicios cloud";
            this.StartPosition = FormStartPosition.CenterParent;

            // Outer size, borders included. It is applied after InitializeComponent set ClientSize
            // to 530x332, so this later value is the one that holds.
            this.Size = new Size(546, 371);

            // Starts hidden; DataBindingComplete shows it only once it finds a checked row in the
            // pending or no-grant state.
            this.btReenviarInvitacion.Visible = false;

            _ConfigurarGrid();
        }

        /// <summary>
        /// Configura las columnas del grid
        /// </summary>
        private void _ConfigurarGrid()
        {
            // Configurar el grid
            this.ewgridServicios.AllowUserToAddRows = false;
            // Rows come only from the bound table. With AutoGenerateColumns off, only the four
            // columns added below appear and any other table columns are ignored.
            this.ewgridServicios.AllowUserToDeleteRows = false;
            this.ewgridServicios.AutoGenerateColumns = false;
            this.ewgridServicios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ewgridServicios.MultiSelect = true;
            // Grid-level ReadOnly stays false so the checkbox column can be edited; every other
            // column is locked individually.
            this.ewgridServicios.ReadOnly = false;
            this.ewgridServicios.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgridServicios.RowHeadersVisible = false;

            // Columna de selección (checkbox)
            ewDataGridViewCheckBoxColumn col_Seleccion = new ewDataGridViewCheckBoxColumn
            {
                Name = "Seleccion",
                HeaderText = "",
                DataPropertyName = "Seleccion",
                Width = 40,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            };
            // The Name values Seleccion, EstadoImagen and EstadoInvitacion are the keys the event
            // handlers pass to row.Cells, so renaming a column breaks those lookups.
            // DataPropertyName ties the bound columns to same-named columns of the table.
            this.ewgridServicios.Columns.Add(col_Seleccion);

            // Columna de nombre del servicio
            ewDataGridViewTextBoxColumn col_NombreServicio = new ewDataGridViewTextBoxColumn
            {
                Name = "ServicioNombre",
                HeaderText = "Servicio",
                DataPropertyName = "ServicioNombre",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            this.ewgridServicios.Columns.Add(col_NombreServicio);

            // Columna de invitación aceptada (icono, igual que en alta de usuario)
            ewDataGridViewImageColumn col_InvitacionAceptada = new ewDataGridViewImageColumn
            {
                Name = "EstadoImagen",
                HeaderText = "Invitación aceptada",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Width = 150,
                ImageLayout = DataGridViewImageCellLayout.Normal
            };
            // This column has no DataPropertyName, so binding leaves it empty; its icons are
            // written by EwgridServicios_DataBindingComplete.
            this.ewgridServicios.Columns.Add(col_InvitacionAceptada);

            // Columna de estado de invitación (para lógica, oculta)
            ewDataGridViewTextBoxColumn col_EstadoInvitacion = new ewDataGridViewTextBoxColumn
            {
                Name = "EstadoInvitacion",
                HeaderText = "",
                DataPropertyName = "EstadoInvitacion",
                Visible = false,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Width = 150
            };
            // Hidden column carrying the numeric invitation state from the table. Every state
            // decision in this form reads this value rather than the icon.
            this.ewgridServicios.Columns.Add(col_EstadoInvitacion);

            // Suscribirse al evento de datos cargados para actualizar iconos
            this.ewgridServicios.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.EwgridServicios_DataBindingComplete);
        }

        /// <summary>
        /// Evento que se ejecuta cuando los datos se han cargado en el grid
        /// Actualiza los iconos de estado de invitación
        /// </summary>
        private void EwgridServicios_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Recomputed on every bind: the button shows if at least one row is both checked and
            // in the pending or no-grant state. Example: rows (checked, Activa) and (checked,
            // Pendiente) give true; a single row (unchecked, Pendiente) gives false.
            bool needsReenviarInvitacion = false;

            foreach (DataGridViewRow row in ewgridServicios.Rows)
            {
                // Actualizar el icono de estado de invitación
                if (row.Cells["EstadoInvitacion"].Value != null && row.Cells["EstadoInvitacion"].Value != DBNull.Value)
                {
                    // Rows whose state is null or DBNull skip this block and keep whatever image
                    // the cell already holds. Convert.ToInt32 accepts any numeric column type but
                    // throws on non-numeric text.
                    int estadoInvitacion = Convert.ToInt32(row.Cells["EstadoInvitacion"].Value);
                    switch (estadoInvitacion)
                    {
                        case (int)CallaBex.S50.TalteTix.Negocio.EstadoConcesionServicioWeb.Activa:
                            row.Cells["EstadoImagen"].Value = brinoria.images.Properties.Resources.icon_correcto;
                            row.Cells["EstadoImagen"].ToolTipText = string.Empty;
                            break;
                        case (int)CallaBex.S50.TalteTix.Negocio.EstadoConcesionServicioWeb.Pendiente:
                            row.Cells["EstadoImagen"].Value = brinoria.images.Properties.Resources.aviso_icon;
                            row.Cells["EstadoImagen"].ToolTipText = "Invitación pendiente de aceptar";
                            break;
                        // Any value that is neither Activa nor Pendiente falls here and gets the
                        // blank image, so an unrecognised state looks the same as no grant.
                        case (int)CallaBex.S50.TalteTix.Negocio.EstadoConcesionServicioWeb.SinConcesion:
                        default:
                            row.Cells["EstadoImagen"].Value = brinoria.images.Properties.Resources.blank_32x32;
                            row.Cells["EstadoImagen"].ToolTipText = string.Empty;
                            break;
                    }
                }

                // Verificar si hay servicios seleccionados que necesiten reenvío (pendiente o sin concesión)
                if (row.Cells["Seleccion"].Value != null && row.Cells["Seleccion"].Value != DBNull.Value &&
                    Convert.ToBoolean(row.Cells["Seleccion"].Value))
                {
                    // A missing state reads as 0 here and is then compared against the two states
                    // like any other value.
                    int estadoInvitacion = row.Cells["EstadoInvitacion"].Value != null && row.Cells["EstadoInvitacion"].Value != DBNull.Value
                        ? Convert.ToInt32(row.Cells["EstadoInvitacion"].Value)
                        : 0;

                    if (estadoInvitacion == (int)EstadoConcesionServicioWeb.Pendiente ||
                        estadoInvitacion == (int)EstadoConcesionServicioWeb.SinConcesion)
                    {
                        needsReenviarInvitacion = true;
                    }
                }
            }

            // Mostrar u ocultar el botón reenviar invitación
            this.btReenviarInvitacion.Visible = needsReenviarInvitacion;
        }

        /// <summary>
        /// Carga los servicios cloud con sus permisos
        /// </summary>
        private void _CargarServicios()
        {
            // Errors are shown and swallowed. The grid keeps its previous DataSource, which at
            // Load time means no rows.
            try
            {
                // Table built by _sxpUsuarioBU for this user and context; its Seleccion,
                // ServicioNombre and EstadoInvitacion columns feed the bound grid columns.
                DataTable dt = _sxpUsuarioBU.ObtenerServiciosCloudUsuarioSXP(_usuario._Codigo, _datosAcceso);
                // Assigning the DataSource leads to DataBindingComplete, which fills the icons and
                // sets the resend button's visibility.
                this.ewgridServicios.DataSource = dt;
            }
            catch (Exception ex)
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    "Error al cargar servicios: " + ex.Message,
                    "Accesos a servicios cloud",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    null);
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Evento Click del botón Aceptar
        /// </summary>
        private async void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // All four buttons are disabled before the first await so a second click cannot start
            // another pass over the rows; finally re-enables them on every path.
            btDocAceptar1.Enabled = false;
            btDocCancelar1.Enabled = false;
            btReenviarInvitacion.Enabled = false;
            btSalir1.Enabled = false;

            try
            {
                bool invitacionCreada = false;
                // True when any frame on the current call stack belongs to a type with exactly
                // that name. It is read before the first await, while the stack still holds the
                // synchronous caller chain; after an await the continuation runs without those
                // frames.
                bool calledFromAsistente = new System.Diagnostics.StackTrace().GetFrames()?.Any(
                    f => f.GetMethod()?.DeclaringType?.Name == "AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC"
                ) == true;

                // Each row is decided alone by checkbox and state: checked with no grant creates
                // an invitation, or queues one when calledFromAsistente is true; checked with a
                // grant keeps it; unchecked with an active or pending grant removes access;
                // unchecked with no grant does nothing.
                foreach (DataGridViewRow row in ewgridServicios.Rows)
                {
                    bool isSelected = false;
                    if (row.Cells["Seleccion"].Value != null && row.Cells["Seleccion"].Value != DBNull.Value)
                    {
                        isSelected = Convert.ToBoolean(row.Cells["Seleccion"].Value);
                    }

                    // A null or DBNull state becomes 0 and is then compared like any other value.
                    int estadoInvitacion = 0;
                    if (row.Cells["EstadoInvitacion"].Value != null && row.Cells["EstadoInvitacion"].Value != DBNull.Value)
                    {
                        estadoInvitacion = Convert.ToInt32(row.Cells["EstadoInvitacion"].Value);
                    }

                    if (isSelected)
                    {
                        // Si el servicio está seleccionado y NO existe concesión → Crear invitación
                        if(estadoInvitacion == (int)EstadoConcesionServicioWeb.SinConcesion && !calledFromAsistente)
                        {
                            // The awaited call takes only the user code and the access context,
                            // not anything from the row, so each qualifying row repeats the same
                            // call. A non-blank returned string counts as success and sets
                            // invitacionCreada.
                            if(!string.IsNullOrWhiteSpace(await _sxpUsuarioBU.CrearInvitacionSageConnect(
                                _usuario._Codigo,
                                _datosAcceso)))
                            {
                                invitacionCreada = true;
                            }
                        }
                        else if(estadoInvitacion == (int)EstadoConcesionServicioWeb.SinConcesion && calledFromAsistente)
                        {
                            // Nothing is sent here: the user code and context are added to the
                            // shared SXPInvitacionesPendientes.Instancia instead.
                            CallaBex.S50.TalteTix.Negocio.SXPInvitacionesPendientes.Instancia.Agregar(
                                _usuario._Codigo,
                                _datosAcceso
                            );
                        }

                        // Si el servicio está seleccionado y SÍ existe concesión en estado activa → No hacemos nada, se mantiene
                    }
                    else
                    {
                        // Si el servicio está deseleccionado y SÍ existe concesión en estado activa o pendiente → Eliminar concesión (baja)
                        if (estadoInvitacion == (int)EstadoConcesionServicioWeb.Activa ||
                            estadoInvitacion == (int)EstadoConcesionServicioWeb.Pendiente)
                        {
                            // Also keyed only by user and context; a pending grant is removed the
                            // same way as an active one.
                            await _sxpUsuarioBU.EliminarAccesoSageConnect(
                                _usuario._Codigo,
                                _datosAcceso);
                        }
                        // Si el servicio está deseleccionado y NO existe concesión → No hacemos nada
                    }
                }

                // Shown once after the loop however many invitations were created, and not shown
                // when rows were only queued.
                if (invitacionCreada)
                {
                    brinoria.functions.FUNCTIONS._MessageBox(
                        "Para que el usuario pueda disfrutar de las funcionalidades de Automatizar cobros debe aceptar la invitación que se ha enviado al email configurado como Cuenta Sage del usuario." +
                        System.Environment.NewLine + System.Environment.NewLine +
                        "Es importante que se acepte la invitación a la mayor brevedad posible para poder completar el proceso satisfactoriamente.",
                        "Acceso a Servicios Cloud",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                }

                // Reached only if no call threw. Rows handled before an exception keep their
                // effect, and the catch leaves the dialog open for another try.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    ex.Message,
                    "Acceso a Servicios Cloud",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs after Close as well, so the buttons are re-enabled on a closing form as
                // well as after an error.
                btDocAceptar1.Enabled = true;
                btDocCancelar1.Enabled = true;
                btReenviarInvitacion.Enabled = true;
                btSalir1.Enabled = true;
            }
        }

        /// <summary>
        /// Evento Click del botón Cancelar
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Closes without any service call.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Evento Click del botón Reenviar invitación
        /// </summary>
        private async void btReenviarInvitacion_Click(object sender, EventArgs e)
        {
            // Same disable, await, re-enable pattern as Aceptar. The resend is keyed by user and
            // context only, so it does not depend on which rows are checked.
            btDocAceptar1.Enabled = false;
            btDocCancelar1.Enabled = false;
            btReenviarInvitacion.Enabled = false;
            btSalir1.Enabled = false;

            try
            {
                await _sxpUsuarioBU.ReenviarInvitacionSageConnect(
                    _usuario._Codigo,
                    _datosAcceso);
                brinoria.functions.FUNCTIONS._MessageBox(
                    "La invitación se ha reenviado correctamente.",
                    "Reenviar invitación",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
                // Success closes with OK; on failure the warning is shown and the dialog stays
                // open.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    ex.Message,
                    "Reenviar invitación",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
            finally
            {
                btDocAceptar1.Enabled = true;
                btDocCancelar1.Enabled = true;
                btReenviarInvitacion.Enabled = true;
                btSalir1.Enabled = true;
            }
        }

        /// <summary>
        /// Evento para actualizar la visibilidad de los iconos de estado
        /// </summary>
        private void ewgridServicios_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            // Si es la columna de selección
            if (ewgridServicios.Columns[e.ColumnIndex].Name == "Seleccion")
            {
                // A checkbox click leaves the new value pending in the editing cell; committing it
                // first makes the Value read below reflect the click.
                ewgridServicios.CommitEdit(DataGridViewDataErrorContexts.Commit);

                bool isSelected = false;
                if (ewgridServicios.Rows[e.RowIndex].Cells["Seleccion"].Value != null &&
                    ewgridServicios.Rows[e.RowIndex].Cells["Seleccion"].Value != DBNull.Value)
                {
                    isSelected = Convert.ToBoolean(ewgridServicios.Rows[e.RowIndex].Cells["Seleccion"].Value);
                }

                // Only unchecking reacts: the row's icon is blanked and the resend button is
                // hidden without looking at other rows. Checking a box changes neither until the
                // next bind.
                if(!isSelected)
                {
                    ewgridServicios.Rows[e.RowIndex].Cells["EstadoImagen"].Value = brinoria.images.Properties.Resources.blank_32x32;
                    this.btReenviarInvitacion.Visible = false;
                }
            }
        }

        /// <summary>
        /// Evento del formulario Load
        /// </summary>
        async private void frmUsuarioPermisosServiciosCloud_Load(object sender, EventArgs e)
        {
            // Verificar si hay servicios conectados
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_einvoice")))
            {
                // Reached when the global wl_einvoice value converts to false; the dialog closes
                // before any service call.
                brinoria.functions.FUNCTIONS._MessageBox(
                    "No se puede dar acceso a Servicios cloud porque no tienes contratado ningún servicio cloud." +
                    System.Environment.NewLine + System.Environment.NewLine +
                    "Consulte con tu comercial.",
                    "Accesos a servicios cloud",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);

                // Each failed precondition sets Cancel, closes and returns, so the later checks
                // and the sync never run.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            // Checks run in this order: global flag, company connection, user account link,
            // company access. The first failure ends Load.
            if (!_sxpUsuarioBU.EmpresaConectada(_datosAcceso, brinoria.enumerations.TipoServicioSage.SageConnect))
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    "No se puede dar acceso a Servicios cloud porque no has conectado la empresa con ningún servicio que permita gestionar accesos de usuarios." +
                    System.Environment.NewLine + System.Environment.NewLine +
                    "Conecta tu empresa a servicios desde el mantenimiento de empresas para poder definir permisos.",
                    "Accesos a servicios cloud",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);

                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            else
            {
                // Lists the users without a linked account; a row whose codigo matches this user's
                // code stops the dialog.
                UsuarioDA usuarioDA = new UsuarioDA();
                DataTable dtUsuariosSinCuentaSage = usuarioDA.GetUsuariosSinCuentaSage();
                if (dtUsuariosSinCuentaSage != null && dtUsuariosSinCuentaSage.Rows.Count > 0)
                {
                    foreach (DataRow row in dtUsuariosSinCuentaSage.Rows)
                    {
                        // Both sides are trimmed, so a stored code "U01  " matches user code
                        // "U01"; the comparison stays case-sensitive.
                        if (_usuario._Codigo.Trim() == row["codigo"].ToString().Trim())
                        {
                            brinoria.functions.FUNCTIONS._MessageBox(
                                "No se puede dar acceso a Servicios cloud a un usuario sin Cuenta Sage vinculada." +
                                System.Environment.NewLine + System.Environment.NewLine +
                                "Vincula Cuenta Sage al usuario desde el mantenimiento de usuarios para poder darle acceso a servicios cloud.",
                                "Accesos a servicios cloud",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);

                            this.DialogResult = DialogResult.Cancel;
                            this.Close();
                            return;
                        }
                    }
                }

                // Starts false, so a null access table, or one without this company's code,
                // rejects the user.
                bool isUserInCompany = false;
                DataTable usuarioAccesos = _sxpUsuarioBU.AccesosAEmpresasByUsuario(_usuario._Codigo, _datosAcceso);
                if (usuarioAccesos != null)
                {
                    foreach (DataRow row in usuarioAccesos.Rows)
                    {
                        // Matches by trimmed, case-sensitive equality of the company code against
                        // each row's codigo and stops at the first hit.
                        if (_datosAcceso.CodigoEmpresa.Trim() == row["codigo"].ToString().Trim())
                        {
                            isUserInCompany = true;
                            break;
                        }
                    }
                }

                if (!isUserInCompany)
                {
                    brinoria.functions.FUNCTIONS._MessageBox(
                        "El usuario no tiene acceso a la empresa, por lo que no se pueden definir permisos.",
                        "Accesos a servicios cloud",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);

                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
            }

            // Disabled while the sync is awaited. The grid is still unbound then, and Aceptar over
            // zero rows would close with OK without making any call.
            btDocAceptar1.Enabled = false;
            btDocCancelar1.Enabled = false;
            btReenviarInvitacion.Enabled = false;
            btSalir1.Enabled = false;

            try
            {
                // An exception is reported below and the grid is then loaded with the states
                // currently stored; finally still re-enables the buttons.
                await this._sxpUsuarioBU.SincronizarInformacionUsuariosCloudAsync(true, _datosAcceso.CodigoEmpresa, _datosAcceso.CodigoGrupo);
            }
            catch (Exception ex)
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    ex.Message,
                    "Accesos a servicios cloud",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
            finally
            {
                btDocAceptar1.Enabled = true;
                btDocCancelar1.Enabled = true;
                btReenviarInvitacion.Enabled = true;
                btSalir1.Enabled = true;
            }

            // Cargar los servicios al abrir el formulario
            this._CargarServicios();
        }

        #endregion

        /// <summary>
        /// Disposes the components container when disposing and it exists, then lets the base
        /// dialog release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title and grid inside panelContenido, the resend button at the bottom left,
        /// and the inherited accept, cancel and exit buttons, and wires the Click, CellContentClick
        /// and Load handlers. Each SetChildIndex call brings the listed control to the front in
        /// turn, leaving btDocAceptar1 frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallaBex.S50.TalteTix.Visual.frmUsuarioPermisosServiciosCloud));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelContenido = new brinoria.objetos.ewpanel();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.ewgridServicios = new brinoria.objetos.ewgrid();
            this.btReenviarInvitacion = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridServicios)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = (System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))))); // Verde sage claro
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = (System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))))); // Verde sage oscuro
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(292+86, 282);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Text = "Cancelar";
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btDocAceptar1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = (System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))))); // Verde sage claro
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = (System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))))); // Verde sage oscuro
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(172, 172);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = (System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))))); // Verde sage claro
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = (System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))))); // Verde sage oscuro
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(249, 282);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Text = "Aceptar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // panelContenido
            // 
            this.panelContenido.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelContenido.Controls.Add(this.ewgridServicios);
            this.panelContenido.Controls.Add(this.lblTitulo);
            this.panelContenido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelContenido.Location = new System.Drawing.Point(0, 0);
            this.panelContenido.Name = "panelContenido";
            this.panelContenido.Padding = new System.Windows.Forms.Padding(20);
            this.panelContenido.Size = new System.Drawing.Size(530, 276);
            this.panelContenido.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTitulo.Location = new System.Drawing.Point(30, 30);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(468, 35);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Selecciona a qué servicios tendrá acceso el usuario:";
            // 
            // ewgridServicios
            // 
            this.ewgridServicios._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridServicios._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridServicios._DescripcionOpcional = null;
            this.ewgridServicios._EditMode = false;
            this.ewgridServicios._EsOpcionalConfigUser = false;
            this.ewgridServicios._PermitirConfigUser = false;
            this.ewgridServicios._UsuarioPermiteConfigUser = false;
            this.ewgridServicios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridServicios.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridServicios.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridServicios.EnableHeadersVisualStyles = false;
            this.ewgridServicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridServicios.Location = new System.Drawing.Point(30, 70);
            this.ewgridServicios.Name = "ewgridServicios";
            this.ewgridServicios.RowHeadersVisible = false;
            this.ewgridServicios.Size = new System.Drawing.Size(468, 162);
            this.ewgridServicios.TabIndex = 1;
            this.ewgridServicios.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridServicios_CellContentClick);
            // 
            // btReenviarInvitacion
            // 
            this.btReenviarInvitacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btReenviarInvitacion._PropiedadesDeEstilos._ColorUnderlineEntering = (System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))))); // Verde sage claro
            this.btReenviarInvitacion._PropiedadesDeEstilos._ColorUnderlineSelected = (System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))))); // Verde sage oscuro
            this.btReenviarInvitacion._Tooltip = "";
            this.btReenviarInvitacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btReenviarInvitacion.Location = new System.Drawing.Point(30, 282);
            this.btReenviarInvitacion.Name = "btReenviarInvitacion";
            this.btReenviarInvitacion.Size = new System.Drawing.Size(161, 44);
            this.btReenviarInvitacion.TabIndex = 1;
            this.btReenviarInvitacion.Text = "Reenviar invitación";
            this.btReenviarInvitacion.UseVisualStyleBackColor = true;
            this.btReenviarInvitacion.Click += new System.EventHandler(this.btReenviarInvitacion_Click);
            // 
            // frmUsuarioPermisosServiciosCloud
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 332);
            this.Controls.Add(this.btReenviarInvitacion);
            this.Controls.Add(this.panelContenido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmUsuarioPermisosServiciosCloud";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Accesos a servicios cloud";
            this.Load += new System.EventHandler(this.frmUsuarioPermisosServiciosCloud_Load);
            this.Controls.SetChildIndex(this.panelContenido, 0);
            this.Controls.SetChildIndex(this.btReenviarInvitacion, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridServicios)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
