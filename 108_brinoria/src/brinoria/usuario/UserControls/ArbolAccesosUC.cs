using System;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Drawing;
using System.ComponentModel;

using brinoria.@global;
using brinoria.objetos;
using brinoria.usuario.Clases;
using brinoria.usuario.interficies;

namespace brinoria.usuario.UserControls
{
    /// <summary>
    /// Tree control that builds the first three levels eagerly only along active or previously
    /// selected branches, and fills every other branch on demand when it is first expanded or
    /// selected.
    /// </summary>
    public class ArbolAccesosUC : UserControl
    {

        #region Constructores
        public ArbolAccesosUC()
        {
            InitializeComponent();

            // The image keys added here must match the keys returned by each node's Imagen and
            // those used in ActualizarImagen; a key missing from this list leaves the node without
            // an icon.
            _oListImg = new ImageList();
            _oListImg.Images.Add("root", global::brinoria.images.Properties.Resources.users_16);
            _oListImg.Images.Add("usuario", global::brinoria.images.Properties.Resources.user32_sage50_black);
            _oListImg.Images.Add("usuariopermitido", global::brinoria.images.Properties.Resources.user_allowed_16);
            _oListImg.Images.Add("usuariodenegado", global::brinoria.images.Properties.Resources.user_denied_16);
            _oListImg.Images.Add("empresa", global::brinoria.images.Properties.Resources.company_allowed_16);
            _oListImg.Images.Add("empresadenegado", global::brinoria.images.Properties.Resources.company_denied_16);
            _oListImg.Images.Add("warning", global::brinoria.images.Properties.Resources.warning_16);
            _oListImg.Images.Add("company", global::brinoria.images.Properties.Resources.companies_allowed_16);
            _oListImg.Images.Add("companydenied", global::brinoria.images.Properties.Resources.companies_denied_16);

            _oTreeView.ImageList = _oListImg;
        }

        public ArbolAccesosUC(IGestorArbolAccesos negocio)
            : this()
        {
            _oNegocio = negocio;
        }

        #endregion

        #region Eventos
        public event EventoMenuContextualNoPermitidoHandler MenuContextualNoPermitido;
        public event EventoOpcionSeleccionadaHandler OpcionSeleccionada;
        public event EventoSeleccionDeNodoHandler NodoSelecionado;

        #endregion

        #region Propiedades
        public string Titulo { get; set; } = "Árbol de accesos";

        /// <summary>
        /// Setting this rebuilds the tree, because the Alta grouping builds its gestor from this
        /// value; set it before, or together with, the Modo it applies to.
        /// </summary>
        public string UsuarioParaAlta { get { return _usuarioParaAlta; } set { _usuarioParaAlta = value; CambioModoOperacion(); } }

        /// <summary>
        /// Obtiene o establece el modo en el que se va a agrupar el árbol de accesos
        /// </summary>
        public CentroUsuarios.ModoAgrupacion Modo
        {
            get
            {
                return _oModo;
            }

            set
            {
                // The tree is rebuilt only when the value actually changes, so assigning the same
                // mode again keeps the current tree and its selection.
                bool lbValorCambio = (!_oModo.Equals(value));
                _oModo = value;

                if (lbValorCambio)
                {
                    // Si el valor ha cambiado, actualizo el árbol de accesos
                    CambioModoOperacion();
                }
            }
        }

        /// <summary>
        /// Nodo actualmente seleccionado en el árbol de accesos
        /// </summary>
        public TreeNode SelectedNode { 
            get 
            { 
                return _oTreeView.SelectedNode; 
            } 
            set 
            {
                _oTreeView.SelectedNode = value;
            }
        }

        /// <summary>
        /// Recupera o establece el nodo del árbol de accesos actualmente seleccionado
        /// </summary>
        public INodoArbolAccesos SelectedNodoArbolAccesos
        {
            get
            {
                // Si hay algún nodo seleccionado
                if (_oTreeView.SelectedNode != null)
                {
                    // Accedo al nodo usando la propiedad Tag para en este caso acceder al nodo que hay en el negocio
                    return (_oTreeView.SelectedNode.Tag as INodoArbolAccesos);
                }
                else
                {
                    return null;
                }
            }

            set
            {
                if (_oTreeView.SelectedNode != null)
                {
                    // Actualizo el objeto almacenado en el Tag del nodo actual recibido
                    _oTreeView.SelectedNode.Tag = value;
                }
            }
        }

