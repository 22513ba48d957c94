// Written from its callers: no file of the first commit held this control.
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to filter that a report of an add-on builds around two boxes of the add-on's own
    /// lookup type (FormListado creates them); the title the report gives names the filter.
    /// </summary>
    public class txtBaseAddonDesdeHasta : txtFiltroBase
    {
        private IContainer components;
        private readonly string _cTitulo;

        public txtBaseAddonDesdeHasta(string tcTitulo, ewtxtcodlabel toFiltroDesde, ewtxtcodlabel toFiltroHasta, bool tlEditando = false) : base(tlEditando)
        {
            _cTitulo = tcTitulo;
            // The base constructor has already run _Init with default ends; these replace them
            // and _Init runs again with the title.
            _oFiltroDesde = toFiltroDesde;
            _oFiltroHasta = toFiltroHasta;
            _Init();
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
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
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            _TituloFiltro = _cTitulo ?? "";
            _VariableFiltro = _cTitulo ?? "";
            this.Name = "txtBaseAddonDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
