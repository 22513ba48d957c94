/*
 * Turns filtered article and stock data into the per-article stock table used by the stock
 * valuation report. consultarStock sets up a Stock object from the report filters, reads its
 * existences, removes rows outside the size and colour filters, and passes the table to the
 * production and transformation steps. prepararArticulos takes a stock table, loads the filtered
 * articles and warehouses, can expand articles per warehouse, and rebuilds the stock table as a
 * left join from articles to stock, so articles with no stock still get a row. The behaviour of
 * both depends on instance flags such as _lDesglosarporAlmacen and _lIncluirStocksaCero.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using brinoria.db;
using brinoria.listados.Clases;
using velnetor;
using brinoria.@global;
using brinoria.articulo;
using brinoria.empresa;
using Microsoft.VisualBasic;
using VB = Microsoft.VisualBasic;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{
	public partial class ValoracionStock : brinoria.listados.Clases.Listados
	{
		/// <summary>
		/// Replaces tdtArticulos with one row per article and warehouse pair that has at least one
		/// stock row, ordered by warehouse and then article, with NOMBRE_ALM taken from the
		/// warehouse table.
		/// </summary>
		private void incluirAlmacenes(ref DataTable tdtArticulos, DataTable tdtStocks, DataTable tdtAlmacenes)
		{

			// Returns without changing tdtArticulos when its row collection is null.
			if (tdtArticulos.Rows == null)
			{
				return;
			}

			var NouArticulo = tdtArticulos.NewRow();
			// Left-joins stock rows to articles and keeps only the stock rows that matched an
			// article. It then groups by article and the stock row's warehouse. Max over each
			// field collapses duplicates: an article with stock in two sizes in warehouse 01 gives
			// a single 01 row.
			DataTable ldtArticulosAlmacen = (from stocks in tdtStocks.AsEnumerable()
											 join articulos in tdtArticulos.AsEnumerable() on new { A = stocks.Field<string>("ARTICULO") } equals new { A = articulos.Field<string>("ARTICULO") }
											 into sarticulos
											 from narticulos in sarticulos.DefaultIfEmpty(NouArticulo)
											 select new { stocks, sarticulos, narticulos }).Where(a => a.sarticulos.Any())
					.GroupBy(a => new { articulo = a.narticulos.Field<string>("ARTICULO"), almacen = a.stocks.Field<string>("ALMACEN") }, a => a.narticulos)
					.Select(galmart => new
					{
						galmart.Key.articulo,
						nombre = galmart.Max(max => max.Field<string>("NOMBRE")),
						cost_ult = galmart.Max(max => max.Field<decimal>("COST_ULT")),
						galmart.Key.almacen,
						nombre_alm = galmart.Max(max => max.Field<string>("NOMBRE_ALM")),
						familia = galmart.Max(max => max.Field<string>("FAMILIA")),
						nombre_fam = galmart.Max(max => max.Field<string>("NOMBRE_FAM")),
						peso = galmart.Max(max => max.Field<string>("PESO")),
						unicaja = galmart.Max(max => max.Field<decimal>("UNICAJA")),
					}).__CopyToDataTable();

			// The second join must read the grouped rows, because only they carry a filled
			// ALMACEN.
			tdtArticulos = ldtArticulosAlmacen;

			// Keeps only warehouses that appear in tdtAlmacenes and that have grouped rows, so
			// warehouses excluded by the warehouse filter drop their articles. Any article is
			// allowed through.
			DataTable ldtArticuloAlmacenArticulo = (from tdtAlmacen in tdtAlmacenes.AsEnumerable()
													join tdtArticulo in tdtArticulos.AsEnumerable() on new { A = tdtAlmacen.Field<string>("CODIGO") } equals new { A = tdtArticulo.Field<string>("ALMACEN") }
													into sarticulos
													from narticulos in sarticulos.DefaultIfEmpty(NouArticulo)
													select new { tdtAlmacen, sarticulos, narticulos }).Where(a => a.sarticulos.Any())
													.OrderBy(a => a.narticulos.Field<string>("ALMACEN"))
													.ThenBy(a => a.narticulos.Field<string>("ARTICULO"))
													.Select(a => new
													{
														ARTICULO = a.narticulos.Field<string>("ARTICULO"),
														NOMBRE = a.narticulos.Field<string>("NOMBRE"),
														NOMBRE_ALM = a.tdtAlmacen.Field<string>("NOMBRE"),
														ALMACEN = a.narticulos.Field<string>("ALMACEN"),
														COST_ULT = a.narticulos.Field<decimal>("COST_ULT"),
														FAMILIA = a.narticulos.Field<string>("FAMILIA"),
														NOMBRE_FAM = a.narticulos.Field<string>("NOMBRE_FAM"),
														PESO = a.narticulos.Field<string>("PESO"),
														UNICAJA = a.narticulos.Field<decimal>("UNICAJA")
													}).__CopyToDataTable();

			tdtArticulos = ldtArticuloAlmacenArticulo;
		}

		/// <summary>
		/// Appends a condition to tcFiltro, adding " AND " only when tcFiltro already has text. A
		/// blank or whitespace-only condition leaves tcFiltro unchanged, so the empty filters
		/// below, which are just " ", are skipped.
		/// </summary>
		private void prepararFiltro(ref string tcFiltro, string tcFiltro_Incluir)
		{
			if (!string.IsNullOrWhiteSpace(tcFiltro_Incluir))
			{
				if (!string.IsNullOrWhiteSpace(tcFiltro))
				{
					tcFiltro = tcFiltro + " AND ";
				}
				tcFiltro = tcFiltro + tcFiltro_Incluir;
			}
		}

		/// <summary>
		/// With tlValidar, this only stores the expected row count in _nRegistros. Otherwise it
		/// replaces tdtStocks with a table built from the filtered articles, filled with stock
		/// figures where they exist.
		/// </summary>
		private void prepararArticulos(ref DataTable tdtStocks, DateTime? tdFecha, bool tlValidar = false)
		{
			var ldtArticulos = new DataTable();
			var ldtAlmacenes = new DataTable();
			var lcSqlArticulos = string.Empty;
			var lcSqlArticulosFamilias = string.Empty;
			var lcSqlAlmacenes = string.Empty;
			var lcFiltroMarca = string.Empty;
			var lcFiltroSubfamilia = string.Empty;

			// Builds the article WHERE body from the code, family, brand and subfamily filters,
			// joined with AND.
			lcSqlArticulos = _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Articulo, "a", "codigo", Clases.Listados._Operador_Condicional.None) + " ";
			lcSqlArticulosFamilias = _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Familia, "a", "familia", Clases.Listados._Operador_Condicional.None) + " ";
			prepararFiltro(ref lcSqlArticulos, lcSqlArticulosFamilias);

			lcFiltroMarca = _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Marca, "a", "marca", Clases.Listados._Operador_Condicional.None) + " ";
			prepararFiltro(ref lcSqlArticulos, lcFiltroMarca);
			lcFiltroSubfamilia = _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Clases.Listados._Operador_Condicional.None) + " ";
			prepararFiltro(ref lcSqlArticulos, lcFiltroSubfamilia);


			// Articles marked as discontinued stay in the list only if they were discontinued
			// after tdFecha, so the report date still sees them as active.
			if (!_lIncluirArticulosdeBaja)
			{
				if (!string.IsNullOrWhiteSpace(lcSqlArticulos))
				{
					lcSqlArticulos += " AND ";
				}
				lcSqlArticulos = lcSqlArticulos + " (a.baja = " + DB.SQLString(false);
				lcSqlArticulos = lcSqlArticulos + " OR (a.baja = " + DB.SQLString(true) + " AND a.fechabaja > " + DB.SQLString(tdFecha) + " )) ";
			}

			if (!string.IsNullOrWhiteSpace(lcSqlArticulos))
			{
				lcSqlArticulos += " AND ";
			}
			// This condition is always appended, so the WHERE clause is never empty.
			lcSqlArticulos = lcSqlArticulos + "a.stock = " + DB.SQLString(false) + " ";

			if (!string.IsNullOrWhiteSpace(lcSqlArticulos))
			{
				lcSqlArticulos = "WHERE " + lcSqlArticulos;
			}

			// The inner join with FAMILIAS leaves out articles whose family code has no row in
			// that table.
			DB.SQLExec("SELECT a.codigo AS articulo,a.nombre,a.familia,a.cost_ult1 AS cost_ult,f.nombre AS nombre_fam,a.peso,a.unicaja FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " a INNER JOIN " + DB.SQLDatabase("GESTION", "FAMILIAS") + " f ON a.familia = f.codigo " + lcSqlArticulos + " ", ref ldtArticulos);
			lcSqlAlmacenes = _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Almacen, "", "codigo", Clases.Listados._Operador_Condicional.None);
			if (!string.IsNullOrWhiteSpace(lcSqlAlmacenes))
			{
				lcSqlAlmacenes = "WHERE " + lcSqlAlmacenes;
			}
			DB.SQLExec("SELECT codigo,nombre FROM " + DB.SQLDatabase("GESTION", "ALMACEN") + " " + lcSqlAlmacenes + " ", ref ldtAlmacenes);

			if (tlValidar)
			{
				// Stores articles × warehouses, for example 50 × 3 = 150. It returns before
				// tdtStocks is touched.
				_nRegistros = ldtArticulos.Rows.Count * ldtAlmacenes.Rows.Count;
				return;
			}
			short nLen = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen));
			// The default warehouse value is a run of spaces as long as the configured warehouse
			// field length. Rows that are not expanded per warehouse keep this value.
			ldtArticulos.Columns.Add("almacen", typeof(string)).DefaultValue = new string(' ', nLen);
			ldtArticulos.Columns.Add("nombre_alm", typeof(string)).DefaultValue = "";
			if (_lDesglosarporAlmacen)
			{
				if (_lIncluirStocksaCero)
				{
					// Warehouses are added in one of two ways. With zero stock included,
					// incluirAlmacenesCero pairs articles with warehouses without reading stock.
					// Otherwise, only the pairs that have stock rows are kept.
					incluirAlmacenesCero(ref ldtArticulos, ldtAlmacenes);
				}
				else
				{
					incluirAlmacenes(ref ldtArticulos, tdtStocks, ldtAlmacenes);
				}
			}

			// Adds the descriptive columns to the stock table before it is cloned, so the clone
			// and the placeholder row NouStock both have them.
			tdtStocks.Columns.Add("nombre", typeof(string)).DefaultValue = "";
			tdtStocks.Columns.Add("nombre_alm", typeof(string)).DefaultValue = "";
			tdtStocks.Columns.Add("familia", typeof(string)).DefaultValue = "";
			tdtStocks.Columns.Add("nombre_fam", typeof(string)).DefaultValue = "";
			tdtStocks.Columns.Add("tipo_art", typeof(string)).DefaultValue = "";

			var ldtStockClone = tdtStocks.Clone();

			// When there is no stock at all, one zero-valued row is added per article so that the
			// join below still yields every article.
			if (tdtStocks.Rows.Count == 0)
			{
				DataRow ldrLineaStock = tdtStocks.NewRow();
				foreach (DataRow ldrLinea in ldtArticulos.Rows)
				{
					ldrLineaStock = tdtStocks.NewRow();
					ldrLineaStock["almacen"] = ldrLinea.Field<string>("ALMACEN");
					ldrLineaStock["articulo"] = ldrLinea.Field<string>("ARTICULO");
					ldrLineaStock["talla"] = "";
					ldrLineaStock["color"] = "";
					ldrLineaStock["total"] = 0;
					ldrLineaStock["pmstock"] = 0;
					ldrLineaStock["pmcompra"] = 0;
					ldrLineaStock["nombre"] = ldrLinea.Field<string>("NOMBRE");
					ldrLineaStock["nombre_alm"] = ldrLinea.Field<string>("NOMBRE_ALM");
					ldrLineaStock["familia"] = ldrLinea.Field<string>("FAMILIA");
					ldrLineaStock["nombre_fam"] = ldrLinea.Field<string>("NOMBRE_FAM");
					ldrLineaStock["cost_ult"] = ldrLinea.Field<decimal>("COST_ULT");
					tdtStocks.Rows.Add(ldrLineaStock);
				}


			}
			if (tdtStocks.Rows.Count > 0)
			{
				var NouStock = tdtStocks.NewRow();

				// Left join from articles to stock on article and warehouse. An article with no
				// matching stock row is joined to NouStock, a new row holding only the column
				// defaults. Stock rows that match no article are dropped.
				var ldtConsulta = from articulos in ldtArticulos.AsEnumerable()
								  join stocks in tdtStocks.AsEnumerable() on new { A = articulos.Field<string>("ARTICULO"), A2 = articulos.Field<string>("ALMACEN") } equals new { A = stocks.Field<string>("ARTICULO"), A2 = stocks.Field<string>("ALMACEN") }
								  into sarticulos
								  from nstocks in sarticulos.DefaultIfEmpty(NouStock)
								  select new
								  {
									  almacen = articulos.Field<string>("ALMACEN"),
									  articulo = articulos.Field<string>("ARTICULO"),
									  talla = nstocks.Field<string>("TALLA"),
									  color = nstocks.Field<string>("COLOR"),
									  total = nstocks.Field<decimal>("TOTAL"),
									  pmsto = nstocks.Field<decimal>("PMSTOCK"),
									  pmcom = nstocks.Field<decimal>("PMCOMPRA"),
									  nombre = articulos.Field<string>("NOMBRE"),
									  nombre_alm = articulos.Field<string>("NOMBRE_ALM"),
									  familia = articulos.Field<string>("FAMILIA"),
									  nombre_fam = articulos.Field<string>("NOMBRE_FAM"),
									  cost_ult = nstocks.Field<decimal>("COST_ULT"),
									  unicaja = articulos.Field<decimal>("UNICAJA"),
									  peso = articulos.Field<string>("PESO"),
								  };

				string lcCodigo = string.Empty, lcAlmacen = string.Empty;
				foreach (var item in ldtConsulta)
				{
					DataRow ldrLinea = ldtStockClone.NewRow();
					ldrLinea["almacen"] = item.almacen;
					ldrLinea["articulo"] = item.articulo;
					ldrLinea["nombre"] = item.nombre;
					ldrLinea["talla"] = item.talla;
					ldrLinea["color"] = item.color;
					ldrLinea["total"] = item.total;
					// The cost comes from the stock row, not from the article's COST_ULT column.
					ldrLinea["cost_ult"] = item.cost_ult;

					if (_lColor && !string.IsNullOrWhiteSpace(item.talla) && !string.IsNullOrWhiteSpace(item.color))
					{
						if (item.articulo != lcCodigo || item.almacen != lcAlmacen)
						{
							Articulo loArticulo = new Articulo(item.articulo);
							lcCodigo = item.articulo;
							lcAlmacen = item.almacen;
						}
					}

				

					// Convert.ToInt32 rounds the decimal, so a unicaja of 0.4 becomes 0 and the
					// row is not marked CAJAS. If the weight field is also non-blank, PESO
					// overwrites CAJAS.
					if (Convert.ToInt32(item.unicaja) != 0)
					{
						ldrLinea["tipo_art"] = "CAJAS";
					}
					if (!string.IsNullOrWhiteSpace(Convert.ToString(item.peso)))
					{
						ldrLinea["tipo_art"] = "PESO";
					}

					ldrLinea["pmstock"] = item.pmsto;
					ldrLinea["pmcompra"] = item.pmcom;
					ldrLinea["familia"] = item.familia;
					ldrLinea["nombre_fam"] = Convert.ToString(item.nombre_fam);
					ldrLinea["nombre_alm"] = Convert.ToString(item.nombre_alm);

					ldtStockClone.Rows.Add(ldrLinea);
				}
			}

			// The rebuilt table replaces the caller's table, whose rows are discarded.
			tdtStocks = ldtStockClone.Copy();
			ldtArticulos = null;
			ldtAlmacenes = null;
			ldtStockClone = null;
		}

		/// <summary>
		/// The filters are applied before _GetStock runs. The method then removes size and colour
		/// rows and returns the resulting table.
		/// </summary>
		private DataTable consultarStock(Stock toStock, Stock.TipoCalculo toTipoCalculo, Stock.TipoValoracion toTipoValoracion = Stock.TipoValoracion.IncluyendoDepositos)
		{
			var ldtStock = new DataTable();

			// Passes each report filter to the Stock object through asignarFiltroStocks.
			asignarFiltroStocks(toStock, "Familia");
			asignarFiltroStocks(toStock, "Subfamilia");
			asignarFiltroStocks(toStock, "Marca");
			asignarFiltroStocks(toStock, "Articulo");
			asignarFiltroStocks(toStock, "Almacen");

			toStock._TipoCalculo = toTipoCalculo;
			toStock._TipoValoracion = toTipoValoracion;

			toStock._IncluirNegativos = _lIncluirStocksNegativos;

			toStock._GetStock();
			ldtStock = toStock._Existencias(_lDesglosarporAlmacen, true, true, true);
			// Without the warehouse breakdown, an empty ALMACEN column is added so that later
			// joins on ALMACEN can run.
			if (!_lDesglosarporAlmacen)
			{
				ldtStock.Columns.Add("ALMACEN", typeof(string)).DefaultValue = "";
			}
			// The size and colour bounds are cleared here, so the range filters below apply only
			// if the bounds are set again before they are checked.
			_cTalla_Min = string.Empty; _cTalla_Max = string.Empty; _cColor_Min = string.Empty; _cColor_Max = string.Empty;
			if (ldtStock.Rows.Count > 0)
			{
				// If asignarFiltroStocks returns false and both bounds are set, rows outside the
				// range are removed. If it returns true, every row with a non-empty TALLA is
				// removed.
				if (!asignarFiltroStocks(toStock, "Talla"))
				{
					if (!string.IsNullOrWhiteSpace(_cTalla_Min) && !string.IsNullOrWhiteSpace(_cTalla_Max))
					{
						string lcTalla_Min = DB.SQLString(_cTalla_Min);
						string lcTalla_Max = DB.SQLString(_cTalla_Max);

						// DataTable.Select returns an array, so rows can be removed from the table
						// while looping over it.
						foreach (DataRow r in ldtStock.Select("TALLA<" + lcTalla_Min + " Or TALLA>" + lcTalla_Max + ""))
						{
							ldtStock.Rows.Remove(r);
						}
					}
				}
                else
                {
					foreach(DataRow r in ldtStock.Select("TALLA <> '' "))
                    {
						ldtStock.Rows.Remove(r);
					}
                }

				// Colour follows the same rules as size: either a range removal or removal of
				// every row with a non-empty COLOR.
				if (!asignarFiltroStocks(toStock, "Color"))
				{
					if (!string.IsNullOrWhiteSpace(_cColor_Min) && !string.IsNullOrWhiteSpace(_cColor_Max))
					{
						string lcColor_Min = DB.SQLString(_cColor_Min);
						string lcColor_Max = DB.SQLString(_cColor_Max);

						foreach (DataRow r in ldtStock.Select("COLOR<" + lcColor_Min + " Or COLOR>" + lcColor_Max + ""))
						{
							ldtStock.Rows.Remove(r);
						}
					}
				}
                else
                {
					foreach (DataRow r in ldtStock.Select("COLOR <> '' "))
					{
						ldtStock.Rows.Remove(r);
					}
				}
			}

			consultarStockFabricacion(toStock, ldtStock);

			return ldtStock;
		}

		/// <summary>
		/// Production and transformation rows are added only when the table already has rows and
		/// the matching flag is set. Both methods receive the same table.
		/// </summary>
		private void consultarStockFabricacion(Stock toStock, DataTable ldtStock)
		{
			if (ldtStock.Rows.Count > 0)
			{
				if (_lComponentesProduccionPendientes)
				{
					consultarStockProduccion(toStock, ldtStock);
				}
				if (_lArticulosTransformacionPendientes)
				{
					consultarStockTransformacion(toStock, ldtStock);
				}
			}
		}
	}
}