        /// <summary>
        /// Recupera la información asociada al nodo del árbol de accesos seleccionado ahora mismo
        /// </summary>
        public INodoArbolAccesosInfo SelectedNodoArbolAccesosInfo
        {
            get
            {
                // Si hay algún nodo seleccionado
                if (_oTreeView.SelectedNode != null)
                {
                    // Devuelvo la información del nodo seleccionado
                    var loNodoSeleccionado = (_oTreeView.SelectedNode.Tag as INodoArbolAccesos);
                    // This assumes every tree node carries an INodoArbolAccesos in its Tag; a
                    // selected node whose Tag is of another type makes this line throw.
                    return loNodoSeleccionado.GetInfo(Modo, loNodoSeleccionado);
                }
                else
                {
                    return null;
                }
            }
        }

        private ImageList _oListImg = new ImageList();
        private string _usuarioParaAlta = string.Empty;

        private IGestorArbolAccesos _oNegocio;
        private CentroUsuarios.ModoAgrupacion _oModo;
        private bool disposed;
        private IContainer components;
        private ewTreeView _oTreeView;

        private ewMenuStripUsuarios _oMenuStripUsuario = new ewMenuStripUsuarios();
        private ewMenuStripEmpresas _oMenuStripEmpresa = new ewMenuStripEmpresas();
        private MenuStripCentro _oMenuStripCentro = new MenuStripCentro();
        private MenuStripGrupo _oMenuStripGrupo = new MenuStripGrupo();

        #endregion

        #region Métodos
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Building the tree and wiring the menus only happens at runtime, which keeps the
            // designer from creating gestores or querying data.
            if (EW_GLOBAL._EsEjecutable)
            {
                CrearArbol();
                Arbol_cancelar_suscripcion_eventos();
                Arbol_suscripcion_eventos();

                _oMenuStripUsuario.OpcionSeleccionada += Ejecutar_Opcion_Menu;
                _oMenuStripUsuario.Opening += EventoMenuOpening;

                _oMenuStripEmpresa.OpcionSeleccionada += Ejecutar_Opcion_Menu;
                _oMenuStripEmpresa.Opening += EventoMenuOpening;

                _oMenuStripCentro.OpcionSeleccionada += Ejecutar_Opcion_Menu;
                _oMenuStripCentro.Opening += EventoMenuOpening;

                _oMenuStripGrupo.OpcionSeleccionada += Ejecutar_Opcion_Menu;
                _oMenuStripGrupo.Opening += EventoMenuOpening;
            }
        }

