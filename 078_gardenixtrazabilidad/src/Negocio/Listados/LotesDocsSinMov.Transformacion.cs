/*
 * Finds transformation document lines for lot-controlled articles whose lot records are missing,
 * name another article, or don't add up to the line quantity. Two methods run the same pipeline,
 * one over output lines (C_TRANS with LTCTRAN, tipo ST) and one over input lines (D_TRANS with
 * LTDTRAN, tipo ET). Each builds a SQL query, runs it, splits the rows into three tables and
 * passes them to _DocsSinMov_Acumular. Both read the listing filters _cFiltro and _Filtros, and
 * both write to _dtDades when the query returns no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;
using brinoria.listados.Clases;

namespace gardenix.trazabilidad.Negocio.Listados
{
	/// <summary>
	/// Listado Documentos Lotes sin movimientos
	/// </summary>
	public partial class LotesDocsSinMov : brinoria.listados.Clases.Listados
	{
		/// <summary>
		/// Checks output lines of transformations; when tlEmpty is true it runs the same query with
		/// a false condition, so _dtDades gets the column layout but no rows.
		/// </summary>
		private void _DocsSinMov_Ltctran(bool tlEmpty = false)
		{
			string txt = string.Empty;
			DataTable dataTable = new DataTable();
			// cuenta has no source in these tables and comes back as eight spaces.
			string cSqlCuenta = " SPACE(8) ";
			string cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
			// Inner joins keep only lines whose article has stock = 0 in ARTICULO and an ARTLOT
			// row with lote = 1 dated on or before the line; the left join keeps lines with no lot
			// rows, which then get unilot 0 and artlot ''. A line with several lot rows appears
			// once per lot row, each repeating its own unidades.
			txt = " SELECT c.empresa, c.numero, SPACE(2) as letra, c.linia,  c.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, " +
			      cSqlCuenta + " as cuenta,  c.talla, c.color, c.salida as unidades, coalesce(lt.unidades,0) as unilot,  coalesce(lt.articulo,'') as artlot, 'ST' as tipo, space(15) as documento , 'SALIDAS DE TRANSFORMACIÓN' as tipo_documento  FROM (" +
			      DB.SQLDatabase("GESTION", "C_TRANS") + " c  INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") +
			      " a  ON c.articulo = a.codigo AND a.stock = 0  INNER JOIN " +
			      DB.SQLDatabase("LOTES", "ARTLOT") + " la  ON c.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha)  LEFT JOIN " +
			      DB.SQLDatabase("LOTES", "LTCTRAN") + " lt  ON lt.periodo = " + cAny + " AND lt.empresa = c.empresa AND lt.numero = c.numero AND lt.linia = c.linia WHERE " +
			      EW_GLOBAL._Consolida("c.Empresa", false, false, "");
			// " AND 1 = 2" can never be true, so the query returns no rows but still returns its
			// columns.
			if (tlEmpty)
			{
				txt += " AND 1 = 2";
			}
			else
			{
				txt += _cFiltro;
				txt += _Filtro_String( _Filtros,
					(brinoria.listados.Clases.Listados._Tipo_Filtro_String)6, "c", "almacen",
					0, false);
			}

			// The filter text may name d.articulo, but this query has no d alias, so those
			// references are pointed at c.
			txt = txt.Replace("d.articulo", "c.articulo");
			DB.SQLExec(txt, ref dataTable, 0, false);
			// With no rows there is nothing to classify, and the empty table still goes into
			// _dtDades or is unioned onto it, so the listing has columns.
			if (dataTable.Rows.Count == 0)
			{
				if (_dtDades == null)
				{
					_dtDades = dataTable;
				}
				else
				{
					DBfunctions.SQLUnionDatatable(ref _dtDades, dataTable);
				}
			}
			else
			{
				// Lines with no lot record at all and a nonzero quantity; CopyToDataTable throws
				// on an empty sequence, hence the count check before it.
				var enumerableRowCollection = from cursinmov in dataTable.AsEnumerable()
					where cursinmov.Field<string>("artlot").Trim() ==
					      string.Empty && cursinmov.Field<decimal>("unidades") != 0m
					select cursinmov;
				var dataTable2 = new DataTable();
				if (enumerableRowCollection.Count<DataRow>() > 0)
				{
					dataTable2 = enumerableRowCollection.CopyToDataTable<DataRow>();
				}

				// Lot rows whose article differs from the line's article.
				var enumerableRowCollection2 = from curmovsol in dataTable.AsEnumerable()
					where curmovsol.Field<string>("artlot").Trim() !=
					      string.Empty && curmovsol.Field<string>("artlot").Trim() !=
					      curmovsol.Field<string>("articulo").Trim()
					select curmovsol;
				var table = new DataTable();
				if (enumerableRowCollection2.Count<DataRow>() > 0)
				{
					table = enumerableRowCollection2.CopyToDataTable<DataRow>();
				}

				// One row per line (empresa, numero, linia) whose lot units don't match the line
				// quantity. unidades uses Max because every joined row repeats the same line
				// value; unilot is summed across lots. Example: a line of 10 units with lot rows
				// of 4 and 3 gives 7, which is kept. A line with no lots sums to 0 and is left out
				// here, since the first table already covers it.
				var table2 = (from item in dataTable.AsEnumerable()
						group item by new {empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), linia = item.Field<int>("linia")}
						into g
						where g.Max((DataRow x) => x.Field<decimal>("unidades")) != g.Sum((DataRow x) => x.Field<decimal>("unilot")) && g.Sum((DataRow x) => x.Field<decimal>("unilot")) != 0m
						select g).Select(g => new
					{
						empresa = g.Key.empresa,
						numero = g.Key.numero,
						letra = g.Max((DataRow x) => x.Field<string>("letra")),
						linia = g.Key.linia,
						articulo = g.Max((DataRow x) => x.Field<string>("articulo")),
						nombre_articulo = g.Max((DataRow x) => x.Field<string>("nombre_articulo")),
						almacen = g.Max((DataRow x) => x.Field<string>("almacen")),
						fecha = g.Max((DataRow x) => x.Field<DateTime>("fecha")),
						cuenta = g.Max((DataRow x) => x.Field<string>("cuenta")),
						talla = g.Max((DataRow x) => x.Field<string>("talla")),
						color = g.Max((DataRow x) => x.Field<string>("color")),
						unidades = g.Max((DataRow x) => x.Field<decimal>("unidades")),
						unilot = g.Sum((DataRow z) => z.Field<decimal>("unilot")),
						artlot = g.Max((DataRow x) => x.Field<string>("artlot")),
						tipo = g.Max((DataRow x) => x.Field<string>("tipo")),
						documento = g.Max((DataRow x) => x.Field<string>("documento")),
						tipo_documento = g.Max((DataRow x) => x.Field<string>("tipo_documento"))
					}).__CopyToDataTable();
				// Hands over the three tables in order: no lot, wrong article, mismatched
				// quantity.
				_DocsSinMov_Acumular(dataTable2, table, table2);
			}
		}

		/// <summary>
		/// Same as the output check but over input lines from D_TRANS, using entrada as unidades
		/// and LTDTRAN for lots.
		/// </summary>
		private void _DocsSinMov_Ltdtran(bool tlEmpty = false)
		{
			string txt = string.Empty;
			DataTable dataTable = new DataTable();
			string cSqlCuenta = " SPACE(8) ";
			string cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
			// The line column here is linea, aliased to linia so the grouping below and the
			// columns match the output query.
			txt = " SELECT c.empresa, c.numero, SPACE(2) as letra, c.linea as linia,  c.articulo, a.nombre as nombre_articulo, c.almacen, c.fecha, " +
			      cSqlCuenta + " as cuenta,  c.talla, c.color, c.entrada as unidades, coalesce(lt.unidades,0) as unilot,  coalesce(lt.articulo,'') as artlot, 'ET' as tipo, space(15) as documento , 'ENTRADAS DE TRANSFORMACIÓN' as tipo_documento  FROM (" +
			      DB.SQLDatabase("GESTION", "D_TRANS") + " c  INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") +
			      " a  ON c.articulo = a.codigo AND a.stock = 0  INNER JOIN " +
			      DB.SQLDatabase("LOTES", "ARTLOT") + " la  ON c.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha)  LEFT JOIN " +
			      DB.SQLDatabase("LOTES", "LTDTRAN") + " lt  ON lt.periodo = " + cAny + " AND lt.empresa = c.empresa AND lt.numero = c.numero AND lt.linia = c.linea WHERE " +
			      EW_GLOBAL._Consolida("c.Empresa", false, false, "");
			if (tlEmpty)
			{
				txt += " AND 1 = 2";
			}
			else
			{
				txt += _cFiltro;
				txt += _Filtro_String( _Filtros,
					(brinoria.listados.Clases.Listados._Tipo_Filtro_String)6, "c", "almacen",
					0, false);
			}

			txt = txt.Replace("d.articulo", "c.articulo");
			DB.SQLExec(txt, ref dataTable, 0, false);
			if (dataTable.Rows.Count == 0)
			{
				if (_dtDades == null)
				{
					_dtDades = dataTable;
				}
				else
				{
					DBfunctions.SQLUnionDatatable(ref _dtDades, dataTable);
				}
			}
			else
			{
				// Same three-way split as for output lines.
				var enumerableRowCollection = from cursinmov in dataTable.AsEnumerable()
					where cursinmov.Field<string>("artlot").Trim() ==
					      string.Empty && cursinmov.Field<decimal>("unidades") != 0m
					select cursinmov;
				var dataTable2 = new DataTable();
				if (enumerableRowCollection.Count<DataRow>() > 0)
				{
					dataTable2 = enumerableRowCollection.CopyToDataTable<DataRow>();
				}

				var enumerableRowCollection2 = from curmovsol in dataTable.AsEnumerable()
					where curmovsol.Field<string>("artlot").Trim() !=
					      string.Empty && curmovsol.Field<string>("artlot").Trim() !=
					      curmovsol.Field<string>("articulo").Trim()
					select curmovsol;
				var table = new DataTable();
				if (enumerableRowCollection2.Count<DataRow>() > 0)
				{
					table = enumerableRowCollection2.CopyToDataTable<DataRow>();
				}

				// The group key reads linia as int, matching the aliased linea column.
				var table2 = (from item in dataTable.AsEnumerable()
						group item by new {empresa = item.Field<string>("empresa"), numero = item.Field<string>("numero"), linia = item.Field<int>("linia")}
						into g
						where g.Max((DataRow x) => x.Field<decimal>("unidades")) != g.Sum((DataRow x) => x.Field<decimal>("unilot")) && g.Sum((DataRow x) => x.Field<decimal>("unilot")) != 0m
						select g).Select(g => new
					{
						empresa = g.Key.empresa,
						numero = g.Key.numero,
						letra = g.Max((DataRow x) => x.Field<string>("letra")),
						linia = g.Key.linia,
						articulo = g.Max((DataRow x) => x.Field<string>("articulo")),
						nombre_articulo = g.Max((DataRow x) => x.Field<string>("nombre_articulo")),
						almacen = g.Max((DataRow x) => x.Field<string>("almacen")),
						fecha = g.Max((DataRow x) => x.Field<DateTime>("fecha")),
						cuenta = g.Max((DataRow x) => x.Field<string>("cuenta")),
						talla = g.Max((DataRow x) => x.Field<string>("talla")),
						color = g.Max((DataRow x) => x.Field<string>("color")),
						unidades = g.Max((DataRow x) => x.Field<decimal>("unidades")),
						unilot = g.Sum((DataRow z) => z.Field<decimal>("unilot")),
						artlot = g.Max((DataRow x) => x.Field<string>("artlot")),
						tipo = g.Max((DataRow x) => x.Field<string>("tipo")),
						documento = g.Max((DataRow x) => x.Field<string>("documento")),
						tipo_documento = g.Max((DataRow x) => x.Field<string>("tipo_documento"))
					}).__CopyToDataTable();
				// Input results go to the same accumulation as output results.
				_DocsSinMov_Acumular(dataTable2, table, table2);
			}
		}
	}
}
