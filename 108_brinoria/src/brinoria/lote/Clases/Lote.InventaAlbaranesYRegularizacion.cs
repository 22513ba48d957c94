/*
 * Builds lot inventory movement tables by querying the lot tables LTALBVE, LTALBTR, LTALBRE and
 * LTREGUL. Each query joins the ARTICULO table on a.stock = 0, limits rows with _EmpStock on the
 * company column plus the caller's where text, and then appends the date filters. All results
 * return warehouse, article, talla, color, lot, caducidad, fecha, unidades and peso columns so
 * they can be merged. The two private methods merge results into the shared _oDataTable: one
 * appends movements, and the other replaces older rows of each lot with its latest regularization.
 * Movements must therefore be accumulated before the regularization step runs, or they cannot be
 * trimmed.
 */
using System;
using System.Data;

using brinoria.@global;
using brinoria.db;
using brinoria.listados.Clases;
using System.Linq;

namespace brinoria.lote.Clases
{
	public partial class Lote : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
	{

		// Inventario de Lotes_2020-07-28
		public DataTable _Inventa_Lotes_Ltalbve_Multiejer(string tcWhere, string tcEjercicio, Boolean incluirOrigenDeposito = false)
		{
			//tcEjercicio puede ser el *, no es un ejercicio concreto
			string lcOptions = string.Empty;
			// Filled by reference by DB.SQLExecEjer below.
			DataTable loDataTable = new DataTable();
			string IncluirOrigen = string.Empty;

			if (string.IsNullOrWhiteSpace(tcEjercicio))
			{
				// An empty or blank tcEjercicio falls back to the global variable wc_any.
				tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
			}

			if (incluirOrigenDeposito)
			{
				// Adds the origendeposito column only when requested, so the table's column set
				// depends on this flag. The LEFT JOIN leaves unmatched lines with a null doc, and
				// COALESCE turns that into 0, giving false; only doc = 2 yields true.
				IncluirOrigen = ", (CASE WHEN COALESCE(d.doc,0) = 2 THEN Cast(1 as bit) ELSE Cast(0 as bit) END) AS origendeposito ";
			}

			//Añadido filtro de fecha
			lcOptions = " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, lt.Unidades AS unidades, lt.peso AS peso, lt.fecha2 " + IncluirOrigen 
				+ " FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + " lt " 
				+ " INNER JOIN " + DB.SQLDatabase("", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 "
				+ " LEFT JOIN " + DB.SQLDatabase("", "D_ALBVEN") + " d ON lt.empresa=d.empresa AND lt.numero=d.numero AND lt.letra=d.letra AND lt.linia=d.linia "
				+ " WHERE " + _EmpStock("lt.Empresa") + tcWhere;

			// Inserting at Length is plain concatenation, so the date filters always land after
			// the caller's where text and must read as its continuation.
			lcOptions = lcOptions.Insert(lcOptions.Length, _FiltroFechaInicial + _FiltroFechaFinal);// Filtro Fechas Inventario de Lotes


			// The query runs through SQLExecEjer with tcEjercicio, unlike the other methods here,
			// which call SQLExec with no ejercicio.
			DB.SQLExecEjer(lcOptions, ref loDataTable, tcEjercicio);

			return loDataTable;
		}//_Inventa_Lotes_Ltalbve_Multiejer()

		public DataTable _Inventa_Lotes_Ltalbtr_Entradas(string tcWhere)
		{
			string lcOptions = string.Empty;
			DataTable loDataTable = new DataTable();

			// Plain text substitution of every occurrence, so a filter like "lt.almacen = '01'"
			// becomes "lt.almdest = '01'", and transfer entries are filtered by their destination
			// warehouse.
			tcWhere = tcWhere.Replace("almacen", "almdest");

			//Añadido filtro de fecha
			lcOptions = " SELECT lt.almdest as almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, lt.unidades, lt.peso, lt.fecha2 " +
				" FROM " + DB.SQLDatabase("LOTES", "LTALBTR") + " lt " +
				" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 " +
				" WHERE " + _EmpStock("lt.Empresa") + tcWhere;

			// The same date filters apply here as in every other query in this class.
			lcOptions = lcOptions.Insert(lcOptions.Length, _FiltroFechaInicial + _FiltroFechaFinal);// Filtro Fechas Inventario de Lotes


			DB.SQLExec(lcOptions, ref loDataTable);

			return loDataTable;
		}//_Inventa_Lotes_Ltalbtr_Entradas()

		public DataTable _Inventa_Lotes_Ltalbtr_Salidas(string tcWhere, bool tlNegativo = true)
		{
			string lcOptions = string.Empty;
			DataTable loDataTable = new DataTable();
			string lcUnidades = string.Empty;

			if (tlNegativo)
			{
				// With the default sign flip, outflows subtract when summed with entries; a
				// transfer of 5 units and 2.5 kg comes back as -5 and -2.5.
				lcUnidades = "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, ";
			}
			else
			{
				lcUnidades = "lt.Unidades AS unidades, lt.peso AS peso, ";
			}

			// The warehouse filter is redirected to the origin column, because outflows leave the
			// origin warehouse; the origin is then returned under the name almacen.
			tcWhere = tcWhere.Replace("almacen", "almorig");

			//Añadido filtro de fecha
			lcOptions = " SELECT lt.almorig as almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, " + lcUnidades + " lt.fecha2 " +
				" FROM " + DB.SQLDatabase("LOTES", "LTALBTR") + " lt " +
				" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 " +
				" WHERE " + _EmpStock("lt.Empresa") + tcWhere;

			lcOptions = lcOptions.Insert(lcOptions.Length, _FiltroFechaInicial + _FiltroFechaFinal);// Filtro Fechas Inventario de Lotes

			DB.SQLExec(lcOptions, ref loDataTable);

			return loDataTable;
		}//_Inventa_Lotes_Ltalbtr_Salidas()

		public DataTable _Inventa_Lotes_Ltalbre(string tcWhere, bool tlNegativo = true)
		{
			string lcOptions = string.Empty;
			DataTable loDataTable = new DataTable();
			string lcUnidades = string.Empty;

			if (tlNegativo)
			{
				// Same sign rule as transfer outflows, negated unless tlNegativo is false.
				lcUnidades = "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, ";
			}
			else
			{
				lcUnidades = "lt.Unidades AS unidades, lt.peso AS peso, ";
			}

			lcOptions = " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, " + lcUnidades + " lt.fecha2 " +
				" FROM " + DB.SQLDatabase("LOTES", "LTALBRE") + " lt " +
				" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 " +
				" WHERE " + _EmpStock("lt.Empresa") + tcWhere;

			lcOptions = lcOptions.Insert(lcOptions.Length, _FiltroFechaInicial + _FiltroFechaFinal);// Filtro Fechas Inventario de Lotes

			DB.SQLExec(lcOptions, ref loDataTable);

			return loDataTable;
		}//_Inventa_Lotes_Ltalbre()

		public DataTable _Inventa_Lotes_Ltregul(string tcWhere)
		{
			string lcOptions = string.Empty;
			DataTable loDataTable = new DataTable();

			// Regularization rows keep their stored sign.
			lcOptions = " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, lt.fecha2, lt.unidades, lt.peso " +
				" FROM " + DB.SQLDatabase("LOTES", "LTREGUL") + " lt " +
				" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 " +
				" WHERE " + _EmpStock("lt.Empresa") + tcWhere;

			lcOptions = lcOptions.Insert(lcOptions.Length, _FiltroFechaInicial + _FiltroFechaFinal);// Filtro Fechas Inventario de Lotes

			DB.SQLExec(lcOptions, ref loDataTable);

			return loDataTable;
		}//_Inventa_Lotes_Ltregul()

		/// <summary>
		/// Reads LTREGUL rows, reduces each key (almacen, articulo, talla, color, lote) to the rows
		/// of its latest regularization date, and uses that result to replace older accumulated
		/// rows in _oDataTable.
		/// </summary>
		private void _Inventa_Lotes_Regularizacion_Datos(string tcWhere) //_Inventa_Regularizacion_Lotes()
		{
			string lcOptions = string.Empty;
			DataTable loDataTable = new DataTable();

			lcOptions = " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, lt.fecha2, lt.linia, lt.unidades, lt.peso " +
				" FROM " + DB.SQLDatabase("LOTES", "LTREGUL") + " lt " +
				" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 " +
				" WHERE " + _EmpStock("lt.Empresa") + tcWhere;

			lcOptions = lcOptions.Insert(lcOptions.Length, _FiltroFechaInicial + _FiltroFechaFinal);// Filtro Fechas Inventario de Lotes

			DB.SQLExec(lcOptions, ref loDataTable);

			// Latest regularization date per key. Talla and color are part of the key even though
			// the final sort ignores them.
			DataTable loMaxFecha = (from item in loDataTable.AsEnumerable()
									group item by new
									{
										almacen = item.Field<string>("almacen"),
										articulo = item.Field<string>("articulo"),
										talla = item.Field<string>("talla"),
										color = item.Field<string>("color"),
										lote = item.Field<string>("lote"),
									} into g
									select new
									{
										g.Key.almacen,
										g.Key.articulo,
										g.Key.talla,
										g.Key.color,
										g.Key.lote,
										fecha = g.Max(x => x.Field<DateTime>("fecha")),
									}).__CopyToDataTable();

			var qryMaxLinea = (from item in loDataTable.AsEnumerable()
							   join item2 in loMaxFecha.AsEnumerable() on new { almacen = item.Field<string>("almacen"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), lote = item.Field<string>("lote"), fecha = item.Field<DateTime>("fecha") } equals new { almacen = item2.Field<string>("almacen"), articulo = item2.Field<string>("articulo"), talla = item2.Field<string>("talla"), color = item2.Field<string>("color"), lote = item2.Field<string>("lote"), fecha = item2.Field<DateTime>("fecha") }
							   group item by new
							   {
								   almacen = item.Field<string>("almacen"),
								   articulo = item.Field<string>("articulo"),
								   talla = item.Field<string>("talla"),
								   color = item.Field<string>("color"),
								   lote = item.Field<string>("lote"),
							   } into g
							   select new
							   {
								   g.Key.almacen,
								   g.Key.articulo,
								   g.Key.talla,
								   g.Key.color,
								   g.Key.lote,
								   caducidad = g.Select(x => x.Field<DateTime?>("caducidad")).DefaultIfEmpty().Max(x => x),
								   unidades = g.Sum(x => x.Field<decimal>("unidades")),
								   peso = g.Sum(x => x.Field<decimal>("peso")),
								   linia = g.Max(x => x.Field<Int32>("linia")),
								   fecha = g.Max(x => x.Field<DateTime>("fecha")),
							   }).__CopyToDataTable();


			// Busco la linia
			var qryLinia = (from item in qryMaxLinea.AsEnumerable()
							group item by new
							{
								almacen = item.Field<string>("almacen"),
								articulo = item.Field<string>("articulo"),
								talla = item.Field<string>("talla"),
								color = item.Field<string>("color"),
								lote = item.Field<string>("lote"),
							} into g
							select new
							{
								g.Key.almacen,
								g.Key.articulo,
								g.Key.talla,
								g.Key.color,
								g.Key.lote,
								fecha = g.Max(y => y.Field<DateTime>("fecha")),
								linia = g.Max(y => y.Field<Int32>("linia")),
							}).__CopyToDataTable();

			// The exact join on key, fecha and linia returns qryMaxLinea's rows without the linia
			// column.
			DataTable loSegmentado = (from item in qryMaxLinea.AsEnumerable()
									  join item2 in qryLinia.AsEnumerable() on new { almacen = item.Field<string>("almacen"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), lote = item.Field<string>("lote"), fecha = item.Field<DateTime>("fecha"), linia = item.Field<Int32>("linia") } equals new { almacen = item2.Field<string>("almacen"), articulo = item2.Field<string>("articulo"), talla = item2.Field<string>("talla"), color = item2.Field<string>("color"), lote = item2.Field<string>("lote"), fecha = item2.Field<DateTime>("fecha"), linia = item2.Field<Int32>("linia") }
									  select new
									  {
										  almacen = item.Field<string>("almacen"),
										  articulo = item.Field<string>("articulo"),
										  talla = item.Field<string>("talla"),
										  color = item.Field<string>("color"),
										  lote = item.Field<string>("lote"),
										  caducidad = item.Field<DateTime?>("caducidad"),
										  unidades = item.Field<decimal>("unidades"),
										  peso = item.Field<decimal>("peso"),
										  fecha = item.Field<DateTime>("fecha"),
									  }).__CopyToDataTable();

			// Accumulated rows are left-joined to their key's regularization. A row is kept only
			// when the key has no regularization or the row is later than it. Example: +3 on day
			// 2, a regularization of 10 on day 3, and -2 on day 4 keep only day 4, and the union
			// below adds the 10, giving 8.
			if (_oDataTable != null)
			{
				DataTable loCompleto = (from a in _oDataTable.AsEnumerable()
										join b in loSegmentado.AsEnumerable()
											on new { almacen = a.Field<string>("almacen"), articulo = a.Field<string>("articulo"), talla = a.Field<string>("talla"), color = a.Field<string>("color"), lote = a.Field<string>("lote") }
											equals new { almacen = b.Field<string>("almacen"), articulo = b.Field<string>("articulo"), talla = b.Field<string>("talla"), color = b.Field<string>("color"), lote = b.Field<string>("lote") }
											into leftJoin
										from c in leftJoin.DefaultIfEmpty()
										where (c == null || a.Field<DateTime>("fecha") > c.Field<DateTime>("fecha"))
										select new
										{
											// Only these columns are projected, so extra columns
											// of the accumulated rows, such as fecha2 or
											// origendeposito, are not carried over.
											almacen = a.Field<string>("almacen"),
											articulo = a.Field<string>("articulo"),
											talla = a.Field<string>("talla"),
											color = a.Field<string>("color"),
											lote = a.Field<string>("lote"),
											caducidad = a.Field<DateTime?>("caducidad"),
											unidades = a.Field<decimal>("unidades"),
											peso = a.Field<decimal>("peso"),
											fecha = a.Field<DateTime>("fecha"),
										}).__CopyToDataTable();

				_oDataTable = loCompleto;

				//Si al primer albaran no se le han añadido unidades , control si viene de segmentación
				if (loSegmentado != null && loSegmentado.Rows.Count > 0)
				{
					DBfunctions.SQLUnionDatatable(ref _oDataTable, loSegmentado);
				}

				loCompleto = null;
			}
			else
			{
				// With nothing accumulated yet, the regularization rows become the whole table.
				_oDataTable = loSegmentado;
			}

			// A DefaultView sort only orders the view; ToTable materializes that order into a new
			// table.
			_oDataTable.DefaultView.Sort = "almacen ASC, articulo ASC, lote ASC ";
			_oDataTable = _oDataTable.DefaultView.ToTable();

			loDataTable = null;
			loMaxFecha = null;
			qryLinia = null;
			loSegmentado = null;
		}//_Inventa_Lotes_Regularizacion_Datos()

		/// <summary>
		/// Null input is ignored. The first table is copied, so _oDataTable never shares the
		/// caller's instance. Later tables are unioned in, and the result is re-sorted by
		/// warehouse, article and lot.
		/// </summary>
		private void _Inventa_Lotes_Acumular(DataTable tdtDataTable) //_Inventa_Acumular_Lotes()
		{
			if (tdtDataTable != null)
			{
				if (_oDataTable == null)
				{
					_oDataTable = tdtDataTable.Copy();
				}
				else
				{
					DBfunctions.SQLUnionDatatable(ref _oDataTable, tdtDataTable);
				}

				_oDataTable.DefaultView.Sort = "almacen ASC, articulo ASC, lote ASC ";
				_oDataTable = _oDataTable.DefaultView.ToTable();
			}
		}//_Inventa_Acumular_Lotes()
	}
}
