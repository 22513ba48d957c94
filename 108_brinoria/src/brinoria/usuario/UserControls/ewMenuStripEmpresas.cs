/*
 * Context menu of per-company access actions for a user; each click raises OpcionSeleccionada with
 * a CentroUsuarios.OperacionUsuario value. The constructor builds the items once, and whether
 * Cloud mode is active at that moment decides which items appear and in what order.
 * OpcionesDisponibles is then called for a given user to hide or disable items, again branching on
 * Cloud mode. Items are looked up later by Name, and in Cloud mode also by position. The build
 * order in Definir_Menu_Contextual and those lookups must therefore stay in step.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace brinoria.usuario.UserControls
{
    public class ewMenuStripEmpresas : ContextMenuStrip
    {
        private System.ComponentModel.IContainer components = null;

        #region Eventos

        //Eventos de la clase
        public delegate void EventoOpcionSeleccionadaHandler(object sender, CentroUsuarios.OperacionUsuario teOperacion);
        /// <summary>
        /// Raised with the operation of the clicked item; a click does nothing when no handler is
        /// attached.
        /// </summary>
        public event EventoOpcionSeleccionadaHandler OpcionSeleccionada;

        #endregion

        #region Constructores

        /// <summary>
        /// Cloud mode is read once here, so the set of items is fixed by the mode at construction
        /// time, and OpcionesDisponibles expects that same mode.
        /// </summary>
        public ewMenuStripEmpresas() : base()
        {
            InitializeComponent();
            Definir_Menu_Contextual();
        }

        #endregion

        #region Propiedades

        #endregion

        #region Metodos

        /// <summary>
        ///     Comprueba si el sistema está en modo Cloud
        /// </summary>
        /// <returns></returns>
        private bool CloudIdActivo()
        {
            // Defers to the shared Usuario instance; both the build step and OpcionesDisponibles
            // branch on its answer.
            return Usuario._This.CloudIdActivo();
        }

        /// <summary>
        /// All eight items are created in both modes, but only those added to Items are shown.
        /// Without Cloud, the menu, screen and Cloud-service permission items are not added; with
        /// Cloud, the two all-users items are not.
        /// </summary>
        private void Definir_Menu_Contextual()
        {
            System.Windows.Forms.ToolStripMenuItem oMenuItemCopiarEmpresas = new System.Windows.Forms.ToolStripMenuItem();
            // Name is the key later used in this.Items[...] lookups, so it must match the strings
            // used in both Evaluar methods; Tag holds the same text.
            oMenuItemCopiarEmpresas.Name = "CopiarEmpresas";
            oMenuItemCopiarEmpresas.Text = "Copiar accesos entre empresas";
            oMenuItemCopiarEmpresas.Tag = "CopiarEmpresas";
            oMenuItemCopiarEmpresas.ToolTipText = "Copia los accesos de una empresa a otra";
            oMenuItemCopiarEmpresas.Image = brinoria.images.Properties.Resources.user_copy_access_16;

            System.Windows.Forms.ToolStripMenuItem oMenuItemPermisosMenus = new System.Windows.Forms.ToolStripMenuItem();
            oMenuItemPermisosMenus.Name = "PermisosMenus";
            oMenuItemPermisosMenus.Text = "Accesos a menús";
            oMenuItemPermisosMenus.Tag = "PermisosMenus";
            oMenuItemPermisosMenus.ToolTipText = "Gestión de accesos a menús";
            oMenuItemPermisosMenus.Image = brinoria.images.Properties.Resources.user_menu_access_16;

            System.Windows.Forms.ToolStripMenuItem oMenuItemPermisosPantallas = new System.Windows.Forms.ToolStripMenuItem();
            oMenuItemPermisosPantallas.Name = "PermisosPantallas";
            oMenuItemPermisosPantallas.Text = "Accesos a pantallas";
            oMenuItemPermisosPantallas.Tag = "PermisosPantallas";
            oMenuItemPermisosPantallas.ToolTipText = "Gestión de accesos a pantallas";
            oMenuItemPermisosPantallas.Image = brinoria.images.Properties.Resources.user_screen_access_16;

            System.Windows.Forms.ToolStripMenuItem oMenuItemPermisosDrives = new System.Windows.Forms.ToolStripMenuItem();
            oMenuItemPermisosDrives.Name = "PermisosServiciosCloud";
            oMenuItemPermisosDrives.Text = "Accesos a servicios Cloud";
            oMenuItemPermisosDrives.Tag = "PermisosServiciosCloud";
            oMenuItemPermisosDrives.ToolTipText = "Gestión de accesos a servicios Cloud";
            oMenuItemPermisosDrives.Image = brinoria.images.Properties.Resources.cuenta_sage;

            System.Windows.Forms.ToolStripMenuItem oMenuItemDenegarEmpresa = new System.Windows.Forms.ToolStripMenuItem();
            oMenuItemDenegarEmpresa.Name = "DenegarEmpresa";
            oMenuItemDenegarEmpresa.Text = "Denegar acceso a la empresa";
            oMenuItemDenegarEmpresa.Tag = "DenegarEmpresa";
            oMenuItemDenegarEmpresa.ToolTipText = "Denegar al usuario el acceso a la empresa";
            oMenuItemDenegarEmpresa.Image = brinoria.images.Properties.Resources.mant_delete_16;

            System.Windows.Forms.ToolStripMenuItem oMenuItemConcederEmpresa = new System.Windows.Forms.ToolStripMenuItem();
            oMenuItemConcederEmpresa.Name = "ConcederEmpresa";
            oMenuItemConcederEmpresa.Text = "Conceder el acceso a la empresa";
            oMenuItemConcederEmpresa.Tag = "ConcederEmpresa";
            oMenuItemConcederEmpresa.ToolTipText = "Conceder al usuario el acceso a la empresa";
            oMenuItemConcederEmpresa.Image = brinoria.images.Properties.Resources.mant_accept_16;

            System.Windows.Forms.ToolStripMenuItem oMenuItemDenegarEmpresaTodos = new System.Windows.Forms.ToolStripMenuItem();
            oMenuItemDenegarEmpresaTodos.Name = "DenegarEmpresaTodos";
            oMenuItemDenegarEmpresaTodos.Text = "Denegar acceso a todos los usuarios ";
            oMenuItemDenegarEmpresaTodos.Tag = "DenegarEmpresaTodos";
            oMenuItemDenegarEmpresaTodos.ToolTipText = "Denegar el acceso a la empresa para todos los usuarios";
            oMenuItemDenegarEmpresaTodos.Image = brinoria.images.Properties.Resources.mant_delete_16;

            System.Windows.Forms.ToolStripMenuItem oMenuItemConcederEmpresaTodos = new System.Windows.Forms.ToolStripMenuItem();
            oMenuItemConcederEmpresaTodos.Name = "ConcederEmpresaTodos";
            oMenuItemConcederEmpresaTodos.Text = "Conceder acceso a todos los usuarios";
            oMenuItemConcederEmpresaTodos.Tag = "ConcederEmpresaTodos";
            oMenuItemConcederEmpresaTodos.ToolTipText = "Concede el acceso a la empresa para todos los usuarios";
            oMenuItemConcederEmpresaTodos.Image = brinoria.images.Properties.Resources.mant_accept_16;

            #region Cloud = Permisos Drive

            // Cloud order is 0 copy, 1 menus, 2 screens, 3 Cloud services, 4 separator, 5 grant, 6
            // deny; position 3 is the one EvaluarOpcionesDisponiblesParaCloudId toggles by index.
            if (CloudIdActivo())
            {
                this.Items.Add(oMenuItemCopiarEmpresas);
                this.Items.Add(oMenuItemPermisosMenus);
                this.Items.Add(oMenuItemPermisosPantallas);
                this.Items.Add(oMenuItemPermisosDrives);
                this.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                this.Items.Add(oMenuItemConcederEmpresa);
                this.Items.Add(oMenuItemDenegarEmpresa);
            }
            else
            {
                // Without Cloud, separators split the copy option, the single-company grant/deny
                // pair and the all-users pair.
                this.Items.Add(oMenuItemCopiarEmpresas);
                this.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                this.Items.Add(oMenuItemConcederEmpresa);
                this.Items.Add(oMenuItemDenegarEmpresa);
                this.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                this.Items.Add(oMenuItemConcederEmpresaTodos);
                this.Items.Add(oMenuItemDenegarEmpresaTodos);
            }
            #endregion

            #region Evento click opciones del menú

            // Handlers are attached to all eight items, including those not added in the current
            // mode; those items are never displayed, so their handlers cannot be triggered from
            // this menu.
            oMenuItemCopiarEmpresas.Click += (object sender, EventArgs e) =>
            {
                Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.CopiarAccesosEmpresas);
            };

            oMenuItemPermisosMenus.Click += (object sender, EventArgs e) =>
            {
                Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.PermisosMenus);
            };

            oMenuItemPermisosPantallas.Click += (object sender, EventArgs e) =>
            {
                Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.PermisosPantallas);
            };

            oMenuItemPermisosDrives.Click += (object sender, EventArgs e) =>
            {
                Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.PermisosServiciosCloud);
            };

            oMenuItemDenegarEmpresa.Click += (object sender, EventArgs e) =>
            {
                Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.DenegarEmpresa);
            };

            oMenuItemConcederEmpresa.Click += (object sender, EventArgs e) =>
            {
                Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.ConcederEmpresa);
            };

            oMenuItemDenegarEmpresaTodos.Click += (object sender, EventArgs e) =>
            {
                Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.DenegarEmpresaTodos);
            };

            oMenuItemConcederEmpresaTodos.Click += (object sender, EventArgs e) =>
            {
                Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario.ConcederEmpresaTodos);
            };
            #endregion
        }

        /// <summary>
        /// Raises the event only when there is a subscriber; the sender passed on is this menu, not
        /// the clicked item.
        /// </summary>
        private void Seleccionar_Opcion_Menu(CentroUsuarios.OperacionUsuario teOperacionUsuario)
        {
            if (OpcionSeleccionada != null)

                OpcionSeleccionada(this, teOperacionUsuario);
        }

        /// <summary>
        ///     Habilita o deshabilita las diferentes opciones disponibles en el menú contextual
        /// </summary>
        /// <param name="tcUsuario"></param>
        /// <param name="tlPrincipal"></param>
        public void OpcionesDisponibles(string tcUsuario, bool tlPrincipal)
        {
            // Must run under the same Cloud setting as at construction, because each branch looks
            // up items that only that mode added.
            if (CloudIdActivo())
                EvaluarOpcionesDisponiblesParaCloudId(tcUsuario, tlPrincipal);
            else
                EvaluarOpcionesDisponibles(tcUsuario, tlPrincipal);
        }

        /// <summary>
        ///     Evalua las opciones disponibles para el usuario en el caso de que 
        ///     el sistema esté configurado con modo Cloud
        /// </summary>
        /// <param name="tcUsuario"></param>
        /// <param name="tlPrincipal"></param>
        private void EvaluarOpcionesDisponiblesParaCloudId(string tcUsuario, bool tlPrincipal)
        {
            // The user code is compared case-sensitively with SUPERVISOR. Unlike the non-Cloud
            // path, this hides items instead of disabling them, also hides the grant and deny
            // options, and ignores tlPrincipal.
            if (tcUsuario == "SUPERVISOR")
            {
                //Cuando hay Cloud, los supervisores no pueden editar los permisos de menú, pantalla ni drives
                this.Items["PermisosMenus"].Visible = false;
                this.Items["PermisosPantallas"].Visible = false;
                // Position 3 is the Cloud services item in the Cloud build order; it is reached by
                // index rather than by its Name.
                this.Items[3].Visible = false;
                this.Items["ConcederEmpresa"].Visible = false;
                this.Items["DenegarEmpresa"].Visible = false;
            }
            else
            {
                // Any other user gets all five items shown again, which undoes an earlier
                // SUPERVISOR call on the same menu instance.
                this.Items["PermisosMenus"].Visible = true;
                this.Items["PermisosPantallas"].Visible = true;
                this.Items[3].Visible = true;
                this.Items["ConcederEmpresa"].Visible = true;
                this.Items["DenegarEmpresa"].Visible = true;
            }
        }

        /// <summary>
        ///     Evalua las opciones disponibles para el usuario en el caso de 
        ///     que el sistema no esté configurado con modo Cloud
        /// </summary>
        /// <param name="tcUsuario"></param>
        /// <param name="tlPrincipal"></param>
        private void EvaluarOpcionesDisponibles(string tcUsuario, bool tlPrincipal)
        {
            // Here items stay visible and are only enabled or disabled. Trace: SUPERVISOR with
            // tlPrincipal true leaves the single-company pair off and the all-users pair on;
            // another user with tlPrincipal false gets the single-company pair on and the
            // all-users pair off.
            if (tcUsuario == "SUPERVISOR")
            {
                this.Items["DenegarEmpresa"].Enabled = false;
                this.Items["ConcederEmpresa"].Enabled = false;

                this.Items["DenegarEmpresaTodos"].Enabled = tlPrincipal;
                this.Items["ConcederEmpresaTodos"].Enabled = tlPrincipal;
            }
            else
            {
                // For users other than SUPERVISOR, exactly one of the two pairs is enabled, chosen
                // by tlPrincipal.
                this.Items["DenegarEmpresa"].Enabled = !tlPrincipal;
                this.Items["ConcederEmpresa"].Enabled = !tlPrincipal;

                this.Items["DenegarEmpresaTodos"].Enabled = tlPrincipal;
                this.Items["ConcederEmpresaTodos"].Enabled = tlPrincipal;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the components container; the menu items are built afterwards by
        /// Definir_Menu_Contextual, which the constructor calls next.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
