/*
 * Builds exchange-difference listings over receivables or payables. A subclass fills _dtResult
 * from an SQL query whose rate and difference columns come from queryCalculoCampoCotiza,
 * queryCalculoCampoDiferencia and the LASTCOTIZA subquery built by
 * obtenerQueryCotizacionMaximaPorFecha. _InicializarVariables must run first, because it resets
 * _dtResult and sets the calculation date, the date type, the zero-difference flag and the filters
 * that those builders read. After the query, _RedondearImporteDeLasDiferencias rounds and prunes
 * the rows, and agruparResultadosConTotales can add subtotal rows and rewrite their labels. The
 * remaining overrides supply captions, widths, masks and default option values for the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.enumerations;
using brinoria.db;
using brinoria.txtbox;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.listados.Clases;
using System.Windows.Forms;
using System.Globalization;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Subclasses pass the difference kind to the constructor and set _cClienteProveedor, the party
	/// column name that grouping, subtotal labels and ordering all use.
	/// </summary>
	public abstract class DiferenciasCambio : brinoria.listados.Clases.Listados
	{
		#region Propiedades

		/// <summary>
		/// Defaults to true, so subtotal rows are added unless a caller turns them off.
		/// </summary>
		private bool _oTotalizar = true;
		private List<string> _oCuentas = new List<string>();
		/// <summary>
		/// Maps a currency code to a fixed rate. Codes listed here replace the latest stored rate
		/// in obtenerQueryCotizacionMaximaPorFecha.
		/// </summary>
		private Dictionary<string, decimal> _oCambiosPredefinidos = new Dictionary<string, decimal>();

		#endregion

		#region Campos

		/// <summary>
		/// Company currency code. The rate subquery only reads cotiza rows whose mempresa matches
		/// it.
		/// </summary>
		protected string _cDivisaEmpresa = "";
		/// <summary>
		/// Working result, filled by the subclass query and then rounded, pruned and grouped.
		/// agruparResultadosConTotales replaces the instance rather than editing it.
		/// </summary>
		protected DataTable _dtResult = new DataTable();
		/// <summary>
		/// Date the rates are valued at. _InicializarVariables resets it on every run.
		/// </summary>
		protected DateTime _dFechaCalculo = DateTime.Today;
		protected string _cClienteProveedor = "";
		protected string _cNombreControlCombo = "";
		private TipoDiferenciaCambio eTipoDiferenciaCambio;
		private DateTime? _oFechaProceso;
		private DateTime? _oFechaDesde;
		private DateTime? _oFechaHasta;
		protected bool _lUsarDivisa;
		/// <summary>
		/// A value of 0 filters on vencim and labels subtotals VENCIMIENTO; any other value uses
		/// emision and EMISIÓN.
		/// </summary>
		protected int _nTipoFecha;
		/// <summary>
		/// A value of 0 groups by vencim, 1 by the party column and 2 by banco; anything else
		/// groups by divisa. agruparResultadosConTotales and obtenerClausulaOrderBy both switch on
		/// this value.
		/// </summary>
		protected int _nSubtotalesPor;
		/// <summary>
		/// When false, rows whose difference is zero are dropped, both in the subclass SQL and
		/// again after rounding.
		/// </summary>
		protected bool _lVerDiferenciasCambioCero;
		#endregion

		#region Guardar resultados sin totalizar
		/// <summary>
		/// Holds the rounded detail rows, copied before any subtotal rows are added.
		/// </summary>
		public DataTable _ResultadosSinTotalizar = new DataTable();
		#endregion

		#region Propiedades
		public TipoDiferenciaCambio _TipoDiferenciaCambio { get { return eTipoDiferenciaCambio; } private set { eTipoDiferenciaCambio = value; } }
		public DateTime? _FechaDesde { get { return _oFechaDesde; } set { _oFechaDesde = value; } }
		public DateTime? _FechaHasta { get { return _oFechaHasta; } set { _oFechaHasta = value; } }
		public DateTime? _FechaProceso { get { return _oFechaProceso; } set { _oFechaProceso = value; } }

		public bool _Totalizar
		{
			get { return _oTotalizar; }
			// The setter stores the value: false turns totals off, and true turns them back on
			// through this property.
			set { _oTotalizar = value; }
		}
		public List<string> _Cuentas
		{
			get { return _oCuentas; }
			set { _oCuentas = value; }
		} 
		public Dictionary<string, decimal> _CambiosPredefinidos
		{
			get { return _oCambiosPredefinidos; }
			set { _oCambiosPredefinidos = value; }
		}
		#endregion

		#region Constructores

		/// <summary>
		/// The base constructor runs before the subclass constructor body, so a subclass can
		/// overwrite _lUsarDivisa and _cDivisaEmpresa with its own settings.
		/// </summary>
		protected DiferenciasCambio(TipoDiferenciaCambio teTipoDiferenciaCambio)
		{
			_lUsarDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
			_cDivisaEmpresa = EW_GLOBAL._GetVariable("wc_moneda").ToString();
			_TipoDiferenciaCambio = teTipoDiferenciaCambio;

		}

		#endregion

		#region Metodos de la clase que pueden sobreescribir las clases hijas
		/// <summary>
		/// The party's own rate wins when its FEC_CAM is on or after the calculation date and the
		/// document currency equals the party's IDIOMA. Otherwise the latest quoted rate from
		/// LASTCOTIZA is used, and failing both, the document rate p.cambio. The calling query must
		/// expose the aliases p and LASTCOTIZA.
		/// </summary>
		protected string queryCalculoCampoCotiza(string tcAliasTablaClienteProveedor)
		{
			return $"(CASE WHEN {tcAliasTablaClienteProveedor}.FEC_CAM IS NOT NULL " +
						$" AND {tcAliasTablaClienteProveedor}.FEC_CAM >= {_dFechaCalculo.SQLString()}" +
						$" AND p.DIVISA = {tcAliasTablaClienteProveedor}.IDIOMA " +
							$" THEN COALESCE({tcAliasTablaClienteProveedor}.cambio, p.cambio)" +
							$" ELSE COALESCE(LASTCOTIZA.cotiza, p.cambio) END)";
		}
		/// <summary>
		/// Uses the same rate choice as queryCalculoCampoCotiza, applied as rate * importediv -
		/// importe. For example, importediv 100 at rate 1.2 against importe 110 gives 120 - 110 =
		/// 10.
		/// </summary>
		protected string queryCalculoCampoDiferencia(string tcAliasTablaClienteProveedor)
		{
			return $"(CASE WHEN {tcAliasTablaClienteProveedor}.FEC_CAM IS NOT NULL " +
						$" AND {tcAliasTablaClienteProveedor}.FEC_CAM >= {_dFechaCalculo.SQLString()}" +
					$" AND p.DIVISA = {tcAliasTablaClienteProveedor}.IDIOMA " +
						$" THEN (COALESCE({tcAliasTablaClienteProveedor}.cambio, p.cambio) * p.importediv - p.importe)" +
						$" ELSE (COALESCE(LASTCOTIZA.cotiza, p.cambio) * p.importediv - p.importe) END)" +
				$" ";
		}

		/// <summary>
		/// Rounds each diferencia with the currency amount mask. Unless zero differences are
		/// wanted, it then removes rows that became zero, so a tiny nonzero value that passed the
		/// SQL filter can still drop out here.
		/// </summary>
		protected void _RedondearImporteDeLasDiferencias()
		{
			// The list is built before any removal, so deleting rows from _dtResult does not
			// disturb the iteration.
			var ldtRows = _dtResult.AsEnumerable().Cast<DataRow>().ToList();
			if (ldtRows.Any())
				ldtRows.ForEach(loRow => redondearDiferenciaDatarow(loRow));

			if (!_lVerDiferenciasCambioCero)
			{
				var ldtRowsDifCero = ldtRows.Where(loEle => loEle.Field<decimal>("diferencia") == (decimal).0).ToList();
				if (ldtRowsDifCero.Any())
					ldtRowsDifCero.ForEach(loRow => _dtResult.Rows.Remove(loRow));
			}
		}
		private void redondearDiferenciaDatarow(DataRow tdrRow)
		{
			tdrRow["diferencia"] = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(tdrRow.Field<decimal>("diferencia"));
		}

		protected void agruparResultadosConTotales()
		{
			List<string> lcCamposTotalizar = new List<string> { "importe", "diferencia" };
			List<string> lcCamposAgrupar = new List<string>();
			List<string> lcCamposSeleccionar = new List<string>();
			int nPosicionCaracteres = 10;
			// With totals off, the table is left exactly as the query and rounding produced it.
			if (_oTotalizar)
			{
				switch (_nSubtotalesPor)
				{
					// nPosicionCaracteres is the length of the group value read back from the
					// subtotal label. Only the vencim case below reads it.
					case 0: lcCamposAgrupar.Add("vencim"); lcCamposSeleccionar.Add("vencim"); nPosicionCaracteres = 10; break;
					case 1: lcCamposAgrupar.Add(_cClienteProveedor); lcCamposSeleccionar.Add(_cClienteProveedor); nPosicionCaracteres = 9; break;
					case 2: lcCamposAgrupar.Add("banco"); lcCamposSeleccionar.Add("banco"); nPosicionCaracteres = 5; break;
					default: lcCamposAgrupar.Add("divisa"); lcCamposSeleccionar.Add("divisa"); nPosicionCaracteres = 3; break;
				}
				if (_dtResult.Rows.Count > 0)
				{
					// Replaces _dtResult with the grouped table, in which the titulo column
					// carries the subtotal and final-total labels.
					_dtResult = ExtensionesListados.__Agrupar(_dtResult, lcCamposAgrupar, lcCamposSeleccionar, lcCamposTotalizar, true, "titulo");
					//2º Recorrer el resultado y modificar el texto de la agrupación final
					int i = 0;
					// An index loop is used because rows may be removed; i only advances when the
					// current row stays.
					while (i < _dtResult.Rows.Count)
					{
						DataRow ldrRow = _dtResult.Rows[i];
						ldrRow["factura"] = Convert.ToString(ldrRow["factura"]).Trim();
						string lcRegex = ldrRow["titulo"].ToString();
						// Subtotal rows are always kept. A non-total row that has a title but an
						// empty difference is removed, and every other row stays.
						if (lcRegex.Contains("TOTAL"))
						{
							if (lcRegex.Contains("FINAL"))
							{
								// The final total keeps its label unchanged in the party column.
								ldrRow[_cClienteProveedor] = lcRegex;
							}
							else
							{
								switch (_nSubtotalesPor)
								{
									case 0:
										// Keeps the first five characters, inserts the date kind,
										// then appends the ten characters starting at index 6.
										// This assumes the label is TOTAL, one separator, then the
										// date.
										ldrRow[_cClienteProveedor] = (lcRegex.Substring(0, 5) + (_nTipoFecha == 0 ? " VENCIMIENTO " : " EMISIÓN ") + lcRegex.Substring(6, nPosicionCaracteres));
										break;
									case 1:
										// Strips TOTAL, the upper-cased party name and dashes,
										// leaving the party code, then rebuilds the label with the
										// upper-cased party column name.
										string lcCliProText = lcRegex.Replace("TOTAL", "");
										lcCliProText = lcCliProText.Replace(_cClienteProveedor.ToUpper(), "");
										lcCliProText = lcCliProText.Replace("-", "");
										ldrRow[_cClienteProveedor] = "TOTAL " + _cClienteProveedor.ToUpper() + " " + lcCliProText;
										break;
									case 2:
										string lcBancoText = lcRegex.Replace("TOTAL", "");
										lcBancoText = lcBancoText.Replace("BANCO", "");
										lcBancoText = lcBancoText.Replace("-", "");
										ldrRow[_cClienteProveedor] = "TOTAL BANCO " + lcBancoText;
										break;
									case 3:
										string lcDivisaText = lcRegex.Replace("TOTAL", "");
										lcDivisaText = lcDivisaText.Replace("DIVISA", "");
										lcDivisaText = lcDivisaText.Replace("-", "");
										// The currency code left after stripping is turned into
										// its symbol for the label.
										ldrRow[_cClienteProveedor] = "TOTAL DIVISA " + Divisa._ObtenerSimboloDivisa(lcDivisaText.Trim());
										break;
								}
							}
							i++;
						}
						else if (ldrRow["diferencia"].ToString().Trim().Length == 0 && lcRegex.Length > 0)
							_dtResult.Rows.RemoveAt(i);
						else
							i++;
					}
				}
			}
		}

		/// <summary>
		/// Trims trailing spaces from every value of the column; a missing column is ignored.
		/// Values pass through Convert.ToString, so DBNull becomes an empty string.
		/// </summary>
		protected void suprimirEspaciosCampo(string tcNombreCampo, ref DataTable ldtResultados)
		{
			if (ldtResultados.Columns.Contains(tcNombreCampo))
			{
				foreach (DataRow ldrRow in ldtResultados.Rows)
				{
					ldrRow[tcNombreCampo] = Convert.ToString(ldrRow[tcNombreCampo]).TrimEnd();
				}
			}
		}
		#endregion

		#region (Metodos Base) Configuracion Listados
		#region SetColumnCaptions
		/// <summary>
		/// siiframod only gets a caption for the Cobros kind. The divisa_importe caption carries
		/// the configured currency symbol.
		/// </summary>
		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{
			Dictionary<string, string> ldDicCaption = new Dictionary<string, string>();
			ldDicCaption.Add("factura", "Factura");
			if (_TipoDiferenciaCambio == TipoDiferenciaCambio.Cobros)
				ldDicCaption.Add("siiframod", "@Nº fra expedición");
			ldDicCaption.Add("referencia", "@Referencia");
			ldDicCaption.Add("emision", "Emisión");
			ldDicCaption.Add("vencim", "Vencim.");
			ldDicCaption.Add("importe", "Importe");
			ldDicCaption.Add("divisa_importe", "@Importe (" + _DivisaConfig.ObtenerSimboloDivisa() + ")");
			ldDicCaption.Add("divisa", "Divisa");
			ldDicCaption.Add("cambio", "Cambio");
			ldDicCaption.Add("cotiza", "@Cambio Actual");
			ldDicCaption.Add("diferencia", "Diferencia");
			ldDicCaption.Add("codigo", "Código");
			ldDicCaption.Add("proveedor", "@Proveedor/Acreedor");
			ldDicCaption.Add("cliente", "@Cliente");
			ldDicCaption.Add("num_pag", "@Nº Pagaré");
			ldDicCaption.Add("pagare", "@Nº Pagaré");
			ldDicCaption.Add("banco", "Banco");
			ldDicCaption.Add("nombanc", "@Nombre Banco");
			ldDicCaption.Add("tipopag", "Tipo");
			ldDicCaption.Add("f_pago", "Tipo");
			ldDicCaption.Add("nomfpag", "@Forma de Pago");
			base._SetColumnCaptions(ldDicCaption);
		}
		#endregion
		#region SetColumnWidth
		/// <summary>
		/// Width keys mirror the caption keys, including siiframod, which is only added for Cobros.
		/// </summary>
		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			Dictionary<string, int> ldDicCaption = new Dictionary<string, int>();
			ldDicCaption.Add("factura", 50);
			if (_TipoDiferenciaCambio == TipoDiferenciaCambio.Cobros)
				ldDicCaption.Add("siiframod", 60);
			ldDicCaption.Add("referencia", 60);
			ldDicCaption.Add("emision", 40);
			ldDicCaption.Add("vencim", 40);
			ldDicCaption.Add("importe", 60);
			ldDicCaption.Add("divisa_importe", 60);
			ldDicCaption.Add("divisa", 30);
			ldDicCaption.Add("cambio", 40);
			ldDicCaption.Add("cotiza", 60);
			ldDicCaption.Add("diferencia", 60);
			ldDicCaption.Add("codigo", 60);
			ldDicCaption.Add("proveedor", 130);
			ldDicCaption.Add("cliente", 130);
			ldDicCaption.Add("num_pag", 60);
			ldDicCaption.Add("pagare", 60);
			ldDicCaption.Add("banco", 60);
			ldDicCaption.Add("nombanc", 60);
			ldDicCaption.Add("tipopag", 60);
			ldDicCaption.Add("f_pago", 60);
			ldDicCaption.Add("nomfpag", 60);
			base._SetColumnWidth(ldDicCaption);
		}
		#endregion
		#region SetColumnMasks
		/// <summary>
		/// Amount columns get the currency amount mask and rate columns get the rate mask before
		/// the base class applies them. With no results, nothing is set.
		/// </summary>
		public override void _SetColumnMasks()
		{
			if (_Resultados == null)
				return;
			foreach (DataColumn ldcColumn in _Resultados.Columns)
			{
				switch (ldcColumn.ColumnName.ToString().Trim())
				{
					case "importe":
					case "divisa_importe":
					case "diferencia":
						ldcColumn.ExtendedProperties.Add("Mascara", _DivisaConfig._DivisaMascaraImporte);
						break;
					case "cotiza":
					case "cambio":
						ldcColumn.ExtendedProperties.Add("Mascara", _Mascara_Cotizacion);
						break;
				}
			}
			base._SetColumnMasks();
		}
		#endregion
		#region SetDefaultValues
		/// <summary>
		/// After the base defaults are applied, sets the subtotal combo to index 3 and clears the
		/// currency selector.
		/// </summary>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
			if (!String.IsNullOrWhiteSpace(_cNombreControlCombo) && toControlsOpciones.ContainsKey(_cNombreControlCombo))
				((brinoria.objetos.ewcombobox)(toControlsOpciones[_cNombreControlCombo])).SelectedIndex = 3;

			if (toControlsOpciones.ContainsKey("cmbdivisa"))
				((txtDivisaBase)(toControlsOpciones["cmbdivisa"]))._Codigo = "";
		}
		#endregion
		#endregion

		/// <summary>
		/// For the company currency, returns one codigo/cotiza row per currency with the rate of
		/// its latest cotiza date on or before _dFechaCalculo. Currencies in _CambiosPredefinidos
		/// are excluded from that part and added back through one UNION per entry, carrying the
		/// fixed value.
		/// </summary>
		protected string obtenerQueryCotizacionMaximaPorFecha()
		{
			string lcQuery;
			string lcWhereExcepciones = "";
			string lcQueryCambiosPreDefinido = "";

			// The inner query finds each currency's latest date, and joining on both code and date
			// picks that day's rate. Several rows on the same date yield several rows.
			lcQuery = "SELECT COTIZA.codigo, COTIZA.cotiza " +
						"FROM " + DB.SQLDatabase("gestion", "cotiza") + " " +
							$" INNER JOIN (SELECT CODIGO,  MAX(fecha) AS FECHA FROM {DB.SQLDatabase("gestion", "cotiza")} WHERE mempresa={_cDivisaEmpresa.SQLString()} AND FECHA <= {_dFechaCalculo.SQLString()} GROUP BY CODIGO) AS MAXCOTIZA ON COTIZA.codigo = MAXCOTIZA.CODIGO AND COTIZA.FECHA = MAXCOTIZA.FECHA " +
						$" WHERE mempresa={_cDivisaEmpresa.SQLString()}";
			if (_oCambiosPredefinidos.Count > 0)
			{
				lcWhereExcepciones = string.Format(" AND NOT COTIZA.codigo IN({0}) ",
					string.Join(",", _oCambiosPredefinidos.Select(f => f.Key.SQLString()))
				);
				foreach (var lcCambio in _oCambiosPredefinidos)
				{
					// The invariant culture makes the SQL always get a dot as the decimal
					// separator. Because of the FROM clause, a row only appears if cotiza holds at
					// least one row for that code under the company currency.
					lcQueryCambiosPreDefinido += string.Format(" UNION SELECT {0} as codigo, {1} as cotiza FROM {2} WHERE mempresa = {3} AND codigo = {0}",
					lcCambio.Key.SQLString(),
					lcCambio.Value.ToString(CultureInfo.InvariantCulture),
					DB.SQLDatabase("gestion", "cotiza"),
					_cDivisaEmpresa.SQLString()
					);
				}
				lcQuery = lcQuery + lcWhereExcepciones + lcQueryCambiosPreDefinido;
			}
			return lcQuery;
		}

		#region (Metodos Base) Metodos Cache
		/// <summary>
		/// Must run before any query is built, since it resets _dtResult and reads the options that
		/// the query builders, rounding and grouping depend on.
		/// </summary>
		protected virtual void _InicializarVariables()
		{
			// Preparamos datatable a 0 registros
			_dtResult = new DataTable();
			// Ponemos fecha a usar para dif cambio
			_dFechaCalculo = _FechaProceso is DateTime ? Convert.ToDateTime(_FechaProceso) : (_Opciones.ContainsKey("dewdate") ? Convert.ToDateTime(_Opcion_String("dewdate")) : DateTime.Now);
			// Without the nVencimientoEmisio option, the date type defaults to 1, which means
			// emission.
			_nTipoFecha = _Opciones.ContainsKey("nVencimientoEmisio") ? _Opcion_Entero("nVencimientoEmisio", 0) : 1;
			if (_Opciones.ContainsKey("lVerdiferenciasdeca"))
				_lVerDiferenciasCambioCero = _Opcion_Logico("lVerdiferenciasdeca");
			// If both options are present, lIncluirdiferencias wins because it is read last.
			if (_Opciones.ContainsKey("lIncluirdiferencias"))
				_lVerDiferenciasCambioCero = _Opcion_Logico("lIncluirdiferencias");

			// A set process date discards the filters from the options form, leaving only the date
			// range below and whatever a subclass adds afterwards.
			if (_FechaProceso is DateTime)
				_Filtros.Clear();

			if (_FechaDesde is DateTime)
				_Filtros.Add("FechaDesde", _FechaDesde);
			if (_FechaHasta is DateTime)
				_Filtros.Add("FechaHasta", _FechaHasta);
		}
		/// <summary>
		/// Orders first by the same field the subtotals group on, then by vencim. For example, case
		/// 1 with _cClienteProveedor set to cliente yields ORDER BY p.cliente, p.vencim.
		/// </summary>
		protected virtual string obtenerClausulaOrderBy()
		{
			string lcOrderBy = string.Empty;
			switch (_nSubtotalesPor)
			{
				case 0: lcOrderBy += "ORDER BY p." + "vencim "; break;
				case 1: lcOrderBy = lcOrderBy + "ORDER BY p." + _cClienteProveedor + ", p." + "vencim "; break;
				case 2: lcOrderBy += "ORDER BY p." + "banco" + ", p." + "vencim "; break;
				default: lcOrderBy += "ORDER BY p." + "divisa" + ", p." + "vencim "; break;
			}
			return lcOrderBy;
		}
		#endregion
	}
}
