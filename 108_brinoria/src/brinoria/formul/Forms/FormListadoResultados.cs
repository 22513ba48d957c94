/*
 * Hosts a listing's result grid with side panels for searching, choosing columns and colouring
 * rows by analysis expressions, and drives a print/export component tied to the same listing. The
 * constructor builds the controls and, outside design mode, styles them and sets the search and
 * analysis defaults. OnLoad must run after `_Listado` and `_ImprimirExportar` are assigned: it
 * creates the column manager, copies report settings into the export component, subscribes to its
 * events and loads the data. Column reorder and reposition events on the grid refresh the columns,
 * and a reposition also saves the presentation. Click events from registered buttons and menu
 * items are re-raised through this form's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Classes;
using brinoria.formul.Clases;
using brinoria.formul.UserControls;
using brinoria.images.Clases;
using brinoria.images.Properties;
using brinoria.listados.Clases;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
	public partial class FormListadoResultados : FormBase
	{
		/// <summary>
		/// Raised last in gridViewList1__AfterColumnReorder, after the grid, the column list and
		/// the analysis expressions have been refreshed, so subscribers see the final column order.
		/// </summary>
		public event _AfterColumnReorderEvent _AfterColumnReorder;

		/// <summary>
		/// Re-raised from Control_OnClickInvalidate with the caller's cancel flag passed by ref, so
		/// any subscriber that sets it to true cancels the originating click.
		/// </summary>
		public event OnClickInvalidate_Handler OnClickInvalidate;

		public event EventHandler OnClickBefore;

		public event EventHandler OnClickAfter;

		private ProcessBar _oProcessBar;

		public ImprimirExportar _ImprimirExportar;

		public IListados _Listado;

		public FormListado _FormListado;

		protected string _LastAnalizedControl = string.Empty;

		private FormListado _oFormFiltros;

		private ManagerColumns _oManager;

		public int _nSelectIndex;

		public Color _ColorFondoListadosOpciones;

		/// <summary>
		/// Initial values of editable cells, keyed by a 20-character string: the first ten
		/// characters are the column index and the next ten the row index. For example,
		/// "0000000003" followed by "0000000012" is column 3, row 12, as decoded in
		/// ContieneCambiosEnColumnasEditables.
		/// </summary>
		private Dictionary<string, object> _dicValIniCells;

		public string _SearchedText = string.Empty;

		private bool _lChanging;

		private int _nSelectColumAdded;

		private Guid _oCurrentGuid;

		private Color _oCurrentColor;

		private string _cCurrentTextoBuscado;

		private bool _lCurrentcaseSensitive;

		private int _nCurrentIndex;

		private string _cCurrentColumnaBusqueda;

		/// <summary>
		/// Buttons and menu items whose click events are forwarded; CancelarEventosBotones and
		/// CancelarEventosToolStripMenuItems detach the forwarding handlers from every entry.
		/// </summary>
		private Dictionary<string, ewbutton> _dictBotones = new Dictionary<string, ewbutton>();

		private Dictionary<string, ToolStripMenuItemBase> _dictToolStripMenuItemsBotones = new Dictionary<string, ToolStripMenuItemBase>();

		private int _lHoveredIndex = -1;

		private CrearOperacionBusquedaAsync _oDelegadoOperacionBusquedaAsync;

		private IContainer components;

		private SaveFileDialog saveFileDialog1;

		private ColorDialog colorDialog1;

		private ewsplitcontainer ewsplitcontainer2;

		private ewsplitcontainer ewsplitcontainer3;

		private ewtabcontrol ewtabcontrol1;

		private ewTabPage tabPage1;

		private ewpanel ewpanelBuscar3;

		private ewpanel ewpanel8;

		private ewgrid ewgBuscarResultados;

		private ewlabel ewlabel6;

		private Button btColorPicker;

		private Button btBuscarResultadosUp;

		private Button btBuscarResultadosDown;

		private ewpanel ewpanelBuscar2;

		private ewpanel ewpanel2;

		private ewcheckbox ewcbBuscarInicio;

		private ewcheckbox ewcbBuscarFinal;

		private ewcheckbox ewcbBuscarIncremental;

		private ewcheckbox ewcbBuscarResaltar;

		private ewpanel ewpanelBuscar1;

		private ewpanel ewpanel6;

		private ewlabel ewlabel4;

		private ewcombobox ewcbBuscarColumna;

		private ewlabel ewlabel5;

		private ewtextbox ewtbBuscarBuscar;

		private ewcheckbox ewcbBuscarCoincidir;

		private ewTabPage tabPage3;

		private ewbutton ewbtMostrarGuardar;

		private ewbutton ewbtMostrarOrden;

		private ewbutton ewbtMostrarPresentacion;

		private ewbutton ewbtMostrarOrdenar;

		private ewbutton ewbtMostrarInmovilizar;

		private ewbutton ewbtMostrarMoverLeft;

		private ewlabel ewlabel11;

		private ewpicturebox ewpbMostrarRestablecer;

		private ewpicturebox ewpbMostrarListado;

		private ewlabel ewlabel9;

		private ewpicturebox ewpbMostrarColumnas;

		private ewpanel ewpanelMostrar1;

		private CustomCheckedListBox ewclbMostrar;

		private ewpanel ewpanel10;

		private ewTabPage tabPage4;

		private ewpanel ewpanelAnalizar1;

		private ewcombobox ewcbAnalizarAplicarFondo;

		private ewlabel ewlabel19;

		private ewcombobox ewcbAnalizarAplicarLetra;

		private ewlabel ewlabel18;

		private Button btAnalizarColorPickerFondoNo;

		private Button btAnalizarColorPickerFondoSi;

		private ewlabel ewlabel16;

		private ewlabel ewlabel17;

		private Button btAnalizarColorPickerLetraNo;

		private Button btAnalizarColorPickerLetraSi;

		private ewlabel ewlabel15;

		private ewlabel ewlabel14;

		private ewtextbox ewtbAnalizarFondo;

		private ewtextbox ewtbAnalizarLetra;

		private ewlabel ewlabel13;

		private ewlabel ewlabel12;

		private ewpicturebox ewpbAnalizarFondo;

		private ewpicturebox ewpbAnalizarLetra;

		private ewbutton ewbtHideShowPanel;

		private ewpanel ewpanelVertical;

		private ewpanel ewpanelBotonera;

		private ewbutton btSalir;

		private ewpanel ewpanelHorizontal;

		private gridViewList gridViewList1;

		private ewbutton ewbtMostrarMoverRight;

		private ewbutton btAnalizar2;

		private ewbutton btAnalizar1;

		private Button ewbtAyuda;

		private ewcheckbox ewcbBusquedaAtras;

		private ewtablelayoutpanel ewtablelayoutpanelAnalizar;

		private ewpanel ewpanelAnalizarSeparador;

		private ToolTip toolTip1;

		private ewbutton ewbutton1;

		private ewlabel ewlabel1;

		private ewpicturebox ewpbAnadirColumnas;

		private ewlabel ewLabelLeyendaColPersonalizadas;

		private ewlabel ewLeyendaColPersonalizadas;

		private ewcontextmenustrip ewContextPropiedades;

		private ToolStripMenuItem toolStripMenuPropiedades;

		private ewpicturebox pictureBoxProceso;

		private ewtablelayoutpanel ewtablelayoutpanel1;

		private ewpanel ewpanelMostrar2;

		private ewFlowLayoutPanel ewFlowLayoutPanel1;

		private ewpanel ewPanelAnadirColumnas;

		private ewpanel ewpanel4;

		private ewpanel ewPanelGuardar;

		private ewpanel ewPanelGuardarColumnas;

		private ewtablelayoutpanel ewtablelayoutpanel2;

		private ewpanel ewpanel1;

		private ewpanel ewpanel3;

		/// <summary>
		/// Reports BajaSuscripcion as Completo, so this screen keeps full access at that level;
		/// every other level passes through unchanged. The setter stores the raw value, so reading
		/// back BajaSuscripcion yields Completo.
		/// </summary>
		public override _TiposAccesosPantalla _NivelAcceso
		{
			get
			{
				if (base._NivelAcceso != _TiposAccesosPantalla.BajaSuscripcion)
				{
					return base._NivelAcceso;
				}
				return _TiposAccesosPantalla.Completo;
			}
			set
			{
				base._NivelAcceso = value;
			}
		}

		/// <summary>
		/// Styling and defaults run only outside design mode, so the designer never loads resources
		/// or global variables; _Pantalla identifies this screen as "LISTADORESULTADOS".
		/// </summary>
		public FormListadoResultados()
		{
			InitializeComponent();
			if (!base.DesignMode)
			{
				_InitializeDesign();
			}
			_Pantalla = "LISTADORESULTADOS";
			_SaveReuseFormSettings = false;
		}

		private void _InitializeDesign()
		{
			_MenuOpcionesBoton = false;
			btBuscarResultadosUp.FlatAppearance.BorderSize = 0;
			btBuscarResultadosDown.FlatAppearance.BorderSize = 0;
			btColorPicker.FlatAppearance.BorderSize = 0;
			// Alpha 0 makes this colour fully transparent, so flat buttons given it as border
			// colour show no visible border.
			Color borderColor = Color.FromArgb(0, 255, 255, 255);
			btColorPicker.FlatAppearance.BorderColor = borderColor;
			btAnalizarColorPickerLetraSi.FlatAppearance.BorderSize = 0;
			btAnalizarColorPickerLetraSi.FlatAppearance.BorderColor = borderColor;
			btAnalizarColorPickerLetraNo.FlatAppearance.BorderSize = 0;
			btAnalizarColorPickerLetraNo.FlatAppearance.BorderColor = borderColor;
			btAnalizarColorPickerFondoSi.FlatAppearance.BorderSize = 0;
			btAnalizarColorPickerFondoSi.FlatAppearance.BorderColor = borderColor;
			btAnalizarColorPickerFondoNo.FlatAppearance.BorderSize = 0;
			btAnalizarColorPickerFondoNo.FlatAppearance.BorderColor = borderColor;
			ewbtMostrarMoverRight.Image = Resources.move_next_16;
			ewbtMostrarMoverLeft.Image = Resources.move_previous_16;
			btSalir.Image = Resources.exit;
			ewbtHideShowPanel.Image = Resources.list_btn_resultados_up_16x11;
			btBuscarResultadosUp.Image = Resources.list_btn_resultados_up_16x11;
			btBuscarResultadosDown.Image = Resources.list_btn_resultados_down_16x11;
			btAnalizar1.Image = Resources.list_analizar_enter_24x24;
			btAnalizar1.FlatAppearance.BorderColor = borderColor;
			btAnalizar2.Image = Resources.list_analizar_enter_24x24;
			btAnalizar2.FlatAppearance.BorderColor = borderColor;
			btColorPicker.BackgroundImage = ExtensionesImages.__ChangePixelColor(Resources.list_colorpicker_50x25, Color.White, BackColor);
			ewpbMostrarColumnas.Image = Resources.icon_columns_2x;
			ewpbMostrarListado.Image = Resources.list_mostrar_filas_36x36;
			ewpbMostrarRestablecer.Image = Resources.icon_refresh_2x;
			ewpbAnadirColumnas.Image = Resources.icon_add_2x;
			ewpbAnalizarLetra.Image = Resources.list_analizar_expresion_36x36;
			ewpbAnalizarFondo.Image = Resources.list_analizar_fondo_36x36;
			btAnalizarColorPickerLetraSi.BackgroundImage = ExtensionesImages.__ChangePixelColor(Resources.list_colorpicker_font_50x25, Color.White, BackColor);
			btAnalizarColorPickerLetraNo.BackgroundImage = ExtensionesImages.__ChangePixelColor(Resources.list_colorpicker_font_50x25, Color.White, BackColor);
			btAnalizarColorPickerFondoSi.BackgroundImage = ExtensionesImages.__ChangePixelColor(Resources.list_colorpicker_50x25, Color.White, BackColor);
			btAnalizarColorPickerFondoNo.BackgroundImage = ExtensionesImages.__ChangePixelColor(Resources.list_colorpicker_50x25, Color.White, BackColor);
			ewtablelayoutpanelAnalizar.Dock = DockStyle.Fill;
			ewbtAyuda.Image = Resources.list_btn_help_18x18;
			ewbtAyuda.FlatAppearance.BorderSize = 0;
			ewbtAyuda.FlatAppearance.BorderColor = borderColor;
			// The help button is hidden whenever the global variable read here converts to true.
			ewbtAyuda.Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
			// The results grid is read-only, allows no added, deleted or resized rows, and selects
			// one whole row at a time, with columns filling the width.
			ewgBuscarResultados.AutoGenerateColumns = true;
			ewgBuscarResultados.BorderStyle = BorderStyle.Fixed3D;
			ewgBuscarResultados.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			ewgBuscarResultados.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			ewgBuscarResultados.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			ewgBuscarResultados.ReadOnly = true;
			ewgBuscarResultados.AllowUserToAddRows = false;
			ewgBuscarResultados.AllowUserToDeleteRows = false;
			ewgBuscarResultados.AllowUserToResizeRows = false;
			ewgBuscarResultados.AllowUserToResizeColumns = true;
			ewgBuscarResultados.AllowUserToOrderColumns = true;
			ewgBuscarResultados.RowHeadersVisible = false;
			ewgBuscarResultados.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			ewgBuscarResultados.ScrollBars = ScrollBars.Both;
			ewgBuscarResultados.MultiSelect = false;
			ewgBuscarResultados.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			ewgBuscarResultados.GridColor = Color.FromArgb(192, 192, 192);
			ewgBuscarResultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// A FormListado instance is created only to read its style settings. Its background
			// colour is used when it applies listing styles; otherwise the colour of this form's
			// splitter Panel2 is used.
			FormListado ewfListado = new FormListado();
			if (ewfListado._AplicarEstilosListado)
			{
				_ColorFondoListadosOpciones = ewfListado._ColorFondoListadosOpciones;
			}
			else
			{
				_ColorFondoListadosOpciones = ewsplitcontainer2.Panel2.BackColor;
			}
			pictureBoxProceso.Visible = false;
			// The incremental checkbox is hidden, yet _SetDefaultBuscar checks it, so incremental
			// search stays on and the user cannot change it.
			ewcbBuscarIncremental.Visible = false;
			_SetDefaultBuscar();
			_SetDefaultAnalizar();
			gridViewList1._AfterColumnReorder += gridViewList1__AfterColumnReorder;
			gridViewList1._AfterColumnReposition += gridViewList1__AfterColumnReposition;
		}

		/// <summary>
		/// Clears both expression boxes and resets the picker colours: blue and red for font, light
		/// gray and white for background. A combo box's first entry is selected only if it has
		/// items, because SelectedIndex = 0 on an empty combo throws ArgumentOutOfRangeException.
		/// </summary>
		private void _SetDefaultAnalizar()
		{
			ewtbAnalizarLetra.Text = "";
			ewtbAnalizarFondo.Text = "";
			btAnalizarColorPickerLetraSi.BackColor = Color.Blue;
			btAnalizarColorPickerLetraNo.BackColor = Color.Red;
			btAnalizarColorPickerFondoSi.BackColor = Color.LightGray;
			btAnalizarColorPickerFondoNo.BackColor = Color.White;
			if (ewcbAnalizarAplicarLetra.Items.Count > 0)
			{
				ewcbAnalizarAplicarLetra.SelectedIndex = 0;
			}
			if (ewcbAnalizarAplicarFondo.Items.Count > 0)
			{
				ewcbAnalizarAplicarFondo.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Restores the search panel: search from the start, forward, not case-sensitive, no
		/// highlighting, yellow as the highlight colour. The first column entry is selected only
		/// when the combo has items.
		/// </summary>
		private void _SetDefaultBuscar()
		{
			if (ewcbBuscarColumna.Items.Count > 0)
			{
				ewcbBuscarColumna.SelectedIndex = 0;
			}
			ewtbBuscarBuscar.Text = "";
			ewcbBuscarCoincidir.Checked = false;
			ewcbBuscarInicio.Checked = true;
			ewcbBuscarFinal.Checked = false;
			ewcbBusquedaAtras.Checked = false;
			ewcbBuscarIncremental.Checked = true;
			ewcbBuscarResaltar.Checked = false;
			btColorPicker.BackColor = Color.Yellow;
		}

		/// <summary>
		/// On reposition the widths are applied before the column list is refreshed, and the
		/// presentation is then saved, so the stored layout matches the grid.
		/// </summary>
		private void gridViewList1__AfterColumnReposition()
		{
			_SetWidthPresentacion();
			_RefreshColumns();
			_SavePresentacion(false, false);
		}

		/// <summary>
		/// The grid is refreshed before the column list, and the expression handler is then re-run
		/// with null arguments so the colouring follows the new column order. The public event is
		/// raised last.
		/// </summary>
		private void gridViewList1__AfterColumnReorder()
		{
			_RefreshGrid(false, true);
			_RefreshColumns();
			ewtbAnalizarExpresiones(null, null);
			if (this._AfterColumnReorder != null)
			{
				this._AfterColumnReorder();
			}
		}

		/// <summary>
		/// Returns true at the first tracked cell whose current value differs from its initial
		/// value according to ValorCambiado. Returns false when the listing has no editable
		/// columns, no initial values are tracked, or the bound DataTable is null or empty. Cells
		/// whose current value is null or DBNull are skipped, so they never count as changed.
		/// </summary>
		public bool ContieneCambiosEnColumnasEditables()
		{
			if (_Listado != null && _Listado._EditableColumns != null && _Listado._EditableColumns.Count > 0 && _dicValIniCells != null && _dicValIniCells.Count > 0)
			{
				DataTable dt = (DataTable)gridViewList1.DataSource;
				if (dt == null || dt.Rows.Count.Equals(0))
				{
					return false;
				}
				foreach (string dicKey in _dicValIniCells.Keys)
				{
					// Decodes the key as described on _dicValIniCells. The row index is used
					// directly as a grid row index, so keys must match current grid row positions.
					int lCol = Convert.ToInt32(dicKey.Substring(0, 10));
					int lRow = Convert.ToInt32(dicKey.Substring(10, 10));
					if (gridViewList1.Rows[lRow].Cells[lCol].Value != null && gridViewList1.Rows[lRow].Cells[lCol].Value != DBNull.Value)
					{
						object lValue = gridViewList1.Rows[lRow].Cells[lCol].Value;
						object lValueIni = _dicValIniCells[dicKey];
						if (ValorCambiado(lValue, lValueIni))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Same grid-then-columns refresh as the reorder handler, but without re-running the
		/// expressions or raising _AfterColumnReorder.
		/// </summary>
		public void _RefrescarColumnasGrid()
		{
			_RefreshGrid(false, true);
			_RefreshColumns();
		}

		/// <summary>
		/// Order matters. The listing is cast to Listados to enable column background colours. The
		/// column manager is created and hooked to _RefreshAll before it is handed to the export
		/// component, and _Refresh runs before the report settings are copied. The grid gets the
		/// listing just before _LoadData. Entry 2 of _PropiedadesListado supplies the report title.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			Listados baseListado = (Listados)(object)_Listado;
			baseListado._HabilitarColorFondoColumnas = true;
			_oManager = new ManagerColumns(gridViewList1, _Listado);
			_oManager._RefreshColumns += _RefreshAll;
			ewLeyendaColPersonalizadas.BackColor = ManagerColumns._Color;
			_ImprimirExportar._ManagerColumns = _oManager;
			_ImprimirExportar._Imprimir_CambiarFecha = _Listado._Imprimir_CambiarFecha;
			_ImprimirExportar._Imprimir_CambiarNumPagina = _Listado._Imprimir_CambiarNumPagina;
			_Refresh(sender, e);
			_ImprimirExportar.VerImportes0 = _Listado.VerImportes0;
			_ImprimirExportar._ReportTitle = Convert.ToString(_Listado._PropiedadesListado[2]);
			_ImprimirExportar._ReportFile = _Listado._ReportFile;
			_ImprimirExportar._ReportResults = _Listado._Resultados;
			_ImprimirExportar._ReportFilters = _Listado._FiltrosReport;
			_ImprimirExportar._ReportLink = _Listado._Pantalla;
			_ImprimirExportar._Modulo = _Listado._Modulo;
			_ImprimirExportar._NombreFicheroExportar = _Listado._NombreFicheroExportar;
			_ImprimirExportar._Listado = _Listado;
			// True when the listing works with all currencies, or with a specific currency whose
			// code differs from the trimmed global "wc_moneda". For example, a specific code "USD"
			// against a global "EUR " gives true, and "EUR" against "EUR " gives false.
			_ImprimirExportar._WorksWithDivisa = _Listado._DivisaConfig._DivisaTodas || (!_Listado._DivisaConfig._DivisaTodas && _Listado._DivisaConfig._DivisaEspecifica && _Listado._DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim());
			_ImprimirExportar._FilterDatosVisible = true;
			_ImprimirExportar._RefreshButtonVisible = _Listado._PermiteRefresco;
			// Subscribed before the user configuration loads; the matching unsubscriptions are in
			// cancelarSuscripcionEventosImportarExportar.
			suscripcionEventosImportarExportar();
			_ImprimirExportar._LoadUserConfiguration("");
			ewPanelGuardar.Visible = false;
			// When no navigate check buttons are defined and the listing has editable columns
			// outside simple mode, a single default entry "procesar_seleccion" is installed.
			if (_Listado._NavigateButtonsCheck.Count <= 0 && _Listado._EditableColumns != null && _Listado._EditableColumns.Count > 0 && !_Listado._EditableColumnsSimpleMode)
			{
				_Listado._NavigateButtonsCheck = new Dictionary<string, string> { { "procesar_seleccion", "Procesar registros seleccionados" } };
			}
			gridViewList1._Listado = _Listado;
			_LoadData(sender, e);
		}

		/// <summary>
		/// Wires the saved-expressions panel, refresh, show/hide, filter and the
		/// before-print/before-export clicks to this form. Print and export share one handler.
		/// </summary>
		private void suscripcionEventosImportarExportar()
		{
			_ImprimirExportar._PanelGuardarExpresiones._Click_Borrar += _PanelGuardarExpresiones__Click_Borrar;
			_ImprimirExportar._PanelGuardarExpresiones._Click_Guardar += _PanelGuardarExpresiones__Click_Guardar;
			_ImprimirExportar._PanelGuardarExpresiones._Click_Limpiar += _PanelGuardarExpresiones__Click_Limpiar;
			_ImprimirExportar._PanelGuardarExpresiones._Click_Seleccionar += _PanelGuardarExpresiones__Click_Seleccionar;
			_ImprimirExportar._PanelGuardarExpresiones._ValidaCambioConfiguracion += _ValidaCambios;
			_ImprimirExportar._PanelGuardarExpresiones._PublicoCheckedChange += _PublicoCheckedChange;
			_ImprimirExportar._Click_Refresh += _ImprimirExportarRefreshListado;
			_ImprimirExportar._OnShowHide += _OnShowHide;
			_ImprimirExportar._Click_Imprimir_Before += imprimirExportar1__Click_Before;
			_ImprimirExportar._Click_Exportar_Before += imprimirExportar1__Click_Before;
			_ImprimirExportar._Click_Filter += imprimirExportar1__Click_Filter;
		}

		/// <summary>
		/// Panel handlers are removed only when the component and its panel exist. The remaining
		/// removals dereference _ImprimirExportar directly, so it must be set when this is called.
		/// </summary>
		private void cancelarSuscripcionEventosImportarExportar()
		{
			if (_ImprimirExportar != null && _ImprimirExportar._PanelGuardarExpresiones != null)
			{
				_ImprimirExportar._PanelGuardarExpresiones._Click_Borrar -= _PanelGuardarExpresiones__Click_Borrar;
				_ImprimirExportar._PanelGuardarExpresiones._Click_Guardar -= _PanelGuardarExpresiones__Click_Guardar;
				_ImprimirExportar._PanelGuardarExpresiones._Click_Limpiar -= _PanelGuardarExpresiones__Click_Limpiar;
				_ImprimirExportar._PanelGuardarExpresiones._Click_Seleccionar -= _PanelGuardarExpresiones__Click_Seleccionar;
				_ImprimirExportar._PanelGuardarExpresiones._ValidaCambioConfiguracion -= _ValidaCambios;
				_ImprimirExportar._PanelGuardarExpresiones._PublicoCheckedChange -= _PublicoCheckedChange;
			}
			_ImprimirExportar._OnShowHide -= _OnShowHide;
			_ImprimirExportar._Click_Refresh -= _ImprimirExportarRefreshListado;
			_ImprimirExportar._Click_Imprimir_Before -= imprimirExportar1__Click_Before;
			_ImprimirExportar._Click_Exportar_Before -= imprimirExportar1__Click_Before;
			_ImprimirExportar._Click_Filter -= imprimirExportar1__Click_Filter;
		}

		/// <summary>
		/// Null rows are ignored. Otherwise the row's "id" must convert to an integer, and its
		/// "nombre" column names the presentation to load.
		/// </summary>
		private void _SeleccionarRegistro(DataRow toDataRow)
		{
			if (toDataRow != null)
			{
				Convert.ToInt32(toDataRow["id"]);
				string cNombre = Convert.ToString(toDataRow["nombre"]);
				_LoadPresentacion(cNombre);
			}
		}

		/// <summary>
		/// Does nothing once the form is disposed. It shows a loading image and hides the grid,
		/// then records the current column, the current row's "_ids50" value (not a grid index) and
		/// the first displayed scrolling row and column. All stay 0 when there is no current
		/// data-bound cell. The completion closure hands these captured values back once the work
		/// finishes.
		/// </summary>
		public void _ImprimirExportarRefreshListado()
		{
			DataRow loRow = null;
			int lnIndexColumn = 0;
			int lnRowIndex = 0;
			int lnScrollingColumnIndex = 0;
			int lnScrollingRowIndex = 0;
			if (!base.IsDisposed)
			{
				_ImprimirExportar._RefreshImage = Resources.loading_small;
				gridViewList1.Visible = false;
				if (gridViewList1.CurrentCell != null && gridViewList1.CurrentCell.OwningRow.DataBoundItem is DataRowView)
				{
					loRow = ((DataRowView)gridViewList1.CurrentCell.OwningRow.DataBoundItem).Row;
					lnIndexColumn = gridViewList1.CurrentCell.ColumnIndex;
					lnRowIndex = Convert.ToInt32(loRow["_ids50"]);
				}
				lnScrollingColumnIndex = gridViewList1.FirstDisplayedScrollingColumnIndex;
				lnScrollingRowIndex = gridViewList1.FirstDisplayedScrollingRowIndex;
				// A fresh ProcessBar is created on each refresh, and both handlers are attached
				// before _Start so neither the work nor the completion is missed.
				_oProcessBar = new ProcessBar(false, "");
				_oProcessBar._Delegar_Work += _oProcessBar__Delegar_Work;
				_oProcessBar._Delegar_OnCompleteWork += delegate
				{
					_oProcessBar__Delegar_OnCompleteWork(loRow, lnRowIndex, lnIndexColumn, lnScrollingColumnIndex, lnScrollingRowIndex);
				};
				_oProcessBar._Start();
			}
		}

		/// <summary>
		/// tlCancel is passed by ref so a value set by a subscriber reaches the control that raised
		/// the click.
		/// </summary>
		private void Control_OnClickInvalidate(object sender, ref bool tlCancel)
		{
			if (this.OnClickInvalidate != null)
			{
				this.OnClickInvalidate(sender, ref tlCancel);
			}
		}

		private void Control_OnClickAfter(object sender, EventArgs e)
		{
			if (this.OnClickAfter != null)
			{
				this.OnClickAfter(sender, e);
			}
		}

		private void Control_OnClickBefore(object sender, EventArgs e)
		{
			if (this.OnClickBefore != null)
			{
				this.OnClickBefore(sender, e);
			}
		}

		/// <summary>
		/// Iterates a ToList snapshot of the dictionary and detaches the forwarding handlers from
		/// each menu item, leaving the dictionary itself unchanged.
		/// </summary>
		private void CancelarEventosToolStripMenuItems()
		{
			if (_dictToolStripMenuItemsBotones != null)
			{
				_dictToolStripMenuItemsBotones.AsEnumerable().ToList().ForEach(delegate(KeyValuePair<string, ToolStripMenuItemBase> ts)
				{
					CancelarEventosToolStripMenuItem(ts.Value);
				});
			}
		}

		private void CancelarEventosBotones()
		{
			if (_dictBotones != null)
			{
				_dictBotones.AsEnumerable().ToList().ForEach(delegate(KeyValuePair<string, ewbutton> boton)
				{
					CancelarEventosBoton(boton.Value);
				});
			}
		}

		/// <summary>
		/// Detaches the three forwarding handlers that route this button's clicks to the form's
		/// OnClickBefore, OnClickAfter and OnClickInvalidate events.
		/// </summary>
		private void CancelarEventosBoton(ewbutton toBoton)
		{
			toBoton.OnClickBefore -= Control_OnClickBefore;
			toBoton.OnClickAfter -= Control_OnClickAfter;
			toBoton.OnClickInvalidate -= Control_OnClickInvalidate;
		}

		private void CancelarEventosToolStripMenuItem(ToolStripMenuItemBase toToolStripMenuItemBase)
		{
			toToolStripMenuItemBase.OnClickBefore -= Control_OnClickBefore;
			toToolStripMenuItemBase.OnClickAfter -= Control_OnClickAfter;
			toToolStripMenuItemBase.OnClickInvalidate -= Control_OnClickInvalidate;
		}
	}
}