        /// <summary>
        /// Crea el árbol de accesos en el form
        /// </summary>
        /// <param name="previousNodePath">Ruta del nodo del árbol de accesos a colocar como seleccionado</param>
        public void CrearArbol(string previousNodePath = "")
        {
            // Indeterminado has no gestor (ObtenerGestorArbolAccesos would throw), so the tree is
            // left empty until a real mode is set.
            if (_oModo.Equals(CentroUsuarios.ModoAgrupacion.Indeterminado))
                return;

            // Instancio el negocio adecuado en función del tipo de agrupación que se ha indicado
            _oNegocio = ObtenerGestorArbolAccesos(Modo);

            // Inicializo el árbol de accesos
            this._oTreeView.Nodes.Clear();

            var loNodoRaiz = _oNegocio.ObtenerNodoNivel0();
            string selectedPath = string.Empty;
            string rootNodePath = string.Empty;
            string node1Path = string.Empty;
            string node2Path = string.Empty;
            string node3Path = string.Empty;

            //Analizo el imput de parámetros para recuperar los valores separados
            if (!string.IsNullOrWhiteSpace(previousNodePath))
            {
                // The path uses the tree's own separator, so a previousNodePath built from a
                // node's FullPath splits back into root, level 1, level 2 and level 3 names; the
                // root name at index 0 is ignored here.
                string[] logNodeComponents = previousNodePath.Split(
                    new[] { _oTreeView.PathSeparator },
                    StringSplitOptions.RemoveEmptyEntries);

                if (logNodeComponents.Length > 3)
                {
                    node3Path = logNodeComponents[3];
                }
                if (logNodeComponents.Length > 2)
                {
                    node2Path = logNodeComponents[2];
                }
                if (logNodeComponents.Length > 1)
                {
                    node1Path = logNodeComponents[1];
                }
            }

            var loNodoRaizTree = CrearNodo(loNodoRaiz);
            _oTreeView.Nodes.Add(loNodoRaizTree);

            // Para cada nodo de nivel 1 obtenido del negocio
            foreach (var nodoNivel1 in _oNegocio.ObtenerNodosNivel1(loNodoRaiz))
            {
                var loNodoNivel1 = CrearNodo(nodoNivel1);
                loNodoRaizTree.Nodes.Add(loNodoNivel1);

                // Only an active node, or the one named in the path to restore, gets its children
                // built now; every other node gets a placeholder so the expand arrow shows and
                // loading waits for BeforeExpand.
                if (nodoNivel1.Activo || nodoNivel1.Nombre.Equals(node1Path))
                {
                    // Para cada nodo de nivel 2 obtenido del negocio
                    foreach (var nodoNivel2 in _oNegocio.ObtenerNodosNivel2(nodoNivel1))
                    {
                        var loNodoNivel2 = CrearNodo(nodoNivel2);
                        loNodoNivel1.Nodes.Add(loNodoNivel2);

                        if (nodoNivel2.Activo || nodoNivel2.Nombre.Equals(node2Path))
                        {
                            // Para cada nodo de nivel 3 obtenido enl negocio
                            foreach (var nodoNivel3 in _oNegocio.ObtenerNodosNivel3(nodoNivel2))
                            {
                                var loNodoNivel3 = CrearNodo(nodoNivel3);
                                loNodoNivel2.Nodes.Add(loNodoNivel3);

                                // Me quedo con el nodo si es el seleccionado
                                if (nodoNivel3.Activo)
                                { 
                                    // When several level-3 nodes are active, the last one found
                                    // wins the selection.
                                    selectedPath = (loNodoNivel3 as TreeNode).FullPath;
                                }
                            }

                        }
                        else
                            loNodoNivel2.Nodes.Add(CrearNodoFicticio());

                    }

                }
                else
                    loNodoNivel1.Nodes.Add(CrearNodoFicticio());

            }

            // Si hay que colocar algún registro como seleccionado, lo hago aquí
            string relativePath   = string.IsNullOrWhiteSpace(previousNodePath) ? selectedPath : previousNodePath;
            if (!string.IsNullOrWhiteSpace(relativePath))
            {
                //establezco el nodo seleccionado
                string[] logNodeComponents = relativePath.Split(new[] { _oTreeView.PathSeparator }, StringSplitOptions.RemoveEmptyEntries);

                System.Windows.Forms.TreeNode node = _oTreeView.Nodes[0];
                node.Expand();
                foreach (string pathPart in logNodeComponents.Skip(1)) //skip root node
                {
                    // Child lookup is by Name, which CrearNodo sets to Nombre; two siblings with
                    // the same name resolve to the first one, and an unmatched part leaves the
                    // selection as it was.
                    if (node.Nodes.ContainsKey(pathPart))
                    {
                        node = node.Nodes[pathPart];
                        node.Expand();
                    }
                    else //invalid node
                    {
                        node = null;
                        break;
                    }
                }
                if (node != null)
                    _oTreeView.SelectedNode = node;
            }

            //Lanza el evento de seleccion del nodo en el ArbolUsuariosUC
            UpdateCurrentItem(_oTreeView.SelectedNode);
            _oTreeView.Focus();
        }

