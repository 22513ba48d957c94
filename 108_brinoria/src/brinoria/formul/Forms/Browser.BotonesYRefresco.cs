/*
 * Refreshes the browser's grid, switches saved queries, prepares printing and opens the
 * maintenance or image for the selected row. RefreshGrid picks one of three paths. It rebuilds
 * everything through _IniciarBrowser and Filtrar when no table is cached, rereads the last SQL
 * through batchdatareader, or refilters. Choosing another query in the combo first clears the
 * grid, the repeater, the filter frames and the select state through _ResetAllBrowser, then
 * reinitializes. The print handler builds a dynamic report from a fresh query result, stripping
 * hidden and triple-underscore columns. Dispose unhooks and releases the two timers before the
 * base class disposes.
 */
#pragma warning disable S1611
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Newtonsoft.Json;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.db;
using static brinoria.ewbase.Clases.Imagenes;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.objetos;
using brinoria.reports;
using brinoria.functions;

namespace brinoria.formul.Forms
{
	// Generated from form brinoria.formul.Browser

	public partial class Browser : FormDialog, brinoria.interficies.IBrowserAddons
	{
		/// <summary>
		/// Refresca los datos mostrados en el grid
		/// </summary>
		/// <param name="tlResetDataSource">Indica si se descarta el origen de datos actual</param>
		public void RefreshGrid(bool tlResetDataSource = false)
		{
			// The previous loading flag is kept and restored at the end, so a refresh started
			// while already loading leaves the flag set on exit.
			var skipcambios = _bCarregant;
			_bCarregant = true;
			if (tlResetDataSource)
			{
				this._dtGrid = null;
			}

			// With no cached table the browser is rebuilt. With a last SQL text and no custom
			// datatable the query is reread. Otherwise the current filter is reapplied.
			if (this._dtGrid == null)
			{
				_IniciarBrowser(true);
				Filtrar(-1, false, true);
			}
			else if (_DatatablePersonalizado == null && !string.IsNullOrWhiteSpace(ultimaConsulta))
			{
				// Rereads at least 100 rows, or as many as were already read, so a refresh keeps
				// the rows loaded so far; 350 read rereads 350, 40 read rereads 100.
				batchdatareader._MaxResults = Math.Max(100, this.registrosleidos);
				batchdatareader._Sqlquery = ultimaConsulta;
				batchdatareader._Read();
				// The batch size goes back to 100 so later reads use the normal page again.
				batchdatareader._MaxResults = 100;
				this._dtGrid = batchdatareader._Resultados;
				// Normal forms bind the grid; every other form type binds the repeater.
				if (_TipoFormulario == _TiposFormulario.Normal)
				{
					AsignarDataSourceGrid(_dtGrid);
					ewdataGridViewDades.Focus();
				} else
				{
					this.dataRepeater1.DataSource = this._dtGrid;
				}
			}
			else
			{
				Filtrar(-1, true, false);
			}

			_bCarregant = skipcambios;
		}

		private void ewcomboboxConsultas_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Nothing is reset or reloaded until a table exists.
			if (this._dtGrid == null)
			{
				return;
			} else
			{
				_ResetAllBrowser();

			}
			var codigo = ewcomboboxConsultas.Text;
			// When the query is found and defines keys, those keys replace _Clave. When it is
			// found without keys, the previous _Clave stays. When it is not found, _Clave falls
			// back to "CODIGO".
			_ConsultaPersonalizada = _oConsultasBrowsers._GetConsultaByCodigo(codigo, true);
			if (!string.IsNullOrWhiteSpace(_ConsultaPersonalizada))
			{
				if (!string.IsNullOrWhiteSpace(_oConsultasBrowsers._Claves))
				{
					_Clave = _oConsultasBrowsers._Claves;
				}
			}
			else
			{
				_Clave = "CODIGO";
			}

			ewtextboxStatus.Text = "";

			_IniciarBrowser(true);
			AmagaPanelFiltres(false);
			ResumeLayout();

		}

