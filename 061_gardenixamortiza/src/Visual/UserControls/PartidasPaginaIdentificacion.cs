/*
 * Provides one tab page of the Partidas maintenance form, where a fixed asset's identification,
 * purchase, sale and regularization-history data are edited. The constructor stores the
 * maintenance object and the owning form, and OnLoad wires the control events. _BloquearControles
 * sets which fields are visible and editable, and _Binding links each control to a Partidas
 * property and then fills the history grid. _Binding also works out when the "invoice not found"
 * icons show. The purchase invoice-search handlers apply the same icon rule after a search.
 */
using gardenix.amortiza.Negocio.Mantes;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.amortiza.Visual.UserControls
{
	public partial class PartidasPaginaIdentificacion : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
	{
		/// <summary>
		/// Set at the start of _Binding and cleared at its last line, so it is true while the
		/// controls are being filled from the record.
		/// </summary>
		bool _lCargando;
		private System.ComponentModel.IContainer components;
		private ewtabcontrol ewtabProrrata;
		private TabPage tabPageAdquisicion;
		private ewFlowLayoutPanel ewFlowAdquisicionCompra;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelAdquisicionCompra;
		private ewpanel ewpanelCompra;
		private ewFlowLayoutPanel ewFlowAdquisicionGeneral;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelAquisicionGeneral;
		private ewpanel ewpanelGeneral;
		private TabPage tabPageEntrega;
		private ewdate txtFechaOperacion;
		private ewdate txtFechaAdquisicion;
		private ewlabel ewlabelFechaAdquisicion;
		private ewlabel ewlabelFechaOperacion;
		private txtImporte txtCuotaDeducible;
		private ewlabel ewlabelCuotaDeducible;
		private txtImporte txtCuotaSoportada;
		private ewlabel ewlabelCuotaSoportada;
		private brinoria.docscompra.UserControls.txtFacturaDocCompra txtFacturaCompra;
		private brinoria.txtbox.UserControls.txtProveed txtProveedor;
		private txtImporte txtBaseImponible;
		private ewlabel ewlabelBaseImponible;
		private ewlabel ewlabelFacturaCompra;
		private ewlabel ewlabelProveedor;
		private ewdate txtFechaInicioUso;
		private ewlabel ewlabelFechaInicioUso;
		private ewnumericupdown txtPorcentajeProrrata;
		private ewlabel ewlabelPorcentajeProrrata;
		private ewFlowLayoutPanel ewFlowPanelEntrega;
		private ewFlowLayoutPanel ewFlowPanelEntregaDatos;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelEntregaDatos;
		private ewpanel ewpanelEntrega;
		private ewpanel ewpanelFamilia;
		private ewFlowLayoutPanel ewFlowPanelGeneralesOpciones;
		private ewdate txtFechaEntrega;
		private ewlabel ewlabelFechaEntrega;
		private brinoria.docsven.UserControls.txtFacturaDoc txtFacturaVenta;
		private ewlabel ewlabelFacturaVenta;
		private txtImporte txtCuotaRepercutida;
		private ewlabel ewlabelCuotaRepercutida;
		private txtImporte txtBaseImponibleVenta;
		private ewlabel ewlabelBaseImponibleVenta;
		private ewFlowLayoutPanel ewFlowPanelAdquisicion;
		private ewlabel ewlabelIdentificacion;
		private ewcombobox cmbIdentificacion;
		private ewnumericupdown txtPorcentajeProrrataVenta;
		private ewlabel ewlabelPorcentajeProrrataVenta;
		private ewlabel ewlabelTipoIVA;
		private brinoria.txtbox.UserControls.txtTipoIva txtTipoIva;
		private TabPage tabPageRegularización;
		private ewgrid ewgridRegularizacion;
		private ewFlowLayoutPanel ewFlowPanelRegularizacion;
		private ewFlowLayoutPanel ewFlowPanelHistorico;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelHistorico;
		private ewpanel ewpanelGrid;
		private brinoria.botones.btBrowFacturasSII btBrowFacturasCompra;
		private ewImagen ewInfoCompra;
		private ewToolTip ewToolTipPartida;
		private ewImagen ewInfoVenta;
		private brinoria.botones.btBrowFacturasSII btBrowFacturasVenta;
		private brinoria.txtbox.UserControls.txtCliente txtClienteVenta;
		private ewlabel ewlabel3;
		private TabPage tabPageIdentificacion;
		private ewFlowLayoutPanel ewFlowDatosIdentificacion;
		private ewFlowLayoutPanel ewFlowDatosIdentificacionGeneral;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelDatosGenerales;
		private ewpanel ewPanelNumero;
		private ewtextbox txtNumero;
		private ewlabel ewLabNumero;
		private ewpanel ewPanelMatricula;
		private ewtextbox txtMatricula;
		private ewlabel ewLabMatricula;
		private ewpanel ewPanelValorSuelo;
		private txtImporte txtValorSuelo;
		private ewlabel ewLabValorSuelo;
		private ewpanel ewPanelValorConstruccion;
		private txtImporte txtValorConstruccion;
		private ewlabel ewLabValorConstruccion;
		private ewpanel exPanelReferenciaCatastral;
		private brinoria.txtbox.UserControls.txtReferenciaCatastral txtReferenciaCatastral;
		private ewlabel ewLabReferenciaCatastral;
		private ewpanel ewPanelOtrosDatos;
		private ewtextbox txtOtrosDatos;
		private ewlabel ewLabOtrosDatos;
		private ewpanel ewPanelTipoBien;
		private txtTipoBien txtTipoBien;
		private ewlabel ewLabTipoBien;
		private ewpanel ewPanelTitulo;
		private txtTitulo txtTitulo;
		private ewlabel ewLabTitulo;
		private ewpanel ewPanelTipoVehiculo;
		private txtTipoVehiculo txtTipoVehiculo;
		private ewlabel ewLabTipoVehiculo;
		/// <summary>
		/// Read once per instance from a global setting and converted to bool. It drives only the
		/// visibility of the prorrata and identification fields in _BloquearControles.
		/// </summary>
		bool _llProrrata = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));

		#region Constructores
		/// <summary>
		/// Only builds the controls. It does not assign _ewMante, which _BloquearControles and
		/// _Binding both dereference.
		/// </summary>
		public PartidasPaginaIdentificacion()
		{
			InitializeComponent();
		}

		public PartidasPaginaIdentificacion(brinoria.ewbase.ewMante toPartida, brinoria.formul.FormBase loForm = null)
		{
			InitializeComponent();
			// Outside the designer, keeps the record and the form for later use. loForm may stay
			// null, because EwtabProrrata_SelectedIndexChanged tests its type before using it.
			if (!this.DesignMode)
			{
                _ewMante = toPartida;
                _oForm = loForm;
				ConstructorVarios();
			}
		}
		#endregion

		#region Constructor varios
		void ConstructorVarios()
		{
			ewInfoCompra.Image = ewInfoVenta.Image = brinoria.images.Properties.Resources.info_16;

			ewToolTipPartida.SetToolTip(ewInfoCompra, "La factura introducida no existe en " + Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_nameproducto")));
			ewToolTipPartida.SetToolTip(ewInfoVenta, "La factura introducida no existe en " + Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_nameproducto")));

			// The order of these items sets the stored value, because the combo is bound by
			// SelectedIndex to _Identificacion_Sujeta_Exenta: 0 is "Sujeta no exenta" and 1 is
			// "Exenta".
			cmbIdentificacion.Items.Add("Sujeta no exenta");
			cmbIdentificacion.Items.Add("Exenta");

			// Turns on data-annotation validation for the cadastral reference box.
			txtReferenciaCatastral._DataAnnotationValidation = true;
		}
		#endregion

		#region Eventos Controles

		/// <summary>
		/// Runs the base wiring first, then attaches this page's tab, purchase-invoice and
		/// sale-invoice handlers.
		/// </summary>
		protected override void eventosControles()
		{
			base.eventosControles();

			ewtabProrrata.SelectedIndexChanged += EwtabProrrata_SelectedIndexChanged;

			txtFacturaCompra.Enter += TxtFacturaCompra_Enter;
			txtFacturaCompra.Leave += TxtFacturaCompra_Leave;
			txtProveedor._Codigo_Cambiado_Before_Extended += TxtProveedor__Codigo_Cambiado_Before_Extended;
			txtProveedor._Codigo_Cambiado += TxtProveedor__Codigo_Cambiado;
			btBrowFacturasCompra._Click_Before_Extended += BtBrowFacturasCompra__Click_Before_Extended;
			btBrowFacturasCompra._Click_After += BtBrowFacturasCompra__Click_After;

			txtFacturaVenta.Enter += TxtFacturaVenta_Enter;
			txtFacturaVenta.Leave += TxtFacturaVenta_Leave;
			txtClienteVenta._Codigo_Cambiado += TxtClienteVenta__Codigo_Cambiado;
			btBrowFacturasVenta._Click_Before_Extended += BtBrowFacturasVenta__Click_Before_Extended;
			btBrowFacturasVenta._Click_After += BtBrowFacturasVenta__Click_After;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Handlers are attached here, after the base load, rather than in the constructor.
			eventosControles();
		}
		#endregion

		private void EwtabProrrata_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The stamp lives on frmPartidas, so it is refreshed only when the owning form is that
			// type. A null form fails the test.
			if (_oForm is Forms.frmPartidas)
			{
				((Forms.frmPartidas)_oForm).ewSelloBaja.Refresh();
			}
		}

		/// <summary>
		/// Purchase and identification fields follow the read-only flag alone. Sale fields are also
		/// locked when the record is in the Borrado state. For example, with llReadOnlyPaginas
		/// false and state Borrado, the supplier stays editable but the client, sale invoice and
		/// sale amounts are locked.
		/// </summary>
		public override void _BloquearControles(bool llReadOnlyPaginas)
		{
			bool llReadOnly = llReadOnlyPaginas;

			// Visibility depends only on the global prorrata setting, whatever the read-only flag
			// is.
			ewlabelPorcentajeProrrata.Visible = _llProrrata;
			txtPorcentajeProrrata.Visible = _llProrrata;
			ewlabelPorcentajeProrrataVenta.Visible = _llProrrata;
			txtPorcentajeProrrataVenta.Visible = _llProrrata;
			ewlabelIdentificacion.Visible = _llProrrata;
			cmbIdentificacion.Visible = _llProrrata;

			txtFechaAdquisicion.Enabled = !llReadOnly;
			txtFechaOperacion.Enabled = !llReadOnly;
			btBrowFacturasCompra.Enabled = !llReadOnly;
			txtFacturaCompra._ReadOnly = llReadOnly;
			txtProveedor._ReadOnly = llReadOnly;
			txtTipoIva._ReadOnly = llReadOnly;
			txtBaseImponible._ReadOnly = llReadOnly;
			txtCuotaSoportada._ReadOnly = llReadOnly;
			txtCuotaDeducible._ReadOnly = llReadOnly;
			txtPorcentajeProrrata._ReadOnly = llReadOnly;

			this.txtTitulo.Enabled = !llReadOnlyPaginas;
			this.txtTipoBien.Enabled = !llReadOnlyPaginas;
			this.txtTipoVehiculo.Enabled = !llReadOnlyPaginas;
			txtNumero.Enabled = !llReadOnlyPaginas;
			txtMatricula.Enabled = !llReadOnlyPaginas;
			txtValorSuelo.Enabled = !llReadOnlyPaginas;
			txtValorConstruccion.Enabled = !llReadOnlyPaginas;
			txtReferenciaCatastral.Enabled = !llReadOnlyPaginas;
			txtOtrosDatos.Enabled = !llReadOnlyPaginas;

			// The amortization start date is never editable on this page.
			txtFechaInicioUso.Enabled = false;
			btBrowFacturasVenta.Enabled = (!llReadOnlyPaginas && (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.Borrado));
			txtFechaEntrega.Enabled = (!llReadOnlyPaginas && (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.Borrado));

			txtClienteVenta._ReadOnly = llReadOnlyPaginas || _ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.Borrado;
			txtFacturaVenta._ReadOnly = llReadOnlyPaginas || _ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.Borrado;
			txtBaseImponibleVenta._ReadOnly = llReadOnlyPaginas || _ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.Borrado;
			txtCuotaRepercutida._ReadOnly = llReadOnlyPaginas || _ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.Borrado;

			cmbIdentificacion.Enabled = (!llReadOnlyPaginas && (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.Borrado));
			// The sale prorrata percentage is always read-only, even when the page is editable.
			txtPorcentajeProrrataVenta._ReadOnly = true;
		}

		/// <summary>
		/// Requires _ewMante to be a Partidas. The "as" cast gives null otherwise, and toPartida is
		/// dereferenced further down.
		/// </summary>
		public override void _Binding()
		{
			_lCargando = true;
			var toPartida = _ewMante as Partidas;
			// For a record being entered new, the four date pickers are left unbound. For any
			// other state they are checked first, so each shows a date, and then bound.
			if (_ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
			{
				if (txtFechaAdquisicion.Checked == false)
				{
					txtFechaAdquisicion.Checked = true;
				}

				if (txtFechaOperacion.Checked == false)
				{
					txtFechaOperacion.Checked = true;
				}

				if (txtFechaInicioUso.Checked == false)
				{
					txtFechaInicioUso.Checked = true;
				}

				bindearControlPropiedadMante(txtFechaAdquisicion, _ewMante, "Value", "_Fecha_Adquisicion_Bien");
				bindearControlPropiedadMante(txtFechaOperacion, _ewMante, "Value", "_Fecha_Operacion_Bien");
				// Unlike the other dates, the start-of-amortization date is bound through Text
				// rather than Value.
				bindearControlPropiedadMante(txtFechaInicioUso, _ewMante, "Text", "_Fecha_Inicio_Amortizacion");
				bindearControlPropiedadMante(txtFechaEntrega, _ewMante, "Value", "_Fecha_Entrega_Bien");
			}
			bindearControlPropiedadMante(txtFacturaCompra, _ewMante, "_Factura", "_Factura_Compra");
			bindearControlPropiedadMante(txtProveedor, _ewMante, "_Codigo", "_Proveedor_Compra");
			bindearControlPropiedadMante(txtTipoIva, _ewMante, "_Codigo", "_Tipo_IVA");
			bindearControlPropiedadMante(txtBaseImponible, _ewMante, "Value", "_Base_Imponible");
			bindearControlPropiedadMante(txtCuotaSoportada, _ewMante, "Value", "_Cuota_Soportada");
			bindearControlPropiedadMante(txtCuotaDeducible, _ewMante, "Value", "_Cuota_Deducible");
			bindearControlPropiedadMante(txtPorcentajeProrrata, _ewMante, "Text", "_Porcentaje_Prorrata");
			bindearControlPropiedadMante(this.txtTitulo, _ewMante, "_Codigo", "_Titulo");
			bindearControlPropiedadMante(this.txtTipoBien, _ewMante, "_Codigo", "_TipoBien");
			bindearControlPropiedadMante(this.txtTipoVehiculo, _ewMante, "_Codigo", "_TipoVehiculo");
			bindearControlPropiedadMante(txtNumero, _ewMante, "Text", "_Numero");
			bindearControlPropiedadMante(txtMatricula, _ewMante, "Text", "_Matricula");
			bindearControlPropiedadMante(txtValorSuelo, _ewMante, "Value", "_ValorSuelo");
			bindearControlPropiedadMante(txtValorConstruccion, _ewMante, "Value", "_ValorConstruccion");
			bindearControlPropiedadMante(txtReferenciaCatastral, _ewMante, "_Codigo", "_Referencia_Catastral");
			bindearControlPropiedadMante(txtOtrosDatos, _ewMante, "Text", "_OtrosDatos");
			bindearControlPropiedadMante(txtClienteVenta, _ewMante, "_Codigo", "_Cliente_Venta");
			bindearControlPropiedadMante(txtFacturaVenta, _ewMante, "_Factura", "_Factura_Venta");
			// Right after binding, the sale invoice value is copied straight from the record onto
			// the control.
			txtFacturaVenta._Factura = toPartida._Factura_Venta;
			bindearControlPropiedadMante(txtBaseImponibleVenta, _ewMante, "Value", "_Base_Imponible_Venta");
			bindearControlPropiedadMante(txtCuotaRepercutida, _ewMante, "Value", "_Cuota_Repercutida");
			bindearControlPropiedadMante(cmbIdentificacion, _ewMante, "SelectedIndex", "_Identificacion_Sujeta_Exenta");

			// Rebuilds the history grid each time the page is bound.
			_Binding_Regularizacion(toPartida);

			// The purchase info icon shows when an invoice and a supplier are filled in but no
			// purchase entry is linked. For example, invoice set, supplier set and _Asi_Compra
			// empty shows the icon. The sale icon checks only the invoice and the sale entry, not
			// the client.
			ewInfoCompra.Visible = (!string.IsNullOrWhiteSpace(((Partidas)_ewMante)._Factura_Compra) && !string.IsNullOrWhiteSpace(((Partidas)_ewMante)._Proveedor_Compra) && string.IsNullOrWhiteSpace(((Partidas)_ewMante)._Asi_Compra));
			ewInfoVenta.Visible = (!string.IsNullOrWhiteSpace(((Partidas)_ewMante)._Factura_Venta) && string.IsNullOrWhiteSpace(((Partidas)_ewMante)._Asi_Venta));
			_lCargando = false;
		}

		/// <summary>
		/// Builds the regularization grid by hand from the history table for this record.
		/// </summary>
		void _Binding_Regularizacion(Partidas toPartidas)
		{
			DataTable ldtRegularizacion = new DataTable();
			ldtRegularizacion = toPartidas._HistoricoRegularizacion();
			// Clearing first keeps repeated bindings from adding the columns twice. With
			// AutoGenerateColumns off, only the four columns defined below appear.
			ewgridRegularizacion.Columns.Clear();
			ewgridRegularizacion.AutoGenerateColumns = false;
			ewgridRegularizacion.ScrollBars = ScrollBars.Vertical;

			// Ejercicio
			ewDataGridViewTextBoxColumn lcolEjercicio = new ewDataGridViewTextBoxColumn();
			lcolEjercicio.Name = "Ejercicio";
			lcolEjercicio.HeaderText = "Ejercicio";
			lcolEjercicio.ValueType = typeof(string);
			lcolEjercicio.Visible = true;
			lcolEjercicio.ReadOnly = true;
			// The exercise column takes the leftover width, while the other three are fixed at
			// 100.
			lcolEjercicio.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			lcolEjercicio.ToolTipText = "Ejercicio del asiento";
			ewgridRegularizacion.Columns.Add(lcolEjercicio);

			// Codigo asiento
			ewDataGridViewTextBoxColumn lcolAsiento = new ewDataGridViewTextBoxColumn();
			lcolAsiento.Name = "Asiento";
			lcolAsiento.HeaderText = "Asiento";
			lcolAsiento.ValueType = typeof(string);
			lcolAsiento.Visible = true;
			lcolAsiento.ReadOnly = true;
			lcolAsiento.Width = 100;
			lcolAsiento.ToolTipText = "Número del asiento";
			ewgridRegularizacion.Columns.Add(lcolAsiento);

			// Fecha Amortizacion
			CalendarColumn lcolFecha = new CalendarColumn();
			lcolFecha.Name = "Fecha";
			lcolFecha.HeaderText = "Fecha";
			lcolFecha.ValueType = typeof(DateTime);
			lcolFecha.Visible = true;
			lcolFecha.ReadOnly = true;
			lcolFecha.Width = 100;
			lcolFecha.ToolTipText = "Fecha del asiento";
			ewgridRegularizacion.Columns.Add(lcolFecha);

			// Importe
			DataGridViewNumericUpDownColumn lcolImporte = new DataGridViewNumericUpDownColumn();
			lcolImporte.Name = "Importe";
			lcolImporte.HeaderText = "Importe";
			lcolImporte.ValueType = typeof(decimal);
			lcolImporte.Visible = true;
			lcolImporte.ReadOnly = true;
			lcolImporte.Width = 100;
			lcolImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			// Amounts use the application's amount mask, with no thousands separator.
			lcolImporte.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
			lcolImporte.ThousandsSeparator = false;
			lcolImporte.ToolTipText = "Importe del asiento";
			ewgridRegularizacion.Columns.Add(lcolImporte);

			// Establecemos que la propiedad DataPropertyName de cada columna 
			// sea igual que su columna correspondiente del datatable fuente
			foreach (DataGridViewColumn c in ewgridRegularizacion.Columns)
			{
				// Each column reads the DataTable field of the same name. The table from
				// _HistoricoRegularizacion must therefore have Ejercicio, Asiento, Fecha and
				// Importe columns, or those cells stay empty.
				c.DataPropertyName = c.Name;
			}
			// The returned table is attached as is. Its rows become the grid rows.
			ewgridRegularizacion.DataSource = ldtRegularizacion;
		}

		#region Eventos Controles

		/// <summary>
		/// A supplier must be chosen before searching. With none, the user is told so and tlOk is
		/// set to false, and the search is not configured.
		/// </summary>
		private void BtBrowFacturasCompra__Click_Before_Extended(object sender, ref bool tlOk)
		{
			string lcProveedor = txtProveedor._Codigo;
			if (string.IsNullOrWhiteSpace(lcProveedor))
			{
				brinoria.functions.FUNCTIONS._MessageBox("Para buscar factura, primero debe indicar un proveedor.");
				tlOk = false;
				return;
			}

			btBrowFacturasCompra._Titulo = "Facturas del proveedor " + lcProveedor;
			// Sets up the search over VAT-paid invoices ("ivasopor") for this supplier, going back
			// 10 exercises.
			btBrowFacturasCompra._NumeroEjerciciosAtras = 10;
			btBrowFacturasCompra._TablaConsulta = "ivasopor";
			btBrowFacturasCompra._CuentaConsulta = lcProveedor;
		}

		private void BtBrowFacturasCompra__Click_After(bool tlAceptar)
		{
			// Acts only when the search was accepted and returned at least four selected codes.
			// The exercise and invoice are read by key from those codes.
			if (tlAceptar && btBrowFacturasCompra._CodigosDiccionario != null && btBrowFacturasCompra._CodigosDiccionario.Count >= 4)
			{
				bool llEncontrado = false;
				string lcEjercicio = btBrowFacturasCompra._CodigosDiccionario["EJERCICIO"].ToString();
				string lcFactura = btBrowFacturasCompra._CodigosDiccionario["FACTURA"].ToString();

				// Looks up the purchase entry data for the chosen exercise and invoice of the
				// current supplier.
				Dictionary<string, object> loDatosAsiento = ((Partidas)_ewMante)._DatosAsientoCompraEjer(lcEjercicio, lcFactura, txtProveedor._Codigo);
				
				llEncontrado = CargarFacturaCompra(loDatosAsiento);
				// Shows the info icon when the invoice could not be loaded. Clearing _Asi_Compra
				// then matches the rule that _Binding uses for the same icon.
				ewInfoCompra.Visible = !llEncontrado;

				if (!llEncontrado)
				{
					((Partidas)_ewMante)._Asi_Compra = "";
				}
			}
		}

		/// <summary>
		/// A client must be chosen first. With none, the user is told so and tlOk is set to false.
		/// </summary>
		private void BtBrowFacturasVenta__Click_Before_Extended(object sender, ref bool tlOk)
		{
			string lcCliente = txtClienteVenta._Codigo;
			if (string.IsNullOrWhiteSpace(lcCliente))
			{
				brinoria.functions.FUNCTIONS._MessageBox("Para buscar factura, primero debe indicar un cliente.");
				tlOk = false;
				return;
			}

			btBrowFacturasVenta._Titulo = "Facturas del cliente " + lcCliente;
			// The sale search uses the VAT-charged table ("ivareper") for this client and goes
			// back only 4 exercises, against 10 for purchases.
			btBrowFacturasVenta._NumeroEjerciciosAtras = 4;
			btBrowFacturasVenta._TablaConsulta = "ivareper";
			btBrowFacturasVenta._CuentaConsulta = lcCliente;
		}

		#endregion Eventos Controles
	}
}
