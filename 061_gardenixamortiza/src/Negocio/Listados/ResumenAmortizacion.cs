/*
 * Builds the amortization summary listing for the current company and year. Each PARTINVE item
 * appears with its amortized and pending amounts, mixed with bold subtotal rows per account and,
 * when chosen, per three-character account prefix, and the listing ends with a TOTAL row.
 * _DataTable reads the report options into fields, builds the filter text and calls either
 * ResumenComparativo, which reads TABLA_AM and TABLA_FI and joins them in memory, or
 * ResumenContableFiscal, which reads one of the two. In both, grouped SQL sums go through
 * InsertarRegistrosTabla to keep the rows that match the Alta/Baja/Todas choice; then
 * PintarResultados works out the year figures per row and writes detail and subtotal rows, and
 * PintarTotales closes the last groups. Group keys and running totals are instance fields shared
 * by these methods, and InicializarVariables clears them at the start of each run.
 */
namespace gardenix.amortiza.Negocio.Listados
{
	using brinoria.listados.Clases;
	using brinoria.txtbox.Clases;
	using brinoria.txtbox.UserControls;
	using System;
	using brinoria.@global;
	using System.Data;
	using brinoria.db;
	using EW_GLOBAL = brinoria.@global.EW_GLOBAL;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Linq;
	using System.Drawing;
	using brinoria.interficies;

	/// <summary>
	/// The options read in _DataTable (tipoResumen, incluirPardidas, lIncluirDetalleAnal,
	/// lResumenNivel3) are kept in fields, and the column, caption and report-file overrides read
	/// them again. Those overrides therefore match the data only when they run after _DataTable on
	/// the same instance.
	/// </summary>
	public class ResumenAmortizacion : Listados
	{
		#region METODOS PUBLICOS

		/// <summary>
		/// Chooses one of four layouts. The comparative ones are used when tipoResumen is
		/// Comparativo, and the _secun variants only when the secundarias feature and the
		/// analytic-detail option are both on. Only under that pair of flags do _ReportColumns list
		/// the codplan/codigona columns and the queries fill them from PI_SECUN.
		/// </summary>
		public override string _ReportFile
		{
			get
			{
				if (this.tipoResumen == TipoResumen.Comparativo)
				{
					if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
						return "resumenamortizacion_comparativo_secun.report";
					else
						return "resumenamortizacion_comparativo.report";
				}
				else
				{
					if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
						return "resumenamortizacion_secun.report";
					else
						return "resumenamortizacion.report";
				}
			}
		}

		/// <summary>
		/// Reads the options, builds one filter string shared by both query paths, and returns the
		/// table built by the chosen path. That table may hold detail rows, subtotal rows and a
		/// TOTAL row, or no rows when nothing matches.
		/// </summary>
		public override DataTable _DataTable()
		{
			// Se debe localizar si existe algún filtro secundario, 
			// ya que el tipo de plan de cuentas se almacena en la tabla PI_SECUN
			this.lIncluirDetalleAnal = this._Opcion_Logico("lIncluirdetalleanal");

			// lIncluirDetalleAnal is read first, before the filter text, because the pi.* filters
			// below are valid only when the queries join PI_SECUN. That join depends on this flag
			// together with usarSecundariasFlag.
			this.lResumenNivel3 = this._Opcion_Logico("lPresentarresumende");
			// The integer option is cast straight to the enum, so 0 is Contable, 1 is Fiscal and 2
			// is Comparativo, in the declaration order of TipoResumen.
			this.tipoResumen = (TipoResumen)this._Opcion_Entero("nContableFiscalCom");
			// Same cast for the Alta/Baja/Todas choice: 0 Alta, 1 Baja, 2 Todas. Any other value
			// reaches the code as an unnamed enum value and takes the "else" branches of the
			// comparisons.
			this.incluirPardidas = (IncluirPardidas)this._Opcion_Entero("nAltaBajaTodascomb");

			// Every query appends this text right after its company condition. The p and pi
			// prefixes given here must match the aliases of PARTINVE and PI_SECUN in those
			// queries.
			string lcFiltros = "";
			lcFiltros += this._Filtro_String(this._Filtros, "Valoressinconcepto", "p", "cuenta");
			lcFiltros += this._Filtro_String(this._Filtros, "NumeroReferencia", "p", "referencia");
			// The analytic filters are added under exactly the same condition that adds the
			// PI_SECUN join, so pi.plancont, pi.secun and pi.secnivel2 never appear in a query
			// without their table.
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				lcFiltros += this._Filtro_String(this._Filtros, "Plandecuentas", "pi", "plancont");
				lcFiltros += this._Filtro_String(this._Filtros, "SecundariaGrupo1", "pi", "secun");
				lcFiltros += this._Filtro_String(this._Filtros, "Secundariagrupon2", "pi", "secnivel2");
			}
			// Obtener primer mes de movimientos de amortización
			this.nMesIni = ldFechaIniPeriodo.Month;
			// nMesIni, the month of wd_periodoini taken just above, is read later by
			// InsertarRegistrosTabla, EditarRegistrosBaja and PintarResultados. They use it to
			// decide whether a bajainmo month falls before the start of the period.
			DataTable dtTmp_d = new DataTable();
			// Comparativo needs two queries (accounting and fiscal) and an in-memory join.
			// Contable and Fiscal each need only one query, against TABLA_AM or TABLA_FI.
			if (this.tipoResumen == TipoResumen.Comparativo)
				dtTmp_d = this.ResumenComparativo(lcFiltros);
			else
				dtTmp_d = this.ResumenContableFiscal(lcFiltros);
			return dtTmp_d;
		}

		/// <summary>
		/// Copies the Desde value of the period control into cEjercicio. Every query and every year
		/// comparison in this class uses that year string, and this is the only place it is set, so
		/// without that control it keeps its initial empty value. The method returns true in every
		/// case and never blocks the run.
		/// </summary>
		public override bool _Valid()
		{
			if (this.diccionarioControlesFiltros.ContainsKey("txtPeriodoExtendidoDesdeHasta"))
			{
				txtPeriodoExtendidoDesdeHasta eDesdeHasta = (txtPeriodoExtendidoDesdeHasta)this.diccionarioControlesFiltros["txtPeriodoExtendidoDesdeHasta"];
				this.cEjercicio = eDesdeHasta._Desde;
			}

			return true;
		}

		/// <summary>
		/// Adds display masks by column name. Columns not named here get no mask, only the sort
		/// setting.
		/// </summary>
		public override void _SetColumnMasks()
		{
			// Nothing to mask until a result table exists.
			if (this._Resultados == null)
				return;

			foreach (DataColumn c in this._Resultados.Columns)
			{
				// Sorting is turned off on every column because subtotal and TOTAL rows sit by
				// position after the rows they sum. A user sort would move them away from their
				// groups.
				c.ExtendedProperties.Add("SortMode", DataGridViewColumnSortMode.NotSortable);
				switch (c.ColumnName.ToString().Trim())
				{
					// fecha and bajainmo are DateTime columns in both result schemas and are shown
					// as day/month/year.
					case "fecha":
					case "bajainmo":
						c.ExtendedProperties.Add("Mascara", "dd/MM/yyyy");
						break;
					// Percentage columns use the VAT percentage mask of the base listing.
					case "porcenna1":
					case "porcenna2":
					case "porcont":
					case "porfis":
						c.ExtendedProperties.Add("Mascara", this._Mascara_TPC_IVA);
						break;
					// All amount columns, accounting and fiscal, share the amount mask.
					case "totalcont":
					case "pdtecont":
					case "totalact":
					case "importe":
					case "pdteact":
					case "totalfis":
					case "pdtefis":
					case "totalactfis":
					case "pdteactfis":
						c.ExtendedProperties.Add("Mascara", this._Mascara_Importe);
						break;
				}
			}
			// The base runs after the masks are added so it can apply them.
			base._SetColumnMasks();
		}

		/// <summary>
		/// Builds the visible columns in order and, each time it is read, also rebuilds the entity
		/// links used for these columns.
		/// </summary>
		public override List<string> _ReportColumns
		{
			get
			{
				// Links column names to database entities. codigo points to NIVEL3, and referencia
				// to PARTINVE for the current company. cuenta holds two definitions: PARTINVE
				// related through referencia, and CUENTAS.
				this._dicDefEntidades = new Dictionary<string, IDefEntidad>()
				{
					{ "codigo", new DefEntidad() { _DB = "GESTION", _Tabla = "NIVEL3", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
					{ "referencia", new DefEntidad() { _DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "REFERENCIA", _Relacion = "", _Empresa = true } },
					{ "cuenta", new DefEntidad()
						{
							_lisEntidades = new List<IDefEntidad>()
							{
								new DefEntidad() { _DB = "AMORTIZA", _Tabla = "PARTINVE", _Campo = "CUENTA", _Relacion = "referencia", _Empresa = true },
								new DefEntidad() { _DB       = "GESTION", _Tabla    = "CUENTAS",  _Campo    = "CODIGO", _Relacion = "", _Empresa  = false }
							}
						}
					}

				};

				// Columns shown in every mode. Result columns not listed here (empresa, nivel3,
				// bold) stay hidden.
				List<string> lisColumnas = new List<string>()
				{
					"cuenta", "referencia", "fecha", "porcont"
				};
				// In Comparativo each accounting column is followed by its fiscal twin:
				// porcont/porfis, totalcont/totalfis, pdtecont/pdtefis, totalact/totalactfis and
				// pdteact/pdteactfis. That pairs them side by side.
				if (this.tipoResumen == TipoResumen.Comparativo)
					lisColumnas.Add("porfis");

				lisColumnas.Add("importe");

				lisColumnas.Add("totalcont");
				if (this.tipoResumen == TipoResumen.Comparativo)
					lisColumnas.Add("totalfis");
				lisColumnas.Add("pdtecont");
				if (this.tipoResumen == TipoResumen.Comparativo)
					lisColumnas.Add("pdtefis");
				lisColumnas.Add("totalact");
				if (this.tipoResumen == TipoResumen.Comparativo)
					lisColumnas.Add("totalactfis");
				lisColumnas.Add("pdteact");
				if (this.tipoResumen == TipoResumen.Comparativo)
					lisColumnas.Add("pdteactfis"); lisColumnas.Add("concepto");

				lisColumnas.Add("bajainmo");
				// Analytic columns appear under the same two flags that make the queries fill
				// them.
				if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
				{
					lisColumnas.Add("codplan");
					lisColumnas.Add("codigona1");
					// The level percentages are listed only when Wl_DistSec is on. That is also
					// the only case in which Calcularporcentajena1 works out porcenna1.
					if (this.lbColPorcentajeVisible)
						lisColumnas.Add("porcenna1");
					lisColumnas.Add("codigona2");
					if (this.lbColPorcentajeVisible)
						lisColumnas.Add("porcenna2");
				}
				return lisColumnas;
			}
		}

		/// <summary>
		/// Sets captions according to the mode. Amount columns lose the "contable" suffix outside
		/// Comparativo because only one set of amounts is shown there.
		/// </summary>
		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{
			// porcont is labelled fiscal in Fiscal mode. The non-analytic fiscal query fills
			// porcont from p.porfis, and all fiscal amounts end up in the columns named totalcont,
			// pdtecont, totalact and pdteact.
			Dictionary<string, string> ldTranslate = new Dictionary<string, string>()
			{
				{ "porcont", this.tipoResumen == TipoResumen.Fiscal ? "@% Fiscal" : "@% Contable" },
				{ "porfis", "@% Fiscal" },
				{ "importe", "@Importe" },
				{ "totalcont", this.tipoResumen != TipoResumen.Comparativo ? "Amortizado" : "Amortizado contable" },
				{ "totalfis", "Amortizado fiscal" },
				{ "pdtecont", this.tipoResumen != TipoResumen.Comparativo ? "Pendiente" : "Pendiente contable" },
				{ "pdtefis", "Pendiente fiscal" },
				{ "totalact", this.tipoResumen != TipoResumen.Comparativo ? "Amortizado año" : "Amortizado año contable" },
				{ "totalactfis", "Amortizado año fiscal" },
				{ "pdteact", this.tipoResumen != TipoResumen.Comparativo ? "Pendiente año" : "Pendiente año contable" },
				{ "pdteactfis", "Pendiente año fiscal" },
				{ "concepto", "Observaciones" },
				{ "bajainmo", "Fecha baja" }
			};

			// The analytic captions follow the same conditions as the columns added in
			// _ReportColumns, so each listed column gets a caption.
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				ldTranslate.Add("codplan", "Plan analítico");
				ldTranslate.Add("codigona1", "Nivel analítico 1");
				if (this.lbColPorcentajeVisible)
					ldTranslate.Add("porcenna1", "% na1");
				ldTranslate.Add("codigona2", "Nivel analítico 2");
				if (this.lbColPorcentajeVisible)
					ldTranslate.Add("porcenna2", "% na2");
			}
			base._SetColumnCaptions(ldTranslate);
		}

		/// <summary>
		/// Widths by name: 100 for percentages and importe, 200 for the amortized and pending
		/// amounts. Other columns keep the widths set by the base.
		/// </summary>
		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			Dictionary<string, int> ldTranslate = new Dictionary<string, int>()
			{
				{ "porcont", 100 },
				{ "porfis", 100 },
				{ "importe", 100 },
				{ "totalcont", 200 },
				{ "totalfis", 200 },
				{ "pdtecont", 200 },
				{ "pdtefis", 200 },
				{ "totalact", 200 },
				{ "totalactfis", 200 },
				{ "pdteact", 200 },
				{ "pdteactfis", 200 }
			};

			base._SetColumnWidth(ldTranslate);
		}

