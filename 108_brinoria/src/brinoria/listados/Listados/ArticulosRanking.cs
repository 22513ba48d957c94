/*
 * Builds a sales ranking per article from the c_albven header and d_albven line tables over the
 * fiscal years in _Ejercicios, and describes the report that shows it. _DataTable runs one grouped
 * SQL query and merges each article's rows in memory. It then ranks articles by units, amount or
 * profit, can expand them back into one row per year, and can fill twelve month columns from a
 * second monthly query. Finally it adds a profit percentage and passes the table to the base
 * class's grouping or totalling helpers. The report members read the same options, so their
 * columns, captions and masks must keep matching what _DataTable produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
	/// <summary>
	/// Options drive most behaviour: nUnidadesImporteBe picks the ranking column (0 units, 1
	/// amount, 2 profit), and lMostrarmeses, lDesglosadoporejerc and lAgrupararticulospo add month
	/// columns, the per-year breakdown and family grouping. _DivisaConfig controls currency
	/// filtering and the extra currency columns.
	/// </summary>
	public class ArticulosRanking : brinoria.listados.Clases.Listados
	{
		/// <summary>
		/// Ranking-criterion combo captured in _SetDefaultValues so that its Beneficio entry can be
		/// removed for users who may not see profit.
		/// </summary>
		brinoria.objetos.ewcombobox _ComboValoracion;
		/// <summary>
		/// True when the user holds special option 0015 (read in the constructor). Profit is then
		/// returned as 0.00, and the Beneficio choice and the beneficio and tpc columns are hidden.
		/// </summary>
		bool _bNoVerBeneficio = false;
		/// <summary>
		/// Set by _DataTable when not all currencies are requested. It switches on the moneda join,
		/// the currency select column, the extra GROUP BY fields and the divisa condition used when
		/// matching monthly rows.
		/// </summary>
		bool llUsarDivisa;
		/// <summary>
		/// Recomputed at the start of every _DataTable call. It puts family first in the sort and
		/// selects __Agrupar instead of __Totalizar.
		/// </summary>
		bool llAgrupar;
		bool _lTorbetro = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro"));
		/// <summary>
		/// Company currency code, read once when the object is created; its symbol appears in
		/// amount, profit and month captions.
		/// </summary>
		string lc_monedaempresa = System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));

		public ArticulosRanking()
		{
			this._bNoVerBeneficio = brinoria.usuario.Usuario._This._Opcesp("0015");
		}

		/// <summary>
		/// Returns an empty table when the main query fails, because ldtFinal then stays the table
		/// created at the start. Otherwise it returns the ranked, totalled table built in the steps
		/// below.
		/// </summary>
		public override DataTable _DataTable()
		{
			DataTable ldtResultados = new DataTable();
			DataTable ldtFinal = new DataTable();
			String lcWhere = string.Empty;
			String lcSql = string.Empty;
			String lcSqlFrom = string.Empty;
			bool lbOk = false;
			bool lbPeso = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Peso"));
            String lcCliDelgacion = string.Empty;
            bool llIncluirsinarticulo = false;
			bool llDesglosadoporejerc = false;
			string lcOrderBy = string.Empty;
			// Reset on every call because the field keeps its value from the previous run.
			llAgrupar = false;
 
			if (_Opcion_Logico("lAgrupararticulospo", false))
				llAgrupar = true;
			if (_Opcion_Logico("lIncluirarticulossi", false))
				llIncluirsinarticulo = true;
			if (_Opcion_Logico("lDesglosadoporejerc", false))
				llDesglosadoporejerc = true;
			// The chosen expression is used both for the per-year sort and for the sort after
			// merging.
			int iSelect = this._Opcion_Entero("nUnidadesImporteBe", 0);
			switch (iSelect)
			{
				case 0:
					lcOrderBy = " unidades DESC ";
					break;
				case 1:
					lcOrderBy = " importe DESC ";
					break;
				case 2:
					lcOrderBy = " beneficio DESC ";
					break;
			}

			bool llMostraMeses = _Opcion_Logico("lMostrarmeses", false);
			// Extra select item used only by the monthly query built later.
			string lcMonths = llMostraMeses ? " MONTH(c.fecha) as mes," : "";
			string lcSqlAsoTpc = string.Empty;

			// Date filters apply to the line alias d, while client and letter filters apply to the
			// header alias c. Each fragment from the _Filtro_ helpers is appended as it comes,
			// carrying its own connector.
			lcWhere += this._Filtro_Fecha(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_Fecha.Fecha, "d", "fecha", brinoria.listados.Clases.Listados._Operador_Condicional.And);
			lcWhere += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cliente, "c", "cliente", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
			// Article-related filters are collected separately so they can be wrapped in an OR
			// when lines without an article are included.
			string lcWhere2 = "";
			lcWhere2 += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
			lcWhere2 += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
			lcWhere2 += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
			lcWhere2 += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Articulo, "a", "codigo", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

			// Substring(4) drops the first four characters, presuming the fragment opens with a
			// four-character connector such as " And", so the filters fit inside the parentheses.
			// Lines with a tax type and an empty article code then pass even when they match no
			// article filter.
			if (llIncluirsinarticulo && !string.IsNullOrWhiteSpace(lcWhere2))
				lcWhere += " And ((" + lcWhere2.Substring(4) + ") Or (d.tipo_iva!='' AND d.articulo='')) ";
			else
				lcWhere += lcWhere2;

			lcWhere += this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);

			string lcAgruparFamilias1 = string.Empty;

			// Family, subfamily and brand filters are also ANDed directly onto lcWhere whenever
			// they are non-blank, independently of the include-uncoded option above.
			lcAgruparFamilias1 = this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
			if (!string.IsNullOrWhiteSpace(lcAgruparFamilias1))
			{
				lcWhere += lcAgruparFamilias1;
			}
			lcAgruparFamilias1 = this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
			if (!string.IsNullOrWhiteSpace(lcAgruparFamilias1))
			{
				lcWhere += lcAgruparFamilias1;
			}
			lcAgruparFamilias1 = this._Filtro_String(this._Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca", brinoria.listados.Clases.Listados._Operador_Condicional.And, false);
			if (!string.IsNullOrWhiteSpace(lcAgruparFamilias1))
			{
				lcWhere += lcAgruparFamilias1;
			}

			// The same flag later changes the SELECT list, the FROM nesting and the GROUP BY, so
			// all three must stay in step with this test.
			llUsarDivisa = false;
			if (!_DivisaConfig._DivisaTodas)
			{
				llUsarDivisa = true;
				lcWhere += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");

			}

			//Filtrar por delegación
			lcCliDelgacion += _Filtro_Cliente_Delegacion("CLI");
			// The delegation fragment uses the alias CLI. A non-empty fragment also makes the FROM
			// clause join CLIENTES as CLI, so the alias passed here and the join must stay the
			// same.
			lcWhere = lcWhere + lcCliDelgacion;

			brinoria.usuario.Usuario lTrabajador = new brinoria.usuario.Usuario(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")));

			string sImporte = string.Empty;
			string sImporte1 = string.Empty;
			// importe follows the VAT-included option, while importesiniva always sums d.importe,
			// so the tpc percentage is always measured on net amounts.
			if (this._AplicarIVAIncluido)
			{
				sImporte = "d.ImporteIva";
				sImporte1 = "d.impdiviva";
			}
			else
			{
				sImporte = "d.importe";
				sImporte1 = "d.importediv";
			}

			// Both variants return the same leading columns. The currency variant inserts the
			// currency column from _ObtenerSqlDivisa on alias m, paired with the moneda join and
			// the m.simbolo, m.abrev grouping added below.
			if (!llUsarDivisa)
			{
				lcSql = "SELECT d.articulo, coalesce(a.nombre,'Artículo sin codificar') as nombre_articulo, coalesce(a.familia,'') as familia, coalesce(f.nombre,'Familia sin codificar') as nombreFam, d.codagrup, SUM(d.cajas) as cajas, max(d.uniagrup) as uniagrup, SUM(d.peso) as peso, SUM(d.unidades) AS unidades, SUM(" + sImporte
						+ ") as importe, SUM(d.importe) as importesiniva,  SUM(" + sImporte1 + ") as importe_divisa, SUM(d.importediv) as importesiniva_divisa, ";
			}
			else
			{
				lcSql = "SELECT d.articulo, coalesce(a.nombre,'Artículo sin codificar') as nombre_articulo, coalesce(a.familia,'') as familia, coalesce(f.nombre,'Familia sin codificar') as nombreFam, d.codagrup, SUM(d.cajas) as cajas, max(d.uniagrup) as uniagrup, SUM(d.peso) as peso, SUM(d.unidades) AS unidades, SUM(" + sImporte
						+ ") as importe, SUM(d.importe) as importesiniva,  " + brinoria.ewbase.Divisa._ObtenerSqlDivisa("m", "divisa") + ", SUM(" + sImporte1 + ") as importe_divisa, SUM(d.importediv) as importesiniva_divisa, ";
			}

			// The monthly query must copy the select prefix here, before lcSqlFrom is appended to
			// lcSql. It then adds MONTH(c.fecha) and later receives the same tail.
			if (llMostraMeses)
				lcSqlAsoTpc = lcSql + lcMonths;

			// lcSqlFrom begins with the last select item, beneficio, so one tail serves both
			// queries. Profit is amount minus cost times quantity, where quantity is the weight
			// when wl_Peso is on and the line weight is non-zero, and the units otherwise. For
			// example, importe 100, coste 2 and peso 30 give 100 - 60 = 40.
			if (_bNoVerBeneficio)
			{
				lcSqlFrom += " 0.00 as beneficio ";
			}
			else
			{
				lcSqlFrom += " SUM(d.Importe-(d.coste * ";
				if (lbPeso)
					lcSqlFrom += "(CASE WHEN d.peso <> 0 THEN d.peso ELSE d.unidades END))) as beneficio ";
				else
					lcSqlFrom += "d.unidades)) as beneficio ";
			}

			// The opening parentheses nest the joins. Three close after the d, articulo and
			// familias joins; the extra one added with a currency filter closes after the moneda
			// join. Openers and joins must therefore be changed together.
			lcSqlFrom += "FROM (((";
			if (llUsarDivisa)
			{
				lcSqlFrom += "(";
			}

			lcSqlFrom += brinoria.db.DB.SQLDatabase("", "c_albven") + " c INNER JOIN " + brinoria.db.DB.SQLDatabase("", "d_albven") + " d ON c.empresa=d.empresa And c.numero=d.numero And c.letra=d.letra) LEFT OUTER JOIN " + brinoria.db.DB.SQLDatabase("", "articulo") + " a ON d.articulo=a.codigo) LEFT OUTER JOIN "
				+ brinoria.db.DB.SQLDatabase("", "familias") + " f ON a.familia=f.codigo) ";
			if (llUsarDivisa)
			{
				lcSqlFrom += "LEFT OUTER JOIN " + brinoria.db.DB.SQLDatabase("", "moneda") + " m ON c.divisa=m.codigo) ";
			}
			if (!string.IsNullOrEmpty(lcCliDelgacion))
				lcSqlFrom += "INNER JOIN " + brinoria.db.DB.SQLDatabase("", "CLIENTES") + " CLI On C.CLIENTE = CLI.CODIGO ";

			// Only lines with a non-empty tax type and headers with traspasado = 0 are counted,
			// within the companies returned by _Consolida.
			lcSqlFrom += "WHERE " + brinoria.global.EW_GLOBAL._Consolida("c.Empresa", false, false, "") + " AND d.tipo_iva <> ''";
			lcSqlFrom += lcWhere;

			// Without the include-uncoded option, lines whose article code has no match in
			// articulo are dropped.
			if (!llIncluirsinarticulo)
				lcSqlFrom += " AND d.tipo_iva!='' AND a.codigo is not null";

            lcSqlFrom += " and c.traspasado = 0 ";
            
			lcSql += lcSqlFrom;
			
			
			// Grouping is per article and codagrup. SQLExecEjer runs the query over the years in
			// _Ejercicios, and the sorts below expect an ejercicio column in its result.
			lcSql += " GROUP BY d.articulo, d.codagrup, a.nombre, f.NOMBRE, a.FAMILIA  ";
			if (llUsarDivisa)
			{
				lcSql += ", m.simbolo, m.abrev  ";
			}
			// lbOk gates tpc, grouping and totalling further down; the merge and month steps run
			// whatever it holds.
			lbOk = brinoria.db.DB.SQLExecEjer(lcSql, ref ldtResultados, this._Ejercicios);

			System.Data.DataView ldtResultadosdv = new DataView(ldtResultados);
			
			// Sorting happens before years are merged and sets the order of the year rows within
			// each article. Family comes first only when grouping by family
			// without a year breakdown.
			if (!llDesglosadoporejerc)
				if (llAgrupar)
					ldtResultadosdv.Sort = "familia ASC, " + lcOrderBy + ", articulo ASC, ejercicio DESC";
				else
					ldtResultadosdv.Sort = lcOrderBy + ", articulo ASC, ejercicio DESC";
			else
				ldtResultadosdv.Sort = lcOrderBy + ", articulo ASC, ejercicio DESC";
			
			// ldtOriginalsort keeps the sorted, unmerged rows for the year breakdown. Clone keeps
			// the column layout even when no rows are copied.
			ldtResultados = ldtResultadosdv.ToTable();
			DataTable ldtOriginalsort = new DataTable();
			ldtOriginalsort = ldtResultados.Clone();

			if (ldtResultados != null && ldtResultados.Rows.Count > 0)
			{
				ldtOriginalsort = ldtResultados.Copy();
			}

			// Added when the query has no divisa column, so the merge below can read it in every
			// currency mode.
			if (!ldtResultados.Columns.Contains("divisa"))
			{
				ldtResultados.Columns.Add("divisa");
			}

            #region

            // Rows are merged by article code only, so every year and every codagrup of an article
            // collapse into one row. Quantities, amounts and profit are summed, while names,
            // codagrup, uniagrup and divisa take the maximum. All lines with an empty article code
            // end up in a single row.
            ldtResultados = ldtResultados
				 .AsEnumerable()
				 .GroupBy(linea => new { articulo = linea.Field<string>("articulo") })
				 .Select(alinea =>
				 {
					 return new
					 {
						 articulo = alinea.Key.articulo,
						 nombre_articulo = alinea.Max(x => x.Field<string>("nombre_articulo")),
						 familia = alinea.Max(x => x.Field<string>("familia")),
						 nombreFam = alinea.Max(x => x.Field<string>("nombreFam")),
						 codagrup = alinea.Max(x => x.Field<string>("codagrup")),
						 cajas = alinea.Sum(x => x.Field<decimal>("cajas")),
						 uniagrup = alinea.Max(x => x.Field<decimal>("uniagrup")),
						 peso = alinea.Sum(x => x.Field<decimal>("peso")),
						 unidades = alinea.Sum(x => x.Field<decimal>("unidades")),
						 importe = alinea.Sum(x => x.Field<decimal>("importe")),
						 importesiniva = alinea.Sum(x => x.Field<decimal>("importesiniva")),
						 divisa = alinea.Max(x => x.Field<string>("divisa")),
						 importe_divisa = alinea.Sum(x => x.Field<decimal>("importe_divisa")),
						 importesiniva_divisa = alinea.Sum(x => x.Field<decimal>("importesiniva_divisa")),
						 beneficio = alinea.Sum(x => x.Field<decimal>("beneficio"))
					 };
				 }).__CopyToDataTable();
			#endregion

			// Orders the merged rows by their combined totals.
			if (ldtResultados.Rows.Count > 0)
			{
				DataView ldvAgrupado = new DataView(ldtResultados);
				// Re-sorting is needed because merged totals can rank differently from the
				// per-year rows. For example, an article with 40 units in each of two years ranks
				// on 80, above an article with a single year of 60.
				ldvAgrupado.Sort = (!llDesglosadoporejerc && llAgrupar ? "familia ASC, " : "") + lcOrderBy + ", articulo ASC";
				ldtResultados = ldvAgrupado.ToTable();
			}

			// In the year breakdown the merged rows only fix the order of the articles. Each
			// article's original year rows are copied back in that order and the merged totals are
			// dropped; if nothing is copied, the merged table is kept.
			if (llDesglosadoporejerc)
			{
				DataTable ldtResultadoAgrupado = new DataTable();
				ldtResultadoAgrupado = ldtOriginalsort.Clone();

				foreach (DataRow linea in ldtResultados.Rows)
				{
					string lcArticulo = Convert.ToString(linea["articulo"].ToString().Trim());

					// Codes are compared after trimming, so padded and unpadded codes match.
					foreach (DataRow item in ldtOriginalsort.AsEnumerable()
					.Where(r => r.Field<string>("articulo").ToString().Trim() == lcArticulo)
					.Select(g => g).__CopyToDataTable().Rows)
					{
						ldtResultadoAgrupado.ImportRow(item);
					}


				}

				if (ldtResultadoAgrupado != null && ldtResultadoAgrupado.Rows.Count > 0)
				{
					ldtResultados = ldtResultadoAgrupado;
				}
			}

			// The second query uses the same filters and joins, grouped additionally by
			// MONTH(c.fecha); its values are added into the month columns of the rows already
			// built.
			if (llMostraMeses)
			{
				lcSqlAsoTpc += lcSqlFrom;
				if (!llUsarDivisa)
					lcSqlAsoTpc += " GROUP BY d.articulo, d.codagrup, a.nombre, a.FAMILIA, f.NOMBRE, MONTH(c.fecha) ";
				else
					lcSqlAsoTpc += " GROUP BY d.articulo, d.codagrup, a.nombre, a.FAMILIA, f.NOMBRE, MONTH(c.fecha), m.simbolo, m.abrev ";
				DataTable ldtValoraciones = new DataTable();
				if (brinoria.db.DB.SQLExecEjer(lcSqlAsoTpc, ref ldtValoraciones, this._Ejercicios)) // Valoración por mes al año en curso
				{
					bool llPerioIni = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_parti"));
					var mesIni = 1;
					String[] meses = { "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" };
					// With wl_parti on, the fiscal year starts in the month of wd_periodoini.
					if (llPerioIni)
					{
						mesIni = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini")).Month; // Mes de inicio de ejercicio
					}
					// Columns are added in fiscal order starting at mesIni. With mesIni 4, i = 0
					// gives meses[3], abril, and i = 9 gives (4 + 9 - 1) % 12 = 0, enero. The
					// default of 0 lets the additions below start from zero.
					for (int i = 0; i < 12; i++)
					{
						System.Data.DataColumn lcNewColumna = new System.Data.DataColumn(meses[(mesIni + i - 1) % 12], typeof(System.Decimal));   // Añade una columna para cada mes
						lcNewColumna.DefaultValue = 0.0m;
						ldtResultados.Columns.Add(lcNewColumna);
					}

					string lcWhereArticulos = string.Empty;
					string lcNombreMes=string.Empty;
					// Option 0 fills months with units, and options 1 and 2 both use amount, so a
					// profit ranking still shows monthly amounts.
					string lcNombreCol = _Opcion_Entero("nUnidadesImporteBe", 0) == 0 ? "unidades" : "importe";
					string lcNombreColDivisa = _Opcion_Entero("nUnidadesImporteBe", 0) == 0 ? "unidades" : "importe_divisa";
					// True for a specific currency other than the company's. Then the
					// base-currency addition is skipped and only the currency amount goes into the
					// month cells.
					bool llSoloDivisa = _DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
						&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim());

					foreach (DataRow ldrMeses in ldtValoraciones.Rows)     // Recorre todos los rows
					{
						DateTime fechaMes;
						// The year is fixed because only the month is used. The name is taken from
						// meses, so it matches the column names created above in any culture.
						fechaMes = new DateTime(2015, Convert.ToInt16(ldrMeses["mes"]), 1);
						lcNombreMes = meses[fechaMes.Month - 1];

						// The year is matched only in a multi-year breakdown, where ldtResultados
						// holds one row per year. Single quotes are doubled so that codes
						// containing an apostrophe keep the Select expression valid.
						if (_Opcion_Logico("lDesglosadoporejerc", false) && this._Ejercicios.Length > 1)
						{
							lcWhereArticulos = "EJERCICIO='" + ldrMeses["EJERCICIO"].ToString().Replace("'", "''") + "' and articulo='" + ldrMeses["articulo"].ToString().Replace("'", "''") + "' and familia = '" + ldrMeses["familia"].ToString().Replace("'", "''") + "'  and codagrup = '" + ldrMeses["codagrup"].ToString().Replace("'", "''") + "'";
						}
						else
						{
							lcWhereArticulos = "articulo='" + ldrMeses["articulo"].ToString().Replace("'", "''") + "' and familia = '" + ldrMeses["familia"].ToString().Replace("'", "''") + "'  and codagrup = '" + ldrMeses["codagrup"].ToString().Replace("'", "''") + "'";
						}
						// With a currency filter, the divisa column has to match as well.
						if (llUsarDivisa)
						{
							lcWhereArticulos += " and divisa = '" + ldrMeses["divisa"].ToString().Replace("'", "''") + "'";
						}


						if (!llSoloDivisa)
						{
						// Each monthly row adds its value to every matching result row; monthly
						// rows that match nothing are ignored.
						ldtResultados.Select(lcWhereArticulos).ToList()
						.ForEach(art =>
						{
							art[lcNombreMes] = Convert.ToDecimal(art[lcNombreMes]) + Convert.ToDecimal(ldrMeses[lcNombreCol]);       // Suma las valorizaciones en cada fila correspondiente
						});
						}

						// For a specific foreign currency, the month cell takes the currency
						// amount of the month instead.
						if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
						{
							ldtResultados.Select(lcWhereArticulos).ToList()
						.ForEach(art =>
						{
							art[lcNombreMes] = Convert.ToDecimal(art[lcNombreMes]) + Convert.ToDecimal(ldrMeses[lcNombreColDivisa]);       // Suma las valorizaciones en cada fila correspondiente
						});
						}
					}
				}
			}

			// tpc is profit over the absolute net amount. For example, beneficio 25 with
			// importesiniva -200 gives 25 * 100 / 200 = 12.5, and a zero net amount gives 0.
			if (lbOk && (ldtResultados.Rows.Count > 0))
			{
				ldtResultados.Columns.Add(new System.Data.DataColumn("tpc", typeof(System.Decimal)));

				foreach (DataRow ldr in ldtResultados.Rows)
				{
					if (Convert.ToDecimal(ldr["importesiniva"]) != 0)
					{
						ldr["tpc"] = Convert.ToDecimal(ldr["beneficio"]) * 100 / Math.Abs(Convert.ToDecimal(ldr["importesiniva"]));        // Calcula la tpc
					}
					else
					{
						ldr["tpc"] = 0;
					}
				}
				 // Muestra los meses con lo obtenido

				List<String> _totGroup;
				// _totGroup lists the columns the totalling helpers sum. importe_divisa is
				// included only for a specific foreign currency, and the month columns only when
				// months are shown.
				if (llMostraMeses)
				{
					if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
						&& _DivisaConfig._DivisaEspecifica
						&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
					{
						_totGroup = new List<string>(new string[] { "peso", "cajas", "unidades", "importe", "importe_divisa", "beneficio", "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" });
					}
					else
					{
						_totGroup = new List<string>(new string[] { "peso", "cajas", "unidades", "importe", "beneficio", "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" });
					}
				}
				else
				{
					
						if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
						{
							_totGroup = new List<string>(new string[] { "peso", "cajas", "unidades", "importe", "importe_divisa", "beneficio" });
						}
						else
						{
							_totGroup = new List<string>(new string[] { "peso", "cajas", "unidades", "importe", "beneficio" });
						}
					
				}

				
				// Family grouping uses __Agrupar keyed on familia with nombreFam. Otherwise
				// __Totalizar appends a TOTAL FINAL row, receiving a different numeric argument
				// when years are broken down.
				if (llAgrupar)
				{
					ldtFinal = ldtResultados.__Agrupar(new List<string> { "familia", "nombreFam" }, "familia", _totGroup, true, true, 1);
				}
				else
				{
					ldtFinal = ldtResultados.__Totalizar(_totGroup, llDesglosadoporejerc ? 2 : 1, "TOTAL FINAL", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma, "");
				}

				#region tratamiento agrupar artículos

				// With more than one year broken down, a total row is inserted after each
				// article's year rows.
				if (llDesglosadoporejerc && _Ejercicios.Length > 1)
				{
					tratamientoAgruparArticulos(ref ldtFinal);
				}
				#endregion

				ldtResultados.Dispose();
			}
			else if (lbOk && (ldtResultados.Rows.Count == 0))
			{
				ldtFinal = ldtResultados;
			}

			// The year is copied to ejerc, the name _ReportColumns uses for the year column.
			if (ldtFinal.Columns.Contains("EJERCICIO") && ldtFinal.Rows.Count > 0)
			{
				ldtFinal.Columns.Add("ejerc");
				for (int i = 0; i < ldtFinal.Rows.Count; i++)
				{
					ldtFinal.Rows[i]["ejerc"] = ldtFinal.Rows[i]["EJERCICIO"];
				}
			}


			return ldtFinal;
		}
		
		/// <summary>
		/// Walks the table once and sums consecutive rows of the same article into totales. A total
		/// row is inserted when the article changes, when a heading or total row (blank
		/// nombre_articulo or one containing TOTAL) is reached, and at the end. For example, rows A
		/// 2024, A 2023, B 2024 become A 2024, A 2023, TOTAL A, B 2024, TOTAL B. Rows must arrive
		/// grouped by article, as the year breakdown leaves them.
		/// </summary>
		void tratamientoAgruparArticulos(ref DataTable ldtResultados)
		{
			DataRow ldrNew = ldtResultados.NewRow();
			if (ldtResultados.Rows.Count > 0)
			{
				Dictionary<string, object> totales = new Dictionary<string, object>();
				string lcArticulos = "";
				// iRow counts the articles currently held in totales; InsertRowTotales emits that
				// many rows and sets it back to 0.
				int iRow = 0;
				lcArticulos = Convert.ToString(ldtResultados.Rows[0]["articulo"]);
				int i = 0;

				for (; i < ldtResultados.Rows.Count; i++)
				{
					ldrNew = ldtResultados.Rows[i];
					string lcArt = "";
					lcArt = ldrNew["nombre_articulo"].ToString().Trim();
					// Heading and total rows close the pending article. After the insertion, i is
					// advanced so that the loop steps past the new row and the row it pushed down.
					if (lcArt.Contains("TOTAL") || lcArt == string.Empty)
					{
						if (totales.Count > 0)
						{
							InsertRowTotales(ref ldtResultados, ref i, ref iRow, totales);
							i++;
						}
					}
				else
				{
					// On the first row this only records the article, since totales is still
					// empty.
					if (lcArticulos != Convert.ToString(ldrNew["articulo"]) || i == 0)
					{
						lcArticulos = Convert.ToString(ldrNew["articulo"]);
						if (totales.Count > 0)
						{
							InsertRowTotales(ref ldtResultados, ref i, ref iRow, totales);
							i++;
						}
					}
					lcArticulos = Convert.ToString(ldrNew["articulo"]);

					// Keys are a field prefix plus the article code, so the presence of the art_
					// key marks an article already being summed.
					if (totales.ContainsKey("art_" + Convert.ToString(ldrNew["articulo"])))
					{
						totales["unidades_" + lcArticulos] = Convert.ToDecimal(totales["unidades_" + lcArticulos]) + Convert.ToDecimal(ldrNew["unidades"]);
						totales["importe_" + lcArticulos] = Convert.ToDecimal(totales["importe_" + lcArticulos]) + Convert.ToDecimal(ldrNew["importe"]);
						totales["importesiniva_" + lcArticulos] = Convert.ToDecimal(totales["importesiniva_" + lcArticulos]) + Convert.ToDecimal(ldrNew["importesiniva"]);
						totales["importedivisa_" + lcArticulos] = Convert.ToDecimal(totales["importedivisa_" + lcArticulos]) + Convert.ToDecimal(ldrNew["importe_divisa"]);
						totales["importesinivadivisa_" + lcArticulos] = Convert.ToDecimal(totales["importesinivadivisa_" + lcArticulos]) + Convert.ToDecimal(ldrNew["importesiniva_divisa"]);
						totales["beneficio_" + lcArticulos] = Convert.ToDecimal(totales["beneficio_" + lcArticulos]) + Convert.ToDecimal(ldrNew["beneficio"]);

						if (_Opcion_Logico("lMostrarmeses", false))
						{
							totales["enero_" + lcArticulos] = Convert.ToDecimal(totales["enero_" + lcArticulos]) + Convert.ToDecimal(ldrNew["enero"]);
							totales["febrero_" + lcArticulos] = Convert.ToDecimal(totales["febrero_" + lcArticulos]) + Convert.ToDecimal(ldrNew["febrero"]);
							totales["marzo_" + lcArticulos] = Convert.ToDecimal(totales["marzo_" + lcArticulos]) + Convert.ToDecimal(ldrNew["marzo"]);
							totales["abril_" + lcArticulos] = Convert.ToDecimal(totales["abril_" + lcArticulos]) + Convert.ToDecimal(ldrNew["abril"]);
							totales["mayo_" + lcArticulos] = Convert.ToDecimal(totales["mayo_" + lcArticulos]) + Convert.ToDecimal(ldrNew["mayo"]);
							totales["junio_" + lcArticulos] = Convert.ToDecimal(totales["junio_" + lcArticulos]) + Convert.ToDecimal(ldrNew["junio"]);
							totales["julio_" + lcArticulos] = Convert.ToDecimal(totales["julio_" + lcArticulos]) + Convert.ToDecimal(ldrNew["julio"]);
							totales["agosto_" + lcArticulos] = Convert.ToDecimal(totales["agosto_" + lcArticulos]) + Convert.ToDecimal(ldrNew["agosto"]);
							totales["septiembre_" + lcArticulos] = Convert.ToDecimal(totales["septiembre_" + lcArticulos]) + Convert.ToDecimal(ldrNew["septiembre"]);
							totales["octubre_" + lcArticulos] = Convert.ToDecimal(totales["octubre_" + lcArticulos]) + Convert.ToDecimal(ldrNew["octubre"]);
							totales["noviembre_" + lcArticulos] = Convert.ToDecimal(totales["noviembre_" + lcArticulos]) + Convert.ToDecimal(ldrNew["noviembre"]);
							totales["diciembre_" + lcArticulos] = Convert.ToDecimal(totales["diciembre_" + lcArticulos]) + Convert.ToDecimal(ldrNew["diciembre"]);
						}
					}
					else
					{
						// The first row of an article adds its entries in this exact order.
						// InsertRowTotales reads them back by position, so no entry may be added,
						// removed or reordered on one side only.
						totales.Add("art_" + lcArticulos, Convert.ToString(ldrNew["articulo"]));

						totales.Add("unidades_" + lcArticulos, Convert.ToDecimal(ldrNew["unidades"]));
						totales.Add("importe_" + lcArticulos, Convert.ToDecimal(ldrNew["importe"]));
						totales.Add("importesiniva_" + lcArticulos, Convert.ToDecimal(ldrNew["importesiniva"]));
						totales.Add("importedivisa_" + lcArticulos, Convert.ToDecimal(ldrNew["importe_divisa"]));
						totales.Add("importesinivadivisa_" + lcArticulos, Convert.ToDecimal(ldrNew["importesiniva_divisa"]));
						totales.Add("beneficio_" + lcArticulos, Convert.ToDecimal(ldrNew["beneficio"]));

						if (_Opcion_Logico("lMostrarmeses", false))
						{

							totales.Add("enero_" + lcArticulos, Convert.ToDecimal(ldrNew["enero"]));
							totales.Add("febrero_" + lcArticulos, Convert.ToDecimal(ldrNew["febrero"]));
							totales.Add("marzo_" + lcArticulos, Convert.ToDecimal(ldrNew["marzo"]));
							totales.Add("abril_" + lcArticulos, Convert.ToDecimal(ldrNew["abril"]));
							totales.Add("mayo_" + lcArticulos, Convert.ToDecimal(ldrNew["mayo"]));
							totales.Add("junio_" + lcArticulos, Convert.ToDecimal(ldrNew["junio"]));
							totales.Add("julio_" + lcArticulos, Convert.ToDecimal(ldrNew["julio"]));
							totales.Add("agosto_" + lcArticulos, Convert.ToDecimal(ldrNew["agosto"]));
							totales.Add("septiembre_" + lcArticulos, Convert.ToDecimal(ldrNew["septiembre"]));
							totales.Add("octubre_" + lcArticulos, Convert.ToDecimal(ldrNew["octubre"]));
							totales.Add("noviembre_" + lcArticulos, Convert.ToDecimal(ldrNew["noviembre"]));
							totales.Add("diciembre_" + lcArticulos, Convert.ToDecimal(ldrNew["diciembre"]));
						}
						iRow++;
					}
				}
			}
			// Totals of the last article are flushed here. i equals the row count at this point,
			// so InsertAt places them at the end.
			if (totales.Count > 0)
			{
				InsertRowTotales(ref ldtResultados, ref i, ref iRow, totales);
			}
			}
		}

		/// <summary>
		/// iRow is the caller's loop index and numart its article count. Rows are inserted at that
		/// index, which moves the current row down, and iRow ends at index - 1 + numart. With one
		/// article, the caller's following i++ therefore lands on the row that was current. Values
		/// are read by position: title, unidades, importe, importesiniva, importe_divisa,
		/// importesiniva_divisa, beneficio and, with months, twelve month amounts.
		/// </summary>
		void InsertRowTotales(ref DataTable ldtResultados, ref int iRow, ref int numart, Dictionary<string, object> totales)
		{
			int lPos = iRow;
			iRow = iRow - 1;
			int numItems = 0;
			int index = 0;
			KeyValuePair<string,object> kp = totales.ElementAt(index);
			if (numart > 0)
			{
				do
				{
					DataRow drNew = ldtResultados.NewRow();

					kp = totales.ElementAt(index);
					// With family grouping the label goes to titulo1, otherwise to
					// nombre_articulo. The text is TOTAL followed by the article code stored under
					// art_, for example TOTAL A01.
					if (_Opcion_Logico("lAgrupararticulospo", false))
						drNew["titulo1"] = "TOTAL " + kp.Value?.ToString();
					else
						drNew["nombre_articulo"] = "TOTAL " + kp.Value?.ToString();
					index++;
					kp = totales.ElementAt(index);
					drNew["unidades"] = kp.Value;
					index++;
					kp = totales.ElementAt(index);
					drNew["importe"] = kp.Value;
					index++;
					kp = totales.ElementAt(index);
					drNew["importesiniva"] = kp.Value;
					index++;
					kp = totales.ElementAt(index);
					drNew["importe_divisa"] = kp.Value;
					index++;
					kp = totales.ElementAt(index);
					drNew["importesiniva_divisa"] = kp.Value;
					index++;
					kp = totales.ElementAt(index);
					drNew["beneficio"] = kp.Value;
					

					if (_Opcion_Logico("lMostrarmeses", false))
					{
						bool bllPerioIni = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_parti"));
						var mesIni = 1;
						String[] meses = { "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" };
						if (bllPerioIni)
						{
							mesIni = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini")).Month; // Mes de inicio de ejercicio
						}
						// Months are read in the calendar order in which the dictionary entries
						// were added, so each value goes to the column of its own month.
						for (int i = 0; i < 12; i++)
						{
							index++;
							kp = totales.ElementAt(index);
							drNew[meses[i]] = kp.Value;
						}
					}

					// The table must already contain a bold column. articulo stays unset on these
					// rows, so _Navigate ignores them.
					drNew["bold"] = true;
					ldtResultados.Rows.InsertAt(drNew, lPos);

					numItems++;
					lPos++;
					iRow += 1;
				}
				while (numItems < numart);

				// Clearing the count and the dictionary lets the caller start the next article
				// from empty.
				numart = 0;
				totales.Clear();
			}
		}

		/// <summary>
		/// Falls back to the current fiscal year, Ejercicio_EW, when none is selected, so that
		/// later reads of _Ejercicios.Length find at least one year. It always returns true.
		/// </summary>
		public override bool _Valid()
		{
			bool bOk = true;

			int	iUnidadesImporte = this._Opcion_Entero("nUnidadesImporteBe", 0);

			if (this._Ejercicios == null || this._Ejercicios.Length == 0)
				this._Ejercicios = new string[] { brinoria.db.DB.Ejercicio_EW };

			return bOk;
		}

		/// <summary>
		/// Acts only when the options include cmbUnidadesImporteBe. It removes the Beneficio choice
		/// for users without profit visibility and then preselects the second entry.
		/// </summary>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

			if (toControlsOpciones.ContainsKey("cmbUnidadesImporteBe"))
			{
				this._ComboValoracion = (brinoria.objetos.ewcombobox)toControlsOpciones["cmbUnidadesImporteBe"];
				if (this._bNoVerBeneficio)
				{
					this._ComboValoracion.Items.Remove("Beneficio");

				}

					this._ComboValoracion.SelectedIndex = 1;
			}
		}

        /// <summary>
        /// The month layout takes precedence over the ranking criterion. Without months, option 0
        /// and the amount or profit options use different layouts.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                if (_Opcion_Logico("lMostrarmeses", false))
                    return "list_ranking_articulos_meses.report";
                else if (this._Opcion_Entero("nUnidadesImporteBe", 0) == 0)
                    return "list_ranking_articulos1.report";
                else
                    return "list_ranking_articulos.report";
            }
        }

        /// <summary>
        /// Rebuilds _dicDefEntidades on every read, linking articulo to ARTICULO.CODIGO and, with
        /// family grouping, titulo to FAMILIAS.CODIGO. The list must match the table _DataTable
        /// built under the same options: ejerc only for a multi-year breakdown, and month names in
        /// the same fiscal order in which the columns were added.
        /// </summary>
        public override List<string> _ReportColumns
		{
			get
			{
				List<string> loColumns = new List<string>();
				this._dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();

				this._dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

				if (_Opcion_Logico("lDesglosadoporejerc", false) && this._Ejercicios.Length > 1)
				{
					loColumns.Add("ejerc");
				}

				if (_Opcion_Logico("lAgrupararticulospo", false))
				{
					this._dicDefEntidades.Add("titulo", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					loColumns.Add("titulo");
					loColumns.Add("titulo1");
				}

				loColumns.Add("articulo");
				loColumns.Add("nombre_articulo");
				loColumns.Add("codagrup");
				loColumns.Add("uniagrup");
				int	iUnidadesImporte = this._Opcion_Entero("nUnidadesImporteBe", 0);
				// Option 0 shows the quantity columns. Options 1 and 2 show the amount and, when
				// the user may see profit, beneficio and tpc.
				switch (iUnidadesImporte)
				{
					case 0:
						loColumns.Add("cajas");
						loColumns.Add("peso");
						loColumns.Add("unidades");
						break;
					case 1:
					case 2:
						loColumns.Add("importe");

						// Uses the same specific-foreign-currency test that put importe_divisa
						// into _totGroup.
						if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
						{
							loColumns.Add("importe_divisa");
						}

						if (!this._bNoVerBeneficio)
						{
							loColumns.Add("beneficio");
							loColumns.Add("tpc");
						}
						break;
				}

				if (_Opcion_Logico("lMostrarmeses", false))
				{

					bool bllPerioIni = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_parti"));
					var mesIni = 1;
					String[] meses = { "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" };
					if (bllPerioIni)
					{
						mesIni = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini")).Month; // Mes de inicio de ejercicio
					}
					for (int i = 0; i < 12; i++)
					{
						loColumns.Add(meses[(mesIni + i - 1) % 12]);
					}
				}

				return loColumns;
			}
		}

		/// <summary>
		/// Any dictionary passed in is replaced. For option 0, importe and beneficio carry the
		/// company currency symbol when all currencies are listed or a specific foreign one is
		/// chosen. Month captions are abbreviated with the chosen currency's symbol for a specific
		/// foreign currency, written in full under any other currency filter, and abbreviated with
		/// the company symbol when all currencies are listed. Other options get plain names.
		/// </summary>
		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{

			int	iUnidadesImporte = this._Opcion_Entero("nUnidadesImporteBe", 0);
			if (iUnidadesImporte == 0)
			{
				tldTranslate = new Dictionary<string, string>
				{
					{ "ejerc", "Ejercicio" },
					{ "titulo", "Familia" },
					{ "titulo1", "Nombre Familia" },
					{ "importe", _DivisaConfig._DivisaTodas ||
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
						? "Importe (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Importe" },
					{ "importe_divisa", "Importe (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" },
					{ "beneficio", _DivisaConfig._DivisaTodas ||
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim()))
						? "Beneficio (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" : "Beneficio" },
					{ "tpc", "%" },
					{ "enero",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Ene (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Enero" : "Ene (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "febrero",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Feb (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Febrero" : "Feb (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "marzo",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Mar (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Marzo" : "Mar (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "abril",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Abr (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Abril" : "Abr (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "mayo",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "May (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Mayo" : "May (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "junio",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Jun (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Junio" : "Jun (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "julio",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Jul (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Julio" : "Jul (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "agosto",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Ago (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Agosto" : "Ago (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "septiembre",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Sep (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Septiembre" : "Sep (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "octubre",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Oct (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Octubre" : "Oct (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "noviembre",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Nov (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Noviembre" : "Nov (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" },
					{ "diciembre",
							(_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas
							&& _DivisaConfig._DivisaEspecifica
							&& (_DivisaConfig._DivisaCodigo != Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())) ? "Dic (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" : (!_DivisaConfig._DivisaTodas) ? "Diciembre" : "Dic (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(lc_monedaempresa) + ")" }
				};
			}
			else
			{
				tldTranslate = new Dictionary<string, string>
				{
					{ "ejerc", "Ejercicio" },
					{ "titulo", "Familia" },
					{ "titulo1", "Nombre Familia" },
					{ "enero", "Enero" },
					{ "febrero", "Febrero" },
					{ "marzo", "Marzo" },
					{ "abril", "Abril" },
					{ "mayo", "Mayo" },
					{ "junio", "Junio" },
					{ "julio", "Julio" },
					{ "agosto", "Agosto" },
					{ "septiembre", "Septiembre" },
					{ "octubre", "Octubre" },
					{ "noviembre", "Noviembre" },
					{ "diciembre", "Diciembre" }
				};
			}

			base._SetColumnCaptions(tldTranslate);
		}

		public override void _SetColumnMasks()
		{
			base._SetColumnMasks();
			// Month cells hold units for option 0 and amounts otherwise, so the mask follows the
			// same option.
			string lcMask = this._Opcion_Entero("nUnidadesImporteBe", 0) == 0 ? _Mascara_Unidades : _Mascara_Importe;

			// Nothing is set when months are off or _Resultados has no columns.
			if (_Opcion_Logico("lMostrarmeses",false) && _Resultados.Columns.Count > 0)
			{
				_Resultados.Columns["enero"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["febrero"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["marzo"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["abril"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["mayo"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["junio"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["julio"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["agosto"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["septiembre"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["octubre"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["noviembre"].ExtendedProperties.Add("Mascara", lcMask);
				_Resultados.Columns["diciembre"].ExtendedProperties.Add("Mascara", lcMask);

			}
		}
		/// <summary>
		/// The dictionary passed in is ignored; only the article name and family name columns are
		/// widened to 200.
		/// </summary>
		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			Dictionary<string, int> tldTranslate1 = new Dictionary<string, int>

			{
				{ "nombre_articulo", 200 },
				{ "titulo1", 200 }
			};
			
			base._SetColumnWidth(tldTranslate1);
		}

		/// <summary>
		/// The getter builds a fresh dictionary with the single Articulo button on every read, and
		/// the setter hands the value to the base class.
		/// </summary>
		public override System.Collections.Generic.Dictionary<string, string> _NavigateButtons
		{
			get
			{
				Dictionary<string, string> ldicNavigate = new Dictionary<string, string>{
            {"Articulo","Ver artículo"},};
				return ldicNavigate;
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		/// <summary>
		/// Opens the article screen for the row's code. Null rows, other keys and blank codes, such
		/// as those of the inserted per-article total rows, are ignored.
		/// </summary>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			if (trRow == null)
				return;

			if (tcKeyNavigate == "Articulo")
			{
				string lcArticulo = Convert.ToString(trRow["articulo"]);
				if (!string.IsNullOrWhiteSpace(lcArticulo))
				{
					_Navegar(Clases.Listados.Pantalla.Articulo, new List<string> { lcArticulo }, null);
				}
			}
		}
	}

	
}
