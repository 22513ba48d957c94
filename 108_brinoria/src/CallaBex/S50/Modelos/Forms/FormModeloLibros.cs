/*
 * Drives a form that shows each book of a fiscal model as a tab with its own editable grid, then
 * turns the user's row selections into generated output for each chosen book. A per-tab dictionary
 * ties every TabPage to its book, grid control, button panel, description control and the filter
 * snapshot last used to load it. Two more dictionaries map navigation buttons back to their tabs
 * and overflow buttons to their books. Control runs from OnShown, which builds the tabs and
 * subscribes events, through filter refreshes and tab selection that reload book rows lazily, to
 * the send button, which locks the model, reloads stale data, lets the user pick books and creates
 * the XML for each. Several boolean flags are shared across handlers: whether filters changed,
 * whether a row action or failed lock needs a full model refresh, and whether a send ran without
 * refreshing. DescargarDatos and ResetRemoveFilters clear these flags together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using CallaBex.S50.Modelos.UserControls;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.global;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.reports.Report;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.Modelos.Forms
{
	public partial class FormModeloLibros : FormSalir
	{
		//Interfaz()
		private IModeloFiscalLibros _oModeloFiscalLibros;
		//Controles internos
		//Definición de los datos que contendrá el diccionario que asociará el control ewtab con los objetos necesarios para manejar los datos del libro correspondiente.
		//Formato diccionario libros:
		/*
		 * Key: Control TabPage o ewTab que representa cada tab del control ewTabControl
		 * Value: Diccionario String, Object
		 *		  Key: "Libro", Valor: Libro
						"FlowPanelBotonesLibro", Valores: Tipo Botones
						"FlowPanelDescripcionesFila", Valores: UserControl Descripciones
						"UserGridLibro", Valores: UserGrid
						"FiltroLibro", Valores: DiccionarioFiltros
						...
				DiccionarioFiltros:
						GroupFilter: Filtros aplicados en el libro
		 */
		private Dictionary<TabPage, Dictionary<string, object>> _dictLibros = new Dictionary<TabPage, Dictionary<string, object>>();
		/// <summary>
		/// Maps each direct navigation button created in AddBotonesLibro to the tab it belongs to.
		/// Entries are only added here and are cleared in Dispose, and Dictionary.Add throws if the
		/// same button is registered twice.
		/// </summary>
		private Dictionary<CallaBex.S50.Modelos.UserControls.btBotonLibro, TabPage> _dictBotones = new Dictionary<CallaBex.S50.Modelos.UserControls.btBotonLibro, TabPage>();
		/// <summary>
		/// Holds, for each book, the buttons flagged _PonerEnBotonMas. LoewbuttonMas_Click reads
		/// this list to fill the context menu. Because Add is used, each book can be given overflow
		/// buttons only once.
		/// </summary>
		private Dictionary<ILibro, List<ILibroBoton>> _dictBotonesMas = new Dictionary<ILibro, List<ILibroBoton>>();
		/// <summary>
		/// Tab whose buttons and descriptions are currently visible. VisibilidadBotonesAcciones
		/// sets it whenever a tab is shown. OnShown stops early when PopulateLibros leaves it null.
		/// </summary>
		private TabPage _oSelectedTab;

		//Variables proyecto
		private ewMascara _oMascaraImport;
		/// <summary>
		/// Becomes true once a filter refresh or a pre-send reload has loaded books. Until then,
		/// selecting a tab only swaps the visible buttons and does not query the tab's rows.
		/// </summary>
		private bool _lFirstLoad;
		/// <summary>
		/// Set when the filter control reports a changed value. Without force, DescargarDatos
		/// discards model data only while this is true. MensajeSeleccionRefresco warns the user
		/// about unapplied filters while it stays set.
		/// </summary>
		private bool _lFiltersModified;
		/// <summary>
		/// Set by a direct navigation button, a navigation column click, an edit of
		/// _CausaOperacionSujeta, or a failed model lock in PrevalidateSend. It makes the next
		/// refresh discard everything, and makes the next send call the model's full _Refresh
		/// instead of reloading book by book.
		/// </summary>
		private bool _lButtonNavigateOrUnlockedUser;
		/// <summary>
		/// Set when the user declines to refresh after changing filters before a send. While it is
		/// true, an unforced DescargarDatos returns without discarding anything, so tabs keep their
		/// rows.
		/// </summary>
		private bool _lFiltersSendWithouthRefresh;
		/// <summary>
		/// Armed by CellValueChanged on any column except _Seleccion and consumed by CellEndEdit,
		/// so a book is saved once per committed edit rather than on every value change.
		/// </summary>
		private bool _lSaveCellValueChanged;
		/// <summary>
		/// This flag and the next let the "remember to refresh" warning appear at most once per
		/// filter change, one for single-row selections and one for select-all. ResetRemoveFilters
		/// re-arms both.
		/// </summary>
		private bool _lShowMessageFiltersModified = true;
		private bool _lShowMessageSeleccionarTodosModified = true;

		/// <summary>
		/// Progress window shared by NewFrmProgreso, TextFrmProgreso and CloseFrmProgreso. It is
		/// null when no long operation is running, which is why most calls on it use the
		/// null-conditional operator.
		/// </summary>
		private frmProgreso _ofrmProgreso;
		/// <summary>
		/// Filters in effect at the last applied refresh. Each tab's stored snapshot is compared
		/// with it to decide whether the tab can skip reloading. FiltersModified compares it with
		/// the filter control to detect unapplied changes.
		/// </summary>
		private LibroFiltros _oLibroFiltrosLastRefresh;
		/// <summary>
		/// Errors collected while loading books. PresentarIncidencias shows them in a single
		/// message box and then empties the list.
		/// </summary>
		private List<IncidenciaBase> _lstIncidencias = new List<IncidenciaBase>();
		/// <summary>
		/// Incident-detail window while it is shown modally. The Activated handler refocuses it, so
		/// clicking the main form brings it back to the front.
		/// </summary>
		private frmObserv _ofrmObserva;
		
		
		
		//Constructor
		public FormModeloLibros()
		{
			InitializeComponent();
			// Runtime setup is skipped inside the designer, which cannot supply the model or the
			// global company variables.
			if (!DesignMode)
			{
				ConstructorPrivado();
			}
		}

		public FormModeloLibros(IModeloFiscalLibros toModeloFiscalLibros)
		{
			InitializeComponent();
			// The model must be assigned before ConstructorPrivado runs, because that method reads
			// the model's name for the window title.
			_oModeloFiscalLibros = toModeloFiscalLibros;
			if (!DesignMode)
			{
				ConstructorPrivado();
			}
		}

		//Propiedades
		public ewbutton ButtonSend => btEnviar;

		//Eventos
		//Sobreescritura de eventos del Form
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (!DesignMode && !IsDisposed && !Disposing)
			{
				
				// Configuration is validated before any tab is built. A failing model closes the
				// form while it is still transparent from OnHandleCreated, so the user sees only
				// the message.
				if (!PreValidateConfiguracion())
				{
					Close();
					return;
				}


				if (_oModeloFiscalLibros != null && _dictLibros != null)
				{
					btEnviar._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");
					
					//Botón salir va detrás del botón enviar; por eso lo igualamos
					btSalir1.Size = btEnviar.Size;
					btSalir1.Top = btEnviar.Top;
					// The caption keeps "Enviar" when the model sends data and becomes "Generar"
					// when it does not. A two-territory model whose territories disagree shows
					// both words, led by the first territory's mode: _EnviarDatos true with
					// _EnviarDatosTerritorio2 false gives "Enviar/Generar", and the reverse gives
					// "Generar/Enviar".
					if (!_oModeloFiscalLibros._DobleTerritorio || (_oModeloFiscalLibros._DobleTerritorio && _oModeloFiscalLibros._EnviarDatos == _oModeloFiscalLibros._EnviarDatosTerritorio2))
					{
						btEnviar.Text = _oModeloFiscalLibros._EnviarDatos ? btEnviar.Text : btEnviar.Text.Replace("Enviar", "Generar");
					}
					else
					{
						btEnviar.Text = btEnviar.Text.Replace("Enviar", _oModeloFiscalLibros._EnviarDatos ? "Enviar/Generar" : "Generar/Enviar");
					}
					
					//Filtros
					if(_oModeloFiscalLibros._ConfiguracionFiltros._Anual){
						// PopulateLibros picks books by this annual flag, so _Anual must be set on
						// the filter control before the tabs are built.
						userFiltrosLibro._Anual = true;
					}
					// Builds every tab. If no book matches, PopulateLibros has already warned and
					// requested close, and the check below stops setup.
					PopulateLibros();
					// No tab was built and the form is closing.
					if (_oSelectedTab == null)
					{
						return;
					}
					userFiltrosLibro._ModeloFiscalLibros = _oModeloFiscalLibros;
					
					// The filter row of the layout takes the height the filter control reports
					// after it has received the model, since its contents depend on the model.
					ewtablelayoutpanelModelo.RowStyles[2].Height = userFiltrosLibro._Height;
					// Shows the first tab's buttons and descriptions and records it as the
					// selected tab, so the first later tab switch knows which panel to hide.
					VisibilidadBotonesAcciones(ewtabcontrolLibros.SelectedTab, true);

					// Handlers are attached only after the tabs, filter control and layout are
					// ready, so they run against a fully built form.
					SubscripcionEventos();
				}
				//Forzamos que se muestre este control
				MinimizeBox = true;
				// Restores full opacity for a form that OnHandleCreated made transparent. This
				// also runs when no model was supplied.
				Opacity = 1;
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!DesignMode)
			{
				// The form stays invisible from handle creation until OnShown has validated and
				// built it, so a form that closes during those checks does not flash on screen.
				Opacity = 0;
			}
		}

		//Métodos
		//Constructor privado
		private void ConstructorPrivado()
		{
			//Comprobamos actualización
			if (CheckUpdate())
			{
				// When models were updated, the application shutdown has already been requested
				// and the form closed, so the rest of the setup is skipped.
				return;
			}
			// Amount mask. AddNumericColumn reads its format, decimals and range for every numeric
			// column, so it must exist before any tab is built in OnShown.
			_oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
			// The company name and year labels come from global session variables, not from the
			// model.
			ewlabelEmpresa.Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_empnombre1"));
			ewlabelEjercicio.Text = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
			Text = _oModeloFiscalLibros._Nombre.Trim();
			_MostrarCrearAccesoDirecto = false;
			_MostrarAccesoFavoritos = false;
		}

		private bool CheckUpdate()
		{
			// Update checking is skipped under a debugger, so the form can be opened while
			// debugging without triggering the restart path.
			if (System.Diagnostics.Debugger.IsAttached)
			{
				return false;
			}
			UpdateModelos loUpdateModelos = new UpdateModelos();
			bool lbResult = loUpdateModelos._CheckUpdates();
			// A successful update needs a restart. The user is told, application shutdown is
			// requested and the form closed, and true is returned so the constructor stops.
			if (lbResult)
			{
				FUNCTIONS._MessageBox("Se han actualizado los modelos fiscales a la última versión. " + Environment.NewLine + Environment.NewLine + "Para poder continuar deberá cerrar la aplicación y volverla a abrir.", "Modelos fiscales", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
				LICENCIAS._CerrarAplicacion();
				Close();
			}
			return lbResult;
		}

		private bool PreValidateConfiguracion()
		{
			// Any returned entry counts as a failure. The model's own error text is preferred,
			// with a generic message when it is blank. A null model passes.
			if (_oModeloFiscalLibros != null && _oModeloFiscalLibros._PreValidateConfiguracion(true).Count > 0)
			{
				FUNCTIONS._MessageBox(string.IsNullOrWhiteSpace(_oModeloFiscalLibros._Mensaje_Error) ? "Revise la configuración del modelo" : _oModeloFiscalLibros._Mensaje_Error, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		private void SubscripcionEventos()
		{
			// Each handler attached here is detached in CancelarSubscripcionEventos, called from
			// Dispose. A handler added to one list must be added to the other.
			ewtabcontrolLibros.Selected += EwtabcontrolLibros_Selected;
			btEnviar.Click += BtEnviar_Click;
			userFiltrosLibro._Refresh += UserFiltrosLibro__Refresh;
			KeyPress += FormModeloLibros_KeyPress;
			KeyDown += FormModeloLibros_KeyDown;
			Shown += FormModeloLibros_Shown;
			Activated += FormModeloLibros_Activated;
			FormClosed += FormModeloLibros_FormClosed;
			btImprimir1._onPrintBefore += btImprimir__BeforePrint;
		}

		private void CancelarSubscripcionEventos()
		{
			ewtabcontrolLibros.Selected -= EwtabcontrolLibros_Selected;
			btEnviar.Click -= BtEnviar_Click;
			userFiltrosLibro._Refresh -= UserFiltrosLibro__Refresh;
			KeyPress -= FormModeloLibros_KeyPress;
			KeyDown -= FormModeloLibros_KeyDown;
			Shown -= FormModeloLibros_Shown;
			Activated -= FormModeloLibros_Activated;
			FormClosed -= FormModeloLibros_FormClosed;
			btImprimir1._onPrintBefore -= btImprimir__BeforePrint;
		}

		private void PopulateLibros()
		{
			// Clearing first removes the designer's placeholder pages tabPage1 and tabPage2 before
			// the book tabs are added.
			ewtabcontrolLibros.TabPages.Clear();
			if (_oModeloFiscalLibros != null && _oModeloFiscalLibros._Libros != null && _oModeloFiscalLibros._Libros.Count > 0)
			{
				// Only books whose presentation matches the annual flag get a tab. With _Anual
				// false, books whose _PresentacionLibro is not Anual are shown and Anual ones are
				// skipped. With it true, only Anual books appear.
				_oModeloFiscalLibros._Libros.AsEnumerable().Where(libro => (libro._PresentacionLibro == TipoPresentacionLibro.Anual) == userFiltrosLibro._Anual).ToList().ForEach(libro => AdddLibro(libro));
			}
			// No selected tab means no book matched. The form shows an error and closes, leaving
			// _oSelectedTab null so OnShown stops.
			if (ewtabcontrolLibros.SelectedTab != null)
			{
				_oSelectedTab = ewtabcontrolLibros.SelectedTab;
			}
			else
			{
				FUNCTIONS._MessageBox("No se ha especificado el modelo a generar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
		}

		private void AdddLibro(ILibro toLibro)
		{
			// Each book gets its own new page, which AddLibro fills with the grid, buttons,
			// descriptions and dictionary entries.
			TabPage loNewTabPage = new TabPage();
			AddLibro(toLibro, loNewTabPage);
		}
		
		/// <summary>
		/// The filter control raises this with true when a filter value changes and false when the
		/// user asks to refresh. A change only marks the filters dirty. A refresh first discards
		/// all data if a row action or failed lock left it stale, records the applied filters,
		/// enables lazy loading and reloads the active tab.
		/// </summary>
		private void UserFiltrosLibro__Refresh(bool tlChangeFilter)
		{
			//Ha modificaco un filtro
			if (tlChangeFilter)
			{
				_lFiltersModified = true;
				return;
			}
			else if (!tlChangeFilter)
			{
				
				if(_lButtonNavigateOrUnlockedUser){
					_lButtonNavigateOrUnlockedUser = false;
					RemoveFiltrosLibros();
					DescargarDatos(true);
				}
				
				_lFiltersSendWithouthRefresh = false;
				_oLibroFiltrosLastRefresh = userFiltrosLibro._Filtros;
			}
			ILibro loLibro = LibroPaginaActiva();
			_lFirstLoad = true;
			if (loLibro != null)
			{
				// Whether the tab really reloads still depends on its stored snapshot. After the
				// navigation path above removed all snapshots it does reload; otherwise it reloads
				// only when the snapshot differs from the filters just recorded.
				LoadLibro(loLibro, ewtabcontrolLibros.SelectedTab, true);
			}
		}

		private void RemoveFiltrosLibros()
		{
			// Removing every tab's snapshot forces the next LoadLibro on each tab to query its
			// book again instead of reusing the rows.
			foreach (KeyValuePair<TabPage, Dictionary<string, object>> itemDictionary in _dictLibros)
			{
				Dictionary<string, object> loValuesDict = itemDictionary.Value;
				if (loValuesDict.ContainsKey("FiltroLibro"))
				{
					loValuesDict.Remove("FiltroLibro");
				}
			}
		}
		
		/// <summary>
		/// Returns true when the tab may keep its current rows. That holds when its stored snapshot
		/// equals the last applied filters, or, with tlDescargaDatos, when it has no snapshot at
		/// all. tlExistFiltro reports whether a snapshot was found, even if it differs. Example: a
		/// tab loaded under filters F with last refresh F returns true; after RemoveFiltrosLibros
		/// the same call returns false.
		/// </summary>
		private bool LibroFiltrosActualizados(ILibro toLibro, TabPage toTabPage, ref bool tlExistFiltro, bool tlDescargaDatos = false, bool tlRefresh = false)
		{
			if (_dictLibros.ContainsKey(toTabPage))
			{
				Dictionary<string, object> loValuesDict = _dictLibros[toTabPage];
				if (loValuesDict.ContainsKey("FiltroLibro"))
				{
					LibroFiltros loLibroFiltros = (LibroFiltros)loValuesDict["FiltroLibro"];
					tlExistFiltro = true;
					if (_oLibroFiltrosLastRefresh != null && _oLibroFiltrosLastRefresh._IsEqual(loLibroFiltros))
					{
						return true;
					}
				}
				else if (tlDescargaDatos)
				{
					return true;
				}
			}
			return false;
		}

		private bool ValidFilasSeleccionadas()
		{
			bool lbValid = true;
			// Counts books with at least one selected row across every book of the model,
			// including any not shown as tabs. If there are none, the send is blocked.
			List<ILibro> loLibrosSeleccionados = _oModeloFiscalLibros._Libros.Where(l => l._Filas.Any(r => r._Seleccion)).ToList();

			if (loLibrosSeleccionados != null && loLibrosSeleccionados.Count == 0)
			{
				FUNCTIONS._MessageBox("No ha seleccionado ningún registro para realizar el envío.", Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				lbValid = false;
			}
			return lbValid;
		}

		private bool PrevalidateSend()
		{
			//Validamos bloqueo de usuarios para evitar ejecuciones simultaneas del mismo
			if (!_oModeloFiscalLibros._BloquearPermitirGenerarLibros())
			{
				FUNCTIONS._MessageBox(_oModeloFiscalLibros._Mensaje_Error, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// The error text is cleared after being shown, so a later message does not repeat
				// it.
				_oModeloFiscalLibros._Mensaje_Error = string.Empty;
				return false;
			}
			else
			{
				// A failed model lock does not stop the send. It flags the data as stale, so
				// EnviarRefresh runs a full model refresh before anything is sent.
				if (!_oModeloFiscalLibros._BloquearModelo())
				{
					_lButtonNavigateOrUnlockedUser = true;
				}
			}
			return true;
		}
		
		public void _HideEmpresaEjercicio(){
			// Collapses the first layout row, which holds the company and year labels. The other
			// rows keep their heights.
			ewtablelayoutpanelModelo.RowStyles[0].Height = 0;
		}
		
		
		//Eventos
		private void BtEnviar_Click(object sender, EventArgs e)
		{
			// Send sequence: lock check, refresh of stale data with any load errors shown, check
			// that something is selected, the book selection dialog, XML creation per chosen book,
			// unlock, and then a summary and forced reload. Both early returns and the normal end
			// call _DesbloquearModelo, so cancelling does not leave the model locked.
			bool lbSend = false;
			if (!PrevalidateSend()) {
				//Desbloqueamos al usuario
				_oModeloFiscalLibros._DesbloquearModelo();
				return;
			}
			EnviarRefresh();
			PresentarIncidencias("Load");



			if (!ValidFilasSeleccionadas())
			{
				//Desbloqueamos al usuario
				_oModeloFiscalLibros._DesbloquearModelo();
				return;
			}
			
			
			using (FormLibrosSel loForm = new FormLibrosSel(_oModeloFiscalLibros, userFiltrosLibro._Anual))
			{
				// While the selection dialog is open it can ask this form to load a book's tab, so
				// the handler is attached only for the dialog's lifetime.
				loForm._LoadLibro += FormLibrosSel__LoadLibro;
				loForm._ShowDialog();
				loForm._LoadLibro -= FormLibrosSel__LoadLibro;
				// The send goes ahead only on OK and when the service state check passes. Because
				// of the short-circuit &&, StateServiceForm is not called when the dialog is
				// cancelled.
				lbSend = loForm.DialogResult == DialogResult.OK && StateServiceForm();
				if (lbSend)
				{
					NewFrmProgreso();
					var loLibrosSeleccionados = loForm._LibrosSeleccion;
					// A null flag converts to false, taking the single-territory path in which
					// each book is stamped with the model's territory sigla. Two-territory models
					// pass the territory chosen in the dialog for each selected entry.
					if(!Convert.ToBoolean(_oModeloFiscalLibros?._DobleTerritorio))
					{
						loLibrosSeleccionados.AsEnumerable()
							.Where(libroSel => libroSel._Seleccion)
							.ToList()
							.ForEach(libroSel => LibroCreateXML(libroSel._Libro));
					}
					else
					{
						loLibrosSeleccionados.AsEnumerable()
							.Where(libroSel => libroSel._Seleccion)
							.ToList()
							.ForEach(libroSel => LibroCreateXML(libroSel._Libro, libroSel._Territorio));
					}
					CloseFrmProgreso();
					loLibrosSeleccionados?.Clear();
					loLibrosSeleccionados = null;
					
				}
			}
			//Desbloqueamos al usuario
			_oModeloFiscalLibros._DesbloquearModelo();
			if (lbSend)
			{
				ResumenEnvio();
				// After a send, the current filters are recorded as applied and all data is
				// discarded by force. Because that also removes every tab's snapshot, the reload
				// that follows re-queries the active tab.
				_oLibroFiltrosLastRefresh = userFiltrosLibro._Filtros;
				DescargarDatos(true, true);
				TabPage loPageActive = ewtabcontrolLibros.SelectedTab;
				if (_oSelectedTab != null)
				{
					LoadLibro(loPageActive);
				}
				_lFiltersSendWithouthRefresh = false;
			}
			// The generator's results are released whether or not anything was sent, but only if
			// it holds a result.
			DescargarDatosGenerador();
			
		}

		private bool LibroCreateXML(ILibro toLibro)
		{
			// Stamps the book with the model's territory sigla before generating, then advances
			// the progress bar by one step.
			TextFrmProgreso(toLibro, "Generando información del libro: ");
			toLibro._TerritorioGeneracion = _oModeloFiscalLibros._Territorio._Sigla;
			bool lbResult = toLibro._CreateXML();
			_ofrmProgreso?._PerformStep();
			return lbResult;
		}
		
		private bool LibroCreateXML(ILibro toLibro, string tcTerritorio)
		{
			// Same as the single-territory overload, but uses the territory chosen in the
			// selection dialog.
			TextFrmProgreso(toLibro, "Generando información del libro: ");
			toLibro._TerritorioGeneracion = tcTerritorio;
			bool lbResult = toLibro._CreateXML();
			_ofrmProgreso?._PerformStep();
			return lbResult;
		}


		private bool FiltersModified()
		{
			// True only when filters were applied at least once and the filter control now holds
			// different values. Before the first refresh it returns false, even if the user has
			// changed filters.
			return _oLibroFiltrosLastRefresh != null && !_oLibroFiltrosLastRefresh._IsEqual(userFiltrosLibro._Filtros);
		}

		private void UserGridLibro__SeleccionarTodos(bool tlChecked)
		{
			// Select-all uses its own once-per-change warning flag, separate from single-row
			// selections.
			MensajeSeleccionRefresco(true);
		}

		/// <summary>
		/// Brings data up to date before a send. If filters changed, the user chooses: Yes discards
		/// data, unless a full refresh follows anyway, and reapplies the filters; No marks the send
		/// as using stale filters. Then either the whole model is refreshed and every grid rebound,
		/// or every tab is reloaded through LoadLibrosEnviar.
		/// </summary>
		private void EnviarRefresh()
		{
			//Comprobamos si se han modificado los filtros
			if (FiltersModified())
			{
				if (FUNCTIONS._MessageBox("¿Deseas actualizar la información de los libros ya que se han modificado los filtros del modelo?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if(!_lButtonNavigateOrUnlockedUser){
						DescargarDatos(true);
					}
					_oLibroFiltrosLastRefresh = userFiltrosLibro._Filtros;
					userFiltrosLibro._RefreshFilters();
				}
				else if(!_lButtonNavigateOrUnlockedUser)
				{
					_lFiltersSendWithouthRefresh = true;
				}
			}
			if(_lButtonNavigateOrUnlockedUser){
				NewFrmProgreso();
				ModeloFiscalLibrosBase toModeloFiscalLibrosBase = (ModeloFiscalLibrosBase)_oModeloFiscalLibros;
				// The model's per-book refresh event drives the progress window. The cast means
				// this path requires the model to derive from ModeloFiscalLibrosBase.
				toModeloFiscalLibrosBase._RefreshLibro += ModeloFiscalLibrosBase__RefreshLibro;
				_oModeloFiscalLibros._Refresh();
				toModeloFiscalLibrosBase._RefreshLibro -= ModeloFiscalLibrosBase__RefreshLibro;
				// After a full refresh, grids are rebound directly without the snapshot check, so
				// each tab shows the refreshed rows.
				foreach (TabPage loTabPage in ewtabcontrolLibros.TabPages)
				{
					ILibro loLibro = LibroPagina(loTabPage);
					LoadLibroDataSource(loTabPage, loLibro);
				}
				CloseFrmProgreso();
			}
			else
			{
				LoadLibrosEnviar();
			}
			_oLibroFiltrosLastRefresh = userFiltrosLibro._Filtros;
		}

		private void ModeloFiscalLibrosBase__RefreshLibro(ILibro toLibro)
		{
			// Called once per book during the model refresh. Each call advances the progress bar
			// by one of the Count + 1 steps set in NewFrmProgreso.
			TextFrmProgreso(toLibro);
			_ofrmProgreso?._PerformStep();
		}
		
		private void DescargarDatosGenerador(){
			if(_oModeloFiscalLibros._GeneradorXML._Resultado != null)
			{
				_oModeloFiscalLibros._GeneradorXML._DescargarDatos();
			}
		}
		
		//Métodos propios
		private bool StateServiceForm()
		{
			// Without a service state key the check is skipped and the send is allowed. The text
			// returned by the check is not used here.
			bool lbOk = true;
			string lcTexto = string.Empty;
			string lcCodEstServicio = _oModeloFiscalLibros._ClaveEstadoServicio;
			if (!string.IsNullOrWhiteSpace(lcCodEstServicio))
			{
				lbOk = FUNCTIONS._StateServiceForm(lcCodEstServicio, out lcTexto);
			}
			return lbOk;
		}

		private void ResumenEnvio()
		{
			// The summary dialog opens only when at least one generator result is tied to a book.
			if (_oModeloFiscalLibros._GeneradorXML._Resultado.ToList().Where(res => res._Libro != null).Count() > 0)
			{
				using (FormEnvio loForm = new FormEnvio(_oModeloFiscalLibros))
				{
					loForm._ShowDialog();
				}
			}
		}
		
		private void FormLibrosSel__LoadLibro(ILibro toLibro)
		{
			// Finds the tab holding the requested book by reference and loads it, then shows any
			// load errors while the selection dialog is still open.
			foreach (TabPage loTabPage in ewtabcontrolLibros.TabPages)
			{
				if (LibroPagina(loTabPage) == toLibro)
				{
					LoadLibro(toLibro, loTabPage);
					break;
				}
			}
			PresentarIncidencias("SelLibro");
		}
		
		private void NewFrmProgreso()
		{
			_ofrmProgreso = new frmProgreso();
			// One step per book plus one, because CloseFrmProgreso performs a final step before
			// closing. With 3 books the maximum is 4: three steps from book work and one on close.
			_ofrmProgreso._ValorMaximo = _oModeloFiscalLibros._Libros.Count + 1;
			_ofrmProgreso._Show();
		}

		private void CloseFrmProgreso()
		{
			_ofrmProgreso?._PerformStep();
			_ofrmProgreso?.Close();
			_ofrmProgreso = null;
		}

		private void TextFrmProgreso(ILibro toLibro, string tcTexto = "Consultando información del libro:")
		{
			// The caption is updated only when a progress window is open, so loads outside a long
			// operation run without one.
			if (_ofrmProgreso != null)
			{
				_ofrmProgreso.Text = tcTexto + " " + toLibro._Titulo;
			}
		}

		private void LoadLibrosEnviar()
		{
			// Reloads every tab before a send. Errors from an earlier run are cleared, data is
			// discarded only if filters changed, and lazy loading is enabled so later tab switches
			// also load.
			_lstIncidencias.Clear();
			NewFrmProgreso();
			DescargarDatos();
			_lFirstLoad = true;
			foreach (TabPage loTabPage in ewtabcontrolLibros.TabPages)
			{
				// Each tab still goes through the snapshot check, so tabs already loaded under the
				// applied filters are not queried again.
				LoadLibro(loTabPage, true);
				_ofrmProgreso._PerformStep();
			}
			CloseFrmProgreso();
		}
		
		private void SaveLibros()
		{
			_ofrmProgreso = new frmProgreso();
			_ofrmProgreso._ValorMaximo = _oModeloFiscalLibros._Libros.Count;
			_ofrmProgreso._Show();
			foreach (TabPage loTabPage in ewtabcontrolLibros.TabPages)
			{
				ILibro loLibro = LibroPagina(loTabPage);
				SaveLibro(loLibro);
			}
			
			_ofrmProgreso?.Close();
			_ofrmProgreso = null;
		}

		private static void ConcatIncidenciasErrores(ref string tcError, string tcIncidenciaError)
		{
			// Joins messages with a blank line between them and no leading separator. Example: ""
			// plus "A" gives "A"; then adding "B" gives "A", two newlines, "B".
			tcError = tcError + (string.IsNullOrWhiteSpace(tcError) ? "" : Environment.NewLine + Environment.NewLine) + tcIncidenciaError;
		}

		private void NewIncidencia(string tcDescripcion, TipoValidacion toTipoValidacion = TipoValidacion.Error)
		{
			// Queues a message for the next PresentarIncidencias. The default type is Error.
			IncidenciaBase loIncidencia = new IncidenciaBase();
			loIncidencia._TipoIncidencia = toTipoValidacion;
			loIncidencia._Descripcion = tcDescripcion;
			_lstIncidencias.Add(loIncidencia);
		}
		
		private void PresentarIncidencias(string tcTipo)
		{
			if (_lstIncidencias.Count > 0)
			{
				string lcMensaje = string.Empty;
				string lcMensajeTipo = string.Empty;

				// Only Error-type entries reach the message text. The list is emptied below
				// whatever it holds, so each incident is reported once.
				_lstIncidencias.AsEnumerable().Where(i => i._TipoIncidencia == TipoValidacion.Error).ToList().ForEach(i =>
				{
					ConcatIncidenciasErrores(ref lcMensaje, i._Descripcion);
				});
				
				
				if (_lstIncidencias.Count > 0)
				{
					
					FUNCTIONS._MessageBox(lcMensajeTipo + Environment.NewLine + lcMensaje, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			_lstIncidencias.Clear();
		}

		private void LoadLibro(TabPage toTabPage, bool tlSave = false)
		{
			// Resolves the tab's book and loads it through the snapshot-checked overload without
			// forcing a refresh.
			ILibro loLibro = LibroPagina(toTabPage);
			LoadLibro(loLibro, toTabPage);
		}

		private bool SaveLibroPaginaActiva()
		{
			ILibro loLibro = LibroPaginaActiva();
			return SaveLibro(loLibro);
		}

		private bool SaveLibro(ILibro toLibro)
		{
			// A failed save is reported with the book title and, when present, the book's own
			// error text followed by a period. The result is returned to the caller.
			bool lbResult = toLibro._Save();
			if (!lbResult)
			{
				string lcMensajeError = string.IsNullOrWhiteSpace(toLibro._Mensaje_Error) ? "" : toLibro._Mensaje_Error + ".";
				FUNCTIONS._MessageBox("Se ha producido un error al guardar el libro " + toLibro._Titulo + ". " + lcMensajeError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return lbResult;
		}
		
		//Descargar datos filtro
		private bool DescargarDatos(bool tlForzar = false, bool tlRemoveFiltrosLibros = false)
		{
			if(_lFiltersSendWithouthRefresh && !tlForzar){
				return false;
			}
			if (_lFiltersModified | tlForzar)
			{
				_oModeloFiscalLibros._DescargarDatos();
				ResetRemoveFilters();
				RemoveFiltrosLibros();
				return true;
			}
			return false;
		}
		
		private void ResetRemoveFilters()
		{
			// The flags are cleared together because, after a discard, nothing is stale and both
			// warning messages may be shown again.
			_lFiltersModified = false;
			_lButtonNavigateOrUnlockedUser = false;
			_lFiltersSendWithouthRefresh = false;
			_lShowMessageFiltersModified = true;
			_lShowMessageSeleccionarTodosModified = true;
		}
		

		
		/// <summary>
		/// Loads one book into its tab unless the tab's snapshot matches the applied filters.
		/// Pending filter changes discard model data first, and a book that already has rows
		/// discards its own data before _Load. Query failures become incidents instead of
		/// exceptions, and the grid is still rebound so the tab reflects whatever rows remain.
		/// </summary>
		private bool LoadLibro(ILibro toLibro, TabPage toTabPage, bool tlRefresh = false)
		{
			bool lbLoad = true;
			bool lbExistFiltro = false;
			if (_ofrmProgreso != null)
			{
				_ofrmProgreso.Text = toLibro._Titulo;
			}
			// The early return also skips rebinding, so the grid keeps its previous data source
			// and snapshot.
			if (LibroFiltrosActualizados(toLibro, toTabPage, ref lbExistFiltro, false, tlRefresh))
			{
				return true;
			}
			DescargarDatos();
			TextFrmProgreso(toLibro);
			try
			{
				if (toLibro._Filas.Count > 0)
				{
					toLibro._DescargarDatos();
				}
				lbLoad = toLibro._Load();
			}
			catch (Exception ex)
			{
				string lcErrorPrueba = string.Empty;
				// The exception text is added only on test installations or under a debugger.
				// Otherwise users see just the book title.
				if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || System.Diagnostics.Debugger.IsAttached){
					lcErrorPrueba = ex.Message;
				}
				NewIncidencia("No se ha podido consultar la información del libro " + toLibro._Titulo + ". " + lcErrorPrueba, TipoValidacion.Error);
			}
			LoadLibroDataSource(toTabPage, toLibro);
			return lbLoad;
		}

		/// <summary>
		/// Rebuilds the grid's data from the book rows, adjusting each row's _CausaOperacionSujeta
		/// by screen before binding. Properties are read by reflection, so every row must expose
		/// _SIIExenta, _CausaOperacionSujeta, _IVATipoComunitari, _Origen and _PorcenIVA, and a
		/// missing one throws. The tab's snapshot is set to the applied filters even when no grid
		/// exists.
		/// </summary>
		private void LoadLibroDataSource(TabPage toTabPage, ILibro toLibro)
		{
			UserGridLibro loUserGridLibro = UserGridLibroPagina(toTabPage);
			if (loUserGridLibro != null)
			{
				loUserGridLibro._CheckSeleccionarTodos();
				
				BindingSource lofilas = new BindingSource();
				
				// The BindingSource holds the same row objects as the book, so grid edits change
				// the book's rows. Its list is built once per load, so rows the book gains later
				// appear only after the next rebind.
				toLibro._Filas?.ToList().ForEach(f => {
					lofilas.Add(f);
				});
				
				foreach(var item in lofilas)
				{
					
					// _SIIExenta is read as text, and the ToString call requires it to be
					// non-null.
					string lcIncidencia = item.GetType().GetProperty("_SIIExenta").GetValue(item).ToString(); 
					
					int loCausaOperacion = Convert.ToInt32(item.GetType().GetProperty("_CausaOperacionSujeta").GetValue(item));

					// Enum.Parse accepts the value's text whether it is a member name or a number,
					// so numeric values without a member still parse.
					IvaTipoComunitario loIvaTipo = (IvaTipoComunitario)Enum.Parse(typeof(IvaTipoComunitario), item.GetType().GetProperty("_IVATipoComunitari").GetValue(item).ToString());

					OrigenFra loOrigen = (OrigenFra)Enum.Parse(typeof(OrigenFra), item.GetType().GetProperty("_Origen").GetValue(item).ToString());
					decimal PorcenIVA = Convert.ToDecimal(item.GetType().GetProperty("_PorcenIVA").GetValue(item));

					bool lbTipoEntregaBienesInversion = false;
					// lbTipoEntregaBienesInversion is true only for DatosIVABase rows with
					// _Operacion 2, _IVAServ false and _ComunitarioCliente above 1. Example:
					// operation 2, _IVAServ false and _ComunitarioCliente 2 gives true;
					// _ComunitarioCliente 1 gives false.
					if (item is DatosIVABase l)
					{
						bool AdquiParaBienesInversion = l._Operacion == 2;
						bool IVAServicios = l._IVAServ;
						bool ComunitarioCliente = l._ComunitarioCliente > 1;
						lbTipoEntregaBienesInversion = AdquiParaBienesInversion && IVAServicios != true && ComunitarioCliente;
					}
					
					
					switch (toLibro._ModeloFiscalLibros._Pantalla)
					{
						
						// When _SIIExenta holds XML, the first causa element's value replaces the
						// row's cause if they differ. Example: causa 3 on a row with cause 1 sets
						// 3. Parse or conversion errors are logged and the row keeps its value.
						case "SII":
							if (!string.IsNullOrEmpty(lcIncidencia))
							{
								try
								{
									List<string> incidencias = GetAllSimpleValuesFromXML(lcIncidencia, "causa");
									if (incidencias != null && incidencias.Count > 0 && Convert.ToInt32(incidencias[0]) != loCausaOperacion)
									{
										
										item.GetType().GetProperty("_CausaOperacionSujeta").SetValue(item, Convert.ToInt32(incidencias[0]));
									}	
								}
								catch(Exception ex)
								{
									DB.Registrar_Error(ex);
								}
								
							}
							else if(loCausaOperacion == 0)
							{
								if (loOrigen == OrigenFra.IVARepercutido)
								{
									switch (loIvaTipo)
									{
										case IvaTipoComunitario.Comunitario:
											item.GetType().GetProperty("_CausaOperacionSujeta").SetValue(item, 6);
											break;
										case IvaTipoComunitario.ExtraComunitario:
											item.GetType().GetProperty("_CausaOperacionSujeta").SetValue(item, 2);
											break;
									}

								}
							}
							else if (loCausaOperacion == 1)
							{
							    if (loOrigen == OrigenFra.IVARepercutido && loIvaTipo == IvaTipoComunitario.Nacional)
								{
									var tipoIVA = item.GetType().GetProperty("_TipoIVA").GetValue(item)?.ToString();
		                            ITiposModelo tiposModelo = EW_GLOBAL._Empresa._TiposModelo303;
									List<string> ltIvaTipoModelos = toLibro?._ModeloFiscalLibros?._GetTiposIvaOperacion(tiposModelo, new List<string>{"NSECDD"});
										if (ltIvaTipoModelos != null && ltIvaTipoModelos.Contains(tipoIVA))
										{
											item.GetType().GetProperty("_CausaOperacionSujeta").SetValue(item, 7);
										}
								}
							}
							break;
							
						// On these screens, a lbTipoEntregaBienesInversion row is set to cause 1.
						// Otherwise, cause 1 on an IVARepercutido row at 0 percent VAT becomes 7
						// when its type is Nacional or 0, the enum default that has no member.
						case "MODEL140":
						case "MODEL240":
						
							if (lbTipoEntregaBienesInversion)
							{
								item.GetType().GetProperty("_CausaOperacionSujeta").SetValue(item, 1);
							}
							else if (loCausaOperacion == 1 && loOrigen == OrigenFra.IVARepercutido && PorcenIVA == 0)
							{
								if (loIvaTipo == IvaTipoComunitario.Nacional || loIvaTipo == default(IvaTipoComunitario))
								{
									item.GetType().GetProperty("_CausaOperacionSujeta").SetValue(item, 7);
								}
							}
							break;
							
						
						default:break;
					}
				}
				// Binding happens after all adjustments, so the grid shows the corrected causes
				// from the start.
				loUserGridLibro._Grid.DataSource = lofilas;
				LoadLibroValidateValueType(toLibro, loUserGridLibro);
			}
			//Actualizamos los filtros usados actualmente
			AddItemDiccionarioLibros(toTabPage, "FiltroLibro", _oLibroFiltrosLastRefresh);
		}
		
		
		/// <summary>
		/// Returns the inner text of every element with the tag name, in document order, or an
		/// empty list when there is none. Malformed XML throws from LoadXml, which the SII branch
		/// catches.
		/// </summary>
		private List<string> GetAllSimpleValuesFromXML(string xmlContent, string tagName)
		{
		    XmlDocument xmlDoc = new XmlDocument();
		    xmlDoc.LoadXml(xmlContent);
		    
		    XmlNodeList causaOperacion = xmlDoc.GetElementsByTagName(tagName);

	    	List<string> causaCheck = new List<string>();
	    	foreach (XmlNode node in causaOperacion)
		    {
		    	causaCheck.Add(node.InnerText);
		    }
		    return causaCheck;
		}
		
		/// <summary>
		/// Grid columns are indexed by data property name, which equals the Name given in
		/// AddDateColumn. A Date definition with no matching column would throw here.
		/// </summary>
		private void LoadLibroValidateValueType(ILibro toLibro, UserGridLibro toUserGridLibro)
		{	
			foreach (ILibroColumnaDef item in toLibro._Columnas)
			{
				if(item._Tipo == TipoColumnaModelos.Date)
				{
					var dataPropertyName = DataPropertyNameColumnaLibro(item);
					toUserGridLibro._Grid.Columns[dataPropertyName].ValueType = typeof(System.DateTime);
				}
			}
		}
		
		private void DescargarDatosLibro(TabPage toTabPage)
		{
			ILibro loLibro = LibroPagina(toTabPage);
			bool lbExistFiltro = false;
			if (!LibroFiltrosActualizados(loLibro, toTabPage, ref lbExistFiltro, true))
			{
				if (lbExistFiltro || (loLibro._Filas != null && loLibro._Filas.Count > 0)) {
					loLibro._DescargarDatos();
				}
			}
		}
		


		/// <summary>
		/// On a tab switch, the previous tab's buttons and descriptions are hidden, the new tab's
		/// are shown, and the book is loaded only once lazy loading is enabled. The screen is
		/// locked during the switch except for the LibroCobrosEnMetalico book. The cast requires
		/// every tab's book to derive from LibroBase.
		/// </summary>
		private void EwtabcontrolLibros_Selected(object sender, TabControlEventArgs e)
		{
			TabPage loTabPage = ewtabcontrolLibros.SelectedTab;
			bool lbLibroCobrosMetalico = ((LibroBase)LibroPagina(loTabPage))._TipoLibro == TipoLibros.LibroCobrosEnMetalico;
			if(!lbLibroCobrosMetalico){
				_LockScreen(true);
			}
			//Hide botones del libro anterior
			if (_oSelectedTab != null)
			{
				VisibilidadBotonesAcciones(_oSelectedTab, false);
			}
			//Mostramos botones del libro nuevo
			VisibilidadBotonesAcciones(loTabPage, true);
			if (_lFirstLoad)
			{
				LoadLibro(loTabPage);
				PresentarIncidencias("TabPageSelected");
			}
			if(!lbLibroCobrosMetalico){
				_LockScreen(false);
			}
		}

		private void FormModeloLibros_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Escape is swallowed and closes the form. Clearing KeyChar stops the key from
			// reaching the focused control.
			if (e.KeyChar == (char)(int)Keys.Escape)
			{
				e.Handled = true;
				e.KeyChar = '\0';
				Close();
			}
		}

		private void FormModeloLibros_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Shift+D adds each book's _ColumnasSeguras columns to its grid.
			if (e.Control && e.Shift && e.KeyCode == Keys.D)
			{
				AddColumnasSeguras();
			}
		}

		private void FormModeloLibros_Shown(object sender, EventArgs e)
		{
			AjustarDimensiones();
		}

		private void FormModeloLibros_Activated(object sender, EventArgs e)
		{
			// Keeps the modal incident window in front when the user activates the main form.
			if (_ofrmObserva != null)
			{
				_ofrmObserva.Focus();
			}
		}
		
		private void FormModeloLibros_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Closing also releases the model lock, covering closes that never went through the
			// send path.
			_oModeloFiscalLibros._DesbloquearModelo();
		}

		/// <summary>
		/// The MinimumWidth of the NombreRazonSocial column depends on the MDI parent: 350 pixels
		/// with no parent or a maximized parent, 100 otherwise.
		/// </summary>
		private void Grid_Resize(object sender, EventArgs e)
		{
			if (sender is ewgrid)
			{
				DataGridViewColumn loColumn = null;
				ewgrid loGrid = (ewgrid)sender;
				string lcCampo = CamposModelos.NombreRazonSocial.__Codigo();
				if (loGrid.Columns.Contains(lcCampo))
				{
					loColumn = loGrid.Columns[lcCampo];
					if (MdiParent == null || MdiParent.WindowState == FormWindowState.Maximized)
					{
						loColumn.MinimumWidth = 350;
					}
					else
					{
						loColumn.MinimumWidth = 100;
					}
				}
			}
		}

		//Métodos
		private void AjustarDimensiones()
		{
			// Screens at least 1280 wide and 768 high get a centered fixed window: 1280x800 when
			// taller than 800, otherwise 1280x768. Smaller screens get a maximized form. Example:
			// 1366x768 gives 1280x768 centered, while 1024x768 is maximized.
			if (Screen.PrimaryScreen.Bounds.Width >= 1280)
			{
				if (Screen.PrimaryScreen.Bounds.Height >= 768)
				{
					if (Screen.PrimaryScreen.Bounds.Height > 800)
					{
						Size = new Size(1280, 800);
					}
					else
					{
						Size = new Size(1280, 768);
					}

					CenterToScreen();
				}
				else
				{
					WindowState = FormWindowState.Maximized;
				}
			}
			else
			{
				WindowState = FormWindowState.Maximized;
			}
		}

		/// <summary>
		/// Toggles the tab's button panel and description control. Showing also records the tab as
		/// selected; hiding leaves the record unchanged.
		/// </summary>
		private void VisibilidadBotonesAcciones(TabPage toTabPage, bool tlVisible)
		{
			if (_dictLibros.ContainsKey(toTabPage))
			{
				Dictionary<string, object> loValuesDict = _dictLibros[toTabPage];
				VisibilidadOpcionesLibro(loValuesDict, "FlowPanelBotonesLibro", tlVisible);
				VisibilidadOpcionesLibro(loValuesDict, "FlowPanelDescripcionesFila", tlVisible);
			}
			
			if (tlVisible)
			{
				_oSelectedTab = toTabPage;
			}
		}

		private void VisibilidadOpcionesLibro(Dictionary<string, object> toDictLibros, string tcKey, bool tlVisible)
		{
			// Missing keys are ignored, since books without buttons or descriptions never get
			// those entries.
			if (toDictLibros.ContainsKey(tcKey))
			{
				object loTipo = toDictLibros[tcKey];
				if (loTipo is Control)
				{
					((Control)loTipo).Visible = tlVisible;
				}
			}
		}

		private string PropiedadColumnaLibro(ILibroColumnaDef toLibro)
		{
			// Returns the enum member name, not its __Codigo code. Button columns are named this
			// way, and FindLibroColumnaDef's fallback search depends on it.
			return Convert.ToString(toLibro._Propiedad);
		}
		
		private string DataPropertyNameColumnaLibro(ILibroColumnaDef toLibroColumnaDef)
		{
			// Custom columns use their trimmed custom name; all others use the field's code.
			// Either must match a property of the row objects for binding to work.
			return toLibroColumnaDef._Propiedad != CamposModelos.Personalizado ? toLibroColumnaDef._Propiedad.__Codigo() : toLibroColumnaDef._PropiedadNombrePersonalizado.Trim();
		}

		/// <summary>
		/// Adds or replaces one key in the tab's entry, creating the entry on first use. Repeated
		/// calls for a key keep only the latest value, so storing the same button panel several
		/// times is harmless.
		/// </summary>
		private void AddItemDiccionarioLibros(TabPage toTabPage, string tcKey, object toValue)
		{
			Dictionary<string, object> loValuesDict = new Dictionary<string, object>();
			loValuesDict.Add(tcKey, toValue);
			if (_dictLibros.ContainsKey(toTabPage))
			{
				Dictionary<string, object> loLibros = _dictLibros[toTabPage];
				if (loLibros.ContainsKey(tcKey))
				{
					loLibros[tcKey] = toValue;
				}
				else
				{
					loLibros.Add(tcKey, toValue);
				}
			}
			else
			{
				_dictLibros.Add(toTabPage, loValuesDict);
			}
		}

		/// <summary>
		/// The order matters. The page is added first, then the grid, so LibroPagina can find it.
		/// Next the book is stored, and buttons and descriptions are created visible only for the
		/// first tab. Then columns are built from the book's definitions in order, and grid events
		/// are attached. Column types not listed get no column.
		/// </summary>
		private void AddLibro(ILibro toLibro, TabPage toTabPage)
		{
			ewtabcontrolLibros.Controls.Add(toTabPage);
			ewgrid loGrid = AddGrid(toLibro, toTabPage);
			// The first tab added becomes the selected one, so only its buttons and descriptions
			// start visible.
			bool lbLibroSelected = ewtabcontrolLibros.TabCount == 1;
			AddItemDiccionarioLibros(toTabPage, "Libro", toLibro);
			AddBotonesNavegacionLibro(toLibro, toTabPage, lbLibroSelected);
			AddUserDescripcionesFila(toLibro, toTabPage, lbLibroSelected);
			foreach (ILibroColumnaDef loColum in toLibro._Columnas)
			{
				switch (loColum._Tipo)
				{
					case TipoColumnaModelos.Text:
						AddTextBoxColumn(loGrid, loColum);
						break;
					case TipoColumnaModelos.Numerica:
						AddNumericColumn(loGrid, loColum);
						break;
					case TipoColumnaModelos.Entero:
						AddIntegerColumn(loGrid, loColum);
						break;
					case TipoColumnaModelos.Booleano:
						AddCheckBoxColumn(loGrid, loColum);
						break;
					case TipoColumnaModelos.Button:
						AddButtomColumn(loGrid, loColum);
						break;
					case TipoColumnaModelos.Combo:
						AddComboBoxColumn(loGrid, loColum);
						break;
					case TipoColumnaModelos.Date:
						AddDateColumn(loGrid, loColum);
						break;
				}
			}
			SubscripcionEventosGridLibro(loGrid);
		}
		
		private void AddColumnasSeguras()
		{
			// Adds each book's extra columns when ExisteColumnaSegura reports them absent. The
			// column type dispatch matches AddLibro.
			foreach (TabPage loTabPage in ewtabcontrolLibros.TabPages)
			{
				ILibro loLibro = LibroPagina(loTabPage);
				UserGridLibro loUserGridLibro = UserGridLibroPagina(loTabPage);
				foreach (ILibroColumnaDef loColum in loLibro._ColumnasSeguras)
				{
					string lcDataPropertyName = DataPropertyNameColumnaLibro(loColum);
					if (!ExisteColumnaSegura(loUserGridLibro._Grid, lcDataPropertyName))
					{
						switch (loColum._Tipo)
						{
							case TipoColumnaModelos.Text:
								AddTextBoxColumn(loUserGridLibro._Grid, loColum);
								break;
							case TipoColumnaModelos.Numerica:
								AddNumericColumn(loUserGridLibro._Grid, loColum);
								break;
							case TipoColumnaModelos.Entero:
								AddIntegerColumn(loUserGridLibro._Grid, loColum);
								break;
							case TipoColumnaModelos.Booleano:
								AddCheckBoxColumn(loUserGridLibro._Grid, loColum);
								break;
							case TipoColumnaModelos.Button:
								AddButtomColumn(loUserGridLibro._Grid, loColum);
								break;
							case TipoColumnaModelos.Combo:
								AddComboBoxColumn(loUserGridLibro._Grid, loColum);
								break;
							case TipoColumnaModelos.Date:
								AddDateColumn(loUserGridLibro._Grid, loColum);
								break;
						}
					}
				}
			}
		}
		
		private bool ExisteColumnaSegura(ewgrid toGrid, string tcColumName)
		{
			int lnCont = 0;
		    foreach (var item in toGrid.Columns)
	    	{
		    	if(((DataGridViewColumn)item).Name == tcColumName){
		    		lnCont++;
		    	}
		    	if(lnCont > 1){
		    		break;
		    	}
		   	}
		    return lnCont > 1;
		    
		}

		private void SubscripcionEventosGridLibro(ewgrid toGrid)
		{
			// Attaches this form's handlers to one book grid. AddLibro calls this once per grid.
			toGrid.RowPrePaint += Grid_RowPrePaint;
			toGrid.CellClick += Grid_CellClick;
			toGrid.RowEnter += Grid_RowEnter;
			toGrid.CellValueChanged += Grid_CellValueChanged;
			toGrid.CellEndEdit += Grid_CellEndEdit;
			toGrid.CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
			toGrid.CellFormatting += Grid_CellFormatting;
			toGrid.CellValidating += Grid_CellValidating;
			toGrid.Resize += Grid_Resize;
		}

		private void CancelarSubscripcionEventosGridLibro(ewgrid toGrid)
		{

			toGrid.RowPrePaint -= Grid_RowPrePaint;
			toGrid.CellClick -= Grid_CellClick;
			toGrid.RowEnter -= Grid_RowEnter;
			toGrid.CellValueChanged -= Grid_CellValueChanged;
			toGrid.CellEndEdit -= Grid_CellEndEdit;
			toGrid.CurrentCellDirtyStateChanged -= Grid_CurrentCellDirtyStateChanged;
			toGrid.CellFormatting -= Grid_CellFormatting;
			toGrid.CellValidating += Grid_CellValidating;
			toGrid.Resize -= Grid_Resize;
		}
		
		private ILibro LibroPaginaActiva()
		{
			// Book of the selected tab, resolved through LibroPagina.
			TabPage loSelectedTab = ewtabcontrolLibros.SelectedTab;
			return LibroPagina(loSelectedTab);
		}
		
		private ILibro LibroPagina(TabPage toTabPage)
		{
			// A tab counts as a book page only if it contains a UserGridLibro control. Otherwise
			// null is returned, even when the dictionary holds a book for it.
			ILibro loLibro = null;
			if (UserGridLibroPagina(toTabPage) != null)
			{
				if (_dictLibros.ContainsKey(toTabPage))
				{
					Dictionary<string, object> loLibros = _dictLibros[toTabPage];
					if (loLibros.ContainsKey("Libro"))
					{
						loLibro = (ILibro)loLibros["Libro"];
					}
				}
			}
			return loLibro;
		}

		private UserGridLibro UserGridLibroPagina(TabPage toTabPage)
		{
			UserGridLibro loUserGridLibro = null;
			// Searches the tab's whole control tree for a control named UserGridLibro and casts
			// the first match. AddGrid sets no name, so the lookup depends on the name the control
			// already carries.
			Control[] loControls = toTabPage.Controls.Find("UserGridLibro", true);
			if (loControls != null && loControls.Count() > 0)
			{
				loUserGridLibro = (UserGridLibro)loControls[0];
			}
			return loUserGridLibro;
		}
		
		//Eventos grid
		private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Book and column notifications run before the click actions for the incident and
			// selection columns.
			NotificarLibro(sender, e, "OnClick");
			DetalleColumnaLibro_CellClick(sender, e);
		}

		/// <summary>
		/// A click on the incident column opens the row's incident text. Clicking an unselected row
		/// that is already Aceptada or AceptadaConErrores asks for confirmation, and No cancels the
		/// edit so the row stays unselected.
		/// </summary>
		private void DetalleColumnaLibro_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (sender != null && e.RowIndex >= 0)
			{
				ewgrid loGrid = (ewgrid)sender;
				DataGridViewRow loRow = loGrid.Rows[e.RowIndex];
				string lcColumnaName = loGrid.CurrentCell.OwningColumn.Name;
				ILibro loLibro = LibroPaginaActiva();
				ILibroColumnaDef loColumDef = FindLibroColumnaDef(loLibro, lcColumnaName);
				if (loColumDef != null)
				{
					ILibroFila loFila = (ILibroFila)loRow.DataBoundItem;
					switch (loColumDef._Propiedad)
					{
						case CamposModelos.Incidencia:
							ShowInformacion("Detalle de la incidencia", loFila._Incidencia);
							break;
						case CamposModelos.Seleccion:
							if (!loFila._Seleccion)
							{
								if (loFila._EstadoAEAT == EstadoAEATModelos.Aceptada || loFila._EstadoAEAT == EstadoAEATModelos.AceptadaConErrores)
								{
									if (_MessageBox("El registro tiene estado Aceptado. ¿Desea seleccionarlo para enviarlo de nuevo como modificación?", loLibro._Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
									{
										loGrid.CancelEdit();
										loGrid.EndEdit();
									}
								}
							}
							break;
					}
				}
			}
		}
		
		private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (sender is ewgrid)
			{
				_ValidacionDatos((ewgrid)sender, e);
			}
		}

		/// <summary>
		/// Only edits in progress are validated, against the book's rules for the column. A
		/// rejection shows the book's message if it has one, cancels validation and discards the
		/// edit, so the cell returns to its earlier value. Returns whether the value was accepted.
		/// </summary>
		private bool _ValidacionDatos(ewgrid toGrid, DataGridViewCellValidatingEventArgs e)
		{
			if(toGrid.IsCurrentCellInEditMode && toGrid.CurrentCell != null){
				DataGridViewCell loCelda = toGrid.CurrentCell;
				ILibro loLibro = LibroPaginaActiva();
				ILibroColumnaDef loColumDef = FindLibroColumnaDef(loLibro, loCelda.OwningColumn.Name);
				// Rows must implement IDatosIVA; the cast throws otherwise.
				IDatosIVA toLibroFila = (IDatosIVA)toGrid.Rows[e.RowIndex].DataBoundItem;
				if (!loLibro._Validate(loColumDef, toLibroFila))
				{
					if (!string.IsNullOrEmpty(loLibro._Mensaje_Error))
					{
						_MessageBox(loLibro._Mensaje_Error, loLibro._Titulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
					}
					e.Cancel = true;
					toGrid.CancelEdit();
					toGrid.EndEdit();
				}
			}
			return !e.Cancel;
		}

		/// <summary>
		/// A change of _Seleccion is committed at once and only triggers the unrefreshed-filter
		/// warning. Changes to other columns copy values to related rows, flag the row as modified
		/// and arm the save that runs at CellEndEdit.
		/// </summary>
		private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && sender is ewgrid)
			{
				ewgrid loGrid = (ewgrid)sender;
				if (loGrid.CurrentCell == null)
				{
					return;
				}
				
				Grid_CellValueChangedCopiarValores(sender, e);
				if (EsColumnaGrid(loGrid, "_Seleccion"))
				{
					MensajeSeleccionRefresco();
				}
				else
				{
					_lSaveCellValueChanged = true;
					Grid_CellValueChangedModified(sender, e);
				}
			}
		}

		/// <summary>
		/// Warns once per filter change, with one flag for row selections and one for select-all.
		/// Example: after a filter change, the first row check warns and clears
		/// _lShowMessageFiltersModified, and a later select-all still warns once.
		/// </summary>
		private void MensajeSeleccionRefresco(bool tlCheckSeleccionarTodos = false)
		{
			if (_lFiltersModified)
			{
				if ((_lShowMessageFiltersModified && !tlCheckSeleccionarTodos) || (tlCheckSeleccionarTodos && _lShowMessageSeleccionarTodosModified))
				{
					if (tlCheckSeleccionarTodos)
					{
						_lShowMessageSeleccionarTodosModified = false;
					}
					else
					{
						_lShowMessageFiltersModified = false;
					}
					FUNCTIONS._MessageBox("Recuerda pulsar el botón de refrescar antes de realizar cualquier modificación del libro, ya que se han modificado los filtros.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// The save runs only if a value changed during the edit. Notification and the modified
			// flag come first, so the book saves its final state.
			if (e.RowIndex >= 0 && _lSaveCellValueChanged)
			{
				NotificarLibro(sender, e, "OnChange");
				Grid_CellValueChangedModified(sender, e);
				_lSaveCellValueChanged = false;
				//Aquí salvaremos el valor del grid en el libro
				SaveLibroPaginaActiva();
			}
		}

		private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (sender is ewgrid)
			{
				ewgrid loGrid = (ewgrid)sender;
				// Checkbox clicks in _Seleccion are committed at once, so CellValueChanged fires
				// without the user leaving the cell.
				if (loGrid.IsCurrentCellDirty && EsColumnaGrid(loGrid, "_Seleccion"))
				{
					loGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
				}
			}
		}

		private void Grid_CellValueChangedModified(object sender, DataGridViewCellEventArgs e)
		{
			if (sender is ewgrid && e.RowIndex >= 0)
			{
				ewgrid loGrid = (ewgrid)sender;
				DataGridViewRow loRow = loGrid.Rows[e.RowIndex];
				IDatosIVA loLibroFila = (IDatosIVA)loRow.DataBoundItem;
				// Marks the bound row as modified. Rows must implement IDatosIVA.
				loLibroFila._Modified = true;
			}
		}
		
		/// <summary>
		/// Spreads an edited value from the current row to related rows of the same book, meaning
		/// rows with the same account code and year, and for most fields the same trimmed invoice.
		/// The handler detaches itself from CellValueChanged while copying, so the copies do not
		/// re-enter it, and reattaches at the end.
		/// </summary>
		private void Grid_CellValueChangedCopiarValores(object sender, DataGridViewCellEventArgs e){
			
			if (sender is ewgrid && e.RowIndex >= 0)
			{
				ewgrid loGrid = (ewgrid)sender;
				DataGridViewRow loRow = loGrid.Rows[e.RowIndex];
				IDatosIVA loLibroFila = (IDatosIVA)loRow.DataBoundItem;
				DataGridViewCell loCell = loGrid.CurrentCell;
				if (loCell == null)
				{
					return;
				}
				string lcCampo = loCell.OwningColumn.Name;
					
				//CopiarValores
				string lcFacturaNoTrimmed = loLibroFila._Factura.Trim();
				string lcCodigoNoTrimmed = loLibroFila._Codigo;
				int lnEjercicio = loLibroFila._Ejercicio;

				ILibro loLibro = LibroPaginaActiva();
				
				loGrid.CellValueChanged -= Grid_CellValueChanged;
				
				switch (lcCampo)
				{
					case "_Seleccion":
						//Copiamos la misma selección a los registros duplicados a fiscal
						EstadoAEATModelos loEstadoAEAT = loLibroFila._EstadoAEAT;
						if(((LibroBase)loLibro)._TipoLibro == TipoLibros.LibroSeguros)
						{
							int loOperacionIVA = loLibroFila._Operacion;
							loLibro._Filas.AsEnumerable().Where(f => ((IDatosIVA)f)._Operacion == loOperacionIVA && f._Codigo == lcCodigoNoTrimmed && f._Ejercicio == lnEjercicio && f._TipoEnvio == loLibroFila._TipoEnvio && f._ProximoEnvio == loLibroFila._ProximoEnvio && Grid_CellValueChangedSeleccion(f, loEstadoAEAT)).ToList().ForEach(f => {
								f._Seleccion = loLibroFila._Seleccion;
							});
						}
						else if(((LibroBase)loLibro)._TipoLibro == TipoLibros.LibroBienesInversion)
						{
							string lcBien = loLibroFila._IdentificacionBien.Trim();
							loLibro._Filas.AsEnumerable().Where(f => f._IdentificacionBien.Trim() == lcBien && f._Codigo == lcCodigoNoTrimmed && f._Ejercicio == lnEjercicio && f._TipoEnvio == loLibroFila._TipoEnvio && f._ProximoEnvio == loLibroFila._ProximoEnvio && Grid_CellValueChangedSeleccion(f, loEstadoAEAT)).ToList().ForEach(f => {
								f._Seleccion = loLibroFila._Seleccion;
							});
						}
						else{
							loLibro._Filas.AsEnumerable().Where(f => f._Factura.Trim() == lcFacturaNoTrimmed && f._Codigo == lcCodigoNoTrimmed && f._Ejercicio == lnEjercicio && f._TipoEnvio == loLibroFila._TipoEnvio && f._ProximoEnvio == loLibroFila._ProximoEnvio && Grid_CellValueChangedSeleccion(f, loEstadoAEAT)).ToList().ForEach(f => {
								f._Seleccion = loLibroFila._Seleccion;
							});
						}
						break;
					case "_TipoIdentificacion":
						// _Contado rows keep their identification type to themselves. Otherwise
						// the type spreads to every row with the same code and year, whatever the
						// invoice.
						if (loLibroFila._Contado)
						{
							break;
						}
						loLibro._Filas.AsEnumerable().Where(f => f._Codigo == lcCodigoNoTrimmed && f._Ejercicio == lnEjercicio).ToList().ForEach(f =>
						{
							f._TipoIdentificacion = loLibroFila._TipoIdentificacion;
						});
						break;
					case "_ClaveDeclarado":
						loLibro._Filas.AsEnumerable().Where(f => f._Factura.Trim() == lcFacturaNoTrimmed && f._Codigo == lcCodigoNoTrimmed && f._Ejercicio == lnEjercicio).ToList().ForEach(f => {
							f._ClaveDeclarado = loLibroFila._ClaveDeclarado;
						});
						break;
					case "_PlazoOperacion":
						loLibro._Filas.AsEnumerable().Where(f => f._Factura.Trim() == lcFacturaNoTrimmed && f._Codigo == lcCodigoNoTrimmed && f._Ejercicio == lnEjercicio).ToList().ForEach(f => {
							f._PlazoOperacion = loLibroFila._PlazoOperacion;
						});
						break;
					case "_DescripcionBien":
						loLibro._Filas.AsEnumerable().Where(f => f._Factura.Trim() == lcFacturaNoTrimmed && f._Codigo == lcCodigoNoTrimmed && f._Ejercicio == lnEjercicio).ToList().ForEach(f => {
							f._DescripcionBien = loLibroFila._DescripcionBien;
						});
						break;
					case "_OtrasFacturasDocumentacion":
						loLibro._Filas.AsEnumerable().Where(f => f._Factura.Trim() == lcFacturaNoTrimmed && f._Codigo == lcCodigoNoTrimmed && f._Ejercicio == lnEjercicio).ToList().ForEach(f => {
							f._OtrasFacturasDocumentacion = loLibroFila._OtrasFacturasDocumentacion;
						});
						break;
					case "_Autorizacion":
						loLibro._Filas.AsEnumerable().Where(f => f._Factura.Trim() == lcFacturaNoTrimmed && f._Codigo == lcCodigoNoTrimmed && f._Ejercicio == lnEjercicio).ToList().ForEach(f => {
							f._Autorizacion = loLibroFila._Autorizacion;
						});
						break;
					case "_CausaOperacionSujeta":
						// Changing the cause marks data stale, so the next send performs a full
						// model refresh.
						_lButtonNavigateOrUnlockedUser = true;
						break;
					default:
						break;
				}

				ILibroColumnaDef loColumDef = FindLibroColumnaDef(loLibro, lcCampo);
				if (loColumDef != null)
				{
					// After the fixed cases above, the book gets its own chance to copy values for
					// the edited column.
					loLibro._OnCellValueChangedCopiarValores(loColumDef, loLibroFila);
				}
				
				loGrid.CellValueChanged += Grid_CellValueChanged;
			}
		}
		
		/// <summary>
		/// A row joins a selection group only if its state is in the same class as the edited row:
		/// Aceptada and AceptadaConErrores go together, and all other edited states reach only
		/// Pendiente or Rechazada rows. Example: editing a Pendiente row also changes Rechazada
		/// rows but not Aceptada ones.
		/// </summary>
		private bool Grid_CellValueChangedSeleccion(ILibroFila toLibroFila, EstadoAEATModelos toEstadoAEAT)
		{
			if (toEstadoAEAT == EstadoAEATModelos.Aceptada || toEstadoAEAT == EstadoAEATModelos.AceptadaConErrores)
			{
				return (toLibroFila._EstadoAEAT == EstadoAEATModelos.Aceptada || toLibroFila._EstadoAEAT == EstadoAEATModelos.AceptadaConErrores);
			}
			return (toLibroFila._EstadoAEAT == EstadoAEATModelos.Pendiente || toLibroFila._EstadoAEAT == EstadoAEATModelos.Rechazada);
		}
		
		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (sender != null)
			{
				ewgrid loGrid = (ewgrid)sender;
				DataGridViewColumn loColumn = loGrid.Columns[e.ColumnIndex];
				// Read-only enum combo columns have their dropdown button hidden. The inner check
				// avoids resetting the style on every formatting event.
				if (loColumn.ValueType != null && loColumn.ReadOnly && loColumn.ValueType.IsEnum && loColumn is ewDataGridViewComboBoxColumn)
				{
					ewDataGridViewComboBoxColumn loComboColumn = (ewDataGridViewComboBoxColumn)loColumn;
					if (loComboColumn.DisplayStyle != DataGridViewComboBoxDisplayStyle.Nothing)
					{
						loComboColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
					}
				}
			}
		}
		
		private bool EsColumnaGrid(ewgrid toGrid, string tcNameColumn)
		{
			// Compares against the current cell's column, not the event's column. With no current
			// cell the result is false.
			DataGridViewCell loCelda = toGrid.CurrentCell;
			if (loCelda == null)
			{
				return false;
			}
			return loCelda.OwningColumn.Name == tcNameColumn;
		}

		/// <summary>
		/// Matches a grid column name to its definition by field code or custom name, then falls
		/// back to the enum member name used by button columns. No match returns null.
		/// </summary>
		private ILibroColumnaDef FindLibroColumnaDef(ILibro toLibro, string tcColumnName)
		{
			ILibroColumnaDef loLibroColumDef = null;
			loLibroColumDef = toLibro._Columnas.Where(loCol => loCol._Propiedad.__Codigo() == tcColumnName || (loCol._Propiedad == CamposModelos.Personalizado && loCol._PropiedadNombrePersonalizado == tcColumnName)).FirstOrDefault();
			if (loLibroColumDef == null)
			{
				loLibroColumDef = toLibro._Columnas.AsEnumerable().Where(col => Convert.ToString(col._Propiedad) == tcColumnName).FirstOrDefault();
			}
			return loLibroColumDef;
		}
		
		/// <summary>
		/// For OnClick, a button column first runs the book's navigation for Rectificativa,
		/// CamposAdicionales or DatosAdicionalesFra and marks data stale; the column's own _OnClick
		/// runs for any column. OnChange calls the book and then the column. Other event names do
		/// nothing.
		/// </summary>
		private void NotificarLibro(object sender, DataGridViewCellEventArgs e, string tcTipo)
		{
			if (sender != null && e.RowIndex >= 0)
			{
				ewgrid loGrid = (ewgrid)sender;
				DataGridViewRow loRow = loGrid.Rows[e.RowIndex];
				string lcColumnaName = loGrid.CurrentCell.OwningColumn.Name;
				ILibro loLibro = LibroPaginaActiva();
				ILibroColumnaDef loColumDef = FindLibroColumnaDef(loLibro, lcColumnaName);
				if (loColumDef != null && loColumDef != null)
				{
					ILibroFila loFila = (ILibroFila)loRow.DataBoundItem;
					switch (tcTipo)
					{
						case "OnClick":
							if (loColumDef._Tipo == TipoColumnaModelos.Button)
							{
								switch (loColumDef._Propiedad)
								{
									case CamposModelos.Rectificativa:
										loLibro._OnClick(NavegacionModelos.Rectificativa, loFila);
										_lButtonNavigateOrUnlockedUser = true;
										break;
									case CamposModelos.CamposAdicionales:
										loLibro._OnClick(NavegacionModelos.CamposAdicionales, loFila);
										_lButtonNavigateOrUnlockedUser = true;
										break;
									case CamposModelos.DatosAdicionalesFra:
										loLibro._OnClick(NavegacionModelos.DatosAdicionalesFra, loFila);
										_lButtonNavigateOrUnlockedUser = true;
										break;
								}
							}
							loColumDef._OnClick(loColumDef, loFila);
							break;
						case "OnChange":
							loLibro._OnChange(loColumDef, loFila);
							loColumDef._OnChange(loColumDef, loFila);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Blank texts open nothing. The read-only window is kept in _ofrmObserva while it is
		/// modal, so the Activated handler can refocus it, and the field is cleared afterwards.
		/// </summary>
		private void ShowInformacion(string tcTitulo, string tcText)
		{
			if (string.IsNullOrWhiteSpace(tcText))
			{
				return;
			}
			using (frmObserv loForm = new frmObserv(true))
			{
				_ofrmObserva = loForm;
				_ofrmObserva._ReadOnly = true;
				_ofrmObserva._Titulo = tcTitulo;
				_ofrmObserva._Text = tcText;
				_ofrmObserva.Owner = this;
				_ofrmObserva._ShowDialog();
			}

			_ofrmObserva?.Dispose();
			_ofrmObserva = null;
		}

		private ewgrid AddGrid(ILibro toLibro, TabPage toTabPage)
		{
			//Creamos el control de grid
			UserGridLibro loUserGridLibro = new UserGridLibro();
			loUserGridLibro.Dock = DockStyle.Fill;
			loUserGridLibro._Libro = toLibro;
			toTabPage.Controls.Add(loUserGridLibro);
			toTabPage.Text = toLibro._Titulo;
			//Configuramos el control grid de UserGridLibro
			ewgrid loGrid = loUserGridLibro._Grid;
			// AutoGenerateColumns is off and existing columns are cleared, so only the columns
			// built from the book's definitions appear.
			loGrid.AutoGenerateColumns = false;
			loGrid.Columns.Clear();
			AddItemDiccionarioLibros(toTabPage, "UserGridLibro", loUserGridLibro);
			loUserGridLibro._SeleccionarTodos += UserGridLibro__SeleccionarTodos;

			//Devolvemos el grid ya que es el control donde añadiremos cada una de las posibles columnas
			return loGrid;
		}

		/// <summary>
		/// Entering a row hands that row to every btBotonLibro on the selected tab's panel, so the
		/// navigation buttons and the overflow button act on the current row.
		/// </summary>
		private void Grid_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (sender != null)
			{
				ewgrid loGrid = (ewgrid)sender;
				DataGridViewRow loRow = loGrid.Rows[e.RowIndex];
				ILibroFila loFila = (ILibroFila)loRow.DataBoundItem;
				TabPage loTabPageBotones = ewtabcontrolLibros.SelectedTab;
				
				if (_dictLibros.ContainsKey(loTabPageBotones))
					{
						Dictionary<string, object> loValues = _dictLibros[loTabPageBotones];
						if (loValues.ContainsKey("FlowPanelBotonesLibro") && LibroPaginaActiva() != null)
						{
							foreach (Control loColum in ((ewFlowLayoutPanel)loValues["FlowPanelBotonesLibro"]).Controls)
							{
								if (loColum is btBotonLibro)
								{
									((btBotonLibro)loColum)._LibroFila = loFila;
								}
							}
						}
					
					}
				
				
			}
		}

		private void Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (sender != null)
			{
				ewgrid loGrid = (ewgrid)sender;
				ILibroFila loFila = (ILibroFila)loGrid.Rows[e.RowIndex].DataBoundItem;
				Color lcColor = loFila._Color;
				// A fully transparent black _Color means no color, and the grid's default fore
				// color stays. Any other value colors the text of the whole row.
				if (lcColor != Color.FromArgb(0, 0, 0, 0))
				{
					loGrid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = lcColor;
				}
			}
		}
		
		private void AddUserDescripcionesFila(ILibro toLibro, TabPage toTabPage, bool tlVisible)
		{
			// Books without descriptions get no control and no dictionary entry. The control takes
			// the size of the shared description strip.
			if (toLibro._Descripciones.Count == 0)
			{
				return;
			}
			UserDescripcionesFilaLibro loControlDescripion = new UserDescripcionesFilaLibro(toLibro);
			loControlDescripion.Size = ewFlowLayoutPanelDescripcionesLibros.Size;
			loControlDescripion.Margin = new Padding(0);
			
			if (!tlVisible)
			{
				loControlDescripion.Visible = false;
			}
			ewFlowLayoutPanelDescripcionesLibros.Controls.Add(loControlDescripion);
			AddItemDiccionarioLibros(toTabPage, "FlowPanelDescripcionesFila", loControlDescripion);
		}
		
		private void AddBotonesNavegacionLibro(ILibro toLibro, TabPage toTabPage, bool tlVisible)
		{

			// A null or empty button list skips the panel entirely, so the tab has no
			// FlowPanelBotonesLibro entry.
			if (toLibro._Botones == null || toLibro._Botones.Count == 0)
			{
				return;
			}
			AddBotonesLibro(toLibro, toTabPage, tlVisible);
		}
		
		/// <summary>
		/// Builds one flow panel per book inside the shared button strip: direct buttons first, in
		/// list order and 120 pixels wide, then a 60-pixel overflow button for the rest. Each
		/// direct button is registered to its tab, and the panel is stored under
		/// FlowPanelBotonesLibro so tab switches can show or hide it.
		/// </summary>
		private void AddBotonesLibro(ILibro toLibro, TabPage toTabPage, bool tlVisible) 
		{
			ewFlowLayoutPanel loFlowPanelBotones = new ewFlowLayoutPanel();
			loFlowPanelBotones.Size = ewFlowLayoutPanelBotonesLibros.Size;
			loFlowPanelBotones.Margin = new Padding(0);
			if (!tlVisible)
			{
				loFlowPanelBotones.Visible = false;
			}

			foreach (ILibroBoton loBoton in toLibro._Botones.ToList().Where(b => !b._PonerEnBotonMas))
			{
				ewbutton loButtonNavigate = 
					loBoton._Key == NavegacionModelos.Personalizado ? new btBotonLibro(toLibro, loBoton._KeyPersonalizados): new btBotonLibro(toLibro, loBoton._Key);
				loButtonNavigate.Text = loBoton._Texto;
				loButtonNavigate.Size = new Size(120, btEnviar.Size.Height);
				loFlowPanelBotones.Controls.Add(loButtonNavigate);
				ewFlowLayoutPanelBotonesLibros.Controls.Add(loFlowPanelBotones);
				AddItemDiccionarioLibros(toTabPage, "FlowPanelBotonesLibro", loFlowPanelBotones);
				// Each direct button goes into _dictBotones with Add, which throws on a repeated
				// key.
				_dictBotones.Add((btBotonLibro) loButtonNavigate, toTabPage);
				//Subscripción eventos
				loButtonNavigate.OnClickAfter += ewbuttonNavigate_OnClickAfter;
				loBoton._ewButton = loButtonNavigate;
			}
			
			
			
			List<ILibroBoton> loListaBotones = toLibro._Botones.ToList().Where(b => b._PonerEnBotonMas).ToList();
			if (loListaBotones != null && loListaBotones.Count > 0)
			{
				ewbutton loewbuttonMas = new btBotonLibro(toLibro, NavegacionModelos.BotonMas);
				loewbuttonMas.Text = "Más...";
				loewbuttonMas.Size = new Size(60, btEnviar.Size.Height);
				loewbuttonMas.Click += LoewbuttonMas_Click;
				loFlowPanelBotones.Controls.Add(loewbuttonMas);
				ewFlowLayoutPanelBotonesLibros.Controls.Add(loFlowPanelBotones);
				AddItemDiccionarioLibros(toTabPage, "FlowPanelBotonesLibro", loFlowPanelBotones);
				// All overflow entries share this button, so ContextMenuStrip_ItemClicked can read
				// the current row from it.
				loListaBotones.ForEach(b => b._ewButton = loewbuttonMas);
				_dictBotonesMas.Add(toLibro, loListaBotones);
				ContextMenuStrip loMenu = new ContextMenuStrip();
				loMenu.ItemClicked += ContextMenuStrip_ItemClicked;
				// The menu becomes the form's context menu. A later book with overflow buttons
				// replaces it, and LoewbuttonMas_Click refills it on each click.
				ContextMenuStrip = loMenu;
			}
		}
		
		private void LoewbuttonMas_Click(object sender, EventArgs e)
		{
			ewbutton loewbutton = (ewbutton)sender;
			ILibro loLibro = LibroPaginaActiva();
			List<ILibroBoton> loListaBotones = null;
			// A current row is required; Grid_RowEnter assigns it. The form's context menu is then
			// rebuilt from the active book's overflow list and shown at the button's top-right
			// corner.
			if (((btBotonLibro)loewbutton)._LibroFila == null ){
				FUNCTIONS._MessageBox("Debe seleccionar un registro.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			_dictBotonesMas.TryGetValue(loLibro, out loListaBotones);
			if (loListaBotones != null && loListaBotones.Count > 0)
			{
				ToolStripMenuItem loMenuItem = null;
				ContextMenuStrip.Items.Clear();
				foreach (ILibroBoton loBoton in loListaBotones)
				{
					loMenuItem = new ToolStripMenuItem();
					loMenuItem.Text = loBoton._Texto;
					loMenuItem.Tag = loBoton;
					ContextMenuStrip.Items.Add(loMenuItem);
				}
				Point loPuntoDondeMostrar = new Point(loewbutton.Width, 0);
				loPuntoDondeMostrar = loewbutton.PointToScreen(loPuntoDondeMostrar);
				ContextMenuStrip.Show(loPuntoDondeMostrar);
			}
		}

		/// <summary>
		/// Runs the chosen action on the row held by the overflow button. For actions flagged
		/// _RefrescarAfter, the current filters are then applied, data is discarded by force and
		/// the active tab is reloaded.
		/// </summary>
		private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ILibro loLibro = LibroPaginaActiva();
			ILibroBoton loBoton = (ILibroBoton)e.ClickedItem.Tag;
			loLibro._OnClick(loBoton._Key, ((btBotonLibro)(loBoton._ewButton))._LibroFila, loBoton._KeyPersonalizados);
			if (loBoton._RefrescarAfter)
			{
				_oLibroFiltrosLastRefresh = userFiltrosLibro._Filtros;
				DescargarDatos(true, true);
				TabPage loTabPage = ewtabcontrolLibros.SelectedTab;
				if (loTabPage != null)
				{
					LoadLibro(loTabPage);
				}
				_lFiltersSendWithouthRefresh = false;
			}
		}

		private void ewbuttonNavigate_OnClickAfter(object sender, EventArgs e)
		{
			// Any direct navigation button marks data stale, so the next refresh or send reloads
			// the whole model.
			_lButtonNavigateOrUnlockedUser = true;
		}

		/// <summary>
		/// Settings are copied from the definition, and a zero width or length keeps the grid's
		/// default. NombreRazonSocial and auto-size columns fill the spare width, with a minimum of
		/// their width or 100.
		/// </summary>
		private void AddTextBoxColumn(ewgrid toGrid, ILibroColumnaDef toLibroColumnaDef)
		{
			using (ewDataGridViewTextBoxColumn loColum = new ewDataGridViewTextBoxColumn())
			{
				var lcPropertyName = DataPropertyNameColumnaLibro(toLibroColumnaDef);
				
				loColum.Name = lcPropertyName;
				loColum.DataPropertyName = lcPropertyName;
				loColum.HeaderText = toLibroColumnaDef._Titulo;
				loColum.ValueType = typeof(string);
				if (toLibroColumnaDef._Width > 0)
				{
					loColum.Width = toLibroColumnaDef._Width;
				}
				if (toLibroColumnaDef._MaxInputLength > 0)
				{
					loColum.MaxInputLength = toLibroColumnaDef._MaxInputLength;
				}
				if(toLibroColumnaDef._Propiedad == CamposModelos.NombreRazonSocial || toLibroColumnaDef._AutoSize){
					loColum.MinimumWidth = toLibroColumnaDef._Width > 0 ? toLibroColumnaDef._Width : 100;
					loColum.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				}
				loColum.ReadOnly = toLibroColumnaDef._Readonly;
				if(toLibroColumnaDef._BackColor != Color.Empty){
					loColum.DefaultCellStyle.BackColor = toLibroColumnaDef._BackColor;
				}
				toGrid.Columns.Add(loColum);
			}
		}

		private void AddCheckBoxColumn(ewgrid toGrid, ILibroColumnaDef toLibroColumnaDef)
		{
			using (ewDataGridViewCheckBoxColumn loColum = new ewDataGridViewCheckBoxColumn())
			{
				string lcPropertyName = DataPropertyNameColumnaLibro(toLibroColumnaDef);
				loColum.Name = lcPropertyName;
				loColum.DataPropertyName = DataPropertyNameColumnaLibro(toLibroColumnaDef);
				loColum.HeaderText = toLibroColumnaDef._Titulo;
				if (toLibroColumnaDef._Width > 0)
				{
					loColum.Width = toLibroColumnaDef._Width;
				}
				else
				{
					// A checkbox column is 40 pixels wide when the definition gives no width.
					loColum.Width = 40;
				}
				loColum.ValueType = typeof(bool);
				loColum.ReadOnly = toLibroColumnaDef._Readonly;
				if (toLibroColumnaDef._BackColor != Color.Empty)
				{
					loColum.DefaultCellStyle.BackColor = toLibroColumnaDef._BackColor;
				}
				toGrid.Columns.Add(loColum);
			}
		}

		/// <summary>
		/// Button columns show a fixed image, are excluded from filtering and have no
		/// DataPropertyName. They are named by enum member name, which FindLibroColumnaDef's
		/// fallback finds. Their default width is 100.
		/// </summary>
		private void AddButtomColumn(ewgrid toGrid, ILibroColumnaDef toLibroColumnaDef)
		{
			using (ewDataGridViewImageColumn loColum = new ewDataGridViewImageColumn())
			{
				loColum.Name = PropiedadColumnaLibro(toLibroColumnaDef);
				loColum.HeaderText = toLibroColumnaDef._Titulo;
				loColum.Image = brinoria.images.Properties.Resources.maintenance_16grey;
				loColum._Filtrar = false;
				if (toLibroColumnaDef._Width > 0)
				{
					loColum.Width = toLibroColumnaDef._Width;
				}
				else
				{
					loColum.Width = 100;
				}
				loColum.ReadOnly = toLibroColumnaDef._Readonly;
				if (toLibroColumnaDef._BackColor != Color.Empty)
				{
					loColum.DefaultCellStyle.BackColor = toLibroColumnaDef._BackColor;
				}
				toGrid.Columns.Add(loColum);
			}
		}
		
		private void AddDateColumn(ewgrid toGrid, ILibroColumnaDef toLibroColumnaDef)
		{
			using (ewDataGridViewTextBoxColumn loColum = new ewDataGridViewTextBoxColumn())
			{
				string lcPropertyName = DataPropertyNameColumnaLibro(toLibroColumnaDef);
				loColum.Name = lcPropertyName;
				loColum.DataPropertyName = lcPropertyName;
				loColum.HeaderText = toLibroColumnaDef._Titulo;
				if (toLibroColumnaDef._Width > 0)
				{
					loColum.Width = toLibroColumnaDef._Width;
				}
				else
				{
					loColum.Width = 80;
				}
				loColum.ValueType = typeof(System.DateTime);
				// Date cells show dd/MM/yyyy and accept at most 10 characters, which is the length
				// of that format. The default width is 80.
				loColum.DefaultCellStyle.Format = "dd/MM/yyyy";
				loColum.ReadOnly = toLibroColumnaDef._Readonly;
				loColum.MaxInputLength = 10;
				if (toLibroColumnaDef._BackColor != Color.Empty)
				{
					loColum.DefaultCellStyle.BackColor = toLibroColumnaDef._BackColor;
				}
				toGrid.Columns.Add(loColum);
			}
		}

		/// <summary>
		/// Amount columns follow the global amount mask for format, decimals and range, with no
		/// thousands separator in the spinner. The default width is 100.
		/// </summary>
		private void AddNumericColumn(ewgrid toGrid, ILibroColumnaDef toLibroColumnaDef)
		{
			using (DataGridViewNumericUpDownColumn loColum = new DataGridViewNumericUpDownColumn())
			{
				string lcPropertyName = DataPropertyNameColumnaLibro(toLibroColumnaDef);
				loColum.Name = lcPropertyName;
				loColum.DataPropertyName = lcPropertyName;
				loColum.HeaderText = toLibroColumnaDef._Titulo;
				loColum.ValueType = typeof(decimal);
				loColum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				loColum.DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
				if (toLibroColumnaDef._Width > 0)
				{
					loColum.Width = toLibroColumnaDef._Width;
				}
				else
				{
					loColum.Width = 100;
				}
				loColum.DecimalPlaces = _oMascaraImport._Num_Decimales;
				loColum.Maximum = _oMascaraImport._Rango_Max;
				loColum.Minimum = _oMascaraImport._Rango_Min;
				loColum.Increment = 1;
				loColum.ThousandsSeparator = false;
				loColum.ReadOnly = toLibroColumnaDef._Readonly;
				if (toLibroColumnaDef._BackColor != Color.Empty)
				{
					loColum.DefaultCellStyle.BackColor = toLibroColumnaDef._BackColor;
				}
				toGrid.Columns.Add(loColum);
			}
		}

		/// <summary>
		/// Integer columns keep the spinner's default range and decimals, with a default width of
		/// 100.
		/// </summary>
		private void AddIntegerColumn(ewgrid toGrid, ILibroColumnaDef toLibroColumnaDef)
		{
			using (DataGridViewNumericUpDownColumn loColum = new DataGridViewNumericUpDownColumn())
			{
				string lcPropertyName = DataPropertyNameColumnaLibro(toLibroColumnaDef);
				loColum.Name = lcPropertyName;
				loColum.DataPropertyName = lcPropertyName;
				loColum.HeaderText = toLibroColumnaDef._Titulo;
				loColum.ValueType = typeof(int);
				if (toLibroColumnaDef._Width > 0)
				{
					loColum.Width = toLibroColumnaDef._Width;
				}
				else
				{
					loColum.Width = 100;
				}
				loColum.Increment = 1;
				loColum.ReadOnly = toLibroColumnaDef._Readonly;
				if (toLibroColumnaDef._BackColor != Color.Empty)
				{
					loColum.DefaultCellStyle.BackColor = toLibroColumnaDef._BackColor;
				}
				toGrid.Columns.Add(loColum);
			}
		}
		
		/// <summary>
		/// Combo lists bind to a table with codigo as the value and nombre as the display text, in
		/// dictionary enumeration order. The key column type matches the dictionary key type.
		/// </summary>
		private DataTable PosiblesValoresClaveString(Dictionary<string, string> tdictValores)
		{
			DataTable loDt = new DataTable();
			loDt.Columns.Add("codigo", typeof(string));
			loDt.Columns.Add("nombre");
			foreach (KeyValuePair<string, string> item in tdictValores)
			{
				loDt.Rows.Add(new object[]{item.Key, item.Value});
			}
			return loDt;
		}
		
		private DataTable PosiblesValoresClaveEntero(Dictionary<int, string> tdictValores)
		{
			DataTable loDt = new DataTable();
			loDt.Columns.Add("codigo", typeof(int));
			loDt.Columns.Add("nombre");
			foreach (KeyValuePair<int, string> item in tdictValores)
			{
				loDt.Rows.Add(new object[]{item.Key, item.Value});
			}
			return loDt;
		}
		
		private DataTable PosiblesValoresClaveObjeto(Dictionary<object, string> tdictValores)
		{
			DataTable loDt = new DataTable();
			loDt.Columns.Add("codigo", typeof(object));
			loDt.Columns.Add("nombre");
			foreach (KeyValuePair<object, string> item in tdictValores)
			{
				loDt.Rows.Add(new object[]{item.Key, item.Value});
			}
			return loDt;
		}
		
		/// <summary>
		/// Only dictionaries with string, int or object keys are supported. A null key or any other
		/// type adds no column, so the grid lacks that field. The value type is set to the key type
		/// so bound values match the codes.
		/// </summary>
		private void AddComboBoxColumn(ewgrid toGrid, ILibroColumnaDef toLibroColumnaDef)
		{
			Type loTipoClavePosiblesValores = null;
			
			object loPosiblesValoresKey = toLibroColumnaDef._PosiblesValores._Key;
			if (loPosiblesValoresKey == null)
			{
				return;
			}
			else if (loPosiblesValoresKey.GetType() == typeof(Dictionary<string, string>))
			{
				loTipoClavePosiblesValores = typeof(string);
			}
			else if (loPosiblesValoresKey.GetType() == typeof(Dictionary<int, string>))
			{
				loTipoClavePosiblesValores = typeof(int);
			}
			else if (loPosiblesValoresKey.GetType() == typeof(Dictionary<object, string>))
			{
				loTipoClavePosiblesValores = typeof(object);
			}
			if (loTipoClavePosiblesValores == null)
			{
				return;
			}
			using (ewDataGridViewComboBoxColumn loColum = new ewDataGridViewComboBoxColumn())
			{
				string lcPropertyName = DataPropertyNameColumnaLibro(toLibroColumnaDef);
				loColum.Name = lcPropertyName;
				loColum.DataPropertyName = lcPropertyName;
				loColum.HeaderText = toLibroColumnaDef._Titulo;
				loColum.ValueType = loTipoClavePosiblesValores;
				loColum.DisplayMember = "nombre";
				loColum.ValueMember = "codigo";
				if (loTipoClavePosiblesValores == typeof(string))
				{
					loColum.DataSource = PosiblesValoresClaveString((Dictionary<string, string>)loPosiblesValoresKey);
				}
				else if (loTipoClavePosiblesValores == typeof(int))
				{
					loColum.DataSource = PosiblesValoresClaveEntero((Dictionary<int, string>)loPosiblesValoresKey);
				}
				else
				{
					loColum.DataSource = PosiblesValoresClaveObjeto((Dictionary<object, string>)loPosiblesValoresKey);
				}
				loColum.ReadOnly = toLibroColumnaDef._Readonly;
				if (toLibroColumnaDef._Width > 0)
				{
					loColum.Width = toLibroColumnaDef._Width;
				}
				else
				{
					loColum.Width = 100;
				}
				loColum.Resizable = DataGridViewTriState.True;
				loColum.FlatStyle = FlatStyle.Flat;
				if (toLibroColumnaDef._ComboWidth > 0)
				{
					loColum.DropDownWidth = toLibroColumnaDef._ComboWidth;
				}
				else
				{
					loColum.DropDownWidth = 100;
				}
				if (toLibroColumnaDef._BackColor != Color.Empty)
				{
					loColum.DefaultCellStyle.BackColor = toLibroColumnaDef._BackColor;
				}
				toGrid.Columns.Add(loColum);
			}
		}

		/// <summary>
		/// Prepares printing for the active book. The report and screen name come from the title,
		/// upper-cased with spaces turned into underscores and dots removed, so "Libro reg. IVA"
		/// becomes "LIBRO_REG_IVA". The filters show the title, the date range and the filter type.
		/// An empty book cancels printing through tlOk.
		/// </summary>
		private void btImprimir1__Click_Before(ref bool tlOk)
		{
		    DataTable loDataTable = new DataTable();

			ILibro toLibro = LibroPaginaActiva();
			
			if(toLibro._Filas.Count > 0){
				btImprimir1._Report = btImprimir1._Pantalla = toLibro._Titulo.ToUpper().Replace(" ", "_").Replace(".","");
				loDataTable.TableName = "PRINT_MOD";
				btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.FastReport;
				btImprimir1._WorksWithDivisa = false;
				// This empty table named PRINT_MOD is replaced with the book's data in
				// btImprimir__BeforePrint.
				btImprimir1._DataTable = loDataTable;
				btImprimir1._UtilizarSageReportsExportacionExcel = false;
				btImprimir1._Title = toLibro._Titulo;
				btImprimir1._NoValidarDatosAlAbrir = true;

				btImprimir1._Filtros.Clear();
				btImprimir1._Filtros.Add("Titulo", toLibro._Titulo);
				btImprimir1._FiltrosNormales.Clear();
				btImprimir1._FiltrosNormales.Add("Fecha", userFiltrosLibro._Filtros._FechaMin.ToShortDateString() + "-" + userFiltrosLibro._Filtros._FechaMax.ToShortDateString());
				btImprimir1._FiltrosNormales.Add("Tipo", userFiltrosLibro._Filtros._Filtro.__GetDescription() ?? "");
				
				btImprimir1._MostrarExportacionCSV = false;
				btImprimir1._MostrarExportacionXML = false;
				btImprimir1._MostrarExportacionHTML = false;
				btImprimir1._MostrarExportacionTexto = false;
			}else{
				_MessageBox("No hay registros para imprimir.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				tlOk = false;
			}
		}

		private bool btImprimir__BeforePrint(ref DataTable toDt, ReportAction toAction)
		{
			ILibro loLibro = LibroPaginaActiva();
			// Supplies the active book's rows as a table shaped for the requested report action.
			toDt = loLibro._ToDataTable(toAction);
			return true;
		}

		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Handlers are removed and dictionaries cleared before the designer components are
				// disposed.
				CancelarSubscripcionEventos();
				_oSelectedTab = null;
				_ofrmObserva?.Dispose();

				_dictLibros?.Clear();
				_dictLibros = null;


				_dictBotones?.Clear();
				_dictBotones = null;

				_dictBotonesMas?.Clear();
				_dictBotonesMas = null;
				

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Values parsed from each row's _IVATipoComunitari in LoadLibroDataSource. 0 has no
		/// member, and the MODEL140 and MODEL240 branch treats it as unset.
		/// </summary>
		private enum IvaTipoComunitario
		{
			Nacional = 1,
			Comunitario = 2,
			ExtraComunitario = 3
		}

		/// <summary>
		/// Values parsed from each row's _Origen in LoadLibroDataSource. IVARepercutido is the only
		/// member this class tests.
		/// </summary>
		private enum OrigenFra
		{
			IVARepercutido = 1,
			IvaExento = 2,
			IVASoportado = 3,
			EOS = 4,
			BajasIvaRepercutido = 5,
			BajasIvaSoportado = 6,
			BajasIvaExento = 7,
			CobrosRECC = 8,
			PagosRECC = 9,
			CobrosEnMetalico = 10,
			BienesInversion = 11,
			AbonosCobrosRECC = 12,
			AbonosPagosRECC = 13,
			BajasEOS = 14,
			OperacionesSeguros = 15,
			DetOperIntracomunitarias = 16
		}
	}
}
