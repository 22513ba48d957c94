/*
 * Lists configurable reports in a grid and runs the selected ones on a BackgroundWorker, either
 * when the user asks or, when _Init receives parameters, unattended as a scheduled task. OnLoad
 * builds the columns and fills them through _Refresh, which loads rows from the
 * EjecucionInformesConfigurables business object and hides rows by user, status and text filter.
 * _ExecuteThreads copies the visible rows and hands them to the worker, whose DoWork passes them
 * to the business object. The progress and completion events then update the bar and report
 * generated reports and errors by message box or by notification. _keepRunning is shared by the UI
 * and worker paths: it is set when a run starts, cleared when it ends, and it blocks closing the
 * form while set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using gardenix.infconfig.Negocio.Clases;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using CallaBex.S50.Addons;
using brinoria.ewbase;
using brinoria.formul.UserControls;


namespace gardenix.infconfig.Visual.Forms
{
    /// <summary>
    /// Screen that lists configurable reports and runs them; members used here but not declared,
    /// such as _Init, _MessageBox, _Pantalla, _MostrarCrearAccesoDirecto and btSalir1, come from
    /// the base form.
    /// </summary>
    public class frmEjecucionInformesConfigurables : brinoria.formul.Forms.FormSalir
    {
        /// <summary>
        /// Single worker reused for every run; its IsBusy state decides whether the Ejecutar button
        /// starts a run or asks to cancel one.
        /// </summary>
        BackgroundWorker workerThread;
        /// <summary>
        /// True from the start of a run until processing returns, is cancelled or fails.
        /// FormClosing refuses to close while it is set, and the wait loop in OnShown exits once it
        /// is cleared. It is written from both the UI thread and the worker.
        /// </summary>
        private bool _keepRunning = false;
        /// <summary>
        /// Set by _Init when any parameter is passed. It switches messages to notifications, starts
        /// the run from OnShown and closes the form when the run completes.
        /// </summary>
        private bool _Automatico;
        /// <summary>
        /// Company code; it is passed to the business query only in manual mode, and automatic runs
        /// query with an empty company.
        /// </summary>
        private string _lcEmpresa = string.Empty;
        /// <summary>
        /// User group passed to every query in _Refresh.
        /// </summary>
        private string _GrupoUsuario = string.Empty;
        /// <summary>
        /// Read from a global at construction. When true and no debugger is attached,
        /// DesactivarPruevas and ActivarPruevas switch a global flag off for the duration of a run
        /// and back on afterwards.
        /// </summary>
        private bool _lPruevas = false;

        /// <summary>
        /// Business object that loads the rows and processes them; its _InformesGenerados and
        /// _Errors collections are read after each run.
        /// </summary>
        private EjecucionInformesConfigurables _Negocio;

        /// <summary>
        /// Rows bound to the grid. The user's checkbox edits land here, and the table handed to the
        /// worker is built from these rows.
        /// </summary>
        private DataTable _Resultados;
        /// <summary>
        /// Snapshot taken at each database reload, so status filtering reflects stored values.
        /// Because it is a Copy, its rows line up by index with _Resultados.
        /// </summary>
        private DataTable _ResultadosCopia;

        public frmEjecucionInformesConfigurables()
        {
            InitializeComponent();
            // In the designer, the global lookups, the business object and the worker are not
            // created.
            if (!DesignMode)
            {
                _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                _GrupoUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_Grupo"));
                _lPruevas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva"));

                //Cargamos la imagens que llevan los botones "ejecutar" y "crear tarea"
                btEjecutar.Image = brinoria.images.Properties.Resources.general;
                btEjecutar.ImageAlign = ContentAlignment.MiddleLeft;
                btEjecutar.TextAlign = ContentAlignment.MiddleRight;
                btCrearTarea.Image = brinoria.images.Properties.Resources.design_new;
                btCrearTarea.ImageAlign = ContentAlignment.MiddleLeft;
                btCrearTarea.TextAlign = ContentAlignment.MiddleRight;
                // The task button is hidden when the global Azure flag is set; _EnableAll applies
                // the same rule again after each run.
                btCrearTarea.Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Azure_Environment"));

                _MostrarCrearAccesoDirecto = false;
                _Pantalla = "ICLISPRO";
                // Created once per form and kept for every refresh and run.
                _Negocio = new EjecucionInformesConfigurables();
                // The worker and its three event handlers are set up once here, not per run.
                InstantiateWorkerThread();
            }
        }

        private void InstantiateWorkerThread()
        {
            // Placeholder range; _ExecuteThreads sets Maximum to the number of active rows before
            // each run.
            ewPBNotificacion.Maximum = 1;
            ewPBNotificacion.Step = 1;
            ewPBNotificacion.Value = 0;

            workerThread = new BackgroundWorker();
            workerThread.ProgressChanged += new ProgressChangedEventHandler(WorkerThread_ProgressChanged);
            workerThread.DoWork += new DoWorkEventHandler(WorkerThread_DoWork);
            workerThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkerThread_RunWorkerCompleted);
            // ReportProgress throws without WorkerReportsProgress, and CancelAsync throws without
            // WorkerSupportsCancellation, so both flags are required by the code below.
            workerThread.WorkerReportsProgress = true;
            workerThread.WorkerSupportsCancellation = true;
        }

        public override bool _Init(object[] taParams)
        {
            // Any parameter at all, whatever its value, selects automatic mode; an empty array
            // leaves manual mode.
            if (taParams.Count() > 0)
            {
                _Automatico = true;
            }
            return base._Init(taParams);
        }


        /// <summary>
        /// OnLoad.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                // Columns must exist before the first _Refresh, which addresses cells by column
                // name.
                _LoadGrid();
                // Checking this radio button raises estado_CheckedChanged, which performs the
                // first load from the database.
                ewrbActivos.Checked = true;
                txtUsuario1._Codigo_Cambiado += txtUsuario1__Codigo_Cambiado;
                if (Usuario._This._IsSuperUser)
                {
                    DataRow dr = (txtUsuario1._GetComboBox().DataSource as DataTable).NewRow();
                    dr["codigo"] = "";
                    dr["nombre"] = "TODOS";
                    (txtUsuario1._GetComboBox().DataSource as DataTable).Rows.InsertAt(dr, 0);
                    txtUsuario1._Codigo = "";
                }
                else
                {
                    // Other users are fixed to their own code and cannot change it; _EnableAll
                    // keeps the selector disabled for them after a run.
                    txtUsuario1._Codigo = Usuario._This._Codigo;
                    txtUsuario1.Enabled = false;
                }

            }
        }

        /// <summary>
        /// OnShown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Work continues only when the add-on module is active and loaded. Otherwise, or when
            // LICENCIAS._BajaSuscripcion reports true, _PararEjecucion reports the problem and
            // closes the form.
            if (EW_GLOBAL._ModuloActivo(INFCONFIG._NombreAddOn) && AddonsController.Instance.AddonsManager.IsLoaded(INFCONFIG._NombreAddOn))
            {
                if (LICENCIAS._BajaSuscripcion(INFCONFIG._NombreAddOn))
                {
                    _PararEjecucion("El Add-on de \"Informes configurables\" está de baja para esta licencia.");
                    return;
                }
                AcceptButton = null; //no quiero que se pueda ejecutar cuando presiona enter
                // The progress controls stay hidden until a run starts; _DisableAll shows them.
                ewPBNotificacion.Visible = false;
                lblNotificacionTexto.Visible = false;

                if (_Automatico)
                {
                    // Automatic mode starts the run as soon as the form is shown, without any user
                    // action.
                    _ExecuteThreads();

                    // Polls once a second on the UI thread while the worker is busy and not
                    // cancelling, and returns as soon as _keepRunning has been cleared.
                    while (workerThread.IsBusy && !workerThread.CancellationPending)
                    {
                        if (!_keepRunning)
                            return;
                        Thread.Sleep(1000);
                    }
                }

            }
            else
                _PararEjecucion("El Add-on de \"Informes configurables\" no esta activo. Debe activar el Add-on para poder ejecutar la tarea programada de \"Informes configurables\".");

        }

        // Errores.
        /// <summary>
        /// Método que muestra un mensaje de error y para la ejecución de la pantalla
        /// </summary>
        /// <param name="tcError"></param>
        private void _PararEjecucion(string tcError)
        {
            // Controls are disabled first, so nothing can be started while the message is up.
            _DisableAll();
            string lcError = tcError;

            // Unattended runs cannot show a dialog, so the error goes to the current user's
            // notifications instead.
            if (_Automatico)
                Notifica._This._Add("Ejecución de informes configurables", "Add-on de \"Informes configurables\"", lcError, "", "", "", NotificaIconos.error, false, "", false, false, Usuario._This._Codigo, false, "", false);
            else
                _MessageBox(lcError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

            // This is only called from OnShown before any run starts, so _keepRunning is false and
            // FormClosing lets the form close.
            Close();
        }


        /// <summary>
        /// Método que configura el grid que lista los informes configurables
        /// </summary>
        private void _LoadGrid()
        {
            // Columns are defined by hand. Their Name values ('activa', 'usuario', 'correcto',
            // 'exporta', 'fecha_prox', 'ver', 'registro') are the keys used by _Refresh,
            // _ExecuteThreads, _ComprobarRegistros and the click handler.
            ewgridInformes.AutoGenerateColumns = false;
            ewgridInformes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridInformes.RowTemplate.Height = 34;

            // activo
            using (ewDataGridViewCheckBoxColumn activo = new ewDataGridViewCheckBoxColumn())
            {
                // 'activa' is bound and editable, so ticking it changes the bound _Resultados row
                // that is later copied for the worker.
                activo.Name = "activa";
                activo.HeaderText = "Activo";
                activo.ValueType = typeof(bool);
                activo.SortMode = DataGridViewColumnSortMode.NotSortable;
                activo.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                activo.DataPropertyName = "activa";
                activo.ToolTipText = "Indica si el registro está activo";
                ewgridInformes.Columns.Add(activo);
            }

            // usuario
            using (ewDataGridViewTextBoxColumn usuario = new ewDataGridViewTextBoxColumn())
            {
                usuario.Name = "usuario";
                usuario.HeaderText = "Usuario";
                usuario.ReadOnly = true;
                usuario.ValueType = typeof(string);
                usuario.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                usuario.DataPropertyName = "usuario";
                usuario.ToolTipText = "Usuario al que pertenece el informe configurable";
                // Shown only to superusers, but the user filter in _Refresh reads this cell for
                // every row.
                usuario.Visible = Usuario._This._IsSuperUser;
                ewgridInformes.Columns.Add(usuario);
            }

            // pantalla
            using (ewDataGridViewTextBoxColumn nombre_pantalla = new ewDataGridViewTextBoxColumn())
            {
                nombre_pantalla.Name = "nombre_pantalla";
                nombre_pantalla.HeaderText = "Nombre de la pantalla";
                nombre_pantalla.ReadOnly = true;
                nombre_pantalla.ValueType = typeof(string);
                nombre_pantalla.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                nombre_pantalla.DataPropertyName = "nombre_pantalla";
                nombre_pantalla.ToolTipText = "Nombre de la pantalla del informe configurable";
                ewgridInformes.Columns.Add(nombre_pantalla);
            }

            // nombre
            using (ewDataGridViewTextBoxColumn nombre = new ewDataGridViewTextBoxColumn())
            {
                nombre.Name = "definicion";
                nombre.HeaderText = "Nombre";
                nombre.ReadOnly = true;
                nombre.ValueType = typeof(string);
                nombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                nombre.DataPropertyName = "definicion";
                nombre.ToolTipText = "Nombre del informe configurable";
                ewgridInformes.Columns.Add(nombre);
            }

            // exporta
            using (DataGridViewImageColumn exporta = new DataGridViewImageColumn())
            {
                // No DataPropertyName: _Refresh fills this column with an icon chosen from the
                // row's 'exporta' code.
                exporta.Name = "exporta";
                exporta.HeaderText = "Formato";
                exporta.ValueType = typeof(ewbutton);
                exporta.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                exporta.SortMode = DataGridViewColumnSortMode.NotSortable;
                exporta.ToolTipText = "Formato del documento exportado";
                ewgridInformes.Columns.Add(exporta);
            }

            // ver configuración
            using (ewDataGridViewButtonColumn ver = new ewDataGridViewButtonColumn())
            {
                ver.Name = "ver";
                ver.HeaderText = "Ver";
                ver.Text = "...";
                ver.UseColumnTextForButtonValue = true;
                ver.ValueType = typeof(ewbutton);
                ver.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                ver.SortMode = DataGridViewColumnSortMode.NotSortable;
                ver.ToolTipText = "Ver configuración del informe";
                ewgridInformes.Columns.Add(ver);
            }

            // proxima ejecucion
            using (ewDataGridViewTextBoxColumn fecha_prox = new ewDataGridViewTextBoxColumn())
            {
                // Not bound either. _Refresh computes the value from the row's 'programa'
                // schedule, and _ComprobarRegistros compares it with today's date.
                fecha_prox.Name = "fecha_prox";
                fecha_prox.HeaderText = "Próxima ejecución";
                fecha_prox.ReadOnly = true;
                fecha_prox.ValueType = typeof(DateTime);
                fecha_prox.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                fecha_prox.SortMode = DataGridViewColumnSortMode.NotSortable;
                fecha_prox.ToolTipText = "Fecha prevista para la próxima ejecución del informe";
                ewgridInformes.Columns.Add(fecha_prox);
            }

            // ultima ejecucion
            using (ewDataGridViewTextBoxColumn fecha_ult = new ewDataGridViewTextBoxColumn())
            {
                fecha_ult.Name = "fecha_ult";
                fecha_ult.HeaderText = "Última ejecución";
                fecha_ult.ReadOnly = true;
                fecha_ult.ValueType = typeof(DateTime);
                fecha_ult.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                fecha_ult.SortMode = DataGridViewColumnSortMode.NotSortable;
                fecha_ult.DataPropertyName = "fecha_ult";
                fecha_ult.ToolTipText = "Fecha de la última ejecución del informe";
                ewgridInformes.Columns.Add(fecha_ult);
            }

            // resultado
            using (DataGridViewImageColumn correcto = new DataGridViewImageColumn())
            {
                // Unbound. _Refresh fills it from the stored status code, and _ExecuteThreads sets
                // it to the in-progress icon on rows ticked active.
                correcto.Name = "correcto";
                correcto.HeaderText = "Estado";
                correcto.ReadOnly = true;
                correcto.ValueType = typeof(ewbutton);
                correcto.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                correcto.SortMode = DataGridViewColumnSortMode.NotSortable;
                correcto.ToolTipText = "Resultado de la última ejecución del informe";
                ewgridInformes.Columns.Add(correcto);
            }

            // log
            using (ewDataGridViewButtonColumn registro = new ewDataGridViewButtonColumn())
            {
                registro.Name = "registro";
                registro.HeaderText = "Registro";
                registro.ValueType = typeof(ewbutton);
                registro.Text = "...";
                registro.UseColumnTextForButtonValue = true;
                registro.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                registro.SortMode = DataGridViewColumnSortMode.NotSortable;
                registro.ToolTipText = "Registros de ejecuciones previas del informe";
                ewgridInformes.Columns.Add(registro);
            }

            (ewgridInformes.Columns["correcto"] as DataGridViewImageColumn).DefaultCellStyle.NullValue = null;
        }

        /// <summary>
        /// Método para deshabilitar los diferentes controles mientras se está ejecutando la tarea
        /// </summary>
        private void _DisableAll()
        {
            // The test flag is switched off before anything else, so it stays off for the whole
            // run; ActivarPruevas in _EnableAll restores it.
            DesactivarPruevas();
            ewtxtFiltro.Enabled = false;
            txtUsuario1.Enabled = false;
            ewrbActivos.Enabled = false;
            ewrbTodos.Enabled = false;
            ewrbDesactivados.Enabled = false;
            btCrearTarea.Enabled = false;
            // In manual mode the run button stays enabled as a cancel button, because a second
            // click lands in the cancel branch of _ExecuteThreads. Automatic runs offer no cancel.
            if (!_Automatico)
                btEjecutar.Text = "Cancelar";
            else
                btEjecutar.Enabled = false;
            btSalir1.Enabled = false;
            ewchTodo.Enabled = false;
            ewgridInformes.Enabled = false;
            btCrearTarea.Visible = false;

            ewPBNotificacion.Visible = true;
            lblNotificacionTexto.Visible = true;
        }

        /// <summary>
        /// Método para habilitar los diferentes controles cuando se termina la ejecucion de la tarea
        /// </summary>
        private void _EnableAll()
        {
            ewtxtFiltro.Enabled = true;
            // Mirrors OnLoad: only superusers may change the user selector.
            if (Usuario._This._IsSuperUser)
            {
                txtUsuario1.Enabled = true;
            }
            ewrbActivos.Enabled = true;
            ewrbTodos.Enabled = true;
            ewrbDesactivados.Enabled = true;
            btCrearTarea.Enabled = true;
            btEjecutar.Enabled = true;
            if (!_Automatico)
                btEjecutar.Text = "Ejecutar";
            btSalir1.Enabled = true;
            ewchTodo.Enabled = true;
            ewgridInformes.Enabled = true;
            btCrearTarea.Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Azure_Environment"));
            ewPBNotificacion.Visible = false;
            lblNotificacionTexto.Visible = false;
            ActivarPruevas();
            // Cleared last, so the Close that follows an automatic run is not refused by
            // FormClosing.
            _keepRunning = false;
        }

        private void DesactivarPruevas()
        {
            // Both methods act only in test mode with no debugger attached, and they write
            // opposite values to the same global.
            if (_lPruevas && !System.Diagnostics.Debugger.IsAttached)
            {
                EW_GLOBAL.ValorEnClave_VarGlob("wl_pruevas", false);
            }
        }

        private void ActivarPruevas()
        {
            if (_lPruevas && !System.Diagnostics.Debugger.IsAttached)
            {
                EW_GLOBAL.ValorEnClave_VarGlob("wl_pruevas", true);
            }
        }

        #region Eventos
        /// <summary>
        /// Evento lanzado cuando cambia el progreso de la ejecución de los informes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Stops applying progress once a cancel is pending or the run has ended; clearing
            // _keepRunning here also makes the wait loop in OnShown return early.
            if (workerThread.CancellationPending || !_keepRunning)
            {
                _keepRunning = false;
                return;
            }

            // The bar's Maximum is the number of active rows set by _ExecuteThreads, so the
            // reported value is treated as a row count; for example, 3 with Maximum 5 fills three
            // fifths. A value above Maximum would make the progress bar throw.
            if (ewPBNotificacion.Value != e.ProgressPercentage)
                ewPBNotificacion.Value = e.ProgressPercentage;
            // UserState must be non-null, because its text becomes the status label.
            lblNotificacionTexto.Text = e.UserState.ToString();
            // Lets the form repaint the new value and label right away.
            Application.DoEvents();
        }

        /// <summary>
        /// Evento lanzado cuando acaba la ejecución de la tarea
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Cancelled is true both for a user cancel and for the failure paths in DoWork that
            // set e.Cancel.
            if (e.Cancelled)
                lblNotificacionTexto.Text = "Proceso cancelado por el usuario";
            else
                lblNotificacionTexto.Text = "Proceso finalizado";

            int num = 0; ;
            string informes = "";
            string errores = "";
            // Builds numbered lines. For example, two generated reports A and B give '1 - A' and
            // '2 - B' on separate lines.
            foreach (string item in _Negocio._InformesGenerados)
            {
                num++;
                informes += num.ToString() + " - " + item + Environment.NewLine;
            }
            // num is reused, so after this loop it holds the error count quoted in the message
            // below.
            num = 0;
            foreach (string item in _Negocio._Errors)
            {
                num++;
                errores += num.ToString() + " - " + item + Environment.NewLine;
            }
            bool noErrores = (_Negocio._Errors.Count <= 0);
            bool informesGen = (_Negocio._InformesGenerados.Count > 0);
            // Reloads from the database so the grid shows the status and dates written by the run.
            _Refresh(true);
            if (noErrores)
            {
                if (!_Automatico)
                {
                    string lcString = "Se han procesado los informes correctamente. Relación de informes configurables generados : " + Environment.NewLine + informes;
                    _MessageBox(lcString, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                                        DialogResult.OK);
                }
                else
                {
                    Notifica._This._Add("Ejecución de informes configurables", "Se han procesado los informes correctamente", "Relación de informes configurables generados : " + Environment.NewLine + informes, "", "", "", NotificaIconos.info, false, "", false, false, Usuario._This._Codigo, false, "", false);
                }
            }
            else
            {
                if (!_Automatico)
                {
                    string InformesGen = "";
                    if (informesGen)
                    {
                        InformesGen = "Se han generado los informes configurables correctamente. Relación de informes configurables generados : " + Environment.NewLine + informes + Environment.NewLine + Environment.NewLine;
                    }
                    string lcString = "Se han producido " + num.ToString() + " errores procesando los informes:" + Environment.NewLine + errores;

                    _MessageBox(InformesGen+lcString, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                        DialogResult.None);
                }
                else
                {
                    if (informesGen)
                    {
                        Notifica._This._Add("Generación de informes configurables automáticos", "Se han generado los informes configurables correctamente", "Relación de informes configurables generados : " + Environment.NewLine + informes, "", "", "", NotificaIconos.info, false, "", false, false, Usuario._This._Codigo, false, "", false);
                    }
                    Notifica._This._Add("Ejecución de informes configurables", "Se ha producido algun error procesando los informes", errores, "", "", "", NotificaIconos.error, false, "", false, false, Usuario._This._Codigo, false, "", false);
                }
                // Errors are cleared only after they have been reported, so the next run starts
                // without them; _InformesGenerados is not cleared here.
                _Negocio._Errors.Clear();

            }
            // _EnableAll clears _keepRunning, which must happen before Close so FormClosing does
            // not cancel it.
            _EnableAll();
            if (_Automatico)
            {
                Close();
            }
        }

        /// <summary>
        /// Método para lanzar la ejecución de la tarea en un thread a parte de la interfaz
        /// </summary>
        private void _ExecuteThreads()
        {
            // The same entry point starts a run when the worker is idle and offers to cancel it
            // while busy.
            if (!workerThread.IsBusy)
            {
                // _ComprobarRegistros may ask the user to confirm. A false result, including a No
                // answer, shows the "no active reports" message.
                if (_ComprobarRegistros())
                {
                    _keepRunning = true;
                    _DisableAll();
                    ewPBNotificacion.Value = 0;
                    // Visible or not, every row ticked active gets the "in progress" icon, but only the
                    // visible rows are processed.
                    foreach (DataGridViewRow row in ewgridInformes.Rows)
                    {
                        if (Convert.ToBoolean(row.Cells["activa"].Value))
                        {
                            row.Cells["correcto"].Value = brinoria.images.Properties.Resources.sincro_16x16;
                        }
                    }
                    // The table is built here on the UI thread and passed as the worker argument,
                    // so DoWork never reads the grid.
                    DataTable paraProc = _GetFilasVisibles();
                    // Select("activa") keeps the rows whose boolean column is true. For example, 5
                    // visible rows with 3 ticked give Maximum 3.
                    ewPBNotificacion.Maximum = paraProc.Select("activa").Count();
                    workerThread.RunWorkerAsync(paraProc);
                }
                else
                    _MessageBox("No existen informes configurables activos que procesar.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                if (_MessageBox("¿Desea cancelar la ejecución del proceso?.", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No)
                            == DialogResult.Yes)
                {
                    // CancelAsync only sets CancellationPending; from then on ProgressChanged
                    // ignores further updates.
                    workerThread.CancelAsync();
                    ewPBNotificacion.Value = 0;
                }
            }
        }

        /// <summary>
        /// Evento lanzado cuando se ejecuta la tarea
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            Application.DoEvents();
            // Only rows left visible by the user, status and text filters are sent for processing;
            // _ExecuteThreads collects them on the UI thread.
            DataTable paraProc = e.Argument as DataTable;
            // An empty table and a table with no active rows both end as a cancelled run.
            if (paraProc.Rows.Count > 0 && paraProc.Select("activa").Count() > 0)
            {
                try
                {
                    // Manual runs pass true for tlForzarProceso, and automatic runs pass false.
                    bool procesado = _ProcesarInformes(paraProc, !_Automatico);
                    if(!procesado)
                        if (_Negocio._Errors.Contains("Proceso cancelado por el usuario"))
                        {
                            e.Cancel = true;
                            _keepRunning = false;
                        }
                }
                catch (Exception exep)
                {
                    e.Cancel = true;
                    _keepRunning = false;
                    _Negocio._Errors.Add("Proceso cancelado por el sistema. " + Environment.NewLine + exep.Message);
                }
            }
            else
            {
                e.Cancel = true;
                _keepRunning = false;
                workerThread.ReportProgress(1, "No existen registros que procesar.");
            }
        }

        #endregion

        /// <summary>
        /// Ejecuta el proceso de creación de informes a partir de los registros pasados en el datatable "toInformes"
        /// </summary>
        /// <param name="toInformes"></param>
        /// <param name="tlForzarProceso"></param>
        /// <returns></returns>
        public bool _ProcesarInformes(DataTable toInformes, bool tlForzarProceso = false)
        {
            // The business object receives this form's worker before processing; when called from
            // DoWork, this method runs on the worker thread.
            _Negocio.workerThread = workerThread;
            bool procesado = _Negocio._ProcesarInformes(toInformes, tlForzarProceso);
            // Cleared as soon as processing returns, before RunWorkerCompleted runs on the UI
            // thread.
            _keepRunning = false;
            return procesado;
        }

        /// <summary>
        /// Método para obtener las filas del grid que son visibles
        /// </summary>
        /// <returns></returns>
        private DataTable _GetFilasVisibles()
        {
            // Clone copies only the schema; ImportRow then copies each visible row's current
            // values, checkbox edits included. Rows hidden by the filters are left out.
            DataTable dtVisible = (ewgridInformes.DataSource as DataTable).Clone();
            foreach (DataGridViewRow row in ewgridInformes.Rows)
            {
                if (row.Visible)
                    dtVisible.ImportRow((row.DataBoundItem as DataRowView).Row);
            }
            return dtVisible;
        }

        /// <summary>
        /// Método para comprobar que existan registros que procesar y en caso de que se este ejecutando manualmente y hayan registros cuyas fecha de proxima ejecución no sea igual a la de hoy, avisar.
        /// </summary>
        /// <returns></returns>
        private bool _ComprobarRegistros()
        {
            // Automatic runs skip both the active-row check and the confirmation.
            if (_Automatico)
                return true;
            bool lReturn = false;
            DateTime fecha = DateTime.Now;
            // Scans every grid row, hidden ones included, and returns false when no row is ticked
            // active.
            foreach (DataGridViewRow row in ewgridInformes.Rows)
            {
                if (Convert.ToBoolean(row.Cells["activa"].Value))
                {
                    lReturn = true; //como mínimo hay uno que procesar
                    // Only the date part is compared. A next run at 18:00 today with the time now
                    // 09:30 passes without a question, while an empty date or another day triggers
                    // it.
                    if (row.Cells["fecha_prox"].Value != null)
                    {
                        if (fecha.Date.CompareTo(((DateTime)row.Cells["fecha_prox"].Value).Date) == 0)
                            continue;
                    }
                    // At most one question is asked: the first non-matching active row decides for
                    // the whole run, where Yes returns true and No returns false.
                    if (_MessageBox("Hay informes donde la próxima fecha de ejecución es diferente a la fecha actual " + Environment.NewLine + "¿Desea ejecutar todos los informes activos igualmente?", this.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        break;
                    else
                    {
                        lReturn = false;
                        break;
                    }
                }
            }
            return lReturn;
        }

        #region Eventos de los controles
        private void btCrearTarea_Click(object sender, EventArgs e)
        {
            // Registers a scheduled task labelled with the current user's code and name that
            // refers to this screen's _Pantalla code.
            Usuario._This._CrearTareaAutomatica("Informes Configurables (" + Usuario._This._Codigo + ")",
                                                        "Generación automática de informes configurables del usuario " + Usuario._This._Nombre,
                                                        this._Pantalla.Trim(), null, ""
                                                        , null, false, null);
        }

        private void btEjecutar_Click(object sender, EventArgs e)
        {
            // Both starting and cancelling go through _ExecuteThreads.
            _ExecuteThreads();
        }

        private void _Refresh(bool tlRefreshDB = false)
        {
            // Queries the database on the first call or when asked to. Filter changes otherwise
            // only re-filter the rows already loaded.
            if (_Resultados == null || tlRefreshDB)
            {
                if (!_Automatico)
                    _Resultados = _Negocio.GetRegistrosOpcForm(_GrupoUsuario, _lcEmpresa, "", "");
                else
                    _Resultados = _Negocio.GetRegistrosOpcForm(_GrupoUsuario, "", "", "");
                // Taken right after each load, so _ResultadosCopia holds the stored active flags,
                // row for row.
                _ResultadosCopia = _Resultados.Copy();
            }

            DataTable reslts = _Resultados;

            ewgridInformes.DataSource= reslts;
            // One Tarea is reused for every row by resetting its _Configuracion.
            Tarea proxEjec= new Tarea();
            foreach (DataGridViewRow row in ewgridInformes.Rows)
            {
                DataRow lrFila = (row.DataBoundItem as DataRowView).Row;
                // Binding is suspended around each visibility change, because the DataGridView
                // refuses to hide the row at the currency manager's current position.
                CurrencyManager cm = (CurrencyManager)BindingContext[ewgridInformes.DataSource];
                cm.SuspendBinding();
                // Each pass starts visible, and the three filters below can only hide, so a row
                // shows only if it passes all of them.
                ewgridInformes.Rows[row.Index].Visible= true ;
                if (!string.IsNullOrWhiteSpace(txtUsuario1._Codigo)
                    && row.Cells["usuario"].Value.ToString().Trim()!= txtUsuario1._Codigo.Trim())
                {
                    ewgridInformes.Rows[row.Index].Visible= false ;
                }
                if (!ewrbTodos.Checked)
                {
                    // Active/inactive is read from the _ResultadosCopia row at the bound row's table
                    // position, not from the bound row, so it ignores checkboxes the user has ticked
                    // since the last reload.
                    if (ewrbActivos.Checked && !Convert.ToBoolean(_ResultadosCopia.Rows[_Resultados.Rows.IndexOf(lrFila)]["activa"]))
                    {
                        ewgridInformes.Rows[row.Index].Visible= false ;   
                    }
                    else if (ewrbDesactivados.Checked && Convert.ToBoolean(_ResultadosCopia.Rows[_Resultados.Rows.IndexOf(lrFila)]["activa"]))
                    {
                        ewgridInformes.Rows[row.Index].Visible= false ;
                    }
                }

                // Case-insensitive text filter. With an empty box, IndexOf returns 0 for
                // 'definicion', so nothing is hidden. With text such as 'ven', the row is hidden
                // unless 'pantalla', 'definicion' or 'nombre_pantalla' contains it.
                if ((string.IsNullOrWhiteSpace(ewtxtFiltro.Text)
                    || lrFila["pantalla"].ToString().ToLower().IndexOf(ewtxtFiltro.Text.ToLower()) < 0)
                    && lrFila["definicion"].ToString().ToLower().IndexOf(ewtxtFiltro.Text.ToLower()) < 0
                    && lrFila["nombre_pantalla"].ToString().ToLower().IndexOf(ewtxtFiltro.Text.ToLower()) < 0)

                {
                        ewgridInformes.Rows[row.Index].Visible= false ;   
                }
                cm.ResumeBinding();

                DataRowView lrDRV = row.DataBoundItem as DataRowView;
                // Maps the stored export code to an icon; codes outside 1 to 8 leave the cell
                // empty.
                switch (Convert.ToInt16(lrDRV["exporta"]))
                {
                    case 1:
                        row.Cells["exporta"].Value = brinoria.images.Properties.Resources.filetype_pdf_32;
                        break;
                    case 2:
                        row.Cells["exporta"].Value = brinoria.images.Properties.Resources.filetype_excel_32;
                        break;
                    case 3:
                        row.Cells["exporta"].Value = brinoria.images.Properties.Resources.filetype_html_32;
                        break;
                    case 4:
                        row.Cells["exporta"].Value = brinoria.images.Properties.Resources.filetype_xml_32;
                        break;
                    case 7:
                        row.Cells["exporta"].Value = brinoria.images.Properties.Resources.filetype_txt_32;
                        break;
                    case 8:
                        row.Cells["exporta"].Value = brinoria.images.Properties.Resources.filetype_csv_32;
                        break;
                    case 5:
                        row.Cells["exporta"].Value = brinoria.images.Properties.Resources.list_imprimir_24x24;
                        break;
                    case 6:
                        row.Cells["exporta"].Value = brinoria.images.Properties.Resources.general;
                        break;
                }

                // The next run is computed from the row's 'programa' configuration. Rows without
                // one get no date, which _ComprobarRegistros treats as not due today.
                if (!string.IsNullOrWhiteSpace(lrDRV["programa"].ToString()))
                {
                    proxEjec._Configuracion = lrDRV["programa"].ToString();
                    row.Cells["fecha_prox"].Value = proxEjec._ProximaEjecucion();
                }

                // A status icon is shown only when the report has run before. Code 1 shares the
                // in-progress icon, and it is the state the click handler offers to unlock.
                if (!string.IsNullOrWhiteSpace(lrDRV["fecha_ult"].ToString()) && lrDRV["fecha_ult"] != DBNull.Value)
                {
                    switch (Convert.ToInt16(lrDRV["correcto"]))
                    {
                        case -2:
                            row.Cells["correcto"].Value = brinoria.images.Properties.Resources.mant_delete_16;
                            break;
                        case -1:
                            row.Cells["correcto"].Value = brinoria.images.Properties.Resources.warning_16;
                            break;
                        case 0:
                            row.Cells["correcto"].Value = brinoria.images.Properties.Resources.mant_accept_16;
                            break;
                        case 1:
                            row.Cells["correcto"].Value = brinoria.images.Properties.Resources.sincro_16x16;
                            break;

                        case 2:
                            row.Cells["correcto"].Value = brinoria.images.Properties.Resources.access_16;
                            break;
                    }
                }
            }
        }

        private DataTable _DataTableFiltrado(DataTable toTable, string tcFiltro)
        {
            // Returns a new table of the matching rows; when nothing matches, it empties the
            // passed table itself and returns it.
            DataRow[] dr = toTable.Select(tcFiltro);
            if (dr.Count() > 0)
                toTable = dr.CopyToDataTable();
            else
                toTable.Rows.Clear();
            return toTable;
        }

        private void estado_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons raise CheckedChanged on both the button losing and the one gaining the
            // check. Acting only on the checked one gives one refresh per change, with a database
            // reload.
            if ((sender as brinoria.objetos.ewradiobutton).Checked)
            {
                _Refresh(true);
            }
        }

        private void txtUsuario1__Codigo_Cambiado()
        {
            // A user change re-filters the loaded rows without reloading.
            _Refresh();
        }

        private void ewtextbox1_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke re-filters the loaded rows without reloading.
            _Refresh();
        }

        private void ewgridInformes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have index -1 and are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                bool lGrida = false;
                bool lRegistres = false;
                string columna = ewgridInformes.Columns[e.ColumnIndex].Name;
                // The row's 'asi' value is passed to each InformesConfigurables instance created
                // below.
                string asi = Convert.ToString((ewgridInformes.Rows[e.RowIndex].DataBoundItem as DataRowView)["asi"]);
                switch (columna)
                {
                    case "ver":
                        InformesConfigurables lInfory = new InformesConfigurables(asi);
                        lInfory._ForzarShowDialog = true;
                        lInfory._Show();
                        lRegistres = true;
                        break;
                    case "registro":
                        InformesConfigurables lReg = new InformesConfigurables(asi);
                        lReg._ShowRegistro(this);
                        lRegistres = true;
                        break;
                    case "correcto":
                        // Unlocking is offered only when the stored status is 1; confirming writes
                        // status 0.
                        if (Convert.ToInt16((ewgridInformes.Rows[e.RowIndex].DataBoundItem as DataRowView)["correcto"]) == 1
                            && DialogResult.Yes == _MessageBox("¿Desea desbloquear el registro?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button1, DialogResult.No))
                        {
                            InformesConfigurables linf = new InformesConfigurables(asi);
                            linf._GuardarEstado(0);
                            lRegistres = true;
                        }
                        break;
                    case "activa":
                        break;
                }
                // Each action that may change stored data is followed by a database reload.
                if (lGrida || lRegistres)
                {
                    _Refresh(lRegistres);
                }
            }
        }

        #endregion

        private void ewchTodo_CheckedChanged(object sender, EventArgs e)
        {
            // Only visible rows are ticked or unticked, so rows hidden by the filters keep their
            // state.
            foreach(DataGridViewRow row in ewgridInformes.Rows)
            {
                if (row.Visible)
                    row.Cells["activa"].Value = ewchTodo.Checked;
            }

        }

        private void frmEjecucionInformesConfigurables_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a run is active, closing is refused; a message is shown only in manual mode.
            if (_keepRunning)
            {
                if (!_Automatico)
                    _MessageBox("No se puede salir del formulario hasta que se acaben de procesar todos los informes configurables.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Releases the designer container's components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: a three-row table holding the filter panel, the grid panel and a bottom
        /// bar with the buttons and progress controls. The filter, radio, checkbox, button, grid
        /// and closing handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEjecucionInformesConfigurables));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtlpForm = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtxtFiltro = new brinoria.objetos.ewtextbox();
            this.ewchTodo = new brinoria.objetos.ewcheckbox();
            this.ewlabelFiltro = new brinoria.objetos.ewlabel();
            this.ewlabelEstado = new brinoria.objetos.ewlabel();
            this.ewrbTodos = new brinoria.objetos.ewradiobutton();
            this.ewrbDesactivados = new brinoria.objetos.ewradiobutton();
            this.ewrbActivos = new brinoria.objetos.ewradiobutton();
            this.ewlabelUsuario = new brinoria.objetos.ewlabel();
            this.txtUsuario1 = new brinoria.txtbox.UserControls.txtUsuario();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.lblNotificacionTexto = new brinoria.objetos.ewlabel();
            this.ewPBNotificacion = new brinoria.objetos.ewprogressbar();
            this.btCrearTarea = new brinoria.objetos.ewbutton();
            this.btEjecutar = new brinoria.objetos.ewbutton();
            this.ewPanelTituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridInformes = new brinoria.objetos.ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtlpForm.SuspendLayout();
            this.ewPanelTituloGeneral._Panel.SuspendLayout();
            this.ewPanelTituloGeneral.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelTituloDetalle._Panel.SuspendLayout();
            this.ewPanelTituloDetalle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridInformes)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(904, 671);
            // 
            // ewtlpForm
            // 
            this.ewtlpForm.ColumnCount = 1;
            this.ewtlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpForm.Controls.Add(this.ewPanelTituloGeneral, 0, 0);
            this.ewtlpForm.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtlpForm.Controls.Add(this.ewPanelTituloDetalle, 0, 1);
            this.ewtlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtlpForm.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtlpForm.Location = new System.Drawing.Point(0, 0);
            this.ewtlpForm.Name = "ewtlpForm";
            this.ewtlpForm.Padding = new System.Windows.Forms.Padding(10);
            this.ewtlpForm.RowCount = 3;
            this.ewtlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ewtlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtlpForm.Size = new System.Drawing.Size(1008, 729);
            this.ewtlpForm.TabIndex = 1;
            // 
            // ewPanelTituloGeneral._Panel
            // 
            this.ewPanelTituloGeneral._Panel.AllowDrop = true;
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewtxtFiltro);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewchTodo);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewlabelFiltro);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewlabelEstado);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewrbTodos);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewrbDesactivados);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewrbActivos);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.ewlabelUsuario);
            this.ewPanelTituloGeneral._Panel.Controls.Add(this.txtUsuario1);
            this.ewPanelTituloGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloGeneral._Panel.Name = "_Panel";
            this.ewPanelTituloGeneral._Panel.Size = new System.Drawing.Size(988, 100);
            this.ewPanelTituloGeneral._Panel.TabIndex = 1;
            this.ewPanelTituloGeneral._Titulo = "General";
            // 
            // ewPanelTituloGeneral
            // 
            this.ewPanelTituloGeneral.AllowDrop = true;
            this.ewPanelTituloGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGeneral.Location = new System.Drawing.Point(10, 10);
            this.ewPanelTituloGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGeneral.Name = "ewPanelTituloGeneral";
            this.ewPanelTituloGeneral.Size = new System.Drawing.Size(988, 100);
            this.ewPanelTituloGeneral.TabIndex = 0;
            // 
            // ewtxtFiltro
            // 
            this.ewtxtFiltro._CanChangeStyle = false;
            this.ewtxtFiltro._NoMostrarTecladoTactil = false;
            this.ewtxtFiltro._PasswordChar = '\0';
            this.ewtxtFiltro._SoloNumeros = false;
            this.ewtxtFiltro._Tactil_Teclat_Numeric = false;
            this.ewtxtFiltro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtFiltro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtFiltro.Location = new System.Drawing.Point(504, 33);
            this.ewtxtFiltro.Name = "ewtxtFiltro";
            this.ewtxtFiltro.Size = new System.Drawing.Size(468, 22);
            this.ewtxtFiltro.TabIndex = 7;
            this.ewtxtFiltro.TextChanged += new System.EventHandler(this.ewtextbox1_TextChanged);
            // 
            // ewchTodo
            // 
            this.ewchTodo._GuardarEnSettings = false;
            this.ewchTodo._OpcionConfiguracion = "";
            this.ewchTodo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewchTodo.AutoSize = true;
            this.ewchTodo.Checked = true;
            this.ewchTodo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchTodo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchTodo.Location = new System.Drawing.Point(801, 67);
            this.ewchTodo.Name = "ewchTodo";
            this.ewchTodo.Size = new System.Drawing.Size(171, 20);
            this.ewchTodo.TabIndex = 4;
            this.ewchTodo.Text = "Marcar / Desmarcar todo";
            this.ewchTodo.UseVisualStyleBackColor = true;
            this.ewchTodo.CheckedChanged += new System.EventHandler(this.ewchTodo_CheckedChanged);
            // 
            // ewlabelFiltro
            // 
            this.ewlabelFiltro.AutoSize = true;
            this.ewlabelFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFiltro.Location = new System.Drawing.Point(446, 36);
            this.ewlabelFiltro.Name = "ewlabelFiltro";
            this.ewlabelFiltro.Size = new System.Drawing.Size(40, 17);
            this.ewlabelFiltro.TabIndex = 6;
            this.ewlabelFiltro.Text = "Filtro:";
            // 
            // ewlabelEstado
            // 
            this.ewlabelEstado.AutoSize = true;
            this.ewlabelEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEstado.Location = new System.Drawing.Point(16, 69);
            this.ewlabelEstado.Name = "ewlabelEstado";
            this.ewlabelEstado.Size = new System.Drawing.Size(51, 17);
            this.ewlabelEstado.TabIndex = 5;
            this.ewlabelEstado.Text = "Estado:";
            // 
            // ewrbTodos
            // 
            this.ewrbTodos.AutoSize = true;
            this.ewrbTodos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbTodos.Location = new System.Drawing.Point(275, 67);
            this.ewrbTodos.Name = "ewrbTodos";
            this.ewrbTodos.Size = new System.Drawing.Size(60, 20);
            this.ewrbTodos.TabIndex = 4;
            this.ewrbTodos.TabStop = true;
            this.ewrbTodos.Text = "Todos";
            this.ewrbTodos.UseVisualStyleBackColor = true;
            this.ewrbTodos.CheckedChanged += new System.EventHandler(this.estado_CheckedChanged);
            // 
            // ewrbDesactivados
            // 
            this.ewrbDesactivados.AutoSize = true;
            this.ewrbDesactivados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbDesactivados.Location = new System.Drawing.Point(166, 67);
            this.ewrbDesactivados.Name = "ewrbDesactivados";
            this.ewrbDesactivados.Size = new System.Drawing.Size(86, 20);
            this.ewrbDesactivados.TabIndex = 3;
            this.ewrbDesactivados.TabStop = true;
            this.ewrbDesactivados.Text = "No activos";
            this.ewrbDesactivados.UseVisualStyleBackColor = true;
            this.ewrbDesactivados.CheckedChanged += new System.EventHandler(this.estado_CheckedChanged);
            // 
            // ewrbActivos
            // 
            this.ewrbActivos.AutoSize = true;
            this.ewrbActivos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewrbActivos.Location = new System.Drawing.Point(92, 67);
            this.ewrbActivos.Name = "ewrbActivos";
            this.ewrbActivos.Size = new System.Drawing.Size(68, 20);
            this.ewrbActivos.TabIndex = 2;
            this.ewrbActivos.TabStop = true;
            this.ewrbActivos.Text = "Activos";
            this.ewrbActivos.UseVisualStyleBackColor = true;
            this.ewrbActivos.CheckedChanged += new System.EventHandler(this.estado_CheckedChanged);
            // 
            // ewlabelUsuario
            // 
            this.ewlabelUsuario.AutoSize = true;
            this.ewlabelUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelUsuario.Location = new System.Drawing.Point(16, 36);
            this.ewlabelUsuario.Name = "ewlabelUsuario";
            this.ewlabelUsuario.Size = new System.Drawing.Size(56, 17);
            this.ewlabelUsuario.TabIndex = 1;
            this.ewlabelUsuario.Text = "Usuario:";
            // 
            // txtUsuario1
            // 
            this.txtUsuario1._Alto_Despleg_Combo = 106;
            this.txtUsuario1._Ancho_Despleg_Combo = 197;
            this.txtUsuario1._Autoload_Mante_FirstValue = false;
            this.txtUsuario1._CaracterAncho = ' ';
            this.txtUsuario1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtUsuario1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsuario1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtUsuario1._ListaTodosCodigos")));
            this.txtUsuario1._Mostrar_Mensaje = true;
            this.txtUsuario1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtUsuario1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtUsuario1.Location = new System.Drawing.Point(91, 31);
            this.txtUsuario1.Margin = new System.Windows.Forms.Padding(2);
            this.txtUsuario1.Name = "txtUsuario1";
            this.txtUsuario1.Size = new System.Drawing.Size(330, 26);
            this.txtUsuario1.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.btCrearTarea);
            this.ewpanel2.Controls.Add(this.lblNotificacionTexto);
            this.ewpanel2.Controls.Add(this.ewPBNotificacion);
            this.ewpanel2.Controls.Add(this.btEjecutar);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(13, 662);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(982, 54);
            this.ewpanel2.TabIndex = 2;
            // 
            // lblNotificacionTexto
            // 
            this.lblNotificacionTexto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotificacionTexto.AutoSize = true;
            this.lblNotificacionTexto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNotificacionTexto.Location = new System.Drawing.Point(102, 8);
            this.lblNotificacionTexto.Name = "_NotificacionTexto";
            this.lblNotificacionTexto.Size = new System.Drawing.Size(0, 17);
            this.lblNotificacionTexto.TabIndex = 4;
            // 
            // ewPBNotificacion
            // 
            this.ewPBNotificacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPBNotificacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPBNotificacion.Location = new System.Drawing.Point(105, 28);
            this.ewPBNotificacion.Name = "_NotificacionProgreso";
            this.ewPBNotificacion.Size = new System.Drawing.Size(769, 23);
            this.ewPBNotificacion.TabIndex = 3;
            // 
            // btCrearTarea
            // 
            this.btCrearTarea._Tooltip = "";
            this.btCrearTarea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCrearTarea.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCrearTarea.Location = new System.Drawing.Point(100, 11);
            this.btCrearTarea.Name = "btCrearTarea";
            this.btCrearTarea.Size = new System.Drawing.Size(175, 42);
            this.btCrearTarea.TabIndex = 1;
            this.btCrearTarea.Text = "Crear tarea automática";
            this.btCrearTarea.UseVisualStyleBackColor = true;
            this.btCrearTarea.Click += new System.EventHandler(this.btCrearTarea_Click);
            // 
            // btEjecutar
            // 
            this.btEjecutar._Tooltip = "";
            this.btEjecutar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btEjecutar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btEjecutar.Location = new System.Drawing.Point(1, 11);
            this.btEjecutar.Name = "btEjecutar";
            this.btEjecutar.Size = new System.Drawing.Size(93, 42);
            this.btEjecutar.TabIndex = 0;
            this.btEjecutar.Text = "Ejecutar";
            this.btEjecutar.UseVisualStyleBackColor = true;
            this.btEjecutar.Click += new System.EventHandler(this.btEjecutar_Click);
            // 
            // ewPanelTituloDetalle._Panel
            // 
            this.ewPanelTituloDetalle._Panel.AllowDrop = true;
            this.ewPanelTituloDetalle._Panel.Controls.Add(this.ewgridInformes);
            this.ewPanelTituloDetalle._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDetalle._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDetalle._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDetalle._Panel.Name = "_Panel";
            this.ewPanelTituloDetalle._Panel.Padding = new System.Windows.Forms.Padding(0, 26, 0, 0);
            this.ewPanelTituloDetalle._Panel.Size = new System.Drawing.Size(988, 549);
            this.ewPanelTituloDetalle._Panel.TabIndex = 1;
            this.ewPanelTituloDetalle._Titulo = "Detalle";
            // 
            // ewPanelTituloDetalle
            // 
            this.ewPanelTituloDetalle.AllowDrop = true;
            this.ewPanelTituloDetalle.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDetalle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalle.Location = new System.Drawing.Point(10, 110);
            this.ewPanelTituloDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDetalle.Name = "ewPanelTituloDetalle";
            this.ewPanelTituloDetalle.Size = new System.Drawing.Size(988, 549);
            this.ewPanelTituloDetalle.TabIndex = 3;
            // 
            // ewgridInformes
            // 
            this.ewgridInformes._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridInformes.AllowUserToAddRows = false;
            this.ewgridInformes.AllowUserToDeleteRows = false;
            this.ewgridInformes.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridInformes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridInformes.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridInformes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridInformes.EnableHeadersVisualStyles = false;
            this.ewgridInformes.Location = new System.Drawing.Point(0, 26);
            this.ewgridInformes.Name = "ewgridInformes";
            this.ewgridInformes.RowHeadersVisible = false;
            this.ewgridInformes.Size = new System.Drawing.Size(988, 523);
            this.ewgridInformes.TabIndex = 0;
            this.ewgridInformes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridInformes_CellClick);
            // 
            // frmEjecucionInformesConfigurables
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.ewtlpForm);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmEjecucionInformesConfigurables";
            this.Text = "Listado de programaciones";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEjecucionInformesConfigurables_FormClosing);
            this.Controls.SetChildIndex(this.ewtlpForm, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtlpForm.ResumeLayout(false);
            this.ewPanelTituloGeneral._Panel.ResumeLayout(false);
            this.ewPanelTituloGeneral._Panel.PerformLayout();
            this.ewPanelTituloGeneral.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewPanelTituloDetalle._Panel.ResumeLayout(false);
            this.ewPanelTituloDetalle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridInformes)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Container that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtablelayoutpanel ewtlpForm;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGeneral;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewbutton btEjecutar;
        private brinoria.objetos.ewbutton btCrearTarea;
        private brinoria.objetos.ewtextbox ewtxtFiltro;
        private brinoria.objetos.ewlabel ewlabelFiltro;
        private brinoria.objetos.ewlabel ewlabelEstado;
        private brinoria.objetos.ewradiobutton ewrbTodos;
        private brinoria.objetos.ewradiobutton ewrbDesactivados;
        private brinoria.objetos.ewradiobutton ewrbActivos;
        private brinoria.objetos.ewlabel ewlabelUsuario;
        private brinoria.txtbox.UserControls.txtUsuario txtUsuario1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDetalle;
        private brinoria.objetos.ewgrid ewgridInformes;
        private brinoria.objetos.ewcheckbox ewchTodo;
        private brinoria.objetos.ewlabel lblNotificacionTexto;
        private brinoria.objetos.ewprogressbar ewPBNotificacion;
    }
}
