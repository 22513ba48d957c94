/*
 * Builds a traceability report of sales delivery-note lot lines whose lot expires later than a lot
 * of the same article still in stock in the same warehouse. _DataTable reads the filtered sale lot
 * lines from LTALBVE and matches them against the lot inventory. For each article it then lays out
 * a header row, STOCK rows for the earlier-expiring stock lots and VENTA rows for the sales, and
 * each sale gets its order number when one is found. _DataTable also fills _cDef, the lot label
 * that _SetColumnCaptions reads, so it must run first. AnalisisResultados paints VENTA rows red,
 * and _Navigate lets those rows open their delivery note.
 */
namespace gardenix.trazabilidad.Negocio.Listados
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Data;
	using global::System.Drawing;
	using global::System.Linq;
	using global::System.Text;
	using global::System.Windows.Forms;
	using global::brinoria.db;
	using global::brinoria.global;
	using global::brinoria.interficies;
	using global::brinoria.listados.Clases;
	using global::brinoria.lote.Clases;
	using global::brinoria.reports;

	/// <summary>
	/// Listado de ventas de lotes con caducidad
	/// </summary>
	public class LotesVentasCaducidad : Listados
	{
		/// <summary>
		/// Lot label, filled by _DataTable from configuration and read by _SetColumnCaptions for
		/// the lote caption and the DefLote report filter.
		/// </summary>
		private string _cDef = string.Empty;

		/// <summary>
		/// Columnas por defecto de los informes
		/// </summary>
		public override List<string> _ReportColumns
		{
			get
			{
				// Rebuilt on every read, so the entity definitions hold only the article lookup
				// against GESTION.ARTICULO.CODIGO. The returned names fix the column order handed
				// to the report.
				_dicDefEntidades = new Dictionary<string, IDefEntidad>();
				_dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				return new List<string>() { "articulo", "nombre_articulo", "lote", "caducidad", "unidades", "peso", "serie", "documento", "fecha", "pedido" };
			}
		}

		/// <summary>
		/// Nombre del informe a utilizar
		/// </summary>
		public override string _ReportFile
		{
			get
			{
				return "list_ventas_caducidad.report";
			}
		}

		/// <summary>
		/// Setea valores por defecto en los controles del formulario
		/// </summary>
		/// <param name="toControlsFiltros">Diccionario en que la clave es el nombre del control, y el valor datos del control</param>
		/// <param name="toControlsOpciones">Diccionario en que la clave es el nombre del control, y el valor datos del control</param>
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
		}

		/// <summary>
		/// Diccionario de botones de navegación y sus textos (Clave key botón, Valor texto)
		/// </summary>
		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				// Always returns a new dictionary with a single button keyed by the name of
				// Pantalla.AlbaVen, the same key that _Navigate compares against.
				return new Dictionary<string, string>() { { Pantalla.AlbaVen.ToString(), "&Ver documento" } };
			}

			set
			{
				// Values set here go to the base, while the getter above keeps returning its own
				// dictionary.
				base._NavigateButtons = value;
			}
		}

		/// <summary>
		/// El usuario ha seleccionado el botón de navegación
		/// </summary>
		/// <param name="tcKeyNavigate">Valor key del botón seleccionado</param>
		/// <param name="trRow">Datos de la fila seleccionada</param>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			if (trRow == null)
				return;

			string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
			if (tcKeyNavigate == Pantalla.AlbaVen.ToString())
			{
				string cDocumento = Convert.ToString(trRow["documento"]);
				string cSerie = Convert.ToString(trRow["serie"]);

				// Header and STOCK rows keep the empty default documento, so only VENTA rows open
				// a delivery note. The key list is passed in the order company, number, series.
				if (!String.IsNullOrWhiteSpace(cEmpresa) && !String.IsNullOrWhiteSpace(cDocumento))
				{
					_Navegar(Pantalla.AlbaVen, new List<string> { cEmpresa, cDocumento, cSerie });
				}
			}
		}

		/// <summary>
		/// Establece los captions de las columnas del resultado del listado
		/// </summary>
		/// <param name="tldTranslate">Diccionario Key (nombre columna, Value caption del campo).</param>
		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{
			Dictionary<string, string> ldTranslate = new Dictionary<string, string>()
			{
				{   "lote", _cDef }
			};

			// Reads _cDef, so _DataTable must have filled it before this runs. The label is also
			// passed to the report as the special DefLote filter, with the first letter
			// upper-cased and the rest lower-cased.
			_AddFilterReport("DefLote", _cDef.First().ToString().ToUpper() + _cDef.Substring(1).ToLower().Trim(), FilterReportBase.TypeFilter.Especial);
			base._SetColumnCaptions(ldTranslate);
		}

		/// <summary>
		/// Establece el ancho en pixels de las columnas del resultado del listado
		/// </summary>
		/// <param name="tldTranslate">Diccionario Key (nombre columna, Value ancho en pixels).</param>
		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			// Widths are in pixels. articulo, fecha and pedido are not listed and keep whatever
			// the base applies.
			Dictionary<string, int> ldTranslate = new Dictionary<string, int>()
			{
				{ "nombre_articulo", 250}
				, { "lote", 250}
				, { "caducidad", 100}
				, { "unidades", 100}
				, { "peso", 100}
				, { "serie", 50}
				, { "documento", 100}
			};
			base._SetColumnWidth(ldTranslate);
		}

		/// <summary>
		/// Devuelve un DataTable con los datos necesarios para relizar el listado
		/// </summary>
		/// <returns>DataTable</returns>
		public override DataTable _DataTable()
		{
			DataTable dtVentasLotesCand = new DataTable();
			DataTable dtInventario = new DataTable();
			string cPedido = string.Empty;

			string cWhereLoteVenta = String.Empty;
			// The lot label shown in captions and the report filter comes from the traceability
			// configuration when the lots module is active. Otherwise it is "Partida" or "Lote",
			// depending on wl_torbetro.
			if (EW_GLOBAL._GetVariable("wo_lotesconfig") is LotesConfig && ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
			{
				LotesConfig loConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
				// Capitalises the configured label. For example, a definition of "PARTIDA "
				// becomes "P" plus "artida" after lowering and trimming, giving "Partida".
				_cDef = loConfig._Definicion.First().ToString().ToUpper() + loConfig._Definicion.Substring(1).ToLower().Trim();
			}
			else
			{
				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
				{
					_cDef = "Partida";
				}
				else
					_cDef = "Lote";
			}

			// The same filter fragment is reused for the sales query and for the inventory call
			// below. Fragments on the article table use alias a, which the query's join provides.
			cWhereLoteVenta += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "lt", "fecha");
			cWhereLoteVenta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "lt", "almacen");
			cWhereLoteVenta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "lt", "articulo");
			cWhereLoteVenta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And, true);
			cWhereLoteVenta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And, true);
			cWhereLoteVenta += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And, true);

			// The company consolidation condition opens the WHERE and the filter fragments are
			// appended after it. Each sale lot line brings empresa and linia so its order can be
			// looked up later.
			string cQuery = " SELECT lt.numero as documento, lt.letra as serie, lt.articulo, a.nombre as nombre_articulo, " +
										 " lt.lote, lt.caducidad, lt.unidades, lt.peso, lt.empresa, lt.linia, lt.fecha, lt.almacen " +
									" FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + " lt " +
									" INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo " +
									" WHERE " + EW_GLOBAL._Consolida("lt.Empresa") +
											cWhereLoteVenta +
									" ORDER BY lt.articulo ";
			DB.SQLExec(cQuery, ref dtVentasLotesCand);

			// The lot inventory is fetched with the same filter. The steps below read almacen,
			// articulo, lote, caducidad, unidades and peso from it.
			dtInventario = new Lote()._Inventa_Lotes(cWhereLoteVenta);

			// Pairs each sale line with every stock lot of the same warehouse and article. A pair
			// is kept only when both expiries are set, the sold lot expires later and the stock
			// lot has positive units. For example, a sale of a lot expiring on day 20 against
			// stock lots expiring on day 10 with 5 units and on day 30 keeps only the day-10 pair,
			// so one sale yields one row per earlier stock lot.
			DataTable dtPreJoin = (from a in dtVentasLotesCand.AsEnumerable()
								   join b in dtInventario.AsEnumerable() on new { a1 = a.Field<string>("almacen"), a2 = a.Field<string>("articulo") } equals new { a1 = b.Field<string>("almacen"), a2 = b.Field<string>("articulo") }

								   where a.Field<DateTime?>("caducidad") != null && b.Field<DateTime?>("caducidad") != null
											&& a.Field<DateTime>("caducidad") > b.Field<DateTime>("caducidad")
											&& b.Field<decimal>("unidades") > 0
								   select new
								   {
									   documento = a.Field<string>("documento"),
									   serie = a.Field<string>("serie"),
									   articulo = a.Field<string>("articulo"),
									   nombre_articulo = a.Field<string>("nombre_articulo"),
									   lote = a.Field<string>("lote"),
									   caducidad = a.Field<DateTime?>("caducidad"),
									   unidades = a.Field<decimal>("unidades"),
									   peso = a.Field<decimal>("peso"),
									   empresa = a.Field<string>("empresa"),
									   linia = a.Field<int>("linia"),
									   fecha = a.Field<DateTime>("fecha"),
									   almacen = a.Field<string>("almacen"),
									   loteact = b.Field<string>("lote"),
									   caducidadact = b.Field<DateTime?>("caducidad"),
									   unidadesact = b.Field<decimal>("unidades"),
									   pesoact = b.Field<decimal>("peso")
								   }).__CopyToDataTable();

			// Collapses the pairs into distinct stock lots per article; a stock lot matched by
			// several sales would otherwise appear once per sale. The grouping key has no
			// warehouse.
			DataTable dtJoin = (from item in dtPreJoin.AsEnumerable()
								group item by new
								{
									articulo = item.Field<string>("articulo"),
									loteact = item.Field<string>("loteact"),
									caducidadact = item.Field<DateTime?>("caducidadact"),
									unidadesact = item.Field<decimal>("unidadesact"),
									pesoact = item.Field<decimal>("pesoact")
								} into g
								select new
								{
									articulo = g.Key.articulo,
									loteact = g.Key.loteact,
									caducidadact = g.Key.caducidadact,
									unidadesact = g.Key.unidadesact,
									pesoact = g.Key.pesoact
								}).__CopyToDataTable();

			// Collapses the pairs back to one row per sale line, ordered by article name, series
			// and document, which is the order in which VENTA rows are emitted.
			DataTable dtJoinVentasCad = (from item in dtPreJoin.AsEnumerable()
										 group item by new
										 {
											 documento = item.Field<string>("documento"),
											 serie = item.Field<string>("serie"),
											 articulo = item.Field<string>("articulo"),
											 nombre_articulo = item.Field<string>("nombre_articulo"),
											 lote = item.Field<string>("lote"),
											 caducidad = item.Field<DateTime?>("caducidad"),
											 unidades = item.Field<decimal>("unidades"),
											 peso = item.Field<decimal>("peso"),
											 linia = item.Field<int>("linia"),
											 fecha = item.Field<DateTime>("fecha"),
											 almacen = item.Field<string>("almacen"),
											 empresa = item.Field<string>("empresa")
										 } into g
										 select new
										 {
											 documento = g.Key.documento,
											 serie = g.Key.serie,
											 articulo = g.Key.articulo,
											 nombre_articulo = g.Key.nombre_articulo,
											 lote = g.Key.lote,
											 caducidad = g.Key.caducidad,
											 unidades = g.Key.unidades,
											 peso = g.Key.peso,
											 linia = g.Key.linia,
											 fecha = g.Key.fecha,
											 almacen = g.Key.almacen,
											 empresa = g.Key.empresa
										 }).OrderBy(c => c.nombre_articulo).ThenBy(c => c.serie).ThenBy(c => c.documento).__CopyToDataTable();

			// Distinct articles sorted by name drive the outer loop, giving one header row per
			// article.
			DataTable ldtIds = (from c in dtJoinVentasCad.AsEnumerable()
								group c by new { articulo = c.Field<string>("articulo"), nombre_articulo = c.Field<string>("nombre_articulo") } into g
								select new
								{
									articulo = g.Key.articulo,
									nombre_articulo = g.Key.nombre_articulo
								}).OrderBy(c => c.nombre_articulo).__CopyToDataTable();

			// Output layout: articulo is only filled on header rows, while STOCK and VENTA rows
			// carry that tag in nombre_articulo and leave articulo empty. The nullable DateTime
			// columns let header and STOCK rows have no fecha.
			DataTable dt = new DataTable();
			dt.Columns.Add("articulo", typeof(string)).DefaultValue = "";
			dt.Columns.Add("nombre_articulo", typeof(string)).DefaultValue = "";
			dt.Columns.Add("almacen", typeof(string)).DefaultValue = "";
			dt.Columns.Add("lote", typeof(string)).DefaultValue = "";
			DataColumn dtlAuxCad = new DataColumn("caducidad", typeof(DateTime));
			dtlAuxCad.AllowDBNull = true;
			dtlAuxCad.DefaultValue = DBNull.Value;
			dt.Columns.Add(dtlAuxCad);
			dt.Columns.Add("unidades", typeof(decimal)).DefaultValue = null;
			dt.Columns.Add("peso", typeof(decimal)).DefaultValue = null;
			dt.Columns.Add("pedido", typeof(string)).DefaultValue = "";
			dt.Columns.Add("serie", typeof(string)).DefaultValue = "";
			dt.Columns.Add("documento", typeof(string)).DefaultValue = "";
			DataColumn dtlAuxFec = new DataColumn("fecha", typeof(DateTime));
			dtlAuxFec.AllowDBNull = true;
			dtlAuxFec.DefaultValue = DBNull.Value;
			dt.Columns.Add(dtlAuxFec);

			string cWhere = string.Empty;
			foreach (DataRow row1 in ldtIds.Rows)
			{
				DataRow dtIdsAux = dt.NewRow();
				dtIdsAux["articulo"] = row1["articulo"];
				dtIdsAux["nombre_articulo"] = row1["nombre_articulo"];
				dt.Rows.Add(dtIdsAux);

				// This is a DataTable.Select expression, so single quotes are doubled; an article
				// code O'B becomes 'O''B'.
				cWhere = "articulo = '" + Convert.ToString(row1["articulo"]).Replace("'", "''") + "'";

				// Each article's STOCK rows are added before its VENTA rows, right after its
				// header row.
				foreach (DataRow rowAux in dtJoin.Select(cWhere))
				{
					DataRow row = dt.NewRow();
					row["nombre_articulo"] = "STOCK";
					row["lote"] = rowAux["loteact"];
					row["caducidad"] = rowAux["caducidadact"];
					row["unidades"] = rowAux["unidadesact"];
					row["peso"] = rowAux["pesoact"];
					dt.Rows.Add(row);
				}

				foreach (DataRow rowCad in dtJoinVentasCad.Select(cWhere))
				{
					DataRow row = dt.NewRow();
					row["nombre_articulo"] = "VENTA";
					row["lote"] = rowCad["lote"];
					row["caducidad"] = rowCad["caducidad"];
					row["unidades"] = rowCad["unidades"];
					row["peso"] = rowCad["peso"];
					row["serie"] = Convert.ToString(rowCad["serie"]);
					row["documento"] = Convert.ToString(rowCad["documento"]);
					row["fecha"] = rowCad["fecha"];

					string cTabla = "D_ALBVEN";
					string[] aCampos = new string[] { "EMPRESA", "NUMERO", "LETRA", "LINIA", "DOC" };
					// Looks up the delivery-note line by company, number, series and line with DOC
					// fixed to "1", and reads DOC_NUM from GESTION.
					object[] oValores = new string[] { Convert.ToString(rowCad["empresa"]), Convert.ToString(rowCad["documento"]), Convert.ToString(rowCad["serie"]), Convert.ToString(rowCad["linia"]), "1" };

					cPedido = Convert.ToString(DB.SQLValor(cTabla, aCampos, oValores, "DOC_NUM", "GESTION"));
					if (!String.IsNullOrWhiteSpace(cPedido))
					{
						// Moves the last two of the first twelve characters to the front, so a
						// DOC_NUM of "ABCDEFGHIJKL" becomes "KLABCDEFGHIJ". An empty result leaves
						// pedido at its empty default.
						row["pedido"] = cPedido.Substring(10, 2) + cPedido.Substring(0, 10);
					}

					dt.Rows.Add(row);
				}
			}

			return dt;
		}

		/// <summary>
		/// Valida el listado
		/// </summary>
		/// <returns>True si se ha superado la validación False en caso contrario</returns>
		public override bool _Valid()
		{
			// Reads the LOTES entry from MODULOS in COMUNES. A blank name means the traceability
			// module is not installed, so the report is refused with a message.
			if (String.IsNullOrWhiteSpace(DB.SQLValor("MODULOS", "NOMBRE", "LOTES", "NOMBRE", "COMUNES").ToString()))
			{
				_Error_Message = "Para poder ejecutar este listado deberá tener instalado el módulo de trazabilidad.";
				return false;
			}
			return true;
		}

		/// <summary>
		/// Personaliza los colores de la fila de los distintos valores de un campo
		/// </summary>
		public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
		{
			get
			{
				// Rows whose nombre_articulo is VENTA get red text on white, which sets sales
				// apart from header and STOCK rows.
				return new Dictionary<string, Dictionary<string, object>>

					{
						{ "[nombre_articulo] = 'VENTA' ",  new Dictionary<string, object> {
																					{"backcolor",Color.White},
																					{"forecolor",Color.Red} }
							}
					};
			}
			set
			{
				base.AnalisisResultados = value;
			}
		}
	}
}