        public void ActualizarImagen(TreeNode nodo, eAcceso acceso)
        {
            if (nodo.Tag != null)
            {
                // The current key is kept when the node type or the access value matches no case,
                // so a call can never blank the icon.
                var lacImagen = nodo.SelectedImageKey;

                switch ((nodo.Tag as INodoArbolAccesos).TipoDeNodo)
                {
                    case CentroUsuarios.TipoDeNodo.Ninguno:
                        lacImagen = "root";
                        break;

                    case CentroUsuarios.TipoDeNodo.Usuario:
                        switch (acceso)
                        {
                            case eAcceso.Indeterminado:
                                lacImagen = "usuario";
                                break;

                            case eAcceso.Concedido:
                                lacImagen = "usuariopermitido";
                                break;

                            case eAcceso.Denegado:
                                lacImagen = "usuariodenegado";
                                break;
                        }

                        break;

                    case CentroUsuarios.TipoDeNodo.Empresa:
                        switch (acceso)
                        {
                            case eAcceso.Indeterminado:
                                lacImagen = "empresa";
                                break;

                            case eAcceso.Concedido:
                                lacImagen = "empresa";
                                break;

                            case eAcceso.Denegado:
                                lacImagen = "empresadenegado";
                                break;
                        }

                        break;
                    case CentroUsuarios.TipoDeNodo.Grupo:
                         switch (acceso)
                        {
                            case eAcceso.Indeterminado:
                                lacImagen = "company";
                                break;
                            case eAcceso.Concedido:
                                lacImagen = "company";
                                break;

                            case eAcceso.Denegado:
                                lacImagen = "companydenied";
                                break;
                        }

                        break;
                }

                nodo.ImageKey = lacImagen;
                nodo.SelectedImageKey = lacImagen;
            }
        }

        public void ActualizarImagen(eAcceso acceso)
        {
            ActualizarImagen(_oTreeView.SelectedNode, acceso);
        }

        /// <summary>
        /// The old handlers are removed before the rebuild and added again after it; without that
        /// pairing, each mode change would add another set of handlers and each event would fire
        /// once per set.
        /// </summary>
        private void CambioModoOperacion()
        {
            if (EW_GLOBAL._EsEjecutable)
            {
                if (!_oModo.Equals(CentroUsuarios.ModoAgrupacion.Indeterminado))
                    _oNegocio = ObtenerGestorArbolAccesos(Modo);

                // Limpio el árbol de accesos anterior
                Arbol_limpiar_datos();

                // Vuelvo a crear el árbol de accesos teniendo en cuenta el nuevo tipo de agrupación
                CrearArbol();

                // Vuelvo a suscribirme a los eventos que se expone el árbol de accesos después de haberlo limpiado y vuelto a recrear
                Arbol_suscripcion_eventos();
            }
        }

        /// <summary>
        /// Also updates Titulo as a side effect, and throws NotSupportedException for Indeterminado
        /// or any unlisted mode.
        /// </summary>
        private IGestorArbolAccesos ObtenerGestorArbolAccesos(CentroUsuarios.ModoAgrupacion modo)
        {
            IGestorArbolAccesos loNegocio;

            switch (modo)
            {
                case CentroUsuarios.ModoAgrupacion.Usuario:
                    loNegocio = new ArbolAgrupadoPorUsuarioBU();
                    Titulo = "Detalle de empresas por usuario";
                    break;

                case CentroUsuarios.ModoAgrupacion.Empresa:
                    loNegocio = new ArbolAgrupadoPorEmpresaBU();
                    Titulo = "Detalle de usuarios por empresa";
                    break;

                case CentroUsuarios.ModoAgrupacion.Grupo:
                    loNegocio = new ArbolAgrupadoPorGrupoBU();
                    Titulo = "Detalle de empresas por grupo";
                    break;

                case CentroUsuarios.ModoAgrupacion.Alta:
                    loNegocio = new ArbolAgrupadoParaAltaBU(UsuarioParaAlta);
                    Titulo = "Detalle de empresas por grupo";
                    break;

                default:
                    throw new NotSupportedException();
            }

            return loNegocio;
        }

        private void Arbol_suscripcion_eventos()
        {
            // Me subscribo al evento de la selección de cada nodo de la treeview
            _oTreeView.AfterSelect += EventoTreeView_AfterSelect;

            // Me subscribo al evento KeyPress de la treeview
            _oTreeView.KeyPress += EventoTreeView_KeyPress;

            // Me subscribo al evento de nodo pinchado con el ratón
            _oTreeView.NodeMouseClick += EventoTreeView_NodeMouseClick;
            _oTreeView.BeforeExpand += EventoTreeView_BeforeExpand;

            // CODIGO_ACCESO
            _oTreeView.BeforeSelect += EventoTreeView_BeforeSelect;
            // EOF CODIGO_ACCESO

        }