		private void _ResetAllBrowser()
		{
			if (this._dtGrid == null)
			{
				return;
			}
			//limpiar datatable
			_dtGrid.Clear();
			// Dropping the reference makes RefreshGrid and the other handlers treat the browser as
			// unloaded.
			this._dtGrid = null;

			//limpiar grid
			this.ewdataGridViewDades.Columns.Clear();
			this.ewdataGridViewDades.DataSource = null;

			//limpiar repeater
			this.dataRepeater1.ItemTemplate.Controls.Clear();
			this.dataRepeater1.Controls.Clear();
			this.dataRepeater1.DataSource = null;

			//limpiar frames
			this.splitContainer2.SuspendLayout();
			// Walks backwards because removing a control shifts the later indexes, and a forward
			// loop would skip the control after each removal.
			for (var i = this.splitContainer2.Panel1.Controls.Count - 1; i > -1; i--)
			{
				Control c = this.splitContainer2.Panel1.Controls[i];
				var frameFilter = c as FrameFilter;
				if (frameFilter != null)
				{
					this.splitContainer2.Panel1.Controls.Remove(c);
					c = null;
				}
			}

			this.splitContainer2.ResumeLayout();
			// Clears the select text, aliases and sort column so nothing from the previous query
			// carries into the next one.
			this._cSelect = "";
			this._cAliasCamps.Clear();
			this.sortedcolumn = "";

		}

		private void btImprimir1__Click_Before(ref bool tlOk)
		{
			var tableName = "";

			// The report name is the form text; when that is blank, the maintenance name is
			// title-cased, so "ARTICULO" becomes "Articulo".
			tableName = _ObtenerText();
			if(string.IsNullOrWhiteSpace(tableName) && !string.IsNullOrWhiteSpace(this.NombreMantenimiento))
			{
				tableName = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(this.NombreMantenimiento.ToLower());
			}
			this._dtGrid.TableName = tableName;
			this.btImprimir1._Report = tableName;

			//añadimos los filtros como filtros de desarrollo
			btImprimir1._FiltrosNormales.Clear();
			// The "Filtrado por" entry is added only when filter columns exist, so unfiltered
			// prints carry no filter line.
			if (this._loListColumnasFiltroName != null && this._loListColumnasFiltroName.Count > 0)
			{
				btImprimir1._FiltrosNormales.Add("filtro", new brinoria.reports.FilterReport("Filtrado por", _GetColumnasFiltro(), brinoria.reports.FilterReportBase.TypeFilter.Normal));
			}

			btImprimir1._TipoReport = Report.TipoReport.Dinamico;

			// The report uses a new query with the current filter and sort rather than the rows
			// already shown in _dtGrid.
			var dtclon = this.ExecutaConsulta(false, this._cFiltro, true, this.sortedcolumn, true, false);

			//eliminar columnas no visibles
			var camposnovisibles = _Campos_No_Visibles.Split(',');
			foreach (string campo in camposnovisibles)
			{
				if (!string.IsNullOrWhiteSpace(campo) && dtclon.Columns.Contains(campo))
				{
					dtclon.Columns.Remove(campo);
				}
			}

			// Grid headers become column captions, and any cell format is passed to the report as
			// the "Mascara" extended property.
			foreach (DataGridViewColumn col in this.ewdataGridViewDades.Columns)
			{
				if(dtclon.Columns.Contains(col.Name))
				{
					dtclon.Columns[col.Name].Caption = col.HeaderText;
				}

				if (!string.IsNullOrWhiteSpace(col.DefaultCellStyle.Format) && dtclon.Columns.Contains(col.Name))
				{
					dtclon.Columns[col.Name].ExtendedProperties.Add("Mascara", col.DefaultCellStyle.Format);
				}
			}

			this.btImprimir1._DataTable = _RevisarDataTableReport(dtclon);

			DialogResult = DialogResult.None;
		}

		private DataTable _RevisarDataTableReport(DataTable tdtReport)
		{
			// The query is lazy and is evaluated again on each pass against the current columns.
			// Removing the first match each time ends when none remain, where a foreach would
			// throw on a modified collection.
			var columnStartWith3 = from DataColumn x in tdtReport.Columns where x.ColumnName.StartsWith("___") select x.ColumnName;
			while (columnStartWith3.Any())
			{
				tdtReport.Columns.Remove(columnStartWith3.First());
			}
			return tdtReport;
		}

