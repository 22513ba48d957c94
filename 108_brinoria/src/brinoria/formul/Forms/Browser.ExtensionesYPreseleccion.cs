/*
 * Part of the Browser form that sets up the extension tab panel, remembers the form's layout and
 * restores it, and handles multiple selection with preselected values and SQL checks. OnShown is
 * the entry point: it checks the configuration and styles the controls. It reads the ini options
 * and only then calls _MostrarExtensiones and _GetColumnsProperties. That restore reads the
 * splitter position and the column XML that _GuardarPosExtensiones writes into the browserextpos
 * record. The _bCarregant flag is true while OnShown runs, which stops saving, and noresizecolumns
 * stays set while saved column widths are applied.
 */
namespace brinoria.formul.Forms
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	using brinoria.botones.Clases;
	using brinoria.db;
	using brinoria.formul.UserControls;
	using brinoria.functions;
	using brinoria.@global;
	using brinoria.interficies;
	using brinoria.objetos;
	using brinoria.reports;

	public partial class Browser : FormDialog, IBrowserAddons
	{
		/// <summary>
		/// Adds one tab page per entry in _Extensiones, filled by its control, then restores the
		/// splitter. Each value must really be a BrowserPropiedadesExtendidas, or the cast throws
		/// InvalidCastException.
		/// </summary>
		private void _MostrarExtensiones()
		{
			// With no extensions the toggle is hidden and the panel is marked not visible, so
			// _GuardarPosExtensiones will not store a SplitTop value.
			if (_Extensiones.Count == 0)
			{
				ewcheckboxMostrarExtensiones.Visible = false;
				_Extensiones_Visible = false;
				return;
			}

			// When the mark checkbox is hidden, the extensions checkbox moves up into its place.
			if (!ewcheckboxMarcar.Visible)
				ewcheckboxMostrarExtensiones.Top = ewcheckboxMarcar.Top;

			ewTabControlExtensiones._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = ewdataGridViewDades._ColorFondoSelCelda;
			ewTabControlExtensiones._PropiedadesDeEstilos._ColorFondoClaroMouseDown = ewdataGridViewDades._ColorFondoSelCelda;
			ewTabControlExtensiones.Visible = true;

			foreach (KeyValuePair<string, brinoria.interficies.IBrowserPropiedadesExtendidas> ext in _Extensiones)
			{
				BrowserPropiedadesExtendidas oControlExt = (BrowserPropiedadesExtendidas)ext.Value;
				TabPage oPaginaExt = new TabPage(ext.Key);
				ewTabControlExtensiones.TabPages.Add(oPaginaExt);
				oPaginaExt.Controls.Add(oControlExt);
				oControlExt.Dock = DockStyle.Fill;
				oControlExt.Visible = true;
			}

			if (browserextpos == null)
				return;

			// SplitTop is stored as the distance from the bottom (Height - SplitterDistance), so
			// it is converted back here and clamped to at least 60. Example: Height 500 and saved
			// 150 give 350, while saved 480 gives 20, raised to 60.
			int nSplitDistance = Convert.ToInt16(browserextpos._Value("SplitTop"));
			if (nSplitDistance > 0)
			{
				ewsplitBrowserPropsExt.SplitterDistance = Math.Max(60, ewsplitBrowserPropsExt.Height - nSplitDistance);
				return;
			}
			// With no saved position, extensionHeight is used as the wanted page height, plus the
			// tab header height. Example: Height 600, extensionHeight 200, tab control 230 and
			// page 205 give 600-200-25=375.
			if (extensionHeight > 0)
			{
				ewsplitBrowserPropsExt.SplitterDistance = ewsplitBrowserPropsExt.Height - extensionHeight - (ewTabControlExtensiones.Height - ewTabControlExtensiones.TabPages[0].Height);
			}
		}

		/// <summary>
		/// Writes the splitter position, panel visibility, form size and the column layout into
		/// browserextpos, then commits them with _TableUpdate. Nothing is saved while loading, or
		/// when _CondicionAutomatica is set.
		/// </summary>
		public void _GuardarPosExtensiones()
		{
			if (_bCarregant)
				return;

			if (browserextpos == null || !string.IsNullOrEmpty(_CondicionAutomatica))
				return;

			if (_Extensiones_Visible && _Extensiones.Count > 0)
			{
				browserextpos._GoTop();
				browserextpos._Replace("SplitTop", ewsplitBrowserPropsExt.Height - ewsplitBrowserPropsExt.SplitterDistance);
			}
			browserextpos._Replace("Visible", _Extensiones_Visible);

			// Size is kept only in the Normal window state and never for a BrowserTab, so
			// maximized or minimized bounds are never stored.
			if (WindowState == FormWindowState.Normal && !(this is BrowserTab))
			{
				browserextpos._Replace("fwidth", Width);
				browserextpos._Replace("fheight", Height);
			}

			browserColumnsPropertiesList.Clear();
			foreach (DataGridViewColumn c in ewdataGridViewDades.Columns)
			{
				BrowserColumnsProperties c1 = new BrowserColumnsProperties();
				c1.Name = c.Name;
				c1.DisplayIndex = c.DisplayIndex;
				c1.Width = c.Width;
				// Only the current search column stores its own index, and all others store -1.
				// That way _GetColumnsProperties finds it as the single entry above -1.
				if (c.Index == _nCol)
					c1.SearchColumn = _nCol.ToString();
				else
					c1.SearchColumn = (-1).ToString();

				String cNomColumnaOrdenar = c.DataPropertyName;
				if (this._DatatablePersonalizado == null)
					cNomColumnaOrdenar = "[" + c.DataPropertyName + "]";

				// sortedcolumn may be a bracketed field name with an optional suffix, or a column
				// index with an optional " Desc". Example: "[Nombre] Desc" matches the column
				// bound to Nombre because "[Nombre]" is its prefix.
				if ((sortedcolumn.Length >= cNomColumnaOrdenar.Length && sortedcolumn.Substring(0, cNomColumnaOrdenar.Length) == cNomColumnaOrdenar) || (sortedcolumn.Trim() == c.Index.ToString() || sortedcolumn.Trim() == (c.Index.ToString() + " Desc")))
				{
					c1.SortedColumn = sortedcolumn;
					// For a custom DataTable the direction comes from the grid's SortOrder, so "
					// Desc" is appended here.
					if (_DatatablePersonalizado != null && ewdataGridViewDades.SortOrder == SortOrder.Descending) //Columna desc
						c1.SortedColumn += " Desc";
				}
				else
					c1.SortedColumn = "";
				browserColumnsPropertiesList.Add(c1);
			}
			// The list is stored as an XML string under "Columns". A grid with no columns stores
			// an empty string.
			if (browserColumnsPropertiesList.Count > 0)
			{
				String cSerializedXMl = string.Empty;

				// Serialize
				XmlSerializer oXmlSerializer = new XmlSerializer(browserColumnsPropertiesList.GetType());
				using (var textWriter = new StringWriter())
				{
					oXmlSerializer.Serialize(textWriter, browserColumnsPropertiesList);
					cSerializedXMl = textWriter.ToString();
				}
				browserextpos._Replace("Columns", cSerializedXMl);
			}
			else
				browserextpos._Replace("Columns", "");

			browserextpos._TableUpdate();
		}

		/// <summary>
		/// Returns false when there is no record or no saved XML, and OnShown then auto-sizes the
		/// columns instead. Otherwise it restores widths, the sort column, the data and the current
		/// cell.
		/// </summary>
		private bool _GetColumnsProperties()
		{
			if (browserextpos == null || browserextpos._CurrentRow == null)
				return false;

			string cColumnsXml = browserextpos._Value("Columns").ToString();
			string cColumnaOrdenada = "";
			int nColumna = 0;

			browserColumnsPropertiesList.Clear();
			if (string.IsNullOrWhiteSpace(cColumnsXml))
				return false;

			// Deserialize
			XmlSerializer oXmlSerializer = new XmlSerializer(typeof(List<BrowserColumnsProperties>));
			using (TextReader textReader = new StringReader(cColumnsXml))
			{
				// The deserialized list replaces the cleared one. Malformed XML makes Deserialize
				// throw InvalidOperationException.
				browserColumnsPropertiesList = (List<BrowserColumnsProperties>)oXmlSerializer.Deserialize(textReader);
			}

			noresizecolumns = true;
			bool lSelectedGuardada = false;
			foreach (BrowserColumnsProperties oPropiedades in browserColumnsPropertiesList)
			{
				// Saved names no longer present in the grid are skipped.
				DataGridViewColumn oColumna = ewdataGridViewDades.Columns[oPropiedades.Name];
				if (oColumna == null)
					continue;

				if (oColumna.Name == "selected")
					lSelectedGuardada = true;

				oColumna.Width = oPropiedades.Width;
				// Saved sorting is ignored while an automatic condition is active. If several
				// entries carry a sort, the last one wins.
				if (string.IsNullOrEmpty(_CondicionAutomatica) && !string.IsNullOrWhiteSpace(oPropiedades.SortedColumn))
				{
					cColumnaOrdenada = oPropiedades.SortedColumn;
					oColumna.SortMode = DataGridViewColumnSortMode.NotSortable;
				}
			}

			// Columna de selección no guardada: se descuenta su ancho de la última columna visible
			if (ewdataGridViewDades.Columns.Contains("selected") && !lSelectedGuardada)
			{
				DataGridViewColumn oUltimaColumna = ewdataGridViewDades.Columns.GetLastColumn(DataGridViewElementStates.Displayed, DataGridViewElementStates.None);
				if (oUltimaColumna != null)
					oUltimaColumna.Width = oUltimaColumna.Width - ewdataGridViewDades.Columns["selected"].Width;
			}

			if (!string.IsNullOrWhiteSpace(cColumnaOrdenada))
			{
				// Brackets and the trailing "Desc" are removed. Example: "[Nombre] Desc" becomes
				// "Nombre", and "3 Desc" becomes "3", which is read as the 1-based column 3, that
				// is index 2.
				string cNomColumna = cColumnaOrdenada.Trim().Replace("[", "").Replace("]", "");
				if (cNomColumna.EndsWith(" Desc"))
					cNomColumna = cNomColumna.Substring(0, cNomColumna.Length - 4).Trim();

				if (ExtensionesFUNCTIONS.__IsNumeric(cNomColumna))
					nColumna = Convert.ToInt32(cNomColumna) - 1;
				else
					nColumna = ewdataGridViewDades.Columns[cNomColumna].Index;

				// An index past the end is clamped to the last column.
				if (nColumna > ewdataGridViewDades.Columns.Count - 1)
					nColumna = ewdataGridViewDades.Columns.Count - 1;

				// A hidden sort column is replaced by its companion column named name + "img" if
				// one exists, otherwise by the first displayed scrolling column.
				if (!ewdataGridViewDades.Columns[nColumna].Visible)
				{
					if (ewdataGridViewDades.Columns.Contains(cNomColumna + "img"))
						nColumna = ewdataGridViewDades.Columns[cNomColumna + "img"].Index;
					else
						nColumna = ewdataGridViewDades.FirstDisplayedScrollingColumnIndex;
				}

				// A custom table is sorted in the grid itself. A query-backed grid instead hands
				// the index to the timer and keeps the order text for the query below.
				if (_DatatablePersonalizado != null)
				{
					if (cColumnaOrdenada.Trim().EndsWith(" Desc"))
						ewdataGridViewDades.Sort(ewdataGridViewDades.Columns[nColumna], ListSortDirection.Descending);
					else
						ewdataGridViewDades.Sort(ewdataGridViewDades.Columns[nColumna], ListSortDirection.Ascending);
				}
				else
				{
					timerexecutaconsulta._Selcol = nColumna;
					sortedcolumn = cColumnaOrdenada;
				}
			}

			if (_DatatablePersonalizado != null)
			{
				if (ewdataGridViewDades.Columns.Contains("selected"))
				{
					ewdataGridViewDades.Columns["selected"].DisplayIndex = 0;
					ewdataGridViewDades.Columns["selected"].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
				}
			}
			else
			{
				// The query is rerun with the current filter and the saved order, which may be
				// empty, and the grid is rebound to it.
				_dtGrid = ExecutaConsulta(false, _cFiltro, true, cColumnaOrdenada, false, false);
				AsignarDataSourceGrid(_dtGrid);
			}

			// Columna de búsqueda guardada
			foreach (BrowserColumnsProperties oPropiedades in browserColumnsPropertiesList)
			{
				if (!string.IsNullOrWhiteSpace(oPropiedades.SearchColumn) && Convert.ToInt16(oPropiedades.SearchColumn) > -1)
				{
					nColumna = Convert.ToInt16(oPropiedades.SearchColumn);
					break;
				}
			}

			Marcar_Seleccion_Multiple();

			if (ewdataGridViewDades.Rows.Count > 0)
			{
				// Both flags are cleared only around the CurrentCell assignment and are restored
				// right after it.
				bool lCarregant = _bCarregant;
				_bCarregant = false;
				bool lNoCanviarColumnIndex = noCanviarColumnIndex;
				noCanviarColumnIndex = false;

				ewdataGridViewDades.CurrentCell = null;
				// If the row has too few cells for the chosen index, the first cell is used.
				if (ewdataGridViewDades.Rows[0].Cells.Count > nColumna)
					ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[0].Cells[nColumna];
				else
					ewdataGridViewDades.CurrentCell = ewdataGridViewDades.Rows[0].Cells[0];

				_bCarregant = lCarregant;
				noCanviarColumnIndex = lNoCanviarColumnIndex;
			}

			MostrarInfoRegistros();
			noresizecolumns = false;
			return true;
		}

		/// <summary>
		/// Does nothing unless multiple selection is on. It adds the selection column, loads the
		/// data and builds the grid, then marks the codes in tlisPreseleccionados.
		/// </summary>
		public void Preseleccionar_Valores(List<string> tlisPreseleccionados)
		{
			if (!_Seleccion_Multiple)
				return;

			AfegirColumnaSeleccionar();

			if (_dtDatatablePersonalizado == null)
			{
				// Without a custom table, the first query runs only when no grid data exists yet,
				// and the second always runs.
				if (_dtGrid == null)
					_dtGrid = ExecutaConsulta(true, "", false, "", false, true);
				_dtGrid = ExecutaConsulta(false, "", false, "", false, true);
			}
			else
				_dtGrid = _dtDatatablePersonalizado;

			MontarGrid();

			// carregar llista per seleccionar a partir de la llista del controlador.
			_Inicializar_Lista_Seleccionados(tlisPreseleccionados);

			// Procesar resultados de búsqueda normal y de la lista de preseleccionados
			Procesar_Resultados_Seleccion_Multiple();
		}

		private void AfegirColumnaSeleccionar()
		{
			// The selection column is added only to a custom table. The "Sel.," title is prepended
			// on every call.
			if (_DatatablePersonalizado != null)
				AfegirColumna(ref _dtDatatablePersonalizado);

			_cTitulos_Campos = "Sel.," + _cTitulos_Campos;
		}

		/// <summary>
		/// _CondicionSeleccionar is a format string whose {0} receives the code quoted by
		/// DB.SQLString. Any returned row allows the selection, and a blank condition always allows
		/// it. The message is shown only when tlMensaje is true.
		/// </summary>
		private bool SePuedeSeleccionar(string tcCodigo, bool tlMensaje = true)
		{
			string cCondicion = string.Empty;
			DataTable ltabla = new DataTable();
			if (!string.IsNullOrWhiteSpace(this._CondicionSeleccionar))
			{
				DB.SQLExec(string.Format(this._CondicionSeleccionar, DB.SQLString(tcCodigo)), ref ltabla);
				if (ltabla != null && ltabla.Rows.Count > 0)
				{
					return true;
				}
				else
				{
					// mostrar misstage de _CondicionSeleccionarMensaje
					if (tlMensaje)
						this._MessageBox(this._CondicionSeleccionarMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return false;
				}
			}
			else
				return true;
		}

		/// <summary>
		/// Mirrors SePuedeSeleccionar, using _CondicionDesmarcar and its message for unmarking.
		/// </summary>
		private bool SePuedeDesmarcar(string tcCodigo, bool tlMensaje = true)
		{
			string cCondicion = string.Empty;
			DataTable ltabla = new DataTable();
			if (!string.IsNullOrWhiteSpace(this._CondicionDesmarcar))
			{
				DB.SQLExec(string.Format(this._CondicionDesmarcar, DB.SQLString(tcCodigo)), ref ltabla);
				if (ltabla != null && ltabla.Rows.Count > 0)
				{
					return true;
				}
				else
				{
					// mostrar misstage de _CondicionDesmarcarMensaje
					if (tlMensaje)
						this._MessageBox(this._CondicionDesmarcarMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return false;
				}
			}
			else
				return true;
		}

		private void Browser_Shown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Without a custom table the form closes at once if any of the database, table, default
		/// field, fields or key settings is blank. _bCarregant stays true until the end of this
		/// method.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (EW_GLOBAL._EsEjecutable)
				_RefreshPositionFilters();

			this.SuspendLayout();
			if (_dtDatatablePersonalizado == null)
			{
				if (string.IsNullOrWhiteSpace(this._cDataBase))
				{
					Close();
					return;
				}
				if (string.IsNullOrWhiteSpace(this._cTabla))
				{
					Close();
					return;
				}
				if (string.IsNullOrWhiteSpace(this._cCampo_Predet))
				{
					Close();
					return;
				}
				if (string.IsNullOrWhiteSpace(this._cCampos))
				{
					Close();
					return;
				}
				if (string.IsNullOrWhiteSpace(this._cClave))
				{
					Close();
					return;
				}
			}
			_bCarregant = true;
			// mostrar columna seleccionar
			if (this._Seleccion_Multiple)
			{
				// The selection column must exist before _IniciarBrowser builds the browser, and
				// the checkbox handlers are attached only in this mode.
				AfegirColumnaSeleccionar();
				ewcheckboxMarcar.Visible = true;
				ewcheckboxMarcar.CheckedChanged += ewcheckboxMarcar_CheckedChanged;

				ewlabelTitolSeleccionar.Visible = true;
				ewcheckboxSelTodosCap.Visible = true;
				ewcheckboxSelTodosCap.CheckedChanged += EwcheckboxSelTodosCap_CheckedChanged;
			}
			else
			{
				ewcheckboxMarcar.Visible = false;
				ewlabelTitolSeleccionar.Visible = false;
				ewcheckboxSelTodosCap.Visible = false;
			}

			//Imatges botons
			btDocAceptar1.Image = null;
			btDocCancelar1.Image = null;
			btFiltros.FlatAppearance.BorderSize = 0;
			btFiltros.Image = brinoria.images.Properties.Resources.filter;
			buttonPlegar.FlatAppearance.BorderSize = 0;
			buttonPlegar.Image = brinoria.images.Properties.Resources.close;

			//Color de fons i color de lletra
			ewLabelTitulo._PropiedadesDeEstilos._ColorFuente = loewpancol._ColorTextoTitulo;
			ewpictureboxLupa.BackColor = loewpancol._ColorFondoTitulo;
			ewpictureboxOpciones.BackColor = loewpancol._ColorFondoTitulo;
			splitContainer3.Panel1.BackColor = loewpancol._ColorFondoDisabled;
			if (_TipoFormulario == _TiposFormulario.Normal)
			{
				ewcheckboxMayus._PropiedadesDeEstilos._ColorFuente = loewpancol._ColorTextoControl;
				ewcheckboxBusqInter._PropiedadesDeEstilos._ColorFuente = loewpancol._ColorTextoControl;
				ewcheckboxFiltroAutomatico._PropiedadesDeEstilos._ColorFuente = loewpancol._ColorTextoControl;
				ewcheckboxMarcar._PropiedadesDeEstilos._ColorFuente = loewpancol._ColorTextoControl;
			}

			// iniciar filtros
			this._IniciarBrowser(false);

			// The touch layout forces automatic filtering on and turns the checkboxes into 36x240
			// buttons stacked 2 px apart.
			if (_TipoFormulario == _TiposFormulario.Tactil)
			{
				ewcheckboxFiltroAutomatico.Visible = false;
				_bFiltroAutomatico = true;
				AplicarFiltreAutomatic();

				ewcheckboxMayus.Appearance = Appearance.Button;
				ewcheckboxMayus.Height = 36;
				ewcheckboxMayus.Width = 240;

				ewcheckboxBusqInter.Appearance = Appearance.Button;
				ewcheckboxBusqInter.Height = 36;
				ewcheckboxBusqInter.Width = 240;
				ewcheckboxBusqInter.Top = ewcheckboxMayus.Top + ewcheckboxMayus.Height + 2;

				ewcheckboxMarcar.Appearance = Appearance.Button;
				ewcheckboxMarcar.Height = 36;
				ewcheckboxMarcar.Width = 240;
				ewcheckboxMarcar.Top = ewcheckboxBusqInter.Top + ewcheckboxBusqInter.Height + 2;
			}
			else
			{
				bool lFiltroAutomatico = true;
				// For each ini flag only "TRUE", in any case, enables it, any other non-empty
				// value disables it, and an empty value keeps the default.
				string cFiltreAutomatic = FUNCTIONS.LeerConfigIni("[BROWSERFILTRARAUTOMATICAMENTE]").Trim().ToUpper();
				if (!string.IsNullOrWhiteSpace(cFiltreAutomatic))
					lFiltroAutomatico = cFiltreAutomatic == "TRUE";
				this._FiltroAutomatico = lFiltroAutomatico;
				ewcheckboxFiltroAutomatico.Checked = lFiltroAutomatico;

				// Intevalo de Ejecución automática de los filtros del Browser
				int nIntervalo = 350; //Interval by default
				string cInterval = FUNCTIONS.LeerConfigIni("[BROWSEREXECUTEINTERVAL]");
				// The interval is taken only from an all-digit value, otherwise 350 ms is used.
				if (!string.IsNullOrWhiteSpace(cInterval) && cInterval.All(char.IsDigit))
					nIntervalo = Convert.ToInt32(cInterval);
				timerexecutaconsulta.Interval = nIntervalo;

				//Busqueda intermedia
				bool lBusqInterm = true;
				string cBusqInterm = FUNCTIONS.LeerConfigIni("[BUSQUEDAINTERMEDIA]").Trim().ToUpper();
				if (!string.IsNullOrWhiteSpace(cBusqInterm))
					lBusqInterm = cBusqInterm == "TRUE";
				ewcheckboxBusqInter.Checked = lBusqInterm;

				//Distinguir entre mayúsculas y minúsculas	
				bool lWMayusculas = false; //distinguir mayuscules amb minuscules desactivat per defecte
				string cMayusculas = FUNCTIONS.LeerConfigIni("[BROWSERDIFMAYUSCULASMINUSCULAS]").Trim().ToUpper();
				if (!string.IsNullOrWhiteSpace(cMayusculas))
					lWMayusculas = cMayusculas == "TRUE";
				ewcheckboxMayus.Checked = lWMayusculas;

				ewdataGridViewDades.Focus();
			}
			// With an automatic condition but automatic filtering off, the filter runs once here
			// with -1.
			if (!string.IsNullOrEmpty(_CondicionAutomatica) && !_FiltroAutomatico)
				Filtrar(-1);

			_ResizeFormToScreenSize();

			AmagaPanelFiltres(true);

			this.ResumeLayout();

			//Alineaciones icono y texto del botón imprimir
			btImprimir1.ImageAlign = ContentAlignment.MiddleCenter;
			btImprimir1.TextAlign = ContentAlignment.MiddleCenter;
			// Extensions and saved columns are applied after layout resumes, and auto-sizing is
			// used only when no saved layout was applied.
			_MostrarExtensiones();
			if (!_GetColumnsProperties())
			{
				noresizecolumns = true;
				ewdataGridViewDades.AutoResizeColumns();
				noresizecolumns = false;
			}
			if (!string.IsNullOrEmpty(_CondicionAutomatica) && _oFramefiltrecapSelected != null)
				_oFramefiltrecapSelected._EstableceFocoBusquedaCondicional();
			_bCarregant = false;
		}

		/// <summary>
		/// Copying the state to ewcheckboxMarcar runs its CheckedChanged handler, which is attached
		/// in OnShown.
		/// </summary>
		private void EwcheckboxSelTodosCap_CheckedChanged(object sender, EventArgs e)
		{
			ewcheckboxMarcar.Checked = ewcheckboxSelTodosCap.Checked;
		}

		/// <summary>
		/// Replaces any previous ConsultasBrowsers with a new one built from this browser's
		/// database, table, title and code.
		/// </summary>
		private void CargarObjetoConsultasBrowser()
		{
			this._oConsultasBrowsers = new ConsultasBrowsers();
			this._oConsultasBrowsers._DataBaseConsulta = this._DataBase;
			this._oConsultasBrowsers._TablaConsulta = this._Tabla;
			this._oConsultasBrowsers._TituloBrowser = this._Titulo;
			this._oConsultasBrowsers._Codigo = this.codibrowser;
			this._oConsultasBrowsers._ForzarShowDialog = true;
		}

		/// <summary>
		/// Only shrinks the form, never grows it. Example: working area 1040 gives a limit of 1000,
		/// so a 1100 px form becomes 1000 and is centered, while a 900 px one stays as it is.
		/// </summary>
		private void _ResizeFormToScreenSize()
		{
			Screen oScreen = Screen.FromControl(this);
			if (oScreen != null)
			{
				int nHeight = Height;
				int nScreenHeight = oScreen.WorkingArea.Height - 40; // Desconto de marges
				if (nScreenHeight > nHeight)
					return;

				Size = new Size(Width, nScreenHeight);
				CenterToScreen();
			}
		}
	}
}
