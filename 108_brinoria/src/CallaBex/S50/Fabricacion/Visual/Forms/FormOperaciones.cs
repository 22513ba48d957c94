// Written from its callers: Operaciones._CargaPropiedades sets it as the record's
// _FormManteBaseType, so the maintenance framework opens it for the operations (table
// OPERACION). Besides the code and name FormMante binds, it edits the operation type (_Tipo, a
// TipoOpera code, looked up by the first commit's txtTipoOperacionFab in tipooperac).
using System.Drawing;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public class FormOperaciones : FormMante
    {
        private ewlabel ewlabelTipo;
        private brinoria.txtbox.UserControls.txtTipoOperacionFab txtTipoOperacion;

        public FormOperaciones()
        {
            InitializeComponent();
            _Pantalla = "OPERACION";
        }

        protected override void _Binding()
        {
            base._Binding();

            if (txtTipoOperacion.DataBindings["_Codigo"] != null)
                txtTipoOperacion.DataBindings[0].ReadValue();
            else
                txtTipoOperacion.DataBindings.Add("_Codigo", _ewMante, "_Tipo", true);
        }

        private void InitializeComponent()
        {
            this.ewlabelTipo = new ewlabel();
            this.txtTipoOperacion = new brinoria.txtbox.UserControls.txtTipoOperacionFab();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelTipo
            // 
            this.ewlabelTipo.AutoSize = true;
            this.ewlabelTipo.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelTipo.Location = new Point(37, 30);
            this.ewlabelTipo.Name = "ewlabelTipo";
            this.ewlabelTipo.Size = new Size(120, 17);
            this.ewlabelTipo.Text = "Tipo de operación:";
            // 
            // txtTipoOperacion
            // 
            this.txtTipoOperacion.Font = new Font("Segoe UI", 9.5F);
            this.txtTipoOperacion.Location = new Point(173, 27);
            this.txtTipoOperacion.Name = "txtTipoOperacion";
            this.txtTipoOperacion.Size = new Size(360, 25);
            this.txtTipoOperacion.TabIndex = 1;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewlabelTipo);
            this.tpGeneral.Controls.Add(this.txtTipoOperacion);
            this.Name = "FormOperaciones";
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
