/*
 * Builds movement rows for the CuentaCorriente listing from regularization delivery notes and
 * merges extra per-line quantities into them with LINQ left joins over DataTables.
 * consultarAlbaregu runs the base query, then optionally the lot and series queries, each grouped
 * by empresa, numero and linia. It merges their results into the base rows, collapses them by
 * article and document, and passes them to datosAcumular. Each merge keeps the base row's own
 * value when no match exists and copies every other column unchanged, so all these tables must
 * share the same column names and types. The Albacom series merge and grouping follow the same
 * pattern for another document source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados;

public partial class CuentaCorriente : Clases.Listados
{
	/// <summary>
	/// Returns the document rows with serieart_salidas and serieart_entradas taken from the series
	/// table where the key matches. Every other column is copied from the document row. EJERCICIO
	/// must be present in both tables because it is part of the key.
	/// </summary>
	private DataTable consultarAlbacomSeries(DataTable tdtResultado, DataTable tdtSeries)
	{
		// Left join on fiscal year, empresa, numero, cuenta and linia. A document row with no
		// series match keeps its own serieart values. A row with several matches would be repeated
		// once per match, so the series table should hold one row per key.
		DataTable dtCombinado = tdtResultado.AsEnumerable().GroupJoin(tdtSeries.AsEnumerable(), (DataRow dades) => new
			{
				ejercicio = dades.Field<string>("EJERCICIO"),
				empresa = dades.Field<string>("empresa"),
				numero = dades.Field<string>("numero"),
				cuenta = dades.Field<string>("cuenta"),
				linia = dades.Field<int>("linia")
			}, (DataRow series) => new
			{
				ejercicio = series.Field<string>("EJERCICIO"),
				empresa = series.Field<string>("empresa"),
				numero = series.Field<string>("numero"),
				cuenta = series.Field<string>("cuenta"),
				linia = series.Field<int>("linia")
			}, (DataRow dades, IEnumerable<DataRow> leftJoin) => new
			{
				dades = dades,
				leftJoin = leftJoin
			}).SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, series) => new
		{
			EJERCICIO = a.dades.Field<string>("EJERCICIO"),
			documento = a.dades.Field<string>("documento"),
			orden = a.dades.Field<string>("orden"),
			tipo = a.dades.Field<string>("tipo"),
			tipo_documento = a.dades.Field<string>("tipo_documento"),
			empresa = a.dades.Field<string>("empresa"),
			numero = a.dades.Field<string>("numero"),
			letra = a.dades.Field<string>("letra"),
			nombre_cuenta = a.dades.Field<string>("nombre_cuenta"),
			linia = a.dades.Field<int>("linia"),
			fecha = a.dades.Field<DateTime>("fecha"),
			cuenta = a.dades.Field<string>("cuenta"),
			almacen = a.dades.Field<string>("almacen"),
			almdest = a.dades.Field<string>("almdest"),
			articulo = a.dades.Field<string>("articulo"),
			nombre_articulo = a.dades.Field<string>("nombre_articulo"),
			talla = a.dades.Field<string>("talla"),
			color = a.dades.Field<string>("color"),
			salidas = a.dades.Field<decimal>("salidas"),
			entradas = a.dades.Field<decimal>("entradas"),
			precio = a.dades.Field<decimal>("precio"),
			importe = a.dades.Field<decimal>("importe"),
			salidas_cajas = a.dades.Field<decimal>("salidas_cajas"),
			entradas_cajas = a.dades.Field<decimal>("entradas_cajas"),
			salidas_peso = a.dades.Field<decimal>("salidas_peso"),
			entradas_peso = a.dades.Field<decimal>("entradas_peso"),
			lote_salidas = a.dades.Field<decimal>("lote_salidas"),
			lote_entradas = a.dades.Field<decimal>("lote_entradas"),
			lote_salidas_peso = a.dades.Field<decimal>("lote_salidas_peso"),
			lote_entradas_peso = a.dades.Field<decimal>("lote_entradas_peso"),
			serieart_salidas = ((series != null) ? series.Field<decimal>("serieart_salidas") : a.dades.Field<decimal>("serieart_salidas")),
			serieart_entradas = ((series != null) ? series.Field<decimal>("serieart_entradas") : a.dades.Field<decimal>("serieart_entradas"))
		}).__CopyToDataTable();
		// If the merge produced null or no rows, the input table is returned as it came in, so an
		// empty result never replaces the caller's data.
		if (dtCombinado != null && dtCombinado.Rows.Count > 0)
		{
			tdtResultado = null;
			tdtResultado = dtCombinado;
		}
		return tdtResultado;
	}

	/// <summary>
	/// Collapses lines into one row per company, article, size, colour, year, date, account and
	/// number; linia is dropped, so this must run after every per-line merge.
	/// </summary>
	private DataTable consultarAlbacomAgrupar(DataTable tdtAgrupar)
	{
		// Quantities, amounts, and lot and series totals are summed over the group. Text columns
		// outside the key take the greatest value by the default string comparison, so when lines
		// disagree only one of their values survives.
		return (from item in tdtAgrupar.AsEnumerable()
			group item by new
			{
				// empresa is part of the key, so lines from different companies are never merged,
				// and the empresa Max below always equals the key value.
				empresa = item.Field<string>("empresa"),
				articulo = item.Field<string>("articulo"),
				talla = item.Field<string>("talla"),
				color = item.Field<string>("color"),
				ejercicio = item.Field<string>("EJERCICIO"),
				fecha = item.Field<DateTime>("fecha"),
				cuenta = item.Field<string>("cuenta"),
				numero = item.Field<string>("numero")
			} into g
			select new
			{
				// precio is an average of line prices weighted by CalcularUnidadesParaPrecio:
				// lines at 10 with weight 2 and at 20 with weight 6 give (20 + 120) / 8 = 17.5.
				// When the weights sum to zero the divisor becomes 1, so the result is the plain
				// sum of price times weight, which is 0 when every weight is 0.
				ejercicio = g.Key.ejercicio,
				documento = g.Max((DataRow x) => x.Field<string>("documento")),
				orden = g.Max((DataRow x) => x.Field<string>("orden")),
				tipo = g.Max((DataRow x) => x.Field<string>("tipo")),
				tipo_documento = g.Max((DataRow x) => x.Field<string>("tipo_documento")),
				empresa = g.Max((DataRow x) => x.Field<string>("empresa")),
				numero = g.Key.numero,
				letra = g.Max((DataRow x) => x.Field<string>("letra")),
				nombre_cuenta = g.Max((DataRow x) => x.Field<string>("nombre_cuenta")),
				fecha = g.Key.fecha,
				cuenta = g.Key.cuenta,
				almacen = g.Max((DataRow x) => x.Field<string>("almacen")),
				almdest = g.Max((DataRow x) => x.Field<string>("almdest")),
				articulo = g.Key.articulo,
				nombre_articulo = g.Max((DataRow x) => x.Field<string>("nombre_articulo")),
				talla = g.Key.talla,
				color = g.Key.color,
				salidas = g.Sum((DataRow z) => z.Field<decimal>("salidas")),
				entradas = g.Sum((DataRow z) => z.Field<decimal>("entradas")),
				precio = g.Sum((DataRow z) => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) / (g.Sum((DataRow y) => CalcularUnidadesParaPrecio(y)).Equals(0m) ? 1 : g.Sum((DataRow y) => CalcularUnidadesParaPrecio(y)))),
				importe = g.Sum((DataRow z) => z.Field<decimal>("importe")),
				salidas_cajas = g.Sum((DataRow z) => z.Field<decimal>("salidas_cajas")),
				entradas_cajas = g.Sum((DataRow z) => z.Field<decimal>("entradas_cajas")),
				salidas_peso = g.Sum((DataRow z) => z.Field<decimal>("salidas_peso")),
				entradas_peso = g.Sum((DataRow z) => z.Field<decimal>("entradas_peso")),
				lote_salidas = g.Sum((DataRow z) => z.Field<decimal>("lote_salidas")),
				lote_entradas = g.Sum((DataRow z) => z.Field<decimal>("lote_entradas")),
				lote_salidas_peso = g.Sum((DataRow z) => z.Field<decimal>("lote_salidas_peso")),
				lote_entradas_peso = g.Sum((DataRow z) => z.Field<decimal>("lote_entradas_peso")),
				serieart_salidas = g.Sum((DataRow z) => z.Field<decimal>("serieart_salidas")),
				serieart_entradas = g.Sum((DataRow z) => z.Field<decimal>("serieart_entradas"))
			}).__CopyToDataTable();
	}

	/// <summary>
	/// Loads regularization lines as outgoing movements (orden '03', tipo 'AR'), optionally
	/// overlays lot and series quantities per line, then groups and accumulates them. The merges
	/// must run before consultarAlbareguAgrupar, because grouping drops linia, the column they join
	/// on. When the base query returns no rows, nothing is accumulated.
	/// </summary>
	private void consultarAlbaregu()
	{
		DataTable dtDatos = new DataTable();
		// This document type only records outgoing movement. Every entry expression is the zero
		// literal, and each outgoing expression yields the line's units, boxes or weight only when
		// d.unidades is nonzero.
		string entradas = _cCeros;
		string entradasCajas = _cCeros;
		string entradasPeso = _cCeros;
		string salidas = DB.SQLIif("d.unidades<>0", "d.unidades", _cCeros);
		string salidasCajas = DB.SQLIif("d.unidades<>0", "d.cajas", _cCeros);
		string salidasPeso = DB.SQLIif("d.unidades<>0", "d.peso", _cCeros);
		// Returns one row per empresa, numero and linia across the selected fiscal years, joining
		// only articles with a.stock = 0. importe is coste times peso when the line has weight,
		// otherwise coste times unidades: coste 2, peso 5, unidades 3 gives 10, and with peso 0 it
		// gives 6. The merges read lote_ and serieart_ columns that are not in the explicit select
		// list, so they rely on _cCamposAgregados supplying them.
		DB.SQLExecEjer(" SELECT d.empresa, d.numero, space(2) as letra, d.linia,  MAX('03') as orden,  MAX('AR') as tipo, MAX('Albaranes de Regularización') as tipo_documento,  MAX(c.fecha) as fecha, MAX(" + _cCuenta + ") as cuenta, MAX('') as nombre_cuenta,  MAX(c.almacen) as almacen, SPACE(" + _nLenAlmacen + ") as almdest, SPACE(15) as documento,  MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo, MAX(d.talla) as talla, MAX(d.color) as color,  SUM(" + salidas + ") as salidas, SUM(" + entradas + ") as entradas,  MAX(d.coste) as precio, MAX(d.coste * " + DB.SQLIif("d.peso<>0", "d.peso", "d.unidades") + ") as importe,  SUM(" + salidasCajas + ") as salidas_cajas, SUM(" + entradasCajas + ") as entradas_cajas,  SUM(" + salidasPeso + ") as salidas_peso, SUM(" + entradasPeso + ") as entradas_peso, " + _cCamposAgregados + " FROM " + DB.SQLDatabase("", "C_ALBARE") + " c  INNER JOIN " + DB.SQLDatabase("", "D_ALBARE") + " d  ON c.empresa = d.empresa AND c.numero = d.numero  INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0 WHERE " + EW_GLOBAL._Consolida("c.Empresa") + " AND d.unidades<>0 " + _cFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen") + " GROUP BY d.empresa, d.numero, d.linia ", ref dtDatos, _Ejercicios);
		if (dtDatos == null || dtDatos.Rows.Count == 0)
		{
			return;
		}
		// Lot quantities are fetched only when both _lTorbetro and _lUsaLotes are set; otherwise
		// the base rows keep their own lote_ values.
		if (_lTorbetro && _lUsaLotes)
		{
			// As with the base rows, lot entries are zero. Lot outputs take lt.unidades and
			// lt.peso only for lines with nonzero units.
			string loteEntradas = _cCeros;
			string loteEntradasPeso = _cCeros;
			string loteSalidas = DB.SQLIif("d.unidades<>0", "lt.unidades", _cCeros);
			string loteSalidasPeso = DB.SQLIif("d.unidades<>0", "lt.peso", _cCeros);
			DataTable dtLotes = new DataTable();
			// Only articles that have an ARTLOT record with lote = 1 and a fecha not after the
			// note's date are included. Lot lines must belong to the period in _cPeriodo. Unlike
			// the base query, the WHERE clause does not exclude zero-unit lines, but the IIF
			// expressions turn their sums into zero.
			DB.SQLExecEjer(" SELECT d.empresa, d.numero, d.linia,   SUM(" + loteSalidas + ") as lote_salidas, SUM(" + loteEntradas + ") as lote_entradas,  SUM(" + loteSalidasPeso + ") as lote_salidas_peso, SUM(" + loteEntradasPeso + ") as lote_entradas_peso  FROM (" + DB.SQLDatabase("", "C_ALBARE") + " c  INNER JOIN " + DB.SQLDatabase("", "D_ALBARE") + " d  ON c.empresa = d.empresa AND c.numero = d.numero  INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0 )  INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la  ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha  INNER JOIN " + DB.SQLDatabase("LOTES", "LTALBRE") + " lt  ON lt.periodo = " + _cPeriodo + " AND d.empresa = lt.empresa AND d.numero = lt.numero AND d.linia = lt.linia WHERE " + EW_GLOBAL._Consolida("c.Empresa") + _cFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen") + " GROUP BY d.empresa, d.numero, d.linia ", ref dtLotes, _Ejercicios);
			// The merge is skipped when no lot rows come back, leaving dtDatos as it was.
			if (dtLotes != null && dtLotes.Rows.Count > 0)
			{
				dtDatos = consultarAlbareguLotes(dtDatos, dtLotes);
			}
		}
		if (hayQueRealizarTratamientoDeSeries())
		{
			// Series entries are always the zero literal. Outgoing series units come from
			// getCaseUnidadesDeSeries applied to d.unidades.
			string empresasRestar = _cCeros;
			string unidadesDeSeries = getCaseUnidadesDeSeries("d.unidades");
			DataTable dtSeries = new DataTable();
			// Unlike the base and lot queries, this query also requires a.venserie = 1, so only
			// serialised articles produce series rows.
			DB.SQLExecEjer(" SELECT d.empresa, d.numero, d.linia,  SUM(" + unidadesDeSeries + ") as serieart_salidas, SUM(" + empresasRestar + ") as serieart_entradas  FROM (" + DB.SQLDatabase("", "C_ALBARE") + " c  INNER JOIN " + DB.SQLDatabase("", "D_ALBARE") + " d  ON c.empresa = d.empresa AND c.numero = d.numero  INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a  ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1 ) WHERE " + EW_GLOBAL._Consolida("c.Empresa") + _cFiltro + _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "c", "almacen") + " GROUP BY d.empresa, d.numero, d.linia ", ref dtSeries, _Ejercicios);
			if (dtSeries != null && dtSeries.Rows.Count > 0)
			{
				dtDatos = consultarAlbareguSeries(dtDatos, dtSeries);
			}
		}
		// Grouping runs last so the per-line merges can still match on linia. datosAcumular then
		// receives rows at article, date and document level.
		dtDatos = consultarAlbareguAgrupar(dtDatos);
		datosAcumular(dtDatos);
	}

	/// <summary>
	/// Returns the base rows with the four lote_ columns taken from the lots table where the key
	/// matches. The serieart_ columns and all other columns pass through from the base row.
	/// </summary>
	private DataTable consultarAlbareguLotes(DataTable tdtResultado, DataTable tdtLotes)
	{
		// Left join on fiscal year, empresa, numero and linia. Unlike the series merge, cuenta is
		// not part of the key. Unmatched rows keep their own lote values. The lots query groups by
		// these same three columns in each fiscal year, so each row matches at most once.
		DataTable dtCombinado = tdtResultado.AsEnumerable().GroupJoin(tdtLotes.AsEnumerable(), (DataRow dades) => new
			{
				ejercicio = dades.Field<string>("EJERCICIO"),
				empresa = dades.Field<string>("empresa"),
				numero = dades.Field<string>("numero"),
				linia = dades.Field<int>("linia")
			}, (DataRow lotes) => new
			{
				ejercicio = lotes.Field<string>("EJERCICIO"),
				empresa = lotes.Field<string>("empresa"),
				numero = lotes.Field<string>("numero"),
				linia = lotes.Field<int>("linia")
			}, (DataRow dades, IEnumerable<DataRow> leftJoin) => new
			{
				dades = dades,
				leftJoin = leftJoin
			}).SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, lotes) => new
		{
			EJERCICIO = a.dades.Field<string>("EJERCICIO"),
			documento = a.dades.Field<string>("documento"),
			orden = a.dades.Field<string>("orden"),
			tipo = a.dades.Field<string>("tipo"),
			tipo_documento = a.dades.Field<string>("tipo_documento"),
			empresa = a.dades.Field<string>("empresa"),
			numero = a.dades.Field<string>("numero"),
			letra = a.dades.Field<string>("letra"),
			nombre_cuenta = a.dades.Field<string>("nombre_cuenta"),
			linia = a.dades.Field<int>("linia"),
			fecha = a.dades.Field<DateTime>("fecha"),
			cuenta = a.dades.Field<string>("cuenta"),
			almacen = a.dades.Field<string>("almacen"),
			almdest = a.dades.Field<string>("almdest"),
			articulo = a.dades.Field<string>("articulo"),
			nombre_articulo = a.dades.Field<string>("nombre_articulo"),
			talla = a.dades.Field<string>("talla"),
			color = a.dades.Field<string>("color"),
			salidas = a.dades.Field<decimal>("salidas"),
			entradas = a.dades.Field<decimal>("entradas"),
			precio = a.dades.Field<decimal>("precio"),
			importe = a.dades.Field<decimal>("importe"),
			salidas_cajas = a.dades.Field<decimal>("salidas_cajas"),
			entradas_cajas = a.dades.Field<decimal>("entradas_cajas"),
			salidas_peso = a.dades.Field<decimal>("salidas_peso"),
			entradas_peso = a.dades.Field<decimal>("entradas_peso"),
			lote_salidas = ((lotes != null) ? lotes.Field<decimal>("lote_salidas") : a.dades.Field<decimal>("lote_salidas")),
			lote_entradas = ((lotes != null) ? lotes.Field<decimal>("lote_entradas") : a.dades.Field<decimal>("lote_entradas")),
			lote_salidas_peso = ((lotes != null) ? lotes.Field<decimal>("lote_salidas_peso") : a.dades.Field<decimal>("lote_salidas_peso")),
			lote_entradas_peso = ((lotes != null) ? lotes.Field<decimal>("lote_entradas_peso") : a.dades.Field<decimal>("lote_entradas_peso")),
			serieart_salidas = a.dades.Field<decimal>("serieart_salidas"),
			serieart_entradas = a.dades.Field<decimal>("serieart_entradas")
		}).__CopyToDataTable();
		// An empty or null merge result leaves the input table in place.
		if (dtCombinado != null && dtCombinado.Rows.Count > 0)
		{
			tdtResultado = null;
			tdtResultado = dtCombinado;
		}
		return tdtResultado;
	}
}
