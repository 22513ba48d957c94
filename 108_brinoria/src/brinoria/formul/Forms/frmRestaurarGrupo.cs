/*
 * Dialog that asks which company group a backup is restored into. When shown, it fills the group
 * box with the current group code. Pressing accept copies the chosen code into Grupo and keeps the
 * form open with a message while that group does not exist.
 */
using brinoria.functions;
using System;

namespace brinoria.formul.Forms
{
    public partial class frmRestaurarGrupo : FormDialog
    {
        public string Grupo
        {
            get { return cGrupo; }
            set { cGrupo = value; }
        }
        private string cGrupo = "";

        public frmRestaurarGrupo()
        {
            InitializeComponent();
        }

        private void frmRestaurarGrupo_Shown(object sender, EventArgs e)
        {
            PrepararFormulario();
        }

        private void PrepararFormulario()
        {
            txtGrupoDestino._Codigo = ewbase.GrupoEmpresa._CodigoGrupoActual();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Grupo is set before the check, so it holds the last code tried even when the dialog
            // stays open.
            Grupo = txtGrupoDestino._Codigo;
            if (!ewbase.GrupoEmpresa.ExisteGrupoEmpresas(Grupo))
            {
                FUNCTIONS._MessageBox("El grupo de empresas seleccionado no existe. Debe seleccionar un grupo sobre el que hacer la restauración",
                    "Grupo inexistente", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                // Resetting DialogResult to None keeps the modal form open after this click.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private void frmRestaurarGrupo_Activated(object sender, EventArgs e)
        {
            txtGrupoDestino._PrimeraVez = true;
            txtGrupoDestino._Refresh();
        }
    }
}
