/*
 * Builds a Windows Forms range filter captioned "Partida" for the variable "Lote": it creates two
 * ewtextbox fields inside the inherited ewRecuadro1 box and hands them to the base class as its
 * from and to fields. Both constructors run _Init, which then applies the delayed setup and shows
 * ewchkboxTodos.
 */
using System.ComponentModel;

using System.Drawing;


using System.Windows.Forms;


using brinoria.objetos;


namespace brinoria.txtbox.UserControls
{
    public class txtFiltroLoteMinMax : txtFiltroewtextboxMinMax
    {
        private IContainer components;

        private ewtextbox FiltroDesde;

        private ewtextbox FiltroHasta;

        public txtFiltroLoteMinMax()
        {
            _Init();
        }

        public txtFiltroLoteMinMax(bool tlEditando = false)
            : base(tlEditando)
        {
            _Init();
        }

        private void _Init()
        {
            InitializeComponent();
            // These assignments must follow InitializeComponent, because before it FiltroDesde and
            // FiltroHasta are still null.
            _oFiltroDesde = FiltroDesde;
            _oFiltroHasta = FiltroHasta;

            _Parametrizacion_Demorada();
        }

        protected override void _Parametrizacion_Demorada()
        {
            base._Parametrizacion_Demorada();
            // This runs after the base setup, so the checkbox is visible whatever the base call
            // set.
            ewchkboxTodos.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.FiltroDesde = new brinoria.objetos.ewtextbox();
            this.FiltroHasta = new brinoria.objetos.ewtextbox();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.FiltroHasta);
            this.ewRecuadro1.Controls.Add(this.FiltroDesde);
            this.ewRecuadro1.Text = "Partida";
            // 
            // FiltroDesde
            // 
            this.FiltroDesde.Location = new System.Drawing.Point(156, 24);
            this.FiltroDesde.Margin = new System.Windows.Forms.Padding(2);
            this.FiltroDesde.Name = "FiltroDesde";
            this.FiltroDesde.Size = new System.Drawing.Size(237, 23);
            this.FiltroDesde.TabIndex = 3;
            // 
            // FiltroHasta
            // 
            this.FiltroHasta.Location = new System.Drawing.Point(445, 24);
            this.FiltroHasta.Margin = new System.Windows.Forms.Padding(2);
            this.FiltroHasta.Name = "FiltroHasta";
            this.FiltroHasta.Size = new System.Drawing.Size(237, 23);
            this.FiltroHasta.TabIndex = 4;
            
            // 
            // txtFiltroLoteMinMax
            // 
            _TituloFiltro = "Partida";
            _VariableFiltro = "Lote";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "txtFiltroLoteMinMax";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
