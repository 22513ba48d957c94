/*
 * Drives a six-page wizard that either creates a new accounting year or transfers data into the
 * next one. The constructor reads settings into the shared static Config, registers the pages and
 * hooks the Finish button. The base FormWizard then calls the overrides in turn: the load hooks
 * prepare each page, the save hooks check input and write choices back into Config, and
 * _FinishWizard runs the work through Clases.NuevoEjercicio on the supplied BackgroundWorker.
 * Progress comes back through _BackgroundWorker_ProgressChanged. _BeforeFinalizar and the Finish
 * click handler then record the result, restore the starting company and may restart the
 * application.
 */
using System;
using brinoria.ewbase.Forms;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.ewbase.Clases;
using System.Collections.Generic;
using CallaBex.S50.NuevoEjercicio.UserControls;
using CallaBex.S50.NuevoEjercicio.Clases;
using System.IO;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.formul.Forms;
using sage._50;
using brinoria.@global;
using brinoria.functions;
using brinoria.usuario;
using System.Windows.Forms.VisualStyles;
using System.Diagnostics;
using brinoria.ewbase.UserControls;


namespace CallaBex.S50.NuevoEjercicio;

public partial class frmAsistente : FormWizard
{
    //Variables privadas
    private PaginaPasoWizard _oPagina;
    /// <summary>
    /// Set together with _oPagina in _SaveWizardPage from the worker the base wizard passes in.
    /// </summary>
    private BackgroundWorker _oWorker;
    /// <summary>
    /// Shared by every stage: built in ConstructorPrivado, handed to the process page, run in
    /// _FinishWizard and queried afterwards through _Ejecutado and _CreadoEjercicio to decide
    /// messages and the restart.
    /// </summary>
    private Clases.NuevoEjercicio _oNuevoEjercicio;
    /// <summary>
    /// Company that was active when the wizard opened, so _BeforeFinalizar can switch back to it if
    /// the process left a different company active.
    /// </summary>
    private string _EmpresaAsis = "";
    private Config.eModoAsistente _eModoAsistente;
    private brinoria.objetos.ewbutton _ewBtFinalizar;
    /// <summary>
    /// Destination year code captured just before the process runs, used only in the completion
    /// message of the Finish click handler.
    /// </summary>
    private string _EjerDestino = string.Empty;
    /// <summary>
    /// Set only by _BeforeFinalizar after a successful run in new-year mode; the Finish click
    /// handler requires it before offering the restart.
    /// </summary>
    private bool _lFinalizado;

    #region Constructores

    /// <summary>
    /// Runs in no specific mode: Config._TipoAsistente is reset to Nada before the shared setup.
    /// </summary>
    public frmAsistente()
    {
        InitializeComponent();
        Config._TipoAsistente = Config.eModoAsistente.Nada;
        ConstructorPrivado();
    }

    /// <summary>
    /// Same as the parameterless constructor, but stores the caller's mode in the static Config
    /// before the shared setup reads it.
    /// </summary>
    public frmAsistente(Config.eModoAsistente teModo = Config.eModoAsistente.Nada)
    {
        InitializeComponent();
        Config._TipoAsistente = teModo;
        ConstructorPrivado();
    }

