/*
 * Builds the profit-and-loss balance listing on top of the Listados base. Field initializers and
 * the constructor read company settings from EW_GLOBAL: account digit counts, period dates,
 * special accounts and analytic flags. _SetDefaultValues limits the account filters to codes
 * starting with 6 or 7 and shows analytic controls only when secondary analytics are enabled;
 * _RefreshScreen then lays those controls out. At report time _ReportFile loads the accumulated,
 * by-month, vertical and grouping options into fields and picks a template, and the column,
 * caption, width and mask members build on those fields.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.contabilidad
{
	using brinoria.listados.Clases;
	using brinoria.objetos;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Windows.Forms;
	using brinoria.@global;
	using brinoria.txtbox.UserControls;

	public partial class BalanceDePerdidasYGanancias : Listados
	{
		/// <summary>
		/// Field initializers run before this body, so every global setting read by the fields
		/// below is already loaded when the account name is looked up here.
		/// </summary>
		public BalanceDePerdidasYGanancias() : base()
		{
			// Stores the display name of the profit-and-loss account, which starts out as an empty
			// string.
			this.nombreCuentaPerdidasYGanancias = this._GetNombreCuentaPerdidasYGanancias();
			this._Imprimir_CambiarFecha = true;
			this._Imprimir_CambiarNumPagina = true;
			this.VerImportes0 = true;
		}

		public override string _ReportFile
		{
			get
			{
				// Reading the report name also refreshes these option fields as a side effect;
				// _ReportColumns, _SetColumnCaptions, _SetColumnWidth and _SetColumnMasks later
				// read the accumulated and by-month flags from here.
				this._incluiracumulado = this._Opcion_Logico("lIncluiracumulado", false);
				this.mostrarMeses = this._Opcion_Logico("lMostrarmeses", false);
				this.imprimirVertical = this._Opcion_Logico("lImprimirenvertical", false);
				// An empty grouping option falls back to 1, and a non-numeric one makes
				// Convert.ToInt32 throw FormatException. The enum cast does no range check, so a
				// number matching no case below leaves the report name empty.
				this.agrupacionAnalitica = (TipoAgrupacion)(string.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion", "")) ? 1 : Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion", "")));
				string reportName = string.Empty;
				// The flags are tested in a fixed order: accumulated first, then by months, then
				// vertical, then ordering. For example, accumulated on, months off and account
				// ordering gives balancedeperdidasyganancias_acumulado.report.
				switch (this.agrupacionAnalitica)
				{
					case TipoAgrupacion.Sin_agrupar:
					case TipoAgrupacion.Nivel_1:
					case TipoAgrupacion.Nivel_2:
					case TipoAgrupacion.Plan:
						if (this._incluiracumulado)
						{
							if (this.mostrarMeses)
							{
								if (this.ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
								{
									reportName = "balancedeperdidasyganancias_acumulado_meses.opc1.report";
								}
								else
								{
									reportName = "balancedeperdidasyganancias_acumulado_meses.report";
								}
							}
							else if (this.ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
							{
								reportName = "balancedeperdidasyganancias_acumulado.opc1.report";
							}
							else
							{
								reportName = "balancedeperdidasyganancias_acumulado.report";
							}
						}
						else if (this.mostrarMeses)
						{
							if (this.ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
							{
								reportName = "balancedeperdidasyganancias_meses.opc1.report";
							}
							else
							{
								reportName = "balancedeperdidasyganancias_meses.report";
							}
						}
						else if (this.imprimirVertical)
						{
							reportName = "balancedeperdidasyganancias_vertical.report";
						}
						else if (this.ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
						{
							reportName = "balancedeperdidasyganancias.opc1.report";
						}
						else
						{
							reportName = "balancedeperdidasyganancias.report";
						}
						break;

					// Grouping by analytic code has its own template family, suffixed OPL_CA for
					// plan-analytic ordering and OCC_CA otherwise; this family has no vertical
					// variant.
					case TipoAgrupacion.Codigo_analitico:
						if (this._incluiracumulado)
						{
							if (this.mostrarMeses)
							{
								if (this.ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
								{
									reportName = "balancedeperdidasyganancias_acumulado_mesesOPL_CA.report";
								}
								else
								{
									reportName = "balancedeperdidasyganancias_acumulado_mesesOCC_CA.report";
								}
							}
							else if (this.ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
							{
								reportName = "balancedeperdidasyganancias_acumuladoOPL_CA.report";
							}
							else
							{
								reportName = "balancedeperdidasyganancias_acumuladoOCC_CA.report";
							}
						}
						else if (this.mostrarMeses)
						{
							if (this.ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
							{
								reportName = "balancedeperdidasyganancias_mesesOPL_CA.report";
							}
							else
							{
								reportName = "balancedeperdidasyganancias_mesesOCC_CA.report";
							}
						}
						else if (this.ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
						{
							reportName = "balancedeperdidasygananciasOPL_CA.report";
						}
						else
						{
							reportName = "balancedeperdidasygananciasOCC_CA.report";
						}
						break;
				}

				// Returns an empty string when the grouping matched none of the cases.
				return reportName;
			}
		}
		public override List<string> _ReportColumns
		{
			get
			{
				var columnas = new List<string>();
				// The entity map is rebuilt on every read; it links the "cuenta" column to
				// CUENTAS.CODIGO in the GESTION database, with _Empresa set to false.
				this._dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
				this._dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				// Grouping is re-read here, but the accumulated and by-month flags still come from
				// the last _ReportFile read.
				this.agrupacionAnalitica = (TipoAgrupacion)(string.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion", "")) ? 1 : Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion", "")));

				// Plan-analytic ordering puts the analytic columns before the account and
				// description; otherwise the account comes first and analytic columns appear only
				// when secondary analytics are included.
				if (this.ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
				{
					columnas.Add("codplannomplan");
					// Plan grouping has no case, so it contributes only codplannomplan. Ungrouped
					// output adds both analytic levels unless the single-secondary setting is on.
					switch (this.agrupacionAnalitica)
					{
						case TipoAgrupacion.Sin_agrupar:
							columnas.Add("codigona1nombrena1");
							if (!this._lColSecUnico)
							{
								columnas.Add("codigona2nombrena2");
							}
							break;

						case TipoAgrupacion.Nivel_1:
							columnas.Add("codigona1nombrena1");
							break;

						case TipoAgrupacion.Nivel_2:
							columnas.Add("codigona2nombrena2");
							break;

						case TipoAgrupacion.Codigo_analitico:
							columnas.Add("codigoanalitico");
							columnas.Add("nombreanalitico");
							break;
					}
					columnas.Add("cuenta");
					columnas.Add("definicion");
				}
				else
				{
					columnas.Add("cuenta");
					columnas.Add("definicion");
					if (this._incluirSecundarias)
					{
						columnas.Add("codplannomplan");
						switch (this.agrupacionAnalitica)
						{
							case TipoAgrupacion.Sin_agrupar:
								columnas.Add("codigona1nombrena1");
								if (!this._lColSecUnico)
								{
									columnas.Add("codigona2nombrena2");
								}
								break;

							case TipoAgrupacion.Nivel_1:
								columnas.Add("codigona1nombrena1");
								break;

							case TipoAgrupacion.Nivel_2:
								columnas.Add("codigona2nombrena2");
								break;

							case TipoAgrupacion.Codigo_analitico:
								columnas.Add("codigoanalitico");
								columnas.Add("nombreanalitico");
								break;
						}
					}
				}

				// The four period amount columns are always present; the four accumulated totals
				// follow only when the accumulated option is on.
				columnas.Add("debe");
				columnas.Add("haber");
				columnas.Add("saldodeudor");
				columnas.Add("saldoacreedor");
				if (this._incluiracumulado)
				{
					columnas.Add("debetotal");
					columnas.Add("habertotal");
					columnas.Add("saldodeudortotal");
					columnas.Add("saldoacreedortotal");
				}
				if (this.mostrarMeses)
				{
					// Month columns are rotated to start at the period's first month. A period
					// starting in April gives an offset of 3, so i=0 yields abril and i=9 yields
					// (9+3) mod 12 = 0, enero.
					for (var i = 0; i < 12; i++)
					{
						int resultado;
						// Only the remainder from DivRem is kept, which wraps the index into 0–11.
						Math.DivRem((i + this._desplazamientoInicial), 12, out resultado);
						columnas.Add(this._desplazamientoDefiniciones[resultado]);
					}
				}
				return columnas;
			}
		}

		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{
			// The incoming dictionary is ignored; captions come only from this local table. Month
			// columns receive no caption here.
			var columnTranslations = new Dictionary<string, string>();
			columnTranslations.Add("cuenta", "Cuenta");
			columnTranslations.Add("definicion", "Definición");
			columnTranslations.Add("debe", "Debe");
			columnTranslations.Add("haber", "Haber");
			columnTranslations.Add("saldodeudor", "Saldo Deudor");
			columnTranslations.Add("saldoacreedor", "Saldo Acreedor");
			if (this._incluiracumulado)
			{
				columnTranslations.Add("debetotal", "Debe Total");
				columnTranslations.Add("habertotal", "Haber Total");
				columnTranslations.Add("saldodeudortotal", "Saldo Deudor Acumulado");
				columnTranslations.Add("saldoacreedortotal", "Saldo Acreedor Acumulado");
			}
			// All five analytic captions are added whenever secondary analytics are included,
			// whatever the grouping.
			if (this._incluirSecundarias)
			{
				columnTranslations.Add("codplannomplan", "@Plan analítico");
				columnTranslations.Add("codigona1nombrena1", "@Nivel analítico 1");
				columnTranslations.Add("codigona2nombrena2", "@Nivel analítico 2");
				columnTranslations.Add("codigoanalitico", "@Código analítico");
				columnTranslations.Add("nombreanalitico", "@Nombre analítico");
			}
			base._SetColumnCaptions(columnTranslations);
		}

		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			// The incoming dictionary is ignored. Account and description widths are fixed, and
			// analytic widths are added only when secondary analytics are included.
			var tldTranslate2 = new Dictionary<string, int>();
			tldTranslate2.Add("cuenta", 60);
			tldTranslate2.Add("definicion", 200);
			if (this._incluirSecundarias)
			{
				tldTranslate2.Add("codplannomplan", 120);
				switch (this.agrupacionAnalitica)
				{
					case TipoAgrupacion.Plan:
						tldTranslate2.Add("plananalitico", 100);
						tldTranslate2.Add("nombreanalitico", 100);
						break;

					case TipoAgrupacion.Nivel_1:
						tldTranslate2.Add("nivel1analitico", 100);
						tldTranslate2.Add("nombreanalitico", 100);
						break;

					case TipoAgrupacion.Nivel_2:
						tldTranslate2.Add("nivel2analitico", 100);
						tldTranslate2.Add("nombreanalitico", 100);
						break;

					case TipoAgrupacion.Codigo_analitico:
						tldTranslate2.Add("codigoanalitico", 100);
						tldTranslate2.Add("nombreanalitico", 100);
						break;

					case TipoAgrupacion.Sin_agrupar:
						tldTranslate2.Add("codigona1nombrena1", 120);
						tldTranslate2.Add("codigona2nombrena2", 120);
						break;
				}
			}
			// Every amount column gets width 60, and the accumulated totals are added only when
			// that option is on.
			tldTranslate2.Add("debe", 60);
			tldTranslate2.Add("haber", 60);
			tldTranslate2.Add("saldodeudor", 60);
			tldTranslate2.Add("saldoacreedor", 60);
			if (this._incluiracumulado)
			{
				tldTranslate2.Add("debetotal", 60);
				tldTranslate2.Add("habertotal", 60);
				tldTranslate2.Add("saldodeudortotal", 60);
				tldTranslate2.Add("saldoacreedortotal", 60);
			}
			base._SetColumnWidth(tldTranslate2);
		}

		public override void _SetColumnMasks()
		{
			// The DataTable column indexer returns null for a missing name, so each flagged group
			// of columns must exist in the results. ExtendedProperties.Add throws on a duplicate
			// key, so each result table must be masked only once.
			if (this._Resultados != null)
			{
				if (this._Resultados.Columns != null)
				{
					// Only balance, total and month columns get the amount mask here; debe and
					// haber are left to the base call.
					this._Resultados.Columns["saldodeudor"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
					this._Resultados.Columns["saldoacreedor"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
					if (this._incluiracumulado)
					{
						this._Resultados.Columns["debetotal"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["habertotal"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["saldodeudortotal"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["saldoacreedortotal"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
					}
					if (this.mostrarMeses)
					{
						this._Resultados.Columns["enero"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["febrero"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["marzo"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["abril"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["mayo"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["junio"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["julio"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["agosto"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["septiembre"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["octubre"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["noviembre"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						this._Resultados.Columns["diciembre"].ExtendedProperties.Add("Mascara", this._Mascara_Importe);
					}
					base._SetColumnMasks();
				}
			}
		}

		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			// Base defaults are applied first, and the settings below then override them.
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
			// A filter expression that keeps only accounts whose code begins with 6 or 7; it is
			// applied to every account and level browser below.
			string text = "codigo LIKE '6%' OR codigo LIKE '7%'";
			if (toControlsOpciones.ContainsKey("ewchklistListaselecc"))
			{
				var loCheckList = (ewcheckedlistbox)toControlsOpciones["ewchklistListaselecc"];
				// Lists levels 1 to numDigitosCuenta−1 with only level 3 pre-checked, then adds a
				// checked "Cuentas" entry. With 8-digit accounts that gives Nivel 1…Nivel 7 plus
				// Cuentas.
				for (var i = 1; i < this.numDigitosCuenta; i = i + 1)
				{
					loCheckList.Items.Add("Nivel " + i.ToString(), i == 3);
				}
				loCheckList.Items.Add("Cuentas", true);
			}
			if (toControlsOpciones.ContainsKey("cmbMovimientosMovimi"))
			{
				var loComboMoviments = (ewcombobox)toControlsOpciones["cmbMovimientosMovimi"];
				loComboMoviments.SelectedIndex = 1;
				loComboMoviments.Width = 170;
			}
			if (toControlsOpciones.ContainsKey("chIncluirasientodeap"))
			{
				((ewcheckbox)toControlsOpciones["chIncluirasientodeap"]).Checked = true;
			}

			if (toControlsFiltros.ContainsKey("txtNivel1DesdeHasta"))
			{
				var loNivel1 = (txtNivel1DesdeHasta)toControlsFiltros["txtNivel1DesdeHasta"];
				loNivel1._oFiltroDesde._Browser_Condicion = text;
				loNivel1._oFiltroHasta._Browser_Condicion = text;
			}
			if (toControlsFiltros.ContainsKey("txtNivel2DesdeHasta"))
			{
				var loNivel2 = (txtNivel2DesdeHasta)toControlsFiltros["txtNivel2DesdeHasta"];
				loNivel2._oFiltroDesde._Browser_Condicion = text;
				loNivel2._oFiltroHasta._Browser_Condicion = text;
			}
			if (toControlsFiltros.ContainsKey("txtNivel3DesdeHasta"))
			{
				var loNivel3 = (txtNivel3DesdeHasta)toControlsFiltros["txtNivel3DesdeHasta"];
				loNivel3._oFiltroDesde._Browser_Condicion = text;
				loNivel3._oFiltroHasta._Browser_Condicion = text;
			}
			if (toControlsFiltros.ContainsKey("txtNivel4DesdeHasta"))
			{
				var loNivel4 = (txtNivel4DesdeHasta)toControlsFiltros["txtNivel4DesdeHasta"];
				loNivel4._oFiltroDesde._Browser_Condicion = text;
				loNivel4._oFiltroHasta._Browser_Condicion = text;
			}
			if (toControlsFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
			{
				var loNivelVariable = (txtNivelVariableDesdeHasta)toControlsFiltros["txtNivelVariableDesdeHasta"];
				loNivelVariable._oFiltroDesde._Browser_Condicion = text;
				loNivelVariable._oFiltroHasta._Browser_Condicion = text;
				// The variable-level browser also has its own table, which is filtered with the
				// same expression through DataTable.Select.
				var array = loNivelVariable._oFiltroDesde._Browser_Datatable_Personalizado.Select(text);
				// CopyToDataTable throws on an empty sequence, so when no row matches, the
				// unfiltered table stays in place.
				if ((array != null) && (array.Length != 0))
				{
					// Each end of the range gets its own copy, so the two browsers do not share
					// one table instance.
					loNivelVariable._oFiltroDesde._Browser_Datatable_Personalizado = array.CopyToDataTable<DataRow>();
					loNivelVariable._oFiltroHasta._Browser_Datatable_Personalizado = array.CopyToDataTable<DataRow>();
				}
			}
			if (toControlsFiltros.ContainsKey("txtCuentaDesdeHasta"))
			{
				var txtCuentaDesdeHasta = (txtCuentaDesdeHasta)toControlsFiltros["txtCuentaDesdeHasta"];
				txtCuentaDesdeHasta._oFiltroDesde._Browser_Condicion = text;
				txtCuentaDesdeHasta._oFiltroHasta._Browser_Condicion = text;
			}

			if (toControlsOpciones != null && toControlsOpciones.ContainsKey("chIncluirdetalleanal"))
			{
				var checkbox = (ewcheckbox)toControlsOpciones["chIncluirdetalleanal"];
				// The analytic detail checkbox is enabled and shown only when _usarSecundariasFlag
				// is set, and its handler resets the ordering and grouping controls.
				checkbox.Enabled = checkbox.Visible = this._usarSecundariasFlag;
				checkbox.CheckedChanged += this.LoCheckSecundarias_CheckedChanged;
			}					
			if (toControlsOpciones.ContainsKey("ewlabelOrdenadopor"))
			{
				// These control references are kept in fields because _RefreshScreen later sets
				// their margins without looking them up again.
				this.loLabelOrdenado = (ewlabel)toControlsOpciones["ewlabelOrdenadopor"];
				this.loLabelOrdenado.Visible = this._usarSecundariasFlag;
			}

			if (toControlsOpciones.ContainsKey("cmbCuentacontablePla"))
			{
				this.loComboOrdenado = (ewcombobox)toControlsOpciones["cmbCuentacontablePla"];
				this.loComboOrdenado.Enabled = this.loComboOrdenado.Visible = this._usarSecundariasFlag;		
			}

			if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
			{
				this.loLabelAgrupado = (ewlabel)toControlsOpciones["ewlabelAgrupadopor"];
				this.loLabelAgrupado.Visible = this._usarSecundariasFlag;
			}

			if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
			{
				this.loComboAgrupado = (txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"];
				this.loComboAgrupado.Visible = this._usarSecundariasFlag;
				// The analytic grouping control reloads its properties after its visibility is
				// set.
				this.loComboAgrupado._Reload_propiedades();
			}
		}

		private void LoCheckSecundarias_CheckedChanged(object sender, EventArgs e)
		{
			if (this.diccionarioControlesOpciones.ContainsKey("chIncluirdetalleanal"))
			{
				var checkBox = (ewcheckbox)this.diccionarioControlesOpciones["chIncluirdetalleanal"];
				// Unchecking analytic detail resets ordering to account and grouping to ungrouped.
				// The combo index must line up with the TipoOrden values for this reset to work.
				if (!checkBox.Checked)
				{
					if (this.diccionarioControlesOpciones.ContainsKey("cmbCuentacontablePla"))
					{
						this.loComboOrdenado = (ewcombobox)this.diccionarioControlesOpciones["cmbCuentacontablePla"];
						this.loComboOrdenado.SelectedIndex = Convert.ToInt32(TipoOrden.Cuenta_contable);
					}

					if (this.diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
					{
						this.loComboAgrupado = (txtFiltroAgrupacionAnalitica)this.diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"];
						// The grouping code is stored as two zero-padded characters; PadLeft turns
						// a one-digit value such as 5 into "05".
						this.loComboAgrupado._Codigo = Convert.ToString(Convert.ToInt32(TipoAgrupacion.Sin_agrupar)).PadLeft(2, '0');
					}
				}
			}
		}


		public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			// Margins are applied through the fields stored by _SetDefaultValues, so that method
			// must have run with the same option controls; otherwise the fields are null. Padding
			// arguments are left, top, right and bottom.
			base._RefreshScreen(toControlsFiltros, toControlsOpciones);

			if (toControlsOpciones.ContainsKey("ewlabelOrdenadopor"))
			{
				this.loLabelOrdenado.Margin = new Padding(20, 5, 0, 1);
			}

			if (toControlsOpciones.ContainsKey("cmbCuentacontablePla"))
			{
				this.loComboOrdenado.Margin = new Padding(50, 5, 0, 1);
			}

			if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
			{
				this.loLabelAgrupado.Margin = new Padding(20, 5, 0, 1);
			}

			if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
			{
				this.loComboAgrupado.Margin = new Padding(50, 5, 0, 1);
			}

			// The invoice checkbox and its info icon are moved into one flow panel so the icon
			// sits beside the checkbox. Adding each control to the panel removes it from its
			// former parent.
			if (toControlsOpciones.ContainsKey("chAlbaranesFacturasd") && toControlsOpciones.ContainsKey("ewPictureInfo"))
			{
				var loCheckBoxFactura = (ewcheckbox)toControlsOpciones["chAlbaranesFacturasd"];
				var loInfoImage = (ewPictureInfo)toControlsOpciones["ewPictureInfo"];
				var parent = loCheckBoxFactura.Parent;
				var flowLayout = new FlowLayoutPanel();
				flowLayout.Size = loCheckBoxFactura.Size;
				// The panel is made 20 wider than the checkbox to leave room for the 16×16 icon.
				flowLayout.Width = flowLayout.Size.Width + 20;

				flowLayout.Controls.Add(loCheckBoxFactura);
				flowLayout.Controls[loCheckBoxFactura.Name].Anchor = AnchorStyles.None;
				flowLayout.Controls[loCheckBoxFactura.Name].AutoSize = true;
				
				flowLayout.Controls.Add(loInfoImage);
				flowLayout.Controls[loInfoImage.Name].Anchor = AnchorStyles.None;
				// This height is immediately overridden by the 16×16 size on the next line.
				flowLayout.Controls[loInfoImage.Name].Height = flowLayout.Controls[loCheckBoxFactura.Name].Height;
				flowLayout.Controls[loInfoImage.Name].Size = new System.Drawing.Size(16, 16);

				flowLayout.Parent = parent;
				// The panel is inserted at child position 8 of the checkbox's original parent,
				// which controls where it appears in that container's layout order.
				flowLayout.Parent.Controls.SetChildIndex(flowLayout, 08);
				flowLayout.Margin = new Padding(0, 0, 0, 0);
				flowLayout.Padding = new Padding(0, 0, 0, 0);

			}
		}

		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				// Account navigation buttons are offered only when the selected level equals the
				// full account length, that is, for detail accounts; every other level uses the
				// base buttons.
				if (this.nivelSeleccionado == this.numDigitosCuenta)
				{
					return new Dictionary<string, string>
					{
						{
							"Extracto",
							"&Ver Extracto de Cuenta"
						},
						{
							"Estadistica",
							"Ver &Estadística de la Cuenta"
						}
					};
				}
				return base._NavigateButtons;
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		protected int numDigitosNivel1 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito1"));
		protected int numDigitosNivel2 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito2"));
		protected int numDigitosNivel3 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito3"));
		protected int numDigitosNivel4 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));
		/// <summary>
		/// The variable level is one digit shorter than a full account code.
		/// </summary>
		protected int numDigitosNivelVariable = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)) - 1;
		protected int numDigitosCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
		protected int numDigitosDeTrabajo = -99;
		private BalanceDePerdidasYGanancias.TipoOrden ordenadoPlanAnalitico;
		protected string codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
		private ewlabel loLabelOrdenado;
		private ewcombobox loComboOrdenado;
		private ewlabel loLabelAgrupado;
		private txtFiltroAgrupacionAnalitica loComboAgrupado;
		protected DataTable dtBalancePerdidasYGanancias;
		protected int nivelSeleccionado;
		protected bool subtotalesPorGrupo;
		protected bool _incluiracumulado;
		protected bool _incluirAsientoApertura;
		protected bool _incluirAsientoCierre;
		protected bool existencias;
		protected bool albaranesDeCompra;
		protected bool albaranesDeVenta;
		private BalanceDePerdidasYGanancias.TipoAgrupacion agrupacionAnalitica = BalanceDePerdidasYGanancias.TipoAgrupacion.Sin_agrupar;
		protected bool mostrarMeses;
		private bool _incluirSecundarias;
		private bool _usarFiltroSecundarias;
		/// <summary>
		/// Secondary analytics need both the wl_secundar setting and a wn_TipoProd value above
		/// zero.
		/// </summary>
		private bool _usarSecundariasFlag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0;
		/// <summary>
		/// When set, ungrouped output shows only the first analytic level column.
		/// </summary>
		private bool _lColSecUnico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));
		private bool _totalizaPlan;
		private bool imprimirVertical;
		protected BalanceDePerdidasYGanancias.eMovimentoAcumu MovimientoAcumu = BalanceDePerdidasYGanancias.eMovimentoAcumu.MovimiAper;
		/// <summary>
		/// Period bounds are formatted as dd/MM/yyyy text.
		/// </summary>
		protected string periodoInicial = string.Format("{0:dd/MM/yyyy}", EW_GLOBAL._GetVariable("wd_periodoini"));
		protected string periodoFinal = string.Format("{0:dd/MM/yyyy}", EW_GLOBAL._GetVariable("wd_periodofin"));
		protected string cuentaVariacionExistencias = EW_GLOBAL._GetVariable("wc_varia").ToString();
		protected bool esTpv = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_tpv"));
		protected string cuentaInicialBalance = EW_GLOBAL._GetVariable("wc_compra").ToString();
		protected string cuentaFinalBalance = EW_GLOBAL._GetVariable("wc_venta").ToString();
		protected string cuentaComprasPendientesDeFacturar = EW_GLOBAL._GetVariable("wc_comppen").ToString();
		protected string cuentaVentasPendientesDeFacturar = EW_GLOBAL._GetVariable("wc_ventaPen").ToString();
		protected string cuentaPerdidasYGanancias = EW_GLOBAL._GetVariable("wc_perdi").ToString();
		protected string nombreCuentaPerdidasYGanancias = string.Empty;
		protected string nombreCuentaVariacionExistencias = string.Empty;
		/// <summary>
		/// Holds the levels chosen for output.
		/// </summary>
		protected List<int> lisNivelesSeleccionados = new List<int>();
		private string _cCeros = "0000000000.000000";
		/// <summary>
		/// Names the analytic columns shared by the column, caption and width setups.
		/// </summary>
		private readonly List<string> _listaCamposSecundarias = new List<string> {
		"codplannomplan",
		"codigona1nombrena1",
		"codigona2nombrena2"};
		private string _cWhere = string.Empty;
		/// <summary>
		/// Month names double as result column names; their order must stay January to December,
		/// because _ReportColumns indexes this list by month number minus one.
		/// </summary>
		private readonly List<string> _desplazamientoDefiniciones = new List<string> {
		"enero",
		"febrero",
		"marzo",
		"abril",
		"mayo",
		"junio",
		"julio",
		"agosto",
		"septiembre",
		"octubre",
		"noviembre",
		"diciembre"};
		/// <summary>
		/// Month of the period start minus one, so 0–11. It offsets the month column order so the
		/// listing begins at the fiscal period's first month.
		/// </summary>
		private int _desplazamientoInicial = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Month - 1;
	}
}
