/*
 * Builds a from/to range filter over lot categories from two txtCategoriaLote boxes. Unlike the
 * channel and employee filters, its _Init ends after InitializeComponent without calling
 * _Parametrizacion_Demorada.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.txtbox;

namespace brinoria.txtbox.UserControls
{
    public class txtCategoriaLoteDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components;

        public txtCategoriaLoteDesdeHasta()
        {
            this._Init();
        }

        public txtCategoriaLoteDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();

            // InitializeComponent uses ewRecuadro1, so it runs only after base._Init.
            this.InitializeComponent();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            // Two separate instances, one per end of the range.
            this._oFiltroDesde = new txtCategoriaLote();
            this._oFiltroHasta = new txtCategoriaLote();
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
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "CategoriaLote";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "CategoriaLote";
            // 
            // txtCategoriaLoteDesdeHasta
            // 
            this.Name = "txtCategoriaLoteDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
