/*
 * Offers a drop-down of communication configurations read from the MULTCONF table of the offline
 * add-on database. A side button opens the configuration form and reloads the list when that form
 * closes with OK. The constructor skips loading when this control or any parent is in design mode,
 * so the designer runs no database query.
 */
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Visual.Forms;
using brinoria.db;
using brinoria.functions;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public partial class txtSeleccionConfComm : UserControl
    {
        public txtSeleccionConfComm()
        {
            InitializeComponent();

            if (!ResolveDesignMode(this))
                LoadItems();
        }

        public string Codigo
        {
            get
            {
                // When nothing is selected, for example when the table is empty, SelectedValue is
                // null and this call throws NullReferenceException.
                return ewcombobox.SelectedValue.ToString();
            }

            set
            {
                ewcombobox.SelectedValue = value;
            }
        }

        public void LoadItems()
        {
            DataTable tbResultado = new DataTable();
            // The SQL concatenates code and name into "completo", so for example code A1 and name
            // Central display as "A1 - Central".
            DB.SQLExec("Select codigo, nombre, codigo + ' - ' + nombre as completo  from " + DB.SQLDatabase(OFFLINE._NombreAddOn, "MULTCONF"), ref tbResultado);
            ewcombobox.DataSource = tbResultado;

            ewcombobox.DisplayMember = "completo";
            ewcombobox.ValueMember = "codigo";
            // Selects the first row only when the table has rows, because index 0 may not exist.
            if (tbResultado.Rows.Count > 0)
                ewcombobox.SelectedIndex = 0;
        }

        private bool ResolveDesignMode(Control control)
        {
            // DesignMode is a protected property, so it is read through reflection.
            var prop = control.GetType().GetProperty("DesignMode",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);

            bool value = (bool)prop.GetValue(control, null);

            // Walks up the parent chain because a nested control can report false while its
            // container is being designed.
            if (control.Parent != null)
                value |= ResolveDesignMode(control.Parent);

            return value;
        }

        private void btMante1_Click(object sender, EventArgs e)
        {
            frmConfiguracionDeComunicaciones frmConfCom = new frmConfiguracionDeComunicaciones(new ConfComOffline());

            // The list is reloaded only on OK, so a cancelled edit keeps the current list.
            if (frmConfCom.ShowDialog() == DialogResult.OK)
                LoadItems();
        }
    }
}
