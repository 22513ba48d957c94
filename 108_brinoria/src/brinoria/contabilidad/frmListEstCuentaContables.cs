/*
 * A form that shows statistics for one accounting account, or for one level of the account chart,
 * within a single fiscal year, optionally filtered by currency. Changing the account box, any
 * level box, the year, or the currency combo (when currencies are enabled) runs the same handler,
 * which reloads everything through _Cargar_Datos. The Shown handler also calls it, after choosing
 * which input box to show from _CuentaNivel. Each load stores its result table in
 * _ResultadoOriginal, which printing and both chart buttons reuse without querying again. Set
 * _CuentaNivel, _Apertura and _Cierre before the form is shown, because the first load reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.contabilidad.listados;
using brinoria.formul.Forms;
using brinoria.images.Properties;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
	public class frmListEstCuentaContables : FormSalir
	{
		/// <summary>
		/// Set by _InitMultidivisas from two global flags. While false, the currency controls stay
		/// hidden, the combo is never filtered, and the currency name and symbol come back empty.
		/// </summary>
		private bool llDivisaCompraOVenta;
		/// <summary>
		/// Currency list from the last load. It is null before the first load, and the combo filter
		/// is rebuilt whenever a new list is not Equals to this one.
		/// </summary>
		private IEnumerable<string> _MonedasUsadas;
		private DataTable _oResultadosOriginal;

		#region Atributos

		// Nivel de cuenta. Si se indica, no se muestra el control de cuenta
		private string _cCuentaNivel = string.Empty;
		private string _cCuenta = string.Empty;
		private string _cDescripCuenta = string.Empty;
		private IContainer components;
		private brinoria.txtbox.UserControls.txtEjercicio txtEjercicio;
		private ewlabel ewlblEjercicio;
		private ewlabel ewlblCuenta;
		private brinoria.botones.Clases.btImprimir btImprimir;
		private brinoria.objetos.gridViewList gridViewList;
		private brinoria.txtbox.UserControls.txtCuenta txtCuenta;
		private ewbutton btSaldo;
		private ewbutton btConjunta;
		private cmbDivisa cmbDivisa1;
		private ewtablelayoutpanel _oTablePpal;
		private ewPanelTitulo TituloDetalle;
		private ewPanelTitulo TituloGeneral;
		private ewFlowLayoutPanel ewFlowLayoutPanel1;
		private ewpanel _oPanelProveedor;
		private ewpanel _oPanelArticulo;
		private ewpanel _oPanelDivisa;
		private ewlabel lblDivisa;
		private txtNivel1 txtNivel11;
		private ewlabel lblNivel1;
		private txtNivel2 txtNivel21;
		private ewlabel lblNivel2;
		private ewlabel lblNivel3;
		private txtNivel3 txtNivel31;
		private ewlabel lblNivel4;
		private txtNivel4 txtNivel41;

		#endregion

		/// <summary>
		/// Passed to the listing as the options lIncluirasientodeap and lIncluirasientodeci on
		/// every load.
		/// </summary>
		public bool _Apertura { get; set; } = true;

		public bool _Cierre { get; set; } = true;

		private ewMascara _oMascaraUnidades = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades);

		public frmListEstCuentaContables()
		{
			InitializeComponent();
			_Pantalla = "ES_CUEN";
			if (!DesignMode)
				_InitMultidivisas();
			// The year is assigned before the change handlers are subscribed below, so this
			// initial value does not trigger a load.
			txtEjercicio._Codigo = EW_GLOBAL._GetVariable("wc_any").ToString();

			//Evento para refrescar grid!
			txtCuenta._Codigo_Cambiado += _txtCuenta_Codigo_Cambiado;
			// Every input shares one handler, so any single change reruns the whole query, grid
			// and print setup.
			txtNivel11._Codigo_Cambiado += _txtCuenta_Codigo_Cambiado;
			txtNivel21._Codigo_Cambiado += _txtCuenta_Codigo_Cambiado;
			txtNivel31._Codigo_Cambiado += _txtCuenta_Codigo_Cambiado;
			txtNivel41._Codigo_Cambiado += _txtCuenta_Codigo_Cambiado;
			txtEjercicio._Codigo_Cambiado += _txtCuenta_Codigo_Cambiado;

			//pintar imagen y texto en los botones de grafica conjunta y gráfica saldo
			btConjunta.Image = Resources.mant_graph;
			btConjunta.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btConjunta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btConjunta.TextImageRelation = TextImageRelation.ImageBeforeText;
			btSaldo.Image = Resources.mant_graph;
			btSaldo.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btSaldo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btSaldo.TextImageRelation = TextImageRelation.ImageBeforeText;
		}

		private void _InitMultidivisas()
		{
			var llDivisaVenta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
			var llDivisaCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
			this.llDivisaCompraOVenta = llDivisaVenta || llDivisaCompra;
			if (!this.llDivisaCompraOVenta)
			{
				lblDivisa.Visible = false;
				cmbDivisa1.Visible = false;
				return;
			}
			// The currency combo only triggers reloads when the currency flags enabled it.
			cmbDivisa1._Codigo_Cambiado += _txtCuenta_Codigo_Cambiado;// Este evento es para pintar de nuevo el grid cuando cambiemos la divisa!
		}

		/// <summary>
		/// Restricts the currency combo to _MonedasUsadas as an SQL IN clause, doubling single
		/// quotes in each code. For example, the codes USD and GBP give " CODIGO IN ( 'USD', 'GBP'
		/// ) ".
		/// </summary>
		private void _FiltrarComboMultidivisas()
		{
			if (!this.llDivisaCompraOVenta)
				return;

			var cInCodigosArticulos = "";
			var cComaInArticulo = "";
			foreach (var item in _MonedasUsadas)
			{
				cInCodigosArticulos += cComaInArticulo + "'" + (item ?? "").Replace("'", "''") + "'";
				cComaInArticulo = ", ";
			}
			cmbDivisa1._Browser_Condicion = " CODIGO IN ( " + cInCodigosArticulos + " ) ";
		}

		#region Propiedades

		[Description("Código de cuenta")]
		[DefaultValue("")]
		public virtual string _Cuenta
		{
			get { return _cCuenta; }
			set
			{
				_cCuenta = value;
				txtCuenta._Codigo = value;
			}
		}

		[Description("Descripción de la cuenta")]
		[DefaultValue("")]
		public virtual string _DescripCuenta
		{
			get { return _cDescripCuenta; }
			set { _cDescripCuenta = value; }
		}

		/// <summary>
		/// The length of the code picks the level box that receives it: "43" has length 2 and goes
		/// to txtNivel21. Lengths other than 1 to 4 fill no box.
		/// </summary>
		public string _CuentaNivel
		{
			get { return _cCuentaNivel; }
			set
			{
				_cCuentaNivel = value;
				switch (_cCuentaNivel.Length)
				{
					case 1:
						txtNivel11._Codigo = value;
						break;

					case 2:
						txtNivel21._Codigo = value;
						break;

					case 3:
						txtNivel31._Codigo = value;
						break;

					case 4:
						txtNivel41._Codigo = value;
						break;
				}
			}
		}

		public DataTable _ResultadoOriginal
		{
			get { return _oResultadosOriginal; }
			set { _oResultadosOriginal = value; }
		}

		#endregion

		/// <summary>
		/// The description is always read from txtCuenta, even when a level box or the year raised
		/// the event.
		/// </summary>
		void _txtCuenta_Codigo_Cambiado()
		{
			_DescripCuenta = txtCuenta._DescripcionCodigo.Trim();
			_Cargar_Datos();
		}

		private void PrepararGrid()
		{
		}

		private void frmListEstCuentaContables_Shown(object sender, EventArgs e)
		{
			// Hides all level controls first. Exactly one pair is then shown, and only when
			// _CuentaNivel has a value of length 1 to 4; otherwise the account box stays visible.
			bool lbVisible = lblNivel1.Visible = txtNivel11.Visible = lblNivel2.Visible = txtNivel21.Visible = lblNivel3.Visible = txtNivel31.Visible = lblNivel4.Visible = txtNivel41.Visible = false;
			if (!string.IsNullOrWhiteSpace(_CuentaNivel))
			{
				txtCuenta.Visible = ewlblCuenta.Visible = false;
				switch (_CuentaNivel.Length)
				{
					case 1:
						txtNivel11.Visible = lblNivel1.Visible = true;
						break;

					case 2:
						txtNivel21.Visible = lblNivel2.Visible = true;
						break;

					case 3:
						txtNivel31.Visible = lblNivel3.Visible = true;
						break;

					case 4:
						txtNivel41.Visible = lblNivel4.Visible = true;
						break;
				}
			}
			_Cargar_Datos();
		}

		/// <summary>
		/// Cargar datos
		/// </summary>
		private void _Cargar_Datos()
		{
			EstadisticaCuentas _oListado = new EstadisticaCuentas();

			_Pantalla = "ES_CUEN";

			//Datos de la cuenta
			//Es el nivel?
			if (!string.IsNullOrWhiteSpace(_CuentaNivel))
			{
				// Which level box to read depends on the visibility set in the Shown handler.
				// Before Shown, no level box is visible, so Codigo is left unset.
				if (txtNivel11.Visible)
					_oListado.Codigo = txtNivel11._Codigo;
				else if (txtNivel21.Visible)
					_oListado.Codigo = txtNivel21._Codigo;
				else if (txtNivel31.Visible)
					_oListado.Codigo = txtNivel31._Codigo;
				else if (txtNivel41.Visible)
					_oListado.Codigo = txtNivel41._Codigo;
			}
			else
			{//cuenta normal
				_oListado.Codigo = txtCuenta._Codigo;
				if (!string.IsNullOrWhiteSpace(_oListado.Codigo))
				{
					// Keeps _Cuenta in step with the code the user typed, so the chart buttons and
					// callers read the same account.
					if (this._Cuenta != _oListado.Codigo)
					{
						this._Cuenta = _oListado.Codigo;//Asignamos aquella cuenta que acabamos de escoger, por inconsistencia!
					}
				}
			}
			// Narrows the data to the chosen year, and to the chosen currency when one is
			// selected.
			_oListado.EsMultiejercicio = true;
			_oListado._Filtros.Add("EjercicioUnico", txtEjercicio._Codigo);
			_oListado._Opciones.Add("lIncluirasientodeap", _Apertura);
			_oListado._Opciones.Add("lIncluirasientodeci", _Cierre);
			_oListado._ActualizarPropiedadesDivisa(cmbDivisa1);
			if (!string.IsNullOrWhiteSpace(cmbDivisa1._Codigo))
			{
				_oListado._Filtros.Add("DivisaUnico", cmbDivisa1._Codigo);
			}
			btImprimir._Report = "list_est_cuenta_contables.report";
			// This first execution fills the table shared by printing and the charts. The grid
			// then runs the same listing again to fill itself.
			this._ResultadoOriginal = _oListado._Execute();
			btImprimir._DataTable = this._ResultadoOriginal;
			gridViewList._Listado = _oListado;
			// Assumes the listing yields at least two columns once it is bound to the grid.
			gridViewList.Columns[1].Visible = false;
			gridViewList._Listado._Execute();

			// The currency filter is refreshed after the query, so the combo follows the account
			// that was just loaded.
			IEnumerable<string> _MonedasUsadasCuenta = _oListado._GetMonedasCuenta(_oListado.Codigo);
			if (this._MonedasUsadas == null || !this._MonedasUsadas.Equals(_MonedasUsadasCuenta))
			{
				this._MonedasUsadas = _MonedasUsadasCuenta;
				this._FiltrarComboMultidivisas();
			}

			// Each filter key is added on the first load and overwritten on later ones, since Add
			// would throw on a duplicate key. Cuenta comes from txtCuenta even when a level is
			// shown.
			if (!btImprimir._Filtros.ContainsKey("Divisa")) btImprimir._Filtros.Add("Divisa", _ObtenerNombreDivisa()); else btImprimir._Filtros["Divisa"] = _ObtenerNombreDivisa();
			if (!btImprimir._Filtros.ContainsKey("DivisaSimbolo")) btImprimir._Filtros.Add("DivisaSimbolo", _ObtenerSimboloDivisa()); else btImprimir._Filtros["DivisaSimbolo"] = _ObtenerSimboloDivisa();
			if (!btImprimir._Filtros.ContainsKey("Cuenta")) btImprimir._Filtros.Add("Cuenta", txtCuenta._Codigo); else btImprimir._Filtros["Cuenta"] = txtCuenta._Codigo;
			if (!btImprimir._Filtros.ContainsKey("CuentaNombre")) btImprimir._Filtros.Add("CuentaNombre", _DescripCuenta); else btImprimir._Filtros["CuentaNombre"] = _DescripCuenta;
		}

		protected string _ObtenerNombreDivisa()
		{
			// Returns a name only when currencies are enabled and one is selected; otherwise it
			// returns an empty string.
			if (this.llDivisaCompraOVenta && !String.IsNullOrWhiteSpace(cmbDivisa1._Codigo))
			{
				return cmbDivisa1._DescripcionCodigo.TrimEnd();
			}
			return "";
		}

		protected string _ObtenerSimboloDivisa()
		{
			if (this.llDivisaCompraOVenta)
			{
				// With no currency selected, the global currency supplies the symbol. The result
				// is the symbol wrapped as " (" + symbol + ")", ready to append to report labels.
				string codeDivisa = (String.IsNullOrWhiteSpace(cmbDivisa1._Codigo)) ? EW_GLOBAL._Moneda._Codigo : cmbDivisa1._Codigo;
				string cCodigoSimboloDivisa = Divisa._ObtenerSimboloDivisa(codeDivisa);
				return " (" + cCodigoSimboloDivisa + ")";
			}
			return "";
		}

		/// <summary>
		/// Charts are drawn from the table of the last load, using the account code and description
		/// as they stand now; no new query is made.
		/// </summary>
		private void btGraficaConjunta_Click(object sender, EventArgs e)
		{
			EstadisticaCuentas _oListado = new EstadisticaCuentas
			{
				_Pantalla = "ES_CUEN",
				Codigo = this.txtCuenta._Codigo,
				Descripcion = this._DescripCuenta
			};
			_oListado._ActualizarPropiedadesDivisa(cmbDivisa1);
			_oListado._Resultados = this._ResultadoOriginal;
			_oListado._NavigateGrafica("conjunta");
		}

		/// <summary>
		/// Same as the joint chart, but it asks for the "saldo" chart instead.
		/// </summary>
		private void btGraficaSaldo_Click(object sender, EventArgs e)
		{
			EstadisticaCuentas _oListado = new EstadisticaCuentas
			{
				_Pantalla = "ES_CUEN",
				Codigo = this.txtCuenta._Codigo,
				Descripcion = this._DescripCuenta
			};
			_oListado._ActualizarPropiedadesDivisa(cmbDivisa1);
			_oListado._Resultados = this._ResultadoOriginal;
			_oListado._NavigateGrafica("saldo");
		}

		#region Método generados por el diseñador

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListEstCuentaContables));
			brinoria.formul.Clases.Configuracion configuracion1 = new brinoria.formul.Clases.Configuracion();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.cmbDivisa1 = new brinoria.txtbox.UserControls.cmbDivisa();
			this.txtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
			this.ewlblEjercicio = new brinoria.objetos.ewlabel();
			this.ewlblCuenta = new brinoria.objetos.ewlabel();
			this.txtEjercicio = new brinoria.txtbox.UserControls.txtEjercicio();
			this.btImprimir = new brinoria.botones.Clases.btImprimir();
			this.gridViewList = new brinoria.objetos.gridViewList();
			this.btSaldo = new brinoria.objetos.ewbutton();
			this.btConjunta = new brinoria.objetos.ewbutton();
			this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
			this.TituloDetalle = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.TituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
			this._oPanelProveedor = new brinoria.objetos.ewpanel();
			this.lblNivel1 = new brinoria.objetos.ewlabel();
			this.txtNivel11 = new brinoria.txtbox.UserControls.txtNivel1();
			this.lblNivel2 = new brinoria.objetos.ewlabel();
			this.txtNivel21 = new brinoria.txtbox.UserControls.txtNivel2();
			this.lblNivel3 = new brinoria.objetos.ewlabel();
			this.txtNivel31 = new brinoria.txtbox.UserControls.txtNivel3();
			this.lblNivel4 = new brinoria.objetos.ewlabel();
			this.txtNivel41 = new brinoria.txtbox.UserControls.txtNivel4();
			this._oPanelArticulo = new brinoria.objetos.ewpanel();
			this._oPanelDivisa = new brinoria.objetos.ewpanel();
			this.lblDivisa = new brinoria.objetos.ewlabel();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
			this._oTablePpal.SuspendLayout();
			this.TituloDetalle._Panel.SuspendLayout();
			this.TituloDetalle.SuspendLayout();
			this.TituloGeneral.SuspendLayout();
			this.ewFlowLayoutPanel1.SuspendLayout();
			this._oPanelProveedor.SuspendLayout();
			this._oPanelArticulo.SuspendLayout();
			this._oPanelDivisa.SuspendLayout();
			this.SuspendLayout();
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(631, 601);
			this.btSalir1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btSalir1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.btSalir1.Size = new System.Drawing.Size(91, 45);
			this.btSalir1.TabIndex = 7;
			// 
			// cmbDivisa1
			// 
			this.cmbDivisa1._Alto_Despleg_Combo = 106;
			this.cmbDivisa1._Ancho_Despleg_Combo = 225;
			this.cmbDivisa1._AnchoCombo = 0;
			this.cmbDivisa1._Autoload_Mante_FirstValue = false;
			this.cmbDivisa1._CaracterAncho = ' ';
			this.cmbDivisa1._Consultar_Usuario_Seleccion_Multiple = true;
			this.cmbDivisa1._CrearManteSiCodigoNoExiste = true;
			this.cmbDivisa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.cmbDivisa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa1._ListaTodosCodigos")));
			this.cmbDivisa1._Mostrar_Mensaje = true;
			this.cmbDivisa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
			this.cmbDivisa1._Valor_Vacio = true;
			this.cmbDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.cmbDivisa1.Location = new System.Drawing.Point(95, 3);
			this.cmbDivisa1.Margin = new System.Windows.Forms.Padding(2);
			this.cmbDivisa1.Name = "cmbDivisa1";
			this.cmbDivisa1.Size = new System.Drawing.Size(190, 25);
			this.cmbDivisa1.TabIndex = 6;
			// 
			// txtCuenta
			// 
			this.txtCuenta._Alto_Despleg_Combo = 106;
			this.txtCuenta._Ancho_Despleg_Combo = 197;
			this.txtCuenta._AnchoCombo = 0;
			this.txtCuenta._Autoload_Mante_FirstValue = false;
			this.txtCuenta._CaracterAncho = ' ';
			this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCuenta._CrearManteSiCodigoNoExiste = true;
			this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
			this.txtCuenta._Mostrar_Mensaje = true;
			this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCuenta.Location = new System.Drawing.Point(95, 3);
			this.txtCuenta.Margin = new System.Windows.Forms.Padding(2);
			this.txtCuenta.Name = "txtCuenta";
			this.txtCuenta.Size = new System.Drawing.Size(380, 25);
			this.txtCuenta.TabIndex = 1;
			// 
			// ewlblEjercicio
			// 
			this.ewlblEjercicio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewlblEjercicio.AutoSize = true;
			this.ewlblEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblEjercicio.Location = new System.Drawing.Point(10, 6);
			this.ewlblEjercicio.Name = "ewlblEjercicio";
			this.ewlblEjercicio.Size = new System.Drawing.Size(59, 17);
			this.ewlblEjercicio.TabIndex = 5;
			this.ewlblEjercicio.Text = "Ejercicio:";
			// 
			// ewlblCuenta
			// 
			this.ewlblCuenta.AutoSize = true;
			this.ewlblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblCuenta.Location = new System.Drawing.Point(10, 6);
			this.ewlblCuenta.Name = "ewlblCuenta";
			this.ewlblCuenta.Size = new System.Drawing.Size(51, 17);
			this.ewlblCuenta.TabIndex = 4;
			this.ewlblCuenta.Text = "Cuenta:";
			// 
			// txtEjercicio
			// 
			this.txtEjercicio._Alto_Despleg_Combo = 106;
			this.txtEjercicio._Ancho_Despleg_Combo = 126;
			this.txtEjercicio._AnchoCombo = 0;
			this.txtEjercicio._Autoload_Mante_FirstValue = false;
			this.txtEjercicio._CaracterAncho = ' ';
			this.txtEjercicio._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtEjercicio._CrearManteSiCodigoNoExiste = true;
			this.txtEjercicio._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtEjercicio._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEjercicio._ListaTodosCodigos")));
			this.txtEjercicio._Mostrar_Mante = false;
			this.txtEjercicio._Mostrar_Mensaje = true;
			this.txtEjercicio._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
			this.txtEjercicio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtEjercicio.Location = new System.Drawing.Point(95, 2);
			this.txtEjercicio.Margin = new System.Windows.Forms.Padding(2);
			this.txtEjercicio.Name = "txtEjercicio";
			this.txtEjercicio.Size = new System.Drawing.Size(162, 25);
			this.txtEjercicio.TabIndex = 2;
			// 
			// btImprimir
			// 
			configuracion1._Publica = false;
			this.btImprimir._Configuracion = configuracion1;
			this.btImprimir._DataTable = null;
			this.btImprimir._FieldNameOnAutosizeForze = "";
			this.btImprimir._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir._Filtros")));
			this.btImprimir._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir._FiltrosNormales")));
			this.btImprimir._Modulo = "";
			this.btImprimir._Pantalla = "";
			this.btImprimir._PathFolder = "";
			this.btImprimir._Printer = "";
			this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btImprimir._Report = "";
			this.btImprimir._ReportName = "";
			this.btImprimir._SetFieldRandomBackColor = false;
			this.btImprimir._TipoAccion = null;
			this.btImprimir._TipoEtiqueta = null;
			this.btImprimir._TipoReport = brinoria.reports.Report.TipoReport.Informe;
			this.btImprimir._Title = "";
			this.btImprimir._TitlePreview = "";
			this.btImprimir._Tooltip = "";
			this.btImprimir._WorksWithDivisa = false;
			this.btImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir.Image")));
			this.btImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btImprimir.Location = new System.Drawing.Point(301, 601);
			this.btImprimir.Name = "btImprimir";
			this.btImprimir.Size = new System.Drawing.Size(91, 45);
			this.btImprimir.TabIndex = 4;
			this.btImprimir.Text = "&Imprimir";
			this.btImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btImprimir.UseVisualStyleBackColor = true;
			// 
			// gridViewList
			// 
			this.gridViewList._BackgroundColor = System.Drawing.SystemColors.Window;
			this.gridViewList._Error_Message = null;
			this.gridViewList._FiltrarPorColumna = false;
			this.gridViewList._Listado = null;
			this.gridViewList._NavegacionDirecta = false;
			this.gridViewList.BackgroundColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.gridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridViewList.DefaultCellStyle = dataGridViewCellStyle2;
			this.gridViewList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridViewList.EnableHeadersVisualStyles = false;
			this.gridViewList.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.gridViewList.Location = new System.Drawing.Point(0, 28);
			this.gridViewList.Name = "gridViewList";
			this.gridViewList.RowHeadersVisible = false;
			this.gridViewList.Size = new System.Drawing.Size(714, 413);
			this.gridViewList.TabIndex = 3;
			// 
			// btSaldo
			// 
			this.btSaldo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSaldo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSaldo._Tooltip = "";
			this.btSaldo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.btSaldo.FlatAppearance.BorderSize = 0;
			this.btSaldo.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btSaldo.Location = new System.Drawing.Point(513, 601);
			this.btSaldo.Name = "btSaldo";
			this.btSaldo.Size = new System.Drawing.Size(115, 45);
			this.btSaldo.TabIndex = 6;
			this.btSaldo.Text = "&Gráfica del saldo";
			this.btSaldo.UseVisualStyleBackColor = true;
			this.btSaldo.Click += new System.EventHandler(this.btGraficaSaldo_Click);
			// 
			// btConjunta
			// 
			this.btConjunta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btConjunta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btConjunta._Tooltip = "";
			this.btConjunta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.btConjunta.FlatAppearance.BorderSize = 0;
			this.btConjunta.Font = new System.Drawing.Font("Arial", 9.5F);
			this.btConjunta.Location = new System.Drawing.Point(395, 601);
			this.btConjunta.Name = "btConjunta";
			this.btConjunta.Size = new System.Drawing.Size(115, 45);
			this.btConjunta.TabIndex = 5;
			this.btConjunta.Text = "&Gráfica conjunta";
			this.btConjunta.UseVisualStyleBackColor = true;
			this.btConjunta.Click += new System.EventHandler(this.btGraficaConjunta_Click);
			// 
			// _oTablePpal
			// 
			this._oTablePpal.AutoSize = true;
			this._oTablePpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._oTablePpal.ColumnCount = 1;
			this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._oTablePpal.Controls.Add(this.TituloDetalle, 0, 3);
			this._oTablePpal.Controls.Add(this.TituloGeneral, 0, 0);
			this._oTablePpal.Controls.Add(this.ewFlowLayoutPanel1, 0, 1);
			this._oTablePpal.Dock = System.Windows.Forms.DockStyle.Fill;
			this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this._oTablePpal.Location = new System.Drawing.Point(0, 0);
			this._oTablePpal.Name = "_oTablePpal";
			this._oTablePpal.Padding = new System.Windows.Forms.Padding(10);
			this._oTablePpal.RowCount = 5;
			this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
			this._oTablePpal.Size = new System.Drawing.Size(734, 651);
			this._oTablePpal.TabIndex = 11;
			// 
			// TituloDetalle
			// 
			this.TituloDetalle.AllowDrop = true;
			this.TituloDetalle.BackColor = System.Drawing.SystemColors.Control;
			this.TituloDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.TituloDetalle.Location = new System.Drawing.Point(10, 152);
			this.TituloDetalle.Margin = new System.Windows.Forms.Padding(0);
			this.TituloDetalle.Name = "TituloDetalle";
			this.TituloDetalle.Size = new System.Drawing.Size(714, 441);
			this.TituloDetalle.TabIndex = 5;
			this.TituloDetalle._Titulo = "Detalle";
			// 
			// PanelTitulo.Panel
			// 
			this.TituloDetalle._Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.TituloDetalle._Panel.Controls.Add(this.gridViewList);
			this.TituloDetalle._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.TituloDetalle._Panel.Location = new System.Drawing.Point(0, 0);
			this.TituloDetalle._Panel.Name = "_Panel";
			this.TituloDetalle._Panel.Padding = new System.Windows.Forms.Padding(0, 28, 0, 28);
			this.TituloDetalle._Panel.Size = new System.Drawing.Size(714, 469);
			this.TituloDetalle._Panel.TabIndex = 1;
			// 
			// TituloGeneral
			// 
			this.TituloGeneral.AllowDrop = true;
			this.TituloGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.TituloGeneral.BackColor = System.Drawing.SystemColors.Control;
			this.TituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloGeneral.Location = new System.Drawing.Point(10, 10);
			this.TituloGeneral.Margin = new System.Windows.Forms.Padding(0);
			this.TituloGeneral.Name = "TituloGeneral";
			this.TituloGeneral.Size = new System.Drawing.Size(714, 28);
			this.TituloGeneral.TabIndex = 0;
			this.TituloGeneral._Titulo = "General";
			// 
			// PanelTitulo.Panel
			// 
			this.TituloGeneral._Panel.AllowDrop = true;
			this.TituloGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TituloGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.TituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
			this.TituloGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.TituloGeneral._Panel.Name = "_Panel";
			this.TituloGeneral._Panel.Size = new System.Drawing.Size(714, 28);
			this.TituloGeneral._Panel.TabIndex = 1;
			this.TituloGeneral._Titulo = "General";
			// 
			// ewFlowLayoutPanel1
			// 
			this.ewFlowLayoutPanel1.AutoSize = true;
			this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewFlowLayoutPanel1.Controls.Add(this._oPanelProveedor);
			this.ewFlowLayoutPanel1.Controls.Add(this._oPanelArticulo);
			this.ewFlowLayoutPanel1.Controls.Add(this._oPanelDivisa);
			this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(13, 41);
			this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
			this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(708, 108);
			this.ewFlowLayoutPanel1.TabIndex = 1;
			// 
			// _oPanelProveedor
			// 
			this._oPanelProveedor.Controls.Add(this.ewlblCuenta);
			this._oPanelProveedor.Controls.Add(this.txtCuenta);
			this._oPanelProveedor.Controls.Add(this.lblNivel1);
			this._oPanelProveedor.Controls.Add(this.txtNivel11);
			this._oPanelProveedor.Controls.Add(this.lblNivel2);
			this._oPanelProveedor.Controls.Add(this.txtNivel21);
			this._oPanelProveedor.Controls.Add(this.lblNivel3);
			this._oPanelProveedor.Controls.Add(this.txtNivel31);
			this._oPanelProveedor.Controls.Add(this.lblNivel4);
			this._oPanelProveedor.Controls.Add(this.txtNivel41);
			this._oPanelProveedor.Font = new System.Drawing.Font("Arial", 9.5F);
			this._oPanelProveedor.Location = new System.Drawing.Point(3, 3);
			this._oPanelProveedor.Name = "_oPanelProveedor";
			this._oPanelProveedor.Size = new System.Drawing.Size(477, 30);
			this._oPanelProveedor.TabIndex = 0;
			// 
			// lblNivel1
			// 
			this.lblNivel1.AutoSize = true;
			this.lblNivel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblNivel1.Location = new System.Drawing.Point(10, 6);
			this.lblNivel1.Name = "lblNivel1";
			this.lblNivel1.Size = new System.Drawing.Size(51, 17);
			this.lblNivel1.TabIndex = 5;
			this.lblNivel1.Text = "Nivel 1:";
			// 
			// txtNivel11
			// 
			this.txtNivel11._Alto_Despleg_Combo = 106;
			this.txtNivel11._Ancho_Despleg_Combo = 197;
			this.txtNivel11._AnchoCombo = 0;
			this.txtNivel11._Autoload_Mante_FirstValue = false;
			this.txtNivel11._CaracterAncho = ' ';
			this.txtNivel11._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtNivel11._CrearManteSiCodigoNoExiste = true;
			this.txtNivel11._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNivel11._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel11._ListaTodosCodigos")));
			this.txtNivel11._Mostrar_Mensaje = true;
			this.txtNivel11._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtNivel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNivel11.Location = new System.Drawing.Point(95, 2);
			this.txtNivel11.Margin = new System.Windows.Forms.Padding(2);
			this.txtNivel11.Name = "txtNivel11";
			this.txtNivel11.Size = new System.Drawing.Size(380, 25);
			this.txtNivel11.TabIndex = 3;
			// 
			// lblNivel2
			// 
			this.lblNivel2.AutoSize = true;
			this.lblNivel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblNivel2.Location = new System.Drawing.Point(10, 6);
			this.lblNivel2.Name = "lblNivel2";
			this.lblNivel2.Size = new System.Drawing.Size(51, 17);
			this.lblNivel2.TabIndex = 6;
			this.lblNivel2.Text = "Nivel 2:";
			// 
			// txtNivel21
			// 
			this.txtNivel21._Alto_Despleg_Combo = 106;
			this.txtNivel21._Ancho_Despleg_Combo = 197;
			this.txtNivel21._AnchoCombo = 0;
			this.txtNivel21._Autoload_Mante_FirstValue = false;
			this.txtNivel21._CaracterAncho = ' ';
			this.txtNivel21._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtNivel21._CrearManteSiCodigoNoExiste = true;
			this.txtNivel21._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNivel21._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel21._ListaTodosCodigos")));
			this.txtNivel21._Mostrar_Mensaje = true;
			this.txtNivel21._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtNivel21.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNivel21.Location = new System.Drawing.Point(95, 2);
			this.txtNivel21.Margin = new System.Windows.Forms.Padding(2);
			this.txtNivel21.Name = "txtNivel21";
			this.txtNivel21.Size = new System.Drawing.Size(380, 25);
			this.txtNivel21.TabIndex = 3;
			// 
			// lblNivel3
			// 
			this.lblNivel3.AutoSize = true;
			this.lblNivel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblNivel3.Location = new System.Drawing.Point(10, 6);
			this.lblNivel3.Name = "lblNivel3";
			this.lblNivel3.Size = new System.Drawing.Size(51, 17);
			this.lblNivel3.TabIndex = 7;
			this.lblNivel3.Text = "Nivel 3:";
			// 
			// txtNivel31
			// 
			this.txtNivel31._Alto_Despleg_Combo = 106;
			this.txtNivel31._Ancho_Despleg_Combo = 197;
			this.txtNivel31._AnchoCombo = 0;
			this.txtNivel31._Autoload_Mante_FirstValue = false;
			this.txtNivel31._CaracterAncho = ' ';
			this.txtNivel31._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtNivel31._CrearManteSiCodigoNoExiste = true;
			this.txtNivel31._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNivel31._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel31._ListaTodosCodigos")));
			this.txtNivel31._Mostrar_Mensaje = true;
			this.txtNivel31._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtNivel31.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNivel31.Location = new System.Drawing.Point(95, 3);
			this.txtNivel31.Margin = new System.Windows.Forms.Padding(2);
			this.txtNivel31.Name = "txtNivel31";
			this.txtNivel31.Size = new System.Drawing.Size(380, 25);
			this.txtNivel31.TabIndex = 3;
			// 
			// lblNivel4
			// 
			this.lblNivel4.AutoSize = true;
			this.lblNivel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblNivel4.Location = new System.Drawing.Point(10, 6);
			this.lblNivel4.Name = "lblNivel4";
			this.lblNivel4.Size = new System.Drawing.Size(51, 17);
			this.lblNivel4.TabIndex = 8;
			this.lblNivel4.Text = "Nivel 4:";
			// 
			// txtNivel41
			// 
			this.txtNivel41._Alto_Despleg_Combo = 106;
			this.txtNivel41._Ancho_Despleg_Combo = 197;
			this.txtNivel41._AnchoCombo = 0;
			this.txtNivel41._Autoload_Mante_FirstValue = false;
			this.txtNivel41._CaracterAncho = ' ';
			this.txtNivel41._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtNivel41._CrearManteSiCodigoNoExiste = true;
			this.txtNivel41._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNivel41._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel41._ListaTodosCodigos")));
			this.txtNivel41._Mostrar_Mensaje = true;
			this.txtNivel41._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtNivel41.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtNivel41.Location = new System.Drawing.Point(95, 2);
			this.txtNivel41.Margin = new System.Windows.Forms.Padding(2);
			this.txtNivel41.Name = "txtNivel41";
			this.txtNivel41.Size = new System.Drawing.Size(380, 25);
			this.txtNivel41.TabIndex = 3;
			// 
			// _oPanelArticulo
			// 
			this._oPanelArticulo.Controls.Add(this.ewlblEjercicio);
			this._oPanelArticulo.Controls.Add(this.txtEjercicio);
			this._oPanelArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
			this._oPanelArticulo.Location = new System.Drawing.Point(3, 39);
			this._oPanelArticulo.Name = "_oPanelArticulo";
			this._oPanelArticulo.Size = new System.Drawing.Size(477, 29);
			this._oPanelArticulo.TabIndex = 1;
			// 
			// _oPanelDivisa
			// 
			this._oPanelDivisa.Controls.Add(this.cmbDivisa1);
			this._oPanelDivisa.Controls.Add(this.lblDivisa);
			this._oPanelDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
			this._oPanelDivisa.Location = new System.Drawing.Point(3, 74);
			this._oPanelDivisa.Name = "_oPanelDivisa";
			this._oPanelDivisa.Size = new System.Drawing.Size(287, 31);
			this._oPanelDivisa.TabIndex = 2;
			// 
			// lblDivisa
			// 
			this.lblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblDivisa.Location = new System.Drawing.Point(10, 6);
			this.lblDivisa.Name = "lblDivisa";
			this.lblDivisa.Size = new System.Drawing.Size(45, 17);
			this.lblDivisa.TabIndex = 1;
			this.lblDivisa.Text = "Divisa:";
			// 
			// frmListEstCuentaContables
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btSalir1;
			this.ClientSize = new System.Drawing.Size(734, 651);
			this.Controls.Add(this.btImprimir);
			this.Controls.Add(this.btSaldo);
			this.Controls.Add(this.btConjunta);
			this.Controls.Add(this._oTablePpal);
			this.Font = new System.Drawing.Font("Arial", 9.75F);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(750, 690);
			this.Name = "frmListEstCuentaContables";
			this.Text = "Estadística de la cuenta ";
			this.Shown += new System.EventHandler(this.frmListEstCuentaContables_Shown);
			this.Controls.SetChildIndex(this._oTablePpal, 0);
			this.Controls.SetChildIndex(this.btConjunta, 0);
			this.Controls.SetChildIndex(this.btSaldo, 0);
			this.Controls.SetChildIndex(this.btImprimir, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
			this._oTablePpal.ResumeLayout(false);
			this._oTablePpal.PerformLayout();
			this.TituloDetalle._Panel.ResumeLayout(false);
			this.TituloDetalle.ResumeLayout(false);
			this.TituloGeneral.ResumeLayout(false);
			this.ewFlowLayoutPanel1.ResumeLayout(false);
			this._oPanelProveedor.ResumeLayout(false);
			this._oPanelProveedor.PerformLayout();
			this._oPanelArticulo.ResumeLayout(false);
			this._oPanelArticulo.PerformLayout();
			this._oPanelDivisa.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
