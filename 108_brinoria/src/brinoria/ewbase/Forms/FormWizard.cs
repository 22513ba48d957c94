/*
 * Runs a step-by-step wizard from the page descriptors in _ListaPaginas. Each page gets a step
 * indicator and a tab, and one clamped index marks the active page. _Load builds the steps and
 * tabs and opens the starting page. Next, Finish and Cancel each run an overridable hook on a new
 * BackgroundWorker and pump messages until it ends, then move the index, load the target page and
 * unlock the buttons. Page controls are created on their first visit and reused after that.
 * Subclasses override the virtual hooks, which all return success by default, and react to
 * _RevisarControles to change the buttons through _RevisarEstadoControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;

namespace brinoria.ewbase.Forms
{
    public class FormWizard : brinoria.formul.FormBase
    {
        /// <summary>
        /// Backing store for the active page index. _PaginaActiva and _ActivePage read it, and all
        /// writes in this class go through _nPaginaActiva so they are clamped.
        /// </summary>
        private int nPaginaActiva;
        /// <summary>
        /// Clamps every write to 0..Count-1. With 4 pages, writing 7 stores 3 and writing -2 stores
        /// 0. With an empty list the second test turns 0 into -1, so -1 is stored.
        /// </summary>
        private int _nPaginaActiva
        {
            get => nPaginaActiva;
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (_ListaPaginas != null && value > _ListaPaginas.Count - 1)
                {
                    value = _ListaPaginas.Count - 1;
                }
                nPaginaActiva = value;
            }
        }

        /// <summary>
        /// Jump target set by a step click or by _EstablecePagina, where -1 means no jump. Next and
        /// Finish use it and reset it to -1 only after a successful save. If the save fails, the
        /// target stays set for the next attempt.
        /// </summary>
        private int _nPaginaSalto = -1;
        /// <summary>
        /// Result of the last save or finish hook. The worker thread writes it and the UI thread
        /// reads it after the IsBusy loop ends.
        /// </summary>
        private bool lEjecucionOk;
        private bool _bPermitirNavegacionPasos = true;
        /// <summary>
        /// Pushes the new value to each page that already has a step control. Pages whose steps are
        /// built later by _Load take the value there.
        /// </summary>
        public bool _PermitirNavegacionPasos { get => _bPermitirNavegacionPasos; set
            {
                _bPermitirNavegacionPasos = value;
                foreach (brinoria.ewbase.Clases.PaginaPasoWizard loPag in _ListaPaginas)
                {
                    if (loPag._Paso != null) loPag._Paso._PermitirNavegacion = _bPermitirNavegacionPasos;
                }
            }
        }
        /// <summary>
        /// Also requires the active page's control to be a MultiPagesWizard showing its own inner
        /// index 0. A plain control on page 0 gives false here, though _BloquearControles also
        /// checks _PaginaActiva == 0.
        /// </summary>
        public bool _EsPrimerPaso
        {
            get => _PaginaActiva == 0 && _ListaPaginas.Count > 0 && _ActivePage._ControlPagina is UserControls.MultiPagesWizard && ((UserControls.MultiPagesWizard)_ActivePage._ControlPagina)._Index == 0;
        }
        /// <summary>
        /// Set by _Load when any page has _MostrarResumen. It makes Finish appear one page earlier
        /// and turns Finish into a move to the next page until the summary page is reached.
        /// </summary>
        private bool lMostrarResumen;
        public List<brinoria.ewbase.Clases.PaginaPasoWizard> _ListaPaginas = new List<ewbase.Clases.PaginaPasoWizard>();
        public bool _FinalizarSinSalir;
        public int _PaginaInicial;
        public objetos.ewbutton _Finalizar { get => ewBtFinalizar; }
        public objetos.ewbutton _Cancelar { get => ewBtCancelar; }
        public objetos.ewbutton _Salir { get => ewBtSalir; }
        public objetos.ewbutton _Siguiente { get => ewBtSiguiente; }
        public objetos.ewbutton _Anterior { get => ewBtAnterior; }
        private string _cTitulo = "Asistente";
        /// <summary>
        /// The label shows the title with the wizard prefix stripped by ObtenerTitulo, while the
        /// window caption keeps the raw value.
        /// </summary>
        public string _Titulo { get => _cTitulo; set { _cTitulo = ObtenerTitulo(value); ewLabelTitulo.Text = _cTitulo; this.Text = value; }  }
        /// <summary>
        /// Signature of _Cargar_Pagina. The control argument is null when a page that was already
        /// loaded is shown again.
        /// </summary>
        public delegate void Delegar_Cargar_Pagina(string tcNombrePagina, object toControl);
        public event Delegar_Cargar_Pagina _Cargar_Pagina;
        public int _PaginaActiva { get => nPaginaActiva; }
        const int CP_NOCLOSE_BUTTON = 0x200;

        /// <summary>
        /// Replaced with a new instance on each Next, Finish and Cancel, so handlers from earlier
        /// runs do not pile up on one worker.
        /// </summary>
        protected internal BackgroundWorker _BackgroundWorker = new BackgroundWorker();
        protected internal ProgressBar _ProgressBar = new ProgressBar();

        //To make the close button here disabled
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }

        [DefaultValue(false)]
        public override bool _ReadOnly
        {
            get
            {
                return base._ReadOnly;
            }
            set
            {
                base._ReadOnly = value;
                // The null check skips locking while the designer controls do not exist yet.
                // Passing a null page locks the buttons and the step list but no page control.
                if (ewBtFinalizar != null) _BloquearControles(true, null);
            }
        }

        public FormWizard()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            // ASIGNAMOS IMAGEN A CONTROLES BITMAP
            ewPictureTitulo.Image = brinoria.images.Properties.Resources.logo_verde_asistentes_32;
        }

        private void FormWizard_Load(object sender, EventArgs e)
        {
            _Load();
        }

        /// <summary>
        /// Removes the wizard prefix phrases and capitalises the rest. Longer phrases are replaced
        /// first so that removing the bare word does not leave "para la" behind. Example:
        /// "Asistente para la importación" → " importación" → "importación" → "Importación".
        /// Replace is case-sensitive, so a lower-case prefix is kept.
        /// </summary>
        private string ObtenerTitulo(string tcTitulo)
        {
            if (string.IsNullOrWhiteSpace(tcTitulo)) return "";
            string lcRetorno = tcTitulo.Replace("Asistente para la", "").Replace("Asistente para", "").Replace("Asistente de", "").Replace("Asistente", "").Trim();
            if (lcRetorno.Length == 0) return "";
            lcRetorno = lcRetorno.First().ToString().ToUpper() + String.Join("", lcRetorno.Skip(1));
            lcRetorno = lcRetorno.Trim();
            return lcRetorno;
        }

        /// <summary>
        /// Moves back one page, passing over pages marked NoDisponible or Saltar. Nothing is saved,
        /// and no worker is used on this path.
        /// </summary>
        private void ewBtAnterior_Click(object sender, EventArgs e)
        {
            bool llFinish = false;
            int lnPasos = 2;

            _RevisarControles(eOrigenRevisarControles.AnteriorInicio, _ActivePage);

            // The page being left goes back to Pendiente, so its step no longer shows as in
            // progress.
            _ActivePage._Paso._Estado = UserControls.PasoWizard.Estado.Pendiente;

            // _Before() decides whether the index moves. If it returns false the wizard stays on
            // the same page.
            if (_ActivePage._Before()) _nPaginaActiva--;

            // Steps back again while the landing page is unavailable or marked to skip.
            while (_ActivePage._Paso._Estado == UserControls.PasoWizard.Estado.NoDisponible || _ActivePage._Paso._Estado == UserControls.PasoWizard.Estado.Saltar)
            {
                if (_ActivePage._Before()) _nPaginaActiva--;
            }

            _ActivePage._Paso._Estado = UserControls.PasoWizard.Estado.Trabajando;

            // With a summary page, Finish must appear one page before the last.
            lnPasos = lMostrarResumen ? 3 : 2;

            // Example with 5 pages: without a summary lnPasos is 2 and Finish shows only at index
            // 4; with a summary lnPasos is 3 and Finish shows at index 3, the page before the
            // summary.
            llFinish = _nPaginaActiva > _ListaPaginas.Count - lnPasos;

            TratamientoBotonesSiguienteFinalizar(llFinish);

            CargarPaginaWizard(_ActivePage);
            _BloquearControles(false, _ActivePage);

            _RevisarControles(eOrigenRevisarControles.AnteriorFin, _ActivePage);
        }

        /// <summary>
        /// Saves the current page on a worker, then moves to the jump target or to the next
        /// available page, loads it and updates the buttons. A failed save leaves the wizard where
        /// it was.
        /// </summary>
        private void ewBtSiguiente_Click(object sender, EventArgs e)
        {
            bool llFinish = false;
            int lnPasos = 2;
            List<object> loArgumentos = new List<object>();

            _RevisarControles(eOrigenRevisarControles.SiguienteInicio, _ActivePage);

            // A fresh worker is created on the UI thread, so ProgressChanged is raised back on the
            // UI thread.
            _BackgroundWorker = new BackgroundWorker();
            _BackgroundWorker.DoWork += _BackgroundWorker_DoWork;
            _BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_BackgroundWorker_ProgressChanged);

            _BackgroundWorker.WorkerReportsProgress = true;

            ewProgressBar.Value = 0;

            // Locks navigation before the worker starts, so the message pumping below cannot
            // handle a second click.
            _BloquearControles(true, _ActivePage);

            // The argument order (page, then worker) must match what _BackgroundWorker_DoWork
            // reads back.
            loArgumentos.Add(_ActivePage);
            loArgumentos.Add(_BackgroundWorker);

            _BackgroundWorker.RunWorkerAsync(loArgumentos);

            // Pumping messages keeps the form painting and progress updates flowing while the
            // click still completes in order. RunWorkerCompleted is not used.
            while (_BackgroundWorker.IsBusy)
            {
                Application.DoEvents();
            }

            // On failure the wizard stays on the same page, and that page's state is not changed.
            if (!lEjecucionOk)
            {
                ewProgressBar.Visible = false;

                _BloquearControles(false, _ActivePage);

                _RevisarControles(eOrigenRevisarControles.SiguienteFinFail, _ActivePage);

                return;
            }


            // A jump marks the current page Terminado and sets the index directly. The setter
            // clamps it to a valid index.
            if (_nPaginaSalto > -1)
            {
                _ActivePage._Paso._Estado = UserControls.PasoWizard.Estado.Terminado;
                _nPaginaActiva = _nPaginaSalto;
                _nPaginaSalto = -1;
            }
            else
            {
                // The page is marked Terminado only when _Next() agrees to advance.
                if (_ActivePage._Next()) { _ActivePage._Paso._Estado = UserControls.PasoWizard.Estado.Terminado; _nPaginaActiva++; }
                // Pages marked NoDisponible, Saltar or Terminado are passed over on the way
                // forward. The loop ends when _Next() moves to a page whose state is none of
                // these, or when the last page is reached. If _Next() keeps returning false on
                // such a page before the last one, the loop never ends.
                while (_ActivePage._Paso._Estado == UserControls.PasoWizard.Estado.NoDisponible || _ActivePage._Paso._Estado == UserControls.PasoWizard.Estado.Saltar || _ActivePage._Paso._Estado == UserControls.PasoWizard.Estado.Terminado)
                {
                    if (_nPaginaActiva >= _ListaPaginas.Count - 1) break;
                    if (_ActivePage._Next()) _nPaginaActiva++;
                }
            }

            // If the target page cannot be built, go back one page and mark that page as in
            // progress again.
            if (!CargarPaginaWizard(_ActivePage))
            {
                if (_ActivePage._Before()) _nPaginaActiva--;
                _ActivePage._Paso._Estado = UserControls.PasoWizard.Estado.Trabajando;
            }

            lnPasos = lMostrarResumen ? 3 : 2;

            llFinish = _nPaginaActiva > _ListaPaginas.Count - lnPasos;

            TratamientoBotonesSiguienteFinalizar(llFinish);

            ewProgressBar.Visible = false;

            // In a plain one-step move, index-1 is the page that was locked before the save, so
            // its control is re-enabled as well.
            if (_nPaginaActiva > 0) _BloquearControles(false, _ListaPaginas[_nPaginaActiva - 1]);
            _BloquearControles(false, _ActivePage);

            _RevisarControles(eOrigenRevisarControles.SiguienteFinOk, _ActivePage);
        }

        /// <summary>
        /// Shows either Finish or Next and copies its style from a sibling button. When finishing
        /// it copies the green Next style. Otherwise it copies the grey Previous style, and Finish
        /// stays visible only if step navigation is allowed.
        /// </summary>
        private void TratamientoBotonesSiguienteFinalizar(bool llFinalizar)
        {
            if (llFinalizar)
            {
                ewBtSiguiente.Visible = false;
                ewBtFinalizar.Visible = true;
                ewBtFinalizar._PropiedadesDeEstilos._AnguloDegradado = ewBtSiguiente._PropiedadesDeEstilos._AnguloDegradado;
                ewBtFinalizar._PropiedadesDeEstilos._AplicarEstilos = ewBtSiguiente._PropiedadesDeEstilos._AplicarEstilos;
                ewBtFinalizar._PropiedadesDeEstilos._ColorBorde = ewBtSiguiente._PropiedadesDeEstilos._ColorBorde;
                ewBtFinalizar._PropiedadesDeEstilos._ColorDisabled = ewBtSiguiente._PropiedadesDeEstilos._ColorDisabled;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoClaro = ewBtSiguiente._PropiedadesDeEstilos._ColorFondoClaro;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = ewBtSiguiente._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = ewBtSiguiente._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoOscuro = ewBtSiguiente._PropiedadesDeEstilos._ColorFondoOscuro;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = ewBtSiguiente._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = ewBtSiguiente._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFuente = ewBtSiguiente._PropiedadesDeEstilos._ColorFuente;
                ewBtFinalizar._PropiedadesDeEstilos._ColorResalte = ewBtSiguiente._PropiedadesDeEstilos._ColorResalte;
                ewBtFinalizar._PropiedadesDeEstilos._ColorTransparenteImagen = ewBtSiguiente._PropiedadesDeEstilos._ColorTransparenteImagen;
                ewBtFinalizar._PropiedadesDeEstilos._ColorUnderlineEntering = ewBtSiguiente._PropiedadesDeEstilos._ColorUnderlineEntering;
                ewBtFinalizar._PropiedadesDeEstilos._ColorUnderlineSelected = ewBtSiguiente._PropiedadesDeEstilos._ColorUnderlineSelected;
                ewBtFinalizar._PropiedadesDeEstilos._DistanciaDegradado = ewBtSiguiente._PropiedadesDeEstilos._DistanciaDegradado;
                ewBtFinalizar._PropiedadesDeEstilos._EstiloDeBorde = ewBtSiguiente._PropiedadesDeEstilos._EstiloDeBorde;
                ewBtFinalizar._PropiedadesDeEstilos._EstiloDeBoton = ewBtSiguiente._PropiedadesDeEstilos._EstiloDeBoton;
                ewBtFinalizar._PropiedadesDeEstilos._RadioRedondeo = ewBtSiguiente._PropiedadesDeEstilos._RadioRedondeo;
            }
            else
            {
                ewBtSiguiente.Visible = true;
                ewBtFinalizar.Visible = _PermitirNavegacionPasos;
                ewBtFinalizar._PropiedadesDeEstilos._AnguloDegradado = ewBtAnterior._PropiedadesDeEstilos._AnguloDegradado;
                ewBtFinalizar._PropiedadesDeEstilos._AplicarEstilos = ewBtAnterior._PropiedadesDeEstilos._AplicarEstilos;
                ewBtFinalizar._PropiedadesDeEstilos._ColorBorde = ewBtAnterior._PropiedadesDeEstilos._ColorBorde;
                ewBtFinalizar._PropiedadesDeEstilos._ColorDisabled = ewBtAnterior._PropiedadesDeEstilos._ColorDisabled;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoClaro = ewBtAnterior._PropiedadesDeEstilos._ColorFondoClaro;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = ewBtAnterior._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = ewBtAnterior._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoOscuro = ewBtAnterior._PropiedadesDeEstilos._ColorFondoOscuro;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = ewBtAnterior._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = ewBtAnterior._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
                ewBtFinalizar._PropiedadesDeEstilos._ColorFuente = ewBtAnterior._PropiedadesDeEstilos._ColorFuente;
                ewBtFinalizar._PropiedadesDeEstilos._ColorResalte = ewBtAnterior._PropiedadesDeEstilos._ColorResalte;
                ewBtFinalizar._PropiedadesDeEstilos._ColorTransparenteImagen = ewBtAnterior._PropiedadesDeEstilos._ColorTransparenteImagen;
                ewBtFinalizar._PropiedadesDeEstilos._ColorUnderlineEntering = ewBtAnterior._PropiedadesDeEstilos._ColorUnderlineEntering;
                ewBtFinalizar._PropiedadesDeEstilos._ColorUnderlineSelected = ewBtAnterior._PropiedadesDeEstilos._ColorUnderlineSelected;
                ewBtFinalizar._PropiedadesDeEstilos._DistanciaDegradado = ewBtAnterior._PropiedadesDeEstilos._DistanciaDegradado;
                ewBtFinalizar._PropiedadesDeEstilos._EstiloDeBorde = ewBtAnterior._PropiedadesDeEstilos._EstiloDeBorde;
                ewBtFinalizar._PropiedadesDeEstilos._EstiloDeBoton = ewBtAnterior._PropiedadesDeEstilos._EstiloDeBoton;
                ewBtFinalizar._PropiedadesDeEstilos._RadioRedondeo = ewBtAnterior._PropiedadesDeEstilos._RadioRedondeo;
            }
        }

        /// <summary>
        /// Runs on the UI thread. The bar appears on the first report, and only when
        /// _UtilizarBarraProgreso is true. The value must be in the bar's range, 0–100 by default,
        /// or the assignment throws.
        /// </summary>
        protected internal virtual void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!ewProgressBar.Visible && _UtilizarBarraProgreso) ewProgressBar.Visible = true;

            ewProgressBar.Value = e.ProgressPercentage;

            Application.DoEvents();
        }

        /// <summary>
        /// Runs on a pool thread. Resetting the flag first means an exception in _SaveWizardPage
        /// leaves it false, and that exception is kept by the worker rather than thrown here.
        /// </summary>
        private void _BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // grab the object which is being passed to the RunWorkerAsync method
            List<object> loArgumentos = e.Argument as List<object>;
            brinoria.ewbase.Clases.PaginaPasoWizard loPag = (brinoria.ewbase.Clases.PaginaPasoWizard)loArgumentos[0];
            BackgroundWorker loWorker = (BackgroundWorker)loArgumentos[1];

            lEjecucionOk = false;
            lEjecucionOk = _SaveWizardPage(loPag, loWorker);
        }

        /// <summary>
        /// For Cancel the argument list holds only the worker, at index 0. The value returned by
        /// _CancelWizard is ignored.
        /// </summary>
        private void _BackgroundWorkerCancel_DoWork(object sender, DoWorkEventArgs e)
        {
            // grab the object which is being passed to the RunWorkerAsync method
            List<object> loArgumentos = e.Argument as List<object>;
            BackgroundWorker loWorker = (BackgroundWorker)loArgumentos[0];
            loWorker.WorkerSupportsCancellation = true;

            _CancelWizard(loWorker);
        }

        /// <summary>
        /// Same argument layout as the save path. _FinishWizard's result becomes lEjecucionOk.
        /// </summary>
        private void _BackgroundWorkerFinish_DoWork(object sender, DoWorkEventArgs e)
        {
            // grab the object which is being passed to the RunWorkerAsync method
            List<object> loArgumentos = e.Argument as List<object>;
            brinoria.ewbase.Clases.PaginaPasoWizard loPag = (brinoria.ewbase.Clases.PaginaPasoWizard)loArgumentos[0];
            BackgroundWorker loWorker = (BackgroundWorker)loArgumentos[1];

            loWorker.WorkerSupportsCancellation = true;

            lEjecucionOk = _FinishWizard(loPag, loWorker);
        }

        /// <summary>
        /// Asks for confirmation with No as the default button. After Yes the cancel hook runs and
        /// the form closes whatever the hook returned.
        /// </summary>
        private void ewBtCancelar_Click(object sender, EventArgs e)
        {
            if (_MessageBox(_MensajeCancelar, "Asistente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                List<object> loArgumentos = new List<object>();

                _BackgroundWorker = new BackgroundWorker();
                _BackgroundWorker.DoWork += _BackgroundWorkerCancel_DoWork;
                _BackgroundWorker.ProgressChanged += _BackgroundWorker_ProgressChanged;

                _BackgroundWorker.WorkerReportsProgress = true;
                _BackgroundWorker.WorkerSupportsCancellation = true;

                ewProgressBar.Value = 0;
                ewProgressBar.Visible = _UtilizarBarraProgreso;

                _BloquearControles(true, _ActivePage);

                loArgumentos.Add(_BackgroundWorker);

                _BackgroundWorker.RunWorkerAsync(loArgumentos);

                while (_BackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }

                ewProgressBar.Visible = false;

                _BloquearControles(false, _ActivePage);

                this.Close();
            }
        }

        private void ewBtFinalizar_Click(object sender, EventArgs e)
        {
            _LanzarFinalizar();
        }

        /// <summary>
        /// Shared by the Finish button and subclasses. If _BeforeFinalizar returns false it stops
        /// before anything is locked or run.
        /// </summary>
        protected void _LanzarFinalizar()
        {
            List<object> loArgumentos = new List<object>();

            if (!_BeforeFinalizar()) return;
            
            _RevisarControles(eOrigenRevisarControles.FinalizarInicio, _ActivePage);

            _BackgroundWorker = new BackgroundWorker();
            _BackgroundWorker.DoWork += _BackgroundWorkerFinish_DoWork;
            _BackgroundWorker.ProgressChanged += _BackgroundWorker_ProgressChanged;

            _BackgroundWorker.WorkerReportsProgress = true;
            _BackgroundWorker.WorkerSupportsCancellation = true;

            ewProgressBar.Value = 0;
            ewProgressBar.Visible = _UtilizarBarraProgreso;

            _BloquearControles(true, _ActivePage);

            loArgumentos.Add(_ActivePage);
            loArgumentos.Add(_BackgroundWorker);

            // Runs _FinishWizard on the worker while this method pumps messages until it ends.
            _BackgroundWorker.RunWorkerAsync(loArgumentos);

            while (_BackgroundWorker.IsBusy)
            {
                Application.DoEvents();
            }

            // A wizard with a summary page that is not yet on it treats Finish like Next: after a
            // successful finish it moves on (normally to the summary) instead of closing.
            if (lMostrarResumen && !_ActivePage._MostrarResumen)
            {

                if (!lEjecucionOk)
                {
                    ewProgressBar.Visible = false;
                    _BloquearControles(false, _ActivePage);

                    _RevisarControles(eOrigenRevisarControles.FinalizarFinFail, _ActivePage);

                    return;
                }

                _ActivePage._Paso._Estado = UserControls.PasoWizard.Estado.Terminado;

                if (_nPaginaSalto > -1)
                {
                    _nPaginaActiva = _nPaginaSalto;
                    _nPaginaSalto = -1;
                }
                else
                {
                    if (_ActivePage._Next()) _nPaginaActiva++;
                    // Only NoDisponible pages are passed over here, unlike Next, which also passes
                    // Saltar and Terminado pages.
                    while (_ActivePage._Paso._Estado == UserControls.PasoWizard.Estado.NoDisponible)
                    {
                        if (_ActivePage._Next()) _nPaginaActiva++;
                    }
                }



                if (!CargarPaginaWizard(_ActivePage))
                {
                    if (_ActivePage._Before()) _nPaginaActiva--;
                    _ActivePage._Paso._Estado = UserControls.PasoWizard.Estado.Trabajando;
                }

                ewProgressBar.Visible = false;

                _BloquearControles(false, _ActivePage);
                if (_nPaginaActiva > 0) _BloquearControles(false, _ListaPaginas[_nPaginaActiva - 1]);

                _RevisarControles(eOrigenRevisarControles.FinalizarFinOk, _ActivePage);

            }
            else
            {
                // Reached without a summary, or when already on the summary page. The form closes
                // only on success and only when _FinalizarSinSalir is false. On failure it stays
                // open and unlocked.
                ewProgressBar.Visible = false;

                _BloquearControles(false, _ActivePage);

                if (lEjecucionOk && !_FinalizarSinSalir) Close();

                _RevisarControles(eOrigenRevisarControles.FinalizarFinOk, _ActivePage);
            }

        }

        /// <summary>
        /// Overridable check run before Finish. Returning false cancels the finish with no side
        /// effects.
        /// </summary>
        protected virtual bool _BeforeFinalizar()
        {
            return true;
        }

        /// <summary>
        /// Shows a page and makes it active. It returns true when the page is on screen and false
        /// when it could not be built or a load hook refused it.
        /// </summary>
        private bool CargarPaginaWizard(brinoria.ewbase.Clases.PaginaPasoWizard toPaginaWizard)
        {
            string lcClasePagina = "";
            object loControlPagina = null;
            Type loClasePagina = null;

            if (toPaginaWizard == null) return false;

            // Reuse path. Tabs are added in the same order as _ListaPaginas, so the tab index
            // found by name is also the list index.
            if (toPaginaWizard._Cargada)
            {
                ewTabWizard.SelectTab(toPaginaWizard._NombrePagina);
                _nPaginaActiva = ewTabWizard.SelectedIndex;
                toPaginaWizard._Paso._Estado = UserControls.PasoWizard.Estado.Trabajando;

                ewLabelDescripcionPaso.Text = toPaginaWizard._DescripcionLargaPaso;
                ewLabelDescripcionTitulo.Visible = !string.IsNullOrEmpty(toPaginaWizard._DescripcionLargaPaso);

                ewPanelVideo.Visible = !string.IsNullOrEmpty(toPaginaWizard._Video);


                if (_Cargar_Pagina != null) _Cargar_Pagina(toPaginaWizard._NombrePagina, null);

                return true;
            }
            else
            {
                // A control set directly on the descriptor is used as it is. Otherwise the type
                // named in _ClasePagina is resolved and created through its parameterless
                // constructor.
                if (toPaginaWizard._ControlPagina is System.Windows.Forms.UserControl)
                {
                    loControlPagina = toPaginaWizard._ControlPagina;
                }
                else
                {
                    lcClasePagina = toPaginaWizard._ClasePagina;
                    if (string.IsNullOrWhiteSpace(lcClasePagina)) return false;

                    loClasePagina = FUNCTIONS._GetType(lcClasePagina, false);
                    if (loClasePagina == null) return false;

                    try
                    {
                        loControlPagina = Activator.CreateInstance(loClasePagina);
                    }
                    catch (Exception ex)
                    {
                        loControlPagina = null;
                        db.DB.Registrar_Error(ex);
                    }
                }

                if (loControlPagina == null) return false;

                // Dynamic because the control is only known as object, and Dock, BackColor and
                // Controls are reached at run time.
                dynamic loTemp = loControlPagina;

                // If _LoadWizardPage refuses, the page is not attached or marked as loaded, so the
                // next visit tries to build it again.
                if (_LoadWizardPage(toPaginaWizard._NombrePagina, loControlPagina))
                {

                    loTemp.Dock = DockStyle.Fill;
                    loTemp.BackColor = System.Drawing.Color.White;

                    foreach (Control loControl in loTemp.Controls)
                    {
                        FUNCTIONS._Cambiar_Font(loControl, "Segoe UI", true);
                    }

                    TabPage loTabPage = ewTabWizard.TabPages[toPaginaWizard._NombrePagina];
                    // Removes a control left on the tab from an earlier build, for example after
                    // _ReiniciarPagina.
                    if (loTabPage.Controls.Count > 0) loTabPage.Controls.Clear();

                    loTabPage.Controls.Add(loTemp);

                    ewTabWizard.SelectTab(toPaginaWizard._NombrePagina);
                    // Takes the index from the tab that was just selected, so the index and the
                    // tab stay in step.
                    _nPaginaActiva = ewTabWizard.SelectedIndex;
                    toPaginaWizard._ControlPagina = loControlPagina;
                    toPaginaWizard._Cargada = true;
                    toPaginaWizard._Paso._Estado = UserControls.PasoWizard.Estado.Trabajando;

                    ewLabelDescripcionPaso.Text = toPaginaWizard._DescripcionLargaPaso;
                    ewLabelDescripcionTitulo.Visible = !string.IsNullOrEmpty(toPaginaWizard._DescripcionLargaPaso);

                    ewPanelVideo.Visible = !string.IsNullOrEmpty(toPaginaWizard._Video);

                    // Returning false here still leaves the page attached and marked _Cargada, so
                    // a later visit takes the reuse path.
                    if (_LoadWizardPageAfter(toPaginaWizard._NombrePagina, loControlPagina) == false) return false;

                    if (_Cargar_Pagina != null) _Cargar_Pagina(toPaginaWizard._NombrePagina, loControlPagina);

                    return true;

                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Passes the active page's name and video key to the _ShowVideo hook.
        /// </summary>
        private void ewVerVideo_Click(object sender, EventArgs e)
        {
            _ShowVideo(_ListaPaginas[_PaginaActiva]._NombrePagina, _ListaPaginas[_PaginaActiva]._Video);
        }

        /// <summary>
        /// Hook for the "Más información" link. The base version does nothing.
        /// </summary>
        protected internal virtual bool _ShowVideo(string tcNombrePagina, string tcKeyLink)
        {
            return true;
        }

        /// <summary>
        /// When false, workers still run but the progress bar never appears.
        /// </summary>
        public bool _UtilizarBarraProgreso = true;
        public string _MensajeCancelar = "¿Desea cancelar el asistente?";

        /// <summary>
        /// Builds the step list and tabs from _ListaPaginas and opens the starting page. Pages must
        /// be added before the form loads.
        /// </summary>
        protected internal virtual bool _Load()
        {

            // An empty list builds nothing and returns false, leaving the form empty.
            if (_ListaPaginas.Count < 1) return false;

            TratamientoBotonesSiguienteFinalizar(false);

            ewBtAnterior._Tooltip = "Paso anterior";
            ewBtSiguiente._Tooltip = "Paso siguiente";
            ewBtFinalizar._Tooltip = "Finalizar asistente";
            ewBtCancelar._Tooltip = "Cancelar asistente";

            // Clears steps from any earlier call so they are not added twice.
            ewtlpPasos.RowStyles.Clear();
            ewtlpPasos.Controls.Clear();

            ewtlpPasos.RowCount = _ListaPaginas.Count;

            int lnPaginas = 0;
            // Cap on pages. It drops to 8 once any page reached has a long description, because
            // the description panel takes room from the step list. Example: 12 plain pages build
            // 10 steps, show the notice and trim the list to 10.
            int lnMaxPaginas = 10;
            int lnNumberPaginas = _ListaPaginas.Count;
            foreach (brinoria.ewbase.Clases.PaginaPasoWizard loPag in _ListaPaginas)
            {

                if (loPag._MostrarResumen) lMostrarResumen = true;

                UserControls.PasoWizard loPaso = new UserControls.PasoWizard();

                loPaso._PermitirNavegacion = _PermitirNavegacionPasos;
                loPaso._Descripcion = loPag._DescripcionPaso;
                if (!string.IsNullOrWhiteSpace(loPag._DescripcionLargaPaso))
                {
                    loPaso._DescripcionLarga = loPag._DescripcionLargaPaso;
                    ewPanelDescripcion.Visible = true;
                    lnMaxPaginas = 8;
                }

                // Checked after the description test and before building, so the page at index cap
                // gets no step and no tab.
                if (lnPaginas == lnMaxPaginas) break;

                loPaso._PasoClick += __PasoClick;
                // The step number equals the page's list index, so jumps can store it directly as
                // an index.
                loPaso._NumeroPagina = lnPaginas;
                loPaso._Estado = UserControls.PasoWizard.Estado.Pendiente;
                loPaso._PrimerPaso = lnPaginas == 0;
                loPaso.Visible = true;


                loPag._Paso = loPaso;

                ewtlpPasos.RowCount++;
                ewtlpPasos.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                ewtlpPasos.Controls.Add(loPaso, 0, lnPaginas);

                lnPaginas++;
                // The tab key is _NombrePagina, which SelectTab and TabPages[name] use later. Page
                // names therefore need to be unique.
                ewTabWizard.TabPages.Add(loPag._NombrePagina, loPag._DescripcionPaso);
            }

            if (lnNumberPaginas > lnMaxPaginas)
            {
                string lcNumberPages = lnMaxPaginas.ToString().Trim();
                _MessageBox("Se han encontrado más de " + lcNumberPages + " pasos definidos para el asistente, sólo se trataran los " + lcNumberPages + " primeros.", "Asistente", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                // Drops the pages past the cap so the list, steps and tabs have the same length.
                _ListaPaginas.RemoveRange(lnMaxPaginas, _ListaPaginas.Count - lnMaxPaginas);
            }

            // A nonzero starting page is reached by loading and saving each earlier page on the UI
            // thread with a null worker. Example: 2 → load 0, save 0, load 1, save 1, load 2.
            // After the first failed save no further page is loaded, and the failed page stays
            // marked as in progress.
            if (_PaginaInicial == 0)
            {
                _CargarPaginaInicial(_ListaPaginas[0]);
            }
            else
            {
                bool llContinuar = true;

                for (int lnIndice = 0; lnIndice <= _PaginaInicial; lnIndice++)
                {
                    if (llContinuar) _CargarPaginaInicial(_ListaPaginas[lnIndice]);

                    if (llContinuar && lnIndice < _PaginaInicial)
                    {
                        llContinuar = _SaveWizardPage(_ListaPaginas[lnIndice], null);
                        _ListaPaginas[lnIndice]._Paso._Estado = llContinuar ? UserControls.PasoWizard.Estado.Terminado : UserControls.PasoWizard.Estado.Trabajando;
                        _nPaginaActiva = lnIndice;
                    }

                }

            }

            return true;
        }

        /// <summary>
        /// Overridable single page load used by _Load, which shows the page and unlocks its
        /// controls.
        /// </summary>
        virtual protected void _CargarPaginaInicial(brinoria.ewbase.Clases.PaginaPasoWizard toPasoWizard)
        {
            CargarPaginaWizard(toPasoWizard);
            _BloquearControles(false, toPasoWizard);
        }

        /// <summary>
        /// The sender is a Label inside the step control, so Parent.Parent reaches the PasoWizard.
        /// The jump goes through Next, so the current page is saved first.
        /// </summary>
        private void __PasoClick(object sender, EventArgs e)
        {
            if (_PermitirNavegacionPasos && ((Label)sender).Parent.Parent is UserControls.PasoWizard)
            {
                UserControls.PasoWizard loPaso = (UserControls.PasoWizard)((Label)sender).Parent.Parent;
                _nPaginaSalto = loPaso._NumeroPagina;
                ewBtSiguiente_Click(sender, e);
            }
        }

        /// <summary>
        /// Finds the first page with that name. It needs the step controls from _Load and jumps
        /// through the Next path, saving the current page first.
        /// </summary>
        protected void _EstablecePagina(string lcNombrePag)
        {
            List<brinoria.ewbase.Clases.PaginaPasoWizard> loPagina = _ListaPaginas.Where(loPag => loPag._NombrePagina == lcNombrePag).ToList();
            if (loPagina.Count > 0 && loPagina.First()._Paso != null)
            {
                _nPaginaSalto = loPagina.First()._Paso._NumeroPagina;
                ewBtSiguiente_Click(this, new EventArgs());
            }

        }

        /// <summary>
        /// Clearing _Cargada and _ControlPagina forces a rebuild on the next visit. The rebuild
        /// works only if _ClasePagina names a type that can be created.
        /// </summary>
        protected internal void _ReiniciarPagina(string tcPagina)
        {
            if (string.IsNullOrWhiteSpace(tcPagina)) return;

            var loPagina = _ListaPaginas.Where(pag => pag._NombrePagina == tcPagina);

            if (loPagina != null && loPagina.Count() > 0)
            {
                brinoria.ewbase.Clases.PaginaPasoWizard loPag = loPagina.First();
                loPag._Cargada = false;
                loPag._ControlPagina = null;
            }
        }

        /// <summary>
        /// Locks or unlocks the footer buttons, the step list and a page's control. Previous is
        /// enabled only when unlocking, past the first step, with a page given whose
        /// _AnteriorEnabled is true. Cancel is always enabled.
        /// </summary>
        protected internal void _BloquearControles(bool tlBloquear, brinoria.ewbase.Clases.PaginaPasoWizard toPagina)
        {

            ewBtAnterior.Enabled = _EsPrimerPaso || _PaginaActiva == 0 || toPagina == null || !toPagina._AnteriorEnabled || tlBloquear ? false : true;
            ewBtSiguiente.Enabled = !tlBloquear;
            ewBtCancelar.Enabled = true;
            ewBtFinalizar.Enabled = toPagina != null && toPagina._FinalizarEnabled && !tlBloquear;
            ewtlpPasos.Enabled = !tlBloquear;

            foreach (Control loControl in ewtlpPasos.Controls)
            {
                loControl.Enabled = !tlBloquear;
            }

            // Dynamic access, because the page control is held only as object.
            if (toPagina != null && toPagina._ControlPagina != null) ((dynamic)toPagina._ControlPagina).Enabled = !tlBloquear;

            // Lets subclasses adjust the buttons after every lock or unlock.
            _RevisarControles(tlBloquear ? eOrigenRevisarControles.BloquearControlesBloqueado : eOrigenRevisarControles.BloquearControlesDesbloqueado, toPagina);
        }

        /// <summary>
        /// Hook called at each navigation stage with its origin. The base version does nothing.
        /// </summary>
        protected internal virtual void _RevisarControles(eOrigenRevisarControles teOrigen, brinoria.ewbase.Clases.PaginaPasoWizard toPagina)
        {
            
        }
        public enum eOrigenRevisarControles
        {
            AnteriorInicio,
            AnteriorFin,
            SiguienteInicio,
            SiguienteFinFail,
            SiguienteFinOk,
            FinalizarInicio,
            FinalizarFinFail,
            FinalizarFinOk,
            BloquearControlesBloqueado,
            BloquearControlesDesbloqueado,
            // Written from their callers in 082 (FormAsistentePortal._RevisarControles): the page
            // loading origins its wizard reacts to; this wizard raises none of them.
            Cargar_Pagina,
            Cargar_Pagina_Despues_Creada,
            Cargar_PaginaResultado_Ok,
            Cargar_Pagina_Wizard
        }
        public enum eControlesRevisar
        {
            BotonAnterior,
            BotonSiguiente,
            BotonFinalizar,
            BotonCancelar,
            BotonSalir
        }
        public enum eControlesRevisarPropiedades
        {
            Enabled,
            Visible,
            Text,
            _Tooltip,
            // Written from its callers in 074 (frmAsistenteImportacion): the buttons' accessible
            // name, set by reflection like the others.
            AccessibleName
        }

        /// <summary>
        /// Sets the property whose name matches the enum member by reflection, so member names must
        /// match the button's property names exactly. The value must fit that property's type, for
        /// example bool for Enabled or Visible.
        /// </summary>
        protected internal void _RevisarEstadoControl(eControlesRevisar teControl, eControlesRevisarPropiedades tePropiedad, object toValor)
        {
            switch (teControl)
            {
                case eControlesRevisar.BotonAnterior:
                    ewBtAnterior.GetType().InvokeMember(tePropiedad.ToString(), System.Reflection.BindingFlags.SetProperty, null, ewBtAnterior, new object[] { toValor });
                    break;
                case eControlesRevisar.BotonSiguiente:
                    ewBtSiguiente.GetType().InvokeMember(tePropiedad.ToString(), System.Reflection.BindingFlags.SetProperty, null, ewBtSiguiente, new object[] { toValor });
                    break;
                case eControlesRevisar.BotonFinalizar:
                    ewBtFinalizar.GetType().InvokeMember(tePropiedad.ToString(), System.Reflection.BindingFlags.SetProperty, null, ewBtFinalizar, new object[] { toValor });
                    break;
                case eControlesRevisar.BotonCancelar:
                    ewBtCancelar.GetType().InvokeMember(tePropiedad.ToString(), System.Reflection.BindingFlags.SetProperty, null, ewBtCancelar, new object[] { toValor });
                    break;
                case eControlesRevisar.BotonSalir:
                    ewBtSalir.GetType().InvokeMember(tePropiedad.ToString(), System.Reflection.BindingFlags.SetProperty, null, ewBtSalir, new object[] { toValor });
                    break;
                default:
                    break;
            }
        }

        protected internal virtual bool _LoadWizardPage(string tcNombrePagina, object toControl)
        {
            return true;
        }

        protected internal virtual bool _LoadWizardPageAfter(string tcNombrePagina, object toControl)
        {
            return true;
        }

        /// <summary>
        /// Indexes the list directly, so it throws when the list is empty or the index is -1.
        /// </summary>
        protected internal brinoria.ewbase.Clases.PaginaPasoWizard _ActivePage
        {
            get
            {
                return _ListaPaginas[_nPaginaActiva];
            }
        }

        /// <summary>
        /// Called on a worker thread from Next, and on the UI thread with a null worker from _Load.
        /// Overrides must handle both, including a null worker when reporting progress.
        /// </summary>
        protected internal virtual bool _SaveWizardPage(brinoria.ewbase.Clases.PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            return true;
        }

        /// <summary>
        /// Runs on the worker thread during Cancel. Its result does not stop the form from closing.
        /// </summary>
        protected internal virtual bool _CancelWizard(BackgroundWorker toWorker)
        {
            return true;
        }

        /// <summary>
        /// Runs on the worker thread. Its result decides whether the form closes or the wizard
        /// moves to the summary.
        /// </summary>
        protected internal virtual bool _FinishWizard(brinoria.ewbase.Clases.PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            return true;
        }

        /// <summary>
        /// Closes without running any hook. This button starts hidden.
        /// </summary>
        private void ewBtSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private IContainer components;
        private objetos.ewtablelayoutpanel ewtlpWizard;
        private objetos.ewpanel ewPanelTitulo;
        private objetos.ewpanel ewPanelPie;
        private objetos.ewpanel ewPanelCuerpo;
        private objetos.ewsplitcontainer ewSplitCuerpo;
        private objetos.ewpicturebox ewPictureTitulo;
        private objetos.ewbutton ewBtCancelar;
        private objetos.ewbutton ewBtAnterior;
        private objetos.ewbutton ewBtSiguiente;
        private objetos.ewtabcontrolNoBorder ewTabWizard;
        private objetos.ewtablelayoutpanel ewtlpPasos;
        private objetos.ewpanel ewLiniaSeparadora;
        private objetos.ewlabel ewLabelTitulo;
        public objetos.ewToolTip ewToolTip;
        public objetos.ewprogressbar ewProgressBar;
        private objetos.ewpanel ewPanelDescripcion;
        private objetos.ewlabel ewLabelDescripcionPaso;
        private objetos.ewlabel ewLabelDescripcionTitulo;
        private objetos.ewbutton ewBtFinalizar;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private objetos.ewpanel ewPanelVideo;
        private objetos.ewlabel ewVerVideo;
        private objetos.ewpanel ewpanel3;
        private objetos.ewpanel ewpanel2;
        private objetos.ewbutton ewBtSalir;

        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-row layout: a 64-pixel title bar, a body split into the step list and the
        /// page tabs, and a 60-pixel footer. Salir sits at the same position as Cancelar and starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtlpWizard = new objetos.ewtablelayoutpanel();
            this.ewPanelTitulo = new objetos.ewpanel();
            this.ewPictureTitulo = new objetos.ewpicturebox();
            this.ewLabelTitulo = new objetos.ewlabel();
            this.ewPanelPie = new objetos.ewpanel();
            this.ewBtFinalizar = new objetos.ewbutton();
            this.ewProgressBar = new objetos.ewprogressbar();
            this.ewBtAnterior = new objetos.ewbutton();
            this.ewBtSiguiente = new objetos.ewbutton();
            this.ewBtCancelar = new objetos.ewbutton();
            this.ewBtSalir = new objetos.ewbutton();
            this.ewPanelCuerpo = new objetos.ewpanel();
            this.ewSplitCuerpo = new objetos.ewsplitcontainer();
            this.ewPanelDescripcion = new objetos.ewpanel();
            this.ewtablelayoutpanel1 = new objetos.ewtablelayoutpanel();
            this.ewPanelVideo = new objetos.ewpanel();
            this.ewVerVideo = new objetos.ewlabel();
            this.ewpanel3 = new objetos.ewpanel();
            this.ewLabelDescripcionPaso = new objetos.ewlabel();
            this.ewpanel2 = new objetos.ewpanel();
            this.ewLabelDescripcionTitulo = new objetos.ewlabel();
            this.ewtlpPasos = new objetos.ewtablelayoutpanel();
            this.ewLiniaSeparadora = new objetos.ewpanel();
            this.ewTabWizard = new objetos.ewtabcontrolNoBorder();
            this.ewToolTip = new objetos.ewToolTip();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtlpWizard.SuspendLayout();
            this.ewPanelTitulo.SuspendLayout();
            ((ISupportInitialize)(this.ewPictureTitulo)).BeginInit();
            this.ewPanelPie.SuspendLayout();
            this.ewPanelCuerpo.SuspendLayout();
            ((ISupportInitialize)(this.ewSplitCuerpo)).BeginInit();
            this.ewSplitCuerpo.Panel1.SuspendLayout();
            this.ewSplitCuerpo.Panel2.SuspendLayout();
            this.ewSplitCuerpo.SuspendLayout();
            this.ewPanelDescripcion.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelVideo.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtlpWizard
            // 
            this.ewtlpWizard.AutoSize = true;
            this.ewtlpWizard.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewtlpWizard.ColumnCount = 1;
            this.ewtlpWizard.ColumnStyles.Add(new ColumnStyle());
            this.ewtlpWizard.Controls.Add(this.ewPanelTitulo, 0, 0);
            this.ewtlpWizard.Controls.Add(this.ewPanelPie, 0, 2);
            this.ewtlpWizard.Controls.Add(this.ewPanelCuerpo, 0, 1);
            this.ewtlpWizard.Dock = DockStyle.Fill;
            this.ewtlpWizard.Font = new Font("Segoe UI", 9.5F);
            this.ewtlpWizard.Location = new Point(0, 0);
            this.ewtlpWizard.Name = "ewtlpWizard";
            this.ewtlpWizard.RowCount = 3;
            this.ewtlpWizard.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
            this.ewtlpWizard.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ewtlpWizard.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.ewtlpWizard.Size = new Size(1008, 730);
            this.ewtlpWizard.TabIndex = 1;
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewPanelTitulo.BackColor = Color.Black;
            this.ewPanelTitulo.Controls.Add(this.ewPictureTitulo);
            this.ewPanelTitulo.Controls.Add(this.ewLabelTitulo);
            this.ewPanelTitulo.Dock = DockStyle.Fill;
            this.ewPanelTitulo.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelTitulo.Location = new Point(0, 0);
            this.ewPanelTitulo.Margin = new Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new Size(1008, 64);
            this.ewPanelTitulo.TabIndex = 0;
            // 
            // ewPictureTitulo
            // 
            this.ewPictureTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ewPictureTitulo.Font = new Font("Arial", 9.5F);
            this.ewPictureTitulo.Location = new Point(931, 17);
            this.ewPictureTitulo.Name = "ewPictureTitulo";
            this.ewPictureTitulo.Size = new Size(57, 32);
            this.ewPictureTitulo.TabIndex = 0;
            this.ewPictureTitulo.TabStop = false;
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLabelTitulo._PropiedadesDeEstilos._ColorFuente = Color.White;
            this.ewLabelTitulo.BackColor = Color.Black;
            this.ewLabelTitulo.Dock = DockStyle.Left;
            this.ewLabelTitulo.Font = new Font("Sage UI", 20.25F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.ewLabelTitulo.ForeColor = Color.White;
            this.ewLabelTitulo.Location = new Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Padding = new Padding(14, 0, 0, 4);
            this.ewLabelTitulo.Size = new Size(918, 64);
            this.ewLabelTitulo.TabIndex = 1;
            this.ewLabelTitulo.Text = "Asistente";
            this.ewLabelTitulo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ewPanelPie
            // 
            this.ewPanelPie.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelPie.BackColor = Color.FromArgb(244, 245, 248);
            this.ewPanelPie.Controls.Add(this.ewBtFinalizar);
            this.ewPanelPie.Controls.Add(this.ewProgressBar);
            this.ewPanelPie.Controls.Add(this.ewBtAnterior);
            this.ewPanelPie.Controls.Add(this.ewBtSiguiente);
            this.ewPanelPie.Controls.Add(this.ewBtCancelar);
            this.ewPanelPie.Controls.Add(this.ewBtSalir);
            this.ewPanelPie.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelPie.Location = new Point(0, 670);
            this.ewPanelPie.Margin = new Padding(0);
            this.ewPanelPie.Name = "ewPanelPie";
            this.ewPanelPie.Size = new Size(1008, 60);
            this.ewPanelPie.TabIndex = 1;
            // 
            // ewBtFinalizar
            // 
            this.ewBtFinalizar._Localizacion = LocalizacionOpcion.Bottom;
            this.ewBtFinalizar._PropiedadesDeEstilos._ColorFondoClaro = Color.FromArgb(65, 169, 64);
            this.ewBtFinalizar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.FromArgb(65, 190, 64);
            this.ewBtFinalizar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.FromArgb(65, 190, 64);
            this.ewBtFinalizar._PropiedadesDeEstilos._ColorFondoOscuro = Color.FromArgb(65, 169, 64);
            this.ewBtFinalizar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.FromArgb(65, 190, 64);
            this.ewBtFinalizar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.FromArgb(65, 190, 64);
            this.ewBtFinalizar._PropiedadesDeEstilos._ColorFuente = Color.White;
            this.ewBtFinalizar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewBtFinalizar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewBtFinalizar._Tooltip = "";
            this.ewBtFinalizar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ewBtFinalizar.BackColor = Color.White;
            this.ewBtFinalizar.FlatStyle = FlatStyle.Flat;
            this.ewBtFinalizar.Font = new Font("Segoe UI", 9.5F);
            this.ewBtFinalizar.Location = new Point(745, 15);
            this.ewBtFinalizar.Name = "ewBtFinalizar";
            this.ewBtFinalizar.Size = new Size(120, 32);
            this.ewBtFinalizar.TabIndex = 1;
            this.ewBtFinalizar.Text = "&Finalizar";
            this.ewBtFinalizar.UseVisualStyleBackColor = false;
            this.ewBtFinalizar.Click += new EventHandler(this.ewBtFinalizar_Click);
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Font = new Font("Segoe UI", 9.5F);
            this.ewProgressBar.Location = new Point(15, 23);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new Size(209, 20);
            this.ewProgressBar.Step = 1;
            this.ewProgressBar.TabIndex = 3;
            this.ewProgressBar.Visible = false;
            // 
            // ewBtAnterior
            // 
            this.ewBtAnterior._Localizacion = LocalizacionOpcion.Bottom;
            this.ewBtAnterior._PropiedadesDeEstilos._ColorFondoClaro = Color.LightGray;
            this.ewBtAnterior._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.Gainsboro;
            this.ewBtAnterior._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.Gainsboro;
            this.ewBtAnterior._PropiedadesDeEstilos._ColorFondoOscuro = Color.LightGray;
            this.ewBtAnterior._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.Gainsboro;
            this.ewBtAnterior._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.Gainsboro;
            this.ewBtAnterior._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewBtAnterior._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewBtAnterior._Tooltip = "";
            this.ewBtAnterior.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ewBtAnterior.BackColor = Color.White;
            this.ewBtAnterior.FlatStyle = FlatStyle.Flat;
            this.ewBtAnterior.Font = new Font("Segoe UI", 9.5F);
            this.ewBtAnterior.Location = new Point(248, 15);
            this.ewBtAnterior.Name = "ewBtAnterior";
            this.ewBtAnterior.Size = new Size(120, 32);
            this.ewBtAnterior.TabIndex = 3;
            this.ewBtAnterior.Text = "&Anterior";
            this.ewBtAnterior.UseVisualStyleBackColor = false;
            this.ewBtAnterior.Click += new EventHandler(this.ewBtAnterior_Click);
            // 
            // ewBtSiguiente
            // 
            this.ewBtSiguiente._Localizacion = LocalizacionOpcion.Bottom;
            this.ewBtSiguiente._PropiedadesDeEstilos._ColorFondoClaro = Color.FromArgb(65, 169, 64);
            this.ewBtSiguiente._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.FromArgb(65, 190, 64);
            this.ewBtSiguiente._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.FromArgb(65, 190, 64);
            this.ewBtSiguiente._PropiedadesDeEstilos._ColorFondoOscuro = Color.FromArgb(65, 169, 64);
            this.ewBtSiguiente._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.FromArgb(65, 190, 64);
            this.ewBtSiguiente._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.FromArgb(65, 190, 64);
            this.ewBtSiguiente._PropiedadesDeEstilos._ColorFuente = Color.White;
            this.ewBtSiguiente._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewBtSiguiente._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewBtSiguiente._Tooltip = "";
            this.ewBtSiguiente.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ewBtSiguiente.BackColor = Color.White;
            this.ewBtSiguiente.FlatStyle = FlatStyle.Flat;
            this.ewBtSiguiente.Font = new Font("Segoe UI", 9.5F);
            this.ewBtSiguiente.Location = new Point(378, 15);
            this.ewBtSiguiente.Name = "ewBtSiguiente";
            this.ewBtSiguiente.Size = new Size(120, 32);
            this.ewBtSiguiente.TabIndex = 0;
            this.ewBtSiguiente.Text = "&Siguiente";
            this.ewBtSiguiente.UseVisualStyleBackColor = false;
            this.ewBtSiguiente.Click += new EventHandler(this.ewBtSiguiente_Click);
            // 
            // ewBtCancelar
            // 
            this.ewBtCancelar._Localizacion = LocalizacionOpcion.Bottom;
            this.ewBtCancelar._PropiedadesDeEstilos._ColorFondoClaro = Color.LightGray;
            this.ewBtCancelar._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.Gainsboro;
            this.ewBtCancelar._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.Gainsboro;
            this.ewBtCancelar._PropiedadesDeEstilos._ColorFondoOscuro = Color.LightGray;
            this.ewBtCancelar._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.Gainsboro;
            this.ewBtCancelar._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.Gainsboro;
            this.ewBtCancelar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewBtCancelar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewBtCancelar._Tooltip = "";
            this.ewBtCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ewBtCancelar.BackColor = Color.White;
            this.ewBtCancelar.FlatStyle = FlatStyle.Flat;
            this.ewBtCancelar.Font = new Font("Segoe UI", 9.5F);
            this.ewBtCancelar.Location = new Point(875, 15);
            this.ewBtCancelar.Name = "ewBtCancelar";
            this.ewBtCancelar.Size = new Size(120, 32);
            this.ewBtCancelar.TabIndex = 2;
            this.ewBtCancelar.Text = "&Cancelar";
            this.ewBtCancelar.UseVisualStyleBackColor = false;
            this.ewBtCancelar.Click += new EventHandler(this.ewBtCancelar_Click);
            // 
            // ewBtSalir
            // 
            this.ewBtSalir._Localizacion = LocalizacionOpcion.Bottom;
            this.ewBtSalir._PropiedadesDeEstilos._ColorFondoClaro = Color.LightGray;
            this.ewBtSalir._PropiedadesDeEstilos._ColorFondoClaroMouseDown = Color.Gainsboro;
            this.ewBtSalir._PropiedadesDeEstilos._ColorFondoClaroMouseMove = Color.Gainsboro;
            this.ewBtSalir._PropiedadesDeEstilos._ColorFondoOscuro = Color.LightGray;
            this.ewBtSalir._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = Color.Gainsboro;
            this.ewBtSalir._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = Color.Gainsboro;
            this.ewBtSalir._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewBtSalir._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewBtSalir._Tooltip = "";
            this.ewBtSalir.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ewBtSalir.BackColor = Color.White;
            this.ewBtSalir.FlatStyle = FlatStyle.Flat;
            this.ewBtSalir.Font = new Font("Segoe UI", 9.5F);
            this.ewBtSalir.Location = new Point(875, 15);
            this.ewBtSalir.Name = "ewBtSalir";
            this.ewBtSalir.Size = new Size(120, 32);
            this.ewBtSalir.TabIndex = 4;
            this.ewBtSalir.Text = "&Salir";
            this.ewBtSalir.UseVisualStyleBackColor = false;
            this.ewBtSalir.Visible = false;
            this.ewBtSalir.Click += new EventHandler(this.ewBtSalir_Click);
            // 
            // ewPanelCuerpo
            // 
            this.ewPanelCuerpo.AutoSize = true;
            this.ewPanelCuerpo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewPanelCuerpo.BackColor = Color.White;
            this.ewPanelCuerpo.Controls.Add(this.ewSplitCuerpo);
            this.ewPanelCuerpo.Dock = DockStyle.Fill;
            this.ewPanelCuerpo.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelCuerpo.Location = new Point(0, 64);
            this.ewPanelCuerpo.Margin = new Padding(0);
            this.ewPanelCuerpo.Name = "ewPanelCuerpo";
            this.ewPanelCuerpo.Size = new Size(1008, 606);
            this.ewPanelCuerpo.TabIndex = 2;
            // 
            // ewSplitCuerpo
            // 
            this.ewSplitCuerpo.Dock = DockStyle.Fill;
            this.ewSplitCuerpo.FixedPanel = FixedPanel.Panel1;
            this.ewSplitCuerpo.IsSplitterFixed = true;
            this.ewSplitCuerpo.Location = new Point(0, 0);
            this.ewSplitCuerpo.Margin = new Padding(0);
            this.ewSplitCuerpo.Name = "ewSplitCuerpo";
            this.ewSplitCuerpo.Panel1.Controls.Add(this.ewPanelDescripcion);
            this.ewSplitCuerpo.Panel1.Controls.Add(this.ewtlpPasos);
            this.ewSplitCuerpo.Panel1.Padding = new Padding(0, 10, 0, 0);
            this.ewSplitCuerpo.Panel2.Controls.Add(this.ewLiniaSeparadora);
            this.ewSplitCuerpo.Panel2.Controls.Add(this.ewTabWizard);
            this.ewSplitCuerpo.Size = new Size(1008, 606);
            this.ewSplitCuerpo.SplitterDistance = 244;
            this.ewSplitCuerpo.SplitterWidth = 1;
            this.ewSplitCuerpo.TabIndex = 0;
            // 
            // ewPanelDescripcion
            // 
            this.ewPanelDescripcion.Controls.Add(this.ewtablelayoutpanel1);
            this.ewPanelDescripcion.Dock = DockStyle.Bottom;
            this.ewPanelDescripcion.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelDescripcion.Location = new Point(0, 496);
            this.ewPanelDescripcion.Name = "ewPanelDescripcion";
            this.ewPanelDescripcion.Size = new Size(244, 110);
            this.ewPanelDescripcion.TabIndex = 2;
            this.ewPanelDescripcion.Visible = false;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle());
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelVideo, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 0);
            this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new Size(244, 110);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewPanelVideo
            // 
            this.ewPanelVideo.Controls.Add(this.ewVerVideo);
            this.ewPanelVideo.Dock = DockStyle.Fill;
            this.ewPanelVideo.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelVideo.Location = new Point(0, 90);
            this.ewPanelVideo.Margin = new Padding(0);
            this.ewPanelVideo.Name = "ewPanelVideo";
            this.ewPanelVideo.Size = new Size(244, 20);
            this.ewPanelVideo.TabIndex = 3;
            // 
            // ewVerVideo
            // 
            this.ewVerVideo._Localizacion = LocalizacionOpcion.Bottom;
            this.ewVerVideo._PropiedadesDeEstilos._ColorFuente = SystemColors.HotTrack;
            this.ewVerVideo.AutoSize = true;
            this.ewVerVideo.Cursor = Cursors.Hand;
            this.ewVerVideo.Font = new Font("Segoe UI", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.ewVerVideo.ForeColor = SystemColors.HotTrack;
            this.ewVerVideo.Location = new Point(2, 4);
            this.ewVerVideo.Name = "ewVerVideo";
            this.ewVerVideo.Padding = new Padding(5, 0, 0, 0);
            this.ewVerVideo.Size = new Size(98, 13);
            this.ewVerVideo.TabIndex = 2;
            this.ewVerVideo.Text = "Más información";
            this.ewVerVideo.Click += new EventHandler(this.ewVerVideo_Click);
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewLabelDescripcionPaso);
            this.ewpanel3.Dock = DockStyle.Fill;
            this.ewpanel3.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new Point(0, 20);
            this.ewpanel3.Margin = new Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new Size(244, 70);
            this.ewpanel3.TabIndex = 4;
            // 
            // ewLabelDescripcionPaso
            // 
            this.ewLabelDescripcionPaso._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLabelDescripcionPaso.Dock = DockStyle.Fill;
            this.ewLabelDescripcionPaso.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDescripcionPaso.Location = new Point(0, 0);
            this.ewLabelDescripcionPaso.Name = "ewLabelDescripcionPaso";
            this.ewLabelDescripcionPaso.Padding = new Padding(5, 5, 5, 0);
            this.ewLabelDescripcionPaso.Size = new Size(244, 70);
            this.ewLabelDescripcionPaso.TabIndex = 0;
            this.ewLabelDescripcionPaso.Text = "Descripción larga del paso\r\n\r\n\r\n";
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.ewLabelDescripcionTitulo);
            this.ewpanel2.Dock = DockStyle.Fill;
            this.ewpanel2.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new Point(0, 0);
            this.ewpanel2.Margin = new Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new Size(244, 20);
            this.ewpanel2.TabIndex = 4;
            // 
            // ewLabelDescripcionTitulo
            // 
            this.ewLabelDescripcionTitulo._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLabelDescripcionTitulo.AutoSize = true;
            this.ewLabelDescripcionTitulo.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDescripcionTitulo.Location = new Point(2, 4);
            this.ewLabelDescripcionTitulo.Name = "ewLabelDescripcionTitulo";
            this.ewLabelDescripcionTitulo.Padding = new Padding(5, 0, 0, 0);
            this.ewLabelDescripcionTitulo.Size = new Size(75, 13);
            this.ewLabelDescripcionTitulo.TabIndex = 1;
            this.ewLabelDescripcionTitulo.Text = "Descripción:";
            // 
            // ewtlpPasos
            // 
            this.ewtlpPasos.AutoSize = true;
            this.ewtlpPasos.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewtlpPasos.ColumnCount = 1;
            this.ewtlpPasos.ColumnStyles.Add(new ColumnStyle());
            this.ewtlpPasos.Font = new Font("Segoe UI", 9.5F);
            this.ewtlpPasos.Location = new Point(0, 10);
            this.ewtlpPasos.Margin = new Padding(0);
            this.ewtlpPasos.Name = "ewtlpPasos";
            this.ewtlpPasos.Padding = new Padding(0, 5, 0, 0);
            this.ewtlpPasos.RowCount = 1;
            this.ewtlpPasos.RowStyles.Add(new RowStyle(SizeType.Absolute, 594F));
            this.ewtlpPasos.Size = new Size(0, 599);
            this.ewtlpPasos.TabIndex = 0;
            // 
            // ewLiniaSeparadora
            // 
            this.ewLiniaSeparadora.BackColor = Color.FromArgb(244, 245, 248);
            this.ewLiniaSeparadora.Dock = DockStyle.Left;
            this.ewLiniaSeparadora.Font = new Font("Segoe UI", 9.5F);
            this.ewLiniaSeparadora.Location = new Point(0, 0);
            this.ewLiniaSeparadora.Margin = new Padding(0);
            this.ewLiniaSeparadora.Name = "ewLiniaSeparadora";
            this.ewLiniaSeparadora.Size = new Size(2, 606);
            this.ewLiniaSeparadora.TabIndex = 1;
            // 
            // ewTabWizard
            // 
            this.ewTabWizard._NavegacionTeclasEspeciales = false;
            this.ewTabWizard._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewTabWizard._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewTabWizard.Dock = DockStyle.Fill;
            this.ewTabWizard.Font = new Font("Segoe UI", 9.5F);
            this.ewTabWizard.Location = new Point(0, 0);
            this.ewTabWizard.Margin = new Padding(0);
            this.ewTabWizard.Multiline = true;
            this.ewTabWizard.Name = "ewTabWizard";
            this.ewTabWizard.Padding = new Point(0, 0);
            this.ewTabWizard.SelectedIndex = 0;
            this.ewTabWizard.Size = new Size(763, 606);
            this.ewTabWizard.TabIndex = 0;
            // 
            // FormWizard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 730);
            this.Controls.Add(this.ewtlpWizard);
            this.MinimumSize = new Size(1024, 768);
            this.Name = "FormWizard";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.FormWizard_Load);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtlpWizard.ResumeLayout(false);
            this.ewtlpWizard.PerformLayout();
            this.ewPanelTitulo.ResumeLayout(false);
            ((ISupportInitialize)(this.ewPictureTitulo)).EndInit();
            this.ewPanelPie.ResumeLayout(false);
            this.ewPanelCuerpo.ResumeLayout(false);
            this.ewSplitCuerpo.Panel1.ResumeLayout(false);
            this.ewSplitCuerpo.Panel1.PerformLayout();
            this.ewSplitCuerpo.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.ewSplitCuerpo)).EndInit();
            this.ewSplitCuerpo.ResumeLayout(false);
            this.ewPanelDescripcion.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelVideo.ResumeLayout(false);
            this.ewPanelVideo.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    
}
