/*
 * Builds the purchase delivery-note listing on top of the supplier delivery-note report. It picks
 * the report layout from the show-lines option, keeps the show-notes checkbox in step with
 * show-lines, and checks option combinations before the listing runs. For a per-document
 * breakdown, _Desglosado_Documento sorts the source rows and keeps only the wanted columns.
 * agrupacionDatos then groups them by year, document, date and supplier, copies the break titles
 * into the visible columns and removes the helper columns. tratamientoFinal fills multiejercicio
 * and names total rows that have no name. Row navigation opens the delivery note or the supplier
 * using the row's documento, proveedor and ejercicio values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;


namespace brinoria.listados.Listados
{
	public class AlbaranesCompra : AlbaranesProveedor
	{
	   /// <summary>
	   /// Layout opc2 is used when the show-lines option is on and opc1 otherwise, with false
	   /// passed as the fallback value for the option.
	   /// </summary>
	   public override string _ReportFile
	   {
		   get
		   {
			   if (_Opcion_Logico("lMostrarlineas", false))
			   {
				   return "list_albaranes_compra.opc2.report";				  
			   }
			   else
			   {
				   return "list_albaranes_compra.opc1.report";
			   }
			}
		}
	   
		/// <summary>
		/// Names of the option checkboxes that _Valid reads through checkboxMarcado; the series and
		/// lots breakdowns each depend on the show-lines one.
		/// </summary>
		private string lcNombreControlDesglose = "chMostrarlineas";
		private string lcNombreControlDesgloseSeries = "chDesglosarseries";
		private string lcNombreControlDesgloseLotes = "chDesglosarlotes";

		/// <summary>
		/// Company code read once from the global variable when the listing object is created; both
		/// navigation targets need it to be non-blank.
		/// </summary>
		private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

		/// <summary>
		/// The keys are the tcKeyNavigate values that _Navigate switches on. The getter builds a
		/// new dictionary on every read, so a value given to the setter goes to the base but is not
		/// returned here.
		/// </summary>
		public override Dictionary<string, string> _NavigateButtons
		{
			get
			{
				return new Dictionary<string, string> { { "Albacom","Ver documento" }, { "Proveedor","Ver proveedor" } };
			}
			set
			{
				base._NavigateButtons = value;
			}
		}

		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
			// Selects the entry at index 2, the third one, as the default for the
			// accepted/not-accepted combo.
			if (toControlsOpciones.ContainsKey("cmbAcogidosNoAcogido"))
			{
				((ewcombobox)toControlsOpciones["cmbAcogidosNoAcogido"]).SelectedIndex = 2;
			}
			if (toControlsOpciones.ContainsKey("chMostrarlineas"))
			{
				// Se mira si se ha activado el check de mostrar lineas
				ewcheckbox loChkNotas = (ewcheckbox)toControlsOpciones["chMostrarlineas"];
				// Removing the handler before adding it keeps exactly one subscription even when
				// default values are applied several times.
				loChkNotas.CheckedChanged -= new EventHandler(LoCheckNotas_CheckedChanged);
				loChkNotas.CheckedChanged += new EventHandler(LoCheckNotas_CheckedChanged);
			}
		}

		/// <summary>
		/// Copies the state of show-lines onto show-notes: unchecking clears notes and checking
		/// sets them. This keeps the _Valid rule that notes need lines true after any toggle on the
		/// form.
		/// </summary>
		private void LoCheckNotas_CheckedChanged(object sender, EventArgs e)
		{
			// Si no está marcado Mostrar líneas, el check de Mostrar notas tendrá que estar desmarcado
			if (!((ewcheckbox)sender).Checked)
			{
			   
				if (diccionarioControlesOpciones.ContainsKey("chMostrarnotas"))
				{
					((ewcheckbox)diccionarioControlesOpciones["chMostrarnotas"]).Checked = false;
				}
			}
			// Si se ha activado, se activa el check de mostrar notas
			else if (diccionarioControlesOpciones.ContainsKey("chMostrarnotas"))
			{

				((ewcheckbox)diccionarioControlesOpciones["chMostrarnotas"]).Checked = true; 
			} 
		}

		/// <summary>
		/// Groups the table by year, document, date and supplier, summing importe and also
		/// divisa_importe unless all currencies are shown. It then turns the grouping output into
		/// report columns and returns the name of the column holding the break value: EJERCICIO, or
		/// titulo when a second grouping by year is done.
		/// </summary>
		private string agrupacionDatos(ref DataTable dtQueryTable, bool tlDesglose = false)
		{
			List<string> tlAgrupar;

			if (_DivisaConfig._DivisaTodas)
			{
				tlAgrupar = new List<string> { "importe" };
			}
			else
			{
				tlAgrupar = new List<string> { "importe", "divisa_importe" };
			}

			string lcCampoRotura = string.Empty;

			// Later steps read titulo, titulo1 to titulo4 and bold from this result and remove
			// titulo and codtitulo columns, so the grouping must produce them.
			dtQueryTable = dtQueryTable.__Agrupar(new List<string> { "EJERCICIO", "documento", "fecha", "proveedor", "nombre_proveedor" }, "", tlAgrupar, true, true);

			dtQueryTable.Columns.Add("negrita", typeof(Boolean));
			string lcAgrupacionEjValue = string.Empty;
			// A row with a blank year takes its own titulo when present; otherwise it takes the
			// last titulo seen, which carries forward. Example: rows with titles 2023, blank,
			// blank all end up with EJERCICIO 2023.
			foreach (DataRow dr in dtQueryTable.Rows)
			{
				// Poner la columna del tituloglobal que seria el ejercicio
				if (string.IsNullOrWhiteSpace(Convert.ToString(dr["EJERCICIO"])))
				{
					if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["titulo"])))
					{
						dr["EJERCICIO"] = dr["titulo"];
						lcAgrupacionEjValue = Convert.ToString(dr["EJERCICIO"]).TrimEnd();

					}
					else
					{
						dr["EJERCICIO"] = lcAgrupacionEjValue;
					}
				}

				// Poner la columna con mismo nombre que la que no se repite
				if (tlDesglose == true)
				{
					// With a breakdown, only bold rows take document and supplier from the titles,
					// so detail lines keep their own values; without a breakdown every row takes
					// them.
					if (dr["bold"] != DBNull.Value && Convert.ToBoolean(dr["bold"]))
					{
						dr["documento"] = dr["titulo1"];
						dr["proveedor"] = dr["titulo3"];
					}
				}
				else
				{
					dr["documento"] = dr["titulo1"];
					dr["proveedor"] = dr["titulo3"];
				}
				// Date and supplier name always come from the titles. The bold flag is copied into
				// negrita, which survives the column removal and the regrouping below.
				dr["fecha"] = dr["titulo2"];
				dr["nombre_proveedor"] = dr["titulo4"];
				dr["negrita"] = dr["bold"];
			}

			// Borrar todas las columnas de rotura y las que contienen los rotos
			dtQueryTable.Columns.Remove("titulo");
			dtQueryTable.Columns.Remove("codtitulo");
			dtQueryTable.Columns.Remove("titulo1");
			dtQueryTable.Columns.Remove("codtitulo1");
			dtQueryTable.Columns.Remove("titulo2");
			dtQueryTable.Columns.Remove("codtitulo2");
			dtQueryTable.Columns.Remove("titulo3");
			dtQueryTable.Columns.Remove("codtitulo3");
			dtQueryTable.Columns.Remove("titulo4");
			dtQueryTable.Columns.Remove("codtitulo4");



			//Se quita el campo negrita de la tabla y se pone la columna del agrupador que esta en negrita que como es la 
			//convinacion exacta de los agrupadores de arriba no hay problema en cambiara el nombre
			lcCampoRotura = "EJERCICIO";
			// The second grouping by year runs only when year grouping is on and more than one
			// year is selected. The last row is removed before regrouping, and the new grouping
			// writes its break value into titulo, which then becomes the break field.
			if (_lAgrupadoporejercicio && _Ejercicios.Count() > 1)
			{
				dtQueryTable.Columns.Remove("bold");
				if (dtQueryTable.Rows.Count > 0)
					dtQueryTable.Rows.RemoveAt(dtQueryTable.Rows.Count - 1);
				List<string> tlAgrupar1;
				tlAgrupar1 = new List<string> { "EJERCICIO" };

				List<string> tlAgrupar2;
				tlAgrupar2 = new List<string> { "EJERCICIO" };

				dtQueryTable = dtQueryTable.__Agrupar(tlAgrupar1, tlAgrupar2, tlAgrupar, true, "titulo", false, "negrita = true");
				lcCampoRotura = "titulo";

			}
			// tratamientoFinal relies on the negrita column added above and on the break field
			// chosen here.
			tratamientoFinal(ref dtQueryTable, lcCampoRotura);

			return lcCampoRotura;
		}



		public override DataTable _DataTable()
		{
			bool llMostrarlineas = _Opcion_Logico("lMostrarlineas", false);
			
			return base._DataTable();
		}

		/// <summary>
		/// Copies the break field into multiejercicio on each row. On bold rows it restores bold
		/// from negrita when the break field is titulo, and otherwise blanks multiejercicio.
		/// </summary>
		private void tratamientoFinal(ref DataTable dtQueryTable, string lcCampo)
		{
			// Poner nombre de proveedores y documentos faltantes
			bool llMirarNombre = false;
			string lcDocumento = "";
			dtQueryTable.Columns.Add("multiejercicio", typeof(string));
			foreach (DataRow dataRow in dtQueryTable.Rows)
			{
				dataRow["multiejercicio"] = dataRow[lcCampo];
				if (dataRow["negrita"] != DBNull.Value && Convert.ToBoolean(dataRow["negrita"]))
				{
					if (lcCampo == "titulo")
					{
						dataRow["bold"] = dataRow["negrita"];
					}
					else
					{
						dataRow["multiejercicio"] = string.Empty;
					}
					
				}
			
				// Poner nombre a los totales que faltan
				if (!DBNull.Value.Equals(dataRow["negrita"]) && Convert.ToBoolean(dataRow["negrita"]))
				{
					
					// Bold rows are handled in pairs. The first bold row whose supplier name lacks
					// TOTAL FINAL stores its document, and the next bold row gets "TOTAL " plus
					// that document. Example: a bold row for document 00012 followed by another
					// bold row gives "TOTAL 00012" on the second.
					if (!llMirarNombre)
					{
						
						if (!dataRow["nombre_proveedor"].ToString().Contains("TOTAL FINAL"))
						{
							
							llMirarNombre = true;
							lcDocumento = Convert.ToString(dataRow["documento"]);
						}
					}
					else
					{						
						dataRow["nombre_proveedor"] = "TOTAL " + lcDocumento;
						llMirarNombre = false;
					}
				}
			}
		}

		protected override DataTable _Desglosado_Documento(DataTable tdtListado, string tcSort = "fecha ASC, documento ASC, proveedor ASC", string tcColumns = "EJERCICIO,documento,fecha,proveedor,nombre_proveedor,articulo,definicion,nombre_articulo,talla,color,cajas,unidades,peso,servidas,precio,dto1,dto2,importe,tipo_iva", string tcGroupBy = "documento,fecha,proveedor,nombre_proveedor")
		{
			DataView dv = new DataView(tdtListado) { Sort = tcSort };
			// The helper can change tcColumns by reference, which is why it runs before the list
			// is split and filtered against the columns tdtListado actually has.
			ColumnasDeDescuentoSegunConfiguracion(ref tcColumns);
			List<string> lisColumnasDisponilbles = new List<string>();
			foreach (string lcColumna in tcColumns.Split(','))
			{
				if (tdtListado.Columns.Contains(lcColumna))
				{
					lisColumnasDisponilbles.Add(lcColumna);
				}
			}
			// With year grouping the rows sort by year first; otherwise they sort by date, with
			// year last.
			if (_lAgrupadoporejercicio)
			{
				dv.Sort = " EJERCICIO ASC, fecha ASC, documento ASC, proveedor ASC";
			}
			else
			{
				dv.Sort = "fecha ASC, documento ASC, proveedor ASC, EJERCICIO ASC";
			}
			// Passing false to ToTable keeps duplicate rows, and the column order follows
			// tcColumns.
			DataTable dtTabla = dv.ToTable(false, lisColumnasDisponilbles.ToArray());

			// agrupacionDatos replaces dtTabla with the grouped table through the ref parameter.
			agrupacionDatos(ref dtTabla, this._lConDesglose);
			return dtTabla;
		}

		/// <summary>
		/// Returns false when the control is not among the option controls, so a missing checkbox
		/// counts as unchecked.
		/// </summary>
		private Boolean checkboxMarcado(String tcNombreControl)
		{
			if (diccionarioControlesOpciones.ContainsKey(tcNombreControl))
			{
				var chkOpcionACheckear = (ewcheckbox)diccionarioControlesOpciones[tcNombreControl];
				return chkOpcionACheckear.Checked;
			}

			return false;

		}
		/// <summary>
		/// The row must have documento, proveedor and ejercicio columns; a null row does nothing.
		/// </summary>
		public override void _Navigate(string tcKeyNavigate, DataRow trRow)
		{
			if (trRow == null)
			{
				return;
			}

			string lcCodigoPedido = Convert.ToString(trRow["documento"]);
			string lcCodigoProveedor = Convert.ToString(trRow["proveedor"]);
			string lcEjercicioAlbaran = Convert.ToString(trRow["ejercicio"]);

			switch (tcKeyNavigate)
			{
				case "Albacom":
  
					string lcDocumentoNavegar = string.Empty;
					if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcCodigoPedido))
					{
						// The document number is trimmed and then right-aligned to width 10; for
						// example "123" becomes seven spaces followed by "123".
						lcDocumentoNavegar = lcCodigoPedido.Trim().PadLeft(10);
					}
					if (!string.IsNullOrWhiteSpace(lcDocumentoNavegar) && !string.IsNullOrWhiteSpace(lcEjercicioAlbaran))
					{
						_Navegar(Clases.Listados.Pantalla.AlbaCom, new List<string> { _cEmpresa, lcDocumentoNavegar, lcCodigoProveedor, lcEjercicioAlbaran });
					}
					break;
				case "Proveedor":

					// Opening the supplier needs company, supplier and document all non-blank,
					// even though only the supplier code is passed on.
					if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcCodigoProveedor) && !string.IsNullOrWhiteSpace(lcCodigoPedido) )
					{
						_Navegar(Clases.Listados.Pantalla.Proveedores, new List<string>() { lcCodigoProveedor });
					}

					break;
			}
		}

		/// <summary>
		/// Checks option combinations in order and stops at the first failure, leaving its text in
		/// _Error_Message. It also stores the prompt-payment flag in _lIncluirDescuentoProntoPago,
		/// which stays set even when a later check fails.
		/// </summary>
		public override bool _Valid()
		{
			// This check reads the form checkboxes directly. The later checks read _Opciones,
			// where a missing key counts as false.
			if ((checkboxMarcado(lcNombreControlDesgloseSeries) && !checkboxMarcado(lcNombreControlDesglose)) || 
				(checkboxMarcado(lcNombreControlDesgloseLotes) && !checkboxMarcado(lcNombreControlDesglose)))
			{
				_Error_Message = "Las opciones de desglose requieren tener la opción de mostrar líneas activa.";
				return false;
			}

			_lIncluirDescuentoProntoPago = _Opciones.ContainsKey("lIncluirdescuentopr") && _Opcion_Logico("lIncluirdescuentopr");


			bool llMostrarLineas = _Opciones.ContainsKey("lMostrarlineas") && _Opcion_Logico("lMostrarlineas");

			if (_lIncluirDescuentoProntoPago && llMostrarLineas)
			{
				_Error_Message = "No es posible aplicar el descuento por pronto pago en listados con desglose por líneas." + Environment.NewLine + Environment.NewLine +
				                 "Para aplicar este descuento, debes desmarcar la opción \"Mostrar líneas\". ";
				return false;
			}
			
			if (_Opciones.ContainsKey("lMostrarnotas") && _Opcion_Logico("lMostrarnotas") && !llMostrarLineas)
			{
				_Error_Message = "La opción 'Mostrar notas' sólo está disponible con la opción 'Mostrar líneas'.";
				return false;
			}
			
			return true;
		}
	}
}
