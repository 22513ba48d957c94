/*
 * Runs a step-by-step wizard whose pages are registered in _ListaPaginas, turned into a step list
 * and hidden tabs by _Load when the form loads, and created by type name in CargarPaginaWizard the
 * first time each is shown. Siguiente runs the page's save or finish hook on a BackgroundWorker
 * while the UI thread keeps pumping messages, then moves to the next visible page or closes with
 * OK. Anterior and Cancelar go back or abort through their own hooks. The shared index
 * nPaginaActiva must match the selected tab index, which holds because tabs are added in list
 * order. Side links open configurable URLs, and a marketing panel shows an image or a web page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using CallaBex.S50.WizardBase.Clases;
using CallaBex.S50.WizardBase.Properties;
using CallaBex.S50.WizardBase.UserControls;

namespace CallaBex.S50.WizardBase.Forms
{
	public partial class FormWizard : Form
	{
		#region Variables del formulario

		/// <summary>
		/// Ordered page definitions; the list index is also the tab index and the step-row index
		/// built by _Load.
		/// </summary>
		public List<PaginaPasoWizard> _ListaPaginas = new List<PaginaPasoWizard>();

		/// <summary>
		/// Replaced by a new worker on every Siguiente or Cancelar click, so handlers attached to
		/// an earlier instance do not carry over.
		/// </summary>
		protected internal System.ComponentModel.BackgroundWorker _BackgroundWorker = new System.ComponentModel.BackgroundWorker();
		protected internal ProgressBar _ProgressBar = new ProgressBar();

		/// <summary>
		/// Written by the worker thread in _BackgroundWorker_DoWork and read on the UI thread only
		/// after IsBusy turns false.
		/// </summary>
		private bool lEjecucionOk = false;

		private int nPaginaActiva = 0;
		/// <summary>
		/// Clamps to the valid range: with 5 pages, -1 becomes 0 and 7 becomes 4. With an empty
		/// list, 0 is still above Count - 1 = -1, so the index ends up -1.
		/// </summary>
		public int _nPaginaActiva
		{
			get { return nPaginaActiva; }
			set
			{
				if (value < 0)
					value = 0;

				if (_ListaPaginas != null && value > _ListaPaginas.Count - 1)
					value = _ListaPaginas.Count - 1;

				nPaginaActiva = value;
			}
		}

		private string _cTitulo = "";
		/// <summary>
		/// Also writes the big header label, so the stored and shown title stay in step.
		/// </summary>
		public string _Titulo
		{
			get { return _cTitulo; }
			set
			{
				this._cTitulo = value;
				ewLabelTitulo.Text = value;
			}
		}

		private string _cCaption = "Asistente";
		/// <summary>
		/// Sets the window caption, and is reused as the caption of every message box the wizard
		/// shows.
		/// </summary>
		public string _Caption
		{
			get { return _cCaption; }
			set
			{
				this._cCaption = value;
				this.Text = value;
			}
		}

		private string _cClosingMessage = "¿ Deseas cancelar el asistente ?";
		/// <summary>
		/// Question shown by ewBtCancelar_Click; answering No leaves the wizard running.
		/// </summary>
		public string _ClosingMessage
		{
			get { return _cClosingMessage; }
			set { _cClosingMessage = value; }
		}

		/// <summary>
		/// Read-only view of the same index as _nPaginaActiva.
		/// </summary>
		public int _PaginaActiva { get { return nPaginaActiva; } }

        /// <summary>
        /// _Load also turns this panel on when any page has a long description, whatever was set
        /// here.
        /// </summary>
        public bool _VerDescripcionLarga { set { ewPanelDescripcion.Visible = value; } }
        
        public bool _VerTelefonoLlamar { set { ewPanelTelLlamar.Visible = value; } }
		public bool _VerTelefonoAyuda { set { ewPanelTelefonoAyuda.Visible = value; } }

        private string _cLlamarUrl = "";
		/// <summary>
		/// Target of the call-me label; while empty, hovering keeps the default cursor and clicking
		/// does nothing.
		/// </summary>
		public string _LlamarUrl
		{
			get { return _cLlamarUrl; }
			set { _cLlamarUrl = value; }
		}

        private string _cLlamarTexto = "";
		/// <summary>
		/// Replaces the whole label text; _LlamarProcesoTexto later prepends to this stored value.
		/// </summary>
		public string _LlamarTexto
		{
			get { return _cLlamarTexto; }
			set
			{
				_cLlamarTexto = value;
				this.lblLlamar.Text = _cLlamarTexto;
			}
		}

        private string _cLlamarIcono = "";
        public string _LlamarIcono
        {
            get { return _cLlamarIcono; }
            set
            {
                this._cLlamarIcono = value;
				// The icon is fetched only when a location is given and both connectivity checks
				// pass; the catch covers exceptions raised when starting the load and puts back
				// the bundled phone image.
				if ( !string.IsNullOrWhiteSpace( _cLlamarIcono ) && Functions._InternetOk( "https://www.google.com" ) && Functions._InternetOk2( "https://www.google.com" ) )
					try
					{
						this.pictureBox1.LoadAsync( _cLlamarIcono );
					}
					catch
					{ this.pictureBox1.Image = Resources.Phone_32x32white; }
            }
        }

        /// <summary>
        /// Write-only and ignores null or empty; only the button changes, so the next navigation
        /// that applies the base text replaces it.
        /// </summary>
        public string _TextoBotonSiguiente
        {
            set
            {
                if ( !string.IsNullOrEmpty(value) )
                {
                    ewBtSiguiente.Text = value;
                }
            }
        }
        
        private string _cTextoBaseBotonAnterior = "&Anterior";
        /// <summary>
        /// Setting this also relabels the button at once.
        /// </summary>
        public string _TextoBaseBotonAnterior
        {
            get { return _cTextoBaseBotonAnterior; }
            set
            {
                _cTextoBaseBotonAnterior = value;
                ewBtAnterior.Text = value;
            }
        }

        private string _cTextoBaseBotonCancelar = "&Cancelar";
        public string _TextoBaseBotonCancelar
        {
            get { return _cTextoBaseBotonCancelar; }
            set
            {
                _cTextoBaseBotonCancelar = value;
                ewBtCancelar.Text = value;
            }
        }

        private string _cTextoBaseBotonSiguiente = "&Siguiente";
        public string _TextoBaseBotonSiguiente
        {
            get { return _cTextoBaseBotonSiguiente; }
            set
            {
                _cTextoBaseBotonSiguiente = value;
                ewBtSiguiente.Text = value;
            }
        }

        private string _cTextoBaseBotonFinalizar = "&Finalizar";
        /// <summary>
        /// Only stored here; Siguiente and Anterior apply it when the active page is the last or
        /// next-to-last.
        /// </summary>
        public string _TextoBaseBotonFinalizar
        {
            get { return _cTextoBaseBotonFinalizar; }
            set { _cTextoBaseBotonFinalizar = value; }
        }

        public bool _VerGuia { set { ewPanelGuia.Visible = value; } }

        public bool _VerRequisitos { set { ewPanelRequisitos.Visible = value; } }

        /// <summary>
        /// Ignores null or empty, keeping the designer text.
        /// </summary>
        public string _TextoBotonRequisitos
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    lblRequisitos.Text = value;
                }
            }
        }

        private string _cUrlMarketing = "";
        /// <summary>
        /// The setter does not store the value directly: ShowMarketing saves it only when something
        /// is actually shown, so the getter can keep an older or empty value.
        /// </summary>
        public string _UrlMarketing
        {
            get { return _cUrlMarketing; }
            set { ShowMarketing(value); }
        }

        private string _cUrlGuia = "";
        public string _UrlGuia
        {
            get { return _cUrlGuia; }
            set { _cUrlGuia = value; }
        }

        private string _cUrlRequisitos = "";
        public string _UrlRequisitos
        {
            get { return _cUrlRequisitos; }
            set { _cUrlRequisitos = value; }
        }

        /// <summary>
        /// Loads the logo synchronously from the given location; any failure hides it again.
        /// </summary>
        public string _WebAlliance
        {
            set
            {
                pictureLogo.Visible = true;
                try
                {
                    pictureLogo.Load(value);
                }
                catch
                { pictureLogo.Visible = false; }
            }
        }

        public Bitmap _PictureTituloSuperiorAsistente
        {
            set
            {
                ewPictureTitulo.Visible = true;
                ewPictureTitulo.Image = value;
            }
        }

        /// <summary>
        /// Matching is case-insensitive, and an unknown name is ignored. PerformClick runs the same
        /// handler as a real click, including confirmation dialogs.
        /// </summary>
        public void _ClickBotones(string lcBoton)
        {
            switch (lcBoton.ToLower())
            {
                case "anterior":
                    ewBtAnterior.PerformClick();
                    break;
                case "siguiente":
                    ewBtSiguiente.PerformClick();
                    break;
                case "cancelar":
                    ewBtCancelar.PerformClick();
                    break;
            }
        }

        public bool _BotonCancelarFocused
        {
            get
            {
                return (ewBtCancelar.Focused);
            }
        }
        public bool _BotonSiguienteFocused
        {
            get
            {
                return (ewBtSiguiente.Focused);
            }
        }
        public bool _BotonAnteriorFocused
        {
            get
            {
                return (ewBtAnterior.Focused);
            }
        }

        #region Una constante para el permiso con el ud.
        /// <summary>
        /// Or-ed into the window class style so the title-bar close button is disabled; closing
        /// goes through Cancelar or the code paths that call Close.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 512;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }
        #endregion

        private const Int32 WM_CLOSE = 0x0010; 
 

        /// <summary>
        /// While WM_CLOSE is processed, validation is switched off so a focused control failing
        /// validation cannot block closing; the previous mode is restored right after.
        /// </summary>
        protected override void WndProc( ref Message m )
		{
			if ( m.Msg == WM_CLOSE )
			{
				var previousAutoValidate = AutoValidate;
                AutoValidate = AutoValidate.Disable;
				base.WndProc( ref m );
				AutoValidate = previousAutoValidate;
				return;
			}
			else
			{
				base.WndProc( ref m );
			}
		}
		#endregion

		#region Constructores

		public FormWizard()
		{
			InitializeComponent();
			ConstructorPrivado();
		}

		/// <summary>
		/// Overrides the designer look: the Siguiente button gets a filled accent colour with white
		/// text, the other two a flat grey, all without borders. Anterior starts disabled because
		/// the first page has nothing before it.
		/// </summary>
		private void ConstructorPrivado()
		{
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.MaximizeBox = false;
            
            ewPictureTitulo.Image = Resources.sage_50;
			ewBtAnterior.Enabled = false;

			ewBtSiguiente.FlatStyle = FlatStyle.Flat;
            ewBtSiguiente.BackColor = Color.FromArgb( 65, 169, 64 );
            ewBtSiguiente.ForeColor = Color.FromArgb(255, 255, 255);
			ewBtSiguiente.FlatAppearance.BorderSize = 0;


			ewBtCancelar.FlatStyle = FlatStyle.Flat;
			ewBtCancelar.BackColor = Color.FromArgb( 224, 224, 224 );
			ewBtCancelar.FlatAppearance.BorderSize = 0;

			ewBtAnterior.FlatStyle = FlatStyle.Flat;
            ewBtAnterior.BackColor = Color.FromArgb( 224, 224, 224 );
			ewBtAnterior.FlatAppearance.BorderSize = 0;
		}

		#endregion

		#region Funciones del sistema en ejecución

		private void FormWizard_Load(object sender, EventArgs e)
		{
			_Load();
		}

		/// <summary>
		/// If _PageBefore refuses, the user stays on the current page, which is reloaded with the
		/// right Siguiente caption. Otherwise the page's own _Before decides whether to step back
		/// to the previous visible page, and the new page is marked as being worked on.
		/// </summary>
		private void ewBtAnterior_Click(object sender, EventArgs e)
		{
			if (!_PageBefore())
			{
				// Example with 5 pages: on index 3 or 4 the button reads Finalizar, since the next
				// step is the last.
				if ( _nPaginaActiva > _ListaPaginas.Count - 2 )
				{
					ewBtSiguiente.Text = _TextoBaseBotonFinalizar;
				}
				else
				{
					ewBtSiguiente.Text = _TextoBaseBotonSiguiente;
				}

				CargarPaginaWizard(_ActivePage);
				return;
			}

			_ActivePage._Paso._Estado = PasoWizard.Estado.Pendiente;

			if (_ActivePage._Before())
				ObtenerPaginaAnterior();

			_ActivePage._Paso._Estado = PasoWizard.Estado.Trabajando;

			if (_nPaginaActiva > _ListaPaginas.Count - 2)
				ewBtSiguiente.Text = _TextoBaseBotonFinalizar;
			else
				ewBtSiguiente.Text = _TextoBaseBotonSiguiente;


			// Disabled only here; Siguiente's finally block can re-enable it.
			if (_nPaginaActiva == 0) 
                ewBtAnterior.Enabled = false;

			CargarPaginaWizard(_ActivePage);
			OnShow(_ActivePage);

		}

		/// <summary>
		/// Order matters: lFinWizard is captured before any hook can move the index, OnNext may
		/// veto, then the worker saves or finishes the page, and only on success does the index
		/// advance.
		/// </summary>
		private void ewBtSiguiente_Click(object sender, EventArgs e)
		{
			bool lFinWizard = ( _nPaginaActiva == _ListaPaginas.Count - 1 );

			if (!OnNext(_ActivePage))
				return;

			_RevisarControles(eOrigenRevisarControles.SiguienteInicio, _ActivePage);

			_BackgroundWorker = new System.ComponentModel.BackgroundWorker();
			_BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._BackgroundWorker_DoWork);
			_BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this._BackgroundWorker_ProgressChanged);
			_BackgroundWorker.WorkerReportsProgress = true;

			ewProgressBar.Value = 0;
			ewProgressBar.Visible = false;

			try
			{
                _BloquearControlesDesdeBaseForm(true, _ActivePage);

				// DoWork reads these by position: [0] finish flag, [1] page, [2] worker.
				List<object> toArguments = new List<object>();
				lEjecucionOk = false;
				toArguments.Add( lFinWizard );
				toArguments.Add( _ActivePage );
				toArguments.Add( _BackgroundWorker );

				_BackgroundWorker.RunWorkerAsync( toArguments );

				// Busy-waits while pumping messages so the form repaints and ProgressChanged runs
				// on the UI thread; the click handler does not return until the worker ends.
				while (_BackgroundWorker.IsBusy)
					Application.DoEvents();
				
				ewProgressBar.Visible = false;

				// A failed save keeps the user on the same page; the finally block unlocks the
				// buttons.
				if ( !lEjecucionOk )
				{
					_RevisarControles(eOrigenRevisarControles.SiguienteFinFail, _ActivePage);
                    return;
				}

				// Closing here still runs the finally block, hence its IsDisposed check.
				if ( lFinWizard || _Finish )
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
					return;
				}

				//Cambiar si estamos en la ultima pagina por Finalizar
				if ( _nPaginaActiva >= _ListaPaginas.Count - 2 )
				{
					ewBtSiguiente.Text = _TextoBaseBotonFinalizar;
					ewBtSiguiente.Enabled = true;
				}
				else
					ewBtSiguiente.Text = _TextoBaseBotonSiguiente;
                

                // The page's error flag decides how its step is drawn once left.
                if ( _ActivePage._ExisteError )
					_ActivePage._Paso._Estado = PasoWizard.Estado.Error;
				else
    				_ActivePage._Paso._Estado = PasoWizard.Estado.Terminado;

                // The page decides whether to advance; if _Next returns false the same page is
                // loaded again.
                if ( _ActivePage._Next() )
    				ObtenerPaginaSiguiente();

				// If the new page cannot be created or its hooks refuse it, the wizard falls back
				// to the previous visible page and marks it active.
				if ( !CargarPaginaWizard(_ActivePage) )
				{
					if ( _ActivePage._Before() )
    					ObtenerPaginaAnterior();
                    _ActivePage._Paso._Estado = PasoWizard.Estado.Trabajando;
				}
				else if (!string.IsNullOrWhiteSpace( _ActivePage._TextoBotonSiguiente ) )
                    ewBtSiguiente.Text = _ActivePage._TextoBotonSiguiente;

				OnShow( _ActivePage );
				_RevisarControles(eOrigenRevisarControles.SiguienteFinOk, _ActivePage);
			}
			finally
			{
				// Skipped once Close has disposed the form. The two re-enables below undo cases
				// the locking leaves off: the final page, and a failed save on the first page.
				if (!IsDisposed) _BloquearControlesDesdeBaseForm(false, _ActivePage);
				if (lFinWizard)
				    ewBtSiguiente.Enabled = true;

				if (_nPaginaActiva == 0 && !lEjecucionOk)
                    ewBtAnterior.Enabled = true;
			}
		}

		/// <summary>
		/// Returning false cancels the Siguiente click before any worker runs or controls are
		/// locked.
		/// </summary>
		protected internal virtual Boolean OnNext(PaginaPasoWizard toPagina)
		{
			return true;
		}

		/// <summary>
		/// Runs after navigation, once the target page is loaded.
		/// </summary>
		protected internal virtual void OnShow(PaginaPasoWizard toPagina)
		{
		}

		/// <summary>
		/// States from the current index up to, but not including, the target are reset. Forward
		/// from 1 to 4 resets pages 1, 2 and 3; back from 4 to 1 resets 4, 3 and 2. The target is
		/// then loaded and marked as working.
		/// </summary>
		public void GotoPage(int nPage,Boolean visible=true)
		{
			if (_nPaginaActiva > nPage)
			{
				for (int n = _nPaginaActiva; n > nPage; n--)
					_ListaPaginas[n]._Paso._Estado = PasoWizard.Estado.Pendiente;
			}
			else
			{
				for (int n = _nPaginaActiva; n < nPage; n++)
					_ListaPaginas[n]._Paso._Estado = PasoWizard.Estado.Pendiente;
			}

			_ActivePage._Paso._Estado = PasoWizard.Estado.Pendiente;
			_nPaginaActiva = nPage;
			CargarPaginaWizard(_ListaPaginas[_nPaginaActiva], visible);
		}
		/// <summary>
		/// Loads or reselects a page without changing any step states.
		/// </summary>
		public void CargarPagina(int nPage)
		{
            CargarPaginaWizard(_ListaPaginas[nPage]);
		}

		/// <summary>
		/// Same advance logic as the end of a successful Siguiente, but without running the worker,
		/// OnNext or the button captions for the last page.
		/// </summary>
		public void GotoNextPage()
		{
			_ActivePage._Paso._Estado = PasoWizard.Estado.Terminado;
			if (_ActivePage._Next())
				ObtenerPaginaSiguiente();

			if (!CargarPaginaWizard(_ActivePage))
			{
				if (_ActivePage._Before())
					ObtenerPaginaAnterior();
				_ActivePage._Paso._Estado = PasoWizard.Estado.Trabajando;
			}
			else if (! string.IsNullOrWhiteSpace( _ActivePage._TextoBotonSiguiente ) )
				ewBtSiguiente.Text = _ActivePage._TextoBotonSiguiente;

			OnShow(_ActivePage);
		}

		/// <summary>
		/// Muestra el progreso en la barra de estado 
		/// </summary>
		protected internal virtual void _BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// Runs on the UI thread. The bar keeps its default range, so reported percentages must
			// stay within 0 to 100 or the setter throws. This class only ever hides the bar.
			ewProgressBar.Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Runs on the worker thread; only the hook matching the captured finish flag is called,
		/// and its result becomes lEjecucionOk.
		/// </summary>
		private void _BackgroundWorker_DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			var lcArgument = e.Argument as List<object>;

			Boolean lFinWizard = (Boolean) lcArgument[0];
			PaginaPasoWizard toPagina = (PaginaPasoWizard) lcArgument[1];
			System.ComponentModel.BackgroundWorker toWorker = (System.ComponentModel.BackgroundWorker) lcArgument[2];
			
			if ( lFinWizard )
				lEjecucionOk = _FinishWizard(toPagina, toWorker);
			else
				lEjecucionOk = _SaveWizardPage(toPagina, toWorker);
		}

		/// <summary>
		/// Expects a list whose only entry is the worker.
		/// </summary>
		private void _BackgroundWorkerCancel_DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			var lcArgument = e.Argument as List<object>;
			System.ComponentModel.BackgroundWorker toWorker = (System.ComponentModel.BackgroundWorker) lcArgument[0];

			_CancelWizard(toWorker);
		}

		/// <summary>
		/// The confirmation defaults to No. After Yes, _CancelWizard runs in the background, but
		/// its result is not checked: the form always closes with Cancel.
		/// </summary>
		private void ewBtCancelar_Click(object sender, EventArgs e)
		{
			if ( MessageBox.Show( _cClosingMessage , _Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ) == DialogResult.Yes )
			{
				_BackgroundWorker = new BackgroundWorker();
				_BackgroundWorker.DoWork += new DoWorkEventHandler(_BackgroundWorkerCancel_DoWork);
				_BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_BackgroundWorker_ProgressChanged);
				_BackgroundWorker.WorkerReportsProgress = true;
				ewProgressBar.Value = 0;
				ewProgressBar.Visible = false;
				
                _BloquearControlesDesdeBaseForm(true, _ActivePage);

				List<object> toArguments = new List<object>();
				toArguments.Add( _BackgroundWorker );

				_BackgroundWorker.RunWorkerAsync( toArguments );

				while ( _BackgroundWorker.IsBusy )
					Application.DoEvents();

				ewProgressBar.Visible = false;

                _BloquearControlesDesdeBaseForm(false, _ActivePage);

				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		/// <summary>
		/// Returns false when the page is null, has no class name, the type cannot be resolved or
		/// created, or a load hook refuses it. An already loaded page is only reselected, and the
		/// visible argument is applied only on that path.
		/// </summary>
		private Boolean CargarPaginaWizard(PaginaPasoWizard toPaginaWizard, Boolean visible = true)
		{
			string lcClasePagina = "";
			object toControl = null;
			Type toClase = null;

			if (toPaginaWizard == null)
				return false;

			if (toPaginaWizard._Cargada)
			{
				toPaginaWizard._Visible = visible;
				ewTabWizard.SelectTab( toPaginaWizard._NombrePagina );
				// Keeps the list index in sync with the tab actually selected.
				_nPaginaActiva = ewTabWizard.SelectedIndex;
                toPaginaWizard._Paso._Estado = PasoWizard.Estado.Trabajando;
                ewLabelDescripcionPaso.Text = toPaginaWizard._DescripcionLargaPaso;
                // The reselect path shows _Titulo here, while the first load below shows
                // _DescripcionPaso.
                ewLabelDescripcionTitulo.Text = toPaginaWizard._Titulo;
                
                return true;
			}

			lcClasePagina = toPaginaWizard._ClasePagina;
			
			if ( string.IsNullOrEmpty( lcClasePagina ) )
				return false;

			// The page class is resolved by name and needs a public parameterless constructor for
			// Activator.CreateInstance.
			toClase = Functions._GetType( lcClasePagina );
			if ( toClase == null )
				return false;

			try
			{
				toControl = Activator.CreateInstance(toClase);
			}
			catch
			{
				toControl = null;
			}

			if ( toControl == null )
				return false;

			// Runs before the control is placed, so a false return leaves the tab empty and the
			// page unloaded.
			if ( !_LoadWizardPage( toPaginaWizard, toControl ) )
				return false;

            ((Control) toControl).Dock = DockStyle.Fill;
            ((Control) toControl).BackColor = Color.White;
            // The tab is looked up by the key _Load gave it, _NombrePagina.
            ewTabWizard.TabPages[toPaginaWizard._NombrePagina].Controls.Add( (Control)toControl );

			ewTabWizard.SelectTab( toPaginaWizard._NombrePagina );
            _nPaginaActiva = ewTabWizard.SelectedIndex;

			toPaginaWizard._ControlPagina = toControl;
			toPaginaWizard._Cargada = true;


			toPaginaWizard._Paso._Estado = PasoWizard.Estado.Trabajando;
            ewLabelDescripcionPaso.Text = toPaginaWizard._DescripcionLargaPaso;
            ewLabelDescripcionTitulo.Text = toPaginaWizard._DescripcionPaso;

            // Returning false here still leaves the page marked as loaded; the caller then steps
            // back.
            if ( !_LoadWizardPageAfter( toPaginaWizard._NombrePagina, toControl ) )
				return false;

			return true;
		}
				
		/// <summary>
		/// Recentres after layout, and calls the _Shown hook only on the first show.
		/// </summary>
		private void FormWizard_Shown(object sender, EventArgs e)
		{
			CenterToScreen();
			Refresh();

			if (!lShownEjec)
				_Shown();

			lShownEjec = true;
		}

		#endregion

        private void lblLlamar_MouseHover(object sender, EventArgs e)
        {
            Mouse( _LlamarUrl, true);
        }

		private void lblLlamar_MouseLeave(object sender, EventArgs e)
		{
			Mouse(_LlamarUrl, false);
		}
		
        private void lblLlamar_Click(object sender, EventArgs e)
        {
            OpenUrl( _LlamarUrl );
        }

        private void lblRequisitos_Click(object sender, EventArgs e)
        {
            OpenUrl(_UrlRequisitos);
        }

        private void lblRequisitos_MouseHover(object sender, EventArgs e)
        {
            Mouse(_UrlRequisitos, true);
        }

        private void lblRequisitos_MouseLeave(object sender, EventArgs e)
        {
            Mouse(_UrlRequisitos, false);
        }
        
        private void lblGuia_Click(object sender, EventArgs e)
        {
            OpenUrl(_UrlGuia);
        }

        private void lblGuia_MouseHover(object sender, EventArgs e)
        {
            Mouse(_UrlGuia, true);
        }

        private void lblGuia_MouseLeave(object sender, EventArgs e)
        {
            Mouse(_UrlGuia, false);
        }
        
        private void OpenUrl(string tcUrl)
        {
            if ( !string.IsNullOrEmpty( tcUrl ) )
            {
                Functions.OpenUrl(tcUrl);
            }
        }

        /// <summary>
        /// Shows the hand cursor only for links that actually have a URL.
        /// </summary>
        private void Mouse( string tcUrl, bool tlHover )
        {
            if ( string.IsNullOrEmpty( tcUrl ) )
				return;

			if ( tlHover )
				Cursor = Cursors.Hand;
			else
				Cursor = Cursors.Default;
        }

        /// <summary>
        /// Skips hidden pages but never goes past the last index. With 5 pages and index 1: if page
        /// 2 is hidden the result is 3; if pages 2 and 3 are hidden it stops at 4 without checking
        /// its visibility.
        /// </summary>
        private void ObtenerPaginaSiguiente()
        {
            _nPaginaActiva++;
            while (_nPaginaActiva < _ListaPaginas.Count - 1)
            {
                if (_ListaPaginas[_nPaginaActiva]._Visible)
                    break;

                _nPaginaActiva++;
            }
        }
        
        /// <summary>
        /// Mirror of ObtenerPaginaSiguiente; stops at 0 whatever that page's visibility.
        /// </summary>
        private void ObtenerPaginaAnterior()
        {
            _nPaginaActiva--;
            while (_nPaginaActiva > 0)
            {
                if (_ListaPaginas[_nPaginaActiva]._Visible)
                    break;

                _nPaginaActiva--;
            }
        }

        /// <summary>
        /// Hides everything first, so a blank address or a failed connectivity check leaves the
        /// panel hidden.
        /// </summary>
        private void ShowMarketing(string tcUrl)
        {
            ewPanelMarketing.Visible = false;
            pictureBoxMarketing.Visible = false;
            webBrowserMarketing.Visible = false;

			if ( string.IsNullOrWhiteSpace( tcUrl ) || !Functions._InternetOk( "https://www.google.com" ) || !Functions._InternetOk2( "https://www.google.com" ) )
				return;
			
            // The last four characters decide the kind: "…/a.png" gives ".png", which is in the
            // list; "…/page.html" gives "html", which is not, so the browser is used. A ".jpeg"
            // address gives "jpeg", which the Contains test also finds.
            string lcExtensionUrl = tcUrl.Trim().Substring(tcUrl.Trim().Length - 4).ToLower();
            var lExtensionBitmap = ".jpg, .jpeg, .jpe, .jfif, .png, .bmp, .gif";
            bool lEsBitmap = lExtensionBitmap.Contains(lcExtensionUrl);

	        if ( lEsBitmap )
	        {
				// The picture takes the browser's exact place and size so both fill the same area.
				pictureBoxMarketing.Location = new Point(webBrowserMarketing.Location.X, webBrowserMarketing.Location.Y);
				pictureBoxMarketing.Height = webBrowserMarketing.Height;
				pictureBoxMarketing.Width = webBrowserMarketing.Width;

				try
				{
					// Loads in the background; the picture becomes visible only when loading
					// completes. Each call adds the two handlers again.
					pictureBoxMarketing.LoadAsync( tcUrl );
					pictureBoxMarketing.Click += PictureBoxMarketing_Click;
					pictureBoxMarketing.LoadCompleted += PictureBoxMarketing_LoadCompleted;
				}
				catch
				{
					lEsBitmap = false;
				}
			}

            if ( !lEsBitmap )
            {
				// Page clicks are caught through the document body once it has loaded, so they
				// reach _ShowUrlMarketing like picture clicks do.
				webBrowserMarketing.Navigate(new Uri(tcUrl));
                webBrowserMarketing.ScriptErrorsSuppressed = true;
                webBrowserMarketing.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(WebBrowserMarketing_DocumentCompleted);
				webBrowserMarketing.Visible = true;
			}
            
			ewPanelMarketing.Visible = true;
            _cUrlMarketing = tcUrl;
        }

		private void PictureBoxMarketing_LoadCompleted(object sender, AsyncCompletedEventArgs e)
		{
			pictureBoxMarketing.Visible = true;
		}

		private void PictureBoxMarketing_Click(object sender, EventArgs e)
		{
			_ShowUrlMarketing();
		}

		private void WebBrowserMarketing_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowserMarketing.Document != null && webBrowserMarketing.Document.Body != null)
            {
                webBrowserMarketing.Document.Body.MouseDown += new HtmlElementEventHandler(Body_MouseDown);
            }
        }

        private void Body_MouseDown(object sender, HtmlElementEventArgs e)
        {
            _ShowUrlMarketing();
        }

        #region Miembros que llaman los asistentes de 021 (frmInstaladorAsistente, frmActuaAsistente), escritos desde ellos

        /// <summary>Añade una página al final del asistente (antes de mostrarlo: _Load construye los pasos).</summary>
        protected internal void AddPagina(string tcNombrePagina, string tcDescripcionPaso, string tcDescripcionLargaPaso, string tcClasePagina, string tcTitulo, string tcTextoBoton)
        {
            // Each call appends, so pages appear in the order they are added.
            _ListaPaginas.Add(new PaginaPasoWizard
            {
                _NombrePagina = tcNombrePagina,
                _DescripcionPaso = tcDescripcionPaso,
                _DescripcionLargaPaso = tcDescripcionLargaPaso,
                _ClasePagina = tcClasePagina,
                _Titulo = tcTitulo,
                _TextoBotonSiguiente = tcTextoBoton
            });
        }

        /// <summary>El contrato de licencia (HTML) que el asistente presenta, al que las alianzas añaden el suyo antes de "&lt;/body&gt;".</summary>
        protected string GetEula()
        {
            // Style and body are concatenated; a missing resource counts as empty.
            return (Resources.contrato_style ?? "") + (Resources.contrato_web ?? "");
        }

        /// <summary>Cuando es true, el siguiente paso que termina bien cierra el asistente, como en la última página.</summary>
        protected internal bool _Finish { get; set; }

        /// <summary>Texto que precede al enlace de llamada ("¿Dudas en la instalación? ").</summary>
        public string _LlamarProcesoTexto
        {
            get { return lblLlamar.Text; }
            // Prepends the value to the stored _LlamarTexto. With "Te llamamos" stored, setting
            // "¿Dudas? " shows "¿Dudas? Te llamamos", and the getter then returns that whole text.
            set { lblLlamar.Text = value + _cLlamarTexto; }
        }

        public string _TextoUrlGuia
        {
            get { return lblGuia.Text; }
            // Ignores null or empty.
            set { if (!string.IsNullOrEmpty(value)) lblGuia.Text = value; }
        }

        /// <summary>Desplazamiento horizontal de los enlaces de guía y requisitos.</summary>
        public int _MarguenIzqGuias
        {
            set
            {
                // Relative and cumulative: setting 10 twice moves both labels 20 pixels.
                lblGuia.Left += value;
                lblRequisitos.Left += value;
            }
        }

        /// <summary>Momentos del paso Siguiente en que el asistente llama a _RevisarControles.</summary>
        public enum eOrigenRevisarControles { SiguienteInicio, SiguienteFinFail, SiguienteFinOk }

        public enum eControlesRevisar { BotonAnterior, BotonSiguiente, BotonCancelar }

        /// <summary>Propiedades de los botones que un asistente cambia; el nombre es el de la propiedad del botón.</summary>
        public enum eControlesRevisarPropiedades { BackColor, ForeColor }

        /// <summary>Lo llama el asistente en cada paso para ajustar sus botones (ver _RevisarEstadoControl).</summary>
        protected internal virtual void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
        }

        /// <summary>
        /// Any value other than the Anterior and Siguiente entries selects Cancelar. The property
        /// is set by reflection using the enum name, so toValor must fit that property, for example
        /// a Color for BackColor.
        /// </summary>
        protected internal void _RevisarEstadoControl(eControlesRevisar teControl, eControlesRevisarPropiedades tePropiedad, object toValor)
        {
            Button loBoton = teControl == eControlesRevisar.BotonAnterior ? ewBtAnterior : teControl == eControlesRevisar.BotonSiguiente ? ewBtSiguiente : ewBtCancelar;
            loBoton.GetType().InvokeMember(tePropiedad.ToString(), System.Reflection.BindingFlags.SetProperty, null, loBoton, new object[] { toValor });
        }

        #endregion

	#region Funciones virtuales
		
		/// <summary>
		/// Returns false with no pages, leaving no tabs or steps. Each page gets a step control in
		/// its own row and a tab keyed by _NombrePagina. The step limit is 10, or 8 once a page
		/// with a long description is seen. With 12 plain pages the first 10 are built, a notice is
		/// shown and the list is cut to 10. The first page is then loaded.
		/// </summary>
		protected internal virtual Boolean _Load()
		{
			if ( _ListaPaginas.Count < 1 )
				return false;

			ewtlpPasos.RowStyles.Clear();
			ewtlpPasos.Controls.Clear();
			ewtlpPasos.RowCount = _ListaPaginas.Count;
			
            var nOrden = 0;
			var nMaxPasosVisibles = 10;
			var nPasosOriginal = _ListaPaginas.Count;


			foreach ( var toPaginaWizard in _ListaPaginas )
			{
				PasoWizard loControl = new PasoWizard();
				loControl._Descripcion = toPaginaWizard._DescripcionPaso;

                if ( !string.IsNullOrEmpty( toPaginaWizard._DescripcionLargaPaso ) )
                {
                    loControl._DescripcionLarga = toPaginaWizard._DescripcionLargaPaso;
                    ewPanelDescripcion.Visible = true;
                    nMaxPasosVisibles = 8;
                }

                // Checked after the long-description test, so that page can lower the limit to the
                // current count and stop the loop.
                if (nOrden == nMaxPasosVisibles)
                    break;

				loControl._Estado = PasoWizard.Estado.Pendiente;
				loControl._PrimerPaso = (nOrden == 0);
				loControl.Visible = true;

				toPaginaWizard._Paso = loControl;

				ewtlpPasos.RowCount++;
				ewtlpPasos.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
				ewtlpPasos.Controls.Add( loControl, 0, nOrden );

				nOrden ++;

				ewTabWizard.TabPages.Add( toPaginaWizard._NombrePagina, toPaginaWizard._DescripcionPaso );
			}

			if ( nPasosOriginal > nMaxPasosVisibles )
			{
                string lcMaxPaso = nMaxPasosVisibles.ToString().Trim();

                MessageBox.Show("Se han encontrado más de "
                    + lcMaxPaso + " pasos definidos para el asistente, sólo se trataran los "+lcMaxPaso+" primeros.",
                    _Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

				_ListaPaginas.RemoveRange( nMaxPasosVisibles, _ListaPaginas.Count - nMaxPasosVisibles );
			}

			CargarPaginaWizard( _ListaPaginas[ 0 ] );
			return true;
		}

		/// <summary>
		/// Guards the _Shown hook so it runs only once.
		/// </summary>
		private Boolean lShownEjec = false;
        protected internal virtual Boolean _Shown()
		{
			return true;
		}

		/// <summary>
		/// Función que bloquea los controles situados en la parte inferior del Wizard básico 
		/// - Cancelar, Anterior, Siguiente 
		/// Así se evitan pulsaciones idiotas del usuario mientras el programa trabaja 
		/// Esta función se puede llamar directamente o a través del evento correspondiente que programemos en la página correspondiente 
		/// </summary>
		/// <param name="tlBloquear">Si true, se deshabilitan los controles </param>
		/// <param name="toPagina">La página de donde viene la llamada, se incluye para hacer genérica la función </param>
		internal void _BloquearControles( Boolean tlBloquear, PaginaPasoWizard toPagina )
		{
			// Pumps pending messages first, then locks or unlocks all three buttons and records
			// the state, which _BloquearControlesDesdeBaseForm respects.
			Application.DoEvents();
			ewBtAnterior.Enabled = !tlBloquear;
			ewBtSiguiente.Enabled = !tlBloquear;
			ewBtCancelar.Enabled = !tlBloquear;
			lControlesBloqueadosExternamente = tlBloquear;
		}

        /// <summary>
        /// Does not set the external flag, so the unlock at the end of a Siguiente click re-enables
        /// this button.
        /// </summary>
        internal void _BloquearBotonSiguiente(Boolean tlBloquear, PaginaPasoWizard toPagina)
        {
            Application.DoEvents();
            ewBtSiguiente.Enabled = !tlBloquear;
        }

        private Boolean lControlesBloqueadosExternamente = false;
        /// <summary>
        /// Does nothing while a page holds an external lock, so the base form cannot override it.
        /// </summary>
        private void _BloquearControlesDesdeBaseForm(Boolean tlBloquear, PaginaPasoWizard toPagina)
        {
            Application.DoEvents();
            if (!lControlesBloqueadosExternamente)
            {
                ewBtAnterior.Enabled = !tlBloquear;
                ewBtSiguiente.Enabled = !tlBloquear;
                ewBtCancelar.Enabled = !tlBloquear;
            }
        }

		/// <summary>
		/// Direct toggle that ignores the external lock flag.
		/// </summary>
		protected internal void _BloquearGoBack( Boolean tlBloquear )
		{
			ewBtAnterior.Enabled = !tlBloquear;
		}
        
		protected internal void _BloquearCancel( Boolean tlBloquear )
		{
			ewBtCancelar.Enabled = !tlBloquear;
		}
        
        /// <summary>
        /// Called before the new page control is added; returning false abandons the load.
        /// </summary>
        protected internal virtual Boolean _LoadWizardPage(PaginaPasoWizard tPaginaPaso, object toControl)
		{
			return true;
		}
	    
		protected internal virtual Boolean _LoadWizardPageAfter( string tcNombrePagina, object toControl )
		{
			return true;
		}

		/// <summary>
		/// Devuelve el objeto correspondiente a la página activa 
		/// </summary>
		protected internal PaginaPasoWizard _ActivePage
		{
			// Requires at least one page and a valid index, since it indexes the list directly.
			get { return this._ListaPaginas[this._nPaginaActiva]; }
		}
		
		/// <summary>
		/// Se ejecuta cuando se hacen click en Anterior 
		/// Devuelve True para proceder con el volver atrás.
		/// </summary>
		protected internal virtual Boolean _PageBefore()
		{
			return true;
		}

		/// <summary>
		/// Se ejecuta en segundo plano mientras actuliza la barra de progreso 
		/// No se puede tocar controles visuales en esta función, para esto está en el otro procedimiento de [_BackgroundWorker_ProgressChanged] 
		/// </summary>
		/// <param name="toPagina">Función que es de la página actual del Wizard </param>
		/// <param name="toWorker">Es el objeto más que la barra de progreso que el gestiona </param>
		/// <returns>Si devuelve true es que ha funcionado ok y se puede continuar</returns>
		protected internal virtual Boolean _SaveWizardPage(PaginaPasoWizard toPagina, System.ComponentModel.BackgroundWorker toWorker)
		{
			return true;
		}

		/// <summary>
		/// Función que se ejecuta al cancelar el Wizard desde el segundo plano 
		/// </summary>
		/// <param name="toWorker">Se envia el objeto de la bara de progreso</param>
		/// <returns></returns>
		protected internal virtual Boolean _CancelWizard(System.ComponentModel.BackgroundWorker toWorker)
		{
			return true;
		}

		/// <summary>
		/// Función para realizar la acción de finalizar el Wizard desde el segundo plano
		/// </summary>
		/// <param name="toPagina">La página de la recogen los datos y que se recibe, para hacer la clase genérica </param>
		/// <param name="toWorker">El objeto de la barra de progreso </param>
		/// <returns></returns>
		protected internal virtual Boolean _FinishWizard(PaginaPasoWizard toPagina, System.ComponentModel.BackgroundWorker toWorker)
		{
			return true;
		}

		/// <summary>
		/// Called when the marketing picture or the body of the marketing page is clicked.
		/// </summary>
		protected internal virtual void _ShowUrlMarketing()
		{
		}
	#endregion
	}
}
