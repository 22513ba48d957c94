/*
 * Base for supplier-document listings: it picks report columns and captions according to whether
 * lines are shown, and provides helper filters for subclass queries. _ExecuteReport runs
 * _DataTable, adds each document's total from _Agrupado_Documento to every row, and removes
 * weight, size, colour and box columns that are disabled in global settings. _MostrarComentarios
 * builds the SQL clause that admits or excludes comment lines. _FiltrarComentarios later removes
 * documents that have only comment lines. Both read the IncluirNotas, lMostrarnotas and
 * ComentariosUnico flags. _Valid rejects article ordering without lines, and _Navigate opens the
 * screen named by _TipoDocPrefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace brinoria.listados.Listados
{
	/*
	 * 
	 * Document extends from the representation of a list.
	 * 
	 */

	public class DocumentosProveedor : brinoria.listados.Clases.ListadosCompra
	{
		/// <summary>
		/// Set by subclasses. Its enum name is used as the navigation key and as the Pantalla name
		/// parsed in _Navigate.
		/// </summary>
		protected brinoria.docsven.eTipoDocumento _TipoDocPrefix;

		/*
		 * 
		 * Default constructor.
		 * 
		 */

		public DocumentosProveedor() : base() {}

		/*
		 * 
		 * Rpt file reference to be printed.
		 * 
		 */

		public override String _ReportFile
		{
			get
			{
				return "list_documentos_compra.report";
			}
		}

		public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
		{
			Dictionary<string, string> dicCaptions;

			// A missing or false lMostrarlineas selects the summary captions; otherwise the
			// line-mode titulo captions are used.
			if (_Opciones.ContainsKey("lMostrarlineas") == false || _Opcion_Logico("lMostrarlineas", false) == false)
			{
				dicCaptions =
					new Dictionary<string, string>
			{
				{"multiejercicio", "Ejercicio"},
				{"documento", "Documento"},
				{"fecha", "Fecha"},
				{"proveedor", "Proveedor"},
				{"nombre_proveedor", "Nombre proveedor"},
				{"importe", "Importe"}
			};
			}
			else
			{
				dicCaptions =
					new Dictionary<string, string>
				{
					{"multiejercicio", "Ejercicio"},
					{"titulo", "Documento"},
					{"titulo1", "Fecha"},
					{"titulo2", "Código"},
					{"titulo3", "Nombre"},
					{"unidades", _lcDesUnidades},
					{"servidas", "Servidas"},
					{"importepte", "Importe pendiente"},
					{"divisa_importepte", "@Importe pendiente (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"},
					{"tipo_iva", "@Tipo " + _cDesIvaIgic},
					{"numserie", "Series"},
					{"numlote", "Lotes"}
				};
			}

			if (tldTranslate != null)
			{
				// The caller's entries come first in the concatenation and First picks them, so
				// caller captions override defaults with the same key. Example:
				// {"importe":"Total"} replaces "Importe". Keys found on only one side are kept.
				dicCaptions = tldTranslate.Concat(dicCaptions).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
			}

			base._SetColumnCaptions(dicCaptions);
		}

		/*
		 * 
		 *  Columns and its order in the datatable.
		 *  
		 */

		public override List<string> _ReportColumns
		{
			get
			{
				Boolean llDesglosarSeries = _Opciones.ContainsKey("lDesglosarseries") && _Opcion_Logico("lDesglosarseries", false);
				Boolean llDesglosarLotes = _Opciones.ContainsKey("lDesglosarlotes") && _Opcion_Logico("lDesglosarlotes", false);

				// Summary mode shows one row per document with its amounts in company and document
				// currency.
				if (_Opcion_Logico("lMostrarlineas", false) == false)
				{
					return new List<String>() { "documento", "fecha", "proveedor", "nombre_proveedor", "divisa", "importe", "divisa_importe" };
				}
				else
				{
					List<String> llReportColumns;

					// By exact type name, only AlbaranesCompra lists document, supplier and
					// article columns. Every other type uses the titulo columns.
					if (typeof(AlbaranesCompra).Name == this.GetType().Name)
					{
						llReportColumns = new List<String>() { "documento", "fecha", "proveedor", "nombre_proveedor", "articulo", "nombre_articulo" };
					}
					else
					{
						llReportColumns = new List<String>() { "titulo", "titulo1", "titulo2", "titulo3" };
					}

					llReportColumns.AddRange(new List<String>() {
						             "talla",
						             "color",
						             "cajas",
						             "unidades",
                                     "numserie",
                                     "numlote",
						             "servidas",
						             "peso",
						             "codagrup",
						             "uniagrup",
						             "divisa",
						             "precio",
						             "divisa_precio",
						             "dto1",
						             "dto2",
						             "dto3",
						             "dto4",
						             "dto5",
						             "dto6",
						             "importe",
						             "divisa_importe",
						             "tipo_iva" });

					// Drops the discount columns beyond the configured count. For example, a count
					// of 4 removes dto5 and dto6, while dto1 and dto2 are always kept.
					if (NumeroDeColumnasDeDto < 6) llReportColumns.Remove("dto6");
					if (NumeroDeColumnasDeDto < 5) llReportColumns.Remove("dto5");
					if (NumeroDeColumnasDeDto < 4) llReportColumns.Remove("dto4");
					if (NumeroDeColumnasDeDto < 3) llReportColumns.Remove("dto3");

					llReportColumns.AddRange(new List<String>() { "importepte",
						  "divisa_importepte"});

					// Pending amounts are shown only when nTodosPendientesTr is exactly 1.
					if (!_Opciones.ContainsKey("nTodosPendientesTr") || (_Opcion_Entero("nTodosPendientesTr", 0) != 1))
					{
						llReportColumns.Remove("importepte");
						llReportColumns.Remove("divisa_importepte");
					}

					// numserie and numlote are already in the list above; they are kept only when
					// their breakdown option is enabled.
					if (!llDesglosarSeries) llReportColumns.Remove("numserie");
					if (!llDesglosarLotes) llReportColumns.Remove("numlote");

					return llReportColumns;
				}
			}
		}

		/// <summary>
		/// One global setting (wl_color) controls both the size and colour columns in
		/// _ExecuteReport.
		/// </summary>
		private bool _lColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
		private bool _lCajas = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Cajas"));

		protected bool _lPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso"));
		protected bool _lObra = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra"));

		protected String _lcDesUnidades = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desunidades"));
		protected int NumeroDeColumnasDeDto = Convert.ToInt16(brinoria.global.EW_GLOBAL._GetVariable("wn_cAlbDtos"));

		/// <summary>
		/// Places dto3 to dto6, up to NumeroDeColumnasDeDto, right after dto1. Example with 4:
		/// ",dto1,dto2,importe" first loses ",dto2," and then has ",dto1" replaced by
		/// ",dto1,dto2,dto3,dto4", giving ",dto1,dto2,dto3,dto4,importe". Nothing changes when the
		/// count is 2 or less.
		/// </summary>
		protected void ColumnasDeDescuentoSegunConfiguracion(ref String listaColumnas)
		{
			String listaColumnasDto = "";

			if (NumeroDeColumnasDeDto > 2 &&
				listaColumnas.Contains(",dto3") == false)
				listaColumnasDto = listaColumnasDto + ",dto3";

			if (NumeroDeColumnasDeDto > 3 &&
				listaColumnas.Contains(",dto4") == false)
				listaColumnasDto = listaColumnasDto + ",dto4";

			if (NumeroDeColumnasDeDto > 4 &&
				listaColumnas.Contains(",dto5") == false)
				listaColumnasDto = listaColumnasDto + ",dto5";

			if (NumeroDeColumnasDeDto > 5 &&
				listaColumnas.Contains(",dto6") == false)
				listaColumnasDto = listaColumnasDto + ",dto6";

			if (String.IsNullOrEmpty(listaColumnasDto))
				return;

			if (listaColumnas.Contains(",dto2"))
			{
				listaColumnasDto = ",dto2" + listaColumnasDto;
				// dto2 is removed here so that it is reinserted exactly once, in order, when dto1
				// is replaced.
				listaColumnas = listaColumnas.Replace(",dto2,", ",");
			}
			if (listaColumnas.Contains(",dto1"))
			{
				listaColumnasDto = ",dto1" + listaColumnasDto;
				listaColumnas = listaColumnas.Replace(",dto1", listaColumnasDto);
			}
		}

		public DataTable _ExecuteReport()
		{
			// ldtResult and _Resultados refer to the same table, so the columns and values added
			// below also appear in _Resultados.
			_Resultados = _DataTable();

			DataTable ldtResult = _Resultados;
			DataTable ldtTotal = _Agrupado_Documento(ldtResult);

			ldtResult.Columns.Add("total", typeof(decimal));
			ldtResult.Columns.Add("divisa_total", typeof(decimal));

			foreach (DataRow ldrRow in ldtResult.Rows)
			{
				// Single quotes in the document number are doubled for the Select expression, so
				// A'1 becomes 'A''1'.
				DataRow[] ldrRowTotal = ldtTotal.Select("documento = '" + ldrRow["documento"].ToString().Replace("'", "''") + "'");

				// Totals are 0 when no grouped row matches, and also whenever _DivisaTodas is set.
				if (ldrRowTotal.Count() > 0 && !_DivisaConfig._DivisaTodas)
				{
					ldrRow["total"] = ldrRowTotal[0]["importe"];
					ldrRow["divisa_total"] = ldrRowTotal[0]["divisa_importe"];
				}
				else
				{
					ldrRow["total"] = 0;
					ldrRow["divisa_total"] = 0;
				}
			}

			_Resultados = ldtResult;

			// Masks are applied before the disabled columns are removed.
			_SetColumnMasks();

			if (!_lPeso && _Resultados.Columns.Contains("peso"))
			{
				_Resultados.Columns.Remove("peso");
			}

			if (!_lColor && _Resultados.Columns.Contains("talla"))
			{
				_Resultados.Columns.Remove("talla");
			}

			if (!_lColor && _Resultados.Columns.Contains("color"))
			{
				_Resultados.Columns.Remove("color");
			}

			if (!_lCajas && _Resultados.Columns.Contains("cajas"))
			{
				_Resultados.Columns.Remove("cajas");
			}

			return _Resultados;
		}

		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			// Each listed option checkbox is checked only if the form supplied it.
			if (toControlsOpciones.ContainsKey("chPediralproveedor")) ((brinoria.objetos.ewcheckbox)toControlsOpciones["chPediralproveedor"]).Checked = true;
			if (toControlsOpciones.ContainsKey("chPedidodecompra")) ((brinoria.objetos.ewcheckbox)toControlsOpciones["chPedidodecompra"]).Checked = true;
			if (toControlsOpciones.ContainsKey("chPasadoafabrica")) ((brinoria.objetos.ewcheckbox)toControlsOpciones["chPasadoafabrica"]).Checked = true;
			if (toControlsOpciones.ContainsKey("chReservados")) ((brinoria.objetos.ewcheckbox)toControlsOpciones["chReservados"]).Checked = true;
			if (toControlsOpciones.ContainsKey("chAlbaranados")) ((brinoria.objetos.ewcheckbox)toControlsOpciones["chAlbaranados"]).Checked = true;
			if (toControlsOpciones.ContainsKey("chFacturados")) ((brinoria.objetos.ewcheckbox)toControlsOpciones["chFacturados"]).Checked = true;
		}

		public override bool _Valid()
		{
			bool llMostrarLineas = _Opciones.ContainsKey("lMostrarlineas") && _Opcion_Logico("lMostrarlineas", false);

			// Article ordering needs line mode, since the summary query has no article per row.
			if (_Opciones.ContainsKey("lOrdenarporarticulo") && _Opcion_Logico("lOrdenarporarticulo", false) && !llMostrarLineas)
			{
				_Error_Message = @"La opción ordenar por artículo no es posible sin la opción mostrar líneas.";
				return false;
			}

			return true;
		}

		//Métodos BOTÓN NAVEGAR--->VER DOCUMENTO

		public override Dictionary<String, String> _NavigateButtons
		{
			get
			{
				if (!String.IsNullOrWhiteSpace(_TipoDocPrefix.ToString()))
				{
					return new Dictionary<string, string> { { _TipoDocPrefix.ToString(), "&Ver documento" } };
				}

				return new Dictionary<String, String>();
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		public override void _Navigate(String tcKeyNavigate, DataRow trRow)
		{
			// A null row does nothing. A blank key, company or document also skips navigation.
			if (trRow == null)
				return;

			// The company comes from the global session variable, not from the row's empresa
			// column.
			String lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
			String lcDocumento = Convert.ToString(trRow["documento"]);

			if (!String.IsNullOrWhiteSpace(tcKeyNavigate) && !String.IsNullOrWhiteSpace(lcEmpresa) && !String.IsNullOrWhiteSpace(lcDocumento))
			{
				// Enum.Parse ignores case but throws if the key is not a Pantalla name.
				_Navegar((brinoria.listados.Clases.Listados.Pantalla)Enum.Parse(typeof(brinoria.listados.Clases.Listados.Pantalla), tcKeyNavigate, true),
					new List<String> { lcEmpresa, lcDocumento },
					null);
			}
		}

		public string _MostrarComentarios(string tcFiltroDetalle = "")
		{
			object loAux;
			string lcFiltroIva = string.Empty;

			bool llIncluirNotas = false;

			// IncluirNotas is checked first. lMostrarnotas is read only if that is false, and the
			// ComentariosUnico filter only if both are false.
			if (_Opciones != null)
			{
				_Opciones.TryGetValue("IncluirNotas", out loAux);
				llIncluirNotas = llIncluirNotas || (loAux != null && Convert.ToBoolean(loAux));
				loAux = null;

				if (!llIncluirNotas)
				{
					_Opciones.TryGetValue("lMostrarnotas", out loAux);
					llIncluirNotas = llIncluirNotas || (loAux != null && Convert.ToBoolean(loAux));
					loAux = null;
				}
			}

			if (_Filtros != null && !llIncluirNotas)
			{
				_Filtros.TryGetValue("ComentariosUnico", out loAux);
				llIncluirNotas = llIncluirNotas || (loAux != null && Convert.ToBoolean(loAux));
				loAux = null;
			}

			if (llIncluirNotas)
			{
				// With notes included, comment lines (a definition with an empty VAT type) pass
				// regardless of the article filters; every other line must satisfy them.
				// tcFiltroDetalle is expected to start with AND.
				lcFiltroIva = " AND (( d.definicion != '' AND d.tipo_iva='' ) OR ( 1 = 1 " + tcFiltroDetalle + " )) ";
			}
			else
			{
				// Without notes, blank-VAT lines are excluded and the article filters apply
				// directly.
				lcFiltroIva = " AND d.tipo_iva != ' ' " + tcFiltroDetalle ;
			}

			loAux = null;

			return lcFiltroIva;
		}

		public DataTable _FiltrarComentarios(DataTable ldtComprasDetalle)
		{
			object loAux;
			bool llFiltroComentarios = false;

			if (_Opciones != null)
			{
				// The same three flags as in _MostrarComentarios are read, all unconditionally
				// here, giving the same combined result.
				_Opciones.TryGetValue("IncluirNotas", out loAux);
				llFiltroComentarios = llFiltroComentarios || (loAux != null && Convert.ToBoolean(loAux));
				loAux = null;

				_Opciones.TryGetValue("lMostrarnotas", out loAux);
				llFiltroComentarios = llFiltroComentarios || (loAux != null && Convert.ToBoolean(loAux));
				loAux = null;
			}

			if (_Filtros != null)
			{
				_Filtros.TryGetValue("ComentariosUnico", out loAux);
				llFiltroComentarios = llFiltroComentarios || (loAux != null && Convert.ToBoolean(loAux));
				loAux = null;
			}

			// Filtering also requires a tipo_iva column; without it the table is returned
			// unchanged.
			if (llFiltroComentarios && ldtComprasDetalle.Columns.Contains("tipo_iva"))
			{
				bool llEncontrato = false;

				// Copy followed by Clear gives an empty table with the same schema to receive the
				// kept rows.
				DataTable ldtResult = ldtComprasDetalle.Copy();
				ldtResult.Clear();

				// Distinct (empresa, proveedor, documento) keys of documents having at least one
				// line with a non-blank VAT type.
				DataTable nonZeroOrTen = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(from item in ldtComprasDetalle.AsEnumerable()

					where item.Field<string>("tipo_iva").Trim() != ""

					group item by new { empresa = item.Field<string>("empresa"), proveedor = item.Field<string>("proveedor"), documento = item.Field<string>("documento") } into g

					select new { empresa = g.Key.empresa, proveedor = g.Key.proveedor, documento = g.Key.documento });

				// Each row is kept only if its document key appears among those documents. A
				// document made only of comment lines is dropped entirely. Cost grows with rows
				// times documents.
				foreach (DataRow ldr in ldtComprasDetalle.Rows)
				{
					llEncontrato = false;

					foreach (DataRow ldr2 in nonZeroOrTen.Rows)
					{
						if (ldr["empresa"].ToString() == ldr2["empresa"].ToString() &&
							ldr["proveedor"].ToString() == ldr2["proveedor"].ToString() &&
							ldr["documento"].ToString() == ldr2["documento"].ToString())
						{
							llEncontrato = true;
							break;
						}
					}

					if (llEncontrato)
					{
						DataRow ldr2 = ldtResult.NewRow();
						// Copying ItemArray adds an independent row, since a row from the source
						// table cannot be added to another table.
						ldr2.ItemArray = ldr.ItemArray;
						ldtResult.Rows.Add(ldr2);
					}
				}

				return ldtResult;
			}
			else
			{
				return ldtComprasDetalle;
			}
		}
	}
}
