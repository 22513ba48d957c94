/*
 * Partial form code that loads a listing's results into the grid, restores the "Analizar" and
 * "Buscar" settings from saved XML, and handles in-place editing of the columns the listing marks
 * as editable. After a background run, the completion callback rebinds the grid, reapplies frozen
 * and editable column state, and puts the caret and scroll back on the row whose _ids50 matches.
 * _dicValIniCells is shared state: it holds initial cell values keyed by padded column and row
 * index. CellFormatting compares against it to colour changed cells, and DataError uses it to roll
 * a bad value back. Edits are copied into _Listado._ResultadoOriginal.
 */
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using brinoria.formul.Clases;
using brinoria.formul.Classes;

namespace brinoria.formul.Forms
{
	public partial class FormListadoResultados : FormBase
	{
		void _oProcessBar__Delegar_OnCompleteWork(DataRow loRow, int lnRowIndex, int lnIndexColumn, int lnScrollingColumnIndex, int lnScrollingRowIndex)
		{
			// Rebinding comes first because the row search below walks the freshly bound grid
			// rows.
			_RefreshGrid(true, false);
			_RevisarEstadoColumnas();
			if (loRow != null)
			{
				if (loRow.Table.Columns.Contains("_ids50"))
				{
					// lnRowIndex is matched against the _ids50 value of each row, not against its
					// grid position, so the caret lands on the same record even if rebinding
					// changed the row order.
					foreach (DataGridViewRow dgvr in gridViewList1.Rows)
					{
						if (dgvr.DataBoundItem is DataRowView)
						{
							loRow = ((DataRowView)dgvr.DataBoundItem).Row;
							if (Convert.ToInt32(loRow["_ids50"]) == lnRowIndex)
							{
								gridViewList1.Select();
								gridViewList1.CurrentCell = dgvr.Cells[lnIndexColumn];
								break;
							}
						}
					}
					// Scroll positions are checked only against the upper bound. Example: 5
					// columns and a saved scroll index of 7 leaves the horizontal scroll
					// unchanged.
					if (lnScrollingColumnIndex < gridViewList1.Columns.Count)
					{
						gridViewList1.FirstDisplayedScrollingColumnIndex = lnScrollingColumnIndex;
					}
					if (lnScrollingRowIndex < gridViewList1.Rows.Count)
					{
						gridViewList1.FirstDisplayedScrollingRowIndex = lnScrollingRowIndex;
					}
				}
			}
			// Emptied after every rebind because the keys are positions, and after a refresh they
			// would point at different rows.
			_dicValIniCells?.Clear();
			_ImprimirExportar._RefreshImage = brinoria.images.Properties.Resources.refresh;
		}

		private void _oProcessBar__Delegar_Work()
		{
			((Listados)_Listado)._Execute();
			_oProcessBar?.Close();
			_oProcessBar = null;
		}

