/*
 * Shows the license text of a selected update in a web view and records its acceptance. The caller
 * fills Updates with rows that have Id and Fecha columns. Choosing a row loads that EULA and shows
 * it through ShowUpdate. Clicking the checkbox marks the shown EULA accepted and saves it.
 */
using System;
using System.Data;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.ewbase;

namespace sage._50.Forms
{
    public partial class frmEULA : FormSalir
    {
        public frmEULA()
        {
            InitializeComponent();
        }

        public void ShowUpdate(EULA eula)
        {
            string content = eula.Eula;
            talnoVanBrowser1.NavigateToString(content);
            ewcheckboxAceptada.Checked = eula.Aceptado;
            // An already accepted EULA cannot be unchecked.
            ewcheckboxAceptada.Enabled = !eula.Aceptado;
        }

        public EULA eula;
        public DataTable Updates = new DataTable();

        private void frmEULA_Shown(object sender, EventArgs e)
        {
            btSalir1.Size = new System.Drawing.Size(99, 28);
            btSalir1.Image = null;
            // The handler is detached while binding, so binding alone loads no EULA.
            ewcomboboxActualizaciones.SelectedIndexChanged -= ewcomboboxActualizaciones_SelectedIndexChanged;
            ewcomboboxActualizaciones.DataSource = Updates;
            ewcomboboxActualizaciones.DisplayMember = "Fecha";
            ewcomboboxActualizaciones.SelectedIndexChanged += ewcomboboxActualizaciones_SelectedIndexChanged;
        }

        private void ewcomboboxActualizaciones_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads the Id column of the selected row and loads that EULA.
            var id = Convert.ToInt32(((DataRowView)ewcomboboxActualizaciones.SelectedItem).Row["Id"]);
            eula = new EULA(id);
            ShowUpdate(eula);
            talnoVanBrowser1.Focus();
        }

        private void ewcheckboxAceptada_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ewcheckboxAceptada_Click(object sender, EventArgs e)
        {
            // Relies on eula having been set by ShowUpdate's caller or a selection. Disabling the
            // checkbox makes acceptance one-way.
            eula.Aceptado = true;
            eula.Save();
            ewcheckboxAceptada.Enabled = false;
        }
    }
}
