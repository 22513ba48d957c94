/*
 * Reuses the menu ordering dialog for controls: the inherited load fills the list, then this load
 * renames the window and hides the separator and delete buttons, leaving only moves.
 */
using System;
using System.Windows.Forms;
using brinoria.images;
using brinoria.objetos;
using brinoria.functions;



namespace brinoria.perfiles.Forms
{
    public partial class frmPerfilOrden : frmPerfilMenu
    {
        public frmPerfilOrden()
        {
            InitializeComponent();

            _MenuOpcionesBoton = false;

        }

        private void frmPerfilOrden_Load(object sender, EventArgs e)
        {

            this.Text = "Ordenación de los controles";
            btLinea.Visible = false;
            btBorrar.Visible = false;
        }
    }
}