		private void _LoadAnalizar(int lnId)
		{
			// A negative id means no saved analysis, so the controls go back to defaults.
			if (lnId >= 0)
			{
				XElement loConfiguracion;
				DataTable loDT = new DataTable();
				if (_Listado._GetUserAnalisis(ref loDT, lnId))
				{
					// Assumes row 0 exists whenever the lookup returns true; a blank configuracion
					// leaves the current controls as they are.
					if (!string.IsNullOrWhiteSpace(loDT.Rows[0]["configuracion"].ToString()))
					{
						loConfiguracion = XElement.Parse(loDT.Rows[0]["configuracion"].ToString().ToString()).Element("Analizar");
						// Every element read here except ewcbAnalizarFiltrar must exist in the
						// XML; reading Value of a missing element throws.
						btAnalizarColorPickerLetraSi.BackColor = brinoria.functions.FUNCTIONS.Name_To_Color(loConfiguracion.Element("ExpresionLetraSiCumple").Value.ToString());
						btAnalizarColorPickerLetraNo.BackColor = brinoria.functions.FUNCTIONS.Name_To_Color(loConfiguracion.Element("ExpresionLetraSiNoCumple").Value.ToString());
						ewcbAnalizarAplicarLetra.SelectedIndex = Convert.ToInt32(loConfiguracion.Element("ExpresionLetraAplicarEn").Value);
						btAnalizarColorPickerFondoSi.BackColor = brinoria.functions.FUNCTIONS.Name_To_Color(loConfiguracion.Element("ExpresionFondoSiCumple").Value.ToString());
						btAnalizarColorPickerFondoNo.BackColor = brinoria.functions.FUNCTIONS.Name_To_Color(loConfiguracion.Element("ExpresionFondoSiNoCumple").Value.ToString());
						ewcbAnalizarAplicarFondo.SelectedIndex = Convert.ToInt32(loConfiguracion.Element("ExpresionFondoAplicarEn").Value);
						ewtbAnalizarLetra.Text = loConfiguracion.Element("ExpresionLetra").Value.ToString();
						ewtbAnalizarFondo.Text = loConfiguracion.Element("ExpresionFondo").Value.ToString();
						// Called by hand so the expressions are re-evaluated once all the values
						// above are in place.
						ewtbAnalizarExpresiones(null, null);
						// This element is optional and defaults to false when absent.
						_ImprimirExportar._PanelGuardarExpresiones.FiltrarRegistros = loConfiguracion.Element("ewcbAnalizarFiltrar") != null ? Convert.ToBoolean(loConfiguracion.Element("ewcbAnalizarFiltrar").Value) : false;
					}

				}
			}
			else
			{
				_SetDefaultAnalizar();
			}
		}
		private void _LoadBuscar(int lnId)
		{
			// Mirrors _LoadAnalizar for the "Buscar" node: a negative id resets to defaults, and
			// only ewcbBuscarFiltrar may be missing.
			if (lnId >= 0)
			{
				XElement loConfiguracion;
				DataTable loDT = new DataTable();
				if (_Listado._GetUserBuscar(ref loDT, lnId))
				{
					if (!string.IsNullOrWhiteSpace(loDT.Rows[0]["configuracion"].ToString()))
					{
						loConfiguracion = XElement.Parse(loDT.Rows[0]["configuracion"].ToString().ToString()).Element("Buscar");
						// If _SubscripcionEventos has already run, setting these controls fires
						// ewcbBuscar_Changed once per change.
						ewcbBuscarColumna.SelectedIndex = Convert.ToInt32(loConfiguracion.Element("ewcbBuscarColumna").Value);
						ewtbBuscarBuscar.Text = loConfiguracion.Element("ewtbBuscarBuscar").Value.ToString();
						ewcbBuscarCoincidir.Checked = Convert.ToBoolean(loConfiguracion.Element("ewcbBuscarCoincidir").Value);
						ewcbBuscarInicio.Checked = Convert.ToBoolean(loConfiguracion.Element("ewcbBuscarInicio").Value);
						ewcbBuscarFinal.Checked = Convert.ToBoolean(loConfiguracion.Element("ewcbBuscarFinal").Value);
						ewcbBusquedaAtras.Checked = Convert.ToBoolean(loConfiguracion.Element("ewcbBusquedaAtras").Value);
						ewcbBuscarIncremental.Checked = Convert.ToBoolean(loConfiguracion.Element("ewcbBuscarIncremental").Value);
						ewcbBuscarResaltar.Checked = Convert.ToBoolean(loConfiguracion.Element("ewcbBuscarResaltar").Value);
						btColorPicker.BackColor = brinoria.functions.FUNCTIONS.Name_To_Color(loConfiguracion.Element("btColorPicker").Value);
						// The search box is passed as sender so the handler knows the reapply
						// comes from the search settings.
						ewtbAnalizarExpresiones(ewtbBuscarBuscar, null);
						_ImprimirExportar._PanelGuardarExpresiones.FiltrarRegistros = loConfiguracion.Element("ewcbBuscarFiltrar") != null ? Convert.ToBoolean(loConfiguracion.Element("ewcbBuscarFiltrar").Value) : false;
					}
				}
			}
			else
			{
				_SetDefaultBuscar();
			}
		}

		public void _PublicoCheckedChange(bool tlChecked)
		{
			_oManager._Configuracion._Publica = tlChecked;
		}

		public void _SetValueDicValIniTo(string tcKey, object toValue)
		{
			if (_dicValIniCells == null)
			{
				_dicValIniCells = new Dictionary<string, object>();
			}
			object loObj;
			if (_dicValIniCells.TryGetValue(tcKey, out loObj))
			{
				_dicValIniCells[tcKey] = toValue;
			}
		}

