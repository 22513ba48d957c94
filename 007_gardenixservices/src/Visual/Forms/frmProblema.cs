using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;

// Written from its caller: the maintenance Problema opens this form (_FormManteBaseType), which the
// first commit lacks; one field a Problema property, as frmSolucion does for Solucion.
namespace gardenix.services.Visual.Forms
{
    public class frmProblema : FormMante
    {
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabelProblema;
        private ewtextbox ewtextboxProblema;

        public frmProblema()
        {
            InitializeComponent();
        }

        protected override void _Binding()
        {
            base._Binding();
            if (ewtextboxProblema.DataBindings["Text"] != null)
            {
                ewtextboxProblema.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxProblema.DataBindings.Add("Text", _ewMante, "_Problema", true);
            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // Only the start and query states leave the fields read-only.
            bool llSoloLectura = _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo
                || _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro;
            ewtextboxProblema.ReadOnly = llSoloLectura;
        }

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
            this.ewlabelProblema = new brinoria.objetos.ewlabel();
            this.ewtextboxProblema = new brinoria.objetos.ewtextbox();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelProblema
            // 
            this.ewlabelProblema.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelProblema.Location = new System.Drawing.Point(0, 13);
            this.ewlabelProblema.Name = "ewlabelProblema";
            this.ewlabelProblema.Size = new System.Drawing.Size(120, 21);
            this.ewlabelProblema.Text = "Problema";
            // 
            // ewtextboxProblema
            // 
            this.ewtextboxProblema.Location = new System.Drawing.Point(126, 13);
            this.ewtextboxProblema.Name = "ewtextboxProblema";
            this.ewtextboxProblema.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxProblema.TabIndex = 0;
            this.tpGeneral.Controls.Add(this.ewlabelProblema);
            this.tpGeneral.Controls.Add(this.ewtextboxProblema);
            // 
            // frmProblema
            // 
            this.Name = "frmProblema";
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
