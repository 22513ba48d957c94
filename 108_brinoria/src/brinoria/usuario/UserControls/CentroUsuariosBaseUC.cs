/*
 * Base for user-centre controls, relaying events from a CentroUsuarios business object to
 * overridable hooks. At run time the constructor subscribes to the business object's events. Each
 * data-change event with a non-null sender is wrapped as DataUpdating, then the matching virtual
 * hook, then DataUpdated, so listeners can act before and after a derived refresh. Question and
 * information requests become message boxes, and dashboard changes are re-raised as
 * CambiosEnDashboard. Derived classes call EjecutarOpcionMenu, DenegarEntrada and
 * DenegarEntradaTodos to act on the shared business object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.usuario.interficies;
using brinoria.functions;


namespace brinoria.usuario.UserControls
{
    public class CentroUsuariosBaseUC : UserControl
    {
        #region EVENTOS
        public delegate void EventoCambiosEnDashboardHandler(object sender, EventArgs e);
        /// <summary>
        /// Re-raised from the business object's own event, with the original sender and arguments
        /// passed through unchanged.
        /// </summary>
        public event EventoCambiosEnDashboardHandler CambiosEnDashboard;
        #endregion


        /// <summary>
        /// One business object per control instance. Being readonly, it stays the instance whose
        /// events were subscribed in the constructor.
        /// </summary>
        protected readonly CentroUsuarios Negocio = new CentroUsuarios();
        /// <summary>
        /// Starts as an empty Usuario and is replaced in EjecutarOpcionMenu whenever node info is
        /// supplied.
        /// </summary>
        protected Usuario _oCurrentUser = new Usuario();

        public event EventHandler DataUpdating;
        public event EventHandler DataUpdated;

        private IContainer components;


        public CentroUsuariosBaseUC()
        {
            InitializeComponent();

            // Subscriptions happen only outside design mode and when the global executable flag is
            // set. Otherwise no relay handler, and so no hook or DataUpdating/DataUpdated event,
            // ever runs.
            if (!DesignMode && EW_GLOBAL._EsEjecutable)
            {
                Suscripcion_Eventos();
            }
        }

        /// <summary>
        /// Metodo Virtual para los eventos de cabmio de datos
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDataUpdating(EventArgs e)
        {
            // The relay handlers below always pass null here, so subscribers receive null
            // EventArgs.
            DataUpdating?.Invoke(this, e);
        }

        /// <summary>
        /// Metodo Virtual de actualización de datos
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDataUpdated(EventArgs e)
        {
            DataUpdated?.Invoke(this, e);
        }

        /// <summary>
        /// Metodo virtual que consulta la bd
        /// </summary>
        /// <param name="infoNodo"></param>
        public virtual void ObtenerDatosListado(INodoArbolAccesosInfo infoNodo = null)
        {
            //NOTE: Implement in the derived class
        }

        /// <summary>
        /// The hooks are empty in this class. A derived class overrides the ones it needs, and each
        /// runs between DataUpdating and DataUpdated.
        /// </summary>
        public virtual void OnAccesosActualizados()
        {
            //NOTE: Implement in the derived class
        }

        public virtual void OnDatosUsuariosActualizados()
        {
            //NOTE: Implement in the derived class
        }

        public virtual void OnNodosHijoActualizados(ArbolAccesosUC.eAcceso acceso)
        {
            //NOTE: Implement in the derived class
        }

        public virtual void OnNodoPadreActualizado(ArbolAccesosUC.eAcceso acceso)
        {
        }

        public virtual void OnNodoActualizado(ArbolAccesosUC.eAcceso acceso)
        {
        }

        protected void DenegarEntrada(object sender, string comunes, string codigoUsuario, bool denegar)
        {
            Negocio.DenegarEntradaUsuario(comunes, codigoUsuario, denegar);
        }

        protected void DenegarEntradaTodos(object sender, bool denegar)
        {
            // The flag is inverted on the way to the business object (denegar true passes false),
            // and the first argument is always null.
            Negocio.EstablecerEntradaUsuariosTodos(null, !denegar);
        }

        protected void EjecutarOpcionMenu(object sender, INodoArbolAccesos nodo, INodoArbolAccesosInfo infoNodo, CentroUsuarios.OperacionUsuario teOperacion)
        {
            // With node info, the target user comes from its CodigoUsuario. Without it, only
            // DenegarEntradaUsuario from a DataGridViewRow sender and PermisoEntradaTodos go
            // ahead. For example, DenegarEntradaUsuario sent from a menu item with no node info
            // returns without calling the business object.
            if (infoNodo != null)
            {
                _oCurrentUser = new Usuario(infoNodo.CodigoUsuario);
            }
            else
            {
                var ejecutar = false;
                switch (teOperacion)
                {
                    case CentroUsuarios.OperacionUsuario.DenegarEntradaUsuario:
                        if (sender is DataGridViewRow)
                        {
                            ejecutar = true;
                        }
                        break;
                    case CentroUsuarios.OperacionUsuario.PermisoEntradaTodos:
                        ejecutar = true;
                        break;
                }
                if (!ejecutar)
                {
                    return;
                }
            }
            // Reached either with node info or, for the two allowed cases, with infoNodo null.
            Negocio.EjecutarOpcionMenu(sender, nodo, infoNodo, teOperacion);
        }

        private void Suscripcion_Eventos()
        {
            Negocio.PreguntarAlUsuario += Evento_PreguntarAlUsuario;
            Negocio.InformarAlUsuario += Evento_InformarAlUsuario;
            Negocio.NodoActualizado += Negocio_NodoActualizado;
            Negocio.NodosHijoActualizados += Negocio_NodosHijoActualizados;
            Negocio.NodoPadreActualizado += Negocio_NodoPadreActualizado;
            Negocio.DatosAccesosActualizados += Negocio_AccesosActualizados;
            Negocio.DatosUsuariosActualizados += Negocio_DatosUsuariosActualizados;
            Negocio.CambiosEnDashboard += Negocio_CambiosEnDashboard;
        }

        private void Evento_PreguntarAlUsuario(object sender, string mensaje, int iconIndex, Action<bool> callback)
        {
            // iconIndex is cast straight to MessageBoxIcon, so it must hold one of that enum's
            // values. The callback gets true only for Yes and false for No.
            var result = FUNCTIONS._MessageBox(
                mensaje,
                buttons: MessageBoxButtons.YesNo,
                icon: (MessageBoxIcon)iconIndex,
                defaultButton: MessageBoxDefaultButton.Button1);
            callback?.Invoke(result.Equals(DialogResult.Yes));
        }

        private void Evento_InformarAlUsuario(object sender, string mensaje, int iconIndex)
        {
            FUNCTIONS._MessageBox(mensaje,
                buttons: MessageBoxButtons.OK,
                icon: (MessageBoxIcon)iconIndex,
                defaultButton: MessageBoxDefaultButton.Button1);
        }

        private void Negocio_NodoActualizado(object sender, INodoArbolAccesosInfo infoNodo, ArbolAccesosUC.eAcceso acceso)
        {
            // A null sender turns the notification into a no-op, with neither DataUpdating nor
            // DataUpdated raised. infoNodo is ignored; only acceso reaches the hook.
            if (sender == null)
            {
                return;
            }

            OnDataUpdating(null);
            OnNodoActualizado(acceso);
            OnDataUpdated(null);

        }

        private void Negocio_NodosHijoActualizados(object sender, INodoArbolAccesosInfo infoNodo, ArbolAccesosUC.eAcceso acceso)
        {
            // Same null check and bracketing as the single-node handler, aimed at the child-nodes
            // hook.
            if (sender == null)
            {
                return;
            }

            OnDataUpdating(null);
            OnNodosHijoActualizados(acceso);
            OnDataUpdated(null);
        }

        private void Negocio_NodoPadreActualizado(object sender, INodoArbolAccesosInfo infoNodo, ArbolAccesosUC.eAcceso acceso)
        {
            // Same pattern, aimed at the parent-node hook.
            if (sender == null)
            {
                return;
            }

            OnDataUpdating(null);
            OnNodoPadreActualizado(acceso);
            OnDataUpdated(null);
        }

        private void Negocio_AccesosActualizados(object sender, INodoArbolAccesosInfo infoNodo)
        {
            // Same null check and bracketing; this hook receives no arguments, so infoNodo is
            // dropped.
            if (sender == null)
            {
                return;
            }

            OnDataUpdating(null);
            OnAccesosActualizados();
            OnDataUpdated(null);
        }

        private void Negocio_DatosUsuariosActualizados(object sender, INodoArbolAccesosInfo infoNodo)
        {
            // Same pattern for user-data changes; the hook takes no arguments.
            if (sender == null)
            {
                return;
            }

            OnDataUpdating(null);
            OnDatosUsuariosActualizados();
            OnDataUpdated(null);
        }

        private void Negocio_CambiosEnDashboard(object sender, EventArgs e)
        {
            // Unlike the data relays, this forwards even when sender is null.
            CambiosEnDashboard?.Invoke(sender, e);
        }



        protected override void Dispose(bool disposing)
        {
            // components is disposed only when set; InitializeComponent in this class leaves it
            // unassigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CentroUsuariosBaseUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CentroUsuariosBaseUC";
            this.Size = new System.Drawing.Size(990, 620);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
