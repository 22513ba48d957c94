/*
 * Builds a listing of supplier payment forecasts from the PREVIS table, with several filters, a
 * chosen sort and grouping key, and subtotal rows, and handles four row actions: open a forecast,
 * pay it, or go to its pagaré or remesa. The overrides share one piece of state, lcDiasExceso, a
 * day threshold. The constructor reads it from config.ini, the spinner handler rewrites it there,
 * and AnalisisResultados reads it to colour rows whose diasexc reaches it. _DataTable runs the
 * query, groups and relabels the rows, then calls duplicarColumnas to fill key-column copies that
 * the relations declared in _ReportColumns refer to.
 */
using brinoria.@global;
using brinoria.botones.Clases;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.functions;
using System;
using brinoria.listados.Clases;
using brinoria.db;
using System.Data;
using System.Collections.Generic;
using brinoria.objetos;
using brinoria.docscompra;
using System.Drawing;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Payment due-date listing built on the Listados base, which supplies the option readers,
	/// filter helpers and navigation used below.
	/// </summary>
	public class VencimientosPago : brinoria.listados.Clases.Listados
	{
		/// <summary>
		/// Start-up folder taken from the global variable wc_pathinicio; the constructor and the
		/// spinner handler both use it to find config.ini.
		/// </summary>
		string tccPathInicio = "";
		/// <summary>
		/// Day threshold kept as text so it can be pasted straight into the colouring expression;
		/// it is "0" when config.ini holds nothing for the key.
		/// </summary>
		string lcDiasExceso = "";
		public VencimientosPago()
		{
			tccPathInicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
			// The same key is written back by loSpinner_ValueChanged, so a value set in one
			// session is read here in the next.
			lcDiasExceso = FUNCTIONS.LeerConfigIni("[DIAS_EXCESO_COBRO]", tccPathInicio, "config.ini");
			// Whitespace also counts as missing, so the colour rule never becomes "[diasexc] >= "
			// with no number.
			if (string.IsNullOrWhiteSpace(lcDiasExceso))
			{
				lcDiasExceso = "0";
			}
		}
		/// <summary>
		/// Rule table that maps a row expression to the colours applied when it holds; one rule:
		/// red text on white where diasexc is at least the threshold.
		/// </summary>
		public override System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>> AnalisisResultados
		{
			get
			{
				// A new dictionary is built on every read, so a threshold changed by the spinner
				// takes effect the next time the rules are read. With a threshold of 30, the
				// expression is "[diasexc] >= 30".
				return new Dictionary<string, Dictionary<string, object>> {
					{
						"[diasexc] >= " + lcDiasExceso,
						new Dictionary<string, object> {
							{
								"backcolor",
								Color.White
							},
							{
								"forecolor",
								Color.Red
							}
						}
					}
				};
			}
			// The setter passes the value to the base, but the getter above never reads the base
			// value back.
			set
			{
				base.AnalisisResultados = value;
			}
		}

		/// <summary>
		/// Both dictionaries are used with ContainsKey, so callers pass non-null maps even though
		/// the parameters default to null.
		/// </summary>
		public override void _SetDefaultValues(System.Collections.Generic.Dictionary<string, object> toControlsFiltros = null, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
		{
			// Base defaults are applied first, so the spinner text set below replaces whatever the
			// base put there.
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
			if (toControlsOpciones.ContainsKey("nudSpinner"))
			{
				// Shows the stored threshold as a whole number of days; DecimalPlaces 0 matches
				// the "0" format used when saving it.
				var loSpinner = (ewnumericupdown)toControlsOpciones["nudSpinner"];
				loSpinner.Text = Convert.ToString(lcDiasExceso);
				loSpinner.DecimalPlaces = 0;
				loSpinner._Tooltip = "En esta casilla se indicarán los días de exceso de pago. \r" +
					"Este valor se guardará en la configuración del terminal para próximas consultas.\r" +
					"Se indicarán en color las previsiones que superen, en días, la diferencia entre \r" +
					"la fecha de vencimiento y la fecha de operación indicados aquí";
				// The handler is attached after Text is set, so the initial assignment is not
				// routed to it.
				loSpinner.ValueChanged += loSpinner_ValueChanged;
			}
			if(toControlsFiltros.ContainsKey("txtProveedDesdeHasta"))
			{
				var lctxtProvee = (brinoria.txtbox.UserControls.txtProveedDesdeHasta)toControlsFiltros["txtProveedDesdeHasta"];
				lctxtProvee._MostrarCuentasNivel3Proveedor = true;
			}
		}

		public override string _ReportFile
		{
			get
			{
				return "vencimientospago.report";
			}
		}

		/// <summary>
		/// Builds the SQL filter and sort from the options, runs the query, groups it with
		/// subtotals, relabels the total rows in nomprov, deletes the other heading rows, and adds
		/// the duplicated key columns.
		/// </summary>
		public override System.Data.DataTable _DataTable()
		{
			DataTable ldtResultados = new DataTable();
			string lcFiltro = "";
			string lcOrdenadoPor = "";
			// Date basis, used for both the filter and the grouping: 0 due date (vencim), 1 issue
			// date (emision), 2 operation date (fec_oper). Any other value adds no date filter.
			int lcTipoFecha = _Opcion_Entero("nVencimientoEmisio");
			switch (lcTipoFecha)
			{
				case 0:
					lcFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "PREVIS", "vencim", _Operador_Condicional.And);
					break;
				case 1:
					lcFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "PREVIS", "emision", _Operador_Condicional.And);
					break;
				case 2:
					lcFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "PREVIS", "fec_oper", _Operador_Condicional.And);
					break;
			}
			// Supplier, bank and payment-type ranges are each ANDed on to the filter text; every
			// fragment starts with its own connector, so they can simply be concatenated.
			lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "PREVIS", "proveedor", _Operador_Condicional.And);
			lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "PREVIS", "banco", _Operador_Condicional.And);
			lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.FPago, "PREVIS", "tipopag", _Operador_Condicional.And);
			// Limits the rows by currency according to _DivisaConfig.
			lcFiltro += this._DivisaConfig.ObtenerFiltroDivisa("divisa", "PREVIS");

			// Paid status: 1 keeps only pagada='S', 2 keeps every other value, 0 adds no
			// condition.
			int lnTodosPagados = _Opcion_Entero("nTodosPagadosPendi");
			switch (lnTodosPagados)
			{
				case 1:
					lcFiltro += " and pagada='S' ";
					break;
				case 2:
					lcFiltro += " and pagada!='S'  ";
					break;
				case 0:
					break;
			}
			// With forecasts left out, only rows whose num_pag is empty remain, that is, rows not
			// tied to a pagaré.
			if (!_Opcion_Logico("lIncluirprevisiones"))
			{
				lcFiltro += " and PREVIS.num_pag=''";
			}

			// Incremental mode: when a last sync time is set, only rows modified at or after it
			// are returned.
			if(this._Fecha_Ultima_Sincro != null)
			{
				lcFiltro = lcFiltro + " AND PREVIS.modified >= " + DB.SQLString(this._Fecha_Ultima_Sincro) + " ";
			}

			// Sort and grouping key: 0 uses the date chosen above, 1 supplier, 2 bank, 3 due date
			// then supplier, 4 due date then bank. The same value drives the grouping switch and
			// the total labels later on, so the three switches must stay in step.
			int lnFechaProveedorBank = _Opcion_Entero("nFechaProveedorBan");
			switch (lnFechaProveedorBank)
			{
				case 0:
					switch (lcTipoFecha)
					{
						case 0:
							lcOrdenadoPor += "PREVIS.vencim";
							break;
						case 1:
							lcOrdenadoPor += "PREVIS.emision";
							break;
						case 2:
							lcOrdenadoPor += "PREVIS.fec_oper";
							break;
					}
					break;
				case 1:
					lcOrdenadoPor += "PREVIS.proveedor";
					break;
				case 2:
					lcOrdenadoPor += "PREVIS.banco";
					break;
				case 3:
					lcOrdenadoPor += "PREVIS.vencim, PREVIS.proveedor";
					break;
				case 4:
					lcOrdenadoPor += "PREVIS.vencim, PREVIS.banco";
					break;
			}

			// nomprov uses the PROVEED name and falls back to the CUENTAS name for the same code.
			// factura joins the invoice number and numereb with '/', which the "Ver" action later
			// splits at its last slash. diasexc is the number of days from fec_oper to vencim, so
			// an operation 30 days before its due date gives 30. pagada shows 'No' only for 'N'
			// and 'Sí' for any other value, which is the text the "Pagar" action checks.
			DB.SQLExec(@"  SELECT PREVIS.vencim as vencim    " +
				@",  PREVIS.empresa      as empresa    " +
				@",  PREVIS.emision      as emision    " +
				@",  PREVIS.fec_oper     as fec_oper   " +
				@",  PREVIS.proveedor    as proveedor  " +
				@",  PREVIS.periodo      as periodo    " +
				@",  " + DB.SQLNvl("PROVEED.nombre", "CUENTASPR.nombre") + "  as nomprov    " +
				@", " + Divisa._ObtenerSqlDivisa("MONEDA", "divisa") +

				@",  PREVIS.importe      as importe    " +
				@",  PREVIS.importediv   as divisa_importe " +
				@",  PREVIS.factura  +  '/' + CONVERT(VARCHAR(10), PREVIS.numereb) as factura    " +

				@",  PREVIS.referencia   as referencia " +
				@",  PREVIS.remesa       as remesa     " +
				@",  PREVIS.num_pag      as num_pag    " +
				@",  PREVIS.vencim2      as vencim2    " +
				@",  PREVIS.banco        as banco      " +
				@",  PREVIS.pago         as fecha_pago " +
				@",  CUENTAS.nombre      as nombanc    " +
				@",  PREVIS.tipopag      as tipopag    " +
				@",  PREVIS.periodo      as periodo    " +
				@",  PREVIS.numereb      as numereb    " +
				@",  FPAGO.nombre        as nomfpag    " +
				@",  CASE WHEN(PREVIS.pagada = 'N') THEN 'No' ELSE 'Sí' END as pagada" +
				@",  DATEDIFF(DAY,PREVIS.fec_oper,PREVIS.vencim) as diasexc" +
				@",  PREVIS.factura      as numero_factura " +
				(_Incluir_GUIDS ? ", PREVIS.guid_id, PREVIS.created, PREVIS.modified " : "") +
			   "FROM " + DB.SQLDatabase("comunes", "previs") + " PREVIS " +
			   @" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "proveed") + " PROVEED ON PREVIS.proveedor = PROVEED.codigo " +
			   @" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "fpag") + " FPAGO   ON PREVIS.tipopag = FPAGO.codigo " +
			   @" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "cuentas") + " CUENTASPR ON PREVIS.proveedor = CUENTASPR.codigo " +
			   @" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "cuentas") + " CUENTAS ON PREVIS.banco = CUENTAS.codigo " +
			   @" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "moneda") + " MONEDA  ON PREVIS.divisa = MONEDA.codigo" +
			   @" WHERE " + EW_GLOBAL._Consolida("PREVIS.Empresa", false, false, "") +
			   @" AND PREVIS.refundir = '' "
			  + lcFiltro + " ORDER BY " + lcOrdenadoPor, ref ldtResultados);
			if (ldtResultados.Rows.Count > 0)
			{
				// Trims trailing padding from the combined invoice text before it is displayed and
				// copied into numfra.
				suprimirEspaciosCampo("factura", ref ldtResultados);
				// A remesa of 0 becomes null, so the remesa checks in _Navigate treat it as empty.
				suprimirCerosCampo("remesa", ref ldtResultados);
				// Both amount columns are summed into each subtotal row that the grouping adds.
				var lcSumarColumnas = new List<string>() { "importe", "divisa_importe" };
				// Groups on the same columns used in ORDER BY, so each group's rows are
				// contiguous. The extension adds a titulo column that marks heading and total
				// rows.
				switch (lnFechaProveedorBank)
				{
					case 0:
						switch (lcTipoFecha)
						{
							case 0:
								var loVencim = new List<string>() { "vencim" };
								var loVencimiento = new List<string>() { "vencim" };
								ldtResultados = ldtResultados.__Agrupar(loVencim, loVencimiento, lcSumarColumnas, true, "titulo");
								break;
							case 1:
								var loEmision = new List<string>() { "emision" };
								var loEmisiones = new List<string>() { "emision" };
								ldtResultados = ldtResultados.__Agrupar(loEmision, loEmisiones, lcSumarColumnas, true, "titulo");
								break;
							case 2:
								var loOperacion = new List<string>() { "fec_oper" };
								var loOperaciones = new List<string>() { "fec_oper" };
								ldtResultados = ldtResultados.__Agrupar(loOperacion, loOperaciones, lcSumarColumnas, true, "titulo");
								break;
						}
						break;
					case 1:
						var loIndex = new List<string>() { "proveedor" };
						var loProveedor = new List<string>() { "proveedor" };
						ldtResultados = ldtResultados.__Agrupar(loIndex, loProveedor, lcSumarColumnas, true, "titulo");
						break;
					case 2:
						var loBancos = new List<string>() { "banco" };
						var loBank = new List<string>() { "banco" };
						ldtResultados = ldtResultados.__Agrupar(loBancos, loBank, lcSumarColumnas, true, "titulo");
						break;
					case 3:
						var loVencimProv = new List<string>() { "vencim", "proveedor" };
						var loVenciProvee = new List<string>() { "vencim", "proveedor" };
						ldtResultados = ldtResultados.__Agrupar(loVencimProv, loVenciProvee, lcSumarColumnas, true, "titulo");
						break;
					case 4:
						var loVencimBank = new List<string>() { "vencim", "banco" };
						var loVenciBanco = new List<string>() { "vencim", "banco" };
						ldtResultados = ldtResultados.__Agrupar(loVencimBank, loVenciBanco, lcSumarColumnas, true, "titulo");
						break;
				}
				DataRow ldrFila = ldtResultados.NewRow();
				int i = 0;
				int lnlen = 10;
				int lnNumRegistros = 1;
				bool lnEliminar = false;
				// Index-driven loop, because rows are deleted as it walks: after a delete the next
				// row moves into slot i, so i only advances when nothing was removed.
				while (i < ldtResultados.Rows.Count)
				{
					lnEliminar = false;
					ldrFila = ldtResultados.Rows[i];
					// Rows with a titulo are grouping rows; plain detail rows have none and are
					// kept unchanged.
					if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrFila["titulo"])))
					{
						if (Convert.ToString(ldrFila["titulo"]).Trim().Substring(0, 5) == "TOTAL")
						{

							// The grand-total row keeps its own title, copied into nomprov, with
							// no group key.
							if (Convert.ToString(ldrFila["titulo"]).Trim().Contains("FINAL"))
							{
								ldrFila["nomprov"] = ldrFila["titulo"];
								i++;
								continue;
							}

							var loCadena = Convert.ToString(ldrFila["titulo"]).Trim();
							// Takes up to ten characters after "TOTAL " as the group key shown in
							// the label.
							loCadena = loCadena.Length > 5 && loCadena.Substring(0, 5) == "TOTAL" ? loCadena.Substring(6, Math.Min(lnlen, loCadena.Length - 6)) : string.Empty;
							// Puts a readable label into nomprov for each subtotal, worded for the
							// grouping in use.
							switch (lnFechaProveedorBank)
							{
								case 0:
									switch (lcTipoFecha)
									{
										case 0:
											ldrFila["nomprov"] = "TOTAL VENCIMIENTO: " + loCadena;
											break;
										case 1:
											ldrFila["nomprov"] = "TOTAL EMISIÓN: " + loCadena;
											break;
										case 2:
											ldrFila["nomprov"] = "TOTAL OPERACIÓN: " + loCadena;
											break;
									}
									break;
								case 1:
									ldrFila["nomprov"] = "TOTAL PROVEEDOR: " + loCadena;
									break;
								case 2:
									// The exact untrimmed title "TOTAL  - BANCO" is the total for
									// rows with no bank, labelled "Sin banco" instead of an empty
									// key.
									if (Convert.ToString(ldrFila["titulo"]).ToString() == "TOTAL  - BANCO")
									{
										ldrFila["nomprov"] = "TOTAL BANCO: Sin banco";
									}
									else
									{
										ldrFila["nomprov"] = "TOTAL BANCO: " + loCadena;
									}

									break;
								case 3:
									// With two grouping levels, lnNumRegistros tracks which level
									// this total closes. For due date plus supplier, the first
									// total after a reset is the supplier subtotal; the following
									// ones are labelled as due-date totals until a deleted heading
									// resets the counter.
									if (lnNumRegistros == 1)
									{
										ldrFila["nomprov"] = "TOTAL PROVEEDOR: " + loCadena;
										lnNumRegistros++;
									}
									else
									{
										ldrFila["nomprov"] = "TOTAL VENCIMIENTO: " + loCadena;
									}
									break;
								case 4:
									// For due date plus bank the labels alternate: the first total
									// is the bank subtotal and raises the counter, the next is the
									// due-date total and sets it back to 1.
									if (lnNumRegistros == 1)
									{
										if (Convert.ToString(ldrFila["titulo"]).ToString() == "TOTAL  - BANCO")
										{
											ldrFila["nomprov"] = "TOTAL BANCO: Sin banco";
										}
										else
										{
											ldrFila["nomprov"] = "TOTAL BANCO: " + loCadena;
										}

										lnNumRegistros++;
									}
									else
									{
										ldrFila["nomprov"] = "TOTAL VENCIMIENTO: " + loCadena;
										lnNumRegistros = 1;
									}
									break;
							}
						}
						else
						{
							// Titled rows that are not totals are group headings and are dropped.
							// AcceptChanges removes the deleted row from Rows so that index i now
							// points at the next row. The reset restarts the two-level label
							// sequence.
							ldrFila.Delete();
							ldtResultados.AcceptChanges();
							lnEliminar = true;
							lnNumRegistros = 1;
						}
					}
					else if (!string.IsNullOrWhiteSpace(ldrFila["bold"].ToString()) && Convert.ToBoolean(ldrFila["bold"]) && string.IsNullOrWhiteSpace(Convert.ToString(ldrFila["titulo"])))
					{
						// Bold rows with no titulo are removed the same way, and the label counter
						// is reset.
						ldrFila.Delete();
						ldtResultados.AcceptChanges();
						lnEliminar = true;
						lnNumRegistros = 1;
					}
					if (!lnEliminar)
					{
						i++;
					}
				}
				// titulo only drove the relabelling and is not a report column.
				if (ldtResultados.Columns.Contains("titulo"))
				{
					ldtResultados.Columns.Remove("titulo");
				}
			}
			// Runs even when the query returned no rows, so the added key columns always exist in
			// the returned table.
			duplicarColumnas(ref ldtResultados);
			return ldtResultados;
		}

		/// <summary>
		/// Trims trailing spaces from one column in every row; does nothing if the column is
		/// absent.
		/// </summary>
		private void suprimirEspaciosCampo(string tcNombreCampo, ref System.Data.DataTable ldtResultados)
		{
			if (ldtResultados.Columns.Contains(tcNombreCampo))
			{
				foreach (DataRow row in ldtResultados.Rows)
				{
					row[tcNombreCampo] = Convert.ToString(row[tcNombreCampo]).TrimEnd();
				}
			}
		}

		//Duplicamos las columnas de factura, proveedor y recibo para relacionarlas en el reporte
		private void duplicarColumnas(ref System.Data.DataTable ldtResultados)
		{
			// Each column is added only if missing, so running this on a table that already has
			// them does not fail on a duplicate name.
			if (!ldtResultados.Columns.Contains("numfra"))
			{
				ldtResultados.Columns.Add("numfra");
			}
			if (!ldtResultados.Columns.Contains("proveedorobs"))
			{
				ldtResultados.Columns.Add("proveedorobs");
			}
			if (!ldtResultados.Columns.Contains("facturaobs"))
			{
				ldtResultados.Columns.Add("facturaobs");
			}
			if (!ldtResultados.Columns.Contains("proveedorfra"))
			{
				ldtResultados.Columns.Add("proveedorfra");
			}
			if (!ldtResultados.Columns.Contains("numerebfra"))
			{
				ldtResultados.Columns.Add("numerebfra");
			}

			// Copies run on every row, total rows included, taking trimmed text from
			// numero_factura, proveedor and numereb.
			foreach (DataRow row in ldtResultados.Rows)
			{
				row["numfra"] = Convert.ToString(row["numero_factura"]).TrimEnd();
				row["proveedorobs"] = Convert.ToString(row["proveedor"]).TrimEnd();
				// Reads numfra, which was just filled from numero_factura on the previous line of
				// this loop, so this line must stay after it.
				row["facturaobs"] = Convert.ToString(row["numfra"]).TrimEnd();
				row["proveedorfra"] = Convert.ToString(row["proveedor"]).TrimEnd();
				row["numerebfra"] = Convert.ToString(row["numereb"]).TrimEnd();
			}


		}

		/// <summary>
		/// Replaces a value whose trimmed text is exactly "0" with DBNull; "00" or " 0.0" are kept.
		/// </summary>
		private void suprimirCerosCampo(string tcNombreCampo, ref System.Data.DataTable ldtResultados)
		{
			if (ldtResultados.Columns.Contains(tcNombreCampo))
			{
				foreach (DataRow row in ldtResultados.Rows)
				{
					if (Convert.ToString(row[tcNombreCampo]).ToString().Trim() == "0")
					{
						row[tcNombreCampo] = DBNull.Value;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds _dicDefEntidades on every read, so repeated reads do not hit duplicate-key
		/// errors from Dictionary.Add, and returns the columns the report shows.
		/// </summary>
		public override List<string> _ReportColumns
		{
			get
			{
				// Each entry ties a result column to a database, table and field; _Empresa marks
				// whether company applies, and _Relacion names the column it is chained to.
				_dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
				_dicDefEntidades.Add("proveedor",
					new DefEntidad
					{
						_DB = "GESTION",
						_Tabla = "PROVEED",
						_Campo = "CODIGO",
						_Relacion = "",
						_Empresa = false
					}
				);
				_dicDefEntidades.Add("banco",
					new DefEntidad
					{
						_DB = "GESTION",
						_Tabla = "CUENTAS",
						_Campo = "CODIGO",
						_Relacion = "",
						_Empresa = false
					}
				);
				_dicDefEntidades.Add("tipopag",
					new DefEntidad
					{
						_DB = "GESTION",
						_Tabla = "FPAG",
						_Campo = "CODIGO",
						_Relacion = "",
						_Empresa = false
					}
				);

				//ColumnasEntidades

                _dicDefEntidades.Add("numfra",
                    new DefEntidad
                    {
                        _DB = "COMUNES",
                        _Tabla = "PREVIS",
                        _Campo = "FACTURA",
                        _Relacion = "",
                        _Empresa = true
                    }
                );
                // The PREVIS chain runs numfra, then proveedorfra, then numerebfra, then periodo,
                // each naming the previous column in _Relacion; these are the columns filled by
                // duplicarColumnas.
                _dicDefEntidades.Add("proveedorfra",
					new DefEntidad
					{
						_DB = "COMUNES",
						_Tabla = "PREVIS",
						_Campo = "PROVEEDOR",
						_Relacion = "numfra",
						_Empresa = true
					}
				);
                _dicDefEntidades.Add("numerebfra",
                    new DefEntidad
                    {
                        _DB = "COMUNES",
                        _Tabla = "PREVIS",
                        _Campo = "NUMEREB",
                        _Relacion = "proveedorfra",
                        _Empresa = true
                    }
                );
                _dicDefEntidades.Add("periodo",
                    new DefEntidad
                    {
                        _DB = "COMUNES",
                        _Tabla = "PREVIS",
                        _Campo = "PERIODO",
                        _Relacion = "numerebfra",
                        _Empresa = true
                    }
                );
                // The PREVIOBS chain starts at numereb (field ORDEN) and runs through periodoobs
                // and proveedorobs to facturaobs.
                _dicDefEntidades.Add("numereb",
					new DefEntidad
					{
						_DB = "COMUNES",
						_Tabla = "PREVIOBS",
						_Campo = "ORDEN",
						_Relacion = "",
						_Empresa = true
					}
				);
                _dicDefEntidades.Add("periodoobs",
                    new DefEntidad
                    {
                        _DB = "COMUNES",
                        _Tabla = "PREVIOBS",
                        _Campo = "PERIODO",
                        _Relacion = "numereb",
                        _Empresa = true
                    }
                );
                _dicDefEntidades.Add("proveedorobs",
					new DefEntidad
                    {
						_DB = "COMUNES",
						_Tabla = "PREVIOBS",
						_Campo = "PROVECLIEN",
						_Relacion = "periodoobs",
						_Empresa = true
                    }
				);
				_dicDefEntidades.Add("facturaobs",
					new DefEntidad
					{
						_DB = "COMUNES",
						_Tabla = "PREVIOBS",
						_Campo = "FACTURA",
						_Relacion = "proveedorobs",
						_Empresa = true
					}
				);
				// diasexc is listed so it stays in the data for the colour rule;
				// _SetVisibilityColumns is where it gets hidden.
				return new List<string>() { "vencim", "emision", "fec_oper", "proveedor", "nomprov", "divisa", "importe", "divisa_importe", "factura", "referencia",
												   "remesa", "num_pag", "vencim2", "banco", "nombanc", "tipopag", "nomfpag", "pagada" ,"fecha_pago", "diasexc" };
			}
		}

		public override void _SetVisibilityColumns(System.Collections.Generic.List<string> toListColumsNoVisibles = null)
		{
			// Passes only diasexc to the base, whatever the caller sent; the column stays in the
			// table, where the colouring rule reads it.
			base._SetVisibilityColumns(new List<string> { "diasexc" });
		}

		/// <summary>
		/// The incoming dictionary is ignored; the base always receives the widths built here.
		/// </summary>
		public override void _SetColumnWidth(System.Collections.Generic.Dictionary<string, int> tldTranslate = null)
		{
			Dictionary<string, int> loColumnWidth = new Dictionary<string, int>();
			loColumnWidth.Add("vencim", 80);
			loColumnWidth.Add("emision", 80);
			loColumnWidth.Add("fec_oper", 80);
			loColumnWidth.Add("proveedor", 70);
			loColumnWidth.Add("nomprov", 160);
			loColumnWidth.Add("divisa", 50);
			loColumnWidth.Add("importe", 100);
			loColumnWidth.Add("divisa_importe", 100);
			loColumnWidth.Add("factura", 80);
			loColumnWidth.Add("remesa", 80);
			loColumnWidth.Add("num_pag", 80);
			loColumnWidth.Add("vencim2", 80);
			loColumnWidth.Add("banco", 80);
			loColumnWidth.Add("nombanc", 100);
			loColumnWidth.Add("tipopag", 60);
			loColumnWidth.Add("nomfpag", 100);

			// The pagada and fecha_pago widths are set only when the listing shows paid items only
			// (option 1); in the other modes those two columns get no width here.
			int lnTodosPagados = _Opcion_Entero("nTodosPagadosPendi");
			switch (lnTodosPagados)
			{
				case 1:
					loColumnWidth.Add("pagada", 60);
					loColumnWidth.Add("fecha_pago", 80);
					break;
				case 0:
					break;
				case 2:
					break;
			}

			base._SetColumnWidth(loColumnWidth);
		}

		public override void _SetColumnCaptions(System.Collections.Generic.Dictionary<string, string> tldTranslate = null)
		{
			Dictionary<string, string> loColumnCaptions = new Dictionary<string, string>();
			loColumnCaptions.Add("vencim", "Vencim.");
			loColumnCaptions.Add("emision", "Emisión");
			loColumnCaptions.Add("fec_oper", "Operación");
			loColumnCaptions.Add("proveedor", "Código");
			loColumnCaptions.Add("nomprov", "Proveedor/Acreedor");
			loColumnCaptions.Add("divisa", "Divisa");
			loColumnCaptions.Add("importe", "Importe");
			// The converted-amount caption shows the currency symbol reported by _DivisaConfig.
			loColumnCaptions.Add("divisa_importe", "Importe (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")");
			loColumnCaptions.Add("factura", "Factura");
			loColumnCaptions.Add("referencia", "Referencia");
			loColumnCaptions.Add("remesa", "Nº remesa");
			loColumnCaptions.Add("num_pag", "Nº pagaré");
			loColumnCaptions.Add("vencim2", "Vto. pagaré");
			loColumnCaptions.Add("banco", "Banco");
			loColumnCaptions.Add("nombanc", "Nombre banco");
			loColumnCaptions.Add("tipopag", "Tipo");
			loColumnCaptions.Add("nomfpag", "Forma pago");
			loColumnCaptions.Add("pagada", "Pagada");
			loColumnCaptions.Add("fecha_pago", "Fecha pago");
			base._SetColumnCaptions(loColumnCaptions);
		}

		/// <summary>
		/// Keeps the threshold in memory and in config.ini at the same time, so the next colour
		/// pass and the next session both use the new value.
		/// </summary>
		private void loSpinner_ValueChanged(object sender, System.EventArgs e)
		{
			var lSpinner = (ewnumericupdown)sender;
			// The "0" format rounds to a whole number, so a value of 14.6 would be stored as "15".
			lcDiasExceso = lSpinner.Value.ToString("0");
			FUNCTIONS._GuardarConfigIni("[DIAS_EXCESO_COBRO]", lcDiasExceso, tccPathInicio, "config.ini");
		}

		/// <summary>
		/// The keys are the values that _Navigate switches on; the values are the button captions.
		/// </summary>
		public override System.Collections.Generic.Dictionary<string, string> _NavigateButtons
		{
			get
			{
				return new Dictionary<string, string>
				{
					{
						"Pagar",
						"Pagar vencimiento"
					},
					{
						"Ver",
						"Ver previsión"
					},
					{
						"VerP",
						"Ver pagaré"
					},
					{
						"VerR",
						"Ver remesa"
					}
				};
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		/// <summary>
		/// Runs the action chosen by key on the selected row; a null row or an unknown key does
		/// nothing.
		/// </summary>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			if (trRow == null)
				return;

			// Width of a purchase invoice number, used to rebuild the padded series for "Ver" and
			// to cut the invoice part for "Pagar".
			var lcLenFactura = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));

			switch (tcKeyNavigate)
			{
				case "Ver":
					if (!string.IsNullOrEmpty(Convert.ToString(trRow["proveedor"])) && !(string.IsNullOrEmpty(Convert.ToString(trRow["factura"]))))
					{
						// Splits "series/number" at the last slash. With a width of 10, "A123/2"
						// is left-padded to "    A123/2", the slash is at index 8, the series
						// becomes "      A123" after padding to 10, and the number becomes "2".
						var numfacrUnKy = Convert.ToString(trRow["factura"]).Trim().PadLeft(lcLenFactura);
						int linPos = 0;
						linPos = numfacrUnKy.LastIndexOf("/");
						var serie = numfacrUnKy.Substring(0, linPos).PadLeft(lcLenFactura);
						var numfac = numfacrUnKy.Substring(linPos + 1);
						var btMantes = new brinoria.botones.Clases.btMantes();
						btMantes._ShowDialog = true;
						btMantes._NombreMante = "PREV_PAG";
						// Key format: company|period|supplier|padded series|number|0, using the
						// current session company rather than the row's empresa column.
						btMantes._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa").ToString()) + "|" +
										   Convert.ToInt16(trRow["periodo"]) + "|" +
										   Convert.ToString(trRow["proveedor"]) + "|" +
										   Convert.ToString(serie) + "|" +
										   Convert.ToString(numfac) + "|" +
										   int.Parse("0");
						btMantes.PerformClick();
					}
					break;
				case "Pagar":
					// Compares with the 'Sí' text produced by the query's CASE; paid rows are
					// refused.
					if (trRow["pagada"].ToString().Trim() == "Sí")
					{
						FUNCTIONS._MessageBox("La previsión ya está pagada", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
					}
					else
					{
						frmPrevisionPago frmPrevisionPago = new frmPrevisionPago(true);
						if (frmPrevisionPago != null)
						{
							bool permitirAbrir = true;
							if (!string.IsNullOrWhiteSpace(Convert.ToString(trRow["proveedor"])))
							{
								frmPrevisionPago._Proveedor = Convert.ToString(trRow["proveedor"]);
								if (!string.IsNullOrWhiteSpace(Convert.ToString(trRow["factura"])))
								{
									// Sends the first lcLenFactura characters of the combined
									// factura text as the invoice number.
									frmPrevisionPago._NumFacturaCompra = Convert.ToString(trRow["factura"]).Substring(0, lcLenFactura);
								}

								// Remesa is checked before pagaré, so a row linked to both reports
								// the remesa. A zero remesa was nulled earlier and does not block.
								// Both checks apply only when a supplier is present; a row without
								// one opens the form as it is.
								if (!string.IsNullOrEmpty(Convert.ToString(trRow["remesa"])))
								{
									permitirAbrir = false;
									FUNCTIONS._MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a una remesa. Para gestionar el pago lo debe hacer desde la remesa.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
								}
								else if (!string.IsNullOrWhiteSpace(Convert.ToString(trRow["num_pag"])))
								{
									permitirAbrir = false;
									FUNCTIONS._MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a un pagaré. Para gestionar el pago lo debe hacer desde el pagaré.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
								}
							}
							if (permitirAbrir)
							{
								frmPrevisionPago._ShowDialog();
							}
						}
					}

					break;
				case "VerP":
					var lcNumero = Convert.ToString(trRow["num_pag"]);
					var lcEmpresa = Convert.ToString(trRow["empresa"]);
					var lcBanco = Convert.ToString(trRow["banco"]);
					// A pagaré can be opened only for rows not in a remesa and with a num_pag; the
					// screen gets company, bank and pagaré number in that order.
					if (!string.IsNullOrEmpty(Convert.ToString(trRow["remesa"])))
					{
						FUNCTIONS._MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a una remesa.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
					}
					else
					{
						if (!string.IsNullOrWhiteSpace(lcNumero))
						{
							_Navegar(Listados.Pantalla.PagarePago, new List<string>() { lcEmpresa, lcBanco, lcNumero });
						}
						else
						{
							FUNCTIONS._MessageBox("No se puede seleccionar el registro ya que la previsión no está añadida a un pagaré.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
						}
					}
					break;
				case "VerR":
					var lcEmpresaR = Convert.ToString(trRow["empresa"]);
					var lcRemesa = Convert.ToString(trRow["remesa"]);
					// The reverse of "VerP": rows tied to a pagaré are refused, and a row with no
					// remesa does nothing and shows no message.
					if (!string.IsNullOrWhiteSpace(Convert.ToString(trRow["num_pag"])))
					{
						FUNCTIONS._MessageBox("No se puede seleccionar el registro ya que la previsión está añadida a un pagaré.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
					}
					else
					{
						if (!string.IsNullOrWhiteSpace(lcRemesa))
						{
							_Navegar(Listados.Pantalla.RemesaPago, new List<string>() { lcEmpresaR, lcRemesa });
						}
					}
					break;
			}
		}
	}
}
