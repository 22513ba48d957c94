/*
 * Range filter for withholding types whose from and to fields are txtTipoRetencion instances
 * created in _InitFiltrosDesdeHasta. The title and filter variable name are set in
 * InitializeComponent, and _Init finishes with _Parametrizacion_Demorada.
 */
namespace brinoria.txtbox.UserControls
{
    public class txtTipoRetencionDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        public txtTipoRetencionDesdeHasta()
        {
            _Init();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one does not call _Init.
        /// </summary>
        public txtTipoRetencionDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        #endregion Constructor
        #region Inicializadores
        /// <summary>
        /// Función de inicialización del control
        /// </summary>
        public override void _Init()
        {
            base._Init();

            InitializeComponent();

            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtTipoRetencion();
            _oFiltroHasta = new txtTipoRetencion();
        }
        #endregion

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
            // txtTipoRetencionDesdeHasta
            // 
            this._TituloFiltro = "Tipo retención";
            this._VariableFiltro = "TipoRetencion";
            this.Name = "txtTipoRetencionDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
