using System.ComponentModel;
using System.Windows.Forms;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to range filter whose two ends are both supported-VAT order counter pickers.
    /// </summary>
    public class txtContadorOrdenSoportadoDesdeHasta : brinoria.txtbox.UserControls.txtFiltroBase
    {
        #region variables privadas
        private System.ComponentModel.IContainer components;
        #endregion

        #region constructor
        /// <summary>
        /// Unlike the other range filters here, there is no parameterless constructor. The designer
        /// must use the optional argument.
        /// </summary>
        public txtContadorOrdenSoportadoDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {
            // Set after the base constructor has run, so the maintenance button stays hidden for
            // this filter.
            _Mostrar_Mante = false;
        }
        #endregion

        #region métodos públicos

        /// <summary>
        /// Redefinición del método _Init para establecer los objetos de filtro
        /// </summary>
        public override void _Init()
        {
            // The order matters: the base init runs first, then InitializeComponent sets
            // _VariableFiltro, and the delayed parametrization runs last so it sees that value.
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        /// <summary>
        /// Inicialización de los personalizados
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            // Called by the base class to create the two ends. Each picker runs its own ORD_SOPM
            // query when its properties load.
            _oFiltroDesde = new txtContadorOrdenSoportado();
            _oFiltroHasta = new txtContadorOrdenSoportado();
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
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            _VariableFiltro = "ContadorOrdenSoportado";
        }
        #endregion
    }
}
