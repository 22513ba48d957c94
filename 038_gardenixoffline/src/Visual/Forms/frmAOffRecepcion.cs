using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.ewbase.Forms;
using brinoria.ewbase.Clases;
using brinoria.@global;

using gardenix.offline.Negocio.Clases;
using brinoria.formul;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Two-page wizard that receives synchronised data. It works either interactively or
    /// unattended, and in unattended mode messages go to notifications instead of message boxes.
    /// </summary>
    public class frmAOffRecepcion : FormWizard
    {
        #region ATRIBUTOS
        private string _CodigoParaEjecucionAutomatica = string.Empty;
        private bool _Automatico;
        internal AsistenteOffRecepcionBizRule negocioOffline;
        private bool _AsistConf;
        #endregion
        #region CONSTRUCTOR/DESTRUCTOR
        public frmAOffRecepcion()
        {
            this._Pantalla = "WIZARD_OFF_REC";
            InitializeComponent();
            ConstructorPrivado();
        }

        public frmAOffRecepcion(bool lbAsistConf)
        {
            this._Pantalla = "WIZARD_OFF_REC";
            this._AsistConf = lbAsistConf;
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// Each check that fails closes the form and returns before any page is added. The order
        /// runs from the group role, to an existing configuration, to user permission, to
        /// administrator rights.
        /// </summary>
        private void ConstructorPrivado()
        {
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = true;
            _Titulo = "Asistente de recepción de datos";

            this.negocioOffline = new AsistenteOffRecepcionBizRule();
            if (!this.negocioOffline.ComprobacionesConfiguradoCentraloSucursal())
            {
                this._ShowMessageOrNotify("El grupo de empresa desde el que intenta ejecutar " + Environment.NewLine +
                                          "recepción de datos todavía no está configurado " + Environment.NewLine +
                                          "como Central o Sucursal, ejecute el asistente  " + Environment.NewLine +
                                          "de configuración para configurar el grupo " + Environment.NewLine +
                                          "y poder realizar recepción de datos.");
                // Close is called from inside the constructor, so the caller must be ready for a
                // form that ends up closed and has no pages.
                this.Close();
                return;
            }
            // Entry is refused when no configuration exists, and also when
            // ComprobacionesConfigSoloRecepcion returns true.
            if (!this.negocioOffline.ComprobacionesCreadoConfiguracion(this._AsistConf) ||
                 this.negocioOffline.ComprobacionesConfigSoloRecepcion())
            {
                this._ShowMessageOrNotify("No existe ninguna configuración de comunicaciones " +
                                  "para recibir datos. Revise si ha configurado el grupo de empresa " +
                                  "como Central o Sucursal o si ha creado configuración de comunicaciones " +
                                  "ejecutando el asistente de configuración.");
                this.Close();
                return;
            }
            if (!this.negocioOffline.ComprobacionesUsuarioConfiguracion())
            {
                this._ShowMessageOrNotify("El usuario no tiene permisos para ejecutar ninguna configuración de comunicaciones " +
                                  "de tipo recepción o envío y recepción, revise permisos " +
                                  "para el usuario en mantenimiento de configuración de comunicaciones.");
                this.Close();
                return;
            }
            if (!brinoria.functions.FUNCTIONS.IsAdministrator())
            {
                this._ShowMessageOrNotify("No se puede ejecutar el asistente de recepción de datos. " + Environment.NewLine +
                                  "Para ejecutarlo debe iniciar " + Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_nameproducto")) + " como administrador. " +
                                  "Botón derecho sobre el icono, Ejecutar como administrador.");
                this.Close();
                return;
            }
            // The finish button is relabelled before any page is shown. _BeforeFinalizar reads
            // this exact text to tell apart running the process and really finishing.
            _FindControl("ewBtFinalizar").Text = "&Ejecutar";
            PaginaPasoWizard paginaAux = new PaginaPasoWizard();
            paginaAux._NombrePagina = "pgBienvenida";
            paginaAux._DescripcionPaso = "Bienvenida";
            paginaAux._DescripcionLargaPaso = "Bienvenido al asistente de recepción de datos";
            paginaAux._ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineRecepcionPaso1";
            paginaAux._Video = "";
            paginaAux._FinalizarEnabled = false;
            this._ListaPaginas.Add(paginaAux);

            paginaAux = new PaginaPasoWizard();
            paginaAux._NombrePagina = "pgProceso";
            paginaAux._DescripcionPaso = "Proceso";
            paginaAux._DescripcionLargaPaso = "En este apartado se realizará la recepción de datos";
            paginaAux._ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineRecepcionPaso2";
            paginaAux._Video = "";
            paginaAux._FinalizarEnabled = true;
            this._ListaPaginas.Add(paginaAux);

            // Variables are loaded only after every check has passed, so a refused start never
            // loads them.
            this.negocioOffline.Cargar_Variables();
            // With this flag set, the first press of the finish button runs the process and keeps
            // the form open. _BeforeFinalizar clears it so that the second press closes the form.
            this._FinalizarSinSalir = true;
            this._PermitirNavegacionPasos = false;
        }

        /// <summary>
        /// Any parameter at all switches to unattended mode. The first parameter is taken as the
        /// configuration code. If it is null, ToString throws here.
        /// </summary>
        public override bool _Init(params Object[] taParams)
        {
            //  Vienen con los parámetros de llamada de forma desatendida. 
            if (Enumerable.Count(taParams) > 0)
            {
                this._Automatico = true;

                this._CodigoParaEjecucionAutomatica = taParams[0].ToString();
            }

            return base._Init(taParams);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.AcceptButton = null;
            if (this._Automatico)
            {
                // This sets the global no-message-box flag before the steps are driven, so that no
                // dialog can block a scheduled task with nobody at the screen.
                EW_GLOBAL.ValorEnClave_VarGlob("wl_nomessagebox", true);

                // The code comes from the parameters rather than from the user's choice on the
                // first page. It has to be set before the binding and the click on Next, which
                // checks that it is not blank.
                this.negocioOffline.CodigoConfiguracion = this._CodigoParaEjecucionAutomatica;
                this.negocioOffline.IsAutomatica = true;

                //  Realizamos las comprobaciones para que el usuario pueda pasar a la pagina final del asistente.
                if (_ActivePage._ControlPagina is UserControls.AsistenteOfflineRecepcionPaso1)
                {
                    (_ActivePage._ControlPagina as UserControls.AsistenteOfflineRecepcionPaso1)._Binding();
                }
                // The clicks run one after another. If the Next validation fails, the page stays
                // on the welcome step, and the Finish click then depends on what the base wizard
                // does there.
                this._Siguiente.PerformClick();

                //  Ejecutamos el proceso.
                this._Finalizar.PerformClick();

                // The handler is attached only in unattended mode and only just before Close.
                // Closing then ends the whole process, so the scheduled task does not leave the
                // application running.
                this.FormClosing += EventoFormClosingParaTareasProgramadas;
                this.Close();
            }
        }

        /// <summary>
        /// Método que cierra la aplicación al cerrar el formulario cuando la ejecución del asistente
        /// es desatendida (tarea programada).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void EventoFormClosingParaTareasProgramadas(object sender, FormClosingEventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// In unattended mode this message is dropped without any notification. Use
        /// _ShowMessageOrNotify when the text has to reach the log of notifications.
        /// </summary>
        protected void _ShowMessage(string message)
        {
            if (this._Automatico)
            {
                return;
            }
            this._MessageBox(message, "Asistente de recepción de datos",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Método para informar por MessageBox o por Notify de nuestro mensaje en función de si la ejecución es en modo normal o desatendida
        /// </summary>
        /// <param name="message"></param>
        protected DialogResult _ShowMessageOrNotify(string message)
        {
            var loDialog = DialogResult.OK;
            //  Si el usuario está ejecutando asistente de recepción de datos, informamos del paso por el que va con un messagebox
            if (!this._Automatico)
            {
                loDialog = this._MessageBox(message, "Asistente de recepción de datos", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else
            {
                //  Si está ejecutándose de forma desatendida en tarea programada, informamos del paso por el que va con la notificación de gadgets.
                brinoria.functions.FUNCTIONS._Notificacion("Recepción datos Offline automática", "Asistente de recepción de datos", message, "", "brinoria.objetos", "Notificador", "info", false);
            }
            return loDialog;
        }

        protected void _ShowMessageInfo(string message)
        {
            if (this._Automatico)
            {
                return;
            }
            this._MessageBox(message,
                                  "Asistente de recepción de datos",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button1);
        }
        #endregion
        #region OVERRIDES
        /// <summary>
        /// Both the ActivePage and Inices origins relabel the process page to "Ejecutar". Other
        /// origins leave the label as it is, including "Finalizar" after a run.
        /// </summary>
        protected override void _RevisarControles(FormWizard.eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            if (toPagina != null)
            {
                if (toPagina._NombrePagina == "pgProceso")
                {
                    if (teOrigen == FormWizard.eOrigenRevisarControles.SiguienteFinOk)
                    {
                        this._Finalizar.Text = "&Ejecutar";
                    }
                    else if (teOrigen == FormWizard.eOrigenRevisarControles.AnteriorFin)
                    {
                        this._Finalizar.Text = "&Ejecutar";
                    }
                }
                // This runs only on the real finish, after _BeforeFinalizar has cleared
                // _FinalizarSinSalir. It does not run on the first press that executes the
                // process.
                if (!this._FinalizarSinSalir && teOrigen.Equals(FormWizard.eOrigenRevisarControles.FinalizarFinOk))
                {
                    //  Si es una ejecución en modo de configuración inicial, debemos reiniciar la aplicación para que los cambios surtan efecto (hay tablas que quedan guardadas en caché para mejorar velocidad y hasta que no se entre de nuevo 
                    //  en la aplicación no se hacen efectivos algunos cambios).
                    bool lbReinicio = false;
                    // A central office never restarts. A branch always restarts in manual mode. In
                    // unattended mode it restarts only after an initial load.
                    if (this.negocioOffline.IsSucursal)
                    {
                        if (!this.negocioOffline.IsAutomatica)
                        {
                            //  Se reinicia la aplicación en todos los casos para evitar errores según las particularidades de cada Offline;
                            //  no sabemos exactamente cuales son las tablas que debemos refrescar. Nos evitamos problemas refrescando toda la aplicación.
                            lbReinicio = true;
                        }
                        else
                        {
                            //  Si es una sucursal y la ejecución es desatendida, no surten efecto los cambios ya que lo hace en proceso en background y no con un
                            //  equipo en sesión, habría problemas con accesos concurrentes y por eso solo hacemos limpieza y borrado de registros, pero creación de
                            //  tablas y variables de entorno las hacemos en ejecución manual, no en automático.
                            if (this.negocioOffline.ConCargaInicial)
                            {
                                lbReinicio = true;
                            }
                        }
                    }
                    else
                    {
                        lbReinicio = false;
                    }

                    if (lbReinicio)
                    {
                        this._ShowMessageInfo("Proceso de recepción de datos completado correctamente." + Environment.NewLine + Environment.NewLine + "Para el correcto funcionamiento es necesario reiniciar la aplicación.");

                        // The application is closed before base._RevisarControles runs, so nothing
                        // after this point is reached in a useful way.
                        brinoria.functions.FUNCTIONS._CerrarAplicacion();
                    }
                }
                base._RevisarControles(teOrigen, toPagina);

                // Read-only access blocks navigation after the base class has set the state of the
                // buttons. Doing it earlier would be undone by the base.
                if (this._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
                {
                    _Anterior.Enabled = false;
                    _Siguiente.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Only the welcome page is validated. The checks stop at the first failure, and returning
        /// false keeps the wizard on that page.
        /// </summary>
        protected override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            if (toPagina._NombrePagina == "pgBienvenida")
            {
                if (string.IsNullOrWhiteSpace(this.negocioOffline.CodigoConfiguracion))
                {
                    this._ShowMessageOrNotify("Es necesario seleccionar la configuración de comunicaciones que se desea utilizar.");
                    return false;
                }
                // Any configuration that is not FTP is treated as the cloud drive. Both paths
                // check the same ftp_user_data.
                if (this.negocioOffline.IsFTP)
                {
                    OfflineUpAndDownFTP_Impl opfp = new OfflineUpAndDownFTP_Impl();
                    if (!opfp.Comprobar_Conexion(this.negocioOffline.ftp_user_data, false))
                    {
                        // _ShowMessage does nothing in unattended mode, so a connection failure
                        // leaves no notification behind.
                        this._ShowMessage("Configuración incorrecta. Los datos de la cuenta FTP no estan correctamente declarados.");
                        return false;
                    }
                }
                else
                {
                    OfflineUpAndDownOneDrive_Impl onedrive = new OfflineUpAndDownOneDrive_Impl(this.negocioOffline.IdConf);
                    if (!onedrive.Comprobar_Conexion(this.negocioOffline.ftp_user_data, false))
                    {
                        this._ShowMessage("Configuración incorrecta. Los datos de la cuenta ONEDRIVE no estan correctamente declarados.");
                        return false;
                    }
                }
                //  Debemos comprobar que si central debemos tener como mínimo una marcada como activa y que tengamos el combo de la parte
                //  de sucursales asociadas rellenado con datos.
                if (this.negocioOffline.IsCentral && !this.negocioOffline.AlmenosUnoMarcadaActivaPaso1())
                {
                    this._ShowMessageOrNotify("Es necesario marcar, como mínimo, una sucursal que esté configurada como activa.");
                    return false;
                }
            }
            return base._SaveWizardPage(toPagina, toWorker);
        }

        /// <summary>
        /// The label works as a two-state switch. "Ejecutar" runs the process once and then becomes
        /// "Finalizar". A later press with "Finalizar" allows the form to exit.
        /// </summary>
        protected override bool _BeforeFinalizar()
        {
            //  Al ser uno de los pasos, hemos puesto que el label del botón finalizar pase a se Ejecutar y asi cuando pase por la comprobación de
            //  si realmente estamos realizando una finalización o una ejecución pondremos a true el Ejecutar y si al finalizar lo encuentra a 
            //  true si que sera una finalización real.
            if (this._Finalizar.Text == "&Ejecutar")
            {
                //  Mensaje por defecto
                string lcMensaje = "Se ha finalizado el proceso de recepción de datos con errores, revise el registro de comunicaciones para obtener más detalle de los errores que se han producido.";
                // Result codes passed to MostrarResultado: 1 means correct, 2 means with
                // incidents, 3 means with errors. Code 3 is kept whenever Ejecutar fails, or when
                // there are incidents together with Error.
                int lnUltimaIncidencia = 3;

                // This assumes the active page is step 2. If another page were active, the cast
                // would give null and this would throw.
                if ((this._ActivePage._ControlPagina as UserControls.AsistenteOfflineRecepcionPaso2).Ejecutar())
                {
                    //  Comprobación para poner mensaje acorde a si se producen incidencias o no.
                    if (this.negocioOffline.Incidencias)
                    {
                        if (!this.negocioOffline.Error)
                        {
                            lcMensaje = "Se ha finalizado el proceso de recepción de datos con incidencias, revise el registro de comunicaciones para obtener más detalle de las incidencias que se han producido.";
                            lnUltimaIncidencia = 2;
                        }
                    }
                    else
                    {
                        lcMensaje = "Se ha finalizado el proceso de recepción de datos correctamente, si desea revisar el detalle de los datos recibidos consulte el registro de comunicaciones.";
                        lnUltimaIncidencia = 1;
                    }
                }
                (this._ActivePage._ControlPagina as UserControls.AsistenteOfflineRecepcionPaso2).MostrarResultado(lcMensaje, lnUltimaIncidencia, this.negocioOffline.IdLog, this.negocioOffline.IdConf);
                this._Finalizar.Text = "&Finalizar";

                // Every navigation button is hidden once the process has run, so it cannot be run
                // again and the wizard cannot go back. Only Finalizar remains.
                this._Anterior.Visible = false;
                this._Anterior.Enabled = false;
                this._Siguiente.Visible = false;
                this._Siguiente.Enabled = false;
                this._Cancelar.Visible = false;
                this._Cancelar.Enabled = false;

                this._ShowMessageInfo(lcMensaje);
            }
            else
            {
                this._FinalizarSinSalir = false;
            }
            return base._BeforeFinalizar();
        }

        /// <summary>
        /// Both pages share the same business object, so what is chosen on step 1 is what step 2
        /// runs. Unknown page names are still reported as loaded.
        /// </summary>
        protected override bool _LoadWizardPage(string tcNombrePagina, object toControl)
        {
            bool lbCorrecto = true;
            switch (tcNombrePagina)
            {
                case "pgBienvenida":
                    (toControl as UserControls.AsistenteOfflineRecepcionPaso1)._negocioOffline = this.negocioOffline;
                    (toControl as UserControls.AsistenteOfflineRecepcionPaso1)._Binding();
                    break;
                case "pgProceso":
                    (toControl as UserControls.AsistenteOfflineRecepcionPaso2)._negocioOffline = this.negocioOffline;
                    (toControl as UserControls.AsistenteOfflineRecepcionPaso2)._Binding();
                    break;
            }

            return lbCorrecto;
        }
        #endregion
        #region InitializeComponent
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
        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // frmAOffRecepcion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAOffRecepcion";
            this.Text = "Asistente de recepción de datos";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
