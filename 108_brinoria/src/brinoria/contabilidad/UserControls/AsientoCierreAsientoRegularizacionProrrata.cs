/*
 * Edits and previews a prorrata regularization closing entry. The form's inputs are data-bound to
 * an AsientoCierreRegularizacionProrrata held in the base _AsientoCierre, and the grid lists the
 * rows that object calculates. Setup runs once the control is created at runtime: bindings, event
 * hooks, decimal places and account filters, then the grid columns. Changing the definitive
 * percentage marks the figures stale, and validating that field recalculates, fills the grid and
 * raises the reload event; a date change writes through to the entry and raises the same event.
 * _Reload swaps in a fresh entry and rebuilds every binding, and generation is delegated to the
 * bound entry.
 */
using brinoria.ewbase;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
	public partial class AsientoCierreAsientoRegularizacionProrrata : brinoria.contabilidad.UserControls.AsientoCierreAsientoBase
	{
		/// <summary>
		/// Asiento de cierre tipado como regularización de prorrata
		/// </summary>
		private AsientoCierreRegularizacionProrrata _RegularizacionProrrata
		{
			get
			{
				// The as-cast yields null when the base holds a closing entry of another type;
				// every caller in this control checks for null before using it.
				return _AsientoCierre as AsientoCierreRegularizacionProrrata;
			}
		}
		/// <summary>
		/// Asiento de cierre. Si no existe, se crea uno de regularización de prorrata
		/// </summary>
		public override brinoria.interficies.IAsientoCierre _AsientoCierre
		{
			get
			{
				// Lazy creation: the first read on a control with no entry assigns a new prorrata
				// entry through the setter, so the base stores it and later reads return that same
				// instance.
				if (base._AsientoCierre == null)
				{
					_AsientoCierre = new AsientoCierreRegularizacionProrrata();
				}
				return base._AsientoCierre;
			}
			set
			{
				base._AsientoCierre = value;
			}
		}

		/// <summary>
		/// Masks for amounts and percentages; their decimals, .NET format strings and ranges
		/// configure the numeric inputs and every numeric grid column.
		/// </summary>
		private ewMascara _oMascaraTotal = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
		private ewMascara _oMascaraPorcent = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc);

		/// <summary>
		/// Read once when the control is constructed; Convert.ToString turns a null variable into
		/// an empty string.
		/// </summary>
		private string _lcIva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

		/// <summary>
		/// Within this control the flag is applied only in the VisibleChanged handler, so changing
		/// it while the control stays visible does not alter which fields are enabled until
		/// visibility changes again.
		/// </summary>
		public bool _ReadOnly
		{
			get { return _llReadOnly; }
			set { _llReadOnly = value; }
		}

		/// <summary>
		/// Set when the definitive percentage changes and cleared by Refrescar, so validating that
		/// field without editing it skips the recalculation.
		/// </summary>
		private bool _llRefrescar;
		private bool _llReadOnly;

		/// <summary>
		/// Constructor para que carge componentes instanciados en el InitializeComponent
		/// </summary>
		public AsientoCierreAsientoRegularizacionProrrata()
		{
			// Llamada necesaria para el diseñador.
			InitializeComponent();
		}

		/// <summary>
		/// Relays a reload request coming from another object as this control's own reload event.
		/// </summary>
		private void Evento_ReloadRequired(object sender, EventArgs e)
		{
			this.RaiseReloadEvent();
		}

		/// <summary>
		/// hacemos un override para esperar la acción de generación de elementos visuals internos a traves del metodo IsHandleCreate para 
		/// poder invocar ConfigurationControlDatos
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();  //Creación del control
			
			// Setup runs only at runtime, so the designer surface shows the bare layout without
			// bindings, handlers or filters read from global variables.
			if (!this.DesignMode)
			{
				ConfigurarAsientoRegularizacionProrrata();
			}
		}



		/// <summary>
		/// metodo que llama al metodo principal 
		/// </summary>
		public bool _Generar(bool tlVerAsiento)
		{

			// Returns false without generating when the held entry is not a prorrata
			// regularization; otherwise the entry's own result is passed back, with tlVerAsiento
			// forwarded unchanged.
			if (_RegularizacionProrrata != null)
			{
				return _RegularizacionProrrata._Generar(tlVerAsiento);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// metodo que invocamos en el load para que con las funciones propias de cada control se configure en su totalidad 
		/// </summary>
		private void ConfigurarAsientoRegularizacionProrrata()
		{
			// Because the handlers below are attached after _Binding, a value pushed into
			// ewnumDefinitivo by the initial binding does not set the refresh flag.
			_Binding();
			// RowPrePaint restyles total rows each time they are painted and depends on the column
			// names assigned in _GridDatos.
			this.ewgridDatos._Grid.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this._Grid_RowPrePaint);
			this.VisibleChanged += new EventHandler(this.AsientoCierreAsientoRegularizacionProrrata_VisibleChanged);
			this.ewbtHistorico.Click += new EventHandler(EwbtHistorico_Click);
			this.ewnumDefinitivo.ValueChanged += new EventHandler(this.EwnumDefinitivo_ValueChanged);
			this.ewnumDefinitivo.Validated += new EventHandler(this.EwnumDefinitivo_Validated);

			// Both percentage inputs take their precision from the percentage mask, replacing the
			// two decimals set in the designer.
			this.ewnumProvisional.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
			this.ewnumDefinitivo.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
			// Restricts the account browser to codes starting with the first four characters of
			// the trimmed global variable, with single quotes doubled for the SQL-style literal; a
			// value of ABCDEFG gives codigo like 'ABCD%'. The variable must hold at least four
			// characters after trimming, as Substring(0, 4) requires.
			this.txtCuentaAjustesNegativos._Browser_Condicion = (DesignMode ? "" : "codigo like '" + EW_GLOBAL._GetVariable("wc_prtrganiac").ToString().Trim().Substring(0, 4).Replace("'", "''") + "%' ");
			this.txtCuentaAjustesPositivos._Browser_Condicion = (DesignMode ? "" : "codigo like '" + EW_GLOBAL._GetVariable("wc_prtrgapiac").ToString().Trim().Substring(0, 4).Replace("'", "''") + "%' ");

			// Columns are built last; the grid stays empty until Refrescar assigns a data source.
			_GridDatos();
		}


		/// <summary>
		/// metodo para recargar con un evento
		/// </summary>
		public override void _Reload()
		{
			// A new entry replaces the old one, so every binding is rebuilt against it; otherwise
			// the controls would keep reading and writing the discarded object.
			_AsientoCierre = new AsientoCierreRegularizacionProrrata();
			this._Binding();

			// Clearing the data source empties the grid until the next recalculation fills it
			// again.
			this.ewgridDatos._Grid.DataSource = null;
			this.ewgridDatos.Refresh();
		}


		private void _Grid_RowPrePaint(object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e)
		{
			if (!this.DesignMode)
			{
				// Each bound row is cast directly to DatosRegularizacionProrrata; rows whose _Tipo
				// is 5 are the totals.
				AsientoCierreRegularizacionProrrata.DatosRegularizacionProrrata ldaTipoGrid = (AsientoCierreRegularizacionProrrata.DatosRegularizacionProrrata)(this.ewgridDatos._Grid.Rows[e.RowIndex].DataBoundItem);
				if (ldaTipoGrid._Tipo == 5)// total
				{
					// Total rows show name, bases, percentages, cuotas and difference in bold,
					// built from the grid's default font.
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["Nombre"].Style.Font = new Font(ewgridDatos._Grid.DefaultCellStyle.Font, FontStyle.Bold);
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["BimpoProv"].Style.Font = new Font(ewgridDatos._Grid.DefaultCellStyle.Font, FontStyle.Bold);
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["IvaProv"].Style.Font = new Font(ewgridDatos._Grid.DefaultCellStyle.Font, FontStyle.Bold);
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["CuotaProv"].Style.Font = new Font(ewgridDatos._Grid.DefaultCellStyle.Font, FontStyle.Bold);
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["BimpoDef"].Style.Font = new Font(ewgridDatos._Grid.DefaultCellStyle.Font, FontStyle.Bold);
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["IvaDef"].Style.Font = new Font(ewgridDatos._Grid.DefaultCellStyle.Font, FontStyle.Bold);
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["CuotaDef"].Style.Font = new Font(ewgridDatos._Grid.DefaultCellStyle.Font, FontStyle.Bold);
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["Diferencia"].Style.Font = new Font(ewgridDatos._Grid.DefaultCellStyle.Font, FontStyle.Bold);
				}
				if (ldaTipoGrid._Tipo == 5)// total
				{
					// On a total row without an IVA name the amount cells use format "#", which
					// prints whole units without separators and shows zero as empty text; for
					// example 0 displays blank and 1234.56 displays 1235.
					if (string.IsNullOrWhiteSpace(ldaTipoGrid._NombreTipoIVA))
					{
						this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["BimpoProv"].Style.Format = "#";
						this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["CuotaProv"].Style.Format = "#";
						this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["BimpoDef"].Style.Format = "#";
						this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["CuotaDef"].Style.Format = "#";
						this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["Diferencia"].Style.Format = "#";
					}
					// Percentage cells of every total row are formatted the same way, so a total
					// row's zero percentage appears blank.
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["IvaProv"].Style.Format = "#";
					this.ewgridDatos._Grid.Rows[e.RowIndex].Cells["IvaDef"].Style.Format = "#";
				}
			}
		}

		/// <summary>
		/// Opens the prorrata percentage history for the current company as a modal dialog.
		/// </summary>
		private void EwbtHistorico_Click(object sender, EventArgs e)
		{
			new frmHistoPrcProrrata(EW_GLOBAL._Empresa)._ShowDialog();
		}

		private void EwnumDefinitivo_Validated(object sender, EventArgs e)
		{
			// Visual validation runs first; Refrescar then recalculates only if the value actually
			// changed.
			_ValidacionVisual();
			this.Refrescar();
		}

		private void EwnumDefinitivo_ValueChanged(object sender, EventArgs e)
		{
			_llRefrescar = true;
		}

		private void AsientoCierreAsientoRegularizacionProrrata_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.DesignMode)
			{
				// Each input is updated only while visible; the period and provisional percentage
				// stay disabled whatever _ReadOnly says, since they display values bound from the
				// entry.
				if (this.ewnumDefinitivo.Visible)
				{
					this.ewnumDefinitivo.Enabled = !_ReadOnly;
				}
				if (this.ewdateFechaAsiento.Visible)
				{
					this.ewdateFechaAsiento.Enabled = !_ReadOnly;
				}
				if (this.ewtxtConcepto.Visible)
				{
					this.ewtxtConcepto.Enabled = !_ReadOnly;
				}
				if (this.ewtxtPeriodo.Visible)
				{
					this.ewtxtPeriodo.Enabled = false;
				}
				if (this.ewnumProvisional.Visible)
				{
					this.ewnumProvisional.Enabled = false;
				}

			}
		}

		//método para bindear los datos
		private void _Binding()
		{
			if (_RegularizacionProrrata != null)
			{
				// Each control keeps at most one binding here; the existing one is removed first
				// because WinForms rejects a second binding to the same property, and the old one
				// may point at a replaced entry.
				if (this.ewtxtPeriodo.DataBindings.Count > 0)
				{
					this.ewtxtPeriodo.DataBindings.RemoveAt(0);
				}
				// The true argument enables formatting, so the entry's values are converted to and
				// from the control's text.
				ewtxtPeriodo.DataBindings.Add("Text", _RegularizacionProrrata, "_PeriodoRegularizacion", true);

				if (this.ewdateFechaAsiento.DataBindings.Count > 0)
				{
					this.ewdateFechaAsiento.DataBindings.RemoveAt(0);
				}
				this.ewdateFechaAsiento.DataBindings.Add("Text", _RegularizacionProrrata, "_FechaAsiento", true);

				if (this.ewnumProvisional.DataBindings.Count > 0)
				{
					this.ewnumProvisional.DataBindings.RemoveAt(0);
				}
				this.ewnumProvisional.DataBindings.Add("Value", _RegularizacionProrrata, "_ProrrataProvisional", true);

				if (this.ewnumDefinitivo.DataBindings.Count > 0)
				{
					this.ewnumDefinitivo.DataBindings.RemoveAt(0);
				}
				this.ewnumDefinitivo.DataBindings.Add("Value", _RegularizacionProrrata, "_ProrrataDefinitivo", true);

				if (this.txtCuentaAjustesPositivos.DataBindings.Count > 0)
				{
					this.txtCuentaAjustesPositivos.DataBindings.RemoveAt(0);
				}
				this.txtCuentaAjustesPositivos.DataBindings.Add("_Codigo", _RegularizacionProrrata, "_CuentaAjustesPositivos", true);
				if (this.txtCuentaAjustesNegativos.DataBindings.Count > 0)
				{
					this.txtCuentaAjustesNegativos.DataBindings.RemoveAt(0);
				}
				this.txtCuentaAjustesNegativos.DataBindings.Add("_Codigo", _RegularizacionProrrata, "_CuentaAjustesNegativos", true);

				if (this.ewtxtConcepto.DataBindings.Count > 0)
				{
					this.ewtxtConcepto.DataBindings.RemoveAt(0);
				}
				ewtxtConcepto.DataBindings.Add("Text", _RegularizacionProrrata, "_ConceptoAsiento", true);
			}
		}

		/// <summary>
		/// metodo para configurar las columnas del grid
		/// </summary>
		private void _GridDatos()
		{
			// Columns are cleared and auto-generation turned off so only the columns defined below
			// appear, in this order.
			ewgridDatos._Grid.Columns.Clear();
			ewgridDatos._Grid.AutoGenerateColumns = false;

			// tipo
			Mantegrid.ewDataGridViewTextBoxColumn ldcTipo = new Mantegrid.ewDataGridViewTextBoxColumn();
			ldcTipo.DataPropertyName = "_NombreTipo";
			ldcTipo.Name = "Tipo";
			ldcTipo.HeaderText = "Tipo";
			ldcTipo.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			ldcTipo.ValueType = typeof(string);
			ldcTipo.Visible = true;
			ldcTipo._NoParar = false;
			ldcTipo.ReadOnly = true;
			ldcTipo.Width = 45;
			ldcTipo.ToolTipText = "Tipo";
			ewgridDatos._Grid.Columns.Add(ldcTipo);
			// codigo IVA
			Mantegrid.ewDataGridViewTextBoxColumn ldcColumn_Codigo = new Mantegrid.ewDataGridViewTextBoxColumn();
			// The Código column shows the IVA code held in _TipoIva.
			ldcColumn_Codigo.DataPropertyName = "_TipoIva";
			ldcColumn_Codigo.Name = "Codigo";
			ldcColumn_Codigo.HeaderText = "Código";
			ldcColumn_Codigo.ValueType = typeof(string);
			ldcColumn_Codigo.Visible = true;
			ldcColumn_Codigo._NoParar = false;
			ldcColumn_Codigo.ReadOnly = true;
			ldcColumn_Codigo.Width = 60;
			ldcColumn_Codigo.ToolTipText = "Código";
			ewgridDatos._Grid.Columns.Add(ldcColumn_Codigo);
			// nombre tipo
			Mantegrid.ewDataGridViewTextBoxColumn ldcColumn_Nombre = new Mantegrid.ewDataGridViewTextBoxColumn();
			ldcColumn_Nombre.DataPropertyName = "_NombreTipoIVA";
			// Column Name values are the keys _Grid_RowPrePaint uses to reach cells, so renaming a
			// column here needs the same change there.
			ldcColumn_Nombre.Name = "Nombre";
			ldcColumn_Nombre.HeaderText = "Nombre";
			ldcColumn_Nombre.ValueType = typeof(string);
			ldcColumn_Nombre.Visible = true;
			ldcColumn_Nombre._NoParar = false;
			ldcColumn_Nombre.ReadOnly = true;
			ldcColumn_Nombre.Width = 30;
			ldcColumn_Nombre.ToolTipText = "Nombre";
			// Nombre takes the width left over by the fixed-width columns.
			ldcColumn_Nombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			ewgridDatos._Grid.Columns.Add(ldcColumn_Nombre);
			// Bimpo Prov
			Mantegrid.DataGridViewNumericUpDownColumn ldcColumn_BimpoProv = new Mantegrid.DataGridViewNumericUpDownColumn();
			ldcColumn_BimpoProv.Name = "BimpoProv";
			// The provisional and definitive groups both read _Bimpo and _PorcenIVA, so base and
			// percentage show the same value in each group; only the cuota columns differ,
			// _CuotaProvisional against _CuotaDefinitiva.
			ldcColumn_BimpoProv.DataPropertyName = "_Bimpo";
			ldcColumn_BimpoProv.HeaderText = "Base imponible";
			ldcColumn_BimpoProv.ValueType = typeof(decimal);
			ldcColumn_BimpoProv.Visible = true;
			ldcColumn_BimpoProv._NoParar = true;
			ldcColumn_BimpoProv.ReadOnly = true;
			ldcColumn_BimpoProv.Width = 110;
			ldcColumn_BimpoProv.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			ldcColumn_BimpoProv.DefaultCellStyle.Format = this._oMascaraTotal._Mascara_Net;
			ldcColumn_BimpoProv.DecimalPlaces = this._oMascaraTotal._Num_Decimales;
			ldcColumn_BimpoProv.Maximum = this._oMascaraTotal._Rango_Max;
			ldcColumn_BimpoProv.Minimum = this._oMascaraTotal._Rango_Min;
			ldcColumn_BimpoProv.Increment = 1;
			ldcColumn_BimpoProv.ThousandsSeparator = false;
			ldcColumn_BimpoProv.ToolTipText = "Base imponible provisional";
			ewgridDatos._Grid.Columns.Add(ldcColumn_BimpoProv);
			// PorcenIVA Prov
			Mantegrid.DataGridViewNumericUpDownColumn ldcColumn_IvaProv = new Mantegrid.DataGridViewNumericUpDownColumn();
			ldcColumn_IvaProv.Name = "IvaProv";
			ldcColumn_IvaProv.DataPropertyName = "_PorcenIVA";
			ldcColumn_IvaProv.HeaderText = "% ";
			ldcColumn_IvaProv.ValueType = typeof(decimal);
			ldcColumn_IvaProv.Visible = true;
			ldcColumn_IvaProv._NoParar = true;
			ldcColumn_IvaProv.ReadOnly = true;
			ldcColumn_IvaProv.Width = 45;
			ldcColumn_IvaProv.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			ldcColumn_IvaProv.DefaultCellStyle.Format = this._oMascaraPorcent._Mascara_Net;
			ldcColumn_IvaProv.DecimalPlaces = this._oMascaraPorcent._Num_Decimales;
			ldcColumn_IvaProv.Maximum = this._oMascaraPorcent._Rango_Max;
			ldcColumn_IvaProv.Minimum = this._oMascaraPorcent._Rango_Min;
			ldcColumn_IvaProv.Increment = 1;
			ldcColumn_IvaProv.ThousandsSeparator = false;
			ldcColumn_IvaProv.ToolTipText = "% ";
			ewgridDatos._Grid.Columns.Add(ldcColumn_IvaProv);
			// CuotaProvisional
			Mantegrid.DataGridViewNumericUpDownColumn ldcColumn_CuotaProv = new Mantegrid.DataGridViewNumericUpDownColumn();
			ldcColumn_CuotaProv.Name = "CuotaProv";
			ldcColumn_CuotaProv.DataPropertyName = "_CuotaProvisional";
			ldcColumn_CuotaProv.HeaderText = "Cuota deducible";
			ldcColumn_CuotaProv.ValueType = typeof(decimal);
			ldcColumn_CuotaProv.Visible = true;
			ldcColumn_CuotaProv._NoParar = true;
			ldcColumn_CuotaProv.ReadOnly = true;
			ldcColumn_CuotaProv.Width = 110;
			ldcColumn_CuotaProv.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			ldcColumn_CuotaProv.DefaultCellStyle.Format = this._oMascaraTotal._Mascara_Net;
			ldcColumn_CuotaProv.DecimalPlaces = this._oMascaraTotal._Num_Decimales;
			ldcColumn_CuotaProv.Maximum = this._oMascaraTotal._Rango_Max;
			ldcColumn_CuotaProv.Minimum = this._oMascaraTotal._Rango_Min;
			ldcColumn_CuotaProv.Increment = 1;
			ldcColumn_CuotaProv.ThousandsSeparator = false;
			ldcColumn_CuotaProv.ToolTipText = "Cuota deducible provisional";
			ewgridDatos._Grid.Columns.Add(ldcColumn_CuotaProv);
			// Bimpo Def
			Mantegrid.DataGridViewNumericUpDownColumn ldcColumn_BimpoDef = new Mantegrid.DataGridViewNumericUpDownColumn();
			ldcColumn_BimpoDef.Name = "BimpoDef";
			ldcColumn_BimpoDef.DataPropertyName = "_Bimpo";
			ldcColumn_BimpoDef.HeaderText = "Base imponible";
			ldcColumn_BimpoDef.ValueType = typeof(decimal);
			ldcColumn_BimpoDef.Visible = true;
			ldcColumn_BimpoDef._NoParar = true;
			ldcColumn_BimpoDef.ReadOnly = true;
			ldcColumn_BimpoDef.Width = 110;
			ldcColumn_BimpoDef.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			ldcColumn_BimpoDef.DefaultCellStyle.Format = this._oMascaraTotal._Mascara_Net;
			ldcColumn_BimpoDef.DecimalPlaces = this._oMascaraTotal._Num_Decimales;
			ldcColumn_BimpoDef.Maximum = this._oMascaraTotal._Rango_Max;
			ldcColumn_BimpoDef.Minimum = this._oMascaraTotal._Rango_Min;
			ldcColumn_BimpoDef.Increment = 1;
			ldcColumn_BimpoDef.ThousandsSeparator = false;
			ldcColumn_BimpoDef.ToolTipText = "Base imponible definitiva";
			ewgridDatos._Grid.Columns.Add(ldcColumn_BimpoDef);

			// PorcenIVA Def
			Mantegrid.DataGridViewNumericUpDownColumn ldcColumn_IvaDef = new Mantegrid.DataGridViewNumericUpDownColumn();
			ldcColumn_IvaDef.Name = "IvaDef";
			ldcColumn_IvaDef.DataPropertyName = "_PorcenIVA";
			ldcColumn_IvaDef.HeaderText = "% ";
			ldcColumn_IvaDef.ValueType = typeof(decimal);
			ldcColumn_IvaDef.Visible = true;
			ldcColumn_IvaDef._NoParar = true;
			ldcColumn_IvaDef.ReadOnly = true;
			ldcColumn_IvaDef.Width = 45;
			ldcColumn_IvaDef.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			ldcColumn_IvaDef.DefaultCellStyle.Format = this._oMascaraPorcent._Mascara_Net;
			ldcColumn_IvaDef.DecimalPlaces = this._oMascaraPorcent._Num_Decimales;
			ldcColumn_IvaDef.Maximum = this._oMascaraPorcent._Rango_Max;
			ldcColumn_IvaDef.Minimum = this._oMascaraPorcent._Rango_Min;
			ldcColumn_IvaDef.Increment = 1;
			ldcColumn_IvaDef.ThousandsSeparator = false;
			ldcColumn_IvaDef.ToolTipText = "% ";
			ewgridDatos._Grid.Columns.Add(ldcColumn_IvaDef);
			// CuotaDef
			Mantegrid.DataGridViewNumericUpDownColumn ldcColumn_CuotaDef = new Mantegrid.DataGridViewNumericUpDownColumn();
			ldcColumn_CuotaDef.Name = "CuotaDef";
			ldcColumn_CuotaDef.DataPropertyName = "_CuotaDefinitiva";
			ldcColumn_CuotaDef.HeaderText = "Cuota deducible";
			ldcColumn_CuotaDef.ValueType = typeof(decimal);
			ldcColumn_CuotaDef.Visible = true;
			ldcColumn_CuotaDef._NoParar = true;
			ldcColumn_CuotaDef.ReadOnly = true;
			ldcColumn_CuotaDef.Width = 110;
			ldcColumn_CuotaDef.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			ldcColumn_CuotaDef.DefaultCellStyle.Format = this._oMascaraTotal._Mascara_Net;
			ldcColumn_CuotaDef.DecimalPlaces = this._oMascaraTotal._Num_Decimales;
			ldcColumn_CuotaDef.Maximum = this._oMascaraTotal._Rango_Max;
			ldcColumn_CuotaDef.Minimum = this._oMascaraTotal._Rango_Min;
			ldcColumn_CuotaDef.Increment = 1;
			ldcColumn_CuotaDef.ThousandsSeparator = false;
			ldcColumn_CuotaDef.ToolTipText = "Cuota deducible definitiva";
			ewgridDatos._Grid.Columns.Add(ldcColumn_CuotaDef);

			//Diferencia
			Mantegrid.DataGridViewNumericUpDownColumn ldcColumn_Diferencia = new Mantegrid.DataGridViewNumericUpDownColumn();
			ldcColumn_Diferencia.Name = "Diferencia";
			ldcColumn_Diferencia.DataPropertyName = "_Diferencia";
			ldcColumn_Diferencia.HeaderText = "Diferencia";
			ldcColumn_Diferencia.ValueType = typeof(decimal);
			ldcColumn_Diferencia.Visible = true;
			ldcColumn_Diferencia._NoParar = true;
			ldcColumn_Diferencia.ReadOnly = true;
			ldcColumn_Diferencia.Width = 100;
			ldcColumn_Diferencia.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			ldcColumn_Diferencia.DefaultCellStyle.Format = this._oMascaraTotal._Mascara_Net;
			ldcColumn_Diferencia.DecimalPlaces = _oMascaraTotal._Num_Decimales;
			ldcColumn_Diferencia.Maximum = this._oMascaraTotal._Rango_Max;
			ldcColumn_Diferencia.Minimum = this._oMascaraTotal._Rango_Min;
			ldcColumn_Diferencia.Increment = 1;
			ldcColumn_Diferencia.ThousandsSeparator = false;
			ldcColumn_Diferencia.ToolTipText = "Diferencia";
			ewgridDatos._Grid.Columns.Add(ldcColumn_Diferencia);
			// The grid is display-only: no new-row line, and the add, insert and delete buttons
			// are hidden.
			ewgridDatos._Grid.AllowUserToAddRows = false;
			ewgridDatos._MostrarBrowMante = false;
			ewgridDatos._Insertar_Visible = false;
			ewgridDatos._Borrar_Visible = false;
			ewgridDatos._Anadir_Visible = false;
		}

		private void Refrescar()
		{
			// Does nothing unless the definitive value changed since the last calculation, so
			// repeated validations do not recalculate.
			if (_RegularizacionProrrata != null && _llRefrescar)
			{
				_RegularizacionProrrata._ObtenerCalculo();

				// An empty result leaves the previous data source in the grid; only a non-empty
				// list replaces it.
				if (_RegularizacionProrrata._DatosRegularizacion.Count > 0)
				{
					ewgridDatos._Grid.DataSource = _RegularizacionProrrata._DatosRegularizacion;
					ewgridDatos.Refresh();
				}
				// The flag is cleared even when the result was empty, so the next recalculation
				// waits for another change.
				_llRefrescar = false;

				// The reload event is raised after every recalculation, whether or not the grid's
				// data source changed.
				RaiseReloadEvent();
			}
		}

		private void ewtxtConcepto_Validated(object sender, EventArgs e)
		{
			_ValidacionVisual();
		}

		private void ewdateFechaAsiento_ValueChanged(object sender, EventArgs e)
		{
			// WriteValue pushes the new date into _FechaAsiento at once instead of waiting for
			// validation, so the reload handlers raised below read the updated date.
			if (this.ewdateFechaAsiento.DataBindings.Count > 0)
			{
				this.ewdateFechaAsiento.DataBindings[0].WriteValue();
			}
			_ValidacionVisual();
			RaiseReloadEvent();
		}
	}
}