        /// <summary>
        /// Crea los nodos de la siguiente indentación dentro de la estructura del árbol de accesos
        /// </summary>
        /// <param name="nodo"></param>
        /// <param name="negocioNodo"></param>
        private void CrearNodosSiguienteNivel(System.Windows.Forms.TreeNode nodo, INodoArbolAccesos negocioNodo)
        {
            // Levels 0 and 1 give each child a placeholder so it can be expanded later; level 3 is
            // the deepest level, so level-2 children get none.
            switch (negocioNodo.Nivel)
            {
                case 0:
                    // Nivel 0 (usuario), los hijos tendrán el nivel 1 (raíz)
                    foreach (var nodoNivel1 in _oNegocio.ObtenerNodosNivel1(negocioNodo))
                    {
                        var loNodoNivel1 = CrearNodo(nodoNivel1);
                        nodo.Nodes.Add(loNodoNivel1);
                        loNodoNivel1.Nodes.Add(CrearNodoFicticio());
                    }

                    break;

                case 1:
                    // Nivel 1, los hijos tendrán el nivel 2
                    foreach (var nodoNivel2 in _oNegocio.ObtenerNodosNivel2(negocioNodo))
                    {
                        var loNodoNivel2 = CrearNodo(nodoNivel2);
                        nodo.Nodes.Add(loNodoNivel2);
                        loNodoNivel2.Nodes.Add(CrearNodoFicticio());
                    }

                    break;

                case 2:
                    // Nivel 2, los hijos tendrán el nivel 3
                    foreach (var nodoNivel3 in _oNegocio.ObtenerNodosNivel3(negocioNodo))
                    {
                        var loNodoNivel3 = CrearNodo(nodoNivel3);
                        nodo.Nodes.Add(loNodoNivel3);
                    }

                    break;

                case 3:
                    // Nivel 3, no tiene hijos
                    break;

                default:

                    throw new NotSupportedException(string.Format("Nivel {0} no soportado", negocioNodo.Nivel));
            }
        }

        /// <summary>
        /// Crea un nodo ficticio para que el árbol de accesos sepa que debe dibujar el icono de desplegar por debajo
        /// </summary>
        /// <returns></returns>
        private TreeNode CrearNodoFicticio()
        {
            // The key "NodoFicticio" is what the BeforeExpand and BeforeSelect handlers look for
            // to know that the real children are still to be loaded.
            var loNodoFicticio = new ewTreeNode { Text = "Cargando datos", Name = "NodoFicticio" };

            return loNodoFicticio;
        }

        private TreeNode CrearNodo(INodoArbolAccesos datosNodo)
        {
            // Name equals Nombre so that path restoring in CrearArbol can find nodes by key.
            var loNodo = new ewTreeNode
            {
                Text = datosNodo.Nombre,
                Name = datosNodo.Nombre,
                ImageKey = datosNodo.Imagen,
                SelectedImageKey = datosNodo.Imagen,
                ContextMenuStrip = AsignarMenuContextual(datosNodo.MenuContextual),
                Tag = datosNodo,
            };

            if (datosNodo.Color.HasValue)
                loNodo.ForeColor = datosNodo.Color.Value;

            return loNodo;
        }

        private ContextMenuStrip AsignarMenuContextual(MenuContextualInfo infoMenu)
        {
            // A TipoMenu that matches none of the cases gives the node no context menu at all.
            CentroUsuarios.MenuContextual teInfoMenu = infoMenu.TipoMenu;

            switch (teInfoMenu)
            {
                case CentroUsuarios.MenuContextual.Usuario:
                    return _oMenuStripUsuario;

                case CentroUsuarios.MenuContextual.Empresa:
                    return _oMenuStripEmpresa;

                case CentroUsuarios.MenuContextual.Grupo:
                    return _oMenuStripGrupo;

                case CentroUsuarios.MenuContextual.CentroUsuarios:
                    return _oMenuStripCentro;
            }

            return null;
        }

        private void Arbol_limpiar_datos()
        {//no borrar _oNegocio
            _oTreeView.Nodes.Clear();

            Arbol_cancelar_suscripcion_eventos();
        }

        private void UpdateCurrentItem(System.Windows.Forms.TreeNode nodo)
        {
            if (nodo != null && nodo.Tag != null)
            {
                // Obtengo información de los datos actualizados del nodo afectado
                var loInfo = (nodo.Tag as INodoArbolAccesos).GetInfo();

                if (NodoSelecionado != null)
                {
                    // Llamo al evento público con los datos del reodo que se ha seleccionado
                    NodoSelecionado(this, loInfo);
                }
            }
        }

