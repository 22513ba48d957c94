#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.objetos;
using Diccionarios = brinoria.@global.Diccionarios;

#endregion

namespace brinoria.contabilidad.UserControls
{
    /// <summary>
    ///     Control que permite
    /// </summary>
    public class tvCuentasContables : UserControl
    {
        #region constantes

        /// <summary>
        /// This is the text shown on the root node, which has no Tag and is never matched by name.
        /// </summary>
        protected const string ROOT_NAME = "PLAN CONTABLE";
        protected const string NAME_FAKE_NODE = "...";

        #endregion

        #region membersVariables

        private IContainer components;

        private TreeView tvCuentas;

        /// <summary>
        ///     Menú contextual que se mostrará en el control
        /// </summary>
        protected ContextMenuStrip mnuContextual = new ContextMenuStrip();


        // Números de Dígitos que tiene que tener cada nivel
        protected int numDigitosNivel1 =
            Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito1"));
        /// <summary>
        /// Each value is the length of the code prefix for its level, read once when the control is
        /// created. Changing the settings later has no effect on a control that already exists.
        /// </summary>
        protected int numDigitosNivel2 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito2"));
        protected int numDigitosNivel3 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito3"));
        protected int numDigitosNivel4 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito4"));
        protected int numDigitosCuenta =
            EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);

        #endregion

        /// <summary>
        /// This keeps the last account that was assigned, so that Refrescar can navigate back to it
        /// after the rebuild.
        /// </summary>
        private string codigoCuenta = string.Empty;

        /// <summary>
        ///     Constructor de la clase
        /// </summary>
        public tvCuentasContables()
        {
            InitializeComponent();

            _CargarImagenes();
            _CrearMenuContextual();

            _ResetToLevel1();
        }

