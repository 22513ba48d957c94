// Written from its callers: no file of the first commit held this control.
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to sales delivery note number filter, built from two txtAlbaranDoc controls as txtNumeroPEDDesdeHasta is.
    /// </summary>
    public class txtNumeroALBDesdeHasta : txtFiltroAlbaranDoc
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.docsven.UserControls.txtAlbaranDoc FiltroDesde;
        private brinoria.docsven.UserControls.txtAlbaranDoc FiltroHasta;

        public txtNumeroALBDesdeHasta() : base()
        {
            _Init();
        }

        public txtNumeroALBDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        public void _Init()
        {
            InitializeComponent();

            _oFiltroDesde = FiltroDesde;
            _oFiltroHasta = FiltroHasta;

            _Parametrizacion_Demorada();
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
            this.FiltroDesde = new brinoria.docsven.UserControls.txtAlbaranDoc();
            this.FiltroHasta = new brinoria.docsven.UserControls.txtAlbaranDoc();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            this.ewRecuadro1.Controls.Add(this.FiltroHasta);
            this.ewRecuadro1.Controls.Add(this.FiltroDesde);
            this.ewRecuadro1.Text = "Número de albarán";
            this.ewRecuadro1.Controls.SetChildIndex(this.FiltroDesde, 0);
            this.ewRecuadro1.Controls.SetChildIndex(this.FiltroHasta, 0);
            this.FiltroDesde.Location = new System.Drawing.Point(186, 12);
            this.FiltroDesde.Name = "FiltroDesde";
            this.FiltroDesde.Size = new System.Drawing.Size(164, 31);
            this.FiltroDesde.TabIndex = 5;
            this.FiltroHasta.Location = new System.Drawing.Point(461, 12);
            this.FiltroHasta.Name = "FiltroHasta";
            this.FiltroHasta.Size = new System.Drawing.Size(151, 31);
            this.FiltroHasta.TabIndex = 6;
            this._TituloFiltro = "Albarán";
            this._VariableFiltro = "Albaran";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtNumeroALBDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