		public bool _ValidaCambios(string tcConfiguracion = "")
		{
			DialogResult loDialog = DialogResult.Yes;
			// An empty tcConfiguracion skips validation. Only an unsaved change raises the Yes/No
			// prompt, which defaults to No.
			if ((string.IsNullOrEmpty(tcConfiguracion) || _Listado._ValidateConfiguration(tcConfiguracion)))
			{
				if (_oManager._Changed())
				{
					loDialog = _MessageBox("Hay cambios sin guardar, si continua estos se perderán ¿Está seguro de continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No);
				}
			}
			else
			{
				// Invalid configuration shows the error with OK only; since OK is not Yes, the
				// method returns false.
				loDialog = _MessageBox(_Listado._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
			}
			// Returns true when nothing changed or the user chose Yes.
			return loDialog == DialogResult.Yes;
		}

		public void _AddButtonEventosOnClick(ewbutton toBoton)
		{
			// Buttons are tracked by Name, so an unnamed button is neither stored nor wired.
			string lcKey = toBoton.Name;
			if (string.IsNullOrWhiteSpace(lcKey))
			{
				return;
			}
			// When the name is already present, the incoming button goes through
			// CancelarEventosBoton before its three click handlers are attached below.
			if (_dictBotones.ContainsKey(lcKey))
			{
				//Se hace un cancelar eventos sobre el control erroneo
				CancelarEventosBoton(toBoton);
				//Se sustituye el control erroneo
				_dictBotones[lcKey] = toBoton;
			}
			else
			{
				_dictBotones.Add(lcKey, toBoton);
			}
			toBoton.OnClickBefore += Control_OnClickBefore;
			toBoton.OnClickAfter += Control_OnClickAfter;
			toBoton.OnClickInvalidate += Control_OnClickInvalidate;
		}

		public void _AddToolStripMenuItemButtonEventosOnClick(ToolStripMenuItemBase toToolStripMenuItemBase)
		{
			// Same name-keyed registration as for buttons, kept in a separate dictionary for menu
			// items.
			string lcKey = toToolStripMenuItemBase.Name;
			if (string.IsNullOrWhiteSpace(lcKey))
			{
				return;
			}
			if (_dictToolStripMenuItemsBotones.ContainsKey(lcKey))
			{
				//Se hace un cancelar eventos sobre el control erroneo
				CancelarEventosToolStripMenuItem(toToolStripMenuItemBase);
				//Se sustituye el control erroneo
				_dictToolStripMenuItemsBotones[lcKey] = toToolStripMenuItemBase;
			}
			else
			{
				_dictToolStripMenuItemsBotones.Add(lcKey, toToolStripMenuItemBase);
			}
			toToolStripMenuItemBase.OnClickBefore += Control_OnClickBefore;
			toToolStripMenuItemBase.OnClickAfter += Control_OnClickAfter;
			toToolStripMenuItemBase.OnClickInvalidate += Control_OnClickInvalidate;
		}

		private void _PanelGuardarExpresiones__Click_Seleccionar(DataRowView toDataRowView)
		{
			_SeleccionarRegistro(toDataRowView.Row);
		}

		private void _PanelGuardarExpresiones__Click_Limpiar()
		{
			// Clearing the selected configuration and loading an empty presentation returns the
			// form to the listing's default layout and report type.
			_Listado._SelectedConfig = null;
			_LoadPresentacion("");
			_ImprimirExportar._TipoReport = brinoria.reports.Report.TipoReport.Informe;
		}

		private bool _PanelGuardarExpresiones__Click_Guardar(DataRowView toDataRowView, string tcNombre, bool tlPublico)
		{
			bool llRetorno = _SavePresentacion(true, tlPublico);
			string lcMensaje;
			if (llRetorno)
			{
				// Reloads the saved list and selects the given row's id, or 0 when no row was
				// passed.
				_LoadImpExpDatos(toDataRowView != null ? Convert.ToInt32(toDataRowView["id"]) : 0);
				lcMensaje = "Se ha guardado el registro correctamente.";
				_MessageBox(lcMensaje, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return llRetorno;
			}
			lcMensaje = "Se ha producido un error guardando el registro.";
			// The listing's own error text, when present, replaces the generic message.
			if (!string.IsNullOrWhiteSpace(_Listado._Error_Message))
			{
				lcMensaje = _Listado._Error_Message;
			}
			_MessageBox(lcMensaje, Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			return llRetorno;
		}

		
		private void _PanelGuardarExpresiones__Click_Borrar(DataRowView toDataRowView)
		{
			if (_DeleteUserPresentacion())
			{
				// The report file is removed only after the presentation row is deleted, using
				// that row's id and publico flag.
				_oManager._DeleteReportFile(Convert.ToInt32(toDataRowView["id"]), Convert.ToBoolean(toDataRowView["publico"]));
				_MessageBox("Se ha borrado el registro correctamente.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
			else
			{
				string lcMensaje = "Se ha producido un error borrando el registro.";
				if (!string.IsNullOrWhiteSpace(_Listado._Error_Message))
				{
					lcMensaje = _Listado._Error_Message;
				}
				_MessageBox(lcMensaje, Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Skipped in the designer, where no listing is loaded.
			if (!DesignMode)
			{
				if (_Listado._SelectedConfig != null)
				{
					// A preselected configuration is applied only after the saved list has loaded
					// with that id selected.
					_LoadImpExpDatos(Convert.ToInt32(_Listado._SelectedConfig["id"]));
					_SeleccionarRegistro(_Listado._SelectedConfig);
				}
				else
				{
					_LoadImpExpDatos(0);
				}

                // Widths and display order are copied into the current presentation before
                // _RefreshConfigInicial runs, so that call sees the on-screen layout.
                _SetWidthPresentacion();
				_oManager._RefreshConfigInicial();
			}
		}
		private void _SetWidthPresentacion()
		{
			string lcCtrName;
			// Only columns known to the presentation are updated; other grid columns are skipped.
			foreach (DataGridViewColumn col in gridViewList1.Columns)
			{
				lcCtrName = col.Name;
				if (_oManager._PresentacionActual.ContainsKey(lcCtrName))
				{
					_oManager._PresentacionActual[lcCtrName]._Posicion = col.DisplayIndex;
					_oManager._PresentacionActual[lcCtrName]._UserWidth = col.Width;
				}
			}
		}

		private void _RevisarEstadoColumnas()
		{
			// Exits when neither the editable nor the frozen column list has entries.
			if (_Listado._EditableColumns == null && _Listado._FrozenColumns == null)
			{
				return;
			}
			if ((_Listado._EditableColumns == null || _Listado._EditableColumns.Count <= 0) && (_Listado._FrozenColumns == null || _Listado._FrozenColumns.Count <= 0))
			{
				return;
			}
			if (_Listado._EditableColumns != null && _Listado._EditableColumns.Count > 0)
			{
				// The grid is opened for editing as a whole, and each column is then locked again
				// unless it is editable.
				gridViewList1.ReadOnly = false;
			}

			bool llMofifyFrozen = false;
			bool llMofifyEditable = false;
			foreach (DataGridViewColumn lcColumnName in gridViewList1.Columns)
			{
				// Frozen state and current width are written back into the presentation, so a
				// frozen column keeps its width in the saved layout.
				if (_Listado._FrozenColumns != null && _Listado._FrozenColumns.Count > 0 && _Listado._FrozenColumns.Contains(lcColumnName.Name))
				{
					lcColumnName.Frozen = true;
					if (_oManager._PresentacionActual.ContainsKey(lcColumnName.Name))
					{
						llMofifyFrozen = true;
						_oManager._PresentacionActual[lcColumnName.Name]._Inmobilizada = lcColumnName.Frozen;
						_oManager._PresentacionActual[lcColumnName.Name]._UserWidth = lcColumnName.Width;
					}
				}
				// Every column starts read-only. It becomes editable only when the form is not
				// read-only and the column is in _EditableColumns.
				lcColumnName.ReadOnly = true;
				if (!_FormListado._ReadOnly &&
					_Listado._EditableColumns != null && _Listado._EditableColumns.Count > 0 &&
					_Listado._EditableColumns.ContainsKey(lcColumnName.Name))
				{
					llMofifyEditable = true;
					lcColumnName.ReadOnly = false;
				}
			}
			// The initial configuration is refreshed only when frozen state changed, so that
			// change does not count as a user edit; either kind of change triggers a redraw.
			if (llMofifyFrozen)
			{
				_oManager._RefreshConfigInicial();
			}
			if (llMofifyFrozen || llMofifyEditable)
			{
				_RefreshGrid(false, true);
			}
		}

		private void _AutoSizeColumnsExtended()
		{
			int lnTotalWidth = 0;
			bool llHayColumnasInmovilizadas = false;
			DataTable loDTSource = (DataTable)gridViewList1.DataSource;

			if (!(gridViewList1.DataSource is DataTable))
			{
				return;
			}

			// Extended auto-sizing applies only while the configuration code is negative;
			// otherwise the method only switches the grid's auto-size mode off.
			if (_oManager != null && _oManager._Configuracion._Codigo < 0)
			{
				foreach (DataColumn loColumn in ((DataTable)gridViewList1.DataSource).Columns)
				{
					// Columns missing from the grid or hidden are left out of both the width total
					// and the frozen check.
					if (!gridViewList1.Columns.Contains(loColumn.ColumnName))
						continue;
					if (!gridViewList1.Columns[loColumn.ColumnName].Visible)
						continue;

					if (loColumn.ExtendedProperties != null)
					{
						if (loColumn.ExtendedProperties.ContainsKey("Width") || loColumn.ExtendedProperties.ContainsKey("AutoSizeMode"))
						{
							if (loColumn.ExtendedProperties.ContainsKey("AutoSizeMode"))
							{
								// A column's AutoSizeMode can be preset through its DataColumn
								// extended property of the same name.
								gridViewList1.Columns[loColumn.ColumnName].AutoSizeMode = (DataGridViewAutoSizeColumnMode)loColumn.ExtendedProperties["AutoSizeMode"];
							}
						}
					}
					lnTotalWidth += gridViewList1.Columns[loColumn.ColumnName].Width;
					llHayColumnasInmovilizadas = llHayColumnasInmovilizadas || gridViewList1.Columns[loColumn.ColumnName].Frozen;
				}

				// Columns are widened only when they do not fill the grid. Example: visible widths
				// 100 + 150 = 250 in a 600-pixel grid. With no frozen columns all columns fill;
				// otherwise only the last unfrozen visible column stretches, so frozen widths stay
				// put.
				if (lnTotalWidth < gridViewList1.Width)
				{
					if (!llHayColumnasInmovilizadas)
					{
						gridViewList1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
						gridViewList1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
					}
					else
					{
						//Hay columnas inmovilizadas: la última columna visible no inmovilizada se pone en Fill.
						DataGridViewColumn lDataGridViewColumn = getLastVisibleNotFrozenColumn();
						if (lDataGridViewColumn != null)
						{
							lDataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
						}
					}
				}
			}
			// The grid-wide mode is reset to None on every path past the type check, while a
			// column-level Fill set above stays.
			gridViewList1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

		}

		private DataGridViewColumn getLastVisibleNotFrozenColumn()
		{
			DataGridViewColumn loDataGridViewColumn = null;

			// Walks from the rightmost column leftwards and returns the first visible, non-frozen
			// column it meets, or null.
			for(int i = gridViewList1.ColumnCount - 1; i > 0; i--)
			{
				if(gridViewList1.Columns[i].Visible && !gridViewList1.Columns[i].Frozen)
				{
					loDataGridViewColumn = gridViewList1.Columns[i];
					break;
				}
			}
			return loDataGridViewColumn;
		}

		void _Refresh(object sender, EventArgs e)
		{
			// Minimum panel sizes are set again on each layout pass.
			ewsplitcontainer2.Panel2MinSize = 42;
			ewsplitcontainer3.Panel1MinSize = 42;


			ewpanelVertical.Height = ewsplitcontainer2.Height;

			// Each search panel is 20 pixels shorter than its container. The third takes the width
			// left over: a 1200 container with panels of 300 and 250 gives 1200 - 550 - 10 = 640,
			// and the results grid gets 590.
			int lnResHeight = ewsplitcontainer3.Height - 20;
			ewpanelBuscar1.Height = lnResHeight; ewpanelBuscar2.Height = lnResHeight; ewpanelBuscar3.Height = lnResHeight;

			ewpanelBuscar3.Width = ewsplitcontainer3.Width - (ewpanelBuscar1.Width + ewpanelBuscar2.Width) - 10;

			ewgBuscarResultados.Width = ewpanelBuscar3.Width - 50;
			// The up button is placed 530 pixels from the container's right edge, and the down
			// button 25 pixels to its right.
			btBuscarResultadosUp.Location = new Point(ewsplitcontainer3.Width - 530, 12);
			btBuscarResultadosDown.Location = new Point(btBuscarResultadosUp.Location.X + 25, 12);

			ewsplitcontainer2.Panel2.BackColor = _ColorFondoListadosOpciones;
		}

		public void _LoadData(object sender, EventArgs e)
		{
			if (_Listado != null)
			{
				// Refresh runs only when the manager's load succeeds; the handlers below are wired
				// either way.
				if (_oManager._Load(""))
				{
					_oManager._Refresh();
				}
			}
			_SubscripcionEventos();

			// Only the grid column is removed. The DataTable keeps _ids50, which the row matching
			// in the completion callback and in CellValueChanged relies on.
			if (gridViewList1.Columns.Contains("_ids50"))
			{
				gridViewList1.Columns.Remove("_ids50");
			}
			gridViewList1.Focus();
		}

		private void _SubscripcionEventos()
		{
			ewcbBuscarCoincidir.CheckedChanged += ewcbBuscar_Changed;
			ewcbBuscarResaltar.CheckedChanged += ewcbBuscar_Changed;
			ewcbBuscarColumna.SelectedIndexChanged += ewcbBuscar_Changed;
			ewcbBuscarIncremental.CheckedChanged += ewcbBuscarIncremental_CheckedChanged;
			ewcbBuscarFinal.CheckStateChanged += ewcbBuscar_Changed;
			ewcbBuscarFinal.Click += ewcbBuscarFinal_Click;
			ewcbBuscarInicio.CheckStateChanged += ewcbBuscar_Changed;
			ewcbBuscarInicio.Click += ewcbBuscarFinal_Click;

			ewcbBusquedaAtras.CheckStateChanged += ewcbBuscar_Changed;

			btBuscarResultadosDown.Click += btBuscarResultadosUpDown_Click;
			btBuscarResultadosUp.Click += btBuscarResultadosUpDown_Click;
			btColorPicker.BackColorChanged += ewcbBuscar_Changed;
			btColorPicker.Click += btColorPicker_Click;

			_SuscripcionEventosGridBusqueda();

			btAnalizarColorPickerFondoNo.BackColorChanged += ewtbAnalizarExpresiones;
			btAnalizarColorPickerFondoNo.Click += btColorPicker_Click;
			btAnalizarColorPickerFondoSi.BackColorChanged += ewtbAnalizarExpresiones;
			btAnalizarColorPickerFondoSi.Click += btColorPicker_Click;
			btAnalizarColorPickerLetraNo.BackColorChanged += ewtbAnalizarExpresiones;
			btAnalizarColorPickerLetraNo.Click += btColorPicker_Click;
			btAnalizarColorPickerLetraSi.BackColorChanged += ewtbAnalizarExpresiones;
			btAnalizarColorPickerLetraSi.Click += btColorPicker_Click;
			ewcbAnalizarAplicarFondo.SelectedIndexChanged += ewtbAnalizarExpresiones;
			ewcbAnalizarAplicarLetra.SelectedIndexChanged += ewtbAnalizarExpresiones;

			gridViewList1.CellEnter += GridViewList1_CellEnter;
			gridViewList1.CellValidating += GridViewList1_CellValidating;
			gridViewList1.CellValueChanged += GridViewList1_CellValueChanged;
			gridViewList1.CellMouseDown += GridViewList1_CellMouseDown;
			gridViewList1.CellFormatting += GridViewList1_CellFormatting;
			gridViewList1.DataError += GridViewList1_DataError;
			gridViewList1.EditingControlShowing += GridViewList1_EditingControlShowing;
			// Called once so the controls reflect the incremental-search checkbox's current state
			// before any user change.
			ewcbBuscarIncremental_CheckedChanged(null, null);
		}

		private void GridViewList1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// Removing before adding keeps exactly one KeyDown handler, because the grid reuses
			// its editing control across cells.
			e.Control.KeyDown -= gridViewList_Cell_KeyDown;
			e.Control.KeyDown += gridViewList_Cell_KeyDown;
		}

		private void gridViewList_Cell_KeyDown(object sender, KeyEventArgs e)
		{
			// For editable decimal columns, the comma and period keys are turned into the decimal
			// separator of the current UI culture.
			if(e.KeyCode == Keys.Oemcomma || e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal)
			{
				DataGridViewCell lCurrentCell = gridViewList1.CurrentCell;
				if (lCurrentCell == null)
					return;
				DataGridViewColumn loColEditable= gridViewList1.Columns[lCurrentCell.ColumnIndex];
				if (loColEditable != null && _Listado._EditableColumns.ContainsKey(loColEditable.Name) && lCurrentCell.ValueType == typeof(decimal))
				{
					string lcDecimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
					if (lcDecimalSeparator.Equals("."))
					{
						// Example: with "." as separator and text "12", pressing comma gives
						// "12.". The character is appended at the end of the text, not at the
						// caret.
						if (e.KeyCode == Keys.Oemcomma)
						{
							e.SuppressKeyPress = true;
							TextBox lTextBox = (TextBox)sender;
							lTextBox.Text = lTextBox.Text + ".";
							lTextBox.SelectionStart = lTextBox.Text.Length;
							lTextBox.SelectionLength = 0;
						}
					}
					else if (lcDecimalSeparator.Equals(","))
					{
						if (e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal)
						{
							e.SuppressKeyPress = true;
							TextBox lTextBox = (TextBox)sender;
							lTextBox.Text = lTextBox.Text + ",";
							lTextBox.SelectionStart = lTextBox.Text.Length;
							lTextBox.SelectionLength = 0;
						}
					}
				}
			}

		}

		private void GridViewList1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Only editable columns are handled here; errors in other columns get no message from
			// this handler.
			gridViewList gridViewList = (gridViewList)sender;
			DataGridViewColumn loColEditable = gridViewList.Columns[e.ColumnIndex];
			if (loColEditable != null && _Listado._EditableColumns.ContainsKey(loColEditable.Name))
			{
				_MessageBox(e.Exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				e.Cancel = false;
				//Me puede saltar una excepción, porque la una columna puede ser modificable y está puede tener Formato numérico. por ejemplo: "c3"
				//Y el valor de la columnad puede ser "100,123444"
				string lcKey = e.ColumnIndex.ToString().PadRight(10) + e.RowIndex.ToString().PadRight(10);
				//Reestablecemos el valor inicial de la celda.
				if (_dicValIniCells != null && _dicValIniCells.ContainsKey(lcKey))
				{
					ReestablecerValorOriginalCelda(gridViewList[e.ColumnIndex, e.RowIndex], _dicValIniCells[lcKey]);
				}
			}
		}

		private void GridViewList1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (sender == null || e == null)
			{
				return;
			}
			if (_Listado._EditableColumns == null || _Listado._EditableColumns.Count == 0)
			{
				return;
			}
			// Only cells still in the default black-on-white style, or in the frozen-column style,
			// are recoloured, so colours already set by other formatting are left alone.
			if((e.CellStyle.ForeColor.ToArgb() == Color.Black.ToArgb() && e.CellStyle.BackColor.ToArgb() == Color.White.ToArgb()) ||
				(e.CellStyle.ForeColor.ToArgb() == ManagerColumns._ForeColorInmo.ToArgb() && e.CellStyle.BackColor.ToArgb() == ManagerColumns._BackColorInmo.ToArgb()))
			{
				DataGridViewColumn loColEditable = ((gridViewList)sender).Columns[e.ColumnIndex];
				if (loColEditable == null || !(_Listado._EditableColumns.ContainsKey(loColEditable.Name)))
				{
					return;
				}
				e.CellStyle.BackColor = ManagerColumns._BackColorEdit;
				// Key format: column index padded to 10 characters, then row index padded to 10.
				// Example: column 3, row 12 gives "3" plus 9 spaces, then "12" plus 8 spaces, 20
				// characters in all.
				string lcKey = e.ColumnIndex.ToString().PadRight(10) + e.RowIndex.ToString().PadRight(10);
				if (_dicValIniCells != null && _dicValIniCells.ContainsKey(lcKey))
				{
					// The change colour is applied only when an initial value is stored for that
					// cell.
					if( ValorCambiado(_dicValIniCells[lcKey], e.Value) )
					{
						e.CellStyle.ForeColor = ManagerColumns._ForeColorEdit;
					}
				}
			}
		}

		private bool ValorCambiado(object toValor1, object toValor2)
		{
			bool llRetorno = true;
			// A null on either side counts as a change, as does any type other than the four
			// handled below.
			if (toValor1 == null || toValor2 == null)
			{
				return llRetorno;
			}
			Type loType = toValor1.GetType();
			switch (loType.ToString())
			{
				case "System.String":
					// Strings are compared after trimming, so "ab " and "ab" count as unchanged.
					llRetorno = Convert.ToString(toValor1).Trim() != Convert.ToString(toValor2).Trim();
					break;
				case "System.Decimal":
					// A string edit value is treated as zero, so an original of 5.5 against typed
					// text reports a change, while an original of 0 does not.
					toValor2 = (toValor2.GetType() == typeof(string) ? "0.00" : toValor2);
					llRetorno = Convert.ToDecimal(toValor1) != Convert.ToDecimal(toValor2);
					break;
				case "System.Int32":
					toValor2 = (toValor2.GetType() == typeof(string) ? "0" : toValor2);
					llRetorno = Convert.ToInt32(toValor1) != Convert.ToInt32(toValor2);
					break;
				case "System.DateTime":
					llRetorno = Convert.ToDateTime(toValor1) != Convert.ToDateTime(toValor2);
					break;
			}
			return llRetorno;
		}

		private void GridViewList1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Every editable-cell event first goes through ObtenerColumnaEditable; a null result
			// means the cell is not editable and the event is ignored.
			EditColumnEventArgs loEditColumn = ObtenerColumnaEditable(sender, e, "cellenter");
			if (loEditColumn != null)
			{
				_Listado._EditColumnsCellEnter(sender, ref loEditColumn);
				RevisarRowChecked(sender, loEditColumn);
			}
		}

		private void GridViewList1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			EditColumnEventArgs loEditColumn = ObtenerColumnaEditable(sender, e, "cellvaluechanged");
			if (loEditColumn != null)
			{
				_Listado._EditColumnsCellValueChanged(sender, ref loEditColumn);
				RevisarRowChecked(sender, loEditColumn);
				//Actualizamos resultado original.
				gridViewList loGv = (gridViewList)sender;
				// The edited grid row may come from a different table than the original result, so
				// the matching original row is looked up by _ids50.
				DataRow loFila = loGv.Rows[loEditColumn._RowIndex].DataBoundItem is DataRowView ? ((DataRowView)loGv.Rows[loEditColumn._RowIndex].DataBoundItem).Row : null;
				if (loFila != null && loFila.Table != _Listado._ResultadoOriginal && loFila.Table.Columns.Contains("_ids50") && _Listado._ResultadoOriginal.Columns.Contains("_ids50"))
				{
					DataRow loVista = loFila;
					loFila = _Listado._ResultadoOriginal.Rows.Cast<DataRow>().FirstOrDefault(r => Equals(r["_ids50"], loVista["_ids50"]));
				}
				// When there is no _ids50 match, the row at the same index in the original result
				// is used instead.
				if (loFila == null || loFila.Table != _Listado._ResultadoOriginal)
				{
					loFila = _Listado._ResultadoOriginal.Rows[loEditColumn._RowIndex];
				}
				// The grid cell's current value is copied into the original result's field for the
				// edited column.
				loFila[loEditColumn._CampoColumna] = loGv.Rows[loEditColumn._RowIndex].Cells[loEditColumn._ColumnIndex].Value;
			}
		}

		private void GridViewList1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			EditColumnEventArgs loEditColumn = ObtenerColumnaEditable(sender, e, "cellvalidating");
			if (loEditColumn != null)
			{
				bool llRevCancel = true;
				// A column with a mask must pass the number check before the listing's own
				// validation runs.
				if (loEditColumn._Mascara != null)
				{
					llRevCancel = ValidataNumber(sender, e);
				}

				if (llRevCancel)
				{
					_Listado._EditColumnsCellValidating(sender, ref loEditColumn);
					RevisarRowChecked(sender, loEditColumn);
					// The listing decides through _Cancel whether the user stays in the cell.
					e.Cancel = loEditColumn._Cancel;
				}
			}
		}

		private bool ValidataNumber(object sender, DataGridViewCellValidatingEventArgs e)
		{
			bool llRet = true;
			EditColumnEventArgs loEditColumn = ObtenerColumnaEditable(sender, e, "cellvalidating");
			string lcMsgError = string.Empty;
			if (loEditColumn._Mascara != null)
			{
				gridViewList gridViewList = (gridViewList)sender;
				// Checked only while an editing control is open. On failure the edit is cancelled
				// and the editor text goes back to the cell's formatted value.
				if (gridViewList.EditingControl != null && !FUNCTIONS._ValidateNumber(Convert.ToString(loEditColumn._FormattedValue), loEditColumn._Mascara, ref lcMsgError, true))
				{
					llRet = false;
					_MessageBox(lcMsgError, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					e.Cancel = true;
					gridViewList.EditingControl.Text = Convert.ToString(gridViewList.Rows[loEditColumn._RowIndex].Cells[loEditColumn._ColumnIndex].FormattedValue);
				}
			}
			return llRet;
		}

		private void RevisarRowChecked(object sender, EditColumnEventArgs toEditColumn)
		{
			// When the listing flags the row, its CheckSelec cell is ticked.
			if (toEditColumn._RowChecked)
			{
				gridViewList gridViewList = (gridViewList)sender;
				gridViewList["CheckSelec", toEditColumn._RowIndex].Value = true;
			}
		}
	}
}
