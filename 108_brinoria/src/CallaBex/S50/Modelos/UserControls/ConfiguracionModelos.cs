/*
 * A user control that lists, per operation type of a model set, the tax types configured for it,
 * and lets the user add, edit, delete and print that configuration. Assigning _TiposModelo fills
 * the combo of active operation types and builds the tree; selecting a node shows its operation's
 * observations and title on the right. Add and Editar open frmTiposOperacion and rebuild the tree
 * when it returns OK, while Borrar removes tax types through the model and then rebuilds the tree.
 * The read-only flag is stored at any time but only applied to the controls once the control
 * exists, and again at Load.
 */
using CallaBex.S50.Modelos.Forms;
using brinoria.empresa;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos.UserControls
{
    public partial class ConfiguracionModelos : UserControl, brinoria.interficies.IUserControlConfiguracionModelos
    {
        /// <summary>
        /// Title text colour of ewPanelTituloSel, captured at Load; used for the add button's fill
        /// and border and as the text background of the selected tree node in DrawNode.
        /// </summary>
        private Color _oColor;

        /// <summary>
        /// Instancia del control configuracion.
        /// </summary>
        public ConfiguracionModelos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from designer serialization so the designer never writes this runtime value into
        /// InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public brinoria.interficies.IEmpresa _Empresa
        {
            get
            {
                return _oEmpresa;
            }
            set
            {
                _oEmpresa = value;
            }
        }

        /// <summary>
        /// Indica si el control es solo para lectura
        /// </summary>
        public bool _ReadOnly
        {
            get
            {
                return _bReadOnly;
            }

            set
            {
                _bReadOnly = value;
                // Before creation only the flag is stored; Load calls _SetReadOnly with it, so a
                // value set early still takes effect.
                if (this.Created)
                {
                    _SetReadOnly(_bReadOnly);
                }
            }
        }

        /// <summary>
        /// Rebuilds only the tree; the operation combo keeps its current items.
        /// </summary>
        public void _Binding()
        {
            _CargaTree();
        }        

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public brinoria.interficies.ITiposModelo _TiposModelo
        {
            get
            {
                return _oTiposModelo;
            }
            set
            {
                // The first assignment always loads; later ones reload only when a different
                // instance is given, so re-assigning the same object does not rebuild the combo or
                // tree.
                if (_oTiposModelo == null || value != _oTiposModelo)
                {
                    _oTiposModelo = value;
                    _CargarTiposOperacion();
                    _CargaTree();
                }
            }
        }

        #region Propiedades de Solo Lectura
        bool _bReadOnly;
        brinoria.interficies.ITiposModelo _oTiposModelo;
        brinoria.interficies.IEmpresa _oEmpresa;

        /// <summary>
        /// Configura el modo de solo lectura de los controles de edición
        /// </summary>
        private void _SetReadOnly(bool tbReadOnly)
        {
            ewBtAnadir._PropiedadesDeEstilos._AplicarEstilos = tbReadOnly;
            ewBtAnadir.Enabled = !tbReadOnly;
            ewComboTiposOperacion.Enabled = !tbReadOnly;
            // Disabling the menu blocks Editar and Borrar; NodeMouseClick also checks the flag
            // before showing it.
            ewContextMenu.Enabled= !tbReadOnly;
        }

        #endregion Propiedades de Solo Lectura

        /// <summary>
        /// Does nothing while no model is set; otherwise it replaces every node with a freshly
        /// built set.
        /// </summary>
        private void _CargaTree()
        {
            if (_oTiposModelo != null)
            {
                var loTipos = _oTiposModelo._TiposModelo;
                var loTiposOperaciones = _oTiposModelo._TiposOperacionModelos;
                 // A new one-image list is created on each reload, so every node, selected or not,
                 // uses image index 0.
                 var imageList = new ImageList();
                imageList.Images.Add(brinoria.images.Properties.Resources.accounts_Level_16);
                ewTreeImpuestos.ImageList = imageList;
                ewTreeImpuestos.SelectedImageIndex = 0;
                ewTreeImpuestos.ImageIndex = 0;
                // Repainting is suspended while nodes are cleared and re-added, and resumed by
                // EndUpdate below.
                ewTreeImpuestos.BeginUpdate();
                ewTreeImpuestos.Nodes.Clear();
                // Inner join of operation types to tax types on (operation _Clave = type _Tipo,
                // same _Modelo), grouped by that key plus the operation object; e.g. an operation
                // with _Clave "A" in model "M" and two types with _Tipo "A" in "M" yields one
                // parent with two children, and an operation with no matching type gets no node.
                foreach (var item in loTiposOperaciones
                       .Join(loTipos, loTipoOperacion => new { Clave = loTipoOperacion._Clave, loTipoOperacion._Modelo }, loTipo => new { Clave = loTipo._Tipo, loTipo._Modelo }, (loTipoOperacion, loTipo) => new { loTipoOperacion, loTipo })
                       .GroupBy(a => new { Tipo = a.loTipo._Tipo, Operacion = a.loTipoOperacion }, a => a.loTipo)
                       .Select(g => new { g.Key.Tipo, g.Key.Operacion, Tipos = g }))
                {
                    var nodoPadre = new TreeNode(item.Operacion._Definicion);
                    // Parents carry the operation and children the ITipoModelo in Tag;
                    // AfterSelect, Editar and Borrar tell node kinds apart by this type.
                    nodoPadre.Tag = item.Operacion;
                    nodoPadre.ContextMenuStrip = ewContextMenu;
                    foreach (var itemTipo in item.Tipos)
                    {
                        // Child text is "Tipo_Iva - Definicion" of the tax type.
                        var nodoHijo = new TreeNode(string.Format("{0} - {1}", itemTipo._Tipo_Iva, itemTipo._Definicion));
                        nodoHijo.Tag = itemTipo;
                        nodoHijo.ContextMenuStrip = ewContextMenu;
                        nodoPadre.Nodes.Add(nodoHijo);
                    }
                    ewTreeImpuestos.Nodes.Add(nodoPadre);
                }
                if(ewTreeImpuestos.Nodes.Count > 0)
                {
                    // Selecting the first node raises AfterSelect, which fills the info box and
                    // title; with an empty tree they keep their previous content.
                    ewTreeImpuestos.SelectedNode = ewTreeImpuestos.Nodes[0];
                }
                ewTreeImpuestos.EndUpdate();
            }
        }

        /// <summary>
        /// Lists only active operation types, keyed by _Definicion; ToDictionary throws
        /// ArgumentException if two active types share a definition.
        /// </summary>
        private void _CargarTiposOperacion()
        {
            Dictionary<string, ITipoOperacionModelo> loTipos = new Dictionary<string, ITipoOperacionModelo>();
            loTipos = _oTiposModelo._TiposOperacionModelos
                .Where(loTipoOperacion => loTipoOperacion._Activo == true)
                .ToDictionary(f => f._Definicion);

            // The combo binds to KeyValuePair items: Key (the definition) is shown and Value (the
            // operation object) becomes SelectedValue.
            ewComboTiposOperacion.DisplayMember = "Key";
            ewComboTiposOperacion.ValueMember = "Value";
            ewComboTiposOperacion.DataSource = loTipos.ToList();
        }

        private void ewBtAnadir_Click(object sender, EventArgs e)
        {
            // The type check skips the call when nothing is selected and SelectedValue is null.
            if (ewComboTiposOperacion.SelectedValue is ITipoOperacionModelo)
            {
                _OpenTiposOperacion((ITipoOperacionModelo)ewComboTiposOperacion.SelectedValue, false);
            }
        }

        /// <summary>
        /// Inactive operation types open no dialog; their _Observaciones is shown instead.
        /// tbEdicion is false from Añadir and true from Editar.
        /// </summary>
        private void _OpenTiposOperacion(ITipoOperacionModelo toTipo, bool tbEdicion)
        {
            var lofrmOperacion = new frmTiposOperacion();
            if (toTipo._Activo)
            {
                // The _Empresa value must be a brinoria.empresa.Empresa, since the cast throws for
                // any other IEmpresa implementation.
                frmTiposOperacion frm = new frmTiposOperacion()  { _Empresa= (Empresa)_Empresa, _TiposModelo = _TiposModelo,_TipoOperacionSeleccionada= toTipo,_ModoEdicion=tbEdicion};
                frm._ShowDialog();
                // Only an OK result rebuilds the tree; the combo is not refreshed.
                if (frm.DialogResult == DialogResult.OK)
                {
                    _CargaTree();
                }
            }
            else
            {
                FUNCTIONS._MessageBox(toTipo._Observaciones);
            }
        }

        /// <summary>
        /// A parent node gives its operation directly and a child gives its parent's; the info text
        /// is drawn black for active operations and red for inactive ones.
        /// </summary>
        private void ewTreeImpuestos_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode nodoSeleccionado = null;
            ITipoOperacionModelo toOperacion=null;
            if (e.Node != null)
            {
                nodoSeleccionado = e.Node;
                if (nodoSeleccionado.Tag is ITipoOperacionModelo)
                {
                    toOperacion = (ITipoOperacionModelo)nodoSeleccionado.Tag;
                }
                else if(nodoSeleccionado.Parent != null && nodoSeleccionado.Parent.Tag is ITipoOperacionModelo)
                {
                    toOperacion = (ITipoOperacionModelo)nodoSeleccionado.Parent.Tag;
                }
                if(toOperacion != null)
                {
                    ewtxtInfo.Text = toOperacion._Observaciones;
                    ewtxtInfo._PropiedadesDeEstilos._ColorFuenteBloqueado = toOperacion._Activo ? Color.Black : Color.Red;
                    ewPanelTituloSel._Titulo = _GetTituloDefinicion(toOperacion._Definicion);
                }
            }
        }

        /// <summary>
        /// Recursively drops the last word and appends "..." while the text is wider than the title
        /// panel. E.g. "Ventas interiores exentas" becomes "Ventas interiores...", then if still
        /// too wide "Ventas..."; a text without spaces is returned even if it does not fit.
        /// </summary>
        private string _GetTituloDefinicion(string tcDefinicion) 
        {
            string tcTitulo=tcDefinicion;
            if (TextRenderer.MeasureText(tcTitulo, ewPanelTituloSel.Font).Width > ewPanelTituloSel.Width)
            {
                if (tcTitulo.Contains(" "))
                {
                    tcTitulo=tcTitulo.Substring(0 , tcTitulo.LastIndexOf(" "))+ "...";
                    tcTitulo=_GetTituloDefinicion(tcTitulo);
                }
            }
            return tcTitulo;
        }

        private void ewTreeImpuestos_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // In read-only mode right-clicks are ignored, so the context menu never appears.
            if (!_bReadOnly) 
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (e.Node != null)
                    {
                        var oNode = e.Node;
                        // Seleccionamos el nodo si el usuario hace click derecho en su ámbito
                        if (!oNode.IsSelected)
                        {
                            // Editar and Borrar read SelectedNode, so the clicked node is selected
                            // first to make them act on it.
                            ewTreeImpuestos.SelectedNode = oNode;
                        }
                        // Mostramos el menú contextual
                        ewContextMenu.Show(new System.Drawing.Point(e.X, e.Y));
                    }
                }
            }
        }
  

        #region Eventos del formulario
        /// <summary>
        /// The menu item handlers are subscribed here rather than in the designer code.
        /// </summary>
        private void ConfiguracionModelos_Load(object sender, EventArgs e)
        {
            ewStripMenuEditar.Click += new EventHandler(EwStripMenuEditar_Click);
            ewStripMenuBorrar.Click += new EventHandler(EwStripMenuBorrar_Click);

            _oColor = ewPanelTituloSel._ColorTextoTitulo;
            // Makes the button two pixels taller than the combo next to it.
            ewBtAnadir.Height = ewComboTiposOperacion.Height + 2;
            ewBtAnadir._PropiedadesDeEstilos._AplicarEstilos = false;
            ewBtAnadir.BackColor = _oColor;
            ewBtAnadir.ForeColor = Color.White;
            ewBtAnadir.FlatStyle = FlatStyle.Flat;
            ewBtAnadir.FlatAppearance.BorderColor = _oColor;
            ewBtAnadir.FlatAppearance.BorderSize = 1;
            ewBtAnadir.TextAlign = ContentAlignment.MiddleCenter;

            ewTreeImpuestos.FullRowSelect = true;
            // OwnerDrawText leaves only the text area to EwTreeImpuestos_DrawNode, which paints
            // it.
            ewTreeImpuestos.DrawMode = TreeViewDrawMode.OwnerDrawText;
            ewTreeImpuestos.DrawNode += EwTreeImpuestos_DrawNode;

            ewtxtInfo._PropiedadesDeEstilos._ColorFondoBloqueado = Color.White;
            ewtxtInfo.ReadOnly = true;
            // Applies the stored read-only state; when it is true this overrides the
            // _AplicarEstilos = false set above.
            _SetReadOnly(_ReadOnly);
        }
        
        /// <summary>
        /// The selected node gets a highlight fill, a focus rectangle and white text on _oColor;
        /// other nodes get the window background and the node's or tree's text colour.
        /// </summary>
        private void EwTreeImpuestos_DrawNode(object sender, DrawTreeNodeEventArgs e){
            // Define the default font and foreground color
            var nodeFont = e.Node.NodeFont ?? e.Node.TreeView.Font;
            // Color.Empty means the node has no colour of its own, so the tree's colour is used.
            var foreColor = e.Node.ForeColor == Color.Empty ? e.Node.TreeView.ForeColor : e.Node.ForeColor;

            if (e.Node == e.Node.TreeView.SelectedNode)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds, foreColor, SystemColors.Highlight);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, Color.White, _oColor);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, foreColor, TextFormatFlags.Default);
            }
        }
        
        private void btImprimirConfig_Click(object sender, EventArgs e)
        {
            // Printing is delegated entirely to the model object.
            _oTiposModelo._Print();
        }

        #endregion
        /// <summary>
        /// Evento del contextmenu borrar.
        /// </summary>
        private void EwStripMenuBorrar_Click(object sender, EventArgs e)
        {
            // An operation node removes every tax type under it, whatever its active state; a
            // tax-type node removes only that type, and only when its operation is active,
            // otherwise the observations are shown.
            string tcMensaje;
            TreeNode nodoSeleccionado = null;
            ITipoModelo loTipo;
            ITipoOperacionModelo toOperacion=null;
            if (ewTreeImpuestos.SelectedNode != null)
            {
                nodoSeleccionado = ewTreeImpuestos.SelectedNode;
                if (nodoSeleccionado.Tag is ITipoOperacionModelo)
                {
                    toOperacion = (ITipoOperacionModelo)nodoSeleccionado.Tag;
                    tcMensaje = string.Format("¿Está seguro de eliminar la operación ({0}) ?", toOperacion._Definicion);
                }
                else
                {
                    toOperacion = (ITipoOperacionModelo)nodoSeleccionado.Parent.Tag;
                    tcMensaje = string.Format("¿Está seguro de eliminar el tipo de iva ({0}) ?", nodoSeleccionado.Text.Trim());
                }

                if (nodoSeleccionado.Tag is ITipoOperacionModelo || toOperacion._Activo)
                {
                    // The confirmation defaults to its second button, so pressing Enter does not
                    // delete.
                    if (DialogResult.Yes == FUNCTIONS._MessageBox(tcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No, true, ""))
                    {
                        ewTreeImpuestos.BeginUpdate();
                        if (nodoSeleccionado.Tag is ITipoOperacionModelo)
                        {
                            // Only the model changes inside this loop; the tree nodes stay
                            // untouched until the reload below, so enumerating them is unaffected.
                            foreach (TreeNode nodoHijo in nodoSeleccionado.Nodes)
                            {
                                loTipo = (ITipoModelo)nodoHijo.Tag;
                                // Each removal is identified by the operation and the tax type's
                                // _Tipo_Iva.
                                _oTiposModelo._RemoveTipo(toOperacion, loTipo._Tipo_Iva);
                            }
                        }
                        else
                        {
                            loTipo = (ITipoModelo)nodoSeleccionado.Tag;
                            _oTiposModelo._RemoveTipo(toOperacion, loTipo._Tipo_Iva);
                        }
                        ewTreeImpuestos.EndUpdate();
                        // The tree is rebuilt from the updated model, which resets the selection
                        // to the first node.
                        _CargaTree();
                    }
                }
                else
                {
                    FUNCTIONS._MessageBox(toOperacion._Observaciones);
                }
            }
        }

        /// <summary>
        /// Evento del contextmenu editar.
        /// </summary>
        private void EwStripMenuEditar_Click(object sender, EventArgs e)
        {
            // Resolves the operation from the selected node or its parent and opens the dialog in
            // edit mode for it.
            TreeNode nodoSeleccionado = null;
            ITipoOperacionModelo toOperacion = null;
            if (ewTreeImpuestos.SelectedNode != null)
            {
                nodoSeleccionado = ewTreeImpuestos.SelectedNode;
                if (nodoSeleccionado.Tag is ITipoOperacionModelo)
                {
                    toOperacion = (ITipoOperacionModelo)nodoSeleccionado.Tag;
                }
                else if (nodoSeleccionado.Parent != null && nodoSeleccionado.Parent.Tag is ITipoOperacionModelo)
                {
                    toOperacion = (ITipoOperacionModelo)nodoSeleccionado.Parent.Tag;
                }
                _OpenTiposOperacion(toOperacion, true);
            }
        }
    }
}
