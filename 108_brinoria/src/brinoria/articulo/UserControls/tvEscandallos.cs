/*
 * Shows a component breakdown as a tree under one fixed root node, built by recursively querying
 * `Escandallos._LoadEscandal` for the child rows of each code. The caller sets
 * `_CodigoDesgloseArbol` and then calls `_Load`, which adds the icons, builds the context menu,
 * creates the root and fills the whole tree at once. Setting `_ArticuloEscandallo` afterwards
 * selects and expands a matching first-level node. If it is set before `_Load`, there are no nodes
 * yet and nothing is selected. Right-clicking a node that carries an `Escandallos` tag shows a
 * menu that opens the "ARTICULO" maintenance for that node's code.
 */
using brinoria.@global;
using System;
using System.Data;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo.UserControls
{
    public partial class tvEscandallos : UserControl
    {
        #region Miembros
        protected const string ROOT_NAME = "ESCANDALLO";
        protected const string NAME_FAKE_NODE = "...";
        protected ContextMenuStrip mnuContextual = new ContextMenuStrip();
        string _cArticuloEscandallo = string.Empty;
        string _cCodigoDesgloseArbol = string.Empty;
        #endregion

        #region Propiedades
        public string _ArticuloEscandallo
        {
            get => _cArticuloEscandallo;
            set
            {
                int nAux = 0;
               
                // Only values that parse as an int after trimming are stored; anything else is
                // ignored and the previous code stays. For example, " 120 " is stored as "120" and
                // navigated to, while "A12" changes nothing.
                if (!string.IsNullOrWhiteSpace(value) && int.TryParse(value.Trim(), out nAux))
                {
                    _cArticuloEscandallo = value.Trim();
                    _NavigateTo(_cArticuloEscandallo);

                }

            }
        }

        public string _CodigoDesgloseArbol
        {
            get => _cCodigoDesgloseArbol;
            // Setting this does not reload the tree; `_Load` must run again for a new code to take
            // effect.
            set => _cCodigoDesgloseArbol = value;
        }


        #endregion

        ewbase.ewMascara _oMascaraTpc = new ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        #region Constructores
        public tvEscandallos()
        {
            InitializeComponent();

        }
        /// <summary>
        /// `_CrearRoot` must run before `_LoadEscandallos`, because the loader adds the first level
        /// under `Nodes[0]`.
        /// </summary>
        public void _Load()
        {
            _CargarImagenes();
            _CrearMenuContextual();
            _CrearRoot();
            _LoadEscandallos();

            tvEscandal.SelectedNode = tvEscandal.Nodes[0];
            tvEscandal.Nodes[0].Expand();
        }

        #endregion

        #region Carga Arbol

        protected void _CargarImagenes()
        {

            // The order of these two adds matters: index 0 is used as every node's
            // `SelectedImageIndex` and index 1 as its `ImageIndex`.
            if (imageList != null)
            {
                //Cuando lo cargamos la primera vez lo hacemos por el codigo ya que al utilizarlo en el preacabado no nos carga la imagen si la añadimos por el desginer
                //el image .images[0] es el que está expandido
                imageList.Images.Add(brinoria.images.Properties.Resources.accounts_Selected_14);


                //el Image.images[1] es el que esta contraido
                imageList.Images.Add(brinoria.images.Properties.Resources.accounts_Level_16);
            }

        }
        protected void _CrearMenuContextual()
        {

            ToolStripMenuItem mnuItemEditar = new ToolStripMenuItem();
            mnuItemEditar.Text = "&Ir al mantenimiento";
            mnuItemEditar.Click += mnuItemEditar_Click;


            // Clearing first keeps a repeated call from stacking duplicate menu items.
            mnuContextual.Items.Clear();
            mnuContextual.Items.Add(mnuItemEditar);
         
        }

        private void mnuItemEditar_Click(object sender, EventArgs e)
        {
            // The root node has no tag, so choosing the menu item while the root is selected does
            // nothing.
            if (tvEscandal.SelectedNode != null && tvEscandal.SelectedNode.Tag != null && tvEscandal.SelectedNode.Tag is Escandallos)
            {
                Escandallos oFindEscandallo = (tvEscandal.SelectedNode.Tag) as Escandallos;


                // The button object is created only to fire its click with the maintenance name
                // and code, and it is disposed right after.
                using (brinoria.botones.Clases.btMantes be = new brinoria.botones.Clases.btMantes())
                {
                    be._NombreMante = "ARTICULO";
                    be._Codigo = oFindEscandallo._Codigo;
                    be.PerformClick();
                }


            }
        }


        protected void _CrearRoot()
        {
            tvEscandal.BeginUpdate();
            tvEscandal.Nodes.Clear();
            TreeNode root = new TreeNode(ROOT_NAME) { ImageIndex = 1, SelectedImageIndex = 0 };
            tvEscandal.Nodes.Add(root);
            tvEscandal.EndUpdate();
        }

        /// <param name="tn"> null--> Nos indica que es la primeravez que se llama al metodo recursivo y
        /// por tanto tiene que ir al node padre (tvEscandal.Nodes[0]) a limpiar nodos</param>
        protected void _LoadEscandallos(TreeNode tn = null)
        {
            // A null `tn` marks the top-level call, so only then are the root's existing children
            // removed before reloading.
            if (tn == null) { tvEscandal.Nodes[0].Nodes.Clear(); }
            Escandallos oEscandallo = new Escandallos();

            // The top level is queried with the control's own code; each deeper call uses the
            // parent node's component code. For example, code "100" may yield children 200 and
            // 300, and then 200 is queried for its own children.
            if (tn == null) { oEscandallo._CodigoDesgloseArbol = _CodigoDesgloseArbol; }
            else { oEscandallo._CodigoDesgloseArbol = ((Escandallos)tn.Tag)._Codigo; }
            DataTable dt = oEscandallo._LoadEscandal();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow Row in dt.Rows)
                {
                    Escandallos oEscan = new Escandallos();
                    // Each child object keeps the control's top-level code, not its parent's code.
                    oEscan._CodigoDesgloseArbol = _CodigoDesgloseArbol;
                    oEscan._Codigo = Row["codigo"].ToString();
                    oEscan._Definicion = Row["nombre_componente"].ToString();
                    TreeNode tNode = new TreeNode(string.Format("{0} - {1}", oEscan._Codigo, oEscan._Definicion)) { ImageIndex = 1, SelectedImageIndex = 0 };
                    tNode.Tag = oEscan;

                    if (tn == null) { tvEscandal.Nodes[0].Nodes.Add(tNode); }
                    else { tn.Nodes.Add(tNode); }

                    // The recursion is depth-first, so each node's subtree is complete before its
                    // next sibling is loaded, and the whole tree exists before anything is
                    // expanded.
                    _LoadEscandallos(tNode);

                }

            }
        }

        #endregion



        #region Eventos


        private void tvEscandal_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {

            if (e.Node == null) { return; }
            
        }

        private void tvEscandal_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The node is selected first so that `mnuItemEditar_Click` acts on the node that
                // was right-clicked.
                tvEscandal.SelectedNode = e.Node;
                if (e.Node != null && e.Node.Tag != null && e.Node.Tag is Escandallos)
                { mnuContextual.Show(this.PointToScreen(e.Location)); }
            }
        }


        #endregion


        #region Funciones 

        protected void _NavigateTo(string tcEscandal) {

            if (string.IsNullOrWhiteSpace(tcEscandal)) { return; }
            // Before `_Load` the tree has no nodes, so this returns without selecting anything.
            if (tvEscandal.Nodes.Count > 0)
            {

                if (tvEscandal.Nodes[0].Nodes != null && tvEscandal.Nodes[0].Nodes.Count > 0)
                {
                    foreach (TreeNode tn in tvEscandal.Nodes[0].Nodes)
                    {

                        // Only the first-level components under the root are searched, and the
                        // whole code stored in the node's Tag is compared. The first match wins.
                        if (tn.Tag is Escandallos && ((Escandallos)tn.Tag)._Codigo.Trim() == tcEscandal)
                        {
                            tvEscandal.SelectedNode = tn;
                            tvEscandal.SelectedNode.ExpandAll();
                            break;
                        }

                    }

                }
            }



        }


        
        #endregion



    }
}
