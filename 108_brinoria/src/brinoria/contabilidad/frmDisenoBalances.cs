using brinoria.@global;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.images.Properties;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Mantenimiento para los diseños de los balances de situación y cuenta de pérdidas y ganancias.
	/// </summary>
	public partial class frmDisenoBalances : FormMante
	{
		#region Variables

		/// <summary>
		/// Diccionario que contiene los datos del Tipos de Balance a mostrar.
		/// </summary>
		private readonly Dictionary<string, int> dicTipoBalance = new Dictionary<string, int>();
		/// <summary>
		/// Diccionario que contiene los datos del Tipo de Nodo a mostrar.
		/// </summary>
		private readonly Dictionary<string, string> dicTipoNodo = new Dictionary<string, string>();
		/// <summary>
		/// Diccionario que contiene los datos del Signo del Nodo a mostrar.
		/// </summary>
		private readonly Dictionary<string, int> dicSignoNodo = new Dictionary<string, int>();
		/// <summary>
		/// Menu a aplicar a los nodos para editarlos, crearlos o eliminarlos. Además se pueden subir o bajar de nivel.
		/// </summary>
		private readonly ContextMenuStrip MenuParaNodos = new ContextMenuStrip();
		/// <summary>
		/// Opción de Expandir o contraer todos los nodos del Tree View.
		/// <para>Tendra el mismo modo de funcionar de los botones de TreeView.ExpandAll y TreeView.CollapseAll.</para>
		/// </summary>
		private ToolStripMenuItem menuItemExpandir = new ToolStripMenuItem();
		/// <summary>
		/// Herencia de los epígrafes del nodo seleccionado.
		/// </summary>
		private ToolStripMenuItem menuItemHerencia = new ToolStripMenuItem();
		/// <summary>
		/// Guardamos el nodo anterior seleccionado para cuando se deseleccione se mantengan sus opciones seleccionadas hasta que se destruya el formulario.
		/// </summary>
		private TreeNode previousSelectedNode;
		private readonly ImageList _oListaImgsExpandCollapse;
		/// <summary>
		/// Indica que se están actualizando los controles del nodo actual y no deben procesarse sus cambios.
		/// </summary>
		private bool llupdateCurrent;
		/// <summary>
		/// Indica si el formulario ya se ha cargado.
		/// </summary>
		private bool lFormularioCargado;
		#endregion

		#region Variables para las columnas de operaciones

		private ToolStripItem toolStripItemDuplicar, toolStripItemComprobar, toolStripItemBorrarNotas, toolStripItemBorrarDisenyo, toolStripItemImprimir, toolStripItemGrupo, toolStripItemEjercicio;

		#endregion

		#region Propiedades

		/// <summary>
		/// Clase de negocio. 
		/// </summary>
		public DisenoBalances _CodigoDisenoBalance
		{
			get
			{
				return (DisenoBalances)_ewMante;
			}
			set
			{
				_ewMante = value;
			}
		}

		#endregion

		#region Constructores 

		/// <summary>
		/// Contructor del formulario de mantenimiento con el diseño de los balances.
		/// </summary>
		public frmDisenoBalances() {
			InitializeComponent();

			_oListaImgsExpandCollapse = new ImageList();

			CrearDataSourcesParaCombos();
		}

		#endregion

		#region Overrides FormBase

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			// Combos, menus and event handlers are wired only when a maintenance object is
			// attached. Without one the form just lays out.
			if(_ewMante != null) {
				_ewMante._Info_Message_After += Evento_Mante_Info_Message_After;

				ewcomboboxTipoBalance.DataSource = dicTipoBalance.ToArray();
				ewcomboboxTipoBalance.DisplayMember = "Key";
				ewcomboboxTipoBalance.ValueMember = "Value";
				ewcomboboxNodoTipo.DataSource = dicTipoNodo.ToArray();
				ewcomboboxNodoTipo.DisplayMember = "Key";
				ewcomboboxNodoTipo.ValueMember = "Value";
				ewcomboboxNodoSigno.DataSource = dicSignoNodo.ToArray();
				ewcomboboxNodoSigno.DisplayMember = "Key";
				ewcomboboxNodoSigno.ValueMember = "Value";

				// The menus are built before the events are subscribed. This method ends by
				// calling _BloquearControles, which uses the toolStripItem fields set in
				// _PrepararMenu.
				CrearMenusOperacionesDeAnualesItem();

				_SuscripcionEventos();
				TreeViewAnuales_SuscripcionEventos();
			}

			if(!DesignMode) {
				//Ponemos lo dock fill si no estamos en modo diseño.
				TableLaoutArbol.Dock = DockStyle.Fill;

				// Habilitamos el boton de maximizar el formulario.
				MaximizeBox = true;

				lblPlantilla.Visible = false;
			}
			lFormularioCargado = true; // Si tenemos mantenimiento ACTIVO
		}

		protected override void _Binding() {
			base._Binding();

			// The type combo, the code pickers and the tree only load when there is a design code.
			// With no code the tree is emptied and the stored type index is reset to -1.
			if(_ewMante != null && !string.IsNullOrWhiteSpace(_ewMante._Codigo)) {
				lblTipoBalance.Visible = true;
				ewcomboboxTipoBalance.Visible = true;
				BindearControlPropiedadMante(ewcomboboxTipoBalance, "SelectedValue", "_Tipo_Informe");
				// This is the baseline that RevisarCodigoDCIS compares against when the user
				// changes the type.
				lnTipoBalanceSelected = ewcomboboxTipoBalance.SelectedIndex;

				txtCodigoDC._CargarDatos(_CodigoDisenoBalance._Pb, _CodigoDisenoBalance._Tipo_Informe);
				txtCodigoIS._CargarDatos(_CodigoDisenoBalance._Pb, _CodigoDisenoBalance._Tipo_Informe);
				lblPlantilla.Visible = _CodigoDisenoBalance.EsUnRegistroDeSistema();
				
				TreeViewAnuales_CrearArbol(_CodigoDisenoBalance._Filas);
			}
			else {
				lblTipoBalance.Visible = false;
				ewcomboboxTipoBalance.Visible = false;
				lnTipoBalanceSelected = -1;
				TreeViewAnuales.Nodes.Clear();
			}
		}

		protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip) {
			base._PrepararMenu(toMenuStrip);

			// Opción 1 - Duplicar diseño.
			toMenuStrip.Items.Add("Duplicar diseño");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "DuplicarDiseño";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Evento_Anuales_DuplicarDisenyo_Click;
			toolStripItemDuplicar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Opción 2 - Imprimir diseño.
			toMenuStrip.Items.Add("Imprimir diseño");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ImprimirDiseño";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Evento_Anuales_ImprimirDisenyo_Click;
			toolStripItemImprimir = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Opción 3 - Exportar a otros grupos.
			toMenuStrip.Items.Add("Exportar diseño a otros grupos de empresa");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ExportarDiseñoGrupo";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Evento_Anuales_ExportarDisenyoGrupo_Click;
			toolStripItemGrupo = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Opción 4 - Exportar a otros ejercicios.
			toMenuStrip.Items.Add("Exportar diseño a otros ejercicios");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ExportarDiseñoEjercicio";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Evento_Anuales_ExportarDisenyoEjercicio_Click;
			toolStripItemEjercicio = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Separador.
			toMenuStrip.Items.Add(new ToolStripSeparator());

			// Opción 4 - Comprobar diseño.
			toMenuStrip.Items.Add("Comprobar diseño");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "ComprobarDiseño";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Evento_Anuales_ComprobarDisenyo_Click;
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Enabled = false;
			toolStripItemComprobar = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Opción 5 - Borrar notas.
			toMenuStrip.Items.Add("Borrar notas");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "BorrarNotas";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Evento_Anuales_BorrarNotas_Click;
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Enabled = false;
			toolStripItemBorrarNotas = toMenuStrip.Items[toMenuStrip.Items.Count - 1];

			// Opción 6 - Borrar diseño.
			toMenuStrip.Items.Add("Borrar diseño");
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "BorrarDiseño";
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += Evento_Anuales_BorrarDisenyo_Click;
			toMenuStrip.Items[toMenuStrip.Items.Count - 1].Enabled = false;
			toolStripItemBorrarDisenyo = toMenuStrip.Items[toMenuStrip.Items.Count - 1];
		}

		/// <summary>
		/// For a system design, EsUnRegistroNormal(true) leaves an error message and editing is
		/// refused. The message is then cleared so it is not reported again later.
		/// </summary>
		protected override void _Editar() {
			// Puede ser que le el diseño seleccionado sea de sistema
			((DisenoBalances)_ewMante).EsUnRegistroNormal(true);
			if(string.IsNullOrWhiteSpace(((DisenoBalances)_ewMante)._Error_Message)) {
				base._Editar();
			}
			else {
				((DisenoBalances)_ewMante)._Error_Message = string.Empty;
			}
		}

		protected override void _Nuevo() {
			base._Nuevo();

			// A new record starts with an empty detail panel and no remembered selection, so a
			// rebuild does not reselect a node from the previous design.
			TreeViewAnuales_ResetCurrentItem();
			previousSelectedNode = null;
		}

		/// <summary>
		/// The design-level actions (duplicate, print, export) are only offered while viewing.
		/// Check and delete actions are only offered while editing an existing record. The tree is
		/// read-only whenever the record is just being shown.
		/// </summary>
		protected override void _BloquearControles() {
			base._BloquearControles();

			// Habilitar / deshabilitar los controles del mantenimiento			
			switch (_ewMante._Estado) {
				case ewMante._EstadosMantenimiento.EditandoRegistro:
					toolStripItemDuplicar.Enabled = false;
					toolStripItemImprimir.Enabled = false;
					toolStripItemComprobar.Enabled = !_ReadOnly;
					toolStripItemBorrarNotas.Enabled = !_ReadOnly;
					toolStripItemBorrarDisenyo.Enabled = !_ReadOnly;
					toolStripItemGrupo.Enabled = false;
					toolStripItemEjercicio.Enabled = false;
					SetReadOnlyControlesArbolTo(_ReadOnly);
					break;
				case ewMante._EstadosMantenimiento.EntrandoNuevo:
					toolStripItemDuplicar.Enabled = false;
					toolStripItemImprimir.Enabled = false;
					toolStripItemComprobar.Enabled = false;
					toolStripItemBorrarNotas.Enabled = false;
					toolStripItemBorrarDisenyo.Enabled = false;
					toolStripItemGrupo.Enabled = false;
					toolStripItemEjercicio.Enabled = false;
					SetReadOnlyControlesArbolTo(_ReadOnly);
					break;
				case ewMante._EstadosMantenimiento.EsperandoCodigo:
				case ewMante._EstadosMantenimiento.MostrandoRegistro:
					toolStripItemDuplicar.Enabled = !_ReadOnly;
					toolStripItemImprimir.Enabled = !_ReadOnly;
					toolStripItemComprobar.Enabled = false;
					toolStripItemBorrarNotas.Enabled = false;
					toolStripItemBorrarDisenyo.Enabled = false;
					toolStripItemGrupo.Enabled = !_ReadOnly;
					toolStripItemEjercicio.Enabled = !_ReadOnly;
					SetReadOnlyControlesArbolTo(true);
					break;
			}

			// Bloqueamos controles siempre
			ewtxtCodigo.Enabled = false;
		}

		#endregion

		#region Métodos privados de Formulario

		/// <summary>
		/// Método que sirve para crear los DataSources de los combos.
		/// </summary>
		private void CrearDataSourcesParaCombos() {
			// The dictionary keys are the texts shown and the values are the stored codes. For the
			// node type "Título" maps to the empty string, and for the sign the blank entry maps
			// to 0.
			dicTipoBalance.Clear();
			dicTipoBalance.Add(DisenoBalances.TipoInforme.Normal._GetEnumDescription(), 1);
			dicTipoBalance.Add(DisenoBalances.TipoInforme.Abreviado._GetEnumDescription(), 2);
			dicTipoBalance.Add(DisenoBalances.TipoInforme.PYME._GetEnumDescription(), 3);

			dicTipoNodo.Clear();
			dicTipoNodo.Add("Fórmula", "F");
			dicTipoNodo.Add("Cuenta", "C");
			dicTipoNodo.Add("Título", "");

			dicSignoNodo.Clear();
			dicSignoNodo.Add("", 0);
			dicSignoNodo.Add("Siempre", 1);
			dicSignoNodo.Add("Positivo", 2);
			dicSignoNodo.Add("Negativo", 3);
		}

		#region Métodos privados de Filas

		/// <summary>
		/// Método que genera los menús para realizar las diferente operaciones para generar el árboles de los anuales.
		/// </summary>
		private void CrearMenusOperacionesDeAnualesItem() {
			_oListaImgsExpandCollapse.Images.Add("expand", Resources.expand_16);
			_oListaImgsExpandCollapse.Images.Add("collapse", Resources.collapse_16);

			// Item de Renombrar el nodo seleccionado.
			var menuItemRenombrar = new ToolStripMenuItem() {
				Name = "RenombrarNodo",
				Text = "Renombrar epígrafe",
				Tag = "RenombrarNodo",
				ToolTipText = "Renombrar epígrafe",
				Image = Resources.textbox_16
			};
			menuItemRenombrar.Click += (a, b) => {
				Operacion_AnualesItem_RenombrarNodo();
			};

			// Item para expandir o contraer todos los nodos del arbol.
			menuItemExpandir = new ToolStripMenuItem() {
				Name = "Expandir",
				Text = "Expandir / contraer epígrafes",
				Tag = "Expandir",
				ToolTipText = "Expandir / contraer todos los epígrafes del árbol",
				Image = _oListaImgsExpandCollapse.Images["collapse"]
			};
			menuItemExpandir.Click += (a, b) => {
				TreeViewAnuales_ExpandirContraer();
			};

			// Item de Herencia, para ver las jerarquías del nivel seleccionado.
			menuItemHerencia = new ToolStripMenuItem() {
				Name = "Herencia",
				Text = "Ver descendencia",
				Tag = "Herencia",
				ToolTipText = "Ver descendencia del epígrafe",
				Image = Resources.subcategories
			};
			menuItemHerencia.Click += (a, b) => {
				TreeViewAnuales_VerHerencia();
			};

			// Item para crear el siguiente Anual del nodo seleccionado.
			var menuItemNuevoNodo = new ToolStripMenuItem() {
				Name = "NuevoNodo",
				Text = "Añadir epígrafe",
				Tag = "NuevoNodo",
				ToolTipText = "Añadir epígrafe",
				Image = Resources.mant_new_16
			};
			menuItemNuevoNodo.Click += (a, b) => {
				Operacion_AnualesItem_CrearNodo();
			};

			// Item para crear el siguiente nivel a partir del Anual del nodo seleccionado.
			var menuItemNuevoNivel = new ToolStripMenuItem() {
				Name = "NuevoSubnivel",
				Text = "Añadir epígrafe como subnivel",
				Tag = "NuevoSubnivel",
				ToolTipText = "Añadir epígrafe como subnivel",
				Image = Resources.subfamilias_24x24
			};
			menuItemNuevoNivel.Click += (a, b) => {
				Operacion_AnualesItem_CrearNivel();
			};

			// Item para Eliminar el nodo seleccionado.
			var menuItemBorrarNodo = new ToolStripMenuItem() {
				Name = "BorrarNodo",
				Text = "Eliminar epígrafe",
				Tag = "BorrarNodo",
				ToolTipText = "Eliminar epígrafe",
				Image = Resources.mant_delete_16
			};
			menuItemBorrarNodo.Click += (a, b) => {
				Operacion_AnualesItem_BorrarNodo();
			};

			// Item para Subir el nodo seleccionado al mismo nivel.
			var menuItemNodoVerLinias = new ToolStripMenuItem() {
				Name = "SubirNodo",
				Text = "Subir epígrafe dentro del mismo nivel",
				Tag = "Subir nodo",
				ToolTipText = "Subir epígrafe dentro del mismo nivel",
				Image = Resources.move_up_16
			};
			menuItemNodoVerLinias.Click += (a, b) => {
				Operacion_AnualesItem_SubirNodo();
			};

			// Item para Bajar nodo seleccionado al mismo nivel.
			var menuItemNodoVerRuptura = new ToolStripMenuItem() {
				Name = "BajarNodo",
				Text = "Bajar epígrafe dentro del mismo nivel",
				Tag = "Bajar nodo",
				ToolTipText = "Bajar epígrafe dentro del mismo nivel",
				Image = Resources.move_down_16
			};
			menuItemNodoVerRuptura.Click += (a, b) => {
				Operacion_AnualesItem_BajarNodo();
			};

			// Generamos el menu para los Anual item.
			MenuParaNodos.Items.Clear();
			MenuParaNodos.Items.Add(menuItemRenombrar);
			MenuParaNodos.Items.Add(menuItemExpandir);
			MenuParaNodos.Items.Add(menuItemHerencia);
			MenuParaNodos.Items.Add(new ToolStripSeparator());
			MenuParaNodos.Items.Add(menuItemNuevoNodo);
			MenuParaNodos.Items.Add(menuItemNuevoNivel);
			MenuParaNodos.Items.Add(new ToolStripSeparator());
			MenuParaNodos.Items.Add(menuItemBorrarNodo);
			MenuParaNodos.Items.Add(menuItemNodoVerLinias);
			MenuParaNodos.Items.Add(menuItemNodoVerRuptura);

			// Botones toolStripMenuAnuales button
			toolStripButtonNodo.Image = Resources.mant_new_16;
			toolStripButtonNodo.Click += (a, b) => {
				Operacion_AnualesItem_CrearNodo();
			};

			toolStripButtonNivel.Image = Resources.subfamilias_24x24;
			toolStripButtonNivel.Click += (a, b) => {
				Operacion_AnualesItem_CrearNivel();
			};

			toolStripButtonBorrar.Image = Resources.mant_delete_16;
			toolStripButtonBorrar.Click += (a, b) => {
				Operacion_AnualesItem_BorrarNodo();
			};

			toolStripButtonHerencia.Image = Resources.table_grey_16;
			toolStripButtonHerencia.Click += (a, b) => {
				TreeViewAnuales_VerHerencia();
			};

			toolStripButtonExpandir.Image = _oListaImgsExpandCollapse.Images["collapse"];
			toolStripButtonExpandir.Tag = "collapse";
			toolStripButtonExpandir.Click += (a, b) => {
				TreeViewAnuales_ExpandirContraer();
			};

			toolStripButtonSubir.Image = Resources.move_up_16;
			toolStripButtonSubir.Click += (a, b) => {
				Operacion_AnualesItem_SubirNodo();
			};

			toolStripButtonBajar.Image = Resources.move_down_16;
			toolStripButtonBajar.Click += (a, b) => {
				Operacion_AnualesItem_BajarNodo();
			};

			_BloquearControles();
		}

		/// <summary>
		/// Método que comprueba que disponemos de un Node o Item seleccionado por el usuario.
		/// </summary>
		/// <returns>Devuelve <see langword="true"/> en caso de que tengamos un nodo seleccionado, en caso contrario devuelve <see langword="false"/>.</returns>
		private bool TreeViewAnuales_TengoNodoSeleccionado() {
			return TreeViewAnuales != null && TreeViewAnuales.SelectedNode != null && !TreeViewAnuales.SelectedNode.IsEditing;
		}

		/// <summary>
		/// Moemento para mover un Node o Item arriba.
		/// </summary>
		private void Operacion_AnualesItem_SubirNodo() {
			// The selection is kept by key because the rebuild replaces every TreeNode.
			// SeleccionarNodo then finds the moved row again in the new tree.
			if(TreeViewAnuales_TengoNodoSeleccionado()) {
				var negocio = TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales;
				var gClau = negocio._Clau;

				_CodigoDisenoBalance.SubirNodo(negocio);
				TreeViewAnuales_CrearArbol(_CodigoDisenoBalance._Filas);
				SeleccionarNodo(gClau);
			}
		}

		/// <summary>
		/// Moemento para mover un Node o Item abajo.
		/// </summary>
		private void Operacion_AnualesItem_BajarNodo() {
			if(TreeViewAnuales_TengoNodoSeleccionado()) {
				var negocio = TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales;
				var gClau = negocio._Clau;

				_CodigoDisenoBalance.BajarNodo(negocio);
				TreeViewAnuales_CrearArbol(_CodigoDisenoBalance._Filas);
				SeleccionarNodo(gClau);
			}
		}

		/// <summary>
		/// Moemento para renombrar un Node o Item.
		/// </summary>
		private void Operacion_AnualesItem_RenombrarNodo() {
			if(TreeViewAnuales_TengoNodoSeleccionado()) {
				TreeViewAnuales.SelectedNode.BeginEdit();
			}
		}

		/// <summary>
		/// Moemento para crear un nuevo Node o Item.
		/// </summary>
		private void Operacion_AnualesItem_CrearNodo() {
			var node = new TreeNode();

			if(TreeViewAnuales_TengoNodoSeleccionado()) {
				// The new row is created after the selected one and inserted at index+1 under the
				// same parent. A selected root instead goes to the end of the root list.
				var negocio = _CodigoDisenoBalance.CrearNuevoNodo((TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales));
				var gIndex = TreeViewAnuales.SelectedNode.Index;

				if(TreeViewAnuales.SelectedNode.Parent != null) {
					node = TreeViewAnuales.SelectedNode.Parent.Nodes.Insert((gIndex + 1), negocio._Clau, negocio._Definicio);
					ActivarNuevoNodo(node, negocio);
				}
				else {
					node = TreeViewAnuales.Nodes.Add(negocio._Clau, negocio._Definicio);
					ActivarNuevoNodo(node, negocio);
				}
			}
			else if(TreeViewAnuales.Nodes.Count == 0) {
				var negocio = _CodigoDisenoBalance.CrearNuevoNodo(new DisenoBalances_Anuales(_CodigoDisenoBalance._anuales));

				node = TreeViewAnuales.Nodes.Add(negocio._Clau, negocio._Definicio);
				ActivarNuevoNodo(node, negocio);
			}
		}

		/// <summary>
		/// Momento para crear un nuevo nivel.
		/// </summary>
		private void Operacion_AnualesItem_CrearNivel() {
			if(TreeViewAnuales_TengoNodoSeleccionado()) {
				var negocio = _CodigoDisenoBalance.CrearNuevoNivel(TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales);
				var node = TreeViewAnuales.SelectedNode.Nodes.Add(negocio._Clau, negocio._Definicio);
				ActivarNuevoNodo(node, negocio);
			}
		}

		/// <summary>
		/// Activa un nuevo Nodo o Item en el arbol.
		/// </summary>
		/// <param name="nodo">Node o Item a mostrar.</param>
		/// <param name="negocio">Negocio asociado con los datos a mostrar del Node o Item.</param>
		private void ActivarNuevoNodo(TreeNode nodo, DisenoBalances_Anuales negocio) {
			nodo.Tag = negocio;
			nodo.ContextMenuStrip = MenuParaNodos;
			TreeViewAnuales.SelectedNode = nodo;
			nodo.Expand();
			nodo.BeginEdit();
		}

		/// <summary>
		/// Selecciona el nodo que hemos pasado como argumento si lo encuntra cgClau.
		/// </summary>
		/// <param name="lcCodigo">Cadena de texto con el código si se trata de un solo registro a seleccionar.</param>
		private void SeleccionarNodo(string lcCodigo) {
			// The key is checked against _Filas first. If the row no longer exists in the design,
			// nothing is selected.
			foreach(DisenoBalances_Anuales row in _CodigoDisenoBalance._Filas) {
				if(row._Clau == lcCodigo) {
					var objectSearch = TreeViewAnuales.Nodes.Find(row._Clau, true);

					if(!objectSearch.Any()) {
						return;
					}

					objectSearch[0].ContextMenuStrip = MenuParaNodos;
					TreeViewAnuales.SelectedNode = objectSearch[0];
					objectSearch[0].Expand();
					return;
				}
			}
		}

		/// <summary>
		/// Método para borrar el nodo o item del tree view.
		/// </summary>
		private void Operacion_AnualesItem_BorrarNodo() {
			if(TreeViewAnuales_TengoNodoSeleccionado()) {
				DialogResult dialogResult = _MessageBox("¿Desea eliminar el epígrafe seleccionado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
				if(dialogResult == DialogResult.No) {
					return;
				}

				// The selected node and all its descendants are collected first, so every level is
				// removed from the business object. Removing only the TreeNode would leave orphan
				// rows in _Filas.
				var nodesToDelete = new List<TreeNode> { TreeViewAnuales.SelectedNode };
				TreeViewAnuales_GetChildren(nodesToDelete, TreeViewAnuales.SelectedNode);

				// The previous sibling is read before deletion. It is null for a first child, in
				// which case no node ends up selected.
				var nodeAfterDeleted = TreeViewAnuales.SelectedNode.PrevNode;

				TreeViewAnuales.BeginUpdate();
				nodesToDelete.ForEach((n) => {
					_CodigoDisenoBalance.BorrarNodo(n.Tag as DisenoBalances_Anuales);
					TreeViewAnuales.Nodes.Remove(n);
				});
				TreeViewAnuales.SelectedNode = nodeAfterDeleted;
				TreeViewAnuales.EndUpdate();

				// Once the last node is gone, AfterSelect no longer fires, so the detail panel is
				// cleared by hand.
				if(TreeViewAnuales.Nodes.Count == 0) {
					TreeViewAnuales_ResetCurrentItem();
				}
			}
		}

		/// <summary>
		/// Método para bloquear los controles del formulario.
		/// </summary>
		/// <param name="readOnly">Indica si los controles del árbol quedan en solo lectura.</param>
		private void SetReadOnlyControlesArbolTo(bool readOnly) {
			ewcomboboxTipoBalance.Enabled = !readOnly;
			TreeViewAnuales.LabelEdit = !readOnly;
			ewcheckboxNodoTitulo.Enabled = !readOnly;
			ewtxtCodigo.ReadOnly = readOnly;
			// The IS code field and its label only show when the SOCIEDAD module is active.
			// Several handlers check txtCodigoIS.Visible to decide how to treat IS codes.
			txtCodigoIS.Visible = EW_GLOBAL._ModuloActivo("SOCIEDAD");
			lblCodigoIS.Visible = EW_GLOBAL._ModuloActivo("SOCIEDAD");
			txtCodigoIS.Enabled = !readOnly;
			txtCodigoDC.Enabled = !readOnly;
			ewtextboxNodoDescripcion.ReadOnly = readOnly;
			ewtextboxNodoFormula.ReadOnly = readOnly;
			ewtextboxNodoNotas.ReadOnly = readOnly;
			ewcomboboxNodoSigno.Enabled = !readOnly;
			ewcomboboxNodoTipo.Enabled = !readOnly;

			// Activar o desactivar el menu
			bool value;
			foreach(var item in MenuParaNodos.Items) {
				if(item is ToolStripMenuItem) {
					((ToolStripMenuItem)item).Enabled = !readOnly;
				}
			}

			toolStripButtonNodo.Enabled = !readOnly;
			toolStripButtonNivel.Enabled = !readOnly;
			toolStripButtonBorrar.Enabled = !readOnly;

			toolStripButtonSubir.Enabled = !readOnly;
			toolStripButtonBajar.Enabled = !readOnly;

			// Expand and descendancy depend only on there being a loaded design, not on read-only
			// mode, so they stay usable while viewing.
			value = _ewMante != null && !string.IsNullOrWhiteSpace(_ewMante._Codigo);

			menuItemExpandir.Enabled = value;
			menuItemHerencia.Enabled = value;

			toolStripButtonHerencia.Enabled = value;
			toolStripButtonExpandir.Enabled = value;
		}

		/// <summary>
		/// Método que devuelve si estamos entrando en un nuevo mantenimiento o editándolo.
		/// </summary>
		/// <returns><see langword="true"/> en caso de que estemos editando o entrando un nuevo mantenimiento, en caso contrario <see langword="false"/>.</returns>
		private bool MantenimientoEnEdicion() {
			return _ewMante != null && (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo);
		}

		#endregion

		#region Suscripción de eventos

		/// <summary>
		/// Método que sirve para suscribir los eventos de los controles que no tienen gestionados por FormMante.
		/// </summary>
		private void _SuscripcionEventos() {
			ewcomboboxNodoTipo.SelectedIndexChanged += EwcomboboxNodoTipo_SelectedIndexChanged;
			ewcomboboxTipoBalance.SelectedIndexChanged += EwcomboboxTipoBalance_SelectedIndexChanged;

			txtCodigoDC._Browser_Click_After += TxtCodigoDC__Browser_Click_After;
			txtCodigoDC._Codigo_Cambiado += TxtCodigoDC__Codigo_Cambiado;
			txtCodigoIS._Codigo_Cambiado += TxtCodigoIS__Codigo_Cambiado;

			//Icono de ayuda (Info).
			cmdFormula.Image = Resources.info_16;
			cmdAdicional.Image = Resources.info_16;
		}

		/// <summary>
		/// Evente del código de depósito, para guardar el código en la acción de seleccionar del browser.
		/// </summary>
		/// <remarks>Este evento es necesario ya que hay una instancia en la que el código es String.Empty y antes del mantenimiento vamos a la búsqueda, 
		/// en ese momento el usuario escoge un código, recupera del CodigosDiccionario el código seleccionado y modificamos el valor del codigo propio con el texto.
		/// </remarks>
		/// <param name="tlAceptar">Indica si el usuario ha aceptado la selección del browser.</param>
		private void TxtCodigoDC__Browser_Click_After(bool tlAceptar) {
			// After picking from the browser, the deposit code is read from the CODIGODC column,
			// with trailing spaces removed, because the box code can still be empty at that point.
			if(tlAceptar && txtCodigoDC._CodigosDiccionario != null) {
				if(txtCodigoDC._CodigosDiccionario.ContainsKey("CODIGODC")) {
					txtCodigoDC._Codigo = txtCodigoDC._CodigosDiccionario["CODIGODC"].ToString().TrimEnd();
				}
			}
		}

		/// <summary>
		/// Evento para mirar el código de IS se ha introducido correctamente.
		/// </summary>
		private void TxtCodigoIS__Codigo_Cambiado() {
			// llupdateCurrent is true while this form writes into the code boxes itself. Without
			// the check, filling the deposit code below would fire TxtCodigoDC__Codigo_Cambiado,
			// which could then rewrite the IS code in turn.
			if(MantenimientoEnEdicion() && TreeViewAnuales_TengoNodoSeleccionado() && !llupdateCurrent) {
				var negocio = TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales;
				if(!string.IsNullOrWhiteSpace(txtCodigoIS._Codigo)) {
					// Comprobamos si existe el codigo de IS.
					var lbResult = _CodigoDisenoBalance.CheckCodigoIS(txtCodigoIS._Codigo, ewtxtCodigo.Text);

					if(lbResult) {
						negocio._CodigoIS = txtCodigoIS._Codigo;

						// Buscamos si el codigo depositos no tenia valor.
						if(string.IsNullOrWhiteSpace(negocio._CodigoDC)) {
							// Al estar vacio, buscamos y rellenamos el código de depósitos que le pertoca.
							negocio._CodigoDC = _CodigoDisenoBalance.GetCodigoDC(txtCodigoIS._Codigo);
						}
						else {
							// Si ya tiene codigo de depositos, buscaos el equivalente en depósitos.
							negocio._CodigoDC = _CodigoDisenoBalance.CambiarCodigoDC(negocio._CodigoDC, txtCodigoIS._Codigo);
						}

						// Actualizamos la vista con el codigo de depositos.
						llupdateCurrent = true;
						txtCodigoDC._Codigo = negocio._CodigoDC;
						llupdateCurrent = false;
					}
					else {
						negocio._CodigoIS = string.Empty;
						txtCodigoIS._Codigo = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// Evento para actualizar le código de depósitos dentro del negocio.
		/// </summary>
		private void TxtCodigoDC__Codigo_Cambiado() {
			if(MantenimientoEnEdicion() && TreeViewAnuales_TengoNodoSeleccionado() && !llupdateCurrent) {
				var negocio = TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales;
				if(!string.IsNullOrWhiteSpace(txtCodigoDC._Codigo)) {
					// Comprobamos si existe el codigo de depósito.
					var lbResult = _CodigoDisenoBalance.CheckCodigoDC(txtCodigoDC._Codigo, ewtxtCodigo.Text);

					if(lbResult) {
						negocio._CodigoDC = txtCodigoDC._Codigo;

						// Buscamos si el codigo IS no tenia valor.
						if(string.IsNullOrWhiteSpace(negocio._CodigoIS)) {
							// Al estar vacio, buscamos y rellenamos el código de IS que le pertoca.
							negocio._CodigoIS = _CodigoDisenoBalance.GetCodigoIS(txtCodigoDC._Codigo);
						}
						else {
							// Aunque tengamos valor en variable codigo IS, comprobamos que es visible.
							if(txtCodigoIS.Visible) {
								// Si ya tiene codigo de IS, buscaos el equivalente en IS.
								negocio._CodigoIS = _CodigoDisenoBalance.CambiarCodigoIS(negocio._CodigoIS, txtCodigoDC._Codigo);
							}
							else {
								negocio._CodigoIS = _CodigoDisenoBalance.GetCodigoIS(txtCodigoDC._Codigo);
							}
						}

						// Actualizamos la vista con el codigo de IS.
						llupdateCurrent = true;
						txtCodigoIS._Codigo = negocio._CodigoIS;
						llupdateCurrent = false;
					}
					else {
						negocio._CodigoDC = string.Empty;
						txtCodigoDC._Codigo = string.Empty;
					}
				}
				else {
					if(!txtCodigoIS.Visible) {
						negocio._CodigoIS = string.Empty;
						txtCodigoIS._Codigo = string.Empty;
					}
				}
			}
		}

		private int lnTipoBalanceSelected = -1;
		/// <summary>
		/// Evento que se lanza al cambiar de Tipo de Balance.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void EwcomboboxTipoBalance_SelectedIndexChanged(object sender, EventArgs e) {
			if(MantenimientoEnEdicion()) {
				RevisarCodigoDCIS();
			}

			// Guardamos el index para en un futuro mirarlo antes de cambiar.
			lnTipoBalanceSelected = ewcomboboxTipoBalance.SelectedIndex;

			// The combo values come from dicTipoBalance (1 Normal, 2 Abreviado, 3 PYME). The code
			// pickers are reloaded so they offer codes for the new type only.
			_CodigoDisenoBalance._Tipo_Informe = (int)ewcomboboxTipoBalance.SelectedValue;
			txtCodigoDC._CargarDatos(_CodigoDisenoBalance._Pb, _CodigoDisenoBalance._Tipo_Informe);
			txtCodigoIS._CargarDatos(_CodigoDisenoBalance._Pb, _CodigoDisenoBalance._Tipo_Informe);
		}

		/// <summary>
		/// Refuses a change of report type while any row holds a deposit code, or an IS code when
		/// that field is visible, because those codes were loaded for the previous type. It
		/// restores the index kept in lnTipoBalanceSelected, so it must run before that field is
		/// updated.
		/// </summary>
		private void RevisarCodigoDCIS() {
			// Si es diferente lo que tenemos seleccionado, comprobamos si hay algún código de depósito dado de alta
			if(lnTipoBalanceSelected != ewcomboboxTipoBalance.SelectedIndex) {
				foreach(var item in _CodigoDisenoBalance._Filas) {
					if(!string.IsNullOrWhiteSpace(item._CodigoDC)) {
						((DisenoBalances)_ewMante)._Error_Message = "No se puede cambiar el tipo de informe existen códigos de depósito dados de alta.";
						// Setting SelectedIndex here raises SelectedIndexChanged again. That
						// nested call sees the same index as lnTipoBalanceSelected, so it passes
						// this check without looping.
						ewcomboboxTipoBalance.SelectedIndex = lnTipoBalanceSelected;
						return;
					}
				}

				// Ademas si el mantenimiento del anualpc tiene el vinculo del cod. IS comprobamos si hay algún código dado de alta.
				if(txtCodigoIS.Visible) {
					foreach(var item in _CodigoDisenoBalance._Filas) {
						if(!string.IsNullOrWhiteSpace(item._CodigoIS)) {
							((DisenoBalances)_ewMante)._Error_Message = "No se puede cambiar el tipo de informe existen códigos IS dados de alta.";
							ewcomboboxTipoBalance.SelectedIndex = lnTipoBalanceSelected;
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Evento que se ejecuta al cambiar de tipo el nodo de los Anuales Item.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void EwcomboboxNodoTipo_SelectedIndexChanged(object sender, EventArgs e) {
			if(MantenimientoEnEdicion()) {
				RevisarNodoSigno();
			}
		}

		/// <summary>
		/// Método que habilita o deshabilita el combo de signo según el tipo de nodo seleccionado.
		/// </summary>
		private void RevisarNodoSigno() {
			// Si hemos seleccionado el Tipo de Nodo "Cuenta", habilitamos el combo de Signo.
			ewcomboboxNodoSigno.Enabled = (ewcomboboxNodoTipo.SelectedIndex == 1);

			// Si por el contrario hemos seleccionado el Tipo de Nodo "Fórmula" o "Sin Tipo", deshabilitamos el combo y dejamo sel "Signo" en blanco.
			if(!ewcomboboxNodoSigno.Enabled) {
				ewcomboboxNodoSigno.SelectedIndex = 0;
				ewcomboboxNodoSigno.Refresh();
			}
		}

		/// <summary>
		/// Método que sirve para suscribir los eventos del TreeView.
		/// </summary>
		private void TreeViewAnuales_SuscripcionEventos() {
			TreeViewAnuales.AfterSelect += Evento_TreeViewAnuales_AfterSelect;
			TreeViewAnuales.AfterLabelEdit += Evento_TreeViewAnuales_AfterLabelEdit;
			TreeViewAnuales.NodeMouseClick += Evento_TreeViewAnuales_NodeMouseClick;
			TreeViewAnuales.Validating += Evento_TreeViewAnuales_Validating;
		}

		/// <summary>
		/// Método que sirve para cancelar la suscripción de eventos del TreeView.
		/// </summary>
		private void TreeViewAnuales_CancelarSuscripcionEventos() {
			TreeViewAnuales.AfterSelect -= Evento_TreeViewAnuales_AfterSelect;
			TreeViewAnuales.AfterLabelEdit -= Evento_TreeViewAnuales_AfterLabelEdit;
			TreeViewAnuales.NodeMouseClick -= Evento_TreeViewAnuales_NodeMouseClick;
			TreeViewAnuales.Validating -= Evento_TreeViewAnuales_Validating;
		}

		#endregion

		#region Métodos privados de acceso al Tree View

		/// <summary>
		/// Actualiza la parte derecha de las caracteristicas del Item.
		/// </summary>
		/// <param name="anualesItem">Nodo actual del ArnualesItem.</param>
		private void TreeViewAnuales_UpdateCurrentItem(DisenoBalances_Anuales anualesItem) {
			// A null item, for example a node whose Tag is not a DisenoBalances_Anuales, clears
			// the panel instead of leaving the previous node's bindings.
			if(anualesItem != null) {
				// Rebinding the controls fires their change events. The flag makes the code
				// handlers ignore these loads so that displaying a node never runs the lookup
				// logic.
				llupdateCurrent = true;

				ewtxtCodigo.DataBindings.Clear();
				ewtxtCodigo.DataBindings.Add("Text", anualesItem, "_Clau");

				txtCodigoDC.DataBindings.Clear();
				txtCodigoDC.DataBindings.Add("_Codigo", anualesItem, "_CodigoDC");

				txtCodigoIS.DataBindings.Clear();
				txtCodigoIS.DataBindings.Add("_Codigo", anualesItem, "_CodigoIS");

				ewtextboxNodoDescripcion.DataBindings.Clear();
				ewtextboxNodoDescripcion.DataBindings.Add("Text", anualesItem, "_Descripcion");

				ewtextboxNodoFormula.DataBindings.Clear();
				ewtextboxNodoFormula.DataBindings.Add("Text", anualesItem, "_Formula");

				ewtextboxNodoNotas.DataBindings.Clear();
				ewtextboxNodoNotas.DataBindings.Add("Text", anualesItem, "_Notas");

				ewcomboboxNodoTipo.DataBindings.Clear();
				ewcomboboxNodoTipo.DataBindings.Add("SelectedValue", anualesItem, "_Fc");

				ewcomboboxNodoSigno.DataBindings.Clear();
				ewcomboboxNodoSigno.DataBindings.Add("SelectedValue", anualesItem, "_Condicion");

				ewcheckboxNodoTitulo.DataBindings.Clear();
				ewcheckboxNodoTitulo.DataBindings.Add("Checked", anualesItem, "_Fet");

				llupdateCurrent = false;
			}
			else {
				TreeViewAnuales_ResetCurrentItem();
			}
		}

		/// <summary>
		/// Método para resetear el Item seleccionado.
		/// </summary>
		private void TreeViewAnuales_ResetCurrentItem() {
			// Each control's bindings are cleared before its value is blanked. Otherwise the blank
			// value would be written back into the last bound row.
			ewtxtCodigo.DataBindings.Clear();
			ewtxtCodigo.Text = "";

			txtCodigoDC.DataBindings.Clear();
			txtCodigoDC._Codigo = "";

			txtCodigoIS.DataBindings.Clear();
			txtCodigoIS._Codigo = "";

			ewtextboxNodoDescripcion.DataBindings.Clear();
			ewtextboxNodoDescripcion.Text = "";

			ewtextboxNodoFormula.DataBindings.Clear();
			ewtextboxNodoFormula.Text = "";

			ewtextboxNodoNotas.DataBindings.Clear();
			ewtextboxNodoNotas.Text = "";

			ewcomboboxNodoTipo.DataBindings.Clear();
			ewcomboboxNodoTipo.SelectedValue = "";

			ewcomboboxNodoSigno.DataBindings.Clear();
			ewcomboboxNodoSigno.SelectedValue = "";

			ewcheckboxNodoTitulo.DataBindings.Clear();
			ewcheckboxNodoTitulo.Checked = false;
		}

		/// <summary>
		/// Método que vuelve a generar el arbol.
		/// </summary>
		/// <param name="disenoBalances">Enumerable de Anuales de balance para generar el nuevo arbol.</param>
		private void TreeViewAnuales_CrearArbol(IEnumerable<DisenoBalances_Anuales> disenoBalances) {
			// The tree is rebuilt from scratch in list order. A child is attached by finding its
			// _Pare key among nodes already added, so every parent must come before its children
			// in _Filas.
			TreeViewAnuales.BeginUpdate();

			TreeViewAnuales.Nodes.Clear();

			TreeNode node = null;
			foreach(var item in disenoBalances) {
				if(string.IsNullOrWhiteSpace(item._Pare)) {
					node = TreeViewAnuales.Nodes.Add(item._Clau, item._Definicio);
				}
				else {
					var objectSearch = TreeViewAnuales.Nodes.Find(item._Pare, true);
					if(objectSearch.Any()) {
						node = objectSearch.First().Nodes.Add(item._Clau, item._Definicio);
					}
					else {
						// A row whose parent key has not appeared yet, or does not exist, aborts
						// the rebuild rather than placing the row at the wrong level.
						throw new NotSupportedException();
					}
				}
				node.Tag = item;
				node.ContextMenuStrip = MenuParaNodos;

				//Guardar el nodo para cargarlo de nuevo
				if(previousSelectedNode != null && previousSelectedNode.Name == item._Clau) {
					TreeViewAnuales.SelectedNode = node;
				}
			}

			if(TreeViewAnuales.Nodes.Count > 0) {
				// After a rebuild the tree is always fully expanded, so the toggle state is reset
				// to match.
				TreeViewAnuales.ExpandAll();
				arbolExpandido = true;
			}
			else {
				// Deseleccionamos el nodo seleccionado.
				TreeViewAnuales.SelectedNode = null;

				// Deseleccionamos el item del node seleccionado.
				TreeViewAnuales_ResetCurrentItem();
			}

			TreeViewAnuales.EndUpdate();

			// Selection is set after EndUpdate so that EnsureVisible and AfterSelect act on the
			// visible tree. If no previous node matched, the first root is used.
			if(TreeViewAnuales.Nodes.Count > 0) {
				if(TreeViewAnuales.SelectedNode == null) {
					TreeViewAnuales.SelectedNode = TreeViewAnuales.Nodes[0];
				}

				TreeViewAnuales.SelectedNode.EnsureVisible();

				if(MantenimientoEnEdicion()) {
					// The sign combo is re-checked after a rebuild, because binding the new node's
					// type does not run the edit-time handler.
					RevisarNodoSigno();
				}

				TreeViewAnuales.Focus();
			}
		}

		private bool arbolExpandido = false;
		/// <summary>
		/// Método para expandir o contraer todos los item del arbol.
		/// </summary>
		private void TreeViewAnuales_ExpandirContraer() {
			if(TreeViewAnuales.Nodes.Count > 0) {
				TreeViewAnuales.BeginUpdate();

				if(arbolExpandido) {
					TreeViewAnuales.CollapseAll();
					toolStripButtonExpandir.Tag = "expand";
				}
				else {
					TreeViewAnuales.ExpandAll();
					toolStripButtonExpandir.Tag = "collapse";
				}

				// The Tag holds the ImageList key of the next action: "collapse" while expanded,
				// "expand" while collapsed. The button and the menu item share the same image.
				toolStripButtonExpandir.Image = _oListaImgsExpandCollapse.Images[toolStripButtonExpandir.Tag.ToString()];
				menuItemExpandir.Image = _oListaImgsExpandCollapse.Images[toolStripButtonExpandir.Tag.ToString()];

				// The flag flips only when there are nodes. On an empty tree the icon and the
				// state stay as they were.
				arbolExpandido = !arbolExpandido;

				TreeViewAnuales.SelectedNode = TreeViewAnuales.Nodes[0];
				TreeViewAnuales.SelectedNode.EnsureVisible();
				TreeViewAnuales.EndUpdate();
			}
		}

		/// <summary>
		/// Método para ver la herencia que tiene el epígrafe seleccionado.
		/// </summary>
		private void TreeViewAnuales_VerHerencia() {
			if(TreeViewAnuales.Nodes.Count > 0 && TreeViewAnuales.SelectedNode != null) {
				var lstrFull = new List<DisenoBalances_ItemNiveles>();
				TreeViewAnuales_HerenciaRecursiva(TreeViewAnuales.SelectedNode, lstrFull);

				new frmDisenoBalancesDescendencia() {
					_CodigoDisenoBalance = _CodigoDisenoBalance,
					disenoBalances_ItemConNiveles = lstrFull,
					_ReadOnly = !(_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
				}._ShowDialog();
			}
		}

		/// <summary>
		/// Método que carga la lista enlazada de todos los baloques.
		/// </summary>
		/// <param name="parent">Nodo del Treeveiw.</param>
		/// <param name="items">Lista enlazada de todos los bloques.</param>
		/// <param name="nivel">Nivel del nodo dentro de la descendencia.</param>
		private void TreeViewAnuales_HerenciaRecursiva(TreeNode parent, List<DisenoBalances_ItemNiveles> items, int nivel = 0) {
			// Each node is recorded with its depth below the starting node: the start is 0, its
			// children 1, and so on. The list comes out in depth-first order.
			items.Add(new DisenoBalances_ItemNiveles(nivel, parent.Tag as DisenoBalances_Anuales));
			nivel++;
			foreach(TreeNode node in parent.Nodes) {
				TreeViewAnuales_HerenciaRecursiva(node, items, nivel);
			}
		}

		/// <summary>
		/// Método que añade recursivamente a la lista todos los nodos descendientes.
		/// </summary>
		/// <param name="Nodes">Lista donde se añaden los nodos descendientes.</param>
		/// <param name="parentNode">Nodo del que se obtienen los descendientes.</param>
		public void TreeViewAnuales_GetChildren(List<TreeNode> Nodes, TreeNode parentNode) {
			foreach(TreeNode node in parentNode.Nodes) {
				Nodes.Add(node);
				TreeViewAnuales_GetChildren(Nodes, node);
			}
		}

		#endregion

		#region Eventos de TreeView

		/// <summary>
		/// Método que gestiona el evento AfterLabelEdit del TreeView.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_TreeViewAnuales_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
			// A null Label means the edit was cancelled or left unchanged, so nothing is stored.
			if(sender != null && e.Label != null) {
				if(e.Label.TrimEnd().Length > 0) {
					// Si el nombre no es nulo o esta vacio lo asignamos en el campo "_Definicio" del negocio.
					((DisenoBalances_Anuales)e.Node.Tag)._Definicio = e.Label;
				}
				else {
					// A blank name is rejected and editing reopens, so _Definicio never becomes
					// empty through the tree.
					e.CancelEdit = true;
					_MessageBox("El nombre no puede estar en blanco", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
					e.Node.BeginEdit();
				}
			}
		}

		/// <summary>
		/// Método que gestiona el evento Validating del TreeView.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_TreeViewAnuales_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if(sender == null) {
				return;
			}

			// Guardo propiedades del nodo anterior
			if(TreeViewAnuales.SelectedNode != null) {
				TreeViewAnuales.SelectedNode.BackColor = SystemColors.Highlight;
				TreeViewAnuales.SelectedNode.ForeColor = Color.White;
			}
			previousSelectedNode = TreeViewAnuales.SelectedNode;
		}

		/// <summary>
		/// Método que gestiona el evento NodeMouseClick del TreeView.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_TreeViewAnuales_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
			if(sender != null) {
				// A right click does not select a node by itself. Selecting it here makes the
				// context menu act on the clicked node.
				TreeViewAnuales.SelectedNode = e.Node; //seleccionamos el nodo con boton derecho
			}
		}

		/// <summary>
		/// Método que gestiona el evento AfterSelect del TreeView.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara e evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_TreeViewAnuales_AfterSelect(object sender, TreeViewEventArgs e) {
			if(sender != null) {
				TreeViewAnuales_UpdateCurrentItem(TreeViewAnuales.SelectedNode.Tag as DisenoBalances_Anuales);

				// Limpia las propiedades del nodo anterior
				if(previousSelectedNode != null) {
					previousSelectedNode.BackColor = TreeViewAnuales.BackColor;
					previousSelectedNode.ForeColor = TreeViewAnuales.ForeColor;
				}
			}
		}

		/// <summary>
		/// Método que gestiona el evento Info_Message_After del DisenoBalances.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_Mante_Info_Message_After(object sender, MessageEventArgs e) {
			if(sender != null && !string.IsNullOrWhiteSpace(e._Mensaje)) {
				// While the record is being edited or created, these messages are not shown here.
				if(!MantenimientoEnEdicion()) {
					_MessageBox(e._Mensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.None);
				}
			}
		}

		/// <summary>
		/// Método que gestiona el evento Exportar diseño a otros ejercicios del arbol.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_Anuales_ExportarDisenyoEjercicio_Click(object sender, EventArgs e) {
			if(Formulario_ComprobacionSoloLectura()) {

				// lFormularioCargado is set only at the end of OnLoad. Exports are refused until
				// the form has been loaded.
				if(!lFormularioCargado) {
					// No tenenemos el mantenimiento cargado, hay que avisar que no se puede hacer la actualización en este momento.
					_CodigoDisenoBalance._Error_Message = "Este mantenimiento no permite generar desde su 'Lista Previa'." +
						Environment.NewLine + Environment.NewLine + "Entre y ejecute la acción de generar desde el mantenimiento asociado al registro.";
				}
				else {
					// Puede ser que le el diseño seleccionado sea de sistema
					((DisenoBalances)_ewMante).EsUnRegistroNormal(true);
					if(string.IsNullOrWhiteSpace(((DisenoBalances)_ewMante)._Error_Message)) {
						_CodigoDisenoBalance.ExportarEjercicio();
						_Binding();
					}
					else {
						((DisenoBalances)_ewMante)._Error_Message = string.Empty;
					}
				}

				// The message is shown once and cleared, so it does not carry over to the next
				// action that checks _Error_Message.
				if (!string.IsNullOrWhiteSpace(_CodigoDisenoBalance._Error_Message))
				{
					functions.FUNCTIONS._MessageBox(_CodigoDisenoBalance._Error_Message, _CodigoDisenoBalance._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					_CodigoDisenoBalance._Error_Message = string.Empty;
				}
			}
		}

		/// <summary>
		/// Método que gestiona el evento Exportar diseño a otros grupos del arbol.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_Anuales_ExportarDisenyoGrupo_Click(object sender, EventArgs e) {
			if(Formulario_ComprobacionSoloLectura()) {

				if(!lFormularioCargado) {
					// No tenenemos el mantenimiento cargado, hay que avisar que no se puede hacer la actualización en este momento.
					_CodigoDisenoBalance._Error_Message = "Este mantenimiento no permite generar desde su 'Lista Previa'." +
						Environment.NewLine + Environment.NewLine + "Entre y ejecute la acción de generar desde el mantenimiento asociado al registro.";
				}
				else {
					// Puede ser que le el diseño seleccionado sea de sistema
					((DisenoBalances)_ewMante).EsUnRegistroNormal(true);
					if(string.IsNullOrWhiteSpace(((DisenoBalances)_ewMante)._Error_Message)) {
						_CodigoDisenoBalance.ExportarGrupo();
						_Binding();
					}
					else {
						((DisenoBalances)_ewMante)._Error_Message = string.Empty;
					}
				}

				if (!string.IsNullOrWhiteSpace(_CodigoDisenoBalance._Error_Message))
				{
					functions.FUNCTIONS._MessageBox(_CodigoDisenoBalance._Error_Message, _CodigoDisenoBalance._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					_CodigoDisenoBalance._Error_Message = string.Empty;
				}
			}
		}

		/// <summary>
		/// Método que gestiona el evento Imprimir diseño del arbol.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_Anuales_ImprimirDisenyo_Click(object sender, EventArgs e) {
			if(Formulario_ComprobacionSoloLectura()) {
				_CodigoDisenoBalance.Imprimir(_CodigoDisenoBalance._Filas, _CodigoDisenoBalance._Columnas);
				_Binding();
			}
		}

		/// <summary>
		/// Método que gestiona el evento Eliminar diseño del arbol.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_Anuales_BorrarDisenyo_Click(object sender, EventArgs e) {
			if(Formulario_ComprobacionSoloLectura()) {
				_CodigoDisenoBalance.BorrarDiseno();
				_Binding();
			}
		}

		/// <summary>
		/// Método que gestiona el evento Borrar notas del arbol.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_Anuales_BorrarNotas_Click(object sender, EventArgs e) {
			if(Formulario_ComprobacionSoloLectura()) {
				_CodigoDisenoBalance.BorrarNotas();
				_Binding();
			}
		}

		/// <summary>
		/// Método que gestiona el evento Comprobar diseño del arbol.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_Anuales_ComprobarDisenyo_Click(object sender, EventArgs e) {
			if(Formulario_ComprobacionSoloLectura()) {
				frmDisenoBalancesComprobar diseno = new frmDisenoBalancesComprobar {
					_CodigoDisenoBalance = _CodigoDisenoBalance
				};
				diseno._ShowDialog();

				if(diseno.DialogResult == DialogResult.OK && diseno._DataRowSelect != null) {

					// The chosen check row may have no item (DBNull). In that case the selection
					// stays as it is.
					if(diseno._DataRowSelect["item"] != DBNull.Value) {
						// First() assumes the item's key is in the current tree.
						TreeViewAnuales.SelectedNode = TreeViewAnuales.Nodes.Find(((DisenoBalances_Anuales)diseno._DataRowSelect["item"])._Clau, true).First();
						TreeViewAnuales.SelectedNode.EnsureVisible();
					}
				}
			}
		}

		/// <summary>
		/// Método que gestiona el evento Duplicar diseño del arbol.
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void Evento_Anuales_DuplicarDisenyo_Click(object sender, EventArgs e) {
			if(Formulario_ComprobacionSoloLectura()) {
				frmDisenoBalancesDuplicar diseno = new frmDisenoBalancesDuplicar();
				diseno._Codigo = _ewMante._Codigo;
				diseno._Tipo_Informe = ((DisenoBalances)_ewMante)._Tipo_Informe;
				diseno._Pb = ((DisenoBalances)_ewMante)._Pb;
				diseno._ShowDialog();

				// After a duplicate, the form loads the new design's code, so the copy is what the
				// user sees next.
				if(diseno.DialogResult == DialogResult.OK) {
					_ewMante._Codigo = diseno._Codigo;
					_ewMante._Load();
				}
			}
		}

		/// <summary>
		/// Método que sirve para comprobar si el formulario se puede utilizar para generar diferente opciones, 
		/// ya que es de solo lectura.
		/// </summary>
		/// <returns><see langword="true"/> si el mantenimiento no es de solo lectura, en caso contrario <see langword="false"/>.</returns>
		private bool Formulario_ComprobacionSoloLectura() {
			// Returns false, after a message, when the form is read-only. Every design action
			// checks this before it runs.
			if(_ReadOnly) {
				_MessageBox("No se puede ejecutar la acción ya que el mantenimiento es de \"Solo lectura\".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Muestra informacion del nodo "Fórmula".
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void cmdFormula_Click(object sender, EventArgs e) {
			var lf_Informativo = new frmInformativo(true);
			lf_Informativo._Web = EW_GLOBAL._GetVariable("wc_DescargasPrivolia").ToString() + "help/balances_observaciones_formula.html";
			lf_Informativo._ShowDialog();
		}

		/// <summary>
		/// Muestra informacion del nodo "Adicional".
		/// </summary>
		/// <param name="sender">Origen del elemento que dispara el evento.</param>
		/// <param name="e">Argumentos adicionales de evento.</param>
		private void cmdAdicional_Click(object sender, EventArgs e) {
			var lf_Informativo = new frmInformativo(true);
			lf_Informativo._Web = EW_GLOBAL._GetVariable("wc_DescargasPrivolia").ToString() + "help/balances_observaciones_adicional.html";
			lf_Informativo._ShowDialog();
		}
		#endregion

		#endregion
	}
}
