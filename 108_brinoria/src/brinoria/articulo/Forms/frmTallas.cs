/*
 * Maintenance form for sizes that adds a numeric order field to the base maintenance form, binding
 * it to the record's _Orden value and making it read-only whenever the name box is.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.articulo.Forms
{
    public partial class frmTallas : brinoria.formul.Forms.FormMante
    {
        public frmTallas()
        {
            
            InitializeComponent();
            txtOrden.Maximum = 9999;
            _Pantalla = "TALLAS";
  
        }
         
        protected override void _Binding()
        {
            base._Binding();
            
            // Binding again only refreshes the existing binding from the source, so repeated calls
            // add no duplicate.
            if (txtOrden.DataBindings["Value"] != null)
                txtOrden.DataBindings[0].ReadValue();
            else
                txtOrden.DataBindings.Add("Value", _ewMante, "_Orden", true);
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // Read after the base call, so the order field follows the name box's current lock
            // state.
            bool bSoloLectura = ewtextboxNombre.ReadOnly;
            txtOrden._ReadOnly = bSoloLectura;
        }

        private void ewlabelCliente_Click(object sender, EventArgs e)
        {

        }

        private void ewtextboxCodigo_Leave(object sender, EventArgs e)
        {
         
        }
    }
}
