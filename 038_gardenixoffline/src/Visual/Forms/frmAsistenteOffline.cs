/*
 * Runs the multi-step wizard that sets up a company group for offline communications as central or
 * branch, built on the FormWizard base. The constructor resolves the business rule and unit of
 * work, gates the wizard on preliminary and administrator checks, registers six pages by name and
 * class, and snapshots the codes already present in three tables. The base class then drives the
 * pages: _LoadWizardPage hands each new control the shared negocioOffline, _SaveWizardPage stores
 * the page being left and resets the next one, and _RevisarControles relabels the finish button on
 * the summary. _BeforeFinalizar tests that label before calling CrearEjercicio and opening the
 * follow-up form, and _CancelWizard uses the snapshots to remove what the wizard added.
 */
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using brinoria.ewbase.UserControls;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using gardenix.offline.Visual.UserControls;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Clase de cabecera del asistente para la generación de los datos para el add-on ofline
    /// </summary>
    public partial class frmAsistenteOffline : FormWizard
    {
        /// <summary>
        /// Single business-rule instance given to every page control in _LoadWizardPage, so the
        /// IsCentral and IsSucursal values read in _SaveWizardPage and _BeforeFinalizar come from
        /// the same object the pages work on.
        /// </summary>
        internal AsistenteOfflineBizRule negocioOffline;
        internal IOfflineUnitOfWork offlineUnitOfWork;

        /// <summary>
        /// Page and worker of the latest _SaveWizardPage call; they are assigned nowhere else.
        /// </summary>
        private PaginaPasoWizard _oPagina;
        private BackgroundWorker _oWorker;

        /// <summary>
        /// Holds only the first message of the latest validation event that carried errors,
        /// replacing any earlier text.
        /// </summary>
        private string _cErroresCapturados = "";

        /// <summary>
        /// Codes present in GESTION.EMPRESA, OFFLINE.SUCURSALES and OFFLINE.MULTCONF when the
        /// wizard was built; _CancelWizard compares against them to tell pre-existing records from
        /// those created during the wizard.
        /// </summary>
        private List<string> lstEmpresasExist = new List<string>();
        private List<string> lstSucurcExist = new List<string>();
        private List<string> lstConfigExist = new List<string>();

        /// <summary>
        /// Aquí realizamos las primeras asignaciones y creamos las páginas
        /// </summary>
        public frmAsistenteOffline()
        {
            _Pantalla = "ASIS_OFFLINE";

            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// Constructor privado que se ejecuta para realizar las asignaciones necesarias
        /// </summary>
        private void ConstructorPrivado()
        {
            // Both dependencies come from the global injector, so the concrete instances are
            // whatever has been registered there.
            negocioOffline = DependencyInjector.Instance.Retrieve<AsistenteOfflineBizRule>();
            offlineUnitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();

            // The preliminary checks run before the administrator check, and either one closes the
            // form as soon as it loads, with no page defined.
            if (!negocioOffline.ComprobacionesPrevias(_ShowMessage))
            {
                // Closing from Load also runs OnFormClosed, so a failed check ends the whole
                // application, not only the wizard.
                Load += (sender, e) => Close();
                return;
            }

            _Titulo = "Asistente de Configuración de Comunicaciones Offline";
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = true;

            // The administrator check runs after the title and shortcut flags are set but before
            // any page is added; its message names the product read from the global variable
            // wc_nameproducto.
            if (!FUNCTIONS.IsAdministrator())
            {
                FUNCTIONS._MessageBox($"No se puede ejecutar el asistente de configuración de comunicaciones. {Environment.NewLine}" +
                                        $"Para ejecutarlo debe iniciar {Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"))} como administrador. Botón derecho sobre el icono, Ejecutar como administrador.",
                                      "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                Load += (sender, e) => Close();
                return;
            }

            // Pages are added in navigation order, which _SaveWizardPage depends on when it resets
            // the entry at _PaginaActiva + 1; _ControlPagina is left unset here, and
            // _SaveWizardPage treats a null control as nothing to save.
            PaginaPasoWizard loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgBienvenida";
            loPagina._DescripcionPaso = "Bienvenida";
            loPagina._DescripcionLargaPaso = "Bienvenid@ a la configuración del Add-on Comunicaciones Offline";
            loPagina._ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineConfigBienvenida";
            loPagina._Video = "";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgModoOperacion";
            loPagina._DescripcionPaso = "Modo de operación";
            loPagina._DescripcionLargaPaso = "En este apartado puede configurar si el grupo de empresa que tiene activo trabaja como central o sucursal";
            loPagina._ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineConfigModoOperacion";
            loPagina._Video = "";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgConexiones";
            loPagina._DescripcionPaso = "Configuración conexión";
            loPagina._DescripcionLargaPaso = "En este apartado puedes configurar el mecanismo para transferir la información entre Central y Sucursales";
            loPagina._ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineConfigConexion";
            loPagina._Video = "";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgGrupo";
            loPagina._DescripcionPaso = "Configuración grupo";
            loPagina._DescripcionLargaPaso = "En este apartado puedes configurar el grupo dependiendo del modo de operación seleccionado con anterioridad";
            loPagina._ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineConfigGrupo";
            loPagina._Video = "";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgComunicaciones";
            loPagina._DescripcionPaso = "Comunicaciones";
            loPagina._DescripcionLargaPaso = "En este apartado se añaden las comunicaciones con las sucursales";
            loPagina._ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineConfigComunicaciones";
            loPagina._Video = "";
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard();
            loPagina._NombrePagina = "pgResumen";
            loPagina._DescripcionPaso = "Resumen de la configuración";
            loPagina._DescripcionLargaPaso = "Observa un resumen de la configuración";
            loPagina._ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineConfigResumen";
            loPagina._Video = "";
            _ListaPaginas.Add(loPagina);

            // _FinalizarSinSalir starts true and is cleared only in _BeforeFinalizar, just before
            // the base finish runs.
            _FinalizarSinSalir = true;
            _PermitirNavegacionPasos = false;

            // The snapshot is taken only after both checks pass; a wizard closed on load keeps the
            // empty lists from the field initialisers.
            lstEmpresasExist = negocioOffline.ObtenerRegistrosExistentes("GESTION", "EMPRESA", "codigo");
            lstSucurcExist = negocioOffline.ObtenerRegistrosExistentes("OFFLINE", "SUCURSALES", "codigo");
            lstConfigExist = negocioOffline.ObtenerRegistrosExistentes("OFFLINE", "MULTCONF", "idconf");
        }

        /// <summary>
        /// Keeps the first validation error with a trailing newline; an event with a null or empty
        /// list leaves the previous text unchanged.
        /// </summary>
        private void _ewMante_OnErrorValidation(object sender, EventValidation e)
        {
            if (e.Validations != null && e.Validations.Count > 0)
            {
                _cErroresCapturados = e.Validations[0].ErrorMessage + Environment.NewLine;
            }
        }

        #region "Métodos Protegidos"

        /// <summary>
        /// Warning-icon message box, also passed as the reporting callback to ComprobacionesPrevias
        /// and DescargarFicheroConfiguracion.
        /// </summary>
        protected void _ShowMessage(string message)
        {
            _MessageBox(message, "Asistente offline", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        protected void MostrarMensajeInformativo(string message)
        {
            _MessageBox(message, "Asistente offline", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Método que se ejecuta para cargar una página de manera dinámica
        /// </summary>
        /// <param name="tcNombrePagina">Nombre de la página</param>
        /// <param name="toControl">Control asociado a la página</param>
        /// <returns></returns>
        protected override bool _LoadWizardPage(string tcNombrePagina, object toControl)
        {
            // Each page gets the shared negocioOffline before _Binding so binding works on the
            // current business object; the order of _LoadWizardPages against _Binding differs,
            // before it on pgConexiones and after it on pgGrupo and pgResumen. An unknown name
            // falls through and still returns true.
            bool llRetorno = true;
            switch (tcNombrePagina)
            {
                case "pgBienvenida":
                    (toControl as AsistenteOfflineConfigBienvenida)._negocioOffline = this.negocioOffline;
                    (toControl as AsistenteOfflineConfigBienvenida)._Binding();
                    break;
                case "pgModoOperacion":
                    (toControl as AsistenteOfflineConfigModoOperacion)._negocioOffline = this.negocioOffline;
                    (toControl as AsistenteOfflineConfigModoOperacion)._Binding();
                    break;
                case "pgConexiones":
                    (toControl as AsistenteOfflineConfigConexion)._negocioOffline = this.negocioOffline;
                    (toControl as AsistenteOfflineConfigConexion)._LoadWizardPages();
                    (toControl as AsistenteOfflineConfigConexion)._Binding();
                    break;
                case "pgGrupo":
                    (toControl as AsistenteOfflineConfigGrupo)._negocioOffline = this.negocioOffline;
                    (toControl as AsistenteOfflineConfigGrupo)._Binding();
                    (toControl as AsistenteOfflineConfigGrupo)._LoadWizardPages();
                    break;
                case "pgComunicaciones":
                    (toControl as AsistenteOfflineConfigComunicaciones)._negocioOffline = this.negocioOffline;
                    (toControl as AsistenteOfflineConfigComunicaciones)._Binding();
                    break;
                case "pgResumen":
                    (toControl as AsistenteOfflineConfigResumen)._negocioOffline = this.negocioOffline;
                    (toControl as AsistenteOfflineConfigResumen)._Binding();
                    (toControl as AsistenteOfflineConfigResumen)._LoadWizardPages();
                    break;
            }

            return llRetorno;
        }

        protected override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl)
        {
            // Each case reviews controls with SiguienteFinOk against _ListaPaginas[0], which is
            // pgBienvenida, so the pgResumen branch of _RevisarControles is not reached from here
            // and only the base review runs.
            bool llRetorno = true;
            switch (tcNombrePagina)
            {
                case "pgBienvenida":
                    _RevisarControles(eOrigenRevisarControles.SiguienteFinOk, _ListaPaginas[0]);
                    break;
                case "pgModoOperacion":
                    _RevisarControles(eOrigenRevisarControles.SiguienteFinOk, _ListaPaginas[0]);
                    break;
                case "pgConexiones":
                    _RevisarControles(eOrigenRevisarControles.SiguienteFinOk, _ListaPaginas[0]);
                    break;
                case "pgGrupo":
                    _RevisarControles(eOrigenRevisarControles.SiguienteFinOk, _ListaPaginas[0]);
                    break;
                case "pgComunicaciones":
                    _RevisarControles(eOrigenRevisarControles.SiguienteFinOk, _ListaPaginas[0]);
                    break;
                case "pgResumen":
                    _RevisarControles(eOrigenRevisarControles.SiguienteFinOk, _ListaPaginas[0]);
                    break;
            }
            return llRetorno;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        /// <summary>
        /// Método que se ejecutará para guardar la página 
        /// </summary>
        /// <param name="toPagina">Página a guardar</param>
        /// <param name="toWorker">Background worker</param>
        /// <returns></returns>
        protected override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            bool llRetorno = true;
            // A page with no control has nothing to save and returns true before the reset of the
            // next page further down.
            if (toPagina._ControlPagina == null)
            {
                return true;
            }

            _oPagina = toPagina;
            _oWorker = toWorker;

            if (_oPagina._ControlPagina is MultiPagesWizard)
            {
                int ln = (_oPagina._ControlPagina as MultiPagesWizard)._Index;
            }

            // The cases cast _ActivePage._ControlPagina rather than toPagina, so they assume the
            // page being saved is the active one.
            switch (toPagina._NombrePagina)
            {
                case "pgModoOperacion":
                    ((AsistenteOfflineConfigModoOperacion)this._ActivePage._ControlPagina).SaveModoOperacion();
                    this.negocioOffline.CalcularRiesgoClienteOffline();
                    break;
                case "pgConexiones":
                    // A false result shows the message and leaves the switch with false; for a
                    // branch, a successful save is followed by downloading the configuration file,
                    // whose result becomes the return value.
                    llRetorno = ((AsistenteOfflineConfigConexion)this._ActivePage._ControlPagina).SavePaginaConexion();
                    if (!llRetorno)
                    {
                        MostrarMensajeInformativo("Para avanzar al siguiente paso debe definir una configuración de conexión." +
                                                  "Configure Servidor FTP o OneDrive para poder continuar.");
                        break;
                    }
                    if (llRetorno && this.negocioOffline.IsSucursal)
                    {
                        llRetorno = ((AsistenteOfflineConfigConexion)this._ActivePage._ControlPagina).
                            DescargarFicheroConfiguracion(this._ShowMessage);
                    }
                    break;
                // PaginaActivar writes its flag into _NoDisponible, so for a branch
                // pgComunicaciones gets _NoDisponible set to true, and for a central it becomes
                // false.
                case "pgGrupo":
                    ((AsistenteOfflineConfigGrupo)this._ActivePage._ControlPagina).SaveConfigGrupo();
                    // Only a branch also saves the communications config at this step.
                    if (this.negocioOffline.IsSucursal)
                    {
                        ((AsistenteOfflineConfigGrupo)this._ActivePage._ControlPagina).SaveConfigComunica();
                    }

                    // activamos la pagina comunicaciones o desactivamos
                    PaginaActivar("pgComunicaciones", (this.negocioOffline.IsSucursal) ? true : false);
                    break;
                case "pgComunicaciones":

                    // valida el config de comunicaciones principal para que el Ejercicio se cree correctamente.
                    if (this.negocioOffline.IsCentral == true)
                    {
                        // Only a central can be held on this page; a branch leaves it with the
                        // true set at the start.
                        llRetorno = this.negocioOffline.ComprobarConfiguracionPrincipal();
                        if (llRetorno == false)
                        {
                            this.MostrarMensajeInformativo("Para avanzar al siguiente paso debe configurar la configuración de comunicaciones principal. " +
                                                           "Selecciona el registro de código 00 y pulsa el botón de mantenimiento para configurarla.");
                            break;
                        }
                    }
                    break;
                case "pgBienvenida":
                    break;
                case "pgResumen":
                    break;
                default:
                    break;
            }

            // Runs after every case, failed saves included, marking the following page not loaded
            // and dropping its control; for example, leaving pgGrupo at index 3 resets
            // pgComunicaciones at index 4.
            _ListaPaginas[this._PaginaActiva + 1]._Cargada = false;
            _ListaPaginas[this._PaginaActiva + 1]._ControlPagina = null;

            return llRetorno;
        }

        protected override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            // Arriving at the summary by either Siguiente or Anterior sets the same label, which
            // doubles as the flag _BeforeFinalizar tests; the ampersand makes E the button's
            // access key. Every call, whatever the page, still ends in the base review.
            if (toPagina._NombrePagina == "pgResumen")
            {
                if (teOrigen == eOrigenRevisarControles.SiguienteFinOk)
                {
                    this._Finalizar.Text = "&Ejecutar";
                }
                else if (teOrigen == eOrigenRevisarControles.AnteriorFin)
                {
                    this._Finalizar.Text = "&Ejecutar";
                }
            }

            base._RevisarControles(teOrigen, toPagina);
        }

        /// <summary>
        /// Closing the form exits the whole application, not just this wizard (a failed finish
        /// leaves the form open).
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            FUNCTIONS._CerrarAplicacion();
        }

        /// <summary>
        /// Método de cancelación del asistente
        /// </summary>
        /// <param name="toWorker"></param>
        /// <returns></returns>
        protected override bool _CancelWizard(BackgroundWorker toWorker)
        {
            // Configurations and branches are undone by the business rule against their snapshots,
            // while companies are compared here: with a snapshot of 01 and 02 and current codes
            // 01, 02 and 05, only 05 is deleted.
            negocioOffline.CancelarAsistente(lstConfigExist, lstSucurcExist);

            // Cancelar empresa creada en el asistente offline
            List<string> listaEmprNuevas = negocioOffline.ObtenerRegistrosExistentes("GESTION", "EMPRESA", "codigo");
            foreach (var emp in listaEmprNuevas)
            {
                if (!lstEmpresasExist.Exists(x => x == emp))
                {
                    Empresa empr = new Empresa(emp);
                    empr._Delete();
                }
            }

            // Returns true whatever the calls above did.
            return true;
        }

        protected override bool _BeforeFinalizar()
        {
            // Only a finish whose button reads &Ejecutar, the label set on the summary page, runs
            // the final steps; any other finish goes straight to the base.
            if (this._Finalizar.Text == "&Ejecutar")
            {
                // The message is shown before any of the steps below, for both central and branch.
                this.MostrarMensajeInformativo($"Finalizada correctamente la configuración del grupo de empresa como " +
                                $"{((this.negocioOffline.IsCentral == true) ? "Central" : "Sucursal")}{Environment.NewLine}{Environment.NewLine}" +
                                $"Para el correcto funcionamiento se reiniciará la aplicación cuando terminen todos los procesos.");

                // A central calls CrearEjercicio and opens frmAOffCargaInicial modally only when
                // ComprobarConfiguracionPrincipal still returns true; otherwise only the message
                // has been shown.
                if (this.negocioOffline.IsCentral == true)
                {
                    if (this.negocioOffline.ComprobarConfiguracionPrincipal() == true)
                    {
                        this.negocioOffline.CrearEjercicio();
                        frmAOffCargaInicial loForm = new frmAOffCargaInicial();
                        loForm.ShowDialog();
                    }
                }
                else
                {
                    // The cast assumes the active page is the summary, the page that set the
                    // label; a branch calls CrearEjercicio only when _HacerPrimeraSubida is set,
                    // and frmAOffRecepcion is shown only if it holds at least one page.
                    if (((AsistenteOfflineConfigResumen)this._ActivePage._ControlPagina)._HacerPrimeraSubida)
                    {
                        this.negocioOffline.CrearEjercicio();
                        frmAOffRecepcion loFormRecepcion = new frmAOffRecepcion(true);
                        if (loFormRecepcion._ListaPaginas.Count > 0)
                        {
                            loFormRecepcion.ShowDialog();
                        }
                    }
                }
            }

            // Cleared on every path through this method before the base finish runs.
            this._FinalizarSinSalir = false;

            return base._BeforeFinalizar();
        }

        #endregion

        #region "Métodos Privados"

        /// <summary>
        /// Looks the page up by name and writes tlActivo into its _NoDisponible; an unknown name
        /// changes nothing.
        /// </summary>
        private void PaginaActivar(string tcPagina, bool tlActivo)
        {
            PaginaPasoWizard loPagina = null;
            if (this.PaginaObtener(tcPagina, out loPagina))
            {
                loPagina._NoDisponible = tlActivo;
            }
        }
        /// <summary>
        /// Find returns the first page with that name, or null, in which case this returns false
        /// and the out value is null.
        /// </summary>
        private bool PaginaObtener(string tcPagina, out PaginaPasoWizard toPagina)
        {
            toPagina = _ListaPaginas.Find(x => x._NombrePagina == tcPagina);
            if (toPagina == null)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
