/*
 * Maintains a payment forecast (PrevisionPago) record. The record lives in the base form's
 * _ewMante field and is read through the typed _oPrevisionPago property. Building the form with a
 * record initialises it, loads it and refreshes the screen. The company, currency, consolidation
 * and purchase-currency settings are read from the global variables when the form instance is
 * created. When shown in the running program, the form either refuses a consolidated company or
 * attaches the control events. _Binding ties each control to a record property and picks which
 * amount and date fields to bind from the record's maintenance state.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.botones;
using brinoria.formul;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.images;
using brinoria.txtbox.UserControls;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.@global;
using brinoria.docscompra.UserControls;

namespace brinoria.docscompra
{
	public partial class frmPrevisionPagoMante : brinoria.formul.Forms.FormMante
	{
		//Propiedades solo se pueden usar en este form y no en base self
		private PrevisionPago _oPrevisionPago
		{
			get
			{
				// The as-cast gives null when _ewMante is unset or holds another type, so callers
				// must allow for a null result.
				return _ewMante as PrevisionPago;
			}
			set
			{
				// Writing stores into the base field, so this property and the base form always
				// refer to the same record.
				_ewMante = value;
			}
		}

		/// <summary>
		/// Retorna el estado en que se encuentra un documento que se lanza desde el docuemnto origen
		/// </summary>
		public eEstadoPrevision _EstadoPrevision = eEstadoPrevision.Normal;

		/// <summary>
		/// Has no initialiser, so it holds the enum's default value until a caller sets it.
		/// </summary>
		public eDocumentoPrevision _DocumentoPrevision;

        public string _NombreProveedor
        {
            // Returns an empty string when no record is loaded; otherwise it reads the name
            // through _oProveedor, which must then be non-null.
            get { return _oPrevisionPago == null ? "" : _oPrevisionPago._oProveedor._Nombre; }
        }
        #region Enumeradores

        #region eEstadoPrevision
        #endregion eEstadoPrevision

        #region  eDocumentoPrevision
        #endregion eDocumentoPrevision
        #endregion

        #region Constructores

        private bool _lRecargaBancos = false;
        private bool _lIncluidaEnDocumento;
        private bool duplicando;
        /// <summary>
        /// Read from the global variables and trimmed once, when the form instance is created.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        /// <summary>
        /// Designer constructor: builds the controls and sets captions and stamps, but loads no
        /// record.
        /// </summary>
        public frmPrevisionPagoMante()
            : base()
		{
			//Esta llamada es necesaria para el Diseñador.
			InitializeComponent();
			//Agregar cualquier otra inicialización después de la llamada a InitializeComponent
			Constructor_Privado();
		}

		public frmPrevisionPagoMante(PrevisionPago toPrevision)
			: base()
		{
			//Esta llamada es necesaria para el Diseñador.
			InitializeComponent();
			//Agregar cualquier otra inicialización después de la llamada a InitializeComponent
			Constructor_Privado();

			// The record is stored in the base field first, so the initialisation and navigation
			// setup below run against it.
			_ewMante = toPrevision;
			_ewMante._InicializarFormMante();

			// Turns direct first/last navigation on for multi-key records; it is never turned off
			// here, so a record with _Multiclave false keeps its existing navigation setting.
			if (_ewMante != null && _ewMante._Multiclave && _ewMante.Navegacion._DirectFirstLast != _ewMante._Multiclave)
			{
				_ewMante.Navegacion._DirectFirstLast = _ewMante._Multiclave;
			}

			// _Load runs before _Refresh, so the screen shows the loaded values rather than those
			// passed in.
			_oPrevisionPago = toPrevision;
			_oPrevisionPago._Load();
            _Refresh();
        }

        /// <summary>
        /// Amount mask with two decimal places and up to nine integer digits in thousand groups.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara("999,999,999.99");

        /// <summary>
        /// loMascaraMonEmp is replaced in Constructor_Privado by the company currency's amount
        /// mask; loMascaraMonDoc keeps its default.
        /// </summary>
        ewMascara loMascaraMonDoc = new ewMascara();
        ewMascara loMascaraMonEmp = new ewMascara();

        private string _lcMonedaEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda")).Trim();

        /// <summary>
        /// False marks a consolidated company, and for such a company OnShown closes the form.
        /// </summary>
        bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));


        RemesaBancariaPago _oRemesa = new RemesaBancariaPago();
  
        bool llDivisaVCompra = Convert.ToBoolean((EW_GLOBAL._GetVariable("wl_divisacompra")));
        

		/// <summary>
		/// Setup shared by both constructors. It runs right after InitializeComponent, so the
		/// designer-created controls already exist: screen key, caption, panel height, stamp
		/// images, company amount mask and initial labels.
		/// </summary>
		private void Constructor_Privado()
		{
			_Pantalla = "PREV_PAG";
			this.Text = "Previsiones de pago";
			_IncrementoAltoPanelClaves = 60;

			ewSelloPagada._Imagen = brinoria.images.Properties.Resources.stamp_paid;
			ewSelloAgrupacion._Imagen = brinoria.images.Properties.Resources.stamp_group;

			loMascaraMonEmp = EW_GLOBAL._Moneda._MascaraImporte;

            lblEnDocumento.Text = String.Empty;
            // The amount label starts at zero followed by the company currency symbol, which is
            // fetched through _SimboloMonedaEmpresa.
            lblImporte.Text = String.Format("0,00 {0}", _SimboloMonedaEmpresa);
		}

        private string _cSimboloMonedaEmpresa = string.Empty;

        private string _SimboloMonedaEmpresa
        {
            get
            {
                // Cached on first use; an empty result is not kept, so the lookup repeats on the
                // next access.
                if (string.IsNullOrEmpty(_cSimboloMonedaEmpresa))
                {
                    _cSimboloMonedaEmpresa = EW_GLOBAL._Moneda._ObtenerSimboloDivisa();
                }
                return _cSimboloMonedaEmpresa;
            }
        }
        #endregion



		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// In the designer or outside the running executable, none of these checks run and no
			// events are attached.
			if (!this.DesignMode && EW_GLOBAL._EsEjecutable == true)
			{
				//Es ejecutable
				if (_lEmpresaNormal == false)
				{
					FUNCTIONS._MessageBox("No se puede acceder al formulario de previsiones de cobro en una empresa consolidada.",
									this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Setting Cancel before closing lets a caller using ShowDialog tell that the
					// form was refused.
					this.DialogResult = DialogResult.Cancel;
					this.Close();
				}
				else
				{
					// With read-only access, a new or blank record still needs a supplier, so only
					// the supplier box is unlocked.
					if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
					{
						if (_ewMante._Estado == 0 ||
							_ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
						{
							txtProveedor._ReadOnly = false;
						}
					}
					// Handlers are attached only at this point, so the load and _Refresh done in
					// the constructor run without them.
					DeclararEventos();
				}
			}
		}
		private System.ComponentModel.IContainer components;
		private ewpanel ewpanelCaracteristicas;
		private txtFormaPagoVentas txtFormaPago;
		private ewlabel ewlabel25;
		private ewpanel ewpanelFechas;
		private ewdate txtVencimiento;
		private ewlabel lblPagoGeneral;
		private ewlabel ewlabel29;
		private ewtextbox txtPagoGeneral;
		private ewdate txtOperacion;
		private ewdate txtEmision;
		private ewlabel ewlabel28;
		private ewlabel ewlabel27;
		private ewpanel ewpanelDatosBancarios;
		private txtCuentaBancariaCuentaContable txtCuentaBancaria;
		private ewcheckbox chkContado;
		private ewlabel ewlabel17;
		private ewcombobox cmbBancos;
		private ewlabel ewlabel18;
		private ewPanelTitulo ewPanelTituloCaracteristicas;
		private ewPanelTitulo ewPanelTituloFechas;
		private ewPanelTitulo ewPanelTituloBanco;
		private System.Windows.Forms.TabPage tpPago;
		private ewpanel ewpanelAgrupacion;
		private ewlabel ewlabel20;
		private ewtextbox txtRefundida;
		private ewpanel ewpanelPagare;
		private btMante btMantePagare;
		private ewtextbox txtPagare;
		private ewlabel ewlabel16;
		private ewdate txtPagareVencim;
		private ewlabel ewlabel15;
		private brinoria.objetos.txtImporte txtPagareImporte;
		private ewlabel ewlabel14;
		private ewpanel ewpanelRemesa;
		private btMante btManteRemesa;
		private ewlabel ewlabel30;
		private brinoria.objetos.txtImporte txtRemesaImporte;
		private ewtextbox txtRemesa;
		private ewlabel ewlabel9;
		private ewpanel ewpanelDatosCobro;
		private txtCuenta txtBanco;
		private ewlabel ewlabel10;
		private ewPanelTitulo ewPanelTituloDatosPago;
		private ewPanelTitulo ewPanelTituloRemesa;
		private ewPanelTitulo ewPanelTituloRefundida;
		private ewPanelTitulo ewPanelTituloPagare;
		private System.Windows.Forms.TabPage tpObserva;
		private System.Windows.Forms.RichTextBox txtObservaciones;
		private ewPanelTitulo ewPanelTituloObservacion;
		private ewlabel lbFactura;
		private ewlabel lblProveedor;
		private ewnumericupdown nudNumereb;
		private ewlabel lbPeriodo;
		private ewnumericupdown nudPeriodo;
		private ewlabel lbOrden;
		private ewlabel lblImporte;
		private brinoria.objetos.txtImporte txtImporte;
		private ewlabel ewlabel2;
		private ewlabel lblEnDocumento;
		private ewSello ewSelloPagada;
		private txtProveed txtProveedor;
		private txtFacturaDocCompra txtFactura;
		private ewSello ewSelloAgrupacion;
		private ewcheckbox chkRECC;
		private ewlabel ewlabel1;
		private ewlabel oSimbolo;
		private brinoria.objetos.txtImporte txtImporteDiv;
		private DivisaDocumentos oDivisaCambio;
		private ewPanelTitulo ewPanelTituloDatosOrigen;
		private ewpanel ewpanelDatosOrigen;
		private ewtextbox txtConcepto;
		private btMante btManteRefundida;
		private System.Windows.Forms.TabPage tpAgrupacion;
		private ewgrid ewgridAgrupacion;
		private ewpanel ewpanel5;
		private ewbutton cmdVerPrevisionAgrupacion;
		private ewtextbox txtReferencia;
		private ewlabel ewlblReferencia;
		private ewlabel ewlblConcepto;
		private brinoria.objetos.txtImporte txtCambioDivisaPago;
		private ewlabel ewlblCambioDivisaPago;

		#region Eventos Principales
		/// <summary>
		/// Called from OnShown; calling it a second time would attach every handler again.
		/// </summary>
		private void DeclararEventos()
		{
			ewtcPaginas.SelectedIndexChanged += new EventHandler(ewtcPaginas_SelectedIndexChanged);

			txtOperacion.ValueChanged += new EventHandler(txtOperacion_ValueChanged);
            txtEmision.ValueChanged += new EventHandler(txtEmision_ValueChanged);
            txtEmision.Validated += new EventHandler(txtEmision_Validated);
			chkContado.CheckedChanged += new EventHandler(chkContado_CheckedChanged);
			cmbBancos.SelectedIndexChanged += new EventHandler(cmbBancos_SelectedIndexChanged);

			btMantePagare._Click_Before += new btMante._Click_Before_Handler(btMantePagare__Click_Before);
			btMantePagare.Click += new EventHandler(btMantePagare_Click);
			//Mante_Remesa
			btManteRemesa._Click_Before += new btMante._Click_Before_Handler(btManteRemesa__Click_Before);
			btManteRemesa.Click += new EventHandler(btManteRemesa_Click);
			btManteRefundida._Click_Before += new btMante._Click_Before_Handler(btManteRefundida__Click_Before);
			btManteRefundida.Click += new EventHandler(btManteRefundida_Click);

			nudNumereb.Validated += new EventHandler(nudNumereb_Validated);
			nudPeriodo.Validated += new EventHandler(nudPeriodo_Validated);

			txtImporte.ValueChanged += new EventHandler(txtImporte_ValueChanged);
			txtImporte.Validated += new EventHandler(txtImporte_Validated);

			txtProveedor._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtProveedor__Codigo_Cambiado);

			txtFactura.Validated += new EventHandler(txtFactura_Validated);

			txtImporteDiv.Validated += new EventHandler(txtImporteDiv_Validated);
			nudPeriodo.Leave += new EventHandler(nudPeriodo_Leave);
			nudPeriodo.LostFocus += new EventHandler(NudPeriodo_LostFocus);

			btManteRemesa._Click_Before += new btMante._Click_Before_Handler(btManteRemesa__Click_Before);
			btMantePagare._Click_Before += new btMante._Click_Before_Handler(btMantePagare__Click_Before);
			btManteRefundida._Click_Before += new btMante._Click_Before_Handler(btManteRefundida__Click_Before);
			
			oDivisaCambio._CambioMoneda += new DivisaDocumentos._CambioMoneda_Handler(oDivisaCambio__cambio_moneda);
			oDivisaCambio._CambioCotizacion += new DivisaDocumentos._CambioCotizacion_Handler(oDivisaCambio__cambio_cotizacion);

			// Removing before adding keeps a single subscription; _Binding also detaches and
			// reattaches this same handler.
			txtImporteDiv.ValueChanged -= new EventHandler(txtImporteDiv_ValueChanged);
			txtImporteDiv.ValueChanged += new EventHandler(txtImporteDiv_ValueChanged);


			// The bank lookup gets a hook that runs before its browser opens.
			txtBanco._Browser_Click_Before += new ewtxtcodlabel.Delegar_Browser_Before(txtBanco__Browser_Click_Before);
			cmdVerPrevisionAgrupacion.Click += new EventHandler(cmdVerPrevisionAgrupacion_Click);

		}

	
		#endregion

		/// <summary>
		/// The period is written to _Ejercicio only for a new or blank record; an existing record
		/// keeps the period it was loaded with.
		/// </summary>
		private void NudPeriodo_LostFocus(object sender, EventArgs e)
		{
			if (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo ||
				_ewMante._Estado == 0)
			{
				_oPrevisionPago._Ejercicio = Convert.ToInt32(nudPeriodo.Value);
			}
		}

		#region Funciones y Procedimientos Varios/Privados
        /// <summary>
        /// The keys are the tab page names, each paired with that page's icon.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpPago", brinoria.images.Properties.Resources.account);
            _ImagenesOpciones.Add("tpObserva", brinoria.images.Properties.Resources.observa_24x24);
            _ImagenesOpciones.Add("tpAgrupacion", brinoria.images.Properties.Resources.docs);
        }
		/// <summary>
		/// Ties the controls to record properties. _ewMante is cast directly to PrevisionPago, so
		/// it must hold one or the cast throws.
		/// </summary>
		protected override void _Binding()
		{
            BindearControlPropiedadMante(txtFactura, "_Factura", "_Factura");
            BindearControlPropiedadMante(nudNumereb, "Text", "_Numereb");
			BindearControlPropiedadMante(nudPeriodo, "Text", "_Ejercicio");
			BindearControlPropiedadMante(txtProveedor, "_Codigo", "_Proveedor");
		    // When the record already has a supplier, its code is also set on the control
		    // directly.
		    if (!String.IsNullOrWhiteSpace(((PrevisionPago)this._ewMante)._Proveedor))
		    {
                txtProveedor._Codigo = ((PrevisionPago)this._ewMante)._Proveedor;
		    }

			// The currency control works on the same record object as the form.
			oDivisaCambio._Documento = (PrevisionPago)_ewMante;

			// Amounts are bound only while entering or editing, not when merely showing a record
			// or in state 0. The value-changed handler is detached during binding, so setting the
			// bound values does not run it.
			if (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro && _ewMante._Estado != 0)
			{
				txtImporteDiv.ValueChanged -= new EventHandler(txtImporteDiv_ValueChanged);
				BindearControlPropiedadMante(txtImporteDiv, "Text", "_ImporteDiv");
				BindearControlPropiedadMante(txtImporte, "Text", "_Importe");
				txtImporteDiv.ValueChanged += new EventHandler(txtImporteDiv_ValueChanged);
			}

			// Date bindings are skipped while an existing record is being edited.
			if (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
			{
				BindearControlPropiedadMante(txtEmision, "Value", "_Fecha_Emision");
				BindearControlPropiedadMante(txtVencimiento, "Value", "_Fecha_Vencim");
				BindearControlPropiedadMante(txtOperacion, "Value", "_Fecha_Operacion");
				BindearControlPropiedadMante(txtPagoGeneral, "Text", "_Fecha_Pago");
			}
			BindearControlPropiedadMante(txtFormaPago, "_Codigo", "_Forma_Pago");
			BindearControlPropiedadMante(chkRECC, "Checked", "_Recc");
			BindearControlPropiedadMante(txtConcepto, "Text", "_Concepto");
			BindearControlPropiedadMante(txtReferencia, "Text", "_Referencia");
			BindearControlPropiedadMante(txtRemesa, "Text", "_Remesa");
			BindearControlPropiedadMante(txtRefundida, "Text", "_Refundir");

			BindearControlPropiedadMante(txtBanco, "_Codigo", "_Banco");
			// Tag keeps a copy of the record's bank code as it was at binding time.
			txtBanco.Tag = ((PrevisionPago)_ewMante)._Banco;

			BindearControlPropiedadMante(txtPagare, "Text", "_Num_Pag");
			BindearControlPropiedadMante(txtPagareVencim, "Value", "_Fecha_Vencim2");
			BindearControlPropiedadMante(txtPagareImporte, "Text", "_Imppagare");
			BindearControlPropiedadMante(txtCambioDivisaPago, "Text", "_CambioDivisaPago");

			BindearControlPropiedadMante(txtObservaciones, "Text", "_Observacion");

			_Binding_Agrupacion();

            // When the selected index equals the grouping page's TabIndex and the grouping detail
            // has no items, the general page is selected instead, so an empty grouping page is not
            // left on screen.
            if (ewtcPaginas.SelectedIndex == tpAgrupacion.TabIndex && agrupacionPrevisionesPago._Detalle._Items.Count <= 0)
            {
                ewtcPaginas.SelectedIndex = tpGeneral.TabIndex;
            }
		}
        #endregion
        /// <summary>
        /// Grouping object checked at the end of _Binding; it is created together with the form
        /// instance.
        /// </summary>
        brinoria.contabilidad.AgrupacionPrevisionesPago agrupacionPrevisionesPago = new brinoria.contabilidad.AgrupacionPrevisionesPago();

	}
}
