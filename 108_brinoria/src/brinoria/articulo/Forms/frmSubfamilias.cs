// Written from its callers (Subfamilia's maintenance form type): the subfamily maintenance, code
// and name from FormMante plus the family the subfamily belongs to.
using System.Drawing;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.articulo.Forms
{
    public class frmSubfamilias : FormMante
    {
        private ewlabel ewlabelFamilia;
        private txtFamilia txtFamilia;

        public frmSubfamilias()
        {
            InitializeComponent();
            _Pantalla = "SUBFAMI";
        }

        protected override void _Binding()
        {
            base._Binding();
            // Existing bindings are only reread; adding them again would throw.
            if (txtFamilia.DataBindings["_Codigo"] != null)
                txtFamilia.DataBindings[0].ReadValue();
            else
                txtFamilia.DataBindings.Add("_Codigo", _ewMante, "_Familia", true);
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            txtFamilia._ReadOnly = ewtextboxNombre.ReadOnly;
        }

        private void InitializeComponent()
        {
            this.ewlabelFamilia = new ewlabel();
            this.txtFamilia = new txtFamilia();
            this.tabPageCodigoNombre.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelFamilia
            // 
            this.ewlabelFamilia.AutoSize = true;
            this.ewlabelFamilia.Location = new Point(18, 70);
            this.ewlabelFamilia.Name = "ewlabelFamilia";
            this.ewlabelFamilia.Text = "Familia:";
            // 
            // txtFamilia
            // 
            this.txtFamilia.Location = new Point(88, 66);
            this.txtFamilia.Name = "txtFamilia";
            this.txtFamilia.Size = new Size(400, 24);
            this.txtFamilia.TabIndex = 3;
            this.tabPageCodigoNombre.Controls.Add(this.ewlabelFamilia);
            this.tabPageCodigoNombre.Controls.Add(this.txtFamilia);
            // 
            // frmSubfamilias
            // 
            this.Name = "frmSubfamilias";
            this.Text = "Subfamilias";
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
