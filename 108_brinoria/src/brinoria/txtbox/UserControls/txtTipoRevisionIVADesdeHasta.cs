/*
 * Range filter for VAT review types whose from and to fields are txtTipoRevisionIVA instances
 * created by _InitFiltrosDesdeHasta. The title and filter variable name are set in
 * InitializeComponent.
 */
namespace brinoria.txtbox.UserControls
{
    public class txtTipoRevisionIVADesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        public txtTipoRevisionIVADesdeHasta()
        {
            _Init();
        }

        /// <summary>
        /// This constructor does not call _Init, unlike the parameterless one.
        /// </summary>
        public txtTipoRevisionIVADesdeHasta(bool tlEditando = false) : base(tlEditando)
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

            // This runs after base._Init, so the title and variable name set here are the final
            // values after _Init.
            InitializeComponent();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtTipoRevisionIVA();
            _oFiltroHasta = new txtTipoRevisionIVA();
        }

        #endregion Inicializadores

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
            // txtTipoRevisionIVADesdeHasta
            // 
            this._TituloFiltro = "Tipos revisión IVA";
            this._VariableFiltro = "TipoRevision IVA";
            this.Name = "txtTipoRevisionIVADesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
