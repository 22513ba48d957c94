/*
 * Drives a three-step wizard (welcome, data and priorities, process) that sends offline data from
 * a central or branch, either through the user or unattended. The constructor runs the
 * business-rule checks, adds the pages and loads variables; _Init switches to automatic mode when
 * it receives parameters. In that mode OnShown fills in the configuration code and date range,
 * then clicks Next and Finish itself and exits the application. _ShowMessageOrNotify sends
 * messages as a dialog or as a notification, depending on the mode. The shared
 * AsistenteOffEnvioDatosBizRule and the injected IOfflineUnitOfWork are passed to the page
 * controls in _LoadWizardPage. Saving the welcome page validates the choices and hides the data
 * page for non-customised runs.
 */
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Visual.UserControls;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DependencyInjection = brinoria.global.DependencyInjection;


namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Wizard form for sending data; FormWizard handles the page sequence, and this class adds
    /// automatic execution, the save checks and the run step.
    /// </summary>
    public class frmAOffEnvioDatos : FormWizard
    {
        #region "Atributos"

        /// <summary>
        /// Business-rule state shared with every page control; it holds the configuration code,
        /// dates, flags and the run results read in _BeforeFinalizar.
        /// </summary>
        internal AsistenteOffEnvioDatosBizRule negocioOffline;
        /// <summary>
        /// Unit of work taken from the dependency injector in the constructor, handed to the data
        /// page, and disposed with the form.
        /// </summary>
        internal IOfflineUnitOfWork offlineUnitOfWork;
        /// <summary>
        /// Set to true by _Init when any parameter is passed; it selects notifications over dialogs
        /// and drives the unattended run in OnShown.
        /// </summary>
        private bool _Automatico;
        #endregion

        #region "Eventos"

        /// <summary>
        /// Configuration code for unattended runs, taken from the first _Init parameter and copied
        /// into negocioOffline in OnShown.
        /// </summary>
        private string _CodigoParaEjecucionAutomatica = string.Empty;

        private System.ComponentModel.IContainer components;

        #endregion

        #region "Constructores"

        public frmAOffEnvioDatos()
            : base()
        {
            _Pantalla = "WIZARD_OFF_ENV";

            InitializeComponent();

            ConstructorPrivado();
        }

        /// <summary>
        /// The checks run in order: group role, configuration exists, user permission, then fiscal
        /// year; each of the first three reports its message, closes and returns before any page is
        /// added.
        /// </summary>
        private void ConstructorPrivado()
        {
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = true;

            _Titulo = "Asistente de envío de datos";

            negocioOffline = new AsistenteOffEnvioDatosBizRule();
            // The unit of work is resolved before the checks, so it exists even when the
            // constructor returns early.
            offlineUnitOfWork = DependencyInjection.DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();

            //Se mira si es posible ejecutar el wizard de envío de datos desde este centro de gestion.
            if (!negocioOffline.ComprobacionesConfiguradoCentraloSucursal())
            {
                _ShowMessageOrNotify(
                    "El grupo de empresa desde el que intenta ejecutar envío de datos todavía no está configurado como Central o Sucursal, ejecute el asistente de configuración para configurar el grupo y poder realizar envío de datos.");
                this.Close();
                return;
            }

            if (!negocioOffline.ComprobacionesCreadoConfiguracion(false))
            {
                _ShowMessageOrNotify(
                    "No existe ninguna configuración de comunicaciones para enviar datos. Revise si ha configurado el grupo de empresa como Central o Sucursal o si ha creado configuración de comunicaciones ejecutando el asistente de configuración.");

                this.Close();
                return;
            }

            //Comprobamos si el usuario tiene o no acceso a ejecutar envío de datos.
            if (!negocioOffline.ComprobacionesUsuarioConfiguracion())
            {
                _ShowMessageOrNotify(
                    "El usuario no tiene permisos para ejecutar ninguna configuración de comunicaciones de tipo envío o " + Environment.NewLine +
                    "envío y recepción, revise permisos para el usuario en mantenimiento de configuración de comunicaciones.");

                this.Close();
                return;
            }
            PaginaPasoWizard oDatosPagina;

            //Comprobamos si ejercicio seleccionado es el ejercicio predeterminado de la empresa
            if (!negocioOffline.ValidacionEjercicioPredet())
            {
                string msg = "Se está ejecutando el asistente de envío de datos en un ejercicio que no es el predeterminado. " +
                Environment.NewLine + "Se enviarán datos del ejercicio " + EW_GLOBAL._GetVariable("wc_any") + Environment.NewLine + Environment.NewLine;
                // The automatic branch only sends a notification and goes on to build the pages.
                if (_Automatico)
                {
                    // Si estamos ejecutando de forma automática, le mostramos un mensaje informativo de que no se continua.
                    _ShowMessageOrNotify(msg);
                }
                else
                {
                    msg += "¿Deseas continuar con el proceso?";
                    // Any answer other than Yes closes the form before the pages are built.
                    if (FUNCTIONS._MessageBox(msg, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        this.Close();
                        return;
                    }
                }
            }

            // The finish button starts as "&Ejecutar", and _BeforeFinalizar depends on that text.
            this._FindControl("ewBtFinalizar").Text = "&Ejecutar";

            // Pages in display order; only the process page has _FinalizarEnabled true.
            oDatosPagina = new PaginaPasoWizard
            {
                _NombrePagina = "pgBienvenida",
                _DescripcionPaso = "Bienvenida",
                _DescripcionLargaPaso = "Bienvenido al asistente de envío de de datos.",
                _ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineEnvioPaso1",
                _Video = "",
                _FinalizarEnabled = false

            };

            _ListaPaginas.Add(oDatosPagina);

            oDatosPagina = new PaginaPasoWizard
            {
                _NombrePagina = "pgDatosEnviarPrioridades",
                _DescripcionPaso = "Datos a enviar",
                _DescripcionLargaPaso = "En este apartado puede definir qué datos se envían y las prioridades, teniendo en cuenta configuración realizada en el paso anterior. ",
                _ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineEnvioPaso2",
                _FinalizarEnabled = false
            };
            _ListaPaginas.Add(oDatosPagina);

            oDatosPagina = new PaginaPasoWizard
            {
                _NombrePagina = "pgProceso",
                _DescripcionPaso = "Proceso",
                _DescripcionLargaPaso = "En este apartado se realizarará el envío de datos.",
                _ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineEnvioPaso3",
                _Video = "",
                _FinalizarEnabled = true

            };

            this._ListaPaginas.Add(oDatosPagina);

            // Variables are loaded after the checks pass and the pages exist.
            negocioOffline.Cargar_Variables();

            this._FinalizarSinSalir = true;
            this._PermitirNavegacionPasos = false;
        }

        #endregion

        #region "Métodos"

        /// <summary>
        /// Any non-empty parameter array turns on automatic mode; for example ["X1"] sets
        /// _Automatico true and the code to "X1". Extra parameters are ignored.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            if (taParams.Count() > 0)
            {
                _Automatico = true;
                _CodigoParaEjecucionAutomatica = taParams[0].ToString();
            }
            return base._Init(taParams);
        }

        /// <summary>
        /// Warning dialog that does nothing in automatic mode.
        /// </summary>
        protected void _ShowMessage(string message)
        {
            if (_Automatico) return;

            this._MessageBox(message, "Asistente de envío de datos", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Manual mode shows a warning dialog and returns the user's answer. Automatic mode sends
        /// an info notification instead and returns OK.
        /// </summary>
        protected DialogResult _ShowMessageOrNotify(string message)
        {
            DialogResult result = DialogResult.OK;
            if (!this._Automatico)
                result = this._MessageBox(message, "Asistente de recepción de datos", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            else
                FUNCTIONS._Notificacion("Recepción datos Offline automática", "Asistente de recepción de datos", message, "", "brinoria.objetos", "Notificador", "info", false);
            return result;
        }

        /// <summary>
        /// Information dialog, also silent in automatic mode, so the final outcome is only shown to
        /// a user.
        /// </summary>
        protected void _ShowMessageInfo(string message)
        {
            if (_Automatico) return;

            this._MessageBox(message, "Asistente de envío de datos", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        #region Métodos
        /// <summary>
        /// In automatic mode the wizard drives itself once the form is visible, so this runs after
        /// the base OnShown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Clearing AcceptButton means pressing Enter does not click any wizard button.
            this.AcceptButton = null;

            if (_Automatico)
            {
                this._MenuOpcionesBoton = false;
                EW_GLOBAL.ValorEnClave_VarGlob("wl_nomessagebox", true);

                // Values are set before the simulated clicks, so the welcome-page checks in
                // _SaveWizardPage see this code and date range.
                negocioOffline.CodigoConfiguracion = _CodigoParaEjecucionAutomatica;

                negocioOffline.IsAutomatica = true;
                // The range runs from GetDateIni up to the current time; with IsPersonalizada set,
                // the save check needs FechaInicial no later than this.
                negocioOffline.FechaInicial = negocioOffline.GetDateIni();
                negocioOffline.FechaFinal = DateTime.Now;

                // The first page's binding runs again so it reflects the values just set, but only
                // when the active control is an AsistenteOfflineEnvioPaso1.
                if (this._ActivePage._ControlPagina is AsistenteOfflineEnvioPaso1)
                    ((AsistenteOfflineEnvioPaso1)this._ActivePage._ControlPagina)._Binding();

                // Next saves the welcome page and Finish starts the run; Application.Exit then
                // ends the whole application, not only this form.
                this._Siguiente.PerformClick();
                this._Finalizar.PerformClick();
                Application.Exit();
            }
        }
        #endregion Métodos

        /// <summary>
        /// Reaching the process page by Next, or coming back from the finish, resets the button to
        /// "&amp;Ejecutar"; read-only users then get back and next disabled.
        /// </summary>
        protected override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            if (toPagina != null)
            {
                if (toPagina._NombrePagina == "pgProceso")
                {
                    if (teOrigen == FormWizard.eOrigenRevisarControles.SiguienteFinOk)
                        this._Finalizar.Text = "&Ejecutar";
                    else if (teOrigen == FormWizard.eOrigenRevisarControles.AnteriorFin)
                        this._Finalizar.Text = "&Ejecutar";
                }
                base._RevisarControles(teOrigen, toPagina);
                if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
                {
                    this._Anterior.Enabled = false;
                    this._Siguiente.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Only the welcome page is validated. Each failure reports through _ShowMessageOrNotify
        /// and returns false without calling the base.
        /// </summary>
        protected override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {

            if (toPagina._NombrePagina == "pgBienvenida")
            {
                if (string.IsNullOrWhiteSpace(negocioOffline.CodigoConfiguracion))
                {
                    _ShowMessageOrNotify("Es necesario seleccionar la configuración de comunicaciones que se desea utilizar.");
                    return false;
                }

                // IsFTP selects the FTP test with the configuration's ftp_user_data. Otherwise the
                // OneDrive test for IdConf is called with a newly constructed FtpUserData.
                if (negocioOffline.IsFTP)
                {
                    OfflineUpAndDownFTP_Impl upAndDownFTP_ = new OfflineUpAndDownFTP_Impl();
                    if (!upAndDownFTP_.Comprobar_Conexion(negocioOffline.ftp_user_data, false))
                    {
                        _ShowMessageOrNotify("Configuración incorrecta. Los datos de la cuenta FTP no estan correctamente declarados.");
                        return false;
                    }
                }
                else
                {
                    OfflineUpAndDownOneDrive_Impl upAndDownOneDrive_ = new OfflineUpAndDownOneDrive_Impl(negocioOffline.IdConf);
                    if (!upAndDownOneDrive_.Comprobar_Conexion(new FtpUserData(), false))
                    {
                        _ShowMessageOrNotify("Configuración incorrecta. Los datos de la cuenta ONEDRIVE no estan correctamente declarados.");
                        return false;
                    }

                }

                // Branch selection is required only for a central running a customised send.
                if (negocioOffline.IsCentral && negocioOffline.IsPersonalizada && !negocioOffline.AlmenosUnoMarcadaActivaPaso1())
                {
                    _ShowMessageOrNotify("Es necesario marcar, como mínimo, una sucursal que esté configurada como activa.");
                    return false;
                }

                // Only customised runs check dates: 10 March to 5 March is rejected, while equal
                // dates pass.
                if (negocioOffline.IsPersonalizada && negocioOffline.FechaInicial > negocioOffline.FechaFinal)
                {
                    _ShowMessageOrNotify("La fecha final no puede ser inferior a la inicial.");
                    return false;
                }

                // The next page is marked not loaded and its control dropped, so it is built again
                // from the current choices.
                _ListaPaginas[_PaginaActiva + 1]._Cargada = false;
                _ListaPaginas[_PaginaActiva + 1]._ControlPagina = null;

                // A non-customised run marks the data and priorities page _NoDisponible; for
                // example, IsPersonalizada false passes true.
                PaginaActivar("pgDatosEnviarPrioridades", !negocioOffline.IsPersonalizada);
            }

            return base._SaveWizardPage(toPagina, toWorker);
        }

        /// <summary>
        /// Acciones que se desarrollarán justo antes de que se finalice el proceso de todo el wizard
        /// </summary>
        protected override bool _BeforeFinalizar()
        {

            if (this._Finalizar.Text == "&Ejecutar")
            {
                string tcFinalizar = "Se ha finalizado el proceso de envío de datos con errores, revise el registro de comunicaciones para obtener más detalle de los errores que se han producido.";
                // Traced: Ejecutar false gives 3; true with no Incidencias gives 1; true with
                // Incidencias and no Error gives 2; Incidencias with Error stays 3.
                int tiResultado = 3;
                //La siguiente página es la del proceso, si le he dado a ejecutar, comprobamos resultado
                if (((AsistenteOfflineEnvioPaso3)this._ActivePage._ControlPagina).Ejecutar())
                {
                    //Si retorna true significa que todo ha ido correctamente
                    if (negocioOffline.Incidencias)
                    {
                        if (!negocioOffline.Error)
                        {
                            tcFinalizar = "Se ha finalizado el proceso de envío de datos con incidencias, revise el registro de comunicaciones para obtener más detalle de las incidencias que se han producido.";
                            tiResultado = 2;
                        }
                    }
                    else
                    {
                        tcFinalizar = "Se ha finalizado el proceso de envío de datos correctamente, si desea revisar el detalle de los datos enviados consulte el registro de comunicaciones.";
                        tiResultado = 1;
                    }

                }

                ((AsistenteOfflineEnvioPaso3)this._ActivePage._ControlPagina).MostrarResultado(tcFinalizar, tiResultado, negocioOffline.IdLog, negocioOffline.IdConf);

                // After the run only finishing is possible: back, next and cancel are hidden and
                // disabled.
                this._Finalizar.Text = "&Finalizar";
                this._Anterior.Visible = false;
                this._Anterior.Enabled = false;
                this._Siguiente.Visible = false;
                this._Siguiente.Enabled = false;

                this._Cancelar.Visible = false;
                this._Cancelar.Enabled = false;

                // In automatic mode this message is skipped, though the result still goes to the
                // process page.
                this._ShowMessageInfo(tcFinalizar);
            }
            else
            {
                // Clearing the flag on the second click lets the base finish and leave the wizard.
                _FinalizarSinSalir = false;
            }
            return base._BeforeFinalizar();
        }





        /// <summary>
        /// Evento que salta cada vez que se carga una página del wizard
        /// </summary>
        protected override bool _LoadWizardPage(string tcNombrePagina, object toControl)
        {
            bool llCargada = true;


            switch (tcNombrePagina)
            {
                case "pgBienvenida":
                    (toControl as AsistenteOfflineEnvioPaso1)._negocioOffline = negocioOffline;
                    (toControl as AsistenteOfflineEnvioPaso1)._Binding();
                    break;
                case "pgDatosEnviarPrioridades":
                    (toControl as AsistenteOfflineEnvioPaso2)._negocioOffline = negocioOffline;
                    (toControl as AsistenteOfflineEnvioPaso2)._offlineUnitOfWork = offlineUnitOfWork;
                    (toControl as AsistenteOfflineEnvioPaso2)._Binding();
                    (toControl as AsistenteOfflineEnvioPaso2)._LoadWizardPages();
                    break;
                case "pgProceso":
                    (toControl as AsistenteOfflineEnvioPaso3)._negocioOffline = negocioOffline;
                    (toControl as AsistenteOfflineEnvioPaso3)._Binding();
                    break;

            }
            return llCargada;
        }

        /// <summary>
        /// Sets the named page's _NoDisponible to tlActivo; nothing happens when no page has that
        /// name.
        /// </summary>
        private void PaginaActivar(string tcPagina, bool tlActivo)
        {
            PaginaPasoWizard loPagina = null;

            if (PaginaObtener(tcPagina, ref loPagina)) { loPagina._NoDisponible = tlActivo; }
        }

        /// <summary>
        /// Returns whether a page named tcPagina exists, with the first match in toPagina and null
        /// when none matches.
        /// </summary>
        private bool PaginaObtener(string tcPagina, ref PaginaPasoWizard toPagina)
        {
            toPagina = _ListaPaginas.Find(x => x._NombrePagina == tcPagina);
            if (toPagina == null) { return false; }
            return true;
        }


        #endregion

        /// <summary>
        /// The unit of work is disposed in the same branch as components, only when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                offlineUnitOfWork.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Método generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Size = new System.Drawing.Size(209, 19);
            // 
            // frmAOffEnvioDatos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAOffEnvioDatos";
            this.Text = "Asistente de envío de datos";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
