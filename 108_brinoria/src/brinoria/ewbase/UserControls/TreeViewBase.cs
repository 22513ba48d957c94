/*
 * Shows a flat list of INodoTreeView field entries as an editable tree. TreeView_CrearArbol turns
 * each entry's _Padre path into nested heading nodes and hangs the field under them. Selecting a
 * field binds its group, key, description, value and rounding settings to the editors on the
 * right, and any edit sets the entry's _Modificado flag so _ListaNodosModificados can return only
 * the edited entries. Editing is allowed only when the host's ewMante is entering or editing a
 * record and the field is modifiable. A toolbar filters the tree by rebuilding it from
 * _ListaNodos, expands or collapses it, and searches with wrap-around previous and next.
 * _ListaPadres has to be set before _ListaNodos, because assigning _ListaNodos builds the tree at
 * once, and _ewMante has to be set before any field node is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.objetos;
using brinoria.botones.UserControls;
using brinoria.botones;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.functions;

namespace brinoria.ewbase.UserControls
{
    /// <summary>
    /// Node Tags carry the data: a field node holds its INodoTreeView, while a heading node holds a
    /// description string or null. The rest of the class tells the two kinds apart with that type
    /// test.
    /// </summary>
    public class TreeViewBase : UserControl
    {
        /// <summary>
        /// Tipos de filtro aplicables a los campos mostrados en el árbol de nodos
        /// </summary>
        public enum TipoFiltro
        {
            /// <summary>
            /// The Description texts are both the labels of the filter menu and the key that
            /// TreeView_CrearArbol parses back from the dropdown text, so each one must stay
            /// unique.
            /// </summary>
            [Description("Mostrar modificables")]
            Modificables = 1,
            [Description("Mostrar campos con valor")]
            ConValor = 2,
            [Description("Mostrar todo")]
            Todo = 3,
        }

        /// <summary>
        /// Codes of INodoTreeView._TipoCampo (the "tipocampo" column of the template lines) that
        /// choose the value editor. Written from its callers in this class: Booleano and Lista
        /// fields are edited in the combo box, every other code (0, the value of nodes that never
        /// set it, as the electronic-invoice templates) in the free text box.
        /// </summary>
        public static class TipoCampo
        {
            /// <summary>
            /// Booleano fields get a fixed SI/NO list in EstablecerValoresComboValor, where the
            /// shown text and the stored value are the same string.
            /// </summary>
            public const int Booleano = 1;
            /// <summary>
            /// Lista fields take their options from _ValoresLista, written as value|text pairs
            /// joined by ';'.
            /// </summary>
            public const int Lista = 2;
        }

        #region Propiedades
        #region Campos privados
        /// <summary>
        /// Indicar si se ha expandido totalmente el arbol de nodos para poder contraerlo o expandirlo totalmente
        /// </summary>
        private bool _lTreeViewExpandido = false;

        /// <summary>
        /// Nodo anterior sobre el que se hizo click previamente (inicialemente nulo)
        /// Será el utilizado en caso de que al cambiar de foco dentro del arbol de nodos
        /// tengamos el valor de un nodo incorrecto.
        /// </summary>
        private TreeNode _oPreviousSelectedNode;

        /// <summary>
        /// Coincidencia seleccionada actualmente dentro de la búsqueda
        /// </summary>
        private int _nSearchedNodeSelected = 0;

        /// <summary>
        /// Holds the matches of the last search in depth-first tree order. Each new search paints
        /// them white again and empties the list, and the up and down buttons step through it using
        /// _nSearchedNodeSelected.
        /// </summary>
        private List<TreeNode> _oSearchedNodes = new List<TreeNode>();

        /// <summary>
        /// Objeto para el campo privado _ListaNodos
        /// </summary>
        private List<INodoTreeView> _oListaNodos;

        /// <summary>
        /// Objeto para el campo privado _ListaPadres
        /// </summary>
        private List<INodoTreeView> _oListaPadres;

        /// <summary>
        /// Objeto para el campo privado _ewMante
        /// </summary>
        private ewMante _oewMante;

        #region Menu de opciones y sus botones
        /// <summary>
        /// Objeto Menu tipo popup que contendrá los submenús secundarios
        /// </summary>
        private ContextMenuStrip _oOpcionesTreeView = new ContextMenuStrip();
        /// <summary>
        /// _oOpcionExpandir gets the same expand or collapse image as the toolbar button each time
        /// TreeView_ExpandirContraer runs.
        /// </summary>
        private ToolStripMenuItem _oOpcionExpandir = new ToolStripMenuItem();
        private ToolStripMenuItem _oOpcionFiltrar = new ToolStripMenuItem();
        private ToolStripMenuItem _oOpcionBuscar = new ToolStripMenuItem();
        private ToolStripMenuItem _oOpcionBuscarTexto = new ToolStripMenuItem();
        private ToolStripMenuItem _oOpcionBuscarArriba = new ToolStripMenuItem();
        private ToolStripMenuItem _oOpcionBuscarAbajo = new ToolStripMenuItem();
        #endregion botones de opciones

        /// <summary>
        /// Holds the two toolbar images under the keys "expand" and "collapse". Each toggle shows
        /// the image whose key it has just stored in toolStripButtonExpandir.Tag.
        /// </summary>
        private ImageList _oListaImgsExpandCollapse = new ImageList();
        /// <summary>
        /// Backing value for _VisibleGrupo. It starts as true, which matches the designer, where
        /// the group title and group box are shown.
        /// </summary>
        private bool _lVisibleGrupo = true;
        #endregion Campos privados

        /// <summary>
        /// The host answers with the expression text built from the chosen columns. With no
        /// subscriber, the ?.Invoke in CmdGeneradorExpresiones_OnAceptar yields null.
        /// </summary>
        public delegate string OnAceptarGeneradorExpresiones(List<ColumnDefinitionBase> toListColumns);
        public event OnAceptarGeneradorExpresiones _OnAceptarGeneradorExpresiones;
        /// <summary>
        /// Raised only to pass the expression button's own cancel on to the host.
        /// </summary>
        public delegate void OnCancelarGeneradorExpresiones();
        public event OnCancelarGeneradorExpresiones _OnCancelarGeneradorExpresiones;
        #region Obtener Set
        /// <summary>
        /// Obtiene el botón del generador de expresiones dentro del estructura de nodos
        /// </summary>
        public btGeneradorExpresiones _GeneradorExpresiones
        {
            get { return cmdGeneradorExpresiones; }
        }

        
        /// <summary>
        /// Obtiene o establece la lista de nodos para configurar los campos del árbol de nodos
        /// </summary>
        public List<INodoTreeView> _ListaNodos
        {
            get { return _oListaNodos; }
            set
            {
                // The tree is rebuilt only when a different list object is assigned. Reassigning
                // the same instance after changing its contents leaves the tree as it is; picking
                // a filter again does rebuild it from this field.
                if (value != _oListaNodos)
                {
                    _oListaNodos = value;
                    TreeView_CrearArbol(_oListaNodos);
                }
            }
        }
        /// <summary>
        /// Obtiene o establece la lista de epígrafes para el árbol de nodos
        /// </summary>
        public List<INodoTreeView> _ListaPadres
        {
            get { return _oListaPadres; }
            set
            {
                // This value is only stored here. TreeView_CrearArbol_AddNodoSecundario reads it
                // when it creates intermediate heading nodes, so it must be set before _ListaNodos
                // for those nodes to get their descriptions.
                if (value != _oListaPadres)
                    _oListaPadres = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el objeto ewMante para utilizarlo dentro del control para poder
        /// comprobar que el usuario se encuentra en uno de los estados permitidos para editar el texto de los nodos
        /// </summary>
        public ewMante _ewMante
        {
            get { return _oewMante; }
            // TreeView_UpdateCurrentItem reads _Estado from this object and _BloquearControles
            // reads _Codigo.
            set { _oewMante = value; }
        }

        /// <summary>
        /// Obtiene o establece si el grupo es visible o no
        /// </summary>
        public bool _VisibleGrupo
        {
            get { return _lVisibleGrupo; }
            set
            {
                _lVisibleGrupo = value;
                TituloGrupo.Visible = _lVisibleGrupo;
                ewpanelGrupo.Visible = _lVisibleGrupo;
                // Rows 1 and 2 of TableLayoutArbol are the rows that hold TituloGrupo and
                // ewpanelGrupo.
                if (!_lVisibleGrupo)
                {
                    //Se modifica la altura de las filas relacionadas con el campo grupo, se anulan
                    TableLayoutArbol.RowStyles[1].Height = 0;
                    TableLayoutArbol.RowStyles[2].Height = 0;
                }
            }
        }
        #endregion Obtener Set
        #endregion Propiedades

        public TreeViewBase()
        {
            // InitializeComponent has to run first, because every step of ConstructorPrivado works
            // on the controls it creates.
            InitializeComponent();
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            TreeView_PrepararCampos();
            // This sets the filter dropdown text, which TreeView_CrearArbol reads, so it must run
            // before any list is assigned.
            TreeView_PreparBarraOpciones();
            PrepararBotonInfo();
            TreeView_SuscripcionEventos();
        }

        #region LiberarMemoria
        /// <summary>
        /// ~TreeViewBase
        /// </summary>
        ~TreeViewBase()
        {
            TreeView_LiberarMemoria();
        }
        /// <summary>
        /// TreeView_LiberarMemoria
        /// </summary>
        private void TreeView_LiberarMemoria()
        {
            TreeView_CancelarSuscripcionEventos();
        }
        #endregion LiberarMemoria

        #region SuscripcionEventos
        /// <summary>
        /// TreeView_SuscripcionEventos
        /// </summary>
        private void TreeView_SuscripcionEventos()
        {
            // The value editor handlers are hooked in TreeView_PrepararCampos and the rounding
            // handlers by the designer, so only the tree and expression button events are wired
            // here.
            TreeViewArbol.AfterSelect += new TreeViewEventHandler(TreeViewArbol_AfterSelect);
            TreeViewArbol.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeViewArbol_NodeMouseClick);
            TreeViewArbol.Validating += new CancelEventHandler(TreeViewArbol_Validating);
            TreeViewArbol.KeyUp += new KeyEventHandler(TreeViewArbol_KeyUp);
            cmdGeneradorExpresiones._OnAceptar += new btGeneradorExpresiones.OnAceptar(CmdGeneradorExpresiones_OnAceptar);
            cmdGeneradorExpresiones._OnCancelar += new btGeneradorExpresiones.OnCancelar(CmdGeneradorExpresiones_OnCancelar);
        }
        /// <summary>
        /// TreeView_CancelarSuscripcionEventos
        /// </summary>
        private void TreeView_CancelarSuscripcionEventos()
        {
            // Removing a newly built delegate works because C# delegates compare equal by target
            // and method.
            TreeViewArbol.AfterSelect -= new TreeViewEventHandler(TreeViewArbol_AfterSelect);
            TreeViewArbol.NodeMouseClick -= new TreeNodeMouseClickEventHandler(TreeViewArbol_NodeMouseClick);
            TreeViewArbol.Validating -= new CancelEventHandler(TreeViewArbol_Validating);
            cmdGeneradorExpresiones._OnAceptar -= new btGeneradorExpresiones.OnAceptar(CmdGeneradorExpresiones_OnAceptar);
            cmdGeneradorExpresiones._OnCancelar -= new btGeneradorExpresiones.OnCancelar(CmdGeneradorExpresiones_OnCancelar);
        }
        #endregion SuscripcionEventos

        #region TreeView_CrearArbol
        /// <summary>
        /// TreeView_CrearArbol
        /// Carga el TreeView a partir de una lista de nodos
        /// </summary>
        /// <param name="toNodos">Lista de nodos</param>
        private void TreeView_CrearArbol( IEnumerable<INodoTreeView> toNodos )
        {
            string lcClave = "";
            string lcPadre = "";
            string lcDescripcion = "";
            string lcValor = "";
            TreeNode loNode = null;

            // Text that matches no description falls back to Modificables. The dropdown text is
            // the label of the chosen TipoFiltro.
            TreeViewBase.TipoFiltro leFiltro = FUNCTIONS._GetEnumFromDescription(toolStripDropDownFiltrar.Text, TipoFiltro.Modificables);
            
            // BeginUpdate and EndUpdate stop repainting while every node is cleared and added
            // again.
            TreeViewArbol.BeginUpdate();
            TreeViewArbol.Nodes.Clear();
            // Entries are added in list order. A field whose parent is not in the tree yet makes
            // AddNodoSecundario create the missing headings.
            foreach( INodoTreeView loNodoTreeView in toNodos )
            {
                // The Trim calls throw if any of these four strings is null, so every entry must
                // carry non-null values.
                lcClave = loNodoTreeView._Clave.Trim();
                lcPadre = loNodoTreeView._Padre.Trim();
                lcDescripcion = loNodoTreeView._Descripcion.Trim();
                lcValor = loNodoTreeView._Valor.Trim();

                if (leFiltro == TipoFiltro.Modificables && !loNodoTreeView._Modificable)
                    continue;
                if (leFiltro == TipoFiltro.ConValor && string.IsNullOrWhiteSpace(lcValor))
                    continue;

                // A blank _Padre makes a root heading whose Tag is a description string, so it is
                // treated as a heading and never edited. Any other entry becomes a field node
                // tagged with the entry itself.
                if (string.IsNullOrWhiteSpace(loNodoTreeView._Padre)) //En el epígrafe padre
                {
                    loNode = TreeViewArbol.Nodes.Add(lcClave, lcClave);
                    loNode.Tag = loNodoTreeView._DescripcionPadre;
                }
                else
                {
                    loNode = TreeView_CrearArbol_AddNodoSecundario(lcClave, lcPadre);
                    loNode.Tag = loNodoTreeView;
                }
                
                // Green text marks editable nodes. TreeViewArbol_AfterSelect paints the node the
                // same way again after it loses the selection.
                if( loNodoTreeView._Modificable )
                    loNode.ForeColor = Color.Green;

                // The selection survives a rebuild, from a filter change or a new list, when the
                // node saved on Validating was a field with the same _Padre and _Clave. Setting
                // SelectedNode fires AfterSelect, which binds the editors again.
                if (_oPreviousSelectedNode != null && _oPreviousSelectedNode.Tag != null && _oPreviousSelectedNode.Tag is INodoTreeView && 
                    ((INodoTreeView)_oPreviousSelectedNode.Tag)._Padre.Trim() == lcPadre.Trim() && ((INodoTreeView)_oPreviousSelectedNode.Tag)._Clave == lcClave)
                {
                    TreeViewArbol.SelectedNode = loNode;
                }
            }

            // A non-empty tree is left fully expanded, so _lTreeViewExpandido is set to match and
            // the next toolbar click collapses it. An empty tree clears the editors instead.
            if (TreeViewArbol.Nodes.Count > 0)
            {
                TreeViewArbol.ExpandAll();
                _lTreeViewExpandido = true;
            }
            else
            {
                TreeViewArbol.SelectedNode = null;
                TreeView_ResetCurrentItem();
            }
            
            TreeViewArbol.EndUpdate();

            // When no previous node was found, the first root is selected. Its description is
            // shown and value editing stays disabled, because its Tag is not a field.
            if (TreeViewArbol.Nodes.Count >= 1)
            {
                // pongo el focus en el TreeView
                if (TreeViewArbol.SelectedNode == null)
                    TreeViewArbol.SelectedNode = TreeViewArbol.Nodes[0];

                TreeViewArbol.SelectedNode.EnsureVisible();
                TreeViewArbol.Focus();
            }
        }

        /// <summary>
        /// TreeView_CrearArbol_AddNodoSecundario
        /// </summary>
        /// <param name="tcClave">Clave del nuevo nodo</param>
        /// <param name="tcPadre">Clave del nodo padre</param>
        /// <returns>TreeNode</returns>
        private TreeNode TreeView_CrearArbol_AddNodoSecundario(string tcClave, string tcPadre)
        {
            // Returns the new field node under its parent path. _Padre is a '/'-separated path of
            // heading keys. TreeNode.FullPath joins node texts with the tree's PathSeparator,
            // which the Contains tests below expect to be "\\".
            TreeNode loNode = null;
            TreeNode[] loNodes = null;
            // Fast path: a node whose key equals the whole _Padre, searched at every level, takes
            // the field directly. For example, _Padre "A" goes straight under an existing node
            // "A".
            TreeNode[] loNodesPadres = TreeViewArbol.Nodes.Find(tcPadre, true);
            if (loNodesPadres.Any())
            {
                loNode = loNodesPadres.First().Nodes.Add(tcClave, tcClave);
            }
            else
            {
                string lcNodePath = "";
                // Example: _Padre "A/B" with only root "A" present. For segment "A" the path is
                // "A", the node is found and loNodes becomes [A]. For segment "B" the path is
                // "A\\B" and nothing matches, so "B" is added under A and loNode becomes B. After
                // the loop the field goes under B.
                string[] lcPadres = tcPadre.Split('/');
                foreach (var lcPadre in lcPadres)
                {
                    lcNodePath += ((!string.IsNullOrWhiteSpace(lcNodePath)) ? "\\" : "") + lcPadre;

                    loNodesPadres = TreeViewArbol.Nodes.Find(lcPadre, true);
                    // Find matches keys at any depth, so the FullPath filter keeps only the nodes
                    // on the current path. Contains is a substring test, not an exact prefix test.
                    loNodesPadres = loNodesPadres.AsEnumerable().Where(n => n.FullPath.Contains(lcNodePath)).ToArray();
                    if (!loNodesPadres.Any())
                    {
                        // A missing segment is added under the node found for the previous
                        // segment, or as a root when it is the first segment.
                        if (loNodes != null)
                            loNode = loNodes.First().Nodes.Add(lcPadre, lcPadre);
                        else
                            loNode = TreeViewArbol.Nodes.Add(lcPadre, lcPadre);

                        if(_oListaPadres != null && _oListaPadres.Count > 0)
                        {
                            // The lookup key goes back to '/' form. The first entry whose _Padre
                            // equals the path, or a root entry whose _Clave equals it, gives the
                            // new node's Tag. Otherwise the Tag stays null.
                            var lcPadresSearch = lcNodePath.Replace("\\", "/");
                            var loPadresFound = _oListaPadres.Where(p => p._Padre == lcPadresSearch || (p._Clave == lcPadresSearch && string.IsNullOrWhiteSpace(p._Padre))).FirstOrDefault();
                            if (loPadresFound != null)
                                loNode.Tag = loPadresFound._DescripcionPadre;
                        }

                        // The segment is read again so that the next pass uses the node just
                        // created as its parent.
                        loNodes = TreeViewArbol.Nodes.Find(lcPadre, true);
                    }
                    else
                        loNodes = loNodesPadres;

                    loNodes = loNodes.AsEnumerable().Where(n => n.FullPath.Contains(lcNodePath)).ToArray();
                }

                // loNode is non-null once any segment was created, and then the field goes under
                // the last node created. When every segment already existed, the field goes under
                // the first node found for the last segment.
                if (loNode != null)
                    loNode = loNode.Nodes.Add(tcClave, tcClave);
                else
                    loNode = loNodesPadres.First().Nodes.Add(tcClave, tcClave);

            }

            return loNode;
        }
        #endregion TreeView_CrearArbol

        #region IntercambioDatosCabecera
        /// <summary>
        /// Actualiza el buscador con los datos del grupo en curso del arbol, 
        /// usado en: TreeViewArbol_AfterSelect
        /// </summary>
        private void TreeView_UpdateCurrentItem( INodoTreeView toNodo )
        {
            // Each editor is bound to a property of toNodo by name through Windows Forms data
            // binding, so edits flow back into the entry. Each binding is cleared first, because a
            // control rejects a second binding on the same property.
            bool lbModificable = false;
            if (toNodo != null)
            {
                ewtextboxNodoGrupo.DataBindings.Clear();
                ewtextboxNodoGrupo.DataBindings.Add("Text", toNodo, "_Grupo");

                ewtextboxNodoCampo.DataBindings.Clear();
                ewtextboxNodoCampo.DataBindings.Add("Text", toNodo, "_Clave");

                ewtextboxNodoDescripcion.DataBindings.Clear();
                ewtextboxNodoDescripcion.DataBindings.Add("Text", toNodo, "_Descripcion");

                // _Valor is trimmed in the entry itself before binding, so the text box and the
                // search both see the trimmed value.
                toNodo._Valor = toNodo._Valor.Trim();
                // Boolean and list fields show the combo box, whose SelectedValue is bound to
                // _Valor. Every other type code shows the free text box, along with the info and
                // expression buttons.
                if (toNodo._TipoCampo != TipoCampo.Booleano && toNodo._TipoCampo != TipoCampo.Lista)
                {
                    ewcomboboxNodoValor.Visible = false;
                    cmdInfoValor.Visible = true;
                    cmdGeneradorExpresiones.Visible = true;
                    ewtextboxNodoValor.Visible = true;
                    ewtextboxNodoValor.DataBindings.Clear();
                    ewtextboxNodoValor.DataBindings.Add("Text", toNodo, "_Valor");
                }
                else
                {
                    // The combo items are filled before SelectedValue is bound, so the bound
                    // _Valor can pick its matching item.
                    EstablecerValoresComboValor(toNodo);
                    
                    ewtextboxNodoValor.Visible = false;
                    cmdInfoValor.Visible = false;
                    cmdGeneradorExpresiones.Visible = false;
                    ewcomboboxNodoValor.Visible = true;
                    ewcomboboxNodoValor.DataBindings.Clear();
                    ewcomboboxNodoValor.DataBindings.Add("SelectedValue", toNodo, "_Valor");
                }

                ewChRedondear.DataBindings.Clear();
                ewChRedondear.DataBindings.Add("Checked", toNodo, "_Redondeo");

                ewNumDecimales.DataBindings.Clear();
                ewNumDecimales.DataBindings.Add("Value", toNodo, "_DecimalesRedondeo");

                // A field is editable only in the EntrandoNuevo or EditandoRegistro state of
                // _ewMante and only when it is modifiable. _ewMante is dereferenced here, so it
                // has to be assigned before a field is selected.
                lbModificable = (_ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo || _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro) && (toNodo._Modificable);
            }
            else
            {
                TreeView_ResetCurrentItem();
            }

            // This also runs in the null case, which leaves every value editor disabled.
            EstablecerEnabledsNodoValor(lbModificable);

        }

        /// <summary>
        /// A single switch for all the value editors: the text box becomes read-only, while the
        /// other controls become disabled.
        /// </summary>
        private void EstablecerEnabledsNodoValor(bool tlModificable)
        {
            ewtextboxNodoValor.ReadOnly = !tlModificable;
            ewcomboboxNodoValor.Enabled = tlModificable;
            cmdInfoValor.Enabled = tlModificable;
            cmdGeneradorExpresiones.Enabled = tlModificable;
            ewChRedondear.Enabled = tlModificable;
            ewNumDecimales.Enabled = tlModificable;
        }

        private void EstablecerValoresComboValor( INodoTreeView toNodo )
        {
            // The keys are the texts shown and the values are the stored codes. Add throws on a
            // repeated display text.
            Dictionary<string, string> lOpciones = new Dictionary<string, string>();

            if (toNodo._TipoCampo == TipoCampo.Booleano)
            {
                lOpciones.Add("SI", "SI");
                lOpciones.Add("NO", "NO");
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(toNodo._ValoresLista))
                {
                    var lcListaFiltrada = toNodo._ValoresLista;
                    foreach(var lcDato in lcListaFiltrada.Split(';'))
                    {
                        var lcElementos = lcDato.Split('|');
                        // Each item has the form value|text. For example, "01|Efectivo;02|Tarjeta"
                        // shows Efectivo and Tarjeta and stores 01 or 02 in _Valor. An item
                        // without '|' throws IndexOutOfRangeException, and anything after a second
                        // '|' is ignored.
                        lOpciones.Add(lcElementos[1], lcElementos[0]);
                    }
                }
            }

            // DisplayMember and ValueMember are set before DataSource. They name the Key and Value
            // properties of the KeyValuePair items that ToList yields.
            ewcomboboxNodoValor.DisplayMember = "Key";
            ewcomboboxNodoValor.ValueMember = "Value";
            ewcomboboxNodoValor.DataSource = lOpciones.ToList();
        }

        /// <summary>
        /// TreeView_ResetCurrentItem
        /// Usado en TreeView_UpdateCurrentItem; _Vaciar
        /// </summary>
        private void TreeView_ResetCurrentItem()
        {
            // Each binding is removed before its control is blanked, so the blank values are not
            // written back into the last bound entry.
            ewtextboxNodoGrupo.DataBindings.Clear();
            ewtextboxNodoGrupo.Text = "";

            ewtextboxNodoCampo.DataBindings.Clear();
            ewtextboxNodoCampo.Text = "";

            ewtextboxNodoDescripcion.DataBindings.Clear();
            ewtextboxNodoDescripcion.Text = "";

            ewtextboxNodoValor.DataBindings.Clear();
            ewtextboxNodoValor.Text = "";
            
            ewcomboboxNodoValor.DataBindings.Clear();
            ewcomboboxNodoValor.SelectedValue = 0;

            ewChRedondear.DataBindings.Clear();
            ewChRedondear.Checked = false;
            
            ewNumDecimales.DataBindings.Clear();
            // Two decimals is also the designer's starting value for ewNumDecimales.
            ewNumDecimales.Value = 2;
        }
        #endregion IntercambioDatosCabecera

        #region TreeView_PrepararCampos
        /// <summary>
        /// TreeView_PrepararCampos
        /// Da formato al buscador de claves y sus relaciones
        /// </summary>
        private void TreeView_PrepararCampos()
        {
            // This gives the expression button the same height as the info button, replacing the
            // designer's 30.
            cmdGeneradorExpresiones.Height = cmdInfoValor.Height;

            // These GotFocus and Validated pairs track changes in the value editors. The text on
            // entry is saved in the control's Tag and compared with the text on exit.
            ewtextboxNodoValor.GotFocus += EwtextboxNodoValor_GotFocus;
            ewtextboxNodoValor.Validated += EwtextboxNodoValor_Validated;
            ewcomboboxNodoValor.GotFocus += EwcomboboxNodoValor_GotFocus;
            ewcomboboxNodoValor.Validated += EwcomboboxNodoValor_Validated;
        }

        private void EwcomboboxNodoValor_GotFocus(object sender, EventArgs e)
        {
            ewcomboboxNodoValor.Tag = ewcomboboxNodoValor.Text.Trim();
        }
        private void EwcomboboxNodoValor_Validated(object sender, EventArgs e)
        {
            // No binding means a heading or a cleared editor is shown, so there is no entry to
            // flag.
            if (ewcomboboxNodoValor.DataBindings.Count <= 0)
                return;

            // The comparison uses trimmed text, so "10" changed to "10 " does not count. Any other
            // difference sets _Modificado on the bound entry, which is DataBindings[0].DataSource.
            if (ewcomboboxNodoValor.Text.Trim() != (Convert.ToString(ewcomboboxNodoValor.Tag)).Trim())
                ((INodoTreeView)(ewcomboboxNodoValor.DataBindings[0].DataSource))._Modificado = true;
        }
        private void EwtextboxNodoValor_GotFocus(object sender, EventArgs e)
        {
            ewtextboxNodoValor.Tag = ewtextboxNodoValor.Text.Trim();
        }
        private void EwtextboxNodoValor_Validated(object sender, EventArgs e)
        {
            if (ewtextboxNodoValor.DataBindings.Count <= 0)
                return;

            if (ewtextboxNodoValor.Text.Trim() != (Convert.ToString(ewtextboxNodoValor.Tag)).Trim())
                ((INodoTreeView)(ewtextboxNodoValor.DataBindings[0].DataSource))._Modificado = true;
        }
        #endregion TreeView_PrepararCampos

        #region TreeView_PreparBarraOpciones
        private void TreeView_PreparBarraOpciones()
        {
            // The images are registered under the same keys that TreeView_ExpandirContraer stores
            // in the button Tag.
            _oListaImgsExpandCollapse.Images.Add("expand", brinoria.images.Properties.Resources.expand_16);
            _oListaImgsExpandCollapse.Images.Add("collapse", brinoria.images.Properties.Resources.collapse_16);

            // The button starts on "collapse" because a tree built with nodes is left fully
            // expanded.
            toolStripButtonExpandir.Image = _oListaImgsExpandCollapse.Images["collapse"];
            toolStripButtonExpandir.Tag = "collapse";
            toolStripButtonExpandir.ToolTipText = "Expandir / contraer todo";
            toolStripButtonExpandir.Click += new EventHandler((a, b) => { TreeView_ExpandirContraer(); });

            // Adds one dropdown item per TipoFiltro, labelled with its Description, in enum order.
            foreach (TipoFiltro loTipoPostFijo in Enum.GetValues(typeof(TipoFiltro)))
            {
                toolStripDropDownFiltrar.DropDownItems.Add(FUNCTIONS._GetEnumDescription(loTipoPostFijo));
            }
            toolStripDropDownFiltrar.Width = 150;
            // Modificables is the starting filter, so a newly assigned list shows only its
            // editable fields.
            toolStripDropDownFiltrar.Text = FUNCTIONS._GetEnumDescription(TipoFiltro.Modificables);
            toolStripDropDownFiltrar.Tag = toolStripDropDownFiltrar.Text;
            toolStripDropDownFiltrar.ToolTipText = "Filtrar campos a mostrar";
            toolStripDropDownFiltrar.DropDownItemClicked += ToolStripDropDownFiltrar_DropDownItemClicked;

            toolStripButtonBuscar.Image = brinoria.images.Properties.Resources.search_16;
            toolStripButtonBuscar.ToolTipText = "Buscar campo con el texto introducido";
            toolStripButtonBuscar.Click += ToolStripButtonBuscar_Click;

            toolStripTextBoxBuscar.KeyUp += ToolStripTextBoxBuscar_KeyUp; 

            toolStripButtonBuscarArriba.Image = brinoria.images.Properties.Resources.move_up;
            toolStripButtonBuscarArriba.ToolTipText = "Buscar coincidencia anterior";
            toolStripButtonBuscarArriba.Click += ToolStripButtonBuscarArriba_Click;

            toolStripButtonBuscarAbajo.Image = brinoria.images.Properties.Resources.move_down;
            toolStripButtonBuscarAbajo.ToolTipText = "Buscar siguiente coincidencia";
            toolStripButtonBuscarAbajo.Click += ToolStripButtonBuscarAbajo_Click;
        }

        private void PrepararBotonInfo()
        {
            // The info button shows this fixed help text about the expression generator.
            TextoInformacion loInformacion = new TextoInformacion();
            loInformacion._Titulo = "Generador de expresiones";
            var lColumnas = new List<string>();
            lColumnas.Add(@"Esta opción permite, mediante el botón ‘Generar expresión’, seleccionar un campo que se añadirá como expresión en el campo ‘Valor’ (el programa genera una sentencia SQL automáticamente de acuerdo al campo marcado).");
            lColumnas.Add(@"Las expresiones se pueden añadir de tal forma que, si ya tuviéramos información previa en el campo 'Valor' añadida manualmente o a través del botón 'Generar expresión', se agregue una nueva conforme al campo seleccionado o se reemplace sustituyendo la información existente.");
            lColumnas.Add(@"En el apartado de ayuda está documentado el formato válido para las expresiones y algunos ejemplos. Se accede a ésta mediante el botón de interrogación situado en la parte superior derecha.");
            loInformacion._TextoParrafos = lColumnas;
            cmdInfoValor._TextoInformacion = loInformacion;
        }
        #endregion TreeView_PreparBarraOpciones















        #region TreeViewArbol_BarraHerramientas

        #region Filtrar
        private void ToolStripDropDownFiltrar_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Picking a filter stores its label as the dropdown text and rebuilds the whole tree
            // from _oListaNodos. TreeView_CrearArbol then reads that label back.
            if (e.ClickedItem != null)
            {
                toolStripDropDownFiltrar.Text = e.ClickedItem.Text;
                TreeView_CrearArbol(_oListaNodos);
            }
        }
        #endregion Filtrar

        #region Buscar
        /// <summary>
        /// Usado para la barra de búsqueda del TreeView, este evento permite que el árbol se recorra y se busque
        /// en cada epígrafe cuando pulsamos en la lupa o intro
        /// </summary>
        private void ToolStripButtonBuscar_Click(object sender, EventArgs e)
        {
            // The previous matches are painted white, whatever their color was before they were
            // highlighted.
            foreach (TreeNode loNode in _oSearchedNodes)
            {
                loNode.BackColor = Color.White;
            }

            _oSearchedNodes.Clear();
            // The first root is selected before searching, so a blank search or one with no match
            // leaves the top node selected.
            if (TreeViewArbol.Nodes.Count > 0)
                TreeViewArbol.SelectedNode = TreeViewArbol.Nodes[0];
            // The text is lower-cased and trimmed, so the search ignores case and surrounding
            // blanks. Blank text stops here, after the old matches are cleared.
            string lcSearchFor = toolStripTextBoxBuscar.Text.ToLower().Trim();
            if (string.IsNullOrWhiteSpace(lcSearchFor))
                return;

            // The recursive search starts at the children of every root node.
            foreach (TreeNode loRoot in TreeViewArbol.Nodes)
                SearchRecursive(loRoot, lcSearchFor);

            // When there are matches, the first one in tree order is selected and becomes index 0
            // for the up and down buttons.
            if (_oSearchedNodes.Count() > 0)
            {
                _nSearchedNodeSelected = 0;
                TreeViewArbol.SelectedNode = _oSearchedNodes.First();
                TreeViewArbol.SelectedNode.EnsureVisible();
                TreeViewArbol.Focus();
            }
        }

        /// <summary>
        /// Walks depth-first below toMotherNode and adds each match before its children. Only field
        /// nodes are tested, against the node text, _Clave, _Descripcion and _Valor; heading nodes
        /// are only descended.
        /// </summary>
        private bool SearchRecursive(TreeNode toMotherNode, string tcSearchFor)
        {
            foreach (TreeNode loNode in toMotherNode.Nodes)
            {
                if (loNode.Tag is INodoTreeView)
                {
                    INodoTreeView loTag = (INodoTreeView)loNode.Tag;
                    if (loNode.Text.ToLower().Contains(tcSearchFor) ||
                        loTag != null && loTag._Clave.ToLower().Contains(tcSearchFor) ||
                        loTag != null && loTag._Descripcion.ToLower().Contains(tcSearchFor) ||
                        loTag != null && loTag._Valor.ToLower().Contains(tcSearchFor))
                    {
                        _oSearchedNodes.Add(loNode);
                        // Each match is selected and highlighted as it is found.
                        // ToolStripButtonBuscar_Click then selects the first match again.
                        TreeViewArbol.SelectedNode = loNode;
                        loNode.BackColor = Color.LightGoldenrodYellow;
                    }
                }

                if (SearchRecursive(loNode, tcSearchFor))
                    return true;
            }

            return false;
        }
        #region Evento al pulsar intro en texto de btBuscar
        /// <summary>
        /// Este evento permitira que al pulsar intro dentro de la caja de texto del buscador se ejecute el evento de búsqueda
        /// (el mismo que se usa en el botón ToolStripButtonBuscar_Click)
        /// </summary>
        private void ToolStripTextBoxBuscar_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ToolStripButtonBuscar_Click(sender, e);
        }
        #endregion Evento al pulsar intro en texto de btBuscar
        private void ToolStripButtonBuscarArriba_Click(object sender, EventArgs e)
        {
            if (_oSearchedNodes == null)
                return;

            int lnCuenta = _oSearchedNodes.Count();
            if (_oSearchedNodes != null && _oSearchedNodes.Count() > 0)
            {
                // Wraps backwards. With 3 matches, index 0 goes to 2; any other index steps back
                // by one.
                if (_nSearchedNodeSelected == 0)
                    _nSearchedNodeSelected = lnCuenta - 1;
                else
                    --_nSearchedNodeSelected;

                TreeViewArbol.SelectedNode = _oSearchedNodes.ElementAt(_nSearchedNodeSelected);
                TreeViewArbol.SelectedNode.EnsureVisible();
            }
        }

        private void ToolStripButtonBuscarAbajo_Click(object sender, EventArgs e)
        {
            if (_oSearchedNodes == null)
                return;

            int lnCuenta = _oSearchedNodes.Count();
            if (_oSearchedNodes != null && lnCuenta > 0)
            {
                // Wraps forwards. With 3 matches, index 2 goes to 0; any other index steps forward
                // by one.
                if (_nSearchedNodeSelected == lnCuenta - 1)
                    _nSearchedNodeSelected = 0;
                else
                    ++_nSearchedNodeSelected;

                TreeViewArbol.SelectedNode = _oSearchedNodes.ElementAt(_nSearchedNodeSelected);
                TreeViewArbol.SelectedNode.EnsureVisible();
            }
        }
        #endregion Buscar

        #region Expandir / contraer todo el arbol
        /// <summary>
        /// TreeView_ExpandirContraer
        /// Expandir / contraer todo el arbol
        /// </summary>
        private void TreeView_ExpandirContraer()
        {
            // Does nothing on an empty tree. Otherwise it chooses CollapseAll or ExpandAll from
            // _lTreeViewExpandido and stores the image key for the next action in the button Tag.
            // It then selects the first root, so the current selection is replaced.
            if (TreeViewArbol.Nodes.Count > 0)
            {
                TreeViewArbol.BeginUpdate();
                if (_lTreeViewExpandido)
                {
                    TreeViewArbol.CollapseAll();
                    toolStripButtonExpandir.Tag = "expand";
                }
                else
                {
                    TreeViewArbol.ExpandAll();
                    toolStripButtonExpandir.Tag = "collapse";
                }
                toolStripButtonExpandir.Image = _oListaImgsExpandCollapse.Images[toolStripButtonExpandir.Tag.ToString()];
                _oOpcionExpandir.Image = _oListaImgsExpandCollapse.Images[toolStripButtonExpandir.Tag.ToString()];

                _lTreeViewExpandido = !_lTreeViewExpandido;
                TreeViewArbol.SelectedNode = TreeViewArbol.Nodes[0];
                TreeViewArbol.SelectedNode.EnsureVisible();
                TreeViewArbol.EndUpdate();
            }
        }
        #endregion Expandir / contraer todo el arbol
        #endregion TreeViewArbol_BarraHerramientas




        #region GenradorExpresiones
        private void CmdGeneradorExpresiones_OnAceptar(List<ColumnDefinitionBase> toListColumns)
        {
            // The host turns the chosen columns into expression text. With no handler, lcResult is
            // null.
            var lcResult = _OnAceptarGeneradorExpresiones?.Invoke(toListColumns);
            DialogResult loRespuesta;
            Dictionary<eBotonesMessagebox, string> loTextoBotonesPersonalizados = new Dictionary<eBotonesMessagebox, string>();
            loTextoBotonesPersonalizados.Add(eBotonesMessagebox.Yes, "Agregar");
            loTextoBotonesPersonalizados.Add(eBotonesMessagebox.No, "Reemplazar");
            loTextoBotonesPersonalizados.Add(eBotonesMessagebox.Cancel, "Cancelar");
            // When a value already exists, the user chooses. Yes (Agregar) appends the new text
            // after one space, so "A" and "B" give "A B". No (Reemplazar) keeps the generated
            // text. Cancel keeps the current text.
            if (!String.IsNullOrEmpty(ewtextboxNodoValor.Text))
            {
                loRespuesta = FUNCTIONS._MessageBox($"Ya existe información en el campo valor{Environment.NewLine}¿Que desea hacer?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, loTextoBotonesPersonalizados);
                if (loRespuesta == DialogResult.Cancel)
                {
                    lcResult = ewtextboxNodoValor.Text;
                }
                else if (loRespuesta == DialogResult.Yes)
                {
                    lcResult = ewtextboxNodoValor.Text.TrimEnd() + " " + lcResult;
                }
            }
            // WriteValue pushes the text into the bound entry at once instead of waiting for
            // validation, and _Modificado is set for every choice. The text box must be bound,
            // which means a field node must be selected.
            ewtextboxNodoValor.Text = lcResult;
            ewtextboxNodoValor.DataBindings[0].WriteValue();
            ((INodoTreeView)(ewtextboxNodoValor.DataBindings[0].DataSource))._Modificado = true;
        }

        private void CmdGeneradorExpresiones_OnCancelar()
        {
            // Only passes the button's cancel on to the host.
            _OnCancelarGeneradorExpresiones?.Invoke();
        }
        #endregion GeneradorExpresiones





        #region TreeViewArbol
        private void TreeViewArbol_KeyUp(object sender, KeyEventArgs e)
        {
            if (sender == null)
                return;
            
            // Pressing Enter inside the tree moves to the next search match, the same as the down
            // button.
            if (e.KeyCode == Keys.Return)
                ToolStripButtonBuscarAbajo_Click(sender, e);
        }

        /// <summary>
        /// TreeViewArbol_Validating
        /// Al perder el foco el árbol se resalta el nodo seleccionado y se guarda como nodo anterior.
        /// </summary>
        private void TreeViewArbol_Validating(object sender, CancelEventArgs e)
        {
            if (sender == null)
                return;

            // The selected node is painted in highlight colors so it stays marked. It is then
            // saved so AfterSelect can undo those colors and a rebuild can select it again.
            if (TreeViewArbol.SelectedNode != null)
            {
                TreeViewArbol.SelectedNode.BackColor = SystemColors.Highlight;
                TreeViewArbol.SelectedNode.ForeColor = Color.White;
            }

            _oPreviousSelectedNode = TreeViewArbol.SelectedNode;
        }

        /// <summary>
        /// TreeViewArbol_NodeMouseClick
        /// </summary>
        private void TreeViewArbol_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A click selects the node at once, whichever mouse button was used, so AfterSelect
            // updates the editors.
            if (sender != null)
                TreeViewArbol.SelectedNode = e.Node;
        }

        /// <summary>
        /// TreeViewArbol_AfterSelect
        /// Actualiza los controles con los datos del nodo seleccionado y restablece
        /// los colores del nodo seleccionado anteriormente.
        /// </summary>
        private void TreeViewArbol_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (sender != null)
            {
                // The Tag type decides what is shown. A field node binds its data, and any other
                // node, such as a heading with a string or null Tag, shows only its description.
                if (TreeViewArbol.SelectedNode.Tag is INodoTreeView)
                    TreeView_UpdateCurrentItem( TreeViewArbol.SelectedNode.Tag as INodoTreeView );
                else
                    TreeView_UpdateParentCurrentItem(TreeViewArbol.SelectedNode);

                // Undoes the colors that Validating painted on the saved node. The background goes
                // back to the tree's color, and the text turns green for a modifiable field or
                // takes the tree's ForeColor otherwise.
                if (_oPreviousSelectedNode != null)
                {
                    _oPreviousSelectedNode.BackColor = TreeViewArbol.BackColor;
                    if (_oPreviousSelectedNode.Tag != null && _oPreviousSelectedNode.Tag is INodoTreeView && ((INodoTreeView)_oPreviousSelectedNode.Tag)._Modificable)
                        _oPreviousSelectedNode.ForeColor = Color.Green;
                    else
                        _oPreviousSelectedNode.ForeColor = TreeViewArbol.ForeColor;
                }
            }
        }

        private void TreeView_UpdateParentCurrentItem(TreeNode toSelectedNode)
        {
            ewtextboxNodoCampo.DataBindings.Clear();
            ewtextboxNodoCampo.Text = "";
            ewtextboxNodoValor.DataBindings.Clear();
            ewtextboxNodoValor.Text = "";
            ewcomboboxNodoValor.DataBindings.Clear();
            ewtextboxNodoDescripcion.DataBindings.Clear();
            // Binds the description box to the heading node's Tag, which is a string or null.
            ewtextboxNodoDescripcion.DataBindings.Add("Text", toSelectedNode, "Tag");

            // Value editors stay disabled while a heading is selected.
            EstablecerEnabledsNodoValor(false);
        }
        #endregion TreeViewArbol

        #region TreeViewBase
        /// <summary>
        /// _Vaciar
        /// </summary>
        public void _Vaciar()
        {
            // _oListaNodos keeps its reference, so assigning that same list again afterwards does
            // not rebuild the tree.
            if (TreeViewArbol.Nodes != null && TreeViewArbol.Nodes.Count > 0)
                TreeViewArbol.Nodes.Clear();
            TreeView_ResetCurrentItem();
        }

        /// <summary>
        /// _BloquearControles
        /// Función que desactivará los controles de los nodos
        /// </summary>
        public void _BloquearControles( bool tlReadOnly )
        {
            // In-place editing of node labels is always turned off here, overriding LabelEdit =
            // true from the designer.
            TreeViewArbol.LabelEdit = false;

            bool lbOpcionesPadre = false;
            // A heading is a selected node whose Tag is null or a string. With no selection,
            // neither this test nor the next one holds, and only tlReadOnly decides.
            if (TreeViewArbol.SelectedNode != null && (TreeViewArbol.SelectedNode.Tag == null || TreeViewArbol.SelectedNode.Tag is String))
                lbOpcionesPadre = true;

            bool lbCampoNoModificable = TreeViewArbol.SelectedNode != null && TreeViewArbol.SelectedNode.Tag != null && TreeViewArbol.SelectedNode.Tag is INodoTreeView && !((INodoTreeView)TreeViewArbol.SelectedNode.Tag)._Modificable;

            // The value editors are read-only when the caller asks for it, when a heading is
            // selected, or when the selected field is not modifiable. The group, key and
            // description boxes are never editable.
            tlReadOnly = tlReadOnly || lbOpcionesPadre || lbCampoNoModificable;
            ewtextboxNodoGrupo.ReadOnly = true;
            ewtextboxNodoCampo.ReadOnly = true;
            ewtextboxNodoDescripcion.ReadOnly = true;
            ewtextboxNodoValor.ReadOnly = tlReadOnly;
            ewcomboboxNodoValor.Enabled = !tlReadOnly;
            cmdInfoValor.Enabled = !tlReadOnly;
            cmdGeneradorExpresiones.Enabled = !tlReadOnly;
            ewChRedondear.Enabled = !tlReadOnly;
            ewNumDecimales.Enabled = !tlReadOnly;
            
            // The toolbar works only when _oewMante exists and its _Codigo is not blank.
            bool lbKeyInformada = _oewMante != null && !string.IsNullOrWhiteSpace(_oewMante._Codigo);
            toolStripButtonExpandir.Enabled = lbKeyInformada;
            toolStripDropDownFiltrar.Enabled = lbKeyInformada;
            toolStripButtonBuscar.Enabled = lbKeyInformada;
            toolStripTextBoxBuscar.ReadOnly = !lbKeyInformada;
            toolStripButtonBuscarArriba.Enabled = lbKeyInformada;
            toolStripButtonBuscarAbajo.Enabled = lbKeyInformada;
        }

        public List<INodoTreeView> _ListaNodosModificados()
        {
            // Returns the entries flagged by the change handlers, including entries hidden by the
            // current filter, because it reads the list rather than the tree. _ListaNodos must be
            // set, since Where throws on null.
            return _ListaNodos.Where(n => n._Modificado).ToList();
        }
        #endregion TreeViewBase

        #region Control de cambios en los campos
        private void ewChRedondear_CheckedChanged(object sender, EventArgs e)
        {
            // While a field is bound, any change to the check box flags the bound entry.
            if (ewChRedondear.DataBindings.Count > 0)
                ((INodoTreeView)(ewChRedondear.DataBindings[0].DataSource))._Modificado = true;
        }

        private void ewNumDecimales_ValueChanged(object sender, EventArgs e)
        {
            // While a field is bound, any change to the decimals box flags the bound entry.
            if (ewNumDecimales.DataBindings.Count > 0)
                ((INodoTreeView)(ewNumDecimales.DataBindings[0].DataSource))._Modificado = true;
        }
        #endregion control de cambios en los campos

        #region Diseñador
        /// <summary>
        /// Designer container that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewpanel ewpanel2;
        private btGeneradorExpresiones cmdGeneradorExpresiones;
        private brinoria.botones.UserControls.btInfo cmdInfoValor;
        private brinoria.objetos.ewpanel ewpanel1;
        /// <summary>
        /// Allows 0 to 6 decimals and starts at 2, the same default that TreeView_ResetCurrentItem
        /// restores.
        /// </summary>
        private brinoria.objetos.ewnumericupdown ewNumDecimales;
        private brinoria.objetos.ewcheckbox ewChRedondear;
        private System.Windows.Forms.ToolStripContainer ToolStripContainer;
        /// <summary>
        /// The designer sets LabelEdit to true here, and _BloquearControles turns it off.
        /// </summary>
        private brinoria.objetos.ewTreeView TreeViewArbol;
        private brinoria.objetos.ewtablelayoutpanel TableLayoutArbol;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloGrupo;
        private brinoria.objetos.ewpanel ewpanelGrupo;
        private brinoria.objetos.ewtextbox ewtextboxNodoGrupo;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloCampo;
        private brinoria.objetos.ewpanel ewpanelCampo;
        private brinoria.objetos.ewtextbox ewtextboxNodoCampo;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloDescripcion;
        private brinoria.objetos.ewpanel ewpanelDescripcion;
        private brinoria.objetos.ewtextbox ewtextboxNodoDescripcion;
        private brinoria.objetos.UserControls.ewPanelTitulo TituloValor;
        private brinoria.objetos.ewpanel ewpanelValor;
        /// <summary>
        /// Shares ewpanelValor with ewtextboxNodoValor, and TreeView_UpdateCurrentItem shows only
        /// one of the two at a time, chosen by TipoCampo. As a DropDownList, it accepts only the
        /// listed options.
        /// </summary>
        private brinoria.objetos.ewcombobox ewcomboboxNodoValor;
        private brinoria.objetos.ewtextbox ewtextboxNodoValor;
        private System.Windows.Forms.ToolStrip ToolStripArbol;
        private System.Windows.Forms.ToolStripButton toolStripButtonExpandir;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Its Text holds the selected filter label, which replaces the designer placeholder in
        /// TreeView_PreparBarraOpciones.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownFiltrar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonBuscar;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxBuscar;
        private System.Windows.Forms.ToolStripButton toolStripButtonBuscarArriba;
        private System.Windows.Forms.ToolStripButton toolStripButtonBuscarAbajo;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit Dispose, not when the finalizer
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicialización de los controles del diseñador
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewBase));
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.cmdInfoValor = new brinoria.botones.UserControls.btInfo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewNumDecimales = new brinoria.objetos.ewnumericupdown();
            this.ewChRedondear = new brinoria.objetos.ewcheckbox();
            this.ToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.TreeViewArbol = new brinoria.objetos.ewTreeView();
            this.ToolStripArbol = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonExpandir = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownFiltrar = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonBuscar = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBoxBuscar = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonBuscarArriba = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBuscarAbajo = new System.Windows.Forms.ToolStripButton();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.ewpanelValor = new brinoria.objetos.ewpanel();
            this.ewcomboboxNodoValor = new brinoria.objetos.ewcombobox();
            this.ewtextboxNodoValor = new brinoria.objetos.ewtextbox();
            this.TituloValor = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDescripcion = new brinoria.objetos.ewpanel();
            this.ewtextboxNodoDescripcion = new brinoria.objetos.ewtextbox();
            this.TituloDescripcion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCampo = new brinoria.objetos.ewpanel();
            this.ewtextboxNodoCampo = new brinoria.objetos.ewtextbox();
            this.TituloCampo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelGrupo = new brinoria.objetos.ewpanel();
            this.ewtextboxNodoGrupo = new brinoria.objetos.ewtextbox();
            this.TituloGrupo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.TableLayoutArbol = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.cmdGeneradorExpresiones = new btGeneradorExpresiones();
            this.ewpanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewNumDecimales)).BeginInit();
            this.ToolStripContainer.ContentPanel.SuspendLayout();
            this.ToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.ToolStripContainer.SuspendLayout();
            this.ToolStripArbol.SuspendLayout();
            this.ewpanelValor.SuspendLayout();
            this.TituloValor.SuspendLayout();
            this.ewpanelDescripcion.SuspendLayout();
            this.TituloDescripcion.SuspendLayout();
            this.ewpanelCampo.SuspendLayout();
            this.TituloCampo.SuspendLayout();
            this.ewpanelGrupo.SuspendLayout();
            this.TituloGrupo.SuspendLayout();
            this.TableLayoutArbol.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.cmdGeneradorExpresiones);
            this.ewpanel2.Controls.Add(this.cmdInfoValor);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(489, 484);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(304, 40);
            this.ewpanel2.TabIndex = 11;
            // 
            // cmdInfoValor
            // 
            this.cmdInfoValor._NavegadorExterno = false;
            this.cmdInfoValor._UrlMasInformacion = null;
            this.cmdInfoValor._UrlWeb = null;
            this.cmdInfoValor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdInfoValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmdInfoValor.Location = new System.Drawing.Point(1, 6);
            this.cmdInfoValor.Margin = new System.Windows.Forms.Padding(0);
            this.cmdInfoValor.Name = "cmdInfoValor";
            this.cmdInfoValor.Size = new System.Drawing.Size(26, 25);
            this.cmdInfoValor.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabel2);
            this.ewpanel1.Controls.Add(this.ewNumDecimales);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.ewChRedondear);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(489, 444);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(304, 40);
            this.ewpanel1.TabIndex = 10;
            // 
            // ewNumDecimales
            // 
            this.ewNumDecimales._DescripcionError = "";
            this.ewNumDecimales._DescripcionOpcional = null;
            this.ewNumDecimales._EditMode = false;
            this.ewNumDecimales._ErrorValidation = false;
            this.ewNumDecimales._EsOpcionalConfigUser = false;
            this.ewNumDecimales._PermitirConfigUser = true;
            this.ewNumDecimales._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewNumDecimales._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewNumDecimales._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewNumDecimales._ReadOnly = false;
            this.ewNumDecimales._SelectOnEntry = false;
            this.ewNumDecimales._Tooltip = "";
            this.ewNumDecimales._UsuarioPermiteConfigUser = false;
            this.ewNumDecimales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewNumDecimales.Location = new System.Drawing.Point(196, 7);
            this.ewNumDecimales.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.ewNumDecimales.Name = "ewNumDecimales";
            this.ewNumDecimales.Size = new System.Drawing.Size(37, 24);
            this.ewNumDecimales.TabIndex = 4;
            this.ewNumDecimales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewNumDecimales.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.ewNumDecimales.ValueChanged += new System.EventHandler(this.ewNumDecimales_ValueChanged);
            // 
            // ewChRedondear
            // 
            this.ewChRedondear._DescripcionError = "";
            this.ewChRedondear._DescripcionOpcional = null;
            this.ewChRedondear._EditMode = false;
            this.ewChRedondear._EsOpcionalConfigUser = false;
            this.ewChRedondear._GuardarEnSettings = false;
            this.ewChRedondear._OpcionConfiguracion = "";
            this.ewChRedondear._PermitirConfigUser = true;
            this.ewChRedondear._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChRedondear._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChRedondear._UsuarioPermiteConfigUser = false;
            this.ewChRedondear.AutoSize = true;
            this.ewChRedondear.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChRedondear.Location = new System.Drawing.Point(7, 14);
            this.ewChRedondear.Name = "ewChRedondear";
            this.ewChRedondear.Size = new System.Drawing.Size(15, 14);
            this.ewChRedondear.TabIndex = 3;
            this.ewChRedondear.UseVisualStyleBackColor = true;
            this.ewChRedondear.CheckedChanged += new System.EventHandler(this.ewChRedondear_CheckedChanged);
            // 
            // ToolStripContainer
            // 
            this.ToolStripContainer.BottomToolStripPanel.BackColor = System.Drawing.Color.White;
            this.ToolStripContainer.ContentPanel.Controls.Add(this.TreeViewArbol);
            this.ToolStripContainer.ContentPanel.Size = new System.Drawing.Size(483, 491);
            this.ToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripContainer.LeftToolStripPanel.BackColor = System.Drawing.Color.White;
            this.ToolStripContainer.Location = new System.Drawing.Point(3, 3);
            this.ToolStripContainer.Name = "ToolStripContainer";
            this.ToolStripContainer.RightToolStripPanel.BackColor = System.Drawing.Color.White;
            this.TableLayoutArbol.SetRowSpan(this.ToolStripContainer, 11);
            this.ToolStripContainer.Size = new System.Drawing.Size(483, 518);
            this.ToolStripContainer.TabIndex = 0;
            this.ToolStripContainer.Text = "toolStripContainer1";
            this.ToolStripContainer.TopToolStripPanel.BackColor = System.Drawing.Color.White;
            this.ToolStripContainer.TopToolStripPanel.Controls.Add(this.ToolStripArbol);
            // 
            // TreeViewArbol
            // 
            this.TreeViewArbol.BackColor = System.Drawing.SystemColors.Window;
            this.TreeViewArbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewArbol.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TreeViewArbol.LabelEdit = true;
            this.TreeViewArbol.Location = new System.Drawing.Point(0, 0);
            this.TreeViewArbol.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.TreeViewArbol.Name = "TreeViewArbol";
            this.TreeViewArbol.Size = new System.Drawing.Size(483, 491);
            this.TreeViewArbol.TabIndex = 0;
            // 
            // ToolStripArbol
            // 
            this.ToolStripArbol.Dock = System.Windows.Forms.DockStyle.None;
            this.ToolStripArbol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExpandir,
            this.toolStripSeparator1,
            this.toolStripDropDownFiltrar,
            this.toolStripSeparator3,
            this.toolStripButtonBuscar,
            this.toolStripTextBoxBuscar,
            this.toolStripButtonBuscarArriba,
            this.toolStripButtonBuscarAbajo});
            this.ToolStripArbol.Location = new System.Drawing.Point(3, 0);
            this.ToolStripArbol.Name = "ToolStripArbol";
            this.ToolStripArbol.Padding = new System.Windows.Forms.Padding(0, 0, 1, 4);
            this.ToolStripArbol.Size = new System.Drawing.Size(382, 27);
            this.ToolStripArbol.TabIndex = 0;
            // 
            // toolStripButtonExpandir
            // 
            this.toolStripButtonExpandir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExpandir.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExpandir.Image")));
            this.toolStripButtonExpandir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExpandir.Name = "toolStripButtonExpandir";
            this.toolStripButtonExpandir.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonExpandir.Text = "Expandir / contraer epígrafes";
            this.toolStripButtonExpandir.ToolTipText = "Expandir / contraer todos los epígrafes del árbol";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripDropDownFiltrar
            // 
            this.toolStripDropDownFiltrar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownFiltrar.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownFiltrar.Image")));
            this.toolStripDropDownFiltrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownFiltrar.Name = "toolStripDropDownFiltrar";
            this.toolStripDropDownFiltrar.Size = new System.Drawing.Size(164, 20);
            this.toolStripDropDownFiltrar.Text = "toolStripDropDownButton1";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButtonBuscar
            // 
            this.toolStripButtonBuscar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBuscar.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBuscar.Image")));
            this.toolStripButtonBuscar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBuscar.Name = "toolStripButtonBuscar";
            this.toolStripButtonBuscar.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonBuscar.Text = "toolStripButton1";
            // 
            // toolStripTextBoxBuscar
            // 
            this.toolStripTextBoxBuscar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBoxBuscar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripTextBoxBuscar.Name = "toolStripTextBoxBuscar";
            this.toolStripTextBoxBuscar.Size = new System.Drawing.Size(100, 23);
            // 
            // toolStripButtonBuscarArriba
            // 
            this.toolStripButtonBuscarArriba.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBuscarArriba.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBuscarArriba.Image")));
            this.toolStripButtonBuscarArriba.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBuscarArriba.Name = "toolStripButtonBuscarArriba";
            this.toolStripButtonBuscarArriba.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonBuscarArriba.Text = "Subir epígrafe dentro del mismo nivel";
            // 
            // toolStripButtonBuscarAbajo
            // 
            this.toolStripButtonBuscarAbajo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBuscarAbajo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBuscarAbajo.Image")));
            this.toolStripButtonBuscarAbajo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBuscarAbajo.Name = "toolStripButtonBuscarAbajo";
            this.toolStripButtonBuscarAbajo.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonBuscarAbajo.Text = "Bajar epígrafe dentro del mismo nivel";
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AccessibleName = "Selección de nuevo elemento";
            this.miniToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ButtonDropDown;
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new System.Drawing.Point(379, 2);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 1, 4);
            this.miniToolStrip.Size = new System.Drawing.Size(382, 27);
            this.miniToolStrip.TabIndex = 0;
            // 
            // ewpanelValor
            // 
            this.ewpanelValor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelValor.Controls.Add(this.ewcomboboxNodoValor);
            this.ewpanelValor.Controls.Add(this.ewtextboxNodoValor);
            this.ewpanelValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelValor.Location = new System.Drawing.Point(492, 256);
            this.ewpanelValor.Name = "ewpanelValor";
            this.ewpanelValor.Size = new System.Drawing.Size(298, 185);
            this.ewpanelValor.TabIndex = 8;
            // 
            // ewcomboboxNodoValor
            // 
            this.ewcomboboxNodoValor._DescripcionError = "";
            this.ewcomboboxNodoValor._DescripcionOpcional = null;
            this.ewcomboboxNodoValor._EditMode = false;
            this.ewcomboboxNodoValor._ErrorValidation = false;
            this.ewcomboboxNodoValor._EsOpcionalConfigUser = false;
            this.ewcomboboxNodoValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxNodoValor._PermitirConfigUser = true;
            this.ewcomboboxNodoValor._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxNodoValor._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxNodoValor._UsuarioPermiteConfigUser = false;
            this.ewcomboboxNodoValor.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxNodoValor.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewcomboboxNodoValor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxNodoValor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewcomboboxNodoValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxNodoValor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxNodoValor.FormattingEnabled = true;
            this.ewcomboboxNodoValor.Location = new System.Drawing.Point(0, 0);
            this.ewcomboboxNodoValor.Name = "ewcomboboxNodoValor";
            this.ewcomboboxNodoValor.Size = new System.Drawing.Size(298, 24);
            this.ewcomboboxNodoValor.TabIndex = 4;
            this.ewcomboboxNodoValor.Visible = false;
            // 
            // ewtextboxNodoValor
            // 
            this.ewtextboxNodoValor._CanChangeStyle = false;
            this.ewtextboxNodoValor._DescripcionError = "";
            this.ewtextboxNodoValor._DescripcionOpcional = null;
            this.ewtextboxNodoValor._EditMode = false;
            this.ewtextboxNodoValor._ErrorValidation = false;
            this.ewtextboxNodoValor._EsOpcionalConfigUser = false;
            this.ewtextboxNodoValor._NoMostrarTecladoTactil = false;
            this.ewtextboxNodoValor._PasswordChar = '\0';
            this.ewtextboxNodoValor._PermitirConfigUser = true;
            this.ewtextboxNodoValor._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxNodoValor._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNodoValor._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNodoValor._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNodoValor._SoloNumeros = false;
            this.ewtextboxNodoValor._Tactil_Teclat_Numeric = false;
            this.ewtextboxNodoValor._Tooltip = "";
            this.ewtextboxNodoValor._UsuarioPermiteConfigUser = false;
            this.ewtextboxNodoValor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxNodoValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNodoValor.Location = new System.Drawing.Point(0, 0);
            this.ewtextboxNodoValor.Multiline = true;
            this.ewtextboxNodoValor.Name = "ewtextboxNodoValor";
            this.ewtextboxNodoValor.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxNodoValor.Size = new System.Drawing.Size(298, 185);
            this.ewtextboxNodoValor.TabIndex = 0;
            // 
            // TituloValor
            // 
            this.TituloValor._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloValor._Panel.Name = "_Panel";
            this.TituloValor._Panel.Size = new System.Drawing.Size(322, 22);
            this.TituloValor._Panel.TabIndex = 1;
            this.TituloValor._Titulo = "Valor";
            this.TituloValor.AccessibleDescription = "";
            this.TituloValor.AllowDrop = true;
            this.TituloValor.BackColor = System.Drawing.SystemColors.Control;
            this.TituloValor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloValor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloValor.Location = new System.Drawing.Point(489, 231);
            this.TituloValor.Margin = new System.Windows.Forms.Padding(0);
            this.TituloValor.Name = "TituloValor";
            this.TituloValor.Size = new System.Drawing.Size(304, 22);
            this.TituloValor.TabIndex = 3;
            // 
            // ewpanelDescripcion
            // 
            this.ewpanelDescripcion.Controls.Add(this.ewtextboxNodoDescripcion);
            this.ewpanelDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDescripcion.Location = new System.Drawing.Point(492, 154);
            this.ewpanelDescripcion.Name = "ewpanelDescripcion";
            this.ewpanelDescripcion.Size = new System.Drawing.Size(298, 74);
            this.ewpanelDescripcion.TabIndex = 7;
            // 
            // ewtextboxNodoDescripcion
            // 
            this.ewtextboxNodoDescripcion._CanChangeStyle = false;
            this.ewtextboxNodoDescripcion._DescripcionError = "";
            this.ewtextboxNodoDescripcion._DescripcionOpcional = null;
            this.ewtextboxNodoDescripcion._EditMode = false;
            this.ewtextboxNodoDescripcion._ErrorValidation = false;
            this.ewtextboxNodoDescripcion._EsOpcionalConfigUser = false;
            this.ewtextboxNodoDescripcion._NoMostrarTecladoTactil = false;
            this.ewtextboxNodoDescripcion._PasswordChar = '\0';
            this.ewtextboxNodoDescripcion._PermitirConfigUser = true;
            this.ewtextboxNodoDescripcion._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxNodoDescripcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNodoDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNodoDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNodoDescripcion._SoloNumeros = false;
            this.ewtextboxNodoDescripcion._Tactil_Teclat_Numeric = false;
            this.ewtextboxNodoDescripcion._Tooltip = "";
            this.ewtextboxNodoDescripcion._UsuarioPermiteConfigUser = false;
            this.ewtextboxNodoDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxNodoDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNodoDescripcion.Location = new System.Drawing.Point(0, 0);
            this.ewtextboxNodoDescripcion.Multiline = true;
            this.ewtextboxNodoDescripcion.Name = "ewtextboxNodoDescripcion";
            this.ewtextboxNodoDescripcion.Size = new System.Drawing.Size(298, 74);
            this.ewtextboxNodoDescripcion.TabIndex = 2;
            // 
            // TituloDescripcion
            // 
            this.TituloDescripcion._Panel.AllowDrop = true;
            this.TituloDescripcion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloDescripcion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDescripcion._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloDescripcion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloDescripcion._Panel.Name = "_Panel";
            this.TituloDescripcion._Panel.Size = new System.Drawing.Size(304, 22);
            this.TituloDescripcion._Panel.TabIndex = 1;
            this.TituloDescripcion._Titulo = "Descripción";
            this.TituloDescripcion.AccessibleDescription = "";
            this.TituloDescripcion.AllowDrop = true;
            this.TituloDescripcion.BackColor = System.Drawing.SystemColors.Control;
            this.TituloDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloDescripcion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloDescripcion.Location = new System.Drawing.Point(489, 129);
            this.TituloDescripcion.Margin = new System.Windows.Forms.Padding(0);
            this.TituloDescripcion.Name = "TituloDescripcion";
            this.TituloDescripcion.Size = new System.Drawing.Size(304, 22);
            this.TituloDescripcion.TabIndex = 2;
            // 
            // ewpanelCampo
            // 
            this.ewpanelCampo.Controls.Add(this.ewtextboxNodoCampo);
            this.ewpanelCampo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCampo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCampo.Location = new System.Drawing.Point(492, 97);
            this.ewpanelCampo.Name = "ewpanelCampo";
            this.ewpanelCampo.Size = new System.Drawing.Size(298, 29);
            this.ewpanelCampo.TabIndex = 6;
            // 
            // ewtextboxNodoCampo
            // 
            this.ewtextboxNodoCampo._CanChangeStyle = false;
            this.ewtextboxNodoCampo._DescripcionError = "";
            this.ewtextboxNodoCampo._DescripcionOpcional = null;
            this.ewtextboxNodoCampo._EditMode = false;
            this.ewtextboxNodoCampo._ErrorValidation = false;
            this.ewtextboxNodoCampo._EsOpcionalConfigUser = false;
            this.ewtextboxNodoCampo._NoMostrarTecladoTactil = false;
            this.ewtextboxNodoCampo._PasswordChar = '\0';
            this.ewtextboxNodoCampo._PermitirConfigUser = true;
            this.ewtextboxNodoCampo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxNodoCampo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNodoCampo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNodoCampo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNodoCampo._SoloNumeros = false;
            this.ewtextboxNodoCampo._Tactil_Teclat_Numeric = false;
            this.ewtextboxNodoCampo._Tooltip = "";
            this.ewtextboxNodoCampo._UsuarioPermiteConfigUser = false;
            this.ewtextboxNodoCampo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxNodoCampo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNodoCampo.Location = new System.Drawing.Point(0, 0);
            this.ewtextboxNodoCampo.Multiline = true;
            this.ewtextboxNodoCampo.Name = "ewtextboxNodoCampo";
            this.ewtextboxNodoCampo.Size = new System.Drawing.Size(298, 29);
            this.ewtextboxNodoCampo.TabIndex = 1;
            // 
            // TituloCampo
            // 
            this.TituloCampo._Panel.AllowDrop = true;
            this.TituloCampo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCampo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloCampo._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloCampo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloCampo._Panel.Name = "_Panel";
            this.TituloCampo._Panel.Size = new System.Drawing.Size(304, 22);
            this.TituloCampo._Panel.TabIndex = 1;
            this.TituloCampo._Titulo = "Campo";
            this.TituloCampo.AccessibleDescription = "";
            this.TituloCampo.AllowDrop = true;
            this.TituloCampo.BackColor = System.Drawing.SystemColors.Control;
            this.TituloCampo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloCampo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloCampo.Location = new System.Drawing.Point(489, 72);
            this.TituloCampo.Margin = new System.Windows.Forms.Padding(0);
            this.TituloCampo.Name = "TituloCampo";
            this.TituloCampo.Size = new System.Drawing.Size(304, 22);
            this.TituloCampo.TabIndex = 1;
            // 
            // ewpanelGrupo
            // 
            this.ewpanelGrupo.Controls.Add(this.ewtextboxNodoGrupo);
            this.ewpanelGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGrupo.Location = new System.Drawing.Point(492, 40);
            this.ewpanelGrupo.Name = "ewpanelGrupo";
            this.ewpanelGrupo.Size = new System.Drawing.Size(298, 29);
            this.ewpanelGrupo.TabIndex = 7;
            // 
            // ewtextboxNodoGrupo
            // 
            this.ewtextboxNodoGrupo._CanChangeStyle = false;
            this.ewtextboxNodoGrupo._DescripcionError = "";
            this.ewtextboxNodoGrupo._DescripcionOpcional = null;
            this.ewtextboxNodoGrupo._EditMode = false;
            this.ewtextboxNodoGrupo._ErrorValidation = false;
            this.ewtextboxNodoGrupo._EsOpcionalConfigUser = false;
            this.ewtextboxNodoGrupo._NoMostrarTecladoTactil = false;
            this.ewtextboxNodoGrupo._PasswordChar = '\0';
            this.ewtextboxNodoGrupo._PermitirConfigUser = true;
            this.ewtextboxNodoGrupo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxNodoGrupo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNodoGrupo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNodoGrupo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNodoGrupo._SoloNumeros = false;
            this.ewtextboxNodoGrupo._Tactil_Teclat_Numeric = false;
            this.ewtextboxNodoGrupo._Tooltip = "";
            this.ewtextboxNodoGrupo._UsuarioPermiteConfigUser = false;
            this.ewtextboxNodoGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxNodoGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNodoGrupo.Location = new System.Drawing.Point(0, 0);
            this.ewtextboxNodoGrupo.Multiline = true;
            this.ewtextboxNodoGrupo.Name = "ewtextboxNodoGrupo";
            this.ewtextboxNodoGrupo.Size = new System.Drawing.Size(298, 29);
            this.ewtextboxNodoGrupo.TabIndex = 1;
            // 
            // TituloGrupo
            // 
            this.TituloGrupo._Panel.AllowDrop = true;
            this.TituloGrupo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloGrupo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGrupo._Panel.Location = new System.Drawing.Point(0, 0);
            this.TituloGrupo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.TituloGrupo._Panel.Name = "_Panel";
            this.TituloGrupo._Panel.Size = new System.Drawing.Size(304, 22);
            this.TituloGrupo._Panel.TabIndex = 1;
            this.TituloGrupo._Titulo = "Bloque";
            this.TituloGrupo.AccessibleDescription = "";
            this.TituloGrupo.AllowDrop = true;
            this.TituloGrupo.BackColor = System.Drawing.SystemColors.Control;
            this.TituloGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TituloGrupo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TituloGrupo.Location = new System.Drawing.Point(489, 15);
            this.TituloGrupo.Margin = new System.Windows.Forms.Padding(0);
            this.TituloGrupo.Name = "TituloGrupo";
            this.TituloGrupo.Size = new System.Drawing.Size(304, 22);
            this.TituloGrupo.TabIndex = 9;
            // 
            // TableLayoutArbol
            // 
            this.TableLayoutArbol.ColumnCount = 2;
            this.TableLayoutArbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.70692F));
            this.TableLayoutArbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.29308F));
            this.TableLayoutArbol.Controls.Add(this.TituloGrupo, 1, 1);
            this.TableLayoutArbol.Controls.Add(this.ewpanelGrupo, 1, 2);
            this.TableLayoutArbol.Controls.Add(this.TituloCampo, 1, 3);
            this.TableLayoutArbol.Controls.Add(this.ewpanelCampo, 1, 4);
            this.TableLayoutArbol.Controls.Add(this.TituloDescripcion, 1, 5);
            this.TableLayoutArbol.Controls.Add(this.ewpanelDescripcion, 1, 6);
            this.TableLayoutArbol.Controls.Add(this.TituloValor, 1, 7);
            this.TableLayoutArbol.Controls.Add(this.ewpanelValor, 1, 8);
            this.TableLayoutArbol.Controls.Add(this.ToolStripContainer, 0, 0);
            this.TableLayoutArbol.Controls.Add(this.ewpanel1, 1, 9);
            this.TableLayoutArbol.Controls.Add(this.ewpanel2, 1, 10);
            this.TableLayoutArbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutArbol.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TableLayoutArbol.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutArbol.Name = "TableLayoutArbol";
            this.TableLayoutArbol.RowCount = 11;
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.TableLayoutArbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.TableLayoutArbol.Size = new System.Drawing.Size(793, 524);
            this.TableLayoutArbol.TabIndex = 3;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(21, 11);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(183, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Redondear valor númerico a  ";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(235, 11);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(66, 17);
            this.ewlabel2.TabIndex = 5;
            this.ewlabel2.Text = "decimales";
            // 
            // cmdGeneradorExpresiones
            // 
            this.cmdGeneradorExpresiones._DefinicionEntidades = null;
            this.cmdGeneradorExpresiones._IncluirCamposAdicionales = false;
            this.cmdGeneradorExpresiones._Tooltip = "Generar expresión";
            this.cmdGeneradorExpresiones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdGeneradorExpresiones.Location = new System.Drawing.Point(152, 4);
            this.cmdGeneradorExpresiones.Margin = new System.Windows.Forms.Padding(0);
            this.cmdGeneradorExpresiones.Name = "cmdGeneradorExpresiones";
            this.cmdGeneradorExpresiones.Size = new System.Drawing.Size(149, 30);
            this.cmdGeneradorExpresiones.TabIndex = 3;
            // 
            // TreeViewBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TableLayoutArbol);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "TreeViewBase";
            this.Size = new System.Drawing.Size(793, 524);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewNumDecimales)).EndInit();
            this.ToolStripContainer.ContentPanel.ResumeLayout(false);
            this.ToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.ToolStripContainer.TopToolStripPanel.PerformLayout();
            this.ToolStripContainer.ResumeLayout(false);
            this.ToolStripContainer.PerformLayout();
            this.ToolStripArbol.ResumeLayout(false);
            this.ToolStripArbol.PerformLayout();
            this.ewpanelValor.ResumeLayout(false);
            this.ewpanelValor.PerformLayout();
            this.TituloValor.ResumeLayout(false);
            this.ewpanelDescripcion.ResumeLayout(false);
            this.ewpanelDescripcion.PerformLayout();
            this.TituloDescripcion.ResumeLayout(false);
            this.ewpanelCampo.ResumeLayout(false);
            this.ewpanelCampo.PerformLayout();
            this.TituloCampo.ResumeLayout(false);
            this.ewpanelGrupo.ResumeLayout(false);
            this.ewpanelGrupo.PerformLayout();
            this.TituloGrupo.ResumeLayout(false);
            this.TableLayoutArbol.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Diseñador
    }
}
