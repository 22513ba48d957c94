/*
 * Adjusts per-row stock average prices with amounts from the C_DEPCOM and D_DEPCOM tables, but
 * only when _lIncluirdepositosCalculo is set. The caller supplies a stock table. The method can
 * query grouped quantities and amounts up to _ldFecha, left-join them onto the stock rows by
 * article, size and colour (plus warehouse when _lDesglosarporAlmacen is set), and rebuild PMSTO
 * and PMCOM. Every path returns the same anonymous column set, so the caller gets one shape either
 * way.
 */
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
  public partial class ValoracionStock : Clases.Listados
  {
		/// <summary>
		/// Expects ldtQueryAdicionales to hold the columns read below. Decimal columns are read
		/// with Field&lt;decimal&gt;, which throws on DBNull, so they must hold values. Because the
		/// query groups by the join key, each stock row meets at most one grouped row.
		/// </summary>
		private DataTable prepararDatosDepoCom(DataTable ldtQueryAdicionales)
		{
			if (_lIncluirdepositosCalculo)
			{
				string lsCCondicionales = string.Empty;
				// The family, subfamily and brand filters target the ARTICULO alias a, while the
				// article, size and colour filters target the D_DEPCOM alias d. Each is built with
				// the And operator and appended after the fixed WHERE conditions.
				lsCCondicionales += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And);
				lsCCondicionales += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And);
				lsCCondicionales += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And);
				lsCCondicionales += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
				lsCCondicionales += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "d", "talla", _Operador_Condicional.And, false);
				lsCCondicionales += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "d", "color", _Operador_Condicional.And, false);
				DataTable ldtQueryDepCom = new DataTable();
				// With the breakdown flag, the warehouse is part of both the query grouping and
				// the join key. Without it, one total per article, size and colour applies to
				// every warehouse row of that combination.
				if (_lDesglosarporAlmacen)
				{
					// Counts only articles whose STOCK equals the SQL form of false and whose
					// MODELO is empty, from headers dated on or before _ldFecha. The inner IMPORTE
					// weights amounts by pending units (UNIDADES - SERVIDAS) and divides by total
					// units. For example, one line with UNIDADES 10, SERVIDAS 4 and IMPORTE 5
					// gives 5 * 6 / 10 = 3. Zero total units give 0 instead of a division. The
					// outer query re-sums by the same keys, so each key appears once.
					DB.SQLExec("Select DATOS.ALMACEN, DATOS.ARTICULO, DATOS.TALLA, DATOS.COLOR, SUM(DATOS.SERVIDAS) AS SERVIDAS, SUM(DATOS.IMPORTE) AS IMPORTE " +
						" FROM " +
						"(" +
						"  (Select C.ALMACEN AS ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, " +
						" SUM(D.SERVIDAS) AS SERVIDAS, " +
						" IIF(Sum(D.UNIDADES) = 0, 0.00, Sum(D.IMPORTE * (D.UNIDADES - D.SERVIDAS)) / Sum(D.UNIDADES)) As IMPORTE " +
						" From " + DB.SQLDatabase("GESTION", "C_DEPCOM") + " C " +
						" Inner Join " + DB.SQLDatabase("GESTION", "D_DEPCOM") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " +
						" Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
						" Where " + brinoria.@global.EW_GLOBAL._Consolida("c.empresa") + " And A.STOCK = " + DB.SQLString(false) + " And A.MODELO = '' " +
						" And c.fecha <= " + DB.SQLString(_ldFecha) + lsCCondicionales +
						" Group BY C.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR" +
						" ) " +
						") AS DATOS Group BY DATOS.ALMACEN, DATOS.ARTICULO, DATOS.TALLA, DATOS.COLOR ", ref ldtQueryDepCom, 0, false);

					// GroupJoin plus DefaultIfEmpty acts as a left join: every stock row survives,
					// with c null when no grouped row matches. With a match and a non-zero TOTAL,
					// PMSTO becomes (IMPORTE + PMSTO * SERVIDAS) / TOTAL, e.g. (3 + 2 * 4) / 10 =
					// 1.1, and PMCOM is recomputed the same way. Otherwise, including when TOTAL
					// is zero, both keep their original values, which avoids a division by zero.
					// PMSTOU and PMCOMU are copied unchanged.
					return ldtQueryAdicionales.AsEnumerable()
						.GroupJoin(
							ldtQueryDepCom.AsEnumerable(),
							disp => new { Almacen = disp.Field<string>("ALMACEN"), Articulo = disp.Field<string>("ARTICULO"), Talla = disp.Field<string>("TALLA"), Color = disp.Field<string>("COLOR") },
							depcompra => new { Almacen = depcompra.Field<string>("ALMACEN"), Articulo = depcompra.Field<string>("ARTICULO"), Talla = depcompra.Field<string>("TALLA"), Color = depcompra.Field<string>("COLOR") },
							(disp, leftJoin) => new { disp, leftJoin })
						.SelectMany(
							a => a.leftJoin.DefaultIfEmpty(),
							(a, c) => new
							{
								almacen = a.disp.Field<string>("ALMACEN"),
								articulo = a.disp.Field<string>("ARTICULO"),
								nombre = a.disp.Field<string>("NOMBRE"),
								talla = a.disp.Field<string>("TALLA"),
								color = a.disp.Field<string>("COLOR"),
								unidades = a.disp.Field<decimal>("TOTAL"),
								cajas = a.disp.Field<decimal>("CAJAS"),
								costo_ult = a.disp.Field<decimal>("COST_ULT"),
								tarifa = a.disp.Field<decimal>("TARIFA"),
								singastos = a.disp.Field<decimal>("SINGASTOS"),
								pmsto = c != null && a.disp.Field<decimal>("TOTAL") != 0M ? (c.Field<decimal>("IMPORTE") + a.disp.Field<decimal>("PMSTO") * c.Field<decimal>("SERVIDAS")) / a.disp.Field<decimal>("TOTAL") : a.disp.Field<decimal>("PMSTO"),
								pmcom = c != null && a.disp.Field<decimal>("TOTAL") != 0M ? (c.Field<decimal>("IMPORTE") + a.disp.Field<decimal>("PMCOM") * c.Field<decimal>("SERVIDAS")) / a.disp.Field<decimal>("TOTAL") : a.disp.Field<decimal>("PMCOM"),
								pmstou = a.disp.Field<decimal>("PMSTOU"),
								pmcomu = a.disp.Field<decimal>("PMCOMU"),
								nombrealm = a.disp.Field<string>("NOMBRE_ALM"),
								familia = a.disp.Field<string>("FAMILIA"),
								nombrefamilia = a.disp.Field<string>("NOMBRE_FAM"),
								tipoart = a.disp.Field<string>("TIPO_ART"),
								peso = a.disp.Field<decimal>("PESO"),
							}).__CopyToDataTable();
				}
				else
				{
					// Same query as the breakdown branch but without C.ALMACEN, so amounts from
					// all warehouses are summed per article, size and colour.
					DB.SQLExec("Select DATOS.ARTICULO, DATOS.TALLA, DATOS.COLOR, SUM(DATOS.SERVIDAS) AS SERVIDAS, SUM(DATOS.IMPORTE) AS IMPORTE " +
						" FROM " +
						"(" +
						"  (Select D.ARTICULO, D.TALLA, D.COLOR, " +
						" SUM(D.SERVIDAS) AS SERVIDAS, " +
						" IIF(Sum(D.UNIDADES) = 0, 0.00, Sum(D.IMPORTE * (D.UNIDADES - D.SERVIDAS)) / Sum(D.UNIDADES)) As IMPORTE " +
						" From " + DB.SQLDatabase("GESTION", "C_DEPCOM") + " C " +
						" Inner Join " + DB.SQLDatabase("GESTION", "D_DEPCOM") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " +
						" Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
						" Where " + brinoria.@global.EW_GLOBAL._Consolida("c.empresa") + " And A.STOCK = " + DB.SQLString(false) + " And A.MODELO = '' " +
						" And c.fecha <= " + DB.SQLString(_ldFecha) + lsCCondicionales +
						" Group BY D.ARTICULO, D.TALLA, D.COLOR" +
						" ) " +
						") AS DATOS Group BY DATOS.ARTICULO, DATOS.TALLA, DATOS.COLOR ", ref ldtQueryDepCom, 0, false);

					// The key omits ALMACEN, so each output row keeps its own warehouse from the
					// stock row while the adjustment comes from the combined total.
					return ldtQueryAdicionales.AsEnumerable()
						.GroupJoin(
							ldtQueryDepCom.AsEnumerable(),
							disp => new { Articulo = disp.Field<string>("ARTICULO"), Talla = disp.Field<string>("TALLA"), Color = disp.Field<string>("COLOR")},
							depcompra => new { Articulo = depcompra.Field<string>("ARTICULO"), Talla = depcompra.Field<string>("TALLA"), Color = depcompra.Field<string>("COLOR") },
							(disp, leftJoin) => new { disp, leftJoin })
						.SelectMany(
							a => a.leftJoin.DefaultIfEmpty(),
							(a, c) => new
							{
								almacen = a.disp.Field<string>("ALMACEN"),
								articulo = a.disp.Field<string>("ARTICULO"),
								nombre = a.disp.Field<string>("NOMBRE"),
								talla = a.disp.Field<string>("TALLA"),
								color = a.disp.Field<string>("COLOR"),
								unidades = a.disp.Field<decimal>("TOTAL"),
								cajas = a.disp.Field<decimal>("CAJAS"),
								costo_ult = a.disp.Field<decimal>("COST_ULT"),
								tarifa = a.disp.Field<decimal>("TARIFA"),
								singastos = a.disp.Field<decimal>("SINGASTOS"),
								pmsto = c != null && a.disp.Field<decimal>("TOTAL") != 0M ? (c.Field<decimal>("IMPORTE") + a.disp.Field<decimal>("PMSTO") * c.Field<decimal>("SERVIDAS")) / a.disp.Field<decimal>("TOTAL") : a.disp.Field<decimal>("PMSTO"),
								pmcom = c != null && a.disp.Field<decimal>("TOTAL") != 0M ? (c.Field<decimal>("IMPORTE") + a.disp.Field<decimal>("PMCOM") * c.Field<decimal>("SERVIDAS")) / a.disp.Field<decimal>("TOTAL") : a.disp.Field<decimal>("PMCOM"),
								pmstou = a.disp.Field<decimal>("PMSTOU"),
								pmcomu = a.disp.Field<decimal>("PMCOMU"),
								nombrealm = a.disp.Field<string>("NOMBRE_ALM"),
								familia = a.disp.Field<string>("FAMILIA"),
								nombrefamilia = a.disp.Field<string>("NOMBRE_FAM"),
								tipoart = a.disp.Field<string>("TIPO_ART"),
								peso = a.disp.Field<decimal>("PESO"),
							}).__CopyToDataTable();
				}
			}
			// When the flag is off, no query runs and rows are only projected into the same shape:
			// TOTAL becomes unidades and the prices stay as they are.
			return ldtQueryAdicionales.AsEnumerable()
				.Select(
					disp => new
					{
						almacen = disp.Field<string>("ALMACEN"),
						articulo = disp.Field<string>("ARTICULO"),
						nombre = disp.Field<string>("NOMBRE"),
						talla = disp.Field<string>("TALLA"),
						color = disp.Field<string>("COLOR"),
						unidades = disp.Field<decimal>("TOTAL"),
						cajas = disp.Field<decimal>("CAJAS"),
						costo_ult = disp.Field<decimal>("COST_ULT"),
						tarifa = disp.Field<decimal>("TARIFA"),
						singastos = disp.Field<decimal>("SINGASTOS"),
						pmsto = disp.Field<decimal>("PMSTO"),
						pmcom = disp.Field<decimal>("PMCOM"),
						pmstou = disp.Field<decimal>("PMSTOU"),
						pmcomu = disp.Field<decimal>("PMCOMU"),
						nombrealm = disp.Field<string>("NOMBRE_ALM"),
						familia = disp.Field<string>("FAMILIA"),
						nombrefamilia = disp.Field<string>("NOMBRE_FAM"),
						tipoart = disp.Field<string>("TIPO_ART"),
						peso = disp.Field<decimal>("PESO"),
					}).__CopyToDataTable();
		}
  }
}
