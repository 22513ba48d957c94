/*
 * Lets the user pick extra columns for a listing from a tree of entity fields, edit the chosen
 * column in a property grid and apply the result through a ManagerColumns. The tree is built
 * through the base form, which calls back into the overrides here to get the entity definitions,
 * create nodes and column definitions, and react to expand, click, select and check events.
 * Checking or unchecking a node adds or removes its ColumnDefinition in the presentation
 * dictionary taken from the manager. Nodes that must stay with it (parent entity columns, paired
 * postal code and town fields) are added or removed along with it. On load, _MarcaNodos re-checks
 * the saved columns through _CheckNodo, which raises _bCheckingNode so _TreeViewAfterCheck keeps
 * their stored positions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.formul.Clases;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;

namespace brinoria.formul.Forms
{   
    public partial class FormListadoAddColumns : FormBaseColumns
    {
        #region Fields & properties

        /// <summary>
        /// Supplies the listing, column validation, the last used position and the Google Maps
        /// config manager; most members dereference it, so they need the constructor that takes a
        /// manager.
        /// </summary>
        private ManagerColumns _oManager = null;
        /// <summary>
        /// Columns of the current presentation keyed by _Codigo; every ColumnDefinition built or
        /// restored here gets this same dictionary as its _ColumnsList.
        /// </summary>
        private Dictionary<string, ColumnDefinition> _oPresentacion = new Dictionary<string, ColumnDefinition>();
        /// <summary>
        /// Codes of nodes checked in this session plus their parent columns; the uncheck logic
        /// reads it to decide whether a postal code and town pair can be dropped.
        /// </summary>
        private Dictionary<string, ColumnDefinition> _oCheckedNodes = new Dictionary<string, ColumnDefinition>();
        /// <summary>
        /// True only while _CheckNodo sets Checked from code, so _TreeViewAfterCheck does not give
        /// the column a new position.
        /// </summary>
        private bool _bCheckingNode = false;
        private ColumnDefinition _oColumn = null;
        /// <summary>
        /// Set by the Apply button so that callers can tell a refresh was requested.
        /// </summary>
        public bool _IsApply = false;

        /// <summary>
        /// Column to preselect in the tree once _MarcaNodos has run.
        /// </summary>
        public ColumnDefinition _Column
        {
            get { return _oColumn; }
            set { _oColumn = value; }
        }
        public Dictionary<string, ColumnDefinition> _Presentacion
        {
            get { return _oPresentacion; }
            set { _oPresentacion = value; }
        }
        public IListados _Listado
        {
            get { return _oManager._Listado; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless constructor used by the designer; it leaves _oManager null.
        /// </summary>
        public FormListadoAddColumns()
            : base()
        {
            InitializeComponent();
        }
        public FormListadoAddColumns(ManagerColumns toManager)
            : this()
        {
            _oManager = toManager;
            _oPresentacion = toManager._PresentacionActual;

            // Title becomes "<designer title>: <listing name>".
            this.Text = string.Format("{0}: {1}", this.Text, _Listado._Nombre);

            ewPropertyGrid.PropertySort = PropertySort.CategorizedAlphabetical;
            // The legend swatch uses the same colour that _TreeViewAfterCheck gives checked nodes,
            // which pairs it with the label "Columnas personalizadas por el usuario".
            ewLeyenda.BackColor = ManagerColumns._Color;
        }


        #endregion

        #region Override
        /// <summary>
        /// Keeps only entity definitions whose key is a column of the listing's original result;
        /// with result columns A, B and definitions A, C only A remains. The cast requires the
        /// listing to be a Listados.
        /// </summary>
        protected override Dictionary<string, IDefEntidad> _GetDatosCarga()
        {
            return ((Listados)this._Listado)._GetDefEntidades("").Where(loKeyPair => _oManager._Listado._ResultadoOriginal.Columns.Contains(loKeyPair.Key))
            .ToDictionary(f => f.Key, f => f.Value);
        }
        /// <summary>
        /// Rows whose CAMPO fails _ValidaColumna get no node. The base is always called with
        /// tlUnico false; here tlUnico only decides whether the saved title is appended, e.g.
        /// "Cliente" with a saved title "Cliente final" shows "Cliente (Cliente final)".
        /// </summary>
        protected override TreeNode _CreateNode(string tckey, DataRow toRow, List<ColumnDefEntidad> toListDefEntidad, bool tlInicial = false, bool tlUnico = false)
        {
            TreeNode loNode = null;
            if (_oManager._ValidaColumna(Convert.ToString(toRow["CAMPO"])))
            {
                loNode = base._CreateNode(tckey, toRow, toListDefEntidad, tlInicial, false);
                if (loNode != null & tlUnico && !string.IsNullOrEmpty(tckey) && _oPresentacion.ContainsKey(tckey)) 
                {
                    loNode.Text = loNode.Text + " (" + _oPresentacion[tckey]._Titulo + ")";
                }
            }
            return loNode;
        }
        protected override void _MarcaNodos()
        {
            // Only presentation columns reached through at least one entity have a path to walk.
            var loListCD = (from loCol in this._oPresentacion where loCol.Value._ListPath.Count > 0 select loCol.Value).ToList();
            if (ewTreeViewColums.Nodes.Count > 0)
            {
                // Suspends repainting while many nodes are expanded and checked.
                this.ewTreeViewColums.BeginUpdate();
                if (loListCD.Count > 0)
                {
                    loListCD.ForEach(f =>
                    {
                        _CheckNodo(f._ListPath);
                    });
                }
                else
                {
                    // With nothing saved, the first root is expanded so the first level is
                    // visible.
                    ewTreeViewColums.Nodes[0].Expand();
                }
                this.ewTreeViewColums.EndUpdate();
            }

            // After marking, the preselected column is found anywhere in the tree by code,
            // selected and loaded into the grid as editable.
            if (_Column != null)
            {
                TreeNode[] children = ewTreeViewColums.Nodes.Find(_Column._Codigo, true);
                if (children.Length > 0)
                {
                    this.ewTreeViewColums.Focus();
                    ewTreeViewColums.SelectedNode = children[0];
                    this.ewTreeViewColums.Select();
                    _SetPropertyGrid((ColumnDefinition)children[0].Tag, true);
                }
            }
        }
        /// <summary>
        /// Finds the grid's sub-control whose type name is DocComment, sets its Lines property to 4
        /// and its base type's private userSized field to true through reflection; any exception is
        /// swallowed, leaving the grid as it was.
        /// </summary>
        protected override void _AfterLoad()
        {
            try
            {
                Control loControl = ewPropertyGrid.__GetSubControls().ToList().Where(loSubControl => loSubControl.GetType().Name == "DocComment").FirstOrDefault();
                if (loControl != null)
                {
                    Type loType = loControl.GetType();
                    loType.GetProperty("Lines").SetValue(loControl, 4, null);
                    loType.BaseType.GetField("userSized", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loControl, true);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs before a node expands and gives it and its children a Google Maps config. A postal
        /// code node with a configured config reuses it; otherwise the children must contain
        /// exactly two maps-capable fields with _NTipoCampo above zero, one of type 1 and one of
        /// type 2. E.g. children typed 0, 1, 2 with the last two capable yield a config built from
        /// the type 1 and type 2 columns; capable types 1, 1, 2 count three and yield none.
        /// </summary>
        private void _CargaGoogleMapsManager(TreeNode toNode) 
        {
            GoogleMapsConfig loConfig = null;
                     
            ColumnDefinition loColNode = (ColumnDefinition)toNode.Tag;
            List<ColumnDefinition> loLista = new List<ColumnDefinition>();
            List<ColumnDefinition> loColumnsGoogleMaps = new List<ColumnDefinition>();

            foreach (TreeNode lo in toNode.Nodes)
            {
                loLista.Add((ColumnDefinition)lo.Tag);
            }


            if (loColNode._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal && loColNode._GoogleMapsConfig._IsConfigured)
            {
                loConfig = loColNode._GoogleMapsConfig;
            }
            else
            {
                loColumnsGoogleMaps = loLista.Where(loCol => loCol._PermiteGoogleMaps && loCol._NTipoCampo > 0).ToList();

                if (loColumnsGoogleMaps.Count() == 2 &&
                    loColumnsGoogleMaps.Where(f => f._NTipoCampo == 1).Count() > 0 &&
                    loColumnsGoogleMaps.Where(f => f._NTipoCampo == 2).Count() > 0)
                {
                    loConfig = _oManager._GoogleMapsConfigManager._AddConfig(loColumnsGoogleMaps.Where(f => f._NTipoCampo == 1).First(),
                        loColumnsGoogleMaps.Where(f => f._NTipoCampo == 2).First());
                }
            }

            if (loConfig != null)
            {
                if (loColNode._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal)
                {
                    loColNode._GoogleMapsConfig = loConfig;

                    // The node is looked up again by code across the whole tree; its children get
                    // the config only when it has a parent.
                    TreeNode[] loNodeCp = ewTreeViewColums.Nodes.Find(loColNode._Codigo, true);

                    if (loNodeCp.Length > 0 && loNodeCp[0].Parent != null)
                    {
                        foreach (var loItemNodo in loNodeCp[0].Nodes)
                        {
                            ((ColumnDefinition)((TreeNode)loItemNodo).Tag)._GoogleMapsConfig = loConfig;
                        }
                    }
                }

                // Every child collected above shares the same config object.
                foreach (var loCol in loLista)
                {
                    loCol._GoogleMapsConfig = loConfig;
                }
            }
        }
        /// <summary>
        /// Links the new definition to the shared presentation and to its entity path. The
        /// navigation title exists only for nested columns: NOMBREMANTE " Clientes " becomes "Ver
        /// clientes".
        /// </summary>
        protected override ColumnDefinitionBase _GetColumDefinition(DataRow toRow, List<ColumnDefEntidad> toListDefEntidad, bool tlInicial = false)
        {
            ColumnDefinition loCol = new ColumnDefinition(toRow, tlInicial);

            string lcMante = Convert.ToString(toRow["NOMBREMANTE"]).Trim().ToLower();

            loCol._ColumnsList = _oPresentacion;
            loCol._ListPath = toListDefEntidad;
            loCol._TituloNavegacion = toListDefEntidad.Count > 0 ? string.Format("Ver {0}", lcMante) : string.Empty;

            return loCol;
        }
        protected override void _TreeViewBeforeExpand(TreeNode toNode)
        {
            // The maps config is prepared before the children become visible.
            _CargaGoogleMapsManager(toNode);
        }
        protected override void _TreeViewMouseClick(TreeNode toNode)
        {
            // A node with children clears the grid; a leaf shows its definition, editable only
            // while it is checked.
            _SetPropertyGrid(toNode.Nodes.Count > 0 ? null : (ColumnDefinition)toNode.Tag, toNode.Checked);
        }
        protected override void _TreeViewBeforeSelect()
        {
            // Clears the grid so that the previous selection cannot be edited while the selection
            // changes.
            _SetPropertyGrid(null, false);
        }
        /// <summary>
        /// Walks up while the node and its parent share a non-empty _Mante and the parent is not
        /// top level, counting each match in tnCont. Starting from 0, the third consecutive match
        /// makes tnCont 3 and returns false; any mismatch or a top-level parent returns true.
        /// tnCont is by ref, so the caller sees the count.
        /// </summary>
        protected override bool _ValidaLimiteNavegavilidad(TreeNode toNodeParent, TreeNode toNode, ref int tnCont)
        {
            ColumnDefinition loColParent = (ColumnDefinition)toNodeParent.Tag;
            ColumnDefinition loCol = (ColumnDefinition)toNode.Tag;

            if (!string.IsNullOrEmpty(loCol._Mante) && loCol._Mante == loColParent._Mante && toNodeParent.Parent != null)
            {
                tnCont++;
                if (tnCont >= 3)
                    return false;
                else
                    return _ValidaLimiteNavegavilidad(toNodeParent.Parent, toNodeParent, ref tnCont);
            }

            return true;
        }
        /// <summary>
        /// Special properties are reset before the grid shows the object; null empties the grid.
        /// </summary>
        private void _SetPropertyGrid(ColumnDefinition toColumDefinition, bool tlEnabled)
        {
            if (toColumDefinition != null)
            {
                toColumDefinition._ResetSpecialProperties();
            }

            ewPropertyGrid.SelectedObject = toColumDefinition;
            ewPropertyGrid.Enabled = tlEnabled;
        }
        protected override void _TreeViewAfterCheck(TreeNode toNode)
        {
            bool lbVisible = true;
            ColumnDefinition loDef = (ColumnDefinition)toNode.Tag;
            ColumnDefinition loNodoParent;

            // A user check appends the column after the last position; a check from _CheckNodo
            // keeps the saved one. Both the checked set and the presentation ignore duplicates.
            if (toNode.Checked)
            {
                if (!_bCheckingNode)
                {
                    loDef._Posicion = _oManager._GetLastPosicion() + 1;
                }
                loDef._Visible = true;
                if (!_oCheckedNodes.ContainsKey(loDef._Codigo))
                {
                    _oCheckedNodes.Add(loDef._Codigo, loDef);
                }

                if (!_oPresentacion.ContainsKey(loDef._Codigo))
                {
                    _oPresentacion.Add(loDef._Codigo, loDef);
                }

                toNode.ForeColor = ManagerColumns._Color;

                // Requires the node to have a parent. The parent column is recorded hidden, at
                // position 0 and excluded from report and CSV output; it enters the presentation
                // only when its _Entidad differs from its _Codigo.
                loNodoParent = (ColumnDefinition)toNode.Parent.Tag;
                loNodoParent._Visible = false;
                loNodoParent._IncluirSageReports = ColumnDefinition.Activo.No;
                loNodoParent._IncluirExportacionCSV = ColumnDefinition.Activo.No;
                loNodoParent._Posicion = 0;

                if (!_oCheckedNodes.ContainsKey(loNodoParent._Codigo))
                {
                    _oCheckedNodes.Add(loNodoParent._Codigo, loNodoParent);
                }

                if (loNodoParent._Entidad != loNodoParent._Codigo && !_oPresentacion.ContainsKey(loNodoParent._Codigo))
                {
                    _oPresentacion.Add(loNodoParent._Codigo, loNodoParent);
                }

                // For a postal code the partner is the config's town column, for a town its postal
                // code column; the partner is added hidden if not yet present. Any other column is
                // registered with the config manager instead.
                if (loDef._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal || loDef._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion)
                {
                    if (loDef._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal)
                        loNodoParent = loDef._GoogleMapsConfig._ColumnPoblacion;
                    else
                        loNodoParent = loDef._GoogleMapsConfig._ColumnCP;

                    if (loNodoParent != null && !_oPresentacion.ContainsKey(loNodoParent._Codigo))
                    {
                        loNodoParent._Visible = false;
                        loNodoParent._IncluirSageReports = ColumnDefinition.Activo.No;
                        loNodoParent._Posicion = 0;

                        _oPresentacion.Add(loNodoParent._Codigo, loNodoParent);
                    }
                }
                else
                {
                    _oManager._GoogleMapsConfigManager._SetColumn(loDef);
                }
            }
            else
            {
                // Unchecking restores the report and CSV inclusion flags and drops the column from
                // the checked set; lbRemovePresentacion records whether anything left the
                // presentation.
                _oCheckedNodes.Remove(loDef._Codigo);
                bool lbRemovePresentacion = false;
                loDef._IncluirSageReports = ColumnDefinition.Activo.Si;
                loDef._IncluirExportacionCSV = ColumnDefinition.Activo.Si;

                // A town whose config's postal code has a different parent and which is not the
                // config's own town column leaves the presentation. When neither column of the
                // pair is still checked, maps are switched off, both columns are removed and the
                // config on the postal code's parent is cleared.
                if (loDef._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion && loDef._GoogleMapsConfig._ColumnCP._GetCodigoParent() != loDef._GetCodigoParent() &&
                    loDef._GoogleMapsConfig._ColumnPoblacion != loDef)
                {
                    _oPresentacion.Remove(loDef._Codigo);

                    ColumnDefinition loColPoblacion = loDef._GoogleMapsConfig._ColumnPoblacion;
                    ColumnDefinition loColCP = loDef._GoogleMapsConfig._ColumnCP;

                    if (!_oCheckedNodes.ContainsKey(loColPoblacion._Codigo) && !_oCheckedNodes.ContainsKey(loColCP._Codigo))
                    {
                        loDef._GoogleMaps = ColumnDefinition.Activo.No;

                        if (_oPresentacion.ContainsKey(loColCP._Codigo))
                        {
                            _oPresentacion.Remove(loColCP._Codigo);
                        }

                        if (_oPresentacion.ContainsKey(loColPoblacion._Codigo))
                        {
                            _oPresentacion.Remove(loColPoblacion._Codigo);
                        }

                        if (_oPresentacion.ContainsKey(loColCP._GetCodigoParent()))
                        {
                            _oPresentacion[loColCP._GetCodigoParent()]._GoogleMapsConfig = null;
                        }

                        lbRemovePresentacion = true;
                    }
                }
                else if ((loDef._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal || loDef._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion) && loDef._GoogleMapsConfig._IsConfigured)
                {
                    loDef._Visible = false;


                    ColumnDefinition loColPoblacion = _oPresentacion.Values.Where(loCol => loCol._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion &&
                        loCol._GetCodigoParent() == loDef._GoogleMapsConfig._ColumnCP._Codigo).FirstOrDefault();

                    loNodoParent = loDef._GoogleMapsConfig._ColumnPoblacion;
                    
                    ColumnDefinition loColCP = loDef._GoogleMapsConfig._ColumnCP;

                    if (loColPoblacion == null && !_oCheckedNodes.ContainsKey(loNodoParent._Codigo) && !_oCheckedNodes.ContainsKey(loColCP._Codigo))
                    {

                        loDef._GoogleMaps = ColumnDefinition.Activo.No;

                        if (_oPresentacion.ContainsKey(loNodoParent._Codigo))
                        {
                            _oPresentacion.Remove(loNodoParent._Codigo);
                        }

                        if (_oPresentacion.ContainsKey(loColCP._Codigo))
                        {
                            _oPresentacion.Remove(loColCP._Codigo);
                        }

                        if (_oPresentacion.ContainsKey(loColCP._GetCodigoParent()))
                        {
                            _oPresentacion[loColCP._GetCodigoParent()]._GoogleMapsConfig = null;
                        }

                        lbRemovePresentacion = true;
                    }
                }
                else
                {
                    // Ordinary columns are simply removed.
                    _oPresentacion.Remove(loDef._Codigo);
                    lbRemovePresentacion = true;
                }

                loNodoParent = (ColumnDefinition)toNode.Parent.Tag;

                // lbVisible is the AND of every sibling's _PermiteNavegacion: flags true and false
                // give false.
                foreach (TreeNode loItem in toNode.Parent.Nodes)
                {
                    ColumnDefinition loItemDef = (ColumnDefinition)loItem.Tag;
                    lbVisible &= loItemDef._PermiteNavegacion;
                }

                // The parent stops counting as checked; it leaves the presentation only if this
                // uncheck removed something and it is not a top-level entity column.
                if (!lbVisible)
                {
                    if (this._oCheckedNodes.ContainsKey(loNodoParent._Codigo))
                    {
                        this._oCheckedNodes.Remove(loNodoParent._Codigo);
                    }
                    if (lbRemovePresentacion && loNodoParent._Entidad != loNodoParent._Codigo && _oPresentacion.ContainsKey(loNodoParent._Codigo))
                    {
                        _oPresentacion.Remove(loNodoParent._Codigo);
                    }
                }

                // Every uncheck path unregisters the column and restores the tree's default
                // colour.
                _oManager._GoogleMapsConfigManager._RemoveColumn(loDef);

                toNode.ForeColor = ewTreeViewColums.ForeColor;

            }
        }

        private void ewBtRefresh_Click(object sender, EventArgs e)
        {
            // Flags the apply before asking the manager to refresh.
            _IsApply = true;
            _oManager._Refresh();
        }
        /// <summary>
        /// Finds the first path element among root nodes only, then builds each next key by joining
        /// codes with "_": path CLI, DIR, CP looks for "CLI_DIR" under CLI, then "CLI_DIR_CP",
        /// checking only the last. A missing level returns null and ends the walk.
        /// </summary>
        private void _CheckNodo(List<ColumnDefEntidad> toList)
        {
            if (toList.Count > 0)
            {
                TreeNode loNodoIni;
                TreeNode[] loChildren = ewTreeViewColums.Nodes.Find(toList[0]._Codigo, false);
                if (loChildren.Length > 0)
                {
                    loNodoIni = loChildren[0];
                    loChildren[0].Expand();

                    string lcCodigo = toList[0]._Codigo;
                    for (int i = 1; i < toList.Count && loNodoIni != null ; i++)
                    {
                        lcCodigo = lcCodigo + "_" + toList[i]._Codigo;
                        loNodoIni = _CheckNodo(loNodoIni, lcCodigo, i == toList.Count - 1);
                    }
                }
            }
         
        }
        /// <summary>
        /// Looks only at direct children. When the presentation holds a saved definition for the
        /// code, that object replaces the node's Tag, keeping the tree's _NTipoCampo and taking the
        /// tree's maps config when the saved one does not allow maps or is inactive.
        /// </summary>
        protected override TreeNode _CheckNodo(TreeNode toNodoIni, string tcCodigo, bool tlChecked = false)
        {
            ColumnDefinition loCol;
            TreeNode[] loChildren = toNodoIni.Nodes.Find(tcCodigo, false);

            if (loChildren.Length > 0)
            {
                loCol = (ColumnDefinition)loChildren[0].Tag;
                loChildren[0].Expand();
                if (_oPresentacion.ContainsKey(tcCodigo))
                {
                    ColumnDefinition loColOriginal = (ColumnDefinition)loChildren[0].Tag;
                    loCol = _oPresentacion[tcCodigo];
                    loCol._ColumnsList = _oPresentacion;
                    loCol._NTipoCampo = loColOriginal._NTipoCampo;
                    loChildren[0].Tag = loCol;

                    if ((!loCol._PermiteGoogleMaps) || (!loCol._GoogleMapsConfig._Activo))
                    {
                        loCol._GoogleMapsConfig = loColOriginal._GoogleMapsConfig;
                    }
                   
                    
                    // For the final column of a path, its navigation settings and, when both
                    // versions allow maps, its maps config are copied to every sibling.
                    if (tlChecked)
                    {
                        if (loCol._PermiteNavegacion || (loCol._PermiteGoogleMaps && loCol._GoogleMapsConfig._Activo))
                        {
                            TreeNode loTemp = loChildren[0].Parent;

                            if (loTemp != null)
                            {
                                foreach (TreeNode loItemNodo in loTemp.Nodes)
                                {
                                    ColumnDefinition loNodo = (ColumnDefinition)loItemNodo.Tag;
                                    if (loCol._PermiteNavegacion)
                                    {
                                        loNodo._PermitirNavegacion = ColumnDefinition.Activo.Si;
                                        loNodo._TituloNavegacion = loCol._TituloNavegacion;
                                    }
                                    if (loCol._PermiteGoogleMaps && loColOriginal._PermiteGoogleMaps)
                                    {
                                        loNodo._GoogleMapsConfig = loCol._GoogleMapsConfig;
                                    }
                                }
                            }
                        }
                    }
                }

                // Hidden helper columns are never ticked; the flag makes _TreeViewAfterCheck keep
                // the saved position.
                if (loCol._Visible)//show node
                {
                    _bCheckingNode = true;
                    loChildren[0].Checked = tlChecked;
                    _bCheckingNode = false;
                }
                return loChildren[0];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// A change to "Permitir" or "Título" under "Navegación" is copied to every child of the
        /// node found by the column's parent code, so siblings stay consistent.
        /// </summary>
        protected override void _PropertyGridPropertyValueChanged(GridItem toChangedItem)
        {
            ColumnDefinition loCol = (ColumnDefinition)ewPropertyGrid.SelectedObject;
            if (toChangedItem.Parent.Label == "Navegación")
            {
                if (toChangedItem.Label == "Permitir" || toChangedItem.Label == "Título")
                {
                    TreeNode[] loNode = ewTreeViewColums.Nodes.Find(loCol._GetCodigoParent(), true);
                    if (loNode.Length > 0)
                    {
                        if (toChangedItem.Label == "Permitir")
                        {
                            foreach (TreeNode loNodo in loNode[0].Nodes)
                            {
                                ((ColumnDefinition)loNodo.Tag)._PermitirNavegacion = (ColumnDefinition.Activo)toChangedItem.Value;
                            }
                        }
                        else if (toChangedItem.Label == "Título")
                        {
                            foreach (TreeNode loNodo in loNode[0].Nodes)
                            {
                                ((ColumnDefinition)loNodo.Tag)._TituloNavegacion = ((string)toChangedItem.Value);
                            }
                        }
                    }
                }
            }
            else if (toChangedItem.Parent.Label == "Google maps")
            {
                // When "Presentar" under "Google maps" becomes Si, the user is told which town
                // field will locate the map.
                if (toChangedItem.Label == "Presentar")
                {
                    string lcAviso = "";
                    TreeNode[] loNodeEncontrado = ewTreeViewColums.Nodes.Find(loCol._Codigo, true);

                    if (loCol._GoogleMaps == ColumnDefinition.Activo.Si && loNodeEncontrado.Length > 0)
                    {
                        TreeNode loNode = loNodeEncontrado[0];
                        TreeNode loNodeParent = loNode.Parent;

                        // Under a postal code node, the grandparent's children are searched and
                        // the first town field found is named in the notice.
                        if (loNodeParent != null && loNodeParent.Tag is ColumnDefinition &&
                            ((ColumnDefinition)loNodeParent.Tag)._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal)
                        {

                            loNodeParent = loNodeParent.Parent;

                            if (loNodeParent != null)
                            {
                                foreach (TreeNode loNodo in loNodeParent.Nodes)
                                {
                                    ColumnDefinition loCol2 = (ColumnDefinition)loNodo.Tag;

                                    if (loCol2._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion)
                                    {
                                        lcAviso = string.Format("Se ha detectado que existe el campo \"{0}\" en el nivel inferior, se utilizará dicho campo para la localización", loCol2._Titulo);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In any other case, the notice says this field will be used.
                            lcAviso = string.Format("Se utilizará éste campo para la localización, ya que hay otro campo población en el nivel superior", loNode.Text);
                        }

                        if (!string.IsNullOrEmpty(lcAviso))
                        {
                            _MessageBox(lcAviso, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
