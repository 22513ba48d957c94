/*
 * Builds a sales-profitability listing per seller and article family, optionally split by
 * subfamily, with units, sales, margin and margin percentage for one day, its month and the whole
 * configured period. _DataTable first builds shared SQL margin fragments, reads the date and
 * subfamily options, then runs three grouped queries over sales-delivery headers and lines
 * (_Vendes_Dia, _Vendes_Mes, _Vendes_Any). _SinSubfamilia or _ConSubfamilia left-joins them into
 * one row per group, starting from the period rows. The result then goes through __Agrupar to add
 * total rows, whose percentages are recomputed from the summed amounts. The remaining overrides
 * supply captions, number masks, report columns and default filter values.
 */
using System;
using System.Collections.Generic;
using brinoria;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using System.Data;
using Microsoft.Win32;
using System.Linq;
using brinoria.objetos;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.listados.Listados 
{
	public class RentabilidadVendedor : brinoria.listados.Clases.Listados 
	{
		/// <summary>
		/// Read once when the object is built. When true, cost is multiplied by weight (falling
		/// back to units when weight is zero) instead of by units in the margin SQL.
		/// </summary>
		private bool _lPeso = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_peso"));
		/// <summary>
		/// Period bounds are also fixed at construction; all three queries restrict c.fecha to this
		/// inclusive range, so no day or month figure can fall outside it.
		/// </summary>
		private DateTime _dDataIni = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodoini"));
		private DateTime _dDataFin = Convert.ToDateTime(brinoria.@global.EW_GLOBAL._GetVariable("wd_periodofin"));
		/// <summary>
		/// Assigned in _DataTable from the FechaUnico filter, or today when that filter is empty;
		/// it anchors the day and month queries.
		/// </summary>
		private DateTime? _dFechaActual;
		/// <summary>
		/// SQL fragments shared by the three query methods. _DataTable must assign them before any
		/// _Vendes_* call, because those methods concatenate them directly into their SELECT lists.
		/// </summary>
		private string _cImpMar = string.Empty;
		private string _cMargen = string.Empty;
		/// <summary>
		/// The initial true is overwritten in _DataTable before the queries run. It decides whether
		/// the SQL groups and the joins key on subfamily as well as seller and family.
		/// </summary>
		private bool _lSubfamilias = true;

		#region Overrides

		/// <summary>
		/// Unit captions embed the inherited _cDesUnidades text, so the three unit columns follow
		/// whatever unit description the base class holds.
		/// </summary>
		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) 
		{
			Dictionary<string, string> _tldTranslate = new Dictionary<string, string>()
			{
				{"titulo"							, "Descripción"},
				{"unidia"							, $"{_cDesUnidades} (Día)"},
				{"vendia"							, "Ventas (Día)"},
				{"mardia"							, "Margen (Día)"},
				{"tpcdia"							, "% Margen (Día)"},
				{"unimes"							, $"{_cDesUnidades} (Mes)"},
				{"venmes"							, "Ventas (Mes)"},
				{"marmes"							, "Margen (Mes)"},
				{"tpcmes"							, "% Margen (Mes)"},
				{"uniany"							, $"{_cDesUnidades} (Año)"},
				{"venany"							, "Ventas (Año)"},
				{"marany"							, "Margen (Año)"},
				{"tpcany"							, "% Margen (Año)"}
			};

			base._SetColumnCaptions(_tldTranslate);
		}

		// override para sacar path del fichero
		public override string _ReportFile 
		{ 
			get { return @"list_rentabilidad_diaria_vendedor.report";}
		}
		
		public override List<string> _ReportColumns
		{
			get
			{
				// Each read of this property rebuilds the entity definitions for seller and
				// family, pointing them at the CODIGO field of their tables.
				_dicDefEntidades = new Dictionary<string, IDefEntidad>();
				_dicDefEntidades.Add("vendedor", new DefEntidad { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				_dicDefEntidades.Add("familia", new DefEntidad { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });


				// These keys must match the captions dictionary and the column names produced by
				// the join methods; tpc columns are included even though they are computed in
				// code, not SQL.
				return new List<string>() { "titulo", "unidia", "vendia", "mardia", "tpcdia", "unimes", "venmes", "marmes", "tpcmes", "uniany", "venany", "marany", "tpcany" };
			}
		}

		public override void _SetColumnMasks()
		{
			// Nothing to mask before a result table exists.
			if (_Resultados == null)
				return;

			// ExtendedProperties.Add throws if the key is already present, so each column can
			// receive its Mascara only once per result table; unlisted columns such as titulo get
			// no mask here.
			foreach (DataColumn _loCol in _Resultados.Columns)
			{
				switch (_loCol.ColumnName.ToString().Trim())
				{
					case "unidia":
					case "unimes":
					case "uniany":
						_loCol.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
						break;

					case "vendia":
					case "venmes":
					case "venany":
					case "mardia":
					case "marmes":
					case "marany":
						_loCol.ExtendedProperties.Add("Mascara", _Mascara_Importe);
						break;

					case "tpcdia":
					case "tpcmes":
					case "tpcany":
						_loCol.ExtendedProperties.Add("Mascara", _Mascara_TPC);
						break;
				}
			}

			base._SetColumnMasks();
		}

		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

			// The cast assumes the filters dictionary holds this key; both ends of the range are
			// set to today's date in the global custom date format.
			txtFechaDesdeHasta _loTextbox = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];

			_loTextbox._Desde = Convert.ToString(DateTime.Now.ToString((EW_GLOBAL._CustomFormatDate)));
			_loTextbox._Hasta = Convert.ToString(DateTime.Now.ToString((EW_GLOBAL._CustomFormatDate)));

			// The subfamily checkbox is optional, so it is only ticked when the options dictionary
			// contains it.
			if (toControlsOpciones.ContainsKey("chIncluirsubfamilia"))
			{
				ewcheckbox _lochIncluirFamilia = (ewcheckbox)toControlsOpciones["chIncluirsubfamilia"];
				_lochIncluirFamilia.Checked = true;
			}
		}

		/// <summary>
		/// Metodo para crear el datatable final
		/// </summary>
		/// <returns>Datatable final</returns>
		public override DataTable _DataTable() 
		{
			DataTable _lDTResult = new DataTable();
			DataTable _ldtVendesDia = new DataTable();
			DataTable _ldtVendesMes = new DataTable();
			DataTable _ldtVendesAny = new DataTable();

			// The margin amount is SUM(Importe - Coste*qty). The margin column rescales that
			// amount to ImporteDiv terms as (margin/SUM(Importe))*SUM(ImporteDiv), and it yields
			// zero when either sum is zero so the division never runs on zero.
			if (_lPeso)
            {
				_cImpMar = " SUM(d.Importe-(d.Coste*(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + "))) ";
				// Example: Importe 100, cost 4 and weight 20 give a margin of 20; with ImporteDiv
				// 110 the margin becomes 20/100*110 = 22.
				_cMargen = DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0", " 00000000.000000 ", " SUM(d.Importe-(d.Coste*(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + ")))/SUM(d.Importe)*SUM(d.ImporteDiv)");
			}
			else
            {
				_cImpMar = " SUM(d.Importe-(d.Coste*d.unidades)) ";
				_cMargen = DB.SQLIif("SUM(d.Importe)*SUM(d.ImporteDiv)=0", " 00000000.000000 ", " SUM(d.Importe-(d.Coste*d.unidades)) / SUM(d.Importe)*SUM(d.ImporteDiv)");
			}


			_dFechaActual = _Filtro_Fecha("FechaUnico");
			// With no single date chosen, the day and month columns are computed for today.
			_dFechaActual = _dFechaActual ?? DateTime.Today;

			// Must be read before the three queries, which add or omit the subfamily column based
			// on it.
			_lSubfamilias = _Opcion_Logico("lIncluirsubfamilia");

			// All three queries use the fields set above. The year query is the only one that
			// returns names, so it becomes the driving side of the joins.
			_ldtVendesDia = _Vendes_Dia();
			_ldtVendesMes = _Vendes_Mes();
			_ldtVendesAny = _Vendes_Any();

			if (_lSubfamilias)
			{
				_lDTResult = _ConSubfamilia(_ldtVendesDia, _ldtVendesMes, _ldtVendesAny);
			}
			else
			{
				_lDTResult = _SinSubfamilia(_ldtVendesDia, _ldtVendesMes, _ldtVendesAny);
			}
			
			// An empty result is returned unchanged, so no grouping or total rows are added.
			if (_lDTResult.Rows.Count > 0)
			{
				// Percentage columns are left out of the summed metrics because a sum of ratios is
				// meaningless; total rows get them recomputed below.
				List<string> _loMetricas = new List<string>() { "unidia", "vendia", "mardia", "unimes", "venmes", "marmes", "uniany", "venany", "marany" };
				List<string> _loEntidades = new List<string>();
				List<string> _loConcats = new List<string>();
				if (_lSubfamilias)
				{
					_loEntidades = new List<string>() { "vendedor", "familia" };
					_loConcats = new List<string>() { "nomvendedor", "nomfamilia" };
				}
				else
				{
					_loEntidades = new List<string>() { "vendedor" };
					_loConcats = new List<string>() { "nomvendedor" };
				}


				// Groups by seller, or by seller then family, carrying the name columns. The loop
				// below relies on this adding a bold flag and TOTAL-titled rows.
				_lDTResult = _lDTResult.__Agrupar(_loEntidades, _loConcats, _loMetricas, true, "titulo", false);

				foreach (DataRow r in _lDTResult.Rows)
				{
					if (Convert.ToString(r["bold"]) == "True")
					{
						// Only bold rows whose title starts with TOTAL get their percentages
						// recomputed.
						if (Convert.ToString(r["titulo"]).Substring(0, 5) == "TOTAL")
						{
							if (Convert.ToDecimal(r["vendia"]) != 0)
							{
								// Example: a total with mardia 30 and vendia 150 gets 30/150*100 =
								// 20. A zero sales figure leaves the value that grouping produced.
								r["tpcdia"] = Convert.ToDecimal(r["mardia"]) / Convert.ToDecimal(r["vendia"]) * 100;
							}
							if (Convert.ToDecimal(r["venmes"]) != 0)
							{
								r["tpcmes"] = Convert.ToDecimal(r["marmes"]) / Convert.ToDecimal(r["venmes"]) * 100;
							}
							if (Convert.ToDecimal(r["venany"]) != 0)
							{
								r["tpcany"] = Convert.ToDecimal(r["marany"]) / Convert.ToDecimal(r["venany"]) * 100;
							}
						}
					}

					// Detail rows with no title take the deepest name available: the subfamily
					// name when splitting by subfamily, otherwise the family name.
					if (_lSubfamilias)
					{
						if (!String.IsNullOrWhiteSpace(Convert.ToString(r["nomsubfamilia"])))
						{
							if (string.IsNullOrWhiteSpace(Convert.ToString(r["titulo"])))
							{
								r["titulo"] = r["nomsubfamilia"];
							}
						}
					}
					else
					{
						if (!String.IsNullOrWhiteSpace(Convert.ToString(r["nomfamilia"])))
						{
							if (string.IsNullOrWhiteSpace(Convert.ToString(r["titulo"])))
							{
								r["titulo"] = r["nomfamilia"];
							}
						}
					}
				}
			}
			
			return _lDTResult;
		}

		#endregion
		#region Métodos

		/// <summary>
		/// Combines the three result sets keyed by seller and family. Both joins are left joins
		/// driven by the period rows. Each day or month group also has a period row, because those
		/// queries only add date conditions to the same period filter, so no group is lost.
		/// </summary>
		private static DataTable _SinSubfamilia(DataTable ldtVenDia, DataTable ldtVenMes, DataTable ldtVenAny)
		{
			// Hacemos left join de los años sobre los meses
			DataTable _ldtVenAnyMes = (from _ldrVenAny in ldtVenAny.AsEnumerable()
									   join _ldrVenMes in ldtVenMes.AsEnumerable()
										  on new { vendedor = _ldrVenAny.Field<string>("vendedor"), familia = _ldrVenAny.Field<string>("familia") }
										 equals new { vendedor = _ldrVenMes.Field<string>("vendedor"), familia = _ldrVenMes.Field<string>("familia") } into _ldrVenMesJoin
									   from _ldrMes in _ldrVenMesJoin.DefaultIfEmpty()
									   select new
									   {
										   // Example: period rows (V1,F1) and (V1,F2) with month
										   // rows only for (V1,F1) give (V1,F2) zeros in every
										   // month column. The month percentage is
										   // margin/sales*100, or 0 when sales are zero.
										   vendedor = _ldrVenAny.Field<string>("vendedor"),
										   nomvendedor = _ldrVenAny.Field<string>("nomvendedor"),
										   familia = _ldrVenAny.Field<string>("familia"),
										   nomfamilia = _ldrVenAny.Field<string>("nomfamilia"),
										   impvenmes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("impvenmes"),
										   impmarmes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("impmarmes"),
										   unimes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("unidadesmes"),
										   venmes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("ventasmes"),
										   marmes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("margenmes"),
										   tpcmes = _ldrMes == null || _ldrMes.Field<decimal>("ventasmes") == 0 ? 0.0m : _ldrMes.Field<decimal>("margenmes") / _ldrMes.Field<decimal>("ventasmes") * 100,
										   impvenany = _ldrVenAny.Field<decimal>("impvenany"),
										   impmarany = _ldrVenAny.Field<decimal>("impmarany"),
										   uniany = _ldrVenAny.Field<decimal>("unidadesany"),
										   venany = _ldrVenAny.Field<decimal>("ventasany"),
										   marany = _ldrVenAny.Field<decimal>("margenany"),
										   tpcany = _ldrVenAny.Field<decimal>("ventasany") == 0 ? 0.0m : _ldrVenAny.Field<decimal>("margenany") / _ldrVenAny.Field<decimal>("ventasany") * 100
									   }).__CopyToDataTable();

			// Construimos el resultado añadiendo las ventas del día
			DataTable _lDTTable = (from _ldrVenAnyMes in _ldtVenAnyMes.AsEnumerable()
								   join _ldrVenDia in ldtVenDia.AsEnumerable()
									  on new { vendedor = _ldrVenAnyMes.Field<string>("vendedor"), familia = _ldrVenAnyMes.Field<string>("familia") }
									 equals new { vendedor = _ldrVenDia.Field<string>("vendedor"), familia = _ldrVenDia.Field<string>("familia") } into _ldrVenDiaJoin
								   from _ldrDia in _ldrVenDiaJoin.DefaultIfEmpty()
								   select new
								   {
									   // Second pass: the merged period and month rows are
									   // left-joined to the day rows in the same way. Groups with
									   // no sales on the chosen date get zero day figures, and the
									   // month and period values are copied through unchanged.
									   vendedor = _ldrVenAnyMes.Field<string>("vendedor"),
									   nomvendedor = _ldrVenAnyMes.Field<string>("nomvendedor"),
									   familia = _ldrVenAnyMes.Field<string>("familia"),
									   nomfamilia = _ldrVenAnyMes.Field<string>("nomfamilia"),
									   impvendia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("impvendia"),
									   impmardia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("impmardia"),
									   unidia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("unidadesdia"),
									   vendia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("ventasdia"),
									   mardia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("margendia"),
									   tpcdia = _ldrDia == null || _ldrDia.Field<decimal>("ventasdia") == 0 ? 0.0m : _ldrDia.Field<decimal>("margendia") / _ldrDia.Field<decimal>("ventasdia") * 100,
									   impvenmes = _ldrVenAnyMes.Field<decimal>("impvenmes"),
									   impmarmes = _ldrVenAnyMes.Field<decimal>("impmarmes"),
									   unimes = _ldrVenAnyMes.Field<decimal>("unimes"),
									   venmes = _ldrVenAnyMes.Field<decimal>("venmes"),
									   marmes = _ldrVenAnyMes.Field<decimal>("marmes"),
									   tpcmes = _ldrVenAnyMes.Field<decimal>("tpcmes"),
									   impvenany = _ldrVenAnyMes.Field<decimal>("impvenany"),
									   impmarany = _ldrVenAnyMes.Field<decimal>("impmarany"),
									   uniany = _ldrVenAnyMes.Field<decimal>("uniany"),
									   venany = _ldrVenAnyMes.Field<decimal>("venany"),
									   marany = _ldrVenAnyMes.Field<decimal>("marany"),
									   tpcany = _ldrVenAnyMes.Field<decimal>("tpcany")
								   }).__CopyToDataTable();

			// ToTable materialises the view's sort order into a new table, so the returned rows
			// are ordered by seller then family.
			_lDTTable.DefaultView.Sort = " vendedor ASC, familia ASC ";
			return _lDTTable.DefaultView.ToTable();
		}

		/// <summary>
		/// Same two-step left join as _SinSubfamilia, but each key also includes subfamily, and the
		/// subfamily code and name are carried through.
		/// </summary>
		private static DataTable _ConSubfamilia(DataTable ldtVenDia, DataTable ldtVenMes, DataTable ldtVenAny)
		{
			// Hacemos left join de los años sobre los meses
			DataTable _ldtVenAnyMes = (from _ldrVenAny in ldtVenAny.AsEnumerable()
									   join _ldrVenMes in ldtVenMes.AsEnumerable()
										  on new
										  {
											  // Anonymous-type keys compare member by member. The
											  // SQL turns missing family and subfamily into empty
											  // strings, so articles without them still match
											  // across the three sets.
											  vendedor = _ldrVenAny.Field<string>("vendedor"),
											  familia = _ldrVenAny.Field<string>("familia"),
											  subfamilia = _ldrVenAny.Field<string>("subfamilia")
										  }
										 equals new
										 {
											 vendedor = _ldrVenMes.Field<string>("vendedor"),
											 familia = _ldrVenMes.Field<string>("familia"),
											 subfamilia = _ldrVenMes.Field<string>("subfamilia")
										 } into _ldrVenMesJoin
									   from _ldrMes in _ldrVenMesJoin.DefaultIfEmpty()
									   select new
									   {
										   vendedor = _ldrVenAny.Field<string>("vendedor"),
										   nomvendedor = _ldrVenAny.Field<string>("nomvendedor"),
										   familia = _ldrVenAny.Field<string>("familia"),
										   nomfamilia = _ldrVenAny.Field<string>("nomfamilia"),
										   subfamilia = _ldrVenAny.Field<string>("subfamilia"),
										   nomsubfamilia = _ldrVenAny.Field<string>("nomsubfamilia"),
										   impvenmes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("impvenmes"),
										   impmarmes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("impmarmes"),
										   unimes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("unidadesmes"),
										   venmes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("ventasmes"),
										   marmes = _ldrMes == null ? Convert.ToDecimal(0) : _ldrMes.Field<decimal>("margenmes"),
										   tpcmes = _ldrMes == null || _ldrMes.Field<decimal>("ventasmes") == 0 ? 0.0m : _ldrMes.Field<decimal>("margenmes") / _ldrMes.Field<decimal>("ventasmes") * 100,
										   impvenany = _ldrVenAny.Field<decimal>("impvenany"),
										   impmarany = _ldrVenAny.Field<decimal>("impmarany"),
										   uniany = _ldrVenAny.Field<decimal>("unidadesany"),
										   venany = _ldrVenAny.Field<decimal>("ventasany"),
										   marany = _ldrVenAny.Field<decimal>("margenany"),
										   tpcany = _ldrVenAny.Field<decimal>("ventasany") == 0 ? 0.0m : _ldrVenAny.Field<decimal>("margenany") / _ldrVenAny.Field<decimal>("ventasany") * 100
									   }).__CopyToDataTable();

			// Construimos el resultado añadiendo las ventas del día
			DataTable _lDTTable = (from _ldrVenAnyMes in _ldtVenAnyMes.AsEnumerable()
								   join _ldrVenDia in ldtVenDia.AsEnumerable()
									  on new
									  {
										  vendedor = _ldrVenAnyMes.Field<string>("vendedor"),
										  familia = _ldrVenAnyMes.Field<string>("familia"),
										  subfamilia = _ldrVenAnyMes.Field<string>("subfamilia")
									  }
									 equals new
									 {
										 vendedor = _ldrVenDia.Field<string>("vendedor"),
										 familia = _ldrVenDia.Field<string>("familia"),
										 subfamilia = _ldrVenDia.Field<string>("subfamilia")
									 } into _ldrVenDiaJoin
								   from _ldrDia in _ldrVenDiaJoin.DefaultIfEmpty()
								   select new
								   {
									   vendedor = _ldrVenAnyMes.Field<string>("vendedor"),
									   nomvendedor = _ldrVenAnyMes.Field<string>("nomvendedor"),
									   familia = _ldrVenAnyMes.Field<string>("familia"),
									   nomfamilia = _ldrVenAnyMes.Field<string>("nomfamilia"),
									   subfamilia = _ldrVenAnyMes.Field<string>("subfamilia"),
									   nomsubfamilia = _ldrVenAnyMes.Field<string>("nomsubfamilia"),
									   impvendia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("impvendia"),
									   impmardia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("impmardia"),
									   unidia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("unidadesdia"),
									   vendia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("ventasdia"),
									   mardia = _ldrDia == null ? Convert.ToDecimal(0) : _ldrDia.Field<decimal>("margendia"),
									   tpcdia = _ldrDia == null || _ldrDia.Field<decimal>("ventasdia") == 0 ? 0.0m : _ldrDia.Field<decimal>("margendia") / _ldrDia.Field<decimal>("ventasdia") * 100,
									   impvenmes = _ldrVenAnyMes.Field<decimal>("impvenmes"),
									   impmarmes = _ldrVenAnyMes.Field<decimal>("impmarmes"),
									   unimes = _ldrVenAnyMes.Field<decimal>("unimes"),
									   venmes = _ldrVenAnyMes.Field<decimal>("venmes"),
									   marmes = _ldrVenAnyMes.Field<decimal>("marmes"),
									   tpcmes = _ldrVenAnyMes.Field<decimal>("tpcmes"),
									   impvenany = _ldrVenAnyMes.Field<decimal>("impvenany"),
									   impmarany = _ldrVenAnyMes.Field<decimal>("impmarany"),
									   uniany = _ldrVenAnyMes.Field<decimal>("uniany"),
									   venany = _ldrVenAnyMes.Field<decimal>("venany"),
									   marany = _ldrVenAnyMes.Field<decimal>("marany"),
									   tpcany = _ldrVenAnyMes.Field<decimal>("tpcany")
								   }).__CopyToDataTable();

			// The sort adds subfamily as a third level so rows come back ordered within each
			// family.
			_lDTTable.DefaultView.Sort = " vendedor ASC, familia ASC, subfamilia ASC ";
			return _lDTTable.DefaultView.ToTable();
		}



		#endregion
		/// <summary>
		/// Sums sales lines dated exactly on _dFechaActual, still within the configured period,
		/// grouped by seller and family and optionally subfamily.
		/// </summary>
		private DataTable _Vendes_Dia()
		{
			DataTable _ldtResult = new DataTable();
			string _lcSQL = string.Empty;
			string _lcImpMar = string.Empty;
			string _lcMargen = string.Empty;
			string _lcSubfamilias = string.Empty;
			string _lcOrderBy = string.Empty;

			// Suffixed aliases keep the day columns apart from the month and year ones. The join
			// code reads them in lower case, which works because DataTable column lookup falls
			// back to a case-insensitive match.
			_lcImpMar = _cImpMar + " as ImpMarDia, " ;
			_lcMargen = _cMargen + " as MargenDia ";

			if (_lSubfamilias)
			{
				// _lcOrderBy is appended to the GROUP BY, so the subfamily expression must match
				// the selected one exactly.
				_lcSubfamilias = DB.SQLNvl("a.Subfamilia", "''") + " as subfamilia, ";
				_lcOrderBy = ", " + DB.SQLNvl("a.Subfamilia", "''");
			}

			// Headers join their lines on company, number and letter. The article join is a LEFT
			// JOIN so lines without an article still count under an empty family. Lines with an
			// empty tipo_iva are excluded, and the letter and seller filters are appended as extra
			// conditions.
			_lcSQL = "SELECT c.Vendedor, " + DB.SQLNvl("a.Familia", "''") + " as familia, " + _lcSubfamilias + " SUM(d.Importe) AS ImpVenDia, " + _lcImpMar + " SUM(d.Unidades) AS UnidadesDia, " +
					"SUM(d.ImporteDiv) AS VentasDia, " + _lcMargen +
					" FROM ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
					" INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
					" LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) " +
					" WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") +
					" AND d.tipo_iva != '' " +
					" AND c.Fecha = " + DB.SQLString(_dFechaActual) + " " +
					" AND c.fecha >= " + DB.SQLString(_dDataIni) + " AND c.fecha <= " + DB.SQLString(_dDataFin) + " " +
					_Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra") +
					_Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor") +
					" Group by c.vendedor, " + DB.SQLNvl("a.Familia", "''") + _lcOrderBy;

			// The query result is returned through the ref table.
			DB.SQLExec(_lcSQL, ref _ldtResult);

			return _ldtResult;
		}

		/// <summary>
		/// Same query shape as _Vendes_Dia, but it matches any date sharing _dFechaActual's month
		/// inside the period.
		/// </summary>
		private DataTable _Vendes_Mes()
		{
			DataTable _ldtResult = new DataTable();
			string _lcSQL = string.Empty;
			string _lcImpMar = string.Empty;
			string _lcMargen = string.Empty;
			string _lcSubfamilias = string.Empty;
			string _lcOrderBy = string.Empty;

			_lcImpMar = _cImpMar + " as ImpMarMes, " ;
			_lcMargen = _cMargen + " as MargenMes ";

			if (_lSubfamilias)
			{
				_lcSubfamilias = DB.SQLNvl("a.Subfamilia", "''") + " as subfamilia, ";
				_lcOrderBy = ", " + DB.SQLNvl("a.Subfamilia", "''");
			}

			_lcSQL = "SELECT c.Vendedor, " + DB.SQLNvl("a.Familia", "''") + " as familia, " + _lcSubfamilias + " SUM(d.Importe) AS ImpVenMes, " + _lcImpMar + " SUM(d.Unidades) AS UnidadesMes, " +
					"SUM(d.ImporteDiv) AS VentasMes, " + _lcMargen +
					" FROM ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
					" INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
					" LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) " +
					" WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") +
					" AND d.tipo_iva != '' " +
					" AND Month(c.Fecha) = Month(" + DB.SQLString(_dFechaActual) + ") " +
					" AND c.fecha >= " + DB.SQLString(_dDataIni) + " AND c.fecha <= " + DB.SQLString(_dDataFin) + " " +
					_Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra") +
					_Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor") +
					" Group by c.vendedor, " + DB.SQLNvl("a.Familia", "''") + _lcOrderBy;

			DB.SQLExec(_lcSQL, ref _ldtResult);

			return _ldtResult;
		}

		/// <summary>
		/// Totals for the whole period, with no date anchor. This query alone supplies the seller,
		/// family and subfamily names, taken through MAX because they are not grouping columns.
		/// </summary>
		private DataTable _Vendes_Any()
		{
			DataTable _ldtResult = new DataTable();
			string _lcSQL = string.Empty;
			string _lcImpMar = string.Empty;
			string _lcMargen = string.Empty;
			string _lcSubfamilias = string.Empty;
			string _lcGroupBy = string.Empty;
			string _lcInInnerSubfamilias = string.Empty;

			_lcImpMar = _cImpMar + " as ImpMarAny, ";
			_lcMargen = _cMargen + " as MargenAny ";

			if (_lSubfamilias)
			{
				// Unmatched subfamilies are labelled SIN SUBFAMILIA. The SUBFAM join is added only
				// in this mode, so the name column exists only when subfamilies are requested.
				_lcSubfamilias = DB.SQLNvl("a.Subfamilia", "''") + " as subfamilia, MAX(" + DB.SQLNvl("s.nombre", "'SIN SUBFAMILIA'") + ") as NomSubFamilia, ";
				_lcInInnerSubfamilias = " LEFT JOIN  " + DB.SQLDatabase("GESTION", "SUBFAM") + "  s ON a.Subfamilia = s.Codigo ";

				_lcGroupBy = ", " + DB.SQLNvl("a.Subfamilia", "''");
			}



			// Unknown families show as SIN FAMILIA and unknown sellers as an empty name. Family
			// names are joined on the line's familia field while grouping uses the article's
			// family.
			_lcSQL = "SELECT c.Vendedor, " +
						DB.SQLNvl("a.Familia", "''") + " as familia, " +
						_lcSubfamilias +
						" SUM(d.Importe) AS ImpVenAny, " +
						" MAX(" + DB.SQLNvl("v.nombre", "''") + ") as nomvendedor, " +
						" MAX("+ DB.SQLNvl("f.nombre", "'SIN FAMILIA'") +") as nomfamilia, " +
						_lcImpMar +
						" SUM(d.Unidades) AS UnidadesAny, " +
						" SUM(d.ImporteDiv) AS VentasAny, "+
						_lcMargen +
					" FROM ((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
					" INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.Empresa=d.Empresa AND c.Numero=d.Numero AND c.Letra=d.Letra) " +
					" LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON d.Articulo=a.Codigo) " +
					" LEFT JOIN " + DB.SQLDatabase("GESTION", "VENDEDOR") + " v ON c.Vendedor=v.Codigo " +
					" LEFT JOIN " + DB.SQLDatabase("GESTION", "FAMILIAS") + " f ON d.familia=f.Codigo " +
					_lcInInnerSubfamilias +
					" WHERE " + EW_GLOBAL._Consolida("c.Empresa", false, false, "") +
					" AND d.tipo_iva != '' " +
					" AND c.fecha >= " + DB.SQLString(_dDataIni) + " AND c.fecha <= " + DB.SQLString(_dDataFin) + " " +
					_Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra") +
					_Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor") +
					" Group by c.vendedor, " + DB.SQLNvl("a.Familia", "''") + _lcGroupBy;

			DB.SQLExec(_lcSQL, ref _ldtResult);

			return _ldtResult;
		}
	}
}