        /// <summary>
        /// Realiza el acceso a los datos del elemento de la lista actualmente seleccionada y dispara el evento para su gestión en función del tipo de operación
        /// </summary>
        /// <param name="teOperacion"></param>
        private void Ejecutar_Opcion_Menu(object sender, CentroUsuarios.OperacionUsuario teOperacion)
        {
            if (OpcionSeleccionada != null)
            {
                INodoArbolAccesos loActual = null;
                INodoArbolAccesosInfo loInfo = null;

                if( _oTreeView.SelectedNode != null)
                {
                    loActual = _oTreeView.SelectedNode.Tag as INodoArbolAccesos;
                    loInfo = loActual.GetInfo();
                }

                // Llamo al evento público
                OpcionSeleccionada(
                    sender,
                    loActual,
                    loInfo,
                    teOperacion);
            }
        }

        private void Arbol_cancelar_suscripcion_eventos()
        {
            // Me des-subscribo al evento de la selección de cada nodo de la treeview
            _oTreeView.AfterSelect -= EventoTreeView_AfterSelect;

            // Me des-subscribo al evento KeyPress de la treeview
            _oTreeView.KeyPress -= EventoTreeView_KeyPress;

            // Me des-subscribo al evento de nodo pinchado con el ratón
            _oTreeView.NodeMouseClick -= EventoTreeView_NodeMouseClick;
            _oTreeView.BeforeExpand -= EventoTreeView_BeforeExpand;

            // CODIGO_ACCESO
            _oTreeView.BeforeSelect -= EventoTreeView_BeforeSelect;
            // EOF CODIGO_ACCESO
        }
        #endregion

        #region Eventos

