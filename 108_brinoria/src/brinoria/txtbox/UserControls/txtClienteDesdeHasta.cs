// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to customer range filter, built from two txtCliente controls.
    /// </summary>
    public class txtClienteDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtClienteDesdeHasta() : base()
        {
            _Init();
        }

        public txtClienteDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtCliente();
            _oFiltroHasta = new txtCliente();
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
            _TituloFiltro = "Cliente";
            _VariableFiltro = "Cliente";
            this.Name = "txtClienteDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
