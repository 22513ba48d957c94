/*
 * Builds a daily sales report per cash register on top of the Ventas base listing. _DataTable sets
 * a delivery option, loads the base table, drops the operator and delivery columns, sorts the
 * rows, then reshapes them. The option "nAgrupadoDesglosad" picks the layout: 0 sums per register
 * and seller, and any other value breaks each register down by seller. That same option also picks
 * the report file, the report columns and the right-click buttons, so these must all read the same
 * value. _Valid runs before loading and stops a run that has no document type selected.
 */
using System;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados {
	public class VentasCajasDiarias : Ventas {
		
		#region Opciones
		/// <summary>
		/// After the base defaults, this ticks the ticket checkbox and selects index 1 of the
		/// layout combo, but only if those controls are present. The date-range filter is read by
		/// its key unconditionally, so a missing "txtFechaDesdeHasta" throws KeyNotFoundException;
		/// both ends are set to today in the global date format.
		/// </summary>
		public override void _SetDefaultValues(System.Collections.Generic.Dictionary<string, object> toControlsFiltros = null, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null) {
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
			if (toControlsOpciones.ContainsKey("chTicket")) {
				((brinoria.objetos.ewcheckbox)toControlsOpciones["chTicket"]).Checked = true;
			}
			if (toControlsOpciones.ContainsKey("cmbAgrupadoDesglosad")) {
				((brinoria.objetos.ewcombobox)toControlsOpciones["cmbAgrupadoDesglosad"]).SelectedIndex = 1;
			}
			brinoria.txtbox.UserControls.txtFechaDesdeHasta odtFecha = ((brinoria.txtbox.UserControls.txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"]);
			odtFecha._Desde = Convert.ToString(DateTime.Now.ToString(global.EW_GLOBAL._CustomFormatDate));
			odtFecha._Hasta = Convert.ToString(DateTime.Now.ToString(global.EW_GLOBAL._CustomFormatDate));
		}
		#endregion Opciones
		#region INFORMES
		
		/// <summary>
		/// Devuelve el archivo de report, que tendrá más o menos información dependiendo de las Opciones seleccionadas
		/// </summary>
		public override string _ReportFile {
			get {
				// Value 0 goes with _VentasCajasAgrupado in _DataTable and uses the opc1 file; any
				// other value goes with _VentasCajasDesglosado and uses opc2.
				if (_Opcion_Entero("nAgrupadoDesglosad") == 0) {
					return "list_ventas_diarias.opc1.report";
				} else {
					return "list_ventas_diarias.opc2.report";
				}
			}
		}
		
		#endregion INFORMES
		#region INFORMES - API DataTables
		
		public override DataTable _DataTable() {
			DataTable ldtResult = new DataTable();
			int lnValue;
			// Con este valor fijo lo mostrará entregado y pendiente
			 lnValue = 0;
			if (_Opciones.ContainsKey("nPedidoEntregacomb")) {
			 lnValue = _Opcion_Entero("nPedidoEntregacomb");
			}
			// The value must be stored under "nPedidoEntrega" before base._DataTable runs so the
			// base query sees it. The code overwrites an existing entry instead of calling Add,
			// which would throw on a duplicate key.
			if (_Opciones.ContainsKey("nPedidoEntrega")) {
				_Opciones["nPedidoEntrega"] = lnValue;
			} else {
				_Opciones.Add("nPedidoEntrega", lnValue);
			}
			ldtResult = base._DataTable();
			// DataColumnCollection.Remove throws ArgumentException if a column is absent, so the
			// base table must contain all three.
			ldtResult.Columns.Remove("operario");
			ldtResult.Columns.Remove("nombreoperario");
			ldtResult.Columns.Remove("entrega");
			// An empty table is returned as it is, with the base columns minus the three removed,
			// and is not grouped.
			if (ldtResult.Rows.Count > 0) {
				ldtResult.DefaultView.Sort = $"caja ASC, vendedor ASC, fecha ASC, serie ASC, documento ASC ";
				// ToTable fixes the sort order in a new table; the breakdown depends on it because
				// it detects register changes row by row.
				ldtResult = ldtResult.DefaultView.ToTable();
				if (_Opcion_Entero("nAgrupadoDesglosad") != 0) {
					ldtResult = _VentasCajasDesglosado(ldtResult);
				} else {
					ldtResult = _VentasCajasAgrupado(ldtResult);
				}
			}
			return ldtResult;
		}
		
		/// <summary>
		/// Agrupa desglosado
		/// </summary>
		/// <returns>DataTable con los datos agrupados</returns>
		private DataTable _VentasCajasDesglosado(DataTable ldtResult) {
			DataTable ldtResultado = new DataTable();
			string lcCurrentBlock = String.Empty;
			
			// Amount columns to total: divisa_importe is added only when a single currency is
			// configured and it differs from the company currency.
			var lstImporte = new System.Collections.Generic.List<string>();
			lstImporte.Add("importe");
			if(!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != global.EW_GLOBAL._Moneda._Codigo) {
				lstImporte.Add("divisa_importe");
			}
			
			ldtResult = brinoria.listados.Clases.ExtensionesListados.__Agrupar(ldtResult, "caja", "nombrecaja", lstImporte, true, true, true);
			ldtResult.Columns["Titulo"].ColumnName = "titulocaja";
			ldtResultado = ldtResult.Clone();
			
			foreach (var myRow in ldtResult.Rows) {
				// Rows with a blank caja are imported unchanged into the result.
				if (!String.IsNullOrWhiteSpace(((System.Data.DataRow)(myRow))["caja"].ToString().Trim())) {
					// lcCurrentBlock holds the last register processed, so each run of rows with
					// the same caja is regrouped once, at its first row, and the rest of that run
					// is skipped.
					if (String.IsNullOrWhiteSpace(lcCurrentBlock) || lcCurrentBlock != ((System.Data.DataRow)(myRow))["caja"].ToString().Trim()) {
						lcCurrentBlock = ((System.Data.DataRow)(myRow))["caja"].ToString().Trim();
						// Single quotes are doubled for the Select filter syntax, e.g. caja O'K
						// becomes caja='O''K'.
						var dataRows = ldtResult.Select("caja='" + lcCurrentBlock.Replace("'", "''") + "'");
						DataTable ldtCajas = new DataTable();
						ldtCajas = ldtResult.Clone();
						// Clone copies only the schema. Dropping the columns added by the first
						// grouping gives the per-seller __Agrupar the plain row layout.
						ldtCajas.Columns.Remove("bold");
						ldtCajas.Columns.Remove("titulocaja");
						ldtCajas.Columns.Remove("codtitulo");
						foreach (var myRowCajas in dataRows) {
							ldtCajas.ImportRow(myRowCajas);
						}
						lstImporte.Clear();
						lstImporte.Add("importe");
						if(!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != global.EW_GLOBAL._Moneda._Codigo) {
							lstImporte.Add("divisa_importe");
						}
						// Merge keeps its default schema action of adding missing columns, which
						// brings the per-seller "titulo" column that is renamed below.
						ldtResultado.Merge(brinoria.listados.Clases.ExtensionesListados.__Agrupar(ldtCajas, "vendedor", "nombrevendedor", lstImporte, false, true, true));
					}
				} else {
					if (String.IsNullOrWhiteSpace(((System.Data.DataRow)(myRow))["caja"].ToString().Trim())) {
						ldtResultado.ImportRow((System.Data.DataRow)myRow);
					}
				}
			}
			// Final shape: the code columns are dropped, the register title is renamed to "caja"
			// and the seller title to "vendedor".
			ldtResultado.Columns.Remove("caja");
			ldtResultado.Columns.Remove("nombrecaja");
			ldtResultado.Columns.Remove("vendedor");
			ldtResultado.Columns.Remove("nombrevendedor");
			ldtResultado.Columns["titulocaja"].ColumnName = "caja";
			ldtResultado.Columns["titulo"].ColumnName = "vendedor";
			
			return ldtResultado;
		}
		
		/// <summary>
		/// Agrupa por caja
		/// </summary>
		/// <returns>DataTable con los datos agrupados</returns>
		private DataTable _VentasCajasAgrupado(DataTable ldtResult) {
			DataTable ldtResultado = new DataTable();
			// Rows are grouped by caja, vendedor and divisa; the names are taken with Max and both
			// amounts are summed. For example, two rows for register 01, seller 3, EUR with
			// importe 10 and 15 become one row with importe 25. Field<decimal> throws on DBNull,
			// so both amount columns must be non-null.
			ldtResultado = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(ldtResult.AsEnumerable()
			.GroupBy(item => new {
			caja = item.Field<string>("caja"),
			vendedor = item.Field<string>("vendedor"),
			divisa = item.Field<string>("divisa") })
			.Select(g => new {
			caja = g.Key.caja,
			nombrecaja = g.Max(y => y.Field<string>("nombrecaja")),
			vendedor = g.Key.vendedor,
			nombrevendedor = g.Max(y => y.Field<string>("nombrevendedor")),
			divisa = g.Key.divisa,
			importe = g.Sum(y => y.Field<decimal>("importe")),
			divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")) })
			.OrderBy(c => c.caja));
			
			var lstImporte2 = new System.Collections.Generic.List<string>();
			lstImporte2.Add("importe");
			if(!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != global.EW_GLOBAL._Moneda._Codigo) {
				lstImporte2.Add("divisa_importe");
			}
			// The per-seller sums are grouped again by caja. DataColumnCollection lookup ignores
			// case when the name is unique, so "titulo" finds the title column whichever case
			// __Agrupar used.
			DataTable ldt = brinoria.listados.Clases.ExtensionesListados.__Agrupar(ldtResultado, "caja", "nombrecaja", lstImporte2, true, true, true);
			ldt.Columns.Remove("caja");
			ldt.Columns.Remove("nombrecaja");
			ldt.Columns["titulo"].ColumnName = "caja";
			return ldt;
		}
		
		
		
		#endregion INFORMES - API DataTables
		#region INFORMES - Extras
		
		/// <summary>
		/// Se ejecuta justo antes de lanzar el proceso de cargar los datos
		/// Se puede utilizar para hacer comprobaciones de datos y cancelar el proceso si es necesario
		/// </summary>
		public override bool _Valid() {
			// At least one of ticket, delivery note or invoice must be selected; returning false
			// with _Error_Message set cancels the load.
			if (!_Opcion_Logico("lTicket") && !_Opcion_Logico("lAlbaran") && !_Opcion_Logico("lFactura")) {
				_Error_Message = "Para mostrar el listado, debe seleccionar al menos un tipo de documento";
				return false;
			}
			return true;
		}
		#endregion INFORMES - Extras
		#region INFORMES - Navegar
		/// <summary>
		/// Controla las columnas que se van a pasar al report así como las properties que controlarán si se pueden agrupar
		/// </summary>
		public override System.Collections.Generic.List<string> _ReportColumns {
			get {
				// The dictionary is rebuilt on every read, so the entity definitions always match
				// the current layout option.
				_dicDefEntidades = new System.Collections.Generic.Dictionary<string, brinoria.interficies.IDefEntidad>();
				if (_Opcion_Entero("nAgrupadoDesglosad") == 0) {
					_dicDefEntidades.Add("vendedor", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "VENDEDOR", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					return new System.Collections.Generic.List<string>() { "caja", "vendedor", "nombrevendedor", "divisa", "importe", "divisa_importe" };
				} else {
					_dicDefEntidades.Add("serie", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
					_dicDefEntidades.Add("documento", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
					_dicDefEntidades.Add("cliente", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
					// The factura column is listed only when invoices are selected.
					if (_Opcion_Logico("lFactura", false)) {
						return new System.Collections.Generic.List<string>() { "caja", "vendedor", "serie", "documento", "factura", "fecha", "cliente", "nombrecliente", "divisa", "importe", "divisa_importe" };
					} else {
						return new System.Collections.Generic.List<string>() { "caja", "vendedor", "serie", "documento", "fecha", "cliente", "nombrecliente", "divisa", "importe", "divisa_importe" };
					}
				}
			}
		}
		/// <summary>
		/// Devuelve la información sobre los botones que se mostrarán si se pulsa con el botón derecho
		/// </summary>
		public override System.Collections.Generic.Dictionary<string, string> _NavigateButtons {
			get {
				// The breakdown layout offers a single "Albaven" entry, which is the key _Navigate
				// handles.
				if (_Opcion_Entero("nAgrupadoDesglosad") == 0) {
					return base._NavigateButtons;
				} else {
					return new System.Collections.Generic.Dictionary<string, string>() { { "Albaven", "&Ver documento" } };
				}
			}
		}
		
		/// <summary>
		/// Gestiona la navegación hacia otras pantallas del ERP cuando se hace click con el botón derecho del mouse 
		/// </summary>
		/// <param name="tcKeyNavigate">Código de navegación</param>
		/// <param name="trRowList">datarow con los datos del informe en la fila que se ha hecho el click</param>
		public override void _Navigate(string tcKeyNavigate, System.Data.DataRow trRowList) {
			if (tcKeyNavigate == "Albaven") {
				// The row must have "documento" and "serie" columns, and only the breakdown layout
				// lists them. Navigation is skipped when the company variable or the document
				// number is blank; a blank series is still passed on.
				string lcSuEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));
				string lcDocumento = Convert.ToString(trRowList["documento"]);
				string lcSerie = Convert.ToString(trRowList["serie"]);
				if (!String.IsNullOrWhiteSpace(lcSuEmpresa) && !String.IsNullOrWhiteSpace(lcDocumento)) {
					_Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, new System.Collections.Generic.List<string>() { lcSuEmpresa, lcDocumento, lcSerie });
				}
			}
		}
		#endregion INFORMES - Navegar
	}
}
