/*
 * Drives a form for editing a balance-report design, which shows its rows as a tree and its
 * columns as a grid, both loaded from the DisenoBalances entity held in _ewMante. The constructor
 * fills lookup dictionaries, and OnLoad then turns them into combo data sources and wires the
 * menus, toolbar and tree and grid events. _Binding reloads the tree, the grid and the code
 * pickers each time a record is shown, and clears them when there is none. _PrepararMenu adds the
 * design-level menu items, and _BloquearControles enables or disables them, the type combo and the
 * tree controls according to the maintenance state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.functions;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.formul.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel.DataAnnotations;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad
{
	public partial class frmDisenoBalancesColumnas : FormMante
	{
		/// <summary>
		/// Typed view of the shared _ewMante entity. The getter casts, so it throws if _ewMante
		/// holds another entity type, and setting it replaces the entity the base maintenance form
		/// works on.
		/// </summary>
		public DisenoBalances _CodigoDisenoBalance
		{
			get
			{
				return (DisenoBalances)this._ewMante;
			}

			set
			{
				this._ewMante = value;
			}
		}

		// Aux
		private Dictionary<string, int> dicTipoBalance = new Dictionary<string, int>();
		/// <summary>
		/// Maps the row-type text shown in the combo to the code that is stored; "Título" maps to
		/// an empty string.
		/// </summary>
		private Dictionary<string, string> dicTipoNodo = new Dictionary<string, string>();
		/// <summary>
		/// Maps the year choice of a row to a code from "0" to "3"; the empty display text maps to
		/// "0".
		/// </summary>
		private Dictionary<string, string> dicEjercicioNodo = new Dictionary<string, string>();
		/// <summary>
		/// Same codes as the row types, but without the title entry, because a column cannot be a
		/// title.
		/// </summary>
		private Dictionary<string, string> dicTipoColumna = new Dictionary<string, string>();
		private bool llupdateCurrent = false;

		private ewTreeView TreeViewAnuales;
		private ToolStripContainer ToolStripContainerArbol;
		private System.Windows.Forms.ToolStrip ToolStripArbol;
		private System.Windows.Forms.ToolStripButton toolStripButtonNodo;
		private System.Windows.Forms.ToolStripItem toolStripItemDuplicar;
		private System.Windows.Forms.ToolStripItem toolStripItemComprobar;
		private System.Windows.Forms.ToolStripItem toolStripItemBorrarNotas;
		private System.Windows.Forms.ToolStripItem toolStripItemBorrarDisenyo;
		private System.Windows.Forms.ToolStripItem toolStripItemImprimir;
		private System.Windows.Forms.ToolStripItem toolStripItemGrupo;
		private System.Windows.Forms.ToolStripItem toolStripItemEjercicio;
		private System.Windows.Forms.ToolStripButton toolStripButtonNivel;
		private System.Windows.Forms.ToolStripButton toolStripButtonBorrar;
		private ewtablelayoutpanel TableLaoutArbol;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloCodigoNodo;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloNodoDescripcion;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloCaracteristicasNodo;
		private ewpanel ewpanelCodigoNodo;
		private ewtextbox ewtxtCodigo;
		private ewpanel ewpanelCaracteristicasNodo;
		private ewcheckbox ewcheckboxTitulo;
		private ewcombobox ewcomboboxNodoEjercicio;
		private ewcombobox ewcomboboxNodoTipo;
		private brinoria.objetos.ewpanel ewpanelFormulaNodo;
		private ewtextbox ewtextboxNodoDescripcion;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolStripButtonHerencia;
		private ToolStripButton toolStripButtonExpandir;
		private ContextMenuStrip MenuParaFilas = new ContextMenuStrip();

		// ewLabels del control de Nodos.
		private ewlabel lblCodigo;
		private ewlabel lblCodigoIS;
		private ewlabel lblCodigoDC;
		private ewlabel lblTipoBalance;

		ToolStripMenuItem menuItemExpandir = new ToolStripMenuItem();
		ToolStripMenuItem menuItemHerencia = new ToolStripMenuItem();
		private System.Windows.Forms.ToolStripButton toolStripButtonSubir;
		private System.Windows.Forms.ToolStripButton toolStripButtonBajar;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

		// Columnas:
		private ToolStrip toolStripColumnas;
		private ToolStripButton toolStripButtonColumnaAnadir;
		private ToolStripButton toolStripButtonColumnaBorrar;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolStripButtonColumnaSubir;
		private ToolStripButton toolStripButtonColumnaBajar;
		private System.Windows.Forms.ToolStripContainer toolStripContainerColumnas;
		private ewcheckbox ewcheckboxSaldo;
		private ewcheckbox ewcheckboxCierre;
		private ewcheckbox ewcheckboxApertura;
		private ewcheckbox ewcheckboxNoImprimible;
		private ewlabel ewlblEjercicio;
		private ewlabel ewlblTipo;
		private ewlabel lblPlantilla;
		private ewtabcontrol ewtcFilasColumnas;
		private TabPage tabPageFilas;
		private ewtablelayoutpanel ewtablelayoutFilas;
		private TabPage tabPageColumnas;
		private ewtablelayoutpanel ewtablelayoutColumnas;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloCodigoColumna;
		private ewpanel ewPanelTituloCodigoColumna;
		private ewlabel lblCodigoColumna;
		private ewtextbox ewtxtCodigoColumna;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloFormulaColumna;
		private ewpanel ewpanelTituloFormulaColumna;
		private ewtextbox ewtextboxColumnaDescripcion;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloColumnas;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFilas;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDetalle;
		private ewgrid ewgridColumnas;
		private ContextMenuStrip MenuParaColumnas = new ContextMenuStrip();
		private ewlabel lblColumnaCodigoIS;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloCaracteristicasColumna;
		private ewpanel ewPanelTituloCaracteristicasColumna;
		private ewcheckbox ewchkNoImprimibleColumna;
		private ewcheckbox ewchkHaberColumna;
		private ewcheckbox ewchkAjusteColumna;
		private ewcheckbox ewchkAperturaColumna;
		private ewlabel ewlabelTipoColumna;
		private ewcheckbox ewchkDebeColumna;
		private ewcombobox ewcomboboxTipoColumna;
		private ewcheckbox ewcheckboxSoloAjuste;
		private ewcheckbox ewcheckboxHaber;
		private ewcheckbox ewcheckboxDebe;
		private ewcheckbox ewcheckboxAjuste;
		private ewcombobox ewcomboboxTipoBalance;
		private brinoria.txtbox.UserControls.txtCodigoIS txtColumnaCodigoIS;
		private ewtextbox ewtextboxNodoNotas;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloNodoNotas;
		private ewpanel ewpanelNodoNotas;
		private ewbutton ewbuttonObservaciones;
		private ewbutton ewbuttonSigno;
		private ImageList _oListaImgsExpandCollapse = new ImageList();
		private ImageList _oListaImgsSigno = new ImageList();
		private ImageList _oListaImgsObservaciones = new ImageList();
		private bool lFormularioCargado = false;
		private brinoria.txtbox.UserControls.txtCodigoDC txtCodigoDC;
		private brinoria.txtbox.UserControls.txtCodigoIS txtCodigoIS;
		/// <summary>
		/// Index of the report type selected in the combo at the last binding; -1 while no record
		/// is shown.
		/// </summary>
		private int lnTipoBalanceSelected = -1;
		/// <summary>
		/// Cleared by _Nuevo so that a new record does not refer to a node of the previous tree.
		/// </summary>
		private System.Windows.Forms.TreeNode previousSelectedNode;
		private bool arbolExpandido = false;
		private IContainer components;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public frmDisenoBalancesColumnas()
		{
			// The dictionaries must be filled here, before OnLoad, because OnLoad copies them into
			// the combos once.
			this.InitializeComponent();
			this.CrearDataSourcesParaCombos();
		}

		#endregion

		#region OVERRIDEs

		protected override void OnLoad(EventArgs e)
		{
			// Everything below needs the entity, so a form opened without one gets no combos,
			// menus or event wiring.
			base.OnLoad(e);

			if (this._ewMante != null)
			{
				this._ewMante._Info_Message_After += new ewEntidad._Info_Message_After_Handler(this.Evento_Mante_Info_Message_After);

				#region Inicialización de los ComboBoxes
				// ComboBox para el selector del Tipo de Balance
				this.ewcomboboxTipoBalance.DataSource = this.dicTipoBalance.ToArray();
				// ToArray gives an array of KeyValuePair, so Key is the text shown and Value the
				// stored code. Because it is a copy, later changes to the dictionary do not reach
				// the combo.
				this.ewcomboboxTipoBalance.DisplayMember = "Key";
				this.ewcomboboxTipoBalance.ValueMember = "Value";

				// ComboBox de los Tipos de cada fila en la tabla de Filas
				this.ewcomboboxNodoTipo.DataSource = this.dicTipoNodo.ToArray();
				this.ewcomboboxNodoTipo.DisplayMember = "Key";
				this.ewcomboboxNodoTipo.ValueMember = "Value";

				// ComboBox de los Tipos de cada Año por separado de la tabla de Filas
				this.ewcomboboxNodoEjercicio.DataSource = this.dicEjercicioNodo.ToArray();
				this.ewcomboboxNodoEjercicio.DisplayMember = "Key";
				this.ewcomboboxNodoEjercicio.ValueMember = "Value";

				// ComboBox de los Tipos de cada columna en la tabla de Columnas.
				this.ewcomboboxTipoColumna.DataSource = this.dicTipoColumna.ToArray();
				this.ewcomboboxTipoColumna.DisplayMember = "Key";
				this.ewcomboboxTipoColumna.ValueMember = "Value";
				#endregion

				// Also calls _BloquearControles, which dereferences the menu items that
				// _PrepararMenu assigns, so those items must already exist at this point.
				this.CrearMenusOperaciones();
				this.ConfigurarGrid();
				//Suscripción Eventos Toolbar
				this._SuscripcionEventos();
				//Suscripción Eventos TreeView
				this.TreeViewAnuales_SuscripcionEventos();
				//Suscripción Eventos Grid
				this.GridColumnas_SuscripcionEventos();
				
				// Se inicialiazan los botones de la columna de observaciones.
				ewbuttonSigno.Image = _oListaImgsSigno.Images["vacio"];
				// The Tag records which image the button shows, starting from the "vacio" image of
				// each list.
				ewbuttonSigno.Tag = "vacio";
				ewbuttonObservaciones.Image = _oListaImgsObservaciones.Images["vacio"];
				ewbuttonObservaciones.Tag = "vacio";
			}

			if (!this.DesignMode)
			{
				// Only at run time: the tree layout fills its container, the form can be maximised
				// and the template label starts hidden until _Binding decides.
				this.TableLaoutArbol.Dock = DockStyle.Fill;
				this.MaximizeBox = true;
				this.lblPlantilla.Visible = false;
			}

			// Set last, so the flag is true only after every step above has run.
			this.lFormularioCargado = true;
		}

		protected override void _Binding()
		{
			base._Binding();

			// A record counts as loaded only when it has a non-blank code; otherwise the else
			// branch empties the tree and the grid.
			if (this._ewMante != null
					&& !string.IsNullOrWhiteSpace(this._ewMante._Codigo))
			{
				this.lblTipoBalance.Visible = true;
				this.ewcomboboxTipoBalance.Visible = true;
				// SelectedValue is bound to _Tipo_Informe, and the resulting index is read right
				// after binding so it matches the loaded record. For example, type 2 gives the
				// second dictionary entry and index 1.
				this.BindearControlPropiedadMante(this.ewcomboboxTipoBalance, "SelectedValue", "_Tipo_Informe");
				this.lnTipoBalanceSelected = this.ewcomboboxTipoBalance.SelectedIndex;

				// All three code pickers are reloaded with the record's _Pb and _Tipo_Informe, so
				// their choices follow the current design and report type.
				this.txtCodigoDC._CargarDatos(this._CodigoDisenoBalance._Pb, this._CodigoDisenoBalance._Tipo_Informe);
				this.txtCodigoIS._CargarDatos(this._CodigoDisenoBalance._Pb, this._CodigoDisenoBalance._Tipo_Informe);
				this.txtColumnaCodigoIS._CargarDatos(this._CodigoDisenoBalance._Pb, this._CodigoDisenoBalance._Tipo_Informe);
				// The template label is shown only for records the entity reports as system
				// records.
				this.lblPlantilla.Visible = this._CodigoDisenoBalance.EsUnRegistroDeSistema();

				// The column grid is built only when _PbColumna has a value. Otherwise the grid
				// is emptied.
				if (!string.IsNullOrWhiteSpace(this._CodigoDisenoBalance._PbColumna))
				{
					this.GridColumnas_Crear(this._CodigoDisenoBalance._Columnas);
				}
				else
				{
					// An empty typed list replaces any earlier data source, so columns from a
					// previous record do not stay visible.
					this.ewgridColumnas.DataSource = new List<DisenoBalances_Anuales>();
				}

				// The tree is rebuilt from _Filas on every binding, whether or not the grid was
				// built.
				this.TreeViewAnuales_CrearArbol(this._CodigoDisenoBalance._Filas);

				if (this._CodigoDisenoBalance._Pb == "F")
				{
					this._CodigoDisenoBalance._Observaciones.Count();
					this._CodigoDisenoBalance._Signo.Count();
				}
			}
			else
			{
				this.lblTipoBalance.Visible = false;
				this.ewcomboboxTipoBalance.Visible = false;
				this.lnTipoBalanceSelected = -1;

				// With no record, the type selector is hidden and the index reset to -1, matching
				// its starting value.
				if (this.TreeViewAnuales.Nodes != null)
				{
					this.TreeViewAnuales.Nodes.Clear();
				}

				this.ewgridColumnas.DataSource = new List<DisenoBalances_Anuales>();
			}
		}

		protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
		{
			base._PrepararMenu(toMenuStrip);

			// Duplicar diseño
			// Ref.: Menú contextual
			toMenuStrip.Items.Add("Duplicar diseño");
			// The new item is always the last one in the collection, so Count - 1 reaches it in
			// order to set its name and handler and to keep it in a field for _BloquearControles.
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "DuplicarDiseño";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.Evento_Anuales_DuplicarDisenyo_Click);
			this.toolStripItemDuplicar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Imprimir Diseño
			// Ref.: Menú contextual
			toMenuStrip.Items.Add("Imprimir diseño");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ImprimirDiseño";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.Evento_Anuales_ImprimirDisenyo_Click);
			this.toolStripItemImprimir = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Exportar un diseño de balances a los otros grupos de empresa.
			// Ref.: Menú contextual
			toMenuStrip.Items.Add("Exportar diseño a otros grupos de empresa");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ExportarDiseñoGrupo";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.Evento_Anuales_ExportarDisenyoGrupo_Click);
			this.toolStripItemGrupo = toMenuStrip.Items[toMenuStrip.Items.Count - 1];
			
			// Exportar un diseño de balances a los otros ejercicios.
			// Ref.: Menú contextual
			toMenuStrip.Items.Add("Exportar diseño a otros ejercicios");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ExportarDiseñoEjercicio";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.Evento_Anuales_ExportarDisenyoEjercicio_Click);
			this.toolStripItemEjercicio = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Separator
			// Ref: Menú contextual
			toMenuStrip.Items.Add(new ToolStripSeparator());

			// Comprobar Diseño
			// Ref.: Menú contextual
			toMenuStrip.Items.Add("Comprobar diseño");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ComprobarDiseño";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.Evento_Anuales_ComprobarDisenyo_Click);
			// This item is hidden as well as disabled, so the enabling done later in
			// _BloquearControles does not make it visible.
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = false;
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Enabled = false;
			this.toolStripItemComprobar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Borrar Notas
			// Ref.: Menú contextual
			toMenuStrip.Items.Add("Borrar notas");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "BorrarNotas";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.Evento_Anuales_BorrarNotas_Click);
			// Starts disabled; _BloquearControles enables it only while an existing record is
			// being edited and the form is not read-only.
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Enabled = false;
			this.toolStripItemBorrarNotas = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Borrar Diseño
			// Ref.: Menú contextual
			toMenuStrip.Items.Add("Borrar diseño");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "BorrarDiseño";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(this.Evento_Anuales_BorrarDisenyo_Click);
			// Same rule as for deleting notes: enabled only in the editing state.
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Enabled = false;
			this.toolStripItemBorrarDisenyo = toMenuStrip.Items[toMenuStrip.Items.Count - 1];
		}

		protected override void _Editar()
		{
			// Passing true asks the entity to check whether the record may be edited. A non-blank
			// _Error_Message afterwards means it may not.
			this._CodigoDisenoBalance.EsUnRegistroNormal(true);

			if (!string.IsNullOrWhiteSpace(this._CodigoDisenoBalance._Error_Message))
			{
				// The message is cleared and base._Editar is skipped, so the form stays out of
				// edit mode and the message does not carry over to the next action.
				this._CodigoDisenoBalance._Error_Message = string.Empty;
			}
			else
			{
				base._Editar();
			}
		}

		protected override void _Nuevo()
		{
			// After the base reset, the current tree node and grid row are cleared so that no
			// selection from the previous record survives.
			base._Nuevo();

			this.TreeViewAnuales_ResetCurrentItem();
			this.GridColumnas_ResetCurrentItem();
			this.previousSelectedNode = null;
		}

		/// <summary>
		/// Desabilita o habilita las opciones del formulario según el estado del mantenimiento
		/// </summary>
		protected override void _BloquearControles()
		{
			base._BloquearControles();

			// Any state not listed leaves the items as the base method set them; only the two code
			// boxes below are handled in every state.
			switch (this._ewMante._Estado)
			{
				// While editing, the design-level operations (duplicate, print, export) are off,
				// and the check and delete items follow the read-only flag.
				case ewMante._EstadosMantenimiento.EditandoRegistro:
					this.toolStripItemDuplicar.Enabled = false;
					this.toolStripItemImprimir.Enabled = false;
					// Comprobar stays hidden whatever this sets, because _PrepararMenu made it
					// invisible.
					this.toolStripItemComprobar.Enabled = !this._ReadOnly;
					this.toolStripItemBorrarNotas.Enabled = !this._ReadOnly;
					this.toolStripItemBorrarDisenyo.Enabled = !this._ReadOnly;
					this.toolStripItemGrupo.Enabled = false;
					this.toolStripItemEjercicio.Enabled = false;
					this.ewcomboboxTipoBalance.Enabled = true;
					this.SetReadOnlyControlesArbolTo(this._ReadOnly);
					break;
				// A new record has nothing to check, delete, duplicate or export yet, so every
				// design-level item is off.
				case ewMante._EstadosMantenimiento.EntrandoNuevo:
					this.toolStripItemDuplicar.Enabled = false;
					this.toolStripItemImprimir.Enabled = false;
					this.toolStripItemComprobar.Enabled = false;
					this.toolStripItemBorrarNotas.Enabled = false;
					this.toolStripItemBorrarDisenyo.Enabled = false;
					this.toolStripItemGrupo.Enabled = false;
					this.toolStripItemEjercicio.Enabled = false;
					this.ewcomboboxTipoBalance.Enabled = true;
					this.SetReadOnlyControlesArbolTo(this._ReadOnly);
					break;
				// While browsing or waiting for a code, the tree is always read-only, and only the
				// operations on a whole saved design are offered.
				case ewMante._EstadosMantenimiento.EsperandoCodigo:
				case ewMante._EstadosMantenimiento.MostrandoRegistro:
					this.toolStripItemDuplicar.Enabled = !this._ReadOnly;
					this.toolStripItemImprimir.Enabled = !this._ReadOnly;
					this.toolStripItemComprobar.Enabled = false;
					this.toolStripItemBorrarNotas.Enabled = false;
					this.toolStripItemBorrarDisenyo.Enabled = false;
					this.toolStripItemGrupo.Enabled = !this._ReadOnly;
					this.toolStripItemEjercicio.Enabled = !this._ReadOnly;
					this.ewcomboboxTipoBalance.Enabled = false; //No se puede editar a través de la columna.
					this.SetReadOnlyControlesArbolTo(true);
					break;
			}

			// The row and column code boxes are never editable, whatever the state.
			this.ewtxtCodigo.Enabled = false;
			this.ewtxtCodigoColumna.Enabled = false;
		}

		#endregion

		#region Tipos de Datos

		/// <summary>
		/// Called from the constructor. Clear makes a second call rebuild the lists instead of
		/// failing, since Dictionary.Add throws on a duplicate key.
		/// </summary>
		private void CrearDataSourcesParaCombos()
		{
			// Tipo de Balance
			this.dicTipoBalance.Clear();
			// The keys are the descriptions of the enum values, and the stored values are 1, 2 and
			// 3. Two members with the same description would make Add throw.
			this.dicTipoBalance.Add(FUNCTIONS._GetEnumDescription(DisenoBalances.TipoInforme.Normal), 1);
			this.dicTipoBalance.Add(FUNCTIONS._GetEnumDescription(DisenoBalances.TipoInforme.Abreviado), 2);
			this.dicTipoBalance.Add(FUNCTIONS._GetEnumDescription(DisenoBalances.TipoInforme.PYME), 3);

			// Tipos de Filas
			this.dicTipoNodo.Clear();
			this.dicTipoNodo.Add("Fórmula", "F");
			this.dicTipoNodo.Add("Cuenta", "C");
			this.dicTipoNodo.Add("Manual", "M");
			// A title row is stored with an empty type code.
			this.dicTipoNodo.Add("Título", "");

			// Tipos de Ejercicios de cada Fila
			this.dicEjercicioNodo.Clear();
			// The empty entry, code "0", comes first, so it is the first option in the combo.
			this.dicEjercicioNodo.Add("", "0");
			this.dicEjercicioNodo.Add("Actual", "1");
			this.dicEjercicioNodo.Add("Anterior", "2");
			this.dicEjercicioNodo.Add("Anterior-1", "3");

			// Tipos de Columnas
			this.dicTipoColumna.Clear();
			this.dicTipoColumna.Add("Fórmula", "F");
			this.dicTipoColumna.Add("Cuenta", "C");
			this.dicTipoColumna.Add("Manual", "M");
		}

		#endregion

		#region Operaciones sobre Filas y Columnas

		#region Inicialización de los ContextMenuStrip
		private void CrearMenusOperaciones()
		{
			// Builds the row and column context menus, then applies the current state so that the
			// new items start enabled or disabled correctly.
			this.CrearMenusFilas();
			this.CrearMenusColumnas();
			this._BloquearControles();
		}

		/// <summary>
		/// The column context menu and the column toolbar call the same Operacion_Columnas methods,
		/// so both routes behave alike.
		/// </summary>
		private void CrearMenusColumnas()
		{
			//SOLO COLUMNAS:
			////////////////////////
			///Renombrar Columna///
			////////////////////////
			ToolStripMenuItem renombrarColumna = new ToolStripMenuItem()
			{
				Name = "RenombrarColumna",
				Text = "Renombrar columna",
				Tag = "RenombrarColumna",
				ToolTipText = "Renombrar columna",
				Image = brinoria.images.Properties.Resources.textbox_16,
			};

			// Renaming is offered only in the context menu; the toolbar has no button for it.
			renombrarColumna.Click += ((sender, args) => { this.Operacion_Columnas_Renombrar(); });

			///////////////////////
			///Anyadir Columna///
			///////////////////////
			ToolStripMenuItem nuevaColumna = new ToolStripMenuItem()
			{
				Name = "NuevaColumna",
				Text = "Añadir columna",
				Tag = "NuevaColumna",
				ToolTipText = "Añadir columna",
				Image = brinoria.images.Properties.Resources.mant_new_16,
			};

			nuevaColumna.Click += ((sender, args) => { this.Operacion_Columnas_Anadir(); });

			//////////////////////
			///Borrar Columna///
			//////////////////////
			ToolStripMenuItem borrarColumna = new ToolStripMenuItem()
			{
				Name = "BorrarColumna",
				Text = "Eliminar columna",
				Tag = "BorrarColumna",
				ToolTipText = "Eliminar columna",
				Image = brinoria.images.Properties.Resources.mant_delete_16,
			};

			borrarColumna.Click += ((sender, args) => { this.Operacion_Columnas_Borrar(); });

			//////////////////////
			///Subir Columna///
			//////////////////////
			ToolStripMenuItem subirColumna = new ToolStripMenuItem()
			{
				Name = "SubirColumna",
				Text = "Subir columna",
				Tag = "SubirColumna",
				ToolTipText = "Subir columna",
				Image = brinoria.images.Properties.Resources.move_up_16,
			};

			subirColumna.Click += ((sender, args) => { this.Operacion_Columnas_Subir(); });

			//////////////////////
			///Bajar Columna///
			//////////////////////
			ToolStripMenuItem bajarColumna = new ToolStripMenuItem()
			{
				Name = "BajarColumna",
				Text = "Bajar columna",
				Tag = "BajarColumna",
				ToolTipText = "Bajar columna",
				Image = brinoria.images.Properties.Resources.move_down_16,
			};

			bajarColumna.Click += ((sender, args) => { this.Operacion_Columnas_Bajar(); });


			// The menu is cleared first, so rebuilding it does not duplicate the items.
			this.MenuParaColumnas.Items.Clear();
			this.MenuParaColumnas.Items.Add(renombrarColumna);
			this.MenuParaColumnas.Items.Add(new ToolStripSeparator());
			this.MenuParaColumnas.Items.Add(nuevaColumna);
			this.MenuParaColumnas.Items.Add(borrarColumna);
			this.MenuParaColumnas.Items.Add(new ToolStripSeparator());
			this.MenuParaColumnas.Items.Add(subirColumna);
			this.MenuParaColumnas.Items.Add(bajarColumna);

			/*
			 * Barra de herramientas de las columnas.
			 */

			this.toolStripButtonColumnaAnadir.Image = brinoria.images.Properties.Resources.mant_new_16;
			// The toolbar buttons are not cleared; each call of this method adds one more Click
			// handler to each button.
			this.toolStripButtonColumnaAnadir.Click += ((sender, args) => { this.Operacion_Columnas_Anadir(); });

			this.toolStripButtonColumnaBorrar.Image = brinoria.images.Properties.Resources.mant_delete_16;
			this.toolStripButtonColumnaBorrar.Click += ((sender, args) => { this.Operacion_Columnas_Borrar(); });

			this.toolStripButtonColumnaSubir.Image = brinoria.images.Properties.Resources.move_up_16;
			this.toolStripButtonColumnaSubir.Click += ((sender, args) => { this.Operacion_Columnas_Subir(); });

			this.toolStripButtonColumnaBajar.Image = brinoria.images.Properties.Resources.move_down_16;
			this.toolStripButtonColumnaBajar.Click += ((sender, args) => { this.Operacion_Columnas_Bajar(); });
		}

		#endregion

		#endregion
	}
}
