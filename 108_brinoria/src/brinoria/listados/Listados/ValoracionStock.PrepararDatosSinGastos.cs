/*
 * Replaces the cost_ult value of stock valuation rows with a net cost taken from the C_ALBCOM
 * header and D_ALBCOM line tables, but only when _nTipoPrecio is 3. For any other price type, the
 * input rows are only reprojected into the same 19-column shape. With price type 3, two queries
 * limited to _ldFecha and one shared filter string return every line's discounted cost and the
 * latest date per warehouse, article, size and colour. LINQ then keeps the lines on those latest
 * dates, takes the highest cost per key, and left-joins it onto the input rows, either per
 * warehouse or across warehouses depending on _lDesglosarporAlmacen.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
	public partial class ValoracionStock : brinoria.listados.Clases.Listados
	{
		/// <summary>
		/// Every branch returns a new table with the same 19 columns and one row per input row;
		/// cost_ult is the only value that can differ from tdtQueryTarifa, while COST_ULT and all
		/// other columns are copied as they are.
		/// </summary>
		private DataTable prepararDatosSinGastos(DataTable tdtQueryTarifa)
		{
			// Any price type other than 3 skips both queries; the projection still fixes column
			// order and types, so every listed column must exist in the input.
			if (this._nTipoPrecio != 3)
			{
				return ExtensionesListados.__CopyToDataTable(tdtQueryTarifa.AsEnumerable().Select(disp => new
				{
					ALMACEN = disp.Field<string>("ALMACEN"),
					ARTICULO = disp.Field<string>("ARTICULO"),
					NOMBRE = disp.Field<string>("NOMBRE"),
					TALLA = disp.Field<string>("TALLA"),
					COLOR = disp.Field<string>("COLOR"),
					TOTAL = disp.Field<decimal>("TOTAL"),
					CAJAS = disp.Field<decimal>("CAJAS"),
					COST_ULT = disp.Field<decimal>("COST_ULT"),
					TARIFA = disp.Field<decimal>("TARIFA"),
					cost_ult = disp.Field<decimal>("cost_ult"),
					PMSTO = disp.Field<decimal>("PMSTO"),
					PMCOM = disp.Field<decimal>("PMCOM"),
					PMSTOU = disp.Field<decimal>("PMSTOU"),
					PMCOMU = disp.Field<decimal>("PMCOMU"),
					NOMBRE_ALM = disp.Field<string>("NOMBRE_ALM"),
					FAMILIA = disp.Field<string>("FAMILIA"),
					NOMBRE_FAM = disp.Field<string>("NOMBRE_FAM"),
					TIPO_ART = disp.Field<string>("TIPO_ART"),
					PESO = disp.Field<decimal>("PESO")
				}));
			}
			string str = "";
			string str2 = "";
			string str4 = string.Empty;
			// The familia, subfamilia and marca filters target the ARTICULO alias a, while
			// articulo, talla and color target the line alias d; both queries append this same
			// str4 after the date condition, so they select the same set of lines.
			str4 += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
			str4 += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
			str4 += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);
			str4 += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
			str4 += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Talla, "d", "talla", _Operador_Condicional.And, false);
			str4 += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Color, "d", "color", _Operador_Condicional.And, false);
			DataTable tipoArticulos = new DataTable();
			DataTable dataTable2 = new DataTable();
			string[] array = this.obtenerEjercicios();
			// Net cost per line divides the price by 1000 when that line's TipoPrec is 3, applies
			// both discounts in turn, and rounds to lnDecimalesEmpresa; for example, precio 12000
			// with TipoPrec 3, dto1 10 and dto2 5 gives 12 × 0.9 × 0.95 = 10.26.
			str = DB.SQLIif("d.TipoPrec=3", "d.precio/1000", "d.precio");
			str2 = DB.SQLRound("(" + str + "*(1-(d.dto1/100))*(1-(d.dto2/100)))", this.lnDecimalesEmpresa) + " ";
			// This query returns one row per line on or before _ldFecha, each with its own date
			// and cost and no aggregation, so several rows can share a key and a date.
			DB.SQLExecEjer(string.Concat(new string[]
			{
				" SELECT d.articulo, d.talla, d.color, c.almacen, c.fecha, ",
				str2,
				" As coste  From ",
				DB.SQLDatabase("", "C_ALBCOM"),
				" c  Inner Join ",
				DB.SQLDatabase("", "D_ALBCOM"),
				" d On c.empresa = d.empresa AND c.proveedor = d.proveedor AND c.numero = d.numero  Inner Join ",
				DB.SQLDatabase("", "ARTICULO"),
				" a On d.articulo = a.codigo  Where ",
				EW_GLOBAL._Consolida("c.Empresa", false, false, ""),
				" And c.fecha <= ",
				DB.SQLString(this._ldFecha, 0, ' ', false),
				str4
			}), ref tipoArticulos, array);
			// This query returns the latest date per warehouse, article, size and colour over the
			// same filtered lines, and it is passed the same array from obtenerEjercicios as the
			// first query.
			DB.SQLExecEjer(string.Concat(new string[]
			{
				" SELECT d.articulo, d.talla, d.color, c.almacen, MAX(c.fecha) as fecha  From ",
				DB.SQLDatabase("", "C_ALBCOM"),
				" c  Inner Join ",
				DB.SQLDatabase("", "D_ALBCOM"),
				" d On c.empresa = d.empresa AND c.proveedor = d.proveedor AND c.numero = d.numero  Inner Join ",
				DB.SQLDatabase("", "ARTICULO"),
				" a On d.articulo = a.codigo  Where ",
				EW_GLOBAL._Consolida("c.Empresa", false, false, ""),
				" And c.fecha <= ",
				DB.SQLString(this._ldFecha, 0, ' ', false),
				str4,
				" GROUP BY d.articulo, d.talla, d.color, c.almacen "
			}), ref dataTable2, array);
			// Grouping again in memory leaves exactly one row per key in dt, whatever number of
			// rows the query step returned for that key.
			var source = from item in dataTable2.AsEnumerable()
			group item by new
			{
				almacen = item.Field<string>("almacen"),
				articulo = item.Field<string>("articulo"),
				talla = item.Field<string>("talla"),
				color = item.Field<string>("color")
			} into g
			select new
			{
				almacen = g.Key.almacen,
				articulo = g.Key.articulo,
				talla = g.Key.talla,
				color = g.Key.color,
				fecha = g.Max((DataRow x) => x.Field<DateTime>("fecha"))
			};
			DataTable dt = ExtensionesListados.__CopyToDataTable(source);
			DataTable dataTable3;
			if (this._lDesglosarporAlmacen)
			{
				// The inner join keeps only lines whose date equals the latest date for their own
				// warehouse key, and grouping gives one row per key. When several lines share that
				// date, Max keeps the highest cost; for example, 4.10 and 4.25 on the same day
				// give 4.25.
				dataTable3 = ExtensionesListados.__CopyToDataTable((from g in (from a in tipoArticulos.AsEnumerable()
				join b in dt.AsEnumerable()
				on new
				{
					almacen = a.Field<string>("almacen"),
					articulo = a.Field<string>("articulo"),
					talla = a.Field<string>("talla"),
					color = a.Field<string>("color"),
					fecha = a.Field<DateTime>("fecha")
				} equals new
				{
					almacen = b.Field<string>("almacen"),
					articulo = b.Field<string>("articulo"),
					talla = b.Field<string>("talla"),
					color = b.Field<string>("color"),
					fecha = b.Field<DateTime>("fecha")
				}
				select new
				{
					a,
					b
				}
				into joinResult
				group joinResult.a by new
				{
					almacen = joinResult.a.Field<string>("almacen"),
					articulo = joinResult.a.Field<string>("articulo"),
					talla = joinResult.a.Field<string>("talla"),
					color = joinResult.a.Field<string>("color")
				}) 
				select new
				{
					g.Key.articulo,
					g.Key.talla,
					g.Key.color,
					g.Key.almacen,
					fecha = g.Max((DataRow x) => x.Field<DateTime>("fecha")),
					coste = g.Max((DataRow x) => x.Field<decimal>("coste"))
				}));
				// The left join keeps every input row. Because dataTable3 holds one row per key,
				// each input row yields exactly one output row, and a row with no matching line
				// keeps its own cost_ult.
				return ExtensionesListados.__CopyToDataTable((from a in tdtQueryTarifa.AsEnumerable()
				join c in dataTable3.AsEnumerable()
				on new
				{
					ALMACEN = a.Field<string>("ALMACEN"),
					ARTICULO = a.Field<string>("ARTICULO"),
					TALLA = a.Field<string>("TALLA"),
					COLOR = a.Field<string>("COLOR")
				} equals new
				{
					ALMACEN = c.Field<string>("almacen"),
					ARTICULO = c.Field<string>("articulo"),
					TALLA = c.Field<string>("talla"),
					COLOR = c.Field<string>("color")
				} into temp
				from stock_SinGastos in temp.DefaultIfEmpty<DataRow>()
				select new
				{
					a,
					stock_SinGastos
				}).Select(o => new
				{
					ALMACEN = o.a.Field<string>("ALMACEN"),
					ARTICULO = o.a.Field<string>("ARTICULO"),
					NOMBRE = o.a.Field<string>("NOMBRE"),
					TALLA = o.a.Field<string>("TALLA"),
					COLOR = o.a.Field<string>("COLOR"),
					TOTAL = o.a.Field<decimal>("TOTAL"),
					CAJAS = o.a.Field<decimal>("CAJAS"),
					COST_ULT = o.a.Field<decimal>("COST_ULT"),
					TARIFA = o.a.Field<decimal>("TARIFA"),
					cost_ult = ((o.stock_SinGastos != null) ? o.stock_SinGastos.Field<decimal>("coste") : o.a.Field<decimal>("cost_ult")),
					PMSTO = o.a.Field<decimal>("PMSTO"),
					PMCOM = o.a.Field<decimal>("PMCOM"),
					PMSTOU = o.a.Field<decimal>("PMSTOU"),
					PMCOMU = o.a.Field<decimal>("PMCOMU"),
					NOMBRE_ALM = o.a.Field<string>("NOMBRE_ALM"),
					FAMILIA = o.a.Field<string>("FAMILIA"),
					NOMBRE_FAM = o.a.Field<string>("NOMBRE_FAM"),
					TIPO_ART = o.a.Field<string>("TIPO_ART"),
					PESO = o.a.Field<decimal>("PESO")
				}));
			}
			// Overall valuation: lines are matched to each warehouse's latest date, then grouped
			// by article, size and colour only. The cost comes from the lines on the highest date;
			// if several share that date, the highest net cost among them is taken.
			DataTable dataTable4 = ExtensionesListados.__CopyToDataTable((from g in (from a in tipoArticulos.AsEnumerable()
			join b in dt.AsEnumerable()
			on new
			{
				// The warehouse is left out of this key, so a line passes when its date equals the
				// latest date of any warehouse for the same article, size and colour. If one
				// warehouse's latest date is D1 and another's is an earlier D2, lines from both
				// dates pass, and the grouping below keeps only the D1 lines.
				articulo = a.Field<string>("articulo"),
				talla = a.Field<string>("talla"),
				color = a.Field<string>("color"),
				fecha = a.Field<DateTime>("fecha")
			} equals new
			{
				articulo = b.Field<string>("articulo"),
				talla = b.Field<string>("talla"),
				color = b.Field<string>("color"),
				fecha = b.Field<DateTime>("fecha")
			}
			select new
			{
				a,
				b
			}
			into joinResult
			group joinResult.a by new
			{
				articulo = joinResult.a.Field<string>("articulo"),
				talla = joinResult.a.Field<string>("talla"),
				color = joinResult.a.Field<string>("color")
			}) 
			select new
			{
				g.Key.articulo,
				g.Key.talla,
				g.Key.color,
				fecha = g.Max((DataRow x) => x.Field<DateTime>("fecha")),
				coste = g.Where((DataRow x) => x.Field<DateTime>("fecha") == g.Max((DataRow y) => y.Field<DateTime>("fecha"))).Max((DataRow x) => x.Field<decimal>("coste"))
			}));
			// The match ignores the input row's ALMACEN, so every warehouse row for the same
			// article, size and colour receives the same cost. Rows with no match keep cost_ult,
			// and because dataTable4 is unique per key, each input row still yields one output
			// row.
			return ExtensionesListados.__CopyToDataTable((from a in tdtQueryTarifa.AsEnumerable()
			join c in dataTable4.AsEnumerable()
			on new
			{
				ARTICULO = a.Field<string>("ARTICULO"),
				TALLA = a.Field<string>("TALLA"),
				COLOR = a.Field<string>("COLOR")
			} equals new
			{
				ARTICULO = c.Field<string>("articulo"),
				TALLA = c.Field<string>("talla"),
				COLOR = c.Field<string>("color")
			} into temp
			from stock_SinGastos in temp.DefaultIfEmpty<DataRow>()
			select new
			{
				a,
				stock_SinGastos
			}).Select(o => new
			{
				ALMACEN = o.a.Field<string>("ALMACEN"),
				ARTICULO = o.a.Field<string>("ARTICULO"),
				NOMBRE = o.a.Field<string>("NOMBRE"),
				TALLA = o.a.Field<string>("TALLA"),
				COLOR = o.a.Field<string>("COLOR"),
				TOTAL = o.a.Field<decimal>("TOTAL"),
				CAJAS = o.a.Field<decimal>("CAJAS"),
				COST_ULT = o.a.Field<decimal>("COST_ULT"),
				TARIFA = o.a.Field<decimal>("TARIFA"),
				cost_ult = ((o.stock_SinGastos != null) ? o.stock_SinGastos.Field<decimal>("coste") : o.a.Field<decimal>("cost_ult")),
				PMSTO = o.a.Field<decimal>("PMSTO"),
				PMCOM = o.a.Field<decimal>("PMCOM"),
				PMSTOU = o.a.Field<decimal>("PMSTOU"),
				PMCOMU = o.a.Field<decimal>("PMCOMU"),
				NOMBRE_ALM = o.a.Field<string>("NOMBRE_ALM"),
				FAMILIA = o.a.Field<string>("FAMILIA"),
				NOMBRE_FAM = o.a.Field<string>("NOMBRE_FAM"),
				TIPO_ART = o.a.Field<string>("TIPO_ART"),
				PESO = o.a.Field<decimal>("PESO")
			}));
		}
	}
}
