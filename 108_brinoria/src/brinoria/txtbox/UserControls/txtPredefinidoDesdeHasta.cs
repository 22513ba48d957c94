// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to predefined journal entry range filter.
    /// </summary>
    public class txtPredefinidoDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtPredefinidoDesdeHasta() : base()
        {
            _Init();
        }

        public txtPredefinidoDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtAsientoPredefinido();
            _oFiltroHasta = new txtAsientoPredefinido();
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
            _TituloFiltro = "Asientos predefinidos";
            _VariableFiltro = "AsientoPredefinido";
            this.Name = "txtPredefinidoDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
