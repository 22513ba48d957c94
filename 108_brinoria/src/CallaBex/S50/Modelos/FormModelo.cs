/*
 * Runs the window that generates a fiscal declaration and shows the history of earlier ones, using
 * an IModeloFiscal that is cast to ModeloFiscal wherever its concrete members are needed.
 * Construction checks for model updates, loads the model, shows any error or informational
 * messages, and subscribes to form and model events only if all of that succeeds. The Generate
 * button runs a chain of checks, may delete an existing declaration, then disables input and
 * starts the upload. The model reports progress through _StateModelo and _FileDownloaded
 * callbacks, which advance the progress bar and re-enable the controls. _oComplianceState keeps
 * the last reported state so FormClosing can block or confirm closing while work is in progress.
 */
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.UserControls;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.Diagnostics;
using System.IO.Packaging;
using System.IO.Pipes;
using System.Management.Instrumentation;
using System.Security.Policy;
using System.Web;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// Windows Form principal de la 'Pantalla' de modelos
    /// </summary>
    public partial class FormModelo : FormSalir
    {
        #region PROPIEDADES

        /// <summary>
        /// Clase base Modelo
        /// </summary>
        private IModeloFiscal _oModelo;

        /// <summary>
        /// Guarda el tipo de estado para saber si para la carga y con que estado ha parado, y que no pueda cerrar la aplicacón
        /// </summary>
        private eComplianceStates _oComplianceState;

        /// <summary>
        /// Se utilizará cuando se borre el modelo y este borrado afecte a una llamada de ExisteDeclaracion
        /// </summary>
        private bool _lWaitEventDelete;

        /// <summary>
        /// Window caption captured when the handle is created, so the Ctrl+Shift+D toggle can add
        /// and remove its marker without piling up suffixes.
        /// </summary>
        private string _cTituloModelo = string.Empty;
        #endregion


        #region CONSTRUCTOR Y DESTRUCTORES

        public FormModelo()
        {
            // The parameterless constructor leaves _oModelo null, so the later handlers that check
            // for null do nothing.
            InitializeComponent();
        }

        public FormModelo(IModeloFiscal toModeloFiscal)
        {
            InitializeComponent();

            // Skipped in the designer, where no model exists to load.
            if (!DesignMode)
            {
                ConstructorPrivado(toModeloFiscal);
            }
        }

        /// <summary>
        /// Constructor principal del 'Form' que controla la visualización del 'Modelo'
        /// </summary>
        /// <param name="toModeloFiscal"></param>
        private void ConstructorPrivado(IModeloFiscal toModeloFiscal)
        {
            // When models were just updated, the application is already being closed, so nothing
            // else is set up.
            if (CheckUpdate())
            {
                return;
            }


            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarAccesoFavoritos = false;


            // The model is loaded before userDeclaracion receives it, so the control sees loaded
            // data.
            _oModelo = toModeloFiscal;
            _oModelo._Load();
            userDeclaracion._Modelo = _oModelo;

            // If validation closes the form, no events are subscribed, so FormModelo_FormClosed
            // and DestructorPrivado are not hooked up for this instance.
            if (!ValidacionesConstructorPrivado())
            {
                return;
            }

            // Order matters: the screen name comes first, then the bindings, and events last, so
            // no handler fires before setup is done.
            Pantalla();
            Bindings();
            SubscripcionEventos();
        }

        /// <summary>
        /// Mensaje de advertencias o informaciones por pantalla al usuario
        /// </summary>
        /// <returns></returns>
        private bool PresentarIncidencias()
        {
            // Returns false only when the user answers No to the informational messages; with no
            // messages it returns true.
            bool bContinuar = true;
            string cMensaje = string.Empty;

            if (bContinuar && ((ModeloFiscal)_oModelo)._lstMensajes_Informativos.Count > 0)
            {
                foreach (var cItem_ in ((ModeloFiscal)_oModelo)._lstMensajes_Informativos)
                {
                    // Joins the trimmed messages with a blank line between them, e.g. "A " and "B"
                    // become "A", two newlines, "B"; nothing is added before the first message.
                    cMensaje += (string.IsNullOrWhiteSpace(cMensaje) ? "" : Environment.NewLine + Environment.NewLine) + cItem_.Trim();
                }

                if (FUNCTIONS._MessageBox(cMensaje, _oModelo._Titulo,
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    bContinuar = false;
                }

                ((ModeloFiscal)_oModelo)._lstMensajes_Informativos.Clear();
            }

            return bContinuar;
        }

        /// <summary>
        /// Valida que no se produzcan incidencias, para cargar los datos.
        /// Solo para el constructor privado
        /// </summary>
        /// <returns></returns>
        private bool ValidacionesConstructorPrivado()
        {
            bool bContinuar = true;

            // A load error is shown once and stops setup; PresentarIncidencias is then skipped by
            // the && short-circuit.
            if (!string.IsNullOrWhiteSpace(_oModelo._Mensaje_Error))
            {
                FUNCTIONS._MessageBox(_oModelo._Mensaje_Error, _oModelo._Titulo
                                     , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                bContinuar = false;
            }

            bContinuar = bContinuar && PresentarIncidencias();

            // Closing here, inside the constructor path, keeps a model that failed to load from
            // being shown.
            if (!bContinuar)
            {
                Close();
            }

            return bContinuar;
        }

        private bool CheckUpdate()
        {
            // Update checks are skipped while a debugger is attached, so debugging sessions are
            // not ended by an update.
            if (Debugger.IsAttached)
            {
                return false;
            }

            UpdateModelos oUpdateModelo = new UpdateModelos();
            bool lReturn = oUpdateModelo._CheckUpdates();

            // A true result means files were replaced, so the user is told to restart, the
            // application is closed and the caller stops building the form.
            if (lReturn)
            {
                FUNCTIONS._MessageBox("Se han actualizado los modelos fiscales a la última versión. " + Environment.NewLine + Environment.NewLine +
                                      "Para poder continuar deberá cerrar la aplicación y volverla a abrir."
                                      , "Modelos fiscales", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

                LICENCIAS._CerrarAplicacion();
                Close();
            }

            return lReturn;

        }

        /// <summary>
        /// Muestra el label con el Working Mode para cualquier form
        /// </summary>
        private void WorkingMode()
        {
            // The cast throws InvalidCastException if the model is not a ModeloFiscal.
            eComplianceWorkingMode   mode = ((ModeloFiscal)_oModelo)._WorkingMode;

            // Only non-production modes show the label, with the enum name in upper case inside
            // "Entorno (...)"; in Production it stays hidden as set in the designer.
            if (mode != eComplianceWorkingMode.Production)
            {
                ewlabelWorkingMode.Text    = "Entorno (" + Convert.ToString(mode).ToUpper() + ")";
                ewlabelWorkingMode.Visible = true;
            }
        }

        private void DestructorPrivado()
        {
            // With no model there are no subscriptions to remove, but userDeclaracion is disposed
            // in every case.
            if (_oModelo != null)
            {
                CancelarSubscripcionEventos();
                ((ModeloFiscal)_oModelo).Dispose();
            }

            userDeclaracion.Dispose();
        }

        #endregion


        #region EVENTOS

        protected override void OnHandleCreated(EventArgs e)
        {
            // Text is read here, before any toggle can change it, so _cTituloModelo holds the
            // plain caption.
            _cTituloModelo = Text;
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Creación del 'Form' de la pantalla del Modelo
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Null when the form was built without a model; the title, button style and mode label
            // are then left as designed.
            if (_oModelo != null)
            {
                ewPanelTituloModelo._Titulo = _oModelo._Titulo;
                ewbuttonGenerar._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");
                WorkingMode();
            }
        }

        private void ProgressBarInicializar(int tnMaximo)
        {
            // Clamps the maximum to at least 1, e.g. 0 or 1 gives 1, 5 gives 5, a negative value
            // gives 1, so the bar always has a valid range.
            int nMaximo             = tnMaximo - 1 <= 0 ? 1 : tnMaximo;

            ewprogressbar.Visible    = true;
            ewprogressbar.Minimum    = 0;
            ewprogressbar.Maximum    = nMaximo;
            ewprogressbar.Value      = 0;
            ewprogressbar.Step       = 1;
        }

        private void Pantalla()
        {
            string cPantalla = ((ModeloFiscal)_oModelo)._Pantalla;

            if (!string.IsNullOrWhiteSpace(cPantalla))
            {
                _Pantalla = cPantalla;
            }
        }

        /// <summary>
        /// Must stay in step with CancelarSubscripcionEventos; every handler added here is removed
        /// there before the model is disposed.
        /// </summary>
        private void SubscripcionEventos()
        {
            VisibleChanged                                  += FormModelo_VisibleChanged;
            ewtabcontrolModelo.Selected                     += EwtabcontrolModelo_Selected;

            ModeloFiscal oModeloFiscal = ModeloFiscal();
            oModeloFiscal._StateModelo                      += FormModelo__StateModelo;
            oModeloFiscal._HistoricoRefresh                 += FormModelo__HistoricoRefresh;
            oModeloFiscal._FileDownloaded                   += FormModelo__FileDownloaded;

            KeyDown                                         += FormModelo_KeyDown;
            FormClosing                                     += FormModelo_FormClosing;
            FormClosed                                      += FormModelo_FormClosed;
        }

        private void CancelarSubscripcionEventos()
        {
            VisibleChanged                                  -= FormModelo_VisibleChanged;
            ewtabcontrolModelo.Selected                     -= EwtabcontrolModelo_Selected;

            ModeloFiscal   oModeloFiscal                    = ModeloFiscal();
            oModeloFiscal._StateModelo                      -= FormModelo__StateModelo;
            oModeloFiscal._FileDownloaded                   -= FormModelo__FileDownloaded;
            oModeloFiscal._HistoricoRefresh                 -= FormModelo__HistoricoRefresh;

            KeyDown                                         -= FormModelo_KeyDown;
            FormClosing                                     -= FormModelo_FormClosing;
            FormClosed                                      -= FormModelo_FormClosed;
        }

        /// <summary>
        /// Está escuchando al evento de 'FileDownloaded'
        /// Este evento lo notifica cuando se esta descargando los ficheros desde el inicio de la aplicación hasta un segundo
        /// despues de la generación de ficheros
        /// </summary>
        /// <param name="tcFilePath"></param>
        /// <param name="tnFileDownload"></param>
        /// <param name="tnTotalFiles"></param>
        /// <returns></returns>
        private bool FormModelo__FileDownloaded(string tcFilePath, int tnFileDownload, int tnTotalFiles)
        {
            // "DownloadAllFiles" marks the start of a bulk download: the DownloadedFile state
            // blocks closing, and the bar is reset and given the real file count, replacing the
            // clamp that ProgressBarInicializar applies.
            if (tcFilePath == "DownloadAllFiles")
            {
                FormModelo__StateModelo(eComplianceStates.DownloadedFile);
                ProgressBarInicializar(tnTotalFiles);
                ewprogressbar.Maximum = tnTotalFiles;
            }

            // The first file resets the maximum too, in case the total is only known once
            // downloading starts.
            if (tnFileDownload == 1)
            {
                ewprogressbar.Maximum = tnTotalFiles;
            }

            // Every notification, including the opening one, advances the bar by one step; the
            // method always returns true.
            ewprogressbar.PerformStep();

            return true;
        }

        private void FormModelo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+D toggles the model's _lGenerateInformation flag, and " (*) " in the
            // caption shows that it is on.
            if (e.Control && e.Shift && e.KeyCode == Keys.D)
            {
                ModeloFiscal   oModeloFiscal   = (ModeloFiscal)_oModelo;
                oModeloFiscal._lGenerateInformation = !oModeloFiscal._lGenerateInformation;
                Text                            = _cTituloModelo + (oModeloFiscal._lGenerateInformation ? " (*) " : "");
            }
        }

        /// <summary>
        /// Shorthand cast used by the subscription methods; it throws if the model is not a
        /// ModeloFiscal.
        /// </summary>
        private ModeloFiscal ModeloFiscal()
        {
            return (ModeloFiscal)_oModelo;
        }

        /// <summary>
        /// En caso de llamar a dispose, o por cualquier otra causa, desuscribir del evento el objeto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormModelo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs cleanup after closing: unsubscribes, disposes the model and disposes
            // userDeclaracion.
            DestructorPrivado();
        }


        private void FormModelo_FormClosing(object sender, FormClosingEventArgs e)
        {
            string cMensaje = string.Empty;

            // Any state not listed here, including the default value, lets the form close without
            // a prompt.
            switch (_oComplianceState)
            {
                // While a generation is in flight the user must confirm; answering Yes deletes the
                // partial generation through _Delete() and lets the close go ahead.
                case eComplianceStates.Preparing:
                case eComplianceStates.Uploading:
                case eComplianceStates.Processing:
                case eComplianceStates.Receiving:
                case eComplianceStates.Generating:
                    cMensaje = "No ha finalizado la generación del modelo " + _oModelo._Modelo + "." + Environment.NewLine +
                               "¿Desea cancelar la generación del modelo?";
                    break;
                // Closing during a file update is always refused, with no option to confirm.
                case eComplianceStates.DownloadedFile:
                    FUNCTIONS._MessageBox("Espere un momento, no ha finalizado la actualización de los ficheros del modelo " + _oModelo._Modelo + ".", _oModelo._Titulo
                                          , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                    break;
            }

            if (!string.IsNullOrWhiteSpace(cMensaje))
            {
                if (FUNCTIONS._MessageBox(cMensaje, _oModelo._Titulo
                                     , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                _oModelo._Delete();
            }
        }

        private void EwtabcontrolModelo_Selected(object sender, TabControlEventArgs e)
        {
            // The history is loaded only the first time the tab is opened; a null _ModeloFiscal on
            // userPresentaciones means it has not been loaded yet.
            if (ewtabcontrolModelo.SelectedTab == tabPageHistorico)
            {
                if (userPresentaciones._ModeloFiscal == null)
                {
                    ((ModeloFiscal)_oModelo)._HistoricoModelo._Load();
                    userPresentaciones._ModeloFiscal = _oModelo;
                    userPresentaciones._Binding();

                }

            }
        }

        private void FormModelo_VisibleChanged(object sender, EventArgs e)
        {
            // Re-enables the controls whenever the form is shown or hidden.
            EstadoControles(true);
        }


        /// <summary>
        /// Control que ya existe una declaración de manera:
        /// Anual                     --> Ejercicio
        /// 
        /// No Anual                  --> Ejercicio + Periodo
        /// 
        /// No Anual con complemetaria--> Ejercicio + Periodo + NumeroJustificante
        /// </summary>
        /// <returns>
        /// Devuelve false, si no existe la declaración, en caso contrario verdadero:
        /// 
        /// Si devuelve true, avisará al usuario que desea borrar la declaracion;
        /// <ut>
        ///     <li>Si contestará que si, borrará la persistencia de la base de datos y habilitará el botón ver</li>
        ///     
        ///     <li>Si contestará que no, no hará ninguna acción</li>
        /// </ut>
        /// </returns>
        private bool ExisteDeclaracion()
        {
            // Reset on every call, so a leftover value from an earlier click cannot change how the
            // click handler sets up the progress bar.
            _lWaitEventDelete = false;
            if (_oModelo == null)
            {
                return false;
            }

            HistoricoModelo.Generacion oGeneracion_Borrar = ((ModeloFiscal)_oModelo)._ExisteDeclaracion();

            if (oGeneracion_Borrar != null)
            {
                string cNumeroJustificante = string.Empty;

                // If both flags are set, the substitute wording below replaces the complementary
                // one.
                if (userDeclaracion._DeclaracionComplementaria)
                {
                    cNumeroJustificante = " complementaria con el número de justificante " + userDeclaracion._NumeroJustificante;
                }

                if (userDeclaracion._DeclaracionSustitutiva)
                {
                    cNumeroJustificante = " sustitutiva con el número de declaración anterior " + userDeclaracion._NumeroDeclaracionAnterior;
                }

                // The period is named only for non-annual models, e.g. an annual model reads "para
                // este ejercicio".
                string cMensaje =
                                    "Existe una declaración" + cNumeroJustificante + " para este " + (_oModelo._Anual ? "" : "periodo y ") + "ejercicio." + Environment.NewLine + Environment.NewLine +
                                    "¿Desea generar una nueva declaración? " + Environment.NewLine + Environment.NewLine +
                                    "Si opta por generarla,\u00A0los datos de la existente se perderán." + Environment.NewLine +
                                    "Para consultar una declaración puede acceder a 'Histórico de declaraciones'";

                // Returns true only here, when the user keeps the existing declaration; the caller
                // then aborts.
                if (FUNCTIONS._MessageBox(cMensaje, _oModelo._Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return true;
                }

                // Set before the delete so the Deleted state notification, which may be raised
                // while it runs, knows to advance the progress bar.
                _lWaitEventDelete = true;

                // A failed delete returns false, but the caller's _Mensaje_Error check stops
                // generation while the error text is still set.
                if (!_oModelo._Delete(oGeneracion_Borrar))
                {
                    FUNCTIONS._MessageBox(_oModelo._Mensaje_Error, _oModelo._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            return false;
        }

        private void ewbuttonGenerar_Click(object sender, EventArgs e)
        {
            // Checks run from environment to input: WebView, service state, form fields, existing
            // declaration, then any error left by a delete.
            if (_oModelo == null)
            {
                return;
            }

            if (!ValidateWebView())
            {
                return;
            }

            if (!ValidateStateService())
            {
                return;
            }

            if (!userDeclaracion._Valid())
            {
                return;
            }

            if (ExisteDeclaracion())
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(_oModelo._Mensaje_Error))
            {
                return;
            }

            // Input stays locked until a state notification such as Completed, WithouthState or an
            // error state calls EstadoControles(true).
            EstadoControles(false);


            // After a delete, the bar gets one extra step for the Deleted notification, and the
            // handler stops without calling UploadDeclaracion.
            if (_lWaitEventDelete)
            {
                ProgressBarInicializar(6);
                return;
            }


            // Five steps match the four in-flight states that call PerformStepProgressbar plus the
            // final step taken on Completed and similar end states.
            ProgressBarInicializar(5);

            UploadDeclaracion();
        }

        /// <summary>
        /// Buscar el control de webview
        /// Y en caso de no tenerlo informar al usuario que tiene que
        /// utilizar el .bat de preinstalación de modelos fiscales.
        /// </summary>
        /// <returns></returns>
        private bool ValidateWebView()
        {
            return FUNCTIONS._CanUseWebView(true);
        }

        /// <summary>
        /// Validar el servicio
        /// Estructura: '<ModeloFiscal>.json'
        /// </summary>
        /// <returns></returns>
        private bool ValidateStateService()
        {
            // Cleared first so only messages from this validation are judged below.
            _oModelo._Mensaje_Error = string.Empty;
            ModeloFiscal oModeloFiscal = (ModeloFiscal)_oModelo;
            bool lValidate = oModeloFiscal._ValidateService();

            if (lValidate)
            {
                // An inactive service with Tipo 2 closes the form with no message here.
                if (oModeloFiscal._StateService.Activo == 0 && oModeloFiscal._StateService.Tipo == 2)
                {
                    Close();
                    return false;
                }

                // With Tipo 1 the message is only a warning: it is shown and cleared, and
                // generation continues.
                if (!string.IsNullOrWhiteSpace(_oModelo._Mensaje_Error)
                    && oModeloFiscal._StateService.Tipo == 1)
                {
                    FUNCTIONS._MessageBox(_oModelo._Mensaje_Error, _oModelo._Titulo, MessageBoxButtons.OK,
                                          MessageBoxIcon.Warning);
                    _oModelo._Mensaje_Error = string.Empty;
                }
            }
            else
            {
                FUNCTIONS._MessageBox(_oModelo._Mensaje_Error, _oModelo._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // Always true at this point, since the failed validation already returned.
            return lValidate;
        }

        private void UploadDeclaracion()
        {
            // On failure no state notification re-enables the button, so this code hides the bar
            // and re-enables it; the error text is cleared after it is shown.
            if (!_oModelo._Execute())
            {
                if (ewprogressbar.Visible)
                {
                    ewprogressbar.Visible = false;
                }
                if (!string.IsNullOrWhiteSpace(_oModelo._Mensaje_Error))
                {
                    FUNCTIONS._MessageBox(_oModelo._Mensaje_Error, _oModelo._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    _oModelo._Mensaje_Error = string.Empty;
                }

                ewbuttonGenerar.Enabled = true;
            }
        }

        #endregion


        #region METODOS

        private void Bindings()
        {
        }

        /// <summary>
        /// Reuses an existing binding for the property by re-reading the source value; otherwise
        /// adds one with formatting enabled, so a second call never throws for a duplicate binding.
        /// </summary>
        private void Binding(Control toControlBinding,
                             string tcPropertyBinding, object toBusineess,
                             string tcPropertyBusiness)
        {
            if (toControlBinding.DataBindings[tcPropertyBinding] != null)
            {
                toControlBinding.DataBindings[tcPropertyBinding].ReadValue();
            }
            else
            {
                toControlBinding.DataBindings.Add(tcPropertyBinding, toBusineess,
                                                  tcPropertyBusiness, true);
            }
        }

        private void EstadoControles(bool tlEnabled)
        {
            // The single place that locks or unlocks the button and both user controls together.
            ewbuttonGenerar.Enabled = tlEnabled;
            userDeclaracion._ReadOnly = !tlEnabled;
            userPresentaciones._ReadOnly = !tlEnabled;
        }

        private void PerformStepProgressbar()
        {
            // Steps arrive only while the bar is visible, so notifications after completion hide
            // it do not move a bar that is out of view.
            if (ewprogressbar.Visible)
            {
                ewprogressbar.PerformStep();
            }
        }

        /// <summary>
        /// Si tiene que actualizarle el estado un control lo tiene que realizar el padre
        /// </summary>
        /// <param name="toComplianceState"></param>
        private void FormModelo__StateModelo(eComplianceStates toComplianceState)
        {
            // Stored before the switch so FormModelo_FormClosing always sees the latest state,
            // including ones that change nothing on screen.
            _oComplianceState = toComplianceState;

            switch (toComplianceState)
            {
                case eComplianceStates.Preparing:
                case eComplianceStates.Uploading:
                case eComplianceStates.Processing:
                case eComplianceStates.Receiving:
                    PerformStepProgressbar();
                    break;
                case eComplianceStates.WithouthState:
                    EstadoControles(true);
                    break;
                case eComplianceStates.Completed:
                case eComplianceStates.TimeOut:
                case eComplianceStates.DownloadedFiles:
                case eComplianceStates.ExpiratedSession:
                case eComplianceStates.TooManyRequests:
                    // Takes the last step so the bar visibly fills, then hides it and resets it to
                    // zero for the next run.
                    if (ewprogressbar.Visible)
                    {
                        ewprogressbar.PerformStep();
                        ewprogressbar.Visible = false;
                        ewprogressbar.Value = 0;
                    }

                    EstadoControles(true);

                    // The timeout message is shown only when the button is enabled after the call
                    // above.
                    if (toComplianceState == eComplianceStates.TimeOut
                                  && ewbuttonGenerar.Enabled)
                    {
                        FUNCTIONS._MessageBox("Se ha excedido el tiempo de consulta de datos para generar el modelo."
                                              , _oModelo._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
                case eComplianceStates.Generating:
                case eComplianceStates.DownloadingFiles:
                    EstadoControles(false);
                    break;
                case eComplianceStates.Deleted:
                    // Steps only for deletes started by ExisteDeclaracion; deletes from elsewhere,
                    // such as FormClosing, leave the flag false and are ignored.
                    if (_lWaitEventDelete)
                    {
                        _lWaitEventDelete = false;
                        PerformStepProgressbar();
                    }
                    break;
                case eComplianceStates.Refresh:
                    RefreshModelo();
                    break;
                case eComplianceStates.ErrorDelete:
                    EstadoControles(true);
                    break;
                case eComplianceStates.ErrorUpload:
                    // The error message is shown only while the button is enabled, before the
                    // controls are unlocked again.
                    if (ewbuttonGenerar.Enabled)
                    {
                        FUNCTIONS._MessageBox("Se ha producido un error al enviar la solicitud."
                                              , _oModelo._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    EstadoControles(true);
                    break;
                // These states are stored above but need no screen change.
                case eComplianceStates.Show:
                case eComplianceStates.DownloadedFile:
                case eComplianceStates.Deleting:
                    break;
            }
        }

        private void RefreshModelo()
        {
            // Reloads the declaration control when the model reports a Refresh state.
            userDeclaracion._Refresh();
        }

        private void FormModelo__HistoricoRefresh()
        {
            // Raised by the model through _HistoricoRefresh; it reloads the history list.
            userPresentaciones._Refresh();
        }

        #endregion

    }
}
