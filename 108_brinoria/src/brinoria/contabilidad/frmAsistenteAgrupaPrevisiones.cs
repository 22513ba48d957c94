using brinoria.contabilidad.UserControls;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class frmAsistenteAgrupaPrevisiones : FormWizard
    {
        #region Atributos

        /// <summary>
        /// Shared state for the whole wizard. The welcome page gets this instance directly, later
        /// pages receive it after loading, and each validated page may replace it with the object
        /// that page returns.
        /// </summary>
        private DatosAgrupaPrevisiones _oDatosAgrupa = new DatosAgrupaPrevisiones();
        /// <summary>
        /// Last page passed to save or finish. The progress handler reads it, so it must be set
        /// before the worker reports progress.
        /// </summary>
        private PaginaPasoWizard _oPagina = null;
        private BackgroundWorker _oWorker = null;
        private brinoria.objetos.ewbutton _ewBtSiguiente;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Métodos
        public frmAsistenteAgrupaPrevisiones()
        {
            InitializeComponent();
            ConfigurarFormulario();
        }

        private void ConfigurarFormulario()
        {
            CenterToScreen();
            this._Titulo = "Asistente para creación de agrupaciones de previsiones de cobro";
            //(Esta variable es utilizada por el MDIPrincipal para saber que formulario es el que está en el menú de seguridad)
            this._Pantalla = "AGR_AUTO";
            this.MaximizeBox = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;

            // Only the welcome control gets the data object before the pages are added. Other
            // pages receive it in _LoadWizardPageAfter when they are shown.
            AsistenteAgrupaPrevisionesBienvenida ctrlBienvenida = new AsistenteAgrupaPrevisionesBienvenida();
            ctrlBienvenida._DatosAgrupa = _oDatosAgrupa;
            this.AddPagina("pgBienvenida", "Bienvenida", false, ctrlBienvenida);
            #region AddPagina
            // Order of these calls is the step order. Page names must match the literals tested in
            // _LoadWizardPage, _RevisarControles and _BeforeFinalizar.
            this.AddPagina("pgCondiciones", "Condiciones", false, new AsistenteAgrupaPrevisionesCondiciones());
            this.AddPagina("pgConfiguracion", "Configuración agrupacion", false, new AsistenteAgrupaPrevisionesConfiguracion());
            // The process page enables Finalizar because its "Empezar" button is the Finalizar
            // button relabelled, and pressing it runs the grouping.
            this.AddPagina("pgProceso", "Proceso", true, new AsistenteAgrupaPrevisionesProceso());
            this.AddPagina("pgFinalizar", "Finalizar", true, new AsistenteAgrupaPrevisionesFinalizar(), true);
            #endregion

            // Steps cannot be jumped from the step list, so every page passes through its save
            // validation in order.
            this._PermitirNavegacionPasos = false;
        }

        /// <summary>
        /// When true, closing the wizard stores the new group code in _AgrupaNueva instead of
        /// showing the group.
        /// </summary>
        protected bool _lFormAgrupaManual = false;
        public bool _FormAgrupaManual
        {
            get
            {
                return _lFormAgrupaManual;
            }
            set
            {
                _lFormAgrupaManual = value;
            }
        }

        /// <summary>
        /// Empty until the wizard closes on the final page with _FormAgrupaManual set.
        /// </summary>
        protected string _cAgrupaNueva = "";
        public string _AgrupaNueva
        {
            get
            {
                return _cAgrupaNueva;
            }
            set
            {
                _cAgrupaNueva = value;
            }
        }
        #endregion

        #region Métodos de control del Wizard
        /// <summary>
        /// Añade una página al objeto Wizard
        /// </summary>
        /// <param name="tcNombrePagina"></param>
        /// <param name="tcDescripcion"></param>
        /// <param name="tlFinalizarEnabled"></param>
        private void AddPagina(string tcNombrePagina, string tcDescripcion, bool tlFinalizarEnabled, object toControl, bool tlMostrarResumen = false)
        {
            PaginaPasoWizard oPagina = new PaginaPasoWizard();
            oPagina._NombrePagina = tcNombrePagina;
            oPagina._DescripcionPaso = tcDescripcion;
            oPagina._FinalizarEnabled = tlFinalizarEnabled;
            oPagina._MostrarResumen = tlMostrarResumen;
            oPagina._ControlPagina = toControl;
            this._ListaPaginas.Add(oPagina);
        }

        private void _EstableceDatos(object toControl)
        {
            if (toControl is IDatosAgrupaPrevisiones)
            {
                ((IDatosAgrupaPrevisiones)toControl)._DatosAgrupa = _oDatosAgrupa;
            }
        }

        #region Pagina Proceso
        /// <summary>
        /// Cargar página del asistente de Proceso de agrupacion
        /// </summary>
        /// <param name="toControl"></param>
        /// <returns></returns>
        private bool LoadPaginaProceso(object toControl)
        {
            // Captures the Next button the first time the process page loads. BotonFinalizar
            // copies its style later, and only if this has been set.
            if (this._ewBtSiguiente == null)
                this._ewBtSiguiente = this._Siguiente;
            return true;
        }
        /// <summary>
        /// Actualizar el botón Finalizar del Wizard
        /// </summary>
        private void BotonFinalizar()
        {
            // Nothing to copy until the process page has loaded once.
            if (this._ewBtSiguiente == null)
                return;
            // Copies every style property from Next to Finalizar, so the relabelled "Empezar"
            // button looks like the Next button it replaces.
            objetos.ewbutton ewButtonFin = this._Finalizar;
            ewButtonFin._PropiedadesDeEstilos._AnguloDegradado = this._ewBtSiguiente._PropiedadesDeEstilos._AnguloDegradado;
            ewButtonFin._PropiedadesDeEstilos._AplicarEstilos = this._ewBtSiguiente._PropiedadesDeEstilos._AplicarEstilos;
            ewButtonFin._PropiedadesDeEstilos._ColorBorde = this._ewBtSiguiente._PropiedadesDeEstilos._ColorBorde;
            ewButtonFin._PropiedadesDeEstilos._ColorDisabled = this._ewBtSiguiente._PropiedadesDeEstilos._ColorDisabled;
            ewButtonFin._PropiedadesDeEstilos._ColorFondoClaro = this._ewBtSiguiente._PropiedadesDeEstilos._ColorFondoClaro;
            ewButtonFin._PropiedadesDeEstilos._ColorFondoClaroMouseDown = this._ewBtSiguiente._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
            ewButtonFin._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this._ewBtSiguiente._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            ewButtonFin._PropiedadesDeEstilos._ColorFondoOscuro = this._ewBtSiguiente._PropiedadesDeEstilos._ColorFondoOscuro;
            ewButtonFin._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = this._ewBtSiguiente._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
            ewButtonFin._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this._ewBtSiguiente._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            ewButtonFin._PropiedadesDeEstilos._ColorFuente = this._ewBtSiguiente._PropiedadesDeEstilos._ColorFuente;
            ewButtonFin._PropiedadesDeEstilos._ColorResalte = this._ewBtSiguiente._PropiedadesDeEstilos._ColorResalte;
            ewButtonFin._PropiedadesDeEstilos._ColorTransparenteImagen = this._ewBtSiguiente._PropiedadesDeEstilos._ColorTransparenteImagen;
            ewButtonFin._PropiedadesDeEstilos._ColorUnderlineEntering = this._ewBtSiguiente._PropiedadesDeEstilos._ColorUnderlineEntering;
            ewButtonFin._PropiedadesDeEstilos._ColorUnderlineSelected = this._ewBtSiguiente._PropiedadesDeEstilos._ColorUnderlineSelected;
            ewButtonFin._PropiedadesDeEstilos._DistanciaDegradado = this._ewBtSiguiente._PropiedadesDeEstilos._DistanciaDegradado;
            ewButtonFin._PropiedadesDeEstilos._EstiloDeBorde = this._ewBtSiguiente._PropiedadesDeEstilos._EstiloDeBorde;
            ewButtonFin._PropiedadesDeEstilos._EstiloDeBoton = this._ewBtSiguiente._PropiedadesDeEstilos._EstiloDeBoton;
            ewButtonFin._PropiedadesDeEstilos._RadioRedondeo = this._ewBtSiguiente._PropiedadesDeEstilos._RadioRedondeo;
        }
        #endregion

        /// <summary>
        /// Carga la página indicada con sus controles, ejecutado antes de pasar a la página
        /// </summary>
        /// <param name="tcNombrePagina">Página a cargar</param>
        /// <param name="toControl">Control incluido en la página</param>
        /// <returns>Indica si ha habido algún problema. True--> todo correcto; False --> error</returns>
        protected internal override bool _LoadWizardPage(string tcNombrePagina, object toControl)
        {
            bool lRetorno = true;
            if (tcNombrePagina == "pgProceso")
                lRetorno = this.LoadPaginaProceso(toControl);
            return lRetorno;
        }

        /// <summary>
        /// Carga la página indicada con sus controles, ejecutado despues de pasar a la página
        /// </summary>
        /// <param name="tcNombrePagina">Página a cargar</param>
        /// <param name="toControl">Control incluido en la página</param>
        /// <returns>Indica si ha habido algún problema. True--> todo correcto; False --> error</returns>
        protected internal override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl)
        {
            bool lRetorno = true;
            // Hands the current shared data to any page implementing the interface, so a page
            // shown again sees values saved by earlier pages.
            _EstableceDatos(toControl);
            return lRetorno;
        }

        /// <summary>
        /// Esta función sirve para poder manejar mejor los controles desde el asistente.
        /// Por ejemplo, cambiar el texto del boton finalizar.
        /// </summary>
        /// <param name="teOrigen">eOrigenRevisarControles</param>
        /// <param name="toPagina">Página activa del wizard</param>
        /// <remarks>
        /// Elementos del enumerador eOrigenRevisarControles:
        /// SiguienteFinError,
        /// SiguienteFinOk,
        /// AnteriorFinError,
        /// AnteriorFinOk,
        /// FinalizarFinError,
        /// FinalizarFinOk,
        /// cargarPaginaAntes,
        /// cargarPaginaDespues,
        /// Inicio,
        /// Cancelar
        /// </remarks>
        protected internal override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            // Finalizar is reset to hidden, disabled and labelled "Finalizar" on every call. Each
            // state below must turn it back on explicitly.
            this._RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Finalizar");
            this._RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Visible, false);
            this._RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Enabled, false);

            if (toPagina._NombrePagina == "pgFinalizar")
            {
                // On the last page the user can only confirm: going back and cancelling are
                // disabled once the process has finished successfully.
                if (teOrigen == eOrigenRevisarControles.SiguienteFinOk ||
                    teOrigen == eOrigenRevisarControles.FinalizarFinOk)
                {
                    this._RevisarEstadoControl(eControlesRevisar.BotonAnterior, eControlesRevisarPropiedades.Enabled, false);
                    this._RevisarEstadoControl(eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Enabled, false);

                    this._RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Visible, true);
                    this._RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Enabled, true);
                }
            }
            else if (toPagina._NombrePagina == "pgProceso" &&
            teOrigen == eOrigenRevisarControles.SiguienteFinOk)
            {
                this._RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.Visible, false);
                this._RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Visible, true);
                this._RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Empezar");
                this._RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Enabled, true);
                this._RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades._Tooltip, "Empezar proceso");
                BotonFinalizar();
            }
        }

        /// <summary>
        /// Guarda los cambios realizados en la página indicada
        /// </summary>
        /// <param name="toPagina">Página a activar</param>
        /// <param name="toWorker">Proceso en segundo plano del asistente</param>
        /// <returns>Indica si el resultado ha sido correcto (True) o no (False)</returns>
        protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            // Despite its name, true means the page is valid and the wizard may move on. Pages
            // that do not implement the interface always pass.
            bool lError = true;
            _oPagina = toPagina;
            _oWorker = toWorker;

            if (toPagina._ControlPagina is IDatosAgrupaPrevisiones)
            {
                IDatosAgrupaPrevisiones ctFiPresupuestos = (IDatosAgrupaPrevisiones)toPagina._ControlPagina;
                // The page's data replaces the shared object only when validation succeeds. A
                // failed page leaves earlier data untouched.
                if (ctFiPresupuestos._ValidaSiguiente())
                    _oDatosAgrupa = ctFiPresupuestos._DatosAgrupa;
                else
                {
                    // The dialog title comes from the current shared data, not from the page that
                    // failed.
                    this._MessageBox(ctFiPresupuestos._ErrorMessage, _oDatosAgrupa._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    lError = false;
                }
            }

            return lError;
        }

        /// <summary>
        /// Método que ejecuta el asistente cuando se finaliza. En caso de que lRetorno == true ejecuta el 
        /// método <code>_SaveWizardPage()</code>con la página activa.
        /// </summary>
        /// <returns>Indica si el proceso ha ido bien (True) o no (False)</returns>
        /// <remarks>
        /// Esta función no es la que garantiza la navegación, para ello existe el método <code>_SaveWizardPage()</code>
        /// </remarks>
        protected internal override bool _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            // The grouping runs only when finishing from the process page. Finishing from any
            // other page does nothing here but still returns true.
            if (toPagina != null &&
                toPagina._ControlPagina is AsistenteAgrupaPrevisionesProceso)
            {
                // The worker has to be attached before _CrearAgrupaciones runs, because the
                // progress reports come from it.
                _oDatosAgrupa._BackgroundWorker = toWorker;
                _oPagina = toPagina;
                _oDatosAgrupa._CrearAgrupaciones();
            }

            return true;
        }

        /// <summary>
        /// Metodo ejecutado en el asistente previamente a finalizar
        /// Permite la navegación y edición de la agrupacion
        /// </summary>
        /// <returns></returns>
        protected override bool _BeforeFinalizar()
        {
            if (_ActivePage._NombrePagina == "pgFinalizar")
            {
                // Either opens the created group for viewing or just returns its code to the
                // caller, depending on how the wizard was opened.
                if (!_FormAgrupaManual)
                    _oDatosAgrupa._VisualizarAgrupacion();
                else
                    _AgrupaNueva = _oDatosAgrupa._ObtenerAgrupacionNueva();
            }
            return true;
        }

        /// <summary>
        /// /Evento propio de los asistentes Wizard.Establece el progreso de la página activa y el texto de la misma
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal override void _BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Depends on _oPagina having been set in _SaveWizardPage or _FinishWizard. If it is
            // still null this throws.
            if (_oPagina._ControlPagina is AsistenteAgrupaPrevisionesProceso)
            {
                AsistenteAgrupaPrevisionesProceso asistenteAgrupa = ((AsistenteAgrupaPrevisionesProceso)_oPagina._ControlPagina);
                // The step text is read from the shared data at report time, not taken from the
                // event arguments.
                asistenteAgrupa._TextProgreso = _oDatosAgrupa._TextStep;
                asistenteAgrupa._BarraProgreso = e.ProgressPercentage;
            }
            // The wizard's own progress bar stays hidden, because progress is shown inside the
            // process page instead.
            ewProgressBar.Visible = false;
        }

        #endregion

        #region Diseñador

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "frmAsistenteTiposIvas";
        }

        #endregion
    }
}
