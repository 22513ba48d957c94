/*
 * Builds a customer sales ranking from delivery note headers and lines. _DataTable assembles one
 * SQL query from the report filters and options, runs it over the selected exercises with
 * DB.SQLExecEjer, merges the rows per customer in memory, and adds a profit percentage and totals.
 * When months are shown, a second query that shares the same FROM and WHERE fills one column per
 * month. When the report is split by exercise, tratamientoAgruparClientes and InsertRowTotales
 * insert a bold subtotal row after each customer's block. _DataTable reads _Ejercicios, which
 * _Valid fills with the current exercise when it is empty. The report file, column list, captions,
 * masks and widths all follow the same nUnidadesImporteBe and lMostrarmeses options, so they must
 * stay in step with the columns _DataTable builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using brinoria.listados.Clases;
using brinoria.interficies;
using brinoria.db;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.usuario;



namespace brinoria.listados.Listados {
	/// <summary>
	/// Ranking report over delivery notes (C_ALBVEN/D_ALBVEN), grouped per customer and ordered by
	/// units, amount or profit depending on the nUnidadesImporteBe option (0, 1 or 2).
	/// </summary>
	public class ClientesRanking : brinoria.listados.Clases.Listados {
		/// <summary>
		/// Holds the valuation combo passed to _SetDefaultValues, so its items can be adjusted
		/// there.
		/// </summary>
		private brinoria.objetos.ewcombobox _ComboValoracion;
		/// <summary>
		/// Set once in the constructor from the user's special option. When true, the query returns
		/// 0.00 as profit, and the profit, percentage and "Beneficio" combo item are hidden.
		/// </summary>
		private Boolean _bNoVerBeneficio;

		private bool _lTorbetro = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_torbetro"));
		/// <summary>
		/// Company currency code, used in the captions to show the company currency symbol.
		/// </summary>
		private string lc_monedaempresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda"));
		/// <summary>
		/// Becomes true in _DataTable when the currency filter is not "all currencies". It switches
		/// the SELECT, both GROUP BY clauses and the month matching to include the currency.
		/// </summary>
		private Boolean llUsarDivisa = false;
		public ClientesRanking() {
			_bNoVerBeneficio = brinoria.usuario.Usuario._This._Opcesp("0015");
		}

		/// <summary>
		/// Returns the ranking table. The order of steps is fixed. The main query is built and run,
		/// then sorted. The per-exercise rows are kept aside before grouping per customer, and are
		/// restored in customer order when the report is split by exercise. Month columns are
		/// filled next, then the percentage and the totals, and finally the per-customer subtotals
		/// and the "ejerc" column.
		/// </summary>
		public override DataTable _DataTable() {
			DataTable ldtResultados = new DataTable();
			DataTable ldtResultados2 = new DataTable();
			string lcConsulta = string.Empty, lcConsultaFrom = string.Empty, lc_where = string.Empty, lcConsultaMeses = string.Empty;
			Boolean llEjecuta = false, lsMostrarMeses = false, lsDesglosadoEjercicios = false;
			string lsorden = string.Empty, lcConsultaMesesTemp = string.Empty;
			Boolean lsarticuloswhere = false, lsmasimpo = false;
			Boolean lsimpopeso = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Peso"));
			string lImporteSinIva = String.Empty;

			// SQL expression for the "importe" column. It includes VAT when _AplicarIVAIncluido is
			// set, and it subtracts the prompt payment discount when lIncluirdescuentopr is set.
			string lsIncluirDescuento = "";

			Boolean lsIncluirDescuentoPR = _Opcion_Logico("lIncluirdescuentopr", false);
			if (_AplicarIVAIncluido)
			{
				if(!lsIncluirDescuentoPR)
                {
					lsIncluirDescuento = "d.ImporteIva";
					lImporteSinIva = "d.impdiviva";
                }
                else
                {
					// Net of the C.PRONTO discount and then grossed up by the line VAT rate, both
					// rounded to wn_decimales. Example: importe 100, pronto 2, IVA 21, 2 decimals
					// gives 100 - 2.00 = 98, then 98 × 1.21 = 118.58.
					lsIncluirDescuento = "ROUND((D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(global.EW_GLOBAL._GetVariable("wn_decimales")) + "))*(1+(TIPDET.IVA/100))," + Convert.ToInt16(global.EW_GLOBAL._GetVariable("wn_decimales")) + ")";
					// The same calculation on the currency amount, rounded to the decimals of the
					// note's currency (M.DECIMALES). This is why the MONEDA join is always
					// present.
					lImporteSinIva = "ROUND((D.IMPORTEDIV - ROUND(D.IMPORTEDIV*C.PRONTO/100, M.DECIMALES))*(1+(TIPDET.IVA/100)),M.DECIMALES)";
				}
				
				
			}
			else
			{
				if(!lsIncluirDescuentoPR)
                {
					lsIncluirDescuento = "d.importe";
					lImporteSinIva = "d.importediv";
				}
                else
                {
					lsIncluirDescuento = "ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(global.EW_GLOBAL._GetVariable("wn_decimales")) + ")" + ", " + Convert.ToString(global.EW_GLOBAL._GetVariable("wn_decimales")) + ")";
					lImporteSinIva = "ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100,M.DECIMALES), M.DECIMALES)";
				}
				
			}

			// These expressions never include VAT. They feed "importesiniva" and the profit, so
			// the profit stays net of VAT whatever _AplicarIVAIncluido says.
			string lsIncluirDescuento2 = String.Empty;
			string lImporteSinIva2 = String.Empty;

			if (!lsIncluirDescuentoPR)
			{
				lsIncluirDescuento2 = "d.Importe";
				lImporteSinIva2 = "d.importediv";
			}
			else
			{
				lsIncluirDescuento2 = "ROUND(D.IMPORTE - ROUND(D.IMPORTE*C.PRONTO/100," + Convert.ToString(global.EW_GLOBAL._GetVariable("wn_decimales")) + ")" + ", " + Convert.ToString(global.EW_GLOBAL._GetVariable("wn_decimales")) + ")";
				lImporteSinIva2 = "ROUND(D.IMPORTEDIV- ROUND(D.IMPORTEDIV*C.PRONTO/100,M.DECIMALES), M.DECIMALES)";
			}

			if (_Opcion_Logico("lDesglosadoporejerc", false))
			{
				lsDesglosadoEjercicios = true;
			}

			// Choosing 2 also enables the commission branch of the profit expression. Any value
			// other than 0, 1 or 2 leaves lsorden empty.
			switch (_Opcion_Entero("nUnidadesImporteBe", 0)) {
				case 0:
					lsorden = " unidades DESC ";
					break;
				case 1://importe
					lsorden = " importe DESC ";
					break;
				case 2:// beneficio
					lsmasimpo = true;
					lsorden = " beneficio DESC ";

					break;
			}

			lsMostrarMeses = _Opcion_Logico("lMostrarmeses", false);

			// Only the month query gets this column. The main query ends its SELECT list before it
			// is added.
			lcConsultaMeses = (lsMostrarMeses) ? " ,MONTH(c.fecha) as mes " : "" ;



			lcConsultaMesesTemp = String.Empty;

			// Each helper returns an AND fragment, or an empty string when that filter is not set,
			// so the fragments can simply be concatenated.
			lc_where += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "d", "fecha", _Operador_Condicional.And);
			lc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cl", "codigo", _Operador_Condicional.And, false);
			lc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);
			lc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
			lc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "c", "letra", _Operador_Condicional.And, false);
			lc_where += _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoFacturacion, "cl", "tipofac", _Operador_Condicional.And, false);

			lsarticuloswhere = false;
			string sFiltro = String.Empty;
			// Article filters are added only when they produce text. Any of them also sets
			// lsarticuloswhere, which adds the ARTICULO join that the "a." alias needs.
			sFiltro = _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, false);
			if (!String.IsNullOrWhiteSpace(sFiltro))
			{
				lsarticuloswhere = true;
				lc_where += sFiltro;
			}

			sFiltro = _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, false);
			if (!String.IsNullOrWhiteSpace(sFiltro))
			{
				lsarticuloswhere = true;
				lc_where += sFiltro;
			}

			sFiltro = _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, false);
			if (!String.IsNullOrWhiteSpace(sFiltro))
			{
				lsarticuloswhere = true;
				lc_where += sFiltro;
			}

			sFiltro = _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo", _Operador_Condicional.And, false);
			if (!String.IsNullOrWhiteSpace(sFiltro))
			{
				lsarticuloswhere = true;
				lc_where += sFiltro;
			}

			lc_where += _Filtro_Cliente_Delegacion("cl");

			llUsarDivisa = false;
			// With one specific currency selected, only notes in that currency are kept, and the
			// currency columns are added to the SELECT and GROUP BY below.
			if (!_DivisaConfig._DivisaTodas)
			{
				llUsarDivisa = true;
				lc_where += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
			}

			Usuario tl_user = new Usuario(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_usuario")));

		   // Under wl_torbetro, customers are keyed by their ERP code instead of CLIENTES.codigo.
		   // The same expression is reused in every GROUP BY, so the selected column and the
		   // grouping always match.
		   string campoCliente = (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_torbetro"))) ? "cl.clienteerp" : "cl.codigo ";

			if (!llUsarDivisa)
			{
				lcConsulta = "SELECT " + campoCliente + " as cliente, coalesce(MAX(cl.nombre), '') as nombrecliente, coalesce(MAX(cl.tipofac), ''), " +
						"SUM(d.cajas) as cajas," + "SUM(d.peso) as peso, SUM(d.unidades) AS unidades, SUM(" + lsIncluirDescuento + ") as importe, " + " SUM(" + lsIncluirDescuento2 + ") as importesiniva,  SUM(" + lImporteSinIva + ") as importe_divisa, SUM(" + lImporteSinIva2 + ") as importesiniva_divisa, ";
			}
			else
			{
				// Adds the currency columns built by _ObtenerSqlDivisa on the MONEDA alias "m".
				// These are why the GROUP BY below also lists m.SIMBOLO and m.ABREV.
				lcConsulta = "SELECT " + campoCliente + " as cliente, coalesce(MAX(cl.nombre), '') as nombrecliente, coalesce(MAX(cl.tipofac), ''), " +
						"SUM(d.cajas) as cajas," + "SUM(d.peso) as peso, SUM(d.unidades) AS unidades, SUM(" + lsIncluirDescuento + ") as importe, " + " SUM(" + lsIncluirDescuento2 + ") as importesiniva, " + brinoria.ewbase.Divisa._ObtenerSqlDivisa("m", "divisa") + ", SUM(" + lImporteSinIva + ") as importe_divisa, SUM(" + lImporteSinIva2 + ") as importesiniva_divisa, ";
			}

			if (_bNoVerBeneficio)
			{
				// The column is still returned as 0.00, so the later grouping, totals and
				// percentage keep working with hidden profit.
				lcConsulta += " 0.00 as beneficio "; 
			}
			else if (lsmasimpo == true)
			{

				// Commissions (d.imp_com) are subtracted only when the ranking is by profit.
				// _Valid rejects this option with units or amount ordering.
				if (_Opcion_Logico("lRestarcomisionesen", false))
				{
					lcConsulta += "SUM(" + lsIncluirDescuento2 + " - d.imp_com - " + "(d.coste * ";
				}
				else
				{
					lcConsulta += "SUM(" + lsIncluirDescuento2 + " - " + "(d.coste * ";
				}

				if (lsimpopeso)
				{
					// Cost is multiplied by weight when wl_Peso is set and the line has weight,
					// otherwise by units. Example: net 98, coste 5, unidades 10, no weight gives
					// 98 - 50 = 48 profit.
					lcConsulta += "(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + ")" + ")) as beneficio ";
				}
				else
				{
					lcConsulta += "d.unidades)) as beneficio ";
				}
			}
			else
			{
				lcConsulta += "SUM(" + lsIncluirDescuento2 + " - " + "(d.coste * ";
				if (lsimpopeso)
				{
					lcConsulta += "(" + DB.SQLIif("d.peso!=0", "d.peso", "d.unidades") + ")" + ")) as beneficio ";
				}
				else
				{
					lcConsulta += "d.unidades)) as beneficio ";
				}
			}

			
			// The month query starts from a copy of the SELECT list made before FROM is appended.
			// At the month step it receives the same FROM and WHERE text, so both queries filter
			// identically.
			if (lsMostrarMeses) {
				lcConsultaMesesTemp = lcConsulta + lcConsultaMeses ;
			}

			// The joins use nested parentheses. Each join closes one of the opening parentheses,
			// which is why the optional article join adds its own "(".
			lcConsultaFrom += "FROM ((((";
			if (lsarticuloswhere) {
				lcConsultaFrom += "(";
			}

			lcConsultaFrom += DB.SQLDatabase("GESTION", "C_ALBVEN") + " c INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON d.empresa=c.empresa " +
					"And d.numero=c.numero And d.letra=c.letra) LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cl ON c.cliente=cl.codigo) ";

			if (lsarticuloswhere) {
				lcConsultaFrom += "LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + "  a ON d.articulo=a.codigo) ";
			}

			// MONEDA and TIPO_IVA are always joined, because the prompt payment expressions
			// reference M.DECIMALES and TIPDET.IVA.
			lcConsultaFrom += "LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON c.divisa=m.codigo) ";

			lcConsultaFrom += "LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " tipdet ON d.tipo_iva = tipdet.codigo) ";
			

			lcConsultaFrom += " WHERE " + global.EW_GLOBAL._Consolida("c.Empresa", false, false, "");
			lcConsultaFrom += lc_where;
			// Only notes with traspasado = 0 are counted.
			lcConsultaFrom += " and c.traspasado = 0 ";
			//no listamos facturas de varios
			lcConsultaFrom += " AND c.factura NOT IN (@SEL factura FROM " + DB.SQLDatabase("GESTION", "ENTRE_CL") + " WHERE n_factura <> '') ";

			lcConsulta += lcConsultaFrom;

			if (!llUsarDivisa)
			{
				// With a currency filter, the symbol and abbreviation are grouped as well, so a
				// customer can come back once per currency.
				lcConsulta +=  $" GROUP BY {campoCliente} ";
			}
			else
			{
				lcConsulta += $" GROUP BY {campoCliente}, m.SIMBOLO, m.ABREV ";
			}


			// ORDER BY is added for a single exercise only. With several exercises the results are
			// ordered by the DataView sort below.
			if (_Ejercicios.Length < 2)
				lcConsulta += " ORDER BY " + lsorden;

			// llEjecuta records whether the query ran. When it is false, the method returns the
			// empty ldtResultados2 further down.
			llEjecuta = DB.SQLExecEjer(lcConsulta, ref ldtResultados, _Ejercicios);

			//ordenar por ejercicio  descendente, por ese motivo mostramos al final
			DataView ldvResultados = new DataView(ldtResultados);
			// The sort names an "ejercicio" column, so the table returned by DB.SQLExecEjer has to
			// carry one. Without the split, customer code is a tie-breaker, so rows of the same
			// customer sit together.
			if (lsDesglosadoEjercicios)
			{
				ldvResultados.Sort = lsorden + ", ejercicio DESC";
			}
			else
			{
				ldvResultados.Sort = lsorden + ", cliente ASC, ejercicio DESC";    
			}
			ldtResultados = ldvResultados.ToTable();

			DataTable ldtResultadosMeses = new DataTable();
			// The clone keeps the schema even when there are no rows. With rows, the sorted
			// per-exercise table is copied before the grouping below collapses the exercises.
			ldtResultadosMeses = ldtResultados.Clone();
			if (ldtResultados != null && ldtResultados.Rows.Count > 0)
			{
				ldtResultadosMeses = ldtResultados.Copy();
			}

			// The grouping reads a "divisa" field, so the column is created when the query did not
			// return one.
			if (!ldtResultados.Columns.Contains("divisa"))
			{
				ldtResultados.Columns.Add("divisa");
			}
			
			// Merges all rows of a customer, across exercises and currencies, into one row by
			// summing the figures and taking the maximum name and currency. Enumerable.GroupBy
			// keeps the order in which each customer first appears, so the sorted order is kept.
			ldtResultados = ExtensionesListados.__CopyToDataTable((from linea in ldtResultados.AsEnumerable()
							 group linea by new { cliente = linea.Field<string>("cliente") }
								  into alinea
							 select new
							 {
								 cliente = alinea.Key.cliente,
								 nombrecliente = alinea.Max(x => x.Field<string>("nombrecliente")),
								 cajas = alinea.Sum(x => x.Field<decimal>("cajas")),
								 peso = alinea.Sum(x => x.Field<decimal>("peso")),
								 unidades = alinea.Sum(x => x.Field<decimal>("unidades")),
								 importe = alinea.Sum(x => x.Field<decimal>("importe")),
								 importesiniva = alinea.Sum(x => x.Field<decimal>("importesiniva")),
								 divisa = alinea.Max(x => x.Field<string>("divisa")),
								 importe_divisa = alinea.Sum(x => x.Field<decimal>("importe_divisa")),
								 importesiniva_divisa = alinea.Sum(x => x.Field<decimal>("importesiniva_divisa")),
								 beneficio = alinea.Sum(x => x.Field<decimal>("beneficio"))
							 }));


			//Si desglosado por ejercicio,y el filtro está marcado para más de un ejercicio . Ponemos la ordenación para que salgan por cliente, no como estaba en la query que primero salían los de un ejercicio y luego seguidos los de otro ejercicio y luego pintado el total de todos , teniendo el mismo cliente 3 veces separados entre ejercicios
			if (lsDesglosadoEjercicios)
			{
				// Rebuilt from the per-exercise copy, in the customer order of the grouped table.
				// Every exercise row of one customer ends up together.
				DataTable ldtOrdenadoPorCliente;
				ldtOrdenadoPorCliente = new DataTable();
				ldtOrdenadoPorCliente = ldtResultadosMeses.Clone();

				// Keeps each customer's rows from being imported twice. Codes are compared trimmed
				// on both sides.
				List<string> clientesEnList = new List<string>();

				foreach (DataRow linea in ldtResultados.Rows)
				{
					string lcCliente;
					lcCliente = Convert.ToString(linea["cliente"].ToString().Trim());


					if (!clientesEnList.Contains(lcCliente)) {
						clientesEnList.Add(lcCliente);

						foreach (DataRow cli in from r in ldtResultadosMeses.AsEnumerable() where r.Field<string>("cliente").ToString().Trim() == lcCliente select r)
						{
							ldtOrdenadoPorCliente.ImportRow(cli);
						}
					}

				}
				// The grouped table is kept when no per-exercise rows could be matched.
				if (ldtOrdenadoPorCliente != null && ldtOrdenadoPorCliente.Rows.Count > 0)
				{
					ldtResultados = ldtOrdenadoPorCliente;
				}

			}

			if (lsMostrarMeses)
			{
				lcConsultaMesesTemp += lcConsultaFrom;

				if (!llUsarDivisa)
				{
					lcConsultaMesesTemp += $" GROUP BY {campoCliente}, cl.nombre, MONTH(c.fecha) ";
				}
				else
				{
					lcConsultaMesesTemp += $" GROUP BY {campoCliente}, cl.nombre, MONTH(c.fecha), m.SIMBOLO, m.ABREV ";
				}
				DataTable ldtMeses = new DataTable();
				
				// Month figures are added onto the rows already in ldtResultados. The month
				// columns therefore have to exist before any month row is applied.
				if (DB.SQLExecEjer(lcConsultaMesesTemp, ref ldtMeses, _Ejercicios)) {
					//añadir a la tabla la columna por cada mes
					//proceso los datos, y creo una tabla con los datos pintados
					Boolean lEsPart = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_parti"));

					// With wl_parti, the months start at the month of wd_periodoini. Otherwise
					// they start in January.
					int mesInicioPar = 1;
					string[] lsMeses = new string[] {"enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" };
					if (lEsPart) {
						mesInicioPar = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini")).Month;
					}

					for (int indice = 0; indice < 12; indice++) {
						// Rotates the month names from the start month. Example: start 7 gives
						// indice 0 → (7+0-1)%12 = 6 "julio", and indice 6 → 12%12 = 0 "enero". The
						// columns run July to June.
						DataColumn ldcImporte = new DataColumn(lsMeses[(mesInicioPar + indice - 1) % 12], typeof(decimal));
						ldcImporte.DefaultValue = 0.0m;
						ldtResultados.Columns.Add(ldcImporte);
						// Separate currency month columns exist only for a specific currency other
						// than the company's. The same condition guards the filling and the totals
						// below.
						if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
						{
							DataColumn ldcImporteDivisa = new DataColumn(lsMeses[(mesInicioPar + indice - 1) % 12] + "_divisa", typeof(decimal));
							ldcImporteDivisa.DefaultValue = 0.0m;
							ldtResultados.Columns.Add(ldcImporteDivisa);
						}
					}

                    string lcWhereCond = String.Empty;
                    string lcNombreMes = string.Empty;
                    // Month cells hold units when ranking by units, and amount otherwise,
                    // including when ranking by profit.
                    string lcNombreCol = (_Opcion_Entero("nUnidadesImporteBe", 0) == 0) ? "unidades" : "importe";

					string lcNombreColDivisa = (_Opcion_Entero("nUnidadesImporteBe", 0) == 0) ? "unidades" : "importe_divisa";

					foreach (DataRow ldrMeses in ldtMeses.Rows) {

						// A fixed year is used only to build a date. The month name is taken from
						// lsMeses, so it matches the Spanish column names in any culture.
						DateTime lFecha = new DateTime(2015, Convert.ToInt16(ldrMeses["mes"]), 1);
						lcNombreMes = lsMeses[lFecha.Month - 1];

						// Month rows are matched to a result row by customer, and also by exercise
						// when rows are split over several exercises. Quotes are doubled so the
						// value stays a valid DataTable.Select string literal.
						if (_Opcion_Logico("lDesglosadoporejerc", false) && _Ejercicios.Length > 1) {
							lcWhereCond = " cliente ='" + ldrMeses["cliente"].ToString().Replace("'", "''") + "'  and EJERCICIO='" + ldrMeses["EJERCICIO"].ToString().Replace("'", "''") + "' ";
						}
						else
						{
							lcWhereCond = " cliente ='" + ldrMeses["cliente"].ToString().Replace("'", "''") + "' ";
						}

						// With a currency filter, the currency also has to match, because the main
						// rows can be split per currency.
						if (llUsarDivisa)
						{
							lcWhereCond = lcWhereCond + " and divisa = '" + ldrMeses["divisa"].ToString().Replace("'", "''") + "'";
                        }

						// The value is added rather than assigned, because several month rows can
						// reach the same result row, for example from different exercises when not
						// split.
						ldtResultados.Select(lcWhereCond).ToList().ForEach(cli => cli.SetField(lcNombreMes, Convert.ToDecimal(cli[lcNombreMes]) + Convert.ToDecimal(ldrMeses[lcNombreCol])));

						// With a specific foreign currency, the currency figure is added to the
						// matching _divisa month column.
						if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
						{
							ldtResultados.Select(lcWhereCond).ToList().ForEach(cli => cli.SetField(lcNombreMes + "_divisa", Convert.ToDecimal(cli[lcNombreMes + "_divisa"]) + Convert.ToDecimal(ldrMeses[lcNombreColDivisa])));
						}
					}

				}
			}

			// Percentage of profit over the amount without VAT. Example: beneficio 25,
			// importesiniva 200 gives 25 × 100 / 200 = 12.5. The absolute divisor keeps the sign
			// of the profit when the amount is negative.
			if (llEjecuta && ldtResultados.Rows.Count > 0)
            {
				ldtResultados.Columns.Add(new DataColumn("tpc", typeof(decimal)));
				foreach (DataRow linea in ldtResultados.Rows)
				{
					//valores en blanco si importe de la línea es 0 para no pintar -Infinity en el % de rentabilidad
					if (Convert.ToDecimal(linea["importesiniva"]) != 0.0m)
					{
						linea["tpc"] = Convert.ToDecimal(linea["beneficio"]) * 100 / Math.Abs(Convert.ToDecimal(linea["importesiniva"]));
					}
					else
					{
						linea["tpc"] = 0;
					}
				}

				// Each column list has to name columns that exist in the table. The "_divisa"
				// names are passed only under the same condition that created them.
				if (lsMostrarMeses)
				{
					if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
					{
						ldtResultados = ExtensionesListados.__Totalizar(ldtResultados, new List<string>() { "peso", "cajas", "unidades", "importe", "importe_divisa", "beneficio", "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre", "enero_divisa", "febrero_divisa", "marzo_divisa", "abril_divisa", "mayo_divisa", "junio_divisa", "julio_divisa", "agosto_divisa", "septiembre_divisa", "octubre_divisa", "noviembre_divisa", "diciembre_divisa" }, lsDesglosadoEjercicios ? 2 : 1, "TOTAL FINAL");
					}
					else
					{
						ldtResultados = ExtensionesListados.__Totalizar(ldtResultados, new List<string>() { "peso", "cajas", "unidades", "importe", "beneficio", "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" }, lsDesglosadoEjercicios ? 2 : 1, "TOTAL FINAL");
					}
				}
				else
				{
					if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
					{
						ldtResultados = ExtensionesListados.__Totalizar(ldtResultados, new List<string>() { "peso", "cajas", "unidades", "importe", "importe_divisa", "beneficio" }, lsDesglosadoEjercicios ? 2 : 1, "TOTAL FINAL");
					}
					else
					{
						ldtResultados = ExtensionesListados.__Totalizar(ldtResultados, new List<string>() { "peso", "cajas", "unidades", "importe", "beneficio" }, lsDesglosadoEjercicios ? 2 : 1, "TOTAL FINAL");
					}
				}

                // Per-customer subtotals are inserted only when the rows really are split over
                // more than one exercise. Otherwise each customer already has a single row.
                if (lsDesglosadoEjercicios && _Ejercicios.Length > 1) {
					tratamientoAgruparClientes(ref ldtResultados);
				}
            }
            else if (!llEjecuta)
            {
                ldtResultados = ldtResultados2;
            }

			// The report shows the exercise through "ejerc", which _ReportColumns lists when the
			// report is split by exercise. The value is copied row by row from EJERCICIO.
			if (ldtResultados.Columns.Contains("EJERCICIO") && ldtResultados.Rows.Count > 0)
			{
				//creo la columna ejerc
				ldtResultados.Columns.Add("ejerc");
				//si la columna ejerc está llena, y la columna EJERCICIO está informada, paso el ejercicio a la nueva columna
				for (int i = 0; i < ldtResultados.Rows.Count; i++)
				{
					ldtResultados.Rows[i]["ejerc"] = ldtResultados.Rows[i]["EJERCICIO"];
				}
			}

			return ldtResultados;
		}

		/// <summary>
		/// Walks the rows in order and sums each customer's figures in "totales", using keys made
		/// of a prefix plus the customer code. When the customer changes, when a row whose name
		/// contains "TOTAL" is met, or when the table ends, it calls InsertRowTotales to put a
		/// subtotal row before the current row. "totales" is cleared after each insert, so it never
		/// holds more than one customer. Month keys are read only when lMostrarmeses is set.
		/// </summary>
		private void tratamientoAgruparClientes(ref DataTable ldtResultados)
		{

			DataRow ldrLinea = ldtResultados.NewRow();

			Stack<int> s = new Stack<int>();

			if (ldtResultados.Rows.Count > 0)
			{

				Dictionary<string, object> totales = new Dictionary<string, object>();

				string cliant = "";
				int numart = 0;
				cliant = Convert.ToString(ldtResultados.Rows[0]["cliente"]);
				int iRow = 0;
				for (; iRow < ldtResultados.Rows.Count; iRow++)
				{
					ldrLinea = ldtResultados.Rows[iRow];

					// Rows carrying TOTAL, such as the one added by __Totalizar, are not summed.
					// They only flush the pending customer so that the subtotal appears above
					// them.
					if (ldrLinea["nombrecliente"].ToString().Trim().Contains("TOTAL"))
					{

						//para el total final no parar totales
						if (totales.Count > 0)
						{
							InsertRowTotales(ref ldtResultados, ref iRow, ref numart, totales);
							// After the insert, the current row sits one index further down. This
							// step moves iRow back onto that row before it is summed.
							iRow++;
						}
					}
					else {
						if (cliant != Convert.ToString(ldrLinea["cliente"]) ||
							iRow == 0)
						{
							cliant = Convert.ToString(ldrLinea["cliente"]);

							if (totales.Count > 0)
							{
								InsertRowTotales(ref ldtResultados, ref iRow, ref numart, totales);
								iRow++;
							}
						}

						cliant = Convert.ToString(ldrLinea["cliente"]);
						if (totales.ContainsKey("cli_" + Convert.ToString(ldrLinea["cliente"]))) {
							
							totales["unidades_" + cliant] = Convert.ToDecimal(totales["unidades_" + cliant]) + Convert.ToDecimal(ldrLinea["unidades"]);
							totales["importe_" + cliant] = Convert.ToDecimal(totales["importe_" + cliant]) + Convert.ToDecimal(ldrLinea["importe"]);
							totales["importesiniva_" + cliant] = Convert.ToDecimal(totales["importesiniva_" + cliant]) + Convert.ToDecimal(ldrLinea["importesiniva"]);
							totales["importedivisa_" + cliant] = Convert.ToDecimal(totales["importedivisa_" + cliant]) + Convert.ToDecimal(ldrLinea["importe_divisa"]);
							totales["importesinivadivisa_" + cliant] = Convert.ToDecimal(totales["importesinivadivisa_" + cliant]) + Convert.ToDecimal(ldrLinea["importesiniva_divisa"]);
							totales["beneficio_" + cliant] = Convert.ToDecimal(totales["beneficio_" + cliant]) + Convert.ToDecimal(ldrLinea["beneficio"]);

							if (_Opcion_Logico("lMostrarmeses", false))
							{
								totales["enero_" + cliant] = Convert.ToDecimal(totales["enero_" + cliant]) + Convert.ToDecimal(ldrLinea["enero"]);
								totales["febrero_" + cliant] = Convert.ToDecimal(totales["febrero_" + cliant]) + Convert.ToDecimal(ldrLinea["febrero"]);
								totales["marzo_" + cliant] = Convert.ToDecimal(totales["marzo_" + cliant]) + Convert.ToDecimal(ldrLinea["marzo"]);
								totales["abril_" + cliant] = Convert.ToDecimal(totales["abril_" + cliant]) + Convert.ToDecimal(ldrLinea["abril"]);
								totales["mayo_" + cliant] = Convert.ToDecimal(totales["mayo_" + cliant]) + Convert.ToDecimal(ldrLinea["mayo"]);
								totales["junio_" + cliant] = Convert.ToDecimal(totales["junio_" + cliant]) + Convert.ToDecimal(ldrLinea["junio"]);
								totales["julio_" + cliant] = Convert.ToDecimal(totales["julio_" + cliant]) + Convert.ToDecimal(ldrLinea["julio"]);
								totales["agosto_" + cliant] = Convert.ToDecimal(totales["agosto_" + cliant]) + Convert.ToDecimal(ldrLinea["agosto"]);
								totales["septiembre_" + cliant] = Convert.ToDecimal(totales["septiembre_" + cliant]) + Convert.ToDecimal(ldrLinea["septiembre"]);
								totales["octubre_" + cliant] = Convert.ToDecimal(totales["octubre_" + cliant]) + Convert.ToDecimal(ldrLinea["octubre"]);
								totales["noviembre_" + cliant] = Convert.ToDecimal(totales["noviembre_" + cliant]) + Convert.ToDecimal(ldrLinea["noviembre"]);
								totales["diciembre_" + cliant] = Convert.ToDecimal(totales["diciembre_" + cliant]) + Convert.ToDecimal(ldrLinea["diciembre"]);
							}

						}
						else
						{
							// The keys are added in a fixed order: code, units, amount, amount
							// without VAT, currency amount, currency amount without VAT, profit,
							// then the months January to December. InsertRowTotales reads them
							// back by position in this same order.
							totales.Add("cli_" + cliant, Convert.ToString(ldrLinea["cliente"]));
							totales.Add("unidades_" + cliant, Convert.ToDecimal(ldrLinea["unidades"]));
							totales.Add("importe_" + cliant, Convert.ToDecimal(ldrLinea["importe"]));
							totales.Add("importesiniva_" + cliant, Convert.ToDecimal(ldrLinea["importesiniva"]));
							totales.Add("importedivisa_" + cliant, Convert.ToDecimal(ldrLinea["importe_divisa"]));
							totales.Add("importesinivadivisa_" + cliant, Convert.ToDecimal(ldrLinea["importesiniva_divisa"]));
							totales.Add("beneficio_" + cliant, Convert.ToDecimal(ldrLinea["beneficio"]));

							if (_Opcion_Logico("lMostrarmeses", false))
							{
								totales.Add("enero_" + cliant, Convert.ToDecimal(ldrLinea["enero"]));
								totales.Add("febrero_" + cliant, Convert.ToDecimal(ldrLinea["febrero"]));
								totales.Add("marzo_" + cliant, Convert.ToDecimal(ldrLinea["marzo"]));
								totales.Add("abril_" + cliant, Convert.ToDecimal(ldrLinea["abril"]));
								totales.Add("mayo_" + cliant, Convert.ToDecimal(ldrLinea["mayo"]));
								totales.Add("junio_" + cliant, Convert.ToDecimal(ldrLinea["junio"]));
								totales.Add("julio_" + cliant, Convert.ToDecimal(ldrLinea["julio"]));
								totales.Add("agosto_" + cliant, Convert.ToDecimal(ldrLinea["agosto"]));
								totales.Add("septiembre_" + cliant, Convert.ToDecimal(ldrLinea["septiembre"]));
								totales.Add("octubre_" + cliant, Convert.ToDecimal(ldrLinea["octubre"]));
								totales.Add("noviembre_" + cliant, Convert.ToDecimal(ldrLinea["noviembre"]));
								totales.Add("diciembre_" + cliant, Convert.ToDecimal(ldrLinea["diciembre"]));
							}

							numart++;
						}

					}
				}

				//si no lo dejo fuera, salen datos del ultimo bucle, para inicializarlos
				if (totales.Count > 0)
				{
					InsertRowTotales(ref ldtResultados, ref iRow, ref numart, totales);
				}
			}
		}

		/// <summary>
		/// Inserts one bold subtotal row for each customer counted in numart, at the current iRow,
		/// then resets numart and "totales". Values are read by position: "TOTAL " plus the code,
		/// then units, amounts and profit, and the twelve months when lMostrarmeses is set. iRow is
		/// left pointing at the row before the moved one, so the caller's iRow++ lands on it.
		/// Example: rows A,A,B at iRow 2 puts the subtotal at 2, and B moves to 3.
		/// </summary>
		private void InsertRowTotales(ref DataTable ldtResultados, ref int iRow, ref int numart, Dictionary<string, object> totales)
		{
			// Takes the insert position, then steps iRow back one. Each inserted row adds one to
			// iRow again.
			int indexInsert = iRow--;

			int j = 0, i = 0;
			var clave = totales.ElementAt(i).Key;
			var valor = totales.ElementAt(i).Value;

			if (numart > 0)
			{
				do
				{
					DataRow duplicado = ldtResultados.NewRow();

					valor = totales.ElementAt(i).Value;

					// With lAgrupararticulospo, the label goes to "titulo1" instead of the
					// customer name.
					if (_Opcion_Logico("lAgrupararticulospo", false))
					{
						duplicado["titulo1"] = "TOTAL " + valor;
					}
					else
					{
						duplicado["nombrecliente"] = "TOTAL " + valor;
					}

					i++;
					valor = totales.ElementAt(i).Value;
					duplicado["unidades"] = valor;
					i++;
					valor = totales.ElementAt(i).Value;
					duplicado["importe"] = valor;
					i++;
					valor = totales.ElementAt(i).Value;
					duplicado["importesiniva"] = valor;
					i++;
					valor = totales.ElementAt(i).Value;
					duplicado["importe_divisa"] = valor;
					i++;
					valor = totales.ElementAt(i).Value;
					duplicado["importesiniva_divisa"] = valor;
					i++;
					valor = totales.ElementAt(i).Value;
					duplicado["beneficio"] = valor;

					if (_Opcion_Logico("lMostrarmeses", false))
					{
						Boolean lEsPart = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_parti"));
						int mesInicioPar = 1;
						string[] lsMeses = new string[] { "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" };
						if (lEsPart)
						{
							mesInicioPar = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini")).Month;
						}

						for (int indice = 0; indice < 12; indice++)
						{
							i++;
							valor = totales.ElementAt(i).Value;
							// Month values are assigned in calendar order, the same order
							// they were added to totales.
							duplicado[lsMeses[indice]] = valor;
						}
					}

					// Flags the row through the "bold" column so the subtotal stands out.
					duplicado["bold"] = true;

					ldtResultados.Rows.InsertAt(duplicado, indexInsert);
					j++;
					indexInsert++;
					iRow = iRow + 1;
				}
				while (j < numart);

				numart = 0;
				totales.Clear();
			}
		}

		/// <summary>
		/// Rejects the option combinations that the query cannot produce, and leaves a message in
		/// _Error_Message. When no exercise is selected, it also falls back to the current exercise
		/// (DB.Ejercicio_EW), because _DataTable and the report columns read _Ejercicios.Length.
		/// </summary>
		public override Boolean _Valid() {
			Boolean lResult = true;

			int pcuantia = _Opcion_Entero("nUnidadesImporteBe", 0);

			Boolean lResta = _Opcion_Logico("lRestarcomisionesen", false);

			if (_Ejercicios == null || _Ejercicios.Length == 0)
				_Ejercicios = new[] { DB.Ejercicio_EW };

			// Subtracting commissions is only meaningful when ranking by profit (2). Both other
			// valuations are refused.
			if (lResta)
			{
				if (pcuantia == 1)
				{
					_Error_Message = "Ha seleccionado valoración de importe y restar comisiones en el beneficio. No se pueden restar comisiones en el beneficio seleccionando valoración importe.";
					return false;
				}
				else if (pcuantia == 0)
				{
					_Error_Message = "Ha seleccionado valoración de unidades y restar comisiones en el beneficio. No se pueden restar comisiones con valoración de unidades.";
					return false;
				}
			}

			//si se quiere adjuntar el des P.P y es valoración según cantidad --> indicar q no se puede
			if (_Opciones.ContainsKey("lIncluirdescuentopr") && _Opcion_Logico("lIncluirdescuentopr", false))
			{
                if (pcuantia == 0)
                {
                    _Error_Message = "No es posible aplicar el descuento por pronto pago al listado del ranking de clientes por unidades." + System.Environment.NewLine + System.Environment.NewLine + "Para aplicar este descuento, elige otro tipo de \"Valoración\"";
                    return false;
                }
            }

			return lResult;
		}

		/// <summary>
		/// Picks the report layout. The month layout is used whenever months are shown, whatever
		/// the valuation. Otherwise units use "list_ranking_clientes1" and both amount and profit
		/// use "list_ranking_clientes".
		/// </summary>
		public override string _ReportFile
		{
			get
			{
				string lReturn = string.Empty;
				if (_Opcion_Logico("lMostrarmeses", false))
				{
					lReturn = "list_ranking_clientes_meses.report";
				}
				else
				{
					switch (_Opcion_Entero("nUnidadesImporteBe", 0))
					{
						case 0:
							lReturn = "list_ranking_clientes1.report";
							break;
						default:
							lReturn = "list_ranking_clientes.report";
							break;
					}
				}


				return lReturn;
			}
		}

		/// <summary>
		/// Builds the visible column list in display order. It also rebuilds _dicDefEntidades on
		/// each call so that "cliente" links to CLIENTES.CODIGO. The month names are rotated with
		/// the same formula as in _DataTable, so the column order matches the table.
		/// </summary>
		public override List<String> _ReportColumns
		{
		   
			get
			{
				List<string> lReturn = new List<string>();

				_dicDefEntidades = new Dictionary<string, IDefEntidad>();
				_dicDefEntidades.Add("cliente", new DefEntidad
				{
					_DB = "GESTION",
					_Tabla = "CLIENTES",
					_Campo = "CODIGO",
					_Relacion = "",
					_Empresa = false
				});

				if (_Opcion_Logico("lDesglosadoporejerc", false) && _Ejercicios.Length > 1) {
					lReturn.Add("ejerc");
				}

				lReturn.Add("cliente");
				lReturn.Add("nombrecliente");

				switch (_Opcion_Entero("nUnidadesImporteBe", 0))
				{
					case 0:
						lReturn.Add("unidades");
						break;
					// The amount and profit rankings share one layout. Profit and percentage
					// appear only when the user may see profit.
					case 1:
					case 2:
						lReturn.Add("importe");

						if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
						{
							lReturn.Add("importe_divisa");

						}

						if (!_bNoVerBeneficio)
                        {
                            lReturn.Add("beneficio");
                            lReturn.Add("tpc");
                        }
							
						break;
				}

				if (_Opcion_Logico("lMostrarmeses", false))
				{
					Boolean lEsPart = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_parti"));
					int mesInicioPar = 1;
					string[] lsMeses = new string[] { "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" };
					if (lEsPart)
					{
						mesInicioPar = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini")).Month;
					}

					for (int indice = 0; indice < 12; indice++)
					{
						lReturn.Add(lsMeses[(mesInicioPar + indice - 1) % 12]);
					}
				}
				return lReturn;
			}
		}

		/// <summary>
		/// The incoming dictionary is replaced in both branches. For the units ranking, the amount,
		/// profit and month captions get a currency symbol: the selected currency for a specific
		/// foreign currency, or the company currency when all currencies are selected. In every
		/// other case only the exercise and plain month names are set.
		/// </summary>
		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {
			//MOstrar unidades o importe
			if (_Opcion_Entero("nUnidadesImporteBe", 0) == 0)
			{
				tldTranslate = new Dictionary<string, string>()
				{
					{"ejerc", "Ejercicio"},
					{"importe", _DivisaConfig._DivisaTodas || (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()) ? "Importe (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Importe"},
					{"importe_divisa", "Importe (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"},
					{"beneficio", _DivisaConfig._DivisaTodas || (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()) ? "Beneficio (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Beneficio"},
					{"tpc", "%"},
					{"enero",  _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Ene (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Ene (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Enero"},
					{"febrero", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Feb (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Feb (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Febrero" },
					{"marzo",  _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Mar (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Mar (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Marzo" },
					{"abril", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Abr (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Abr (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Abril" },
					{"mayo", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "May (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "May (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Mayo" },
					{"junio", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Jun (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Jun (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Junio" },
					{"julio", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Jul (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Jul (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Julio" },
					{"agosto", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Ago (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Ago (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Agosto" },
					{"septiembre", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Sep (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Sep (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Septiembre" },
					{"octubre", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Oct (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Oct (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Octubre" },
					{"noviembre", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Nov (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Nov (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Noviembre" },
					{"diciembre", _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda")).Trim() ? "Dic (" + _DivisaConfig.ObtenerSimboloDivisa() + ")" : _DivisaConfig._DivisaTodas ? "Dic (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Diciembre" }
				};
			} else
            {
				tldTranslate = new Dictionary<string, string>()
				{
					{"ejerc", "Ejercicio"},
					{"enero", "Enero" },
					{"febrero", "Febrero" },
					{"marzo", "Marzo" },
					{"abril", "Abril" },
					{"mayo", "Mayo" },
					{"junio", "Junio" },
					{"julio", "Julio" },
					{"agosto", "Agosto" },
					{"septiembre", "Septiembre" },
					{"octubre", "Octubre" },
					{"noviembre", "Noviembre" },
					{"diciembre", "Diciembre" }
				};
			}
			base._SetColumnCaptions(tldTranslate);
		}

		/// <summary>
		/// Month columns take the units mask when ranking by units and the amount mask otherwise,
		/// matching the figures loaded into them in _DataTable. Nothing is applied when the results
		/// have no columns.
		/// </summary>
		public override void _SetColumnMasks()
		{
			base._SetColumnMasks();

			//se lo hemos pasado como entero por ser desplegable con items a mano
			string lc_MascaraMes = (_Opcion_Entero("nUnidadesImporteBe", 0) == 0) ? _Mascara_Unidades : _Mascara_Importe;

			if (_Opcion_Logico("lMostrarmeses", false) && _Resultados.Columns.Count > 0)
			{
				_Resultados.Columns["enero"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["febrero"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["marzo"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["abril"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["mayo"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["junio"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["julio"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["agosto"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["septiembre"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["octubre"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["noviembre"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
				_Resultados.Columns["diciembre"].ExtendedProperties.Add("Mascara", lc_MascaraMes);
			}
		}
		/// <summary>
		/// With months shown, only the customer name width (200) is set, and the caller's widths
		/// are ignored.
		/// </summary>
		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			if (_Opcion_Logico("lMostrarmeses", false))
			{
				Dictionary<string, int> tldTranslate2 = new Dictionary<string, int>()
				{
					{"nombrecliente", 200}
				};
				base._SetColumnWidth(tldTranslate2);
			}
			else
			{
				base._SetColumnWidth(tldTranslate);
			}

		}

		/// <summary>
		/// Always returns a single "Cliente" button. The setter passes its value to the base class.
		/// </summary>
		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				Dictionary<string, string> tldLinks = new Dictionary<string, string>();
				tldLinks.Add("Cliente", "Ver cliente");
				return tldLinks;
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		/// <summary>
		/// Opens the customer screen with the row's "cliente" value. Under wl_torbetro that value
		/// is the ERP code selected in the query. Blank codes, such as on total rows, do not
		/// navigate.
		/// </summary>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			if (trRow == null)
				return;

			string lcEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));
			if (tcKeyNavigate == "Cliente")
			{

				string cliente = Convert.ToString(trRow["cliente"]);

				if (!String.IsNullOrWhiteSpace(cliente))
				{
					this._Navegar(Pantalla.Clientes, new List<string>() { cliente });
				}
			}
		}

		/// <summary>
		/// When the valuation combo is supplied, removes "Beneficio" for users who may not see
		/// profit, then selects the second item.
		/// </summary>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null) {

			if (toControlsOpciones.ContainsKey("cmbUnidadesImporteBe")) {


				_ComboValoracion = (brinoria.objetos.ewcombobox)toControlsOpciones["cmbUnidadesImporteBe"];

				if (_bNoVerBeneficio)
					_ComboValoracion.Items.Remove("Beneficio");

				_ComboValoracion.SelectedIndex = 1;

			}
		}
	}
}
