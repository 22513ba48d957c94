/*
 * Runs a five-step wizard that configures client-portal access: a welcome page where conditions
 * must be accepted, the office identifier, user credentials, company selection and a final process
 * step. The base wizard calls the overridden hooks by page name. _LoadWizardPage keeps a reference
 * to each page control, _SaveWizardPage validates a page before it is left, and _FinishWizard
 * saves the identifier, credentials and companies in that order, stopping at the first failure.
 * The starting office identifier and portal user are captured at construction so that
 * _CancelWizard can blank values that were empty when the wizard opened. Disposal discards the
 * shared portal configuration and refreshes the desktop.
 */
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Visual.UserControls;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using brinoria.ewbase.UserControls;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.portalcli.Visual.Forms
{
    /// <summary>
    /// Formulario para el asistente de importación de datos desde el Portal del cliente con Sage Despachos.
    /// </summary>
    public class FormAsistentePortal : FormWizard
    {
        #region Propiedades

        /// <summary>
        /// Returns null until the base wizard has created the companies page and LoadPaginaEmpresas
        /// has stored it.
        /// </summary>
        public AsistenteConfigEmpresas _PagEmpresas
        {
            get { return _oPagEmpresas; }
        }
        /// <summary>
        /// A separate instance created with the form, not the shared PORTALCLI._CfgPortalCli read
        /// in the constructor; _CancelWizard and _FinishWizard read and write this one.
        /// </summary>
        public CfgPortalCli _PortalCli = new CfgPortalCli();

        #endregion

        #region Variables

        /// <summary>
        /// Step the wizard should open on, to be set before the form loads; any value above 1 makes
        /// _Load walk the identifier and credentials pages, validating each, before opening the
        /// companies page.
        /// </summary>
        protected internal int _PaginaAsistente = 0;
        /// <summary>
        /// Set only by _FinishWizard after every save succeeded; afterwards the finish button
        /// closes the wizard instead of starting the process, and a second press returns at once.
        /// </summary>
        private bool _lImportacionFinalizadaOk;
        private PaginaPasoWizard _oPagina;
        /// <summary>
        /// Snapshot taken in the constructor; an empty value means no identifier existed before the
        /// wizard, which is the only case _CancelWizard reverts.
        /// </summary>
        private string _cIdDespachoInicial = "";
        private string _cUsuarioPortalInicial = "";
        /// <summary>
        /// Page control references stay null until _LoadWizardPage stores them; the Save methods
        /// return false while their reference is null.
        /// </summary>
        private AsistenteConfigInicio _oPagInicio;
        private AsistenteConfigIdDespacho _oPagIdDespacho;
        private AsistenteConfigCredenciales _oPagCredenciales;
        private AsistenteConfigEmpresas _oPagEmpresas;
        private AsistenteConfigProceso _oPagProceso;
        private IContainer components;
        #endregion

        #region Constructores / init

        public FormAsistentePortal()
        {
            InitializeComponent();
            // InitializeComponent runs first so that components exists before the page definitions
            // are added to _ListaPaginas.
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            _Titulo = "Asistente de Configuración acceso al Portal del cliente con Sage Despachos";
            _Pantalla = "FORM_ASIS";
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;

            CenterToScreen();

            // Read before any page can edit the configuration, so both values reflect its state at
            // the moment the wizard opens.
            _cIdDespachoInicial = PORTALCLI._CfgPortalCli._CfgConnect._IdDespacho;
            _cUsuarioPortalInicial = PORTALCLI._CfgPortalCli._CfgUser._UsuarioPortal;

            DefinirPasosAsistente();
        }

        /// <summary>
        /// Defino los pasos de los que está formado el asistente de importación de datos.
        /// </summary>
        private void DefinirPasosAsistente()
        {
            _PermitirNavegacionPasos = false;
            // _FinishWizard sets this to false only after a successful run, so it stays true for
            // the press that starts the process.
            _FinalizarSinSalir = true;
            _UtilizarBarraProgreso = false;

            //Pagina de inicio
            PaginaPasoWizard toPagina = new PaginaPasoWizard();
            // The page name is the key every switch below matches on, and _Load addresses pages by
            // list position (1 identifier, 2 credentials, 3 companies), so names and order must
            // stay in step with those methods.
            toPagina._NombrePagina = "pgInicio";
            toPagina._DescripcionPaso = "Bienvenid@";
            toPagina._DescripcionLargaPaso = "Bienvenido al asistente de configuración del acceso al Portal del cliente con Sage Despachos.";
            // Full type name of the user control shown for the step; that control later arrives as
            // toControl and is cast to this type in the matching Load method.
            toPagina._ClasePagina = "gardenix.portalcli.Visual.UserControls.AsistenteConfigInicio";
            toPagina._Video = "";
            _ListaPaginas.Add(toPagina);

            //Pagina de id despacho
            toPagina = new PaginaPasoWizard();
            toPagina._NombrePagina = "pgIdDespacho";
            toPagina._DescripcionPaso = "Identificador despacho";
            toPagina._DescripcionLargaPaso = "Informa el identificador de tu despacho o asesoría en el Portal del cliente.";
            toPagina._ClasePagina = "gardenix.portalcli.Visual.UserControls.AsistenteConfigIdDespacho";
            toPagina._Video = "";
            _ListaPaginas.Add(toPagina);

            //Pagina de credenciales
            toPagina = new PaginaPasoWizard();
            toPagina._NombrePagina = "pgCredenciales";
            toPagina._DescripcionPaso = "Credenciales de Usuario";
            toPagina._DescripcionLargaPaso = "Informa las credenciales de usuario del Portal del cliente y asocialas a usuarios de Sage 50.";
            toPagina._ClasePagina = "gardenix.portalcli.Visual.UserControls.AsistenteConfigCredenciales";
            toPagina._Video = "";
            _ListaPaginas.Add(toPagina);

            //Pagina de empeesas
            toPagina = new PaginaPasoWizard();
            toPagina._NombrePagina = "pgEmpresas";
            toPagina._DescripcionPaso = "Selección de empresas";
            toPagina._DescripcionLargaPaso = "Selecciona las empresas de Sage 50 que existan en el Portal del cliente.";
            toPagina._ClasePagina = "gardenix.portalcli.Visual.UserControls.AsistenteConfigEmpresas";
            toPagina._Video = "";
            _ListaPaginas.Add(toPagina);

            //Pagina proceso
            toPagina = new PaginaPasoWizard();
            toPagina._NombrePagina = "pgProceso";
            toPagina._DescripcionPaso = "Proceso";
            toPagina._DescripcionLargaPaso = "Pulsando 'Empezar', se inicia el proceso de configuración del acceso al Portal del cliente con Sage Despachos.";
            toPagina._ClasePagina = "gardenix.portalcli.Visual.UserControls.AsistenteConfigProceso";
            toPagina._Video = "";
            _ListaPaginas.Add(toPagina);


        }

        #endregion

        #region Pagina de inicio

        private Boolean LoadPaginaInicio(object toControl)
        {
            // Direct cast: a control of another type throws InvalidCastException rather than
            // producing null, so the null check only catches a missing control.
            _oPagInicio = (AsistenteConfigInicio)toControl;
            if (_oPagInicio == null)
            {
                return false;
            }

            return true;
        }

        private Boolean SavePaginaInicio()
        {
            Boolean llCancel = true;
            if (_oPagInicio == null)
            {
                return false;
            }

            // The welcome step reports itself invalid, with a message, until the conditions are
            // accepted.
            if (!_oPagInicio._AceptoCondiciones)
            {
                FUNCTIONS._MessageBox("Para poder seguir con el asistente debe aceptar las condiciones.", "Asistente de configuración", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }


            return llCancel;
        }
        #endregion

        #region Pagina de datos logado en el portal del cliente
        private Boolean LoadPaginaDespacho(object toControl)
        {
            _oPagIdDespacho = (AsistenteConfigIdDespacho)toControl;
            if (_oPagIdDespacho == null)
            {
                return false;
            }

            return true;
        }

        private bool SavePaginaDespacho()
        {
            if (_oPagIdDespacho == null)
            {
                return false;
            }

            // Validation is delegated to the control; nothing is persisted here, because saving
            // happens only in _FinishWizard.
            return _oPagIdDespacho._Valid();
        }

        #endregion

        #region Pagina de credenciales
        private Boolean LoadPaginaCredenciales(object toControl)
        {
            _oPagCredenciales = (AsistenteConfigCredenciales)toControl;
            if (_oPagCredenciales == null)
            {
                return false;
            }
            return true;
        }

        private bool SavePaginaCredenciales()
        {
            if (_oPagCredenciales == null)
            {
                return false;
            }

            return _oPagCredenciales._Valid();
        }
        #endregion

        #region Pagina de empresas
        private Boolean LoadPaginaEmpresas(object toControl)
        {
            _oPagEmpresas = (AsistenteConfigEmpresas)toControl;
            if (_oPagEmpresas == null)
            {
                return false;
            }
            return true;
        }

        private Boolean LoadPaginaEmpresasAfter(object toControl)
        {
            // Runs after the control has been created, unlike LoadPaginaEmpresas, and relies on
            // that method having already stored _oPagEmpresas; without the stored reference this
            // call throws NullReferenceException.
            _oPagEmpresas._Load();
            return true;
        }

        private bool SavePaginaEmpresas()
        {
            if (_oPagEmpresas == null)
            {
                return false;
            }

            return _oPagEmpresas._Valid();
        }
        #endregion

        #region Pagina proceso

        private Boolean LoadPaginaProceso(object toControl)
        {
            _oPagProceso = (AsistenteConfigProceso)toControl;
            if (_oPagProceso == null)
            {
                return false;
            }

            return true;
        }

        private Boolean SavePaginaProceso()
        {
            Boolean llCancel = true;
            if (_oPagProceso == null)
            {
                return false;
            }

            // Always valid once its control exists, since the real work of this step happens in
            // _FinishWizard.
            return llCancel;
        }

        #endregion

        #region Eventos del wizard

        /// <summary>
        /// Carga del formulario. Si se indica una página inicial del asistente, se avanza por las páginas previas validándolas.
        /// </summary>
        /// <returns></returns>
        protected override bool _Load()
        {
            Boolean llExito = base._Load();

            // Example: with _PaginaAsistente = 2, page 1 is loaded and validated, then page 2, and
            // page 3 opens only if both pass. With 0 or 1 the wizard starts normally.
            if (_PaginaAsistente > 1)
            {
                _CargarPaginaInicial(_ListaPaginas[1]);
                // If the identifier fails, the credentials page is never loaded and the identifier
                // page is the last one given to _CargarPaginaInicial; a credentials failure
                // likewise stops at the credentials page.
                Boolean llValido = SavePaginaDespacho();

                if (llValido)
                {
                    _CargarPaginaInicial(_ListaPaginas[2]);
                    llValido = SavePaginaCredenciales();
                }

                if (llValido)
                {
                    _CargarPaginaInicial(_ListaPaginas[3]);
                }
            }

            // Only the base load result is returned; failing validations above do not make the
            // load fail.
            return llExito;
        }

        /// <summary>
        /// Evento para crear/configurar los controles del proceso de importación
        /// </summary>
        /// <param name="tcNombrePagina"> Nombre de la página que se va a crear</param>
        /// <param name="toControl"> Control que se va a crear</param>
        /// <returns></returns>
        protected override bool _LoadWizardPage(string tcNombrePagina, object toControl)
        {
            Boolean llExito = true;

            // An unknown page name leaves llExito true, so it is accepted without a stored
            // reference.
            switch (tcNombrePagina)
            {
                case "pgInicio":
                    llExito = LoadPaginaInicio(toControl);
                    break;

                case "pgIdDespacho":
                    llExito = LoadPaginaDespacho(toControl);
                    break;

                case "pgCredenciales":
                    llExito = LoadPaginaCredenciales(toControl);
                    break;

                case "pgEmpresas":
                    llExito = LoadPaginaEmpresas(toControl);
                    break;

                case "pgProceso":
                    llExito = LoadPaginaProceso(toControl);
                    break;
            }

            return llExito;
        }

        /// <summary>
        /// Evento es lanzado despues de _LoadPage solo en caso de que el control cargado sea un control de tipo 
        /// brinoria.ewbase.UserControls.MultiPagesWizard. Según va pasando por cada pagina (controles con páginas) va lanzando este evento
        /// hasta llegar a la última, independientemente de que no haya muchos pasos en el FormWizard.
        /// Sirve para realizar acciones después de crear el userControl; por ejemplo para crear los controles del Decision.
        /// </summary>
        /// <param name="tcNombrePagina"> Nombre de la página que se va a cargar</param>
        /// <param name="toControl"> Control Multipage que se está cargando.</param>
        /// <returns></returns>
        protected override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl)
        {
            Boolean llExito = true;

            switch (tcNombrePagina)
            {
                case "pgInicio":
                    break;

                case "pgIdDespacho":
                    break;
                case "pgCredenciales":
                    break;

                case "pgEmpresas":
                    llExito = LoadPaginaEmpresasAfter(toControl);
                    break;

                case "pgProceso":
                    break;
            }

            return llExito;
        }

        /// <summary>
        /// Validaciones y comprobaciones antes de salir de cada paso del wizard de importacion.
        /// </summary>
        /// <param name="toPagina"></param>
        /// <param name="toWorker"></param>
        /// <returns></returns>
        protected override Boolean _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            Boolean llExito = true;

            // A step without a control has nothing to validate and is accepted.
            if (toPagina._ControlPagina == null)
            {
                return true;
            }


            _oPagina = toPagina;
            if (_oPagina._ControlPagina is MultiPagesWizard)
            {
                int lxPagina = ((MultiPagesWizard)_oPagina._ControlPagina)._Index;
            }

            switch (toPagina._NombrePagina)
            {
                case "pgInicio":
                    llExito = SavePaginaInicio();
                    break;

                case "pgIdDespacho":
                    llExito = SavePaginaDespacho();
                    break;

                case "pgCredenciales":
                    llExito = SavePaginaCredenciales();
                    break;

                case "pgEmpresas":
                    llExito = SavePaginaEmpresas();
                    break;

                case "pgProceso":
                    llExito = SavePaginaProceso();
                    break;
            }

            return llExito;
        }

        /// <summary>
        /// Se lanza cuando pulsan Cancelar en el wizard
        /// </summary>
        /// <param name="toWorker"></param>
        /// <returns></returns>
        protected override Boolean _CancelWizard(BackgroundWorker toWorker)
        {
            //Cancelar operación en Background
            toWorker.WorkerSupportsCancellation = true;
            // Cancellation support is switched on just before CancelAsync, which throws
            // InvalidOperationException on a worker that does not support cancellation.
            toWorker.CancelAsync();

            // Example: opened with an empty identifier and now holding "X", the identifier is
            // blanked and saved. Opened with "A", nothing is reverted, whatever the current value.
            if (string.IsNullOrWhiteSpace(_cIdDespachoInicial) 
                && !string.IsNullOrWhiteSpace(_PortalCli._CfgConnect._IdDespacho))
            {
                _PortalCli._CfgConnect._IdDespacho = "";
                _PortalCli._CfgConnect._Save();
            }
            
            if (string.IsNullOrWhiteSpace(_cUsuarioPortalInicial) 
                && !string.IsNullOrWhiteSpace(_PortalCli._CfgUser._UsuarioPortal))
            {
                _PortalCli._CfgUser._UsuarioPortal = "";
                _PortalCli._CfgUser._Save();
            }
            
            // Cancelling is always accepted, even if a save throws nothing here and a value stays
            // unchanged.
            return true;
        }

        /// <summary>
        /// Evento para activar/desactivar los botones Siguiente/Anterior y Finalizar del wizard.
        /// </summary>
        /// <param name="teOrigen"> Máquina de estado llamante</param>
        /// <param name="toPagina"> Página wizard en la que nos encontramos en este momento.</param>
        protected override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {

            //Cargar páginas
            if (teOrigen == eOrigenRevisarControles.Cargar_Pagina)
            {
                // Next is disabled while a page is loading and enabled again once it has been
                // created, so the user cannot advance past a half-built page.
                _RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.Enabled, false);

            }

            //Cargar pagina
            if (teOrigen == eOrigenRevisarControles.Cargar_Pagina_Despues_Creada)
            {
                _RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.Enabled, true);
            }

            // When the process page reports a successful result, the finish button is relabelled
            // to start the process rather than close.
            if (toPagina._NombrePagina == "pgProceso" && teOrigen == eOrigenRevisarControles.Cargar_PaginaResultado_Ok)
            {
                _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Empezar");
                _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades._Tooltip, "Empezar proceso");
            }

            if (toPagina._NombrePagina == "pgProceso" && teOrigen == eOrigenRevisarControles.Cargar_Pagina_Wizard)
            {
                // After success, back and next are disabled so saved pages cannot be revisited,
                // and the finish button reverts to closing the wizard.
                if (_lImportacionFinalizadaOk)
                {
                    _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Finalizar");
                    _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades._Tooltip, "Finalizar");
                    _RevisarEstadoControl(eControlesRevisar.BotonAnterior, eControlesRevisarPropiedades.Enabled, false);
                    _RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.Enabled, false);
                }
                else
                {
                    _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Empezar");
                    _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades._Tooltip, "Empezar proceso");
                    _RevisarEstadoControl(eControlesRevisar.BotonAnterior, eControlesRevisarPropiedades.Enabled, true);
                    _RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.Enabled, true);
                }
            }
        }

        /// <summary>
        /// Se ha cerrarrá/finalizado el proceso completo del wizard.
        /// </summary>
        /// <param name="toPagina"></param>
        /// <param name="toWorker"></param>
        /// <returns></returns>
        protected override Boolean _FinishWizard(PaginaPasoWizard toPagina, 
            BackgroundWorker toWorker)
        {
            Boolean llExito = true;
            // Convert.ToString returns an empty string for null, so a missing wc_usuario variable
            // yields "" instead of throwing.
            string lcAppUser = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();

            // A process page without a control skips every save and reports success.
            if (toPagina._ControlPagina == null)
            {
                return true;
            }

            // Second press after a successful run: clearing _FinalizarSinSalir lets the wizard
            // close this time.
            if (_lImportacionFinalizadaOk)
            {
                _FinalizarSinSalir = false;
                return _lImportacionFinalizadaOk;
            }

            _oPagProceso._TextoDetalle = "Inicio proceso.";
            // Saves run in page order: identifier, then credentials, then companies.
            llExito = _oPagIdDespacho._Save();
            if (llExito)
            {
                _oPagProceso._TextoDetalle = "Identificador de despacho configurado.";
            } else
            {
                _oPagProceso._TextoDetalle = $"No se ha podido configurar el identificador de despacho: " 
                    + _oPagIdDespacho._Error_Message;
            }

            // The && skips later saves once one fails, but each later failure branch still runs,
            // so the detail text also receives failure messages for the skipped steps, each with
            // that page's _Error_Message.
            llExito = llExito && _oPagCredenciales._Save();
            if (llExito)
            {
                _oPagProceso._TextoDetalle = "Credenciales de usuarios configuradas.";
            } else
            {
                _oPagProceso._TextoDetalle = $"No se ha podido configurar las credenciales de usuarios: " 
                    + _oPagCredenciales._Error_Message;
            }

            llExito = llExito && _oPagEmpresas._Save();
            if(llExito)
            {
                _oPagProceso._TextoDetalle = "Relaciones de empresas configuradas.";
            } else
            {
                _oPagProceso._TextoDetalle = $"No se ha podido configurar las relaciones de empresas: " 
                    + _oPagEmpresas._Error_Message;
            }

            // When everything was saved and the configured user matches the current application
            // user, the shared configuration object is disposed. Example: configured "ana " and
            // wc_usuario "ana" match, because both sides are trimmed.
            if(llExito && _PortalCli._CfgUser._Usuario.Trim() == lcAppUser)
            {
                PORTALCLI._CfgPortalCli.Dispose();
            }

            _lImportacionFinalizadaOk = llExito;
            if (_lImportacionFinalizadaOk == true)
            {
                // Marks the active step as finished only on success; a failed run leaves the step
                // state untouched and the button still offers to start.
                _ListaPaginas[_PaginaActiva]._Paso._Estado = PasoWizard.Estado.Terminado;
            }


            // Written whatever the outcome, after the step messages above.
            _oPagProceso._TextoDetalle = "Fin proceso.";
            _oPagProceso._TituloDetalle = "Resumen del proceso";
            return _lImportacionFinalizadaOk;
        }

        #endregion

        #region Destructor
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs on every disposal, cancelled or finished, so the shared configuration is
                // discarded and the desktop refreshed before the base form disposes.
                PORTALCLI._DisposeCfgPortalCli();
                PORTALCLI._RefreshDesktop();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Componentes diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "FormAsistente";
        }

        #endregion
    }
}
