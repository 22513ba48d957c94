/*
 * Builds the rows for finished goods that come out of completed transformation documents and adds
 * them to the listing. The main SQL query runs first. When the lot settings and the series check
 * allow it, further queries fetch lot and serial quantities per line, and LINQ left joins lay
 * those quantities over the main rows. A grouping step then merges the lines before datosAcumular
 * receives them. Every query shares the instance filters _cFiltro, _Filtros and _Ejercicios, so
 * all the tables cover the same documents. Two helpers do the same series overlay and grouping for
 * production header rows keyed by document.
 */
using Microsoft.VisualBasic;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public partial class CuentaCorriente : Clases.Listados
    {
        /// <summary>
        /// Returns tdtResultado with serieart_salidas and serieart_entradas taken from tdtSeries
        /// wherever a document matches. Every other column is copied from the original row, and
        /// unmatched rows keep their own series values.
        /// </summary>
        private DataTable consultarProduccionCabezeraSeries(DataTable tdtResultado, DataTable tdtSeries)
        {
            // Left join on fiscal year, empresa and numero only, not on linia: one series row
            // matching a document overwrites the series quantities of every result line of that
            // document, and if the series table holds several rows per document the result line is
            // repeated once per match.
            var loQuery =  from dades in tdtResultado.AsEnumerable()
					  join series in tdtSeries.AsEnumerable() on new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero") }
					  equals new { ejercicio = series.Field<string>("EJERCICIO"), empresa = series.Field<string>("empresa"), numero = series.Field<string>("numero") }
					  into leftJoin
					  from series in leftJoin.DefaultIfEmpty()
					  select new
						{
							EJERCICIO = dades.Field<string>("EJERCICIO"),
							documento = dades.Field<string>("documento"),
							orden = dades.Field<string>("orden"),
							tipo = dades.Field<string>("tipo"),
							tipo_documento = dades.Field<string>("tipo_documento"),
							empresa = dades.Field<string>("empresa"),
							numero = dades.Field<string>("numero"),
							letra = dades.Field<string>("letra"),
							nombre_cuenta = dades.Field<string>("nombre_cuenta"),
							linia = dades.Field<int>("linia"),
							fecha = dades.Field<DateTime>("fecha"),
							cuenta = dades.Field<string>("cuenta"),
							almacen = dades.Field<string>("almacen"),
							almdest = dades.Field<string>("almdest"),
							articulo = dades.Field<string>("articulo"),
							nombre_articulo = dades.Field<string>("nombre_articulo"),
							talla = dades.Field<string>("talla"),
							color = dades.Field<string>("color"),
							salidas = dades.Field<decimal>("salidas"),
							entradas = dades.Field<decimal>("entradas"),
							precio = dades.Field<decimal>("precio"),
							importe = dades.Field<decimal>("importe"),
							salidas_cajas = dades.Field<decimal>("salidas_cajas"),
							entradas_cajas = dades.Field<decimal>("entradas_cajas"),
							salidas_peso = dades.Field<decimal>("salidas_peso"),
							entradas_peso = dades.Field<decimal>("entradas_peso"),
							lote_salidas = dades.Field<decimal>("lote_salidas"),
							lote_entradas = dades.Field<decimal>("lote_entradas"),
							lote_salidas_peso = dades.Field<decimal>("lote_salidas_peso"),
							lote_entradas_peso = dades.Field<decimal>("lote_entradas_peso"),
							serieart_salidas = (series != null ? series.Field<decimal>("serieart_salidas") : dades.Field<decimal>("serieart_salidas")),
							serieart_entradas = (series != null ? series.Field<decimal>("serieart_entradas") : dades.Field<decimal>("serieart_entradas"))
						};

            // If the copy yields null or no rows, the caller gets its own table back unchanged
            // instead of an empty one.
            DataTable tdtTmp = loQuery.__CopyToDataTable();
			if (tdtTmp != null && tdtTmp.Rows.Count > 0)
			{
				tdtResultado = null;
				tdtResultado = tdtTmp;
			}
			return tdtResultado;
        }

		/// <summary>
		/// Collapses rows into one per company, article, size, colour, fiscal year, date and document
		/// number. Quantities and amounts are summed; descriptive text fields take the maximum
		/// value in the group, so differing values within a group collapse to the largest string.
		/// </summary>
		private DataTable consultarProduccionCabezeraAgrupar(DataTable tdtAgrupar)
		{
			// The grouping key has no linia, so all lines of one document that share article,
			// size, colour and date fold into a single row.
			var loQuery =
						from item in tdtAgrupar.AsEnumerable()
						group item by new {
							// Empresa is part of the key, so rows from different companies
							// with the same document number, article, date and fiscal year stay
							// in separate groups.
							empresa = item.Field<string>("empresa"),
							articulo = item.Field<string>("articulo"),
							talla = item.Field<string>("talla"),
							color = item.Field<string>("color"),
							ejercicio = item.Field<string>("EJERCICIO"),
							fecha = item.Field<DateTime>("fecha"),
							numero = item.Field<string>("numero")
						}
						into g
						select new 
						{
							// Precio is a weighted average, with CalcularUnidadesParaPrecio
							// supplying each row's units. For example, price 10 with 3 units and
							// price 20 with 1 unit gives (30 + 20) / 4 = 12.5. When the units add
							// up to zero, the divisor becomes 1, so precio is the plain sum of
							// price times units. This also avoids a division by zero.
							ejercicio = g.Key.ejercicio,
							documento = g.Max(x => x.Field<string>("documento")),
							orden = g.Max(x => x.Field<string>("orden")),
							tipo = g.Max(x => x.Field<string>("tipo")),
							tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
							empresa = g.Key.empresa,
							numero = g.Key.numero,
							letra = g.Max(x => x.Field<string>("letra")),
							nombre_cuenta = g.Max(x => x.Field<string>("nombre_cuenta")),
							fecha = g.Key.fecha,
							cuenta = g.Max(x => x.Field<string>("cuenta")),
							almacen = g.Max(x => x.Field<string>("almacen")),
							almdest = g.Max(x => x.Field<string>("almdest")),
							articulo = g.Key.articulo,
							nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
							talla = g.Key.talla, 
							color = g.Key.color,
							salidas = g.Sum(z => z.Field<decimal>("salidas")), 
							entradas = g.Sum(z => z.Field<decimal>("entradas")),
							precio = g.Sum(z => z.Field<decimal>("precio") * CalcularUnidadesParaPrecio(z) 
								/	(g.Sum(y=> CalcularUnidadesParaPrecio(y)).Equals(decimal.Zero) ? decimal.One : g.Sum(y=> CalcularUnidadesParaPrecio(y)))),
							importe = g.Sum(z => z.Field<decimal>("importe")),
							salidas_cajas = g.Sum(z => z.Field<decimal>("salidas_cajas")),
							entradas_cajas = g.Sum(z => z.Field<decimal>("entradas_cajas")),
							salidas_peso = g.Sum(z => z.Field<decimal>("salidas_peso")),
							entradas_peso = g.Sum(z => z.Field<decimal>("entradas_peso")),
							lote_salidas = g.Sum(z => z.Field<decimal>("lote_salidas")),
							lote_entradas = g.Sum(z => z.Field<decimal>("lote_entradas")),
							lote_salidas_peso = g.Sum(z => z.Field<decimal>("lote_salidas_peso")),
							lote_entradas_peso = g.Sum(z => z.Field<decimal>("lote_entradas_peso")),
							serieart_salidas = g.Sum(z => z.Field<decimal>("serieart_salidas")),
							serieart_entradas = g.Sum(z => z.Field<decimal>("serieart_entradas"))
						}; 
				return loQuery.__CopyToDataTable();
		}

        #region --- Consulta linies producció -----------


        /// <summary>
        /// Fetches finished-product entries from transformation documents, one row per company,
        /// document and line. It then optionally replaces their lot and serial quantities, groups
        /// the rows and adds them to the listing. If the main query returns nothing, nothing is
        /// added and the lot and series queries never run.
        /// </summary>
        private void consultarTransformacionDetalle()
        {
            string lcSelect = string.Empty;
            DataTable ltdTmp = new DataTable();
            // The WHERE clause keeps only lines with d.entrada<>0, so in this query these
            // conditional expressions always yield the entry column.
            string lcCases = DB.SQLIif("d.entrada<>0", "d.entrada", _cCeros);	// unitats entrada
            string lcCasesCaixes = DB.SQLIif("d.entrada<>0", "d.cajas", _cCeros);	// cajas entrada.
            string lcCasesPes = DB.SQLIif("d.entrada<>0", "d.peso", _cCeros);	// pes entrada.

            // These lines only ever add stock, so the output side is filled with the zero literal
            // to keep the same column set as the other movement queries.
            string lcCasesNzero = _cCeros;	// unitats de sortida sempre 0
            string lcCasesCaixesNzero = _cCeros; // cajas de sortida sempre 0
            string lcCasesPesNzero = _cCeros; // pes de sortida sempre 0

			// Every line gets the fixed orden '06' and tipo 'TD'. Constants and header fields are
			// wrapped in MAX because of the GROUP BY on company, number and line. Importe is the
			// cost price times the weight, or times the units when the weight is zero: pc 2.5 with
			// peso 4 and entrada 10 gives 10. Only articles with stock = 0 and documents with
			// acabado = 1 are included.
			lcSelect = " SELECT d.empresa, d.numero, space(2) as letra, d.linea as linia, "
					 + " MAX('06') as orden, "
					 + " MAX('TD') as tipo,"
					 + " MAX('Cabecera producción') as tipo_documento, "
					 + " MAX(c.fecha) as fecha, MAX(" + _cCuenta + ") as cuenta, MAX('') as nombre_cuenta, "
					 + " MAX(d.almacen) as almacen, SPACE(" + _nLenAlmacen.ToString() + ") as almdest, SPACE(15) as documento, "
					 + " MAX(d.articulo) as articulo, MAX(a.nombre) as nombre_articulo, MAX(d.talla) as talla, MAX(d.color) as color, "
					 + " SUM(" + lcCasesNzero + ") as salidas, SUM(" + lcCases + ") as entradas, "
					 + " MAX(d.pc) as precio, MAX(d.pc * " + DB.SQLIif("d.peso<>0", "d.peso", "d.entrada") + ") as importe, "
					 + " SUM(" + lcCasesCaixesNzero + ") as salidas_cajas, SUM(" + lcCasesCaixes + ") as entradas_cajas, "
					 + " SUM(" + lcCasesPesNzero + ") as salidas_peso, SUM(" + lcCasesPes + ") as entradas_peso, "
					 + _cCamposAgregados
					 + " FROM " + DB.SQLDatabase("", "C_TRANS") + " c "
					 + " INNER JOIN " + DB.SQLDatabase("", "D_TRANS") + " d "
					 + " ON c.empresa = d.empresa AND c.numero = d.numero "
					 + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a "
					 + " ON d.articulo = a.codigo AND a.stock = 0"	// només productes finals (generem entrada)
					 + " WHERE " + EW_GLOBAL._Consolida("c.Empresa")	// condició empresa actual
					 + " AND d.entrada<>0 "	// només linies amb unitats d'entrada
					 + " AND c.acabado = 1 "	// només transformació amb acabat
					 + this._cFiltro
					 + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "d", "almacen", _Operador_Condicional.And, false)
					 + " GROUP BY d.empresa, d.numero, d.linea ";

			// DB.SQLExecEjer fills ltdTmp for the fiscal years in _Ejercicios. The later joins
			// read an EJERCICIO column from these rows, which this SELECT list does not name.
			DB.SQLExecEjer(lcSelect, ref ltdTmp, _Ejercicios);
			// Nothing to merge or accumulate, so the method stops before running the lot and
			// series queries.
			if (ltdTmp == null || ltdTmp.Rows.Count == 0) return;


			// Lot quantities are queried only when both _lTorbetro and the lot option are set.
			if (_lTorbetro && this._lUsaLotes)
			{
				// As in the main query, the conditional expressions use lot units and weight only
				// when the line has entry units; otherwise they use zero.
				var lcLote = DB.SQLIif("d.entrada<>0", "lt.unidades", _cCeros);
				var lcLotePes = DB.SQLIif("d.entrada<>0", "lt.peso", _cCeros);

				var lcLoteNzero = _cCeros;
				var lcLotePesNzero = _cCeros;
				DataTable ltdTmp2 = new DataTable();
				// This query lacks the entrada<>0 and acabado = 1 conditions. Its extra rows are
				// harmless, because the left join in consultarTransformacionDetalleLotes only
				// changes lines already in ltdTmp.
				lcSelect = " SELECT d.empresa, d.numero, d.linea as linia, ";
				lcSelect += " SUM(" + lcLoteNzero + ") as lote_salidas, SUM(" + lcLote + ") as lote_entradas, ";
				lcSelect += " SUM(" + lcLotePesNzero + ") as lote_salidas_peso, SUM(" + lcLotePes + ") as lote_entradas_peso ";
				lcSelect += " FROM (" + DB.SQLDatabase("", "C_TRANS") + " c ";
				lcSelect += " INNER JOIN " + DB.SQLDatabase("", "D_TRANS") + " d "
						  + " ON c.empresa = d.empresa AND c.numero = d.numero "
						  + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a "
						  + " ON d.articulo = a.codigo AND a.stock = 0 ) "
						  + " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " la "
						  + " ON d.articulo = la.articulo AND la.lote = 1 AND la.fecha <= c.fecha "
						  + " INNER JOIN " + DB.SQLDatabase("LOTES", "LTDTRAN") + " lt "
						  + " ON lt.periodo = " + _cPeriodo + " AND d.empresa = lt.empresa AND d.numero = lt.numero AND d.linea = lt.linia"
						  + " WHERE " + EW_GLOBAL._Consolida("c.Empresa")
						  + this._cFiltro
						  + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "d", "almacen", _Operador_Condicional.And, false)
						  + " GROUP BY d.empresa, d.numero, d.linea ";
				// The lot rows come from LTDTRAN for the period _cPeriodo. The article must be
				// marked lote = 1 in ARTLOT with a date no later than the document date. Lines
				// without such rows keep the lot values they already had.
				DB.SQLExecEjer(lcSelect, ref ltdTmp2, _Ejercicios);
				if (ltdTmp2 != null && ltdTmp2.Rows.Count > 0)
					ltdTmp = this.consultarTransformacionDetalleLotes(ltdTmp, ltdTmp2);
			}

			// Serial quantities are queried only when hayQueRealizarTratamientoDeSeries returns
			// true.
			if (hayQueRealizarTratamientoDeSeries())
			{
				// Each TRANSER row joined to a line gives one unit through
				// getCaseUnidadesDeSeries, so the SUM counts the serial numbers of that line.
				// TRANSER's albaran column is matched to the transformation number, and only
				// articles with venserie = 1 take part.
				var lcSerie = getCaseUnidadesDeSeries("d.entrada");
				var lcSerieNzero = _cCeros;
				DataTable ltdTmp2 = new DataTable();
				lcSelect = " SELECT d.empresa, d.numero, d.linea as linia, ";
				lcSelect += " SUM(" + lcSerieNzero + ") as serieart_salidas, SUM(" + lcSerie + ") as serieart_entradas ";
				lcSelect += " FROM (" + DB.SQLDatabase("", "C_TRANS") + " c ";
				lcSelect += " INNER JOIN " + DB.SQLDatabase("", "D_TRANS") + " d "
						  + " ON c.empresa = d.empresa AND c.numero = d.numero "
						  + " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a "
						  + " ON d.articulo = a.codigo AND a.stock = 0 AND a.venserie = 1 ) "
						  + " INNER JOIN " + DB.SQLDatabase("", "TRANSER") + " v "
						  + " ON d.empresa = v.empresa AND d.numero = v.albaran AND d.linea = v.linea"
						  + " WHERE " + EW_GLOBAL._Consolida("c.Empresa")
						  + this._cFiltro
						  + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Almacen, "d", "almacen", _Operador_Condicional.And, false)
						  + " GROUP BY d.empresa, d.numero, d.linea ";
				// Same pattern as the lot step: ltdTmp is merged only when serial rows exist, and
				// it is otherwise left as it is.
				DB.SQLExecEjer(lcSelect, ref ltdTmp2, _Ejercicios);
				if (ltdTmp2 != null && ltdTmp2.Rows.Count > 0)
					ltdTmp = this.consultarTransformacionDetalleSeries(ltdTmp, ltdTmp2);
			}

			// Grouping comes after both merges, so the lot and serial values replaced per line are
			// the ones that get combined.
			ltdTmp = this.consultarTransformacionDetalleAgrupar(ltdTmp);
			this.datosAcumular(ltdTmp);
            
        }

        /// <summary>
        /// Builds the SQL expression for one serial unit. An empty or blank field name returns an
        /// empty string, which would leave a broken SUM() in the caller's query. Under _lTorbetro any
        /// nonzero value gives 1, so returns are also counted as plus one. Otherwise the sign is
        /// kept: -5 gives -1, 5 gives 1, 0 gives 0.
        /// </summary>
        internal static string getCaseUnidadesDeSeries(string tcCampo)
		{
			// A blank field name gives back an empty string rather than an expression.
			if (string.IsNullOrWhiteSpace(tcCampo)) return "";

			var lcCases = "";
			// Under _lTorbetro the result is 1.000000 for any nonzero value, otherwise the zero
			// literal in _cCeros.
			if (_lTorbetro)
				lcCases = DB.SQLIif(tcCampo + "<>0", "1.000000", _cCeros);
			else
				lcCases = "Case WHEN(" + tcCampo + " < 0) THEN - 1.000000 WHEN(" + tcCampo + " > 0) THEN 1.000000 ELSE 0000000000.000000 END ";

			return lcCases;
		}

		/// <summary>
		/// Returns tdtResultado with the four lot columns taken from the matching row of tdtLotes.
		/// All other columns, including the series quantities, come from the original row, so
		/// running this before the series merge keeps the series step's values.
		/// </summary>
		private DataTable consultarTransformacionDetalleLotes(DataTable tdtResultado, DataTable tdtLotes)
		{
			// Left join on fiscal year, empresa, numero and linia, so lot quantities replace those of
			// the exact production line; lines without lots keep their own lot values.
			var loQuery = from dades in tdtResultado.AsEnumerable()
						  join lotes in tdtLotes.AsEnumerable() on new { ejercicio = dades.Field<string>("EJERCICIO"), empresa = dades.Field<string>("empresa"), numero = dades.Field<string>("numero"), linia = dades.Field<int>("linia") }
						  equals new { ejercicio = lotes.Field<string>("EJERCICIO"), empresa = lotes.Field<string>("empresa"), numero = lotes.Field<string>("numero"), linia = lotes.Field<int>("linia") }
						  into leftJoin
						  from lotes in leftJoin.DefaultIfEmpty()
						  select new
						  {
							  EJERCICIO = dades.Field<string>("EJERCICIO"),
							  documento = dades.Field<string>("documento"),
							  orden = dades.Field<string>("orden"),
							  tipo = dades.Field<string>("tipo"),
							  tipo_documento = dades.Field<string>("tipo_documento"),
							  empresa = dades.Field<string>("empresa"),
							  numero = dades.Field<string>("numero"),
							  letra = dades.Field<string>("letra"),
							  nombre_cuenta = dades.Field<string>("nombre_cuenta"),
							  linia = dades.Field<int>("linia"),
							  fecha = dades.Field<DateTime>("fecha"),
							  cuenta = dades.Field<string>("cuenta"),
							  almacen = dades.Field<string>("almacen"),
							  almdest = dades.Field<string>("almdest"),
							  articulo = dades.Field<string>("articulo"),
							  nombre_articulo = dades.Field<string>("nombre_articulo"),
							  talla = dades.Field<string>("talla"),
							  color = dades.Field<string>("color"),
							  salidas = dades.Field<decimal>("salidas"),
							  entradas = dades.Field<decimal>("entradas"),
							  precio = dades.Field<decimal>("precio"),
							  importe = dades.Field<decimal>("importe"),
							  salidas_cajas = dades.Field<decimal>("salidas_cajas"),
							  entradas_cajas = dades.Field<decimal>("entradas_cajas"),
							  salidas_peso = dades.Field<decimal>("salidas_peso"),
							  entradas_peso = dades.Field<decimal>("entradas_peso"),
							  lote_salidas = (lotes != null ? lotes.Field<decimal>("lote_salidas") : dades.Field<decimal>("lote_salidas")),
							  lote_entradas = (lotes != null ? lotes.Field<decimal>("lote_entradas") : dades.Field<decimal>("lote_entradas")),
							  lote_salidas_peso = (lotes != null ? lotes.Field<decimal>("lote_salidas_peso") : dades.Field<decimal>("lote_salidas_peso")),
							  lote_entradas_peso = (lotes != null ? lotes.Field<decimal>("lote_entradas_peso") : dades.Field<decimal>("lote_entradas_peso")),
							  serieart_salidas = dades.Field<decimal>("serieart_salidas"),
							  serieart_entradas = dades.Field<decimal>("serieart_entradas")
						  };
			// An empty or null copy falls back to the original table, so a failed merge never
			// wipes the production lines.
			DataTable tdtTmp = loQuery.__CopyToDataTable();
			if (tdtTmp != null && tdtTmp.Rows.Count > 0)
			{
				tdtResultado = null;
				tdtResultado = tdtTmp;
			}
			return tdtResultado;
		}

        #endregion
    }
}
