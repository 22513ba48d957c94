/*
 * Drives the update wizard window: a sequence of pages (welcome, configuration, news settings, a
 * validation step for the migration type, progress and finish) hosted by the FormWizard base,
 * which calls back into _LoadWizardPage, _SaveWizardPage and the other overrides as the user moves
 * between pages. Command-line arguments are parsed before the pages are built. They come either as
 * a JSON object or as a path with optional AUTOMATICO and VISIBLE flags, and they can switch the
 * wizard to unattended mode. In that mode only the progress and finish pages exist and Next is
 * clicked on show. Saving the configuration page checks paths, connectivity, add-on compatibility
 * and version, and the update itself then runs through Actualizar on the background worker. State
 * is shared through the static Params, and through fields such as _oPagina, _oActualizar and
 * _SalirAsistente that one step sets and later steps read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Instalador.Clases;
using Instalador.Forms;
using Instalador.UserControls;

namespace Instalador.Forms
{
    /// <summary>
    /// Each page is identified by its _NombrePagina string, so the switch statements in the load
    /// and save overrides must use the same names that ConstructorPrivado passes to AddPagina.
    /// </summary>
    public class frmActuaAsistente : Instalador.Forms.FormWizard
    {

        /// <summary>
        /// Copied from Params in ConstructorPrivado and used in the caption and in the progress
        /// page title.
        /// </summary>
        string _NombreProducto = "";
        /// <summary>
        /// Opened by _FinishWizard when the final page's _OpenNovedades choice is set.
        /// </summary>
        string _UrlNovedades = "https://ayuda.example/help50c/Content/TIMELINE/timeline.htm";
        /// <summary>
        /// Page being saved, set by _SaveWizardPage so the page-specific Save methods and the
        /// progress handler can reach its control without parameters.
        /// </summary>
        private PaginaPasoWizard _oPagina;
        /// <summary>
        /// Worker passed in by the base wizard for the current save; handed to Actualizar so the
        /// update can report progress.
        /// </summary>
        private BackgroundWorker _oWorker;
        /// <summary>
        /// Created only when the progress page is saved and null before that, so readers either
        /// check for null or run after that point.
        /// </summary>
        private Instalador.Clases.Actualizar _oActualizar;

        private string _Contrato;
        /// <summary>
        /// Captured when the configuration page loads so SavePaginaConfigura can move the
        /// update-type combo when it forces a repair update; stays null if that page never loaded,
        /// as in unattended runs.
        /// </summary>
        private ActuaConfigura _ControlConfigura;
        /// <summary>
        /// Created lazily on the first welcome-page save and reused when the user retries.
        /// </summary>
        private Framework _oFramework;

        /// <summary>
        /// Set when a check decides the wizard should end instead of letting the user retry; the
        /// constructor reads it to close a Cloud or LiveUpdate run at once.
        /// </summary>
        private bool _SalirAsistente;
        /// <summary>
        /// Log path used by MostrarMensaje under LiveUpdate, resolved on first use and then reused
        /// for the rest of the run.
        /// </summary>
        private string _FileLogAsistente = string.Empty;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Starts without command-line arguments, so no unattended configuration is attempted.
        /// </summary>
        public frmActuaAsistente()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// ConfigAutomatic must run before ConstructorPrivado, because the page list built there
        /// depends on Params._Automatic and the early-close check reads _SalirAsistente, and the
        /// argument parsing can set both.
        /// </summary>
        public frmActuaAsistente(string[] args)
        {
            InitializeComponent();
            ConfigAutomatic(args);
            ConstructorPrivado();
        }

        /// <summary>
        /// Shared setup for both constructors: loads Params, sets the base wizard's help texts and
        /// links, builds the page list and logs how the run was started.
        /// </summary>
        private void ConstructorPrivado()
        {
            
            Params.CargarDatos();

            _Titulo = "";
            _NombreProducto = Params._NombreProducto;

            string tcFolder = System.IO.Directory.GetCurrentDirectory();
            // The folder returned by _GetFolderName replaces the current-directory value, and the
            // version is read from the executable file in that folder.
            tcFolder = Instalador.Clases.Functions._GetFolderName();
            string tcEjecutable = Instalador.Clases.Functions._GetEjecutableName(true);
            Params._AssemblyVersion = Functions._GetFileVersion(System.IO.Path.Combine(tcFolder , tcEjecutable));

            _LlamarProcesoTexto = "¿Dudas en la " + Params._ObtenerTextoActua("actualización") + "? ";
            _VerDescripcionLarga = false;
            _TextoUrlGuia = "Consultar guía de " + Params._ObtenerTextoActua("actualización");
            _VerTelefonoAyuda = false;
            _VerTelefonoLlamar = true;
            _VerGuia = true;
            _Contrato = GetEula();
            _UrlMarketing = "";
            _VerRequisitos = true;
            _LlamarUrl = "";
            _MarguenIzqGuias = -10;


            _LlamarUrl = "http://contacto.example/callme-telefono-com/callme-telefono.asp?origen=instalador&codcampana=11812506&accion=OTRTrialCalleVanS";


            // The guide link depends on the application type: an HTML help page for the update
            // type and a PDF guide for the other type.
            if ( Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Privolia )
            {
                _UrlGuia = "https://ayuda.example/help50c/Content/INSTALACION/asistente-actualizacion.htm";
            }
            else
            {
                _UrlGuia = "https://descargas.example/privolia/documentacion/ZallaviaToSage50MigrationGuide.pdf";
            }

            _UrlRequisitos = "https://descargas.example/privolia/documentacion/Requisitos_Hardware_Callevan.pdf";


            // Only minimizing is allowed; the window keeps the client size set in
            // InitializeComponent.
            this.MaximizeBox = false;
            this.MinimizeBox = true;

            // Builds _Caption, so it needs _NombreProducto and Params._AssemblyVersion to be
            // assigned above it.
            Apariencia();

            // Interactive runs get the welcome, configuration and news pages. Unattended runs skip
            // them, because VerificarAutomatic has already run the configuration checks.
            if (!Params._Automatic)
            {
                AddPagina("pgWelcome", "Bienvenida", "", "Instalador.UserControls.ActuaWelcome", "Bienvenida", "");
                AddPagina("pgConfigura", "Configuración", "", "Instalador.UserControls.ActuaConfigura", "Configuración proceso " + Params._ObtenerTextoActua("actualización"), "");
                AddPagina("pgNotificaciones", "Configuración noticias", "", "Instalador.UserControls.InstaladorNotifica", "Configuración noticias", "");

                // The validation page exists only for the migration application type.
                if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia)
                {
                    AddPagina("pgValidarDTS", "Validación", "", "Instalador.UserControls.ActuaDTSValidacion", "Validación proceso " + Params._ObtenerTextoActua("actualización"), "");
                }
            }
            // Progress and finish are always added. In unattended mode progress is the first page,
            // so the Next click in _Shown starts the update right away. The last argument sets its
            // button text.
            AddPagina("pgProgreso", Params._ObtenerTextoActua("Actualización"), "", "Instalador.UserControls.ActuaProgress", Params._ObtenerTextoActua("Actualización") + " de " + _NombreProducto, "&Empezar");
            AddPagina("pgFinalizar", "Fin del proceso", "", "Instalador.UserControls.ActuaTerminar", "Fin del proceso", "");


            // These three entries record how the run started: executable version, unattended flag
            // and update channel.
            Functions._SaveLog(Params._LogFileInicio, "Versión: " + Params._AssemblyVersion, false, true, eTiposAviso.SinAviso);

            Functions._SaveLog(Params._LogFileInicio, "Automático: " + (Params._Automatic ? "Si" : "No"), false, true, eTiposAviso.SinAviso);

            Functions._SaveLog(Params._LogFileInicio, "Via actualización: " + Params._ViaActualizacion.ToString(), false, true, eTiposAviso.SinAviso);

            // Under Cloud or LiveUpdate, when an earlier check already asked to exit, the window
            // is made fully transparent and closed from its Shown event, so the wizard ends
            // without showing any page.
            if ( Params._ViaActualizacion == eViaActualizacion.Cloud || Params._ViaActualizacion == eViaActualizacion.LiveUpdate )
            {
                if (_SalirAsistente)
                {
                    this.Opacity = 0;
                    this.Shown += frmActuaAsistente_CloseOnStart;
                }
            }            
        }

        /// <summary>
        /// Called by the base wizard before a page is displayed. Copies the page title onto
        /// InstaladorBase controls and dispatches to the page's Load method. Pages without a case,
        /// such as pgNotificaciones, load with true.
        /// </summary>
        protected internal override bool _LoadWizardPage(PaginaPasoWizard toPaginaPaso, object toControl)
        {
            bool llRetorno = true;
            string tcNombrePagina = toPaginaPaso._NombrePagina;

            if (toControl is InstaladorBase)
            {
                ((InstaladorBase)toControl)._Titulo = toPaginaPaso._Titulo;
            }

            Functions._SaveLog(Params._LogFileInicio, "Cargar página: " + tcNombrePagina, false, true, eTiposAviso.SinAviso);


            switch (tcNombrePagina)
            {
                case "pgWelcome":
                    llRetorno = LoadPaginaWelcome(toControl);
                    break;
                case "pgConfigura":
                    llRetorno = LoadPaginaConfigura(toControl);
                    break;
                case "pgProgreso":
                    llRetorno = LoadPaginaProgreso(toControl);
                    break;
                case "pgFinalizar":
                    llRetorno = LoadPaginaFinalizar(toControl);
                    break;
                case "pgValidarDTS":
                    llRetorno = LoadPaginaValidarDTS(toControl);
                    break;
            }

            Functions._SaveLog(Params._LogFileInicio, "Cargar página finalizada.", false, true, eTiposAviso.SinAviso);

            return llRetorno;
        }

        /// <summary>
        /// No work after loading, and the wizard always continues.
        /// </summary>
        protected internal override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl)
        {
            return true;
        }

        /// <summary>
        /// Called by the base wizard when leaving a page; a false result keeps the wizard on that
        /// page. A page whose control was never created is accepted without any check.
        /// </summary>
        protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            bool llRetorno = true;

            if (toPagina._ControlPagina == null) { return true; }

            // Stored before dispatch because the Save methods and
            // _BackgroundWorker_ProgressChanged read the page and the worker from these fields.
            _oPagina = toPagina;
            _oWorker = toWorker;
            string tcNombrePagina = toPagina._NombrePagina;


            Functions._SaveLog(Params._LogFileInicio, "Guardar página: " + tcNombrePagina, false, true, eTiposAviso.SinAviso);

            // pgFinalizar has no case, so leaving it always succeeds.
            switch (tcNombrePagina)
            {
                case "pgWelcome":
                    llRetorno = SavePaginaWelcome();
                    break;
                case "pgConfigura":
                    llRetorno = SavePaginaConfigura();
                    break;
                case "pgNotificaciones":
                    llRetorno = SavePaginaNotificaciones();
                    break;
                case "pgProgreso":
                    llRetorno = SavePaginaProgreso();
                    break;
                case "pgValidarDTS":
                    llRetorno = SavePaginaValidaDts();
                    break;
            }


            Functions._SaveLog(Params._LogFileInicio, "Guardar página finalizada", false, true, eTiposAviso.SinAviso);

            return llRetorno;
        }

        /// <summary>
        /// Restyles the Next button: black text on light grey when the progress page starts, and
        /// white text on green when the finish page is reached after success or failure.
        /// </summary>
        protected internal override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            if (toPagina._NombrePagina == "pgProgreso")
            {
                if (teOrigen == eOrigenRevisarControles.SiguienteInicio)
                {
                    _RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.ForeColor, Color.FromArgb(0, 0, 0));
                    _RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.BackColor, Color.FromArgb(224, 224, 224));
                }
            }
            if (toPagina._NombrePagina == "pgFinalizar")
            {
                if (teOrigen == eOrigenRevisarControles.SiguienteFinOk || teOrigen == eOrigenRevisarControles.SiguienteFinFail)
                {
                    _RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.ForeColor, Color.FromArgb(255, 255, 255));
                    _RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.BackColor, Color.FromArgb(65, 169, 64));
                }
            }

        }

        /// <summary>
        /// In unattended mode the wizard advances itself. When the run is not visible it then asks
        /// to close, and the FormClosing handler cancels that close while _oActualizar reports an
        /// update in progress.
        /// </summary>
        protected internal override bool _Shown()
        {
            if (Params._Automatic)
            {
                _ClickBotones("siguiente");
                if (!Params._AutomaticVisible) { this.Close(); }
            }

            return true;
        }

        /// <summary>
        /// Cancelling is never blocked here; closing during an update is blocked in
        /// frmInstaladorAsistente_FormClosing instead.
        /// </summary>
        protected internal override bool _CancelWizard(BackgroundWorker toWorker)
        {
            return true;
        }

        /// <summary>
        /// Acts on the two choices of the final page: opening the application through Actualizar
        /// and opening the news page. Other page types finish with no action.
        /// </summary>
        protected internal override bool _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {

            if (toPagina._ControlPagina is ActuaTerminar)
            {
                if (((ActuaTerminar)toPagina._ControlPagina)._OpenApplication) { OpenApplication(false);}
                if (((ActuaTerminar)toPagina._ControlPagina)._OpenNovedades) { Functions.OpenUrl(_UrlNovedades); }
            }

            return true;
        }

        /// <summary>
        /// Does nothing while _UrlMarketing is empty, which is how ConstructorPrivado leaves it.
        /// </summary>
        protected internal override void _ShowUrlMarketing()
        {
            if (!string.IsNullOrEmpty(_UrlMarketing))
            {
                Functions.OpenUrl(_UrlMarketing);
            }
        }

        /// <summary>
        /// Window caption made from the product name and the executable version, with different
        /// wording for the update type and the migration type.
        /// </summary>
        private void Apariencia()
        {

            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Privolia )
            {
                _Caption = _NombreProducto + " - Asistente de actualización (v. " + Params._AssemblyVersion + ")";
            }
            else
            {
                _Caption = _NombreProducto + " - Asistente de migración de Zallavia (v. " + Params._AssemblyVersion + ")";
            }
        }

        /// <summary>
        /// Checks for leaving the welcome page, in order: operating system, single running
        /// instance, framework, then acceptance of the conditions. The first failure returns false
        /// and keeps the user on the page.
        /// </summary>
        private bool SavePaginaWelcome()
        {
            ActuaWelcome loControl = (ActuaWelcome)_oPagina._ControlPagina;

            // A null control means the page was never built, so leaving is refused.
            if (loControl == null) { return false; }

            // An unsupported operating system always shows the message, but the wizard goes on
            // when Functions._GetLabelConfigValue returns true for the [REQUISITO_SO] label.
            if (!Functions._RequisitosVersionSO(PlatformID.Win32NT, 10, 1, 0))
            {
                Functions._MessageBox(Params._GetMessage(Params.eTipoMensaje.nocompatible), "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                if (!Functions._GetLabelConfigValue("[REQUISITO_SO]", "NO"))
                {
                    return false;
                }
            }

            // The instance check only runs when Params._CheckInstancia asks for it.
            if (Params._CheckInstancia)
            {
                if (!CheckInstanciaPrevia())
                {
                    MostrarMensaje("Se ha detectado otra instancia del mismo ejecutable. " + Environment.NewLine + "Para continuar solamente puede haber una instancia en ejecución.", MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (_oFramework == null) { _oFramework = new Framework(); }

            // When the framework check fails, a LiveUpdate run logs the error through
            // MostrarMensaje, which shows no dialog there, while an interactive run lets Framework
            // present its own message.
            if (!_oFramework._CheckFramework())
            {
                if (Functions._ActualizacionLiveUpdate())
                {
                    MostrarMensaje(_oFramework._MsgError, MessageBoxIcon.Warning);
                }
                else
                {
                    _oFramework._PresentarMensaje();
                }                
                return false;
            }

            // The warning appears only on failure, and the checkbox state itself is the result.
            if (!loControl.chCondiciones.Checked)
            {
                MostrarMensaje("Es necesario aceptar las condiciones para continuar el asistente.", MessageBoxIcon.Warning);
            }

            return loControl.chCondiciones.Checked;
        }

        private bool LoadPaginaWelcome(object toControl)
        {
            return true;
        }

        /// <summary>
        /// Keeps a reference to the configuration control for SavePaginaConfigura; a null control
        /// is accepted.
        /// </summary>
        private bool LoadPaginaConfigura(object toControl)
        {
            if (toControl == null) { return true; }

            _ControlConfigura = (ActuaConfigura)toControl;
            
            return true;
        }

        /// <summary>
        /// Sets the Next text to Empezar and gives the progress control its web page and its
        /// images: an embedded resource and a remote animation.
        /// </summary>
        private bool LoadPaginaProgreso(object toControl)
        {
            if (toControl == null) { return true; }

            _TextoBotonSiguiente = "Empezar";

            ActuaProgress loControl = (ActuaProgress)toControl;
            loControl._Url = "http://ventana.example/ventana_instalacion_s50/default.html";
            loControl._Url_Imagen = Properties.Resources.progress_base;
            loControl._Url_Imagen_Conex = "https://descargas.example/privolia/documentacion/images/Privolia_Animacion_2026.gif";

            return true;
        }

        /// <summary>
        /// Runs for each progress report of the worker. The step text comes from _oActualizar, so
        /// reports are expected only after SavePaginaProgreso has created it. Example: a report of
        /// 40 sets the bar to 40 and the label to the current _TextStep.
        /// </summary>
        protected internal override void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ActuaProgress loControl = (ActuaProgress)_oPagina._ControlPagina;
            if (loControl == null) { return; }

            loControl._TextProgreso = _oActualizar._TextStep;
            loControl._BarraProgreso = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs the update for the progress page. Interactive runs first consult NoCompatible,
        /// which can divert to the _Actualizar7800 path or end the wizard. Unattended runs go
        /// straight to the standard update.
        /// </summary>
        private bool SavePaginaProgreso()
        {
            ActuaProgress loControl = (ActuaProgress)_oPagina._ControlPagina;
            if (loControl == null) { return false; }

            bool llInstalacionCorrecta = false;
            string lcRutaBase = string.Empty;

            if (!Params._Automatic)
            {
                NoCompatible loNoCompatible = new NoCompatible();
                // There are three outcomes. A compatible installation with a base path takes the
                // _Actualizar7800 path, and a compatible one without a base path ends the wizard.
                // An incompatible one ends the wizard only if _ShowTerminalesCompatibles returns
                // true; otherwise the standard update runs.
                if (loNoCompatible._VersionCorrectaInstalacion())
                {
                    if (!string.IsNullOrWhiteSpace(loNoCompatible._RutaBase))
                    {
                        lcRutaBase = loNoCompatible._RutaBase;
                        llInstalacionCorrecta = true;
                    }
                    else
                    {
                        _Finish = true;
                        return false;
                    }
                }

                if (!llInstalacionCorrecta)
                {
                    if (loNoCompatible._ShowTerminalesCompatibles())
                    {
                        _Finish = true;
                        return false;
                    }
                }
            }

            // Invoke runs the assignment on the thread that owns the control.
            loControl.Invoke(new MethodInvoker(() => {
                loControl._Iniciar = true;
            }));

            Functions._SaveLog(Params._LogFileInicio, "Inicio actualización ...", false, true, eTiposAviso.SinAviso);

            // A new instance per run; the progress handler, the finish page, OpenApplication and
            // FormClosing all see this one.
            _oActualizar = new Actualizar();

            // A failed standard update does not stop the wizard: the failure is recorded in
            // _ExisteError and the method still returns true.
            if (!llInstalacionCorrecta)
            {
                _oPagina._ExisteError = !_oActualizar._Actualizar(_oWorker);
            } else
            {
                _oPagina._ExisteError = !_oActualizar._Actualizar7800(_oWorker, lcRutaBase);
                _Finish = true;
                return false;
            }        

            Functions._SaveLog(Params._LogFileInicio, "Finalizado actualización ...", false, true, eTiposAviso.SinAviso);

            return true;
        }

        /// <summary>
        /// Checks everything the update needs. VerificarAutomatic also calls it as the unattended
        /// check, so it must work before any page exists. Its messages go through MostrarMensaje,
        /// which only logs under LiveUpdate.
        /// </summary>
        private bool SavePaginaConfigura()
        {
            if (!Functions._CheckRutaTerminal(Params._Rutaterminal, false))
            {
                MostrarMensaje(Functions._MsgError, MessageBoxIcon.Warning);
                return false;
            }
            if (!Functions._CheckRutaServidor(Params._Rutaservidor))
            {
                MostrarMensaje(Functions._MsgError, MessageBoxIcon.Warning);
                return false;
            }
            // A local origin must point to a valid installation media path.
            if (Params._Origen == TipoOrigen.Local)
            {
                if (!Functions._EsRutaCd(Params._Rutainstall))
                {
                    MostrarMensaje("La ruta origen no es una ruta válida.", MessageBoxIcon.Warning);
                    return false;
                }
            }

            // An internet origin needs both connectivity probes to succeed; the probes are skipped
            // while a debugger is attached.
            if (!System.Diagnostics.Debugger.IsAttached && Params._Origen == TipoOrigen.Internet)
            {
                if (!Functions._InternetOk("https://www.google.com") || !Functions._InternetOk2("https://www.google.com"))
                {
                    MostrarMensaje("No se ha detectado conexión a Internet, no se puede continuar con el proceso.", MessageBoxIcon.Warning);
                    return false;
                }
            }

            // A separate instance used only to load the update information; the instance that
            // performs the update is created later in SavePaginaProgreso.
            Actualizar loActualizar = new Actualizar();
            if (!loActualizar._CargarInformacion())
            {
                // The error detail is added in parentheses only when main_s50 reports one.
                string lcError = string.IsNullOrWhiteSpace(main_s50._ErrorString) ? "" : " (" + main_s50._ErrorString + ")";
                MostrarMensaje("No se ha podido cargar la información para actualizar " + lcError + ".", MessageBoxIcon.Warning);
                return false;
            }

            Params._GestionNotificaciones._EliminarNews();

            // When an add-on is incompatible, Cloud and LiveUpdate runs are marked to exit. Other
            // runs keep their current _SalirAsistente, which RevisarAddonsNoCompatibles may
            // already have set.
            if (!RevisarAddonsNoCompatibles())
            {
                _SalirAsistente = (Params._ViaActualizacion == eViaActualizacion.Cloud || Params._ViaActualizacion == eViaActualizacion.LiveUpdate ? true : _SalirAsistente);
                return false;
            }

            // For the update type, earlier attempts are logged, and a Normal update with more than
            // two earlier attempts becomes Total. Example: with 3 attempts the log text holds the
            // count 3 followed by the note about the change, and the combo moves to index 1.
            int lnIntentos = Params._GestionResultados._ObtenerIntentos();

            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Privolia)
            {
                string lcMensaje = string.Empty;

                if (lnIntentos > 0)
                {
                    lcMensaje = string.Format("Número de intentos de actualización anteriores: {0}", lnIntentos);
                }

                if (Params._TipoActualizacion == TipoActualizacion.Normal && (lnIntentos > 2))
                {
                    lcMensaje = lcMensaje + ", cambiado el tipo de actualización a 'Reparar y actualizar'";
                    Params._TipoActualizacion = TipoActualizacion.Total;

                    if (_ControlConfigura != null)
                    {
                        // The combo changes through Invoke on its owning thread, and only when the
                        // configuration page has been loaded.
                        _ControlConfigura._ComboTipoActua.Invoke(new MethodInvoker(() => {
                            _ControlConfigura._ComboTipoActua.SelectedIndex = 1;
                        }));
                    }
                }

                if (!String.IsNullOrWhiteSpace(lcMensaje))
                {
                    Params._GuardarMensajeLog("Intentos", lcMensaje);
                }
            }

            // A rejected downgrade stops here; ComprobarVersion has already set _SalirAsistente in
            // that case.
            if (!ComprobarVersion())
            {
                return false;
            }

            // For the migration type, the page right after the active one is marked as not loaded
            // and its control cleared, unless it is the DTS validation page. The bounds test keeps
            // the index inside the list when no page follows.
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia)
            {
                if (_PaginaActiva + 1 < _ListaPaginas.Count() && _ListaPaginas[_PaginaActiva + 1]._ClasePagina != "Instalador.UserControls.ActuaDTSValidacion")
                {
                    _ListaPaginas[_PaginaActiva + 1]._Cargada = false;
                    _ListaPaginas[_PaginaActiva + 1]._ControlPagina = null;
                }
            }

            // Decides whether the news page is shown, and is reached only after every blocking
            // check has passed.
            ControlNotificaciones();

            return true;
        }

        /// <summary>
        /// Returns the integer part at index tnPart of Params._versionCd, or 0 when that part is
        /// missing or not an integer. Example: for 2026.1.3, part 0 is 2026 and part 5 is 0. Empty
        /// segments are dropped, so in 2026..3 part 1 is 3.
        /// </summary>
        private int GetPart(int tnPart)
        {
            string cVersion = "0";

            List<String> lcLista = Params._versionCd.Split(new string[] { ".", }, StringSplitOptions.RemoveEmptyEntries).ToList();

            if (lcLista == null) { return 0; }

            if (lcLista.Count <= tnPart) { return 0; }

            cVersion = lcLista[tnPart];

            int lnversion = 0;
            try
            {
                lnversion = int.Parse(cVersion);
            } catch
            {

            }

            return lnversion;
        }

        private bool RevisarAddonsNoCompatibles()
        {
            bool llError = true;

            // Add-on checks only apply when the first version part is at least 2026. Both checks
            // run even if the first fails, so every notification is added in one pass. The result
            // is true only when both pass, and any failure marks the wizard to exit.
            if (GetPart(0) >= 2026)
            {
                llError = this.RevisarAddonOffline();
                llError = (this.RevisarAddonServicios() && llError);
                if (!llError)
                {
                    _SalirAsistente = true;
                }
            }

            return llError;
        }

        /// <summary>
        /// Sorts each company group by its two service add-ons. lnTipo describes the older add-on:
        /// 0 when not installed, 1 when installed with empty tables, 2 when installed with rows. A
        /// group is listed only when the newer add-on is installed, visible and has rows, and it
        /// goes under its lnTipo key. Each non-empty category adds one notification, and the result
        /// is then false.
        /// </summary>
        private bool RevisarAddonServicios()
        {
            List<string> lcNoServiciosNoCompatible = new List<string>();
            List<string> lcSoloServiciosNoCompatible = new List<string>();
            List<string> lcServiciosNoCompatible = new List<string>();

            Dictionary<int, List<string>> lcDicNoCompatibles = new Dictionary<int, List<string>>();

            int lnTipo = 0;

            foreach (GrupoDetalle loGrupo in Params._GruposDetalle)
            {
                // Reset for each group so the state of the previous group does not carry over.
                lnTipo = 0;
                if (loGrupo._dicAddonsInicial.ContainsKey("services") && loGrupo._dicAddonsInicial["services"]._Instalado)
                {
                    DataTable dtAddon = new DataTable();
                    string cNom_conex = loGrupo._dicAddonsInicial["services"]._Nom_Conex;

                    // A missing database for an installed add-on ends the whole check at once with
                    // the error notification, and the remaining groups are not examined.
                    if (DB._SQLDatabaseExist(cNom_conex))
                    {
                        // Returns one row whose Result is 1 if either table has rows and 0
                        // otherwise.
                        DB.SQLExec(@"
                                    SELECT IIF(  
                                            (select count(*) as cont from " + DB.SQLDatabaseReal(cNom_conex, "c_servicios") + @") + 
                                            (select count(*) as cont from " + DB.SQLDatabaseReal(cNom_conex, "d_servicios") + ") > 0, 1, 0) as Result", ref dtAddon);

                        if (dtAddon != null && Convert.ToInt16(dtAddon.Rows[0]["Result"]) > 0)
                            lnTipo = 2;   //Existen datos en carpetas antiguas con registros                    
                        else
                            lnTipo = 1;
                    }
                    else
                    {
                        main_s50._AddNotificacion(NotificacionErrorDesactivar());
                        return false;
                    }
                }

                // Unlike the older add-on, the newer one must also be _Visible to be considered.
                if (loGrupo._dicAddonsInicial.ContainsKey("serveis") && loGrupo._dicAddonsInicial["serveis"]._Instalado && loGrupo._dicAddonsInicial["serveis"]._Visible)
                {
                    DataTable dtAddon = new DataTable();
                    string cNom_conex = loGrupo._dicAddonsInicial["serveis"]._Nom_Conex;

                    if (DB._SQLDatabaseExist(cNom_conex))
                    {
                        DB.SQLExec(@"
                                    SELECT IIF(  
                                            (select count(*) as cont from " + DB.SQLDatabaseReal(cNom_conex, "ordres") + @") + 
                                            (select count(*) as cont from " + DB.SQLDatabaseReal(cNom_conex, "serveis") + ") > 0, 1, 0) as Result", ref dtAddon);

                        if (dtAddon != null && Convert.ToInt16(dtAddon.Rows[0]["Result"]) > 0)
                        {
                            //Existen datos en carpetas nuevas con registros                    
                            if (lcDicNoCompatibles.ContainsKey(lnTipo))
                            {
                                lcDicNoCompatibles[lnTipo].Add(loGrupo._codigo + " " + loGrupo._nombre.TrimEnd());
                            }
                            else
                            {
                                lcDicNoCompatibles.Add(lnTipo, new List<string> { loGrupo._codigo + " " + loGrupo._nombre.TrimEnd() });
                            }
                        }
                    }
                    else
                    {
                        main_s50._AddNotificacion(NotificacionErrorDesactivar());
                        return false;
                    }


                }
            }

            // Example: group 01, where only the newer add-on holds data, goes under key 0, and
            // group 02, where both add-ons hold data, goes under key 2. That gives two
            // notifications and a false result.
            if (lcDicNoCompatibles.Count > 0)
            {
                foreach (KeyValuePair<int, List<string>> loKey in lcDicNoCompatibles)
                {
                    switch (loKey.Key)
                    {
                        case 0:
                            foreach (string lcString in loKey.Value)
                            {
                                lcNoServiciosNoCompatible.Add(lcString);
                            }
                            break;

                        case 1:
                            foreach (string lcString in loKey.Value)
                            {
                                lcSoloServiciosNoCompatible.Add(lcString);
                            }
                            break;

                        case 2:
                            foreach (string lcString in loKey.Value)
                            {
                                lcServiciosNoCompatible.Add(lcString);
                            }
                            break;
                    }
                }

                if (lcNoServiciosNoCompatible.Count > 0)
                {
                    main_s50._AddNotificacion(NotificacionNoServiciosNoCompatible(lcNoServiciosNoCompatible));
                }

                if (lcSoloServiciosNoCompatible.Count > 0)
                {
                    main_s50._AddNotificacion(NotificacionSoloServiciosNoCompatible(lcSoloServiciosNoCompatible));
                }

                if (lcServiciosNoCompatible.Count > 0)
                {
                    main_s50._AddNotificacion(NotificacionServiciosNoCompatible(lcServiciosNoCompatible));
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists the groups whose offline add-on is installed and whose VARIABLES table has
        /// COMUNICAOFFLINE equal to FOX and a non-blank TIPOOFFLINE. Each variable must match
        /// exactly one row; zero rows or several rows count as not set.
        /// </summary>
        private bool RevisarAddonOffline()
        {
            List<string> lcNoCompatibles = new List<string>();

            foreach (GrupoDetalle loGrupo in Params._GruposDetalle)
            {
                if (loGrupo._dicAddonsInicial.ContainsKey("offline") && loGrupo._dicAddonsInicial["offline"]._Instalado)
                {
                    DataTable dtAddon = new DataTable();
                    string cNom_conex = loGrupo._dicAddonsInicial["offline"]._Nom_Conex;

                    // A missing database ends the check with the error notification, as in the
                    // service check.
                    if (DB._SQLDatabaseExist(cNom_conex))
                    {
                        DB.SQLExec("select valor from " + DB.SQLDatabaseReal(cNom_conex, "VARIABLES") + " where variable = 'COMUNICAOFFLINE' ", ref dtAddon);
                        bool llTypeComu = (dtAddon.Rows.Count == 1 && dtAddon.Rows[0]["valor"].ToString().Trim() == "FOX") ? true : false;
                        DB.SQLExec("select valor from " + DB.SQLDatabaseReal(cNom_conex, "VARIABLES") + " where variable = 'TIPOOFFLINE' ", ref dtAddon);
                        bool llTypeOffline = (dtAddon.Rows.Count == 1 && !string.IsNullOrWhiteSpace(dtAddon.Rows[0]["valor"].ToString())) ? true : false;

                        // Both conditions must hold; a group that meets only one of them is not
                        // listed.
                        if (llTypeComu & llTypeOffline)
                        {
                            lcNoCompatibles.Add(loGrupo._codigo + " " + loGrupo._nombre.TrimEnd());
                        }
                    }
                    else
                    {
                        main_s50._AddNotificacion(NotificacionErrorDesactivar());
                        return false;
                    }
                }
            }

            if (lcNoCompatibles.Count > 0)
            {
                main_s50._AddNotificacion(NotificacionOfflineNoCompatible(lcNoCompatibles));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Joins the group names, logs the long text and returns a permanent, unseen notification
        /// that is not presented. Outside LiveUpdate it also shows a modal dialog with a shorter
        /// text. Example: 01 Grupo A and 02 Grupo B become "01 Grupo A, 02 Grupo B".
        /// </summary>
        private Notificacion NotificacionOfflineNoCompatible(List<string> tListaErrores)
        {
            string lcErrores = string.Empty;
            string lcSep = string.Empty;

            // The separator is empty for the first item, so the list has no leading comma.
            foreach (string lcItem in tListaErrores)
            {
                lcErrores = lcErrores + lcSep + lcItem;
                lcSep = ", ";
            }

            string cMensaje = @"No se ha podido completar la actualización de versión. El add-on de 'Comunicaciones Offline' instalado en los siguientes grupos no es compatible con la Facturación Certificada obligatoria: " + lcErrores + @". " + Environment.NewLine + Environment.NewLine +
                @"Accede al menú Herramientas del propio add-on y pulsa en la opción de 'Migración del add-on'." + Environment.NewLine + @"Puedes consultar la guía de migración del add-on de 'Comunicaciones Offline' disponible en la ayuda de la aplicación para realizar el proceso. " + Environment.NewLine + Environment.NewLine +
                @"Contacta con tu comercial habitual o distribuidor autorizado para planificar la migración. " + Environment.NewLine + Environment.NewLine +
                @"Una vez realizado el proceso será posible actualizar a la nueva versión de " + Params._NombreProducto + ".";

            Functions._SaveLog(Params._LogFileInicio, cMensaje, true, true, eTiposAviso.SinAviso);

            Notificacion loActualizacion = new Notificacion();
            loActualizacion._Categoria = "Actualización " + Params._NombreProducto;
            loActualizacion._Nombre = "No es posible actualizar la versión de " + Params._NombreProducto;
            loActualizacion._Icono = "warning";
            loActualizacion._Datos = "";
            loActualizacion._Permanente = true;
            loActualizacion._Visto = false;
            loActualizacion._Usuario = "";
            loActualizacion._Descrip = cMensaje;
            loActualizacion._Libreria = "";
            loActualizacion._Clase = "";
            loActualizacion._Accion = false;
            loActualizacion._Imagen = "";
            loActualizacion._Presentar = false;
            loActualizacion._Reiniciar = "";

            if (!Functions._ActualizacionLiveUpdate())
            {
                new frmMessageOfflineNoCompatible
                {
                    _Mensaje = @"Para actualizar Contaplan, es necesario que primero migres el add-on de 'Comunicaciones Offline' a la versión compatible con la Facturación Certificada obligatoria, en los siguientes grupos de empresa: " + lcErrores + @". "
                }.ShowDialog();
            }

            return loActualizacion;
        }

        /// <summary>
        /// Built the same way as the offline notification, for groups where the older service
        /// add-on is installed without data and the newer one holds data.
        /// </summary>
        private Notificacion NotificacionSoloServiciosNoCompatible(List<string> tListaErrores)
        {
            string lcErrores = string.Empty;
            string lcSep = string.Empty;

            foreach (string lcItem in tListaErrores)
            {
                lcErrores = lcErrores + lcSep + lcItem;
                lcSep = ", ";
            }

            string cMensaje = @"No se ha podido completar la actualización de versión. Es necesario realizar el proceso de migración del add-on de 'Servicios' a la versión compatible con la Facturación Certificada obligatoria: " + lcErrores + @". " + Environment.NewLine + Environment.NewLine +
                @"Accede al menú del usuario y pulsa en la opción de 'Add-ons y servicios conectados'. Busca el nuevo add-on de 'Servicios' actívalo y reinicia " + Params._NombreProducto + @". " + Environment.NewLine + Environment.NewLine +
                @"Una vez instalada la nueva versión debes realizar el proceso de migración desde Herramientas -> Asistente de migración del módulo Servicios." + Environment.NewLine + Environment.NewLine +
                @"Puedes consultar la guía de migración del add-on de 'Servicios' disponible en la ayuda de la aplicación para realizar el proceso y una vez realizado será posible actualizar a la nueva versión de " + Params._NombreProducto + ".";

            Functions._SaveLog(Params._LogFileInicio, cMensaje, true, true, eTiposAviso.SinAviso);

            Notificacion loActualizacion = new Notificacion();
            loActualizacion._Categoria = "Actualización " + Params._NombreProducto;
            loActualizacion._Nombre = "No es posible actualizar la versión de " + Params._NombreProducto;
            loActualizacion._Icono = "warning";
            loActualizacion._Datos = "";
            loActualizacion._Permanente = true;
            loActualizacion._Visto = false;
            loActualizacion._Usuario = "";
            loActualizacion._Descrip = cMensaje;
            loActualizacion._Libreria = "";
            loActualizacion._Clase = "";
            loActualizacion._Accion = false;
            loActualizacion._Imagen = "";
            loActualizacion._Presentar = false;
            loActualizacion._Reiniciar = "";

            if (!Functions._ActualizacionLiveUpdate())
            {
                new frmMessageSoloServiciosNoCompatible
                {
                    _Mensaje = @"No se ha podido completar la actualización de versión. Es necesario realizar el proceso de migración del add-on de 'Servicios' a la versión compatible con la Facturación Certificada obligatoria: " + lcErrores + @". "
                }.ShowDialog();
            }

            return loActualizacion;
        }

        /// <summary>
        /// Built when a company database cannot be found during the add-on checks. Unlike the other
        /// notifications it is not permanent and is marked to be presented. Its message box appears
        /// even under LiveUpdate, and it logs to Params._LogFile instead of the start log.
        /// </summary>
        private Notificacion NotificacionErrorDesactivar()
        {
            Functions._SaveLog(Params._LogFile, @"Se ha producido una incidencia y no ha sido posible actualizar la versión de Contaplan", true, true, eTiposAviso.SinAviso);

            Notificacion loActualizacion = new Notificacion();
            loActualizacion._Categoria = "Actualización " + Params._NombreProducto;
            loActualizacion._Nombre = "Se ha producido un error al actualizar la versión de " + Params._NombreProducto;
            loActualizacion._Icono = "warning";
            loActualizacion._Datos = "";
            loActualizacion._Permanente = false;
            loActualizacion._Visto = false;
            loActualizacion._Usuario = "";
            loActualizacion._Descrip = @"No se ha podido completar la actualización de versión. Se ha detectado que alguna pantalla o proceso se estaba ejecutando." + Environment.NewLine + Environment.NewLine +
                @"Para garantizar que la actualización finalice correctamente todos los usuarios deben cerrar la aplicación " + Params._NombreProducto + " de todos los ordenadores donde se esté utilizando." + Environment.NewLine + Environment.NewLine +
                @"Puedes volver a repetir el proceso ejecutando el fichero 'RenteNix.exe' que existe en la carpeta de cualquier terminal.";
            loActualizacion._Libreria = "";
            loActualizacion._Clase = "";
            loActualizacion._Accion = false;
            loActualizacion._Imagen = "";
            loActualizacion._Presentar = true;
            loActualizacion._Reiniciar = "";

            Functions._MessageBox(@"Se ha producido una incidencia y no ha sido posible actualizar la versión de Contaplan." + Environment.NewLine + Environment.NewLine +
                @"Cierra tu aplicación Contaplan en todos los ordenadores en los que se esté utilizando y vuelve a lanzar el proceso de actualización desde la opción RenteNix.exe.", "No se ha podido actualizar la versión de Contaplan",
            MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);

            return loActualizacion;
        }

        /// <summary>
        /// Built the same way, for groups where the older service add-on is not installed and the
        /// newer one holds data.
        /// </summary>
        private Notificacion NotificacionNoServiciosNoCompatible(List<string> tListaErrores)
        {
            string lcErrores = string.Empty;
            string lcSep = string.Empty;

            foreach (string lcItem in tListaErrores)
            {
                lcErrores = lcErrores + lcSep + lcItem;
                lcSep = ", ";
            }

            string cMensaje = @"No se ha podido completar la actualización de versión. El add-on de 'Servicios' instalado en los siguientes grupos no es compatible con la Facturación Certificada obligatoria: " + lcErrores + @". " + Environment.NewLine + Environment.NewLine +
                @"Accede al menú del usuario y pulsa en la opción de 'Add-ons y servicios conectados'. Busca el nuevo add-on de 'Servicios' actívalo y reinicia " + Params._NombreProducto + "."  + Environment.NewLine + Environment.NewLine +
                @"Una vez instalada la nueva versión debes realizar el proceso de migración desde Herramientas -> Asistente de migración del módulo Servicios." + Environment.NewLine + Environment.NewLine +
                @"Puedes consultar la guía de migración del add-on de 'Servicios' disponible en la ayuda de la aplicación para realizar el proceso y una vez realizado será posible actualizar a la nueva versión de " + Params._NombreProducto + ".";

            Functions._SaveLog(Params._LogFileInicio, cMensaje, true, true, eTiposAviso.SinAviso);
            
            Notificacion loActualizacion = new Notificacion();
            loActualizacion._Categoria = "Actualización " + Params._NombreProducto;
            loActualizacion._Nombre = "No es posible actualizar la versión de " + Params._NombreProducto;
            loActualizacion._Icono = "warning";
            loActualizacion._Datos = "";
            loActualizacion._Permanente = true;
            loActualizacion._Visto = false;
            loActualizacion._Usuario = "";
            loActualizacion._Descrip = cMensaje;
            loActualizacion._Libreria = "";
            loActualizacion._Clase = "";
            loActualizacion._Accion = false;
            loActualizacion._Imagen = "";
            loActualizacion._Presentar = false;
            loActualizacion._Reiniciar = "";

            if (!Functions._ActualizacionLiveUpdate())
            {
                new frmMessageNoServiciosNoCompatible
                {
                    _Mensaje = @"No se ha podido completar la actualización de versión. El add-on de 'Servicios' instalado en los siguientes grupos no es compatible con la Facturación Certificada obligatoria: " + lcErrores + @". "
                }.ShowDialog();
            }

            return loActualizacion;
        }

        /// <summary>
        /// Built the same way, for groups where both service add-ons are installed and hold data.
        /// </summary>
        private Notificacion NotificacionServiciosNoCompatible(List<string> tListaErrores)
        {
            string lcErrores = string.Empty;
            string lcSep = string.Empty;

            foreach (string lcItem in tListaErrores)
            {
                lcErrores = lcErrores + lcSep + lcItem;
                lcSep = ", ";
            }

            string cMensaje = @"No se ha podido completar la actualización de versión. Existen 2 versiones distintas del add-on de 'Servicios' en los siguientes grupos de empresa: " + lcErrores + @". " + Environment.NewLine + Environment.NewLine +
                @"Sólo puede estar activada la versión del add-on de 'Servicios' que es compatible con la Facturación Certificada obligatoria." + Environment.NewLine +
                @"Para desactivar la versión obsoleta del add-on debes realizar el proceso de migración desde Herramientas -> Asistente de migración del módulo Servicios." + Environment.NewLine + Environment.NewLine +
                @"Puedes consultar la guía de migración del add-on de 'Servicios' disponible en la ayuda de la aplicación para realizar." + Environment.NewLine + Environment.NewLine + 
                @"Si finalmente no es necesario realizar este proceso de migración accede al menú del usuario y pulsa en la opción de 'Add-ons y servicios conectados'. Busca el nuevo add-on de 'Servicios' desactívalo y reinicia " + Params._NombreProducto + ".";
            
            Functions._SaveLog(Params._LogFileInicio, cMensaje, true, true, eTiposAviso.SinAviso);

            Notificacion loActualizacion = new Notificacion();
            loActualizacion._Categoria = "Actualización " + Params._NombreProducto;
            loActualizacion._Nombre = "No es posible actualizar la versión de " + Params._NombreProducto;
            loActualizacion._Icono = "warning";
            loActualizacion._Datos = "";
            loActualizacion._Permanente = true;
            loActualizacion._Visto = false;
            loActualizacion._Usuario = "";
            loActualizacion._Descrip = cMensaje;
            loActualizacion._Libreria = "";
            loActualizacion._Clase = "";
            loActualizacion._Accion = false;
            loActualizacion._Imagen = "";
            loActualizacion._Presentar = false;
            loActualizacion._Reiniciar = "";

            if (!Functions._ActualizacionLiveUpdate())
            {
                new frmMessageServiciosNoCompatible
                {
                    _Mensaje = @"No se ha podido completar la actualización de versión, existen 2 versiones distintas del add-on de 'Servicios' en los siguientes grupos de empresa: " + lcErrores + @". "
                }.ShowDialog();
            }
            
            return loActualizacion;
        }

        /// <summary>
        /// Reads the notifications variable from the common database of the principal group. Null,
        /// blank or 0 means no stored choice, and the news page is shown. Any other value hides the
        /// page, and true or 2 also sets Params._Notificaciones to NoAceptado. If the read fails,
        /// the page is shown.
        /// </summary>
        private void ControlNotificaciones()
        {
            object lcValue = "";
            bool llExiste = false;

            if (DB._GetDbVariable(Params._VariableNotificaciones, ref lcValue, ObtenerComunesPripal()))
            {
                llExiste = (lcValue == null || string.IsNullOrWhiteSpace(Convert.ToString(lcValue)) || Convert.ToString(lcValue) == "0") ? false : true;

                if (llExiste) {
                    if (lcValue.ToString() == "true" || lcValue.ToString() == "2")
                    {
                        Params._Notificaciones = eTipoNotificaciones.NoAceptado;
                    }
                }
               
            }

            ActivarPaginas("pgNotificaciones", !llExiste);
        }

        /// <summary>
        /// Common database name of the first group whose _pripal is Si, or null when no group is
        /// marked.
        /// </summary>
        private string ObtenerComunesPripal()
        {
            return Params._GruposDetalle.Where(row => row._pripal == "Si").AsEnumerable().Select(b => b._comunes).FirstOrDefault(); 
        }

        /// <summary>
        /// Keeps the user on the news page while Params._Notificaciones is still NoInstalado.
        /// </summary>
        private bool SavePaginaNotificaciones()
        {            
            if (Params._Notificaciones == eTipoNotificaciones.NoInstalado)
            {
                Functions._MessageBox("Para poder continuar con el proceso debe seleccionar una opción.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Delegates to the validation control; a missing control counts as a failure.
        /// </summary>
        private bool SavePaginaValidaDts()
        {
            ActuaDTSValidacion loControl = (ActuaDTSValidacion)_oPagina._ControlPagina;

            if (loControl == null) { return false; }

            if (!loControl._Validate()) { return false; }

            return true;
        }

        /// <summary>
        /// Wires the final page to OpenApplication and to this run's Actualizar, which is null if
        /// the update never started. When the first alliance company has a help link set, the page
        /// uses it.
        /// </summary>
        private bool LoadPaginaFinalizar(object toControl)
        {
            if (toControl == null) { return true; }

            ActuaTerminar loControl = (ActuaTerminar)toControl;
            loControl._Click_OpenApplication += OpenApplication;
            loControl._Actualizar = _oActualizar;

            if (Params._AllianceInfo != null && !string.IsNullOrWhiteSpace(Params._AllianceInfo.empresa[0].urlinstdudas))
            {
                loControl._Url = Params._AllianceInfo.empresa[0].urlinstdudas;
            }


            return true;
        }

        private bool LoadPaginaValidarDTS(object toControl)
        {
            return true;
        }

        /// <summary>
        /// Opens the application only if an update object exists; with llClose true the wizard also
        /// closes.
        /// </summary>
        private void OpenApplication(bool llClose=false)
        {
            if (_oActualizar != null)
            {
                _oActualizar._OpenApplication();
            }

            if (llClose) { this.Close(); }
        }

        private void ControlPaginas()
        {
            
        }

        /// <summary>
        /// Sets the visibility of the first page with that name and stops there; a name with no
        /// match changes nothing.
        /// </summary>
        private void ActivarPaginas(string tcPagina, bool tlVisible)
        {
            foreach (PaginaPasoWizard loPag in _ListaPaginas)
            {
                if (loPag._NombrePagina == tcPagina)
                {
                    loPag._Visible = tlVisible;
                    return;
                }                
            }
        }

        /// <summary>
        /// Returns false when more than one instance is counted across this process's name and
        /// Params._NombreActualizaExe. The current name is counted once before the loop and skipped
        /// inside it, so a name equal to it, ignoring case, is not counted twice. Example: one copy
        /// of each running gives 1 + 1 = 2, and the check fails.
        /// </summary>
        private bool CheckInstanciaPrevia()
        {
            string cExeInst = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

            List<string> listaExes = new List<string>();
            listaExes.Add(cExeInst);
            listaExes.Add(Params._NombreActualizaExe);

            int nCont = Functions._CheckPrevInstance(cExeInst);

            foreach (string cExe in listaExes)
            {
                if (cExe.ToUpper() != cExeInst.ToUpper())
                {
                    nCont = nCont + Functions._CheckPrevInstance(cExe);
                }
                if (nCont > 1) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Cancels any close, whether from the user or from code, while _oActualizar reports
        /// _EnProceso.
        /// </summary>
        private void frmInstaladorAsistente_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_oActualizar != null)
            {
                if (_oActualizar._EnProceso)
                {
                    Functions._MessageBox("No se puede cerrar el proceso de " + Params._ObtenerTextoActua("actualización") + " mientras se está ejecutando.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    e.Cancel = true;
                }
            }
        }



        /// <summary>
        /// Tries the JSON form first, and any exception there is swallowed and treated as not JSON.
        /// When the JSON form is accepted, the positional form is skipped. Otherwise the positional
        /// arguments are parsed and, if they turn on unattended mode, checked by
        /// VerificarAutomatic.
        /// </summary>
        private void ConfigAutomatic(string[] args)
        {
            Functions._SaveLog(Params._LogFileInicio, "Configuración automático ...", false, true, eTiposAviso.SinAviso);

            bool llAtendidaJson = false;

            try
            {
                if (DesatendidaJson(args)) { llAtendidaJson = true; }
            } catch { }

            if (llAtendidaJson) { Functions._SaveLog(Params._LogFileInicio, "No hay configuración automático.", false, true, eTiposAviso.SinAviso); return; }

            DesatendidaParams(args);

            if (Params._Automatic)
            {
                VerificarAutomatic();
                return;
            }

            Functions._SaveLog(Params._LogFileInicio, "No hay configuración automático.", false, true, eTiposAviso.SinAviso);
        }

        /// <summary>
        /// Positional form: a path, then optional AUTOMATICO, then optional VISIBLE, given either
        /// as separate arguments or as one argument split on the pipe character. Example:
        /// C:\Datos%20Inst|AUTOMATICO|VISIBLE gives the path C:\Datos Inst, turns unattended mode
        /// on and keeps the window visible. Nothing is set unless the path passes _EsRutaCd.
        /// </summary>
        private bool DesatendidaParams(string[] args)
        {
            if (args == null || args.Length == 0) return false;

            if (args.Length == 1)
            {
                ObtenerParametros(ref args);
            }

            string tcRuta = Validate_Spaces(args[0].ToString());
            string tcAuto = (args.Length > 1 ? args[1].ToString() : "");
            // The visibility flag is read only when there are exactly three parts.
            string tcVisible = (args.Length == 3 ? args[2].ToString() : "");

            if (!String.IsNullOrWhiteSpace(tcRuta) && Functions._EsRutaCd(tcRuta))
            {
                Params._Automatic = !string.IsNullOrWhiteSpace(tcAuto) && string.Compare(tcAuto, "AUTOMATICO", true) == 0 ? true : false;
                Params._Rutainstall = tcRuta;

                // Anything other than VISIBLE, compared ignoring case, turns visibility off; this
                // line never turns it on.
                if (!string.IsNullOrWhiteSpace(tcVisible) && string.Compare(tcVisible, "VISIBLE", true) == 0) {} else Params._AutomaticVisible = false;

                if (Params._Automatic)
                {
                    Functions._SaveLog(Params._LogFileInicio, "Configuración automático vía LiveUpdate.", false, true, eTiposAviso.SinAviso);
                    // Unattended positional runs count as LiveUpdate, which makes MostrarMensaje
                    // log instead of showing dialogs.
                    Params._ViaActualizacion = eViaActualizacion.LiveUpdate;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces args with the parts of the first argument split on the pipe character. Example:
        /// a|b becomes a and b, and an argument without a pipe stays a single element.
        /// </summary>
        private bool ObtenerParametros(ref string[] args)
        {
            if (args == null || args.Length == 0) return false;

            string[] lcParams = args[0].ToString().Split('|');

            foreach (string cparam in lcParams)
            {
                args = lcParams;
            }

            return true;
        }

        /// <summary>
        /// JSON form: the first argument is parsed as a JSON object into Params._ParamsJson, and a
        /// parse error leaves it null and returns false. A non-empty object sets the Cloud channel.
        /// Returns true whenever an object was parsed, even if the checks that follow fail.
        /// </summary>
        private bool DesatendidaJson(string[] args)
        {
            if (args == null || args.Length == 0) return false;

            string tcDesaJson = args[0].ToString().Trim();

            if (!String.IsNullOrWhiteSpace(tcDesaJson))
            {
                try
                {
                    Params._ParamsJson = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(tcDesaJson);
                } catch (Exception ex) {
                    string mensaje = ex.Message;

                    Params._ParamsJson = null; 
                }

            }

            if (Params._ParamsJson == null) { return false; }

            if (Params._ParamsJson.Count > 0)
            {
                Params._ViaActualizacion = eViaActualizacion.Cloud;
            }

            // VerificarAutomatic always runs first, with internet origin, and the EULA check in
            // the principal group's common database is reached only when it passes; both are
            // needed for unattended mode.
            if (VerificarAutomatic(true) && DB._GetEulaAceptada(ObtenerComunesPripal())) { Params._Automatic = true; }

            return true;
        }

        /// <summary>
        /// Reloads Params, chooses the origin and runs SavePaginaConfigura as a trial check. On
        /// failure it falls back to a visible interactive run. A run that stays invisible gets zero
        /// opacity and no taskbar entry.
        /// </summary>
        private bool VerificarAutomatic(bool tlOrigenInternet = false)
        {
            bool llContinuar = true;

            Functions._SaveLog(Params._LogFileInicio, "Inicio verificación automático ...", false, true, eTiposAviso.SinAviso);

            Params.CargarDatos();

            // Internet origin when called from the JSON path; otherwise Local when a path was
            // given, and if not, the origin Params already holds.
            if (tlOrigenInternet)
                Params._Origen = TipoOrigen.Internet;
            else
                Params._Origen = !String.IsNullOrWhiteSpace(Params._Rutainstall) ? TipoOrigen.Local : Params._Origen;

            if (!SavePaginaConfigura())
            {
                Params._Automatic = false;
                Params._AutomaticVisible = true;
                llContinuar = false;
                Functions._SaveLog(Params._LogFileInicio, "Verificación automático no válido", false, true, eTiposAviso.SinAviso);
            }

            if (!Params._AutomaticVisible)
            {
                base.Opacity = 0;
                base.ShowInTaskbar = false;
            }

            Functions._SaveLog(Params._LogFileInicio, "Verificación automático finalizado", false, true, eTiposAviso.SinAviso);

            return llContinuar;

        }

        /// <summary>
        /// Turns each URL-encoded %20 into a space. Example: C:\Mis%20Datos becomes C:\Mis Datos.
        /// </summary>
        string Validate_Spaces(string tcCadena)
        {
            string lcRetorno = string.Empty;
            if (tcCadena.Contains("%20"))
            {
                lcRetorno = tcCadena.Replace("%20", " ");
            }
            else
            {
                lcRetorno = tcCadena;
            }
            return lcRetorno;
        }

        /// <summary>
        /// Guards against installing an older version and is skipped under LiveUpdate. The user is
        /// asked twice only when the major parts match and the media's minor part is lower than the
        /// installed one. Answering Yes to cancel, or No to the second warning, sets
        /// _SalirAsistente and returns false. Example: media 2025.1 over installed 2025.3 prompts,
        /// while media 2024.9 over 2025.3 does not, because the majors differ.
        /// </summary>
        private bool ComprobarVersion()
        {
            if (Functions._ActualizacionLiveUpdate()) { return true; } 

            if (Functions._GetVersionPart(Params._versionCd, 0) == Functions._GetVersionPart(Params._versionInstalacion, 0))
            {
                if (Functions._GetVersionPart(Params._versionCd, 1) < Functions._GetVersionPart(Params._versionInstalacion, 1))
                {
                    if (Functions._MessageBox("Error en el proceso, la " + Params._ObtenerTextoActua("actualización") + " corresponde a una versión anterior (" + Params._versionCd + ") a la versión instalada (" + Params._versionInstalacion + ")." +
                        Environment.NewLine + Environment.NewLine + "¿Desea cancelar la " + Params._ObtenerTextoActua("actualización") + " ?", Params._ObtenerTextoActua("Actualización") + " a versión anterior",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        _SalirAsistente = true;
                        return false;
                    }

                    if (Functions._MessageBox("Actúe con precaución. La " + Params._ObtenerTextoActua("actualización") + " a versiones anteriores puede provocar incidencias en el comportamiento de la aplicación. Antes de continuar póngase en contacto con el equipo de Soporte para realizar este proceso. " +
                        Environment.NewLine + Environment.NewLine + "Para poder continuar con el proceso de actualización antes deberá borrar todas las carpetas donde el número de versión sea superior a la versión " + Params._versionCd + "." +
                        Environment.NewLine + Environment.NewLine + "¿Desea actualizar a una versión anterior?", Params._ObtenerTextoActua("Actualización") + " a versión anterior",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        _SalirAsistente = true;
                        return false;
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// Under LiveUpdate no dialog is shown. The message goes to a LOGS file under the server
        /// path when that folder exists, otherwise to the start log, and it is copied to the start
        /// log when the two differ. Otherwise it is logged and shown in a message box with the
        /// given icon.
        /// </summary>
        private void MostrarMensaje(string tcMsg, MessageBoxIcon toIcon = MessageBoxIcon.Warning)
        {
            if (Functions._ActualizacionLiveUpdate())
            {
                if (string.IsNullOrWhiteSpace(_FileLogAsistente))
                {
                    string lcPathError = string.Empty;

                    if (!string.IsNullOrWhiteSpace(Params._Rutaservidor) && System.IO.Directory.Exists(Params._Rutaservidor))
                    {
                        _FileLogAsistente = Functions._GetFileLog(Params._Rutaservidor, "LOGS");
                    }
                    else
                    {
                        _FileLogAsistente = Params._LogFileInicio;
                    }
                }

                Functions._SaveLog(_FileLogAsistente, tcMsg, true, true, eTiposAviso.SinAviso);

                if (_FileLogAsistente != Params._LogFileInicio)
                {
                    Functions._SaveLog(Params._LogFileInicio, tcMsg, true, true, eTiposAviso.SinAviso);
                }
            }
            else
            {
                Functions._SaveLog(Params._LogFileInicio, tcMsg, true, true, eTiposAviso.SinAviso);
                Functions._MessageBox(tcMsg, "", MessageBoxButtons.OK, toIcon, MessageBoxDefaultButton.Button1);
            }

            
        }

        private void frmActuaAsistente_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Attached in ConstructorPrivado so the window closes as soon as it is first shown.
        /// </summary>
        private void frmActuaAsistente_CloseOnStart(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Releases the designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: fixes the client size and wires the FormClosing guard and the Load
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmActuaAsistente
            // 
            this._VerRequisitos = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Name = "frmActuaAsistente";
            this.Text = "frmInstaladorAsistente";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInstaladorAsistente_FormClosing);
            this.Load += new System.EventHandler(this.frmActuaAsistente_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
