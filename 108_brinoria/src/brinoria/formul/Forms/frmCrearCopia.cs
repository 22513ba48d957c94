/*
 * Runs a database backup for one company group or for every group under a main group, either
 * interactively or unattended. In manual mode the accept button validates the path and connected
 * users, then hands a method name to the background worker, whose DoWork calls _EjecutarCopia or
 * _EjecutarCopiaTodos; each builds a CopiaSeguridad whose _ActualizarEstado callback turns status
 * into ReportProgress calls that update the status strip on the UI thread. Cancelling goes the
 * other way: CancelAsync sets CancellationPending, the callback flips the copy's ref flag, and
 * _bCopiaCancelada makes DoWork set e.Cancel. In automatic mode, set by _Init, the Shown handler
 * hides the form, runs the copy directly, restores the original group and closes. _oGrupoEmpresa
 * is shared state that _CambiarGrupo and the all-groups loop replace as they move between groups.
 */
#region

using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.UserControls;
using brinoria.functions;
using brinoria.objetos;
using brinoria.@global;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace brinoria.formul.Forms
{
    public partial class frmCrearCopia : FormDialog
    {
        /// <summary>
        /// Group whose data the next copy will read; _CambiarGrupo and the all-groups loop replace
        /// it each time they move to another group.
        /// </summary>
        private GrupoEmpresa _oGrupoEmpresa;
        /// <summary>
        /// Main group, set only by _EjecutarCopiaTodos; NumeroCopias reads its copy count in
        /// automatic all-groups mode.
        /// </summary>
        private GrupoEmpresa _oGrupoEmpresaPrincipal;
        /// <summary>
        /// True only when _Init received parameters; it switches the form to the hidden, unattended
        /// path in the Shown handler.
        /// </summary>
        private bool _Automatico;
        private bool _CopiaAutomaticaTodos;
        /// <summary>
        /// Integer form of the enum value selected in the copy-type combo, read just before a copy
        /// starts.
        /// </summary>
        private int _nTipoCopia;

        // ---- Propiedades de visualización de progreso ----
        protected int _Progreso
        {
            // Looks the bar up by its designer name in the strip's items, so renaming
            // "_oProgressBar" in the designer would make this cast fail.
            get
            {
                return (
                    (System.Windows.Forms.ToolStripProgressBar)
                        this._oStatusStrip.Items["_oProgressBar"]).ProgressBar.Value;
            }
            // The bar keeps the default 0 to 100 range, so a value outside it makes
            // ProgressBar.Value throw ArgumentOutOfRangeException.
            set
            {
                (
                        (System.Windows.Forms.ToolStripProgressBar)
                            this._oStatusStrip.Items["_oProgressBar"])
                    .ProgressBar.Value = value;
            }
        }

        /// <summary>
        /// Toggles the same named strip item; ProgressChanged shows it for positive percentages and
        /// hides it for zero.
        /// </summary>
        protected bool _Progreso_visible
        {
            get
            {
                return (
                    (System.Windows.Forms.ToolStripProgressBar)
                        this._oStatusStrip.Items["_oProgressBar"]).Visible;
            }
            set
            {
                (
                        (System.Windows.Forms.ToolStripProgressBar)
                            this._oStatusStrip.Items["_oProgressBar"])
                    .Visible = value;
            }
        }

        // ---- Indica si la copia fue cancelada por el usuario ----
        private bool _bCopiaCancelada;

        /// <summary>
        /// Group code passed by _Init; when empty the current group is used wherever a target group
        /// is needed.
        /// </summary>
        private string _cGrupoEmpresa = string.Empty;
        /// <summary>
        /// Group active when the form was prepared, so the automatic path can switch back to it
        /// after copying.
        /// </summary>
        private string _cGrupoOriginal = string.Empty; // Nuevo campo para almacenar el grupo original
        /// <summary>
        /// Company active before an automatic group switch; filled only when _PrepararFormulario
        /// actually switches group.
        /// </summary>
        private string _cEmpresaOriginal = string.Empty;
        /// <summary>
        /// Fiscal-year selection passed to CopiaSeguridad; it is overwritten from the combo before
        /// any copy runs.
        /// </summary>
        private string _cEjercicioSelected = "Todos";

        public frmCrearCopia()
        {
            // Must run first because it creates backgroundWorkerCopia, whose events are attached
            // just below.
            this.InitializeComponent();
            this._Pantalla = "BACKUP";

            // ---- Eventos del BackgroundWorker ----
            this.backgroundWorkerCopia.DoWork += this.BackgroundWorkerCopia_DoWork;
            // ProgressChanged runs on the UI thread, which is why every control update is made
            // there and not in the copy code.
            this.backgroundWorkerCopia.ProgressChanged += this.BackgroundWorkerCopia_ProgressChanged;
            // RunWorkerCompleted also runs on the UI thread; it reports a cancellation and then
            // closes the form.
            this.backgroundWorkerCopia.RunWorkerCompleted += this.BackgroundWorkerCopia_RunWorkerCompleted;
        }

        /// <summary>
        /// Raised while _Binding rebinds the copy-type combo so that the SelectedValueChanged
        /// events it fires do not run CheckLocalCloud.
        /// </summary>
        private bool _isBinding = false;


        public override bool _ReadOnly
        {
            get { return base._ReadOnly; }
            // The setter ignores the value passed and always stores false, so this form never
            // becomes read-only.
            set { base._ReadOnly = false; }
        }

        public override bool _Init(object[] taParams)
        {
            // Any parameter at all makes the run automatic; the first one carries the group code.
            if (taParams.Count() > 0)
            {
                _cGrupoEmpresa = Convert.ToString(taParams[0]);
                _Automatico = true;

                //Ejecuta el ciclo de copias (tipo GG-WW) en todos los grupos de empresa que tenga marcados, 
                //además de hacer la copia de datos contables en el grupoempr y empres que no pueden tener marcadas las copias
                if (Convert.ToString(taParams[0]).Contains("TODOS"))
                {
                    // The marker can sit anywhere in the parameter: a value such as "XXTODOS"
                    // becomes the group code "XX" once the marker is removed.
                    _CopiaAutomaticaTodos = true;
                    // The stripped value is written back into the array so base._Init receives the
                    // plain group code.
                    taParams[0] = Convert.ToString(taParams[0]).Replace("TODOS", "");
                    _cGrupoEmpresa = Convert.ToString(taParams[0]);
                }

                // Set before base._Init runs, for every automatic start.
                EW_GLOBAL.ValorEnClave_VarGlob("wl_nomessagebox", true);
            }

            return base._Init(taParams);
        }
        
        private void BackgroundWorkerCopia_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Cancelled is true only when DoWork set e.Cancel, which happens when a copy
            // reported itself cancelled.
            if (e.Cancelled)
            {
                FUNCTIONS._MessageBox("La copia de seguridad ha sido cancelada por el usuario. No se han creado todos los archivos de la copia de seguridad del/os grupo/s seleccionado/s", "Atención. Copia cancelada", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            // The form closes after every background run, whether it finished, failed or was
            // cancelled.
            this.Close();
        }

        private void BackgroundWorkerCopia_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every call in this class reports 1, so during a copy the bar shows 1 and the
            // positive branch below is taken.
            int progreso = e.ProgressPercentage;
            string estado = (string)e.UserState;

            this._oStatusLabel.Text = estado;

            // A positive percentage means a copy is running, so the configuration, the accept
            // button and the window's close box are locked.
            if (progreso > 0)
            {
                this._Progreso = progreso;
                this._Progreso_visible = true;

                this.cfbBackup.Enabled = false;
                this.btDocAceptar1.Enabled = false;
                this.ControlBox = false;
                // After CancelAsync the cancel button stays disabled, so a second cancel request
                // cannot be made.
                this.btDocCancelar1.Enabled = !this.backgroundWorkerCopia.CancellationPending;
            }
            else
            {
                this._Progreso = 0;
                this._Progreso_visible = false;
                this.btDocCancelar1.Enabled = false;
            }
        }

        /// <summary>
        /// Se ejecuta en el hilo secundario cuando se inicia la copia.
        /// </summary>
        private void BackgroundWorkerCopia_DoWork(object sender, DoWorkEventArgs e)
        {
            // Obtenemos el nombre del método a ejecutar desde Argument
            string metodo = ((Tuple<string>)e.Argument).Item1;

            // Unknown names and "EjecutarCopiaSagesys" do nothing here; e.Result only records
            // which method ran.
            switch (metodo)
            {
                case "EjecutarCopia":
                    _EjecutarCopia();
                    e.Result = "EjecutarCopia";
                    break;

                case "EjecutarCopiaTodos":
                    _EjecutarCopiaTodos();
                    e.Result = "EjecutarCopiaTodos";
                    break;

                case "EjecutarCopiaSagesys":
                    break;
            }

            // Si la copia fue cancelada internamente, marcamos e.Cancel
            if (_bCopiaCancelada)
            {
                // Setting e.Cancel makes RunWorkerCompleted see e.Cancelled and show the
                // cancellation warning.
                e.Cancel = true;
            }
        }

        protected override void OnCreateControl()
        {
            // Only manual runs need administrator rights; automatic runs skip the check.
            if (!_Automatico && !FUNCTIONS.IsAdministrator())
            {
                FUNCTIONS._MessageBox("Debe ejecutar " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) +
                                      " con permisos de administrador para hacer una copia de seguridad. (Botón derecho: ejecutar como administrador)",
                    "Permisos administrador", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // base.OnCreateControl is not called in this branch, so the form closes without
                // finishing control creation.
                Close();
            }
            else
            {
                base.OnCreateControl();
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            // _PrepararFormulario must run before _Binding because _Binding binds the control to
            // the _oGrupoEmpresa it creates.
            base.OnLoad(e);
            _PrepararFormulario();
            _Binding();
            BloquearEnTrial();
        }

        private void BloquearEnTrial()
        {
            // Filled by reference from the database variable; blank or whitespace means no trial
            // restriction applies.
            object ldWC_trial = "";
            EW_GLOBAL._GetDbVariable("wc_trial", ref ldWC_trial);
            string lcWC_trial = Convert.ToString(ldWC_trial);

            // Both the demo flag and a non-blank trial value are required to lock the form.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")) && !string.IsNullOrWhiteSpace(lcWC_trial))
            {
                cfbBackup.Enabled = false;
                btDocAceptar1.Enabled = false;
                ControlBox = false; // que no se pueda cerrar el form
            }
        }

        private void _PrepararFormulario()
        {
            string lcGrupoEmpresa;

            // The group passed to _Init wins; otherwise the group currently selected in the
            // application is used.
            if (!string.IsNullOrWhiteSpace(this._cGrupoEmpresa))
            {
                lcGrupoEmpresa = this._cGrupoEmpresa;
            }
            else
            {
                lcGrupoEmpresa = GrupoEmpresa._CodigoGrupoActual();
            }

            _cGrupoOriginal = GrupoEmpresa._CodigoGrupoActual(); // Guardar el grupo original actual

            // Only automatic runs switch group here; the original company is saved first so the
            // Shown handler can restore it.
            if (this._Automatico && this._cGrupoOriginal != lcGrupoEmpresa)
            {
                _cEmpresaOriginal = Convert.ToString( EW_GLOBAL._GetVariable("wc_empresa"));
                this._CambiarGrupo(this._cGrupoOriginal, lcGrupoEmpresa);
            }

            this._oGrupoEmpresa = new GrupoEmpresa(lcGrupoEmpresa);
            // Appends code and name to the title, for example "Crear copia" becomes "Crear copia
            // " followed by the code, " - " and the name.
            this.Text = this.Text + "    " + this._oGrupoEmpresa._Codigo + " - " +
                        this._oGrupoEmpresa._Nombre;

            if (this._Automatico)
            {
                // Automatic runs put the control into configuration mode; manual runs do not.
                this.cfbBackup._Configuracion = true;
            }
            else
            {
                this.cfbBackup._Configuracion = false;
            }

            this.cfbBackup._EsconderCheckBoxProgramarCopias = true;
            this.cfbBackup._PrepararControl(this._oGrupoEmpresa);
            // Subscribed after _PrepararControl, so the combo is populated before CheckLocalCloud
            // can react to it.
            cfbBackup._TipoCopia.SelectedValueChanged += _TipoCopia_SelectedIndexChanged;
        }

        private void _TipoCopia_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckLocalCloud();
        }


        private void CheckLocalCloud()
        {
            // Skips the check while _Binding is swapping the combo's data source.
            if (_isBinding) return;
            //Si la copia de seguridad es manaual y ejecutada desde un terminal, comprobamos que tenga la ruta BD informada en el fichero terminal.xml.
            //En caso contrario, lanzamos un mensaje informativo y no permitimos ejecutar la copia en formato Local+Cloud
            if (!_Automatico)
            {
                //Tipo de copia: Local+Cloud
                if (cfbBackup._TipoCopia.SelectedIndex == 1)
                {
                    //Desde un terminal
                    if (!FUNCTIONS._EsTerminalDelServidor())
                    {
                        // Builds the help link shown inside the warning below.
                        ewbase.Clases.Link lnk_terminal = new ewbase.Clases.Link();
                        lnk_terminal._TextoEnlace = "Consulte aquí cómo revisar el fichero terminal.xml";
                        lnk_terminal._Enlace = "https://kb.example/solutions/terminal-xml";
                        lnk_terminal._Posicion = new Point(100, 125);
                        lnk_terminal._forzarPosicion = true;
                        lnk_terminal._ForeColor = Color.Green;
                        lnk_terminal._forzarForeColor = true;
                        lnk_terminal._Size = new Size(300, 20);
                        lnk_terminal._forzarSize = true;
                        FUNCTIONS._MessageBox("La ruta del terminal en el servidor no es válida para ejecutar la copia de seguridad con el formato Local+Cloud. Por favor, revise el fichero terminal.xml.", "Tipo de copia", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, lnk_terminal);
                        // Forcing index 0 raises SelectedValueChanged again; CheckLocalCloud then
                        // sees index 0 and does nothing, so the handler does not loop.
                        cfbBackup._TipoCopia.SelectedIndex = 0;
                    }
                }
            }
        }
        private void _Binding()
        {
            // Guards CheckLocalCloud until the combo has its final data source.
            _isBinding = true;
            this.cfbBackup._Binding(this._oGrupoEmpresa);

            // Restringir en el combo las opciones a Local (el grupo Cloud lo desactivamos por ahora)
            if (!_Automatico && cfbBackup._TipoCopia.SelectedIndex == 0)
            {
                // The data source is cleared first so DisplayMember and ValueMember can be set
                // before the new list is bound.
                cfbBackup._TipoCopia.DataSource = null;
                Dictionary<string, BackupConfig.TipoCloud> dic = new Dictionary<string, BackupConfig.TipoCloud>();
                // One entry keyed by the enum's description, so the combo shows only the Local
                // option and its SelectedValue is the enum value.
                dic.Add(objetos.ExtensionesControles.__GetDescription(BackupConfig.TipoCloud.Local),
                    BackupConfig.TipoCloud.Local);

                cfbBackup._TipoCopia.DisplayMember = "Key";
                cfbBackup._TipoCopia.ValueMember = "Value";
                cfbBackup._TipoCopia.DataSource = dic.ToList();
            }

            // From here on, combo changes run CheckLocalCloud again.
            _isBinding = false;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Copies the UI selections into fields because the copy reads them from the worker
            // thread.
            this._cEjercicioSelected = Convert.ToString(this.cfbBackup._Ejercicios.SelectedItem);
            this._nTipoCopia =
                Convert.ToInt32(cfbBackup._TipoCopia.SelectedValue);

            // Validación común: la ruta local NO puede estar vacía
            if (string.IsNullOrWhiteSpace(cfbBackup._RutaLocal._Text))
            {
                FUNCTIONS._MessageBox("Debe especificar una ruta de copia", "Ruta de copia", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                // DialogResult None keeps a modal dialog open so the user can correct the path.
                this.DialogResult = DialogResult.None;
                return;
            }

            // Comprobación de escritura en ruta seleccionada
            if (!string.IsNullOrWhiteSpace(cfbBackup._RutaLocal._Text) &&
                !Directory.Exists(cfbBackup._RutaLocal._Text))
            {
                // Existence alone is checked here; write permission is not tested before the copy
                // starts.
                FUNCTIONS._MessageBox("La ruta especificada de copia no es válida", "Ruta de copia", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Comprobar usuarios conectados
            Usuario loUsuarioConectados = Usuario._This;

            string lcGrupoEmpresa;

            if (!string.IsNullOrWhiteSpace(this._cGrupoEmpresa))
            {
                lcGrupoEmpresa = this._cGrupoEmpresa;
            }
            else
            {
                lcGrupoEmpresa = GrupoEmpresa._CodigoGrupoActual();
            }

            // The user is asked only when the count for "COMU" plus the group code exceeds 1; with
            // 1 or fewer the message box is skipped by short-circuit evaluation.
            if (loUsuarioConectados._UsuariosConectados("COMU" + lcGrupoEmpresa, false) > 1
                && FUNCTIONS._MessageBox("Hay otros usuarios conectados a Sage50. ¿Desea continuar con la copia?",
                    "Usuarios conectados", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                // Answering No closes the form without starting any copy.
                this.DialogResult = DialogResult.None;
                this.Close();
                return;
            }

            // Only manual all-groups runs whose selected type converts to 2 refresh every group's
            // data sets, before the worker starts.
            if (!_Automatico && cfbBackup._ChkGenerarTodosGrupos.Checked && Convert.ToInt32(cfbBackup._TipoCopia.SelectedValue) == 2)
            {
                bool _tb_copiacancelada = false;
                loCopia__ActualizarEstado("Grupo " + lcGrupoEmpresa + ". Actualizando configuración Cloud Backup...", 1,
                    ref _tb_copiacancelada);

                // Runs on the UI thread, so the form waits until this update finishes.
                _oGrupoEmpresa._ActualizarDataSetsTodos();
            }

            // Lanzamos la copia en background
            if (!this.backgroundWorkerCopia.IsBusy)
            {
                // The method name travels as a Tuple<string> argument; DoWork reads Item1 to
                // choose which copy to run.
                if (!_Automatico && cfbBackup._ChkGenerarTodosGrupos.Checked)
                {
                    this.backgroundWorkerCopia.RunWorkerAsync(new Tuple<string>("EjecutarCopiaTodos"));
                }
                else
                {
                    this.backgroundWorkerCopia.RunWorkerAsync(new Tuple<string>("EjecutarCopia"));
                }
            }
            else
            {
                // RunWorkerAsync would throw while the worker is busy, so a second click only
                // shows this warning.
                FUNCTIONS._MessageBox("El proceso está ocupado. Asegúrese de aceptar todos los mensajes previos",
                    "Proceso ocupado", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void _EjecutarCopiaTodos()
        {

            // Result of the last group's copy, used to sort the group into the copied or failed
            // list.
            bool rbResultado = true;

            // Starting group and company, restored after the loop.
            string cGrupoActual = _oGrupoEmpresa._Codigo;
            string cEmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string cGrupoEmpresa = String.Empty;

            // Kept in a field so NumeroCopias can use the main group's copy count for every group.
            _oGrupoEmpresaPrincipal = new GrupoEmpresa(_oGrupoEmpresa._CodPripal);

            // With a null or empty table the method returns without copying anything.
            DataTable gruposEmpresa = GrupoempTools.ObtenerTodosLosGrupos(_oGrupoEmpresa._CodPripal);
            List<string> gruposCopiados = new List<string>();
            List<string> gruposNoCopiados = new List<string>();


            //Sólo se realiza la copia mediante el ciclo con los grupos marcados. Si no existen grupos marcados realiza la copia del grupo principal.
            if (gruposEmpresa != null && gruposEmpresa.Rows.Count > 0)
            {
                //Comprobamos cuantos grupos ha copiado y cuantos no en la copia de todos.
                try
                {
                    // Passed to _CambiarGrupo: the first group is switched to only if it differs
                    // from the starting one, later groups are always switched to.
                    int iCopiaIndex = 0;

                    foreach (DataRow rowGrupoGroup in gruposEmpresa.Rows)
                    {

                        bool tbCopiaCancelada = false;
                        // Empty status at 1 percent clears the label while keeping the progress
                        // bar visible.
                        loCopia__ActualizarEstado("", 1, ref tbCopiaCancelada);

                        cGrupoEmpresa = Convert.ToString(rowGrupoGroup["codigo"]);
                        loCopia__ActualizarEstado("Cambiando al grupo " + cGrupoEmpresa + "...", 1, ref tbCopiaCancelada);
                        // Always passes the starting group as the current one; from the second
                        // group on the index forces the switch, since that comparison no longer
                        // reflects the active group.
                        _CambiarGrupo(cGrupoActual, cGrupoEmpresa, iCopiaIndex);
                        loCopia__ActualizarEstado("", 1, ref tbCopiaCancelada);


                        // _CambiarGrupo already replaced the field; this rebuilds it for the group
                        // that _EjecutarCopia will read.
                        _oGrupoEmpresa = new GrupoEmpresa(cGrupoEmpresa);
                        rbResultado = _EjecutarCopia();

                        //En caso de copia cancelada por el usuario paramos el bucle dando error.
                        if (!rbResultado && _bCopiaCancelada){
                            // The exception jumps to the outer catch, which skips the switch back,
                            // the extra copy and the summary.
                            throw new brinoria.nortatro.CancelarCopiaException();
                        }
                        else
                        {
                            // In manual mode a failed group is recorded and the user may stop the
                            // loop; other results go to the copied list.
                            if (!_Automatico && !rbResultado)
                            {
                                gruposNoCopiados.Add(cGrupoEmpresa);
                                if (FUNCTIONS._MessageBox("¿Desea continuar ejecutando la copia de seguridad del resto de grupos?", "Copia de grupos", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                gruposCopiados.Add(cGrupoEmpresa);
                            }
                        }
                       // Not reached after break, so the index counts only groups whose copy the
                       // loop finished.
                       iCopiaIndex++;

                    }

                    // Separate flag for the status reports made after the loop.
                    bool tbCopiaCancelada2 = false;
                    _oGrupoEmpresa = new GrupoEmpresa(_oGrupoEmpresa._CodPripal);
                    loCopia__ActualizarEstado("Cambiando al grupo " + cGrupoActual + "...", 1, ref tbCopiaCancelada2);
                    // Returns from the last copied group to the starting one with its original
                    // company; index 0 skips the switch when they are the same.
                    _CambiarGrupo(cGrupoEmpresa, cGrupoActual, 0, cEmpresaActual);
                    _oGrupoEmpresa = new GrupoEmpresa(cGrupoActual);
                    loCopia__ActualizarEstado("", 1, ref tbCopiaCancelada2);
                    // Runs one more copy with _oGrupoEmpresa set back to the starting group.
                    _EjecutarCopiaSagesys();

                    // Automatic runs show no summary.
                    if (!_Automatico)
                    {
                        string cMensaje = "Copia de seguridad de los grupos del grupo principal " + _oGrupoEmpresa._Codigo;
                        // Acts as a first-item flag so separators go only between names: "01" and
                        // "02" give "01, 02".
                        int i = 0;

                        if (gruposCopiados.Count > 0)
                        {
                            cMensaje += Environment.NewLine + Environment.NewLine;
                            cMensaje += "Grupos con copia realizada correctamente: ";

                            i = 0;

                            foreach (string grupo in gruposCopiados)
                            {
                                if (i > 0)
                                {
                                    cMensaje += ", ";
                                }
                                cMensaje += grupo;
                                i++;
                            }
                        }

                        // Failed groups are only listed after the user answered a prompt in manual
                        // mode.
                        if (gruposNoCopiados.Count > 0)
                        {
                            cMensaje += Environment.NewLine + Environment.NewLine;
                            cMensaje += "Grupos con errores en la copia: ";

                            i = 0;

                            foreach (string grupo in gruposNoCopiados)
                            {
                                if (i > 0)
                                {
                                    cMensaje += ", ";
                                }
                                cMensaje += grupo;
                                i++;
                            }
                        }

                        FUNCTIONS._MessageBox(cMensaje, "Copia de seguridad", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }

                }
                catch (brinoria.nortatro.CancelarCopiaException)
                {
                }
            }

        }

        private int NumeroCopias()
        {
            // In automatic all-groups mode the Shown handler reaches _EjecutarCopia only through
            // _EjecutarCopiaTodos, which sets _oGrupoEmpresaPrincipal first.
            if (_CopiaAutomaticaTodos)
                return Convert.ToInt32(_oGrupoEmpresaPrincipal._CopiaNumCopias);

            // Otherwise the group's own setting is used.
            return Convert.ToInt32(_oGrupoEmpresa._CopiaNumCopias);
        }

        private bool _EjecutarCopia()
        {
            bool rbResultado = true;

            // Built anew for each group, so the status handler below is attached once per copy
            // object.
            CopiaSeguridad loCopia = new CopiaSeguridad(_oGrupoEmpresa._Codigo, cfbBackup._RutaLocal._Text,
                _cEjercicioSelected, cfbBackup._Reports.Checked,
                cfbBackup._Imagenes.Checked, cfbBackup._DocumentosExportados.Checked,
                cfbBackup._FacturasElectronicas.Checked,
                _nTipoCopia, _Automatico, _oGrupoEmpresa._CopiaPara,
                _oGrupoEmpresa._CopiaCC, NumeroCopias(),
                Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe")),
                DB.VersionSQLServer);
            loCopia._LinkForm = true;

            // Tells the copy object it is part of an all-groups run.
            if (cfbBackup._ChkGenerarTodosGrupos.Checked)
            {
                loCopia._CopiaTodosGrupos = true;
            }

            // Mapeamos la llamada "loCopia__ActualizarEstado" a la que tiene la copia
            loCopia._ActualizarEstado += loCopia__ActualizarEstado;

            // Ejecutar la copia (bloqueante)
            // Si se cancela => loCopia._CopiaCancelada = true
            try
            {
                // Runs on whichever thread called _EjecutarCopia: the worker in manual mode, the
                // UI thread from the automatic Shown handler.
                loCopia._EjecutarCopia();
            }
            catch (brinoria.nortatro.CancelarCopiaException)
            {
            }

            // The flag is read after the catch, so a cancellation ends the same way whether or not
            // the exception was thrown.
            if (loCopia._CopiaCancelada)
            {
                rbResultado = false;
                // DoWork reads this field to mark the worker result as cancelled.
                _bCopiaCancelada = true;
            }
            else
            {
                // A finished copy is judged by its error message.
                rbResultado = MensajesPostCopia(loCopia);
            }

            return rbResultado;
        }

        private bool MensajesPostCopia(CopiaSeguridad loCopia)
        {
            bool rbResultado = true;

            // An empty error message counts as success; the success box appears only for a
            // single-group manual copy.
            if (string.IsNullOrWhiteSpace(loCopia._ErrorMessage))
            {
                if (this._Automatico == false && !cfbBackup._ChkGenerarTodosGrupos.Checked)
                {
                    FUNCTIONS._MessageBox("La copia de seguridad del grupo " + this._oGrupoEmpresa._Codigo + " se ha realizado con éxito",
                        "Copia de seguridad", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            else
            {
                string lcMensaje;
                // Error text containing the SQL "BACKUP DATABASE" statement gets a
                // folder-permissions explanation built from the server path variable.
                if (loCopia._ErrorMessage.Contains("BACKUP DATABASE"))
                {
                    lcMensaje = "Posible incidencia de permisos en la carpeta: " +
                                 Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")) +
                                 "copiaseg. Asegúrese de que la carpeta " +
                                 Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")) +
                                 " tenga los permisos compartidos para Todos de lectura y escritura. " +
                                 Environment.NewLine + Environment.NewLine +
                                 "Además, es preferible arrancar el servicio de SQL Server como \"Servicio Local\" o \"Cuenta del sistema local\". " +
                                 Environment.NewLine + Environment.NewLine +
                                 "Para más información pulse el botón de información situado al lado de la ruta de la copia." +
                                 Environment.NewLine + Environment.NewLine +
                                 "Error original de SQL Server: " + Environment.NewLine + Environment.NewLine +
                                 loCopia._ErrorMessage;
                }
                else
                {
                    lcMensaje = "La restauración de la copia de seguridad no se ha completado correctamente." +
                                 Environment.NewLine + Environment.NewLine +
                                 "Se han producido los siguientes errores: " + Environment.NewLine +
                                 loCopia._ErrorMessage;
                }
                // Every failure is logged, whatever the mode.
                DB.Registrar_Error(new Exception($"La copia de seguridad ha finalizado con errores ({loCopia._ErrorMessage})."));

                // Manual runs get a message box; automatic runs get a notification instead.
                if (!_Automatico)
                {
                    FUNCTIONS._MessageBox(lcMensaje, "Copia de seguridad", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                else
                {
                    FUNCTIONS._NotificacionOnBoarding("Copia de seguridad", "Copia de seguridad", lcMensaje, "",
                        "brinoria.objetos", "Notificador", "warning", false, true);
                }

                // False puts the group in the failed list of an all-groups manual run.
                rbResultado = false;
            }

            return rbResultado;
        }



        /// <summary>
        /// Takes the copy count straight from the group, not through NumeroCopias, and checks
        /// neither the result nor cancellation.
        /// </summary>
        private void _EjecutarCopiaSagesys()
        {
            CopiaSeguridad loCopia = new CopiaSeguridad(_oGrupoEmpresa._Codigo, cfbBackup._RutaLocal._Text,
                _cEjercicioSelected, cfbBackup._Reports.Checked,
                cfbBackup._Imagenes.Checked, cfbBackup._DocumentosExportados.Checked,
                cfbBackup._FacturasElectronicas.Checked, _nTipoCopia, _Automatico,
                _oGrupoEmpresa._CopiaPara, _oGrupoEmpresa._CopiaCC,
                Convert.ToInt32(_oGrupoEmpresa._CopiaNumCopias),
                Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe")),
                DB.VersionSQLServer)
            {
                // Set through an object initializer, the same flag _EjecutarCopia sets after
                // construction.
                _LinkForm = true
            };
            
            // Mapeamos la llamada "loCopia__ActualizarEstado" a la que tiene la copia
            loCopia._ActualizarEstado += loCopia__ActualizarEstado;

            // Ejecutar la copia (bloqueante)
            loCopia._EjecutarCopiaSagesys();
        }

        /// <summary>
        /// Callback para la clase de copia (CopiaSeguridad._ActualizarEstado),
        /// que "convierte" a un ReportProgress del BackgroundWorker.
        /// </summary>
        private void loCopia__ActualizarEstado(string tcEstado, int tnPorcentaje, ref bool tbCopiaCancelada)
        {
            // Si el usuario (hilo principal) pidió CancelAsync(), 
            // propagamos esa cancelación hacia la clase de copia
            if (backgroundWorkerCopia.CancellationPending && !tbCopiaCancelada)
                tbCopiaCancelada = true;

            // Once cancelled, the incoming text and percentage are replaced by a fixed cancelling
            // message at 1 percent.
            if (!tbCopiaCancelada)
            {
                // Reportamos progreso => se dispara BackgroundWorkerCopia_ProgressChanged
                backgroundWorkerCopia.ReportProgress(tnPorcentaje, tcEstado);
            }
            else
            {
                // Mensaje final indicando cancelación
                backgroundWorkerCopia.ReportProgress(1, "Cancelando copia...");
            }
        }

        /// <summary>
        /// Runs when the form is first shown; automatic runs do all their work here and close.
        /// </summary>
        private void frmCrearCopia_Shown(object sender, EventArgs e)
        {
            if (_Automatico)
            {
                // The selections come from the control's binding, since nobody uses the form in
                // this mode.
                this._cEjercicioSelected = Convert.ToString(this.cfbBackup._Ejercicios.SelectedItem);
                this._nTipoCopia =
                    Convert.ToInt32(cfbBackup._TipoCopia.SelectedValue);

                // The automatic copy runs hidden, directly on the UI thread and not through the
                // worker.
                this.Visible = false;
                Usuario loUsuarioConectados = Usuario._This;

                string lcGrupoEmpresa;

                if (!string.IsNullOrWhiteSpace(this._cGrupoEmpresa))
                {
                    lcGrupoEmpresa = this._cGrupoEmpresa;
                }
                else
                {
                    lcGrupoEmpresa = GrupoEmpresa._CodigoGrupoActual();
                }

                // Connected users only trigger an information notification here; the copy goes
                // ahead.
                if (loUsuarioConectados._UsuariosConectados("COMU" + lcGrupoEmpresa, true) > 1)
                {
                    FUNCTIONS._Notificacion("Copia de seguridad", "Copia de seguridad",
                        "Se han detectado usuarios conectados a Sage 50. La ejecución de la copia continua de forma normal",
                        "", "brinoria.objetos", "Notificador", "info", false);
                }

                // Chooses between copying all groups and copying only the prepared group.
                if (_CopiaAutomaticaTodos)
                {
                    this._EjecutarCopiaTodos();
                }
                else 
                {
                    this._EjecutarCopia();
                }
                

                // Asegurarse de volver al grupo original al final de la copia (solo si se cambió el grupo)
                if (this._Automatico && lcGrupoEmpresa != _cGrupoOriginal)
                {
                    // Restores the group and company saved by _PrepararFormulario.
                    _CambiarGrupo(lcGrupoEmpresa, _cGrupoOriginal, 0, _cEmpresaOriginal);
                }

                this.Close();
            }else
            {
                // _Binding suppressed CheckLocalCloud, so the manual path checks the initial combo
                // value once here.
                CheckLocalCloud();
            }
        }

        /// <summary>
        /// The same button cancels a running copy or simply closes the form when idle.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            if (this.backgroundWorkerCopia.IsBusy)
            {
                if (FUNCTIONS._MessageBox("¿Desea cancelar el proceso de copia de seguridad actual?", "Cancelar copia",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //El proceso se cancela desde CopiaSeguridad. Aquí sólo detenemos el proceso en segundo plano
                    this.backgroundWorkerCopia.CancelAsync();
                    // Disabled at once so the cancel cannot be requested twice.
                    this.btDocCancelar1.Enabled = false;

                    bool tbCopiaCancelada = false;
                    // CancellationPending is already true, so this call sets the flag and shows
                    // "Cancelando copia..." straight away.
                    loCopia__ActualizarEstado("Cancelando copia ...", 1, ref tbCopiaCancelada);
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Rebuilds _oGrupoEmpresa for the target group even when no switch is made.
        /// </summary>
        private void _CambiarGrupo(string lcGrupoActual, string lcGrupoDestino, int i = 0, string tcEmpresa = "")
        {
            // Cambiar al grupo destino
            _oGrupoEmpresa = new GrupoEmpresa(lcGrupoDestino);
            // The group's companies are loaded so a default company can be chosen when none is
            // given.
            _oGrupoEmpresa._dtEmpresasGrupo = _oGrupoEmpresa._Obtener_Empresas_Grupo();
            string cEmpresa = string.Empty;

            // An explicit company wins; otherwise the first row's code is used, and with no rows
            // the code stays empty.
            if (!string.IsNullOrEmpty(tcEmpresa))
            {
                cEmpresa = tcEmpresa;
            }else if (_oGrupoEmpresa._dtEmpresasGrupo != null && _oGrupoEmpresa._dtEmpresasGrupo.Rows.Count > 0)
            {
                // The first row of the group's company table gives the default company code.
                cEmpresa = Convert.ToString(_oGrupoEmpresa._dtEmpresasGrupo.Rows[0]["codigo"]);
            }
            
            // With index 0 the switch happens only when the groups differ: ("01","01") rebuilds
            // the field but switches nothing, while ("01","01",1) switches.
            if ((i == 0 && lcGrupoDestino != lcGrupoActual) || i > 0)
            {
                usuario.GrupoEmpresaSel _oGrupoEmpresaSelec = new usuario.GrupoEmpresaSel();
                // Makes the actual selection of the destination group and company.
                _oGrupoEmpresaSelec._CambiarGrupo(lcGrupoDestino, cEmpresa, false, true);
            }
        }
    }
}
