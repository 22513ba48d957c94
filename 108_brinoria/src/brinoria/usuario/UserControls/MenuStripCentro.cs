/*
 * Builds a context menu with a single "Nuevo usuario" item. The menu does no work itself: a click
 * raises OpcionSeleccionada with OperacionUsuario.NuevoUsuarioConAsistente, and the subscriber
 * decides what to do. The constructor creates the components container before adding the item, and
 * Dispose releases that container along with the menu.
 */
using static brinoria.usuario.CentroUsuarios;
using System.Windows.Forms;

namespace brinoria.usuario.UserControls
{
    public class MenuStripCentro : ContextMenuStrip
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        #endregion

        #region Delegates

        public delegate void EventoOpcionSeleccionadaHandler(object sender, OperacionUsuario teOperacion);

        #endregion

        #region Events

        public event EventoOpcionSeleccionadaHandler OpcionSeleccionada;

        #endregion

        #region Methods

        public MenuStripCentro()
        {
            InitializeComponent();

            Definir_Menu_Contextual();
        }

        private void Definir_Menu_Contextual()
        {

            ToolStripMenuItem oToolStripMenuItem;

            oToolStripMenuItem = new ToolStripMenuItem()
            { Name = "NuevoUsuario", Text = "Nuevo usuario", Tag = "NuevoUsuario", ToolTipText = "Ejecutará el asistente de alta de usuario", Image = images.Properties.Resources.user_allowed_16 };
            // The lambda ignores the click's sender and arguments; the operation is fixed here, so
            // subscribers receive only the enum value and this menu as sender.
            oToolStripMenuItem.Click += (a, b) => { Seleccionar_Opcion_Menu(OperacionUsuario.NuevoUsuarioConAsistente); };
            Items.Add(oToolStripMenuItem);
        }

        private void Seleccionar_Opcion_Menu(OperacionUsuario teOperacionUsuario)
        {

            // If nothing has subscribed, the click has no effect.
            OpcionSeleccionada?.Invoke(this, teOperacionUsuario);
        }

        #region  MethodOverride

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion


        #endregion
    }
}
