/*
 * Drives a step-by-step update or migration wizard on top of the FormWizard base, which calls back
 * into this form by page name to load, validate and save each step. The constructor registers the
 * pages, and the configuration step checks paths, Internet access, add-on compatibility, the
 * backup folder and the version direction. The progress step then runs Actualizar on the worker
 * the base passes in, and its progress events feed the progress control. In unattended runs, JSON
 * or positional command-line arguments trigger that same configuration check inside the
 * constructor, and _Shown clicks Next automatically. Most settings and results pass through the
 * shared static Params rather than through form fields.
 */
using Instalador.Clases;
using Instalador.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml;
using FormWizard = CallaBex.S50.WizardBase.Forms.FormWizard;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;
using PaginaPasoWizard = CallaBex.S50.WizardBase.Clases.PaginaPasoWizard;


namespace Instalador.Forms {
    /// <summary>
    /// The form itself holds only wizard plumbing: the page being saved, the worker, the running
    /// update, the configuration control and the exit flag. Everything the update needs is read
    /// from or written to Params, so the order in which pages are saved decides what Params holds
    /// when the progress page runs.
    /// </summary>
    public class frmActuaAsistente : FormWizard {
        /// <summary>
        /// Set by _SaveWizardPage before each save handler runs; the save handlers and the progress
        /// event read the page control from here instead of taking it as a parameter.
        /// </summary>
        private PaginaPasoWizard _oPagina;
        /// <summary>
        /// Worker handed in by the base on the last save; SavePaginaProgreso passes it to
        /// Actualizar so that the update can report progress.
        /// </summary>
        private BackgroundWorker _oWorker;
        /// <summary>
        /// Created fresh on each progress save. The progress event, the finish page,
        /// OpenApplication and the closing guard all read it, and each of them handles or skips the
        /// null case before the update has started.
        /// </summary>
        private Actualizar _oActualizar;
        private string _Contrato;
        /// <summary>
        /// Configuration control from the last load of pgConfigura. It is kept so that its terminal
        /// event can be unhooked on reload, and so that the backup folder and update type can be
        /// pushed back into its UI.
        /// </summary>
        private ActuaConfigura _ControlConfigura;
        /// <summary>
        /// Created lazily on the first welcome save and reused on later attempts.
        /// </summary>
        private Framework _oFramework;
        /// <summary>
        /// Raised when an add-on or version check decides the wizard should quit. The constructor
        /// reads it afterwards, so it only takes effect there if unattended verification already
        /// ran in ConfigAutomatic.
        /// </summary>
        private bool _SalirAsistente;
        private IContainer components;

        /// <summary>
        /// Mirrors the progress page's error flag after the update runs, so callers can read the
        /// outcome once the form has closed.
        /// </summary>
        public bool _ProcesoFinalizadoConIncidencias { get; private set; }

        private string _NombreProducto = "";
        private string _UrlNovedades = "https://help.example/help50c/Content/TIMELINE/timeline.htm";
        /// <summary>
        /// Log target for MostrarMensaje under LiveUpdate; it stays empty until the first message
        /// and is then reused.
        /// </summary>
        private string _FileLogAsistente = string.Empty;

        /// <summary>
        /// Interactive entry with no arguments: no unattended configuration is attempted, so the
        /// pages added depend on whatever Params._Automatic already holds.
        /// </summary>
        public frmActuaAsistente() {
            InitializeComponent();
            this.ConstructorPrivado();
        }

        /// <summary>
        /// ConfigAutomatic must run before ConstructorPrivado, because the page list and the
        /// early-close hookup both read Params._Automatic, Params._ViaActualizacion and
        /// _SalirAsistente as ConfigAutomatic left them.
        /// </summary>
        public frmActuaAsistente(string[] args) {
            InitializeComponent();
            this.ConfigAutomatic(args);
            this.ConstructorPrivado();
        }

        /// <summary>
        /// Shared setup: it loads Params, resolves the product name and version from the running
        /// executable, fills the wizard texts and links, builds the caption and page list, and logs
        /// the start parameters.
        /// </summary>
        private void ConstructorPrivado() {
            Params.CargarDatos();
            string _Folder = Functions._GetFolderName();
            string _Ejecutable = Functions._GetEjecutableName(true);
            string path = Path.Combine(_Folder, _Ejecutable);
            string text = string.Empty;
            // When the identifier cannot be read from the executable, an empty string is passed
            // on, and _ConfigurarNombreProducto is left to choose the product name from that.
            if (!Functions._GetIdAlliance(path, ref text)) {
                text = string.Empty;
            }
            Params._ConfigurarNombreProducto(text);
            this._Titulo = "";
            // Copied only after _ConfigurarNombreProducto has run, so the field holds the
            // configured name rather than its earlier value.
            this._NombreProducto = Params._NombreProducto;
            Directory.GetCurrentDirectory();
            string _Folder2 = Functions._GetFolderName();
            string _Ejecutable2 = Functions._GetEjecutableName(true);
            // The version must be known before Apariencia runs, because the caption embeds
            // Params._AssemblyVersion.
            Params._AssemblyVersion = Functions._GetFileVersion(Path.Combine(_Folder2, _Ejecutable2));
            this._LlamarProcesoTexto = "¿Dudas en la " + Params._ObtenerTextoActua("actualización") + "? ";
            this._VerDescripcionLarga = false;
            this._TextoUrlGuia = "Consultar guía de " + Params._ObtenerTextoActua("actualización");
            this._VerTelefonoAyuda = false;
            this._VerTelefonoLlamar = true;
            this._VerGuia = true;
            this._Contrato = this.GetEula();
            this._UrlMarketing = "";
            this._VerRequisitos = true;
            this._LlamarUrl = "";
            this._MarguenIzqGuias = -10;
            this._LlamarUrl = "http://callme.example/callme-telefono.asp?origen=instalador";
            // The help guide depends on the application type: the update type opens an online help
            // page, and the migration type opens a PDF guide under the download base URL.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50) {
                this._UrlGuia = "https://help.example/help50c/Content/INSTALACION/asistente-actualizacion.htm";
            } else {
                this._UrlGuia = Params._UrlDescargasSage50 + "documentacion/ZallaviaToSage50MigrationGuide.pdf";
            }

            this._UrlRequisitos = Params._UrlDescargasSage50 + "documentacion/Requisitos_Hardware_Callevan.pdf";
            base.MaximizeBox = false;
            base.MinimizeBox = true;
            this.Apariencia();
            // Interactive runs get the welcome, configuration and notification pages, plus DTS
            // validation for Zallavia. Progress and finish pages are always added.
            if (!Params._Automatic) {
                this.AddPagina("pgWelcome", "Bienvenida", "", "Instalador.UserControls.ActuaWelcome", "Bienvenida", "");
                this.AddPagina("pgConfigura", "Configuración", "", "Instalador.UserControls.ActuaConfigura", "Configuración proceso " + Params._ObtenerTextoActua("actualización"), "");
                this.AddPagina("pgNotificaciones", "Configuración noticias", "", "Instalador.UserControls.InstaladorNotifica", "Configuración noticias", "");
                if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia) {
                    this.AddPagina("pgValidarDTS", "Validación", "", "Instalador.UserControls.ActuaDTSValidacion", "Validación proceso " + Params._ObtenerTextoActua("actualización"), "");
                }
            }
            // The progress page's last argument sets the Next button text to start the update; its
            // load handler sets the same text again.
            this.AddPagina("pgProgreso", Params._ObtenerTextoActua("Actualización"), "", "Instalador.UserControls.ActuaProgress", Params._ObtenerTextoActua("Actualización") + " de " + this._NombreProducto, "&Empezar");
            this.AddPagina("pgFinalizar", "Fin del proceso", "", "Instalador.UserControls.ActuaTerminar", "Fin del proceso", "");