		/// <summary>
		/// The key is a row-filter expression over the result table: every row whose bajainmo is
		/// set gets red text on a white background. Subtotal and TOTAL rows never set bajainmo, and
		/// analytic continuation rows have it blanked, so only full detail rows can turn red.
		/// </summary>
		public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
		{
			get
			{
				return new Dictionary<string, Dictionary<string, object>>()
				{
					{
						"[bajainmo] is not null",
						new Dictionary<string, object>()
						{
							{ "backcolor", Color.White },
							{ "forecolor", Color.Red }
						}
					}
				};
			}
			set
			{
				base.AnalisisResultados = value;
			}
		}

		/// <summary>
		/// One navigation button. Its key "Partida" is the value _Navigate checks.
		/// </summary>
		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				return new Dictionary<string, string>()
				{
					{ "Partida", "Ver partida" }

				};
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		/// <summary>
		/// Opens the PARTINVE record behind the selected row, identified by the current company,
		/// cuenta and referencia.
		/// </summary>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			// A call with no selected row does nothing.
			if (trRow == null)
				return;

			if (tcKeyNavigate == "Partida")
			{
				// The company comes from the global setting, the same value every query uses in
				// its WHERE clause, so the record opened belongs to the listed company.
				string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
				string lcCuentaPartida = Convert.ToString(trRow["cuenta"]).TrimEnd();
				string lcReferenciaPartida = Convert.ToString(trRow["referencia"]).TrimEnd();

				// Subtotal rows and the TOTAL row have referencia "", and analytic continuation
				// rows have cuenta and referencia blanked to DBNull, which Convert.ToString turns
				// into "". This check therefore lets only full detail rows open a record.
				if (!string.IsNullOrWhiteSpace(lcCuentaPartida) && !string.IsNullOrWhiteSpace(lcReferenciaPartida))
				{
					Mantes.Partidas oPartidas = new Mantes.Partidas();

					oPartidas._Empresa = lcEmpresa;
					oPartidas._Cuenta = lcCuentaPartida;
					oPartidas._Referencia = lcReferenciaPartida;

					// The record is loaded with the keys set above before the form is shown.
					oPartidas._Load();
					oPartidas._Show();
				}
			}
		}



		#endregion

		#region METODOS PRIVADOS

		/// <summary>
		/// Comparativo path. One grouped query sums amounts from TABLA_AM and a second, of the same
		/// shape, sums them from TABLA_FI. Each result is filtered by InsertarRegistrosTabla, and
		/// then each accounting row is left-joined to its fiscal row in memory. The joined rows go
		/// through the same percentage, detail and total steps as the single-table path.
		/// </summary>
		private DataTable ResumenComparativo(string lcFiltros)
		{
			// Clears group keys and running totals, so a second run on the same instance does not
			// add to the first run's figures.
			this.InicializarVariables();
			DataTable dtDades = new DataTable(); // Datatable para el listado
			// Anyadimos las columnas para el listado
			dtDades.Columns.Add("concepto", typeof(string));
			// dtDades is the output schema. PintarResultados writes many values into it as
			// strings, and each DataRow converts them to the column's type. bold marks subtotal
			// and TOTAL rows.
			dtDades.Columns.Add("empresa", typeof(string));
			dtDades.Columns.Add("bajainmo", typeof(DateTime));
			dtDades.Columns.Add("cuenta", typeof(string));
			dtDades.Columns.Add("referencia", typeof(string));
			dtDades.Columns.Add("totalact", typeof(decimal));
			dtDades.Columns.Add("pdteact", typeof(decimal));
			dtDades.Columns.Add("totalactfis", typeof(decimal));
			dtDades.Columns.Add("pdteactfis", typeof(decimal));
			dtDades.Columns.Add("totalcont", typeof(decimal));
			dtDades.Columns.Add("pdtecont", typeof(decimal));
			dtDades.Columns.Add("porcont", typeof(decimal));
			dtDades.Columns.Add("importe", typeof(decimal));
			dtDades.Columns.Add("fecha", typeof(DateTime));
			dtDades.Columns.Add("totalfis", typeof(decimal));
			dtDades.Columns.Add("pdtefis", typeof(decimal));
			dtDades.Columns.Add("porfis", typeof(decimal));
			dtDades.Columns.Add("codplan", typeof(string));
			dtDades.Columns.Add("codigona1", typeof(string));
			dtDades.Columns.Add("porcenna1", typeof(decimal));
			dtDades.Columns.Add("codigona2", typeof(string));
			dtDades.Columns.Add("porcenna2", typeof(decimal));
			dtDades.Columns.Add("nivel3", typeof(string));
			dtDades.Columns.Add("bold", typeof(bool));

			// The raw and filtered accounting tables, the raw and filtered fiscal tables, and the
			// joined result. They start empty, so when a query returns no rows the join below
			// simply yields nothing.
			DataTable dtTmp_d = new DataTable();
			DataTable dtTmp_2 = new DataTable();
			DataTable dtTmpFis_d = new DataTable();
			DataTable dtTmp_3 = new DataTable();
			DataTable dtResultado = new DataTable();

			#region SqlRes_Principal
			string lcSQLRes_Principal = "";
			// concepto and the *Act columns are placeholders that give the result the needed
			// column names and numeric shape. concepto is replaced from PARTINVE, and TotalAct and
			// PdteAct are worked out in PintarResultados.
			lcSQLRes_Principal += " SELECT SPACE(200) as concepto, ";
			lcSQLRes_Principal += " p.empresa, ";
			lcSQLRes_Principal += " MAX(p.bajainmo) as bajainmo, ";
			lcSQLRes_Principal += " p.cuenta, ";
			lcSQLRes_Principal += " p.referencia, ";
			lcSQLRes_Principal += " 00000000.0000 as TotalAct, ";
			lcSQLRes_Principal += " 00000000.00 as PdteAct, ";
			lcSQLRes_Principal += " 00000000.0000 as TotalActFis, ";
			lcSQLRes_Principal += " 00000000.00 as PdteActFis, ";
			// TotalCont adds, over the twelve months, M_xx where A_xx holds the true literal, with
			// zero otherwise or when the LEFT JOIN found no row. Example: A_01 to A_03 true and
			// M_01 to M_03 equal to 100 gives 300.
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLTrue(), "t.M_01", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLTrue(), "t.M_02", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLTrue(), "t.M_03", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLTrue(), "t.M_04", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLTrue(), "t.M_05", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLTrue(), "t.M_06", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLTrue(), "t.M_07", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLTrue(), "t.M_08", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLTrue(), "t.M_09", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLTrue(), "t.M_10", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLTrue(), "t.M_11", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLTrue(), "t.M_12", "000000000.00"), "000000000.00") + ") as TotalCont, ";
			// PdteCont adds the months whose A_xx holds the false literal, counted only while
			// p.bajainmo is null. A partida with a bajainmo therefore gets 0 pending from this
			// sum.
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLFalse(), "t.M_01", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLFalse(), "t.M_02", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLFalse(), "t.M_03", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLFalse(), "t.M_04", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLFalse(), "t.M_05", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLFalse(), "t.M_06", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLFalse(), "t.M_07", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLFalse(), "t.M_08", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLFalse(), "t.M_09", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLFalse(), "t.M_10", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLFalse(), "t.M_11", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Principal += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLFalse(), "t.M_12", "000000000.00"), "000000000.00"), "000000000.00") + ") as PdteCont, ";
			// Grouping is by company, cuenta and referencia (plus the analytic keys), so MAX
			// simply returns the PARTINVE value of that single partida.
			lcSQLRes_Principal += " MAX(p.porcont) as porcont, ";
			lcSQLRes_Principal += " MAX(p.importe) as importe, ";
			lcSQLRes_Principal += " MAX(p.fecha) as fecha, ";
			lcSQLRes_Principal += " MAX(p.porfis) as PorFis, ";
			// porcenna1 starts at zero and is filled later by Calcularporcentajena1. porcenna2 is
			// the PI_SECUN percentage, or zero when the join found no row.
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				lcSQLRes_Principal += " pi.plancont as codplan, ";
				lcSQLRes_Principal += " pi.secun as codigona1, ";
				lcSQLRes_Principal += " 000000000.00 as porcenna1, ";
				lcSQLRes_Principal += " pi.secnivel2 as codigona2, ";
				lcSQLRes_Principal += " " + DB.SQLNvl("MAX(pi.porcen)", "000000000.00") + " as porcenna2, ";
			}
			else
			{
				// Without analytics these columns are text made of spaces but keep their names.
				// Later code reads codplan, codigona1 and the percentages in every mode, and
				// treats a blank value as empty or zero.
				lcSQLRes_Principal += " SPACE(200) as codplan, ";
				lcSQLRes_Principal += " SPACE(200) as codigona1, ";
				lcSQLRes_Principal += " SPACE(30) as porcenna1, ";
				lcSQLRes_Principal += " SPACE(200) as codigona2, ";
				lcSQLRes_Principal += " SPACE(30) as porcenna2, ";
			}
			// The first three characters of cuenta form the level-3 key. PintarResultados emits a
			// subtotal when this key changes.
			lcSQLRes_Principal += " MAX(LEFT(p.cuenta, 3)) as Nivel3 ";
			lcSQLRes_Principal += " FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p ";
			// Only periods before cEjercicio are summed here, so TotalCont holds the amount
			// amortized in earlier years. The current year's amount is added per row in
			// PintarResultados. Example: for "2023", periods "2021" and "2022" count and "2023"
			// does not.
			lcSQLRes_Principal += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "TABLA_AM") + " t ON p.empresa+p.cuenta+p.referencia = t.empresa+t.cuenta+t.referencia AND t.periodo < " + DB.SQLString(this.cEjercicio);
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				// Each PI_SECUN line of a partida produces its own joined row. Because the GROUP
				// BY includes plancont, secun and secnivel2, a partida split over two analytic
				// lines comes out as two rows.
				lcSQLRes_Principal += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + " pi ON p.empresa = pi.empresa AND p.cuenta = pi.cuenta AND p.referencia = pi.referencia ";
			}
			lcSQLRes_Principal += " WHERE p.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
			lcSQLRes_Principal += lcFiltros;
			// Baja keeps partidas whose bajainmo year is not after the year being listed. A null
			// bajainmo fails the comparison, so those partidas drop out. The else branch covers
			// both Alta and Todas and compares the amortization start year instead.
			if (this.incluirPardidas == IncluirPardidas.Baja)
				lcSQLRes_Principal += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.bajainmo)";
			else		// Activos
				lcSQLRes_Principal += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.inici_amor)";
			// The ORDER BY on cuenta matters: PintarResultados closes an account subtotal whenever
			// cuenta differs from the previous row. Unsorted input would split one account into
			// several subtotals.
			lcSQLRes_Principal += " GROUP BY p.empresa, ";
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				lcSQLRes_Principal += "p.cuenta, p.referencia, pi.plancont, pi.secun, pi.secnivel2 ";
			}
			else
			{
				lcSQLRes_Principal += "p.cuenta, p.referencia";
			}
			lcSQLRes_Principal += " ORDER BY p.empresa, ";
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				lcSQLRes_Principal += "p.cuenta, p.referencia, pi.plancont, pi.secun, pi.secnivel2";
			}
			else
			{
				lcSQLRes_Principal += "p.cuenta, p.referencia";
			}
			//  Sacar todos los datos de la tabla PARTINVE
			DB.SQLExec(lcSQLRes_Principal, ref dtTmp_d);
			// Filtering runs only when rows came back. Otherwise dtTmp_2 stays an empty table and
			// the listing comes out empty.
			if (dtTmp_d != null && dtTmp_d.Rows.Count > 0)
			{
				dtTmp_2 = this.InsertarRegistrosTabla(dtTmp_d);
			}
			#endregion


			#region SqlRes_Secundaria

			// The fiscal query mirrors the accounting one over TABLA_FI and names its sums
			// TotalFis and PdteFis. It has no *Act placeholders, because the join takes only
			// totals, pending amounts and analytic values from it.
			string lcSQLRes_Secundaria = "";
			// Sacar los datos de la tabla TABLA_FI
			lcSQLRes_Secundaria = " SELECT p.empresa, ";
			lcSQLRes_Secundaria += " p.cuenta, ";
			lcSQLRes_Secundaria += " p.referencia, ";
			lcSQLRes_Secundaria += " MAX(p.bajainmo) as bajainmo, ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLTrue(), "t.M_01", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLTrue(), "t.M_02", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLTrue(), "t.M_03", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLTrue(), "t.M_04", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLTrue(), "t.M_05", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLTrue(), "t.M_06", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLTrue(), "t.M_07", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLTrue(), "t.M_08", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLTrue(), "t.M_09", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLTrue(), "t.M_10", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLTrue(), "t.M_11", "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLTrue(), "t.M_12", "000000000.00"), "000000000.00") + ") as TotalFis, ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLFalse(), "t.M_01", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLFalse(), "t.M_02", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLFalse(), "t.M_03", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLFalse(), "t.M_04", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLFalse(), "t.M_05", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLFalse(), "t.M_06", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLFalse(), "t.M_07", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLFalse(), "t.M_08", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLFalse(), "t.M_09", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLFalse(), "t.M_10", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLFalse(), "t.M_11", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
			lcSQLRes_Secundaria += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLFalse(), "t.M_12", "000000000.00"), "000000000.00"), "000000000.00") + ") as PdteFis, ";
			lcSQLRes_Secundaria += " MAX(p.porcont) as porcont, ";
			lcSQLRes_Secundaria += " MAX(p.importe) as importe, ";
			lcSQLRes_Secundaria += " MAX(p.fecha) as fecha, ";
			lcSQLRes_Secundaria += " MAX(p.porfis) as PorFis, ";
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				lcSQLRes_Secundaria += " pi.plancont as codplan, ";
				lcSQLRes_Secundaria += " pi.secun as codigona1, ";
				lcSQLRes_Secundaria += " 000000000.00 as porcenna1, ";
				lcSQLRes_Secundaria += " pi.secnivel2 as codigona2, ";
				lcSQLRes_Secundaria += " " + DB.SQLNvl("MAX(pi.porcen)", "000000000.00") + " as porcenna2, ";
			}
			else
			{
				lcSQLRes_Secundaria += " SPACE(200) as codplan, ";
				lcSQLRes_Secundaria += " SPACE(200) as codigona1, ";
				lcSQLRes_Secundaria += " SPACE(30) as porcenna1, ";
				lcSQLRes_Secundaria += " SPACE(200) as codigona2, ";
				lcSQLRes_Secundaria += " SPACE(30) as porcenna2, ";
			}
			lcSQLRes_Secundaria += " MAX(LEFT(p.cuenta, 3)) as Nivel3 ";
			lcSQLRes_Secundaria += " FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p ";
			// As in the accounting query, only fiscal periods before the listed year are summed.
			// The current year is added in PintarResultados.
			lcSQLRes_Secundaria += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "TABLA_FI") + " t ON p.empresa+p.cuenta+p.referencia = t.empresa+t.cuenta+t.referencia AND t.periodo < " + DB.SQLString(this.cEjercicio);
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				lcSQLRes_Secundaria += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + " pi ON p.empresa = pi.empresa AND p.cuenta = pi.cuenta AND p.referencia = pi.referencia ";
			}
			// The same filter text and company condition are applied, so both queries select the
			// same set of partidas before filtering.
			lcSQLRes_Secundaria += " WHERE p.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + lcFiltros;
			if (this.incluirPardidas == IncluirPardidas.Baja)
				lcSQLRes_Secundaria += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.bajainmo)";
			else		// Activos
				lcSQLRes_Secundaria += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.inici_amor)";
			// The GROUP BY lists the keys in a different order from the accounting query but over
			// the same set. Each key therefore comes out once and matches at most one accounting
			// row in the join.
			lcSQLRes_Secundaria += " GROUP BY p.empresa, ";
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				lcSQLRes_Secundaria += "p.cuenta, pi.plancont, pi.secun, pi.secnivel2, p.referencia";
			}
			else
			{
				lcSQLRes_Secundaria += "p.cuenta, p.referencia";
			}
			lcSQLRes_Secundaria += " ORDER BY p.empresa, ";
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				lcSQLRes_Secundaria += "p.cuenta, pi.plancont, pi.secun, pi.secnivel2, p.referencia";
			}
			else
			{
				lcSQLRes_Secundaria += "p.cuenta, p.referencia";
			}
			DB.SQLExec(lcSQLRes_Secundaria, ref dtTmpFis_d);
			// Without fiscal rows dtTmp_3 stays empty, and every accounting row then gets zero
			// fiscal totals in the join.
			if (dtTmpFis_d != null && dtTmpFis_d.Rows.Count > 0)
			{
				dtTmp_3 = this.InsertarRegistrosTabla(dtTmpFis_d);
			}
			#endregion

			// Unir cada partida con sus importes fiscales (si no los tiene, a cero)
			if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
			{
				// GroupJoin followed by SelectMany over DefaultIfEmpty forms a left outer join:
				// each accounting row yields one output row. totalfis and pdtefis come from the
				// matching fiscal row, or are zero when none matches. The six-part key makes
				// analytic rows match only the fiscal row with the same plan and levels. Lookups
				// such as "totalact" find "TotalAct" because DataTable column-name lookup falls
				// back to case-insensitive matching.
				dtResultado = ExtensionesListados.__CopyToDataTable(dtTmp_2.AsEnumerable().GroupJoin(
								 dtTmp_3.AsEnumerable(),
								 a => new
								 {
									 id = a.Field<string>("empresa"),
									 id2 = a.Field<string>("cuenta"),
									 id3 = a.Field<string>("referencia"),
									 id4 = a.Field<string>("codplan"),
									 id5 = a.Field<string>("codigona1"),
									 id6 = a.Field<string>("codigona2")
								 },
								 b => new
								 {
									 id = b.Field<string>("empresa"),
									 id2 = b.Field<string>("cuenta"),
									 id3 = b.Field<string>("referencia"),
									 id4 = b.Field<string>("codplan"),
									 id5 = b.Field<string>("codigona1"),
									 id6 = b.Field<string>("codigona2")
								 },
								 (a, leftJoin) => new
								 {
									 a,
									 leftJoin
								 })
								 .SelectMany(temp0 => temp0.leftJoin.DefaultIfEmpty(), (a, c) => new
								 {
									 empresa = a.a.Field<string>("empresa"),
									 cuenta = a.a.Field<string>("cuenta"),
									 referencia = a.a.Field<string>("referencia"),
									 concepto = a.a.Field<string>("concepto"),
									 bajainmo = a.a.Field<DateTime?>("bajainmo"),
									 totalact = a.a.Field<decimal>("totalact"),
									 pdteact = a.a.Field<decimal>("pdteact"),
									 totalactfis = a.a.Field<decimal>("totalactfis"),
									 pdteactfis = a.a.Field<decimal>("pdteactfis"),
									 totalfis = (c != null) ? c.Field<decimal>("totalfis") : Convert.ToDecimal(0),
									 pdtefis = (c != null) ? c.Field<decimal>("pdtefis") : Convert.ToDecimal(0),
									 totalcont = a.a.Field<decimal>("totalcont"),
									 pdtecont = a.a.Field<decimal>("pdtecont"),
									 porcont = a.a.Field<decimal>("porcont"),
									 importe = a.a.Field<decimal>("importe"),
									 fecha = a.a.Field<DateTime?>("fecha"),
									 porfis = a.a.Field<decimal>("porfis"),
									 codplan = (c != null) ? c.Field<string>("codplan") : string.Empty,
									 codigona1 = (c != null) ? c.Field<string>("codigona1") : string.Empty,
									 porcenna1 = (c != null) ? c.Field<decimal>("porcenna1") : Convert.ToDecimal(0),
									 codigona2 = (c != null) ? c.Field<string>("codigona2") : string.Empty,
									 porcenna2 = (c != null) ? c.Field<decimal>("porcenna2") : Convert.ToDecimal(0),
									 nivel3 = a.a.Field<string>("nivel3")
								 }));
			}
			else
			{
				// Without analytics the key is only company, cuenta and referencia, and the
				// analytic columns are fixed to empty strings and zero. The blank text
				// placeholders from the queries are never read as decimals here.
				dtResultado = ExtensionesListados.__CopyToDataTable(dtTmp_2.AsEnumerable().GroupJoin(
								 dtTmp_3.AsEnumerable(),
								 a => new
								 {
									 id = a.Field<string>("empresa"),
									 id2 = a.Field<string>("cuenta"),
									 id3 = a.Field<string>("referencia")
								 },
								 b => new
								 {
									 id = b.Field<string>("empresa"),
									 id2 = b.Field<string>("cuenta"),
									 id3 = b.Field<string>("referencia")
								 },
								 (a, leftJoin) => new
								 {
									 a,
									 leftJoin
								 })
								 .SelectMany(temp0 => temp0.leftJoin.DefaultIfEmpty(), (a, c) => new
								 {
									 empresa = a.a.Field<string>("empresa"),
									 cuenta = a.a.Field<string>("cuenta"),
									 referencia = a.a.Field<string>("referencia"),
									 concepto = a.a.Field<string>("concepto"),
									 bajainmo = a.a.Field<DateTime?>("bajainmo"),
									 totalact = a.a.Field<decimal>("totalact"),
									 pdteact = a.a.Field<decimal>("pdteact"),
									 totalactfis = a.a.Field<decimal>("totalactfis"),
									 pdteactfis = a.a.Field<decimal>("pdteactfis"),
									 totalfis = (c != null) ? c.Field<decimal>("totalfis") : Convert.ToDecimal(0),
									 pdtefis = (c != null) ? c.Field<decimal>("pdtefis") : Convert.ToDecimal(0),
									 totalcont = a.a.Field<decimal>("totalcont"),
									 pdtecont = a.a.Field<decimal>("pdtecont"),
									 porcont = a.a.Field<decimal>("porcont"),
									 importe = a.a.Field<decimal>("importe"),
									 fecha = a.a.Field<DateTime?>("fecha"),
									 porfis = a.a.Field<decimal>("porfis"),
									 codplan = string.Empty,
									 codigona1 = string.Empty,
									 porcenna1 = Convert.ToDecimal(0),
									 codigona2 = string.Empty,
									 porcenna2 = Convert.ToDecimal(0),
									 nivel3 = a.a.Field<string>("nivel3")
								 }));
			}
			// An empty join means no subtotal or TOTAL rows are written, so the method returns an
			// empty table with only its schema.
			if (dtResultado != null && dtResultado.Rows.Count > 0)
			{
				// porcenna1 is worked out before PintarResultados copies it into the output.
				if ((this.usarSecundariasFlag && this.lIncluirDetalleAnal) && (this.lbColPorcentajeVisible))
					this.Calcularporcentajena1(dtResultado);
				this.PintarResultados(dtDades, dtResultado);
				// PintarTotales closes the last account and level-3 groups, which the row loop
				// leaves open, and adds the TOTAL row.
				this.PintarTotales(dtDades);
			}
			return dtDades;
		}

		/// <summary>
		/// Contable and Fiscal path: one grouped query over TABLA_AM or TABLA_FI. Both modes use
		/// the column names TotalCont, PdteCont and porcont, so PintarResultados reads the same
		/// names whichever table was used.
		/// </summary>
		private DataTable ResumenContableFiscal(string lcFiltros)
		{
			this.InicializarVariables();
			DataTable dtDades = new DataTable();

			// Anyadimos las columnas para el listado
			dtDades.Columns.Add("concepto", typeof(string));
			dtDades.Columns.Add("cuenta", typeof(string));
			dtDades.Columns.Add("referencia", typeof(string));
			dtDades.Columns.Add("nivel3", typeof(string));
			dtDades.Columns.Add("totalact", typeof(decimal));
			dtDades.Columns.Add("pdteact", typeof(decimal));
			dtDades.Columns.Add("totalcont", typeof(decimal));
			dtDades.Columns.Add("pdtecont", typeof(decimal));
			dtDades.Columns.Add("porcont", typeof(decimal));
			dtDades.Columns.Add("importe", typeof(decimal));
			dtDades.Columns.Add("fecha", typeof(DateTime));
			dtDades.Columns.Add("empresa", typeof(string));
			dtDades.Columns.Add("bajainmo", typeof(DateTime));
			dtDades.Columns.Add("porcen", typeof(string));
			dtDades.Columns.Add("codplan", typeof(string));
			dtDades.Columns.Add("codigona1", typeof(string));
			dtDades.Columns.Add("porcenna1", typeof(decimal));
			dtDades.Columns.Add("codigona2", typeof(string));
			dtDades.Columns.Add("porcenna2", typeof(decimal));
			dtDades.Columns.Add("bold", typeof(bool));

			DataTable dtTmp_d = new DataTable();

			// lcDesplazamientoInicial becomes "-1" when an initial shift is configured, and is
			// appended to the year condition in each query below.
			string lcQueTabla = "", lcSQLSel = "", lcDesplazamientoInicial = "";

			// Si existe desplazamiento hay que restar 1 al año
			if (this._nDesplazamientoInicial > 0)
				lcDesplazamientoInicial = "-1";
			DataTable dtTmp_2 = new DataTable();
			// Fiscal mode reads the fiscal table but still fills columns named TotalCont and
			// PdteCont.
			if (this.tipoResumen == TipoResumen.Contable)
				lcQueTabla = "TABLA_AM";
			else
				lcQueTabla = "TABLA_FI";

			if (this.tipoResumen == TipoResumen.Contable)
			{
				if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
				{
					// The analytic version adds porcen and takes plan and levels from PI_SECUN.
					// porcen is an extra column that PintarResultados removes from both tables
					// when it finishes.
					lcSQLSel = " SELECT p.cuenta, p.referencia, SPACE(200) AS concepto, MAX(LEFT(p.cuenta,3)) as Nivel3, ";
					lcSQLSel += " 00000000.0000 as TotalAct, ";
					lcSQLSel += " 00000000.00 as PdteAct, ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLTrue(), "t.M_01", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLTrue(), "t.M_02", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLTrue(), "t.M_03", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLTrue(), "t.M_04", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLTrue(), "t.M_05", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLTrue(), "t.M_06", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLTrue(), "t.M_07", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLTrue(), "t.M_08", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLTrue(), "t.M_09", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLTrue(), "t.M_10", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLTrue(), "t.M_11", "000000000.00"), "000000000.00") + ") + ";
					// Same month rule as in the comparative query: months flagged true add to
					// TotalCont, months flagged false add to PdteCont only while bajainmo is null.
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLTrue(), "t.M_12", "000000000.00"), "000000000.00") + ") as TotalCont, ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLFalse(), "t.M_01", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLFalse(), "t.M_02", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLFalse(), "t.M_03", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLFalse(), "t.M_04", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLFalse(), "t.M_05", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLFalse(), "t.M_06", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLFalse(), "t.M_07", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLFalse(), "t.M_08", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLFalse(), "t.M_09", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLFalse(), "t.M_10", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLFalse(), "t.M_11", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLFalse(), "t.M_12", "000000000.00"), "000000000.00"), "000000000.00") + ") as PdteCont, ";
					lcSQLSel += " MAX(p.porcont) as porcont, ";
					lcSQLSel += " MAX(p.importe) as importe, ";
					lcSQLSel += " MAX(p.fecha) as fecha, ";
					lcSQLSel += " p.empresa, ";
					lcSQLSel += " MAX(p.bajainmo) as bajainmo, ";
					lcSQLSel += DB.SQLNvl("MAX(pi.porcen)", "000000000.00000") + "as porcen, ";
					lcSQLSel += " MAX(pi.plancont) as codplan, ";
					lcSQLSel += " MAX(pi.secun) as codigona1, ";
					// porcenna1 is a text placeholder here. PintarResultados writes 0 when it is
					// blank, unless Calcularporcentajena1 has stored a sum first.
					lcSQLSel += " SPACE(30) as porcenna1, ";
					lcSQLSel += " MAX(pi.secnivel2) as codigona2, ";
					lcSQLSel += " MAX(pi.porcen) as porcenna2 ";
					lcSQLSel += " FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p ";
					// Unlike the comparative query, this join uses <=, so TotalCont already
					// includes the listed year. Example: for "2023", periods "2022" and "2023" are
					// both summed.
					lcSQLSel += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", lcQueTabla) + " t ON p.empresa = t.empresa AND p.cuenta = t.cuenta AND p.referencia = t.referencia AND t.periodo <= " + DB.SQLString(this.cEjercicio);
					lcSQLSel += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + " pi ON p.empresa = pi.empresa AND p.cuenta = pi.cuenta AND p.referencia = pi.referencia ";
					lcSQLSel += " WHERE p.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + lcFiltros;
					if (this.incluirPardidas == IncluirPardidas.Baja)
						lcSQLSel += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.bajainmo)";
					else		// Activos
						lcSQLSel += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.inici_amor)";
					// Appended right after the YEAR(...) term, "-1" turns the test into
					// "cEjercicio >= YEAR(...)-1". With year 2023 and a shift, a partida starting
					// in 2024 is then included.
					lcSQLSel += lcDesplazamientoInicial;
					// Sorting by cuenta, then referencia and then the analytic keys keeps each
					// account and each partida contiguous. PintarResultados relies on this for
					// subtotals and for detecting repeated partidas.
					lcSQLSel += " GROUP BY p.empresa, p.cuenta, p.referencia, pi.plancont, pi.secun, pi.secnivel2 ";
					lcSQLSel += " ORDER BY p.empresa, p.cuenta, p.referencia, pi.plancont, pi.secun, pi.secnivel2";
				}
				else
				{
					// The non-analytic version fills the analytic columns with blank text so that
					// the column names match the analytic version.
					lcSQLSel = " SELECT SPACE(200) AS concepto, MAX(LEFT(p.cuenta, 3)) as Nivel3, ";
					lcSQLSel += " p.cuenta, ";
					lcSQLSel += " p.referencia, ";
					lcSQLSel += " 00000000.0000 as TotalAct, ";
					lcSQLSel += " 00000000.00 as PdteAct, ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLTrue(), "t.M_01", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLTrue(), "t.M_02", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLTrue(), "t.M_03", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLTrue(), "t.M_04", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLTrue(), "t.M_05", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLTrue(), "t.M_06", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLTrue(), "t.M_07", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLTrue(), "t.M_08", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLTrue(), "t.M_09", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLTrue(), "t.M_10", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLTrue(), "t.M_11", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLTrue(), "t.M_12", "000000000.00"), "000000000.00") + ") as TotalCont, ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLFalse(), "t.M_01", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLFalse(), "t.M_02", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLFalse(), "t.M_03", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLFalse(), "t.M_04", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLFalse(), "t.M_05", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLFalse(), "t.M_06", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLFalse(), "t.M_07", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLFalse(), "t.M_08", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLFalse(), "t.M_09", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLFalse(), "t.M_10", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLFalse(), "t.M_11", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLFalse(), "t.M_12", "000000000.00"), "000000000.00"), "000000000.00") + ") as PdteCont, ";
					lcSQLSel += " MAX(p.porcont) as porcont, ";
					lcSQLSel += " MAX(p.importe) as importe, ";
					lcSQLSel += " MAX(p.fecha) as fecha, ";
					lcSQLSel += " p.empresa, ";
					lcSQLSel += " MAX(p.bajainmo) as bajainmo, ";
					lcSQLSel += " SPACE(200) as codplan, ";
					lcSQLSel += " SPACE(200) as codigona1, ";
					lcSQLSel += " SPACE(30) as porcenna1, ";
					lcSQLSel += " SPACE(200) as codigona2, ";
					lcSQLSel += " SPACE(30) as porcenna2 ";
					lcSQLSel += " FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p ";
					// Same join rule as above: every period up to and including the listed year.
					lcSQLSel += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", lcQueTabla) + " t ON p.empresa = t.empresa AND p.cuenta = t.cuenta AND p.referencia = t.referencia AND t.periodo <= " + DB.SQLString(this.cEjercicio);
					lcSQLSel += " WHERE p.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + lcFiltros;
					if (this.incluirPardidas == IncluirPardidas.Baja)
						lcSQLSel += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.bajainmo)";
					else		// Activos
						lcSQLSel += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.inici_amor)";
					// The shift applies here in the same way as in the analytic branch.
					lcSQLSel += lcDesplazamientoInicial;
					lcSQLSel += " GROUP BY p.empresa, p.cuenta, p.referencia ";
					lcSQLSel += " ORDER BY p.empresa, p.cuenta, p.referencia ";
				}
			}
			else
			{
				#region TABLA_FI
				// Fiscal branch. Amounts come from TABLA_FI but keep the names TotalCont and
				// PdteCont.
				lcQueTabla = "TABLA_FI";
				if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
				{
					lcSQLSel = " SELECT p.cuenta, p.referencia, SPACE(200) AS concepto, MAX(LEFT(p.cuenta, 3)) as Nivel3, ";
					lcSQLSel += " 00000000.0000 as TotalAct, ";
					lcSQLSel += " 00000000.00 as PdteAct, ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLTrue(), "t.M_01", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLTrue(), "t.M_02", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLTrue(), "t.M_03", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLTrue(), "t.M_04", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLTrue(), "t.M_05", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLTrue(), "t.M_06", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLTrue(), "t.M_07", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLTrue(), "t.M_08", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLTrue(), "t.M_09", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLTrue(), "t.M_10", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLTrue(), "t.M_11", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLTrue(), "t.M_12", "000000000.00"), "000000000.00") + ") as TotalCont, ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLFalse(), "t.M_01", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLFalse(), "t.M_02", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLFalse(), "t.M_03", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLFalse(), "t.M_04", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLFalse(), "t.M_05", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLFalse(), "t.M_06", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLFalse(), "t.M_07", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLFalse(), "t.M_08", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLFalse(), "t.M_09", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLFalse(), "t.M_10", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLFalse(), "t.M_11", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLFalse(), "t.M_12", "000000000.00"), "000000000.00"), "000000000.00") + ") as PdteCont, ";
					lcSQLSel += " MAX(p.porcont) as porcont, ";
					lcSQLSel += " MAX(p.importe) as importe, ";
					lcSQLSel += " MAX(p.fecha) as fecha, ";
					lcSQLSel += " p.empresa, ";
					lcSQLSel += " MAX(p.bajainmo) as bajainmo, ";
					// As in the accounting analytic query, porcen is an extra column that is
					// removed after PintarResultados.
					lcSQLSel += DB.SQLNvl("MAX(pi.porcen)", "000000000.00000") + "as porcen, ";
					lcSQLSel += " MAX(pi.plancont) as codplan, ";
					lcSQLSel += " MAX(pi.secun) as codigona1, ";
					lcSQLSel += " SPACE(30) as porcenna1, ";
					lcSQLSel += " MAX(pi.secnivel2) as codigona2, ";
					lcSQLSel += " MAX(pi.porcen) as porcenna2 ";
					lcSQLSel += " FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p ";
					// Fiscal periods up to and including the listed year are summed.
					lcSQLSel += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", lcQueTabla) + " t ON p.empresa = t.empresa AND p.cuenta = t.cuenta AND p.referencia = t.referencia AND t.periodo <= " + DB.SQLString(this.cEjercicio);
					lcSQLSel += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") + " pi ON p.empresa = pi.empresa AND p.cuenta = pi.cuenta AND p.referencia = pi.referencia ";

					lcSQLSel += " WHERE p.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + lcFiltros;
					if (this.incluirPardidas == IncluirPardidas.Baja)
						lcSQLSel += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.bajainmo)";
					else		// Activos
						lcSQLSel += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.inici_amor)";
					lcSQLSel += lcDesplazamientoInicial;
					lcSQLSel += " GROUP BY p.empresa, p.cuenta, p.referencia, pi.plancont, pi.secun, pi.secnivel2 ";
					lcSQLSel += " ORDER BY p.empresa, p.cuenta, p.referencia, pi.plancont, pi.secun, pi.secnivel2";

				}
				else
				{
					lcSQLSel = " SELECT SPACE(200) AS concepto, MAX(LEFT(p.cuenta, 3)) as Nivel3, ";
					lcSQLSel += " p.cuenta, ";
					lcSQLSel += " p.referencia, ";
					lcSQLSel += " 00000000.0000 as TotalAct, ";
					lcSQLSel += " 00000000.00 as PdteAct, ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLTrue(), "t.M_01", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLTrue(), "t.M_02", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLTrue(), "t.M_03", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLTrue(), "t.M_04", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLTrue(), "t.M_05", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLTrue(), "t.M_06", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLTrue(), "t.M_07", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLTrue(), "t.M_08", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLTrue(), "t.M_09", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLTrue(), "t.M_10", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLTrue(), "t.M_11", "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLTrue(), "t.M_12", "000000000.00"), "000000000.00") + ") as TotalCont, ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_01 = " + DB.SQLFalse(), "t.M_01", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_02 = " + DB.SQLFalse(), "t.M_02", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_03 = " + DB.SQLFalse(), "t.M_03", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_04 = " + DB.SQLFalse(), "t.M_04", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_05 = " + DB.SQLFalse(), "t.M_05", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_06 = " + DB.SQLFalse(), "t.M_06", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_07 = " + DB.SQLFalse(), "t.M_07", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_08 = " + DB.SQLFalse(), "t.M_08", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_09 = " + DB.SQLFalse(), "t.M_09", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_10 = " + DB.SQLFalse(), "t.M_10", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_11 = " + DB.SQLFalse(), "t.M_11", "000000000.00"), "000000000.00"), "000000000.00") + ") + ";
					lcSQLSel += " SUM(" + DB.SQLIif("p.bajainmo is null", DB.SQLNvl(DB.SQLIif("t.A_12 = " + DB.SQLFalse(), "t.M_12", "000000000.00"), "000000000.00"), "000000000.00") + ") as PdteCont, ";
					// In this branch porcont carries p.porfis, which is why _SetColumnCaptions
					// labels porcont as fiscal in Fiscal mode. PintarResultados also zeroes
					// totalcont when this percentage is zero.
					lcSQLSel += " MAX(p.porfis) as porcont, ";
					lcSQLSel += " MAX(p.importe) as importe, ";
					lcSQLSel += " MAX(p.fecha) as fecha, ";
					lcSQLSel += " p.empresa, ";
					lcSQLSel += " MAX(p.bajainmo) as bajainmo, ";
					lcSQLSel += " SPACE(200) as codplan, ";
					lcSQLSel += " SPACE(200) as codigona1, ";
					lcSQLSel += " SPACE(30) as porcenna1, ";
					lcSQLSel += " SPACE(200) as codigona2, ";
					lcSQLSel += " SPACE(30) as porcenna2 ";
					lcSQLSel += " FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " p ";
					lcSQLSel += " LEFT JOIN " + DB.SQLDatabase("AMORTIZA", lcQueTabla) + " t ON p.empresa = t.empresa AND p.cuenta = t.cuenta AND p.referencia = t.referencia AND t.periodo <= " + DB.SQLString(this.cEjercicio);
					lcSQLSel += " WHERE p.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + lcFiltros;
					if (this.incluirPardidas == IncluirPardidas.Baja)
						lcSQLSel += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.bajainmo)";
					else		// Activos
						lcSQLSel += " AND " + DB.SQLString(this.cEjercicio) + " >=  YEAR(p.inici_amor)";
					// The shift adjusts the year condition here as in the other branches.
					lcSQLSel += lcDesplazamientoInicial;
					lcSQLSel += " GROUP BY p.empresa, p.cuenta, p.referencia";
					lcSQLSel += " ORDER BY p.empresa, p.cuenta, p.referencia ";
				}
				#endregion
			}

			DB.SQLExec(lcSQLSel, ref dtTmp_2);
			// With no query rows nothing is filtered, dtTmp_d stays empty, and the method returns
			// only the schema.
			if (dtTmp_2 != null && dtTmp_2.Rows.Count > 0)
			{
				dtTmp_d = this.InsertarRegistrosTabla(dtTmp_2);
			}
			if (dtTmp_d != null && dtTmp_d.Rows.Count > 0)
			{
				// The level percentages are filled only for analytic listings with Wl_DistSec on,
				// before the rows are copied out.
				if ((this.usarSecundariasFlag && this.lIncluirDetalleAnal) && (this.lbColPorcentajeVisible))
					this.Calcularporcentajena1(dtTmp_d);
				// PintarResultados writes detail and intermediate subtotal rows, and PintarTotales
				// writes the last subtotals and the TOTAL row.
				this.PintarResultados(dtDades, dtTmp_d);
				this.PintarTotales(dtDades);
			}
			return dtDades;
		}

		/// <summary>
		///  funcion que va introduciendo en un datatable los registros que cumplan la condion dada en el filtro
		/// </summary>
		/// <param name="dtTableValores"></param>
		private DataTable InsertarRegistrosTabla(DataTable dtTableValores)
		{
			// Clone copies only the columns, so memory starts with the same schema and no rows,
			// and ImportRow adds the kept rows with their values.
			DataTable memory = new DataTable();
			memory = dtTableValores.Clone();  //Se clona la estructura de la tabla
			DateTime lcFFintmp;
			// Three filters. Todas keeps every row. Baja keeps only rows with a bajainmo in or
			// before the listed year, adjusted for the shift. Alta keeps rows without bajainmo and
			// rows whose bajainmo comes after the listed year.
			if (this.incluirPardidas != IncluirPardidas.Alta) //IncluirPardidas.Baja o todas
			{
				if (this.incluirPardidas == IncluirPardidas.Todas)
				{
					// In Todas mode every row is imported whether bajainmo is set or not.
					foreach (DataRow row in dtTableValores.Rows)
					{
						if (row["bajainmo"] != System.DBNull.Value)
						{
							memory.ImportRow(row);
						}
						else
						{
							memory.ImportRow(row);
						}
					}
				}
				else
				{
					// IncluirPardidas.Baja
					foreach (DataRow row in dtTableValores.Rows)
					{
						// In Baja mode a row without bajainmo is not imported, because the Todas
						// test in its else branch is false here.
						if (row["bajainmo"] != System.DBNull.Value)
						{
							//se le resta un año si el mes es inferior al primer mes del periodo y hay desplazamiento
							lcFFintmp = Convert.ToDateTime(row["bajainmo"]);
							// With a shift, a bajainmo month at or before the period's first month
							// counts toward the previous year. Example: nMesIni 9, bajainmo March
							// 2024, year 2023: 2023 >= 2024 - 1, so the row is kept.
							if (lcFFintmp.Month <= this.nMesIni)
							{
								if (this._nDesplazamientoInicial > 0)
								{
									if (Convert.ToInt32(this.cEjercicio) >= Convert.ToDateTime(row["bajainmo"]).Year - 1)
										memory.ImportRow(row);
								}
								else
								{
									if (this.incluirPardidas == IncluirPardidas.Todas)
									{
										memory.ImportRow(row);
									}
									else
									{
										lcFFintmp = Convert.ToDateTime(row["bajainmo"]);
										// Without a shift the bajainmo year is compared as is.
										// Example: bajainmo May 2024 is kept for 2024 and dropped
										// for 2023.
										if (Convert.ToInt32(this.cEjercicio) >= lcFFintmp.Year)
											memory.ImportRow(row);
									}
								}
							}
							else
							{
								if (this.incluirPardidas == IncluirPardidas.Todas)
								{
									memory.ImportRow(row);
								}
								else
								{
									lcFFintmp = Convert.ToDateTime(row["bajainmo"]);
									// A month after nMesIni always uses the plain bajainmo year,
									// shift or not.
									if (Convert.ToInt32(this.cEjercicio) >= lcFFintmp.Year)
										memory.ImportRow(row);
								}
							}
						}
						else
						{
							if (this.incluirPardidas == IncluirPardidas.Todas)
							{
								memory.ImportRow(row);
							}
						}
					}
				}
			}
			else //IncluirPardidas.Alta
			{
				// Alta mode. A row with bajainmo is kept only while the listed year comes before
				// the year of the bajainmo.
				foreach (DataRow tmp in dtTableValores.Rows)
				{
					//Si la amortización esta de baja el año de la partida 
					//es el mismo que el de la baja => no mostrar
					if (tmp["bajainmo"] != System.DBNull.Value)
					{
						lcFFintmp = Convert.ToDateTime(tmp["bajainmo"]);
						// This test is strict, unlike the <= used in the Baja branch, so a
						// bajainmo in the first month of the period takes the plain-year test.
						if (lcFFintmp.Month < this.nMesIni)
						{
							if (this._nDesplazamientoInicial > 0)
							{
								// With a shift the bajainmo year counts one less. Example: nMesIni
								// 9, bajainmo March 2024: kept for 2023 (2023 <= 2023) and dropped
								// for 2024.
								if (Convert.ToInt32(this.cEjercicio) <= Convert.ToDateTime(tmp["bajainmo"]).Year - 1)
									memory.ImportRow(tmp);
							}
							else
							{
								lcFFintmp = Convert.ToDateTime(tmp["bajainmo"]);
								// Without a shift: bajainmo May 2023 keeps the row for 2022 and
								// drops it for 2023.
								if (Convert.ToInt32(this.cEjercicio) < lcFFintmp.Year)
									memory.ImportRow(tmp);
							}
						}
						else
						{
							lcFFintmp = Convert.ToDateTime(tmp["bajainmo"]);
							if (Convert.ToInt32(this.cEjercicio) < lcFFintmp.Year)
								memory.ImportRow(tmp);
						}
					}
					else
					{
						// Rows with no bajainmo are kept in Alta mode whatever the year.
						memory.ImportRow(tmp);
					}
				}
			}
			return memory;
		}

		/// <summary>
		/// Igualar totalcont y totalfis con totalcont y totalfis de la tabla PARTINVE
		/// ya que esta almacenado el total (de años anteriores y actual).
		/// </summary>
		/// <param name="dtTableResult"></param>
		private void EditarRegistrosBaja(ref DataTable dtTableResult)
		{
			// For each row with a bajainmo in or before the listed year, replaces the SQL-summed
			// totals with the totals stored on the PARTINVE record. Rows without bajainmo, or with
			// a later one, keep the query sums.
			foreach (DataRow row in dtTableResult.Rows)
			{
				if (row["bajainmo"] != System.DBNull.Value)
				{
					// Effective bajainmo year. With a shift, a month before nMesIni counts toward
					// the previous year. Example: nMesIni 9, bajainmo March 2024 gives 2023.
					int ldFechaBaja = Convert.ToDateTime(row["bajainmo"]).Year;
					if (Convert.ToDateTime(row["bajainmo"]).Month < this.nMesIni)
					{
						if (this._nDesplazamientoInicial > 0)
						{
							ldFechaBaja = Convert.ToDateTime(row["bajainmo"]).Year - 1;
						}
					}

					// Example: effective year 2023 qualifies when listing 2023 or 2024, but not
					// when listing 2022.
					if (ldFechaBaja <= Convert.ToInt32(this.cEjercicio))
					{
						DataTable dtTmpPartida_d = new DataTable();
						// One query per qualifying row. When no PARTINVE record is found, the row
						// keeps its summed values.
						DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") +
							" WHERE empresa = " + DB.SQLString(row["empresa"].ToString()) +
							" AND cuenta = " + DB.SQLString(row["cuenta"].ToString()) +
							" AND referencia = " + DB.SQLString(row["referencia"].ToString()), ref dtTmpPartida_d);
						if (dtTmpPartida_d != null && dtTmpPartida_d.Rows.Count > 0)
						{
							row["totalcont"] = Convert.ToDecimal(dtTmpPartida_d.Rows[0]["totalcont"]);
							// totalfis exists only in the comparative join result. In the
							// single-table path only totalcont is replaced.
							if (dtTableResult.Columns.Contains("totalfis"))
								row["totalfis"] = Convert.ToDecimal(dtTmpPartida_d.Rows[0]["totalfis"]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Resets group keys and every running total. Both summary paths call it first, because
		/// PintarResultados and PintarTotales only ever add to these fields.
		/// </summary>
		private void InicializarVariables()
		{
			// Three spaces give cNivel3 a three-character starting value. PintarResultados
			// replaces it with the first row's nivel3 before any comparison.
			this.cNivel3 = "   ";
			this.cSecundaria = "";
			this.cPrincipal = "";
			this.cCodPlan = "";
			this.nAnyBaja = 0;
			//TOTALES CONTABLES CUENTA CONTABLE
			this.nCuentaTotalAct = 0;
			this.nCuentaPdteAct = 0;
			this.nCuentaTotalActFis = 0;
			this.nCuentaPdteActFis = 0;
			this.nCuentaTotalCont = 0;
			this.nCuentaPdteCont = 0;
			this.nCuentaImporte = 0;
			this.nCuentaTotalFis = 0;
			this.nCuentaPdteFis = 0;
			//TOTALES CONTABLES TOTAL
			this.nTotalTotalAct = 0;
			this.nTotalPdteAct = 0;
			this.nTotalTotalActFis = 0;
			this.nTotalPdteActFis = 0;
			this.nTotalTotalCont = 0;
			this.nTotalPdteCont = 0;
			this.nTotalImporte = 0;
			this.nTotalTotalFis = 0;
			this.nTotalPdteFis = 0;
			//TOTALES CONTABLES SECUNDARIA
			this.nSecunTotalAct = 0;
			this.nSecunPdteAct = 0;
			this.nSecunTotalActFis = 0;
			this.nSecunPdteActFis = 0;
			this.nSecunTotalCont = 0;
			this.nSecunPdteCont = 0;
			this.nSecunImporte = 0;
			this.nSecunTotalFis = 0;
			this.nSecunPdteFis = 0;
			//TOTALES CONTABLES PARTIDA
			this.nPrinTotalAct = 0;
			this.nPrinPdteAct = 0;
			this.nPrinTotalActFis = 0;
			this.nPrinPdteActFis = 0;
			this.nPrinTotalCont = 0;
			this.nPrinPdteCont = 0;
			this.nPrinImporte = 0;
			this.nPrinTotalFis = 0;
			this.nPrinPdteFis = 0;
		}

		/// <summary>
		/// Fills porcenna1 for analytic rows by adding up the PI_SECUN percentages of every line
		/// that shares the partida, plan and first level. porcenna1 then shows the share of that
		/// level as a whole.
		/// </summary>
		private void Calcularporcentajena1(DataTable dtTmp_d)
		{
			foreach (DataRow row in dtTmp_d.Rows)
			{
				// Rows without a plan or a first-level code keep the porcenna1 value they already
				// have.
				if (!string.IsNullOrEmpty(row["codplan"].ToString().Trim()) && !string.IsNullOrEmpty(row["codigona1"].ToString().Trim()))
				{
					decimal lnporcenna2;
					lnporcenna2 = 0;
					// porcenna2 may be blank text or DBNull; both count as 0 here.
					if (!string.IsNullOrEmpty(row["porcenna2"].ToString().Trim()))
					{
						lnporcenna2 = Convert.ToDecimal(row["porcenna2"]);
					}

					// Only rows with a positive level-2 percentage trigger the extra query. Others
					// keep their current porcenna1.
					if (lnporcenna2 > 0)
					{
						DataTable dtTmp_3 = new DataTable();
						// The query matches on plan and first level only, not on secnivel2, so it
						// returns every second-level line under that first level.
						DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") +
									" WHERE empresa = " + DB.SQLString(row["empresa"].ToString()) +
									" AND cuenta = " + DB.SQLString(row["cuenta"].ToString()) +
									" AND referencia = " + DB.SQLString(row["referencia"].ToString()) +
									" AND plancont = " + DB.SQLString(row["codplan"].ToString()) +
									" AND secun = " + DB.SQLString(row["codigona1"].ToString()), ref dtTmp_3);
						decimal lnporcenna1;
						lnporcenna1 = 0;
						if (dtTmp_3 != null && dtTmp_3.Rows.Count > 0)
						{
							// Example: lines with secun S1 and porcen 30 and 20 give porcenna1 =
							// 50 on each of the rows of S1.
							foreach (DataRow xrow in dtTmp_3.Rows)
							{
								lnporcenna1 += Convert.ToDecimal(xrow["porcen"]);
							}
						}
						// When the query finds no lines the value written is 0.
						row["porcenna1"] = lnporcenna1;
					}
				}
			}
		}

		/// <summary>
		/// Turns the filtered rows into the listing. It fixes the totals of partidas with a
		/// bajainmo, then walks the rows in query order. Bold subtotal rows are written when the
		/// account or level-3 key changes. Each detail row is rebuilt with names and current-year
		/// amounts and added to the running totals. Rows repeating the same partida for other
		/// analytic lines are blanked except for their analytic columns.
		/// </summary>
		private void PintarResultados(DataTable dtDades, DataTable dtTmp_d)
		{
			// Coger el total amortizado y el pediente de la PARTINVE si hay bajainmo (el 
			// total tiene varios ejercicios almacenados, no solo el ultimo amortizado)
			EditarRegistrosBaja(ref dtTmp_d);
			if (dtTmp_d != null && dtTmp_d.Rows.Count > 0)
			{
				// The group keys start from the first row, so the first row does not close an
				// empty group.
				this.cNivel3 = dtTmp_d.Rows[0]["nivel3"].ToString();
				this.cSecundaria = dtTmp_d.Rows[0]["codplan"].ToString().Trim();
				this.cPrincipal = dtTmp_d.Rows[0]["cuenta"].ToString();
				DataRow newRow;
				// Para impedir cambiar de funcion
				string lcc36Ctmp, lcc36Ftmp;
				// Previous row's cuenta and referencia. An equal pair means the row is the same
				// partida again, for another analytic line.
				lcc36Ctmp = "";
				lcc36Ftmp = "";
				string lcmplancont, lcmSecun, lcmSecunDos;
				// Previous row's plan and levels. They decide which analytic columns stay visible
				// on a repeated partida.
				lcmplancont = "";
				lcmSecun = "";
				lcmSecunDos = "";
				// True means the row is counted in the running totals. It starts true for the
				// first row and is set to false after each row, so only a change of partida sets
				// it true again.
				bool lbPintarSec = true;
				foreach (DataRow row in dtTmp_d.Rows)
				{
					string lcmArtemp1, lcmArtemp2, lcmArtemp3;
					lcmArtemp1 = "";
					lcmArtemp2 = "";
					lcmArtemp3 = "";
					// In analytic listings a change of plan, or an empty current plan, resets the
					// plan-level totals and adopts the row's plan as the new key.
					if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
					{
						// CAMBIA SECUNDARIA
						bool lbNivel4;
						lbNivel4 = false;
						if (this.cSecundaria != row["codplan"].ToString().Trim() && !string.IsNullOrEmpty(this.cSecundaria))
						{
							if (!string.IsNullOrEmpty(this.cSecundaria))
							{
								lcmArtemp1 = " - " + DB.SQLValor("PLANS", "CODIGO", this.cSecundaria, "NOMBRE", "GESTION");
							}
							lcmArtemp1 = "";
							lbNivel4 = true;
						}
						else if (string.IsNullOrEmpty(this.cSecundaria))
							lbNivel4 = true;

						if (lbNivel4)
						{
							this.nSecunTotalAct = 0;
							this.nSecunPdteAct = 0;
							this.nSecunTotalCont = 0;
							this.nSecunPdteCont = 0;
							this.nSecunImporte = 0;
							this.cSecundaria = row["codplan"].ToString().Trim();

							if (this.tipoResumen == TipoResumen.Comparativo)
							{
								this.nSecunTotalActFis = 0;
								this.nSecunPdteActFis = 0;
								this.nSecunTotalFis = 0;
								this.nSecunPdteFis = 0;
							}
						}
					}
					// A change of cuenta closes the previous account. Its subtotal row is written
					// with the account totals accumulated so far and the account name, and then
					// those totals restart for the new account.
					if (this.cPrincipal != row["cuenta"].ToString())
					{
						newRow = dtDades.NewRow();
						newRow["cuenta"] = this.cPrincipal;
						newRow["referencia"] = "";
						newRow["totalact"] = this.nPrinTotalAct;
						newRow["pdteact"] = this.nPrinPdteAct;
						newRow["totalcont"] = this.nPrinTotalCont;
						newRow["pdtecont"] = this.nPrinPdteCont;
						newRow["importe"] = this.nPrinImporte;
						// The account name is looked up in CUENTAS (GESTION) by code.
						newRow["concepto"] = DB.SQLValor("CUENTAS", "CODIGO", this.cPrincipal, "NOMBRE", "GESTION");
						newRow["bold"] = true;
						if (this.tipoResumen == TipoResumen.Comparativo)
						{
							newRow["totalactfis"] = this.nPrinTotalActFis;
							newRow["pdteactfis"] = this.nPrinPdteActFis;
							newRow["totalfis"] = this.nPrinTotalFis;
							newRow["pdtefis"] = this.nPrinPdteFis;
						}
						dtDades.Rows.Add(newRow);
						this.nPrinTotalAct = 0;
						this.nPrinPdteAct = 0;
						this.nPrinTotalCont = 0;
						this.nPrinPdteCont = 0;
						this.nPrinImporte = 0;
						this.cPrincipal = row["cuenta"].ToString();
						// cCodPlan is updated here together with the account key.
						this.cCodPlan = row["codplan"].ToString();
						if (this.tipoResumen == TipoResumen.Comparativo)
						{
							this.nPrinTotalActFis = 0;
							this.nPrinPdteActFis = 0;
							this.nPrinTotalFis = 0;
							this.nPrinPdteFis = 0;
						}
					}
					// The level-3 subtotal is written after the account subtotal because a level-3
					// group holds whole accounts. Example: moving from 2120005 to 2130001 writes
					// the 2120005 row first and then the 212 row.
					if (this.cNivel3 != row["nivel3"].ToString() && this.lResumenNivel3)
					{
						string lctmp3;
						// The first three characters are used to look up the name in NIVEL3.
						lctmp3 = this.cNivel3.Substring(0, 3);
						newRow = dtDades.NewRow();
						newRow["cuenta"] = this.cNivel3;
						newRow["referencia"] = "";
						newRow["totalact"] = this.nCuentaTotalAct;
						newRow["pdteact"] = this.nCuentaPdteAct;
						newRow["totalcont"] = this.nCuentaTotalCont;
						newRow["pdtecont"] = this.nCuentaPdteCont;
						newRow["importe"] = this.nCuentaImporte;
						newRow["concepto"] = DB.SQLValor("NIVEL3", "CODIGO", lctmp3, "NOMBRE", "GESTION");
						newRow["bold"] = true;
						if (this.tipoResumen == TipoResumen.Comparativo)
						{
							newRow["totalactfis"] = this.nCuentaTotalActFis;
							newRow["pdteactfis"] = this.nCuentaPdteActFis;
							newRow["totalfis"] = this.nCuentaTotalFis;
							newRow["pdtefis"] = this.nCuentaPdteFis;
						}
						dtDades.Rows.Add(newRow);

						this.nCuentaTotalAct = 0;
						this.nCuentaPdteAct = 0;
						this.nCuentaTotalCont = 0;
						this.nCuentaPdteCont = 0;
						this.nCuentaImporte = 0;
						this.cNivel3 = row["nivel3"].ToString();
						if (this.tipoResumen == TipoResumen.Comparativo)
						{
							this.nCuentaTotalActFis = 0;
							this.nCuentaPdteActFis = 0;
							this.nCuentaTotalFis = 0;
							this.nCuentaPdteFis = 0;
						}
					}
					// The detail row starts as a copy of the query row. Amounts are copied as text
					// and converted back to decimal by the typed columns.
					newRow = dtDades.NewRow();
					newRow["concepto"] = row["concepto"].ToString();
					newRow["empresa"] = row["empresa"].ToString();
					// When bajainmo is DBNull the cell is not assigned, so it stays null in the
					// new row.
					if (row["bajainmo"] != System.DBNull.Value)
						newRow["bajainmo"] = Convert.ToDateTime(row["bajainmo"].ToString());
					else if (row["bajainmo"].ToString() != "")
						newRow["bajainmo"] = System.DBNull.Value;

					newRow["cuenta"] = row["cuenta"].ToString();
					newRow["referencia"] = row["referencia"].ToString();
					newRow["totalact"] = row["totalact"].ToString();
					newRow["pdteact"] = row["pdteact"].ToString();
					newRow["totalcont"] = row["totalcont"].ToString();
					newRow["pdtecont"] = row["pdtecont"].ToString();
					newRow["porcont"] = row["porcont"].ToString();
					newRow["importe"] = row["importe"].ToString();
					newRow["fecha"] = row["fecha"].ToString();
					// Each analytic code gets " - " and its name appended: plans are looked up in
					// PLANS, and both levels in SECUNDAR. Blank codes stay blank.
					if (!string.IsNullOrEmpty(row["codplan"].ToString().Trim()))
					{
						lcmArtemp1 = " - " + DB.SQLValor("PLANS", "CODIGO", row["codplan"].ToString(), "NOMBRE", "GESTION");
					}
					if (!string.IsNullOrEmpty(row["codigona1"].ToString().Trim()))
					{
						lcmArtemp2 = " - " + DB.SQLValor("SECUNDAR", "CODIGO", row["codigona1"].ToString(), "NOMBRE", "GESTION");
					}
					if (!string.IsNullOrEmpty(row["codigona2"].ToString().Trim()))
					{
						lcmArtemp3 = " - " + DB.SQLValor("SECUNDAR", "CODIGO", row["codigona2"].ToString(), "NOMBRE", "GESTION");
					}
					newRow["codplan"] = row["codplan"].ToString().Trim() + lcmArtemp1;
					newRow["codigona1"] = row["codigona1"].ToString().Trim() + lcmArtemp2;
					// The blank placeholder text of non-analytic queries becomes 0 in the decimal
					// percentage columns.
					if (string.IsNullOrEmpty(row["porcenna1"].ToString().Trim()))
						newRow["porcenna1"] = 0;
					else
						newRow["porcenna1"] = row["porcenna1"].ToString();
					newRow["codigona2"] = row["codigona2"].ToString().Trim() + lcmArtemp3;
					if (string.IsNullOrEmpty(row["porcenna2"].ToString().Trim()))
						newRow["porcenna2"] = 0;
					else
						newRow["porcenna2"] = row["porcenna2"].ToString();
					// nivel3 is copied to the output but is not among the listed columns.
					newRow["nivel3"] = row["nivel3"].ToString();

					// Only the comparative result has fiscal columns. In the other modes they stay
					// null in dtDades.
					if (this.tipoResumen == TipoResumen.Comparativo)
					{
						//datos que no tendremos hasta la 2ª select
						newRow["totalactfis"] = row["totalactfis"].ToString();
						newRow["pdteactfis"] = row["pdteactfis"].ToString();
						newRow["totalfis"] = row["totalfis"].ToString();
						newRow["pdtefis"] = row["pdtefis"].ToString();
						newRow["porfis"] = row["porfis"].ToString();
					}
					else
					{
						//info fiscal en ese campo
						// depende si es FISCAL o CONTABLE
						if (this.tipoResumen == TipoResumen.Fiscal)
						{
							// In Fiscal mode porcont holds the fiscal percentage. A partida with
							// 0% shows no amortized total.
							if (Convert.ToDecimal(newRow["porcont"]) == 0)
								newRow["totalcont"] = 0;
						}
					}

					//Datos de base de datos inf. adicional
					if (row["bajainmo"] == System.DBNull.Value || row["bajainmo"].ToString().Trim() == "")
					{
						// Without bajainmo the cutoff is 20000000, which is larger than any
						// year*100+month of the listed year. Example: for 2023, 202301 to 202312
						// all pass the month test below.
						nAnyBaja = 20000000;
					}
					else
					{
						// The cutoff is the bajainmo as year*100+month. Example: 16 April 2023
						// gives 202304.
						this.nAnyBaja = Convert.ToDateTime(row["bajainmo"]).Year * 100;
						this.nAnyBaja += Convert.ToDateTime(row["bajainmo"]).Month;
					}
					//observaciones de partinve
					string[] campos = { "empresa", "cuenta", "referencia" };
					object[] valores = { row["empresa"].ToString(), row["cuenta"].ToString(), row["referencia"].ToString() };
					// concepto is replaced by the PARTINVE concepto of the partida, so the
					// placeholder from the query is never shown.
					newRow["concepto"] = DB.SQLValor("PARTINVE", campos, valores, "concepto", "AMORTIZA");

					// Longer texts are cut to their first 200 characters.
					if (
						!String.IsNullOrEmpty(newRow["concepto"].ToString().Trim()) &&
						(newRow["concepto"].ToString().Trim().Length > 200)
					)
						newRow["concepto"] = (newRow["concepto"].ToString()).Substring(0, 200);

					/* si la amortización es contable  ó comparativo el total contable se tendra que recalcular
					 * con el resultado de la segunda select*/
					if ((this.tipoResumen == TipoResumen.Comparativo) || (this.tipoResumen == TipoResumen.Contable))
					{// El resultado obtenido lo ponemos en el ldt
						// Contable and Comparativo read the TABLA_AM row of the listed year to
						// work out the current-year amortized and pending amounts. When no such
						// row exists the block is skipped: totalact and pdteact keep their zero
						// placeholders and pdtecont keeps the SQL sum.
						DataTable dtTmpFrom_d2 = new DataTable();
						DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("AMORTIZA", "TABLA_AM") +
						" WHERE empresa = " + DB.SQLString(row["empresa"].ToString()) +
						" AND cuenta = " + DB.SQLString(row["cuenta"].ToString()) +
						" AND referencia = " + DB.SQLString(row["referencia"].ToString()) +
						" AND periodo = " + DB.SQLString(this.cEjercicio), ref dtTmpFrom_d2);
						decimal cl_A, cl_B, cl_C;
						cl_A = 00000000.00M;
						cl_B = 00000000.00M;
						cl_C = 00000000.00M;
						if (dtTmpFrom_d2 != null && dtTmpFrom_d2.Rows.Count > 0)
						{
							decimal cl_nTocAnt;
							// cl_nTocAnt keeps the total before the current year is added, for use
							// when bajainmo falls in or after the listed year.
							cl_nTocAnt = Convert.ToDecimal(newRow["totalcont"]);
							// When several rows share the period, cl_B and cl_C keep adding across
							// them, and the values written after the last row include every row.
							foreach (DataRow hrow in dtTmpFrom_d2.Rows)
							{
								//sumar los importes si la cuota ha sido amortizada.
								for (int i = 1; i <= 12; i++)
								{
									string lcA_txt = hrow["A_" + Convert.ToString(i).PadLeft(2, '0')].ToString();
									string lcM_txt = hrow["M_" + Convert.ToString(i).PadLeft(2, '0')].ToString();
									bool lcA_var = Convert.ToBoolean(lcA_txt);
									// Months after the bajainmo month are ignored. Months up to
									// and including it are split between amortized (A_xx true) and
									// pending.
									if ((Convert.ToInt32(this.cEjercicio) * 100 + i) <= this.nAnyBaja)
									{
										if (lcA_var)
										{
											if ((Convert.ToInt32(this.cEjercicio) * 100 + i) == this.nAnyBaja)
											{
												int n = DateTime.DaysInMonth(Convert.ToInt16(this.cEjercicio), i);
												// In the bajainmo month only a part of the amount
												// counts: 1 if bajainmo is the last day, else
												// (day-1)/days in month. Example: 16 April 2023
												// gives 15/30 = 0.5, so M_04 = 100 adds 50. Together
												// with 100 in each of January to March, cl_C = 350.
												cl_A = (n == Convert.ToDateTime(newRow["bajainmo"]).Day) ? 1 : Convert.ToDecimal(Convert.ToDateTime(newRow["bajainmo"]).Day - 1) / n;
												cl_C += Convert.ToDecimal(lcM_txt) * cl_A;
											}
											else
												cl_C += Convert.ToDecimal(lcM_txt);
										}
										else
											cl_B += Convert.ToDecimal(lcM_txt);
									}
								}
								// totalact is the amortized amount of the year and pdteact the
								// pending amount of the year.
								newRow["totalact"] = cl_C;
								newRow["pdteact"] = cl_B;
								/* Hay que recalcular el totalcontable solo si es un resumen comparativo
								 * ya que se utilizan las misma variables, aunque en fiscal el tipo de dato es diferente*/
								if (this.tipoResumen == TipoResumen.Comparativo)
									newRow["totalcont"] = (Convert.ToDecimal(newRow["totalcont"]) + cl_C);
								if (newRow["bajainmo"] != System.DBNull.Value)
								{
									int lcEJer;
									lcEJer = Convert.ToDateTime(row["bajainmo"]).Year;
									// With a shift, a bajainmo before the period's first month
									// belongs to the previous year, as in EditarRegistrosBaja.
									if (Convert.ToDateTime(row["bajainmo"]).Month < this.nMesIni)
									{
										if (this._nDesplazamientoInicial > 0)
										{
											lcEJer = Convert.ToDateTime(row["bajainmo"]).Year - 1;
										}
									}

									// Once the listed year is after the year of the bajainmo,
									// nothing is amortized in it, so totalact becomes 0 and
									// totalcont keeps its value.
									if (Convert.ToInt32(this.cEjercicio) > lcEJer)
									{// Si el ejercicio es posterior al de la baja no se amortiza nada en el año
										newRow["totalact"] = 0;
									}
									else
									{
										/* Si no hay registro de amortización => al no estar amortizada amortizamos 0.
										 * ponemos el total = al valor anterior.*/
										if (this.tipoResumen == TipoResumen.Comparativo)
											newRow["totalcont"] = (cl_nTocAnt);
										// hay que leer sin que exista el periodo indicado
										DataTable dtTmpFrom_d3 = new DataTable();
										// This sums the importe of every earlier TABLA_AM period
										// for the partida.
										DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("AMORTIZA", "TABLA_AM") +
										" WHERE empresa = " + DB.SQLString(row["empresa"].ToString()) +
										" AND cuenta = " + DB.SQLString(row["cuenta"].ToString()) +
										" AND referencia = " + DB.SQLString(row["referencia"].ToString()) +
										" AND periodo < " + DB.SQLString(this.cEjercicio), ref dtTmpFrom_d3);
										decimal totalAntes;
										totalAntes = 0;
										foreach (DataRow lrow in dtTmpFrom_d3.Rows)
										{
											totalAntes += Convert.ToDecimal(lrow["importe"]);
										}
										// Year amount = total minus what earlier periods booked.
										// Example: total 1000 and earlier importe 800 give
										// totalact 200.
										newRow["totalact"] = (Convert.ToDecimal(newRow["totalcont"]) - totalAntes);
									}
								}
								// Pending = importe minus total. Example: importe 5000 and
								// totalcont 1350 give 3650.
								newRow["pdtecont"] = Convert.ToDecimal(newRow["importe"]) - Convert.ToDecimal(newRow["totalcont"]);
							}
						}//dtTmpFrom_d2
					}

					/* si la amortización es fiscal ó comparativo el total fiscal se tendra que recalcular
					 * con el resultado de la segunda select*/
					if ((this.tipoResumen == TipoResumen.Comparativo) || (this.tipoResumen == TipoResumen.Fiscal))
					{// El resultado obtenido lo ponemos en el dt
						// Fiscal and Comparativo read the TABLA_FI row of the listed year in the
						// same way. When none exists the block is skipped and the values from the
						// query or join remain.
						DataTable dtTmpFrom_d2 = new DataTable();
						DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("AMORTIZA", "TABLA_FI") +
							" WHERE empresa = " + DB.SQLString(row["empresa"].ToString()) +
							" AND cuenta = " + DB.SQLString(row["cuenta"].ToString()) +
							" AND referencia = " + DB.SQLString(row["referencia"].ToString()) +
							" AND periodo = " + DB.SQLString(this.cEjercicio), ref dtTmpFrom_d2);
						decimal cl_A, cl_B, cl_C;
						cl_A = 00000000.00M;
						cl_B = 00000000.00M;
						cl_C = 00000000.00M;
						if (dtTmpFrom_d2 != null && dtTmpFrom_d2.Rows.Count > 0)
						{
							decimal cl_nTocAnt;
							// Only Comparativo keeps a previous fiscal total. In Fiscal mode the
							// value is 0 and is not read.
							cl_nTocAnt = ((this.tipoResumen == TipoResumen.Comparativo) ? Convert.ToDecimal(newRow["totalfis"]) : System.Convert.ToDecimal(0));
							foreach (DataRow hrow in dtTmpFrom_d2.Rows)
							{
								//sumar los importes si la cuota ha sido amortizada.
								for (int i = 1; i <= 12; i++)
								{
									string lcA_txt = hrow["A_" + Convert.ToString(i).PadLeft(2, '0')].ToString();
									string lcM_txt = hrow["M_" + Convert.ToString(i).PadLeft(2, '0')].ToString();
									bool lcA_var = Convert.ToBoolean(lcA_txt);
									if ((Convert.ToInt32(this.cEjercicio) * 100 + i) <= this.nAnyBaja)
									{
										if (lcA_var)
										{
											if ((Convert.ToInt32(this.cEjercicio) * 100 + i) == this.nAnyBaja)
											{
												int n = DateTime.DaysInMonth(Convert.ToInt16(this.cEjercicio), i);
												// Same partial-month factor as the accounting block.
												// Example: bajainmo on 31 January gives 1, so the
												// whole M_01 counts.
												cl_A = (n == Convert.ToDateTime(newRow["bajainmo"]).Day) ? 1 : Convert.ToDecimal(Convert.ToDateTime(newRow["bajainmo"]).Day - 1) / n;
												cl_C += Convert.ToDecimal(lcM_txt) * cl_A;
											}
											else
												cl_C += Convert.ToDecimal(lcM_txt);
										}
										else
											cl_B += Convert.ToDecimal(lcM_txt);
									}
								}
								// In Fiscal mode the fiscal figures go into the accounting-named
								// columns. In Comparativo they go into the fiscal columns, with
								// the current year added to the fiscal total as the fiscal query
								// summed only earlier periods.
								if (this.tipoResumen == TipoResumen.Fiscal)
								{
									newRow["totalact"] = cl_C;
									newRow["pdteact"] = cl_B;
									newRow["pdtecont"] = Convert.ToDecimal(newRow["importe"]) - Convert.ToDecimal(newRow["totalcont"]);
								}
								else
								{
									newRow["totalfis"] = Convert.ToDecimal(newRow["totalfis"]) + cl_C;
									newRow["pdtefis"] = Convert.ToDecimal(newRow["importe"]) - Convert.ToDecimal(newRow["totalfis"]);
									newRow["totalactfis"] = cl_C;
									newRow["pdteactfis"] = cl_B;
								}
							}
							/* Comprobar que el año no sea superior al de bajainmo */
							if ((newRow["bajainmo"] != System.DBNull.Value) && (newRow["bajainmo"].ToString().Trim() != ""))
							{
								// This test uses the plain bajainmo year, with no shift
								// adjustment, unlike the accounting block.
								if (Convert.ToInt32(this.cEjercicio) > Convert.ToDateTime(newRow["bajainmo"]).Year)
								{
									if (this.tipoResumen == TipoResumen.Fiscal)
									{
										newRow["totalact"] = 0;
									}
									else
									{
										newRow["totalfis"] = 0;
									}
								}
								else
								{
									/* Si no hay registro de amortización => al no estar amortizada amortizamos 0.
									 * ponemos el total = al valor anterior.*/
									if (this.tipoResumen == TipoResumen.Comparativo)
									{
										// As in the accounting block, Comparativo goes back to the
										// fiscal total before this year's addition when bajainmo
										// is in or after the listed year.
										newRow["totalfis"] = (cl_nTocAnt);
									}
									// hay que leer sin que exista el periodo indicado
									DataTable dtTmpFrom_d3 = new DataTable();
									// This sums the importe of every earlier TABLA_FI period.
									DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("AMORTIZA", "TABLA_FI") +
										" WHERE empresa = " + DB.SQLString(row["empresa"].ToString()) +
										" AND cuenta = " + DB.SQLString(row["cuenta"].ToString()) +
										" AND referencia = " + DB.SQLString(row["referencia"].ToString()) +
										" AND periodo < " + DB.SQLString(this.cEjercicio), ref dtTmpFrom_d3);
									decimal totalAntes;
									totalAntes = 0;
									foreach (DataRow lrow in dtTmpFrom_d3.Rows)
									{
										totalAntes += Convert.ToDecimal(lrow["importe"]);
									}
									if (this.tipoResumen == TipoResumen.Fiscal)
									{
										// Fiscal: year amount = fiscal total (held in totalcont)
										// minus earlier fiscal importe.
										newRow["totalact"] = (Convert.ToDecimal(newRow["totalcont"]) - totalAntes);
									}
									else
									{
										// Comparativo: year fiscal amount and fiscal pending,
										// worked out from the restored fiscal total.
										newRow["totalactfis"] = (Convert.ToDecimal(newRow["totalfis"]) - totalAntes);
										newRow["pdtefis"] = Convert.ToDecimal(newRow["importe"]) - Convert.ToDecimal(newRow["totalfis"]);
									}
								}
							}
						}//dtTmpFrom_d2
					}
					// A row counts as new when it is the first row or when its cuenta or
					// referencia differs from the previous row. Otherwise it is the same partida
					// again and is neither counted nor shown in full.
					if ((lcc36Ctmp == "" && lcc36Ftmp == "") || ((lcc36Ctmp != row["cuenta"].ToString()) || (lcc36Ctmp == row["cuenta"].ToString() && lcc36Ftmp != row["referencia"].ToString())))
						lbPintarSec = true;
					else if (this.usarSecundariasFlag && this.lIncluirDetalleAnal && (!string.IsNullOrEmpty(lcc36Ctmp)) && (!string.IsNullOrEmpty(lcc36Ftmp)))
					{
						// On a repeated partida, campos lists the analytic columns to keep. A
						// level-2 change keeps only level 2 and its percentage. A level-1 change
						// keeps both levels and percentages. A plan change, or no change, keeps
						// all analytic columns.
						campos = new string[6];
						if (row["codplan"].ToString() == lcmplancont && row["codigona1"].ToString() == lcmSecun)
						{
							if (row["codigona2"].ToString() != lcmSecunDos)
							{//codigona2
								campos[0] = "codigona2"; campos[1] = "porcenna2";
							}
							else
							{//todos los campos del analítico
								campos[0] = "codplan"; campos[1] = "codigona1"; campos[2] = "codigona2";
								campos[3] = "porcenna1"; campos[4] = "porcenna2"; campos[5] = "";
							}
						}
						else
							if (row["codplan"].ToString() == lcmplancont)
						{//codigona2 + codigona1
							campos[0] = "codigona1"; campos[1] = "codigona2";
							campos[2] = "porcenna1"; campos[3] = "porcenna2"; campos[4] = ""; campos[5] = "";
						}
						else
						{//codigona2 + codigona1 + plancont
							campos[0] = "codplan"; campos[1] = "codigona1"; campos[2] = "codigona2";
							campos[3] = "porcenna1"; campos[4] = "porcenna2"; campos[5] = "";
						}

						// The loop takes the column names from dtTmp_d and blanks the columns of
						// newRow with the same name.
						for (int i = 0; i < (dtTmp_d.Columns.Count); i++)
						{
							string columname = dtTmp_d.Columns[i].ColumnName;
							// Only columns in both tables are blanked, so bold and the columns
							// missing from the query result are left alone. Example: rows (A, P,
							// S1, T1) and then (A, P, S1, T2): the second keeps only codigona2 and
							// porcenna2.
							if (!(Array.Exists(campos, delegate (string element) { return (element == columname); })) && dtDades.Columns.Contains(columname))
							{
								newRow[columname] = System.DBNull.Value;
							}
						}
					}
					// The row is added before the totals are updated. The totals read amounts that
					// are still present, because counted rows are never blanked.
					dtDades.Rows.Add(newRow);
					// Variables importes cuenta principal
					if (lbPintarSec)
					{
						// Level-3 and grand totals. Their pending amounts are rebuilt as importe
						// minus totalcont instead of read from pdtecont.
						this.nCuentaTotalAct += Convert.ToDecimal(newRow["totalact"]);
						this.nCuentaPdteAct += Convert.ToDecimal(newRow["pdteact"]);
						this.nCuentaTotalCont += Convert.ToDecimal(newRow["totalcont"]);
						this.nCuentaPdteCont += Convert.ToDecimal(newRow["importe"]) - Convert.ToDecimal(newRow["totalcont"]);
						this.nCuentaImporte += Convert.ToDecimal(newRow["importe"]);
						this.nTotalTotalAct += Convert.ToDecimal(newRow["totalact"]);
						this.nTotalPdteAct += Convert.ToDecimal(newRow["pdteact"]);
						this.nTotalTotalCont += Convert.ToDecimal(newRow["totalcont"]);
						this.nTotalPdteCont += Convert.ToDecimal(newRow["importe"]) - Convert.ToDecimal(newRow["totalcont"]);
						this.nTotalImporte += Convert.ToDecimal(newRow["importe"]);

						if (this.tipoResumen == TipoResumen.Comparativo)
						{
							this.nCuentaTotalActFis += Convert.ToDecimal(newRow["totalactfis"]);
							this.nCuentaPdteActFis += Convert.ToDecimal(newRow["pdteactfis"]);
							this.nCuentaTotalFis += Convert.ToDecimal(newRow["totalfis"]);
							// The fiscal pending subtotal adds pdtefis, like the per-analytic
							// and per-account sums below.
							this.nCuentaPdteFis += Convert.ToDecimal(newRow["pdtefis"]);
							this.nTotalTotalActFis += Convert.ToDecimal(newRow["totalactfis"]);
							this.nTotalPdteActFis += Convert.ToDecimal(newRow["pdteactfis"]);
							this.nTotalTotalFis += Convert.ToDecimal(newRow["totalfis"]);
							this.nTotalPdteFis += Convert.ToDecimal(newRow["pdtefis"]);
						}
						// Plan-level totals are only updated in analytic listings. Each plan
						// change resets them, and no output row reads them.
						if (this.usarSecundariasFlag && this.lIncluirDetalleAnal)
						{
							this.nSecunTotalAct += Convert.ToDecimal(newRow["totalact"]);
							this.nSecunPdteAct += Convert.ToDecimal(newRow["pdteact"]);
							this.nSecunTotalCont += Convert.ToDecimal(newRow["totalcont"]);
							this.nSecunPdteCont += Convert.ToDecimal(newRow["pdtecont"]);
							this.nSecunImporte += Convert.ToDecimal(newRow["importe"]);
							if (this.tipoResumen == TipoResumen.Comparativo)
							{
								this.nSecunTotalActFis += Convert.ToDecimal(newRow["totalactfis"]);
								this.nSecunPdteActFis += Convert.ToDecimal(newRow["pdteactfis"]);
								this.nSecunTotalFis += Convert.ToDecimal(newRow["totalfis"]);
								this.nSecunPdteFis += Convert.ToDecimal(newRow["pdtefis"]);
							}
						}
						// Account totals. Their pending amounts add the row's pdtecont.
						this.nPrinTotalAct += Convert.ToDecimal(newRow["totalact"]);
						this.nPrinPdteAct += Convert.ToDecimal(newRow["pdteact"]);
						this.nPrinTotalCont += Convert.ToDecimal(newRow["totalcont"]);
						this.nPrinPdteCont += Convert.ToDecimal(newRow["pdtecont"]);
						this.nPrinImporte += Convert.ToDecimal(newRow["importe"]);
						if (this.tipoResumen == TipoResumen.Comparativo)
						{
							this.nPrinTotalActFis += Convert.ToDecimal(newRow["totalactfis"]);
							this.nPrinPdteActFis += Convert.ToDecimal(newRow["pdteactfis"]);
							this.nPrinTotalFis += Convert.ToDecimal(newRow["totalfis"]);
							this.nPrinPdteFis += Convert.ToDecimal(newRow["pdtefis"]);
						}
					}

					// The current row's keys become the "previous" values for the next row's
					// repeated-partida test.
					lcc36Ctmp = row["cuenta"].ToString();
					lcc36Ftmp = row["referencia"].ToString();
					lcmplancont = row["codplan"].ToString();
					lcmSecun = row["codigona1"].ToString();
					lcmSecunDos = row["codigona2"].ToString();
					// Cleared after each row, so the next row counts only if its cuenta or
					// referencia changes.
					lbPintarSec = false;
				}
			}
			// porcen exists only in analytic single-table queries. It is removed from both tables
			// once its values are no longer needed.
			if (dtTmp_d.Columns.Contains("porcen"))
				dtTmp_d.Columns.Remove("porcen");
			if (dtDades.Columns.Contains("porcen"))
				dtDades.Columns.Remove("porcen");
		}

		/// <summary>
		/// Writes the rows the loop leaves open: the last account subtotal, the last level-3
		/// subtotal when that option is on, and the grand TOTAL. It runs only after
		/// PintarResultados, whose keys and totals it reads.
		/// </summary>
		private void PintarTotales(DataTable dtDades)
		{
			string lcmArtemp1;
			lcmArtemp1 = "";
			if ((this.usarSecundariasFlag && this.lIncluirDetalleAnal) && (!string.IsNullOrEmpty(this.cSecundaria)))
			{
				lcmArtemp1 = " - " + DB.SQLValor("PLANS", "CODIGO", this.cSecundaria, "NOMBRE", "GESTION");
			}
			DataRow newRow;
			// The loop closes an account only when the next row's cuenta differs, so the last
			// account is always closed here.
			newRow = dtDades.NewRow();
			newRow["cuenta"] = this.cPrincipal;
			newRow["referencia"] = "";
			newRow["totalact"] = this.nPrinTotalAct;
			newRow["pdteact"] = this.nPrinPdteAct;
			newRow["totalcont"] = this.nPrinTotalCont;
			newRow["pdtecont"] = this.nPrinPdteCont;
			newRow["importe"] = this.nPrinImporte;
			newRow["concepto"] = DB.SQLValor("CUENTAS", "CODIGO", this.cPrincipal, "NOMBRE", "GESTION");
			newRow["bold"] = true;
			if (this.tipoResumen == TipoResumen.Comparativo)
			{
				newRow["totalactfis"] = this.nPrinTotalActFis;
				newRow["pdteactfis"] = this.nPrinPdteActFis;
				newRow["totalfis"] = this.nPrinTotalFis;
				newRow["pdtefis"] = this.nPrinPdteFis;
			}
			dtDades.Rows.Add(newRow);

			if (this.lResumenNivel3)
			{
				string lctmp3;
				// cNivel3 holds the last level-3 key seen in the loop. Its first three characters
				// select the NIVEL3 name.
				lctmp3 = this.cNivel3.Substring(0, 3);
				newRow = dtDades.NewRow();
				newRow["cuenta"] = this.cNivel3;
				newRow["referencia"] = "";
				newRow["totalact"] = this.nCuentaTotalAct;
				newRow["pdteact"] = this.nCuentaPdteAct;
				newRow["totalcont"] = this.nCuentaTotalCont;
				newRow["pdtecont"] = this.nCuentaPdteCont;
				newRow["importe"] = this.nCuentaImporte;
				newRow["concepto"] = DB.SQLValor("NIVEL3", "CODIGO", lctmp3, "NOMBRE", "GESTION");
				newRow["bold"] = true;
				if (this.tipoResumen == TipoResumen.Comparativo)
				{
					newRow["totalactfis"] = this.nCuentaTotalActFis;
					newRow["pdteactfis"] = this.nCuentaPdteActFis;
					newRow["totalfis"] = this.nCuentaTotalFis;
					newRow["pdtefis"] = this.nCuentaPdteFis;
				}
				dtDades.Rows.Add(newRow);
			}

			// The TOTAL row carries the grand totals, with no name and no referencia, so _Navigate
			// ignores it.
			newRow = dtDades.NewRow();
			newRow["cuenta"] = "TOTAL";
			newRow["referencia"] = "";
			newRow["totalact"] = this.nTotalTotalAct;
			newRow["pdteact"] = this.nTotalPdteAct;
			newRow["totalcont"] = this.nTotalTotalCont;
			newRow["pdtecont"] = this.nTotalPdteCont;
			newRow["importe"] = this.nTotalImporte;
			newRow["bold"] = true;
			if (this.tipoResumen == TipoResumen.Comparativo)
			{
				newRow["totalactfis"] = this.nTotalTotalActFis;
				newRow["pdteactfis"] = this.nTotalPdteActFis;
				newRow["totalfis"] = this.nTotalTotalFis;
				newRow["pdtefis"] = this.nTotalPdteFis;
			}
			dtDades.Rows.Add(newRow);
		}

		#endregion

		#region "Funciones Auxiliares"
		//Globales que se activaran si existe la funcionalidad secundarias
		private readonly bool usarSecundariasFlag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0);

		//Variables Globales para el desplazamiento inicial
		private readonly int _nDesplazamientoInicial = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInicial;
		private readonly bool _lDesplazamientoInverso = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoInverso;
		/// <summary>
		/// Field initializers run once when the listing object is created. The start of the period,
		/// and so nMesIni, comes from the global value at that moment.
		/// </summary>
		protected DateTime ldFechaIniPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
		/// <summary>
		/// The listed year as text, set only in _Valid. Queries quote it as a string, and year
		/// comparisons convert it with Convert.ToInt32.
		/// </summary>
		private string cEjercicio = "";
		/// <summary>
		/// Group keys for the current level-3 prefix, plan and account. PintarResultados compares
		/// each row against them to decide when to write subtotals.
		/// </summary>
		private string cNivel3 = "   ";
		private string cSecundaria = "";
		private string cPrincipal = "";
		private string cCodPlan = "";
		/// <summary>
		/// Options read in _DataTable: include analytic detail, and write level-3 subtotals.
		/// </summary>
		private bool lIncluirDetalleAnal, lResumenNivel3;
		/// <summary>
		/// Wl_DistSec controls whether the level percentage columns are shown and porcenna1 is
		/// worked out.
		/// </summary>
		private readonly bool lbColPorcentajeVisible = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_DistSec"));
		private TipoResumen tipoResumen;
		private IncluirPardidas incluirPardidas;
		/// <summary>
		/// Month of the period start, 1 to 12. A bajainmo month before it counts toward the
		/// previous year when a shift is set.
		/// </summary>
		private int nMesIni;
		/// <summary>
		/// The bajainmo cutoff as year*100+month, or 20000000 when there is none. It limits which
		/// months of the listed year count.
		/// </summary>
		private decimal nAnyBaja;
		/// <summary>
		/// Level-3 group totals, written on level-3 subtotal rows and reset on each prefix change.
		/// </summary>
		private decimal nCuentaTotalAct = 0;
		private decimal nCuentaPdteAct = 0;
		private decimal nCuentaTotalActFis = 0;
		private decimal nCuentaPdteActFis = 0;
		private decimal nCuentaTotalCont = 0;
		private decimal nCuentaPdteCont = 0;
		private decimal nCuentaImporte = 0;
		private decimal nCuentaTotalFis = 0;
		private decimal nCuentaPdteFis = 0;
		/// <summary>
		/// Grand totals over every counted row, written only on the TOTAL row.
		/// </summary>
		private decimal nTotalTotalAct = 0;
		private decimal nTotalPdteAct = 0;
		private decimal nTotalTotalActFis = 0;
		private decimal nTotalPdteActFis = 0;
		private decimal nTotalTotalCont = 0;
		private decimal nTotalPdteCont = 0;
		private decimal nTotalImporte = 0;
		private decimal nTotalTotalFis = 0;
		private decimal nTotalPdteFis = 0;
		/// <summary>
		/// Plan group totals, reset on each plan change in analytic listings.
		/// </summary>
		private decimal nSecunTotalAct = 0;
		private decimal nSecunPdteAct = 0;
		private decimal nSecunTotalActFis = 0;
		private decimal nSecunPdteActFis = 0;
		private decimal nSecunTotalCont = 0;
		private decimal nSecunPdteCont = 0;
		private decimal nSecunImporte = 0;
		private decimal nSecunTotalFis = 0;
		private decimal nSecunPdteFis = 0;
		/// <summary>
		/// Account totals, written on each account subtotal row and reset when cuenta changes.
		/// </summary>
		private decimal nPrinTotalAct = 0;
		private decimal nPrinPdteAct = 0;
		private decimal nPrinTotalActFis = 0;
		private decimal nPrinPdteActFis = 0;
		private decimal nPrinTotalCont = 0;
		private decimal nPrinPdteCont = 0;
		private decimal nPrinImporte = 0;
		private decimal nPrinTotalFis = 0;
		private decimal nPrinPdteFis = 0;


		#region Enumeradores
		/// <summary>
		/// The option integer is cast to this enum, so the member order fixes which integer selects
		/// which mode.
		/// </summary>
		private enum TipoResumen
		{
			/// <summary>
			/// Accounting amounts only, from TABLA_AM.
			/// </summary>
			Contable,
			/// <summary>
			/// Fiscal amounts only, from TABLA_FI, shown in the accounting-named columns.
			/// </summary>
			Fiscal,
			/// <summary>
			/// Both sets side by side, from two queries joined in memory.
			/// </summary>
			Comparativo
		}
		/// <summary>
		/// Order fixes the integer values read from the nAltaBajaTodascomb option.
		/// </summary>
		private enum IncluirPardidas
		{
			/// <summary>
			/// Partidas without bajainmo, or with one after the listed year.
			/// </summary>
			Alta,
			/// <summary>
			/// Only partidas whose bajainmo falls in or before the listed year.
			/// </summary>
			Baja,
			/// <summary>
			/// Every partida the query returns.
			/// </summary>
			Todas
		}
		#endregion
		#endregion
    }
}
