/*
 * Lists the COB_PAGO movements whose operacion is 'R', either per operator or per till (caja), as
 * sums or as single rows. Two options drive everything: nOperarioCajacombo picks the operator or
 * caja view, and nAgrupadoDesglosad picks summed or detailed rows. _DataTable, _ReportFile and
 * _SetColumnCaptions normalise both options the same way and pick one of four queries, report
 * files and caption sets, while _ReportColumns reads the raw integers. The flags _lApliDiv and
 * _llejercicioautomatico shape every query's amount column, keys and year filter. In the detailed
 * queries, _nArqueo and _nArqueos can replace the date range with an arqueo condition, and
 * _Navigate opens a withdrawal screen from a detailed row.
 */
namespace brinoria.listados.Listados
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;

	using Clases;
	using db;
	using global;
	using objetos;
	using txtbox.UserControls;

	public class Retiros : Clases.Listados
	{
		/// <summary>
		/// Both date bounds start at today, formatted with the global custom date format. The
		/// filters dictionary must hold the key txtFechaDesdeHasta, because the indexer throws when
		/// it is absent. The two combo boxes are optional and get index 1 only when present.
		/// </summary>
		public override void _SetDefaultValues(Dictionary <string, object> toControlsFiltros = null, Dictionary <string, object> toControlsOpciones = null)
		{
			var loc_filtros = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
			loc_filtros._Desde = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
			loc_filtros._Hasta = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));

			if(toControlsOpciones.ContainsKey("cmbOperarioCajacombo")){
				var loc_cmb = (ewcombobox)toControlsOpciones["cmbOperarioCajacombo"];
				loc_cmb.SelectedIndex = 1;
			}

			if(toControlsOpciones.ContainsKey("cmbAgrupadoDesglosad")){
				var loc_cmb = (ewcombobox)toControlsOpciones["cmbAgrupadoDesglosad"];
				loc_cmb.SelectedIndex = 1;
			}
		}

		public override DataTable _DataTable()
		{
			DataTable loc_dtResult = new DataTable();

			// Any value other than "0" or "1" (for example "7" or an empty string) falls back to
			// "0", the operator view.
			string loc_VisualizacionTipo = _Opcion_String("nOperarioCajacombo");
			if(loc_VisualizacionTipo != "0" && loc_VisualizacionTipo != "1")
			{
				loc_VisualizacionTipo = "0";
			}

			// Registers the amount filter label before any query runs, so the label is set even
			// when no branch below matches.
			AddFilterToReport();

			_TipoAgrupacion loc_nAgrupadoDesglosad = _TipoAgrupacion.None;
			loc_nAgrupadoDesglosad = (_TipoAgrupacion)_Opcion_Entero("nAgrupadoDesglosad");
			// Any value other than None or Desglosado collapses to Agrupado. No branch below
			// handles Agrupado, so in that case the result stays the empty table created above.
			if(loc_nAgrupadoDesglosad != _TipoAgrupacion.None && loc_nAgrupadoDesglosad != _TipoAgrupacion.Desglosado)
			{
				loc_nAgrupadoDesglosad = _TipoAgrupacion.Agrupado;
			}

			if (loc_VisualizacionTipo == "0" && loc_nAgrupadoDesglosad == _TipoAgrupacion.None)
			{
				loc_dtResult = _RetirosOperarioAgrupado(_Filtros);
			}
			else if (loc_VisualizacionTipo == "0" && loc_nAgrupadoDesglosad == _TipoAgrupacion.Desglosado)
			{
				loc_dtResult = _RetirosOperarioDesglosado(_Filtros);
			}
			else if (loc_VisualizacionTipo == "1" && loc_nAgrupadoDesglosad == _TipoAgrupacion.None)
			{
				loc_dtResult = _RetirosCajaAgrupado(_Filtros);
			}
			else if (loc_VisualizacionTipo == "1" && loc_nAgrupadoDesglosad == _TipoAgrupacion.Desglosado)
			{
				loc_dtResult = _RetirosCajaDesglosado(_Filtros);
			}

			// Replaces the moneda codes with their symbols. Only the _lApliDiv queries select a
			// moneda column.
			if(_lApliDiv)
			{
				loc_dtResult.__TransformarSimboloDivisa("moneda");
			}

			// The report expects a bool column named bold. It is added empty here when the query
			// did not supply one.
			if(!loc_dtResult.Columns.Contains("bold"))
			{
				loc_dtResult.Columns.Add(new DataColumn("bold",typeof(bool)));
			}

			return loc_dtResult;
		}

		/// <summary>
		/// Sums withdrawals per operator, and also per currency when _lApliDiv is set. The date,
		/// caja and operario filters are always appended, and the arqueo filter is never applied
		/// here.
		/// </summary>
		private DataTable _RetirosOperarioAgrupado(Dictionary<string,object> toFiltros)
		{
			DataTable loc_dtResult = new DataTable();
			string loc_tcImportes = string.Empty;
			string loc_tcSql = string.Empty;
			string loc_EmpresaTemp = string.Empty;

			//Si el arqueo automático con ejercicio es falso, hay que filtrar por el ejercicio del año de EW_GLOBAL
			if(!_llejercicioautomatico)
			{
				loc_EmpresaTemp =  " AND c.ejercicio = " + EW_GLOBAL._GetVariable("wc_any")?.ToString();
			}

			// With currencies enabled the sum reads importediv but keeps the alias importe, so
			// later steps and the report use one column name in both modes.
			loc_tcImportes = _lApliDiv ? "c.operario, operario.nombre as nombreoperario, c.moneda, sum(c.importediv) as importe " :
				" c.operario, operario.nombre as nombreoperario, sum(c.importe) as importe ";

			loc_tcSql = "SELECT "
					+ loc_tcImportes
					+ "FROM "
					+ DB.SQLDatabase("TPV", "COB_PAGO") + " AS c "
					+ "LEFT JOIN " + DB.SQLDatabase("TPV", "CAJAS") + " AS cajas ON c.caja = cajas.codigo "
					+ "LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPERARIO") + " AS operario ON c.operario = operario.codigo "
					+ "LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " AS moneda ON c.moneda = moneda.codigo "
					+ "WHERE "
					+ EW_GLOBAL._Consolida("c.empresa")
					+ loc_EmpresaTemp //Si el arqueo automático con ejercicio es falso el filtro se agregar por el ejercicio del año activo de EW_GLOBAL
					+ " AND upper(c.operacion) = 'R' and c.importe <> 0 "
					;

			loc_tcSql += _Filtro_Fecha(toFiltros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);
			loc_tcSql += _Filtro_String(toFiltros,  Clases.Listados._Tipo_Filtro_String.Caja, "c", "caja", Clases.Listados._Operador_Condicional.And, false);
			loc_tcSql += _Filtro_String(toFiltros,  Clases.Listados._Tipo_Filtro_String.Operario, "c", "operario", Clases.Listados._Operador_Condicional.And, false);
			// The ternary binds after the ||, so the currency condition is added only when
			// _lApliDiv is set and a single currency is chosen.
			loc_tcSql += _DivisaConfig._DivisaTodas || !_lApliDiv ? string.Empty : string.Format(" AND c.moneda = {0}", DB.SQLString(_DivisaConfig._DivisaCodigo));

			loc_tcSql += " GROUP BY c.operario, operario.nombre "
					+ (_lApliDiv ? ", c.moneda" : "");

			if(_lApliDiv){
				loc_tcSql += " order by c.operario, c.moneda";
			}else{
				loc_tcSql += " order by c.operario";
			}

			// DB.SQLExec fills loc_dtResult by reference; the table created at the top only serves
			// as the starting value.
			DB.SQLExec(loc_tcSql, ref loc_dtResult);

			DataTable loc_dtTemp = loc_dtResult;


			if (!_lApliDiv)
			{
				// With _lApliDiv the moneda key keeps totals in
				// different currencies apart; for example 50 in one currency and 30 in another
				// stay as two rows rather than 80.
				loc_dtResult = loc_dtTemp.__GroupBy(new List<string>() { "operario", "nombreoperario" }, new List<string>(){ "importe" });
			}
			else
			{
				loc_dtResult = loc_dtTemp.__GroupBy(new List<string>() { "operario", "nombreoperario", "moneda" }, new List<string>() { "importe" });
			}
				
			return loc_dtResult;
		}

		/// <summary>
		/// Returns one row per withdrawal for the operator view, with caja, concepto, fecha and
		/// arqueo. The caja is selected a second time as cajanav, which _Navigate reads.
		/// </summary>
		private DataTable _RetirosOperarioDesglosado(Dictionary<string, object> toFiltros)
		{
			DataTable loc_dtResult = new DataTable();
			string loc_tcImportes = string.Empty;
			string loc_tcSql = string.Empty;
			string loc_EmpresaTemp = string.Empty;

			//Si el arqueo automático con ejercicio es falso, hay que filtrar por el ejercicio del año de EW_GLOBAL
			if(!_llejercicioautomatico)
			{
				loc_EmpresaTemp =  " AND c.ejercicio = " + EW_GLOBAL._GetVariable("wc_any")?.ToString();
			}

			loc_tcImportes = _lApliDiv ? " c.operario, operario.nombre as nombreoperario, c.fecha, c.concepto, c.moneda, c.importediv as importe, c.caja, cajas.nombre as nombrecaja, c.arqueo, c.caja as cajanav " :
				" c.operario, operario.nombre as nombreoperario, c.fecha, c.concepto, c.importe, c.caja, cajas.nombre as nombrecaja, c.arqueo, c.caja as cajanav ";

			loc_tcSql = "SELECT  "
					+ loc_tcImportes
					+ "FROM "
					+ DB.SQLDatabase("TPV", "COB_PAGO") + " AS c "
					+ "LEFT JOIN " + DB.SQLDatabase("TPV", "CAJAS") + " AS cajas ON c.caja = cajas.codigo "
					+ "LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPERARIO") + " AS operario ON c.operario = operario.codigo "
					+ "LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " AS moneda ON c.moneda = moneda.codigo "
					+ "WHERE "
					+ EW_GLOBAL._Consolida("c.empresa")
					+ loc_EmpresaTemp //Si el arqueo automático con ejercicio es falso el filtro se agregar por el ejercicio del año activo de EW_GLOBAL
					+ " AND upper(c.operacion) = 'R' and c.importe <> 0 ";

			// When _FiltroArqueo adds an arqueo condition and returns true, the date range filter
			// is skipped. The caja and operario filters still apply.
			if (!_FiltroArqueo(ref loc_tcSql))
			{
				loc_tcSql += _Filtro_Fecha(toFiltros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);
			}

			loc_tcSql += _Filtro_String(toFiltros, Clases.Listados._Tipo_Filtro_String.Caja, "c", "caja", Clases.Listados._Operador_Condicional.And, false);
			loc_tcSql += _Filtro_String(toFiltros, Clases.Listados._Tipo_Filtro_String.Operario, "c", "operario", Clases.Listados._Operador_Condicional.And, false);
			loc_tcSql += _DivisaConfig._DivisaTodas || !_lApliDiv ? string.Empty : string.Format(" AND c.moneda = {0}", DB.SQLString(_DivisaConfig._DivisaCodigo));

			// Sorting by operario first groups each operator's rows together, in date order within
			// each operator.
			loc_tcSql = loc_tcSql + " order by c.operario, c.fecha" + (_lApliDiv ? ", c.moneda" : "");

			DB.SQLExec(loc_tcSql, ref loc_dtResult);

			DataTable loc_dtTemp = loc_dtResult;
			// These detailed rows pass through __GroupBy with operario and nombreoperario as keys
			// (plus moneda with currencies) and importe as the value column.
			if (!_lApliDiv)
			{
				loc_dtResult = loc_dtTemp.__GroupBy(new List<string>() { "operario", "nombreoperario" }, new List<string>() { "importe" });
			}
			else
			{
				loc_dtResult = loc_dtTemp.__GroupBy(new List<string>() { "operario", "nombreoperario", "moneda" }, new List<string>() { "importe" });
			}

			return loc_dtResult;
		}

		/// <summary>
		/// This is the caja version of the summed query. It groups by caja and caja name (plus
		/// moneda) and orders only by caja, even when moneda is part of the key.
		/// </summary>
		private DataTable _RetirosCajaAgrupado(Dictionary<string, object> toFiltros)
		{
			DataTable loc_dtResult = new DataTable();
			string loc_tcImportes = string.Empty;
			string loc_tcSql = string.Empty;
			string loc_EmpresaTemp = string.Empty;

			//Si el arqueo automático con ejercicio es falso, hay que filtrar por el ejercicio del año de EW_GLOBAL
			if(!_llejercicioautomatico)
			{
				loc_EmpresaTemp =  " AND c.ejercicio = " + EW_GLOBAL._GetVariable("wc_any")?.ToString();
			}

			loc_tcImportes = _lApliDiv ? " c.caja, cajas.nombre as nombrecaja, c.moneda, sum(c.importediv) as importe " :
				" c.caja, cajas.nombre as nombrecaja, sum(c.importe) as importe ";

			loc_tcSql = "SELECT   "
					+ loc_tcImportes
					+ "FROM "
					+ DB.SQLDatabase("TPV", "COB_PAGO") + " AS c "
					+ "LEFT JOIN " + DB.SQLDatabase("TPV", "CAJAS") + " AS cajas ON c.caja = cajas.codigo "
					+ "LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPERARIO") + " AS operario ON c.operario = operario.codigo "
					+ "LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " AS moneda ON c.moneda = moneda.codigo "
					+ "WHERE "
					+ EW_GLOBAL._Consolida("c.empresa")
					+ loc_EmpresaTemp //Si el arqueo automático con ejercicio es falso el filtro se agregar por el ejercicio del año activo de EW_GLOBAL
					+ " AND upper(c.operacion) = 'R' and c.importe <> 0 ";

			loc_tcSql += _Filtro_Fecha(toFiltros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);
			loc_tcSql += _Filtro_String(toFiltros, Clases.Listados._Tipo_Filtro_String.Caja, "c", "caja", Clases.Listados._Operador_Condicional.And, false);
			loc_tcSql += _Filtro_String(toFiltros, Clases.Listados._Tipo_Filtro_String.Operario, "c", "operario", Clases.Listados._Operador_Condicional.And, false);
			loc_tcSql += _DivisaConfig._DivisaTodas || !_lApliDiv ? string.Empty : string.Format(" AND c.moneda = {0}", DB.SQLString(_DivisaConfig._DivisaCodigo));

			loc_tcSql += " GROUP BY c.caja,  cajas.nombre " + (_lApliDiv ? ", c.moneda" : "");

			loc_tcSql = loc_tcSql + " order by c.caja";

			DB.SQLExec(loc_tcSql, ref loc_dtResult);

			DataTable loc_dtTemp = loc_dtResult;

			if (!_lApliDiv)
			{
				loc_dtResult = loc_dtTemp.__GroupBy(new List<string>() { "caja", "nombrecaja" }, new List<string>() { "importe" });
			}
			else
			{
				loc_dtResult = loc_dtTemp.__GroupBy(new List<string>() { "caja", "nombrecaja", "moneda" }, new List<string>() { "importe" });
			}
				
			return loc_dtResult;
		}

		/// <summary>
		/// Returns one row per withdrawal for the caja view, with the operator columns in place of
		/// the caja ones. Like the operator detail query, it honours _FiltroArqueo.
		/// </summary>
		private DataTable _RetirosCajaDesglosado(Dictionary<string, object> toFiltros)
		{
			DataTable loc_dtResult = new DataTable();
			string loc_tcImportes = string.Empty;
			string loc_tcSql = string.Empty;
			string loc_EmpresaTemp = string.Empty;

			//Si el arqueo automático con ejercicio es falso, hay que filtrar por el ejercicio del año de EW_GLOBAL
			if(!_llejercicioautomatico)
			{
				loc_EmpresaTemp =  " AND c.ejercicio = " + EW_GLOBAL._GetVariable("wc_any")?.ToString();
			}

			loc_tcImportes = _lApliDiv ? " c.caja, cajas.nombre as nombrecaja, c.fecha, c.concepto, c.moneda, c.importediv as importe, c.operario, operario.nombre as nombreoperario, c.arqueo, c.caja as cajanav " :
				" c.caja, cajas.nombre as nombrecaja, c.fecha, c.concepto, c.importe, c.operario, operario.nombre as nombreoperario, c.arqueo, c.caja as cajanav ";

			loc_tcSql = "SELECT  "
					+ loc_tcImportes
					+ "FROM "
					+ DB.SQLDatabase("TPV", "COB_PAGO") + " AS c "
					+ "LEFT JOIN " + DB.SQLDatabase("TPV", "CAJAS") + " AS cajas ON c.caja = cajas.codigo "
					+ "LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPERARIO") + " AS operario ON c.operario = operario.codigo "
					+ "LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " AS moneda ON c.moneda = moneda.codigo "
					+ "WHERE "
					+ EW_GLOBAL._Consolida("c.empresa")
					+ loc_EmpresaTemp //Si el arqueo automático con ejercicio es falso el filtro se agregar por el ejercicio del año activo de EW_GLOBAL
					+ " AND upper(c.operacion) = 'R' and c.importe <> 0 ";

			if (!_FiltroArqueo(ref loc_tcSql))
			{
				loc_tcSql += _Filtro_Fecha(toFiltros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Clases.Listados._Operador_Condicional.And);
			}

			loc_tcSql += _Filtro_String(toFiltros, Clases.Listados._Tipo_Filtro_String.Caja, "c", "caja", Clases.Listados._Operador_Condicional.And, false);
			loc_tcSql += _Filtro_String(toFiltros, Clases.Listados._Tipo_Filtro_String.Operario, "c", "operario", Clases.Listados._Operador_Condicional.And, false);
			loc_tcSql += _DivisaConfig._DivisaTodas || !_lApliDiv ? string.Empty : string.Format(" AND c.moneda = {0}", DB.SQLString(_DivisaConfig._DivisaCodigo));

			// With currencies the order is caja, moneda, fecha. Without them it is caja, fecha;
			// the doubled space left by the empty part is harmless in SQL.
			loc_tcSql = loc_tcSql + " order by c.caja, " + (_lApliDiv ? "c.moneda, " : "") + " c.fecha";

			DB.SQLExec(loc_tcSql, ref loc_dtResult);

			DataTable loc_dtTemp = loc_dtResult;

			if (!_lApliDiv)
			{
				loc_dtResult = loc_dtTemp.__GroupBy(new List<string>() { "caja", "nombrecaja" }, new List<string>() { "importe" });
			}
			else
			{
				// With currencies the keys here are caja and moneda only; nombrecaja is not a key,
				// unlike the other three methods.
				loc_dtResult = loc_dtTemp.__GroupBy(new List<string>() { "caja", "moneda" }, new List<string>() { "importe" });
			}

			return loc_dtResult;
		}

		/// <summary>
		/// Uses the raw option integers with no normalisation. Each access rebuilds
		/// _dicDefEntidades, which links titulo and the other code columns to their source tables.
		/// Example: options 1 and 1, with _lApliDiv set and all currencies chosen, give titulo,
		/// titulo1, fecha, concepto, operario, nombreoperario, moneda, importe.
		/// </summary>
		public override List<string> _ReportColumns
		{
			get
			{
				int lnVisualizacionTipo = _Opcion_Entero("nOperarioCajacombo");
				int lnAgrupadoDesglosad = _Opcion_Entero("nAgrupadoDesglosad");
				bool lApliDivTodas = _lApliDiv && _DivisaConfig._DivisaTodas;//Aplica divisa y todas las divisas preseleccionado
				List<string> loc_lstResult = new List<string> { };

				_dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();

				// Case 0/0 is the summed operator list. Any other value with view 0 falls to the
				// next branch.
				if (lnVisualizacionTipo == 0 && lnAgrupadoDesglosad == 0)
				{
					_dicDefEntidades.Add("titulo", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

					loc_lstResult = new List<string>()
					{
						"titulo", "titulo1",
					};

				}
				else if (lnVisualizacionTipo == 0)
				{
					_dicDefEntidades.Add("titulo", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					_dicDefEntidades.Add("caja", new Clases.DefEntidad { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

					loc_lstResult = new List<string>()
					{
						"titulo", "titulo1", "fecha", "concepto", "caja", "nombrecaja",
					};

				}
				else if (lnAgrupadoDesglosad == 0)
				{
					_dicDefEntidades.Add("titulo", new Clases.DefEntidad { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

					loc_lstResult = new List<string>()
					{
						"titulo", "titulo1",
					};

				}
				else
				{
					_dicDefEntidades.Add("titulo", new Clases.DefEntidad { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					_dicDefEntidades.Add("operario", new Clases.DefEntidad { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

					loc_lstResult = new List<string>()
					{
						"titulo", "titulo1", "fecha", "concepto", "operario", "nombreoperario",
					};

				}

				// The moneda column is listed only when several currencies can appear together.
				// With a single currency every row shares it, so it is not shown.
				if (lApliDivTodas)
				{
					loc_lstResult.Add("moneda");
				}

				// importe is always the last column, in all four layouts.
				loc_lstResult.Add("importe");

				return loc_lstResult;   
			}
		}

		/// <summary>
		/// Picks the layout file from the same normalised options as _DataTable. Both 1/None and
		/// every Agrupado value fall through to opc4. Example: view "7" becomes "0", and with None
		/// the result is opc3.
		/// </summary>
		public override string _ReportFile
		{
			get
			{			
				string lcVisualizacionTipo = _Opcion_String("nOperarioCajacombo");
				if(lcVisualizacionTipo != "0" && lcVisualizacionTipo != "1")
				{
					lcVisualizacionTipo = "0";
				}

				_TipoAgrupacion loc_nAgrupadoDesglosad = _TipoAgrupacion.None;
				loc_nAgrupadoDesglosad = (_TipoAgrupacion)_Opcion_Entero("nAgrupadoDesglosad");
				if(loc_nAgrupadoDesglosad != _TipoAgrupacion.None && loc_nAgrupadoDesglosad != _TipoAgrupacion.Desglosado)
				{
					loc_nAgrupadoDesglosad = _TipoAgrupacion.Agrupado;
				}

				if (lcVisualizacionTipo == "0" && loc_nAgrupadoDesglosad == _TipoAgrupacion.Desglosado)
				{
					return "list_retiros.opc1.report";
				}
				else if (lcVisualizacionTipo == "1" && loc_nAgrupadoDesglosad == _TipoAgrupacion.Desglosado)
				{
					return "list_retiros.opc2.report";
				}
				else if (lcVisualizacionTipo == "0" && loc_nAgrupadoDesglosad == _TipoAgrupacion.None)
				{
					return "list_retiros.opc3.report";
				}
				else
				{
					return "list_retiros.opc4.report";
				}
			}
		}

		/// <summary>
		/// For the four matched combinations the argument is replaced by a fresh dictionary, and
		/// its contents are lost. For any other combination the argument is kept, or replaced by an
		/// empty one when it is null.
		/// </summary>
		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) 
		{
			string lcVisualizacionTipo = _Opcion_String("nOperarioCajacombo");
			if(lcVisualizacionTipo != "0" && lcVisualizacionTipo != "1")
			{
				lcVisualizacionTipo = "0";
			}

			_TipoAgrupacion loc_nAgrupadoDesglosad = _TipoAgrupacion.None;
			loc_nAgrupadoDesglosad = (_TipoAgrupacion)_Opcion_Entero("nAgrupadoDesglosad");
			if(loc_nAgrupadoDesglosad != _TipoAgrupacion.None && loc_nAgrupadoDesglosad != _TipoAgrupacion.Desglosado)
			{
				loc_nAgrupadoDesglosad = _TipoAgrupacion.Agrupado;
			}

			if (lcVisualizacionTipo == "0" && loc_nAgrupadoDesglosad == _TipoAgrupacion.None)
			{
				tldTranslate = new Dictionary<string, string>
				{
					{"titulo", "Operario"},
					{"titulo1", "Nombre Operario"},
				};

			}
			else if (lcVisualizacionTipo == "0" && loc_nAgrupadoDesglosad == _TipoAgrupacion.Desglosado)
			{
				tldTranslate = new Dictionary<string, string>
				{
					{"titulo", "Operario"},
					{"titulo1", "Nombre Operario"},
				};

			}
			else if (lcVisualizacionTipo == "1" && loc_nAgrupadoDesglosad == _TipoAgrupacion.None)
			{
				tldTranslate = new Dictionary<string, string>
				{
					{"titulo", "Caja"},
					{"titulo1", "Nombre Caja"},
				};

			}
			else if (lcVisualizacionTipo == "1" && loc_nAgrupadoDesglosad == _TipoAgrupacion.Desglosado)
			{
				tldTranslate = new Dictionary<string, string>
				{
					{"titulo", "Caja"},
					{"titulo1", "Nombre Caja"},
				};

			}	
			tldTranslate = tldTranslate ?? new Dictionary<string, string>();
			// The amount caption shows the currency symbol only when a single currency other than
			// the company's is chosen.
			if(!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != EW_GLOBAL._Empresa._Moneda)
			{
				tldTranslate.Add("importe", string.Format("Importe({0})", ewbase.Divisa._ObtenerSimboloDivisa(_DivisaConfig._DivisaCodigo)));
			}
			// Because Add is used, a kept caller dictionary must not already hold importe or
			// moneda, or Add throws ArgumentException.
			tldTranslate.Add("moneda", "Divisa");

			base._SetColumnCaptions(tldTranslate);
		}

		/// <summary>
		/// The value -1 means no arqueo is selected. Only the value 0 makes _FiltroArqueo filter by
		/// arqueo; other values are ignored there.
		/// </summary>
		public int _nArqueo = -1;
		/// <summary>
		/// When this holds any entry, _FiltroArqueo builds the arqueo filter from it and ignores
		/// _nArqueo.
		/// </summary>
		public Dictionary<string, object> _nArqueos = new Dictionary<string, object>();
		/// <summary>
		/// The ejercicio filter is dropped only when both wl_Torbetro and wl_ejercicioautomatico are
		/// true; in every other case each query is limited to the year held in wc_any.
		/// </summary>
		private bool _llejercicioautomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro"))
					&& Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejercicioautomatico"));
		/// <summary>
		/// Only AddFilterToReport reads this flag; the queries depend on _lApliDiv instead.
		/// </summary>
		private bool _lPrivolia = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_privolia"));
		/// <summary>
		/// _lApliDiv needs both wl_privolia and wl_divisaventa. When it is true every query reads
		/// importediv instead of importe, adds c.moneda to the keys and to the sort, and _DataTable
		/// swaps the moneda codes for their symbols.
		/// </summary>
		private bool _lApliDiv = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_privolia")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));

		/// <summary>
		/// The Retiro button is offered only when the raw option nAgrupadoDesglosad equals 1. The
		/// getter builds a new dictionary from that option on each read, and the setter passes its
		/// value to the base class.
		/// </summary>
		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				if (_Opcion_Entero("nAgrupadoDesglosad") == 1)
				{
					return new Dictionary<string, string>() { { "Retiro", "&Ver retiro" } };
				}
				else
				{
					return new Dictionary<string, string>();
				}
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		/// <summary>
		/// Opens the withdrawal screen with empresa, fecha, caja and arqueo, in that order. Only
		/// the detailed queries select arqueo and cajanav.
		/// </summary>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			if (trRow == null)
			{
				return;
			}

			string loc_empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

			if (tcKeyNavigate == "Retiro")
			{
				string loc_arqueo = Convert.ToString(trRow["arqueo"]);
				string loc_fecha = Convert.ToString(trRow["fecha"]);
				string loc_caja = Convert.ToString(trRow["cajanav"]);
				// Convert.ToString turns a DBNull cell into an empty string, so a row without
				// fecha or caja does nothing. A blank arqueo does not block navigation.
				if (!string.IsNullOrWhiteSpace(loc_empresa) && !string.IsNullOrWhiteSpace(loc_fecha) && !string.IsNullOrWhiteSpace(loc_caja))
				{
					_Navegar(Pantalla.Retiro, new List<string> { loc_empresa, loc_fecha, loc_caja, loc_arqueo });
				}
			}
		}

		/// <summary>
		/// Appends an arqueo condition to the SQL passed by reference. It returns true only when
		/// that condition replaces the date range. Example: with _nArqueo 0 and FechaUnico set, it
		/// adds arqueo = 0 and fecha &lt;= that date, then returns true. Without FechaUnico it adds
		/// only arqueo = 0 and returns false, so the caller also appends the date range.
		/// </summary>
		private bool _FiltroArqueo(ref string tcFiltros)
		{
			object loc_fecha = null;
            if (_nArqueos.Count() > 0)
            {
				tcFiltros = tcFiltros + _Filtro_String(_nArqueos,  Clases.Listados._Tipo_Filtro_String.Arqueo, "c", "arqueo", Clases.Listados._Operador_Condicional.And, false);
				return true;
			}
            if (_nArqueo == 0)
            {
                tcFiltros = tcFiltros + " AND c.arqueo = " + _nArqueo.ToString();
                _Filtros.TryGetValue("FechaUnico", out loc_fecha);
                if(loc_fecha != null && !string.IsNullOrWhiteSpace(loc_fecha.ToString()))
                {
		            tcFiltros = tcFiltros + " AND c.fecha <= " + DB.SQLString(Convert.ToDateTime(loc_fecha)) + " ";
                    return true;
                }
            }
			return false;
        }

		/// <summary>
		/// The amount filter label follows the currency choice, but it depends on wl_privolia alone,
		/// not on _lApliDiv. For example, when all currencies are shown it reads "Importe(divisa)",
		/// and with a single foreign currency it reads "Importe(" plus that currency's symbol plus
		/// ")".
		/// </summary>
		private void AddFilterToReport()
		{
			if (_lPrivolia)
			{
				if (_DivisaConfig._DivisaTodas)
				{
					_AddFilterReport("importe", "Importe(divisa)",brinoria.reports.FilterReportBase.TypeFilter.Especial);
				}
				else if (_DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
				{
					_AddFilterReport("importe", "Importe(" + ewbase.Divisa._ObtenerSimboloDivisa(_DivisaConfig._DivisaCodigo) + ")",brinoria.reports.FilterReportBase.TypeFilter.Especial);
				}
				else
				{
					_AddFilterReport("importe", "Importe",brinoria.reports.FilterReportBase.TypeFilter.Especial);
				}
			}
			else
			{
				_AddFilterReport("importe", "Importe",brinoria.reports.FilterReportBase.TypeFilter.Especial);
			}
		}
	}
}
