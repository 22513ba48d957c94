using System.ComponentModel;
using System.Windows.Forms;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to range filter over contra accounts, with a txtCuenta at each end.
    /// </summary>
    public class txtContrapartidaAsientoDesdeHasta : txtFiltroBase
    {
        #region variables privadas
        private IContainer components = null;
        #endregion

        /// <summary>
        /// The parameterless constructor calls _Init directly. The bool constructor leaves
        /// initialization to whoever calls _Init.
        /// </summary>
        public txtContrapartidaAsientoDesdeHasta()
        {
            // Llamada necesaria para el Diseñador
            _Init();
        }

        public txtContrapartidaAsientoDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {
        }

        #region métodos públicos
        /// <summary>
        /// Redefinición del método _Init para establecer los objetos de filtro
        /// </summary>
        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();

            // These repeat the values already set in InitializeComponent and take effect after the
            // delayed parametrization has run.
            _TituloFiltro = "Contrapartida asiento";
            _VariableFiltro = "Contrapar";
        }

        /// <summary>
        /// Inicialización de los personalizados
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            // The two ends are plain ledger-account boxes, so the contra-account range accepts any
            // ledger account code.
            _oFiltroDesde = new txtCuenta();
            _oFiltroHasta = new txtCuenta();
        }
        #endregion

        #region métodos privados
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            _TituloFiltro = "Contrapartida asiento";
            _VariableFiltro = "Contrapar";
            this.Name = "txtContrapartidaAsientoDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
