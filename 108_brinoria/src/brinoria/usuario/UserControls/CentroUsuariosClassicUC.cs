/*
 * A Windows Forms control that shows an access tree on the left and a grid of users on the right.
 * Selecting a tree node reloads the grid for that node. The grouping combo switches the tree
 * between company and user grouping and changes its title. Wiring happens in two stages: the
 * constructor hooks up the checkbox and the combo, and OnLoad loads the first listing and
 * subscribes to the tree and grid events. The base class's update callbacks either refresh node
 * images, rebuild the tree at the selected path, or reload the listing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.usuario.interficies;

namespace brinoria.usuario.UserControls
{
    public partial class CentroUsuariosClassicUC : CentroUsuariosBaseUC
    {
        #region Variables Privadas
        /// <summary>
        /// Title shown in lblTree for each grouping mode. It is set both by the constructor and by
        /// the combo handler, so the two must stay in step with the combo items "Empresa" and
        /// "Usuario".
        /// </summary>
        private const string TITULOEMPRESA = "Detalle de usuarios por empresa";
        private const string TITULOUSUARIO = "Detalle de empresas por usuario";
        #endregion
        public CentroUsuariosClassicUC()
        {
            InitializeComponent();
            // The body runs only outside design mode and when EW_GLOBAL._EsEjecutable is true, so
            // the designer never attaches these handlers.
            if (!(DesignMode || EW_GLOBAL._EsEjecutable == false))
            {
                _oComboAgrupar.SelectedItem = "Empresa";
                lblTree.Text = TITULOEMPRESA;
                gridAccesosPpal.MostrarDatosDe = GridAccesosUC.TipoDatos.Normal;
                _oChkbxNadie.CheckedChanged += _oChkbxNadie_CheckedChanged;
                _oComboAgrupar.SelectedIndexChanged += _oComboAgrupar_SelectedIndexChanged;
            }
        }
        /// <summary>
        /// Evento OnLoad que llama a la clase base y obtiene los datos del listado de usuarios.
        /// </summary>
        /// <param name="e"></param>
        #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Loading and event subscription use the same executable check as the constructor, so
            // a non-executable host gets an empty, unwired control.
            if (EW_GLOBAL._EsEjecutable)
            {
                Listado_obtener_datos();
                Suscripcion_Eventos();
            }
        }
        #endregion
        #region Actualizaciones
        /// <summary>
        /// Actualiza la imagen del nodo seleccionado, piden que se actualice para todos los nodos hijos.
        /// </summary>
        /// <param name="acceso"></param>
        /// <remarks>Personalizado</remarks>
        #region OnNodoActualizado
        public override void OnNodoActualizado(ArbolAccesosUC.eAcceso acceso)
        {
            // Only the selected node's image changes here; children and parent are handled by the
            // two callbacks below.
            _oArbolDefinicionAccesos.ActualizarImagen(acceso);
        }
        #endregion
        /// <summary>
        /// Actualiza la lista de usuarios al haber cambiado algo.
        /// </summary>
        #region OnDatosUsuariosActualizados
        public override void OnDatosUsuariosActualizados()
        {
            Listado_obtener_datos();
        }
        #endregion
        /// <summary>
        /// Refresca el Árbol si hay cambios.
        /// </summary>
        #region OnAccesosActualizados
        public override void OnAccesosActualizados()
        {
            // The selected node's full path is read before CrearArbol runs and is passed to it.
            // This assumes a node is selected, because a null SelectedNode throws here.
            var sNodeName = _oArbolDefinicionAccesos.SelectedNode.FullPath;
            _oArbolDefinicionAccesos.CrearArbol(sNodeName);
        }
        #endregion
        /// <summary>
        /// Actualiza la imagen de los nodos hijos del nodo seleccionado.
        /// </summary>
        /// <param name="acceso"></param>
        /// <remarks>Personalizado</remarks>
        #region OnNodosHijoActualizados
        public override void OnNodosHijoActualizados(ArbolAccesosUC.eAcceso acceso)
        {
            // Only direct children of the selected node are visited, not deeper descendants. A
            // child whose trimmed text is "SUPERVISOR" keeps its image.
            foreach (TreeNode oNodeChild in _oArbolDefinicionAccesos.SelectedNode.Nodes)
            {
                if (oNodeChild.Text.Trim() != "SUPERVISOR")
                    _oArbolDefinicionAccesos.ActualizarImagen(oNodeChild, acceso);
            }
        }
        #endregion
        /// <summary>
        /// Actualiza la imagen del nodo padre del nodo seleccionado.
        /// </summary>
        /// <param name="acceso"></param>
        /// <remarks>Personalizado</remarks>
        #region OnNodoPadreActualizado
        public override void OnNodoPadreActualizado(ArbolAccesosUC.eAcceso acceso)
        {
            base.OnNodoPadreActualizado(acceso);
            // A root node has no parent, so after the base call there is nothing more to update.
            if (_oArbolDefinicionAccesos.SelectedNode.Parent == null)
                return;
            var oParentNode = _oArbolDefinicionAccesos.SelectedNode.Parent;
            if (oParentNode.Text.Trim() != "SUPERVISOR")
                _oArbolDefinicionAccesos.ActualizarImagen(oParentNode, acceso);
        }
        #endregion
        #endregion
        #region Métodos Públicos

        public override void ObtenerDatosListado(INodoArbolAccesosInfo infoNodo = null)
        {
            // OnDataUpdating and OnDataUpdated bracket the whole load, so listeners see the start
            // and the end even when infoNodo is null.
            OnDataUpdating(null);

            // The handler is detached during ObtenerDatos, so a DenegarEntrada raised while the
            // grid loads does not trigger a reload. Removing a handler that is not attached does
            // nothing, so this -=/+= pair leaves exactly one subscription.
            this.gridAccesosPpal.DenegarEntrada -= this.GridAccesosPpal_DenegarEntrada;
            this.gridAccesosPpal.ObtenerDatos(infoNodo);
            // The title is built after loading because it reads the grid's Titulo, which
            // ObtenerDatos may have changed.
            this.lbltituloListadoPrincipal.Text = "Usuarios de " + gridAccesosPpal.Titulo;
            this.gridAccesosPpal.DenegarEntrada += this.GridAccesosPpal_DenegarEntrada;

            OnDataUpdated(null);
        }
        #region Eventos ArbolAccesosUC
        /// <summary>
        /// Responsable de mandar el mensaje de error cuando tratar de entrar en un menu contexual estando bloqueado el acceso al nodo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="nodo"></param>
        /// <param name="infoNodo"></param>
        /// <param name="mensaje"></param>
        private void Evento_MenuContextualNoPermitido(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, string mensaje)
        {
            // The tree's blocked-context-menu event is forwarded unchanged to Negocio, which
            // produces the message.
            Negocio.MenuContextualNoPermitido(nodo, infoNodo, mensaje);
        }
        #endregion
        #region Eventos GridAccesos
        /// <summary>
        /// Evento que se encarga de gestionar la orden de denegar o no el acceso del grupo actual. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="comunes"></param>
        /// <param name="codigoUsuario"></param>
        #region GridAccesosPpal_DenegarEntrada
        /// <summary>
        /// Este evento recibe la orden de denegar al usuario o grupo seleccionado, para continuar hacia la operación.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="comunes"></param>
        /// <param name="codigoUsuario"></param>
        /// <param name="denegar">Bool para denegar o no el acceso</param>
        private void GridAccesosPpal_DenegarEntrada(object sender, string comunes, string codigoUsuario, bool denegar)
        {
            // After the base class applies the allow/deny change, the listing is reloaded for the
            // tree's current selection. That reload goes through ObtenerDatosListado, so the
            // handler is detached and reattached again.
            DenegarEntrada(sender, comunes, codigoUsuario, denegar);
            this.Listado_obtener_datos();
        }
        #endregion


        #endregion
        #region Eventos Formulario
        #region _oChkbxNadie_CheckedChanged
        private void _oChkbxNadie_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is the deny flag for everyone: checked passes true, and unchecked
            // passes false to lift the block.
            bool bDenegar = _oChkbxNadie.Checked;
            DenegarEntradaTodos(this, bDenegar);
        }
        #endregion
        #endregion
        #region Métodos Privados
        #region Métodos Privados de Control de Datos
        /// <summary>
        /// Suscripción de eventos.
        /// </summary>
        #region Suscripcion_Eventos
        private void Suscripcion_Eventos()
        {

            _oArbolDefinicionAccesos.NodoSelecionado += new ArbolAccesosUC.EventoSeleccionDeNodoHandler(Evento_NodoSelecionado);
            _oArbolDefinicionAccesos.MenuContextualNoPermitido += new ArbolAccesosUC.EventoMenuContextualNoPermitidoHandler(Evento_MenuContextualNoPermitido);
            // Removing before adding keeps this one handler from being attached twice, because
            // ObtenerDatosListado also reattaches it.
            this.gridAccesosPpal.DenegarEntrada -= this.GridAccesosPpal_DenegarEntrada;
            this.gridAccesosPpal.DenegarEntrada += this.GridAccesosPpal_DenegarEntrada;

            _oArbolDefinicionAccesos.OpcionSeleccionada += new ArbolAccesosUC.EventoOpcionSeleccionadaHandler(Evento_EjecutarOpcionMenu);
           
            
        }
        #endregion
        #region Listado_obtener_datos
        /// <summary>
        /// Obtiene los datos filtrados por nodo 
        /// </summary>
        private void Listado_obtener_datos()
        {
            // infoNodo stays null when the tree has no selected node info, and ObtenerDatosListado
            // then loads with its default null argument.
            INodoArbolAccesosInfo infoNodo = null;
            if (_oArbolDefinicionAccesos.SelectedNodoArbolAccesosInfo != null)
            {
                infoNodo = _oArbolDefinicionAccesos.SelectedNodoArbolAccesosInfo;
            }
            ObtenerDatosListado(infoNodo);
        }
        #endregion
        #endregion
        #region Eventos
        /// <summary>
        /// Evento que se dispara en el arbolAccesos cuando se pulsa sobre un elemento de un menu modal de uno de los nodos. Este evento puede ser compartido por dos o más clases que suscritos a él, al lanzarse realiza la operación especificada según la opción modal del nodo elegida.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="nodo"></param>
        /// <param name="infoNodo"></param>
        /// <param name="teOperacion"></param>
        #region Evento_EjecutarOpcionMenu
        /// <summary>
        /// Gestiona la operación seleccionada en el menú contextual del nodo en el árbol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="nodo"></param>
        /// <param name="infoNodo"></param>
        /// <param name="teOperacion"></param>
        private void Evento_EjecutarOpcionMenu(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, CentroUsuarios.OperacionUsuario teOperacion)
        {
            // The menu option chosen on a tree node is passed with its node and info to the base
            // class's EjecutarOpcionMenu.
            EjecutarOpcionMenu(sender, nodo, infoNodo, teOperacion);
        }
        #endregion
        #region Evento_NodoSelecionado
        /// <summary>
        /// Este evento se lanzara cuando se seleccione un nodo en el control árbol de accesos y esta a la escucha de apuntar su selección en el datagrid de usuarios.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="infoNodo"></param>
        private void Evento_NodoSelecionado(object sender, INodoArbolAccesosInfo infoNodo)
        {
            // The info carried by the event is used directly instead of being re-read from the
            // tree's SelectedNodoArbolAccesosInfo.
            ObtenerDatosListado(infoNodo);
        }
        #endregion
        #endregion
        #region Combo
        private void _oComboAgrupar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only calls with a non-null sender change the grouping. The control itself never
            // calls this handler with null.
            if (sender != null)
            {
                // The selected item's text must match the strings added in InitializeComponent.
                // Any other text reaches default and leaves both the mode and the title unchanged.
                string sModoAgrupacion = this._oComboAgrupar.SelectedItem.ToString();
                switch (sModoAgrupacion)
                {
                    case "Empresa":
                        {
                            this._oArbolDefinicionAccesos.Modo = CentroUsuarios.ModoAgrupacion.Empresa;
                            lblTree.Text = TITULOEMPRESA;
                            break;
                        }
                    case "Usuario":
                        {
                            this._oArbolDefinicionAccesos.Modo = CentroUsuarios.ModoAgrupacion.Usuario;
                            lblTree.Text = TITULOUSUARIO;
                            break;
                        }
                    default:
                        break;
                }
            }

        }
        #endregion
        #region Código Inicial Interfaz
        /// <summary>
        /// Designer container. Dispose releases it only when disposing is true and it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel panelNombrePrincipal;
        private brinoria.objetos.ewlabel lbltituloListadoPrincipal;
        private brinoria.objetos.ewcheckbox _oChkbxNadie;
        private brinoria.objetos.ewlabel lblListadoInstructions;
        /// <summary>
        /// Grid of users whose DenegarEntrada event drives the allow/deny changes and the reload
        /// that follows.
        /// </summary>
        private GridAccesosUC gridAccesosPpal;
        private brinoria.objetos.ewpanel panelTituloArbol;
        private brinoria.objetos.ewlabel lblTree;
        private brinoria.objetos.ewpanel panelAgruparArbol;
        private brinoria.objetos.ewlabel lblAgrupar;
        private brinoria.objetos.ewcombobox _oComboAgrupar;
        /// <summary>
        /// Access tree that supplies the selected node, the grouping mode and the context-menu
        /// events this control reacts to.
        /// </summary>
        private ArbolAccesosUC _oArbolDefinicionAccesos;
        private brinoria.objetos.ewlabel lblTreeInstructions;
        

        /// <summary>
        /// Disposes the designer container before the base class so the owned components are
        /// released while this control is still alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every child control. It must run before anything reads them, which
        /// is why the constructor calls it first. The combo items "Empresa" and "Usuario" set here
        /// are the strings the switch and the constructor compare against. The tree's default Modo
        /// is Empresa, matching the constructor's initial selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelNombrePrincipal = new brinoria.objetos.ewpanel();
            this.lbltituloListadoPrincipal = new brinoria.objetos.ewlabel();
            this._oChkbxNadie = new brinoria.objetos.ewcheckbox();
            this.lblListadoInstructions = new brinoria.objetos.ewlabel();
            this.gridAccesosPpal = new GridAccesosUC();
            this.panelTituloArbol = new brinoria.objetos.ewpanel();
            this.lblTree = new brinoria.objetos.ewlabel();
            this.panelAgruparArbol = new brinoria.objetos.ewpanel();
            this.lblAgrupar = new brinoria.objetos.ewlabel();
            this._oComboAgrupar = new brinoria.objetos.ewcombobox();
            this._oArbolDefinicionAccesos = new ArbolAccesosUC();
            this.lblTreeInstructions = new brinoria.objetos.ewlabel();
            this.panelNombrePrincipal.SuspendLayout();
            this.panelTituloArbol.SuspendLayout();
            this.panelAgruparArbol.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelNombrePrincipal
            // 
            this.panelNombrePrincipal.Controls.Add(this.lbltituloListadoPrincipal);
            this.panelNombrePrincipal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelNombrePrincipal.Location = new System.Drawing.Point(507, 15);
            this.panelNombrePrincipal.Name = "panelNombrePrincipal";
            this.panelNombrePrincipal.Size = new System.Drawing.Size(435, 24);
            this.panelNombrePrincipal.TabIndex = 21;
            // 
            // lbltituloListadoPrincipal
            // 
            this.lbltituloListadoPrincipal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbltituloListadoPrincipal.AutoSize = true;
            this.lbltituloListadoPrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lbltituloListadoPrincipal.Location = new System.Drawing.Point(3, 5);
            this.lbltituloListadoPrincipal.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.lbltituloListadoPrincipal.Name = "lbltituloListadoPrincipal";
            this.lbltituloListadoPrincipal.Size = new System.Drawing.Size(109, 16);
            this.lbltituloListadoPrincipal.TabIndex = 19;
            this.lbltituloListadoPrincipal.Text = "Usuarios de XXXX";
            // 
            // _oChkbxNadie
            // 
            this._oChkbxNadie._DescripcionError = "";
            this._oChkbxNadie._DescripcionOpcional = null;
            this._oChkbxNadie._EditMode = false;
            this._oChkbxNadie._EsOpcionalConfigUser = false;
            this._oChkbxNadie._GuardarEnSettings = false;
            this._oChkbxNadie._OpcionConfiguracion = "";
            this._oChkbxNadie._PermitirConfigUser = true;
            this._oChkbxNadie._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._oChkbxNadie._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._oChkbxNadie._UsuarioPermiteConfigUser = false;
            this._oChkbxNadie.AutoSize = true;
            this._oChkbxNadie.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oChkbxNadie.ForeColor = System.Drawing.SystemColors.ControlText;
            this._oChkbxNadie.Location = new System.Drawing.Point(513, 49);
            this._oChkbxNadie.Margin = new System.Windows.Forms.Padding(6, 3, 3, 8);
            this._oChkbxNadie.Name = "_oChkbxNadie";
            this._oChkbxNadie.Size = new System.Drawing.Size(158, 20);
            this._oChkbxNadie.TabIndex = 14;
            this._oChkbxNadie.Text = "No dejar entrar a nadie";
            this._oChkbxNadie.UseVisualStyleBackColor = true;
            this._oChkbxNadie.Visible = false;
            // 
            // lblListadoInstructions
            // 
            this.lblListadoInstructions._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblListadoInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblListadoInstructions.AutoSize = true;
            this.lblListadoInstructions.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblListadoInstructions.Location = new System.Drawing.Point(504, 593);
            this.lblListadoInstructions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.lblListadoInstructions.Name = "lblListadoInstructions";
            this.lblListadoInstructions.Size = new System.Drawing.Size(320, 14);
            this.lblListadoInstructions.TabIndex = 14;
            this.lblListadoInstructions.Text = "Click en el icono para permitir/denegar el acceso del grupo actual";
            // 
            // gridAccesosPpal
            // 
            this.gridAccesosPpal.Location = new System.Drawing.Point(504, 84);
            this.gridAccesosPpal.MostrarDatosDe = GridAccesosUC.TipoDatos.Normal;
            this.gridAccesosPpal.Name = "gridAccesosPpal";
            this.gridAccesosPpal.Size = new System.Drawing.Size(473, 503);
            this.gridAccesosPpal.TabIndex = 2;
            this.gridAccesosPpal.Titulo = "";
            // 
            // panelTituloArbol
            // 
            this.panelTituloArbol.Controls.Add(this.lblTree);
            this.panelTituloArbol.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTituloArbol.Location = new System.Drawing.Point(9, 8);
            this.panelTituloArbol.Name = "panelTituloArbol";
            this.panelTituloArbol.Size = new System.Drawing.Size(453, 33);
            this.panelTituloArbol.TabIndex = 23;
            // 
            // lblTree
            // 
            this.lblTree._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTree.AutoSize = true;
            this.lblTree.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblTree.Location = new System.Drawing.Point(3, 7);
            this.lblTree.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
            this.lblTree.Name = "lblTree";
            this.lblTree.Size = new System.Drawing.Size(144, 16);
            this.lblTree.TabIndex = 12;
            this.lblTree.Text = "Detalle de XXX por YYY";
            // 
            // panelAgruparArbol
            // 
            this.panelAgruparArbol.AutoSize = true;
            this.panelAgruparArbol.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelAgruparArbol.Controls.Add(this.lblAgrupar);
            this.panelAgruparArbol.Controls.Add(this._oComboAgrupar);
            this.panelAgruparArbol.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelAgruparArbol.Location = new System.Drawing.Point(9, 44);
            this.panelAgruparArbol.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.panelAgruparArbol.Name = "panelAgruparArbol";
            this.panelAgruparArbol.Size = new System.Drawing.Size(336, 30);
            this.panelAgruparArbol.TabIndex = 24;
            // 
            // lblAgrupar
            // 
            this.lblAgrupar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblAgrupar.AutoSize = true;
            this.lblAgrupar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblAgrupar.Location = new System.Drawing.Point(3, 6);
            this.lblAgrupar.Name = "lblAgrupar";
            this.lblAgrupar.Size = new System.Drawing.Size(148, 16);
            this.lblAgrupar.TabIndex = 14;
            this.lblAgrupar.Text = "Mostrar información por ";
            // 
            // _oComboAgrupar
            // 
            this._oComboAgrupar._DescripcionError = "";
            this._oComboAgrupar._DescripcionOpcional = null;
            this._oComboAgrupar._EditMode = false;
            this._oComboAgrupar._ErrorValidation = false;
            this._oComboAgrupar._EsOpcionalConfigUser = false;
            this._oComboAgrupar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this._oComboAgrupar._PermitirConfigUser = true;
            this._oComboAgrupar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this._oComboAgrupar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this._oComboAgrupar._UsuarioPermiteConfigUser = false;
            this._oComboAgrupar.BackColor = System.Drawing.SystemColors.Window;
            this._oComboAgrupar.DisplayMember = "1";
            this._oComboAgrupar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._oComboAgrupar.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oComboAgrupar.ForeColor = System.Drawing.SystemColors.ControlText;
            this._oComboAgrupar.FormattingEnabled = true;
            this._oComboAgrupar.Items.AddRange(new object[] {
            "Empresa",
            "Usuario"});
            this._oComboAgrupar.Location = new System.Drawing.Point(165, 3);
            this._oComboAgrupar.Name = "_oComboAgrupar";
            this._oComboAgrupar.Size = new System.Drawing.Size(168, 24);
            this._oComboAgrupar.TabIndex = 13;
            // 
            // _oArbolDefinicionAccesos
            // 
            this._oArbolDefinicionAccesos.BackColor = System.Drawing.Color.White;
            this._oArbolDefinicionAccesos.Location = new System.Drawing.Point(9, 84);
            this._oArbolDefinicionAccesos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oArbolDefinicionAccesos.Modo = brinoria.usuario.CentroUsuarios.ModoAgrupacion.Empresa;
            this._oArbolDefinicionAccesos.Name = "_oArbolDefinicionAccesos";
            this._oArbolDefinicionAccesos.SelectedNode = null;
            this._oArbolDefinicionAccesos.SelectedNodoArbolAccesos = null;
            this._oArbolDefinicionAccesos.Size = new System.Drawing.Size(484, 503);
            this._oArbolDefinicionAccesos.TabIndex = 25;
            this._oArbolDefinicionAccesos.Titulo = "Árbol de accesos";
            // 
            // lblTreeInstructions
            // 
            this.lblTreeInstructions._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTreeInstructions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTreeInstructions.Location = new System.Drawing.Point(12, 593);
            this.lblTreeInstructions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.lblTreeInstructions.Name = "lblTreeInstructions";
            this.lblTreeInstructions.Size = new System.Drawing.Size(450, 15);
            this.lblTreeInstructions.TabIndex = 13;
            this.lblTreeInstructions.Text = "Botón derecho en los nodos del grupo actual para ver las operaciones disponibles";
            // 
            // CentroUsuariosClassicUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTreeInstructions);
            this.Controls.Add(this._oChkbxNadie);
            this.Controls.Add(this._oArbolDefinicionAccesos);
            this.Controls.Add(this.panelAgruparArbol);
            this.Controls.Add(this.panelTituloArbol);
            this.Controls.Add(this.gridAccesosPpal);
            this.Controls.Add(this.lblListadoInstructions);
            this.Controls.Add(this.panelNombrePrincipal);
            this.Name = "CentroUsuariosClassicUC";
            this.panelNombrePrincipal.ResumeLayout(false);
            this.panelNombrePrincipal.PerformLayout();
            this.panelTituloArbol.ResumeLayout(false);
            this.panelTituloArbol.PerformLayout();
            this.panelAgruparArbol.ResumeLayout(false);
            this.panelAgruparArbol.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
        #endregion
    }
}
