/*
 * Shows accounting plans, or analytic codes, in a tree that loads each node's children only when
 * the node is expanded. _Load builds a fixed root node and lists the plans under it. Every plan or
 * account node gets a placeholder child so that the tree draws an expand arrow.
 * tvPlanes_BeforeExpand then calls _TreeViewLoadSecundaria, which clears the placeholder and asks
 * the node's Tag object (PlanContable or CuentaSecundaria) for its rows. Which loader runs depends
 * on the value FUNCTIONS._ValorImputarpor returns for the company and on global settings read when
 * the control is built. A right click on a plan or account node opens a menu that leads to that
 * record's maintenance form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using System.Data;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    /// <summary>
    /// Componente visual con estructura de árbol de Plan Contable o de Código Analítico
    /// </summary>
    public partial class tvPlanesContables : UserControl
    {
        /// <summary>
        /// Text of the single top node. It has no Tag, so expanding it loads nothing and the
        /// context menu never opens for it.
        /// </summary>
        protected const string ROOT_NAME = "PLANES ANALÍTICOS";
        /// <summary>
        /// Placeholder child text. A node whose only child is this one shows an expand arrow before
        /// its real children are fetched.
        /// </summary>
        protected const string NAME_FAKE_NODE = "...";

        /// <summary>
        /// Menu filled by _CrearMenuContextual and shown by tvPlanes_NodeMouseClick. Its item acts
        /// on tvPlanes.SelectedNode, so the click handler selects the node before showing it.
        /// </summary>
        protected ContextMenuStrip mnuContextual = new ContextMenuStrip();

        #region ATRIBUTOS-PUBLICOS
        
        /// <summary>
        /// Copied, along with both desglose codes, into every PlanContable that _LoadPlanes
        /// creates, so it must be set before _Load.
        /// </summary>
        public TipoDesglosePlan _TipoArbol;

        #region PropiedadPlanContable

        /// <summary>
        /// Read once per instance as the negation of the Wl_Secunico global. Level-one accounts can
        /// expand into level-two accounts only when this is true.
        /// </summary>
        private bool _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico"));

        private string _cPlanContable = string.Empty;
        /// <summary>
        /// Setting this selects and fully expands the matching plan node. The tree must already be
        /// loaded, because _NavigateTo does nothing while the root has no children.
        /// </summary>
        public string _PlanContable
        {
            get { return _cPlanContable; }
            set
            {
                // Only values that parse as an integer after trimming are kept. For example, " 05
                // " is stored as "05" and navigated to, while "AB", blank or null leave the
                // previous value unchanged.
                int nPlan = 0;
                if (!string.IsNullOrWhiteSpace(value) && int.TryParse(value.Trim(), out nPlan))
                {
                    _cPlanContable = value.Trim();
                    _NavigateTo(_cPlanContable);
                }
            }
        }
        #endregion

        private string _cCodigoDesgloseArbol = string.Empty;
        /// <summary>
        /// Copied into each PlanContable in _LoadPlanes, so changing it after _Load has no effect
        /// until the plans are loaded again.
        /// </summary>
        public string _CodigoDesgloseArbol
        {
            get { return _cCodigoDesgloseArbol; }
            set { _cCodigoDesgloseArbol = value; }
        }

        private string _cCodigoDesgloseArbolAlternativo = string.Empty;
        /// <summary>
        /// Passed with _CodigoDesgloseArbol to each PlanContable, and likewise only read when
        /// _LoadPlanes runs.
        /// </summary>
        public string _CodigoDesgloseArbolAlternativo
        {
            get { return _cCodigoDesgloseArbolAlternativo; }
            set { _cCodigoDesgloseArbolAlternativo = value; }
        }
        #endregion

        #region ATRIBUTOS-PRIVADOS
        /// <summary>
        /// When true, and the result table has a PORCENTAJE column, that percentage is shown after
        /// the name, formatted with _oMascaraTpc.
        /// </summary>
        private bool _bDistSec = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
        private ewMascara _oMascaraTpc = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc);
        /// <summary>
        /// Company code passed to FUNCTIONS._ValorImputarpor each time a node expands.
        /// </summary>
        private string _cEmpresa       = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        #endregion

        #region METODOS-PUBLICOS
        public tvPlanesContables()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Carga de inicial del Control
        /// </summary>
        public void _Load()
        {
            // Images are loaded first because nodes refer to image indexes 0 and 1. The root must
            // exist before _LoadPlanes, which adds under Nodes[0]. Expanding the root fires
            // BeforeExpand, which skips the root because it has no Tag.
            _CargarImagenes();
            _CrearMenuContextual();
            _CrearRoot();
            _LoadPlanes();
            tvPlanes.SelectedNode = tvPlanes.Nodes[0];
            tvPlanes.Nodes[0].Expand();
        }

        #endregion

        #region METODOS-PROTECTED
        /// <summary>
        /// Carga de los distintos Nodos Planes Contables
        /// </summary>
        protected void _LoadPlanes()
        {
            // Clearing first lets this method run again without duplicating plan nodes.
            tvPlanes.Nodes[0].Nodes.Clear();

            // This instance only queries the plan list, using the current tree type and desglose
            // codes.
            PlanContable plan = new PlanContable() { _TipoArbol = _TipoArbol, _CodigoDesgloseArbol = _CodigoDesgloseArbol, _CodigoDesgloseArbolAlternativo = _CodigoDesgloseArbolAlternativo };
            DataTable dt = plan._LoadPlanes();

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    PlanContable nuevoPlan = new PlanContable() { _TipoArbol = _TipoArbol, _CodigoDesgloseArbol = _CodigoDesgloseArbol, _CodigoDesgloseArbolAlternativo = _CodigoDesgloseArbolAlternativo, _Codigo = row["CODIGO"].ToString(), _Nombre = row["NOMBRE"].ToString().Trim() };
                    String NombreAuxAMostrar = string.Empty;
                    if (_bDistSec && dt.Columns.Contains("PORCENTAJE"))
                    {
                        decimal decRepartidoSec = Convert.ToDecimal(row["PORCENTAJE"]);
                        // Three spaces separate the name from the formatted percentage, followed
                        // by " %". For example, "Ventas" becomes "Ventas   <formatted value> %".
                        NombreAuxAMostrar = nuevoPlan._Nombre + "   " + decRepartidoSec.ToString(_oMascaraTpc._Mascara_Net).Trim() + " %";
                    }
                    else
                    {
                        NombreAuxAMostrar = nuevoPlan._Nombre;
                    }
                    // Node text is "code - name", so code "01" and name "Ventas" give "01 -
                    // Ventas", and _NavigateTo matches on its first two characters. Image 1 is
                    // shown when unselected and image 0 when selected. The Tag holds the
                    // PlanContable that later expansions query.
                    TreeNode node = new TreeNode(string.Format("{0} - {1}", nuevoPlan._Codigo, NombreAuxAMostrar)) { ImageIndex = 1, SelectedImageIndex = 0, Tag = nuevoPlan };
                    TreeNode nodeFake = new TreeNode(NAME_FAKE_NODE);
                    node.Nodes.Add(nodeFake);
                    tvPlanes.Nodes[0].Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Replaces a plan node's children with its first-level secondary accounts. Does nothing
        /// unless the node's Tag is a PlanContable.
        /// </summary>
        protected void _LoadSecundarias1(TreeNode pTreeNodePadre)
        {
            if (pTreeNodePadre != null && pTreeNodePadre.Tag != null && pTreeNodePadre.Tag is PlanContable)
            {
                PlanContable planPadre = (PlanContable)pTreeNodePadre.Tag;

                // Removes the placeholder and any children from an earlier expansion, so every
                // expansion reloads from the data.
                pTreeNodePadre.Nodes.Clear();

                DataTable dt = planPadre._LoadSecundarias1();

                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    String NombreAuxAMostrar = string.Empty;
                    foreach (DataRow row in dt.Rows)
                    {
                        CuentaSecundaria cuentaSecundaria = new CuentaSecundaria();
                        cuentaSecundaria._Codigo = row["CODIGO"].ToString();
                        // Each row supplies only a code. The displayed name comes from loading the
                        // account itself, which means one load per row.
                        cuentaSecundaria._Load();

                        if (_bDistSec && dt.Columns.Contains("PORCENTAJE"))
                        {
                            decimal decRepartidoSec = Convert.ToDecimal(row["PORCENTAJE"]);
                            NombreAuxAMostrar = cuentaSecundaria._Nombre + "   " + decRepartidoSec.ToString(_oMascaraTpc._Mascara_Net).Trim() + " %";
                        }
                        else
                        {
                            NombreAuxAMostrar = cuentaSecundaria._Nombre;
                        }
                        TreeNode node = new TreeNode(string.Format("{0} - {1}", cuentaSecundaria._Codigo, NombreAuxAMostrar));
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 0;
                        node.Tag = cuentaSecundaria;
                        
                        TreeNode nodeFake = new TreeNode(NAME_FAKE_NODE);
                        // Every account gets a placeholder. _TreeViewLoadSecundaria later decides
                        // whether the account really expands or simply clears the placeholder.
                        node.Nodes.Add(nodeFake);
                        
                        pTreeNodePadre.Nodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces a level-one account node's children with its level-two accounts. It queries
        /// through the plan held by the node's parent, so it only works for accounts placed
        /// directly under a plan node.
        /// </summary>
        protected void _LoadSecundarias2(TreeNode pTreeNodePadre)
        {
            if (pTreeNodePadre != null && pTreeNodePadre.Tag != null && pTreeNodePadre.Tag is CuentaSecundaria)
            {
                pTreeNodePadre.Nodes.Clear();

                CuentaSecundaria cuenta = (CuentaSecundaria)pTreeNodePadre.Tag;

                // The parent node's Tag decides which plan answers. If it is not a PlanContable,
                // the node stays empty after clearing.
                if (pTreeNodePadre.Parent.Tag is PlanContable)
                {
                    PlanContable plan = (PlanContable)pTreeNodePadre.Parent.Tag;
                    DataTable dt = plan._LoadSecundarias2(cuenta._Codigo);

                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        String NombreAuxAMostrar = string.Empty;
                        foreach (DataRow row in dt.Rows)
                        {
                            CuentaSecundaria cuentaSecundaria = new CuentaSecundaria();
                            cuentaSecundaria._Codigo = row["CODIGO"].ToString();
                            cuentaSecundaria._Load();

                            if (_bDistSec && dt.Columns.Contains("PORCENTAJE"))
                            {
                                decimal decRepartidoSec = Convert.ToDecimal(row["PORCENTAJE"]);
                                NombreAuxAMostrar = cuentaSecundaria._Nombre + "   " + decRepartidoSec.ToString(_oMascaraTpc._Mascara_Net).Trim() + " %";
                            }
                            else
                            {
                                NombreAuxAMostrar = cuentaSecundaria._Nombre;
                            }
                            TreeNode node = new TreeNode(string.Format("{0} - {1}", cuentaSecundaria._Codigo, NombreAuxAMostrar));
                            node.ImageIndex = 1;
                            node.SelectedImageIndex = 0;
                            node.Tag = cuentaSecundaria;

                            TreeNode nodeFake = new TreeNode(NAME_FAKE_NODE);
                            node.Nodes.Add(nodeFake);

                            pTreeNodePadre.Nodes.Add(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used instead of _LoadSecundarias1 when the company value is 0. Lists a plan's analytic
        /// codes, each made of one account plus an optional second account.
        /// </summary>
        protected void _LoadCodAnalitico(TreeNode pTreeNodePadre)
        {
            if (pTreeNodePadre != null && pTreeNodePadre.Tag != null && pTreeNodePadre.Tag is PlanContable)
            {
                PlanContable plan = (PlanContable)pTreeNodePadre.Tag;

                pTreeNodePadre.Nodes.Clear();

                DataTable dt = plan._LoadCodAnalit();

                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    String NombreAuxAMostrar = string.Empty;
                    String CodigoAuxAMostrar = string.Empty;
                    
                    foreach (DataRow row in dt.Rows)
                    {
                        CuentaSecundaria cuentaSecundaria  = new CuentaSecundaria();
                        CuentaSecundaria cuentaSecundaria2 = new CuentaSecundaria();

                        cuentaSecundaria._Codigo = row["CODIGO"].ToString();
                        cuentaSecundaria._Load();
                        // CODIGO2 is optional both as a column and in each row. When it is absent
                        // or empty, the second account keeps its defaults and counts as missing
                        // below.
                        if (dt.Columns.Contains("CODIGO2") && !string.IsNullOrEmpty(Convert.ToString(row["CODIGO2"])))
                        {
                            cuentaSecundaria2._Codigo = row["CODIGO2"].ToString();
                            cuentaSecundaria2._Load();
                        }     
                   
                        // When the second account has a code, the codes are joined with a dot, so
                        // "10" and "20" give "10.20". Otherwise only the first code is shown.
                        CodigoAuxAMostrar = string.IsNullOrEmpty(cuentaSecundaria2._Codigo) ? cuentaSecundaria._Codigo.ToString().Trim() : cuentaSecundaria._Codigo.ToString().Trim() + "." + cuentaSecundaria2._Codigo.ToString().Trim();

                        if (_bDistSec && dt.Columns.Contains("PORCENTAJE"))
                        {
                            decimal decRepartidoSec = Convert.ToDecimal(row["PORCENTAJE"]);
                            NombreAuxAMostrar = (string.IsNullOrEmpty(cuentaSecundaria2._Nombre) ? cuentaSecundaria._Nombre : cuentaSecundaria._Nombre + "." + cuentaSecundaria2._Nombre) + "   " + decRepartidoSec.ToString(_oMascaraTpc._Mascara_Net).Trim() + " %";
                        }
                        else
                        {
                            NombreAuxAMostrar = string.IsNullOrEmpty(cuentaSecundaria2._Nombre)?cuentaSecundaria._Nombre:cuentaSecundaria._Nombre + "." + cuentaSecundaria2._Nombre;
                        }

                        TreeNode node = new TreeNode(string.Format("{0} - {1}", CodigoAuxAMostrar, NombreAuxAMostrar));
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 0;
                        // Only the first account goes in the Tag, so the maintenance menu and
                        // later expansion work with that account alone.
                        node.Tag = cuentaSecundaria;
                        // A non-empty tooltip stops tvPlanes_NodeMouseClick from showing the
                        // context menu, so analytic code nodes get no maintenance option.
                        node.ToolTipText = "Código analítico";
                        TreeNode nodeFake = new TreeNode(NAME_FAKE_NODE);
                        node.Nodes.Add(nodeFake);

                        pTreeNodePadre.Nodes.Add(node);
                    }
                }
            }
        }
        #endregion

        #region EVENTOS
        /// <summary>
        /// Fires every time any node is about to expand; the root has no Tag and is skipped.
        /// BeginUpdate and EndUpdate stop the tree from repainting while children are swapped.
        /// </summary>
        private void tvPlanes_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null && e.Node.Tag != null)
            {
                tvPlanes.BeginUpdate();
                _TreeViewLoadSecundaria(e.Node);
                tvPlanes.EndUpdate();
            }
        }

        /// <summary>
        /// Picks the loader from the node's Tag type and the company value. A plan loads analytic
        /// codes when the value is 0 and first-level accounts otherwise. An account expands further
        /// only when the value is 1, _lColNivel2Visible is true and the account is level one.
        /// </summary>
        protected void _TreeViewLoadSecundaria(TreeNode pTreeNodePadre)
        {
            if (pTreeNodePadre != null && pTreeNodePadre.Tag != null)
            {
                // Parent is the control's container, so the wait cursor shows over it while data
                // loads. The cursor is reset to the arrow at the end.
                Parent.Cursor = Cursors.WaitCursor;
                // Queried on every expansion, so a change to the company's setting applies to the
                // next node opened.
                int nValorImputarPor = FUNCTIONS._ValorImputarpor(_cEmpresa);
                if (pTreeNodePadre.Tag is PlanContable)
                {
                    //Cargar Secundarias
                    if (nValorImputarPor == 0)
                    {
                        _LoadCodAnalitico(pTreeNodePadre);
                    }
                    else
                    {
                        _LoadSecundarias1(pTreeNodePadre);
                    }
                }
                else
                {
                    if (nValorImputarPor == 1 && _lColNivel2Visible)
                    {
                        //Cargar Secundarias
                        if (pTreeNodePadre.Tag is CuentaSecundaria && pTreeNodePadre.Tag != null && ((CuentaSecundaria)pTreeNodePadre.Tag)._NivelCuenta == CuentaSecundaria.NivelCuenta.Nivel1)
                        {
                            _LoadSecundarias2(pTreeNodePadre);
                        }
                        else if (pTreeNodePadre.Tag is CuentaSecundaria && pTreeNodePadre.Tag != null && ((CuentaSecundaria)pTreeNodePadre.Tag)._NivelCuenta == CuentaSecundaria.NivelCuenta.Nivel2)
                        {
                            // A level-two account has no deeper level, so removing the placeholder
                            // leaves it without an expand arrow.
                            pTreeNodePadre.Nodes.Clear();
                        }
                    }
                    else
                    {
                        // When accounts do not expand past level one, removing the placeholder
                        // turns the account into a leaf.
                        pTreeNodePadre.Nodes.Clear();
                    }
                }
                Parent.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// A right click selects the clicked node first, because the menu item works on
        /// tvPlanes.SelectedNode. The menu opens only for plan or account nodes that have no
        /// tooltip.
        /// </summary>
        private void tvPlanes_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                tvPlanes.SelectedNode = e.Node;
                if (e.Node != null && e.Node.Tag != null)
                {
                    //No estamos en el nodo PLANES ANALÍTICOS
                    if (e.Node.Tag is CuentaSecundaria || e.Node.Tag is PlanContable)
                    {
                        if (string.IsNullOrEmpty(e.Node.ToolTipText))
                        {
                            mnuContextual.Show(PointToScreen(e.Location));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Navega al nodo del código de plan contable suministrado
        /// </summary>
        /// <param name="tcPlan">Código de plan contable</param>
        protected void _NavigateTo(string tcPlan)
        {
            // Does nothing until _LoadPlanes has filled the root, so setting _PlanContable before
            // _Load has no visible effect.
            if (!string.IsNullOrWhiteSpace(tcPlan) && tvPlanes.Nodes.Count > 0 &&
                tvPlanes.Nodes[0].Nodes != null && tvPlanes.Nodes[0].Nodes.Count > 0)
            {
                foreach (TreeNode tn in tvPlanes.Nodes[0].Nodes)
                {
                    // Compares the first two characters of the node text, which is the start of
                    // "code - name"; for example, "01" matches "01 - Ventas". Only the first match
                    // is selected. ExpandAll fires BeforeExpand on the plan and its children,
                    // which loads them.
                    if (tn.Text.Substring(0, 2) == tcPlan)
                    {
                        tvPlanes.SelectedNode = tn;
                        tvPlanes.SelectedNode.ExpandAll();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The order of adding fixes the indexes: the selected image is 0 and the level image is 1,
        /// as the nodes and designer settings expect.
        /// </summary>
        protected void _CargarImagenes()
        {
            if (imageList != null)
            {
                imageList.Images.Add(brinoria.images.Properties.Resources.accounts_Selected_14);
                imageList.Images.Add(brinoria.images.Properties.Resources.accounts_Level_16);
            }
        }

        protected void _CrearMenuContextual()
        {
            ToolStripMenuItem mnuItem = new ToolStripMenuItem();
            mnuItem.Text = "&Ir al mantenimiento";
            mnuItem.Click += new EventHandler(mnuItemEditar_Click);

            // Clearing first keeps repeated _Load calls from piling up menu items.
            mnuContextual.Items.Clear();
            mnuContextual.Items.Add(mnuItem);
        }

        private void mnuItemEditar_Click(object sender, EventArgs e)
        {
            if (tvPlanes.SelectedNode != null && tvPlanes.SelectedNode.Tag != null)
            {
                if (tvPlanes.SelectedNode.Tag is PlanContable)
                {
                    // Builds a new object from the Tag's code and opens its form over this
                    // control's form.
                    new PlanContable((tvPlanes.SelectedNode.Tag as PlanContable)._Codigo)._Show(ParentForm);
                }
                else if (tvPlanes.SelectedNode.Tag is CuentaSecundaria)
                {
                    new CuentaSecundaria((tvPlanes.SelectedNode.Tag as CuentaSecundaria)._Codigo)._Show(ParentForm);
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch with only the root node, removing everything below it.
        /// </summary>
        protected void _CrearRoot()
        {
            tvPlanes.BeginUpdate();
            tvPlanes.Nodes.Clear();
            TreeNode node = new TreeNode(ROOT_NAME);
            node.ImageIndex = 1;
            node.SelectedImageIndex = 0;
            tvPlanes.Nodes.Add(node);
            tvPlanes.EndUpdate();
        }
        #endregion
    }
}
