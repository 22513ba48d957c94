using brinoria.functions;
using brinoria.@global;
using brinoria.usuario.Clases;
using brinoria.usuario.interficies;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.usuario.UserControls
{
    /// <summary>
    /// Clase específica para el paso 3 del wizard del nuevo usuario. En este paso las clases de negocio y de datos
    /// pertenecen a un usuario de tipo supervisor.
    /// </summary>
    public partial class AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC : formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        /// <summary>
        /// Must be assigned before the control loads, because OnLoad reads it without a null check.
        /// The parent wizard's _Negocio setter assigns it.
        /// </summary>
        public NuevoUsuarioBU _Negocio { get; set; }
        private CentroUsuarios NegocioCentroUsuarios = new CentroUsuarios(true);

        /// <summary>
        /// Constructor base, llama al inicializador para crear todos los objetos que la pantalla tiene por defecto.
        /// </summary>
        public AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cuando se produce el evento Load de la pantalla realiza la asignación de los controles a los diferentes 
        /// componentes a la base y las suscripciones a los eventos necesarias.
        /// </summary>
        /// <param name="e">Objeto con los datos de la llamada</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The business calls run only at runtime. Neither the designer nor a non-executable
            // host reaches them.
            if (!this.DesignMode && EW_GLOBAL._EsEjecutable)
            {
                lblTitulo.Text = "Definir accesos para el usuario " + _Negocio.Codigo;

                // Permission definition starts before the tree is bound to the new user's code and
                // before any copy/custom choice is recorded.
                _Negocio.IniciarDefinicionDePermisos();

                _oArbolAccesos.UsuarioParaAlta = _Negocio.Codigo;

                // The default source user is set before Suscripcion_Eventos. That way, if this
                // assignment raises _Codigo_Cambiado, the handler is not attached yet.
                // UsuarioOrigenPermisos is assigned directly below instead.
                cmbUsuario._Codigo = "SUPERVISOR";
                
                Suscripcion_Eventos();

                // These defaults match the designer, where rbCopiarAccesos starts checked.
                _Negocio.CopiarPermisos = true;
                _Negocio.UsuarioOrigenPermisos = "SUPERVISOR";

                // The tree is editable only in custom mode. While permissions are copied, it stays
                // disabled.
                _oArbolAccesos.Enabled = !_Negocio.CopiarPermisos;
            }
        }

        /// <summary>
        /// Método que lanza la suscripción a los diferentes eventos.
        /// </summary>
        private void Suscripcion_Eventos()
        {
            // The two radio buttons share a container, so they are mutually exclusive. Unchecking
            // rbCopiarAccesos when rbDefinirAccesos is picked also raises this event, so one
            // handler covers both.
            this.rbCopiarAccesos.CheckedChanged += new EventHandler(RbCopiarAccesos_CheckedChanged);

            // From here on, every change of the combo retargets the user whose permissions are
            // copied.
            this.cmbUsuario._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(CmbUsuario__Codigo_Cambiado);

            _oArbolAccesos.OpcionSeleccionada += new ArbolAccesosUC.EventoOpcionSeleccionadaHandler(Evento_EjecutarOpcionMenu);
            _oArbolAccesos.MenuContextualNoPermitido += new ArbolAccesosUC.EventoMenuContextualNoPermitidoHandler(Evento_MenuContextualNoPermitido);

            // Questions and notices from the business layer become message boxes on this screen.
            NegocioCentroUsuarios.PreguntarAlUsuario += new CentroUsuarios.EventoPreguntarAlUsuarioHandler(Evento_PreguntarAlUsuario);
            NegocioCentroUsuarios.InformarAlUsuario += new CentroUsuarios.EventoInformarAlUsuarioHandler(Evento_InformarAlUsuario);

            // Node changes from the business layer are applied here to the icons of the selected
            // node, its children and its parent.
            NegocioCentroUsuarios.NodoActualizado += new CentroUsuarios.EventoNodoActualizadoHandler(Negocio_NodoActualizado);
            NegocioCentroUsuarios.NodosHijoActualizados += new CentroUsuarios.EventoNodosHijoActualizadosHandler(Negocio_NodosHijoActualizados);
            NegocioCentroUsuarios.NodoPadreActualizado += new CentroUsuarios.EventoNodoPacreActualizadoHandler(Negocio_NodoPadreActualizado);
        }

        /// <summary>
        /// Evento que se lanza cuando cambia el rb Definir accesos.
        /// </summary>
        /// <param name="sender">Objeto que genera la llamada</param>
        /// <param name="e">Datos de la llamada</param>
        private void RbDefinirAccesos_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                _Negocio.CopiarPermisos = rbCopiarAccesos.Checked;
                _oArbolAccesos.Enabled = !rbCopiarAccesos.Checked;
            }
        }

        /// <summary>
        /// Evento que se lanza cuando cambia el rb Copiar accesos.
        /// </summary>
        /// <param name="sender">Objeto que genera la llamada</param>
        /// <param name="e">Datos de la llamada</param>
        private void RbCopiarAccesos_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                _Negocio.CopiarPermisos = rbCopiarAccesos.Checked;
                // Enabling follows rbDefinirAccesos. Each time CheckedChanged fires, the two
                // buttons hold opposite states.
                _oArbolAccesos.Enabled = rbDefinirAccesos.Checked;
            }
        }

        /// <summary>
        /// Evento que se lanza cuando el combo de selección de usuarios es cambiado.
        /// </summary>
        private void CmbUsuario__Codigo_Cambiado()
        {
            // This is stored even if custom mode is active. CopiarPermisos decides whether it is
            // used.
            _Negocio.UsuarioOrigenPermisos = cmbUsuario._Codigo;
        }

        /// <summary>
        /// Método que cambia la carita de un nodo.
        /// </summary>
        /// <param name="sender">Llamada del objeto que provoca el evento para saber su origen</param>
        /// <param name="infoNodo">Información del nodo</param>
        /// <param name="acceso">Accesos</param>
        private void Negocio_NodoActualizado(object sender, INodoArbolAccesosInfo infoNodo, ArbolAccesosUC.eAcceso acceso)
        {
            if (sender == null)
            {
                return;
            }
            _oArbolAccesos.ActualizarImagen(acceso);
        }

        /// <summary>
        /// Método que cambia la imagen de los hijos del nodo actual.
        /// </summary>
        /// <param name="sender">Llamada del objeto que provoca el evento para saber su origen</param>
        /// <param name="infoNodo">Información del nodo</param>
        /// <param name="acceso">Accesos</param>
        private void Negocio_NodosHijoActualizados(object sender, INodoArbolAccesosInfo infoNodo, ArbolAccesosUC.eAcceso acceso)
        {
            if (sender == null)
            {
                return;
            }
            // This assumes a node is selected. The update always applies to the selected node's
            // direct children only, not to infoNodo.
            foreach (TreeNode oNodoHijo in _oArbolAccesos.SelectedNode.Nodes)
            {
                // Nodes whose trimmed text is SUPERVISOR always keep their icon.
                if (oNodoHijo.Text.Trim() != "SUPERVISOR")
                {
                    _oArbolAccesos.ActualizarImagen(oNodoHijo, acceso);
                }
            }
        }

        /// <summary>
        /// Método que cambia la imagen del nodo superior.
        /// </summary>
        /// <param name="sender">Llamada del objeto que provoca el evento para saber su origen</param>
        /// <param name="infoNodo">Información del nodo</param>
        /// <param name="acceso">Accesos</param>
        private void Negocio_NodoPadreActualizado(object sender, INodoArbolAccesosInfo infoNodo, ArbolAccesosUC.eAcceso acceso)
        {
            if (sender == null)
            {
                return;
            }
            // A root node has no parent, so there is nothing to update.
            if (_oArbolAccesos.SelectedNode.Parent != null)
            {
                TreeNode oNodoPadre = _oArbolAccesos.SelectedNode.Parent;
                if (oNodoPadre.Text.Trim() != "SUPERVISOR")
                {
                    _oArbolAccesos.ActualizarImagen(oNodoPadre, acceso);
                }
            }
        }

        /// <summary>
        /// Evento que se lanza cuando el control debe preguntar al usuario.
        /// </summary>
        /// <param name="sender">Llamada del objeto que provoca el evento para saber su origen</param>
        /// <param name="mensaje">Mensaje que debe lanzar</param>
        /// <param name="iconIndex">Tipo de icono</param>
        /// <param name="callback">Acción con la respuesta del usuario</param>
        private void Evento_PreguntarAlUsuario(object sender, string mensaje, int iconIndex, Action<bool> callback)
        {
            // iconIndex is cast straight to MessageBoxIcon. The sender must therefore pass a value
            // of that enum.
            DialogResult oResultado = FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.YesNo, (MessageBoxIcon)iconIndex);

            if (callback != null)
            {
                // Only Yes counts as true. No, or closing the box, reports false.
                callback(oResultado.Equals(DialogResult.Yes));
            }
        }

        /// <summary>
        /// Evento que se lanza cuando el control deba informar al usuario de un error o de una tarea realizada.
        /// </summary>
        /// <param name="sender">Llamada del objeto que provoca el evento para saber su origen</param>
        /// <param name="mensaje">Mensaje que debe lanzar</param>
        /// <param name="iconIndex">Tipo de icono</param>
        private void Evento_InformarAlUsuario(object sender, string mensaje, int iconIndex)
        {
            FUNCTIONS._MessageBox(mensaje, MessageBoxButtons.OK, (MessageBoxIcon)iconIndex);
        }

        /// <summary>
        /// Evento que se lanza cuando el control de árbol encuentra un menú contextual no permitido.
        /// </summary>
        /// <param name="sender">Llamada del objeto que provoca el evento para saber su origen</param>
        /// <param name="nodo">Nodo actual</param>
        /// <param name="infoNodo">Información del nodo</param>
        /// <param name="mensaje">Mensaje que debe lanzar</param>
        private void Evento_MenuContextualNoPermitido(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, string mensaje) 
        {
            // Only the business layer decides how a refused context menu is reported. This handler
            // just forwards it.
            NegocioCentroUsuarios.MenuContextualNoPermitido(nodo, infoNodo, mensaje);
        }

        /// <summary>
        /// Evento que se lanza cuando desde el control de árbol de usuarios se debe ejecutar una opción del menú cntextual.
        /// </summary>
        /// <param name="sender">Llamada del objeto que provoca el evento para saber su origen</param>
        /// <param name="nodo">Referencia al nodo actual</param>
        /// <param name="infoNodo">Información cargada sobre el nodo seleccionado</param>
        /// <param name="teOperacion">Opción del menú seleccionada</param>
        private void Evento_EjecutarOpcionMenu(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo,
                      brinoria.usuario.CentroUsuarios.OperacionUsuario teOperacion)
        {
            EjecutarOpcionMenu(sender, nodo, infoNodo, teOperacion);
        }

        #region Clase negocio

        /// <summary>
        /// Este método se usa desde el árbol de control de usuarios (control de usuario ArbolAccesosUC) para llamar desde él a las 
        /// clases de negocio cuando alguna opción del menú contextual es usada.
        /// </summary>
        /// <param name="sender">Referencia al objeto que produce la llamada</param>
        /// <param name="nodo">Nodo actual</param>
        /// <param name="infoNodo">Información del nodo actual</param>
        /// <param name="teOperacion">Operación a realizar</param>
        private void EjecutarOpcionMenu(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo,
                          brinoria.usuario.CentroUsuarios.OperacionUsuario teOperacion)
        {
            NegocioCentroUsuarios.EjecutarOpcionMenu(sender, nodo, infoNodo, teOperacion);
        }

        #endregion
    }
}
