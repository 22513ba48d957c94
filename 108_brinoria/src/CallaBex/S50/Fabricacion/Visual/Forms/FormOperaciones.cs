// Written from its callers: Operaciones._CargaPropiedades sets it as the record's
// _FormManteBaseType, so the maintenance framework opens it for the operations (table
// OPERACION). Besides the code and name FormMante binds, it edits the operation type (_Tipo, a
// TipoOpera code).
using System.Drawing;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public class FormOperaciones : FormMante
    {
        private ewlabel ewlabelTipo;
        private ewtextbox ewtextboxTipo;

        public FormOperaciones()
        {
            InitializeComponent();
            _Pantalla = "OPERACION";
        }

        protected override void _Binding()
        {
            base._Binding();

            if (ewtextboxTipo.DataBindings["Text"] != null)
                ewtextboxTipo.DataBindings[0].ReadValue();
            else
                ewtextboxTipo.DataBindings.Add("Text", _ewMante, "_Tipo", true);
        }

        private void InitializeComponent()
        {
            this.ewlabelTipo = new ewlabel();
            this.ewtextboxTipo = new ewtextbox();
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
            // ewtextboxTipo
            // 
            this.ewtextboxTipo.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxTipo.Location = new Point(173, 27);
            this.ewtextboxTipo.Name = "ewtextboxTipo";
            this.ewtextboxTipo.Size = new Size(120, 25);
            this.ewtextboxTipo.TabIndex = 1;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewlabelTipo);
            this.tpGeneral.Controls.Add(this.ewtextboxTipo);
            this.Name = "FormOperaciones";
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
