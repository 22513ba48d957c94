/*
 * Runs the new-user process as a wizard step and shows its progress in a read-only log box. When
 * the control gets focus on Enter, it subscribes to the business object's progress and warning
 * events. Progress lines are appended to the text box, and warnings appear in message boxes; both
 * hop to the UI thread when raised from another thread. Ejecutar calls the business object
 * synchronously, then shows a clickable log-file link. A click opens the log in Notepad, and a
 * right-click opens its folder. _Negocio must be assigned before the control is entered or
 * executed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using brinoria.usuario.Clases;
using brinoria.usuario.interficies;

namespace brinoria.usuario.UserControls
{
    public class AsistenteNuevoUsuarioProcesoUC : UserControl, INuevoUsuarioUC
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblFileLog;
        private brinoria.objetos.ewlabel lblFicheroRegistro;
        private brinoria.objetos.ewtextbox ewtextLog;
        private brinoria.objetos.ewlabel lblInicio;
        private brinoria.objetos.ewlabel lblTitulo;

        #region Propiedades

        /// <summary>
        /// Business object that does the work and owns the log path; Enter and Ejecutar both read
        /// it, and Ejecutar and the log click use it without a null check.
        /// </summary>
        public NuevoUsuarioBU _Negocio { get; set; }
        public string _Error_Message { get; set; }

        #endregion Propiedades

        #region "_Constructores"

        public AsistenteNuevoUsuarioProcesoUC()
        {
            InitializeComponent();
            //Si estamos en modo diseño no continuamos
            if (DesignMode) return;

            // The log caption and link stay hidden until Ejecutar has run, because the log path is
            // only read from _Negocio afterwards.
            lblFicheroRegistro.Visible = false;
            lblFileLog.Visible = false;

            // Subscription happens on Enter rather than here, because _Negocio is still null right
            // after construction.
            this.Enter += AsistenteNuevoUsuarioProcesoUC_Enter;
        }

        #endregion

        #region "_Metodos_Publicos"

        public void _Load()
        {
        }

        /// <summary>
        /// This step collects no input, so it always reports valid.
        /// </summary>
        public bool _IsValid(Action<string> callback)
        {
            return true;
        }

        /// <summary>
        /// Returns the business result unchanged; the labels are updated whether the process
        /// succeeded or not.
        /// </summary>
        public bool Ejecutar(Action<string> callback)
        {
            bool resultado = _Negocio.Ejecutar(callback);

            // Invoke is synchronous, so when called from a worker thread the labels are visible
            // before Ejecutar returns.
            MethodInvoker action = () =>
            {
                lblFicheroRegistro.Visible = true;
                lblFileLog.Visible = true;
                lblFileLog.Text = _Negocio.LogFile;
            };

            //Si no estamos en un nuevo thread simplemente continuamos
            if (!lblFicheroRegistro.InvokeRequired)
                action();
            else
                lblFicheroRegistro.Invoke(action); //Si hay que hacer un thread hay que esperar a que acabe el thread.


            return resultado;
        }


        protected void _ShowMessage(string message, MessageBoxIcon messageBoxIcon = MessageBoxIcon.Exclamation)
        {
            MessageBox.Show(message,
                "Asistente de alta de usuario",
                MessageBoxButtons.OK,
                messageBoxIcon,
                MessageBoxDefaultButton.Button1);
        }

        #endregion "_Metodos_Publicos"

        #region "_Eventos"

        private void AsistenteNuevoUsuarioProcesoUC_Enter(object sender, EventArgs e)
        {
            //Nos suscribimos al evento por si tenemos que cambiar la visibilidad del
            //fichero de log.
            if (_Negocio != null)
            {
                // Removing before adding keeps exactly one handler per event even though Enter
                // fires each time focus comes back; without it, every message would be logged or
                // shown once per visit.
                _Negocio._Mostrar_Progreso_Async -= Evento_Registrar_Progreso_Async;
                _Negocio._Mostrar_Progreso_Async += Evento_Registrar_Progreso_Async;

                _Negocio._Mostrar_Aviso_Event -= Evento_Mostrar_Aviso;
                _Negocio._Mostrar_Aviso_Event += Evento_Mostrar_Aviso;

            }
        }

        /// <summary>
        /// Any exception while appending is swallowed so it never propagates back into the business
        /// object that raised the progress event.
        /// </summary>
        private void Evento_Registrar_Progreso_Async(string message)
        {

            try
            {
                AddLogText(message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// With Invoke, the thread that raised the warning waits until the user closes the message
        /// box.
        /// </summary>
        private void Evento_Mostrar_Aviso(string message, MessageBoxIcon icon)
        {
            MethodInvoker action = () =>
            {
                _ShowMessage(message, icon);
            };

            if (this.InvokeRequired == true)
            {
                base.Invoke(action);
            }
            else
            {
                action();
            }
        }

        #endregion "_Eventos"

        #region "_Metodos_Privados"

        /// <summary>
        /// Each message becomes one line, and the caret is moved to the end so the box scrolls to
        /// the newest entry.
        /// </summary>
        private void AddLogText(string text)
        {
            MethodInvoker action = () =>
            {
                ewtextLog.AppendText($"{text}{Environment.NewLine}");
                ewtextLog.SelectionStart = ewtextLog.Text.Length;
                ewtextLog.SelectionLength = 0;
            };

            if (ewtextLog.InvokeRequired == true)
            {
                ewtextLog.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// The raw event args are passed on so the mouse button can be inspected.
        /// </summary>
        private void EventoFileLog_Click(object sender, EventArgs e)
        {
            OpenFileFolderLog(e, _Negocio.LogFile);
        }

        /// <summary>
        /// Only a right mouse click opens the containing folder; a left click, or args that are not
        /// MouseEventArgs (for example a keyboard-triggered click), opens the file itself.
        /// </summary>
        private void OpenFileFolderLog(EventArgs e, string tcFile)
        {
            if (e != null)
            {
                var eventMouse = e as MouseEventArgs;
                if (eventMouse != null)
                {
                    if (eventMouse.Button == MouseButtons.Right)
                    {
                        OpenExplorerFolder(Path.GetDirectoryName(tcFile));
                        return;
                    }
                }
            }

            OpenExplorerFile(tcFile);
        }

        private void OpenExplorerFile(string tcFile)
        {
            // A blank path, such as before the process has produced a log, does nothing.
            if (!string.IsNullOrWhiteSpace(tcFile))
            {
                var psi = new ProcessStartInfo("notepad.exe", tcFile);
                Process.Start(psi);
            }
        }

        private void OpenExplorerFolder(string tcDir)
        {
            // Nothing happens unless the directory exists; the path is handed straight to
            // Process.Start.
            if (!string.IsNullOrWhiteSpace(tcDir) && (Directory.Exists(tcDir)))
            {
                Process.Start(tcDir);
            }
        }

        #endregion "_Metodos_Privados"














        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout; this is where the log link's Click is wired to EventoFileLog_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFileLog = new System.Windows.Forms.Label();
            this.lblFicheroRegistro = new brinoria.objetos.ewlabel();
            this.ewtextLog = new brinoria.objetos.ewtextbox();
            this.lblInicio = new brinoria.objetos.ewlabel();
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // lblFileLog
            // 
            this.lblFileLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileLog.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileLog.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblFileLog.Location = new System.Drawing.Point(18, 462);
            this.lblFileLog.Name = "lblFileLog";
            this.lblFileLog.Size = new System.Drawing.Size(544, 76);
            this.lblFileLog.TabIndex = 36;
            this.lblFileLog.Text = "Fichero log";
            this.lblFileLog.Click += new System.EventHandler(this.EventoFileLog_Click);
            // 
            // lblFicheroRegistro
            // 
            this.lblFicheroRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFicheroRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFicheroRegistro.Location = new System.Drawing.Point(18, 438);
            this.lblFicheroRegistro.Name = "lblFicheroRegistro";
            this.lblFicheroRegistro.Size = new System.Drawing.Size(190, 24);
            this.lblFicheroRegistro.TabIndex = 35;
            this.lblFicheroRegistro.Text = "Fichero registro:";
            // 
            // ewtextLog
            // 
            this.ewtextLog._CanChangeStyle = false;
            this.ewtextLog._DescripcionError = "";
            this.ewtextLog._DescripcionOpcional = null;
            this.ewtextLog._EditMode = false;
            this.ewtextLog._ErrorValidation = false;
            this.ewtextLog._EsOpcionalConfigUser = false;
            this.ewtextLog._NoMostrarTecladoTactil = false;
            this.ewtextLog._PasswordChar = '\0';
            this.ewtextLog._PermitirConfigUser = true;
            this.ewtextLog._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextLog._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextLog._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextLog._SoloNumeros = false;
            this.ewtextLog._Tactil_Teclat_Numeric = false;
            this.ewtextLog._Tooltip = "";
            this.ewtextLog._UsuarioPermiteConfigUser = false;
            this.ewtextLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextLog.Location = new System.Drawing.Point(22, 104);
            this.ewtextLog.Multiline = true;
            this.ewtextLog.Name = "ewtextLog";
            this.ewtextLog.ReadOnly = true;
            this.ewtextLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextLog.Size = new System.Drawing.Size(667, 316);
            this.ewtextLog.TabIndex = 34;
            this.ewtextLog.TabStop = false;
            // 
            // lblInicio
            // 
            this.lblInicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblInicio.AutoSize = true;
            this.lblInicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInicio.Location = new System.Drawing.Point(18, 64);
            this.lblInicio.Name = "lblInicio";
            this.lblInicio.Size = new System.Drawing.Size(305, 17);
            this.lblInicio.TabIndex = 33;
            this.lblInicio.Text = "Pulse el botón Finalizar para dar de alta el usuario:";
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(15, 11);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(83, 25);
            this.lblTitulo.TabIndex = 32;
            this.lblTitulo.Text = "Proceso";
            // 
            // AsistenteNuevoUsuarioProcesoUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblFileLog);
            this.Controls.Add(this.lblFicheroRegistro);
            this.Controls.Add(this.ewtextLog);
            this.Controls.Add(this.lblInicio);
            this.Controls.Add(this.lblTitulo);
            this.Name = "AsistenteNuevoUsuarioProcesoUC";
            this.Size = new System.Drawing.Size(730, 550);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