        /// <summary>
        ///     Obtiene o establece el codigo de la cuenta que estamos mostrando
        /// </summary>
        public string _CodigoCuenta
        {
            get { return codigoCuenta; }
            set
            {
                // Null or blank values are ignored, so the previous account and the current
                // selection stay in place.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    codigoCuenta = value.Trim();

                    // Navega por el treeview  selecionando el nodo que le indicamos en el set
                    _NavigateTo(codigoCuenta);
                }
            }
        }

        /// <summary>
        ///     Establece las imagenes que se mostrarán en el control
        /// </summary>
        protected void _CargarImagenes()
        {
            // This relies on InitializeComponent having already created imageList, so the
            // constructor must call it first.
            if (imageList != null)
            {
                // The order of these images defines the indexes 0 and 1 that every node uses.
                imageList.Images.Add(Resources.accounts_Selected_14); // 0
                imageList.Images.Add(Resources.accounts_Level_16); //1
            }
        }

        /// <summary>
        ///     Crea el menú contextual que se mostrará en el control.
        /// </summary>
        protected void _CrearMenuContextual()
        {
            // Menu contextual
            var mnuEditar = new ToolStripMenuItem();
            mnuEditar.Text = "&Ir al mantenimiento";
            mnuEditar.Click += mnuItemEditar_Click;

            var mnuRefrescar = new ToolStripMenuItem();
            mnuRefrescar.Text = "&Refrescar";
            mnuRefrescar.Click += mnuItemRefrescar_Click;

            mnuContextual.Items.Add(mnuEditar);
            mnuContextual.Items.Add(new ToolStripSeparator());
            mnuContextual.Items.Add(mnuRefrescar);
        }

        /// <summary>
        /// Navega por el treeview  selecionando el nodo que le indicamos
        /// </summary>
        /// <param name="cuenta"></param>
        protected void _NavigateTo(string cuenta)
        {
            if (!string.IsNullOrWhiteSpace(cuenta) && tvCuentas.Nodes.Count > 0)
            {
                // Each step matches a prefix of the account against the child names at one level,
                // using that level's digit count. For example, with level sizes 1, 2, 3 and 4, the
                // account "4300001" is matched through "4", "43", "430", "4300" and then the full
                // code. Expanding the matched node on each step loads its children through
                // BeforeExpand, so the next level can be searched. The chain stops at the first
                // level with no match, which leaves the deepest match selected.
                TreeNode selectedNode = _SeleccionaNodo(tvCuentas.Nodes[0].Nodes, cuenta, numDigitosNivel1);

                if (selectedNode != null)
                {
                    selectedNode = _SeleccionaNodo(selectedNode.Nodes, cuenta, numDigitosNivel2);
                }

                if (selectedNode != null)
                {
                    selectedNode = _SeleccionaNodo(selectedNode.Nodes, cuenta, numDigitosNivel3);
                }

                if (selectedNode != null)
                {
                    selectedNode = _SeleccionaNodo(selectedNode.Nodes, cuenta, numDigitosNivel4);
                }

                if (selectedNode != null)
                {
                    // The last step uses the full length of the account, so only an account node
                    // with exactly the trimmed code is selected.
                    selectedNode = _SeleccionaNodo(selectedNode.Nodes, cuenta, cuenta.Length);
                }

                // The refresh repaints after the expansions and selection changes made while
                // navigating.
                tvCuentas.Refresh();
            }
        }

        private TreeNode _SeleccionaNodo(TreeNodeCollection loNodes, string tcCuenta, int tnNumDigitosCuenta)
        {
            TreeNode loRetorno = null;
            // If the account is shorter than this level's digit count, the method returns null and
            // the navigation stops at the level above.
            if (tcCuenta.Length >= tnNumDigitosCuenta)
            {
                tcCuenta = tcCuenta.Substring(0, tnNumDigitosCuenta);

                for (int i = 0; i < loNodes.Count; i++)
                {
                    TreeNode currentNode = loNodes[i];
                    // Nodes are matched by Name, and crearNodo sets Name to the bare CODIGO. The
                    // displayed text "code - name" is not used here.
                    if (currentNode.Name == tcCuenta)
                    {
                        // Expand must run before the caller searches the children, because Expand
                        // raises BeforeExpand and that is what replaces the placeholder with the
                        // real child nodes.
                        loNodes[i].Expand();
                        loNodes[i].EnsureVisible();
                        // Setting SelectedNode raises AfterSelect, so the description box follows
                        // each level as the navigation goes deeper.
                        tvCuentas.SelectedNode = currentNode;

                        loRetorno = currentNode;
                        break;
                    }
                }
            }

            return loRetorno;
        }

        /// <summary>
        ///     Crea el nodo RAIZ del tree view.
        /// </summary>
        protected void _CrearRoot()
        {
            tvCuentas.BeginUpdate();
            tvCuentas.Nodes.Clear();

            var rootNode = new TreeNode(ROOT_NAME);
            // The image indexes follow the order of the images added in _CargarImagenes: 1 is the
            // level icon and 0 is the selected icon.
            rootNode.ImageIndex = 1;
            rootNode.SelectedImageIndex = 0;
            tvCuentas.Nodes.Add(rootNode);

            tvCuentas.EndUpdate();
        }

        /// <summary>
        ///     Nos indica que accion tenemos que realizar en el evento BeforeExpand
        /// </summary>
        /// <param name="e"></param>
        protected void _TreeViewLoadNivelCuenta(TreeNode e)
        {
            if (e != null && e.Tag != null)
            {
                // Si tenemos NODO activo
                Parent.Cursor = Cursors.WaitCursor;

                // The cast assumes every tagged node carries a NodoArbolCuentas. The root has no
                // Tag, so it is skipped by the check above and never reloads through this path.
                switch (((NodoArbolCuentas)e.Tag)._TipoNodo)
                {
                    case eTipoNodo.Nivel1:
                        _LoadNivel2(e);
                        break;

                    case eTipoNodo.Nivel2:
                        _LoadNivel3(e);
                        break;

                    case eTipoNodo.Nivel3:
                        _LoadNivel4(e);
                        break;

                    case eTipoNodo.Nivel4:
                        _LoadNivelCuenta(e);
                        break;

                    case eTipoNodo.Cuenta:
                        break;
                }

                Parent.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        ///     Carga los datos del Nivel 1 en el nodo raíz.
        /// </summary>
        protected void _LoadNivel1()
        {
            // Clearing first means calling this method again rebuilds the first level instead of
            // adding duplicate entries.
            tvCuentas.Nodes[0].Nodes.Clear();

            DataTable loDatos = Nivel1._LoadAll();
            if (loDatos != null && loDatos.Rows != null && loDatos.Rows.Count > 0)
            {
                foreach (DataRow row in loDatos.Rows)
                {
                    tvCuentas.Nodes[0].Nodes.Add(crearNodo(row, eTipoNodo.Nivel1));
                }
            }
        }

        /// <summary>
        ///     Carga los datos del Nivel 2 en el nodo especificado por parametro.
        /// </summary>
        /// <param name="e">Nodo a cargar sus valores</param>
        protected void _LoadNivel2(TreeNode e)
        {
            // Each loader checks the node's own level, so a node can only load the level directly
            // beneath it. The e.Nodes.Clear() call then removes the placeholder, or any previously
            // loaded children, before the rows are added again. Because of this, every expand
            // fetches the data again.
            if (e != null && e.Tag != null && ((NodoArbolCuentas)e.Tag)._TipoNodo == eTipoNodo.Nivel1)
            {
                string lcClave = ((NodoArbolCuentas)e.Tag)._Codigo;

                e.Nodes.Clear();

                DataTable loDatos = Nivel2._LoadAll(lcClave);
                if (loDatos != null && loDatos.Rows != null && loDatos.Rows.Count > 0)
                {
                    foreach (DataRow row in loDatos.Rows)
                    {
                        e.Nodes.Add(crearNodo(row, eTipoNodo.Nivel2));
                    }
                }
            }
        }

        /// <summary>
        ///     Carga los datos del Nivel 3 en el nodo especificado por parametro.
        /// </summary>
        /// <param name="e">Nodo a cargar sus valores</param>
        protected void _LoadNivel3(TreeNode e)
        {
            if (e != null && e.Tag != null && ((NodoArbolCuentas)e.Tag)._TipoNodo == eTipoNodo.Nivel2)
            {
                string lcClave = ((NodoArbolCuentas)e.Tag)._Codigo;

                e.Nodes.Clear();

                DataTable loDatos = Nivel3._LoadAll(lcClave);
                if (loDatos != null && loDatos.Rows != null && loDatos.Rows.Count > 0)
                {
                    foreach (DataRow row in loDatos.Rows)
                    {
                        e.Nodes.Add(crearNodo(row, eTipoNodo.Nivel3));
                    }
                }
            }
        }

        /// <summary>
        ///     Carga los datos del Nivel 4 en el nodo especificado por parametro.
        /// </summary>
        /// <param name="e">Nodo a cargar sus valores</param>
        protected void _LoadNivel4(TreeNode e)
        {
            if (e != null && e.Tag != null && ((NodoArbolCuentas)e.Tag)._TipoNodo == eTipoNodo.Nivel3)
            {
                string lcClave = ((NodoArbolCuentas)e.Tag)._Codigo;

                e.Nodes.Clear();

                DataTable loDatos = Nivel4._LoadAll(lcClave);
                if (loDatos != null && loDatos.Rows != null && loDatos.Rows.Count > 0)
                {
                    foreach (DataRow row in loDatos.Rows)
                    {
                        e.Nodes.Add(crearNodo(row, eTipoNodo.Nivel4));
                    }
                }
            }
        }

        /// <summary>
        ///     Carga las cuentas en el nodo especificado por parametro.
        /// </summary>
        /// <param name="e">Nodo a cargar sus valores</param>
        protected void _LoadNivelCuenta(TreeNode e)
        {
            if (e != null && e.Tag != null && ((NodoArbolCuentas)e.Tag)._TipoNodo == eTipoNodo.Nivel4)
            {
                string lcClave = ((NodoArbolCuentas)e.Tag)._Codigo;

                e.Nodes.Clear();

                DataTable loDatos = Cuenta._LoadAll(lcClave);
                if (loDatos != null && loDatos.Rows != null && loDatos.Rows.Count > 0)
                {
                    foreach (DataRow row in loDatos.Rows)
                    {
                        e.Nodes.Add(crearNodo(row, eTipoNodo.Cuenta));
                    }
                }
            }
        }

        /// <summary>
        ///     Crea un nodo con las propiedades necesarias a partir de un dataRow y su tipo de nodo
        /// </summary>
        /// <param name="tdrRowDatos"></param>
        /// <param name="teTipoNodo"></param>
        /// <returns></returns>
        private TreeNode crearNodo(DataRow tdrRowDatos, eTipoNodo teTipoNodo)
        {
            string lcCodigo = tdrRowDatos["CODIGO"].ToString();
            string lcNombre = tdrRowDatos["NOMBRE"].ToString();
            string lcDescrip = tdrRowDatos["DESCRIP"].ToString();

            var loNodo = new TreeNode(string.Format("{0} - {1}", lcCodigo, lcNombre));
            loNodo.ImageIndex = 1;
            loNodo.SelectedImageIndex = 0;
            loNodo.Name = lcCodigo;
            loNodo.Tag = new NodoArbolCuentas(lcCodigo, lcNombre, lcDescrip, teTipoNodo);

            if (teTipoNodo != eTipoNodo.Cuenta)
            {
                // Every non-account node gets a "..." placeholder child so the TreeView draws an
                // expand glyph before any children are loaded. Expanding the node raises
                // BeforeExpand, and the matching _LoadNivelX call clears this placeholder and
                // replaces it with the real rows. Account nodes get none, so they never show the
                // glyph.
                var nodoFicticio = new TreeNode(NAME_FAKE_NODE);
                loNodo.Nodes.Add(nodoFicticio);
            }

            return loNodo;
        }

        /// <summary>
        ///     Permite editar la cuenta seleccionada mediante la apertura del formulario de edición.
        /// </summary>
        /// <param name="sender">Origen de la acción</param>
        /// <param name="e">Evento asociado a la acción</param>
        private void mnuItemEditar_Click(object sender, EventArgs e)
        {
            // Only the four level types open a form. An account node or the root does nothing
            // here.
            if (tvCuentas.SelectedNode != null && tvCuentas.SelectedNode.Tag != null)
            {
                var nodoSeleccionado = (NodoArbolCuentas)tvCuentas.SelectedNode.Tag;

                if (nodoSeleccionado._TipoNodo == eTipoNodo.Nivel1)
                {
                    var contabilidadNivel1 = new Nivel1(nodoSeleccionado._Codigo);
                    contabilidadNivel1._Show(ParentForm);
                }
                else if (nodoSeleccionado._TipoNodo == eTipoNodo.Nivel2)
                {
                    var contabilidadNivel2 = new Nivel2(nodoSeleccionado._Codigo);
                    contabilidadNivel2._Show(ParentForm);
                }
                else if (nodoSeleccionado._TipoNodo == eTipoNodo.Nivel3)
                {
                    var contabilidadNivel3 = new Nivel3(nodoSeleccionado._Codigo);
                    contabilidadNivel3._Show(ParentForm);
                }
                else if (nodoSeleccionado._TipoNodo == eTipoNodo.Nivel4)
                {
                    var contabilidadNivel4 = new Nivel4(nodoSeleccionado._Codigo);
                    contabilidadNivel4._Show(ParentForm);
                }
            }
        }

        /// <summary>
        ///     Resetea el árbol añadiendo en la raíz el nodo Nivel 1
        /// </summary>
        private void _ResetToLevel1()
        {
            // This order is required. _LoadNivel1 and the following lines index Nodes[0], which
            // only exists once _CrearRoot has run.
            _CrearRoot();
            _LoadNivel1();
            tvCuentas.SelectedNode = tvCuentas.Nodes[0];
            // Expanding the root fires BeforeExpand, but the root has no Tag, so nothing is
            // reloaded. The first level was already filled directly by _LoadNivel1.
            tvCuentas.Nodes[0].Expand();
        }

        /// <summary>
        ///     Refresca el árbol para reflejar los posibles cambios que se hayan podido producir en el mismo.
        /// </summary>
        /// <param name="sender">Origen de la acción</param>
        /// <param name="e">Evento asociado a la acción</param>
        private void mnuItemRefrescar_Click(object sender, EventArgs e)
        {
            // The tree is rebuilt from scratch, which collapses every branch. The call below then
            // reopens the path to the last account that was assigned.
            _ResetToLevel1();
            _NavigateTo(codigoCuenta);
        }

        /// <summary>
        ///     Manejador de eventos que valida los cambios que se producen en el árbol.
        /// </summary>
        /// <param name="sender">Origen de la acción</param>
        /// <param name="e">Evento asociado a la acción</param>
        private void tvCuentas_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                txtDescripcion.Clear();

                // The root and the placeholder nodes have no NodoArbolCuentas tag, so selecting
                // them leaves the description box empty.
                if (e.Node.Tag != null && e.Node.Tag is NodoArbolCuentas)
                {
                    txtDescripcion.Text = ((NodoArbolCuentas)e.Node.Tag)._Descripcion;
                }
            }
        }

        /// <summary>
        ///     Manejador de eventos que valida las acciones que se producen sobre el objeto TreeNode
        /// </summary>
        /// <param name="sender">Origen de la acción</param>
        /// <param name="e">Evento asociado a la acción</param>
        private void tvCuentas_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click does not change the selection by itself. Selecting the node here
                // makes the menu actions apply to the node that was clicked.
                tvCuentas.SelectedNode = e.Node;

                // The menu is only shown for level nodes. Account nodes and the untagged root
                // still become selected, but they get no menu.
                if (e.Node != null && e.Node.Tag != null
                    && ((NodoArbolCuentas)e.Node.Tag)._TipoNodo != eTipoNodo.Cuenta)
                {
                    mnuContextual.Show(PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        ///     Manejador de eventos que valida cuando se va a expandir el nodo TreeNode, para realizar las acciones pertinentes.
        /// </summary>
        /// <param name="sender">Origen de la acción</param>
        /// <param name="e">Evento asociado a la acción</param>
        private void tvCuentas_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                // BeginUpdate and EndUpdate surround the load so the control does not repaint once
                // for every node that is added.
                tvCuentas.BeginUpdate();

                _TreeViewLoadNivelCuenta(e.Node);

                tvCuentas.EndUpdate();
            }
        }

        #region Designer Code

        /// <summary>
        ///     Verifica que los recursos que se están utilizando en el control se hayan liberado correctamente
        /// </summary>
        /// <param name="disposing">Indica si estamos liberando recursos manejables o no manejables</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Inicializa los componentes que se usarán para pintar y manejar el contenido del control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(tvCuentasContables));
            tvCuentas = new System.Windows.Forms.TreeView();
            imageList = new System.Windows.Forms.ImageList(components);
            txtDescripcion = new TextBox();
            ewtablelayoutpanel1 = new ewtablelayoutpanel();
            ewtablelayoutpanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tvCuentas
            // 
            tvCuentas.Dock = DockStyle.Fill;
            tvCuentas.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            tvCuentas.ImageIndex = 0;
            tvCuentas.ImageList = imageList;
            tvCuentas.Location = new System.Drawing.Point(3, 3);
            tvCuentas.Name = "tvCuentas";
            tvCuentas.SelectedImageIndex = 0;
            tvCuentas.Size = new System.Drawing.Size(390, 162);
            tvCuentas.TabIndex = 0;
            tvCuentas.BeforeExpand += tvCuentas_BeforeExpand;
            tvCuentas.AfterSelect += tvCuentas_AfterSelect;
            tvCuentas.NodeMouseClick += tvCuentas_NodeMouseClick;
            // 
            // imageList
            // 
            imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageList.ImageSize = new System.Drawing.Size(16, 16);
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // txtDescripcion
            // 
            txtDescripcion.Dock = DockStyle.Fill;
            txtDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            txtDescripcion.Location = new System.Drawing.Point(3, 171);
            txtDescripcion.Multiline = true;
            txtDescripcion.Name = "txtDescripcion";
            txtDescripcion.ReadOnly = true;
            txtDescripcion.ScrollBars = ScrollBars.Both;
            txtDescripcion.Size = new System.Drawing.Size(390, 50);
            txtDescripcion.TabIndex = 1;
            txtDescripcion.Text = resources.GetString("txtDescripcion.Text");
            // 
            // ewtablelayoutpanel1
            // 
            ewtablelayoutpanel1.ColumnCount = 1;
            ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            ewtablelayoutpanel1.Controls.Add(tvCuentas, 0, 0);
            ewtablelayoutpanel1.Controls.Add(txtDescripcion, 0, 1);
            ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5f);
            ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            ewtablelayoutpanel1.RowCount = 2;
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 75F));
            ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            ewtablelayoutpanel1.Size = new System.Drawing.Size(396, 224);
            ewtablelayoutpanel1.TabIndex = 2;
            // 
            // tvCuentasContables
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtablelayoutpanel1);
            Name = "tvCuentasContables";
            Size = new System.Drawing.Size(396, 224);
            ewtablelayoutpanel1.ResumeLayout(false);
            ewtablelayoutpanel1.PerformLayout();
            ResumeLayout(false);
        }


        private ImageList imageList;
        private TextBox txtDescripcion;
        private ewtablelayoutpanel ewtablelayoutpanel1;

        #endregion
    }

    #region NodoArbolCuentas

    /// <summary>
    ///     Clase que contiene los campos que se usan en arbol de cuentas en cada uno de sus nodos.
    /// </summary>
    internal class NodoArbolCuentas
    {
        #region Propiedades

        /// <summary>
        ///     Obtiene o establece el código de la cuenta que se está operando
        /// </summary>
        public string _Codigo
        {
            get { return _cCodigo; }
            set { _cCodigo = value; }
        }

        /// <summary>
        ///     Obtiene o establece el nombre de la cuenta que se está operando
        /// </summary>
        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }

        /// <summary>
        ///     Obtiene o establece la descripción de la cuenta que se está operando
        /// </summary>
        public string _Descripcion
        {
            get { return _cDescripcion; }
            set { _cDescripcion = value; }
        }

        /// <summary>
        ///     Obtiene o establece el tipo de nodo del arbol: Ej Nivel1, Nivel2,...
        /// </summary>
        public eTipoNodo _TipoNodo
        {
            get { return _eTipoNodo; }
            set { _eTipoNodo = value; }
        }

        #endregion

        #region miembros de la clase

        private string _cCodigo = "";
        private string _cNombre = "";
        private string _cDescripcion = "";
        private eTipoNodo _eTipoNodo;

        #endregion

        #region Constructores

        public NodoArbolCuentas()
        {
        }

        /// <summary>
        ///     Constructor de la clase.
        /// </summary>
        /// <param name="tcCodigo">Código a establecer a la cuenta</param>
        /// <param name="tcNombre">Nombre a establecer a la cuenta</param>
        /// <param name="tcDefinicion">Definción a establecer a la cuenta</param>
        /// <param name="teTipoNodo">Indica el tipo de nodo del árbol en donde se va a añadir</param>
        public NodoArbolCuentas(string tcCodigo, string tcNombre, string tcDefinicion, eTipoNodo teTipoNodo)
        {
            _Codigo = tcCodigo;
            _Nombre = tcNombre;
            _Descripcion = tcDefinicion;
            _TipoNodo = teTipoNodo;
        }

        #endregion
    }

    #endregion
}
