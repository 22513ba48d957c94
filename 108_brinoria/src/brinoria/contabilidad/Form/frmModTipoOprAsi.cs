/*
 * Dialog for bulk-changing the operation type of the selected journal entries. The caller fills
 * the combo through tiposOper, sets the count text with SetNumLabel and assigns actTipOpe before
 * showing the form. On accept, the chosen key is passed to actTipOpe.UpdateSelecteds. The form
 * closes only when that call returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public partial class frmModTipoOprAsi : brinoria.formul.Forms.FormDialog
    {
        public brinoria.contabilidad.Procesos.ActualizacionTiposOperacion actTipOpe;

        private Dictionary<int, string> tipos;
        public Dictionary<int, string> tiposOper
        {
            get { return tipos; }
            set
            {
                this.tipos = value;
                // A BindingSource over the dictionary lists KeyValuePair<int,string> items, which
                // is why the accept handler casts SelectedItem to that type.
                ewcombobox1.DataSource = new BindingSource(this.tipos, null);
                ewcombobox1.DisplayMember = "Value";
                ewcombobox1.ValueMember = "Key";
            }
        }

        public frmModTipoOprAsi()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
        }

        public void SetNumLabel(string numero)
        {
            // Only the exact string "1" gets the singular message; any other text, including "0",
            // gets the plural one.
            if (numero == "1")
            {
                this.ewlabel2.Text = "El cambio se realizará en el asiento seleccionado.";
                return;
            }

            this.ewlabel2.Text = "Los cambios se realizarán en los " + numero + " asientos seleccionados.";
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            int tipOprSelected = ((KeyValuePair<int, string>)this.ewcombobox1.SelectedItem).Key;
            // On false the dialog stays open with focus back on the combo. The designer gives this
            // button DialogResult None, so it does not close the form by itself.
            if (!this.actTipOpe.UpdateSelecteds(tipOprSelected))
            {
                this.ewcombobox1.Focus();
                return;
            }

            this.Close();
        }
    }
}
