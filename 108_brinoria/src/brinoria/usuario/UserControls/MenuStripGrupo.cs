/*
 * Builds a context menu for a user within a company group, with two access items, a separator,
 * then grant and deny items. Each click is forwarded as an OperacionUsuario through
 * OpcionSeleccionada; the menu performs none of the operations itself. OpcionesDisponibles is
 * meant to be called with the user name before the menu is shown, so it can hide or show entries.
 * It works on the item layout set up in Definir_Menu_Contextual.
 */
using static brinoria.usuario.CentroUsuarios;
using System.Windows.Forms;

namespace brinoria.usuario.UserControls
{
    public class MenuStripGrupo : ContextMenuStrip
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


        public MenuStripGrupo()
        {
            InitializeComponent();
            Definir_Menu_Contextual();
        }

        private void Definir_Menu_Contextual()
        {

            ToolStripMenuItem toolStripMenuItem1;
            ToolStripMenuItem toolStripMenuItem2;
            ToolStripMenuItem toolStripMenuItem3;
            ToolStripMenuItem toolStripMenuItem4;


            toolStripMenuItem1 = new ToolStripMenuItem()
            { Name = "AccesosEspeciales", Text = "Accesos especiales", Tag = "AccesosEspeciales", ToolTipText = "Presentará el formulario de accesos especiales para que se puedan definir accesos especiales para el usuario en el grupo de empresa desde el cual se llama a la opción", Image = images.Properties.Resources.user_special_access_16 };
            // Each item's operation is bound at construction; subscribers get the enum value, not
            // the clicked item.
            toolStripMenuItem1.Click += (a, b) => { Seleccionar_Opcion_Menu(OperacionUsuario.AccesosEspeciales); };

            toolStripMenuItem2 = new ToolStripMenuItem()
            { Name = "PermisosEscritorios", Text = "Accesos a escritorios", Tag = "PermisosEscritorios", ToolTipText = "Presentará el formulario de accesos a escritorios para que se puedan definir acceso a escritorios para el usuario en el grupo de empresa desde el cual se llama a la opción. ", Image = images.Properties.Resources.user_screen_desktop_16 };
            toolStripMenuItem2.Click += (a, b) => { Seleccionar_Opcion_Menu(OperacionUsuario.PermisosEscritorios); };

            toolStripMenuItem3 = new ToolStripMenuItem()
            { Name = "ConcederAccesoAlGrupo", Text = "Conceder acceso al grupo", Tag = "ConcederAccesoAlGrupo", ToolTipText = "Conceder al usuario el acceso al grupo de empresa", Image = images.Properties.Resources.mant_accept_16 };
            toolStripMenuItem3.Click += (a, b) => { Seleccionar_Opcion_Menu(OperacionUsuario.ConcederAccesoAlGrupo); };

            toolStripMenuItem4 = new ToolStripMenuItem()
            { Name = "DenegarAccesoAlGrupo", Text = "Denegar acceso al grupo", Tag = "DenegarAccesoAlGrupo", ToolTipText = "Denega al usuario el acceso al grupo de empresa", Image = images.Properties.Resources.mant_delete_16 };
            toolStripMenuItem4.Click += (a, b) => { Seleccionar_Opcion_Menu(OperacionUsuario.DenegarAccesoAlGrupo); };


            // The insertion order matters: OpcionesDisponibles reaches the separator by position
            // 2. Inserting or reordering items ahead of it would toggle the wrong entry. The other
            // items are looked up by their Name key.
            Items.Add(toolStripMenuItem1);
            Items.Add(toolStripMenuItem2);
            Items.Add(new ToolStripSeparator());
            Items.Add(toolStripMenuItem3);
            Items.Add(toolStripMenuItem4);

        }

        private void Seleccionar_Opcion_Menu(OperacionUsuario teOperacionUsuario)
        {

            OpcionSeleccionada?.Invoke(this, teOperacionUsuario);
        }

        /// <summary>
        /// This is queried on every OpcionesDisponibles call, not cached, so a change in that state
        /// is picked up the next time the menu is prepared.
        /// </summary>
        bool CloudIdActivo()
        {
            return Usuario._This.CloudIdActivo();
        }

        /// <summary>
        /// The comparison with "SUPERVISOR" is exact and case-sensitive, so "supervisor" takes the
        /// else branch and shows everything. AccesosEspeciales is never touched and stays visible
        /// in every case.
        /// </summary>
        public void OpcionesDisponibles(string tcUsuario)
        {

            // When the check is false, visibility is left as it was. Entries hidden by an earlier
            // call for SUPERVISOR stay hidden.
            if (CloudIdActivo())
            {

                if (tcUsuario == "SUPERVISOR")
                {
                    // For SUPERVISOR with the check true, only "Accesos especiales" remains
                    // visible.
                    Items["PermisosEscritorios"].Visible = false;
                    // The separator is hidden together with the items below it, so no separator
                    // dangles under the single remaining entry.
                    Items[2].Visible = false;
                    Items["ConcederAccesoAlGrupo"].Visible = false;
                    Items["DenegarAccesoAlGrupo"].Visible = false;
                }
                else
                {
                    // This restores every entry, including the separator, after an earlier
                    // SUPERVISOR call has hidden them.
                    Items["PermisosEscritorios"].Visible = true;
                    Items[2].Visible = true;
                    Items["ConcederAccesoAlGrupo"].Visible = true;
                    Items["DenegarAccesoAlGrupo"].Visible = true;
                }
            }

        }

        #region  MethodOverride

        protected override void Dispose(bool disposing)
        {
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
