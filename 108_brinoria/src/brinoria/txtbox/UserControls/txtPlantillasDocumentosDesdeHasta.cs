// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to document template range filter.
    /// </summary>
    public class txtPlantillasDocumentosDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtPlantillasDocumentosDesdeHasta() : base()
        {
            _Init();
        }

        public txtPlantillasDocumentosDesdeHasta(bool tlEditando = false) : base(tlEditando)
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
            _oFiltroDesde = new txtPlantillasDocumentos();
            _oFiltroHasta = new txtPlantillasDocumentos();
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
            _TituloFiltro = "Plantilla";
            _VariableFiltro = "PlantillasDocumentos";
            this.Name = "txtPlantillasDocumentosDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
