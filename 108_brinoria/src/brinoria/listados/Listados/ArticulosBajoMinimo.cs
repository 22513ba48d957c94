/*
 * Builds a report of articles whose projected stock has fallen below their minimum. _DataTable
 * runs SQL queries for articles, stock, open purchase orders and open sales orders, then combines
 * the results with LINQ left joins. The _lStAlm setting picks one of two modes. Without it, the
 * report works per article, suggests an order quantity and can add per-warehouse rows under each
 * article. With it, the report works per article, warehouse, talla and color, using the minima
 * from stoalmmm. _ReportFile, _ReportColumns and _SetColumnMasks must describe the same columns
 * that the chosen mode produces. The llSeries field is set by _Buscar_Articulos and read later by
 * _ReportColumns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.objetos;
using brinoria.functions;
using brinoria.listados.Clases;
using System.Windows.Forms;
using brinoria.interficies;
using System.Data.SqlClient;
using brinoria.db;

namespace brinoria.listados.Listados
{
	/// <summary>
	/// Relies on the Clases.Listados base for the option reader (_Opcion_Logico), the active
	/// filters (_Filtros) and their SQL fragments (_Filtro_String), the result table (_Resultados)
	/// and screen navigation (_Navegar).
	/// </summary>
	public class ArticulosBajoMinimo : Clases.Listados {

		/// <summary>
		/// The field initializers read these settings once, when the instance is created, so later
		/// changes to the global variables don't reach an existing report.
		/// </summary>
		private string _lcEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));
		private bool _lTorbetro = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_torbetro"));
		private int _lnDigitos = Convert.ToInt32(@global.EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
		private string _lcDesUnidades = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_desunidades"));
		/// <summary>
		/// When set, _Buscar_Stock leaves articles with venserie = 1 out of Stocks2 and counts them
		/// from the compras table instead.
		/// </summary>
		private bool _llSeries = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_series"));
		/// <summary>
		/// Selects the per-warehouse mode in _ReportFile, _ReportColumns, _DataTable and every
		/// query that adds talla, color or almacen columns.
		/// </summary>
		private bool _lStAlm = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_stalm"));
		private bool _lColor = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_color"));
		/// <summary>
		/// Holds the lPresentarsoloartic option as last read by _Buscar_Articulos, so
		/// _ReportColumns sees the value from the most recent data load.
		/// </summary>
		private bool llSeries;

		#region Metodos Privados
		/// <summary>
		/// tldTranslate is not read here; the captions always come from the fixed map below, keyed
		/// by the column names that _DataTable produces.
		/// </summary>
		override public void _SetColumnCaptions(System.Collections.Generic.Dictionary<string, string> tldTranslate = null) {
			Dictionary<string, string> dictionary = new Dictionary<string, string>(){ 
				{"nombre_almacen", "Nombre almacén"},
				{"final", "Existencias"},
				{"minimo", "Stock Mínimo"},
				{"maximo", "Stock Máximo"},
				{"pedido", "Pedido Máximo"},
				{"penserv", "Pen. Serv"},
				{"entreg", "Entrega"},
				{"penrec", "Pen. Recibir"},
				{"recep", "Recepción"}
			};
			base._SetColumnCaptions(dictionary);
		}
		#endregion

		#region Metodos Publicos
		/// <summary>
		/// Report layout opc2 goes with the warehouse mode's columns, and opc1 with the per-article
		/// columns that include pedido and the pending quantities.
		/// </summary>
		public override string _ReportFile {
			get {
				if (!_lStAlm)
					return "list_articulos_bajo_minimos.opc1.report";
				else
					return "list_articulos_bajo_minimos.opc2.report";
			}
		}

		/// <summary>
		/// Each get rebuilds _dicDefEntidades, which ties the key columns to the CODIGO field of
		/// GESTION tables. The column list mirrors the fields that _DataTable returns for the
		/// active mode.
		/// </summary>
		public override List<string> _ReportColumns {
			get {
				var llIncluirbaja = this._Opcion_Logico("lIncluirarticulosde");
				var llStockPendienteRecibir = this._Opcion_Logico("lIncluirstockpendie1");
				var llStockPendienteServir = this._Opcion_Logico("lIncluirstockpendie");
				this._dicDefEntidades = new Dictionary<string, IDefEntidad>();
				List<string> vcColumnsUsed;
				if (_lStAlm) {
					vcColumnsUsed = new List<string>() {
						"articulo",
						"nombre",
						"talla",
						"color",
						"almacen",
						"nombre_almacen",
						"final",
						"minimo",
						"maximo"
					};
					// talla and color are dropped when color is disabled in the settings, or when
					// the only-serialized option was on at the last _Buscar_Articulos call.
					if (!_lColor || llSeries) {
						vcColumnsUsed.Remove("talla");
						vcColumnsUsed.Remove("color");
					}

					this._dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					this._dicDefEntidades.Add("almacen", new DefEntidad() { _DB = "GESTION", _Tabla = "ALMACEN", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
				} else {
					vcColumnsUsed = new List<string>() {
						"articulo",
						"nombre",
						"final",
						"minimo",
						"maximo",
						"pedido"
					};

					this._dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					// The pending columns are listed only when their options are on; with an
					// option off, the matching _Pendent_ query adds 1 = 2 and the values stay at
					// zero.
					if (llStockPendienteRecibir) {
						vcColumnsUsed.Add("penrec");
						vcColumnsUsed.Add("recep");
					}
					if (llStockPendienteServir) {
						vcColumnsUsed.Add("penserv");
						vcColumnsUsed.Add("entreg");
					}
					// This option also removes the a.baja = 0 condition in _Buscar_Articulos, so
					// the baja flag is only meaningful when it is on.
					if (llIncluirbaja) {
						vcColumnsUsed.Add("baja");
					}
				}
				return vcColumnsUsed;
			}
		}

		/// <summary>
		/// Attaches the unit mask to the quantity columns as an extended property, then lets the
		/// base class apply masks. The date columns recep and entreg get no mask.
		/// </summary>
		public override void _SetColumnMasks() {
			if (_Resultados == null)
				return;
			for (int lnColumna = 0; lnColumna <= _Resultados.Columns.Count - 1; lnColumna++) {
				// This is the same column as _Resultados.Columns[lnColumna]; the array is rebuilt
				// on every pass only to reach it as a DataColumn.
				var data = _Resultados.Columns.Cast<DataColumn>().ToArray()[lnColumna];
				string lcDataTextRead = _Resultados.Columns[lnColumna].ColumnName.ToString().Trim();
				if (lcDataTextRead == "final" || lcDataTextRead == "minimo" || lcDataTextRead == "maximo" || lcDataTextRead == "pedido" || lcDataTextRead == "penrec" || lcDataTextRead == "penserv") {
					// ExtendedProperties.Add throws if "Mascara" is already present, so this must
					// run only once per result table.
					data.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
				}
			}
			base._SetColumnMasks();
		}

		/// <summary>
		/// toControlsOpciones is dereferenced with no null check, so callers must pass it even
		/// though it has a default.
		/// </summary>
		public override void _SetDefaultValues(System.Collections.Generic.Dictionary<string, object> toControlsFiltros = null, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null) {
			// In warehouse mode the breakdown checkbox is forced on and hidden, because stock is
			// always grouped by almacen in that mode.
			if (_lStAlm && toControlsOpciones.ContainsKey("chDesglosarporalmace")) {
				ewcheckbox loCheckbox = (ewcheckbox)toControlsOpciones["chDesglosarporalmace"];
				loCheckbox.Checked = true;
				loCheckbox.Visible = false;
			}

			// Pending-to-serve is on by default, so by default open sales orders reduce the
			// projected stock.
			if (toControlsOpciones.ContainsKey("chIncluirstockpendie"))
				((ewcheckbox)toControlsOpciones["chIncluirstockpendie"]).Checked = true;

            if (toControlsOpciones.ContainsKey("chIncluirstockpendie1")) {
                ewcheckbox loCheckbox = (ewcheckbox)toControlsOpciones["chIncluirstockpendie1"];
                // Under _lTorbetro the pending-to-receive option is forced off and hidden, so
                // _Pendent_Rebre returns no rows.
                if (_lTorbetro) {
                    loCheckbox.Checked = false;
                    loCheckbox.Visible = false;
                } else {
                    loCheckbox.Checked = true;
                }
            }

            // Under _lTorbetro the include-baja option is forced off and hidden, and the
            // only-serialized option is hidden without changing its checked state.
            if (_lTorbetro) {
				if (toControlsOpciones.ContainsKey("chIncluirarticulosde")) {
					ewcheckbox loCheckbox = (ewcheckbox)toControlsOpciones["chIncluirarticulosde"];
					loCheckbox.Visible = false;
					loCheckbox.Checked = false;
				}
				if (toControlsOpciones.ContainsKey("chPresentarsoloartic"))
					((ewcheckbox)toControlsOpciones["chPresentarsoloartic"]).Visible = false;
			}
			// With lIncluirarticulosco checked, _DataTable drops its final >= 0 condition, so
			// articles with negative stock also appear.
			if (toControlsOpciones.ContainsKey("chIncluirarticulosco"))
				((ewcheckbox)toControlsOpciones["chIncluirarticulosco"]).Checked = true;
		}

		/// <summary>
		/// The getter always returns a new single-entry map. A value passed to the setter goes to
		/// the base class and is not read back here.
		/// </summary>
		public override Dictionary<string, string> _NavigateButtons {
			get {
				return new Dictionary<string, string>() { { "Articulo", "Ver artículo" } };
			}
			set {
				base._NavigateButtons = value;
			}
		}

		/// <summary>
		/// Opens the article screen for the selected row. Rows without a minimo value are rejected
		/// with a message.
		/// </summary>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow) {
			if (trRow == null) return;
			var loEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));
			if (tcKeyNavigate == "Articulo") {
				string lcArticulo = Convert.ToString(trRow["articulo"]);

				// Breakdown rows added in _DataTable never set minimo, and they carry a warehouse
				// code in articulo; this test keeps those rows from opening an article.
				if (trRow["minimo"] != DBNull.Value && !string.IsNullOrWhiteSpace(lcArticulo)) {
					_Navegar(Clases.Listados.Pantalla.Articulo, new List<string>() { lcArticulo }, null);
				} else {
					FUNCTIONS._MessageBox("No está situado en una linea de artículo.", "Listado mínimos", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// All four source tables are fetched first in both modes. The pending queries return no
		/// rows when their option is off, so the left joins then fill in 0 and 1900-01-01.
		/// </summary>
		public override DataTable _DataTable() {
			DataTable tdtStocks = new DataTable();
			DataTable tdtArticulos = new DataTable();
			DataTable tdtPendRebre = new DataTable();
			DataTable tdtPendServir = new DataTable();
			var llDesglosado = _Opcion_Logico("lDesglosarporalmace", false);
			var llStock = _Opcion_Logico("lIncluirarticulosco", false);

			tdtArticulos = _Buscar_Articulos();
			tdtStocks = _Buscar_Stock();
			tdtPendRebre = _Pendent_Rebre();
			tdtPendServir = _Pendent_Servir();


			// Per-article mode: stock is summed over warehouses, then enriched in three stacked
			// left joins: stock, pending to receive and pending to serve.
			if (_lStAlm == false) {

				//Agrupamos el stock por artículo
				var td_ArticulosAgrupadas = (from item in tdtStocks.AsEnumerable()
											 group item by new { articulo = item.Field<string>("articulo") } into g
											 select new {
												 articulo = g.Key.articulo,
												 final = g.Sum(x => x.Field<decimal>("final"))
											 }).__CopyToDataTable();

				//Añadimos a cada artículo su stock y las cantidades pendientes de recibir y de servir
				var PedidosDeserviciosAgrupados = (from a in
													   (from a in
															(from a in tdtArticulos.AsEnumerable()
															 join b in td_ArticulosAgrupadas.AsEnumerable()
															 on new { articulo = a.Field<string>("articulo") } equals new { articulo = b.Field<string>("articulo") }
															 into leftJoin
															 from c in leftJoin.DefaultIfEmpty()
															 select new {
																 // Left join, so an article with no stock rows still
																 // appears with final = 0.
																 articulo = a.Field<string>("articulo"),
																 final = c == null ? Convert.ToDecimal(0) : c.Field<decimal>("final")
															 }).__CopyToDataTable().AsEnumerable()
														join b in tdtPendRebre.AsEnumerable()
														on new { articulo = a.Field<string>("articulo") } equals new { articulo = b.Field<string>("articulo") }
														into leftJoin
														from c in leftJoin.DefaultIfEmpty()
														select new {
															// 1900-01-01 stands in for the date when there is no
															// pending purchase order, since the column is read
															// as a non-nullable DateTime.
															articulo = a.Field<string>("articulo"),
															final = a.Field<decimal>("final"),
															penrec = c == null ? Convert.ToDecimal(0) : c.Field<decimal>("penrec"),
															recep = c == null ? new DateTime(1900, 1, 1) : c.Field<DateTime>("recep")
														}).__CopyToDataTable().AsEnumerable()
												   join b in tdtPendServir.AsEnumerable()
												   on new { articulo = a.Field<string>("articulo") } equals new { articulo = b.Field<string>("articulo") }
												   into leftJoin
												   from c in leftJoin.DefaultIfEmpty()
												   select new {
													   // The final join adds pending-to-serve on the same
													   // article key, keeping the values already merged.
													   articulo = a.Field<string>("articulo"),
													   final = a.Field<decimal>("final"),
													   penrec = a.Field<decimal>("penrec"),
													   recep = a.Field<DateTime>("recep"),
													   penserv = c == null ? Convert.ToDecimal(0) : c.Field<decimal>("penserv"),
													   entreg = c == null ? new DateTime(1900, 1, 1) : c.Field<DateTime>("entreg")
												   }).__CopyToDataTable();

				//Obtener el articulo con el stock calculado 
				var td_resultado_aux = (from a in tdtArticulos.AsEnumerable()
										join b in PedidosDeserviciosAgrupados.AsEnumerable()
										on new { articulo = a.Field<string>("articulo") } equals new { articulo = b.Field<string>("articulo") }
										into leftJoin
										from c in leftJoin.DefaultIfEmpty()
										select new {
											// stock is projected as final + penrec - penserv.
											// pedido tops up to maximo: with maximo 50, final 10,
											// penrec 15 and penserv 5, stock = 20 and pedido = 50
											// - 10 - 15 + 5 = 30. When maximo is 0 or there is no
											// match, pedido is simply maximo.
											articulo = a.Field<string>("articulo"),
											nombre = a.Field<string>("nombre"),
											minimo = a.Field<decimal>("minimo"),
											maximo = a.Field<decimal>("maximo"),
											final = c == null ? Convert.ToDecimal(0) : c.Field<decimal>("final"),
											pedido = (c != null && a.Field<decimal>("maximo") > 0) ?
													  a.Field<decimal>("maximo") - c.Field<decimal>("final")
													  - c.Field<decimal>("penrec") + c.Field<decimal>("penserv") :
													  a.Field<decimal>("maximo"),
											stock = c == null ? Convert.ToDecimal(0) :
													 c.Field<decimal>("final") + c.Field<decimal>("penrec") - c.Field<decimal>("penserv"),
											baja = a.Field<bool>("baja"),
											penrec = c == null ? Convert.ToDecimal(0) : c.Field<decimal>("penrec"),
											recep = c == null ? new DateTime(1900, 01, 01) : c.Field<DateTime>("recep"),
											penserv = c == null ? Convert.ToDecimal(0) : c.Field<decimal>("penserv"),
											entreg = c == null ? new DateTime(1900, 01, 01) : c.Field<DateTime>("entreg")
										}).__CopyToDataTable();

				// Keeps rows whose projected stock is below minimo; for example, stock 20 is
				// listed when minimo is 25 but not when it is 20. articulo2 and nombre2 copy the
				// article so that breakdown rows can sort under it, and bold marks the article
				// rows when breaking down.
				var td_resultado_final = (from a in td_resultado_aux.AsEnumerable()
										  where (llStock == false ? a.Field<decimal>("final") >= 0 : true) && a.Field<decimal>("stock") < a.Field<decimal>("minimo")
										  select new {
											  articulo = a.Field<string>("articulo"),
											  nombre = a.Field<string>("nombre"),
											  minimo = a.Field<decimal>("minimo"),
											  maximo = a.Field<decimal>("maximo"),
											  final = a.Field<decimal>("final"),
											  pedido = a.Field<decimal>("pedido"),
											  stock = a.Field<decimal>("stock"),
											  baja = a.Field<bool>("baja"),
											  penrec = a.Field<decimal>("penrec"),
											  recep = a.Field<DateTime>("recep"),
											  penserv = a.Field<decimal>("penserv"),
											  entreg = a.Field<DateTime>("entreg"),
											  articulo2 = a.Field<string>("articulo"),
											  nombre2 = a.Field<string>("nombre"),
											  bold = llDesglosado
										  }).__CopyToDataTable();

				// The breakdown first makes sure each listed article has a stock row for every
				// filtered warehouse, adding rows with 0 where missing. It then appends one
				// non-bold child row per stock row, with the warehouse code and name in the
				// articulo and nombre columns.
				if (llDesglosado) {
					DataTable tdt_aux = td_resultado_final.Copy();
					DataTable tdt_almacenes = _Buscar_Almacenes();
					// tdt_stocks has almacen and nomalm here because _Buscar_Stock adds them
					// whenever lDesglosarporalmace is on.
					DataTable tdt_stocks = tdtStocks.Copy();
					DataRow loDataRow;
					bool existe = false;

					foreach (DataRow loRow in tdt_aux.Rows) {
						foreach (DataRow loRowAlm in tdt_almacenes.Rows) {
							var filtro = " articulo = '" + loRow["articulo"].ToString().Trim() + "' and almacen = '" + loRowAlm["codigo"].ToString().Trim() + "' ";
							// This loop only detects whether any matching stock row exists for the
							// current article and warehouse pair.
							foreach (DataRow stock in tdt_stocks.Select(filtro)) {
								existe = true;
							}
							if (!existe) {
								loDataRow = tdt_stocks.NewRow();
								loDataRow["articulo"] = loRow["articulo"];
								loDataRow["almacen"] = loRowAlm["codigo"];
								loDataRow["nomalm"] = loRowAlm["nombre"];
								loDataRow["final"] = 0;
								tdt_stocks.Rows.Add(loDataRow);
							}
							// Reset for each warehouse, so a match found for one warehouse doesn't
							// hide a missing row in the next.
							existe = false;
						}
					}
					// Compares every listed article with every stock row, so the cost grows as
					// articles × stock rows.
					foreach (DataRow loRow in tdt_aux.Rows) {
						foreach (DataRow loRowDes in tdt_stocks.Rows) {
							if (loRow["articulo"].ToString().Trim() == loRowDes["articulo"].ToString().Trim()) {
								loDataRow = td_resultado_final.NewRow();
								loDataRow["articulo2"] = loRow["articulo"];
								loDataRow["nombre2"] = loRow["nombre"];
								loDataRow["articulo"] = loRowDes["almacen"];
								loDataRow["nombre"] = loRowDes["nomalm"];
								loDataRow["final"] = loRowDes["final"];
								loDataRow["bold"] = false;
								td_resultado_final.Rows.Add(loDataRow);
							}
						}
					}
					// Parent and child rows share articulo2, so sorting on it groups each
					// article's warehouse rows with it. ToTable is needed because setting a
					// DefaultView sort does not reorder the table's Rows.
					td_resultado_final.DefaultView.Sort = " articulo2 ASC ";
					td_resultado_final = td_resultado_final.DefaultView.ToTable();


				}

				return td_resultado_final;



			} else {
				//Saco los máximos i mínimos por cada articulo, almacen, talla, color
				var td_max_min = (from a in this._Buscar_Max_Min().AsEnumerable()
								  join b in tdtStocks.AsEnumerable()
									  on new {
										  articulo = a.Field<string>("articulo"),
										  almacen = a.Field<string>("almacen"),
										  talla = a.Field<string>("talla"),
										  color = a.Field<string>("color")
									  }
										equals new {
											articulo = b.Field<string>("articulo"),
											almacen = b.Field<string>("almacen"),
											talla = b.Field<string>("talla"),
											color = b.Field<string>("color")
										}
									  into leftJoin
								  from c in leftJoin.DefaultIfEmpty()
								  select new {
									  articulo = a.Field<string>("articulo"),
									  almacen = a.Field<string>("almacen"),
									  nomalm = a.Field<string>("nomalm"),
									  minimo = a.Field<decimal>("minimo"),
									  maximo = a.Field<decimal>("maximo"),

									  talla = a.Field<string>("talla"),
									  color = a.Field<string>("color"),

									  final = c == null ? Convert.ToDecimal(0) : c.Field<decimal>("final")
								  }).__CopyToDataTable();


				//Obtener el articulo con el stock calculado 
				var td_resultado_aux = (from a in
											(from a in
												 (from a in
													  (from a in
														   (from a in tdtArticulos.AsEnumerable()
															join b in td_max_min.AsEnumerable()
															  on new { articulo = a.Field<string>("articulo") } equals new { articulo = b.Field<string>("articulo") }
															select new {
																// Inner join: only articles that passed
																// _Buscar_Articulos and have a stoalmmm row go on to
																// the later steps.
																articulo = a.Field<string>("articulo"),
																nombre = a.Field<string>("nombre"),
																baja = a.Field<bool>("baja"),
																aviso = a.Field<bool>("aviso"),
																venserie = a.Field<bool>("venserie"),

																almacen = b.Field<string>("almacen"),
																final = b.Field<decimal>("final"),
																nombre_almacen = b.Field<string>("nomalm"),
																minimo = b.Field<decimal>("minimo"),
																maximo = b.Field<decimal>("maximo"),
																talla = b.Field<string>("talla"),
																color = b.Field<string>("color")
															}).__CopyToDataTable().AsEnumerable()
													   join b in tdtPendRebre.AsEnumerable()
													   on new {
														   articulo = a.Field<string>("articulo"),
														   almacen = a.Field<string>("almacen"),
														   talla = a.Field<string>("talla"),
														   color = a.Field<string>("color")
													   }
														 equals new {
															 articulo = b.Field<string>("articulo"),
															 almacen = b.Field<string>("almacen"),
															 talla = b.Field<string>("talla"),
															 color = b.Field<string>("color")
														 }
													   into leftJoin
													   from c in leftJoin.DefaultIfEmpty()
													   select new {
														   // _Pendent_Rebre groups by talla, color and almacen
														   // in this mode, so the join keys line up one to one.
														   articulo = a.Field<string>("articulo"),
														   nombre = a.Field<string>("nombre"),
														   baja = a.Field<bool>("baja"),
														   aviso = a.Field<bool>("aviso"),
														   venserie = a.Field<bool>("venserie"),
														   almacen = a.Field<string>("almacen"),
														   final = a.Field<decimal>("final"),
														   nombre_almacen = a.Field<string>("nombre_almacen"),
														   minimo = a.Field<decimal>("minimo"),
														   maximo = a.Field<decimal>("maximo"),
														   talla = a.Field<string>("talla"),
														   color = a.Field<string>("color"),
														   penrec = c == null ? Convert.ToDecimal(0) : c.Field<decimal>("penrec"),
														   recep = c == null ? new DateTime(1900, 1, 1) : c.Field<DateTime>("recep")
													   }).__CopyToDataTable().AsEnumerable()
												  join b in tdtPendServir.AsEnumerable()
												  on new {
													  articulo = a.Field<string>("articulo"),
													  almacen = a.Field<string>("almacen"),
													  talla = a.Field<string>("talla"),
													  color = a.Field<string>("color")
												  } equals new {
													  articulo = b.Field<string>("articulo"),
													  almacen = b.Field<string>("almacen"),
													  talla = b.Field<string>("talla"),
													  color = b.Field<string>("color")
												  }
												  into leftJoin
												  from c in leftJoin.DefaultIfEmpty()
												  select new {
													  articulo = a.Field<string>("articulo"),
													  nombre = a.Field<string>("nombre"),
													  baja = a.Field<bool>("baja"),
													  aviso = a.Field<bool>("aviso"),
													  venserie = a.Field<bool>("venserie"),
													  almacen = a.Field<string>("almacen"),
													  final = a.Field<decimal>("final"),
													  nombre_almacen = a.Field<string>("nombre_almacen"),
													  minimo = a.Field<decimal>("minimo"),
													  maximo = a.Field<decimal>("maximo"),
													  talla = a.Field<string>("talla"),
													  color = a.Field<string>("color"),
													  penrec = a.Field<decimal>("penrec"),
													  recep = a.Field<DateTime>("recep"),
													  penserv = c == null ? Convert.ToDecimal(0) : c.Field<decimal>("penserv"),
													  entreg = c == null ? new DateTime(1900, 1, 1) : c.Field<DateTime>("entreg")
												  }).__CopyToDataTable().AsEnumerable()
											 select new {
												 // final is replaced here by the projected value: for
												 // example, 3 in stock + 2 to receive - 1 to serve =
												 // 4, which is listed when minimo is 6. The reported
												 // final is therefore projected, not physical, stock.
												 articulo = a.Field<string>("articulo"),
												 nombre = a.Field<string>("nombre"),
												 baja = a.Field<bool>("baja"),
												 almacen = a.Field<string>("almacen"),
												 nombre_almacen = a.Field<string>("nombre_almacen"),
												 minimo = a.Field<decimal>("minimo"),
												 maximo = a.Field<decimal>("maximo"),
												 talla = a.Field<string>("talla"),
												 color = a.Field<string>("color"),
												 final = a.Field<decimal>("final") + a.Field<decimal>("penrec") - a.Field<decimal>("penserv")
											 }).__CopyToDataTable().AsEnumerable()
										where (llStock == false ? a.Field<decimal>("final") >= 0 : true) && a.Field<decimal>("final") < a.Field<decimal>("minimo")
										select new {
											articulo = a.Field<string>("articulo"),
											nombre = a.Field<string>("nombre"),
											almacen = a.Field<string>("almacen"),
											nombre_almacen = a.Field<string>("nombre_almacen"),
											final = a.Field<decimal>("final"),
											minimo = a.Field<decimal>("minimo"),
											maximo = a.Field<decimal>("maximo"),
											talla = a.Field<string>("talla"),
											color = a.Field<string>("color")
										}).__CopyToDataTable();

				// Sorted by article, then talla, color and warehouse; ToTable makes the sort part
				// of the returned rows.
				td_resultado_aux.DefaultView.Sort = " articulo ASC, talla ASC, color ASC, almacen ASC ";
				return td_resultado_aux.DefaultView.ToTable();
			}
		}

		/// <summary>
		/// Método que retorna las unidades pendientes de recibir de los pedidos de compra
		/// </summary>
		/// <returns>table</returns> 		
		private DataTable _Pendent_Rebre() {
			DataTable ltDt = new DataTable();
			string lcsql = string.Empty;
			var llStockPendienteRecibir = this._Opcion_Logico("lIncluirstockpendie1");
			// Sums the units still to be received (unidades - servidas) from open purchase order
			// lines, with recep as the latest entrega date. In warehouse mode it also groups by
			// talla, color and almacen to match the join keys. The PenRec alias is read later as
			// penrec, because DataTable column lookup by name ignores case.
			lcsql = " SELECT d.articulo ";
			if (_lStAlm) {
				lcsql += ", d.talla, d.color, c.almacen";
			}
			lcsql += ", MAX(a.nombre) as nombre, MAX(a.minimo) as minimo , MAX(a.maximo) as maximo, ";
			lcsql += " MAX(c.entrega) as recep, SUM(d.unidades-d.servidas) AS PenRec ";
			lcsql += " FROM " + DB.SQLDatabase("GESTION", "d_pedico") + " d ";
			lcsql += " INNER JOIN " + DB.SQLDatabase("GESTION", "c_pedico") + " c ON d.empresa = c.empresa AND d.numero = c.numero ";
			lcsql += " INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " a ON d.articulo = a.codigo ";
			lcsql += " WHERE ";
			lcsql += @global.EW_GLOBAL._Consolida("c.Empresa", true) + " ";
			// Only orders that are neither cancelled nor traspasado count. The <> 0 test keeps
			// negative balances too, and these lower the sum.
			lcsql += " AND c.cancelado = 0 AND c.traspasado = 0 ";
			lcsql += " AND (d.unidades-d.servidas) <> 0 ";
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "FAMILIA", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "MARCA", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
			lcsql += (!llStockPendienteRecibir ? " AND 1 = 2 " : ""); // no lanzar esta consulta si no se quiere ver el stock a recibir
			lcsql += " GROUP BY d.articulo ";
			if (_lStAlm) {
				lcsql += ", d.talla, d.color, c.almacen";
			}

			DB.SQLExec(lcsql, ref ltDt);

			return ltDt;
		}

		private DataTable _Pendent_Servir() {

			DataTable ltDt = new DataTable();
			string lcsql = string.Empty;
			var llStockPendienteServir = this._Opcion_Logico("lIncluirstockpendie");
			// Same shape as _Pendent_Rebre, built from sales orders, whose header join also needs
			// letra. entreg is the latest entrega and PenServ is read later as penserv.
			lcsql = " SELECT d.articulo ";
			if (_lStAlm) {
				lcsql += ", d.talla, d.color, c.almacen";
			}
			lcsql += ", MAX(a.nombre) as nombre, MAX(a.minimo) as minimo, MAX(a.maximo) as maximo, ";
			lcsql += " MAX(c.entrega) as entreg, ";
			lcsql += " SUM(d.unidades-d.servidas) AS PenServ ";
			lcsql += " FROM " + DB.SQLDatabase("GESTION", "d_pedive") + " d ";
			lcsql += " INNER JOIN " + DB.SQLDatabase("GESTION", "c_pedive") + " c ON d.empresa = c.empresa AND d.numero = c.numero AND d.letra = c.letra ";
			lcsql += " INNER JOIN  " + DB.SQLDatabase("GESTION", "articulo") + " a ON d.articulo = a.codigo ";
			lcsql += " WHERE ";
			lcsql += @global.EW_GLOBAL._Consolida("c.Empresa", true) + " ";
			lcsql += " AND c.cancelado = 0 AND c.traspasado = 0 ";
			lcsql += " AND (d.unidades-d.servidas) <> 0 ";
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "FAMILIA", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "MARCA", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "d", "articulo", _Operador_Condicional.And, false);
			// Lines whose tipo_iva is two spaces are left out of the pending-to-serve total.
			lcsql += " AND d.tipo_iva <> SPACE(2) ";
			lcsql += (!llStockPendienteServir ? " AND 1 = 2 " : ""); // no lanzar esta consulta si no se quiere ver el stock a servir
			lcsql += " GROUP BY d.articulo ";
			if (_lStAlm) {
				lcsql += ", d.talla, d.color, c.almacen";
			}

			DB.SQLExec(lcsql, ref ltDt);

			return ltDt;
		}
		#endregion

		#region Metodos Privados 	

		private DataTable _Buscar_Articulos() {
			DataTable ltDt = new DataTable();
			string lcsql = string.Empty;
			// Setting the field here is what _ReportColumns relies on, so the columns follow the
			// option as it was at the last data load.
			llSeries = this._Opcion_Logico("lPresentarsoloartic");
			var llIncluirbaja = this._Opcion_Logico("lIncluirarticulosde");
			var llAviso = this._Opcion_Logico("lPresentarsoloartic1");
			// Base article list with the minima and maxima for per-article mode. Only rows with
			// a.stock = 0 are returned, ordered by code.
			lcsql = "SELECT a.codigo as articulo, a.nombre, a.minimo, a.maximo, a.baja, a.aviso, a.venserie ";
			lcsql += " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ";
			lcsql += " WHERE a.stock = 0 ";

			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "FAMILIA", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "MARCA", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "CODIGO", _Operador_Condicional.And, false);
			if (llIncluirbaja == false)
				lcsql += " AND a.baja = 0 ";
			if (llSeries)
				lcsql += " AND a.venserie = 1 ";
			// The aviso filter only applies when _lTorbetro is false, matching _SetDefaultValues,
			// which hides related options under _lTorbetro.
			if (!_lTorbetro)
				if (llAviso)
					lcsql += " AND a.aviso = 1 ";
			lcsql += "ORDER BY a.codigo ";
			DB.SQLExec(lcsql, ref ltDt);

			return ltDt;
		}

		private DataTable _Buscar_Stock() {
			DataTable ltDt = new DataTable();
			string lcsql = string.Empty;
			// Sums Stocks2.final by article, adding talla and color in warehouse mode, and almacen
			// with its name when breaking down or in warehouse mode. These columns must match the
			// keys that _DataTable joins and filters on.
			lcsql = " SELECT s.articulo ";
			if (_lStAlm)
			{
				lcsql += ", s.talla, s.color ";
			}
			if (_Opcion_Logico("lDesglosarporalmace", false) || _lStAlm) {
				lcsql += ", s.almacen, MAX(a.nombre) as nomalm ";
			}
			lcsql += ", SUM(s.final) as final ";
			lcsql += " FROM " + DB.SQLDatabase("GESTION", "Stocks2") + " s ";
			lcsql += " INNER JOIN " + DB.SQLDatabase("GESTION", "almacen") + " a ON s.almacen = a.codigo ";
			lcsql += " INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " ar ON s.articulo = ar.codigo ";
			lcsql += " WHERE ";
			lcsql += @global.EW_GLOBAL._Consolida("s.Empresa", true) + " ";
			lcsql += (_llSeries ? " and ar.venserie=0 " : "");
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "s", "almacen", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "s", "articulo", _Operador_Condicional.And, false);
			lcsql += " GROUP BY s.articulo ";
			if (_lStAlm) {
				lcsql += ", s.talla, s.color ";
			}
			if (_Opcion_Logico("lDesglosarporalmace", false) || _lStAlm) {
				lcsql += ", s.almacen ";
			}

			DB.SQLExec(lcsql, ref ltDt);

			if (_llSeries) {
				DataTable ltDtSinUd = new DataTable();
				// For serialized articles, each compras row with an empty baja and a warehouse
				// match counts as one unit, grouped the same way as the main query, so the two
				// result sets share columns.
				lcsql = " select a.codigo as articulo ";
				if (_lStAlm) {
					lcsql += ", COALESCE(b.talla,'') as talla, COALESCE(b.color,'') as color ";
				}
				if (_Opcion_Logico("lDesglosarporalmace", false) || _lStAlm) {
					lcsql += ", b.almacen, max(c.nombre) as nomalm ";
				}
				lcsql += ", COALESCE(sum(1.0), 0.0) as final ";
				lcsql += "from " + DB.SQLDatabase("GESTION", "articulo") + " a ";
				lcsql += "left join " + DB.SQLDatabase("comunes", "compras") + " b on a.codigo=b.articulo ";
				lcsql += "inner join " + DB.SQLDatabase("gestion", "almacen") + " c on b.almacen=c.codigo ";
				lcsql += "where a.venserie=1 and a.stock=0 and a.modelo='' and b.baja='' ";
				lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "FAMILIA", _Operador_Condicional.And, false);
				lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "SUBFAMILIA", _Operador_Condicional.And, false);
				lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "MARCA", _Operador_Condicional.And, false);
				lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "CODIGO", _Operador_Condicional.And, false);
				lcsql += " group by a.codigo ";
				if (_lStAlm) {
					lcsql += ", COALESCE(b.talla,''), COALESCE(b.color,'') ";
				}
				if (_Opcion_Logico("lDesglosarporalmace", false) || _lStAlm) {
					lcsql += ", b.almacen ";
				}
				DB.SQLExec(lcsql, ref ltDtSinUd);
				if (ltDtSinUd.Rows.Count > 0) {
					// The tables have no primary key, so Merge appends these rows rather than
					// matching them against existing ones.
					ltDt.Merge(ltDtSinUd);
				}
				// The appended rows land at the end, so the table is re-sorted on the same
				// grouping columns and materialized with ToTable.
				ltDt.DefaultView.Sort = " articulo ";
				if (_lStAlm) {
					ltDt.DefaultView.Sort += ", talla, color ";
				}
				if (_Opcion_Logico("lDesglosarporalmace", false) || _lStAlm) {
					ltDt.DefaultView.Sort += ", almacen";
				}
				ltDt = ltDt.DefaultView.ToTable();
			}
			return ltDt;
		}





		/// <summary>
		/// Per-warehouse minima and maxima for every article, talla and color, with the warehouse
		/// name. Only the warehouse and article filters are applied.
		/// </summary>
		private DataTable _Buscar_Max_Min() {
			DataTable ltDt = new DataTable();
			string lcsql = string.Empty;
			lcsql = " SELECT a.articulo, a.minimo, a.maximo, alm.codigo as almacen, alm.nombre as nomalm, a.talla, a.color ";

			lcsql += " FROM " + DB.SQLDatabase("GESTION", "stoalmmm") + " a ";
			lcsql += " INNER JOIN " + DB.SQLDatabase("GESTION", "almacen") + " alm ON a.almacen = alm.codigo ";
			lcsql += " WHERE 1=1 ";

			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "a", "almacen", _Operador_Condicional.And, false);
			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "articulo", _Operador_Condicional.And, false);

			DB.SQLExec(lcsql, ref ltDt);

			return ltDt;
		}

		/// <summary>
		/// Filtered warehouses ordered by code; the breakdown adds its zero-stock rows in this
		/// order.
		/// </summary>
		private DataTable _Buscar_Almacenes() {
			DataTable ltDt = new DataTable();
			string lcsql = string.Empty;
			lcsql = " SELECT a.codigo, a.nombre ";

			lcsql += " FROM " + DB.SQLDatabase("GESTION", "almacen") + " a ";
			lcsql += " WHERE 1=1 ";

			lcsql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "a", "codigo", _Operador_Condicional.And, false);

			lcsql += " ORDER BY a.codigo ";

			DB.SQLExec(lcsql, ref ltDt);

			return ltDt;
		}
		#endregion
	}
}