		private void ewbutton1_Click(object sender, EventArgs e)
		{
			var missatge = new System.Text.StringBuilder();
			missatge.AppendLine("Teclas rápidas aplicables a los filtros.");
			missatge.AppendLine("");
			missatge.AppendLine("Alt+0, 1, ..., 9 -> Pasa el foco al correspondiente filtro.");
			missatge.AppendLine("Alt+T -> Búsqueda intermedia.");
			missatge.AppendLine("Alt+U -> Filtrar automáticamente.");
			missatge.AppendLine("Alt+M -> Marcar/Desmarcar todo.");
			missatge.AppendLine("Alt+F -> Aplicar filtros.");
			missatge.AppendLine("Alt+R -> Borrar filtros.");
			missatge.AppendLine("Alt+I -> Muestra este mensaje.");

			_MessageBox(missatge.ToString(), "Información sobre teclas rápidas", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}

		private void ewlabel2_Click(object sender, EventArgs e)
		{

		}

		private void ewpanelCabecera_Paint(object sender, PaintEventArgs e)
		{

		}

		private void ewlabelMostrando_Click(object sender, EventArgs e)
		{

		}

		private void ewbutton1_Click_1(object sender, EventArgs e)
		{
			// Delegates to the reset button so both controls share one handler.
			ewbuttonReset.PerformClick();
		}

		private void ewdataGridViewDades_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{

		}

		private void ewbNuevo_Click(object sender, EventArgs e)
		{
			// An empty action leaves the code empty, which opens the maintenance without a record.
			MostrarMantenimiento("");
		}

		private void ewbuttonEditar_Click(object sender, EventArgs e)
		{
			MostrarMantenimiento(accio: "editar");
		}

		private void ewbuttonVer_Click(object sender, EventArgs e)
		{
			MostrarMantenimiento(accio: "ver");
		}

		private void ewbuttonImagen_Click(object sender, EventArgs e)
		{
			MostrarImagen();
		}

		private void MostrarImagen()
		{
			if (ewdataGridViewDades.CurrentRow != null)
			{
				DataRow row = ((DataRowView)ewdataGridViewDades.CurrentRow.DataBoundItem).Row;
				Imagen image = new Imagen();
				// Convert.ToString turns DBNull into an empty string, so a row without an image
				// does nothing.
				image._Imagen = Convert.ToString(row[this._cCampo_Imagen]);
				if (!string.IsNullOrWhiteSpace(image._Imagen))
				{
					var esimagen = Path.GetExtension(image._Imagen).Trim().ToLower();
					var isImg = FUNCTIONS._Es_Imagen(image._Imagen);
					var esUrl = image._Imagen.Trim().ToUpper().Contains("HTTP://") && image._Imagen.Trim().ToUpper().Substring(0, 7) == "HTTP://" || image._Imagen.Trim().ToUpper().Contains("HTTPS://") && image._Imagen.Trim().ToUpper().Substring(0, 8) == "HTTPS://" || image._Imagen.Trim().ToUpper().Contains("WWW.") && image._Imagen.Trim().ToUpper().Substring(0, 4) == "WWW.";
					var ruta = string.Empty;
					// A bare file name such as "foto.jpg" is joined to _cPathDestinoImagen; values
					// with a backslash, and URLs, are used as given.
					if (!image._Imagen.Contains(@"\") && !esUrl)
					{
						ruta = Path.Combine(this._cPathDestinoImagen, image._Imagen).Trim();
					}
					else
					{
						ruta = image._Imagen.Trim();
					}

					// URLs skip the disk check and go straight to Process.Start, which hands them
					// to the shell's default handler.
					if (File.Exists(ruta) || esUrl)
					{

						try
						{
							//MOSTRARIMAGEN
							System.Diagnostics.Process.Start(ruta);

						}
						catch (Exception ex)
						{
							FUNCTIONS._MessageBox(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							// The error is shown to the user first and then logged.
							DB.Registrar_Error(ex);
						}

					}
					else
					{
						if (!esUrl)
						{
							FUNCTIONS._MessageBox("No se ha podido localizar el archivo en la ruta especificada (" + ruta + ").", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						}
					}
				}
			}
		}


		private void MostrarMantenimiento(string accio = "")
		{
			// Only "editar" and "ver" look up a row; any other action passes an empty code.
			DataRow oRowActual = null;
			string codigo = "";
			//HACK: HAY QUE BUSCAR manualmente la fila seleccionada en el grid pq si el control esta en proceso de refrescado 
			//soltamos un systemnullexception porque no que no hay la fila seleccionada
			if (accio == "editar" || accio == "ver")
			{
				if (_TipoFormulario == _TiposFormulario.Normal)
				{
					if (ewdataGridViewDades.CurrentRow != null)
					{
						oRowActual = ((DataRowView)ewdataGridViewDades.CurrentRow.DataBoundItem).Row;

					}

				}
				else
				{
					if (dataRepeater1.DataSource != null && ((DataTable)dataRepeater1.DataSource).Rows.Count > 0)
					{
						// The repeater's row is taken from its data table at the current item's
						// index.
						oRowActual = ((DataTable)dataRepeater1.DataSource).Rows[dataRepeater1.CurrentItem.ItemIndex];
					}
				}
				if (oRowActual != null)
				{
					codigo = _ObtenerClave(oRowActual);
				}

			}

			if (accio == "editar")
			{
				// The global flag is raised only for editing; it stays on while the maintenance
				// runs and is cleared once PerformClick returns.
				EW_GLOBAL.ValorEnClave_VarGlob("SetEstadoEditando", true);
			}

			//Hack: Si estamos abriendo el mantenimiento de articulos mirar si es un concepto facturable para abrir el 
			//mantenimiento de conceptos facturables en lugar del de artículos
			var nombreMantenimiento = NombreMantenimiento;
			if (nombreMantenimiento == "ARTICULO" && oRowActual != null && oRowActual.Table.Columns.Contains("tipo") && oRowActual["tipo"].ToString() == "Concepto facturable")
			{
				nombreMantenimiento = "CONCEPTOSFACTURABLES";
			}

			// A btMante button is created with the maintenance name and key and clicked in code to
			// open the screen.
			new btMante()
			{
				_NombreManteNet = nombreMantenimiento, _Codigo = codigo
			}.PerformClick();
			EW_GLOBAL.ValorEnClave_VarGlob("SetEstadoEditando", false);
		}

		private void ewbuttonRefrescar_Click(object sender, EventArgs e)
		{
			// With no cached table, a query with an empty filter and sort is run first so that
			// Filtrar has a table to work on.
			if (_dtGrid == null)
			{
				//HACK: VIGILAR POSIBILIDAD DE QUE ESTA ASIGNACION ALTERE LAS CONDICIONES ORIGINALES DE UN GRID Y PUDIERAN PRODUCIRSE RESULTADOS INDESEADOS AL CONTEMPLAR ESTA POSIILIDAD
				_dtGrid = ExecutaConsulta(false, "", true, "", false, true);
			}
			Filtrar(-1,true, false);
		}

/// <summary>
/// Restablece el ancho y la posición de las columnas del grid.
/// </summary>
/// <param name="sender">The sender.</param>
/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		private void ewbuttonRestablecerColumnas_Click(object sender, EventArgs e)
		{
			// Sizes columns to their content, puts them back in their declared order and discards
			// the saved column properties.
			ewdataGridViewDades.AutoResizeColumns();
			foreach (DataGridViewColumn col in ewdataGridViewDades.Columns)
			{
				col.DisplayIndex = col.Index;
			}
			this.browserColumnsPropertiesList.Clear();
		}

		private void ewcheckboxMostrarExtensiones_CheckedChanged(object sender, EventArgs e)
		{
			_Extensiones_Visible = ewcheckboxMostrarExtensiones.Checked;
		}

		private void Extensiones_Visible_Change(bool visible)
		{
			// The extensions panel opens only when there is at least one extension, while hiding
			// it always collapses the panel.
			if (visible)
			{
				if (_Extensiones.Count > 0)
				{
					this.ewsplitBrowserPropsExt.Panel2Collapsed = false;
					_Extensiones_Refresh();
				}
			}
			else
			{
				this.ewsplitBrowserPropsExt.Panel2Collapsed = true;
			}
		}

		private void ewdataGridViewDades_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			// While noresizecolumns is set, width changes are ignored.
			if (noresizecolumns)
			{
				return;
			}
			// Fill columns are skipped because the grid sets their width itself.
			if (e.Column.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
			{
				_ResizeColumns();
				_GuardarPosExtensiones();
			}
		}

		private void ewdataGridViewDades_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (noresizecolumns)
			{
				return;
			}
			// Updates the stored display index of the column with the same name, then saves the
			// extension positions.
			foreach (BrowserColumnsProperties c in this.browserColumnsPropertiesList)
			{
				if (c.Name == e.Column.Name)
				{
					c.DisplayIndex = e.Column.DisplayIndex;
				}
			}
			_GuardarPosExtensiones();
		}

		private void ewcheckboxMarcar_CheckedChanged_1(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Handlers are detached before each timer is disposed, and the field is nulled so
				// a second Dispose skips it.
				if (timerexecutaconsulta != null)
				{
					timerexecutaconsulta.Tick -= new EventHandler(Timerexecutaconsulta_Tick);
					timerexecutaconsulta.Dispose();
					timerexecutaconsulta = null;
				}
				if (timerexecutaaccions != null)
				{
					timerexecutaaccions.Tick -= new EventHandler(Timerexecutaaccions_Tick);
					timerexecutaaccions.Dispose();
					timerexecutaaccions = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
#pragma warning restore S1611
