// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to bank range filter, built from two txtBanco controls.
    /// </summary>
    public class txtBancosDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtBancosDesdeHasta() : base()
        {
            _Init();
        }

        public txtBancosDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtBanco();
            _oFiltroHasta = new txtBanco();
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
            _TituloFiltro = "Banco";
            _VariableFiltro = "Banco";
            this.Name = "txtBancosDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