            // These entries go to the start log before the form is shown, which records how
            // unattended runs were configured even when the form never becomes visible.
            Functions._SaveLog(Params._LogFileInicio, "Versión: " + Params._AssemblyVersion);
            Functions._SaveLog(Params._LogFileInicio, "Automático: " + (Params._Automatic ? "Si" : "No"));
            Functions._SaveLog(Params._LogFileInicio, "Via actualización: " + Params._ViaActualizacion.ToString());
            // When unattended verification already decided to quit on a Cloud or LiveUpdate run,
            // the form is made fully transparent and closes itself as soon as it is shown, so no
            // wizard flashes on screen.
            if (Params._ViaActualizacion == eViaActualizacion.Cloud || Params._ViaActualizacion == eViaActualizacion.LiveUpdate) {
                if (this._SalirAsistente) {
                    base.Opacity = 0.0;
                    base.Shown += this.frmActuaAsistente_CloseOnStart;
                }
            }
        }

        /// <summary>
        /// Called by the base each time a page control is loaded. The page title is copied onto
        /// controls derived from the wizard user control, and the work is then routed by page name.
        /// pgNotificaciones has no case, so it loads with result true.
        /// </summary>
        protected internal override bool _LoadWizardPage(PaginaPasoWizard toPaginaPaso, object toControl) {
            bool result = true;
            string nombrePagina = toPaginaPaso._NombrePagina;
            InstaladorBase instaladorBase = toControl as InstaladorBase;
            if (instaladorBase != null) {
                instaladorBase._Titulo = toPaginaPaso._Titulo;
            }
            Functions._SaveLog(Params._LogFileInicio, "Cargar p\u00e1gina: " + nombrePagina);
            string text = nombrePagina;
            switch (text) {
                case "pgWelcome":
                    result = this.LoadPaginaWelcome(toControl);
                    break;
                case "pgConfigura":
                    result = this.LoadPaginaConfigura(toControl);
                    break;
                case "pgProgreso":
                    result = this.LoadPaginaProgreso(toControl);
                    break;
                case "pgFinalizar":
                    result = this.LoadPaginaFinalizar(toControl);
                    break;
                case "pgValidarDTS":
                    result = this.LoadPaginaValidarDTS(toControl);
                    break;
            }
            Functions._SaveLog(Params._LogFileInicio, "Cargar p\u00e1gina finalizada.");
            return result;
        }

        /// <summary>
        /// No page needs work after loading; returning true lets the base continue.
        /// </summary>
        protected internal override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl) {
            return true;
        }

        /// <summary>
        /// Called by the base when leaving a page with Next. Returning false keeps the wizard on
        /// that page. A page with no control counts as saved, and it returns before _oPagina and
        /// _oWorker are overwritten. pgFinalizar has no case and always passes.
        /// </summary>
        protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker) {
            bool result = true;
            if (toPagina._ControlPagina == null) {
                return true;
            }
            this._oPagina = toPagina;
            this._oWorker = toWorker;
            string nombrePagina = toPagina._NombrePagina;
            Functions._SaveLog(Params._LogFileInicio, "Guardar p\u00e1gina: " + nombrePagina);
            string text = nombrePagina;
            switch (text) {
                case "pgWelcome":
                    result = this.SavePaginaWelcome();
                    break;
                case "pgConfigura":
                    result = this.SavePaginaConfigura();
                    break;
                case "pgNotificaciones":
                    result = this.SavePaginaNotificaciones();
                    break;
                case "pgProgreso":
                    result = this.SavePaginaProgreso();
                    break;
                case "pgValidarDTS":
                    result = this.SavePaginaValidaDts();
                    break;
            }
            Functions._SaveLog(Params._LogFileInicio, "Guardar p\u00e1gina finalizada");
            return result;
        }

        /// <summary>
        /// Restyles the Next button at two points: a neutral grey with black text when the progress
        /// page starts, and white text on green when the finish page is reached after either a good
        /// or a failed update.
        /// </summary>
        protected internal override void _RevisarControles(FormWizard.eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina) {
            if (toPagina._NombrePagina == "pgProgreso" && teOrigen == FormWizard.eOrigenRevisarControles.SiguienteInicio) {
                base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonSiguiente, FormWizard.eControlesRevisarPropiedades.ForeColor, Color.FromArgb(0, 0, 0));
                base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonSiguiente, FormWizard.eControlesRevisarPropiedades.BackColor, Color.FromArgb(224, 224, 224));
            }
            if (toPagina._NombrePagina == "pgFinalizar" && (teOrigen == FormWizard.eOrigenRevisarControles.SiguienteFinOk || teOrigen == FormWizard.eOrigenRevisarControles.SiguienteFinFail)) {
                base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonSiguiente, FormWizard.eControlesRevisarPropiedades.ForeColor, Color.FromArgb(255, 255, 255));
                base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonSiguiente, FormWizard.eControlesRevisarPropiedades.BackColor, Color.FromArgb(65, 169, 64));
            }
        }

        /// <summary>
        /// Unattended runs press Next by themselves once the form appears, which saves the first
        /// page without user input. If the run is not meant to be visible, the form is then closed.
        /// </summary>
        protected internal override bool _Shown() {
            if (Params._Automatic) {
                base._ClickBotones("siguiente");
                if (!Params._AutomaticVisible) {
                   Close();
                }
            }
            return true;
        }

        protected internal override bool _CancelWizard(BackgroundWorker toWorker) {
            return true;
        }

        /// <summary>
        /// The finish page's check boxes decide whether the application is started and whether the
        /// news page is opened. Nothing happens if the finish control is of another type.
        /// </summary>
        protected internal override bool _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker) {
            ActuaTerminar actuaTerminar = toPagina._ControlPagina as ActuaTerminar;
            if (actuaTerminar != null) {
                if (actuaTerminar._OpenApplication) {
                    this.OpenApplication(false);
                }
                if (actuaTerminar._OpenNovedades) {
                    Functions.OpenUrl(this._UrlNovedades);
                }
            }
            return true;
        }

        protected internal override void _ShowUrlMarketing() {
            if (!string.IsNullOrEmpty(this._UrlMarketing)) {
                Functions.OpenUrl(this._UrlMarketing);
            }
        }

        /// <summary>
        /// The caption tells the two application types apart: the update type gets an update-wizard
        /// title, and any other type gets a migration title. Both end with the version in
        /// parentheses.
        /// </summary>
        private void Apariencia() {
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50) {
                this._Caption = string.Concat(new string[]
                {
                    this._NombreProducto,
                    " - Asistente de actualización (v. ",
                    Params._AssemblyVersion,
                    ")"
                });
                return;
            }
            this._Caption = string.Concat(new string[]
            {
                this._NombreProducto,
                " - Asistente de migración de Zallavia (v. ",
                Params._AssemblyVersion,
                ")"
            });
        }

        /// <summary>
        /// Checks run in order and each failure keeps the user on the welcome page: operating
        /// system requirement, single instance, .NET framework, and acceptance of the conditions.
        /// </summary>
        private bool SavePaginaWelcome() {
            ActuaWelcome actuaWelcome = (ActuaWelcome) this._oPagina._ControlPagina;
            bool result;
            if (actuaWelcome == null) {
                result = false;
            } else {
                // When the requirement fails, a message is always shown. The wizard continues only
                // if _GetLabelConfigValue returns true for the [REQUISITO_SO] label, which lets
                // the requirement be overridden by configuration.
                if (!Functions._RequisitosVersionSO(PlatformID.Win32NT, 10, 1, 0)) {
                    Functions._MessageBox(Params._GetMessage(Params.eTipoMensaje.nocompatible), "", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    if (!Functions._GetLabelConfigValue("[REQUISITO_SO]", "NO")) {
                        return false;
                    }
                }
                if (Params._CheckInstancia && !this.CheckInstanciaPrevia()) {
                    this.MostrarMensaje("Se ha detectado otra instancia del mismo ejecutable. " + Environment.NewLine + "Para continuar solamente puede haber una instancia en ejecución.", MessageBoxIcon.Exclamation);
                    result = false;
                } else {
                    if (this._oFramework == null) {
                        this._oFramework = new Framework();
                    }
                    // Under LiveUpdate the framework error goes through MostrarMensaje, which only
                    // logs it. Otherwise the Framework object shows its own message. In both cases
                    // the page is not saved.
                    if (!this._oFramework._CheckFramework()) {
                        if (Functions._ActualizacionLiveUpdate()) {
                            this.MostrarMensaje(this._oFramework._MsgError, MessageBoxIcon.Exclamation);
                        } else {
                            this._oFramework._PresentarMensaje();
                        }

                        result = false;
                    } else {
                        // The message only explains why the page was refused; the check box state
                        // is the actual result.
                        if (!actuaWelcome.chCondiciones.Checked) {
                            this.MostrarMensaje("Es necesario aceptar las condiciones para continuar el asistente.", MessageBoxIcon.Exclamation);
                        }
                        result = actuaWelcome.chCondiciones.Checked;
                    }
                }
            }
            return result;
        }

        private bool LoadPaginaWelcome(object toControl) {
            return true;
        }

        /// <summary>
        /// Each time the configuration control is loaded, the handler is moved from the previous
        /// control to the new one, so a rebuilt control does not leave an old subscription firing.
        /// The backup folder is then refreshed for the terminal that is already selected.
        /// </summary>
        private bool LoadPaginaConfigura(object toControl) {
            bool result;
            if (toControl == null) {
                result = true;
            } else {
                if (this._ControlConfigura != null) {
                    this._ControlConfigura._TerminalSeleccionado -= this.RefrescarRutaBackupTerminal;
                }
                this._ControlConfigura = (ActuaConfigura) toControl;
                this._ControlConfigura._TerminalSeleccionado += this.RefrescarRutaBackupTerminal;
                this.RefrescarRutaBackupTerminal(this._ControlConfigura, EventArgs.Empty);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Sets the start button text and gives the progress control its web page, local base image
        /// and animated image under the download base URL.
        /// </summary>
        private bool LoadPaginaProgreso(object toControl) {
            bool result;
            if (toControl == null) {
                result = true;
            } else {
                this._TextoBotonSiguiente = "Empezar";
                ActuaProgress actuaProgress = (ActuaProgress) toControl;
                actuaProgress._Url = "http://www.installer.example/ventana_instalacion_s50/default.html";
                actuaProgress._Url_Imagen = Properties.Resources.progress_base;
                actuaProgress._Url_Imagen_Conex = Params._UrlDescargasSage50 + "documentacion/images/Privolia_Animacion_2026.gif";
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Raised by the base worker during the update. It reads the step text from _oActualizar
        /// and the percentage from the event, so it depends on SavePaginaProgreso having set
        /// _oPagina and _oActualizar before the first report.
        /// </summary>
        protected internal override void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            ActuaProgress actuaProgress = (ActuaProgress) this._oPagina._ControlPagina;
            if (actuaProgress != null) {
                actuaProgress._TextProgreso = this._oActualizar._TextStep;
                actuaProgress._BarraProgreso = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Runs the update itself. Returning true moves on to the finish page. Returning false with
        /// _Finish set ends the wizard instead, either because compatibility rules stopped the run
        /// or because the alternative update path ran.
        /// </summary>
        private bool SavePaginaProgreso() {
            ActuaProgress loControl = (ActuaProgress) this._oPagina._ControlPagina;

            if (loControl == null) {
                return false;
            } else {
                bool llVersionCorrectaInstalacion = false;
                string lcRutaBase = string.Empty;
                // In interactive runs the installed version is checked first. A compatible
                // installation with a base path switches to the _Actualizar7800 path. A compatible
                // installation without a path, or an incompatible one where the
                // compatible-terminals dialog reports true, ends the wizard without updating.
                if (!Params._Automatic) {
                    NoCompatible loNoCompatible = new NoCompatible();
                    if (loNoCompatible._VersionCorrectaInstalacion()) {
                        if (!string.IsNullOrWhiteSpace(loNoCompatible._RutaBase)) {
                            lcRutaBase = loNoCompatible._RutaBase;
                            llVersionCorrectaInstalacion = true;
                        } else {
                            this._Finish = true;
                            return false;
                        }
                    }
                    if (!llVersionCorrectaInstalacion && loNoCompatible._ShowTerminalesCompatibles()) {
                        this._Finish = true;
                        return false;
                    }
                }


                // Invoke runs the assignment on the control's own thread, because this save
                // handler can be called from the base worker thread.
                loControl.Invoke(new MethodInvoker(() => loControl._Iniciar = true));

                Functions._SaveLog(Params._LogFileInicio, "Inicio actualización ...");

                this._oActualizar = new Actualizar();
                if (!llVersionCorrectaInstalacion) {
                    bool result = this._oActualizar._Actualizar((BackgroundWorker) this._oWorker);
                    // A page error is recorded when the update returns false or reports an error
                    // internally. The base can then show the failed finish state.
                    this._oPagina._ExisteError = (!result || this._oActualizar._ExisteError);

                    this._ProcesoFinalizadoConIncidencias = this._oPagina._ExisteError;
                } else {
                    // This path still records the error state, but always finishes the wizard
                    // right away and returns false instead of moving to the finish page.
                    bool result = this._oActualizar._Actualizar7800((BackgroundWorker) this._oWorker, lcRutaBase);
                    this._oPagina._ExisteError = (!result || this._oActualizar._ExisteError);

                    this._ProcesoFinalizadoConIncidencias = this._oPagina._ExisteError;
                    this._Finish = true;
                    return false;
                }
                Functions._SaveLog(Params._LogFileInicio, "Finalizado actualización ...");

                return true;
            }
        }

        /// <summary>
        /// Validates the configuration and prepares Params for the update. It is called both when
        /// leaving the page and from VerificarAutomatic in unattended runs, so it must work without
        /// any page control. Each failed check shows or logs a message and returns false.
        /// </summary>
        private bool SavePaginaConfigura() {
            if (!Functions._CheckRutaTerminal(Params._Rutaterminal, false)) {
                this.MostrarMensaje(Functions._MsgError, MessageBoxIcon.Exclamation);
                return false;
            }
            if (!Functions._CheckRutaServidor(Params._Rutaservidor)) {
                this.MostrarMensaje(Functions._MsgError, MessageBoxIcon.Exclamation);
                return false;
            }
            if (Params._Origen == TipoOrigen.Local && !Functions._EsRutaCd(Params._Rutainstall)) {
                this.MostrarMensaje("La ruta origen no es una ruta válida.", MessageBoxIcon.Exclamation);
                return false;
            }
            // The Internet check is skipped while a debugger is attached. Otherwise both
            // connectivity probes must succeed when the update source is the Internet.
            if (!Debugger.IsAttached && Params._Origen == TipoOrigen.Internet && (!Functions._InternetOk("https://www.google.com") || !Functions._InternetOk2("https://www.google.com"))) {
                this.MostrarMensaje("No se ha detectado conexión a Internet, no se puede continuar con el proceso.", MessageBoxIcon.Exclamation);
                return false;
            }
            Actualizar actualizar = new Actualizar();
            if (!actualizar._CargarInformacion()) {
                // The error string from main_s50 is added in parentheses only when it holds text.
                // For example, a failure with an empty error string produces the message with
                // nothing in the parentheses' place.
                string text = !string.IsNullOrWhiteSpace(main_s50._ErrorString) ? " (" + main_s50._ErrorString + ")" : "";
                this.MostrarMensaje("No se ha podido cargar la información para actualizar " + text + ".", MessageBoxIcon.Exclamation);
                return false;
            }
            // Pending news is removed once the update information has loaded, before any add-on
            // check can stop the run.
            Params._GestionNotificaciones._EliminarNews();
            
            // An incompatible add-on blocks the update. On Cloud or LiveUpdate runs the wizard is
            // also marked to exit, and an earlier exit flag is never cleared here.
            if (!this.RevisarAddonsNoCompatibles()) {
                this._SalirAsistente = (Params._ViaActualizacion == eViaActualizacion.Cloud || Params._ViaActualizacion == eViaActualizacion.LiveUpdate || this._SalirAsistente) ;
                return false;
            }
            // _CopiaSeguridad is overwritten with the lookup result. When no folder is found and
            // none is chosen, the backup is switched off instead of failing the page.
            if (Params._CopiaSeguridad) {
                Params._CopiaSeguridad = this._ObtenerCarpetasBackupGrupos(true);
            }
            // The count of earlier attempts is read for every application type, but it is only
            // used on the update-type path below.
            int num = Params._GestionResultados._ObtenerIntentos();

            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50) {
                string text2 = string.Empty;
                // With zero earlier attempts nothing is logged unless the type change below adds
                // text. For example, one earlier attempt logs only the attempt count.
                if (num > 0) {
                    text2 = string.Format("Número de intentos de actualización anteriores: {0}", num);
                }
                // On the Privolia path, a fast update is switched to repair-and-update after more
                // than two previous attempts. For example, three earlier attempts with Rapida
                // gives Total, and the combo moves to index 1 on its UI thread. The combo is
                // skipped when no configuration control was loaded, as in unattended runs.
                if (Params._TipoActualizacion == TipoActualizacion.Diferencial && num > 2) {
                    text2 += ", cambiado el tipo de actualización a 'Reparar y actualizar'";
                    Params._TipoActualizacion = TipoActualizacion.Total;
                    this._ControlConfigura?._ComboTipoActua.Invoke(new MethodInvoker(() => this._ControlConfigura._ComboTipoActua.SelectedIndex = 1));
                }
                if (!string.IsNullOrWhiteSpace(text2)) {
                    Params._GuardarMensajeLog("Intentos", text2);
                }
            }

            // Runs after the backup and attempt handling, so a downgrade refused here still leaves
            // those Params changes in place.
            if (!this.ComprobarVersion()) {
                return false;
            }
            // For Zallavia, when the next page is not the DTS validation page, its control is
            // dropped so that it is rebuilt on its next load.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia && this._PaginaActiva + 1 < this._ListaPaginas.Count() && this._ListaPaginas[this._PaginaActiva + 1]._ClasePagina != "Instalador.UserControls.ActuaDTSValidacion") {
                this._ListaPaginas[this._PaginaActiva + 1]._Cargada = false;
                this._ListaPaginas[this._PaginaActiva + 1]._ControlPagina = null;
            }
            // The notifications page is shown or hidden last, after all checks have passed.
            this.ControlNotificaciones();
            return true;
        }

        /// <summary>
        /// Splits Params._versionCd on dots and returns the requested part as an integer. An empty
        /// version returns 0, and a part that does not parse also returns 0. For example, a version
        /// of 2026.1.0 gives 2026 for part 0.
        /// </summary>
        private int GetPart(int tnPart) {
            List<string> list = Params._versionCd.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            if (list == null || list.Count == 0) {
                return 0;
            }
            if (list.Count < tnPart) {
                return 0;
            }
            string s = list[tnPart];
            int result = 0;
            try {
                result = Int32.Parse(s);
            } catch {

            }
            return result;
        }

        /// <summary>
        /// Add-on checks apply only when the major version of the update is 2026 or later. Below
        /// that, the method returns true without touching the database.
        /// </summary>
        private bool RevisarAddonsNoCompatibles() {

            bool result = true;

            if (GetPart(0) >= 2026) {
                // Both checks always run, because the services check is the left operand of &&.
                // Each check can add its own notifications and dialogs, so the user sees every
                // problem at once.
                result = this.RevisarAddonOffline();
                result = this.RevisarAddonServicios() && result;

                if (!result) {
                    this._SalirAsistente = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Classifies each company group by its two services add-ons. The number starts at 0 when
        /// the first add-on is absent, 1 when it is installed with no rows, and 2 when its tables
        /// have rows. The group is then listed under that number only if the second add-on is
        /// installed, visible and holds data.
        /// </summary>
        private bool RevisarAddonServicios() {
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            List<string> list3 = new List<string>();
            Dictionary<int, List<string>> dictionary = new Dictionary<int, List<string>>();
            foreach (GrupoDetalle grupoDetalle in Params._GruposDetalle) {
                int num = 0;
                if (grupoDetalle._dicAddonsInicial.ContainsKey("services") && grupoDetalle._dicAddonsInicial["services"]._Instalado) {
                    DataTable dataTable = new DataTable();
                    string str = grupoDetalle._dicAddonsInicial["services"]._Nom_Conex;

                    // A missing database for an installed add-on stops the whole check at once
                    // with the generic error notification. Groups after it are not examined.
                    if (DB._SQLDatabaseExist(str)) {

                        // The query returns a single row whose Result is 1 when either table has
                        // at least one row, and 0 when both are empty.
                        DB.SQLExec($@"
                                    SELECT IIF(  
                                            (select count(*) as cont from {DB.SQLDatabaseReal(str, "c_servicios")}) + 
                                            (select count(*) as cont from {DB.SQLDatabaseReal(str, "d_servicios")}) > 0, 1, 0) as Result",
                                    ref dataTable);


                        // For example, a group whose first add-on has data and whose second add-on
                        // also has data gets number 2, and is reported later as having two add-on
                        // versions active.
                        if (dataTable != null && Convert.ToInt16(dataTable.Rows[0]["Result"]) > 0) {
                            num = 2;
                        } else {
                            num = 1;
                        }
                    } else {
                        main_s50._AddNotificacion(this.NotificacionErrorDesactivar(), "");
                        return false;
                    }

                }
                // A group is only reported when the second add-on is installed, visible and holds
                // data. Otherwise it is left out of the dictionary whatever its number is.
                if (grupoDetalle._dicAddonsInicial.ContainsKey("serveis") && grupoDetalle._dicAddonsInicial["serveis"]._Instalado && grupoDetalle._dicAddonsInicial["serveis"]._Visible) {
                    DataTable dataTable2 = new DataTable();
                    string str2 = grupoDetalle._dicAddonsInicial["serveis"]._Nom_Conex;

                    if (DB._SQLDatabaseExist(str2)) {

                        DB.SQLExec($@"
                                    SELECT IIF(  
                                            (select count(*) as cont from {DB.SQLDatabaseReal(str2, "ordres")}) + 
                                            (select count(*) as cont from {DB.SQLDatabaseReal(str2, "serveis")}) > 0, 1, 0) as Result",
                                   ref dataTable2
                                   );

                        if (dataTable2 != null && Convert.ToInt16(dataTable2.Rows[0]["Result"]) > 0) {
                            if (dictionary.ContainsKey(num)) {
                                dictionary[num].Add(grupoDetalle._codigo + " " + grupoDetalle._nombre.TrimEnd());
                            } else {
                                dictionary.Add(num, new List<string> {
                                    grupoDetalle._codigo + " " + grupoDetalle._nombre.TrimEnd()
                                });
                            }

                        }
                       

                    } else {
                        main_s50._AddNotificacion(this.NotificacionErrorDesactivar(), "");
                        return false;
                    }

                   
                }
            }
            // The dictionary keys map to three messages: 0 means only the second add-on exists, 1
            // means the first is installed but empty, and 2 means both hold data. Any listed group
            // makes the check fail.
            if (dictionary.Count > 0) {
                foreach (KeyValuePair<int, List<string>> keyValuePair in dictionary) {
                    switch (keyValuePair.Key) {
                        case 0:
                            foreach (string item in keyValuePair.Value) {
                                list.Add(item);
                            }
                            break;
                        case 1:
                            foreach (string item2 in keyValuePair.Value) {
                                list2.Add(item2);
                            }
                            break;
                        case 2:
                            foreach (string item3 in keyValuePair.Value) {
                                list3.Add(item3);
                            }
                            break;
                    }
                }
                if (list.Count > 0) {
                    main_s50._AddNotificacion(this.NotificacionNoServiciosNoCompatible(list), "");
                }
                if (list2.Count > 0) {
                    main_s50._AddNotificacion(this.NotificacionSoloServiciosNoCompatible(list2), "");
                }
                if (list3.Count > 0) {
                    main_s50._AddNotificacion(this.NotificacionServiciosNoCompatible(list3), "");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists every group whose offline add-on is installed and still configured with the old
        /// communication mode and a non-empty offline type. Any listed group fails the check, and a
        /// missing add-on database fails it straight away.
        /// </summary>
        private bool RevisarAddonOffline() {
            List<string> list = new List<string>();
            foreach (GrupoDetalle grupoDetalle in Params._GruposDetalle) {
                if (grupoDetalle._dicAddonsInicial.ContainsKey("offline") && grupoDetalle._dicAddonsInicial["offline"]._Instalado) {
                    DataTable dataTable = new DataTable();
                    string tablaBBDD = grupoDetalle._dicAddonsInicial["offline"]._Nom_Conex;

                    if (DB._SQLDatabaseExist(tablaBBDD)) {
                        DB.SQLExec("select valor from " + DB.SQLDatabaseReal(tablaBBDD, "VARIABLES") + " where variable = 'COMUNICAOFFLINE' ", ref dataTable);
                        // Both conditions need exactly one matching row. A missing variable or
                        // duplicate rows count as not configured, and the group is not listed.
                        bool flag = dataTable.Rows.Count == 1 && dataTable.Rows[0]["valor"].ToString().Trim() == "FOX";

                        DB.SQLExec("select valor from " + DB.SQLDatabaseReal(tablaBBDD, "VARIABLES") + " where variable = 'TIPOOFFLINE' ", ref dataTable);
                        bool flag2 = dataTable.Rows.Count == 1 && !string.IsNullOrWhiteSpace(dataTable.Rows[0]["valor"].ToString());
                        if (flag && flag2) {
                            list.Add(grupoDetalle._codigo + " " + grupoDetalle._nombre.TrimEnd());
                        }
                    } else {
                        main_s50._AddNotificacion(this.NotificacionErrorDesactivar(), "");
                        return false;
                    }
                }
            }
            if (list.Count > 0) {
                main_s50._AddNotificacion(this.NotificacionOfflineNoCompatible(list), "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Joins the group labels with commas, logs the long text, and returns a permanent
        /// notification that is not presented immediately. Outside LiveUpdate it also shows a modal
        /// dialog with a shorter message, which blocks until the user closes it.
        /// </summary>
        private Instalador.Clases.Notificacion NotificacionOfflineNoCompatible(List<string> tListaErrores) {

            string str = string.Empty;
            string str2 = string.Empty;

            // The separator is empty before the first item and a comma afterwards, so three groups
            // A, B and C give "A, B, C" with no leading comma.
            foreach (string str3 in tListaErrores) {
                str += str2 + str3;
                str2 = ", ";
            }

            string text = "No se ha podido completar la actualización de versión. El add-on de 'Comunicaciones Offline' instalado en los siguientes grupos no es compatible con la Facturación Certificada obligatoria: " + str + ". " + Environment.NewLine + Environment.NewLine + "Accede al menú Herramientas del propio add-on y pulsa en la opción de 'Migración del add-on'." + Environment.NewLine + "Puedes consultar la guía de migración del add-on de 'Comunicaciones Offline' disponible en la ayuda de la aplicación para realizar el proceso. " + Environment.NewLine + Environment.NewLine + "Contacta con tu comercial habitual o distribuidor autorizado para planificar la migración. " + Environment.NewLine + Environment.NewLine + "Una vez realizado el proceso será posible actualizar a la nueva versión de " + Params._NombreProducto + ".";

            Functions._SaveLog(Params._LogFileInicio, text, true, true);

            Notificacion result = new Notificacion {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "No es posible actualizar la versión de " + Params._NombreProducto,
                _Icono = "warning",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = text,
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = false,
                _Reiniciar = ""
            };
            if (!Functions._ActualizacionLiveUpdate()) {
                frmMessageOfflineNoCompatible frmMessageOfflineNoCompatible = new frmMessageOfflineNoCompatible();
                frmMessageOfflineNoCompatible._Mensaje = "Para actualizar " + Params._NombreProducto + ", es necesario que primero migres el add-on de 'Comunicaciones Offline' a la versión compatible con la Facturación Certificada obligatoria, en los siguientes grupos de empresa: " + str + ". ";
                frmMessageOfflineNoCompatible.ShowDialog();
            }
            return result;
        }


        /// <summary>
        /// Same pattern as the other notification builders: a comma-joined group list, a long
        /// logged text, and a permanent notification. The dialog is only shown outside LiveUpdate.
        /// </summary>
        private Notificacion NotificacionSoloServiciosNoCompatible(List<string> tListaErrores) {
            string str = string.Empty;
            string str2 = string.Empty;
            foreach (string str3 in tListaErrores) {
                str += str2 + str3;
                str2 = ", ";
            }
            string text = "No se ha podido completar la actualización de versión. Es necesario realizar el proceso de migración del add-on de 'Servicios' a la versión compatible con la Facturación Certificada obligatoria: " + str + ". " + Environment.NewLine + Environment.NewLine + "Accede al menú del usuario y pulsa en la opción de 'Add-ons y servicios conectados'. Busca el nuevo add-on de 'Servicios' actívalo y reinicia " + Params._NombreProducto + ". " + Environment.NewLine + Environment.NewLine + "Una vez instalada la nueva versión debes realizar el proceso de migración desde Herramientas -> Asistente de migración del módulo Servicios." + Environment.NewLine + Environment.NewLine + "Puedes consultar la guía de migración del add-on de 'Servicios' disponible en la ayuda de la aplicación para realizar el proceso y una vez realizado será posible actualizar a la nueva versión de " + Params._NombreProducto + ".";

            Functions._SaveLog(Params._LogFileInicio, text, true, true);

            Notificacion result = new Notificacion {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "No es posible actualizar la versión de " + Params._NombreProducto,
                _Icono = "warning",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = text,
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = false,
                _Reiniciar = ""
            };
            if (!Functions._ActualizacionLiveUpdate()) {
                new frmMessageSoloServiciosNoCompatible{
                    _Mensaje = "No se ha podido completar la actualización de versión. Es necesario realizar el proceso de migración del add-on de 'Servicios' a la versión compatible con la Facturación Certificada obligatoria: " + str + ". "
                }.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Used when an add-on database cannot be found. Unlike the other builders, it writes to
        /// the main log file, returns a non-permanent notification marked to be presented, and
        /// calls Functions._MessageBox without checking for LiveUpdate.
        /// </summary>
        private Notificacion NotificacionErrorDesactivar() {
            
            Functions._SaveLog(Params._LogFile, "Se ha producido una incidencia y no ha sido posible actualizar la versión de " + Params._NombreProducto, true, true);
            Notificacion notificacion = new Notificacion {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "Se ha producido un error al actualizar la versión de " + Params._NombreProducto,
                _Icono = "warning",
                _Datos = "",
                _Permanente = false,
                _Visto = false,
                _Usuario = "",
                _Descrip = "No se ha podido completar la actualización de versión. Se ha detectado que alguna pantalla o proceso se estaba ejecutando." + Environment.NewLine + Environment.NewLine + "Para garantizar que la actualización finalice correctamente todos los usuarios deben cerrar la aplicación " + Params._NombreProducto + " de todos los ordenadores donde se esté utilizando." + Environment.NewLine + Environment.NewLine + "Puedes volver a repetir el proceso ejecutando el fichero 'ActualizarPrivolia.exe' que existe en la carpeta de cualquier terminal.",
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = true,
                _Reiniciar = ""
            };
            Functions._MessageBox("Se ha producido una incidencia y no ha sido posible actualizar la versión de " + Params._NombreProducto + ".\r\n\r\nCierra tu aplicación " + Params._NombreProducto + " en todos los ordenadores en los que se esté utilizando y vuelve a lanzar el proceso de actualización desde la opción ActualizarPrivolia.exe.", "No se ha podido actualizar la versión de " + Params._NombreProducto, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            return notificacion;
        }

        /// <summary>
        /// Covers groups with key 0, where only the second services add-on is present. Apart from
        /// the texts and the dialog class, it matches the other builders.
        /// </summary>
        private Instalador.Clases.Notificacion NotificacionNoServiciosNoCompatible(List<string> tListaErrores) {

            string str = string.Empty;
            string str2 = string.Empty;

            foreach (string str3 in tListaErrores) {
                str += str2 + str3;
                str2 = ", ";
            }

            string text = "No se ha podido completar la actualización de versión. El add-on de 'Servicios' instalado en los siguientes grupos no es compatible con la Facturación Certificada obligatoria: " + str + ". " + Environment.NewLine + Environment.NewLine + "Accede al menú del usuario y pulsa en la opción de 'Add-ons y servicios conectados'. Busca el nuevo add-on de 'Servicios' actívalo y reinicia " + Params._NombreProducto + "." + Environment.NewLine + Environment.NewLine + "Una vez instalada la nueva versión debes realizar el proceso de migración desde Herramientas -> Asistente de migración del módulo Servicios." + Environment.NewLine + Environment.NewLine + "Puedes consultar la guía de migración del add-on de 'Servicios' disponible en la ayuda de la aplicación para realizar el proceso y una vez realizado será posible actualizar a la nueva versión de " + Params._NombreProducto + ".";

            Functions._SaveLog(Params._LogFileInicio, text, true, true);

            Notificacion result = new Notificacion {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "No es posible actualizar la versión de " + Params._NombreProducto,
                _Icono = "warning",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = text,
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = false,
                _Reiniciar = ""
            };
            if (!Functions._ActualizacionLiveUpdate()) {
                new frmMessageNoServiciosNoCompatible {
                    _Mensaje = "No se ha podido completar la actualización de versión. El add-on de 'Servicios' instalado en los siguientes grupos no es compatible con la Facturación Certificada obligatoria: " + str + ". "
                }.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Covers groups with key 2, where both services add-ons hold data. The text tells the user
        /// to migrate or to deactivate the newer add-on.
        /// </summary>
        private Notificacion NotificacionServiciosNoCompatible(List<string> tListaErrores) {

            string str = string.Empty;
            string str2 = string.Empty;

            foreach (string str3 in tListaErrores) {
                str += str2 + str3;
                str2 = ", ";
            }

            string text = "No se ha podido completar la actualización de versión. Existen 2 versiones distintas del add-on de 'Servicios' en los siguientes grupos de empresa: " + str + ". " + Environment.NewLine + Environment.NewLine + "Sólo puede estar activada la versión del add-on de 'Servicios' que es compatible con la Facturación Certificada obligatoria." + Environment.NewLine + "Para desactivar la versión obsoleta del add-on debes realizar el proceso de migración desde Herramientas -> Asistente de migración del módulo Servicios." + Environment.NewLine + Environment.NewLine + "Puedes consultar la guía de migración del add-on de 'Servicios' disponible en la ayuda de la aplicación para realizar." + Environment.NewLine + Environment.NewLine + "Si finalmente no es necesario realizar este proceso de migración accede al menú del usuario y pulsa en la opción de 'Add-ons y servicios conectados'. Busca el nuevo add-on de 'Servicios' desactívalo y reinicia " + Params._NombreProducto + ".";

            Functions._SaveLog(Params._LogFileInicio, text, true, true);

            Notificacion result = new Notificacion {
                _Categoria = "Actualización " + Params._NombreProducto,
                _Nombre = "No es posible actualizar la versión de " + Params._NombreProducto,
                _Icono = "warning",
                _Datos = "",
                _Permanente = true,
                _Visto = false,
                _Usuario = "",
                _Descrip = text,
                _Libreria = "",
                _Clase = "",
                _Accion = false,
                _Imagen = "",
                _Presentar = false,
                _Reiniciar = ""
            };
            if (!Functions._ActualizacionLiveUpdate()) {
                new frmMessageServiciosNoCompatible{
                    _Mensaje = "No se ha podido completar la actualización de versión, existen 2 versiones distintas del add-on de 'Servicios' en los siguientes grupos de empresa: " + str + ". "
                }.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Reads the notifications variable from the main group's common database and uses it to
        /// decide whether the notifications page appears.
        /// </summary>
        private void ControlNotificaciones() {
            object obj = "";
            bool flag = false;
            if (DB._GetDbVariable(Params._VariableNotificaciones, ref obj, this.ObtenerComunesPripal())) {
                // Any non-empty value other than "0" counts as already configured, and the page is
                // then hidden. A missing variable, an empty value or "0" leaves the page visible.
                flag = (obj != null && !string.IsNullOrWhiteSpace(Convert.ToString(obj)) && Convert.ToString(obj) != "0");
                // The values "true" and "2" additionally reset the choice to NoAceptado, even
                // though the page is hidden in that case.
                if (flag && (obj.ToString() == "true" || obj.ToString() == "2")) {
                    Params._Notificaciones = eTipoNotificaciones.NoAceptado;
                }
            }
            this.ActivarPaginas("pgNotificaciones", !flag);
        }

        /// <summary>
        /// Returns the common database name of the first group marked as main, or null when no
        /// group is marked.
        /// </summary>
        private string ObtenerComunesPripal() {

            return (from b in Params._GruposDetalle.AsEnumerable<GrupoDetalle>()
                    where b._pripal == "Si"
                    select b._comunes).FirstOrDefault<string>();
        }

        /// <summary>
        /// The page cannot be left until the user has made a choice, that is, while the choice is
        /// still NoAceptado.
        /// </summary>
        private bool SavePaginaNotificaciones() {
            bool result;
            if (Params._Notificaciones == eTipoNotificaciones.NoAceptado) {
                Functions._MessageBox("Para poder continuar con el proceso debe seleccionar una opción.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                result = false;
            } else {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The DTS validation control does the actual check; a missing control also keeps the user
        /// on the page.
        /// </summary>
        private bool SavePaginaValidaDts() {
            ActuaDTSValidacion actuaDTSValidacion = (ActuaDTSValidacion) this._oPagina._ControlPagina;
            bool result;
            if (actuaDTSValidacion == null) {
                result = false;
            } else if (!actuaDTSValidacion._Validate()) {
                result = false;
            } else {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Hooks the finish control to OpenApplication and hands it the Actualizar instance from
        /// the progress step, which is null when no update ran. A help URL from the first company
        /// entry is used when that entry has a non-blank value.
        /// </summary>
        private bool LoadPaginaFinalizar(object toControl) {
            bool result;
            if (toControl == null) {
                result = true;
            } else {
                ActuaTerminar actuaTerminar = (ActuaTerminar) toControl;
                actuaTerminar._Click_OpenApplication += this.OpenApplication;
                actuaTerminar._Actualizar = this._oActualizar;
                if (Params._AllianceInfo != null && !string.IsNullOrWhiteSpace(Params._AllianceInfo.empresa[0].urlinstdudas)) {
                    actuaTerminar._Url = Params._AllianceInfo.empresa[0].urlinstdudas;
                }
                result = true;
            }
            return result;
        }

        private bool LoadPaginaValidarDTS(object toControl) {
            return true;
        }

        /// <summary>
        /// Starts the application through the update object, so nothing is started when no update
        /// has run. The form is closed only when asked to.
        /// </summary>
        private void OpenApplication(bool llClose = false) {
           
            if (this._oActualizar != null) {
                this._oActualizar._OpenApplication();
            }
            if (llClose) {
                this.Close();
            }
        }

        private void ControlPaginas() {
        }

        /// <summary>
        /// Only the first page with the given name is changed; the base decides how a hidden page
        /// is skipped.
        /// </summary>
        private void ActivarPaginas(string tcPagina, bool tlVisible) {
            foreach (PaginaPasoWizard paginaPasoWizard in this._ListaPaginas) {
                if (paginaPasoWizard._NombrePagina == tcPagina) {
                    paginaPasoWizard._Visible = tlVisible;
                    break;
                }
            }
        }

        /// <summary>
        /// Sums the running instances under this process name and under the updater's executable
        /// name, which is added only when it differs ignoring case. More than one in total means
        /// another copy is active. For example, one instance of each name gives 2, and the check
        /// fails.
        /// </summary>
        private bool CheckInstanciaPrevia() {
            string processName = Process.GetCurrentProcess().ProcessName;
            List<string> list = new List<string>();
            list.Add(processName);
            list.Add(Params._NombreActualizaExe);
            int num = Functions._CheckPrevInstance(processName);
            foreach (string text in list) {
                if (text.ToUpper() != processName.ToUpper()) {
                    num += Functions._CheckPrevInstance(text);
                }
                if (num > 1) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Closing is refused while the update is running, so the user cannot interrupt it from the
        /// window.
        /// </summary>
        private void frmInstaladorAsistente_FormClosing(object sender, FormClosingEventArgs e) {
            if (this._oActualizar != null && this._oActualizar._EnProceso) {
                Functions._MessageBox("No se puede cerrar el proceso de " + Params._ObtenerTextoActua("actualización") + " mientras se está ejecutando.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Tries the JSON form of the arguments first. Any exception thrown there is swallowed and
        /// treated as not JSON. Only when JSON is not accepted are the positional arguments read,
        /// and they run verification when they turn on unattended mode.
        /// </summary>
        private void ConfigAutomatic(string[] args) {
            Functions._SaveLog(Params._LogFileInicio, "Configuración automático ...");
            bool flag = false;
            try {
                if (this.DesatendidaJson(args)) {
                    flag = true;
                }
            } catch {}
            if (flag) {
                Functions._SaveLog(Params._LogFileInicio, "No hay configuración automático.");
                return;
            }
            this.DesatendidaParams(args);
            if (Params._Automatic) {
                this.VerificarAutomatic(false);
                return;
            }
           

            Functions._SaveLog(Params._LogFileInicio, "No hay configuración automático.");
        }

        /// <summary>
        /// Positional form: install path, then the word AUTOMATICO, then the word VISIBLE. A single
        /// argument is first split on '|'. For example, one argument "D:\Setup%20Files|AUTOMATICO"
        /// becomes two parts, giving an unattended, hidden run from "D:\Setup Files".
        /// </summary>
        private bool DesatendidaParams(string[] args) {
            if (args == null || args.Length == 0) {
                return false;
            }
            if (args.Length == 1) {
                this.ObtenerParametros(ref args);
            }
            string tcCadena = this.Validate_Spaces(args[0].ToString());
            string text = (args.Length > 1) ? args[1].ToString() : "";
            // The third part is only read when there are exactly three parts. Without it the run
            // is hidden, and nothing here sets _AutomaticVisible back to true.
            string text2 = (args.Length == 3) ? args[2].ToString() : "";
            // Nothing changes unless the first part is a valid install source path. In that case
            // unattended mode, the path and the LiveUpdate route are set together.
            if (!string.IsNullOrWhiteSpace(tcCadena) && Functions._EsRutaCd(tcCadena)) {
                Params._Automatic = (!string.IsNullOrWhiteSpace(text) && string.Compare(text, "AUTOMATICO", true) == 0);
                Params._Rutainstall = tcCadena;
                if (string.IsNullOrWhiteSpace(text2) || string.Compare(text2, "VISIBLE", true) != 0) {
                    Params._AutomaticVisible = false;
                }
                if (Params._Automatic) {
                    Functions._SaveLog(Params._LogFileInicio, "Configuración automático vía LiveUpdate.");
                    Params._ViaActualizacion = eViaActualizacion.LiveUpdate;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces args with the parts of the first argument split on '|'. A string without '|'
        /// still becomes a one-element array, so args is always replaced when it is not empty.
        /// </summary>
        private bool ObtenerParametros(ref string[] args) {
            if (args == null || args.Length == 0) {
                return false;
            }
            string[] array = args[0].ToString().Split(new char[] {
                '|'
            });
            foreach (string text in array) {
                args = array;
            }
            return true;
        }

        /// <summary>
        /// Treats the first argument as a JSON object. A parse failure leaves the parsed parameters
        /// null, and the method returns false so that the positional form is tried instead.
        /// </summary>
        private bool DesatendidaJson(string[] args) {
            if (args == null || args.Length == 0) {
                return false;
            }
            string text = args[0].ToString().Trim();
            if (!string.IsNullOrWhiteSpace(text)) {
                try {
                    Params._ParamsJson = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(text);
                } catch (Exception) {
                    Params._ParamsJson = null;
                }
            }
            if (Params._ParamsJson == null) {
                return false;
            }
            // Only a non-empty object switches the route to Cloud. An empty object still goes on
            // to verification below.
            if (Params._ParamsJson.Count > 0) {
                Params._ViaActualizacion = Instalador.eViaActualizacion.Cloud;
            }
            // Unattended mode is set before verification because SavePaginaConfigura and the
            // backup lookup read it, for example to avoid prompting for a folder. It then stays on
            // only if verification passes and the EULA is recorded as accepted for the main group.
            // The method returns true either way.
            Params._Automatic = true;
            if (VerificarAutomatic(true) && DB._GetEulaAceptada(this.ObtenerComunesPripal())) {
                Params._Automatic = true;
            } else {
                Params._Automatic = false;
            }
            return true;
        }

        /// <summary>
        /// Runs the whole configuration check with no page shown. JSON runs use the Internet
        /// origin. Positional runs switch to the local origin when a path was given, and otherwise
        /// keep the loaded origin.
        /// </summary>
        private bool VerificarAutomatic(bool tlOrigenInternet = false) {
            bool result = true;
            Functions._SaveLog(Params._LogFileInicio, "Inicio verificación automático ...");
            Params.CargarDatos();
            if (tlOrigenInternet) {
                Params._Origen = TipoOrigen.Internet;
            } else {
                Params._Origen = (string.IsNullOrWhiteSpace(Params._Rutainstall) ? Params._Origen : TipoOrigen.Local);
            }
            // A failed check falls back to an interactive, visible wizard instead of aborting, so
            // the user can correct the settings.
            if (!this.SavePaginaConfigura()) {
                Params._Automatic = false;
                Params._AutomaticVisible = true;
                result = false;
                Functions._SaveLog(Params._LogFileInicio, "Verificación automático no válido");
            }
            // Hiding the form and its taskbar entry here takes effect before it is first shown.
            if (!Params._AutomaticVisible) {
                base.Opacity = 0.0;
                base.ShowInTaskbar = false;
            }
            Functions._SaveLog(Params._LogFileInicio, "Verificación automático finalizado");
            return result;
        }

        /// <summary>
        /// Only the sequence %20 is decoded into a space; other escapes stay as they are.
        /// </summary>
        private string Validate_Spaces(string tcCadena) {
            string result = tcCadena;
            if (tcCadena.Contains("%20")) {
                result = tcCadena.Replace("%20", " ");
            }
            return result;
        }

        /// <summary>
        /// Guards against installing an older version over a newer one; LiveUpdate runs skip the
        /// check. Only a lower second part under the same first part counts as a downgrade. For
        /// example, 2025.1 over 2025.3 asks, while 2024.9 over 2025.1 does not.
        /// </summary>
        private bool ComprobarVersion() {

            if (Functions._ActualizacionLiveUpdate()) { //--LiveUpdate
                return true;
            }

            if (Functions._GetVersionPart(Params._versionCd, 0) == Functions._GetVersionPart(Params._versionInstalacion, 0) && Functions._GetVersionPart(Params._versionCd, 1) < Functions._GetVersionPart(Params._versionInstalacion, 1)) {
                // Answering Yes to the first question cancels. Answering No to the second warning
                // also cancels, so only No followed by Yes continues with the downgrade.
                if (Functions._MessageBox("Error en el proceso, la " + Params._ObtenerTextoActua("actualización") + " corresponde a una versión anterior (" + Params._versionCd + ") a la versión instalada (" + Params._versionInstalacion + ")." + Environment.NewLine + Environment.NewLine + "¿Desea cancelar la " + Params._ObtenerTextoActua("actualización") + " ?", Params._ObtenerTextoActua("Actualización") + " a versión anterior", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                    this._SalirAsistente = true;
                    return false;
                }
                if (Functions._MessageBox("Actúe con precaución. La " + Params._ObtenerTextoActua("actualización") + " a versiones anteriores puede provocar incidencias en el comportamiento de la aplicación. Antes de continuar póngase en contacto con el equipo de Soporte para realizar este proceso. " + Environment.NewLine + Environment.NewLine + "Para poder continuar con el proceso de actualización antes deberá borrar todas las carpetas donde el número de versión sea superior a la versión " + Params._versionCd + "." + Environment.NewLine + Environment.NewLine + "¿Desea actualizar a una versión anterior?", Params._ObtenerTextoActua("Actualización") + " a versión anterior", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No) {
                    this._SalirAsistente = true;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Under LiveUpdate, messages are only logged, because no one is there to close a dialog.
        /// Otherwise they are logged to the start log and shown.
        /// </summary>
        private void MostrarMensaje(string tcMsg, MessageBoxIcon toIcon = MessageBoxIcon.Exclamation) {
            if (Functions._ActualizacionLiveUpdate()) { 
                // The log file is chosen once: the LOGS file under the server path when that
                // folder exists, otherwise the start log. Writing to the start log as well keeps
                // it complete when the two files differ.
                if (string.IsNullOrWhiteSpace(this._FileLogAsistente)) {                   
                    if (!string.IsNullOrWhiteSpace(Params._Rutaservidor) && Directory.Exists(Params._Rutaservidor)) {
                        this._FileLogAsistente = Functions._GetFileLog(Params._Rutaservidor, "LOGS");
                    } else {
                        this._FileLogAsistente = Params._LogFileInicio;
                    }
                }
                Functions._SaveLog(this._FileLogAsistente, tcMsg, true, true);
                if (this._FileLogAsistente != Params._LogFileInicio) {
                    Functions._SaveLog(Params._LogFileInicio, tcMsg, true, true);
                }
            } else {
                Functions._SaveLog(Params._LogFileInicio, tcMsg, true, true);
                Functions._MessageBox(tcMsg, "", MessageBoxButtons.OK, toIcon, MessageBoxDefaultButton.Button1);
            }
        }

        private void frmActuaAsistente_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Attached in the constructor only when an unattended check has already decided to exit.
        /// </summary>
        private void frmActuaAsistente_CloseOnStart(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// The backup lookup can run from the worker thread during the configuration save, so the
        /// call is re-run on the form's thread through Invoke. The form is activated first so that
        /// the dialog comes to the front. An empty caption is replaced by the wizard's default
        /// title.
        /// </summary>
        private DialogResult _MostrarMensajeBackup(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Exclamation, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1) {
            if (this.InvokeRequired) {
                return (DialogResult)this.Invoke(new Func<DialogResult>(() => this._MostrarMensajeBackup(text, caption, buttons, icon, defaultButton)));
            }

            base.Activate();
            caption = (string.IsNullOrEmpty(caption) ? "Asistente " + Params._AssemblyTipoTexto + " " + Params._NombreProducto : caption);
            return MessageBox.Show(this, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Like _MostrarMensajeBackup, it moves onto the form's thread when needed. It returns an
        /// empty string when the user cancels, which callers treat as no folder chosen.
        /// </summary>
        private string _SeleccionarCarpetaBackup() {
            if (this.InvokeRequired) {
                return (string)this.Invoke(new Func<string>(this._SeleccionarCarpetaBackup));
            }

            base.Activate();
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog()) {
                folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
                folderBrowserDialog.ShowNewFolderButton = true;
                folderBrowserDialog.Description = "Seleccione la carpeta de copia de seguridad";
                return folderBrowserDialog.ShowDialog(this) == DialogResult.OK ? folderBrowserDialog.SelectedPath : string.Empty;
            }
        }

        /// <summary>
        /// Clears the displayed folder and Params._Rutabackup first, so that changing the terminal
        /// never keeps the previous terminal's folder. The migration type and an empty terminal
        /// path stop here with both cleared.
        /// </summary>
        private void RefrescarRutaBackupTerminal(object sender, EventArgs e) {
            this._ControlConfigura._TextoCopiaSeguridad = string.Empty;
            Params._Rutabackup = string.Empty;

            if (string.IsNullOrWhiteSpace(Params._Rutaterminal) || Params._TipoAplicacionActualizacion != TipoAplicacionActualizacion.Sage50)
                return;

            try {
                // Only the Privolia path looks the folder up, after connecting to the selected
                // terminal and reloading its groups. It never prompts, and exceptions are only
                // logged.
                if (!main_s50._Connect_Sage50(Params._Rutaterminal)) {
                    return;
                }

                new Instalador.Clases.GruposDetalle()._ObtenerGruposDetalle();

                this._ObtenerCarpetasBackupGrupos(false);
            } catch (Exception ex) {
                Functions._SaveLog(Params._LogFile, "RefrescarRutaBackupTerminal: " + ex.Message, false, true, eTiposAviso.Aviso);
            }
        }

        /// <summary>
        /// Looks for a backup folder in the backup settings of every group of the main company. The
        /// first group with a non-empty path wins. When none is found and prompting is allowed, it
        /// asks the user for a folder and stores it in every group. It returns whether a folder
        /// ended up in Params._Rutabackup.
        /// </summary>
        private bool _ObtenerCarpetasBackupGrupos(bool tlSolicitarRuta = true) {
            string lcCarpeta = string.Empty;

            try {
                // The main company code is taken from the four characters starting at index 4 of
                // the common database name. A shorter name throws, and that is caught below and
                // logged, so the lookup then behaves as if nothing was found.
                string lcCodPripal = Params._ComunesPripal.Substring(4, 4);
                DataTable dataTable = new DataTable();

                if (!DB.SQLExec("SELECT bck_cfg FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + " WHERE codpripal = " + DB.SQLString(lcCodPripal), ref dataTable) || dataTable == null || dataTable.Rows.Count == 0) {
                    Functions._SaveLog(Params._LogFile, "_ObtenerCarpetasBackupGrupos: no se han podido obtener registros de GRUPOSEMP. " + DB.Error_Message, false, true, eTiposAviso.Aviso);
                    return false;
                }

                foreach (DataRow row in dataTable.Rows) {
                    string lcBckCfg = Convert.ToString(row["bck_cfg"]).Trim();
                    if (string.IsNullOrWhiteSpace(lcBckCfg)) continue;

                    // Each row is parsed on its own, so one malformed configuration is logged and
                    // skipped, and the remaining groups are still searched.
                    try {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(lcBckCfg);
                        XmlNode rutaNode = doc.SelectSingleNode("//BackupConfig/_Ruta");
                        if (rutaNode != null && !string.IsNullOrWhiteSpace(rutaNode.InnerText)) {
                            lcCarpeta = rutaNode.InnerText.Trim();
                            break;
                        }
                    } catch (Exception ex) {
                        Functions._SaveLog(Params._LogFile, "_ObtenerRutasBackupGrupos: error al parsear bck_cfg: " + ex.Message, false, true, eTiposAviso.Aviso);
                    }
                }

                Functions._DisposeDatatable(dataTable);
            } catch (Exception ex) {
                Functions._SaveLog(Params._LogFile, "_ObtenerRutasBackupGrupos: " + ex.Message, false, true, eTiposAviso.Aviso);
            }

            if (!string.IsNullOrWhiteSpace(lcCarpeta)) {
                Params._Rutabackup = lcCarpeta;
                Functions._SaveLog(Params._LogFile, "_ObtenerCarpetasBackupGrupos: carpeta de backup encontrada: " + lcCarpeta, false, true, eTiposAviso.Aviso);
                // The configuration control is only updated in interactive runs. The update is
                // marshalled onto its thread when called from the worker.
                if (!Params._Automatic && this._ControlConfigura != null) {
                    if (this._ControlConfigura.InvokeRequired) {
                        this._ControlConfigura.Invoke(new MethodInvoker(() => {
                            this._ControlConfigura._TextoCopiaSeguridad = lcCarpeta;
                        }));
                    } else {
                        this._ControlConfigura._TextoCopiaSeguridad = lcCarpeta;
                    }
                }
                return true;
            }

            Functions._SaveLog(Params._LogFile, "_ObtenerCarpetasBackupGrupos: no se ha encontrado ninguna carpeta de backup en los grupos de empresa.", false, true, eTiposAviso.Aviso);
            // The refresh from a terminal change passes false, so it never prompts and only
            // reports whether a folder exists.
            if (!tlSolicitarRuta) return false;

            object llValorVariable = false;

            bool llGetDbVariable = DB._GetDbVariable("wl_Azure_Environment", ref llValorVariable, Params._ComunesPripal);
            // Only a stored boolean true counts. A missing variable, or a value of any other type
            // such as the string "true", leaves prompting enabled.
            var llIsAzure = llGetDbVariable && llValorVariable is bool && (bool)llValorVariable;
            if (Params._Automatic || llIsAzure)
                return false;




            // The default button is No, so pressing Enter skips the backup. Declining, or
            // cancelling the folder dialog, returns false, and the configuration save then turns
            // the backup off.
            if (this._MostrarMensajeBackup("No se ha encontrado ninguna carpeta de copia de seguridad en los grupos de empresa." + Environment.NewLine + Environment.NewLine + "¿Desea realizar una copia de seguridad antes de actualizar?" + Environment.NewLine + Environment.NewLine + "Si acepta, indique una carpeta de copia de seguridad. Esta ruta se guardará en todos los grupos de empresa.", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                string lcCarpetaSeleccionada = this._SeleccionarCarpetaBackup();
                if (!string.IsNullOrWhiteSpace(lcCarpetaSeleccionada)) {
                    lcCarpeta = lcCarpetaSeleccionada;

                    // The chosen folder is used only if it was saved to every group. A failed save
                    // has already shown its own message and returns false.
                    if (!this._GuardarRutaBackupGrupos(lcCarpeta)) {
                        return false;
                    }

                    Params._Rutabackup = lcCarpeta;
                    Functions._SaveLog(Params._LogFile, "_ObtenerRutasBackupGrupos: carpeta de backup informada manualmente: " + lcCarpeta, false, true, eTiposAviso.Aviso);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the folder into the backup settings of every group of the main company in a
        /// single batch. The batch runs inside a SQL TRY and transaction, so either every group
        /// gets the path or none does.
        /// </summary>
        private bool _GuardarRutaBackupGrupos(string tcCarpeta) {
            DataTable dataTable = new DataTable();
            try {
                string lcCodPripal = Params._ComunesPripal.Substring(4, 4);
                string lcTablaGrupos = DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP");

                if (!DB.SQLExec("SELECT codigo, bck_cfg FROM " + lcTablaGrupos + " WHERE codpripal = " + DB.SQLString(lcCodPripal), ref dataTable) || dataTable == null || dataTable.Rows.Count == 0) {
                    throw new InvalidOperationException("No se han podido obtener los grupos de empresa. " + DB.Error_Message);
                }

                List<DB.QueryParams> parameters = new List<DB.QueryParams>();
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("BEGIN TRY BEGIN TRANSACTION; ");

                foreach (DataRow row in dataTable.Rows) {
                    XmlDocument doc = new XmlDocument();
                    string lcBckCfg = Convert.ToString(row["bck_cfg"]).Trim();
                    // An empty configuration starts from an empty BackupConfig element. Other
                    // settings already in the XML are kept, and only _Ruta is added or
                    // overwritten.
                    if (string.IsNullOrWhiteSpace(lcBckCfg)) {
                        doc.LoadXml("<BackupConfig />");
                    } else {
                        doc.LoadXml(lcBckCfg);
                    }

                    XmlNode configNode = doc.SelectSingleNode("/BackupConfig");
                    // A configuration whose root is not BackupConfig aborts the whole save before
                    // any SQL is sent, so no group is changed.
                    if (configNode == null) {
                        throw new InvalidOperationException("La configuración de copia de seguridad de un grupo no es válida.");
                    }

                    XmlNode rutaNode = configNode.SelectSingleNode("_Ruta");
                    if (rutaNode == null) {
                        rutaNode = doc.CreateElement("_Ruta");
                        configNode.AppendChild(rutaNode);
                    }

                    rutaNode.InnerText = tcCarpeta;
                    // The index is the current parameter count, which grows by two per row. For
                    // example, the first row uses @config0 and @grupo0, and the second row uses
                    // @config2 and @grupo2, so names never collide.
                    string lcParamIndex = parameters.Count.ToString();
                    string lcParamConfig = "@config" + lcParamIndex;
                    string lcParamGrupo = "@grupo" + lcParamIndex;

                    parameters.Add(new DB.QueryParams(lcParamConfig, doc.OuterXml, System.Data.SqlDbType.VarChar));
                    parameters.Add(new DB.QueryParams(lcParamGrupo, Convert.ToString(row["codigo"]), System.Data.SqlDbType.VarChar));
                    stringBuilder.Append("UPDATE " + lcTablaGrupos + " SET bck_cfg = " + lcParamConfig + " WHERE codigo = " + lcParamGrupo + "; ");
                }

                // The catch block rolls back any open transaction and rethrows, so a failure on
                // any row reaches SQLExecParams as an error and not as a partial commit.
                stringBuilder.Append("COMMIT TRANSACTION; END TRY BEGIN CATCH IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION; THROW; END CATCH;");
                if (!DB.SQLExecParams(stringBuilder.ToString(), parameters)) {
                    throw new InvalidOperationException("No se ha podido guardar la ruta de copia de seguridad. " + DB.Error_Message);
                }

                return true;
            } catch (Exception ex) {
                Functions._SaveLog(Params._LogFile, "_GuardarRutaBackupGrupos: " + ex.Message, false, true, eTiposAviso.Aviso);
                this._MostrarMensajeBackup("No se ha podido guardar la carpeta de copia de seguridad en todos los grupos de empresa.", "Actualización", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            } finally {
                Functions._DisposeDatatable(dataTable);
            }
        }

        /// <summary>
        /// Releases the designer container when it exists, then lets the base form dispose the
        /// wizard itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: it fixes the form size and scaling and wires the closing guard and the
        /// load handler, so the refusal to close during an update depends on this subscription.
        /// </summary>
        private void InitializeComponent() {
            base.SuspendLayout();
            this._VerRequisitos = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1008, 729);
            base.Name = "frmActuaAsistente";
            this.Text = "frmInstaladorAsistente";
            base.FormClosing += this.frmInstaladorAsistente_FormClosing;
            base.Load += this.frmActuaAsistente_Load;
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
