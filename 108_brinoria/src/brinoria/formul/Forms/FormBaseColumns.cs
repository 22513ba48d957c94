/*
 * Builds a checkbox tree of columns that the user can pick, with a property grid panel that starts
 * collapsed. On Load, entity definitions from the overridable _GetDatosCarga are matched against
 * the rows of ColumnDefinitionBase._GetColumns, and each match becomes a root node. Relation nodes
 * get a placeholder child and load their real children only on first expand. Subclasses plug in
 * through the empty virtual hooks, which the tree and grid event handlers call. By default only
 * leaf nodes can be checked or selected, and a parent's drawn checkbox shows whether any leaf
 * below it is checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using brinoria.formul.Clases;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class FormBaseColumns : FormDialog
    {
        /// <summary>
        /// Entities shown as root nodes; it is null until set by the constructor or by the first
        /// _Load, and a value given to the constructor is never replaced.
        /// </summary>
        private Dictionary<string, IDefEntidad> _oEntidades = null;

        private System.ComponentModel.IContainer components = null;
        protected ewsplitcontainer ewsplitcontainer1;
        protected ewTreeView ewTreeViewColums;
        protected ewPropertyGrid ewPropertyGrid;
        protected Panel panel1;

        public override _TiposAccesosPantalla _NivelAcceso
        {
            // The BajaSuscripcion level is reported as Completo, so this dialog stays fully usable
            // at that level; any other level passes through unchanged.
            get { return _TiposAccesosPantalla.BajaSuscripcion == base._NivelAcceso ? _TiposAccesosPantalla.Completo : base._NivelAcceso; }
            set { base._NivelAcceso = value; }
        }

        public FormBaseColumns()
        {
            InitializeComponent();
            // These flags turn off the base dialog's favourites, shortcut, scheduled-task, access
            // and duplicate options for this dialog.
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarDuplicarListado = false;
        }

        public FormBaseColumns(Dictionary<string, IDefEntidad> toEntidades) : this()
        {
            // Only the entities here become roots, but _Load still returns early when
            // _GetDatosCarga yields an empty dictionary.
            _oEntidades = toEntidades;
        }

        protected virtual void _AfterLoad() { }

        protected virtual Dictionary<string, IDefEntidad> _GetDatosCarga()
        {
            return new Dictionary<string, IDefEntidad>();
        }

        protected virtual List<TreeNode> _GetNodosAdicionales()
        {
            return new List<TreeNode>();
        }

        protected virtual void _MarcaNodos() { }

        protected virtual TreeNode _CheckNodo(TreeNode toNodoIni, String tcCodigo, bool tlChecked = false)
        {
            return toNodoIni;
        }

        /// <summary>
        /// Returns null when the row's CONDICION fails, and every caller skips a null node. Root
        /// nodes take the dictionary key as both name and code. Other nodes take the column code.
        /// </summary>
        protected virtual TreeNode _CreateNode(string tckey, DataRow toRow, List<ColumnDefEntidad> toListDefEntidad, Boolean tlInicial = false, Boolean tlUnico = false)
        {
            TreeNode loNode = null;
            if (_ValidateCondition(Convert.ToString(toRow["CONDICION"])))
            {
                loNode = new TreeNode();
                ColumnDefinitionBase loColDef = _GetColumDefinition(toRow, toListDefEntidad, tlInicial);
                if (tlInicial)
                {
                    loColDef._Codigo = tckey;
                    loNode.Name = tckey;
                }
                else
                {
                    loNode.Name = loColDef._Codigo;
                }
                loNode.Text = loColDef._Titulo;
                loNode.Tag = loColDef;
                if (tlInicial || loColDef._HasRelacion)
                {
                    loNode.ForeColor = System.Drawing.Color.Gray;
                    // The empty placeholder child makes the expand glyph appear;
                    // ewTreeViewColums_BeforeExpand swaps it for the real children.
                    loNode.Nodes.Add(new TreeNode());
                }
            }
            return loNode;
        }

        private bool _ValidateCondition(String tcCondition)
        {
            tcCondition = tcCondition.Trim();
            // A blank condition (a DBNull value also becomes "" through Convert.ToString) always
            // passes. Otherwise Menu50._EvaluarCondicion decides.
            return string.IsNullOrEmpty(tcCondition) || (!string.IsNullOrEmpty(tcCondition) && Menu50._EvaluarCondicion(tcCondition, ""));
        }

        protected virtual ColumnDefinitionBase _GetColumDefinition(DataRow toRow, List<ColumnDefEntidad> toListDefEntidad, bool tlInicial)
        {
            return new ColumnDefinitionBase(toRow, tlInicial) { _ListPath = toListDefEntidad };
        }

        protected virtual void _TreeViewMouseClick(TreeNode toNode) { }

        protected virtual void _TreeViewBeforeExpand(TreeNode toNode) { }

        protected virtual void _TreeViewBeforeSelect() { }

        protected virtual bool _TreeViewBeforeCheck(TreeNode toNode)
        {
            // Returning true cancels the check, so by default parents, including unexpanded
            // relation nodes that hold only a placeholder, cannot be checked.
            return toNode.Nodes.Count > 0;
        }

        protected virtual void _PropertyGridPropertyValueChanged(GridItem toChangedItem) { }

        protected virtual void _TreeViewAfterCheck(TreeNode toNode) { }

        protected bool _ValidaLimiteNavegavilidad(TreeNode toNodeParent, TreeNode toNode)
        {
            int lnCont = 0;
            // Starts the depth counter at zero for overrides that count levels; the default
            // overload accepts every node.
            return _ValidaLimiteNavegavilidad(toNodeParent, toNode, ref lnCont);
        }

        protected virtual bool _ValidaLimiteNavegavilidad(TreeNode toNodeParent, TreeNode toNode, ref int tnCont)
        {
            return true;
        }

        private void FormListadosAddColumns_Load(object sender, EventArgs e)
        {
            // The tree is filled before _AfterLoad runs. Owner drawing is switched on only after
            // both, so the custom painting applies once the nodes exist.
            _Load(_GetDatosCarga());
            _AfterLoad();
            ewTreeViewColums.DrawMode = TreeViewDrawMode.OwnerDrawText;
            ewTreeViewColums.DrawNode += ewTreeViewColums_DrawNode;
        }

        private void _Load(Dictionary<string, IDefEntidad> toDicEntidades)
        {
            // Nothing is built from an empty load result, even when _oEntidades already holds
            // entities.
            if (toDicEntidades.Count <= 0) return;

            List<TreeNode> loListNodes = new List<TreeNode>();
            List<IDefEntidad> loListDefEntidad = toDicEntidades.Select(loKeyValue => loKeyValue.Value).ToList();

            if (_oEntidades == null) _oEntidades = toDicEntidades;
            // Column rows come from the loaded values, so an entity held in _oEntidades but absent
            // from that load finds no row and gets no node.
            DataTable ldtDatos = ColumnDefinitionBase._GetColumns(loListDefEntidad);

            //lista de entidades para obtener las columnas
            foreach (KeyValuePair<string, IDefEntidad> loDefs in _oEntidades)
            {
                // The match is on database, table and field, each trimmed from the row, and the
                // first matching row wins.
                DataRow loRow = ldtDatos.AsEnumerable().Where(loRowEnt => (loDefs.Value._DB == (Convert.ToString(loRowEnt["BASEDATOS"])).Trim() && loDefs.Value._Tabla == (Convert.ToString(loRowEnt["TABLA"])).Trim()) && loDefs.Value._Campo == (Convert.ToString(loRowEnt["CAMPO"])).Trim()).FirstOrDefault();
                if (loRow != null)
                {
                    var loListMismaEntidad = _oEntidades.Where(loDefsUnico => (loDefsUnico.Value._DB == (Convert.ToString(loRow["BASEDATOS"])).Trim()) && loDefsUnico.Value._Tabla == (Convert.ToString(loRow["TABLA"])).Trim() && loDefs.Value._Campo == (Convert.ToString(loRow["CAMPO"])).Trim() && loDefsUnico.Key != loDefs.Key).Select(loDefsUnico => loDefsUnico.Key).ToList();
                    TreeNode loNodo = _CreateNode(loDefs.Key, loRow, new List<ColumnDefEntidad>(), true, loListMismaEntidad.Count > 0);
                    if (loNodo != null) loListNodes.Add(loNodo);
                }
            }

            if (loListNodes != null)
            {
                // Roots are sorted by their titles first. The extra nodes are appended afterwards
                // in the order the override gives, so they always follow the sorted roots.
                loListNodes = (from loNodo in loListNodes orderby loNodo.Text select loNodo).ToList();
                loListNodes.AddRange(_GetNodosAdicionales());
                ewTreeViewColums.BeginUpdate();
                loListNodes.ForEach(f => ewTreeViewColums.Nodes.Add(f));
                ewTreeViewColums.EndUpdate();
                // _MarcaNodos runs after the nodes are attached, so overrides can find and check
                // them in the tree.
                _MarcaNodos();
            }
        }

        private void ewTreeViewColums_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Font loNodeFont = e.Node.NodeFont == null ? ewTreeViewColums.Font : e.Node.NodeFont;
            // Checked, unselected leaves are painted in their own ForeColor; all other text is
            // painted black.
            Brush loForeColor = e.Node.Checked && e.Node.Nodes.Count == 0 && !e.Node.IsSelected ? new SolidBrush(e.Node.ForeColor) : Brushes.Black;
            if (e.Node.Nodes.Count > 0)
            {
                bool llHasSelectedChild = _HasSelectedChilds(e.Node.Nodes);
                // For parent nodes, a disabled checkbox is drawn 12 px left of the text bounds,
                // and it is ticked when any leaf below is checked.
                var loPoint = new System.Drawing.Point(e.Bounds.Location.X - 12, e.Bounds.Location.Y + 3);
                CheckBoxRenderer.DrawCheckBox(e.Graphics, loPoint, e.Bounds, "", loNodeFont, false, llHasSelectedChild ? CheckBoxState.CheckedDisabled : CheckBoxState.UncheckedDisabled);
            }

            // Text is drawn only for nodes whose bounds have a non-negative X.
            if (e.Bounds.Location.X >= 0)
            {
                e.Bounds.Offset(30, 0);
                e.Graphics.DrawString(e.Node.Text, loNodeFont, loForeColor, e.Bounds);
            }
        }

        private bool _HasSelectedChilds(TreeNodeCollection toNodes)
        {
            foreach (TreeNode loNodo in toNodes)
            {
                // Recurses depth first and stops at the first checked leaf. A placeholder child
                // counts as an unchecked leaf.
                if ((loNodo.Checked && loNodo.Nodes.Count == 0) || (loNodo.Nodes.Count > 0 && _HasSelectedChilds(loNodo.Nodes))) return true;
            }
            return false;
        }

        /// <summary>
        /// Follows a path of codes from a root node. For codes A, B, C it finds root A among the
        /// top-level nodes only, expands it (which loads its children), then calls the virtual
        /// _CheckNodo with key "A_B" and false, then with "A_B_C" and true. It stops early if an
        /// override returns null.
        /// </summary>
        private void _CheckNodo(List<ColumnDefEntidad> toList)
        {
            if (toList.Count > 0)
            {
                TreeNode loNode;
                TreeNode[] loNods = ewTreeViewColums.Nodes.Find(toList[0]._Codigo, false);
                if (loNods.Length == 0) return;
                loNode = loNods[0];
                loNods[0].Expand();
                string lcKey = toList[0]._Codigo;
                for (int i = 1; i < toList.Count && loNode != null; i++)
                {
                    lcKey += "_" + toList[i]._Codigo;
                    loNode = _CheckNodo(loNode, lcKey, (i == toList.Count - 1));
                }
            }
        }

        private void ewTreeViewColums_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            _TreeViewMouseClick(e.Node);
        }

        private void ewTreeViewColums_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Parent nodes are never selected: the hook runs, then the selection is cancelled, so
            // only leaves reach the selected state.
            if (e.Node.Nodes.Count <= 0) return;
            _TreeViewBeforeSelect();
            e.Cancel = true;
        }

        private void ewTreeViewColums_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Nodes whose Tag is not a ColumnDefinitionBase, such as extra nodes that lack one,
            // expand without lazy loading.
            if (e.Node.Tag is ColumnDefinitionBase)
            {
                var oColDef = (ColumnDefinitionBase)e.Node.Tag;
                if (!oColDef._IsLoad)
                {
                    ewTreeViewColums.BeginUpdate();
                    // Clearing drops the placeholder before the real child columns are added under
                    // the parent's path.
                    e.Node.Nodes.Clear();
                    foreach (DataRow loRow in oColDef._GetColumns().Rows)
                    {
                        TreeNode loNode = _CreateNode("", loRow, oColDef._ListPath);
                        if (loNode != null)
                        {
                            // When the navigation limit is reached, the child loses its
                            // placeholder, so it shows no expand glyph and cannot be drilled into
                            // further.
                            if (!_ValidaLimiteNavegavilidad(e.Node, loNode)) loNode.Nodes.Clear();
                            e.Node.Nodes.Add(loNode);
                        }
                    }
                    ewTreeViewColums.EndUpdate();
                }
                _TreeViewBeforeExpand(e.Node);
                // Marked loaded after the hook runs, so later expands skip the rebuild and keep
                // the user's check marks.
                oColDef._IsLoad = true;
            }
        }

        private void ewTreeViewColums_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = _TreeViewBeforeCheck(e.Node);
        }

        private void ewPropertyGrid_PropertyValueChanged(object toObject, PropertyValueChangedEventArgs e)
        {
            _PropertyGridPropertyValueChanged(e.ChangedItem);
        }

        private void ewTreeViewColums_AfterCheck(object sender, TreeViewEventArgs e)
        {
            _TreeViewAfterCheck(e.Node);
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally and reports OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The property grid panel starts collapsed. The tree uses checkboxes, and every tree, grid
        /// and Load handler used above is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBaseColumns));
            this.ewsplitcontainer1 = new brinoria.objetos.ewsplitcontainer();
            this.ewTreeViewColums = new brinoria.objetos.ewTreeView();
            this.ewPropertyGrid = new brinoria.objetos.ewPropertyGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).BeginInit();
            this.ewsplitcontainer1.Panel1.SuspendLayout();
            this.ewsplitcontainer1.Panel2.SuspendLayout();
            this.ewsplitcontainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(402, 523);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(130, 359);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(276, 523);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewsplitcontainer1
            // 
            this.ewsplitcontainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitcontainer1.Location = new System.Drawing.Point(0, 0);
            this.ewsplitcontainer1.Name = "ewsplitcontainer1";
            // 
            // ewsplitcontainer1.Panel1
            // 
            this.ewsplitcontainer1.Panel1.Controls.Add(this.ewTreeViewColums);
            this.ewsplitcontainer1.Panel1MinSize = 385;
            // 
            // ewsplitcontainer1.Panel2
            // 
            this.ewsplitcontainer1.Panel2.Controls.Add(this.ewPropertyGrid);
            this.ewsplitcontainer1.Panel2Collapsed = true;
            this.ewsplitcontainer1.Panel2MinSize = 0;
            this.ewsplitcontainer1.Size = new System.Drawing.Size(534, 515);
            this.ewsplitcontainer1.SplitterDistance = 387;
            this.ewsplitcontainer1.TabIndex = 6;
            // 
            // ewTreeViewColums
            // 
            this.ewTreeViewColums.BackColor = System.Drawing.SystemColors.Window;
            this.ewTreeViewColums.CheckBoxes = true;
            this.ewTreeViewColums.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTreeViewColums.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTreeViewColums.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewTreeViewColums.Location = new System.Drawing.Point(0, 0);
            this.ewTreeViewColums.Name = "ewTreeViewColums";
            this.ewTreeViewColums.Size = new System.Drawing.Size(534, 515);
            this.ewTreeViewColums.TabIndex = 1;
            this.ewTreeViewColums.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.ewTreeViewColums_BeforeCheck);
            this.ewTreeViewColums.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ewTreeViewColums_AfterCheck);
            this.ewTreeViewColums.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.ewTreeViewColums_BeforeExpand);
            this.ewTreeViewColums.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.ewTreeViewColums_BeforeSelect);
            this.ewTreeViewColums.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ewTreeViewColums_NodeMouseClick);
            // 
            // ewPropertyGrid
            // 
            this.ewPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.ewPropertyGrid.Name = "ewPropertyGrid";
            this.ewPropertyGrid.Size = new System.Drawing.Size(443, 515);
            this.ewPropertyGrid.TabIndex = 4;
            this.ewPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ewPropertyGrid_PropertyValueChanged);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 515);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(534, 64);
            this.panel1.TabIndex = 6;
            // 
            // FormBaseColumns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 579);
            this.Controls.Add(this.ewsplitcontainer1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(550, 617);
            this.Name = "FormBaseColumns";
            this.Text = "Añadir columnas al listado";
            this.Load += new System.EventHandler(this.FormListadosAddColumns_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewsplitcontainer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewsplitcontainer1.Panel1.ResumeLayout(false);
            this.ewsplitcontainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).EndInit();
            this.ewsplitcontainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
