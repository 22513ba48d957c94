using System.ComponentModel;
using System.Windows.Forms;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to range filter over postal codes, with a txtCodPos at each end.
    /// </summary>
    public class txtCPostalDesdeHasta : txtFiltroBase
    {
        #region variables privadas
        private IContainer components = null;
        #endregion

        /// <summary>
        /// The parameterless constructor calls _Init directly. The bool constructor leaves
        /// initialization to whoever calls _Init.
        /// </summary>
        public txtCPostalDesdeHasta()
        {
            // Llamada necesaria para el Diseñador
            _Init();
        }

        public txtCPostalDesdeHasta(bool tlEditando = false)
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
            // These override the defaults of both ends. They must run after
            // _Parametrizacion_Demorada, or that step would overwrite them.
            _oFiltroDesde._Browser_Clave = "codigo";
            _oFiltroHasta._Browser_Clave = "codigo";
            // Both ends accept codes of up to 10 characters.
            _oFiltroDesde._Len = _oFiltroHasta._Len = 10;
        }

        /// <summary>
        /// Inicialización de los personalitzados
        /// </summary>
        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtCodPos();
            _oFiltroHasta = new txtCodPos();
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
            _TituloFiltro = "Codigo Postal";
            _VariableFiltro = "CodigoPostal";
            this.Name = "txtCPostalDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
