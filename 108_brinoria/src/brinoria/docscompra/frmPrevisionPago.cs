/*
 * Lists supplier payment forecasts in a grid, filtered by supplier, bank, issue and due dates,
 * amount, invoice, currency, status and SEPA scheme, and pays the rows the user ticks. The
 * constructors and `_Init` set the search mode and any fixed supplier, invoice, bank or currency.
 * `OnLoad` prepares the controls and default date ranges from the fiscal-year aliases, and
 * `OnShown` checks the standard accounts, wires the grid events, fills the supplier range and
 * loads the grid. Paying reads the ticked rows of `dtPrev`, passes them to
 * `PrevisionPago_PagarPrevisiones`, asks `frmPago` for date and bank, confirms edge cases and
 * reloads the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using can = brinoria.cliente.UserControls;
using doc = brinoria.docscompra;
using ev = brinoria.docscompra.UserControls;
using ew = brinoria.objetos;
using Diccionarios = brinoria.@global.Diccionarios;

///frmPrevisionPago
namespace brinoria.docscompra
{
	///FormularioPrevisionPago
	public partial class frmPrevisionPago : brinoria.formul.Forms.FormDialog
	{
		/// <summary>
		/// Plain pass-through to `_lRecc`, whose initial value is null.
		/// </summary>
		public bool? _Recc
		{
			get
			{
				return this._lRecc;
			}
			set
			{
				this._lRecc = value;
			}
		}
		/// <summary>
		/// These initializers read the global configuration once, when the form is constructed, so
		/// later changes to those variables do not reach an open form.
		/// </summary>
		private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
		private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
		private string _lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
		private string _lcOperarioTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv")).Trim();
		private string _lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
		private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();
		private int lnFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
		private bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
		private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
		/// <summary>
		/// Amount mask: it formats the totals and gives the decimal places and the ± limit of the
		/// amount filters in `OnShown`.
		/// </summary>
		private ewbase.ewMascara loMascaraImport = new ewbase.ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
		/// <summary>
		/// Holds the loaded forecasts with a boolean "sel" column. It is null until the grid is
		/// loaded, so `ObtenerPrevisionesSeleccionadas` must only run after a load.
		/// </summary>
		private System.Data.DataTable dtPrev = null;
		private System.ComponentModel.BindingList<doc.PrevisionPago> _blstPrevPag = null;
		/// <summary>
		/// When true, `OnLoad` forces the currency combo to `_Divisa` and disables it, overriding
		/// the supplier or company currency.
		/// </summary>
		private bool _lBloquearDivisa;
		private ewbase.ewMascara loMascaraNumRecibos = new ewbase.ewMascara("99,999");

		private bool _bEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
		/// <summary>
		/// Cell position recorded after a successful payment, just before the reload; -1 means none
		/// has been recorded.
		/// </summary>
		private int lnColInd = -1;
		private int lnRowInd = -1;

		public List<doc.PrevisionPago> lstSeleccionadas = null;
		bool _lSelTodas = false;
		/// <summary>
		/// Read by `OnActivated`, which clears it before reloading so the reload runs once per
		/// request.
		/// </summary>
		bool _lForzarRecarga = false;
		bool? _lRecc = null;
		private bool lRecargarFiltrosColumnas = false;
		public bool _lChangeBusqueda = false;
		public string _NumFacturaCompra = "";
		public string _Proveedor = "";
		public string _Banco = "";
		public string _Divisa = "";

		public brinoria.contabilidad.TipoEsquemaRemesaSepaPagos _TipoEsquemaSepaDefecto = contabilidad.TipoEsquemaRemesaSepaPagos.Todos;

		/// <summary>
		/// Drives the accept button text, the remesa button's visibility, and whether the status
		/// and SEPA combos are enabled.
		/// </summary>
		public TipoBusquedaPrevisiones _TipoFormBusqueda;

		private System.ComponentModel.IContainer components;
		private brinoria.objetos.ewbutton btVerPrevision;
		private System.Windows.Forms.Timer timer1;
		private brinoria.objetos.ewbutton btVerFactura;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private brinoria.objetos.ewlabel lblFactura;
		private brinoria.objetos.ewlabel lblProveed;
		private brinoria.txtbox.UserControls.txtProveed txtProveedor;
		private brinoria.objetos.ewlabel lblProveedFin;
		private brinoria.txtbox.UserControls.txtProveed txtProveedorFin;
		private brinoria.txtbox.UserControls.txtBanco txtBancoIni;
		private brinoria.objetos.ewlabel lblBanco;
		private brinoria.objetos.ewlabel lblBancoFin;
		private brinoria.objetos.ewlabel lblFechaVencimIni;
		private brinoria.objetos.ewdatetime txtFechaVencimFin;
		private brinoria.objetos.ewdatetime txtFechaVencimIni;
		private brinoria.objetos.ewlabel lblFechaVencimFin;
		protected brinoria.objetos.ewbutton btRefrescar;
		private brinoria.objetos.ewlabel lblEstado;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPrevisiones;
		private brinoria.objetos.ewgrid ewgridDetalle;
		private brinoria.objetos.ewtextbox ewTxtImporte;
		private brinoria.objetos.ewtextbox ewTxtRecibos;
		private brinoria.objetos.ewtextbox ewTxtEntrega;
		private brinoria.objetos.ewlabel ewlblEntrega;
		private brinoria.objetos.ewlabel ewlblTotalImporte;
		private brinoria.objetos.ewlabel ewlblRecibos;
		private brinoria.objetos.ewlabel lblProveedIni;
		private brinoria.objetos.ewlabel lblBancoIni;
		private brinoria.objetos.ewlabel lblEmision;
		private brinoria.objetos.ewlabel lblVencimiento;
		private brinoria.objetos.ewlabel lblFechaEmisionIni;
		private brinoria.objetos.ewdatetime txtFechaEmisionIni;
		private brinoria.objetos.ewlabel lblFechaEmisionFin;
		private brinoria.objetos.ewdatetime txtFechaEmisionFin;
		private brinoria.objetos.ewlabel ewlabel1;
		private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa1;
		private brinoria.objetos.ewlabel ewDivisa;
		private brinoria.objetos.txtImporte txtImporteIni;
		private brinoria.objetos.ewlabel lblImporte;
		private brinoria.objetos.ewlabel lblFacturaIni;
		private brinoria.objetos.ewpanel _Panel;
		private brinoria.objetos.ewlabel lblImporteFin;
		private brinoria.objetos.txtImporte txtImporteFin;
		private brinoria.objetos.ewlabel lblFacturaFin;
		private brinoria.txtbox.UserControls.txtBanco txtBancoFin;
		private brinoria.objetos.UserControls.txtNumFraMultiDoc txtNumFraMultiDocIni;
		private brinoria.objetos.UserControls.txtNumFraMultiDoc txtNumFraMultiDocFin;
		private brinoria.objetos.ewlabel ewlabel2;
		private brinoria.docscompra.UserControls.ewComboEsquemaSEPAPagos ewComboEsquemaSEPAPagos1;
		private brinoria.objetos.ewComboEstadoPrevisiones ewComboEstadoPrevisionesPago;
		private brinoria.objetos.ewbutton btGenerarRemesa;
		
		#region constructores

		/// <summary>
		/// Every constructor sets `_Pantalla` to the same screen code after `InitializeComponent`.
		/// </summary>
		public frmPrevisionPago()
		{
			this._TipoFormBusqueda = doc.TipoBusquedaPrevisiones.Busqueda;
			InitializeComponent();
			this._Pantalla = "PREVIPR";
		}

		/// <summary>
		/// Sets `Busqueda` mode only when `tlAsiento` is true; otherwise the mode keeps the field's
		/// default value.
		/// </summary>
		public frmPrevisionPago(bool tlAsiento = false, string tcNumFacturaCompra = "")
		{
			if (tlAsiento)
			{
				this._TipoFormBusqueda = doc.TipoBusquedaPrevisiones.Busqueda;
			}
			InitializeComponent();
			this._Pantalla = "PREVIPR";
		}

		public frmPrevisionPago(bool tlBuscar = false)
		{
			if (tlBuscar)
			{
				this._TipoFormBusqueda = doc.TipoBusquedaPrevisiones.Busqueda;
			}
			InitializeComponent();
			this._Pantalla = "PREVIPR";
		}

		/// <summary>
		/// Stores supplier, invoice and currency for later use; `tlAsiento` selects `Asientos` mode
		/// instead of `Busqueda`.
		/// </summary>
		public frmPrevisionPago(string tcProveedor = "", string tcNumFacturaCompra = "", bool tlAsiento = false, string tcDivisa = "")
		{
			this._Proveedor = tcProveedor;
			this._NumFacturaCompra = tcNumFacturaCompra;
			this._Divisa = tcDivisa;

			if (tlAsiento)
			{
				this._TipoFormBusqueda = doc.TipoBusquedaPrevisiones.Asientos;
			}
			InitializeComponent();
			this._Pantalla = "PREVIPR";
		}

		/// <summary>
		/// The bank given here fills both bank range bounds in `OnShown` when it is not blank.
		/// </summary>
		public frmPrevisionPago(string tcProveedor, int tnParam, string tcBanco = "")
		{
			this._Proveedor = tcProveedor;
			this._Banco = tcBanco;
			InitializeComponent();
			this._Pantalla = "PREVIPR";
		}
		#endregion constructores


		//OverrideInit
		public override bool _Init(object[] taParams)
		{
			// The first parameter, if any, becomes the supplier code; an empty array leaves
			// `_Proveedor` unchanged. The method always returns true.
			if (taParams.Length != 0)
			{
				this._Proveedor = Convert.ToString(taParams[0]);
			}
			return true;
		}


		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			//Volver a lanzar la consulta en el caso de volver de un pago/accion
			if (this._lForzarRecarga)
			{
				this._lForzarRecarga = false;
				this._Recargar_Previsiones();
			}
		}

		//OnLoad
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.ewComboEsquemaSEPAPagos1._ModoRemesa = false;
			this.ewPanelPrevisiones.BackColor = base.BackColor;
			this.btVerFactura.Image = global::brinoria.images.Properties.Resources.doc_navigate;
			this.btVerPrevision.Image = global::brinoria.images.Properties.Resources.doc_forecast;
			this.btRefrescar.Image = global::brinoria.images.Properties.Resources.refresh;
			this.btRefrescar.ImageAlign = ContentAlignment.MiddleCenter;
			this.btRefrescar.Text = "&Refrescar";
			this.btRefrescar.TextAlign = ContentAlignment.MiddleRight;
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.txtProveedor._ReadOnly = false;
			this.txtProveedor._Len = this._lnDigitos;
			


			// With wl_torbetro on, the currency is fixed to the company currency and the currency
			// filter is hidden.
			if (this._llTorbetro)
			{ 
				this.cmbDivisa1._Codigo = this._lcMonedaEmpresa;
				this.ewDivisa.Visible = false;
				this.cmbDivisa1.Visible = false;
			}
			// Blank-padding the supplier code to `_lnDigitos` spaces makes it whitespace, so
			// `OnShown` later fills it from `_Proveedor`.
			this.txtProveedor._Codigo = new string(' ', this.txtProveedor._Len);
			this.txtProveedor._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtProveedor_Codigo_Cambiado);
			this.txtProveedorFin._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.Evento_txtProveedorFin_Codigo_Cambiado);
			this.txtBancoIni._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.Evento_txtBancoIni_Codigo_Cambiado);
			this.txtBancoFin._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.Evento_txtBancoFin_Codigo_Cambiado);
			this.ewTxtImporte.ReadOnly = true;
			this.ewTxtEntrega.ReadOnly = true;
			this.ewTxtRecibos.ReadOnly = true;
			// The totals start at zero, formatted with the same masks used for real values.
			this.ewTxtImporte.Text = (0.00m).ToString(this.loMascaraImport._Mascara_Net);
			this.ewTxtEntrega.Text = (0.00m).ToString(this.loMascaraImport._Mascara_Net);
			this.ewTxtRecibos.Text = 0.ToString(this.loMascaraNumRecibos._Mascara_Net);
			this.ewTxtImporte.TextAlign = HorizontalAlignment.Right;
			this.ewTxtEntrega.TextAlign = HorizontalAlignment.Right;
			this.ewTxtRecibos.TextAlign = HorizontalAlignment.Right;
			this.btVerPrevision.Enabled = false;
			this.btVerFactura.Enabled = false;
            DateTime ldFechaIni;
            DateTime ldFechaFin;

            // The period bounds give the month and day; the years come from the first and last
            // fiscal-year alias keys, which `Convert.ToInt16` requires to be numeric.
            ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            //Dado que las bases de datos no son compatibles entre s la fecha de ejercicio completo 01/01/1900-31/12/9999
            // como por ejemplo en ms-sql que el formato de fecha va entre 01/01/1753-31/12/9999, consideramos el
            //primer ao de ejercicio y sus correspondientes fechas (es vlido ya que el programa solo permite 
            //ejercicios partidos en aos naturales)
            ldFechaIni = new DateTime(Convert.ToInt16(db.DB._oAliasDBEjer.First().Key), ldFechaIni.Month, ldFechaIni.Day);
            // Example: alias keys 2019 to 2023 with a period of 01/01 to 31/12 give 01/01/2019 to
            // 31/12/2023. In a split year, element [1] of `FechasEjercicio` for the last key is
            // used instead.
            if (!_bEjercicioPartido)
            {//Ejercicio NO partido, cogemos la ltima fecha de fin de perodos
                ldFechaFin = new DateTime(Convert.ToInt16(db.DB._oAliasDBEjer.Last().Key), ldFechaFin.Month, ldFechaFin.Day);
            }
            else
            {//Aqu cogemos la fecha del ltimo perodo de fin de ejercicio, pues no todos.
                doc.PrevisionPago pos = new doc.PrevisionPago();
                ldFechaFin = Convert.ToDateTime(pos.FechasEjercicio(db.DB._oAliasDBEjer.Last().Key)[1]);
            }

            string lcFecIni = ldFechaIni.ToString(EW_GLOBAL._CustomFormatDate);
            string lcFecFin = ldFechaFin.ToString(EW_GLOBAL._CustomFormatDate);
            // Issue and due ranges share the same start date; the issue range ends on the last
            // fiscal end date.
            this.txtFechaEmisionIni.Value = this.txtFechaVencimIni.Value = Convert.ToDateTime(lcFecIni);
            this.txtFechaEmisionFin.Value = Convert.ToDateTime(lcFecFin);

            // The due range reaches one year further, so forecasts falling due after the last
            // fiscal year still match. Example: 31/12/2023 becomes 31/12/2024.
            ldFechaFin = ldFechaFin.AddYears(1);
            lcFecFin = ldFechaFin.ToString(EW_GLOBAL._CustomFormatDate);
            this.txtFechaVencimFin.Value = Convert.ToDateTime(lcFecFin);

			string lcMax = string.Empty;
			string lcMin = string.Empty;
			// `Substring(0,2)` needs `wc_banco` to have at least two characters after trimming.
			// Both bank bounds start empty whatever this query returns.
			functions.FUNCTIONS._MaxMin("CODIGO", "CUENTAS", ref lcMax, ref lcMin, "GESTION", "codigo like '" + Convert.ToString(EW_GLOBAL._GetVariable("wc_banco")).Trim().Substring(0,2) + "%'", "");
			this.txtBancoIni._Codigo = string.Empty;
			this.txtBancoFin._Codigo = string.Empty;

			lcMax = lcMin = string.Empty;
			// The invoice end bound takes the value returned in `lcMin`.
			functions.FUNCTIONS._MaxMin("FACTURA", "PREVIS", ref lcMax, ref lcMin, "COMUNES", "", "");
            this.txtNumFraMultiDocFin._Factura = lcMin;

			// Only `Busqueda` mode labels the accept button as generating a payment.
			if (this._TipoFormBusqueda == TipoBusquedaPrevisiones.Busqueda)
			{
				this.btDocAceptar1.Text = "&Generar pago";
			}
			else 
			{
				this.btDocAceptar1.Text = "&Aceptar";
			}

			// The remesa button shows only in `Busqueda` mode, but its click handler is attached
			// on every load.
			this.btGenerarRemesa.Visible = this._TipoFormBusqueda.Equals(TipoBusquedaPrevisiones.Busqueda);
			this.btGenerarRemesa.Click += new EventHandler(this.FrmPrevisionPago_CrearRemesa_Click);

			// `ln3ro` is the gap between accept and cancel. The remesa button sits that far to the
			// left of accept; for example, accept X=500, width 100 and cancel X=610 give a gap of
			// 10 and a remesa X of 390.
			this.btDocAceptar1.Size = this.btVerFactura.Size;
			this.btDocCancelar1.Size = this.btVerFactura.Size;
			this.btGenerarRemesa.Size = this.btDocAceptar1.Size;
			int ln3ro = this.btDocCancelar1.Location.X - this.btDocAceptar1.Location.X - this.btDocAceptar1.Width;
			this.btGenerarRemesa.Location = new Point(this.btDocAceptar1.Location.X - this.btDocAceptar1.Width - ln3ro, this.btDocAceptar1.Location.Y);

			// The status combo starts on pending forecasts in payment mode and can be changed only
			// in `Busqueda` mode.
			ewComboEstadoPrevisionesPago._ModoPago = true;
			ewComboEstadoPrevisionesPago._EstadoPrevisiones = brinoria.contabilidad.eEstadoPrevisiones.Pendientes;
			this.ewComboEstadoPrevisionesPago.Enabled = (this._TipoFormBusqueda == TipoBusquedaPrevisiones.Busqueda);


			if (_TipoEsquemaSepaDefecto != brinoria.contabilidad.TipoEsquemaRemesaSepaPagos.SEPA_SCT)
			{
				_TipoEsquemaSepaDefecto = brinoria.contabilidad.TipoEsquemaRemesaSepaPagos.Todos;
			}

			this.ewComboEsquemaSEPAPagos1._TipoSEPA = _TipoEsquemaSepaDefecto;
			// The SEPA scheme is fixed in `Remesas` and `Pagares` modes.
			this.ewComboEsquemaSEPAPagos1.Enabled = !(this._TipoFormBusqueda == TipoBusquedaPrevisiones.Remesas || this._TipoFormBusqueda == TipoBusquedaPrevisiones.Pagares);
			SuprimirOpcionTodas();

			// The supplier's own currency wins, except in `Pagares` mode; a blank result falls
			// back to the company currency `wc_moneda`.
			string lcDivisaProv = "";
			//Si detecta código de proveedor, saco la divisa del mismo
			if (_Proveedor != "" && _TipoFormBusqueda != doc.TipoBusquedaPrevisiones.Pagares) 
			{ 
				Proveedor pro = new Proveedor(_Proveedor); 
				lcDivisaProv = pro._Moneda; 
			} 
			if (String.IsNullOrWhiteSpace(lcDivisaProv)) 
			{ 
				lcDivisaProv = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
			}
			this.cmbDivisa1._Codigo = lcDivisaProv;
			if (this._lBloquearDivisa)
			{
				this.cmbDivisa1._Codigo = this._Divisa;
				this.cmbDivisa1.Enabled = false;
			}
			
			// In `Agrupaciones` mode the supplier range cannot be edited.
			if (this._TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones)
			{
				this.txtProveedor._ReadOnly = true;
				this.txtProveedorFin._ReadOnly = true;
			}
		}
		//OnShown
		protected override void OnShown(EventArgs e)
		{
            String lcCtacobro = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec"));

			base.OnShown(e);
			// Each of these accounts needs at least three characters because `Substring(0,3)`
			// below reads them. If any is shorter, the grid is still loaded, then the error is
			// shown and the grid handlers and filters below are skipped.
			if (EW_GLOBAL._GetVariable("wc_remupenpag").ToString().Trim().Length < 3 ||
				EW_GLOBAL._GetVariable("wc_proveed").ToString().Trim().Length < 3 ||
				EW_GLOBAL._GetVariable("wc_acreed").ToString().Trim().Length < 3)
			{
				this._Recargar_Previsiones();
				functions.FUNCTIONS._MessageBox("No se pueden mostrar las previsiones. " + System.Environment.NewLine + "Informe todas las cuentas en la configuración de 'Cuenta contables estándar' en el menú 'Archivos' de 'Contabilidad'.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
				return;
			}
			// Grid and currency handlers are wired here, after the account check, so they are
			// absent when that check fails.
			this.ewgridDetalle.CellContentClick += new DataGridViewCellEventHandler(this.ewgridDetalle_CellContentClick);
			this.ewgridDetalle.CellContentDoubleClick += new DataGridViewCellEventHandler(this.ewgridDetalle_CellContentDoubleClick);
			this.ewgridDetalle._Event_ToggleSeleccionCheck += new brinoria.objetos.ewgrid._ToggleSeleccionCheck(EwgridDetalle__Event_ToggleSeleccionCheck);
			this.ewgridDetalle.CellValidating += new DataGridViewCellValidatingEventHandler(this.ewgridDetalle_CellValidating);
			this.ewgridDetalle.CellValidated += new DataGridViewCellEventHandler(this.ewgridDetalle_CellValidated);
			this.cmbDivisa1._Codigo_Cambiado_Before_Extended +=new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(CmbDivisa1__Codigo_Cambiado_Before_Extended);
			
			// With no supplier, the range spans every account whose code starts with the first
			// three characters of the three standard accounts, a supplier prefix or a short- or
			// long-term debt account. For example, `wc_proveed` "400000" adds "codigo like
			// '400%'". `TrimEnd` with an empty array trims trailing whitespace.
			if (string.IsNullOrWhiteSpace(this._Proveedor))
			{
				string lcCodigoMax = string.Empty;
				string lcCodigoMin = string.Empty;
				string lcMascaraPrefijosGenerales = " codigo like '" + Convert.ToString(EW_GLOBAL._GetVariable("wc_remupenpag")).Trim().Substring(0,3) + "%' OR  codigo like '" + Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed")).Trim().Substring(0,3) + "%' OR  codigo like '" + Convert.ToString(EW_GLOBAL._GetVariable("wc_acreed")).Trim().Substring(0,3) + "%' ";

				DataTable lPrefProve = contabilidad.CONTABILIDAD._PrefijosProveedores();
				foreach (DataRow loFila in lPrefProve.Rows)
				{
					lcMascaraPrefijosGenerales = lcMascaraPrefijosGenerales + " OR CODIGO LIKE '" + Convert.ToString(loFila["codigo"]).TrimEnd(new Char[] { }) + "%' ";
				}
				DataTable lPrefCuentasDeuda = contabilidad.CONTABILIDAD._CuentasDeudaCortoLargoPlazo();
				foreach (DataRow loFila in lPrefCuentasDeuda.Rows)
				{
					lcMascaraPrefijosGenerales = lcMascaraPrefijosGenerales + " OR CODIGO LIKE '" + Convert.ToString(loFila["codigo"]).TrimEnd(new Char[] { }) + "%' ";
				}
				functions.FUNCTIONS._MaxMin("CODIGO", "CUENTAS", ref lcCodigoMax, ref lcCodigoMin, "GESTION", lcMascaraPrefijosGenerales, "");
				this.txtProveedor._Codigo = lcCodigoMax;
				this.txtProveedorFin._Codigo = lcCodigoMin;
			}
			else
			{
				// Still whitespace from `OnLoad` on first show, so both bounds become the given
				// supplier.
				if (string.IsNullOrWhiteSpace(this.txtProveedor._Codigo))
				{
					this.txtProveedor._Codigo = this._Proveedor;
					this.txtProveedorFin._Codigo = this._Proveedor;
				}
			}

			if (!string.IsNullOrWhiteSpace(this._Banco))
			{
				this.txtBancoIni._Codigo = this._Banco;
				this.txtBancoFin._Codigo = this._Banco;
			}

			// The amount filter spans from minus to plus the mask's maximum, with the mask's
			// decimal places.
			this.txtImporteIni.DecimalPlaces = this.loMascaraImport._Num_Decimales;
			this.txtImporteFin.DecimalPlaces = this.loMascaraImport._Num_Decimales;
			this.txtImporteIni.Text = Convert.ToString(-this.loMascaraImport._Rango_Max);
			this.txtImporteFin.Text = Convert.ToString(+this.loMascaraImport._Rango_Max);
			this.timer1.Enabled = true;
			this._Recargar_Previsiones();
		}


		#region NuevoFuncionamientoPago
		/// <summary>
		/// Builds one `PrevisionPago` per row whose "sel" is true, from its company, period,
		/// invoice, order, pending amount, supplier and currency, and copies the payment amount.
		/// The currency amount is copied only when the form's `_Divisa` field, not the combo,
		/// differs from the company currency. Every item gets `_Sel` true, so the filter keeps them
		/// all; the result is sorted by `_Importe` ascending and is empty when nothing is ticked.
		/// </summary>
		private List<doc.PrevisionPago> ObtenerPrevisionesSeleccionadas()
		{
			_blstPrevPag = null;
			List<doc.PrevisionPago> lstPrevSel = new List<PrevisionPago>();

			IEnumerable<DataRow> lPrevSeleccionadas = this.dtPrev.AsEnumerable().Where(p => Convert.ToBoolean(p["sel"]));

			if (lPrevSeleccionadas != null && lPrevSeleccionadas.Count() > 0)
			{
				foreach (DataRow lioDataFila in lPrevSeleccionadas)
				{
					string lcEmpresa = Convert.ToString(lioDataFila["empresa"]);
					int lnPeriodo = Convert.ToInt32(lioDataFila["periodo"]);

					string lcFactura = Convert.ToString(lioDataFila["factura"]);
					int lnOrden = Convert.ToInt32(lioDataFila["orden"]);
					int lnImpAsiento = Convert.ToInt32(lioDataFila["pendiente"]);
					string lcProveedor = Convert.ToString(lioDataFila["proveedor"]);
					string lcDivisa = Convert.ToString(lioDataFila["divisa"]);
					doc.PrevisionPago loPrev = new doc.PrevisionPago(lcEmpresa, lcProveedor, lcFactura, lnOrden, lnImpAsiento, lnPeriodo, lcDivisa);
					lstPrevSel.Add(loPrev);
					loPrev._Sel = true;
					loPrev._Entrega = Convert.ToDecimal(lioDataFila["entrega"]);
					if (this._Divisa != brinoria.@global.EW_GLOBAL._Empresa._Moneda)
					{
						loPrev._EntregaDiv = Convert.ToDecimal(lioDataFila["divisa_entrega"]);
					}
				}
			}
			_blstPrevPag = new BindingList<PrevisionPago>(lstPrevSel);
			
			List<doc.PrevisionPago> liLstPrev = new List<doc.PrevisionPago>(_blstPrevPag);
			return liLstPrev.FindAll(p => p._Sel == true).OrderBy(p => p._Importe).ToList();
		}
		/// <summary>
		/// Order matters: the list is validated, then `frmPago` supplies date, bank and exchange
		/// rate, then the fiscal-year and exchange-difference questions are asked, and only then is
		/// the payment made.
		/// </summary>
		private void FrmPrevisionPago_PagarPrevisiones_Click(object sender, EventArgs e)
		{
			doc.Clases.PrevisionPago_PagarPrevisiones loPagoPrevisiones = new doc.Clases.PrevisionPago_PagarPrevisiones(this.cmbDivisa1._Codigo);

			// Stops with the class's own error text when it rejects the selection.
			if (!loPagoPrevisiones.EstablecerElementos(this.ObtenerPrevisionesSeleccionadas()))
			{
				this.DialogResult = base._MessageBox(loPagoPrevisiones._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);

				return;
			}

			// `[0]` is read only after `EstablecerElementos` accepted the list; its due date and
			// the single-row flag are passed to `frmPago`.
			bool lbUnasolaPrevision = loPagoPrevisiones._PrevisionesSeleccionadas.Count == 1;

            brinoria.formul.Forms.frmPago loAlert = new brinoria.formul.Forms.frmPago(this._Proveedor, this._TipoFormBusqueda == TipoBusquedaPrevisiones.Asientos,
																						loPagoPrevisiones._Prevision, loPagoPrevisiones._Prevision._Banco, lbUnasolaPrevision, loPagoPrevisiones._PrevisionesSeleccionadas[0]._Fecha_Vencim
																						);

			loAlert._ShowDialog();

			// Payment method and operator are copied only when a TPV cash register is configured.
			if (loAlert.DialogResult == DialogResult.OK)
			{
				//Hay que pasar la fecha del asiento contable a la clase 
				loPagoPrevisiones._FechaAsiento = (DateTime)loAlert._Fecha;
				loPagoPrevisiones._Banco = loAlert._Banco;
				loPagoPrevisiones._Cambio = loAlert._Cambio;
				if (!string.IsNullOrWhiteSpace(this._lcCajaTPV))
				{
					loPagoPrevisiones._Fpago = loAlert._Fpago;
					loPagoPrevisiones._Operario = loAlert._Operario;
				}
			}
			else
			{
				// Setting `DialogResult` to `None` keeps this dialog open after the payment form
				// is cancelled.
				this.DialogResult = DialogResult.None;

				return;
			}

			// Any answer other than Yes cancels the payment.
			if (loPagoPrevisiones.FechaFueraDeEjercicio())
			{
				if (System.Windows.Forms.DialogResult.Yes !=
				this._MessageBox("Fecha de pago de la previsión (asiento de pago) no está dentro del margen de fechas del ejercicio vigente." +
				Environment.NewLine + Environment.NewLine + "¿ Desea continuar con el pago ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No))
				{
					return;
				}
			}

			// The default button is No, so exchange differences are booked only on an explicit
			// Yes.
			if (loPagoPrevisiones.ContieneDiferenciasDeCambio())
			{
				string lcMensajePreguntaFinal1;
				DialogResult loRespuestaPrevisionesAsientos1;

				lcMensajePreguntaFinal1 = "Se han detectado diferencias de cambio.¿Desea contabilizar dichas diferencias?";
				loRespuestaPrevisionesAsientos1 = this._MessageBox(lcMensajePreguntaFinal1, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.None);
				loPagoPrevisiones._ContabilizarDiferenciasCambio = loRespuestaPrevisionesAsientos1 == DialogResult.Yes;
			}

			// On success, the column filters, sort order and current cell are saved before the
			// grid reloads. On failure, a generic message replaces an empty error text.
			if (loPagoPrevisiones.PagarPrevisiones())
			{
				ewgridDetalle._PanelFiltrosColumnas._BackupFiltros();
				ewgridDetalle._PanelFiltrosColumnas._BackupOrder();

				if (ewgridDetalle.CurrentCell != null)
				{
					lnColInd = ewgridDetalle.CurrentCell.ColumnIndex;
					lnRowInd = ewgridDetalle.CurrentCell.RowIndex;
				}
				
				this._Recargar_Previsiones();
			}
			else
			{
				string lcMessage = loPagoPrevisiones._ErrorMessage;

				if (string.IsNullOrWhiteSpace(lcMessage))
				{
					lcMessage = "Se ha producido un error al ejecutar la operación de pago de previsiones.";
				}

				this.DialogResult = base._MessageBox(lcMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
			}
		}
		#endregion NuevoFuncionamientoPago
	}
}