    /// <summary>
    /// Shared constructor body; it must run after InitializeComponent because it edits Text and
    /// subscribes to the Finish button.
    /// </summary>
    private void ConstructorPrivado()
    {
        string lcVersion = string.Empty;
        // Builds the path of the product executable inside the version folder of the server
        // directory, taken from the global wc_iniservidor.
        string lcExeFullName = Path.Combine(VersionNumber.DirectoryFullNameVersion(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))).Trim(), "sage.50.exe");
        string lcAssemblyVersion = FUNCTIONS._GetFileVersion(lcExeFullName, out lcVersion);

        _Titulo = "Asistente para creación y traspaso de datos a un nuevo ejercicio";
        // Appends the executable's file version to the caption, so a caption of "frmAsistente"
        // becomes "frmAsistente (v. X)".
        this.Text += " (v. " + lcAssemblyVersion + ")";

        // Remembered before anything else can change the active company.
        _EmpresaAsis = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        // Config is static and lives beyond this form, so it is reset and marked as being used by
        // the wizard before its data is loaded.
        Config._Inicializar();
        Config._VisualizandoEn = GrupoEmpConfig.VisualizarEn.Asistente;
        Config._EjecutandoAsistente = true;

        Config._ConservarTipo = false;
        Config.CargarDatos();

        // The process object takes the mode that CargarDatos has just loaded; later code may
        // create it again with no arguments if it is null.
        _oNuevoEjercicio = new Clases.NuevoEjercicio(Config._Tipo);

        #region Configurar las Paginas Wizard

        // Turns off base wizard features this form does not use, including free jumps between
        // steps and the base progress bar, whose place is taken by the process page.
        _MostrarCrearAccesoDirecto = false;
        _MostrarAccesoFavoritos = false;
        _PermitirNavegacionPasos = false;
        _UtilizarBarraProgreso = false;

        //    Agregar la pagina 1
        AddPagina("pgBienvenida", "Bienvenida", "En este apartado puedes elegir la opción de crear ejercicio nuevo o traspasar datos desde el ejercicio anterior.", "CallaBex.S50.NuevoEjercicio.UserControls.AsistenteBienvenida", "", false, false);

        //    Agregar la pagina 2
        AddPagina("pgOpciones", "Opciones a escoger", "En este apartado puedes elegir las opciones adicionales del proceso.", "CallaBex.S50.NuevoEjercicio.UserControls.AsistenteOpciones", "", false, false);

        //    Agregar la pagina 3
        AddPagina("pgContadores", "Contadores", "En este apartado puedes elegir como iniciar los contadores en el nuevo ejercicio.", "CallaBex.S50.NuevoEjercicio.UserControls.AsistenteContadores", "", false, false);

        //    Agregar la pagina 4
        AddPagina("pgDatos", "Datos a traspasar", "En este apartado puedes elegir la información a traspasar.", "CallaBex.S50.NuevoEjercicio.UserControls.AsistenteDatos", "", false, false);

        //    Agregar la pagina 5
        AddPagina("pgProceso", "Proceso", "En este apartado se iniciará el proceso de creación del ejercicio y traspaso de datos.", "CallaBex.S50.NuevoEjercicio.UserControls.AsistenteProceso", "");

        //    Agregar la pagina 6
        AddPagina("pgFinalizar", "Finalizar", "En este apartado se muestra el resultado del proceso de creación del ejercicio y traspaso de datos.", "CallaBex.S50.NuevoEjercicio.UserControls.AsistenteFinalizar", "", true, true);

        #endregion

        // Screen identifier used by the base wizard.
        _Pantalla = "APERTURA";

        // SQL tracing is switched on only when the INI key reads SI (case-insensitive) and a
        // LOGS/Sage50NuevoEjercicio folder already exists under the server path; the folder is
        // never created here, and otherwise Functions._logSql is left as it was.
        string lcPathTrazaSql = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim(), "LOGS", "Sage50NuevoEjercicio");
        if (FUNCTIONS.LeerConfigIni("[NUEVOEJERCICIOLOG]", "", "").Trim().ToUpper() == "SI" && Directory.Exists(lcPathTrazaSql))
        {
            Functions._logSql = Functions._GetFileLog(lcPathTrazaSql, "_Sql");
        }

        // Attaches to the base form's Finish button an extra handler that offers the restart after
        // a completed new-year run.
        _Finalizar.Click += new System.EventHandler(_ewBtFinalizar_Click);
    }
    #endregion

    #region Metodos

    /// <summary>
    /// Called by the base wizard when a page is shown; only the welcome, options and process pages
    /// have load logic, and every other page name keeps the default true.
    /// </summary>
    protected internal override bool _LoadWizardPage(string tcNombrePagina, object toControl)
    {
        bool lbCancel = true;
        switch (tcNombrePagina)
        {
            case "pgBienvenida":
                lbCancel = this.LoadPaginaBienvenida(toControl);
                break;
            case "pgOpciones":
                lbCancel = this.LoadPaginaOpciones(toControl);
                break;
            case "pgProceso":
                lbCancel = this.LoadPaginaProceso(toControl);
                break;
        }

        return lbCancel;
    }

    /// <summary>
    /// Runs after a page has loaded; only the data page reacts, by moving focus into its control.
    /// </summary>
    protected internal override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl)
    {
        bool lbCancel = true;

        if (tcNombrePagina == "pgDatos")
        {
            SituarFoco(toControl);
        }

        return lbCancel;
    }

    /// <summary>
    /// Page names without a case here (pgDatos, pgFinalizar) pass with true. The page and worker
    /// are stored in fields first because the Save methods and the progress handler read them from
    /// there.
    /// </summary>
    protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
    {
        //'Funcion que se ejecuta al presionar el boton siguiente por cada pagina del wizard
        bool lbCancel = true;
        // A page whose control was never built has nothing to validate, so it passes at once.
        if (toPagina._ControlPagina == null)
        {
            return true;
        }

        _oPagina = toPagina;
        _oWorker = toWorker;

        switch (toPagina._NombrePagina)
        {
            case "pgBienvenida":
                lbCancel = this.SavePaginaBienvenida();
                break;
            case "pgOpciones":
                lbCancel = this.SavePaginaOpciones();
                break;
            case "pgContadores":
                lbCancel = this.SavePaginaContadores();
                break;
            case "pgProceso":
                lbCancel = this.SavePaginaProceso();
                break;
        }

        return lbCancel;
    }

    /// <summary>
    /// Adjusts the wizard buttons by page and by the event that triggered the check; several
    /// conditions can match one call and are applied in order.
    /// </summary>
    protected internal override void _RevisarControles(FormWizard.eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
    {
        if (toPagina == null || string.IsNullOrWhiteSpace(toPagina._NombrePagina))
        {
            return;
        }

        //Revisamos botones de la página 
        if (toPagina._NombrePagina == "pgFinalizar" && teOrigen == FormWizard.eOrigenRevisarControles.FinalizarFinOk)
        {
            _RevisarEstadoControl(FormWizard.eControlesRevisar.BotonAnterior, eControlesRevisarPropiedades.Enabled, false);
            _RevisarEstadoControl(FormWizard.eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Enabled, false);
        }

        // On reaching the process page the Finish button is relabelled "Empezar", because in this
        // wizard Finish is what starts the process.
        if (toPagina._NombrePagina == "pgProceso" && teOrigen == FormWizard.eOrigenRevisarControles.SiguienteFinOk)
        {
            _RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Empezar");
            _RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades._Tooltip, "Empezar proceso");
        }

        // The label goes back to "Finalizar" on arriving at the final page, on stepping back to
        // the data page, and after finishing.
        if ((toPagina._NombrePagina == "pgFinalizar" && teOrigen == FormWizard.eOrigenRevisarControles.SiguienteFinOk) ||
            (toPagina._NombrePagina == "pgDatos" && teOrigen == FormWizard.eOrigenRevisarControles.AnteriorFin) ||
            (toPagina._NombrePagina == "pgFinalizar" && teOrigen == FormWizard.eOrigenRevisarControles.FinalizarFinOk))
        {
            _RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Finalizar");
            _RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades._Tooltip, "Finalizar");
        }

        // While the process page is locked during the run, Cancel is disabled.
        if (toPagina._NombrePagina == "pgProceso" && teOrigen == FormWizard.eOrigenRevisarControles.BloquearControlesBloqueado)
        {
            _RevisarEstadoControl(FormWizard.eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Enabled, false);
        }

        if (toPagina._NombrePagina == "pgDatos" && teOrigen == FormWizard.eOrigenRevisarControles.SiguienteFinOk && toPagina._ControlPagina is AsistenteDatos)
        {
            SituarFoco(toPagina._ControlPagina);
        }
    }

    /// <summary>
    /// Runs for each progress report from the worker. The texts come from the process object, not
    /// from the event arguments; only the percentage comes from e. It casts _oPagina to
    /// AsistenteProceso, so _oPagina must hold the process page while the work reports.
    /// </summary>
    protected internal override void _BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
    {
        //'Actuliza el texto el progress bar
        AsistenteProceso loPagina = (AsistenteProceso)_oPagina._ControlPagina;
        loPagina._TextProgreso = _oNuevoEjercicio._TextStep;
        loPagina._BarraProgreso = e.ProgressPercentage;
        loPagina._TextoDetalle = _oNuevoEjercicio._TextStepDetalle;

        // Hides the base wizard's own bar on every update, because progress is shown inside the
        // process page.
        ewProgressBar.Visible = false;
    }

    /// <summary>
    /// Handles two cases: on the process page it starts the work, and on any other page it confirms
    /// leaving the wizard. A false return means the user refused to continue or the sa password is
    /// missing.
    /// </summary>
    protected internal override bool _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
    {
        if (_ReadOnly)
        {
            return true;
        }

        // Process wording shared by both messages below, based on the current mode.
        string cProceso = Config._Tipo == Config.eModo.Nuevo ? "crear un nuevo ejercicio" : "traspaso de datos entre ejercicios";

        // A second start on the process page is refused once the object reports it has run, so the
        // work is never repeated within one session.
        if (toPagina != null && toPagina._ControlPagina is AsistenteProceso && _oNuevoEjercicio != null && _oNuevoEjercicio._Ejecutado)
        {
            _MessageBox("El proceso de " + cProceso + " ya se ha realizado. Vuelva a ejecutar el asistente para actualizar la información.", _Titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return true;
        }

        if (toPagina != null && toPagina._ControlPagina is AsistenteProceso)
        {
            //Pedimos permiso de usuarios al entrar en la página de proceso
            if (!Config._Automatico && Config._Tipo == Config.eModo.Nuevo)
            {
                this.Invoke(new Action(() => { PermisoUsuario(); }));

                //Fallará ya que no se han recogido los datos
                if (string.IsNullOrWhiteSpace(Config._PasswordUsuario))
                {
                    _MessageBox("El proceso no puede continuar sin la contraseña del usuario 'sa'.", _Titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            if (_oNuevoEjercicio == null)
            {
                _oNuevoEjercicio = new Clases.NuevoEjercicio();
            }

            // The destination code is captured here so the closing message still has it after the
            // work has changed Config.
            _EjerDestino = Config._oDatos._EjerDestino.Trim();
            _oPagina = toPagina;
            // Runs the work with the worker supplied by the base wizard, which leads to the
            // progress handler above; the return is true even though the work's result is checked
            // later through _Ejecutado.
            _oNuevoEjercicio._Execute(toWorker);

            return true;
        }

        // Not on the process page: leaving before the process has run needs an explicit Yes, and
        // the default button is No.
        if (_oNuevoEjercicio == null || !_oNuevoEjercicio._Ejecutado)
        {
            cProceso = "No se ha realizado el proceso de " + cProceso + ".";
            if (_MessageBox(cProceso + Environment.NewLine + Environment.NewLine + " ¿Desea salir del asistente?", _Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// On the last page, after a successful run, creates the notification, refreshes the year menu
    /// in new-year mode, sets the flag the Finish click handler needs, and switches back to the
    /// company that was open when the wizard started. It always returns true.
    /// </summary>
    protected override bool _BeforeFinalizar()
    {
        if (_ActivePage._NombrePagina == "pgFinalizar" && _oNuevoEjercicio != null && _oNuevoEjercicio._Ejecutado)
        {
            _oNuevoEjercicio._CrearNotificacion();

            if (Config._Tipo == Config.eModo.Nuevo)
            {
                Config._ConfigurarMenuEjercicios(true);
                _lFinalizado = true;
            }

            string lcEmpresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
            // A blank current company is not treated as a change, so no switch is made in that
            // case.
            if (lcEmpresaActual != _EmpresaAsis && !string.IsNullOrWhiteSpace(lcEmpresaActual))
            {
                Usuario._This._Cambiar_Empresa(_EmpresaAsis);
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true when an update was applied; in that case the application and this form are
    /// closed, because the user must reopen it to continue.
    /// </summary>
    private bool CheckUpdate()
    {
        Clases.Update toUpdate = new Clases.Update();
        bool llUpdated = toUpdate._CheckUpdates();

        if (llUpdated)
        {
            _MessageBox("Se ha actualizado el proceso de nuevo ejercicio a la última versión. " + Environment.NewLine + Environment.NewLine + "Para poder continuar con el proceso deberá cerrar la aplicación y volverla a abrir.", _Titulo
                            , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            LICENCIAS._CerrarAplicacion();
            this.Close();
        }

        return llUpdated;
    }

    /// <summary>
    /// Accepts when the validation passes, or when it fails and the user answers Yes to its
    /// message. Both paths insert the variable that frmAsistente_FormClosing deletes again.
    /// </summary>
    private bool CheckValida()
    {
        if (Config._NuevoEjercicioValida._Valida())
        {
            Config._NuevoEjercicioValida._InsertVariable();
            return true;
        }
        else
        {
            if (_MessageBox(Config._NuevoEjercicioValida._Mensaje, _Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Config._NuevoEjercicioValida._InsertVariable();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes the variable set by CheckValida whenever the form closes, whatever the result.
    /// </summary>
    private void frmAsistente_FormClosing(object sender, FormClosingEventArgs e)
    {
        Config._NuevoEjercicioValida._DeleteVariable(true);
    }

    #region Metodos Wizard

    /// <summary>
    /// Pages are shown in the order they are added to _ListaPaginas; tcClase is the full type name
    /// of the user control the base wizard loads for the page.
    /// </summary>
    private void AddPagina(string tcNombre, string tcDesc, string tcDescPaso, string tcClase, string tcTitulo, bool tlMostrarResumen = false, bool tlFinalizarEnabled = true)
    {
        PaginaPasoWizard loPagina = new PaginaPasoWizard();

        loPagina._NombrePagina = tcNombre;
        loPagina._DescripcionPaso = tcDesc;
        loPagina._DescripcionLargaPaso = tcDescPaso;
        loPagina._ClasePagina = tcClase;
        loPagina._MostrarResumen = tlMostrarResumen;
        loPagina._FinalizarEnabled = tlFinalizarEnabled;

        _ListaPaginas.Add(loPagina);
    }

    #endregion Metodos Wizard

    #region LoadPagina
    /// <summary>
    /// The type choice is kept (_ConservarTipo) only when no update was applied; a read-only
    /// session or a missing control skips both the update check and that setting.
    /// </summary>
    private bool LoadPaginaBienvenida(object toControl)
    {
        if (toControl == null || _ReadOnly)
        {
            return true;
        }

        if (CheckUpdate())
        {
            return true;
        }
        Config._ConservarTipo = true;

        return true;
    }

    private bool LoadPaginaOpciones(object toControl)
    {
        return true;
    }

    /// <summary>
    /// Gives the process page the same NuevoEjercicio instance _FinishWizard will run, so the page
    /// and the run share state, then refreshes the document list in Config.
    /// </summary>
    private bool LoadPaginaProceso(object toControl)
    {
        if (toControl == null)
        {
            return true;
        }

        if (_ReadOnly)
        {
            return true;
        }

        AsistenteProceso loPagina = (AsistenteProceso)toControl;
        if (_oNuevoEjercicio == null)
        {
            _oNuevoEjercicio = new Clases.NuevoEjercicio();
        }

        loPagina._NuevoEjercicio = _oNuevoEjercicio;

        Config._RefrescarDocumentos();

        return true;
    }

    #endregion LoadPagina

    #region SavePagina
    /// <summary>
    /// Checks run in order and the first failure stays on the page: read-only access, the year gap,
    /// then validation. After that come the version and start-date checks and the reload of
    /// documents.
    /// </summary>
    private bool SavePaginaBienvenida()
    {
        if (_oPagina == null)
        {
            return true;
        }
        if (_ReadOnly)
        {
            _MessageBox("No es posible continuar con permiso de solo lectura. Consulte con su supervisor.", _Titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            return false;
        }

        AsistenteBienvenida loPagina = (AsistenteBienvenida)_oPagina._ControlPagina;
        // Detects a change of mode relative to the mode already in Config, before overwriting it.
        bool lbCambio = Config._Tipo != loPagina._Tipo;

        Config._Tipo = loPagina._Tipo;

        // Both year codes are parsed as Int16, so non-numeric or out-of-range text throws.
        // Example: destination 12 and current 10 give 2, which blocks; 11 and 10 give 1, which
        // passes.
        if (Config._Tipo == Config.eModo.Nuevo && Convert.ToInt16(Config._oDatos._EjerDestino) - Convert.ToInt16(Config._oDatos._EjerFecha) > 1)
        {
            _MessageBox("No es posible crear un nuevo ejercicio dado que ya existe un ejercicio superior al actual.", _Titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            return false;
        }

        if (!CheckValida())
        {
            return false;
        }
        ComprobarVersionPrograma();
        if (Config._Tipo == Config.eModo.Nuevo)
        {
            ComprobarFechaInicio();
        }

        // After a mode change the next page is marked unloaded and its control dropped, so it is
        // rebuilt for the new mode.
        if (lbCambio)
        {
            _ListaPaginas[_PaginaActiva + 1]._Cargada = false;
            _ListaPaginas[_PaginaActiva + 1]._ControlPagina = null;
        }
        // The single | evaluates both sides; documents load when none are loaded yet or when the
        // mode changed, and are checked again in every case.
        if (Config._dicDocumentos.Count == 0 | lbCambio)
        {
            Config._CargarDocumentos();
        }
        Config._RevisarDocumentos();

        // The counters page is marked not available whenever the mode is not new-year, so it is
        // hidden for a transfer.
        PaginaActivar("pgContadores", !(Config._Tipo == Config.eModo.Nuevo));

        return true;
    }

    /// <summary>
    /// Invoice counters are checked only in new-year mode; a failed check shows its message and
    /// keeps the page open. Changed counters may be saved to the company-group settings, and the
    /// flag is cleared so the question is not asked again.
    /// </summary>
    private bool SavePaginaContadores()
    {
        if (_oPagina == null)
        {
            return true;
        }

        var ofrmContadores = (AsistenteContadores)_oPagina._ControlPagina;
        if (ofrmContadores != null && Config._Tipo == Config.eModo.Nuevo)
        {
            var vcMensaje = string.Empty;
            if (!ofrmContadores.ValidateInvoiceCounters(ref vcMensaje))
            {
                _MessageBox(vcMensaje, _Titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                return false;
            }
            if (ofrmContadores._ActualizarConfig && _MessageBox("Se han modificado los contadores. " + Environment.NewLine + Environment.NewLine + " ¿Desea guardar la configuración?", _Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Config._GrupoEmpresa._Save();
                ofrmContadores._ActualizarConfig = false;
            }
        }

        return true;
    }

    private bool SavePaginaOpciones()
    {
        if (_oPagina == null)
        {
            return true;
        }
        // In transfer mode, with initial stock enabled, the destination year is checked for
        // existing initial stock; when the check finds it, answering No keeps the user on the
        // page.
        if (Config._Tipo == Config.eModo.Traspaso && Config._GrupoEmpConfig._General._Stockinicial)
        {
            ValidacionExistenciaStockInicial loValidaSI = new ValidacionExistenciaStockInicial(Config._oDatos._EjerDestino);
            loValidaSI.Execute();
            if (loValidaSI.Resultado && _MessageBox(loValidaSI.Mensaje + Environment.NewLine + Environment.NewLine + " ¿Desea continuar?", "Comprobación de stock inicial", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return false;
            }
        }
        AsistenteOpciones loPagina = (AsistenteOpciones)_oPagina._ControlPagina;

        //16/03/2020 Se bloquea la creación del ejercicio si no se realiza la copia. Cortado y pegado y adaptado.
        if (Config._Tipo == Config.eModo.Nuevo && !loPagina._CopiaSeguridadChecked && (DialogResult)this.Invoke(() => { return _MessageBox("No ha marcado check para realizar copia de seguridad de los datos, en caso de producirse algún problema durante la creación de nuevo ejercicio no podrá volver al estado actual. " + Environment.NewLine + Environment.NewLine + "¿Desea continuar ?", _Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2); }) == DialogResult.No)
        {
            return false;
        }
        // A ticked backup with a blank path is rejected outright.
        if (Config._Tipo == Config.eModo.Nuevo && loPagina._CopiaSeguridadChecked && String.IsNullOrWhiteSpace(loPagina._CopiaSeguridadRuta.Trim()))
        {
            this.Invoke(new Action(() => { _MessageBox("Ha indicado que desea realizar copia de seguridad de datos, pero no ha informado ruta donde realizar dicha copia de seguridad, si desea hacer copia debe informar obligatoriamente ruta donde realizarla.", _Titulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1); }));
            return false;
        }

        // Changed options may be saved to the company-group settings in new-year mode only; the
        // flag is cleared after saving.
        if (Config._Tipo == Config.eModo.Nuevo && loPagina._ActualizarConfig && _MessageBox("Se han modificado las opciones de creación de nuevo ejercicio. " + Environment.NewLine + Environment.NewLine + " ¿Desea guardar la configuración?", _Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
            Config._GrupoEmpresa._Save();
            loPagina._ActualizarConfig = false;
        }

        return true;
    }

    /// <summary>
    /// Guarda la pagina del proceso
    /// </summary>
    private bool SavePaginaProceso()
    {
        // Makes sure a process object exists before the process page is shown; it always returns
        // true.
        if (_oPagina == null)
        {
            return true;
        }

        if (_oNuevoEjercicio == null)
        {
            _oNuevoEjercicio = new Clases.NuevoEjercicio();
        }

        return true;
    }

    #endregion SavePagina

    /// <summary>
    /// Has an effect only when the control is the data page; any other object is ignored.
    /// </summary>
    private void SituarFoco(object toControl)
    {
        if (toControl is AsistenteDatos loPagina)
        {
            loPagina._SituarFoco();
        }
    }

    #region Utils Wizard

    /// <summary>
    /// Finds the first page with the given name and returns whether one was found, passing it back
    /// through the ref parameter.
    /// </summary>
    private bool PaginaObtener(string tcPagina, ref PaginaPasoWizard toPagina)
    {
        toPagina = _ListaPaginas.Find(x => x._NombrePagina == tcPagina);

        if (toPagina == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sets _NoDisponible to the value given, so true makes the page unavailable; an unknown name
    /// does nothing.
    /// </summary>
    private void PaginaActivar(string tcPagina, bool tlActivo)
    {
        PaginaPasoWizard loPagina = null;

        if (PaginaObtener(tcPagina, ref loPagina))
        {
            loPagina._NoDisponible = tlActivo;
        }
    }

    /// <summary>
    /// Changes the step state only when the page exists and the state differs.
    /// </summary>
    private void PaginaCambiarEstado(string tcPagina, PasoWizard.Estado loEstado)
    {
        PaginaPasoWizard loPagina = null;
        if (PaginaObtener(tcPagina, ref loPagina))
        {
            if (loPagina._Paso._Estado != loEstado)
            {
                loPagina._Paso._Estado = loEstado;
            }
        }
    }
    #endregion Utils Wizard

    /// <summary>
    /// Returns true when an sa password is available in Config._PasswordUsuario. A fixed login name
    /// with the config tag absent reuses the current password. Otherwise an sa login with an empty
    /// password is tried, then the password dialog repeats until a login works or the dialog is
    /// closed without OK. The current connection is restored at the end.
    /// </summary>
    private bool PermisoUsuario()
    {
        bool lbCancel = false;
        string lcUser = string.Empty;
        string lcPassword = string.Empty;

        Functions._DatosConexionActual(out lcUser, out lcPassword);

        // The [USUARIONUEVOEJERCICIO] tag forces the sa check even for this login.
        if (lcUser.Trim().ToLower() == "sage50" && !EtiquetaConfig())
        {
            Config._PasswordUsuario = lcPassword;
            return true;
        }

        lbCancel = Functions._ConectarUsuarioSA("sa", "");

        if (!lbCancel)
        {
            frmPassword loPass = new frmPassword();
            loPass._ShowDialog();
            // Each failed attempt warns and shows the dialog again; the loop ends on a successful
            // login or when the dialog result is no longer OK.
            while (loPass.DialogResult == DialogResult.OK)
            {
                lbCancel = Functions._ConectarUsuarioSA("sa", loPass._Password);
                if (!lbCancel)
                {
                    MessageBox.Show("Contraseña del usuario sa incorrecta", "Contraseña SQL Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    loPass._ShowDialog();
                }
                else
                {
                    Config._PasswordUsuario = loPass._Password;
                    lbCancel = true;
                    break;
                }
            }

            // A cancelled dialog always ends with false, whatever happened before.
            if (loPass.DialogResult == DialogResult.Cancel)
            {
                lbCancel = false;
            }
        }
        else
        {
            Config._PasswordUsuario = lcPassword;
        }

        // The connection switches to sa while testing, so it is set back to the credentials read
        // at the start.
        Functions._ConectarUsuarioSA(lcUser, lcPassword);

        return lbCancel;
    }

    /// <summary>
    /// True only when config.ini exists in the start folder and its [USUARIONUEVOEJERCICIO] entry
    /// reads SI, ignoring case and spaces.
    /// </summary>
    private bool EtiquetaConfig()
    {
        string lcEtiqueta = string.Empty;
        string lcIni = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));

        if (File.Exists(Path.Combine(lcIni, "config.ini")))
        {
            lcEtiqueta = FUNCTIONS.LeerConfigIni("[USUARIONUEVOEJERCICIO]", lcIni, "config.ini");
        }

        return !string.IsNullOrWhiteSpace(lcEtiqueta) && lcEtiqueta.ToUpper().Trim() == "SI";
    }

    /// <summary>
    /// When a newer version exists, asks the user through an informational form; on acceptance the
    /// wizard is closed and the update is started. Without an update nothing happens.
    /// </summary>
    private void ComprobarVersionPrograma()
    {
        //Comprobamos si el programa está actualizado
        NuevaActualizacion loActualiza = new NuevaActualizacion();
        if (!loActualiza._ExisteActualización())
        {
            loActualiza = null;
            return;
        }

        TextoInformacion loTextoInfo = ObtenerTexto(loActualiza);
        bool llActualizar = false;
        // The form is found by its Name, set to "frmAsistente" in InitializeComponent; if it is
        // not open the dialog is skipped and llActualizar stays false.
        Application.OpenForms["frmAsistente"]?.Invoke((MethodInvoker)delegate
        {
            using (frmInformativo frmNueveVersion = new frmInformativo(false))
            {
                frmNueveVersion.BringToFront();
                frmNueveVersion.TopMost = true;
                frmNueveVersion._TextoInformacion = loTextoInfo;
                DialogResult dr = frmNueveVersion.ShowDialog();

                llActualizar = dr == DialogResult.OK;
            }
        });

        if (llActualizar)
        {
            //cerramos el asistente y actualizamos el programa
            if (Application.OpenForms["frmAsistente"] != null)
            {
                Application.OpenForms["frmAsistente"]?.Invoke((MethodInvoker)delegate { Application.OpenForms["frmAsistente"].Close(); });
            }

            loActualiza._ActualizaSage50();
        }


    }

    /// <summary>
    /// Asks for confirmation when the new year starts more than three months ahead; answering No
    /// closes the wizard.
    /// </summary>
    private void ComprobarFechaInicio()
    {
        DateTime ldFechaActual = DateTime.Now;
        DateTime ldFechaInicioEjercicio = Config._oDatos._FechaIniDestino;

        // Whole-month difference that ignores the day. Example: month 1 now and month 4 at start
        // in the same year give 3, so the day decides; start day 20 against today's 15 asks, start
        // day 10 does not.
        int months = (ldFechaInicioEjercicio.Year - ldFechaActual.Year) * 12 + ldFechaInicioEjercicio.Month - ldFechaActual.Month;

        if (months > 3 || (months == 3 && ldFechaInicioEjercicio.Day > ldFechaActual.Day))
        {
            string cMensaje = "Se va a crear el ejercicio " + Config._oDatos._EjerDestino.Trim() + ", con fecha de inicio: " + ldFechaInicioEjercicio.ToShortDateString() + ". Es un proceso irreversible.";
            if (_MessageBox(cMensaje + Environment.NewLine + Environment.NewLine + "¿Está seguro de continuar con la creación del ejercicio? ", _Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                if (Application.OpenForms["frmAsistente"] != null)
                {
                    Application.OpenForms["frmAsistente"]?.Invoke((MethodInvoker)delegate { Application.OpenForms["frmAsistente"].Close(); });
                }
            }
        }
    }

    /// <summary>
    /// Builds the title and paragraphs for the update form from the product name and the version
    /// data. On a terminal install the terminal's version and date replace the server's. One
    /// paragraph carries HTML markup with a link, which frmInformativo is expected to render.
    /// </summary>
    private TextoInformacion ObtenerTexto(NuevaActualizacion toNuevaActua)
    {
        string cNombreProducto = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

        TextoInformacion loInfo = new TextoInformacion();
        string versionActual = toNuevaActua._InfoNuevaActualizacion._VersionServidor;
        string fechaActual = toNuevaActua._InfoNuevaActualizacion._FechaServidor;

        if (toNuevaActua._InfoNuevaActualizacion._ServidorTerminal == NuevaActualizacion.eServidorTerminalLib.Terminal)
        {
            versionActual = toNuevaActua._InfoNuevaActualizacion._VersionTerminal;
            fechaActual = toNuevaActua._InfoNuevaActualizacion._FechaTerminal;
        }

        loInfo._Titulo = "Actualización última versión de " + cNombreProducto;

        List<string> lcParrafos = new List<string>();
        lcParrafos.Add("Se ha detectado que su versión de " + cNombreProducto + " no está actualizada a la última versión disponible.");
        lcParrafos.Add("");
        lcParrafos.Add("Versión actual: " + versionActual + " - " + fechaActual);
        lcParrafos.Add("Última versión: " + toNuevaActua._InfoNuevaActualizacion._VersionActua + " - " + toNuevaActua._InfoNuevaActualizacion._FechaActua);
        lcParrafos.Add("");
        lcParrafos.Add("Disponer de las últimas funcionalidades le garantiza una correcta generación de la información fiscal y beneficiarse de las mejoras que se incorporan en cada versión.");
        lcParrafos.Add("<b>Conozca las últimas novedades pulsando <a href='https://help.product.example/Content/TIMELINE/timeline.htm'>aquí</a></b>.");
        lcParrafos.Add("Recomendamos tener su aplicación actualizada, puede activar las actualizaciones automáticas desde el menú Herramientas - Configuración - Configuración Live Update.");
        lcParrafos.Add("También puede actualizar manualmente su aplicación desde Ayuda, opción Acerca de, botón Actualizar " + cNombreProducto + ".");
        lcParrafos.Add("");
        lcParrafos.Add("¿Desea actualizar a la última versión de " + cNombreProducto + "?");
        loInfo._TextoParrafos = lcParrafos;

        return loInfo;
    }

    #endregion Metodos

    #region Metodos Privados

    /// <summary>
    /// After the base Finish runs, offers the restart only when the mode is new-year, the process
    /// ran and created the year, and _BeforeFinalizar set _lFinalizado. _oNuevoEjercicio is
    /// dereferenced once the mode is new-year.
    /// </summary>
    private void _ewBtFinalizar_Click(object sender, EventArgs e)
    {
        if (Config._Tipo == Config.eModo.Nuevo && _oNuevoEjercicio._Ejecutado && _oNuevoEjercicio._CreadoEjercicio && _lFinalizado)
        {
            string lcMsj = "Apertura del ejercicio " + _EjerDestino + " completada con éxito." + Environment.NewLine + Environment.NewLine + "Para garantizar el correcto funcionamiento de la aplicación, se requiere proceder con su reinicio." + Environment.NewLine + Environment.NewLine + "En caso de que existan usuarios actualmente conectados, será necesario que reinicien sus terminales para asegurar la correcta aplicación de los cambios.";
            _MessageBox(lcMsj, "Apertura de ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            bool llReiniciar = true;

            // With a debugger attached the restart needs a Yes, so a debugging session is not
            // ended by surprise.
            if (Debugger.IsAttached)
            {
                //Preguntamos si desea realizar reinicio en debug
                llReiniciar = _MessageBox("¿Desea reiniciar?", "Apertura de ejercicio (Modo debug)", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }

            if (llReiniciar)
            {
                FUNCTIONS._ReiniciarAplicacion();
            }
        }
    }

    #endregion Privados
}
