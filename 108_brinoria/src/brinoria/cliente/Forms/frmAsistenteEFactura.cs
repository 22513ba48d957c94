/*
 * Wizard that produces an electronic invoice for one obveVanFRA document. ConfigurarFormulario
 * builds the page list: a welcome page; a configuration page only when the company has no
 * certificate or a template must be chosen; a centres page only outside automatic mode; and the
 * generation page. In automatic mode the wizard starts at the configuration page or, without one,
 * at the generation page, which then starts generating on load. Before the generation page loads,
 * the chosen centres and template are copied into it. Pressing finish on another page jumps there;
 * pressing it on that page locks the buttons and runs the generation.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.cliente.UserControls;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;

namespace brinoria.cliente.Forms
{
	public class frmAsistenteEFactura : FormWizard
	{
		/// <summary>
		/// Set from tbForze. It drops the centres page and moves the start page past the welcome
		/// page.
		/// </summary>
		private bool _bAutomatic;

		private FirmaElectronica _oFirma;

		/// <summary>
		/// Start page that overrides the base's first page. It stays null outside automatic mode.
		/// </summary>
		private PaginaPasoWizard _oPasoInicio;

		private FacturaEAsistenteFinalizar _oFacturaEAsistenteFinalizar;

		private FacturaEAsistenteCertificado _oFacturaEAsistenteCertificado;

		private FacturaEAsistenteCentrosAdministrativos _oFacturaEAsistenteCentrosAdministrativos;

		private obveVanFRA _oDocumento;

		private IContainer components;

		public string _Ruta
		{
			get;
			set;
		}

		/// <summary>
		/// Used only by chaining, so InitializeComponent runs before the public constructor
		/// configures the pages.
		/// </summary>
		private frmAsistenteEFactura()
		{
			InitializeComponent();
		}

		public frmAsistenteEFactura(obveVanFRA toDocumento, bool tbForze = false)
			: this()
		{
			_oDocumento = toDocumento;
			// A centres collection already attached to a grid is discarded, while one with no grid
			// is kept.
			if (_oDocumento._CentrosAdministrativos._Grid != null)
			{
				_oDocumento._CentrosAdministrativos = null;
			}
			_bAutomatic = tbForze;
			// Runs after _oDocumento and _bAutomatic are set, because page building reads both.
			ConfigurarFormulario();
		}

		private void ConfigurarFormulario()
		{
			_Titulo = "Asistente eFactura - factura electrónica";
			_Pantalla = "ASIS_FACTURAE";
			_FinalizarSinSalir = true;
			_MostrarCrearAccesoDirecto = false;
			_MostrarAccesoFavoritos = false;
			_MostrarGestionAccesos = false;
			PaginaPasoWizard paginaPasoWizard = new PaginaPasoWizard();
			paginaPasoWizard._NombrePagina = "PagInicio";
			paginaPasoWizard._DescripcionPaso = "Bienvenida";
			paginaPasoWizard._FinalizarEnabled = false;
			paginaPasoWizard._ControlPagina = new FacturaEAsistenteInicio();
			_ListaPaginas.Add(paginaPasoWizard);
			_oFirma = new FirmaElectronica(_oDocumento);
			bool flag = _oFirma._SeleccionarPlantilla();
			bool flag2 = _oFirma._ExisteCertificadoEmpresa();
			// flag means a template must be selected, and flag2 means a company certificate
			// exists. With a certificate and no template choice the configuration page is skipped.
			if (!flag2 || flag)
			{
				_oFacturaEAsistenteCertificado = new FacturaEAsistenteCertificado(!flag2, flag);
				PaginaPasoWizard paginaPasoWizard2 = new PaginaPasoWizard();
				paginaPasoWizard2._NombrePagina = "PgCertificado";
				paginaPasoWizard2._DescripcionPaso = "Configuración";
				paginaPasoWizard2._DescripcionLargaPaso = "En este paso se seleccionarán datos de configuración para poder generar facturas electrónicas.";
				paginaPasoWizard2._FinalizarEnabled = false;
				paginaPasoWizard2._ControlPagina = _oFacturaEAsistenteCertificado;
				// In automatic mode this page becomes the start page, so the welcome page is
				// skipped.
				if (_bAutomatic)
				{
					_oPasoInicio = paginaPasoWizard2;
				}
				_ListaPaginas.Add(paginaPasoWizard2);
			}
			if (!_bAutomatic)
			{
				_oFacturaEAsistenteCentrosAdministrativos = new FacturaEAsistenteCentrosAdministrativos(_oDocumento);
				PaginaPasoWizard paginaPasoWizard3 = new PaginaPasoWizard();
				paginaPasoWizard3._NombrePagina = "PgCentros";
				paginaPasoWizard3._DescripcionPaso = "Selección de centros administrativos";
				paginaPasoWizard3._DescripcionLargaPaso = "En este paso se mostrarán todos los centros administrativos por rol. En primer lugar los asociados a la factura previamente y, si no, los del cliente. Proponiendo el primero de ellos en caso de tener más de uno.";
				paginaPasoWizard3._FinalizarEnabled = false;
				paginaPasoWizard3._ControlPagina = _oFacturaEAsistenteCentrosAdministrativos;
				_ListaPaginas.Add(paginaPasoWizard3);
			}
			// The last argument is true only in automatic mode with no configuration page, which
			// is the case where the generation page is also the start page.
			_oFacturaEAsistenteFinalizar = new FacturaEAsistenteFinalizar(this, _oDocumento, _bAutomatic && _oPasoInicio == null);
			PaginaPasoWizard paginaPasoWizard4 = new PaginaPasoWizard();
			paginaPasoWizard4._NombrePagina = "PgFinalizar";
			paginaPasoWizard4._DescripcionPaso = "Generación de factura electrónica";
			paginaPasoWizard4._DescripcionLargaPaso = "En este paso se genera la factura electrónica. Se permite indicar si queremos visualizar la factura con eVisor tras la generación y consultar los ficheros al finalizar con éxito.";
			paginaPasoWizard4._ControlPagina = _oFacturaEAsistenteFinalizar;
			_ListaPaginas.Add(paginaPasoWizard4);
			if (_bAutomatic && _oPasoInicio == null)
			{
				_oPasoInicio = paginaPasoWizard4;
			}
			_PermitirNavegacionPasos = false;
		}

		/// <summary>
		/// Hides Cancelar and shows Salir; tOk does not change the outcome.
		/// </summary>
		public void _Finalizar(bool tOk)
		{
			_RevisarEstadoControl(eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Visible, false);
			_RevisarEstadoControl(eControlesRevisar.BotonSalir, eControlesRevisarPropiedades.Visible, true);
		}

		protected override void _CargarPaginaInicial(PaginaPasoWizard toPasoWizard)
		{
			base._CargarPaginaInicial((_oPasoInicio != null) ? _oPasoInicio : toPasoWizard);
		}

		protected internal override bool _LoadWizardPageAfter(string tcNombrePagina, object toControl)
		{
			// Choices from earlier pages are copied every time the generation page loads. The null
			// checks cover wizards built without the configuration or centres page.
			if (tcNombrePagina == "PgFinalizar")
			{
				if (_oFacturaEAsistenteCentrosAdministrativos != null)
				{
					_oFacturaEAsistenteFinalizar._CentrosAdministrativos = _oFacturaEAsistenteCentrosAdministrativos._CentrosAdministrativos;
				}
				if (_oFacturaEAsistenteCertificado != null)
				{
					_oFacturaEAsistenteFinalizar._Plantilla = _oFacturaEAsistenteCertificado._Plantilla;
				}
				// Starts generation with no button press when the page was built to launch on
				// load.
				if (_oFacturaEAsistenteFinalizar._LaunchOnLoad)
				{
					_LanzarFinalizar();
				}
			}
			return true;
		}

		protected internal override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
		{
			// The certificate is saved when moving forward from the configuration page. The finish
			// button reads "Empezar" only on the generation page.
			if (teOrigen == eOrigenRevisarControles.SiguienteInicio && toPagina._NombrePagina == "PgCertificado")
			{
				_oFacturaEAsistenteCertificado._SaveCertificado();
			}
			_RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, (toPagina._NombrePagina == "PgFinalizar") ? "Empezar" : "Finalizar");
		}

		/// <summary>
		/// Returns false in both branches. On the generation page the back and next buttons are
		/// hidden and finish and cancel disabled before generating, so no step change can start
		/// mid-run.
		/// </summary>
		protected override bool _BeforeFinalizar()
		{
			if (_ActivePage._NombrePagina == "PgFinalizar")
			{
				_RevisarEstadoControl(eControlesRevisar.BotonAnterior, eControlesRevisarPropiedades.Visible, false);
				_RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Enabled, false);
				_RevisarEstadoControl(eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Enabled, false);
				_RevisarEstadoControl(eControlesRevisar.BotonSiguiente, eControlesRevisarPropiedades.Visible, false);
				_oFacturaEAsistenteFinalizar._Finalizar();
			}
			else
			{
				_EstablecePagina("PgFinalizar");
			}
			return false;
		}

		private void _BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		}

		/// <summary>
		/// Only the centres page is validated. A failure shows its message and returns false.
		/// </summary>
		protected internal override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
		{
			bool result = true;
			if (toPagina._ControlPagina is FacturaEAsistenteCentrosAdministrativos)
			{
				FacturaEAsistenteCentrosAdministrativos facturaEAsistenteCentrosAdministrativos = (FacturaEAsistenteCentrosAdministrativos)toPagina._ControlPagina;
				if (!facturaEAsistenteCentrosAdministrativos._ValidaSiguiente())
				{
					_MessageBox(facturaEAsistenteCentrosAdministrativos._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Does no work itself; generation runs from _BeforeFinalizar through the generation page
		/// control.
		/// </summary>
		protected internal override bool _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
		{
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// frmAsistenteEFactura
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 729);
			this.Name = "frmAsistenteEFactura";
			this.Text = "frmAsistenteTiposIvas";
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
