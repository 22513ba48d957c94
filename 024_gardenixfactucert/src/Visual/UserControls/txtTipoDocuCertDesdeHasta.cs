// Written from its caller (FunctionsFactuCert.EventosSiiYBanner.cs, the verification of one certified document):
// the from/to filter over the certified-document kinds, on the module's txtTipoDocuCert, in the
// form of 108's txtTerminalDesdeHasta.
using System;
using System.ComponentModel;
using brinoria.txtbox.UserControls;

namespace gardenix.factucert.Visual.UserControls
{
    public class txtTipoDocuCertDesdeHasta : txtFiltroBase
    {
        private IContainer components = null;

        public txtTipoDocuCertDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            _Mostrar_Mante = false;
            _Intervalo = false;
        }

        public override void _Init()
        {
            base._Init();

            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtTipoDocuCert();
            _oFiltroHasta = new txtTipoDocuCert();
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
            this.components = new System.ComponentModel.Container();
            _VariableFiltro = "TipoDocuCert";
        }
    }
}