        private void EventoTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Selecting a node also loads its children, so a node chosen by keyboard or by code
            // already has its real children before it is expanded. A node with no children at all
            // also counts as not yet loaded, so a node whose gestor returns nothing is asked again
            // each time.
            if (e.Node.Nodes.Count == 0 || e.Node.Nodes.ContainsKey("NodoFicticio"))
            {
                var nodoArbolAccesos = e.Node.Tag as INodoArbolAccesos;

                if (nodoArbolAccesos != null)
                {
                    e.Node.Nodes.RemoveByKey("NodoFicticio");
                    CrearNodosSiguienteNivel(e.Node, nodoArbolAccesos);
                }
            }
        }

        private void EventoTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count == 0 || e.Node.Nodes.ContainsKey("NodoFicticio"))
            {
                var nodoArbolAccesos = e.Node.Tag as INodoArbolAccesos;

                if (nodoArbolAccesos != null)
                {
                    e.Node.Nodes.RemoveByKey("NodoFicticio");
                    CrearNodosSiguienteNivel(e.Node, nodoArbolAccesos);
                }
            }
        }

        private void EventoMenuOpening(object sender, CancelEventArgs e)
        {
            // The menu is assumed to open over a selected node; NodeMouseClick selects the clicked
            // node first, so a right-click targets that node.
            var nodo = _oTreeView.SelectedNode.Tag as INodoArbolAccesos;
            if (nodo.MenuContextual.Permitido)
            {
                if (sender is ewMenuStripEmpresas loMenu)
                {
                    var lInfoNodo = nodo.GetInfo();
                    // Level 2 is passed as a flag so the menu can switch its options for that
                    // level.
                    loMenu.OpcionesDisponibles(lInfoNodo.CodigoUsuario, lInfoNodo.Nivel.Equals(2));
                }
                if (sender is ewMenuStripUsuarios loMenuUsuario)
                {
                    var lInfoNodo = nodo.GetInfo();
                    loMenuUsuario.OpcionesDisponibles(lInfoNodo.CodigoUsuario, lInfoNodo.Nivel.Equals(2), lInfoNodo.Dashboard);
                }
                if (sender is MenuStripGrupo loGrupo)
                {
                    var lInfoNodo = nodo.GetInfo();
                    loGrupo.OpcionesDisponibles(lInfoNodo.CodigoUsuario);
                }
            }
            else
            {
                // Opening is cancelled and listeners get the node together with its refusal
                // message so they can show it.
                e.Cancel = true;
                var nodoInfo = nodo.GetInfo();
                MenuContextualNoPermitido?.Invoke(sender, nodo, nodoInfo, nodo.MenuContextual.MensajeNoPermitido);
            }
        }
        /// <summary>
        /// Evento que se lanza en el momento en el que se pincha con el ratón sobre un nodo o ya estando sobre un nodo se hace intro
        /// En ambos casos la acción será la misma; en un caso pondrá el foco en la selección de la haciendo intro y en otro caso haciendo clic con el
        /// ratón
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EventoTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (sender != null)
            {
                // Refresco el puntero del registro actual que tengo que utilizar para el menú
                _oTreeView.SelectedNode = e.Node;
            }
        }

        /// <summary>
        /// Evento producido cuando cambia la selección del nodo del árbol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EventoTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (sender != null)
            {
                UpdateCurrentItem(_oTreeView.SelectedNode);
            }
        }

        private void EventoTreeView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender != null)
            {
                // Si se ha pulsado la tecla invertir intro
                if (e.KeyChar == (char)Keys.Enter)
                {
                    TreeNode nodo = ((TreeView)sender).SelectedNode;

                    // Si el objeto TreeNode en particular tiene un objeto de contexto, deseo abrir el menú de contexto
                    if (nodo.Tag != null)
                    {
                        ewTreeView lTreeViewSender = sender as ewTreeView;

                        // Si no estamos en la opción que tiene que mostrar los detalles de descargas
                        if((nodo.Tag as INodoArbolAccesos).Nivel != 2)
                        {
                            // Calculamos la ubicación del centro del rectángulo del nodo en el que estamos posicionados y que lo vamos a 
                            // utilizar para colocar el menú contextual
                            int liDesplazamientoCentrado = System.Convert.ToInt32(Math.Round((double)(lTreeViewSender.SelectedNode.Bounds.Height / 2), 0));

                            Point liPosicion = new Point(lTreeViewSender.SelectedNode.Bounds.X + lTreeViewSender.SelectedNode.Bounds.Width - 
                                                        liDesplazamientoCentrado, lTreeViewSender.SelectedNode.Bounds.Y + lTreeViewSender.SelectedNode.Bounds.Height - 
                                                        liDesplazamientoCentrado);

                            // Antes de colocar el menú tenemos que convertir la posición a la que 
                            // tenemos que colocar el menú porque no sea descentrado
                            liPosicion = lTreeViewSender.PointToScreen(liPosicion);

                            if (lTreeViewSender.SelectedNode.ContextMenuStrip != null)
                            {
                                lTreeViewSender.SelectedNode.ContextMenuStrip.Show(liPosicion);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Makes a second Dispose call do nothing, so the handlers are not removed twice and
            // the nodes are not cleared again.
            if (disposed)
                return;

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                Arbol_cancelar_suscripcion_eventos();
                _oTreeView?.Nodes.Clear();
            }

            disposed = true;
            base.Dispose(disposing);
        }
        #endregion

        #region Diseñador
        private void InitializeComponent()
        {
            this._oTreeView = new ewTreeView();
            this.SuspendLayout();
            // 
            // _oTreeView
            // 
            this._oTreeView.BackColor = SystemColors.Window;
            this._oTreeView.BorderStyle = BorderStyle.FixedSingle;
            this._oTreeView.Dock = DockStyle.Fill;
            this._oTreeView.ForeColor = SystemColors.ControlText;
            this._oTreeView.Location = new Point(0, 0);
            this._oTreeView.Name = "_oTreeView";
            this._oTreeView.Size = new Size(446, 514);
            this._oTreeView.TabIndex = 0;
            // 
            // ArbolAccesosUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this._oTreeView);
            this.Name = "ArbolDefinicionAccesos";
            this.Size = new Size(446, 514);
            this.ResumeLayout(false);
        }
        #endregion

        #region Enumeraciones
        public enum eAcceso
        {
            Indeterminado,
            Concedido,
            Denegado
        }
        #endregion

        #region Delegados
        public delegate void EventoOpcionSeleccionadaHandler(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, CentroUsuarios.OperacionUsuario teOperacion);
        public delegate void EventoMenuContextualNoPermitidoHandler(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, string mensaje);
        public delegate void EventoSeleccionDeNodoHandler(object sender, INodoArbolAccesosInfo infoNodo);
        #endregion
    }
}
